/*
 * Holds a year, month, day, hour and minute, and converts them to and from the fixed text
 * "yyyy/MM/dd HH:mm" used when storing properties. Parse only requires exactly five unsigned
 * numbers separated by '/', space or ':'; IsValid checks calendar ranges separately, so a parsed
 * value may still be invalid.
 */
using System.Globalization;

namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// 日時（年月日時分）
    /// </summary>
    public class DateAndTime
    {
        public ushort TimeYear;
        public ushort TimeMonth;
        public ushort TimeDay;
        public ushort TimeHour;
        public ushort TimeMinute;

        /// <summary>
        /// "yyyy/MM/dd HH:mm" 形式の文字列にする（プロパティ保存用）
        /// </summary>
        public override string ToString()
        {
            // Invariant culture keeps the separators and digits fixed; the fields are zero-padded
            // to 4, 2, 2, 2 and 2 digits so the text has a constant width.
            return string.Format(CultureInfo.InvariantCulture, "{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}", TimeYear, TimeMonth, TimeDay, TimeHour, TimeMinute);
        }

        /// <summary>
        /// ToString の形式から読む（形式が違えば null）
        /// </summary>
        public static DateAndTime Parse(string text)
        {
            if (null == text)
            {
                return null;
            }
            // Any extra space or separator produces an extra or empty part, which fails either the
            // count of five or the number parse; e.g. a double space gives six parts.
            string[] p = text.Split('/', ' ', ':');
            ushort[] v = new ushort[5];
            if (5 != p.Length)
            {
                return null;
            }
            for (int i = 0; i < 5; i++)
            {
                // NumberStyles.None rejects signs and whitespace, so only plain digits within the
                // ushort range pass.
                if (!ushort.TryParse(p[i], NumberStyles.None, CultureInfo.InvariantCulture, out v[i]))
                {
                    return null;
                }
            }
            return new DateAndTime { TimeYear = v[0], TimeMonth = v[1], TimeDay = v[2], TimeHour = v[3], TimeMinute = v[4] };
        }

        /// <summary>
        /// 日付として正しいか
        /// </summary>
        public bool IsValid()
        {
            // Year 0 is rejected before DaysInMonth is reached, since DaysInMonth accepts only
            // years from 1; the day limit then follows the real month length, including leap
            // years.
            if (TimeMonth < 1 || 12 < TimeMonth || TimeDay < 1 || 23 < TimeHour || 59 < TimeMinute || TimeYear < 1)
            {
                return false;
            }
            return TimeDay <= System.DateTime.DaysInMonth(TimeYear, TimeMonth);
        }
    }
}
