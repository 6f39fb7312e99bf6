/*
 * Chooses and plays the alarm or error buzzer sound, limits how often it sounds, and manages the
 * popups raised by alarm events. Those popups are a single reusable hardware/event notification
 * window, a capped number of alarm image windows with an overflow message box, and the progress
 * timer of the HDD sleep dialog. SoundBuzzer records the last sound's type and time and sets
 * _buzzerOn, and CheckBuzzerTime reads those fields to decide whether the next sound may play.
 * _hardwareDialog is created once and afterwards only re-moded and shown or hidden, so its
 * handlers are attached once. _alarmImageFormCount goes up when an image window opens and down
 * when one closes, and that count decides whether a new window or the message box appears.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using ASM970.control.GUI.FMPanel.FaceMatching.Server;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    public partial class AlarmEventControl
    {
        // 拡張部品ブザー鳴動
        private string ExDeviceBuzzer(Logic.Equipments.AlarmEventArgs e, int privacyCameraID)
        {
            // Returns null when no linkage entry matches or the entry has no file; SoundBuzzer
            // then uses the registry default, because File.Exists is false for a null path.
            string file = null;
            int Category = 0;
            double Score = 0;
            int AreaID = 0;
            int Mode = 0;

            // Without face-matching data, Category, AreaID and Mode stay 0 and are passed to the
            // linkage lookup as zeros.
            if (e.FMAlarmData != null)
            {
                Category = e.FMAlarmData.Category;
                Score = e.FMAlarmData.Score;
                AreaID = e.FMAlarmData.AreaID;
                Mode = e.FMAlarmData.Mode;
            }

            // ブザーの取得
            Logic.DataModel.SettingDataModel.ExDeviceLinkageModel resultBuzzerAlarm = _contentData.m_ExDeviceInfoModule.GetBuzzerAlarmInfo(e.EquipmentId, e.CameraId, privacyCameraID, e.Message, Category, AreaID, Mode);
            if (resultBuzzerAlarm != null)
            {
                file = resultBuzzerAlarm.BuzzerFilePath;
            }

            return file;
        }

        /// <summary>
        /// soundType 0 uses the alarm file and AlarmSoundOutStatus; 1 uses the error file and
        /// TroubleSoundOutStatus; any other value plays nothing. Status 0 is silent, 1 plays once
        /// and stamps _lastBuzzerTime for the cooldown, and 2 loops and sets _buzzerOn, which keeps
        /// CheckBuzzerTime returning false while it stays true.
        /// </summary>
        private void SoundBuzzer(int soundType, string file = null)
        {
            try
            {
                // The gate is judged by the previous sound's type, not the requested one. Example:
                // after a single-shot alarm with a 2 s prohibited time, an error buzzer requested
                // 1 s later is also suppressed.
                if (!CheckBuzzerTime())
                {
                    APLog.Print("MainForm", APLog.LogLevel.Write, "SoundBuzzer() ブザー禁止時間内の為、ブザー鳴動無し");
                    return;
                }
                APLog.Print("MainForm", APLog.LogLevel.Write, "SoundBuzzer()");
                String buzzerFile = "";
                switch (soundType)
                {
                    case 0:
                        // A linkage file that is missing, empty or null falls back to the alarm
                        // path from the registry, so a stale linkage setting still produces a
                        // sound.
                        if (File.Exists(file))
                        {
                            buzzerFile = file;
                        }
                        else
                        {
                            buzzerFile = RegistryAssistant.Instance.AlarmBuzzerFilePath;
                        }

                        switch (RegistryAssistant.Instance.SystemSettingData.AlarmSoundOutStatus)
                        {
                            case 0:
                                break;
                            case 1:
                                // Alarm: SND_FILENAME Or SND_ASYNC
                                NativeMethods.PlaySound(buzzerFile, IntPtr.Zero, PlaySoundFlags.SND_ASYNC | PlaySoundFlags.SND_FILENAME);
                                // Only single-shot mode stamps the time, because mode 1 is limited
                                // by elapsed seconds while looping mode is limited by _buzzerOn.
                                _lastBuzzerTime = DateTime.Now;
                                _lastBuzzerType = DisplayType.Alarm;
                                break;
                            case 2:
                                //Alarm: SND_FILENAME Or SND_ASYNC Or SND_LOOP
                                NativeMethods.PlaySound(buzzerFile, IntPtr.Zero, PlaySoundFlags.SND_ASYNC | PlaySoundFlags.SND_LOOP | PlaySoundFlags.SND_FILENAME);
                                // _buzzerOn is set here and never cleared in this method, so later
                                // requests stay blocked in mode 2 until something resets it.
                                _buzzerOn = true;
                                _lastBuzzerType = DisplayType.Alarm;
                                break;
                        }
                        break;
                    case 1:
                        // Same fallback as the alarm case, but the default comes from the error
                        // buzzer path.
                        if (File.Exists(file))
                        {
                            buzzerFile = file;
                        }
                        else
                        {
                            buzzerFile = RegistryAssistant.Instance.ErrorBuzzerFilePath;
                        }

                        switch (RegistryAssistant.Instance.SystemSettingData.TroubleSoundOutStatus)
                        {
                            case 0:
                                break;
                            case 1:
                                // Error: SND_FILENAME Or SND_ASYNC
                                NativeMethods.PlaySound(buzzerFile, IntPtr.Zero, PlaySoundFlags.SND_ASYNC | PlaySoundFlags.SND_FILENAME);
                                _lastBuzzerTime = DateTime.Now;
                                _lastBuzzerType = DisplayType.Event;
                                break;
                            case 2:
                                // Error: SND_FILENAME Or SND_ASYNC Or SND_LOOP
                                NativeMethods.PlaySound(buzzerFile, IntPtr.Zero, PlaySoundFlags.SND_ASYNC | PlaySoundFlags.SND_LOOP | PlaySoundFlags.SND_FILENAME);
                                _buzzerOn = true;
                                _lastBuzzerType = DisplayType.Event;
                                break;
                        }
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns true when a sound may play. With no previous sound type, status stays 0 and the
        /// result is always true. In mode 1 a sound is refused while fewer than the prohibited
        /// seconds have passed: prohibited time 5, last error at t=0, request at t=3.2 gives 3.2
        /// &lt; 5, so false; at t=5.0 it is allowed. In mode 2 it is refused while _buzzerOn is
        /// true.
        /// </summary>
        private Boolean CheckBuzzerTime()
        {
            Boolean result = true;
            int status = 0;
            int prohibitedTime = 0;

            // 発報から指定期間中は鳴動しない仕様の為、鳴動を制御
            if (_lastBuzzerType == DisplayType.Alarm) //アラーム
            {
                status = RegistryAssistant.Instance.SystemSettingData.AlarmSoundOutStatus;
                try
                {
                    // Any exception from the constant lookup, such as a missing or non-numeric
                    // entry, falls back to 2 seconds for alarms.
                    prohibitedTime = ConstantManager.Instance.GetAsInt("AlarmSoundProhibitedTime");
                }
                catch (System.Exception)
                {
                    prohibitedTime = 2;
                }
            }
            else if (_lastBuzzerType == DisplayType.Event) //エラー
            {
                status = RegistryAssistant.Instance.SystemSettingData.TroubleSoundOutStatus;
                try
                {
                    // Missing or unreadable trouble constant falls back to 5 seconds.
                    prohibitedTime = ConstantManager.Instance.GetAsInt("TroubleSoundProhibitedTime");
                }
                catch (System.Exception)
                {
                    prohibitedTime = 5;
                }
            }
            else
            {
                prohibitedTime = 0;
                status = 0;
            }

            // The status is read from the current settings, not stored with the last sound, so
            // changing the output mode changes which rule applies on the next check.
            switch (status)
            {
                case 0:
                    break;
                case 1:
                    if ((DateTime.Now - _lastBuzzerTime).TotalSeconds < prohibitedTime)
                    {
                        result = false;
                    }
                    break;
                case 2:
                    if (_buzzerOn)
                    {
                        result = false;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Writes the equipment's processing-wait flag and state into the named shared memory area;
        /// failures are logged and swallowed so the caller keeps running.
        /// </summary>
        private void EquipmentIDProcWaitFlgSetInfoShare(int eqipId, int state)
        {
            // 共有メモリ領域への入力
            try
            {
                SharedMemoryComponent.EquipmentIDProcWaitFlgSetInfoShare(
                    FW.Common.SharedMemoryName.SharedMemoryEquipmentIDProcWaitFlgSetInfo, eqipId, state);
            }
            catch (Exception ex)
            {
                APLog.Print("MainForm", APLog.LogLevel.Write, "EquipmentIDProcWaitFlgSetInfoShare() ★Exception ex=" + ex.ToString());
            }
        }

        /// <summary>
        /// ハードウェア画面を開く
        /// </summary> 
        private void ShowHardwareDialog(string message, FW.DateLib.AsDateTime date, string alarmEquipmentName, string alarmCameraName, bool isPluginPopup = false, string frameColor = null,
            string infoTitle1 = null, string infoImageUrl1 = null, string infoTitle2 = null, string infoImageUrl2 = null, ASM300AP.Dialogs.NotificationWindow.PopupPosition position = NotificationWindow.PopupPosition.Default)
        {
            // The formatter is built on each call from the current registry date format and time
            // notation, so a settings change affects the next popup.
            FW.DateLib.AsDateFormatter asDateFormatter = new FW.DateLib.AsDateFormatter(
                    RegistryAssistant.Instance.DateFormat,
                    RegistryAssistant.Instance.TimeNotation
                 );

            // First call creates the window and attaches its Close and IsVisibleChanged handlers;
            // later calls reuse it through SetModeVisual and Visibility, so the handlers are never
            // attached twice.
            if (_hardwareDialog == null)
            {
                // Plugin popups take the frame colour and up to two title and image pairs, and
                // hide their live and play buttons.
                if (isPluginPopup)
                {
                    _hardwareDialog = new ASM300AP.Dialogs.NotificationWindow(_masterWindow, NotificationWindow.NotificationMode.PluginAlarm, frameColor);
                    SetPopupInfo(_hardwareDialog, infoTitle1, infoImageUrl1, infoTitle2, infoImageUrl2);
                    _hardwareDialog.LiveBtnVisibility = System.Windows.Visibility.Collapsed;
                    _hardwareDialog.PlayBtnVisibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    // The mode is picked by exact equality of the message with resource strings;
                    // any other text opens the general Event mode.
                    if (message.Equals(ASM300AP.Properties.LogResource.NW_LOG_THINNING_START))
                    {
                        // 間引きモード開始
                        _hardwareDialog = new ASM300AP.Dialogs.NotificationWindow(_masterWindow, NotificationWindow.NotificationMode.Thinning);
                    }
                    else if (message.Equals(ASM300AP.Properties.LogResource.NW_LOG_SMOOTH_FAST_PLAY_SUPPRESSION))
                    {
                        // 滑らか再生抑止発生
                        _hardwareDialog = new ASM300AP.Dialogs.NotificationWindow(_masterWindow, NotificationWindow.NotificationMode.SmoothPlayFastSuppression);
                    }
                    else if (message.Equals(ASM300AP.Properties.LogResource.NW_LOG_PRIVACY_GUARD_OFF))
                    {
                        // プライバシー強化オフ発生
                        _hardwareDialog = new ASM300AP.Dialogs.NotificationWindow(_masterWindow, NotificationWindow.NotificationMode.PrivacyGuardOff);
                    }
                    else if (message.Equals(ASM300AP.Properties.MainAPResource.NW_LOG_POPUP_CAMERA_RESOLUTION_CHANGE_REDUCE_DRAWING))
                    {
                        // 性能測定レポートダイアログ
                        _hardwareDialog = new ASM300AP.Dialogs.NotificationWindow(_masterWindow, NotificationWindow.NotificationMode.PerformanceCheckReduceDrawing);
                        // A positive _reduceDrawingAutoClose gives the close button a countdown
                        // text built from the PerformanceCheckReduceDrawingAutoCloseTime constant,
                        // widens both button columns and starts the timer; otherwise the plain
                        // close text is used and any running timer is stopped.
                        if (_reduceDrawingAutoClose > 0)
                        {
                            int PerformanceCheckReduceDrawingAutoCloseTime = ConstantManager.Instance.GetAsInt("PerformanceCheckReduceDrawingAutoCloseTime");
                            _hardwareDialog.CloseBtnContent = string.Format(ASM300AP.Properties.Resources.NOTIFICATION_WINDOW_AUTO_CLOSE, PerformanceCheckReduceDrawingAutoCloseTime.ToString());
                            _hardwareDialog.ButtonArea.ColumnDefinitions[0].Width = _buttonAreaWidth;
                            _hardwareDialog.ButtonArea.ColumnDefinitions[1].Width = _buttonAreaWidth;
                            _hardwareDialog.StartAutoCloseTimer(PerformanceCheckReduceDrawingAutoCloseTime);
                        }
                        else
                        {
                            _hardwareDialog.CloseBtnContent = ASM300AP.Properties.Resources.NOTIFICATION_WINDOW_0003;
                            _hardwareDialog.StopAutoCloseTimer();
                        }
                    }
                    else
                    {
                        // 一般のイベント表示
                        _hardwareDialog = new ASM300AP.Dialogs.NotificationWindow(_masterWindow, NotificationWindow.NotificationMode.Event);
                    }
                }

                // Outline holds the message; the three detail lines hold the formatted date,
                // equipment name and camera name.
                _hardwareDialog.OutlineText = message;
                _hardwareDialog.TopDetailText = asDateFormatter.FormatDateTime(date);
                _hardwareDialog.MidDetailText = alarmEquipmentName;
                _hardwareDialog.BotDetailText = alarmCameraName;

                // 既にAlarm Popupが存在するかどうか
                if (_alarmDialog != null && _alarmDialog.Visibility == Visibility.Visible)
                {
                    // 存在する場合は、Hardware Popupは２番目に表示する
                    _hardwareDialog.Order = NotificationWindow.PopupOrder.Second;
                }
                else
                {
                    // A visible alarm popup takes the first slot, so the hardware popup yields to
                    // it; otherwise the hardware popup goes first.
                    _hardwareDialog.Order = NotificationWindow.PopupOrder.First;
                }

                _hardwareDialog.Position = position;

                SetLocation(DisplayType.Event);
                // A new window starts counting at 1; the reuse branch adds one per event while the
                // window stays visible.
                _hardwareDialog.Count = 1;
                // Attached only at creation, which is why the reuse branch never adds handlers.
                _hardwareDialog.CloseBtn.Click += new RoutedEventHandler(HardwareCloseBtn_Click);
                _hardwareDialog.IsVisibleChanged += new DependencyPropertyChangedEventHandler(HardwareClosed);

                _hardwareDialog.Show();
            }
            else
            {
                // Reuse branch: the same mode choice as above, applied to the existing window
                // without rebuilding it.
                if (isPluginPopup)
                {
                    _hardwareDialog.SetModeVisual(NotificationWindow.NotificationMode.PluginAlarm, frameColor);
                    SetPopupInfo(_hardwareDialog, infoTitle1, infoImageUrl1, infoTitle2, infoImageUrl2);
                }
                else
                {
                    if (message.Equals(ASM300AP.Properties.LogResource.NW_LOG_THINNING_START))
                    {
                        // 間引きモード開始
                        _hardwareDialog.SetModeVisual(NotificationWindow.NotificationMode.Thinning, null);
                    }
                    else if (message.Equals(ASM300AP.Properties.LogResource.NW_LOG_SMOOTH_FAST_PLAY_SUPPRESSION))
                    {
                        // 滑らか再生抑止発生
                        _hardwareDialog.SetModeVisual(NotificationWindow.NotificationMode.SmoothPlayFastSuppression, null);
                    }
                    else if (message.Equals(ASM300AP.Properties.LogResource.NW_LOG_PRIVACY_GUARD_OFF))
                    {
                        // プライバシー強化オフ発生
                        _hardwareDialog.SetModeVisual(NotificationWindow.NotificationMode.PrivacyGuardOff, null);
                    }
                    else if (message.Equals(ASM300AP.Properties.MainAPResource.NW_LOG_POPUP_CAMERA_RESOLUTION_CHANGE_REDUCE_DRAWING))
                    {
                        // 性能測定レポートダイアログ
                        _hardwareDialog.SetModeVisual(NotificationWindow.NotificationMode.PerformanceCheckReduceDrawing, null);
                        // Same auto-close choice as at creation, repeated because the reused
                        // window may have been in another mode with a different button layout.
                        if (_reduceDrawingAutoClose > 0)
                        {
                            int PerformanceCheckReduceDrawingAutoCloseTime = ConstantManager.Instance.GetAsInt("PerformanceCheckReduceDrawingAutoCloseTime");
                            _hardwareDialog.CloseBtnContent = string.Format(ASM300AP.Properties.Resources.NOTIFICATION_WINDOW_AUTO_CLOSE, PerformanceCheckReduceDrawingAutoCloseTime.ToString());
                            _hardwareDialog.ButtonArea.ColumnDefinitions[0].Width = _buttonAreaWidth;
                            _hardwareDialog.ButtonArea.ColumnDefinitions[1].Width = _buttonAreaWidth;
                            _hardwareDialog.StartAutoCloseTimer(PerformanceCheckReduceDrawingAutoCloseTime);
                        }
                        else
                        {
                            _hardwareDialog.CloseBtnContent = ASM300AP.Properties.Resources.NOTIFICATION_WINDOW_0003;
                            _hardwareDialog.StopAutoCloseTimer();
                        }
                    }
                    else
                    {
                        // 一般のイベント表示
                        _hardwareDialog.SetModeVisual(NotificationWindow.NotificationMode.Event, null);
                    }
                }

                _hardwareDialog.OutlineText = message;
                _hardwareDialog.TopDetailText = asDateFormatter.FormatDateTime(date);
                _hardwareDialog.MidDetailText = alarmEquipmentName;
                _hardwareDialog.BotDetailText = alarmCameraName;
                _hardwareDialog.Position = position;

                // 既に表示されている場合
                if (_hardwareDialog.Visibility == Visibility.Visible)
                {
                    // Events arriving while the popup is open only raise the counter; three events
                    // without closing show Count 3.
                    _hardwareDialog.Count = _hardwareDialog.Count + 1;
                }
                // 新規表示の場合
                else
                {
                    // A hidden window restarts at 1 and works out its slot again, since the alarm
                    // popup may have appeared or gone while it was hidden.
                    _hardwareDialog.Count = 1;
                    if (_alarmDialog != null && _alarmDialog.Visibility == Visibility.Visible)
                    {
                        // 存在する場合は、Hardware Popupは２番目に表示する
                        _hardwareDialog.Order = NotificationWindow.PopupOrder.Second;
                    }
                    else
                    {
                        _hardwareDialog.Order = NotificationWindow.PopupOrder.First;
                    }
                }

                SetLocation(DisplayType.Event);
                // Showing raises IsVisibleChanged and HardwareClosed runs, but it acts only on a
                // change to Hidden.
                _hardwareDialog.Visibility = Visibility.Visible;
            }

        }

        /// <summary>
        /// ハードウェアダイアログの閉じる処理が行われた時に実行
        /// </summary>
        private void HardwareClosed(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Runs on every visibility change and acts only when the window has become Hidden. The
            // null-conditional read makes a missing dialog compare as not Hidden.
            var x = _hardwareDialog;
            if (x?.Visibility == System.Windows.Visibility.Hidden)
            {
                // For the performance-check mode or the timeline error text, only a timeout close
                // is handled, and it is sent through the close-button path so the popup order and
                // location are updated; a manual close already went that way.
                if (_hardwareDialog.Mode == NotificationWindow.NotificationMode.PerformanceCheckReduceDrawing
                    || _hardwareDialog.OutlineText == ASM300AP.Properties.MainAPResource.AF_ETC_TIMELINE_ERROR_MESSAGE)
                {
                    if (_hardwareDialog.TimeoutClose)
                    {
                        // The close handler sets Hidden again on an already hidden window, which
                        // does not change IsVisible, so this handler is not re-entered.
                        HardwareCloseBtn_Click(sender, null);
                    }
                }
                else
                {
                    // Other messages open the hardware or network error expander, chosen by
                    // alarmTypeFlag, in the first operation tab only; the break after the switch
                    // ends the loop.
                    foreach (var item in _masterWindow.Tab_Dragablez.Items)
                    {
                        if (item is ASM300AP.TabItems.OperationTabItem)
                        {
                            var tabitem = (ASM300AP.TabItems.OperationTabItem)item;

                            switch (alarmTypeFlag)
                            {
                                case AlarmType.HARDWARE:
                                    tabitem.OperationTabItemContent.userLevelResourceControl.HardwareErrorExpanderOpen(tabitem);
                                    break;
                                case AlarmType.NETWORK:
                                    tabitem.OperationTabItemContent.userLevelResourceControl.NetworkErrorExpanderOpen(tabitem);
                                    break;
                                default:
                                    break;
                            }
                            break;
                        }
                    }
                }
                
            }

        }

        /// <summary>
        /// ハードウェア警告画面の閉じるボタン処理
        /// </summary>
        private void HardwareCloseBtn_Click(object sender, RoutedEventArgs e)
        {
            // In the three suppressible modes, the state of the "do not show again" checkbox is
            // saved into the matching hide flag.
            if (_hardwareDialog.Mode == NotificationWindow.NotificationMode.Thinning)
            {
                _hidePopupThinning = _hardwareDialog.isAgainMessageCheckBox.IsChecked.Value;
            }
            if (_hardwareDialog.Mode == NotificationWindow.NotificationMode.SmoothPlayFastSuppression)
            {
                _hidePopupSmoothPlayFast = _hardwareDialog.isAgainMessageCheckBox.IsChecked.Value;
            }
            if (_hardwareDialog.Mode == NotificationWindow.NotificationMode.PrivacyGuardOff)
            {
                _hidePopupPrivacyGuardOff = _hardwareDialog.isAgainMessageCheckBox.IsChecked.Value;
            }

            // Hiding instead of closing keeps the window for reuse and raises IsVisibleChanged, so
            // HardwareClosed runs next.
            _hardwareDialog.Visibility = Visibility.Hidden;

            // With the hardware popup gone, a visible alarm popup moves up to the first slot.
            if (_alarmDialog != null && _alarmDialog.Visibility == Visibility.Visible)
            {
                _alarmDialog.Order = NotificationWindow.PopupOrder.First;
            }

            SetLocation(DisplayType.None);
        }

        /// <summary>
        /// FM機能が存在する場合、コンバインビュー画面を呼び出す
        /// </summary>
        /// <param name="equipmentID"></param>
        /// <param name="cameraID"></param>
        private void AutoFSMonitorShow(int equipmentID, int cameraID, DateTime gmtTime, string DCTPath)
        {
            // スタンドアロン以外オプション「FM機能」判定
            // or コンバインビュー
            if ((ConstantManager.OptionList.Contains((FW.Common.LicenceKeyManage.OptionFunction)Constant.OptCode.FM))
                && (PermissionController.Instance.QueryCommandCategory("faceOperation"))
                && (cameraID != 0)
                && (PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, cameraID)))
            {
                // Reached only with the FM option licensed, faceOperation permission, a non-zero
                // camera ID and that camera enabled for the logged-on user (partition kind 1); the
                // equipment must also be an FM server recorder.
                if (FMServerDataManager.Instance.CheckFMServerID(equipmentID)) // FMサーバレコーダかどうか判定
                {
                    // Cameras for which the FM server lookup returns 0 are skipped.
                    if (FMServerDataManager.Instance.GetEquipmentID(cameraID) != 0)
                    {
                        TabItems.OperationTabItem tabItem = null;

                        // Only the first operation tab is used; with none open, nothing happens.
                        foreach (var item in _masterWindow.Tab_Dragablez.Items)
                        {
                            if (item is TabItems.OperationTabItem)
                            {
                                tabItem = (TabItems.OperationTabItem)item;
                                break;
                            }
                        }

                        if (tabItem != null)
                        {
                            int result = 0, fmWinPrevTab = 0, windowSynth = 0, closeFlag = 0;

                            // FMオートモニター
                            ASDBRemoteObjectWrapper.GetAutoFSMonitor(ref result, ref fmWinPrevTab, ref windowSynth, ref closeFlag);
                            // When the auto-monitor setting gives result 1 and the face monitor is
                            // absent or closed, it is opened on tab 0.
                            if (result == 1)
                            {
                                if ((tabItem.OperationTabItemContent.FaceMonitor == null) || tabItem.OperationTabItemContent.FaceMonitor.IsClose)
                                {
                                    // 前回開いた時のタブに関わらず、SYSデータ初期化した場合に常に「動画取り込み」を開く
                                    tabItem.OperationTabItemContent.FmWinPrevTab = 0;

                                    tabItem.OperationTabItemContent.FM_Show();
                                }
                            }

                            // オートモニター時、アラーム発報毎の実行
                            if ((tabItem.OperationTabItemContent.FaceMonitor != null) && !tabItem.OperationTabItemContent.FaceMonitor.IsClose)
                            {
                                // Runs on every alarm while the monitor is open, whether it was
                                // just opened or already open, and sends one RTAlarm keyed by the
                                // camera's GUID. The invariant culture keeps the slash and colon
                                // separators whatever the user locale.
                                string Guid = FMServerDataManager.Instance.GetGuidFromEqIdAndCamId(equipmentID, cameraID);

                                var monitor = tabItem.OperationTabItemContent.FaceMonitor;
                                System.Collections.ArrayList al_RTAlarm = new System.Collections.ArrayList();
                                al_RTAlarm.Add(new ClsRTAlarmListner.RTAlarm(equipmentID.ToString(), Guid, gmtTime.ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), DCTPath));

                                monitor.uc_Face.RTAlarmReceived(this, new RTAlarmEventArgs(al_RTAlarm));
                            }

                        }
                    }
                }
            }

        }

        /// <summary>
        /// ALARM IMAGE WINDOWをポップアップ表示する
        /// </summary>
        /// <param name="cameraIPAdd"></param>
        private void ShowPopUpAlarmMessage(int equipmentId, int cameraId, string equipmentName, string cameraName, string alarmMessageId, FW.DateLib.AsDateTime alarmGenerationDate, int alarmType, string cameraIPAdd, bool picout)
        {
            //オプション「Alarm image」が存在するか否かの判定
            if (ConstantManager.OptionList.Contains((FW.Common.LicenceKeyManage.OptionFunction)Constant.OptCode.ALARM_IMG) ||
                    ((ConstantManager.OptionList.Contains((FW.Common.LicenceKeyManage.OptionFunction)Constant.OptCode.FD))
                        && (ConstantManager.Instance.GetAsInt("AlarmImage") == 1)))
            {
                //アラームイベント画像(FD機能)
                if (alarmType == (int)AlarmInformation.MessageDestination.Network)
                {
                    // Reached only with the alarm image option, or the FD option together with
                    // AlarmImage = 1, and for network-destined messages; the equipment and camera
                    // must also be valid and visible to the user.
                    if (IsValidEquipmentAndCamera(equipmentId, cameraId))
                    {
                        //外版有無確認
                        if (picout)
                        {
                            // picout gates both the button hiding and the image window; without it
                            // nothing is shown.
                            _alarmDialog.PlayBtn.Visibility = Visibility.Hidden;
                            _alarmDialog.LiveBtn.Visibility = Visibility.Hidden;

                            //限界値超過を確認
                            if (_alarmImageFormCount < (ConstantManager.Instance.GetAsInt("AlarmImageDisplayNumberLimit")))
                            {
                                // Opens a new window only while the count is below
                                // AlarmImageDisplayNumberLimit; with a limit of 4 and 4 open, the
                                // overflow message box is shown instead.
                                CameraModel cameraInfo = new CameraModel();
                                // Both database lookups must return Success; if either fails, no
                                // window and no message box appear.
                                if (ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref cameraInfo) == (int)ASDBConstant.ReturnValue.Success)
                                {
                                    EquipmentModel equipmentInfo = new EquipmentModel();
                                    if (ASDBRemoteObjectWrapper.GetEquipmentInfo(cameraInfo.EquipmentId, ref equipmentInfo) == (int)ASDBConstant.ReturnValue.Success)
                                    {
                                        //カメラ機種に合わせてform生成
                                        //バー・チャンネルの形式はここで直しておく
                                        if (equipmentInfo.EquipmentType == (int)AsmConst.EquipmentType.MultiCamera)
                                        {
                                            //バー・チャンネル番号が発生しないタイプ
                                            _alarmImageForm = new AlarmImageForm(alarmGenerationDate, cameraIPAdd, equipmentName, cameraName);
                                        }
                                        else if (equipmentInfo.EquipmentType == (int)AsmConst.EquipmentType.MultiBarChannel)
                                        {
                                            //バー・チャンネル番号が発生するタイプ
                                            _alarmImageForm = new AlarmImageForm(cameraInfo.EncChannelId.ToString("d2"), alarmGenerationDate, cameraIPAdd, equipmentName, cameraName);
                                        }
                                        else if (equipmentInfo.EquipmentType == (int)AsmConst.EquipmentType.RecorderEquipment)
                                        {
                                            // Recorder cameras show a two-digit channel only when
                                            // a channel is connected and four-stream mode is
                                            // unsupported; the "d2" format turns channel 3 into
                                            // "03".
                                            if (cameraInfo.EncChannelId != (int)AlarmInformation.InputTypeInformation.NotConnected &&
                                                cameraInfo.FourStreamMode == (int)AlarmInformation.MultiStreamInformation.NotSupport)//レコーダのみでカメラ未接続
                                            {
                                                //バー・チャンネル番号が発生するタイプ
                                                _alarmImageForm = new AlarmImageForm(cameraInfo.EncChannelId.ToString("d2"), alarmGenerationDate, cameraIPAdd, equipmentName, cameraName);
                                            }
                                            else
                                            {
                                                //バー・チャンネル番号が発生しない、4画面監視アラーム以外はここに来る
                                                _alarmImageForm = new AlarmImageForm(alarmGenerationDate, cameraIPAdd, equipmentName, cameraName);
                                            }
                                        }
                                        else
                                        {
                                            //バー・チャンネル番号が発生しないタイプ
                                            _alarmImageForm = new AlarmImageForm(alarmGenerationDate, cameraIPAdd, equipmentName, cameraName);
                                        }


                                        //MasterWindowを親に設定
                                        _alarmImageForm.Show(_masterWindow);

                                        // ウィンドウが閉じられたらカウントを減らす
                                        _alarmImageForm.FormClosed += _alarmImageForm_FormClosed;
                                        // The count rises only when the form reports Viewing; the
                                        // close handler lowers it but never below zero.
                                        if (_alarmImageForm.Viewing == true)
                                        {
                                            _alarmImageFormCount++;
                                        }

                                    }
                                }
                            }
                            else
                            {
                                // Over the limit, a single message box is created or brought
                                // forward instead of another image window.
                                MessageBoxOutDisplay();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Frees a slot when any image window closes, and closes the overflow message box so it no
        /// longer covers the screen.
        /// </summary>
        private void _alarmImageForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (_alarmImageFormCount > 0)
                _alarmImageFormCount--;
            //メッセージの邪魔にならないようメッセージフォーム削除
            if (_messageBoxOutFlag)
            {
                // Close raises FormClosed, and _messageBoxForm_FormClosed disposes the form and
                // clears the flag.
                _messageBoxForm.Close();
            }
        }

        private int AlarmImageFormDisplayCount()
        {
            return _alarmImageFormCount;
        }

        /// <summary>
        /// Raises the count with no limit check; callers must compare against the limit themselves.
        /// </summary>
        private void AlarmImageFormDisplayCountAdd()
        {
            _alarmImageFormCount++;
        }

        //メッセージボックス表示
        private void MessageBoxOutDisplay()
        {
            //メッセージフォーム表示確認
            if (_messageBoxOutFlag != true)
            {
                // The flag is set before Show, so later overflows only activate the existing box.
                _messageBoxOutFlag = true;
                // Disposes any leftover form before a new one replaces it.
                if (_messageBoxForm != null)
                {
                    _messageBoxForm.Dispose();
                    _messageBoxForm = null;
                }

                _messageBoxForm = new MessageBoxForm();
                //フォーム消えたら削除するイベント追加
                _messageBoxForm.FormClosed += new System.Windows.Forms.FormClosedEventHandler(_messageBoxForm_FormClosed);
                _messageBoxForm.Show();
            }
            else
            {
                //フォーカスを持っていく
                _messageBoxForm.Activate();
            }
            //最前面に持ってくる
            _messageBoxForm.TopMost = true;
            // Setting TopMost to true and then false brings the box to the front once without
            // pinning it above other windows.
            _messageBoxForm.TopMost = false;
        }

        /// <summary>
        /// Clearing the reference and flag lets the next overflow create a fresh box.
        /// </summary>
        private void _messageBoxForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            _messageBoxForm.Dispose();
            _messageBoxForm = null;
            _messageBoxOutFlag = false;
        }

        /// <summary>
        /// 機器IDとカメラIDのチェック
        /// </summary>
        /// <param name="equipmentId">機器ID</param>
        /// <param name="cameraId">カメラID</param>
        /// <returns>true/false</returns>
        private static bool IsValidEquipmentAndCamera(int equipmentId, int cameraId)
        {
            // Valid only when the equipment ID is known, the camera key resolves, and both the
            // equipment (partition kind 0) and the camera (kind 1) are enabled for the logged-on
            // user; any failed check returns false.
            if ((FW.Equipments.EquipmentManager.IsValidEquipmentId(equipmentId)) &&
                (FW.Equipments.EquipmentManager.GetCameraKeyFromId(equipmentId, cameraId) != null))
            {
                // 対象機器の表示区分が「表示しない」場合はfalse.
                if (!(PermissionController.Instance.LogOnUserInfo.CameraPartition.
                    EnableCameras.Contains(0,
                    equipmentId)))
                {
                    return false;
                }

                // 対象カメラの表示区分が「表示しない」場合はfalse.
                if (!(PermissionController.Instance.LogOnUserInfo.CameraPartition.
                    EnableCameras.Contains(1,
                    cameraId)))
                {
                    return false;
                }
                //どちらも表示区分が「表示しない」でない場合はtrue.
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 表示させる日付を取得し返す関数
        /// </summary>
        /// <returns></returns>
        private string GetDisplayDate()
        {
            // Formats the current local time with "/" and ":" as separators through the
            // maintenance log formatter.
            return MaintenanceInnerRecorderLog.GetAsDateFormatter().FormatDateTime(new FW.DateLib.AsDateTime(DateTime.Now), "/", ":");
        }

        private void HddSleepWindow_Loaded(object sender, RoutedEventArgs e)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.Info, "Start");
            // A one-second dispatcher timer drives the sleep dialog's progress display from the
            // moment the window loads.
            _progressTimer = new DispatcherTimer();
            _progressTimer.Tick += new EventHandler(ProgressTimer_Tick);
            _progressTimer.Interval = new TimeSpan(0, 0, 1);
            _progressTimer.Start();
        }

        private void HddSleepWindow_Closed(object sender, EventArgs e)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.Write, "Start");

            // The timer is stopped and detached before the dialog reference is dropped, so no tick
            // runs against a closed window.
            if (_progressTimer != null)
            {
                _progressTimer.Stop();
                _progressTimer.Tick -= new EventHandler(ProgressTimer_Tick);
                _progressTimer = null;
            }

            if (_hddSleepDialog != null)
            {
                _hddSleepDialog.Loaded -= new RoutedEventHandler(HddSleepWindow_Loaded);
                _hddSleepDialog.Closed -= new EventHandler(HddSleepWindow_Closed);
                _hddSleepDialog = null;
            }
        }

        private void ProgressTimer_Tick(object sender, EventArgs e)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.Write, "Start");
            if (_hddSleepDialog != null)
            {
                // The shown value rises by 3 each second: 0, 3, … 99, then 102 wraps to 0, so one
                // cycle is 34 ticks. With no dialog, _progress stays unchanged.
                _hddSleepDialog.ProgressChange(_progress);
                _progress += 3;
            }
            if (_progress >= 100)
            {
                _progress = 0;
            }
        }

        private void HddSleepWaitCancel()
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.Write, "Start");
            // Cancels the wait through the stored HddControl; does nothing before
            // InitializedHddSleepInfo has supplied one.
            if (_hddCtrl != null)
            {
                _hddCtrl.picStop(null, null);
            }
        }

        /// <summary>
        /// HDD復帰待ち初期化
        /// </summary>
        public void InitializedHddSleepInfo(HddControl hddCtrl)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.Write, "Start");

            // Handlers are detached before Close, so HddSleepWindow_Closed does not run for this
            // close.
            if (_hddSleepDialog != null)
            {
                _hddSleepDialog.Loaded -= new RoutedEventHandler(HddSleepWindow_Loaded);
                _hddSleepDialog.Closed -= new EventHandler(HddSleepWindow_Closed);
                _hddSleepDialog.Close();
                _hddSleepDialog = null;
            }

            // Clears the recorder list and resets progress, then keeps hddCtrl so that
            // HddSleepWaitCancel can stop the wait later.
            _sleepRecorderList.Clear();

            _progress = 0;
            _hddCtrl = hddCtrl;
        }
    }
}
