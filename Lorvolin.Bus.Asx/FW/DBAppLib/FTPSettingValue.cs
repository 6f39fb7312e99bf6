namespace Lorvolin.Bus.Asx.FW.DBAppLib
{
    /// <summary>
    /// FTP設定（CameraModel.FtpPortNo）
    /// </summary>
    public enum FTPSettingValue
    {
        /// <summary>無効</summary>
        DISENABLE = 0,
    }
}
