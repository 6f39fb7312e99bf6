/*
 * Builds the window's content after logon, handles the menu flyout buttons and resolves a monitor
 * id to a shown operation or live tab content. RestorationWindowState takes one of two paths by
 * edition. The reference-license edition builds only a settings tab and a reduced flyout. The
 * normal path registers plugin callbacks, starts the health check and failover, creates the menu
 * controllers and the operation tab, restores saved master and child window tabs, and wires every
 * flyout button. Both paths end by starting a half-second timer that writes the window state. The
 * flyout handlers close the flyout and go through ShowTab, which activates the window already
 * holding a tab or creates a new tab in the master window through SetTabItems.
 */
using System;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Media;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    /// <summary>MasterWindow.xamlの相互作用ロジック</summary>
    public partial class MasterWindow : MahApps.Metro.Controls.MetroWindow, System.Windows.Forms.IWin32Window, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Returns true only when the content is non-null, has TabId 1, and the live monitor alarm
        /// controller reports AlarmState. The do/while(false) block lets each failed check break
        /// straight to the single return, which leaves res false.
        /// </summary>
        private bool CheckAlarmInAction(TabItems.ItemContents.OperationContent targetOpeContent)
        {
            bool res = false;

            do
            {
                if ((targetOpeContent == null) ||
                    (targetOpeContent.TabId != 1))
                {
                    break;
                }

                // When LiveMonitorAlarmEventControl is null, the ?. expression yields null, which
                // never equals AlarmState, so a missing controller counts as no alarm.
                if (LiveMonitorAlarmEventControl?.MonitaState != Controllers.LiveMonitorAlarmEventControl.MonitaStateType.AlarmState)
                {
                    break;
                }

                res = true;
            }
            while (false);

            return res;
        }

        /// <summary>
        /// Maps a monitor id to the content of its tab, but only when that tab item exists and its
        /// content reports IsShown; a missing tab, a hidden content or an unlisted id gives null.
        /// The Operation id uses the operation tab content, and Live1 to Live4 each use the
        /// matching live tab's content.
        /// </summary>
        private TabItems.ItemContents.OperationContent GetTargetOperationContent(Lorvolin.Bus.Asx.FW.HttpCommandLib.MoniterId monId)
        {
            TabItems.ItemContents.OperationContent opeContent = null;

            // Ids with no case here fall through the switch and leave opeContent null.
            switch (monId)
            {
                case Lorvolin.Bus.Asx.FW.HttpCommandLib.MoniterId.Operation:
                    if ((OpeItem != null) && OpeItem.OperationTabItemContent.IsShown)
                        opeContent = OpeItem.OperationTabItemContent;
                    break;

                case Lorvolin.Bus.Asx.FW.HttpCommandLib.MoniterId.Live1:
                    if ((Live1TabItem != null) && Live1TabItem.LiveTabItemContent.IsShown)
                        opeContent = Live1TabItem.LiveTabItemContent;
                    break;

                case Lorvolin.Bus.Asx.FW.HttpCommandLib.MoniterId.Live2:
                    if ((Live2TabItem != null) && Live2TabItem.LiveTabItemContent.IsShown)
                        opeContent = Live2TabItem.LiveTabItemContent;
                    break;

                case Lorvolin.Bus.Asx.FW.HttpCommandLib.MoniterId.Live3:
                    if ((Live3TabItem != null) && Live3TabItem.LiveTabItemContent.IsShown)
                        opeContent = Live3TabItem.LiveTabItemContent;
                    break;

                case Lorvolin.Bus.Asx.FW.HttpCommandLib.MoniterId.Live4:
                    if ((Live4TabItem != null) && Live4TabItem.LiveTabItemContent.IsShown)
                        opeContent = Live4TabItem.LiveTabItemContent;
                    break;
            }

            return opeContent;
        }

        /// <summary>
        /// 設定変更通知
        /// </summary>
        /// <returns>0：正常終了 -1：例外発生</returns>
        public int NotifySetting()
        {
            // Passes a setting-change notice to each add-on name held by AddOnManager, in list
            // order, through AsmPluginNotifyOfSettingChange. This method is registered below as
            // the notify-setting callback on both plugin SDK objects, so those callers see its 0
            // or -1 result.
            try
            {
                Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("PluginSDK", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.DUMMY, "NotifySetting() Start");

                // The count is re-read on each pass; an empty name list returns 0 without
                // notifying anything.
                for (int i = 0; i < Lorvolin.Bus.Asx.FW.Common.AddOnManager.Instance.Name.Count; i++)
                {
                    AsmPluginNotifyOfSettingChange(Lorvolin.Bus.Asx.FW.Common.AddOnManager.Instance.Name[i]);
                }
                return 0;
            }
            catch (Exception ex)
            {
                // An exception from any single add-on stops the loop at that add-on, so later
                // names are not notified, and the method returns -1.
                Lorvolin.Bus.Asx.FW.APLogLib.APLog.PrintEx("PluginSDK", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.ERROR, "NotifySetting() Exception: " + ex.ToString());
                return -1;
            }
            finally
            {
                // The finally block writes the End line whether the loop finished or threw.
                Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("PluginSDK", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.DUMMY, "NotifySetting() End");
            }
        }

        /// <summary>
        /// Builds the window content after logon along one of two edition paths. Both paths detach
        /// MetroWindow_MouseLeftButtonDown, clear the login dialogs and finally start the
        /// window-state write timer. The order matters: plugin callbacks are registered before
        /// anything else, AfterLogOn runs before the health check and failover, and the flyout must
        /// exist before the controllers and button wiring use it.
        /// </summary>
        private void RestorationWindowState()
        {
            // The reflected method is kept so every log line here, including those written by the
            // deferred dispatcher actions, carries the same Class.Method tag.
            System.Reflection.MethodBase mb = System.Reflection.MethodBase.GetCurrentMethod();

            FW.APLogLib.APLog.Print(mb.ReflectedType.Name + "." + mb.Name, FW.APLogLib.APLog.LogLevel.DUMMY, "Start");

            // The progress bar is shown only for editions other than the reference license.
            if (FW.Common.ConstantManager.Edition != FW.Common.ConstantManager.EditionType.ASMLicenceReferenceLicense)
            {
                // Progressbar表示
                int top = (int)this?.Left, left = (int)this?.Top;
                // The local named top holds the window's Left and left holds its Top. They are
                // passed below as left: top and top: left, so the progress bar gets the x value as
                // left and the y value as top. A maximized window's Left and Top hold its restore
                // position, so in that case they are replaced with the origin of the screen
                // containing that point.
                if (this?.WindowState == System.Windows.WindowState.Maximized)
                {
                    // Example: a maximized window whose restore point lies on a second monitor
                    // with bounds starting at 1920,0 yields top 1920 and left 0, so the progress
                    // bar is placed at that monitor's corner.
                    var screen = System.Windows.Forms.Screen.FromPoint(new System.Drawing.Point(top, left)).Bounds;
                    top = screen.Left;
                    left = screen.Top;
                }

                // TopLeft positions the progress bar, Show displays it, then Message sets its
                // text; when App._client is null, all three calls are skipped.
                App._client?.Operation(ProgressbarClient.Operations.TopLeft, ProgressbarClient.ShowType.Show, left: top, top: left);
                App._client?.Operation(ProgressbarClient.Operations.Show, ProgressbarClient.ShowType.Show);
                // Lineup 290 selects the live-opening message resource; every other lineup gets
                // the general opening message.
                if ((int)FW.Common.ConstantManager.Lineup == 290)
                    App._client?.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, message: Properties.MainAPResource.PROGRESSBAR_APP_MSG_OPEN_LIVE);
                else
                    App._client?.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, message: Properties.MainAPResource.PROGRESSBAR_APP_MSG_OPEN);
            }

            // Removing a handler that is not attached has no effect, so this line is harmless when
            // nothing was registered.
            MouseLeftButtonDown -= new System.Windows.Input.MouseButtonEventHandler(MetroWindow_MouseLeftButtonDown);

            // Both dialog references are dropped once logon has completed.
            _loginDialog = null;
            _chPasswordDialog = null;

            // This branch builds only what viewing settings needs: AfterLogOn, the alarm names, a
            // settings tab if permitted, and a flyout with the scale slider, setup and help
            // buttons. It creates no plugin callbacks, controllers, timers or operation tab.
            if (FW.Common.ConstantManager.Edition == FW.Common.ConstantManager.EditionType.ASMLicenceReferenceLicense)
            {
                // 設定参照ライセンスの画面構築処理

                FW.APLogLib.APLog.Print(mb.ReflectedType.Name + "." + mb.Name, FW.APLogLib.APLog.LogLevel.DUMMY, "設定参照ライセンスの画面構築処理");

                if (_asLogic != null)
                {
                    // AfterLogOn is skipped when no _asLogic is present.
                    _asLogic.AfterLogOn();
                }

                SetAiVmdAlarmName();

                // The settings tab is created, unselected, only when the user's permissions
                // include the referSetting category; otherwise only a log line is written.
                if (FW.Account.PermissionController.Instance.QueryCommandCategory("referSetting") == true)
                {
                    SettingTabCreate();
                }
                else
                {
                    FW.APLogLib.APLog.Print(mb.ReflectedType.Name + "." + mb.Name, FW.APLogLib.APLog.LogLevel.DUMMY,
                        "ログインしたユーザに設定参照の権限が無い為、設定画面を表示しません。");
                }

                _menuFlyout = new Flyouts.MenuFlyoutWindow(this, false);
                _menuFlyout.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(MenuFlyout_IsVisibleChanged);

                // ステータス復元
                if (_state != null)
                {
                    // The saved scale is a factor while the slider works in percent, so a saved
                    // 1.25 sets the slider to 125. The value is set before ValueChangeCompleted is
                    // attached, so the restore itself does not reach
                    // ScaleSlider_ValueChangeCompleted.
                    _menuFlyout.ScallingFlyout.ScaleSlider.Value = _state.MasterWindowInfo.Scale * 100;
                }

                _menuFlyout.ScallingFlyout.ScaleSlider.ValueChangeCompleted +=
                    new System.Windows.RoutedEventHandler(ScaleSlider_ValueChangeCompleted);

                // Only the setup and help buttons are wired in this edition.
                _menuFlyout.SetupButton.Click += new System.Windows.RoutedEventHandler(SettingTabButton_Click);
                _menuFlyout.HelpButton.Click += new System.Windows.RoutedEventHandler(HelpButton_Click);
            }
            else
            {
                // 通常の画面構築処理
                FW.APLogLib.APLog.Print(mb.ReflectedType.Name + "." + mb.Name, FW.APLogLib.APLog.LogLevel.DUMMY, "通常の画面構築処理");

                // プラグインのコールバックメソッドは最優先で登録
                ASM300PluginSDK.ASDBPluginRemoteObjectManager.Instance.setCallbackGetAvailableCameras(
                    new ASM300PluginSDK.ASDBPluginRemoteObjectManager.callbackGetAvailableCameras(GetAvailableCameras));
                ASM300PluginSDK.ASDBPluginRemoteObjectManager.Instance.setCallbackGetAvailableCommands(
                    new ASM300PluginSDK.ASDBPluginRemoteObjectManager.callbackGetAvailableCommands(GetAvailableCommands));
                ASM300PluginSDK.ASDBPluginRemoteObjectManager.Instance.setCallbackGetAvailableOptions(
                    new ASM300PluginSDK.ASDBPluginRemoteObjectManager.callbackGetAvailableOptions(GetAvailableOptions));
                ASM300PluginSDK.ASDBPluginRemoteObjectManager.Instance.setCallbackGetDisplayMagnification(
                    new ASM300PluginSDK.ASDBPluginRemoteObjectManager.callbackGetDisplayMagnification(GetDisplayMagnification));
                ASM300PluginSDK.ASDBPluginRemoteObjectManager.Instance.setCallbackNotifySetting(
                    new ASM300PluginSDK.ASDBPluginRemoteObjectManager.callbackNotifySetting(NotifySetting));
                ASM300PluginSDK.ASDBPluginRemoteObjectManager.Instance.setCallbackGetImage(
                    new ASM300PluginSDK.ASDBPluginRemoteObjectManager.callbackGetImage(GetImage));
                ASM300PluginSDK.ASDBPluginRemoteObjectManager.Instance.setCallbackGetCameraLicense(
                    new ASM300PluginSDK.ASDBPluginRemoteObjectManager.callbackGetCameraLicense(GetCameraLicense));

                // The same handlers are registered again on ASM300PluginService. The remote object
                // manager above gets seven callbacks, while the service gets those seven plus
                // live, play, message box, sub-plugin, user list, map list and popup alarm
                // callbacks.
                ASM300PluginSDK.ASM300PluginService.setCallbackGetAvailableCameras(
                    new ASM300PluginSDK.ASM300PluginService.callbackGetAvailableCameras(GetAvailableCameras));
                ASM300PluginSDK.ASM300PluginService.setCallbackGetAvailableCommands(
                    new ASM300PluginSDK.ASM300PluginService.callbackGetAvailableCommands(GetAvailableCommands));
                ASM300PluginSDK.ASM300PluginService.setCallbackGetAvailableOptions(
                    new ASM300PluginSDK.ASM300PluginService.callbackGetAvailableOptions(GetAvailableOptions));
                ASM300PluginSDK.ASM300PluginService.setCallbackNotifySetting(
                    new ASM300PluginSDK.ASM300PluginService.callbackNotifySetting(NotifySetting));
                ASM300PluginSDK.ASM300PluginService.setCallbackGetDisplayMagnification(
                    new ASM300PluginSDK.ASM300PluginService.callbackGetDisplayMagnification(GetDisplayMagnification));
                ASM300PluginSDK.ASM300PluginService.setCallbackGetImage(
                    new ASM300PluginSDK.ASM300PluginService.callbackGetImage(GetImage));
                ASM300PluginSDK.ASM300PluginService.setCallbackLive(
                    new ASM300PluginSDK.ASM300PluginService.callbackLive(Plugin_Live));
                ASM300PluginSDK.ASM300PluginService.setCallbackPlay(
                    new ASM300PluginSDK.ASM300PluginService.callbackPlay(Plugin_Play));
                ASM300PluginSDK.ASM300PluginService.setCallbackMessageBox(
                    new ASM300PluginSDK.ASM300PluginService.callbackMessageBox(Plugin_MessageBox));
                ASM300PluginSDK.ASM300PluginService.setCallbackRunSubPlugin(
                    new ASM300PluginSDK.ASM300PluginService.callbackRunSubPlugin(Plugin_RunSubPlugin));
                ASM300PluginSDK.ASM300PluginService.setCallbackGetUserList(
                    new ASM300PluginSDK.ASM300PluginService.callbackGetUserList(Plugin_GetUserList));
                ASM300PluginSDK.ASM300PluginService.setCallbackGetAvailableMapList(
                    new ASM300PluginSDK.ASM300PluginService.callbackGetAvailableMapList(Plugin_GetAvailableMapList));
                ASM300PluginSDK.ASM300PluginService.setCallbackPopupAlarm(
                    new ASM300PluginSDK.ASM300PluginService.callbackPopupAlarm(Plugin_PopupAlarm));
                ASM300PluginSDK.ASM300PluginService.setCallbackGetCameraLicense(
                    new ASM300PluginSDK.ASM300PluginService.callbackGetCameraLicense(GetCameraLicense));

                // When _asLogic is null, AfterLogOn, the health check and the failover start are
                // all skipped, but the rest of the build still runs.
                if (_asLogic != null)
                {
                    // [コメント]例外は_asLogicでキャッチするため、ここではキャッチしない。
                    _asLogic.AfterLogOn(); // 画面表示前に実行しないと、ASマネージャの設定が初めに入ったままになる

                    //======================================
                    // ヘルスチェック開始                 //
                    //======================================
                    // ヘルスチェックの開始は設定の取得よりも後に行うこと。
                    Logic.Equipments.Common.HealthCheckManager.Instance.StartHealthCheck();

                    //======================================
                    // フェイルオーバ開始                               //
                    //======================================
                    // フェイルオーバの開始は設定の取得よりも後、及び、ヘルスチェックの開始よりも後に行うこと。
                    Logic.Equipments.Common.FailOverManager.Instance.Start();

                }
                // In both branches the alarm names are set after AfterLogOn.
                SetAiVmdAlarmName();

                FW.APLogLib.APLog.Print(mb.ReflectedType.Name + "." + mb.Name, FW.APLogLib.APLog.LogLevel.DUMMY, "コントロール生成");

                // The flyout is created before the system, live and map menu controllers because
                // each one takes it in its constructor. The live, alarm and map controllers get
                // Init right after construction; SystemMenuControl gets none here.
                _menuFlyout = new Flyouts.MenuFlyoutWindow(this, false);
                _systemMenuControl = new Controllers.SystemMenuControl(this, _menuFlyout);
                _liveMenuControl = new Controllers.LiveMenuControl(this, _menuFlyout);
                _liveMenuControl.Init();
                _liveMonitorAlarmEventControl = new Controllers.LiveMonitorAlarmEventControl(this, 0);
                _liveMonitorAlarmEventControl.Init();
                _mapMenuControl = new Controllers.MapMenuControl(this, _menuFlyout);
                _mapMenuControl.Init();

                // The operation tab is added to the master tab control and selected. Its search
                // button shares SearchButton_Click with the flyout's search button.
                opeItem = new TabItems.OperationTabItem();
                Tab_Dragablez.Items.Add(opeItem);
                opeItem.IsSelected = true;

                opeItem.OperationTabItemContent.SearchButton.Click += new System.Windows.RoutedEventHandler(SearchButton_Click);
                opeItem.OperationTabItemContent.SearchListView.ItemMouseDown += new System.Windows.RoutedEventHandler(SearchListView_ItemMouseDown);
                // UpdateLayout runs a synchronous layout pass before the content's _commonData is
                // handed to AlarmEventControl.
                opeItem.UpdateLayout();

                _alarmEventControl = new Controllers.AlarmEventControl(this, opeItem.OperationTabItemContent._commonData);
                // Any nonzero TabFixedSetting in the registry makes tabs windowable. Zero sets
                // _isTabWindowable to false, which later causes saved child-window tabs to be
                // merged into the master window.
                _isTabWindowable = (Assistants.RegistryAssistant.Instance.TabFixedSetting != 0);

                // The application's main window is cast to MasterWindow to make the event, remote
                // object and plugin WCF connections; the cast throws if the main window is of
                // another type.
                var masterWindow = (MasterWindow)Application.Current.MainWindow;
                masterWindow.EventConnect();
                masterWindow.RemoteObjectConnect();
                masterWindow.AsmPluginWcfObjectCreate();

                //for 拡大モード
                Logic.Equipments.Common.VisibilityEnhancementEventManager.Instance.ConnectImageEnhancemnetEventHandler(new EventHandler<Logic.Equipments.VisibilityEnhancementEventArgs>(TabItems.ItemContents.VisibilityEnhancementControl.Instance.VisibilityEnhancementEventHandler));

                // The four event managers get handlers from the operation content's common control
                // only when the content and its commonControl exist; otherwise those events get no
                // handler here.
                if (opeItem != null)
                {
                    if (opeItem.OperationTabItemContent != null && opeItem.OperationTabItemContent.commonControl != null)
                    {

                        Logic.Equipments.Common.AlarmDeleteEventManager.Instance
                                .ConnectAlarmDeleteEventHandler(new EventHandler<Logic.Equipments.AlarmDeleteEventArgs>(opeItem.OperationTabItemContent.commonControl.AlarmDeleteEventHandler));

                        Logic.Equipments.Common.FaceTrackEventManager.Instance
                                .ConnectFaceTrackEventHandler(new EventHandler<Logic.Equipments.FaceTrackEventArgs>(opeItem.OperationTabItemContent.commonControl.FaceTrackEventHandler));

                        Logic.Equipments.Common.ReturnEventManager.Instance
                                .ConnectReturnEventHandler(new EventHandler<Logic.Equipments.ReturnEventArgs>(opeItem.OperationTabItemContent.commonControl.ReturnEventHandler));

                        Logic.Equipments.Common.PcMorRectEditEventManager.Instance
                            .ConnectGetSnapShotEventHandler(new EventHandler<Logic.Equipments.GetSnapShotEventArgs>(opeItem.OperationTabItemContent.commonControl.GetSnapShotEventHandler));

                    }
                }

                // The expiration timer starts from the current time and shares the operation
                // content's _commonData with the alarm event control.
                _expirationTimer = new Timer.ExpirationTimer(this, opeItem.OperationTabItemContent._commonData);
                _expirationTimer.ExpirationStart(DateTime.Now);

                _performanceCheckTimer = new Timer.PerformanceCheckTimer(this);
                _performanceCheckTimer.StartTimer();

                // ApplicationIdle priority defers the insert until the dispatcher has run its
                // higher-priority work, so the operation tab and the tabs restored below are
                // already in the control when the hidden item is added and selected. An exception
                // is only logged, because nothing waits on this action.
                opeItem.Dispatcher.BeginInvoke(new Action(
                    () =>
                {
                    // [重要]空のDragablzItemをタブの先頭に挿入することでフォーカスをDragablzItemにし、削除をショートカットキーでも可能にする。
                    // [重要]操作タブを先頭にすると、アカウント切替えでタブ削除時に自身の操作で消そうとしたタブ以外も削除されてしまう。
                    try
                    {
                        // The item is zero-sized, collapsed, disabled and not hit-testable, so it
                        // can neither be seen nor clicked while it still holds the selection.
                        Tab_Dragablez.Items.Add(new Dragablz.DragablzItem()
                        {
                            Visibility = Visibility.Collapsed,
                            IsEnabled = false,
                            IsHitTestVisible = false,
                            Width = 0,
                            Height = 0,
                            IsSelected = true,
                        });
                    }
                    catch (Exception ex)
                    {
                        FW.APLogLib.APLog.PrintEx(mb.ReflectedType.Name + "." + mb.Name, FW.APLogLib.APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }
                ), System.Windows.Threading.DispatcherPriority.ApplicationIdle);

                // ステータス復元
                if (_state != null)
                {
                    // タブ固定解除設定が、個別ウィンドウに対応していない場合は、メインウィンドウと個別ウィンドウのステータスをマージする
                    if (((int)FW.Common.ConstantManager.Lineup != 290) &&
                        (_isTabWindowable == false) &&
                        _state.ChildWindows != null &&
                        _state.ChildWindows.Count > 0)
                    {
                        // The merge happens only when the lineup is not 290, tabs may not be
                        // detached, and at least one child window was saved. The child tabs are
                        // joined into the master window's list, and that list is then reordered by
                        // ChangeTheOrderOfTabsToASM.
                        _state = Assistants.WindowStateAssistant.JoinChildWindowTabsToMasterWindow(_state);
                        _state.MasterWindowInfo.Tabs =
                            Assistants.WindowStateAssistant.ChangeTheOrderOfTabsToASM(_state.MasterWindowInfo.Tabs);
                    }

                    FW.APLogLib.APLog.Print(mb.ReflectedType.Name + "." + mb.Name, FW.APLogLib.APLog.LogLevel.DUMMY, "マスター画面構築");

                    // マスター画面構築
                    if (_state.MasterWindowInfo != null)
                    {
                        // Each saved tab is rebuilt in saved order through SetTabItems, using the
                        // master window's current fullscreen mode.
                        foreach (Assistants.TabStateInfo tab in _state.MasterWindowInfo.Tabs)
                        {
                            if (!string.IsNullOrEmpty(tab.Plugin))
                            {
                                // A plugin tab's TabId is recomputed as the plugin's index in the
                                // add-on list loaded now. Example: with add-ons A, B and C, a tab
                                // for C gets 2, and a name missing from the list gets -1.
                                tab.TabId = FW.Common.AddOnManager.Instance.Name.IndexOf(tab.Plugin);
                            }

                            SetTabItems(Tab_Dragablez.Items, tab, IsFullscreenMode, false);
                        }
                    }

                    FW.APLogLib.APLog.Print(mb.ReflectedType.Name + "." + mb.Name, FW.APLogLib.APLog.LogLevel.DUMMY, "子画面構築");

                    // 子画面をタブごとに復元
                    foreach (Assistants.WindowStateInfo info in (System.Collections.Generic.IEnumerable<Assistants.WindowStateInfo>)_state.ChildWindows ?? new Assistants.WindowStateInfo[0])
                    {
                        // A null ChildWindows list is replaced by an empty array, so no child
                        // windows are rebuilt. Each saved window's tabs are first built into this
                        // temporary control, which is never shown, so a child window is created
                        // only when at least one tab was produced.
                        Dragablz.TabablzControl tabControl = new Dragablz.TabablzControl();

                        foreach (Assistants.TabStateInfo tab in info.Tabs)
                        {
                            if (!string.IsNullOrEmpty(tab.Plugin))
                            {
                                tab.TabId = FW.Common.AddOnManager.Instance.Name.IndexOf(tab.Plugin);
                            }

                            SetTabItems(tabControl.Items, tab, info.FullscreenMode, false);
                        }

                        // 個別ウインドウに復元するタブがある場合
                        if (tabControl.Items.Count > 0)
                        {
                            // The saved scale feeds both constructor arguments and ChangeScale.
                            // Tag takes the current _tagCount, which is then incremented, so each
                            // restored child gets a distinct tag.
                            ChildWindow child = new ChildWindow(info.Scale, info.Scale);
                            child.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
                            child.ChangeScale(info.Scale);
                            child.Top = info.Top;
                            child.Left = info.Left;
                            child.Width = info.Width;
                            child.Height = info.Height;
                            child.Tag = _tagCount++;
                            child.TempFullscreenMode = info.FullscreenMode;

                            // 作成した個別ウインドウに復元する子画面のタブを付け替える
                            while (tabControl.Items.Count > 0)
                            {
                                // Each item is removed from the temporary control before it is
                                // added to the child, because a WPF element can have only one
                                // logical parent. Taking index 0 until the control is empty keeps
                                // the saved order.
                                object item = tabControl.Items[0];
                                tabControl.Items.RemoveAt(0);
                                child.Tab_Dragablez.Items.Add(item);
                            }

                            // The saved state is applied only after Show, cast from the stored
                            // integer to WindowState.
                            child.Show();

                            // 個別ウインドウの状態は、最大化/最小化/標準のいずれかを設定する
                            child.WindowState = (WindowState)info.WindowStatus;
                        }
                    }

                    // 顔検索モニター復元
                    if (FW.Common.ConstantManager.OptionList.Contains(FW.Common.LicenceKeyManage.OptionFunction.FaceSearch) &&
                        FW.Account.PermissionController.Instance.QueryCommandCategory("faceOperation") &&
                        _state.FaceWindowInfo != null)
                    {
                        // The face monitor is restored only when the FaceSearch option is
                        // licensed, the user holds the faceOperation permission, and face window
                        // info was saved. FM_Show is called first, then the saved state and bounds
                        // are applied to FaceMonitor.
                        FW.APLogLib.APLog.Print(mb.ReflectedType.Name + "." + mb.Name, FW.APLogLib.APLog.LogLevel.DUMMY, "顔検索モニター表示");

                        opeItem.OperationTabItemContent.FM_Show();
                        opeItem.OperationTabItemContent.FaceMonitor.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
                        opeItem.OperationTabItemContent.FaceMonitor.WindowState = (System.Windows.WindowState)_state.FaceWindowInfo.WindowStatus;
                        opeItem.OperationTabItemContent.FaceMonitor.Top = _state.FaceWindowInfo.Top;
                        opeItem.OperationTabItemContent.FaceMonitor.Left = _state.FaceWindowInfo.Left;
                        opeItem.OperationTabItemContent.FaceMonitor.Width = _state.FaceWindowInfo.Width;
                        opeItem.OperationTabItemContent.FaceMonitor.Height = _state.FaceWindowInfo.Height;
                    }

                    // レポーティングウィンドウ復元
                    if (FW.Common.ConstantManager.OptionList.Contains(FW.Common.LicenceKeyManage.OptionFunction.ASXReport) &&
                        _state.ReportingWindowInfo != null)
                    {
                        FW.APLogLib.APLog.Print(mb.ReflectedType.Name + "." + mb.Name, FW.APLogLib.APLog.LogLevel.DUMMY, "レポーティング表示");

                        // The reporting window is opened by calling the content's button handler
                        // directly with a null sender and null args. Its position is set at once,
                        // while its state and size are deferred to the dispatcher below.
                        opeItem.OperationTabItemContent.reportingButton_Click(null, null);
                        opeItem.OperationTabItemContent.ReportingWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
                        opeItem.OperationTabItemContent.ReportingWindow.Top = _state.ReportingWindowInfo.Top;
                        opeItem.OperationTabItemContent.ReportingWindow.Left = _state.ReportingWindowInfo.Left;

                        // サイズ変更がウィンドウ表示後（非同期）にウィンドウサイズが再定義されるので
                        // Dispatcherの非同期タスクにウィンドウサイズ変更を追加
                        // DispatherPriorty.Renderで修復できない場合は.Backgroundまで下げて試行する
                        opeItem.OperationTabItemContent.ReportingWindow.Dispatcher.BeginInvoke(new Action(
                            () =>
                            {
                                try
                                {
                                    // The state is applied before the width and height in the
                                    // deferred action.
                                    opeItem.OperationTabItemContent.ReportingWindow.WindowState = (System.Windows.WindowState)_state.ReportingWindowInfo.WindowStatus;
                                    opeItem.OperationTabItemContent.ReportingWindow.Width = _state.ReportingWindowInfo.Width;
                                    opeItem.OperationTabItemContent.ReportingWindow.Height = _state.ReportingWindowInfo.Height;
                                }
                                catch (Exception ex)
                                {
                                    FW.APLogLib.APLog.PrintEx(mb.ReflectedType.Name + "." + mb.Name, FW.APLogLib.APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                                }
                            }
                        ), System.Windows.Threading.DispatcherPriority.Render);
                    }
                }

                FW.APLogLib.APLog.Print(mb.ReflectedType.Name + "." + mb.Name, FW.APLogLib.APLog.LogLevel.DUMMY, "イベント登録");

                // In this branch the flyout events are attached only after all tabs and windows
                // are restored. As in the other branch, the slider is set before
                // ValueChangeCompleted is attached.
                _menuFlyout.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(MenuFlyout_IsVisibleChanged);
                
                // ステータス復元
                if (_state != null)
                {
                    _menuFlyout.ScallingFlyout.ScaleSlider.Value = _state.MasterWindowInfo.Scale * 100;
                }
                
                _menuFlyout.ScallingFlyout.ScaleSlider.ValueChangeCompleted +=
                    new System.Windows.RoutedEventHandler(ScaleSlider_ValueChangeCompleted);

                // Search, live, map, full screen and logout are wired only in this branch, and all
                // of them use the handlers defined below. SetAutoLogoff follows the wiring.
                _menuFlyout.SearchButton.Click += new System.Windows.RoutedEventHandler(SearchButton_Click);
                _menuFlyout.LiveWindowButton.Click += new System.Windows.RoutedEventHandler(LiveTabButton_Click);
                _menuFlyout.MapWindowButton.Click += new System.Windows.RoutedEventHandler(MapTabButton_Click);
                _menuFlyout.FullScreenButton.Click += new System.Windows.RoutedEventHandler(FullScreenButton_Click);

                _menuFlyout.LogoutButton.Click += new System.Windows.RoutedEventHandler(LogoutButton_Click);
                _menuFlyout.SetupButton.Click += new System.Windows.RoutedEventHandler(SettingTabButton_Click);
                _menuFlyout.HelpButton.Click += new System.Windows.RoutedEventHandler(HelpButton_Click);
                SetAutoLogoff();

                // タブ固定解除設定がONなら最初に表示したいタブを選択状態にする。
                Logic.DataModel.OperationDataModel.UserDataModel user = null;
                // The logged-on user's record is read by UserSeq into user. The operation tab is
                // reselected only when StartMonitorStatus is 1 and StartMonitorSequence is
                // nonzero.
                Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetUserInfo(FW.Account.PermissionController.Instance.LogOnUserInfo.UserSeq,
                                                                              ref user);

                // モニタ表示開始シーケンス
                if (user.StartMonitorStatus == 1)
                {
                    if (user.StartMonitorSequence != 0)
                    {
                        opeItem.IsSelected = true;
                    }
                }

                _pcAutoRebootTimer = new Timer.PcAutoRebootTimer(this);

                //CALのチェックの制御用タイマー作成。
                if (FW.Common.LicenceKeyManage.Instance.RegistKeyInfoMainRegisted.Category == 5/*CAL*/)
                {
                    //【初回起動の際は、driveに入っているCALがASMのキーとして登録されているか判定を行う]
                    FW.APLogLib.APLog.Print(mb.ReflectedType.Name + "." + mb.Name, FW.APLogLib.APLog.LogLevel.DUMMY, "CAL Timer start.");
                    // A System.Threading.Timer built with only a callback does not fire until
                    // Change sets its due time and period; CalTimer_Tick then runs on a
                    // thread-pool thread, not the UI thread. CheckInterval is in seconds, so a
                    // value of 60 gives 60000 ms for both the first delay and the period.
                    _calTimer = new System.Threading.Timer(CalTimer_Tick);
                    _calTimer?.Change(Logic.Setting.ConcurrentAccessLicenseManager.Instance.GetValue("CheckInterval") * 1000,
                                      Logic.Setting.ConcurrentAccessLicenseManager.Instance.GetValue("CheckInterval") * 1000);//ms
                }
            }

            //　ウィンドウステータスのXMLファイルを書き込む為のタイマー
            _windowStateWriteTimer = new System.Windows.Threading.DispatcherTimer();
            // Both branches start this DispatcherTimer, so WindowStateWriteTimer_Tick runs on the
            // UI thread every 500 ms.
            _windowStateWriteTimer.Interval = new TimeSpan(/*days*/0,/*hours*/0,/*minutes*/0,/*seconds*/0,/*milliseconds:*/500);// 0.50秒間隔とする。
            _windowStateWriteTimer.Tick += new EventHandler(WindowStateWriteTimer_Tick);
            _windowStateWriteTimer.Start();

            //#V6.0.0.A No.29改修
            if (FW.Common.ConstantManager.Instance.CheckKey("LoginWindowFixedMode") &&
                (FW.Common.ConstantManager.Instance.GetAsInt("LoginWindowFixedMode") == 1))
            {
                // When the LoginWindowFixedMode key exists and equals 1, the saved master scale,
                // bounds and state are applied at Render priority. The state is forced to Normal
                // before the saved value is set, so a saved Maximized or Minimized value is always
                // an actual change of state.
                this.Dispatcher.BeginInvoke(new Action(
                                                    () =>
                                                    {
                                                        try
                                                        {
                                                            ChangeScale(_state.MasterWindowInfo.Scale);
                                                            WindowStartupLocation = WindowStartupLocation.Manual;
                                                            Top = _state.MasterWindowInfo.Top;
                                                            Left = _state.MasterWindowInfo.Left;
                                                            Width = _state.MasterWindowInfo.Width;
                                                            Height = _state.MasterWindowInfo.Height;
                                                            WindowState = WindowState.Normal;
                                                            WindowState = (WindowState)_state.MasterWindowInfo.WindowStatus;
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            FW.APLogLib.APLog.PrintEx(mb.ReflectedType.Name + "." + mb.Name, FW.APLogLib.APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                                                        }
                                                    }
                                                    ), System.Windows.Threading.DispatcherPriority.Render);
            }
            FW.APLogLib.APLog.Print(mb.ReflectedType.Name + "." + mb.Name, FW.APLogLib.APLog.LogLevel.DUMMY, "End");

        }

        #region メニュー(フライアウト)のボタン

        /// <summary>
        /// タブを表示する。表示中(子ウィンドウに切り離したものを含む)なら選択し、なければ作る。
        /// </summary>
        /// <param name="tabType">タブの型</param>
        /// <param name="shown">表示中のタブ(なければ null)</param>
        private void ShowTab(Type tabType, System.Windows.Controls.TabItem shown)
        {
            // Window.GetWindow returns null for a tab that is not hosted in any window, so a
            // removed tab falls through to creating a new one. A tab that is found is selected
            // after its own window, master or child, is activated. A new tab always goes into the
            // master tab control, selected, with TabId 1 and not fullscreen.
            Window owner = (shown != null) ? Window.GetWindow(shown) : null;
            if (owner != null)
            {
                owner.Activate();
                shown.IsSelected = true;
                return;
            }
            SetTabItems(Tab_Dragablez.Items, new Assistants.TabStateInfo { Tab = tabType.ToString(), IsSelected = true, TabId = 1 }, false, false);
        }

        /// <summary>
        /// 設定タブを作る(選択はしない)
        /// </summary>
        private void SettingTabCreate()
        {
            // This uses the same construction as ShowTab but leaves the tab unselected, so the
            // current tab keeps the selection.
            SetTabItems(Tab_Dragablez.Items, new Assistants.TabStateInfo { Tab = typeof(TabItems.SettingTabItem).ToString(), IsSelected = false, TabId = 1 }, false, false);
        }

        /// <summary>
        /// メニューボタン: メニュー(フライアウト)を開く
        /// </summary>
        private void MenuButton_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens when no flyout was created.
            _menuFlyout?.Show();
        }

        /// <summary>
        /// 表示倍率スライダ(%)の変更確定: 画面全体の倍率を変える
        /// </summary>
        private void ScaleSlider_ValueChangeCompleted(object sender, RoutedEventArgs e)
        {
            // The slider is in percent, so a value of 150 becomes a scale of 1.5.
            ChangeScale(_menuFlyout.ScallingFlyout.ScaleSlider.Value / 100d);
        }

        /// <summary>
        /// Live: ライブタブ(1 画面目)
        /// </summary>
        private void LiveTabButton_Click(object sender, RoutedEventArgs e)
        {
            _menuFlyout?.Close();
            // Only the first live tab is checked; if _live1TabItem is null or not hosted in any
            // window, a new live tab is created.
            ShowTab(typeof(TabItems.LiveTabItem), _live1TabItem);
        }

        /// <summary>
        /// Map: マップタブ(アラーム発生時にも呼ばれる)
        /// </summary>
        public void MapTabButton_Click(object sender, RoutedEventArgs e)
        {
            _menuFlyout?.Close();
            // The map tab counts as shown only while MapContent.IsMapShown is true; otherwise a
            // new map tab is created even if _mapTabItem is set.
            ShowTab(typeof(TabItems.MapTabItem), TabItems.ItemContents.MapContent.IsMapShown ? _mapTabItem : null);
        }

        /// <summary>
        /// Search: 検索タブ
        /// </summary>
        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            _menuFlyout?.Close();
            // Search follows the same rule, using SearchContent.IsSearchShown to decide whether
            // _searchTabItem is passed on.
            ShowTab(typeof(TabItems.SearchTabItem), TabItems.ItemContents.SearchContent.IsSearchShown ? _searchTabItem : null);
        }

        /// <summary>
        /// Setup: 設定タブ
        /// </summary>
        private void SettingTabButton_Click(object sender, RoutedEventArgs e)
        {
            _menuFlyout?.Close();
            System.Windows.Controls.TabItem shown = null;
            // The settings tab is found by scanning the tab control of every open MasterWindow and
            // ChildWindow; other window types are skipped. When several SettingTabItems exist, the
            // last one found wins, and when none exists, ShowTab creates one.
            foreach (Window window in Application.Current.Windows)
            {
                Dragablz.TabablzControl tabs = (window as MasterWindow)?.Tab_Dragablez ?? (window as ChildWindow)?.Tab_Dragablez;
                if (tabs == null)
                {
                    continue;
                }
                foreach (object item in tabs.Items)
                {
                    if (item is TabItems.SettingTabItem)
                    {
                        shown = (System.Windows.Controls.TabItem)item;
                    }
                }
            }
            ShowTab(typeof(TabItems.SettingTabItem), shown);
        }

        /// <summary>
        /// Full Screen: 全画面表示の切替
        /// </summary>
        public void FullScreenButton_Click(object sender, RoutedEventArgs e)
        {
            _menuFlyout?.Close();
            // Toggles against the current IsFullscreenMode and passes CallControls.PC as the
            // caller of the change.
            SetFullscreenMode(!IsFullscreenMode, FW.Common.ConstantManager.CallControls.PC);
        }

        /// <summary>
        /// Logout: ログオフ(自動ログオフと同じく、運用画面を作り直してログイン画面へ戻る)
        /// </summary>
        private void LogoutButton_Click(object sender, RoutedEventArgs e)
        {
            _menuFlyout?.Close();
            // _frmClosingFlg is set before DialogResult and Close, so it is already true once
            // closing begins. Setting DialogResult to true makes the ShowDialog call that opened
            // this window return true.
            _frmClosingFlg = true;
            this.DialogResult = true;
            this.Close();
        }

        #endregion
    }
}
