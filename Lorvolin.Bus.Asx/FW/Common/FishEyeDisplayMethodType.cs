namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// 魚眼カメラ画像表示方式（レジストリ FishEyeDisplayMethodSetting）
    /// </summary>
    public enum FishEyeDisplayMethodType
    {
        /// <summary>魚眼表示しない</summary>
        DisableFisheye = 0,
        /// <summary>魚眼表示する</summary>
        EnableFisheye = 1,
    }
}
