/*
 * Declares one parameterless command that resets the equipment's alarms and errors.
 */
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 機器のリセット(アラーム・エラー解除)のコマンド
    /// </summary>
    public interface IReset
    {
        void Reset();
    }
}
