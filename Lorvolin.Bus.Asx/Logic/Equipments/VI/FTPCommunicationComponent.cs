namespace Lorvolin.Bus.Asx.Logic.Equipments.VI
{
    /// <summary>
    /// 録画データ取得(FTP/SDK)の通信の状態
    /// </summary>
    public class FTPCommunicationComponent
    {
        /// <summary>
        /// ダウンロード状態(DownloadStatusの値)
        /// </summary>
        public enum FTP_DOWNLOAD_STATUS
        {
            /// <summary>
            /// 未ダウンロード(失敗)
            /// </summary>
            NOT_DOWNLOADED = DownloadStatus.NG,
            /// <summary>
            /// ダウンロード完了
            /// </summary>
            DOWNLOADED = DownloadStatus.OK,
            /// <summary>
            /// ダウンロード開始
            /// </summary>
            DOWNLOADING = DownloadStatus.Start,
            /// <summary>
            /// データなし
            /// </summary>
            NO_DATA = DownloadStatus.NoData,
        }

        /// <summary>
        /// ビューアのコピー結果(ViewerCopyResultの値)
        /// </summary>
        public enum VIEWER_COPY_RESULT
        {
            /// <summary>
            /// コピーしていない
            /// </summary>
            NULL = ViewerCopyResult.NoCopy,
        }
    }
}
