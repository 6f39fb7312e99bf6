namespace Lorvolin.Bus.Asx.FW.DBAppLib
{
    /// <summary>
    /// 圧縮方式（CameraModel.CompressType）
    /// </summary>
    public enum CompressTypeValue
    {
        /// <summary>JPEG</summary>
        JPEG = 0,
    }
}
