/*
 * Eight flat IDs, 31001 to 31008, in alphabetical name order.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// PR_ID: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class PR_ID
    {
        /// <summary>
        /// Several of these names also appear in WORD_ID with different values. For example,
        /// USR_ADMIN_LEVEL_ is 31003 here and 50010 there, so always qualify the class.
        /// </summary>
        public const int USER_SET_DATA_MANY_ = 31001;
        public const int USR_ADMIN_CAMERA_PARTITION_MANY_ = 31002;
        public const int USR_ADMIN_LEVEL_ = 31003;
        public const int USR_ADMIN_LOGIN_NAME_ = 31004;
        public const int USR_ADMIN_PASSWORD = 31005;
        public const int USR_ADMIN_PRIORITY_ = 31006;
        public const int USR_ADMIN_STARTMONITOR_ = 31007;
        public const int USR_USERSET_LOGIN_NAME_ = 31008;
    }
}
