namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 の緊急録画・イベント設定のプロパティID（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class PropCodeRec
    {
        /// <summary>緊急録画 圧縮方式（カメラ別）</summary>
        public const int EmeRecCompress = 33001;
        /// <summary>緊急録画 カメラ機種（カメラ別）</summary>
        public const int EmeRecModel = 33002;
        /// <summary>緊急録画 録画時間</summary>
        public const int EmeRecordingTime = 33003;
        /// <summary>アラーム録画時間</summary>
        public const int EveAlmRecTime = 33004;
        /// <summary>ブザー動作</summary>
        public const int EveSounderMode = 33005;
    }
}
