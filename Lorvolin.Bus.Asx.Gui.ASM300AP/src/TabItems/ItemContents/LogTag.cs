namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// ログ出力のタイトル
    /// </summary>
    public static class LogTag
    {
        /// <summary>処理の流れ</summary>
        public const string TRACE = "TRACE";
    }
}
