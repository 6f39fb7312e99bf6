namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// カメラコントロールパネル
    /// </summary>
    public static class CameraControlPanelContol
    {
        /// <summary>
        /// パネルのページ（_commonData.cameraControlPanelPage の値。2・3 は音声（マイク）のページ）
        /// </summary>
        public enum ControlPanelMode
        {
            AUDIO = 2,
            FISHEYE = 3,
        }
    }
}
