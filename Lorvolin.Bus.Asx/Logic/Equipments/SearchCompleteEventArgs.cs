using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// VMD検索の完了
    /// </summary>
    public class SearchCompleteEventArgs : EventArgs
    {
        /// <summary>
        /// 検索処理ステータス(終了時)
        /// </summary>
        public SearchProcessStatus Status { get; set; }
    }
}
