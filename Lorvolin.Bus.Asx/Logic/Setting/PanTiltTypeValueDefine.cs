namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 登録時に設定するパンチルト種別（CameraModel.PanTiltType の値）
    /// </summary>
    public enum PanTiltTypeValueDefine
    {
        /// <summary>通常</summary>
        PAN_TILT_TYPE_NORMAL = 0,
        /// <summary>固定</summary>
        PAN_TILT_TYPE_FIX = 3,
        /// <summary>通常（固定）</summary>
        PAN_TILT_TYPE_NORMAL_FIX = 7,
        /// <summary>連動カメラ</summary>
        PAN_TILT_TYPE_LINKAGE_CAMERA = 14,
    }
}
