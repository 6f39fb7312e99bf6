namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 映像コントロールの画像圧縮形式(AxWebMedia.ImageFormat)
    /// </summary>
    public enum Imageformat
    {
        /// <summary>
        /// MPEG4
        /// </summary>
        Mpeg4 = 1,
        /// <summary>
        /// H.264
        /// </summary>
        H264 = 2,
        /// <summary>
        /// HEVC/H.265
        /// </summary>
        Hevc265 = 3,
        /// <summary>
        /// その他のコーデック
        /// </summary>
        MpegC2 = 4,
    }
}
