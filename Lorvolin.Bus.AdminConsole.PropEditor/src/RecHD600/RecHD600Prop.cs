namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    /// <summary>
    /// HD600 のプロパティID
    /// </summary>
    public static class RecHD600Prop
    {
        /// <summary>
        /// ユーザー管理のプロパティID（管理者・一般ユーザー）
        /// </summary>
        public enum KeyRec
        {
            /// <summary>
            /// Each later member takes the next value after 400, so Usr_ShowCam is 412. Inserting
            /// or reordering a member shifts every ID that follows it.
            /// </summary>
            Adm_Name = 400,         //!< 管理者名
            Adm_Pswd,               //!< 管理者パスワード
            Adm_Level,              //!< 管理者レベル
            Adm_Priority,           //!< 管理者優先度
            Adm_StartMonitor,       //!< 管理者監視開始
            Adm_ShowCam,            //!< 管理者表示カメラ
            Usr_Exists,             //!< ユーザー登録有無（配列）
            Usr_Name,               //!< ユーザー名（配列）
            Usr_Pswd,               //!< パスワード（配列）
            Usr_Level,              //!< レベル（配列）
            Usr_Priority,           //!< 優先度（配列）
            Usr_StartMonitor,       //!< 監視開始（配列）
            Usr_ShowCam,            //!< 表示カメラ（配列）
        }
    }
}
