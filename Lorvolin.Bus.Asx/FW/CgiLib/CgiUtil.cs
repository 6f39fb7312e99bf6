namespace Lorvolin.Bus.Asx.FW.CgiLib
{
    /// <summary>
    /// CGIの引数に使う値
    /// </summary>
    public static class CgiUtil
    {
        /// <summary>
        /// 画面座標の基準にする画像の幅(640)
        /// </summary>
        public const int GET_IMAGE_MAX_SIZE_VALUE_640 = 640;
    }
}
