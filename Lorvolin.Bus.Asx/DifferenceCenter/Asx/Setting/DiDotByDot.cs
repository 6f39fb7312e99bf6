namespace DifferenceCenter.Asx.Setting
{
    /// <summary>
    /// ドットバイドット表示(IVideoActiveX.DotByDot の値)
    /// </summary>
    public enum DiDotByDot
    {
        /// <summary>
        /// 無効
        /// </summary>
        OFF = 0,
        /// <summary>
        /// 有効
        /// </summary>
        ON = 1,
    }
}
