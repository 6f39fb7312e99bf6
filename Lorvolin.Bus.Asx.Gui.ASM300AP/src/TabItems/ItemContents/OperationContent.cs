/*
 * Runs the lifecycle and pointer handling of an operation or live monitor tab. On close,
 * ItemTabClosing shows a progress bar, saves the window state and ends the live image processes
 * against a shared time budget. It then closes the WCF channel, shared memory, timers, controllers
 * and child windows, disposing _commonData last. ItemSettingsChanged rebuilds trees and toolbars
 * for each settings category, and ItemTabSelectedChange shows the sequence interval combo box of
 * this tab group or hides the child process windows. The device tree handlers share
 * _mouseDownDeviceItem, _deviceItemMouseDownPoint and _bWaitStartLive across button-down, move and
 * button-up, telling a click from a drag and holding the LiveWindow exclusion lock when a live
 * start takes it over.
 */
using ASM300PluginSDK;
using ASM300PluginSDK.CustomControl;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.ASMServicesManagerService;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Lorvolin.Bus.Asx.Logic.Equipments.NetworkMic;
using Forms = System.Windows.Forms;
using EquipmentTypeEnum = Lorvolin.Bus.Asx.Logic.Equipments.DBEquipmentType;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    public partial class OperationContent : System.Windows.Controls.Border, System.IDisposable, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Tears down everything this tab owns, in a fixed order, and tells the caller whether the
        /// tab may close. It returns true on the normal path and also when any step throws, after
        /// logging the exception, so a failed step never keeps the tab open. The bMessageCheck
        /// argument is not read in this body.
        /// </summary>
        public bool ItemTabClosing(bool bMessageCheck)
        {
            try
            {
                // Only the four live tab ids show a progress bar while closing; the main tab (id
                // 0) and other ids skip it, and they skip the matching Hide at the end.
                if ((this.TabId == 1) || (this.TabId == 2) || (this.TabId == 3) || (this.TabId == 4))
                {
                    Window parentWindow = Window.GetWindow(this);
                    // The window's Left and Top are cast to int because the progress client and
                    // Screen.FromPoint below take integer screen coordinates.
                    System.Windows.Point windowPoint = new System.Windows.Point((int)parentWindow?.Left, (int)parentWindow?.Top);

                    int x, y;
                    // A maximized window anchors the progress bar at the top-left corner of the
                    // monitor that holds the window's stored Left/Top point, not at that point
                    // itself.
                    if (parentWindow.WindowState == WindowState.Maximized)
                    {
                        // Screen.FromPoint picks the monitor that holds the point, and its Bounds
                        // give that monitor's origin. For example, with a second monitor to the
                        // right of a 1920-pixel-wide primary, the result is x = 1920, y = 0.
                        System.Drawing.Rectangle ctrlbounds = Forms.Screen.FromPoint(new System.Drawing.Point((int)(windowPoint.X), (int)(windowPoint.Y))).Bounds;
                        x = ctrlbounds.Left;
                        y = ctrlbounds.Top;
                    }
                    else
                    {
                        x = (int)(windowPoint.X);
                        y = (int)(windowPoint.Y);
                    } 

                    //クライアントの表示位置を設定する
                    App._client?.Operation(ProgressbarClient.Operations.TopLeft, ProgressbarClient.ShowType.CloseTab, null, -1, x, y);

                    //プログレスバーを前面に表示さる
                    App._client?.Operation(ProgressbarClient.Operations.Show, ProgressbarClient.ShowType.CloseTab, null, -1, 0, 0);

                    //プログレスバーウィンドウにメッセージを表示する
                    App._client?.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, MainAPResource.PROGRESSBAR_APP_MSG_CLOSE_LIVE, -1, 0, 0);
                }

                // Cleared before any teardown runs, so the flag already reads false even if a
                // later step throws and the catch ends the method early.
                IsShown = false;

                // Tab groups 1 to 4 map to the four live monitor backup slots and group 5 to the
                // plugin monitor. Group 0, the main tab, and any other value save no window state.
                // The state is saved here while the parent window still exists.
                switch (this._tabGrpId)
                {
                    case 1:
                        WindowStateBackupAssistant.BackupWindowStateInfo(BackupTabType.LiveMonitor1, Window.GetWindow(this));
                        break;

                    case 2:
                        WindowStateBackupAssistant.BackupWindowStateInfo(BackupTabType.LiveMonitor2, Window.GetWindow(this));
                        break;

                    case 3:
                        WindowStateBackupAssistant.BackupWindowStateInfo(BackupTabType.LiveMonitor3, Window.GetWindow(this));
                        break;

                    case 4:
                        WindowStateBackupAssistant.BackupWindowStateInfo(BackupTabType.LiveMonitor4, Window.GetWindow(this));
                        break;

                    case 5:
                        WindowStateBackupAssistant.BackupWindowStateInfo(BackupTabType.PluginMonitor, Window.GetWindow(this));
                        break;
                }

                // メインタブの場合
                if (TabId == 0)
                {
                    // Only the main tab sends the end-of-audio-output notification, and only when
                    // a WCF control has been created.
                    if (LiveIPAssist?.WcfCtl != null)
                    {
                        // 音声出力の終わり
                        LiveIPAssist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.FinishRecKeepAudioOut, "");
                    }
                }
                // The master window is read once and used twice: here to cancel alarm mode, and
                // further down to report the live monitor state.
                MasterWindow master = (MasterWindow)Application.Current.MainWindow;
                if (master != null)
                {
                    // Alarm mode is cancelled only from tab id 1, and only while the monitor is in
                    // AlarmState, by calling the menu click handler directly.
                    if (master.LiveMonitorAlarmEventControl != null
                        && TabId == 1 
                        && master.LiveMonitorAlarmEventControl.MonitaState == LiveMonitorAlarmEventControl.MonitaStateType.AlarmState)
                    {
                        master.LiveMonitorAlarmEventControl.mnuAlarmModeCancelToolStripMenuItem_Click();
                    }
                }

                // The life-check timer is stopped before the live image processes are told to stop
                // and awaited below.
                if (_liveIpLifeCheckTimer != null)
                {
                    _liveIpLifeCheckTimer.Stop();
                }
                // ライブタブの場合
                if (LiveIPAssist?.WcfCtl != null)
                {
                    // All image areas are told to stop (area 0, delayed), and the plugin tab
                    // registered under PluginTabName is closed before waiting for the processes.
                    LiveIPAssist?.WcfCtl?.StopAllAreaNty(0, delayFlag: true);
                    ASM300PluginService.Close(PluginTabName);
                    string sProcWaitTime = "StopProcessWaitTime"; // 処理終了の最大待ち時間
                    // The default total wait is 30000 ms, replaced by the StopProcessWaitTime
                    // constant when that key exists.
                    int nAllWaitTime = 30000; // 最大30秒
                    if (ConstantManager.Instance.CheckKey(sProcWaitTime))
                    {
                        nAllWaitTime = ConstantManager.Instance.GetAsInt("StopProcessWaitTime");
                    }
                    // One wait budget is shared by all processes. Each WaitForExit gets whatever
                    // remains, and a process still running when its wait ends is killed. For
                    // example, with a 30000 ms budget, a first process that takes 12000 ms leaves
                    // 18000 ms for the second. An exception from one process is logged and the
                    // loop moves on to the next.
                    foreach (Process liveIP in LiveIPAssist.LiveIP)
                    {
                        DateTime dtNowTime = DateTime.Now;

                        try
                        {
                            if (!liveIP.WaitForExit(nAllWaitTime))
                            {
                                APLog.PrintEx("ASM300", APLog.LogLevel.Trace, "LiveIp kill.");
                                liveIP.Kill();
                            }
                        }
                        catch (Exception ex)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Trace, ex.Message + ex.StackTrace);
                        }

                        // The elapsed time also counts the Kill call, so a slow kill shrinks the
                        // budget left for the remaining processes.
                        TimeSpan span = DateTime.Now - dtNowTime;
                        nAllWaitTime = nAllWaitTime - (int)span.TotalMilliseconds;
                        // Once the budget is spent, each remaining process still gets a 1000 ms
                        // wait before it is killed, rather than a zero or negative timeout.
                        if (nAllWaitTime <= 0)
                        {
                            nAllWaitTime = 1000;
                        }
                    }
                }
                // Tab group n frees slot n-1 in LiveIpIndex, so group 3 clears index 2. Group 0
                // frees nothing.
                if (this._tabGrpId > 0)
                {
                    LiveIpIndex.Set(_tabGrpId - 1, false);
                }

                // The WCF channel is closed only after every live image process has exited or been
                // killed.
                LiveIPAssist?.WcfCtl?.Close();

                // 共有メモリの削除
                if (_memName == SharedMemoryName.pictureid_1094 && _sharedMemoryManager1 != null)
                {
                    _sharedMemoryManager1.Dispose();
                    _sharedMemoryManager1 = null;
                }
                if (_memName == SharedMemoryName.pictureid_2094 && _sharedMemoryManager2 != null)
                {
                    _sharedMemoryManager2.Dispose();
                    _sharedMemoryManager2 = null;
                }
                if (_memName == SharedMemoryName.pictureid_3094 && _sharedMemoryManager3 != null)
                {
                    _sharedMemoryManager3.Dispose();
                    _sharedMemoryManager3 = null;
                }
                if (_memName == SharedMemoryName.pictureid_4094 && _sharedMemoryManager4 != null)
                {
                    _sharedMemoryManager4.Dispose();
                    _sharedMemoryManager4 = null;
                }

                if (_statusTimer != null)
                {
                    _statusTimer.Stop();
                }

                // CU950制御の停止
                if (_cu950Control?.cu950ControllerEventManager != null)
                {
                    _cu950Control?.cu950ControllerEventManager.Stop();
                }
                _cu950Control?.Dispose();

                // The decoder, report entry and reporting windows are closed only if this tab
                // opened them.
                if (_decoderForm != null)
                {
                    _decoderForm.Close();
                }
                if (_reportEntryForm != null)
                {
                    _reportEntryForm.Close();
                }
                if (_reportingWindow != null)
                {
                    _reportingWindow.Close();
                }

                // The external device control lives in _commonData, so it has to be terminated
                // before _commonData is disposed further down.
                _commonData.m_ExDeviceControl?.Terminate();

                if (_posControl != null)
                {
                    // The image area is stopped before the position control that owns it is
                    // disposed.
                    _posControl.StopImageArea();

                    _posControl.Dispose();
                }

                if (master != null)
                {
                    // Each live tab (TabId above 0) sends the master window a zeroed monitor state
                    // with no data as it closes; the main tab sends nothing.
                    if (TabId > 0)
                    {
                        master.SendLiveMonitorState(0, 0, null);
                    }
                }

                _tlDataGetThreadManager?.EndTimeLineHelthCheck();

                // デバイスの停止
                _commonControl?.Close();
                // These controllers are closed through null-conditional calls, so any controller
                // never created for this tab is skipped without error.
                _morControl?.Close();
                _visibilityEnhancementControl?.Close();
                _displayControl?.Close();
                _sdControl?.Close();
                _hddControl?.Close();

                _logTimer?.Stop();

                // リソースの破棄
                _cameraControl?.Close();
                // _commonData is disposed last, because the steps above still read it, for example
                // m_ExDeviceControl.
                _commonData?.Dispose();


                if ((this.TabId == 1) || (this.TabId == 2) || (this.TabId == 3) || (this.TabId == 4))
                {
                    //プログレスバーを非表示にする
                    App._client?.Operation(ProgressbarClient.Operations.Hide, ProgressbarClient.ShowType.CloseTab, null, -1, 0, 0);
                }

                return (true);
            }
            catch(Exception ex) 
            {
                // Any failure is only logged at Trace level; the method still returns true, so the
                // closing flow carries on.
                APLog.PrintEx("ASM300", APLog.LogLevel.Trace, "ex = " + ex.ToString());
                return(true);
            }
        }

        /// <summary>
        /// Applies a change in one settings category to this tab. After the category-specific work,
        /// every call, including categories with no case of their own, reinitializes the toolbar
        /// for the current tab name.
        /// </summary>
        public void ItemSettingsChanged(SettingsType type)
        {
            switch (type)
            {
                case SettingsType.System:
                case SettingsType.Device:
                case SettingsType.Folder:
                    // System, Device and Folder changes share one rebuild. Only a Device change
                    // also closes the edge wait window first.
                    if (type == SettingsType.Device)
                    {
                        _equipmentContextMenuControl?.CloseEdgeWaitWindow();
                    }
                    // ツリーの更新
                    Collection<EquipmentModel> list = null;

                    // The full equipment list is filled by reference, stored in
                    // Utils.EquipmentModelsList for shared use, and used to rebuild both the
                    // device tree and the download tree from the same data.
                    ASDBRemoteObjectWrapper.GetEquipmentInfoAllList(ref list);
                    Utils.EquipmentModelsList = list;
                    this.SetDeviceTree(list);
                    // ダウンロードツリーの更新 03882
                    this.SetDownloadTree(list);

                    // Work depends on the lineup: AMS290 refreshes the visibility enhancement
                    // text, AMS300 resets the toolbar layout and GUI settings, and any other
                    // lineup does neither.
                    switch (Lorvolin.Bus.Asx.FW.Common.ConstantManager.Lineup)
                    {
                        case ConstantManager.LineupValue.AMS290:
                            Asm30SetVisibilityEnhancementText();
                            break;
                        case ConstantManager.LineupValue.AMS300:
                            _userLevelResourceControl.SetLayoutToolBar(false);
                            _userLevelResourceControl.SetGuiSetting();
                            break;
                    }

                    DisplayPartialHddPanel();

                    // Every rebuild returns the control tab to its first page.
                    ControlTab.SelectedIndex = 0;

                    //初回または、ツリー更新時にコンボボックスに値を入れみる
                    int set_interval = 0;
                    // Reads the interval chosen in the combo box that belongs to this tab group
                    // and hands it to SetComboBoxItems. For example, group 2 reads
                    // SequenceIntervalComboBoxLive2. A group outside 0 to 4 passes 0, and
                    // SelectedValue is unboxed straight to int.
                    switch (this._tabGrpId)
                    {
                        case 0:
                            set_interval = (int)SequenceIntervalComboBox.SelectedValue;
                            break;
                        case 1:
                            set_interval = (int)SequenceIntervalComboBoxLive1.SelectedValue;
                            break;
                        case 2:
                            set_interval = (int)SequenceIntervalComboBoxLive2.SelectedValue;
                            break;
                        case 3:
                            set_interval = (int)SequenceIntervalComboBoxLive3.SelectedValue;
                            break;
                        case 4:
                            set_interval = (int)SequenceIntervalComboBoxLive4.SelectedValue;
                            break;
                    }
                    SetComboBoxItems(set_interval);

                    // 設定完了後に画像情報表示設定を通知する
                    if (ImageInfoDisplay != null)
                    {
                        // The pending image info display setting is sent only when one exists, and
                        // only after the trees and combo boxes have been rebuilt.
                        this.LiveIPAssist?.WcfCtl?.SetImageInfoDisplayNty(ImageInfoDisplay);
                        // 送信したのでクリアする。
                        ImageInfoDisplay = null;
                    }

                    break;
                case SettingsType.Group:
                    this.SetGroupTree();
                    break;
                case SettingsType.IndividualGroup:
                    this.SetGroupTree();
                    // An IndividualGroup change rebuilds the group tree like a Group change and
                    // also notifies the live image side.
                    LiveIPAssist?.WcfCtl?.ChangeIndividualGroupInfoNty();
                    break;
                case SettingsType.Sequence:
                    this.SetSequenceTree();
                    break;
                case SettingsType.User:
                    // For a user change, the main tab only calls ExpandtlpControl(false), while a
                    // live tab re-runs LiveTabInitialize(true).
                    if(TabId == 0)
                    {
                        _userLevelResourceControl.ExpandtlpControl(false);
                    }
                    else
                    {
                        this.LiveTabInitialize(true);
                    }
                    break;
                case SettingsType.Controller:
                    // Controller settings are applied only on the AMS290 lineup; on other lineups
                    // this case does nothing.
                    if (Lorvolin.Bus.Asx.FW.Common.ConstantManager.Lineup == ConstantManager.LineupValue.AMS290)
                    {
                        SetOutSideInterface();
                    }
                    break;
                case SettingsType.TerminateChild:
                    TerminateChildControl();
                    break;
                case SettingsType.Decoder:
                    // A decoder change rebuilds the device tree with a null list instead of
                    // fetching the equipment list again.
                    SetDeviceTree(null);
                    break;
                case SettingsType.FaceSearch:
                    if (this._faceMonitor != null)
                    {
                        // 02253 FaceMatchingのアラーム削除確認設定を取得する。
                        int dummyInt1 = -1;
                        int dummyInt2 = -1;
                        int dummyInt3 = -1;
                        int dummyInt4 = -1;
                        // GetAutoFSMonitor fills four values, but only the fourth is used. A value
                        // of 1 turns on the confirmation before alarm deletion, and any other
                        // value turns it off. This runs only when a face monitor exists.
                        ASDBRemoteObjectWrapper.GetAutoFSMonitor(ref dummyInt1, ref dummyInt2, ref dummyInt3, ref dummyInt4);
                        this._faceMonitor.uc_Face.ConfirmAlmDel = (dummyInt4 == 1) ? true : false;
                    }
                    break;
            }

            //ライブ画像ウィンドウが開かれている場合はライブ画像ウィンドウのツールバーを更新する
            TabNameType tabName = _tabName;
            // Runs after the switch for every settings type, passing the type so the toolbar can
            // react to it.
            InitializeToolbar(tabName, type, false);
        }

        /// <summary>
        /// Responds to this tab gaining or losing selection. If sender is not a TabItem, tab is
        /// null, and the resulting exception is caught and only logged.
        /// </summary>
        public void ItemTabSelectedChange(object sender, RoutedEventArgs e)
        {
            try
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "");
                TabItem tab = sender as TabItem;
                // The new selection state is stored before the size and visibility work below.
                _tabSelected = tab.IsSelected;
                APLog.PrintEx("ASM300", APLog.LogLevel.Debug , "tab.IsSelected=" + tab.IsSelected);
                
                if (tab.IsSelected)
                {
                    // Makes the same sizing call as the image area resize handler, on every
                    // selection.
                    AdjustLiveIpSize();
                    // Exactly one of the five sequence interval combo boxes is made visible: the
                    // one for this tab group. For example, group 3 shows
                    // SequenceIntervalComboBoxLive3 and collapses the other four, and a group
                    // outside 0 to 4 changes none of them.
                    switch (this._tabGrpId)
                    {
                        case 0:
                            SequenceIntervalComboBox.Visibility = System.Windows.Visibility.Visible;
                            SequenceIntervalComboBoxLive1.Visibility = System.Windows.Visibility.Collapsed;
                            SequenceIntervalComboBoxLive2.Visibility = System.Windows.Visibility.Collapsed;
                            SequenceIntervalComboBoxLive3.Visibility = System.Windows.Visibility.Collapsed;
                            SequenceIntervalComboBoxLive4.Visibility = System.Windows.Visibility.Collapsed;
                            break;
                        case 1:
                            SequenceIntervalComboBox.Visibility = System.Windows.Visibility.Collapsed;
                            SequenceIntervalComboBoxLive1.Visibility = System.Windows.Visibility.Visible;
                            SequenceIntervalComboBoxLive2.Visibility = System.Windows.Visibility.Collapsed;
                            SequenceIntervalComboBoxLive3.Visibility = System.Windows.Visibility.Collapsed;
                            SequenceIntervalComboBoxLive4.Visibility = System.Windows.Visibility.Collapsed;
                            break;
                        case 2:
                            SequenceIntervalComboBox.Visibility = System.Windows.Visibility.Collapsed;
                            SequenceIntervalComboBoxLive1.Visibility = System.Windows.Visibility.Collapsed;
                            SequenceIntervalComboBoxLive2.Visibility = System.Windows.Visibility.Visible;
                            SequenceIntervalComboBoxLive3.Visibility = System.Windows.Visibility.Collapsed;
                            SequenceIntervalComboBoxLive4.Visibility = System.Windows.Visibility.Collapsed;
                            break;
                        case 3:
                            SequenceIntervalComboBox.Visibility = System.Windows.Visibility.Collapsed;
                            SequenceIntervalComboBoxLive1.Visibility = System.Windows.Visibility.Collapsed;
                            SequenceIntervalComboBoxLive2.Visibility = System.Windows.Visibility.Collapsed;
                            SequenceIntervalComboBoxLive3.Visibility = System.Windows.Visibility.Visible;
                            SequenceIntervalComboBoxLive4.Visibility = System.Windows.Visibility.Collapsed;
                            break;
                        case 4:
                            SequenceIntervalComboBox.Visibility = System.Windows.Visibility.Collapsed;
                            SequenceIntervalComboBoxLive1.Visibility = System.Windows.Visibility.Collapsed;
                            SequenceIntervalComboBoxLive2.Visibility = System.Windows.Visibility.Collapsed;
                            SequenceIntervalComboBoxLive3.Visibility = System.Windows.Visibility.Collapsed;
                            SequenceIntervalComboBoxLive4.Visibility = System.Windows.Visibility.Visible;
                            break;
                    }
                }
                else
                {
                    // INTEGRATE003
                    if (this._liveIP_Assist?.LiveIP == null)
                    {
                        // シングル表示以外も呼ばれるので、return追加
                        APLog.Print("GetCheckRegistKeyInfo:", APLog.LogLevel.Debug, "_liveIP_Assist?.LiveIP is null");
                        return;
                    }

                    // When the tab loses selection, the main window of each child live image
                    // process is hidden using its MainWindowHandle.
                    foreach (Process process in this._liveIP_Assist?.LiveIP)
                    {
                        _liveIP_Assist?.HideChildProcess(process.MainWindowHandle);
                    }
                }
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "ex=" + ex.ToString());
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Task.Run only queues a BeginInvoke back onto the UI thread, so all tree searching and
        /// brush changes run on the dispatcher. The await completes once the work is queued, not
        /// when the search has finished.
        /// </summary>
        private async void VideoSearchTextBox_SearchButtonClick(object sender, SearchButtonClickEventArgs e)
        {
            string searchStr = e.InputString;
            await Task.Run(() =>
            {
                this.Dispatcher.BeginInvoke(
                    new System.Action(() =>
                    {
                        try
                        {
                            // BeginInit and EndInit wrap all four tree searches in matching pairs,
                            // so the trees take in the visibility changes from the search as one
                            // batch.
                            this.DeviceTreeView.BeginInit();
                            this.GroupTreeView.BeginInit();
                            this.SequenceTreeView.BeginInit();
                            this.DownloadTreeView.BeginInit();
                            bool bDeviceHit;
                            // When HSMode is 0, the device tree is searched item by item; any
                            // other value uses the parent-level search. The group and sequence
                            // trees always use the item search, and the download tree uses the
                            // check-tree search.
                            if (ConstantManager.Instance.GetAsInt("HSMode") == 0)
                            {
                                bDeviceHit = TreeViewItemAssistant.SearchTreeViewModel(
                                                   searchStr,
                                                   this.DeviceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);
                            }
                            else
                            {
                                bDeviceHit = TreeViewItemAssistant.SearchParentTreeViewModel(
                                                         searchStr, this.DeviceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);
                            }
                            bool bGroupHit = TreeViewItemAssistant.SearchTreeViewModel(
                                            searchStr,
                                            this.GroupTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);

                            bool bSequenceHit = TreeViewItemAssistant.SearchTreeViewModel(
                                                    searchStr,
                                                    this.SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);

                            bool bDownloadHit = CheckTreeViewItemAssistant.SearchCheckTreeViewItem(
                                                    searchStr,
                                                    this.DownloadTreeView.ItemsSource as ObservableCollection<CheckTreeViewModel>);

                            this.DeviceTreeView.EndInit();
                            this.GroupTreeView.EndInit();
                            this.SequenceTreeView.EndInit();
                            this.DownloadTreeView.EndInit();

                            // Each expander gets the hit brush only when its own tree matched and
                            // the search text is not empty. An empty search puts the header brush
                            // back on all four expanders, whatever the helpers returned.
                            if (bDeviceHit && !string.IsNullOrEmpty(searchStr))
                            {
                                this.DeviceTreeExpander.Background = ResourceAssistant.GetResources("ASMSearchHitBackgroundBrush") as Brush;
                            }
                            else
                            {
                                this.DeviceTreeExpander.Background = ResourceAssistant.GetResources("ASMHeaderBackgroundBrush") as Brush;
                            }

                            if (bGroupHit && !string.IsNullOrEmpty(searchStr))
                            {
                                this.GroupTreeExpander.Background = ResourceAssistant.GetResources("ASMSearchHitBackgroundBrush") as Brush;
                            }
                            else
                            {
                                this.GroupTreeExpander.Background = ResourceAssistant.GetResources("ASMHeaderBackgroundBrush") as Brush;
                            }

                            if (bSequenceHit && !string.IsNullOrEmpty(searchStr))
                            {
                                this.SequenceTreeExpander.Background = ResourceAssistant.GetResources("ASMSearchHitBackgroundBrush") as Brush;
                            }
                            else
                            {
                                this.SequenceTreeExpander.Background = ResourceAssistant.GetResources("ASMHeaderBackgroundBrush") as Brush;
                            }

                            if (bDownloadHit && !string.IsNullOrEmpty(searchStr))
                            {
                                this.DownloadExpander.Background = ResourceAssistant.GetResources("ASMSearchHitBackgroundBrush") as Brush;
                            }
                            else
                            {
                                this.DownloadExpander.Background = ResourceAssistant.GetResources("ASMHeaderBackgroundBrush") as Brush;
                            }                            
                        }
                        catch(Exception ex)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Trace, "非同期の例外発生 ex = " + ex.ToString());
                        }
                    }), System.Array.Empty<System.Object>());
            });
        }

        private void MenuPanelGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            SetMenuPanelContentSize();
        }

        private void ImageArea_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            AdjustLiveIpSize();
        }

        /// <summary>
        /// Deferred through BeginInvoke, so both positions are read when the action runs, not when
        /// the button went down. When an item is under the pointer, the handler captures the mouse,
        /// attaches the move handler, records the down point and item, and sets _bWaitStartLive for
        /// the button-up handler.
        /// </summary>
        private void DeviceTreeViewItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Dispatcher.BeginInvoke(
            new System.Action(() =>
            {
                try
                {
                    APLog.PrintEx("OperationContent", APLog.LogLevel.Debug, string.Empty);
                    TreeView tree = sender as TreeView;
                    var deviceItem = TreeViewItemAssistant.GetTreeViewItemFromPoint(tree, e.GetPosition(tree));
                    if (deviceItem != null)
                    {
                        tree.CaptureMouse();
                        // The move handler is attached on every button-down that hits an item. It
                        // is detached by the move handler itself, after a drag or on lost capture,
                        // and by button-up. Removing it with a new delegate instance works because
                        // delegates with the same target and method compare equal.
                        tree.MouseMove += new System.Windows.Input.MouseEventHandler(DeviceItem_MouseMove);

                        _deviceItemMouseDownPoint = Mouse.GetPosition(tree);

                        _bWaitStartLive = true;
                        //ASM3次期検討
                        //mouse down device item 
                        _mouseDownDeviceItem = deviceItem;

                    }
                }
                catch(Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Trace, "非同期の例外発生 ex = " + ex.ToString());
                }
            }),System.Array.Empty<System.Object>());
        }

        /// <summary>
        /// Treats a move as a drag once the pointer is more than 5 pixels from the button-down
        /// point on either axis. For example, a button-down at (100, 50) and a move to (104, 56)
        /// differ by 6 on Y, which starts a drag.
        /// </summary>
        private void DeviceItem_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            TreeView tree = sender as TreeView;
            var deviceItem = TreeViewItemAssistant.GetTreeViewItemFromPoint(tree, e.GetPosition(tree));
            if (deviceItem != null)
            {
                //maus point
                Point currentPosition = Mouse.GetPosition(tree);
                //check tree capture
                if (!tree.IsMouseCaptured)
                {
                    tree.MouseMove -= new System.Windows.Input.MouseEventHandler(DeviceItem_MouseMove);
                    return;
                }
                if (Math.Abs(_deviceItemMouseDownPoint.X - currentPosition.X) > 5 ||
                    Math.Abs(_deviceItemMouseDownPoint.Y - currentPosition.Y) > 5)
                {
                    //ASM3次期検討
                    //In ItemMouseMove to get DeviceItemTreeView information, somehow get different information from MouseDown and MouseMove
                    //Therefore, if it is determined to be DragDrop at ItemMouseMove, the currently selected item will be rewritten by the device item held at MouseDown.
                    //CustomerIssue Modified Start

                    if (_mouseDownDeviceItem != null)
                    {
                        // When the item under the pointer differs in equipment or camera id from
                        // the one stored at button-down, the stored item is used for the drag.
                        if (_mouseDownDeviceItem.EquipmentID != deviceItem.EquipmentID || _mouseDownDeviceItem.CameraID != deviceItem.CameraID)
                        {
                            APLog.Print("OperationContent", APLog.LogLevel.Debug, "マウスダウンとDragDropと判断した時で取得される機器情報が違うため書き換える");
                            deviceItem = _mouseDownDeviceItem;
                        }
                    }
                    //CustomerIssue Modified End

                    Console.WriteLine("DragDrop");
                    // Capture is released before the drag is handed off. Button-up then sees no
                    // capture and skips the live start path.
                    tree.ReleaseMouseCapture();
                    tree.MouseMove -= new System.Windows.Input.MouseEventHandler(DeviceItem_MouseMove);

                    string eqType = string.Empty;
                    // An equipment id of 0 skips the type lookup, so eqType stays empty and the
                    // item goes to the display control's drag handling.
                    if (deviceItem.EquipmentID != 0)
                    {
                        eqType = EquipmentManager.Instance.GetInfo(deviceItem.EquipmentID, "Type");
                    }
                    if (eqType == "Decoder")
                    {
                        // A decoder item starts no drag; leaving Handled false lets the move event
                        // keep routing.
                        e.Handled = false;
                    }
                    else
                    {
                        DisplayControl dispClick = _displayControl;
                        dispClick.tvwEquipmentsTree_MouseMove(deviceItem, e);
                    }

                    // The wait flag and stored item are cleared once a drag has been decided,
                    // whether or not it was a decoder.
                    _bWaitStartLive = false;
                    _mouseDownDeviceItem = null;
                }
            }
        }

        /// <summary>
        /// Handles a click on the device tree under the LiveWindow exclusion lock. exitExcl marks
        /// the paths where the lock must not be released here: when it was never granted, or when a
        /// live start or auto group takes it over. Otherwise the finally block releases it. The
        /// item stored at button-down is always cleared.
        /// </summary>
        private void DeviceTreeViewItem_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            bool exitExcl = false;

            try
            {
                APLog.Print("OperationContent", APLog.LogLevel.Debug, "DeviceTreeViewItem_MouseLeftButtonUp()");
                // 排他情報チェック
                if (!ExclusionControlManage.Instance.GetExclusionControl(Lorvolin.Bus.Asx.FW.Common.ConstantManager.CallControls.LiveWindow, this))
                {
                    exitExcl = true; // 排他解除しないで終了
                    return;
                }

                APLog.RnoteOverUSER("機器ツリーボタンアップイベント");

                TreeView tree = sender as TreeView;
                bool deviceNameClick = false;
                // The helper fills deviceNameClick by reference; only the DVR auto-group path
                // below reads it.
                var deviceItem = TreeViewItemAssistant.GetTreeViewItemFromPointIncudingClickPoint(tree, e.GetPosition(tree), ref deviceNameClick);
                if (deviceItem != null)
                {
                    //ASM3次期検討
                    //In ItemMouseUp to get DeviceItemTreeView information, somehow get different information from MouseDown and MouseUp
                    //Therefore, if it is determined to be MouseUp at ItemMouseup, the currently selected item will be rewritten by the device item held at MouseDown.
                    if (_mouseDownDeviceItem != null)
                    {
                        // As in the move handler, the item stored at button-down wins when its
                        // equipment or camera id differs from the one found at release.
                        if (_mouseDownDeviceItem.EquipmentID != deviceItem.EquipmentID || _mouseDownDeviceItem.CameraID != deviceItem.CameraID)
                        {
                            APLog.Print("OperationContent", APLog.LogLevel.Debug, "マウスダウンとマウスアップで取得される機器情報が違うため書き換える");
                            deviceItem = _mouseDownDeviceItem;
                        }
                    }

                    APLog.Print("OperationContent", APLog.LogLevel.Debug, "deviceItem.EquipmentID:" + deviceItem.EquipmentID + " targetTree.IsIsMouseCaptured:" + tree.IsMouseCaptured);

                    // ライブIPへのコマンド発行回数低減
                    if (tree.IsMouseCaptured && deviceItem.EquipmentID != 0 && deviceItem.Talvato == false)
                    {
                        int equipmentID = deviceItem.EquipmentID;
                        int cameraID = deviceItem.CameraID;
                        var eqName = DisplayControl.GetEquipmentName(equipmentID);
                        int eqType = DisplayControl.GetEquipmentType(equipmentID);
                        var CameraName = DisplayControl.GetCameraName(cameraID);
                        string iconType = EquipmentManager.Instance.GetInfo(equipmentID, "IconType");
                        Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("OperationContent", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Debug, "cameraID:" + cameraID + " eqType:" + eqType + " iconType:" + iconType + " deviceNameClick:" + deviceNameClick);
                        bool startLive = false;
                        // A live start needs a camera id above 0 and at least one of these: the
                        // play state is PlayCommand, the selected area shows a different camera,
                        // or continuous play is off. For example, clicking camera 7 while the
                        // selected area already shows camera 7, with continuous play on and
                        // another play state, starts nothing.
                        if (cameraID > 0)
                        {
                            // 本来はライブ画像の連続再生が有効な時は
                            // 直に再生する。----
                            if (_commonData.PlayState == PlayStateType.PlayCommand || _commonData._areaInfo[_commonData._selectArea].imageInfo.cameraID != cameraID || !RegistryAssistant.Instance.PlayContiniue)
                            {
                                // 連続再生無しを指定している場合  シングルの表示
                                //   再生中が再生要求中、停止中を判断しているのは
                                //  同じカメラIDをダブルクリックされると単独でライブ再生要求がIVに
                                //  2重で来た場合のが混乱防止のためを目的にしている
                                // 
                                //こちらで判断するとIVで判断することとなり上記問題が発生するので
                                //IVからの通知受信前後に判断できるようにした。
                                // Begin プラグインシングル対応 ------------
                                // [機器名]ツリーを右クリックする前に画像欄に
                                // 映っているプラグインを全て消して表示させないように
                                LiveIPAssist?.WcfCtl?.DelAreaImageInfoNty(equipmentID, cameraID);
                                // End プラグインシングル対応 ------------
                                StartLive(equipmentID, cameraID, ConstantManager.CallControls.LiveWindow, (int)ImageArea.ImageChgType.CamSgl);
                                //Rapiドット操作ログ 2016/07/07 ADD START
                                CommonControlEvent.OperationLogWriterLap("OPE_LOG_EQUIP_CLICK_CAMERA_ICON", equipmentID, cameraID, _commonData._flgFullScreenForm, false, false);
                                //Rapiドット操作ログ 2016/07/07 ADD END

                                startLive = true;

                                exitExcl = true; // 排他解除しないで終了 ライブウィンドウから解除
                            }
                        }
                        else if (eqType == (int)EquipmentTypeEnum.Decoder)
                        {
                            // Decoders open the decoder form unless their icon type is GXD300.
                            if (iconType != "GXD300")
                            {
                                DispDecoderForm(equipmentID);
                            }
                        }
                        else if (eqType == (int)EquipmentTypeEnum.DVR)
                        {
                            // Only DVRs whose icon type is in this list can set an auto group, and
                            // only on a click on the name with HSMode or AUTOGroup equal to 1. In
                            // that case the exclusion lock is kept.
                            if ("NV200" == iconType ||
                            "NX100" == iconType ||
                            "NX200" == iconType ||
                            "NX300" == iconType ||
                            "NX400" == iconType ||
                            "NX400ACT" == iconType ||
                            "NX400STB" == iconType ||
                            "NU101" == iconType ||
                            "NU201" == iconType ||
                            "NU300" == iconType ||
                            "NU301" == iconType ||
                            "NX210" == iconType ||
                            "NX210ACT" == iconType ||
                            "NX210STB" == iconType ||
                            "NX310" == iconType ||
                            "NX410" == iconType ||
                            "NX510" == iconType ||
                            "NX310ACT" == iconType ||
                            "NX310STB" == iconType ||
                            "NX410ACT" == iconType ||
                            "NX410STB" == iconType ||
                            "NX510ACT" == iconType ||
                            "NX510STB" == iconType )
                            {
                                if (deviceNameClick)
                                {
                                    if (1 == ConstantManager.Instance.GetAsInt("HSMode") || 1 == ConstantManager.Instance.GetAsInt("AUTOGroup"))
                                    {
                                        SetAutogroup(equipmentID, Lorvolin.Bus.Asx.FW.Common.ConstantManager.CallControls.LiveWindow);

                                        exitExcl = true;
                                    }
                                }
                            }
                        }

                        // _bWaitStartLive stays true only when a live start was issued; every
                        // other path in this branch clears it.
                        if (!startLive)
                        {
                            _bWaitStartLive = false;
                        }
                    }
                    else
                    {
                        // Runs for items without capture, with equipment id 0, or with Talvato
                        // true. The operating window opens only when HSMode is 1.
                        _bWaitStartLive = false;
                        // 操作ウィンドウを起動する
                        if (1 == ConstantManager.Instance.GetAsInt("HSMode"))
                        {
                            TalvatoDvrManager.Instance.StartOperatingWindow(deviceItem.EquipmentID);
                        }
                    }
                    // The item-hit path releases capture and detaches the move handler itself
                    // before returning; the finally block still runs afterwards.
                    tree.ReleaseMouseCapture();
                    tree.MouseMove -= new System.Windows.Input.MouseEventHandler(DeviceItem_MouseMove);
                    return;
                }
                // Reached when no item is under the pointer: capture, the move handler and the
                // wait flag are all cleared.
                tree.ReleaseMouseCapture();
                tree.MouseMove -= new System.Windows.Input.MouseEventHandler(DeviceItem_MouseMove);
                _bWaitStartLive = false;
            }
            finally
            {
                //ASM3次期検討
                //Clear device item held at MouseDown at ItemMouseUp
                if ( !exitExcl )
                {
                    // Released only on paths that did not set exitExcl, so the lock is never
                    // released twice or released on behalf of the live window.
                    ExclusionControlManage.Instance.ReleaseExclusionControl(Lorvolin.Bus.Asx.FW.Common.ConstantManager.CallControls.LiveWindow, this);
                }
                _mouseDownDeviceItem = null;
            }
        }

    }
}
