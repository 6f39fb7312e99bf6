namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 機器の画像圧縮形式(T_MCAMERA.COMPRESS_TYPE)
    /// </summary>
    public enum ImageFormatMode
    {
        /// <summary>
        /// MPEG4
        /// </summary>
        ImageModeMPEG4 = 2,
        /// <summary>
        /// H.264
        /// </summary>
        ImageModeH264 = 3,
        /// <summary>
        /// その他のコーデック
        /// </summary>
        ImageModeKipling = 4,
        /// <summary>
        /// HEVC/H.265
        /// </summary>
        ImageModeHevc265 = 5,
    }
}
