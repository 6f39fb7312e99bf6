/*
 * Holds one POS transaction found by a search. Store, terminal, operator and transaction IDs are
 * text, while InternalTransactionID is a long.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// POS検索結果のデータモデルクラス
    /// </summary>
    [Serializable]
    public class POSSearchResultModel
    {
        public bool NoteFlg { get; set; }
        public string OperatorID { get; set; }
        public string StoreID { get; set; }
        public string TenderType { get; set; }
        public string TerminalID { get; set; }
        public string TransactionID { get; set; }
        public string TransactionType { get; set; }
        public Lorvolin.Bus.Asx.FW.DateLib.AsDateTime EndTime { get; set; }
        public Lorvolin.Bus.Asx.FW.DateLib.AsDateTime StartTime { get; set; }
        public long InternalTransactionID { get; set; }
        /// <summary>
        /// The amounts are nullable decimals, so null means no amount was supplied while 0 is a
        /// real zero amount.
        /// </summary>
        public decimal? RefundAmount { get; set; }
        public decimal? TransactionAmount { get; set; }
        public decimal? VoidAmount { get; set; }
    }
}
