/*
 * Edits the admin account and, on the ASM930 lineup, the system-wide password policy and expiry
 * switch from a settings panel. On construction InitializeSetting loads the admin record into
 * _admin, fills the name and both password boxes, and shows or hides rows by lineup and
 * configuration before SetBackground stripes the visible rows. Saving holds the shared database
 * semaphore and rechecks that the logged-on user has AdminFlag 1. It then copies the inputs into
 * _admin and validates them through CheckUserInfo against the ids of other users. Only then does
 * it write the admin record and, on ASM930, the system info.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// [ユーザー設定] → Admin設定
    /// </summary>
    public partial class UserInnerAdmin : Grid
    {
        /// <summary>
        /// Admin record read once in InitializeSetting and reused by every save; its UserSeq is
        /// what keeps the admin's own row out of the duplicate-id list.
        /// </summary>
        private AdminUserSettingModel _admin;

        public UserInnerAdmin()
        {
            InitializeComponent();

            InitializeSetting();

            UserDataModel loginuser = null;
            // The save button stays enabled only for a logged-on user whose AdminFlag is exactly
            // 1; any other value disables it, and the click handler repeats the same test against
            // a fresh read.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref loginuser);

            if (loginuser.AdminFlag != 1)
                SaveBtn.IsEnabled = false;
        }

        #region イベントハンドラ

        /// <summary>
        /// [保存]ボタン 押下時
        /// </summary>
        private async void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            // 多重に書き込みが発生しないようにする
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            // The semaphore is shared through NotifySettingsAssistant, so saves from other
            // settings panels wait here; the finally releases it on every exit, including the
            // early returns below.
            try
            {
                UserDataModel loginuser = null;
                ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref loginuser);

                if (loginuser.AdminFlag != 1)
                {
                    MessageBox.Show(Properties.Resources.COMMON_0008, Properties.Resources.COMMON_0006, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

                // NewPassword holds the first box and Password the confirmation box; CheckUserInfo
                // requires the two to match.
                _admin.UserId = UserNameTextBlock.Text;
                _admin.NewPassword = PasswordTextBlock.Password;
                _admin.Password = PasswordTextBlock2.Password;
                // IsChecked is nullable; anything but an explicit false, including null, is stored
                // as 1.
                _admin.IndividualGroupSetting = (this.swBtnIndividualGroupSetting.IsChecked != false) ? 1 : 0;

                List<UserDataModel> lstUserInfo = null;
                // Collects the ids of every user except the admin itself, so keeping the admin's
                // current id is not counted as a duplicate.
                ASDBRemoteObjectWrapper.GetAllUserInfo(ref lstUserInfo);
                var lstUserId = new List<string>();
                foreach (var ui in lstUserInfo)
                {
                    if (ui.UserSeq != _admin.UserSeq)
                    {
                        lstUserId.Add(ui.UserId);
                    }
                }

                // On failure CheckUserInfo has already coloured the offending boxes red, and
                // nothing is written.
                if (!CheckUserInfo(_admin, lstUserId))
                {
                    MessageBox.Show(MainAPResource.COM_MSG_TEXT_OUTOFUSE, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                ASDBRemoteObjectWrapper.UpdateAdminUserInfo(_admin);

                // H20はパスワードポリシー、0 : asteria標準 1 : JIS規格に遵守があるため設定。
                if (ConstantManager.Lineup == ConstantManager.LineupValue.ASM930)
                {
                    BasicSettingModel systemInfo = null;
                    ASDBRemoteObjectWrapper.GetSystemInfo(ref systemInfo);
                    // SelectedValue comes from the int Value column built in SetPasswordPolicy, so
                    // it is 0 or 1; this write happens only on ASM930, the lineup where that combo
                    // box is filled.
                    systemInfo.PasswordPolicy = (int)PasswordPolicyComboBox.SelectedValue;
                    systemInfo.LimitDaysFlag = PasswordLimitSwitch.IsChecked;
                    ASDBRemoteObjectWrapper.UpdateSystemInfo(systemInfo);
                }

                // 画面更新
                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.User);

                // システム情報(DB)が更新された事を示す
                MasterWindow._dbUnsyncFlg = true;

                //　初期化メッセージ
                var parentWindow = Window.GetWindow(this);
                // The modal dialog is shown while the semaphore is still held, so another save
                // cannot start until it is closed.
                var dialog =
                    new ASMMessageBox(
                        SettingMessageResource.COM_MSG_TEXT_SAVED_AND_RESTART,
                        SettingMessageResource.COM_MSG_TITLE_SAVED_AND_RESTART,
                        MessageBoxButton.OK,
                        MessageBoxImage.Information,
                        MessageBoxResult.OK,
                        parentWindow,
                        false);
                dialog.ShowDialog();
            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

        #endregion


        #region 関数
        /// <summary>
        /// 入力されたユーザー名とパスワードをチェックし、結果を背景色に反映する
        /// </summary>
        /// <param name="user">チェック対象のユーザー</param>
        /// <param name="usageUserNames">他のユーザーが使用中のユーザー名</param>
        /// <returns>入力データが有効であるか</returns>
        private bool CheckUserInfo(UserDataModel user, List<string> usageUserNames)
        {
            // userIserror becomes true only when the input passes, and that value is returned, so
            // true means valid.
            bool userIserror = false;

            // CheckUserId with bounds 4 and 32 validates the id; a failing id returns false at
            // once and leaves the password boxes' colour as it was.
            if (((CheckInputString)(new CheckUserId(user.UserId, 4, 32))).CheckInputData())
            {
                UserNameTextBlock.Background = this._baseBrush;
            }
            else
            {
                UserNameTextBlock.Background = this._redBrush;
                return userIserror;
            }


            // The password checks run only if both boxes match, the password differs from the user
            // id, and no other user has the id; otherwise the result stays false.
            if (user.NewPassword == user.Password
                && user.UserId != user.NewPassword
                && !usageUserNames.Contains(user.UserId)
                && ((CheckInputString)(new CheckUserId(user.UserId, 4, 32))).CheckInputData()
                )
            {
                AdminUserSettingModel admindata = null;
                ASDBRemoteObjectWrapper.GetAdminUserInfo(ref admindata);

                // A password equal to the stored one is accepted without any policy check, which
                // is the case when the boxes still hold the values loaded by InitializeSetting.
                if (user.NewPassword != admindata.Password)
                {
                    // With configuration HSMode set to "1", HsSecurity.IsPassword decides;
                    // otherwise the system's PasswordPolicy value selects the CheckASMUserPassword
                    // rule, with lengths 8 to 32.
                    if (FW.Common.ConstantManager.Instance.GetAsString("HSMode") == "1")
                    {
                        // パスワードポリシーチェック
                        if (HsSecurity.IsPassword(user.NewPassword) == true)
                        {
                            userIserror = true;
                        }
                    } else
                    {
                        BasicSettingModel info = null;
                        ASDBRemoteObjectWrapper.GetSystemInfo(ref info);

                        // パスワードポリシーチェック
                        CheckASMUserPassword.PolicyType policy = (CheckASMUserPassword.PolicyType)info.PasswordPolicy;
                        if (((CheckInputString)(new CheckASMUserPassword(user.NewPassword, 8, 32, policy))).CheckInputData())
                        {
                            userIserror = true;
                        }
                    }
                }
                else
                {
                    userIserror = true;
                }
            }

            // Both password boxes share one colour: the base brush on success, red on any password
            // failure.
            if (userIserror)
            {
                PasswordTextBlock.Background = this._baseBrush;
                PasswordTextBlock2.Background = this._baseBrush;
            }
            else
            {
                PasswordTextBlock.Background = this._redBrush;
                PasswordTextBlock2.Background = this._redBrush;
            }
            return userIserror;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializeSetting()
        {
            // ユーザ情報を取得
            ASDBRemoteObjectWrapper.GetAdminUserInfo(ref this._admin);

            // 画面に反映
            UserNameTextBlock.Text = _admin.UserId;
            // Both boxes get the stored password, so saving without edits passes the match and
            // unchanged-password tests in CheckUserInfo.
            PasswordTextBlock.Password = _admin.Password;
            PasswordTextBlock2.Password = _admin.Password;
            // 個別設定画面保存
            this.swBtnIndividualGroupSetting.IsChecked = (_admin.IndividualGroupSetting != 0);

            // ASM930 shows the policy row only when HSMode is not "1" and PasswordPolicySetting is
            // 1, hides the individual-group row and loads the expiry switch; ASM931 hides the
            // policy and expiry rows; other lineups change nothing here.
            switch (ConstantManager.Lineup)
            {
                case (ConstantManager.LineupValue.ASM930):
                    // システム情報を取得
                    BasicSettingModel bsModel = null;
                    ASDBRemoteObjectWrapper.GetSystemInfo(ref bsModel);

                    // パスワードポリシー(H20のみ。)
                    this.SetPasswordPolicy(bsModel.PasswordPolicy);
                    // HS仕様にて、パスワードポリシーを非表示。
                    if (ConstantManager.Instance.GetAsString("HSMode") == "1")
                    {
                        this.PasswordPolicyArea.Visibility = Visibility.Collapsed;
                    }
                    // パスワードポリシー設定が有効な場合は表示。
                    else if (ConstantManager.Instance.GetAsInt("PasswordPolicySetting") == 1)
                    {
                        this.PasswordPolicyArea.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        this.PasswordPolicyArea.Visibility = Visibility.Collapsed;
                    }
                    this.grdIndividualGroup.Visibility = Visibility.Collapsed;

                    // パスワード有効期限制限
                    this.PasswordLimitSwitch.IsChecked = bsModel.LimitDaysFlag;
                    break;

                case (ConstantManager.LineupValue.ASM931):
                    this.PasswordPolicyArea.Visibility = Visibility.Collapsed;
                    this.PasswordLimit.Visibility = Visibility.Collapsed;
                    break;
            }

            // 交互に背景色を変更。
            SetBackground();
        }

        #endregion


        #region 「パスワードポリシー」 (H20のみ。)
        private void PasswordPolicyComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Choosing either value asks for confirmation with Cancel as the default; cancelling
            // reverts the selection to the other of the two values.
            if ((int)PasswordPolicyComboBox.SelectedValue == 0)
            {
                var dialog = new ASMMessageBox(SettingMessageResource.PASSWORD_POliCY_1, string.Empty, MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.Cancel, Window.GetWindow(this), false);
                dialog.ShowDialog();
                if (dialog.Result != MessageBoxResult.OK)
                {
                    // The handler is detached while the selection is reverted, so setting
                    // SelectedValue does not re-enter this method and show the dialog again.
                    PasswordPolicyComboBox.SelectionChanged -= new SelectionChangedEventHandler(this.PasswordPolicyComboBox_SelectionChanged);
                    PasswordPolicyComboBox.SelectedValue = 1;
                    PasswordPolicyComboBox.SelectionChanged += new SelectionChangedEventHandler(this.PasswordPolicyComboBox_SelectionChanged);
                    return;
                }
            }
            else
            {
                var dialog = new ASMMessageBox(SettingMessageResource.PASSWORD_POliCY_2, string.Empty, MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.Cancel, Window.GetWindow(this), false);
                dialog.ShowDialog();
                if (dialog.Result != MessageBoxResult.OK)
                {
                    PasswordPolicyComboBox.SelectionChanged -= new SelectionChangedEventHandler(this.PasswordPolicyComboBox_SelectionChanged);
                    PasswordPolicyComboBox.SelectedValue = 0;
                    PasswordPolicyComboBox.SelectionChanged += new SelectionChangedEventHandler(this.PasswordPolicyComboBox_SelectionChanged);
                }
            }
        }

        /// <summary>
        /// 「パスワードポリシー」 の設定。
        /// </summary>
        private void SetPasswordPolicy(int passwordPolicy)
        {
            // Detached while filling so that the initial selection from the database does not
            // raise the confirmation dialog.
            PasswordPolicyComboBox.SelectionChanged -= new SelectionChangedEventHandler(this.PasswordPolicyComboBox_SelectionChanged);

            var table = new DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(int));

            // 0 : asteria標準,
            table.Rows.Add(SettingResource.USER_INNER_ADMIN_0010, 0);
            // 1 : JIS規格に遵守。
            table.Rows.Add(SettingResource.USER_INNER_ADMIN_0011, 1);

            PasswordPolicyComboBox.DisplayMemberPath = "Text";
            PasswordPolicyComboBox.SelectedValuePath = "Value";
            // Binds the combo box to the table's row views; DisplayMemberPath and
            // SelectedValuePath read the Text and Value columns, so SelectedValue is an int.
            PasswordPolicyComboBox.ItemsSource = ((IListSource)table).GetList();
            PasswordPolicyComboBox.SelectedValue = passwordPolicy;

            PasswordPolicyComboBox.SelectionChanged += new SelectionChangedEventHandler(this.PasswordPolicyComboBox_SelectionChanged);
        }
        #endregion

        #region 奇数と偶数行の背景色を交互に切り替え

        /// <summary>
        /// 行の背景色は交互に切り替わるようにする
        /// </summary>
        private void SetBackground()
        {
            // cnt counts only visible Grid children, so collapsed rows do not break the
            // alternation. Example: visible, collapsed, visible, visible gives transparent,
            // skipped, area brush, transparent.
            int cnt = 0;

            foreach(var v in BaseArea.Children)
            {
                var graphElement = v as FrameworkElement;
                if (graphElement == null)
                    continue;

                var area = graphElement as Grid;

                // 見えていない箇所は飛ばす
                if (area == null || area.Visibility != System.Windows.Visibility.Visible)
                    continue;

                if (cnt % 2 == 0)
                    area.Background = Brushes.Transparent;
                else
                    area.Background = ResourceAssistant.GetResources("ASMAreaBackgroundBrush") as Brush;
                cnt++;
            }
        }

        // 通常色と赤
        private Brush _baseBrush = ResourceAssistant.GetResources("ASMControlBackgroundBrush") as Brush;
        /// <summary>
        /// Field initializers run before the constructor body, so both brushes are set before
        /// CheckUserInfo colours any box.
        /// </summary>
        private Brush _redBrush = ResourceAssistant.GetResources("ASMStatusNGControlBackgroundBrush") as Brush;

        #endregion

    }
}
