/*
 * A single command per channel, with the recording mode passed as a string.
 */
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// カメラのSD録画のコマンド
    /// </summary>
    public interface ICameraSDRecording
    {
        void CameraSDRecording(int chNo, string mode);
    }
}
