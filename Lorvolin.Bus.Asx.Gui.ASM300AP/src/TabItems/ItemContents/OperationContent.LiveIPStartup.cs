/*
 * Brings up the external liveIP child processes that an operation tab hosts inside its window,
 * wires them into the tab's controllers, and fills the side trees and notifications around them.
 * CreateLiveIPAny picks a tab group id (0 for OPE, 1 to 4 for a LIVE slot claimed in LiveIpIndex,
 * 5 for PLUGIN), starts a new LiveIpProcessAssistant and records each child process in
 * _commonData. WaitLiveIP runs the wait step of the assistant already held in _liveIP_Assist and
 * initializes the full set of controllers, while SetTree loads equipment and rebuilds the trees.
 * All three return early when the tab is not shown, re-post themselves to the UI dispatcher when
 * called from another thread, and run their work at once or, when the control has no window yet,
 * later through the dispatcher. The last two methods push visibility-enhancement text to liveIP
 * and mirror AV composite MD frame state into menu flags and registry data.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shell;
using System.Windows.Threading;
using ASM300PluginSDK;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using static Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage;
using Lorvolin.Bus.Asx.FW.Exceptions;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Timer;
using Lorvolin.Bus.Asx.Logic;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.Setting;
using Thickness = System.Windows.Thickness;
using Control = System.Windows.Controls.Control;
using ListView = System.Windows.Controls.ListView;
using ProgressBar = System.Windows.Controls.ProgressBar;
using Size = System.Drawing.Size;
using ComboBox = System.Windows.Controls.ComboBox;
using ContextMenu = System.Windows.Controls.ContextMenu;
using Grid = System.Windows.Controls.Grid;

#endregion

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// メインの操作画面タブの設定部分
    /// </summary>
    public partial class OperationContent : Border, IDisposable
    {

        /// <summary>
        /// liveIPを表示する
        /// </summary>
        /// <param name="tabName">タブ名</param>
        /// <param name="reboot">再起動状態復帰功罪</param>
        /// <param name="tabId">タブ番号</param>
        public void WaitLiveIP(TabNameType tabName, bool reboot, int tabId, bool clear = true)
        {
            // Nothing is done for a tab that is no longer shown; this check comes before the
            // thread check, so a worker-thread call for a closed tab is dropped without being
            // queued.
            if (!IsShown)
            {
                APLog.Print("DEBUG", APLog.LogLevel.INFO, "RebootChildControl Tab closed.");
                return;
            }

            // 他スレッドからのアクセスチェック
            if (!this.Dispatcher.CheckAccess())
            {
                // Re-posts the same call to the UI thread and returns; the queued call always
                // passes clear as false, and the IsShown check runs again when it executes.
                this.Dispatcher.BeginInvoke(new DelegateWaitLiveIP(WaitLiveIP),
                    tabName, reboot, tabId, false);
                return;
            }

            APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "Start");

            // The work depends on fields rather than the parameters: a negative _tabGrpId or an
            // empty _tabNameTem means no tab group was set up, so only the Start and End log lines
            // are written.
            if (_tabGrpId >= 0 && _tabNameTem != string.Empty)
            {
                // Built as a delegate so it can run now or later through the dispatcher; it reads
                // _tabGrpId, _tabNameTem and _liveIP_Assist at the moment it runs, not when it is
                // built.
                Action execute = new Action(
                    () =>
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "Start");

                        // The handle lookup, the wait step of the assistant, the life-check timer
                        // and every controller Init share one try block, so the first exception
                        // skips all later initialization in it and goes to the slot release below.
                        try
                        {
                            // 親ウィンドウのハンドルを渡す
                            IntPtr tmpHandle = ((HwndSource)PresentationSource.FromVisual(
                                Window.GetWindow(this))).Handle;

                            // liveIP の作成
                            _liveIP_Assist?.WaitLiveIP(tmpHandle, _maxScreen,
                                _tabNameTem, _tabGrpId, this
                                , reboot);

                            // IVS ログ取得関連クラス
                            _liveIpLifeCheckTimer = new LiveIpLifeCheckTimer(30, this
                                                                              , _commonData);
                            // A new LiveIpLifeCheckTimer is assigned to the field and started on
                            // every pass through here, using this content and the shared
                            // _commonData.
                            _liveIpLifeCheckTimer.Start();

                            // DataContext is expected to be an AsmWindowViewModel; its ScaleX is
                            // sent to liveIP as the display scale.
                            var vm = this.DataContext as AsmWindowViewModel;
                            _liveIP_Assist?.WcfCtl?.SetDisplayScaleNty(vm.ScaleX);
                            // m_IP is reset to 0 and used as the running index into the parallel
                            // arrays appWin, appProc and _IPLifeCheck, so entry i of each
                            // describes the same child process; after the loop it equals the
                            // number of processes recorded.
                            _commonData.m_IP = 0;
                            foreach (Process stProccessInfo in _liveIP_Assist?.LiveIP)
                            {
                                //ハンドル取得
                                _commonData.appWin[_commonData.m_IP] = stProccessInfo.MainWindowHandle;
                                // プロセス情報
                                _commonData.appProc[_commonData.m_IP] = stProccessInfo;
                                // Each recorded process starts with a life-check value of 1.
                                _commonData._IPLifeCheck[_commonData.m_IP] = 1;
                                   _commonData.m_IP++;
                            }

                            // The system menu init is skipped when the main window of the
                            // application is not a MasterWindow.
                            var View = Application.Current.MainWindow as MasterWindow;
                            if (View != null)
                            {
                                // The system menu gets the display control of the main window's
                                // operation tab item rather than this content's own, together with
                                // the camera, HDD, SD and MOR controls of this content.
                                View.systemMenuControl.Init(LiveIPAssist, reboot, this,
                                    View.OpeItem.OperationTabItemContent.displayControl,
                                    cameraControl, hddControl, sdControl,morControl);
                            }

                            // Tabgrpidをcommondataに受け渡す
                            _commonData.TabId = _tabGrpId;

                            // 共通制御initialize
                            _commonControl.Init(LiveIPAssist, reboot, 0, 0, 0);
                            //表示制御initialize
                            _displayControl.Init(this, LiveIPAssist, reboot);
                            //カメラ切り替え制御initialize
                            _cameraControl.Init(this, LiveIPAssist, reboot);
                            //HDD切り替え制御initialize
                            _hddControl.Init(this, LiveIPAssist, _isTimeline, reboot);
                            //SD切り替え制御initialize
                            _sdControl.Init(this, LiveIPAssist, reboot);
                            //視認性向上
                            _visibilityEnhancementControl.Init(this, LiveIPAssist, reboot);


                            //TCode
                            _cu950Control.Init(this, LiveIPAssist, reboot);

                            //MOR
                            _morControl.Init(this, LiveIPAssist, reboot);

                            //記録モードタブの吹き出しからHDD起動要求
                            View.AlarmEventControl.InitializedHddSleepInfo(_hddControl);
                            // Only on the ASM290 lineup, liveIP is told at startup to make the
                            // thumbnail display visible through the context menu notification.
                            if (ConstantManager.Lineup == ConstantManager.LineupValue.ASM290)
                            {
                                //起動時はサムネ表示を変更する
                                LiveIPAssist?.WcfCtl?.SetContextMenuNty(
                                    SvSetContextMenuNtyData.ContextMenuType.ThumbNailDisplayVisible);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure in the setup above is only logged; the delegate carries on
                            // to the layout step below instead of returning.
                            APLog.PrintEx("ASM300", APLog.LogLevel.INFO,
                                "Error : " + ex);
                            // CreateLiveIPAny sets slot tabId (or cnt - 1), which is one lower
                            // than _tabGrpId, and only LIVE tabs hold a slot.
                            if (_tabName == TabNameType.LIVE && _tabGrpId > 0)
                            {
                                // Freeing the slot lets a later CreateLiveIPAny with tabId below 0
                                // pick it again. Example: a LIVE tab with _tabGrpId 3 clears
                                // LiveIpIndex entry 2.
                                LiveIpIndex.Set(_tabGrpId - 1, false);
                            }
                        }

                        // A second, separate try block, so layout, start-monitor and full-screen
                        // handling still run after the setup block failed.
                        try
                        {
                            DoEventsAssistants.DoEvents();
                            // タブが展開されている場合
                            if (GetParentTabItem(this).IsSelected)
                            {
                                // When the tab item holding this content is selected, the child
                                // windows are fitted to the current layout; otherwise each child
                                // process window is hidden by its main window handle.
                                AdjustLiveIpSize();
                            }
                            else
                            {
                                // liveIPを非表示
                                foreach (Process StProccessInfo in _liveIP_Assist?.LiveIP)
                                {
                                    _liveIP_Assist?.HideChildProcess(StProccessInfo.MainWindowHandle);
                                }
                            }

                            // Lineup-specific finishing: ASM290 pushes the visibility-enhancement
                            // text, ASM300 resets the items shown per user level only on a fresh
                            // start, and other lineups do neither.
                            switch (ConstantManager.Lineup)
                            {
                                case ConstantManager.LineupValue.ASM290:
                                    {
                                        //起動時とCL_107Notify時に視認性向上をReflectする
                                        Asm30SetVisibilityEnhancementText();
                                        break;
                                    }
                                case ConstantManager.LineupValue.ASM300:
                                    {
                                        // On a reboot recovery the GUI settings per user level are
                                        // left as they are.
                                        if (!reboot)
                                        {
                                            //権限毎のモード項表示をリセット
                                            _userLevelResourceControl.SetGuiSetting();
                                        }
                                        break;
                                    }
                            }

                            // A fresh start picks the start monitor, applies the full-screen
                            // startup rules and the initial display; a reboot recovery only
                            // re-sends the full-screen state for group 0.
                            if (!reboot)
                            {
                                // The HS start monitor is used only when the registry operation
                                // data has HsMode 1 and the constants set either HSMode or
                                // RemoteReset to 1; any other combination uses the normal start
                                // monitor.
                                if ((1 == RegistryAssistant.Instance.OpeData.HsMode) &&
                                    (1 == ConstantManager.Instance.GetAsInt("HSMode") || 1 == ConstantManager.Instance.GetAsInt("RemoteReset")))
                                {
                                    HSBCStartMonitor();
                                }
                                else
                                {
                                    SetStartMonitor();
                                }
                                // Forced full-screen start applies only to group 0 when the
                                // registry start mode is FullScreenStart, and only if this tab is
                                // selected at that moment.
                                if ((_tabGrpId == 0) &&
                                    (Assistants.RegistryAssistant.Instance.StartScreenMode == Assistants.RegistryAssistant.StartScreenModeType.FullScreenStart))
                                {
                                    // OPEタブなら、全画面表示で起動
                                    if (TabSelected)
                                    {
                                        ((MasterWindow)Application.Current.MainWindow).SetFullscreenMode(true);

                                        // コンテキストメニューを非表示に設定
                                        _liveIP_Assist?.WcfCtl?.FullScreenNty(1);
                                    }
                                }
                                else
                                {
                                    // OPEタブならば、前回全画面設定を参照して自動全画面表示
                                    ASMWindowState state = WindowStateAssistant.ReadWindowStateInfo();

                                    // Otherwise the saved window state decides: for group 0 a
                                    // saved FullscreenMode re-enters full screen through the same
                                    // click handler the full-screen button uses, and other groups
                                    // keep the normal window.
                                    switch (_tabGrpId)
                                    {
                                        case 0:
                                            {
                                                if (state.MasterWindowInfo.FullscreenMode)
                                                {
                                                    ((MasterWindow)Application.Current.MainWindow).FullScreenButton_Click(null, null);
                                                }
                                                break;
                                            }

                                    }
                                }

                                //初期表示なら、init.xmlに従ってdisp変更
                                SetOpeInitDisplay();
                            }
                            else
                            {
                                // On reboot only group 0 re-sends the full-screen notification,
                                // and only when the main window is already in full-screen mode.
                                switch (_tabGrpId)
                                {
                                    case 0:
                                        {
                                            if (((MasterWindow)Application.Current.MainWindow).IsFullscreenMode)
                                            {
                                                // コンテキストメニューを非表示に設定
                                                _liveIP_Assist?.WcfCtl?.FullScreenNty(1);
                                            }
                                            break;
                                        }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failures in layout or start-up display are only logged, so the
                            // reboot handling and completion steps below still run.
                            APLog.PrintEx("ASM300", APLog.LogLevel.INFO,
                                "Error : " + ex);
                        }

                        // From here on exceptions are not caught inside this delegate, and any
                        // step after one, including setting IsLiveIpCreated, is then skipped.
                        if (reboot)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "Exec Reboot");

                            // Only the OPE tab restarts the status and log timers on recovery.
                            if (TabName == TabNameType.OPE)
                            {
                                StatusTimer.Start();
                                LogTimer.Start();
                            }

                            // The liveIP layout is reset with _maxScreen by separate routines for
                            // OPE and LIVE; a PLUGIN tab gets neither.
                            if (TabName == TabNameType.OPE)
                            {
                                ResetLiveIpForOpe(_maxScreen);
                            }
                            else if (TabName == TabNameType.LIVE)
                            {
                                ResetLiveIpForLive(_maxScreen);
                            }
                        }

                        // The direct cast yields null for a null main window and throws for a main
                        // window of another type.
                        var MV = (MasterWindow)Application.Current.MainWindow;
                        // This uses the TabId property, not _tabGrpId: TabId 0 turns off extracted
                        // audio in liveIP, TabId 1 cancels an active live-monitor alarm mode, and
                        // other ids do neither.
                        if (0 == this.TabId)
                        {
                            LiveIPAssist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.audio_no);
                        }
                        else
                        {
                            if (1 == this.TabId)
                            {
                                if (Controllers.LiveMonitorAlarmEventControl.MonitaStateType.NothingState != MV.LiveMonitorAlarmEventControl.MonitaState)
                                {
                                    // アラームモード解除
                                    MV.LiveMonitorAlarmEventControl.mnuAlarmModeCancelToolStripMenuItem_Click();
                                }
                            }
                        }
                        if (MV != null)
                        {
                            // Sends a live monitor state with both arguments 0 on every pass that
                            // reaches this point.
                            MV.SendLiveMonitorState(0, 0);
                        }

                        // プログレスバーを非表示
                        if (App._client != null)
                        {
                            // The startup progress bar client, when one exists, is told to hide.
                            App._client.Operation(ProgressbarClient.Operations.Hide,
                                ProgressbarClient.ShowType.Show);
                        }
                        // LiveIpの生成完了 
                        IsLiveIpCreated = true;
                    }
                );

                // The handle lookup inside execute needs Window.GetWindow(this); with a window
                // present the work runs synchronously, otherwise it is queued at Loaded priority,
                // the window is not checked again then, and a failed handle lookup lands in the
                // first catch.
                if (Window.GetWindow(this) != null)
                {
                    execute();
                }
                else
                {
                    this.Dispatcher.BeginInvoke(execute, DispatcherPriority.Loaded, null);
                }

            }
            // Logged whether or not any work was run or queued.
            APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "End");
        }

        /// <summary>
        /// ツリーの作成を行う
        /// </summary>
        /// <param name="tabName">タブ名</param>
        /// <param name="reboot">再起動状態復帰功罪</param>
        /// <param name="tabId">タブ番号</param>
        public void SetTree(TabNameType tabName, bool reboot, int tabId, bool clear = true)
        {
            // Same guards as WaitLiveIP: a tab that is no longer shown is skipped before any
            // thread check.
            if (!IsShown)
            {
                APLog.Print("DEBUG", APLog.LogLevel.INFO, "RebootChildControl Tab closed.");
                return;
            }

            // 他スレッドからのアクセスチェック
            if (!this.Dispatcher.CheckAccess())
            {
                // Calls from other threads are re-posted with clear forced to false; tabName,
                // reboot and tabId pass through unchanged.
                this.Dispatcher.BeginInvoke(new DelegateSetTree(SetTree),
                    tabName, reboot, tabId, false);
                return;
            }

            APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "Start");

            // Trees are built only for a tab whose group id and tab name are already set;
            // otherwise only the log lines are written.
            if (_tabGrpId >= 0 && _tabNameTem != string.Empty)
            {
                Action execute = new Action(
                    () =>
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "Start");

                        try
                        {
                            // The equipment list starts as null and is filled through the ref
                            // argument by the remote database wrapper.
                            Collection<EquipmentModel> equipmentModels = null;
                           ASDBRemoteObjectWrapper.GetEquipmentInfoAllList(ref equipmentModels);

                            // The same list is also stored in Utils.EquipmentModelsList, making
                            // this equipment set reachable outside this content.
                            Utils.EquipmentModelsList = equipmentModels;

                            //つり下げたTreeの更新
                            SetDeviceTree(equipmentModels);
                            // Device and download trees are both built from this single fetch, so
                            // they show the same equipment snapshot.
                            SetDownloadTree(equipmentModels);

                            // Group and sequence trees take no equipment argument and run after
                            // the first two; an exception in any step skips the rest and is only
                            // logged.
                            SetGroupTree();
                            SetSequenceTree();
                        }
                        catch (Exception ex)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.INFO,
                                "Error : " + ex);
                        }

                        APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "End");
                    }
                );

                if (Window.GetWindow(this) != null)
                {
                    execute();
                }
                else
                {
                    // Without a window yet, the tree work is queued at Render priority rather than
                    // the Loaded priority WaitLiveIP uses.
                    this.Dispatcher.BeginInvoke(execute, DispatcherPriority.Render, null);
                }
            }

            APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "End");
        }

        /// <summary>
        /// liveIPの生成を行う
        /// </summary>
        /// <param name="tabName">タブ名</param>
        /// <param name="reboot">再起動状態復帰功罪</param>
        /// <param name="tabId">タブ番号</param>
        public void CreateLiveIPAny(TabNameType tabName, bool reboot, int tabId, int plNum, bool clear = true)
        {
            // Only the IsShown check comes before IsLiveIpCreated is cleared, so a closed tab
            // keeps its previous flag value.
            if (!IsShown)
            {
                APLog.Print("DEBUG", APLog.LogLevel.INFO, "RebootChildControl Tab closed.");
                return;
            }

            // IsLiveIpCreated is cleared right after this, before the thread check, so it reads
            // false from the call until the execute delegate finishes.
            APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "Start");

            // LiveIpの生成完了をFALSEに設定
            IsLiveIpCreated = false;

            // 他スレッドからのアクセスチェック
            if (!this.Dispatcher.CheckAccess())
            {
                // Re-posts to the UI thread with the same tab name, reboot flag, tab id and plugin
                // number but clear set to false; the flag is already false by then.
                this.Dispatcher.BeginInvoke(new Action(
                    () =>
                    {
                        this.CreateLiveIPAny(
                          tabName, reboot, tabId, plNum, false);
                    }
                ));
                return;
            }

            // ツールバーの初期化
            InitializeToolbar(tabName, SettingsType.INI, clear);

            // 最大多重モニターの情報を取得
            MaxMonitorSettingModel maxMonitorSetting = new MaxMonitorSettingModel();

            //現在の起動ユーザのユーザ情報を取得
            Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.UserDataModel user = null;
            // Looks up the logged-on user by UserSeq to choose where the maximum monitor counts
            // per tab come from.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref user);
            // Administrators with AdminFlag 1 use the stored max monitor setting; other users use
            // their own MaxMonitorInfo when the MAXMONITOR option is active, and the stored
            // setting otherwise.
            if (user.AdminFlag == 1)
            {
                // admin_flag 1 管理者ユーザーの場合、
                ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref maxMonitorSetting);
            }
            // ユーザー情報のMaxMonitorInfo
            else if (ConstantManager.OptionList.Contains(OptionFunction.MAXMONITOR))
            {
                // Op「HD_038:最大多重/OperationPC同時接続数」がアクティブの時（Initial状態でアクティブ）
                maxMonitorSetting = user.MaxMonitorInfo;
            }
            else
            {
                ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref maxMonitorSetting);
            }

            // tabNameTem stays empty for any tab name other than OPE, LIVE or PLUGIN, which later
            // skips the whole creation step.
            string tabNameTem = string.Empty;
            _tabName = tabName;
            // The plugin name is read from the add-on manager by plNum for every tab type, not
            // only for PLUGIN tabs.
            PluginTabName = Lorvolin.Bus.Asx.FW.Common.AddOnManager.Instance.Name[plNum];

            // Group ids set here: 0 for OPE, 1 to 4 for a LIVE slot, 5 for PLUGIN; a LIVE tab that
            // gets no free slot keeps whatever _tabGrpId held before.
            switch (tabName)
            {
                case TabNameType.OPE:
                    _tabGrpId = 0;
                    break;

                case TabNameType.LIVE:
                    // LIVE slot selection and layout run only when the registry allows at least
                    // one live screen and the LIVETAB option is on; otherwise _tabGrpId is not
                    // touched and the LIVE panels stay visible.
                    if (RegistryAssistant.Instance.LiveMaxScreenNumber > 0 && ConstantManager.OptionList.Contains(OptionFunction.LIVETAB))
                    {
                        // プレイタブ対応 Start
                        if (tabId < 0)
                        {
                            // プレイタブ２、プレイタブ２、プレイタブ３、プレイタブ４のいずれか空いているタブを使用する。
                            for (int cnt = 1; cnt <= 5; cnt++)
                            {
                                if (cnt > 1 && !ConstantManager.OptionList.Contains(OptionFunction.LIVETAB))
                                {
                                    break;
                                }
                                // With tabId below 0 the first free slot is searched: loop value
                                // cnt maps to slot cnt - 1 and group id cnt, each cnt reads its
                                // own maximum, and cnt 5 matches no case, stays at 0 and is never
                                // chosen.
                                int maxMonitorValue = 0;
                                switch (cnt)
                                {
                                    // タブIndex
                                    case 1:
                                        maxMonitorValue = maxMonitorSetting.LiveMonitorMax;
                                        break;
                                    case 2:
                                        maxMonitorValue = maxMonitorSetting.Live1MonitorMax;
                                        break;
                                    case 3:
                                        maxMonitorValue = maxMonitorSetting.Live2MonitorMax;
                                        break;
                                    case 4:
                                        maxMonitorValue = maxMonitorSetting.Live3MonitorMax;
                                        break;
                                }

                                // A slot is taken only if its tab allows monitors and LiveIpIndex
                                // marks it unused; the loop stops at the first match. Example:
                                // LiveMonitorMax 0, Live1MonitorMax 4 and slot 1 free give cnt 2,
                                // so slot 1 is set and _tabGrpId becomes 2.
                                if (maxMonitorValue > 0)
                                {
                                    if (!LiveIpIndex.Get(cnt - 1))
                                    {
                                        _tabGrpId = cnt;
                                        LiveIpIndex.Set(cnt - 1, true);
                                        break;
                                    }
                                }

                            }
                        }
                        else
                        {
                            if (tabId > 0 && !ConstantManager.OptionList.Contains(OptionFunction.LIVETAB))
                            {
                                return;
                            }
                            // With an explicit tabId, slot tabId is used and its maximum is read
                            // by tabId + 1; tabId values above 3 match no case, leave the maximum
                            // at 0 and return.
                            int maxMonitorValue = 0;
                            switch (tabId + 1)
                            {
                                // タブIndex
                                case 1:
                                    maxMonitorValue = maxMonitorSetting.LiveMonitorMax;
                                    break;
                                case 2:
                                    maxMonitorValue = maxMonitorSetting.Live1MonitorMax;
                                    break;
                                case 3:
                                    maxMonitorValue = maxMonitorSetting.Live2MonitorMax;
                                    break;
                                case 4:
                                    maxMonitorValue = maxMonitorSetting.Live3MonitorMax;
                                    break;
                            }

                            // Returning here leaves the toolbar initialized, IsLiveIpCreated false
                            // and no liveIP started.
                            if (maxMonitorValue <= 0)
                            {
                                return;
                            }

                            // Example: tabId 2 reads Live2MonitorMax and, if slot 2 is free,
                            // claims it and sets _tabGrpId to 3; if the slot is taken, _tabGrpId
                            // is left as it was.
                            if (!LiveIpIndex.Get(tabId))
                            {
                                _tabGrpId = tabId + 1;
                                LiveIpIndex.Set(tabId, true);
                            }
                        }
                        // プレイタブ対応 End
                        ToolBarGrid.Visibility = Visibility.Collapsed;
                        // A LIVE tab keeps only the live image area: the toolbar, the menu
                        // separator and every side expander are collapsed.
                        MenuSeparator.Visibility = Visibility.Collapsed;
                        DeviceTreeExpander.Visibility = Visibility.Collapsed;
                        QuickPlayExpanader.Visibility = Visibility.Collapsed;
                        SearchExpander.Visibility = Visibility.Collapsed;
                        DownloadExpander.Visibility = Visibility.Collapsed;
                        AlarmLogExpander.Visibility = Visibility.Collapsed;
                        HardwareErrorExpander.Visibility = Visibility.Collapsed;
                        NetworkErrorExpander.Visibility = Visibility.Collapsed;
                    }
                    break;
                // A PLUGIN tab hides the status area, toolbar and expanders; MenuPanel and
                // ControlPanel get both zero size and zero maximum size, their separators are
                // hidden, and MenuSepalator is also disabled.
                case TabNameType.PLUGIN:
                    //ステータススペース00行き
                    StatusGrid.Visibility = Visibility.Collapsed;
                    //コントロールバー00行き
                    ToolBarGrid.Visibility = Visibility.Collapsed;
                    //メニューバー00行き
                    DeviceTreeExpander.Visibility = Visibility.Collapsed;
                    QuickPlayExpanader.Visibility = Visibility.Collapsed;
                    SearchExpander.Visibility = Visibility.Collapsed;
                    DownloadExpander.Visibility = Visibility.Collapsed;
                    AlarmLogExpander.Visibility = Visibility.Collapsed;
                    HardwareErrorExpander.Visibility = Visibility.Collapsed;
                    NetworkErrorExpander.Visibility = Visibility.Collapsed;
                    MenuPanel.Width = new GridLength(0);
                    MenuPanel.MaxWidth = 0;
                    MenuPanelGrid.Visibility = Visibility.Collapsed;
                    MenuSepalator.Visibility = Visibility.Collapsed;
                    MenuSepalator.IsEnabled = false;
                    //左側ツリー部00行き
                    ControlPanel.Height = new GridLength(0);
                    ControlPanel.MaxHeight = 0;
                    ControlPanelArea.Visibility = Visibility.Collapsed;
                    ControlSepalator.Visibility = Visibility.Collapsed;

                    // Group id 5 is fixed for the plugin tab, so it never takes a LiveIpIndex
                    // slot.
                    _tabGrpId = 5;
                    break;
            }

            // The name passed to liveIP carries the group id for LIVE tabs only. Example: group 2
            // gives the LIVE display name followed by 2.
            switch (tabName)
            {
                case TabNameType.OPE:
                    tabNameTem = TabNameType.OPE.DisplayName();
                    break;

                case TabNameType.LIVE:
                    tabNameTem = TabNameType.LIVE.DisplayName() + _tabGrpId.ToString();
                    break;

                case TabNameType.PLUGIN:
                    tabNameTem = TabNameType.PLUGIN.DisplayName();
                    break;
            }

            // Live画面は最大1画面に確定。
            int maxScreen = 1;
            // maxScreen, fixed at 1 above, is used both for process creation and for the reboot
            // reset below; the delegate is built only with a group id and a non-empty name.
            if (_tabGrpId >= 0 && tabNameTem != string.Empty)
            {
                Action execute = new Action(
                    () =>
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "Start");

                        // Setup runs in one try block: exclusion control for the group, the parent
                        // handle, a fresh assistant, the child process table, the system menu and
                        // the display control; the first failure skips the rest of it.
                        try
                        {
                            //カメラ排他X,Y毎に１つ、集約排他X毎に１つ
                            ExclusionControlManage.Instance.CreateExclusionControl(_tabGrpId);

                            // 親ウィンドウのハンドルを渡す
                            IntPtr tmpHandle = ((HwndSource)PresentationSource.FromVisual(
                                Window.GetWindow(this))).Handle;
                            // A new assistant replaces any previous _liveIP_Assist on every pass,
                            // and the plugin number is passed as plNum + 1, so plNum 0 becomes 1.
                            _liveIP_Assist = new LiveIpProcessAssistant();
                            // liveIP の作成
                            _liveIP_Assist?.CreateLiveIPAny(tmpHandle,
                                maxScreen, tabNameTem, plNum + 1, this
                                , reboot);

                            // Same bookkeeping as in WaitLiveIP: m_IP indexes appWin, appProc and
                            // _IPLifeCheck together and ends at the process count.
                            _commonData.m_IP = 0;
                            foreach (Process stProccessInfo in _liveIP_Assist?.LiveIP)
                            {
                                //ハンドル取得
                                _commonData.appWin[_commonData.m_IP] = stProccessInfo.MainWindowHandle;
                                // プロセス情報
                                _commonData.appProc[_commonData.m_IP] = stProccessInfo;
                                _commonData._IPLifeCheck[_commonData.m_IP] = 1;
                                _commonData.m_IP++;
                            }

                            var View = Application.Current.MainWindow as MasterWindow;
                            if (View != null)
                            {
                                View.systemMenuControl.Init(LiveIPAssist, reboot, this,
                                    View.OpeItem.OperationTabItemContent.displayControl,
                                    cameraControl, hddControl, sdControl,morControl);
                            }

                            // Only the display control is set up here, through InitAny; the
                            // camera, HDD, SD and other controllers that WaitLiveIP initializes
                            // are not touched.
                            _commonData.TabId = _tabGrpId;
                            // Live画面は表示制御-Init以外を行わない
                            //表示制御initialize
                            _displayControl.InitAny(this, LiveIPAssist, reboot);
                        }
                        catch (Exception ex)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.INFO,
                                "Error : " + ex);
                            // The slot is released only when index _tabGrpId - 1 is in range.
                            // Example: _tabGrpId 4 needs Count of at least 4 and clears index 3.
                            if (_tabName == TabNameType.LIVE && _tabGrpId > 0 && LiveIpIndex.Count >= _tabGrpId)
                            {
                                LiveIpIndex.Set(_tabGrpId - 1, false);
                            }
                        }

                        try
                        {
                            DoEventsAssistants.DoEvents();
                            // タブが展開されている場合
                            if (GetParentTabItem(this).IsSelected)
                            {
                                // When selected, only LiveIP[0] is shown before sizing, matching
                                // maxScreen 1; an empty process list throws here and is only
                                // logged.
                                _liveIP_Assist?.ShowChildProcess(
                                    _liveIP_Assist.LiveIP[0].MainWindowHandle);
                                AdjustLiveIpSize();
                            }
                            else
                            {
                                // liveIPを非表示
                                foreach (Process StProccessInfo in _liveIP_Assist?.LiveIP)
                                {
                                    _liveIP_Assist?.HideChildProcess(StProccessInfo.MainWindowHandle);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.INFO,
                                "Error : " + ex);
                        }

                        // Reboot recovery mirrors WaitLiveIP but resets with maxScreen 1 instead
                        // of _maxScreen.
                        if (reboot)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "Exec Reboot");

                            if (TabName == TabNameType.OPE)
                            {
                                StatusTimer.Start();
                                LogTimer.Start();
                            }

                            if (TabName == TabNameType.OPE)
                            {
                                ResetLiveIpForOpe(maxScreen);
                            }
                            else if (TabName == TabNameType.LIVE)
                            {
                                ResetLiveIpForLive(maxScreen);
                            }
                        }

                        // LiveIpの生成完了 
                        IsLiveIpCreated = true;

                        // プラグイン側にタブの表示した通知
                        ASM300PluginService.NotifyClientDisplay(PluginTabName);

                        // Reached after the flag is set and the plugin side is notified with
                        // PluginTabName, both of which happen even when a try block above only
                        // logged a failure.
                        APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "End");
                    }
                );

                if (Window.GetWindow(this) != null)
                {
                    execute();
                }
                else
                {
                    // Queued at Render priority when the control has no window yet.
                    this.Dispatcher.BeginInvoke(execute, DispatcherPriority.Render, null);
                }
            }

            APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "End");
        }

        /// <summary>
        /// 視認性向上のテキスト表示をlive_ipに通知を行う
        /// </summary>
        private void Asm30SetVisibilityEnhancementText()
        {
            try
            {
                // The WCF control is captured only to hand it the action; the action itself reads
                // _liveIP_Assist.WcfCtl again when it executes.
                var w = _liveIP_Assist?.WcfCtl;
                // The display text setting and registry values are read inside the action, so they
                // reflect the moment the action executes, not the moment this method is called.
                Action act = new Action(() =>
                                        {
                                            // 文字表示設定を取得
                                            var dispTextSetting = new DispTextSettingModel();
                                            ASDBRemoteObjectWrapper.GetDispTextSetting(ref dispTextSetting);

                                            // areaMode and selectArea are set through the BaseData
                                            // type, copying the current area mode as an int and
                                            // the selected area from _commonData.
                                            var data =
                                                new Logic.WcfLiveIP.Server.Data.SvVisibleEnhancementNtyData();
                                            ((Logic.WcfLiveIP.Server.Data.BaseData) data).areaMode =
                                                (int) _commonData._areaMode;
                                            ((Logic.WcfLiveIP.Server.Data.BaseData) data).selectArea =
                                                _commonData._selectArea;

                                            // Title display flag and position come from the
                                            // registry system settings, the font size from the
                                            // database setting.
                                            data.textDisp = RegistryAssistant.Instance.SystemSettingData
                                                .CameraTitleUseFlag;
                                            data.fontSize = dispTextSetting.DispTextFontSize;
                                            data.pos = RegistryAssistant.Instance.SystemSettingData
                                                .CameraTitlePosition;
                                            _liveIP_Assist?.WcfCtl
                                                ?.VisibleEnhancementNty(SvVisibleEnhancementNtyData.EnhancementType.Text, data);
                                        }
                    );
                // Nothing is sent to liveIP by this method itself; the notification happens only
                // when the action handed to SetAction runs.
                w.SetAction(act);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// AV複合MDを行うイベントを使用して、カメラ状態を実行を行うイベント
        /// </summary>
        /// <param name="data">イベント情報</param>
        public void ClAVMDFrameVisibleNtyEvent(ClAVMDFrameVisibleNtyData data)
        {
            try
            {
                APLog.RnoteOverOPE();
                APLog.Print("TRACE", APLog.LogLevel.INFO,
                            "[WCF] ClAVMDFrameVisibleNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.INFO,
                            MethodBase.GetCurrentMethod().Name + " START");

                // A null notification only produces the START and END log lines.
                if (data != null)
                {
                    // Param 1 checks the first AV composite MD frame item and Param 2 the second,
                    // each leaving the other flag as it was; any other value, not only 0, clears
                    // both flags and runs both change handlers.
                    if (data.Param == 1)
                    {
                        // AV複合MDの設定情報を取得
                        _mnuAvmdFrame_Checked = true;
                        mnuAvmdFrame_CheckedChanged();
                    }
                    else if (data.Param == 2)
                    {
                        // AV複合MDの設定情報を取得
                        _mnuAvmdFrame2_Checked = true;
                        mnuAvmdFrame2_CheckedChanged();
                    }
                    else//0
                    {
                        _mnuAvmdFrame_Checked = false;
                        _mnuAvmdFrame2_Checked = false;
                        // AV複合MDの設定情報を取得
                        mnuAvmdFrame_CheckedChanged();
                        mnuAvmdFrame2_CheckedChanged();

                    }

                    //LiveFrameDisplayをレジストリ設定に反映
                    switch (_tabGrpId)
                    {
                        // The raw Param is stored as LiveFrameDisplay for LIVE groups 1 to 4, each
                        // into its own registry data; groups 0 and 5 store nothing.
                        case 1: Assistants.RegistryAssistant.Instance.Live1Data.LiveFrameDisplay = data.Param; break;
                        case 2: Assistants.RegistryAssistant.Instance.Live2Data.LiveFrameDisplay = data.Param; break;
                        case 3: Assistants.RegistryAssistant.Instance.Live3Data.LiveFrameDisplay = data.Param; break;
                        case 4: Assistants.RegistryAssistant.Instance.Live4Data.LiveFrameDisplay = data.Param; break;
                    }
                }

                // The END line is skipped when an exception was thrown above.
                APLog.Print("WCF   　", APLog.LogLevel.INFO,
                    MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // Exceptions are logged at ERROR with only their message and are not rethrown, so
                // the caller sees a normal return.
                APLog.Print("TRACE", APLog.LogLevel.ERROR,
                      "[WCF] ClAVMDFrameVisibleNtyEvent()" + ex.Message);
            }
        }

    }
}
