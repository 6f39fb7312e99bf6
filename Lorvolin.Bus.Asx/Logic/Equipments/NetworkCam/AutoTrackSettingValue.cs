namespace Lorvolin.Bus.Asx.Logic.Equipments.NetworkCam
{
    /// <summary>
    /// カメラの自動追尾の設定(IVideoActiveX.AutoTrackSetting の値)
    /// </summary>
    public enum AutoTrackSettingValue
    {
        /// <summary>自動追尾なし</summary>
        Off = 0,
        /// <summary>自動追尾</summary>
        On = 1,
        /// <summary>カウンター(追尾枠の表示のみ)</summary>
        Counter = 2,
    }
}
