/*
 * Pairs the outcome of a device info request with the info item it returned. Result is writable
 * after construction, while Item is fixed at construction.
 */
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 機器情報コレクション
    /// </summary>
    public class GetInfoData
    {
        /// <summary>処理結果</summary>
        private CatalogInfoCallCgiResult _result;

        /// <summary>機器情報</summary>
        private GetInfoItem _getInfoItem;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GetInfoData(CatalogInfoCallCgiResult result, GetInfoItem getInfoItem)
        {
            // Both values are stored as passed, with no null check, so Item can be null.
            _result = result;
            _getInfoItem = getInfoItem;
        }

        /// <summary>処理結果</summary>
        public CatalogInfoCallCgiResult Result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>機器情報</summary>
        public GetInfoItem Item
        {
            get { return _getInfoItem; }
        }

    }
}
