namespace n3rConverter
{
    /// <summary>
    /// ログ出力レベル
    /// The numbers are the message ids of conf/logMessage.xml; the form passes the same numbers
    /// as plain ints (1 start, 2 end, 3 SDK call).
    /// </summary>
    internal enum LogLevel
    {
        /// <summary>
        /// 処理開始(ファイルのみに出力)
        /// </summary>
        ONLY_FILE = 1,
        /// <summary>
        /// 処理終了(ファイルのみに出力)
        /// </summary>
        ONLY_FILE_END = 2,
    }
}
