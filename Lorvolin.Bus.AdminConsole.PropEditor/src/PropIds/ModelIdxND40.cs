namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// ModelIdxND40: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class ModelIdxND40
    {
        public const int UNKNOWN = 29001;
    }
}
