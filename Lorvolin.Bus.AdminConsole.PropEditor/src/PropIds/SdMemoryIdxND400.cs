namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// SdMemoryIdxND400: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class SdMemoryIdxND400
    {
        public const int MemorySelect = 49001;
    }
}
