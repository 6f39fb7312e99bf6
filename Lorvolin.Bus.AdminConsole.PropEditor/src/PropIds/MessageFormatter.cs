namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// MessageFormatter: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class MessageFormatter
    {
        public static class MessageType
        {
            public const int E930 = 28001;
        }
    }
}
