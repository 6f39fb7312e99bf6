/*
 * Holds the parsed outcome of an http CGI call: the overall result and a collection of HttpBinItem
 * bodies. Dispose releases the items by emptying that collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Security;

using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.DateLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments {
	/// <summary>
	/// httpCGIの解析データ
	/// </summary>
	public class HttpBinData : IDisposable {
		
		private CatalogInfoCallCgiResult _result;
		private Collection<HttpBinItem> _HttpBinItems;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="result">結果</param>
		/// <param name="HttpBinItems">個別解析結果</param>
		public HttpBinData(CatalogInfoCallCgiResult result, Collection<HttpBinItem> HttpBinItems) {
			_result = result;
			_HttpBinItems = HttpBinItems;
		}
		
		/// <summary>
		/// 結果
		/// </summary>
		public CatalogInfoCallCgiResult Result {
			get { return _result; }
		}
		/// <summary>
		/// 個別解析結果
		/// </summary>
		public Collection<HttpBinItem> Items {
			get { return _HttpBinItems; }
		}

        /// <summary>
        /// リソースを破棄する
        /// </summary>
        public void Dispose()
        {
            // GCを抑止していたことに対して対応
            if (_HttpBinItems != null)
            {
                // Items returns this same collection, so anyone still holding it sees it empty
                // after Dispose. The items' streams are not disposed here, and a second call just
                // clears an empty collection.
                _HttpBinItems.Clear();
            }
        }
    }

}
