/*
 * Represents one row of the search result dialog, holding a device name, its search status and a
 * count, all as strings fixed at construction.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// 検索結果ダイアログの1行(機器名・検索状況・件数)
    /// </summary>
    public class SearchResultDataGridViewModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="equipmentName">機器名</param>
        /// <param name="status">検索状況</param>
        /// <param name="count">取得件数 / 一致件数</param>
        public SearchResultDataGridViewModel(string equipmentName, string status, string count)
        {
            // Nulls are stored as passed. Count is display text formatted by the caller, not a
            // number.
            EquipmentName = equipmentName;
            Status = status;
            Count = count;
        }

        public string EquipmentName { get; private set; }

        public string Status { get; private set; }

        public string Count { get; private set; }
    }
}
