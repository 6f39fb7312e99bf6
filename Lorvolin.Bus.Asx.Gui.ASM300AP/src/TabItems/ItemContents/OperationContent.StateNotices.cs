/*
 * Handles the notifications that reach the operation screen and turns them into control changes or
 * into values stored in the shared _commonData object that the rest of the class reads. Handlers
 * that change speaker or status icons queue their work with Dispatcher.BeginInvoke, so the caller
 * returns before the controls change. The other handlers act on the calling thread. The download
 * handler either fills the download form or starts a quick download built from database settings.
 * Every handler catches its own exceptions and logs them with APLog instead of passing them back
 * to the caller.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using ProgressbarApp;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Media3D;

using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;


using MahApps.Metro.Controls;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// OperationContent.xaml の相互作用ロジック
    /// </summary>
    public partial class OperationContent : Border, IDisposable
    {
        #region イベントハンドラの追加/削除

        #region 音声状態の通知
        /// <summary>
        /// Stores the sound type in the Tag of the three speaker buttons, hides all three, then
        /// shows at most one of them based on the type. The work runs later on the UI thread, and
        /// an exception inside it is logged there rather than seen by the caller.
        /// </summary>
        public void SoundState(ClSoundStateNtyData.SoundType type)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    //データを保持しておく
                    this.SpeakerButton.Tag = type;
                    this.SpeakerMuteButton.Tag = type;
                    this.SpeakerMuteGoutButton.Tag = type;

                    // All three buttons are hidden first, so the early return below, or a type the
                    // switch does not list, leaves none of them showing.
                    this.SpeakerButton.Visibility = System.Windows.Visibility.Hidden;
                    this.SpeakerMuteButton.Visibility = System.Windows.Visibility.Hidden;
                    this.SpeakerMuteGoutButton.Visibility = System.Windows.Visibility.Hidden;

                    // When the selected area's equipmentType is 1 and playback is paused, the
                    // buttons stay hidden whatever the type is, but the grid is still enabled and
                    // the Tags set above are kept. An out-of-range _selectArea throws and is
                    // logged by the catch.
                    if (this._commonData._areaInfo[this._commonData._selectArea].imageInfo.equipmentType == 1 &&
                        (this._commonData.PlayState == ImageAreaUC.PlayStateType.Pause))
                    {
                        this.SpeakerButtonGrid.IsEnabled = true;
                        return;
                    }

                    //音声状態に応じて、以下のように表示/非表示する
                    switch (type)
                    {
                        // AudioOff shows no button but leaves the grid usable.
                        case ClSoundStateNtyData.SoundType.AudioOff:
                            this.SpeakerButton.Visibility = System.Windows.Visibility.Hidden;
                            this.SpeakerMuteButton.Visibility = System.Windows.Visibility.Hidden;
                            this.SpeakerMuteGoutButton.Visibility = System.Windows.Visibility.Hidden;
                            this.SpeakerButtonGrid.IsEnabled = true;
                            break;
                        // AudioMute is the only case that disables the grid. Only the MuteGout
                        // button shows.
                        case ClSoundStateNtyData.SoundType.AudioMute:
                            this.SpeakerButton.Visibility = System.Windows.Visibility.Hidden;
                            this.SpeakerMuteButton.Visibility = System.Windows.Visibility.Hidden;
                            this.SpeakerMuteGoutButton.Visibility = System.Windows.Visibility.Visible;
                            this.SpeakerButtonGrid.IsEnabled = false;
                            break;
                        // Sound shows the plain speaker button.
                        case ClSoundStateNtyData.SoundType.Sound:
                            this.SpeakerButton.Visibility = System.Windows.Visibility.Visible;
                            this.SpeakerMuteButton.Visibility = System.Windows.Visibility.Hidden;
                            this.SpeakerMuteGoutButton.Visibility = System.Windows.Visibility.Hidden;
                            this.SpeakerButtonGrid.IsEnabled = true;
                            break;
                        // Mute shows the mute button and keeps the grid enabled, unlike AudioMute.
                        case ClSoundStateNtyData.SoundType.Mute:
                            this.SpeakerButton.Visibility = System.Windows.Visibility.Hidden;
                            this.SpeakerMuteButton.Visibility = System.Windows.Visibility.Visible;
                            this.SpeakerMuteGoutButton.Visibility = System.Windows.Visibility.Hidden;
                            this.SpeakerButtonGrid.IsEnabled = true;
                            break;
                    }
                }
                catch (System.Exception ex)
                {
                    // The exception is only logged, so a failure after the hiding step leaves all
                    // three buttons hidden.
                    APLog.PrintEx("TRACE", APLog.LogLevel.Error, ex.Message);
                }
            }));

        }
        #endregion

        #region カメラ音声モード通知(イベント)
        /// <summary>
        /// Stores the mode on the calling thread without dispatching. Casting an int to an enum
        /// does not throw, so any integer is stored, even one that matches no named member.
        /// </summary>
        public void AudioMode(int param)
        {
            try
            {
                this._commonData._cameraAudioMode = (OperationContentData.CameraAudioMode)param;
            }
            catch (System.Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] ClAudioModeNtyEvent()" + ex.Message);
            }
        }
        #endregion

        #region アイコン更新
        /// <summary>
        /// Each status field of the notification drives one grid: zero hides it and any other
        /// value, negative included, shows it. The whole update is queued to the UI thread, so
        /// _hasSdData is also written on that thread.
        /// </summary>
        public void IconState(ClGetStatusNtyData res)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {

                    // Example: stateSdBackup 0 hides SdGrid, while 1 or -1 shows it.
                    if (res.stateSdBackup == 0)
                    {
                        SdGrid.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        SdGrid.Visibility = System.Windows.Visibility.Visible;
                    }

                    if (res.stateAlarm == 0)
                    {
                        AlarmButtonOffGrid.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        AlarmButtonOffGrid.Visibility = System.Windows.Visibility.Visible;
                    }
                    if (res.stateError == 0)
                    {
                        ErrButtonGrid.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        ErrButtonGrid.Visibility = System.Windows.Visibility.Visible;
                    }
                    if (res.stateRec == 0)
                    {
                        RecordGrid.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        RecordGrid.Visibility = System.Windows.Visibility.Visible;
                    }

                    // The SD data state changes no control. It is only stored as a flag in the
                    // shared data.
                    if (res.stateSdData == 0)
                    {
                        this._commonData._hasSdData = false;
                    }
                    else
                    {
                        this._commonData._hasSdData = true;
                    }

                }
                catch (Exception ex)
                {
                    // A failure part way through leaves the grids already handled in their new
                    // state and the rest unchanged.
                    APLog.PrintEx("TRACE", APLog.LogLevel.Error, ex.Message);
                }
            }));

        }
        #endregion

        #region ダウンロード情報通知(イベント)
        /// <summary>
        /// Builds the target time from the notification, closes the mic setting panel if it is
        /// open, and marks the tree view for the notified camera. It then either fills the download
        /// form or starts a quick download at once. When data is null, only the START line is
        /// logged.
        /// </summary>
        public void ClDownloadNtyEvent(ClDownloadNtyData data)
        {
            try
            {
                APLog.RnoteOverOPE();
                APLog.Print("TRACE", APLog.LogLevel.Debug, "[WCF] ClDownloadNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.Debug, MethodBase.GetCurrentMethod().Name + " START");
                int cameraID = 0;
                if (null != data)
                {
                    int equipmentID = data.equipmentID;
                    cameraID = data.cameraID;
                    int selectCH = data.cameraCH;

                    // The area time is combined with the time zone and summertime flag. Its
                    // LocalTime is the base for both the form times and the quick download range.
                    AsDateTime targetTime = new AsDateTime(data.selectAreaTime, data.timeZone, data.summertime);

                    try
                    {
                        // Closing the mic panel is queued to the UI thread and not awaited, so the
                        // steps below run without waiting for it.
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            //マイク調整中は調整画面を閉じる
                            if (this.MicSettingGrid.IsVisible)
                            {
                                // Reuses the mic setup button's click handler, with null sender
                                // and arguments, to close the panel.
                                this.MicSetupButton_Click(null, null);
                            }
                        }));

                        if (null != targetTime)
                        {

                            // The tree view's ItemsSource is passed as CheckTreeViewModel items
                            // together with the notified camera ID. If the source is some other
                            // type, the as cast passes null.
                            SetTreeViewCheckState(this.DownloadTreeView.ItemsSource as IEnumerable<CheckTreeViewModel>, cameraID);
                            // The download type picks the path. ClDownloadNty only fills the form
                            // and opens the expander, and any other type starts a quick download
                            // immediately.
                            if (data.downloadType == ClDownloadNtyData.DownloadType.ClDownloadNty)
                            {
                                bool ret = false;
                                // A playState of exactly 2 checks the reserved SD box, and every
                                // other value leaves it unchecked.
                                if (data.playState == 2)
                                {
                                    ret = true;
                                }

                                //表示開始時刻を5秒過去にセットする
                                DateTime start = targetTime.LocalTime.AddSeconds(-5);
                                // The date goes to the picker, and the hour, minute and second are
                                // used as combo box indexes, which assumes each list starts at 0
                                // in order. Example: a target of 10:00:03 gives a start of
                                // 09:59:58, so the indexes are 9, 59 and 58. A target of 00:00:02
                                // moves the date back one day.
                                this.DLStartDatePicker.SelectedDate = start.Date;
                                this.DLStartHourComboBox.SelectedIndex = start.Hour;
                                this.DLStartMinComboBox.SelectedIndex = start.Minute;
                                this.DLStartSecComboBox.SelectedIndex = start.Second;

                                //表示終了時刻をセットする
                                DateTime end = targetTime.LocalTime.AddSeconds(590);
                                // The end is 590 seconds after the target, so the form covers 595
                                // seconds. Example: 10:00:03 gives 10:09:53.
                                this.DLEndDatePicker.SelectedDate = end.Date;
                                this.DLEndHourComboBox.SelectedIndex = end.Hour;
                                this.DLEndMinComboBox.SelectedIndex = end.Minute;
                                this.DLEndSecComboBox.SelectedIndex = end.Second;

                                // Applies the playState result computed above to the reserved SD
                                // check box.
                                this.DLReservedSDCheckBox.IsChecked = ret;

                                // Nothing is downloaded in this branch. The filled form is only
                                // shown by expanding the panel.
                                this.DownloadExpander.IsExpanded = true;

                            }
                            else
                            {
                                DownLoadSettingModel downLoadSetting = null;

                                // Fills downLoadSetting by ref from the database. Its quick
                                // download fields set the time range, file format and method
                                // below.
                                ASDBRemoteObjectWrapper.GetDownLoadSetting(ref downLoadSetting);//DB値取得

                                string path = ConstantManager.Instance.GetAsString("QuickDownloadPath");
                                // Environment variables in the configured path, such as
                                // %USERPROFILE%, are replaced with their values before the path is
                                // used.
                                path = Environment.ExpandEnvironmentVariables(path);

                                // The range starts QuickDlPreDlTime seconds before the target and
                                // lasts QuickDlDlTime seconds counted from that start. Example:
                                // with a target of 10:00:00, a pre time of 10 and a length of 30,
                                // the range runs from 09:59:50 to 10:00:20.
                                DateTime startTime = targetTime.LocalTime.AddSeconds((downLoadSetting.QuickDlPreDlTime * -1));
                                DateTime endTime = startTime.AddSeconds(downLoadSetting.QuickDlDlTime);

                                // Hands the tree view, the computed range, the database file
                                // format and method, and the expanded path to the shared download
                                // control.
                                this._downloadCommonControl.DownloadProcess(this.DownloadTreeView, startTime, endTime, false, true, false, false, downLoadSetting.QuickDlFileFormat, downLoadSetting.N3rDlMethodNx, path, true);
                            }
                        }
                    }
                    catch
                    {
                        // Rethrows to the outer catch, which logs the error. The END line is then
                        // skipped.
                        throw;
                    }

                    APLog.Print("WCF   \u3000", APLog.LogLevel.Debug, MethodBase.GetCurrentMethod().Name + " END");
                }
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] ClDownloadNtyEvent()" + ex.Message);
            }

        }


        #endregion

        #region ポップアップWindow通知処理
        /// <summary>
        /// ポップアップWindow通知処理
        /// </summary>
        /// <param name="data">ポップアップWindow通知データ</param>
        public void ClPopupNtyEvent(ClPopupNtyData data)
        {
            try
            {
                APLog.RnoteOverOPE();
                APLog.Print("TRACE", APLog.LogLevel.Debug, "[WCF] ClPopupNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.Debug, MethodBase.GetCurrentMethod().Name + " START");
                APLog.Print("WCF   \u3000", APLog.LogLevel.Debug, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] ClPopupNtyEvent()" + ex.Message);
            }

        }
        #endregion

        #region フォーム有効設定通知処理
        /// <summary>
        /// フォーム有効設定通知処理
        /// </summary>
        /// <param name="data">フォーム有効設定通知データ</param>
        public void ClFormEnableSetNtyEvent(ClFormEnableSetNtyData data)
        {
            // Sets IsEnabled on every open MasterWindow and ChildWindow to one shared value.
            // Windows of other types are left alone.
            try
            {
                APLog.RnoteOverOPE();
                APLog.Print("TRACE", APLog.LogLevel.Debug, "[WCF] ClFormEnableSetNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.Debug, MethodBase.GetCurrentMethod().Name + " START");
                // 画面ロック設定を行う
                MasterWindow mainWindow = System.Windows.Application.Current.MainWindow as MasterWindow;
                bool bEnableSet = false;

                // Enabling needs both the true flag and a main window that is a MasterWindow.
                // Example: enabledFlag true with some other main window type still disables
                // everything.
                if ((data.enabledFlag == true) && (mainWindow != null))
                {
                    bEnableSet = true;
                }
                else
                {
                    bEnableSet = false;
                }

                // Reading Application.Current.Windows and setting IsEnabled needs the dispatcher
                // thread. A call from another thread throws, and the exception is logged by the
                // catch below.
                foreach (Window item in System.Windows.Application.Current.Windows)
                {
                    MasterWindow win = item as MasterWindow;
                    if (win != null)
                    {
                        // MasterWindowを制御
                        win.IsEnabled = bEnableSet;
                        // After each MasterWindow is changed, the main window is focused and
                        // activated again, so it ends up as the active window.
                        mainWindow.Focus();
                        mainWindow.Activate();
                    }
                    else
                    {
                        ChildWindow child = item as ChildWindow;
                        if (child != null)
                        {
                            // ChildWindowを制御
                            child.IsEnabled = bEnableSet;
                        }
                    }
                }
                // Logs the end of the handler. This line is reached only if no exception was
                // thrown above.
                APLog.Print("WCF   \u3000", APLog.LogLevel.Debug, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] ClFormEnableSetNtyEvent()" + ex.Message);
            }

        }
        #endregion

        #region 自動シークエンスタイマー開始
        /// <summary>
        /// 自動シークエンスタイマー開始
        /// </summary>
        /// <param name="tabId">自動シークエンスタイマーを開始するタブ番号</param>
        public void ClSetSequenceTimerNty(int tabId)
        {
            // Picks a display's sequence timer by tabId: 0 is the operation tab and 1 to 4 are the
            // live tabs. Any other value changes nothing. In each case the timer is set only when
            // it is already enabled and not paused, so a paused timer is left as it is.
            try
            {
                APLog.RnoteOverOPE();
                APLog.Print("TRACE", APLog.LogLevel.Debug, "[WCF] ClSetSequenceTimerNty() ");
                APLog.Print("WCF   ←", APLog.LogLevel.Debug, MethodBase.GetCurrentMethod().Name + " START");
                MasterWindow mainWindow = System.Windows.Application.Current.MainWindow as MasterWindow;
                if (mainWindow != null)
                {
                    if (tabId == 0)
                    {
                        if (mainWindow.OpeItem.OperationTabItemContent.displayControl.SequenceTimer.IsEnabled == true)
                        {
                            if (mainWindow.OpeItem.OperationTabItemContent.displayControl.SequenceTimer.IsPause == false)
                            {
                                mainWindow.OpeItem.OperationTabItemContent.displayControl.SequenceTimer.IsEnabled = true;
                            }
                        }
                    }
                    else if (tabId == 1)
                    {
                        // 監視アラーム中は開始しない
                        if (mainWindow.LiveMonitorAlarmEventControl.MonitaState != LiveMonitorAlarmEventControl.MonitaStateType.AlarmState)
                        {
                            // Only live tab 1 is skipped while the monitor is in alarm state. Tabs
                            // 0 and 2 to 4 have no alarm check.
                            if (mainWindow.Live1TabItem.LiveTabItemContent.displayControl.SequenceTimer.IsEnabled == true)
                            {
                                if (mainWindow.Live1TabItem.LiveTabItemContent.displayControl.SequenceTimer.IsPause == false)
                                {
                                    mainWindow.Live1TabItem.LiveTabItemContent.displayControl.SequenceTimer.IsEnabled = true;
                                }
                            }
                        }
                    }
                    else if (tabId == 2)
                    {
                        // Tab 2 uses the same enabled and not-paused conditions as the other tabs.
                        if (mainWindow.Live2TabItem.LiveTabItemContent.displayControl.SequenceTimer.IsEnabled == true)
                        {
                            if (mainWindow.Live2TabItem.LiveTabItemContent.displayControl.SequenceTimer.IsPause == false)
                            {
                                mainWindow.Live2TabItem.LiveTabItemContent.displayControl.SequenceTimer.IsEnabled = true;
                            }
                        }
                    }
                    else if (tabId == 3)
                    {
                        if (mainWindow.Live3TabItem.LiveTabItemContent.displayControl.SequenceTimer.IsEnabled == true)
                        {
                            if (mainWindow.Live3TabItem.LiveTabItemContent.displayControl.SequenceTimer.IsPause == false)
                            {
                                mainWindow.Live3TabItem.LiveTabItemContent.displayControl.SequenceTimer.IsEnabled = true;
                            }
                        }
                    }
                    else if (tabId == 4)
                    {
                        if (mainWindow.Live4TabItem.LiveTabItemContent.displayControl.SequenceTimer.IsEnabled == true)
                        {
                            if (mainWindow.Live4TabItem.LiveTabItemContent.displayControl.SequenceTimer.IsPause == false)
                            {
                                mainWindow.Live4TabItem.LiveTabItemContent.displayControl.SequenceTimer.IsEnabled = true;
                            }
                        }
                    }
                }
                APLog.Print("WCF   \u3000", APLog.LogLevel.Debug, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] ClSetSequenceTimerNty()" + ex.Message);
            }
        }
        #endregion

        #region メイン画面終了処理
        /// <summary>
        /// Clears FrmClosingFlg on the main window before closing it. The direct cast throws if the
        /// main window is not a MasterWindow, and in that case the error is logged and the window
        /// stays open.
        /// </summary>
        public void ClMainExitNtyEvent()
        {
            try
            {
                APLog.RnoteOverOPE();
                APLog.Print("TRACE", APLog.LogLevel.Debug, "[WCF] ClMainExitNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.Debug, MethodBase.GetCurrentMethod().Name + " START");
                ((MasterWindow)System.Windows.Application.Current.MainWindow).FrmClosingFlg = false;
                ((MasterWindow)System.Windows.Application.Current.MainWindow).Close();
                APLog.Print("WCF   \u3000", APLog.LogLevel.Debug, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] ClMainExitNtyEvent()" + ex.Message);
            }

        }
        #endregion

        #region トリミング拡大表示エリアクリック通知
        /// <summary>
        /// トリミング拡大表示エリアクリック通知マウスイベント処理
        /// </summary>
        public void ClCroppingAreaClickNtyEvent()
        {
            try
            {
                APLog.RnoteOverOPE();
                APLog.Print("TRACE", APLog.LogLevel.Debug, "[WCF] ClCroppingAreaClickNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.Debug, MethodBase.GetCurrentMethod().Name + " START");
                APLog.Print("WCF   \u3000", APLog.LogLevel.Debug, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] ClCroppingAreaClickNtyEvent()" + ex.Message);
            }
        }
        #endregion

        #region トリミング拡大表示判定モード変更通知
        /// <summary>
        /// トリミング拡大表示判定モード変更通知
        /// </summary>
        /// <param name="data">JudgeCroppingModeNtyData</param>
        public void ClJudgeCroppingModeNtyEvent(ClJudgeCroppingModeNtyData data)
        {
            try
            {
                APLog.RnoteOverOPE();
                APLog.Print("TRACE", APLog.LogLevel.Debug, "[WCF] ClJudgeCroppingModeNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.Debug, MethodBase.GetCurrentMethod().Name + " START");
                // A null notification keeps the previous cropping mode.
                if (null != data)
                {
                    this._commonData._judgeCroppingMode = data.mode;
                }
                APLog.Print("WCF   \u3000", APLog.LogLevel.Debug, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] ClJudgeCroppingModeNtyEvent()" + ex.Message);
            }
        }
        #endregion

        #region PC処理モード変更通知イベント
        /// <summary>
        /// PC処理モード変更通知イベント
        /// </summary>
        /// <param name="data">PC処理モード変更通知用データ</param>
        public void ClPcMorModeNtyEvent(ClPcMorModeNtyData data)
        {
            try
            {
                APLog.RnoteOverOPE();
                APLog.Print("TRACE", APLog.LogLevel.Debug, "[WCF] ClPcMorModeNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.Debug, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");
                if (null != data)
                {
                    // Convert.ToBoolean turns Param into the flag. For a numeric Param, 0 gives
                    // false and any other value gives true. A value it cannot convert throws, and
                    // the catch keeps the old flag.
                    this._commonData._judgePcMorMode = Convert.ToBoolean(data.Param);
                }

                APLog.Print("WCF   \u3000", APLog.LogLevel.Debug, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] ClPcMorModeNtyEvent()" + ex.Message);
            }
        }
        #endregion

        #region 追尾開始通知イベント
        /// <summary>
        /// 追尾開始通知イベント
        /// </summary>
        public void ClFaceTrackStartNtyEvent()
        {
            try
            {
                APLog.RnoteOverOPE();
                APLog.Print("TRACE", APLog.LogLevel.Debug, "[WCF] ClFaceTrackStartNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.Debug, MethodBase.GetCurrentMethod().Name + " START");
                // Disables the window that holds this control and clears IsMainEnable. If the
                // control is in no window, GetWindow returns null, the call throws, and the child
                // windows below are not closed.
                Window.GetWindow(this).IsEnabled = false;
                cu950Control.cu950ControllerEventManager.IsMainEnable = false;
                //開いている子画面を閉じる
                if (null != _commonData.m_frmTlw)
                {
                    // Each child window is closed and its field set to null, so a later
                    // notification does not close it again.
                    _commonData.m_frmTlw.Close();
                    _commonData.m_frmTlw = null;
                }
                if (null != _commonData.m_frmRfi)
                {
                    _commonData.m_frmRfi.Close();
                    _commonData.m_frmRfi = null;
                }
                APLog.Print("WCF   \u3000", APLog.LogLevel.Debug, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] ClFaceTrackStartNtyEvent()" + ex.Message);
            }
        }
        #endregion

        #region 歪補正動作モード通知
        /// <summary>
        /// 歪補正動作モード通知
        /// </summary>
        /// <param name="data">ClDistortionCorrectionNtyData</param>
        public void ClDistortionCorrectionNtyEvent(ClDistortionCorrectionNtyData data)
        {
            try
            {
                APLog.RnoteOverOPE();
                APLog.Print("TRACE", APLog.LogLevel.Debug, "[WCF] ClDistortionCorrectionNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.Debug, MethodBase.GetCurrentMethod().Name + " START");
                if (null != data)
                {
                    // Uses the same conversion as the PC mode flag. A null notification keeps the
                    // current setting.
                    _commonData._distortionCorrectionEnable = Convert.ToBoolean(data.Param);
                }
                APLog.Print("WCF   \u3000", APLog.LogLevel.Debug, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] ClDistortionCorrectionNtyEvent()" + ex.Message);
            }
        }
        #endregion

        #region ビュー領域編集前枠モード通知
        /// <summary>
        /// ビュー領域編集前枠モード通知
        /// </summary>
        public void ClMorRectEditPrevAreaModeNtyEvent()
        {
            try
            {
                APLog.RnoteOverOPE();
                APLog.Print("TRACE", APLog.LogLevel.Debug, "[WCF] ClMorRectEditPrevAreaModeNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.Debug, MethodBase.GetCurrentMethod().Name + " START");
                APLog.Print("WCF   \u3000", APLog.LogLevel.Debug, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] ClMorRectEditPrevAreaModeNtyEvent()" + ex.Message);
            }
        }
        #endregion

        #region 再生モード通知
        /// <summary>
        /// 再生モード更新通知
        /// </summary>
        /// <param name="data">状態データ</param>
        public void ClStateChangeNtyEvent(ClStateChangeNtyData data)
        {
            // Stores the play mode and speed. If the monitor enhancement option is licensed, it
            // then turns enhancement off when either value is above 1 and on otherwise. Example:
            // mode 1 and speed 1 enable it, while mode 2 with speed 1, or mode 0 with speed 3,
            // disable it.
            try
            {
                APLog.RnoteOverOPE();
                APLog.Print("TRACE", APLog.LogLevel.Debug, "[WCF] ClStateChangeNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.Debug, MethodBase.GetCurrentMethod().Name + " START");

                // A null notification throws here, and the catch logs it with the stored state
                // left unchanged.
                this._commonData._currentState = data.playMode;
                this._commonData._currentSpeed = data.playSpeed;

                //監視エリア高画質化のオプションが有効の場合　で再生状態の場合、高画質化操作を無効
                if ((data.playMode > 1) || (data.playSpeed > 1))
                {
                    // Without the monitor enhancement option, only the mode and speed are stored
                    // and the enhancement controls are not touched.
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.MonitorEnhancement) == true)
                    {
                        this.commonControl.ChangeEnhancementEnable(false, this._commonData._areaMode, this._commonData._selectArea);

                    }
                }
                else
                {
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.MonitorEnhancement) == true)
                    {
                        this.commonControl.ChangeEnhancementEnable(true, this._commonData._areaMode, this._commonData._selectArea);
                    }
                }

                APLog.Print("WCF   \u3000", APLog.LogLevel.Debug, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] ClStateChangeNtyEvent()" + ex.Message);
            }
        }
        #endregion

        #endregion
    }
}
