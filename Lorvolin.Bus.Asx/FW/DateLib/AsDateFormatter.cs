/*
 * Turns DateTime and AsDateTime values into display strings, using a configured date order and 12-
 * or 24-hour time. Every public method ends in FormatDate and FormatTime, and the AsDateTime
 * overloads first take the device's local time through LocalTime. All text uses the invariant
 * culture, so month names and AM/PM markers are English whatever the PC's language.
 */
using System;
using System.Globalization;

namespace Lorvolin.Bus.Asx.FW.DateLib
{
    /// <summary>
    /// 日時を設定された表記形式（日付形式・12/24時間表記）の文字列にする
    /// </summary>
    public class AsDateFormatter
    {
        private const string DEFAULT_DATE_SEPARATOR = "/";
        private const string DEFAULT_TIME_SEPARATOR = ":";

        private readonly AsDateFormat _dateFormat;
        /// <summary>
        /// true selects HH (00 to 23); false selects hh (01 to 12) plus an AM/PM suffix.
        /// </summary>
        private readonly bool _timeNotation;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dateFormat">日付表記形式</param>
        /// <param name="timeNotation">true:24時間表記、false:12時間表記</param>
        public AsDateFormatter(AsDateFormat dateFormat, bool timeNotation)
        {
            _dateFormat = dateFormat;
            _timeNotation = timeNotation;
        }

        /// <summary>
        /// 日時文字列（秒まで）
        /// </summary>
        public string FormatDateTime(DateTime dateTime)
        {
            return FormatDateTime(dateTime, DEFAULT_DATE_SEPARATOR, DEFAULT_TIME_SEPARATOR);
        }

        /// <summary>
        /// 日時文字列（秒まで、機器のローカル時刻）
        /// </summary>
        public string FormatDateTime(AsDateTime dateTime)
        {
            return FormatDateTime(dateTime.LocalTime);
        }

        /// <summary>
        /// 日時文字列（区切り文字指定、機器のローカル時刻）
        /// </summary>
        public string FormatDateTime(AsDateTime dateTime, string dateSeparator, string timeSeparator)
        {
            return FormatDateTime(dateTime.LocalTime, dateSeparator, timeSeparator);
        }

        /// <summary>
        /// 日時文字列（区切り文字指定）
        /// </summary>
        public string FormatDateTime(DateTime dateTime, string dateSeparator, string timeSeparator)
        {
            // The date and the time are joined by one space; e.g. in 12-hour mode 13:05:09 becomes
            // the date, a space and 01:05:09 PM.
            return FormatDate(dateTime, dateSeparator) + " " + FormatTime(dateTime, timeSeparator, true);
        }

        /// <summary>
        /// 時刻文字列（秒なし、機器のローカル時刻）
        /// </summary>
        public string FormatTimeWithoutSecond(AsDateTime dateTime)
        {
            return FormatTime(dateTime.LocalTime, DEFAULT_TIME_SEPARATOR, false);
        }

        /// <summary>
        /// 日付部分
        /// </summary>
        private string FormatDate(DateTime dateTime, string separator)
        {
            string[] parts;
            // Any value not listed, including an undefined enum value, falls back to
            // year-month-day.
            switch (_dateFormat)
            {
                case AsDateFormat.Mmddyyyy:
                    parts = new[] { "MM", "dd", "yyyy" };
                    break;
                case AsDateFormat.Mmmddyyyy:
                    parts = new[] { "MMM", "dd", "yyyy" };
                    break;
                case AsDateFormat.Ddmmyyyy:
                    parts = new[] { "dd", "MM", "yyyy" };
                    break;
                case AsDateFormat.Ddmmmyyyy:
                    parts = new[] { "dd", "MMM", "yyyy" };
                    break;
                default:
                    parts = new[] { "yyyy", "MM", "dd" };
                    break;
            }
            // Each part is formatted on its own and then joined, so the separator is exactly the
            // caller's string and not a culture date separator; MMM yields an abbreviation such as
            // Jan.
            return string.Join(separator, Array.ConvertAll(parts, p => dateTime.ToString(p, CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// 時刻部分
        /// </summary>
        private string FormatTime(DateTime dateTime, string separator, bool withSecond)
        {
            // With hh, midnight shows as 12 and 13:00 as 01.
            string hour = dateTime.ToString(_timeNotation ? "HH" : "hh", CultureInfo.InvariantCulture);
            string text = hour + separator + dateTime.ToString("mm", CultureInfo.InvariantCulture);
            if (withSecond)
            {
                text += separator + dateTime.ToString("ss", CultureInfo.InvariantCulture);
            }
            if (!_timeNotation)
            {
                // The AM/PM marker follows after a space only in 12-hour mode; in 24-hour mode the
                // text ends at the minutes or seconds.
                text += " " + dateTime.ToString("tt", CultureInfo.InvariantCulture);
            }
            return text;
        }
    }
}
