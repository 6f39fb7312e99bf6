/*
 * Declares On and Off for an AUX output; each call names both the channel and the AUX number.
 */
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// カメラのAUX出力のコマンド
    /// </summary>
    public interface ICameraAux
    {
        void On(int chNo, int auxNo);

        void Off(int chNo, int auxNo);
    }
}
