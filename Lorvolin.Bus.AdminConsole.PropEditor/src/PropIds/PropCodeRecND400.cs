namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// PropCodeRecND400: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class PropCodeRecND400
    {
        public const int EmeRecSdMemoryND400 = 34001;
    }
}
