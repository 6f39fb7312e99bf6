/*
 * Holds a recording schedule: three schedule ranges, three event ranges, per-day flags, and
 * recording times with their choice tables. GetScheduleViewModel flattens these into the hour and
 * minute fields of a ScheduleViewModel for display. The static helpers build the ND400 Text/Value
 * choice tables. The constructor sizes the arrays that GetScheduleViewModel indexes, so shorter
 * arrays or null times set through the setters make that method throw.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// 録画スケジュールのデータモデルクラス
    /// </summary>
    [Serializable]
    public class ScheduleDataModel
    {
        public int EventRecordingTime { get; set; }
        public bool IsNXSeries { get; set; }
        public bool IsScheInput { get; set; }
        public int PreRecordingTime { get; set; }
        /// <summary>
        /// The two choice tables are kept by reference; GetScheduleViewModel hands the same
        /// DataTable objects to the view, so row edits made through either side show in both.
        /// </summary>
        public System.Data.DataTable EventRecordingTimeList { get; set; }
        public System.Data.DataTable PreRecordingTimeList { get; set; }

        /// <summary>
        /// 画面表示用のスケジュールビューモデルを作成します
        /// </summary>
        public ScheduleViewModel GetScheduleViewModel()
        {
            // Builds a new view on each call, so later changes to the view's ints and bools do not
            // reach this model.
            ScheduleViewModel view = new ScheduleViewModel();
            view.IsScheInput = this.IsScheInput;
            view.EventRecordingTime = this.EventRecordingTime;
            view.PreRecordingTime = this.PreRecordingTime;
            view.EventRecordingTimeList = this.EventRecordingTimeList;
            view.PreRecordingTimeList = this.PreRecordingTimeList;

            // Index 0 of RecordingDay is skipped: Monday is index 1 and Sunday index 7, so the
            // array needs at least 8 elements.
            view.RecordingMonday = this.RecordingDay[1];
            view.RecordingTuesday = this.RecordingDay[2];
            view.RecordingWednesday = this.RecordingDay[3];
            view.RecordingThursday = this.RecordingDay[4];
            view.RecordingFriday = this.RecordingDay[5];
            view.RecordingSaturday = this.RecordingDay[6];
            view.RecordingSunday = this.RecordingDay[7];

            // Slot 0 feeds the view's Range1 fields, slot 1 Range2 and slot 2 Range3, and each
            // slot, StTime and EdTime must be non-null; for example, StTime 8:30 gives
            // ScheduleRecordRange1StartHour 8 and ScheduleRecordRange1StartMinute 30.
            view.ScheduleRecordRange1StartHour = this.ScheduleRecordRange[0].StTime.Hour;
            view.ScheduleRecordRange1StartMinute = this.ScheduleRecordRange[0].StTime.Minute;
            view.ScheduleRecordRange1EndHour = this.ScheduleRecordRange[0].EdTime.Hour;
            view.ScheduleRecordRange1EndMinute = this.ScheduleRecordRange[0].EdTime.Minute;
            view.ScheduleRecordRange2StartHour = this.ScheduleRecordRange[1].StTime.Hour;
            view.ScheduleRecordRange2StartMinute = this.ScheduleRecordRange[1].StTime.Minute;
            view.ScheduleRecordRange2EndHour = this.ScheduleRecordRange[1].EdTime.Hour;
            view.ScheduleRecordRange2EndMinute = this.ScheduleRecordRange[1].EdTime.Minute;
            view.ScheduleRecordRange3StartHour = this.ScheduleRecordRange[2].StTime.Hour;
            view.ScheduleRecordRange3StartMinute = this.ScheduleRecordRange[2].StTime.Minute;
            view.ScheduleRecordRange3EndHour = this.ScheduleRecordRange[2].EdTime.Hour;
            view.ScheduleRecordRange3EndMinute = this.ScheduleRecordRange[2].EdTime.Minute;
            view.EventRecordRange1StartHour = this.EventRecordRange[0].StTime.Hour;
            view.EventRecordRange1StartMinute = this.EventRecordRange[0].StTime.Minute;
            view.EventRecordRange1EndHour = this.EventRecordRange[0].EdTime.Hour;
            view.EventRecordRange1EndMinute = this.EventRecordRange[0].EdTime.Minute;
            view.EventRecordRange2StartHour = this.EventRecordRange[1].StTime.Hour;
            view.EventRecordRange2StartMinute = this.EventRecordRange[1].StTime.Minute;
            view.EventRecordRange2EndHour = this.EventRecordRange[1].EdTime.Hour;
            view.EventRecordRange2EndMinute = this.EventRecordRange[1].EdTime.Minute;
            view.EventRecordRange3StartHour = this.EventRecordRange[2].StTime.Hour;
            view.EventRecordRange3StartMinute = this.EventRecordRange[2].StTime.Minute;
            view.EventRecordRange3EndHour = this.EventRecordRange[2].EdTime.Hour;
            view.EventRecordRange3EndMinute = this.EventRecordRange[2].EdTime.Minute;
            // The view's six Is...Error flags and its RecOnOffTable are not set here and stay
            // false and null.
            return view;
        }
        public TimeRangeDataModel[] ScheduleRecordRange { get; set; }
        public TimeRangeDataModel[] EventRecordRange { get; set; }
        public bool[] RecordingDay { get; set; }
        public int[] ScheduleRecordingFlag { get; set; }
        public int[] EventRecordingFlag { get; set; }

        /// <summary>
        /// ND400 のイベント（事後）録画時間の選択肢（Text/Value、Value は設定コード。007 DeviceSettingAssistant.MakeEventRecTimeList と同じコード）
        /// </summary>
        public static System.Data.DataTable MakeEventRecTimeList_ND400()
        {
            // Text i pairs with value i, so "20s" maps to 12 and "Manual" to 30; both arrays hold
            // 13 entries and must stay aligned.
            return MakeRecTimeList(new string[] { "2s", "5s", "10s", "20s", "30s", "1min", "2min", "3min", "5min", "10min", "15min", "Manual", "Ext" },
                new int[] { 2, 5, 10, 12, 13, 14, 15, 16, 18, 23, 24, 30, 31 });
        }

        /// <summary>
        /// ND400 のプレ録画時間の選択肢（007 DeviceSettingAssistant.MakePreRecTimeList_ND400 と同じコード）
        /// </summary>
        public static System.Data.DataTable MakePreRecTimeList_ND400()
        {
            // Gives five rows, from ("0s", 0) to ("20s", 12).
            return MakeRecTimeList(new string[] { "0s", "2s", "5s", "10s", "20s" }, new int[] { 0, 2, 5, 10, 12 });
        }

        /// <summary>
        /// Builds a fresh two-column table (Text as string, Value as int) on every call, so a
        /// caller can change its result without affecting tables given to other callers.
        /// </summary>
        private static System.Data.DataTable MakeRecTimeList(string[] texts, int[] values)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("Text", typeof(string));
            dt.Columns.Add("Value", typeof(int));
            // The row count follows values.Length: texts must be at least that long or texts[i]
            // throws, and any extra texts are ignored.
            for (int i = 0; i < values.Length; i++)
            {
                dt.Rows.Add(texts[i], values[i]);
            }
            return dt;
        }

        /// <summary>
        /// デフォルトコンストラクタです
        /// </summary>
        public ScheduleDataModel()
        {
            // Three range slots, days at indexes 1 (Monday) to 7 (Sunday) and six recording flags,
            // as the callers index them.
            this.ScheduleRecordRange = new TimeRangeDataModel[] { new TimeRangeDataModel(), new TimeRangeDataModel(), new TimeRangeDataModel() };
            // Each range starts as 00:00 to 00:00, because TimeRangeDataModel creates both of its
            // times itself.
            this.EventRecordRange = new TimeRangeDataModel[] { new TimeRangeDataModel(), new TimeRangeDataModel(), new TimeRangeDataModel() };
            // All eight day flags start false, and both flag arrays start at zero.
            this.RecordingDay = new bool[8];
            this.ScheduleRecordingFlag = new int[6];
            this.EventRecordingFlag = new int[6];
        }
    }
}
