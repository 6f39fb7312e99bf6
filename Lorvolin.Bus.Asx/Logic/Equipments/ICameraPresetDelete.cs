/*
 * Declares a single call that deletes one preset chosen by channel and preset number.
 */
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// カメラのプリセット削除のコマンド
    /// </summary>
    public interface ICameraPresetDelete
    {
        void PresetDelete(int chNo, int presetNo);
    }
}
