/*
 * Flat, settable fields for the schedule screen: start and end hours and minutes for three
 * schedule ranges and three event ranges, seven day flags, recording times with their choice
 * tables, and per-range error flags. ScheduleDataModel.GetScheduleViewModel fills most of them,
 * and GetCopy yields a duplicate for editing.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// 録画スケジュール画面のビューモデルクラス
    /// </summary>
    public class ScheduleViewModel
    {
        public int EventRecordRange1EndHour { get; set; }
        public int EventRecordRange1EndMinute { get; set; }
        public int EventRecordRange1StartHour { get; set; }
        public int EventRecordRange1StartMinute { get; set; }
        public int EventRecordRange2EndHour { get; set; }
        public int EventRecordRange2EndMinute { get; set; }
        public int EventRecordRange2StartHour { get; set; }
        public int EventRecordRange2StartMinute { get; set; }
        public int EventRecordRange3EndHour { get; set; }
        public int EventRecordRange3EndMinute { get; set; }
        public int EventRecordRange3StartHour { get; set; }
        public int EventRecordRange3StartMinute { get; set; }
        public int EventRecordingTime { get; set; }
        public System.Data.DataTable EventRecordingTimeList { get; set; }
        /// <summary>
        /// Nothing in this class sets the six error flags; they start false.
        /// </summary>
        public bool IsEve1Error { get; set; }
        public bool IsEve2Error { get; set; }
        public bool IsEve3Error { get; set; }
        public bool IsNXSeries { get; set; }
        public bool IsSch1Error { get; set; }
        public bool IsSch2Error { get; set; }
        public bool IsSch3Error { get; set; }
        public bool IsScheInput { get; set; }
        public int PreRecordingTime { get; set; }
        public System.Data.DataTable PreRecordingTimeList { get; set; }
        /// <summary>
        /// RecOnOffTable starts null, and GetScheduleViewModel does not fill it.
        /// </summary>
        public System.Data.DataTable RecOnOffTable { get; set; }
        public bool RecordingFriday { get; set; }
        public bool RecordingMonday { get; set; }
        public bool RecordingSaturday { get; set; }
        public bool RecordingSunday { get; set; }
        public bool RecordingThursday { get; set; }
        public bool RecordingTuesday { get; set; }
        public bool RecordingWednesday { get; set; }
        public int ScheduleRecordRange1EndHour { get; set; }
        public int ScheduleRecordRange1EndMinute { get; set; }
        public int ScheduleRecordRange1StartHour { get; set; }
        public int ScheduleRecordRange1StartMinute { get; set; }
        public int ScheduleRecordRange2EndHour { get; set; }
        public int ScheduleRecordRange2EndMinute { get; set; }
        public int ScheduleRecordRange2StartHour { get; set; }
        public int ScheduleRecordRange2StartMinute { get; set; }
        public int ScheduleRecordRange3EndHour { get; set; }
        public int ScheduleRecordRange3EndMinute { get; set; }
        public int ScheduleRecordRange3StartHour { get; set; }
        public int ScheduleRecordRange3StartMinute { get; set; }

        /// <summary>
        /// 編集用の複製を返します
        /// </summary>
        public ScheduleViewModel GetCopy()
        {
            // MemberwiseClone copies each field shallowly. The ints and bools become independent,
            // but the three DataTable fields still point at the original's tables, so editing
            // their rows changes both. Any new reference-type field would be shared the same way.
            return (ScheduleViewModel)this.MemberwiseClone();
        }
    }
}
