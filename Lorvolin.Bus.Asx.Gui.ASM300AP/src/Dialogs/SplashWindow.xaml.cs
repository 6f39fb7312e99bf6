/*
 * Startup splash that shows the product name and file version. Once its content has rendered, it
 * reads the authentication setting and closes itself. When authentication is off, it asks for the
 * auto logon user and fills AutoLogOn, UserId and AdminFlag. For single sign-on it sets
 * SingleSignOn. Any other setting leaves all four at false, empty and NotPermitted, and the caller
 * reads them after the window closes.
 */
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// 起動時のスプラッシュ。表示中にユーザ認証の設定(認証方法: 0=なし(自動ログオン) 1=あり 2=シングルサインオン)を読み、
    /// 自動ログオンのユーザまたはシングルサインオンかどうかを起動処理(App.ShowSplash)へ返す。
    /// </summary>
    public partial class SplashWindow : Window
    {
        /// <summary>認証方法: 認証なし(自動ログオン)</summary>
        private const int AUTHENTICATION_OFF = 0;

        /// <summary>認証方法: シングルサインオン</summary>
        private const int AUTHENTICATION_SINGLE_SIGN_ON = 2;

        /// <summary>自動ログオンするか</summary>
        public bool AutoLogOn { get; private set; }

        /// <summary>シングルサインオンか</summary>
        public bool SingleSignOn { get; private set; }

        /// <summary>自動ログオンのユーザID</summary>
        public string UserId { get; private set; } = string.Empty;

        /// <summary>自動ログオンのユーザの管理者種別</summary>
        public AdminType AdminFlag { get; private set; } = AdminType.NotPermitted;

        public SplashWindow()
        {
            InitializeComponent();
            // GetEntryAssembly returns null when no managed entry executable exists, so the
            // running assembly is used instead.
            Assembly asm = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(asm.Location);
            ProductText.Text = info.ProductName;
            VersionText.Text = "Ver. " + info.FileVersion;
        }

        /// <summary>
        /// 表示されたら認証設定を読み、閉じる
        /// </summary>
        private void Window_ContentRendered(object sender, System.EventArgs e)
        {
            // The reads run in ContentRendered so the splash is painted before the database calls
            // block the UI thread.
            BasicSettingModel basic = new BasicSettingModel();
            ASDBRemoteObjectWrapper.GetSystemInfo(ref basic);
            if (basic.AuthenticationFlag == AUTHENTICATION_OFF)
            {
                string userId = string.Empty;
                int adminFlag = 0;
                int startMonitorStatus = 0;
                int startGroupSeq = 0;
                int startSequenceSeq = 0;
                int ret = ASDBRemoteObjectWrapper.GetAutoLogOnUserInfo(ref userId, ref adminFlag, ref startMonitorStatus, ref startGroupSeq, ref startSequenceSeq);
                APLog.Print("SplashWindow", APLog.LogLevel.DEBUG, "GetAutoLogOnUserInfo ret=" + ret + " userId=" + userId);
                // Auto logon needs both a zero return code and a non-empty user ID. For example,
                // ret 0 with an empty ID leaves AutoLogOn false.
                if (ret == 0 && !string.IsNullOrEmpty(userId))
                {
                    AutoLogOn = true;
                    UserId = userId;
                    // The integer admin flag from the database is cast to AdminType as it is.
                    AdminFlag = (AdminType)adminFlag;
                }
            }
            else if (basic.AuthenticationFlag == AUTHENTICATION_SINGLE_SIGN_ON)
            {
                SingleSignOn = true;
            }
            // Close runs after each branch, so the splash ends once the settings are read.
            Close();
        }
    }
}
