// Stand-in for ASM970.control.GUI.FMPanel.FaceMatching.Utilitys.CommonUtil (face-matching panel, another product):
// the settings the operator client hands to the panel (categories and their colours, alarm mail, thumbnail slider);
// the panel's own settings file is not in the repository, so GetAsInt gives 0 for every key.
using System.Collections.Generic;

namespace ASM970.control.GUI.FMPanel.FaceMatching.Utilitys
{
    /// <summary>
    /// 顔照合パネルの共通設定
    /// </summary>
    public static class CommonUtil
    {
        /// <summary>
        /// 通知の設定
        /// </summary>
        public class NotifyItem
        {
            /// <summary>サムネイルつまみ位置</summary>
            public int ThumbSlideValue { get; set; }
        }

        /// <summary>
        /// アラームメールの送信先
        /// </summary>
        public class AlarmMail
        {
            public List<string> Cameras { get; set; }
            public List<string> Addresses { get; set; }
            public string Title { get; set; }
            public string Message { get; set; }
        }

        /// <summary>通知の設定</summary>
        public static NotifyItem SettingNotifyItem { get; } = new NotifyItem();

        /// <summary>操作しているユーザー</summary>
        public static string OperationUserName { get; set; }

        /// <summary>カテゴリ一覧</summary>
        public static List<string> CategoryList { get; set; }

        /// <summary>カテゴリごとの色(R, G, B)</summary>
        public static Dictionary<int, int[]> CategoryColors { get; } = new Dictionary<int, int[]>();

        /// <summary>アラームメールの送信先</summary>
        public static List<AlarmMail> AlarmMailList { get; } = new List<AlarmMail>();

        /// <summary>アラームメールを自動送信するか</summary>
        public static bool IsAutoSendMail { get; set; }

        /// <summary>メールサーバーの設定(サーバー, ポート, 送信者名, 送信者アドレス, SMTP認証, ログイン名, パスワード, TLS, 画像添付)</summary>
        public static object[] MailSetting { get; private set; }

        /// <summary>
        /// 設定値を取得する(顔照合パネルの設定ファイルが無いため 0)
        /// </summary>
        public static int GetAsInt(string key)
        {
            return 0;
        }

        public static void SetCategoryColor(int category, int r, int g, int b)
        {
            CategoryColors[category] = new[] { r, g, b };
        }

        public static void addAlarmMailList(List<string> cameras, List<string> addresses, string title, string message)
        {
            AlarmMailList.Add(new AlarmMail { Cameras = cameras, Addresses = addresses, Title = title, Message = message });
        }

        public static void setMailSetting(string server, int port, string senderName, string senderAddress, bool smtpAuth,
            string loginName, string loginPass, bool tls, bool attachImage)
        {
            MailSetting = new object[] { server, port, senderName, senderAddress, smtpAuth, loginName, loginPass, tls, attachImage };
        }

        /// <summary>
        /// 顔照合サーバーが 6.04 以降か(接続先の版は取得しないため false)
        /// </summary>
        public static bool IsOverFMVer6_04()
        {
            return false;
        }
    }
}
