namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// Err: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class Err
    {
        public const int UNEXPECT_CHK = 25001;
    }
}
