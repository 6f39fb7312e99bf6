/*
 * Auto, Near, Far and End act on a channel; ViFoucsOpenCheck takes no channel and returns a bool.
 */
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// カメラのフォーカスのコマンド
    /// </summary>
    public interface ICameraFocus
    {
        void Auto(int chNo);

        void Near(int chNo);

        void Far(int chNo);

        void End(int chNo);

        bool ViFoucsOpenCheck();
    }
}
