/*
 * A single command; the mode is an int and its value is passed as a string.
 */
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// カメラの補正(逆光補正など)のコマンド
    /// </summary>
    public interface ICameraCompensation
    {
        void CameraCompensation(int chNo, int mode, string value);
    }
}
