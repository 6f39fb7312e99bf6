namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// PropCodeRec: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class PropCodeRec
    {
        public const int EmeRecCompress = 33001;
        public const int EmeRecModel = 33002;
        public const int EmeRecordingTime = 33003;
        public const int EveAlmRecTime = 33004;
        public const int EveSounderMode = 33005;
    }
}
