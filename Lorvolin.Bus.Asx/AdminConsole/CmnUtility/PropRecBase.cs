namespace Lorvolin.Bus.AdminConsole.CmnUtility
{
    /// <summary>
    /// HD600 系の基本プロパティID（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class PropRecBase
    {
        /// <summary>
        /// プロパティID
        /// </summary>
        public static class IndexIDs
        {
            /// <summary>NTP サーバー IP アドレス</summary>
            public const int recHD_ntpSvrAddr = 42001;
            /// <summary>NTP 自動時刻合わせ</summary>
            public const int recHD_ntpTimeAdjust = 42002;
        }
    }
}
