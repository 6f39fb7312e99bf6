namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// PropRecBase: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class PropRecBase
    {
        public static class IndexIDs
        {
            public const int recHD_ntpSvrAddr = 42001;
            public const int recHD_ntpTimeAdjust = 42002;
        }
    }
}
