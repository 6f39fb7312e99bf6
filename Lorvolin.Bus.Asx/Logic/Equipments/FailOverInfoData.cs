/*
 * Pairs the outcome of a failover info request with the item it produced. Result can be reassigned
 * after construction, while Item is fixed. The days-to-expiry value is null until something sets
 * it.
 */
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// フェールオーバ情報
    /// </summary>
    public class FailOverInfoData
    {
        /// <summary>処理結果</summary>
        private CatalogInfoCallCgiResult _result;

        /// <summary>フェールオーバ情報</summary>
        private FailOverInfoItem _failOverInfoItem;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FailOverInfoData(CatalogInfoCallCgiResult result, FailOverInfoItem failOverInfoItem)
        {
            // Neither argument is checked, so Item may be null.
            _result = result;
            _failOverInfoItem = failOverInfoItem;
        }

        /// <summary>処理結果</summary>
        public CatalogInfoCallCgiResult Result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>フェールオーバ情報</summary>
        public FailOverInfoItem Item
        {
            get { return _failOverInfoItem; }
        }

        /// <summary>
        /// 有効期限までの日数
        /// </summary>
        public int? UntilCertificateExpirationDate { get; set; }
    }
}
