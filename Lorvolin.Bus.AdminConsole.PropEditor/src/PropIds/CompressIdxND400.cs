namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// CompressIdxND400: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class CompressIdxND400
    {
        public const int H264 = 23001;
        public const int H264_Multi = 23002;
    }
}
