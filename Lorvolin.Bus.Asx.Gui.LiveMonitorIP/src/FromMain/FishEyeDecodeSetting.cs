namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// 魚眼デコードの設定(IVideoActiveX.FishEyeDecodeEnabled の値)
    /// </summary>
    public enum FishEyeDecodeSetting
    {
        /// <summary>魚眼デコードしない</summary>
        FishEyeDecodeDisabled = 0,
        /// <summary>魚眼デコードする</summary>
        FishEyeDecodeEnabled = 1,
    }
}
