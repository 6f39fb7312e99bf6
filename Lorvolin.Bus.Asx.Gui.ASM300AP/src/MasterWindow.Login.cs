/*
 * Drives what the master window does after it first renders and the login flows built on MahApps
 * dialogs. MetroWindow_ContentRendered restores the saved window layout and shows either the
 * manual login dialog or the auto-login dialog. It then sets up remote objects, display-change
 * handling and the keep-awake state. Each *_DialogClosed handler is hooked to the static
 * DialogManager.DialogClosed event just before its dialog is shown, and it unhooks itself first.
 * The result then decides whether to finish login, show a password-change dialog, show login
 * again, or close. The Setting* pair repeats this loop in fields of its own, and a successful
 * login there opens the settings tab.
 */
using System.Xml.XPath;
using System.Windows.Interop;
using System;
using System.Linq;
using System.Management;
using System.ServiceModel;
using System.Windows;
using System.Windows.Media;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Win32;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.Logic.AsDB;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.ServiceModel.Security;
using System.Net.Security;
using System.ServiceModel.Channels;
using System.Windows.Controls;
using System.Xml.Serialization;
using System.Windows.Threading;
using Control = System.Windows.Controls.Control;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    /// <summary>
    /// MasterWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MasterWindow : MetroWindow, System.Windows.Forms.IWin32Window
    {
        /// <summary>
        /// None is -1, so it is distinct from the 0/1 logout and login values; the auto-login path
        /// is skipped only when the value is Logout.
        /// </summary>
        public enum CalLoginState : int
        {
            None = -1,
            Logout = 0,
            Login = 1,
        }

        private delegate void DBSyncDelegate(DateTime dtTmp);

        /// <summary>
        /// Flags for SetThreadExecutionState; the values are bit masks, so they are combined with |
        /// rather than used singly.
        /// </summary>
        public enum EXECUTION_STATE : uint
        {
            Null = 0u,
            ES_SYSTEM_REQUIRED = 1u,
            ES_DISPLAY_REQUIRED = 2u,
            /// <summary>
            /// 2147483648 is bit 31 (0x80000000), so combined with the other two flags the value
            /// passed is 0x80000003.
            /// </summary>
            ES_CONTINUOUS = 2147483648u,
        }

	private async void MetroWindow_ContentRendered(object sender, EventArgs e)
	{
        // The hook goes on this window's HWND, so WndProc sees its Win32 messages from the first
        // render onward.
        var source = (HwndSource)PresentationSource.FromVisual(this);
        source.AddHook(WndProc);

        // vs2015からRenderTargetBitmap使用時の不具合対応
        var target = source.CompositionTarget;
        if (target.RenderMode != RenderMode.SoftwareOnly)
            target.RenderMode = RenderMode.SoftwareOnly;

        //一回前のウィンドウ状態を復旧
        this._state = WindowStateAssistant.ReadWindowStateInfo();

		// A null saved state skips both restoring the layout and the first location adjustment.
		if (null != this._state)
		{
            if (null != this._state.MasterWindowInfo)
            {
                //ログインウィンドウ固定モードの処理
                if (ConstantManager.Instance.CheckKey("LoginWindowFixedMode")
                    && ConstantManager.Instance.GetAsInt("LoginWindowFixedMode") == 1)
                {
                    //固定モードの場合、ウィンドウ位置・サイズを固定値に変更
                    this.WindowStartupLocation = WindowStartupLocation.Manual;
                    // Fixed mode ignores the saved scale and bounds, pinning the window to the
                    // top-left corner at its minimum size. It applies only when the key exists and
                    // equals 1; a missing key falls through to the saved values.
                    this.Top = 0;
                    this.Left = 0;
                    this.Width = this.MinWidth;
                    this.Height = this.MinHeight;
                    this.WindowState = WindowState.Normal;
                }
                else
                {
                    ChangeScale(this._state.MasterWindowInfo.Scale);
                    this.WindowStartupLocation = WindowStartupLocation.Manual;
                    this.Top = this._state.MasterWindowInfo.Top;
                    this.Left = this._state.MasterWindowInfo.Left;
                    this.Width = this._state.MasterWindowInfo.Width;
                    this.Height = this._state.MasterWindowInfo.Height;
                    // The saved integer is cast straight to WindowState: 0 is Normal, 1 is
                    // Minimized, 2 is Maximized.
                    this.WindowState = (WindowState)this._state.MasterWindowInfo.WindowStatus;
                }

                if (RegistryAssistant.Instance.StartScreenMode == RegistryAssistant.StartScreenModeType.FullScreenStart)
                {
                    // In full-screen start mode, only the saved tab whose string matches the full
                    // type name of OperationTabItem is marked selected, so the operation tab opens
                    // first.
                    foreach (var tab in this._state.MasterWindowInfo.Tabs)
                    {
                        if (typeof(OperationTabItem).ToString() == tab.Tab)
                        {
                            tab.IsSelected = true;
                        }
                        else
                        {
                            tab.IsSelected = false;
                        }
                    }
                }
            }
                // Pulls the window back using _windowLastPos after the restored bounds are
                // applied; it runs again below on every path.
                AdjustWindowLocationAssistant.AdjustWindowLocation(this, this._windowLastPos);
            }

		    #region Loginウィンドウ表示

		    // Built before the branch even when auto-login runs, so _loginDialog is never null
		    // when the close handlers read it.
		    this._loginDialog = new AsmLoginDialog(this.DataContext);

		    DownloadCommonControl.StartupConnect(); //初回接続時のサーバ接続は他処理に影響を与えない単独の処理として常に実施する

		    // Manual login is shown when auto-login is off, or when it is on but CalLogin is
		    // Logout; None or Login with auto-login on take the automatic path.
		    if (!this.IsAutoLogin || CalLogin == CalLoginState.Logout)
		    {
                //マウスドラッグ
                MouseLeftButtonDown += MetroWindow_MouseLeftButtonDown;
                //マウスドラッグ終了
                MouseLeftButtonUp += MetroWindow_MouseLeftButtonUp;

		        // ダイアログを閉じる際の動作を追加
		        DialogManager.DialogClosed += LoginDialog_DialogClosed;
		        // The await returns once the dialog is shown, not when it closes; the result is
		        // handled in LoginDialog_DialogClosed.
		        await DialogManager.ShowMetroDialogAsync(this, this._loginDialog); //手動ログインの場合はここでログインウィンドウを表示
                this._loginDialog.UserNameTextBox.Focus();
            }
            else
            {
                // 自動ログインウィンドウを作る
                AsmAutoLoginDialog autoLogin = new AsmAutoLoginDialog();
                DialogManager.DialogClosed += AutoLoginDialog_DialogClosed;
                // The awaited Dispatcher.BeginInvoke queues AutoLoginStart at Loaded priority, so
                // it runs after the auto-login dialog has been laid out.
                await DialogManager.ShowMetroDialogAsync(this, autoLogin);           //自動ログインの場合はここでまず自動ログインウィンドウを表示

		        //ロード状態で自動ログイン処理を開始する
                await Dispatcher.BeginInvoke(new Action(autoLogin.AutoLoginStart), DispatcherPriority.Loaded);
            }

            AdjustWindowLocationAssistant.AdjustWindowLocation(this, this._windowLastPos);

            // Saved image files are deleted only when either of these two licence options is
            // present.
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.FaceRecognition)
                || ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.GenetecLinkage))
            {
                this.DeleteImageFilesInSavePath();
            }

            #region 外部連携オブジェクト登録
            // SetAsmRemoteObject is called right after construction, so the control is registered
            // before the user finishes logging in.
            this._asmRemoteObjectControl = new AsmRemoteObjectControl(this);
            this._asmRemoteObjectControl.SetAsmRemoteObject();

            //解像度変更イベントハンドラ登録
            SystemEvents.DisplaySettingsChanged += new EventHandler(SystemEvents_DisplaySettingChanged);

            // ES_CONTINUOUS keeps the system and display flags in force for this thread until the
            // state is set again, which stops idle sleep and display blanking.
            NativeMethods.SetThreadExecutionState(EXECUTION_STATE.ES_CONTINUOUS | EXECUTION_STATE.ES_DISPLAY_REQUIRED | EXECUTION_STATE.ES_SYSTEM_REQUIRED);
            #endregion

            #endregion
        }

        /// <summary>
        /// ログインダイアログ表示後処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private async void LoginDialog_DialogClosed(object sender, DialogStateChangedEventArgs e)
		{
			// DialogClosed is static and fires for every dialog, so the handler must unhook first.
			// Otherwise it would run again when the password dialog it opens is closed.
			DialogManager.DialogClosed -= LoginDialog_DialogClosed;

		    if (this._loginDialog.Result == AsmLoginDialog.LoginResult.OK)
		    {
		        //ウィンドウ位置・サイズ復元
		        this.RestorationWindowState();
				// Only an HSMode value of 1 runs the sync check. The flags are reset first so that
				// _dbUnsyncFlg reflects only this check.
				if (1 == ConstantManager.Instance.GetAsInt("HSMode"))
				{
					initCheck = true;
					_updateCancel = false;
					_dbUnsyncFlg = false;
					// While settings or search are shown the tick is skipped and _dbUnsyncFlg
					// stays false, so the maintenance tab below gets the normal style.
					if ((!SettingContent.IsSettingShown) && (!SearchContent.IsSearchShown))
					{
						DBSyncCheckTimer_Tick(this, null);
					}
					masterUnsavedStateDisp();

					foreach (var item in Tab_Dragablez.Items)
					{
						// Matches by short type name and stops at the first settings tab; one with
						// no maintenance part only gets its style updated.
						if ("SettingTabItem" == item.GetType().Name)
						{
							if (_dbUnsyncFlg)
							{
								((SettingTabItem)item).SettingContent.MaintenanceTabItem.Style = (Style)Application.Current.Resources["SettingTabItemWrnContainerStyle"];
							}
							else
							{
								((SettingTabItem)item).SettingContent.MaintenanceTabItem.Style = (Style)Application.Current.Resources["SettingTabItemContainerStyle"];
							}
							var maintenance = ((SettingTabItem)item).SettingContent._MaintenanceSettingPart;
							if (null != maintenance)
							{
								maintenance.SettingUpdateCheck();
							}
							break;
						}
					}
				}
			}
		    else if ((this._loginDialog.Result == AsmLoginDialog.LoginResult.PasswordChange) ||
					 (this._loginDialog.Result == AsmLoginDialog.LoginResult.LimitPasswordChange))
            {
                string OldStrPassword;
                // Turns the logged-on user's stored password into a string so the change dialog
                // can check the old password.
                DBCommon.TDesToString(PermissionController.Instance.LogOnUserInfo.Password, out OldStrPassword);

		        // パスワード変更ダイアログを表示
		        this._chPasswordDialog = new ChangePasswordDialog(this.DataContext, PermissionController.Instance.LogOnUserInfo.UserId, OldStrPassword, this._loginDialog.Result == AsmLoginDialog.LoginResult.PasswordChange);
                DialogManager.DialogClosed += ChangePasswordDialog_DialogClosed;
                await DialogManager.ShowMetroDialogAsync(this, this._chPasswordDialog);
                this._chPasswordDialog.OldPasswordTextBox.Focus();
            }
            else
            {
		        // ログインに失敗したら終了
				this._frmClosingFlg = true;
				// The flag is set before Close so any closing logic that reads it already sees
				// true.
				this.Close();
			}
        }

        /// <summary>
        /// 自動ログインダイアログ表示後処理(ログオンユーザは起動時に読み込み済み)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AutoLoginDialog_DialogClosed(object sender, DialogStateChangedEventArgs e)
        {
            DialogManager.DialogClosed -= AutoLoginDialog_DialogClosed;

            //ウィンドウ位置・サイズ復元
            this.RestorationWindowState();
        }

        /// <summary>
        /// パスワード変更ダイアログ表示後処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private async void ChangePasswordDialog_DialogClosed(object sender, DialogStateChangedEventArgs e)
		{
			DialogManager.DialogClosed -= ChangePasswordDialog_DialogClosed;

		    // A successful change finishes login exactly like the OK branch of
		    // LoginDialog_DialogClosed and returns.
		    if (this._chPasswordDialog.Result)
		    {
		        //ウィンドウ位置・サイズ復元
		        this.RestorationWindowState();
				if (1 == ConstantManager.Instance.GetAsInt("HSMode"))
				{
					initCheck = true;
					_updateCancel = false;
					_dbUnsyncFlg = false;
					if ((!SettingContent.IsSettingShown) && (!SearchContent.IsSearchShown))
					{
						DBSyncCheckTimer_Tick(this, null);
					}
					masterUnsavedStateDisp();

					foreach (var item in Tab_Dragablez.Items)
					{
						if ("SettingTabItem" == item.GetType().Name)
						{
							if (_dbUnsyncFlg)
							{
								((SettingTabItem)item).SettingContent.MaintenanceTabItem.Style = (Style)Application.Current.Resources["SettingTabItemWrnContainerStyle"];
							}
							else
							{
								((SettingTabItem)item).SettingContent.MaintenanceTabItem.Style = (Style)Application.Current.Resources["SettingTabItemContainerStyle"];
							}
							var maintenance = ((SettingTabItem)item).SettingContent._MaintenanceSettingPart;
							if (null != maintenance)
							{
								maintenance.SettingUpdateCheck();
							}
							break;
						}
					}
				}
                return;
		    }

            // ログイン失敗であれば再度ログイン画面を表示
            if (LicenceKeyManage.Instance.RegistKeyInfoMainRegisted.Category == 5)
            {
                this.ConnectionCalServer(ConcurrentAccessLicenseManager.Instance.GetValue("RetryCount"), true, false, true);
            }

            // A new dialog instance is created for each retry, and LoginDialog_DialogClosed is
            // hooked again, so the login and password loop can repeat indefinitely.
            this._loginDialog = new AsmLoginDialog(this.DataContext);
            DialogManager.DialogClosed += LoginDialog_DialogClosed;
            await DialogManager.ShowMetroDialogAsync(this, this._loginDialog);
            this._loginDialog.UserNameTextBox.Focus();
        }

        /// <summary>
        /// ログイン画面表示
        /// </summary>
        private async void LoginLogout()
        {
            // Uses _settingLoginDialog instead of _loginDialog, so this flow never touches the
            // state of the startup login.
            this._settingLoginDialog = new AsmLoginDialog(this.DataContext);

            //マウスドラッグ
            MouseLeftButtonDown += MetroWindow_MouseLeftButtonDown;
            //マウスドラッグ終了
            MouseLeftButtonUp += MetroWindow_MouseLeftButtonUp;

            // ダイアログを閉じる際の動作を追加
            DialogManager.DialogClosed += SettingLoginDialog_DialogClosed;
            await DialogManager.ShowMetroDialogAsync(this, this._settingLoginDialog);
            this._settingLoginDialog.UserNameTextBox.Focus();
        }

        /// <summary>
        /// ログインダイアログ表示後処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void SettingLoginDialog_DialogClosed(object sender, DialogStateChangedEventArgs e)
		{
			DialogManager.DialogClosed -= SettingLoginDialog_DialogClosed;

		    // Only the mouse-down drag handler is removed on success; the mouse-up handler added
		    // in LoginLogout stays subscribed.
		    if (this._settingLoginDialog.Result == AsmLoginDialog.LoginResult.OK)
		    {
		        MouseLeftButtonDown -= MetroWindow_MouseLeftButtonDown;

		        // Both fields are cleared before the settings tab is built, so the next
		        // LoginLogout starts from fresh dialogs.
		        this._settingLoginDialog = null;
		        this._settingChPasswordDialog = null;

                // ログインしたら設定画面を表示
                this.SettingTabCreate();
                return;
		    }
    	    else if((this._settingLoginDialog.Result == AsmLoginDialog.LoginResult.PasswordChange) || 
				    (this._settingLoginDialog.Result == AsmLoginDialog.LoginResult.LimitPasswordChange))
		    {
                string OldStrPassword;
                DBCommon.TDesToString(PermissionController.Instance.LogOnUserInfo.Password, out OldStrPassword);

				//パスワード変更ダイアログを表示
				this._settingChPasswordDialog = new ChangePasswordDialog(this.DataContext, PermissionController.Instance.LogOnUserInfo.UserId, OldStrPassword, this._settingLoginDialog.Result == AsmLoginDialog.LoginResult.PasswordChange);
		        // Success in the password dialog leads to
		        // SettingChangePasswordDialog_DialogClosed, which opens the settings tab just as
		        // an OK login does.
		        DialogManager.DialogClosed += SettingChangePasswordDialog_DialogClosed;
		        await DialogManager.ShowMetroDialogAsync(this, this._settingChPasswordDialog);
		        this._settingChPasswordDialog.OldPasswordTextBox.Focus();

                return;
		    }
            else
            {
                // Any other result, such as a cancel, opens no settings tab; only the live view
                // size on the operation tab is adjusted.
                opeItem.OperationTabItemContent.AdjustLiveIpSize();
            }
        }

        /// <summary>
        /// パスワード変更ダイアログ表示後処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private async void SettingChangePasswordDialog_DialogClosed(object sender, DialogStateChangedEventArgs e)
		{
			DialogManager.DialogClosed -= SettingChangePasswordDialog_DialogClosed;

		    // Mirrors the OK branch of SettingLoginDialog_DialogClosed: it drops the drag-down
		    // handler, clears both dialogs and opens settings.
		    if (this._settingChPasswordDialog.Result)
		    {
		        MouseLeftButtonDown -= MetroWindow_MouseLeftButtonDown;

		        this._settingLoginDialog = null;
		        this._settingChPasswordDialog = null;

                // ログインしたら設定画面を表示
                this.SettingTabCreate();
                return;
		    }

            // ログイン失敗であれば再度ログイン画面を表示
            this._settingLoginDialog = new AsmLoginDialog(this.DataContext);
		    DialogManager.DialogClosed += SettingLoginDialog_DialogClosed;
		    await DialogManager.ShowMetroDialogAsync(this, this._settingLoginDialog);
		    this._settingLoginDialog.UserNameTextBox.Focus();

        }
    }
}
