namespace n3rConverter.Common
{
    /// <summary>
    /// msgDialog に表示するアイコン
    /// </summary>
    public enum iconSelect
    {
        /// <summary>
        /// 情報
        /// </summary>
        ICON_INFORMATION,
        /// <summary>
        /// 警告
        /// </summary>
        ICON_WARNING,
        /// <summary>
        /// エラー
        /// </summary>
        ICON_ERROR,
        /// <summary>
        /// 注意(確認)
        /// </summary>
        ICON_CAUTION,
    }
}
