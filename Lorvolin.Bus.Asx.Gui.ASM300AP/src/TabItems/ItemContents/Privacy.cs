namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// プライバシーの定数
    /// </summary>
    public static class Privacy
    {
        /// <summary>AI プライバシーガード（CameraModel.AIPrivacyGuard の値。呼び出し側が比べる 0/1/2 の 2 を一部とした）</summary>
        public enum AIPrivacyGuard
        {
            Off = 0,
            Partial = 2,
        }
    }
}
