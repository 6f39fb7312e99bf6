/*
 * Gathers several behaviours of the main window. After a maintenance load finishes, it builds a
 * list of the equipment, groups and maps affected, shows that list, and then restarts the
 * application or toggles the DB sync check timer. A licence-server timer re-checks the connection
 * on each tick; on failure it closes all tabs, takes the database semaphore, saves state, warns
 * the user and restarts. For a restart progress, it queues one rebuild action per operation or
 * live tab into _rebootList, and ProgressDialog_DoWork runs them in order on a background worker.
 * It also answers PluginSDK queries (cameras, commands, options, snapshot, scale) and runs an
 * idle-mouse auto-logoff timer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Dragablz;
using MahApps.Metro.Controls;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Exceptions;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.Logic.Setting;
using DataModel = Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Equipments;


using System.Windows.Controls.Primitives;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    /// <summary>
    /// MasterWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MasterWindow : MetroWindow, System.Windows.Forms.IWin32Window
    {
        /// <summary>
        /// Builds one text block with one line per affected item from _maintenance: target changes,
        /// deleted cameras or recorders, groups, maps, and the login-ID change. It shows the block
        /// in a modal window only if at least one line was added, then branches on
        /// _progressCompleted.
        /// </summary>
        private void _wpd_RunWorkerCompletedLoad()
        {
            Cursor = Cursors.Arrow;
            // Stays empty when all four lists are empty and the login-ID flag is false, so no list
            // window appears.
            var deleteListMessage = string.Empty;

            if (_maintenance.GetTargetList.Count > 0)
            {
                // Every entry of GetTargetList yields a line; unlike the three lists below, there
                // is no duplicate check here.
                foreach (var target in _maintenance.GetTargetList)
                {
                    var message = SettingMessageResource.MNT_CTL_DELETE_LIST_CHG_TARGET;
                    message = ChangeDeleteMessage(message, target);

                    deleteListMessage = $"{deleteListMessage}{message}{Environment.NewLine}";
                }
            }

            if (_maintenance.OtherEquipmentList.Count > 0)
            {
                // Holds the recorderIds already reported, so an ID that occurs several times in
                // OtherEquipmentList produces a single line.
                var names = new List<string>();

                foreach (var target in _maintenance.OtherEquipmentList)
                {
                    if (!names.Contains(target.recorderId))
                    {
                        names.Add(target.recorderId);

                        var message = string.Empty;

                        // A recorder name of "--" selects the camera deletion text; any other name
                        // selects the recorder deletion text.
                        if (target.recorderName == "--")
                        {
                            message = SettingMessageResource.MNT_CTL_DELETE_LIST_DEL_CAMERA;
                        }
                        else
                        {
                            message = SettingMessageResource.MNT_CTL_DELETE_LIST_DEL_RECORDER;
                        }

                        message = ChangeDeleteMessage(message, target);

                        deleteListMessage = $"{deleteListMessage}{message}{Environment.NewLine}";
                    }
                }
            }

            if (_maintenance.OtherEquipmentGroupList.Count > 0)
            {
                // Keyed by groupName followed by recorderId, so there is one line per distinct
                // pair; for example, group "G" on recorder "7" is keyed "G7".
                var names = new List<string>();

                foreach (var target in _maintenance.OtherEquipmentGroupList)
                {
                    if (!names.Contains(target.groupName + target.recorderId))
                    {
                        names.Add(target.groupName + target.recorderId);

                        var message = string.Empty;

                        // Same "--" rule as above: the plain group text is used for "--", and the
                        // recorder-qualified group text otherwise.
                        if (target.recorderName == "--")
                        {
                            message = SettingMessageResource.MNT_CTL_DELETE_LIST_DEL_GROUP;
                        }
                        else
                        {
                            message = SettingMessageResource.MNT_CTL_DELETE_LIST_DEL_GROUP_REC;
                        }

                        message = ChangeDeleteMessage(message, target);

                        deleteListMessage = $"{deleteListMessage}{message}{Environment.NewLine}";
                    }
                }
            }

            if (_maintenance.OtherEquipmentMapList.Count > 0)
            {
                var names = new List<string>();

                foreach (var target in _maintenance.OtherEquipmentMapList)
                {
                    // Keyed by mapName followed by recorderId, one line per distinct pair, the
                    // same way as the group list.
                    if (!names.Contains(target.mapName + target.recorderId))
                    {
                        names.Add(target.mapName + target.recorderId);

                        var message = string.Empty;

                        if (target.recorderName == "--")
                        {
                            message = SettingMessageResource.MNT_CTL_DELETE_LIST_DEL_MAP;
                        }
                        else
                        {
                            message = SettingMessageResource.MNT_CTL_DELETE_LIST_DEL_MAP_REC;
                        }

                        message = ChangeDeleteMessage(message, target);

                        deleteListMessage = $"{deleteListMessage}{message}{Environment.NewLine}";
                    }
                }
            }

            // Passes a fresh RecorderCameraInfo, so only @UUUU is filled with real data, from
            // _maintenance.EquipmentLoginId; the other placeholders get the empty object's field
            // values.
            if (_maintenance.EquipmentLoginIdDisableFlag)
            {
                var message = SettingMessageResource.MNT_CTL_DELETE_LIST_CHG_LOGINID;
                message = ChangeDeleteMessage(message, new SqlApplyOldDatabaseSetting.RecorderCameraInfo());

                deleteListMessage = $"{deleteListMessage}{message}{Environment.NewLine}";
            }

            if (!string.IsNullOrEmpty(deleteListMessage))
            {
                var deleteListWindow = new MaintenanceDeleteListWindow(deleteListMessage);
                deleteListWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                // ShowDialog blocks until the user closes the list, so the restart or timer step
                // below waits for that.
                deleteListWindow.ShowDialog();
            }

            if (_progressCompleted)
            {
                // Only for a registered key whose Category is 5, ConnectionCalServer is called
                // once more with the licence manager's RetryCount before the connection is torn
                // down.
                if (LicenceKeyManage.Instance.RegistKeyInfoMainRegisted.Category == 5)
                {
                    App.MasterWindow?.ConnectionCalServer(ConcurrentAccessLicenseManager.Instance.GetValue("RetryCount"), true, false, true);
                }

                // The client is closed, then the mutex, then RebootMe restarts the process;
                // CalReboot's finally block uses the same order.
                App._client?.Close();
                App._clientMutex?.CloseMutex();
                ExceptionManager.RebootMe();
            }
            else
            {
                // Without a completed progress, only HSMode 1 calls dbSyncCheckTimerStartStop; any
                // other mode does nothing further.
                if (ConstantManager.Instance.GetAsInt("HSMode") == 1)
                {
                    dbSyncCheckTimerStartStop();
                }
            }
        }

        private string ChangeDeleteMessage(string message, SqlApplyOldDatabaseSetting.RecorderCameraInfo recorderCamerainfo)
        {
            return message.Replace("@AAAA", recorderCamerainfo.recorderName)
                    .Replace("@BBBB", recorderCamerainfo.recorderCatalogName)
                    .Replace("@XXXX", recorderCamerainfo.cameraName)
                    .Replace("@YYYY", recorderCamerainfo.cameraCatalogName)
                    .Replace("@GGGG", recorderCamerainfo.groupName)
                    .Replace("@MMMM", recorderCamerainfo.mapName)
                    .Replace("@UUUU", _maintenance.EquipmentLoginId);
        }

        #region [Cal Web]同接常駐Timmer

        /// <summary>
        /// 同接常駐Timer Tick
        /// </summary>
        /// <param name="sender"></param>
        private void CalTimer_Tick(object sender)
        {
            // Holds _calTimerLock for the whole check, so ticks never overlap. It suspends the
            // timer, calls the licence server, and either restarts the application or re-arms the
            // timer.
            var mb = MethodBase.GetCurrentMethod();
            APLog.Print(mb.ReflectedType?.Name + "." + mb.Name, APLog.LogLevel.Trace, "Start");

            // A null _calTimer means monitoring has been stopped, so the tick leaves without
            // contacting the server.
            lock (_calTimerLock)
            {
                if (_calTimer == null)
                {
                    return;
                }

                // タイマの間隔は途中で変更する為 一旦停止する
                _calTimer.Change(Timeout.Infinite, Timeout.Infinite);

                // 接続NG時は再起動
                HttpStatusCode? ret = ConnectionCalServer(ConcurrentAccessLicenseManager.Instance.GetValue("RetryCount"), false, true, true);
                // Any status other than OK, including a null result, counts as failure.
                if (ret != HttpStatusCode.OK)
                {
                    // Wait blocks this timer thread, still inside the lock, until CalReboot
                    // finishes. CalReboot ends in RebootMe, so the timer is not re-armed.
                    CalReboot().Wait();
                    return;
                }

                // Re-arms with CheckInterval seconds as both the first delay and the period,
                // converted to milliseconds; for example, CheckInterval 60 gives 60000. Because
                // the timer was suspended during the call, the next check counts from the end of
                // this one.
                _calTimer?.Change(ConcurrentAccessLicenseManager.Instance.GetValue("CheckInterval") * 1000,  // 初回遅延秒数
                                  ConcurrentAccessLicenseManager.Instance.GetValue("CheckInterval") * 1000); // 遅延秒数
            }
        }

        /// <summary>
        /// CAL再起動処理
        /// </summary>
        /// <returns></returns>
        private async Task CalReboot()
        {
            // Runs the shutdown steps in this order: kill external tools, close tabs on the UI
            // thread, take the DB semaphore, write maintenance, stop health check and failover,
            // save window state and show the CAL_0009 warning. The finally block then restarts the
            // process.
            var mb = MethodBase.GetCurrentMethod();

            // There is no catch, so an exception from any step propagates to the caller, but the
            // finally block still closes the client and mutex and restarts. Awaiting each
            // BeginInvoke waits until its delegate has run on the UI thread, so tabs are closed
            // before the semaphore is taken.
            try
            {
                // 起動中の外部ツールを強制終了
                if (DeviceSettingAssistant.PropEditor != null)
                {
                    // PropEditor and CertificateTool are killed only when set; each is checked
                    // separately.
                    DeviceSettingAssistant.PropEditor.Kill();
                }
                if (DeviceSettingAssistant.CertificateTool != null)
                {
                    DeviceSettingAssistant.CertificateTool.Kill();
                }

                // UI操作開始
                await this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // Runs on the UI thread: the two external applications are stopped first,
                        // then every tab is closed.
                        APLog.Print(mb.ReflectedType?.Name + "." + mb.Name, APLog.LogLevel.Trace, "CalReboot() Sub process kill start.");
                        StopExternalApplication("FileConversionName", "FileConversionWaitTime", true);
                        StopExternalApplication("HeatmapName", "HeatmapWaitTime", true);

                        APLog.Print(mb.ReflectedType?.Name + "." + mb.Name, APLog.LogLevel.Trace, "CalReboot() Tab close start.");
                        foreach (Window tmpwndWindow in Application.Current.Windows)
                        {
                            try
                            {
                                var masterWindow = tmpwndWindow as MasterWindow;
                                if (masterWindow != null)
                                {
                                    foreach (var tabItem in masterWindow.Tab_Dragablez.Items)
                                    {
                                        var asmTab = tabItem as AsmTabItem;
                                        if (asmTab != null)
                                        {
                                            // bMessageCheck false closes the tab without a
                                            // confirmation prompt; ExecParentClosing follows for
                                            // the same tab.
                                            asmTab.ExecTabClosing(bMessageCheck: false);
                                            asmTab.ExecParentClosing();
                                        }
                                    }
                                }
                                // A window is checked as both MasterWindow and ChildWindow. Each
                                // window has its own try, so one failing window is logged and the
                                // rest are still closed.
                                var childWindow = tmpwndWindow as ChildWindow;
                                if (childWindow != null)
                                {
                                    foreach (var tabItem in childWindow.Tab_Dragablez.Items)
                                    {
                                        var asmTab = tabItem as AsmTabItem;
                                        if (asmTab != null)
                                        {
                                            asmTab.ExecTabClosing(bMessageCheck: false);
                                            asmTab.ExecParentClosing();
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                APLog.Print(mb.ReflectedType?.Name + "." + mb.Name, APLog.LogLevel.Error, "CalReboot() Error:" + ex);
                            }
                        }
                    }
                ));

                // メインロック
                await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();

                // 再起動
                APLog.Print(mb.ReflectedType?.Name + "." + mb.Name, APLog.LogLevel.Trace, "Reboot");

                // メンテナンス管理ファイルへの書き込み
                RegistryAssistant.Instance.WriteAllMaintenance();

                // 裏HC、FailOver終了
                HealthCheckStop();
                // Runs after the semaphore is acquired and maintenance data is written; the
                // semaphore stays held from here through the restart in finally.
                FailOverStop();

                // UI操作開始
                await this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        var stateInfo = WindowStateAssistant.WriteWindowStateInfo();
                        // Keeps an already saved _state and only fills it when none exists and
                        // WriteWindowStateInfo returned something.
                        if (_state == null && stateInfo != null)
                        {
                            _state = stateInfo;
                        }
                        foreach (Window window in Application.Current.Windows)
                        {
                            // Turning off hit testing on every window blocks mouse input while the
                            // warning is up.
                            window.IsHitTestVisible = false;
                        }
                        var asMessageBox = new ASMMessageBox(Properties.Resources.CAL_0009, string.Empty, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, this, false);
                        // Modal, so the awaited dispatcher operation and then the finally restart
                        // wait for the user to dismiss it.
                        asMessageBox.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                        APLog.Print(mb.ReflectedType?.Name + "." + mb.Name, APLog.LogLevel.Error, "CalReboot() Error:" + ex);
                    }
                })
                );
            }
            finally
            {
                APLog.Print(mb.ReflectedType?.Name + "." + mb.Name, APLog.LogLevel.Trace, "CalReboot() Finally.");
                App._client?.Close();
                App._clientMutex?.CloseMutex();
                ExceptionManager.RebootMe();
            }
        }

        #endregion

        #region [Cal Web]管理無しのProgressBar タブ再構築

        /// <summary>
        /// 再起動プログレスを開始し、各タブの子コントロールを再構築する
        /// </summary>
        public void RestartProgressStart(string title, string msg)
        {
            // Does nothing when RestartProgress._progress is already set, so a second call during
            // a running restart is ignored.
            APLog.PrintEx("ASM300", APLog.LogLevel.Info, "Start : " + title + ", " + msg);

            if (RestartProgress._progress == null)
            {
                // Cleared first so actions left over from an earlier restart are not run again.
                _rebootList.Clear();
                // Shared by the closures below: live-tab actions fill it, and the final action
                // added after the loops reads it, so that action must stay last in _rebootList.
                var removeList = new Dictionary<TabablzControl, List<LiveTabItem>>();
                foreach (var tmpwndWindow in WindowStateAssistant.GetBaseWindows())
                {
                    // Each base window is cast to MasterWindow or ChildWindow; any other type
                    // would throw InvalidCastException.
                    var originalTabablz = tmpwndWindow.GetType() == typeof(MasterWindow)
                        ? ((MasterWindow)tmpwndWindow).Tab_Dragablez
                        : ((ChildWindow)tmpwndWindow).Tab_Dragablez;
                    // Ordered headers make the actions run in the visual order of the tabs.
                    foreach (var dragablzItem in originalTabablz.GetOrderedHeaders())
                    {
                        // Tabs whose content is not an AsmTabItem are skipped and get no action.
                        var asmTabItem = ((ContentControl)dragablzItem).Content as AsmTabItem;
                        if (asmTabItem != null)
                        {
                            var opeTab = asmTabItem as OperationTabItem;
                            if (opeTab != null)
                            {
                                // The action rebuilds the operation tab, then polls every 300 ms
                                // until IsLiveIpCreated. The wait ends early only when the tab
                                // stops being shown.
                                _rebootList.Add(() =>
                                {
                                    opeTab.OperationTabItemContent.RebootChildControl();
                                    // The polling and Thread.Sleep run on the worker thread that
                                    // executes ProgressDialog_DoWork, not on the UI thread.
                                    while (!opeTab.OperationTabItemContent.IsLiveIpCreated)
                                    {
                                        APLog.Print("ASM300", APLog.LogLevel.Info, "MasterWindow.RestartProgressStart() Wait LiveIP(OperationTab) create");
                                        Thread.Sleep(300);
                                        if (!opeTab.OperationTabItemContent.IsShown)
                                        {
                                            APLog.Print("ASM300", APLog.LogLevel.Info, "MasterWindow.RestartProgressStart() Ope Tab closed.");
                                            return;
                                        }
                                    }
                                });
                            }
                            var liveTab = asmTabItem as LiveTabItem;
                            if (liveTab != null)
                            {
                                _rebootList.Add(() =>
                                {
                                    // A live tab that fails CheckMaxMonitor is not rebuilt; it is
                                    // recorded in removeList under its own TabablzControl.
                                    if (liveTab.LiveTabItemContent.CheckMaxMonitor())
                                    {
                                        liveTab.LiveTabItemContent.RebootChildControl();
                                        while (!liveTab.LiveTabItemContent.IsLiveIpCreated)
                                        {
                                            APLog.PrintEx("ASM300", APLog.LogLevel.Info, "Wait LiveIP(LiveTab) create");
                                            Thread.Sleep(300);
                                            if (!liveTab.LiveTabItemContent.IsShown)
                                            {
                                                APLog.Print("ASM300", APLog.LogLevel.Info, "MasterWindow.RestartProgressStart() Live Tab closed.");
                                                return;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        APLog.Print("ASM300", APLog.LogLevel.Info, "MasterWindow.RestartProgressStart() Live Tab unuseable.");
                                        // Creates the per-control list on first use, so several
                                        // unusable tabs in one window share one entry.
                                        if (!removeList.ContainsKey(originalTabablz))
                                        {
                                            removeList.Add(originalTabablz, new List<LiveTabItem>());
                                        }
                                        removeList[originalTabablz].Add(liveTab);
                                    }
                                });
                            }
                        }
                    }
                }
                // The final action only posts the removal to the UI thread with BeginInvoke and
                // does not wait for it, so DoWork continues right away.
                _rebootList.Add(() =>
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            APLog.Print("ASM300", APLog.LogLevel.Info, "MasterWindow.RestartProgressStart() Unuseable Live Tab remove start.");
                            try
                            {
                                // Each unusable tab is closed without a prompt and removed from
                                // its control.
                                foreach (var unuseable in removeList)
                                {
                                    foreach (var liveTab in unuseable.Value)
                                    {
                                        liveTab.ExecTabClosing(bMessageCheck: false);
                                        unuseable.Key.Items.Remove(liveTab);
                                    }
                                    // A window left with no tabs is closed.
                                    if (unuseable.Key.Items.Count == 0)
                                    {
                                        Window.GetWindow(unuseable.Key).Close();
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                APLog.Print("ASM300", APLog.LogLevel.Info, "MasterWindow.RestartProgressStart() Error : " + ex);
                            }
                        }
                    ));
                });

                // Starts the progress; the actions queued in _rebootList are consumed by
                // ProgressDialog_DoWork.
                RestartProgress.RunWorkerStart(title, msg);
            }
        }

        /// <summary>
        /// Runs every queued action in order and reports progress after each. It does nothing if no
        /// progress is active.
        /// </summary>
        private void ProgressDialog_DoWork(object sender, DoWorkEventArgs e)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.Info, "Start");
            if (RestartProgress._progress != null)
            {
                var bw = (BackgroundWorker)sender;
                foreach (var item in _rebootList)
                {
                    item();
                    // Adds 25 per action; starting from 0, two tabs plus the removal action report
                    // 25, 50 and 75.
                    ProgressCount += 25;
                    RestartProgress.ReportProgress(ProgressCount);
                }

                // Pauses half a second after the last action before the work ends.
                Thread.Sleep(500);
                APLog.PrintEx("ASM300", APLog.LogLevel.Info, "End");
            }
        }

        #endregion

        /// <summary>
        /// 利用可能カメラの状態取得を行う[PluginSDK専用]
        /// </summary>
        /// <returns> allAvailable  全カメラが利用可能であるか
        ///           cameras 利用可能なカメラ一覧
        ///  </returns>
        public bool GetAvailableCameras(out bool allAvailable, out Collection<int> cameras)
        {
            // Fills the outputs from the logged-on user's camera partition and returns true. Any
            // exception is logged, and the method returns false with cameras null and allAvailable
            // false.
            try
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Trace, "GetAvailableCameras() Start");

                // 初期化
                cameras = new Collection<int>();

                // Uses the current logon user, so the result changes with whoever is logged on.
                UserInfo userInfo = PermissionController.Instance.LogOnUserInfo;

                // ユーザーに利用可能なカメラの状態取得
                allAvailable = userInfo.CameraPartition.IsAllCameraUsage;

                // allAvailable comes from IsAllCameraUsage on its own; cameras holds the HWId of
                // each EnableCameras entry, whatever that flag says.
                foreach (AccountInfoCollectionItem item in userInfo.CameraPartition.EnableCameras)
                {
                    // An entry of another type throws InvalidCastException, which ends in the
                    // catch block and returns false.
                    EnableCameraInfo enableCameraInfo = (EnableCameraInfo)item;

                    cameras.Add(enableCameraInfo.HWId);
                }

                APLog.Print(
                    "PluginSDK",
                    APLog.LogLevel.Trace,
                    string.Format("GetAvailableCameras() Information: cameras.Count={0}", cameras.Count)
                );

                return true;
            }
            catch (Exception ex)
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info, "GetAvailableCameras() Exception: " + ex.ToString());
                cameras = null;
                allAvailable = false;
                return false;
            }
            finally
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info, "GetAvailableCameras() End");
            }
        }

        /// <summary>
        /// 利用可能ASMコマンドの状態取得を行う[PluginSDK専用]
        /// </summary>
        /// <returns> commands  利用可能なコマンド リスト
        ///  </returns>
        public bool GetAvailableCommands(out Collection<string> commands)
        {
            // Returns the operate level's category names, plus "admin" when the database user
            // record has a nonzero AdminFlag. Any exception gives false and null commands.
            try
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Trace, "GetAvailableCommands() Start");

                commands = new Collection<string>();

                UserInfo userInfo = PermissionController.Instance.LogOnUserInfo;

                // 操作レベルに許可されたコマンド種類（OperateLevelInfo.Categories）
                foreach (string commandCategoryName in userInfo.OperateLevelInfo.Categories)
                {
                    commands.Add(commandCategoryName);
                }

                UserDataModel userInfoData = null;
                // If GetUserInfo leaves userInfoData null, the AdminFlag read throws, and the
                // catch turns that into false.
                ASDBRemoteObjectWrapper.GetUserInfo(userInfo.UserSeq, ref userInfoData);
                if (userInfoData.AdminFlag != 0)
                {
                    commands.Add("admin");
                }

                APLog.Print(
                    "PluginSDK",
                    APLog.LogLevel.Trace,
                    string.Format("GetAvailableCommands() Information: commands.Count={0}", commands.Count)
                );

                return true;
            }
            catch (Exception ex)
            {
                APLog.PrintEx("PluginSDK", APLog.LogLevel.Error, "GetAvailableCommands() Exception: " + ex.ToString());
                commands = null;
                return false;
            }
            finally
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Trace, "GetAvailableCommands() End");
            }
        }

        /// <summary>
        /// 利用可能ASMオプションの状態取得を行う[PluginSDK専用]
        /// </summary>
        /// <returns> options  利用可能なオプション リスト
        ///  </returns>
        public bool GetAvailableOptions(out Collection<int> options)
        {
            // Copies every value of ConstantManager.OptionList into a new collection; an exception
            // gives false and null options.
            try
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Trace, "GetAvailableOptions() Start");

                options = new Collection<int>();

                foreach (int item in ConstantManager.OptionList)
                {
                    options.Add(item);
                }

                APLog.Print(
                    "PluginSDK",
                    APLog.LogLevel.Trace,
                    string.Format("GetAvailableOptions() Information: options.Count={0}", options.Count)
                );

                return true;
            }
            catch (Exception ex)
            {
                APLog.PrintEx("PluginSDK", APLog.LogLevel.Error, "GetAvailableOptions() Exception: " + ex.ToString());
                options = null;
                return false;
            }
            finally
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Trace, "GetAvailableOptions() End");
            }
        }

        /// <summary>
        /// 対象カメラから最新映像を取得する[PluginSDK専用]
        /// </summary>
        /// <param name="cameraId">カメラId</param>
        /// <returns> bitmapImage  取得したビットマップ映像を返す</returns>
        public bool GetImage(int cameraId, out System.Drawing.Bitmap bitmapImage)
        {
            // Finds the camera's parent recorder, loads both models from the database, and takes a
            // snapshot from them.
            try
            {
                APLog.Print(
                    "PluginSDK",
                    APLog.LogLevel.Trace,
                    string.Format("GetImage() Start: cameraId={0}", cameraId)
                );

                // レコーダーとカメラのデータモデルを作成
                CameraModel asmCameraModel = new CameraModel();
                EquipmentModel asmEquipmentModel = new EquipmentModel();

                // The recorder ID is derived from the camera ID, so a camera ID is the only input
                // needed.
                int recorderId = EquipmentManager.GetParentEquipmentId(cameraId);

                // スナップショットを取得
                ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref asmCameraModel);
                ASDBRemoteObjectWrapper.GetEquipmentInfo(recorderId, ref asmEquipmentModel);
                // A null snapshot is only logged and the method still returns true; callers must
                // check bitmapImage themselves.
                bitmapImage = ImageAssistant.GetSnapshot(asmEquipmentModel, asmCameraModel);

                if (bitmapImage == null)
                {
                    APLog.Print(
                        "PluginSDK",
                        APLog.LogLevel.Error,
                        string.Format("GetImage() Warning: bitmapImage is null.")
                    );
                }

                // False is returned only when an exception occurs, with bitmapImage set to null.
                return true;
            }
            catch (Exception ex)
            {
                APLog.PrintEx("PluginSDK", APLog.LogLevel.Error, "GetImgae() Exception: " + ex.ToString());
                bitmapImage = null;
                return false;
            }
            finally
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info, "GetImage() End");
            }
        }

        /// <summary>
        /// [PluginSDK専用]
        /// ディスプレイ倍率取得を行う
        /// </summary>
        /// <returns> displayMagnification  </returns>
        public double GetDisplayMagnification()
        {
            // Returns the saved master-window scale, or 1 when no state or master-window info
            // exists. An exception is logged and rethrown, unlike the other PluginSDK methods,
            // which return false.
            try
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info, "GetDisplayMagnification() Start");

                if (State != null && State.MasterWindowInfo != null)
                {
                    return State.MasterWindowInfo.Scale;
                }

                return 1;
            }
            catch (Exception ex)
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info, "GetDisplayMagnification() Exception: " + ex.ToString());
                throw;
            }
            finally
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info, "GetDisplayMagnification() End");
            }
        }

        /// <summary>
        /// 自動ログオフ(分、0 は無効)の監視を設定値で始め直す。ログイン後と設定変更時に呼ばれる。
        /// 監視は 1 秒おき(最後の 1 分は残り秒数を表示する)。
        /// </summary>
        public void SetAutoLogoff()
        {
            // Stopping the timer and force-closing any countdown window first makes every call a
            // full reset.
            _autoLogoffTimer?.Stop();
            if (_autoLogoffWindow != null)
            {
                _autoLogoffWindow.ForcedClose();
                _autoLogoffWindow = null;
            }
            // A zero or negative setting leaves the timer stopped and no window open.
            if (RegistryAssistant.Instance.AutoLogoff <= 0)
            {
                return;
            }
            // The idle baseline starts from the pointer position and time of this call.
            _prevMousePoint = System.Windows.Forms.Cursor.Position;
            _prevDateTime = DateTime.Now;
            // The timer is created once and reused, so the Tick handler is attached only once.
            if (_autoLogoffTimer == null)
            {
                _autoLogoffTimer = new System.Windows.Threading.DispatcherTimer();
                _autoLogoffTimer.Interval = TimeSpan.FromSeconds(1);
                _autoLogoffTimer.Tick += AutoLogoffTimer_Tick;
            }
            _autoLogoffTimer.Start();
        }

        /// <summary>
        /// Stops the timer for the duration of the tick and restarts it at the end, except after
        /// logoff. The pointer counts as idle only when its position is unchanged and IsTargetView
        /// is false; otherwise the baseline is reset.
        /// </summary>
        private void AutoLogoffTimer_Tick(object sender, EventArgs e)
        {
            //タイマーを止める
            _autoLogoffTimer.Stop();

            //現在のマウスポインタの位置を取得
            var nowPoint = System.Windows.Forms.Cursor.Position;

            // The countdown starts when less than one minute of the setting remains; for example,
            // AutoLogoff 10 with 9.5 idle minutes leaves 0.5.
            if ((nowPoint.X == _prevMousePoint.X && nowPoint.Y == _prevMousePoint.Y) && !IsTargetView())
            {
                //マウスが移動せず、最終フォーカスから指定された時間が経過したか？
                if (RegistryAssistant.Instance.AutoLogoff - (DateTime.Now - _prevDateTime).TotalMinutes < 1)
                {
                    //カウントダウンの秒数を求める
                    var countDown = (int)(RegistryAssistant.Instance.AutoLogoff * LOGOFF_COUNT_DOWN - (DateTime.Now - _prevDateTime).TotalSeconds);
                    //カウントダウンウィンドウの表示制御
                    if (_autoLogoffWindow == null)
                    {
                        // The countdown window is created on the first countdown tick and reused
                        // each second after that.
                        _autoLogoffWindow = new AutoLogoffWindow();
                        _autoLogoffWindow.Owner = this;
                        _autoLogoffWindow.Topmost = true;
                        _autoLogoffWindow.Show();
                    }
                    // countDown is the setting scaled by LOGOFF_COUNT_DOWN minus the idle seconds,
                    // truncated to int; zero or below triggers logoff.
                    if (countDown > 0)
                    {
                        _autoLogoffWindow.AutoLogoffCountText.Text = string.Format(Properties.Resources.AUTO_LOGOFF_WINDOW_0001, countDown.ToString()); //カウントダウン表示
                    }
                    else
                    {
                        //ログオフと宣言
                        _frmClosingFlg = true;

                        //ウィンドウを閉じる
                        this.DialogResult = true;
                        // Setting DialogResult requires this window to have been opened with
                        // ShowDialog. _frmClosingFlg is set before Close so the closing path can
                        // tell this is a logoff.
                        this.Close();
                        // Returns without restarting the timer, so no further ticks run after
                        // logoff.
                        return;
                    }
                }
            }
            else
            {
                // Pointer movement or IsTargetView true cancels any countdown and restarts the
                // idle period from now.
                if (_autoLogoffWindow != null)
                {
                    //カウントダウンウィンドウはあるが、マウスが動いたのでカウントダウンを止める
                    _autoLogoffWindow.ForcedClose();
                    _autoLogoffWindow = null;
                }
                //マウスのポインタ位置を保持する
                _prevMousePoint = nowPoint;
                //最終フォーカス日時を保持する
                _prevDateTime = DateTime.Now;
            }
            //タイマーを動かす
            _autoLogoffTimer.Start();
        }
    }
}
