/*
 * Builds the POS search condition list shown to a user, mapping each condition's display string to
 * the type of value it takes, and supplies the default condition for a new user. The order comes
 * from SearchConditionLineupManager, whose values serve as positions in the caller's key list. The
 * value type depends on which of the four key arrays contains the key.
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.POSTransaction;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// POS検索の条件の並びと既定の検索条件
    /// </summary>
    public static class POSComponent
    {
        /// <summary>数値(金額)で入力する条件</summary>
        private static readonly string[] DECIMAL_KEYS = { "POS_SEARCH_CONDITION_ALL_AMOUNT", "POS_SEARCH_CONDITION_AMOUNT", "POS_SEARCH_CONDITION_VOID_AMOUNT", "POS_SEARCH_CONDITION_REFUND_AMOUNT" };

        /// <summary>数値(ID)で入力する条件</summary>
        private static readonly string[] LONG_KEYS = { "POS_SEARCH_CONDITION_OPERATOR_ID", "POS_SEARCH_CONDITION_TERMINAL", "POS_SEARCH_CONDITION_TRANSACTION_ID", "POS_SEARCH_CONDITION_CUSTOMER_ID" };

        /// <summary>文字列で入力する条件</summary>
        private static readonly string[] STRING_KEYS = { "POS_SEARCH_CONDITION_PRODUCT_CODE", "POS_SEARCH_CONDITION_PRODUCT_DESCRIPTION", "POS_SEARCH_CONDITION_OPERATOR_NAME", "POS_SEARCH_CONDITION_RECEIPT_DATA_TEXT" };

        /// <summary>一覧から選ぶ条件</summary>
        private static readonly string[] LIST_KEYS = { "POS_SEARCH_CONDITION_DEPARTMENT_NAME", "POS_SEARCH_CONDITION_DEPARTMENT_ID", "POS_SEARCH_CONDITION_TENDER_TYPE", "POS_SEARCH_CONDITION_TRANSACTION_TYPE" };

        /// <summary>
        /// 検索条件の並び(表示文字列 → 入力値の型)。並びは SearchConditionLineupManager の定義順、定義が無ければ与えられた順。
        /// それ以外の条件(取引の有無で絞るもの)は bool
        /// </summary>
        /// <param name="culture">言語</param>
        /// <param name="keyToResource">条件のキー → 表示文字列</param>
        public static Dictionary<string, Type> GetSearchConditionLineup(string culture, Dictionary<string, string> keyToResource)
        {
            var keys = new List<string>(keyToResource.Keys);
            var ordered = new List<string>();
            // Each lineup value is an index into keys. With keys [A, B, C] and values 2, 0, 5, the
            // order is C, A, and 5 is dropped as out of range. Keys the lineup doesn't name are
            // left out.
            foreach (int mainItem in SearchConditionLineupManager.Instance.GetLineupInfo(culture).Values)
            {
                if (mainItem >= 0 && mainItem < keys.Count)
                {
                    ordered.Add(keys[mainItem]);
                }
            }
            var lineup = new Dictionary<string, Type>();
            // The caller's own key order is used only when no lineup value matched.
            foreach (string key in ordered.Count > 0 ? ordered : keys)
            {
                string resource = keyToResource[key];
                // Empty display strings are skipped. When two keys share a display string, or an
                // index repeats, the first one kept wins.
                if (string.IsNullOrEmpty(resource) || lineup.ContainsKey(resource))
                {
                    continue;
                }
                // The arrays are checked in the order decimal, long, string, list. For example,
                // POS_SEARCH_CONDITION_TERMINAL maps to long, and a key in none of the arrays maps
                // to bool.
                lineup.Add(resource, Array.IndexOf(DECIMAL_KEYS, key) >= 0 ? typeof(decimal)
                    : Array.IndexOf(LONG_KEYS, key) >= 0 ? typeof(long)
                    : Array.IndexOf(STRING_KEYS, key) >= 0 ? typeof(string)
                    : Array.IndexOf(LIST_KEYS, key) >= 0 ? typeof(List<string>)
                    : typeof(bool));
            }
            return lineup;
        }

        /// <summary>
        /// 新しい利用者の既定の検索条件(表示順 → 検索条件): 全取引
        /// </summary>
        public static Dictionary<byte, POSSearchConditionModel> GetDefaultSearchCondition(string culture)
        {
            var all = new POSSearchConditionModel { Title = "All Transactions" };
            all.Items.Add(new POSSearchConditionItemModel { MainItem = "POS_SEARCH_CONDITION_ALL_TRANSACTIONS", SubItem = SearchType.equals, Value = true });
            // Key 1 is the display order of the single default condition.
            return new Dictionary<byte, POSSearchConditionModel> { { 1, all } };
        }
    }
}
