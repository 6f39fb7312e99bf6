namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 処理結果コード
    /// </summary>
    public class RetValErr
    {
        /// <summary>
        /// 詳細エラーコード（ファイル読込の成功は SUCCESS = 3000）
        /// </summary>
        public enum eErrDetails
        {
            /// <summary>
            /// The members after SUCCESS are numbered from it: INVALID_FILESIZE is 3001 and
            /// INVALID_MODEL is 3005. Inserting a member shifts the values that follow.
            /// </summary>
            SUCCESS = 3000,             //!< 正常終了
            INVALID_FILESIZE,           //!< ファイルサイズ異常
            INVALID_VALUE,              //!< 設定値異常
            FILE_NOT_FOUND,             //!< ファイルが無い
            INVALID_FORMAT,             //!< ファイル形式（ヘッダー）異常
            INVALID_MODEL,              //!< 機種が異なる
        }
    }
}
