/*
 * Pairs the result of a CGI call with the secure-connection item it produced.
 */
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// セキュア通信情報取得結果
    /// </summary>
    public class GetSecureInfoData
    {
        /// <summary>
        /// Result can be replaced after construction, but Item is read-only.
        /// </summary>
        private CatalogInfoCallCgiResult _result;
        private GetSecureInfoItem _item;

        /// <summary>
        /// Neither argument is checked, so Item or Result is null if the caller passes null.
        /// </summary>
        public GetSecureInfoData(CatalogInfoCallCgiResult result, GetSecureInfoItem item)
        {
            _result = result;
            _item = item;
        }

        public CatalogInfoCallCgiResult Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public GetSecureInfoItem Item
        {
            get { return _item; }
        }
    }
}
