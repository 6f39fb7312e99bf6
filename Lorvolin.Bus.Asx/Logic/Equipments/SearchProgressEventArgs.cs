using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// VMD検索の進捗
    /// </summary>
    public class SearchProgressEventArgs : EventArgs
    {
        /// <summary>
        /// 検索処理ステータス
        /// </summary>
        public SearchProcessStatus Status { get; set; }

        /// <summary>
        /// 検索に一致した件数(未知のときは-1)
        /// </summary>
        public int SearchMatchCount { get; set; }

        /// <summary>
        /// 今回取得した検索結果
        /// </summary>
        public SearchResultCollection ResultItems { get; set; }
    }
}
