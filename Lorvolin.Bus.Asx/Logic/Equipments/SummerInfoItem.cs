/*
 * Turns the summer-time text fields into numbers and dates once, in the constructor, and exposes
 * them read-only. Every numeric field goes through ParseInt, so any non-integer text makes the
 * constructor throw ArgumentException naming the offending parameter. Each date row becomes a
 * nullable DateTime, and a row whose month or day is zero becomes null. The parameterless
 * constructor gives time zone 0, the default summer-time value, empty arrays and an empty area.
 */
using System;
using System.Globalization;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// サマータイム情報(GetInfo CGIのS_TIME, TMZ, ON_/OFF_日時, カメラ毎のTMZn)
    /// </summary>
    public class SummerInfoItem
    {
        private readonly int _timeZone;
        private readonly SummertimeType _summertimeType;
        private readonly DateTime?[] _summertimeOnDateTimes;
        private readonly DateTime?[] _summertimeOffDateTimes;
        private readonly int[] _cameraTimeZones;
        private readonly string _timeZoneArea;

        /// <summary>
        /// コンストラクタ(機器から読まない空の情報: タイムゾーン0、サマータイム期間なし)
        /// </summary>
        public SummerInfoItem()
        {
            _summertimeOnDateTimes = new DateTime?[0];
            _summertimeOffDateTimes = new DateTime?[0];
            _cameraTimeZones = new int[0];
            _timeZoneArea = string.Empty;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="timeZone">タイムゾーン番号(TMZ)</param>
        /// <param name="summertime">サマータイム設定(S_TIME)</param>
        /// <param name="onDate">開始日時[期間][年,月,日,時,分]</param>
        /// <param name="offDate">終了日時[期間][年,月,日,時,分]</param>
        /// <param name="cameraTimeZones">カメラ毎のタイムゾーン番号(TMZ1～)</param>
        /// <param name="timeZoneType">タイムゾーン種別</param>
        /// <exception cref="ArgumentException">数値でない値がある</exception>
        public SummerInfoItem(string timeZone, string summertime, string[][] onDate, string[][] offDate, string[] cameraTimeZones, TimeZoneType timeZoneType)
        {
            _timeZone = ParseInt(timeZone, "timeZone");
            _summertimeType = (SummertimeType)ParseInt(summertime, "summertime");
            _summertimeOnDateTimes = ToDateTimes(onDate, "onDate");
            _summertimeOffDateTimes = ToDateTimes(offDate, "offDate");
            // The cameraTimeZones, onDate and offDate arrays must not be null, because their
            // Length is read directly.
            _cameraTimeZones = new int[cameraTimeZones.Length];
            for (int i = 0; i < cameraTimeZones.Length; i++)
            {
                _cameraTimeZones[i] = ParseInt(cameraTimeZones[i], "cameraTimeZones");
            }
            // Only the Venezuela type maps to a TimeZoneInfo id. Every other type leaves the area
            // empty.
            _timeZoneArea = timeZoneType == TimeZoneType.Venezuela ? "Venezuela Standard Time" : string.Empty;
        }

        /// <summary>
        /// タイムゾーン番号
        /// </summary>
        public int TimeZone
        {
            get { return _timeZone; }
        }

        /// <summary>
        /// サマータイム設定
        /// </summary>
        public SummertimeType SummertimeType
        {
            get { return _summertimeType; }
        }

        /// <summary>
        /// タイムゾーン地域(TimeZoneInfoのID、既定は空)
        /// </summary>
        public string TimeZoneArea
        {
            get { return _timeZoneArea; }
        }

        /// <summary>
        /// サマータイム開始日時(未設定の期間はnull)
        /// </summary>
        public DateTime?[] GetSummertimeOnDateTimes()
        {
            // Returns the stored array itself, not a copy, so changes made by a caller show in
            // this item.
            return _summertimeOnDateTimes;
        }

        /// <summary>
        /// サマータイム終了日時(未設定の期間はnull)
        /// </summary>
        public DateTime?[] GetSummertimeOffDateTimes()
        {
            return _summertimeOffDateTimes;
        }

        /// <summary>
        /// カメラ毎のタイムゾーン番号(添字はch-1)
        /// </summary>
        public int[] GetCameraTimeZones()
        {
            return _cameraTimeZones;
        }

        private static DateTime?[] ToDateTimes(string[][] dates, string name)
        {
            // There is one slot per period. Each row needs at least five entries in the order
            // year, month, day, hour, minute, and extra entries are ignored. A shorter row throws
            // IndexOutOfRangeException.
            DateTime?[] result = new DateTime?[dates.Length];
            for (int i = 0; i < dates.Length; i++)
            {
                // All five fields are parsed before the zero check, so a non-numeric field throws
                // even in an unset period.
                int year = ParseInt(dates[i][0], name);
                int month = ParseInt(dates[i][1], name);
                int day = ParseInt(dates[i][2], name);
                int hour = ParseInt(dates[i][3], name);
                int minute = ParseInt(dates[i][4], name);
                // 月日が0の期間は未設定
                if (month == 0 || day == 0)
                {
                    result[i] = null;
                    continue;
                }
                // A two-digit year is read as 2000-based, so 15 becomes 2015 while 2015 stays
                // 2015. Out-of-range parts such as month 13 or hour 24 make the DateTime
                // constructor throw ArgumentOutOfRangeException.
                result[i] = new DateTime(year < 100 ? 2000 + year : year, month, day, hour, minute, 0);
            }
            return result;
        }

        private static int ParseInt(string value, string name)
        {
            int result;
            // The invariant culture accepts surrounding white space and a leading sign. Null,
            // empty or decimal text such as "1.5" fails.
            if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
            {
                // ParamName is the caller-supplied field name, such as "onDate", and the message
                // carries the raw value.
                throw new ArgumentException("数値ではありません:" + value, name);
            }
            return result;
        }
    }
}
