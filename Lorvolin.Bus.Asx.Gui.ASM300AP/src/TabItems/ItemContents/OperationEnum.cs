namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// 運用画面の操作ログのメッセージキー
    /// (CommonControlEvent.OperationLogWriterLapへ渡す。値はキー名そのもの)
    /// </summary>
    public static class OperationEnum
    {
        /// <summary>レコーダーアイコンクリック</summary>
        public const string OPE_LOG_RECORDER_CLICK_ICON = "OPE_LOG_RECORDER_CLICK_ICON";
        /// <summary>グループアイコンクリック</summary>
        public const string OPE_LOG_GRP_CLICK_ICON = "OPE_LOG_GRP_CLICK_ICON";
        /// <summary>シーケンス開始</summary>
        public const string OPE_LOG_SEQ_CLICK_START = "OPE_LOG_SEQ_CLICK_START";
        /// <summary>検索結果からグループ再生</summary>
        public const string OPE_LOG_SEARCH_RET_CLICK_GROUP_PLAY = "OPE_LOG_SEARCH_RET_CLICK_GROUP_PLAY";
        /// <summary>ダウンロード開始</summary>
        public const string OPE_LOG_DOWN_CLICK_START = "OPE_LOG_DOWN_CLICK_START";
        /// <summary>全画面表示</summary>
        public const string OPE_LOG_DISP_FULL_SCREEN = "OPE_LOG_DISP_FULL_SCREEN";
    }
}
