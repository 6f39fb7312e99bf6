/*
 * Holds one header column of the POS search result list: a numeric ID paired with its display
 * title, both settable after construction. SearchResultHeaderInfoManager builds these from the
 * language-specific header XML and keys them by HeaderID.
 */
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.FW.POSTransaction
{
    /// <summary>
    /// 検索結果リストのヘッダ情報を保持するクラス
    /// </summary>
    public class SearchResultHeaderInfo
    {
        #region Field
        private int _headerID;
        private string _headerTitle;
        #endregion Field

        #region Property

        /// <summary>
        /// ヘッダID
        /// </summary>
        public int HeaderID
        {
            get { return _headerID; }
            set { _headerID = value; }
        }

        /// <summary>
        /// ヘッダ名
        /// </summary>
        public string HeaderTitle
        {
            get { return _headerTitle; }
            set { _headerTitle = value; }
        }
        #endregion
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SearchResultHeaderInfo(int id, string headerTitle)
        {
            _headerID = id;
            _headerTitle = headerTitle;
        }
    }
}
