/*
 * Holds the parsed outcome of an n_3dl CGI call: the overall result and a collection of N3DlItem
 * bodies. Dispose empties that collection.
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
	/// n_3dlCGIの解析データ
	/// </summary>
	public class N3DlData : IDisposable {
		
		private CatalogInfoCallCgiResult _result;
		private Collection<N3DlItem> _N3DlItems;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="result">結果</param>
		/// <param name="N3DlItems">個別解析結果</param>
		public N3DlData(CatalogInfoCallCgiResult result, Collection<N3DlItem> N3DlItems) {
			_result = result;
			_N3DlItems = N3DlItems;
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
		public Collection<N3DlItem> Items {
			get { return _N3DlItems; }
		}

        /// <summary>
        /// リソースを破棄する
        /// </summary>
        public void Dispose()
        {
            // GCを抑止していたことに対して対応
            if (_N3DlItems != null)
            {
                // Items exposes this same collection, so a caller still holding it finds it empty
                // after Dispose. The items' streams are left undisposed, and repeated calls are
                // harmless.
                _N3DlItems.Clear();
            }
        }
    }

}
