using System;

namespace ASM300PluginSDK
{
    /// <summary>
    /// ASM300基本設定情報(プラグイン向け)。ASDBサービスが基本設定情報から同名・同型のプロパティを写す。
    /// </summary>
    [Serializable]
    public sealed class BasicSettingModelSdk
    {
        /// <summary> 認証方式 </summary>
        public int AuthenticationFlag { get; set; }

        /// <summary> 自動ログオン </summary>
        public bool AutoLogOnFlag { get; set; }

        /// <summary> 自動ログオンユーザー連番 </summary>
        public int AutoLogOnUserSeq { get; set; }

        /// <summary> パスワード有効日数 </summary>
        public int LimitDays { get; set; }

        /// <summary> ログオン認証回数 </summary>
        public int LogOnAuthenticationCount { get; set; }

        /// <summary> ログオン認証回数制限 </summary>
        public bool LogOnAuthenticationFlag { get; set; }

        /// <summary> 管理連番 </summary>
        public int ManagementSeq { get; set; }

        /// <summary> パスワードポリシー </summary>
        public int PasswordPolicy { get; set; }

        /// <summary> Constructor </summary>
        public BasicSettingModelSdk()
        {
        }
    }
}
