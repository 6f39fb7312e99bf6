namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// WebMediaの画像圧縮形式(ImageFormat、H.265)
    /// </summary>
    public enum ActiveXH265ImageFormat
    {
        /// <summary>
        /// H.265
        /// </summary>
        ImageFormatH265 = 3,
    }
}
