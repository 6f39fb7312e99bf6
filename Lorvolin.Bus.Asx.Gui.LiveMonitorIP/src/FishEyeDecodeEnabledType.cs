namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// 魚眼デコード(IVideoActiveX.FishEyeDecodeEnabled の値)
    /// </summary>
    public enum FishEyeDecodeEnabledType
    {
        /// <summary>元画像(魚眼補正なし)</summary>
        OriginalImage = 0,
        /// <summary>半円筒画像(魚眼補正あり)</summary>
        HalfCylindricalImage = 1,
    }
}
