namespace Lorvolin.Bus.Asx.FW.Account
{
    /// <summary>
    /// 参照可能なカメラ情報（EnableCameraInfo）の種別
    /// </summary>
    public enum SearchCategory
    {
        /// <summary>機器</summary>
        EQUIPMENT = 0,
        /// <summary>カメラ</summary>
        CAMERA = 1,
    }
}
