using System.Net;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
	/// <summary>
	/// 戻り値格納クラス
	/// </summary>
	/// <remarks>一回のCGI送信で得られる情報を格納する。</remarks>
	public class SearchCgiRet
	{
		/// <summary>
		/// 最大アイテム数が未知のとき、MaxItemNoプロパティに格納する値とする
		/// </summary>
		public const int UnknownMaxItemNo = -1;

		/// <summary>
		/// 要求が完了したとき、RequestCompletedプロパティに格納する値とする
		/// </summary>
		public const int RequestComplete = 0;

		/// <summary>
		/// CGI通信の結果
		/// </summary>
		private HttpStatusCode _resultStatus;

		/// <summary>
		/// CGIの戻り値を解析できたかどうか
		/// </summary>
		private bool _analyzeSucceed;

		/// <summary>
		/// Recorderから見た検索は完了したかどうか
		/// </summary>
		private int _requestCompleted;

		/// <summary>
		/// サーチ結果件数の最大値
		/// </summary>
		/// <remarks>
		/// Recorder側のサーチ情報(SearchCgiRet)が何も返さなかった場合は-1となる
		/// 上記の場合でも、ResultItemsの項目が０になることはないので未知かどうかを判断する場合は、本プロパティで判断すること</remarks>
		private int _maxItemNo;

		/// <summary>
		/// 返って来たサーチ結果件数
		/// </summary>
		private SearchResultCollection _resultItems;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		internal SearchCgiRet()
		{
			// Starts as Accepted, not OK, until a CGI result is stored.
			this._resultStatus = HttpStatusCode.Accepted;
			this._requestCompleted = RequestComplete;

			//初期化では、サーチ情報(SearchCgiRet)が、何も返さなかった場合
			this._maxItemNo = 0;
			this._resultItems = new SearchResultCollection();
		}

		#region　**　プロパティ　**
		/// <summary>
		/// CGI通信の結果を取得または設定する
		/// </summary>
		public HttpStatusCode ResultStatus
		{
			get { return this._resultStatus; }
			set { this._resultStatus = value; }
		}

		/// <summary>
		/// CGIの戻り値を解析できたかどうかを取得または設定する
		/// </summary>
		public bool AnalyzeSucceed
		{
			get { return this._analyzeSucceed; }
			set { this._analyzeSucceed = value; }
		}

		/// <summary>
		/// Recorderから見た検索は完了したかどうかを取得または設定する
		/// </summary>
		public int RequestCompleted
		{
			get { return this._requestCompleted; }
			set { this._requestCompleted = value; }
		}

		/// <summary>
		/// サーチ件数の最大値を取得または設定する
		/// </summary>
		/// <remarks>
		/// Recorder側のサーチ情報(SearchCgiRet)が何も返さなかった場合は-1となる
		/// 上記の場合でも、ResultItemsの項目が０になることはないので未知かどうかを判断する場合は、本プロパティで判断すること</remarks>
		/// <value>
		/// サーチ件数
		/// </value>
		public int MaxItemNo
		{
			get { return this._maxItemNo; }
			set { this._maxItemNo = value; }
		}

		/// <summary>
		/// 結果の配列を取得する
		/// </summary>
		/// <remarks>
		/// サーチ件数(MaxItemNo)がRequestComplete(0)以下、またはサーチ件数(MaxItemNo)と結果の配列(ResultItems)要素数が異なっていた場合は
		/// 途中で検索が中断されているため検索終了なのか、検索途中なのか判断出来ずに処理が止まる可能性がある</remarks>
		/// <value>
		/// 結果の配列
		/// </value>
		public SearchResultCollection ResultItems
		{
			get { return this._resultItems; }
		}
		#endregion

	}
}
