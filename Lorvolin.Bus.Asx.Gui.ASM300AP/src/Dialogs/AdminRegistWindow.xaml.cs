/*
 * Registers the first administrator account: the window reads a user ID, a password and its
 * confirmation, checks them, and passes a fully privileged user model to
 * ASDBRemoteObjectWrapper.AddUserInfo. GetNewAdminUser is static and fills every field except the
 * ID and the passwords, so it can be called without opening the window. The window ends with
 * DialogResult true only after the database call returns 0. Cancel sets false, and any failed
 * check leaves the window open for another try.
 */
using System;
using System.Windows;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// 管理者ユーザが未登録の時に起動処理(App.CheckAdmin)から表示し、最初の管理者を登録する。
    /// 登録できた時だけ true で閉じる。
    /// </summary>
    public partial class AdminRegistWindow : Window
    {
        /// <summary>管理者権限</summary>
        private const int ADMIN_FLAG_ADMIN = 1;

        /// <summary>操作レベル(設定操作可)</summary>
        private const int OPERATE_LEVEL_SETTING = 1;

        public AdminRegistWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 新しい管理者ユーザの登録内容(ID・パスワード以外)を作る
        /// </summary>
        /// <returns>管理者ユーザ</returns>
        public static UserSettingDataModel GetNewAdminUser()
        {
            // Every model built here gets administrator rights, the setting operate level and
            // access to all groups, maps and sequences. The caller must still set UserId and the
            // password fields.
            UserSettingDataModel model = new UserSettingDataModel();
            model.AdminFlag = ADMIN_FLAG_ADMIN;
            model.OperateLevel = OPERATE_LEVEL_SETTING;
            model.AllGroupEnabledFlag = true;
            model.AllMapEnabledFlag = true;
            model.AllSequenceEnabledFlag = true;
            // The two timestamps come from separate reads of the local clock, so they can differ
            // by a few ticks.
            model.InsDateTime = DateTime.Now;
            model.UpdatePassDateTime = DateTime.Now;
            model.MaxMonitorInfo = new MaxMonitorSettingModel();
            return model;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            string userId = UserIdTextBox.Text;
            string password = PasswordTextBox.Password;
            // The checks run in this order and stop at the first failure: empty ID, empty
            // password, then a mismatch with the confirmation box. For example, ID "admin" with
            // passwords "a1" and "a2" passes the first two checks and fails only the third.
            if (string.IsNullOrEmpty(userId))
            {
                MessageBox.Show(this, MainAPResource.ARG_MSG_USERNAME_ERR, MainAPResource.ARG_MSG_ERR_TITLE, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (string.IsNullOrEmpty(password))
            {
                MessageBox.Show(this, MainAPResource.ARG_MSG_PWD_LENGTH_ERR, MainAPResource.ARG_MSG_ERR_TITLE, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (password != ConfirmPasswordTextBox.Password)
            {
                MessageBox.Show(this, MainAPResource.ARG_MSG_PWD_DIFF_ERR, MainAPResource.ARG_MSG_ERR_TITLE, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            UserSettingDataModel model = GetNewAdminUser();
            model.UserId = userId;
            model.NewPassword = password;
            model.Password = password;
            // Any non-zero result, whatever its cause, is reported with the same user-name warning
            // as an empty ID, and the window stays open.
            if (ASDBRemoteObjectWrapper.AddUserInfo(model) != 0)
            {
                MessageBox.Show(this, MainAPResource.ARG_MSG_USERNAME_ERR, MainAPResource.ARG_MSG_ERR_TITLE, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            MessageBox.Show(this, MainAPResource.ARG_MSG_USER_REGIST_OK, Title, MessageBoxButton.OK, MessageBoxImage.Information);
            // Setting DialogResult closes a window opened with ShowDialog and hands true to the
            // caller.
            DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
