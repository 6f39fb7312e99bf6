namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// SDメモリカード録画ログ一覧の1行(ダウンロード対象の情報)
    /// </summary>
    public class LogListInfo
    {
        /// <summary>ファイル名</summary>
        public string FileName { get; set; }

        /// <summary>アラーム日時</summary>
        public string AlarmDate { get; set; }

        /// <summary>録画開始日時</summary>
        public string RecStartDate { get; set; }

        /// <summary>録画終了日時</summary>
        public string RecEndDate { get; set; }

        /// <summary>CGI送信時のアラーム種別</summary>
        public string SendCGIAlarmType { get; set; }

        /// <summary>録画時間</summary>
        public string RecTime { get; set; }

        /// <summary>イベント種別(表示文字列)</summary>
        public string EventType { get; set; }

        /// <summary>SDデバイス</summary>
        public int sdDevice { get; set; }
    }
}
