namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// PropCodeRecOther: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class PropCodeRecOther
    {
        public const int EmeRecAudio = 36001;
        public const int EmeRecDevice = 36002;
        public const int EmeRecSdMemory = 36003;
    }
}
