namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// PropCommon: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class PropCommon
    {
        public const int OK = 0;
    }
}
