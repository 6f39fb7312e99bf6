namespace Lorvolin.Bus.Asx.FW.DBAppLib
{
    /// <summary>
    /// パンチルト種別（CameraModel.PanTiltType）
    /// </summary>
    public enum PanTiltOK
    {
        /// <summary>未設定</summary>
        NoPanTiltOK = 0,
        /// <summary>パンチルトOK</summary>
        PanTiltOK = 1,
    }
}
