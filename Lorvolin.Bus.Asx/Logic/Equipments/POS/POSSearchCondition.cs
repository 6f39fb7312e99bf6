/*
 * Holds the comparison-operator labels used by the search condition control, as constants nested
 * in the search condition types.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments.POS
{
    /// <summary>
    /// POS検索条件
    /// </summary>
    public class POSSearchCondition
    {
        /// <summary>
        /// 検索条件の入力
        /// </summary>
        public class SearchCondition
        {
            /// <summary>
            /// 比較演算子の表示文字列(検索条件コントロールの表示と同じ)
            /// </summary>
            public static class CONDITIONLABELS_JP
            {
                public const string EQUAL = "=";
                public const string NOT_EQUAL = "≠";
                public const string LESS = "<";
                /// <summary>
                /// These labels are display text with single symbols such as ≦, not the SQL
                /// operators that SqlPOSInfo.Operator produces.
                /// </summary>
                public const string LESS_EQUAL = "≦";
                public const string GREATER = ">";
                public const string GREATER_EQUAL = "≧";
            }
        }
    }
}
