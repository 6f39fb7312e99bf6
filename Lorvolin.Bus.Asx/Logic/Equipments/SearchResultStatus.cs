namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 機器ごとの検索状況
    /// </summary>
    public class SearchResultStatus
    {
        /// <summary>
        /// 検索処理ステータス
        /// </summary>
        public SearchProcessStatus Status { get; set; } = SearchProcessStatus.Waiting;

        /// <summary>
        /// 取得済みの検索結果件数
        /// </summary>
        public int SearchResultGetCount { get; set; }

        /// <summary>
        /// 検索に一致した件数(未知のときは-1)
        /// </summary>
        public int SearchMatchCount { get; set; } = -1;
    }
}
