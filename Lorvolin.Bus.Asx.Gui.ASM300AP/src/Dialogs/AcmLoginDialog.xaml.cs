/*
 * Collects a user ID and password, authenticates them through
 * ASDBRemoteObjectWrapper.UserAuthentication (falling back to an LDAP lookup when that call
 * returns 1), and maps each outcome to a LoginResult that callers read from Result once the dialog
 * has been hidden. Under a CAL licence, CalList offers a local entry plus the servers stored in
 * the database. After a successful login, the selected server is asked for a concurrent-access
 * licence on a background task while a cancellable message box is shown. _loginFailedCount
 * persists across attempts in the same dialog to enforce the retry limit. In auto-login mode,
 * _auto_UserName and _auto_Password hold the logged-on user's credentials so that
 * CalList_SelectionChanged can refill or clear the fields whenever the selection changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

using MahApps.Metro.Controls.Dialogs;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Setting;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs {
    /// <summary>
    /// AsmLoginDialog.xaml の相互作用ロジック
    /// </summary>
    public partial class AsmLoginDialog : MahApps.Metro.Controls.Dialogs.CustomDialog {

        /// <summary>
        /// ログイン結果
        /// </summary>
        public enum LoginResult : int {
            /// <summary>
            /// Non is both the starting value and the cancel value. It is also the result for empty
            /// input under the limit and for unknown return codes. Failures other than
            /// FailedRetryOver never write _result, so the dialog stays open with Result still
            /// unchanged.
            /// </summary>
            Non = -1,
            OK = 0,
            PasswordChange = 1,
            FailedRetryOver = 2,
            FailedAuthentication = 3,
            FailedLdapCommunication = 4,
            LimitPasswordChange = 5,
            FailedNoSettingAuthority = 6,
        }

        /// <summary>
        /// CallSettingWindow起動用ウィンドウID
        /// </summary>
        private const int CAL_SETTING_WINDOW_ID = 0;

        #region メンバ

        /// <summary>
        /// 管理者権限
        /// </summary>
        private int _adminFlag;

        /// <summary>
        /// 初期監視状態
        /// </summary>
        private int _startMonitorStatus;

        /// <summary>
        /// 初期表示画面(グループ)
        /// </summary>
        private int _startGroupSeq;

        /// <summary>
        /// 初期表示画面(シーケンス)
        /// </summary>
        private int _startSequenceSeq;

        /// <summary>
        /// ログイン失敗カウント
        /// </summary>
        private int _loginFailedCount = 1;

        /// <summary>
        /// ログイン結果。
        /// </summary>
        private LoginResult _result = LoginResult.Non;

        /// <summary>
        /// Cleared on every ret == 0 login and read together with the PasswordMode and HSMode
        /// settings to decide whether to return before the switch, leaving the dialog open.
        /// </summary>
        private bool _cancelFlag = false;
        #endregion //メンバ

        #region プロパティ

        /// <summary>
        /// ログイン結果の取得。
        /// </summary>
        public LoginResult Result { get { return _result; } }

        #endregion //プロパティ

        #region Private変数

        /// <summary>
        /// ログインアカウント
        /// </summary>
        private string _auto_UserName = string.Empty;

        /// <summary>
        /// ログインパスワード
        /// </summary>
        private string _auto_Password = string.Empty;

        #endregion

        #region コンストラクタ(AsmLoginDialog)

        /// <summary>
        /// コンストラクタ(AsmLoginDialog)
        /// </summary>
        /// <param name="dataContext"></param>
        public AsmLoginDialog(object dataContext) {

            // Must run before the rest of the constructor, which touches CalList, the text boxes
            // and the checkbox declared in XAML.
            InitializeComponent();
            
            // CALオプションを契約していない場合
            if (LicenceKeyManage.Instance.RegistKeyInfoMainRegisted.Category != (int)LicenceKeyManage.LicenceType.CAL) {
                // Without a CAL licence the list is hidden, and OkButton_Click reads CalList only
                // when the category is CAL, so its selection then has no effect.
                this.CalList.Visibility = Visibility.Collapsed;
            } else {
                // ---> ASMD_1-2_2-1_0001(ASM800_0022_029) 2016.08.28
                if (App.MasterWindow.IsAutoLogin) {
                    // Auto-login reuses the credentials of the user already logged on. The
                    // password stays encoded in _auto_Password so that CalList_SelectionChanged
                    // can decode it again later.
                    _auto_UserName = PermissionController.Instance.LogOnUserInfo.UserId;
                    _auto_Password = PermissionController.Instance.LogOnUserInfo.Password;

                    UserNameTextBox.Text = _auto_UserName;

                    string password;
                    // The stored password is decoded by DBCommon.TDesToString before it is placed
                    // in the PasswordBox.
                    DBCommon.TDesToString(_auto_Password, out password);
                    PasswordTextBox.Password = password;
                }
                
                // 前回ログイン対局サーバを選択
                int loginCalServer = RegistryAssistant.Instance.OpeData.LoginCalServerID;
                // SetCalServerList reads SelectedValue as the ID it tries to keep after rebuilding
                // the items, so the registry value must be assigned first. An ID that no longer
                // exists falls back to the local entry.
                this.CalList.SelectedValue = loginCalServer;
                SetCalServerList();
                // <--- ASMD_1-2_2-1_0001(ASM800_0022_029) 2016.08.28
            }

            // VBPのときは、パスワード変更を表示しない
            if (ConstantManager.Edition == ConstantManager.EditionType.VBP) {
                // Only the checkbox is hidden here; OkButton_Click separately skips the password
                // expiry check for VBP.
                this.PasswordChangeCheckBox.Visibility = Visibility.Collapsed;
            }
        }

        #endregion //コンストラクタ(AsmLoginDialog)

        #region コントロールイベント関連

        #region OkButton_Click

        /// <summary>
        /// OkButton_Click
        /// LoginButton押下時処理
        /// </summary>
        private async void OkButton_Click(object sender, RoutedEventArgs e) {
            // Both values are read on the UI thread before any server calls; userId is also passed
            // to the failure log entries in the switch below.
            string userId = this.UserNameTextBox.Text;
            string password = this.PasswordTextBox.Password;

            var result = LoginResult.Non;

            // Empty user ID or password skips the server call entirely; the attempt only counts
            // toward the retry limit in the else branch.
            if (!string.IsNullOrEmpty(userId) && !string.IsNullOrEmpty(password)) {
                //ユーザ認証
                int ret =
                    ASDBRemoteObjectWrapper.UserAuthentication(
                    userId,
                    password,
                    ref _adminFlag,
                    ref _startMonitorStatus,
                    ref _startGroupSeq,
                    ref _startSequenceSeq
                    );

                // VBP Editionの場合はサーバHWダイアログ権限チェック
                if (ret == 0 && ConstantManager.Edition == ConstantManager.EditionType.VBP) {

                    // For VBP, the user info is loaded only long enough to query the referSetting
                    // permission and is then unloaded. A missing permission rewrites ret to 2, so
                    // the attempt falls into the FailedNoSettingAuthority branch.
                    using (var provider = new LogOnUserInfoProvider()) {
                        provider.UserId = userId;
                        PermissionController.Instance.LoadUserInfo(provider);

                        // 設定ダイアログ権限チェック
                        if (!PermissionController.Instance.QueryCommandCategory("referSetting")) {
                            ret = 2;//権限に問題あり
                        }
                        // ユーザ情報解除
                        PermissionController.Instance.UnloadUserInfo();
                    }
                }


                // Return codes: 0 is a local success, 1 triggers the LDAP fallback and 2 means no
                // setting authority. Any other value leaves result as Non, which shows the generic
                // mistake message.
                if (ret == 0) {
                    result = LoginResult.OK;
                    // Unlike the VBP check above, nothing here unloads the user info, and the CAL
                    // path later reads PermissionController.Instance.LogOnUserInfo.UserSeq.
                    using (var provider = new LogOnUserInfoProvider()) {
                        provider.UserId = userId;
                        PermissionController.Instance.LoadUserInfo(provider);
                    }
                    OperationLogWriter.Write("OPE_LOG_LOG_IN", 0, 0, "OPE_LOG_FORMNAME_LOGIN");

                    _cancelFlag = false;

                    // VBP Editionの場合はパスワードチェックを行わない
                    if (ConstantManager.Edition != ConstantManager.EditionType.VBP) {
                        if (ConstantManager.Lineup == ConstantManager.LineupCode.Asx) {
                            // The flag given to CheckLimitDateTime is true only for the Asx
                            // lineup. An expired password turns OK into LimitPasswordChange, which
                            // the switch still treats as a success.
                            CheckLimitPassword(userId, ref result, true);
                        }
                        else {
                            CheckLimitPassword(userId, ref result, false);
                        }
                    }
                    // Either early return leaves the dialog open without setting _result or
                    // showing any message.
                    if ((ConstantManager.Instance.GetAsInt("PasswordMode") == 1) && _cancelFlag) {
                        return;
                    }
                    if ((ConstantManager.Instance.GetAsString("HSMode") == "1") && _cancelFlag) {
                        return;
                    }
                }
                else if (ret == 1) {
                    // ret == 1 falls back to LDAP. resultLdapAccess lets a rejected password be
                    // told apart from a failed connection when no user is returned.
                    ADConnectModel adInfo = new ADConnectModel();
                    ASDBRemoteObjectWrapper.GetADConnectInfo(ref adInfo);

                    bool runtimeAdCon = false;
                    int resultLdapAccess;

                    UserDataModel user = ADAccess.GetLDAPUser(userId, password, runtimeAdCon,out resultLdapAccess);
                    // LoadUserInfo uses the UserId returned by LDAP rather than the typed userId.
                    if (user != null) {

                        using (var provider = new LogOnUserInfoProvider()) {
                            provider.UserId = user.UserId;
                            PermissionController.Instance.LoadUserInfo(provider);
                            if (ConstantManager.Lineup == ConstantManager.LineupCode.Asx) {
                                ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_OPERATIVESOFT_LOGIN_ASM30", 0, 0, PermissionController.Instance.LogOnUserInfo.UserSeq);
                            } else {
                                ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_OPERATIVESOFT_LOGIN", 0, 0, PermissionController.Instance.LogOnUserInfo.UserSeq);
                            }
                            result = LoginResult.OK;
                        }
                        OperationLogWriter.Write("OPE_LOG_LOG_IN", 0, 0, "OPE_LOG_FORMNAME_LOGIN");
                    }
                    else {
                        // With the IkgAuthentication option, only this local copy of the limit is
                        // capped at 9. Example: a stored limit of 12 becomes 9, so with
                        // _loginFailedCount starting at 1, the ninth counted attempt meets 9 <= 9
                        // and returns FailedRetryOver.
                        BasicSettingModel settingModel = new BasicSettingModel();
                        ASDBRemoteObjectWrapper.GetSystemInfo(ref settingModel);
                        if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.IkgAuthentication) && 9 < settingModel.LogOnAuthenticationCount) {
                            settingModel.LogOnAuthenticationCount = 9;
                        }
                        // When LogOnAuthenticationFlag is off, there is no retry limit and every
                        // failure goes to the else branch.
                        if (settingModel.LogOnAuthenticationFlag && settingModel.LogOnAuthenticationCount <= _loginFailedCount) {
                            int userSeq = ASDBRemoteObjectWrapper.GetUserCheckInfo(userId);
                            ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_OPERATIVESOFT_LOGIN_LIMIT_ERRER", 0, 0, userSeq);
                            result = LoginResult.FailedRetryOver;
                        } 
                        else {
                            if (ConstantManager.Lineup == ConstantManager.LineupCode.Asx) {
                                ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_OPERATIVESOFT_LOGIN_ERRER_ASM30", 0, 0, 0);
                            }
                            else {
                                ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_OPERATIVESOFT_LOGIN_ERRER", 0, 0, 0);
                            }

                            // NONE means LDAP answered but rejected the credentials; any other
                            // code is reported as a communication failure.
                            if (resultLdapAccess == (int)ADAccess.LDAP_ERROR.NONE) {
                                result = LoginResult.FailedAuthentication;                                
                            } else {
                                result = LoginResult.FailedLdapCommunication;
                            }
                        }
                    }
                    // Placed after the if/else, so every ret == 1 attempt is counted, including
                    // one where LDAP returned a user. ret == 0 and ret == 2 never change the
                    // count.
                    _loginFailedCount++;
                }
                else if (ret == 2) {
                    // Logged without a user sequence, unlike the retry-limit entry that looks one
                    // up from userId.
                    if (ConstantManager.Lineup == ConstantManager.LineupCode.Asx) {
                        ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_OPERATIVESOFT_LOGIN_ERRER_ASM30", 0, 0, 0);
                    }
                    else {
                        ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_OPERATIVESOFT_LOGIN_ERRER", 0, 0, 0);
                    }

                    result = LoginResult.FailedNoSettingAuthority;
                }
            }
            else {
                // Empty input goes through the same limit calculation as an LDAP failure. Below
                // the limit, result stays Non and the generic mistake message is shown.
                BasicSettingModel settingModel = new BasicSettingModel();
                ASDBRemoteObjectWrapper.GetSystemInfo(ref settingModel);
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.IkgAuthentication) && 9 < settingModel.LogOnAuthenticationCount) {
                    settingModel.LogOnAuthenticationCount = 9;
                }
                if (settingModel.LogOnAuthenticationFlag && settingModel.LogOnAuthenticationCount <= _loginFailedCount) {
                    int userSeq = ASDBRemoteObjectWrapper.GetUserCheckInfo(userId);
                    ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_OPERATIVESOFT_LOGIN_LIMIT_ERRER", 0, 0, userSeq);
                    result = LoginResult.FailedRetryOver;
                }
                // Empty attempts count too, so repeatedly pressing Login with blank fields can
                // reach FailedRetryOver.
                _loginFailedCount++;
            }

            // Only the success cases and FailedRetryOver set _result and hide the dialog; the
            // other failures show a message and leave it open for another try.
            switch (result) {
                case LoginResult.OK:
                case LoginResult.PasswordChange:
                case LoginResult.LimitPasswordChange:
                    // With a CAL licence, a successful login must still secure a licence or a
                    // local-entry decision before the dialog can close.
                    if (LicenceKeyManage.Instance.RegistKeyInfoMainRegisted.Category == (int)LicenceKeyManage.LicenceType.CAL) {
                        // Choosing the local entry never closes the dialog. An admin opens
                        // CalSettingWindow and the list is rebuilt afterwards; anyone else gets
                        // the mistake message. Both then return without setting _result.
                        if ((int)this.CalList.SelectedValue == (int)CalSettingDataModel.LocalOptionServerType.Local) {
                            UserDataModel userInfo = null;
                            // UserSeq comes from the user info loaded in the ret == 0 or LDAP
                            // branch above.
                            ASDBRemoteObjectWrapper.GetUserInfo(
                                PermissionController.Instance.LogOnUserInfo.UserSeq,
                                ref userInfo);

                            if (userInfo.AdminFlag == (int)OrgaUserDataModel.AdminValues.Admin) {
                                // 設定ダイアログ起動
                                var settingWnd = new CalSettingWindow();

                                var owner = System.Windows.Application.Current.MainWindow;
                                var mainVm = owner.DataContext as AsmWindowViewModel;
                                settingWnd.Owner = owner;
                                settingWnd.DataContext = mainVm;
                                // The settings window is sized by the main view model's scale
                                // factors so it matches the scaled main window.
                                settingWnd.Width *= mainVm.ScaleX;
                                settingWnd.Height *= mainVm.ScaleY;

                                settingWnd.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                                settingWnd.ShowDialog();

                                SetCalServerList();
                            } else {
                                Thread.Sleep(1000);
                                MessageBox.Show(
                                    MainAPResource.LOF_MSG_LOGIN_MISTAKE,
                                    MainAPResource.LOF_MSG_LOGIN_TITLE,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Warning,
                                    MessageBoxResult.OK
                                    );
                            }

                            return;
                        }

                        // null means no HTTP response arrived at all; the message selection below
                        // relies on that distinction.
                        System.Net.HttpStatusCode? status = null;

                        // 排他ダイアログ
                        bool isCancel = false;
                        // The message box's cancel button only sets this flag; the background loop
                        // checks it after each send.
                        var cancel = new ASMMessageBox.DelegateASMMessageBoxCancelButtonClick(() => isCancel = true);
                        var asmMsg = new ASMMessageBox(Properties.Resources.CAL_0002, string.Empty, cancel, System.Windows.Application.Current.MainWindow);

                        // Read here on the UI thread, because the handler below works on another
                        // thread and must not touch CalList.
                        int calServerId = (int)this.CalList.SelectedValue;

                        // The work starts once the modal box has rendered. ShowDialog at the end
                        // of this block returns only after ForcedClose, so status is final when it
                        // is examined.
                        asmMsg.ContentRendered += async (sender2, e2) => {
                            HttpConnection connection = null;

                            // Proxy情報を取得
                            SystemSettingModel systemSetting = new SystemSettingModel();
                            ASDBRemoteObjectWrapper.GetSystemSetting(ref systemSetting);
                            List<CalServerSettingModel> calServerList = null;
                            ASDBRemoteObjectWrapper.GetCalSetting(ref calServerList);

                            // 選択した対局サーバ情報を取得し、HttpConnectionインスタンス作成
                            foreach (CalServerSettingModel data in calServerList) {
                                if (data.CalServerID == calServerId) {
                                    connection =
                                        new HttpConnection(
                                        data.IpAddress,
                                        data.PortNo,
                                        systemSetting.HttpProxyAddress,
                                        systemSetting.HttpProxyPortNo,
                                        data.IsProxy,
                                        data.UserName,
                                        SecureStringConverter.Encode(data.Password),
                                        true,
                                        true,
                                        SecureStringConverter.Encode("Lorvolin AS100"),
                                        HttpConnection.AuthenticationType.Digest,
                                        false
                                        );

                                    break;
                                }
                            }

                            // The sends and their 3-second sleeps run on the thread pool, so the
                            // message box stays responsive to its cancel button.
                            await Task.Run(() => {
                                if (connection != null) {
                                    // 対局サーバ認証情報チェック
                                    for (int retryCount = 0; retryCount <= ConcurrentAccessLicenseManager.Instance.GetValue("RetryCount"); retryCount++) {
                                        // 排他通信実行
                                        status =
                                            ConcurrentAccessLicenseCgiSender.Send(
                                                connection,
                                                1,
                                                userRetrySleep: false,
                                                isLicenseUse: true,
                                                isIdentifier: true);

                                        // If a licence was obtained just as the user cancelled, it
                                        // is released again by sending with isLicenseUse false.
                                        if (isCancel) {
                                            if (status == HttpStatusCode.OK) {
                                                // 取消押下時は排他解除処理
                                                ConcurrentAccessLicenseCgiSender.Send(
                                                    connection,
                                                    1,
                                                    userRetrySleep: false,
                                                    isLicenseUse: false,
                                                    isIdentifier: true);
                                            }

                                            break;
                                        }

                                        // Any HTTP status, Forbidden included, ends the loop; only
                                        // a missing response is retried.
                                        if (status != null) {
                                            // 排他通信成功
                                            break;
                                        }

                                        Thread.Sleep(3000);
                                    }
                                }
                            });

                            asmMsg.ForcedClose();
                        };

                        asmMsg.ShowDialog();

                        // Messages by case: cancel; no local MAC address or no server response;
                        // Forbidden as an authentication failure; any other status as the server
                        // being out of licences.
                        if (status != HttpStatusCode.OK) {
                            string message = string.Empty;

                            if (isCancel) {
                                message = SettingMessageResource.SETUP_SETTING_INNER_GETINFO_0003;
                            } else if (status == null) {
                                // ローカルMACアドレスが存在しない場合
                                if (string.IsNullOrEmpty(ConcurrentAccessLicenseCgiSender.LocalMacAddress)) {
                                    message = Properties.Resources.CAL_0003;
                                }
                                else {
                                    // サーバ通信失敗
                                    message = Properties.Resources.CAL_0004;
                                }
                            }
                            else if (status == System.Net.HttpStatusCode.Forbidden) {
                                // 認証失敗
                                message = Properties.Resources.CAL_0005;
                            }
                            else {
                                // 排他失敗（サーバで許容ライセンス数を超えた）
                                message = Properties.Resources.CAL_0006;
                            }

                            MessageBox.Show(
                                message,
                                MainAPResource.LOF_MSG_LOGIN_TITLE,
                                MessageBoxButton.OK,
                                MessageBoxImage.Warning,
                                MessageBoxResult.OK
                                );
                            // Leaves the switch without hiding the dialog or setting _result, so
                            // the user can pick another server and retry.
                            break;
                        } else {
                            // Saved so the constructor preselects this server the next time the
                            // dialog opens.
                            RegistryAssistant.Instance.OpeData.LoginCalServerID = calServerId;
                            RegistryAssistant.Instance.WriteAllMaintenance();
                        }

                        // 対局サーバ選択状態を更新
                        App.MasterWindow.CalLogin = MasterWindow.CalLoginState.Login;
                    }

                    // A checked box overrides OK and LimitPasswordChange with PasswordChange;
                    // otherwise the computed result is stored.
                    if (this.PasswordChangeCheckBox.IsChecked == true)
                        _result = LoginResult.PasswordChange;
                    else
                        _result = result;
                    // Hiding the dialog is what lets the caller go on and read Result.
                    await DialogManager.HideMetroDialogAsync((MahApps.Metro.Controls.MetroWindow)System.Windows.Application.Current.MainWindow, this);
                    break;

                // The only failure that stores its result and closes the dialog, ending further
                // attempts.
                case LoginResult.FailedRetryOver:
                    Thread.Sleep(1000);            //ログインに失敗したとき、1秒待つ
                    OperationLogWriter.Write("OPE_LOG_LOG_IN_FALSE", 0, 0, "OPE_LOG_FORMNAME_LOGIN", userId);
                    MessageBox.Show(
                        MainAPResource.LOF_MSG_LOGIN_LIMIT_MISTAKE,
                        MainAPResource.LOF_MSG_LOGIN_TITLE, 
                        MessageBoxButton.OK, 
                        MessageBoxImage.Warning, 
                        MessageBoxResult.OK
                        );
                    _result = result;
                    await DialogManager.HideMetroDialogAsync((MahApps.Metro.Controls.MetroWindow)System.Windows.Application.Current.MainWindow, this);
                    break;

                // Non also covers unknown return codes and blank input that is still under the
                // retry limit.
                case LoginResult.Non:
                case LoginResult.FailedAuthentication:
                    // The one-second sleep blocks the UI thread before the message appears.
                    Thread.Sleep(1000);            //ログインに失敗したとき、1秒待つ
                    OperationLogWriter.Write("OPE_LOG_LOG_IN_FALSE", 0, 0, "OPE_LOG_FORMNAME_LOGIN", userId);
                    MessageBox.Show(
                        MainAPResource.LOF_MSG_LOGIN_MISTAKE,
                        MainAPResource.LOF_MSG_LOGIN_TITLE, 
                        MessageBoxButton.OK, 
                        MessageBoxImage.Warning, 
                        MessageBoxResult.OK
                        );
                    break;

                // Reached only through the LDAP branch, when LDAP could not be reached.
                case LoginResult.FailedLdapCommunication:
                    Thread.Sleep(1000);            //ログインに失敗したとき、1秒待つ
                    OperationLogWriter.Write("OPE_LOG_LOG_IN_FALSE", 0, 0, "OPE_LOG_FORMNAME_LOGIN", userId);
                    MessageBox.Show(
                        MainAPResource.LOF_MSG_CONNECT_ERROR,
                        MainAPResource.LOF_MSG_LOGIN_TITLE, 
                        MessageBoxButton.OK, 
                        MessageBoxImage.Warning, 
                        MessageBoxResult.OK
                        );
                    break;
                // Reached from ret == 2, either returned by the server or set by the VBP
                // permission check.
                case LoginResult.FailedNoSettingAuthority:
                    Thread.Sleep(1000);            //ログインに失敗したとき、1秒待つ
                    OperationLogWriter.Write("OPE_LOG_LOG_IN_FALSE", 0, 0, "OPE_LOG_FORMNAME_LOGIN", userId);
                    MessageBox.Show(
                        MainAPResource.LOF_MSG_LOGIN_NO_SETTING_AUTHORITY,
                        MainAPResource.LOF_MSG_LOGIN_TITLE, 
                        MessageBoxButton.OK, 
                        MessageBoxImage.Warning, 
                        MessageBoxResult.OK
                        );
                    break;
            }
           
        }

        #endregion //OkButton_Click

        #region CancelButton_Click

        /// <summary>
        /// CancelButton_Click
        /// CancelButton押下時処理
        /// </summary>
        private async void CancelButton_Click(object sender, RoutedEventArgs e) {
            // Cancel always reports Non, even after an earlier failed attempt.
            _result = LoginResult.Non;
            await DialogManager.HideMetroDialogAsync((MahApps.Metro.Controls.MetroWindow)System.Windows.Application.Current.MainWindow, this);
        }

        #endregion //CancelButton_Click

        #region InputTextBox_KeyDown

        /// <summary>
        /// InputTextBox_KeyDown
        /// </summary>
        private void InputTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e) {
            // Enter runs the same async handler, which is not awaited here.
            if (e.Key == System.Windows.Input.Key.Return) {
                OkButton_Click(sender, e);
            }
        }
        #endregion //InputTextBox_KeyDown

        #endregion //コントロールイベント

        #region プライベートメソッド

        #region CheckLimitPassword

        /// <summary>
        /// CheckLimitPassword
        /// パスワード有効期限チェック処理
        /// </summary>
        private void CheckLimitPassword(string userid, ref LoginResult ret, bool lineup) {
            // パスワード有効期限の判定
            bool checkRet = ASDBRemoteObjectWrapper.CheckLimitDateTime(userid, lineup);
            // CheckLimitDateTime returning false marks the password as expired.
            if (!checkRet) {
                // パスワード有効期限NG
                ret = LoginResult.LimitPasswordChange;
            }
        }

        #endregion //CheckLimitPassword

        /// <summary>
        /// 対局サーバ情報リストを表示する
        /// </summary>
        private void SetCalServerList() {
            // ---> ASMD_1-2_2-1_0022(ASM800_0022_030) 2016.08.28
            if (App.MasterWindow.IsAutoLogin) {
                // remove event handler
                this.CalList.SelectionChanged -= CalList_SelectionChanged;
            }
            // <--- ASMD_1-2_2-1_0022(ASM800_0022_030) 2016.08.28

            int calServerID = (int)this.CalList.SelectedValue;
            // The ID to restore is captured above because the selection is cleared here and the
            // items are replaced below.
            this.CalList.SelectedValue = -1;

            string textPath = "Text";
            string valuePath = "Value";
            DataTable data = new DataTable();
            data.Columns.Add(textPath, typeof(string));
            data.Columns.Add(valuePath, typeof(int));
            // The local entry is always the first row, followed by the stored servers in the order
            // GetCalSetting returns them.
            data.Rows.Add(Properties.Resources.CAL_0001, (int)CalSettingDataModel.LocalOptionServerType.Local);

            List<CalServerSettingModel> calServerList = null;
            ASDBRemoteObjectWrapper.GetCalSetting(ref calServerList);

            foreach (CalServerSettingModel calServer in calServerList) {
                data.Rows.Add(calServer.CalServerName, calServer.CalServerID);
            }

            this.CalList.DisplayMemberPath = textPath;
            this.CalList.SelectedValuePath = valuePath;
            // The DataTable's list view becomes the items; DisplayMemberPath and SelectedValuePath
            // name its two columns.
            this.CalList.ItemsSource = ((System.ComponentModel.IListSource)data).GetList();

            // Holds every selectable ID, so a stale registry or pre-rebuild value falls back to
            // the local entry.
            List<int> calServerIdList = new List<int> { (int)CalSettingDataModel.LocalOptionServerType.Local };
            calServerIdList.AddRange(calServerList.Select(server => server.CalServerID).ToList());

            // 設定されているIDがなければLocalOptionServerTypeの排他モード端末に設定する
            if (calServerIdList.Contains(calServerID)) {
                this.CalList.SelectedValue = calServerID;
            }
            else {
                this.CalList.SelectedValue = (int)CalSettingDataModel.LocalOptionServerType.Local;
            }

            // ---> ASMD_1-2_2-1_0022(ASM800_0022_030) 2016.08.28
            // コントロール情報を変更し、変更イベントを継続
            if (App.MasterWindow.IsAutoLogin) {
                // In auto-login the handler is detached during the rebuild, then run once by hand
                // so the fields match the final selection before it is attached again. This also
                // overwrites the fields the constructor filled.
                CalList_SelectionChanged(null, null);
                this.CalList.SelectionChanged += CalList_SelectionChanged;
            }
            // <--- ASMD_1-2_2-1_0022(ASM800_0022_030) 2016.08.28
        }

        /// <summary>
        /// CalList_SelectionChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CalList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            // ローカル端末排他を選択された場合
            if ((int)CalList.SelectedValue == (int)CalSettingDataModel.LocalOptionServerType.Local) {
                // The local entry unlocks and clears both fields so any account can be typed.
                this.UserNameTextBox.IsEnabled = true;
                this.PasswordTextBox.IsEnabled = true;
                this.UserNameTextBox.Text = string.Empty;
                this.PasswordTextBox.Password = string.Empty;
            }
            else {
                // A server entry locks the fields to the logged-on user's credentials, decoding
                // the stored password again.
                this.UserNameTextBox.Text = _auto_UserName;

                string value;
                DBCommon.TDesToString(_auto_Password, out value);

                this.PasswordTextBox.Password = value;
                this.UserNameTextBox.IsEnabled = false;
                this.PasswordTextBox.IsEnabled = false;
            }
        }
        #endregion //プライベートメソッド

    }

}
