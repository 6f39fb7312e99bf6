/*
 * One search-condition choice: its number, key and display text are set once by the constructor,
 * and their setters are private.
 */
namespace Lorvolin.Bus.Asx.FW.POSTransaction
{
    /// <summary>
    /// POS検索条件の選択肢(検索条件コンボボックスの1項目)
    /// </summary>
    public class SearchConditionComboBoxItem
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="index">メイン項目の番号</param>
        /// <param name="key">検索条件のキー(POS_SEARCH_CONDITION_*)</param>
        /// <param name="resource">表示文字列</param>
        public SearchConditionComboBoxItem(int index, string key, string resource)
        {
            // No checks are made, so a null key or resource is stored as given.
            Index = index;
            Key = key;
            Resource = resource;
        }

        /// <summary>メイン項目の番号</summary>
        public int Index { get; private set; }

        /// <summary>検索条件のキー</summary>
        public string Key { get; private set; }

        /// <summary>表示文字列</summary>
        public string Resource { get; private set; }
    }
}
