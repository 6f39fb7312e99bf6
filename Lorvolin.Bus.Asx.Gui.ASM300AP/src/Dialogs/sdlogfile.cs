namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// SDメモリカード録画ログ一覧(SDLogDisplayPortalCGIWindow の dgvAlarm)の1行
    /// </summary>
    public class sdlogfile
    {
        /// <summary>選択(ダウンロード対象)</summary>
        public bool check { get; set; }

        /// <summary>日時</summary>
        public string TimeDate { get; set; }

        /// <summary>録画時間</summary>
        public string Duration { get; set; }

        /// <summary>イベント</summary>
        public string Event { get; set; }
    }
}
