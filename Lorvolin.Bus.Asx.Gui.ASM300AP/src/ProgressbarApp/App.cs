namespace ProgressbarApp
{
    /// <summary>
    /// 起動進捗表示アプリ(ProgressbarApp.exe)の公開定数。
    /// </summary>
    public static class App
    {
        /// <summary>進捗表示サービスのアドレス</summary>
        public const string _baseaddress = "net.pipe://localhost/ProgressbarApp";
    }
}
