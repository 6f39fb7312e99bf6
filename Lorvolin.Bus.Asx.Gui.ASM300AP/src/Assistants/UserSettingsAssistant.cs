namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// ユーザー設定の定義
    /// </summary>
    public static class UserSettingsAssistant
    {
        /// <summary>
        /// 管理者フラグ(UserDataModel.AdminFlag の値)
        /// </summary>
        public enum ADMIN_FLAG
        {
            /// <summary>管理者でない</summary>
            NOT_ADMIN = 0,
        }
    }
}
