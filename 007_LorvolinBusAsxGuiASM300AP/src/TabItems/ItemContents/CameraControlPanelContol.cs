namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// カメラ操作パネル（他の版の呼び名: ページの値）
    /// </summary>
    public static class CameraControlPanelContol
    {
        /// <summary>パネルのページ（2/3 はマイクのページ。音声を出すページ）</summary>
        public enum ControlPanelMode
        {
            AUDIO = 2,
            FISHEYE = 3,
        }
    }
}
