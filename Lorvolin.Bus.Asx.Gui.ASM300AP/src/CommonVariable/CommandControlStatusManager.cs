/*
 * Holds page numbers of the camera control panel, used as values of cameraControlPanelPage;
 * CameraControl.MicSetupPanelClose sets that page back to 0.
 */
namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.CommonVariable
{
    /// <summary>
    /// 操作パネルの状態（他の版の呼び名: cameraControlPanelPage の値）
    /// </summary>
    public static class CommandControlStatusManager
    {
        /// <summary>カメラ操作パネルのページ（2/3 はマイクのページ）</summary>
        public static class CameraControlPanelcontrolType
        {
            /// <summary>
            /// Pages 2 and 3 are the two microphone pages.
            /// </summary>
            public const int MIC1 = 2;
            public const int MIC2 = 3;
        }
    }
}
