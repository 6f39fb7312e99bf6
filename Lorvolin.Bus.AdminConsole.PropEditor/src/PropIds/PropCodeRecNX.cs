namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// PropCodeRecNX: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class PropCodeRecNX
    {
        public const int EmeRecRate = 35001;
    }
}
