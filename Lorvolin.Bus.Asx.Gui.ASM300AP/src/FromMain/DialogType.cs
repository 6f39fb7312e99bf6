namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// POS検索画面のダイアログ(DialogControl)の種類
    /// </summary>
    public enum DialogType
    {
        /// <summary>印刷</summary>
        PRINT = 1,
        /// <summary>ファイル出力</summary>
        FILEOUT = 2,
        /// <summary>POSサーバへの問い合わせ</summary>
        TEXT = 3,
    }
}
