/*
 * Declares parameterless commands that start and stop recording on the equipment.
 */
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 機器の録画のコマンド
    /// </summary>
    public interface IRecord
    {
        void RecordStart();

        void RecordStop();
    }
}
