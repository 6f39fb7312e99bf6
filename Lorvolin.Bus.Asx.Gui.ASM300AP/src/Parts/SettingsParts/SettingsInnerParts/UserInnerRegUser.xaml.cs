/*
 * Lists the users from the database and adds, updates or deletes a user using the ID, password and
 * level inputs. Each change is checked by CheckInput and sent to the database, then
 * InitializeSetting reloads the list and empties the inputs. Picking a row copies its ID and level
 * into the inputs. IsEditing turns true on user input and false after each load or pick, and
 * _loading keeps programmatic changes from counting as input.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// ユーザー設定内 ユーザー登録タブ UC
    /// </summary>
    public partial class UserInnerRegUser : UserControl
    {
        /// <summary>操作レベルの数(レベル設定タブの LevelSetting0～5)</summary>
        private const int LEVEL_COUNT = 6;

        /// <summary>登録済みユーザー</summary>
        private Collection<UserSettingDataModel> _users = new Collection<UserSettingDataModel>();

        /// <summary>表示中の値を設定している間は編集中にしない</summary>
        private bool _loading = false;

        /// <summary>
        /// 入力中(未登録の入力がある)
        /// </summary>
        public bool IsEditing { get; private set; }

        public UserInnerRegUser()
        {
            this.InitializeComponent();
            for (int level = 0; level < LEVEL_COUNT; level++)
            {
                // Levels are added as boxed ints 0 to 5, so SelectedItem is cast back to int. It
                // is also set directly from a user's OperateLevel.
                this.cboLevel.Items.Add(level);
            }
            this.InitializeSetting();
        }

        /// <summary>
        /// DBからユーザー一覧を取得して表示する(入力欄は空に戻す)
        /// </summary>
        public void InitializeSetting()
        {
            _loading = true;
            Collection<UserSettingDataModel> users = new Collection<UserSettingDataModel>();
            // The MaxUser constant is passed with the request, and a null result becomes an empty
            // list.
            ASDBRemoteObjectWrapper.GetUserList(ref users, ConstantManager.Instance.GetAsInt("MaxUser"));
            _users = users ?? new Collection<UserSettingDataModel>();
            this.UserDataGrid.ItemsSource = _users;
            this.txtUserId.Text = string.Empty;
            this.txtPassword.Password = string.Empty;
            this.cboLevel.SelectedIndex = 0;
            // Cleared only after the inputs are reset, so the changes above ran while it was true
            // and do not mark editing.
            _loading = false;
            this.IsEditing = false;
        }

        private void Input_Changed(object sender, RoutedEventArgs e)
        {
            if (!_loading)
            {
                this.IsEditing = true;
            }
        }

        private void UserDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UserSettingDataModel user = this.UserDataGrid.SelectedItem as UserSettingDataModel;
            if (user == null)
            {
                return;
            }
            _loading = true;
            this.txtUserId.Text = user.UserId;
            // The stored password is never shown; leaving the box empty on update keeps the stored
            // password.
            this.txtPassword.Password = string.Empty;
            this.cboLevel.SelectedItem = user.OperateLevel;
            _loading = false;
            this.IsEditing = false;
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (!this.CheckInput(true))
            {
                return;
            }
            UserSettingDataModel user = new UserSettingDataModel();
            user.UserId = this.txtUserId.Text;
            user.Password = this.txtPassword.Password;
            // On add, the typed password goes into both Password and NewPassword.
            user.NewPassword = this.txtPassword.Password;
            user.OperateLevel = (int)this.cboLevel.SelectedItem;
            ASDBRemoteObjectWrapper.AddUserInfo(user);
            this.InitializeSetting();
        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            UserSettingDataModel user = this.UserDataGrid.SelectedItem as UserSettingDataModel;
            // パスワード未入力なら変更しない
            if (user == null || !this.CheckInput(this.txtPassword.Password.Length > 0))
            {
                return;
            }
            // Example: with the password box empty, CheckInput skips the password and NewPassword
            // takes the stored Password, so only the ID and level change.
            user.OldPassword = user.Password;
            user.NewPassword = this.txtPassword.Password.Length > 0 ? this.txtPassword.Password : user.Password;
            // The selected row's object is changed in place before the update; the reload then
            // replaces the list.
            user.UserId = this.txtUserId.Text;
            user.OperateLevel = (int)this.cboLevel.SelectedItem;
            ASDBRemoteObjectWrapper.UpdateUserInfo(user);
            this.InitializeSetting();
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            UserSettingDataModel user = this.UserDataGrid.SelectedItem as UserSettingDataModel;
            if (user == null)
            {
                return;
            }
            // Deletes only the selected user, passed as a one-item collection.
            ASDBRemoteObjectWrapper.DeleteUserInfo(new Collection<UserSettingDataModel> { user });
            this.InitializeSetting();
        }

        /// <summary>
        /// 入力チェック(ユーザーID 4～32文字、パスワードはシステム設定のパスワードポリシーで 8～32文字)
        /// 異常な欄は背景を赤にする
        /// </summary>
        private bool CheckInput(bool checkPassword)
        {
            UserSettingDataModel selected = this.UserDataGrid.SelectedItem as UserSettingDataModel;
            // The ID fails if CheckUserId rejects it, for example "abc" with 3 characters. It also
            // fails if a user other than the selected one already has it, so an update may keep
            // its own ID.
            bool idOk = new CheckUserId(this.txtUserId.Text, 4, 32).CheckInputData()
                && !_users.Any(u => u.UserId == this.txtUserId.Text && u != selected);
            // Both backgrounds are set, white or red, on every call, because the ID and password
            // results are computed separately.
            this.txtUserId.Background = idOk ? Brushes.White : Brushes.Red;

            bool passwordOk = true;
            if (checkPassword)
            {
                BasicSettingModel info = null;
                // The password policy is read from the system settings on each check.
                ASDBRemoteObjectWrapper.GetSystemInfo(ref info);
                CheckASMUserPassword.PolicyType policy = (CheckASMUserPassword.PolicyType)info.PasswordPolicy;
                passwordOk = new CheckASMUserPassword(this.txtPassword.Password, 8, 32, policy).CheckInputData()
                    && this.txtPassword.Password != this.txtUserId.Text;
            }
            // A password equal to the ID fails even if the policy accepts it. When the password is
            // not checked, it is shown as valid. The method also requires a selected level.
            this.txtPassword.Background = passwordOk ? Brushes.White : Brushes.Red;
            return idOk && passwordOk && this.cboLevel.SelectedItem != null;
        }
    }
}
