/*
 * Password change shown as a MahApps dialog over the main window. The user types the current
 * password, a new one and its confirmation, and OK checks them locally before calling
 * ASDBRemoteObjectWrapper.UpdatePassword. Each failure shows a warning and keeps the dialog open.
 * Success sets Result and hides the dialog, while Cancel hides it with Result false. The expiry
 * message appears only when isPasswordChange is false.
 */
using System.Windows;
using MahApps.Metro.Controls.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// ログイン時のパスワード変更(利用者が選んだ変更と、有効期限切れによる変更)。
    /// 変更できた時だけ Result が true になる。閉じた後は運用画面のダイアログ終了処理が Result を見る。
    /// </summary>
    public partial class ChangePasswordDialog : CustomDialog
    {
        /// <summary>UpdatePassword の戻り値: 認証失敗</summary>
        private const int UPDATE_PASSWORD_AUTH_NG = -2;

        private readonly string _userId;
        private readonly string _oldPassword;

        /// <summary>パスワードを変更したか</summary>
        public bool Result { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dataContext">運用画面の DataContext</param>
        /// <param name="userId">ログオンユーザID</param>
        /// <param name="oldPassword">現在のパスワード</param>
        /// <param name="isPasswordChange">true: 利用者が変更を選んだ false: 有効期限切れ</param>
        public ChangePasswordDialog(object dataContext, string userId, string oldPassword, bool isPasswordChange)
        {
            InitializeComponent();
            DataContext = dataContext;
            _userId = userId;
            _oldPassword = oldPassword;
            MessageText.Text = isPasswordChange ? string.Empty : MainAPResource.LOF_MSG_PASSWORDCHANGE;
        }

        private async void OkButton_Click(object sender, RoutedEventArgs e)
        {
            string oldPassword = OldPasswordTextBox.Password;
            string newPassword = NewPasswordTextBox.Password;
            // The first check compares against the password kept from login, so a wrong current
            // password is rejected without a server call.
            if (oldPassword != _oldPassword)
            {
                MessageBox.Show(MainAPResource.PCH_MSG_OLDPWD_ERR, MainAPResource.LOF_MSG_PASSWORDCHANGE_TITLE, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (newPassword != ConfirmPasswordTextBox.Password)
            {
                MessageBox.Show(MainAPResource.PCH_MSG_PWD_DIFF_ERR, MainAPResource.LOF_MSG_PASSWORDCHANGE_TITLE, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // Reusing the current password is refused: "abc" as both old and new passes the
            // confirmation check but stops here.
            if (newPassword == oldPassword)
            {
                MessageBox.Show(MainAPResource.PCH_MSG_PWD_NOT_CHANGED_ERR, MainAPResource.LOF_MSG_PASSWORDCHANGE_TITLE, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            int ret = ASDBRemoteObjectWrapper.UpdatePassword(_userId, oldPassword, newPassword);
            // A -2 return gets the same wrong-password warning as the local check, and any other
            // non-zero value gets a general warning.
            if (ret == UPDATE_PASSWORD_AUTH_NG)
            {
                MessageBox.Show(MainAPResource.PCH_MSG_OLDPWD_ERR, MainAPResource.LOF_MSG_PASSWORDCHANGE_TITLE, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (ret != 0)
            {
                MessageBox.Show(MainAPResource.ARG_MSG_ERR_TITLE, MainAPResource.LOF_MSG_PASSWORDCHANGE_TITLE, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            MessageBox.Show(MainAPResource.PCH_MSG_PWD_CHANGE_OK, MainAPResource.LOF_MSG_PASSWORDCHANGE_TITLE, MessageBoxButton.OK, MessageBoxImage.Information);
            Result = true;
            // Application.Current.MainWindow must be a MetroWindow, or the cast throws. Result is
            // set before hiding, so the code handling the dialog's end reads the final value.
            await DialogManager.HideMetroDialogAsync((MahApps.Metro.Controls.MetroWindow)Application.Current.MainWindow, this);
        }

        private async void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancel reports false regardless of earlier attempts.
            Result = false;
            await DialogManager.HideMetroDialogAsync((MahApps.Metro.Controls.MetroWindow)Application.Current.MainWindow, this);
        }
    }
}
