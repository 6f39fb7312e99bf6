namespace Lorvolin.Bus.Asx.FW.Common {
    /// <summary>
    /// 共有メモリ名ソート順
    /// </summary>
    public enum SharedMemoryName {

        /// <summary>
        /// none
        /// </summary>
        None,

        /// <summary>
        /// ライブ
        /// </summary>
        LiveSharedMem, 

        /// <summary>
        /// Multiライブ１
        /// </summary>
        Live1SharedMem, 

        /// <summary>
        /// Multiライブ２
        /// </summary>
        Live2SharedMem, 

        /// <summary>
        /// Multiライブ３
        /// </summary>
        Live3SharedMem, 

        /// <summary>
        /// vewerSubControl
        /// </summary>
        MainSharedMem, 

        /// <summary>
        /// fullScreen
        /// </summary>
        FullSharedMem, 

        /// <summary>
        /// HS
        /// </summary>
        ASM200D9A0C118099C4586B891F1359C3699C1,

        /// <summary>
        /// ドラッグドロップ
        /// </summary>
        ASM_DragDrop,

        /// <summary>
        /// 再生ダウンロード
        /// </summary>
        ASMDownloadQueueSharedMem,

        /// <summary>
        /// 再生シーケンス時刻
        /// </summary>
        SequenceLogDateTime
    }
}
