/*
 * Holds the parsed outcome of an hdr_info CGI call: the overall CatalogInfoCallCgiResult, the
 * per-camera HdrInfoItem entries and a security-mode flag, all fixed at construction.
 */
using System.Collections.ObjectModel;
using System.Security;

using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.DateLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments {
	/// <summary>
	/// hdr_infoCGIの解析データ
	/// </summary>
	public class HdrInfoData {

		private CatalogInfoCallCgiResult _result;
		private Collection<HdrInfoItem> _hdrInfoItems;

        private bool _security; //セキュリティモード

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="result">結果</param>
		/// <param name="hdrInfoItems">個別解析結果</param>
		/// <param name="security">セキュリティモード</param>
        public HdrInfoData(CatalogInfoCallCgiResult result, Collection<HdrInfoItem> hdrInfoItems, bool security = false) {
			_result = result;
			_hdrInfoItems = hdrInfoItems;
            // Security is false when the caller omits it. The item collection is kept by
            // reference, so later changes the caller makes to it show through Items.
            _security = security;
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
		public Collection<HdrInfoItem> Items {
			get { return _hdrInfoItems; }
		}

        //セキュリティモード
        public bool Security {
            get { return _security; }
        }

	}

}
