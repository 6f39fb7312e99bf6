/*
 * Holds a summer-time period as start and end DateAndTime fields, each created with the object.
 */
namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// サマータイム期間（開始・終了日時）
    /// </summary>
    public class SummerTime
    {
        /// <summary>開始日時</summary>
        public DateAndTime SummerIn = new DateAndTime();

        /// <summary>終了日時</summary>
        public DateAndTime SummerOut = new DateAndTime();

        /// <summary>
        /// "開始;終了" 形式の文字列にする（プロパティ保存用）
        /// </summary>
        public override string ToString()
        {
            // Concatenation calls each DateAndTime's ToString, joined by a semicolon.
            return SummerIn + ";" + SummerOut;
        }
    }
}
