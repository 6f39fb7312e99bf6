/*
 * Handles the alarm notification popups of the main window: it silences the buzzer, stacks and
 * places the alarm, hardware-event, expiration and CPU/memory dialogs, and turns the popup's
 * Close, Play and Live buttons into actions on an operation tab. A Play or Live button handler
 * stores the requested action in _playType on the UI dispatcher and hides the alarm dialog. The
 * Closed handler reacts once the dialog is Hidden: it picks the first operation tab, queues
 * AlarmPlayStart or AlarmLiveStart according to PlayType, then re-stacks the dialogs and resets
 * _playType to Close. Both start methods pass their work as one action to the tab's WCF controller
 * through SetAction. _alarmInfo, set through SetAlarmInformation, decides whether the buzzer is
 * stopped and the alarm state cleared.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// アラーム再生/ライブ開始 イベント
    /// </summary>
    public partial class AlarmEventControl
    {
        /// <summary>
        /// ブザー停止
        /// </summary>
        public void StopBuzzer()
        {
            // Any exception is swallowed here, so if the sound call throws, the three buzzer
            // fields below keep their old values.
            try
            {
                APLog.Print("MainForm", APLog.LogLevel.Trace, "StopBuzzer()");

                // With the Win32 PlaySound API, a null sound name plus SND_PURGE stops the sound
                // that is playing, which ends a looping buzzer.
                NativeMethods.PlaySound(null, IntPtr.Zero, PlaySoundFlags.SND_PURGE);
                // All three buzzer fields are reset together, so the next alarm is treated as if
                // no buzzer had sounded before it.
                _buzzerOn = false;
                _lastBuzzerTime = DateTime.MinValue;
                _lastBuzzerType = DisplayType.None;
            }
            catch
            {
                // エラーメッセージは無視する
            }
        }

        /// <summary>
        /// ダイアログ表示位置設定
        /// </summary>
        /// <param name="type"></param>
        public void SetLocation(DisplayType type)
        {
            var isFullScreen = _masterWindow.IsFullscreenMode;
            var scale = (_masterWindow.DataContext as AsmWindowViewModel).ScaleX;
            // dialogHeight is the running vertical offset. Each dialog placed by stacking gets the
            // current value, and its height is added so the next one goes below it. The expiration
            // dialog, when present, always sits at offset 0 on top.
            double dialogHeight = 0;

            if (_expirationDialog != null)
            {
                // For example, an expiration dialog 120 high leaves dialogHeight at 120, so the
                // next stacked dialog starts 120 down.
                _expirationDialog.AdjustSize(scale, dialogHeight, 0, isFullScreen);
                dialogHeight += _expirationDialog.Height;
            }

            // A missing CPU or memory dialog gets double.MaxValue as its Left. A dialog whose Left
            // is still NaN gets double.MinValue. These sentinel values are compared by ChangeOrder
            // in place of real positions.
            double cpuDialogLeft = double.MaxValue;
            double memDialogLeft = double.MaxValue;
            int cpuDialogOrder = -1;
            int memDialogOrder = -1;
            if (_performanceCheckCpuDialog != null)
            {
                if (double.IsNaN(_performanceCheckCpuDialog.Left))
                    cpuDialogLeft = double.MinValue;
                else
                    cpuDialogLeft = _performanceCheckCpuDialog.Left;
            }

            if (_performanceCheckMemDialog != null)
            {
                if (double.IsNaN(_performanceCheckMemDialog.Left))
                    memDialogLeft = double.MinValue; // ワークエリア未取得時
                else
                    memDialogLeft = _performanceCheckMemDialog.Left;
            }
            // ChangeOrder is called twice with its arguments swapped, so each dialog's order is
            // worked out against the other one. Only an order of 1 or more moves a dialog.
            cpuDialogOrder = ChangeOrder(cpuDialogLeft, memDialogLeft);
            memDialogOrder = ChangeOrder(memDialogLeft, cpuDialogLeft);

            if (cpuDialogOrder >= 1)
            {
                // The third argument grows by 270 scaled units per order step. With scale 1.5 and
                // order 2 it is 270 × 1.5 × 2 = 810, and with order 1 it is 405.
                _performanceCheckCpuDialog?.AdjustSize(scale, 0, 270 * scale * cpuDialogOrder, isFullScreen);
            }
            if (memDialogOrder >= 1)
            {
                _performanceCheckMemDialog?.AdjustSize(scale, 0, 270 * scale * memDialogOrder, isFullScreen);
            }

            // A dialog takes part in stacking if it is the type just being shown, or if it is
            // already Visible. With DisplayType.None, only visible dialogs count, so a hidden
            // alarm dialog drops out and frees its slot.
            NotificationWindow tempAlarmDialog = (type == DisplayType.Alarm)
                || (_alarmDialog != null && _alarmDialog.Visibility == Visibility.Visible) ? _alarmDialog : null;

            // The same rule applies to the hardware dialog, which is chosen by DisplayType.Event.
            NotificationWindow tempHardwareDialog = (type == DisplayType.Event)
                || (_hardwareDialog != null && _hardwareDialog.Visibility == Visibility.Visible) ? _hardwareDialog : null;

            // 登録された順に並び替え
            if (tempAlarmDialog == null)
            {
                // When the alarm dialog is excluded, the two locals are swapped. tempAlarmDialog
                // then holds the hardware dialog, or null, so later code can treat tempAlarmDialog
                // as the one dialog that is present.
                var wk = tempAlarmDialog;
                tempAlarmDialog = tempHardwareDialog;
                tempHardwareDialog = wk;
            }

            // This branch runs when at least one of the chosen dialogs has a Position other than
            // Default. Otherwise both are stacked by Order in the branch below.
            if ((tempAlarmDialog != null && tempAlarmDialog.Position != NotificationWindow.PopupPosition.Default)
                || (tempHardwareDialog != null && tempHardwareDialog.Position != NotificationWindow.PopupPosition.Default))
            {
                // firstDialog and secondDialog are both chosen from tempAlarmDialog's Order. If
                // tempAlarmDialog is marked First, tempHardwareDialog becomes secondDialog. If it
                // is marked Second, the roles are reversed.
                var firstDialog = (tempAlarmDialog.Order == NotificationWindow.PopupOrder.First)
                    ? tempAlarmDialog : tempHardwareDialog;
                var secondDialog = (tempAlarmDialog.Order == NotificationWindow.PopupOrder.Second)
                    ? tempAlarmDialog : tempHardwareDialog;
                if (firstDialog.Position == NotificationWindow.PopupPosition.Default)
                {
                    // 最優先のダイアログ位置が未決定の場合
                    firstDialog.AdjustSize(scale, dialogHeight, 0, isFullScreen);
                    // Only a stacked first dialog adds its height. A dialog at a fixed Position
                    // does not push the second one down.
                    dialogHeight += firstDialog.Height;
                }
                else
                {
                    // 最優先のダイアログ位置が決定済みの場合
                    firstDialog.AdjustSize(firstDialog.Position);
                }

                if (secondDialog != null)
                {
                    // A second dialog with Default position is stacked at the current
                    // dialogHeight. That value already includes the first dialog's height only if
                    // the first dialog was stacked too.
                    if (secondDialog.Position == NotificationWindow.PopupPosition.Default)
                    {
                        // 次点もしくは該当のダイアログが決定済みではない場合
                        secondDialog.AdjustSize(scale, dialogHeight, 0, isFullScreen);
                    }
                    else
                    {
                        // 次点のダイアログの位置が決定済みの場合
                        secondDialog.AdjustSize(secondDialog.Position);
                    }
                }
            }
            else if (tempAlarmDialog != null)
            {
                // Neither dialog has a fixed Position, so they are stacked by Order. The one
                // marked First is placed on top, and the other goes below it.
                if (tempHardwareDialog != null)
                {
                    if (tempHardwareDialog.Order == NotificationWindow.PopupOrder.First)
                    {
                        tempHardwareDialog.AdjustSize(scale, dialogHeight, 0, isFullScreen);
                        // Example: an expiration dialog of 100 and a hardware dialog of 200 put
                        // the hardware dialog at 100 and the alarm dialog at 300.
                        dialogHeight += tempHardwareDialog.Height;
                        tempAlarmDialog.AdjustSize(scale, dialogHeight, 0, isFullScreen);
                    }
                    else
                    {
                        tempAlarmDialog.AdjustSize(scale, dialogHeight, 0, isFullScreen);
                        dialogHeight += tempAlarmDialog.Height;
                        tempHardwareDialog.AdjustSize(scale, dialogHeight, 0, isFullScreen);
                    }
                }
                else
                {
                    // A single dialog, which after the swap may be the hardware dialog, goes
                    // directly under the expiration dialog or at the top.
                    tempAlarmDialog.AdjustSize(scale, dialogHeight, 0, isFullScreen);
                }
            }
        }

        /// <summary>
        /// アラーム情報設定
        /// </summary>
        /// <param name="newAlarmInfo"></param>
        public void SetAlarmInformation(AlarmSettingModel newAlarmInfo)
        {
            // The stored model is read without a null check by Closed, AlarmLiveStart and
            // AlarmPlayStart through AlarmStateClear. It has to be set before an alarm popup is
            // answered.
            _alarmInfo = newAlarmInfo;
        }

        /// <summary>
        /// アラームダイアログの表示状態を切り替える
        /// </summary>
        /// <param name="visibility"></param>
        public void SetAllAlarmDialogVisibility(Visibility visibility, ref Visibility alarmVisibility, ref Visibility hardwareVisibility)
        {
            // For the alarm and hardware dialogs, the ref values are swapped with each dialog's
            // current Visibility. The caller's value is applied and the old one is returned.
            // Example: alarm Visible, alarmVisibility Hidden → the dialog is hidden and
            // alarmVisibility becomes Visible, so a second call with the same variables restores
            // it.
            if (_alarmDialog != null)
            {
                var wkVisibility = _alarmDialog.Visibility;
                _alarmDialog.Visibility = alarmVisibility;
                alarmVisibility = wkVisibility;
            }

            if (_hardwareDialog != null)
            {
                var wkVisibility = _hardwareDialog.Visibility;
                _hardwareDialog.Visibility = hardwareVisibility;
                hardwareVisibility = wkVisibility;
            }

            // The expiration and performance dialogs get the plain visibility argument and return
            // nothing, so restoring them needs another call with the wanted value.
            if (_expirationDialog != null)
            {
                _expirationDialog.Visibility = visibility;
            }

            if (_performanceCheckCpuDialog != null)
            {
                _performanceCheckCpuDialog.Visibility = visibility;
            }

            if (_performanceCheckMemDialog != null)
            {
                _performanceCheckMemDialog.Visibility = visibility;
            }
        }

        /// <summary>
        /// アラームダイアログの有効状態を切り替える
        /// </summary>
        /// <param name="isEnabled"></param>
        public void SetAllAlarmDialogIsEnabled(bool isEnabled)
        {
            // The alarm and hardware dialogs change only while Visible. A hidden one keeps its
            // IsEnabled state until it is shown again.
            if (_alarmDialog != null && _alarmDialog.Visibility == Visibility.Visible)
            {
                _alarmDialog.IsEnabled = isEnabled;
            }

            if (_hardwareDialog != null && _hardwareDialog.Visibility == Visibility.Visible)
            {
                _hardwareDialog.IsEnabled = isEnabled;
            }

            // These three dialogs are changed whenever they exist, visible or not.
            if (_expirationDialog != null)
            {
                _expirationDialog.IsEnabled = isEnabled;
            }

            if (_performanceCheckCpuDialog != null)
            {
                _performanceCheckCpuDialog.IsEnabled = isEnabled;
            }

            if (_performanceCheckMemDialog != null)
            {
                _performanceCheckMemDialog.IsEnabled = isEnabled;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private AlarmEventControl()
        {
            // none
        }

        /// <summary>
        /// バナー表示「閉じる」ボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            // Close is stored before the dialog is hidden. When Closed then sees the Hidden
            // dialog, it starts neither play nor live, but still re-stacks the dialogs and resets
            // _playType.
            _playType = Type.Close;

            if (_alarmDialog != null)
            {
                // ダイアログの非表示処理
                _alarmDialog.Visibility = Visibility.Hidden;
                // Face-matching popups hold search and registered face images plus category and
                // remarks. These are set to null so a hidden popup does not keep them.
                if (_alarmDialog.Mode == NotificationWindow.NotificationMode.FaceMatching)
                {
                    // リソースをクリアにする
                    _alarmDialog.SearchFaceImage = null;
                    _alarmDialog.RegistFaceImage = null;
                    _alarmDialog.CategoryText = null;
                    _alarmDialog.CategoryColor = null;
                    _alarmDialog.RemarksText = null;
                }
                // イベントリスト設定
                AlarmDialogReleaseEvent(CloseBtn_Click, Closed, LiveBtn_Click, PlayBtn_Click);

                // アラーム時のブザー報知処理
                AlarmDialogReleaseEvent(AlarmCloseBtn_Click, AlarmClosed, null, null);

                // Once the alarm dialog is hidden, a hardware dialog that is still visible becomes
                // First. The next stacking then puts it at the top.
                if (_hardwareDialog != null && _hardwareDialog.Visibility == Visibility.Visible)
                {
                    _hardwareDialog.Order = NotificationWindow.PopupOrder.First;
                }
            }

            // 操作ログ出力
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_STATUS_CLICK_ALARM", true, false, false, _contentData, false);
            // With DisplayType.None, the now-hidden alarm dialog is left out. A visible hardware
            // dialog moves up to sit under the expiration dialog.
            SetLocation(DisplayType.None);
        }

        /// <summary>
        /// バナー表示「再生」ボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void PlayBtn_Click(object sender, RoutedEventArgs e)
        {
            // Button clicks always go through the sub method with cu false. Other callers can pass
            // cu true to tag the operation log.
            PlayBtn_Click_Sub(sender, e);
        }

        public void PlayBtn_Click_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            // _cu is set at once, before the queued work runs. The operation log written later in
            // AlarmLiveStart or AlarmPlayStart appends "__FOR_CU__" to its key when it is true.
            _cu = cu;
            // BeginInvoke queues the work on the window's dispatcher and returns at once. The
            // state change and hiding therefore happen after this method has returned.
            _masterWindow.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    // _playType has to be set before the dialog is hidden, because hiding it
                    // triggers Closed, which reads PlayType to choose playback. It is cleared
                    // again when the exclusion check returns early.
                    _playType = Type.PLAY;

                    if (_alarmDialog != null)
                    {
                        // 排他制御確認
                        if (ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.AlarmPopup, _masterWindow.OpeItem.OperationTabItemContent) == false)
                        {
                            // When the exclusion check refuses, _playType goes back to Close and
                            // the dialog stays shown, so no playback is queued.
                            _playType = Type.Close;
                            return;
                        }
                        // Logging happens only after the exclusion check has passed, so refused
                        // clicks leave no record here.
                        APLog.RnoteOverUSER("アラームポップアップ 再生");
                        // ダイアログの非表示処理
                        _alarmDialog.Visibility = Visibility.Hidden;
                        if (_alarmDialog.Mode == NotificationWindow.NotificationMode.FaceMatching)
                        {
                            // リソースをクリアにする
                            _alarmDialog.SearchFaceImage = null;
                            _alarmDialog.RegistFaceImage = null;
                            _alarmDialog.CategoryText = null;
                            _alarmDialog.CategoryColor = null;
                            _alarmDialog.RemarksText = null;
                        }

                        // イベントリスト設定
                        AlarmDialogReleaseEvent(CloseBtn_Click, Closed, LiveBtn_Click, PlayBtn_Click);

                        // アラーム時のブザー報知処理
                        AlarmDialogReleaseEvent(AlarmCloseBtn_Click, AlarmClosed, null, null);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + ex.ToString());
                }
            }));
        }

        /// <summary>
        /// バナー表示「ライブ」ボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void LiveBtn_Click(object sender, RoutedEventArgs e)
        {
            LiveBtn_Click_Sub(sender, e);
        }

        public void LiveBtn_Click_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            _cu = cu;
            // Works the same way as the play path, except that it stores LIVE, so Closed later
            // calls AlarmLiveStart.
            _masterWindow.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    // LIVE is set even when no alarm dialog exists. In that case nothing is hidden
                    // and the stored value stays until another handler changes it.
                    _playType = Type.LIVE;

                    if (_alarmDialog != null)
                    {
                        // 排他制御確認
                        if (ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.AlarmPopup, _masterWindow.OpeItem.OperationTabItemContent) == false)
                        {
                            // A refused exclusion check leaves the popup up and cancels the
                            // requested live start.
                            _playType = Type.Close;
                            return;
                        }
                        APLog.RnoteOverUSER("アラームポップアップ ライブ");

                        // Hiding the dialog here is what lets Closed, which tests for Hidden, go
                        // on to the live start.
                        _alarmDialog.Visibility = Visibility.Hidden;
                        if (_alarmDialog.Mode == NotificationWindow.NotificationMode.FaceMatching)
                        {
                            // リソースをクリアにする
                            _alarmDialog.SearchFaceImage = null;
                            _alarmDialog.RegistFaceImage = null;
                            _alarmDialog.CategoryText = null;
                            _alarmDialog.CategoryColor = null;
                            _alarmDialog.RemarksText = null;
                        }
                        // イベントリスト設定
                        AlarmDialogReleaseEvent(CloseBtn_Click, Closed, LiveBtn_Click, PlayBtn_Click);

                        // アラーム時のブザー報知処理
                        AlarmDialogReleaseEvent(AlarmCloseBtn_Click, AlarmClosed, null, null);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + ex.ToString());
                }
            }));
        }

        /// <summary>
        /// アラームはポップアップを閉じた時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Closed(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // ダイアログの非表示になった場合
                if (_alarmDialog?.Visibility == Visibility.Hidden)
                {
                    // Only the first OperationTabItem in the tab control is used, because the loop
                    // breaks after handling it. Other kinds of tab item are skipped.
                    foreach (var item in _masterWindow.Tab_Dragablez.Items)
                    {
                        if (item is OperationTabItem)
                        {
                            var opeTab = (OperationTabItem)item;
                            // トグル表示キー動作   
                            opeTab.OperationTabItemContent.userLevelResourceControl.AlarmLogExpanderHeaderOpen(item as OperationTabItem);

                            // The buzzer is stopped right away, before the queued play or live
                            // start runs, and only when the alarm settings clear the alarm state.
                            if (_alarmInfo.AlarmStateClear)
                            {
                                StopBuzzer();
                            }

                            // PlayType is read inside this second queued action, so the value set
                            // by the button handler decides the outcome. After either start, or
                            // none for Close, the dialogs are re-stacked and _playType returns to
                            // Close.
                            _masterWindow.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                try
                                {
                                    // 再生を行う
                                    if (PlayType == Type.PLAY)
                                    {
                                        AlarmPlayStart(opeTab);
                                        opeTab.IsSelected = true;
                                    }
                                    // ライブを行う
                                    else if (PlayType == Type.LIVE)
                                    {
                                        AlarmLiveStart(opeTab);
                                        opeTab.IsSelected = true;
                                    }
                                    // This runs for every PlayType, including Close, so the
                                    // remaining popups move into the freed space.
                                    SetLocation(DisplayType.None);
                                    // Resetting here means a later visibility change without a new
                                    // button click starts nothing.
                                    _playType = Type.Close;
                                }
                                catch (Exception ex)
                                {
                                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + ex.ToString());
                                }
                            }));
                            // The break ends the search after one tab, so play or live is queued
                            // once per hide.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors before the queued action, such as a missing _alarmInfo, are logged at
                // Trace level and the tab is not selected.
                APLog.Print("AlarmEventControl", APLog.LogLevel.Trace, "Closed() エラーメッセージ：" + ex.Message + ", StackTrace：" + ex.StackTrace);
            }
        }

        /// <summary>
        /// アラームライブ開始処理
        /// </summary>
        /// <param name="opeTab"></param>
        private void AlarmLiveStart(OperationTabItem opeTab)
        {
            // All the live-start work is wrapped in one action and given to the tab's WCF
            // controller through SetAction. If LiveIPAssist or WcfCtl is null, the
            // null-conditional call drops the action and nothing in it runs.
            Action action = () =>
            {
                // ライブ開始、再生停止前にEventList、カレンダー、TimeLineのTimerを停止
                opeTab.OperationTabItemContent.cu950Control.cu950ControllerEventManager.DisposeDataMode = true;
                // Setting DisposeDataMode to true here and back to false near the end brackets the
                // switch. Between the two, the event-list, calendar and timeline timers are
                // stopped.
                opeTab.OperationTabItemContent.displayControl.StopControlTimer();
                opeTab.OperationTabItemContent.displayControl.StopImageAreaReportEntry();
                opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.AllOff, "0"); // 音声抽出OFF

                // #28042：スマートチャンネル:ライブ開始に切り替わった時に矩形枠が残ってしまう
                opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.CroppingNty(SvCroppingNtyData.CroppingAreaType.ImageTypeAll, "0", (int)_contentData._areaMode, _contentData._selectArea);
                // Resetting the last group ID means the next group selection is not taken as a
                // repeat of the previous one.
                _contentData._lastGroupID = 0;

                // クロマキは初期化
                if ((_contentData.cameraControlPanelPage == 2) ||
                    (_contentData.cameraControlPanelPage == 3))
                {
                    // Camera-control panel pages 2 and 3 are closed by calling the return handler
                    // directly, with null sender and args.
                    opeTab.OperationTabItemContent.commonControl.picMicReturn_MouseClick(null, null);
                }

                // AI感検知カメラ対応：プライバシーガードのアラームの場合は「プライバシーガード」側のカメラIDに変換する
                int cameraId = CameraId;
                CameraModel cameraModel = null;
                // The mapping runs only when the user lacks the "aiPrivacyGuard" command category,
                // the alarm equipment is of type 0, the camera lookup returns 0, and the camera's
                // AIPrivacyGuard flag is 1.
                if (!PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard")
                    && DisplayControl.GetEquipmentType(EquipmentId) == 0
                    && ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref cameraModel) == 0
                    && cameraModel.AIPrivacyGuard == 1)
                {
                    Collection<CameraModel> cameraModels = new Collection<CameraModel>();
                    // The search covers only cameras on the same equipment as the alarm camera. A
                    // failed list lookup keeps the original camera ID.
                    if (ASDBRemoteObjectWrapper.GetCameraList(cameraModel.EquipmentId, ref cameraModels) == 0)
                    {
                        foreach (CameraModel prvGrdModel in cameraModels)
                        {
                            // A match needs the same IP address, AIPrivacyGuard 2, and
                            // AIPrivacyGuardCh equal to the source channel. Example: camera 10 on
                            // channel 3 maps to camera 11 with the same IP, flag 2 and guard
                            // channel 3.
                            if (prvGrdModel.IPAddress == cameraModel.IPAddress
                                && prvGrdModel.AIPrivacyGuard == 2
                                && prvGrdModel.AIPrivacyGuardCh == cameraModel.ChannelId)
                            {
                                // The first match wins, and with no match cameraId stays equal to
                                // CameraId.
                                cameraId = prvGrdModel.CameraId;
                                break;
                            }
                        }
                    }
                }

                // The log uses the alarm's own EquipmentId with the possibly mapped camera ID.
                OperationLogWriter.Write("OPE_LOG_ALARM_CLICK_LIVE_START" + (_cu ? "__FOR_CU__" : ""), EquipmentId, cameraId, "OPE_LOG_FORMNAME_ALARM");

                // FMサーバのカメラFM符号の場合、装置IDをEM符号に変換
                int equipmentId = EquipmentId;
                // For an FM server ID, the equipment ID is looked up from the mapped camera ID.
                // This value is the one sent in LiveStartNty.
                if (FMServerDataManager.Instance.CheckFMServerID(EquipmentId))
                {
                    equipmentId = FMServerDataManager.Instance.GetEquipmentID(cameraId);
                }
                // 映像情報(プレイモード切替え用データセット)
                ImageInfo[] imageInfo = new ImageInfo[1];
                imageInfo[0].equipmentID = equipmentId;
                imageInfo[0].equipmentName = AlarmEquipmentName;
                imageInfo[0].equipmentType = DisplayControl.GetEquipmentType(equipmentId);
                imageInfo[0].cameraID = cameraId;
                imageInfo[0].cameraCH = DisplayControl.GetCameraCh(cameraId);
                imageInfo[0].cameraName = DisplayControl.GetCameraName(cameraId);
                imageInfo[0].type = "NW";
                imageInfo[0].iconType = EquipmentManager.Instance.GetInfo((int)equipmentId, "IconType", null);

                //【3.0】#22003：アラーム再生、ライブ開始時のアラーム状態クリア制御一元化
                // アラームメッセージ解除処理：レコーダ側へ排他制御解除エントリ、JSON情報クリア(ライブ表示時）
                if (_alarmInfo.AlarmStateClear && ResetAlarmMapCameraIcon != null)
                    ResetAlarmMapCameraIcon(CameraId);

                // The alarm-state reset above is given the alarm's own CameraId, not the mapped
                // one.
                opeTab.OperationTabItemContent.commonControl.SetDisplaySdPlayMode(SdSearchStatus.None);
                // PlayState becomes live before the live start is sent, so code that reads it
                // during the switch sees live mode.
                _contentData.PlayState = PlayStateType.OPE_ST_LIVE;

                // The live start uses stream type 1 in area 0, and area 0 is also the slot filled
                // in the loop below.
                int streamType = 1;
                int cameraIndex = 0;
                // AreaImageNty(false) and AreaImageNty(true) bracket the layout change: single
                // area mode, area 0 selected, resize, stop all areas, audio off, then live start.
                opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.AreaImageNty(false);//レイアウト変更通知開始
                _contentData._areaMode = AreaModeType.AREAMODE_1;
                _contentData._selectArea = 0;
                // A previous mode of search would otherwise be restored later, so it is replaced
                // with single-area mode.
                if (opeTab.OperationTabItemContent.displayControl.PrevAreaMode == AreaModeType.AREAMODE_SEARCH)
                {
                    opeTab.OperationTabItemContent.displayControl.PrevAreaMode = AreaModeType.AREAMODE_1;
                }
                opeTab.OperationTabItemContent.displayControl.liveMainFormIP_resize();
                // All areas are stopped before the live start is sent, so only the alarm camera
                // remains on screen.
                opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.StopAllAreaNty(0);
                opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.AllOff, "0"); // 音声抽出OFF
                opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.LiveStartNty(SvLiveStartNtyData.LiveType.AlarmLive, streamType, cameraIndex, equipmentId, cameraId, "");
                opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.AreaImageNty(true);//レイアウト変更通知終了
                // The loop covers 64 area slots. Slot 0 gets the alarm camera's details and every
                // other slot is cleared, so no earlier camera stays attached to a hidden area.
                for (int i = 0; i < 64; i++)
                {
                    if (i == cameraIndex)
                    {
                        CameraModel cameraModelForGetTarget = null;

                        // #35068：FMサーバのカメラをアラームライブ開始する場合の装置情報退避時のチェック
                        int equipmentId2 = EquipmentId;
                        if (FMServerDataManager.Instance.CheckFMServerID(EquipmentId))
                        {
                            equipmentId2 = FMServerDataManager.Instance.GetEquipmentID(cameraId);
                        }
                        _contentData._areaInfo[i].imageInfo.equipmentID = equipmentId2;
                        _contentData._areaInfo[i].imageInfo.equipmentName = DisplayControl.GetEquipmentName(equipmentId2);
                        _contentData._areaInfo[i].imageInfo.equipmentType = DisplayControl.GetEquipmentType(equipmentId2);
                        _contentData._areaInfo[i].imageInfo.cameraID = cameraId;
                        _contentData._areaInfo[i].imageInfo.cameraCH = DisplayControl.GetCameraCh(cameraId);
                        _contentData._areaInfo[i].imageInfo.cameraName = DisplayControl.GetCameraName(cameraId);
                        _contentData._areaInfo[i].imageInfo.type = "NW";
                        _contentData._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = "";
                        _contentData._areaInfo[i].imageInfo.getTarget = 0;
                        // Equipment ID 0 leaves the icon type empty and skips the camera lookup,
                        // so getTarget stays 0.
                        if (equipmentId2 == 0)
                        {
                            _contentData._areaInfo[i].imageInfo.iconType = "";
                        }
                        else
                        {
                            _contentData._areaInfo[i].imageInfo.iconType = EquipmentManager.Instance.GetInfo(equipmentId2, "IconType", null);
                            // getTarget is copied from the camera record only when the lookup
                            // returns 0. Otherwise the 0 set above stays.
                            if (ASDBRemoteObjectWrapper.GetCameraInfo(_contentData._areaInfo[i].imageInfo.cameraID, ref cameraModelForGetTarget) == 0)
                            {
                                _contentData._areaInfo[i].imageInfo.getTarget =
                                    cameraModelForGetTarget.GetTarget; //【PF2.0新機能】顔認証証用に追加
                            }
                        }
                    }
                    else
                    {
                        //indexで識別するカメラ以外はすべてゼロクリアする。
                        _contentData._areaInfo[i].imageInfo.equipmentID = 0;
                        // Cleared slots still get type "NW" rather than an empty type.
                        _contentData._areaInfo[i].imageInfo.equipmentName = "";
                        _contentData._areaInfo[i].imageInfo.equipmentType = 0;
                        _contentData._areaInfo[i].imageInfo.cameraID = 0;
                        _contentData._areaInfo[i].imageInfo.cameraCH = 0;
                        _contentData._areaInfo[i].imageInfo.cameraName = "";
                        _contentData._areaInfo[i].imageInfo.type = "NW";
                        _contentData._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = "";
                        _contentData._areaInfo[i].imageInfo.iconType = "";
                        _contentData._areaInfo[i].imageInfo.getTarget = 0;
                    }
                }

                // After the switch to single-area mode, timeline data is fetched again from one
                // day before DisplayDate until one second before two days after it. If DisplayDate
                // is 00:00 on day D, the range runs from 00:00 on D−1 to 23:59:59 on D+1. The
                // timers are then released again.
                opeTab.OperationTabItemContent.displayControl.imageArea_AreaModeChange(AreaModeType.AREAMODE_1, ConstantManager.CallControls.AlarmPopup);

                // [2.0]タイムラインデータ再取得処理
                opeTab.OperationTabItemContent.displayControl.StartTimeLineDataGetThread(opeTab.OperationTabItemContent.TimeLine.DisplayDate.AddDays(-1), opeTab.OperationTabItemContent.TimeLine.DisplayDate.AddDays(2).AddSeconds(-1),
                                                                                         opeTab.OperationTabItemContent.TimeLine.DisplayStartDateTime, opeTab.OperationTabItemContent.TimeLine.DisplayEndDateTime);

                // EventList、カレンダー、TimeLineのTimerを開始
                opeTab.OperationTabItemContent.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;

                // #28616：顔認証対応：検想定パネルライブの時は顔認証パネル表示する
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.OptionFunction_28) &&
                    PermissionController.Instance.QueryCommandCategory("faceOperation") &&
                    FMServerDataManager.Instance.CheckFMServerID((int)EquipmentId))
                {
                    // The face panel opens only when option 28 is licensed, the user has
                    // "faceOperation" and the alarm equipment is an FM server. FmWinPrevTab is
                    // reset to 0 before it is shown.
                    opeTab.OperationTabItemContent.FmWinPrevTab = 0;
                    opeTab.OperationTabItemContent.FM_Show();
                }
            };

            // 他のライブをライブキャンセルしてから
            opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.SetAction(action);
        }

        /// <summary>
        /// アラーム再生処理
        /// </summary>
        /// <param name="opeTab"></param>
        private void AlarmPlayStart(OperationTabItem opeTab, bool autoPlay = false)
        {
            // Like the live path, the playback work runs only if the tab's WCF controller exists,
            // through SetAction below.
            Action action = () =>
            {
                //【3.0】ライブリソースリリースすると、再生中のイベントアラームが停止するため、マスターカメラのページ停止する処理
                if (_alarmInfo.AlarmStateClear)
                {
                    // The area report entry is stopped only when the alarm state is to be cleared.
                    opeTab.OperationTabItemContent.displayControl.StopImageAreaReportEntry();
                }

                // FMサーバのカメラFM符号の場合、装置IDをEM符号に変換
                int equipmentId = EquipmentId;
                // Unlike the live path, the FM equipment lookup here uses the alarm's own
                // CameraId, before any privacy-guard mapping.
                if (FMServerDataManager.Instance.CheckFMServerID(EquipmentId))
                {
                    equipmentId = FMServerDataManager.Instance.GetEquipmentID(CameraId);
                }

                // AI感検知カメラ対応：プライバシーガードのアラームの場合は「プライバシーガード」側のカメラIDに変換する
                int cameraId = CameraId;
                CameraModel cameraModel = null;
                // This mapping does not test the equipment type, so it can apply to more equipment
                // than the live path allows.
                if (!PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard")
                    && ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref cameraModel) == 0
                    && cameraModel.AIPrivacyGuard == 1)
                {
                    Collection<CameraModel> cameraModels = new Collection<CameraModel>();
                    if (ASDBRemoteObjectWrapper.GetCameraList(cameraModel.EquipmentId, ref cameraModels) == 0)
                    {
                        foreach (CameraModel prvGrdModel in cameraModels)
                        {
                            if (prvGrdModel.IPAddress == cameraModel.IPAddress
                                && prvGrdModel.AIPrivacyGuard == 2
                                && prvGrdModel.AIPrivacyGuardCh == cameraModel.ChannelId)
                            {
                                cameraId = prvGrdModel.CameraId;
                                break;
                            }
                        }
                    }
                }

                //【3.0】#22003：アラーム再生、ライブ開始時のアラーム状態クリアは、カメラアイコン以外は処理一元化するように変更
                // アラームメッセージ解除処理：レコーダ側へ排他制御解除エントリ、JSON情報クリア(再生の場合）
                if (_alarmInfo.AlarmStateClear && ResetAlarmMapCameraIcon != null)
                    ResetAlarmMapCameraIcon(CameraId);

                // 表示されているモードの切り替えを停止する
                opeTab.OperationTabItemContent.commonControl.SetDisplaySdPlayMode(SdSearchStatus.None);

                // A single ImageInfo describes the playback target. streamType 0 and isLive false
                // mark it as recorded playback.
                ImageInfo imageInfo = new ImageInfo();
                imageInfo.equipmentID = equipmentId;
                imageInfo.equipmentName = DisplayControl.GetEquipmentName((int)equipmentId);
                imageInfo.equipmentType = DisplayControl.GetEquipmentType((int)equipmentId);
                imageInfo.cameraCH = DisplayControl.GetCameraCh((int)cameraId);
                imageInfo.cameraID = cameraId;
                imageInfo.cameraName = DisplayControl.GetCameraName((int)cameraId);
                imageInfo.type = "NW";
                imageInfo.iconType = EquipmentManager.Instance.GetInfo((int)equipmentId, "IconType", null);
                imageInfo.additionImageInfo.alarmMessage = "";
                imageInfo.getTarget = 0;
                imageInfo.streamType = 0;
                imageInfo.isLive = false;

                // The log key gets "__FOR_CU__" when the last Play call passed cu true, and uses
                // the main form name.
                OperationLogWriter.Write("OPE_LOG_ALARM_CLICK_PLAY_START" + (_cu ? "__FOR_CU__" : ""), imageInfo.equipmentID, imageInfo.cameraID, "OPE_LOG_FORMNAME_MAIN");

                // 再生を行う
                int prePlayTime = 5;          // 事前再生時間
                // Manual clicks start 5 seconds before the record time. Auto play uses the
                // configured lead time. Example: a record at 12:00:05 GMT with the default of 5
                // starts at 12:00:00, and the time zone and summer-time flag are kept.
                if (autoPlay)
                {
                    prePlayTime = GetAlarmPrePlayTime();
                }

                bool isPlay = false;
                // isPlay stays false for manual clicks and comes from AlarmAutoPlayType only when
                // autoPlay is true. It is passed as the last argument of the search playback call.
                if (autoPlay)
                {
                    isPlay = GetAlarmAutoPlayType();
                }

                // #26562：アラーム再生開始の時間起点を録画日時 = セグメント先頭日時で統一するように修正
                _masterWindow.Search_OneStrokePlayForSearchEvent(imageInfo,new AsDateTime(
                        RecordDateTime.Gmt.AddSeconds(-prePlayTime), RecordDateTime.TimeZone, RecordDateTime.Summertime), SdSearchStatus.None, false, ConstantManager.CallControls.AlarmPopup, isPlay);

                //【PF2.0新機能】顔認証処理          
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.OptionFunction_28) &&
                    PermissionController.Instance.QueryCommandCategory("faceOperation") &&
                    FMServerDataManager.Instance.CheckFMServerID((int)EquipmentId))
                {
                    // The conditions are the same as in the live path. Here the panel is shown
                    // after playback has been requested.
                    opeTab.OperationTabItemContent.FmWinPrevTab = 0;
                    opeTab.OperationTabItemContent.FM_Show();
                }
            };
            // If LiveIPAssist or WcfCtl is null, the action is dropped and no playback starts.
            opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.SetAction(action);
        }

        /// <summary>
        /// アラーム自動再生の事前再生時間（秒）
        /// </summary>
        private int GetAlarmPrePlayTime()
        {
            // The value is read as an integer number of seconds and subtracted from the record
            // time for auto play.
            return ConstantManager.Instance.GetAsInt("AlarmPrePlayTime");
        }

        /// <summary>
        /// アラーム自動再生で再生するか（false: 一時停止で開く）
        /// </summary>
        private bool GetAlarmAutoPlayType()
        {
            // Any nonzero setting counts as true: 0 gives false, while 1 or 2 give true.
            return ConstantManager.Instance.GetAsInt("AlarmAutoPlayType") != 0;
        }
    }
}
