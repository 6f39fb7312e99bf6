namespace ASM300PluginSDK
{
    /// <summary>
    /// ポップアップ表示用データ
    /// </summary>
    public sealed class PopupDataModel : AlarmDataModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PopupDataModel()
        {
        }
    }
}
