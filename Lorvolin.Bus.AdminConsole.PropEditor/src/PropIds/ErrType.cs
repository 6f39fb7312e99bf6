namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// ErrType: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class ErrType
    {
        public const int OK = 0;
    }
}
