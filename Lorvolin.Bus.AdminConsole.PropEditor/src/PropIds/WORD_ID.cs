/*
 * Sixteen flat IDs, 50001 to 50016, in alphabetical name order.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// WORD_ID: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class WORD_ID
    {
        /// <summary>
        /// Every value is positive, so when one is passed as wordId to PropItemsEditForm.AddItem
        /// the label comes from GetWord rather than the property-ID fallback.
        /// </summary>
        public const int ADMIN_INITIAL_REGIST_ERROR = 50001;
        public const int BASE = 50002;
        public const int COMMON_CANCEL = 50003;
        public const int COMMON_OK = 50004;
        public const int PANEL_VC_CAMERA = 50005;
        public const int USR_ADMIN_CAMERAPARTITION_ = 50006;
        public const int USR_ADMIN_CHANGEPASS_ = 50007;
        public const int USR_ADMIN_CHANGEPASS_ERR = 50008;
        public const int USR_ADMIN_CHANGEPASS_ERR_MSG = 50009;
        /// <summary>
        /// This name and four other USR_ADMIN_ names also exist in PR_ID with different numbers, so
        /// the class prefix decides which value is used.
        /// </summary>
        public const int USR_ADMIN_LEVEL_ = 50010;
        public const int USR_ADMIN_LOGINNAME_ERR = 50011;
        public const int USR_ADMIN_LOGINNAME_ERR_MSG = 50012;
        public const int USR_ADMIN_LOGIN_NAME_ = 50013;
        public const int USR_ADMIN_PASSWORD = 50014;
        public const int USR_ADMIN_PRIORITY_ = 50015;
        public const int USR_ADMIN_STARTMONITOR_ = 50016;
    }
}
