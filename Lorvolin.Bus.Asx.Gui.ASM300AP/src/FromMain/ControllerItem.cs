/*
 * Plain holder that pairs a camera ID with a controller camera number; the constructor copies both
 * values without checks, and the public fields stay writable.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// コントローラー(CU)のカメラ番号とカメラIDの組
    /// </summary>
    internal class ControllerItem
    {
        /// <summary>カメラID</summary>
        public int camId;

        /// <summary>コントローラーのカメラ番号(0は未設定)</summary>
        public int cuCamId;

        public ControllerItem(int camId, int cuCamId)
        {
            this.camId = camId;
            this.cuCamId = cuCamId;
        }
    }
}
