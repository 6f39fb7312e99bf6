/*
 * Holds a device time as GMT plus the device's offset in minutes and a summer-time flag, and
 * derives the device's local time from them. FromLocalTime and LocalTime are inverses: 09:00 local
 * with offset 540 and no summer time stores 00:00 GMT and gives 09:00 back. The PC-local
 * constructor fills the same three fields from this PC's time zone. GetDateTimeFromString parses
 * the device's fixed text formats.
 */
using System;
using System.Globalization;

namespace Lorvolin.Bus.Asx.FW.DateLib
{
    /// <summary>
    /// 機器の日時（GMT・タイムゾーン（分）・サマータイム）
    /// </summary>
    [Serializable]
    public class AsDateTime
    {
        /// <summary>
        /// 機器の日時文字列の書式
        /// </summary>
        private static readonly string[] FORMATS =
        {
            "yyyy/MM/dd HH:mm:ss.fff", "yyyy/MM/dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss",
            "yyyyMMddHHmmssfff", "yyyyMMddHHmmss",
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="gmt">GMT</param>
        /// <param name="timeZone">タイムゾーン（分）</param>
        /// <param name="summertime">サマータイム中</param>
        public AsDateTime(DateTime gmt, int timeZone, bool summertime)
        {
            Gmt = gmt;
            TimeZone = timeZone;
            Summertime = summertime;
        }

        /// <summary>
        /// このPCのローカル日時から生成する
        /// </summary>
        /// <param name="localTime">ローカル日時</param>
        public AsDateTime(DateTime localTime)
            : this(DateTime.SpecifyKind(localTime, DateTimeKind.Local).ToUniversalTime(),
                   (int)TimeZoneInfo.Local.BaseUtcOffset.TotalMinutes,
                   TimeZoneInfo.Local.IsDaylightSavingTime(localTime))
        {
        }

        /// <summary>
        /// GMT
        /// </summary>
        public DateTime Gmt { get; set; }

        /// <summary>
        /// タイムゾーン（GMTからの分）
        /// </summary>
        public int TimeZone { get; set; }

        /// <summary>
        /// サマータイム中（1時間進める）
        /// </summary>
        public bool Summertime { get; set; }

        /// <summary>
        /// 機器のローカル日時
        /// </summary>
        public DateTime LocalTime
        {
            // Summer time adds exactly one hour on top of TimeZone; e.g. GMT 00:00 with TimeZone
            // -300 and summer time gives 20:00 of the previous day.
            get { return Gmt.AddMinutes(TimeZone).AddHours(Summertime ? 1 : 0); }
        }

        /// <summary>
        /// 現在日時から生成する
        /// </summary>
        public static AsDateTime FromNow()
        {
            return new AsDateTime(DateTime.Now);
        }

        /// <summary>
        /// 機器のローカル日時から生成する
        /// </summary>
        /// <param name="localTime">機器のローカル日時</param>
        /// <param name="timeZone">タイムゾーン（分）</param>
        /// <param name="summertime">サマータイム中</param>
        public static AsDateTime FromLocalTime(DateTime localTime, int timeZone, bool summertime)
        {
            // Subtracts the offset and the summer hour that LocalTime adds, so LocalTime of the
            // result equals localTime.
            return new AsDateTime(localTime.AddMinutes(-timeZone).AddHours(summertime ? -1 : 0), timeZone, summertime);
        }

        /// <summary>
        /// 機器の日時文字列を日時にする
        /// </summary>
        /// <param name="text">日時文字列</param>
        /// <param name="milliseconds">true:ミリ秒を残す false:秒までにする</param>
        public static DateTime GetDateTimeFromString(string text, bool milliseconds)
        {
            // Accepts only the listed formats after trimming; anything else throws
            // FormatException.
            DateTime result = DateTime.ParseExact(text.Trim(), FORMATS, CultureInfo.InvariantCulture, DateTimeStyles.None);
            // Dropping milliseconds turns 12:00:00.345 into 12:00:00.000.
            return milliseconds ? result : result.AddMilliseconds(-result.Millisecond);
        }

        public override string ToString()
        {
            return LocalTime.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
