namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// ダウンロードファイルの拡張子
    /// </summary>
    public enum EXTENSION
    {
        /// <summary>
        /// .n3r(録画データ)
        /// </summary>
        N3R = 0,
        /// <summary>
        /// .mp4
        /// </summary>
        MP4 = 1,
        /// <summary>
        /// .asf
        /// </summary>
        EXTENSION_ASF = 2,
    }
}
