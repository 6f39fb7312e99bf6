namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// WebMediaの画像圧縮形式(ImageFormat)
    /// </summary>
    public enum ActiveXImageFormat
    {
        /// <summary>
        /// JPEG
        /// </summary>
        ImageFormatJPEG = 0,
        /// <summary>
        /// MPEG-4
        /// </summary>
        ImageFormatMPEG4 = 1,
        /// <summary>
        /// H.264
        /// </summary>
        ImageFormatH264 = 2,
    }
}
