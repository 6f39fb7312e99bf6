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
        SequenceLogDateTime,

        /// <summary>
        /// プレビュー・履歴・データ転送・時刻合わせ・ライブ4
        /// </summary>
        Preview,
        History,
        DataTransfer,
        TimeAdjustment,
        Live4,

        // 呼び出し側が使う別名
        NONE = None, BGSV_PROC_NONE = None, SHARED_MEMORY_NAME = None, dummy = None,
        Live = LiveSharedMem, Live1 = Live1SharedMem, Live2 = Live2SharedMem, Live3 = Live3SharedMem,
        Main = MainSharedMem, Full = FullSharedMem,
        SHARE_MEMUORY_NAME_ASMAP300 = MainSharedMem, SHARE_MEMUORY_NAME_LOG_DATE_TIME = SequenceLogDateTime,
        // 運用クライアントの共有メモリ(WCF の作業用：操作タブのグループごと、画像、機器ごとの処理待ち)
        SHMEM_WCF_WORK = Live4 + 1, SHMEM_WCF_WORK1, SHMEM_WCF_WORK2, SHMEM_WCF_WORK3, SHMEM_WCF_WORK4,
        pictureid_1094, pictureid_2094, pictureid_3094, pictureid_4094, SharedMemoryEquipmentIDProcWaitFlgSetInfo
    }
}
