/*
 * Numbers the columns from Note at 0 to RefundAmount at 11, each member one more than the one
 * before.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// POS検索結果一覧の列(SetSearchResult が追加する列の順)
    /// </summary>
    public enum EventListItemEnum
    {
        Note = 0,
        Store,
        Terminal,
        Operator,
        TransactionID,
        StartTime,
        EndTime,
        TenderType,
        TransactionType,
        TransactionAmount,
        VoidAmount,
        RefundAmount,
    }
}
