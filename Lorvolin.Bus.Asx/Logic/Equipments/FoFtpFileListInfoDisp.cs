namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// SDメモリカード録画ログ1件の表示用情報
    /// (カメラから取得したログファイル一覧の1行)
    /// </summary>
    public class FoFtpFileListInfoDisp
    {
        /// <summary>ファイルパス</summary>
        public string cFilePath { get; set; }

        /// <summary>アラーム日時(表示用文字列)</summary>
        public string cAlarmDate { get; set; }

        /// <summary>録画開始日時</summary>
        public string cCreateTD { get; set; }

        /// <summary>録画終了日時</summary>
        public string cLastWriteTD { get; set; }

        /// <summary>CGI送信時のアラーム種別</summary>
        public string cSendCGIAlarmtype { get; set; }

        /// <summary>録画時間</summary>
        public string cRecTime { get; set; }

        /// <summary>イベント種別(EVENT_STATE_TYPE)</summary>
        public int lEventType { get; set; }

        /// <summary>ユーザー定義イベント名</summary>
        public string ivmdUserDeined { get; set; }

        /// <summary>SDデバイス(SD_DEVICE)</summary>
        public int sdDevice { get; set; }
    }
}
