namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// POS検索画面の操作ログに渡す結果(OperationLogWriterLap の画面番号として使われる。値は製品の値ではない: どちらも検索画面の名前になる)
    /// </summary>
    public enum SEARCH_RESULT
    {
        SUCCESS = 0,
        FAILREASON_SYSTEM = -1,
    }
}
