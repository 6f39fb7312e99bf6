/*
 * Represents one row of the search result list. A row holds a recording's local and GMT time, its
 * display text, its time zone and summer-time flag, the recorder, camera and event names, and the
 * device, camera and channel numbers. Every value is passed to the constructor and every setter is
 * private, so a row does not change after it is built.
 */
using System;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// 検索結果一覧(SearchListView)の1行
    /// </summary>
    public class SearchListViewItemViewModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dateTime">記録日時(ローカル)</param>
        /// <param name="gmt">記録日時(GMT)</param>
        /// <param name="dateTimeText">記録日時の表示文字列</param>
        /// <param name="timeZone">タイムゾーン</param>
        /// <param name="summerTime">サマータイム</param>
        /// <param name="recorderName">レコーダー名</param>
        /// <param name="cameraName">カメラ名</param>
        /// <param name="eventName">イベント(記録要因)</param>
        /// <param name="equipmentId">装置ID</param>
        /// <param name="cameraId">カメラID</param>
        /// <param name="channelId">チャンネル</param>
        /// <param name="text">テキストの有無</param>
        /// <param name="stream">ストリーム</param>
        public SearchListViewItemViewModel(DateTime dateTime, DateTime gmt, string dateTimeText, int timeZone, bool summerTime,
            string recorderName, string cameraName, string eventName, int equipmentId, int cameraId, int channelId, string text, string stream)
        {
            // Values are stored as given. The constructor does not check that DateTime and Gmt
            // describe the same moment, or that DateTimeText matches them.
            DateTime = dateTime;
            Gmt = gmt;
            DateTimeText = dateTimeText;
            TimeZone = timeZone;
            SummerTime = summerTime;
            // Null names become empty strings, so bindings and comparisons on these fields never
            // see null. DateTimeText is the one string stored as passed, so it can still be null.
            RecorderName = recorderName ?? string.Empty;
            CameraName = cameraName ?? string.Empty;
            EventName = eventName ?? string.Empty;
            // EquipmentID and CameraID use a capital ID while ChannelId does not, so bindings must
            // use these exact spellings.
            EquipmentID = equipmentId;
            CameraID = cameraId;
            ChannelId = channelId;
            // Text and Stream are normalised from null to empty in the same way as the names.
            Text = text ?? string.Empty;
            Stream = stream ?? string.Empty;
        }

        /// <summary>記録日時(ローカル)</summary>
        public DateTime DateTime { get; private set; }
        /// <summary>記録日時(GMT)</summary>
        public DateTime Gmt { get; private set; }
        /// <summary>記録日時の表示文字列</summary>
        public string DateTimeText { get; private set; }
        /// <summary>タイムゾーン</summary>
        public int TimeZone { get; private set; }
        /// <summary>サマータイム</summary>
        public bool SummerTime { get; private set; }
        /// <summary>レコーダー名</summary>
        public string RecorderName { get; private set; }
        /// <summary>カメラ名</summary>
        public string CameraName { get; private set; }
        /// <summary>イベント(記録要因)</summary>
        public string EventName { get; private set; }
        /// <summary>装置ID</summary>
        public int EquipmentID { get; private set; }
        /// <summary>カメラID</summary>
        public int CameraID { get; private set; }
        /// <summary>チャンネル</summary>
        public int ChannelId { get; private set; }
        /// <summary>テキストの有無</summary>
        public string Text { get; private set; }
        /// <summary>ストリーム</summary>
        public string Stream { get; private set; }
    }
}
