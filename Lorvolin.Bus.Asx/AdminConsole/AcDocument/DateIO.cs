/*
 * Holds a month and day without a year, formats them as "MM/dd" for storage, and checks them
 * against month lengths.
 */
namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// 月日（特定日設定の入出力値）
    /// </summary>
    public class DateIO
    {
        public int TimeMonth;
        public int TimeDay;

        /// <summary>
        /// "MM/dd" 形式の文字列にする（プロパティ保存用）
        /// </summary>
        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:D2}/{1:D2}", TimeMonth, TimeDay);
        }

        /// <summary>
        /// 月日として正しいか（2月29日は可）
        /// </summary>
        public bool IsValid()
        {
            if (TimeMonth < 1 || 12 < TimeMonth || TimeDay < 1)
            {
                return false;
            }
            // The leap year 2000 supplies the month lengths, so February accepts day 29 in every
            // case.
            return TimeDay <= System.DateTime.DaysInMonth(2000, TimeMonth);
        }
    }
}
