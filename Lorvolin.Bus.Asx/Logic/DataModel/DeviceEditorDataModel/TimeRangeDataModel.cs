/*
 * Pairs a start and an end TimeData, each created per instance, and compares and validates them by
 * total minutes through TimeData's operators.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// 時間帯(開始・終了時刻)のデータモデルクラス
    /// </summary>
    [Serializable]
    public class TimeRangeDataModel
    {
        public TimeData StTime { get; set; } = new TimeData();
        public TimeData EdTime { get; set; } = new TimeData();

        /// <summary>
        /// 未設定(00:00-00:00)の範囲を返します
        /// </summary>
        public static TimeRangeDataModel GetClearRange()
        {
            return new TimeRangeDataModel();
        }

        /// <summary>
        /// 開始・終了時刻が同じかを返します
        /// </summary>
        public bool IsEqual(TimeRangeDataModel target)
        {
            // Uses TimeData's ==, so two 8:00 to 9:00 ranges are equal even when their TimeData
            // objects differ; a null target gives false.
            return target != null && this.StTime == target.StTime && this.EdTime == target.EdTime;
        }

        /// <summary>
        /// 開始時刻が終了時刻より前なら有効です
        /// </summary>
        public bool Validate()
        {
            // Start must be strictly before end: a cleared range, 00:00 to 00:00, fails, as does
            // any range that ends when it starts.
            return this.StTime < this.EdTime;
        }

        /// <summary>
        /// These casts check nothing: HourIndex and MinuteIndex declare no members, so any int
        /// round-trips unchanged; for example, 25 stays 25.
        /// </summary>
        public static HourIndex ToHourIndex(int value)
        {
            return (HourIndex)value;
        }
        public static MinuteIndex ToMinuteIndex(int value)
        {
            return (MinuteIndex)value;
        }
        public static int ToIntHour(HourIndex index)
        {
            return (int)index;
        }
        public static int ToIntMinute(MinuteIndex index)
        {
            return (int)index;
        }
    }
}
