/*
 * A WPF panel that loads the system's basic login settings into combo boxes and switches, and
 * writes them back to the database when an administrator saves. The constructor fills every
 * control through InitializeSetting and then disables Save for non-admin users. SaveBtn_Click
 * holds a shared semaphore, checks admin rights again, builds a BasicSettingModel from the
 * controls, and falls back to stored values where a combo has no selection. The selection and
 * switch handlers ask for confirmation when protections are turned off, and they revert the choice
 * on Cancel. While the code fills or reverts a combo, it detaches that combo's handler so the
 * prompt does not appear again.
 */
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// 「ユーザー管理」タブの基本情報表示部を表します。
    /// </summary>
    public partial class UserInnerBasic : Grid
    {
        #region 定数

        /// <summary>
        /// XMLキー項目名項目です。
        /// </summary>
        private const string ITEM_NAME_XML_KEY = "UserPassLimitDays{0}";

        /// <summary>
        /// ITEM_NAME_XML_KEYタイプリスト(31日)
        /// </summary>
        public const int ItemTypeListDay31 = 0;

        /// <summary>
        /// ITEM_NAME_XML_KEYタイプリスト(92日)
        /// </summary>
        public const int ItemTypeListDay92 = 1;

        /// <summary>
        /// ITEM_NAME_XML_KEYタイプリスト(184日)
        /// </summary>
        public const int ItemTypeListDay184 = 2;
        #endregion 定数

        /// <summary>
        /// システム情報マネジメント情報を取得します。
        /// </summary>
         private int _managementSeq;

        /// <summary>
        /// ログイン回数制限スイッチ解除時の確認要否フラグ(true:確認あり, false:確認なし)です。
        /// </summary>
        private bool _uncheckConfFlag;

        /// <summary>
        /// 「ユーザー管理」タブの基本情報表示部のインスタンスを生成します。
        /// </summary>        
        public UserInnerBasic()
        {
            // InitializeComponent must run first, because InitializeSetting fills the named
            // controls that it creates.
            this.InitializeComponent();

            // Loading can itself write to the database: SetPasswordLimit saves a corrected
            // LimitDays when the stored value is not in its list.
            this.InitializeSetting();

            var user = new UserDataModel();
            // The logged-on user is read fresh from the database. Any AdminFlag other than 1
            // counts as non-admin, and this only greys out the button; the click handler repeats
            // the check.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref user);
            if (user.AdminFlag != 1)
            {
                this.SaveBtn.IsEnabled = false;
            }
        }

        /// <summary>
        /// 基本情報タブの保存ボタンをクリックした時の処理を行います。
        /// </summary>
        /// <param name="sender">イベントが発生したインスタンスを取得します。</param>
        /// <param name="e">イベントの状態を表すパラメータを取得します。</param>
        private async void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            // Database access here is serialized with other holders of the same semaphore. The
            // finally block releases it on every path, including the non-admin early return and
            // any exception.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            try
            {
                var user = new UserDataModel();
                // Admin rights are re-read at click time, so the check uses the flag as it stands
                // now rather than as it stood when the panel was built.
                ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref user);
                if (user.AdminFlag != 1)
                {
                    MessageBox.Show(Properties.Resources.COMMON_0008, Properties.Resources.COMMON_0006, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                BasicSettingModel basicSettingModel;
                BasicSettingModel storedSettingModel = new BasicSettingModel();
                // The stored settings supply fallbacks for the two combos that may have no
                // selection. For example, PasswordPolicyComboBox never gets items on Ltype, so the
                // stored PasswordPolicy is saved unchanged.
                ASDBRemoteObjectWrapper.GetSystemInfo(ref storedSettingModel);

                basicSettingModel = new BasicSettingModel();
                // Uses the ManagementSeq captured by InitializeSetting, not the one just read into
                // storedSettingModel.
                basicSettingModel.ManagementSeq = this._managementSeq;
                basicSettingModel.AuthenticationFlag = (int)this.AuthenticationComboBox.SelectedValue;
                // Automatic log-on is derived rather than chosen: it is true only for
                // authentication value 0. For example, 1 or 2 gives false.
                basicSettingModel.AutoLogOnFlag = (int)this.AuthenticationComboBox.SelectedValue == 0;
                // AutoLoginUserComboBox has no selection when the stored user sequence is not
                // among the normal users listed, so the stored sequence is kept.
                basicSettingModel.AutoLogOnUserSeq = this.AutoLoginUserComboBox.SelectedValue != null ? (int)this.AutoLoginUserComboBox.SelectedValue : storedSettingModel.AutoLogOnUserSeq;
                basicSettingModel.LimitDaysFlag = this.PasswordLimitSwitch.IsChecked;
                // The limit combos are cast directly with no fallback, because their Set methods
                // always pick a selection during initialization.
                basicSettingModel.LimitDays = (int)this.PasswordLimitComboBox.SelectedValue;
                basicSettingModel.LogOnAuthenticationFlag = this.LoginLimitSwitch.IsChecked;
                basicSettingModel.LogOnAuthenticationCount = (int)this.LoginLimitComboBox.SelectedValue;
                basicSettingModel.PasswordPolicy = this.PasswordPolicyComboBox.SelectedValue != null ? (int)this.PasswordPolicyComboBox.SelectedValue : storedSettingModel.PasswordPolicy;

                ASDBRemoteObjectWrapper.UpdateSystemInfo(basicSettingModel);

                // Notifies subscribers of a user-settings change before the confirmation dialog,
                // while the semaphore is still held.
                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.User);

                MasterWindow._dbUnsyncFlg = true;

                var parentWindow = Window.GetWindow(this);
                ASMMessageBox warningDialog = new ASMMessageBox(
                    Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.COM_MSG_TEXT_SAVED_AND_RESTART,
                    Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.COM_MSG_TITLE_SAVED_AND_RESTART,
                    MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, parentWindow, false);
                // The dialog is modal and shown inside the try block, so the semaphore stays taken
                // until the user closes it.
                warningDialog.ShowDialog();
            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }
        /// <summary>
        /// 認証方法コンボボックス 変更イベントを処理します。
        /// </summary>
        /// <param name="sender">イベントが発生したインスタンスを取得します。</param>
        /// <param name="e">イベントの状態を表すパラメータを取得します。</param>
        private void AuthenticationComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Values 0 and 2 ask for confirmation. On Cancel the selection goes back to 1, and the
            // handler is detached for that assignment so it does not fire again and repeat the
            // prompt.
            if (this.AuthenticationComboBox.SelectedValue.ToString() == "0" || this.AuthenticationComboBox.SelectedValue.ToString() == "2")
            {
                if (MessageBox.Show(SettingMessageResource.USER_AUTH_OFF_CONFIRM, string.Empty, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation, MessageBoxResult.OK) == MessageBoxResult.Cancel)
                {
                    this.AuthenticationComboBox.SelectionChanged -= new SelectionChangedEventHandler(this.AuthenticationComboBox_SelectionChanged);
                    this.AuthenticationComboBox.SelectedValue = 1;
                    this.AuthenticationComboBox.SelectionChanged += new SelectionChangedEventHandler(this.AuthenticationComboBox_SelectionChanged);
                }
            }

            //シングルサインオン
            //シングルサインオンの場合は操作権限管理側で制御
            if (this.AuthenticationComboBox.SelectedValue.ToString() == "1" || this.AuthenticationComboBox.SelectedValue.ToString() == "2")
            {
                // This check runs after any revert, so it reflects the final value. For example,
                // Cancel restores 1, which disables the auto-login user combo.
                this.AutoLoginUserComboBox.IsEnabled = false;
            }
            else
            {
                this.AutoLoginUserComboBox.IsEnabled = true;
            }
        }

        /// <summary>
        /// ログイン回数制限スイッチ チェックイベントを処理します。
        /// </summary>
        /// <param name="sender">イベントが発生したインスタンスを取得します。</param>
        /// <param name="e">イベントの状態を表すパラメータを取得します。</param>
        private void LoginLimitSwitch_Checked(object sender, RoutedEventArgs e)
        {
            // Once the switch has been checked, any later uncheck shows the confirmation prompt.
            this._uncheckConfFlag = true;
        }

        /// <summary>
        /// ログイン回数制限スイッチ 非チェックイベントを処理します。
        /// </summary>
        /// <param name="sender">イベントが発生したインスタンスを取得します。</param>
        /// <param name="e">イベントの状態を表すパラメータを取得します。</param>
        private void LoginLimitSwitch_Unchecked(object sender, RoutedEventArgs e)
        {
            // The flag starts false, so an Unchecked event that arrives before any Checked event
            // passes silently and arms the flag. Neither handler sets the flag back to false, so
            // every later uncheck prompts.
            if (!this._uncheckConfFlag)
            {
                this._uncheckConfFlag = true;
                return;
            }

            if (MessageBox.Show(SettingMessageResource.USER_AUTH_OFF_CONFIRM_LOGIN, string.Empty, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation, MessageBoxResult.OK) == MessageBoxResult.Cancel)
            {
                // Cancel turns the switch back on, so the login limit stays enabled.
                this.LoginLimitSwitch.IsChecked = true;
            }
        }
        /// <summary>
        /// Every change of policy asks for confirmation: PASSWORD_POliCY_1 for value 0 and
        /// PASSWORD_POliCY_2 otherwise, with Cancel as the default button. Because
        /// SetPasswordPolicy offers only 0 and 1, a refusal flips the selection to the other value
        /// with the handler detached.
        /// </summary>
        private void PasswordPolicyComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((int)PasswordPolicyComboBox.SelectedValue == 0)
            {
                ASMMessageBox confirmDialog = new ASMMessageBox(SettingMessageResource.PASSWORD_POliCY_1, string.Empty, MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.Cancel, Window.GetWindow(this), false);
                confirmDialog.ShowDialog();

                // Any result other than OK, including closing the dialog, counts as a refusal and
                // reverts the selection to 1.
                if (confirmDialog.Result != MessageBoxResult.OK)
                {
                    PasswordPolicyComboBox.SelectionChanged -= new SelectionChangedEventHandler(PasswordPolicyComboBox_SelectionChanged);
                    this.PasswordPolicyComboBox.SelectedValue = 1;
                    PasswordPolicyComboBox.SelectionChanged += new SelectionChangedEventHandler(PasswordPolicyComboBox_SelectionChanged);
                }
            }
            else
            {
                ASMMessageBox confirmDialog = new ASMMessageBox(SettingMessageResource.PASSWORD_POliCY_2, string.Empty, MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.Cancel, Window.GetWindow(this), false);

                confirmDialog.ShowDialog();

                // Here a refusal restores 0, the value that was in place before the switch to 1.
                if (confirmDialog.Result != MessageBoxResult.OK)
                {
                    PasswordPolicyComboBox.SelectionChanged -= new SelectionChangedEventHandler(PasswordPolicyComboBox_SelectionChanged);
                    this.PasswordPolicyComboBox.SelectedValue = 0;
                    PasswordPolicyComboBox.SelectionChanged += new SelectionChangedEventHandler(PasswordPolicyComboBox_SelectionChanged);
                }
            }
        }

        /// <summary>
        /// 基本情報タブの値を初期化します。
        ///
        /// 以下の範囲を初期化します。
        /// 0. 認証情報
        /// 1. 自動ログイン
        /// 2. パスワード制限
        /// 3. ログイン回数制限
        /// </summary>
        public void InitializeSetting()
        {
            BasicSettingModel basicSettingModel = null;
			// The model starts as null, and the code relies on this by-ref call to replace it,
			// because its fields are read right after.
			ASDBRemoteObjectWrapper.GetSystemInfo(ref basicSettingModel);

            //0.マネジメント情報を保存
			this._managementSeq = basicSettingModel.ManagementSeq;

            //1.認証情報
            this.SetAuthentication(basicSettingModel.AuthenticationFlag);

            //2.自動ログイン(有効：無効)
            this.SetAutoLogin(basicSettingModel.AutoLogOnUserSeq);

            //3.パスワード制限
            this.PasswordLimitSwitch.IsChecked = basicSettingModel.LimitDaysFlag;
            // The whole model is passed because SetPasswordLimit may overwrite LimitDays and
            // persist it.
            this.SetPasswordLimit(basicSettingModel);

            //4.ログイン回数制限
            this.LoginLimitSwitch.IsChecked = basicSettingModel.LogOnAuthenticationFlag;
            // SetLoginLimit clamps the stored count to the largest listed option before selecting
            // it.
            this.SetLoginLimit(basicSettingModel.LogOnAuthenticationCount);

            // The policy combo is filled only for Utype. For Ltype the area is hidden and
            // PasswordPolicyComboBox gets no items. Save then keeps the stored policy.
            switch (ConstantManager.Lineup)
            {
                case ConstantManager.LineupValue.Ltype:
                    PasswordPolicyArea.Visibility = Visibility.Collapsed; // L夕イプのみパスワードポリシーを非表示にする
                    break;
                // Utype fills the policy combo even when the area ends up collapsed (HSMode "1",
                // or PasswordPolicySetting not 1), so Save still sends the selected policy. Other
                // lineups neither fill nor hide it.
                case ConstantManager.LineupValue.Utype:
                    this.SetPasswordPolicy(basicSettingModel.PasswordPolicy);
                    if (ConstantManager.Instance.GetAsString("HSMode") == "1")
                    {
                        PasswordPolicyArea.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        if (ConstantManager.Instance.GetAsInt("PasswordPolicySetting") == 1)
                        {
                            PasswordPolicyArea.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            PasswordPolicyArea.Visibility = Visibility.Collapsed;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary> 認証情報コンボボックスにデータをセットします </summary>
        /// <param name="authentication">認証情報フラグ</param>
        private void SetAuthentication(int authentication)
        {
            // The handler is detached while filling, so selecting a stored 0 or 2 does not open
            // the confirmation prompt. It is attached again at the end of the method.
            this.AuthenticationComboBox.SelectionChanged -= new SelectionChangedEventHandler(this.AuthenticationComboBox_SelectionChanged);

            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Text", typeof(string));
            dataTable.Columns.Add("Value", typeof(int));

            // Each Value must match the stored AuthenticationFlag for SelectedValue to find a row;
            // Text comes from resources.
            dataTable.Rows.Add(SettingMessageResource.USER_CLASSIFICATION_OFF, 0);
            dataTable.Rows.Add(SettingMessageResource.USER_CLASSIFICATION_ON, 1);
            dataTable.Rows.Add(SettingMessageResource.USER_CLASSIFICATION_SINGLE_SIGN_ON, 2);

            this.AuthenticationComboBox.DisplayMemberPath = "Text";
            this.AuthenticationComboBox.SelectedValuePath = "Value";
            this.AuthenticationComboBox.ItemsSource = dataTable.DefaultView;
            this.AuthenticationComboBox.SelectedValue = authentication;

            //シングルサインオン
            //シングルサインオンの場合は操作権限管理側で制御
            if (this.AuthenticationComboBox.SelectedValue.ToString() == "1" || this.AuthenticationComboBox.SelectedValue.ToString() == "2")
            {
                this.AutoLoginUserComboBox.IsEnabled = false;
            }
            else
            {
                this.AutoLoginUserComboBox.IsEnabled = true;
            }
            this.AuthenticationComboBox.SelectionChanged += new SelectionChangedEventHandler(this.AuthenticationComboBox_SelectionChanged);
        }

        /// <summary> 自動ログイン ユーザコンボボックスにデータをセットします </summary>
        /// <param name="autoLoginUserSeq">SEQ</param>
        private void SetAutoLogin(int autoLoginUserSeq)
        {
            Collection<UserDataModel> users = null;
            // Only users of class User_Normal become options, shown by UserId and keyed by
            // UserSeq. An empty or filtered-out list leaves the combo with no selection, and Save
            // then keeps the stored value.
            ASDBRemoteObjectWrapper.GetUserList(ref users, ConstantManager.Instance.GetAsInt("MaxUser"));

            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Text", typeof(string));
            dataTable.Columns.Add("Value", typeof(int));

            foreach (UserDataModel user in users)
            {
                if (user.UserClassification == UserClassification.User_Normal)
                {
                    dataTable.Rows.Add(user.UserId, user.UserSeq);
                }
            }

            this.AutoLoginUserComboBox.DisplayMemberPath = "Text";
            this.AutoLoginUserComboBox.SelectedValuePath = "Value";
            this.AutoLoginUserComboBox.ItemsSource = dataTable.DefaultView;
            this.AutoLoginUserComboBox.SelectedValue = autoLoginUserSeq;
        }

        /// <summary> パスワード制限コンボボックスにデータをセットします </summary>
        /// <param name="basicSettingModel">基本情報設定データモデル</param>
        private void SetPasswordLimit(BasicSettingModel basicSettingModel)
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Text", typeof(string));
            dataTable.Columns.Add("Value", typeof(int));

            bool isFound = false;
            string key = "";
            int limitDay = 0;
            // The key for index 0 is "UserPassLimitDays0". An integer under that key in the XML
            // settings overrides the default of 31. Indexes 1 and 2 follow the same pattern with
            // defaults of 92 and 184, and rows are added in that order.
            key = string.Format(CultureInfo.InvariantCulture, ITEM_NAME_XML_KEY, ItemTypeListDay31); // 31日
            if (XmlAssistant.CheckXMLIntDataExist(key))
            {
                limitDay = ConstantManager.Instance.GetAsInt(key);
            }
            else
            {//デフォルト値
                limitDay = 31;
            }
            // The row text is the resource format filled with the day count, and the row value is
            // the day count itself.
            dataTable.Rows.Add(string.Format(SettingMessageResource.USR_CTL_LIMITDAYS, limitDay), limitDay);
            
            key = string.Format(CultureInfo.InvariantCulture, ITEM_NAME_XML_KEY, ItemTypeListDay92); // 92日
            if (XmlAssistant.CheckXMLIntDataExist(key))
            {
                limitDay = ConstantManager.Instance.GetAsInt(key);
            }
            else
            {//デフォルト値
                limitDay = 92;
            }
            dataTable.Rows.Add(string.Format(SettingMessageResource.USR_CTL_LIMITDAYS, limitDay), limitDay);
            
            key = string.Format(CultureInfo.InvariantCulture, ITEM_NAME_XML_KEY, ItemTypeListDay184); // 184日
            if (XmlAssistant.CheckXMLIntDataExist(key))
            {
                limitDay = ConstantManager.Instance.GetAsInt(key);
            }
            else
            {//デフォルト値
                limitDay = 184;
            }
            dataTable.Rows.Add(string.Format(SettingMessageResource.USR_CTL_LIMITDAYS, limitDay), limitDay);
            this.PasswordLimitComboBox.DisplayMemberPath = "Text";
            this.PasswordLimitComboBox.SelectedValuePath = "Value";
            this.PasswordLimitComboBox.ItemsSource = dataTable.DefaultView;

            // Column 1 is the Value column, so this searches for the stored LimitDays among the
            // three offered day counts.
            foreach (System.Data.DataRowView drv in dataTable.DefaultView)
            {
                if (basicSettingModel.LimitDays == (int)drv.Row[1])
                {
                    isFound = true;
                    break;
                }
            }

            // A stored value that is not in the list is replaced by the second row and saved at
            // once, during initialization. For example, a stored 60 with default settings becomes
            // 92. If index 1 is configured to 90, it becomes 90.
            if (!isFound)
            {                
                DataRowView rowView = (DataRowView)dataTable.DefaultView[1]; // 92日を表示

                basicSettingModel.LimitDays = (int)rowView.Row[1];

                //リスト内に存在しないものだった場合は保存する
                ASDBRemoteObjectWrapper.UpdateSystemInfo(basicSettingModel);

                // Selects by index rather than by value, matching the row that was just written
                // into the model.
                this.PasswordLimitComboBox.SelectedIndex = 1; // 92日固定を表示

                return;
            }

            this.PasswordLimitComboBox.SelectedValue = basicSettingModel.LimitDays;            
        }

        /// <summary> ログイン回数制限コンボボックスにデータをセットします </summary>
        /// <param name="loginLimit">ログイン回数</param>
        private void SetLoginLimit(int loginLimit)
        {
            // Nine options are offered when CORP_OPTION9 is licensed, and a tenth, 10, is added
            // when it is not.
            int max = 9;

            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Text", typeof(string));
            dataTable.Columns.Add("Value", typeof(int));
            dataTable.Rows.Add(SettingMessageResource.LOGIN_LIMIT_COUNT_1, 1);
            dataTable.Rows.Add(SettingMessageResource.LOGIN_LIMIT_COUNT_2, 2);
            dataTable.Rows.Add(SettingMessageResource.LOGIN_LIMIT_COUNT_3, 3);
            dataTable.Rows.Add(SettingMessageResource.LOGIN_LIMIT_COUNT_4, 4);
            dataTable.Rows.Add(SettingMessageResource.LOGIN_LIMIT_COUNT_5, 5);
            dataTable.Rows.Add(SettingMessageResource.LOGIN_LIMIT_COUNT_6, 6);
            dataTable.Rows.Add(SettingMessageResource.LOGIN_LIMIT_COUNT_7, 7);
            dataTable.Rows.Add(SettingMessageResource.LOGIN_LIMIT_COUNT_8, 8);
            dataTable.Rows.Add(SettingMessageResource.LOGIN_LIMIT_COUNT_9, 9);

            if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.CORP_OPTION9))
            {
                max = 10;
                dataTable.Rows.Add(SettingMessageResource.LOGIN_LIMIT_COUNT_10, 10);
            }

            this.LoginLimitComboBox.DisplayMemberPath = "Text";
            this.LoginLimitComboBox.SelectedValuePath = "Value";
            this.LoginLimitComboBox.ItemsSource = dataTable.DefaultView;

            // Counts above the largest option are clamped. For example, a stored 12 with
            // CORP_OPTION9 selects 9. The clamped value is not saved here.
            if (loginLimit > max)
            {
                loginLimit = max;
            }

            this.LoginLimitComboBox.SelectedValue = loginLimit;
        }

        /// <summary> パスワードポリシーコンボボックスにデータをセットします </summary>
        /// <param name="passwordPolicy">パスワードポリシー</param>
        private void SetPasswordPolicy(int passwordPolicy)
        {
            // The same detach pattern applies here; otherwise the initial selection would open the
            // policy confirmation dialog.
            this.PasswordPolicyComboBox.SelectionChanged -= new SelectionChangedEventHandler(this.PasswordPolicyComboBox_SelectionChanged);

            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Text", typeof(string));
            dataTable.Columns.Add("Value", typeof(int));
            // Exactly two policies, 0 and 1, are offered. PasswordPolicyComboBox_SelectionChanged
            // relies on this when it reverts to the other value.
            dataTable.Rows.Add(SettingResource.USER_INNER_BASIC_0009, 0);
            dataTable.Rows.Add(SettingResource.USER_INNER_BASIC_0010, 1);

            this.PasswordPolicyComboBox.DisplayMemberPath = "Text";
            this.PasswordPolicyComboBox.SelectedValuePath = "Value";
            this.PasswordPolicyComboBox.ItemsSource = dataTable.DefaultView;
            this.PasswordPolicyComboBox.SelectedValue = passwordPolicy;

            this.PasswordPolicyComboBox.SelectionChanged += new SelectionChangedEventHandler(this.PasswordPolicyComboBox_SelectionChanged);

        }
    }
}
