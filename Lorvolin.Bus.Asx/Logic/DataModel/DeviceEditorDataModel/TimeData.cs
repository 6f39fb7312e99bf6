/*
 * Stores an hour and a minute and compares times by total minutes, Hour times 60 plus Minute,
 * which also serves as the hash code.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// 時刻(時・分)
    /// </summary>
    [Serializable]
    public class TimeData
    {
        public int Hour { get; set; }
        public int Minute { get; set; }

        /// <summary>
        /// 時刻をコピーします
        /// </summary>
        public void SetTime(TimeData source)
        {
            // Copies the two ints, so later changes to source leave this object unchanged; source
            // must not be null.
            this.Hour = source.Hour;
            this.Minute = source.Minute;
        }

        /// <summary>
        /// 未設定(00:00)の時刻を返します
        /// </summary>
        public static TimeData GetClearTime()
        {
            return new TimeData();
        }

        private int TotalMinutes
        {
            // No range is enforced: 13:45 gives 825, and 0:90 gives 90, the same as 1:30.
            get { return this.Hour * 60 + this.Minute; }
        }

        public static bool operator ==(TimeData left, TimeData right)
        {
            if (ReferenceEquals(left, right)) return true;
            // Two nulls are equal by the reference check above; a null and a time are never equal.
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null)) return false;
            return left.TotalMinutes == right.TotalMinutes;
        }
        public static bool operator !=(TimeData left, TimeData right)
        {
            return !(left == right);
        }
        public static bool operator <(TimeData left, TimeData right)
        {
            // Unlike ==, the < and > operators read both sides directly, so a null operand throws
            // NullReferenceException.
            return left.TotalMinutes < right.TotalMinutes;
        }
        public static bool operator >(TimeData left, TimeData right)
        {
            return left.TotalMinutes > right.TotalMinutes;
        }
        public override bool Equals(object obj)
        {
            return this == (obj as TimeData);
        }
        public override int GetHashCode()
        {
            // The hash uses the same minutes as equality, so equal times hash alike; changing Hour
            // or Minute while the object is a key in a hash-based collection loses the entry.
            return this.TotalMinutes;
        }
    }
}
