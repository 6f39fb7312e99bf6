/*
 * Reacts to alarm, network and system notices on the alarm-event screen and manages its
 * notification popups. When an area stops, it sends stop notices for recording playback, pan-tilt,
 * the area and audio, and marks mic or camera health false. Network errors build a hardware popup
 * text, sound the buzzer under a sequence rule and report the device to the master window.
 * Failover system messages update the equipment icon and show a system popup while holding the
 * message mutex. The system, CPU and memory popups each live in one field that is created on first
 * show and nulled by its close handler, while the alarm popup is kept and only collapsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Interop;
using System.Timers;

using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Logic.Equipments.NetworkMic;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;


namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// アラーム・イベント画面の制御クラスです。
    /// </summary>
    public partial class AlarmEventControl
    {
#pragma warning disable  CS0414 // 割り当てられた値が使用されることはありません。
        /// <summary>
        /// アラーム設定情報です。
        /// </summary>
        private AlarmSettingModel _alarmInfo = new AlarmSettingModel();
#pragma warning restore  CS0414 // 割り当てられた値が使用されることはありません。

        private DateTime _lastBuzzerTime = DateTime.MinValue;
        /// <summary>
        /// Fixed 50-unit width given to both button-area columns of the CPU and memory popups when
        /// their close button shows the auto-close caption.
        /// </summary>
        private GridLength _buttonAreaWidth = new GridLength(50);
        /// <summary>
        /// Read from the registry assistant once, when the control is built. A value above zero
        /// makes the CPU and memory popups start an auto-close timer; zero or below leaves them
        /// open with the plain close caption.
        /// </summary>
        private int _performanceAutoClose = RegistryAssistant.Instance.PerformanceMessageAutoClose;
        private int _reduceDrawingAutoClose = RegistryAssistant.Instance.PerformanceLimitMessageAutoClose;

        private List<int> _sleepRecorderList = new List<int>();

        /// <summary>
        /// ネットワークエラー等でエリアが停止した時、再生中の映像・音声を停止し、
        /// ネットワークマイク・カメラの生存状態を更新します。
        /// </summary>
        /// <param name="e">地図エリア、エリアライブの再生停止イベント引数</param>
        private void StopArea(NetworkErrorEventArgs e, OperationTabItem opeTab)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.TRACE, "StopArea " + e.NetworkErrorInfo);
            // The visibility-enhancement clear needs three things: the licence option, a stopped
            // equipment that matches the selected area's image, and a previously sent enhancement
            // mode. An event camera ID of 0 matches any camera of that equipment.
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.OP_Visibility_Enhancement))
            {
                // The area table is indexed by _selectArea, so the selected area must be a valid
                // key here.
                AreaInfo data = _contentData._areaInfo[_contentData._selectArea];
                if (data.imageInfo.equipmentID == e.EquipmentId)
                {
                    if (data.imageInfo.cameraID == e.CameraId || e.CameraId == 0)
                    {
                        if (VisibilityEnhancementDataManager.Instance.PrevSendVisibilityEnhancementMode)
                        {
                            TabItems.ItemContents.VisibilityEnhancementControl.Instance.ClearVisibilityEnhancementForNWError();
                        }
                    }
                }
            }

            // アップロード中に停止もしくはネットワークエラーなどの理由によってエリア停止した場合
            if (_contentData._areaInfo[_contentData._selectArea].imageInfo.equipmentType == 1 // 録画中再生
                && _contentData.PlayState == PlayStateType.PLAY // 再生状態
                && e.EquipmentId == _contentData._areaInfo[_contentData._selectArea].imageInfo.equipmentID // 機器IDが同じ
                && e.CameraId == _contentData._areaInfo[_contentData._selectArea].imageInfo.cameraID) // カメラIDが同じ
            {
                // 復号停止電文通知
                opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.EdgeRecordingCtlNty
                    (EdgeCommonManager.Instance.GetCameraSDPlayControlMessage2
                     (_contentData._selectArea, // AreaNo
                      EdgeCommonManager.CameraSDPalyModeType.STOP, // 停止
                      -1, // SequenceId
                      -1, // ListViewLineNo
                      null)); // UploadSelectTime
                // Setting STOP means a repeated stop event no longer meets the PLAY condition
                // above, so the decode-stop notice is sent only once per playback.
                _contentData.PlayState = PlayStateType.STOP;
            }

            // ASR500復旧のためにClose
            opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.ASR500PantiltCloseNty();

            // Playstate = Playing or Live or Info or Byte or Backup
            opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.StopAreaNty(e.EquipmentId, e.CameraId, (int)e.NetworkErrorInfo, true);

            // 画面に表示されているエリアの起動中のオーディオ再生を止める
            int scrhierarktype = 0;
            // Picks the area whose camera is compared for audio. Channel mode uses the selected
            // area, the listed multi-screen layouts use the first area number of the current
            // layout, and any other mode uses area 0.
            switch (_contentData._areaMode)
            {
                case AreaModeType.CHANNEL_MODE:
                    scrhierarktype = _contentData._selectArea;
                    break;

                case AreaModeType.LORVOLIN_SCREEN_1:
                case AreaModeType.LORVOLIN_SCREEN_4:
                case AreaModeType.LORVOLIN_SCREEN_7:
                case AreaModeType.LORVOLIN_SCREEN_8:
                case AreaModeType.LORVOLIN_SCREEN_9:
                case AreaModeType.LORVOLIN_SCREEN_10:
                case AreaModeType.LORVOLIN_SCREEN_16:
                case AreaModeType.LORVOLIN_SCREEN_21:
                case AreaModeType.LORVOLIN_SCREEN_30:
                case AreaModeType.LORVOLIN_SCREEN_36:
                case AreaModeType.LORVOLIN_SCREEN_90:
                case AreaModeType.LORVOLIN_SCREEN_120:
                case AreaModeType.LORVOLIN_SCREEN_N2n:
                case AreaModeType.LORVOLIN_SCREEN_2n:
                case AreaModeType.LORVOLIN_SCREEN_N3n:
                case AreaModeType.LORVOLIN_SCREEN_8_1:
                case AreaModeType.LORVOLIN_SCREEN_21_1:
                case AreaModeType.LORVOLIN_SCREEN_2_1:
                case AreaModeType.LORVOLIN_SCREEN_N3n_1:
                case AreaModeType.LORVOLIN_SCREEN_EPTZ_1:
                case AreaModeType.LORVOLIN_SCREEN_EPTZ_2:
                case AreaModeType.LORVOLIN_SCREEN_EPTZ_3:
                case AreaModeType.LORVOLIN_SCREEN_EPTZ_4:
                case AreaModeType.LORVOLIN_SCREEN_EPTZ_8:
                case AreaModeType.LORVOLIN_SCREEN_EPTZ_8_1:
                    // The layout is found in two steps: the display control maps the mode to a
                    // screen count, then GetScreenCount adjusts that count for the mode before the
                    // area numbers are looked up.
                    int arealayout = opeTab.OperationTabItemContent.displayControl.AreaModeToScreenCnt(_contentData._areaMode);
                    arealayout = DisplayControl.GetScreenCount(arealayout, _contentData._areaMode);

                    scrhierarktype = _contentData._screenComponent.GetAreaNo(arealayout)[0];
                    break;

                default:
                    scrhierarktype = 0;
                    break;
            }

            // 対象カメラと同じカメラが画面上にあれば、オーディオをとめる
            if (_contentData._areaInfo[scrhierarktype].imageInfo.cameraID == e.CameraId)
            {
                // The audio-stop notice goes out only when the camera control panel shows the
                // audio or fisheye page; on any other page no notice is sent, even if the camera
                // matches.
                if (_contentData.cameraControlPanelPage == (int)CameraControlPanelContol.ControlPanelMode.AUDIO
                    || _contentData.cameraControlPanelPage == (int)CameraControlPanelContol.ControlPanelMode.FISHEYE)
                {
                    opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.ExtractionAudioNty
                        (SvExtractionAudioNtyData.AudioType.AUDIO_STOP, "1"); //RecorderPlayの再生サウンド
                }
            }

            // A mic-health failure sets that ID to false only if it is already in the mic table,
            // so unknown IDs are ignored rather than added.
            if (e.MessageId == "NW_LOG_HEALTH_NETWORK_MIC_NG")
            {
                if (MicHealthStateManager.Instance.MicHealth.ContainsKey(e.CameraId))
                {
                    MicHealthStateManager.Instance.MicHealth[e.CameraId] = false;
                }
                // Every stop notice above has already been sent, so this return only skips the
                // camera-health check below.
                return;
            }

            // Same rule for camera health: only an ID already in the camera table is set to false.
            if (e.MessageId == "NW_LOG_HEALTH_CAMERA_NG")
            {
                if (MicHealthStateManager.Instance.CamHealth.ContainsKey(e.CameraId))
                {
                    MicHealthStateManager.Instance.CamHealth[e.CameraId] = false;
                }
                return;
            }
        }

        /// <summary>
        /// ネットワークエラーが発生した場合に呼ばれます。
        /// </summary>
        /// <param name="e">ネットワークエラー内容</param>
        public void NetworkErrorPopup(OperationTabItem opeTab, NetworkErrorEventArgs e)
        {
            // ポップアップ表示が有効になっているか
            if (RegistryAssistant.Instance.SystemSettingData.TroubleDispFlag)
            {
                if (opeTab != null)
                {
                    // Refreshes the network alarm notice info on the operation tab before the
                    // popup text is built.
                    opeTab.OperationTabItemContent.NetworkErrorLogControl.GetNwAlarmNoticeInfo(true);
                }

                // 機器の名称を取得する
                string equipmentName;
                // A name carried by a host-name change notice takes priority over the name looked
                // up by equipment ID.
                if (e.ChangeEquipmentName == null) equipmentName = DisplayControl.GetEquipmentName(e.EquipmentId);
                // HOSTNAME変更通知で通知された名称があればそちらを使用する
                else equipmentName = e.ChangeEquipmentName;

                // カメラ名称を取得する
                string cameraName = DisplayControl.GetCameraName(e.CameraId);

                // メッセージIDからメッセージを取得する
                string message = opeTab.OperationTabItemContent.NetworkErrorLogControl.GetString(e.MessageId);

                // メッセージの置換部分
                if (e.MessageArgs.Length != 0)
                {
                    // Placeholders are filled only when arguments exist. With an empty argument
                    // array the text is shown unchanged, so braces in it are never parsed by
                    // string.Format.
                    message = string.Format(message, e.MessageArgs);
                }

                // Records that the popup about to be shown comes from a network error.
                alarmTypeFlag = AlarmType.NETWORK;

                // The popup carries the time the error was raised, not the current time, and opens
                // at the default position.
                ShowHardwareDialog(message, e.RiseNetworkErrorTime, equipmentName,
                    cameraName, false, null, null, null, null, null, NotificationWindow.PopupPosition.Default);
            }

            // 自動画質変更メッセージの場合、シーケンス実行中はブザー音を鳴らしません
            if (e.MessageId != "NW_LOG_CAMERA_RESOLUTION_CHANGE_REDUCE_DRAWING" 
                || opeTab.OperationTabItemContent.displayControl.SequenceTimer == null
                || !opeTab.OperationTabItemContent.displayControl.SequenceTimer.IsEnabled)
            {
                // This runs whether or not the popup setting is on. The buzzer is skipped only
                // when all three hold: the message is the automatic resolution-reduction one, a
                // sequence timer exists, and it is enabled. For example, that message with no
                // sequence timer still sounds the buzzer.
                SoundBuzzer(1); // ネットワークエラー発生
            }

            // Runs for every network error, whatever the popup setting or buzzer rule, and passes
            // the message, equipment and camera IDs to the master window.
            _masterWindow.SetCertificateErrorDevices(e.MessageId, e.EquipmentId, e.CameraId);
        }

        /// <summary>
        /// SystemErrorEventのハンドラーです。
        /// </summary>
        /// <param name="sender">objectクラスオブジェクト</param>
        /// <param name="e">SystemErrorEventArgsクラスオブジェクト</param>
        public void SystemErrorEventHandler(object sender, SystemErrorEventArgs e)
        {
            // Event-signature entry point that forwards to the single-argument overload, so both
            // paths share the same mutex and checks.
            SystemErrorEventHandler(e);
        }

        /// <summary>
        /// SystemErrorEventのハンドラーです。
        /// </summary>
        /// <param name="e">SystemErrorEventArgsクラスオブジェクト</param>
        public void SystemErrorEventHandler(SystemErrorEventArgs e)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.TRACE, "Start");

            // The mutex is taken before any check. The finally block releases it, so an exception
            // thrown inside still frees it for the next message handler.
            AsmMutex.WaitMutex(AsmMutex.MutexMessage);

            try
            {
                if (e != null // イベント引数未取得のときはなにもしない
                 && _masterWindow.OpeItem != null // アプリケーション起動によるプロセス起動中はなにもしない
                 && _masterWindow.OpeItem.OperationTabItemContent.DataContext != null // アプリケーション起動によるプロセス起動中はなにもしない
                 && _masterWindow.OpeItem.OperationTabItemContent.IsLiveIpCreated  // 画面生成前はその後の処理をスキップさせるため何もしない
                 && _masterWindow.OpeItem.OperationTabItemContent.LiveIPAssist != null
                )
                {
                    // The outer condition already requires LiveIPAssist, so reaching the else
                    // below means only WcfCtl is missing. It logs the same text as the outer else.
                    if (_masterWindow.OpeItem.OperationTabItemContent.LiveIPAssist?.WcfCtl != null) // CheckLiveIP未起動ならば何もしない
                    {
                        APLog.PrintEx(
                             "ASM300"
                            , APLog.LogLevel.TRACE
                            , "EquipmentId=" + e.EquipmentId + ", CameraId=" + e.CameraId
                            + ", ErrInfo=" + e.SystemErrorInfo + ", MessageId=" + e.MessageId
                        );

                        // メッセージ判別へ
                        if (e.MessageId != "")
                        {
                            string equipmentName = DisplayControl.GetEquipmentName(e.EquipmentId);

                            // Only the three failover message IDs are handled here; every other ID
                            // reaches default and does nothing beyond the trace log.
                            switch (e.MessageId)
                            {
                                case "SYS_LOG_FAILOVER_OFF":
                                case "SYS_LOG_FAILOVER_STANDBY":
                                case "SYS_LOG_FAILOVER_ACTIVE":
                                    // A new model is used, so if the lookup below fails, the icon
                                    // update still receives this fresh model's failover mode and
                                    // catalog name.
                                    EquipmentModel equipmentInfo = new EquipmentModel();

                                    string equipmentNameAndIp = $"{DisplayControl.GetEquipmentName(e.EquipmentId)}/";
                                    // A return value of 0 means the lookup succeeded, and only
                                    // then is the IP appended. A failed lookup leaves text such as
                                    // "Name/" with nothing after the slash.
                                    if (ASDBRemoteObjectWrapper.GetEquipmentInfo(e.EquipmentId, ref equipmentInfo) == 0)
                                    {
                                        equipmentNameAndIp += $"{equipmentInfo.IPAddress}";
                                    }

                                    // The icon is updated for all three failover messages,
                                    // including STANDBY, which shows no popup.
                                    _masterWindow.UpdateEquipmentIcon(e.EquipmentId, (FailOverStatus)equipmentInfo.FailoverMode, equipmentInfo.DispCatalogName);

                                    switch (e.MessageId)
                                    {
                                        case "SYS_LOG_FAILOVER_OFF":
                                            // For OFF, the event's Param supplies the selected IP
                                            // address shown in the message, and the failover view
                                            // is refreshed after the popup is shown.
                                            string selectIpAddress = e.Param;
                                            string outlineTextOff = string.Format(MainAPResource.FAILOVER_OFF_POPUP_MESSAGE, equipmentNameAndIp, selectIpAddress);
                                            ShowSystemDialog("", outlineTextOff);
                                            App.MasterWindow.FailOverUpdate();
                                            break;
                                        case "SYS_LOG_FAILOVER_ACTIVE":
                                            string outlineTextAct = string.Format(MainAPResource.FAILOVER_ACT_POPUP_MESSAGE, equipmentNameAndIp);
                                            ShowSystemDialog("", outlineTextAct);
                                            break;
                                        // STANDBY ends here, with the icon updated and no popup.
                                        default:
                                            break;
                                    }
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                    else
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.TRACE, "画面生成前の為、処理なし");
                    }
                }
                else
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.TRACE, "画面生成前の為、処理なし");
                }
            }
            finally
            {
                AsmMutex.ReleaseMutex(AsmMutex.MutexMessage);
            }
            APLog.PrintEx("ASM300", APLog.LogLevel.TRACE, "End");
        }

        /// <summary>
        /// ホスト名から機器IDの取得を行う
        /// </summary>
        /// <param name="host">通知されたホスト名</param>
        /// <returns>機器ID(0の場合は通知されたホスト名から、機器情報の取得に失敗したことを示す)</returns>
        private int HostNameToEquipmentId(string host)
        {
            // 機器情報が登録されていないことがあるので（NVR内蔵カメラで、NetCameraUpdate後に機器登録されるなど）機器リストを検索する
            foreach (KeyValuePair<int, IEquipment> p in EquipmentManager.Instance.Equipments)
            {
                int equipmentId = p.Key;
                IEquipment equipment = p.Value;

                // Only independent equipment is compared. The first entry whose host name matches
                // exactly (ordinal, case-sensitive) is returned, in the dictionary's enumeration
                // order.
                if (!(equipment is IndependEquipment))
                {
                    // 独立機器以外は対象外（カメラもIndependEquipment継承しているから、カメラホストNameで予想外の挙動する可能性がある）
                    continue;
                }

                if (string.Equals(((IndependEquipment)equipment).HostName, host))
                {
                    return equipmentId;
                }
            }
            // 0 means no independent equipment had that host name, so callers must treat 0 as not
            // found.
            return 0;
        }

        /// <summary>
        /// 期限切れ通知ポップアップを表示
        /// </summary>
        public void ShowExpirationDialog()
        {
            // Goes through the shared system dialog, so if a system popup is already open its text
            // is replaced and its count raised; no second window opens.
            ShowSystemDialog(MainAPResource.AF_ETC_LICENCEREGIST_MESSAGE, MainAPResource.LR_POPUP_MEGGASE);
        }

        /// <summary>
        /// システム通知ポップアップを表示
        /// </summary>
        public void ShowSystemDialog(string message, string message2)
        {
            // One window is reused. The first call creates it with count 1 and hooks the close
            // handlers, and later calls while it exists only overwrite the text and raise the
            // count, so the handlers are hooked only once.
            if (_expirationDialog == null)
            {
                _expirationDialog = new NotificationWindow(_masterWindow, NotificationWindow.NotificationMode.Demo, null);
                // A null or empty outline collapses the outline area. The detail text goes on the
                // top line and the middle and bottom lines are cleared.
                if (string.IsNullOrEmpty(message))
                {
                    _expirationDialog.OutlineText = "";
                    _expirationDialog.OutlineAreaVisibility = Visibility.Collapsed;
                }
                else
                {
                    _expirationDialog.OutlineText = message;
                    _expirationDialog.OutlineAreaVisibility = Visibility.Visible;
                }
                _expirationDialog.TopDetailText = message2;
                _expirationDialog.MidDetailText = "";
                _expirationDialog.BotDetailText = "";
                SetLocation(DisplayType.None);

                _expirationDialog.Count = 1;

                // ExpirationCloseBtn_Click removes these handlers and nulls the field, so the next
                // call after a close builds a fresh window.
                _expirationDialog.CloseBtn.Click += new RoutedEventHandler(ExpirationCloseBtn_Click);
                _expirationDialog.Closed += new EventHandler(ExpirationClosed);

                _expirationDialog.Show();
            }
            else
            {
                if (string.IsNullOrEmpty(message))
                {
                    _expirationDialog.OutlineText = "";
                    _expirationDialog.OutlineAreaVisibility = Visibility.Collapsed;
                }
                else
                {
                    _expirationDialog.OutlineText = message;
                    _expirationDialog.OutlineAreaVisibility = Visibility.Visible;
                }
                _expirationDialog.TopDetailText = message2;
                _expirationDialog.MidDetailText = "";
                _expirationDialog.BotDetailText = "";
                SetLocation(DisplayType.None);

                // Counts repeated notices; for example, three calls without a close leave Count at
                // 3.
                _expirationDialog.Count++;
            }
        }

        /// <summary>
        /// CPU使用率超過通知ポップアップを表示しているか
        /// </summary>
        public bool CheckDisplayPerformanceCheckCpuDialog()
        {
            // A non-null field means the popup is open, because its close cleanup nulls the field.
            if (_performanceCheckCpuDialog == null) { return false; }
            return true;
        }

        /// <summary>
        /// メモリ使用率超過通知ポップアップを表示しているか
        /// </summary>
        public bool CheckDisplayPerformanceCheckMemDialog()
        {
            if (_performanceCheckMemDialog == null) { return false; }
            return true;
        }

        /// <summary>
        /// CPU使用率超過通知ポップアップを表示
        /// </summary>
        public bool ShowPerformanceCheckCpuDialog(string message)
        {
            // Unlike the system dialog, a call while the popup exists changes nothing and returns
            // false. True means a new popup was created and shown.
            if (_performanceCheckCpuDialog == null)
            {
                _performanceCheckCpuDialog = new NotificationWindow(_masterWindow, NotificationWindow.NotificationMode.PerformanceCheckCpu, null);
                _performanceCheckCpuDialog.OutlineText = message;
                _performanceCheckCpuDialog.OutlineAreaVisibility = Visibility.Visible;
                _performanceCheckCpuDialog.TopDetailText = "";
                _performanceCheckCpuDialog.MidDetailText = "";
                _performanceCheckCpuDialog.BotDetailText = "";
                // With auto-close on, the close button shows a caption formatted with the
                // PerformanceCheckAutoCloseTime constant, both button columns are narrowed, and
                // the timer starts. Otherwise the plain caption is used and the timer is stopped.
                if (_performanceAutoClose > 0)
                {
                    int AutoCloseTime = ConstantManager.Instance.GetAsInt("PerformanceCheckAutoCloseTime");
                    _performanceCheckCpuDialog.CloseBtnContent = string.Format(Resources.NOTIFICATION_WINDOW_AUTO_CLOSE, AutoCloseTime.ToString());
                    _performanceCheckCpuDialog.ButtonArea.ColumnDefinitions[0].Width = _buttonAreaWidth;
                    _performanceCheckCpuDialog.ButtonArea.ColumnDefinitions[1].Width = _buttonAreaWidth;
                    _performanceCheckCpuDialog.StartAutoCloseTimer(AutoCloseTime);
                }
                else
                {
                    _performanceCheckCpuDialog.CloseBtnContent = Resources.NOTIFICATION_WINDOW_0003;
                    _performanceCheckCpuDialog.StopAutoCloseTimer();
                }
                SetLocation(DisplayType.None);

                _performanceCheckCpuDialog.Count = 1;

                // When the timer closes the window, PerformanceCheckCpuClosed sees TimeoutClose
                // and runs the same cleanup as this button.
                _performanceCheckCpuDialog.CloseBtn.Click += new RoutedEventHandler(PerformanceCheckCpuCloseBtn_Click);
                _performanceCheckCpuDialog.Closed += new EventHandler(PerformanceCheckCpuClosed);

                _performanceCheckCpuDialog.Show();

                return true;
            }
            return false;
        }

        /// <summary>
        /// メモリ使用率超過通知ポップアップを表示
        /// </summary>
        public bool ShowPerformanceCheckMemDialog(string message)
        {
            // Mirrors the CPU popup with its own field, mode and handlers; its cleanup clears
            // error count index 1 instead of 0.
            if (_performanceCheckMemDialog == null)
            {
                _performanceCheckMemDialog = new NotificationWindow(_masterWindow, NotificationWindow.NotificationMode.PerformanceCheckMem, null);
                _performanceCheckMemDialog.OutlineText = message;
                _performanceCheckMemDialog.OutlineAreaVisibility = Visibility.Visible;
                _performanceCheckMemDialog.TopDetailText = "";
                _performanceCheckMemDialog.MidDetailText = "";
                _performanceCheckMemDialog.BotDetailText = "";
                if (_performanceAutoClose > 0)
                {
                    int AutoCloseTime = ConstantManager.Instance.GetAsInt("PerformanceCheckAutoCloseTime");
                    _performanceCheckMemDialog.CloseBtnContent = string.Format(Resources.NOTIFICATION_WINDOW_AUTO_CLOSE, AutoCloseTime.ToString());
                    _performanceCheckMemDialog.ButtonArea.ColumnDefinitions[0].Width = _buttonAreaWidth;
                    _performanceCheckMemDialog.ButtonArea.ColumnDefinitions[1].Width = _buttonAreaWidth;
                    _performanceCheckMemDialog.StartAutoCloseTimer(AutoCloseTime);
                }
                else
                {
                    _performanceCheckMemDialog.CloseBtnContent = Resources.NOTIFICATION_WINDOW_0003;
                    _performanceCheckMemDialog.StopAutoCloseTimer();
                }
                SetLocation(DisplayType.None);

                _performanceCheckMemDialog.Count = 1;

                _performanceCheckMemDialog.CloseBtn.Click += new RoutedEventHandler(PerformanceCheckMemCloseBtn_Click);
                _performanceCheckMemDialog.Closed += new EventHandler(PerformanceCheckMemClosed);

                _performanceCheckMemDialog.Show();

                return true;
            }
            return false;
        }

        #region AlarmEvents
        /// <summary>
        /// アラーム発生通知ポップアップを表示
        /// </summary>
        /// <param name="message">表示情報</param>
        /// <param name="message2">表示情報機器名</param>
        /// <param name="date">表示情報時刻</param>
        /// <param name="message3">表示情報イベント名</param>
        /// <param name="sound">ブザー音を鳴らすか</param>
        public void ShowAlarmDialog(string message, string message2, string date, string message3,bool sound)
        {
            // 最初に表示されてない場合とかもあるので、処理を分離
            if (_alarmDialog == null)
            {
                // On first use the window is created, filled and shown with count 1. A null or
                // empty date falls back to GetDisplayDate().
                _alarmDialog = new NotificationWindow(_masterWindow, NotificationWindow.NotificationMode.Alarm, null);
                _alarmDialog.SetDisplayMessage(message, message2, string.IsNullOrEmpty(date) ? GetDisplayDate() : date, null, message3, null);

                _alarmDialog.Count = 1;

                _alarmDialog.Show();
            }
            else
            {
                // The window is reused, so its visuals are reset to Alarm mode, since
                // face-matching content may have used it. The count grows only while the popup is
                // visible; a collapsed popup restarts at 1.
                _alarmDialog.SetModeVisual(NotificationWindow.NotificationMode.Alarm, null);
                _alarmDialog.SetDisplayMessage(message, message2, string.IsNullOrEmpty(date) ? GetDisplayDate() : date, null, message3, null);

                if (_alarmDialog.Visibility == Visibility.Visible)
                {
                    _alarmDialog.Count++;
                }
                else
                {
                    _alarmDialog.Count = 1;
                }

                // Reset to the default position each time so a previously moved popup reappears
                // where alarms normally show.
                _alarmDialog.Position = NotificationWindow.PopupPosition.Default;
                // ポップアップが表示されていないときに「アラーム発生通知ポップアップ表示」電文を受信した場合
                _alarmDialog.Visibility = Visibility.Visible;
            }

            // Both handler sets are removed first, so the alarm handlers added below end up
            // attached once however often this runs. Removing a handler that was never added has
            // no effect in C#.
            AlarmDialogReleaseEvent(
                new RoutedEventHandler(CloseBtn_Click)
                , new DependencyPropertyChangedEventHandler(Closed)
                , new RoutedEventHandler(LiveBtn_Click)
                , new RoutedEventHandler(PlayBtn_Click)
                );

            AlarmDialogReleaseEvent(
                new RoutedEventHandler(AlarmCloseBtn_Click)
                , new DependencyPropertyChangedEventHandler(AlarmClosed)
                , null
                , null
                );

            // Only the close and visibility handlers are attached for plain alarms; the live and
            // play slots stay null.
            AlarmDialogRegistrationEvent(
                    new RoutedEventHandler(AlarmCloseBtn_Click)
                , new DependencyPropertyChangedEventHandler(AlarmClosed)
                , null
                , null
                );

            SetLocation(DisplayType.Alarm);

            // Plain alarms offer no live or playback buttons, whatever an earlier mode showed.
            _alarmDialog.LiveBtnVisibility = Visibility.Collapsed;
            _alarmDialog.PlayBtnVisibility = Visibility.Collapsed;

            //次のポップアップ表示が決まってないため、常時表示でセットしておきます。
            _alarmDialog.SetCountTextBlockVisibility();

            // With sound false the buzzer is stopped instead, so a silent alarm also silences a
            // buzzer started earlier.
            if (sound)
            {
                SoundBuzzer(0); // かなり特殊(カメラの接続に失敗しました。などもこれに当たるが、接続失敗は今回は対象外のため）
            }
            else
            {
                StopBuzzer(); //音を止め、時間をクリアする
            }
        }

        /// <summary>
        /// アラームダイアログの表示状態変更時ハンドラ
        /// </summary>
        /// <param name="sender">ハンドラを要求したオブジェクト</param>
        /// <param name="e"></param>
        private void AlarmClosed(object sender, DependencyPropertyChangedEventArgs e)
        {
        }


        /// <summary>
        /// アラーム通知ポップアップの閉じるボタン押下時ハンドラー
        /// </summary>
        /// <param name="sender">ハンドラを要求したオブジェクト</param>
        /// <param name="e"></param>
        private void AlarmCloseBtn_Click(object sender, RoutedEventArgs e)
        {
            // Detaches both handler sets so the next show can attach afresh. The window is then
            // collapsed, not closed, and stays in the field for ShowAlarmDialog to reuse.
            AlarmDialogReleaseEvent(
                new RoutedEventHandler(CloseBtn_Click)
                , new DependencyPropertyChangedEventHandler(Closed)
                , new RoutedEventHandler(LiveBtn_Click)
                , new RoutedEventHandler(PlayBtn_Click)
                );

            AlarmDialogReleaseEvent(
                new RoutedEventHandler(AlarmCloseBtn_Click)
                , new DependencyPropertyChangedEventHandler(AlarmClosed)
                , null
                , null
                );

            _alarmDialog.Visibility = Visibility.Collapsed;
            _playType = Type.Close;
            // Face-matching images, category and remarks are cleared so they do not remain in the
            // hidden window for the next popup.
            if(_alarmDialog.Mode == NotificationWindow.NotificationMode.FaceMatching)
            {
                _alarmDialog.SearchFaceImage = null;
                _alarmDialog.RegistFaceImage = null;
                _alarmDialog.CategoryText = null;
                _alarmDialog.CategoryColor = null;
                _alarmDialog.RemarksText = null;
            }

            SetLocation(DisplayType.None);
        }

        /// <summary>
        /// アラーム通知ポップアップのイベントを登録
        /// </summary>
        /// <param name="closeBtnClickEvent">closeBtnClickイベントハンドラ</param>
        /// <param name="closedEvent">Closedイベントハンドラ</param>
        /// <param name="liveBtnClickEvent">liveBtnClickイベントハンドラ</param>
        /// <param name="playBtnClickEvent">playBtnClickイベントハンドラ</param>
        private void AlarmDialogRegistrationEvent(RoutedEventHandler closeBtnClickEvent, DependencyPropertyChangedEventHandler closedEvent, RoutedEventHandler liveBtnClickEvent, RoutedEventHandler playBtnClickEvent)
        {
            // Each null argument skips that event, which lets ShowAlarmDialog attach only its
            // close and visibility handlers.
            if (closeBtnClickEvent != null)
            {
                _alarmDialog.CloseBtn.Click += closeBtnClickEvent;
            }
            if (closedEvent != null)
            {
                _alarmDialog.IsVisibleChanged += closedEvent;
            }
            if (liveBtnClickEvent != null)
            {
                _alarmDialog.LiveBtn.Click += liveBtnClickEvent;
            }
            if (playBtnClickEvent != null)
            {
                _alarmDialog.PlayBtn.Click += playBtnClickEvent;
            }
        }

        /// <summary>
        /// アラーム通知ポップアップのイベントを解除
        /// </summary>
        /// <param name="closeBtnClickEvent">closeBtnClickイベントハンドラ</param>
        /// <param name="closedEvent">Closedイベントハンドラ</param>
        /// <param name="liveBtnClickEvent">liveBtnClickイベントハンドラ</param>
        /// <param name="playBtnClickEvent">playBtnClickイベントハンドラ</param>
        public void AlarmDialogReleaseEvent(RoutedEventHandler closeBtnClickEvent, DependencyPropertyChangedEventHandler closedEvent, RoutedEventHandler liveBtnClickEvent, RoutedEventHandler playBtnClickEvent)
        {
            // Public so other popups that share _alarmDialog can detach handlers. Every non-null
            // argument dereferences _alarmDialog, so it must already exist.
            if (closeBtnClickEvent != null)
            {
                _alarmDialog.CloseBtn.Click -= closeBtnClickEvent;
            }
            if (closedEvent != null)
            {
                _alarmDialog.IsVisibleChanged -= closedEvent;
            }
            if (liveBtnClickEvent != null)
            {
                _alarmDialog.LiveBtn.Click -= liveBtnClickEvent;
            }
            if (playBtnClickEvent != null)
            {
                _alarmDialog.PlayBtn.Click -= playBtnClickEvent;
            }
        }
        #endregion

        private void ExpirationClosed(object sender, EventArgs e)
        {
        }

        private void ExpirationCloseBtn_Click(object sender, RoutedEventArgs e)
        {
            // Closes, unhooks, disposes and nulls the window. Nulling the field is what lets
            // ShowSystemDialog build a new one next time.
            _expirationDialog.Close();
            // A new delegate for the same method and instance counts as equal, so this removes the
            // handler attached at show time.
            _expirationDialog.CloseBtn.Click -= new RoutedEventHandler(ExpirationCloseBtn_Click);
            _expirationDialog.Closed -= new EventHandler(ExpirationClosed);
            _expirationDialog.Dispose();
            _expirationDialog = null;
            SetLocation(DisplayType.None);
        }

        /// <summary>
        /// Only a close flagged as a timeout runs the button cleanup, so an auto-closed popup also
        /// gets its field released.
        /// </summary>
        private void PerformanceCheckCpuClosed(object sender, EventArgs e)
        {
            if(_performanceCheckCpuDialog?.TimeoutClose == true)
            {
                PerformanceCheckCpuCloseBtn_Click(sender, null);
            }
        }

        /// <summary>
        /// Memory counterpart of the CPU timeout check, using the memory field and cleanup.
        /// </summary>
        private void PerformanceCheckMemClosed(object sender, EventArgs e)
        {
            if (_performanceCheckMemDialog?.TimeoutClose == true)
            {
                PerformanceCheckMemCloseBtn_Click(sender, null);
            }
        }

        private void PerformanceCheckCpuCloseBtn_Click(object sender, RoutedEventArgs e)
        {
            // After the window is released and the field nulled, clears the performance timer's
            // error count at index 0 for the CPU path; the memory path below uses index 1.
            _performanceCheckCpuDialog?.Close();
            _performanceCheckCpuDialog.CloseBtn.Click -= new RoutedEventHandler(PerformanceCheckCpuCloseBtn_Click);
            _performanceCheckCpuDialog.Closed -= new EventHandler(PerformanceCheckCpuClosed);
            _performanceCheckCpuDialog?.Dispose();
            _performanceCheckCpuDialog = null;
            SetLocation(DisplayType.None);
            _masterWindow?.PerformanceCheckTimer?.ClearErrCount(0);
        }

        private void PerformanceCheckMemCloseBtn_Click(object sender, RoutedEventArgs e)
        {
            // Same cleanup as the CPU button, but for the memory popup, ending with error count
            // index 1.
            _performanceCheckMemDialog?.Close();
            _performanceCheckMemDialog.CloseBtn.Click -= new RoutedEventHandler(PerformanceCheckMemCloseBtn_Click);
            _performanceCheckMemDialog.Closed -= new EventHandler(PerformanceCheckMemClosed);
            _performanceCheckMemDialog?.Dispose();
            _performanceCheckMemDialog = null;
            SetLocation(DisplayType.None);
            _masterWindow?.PerformanceCheckTimer?.ClearErrCount(1);
        }

        /// <summary>
        /// DataContext等を初期化
        /// </summary>
        /// <param name="masterWindow">MasterWindow</param>
        /// <param name="operationContentData">OperationTabItemのListIndex=0に表示中の、OperationTabItemContentのDataContext</param>
        public AlarmEventControl(MasterWindow masterWindow, OperationContentData operationContentData)
        {
            // Stores the master window and content data used by every handler above, then loads
            // the alarm settings into _alarmInfo through a ref call.
            _masterWindow = masterWindow;
            _contentData = operationContentData;

            ASDBRemoteObjectWrapper.GetAlarmInfoSetting(ref _alarmInfo);
        }

        /// <summary>
        /// 地図ビューアのカメラアイコン表示を更新する依頼クラスの初期化を行います。
        /// </summary>
        public void SetCameraIconDelegate(MapTabItem mapTabItem)
        {
            // Points the alarm map icon delegates at the map tab's set and reset methods; they are
            // not bound until this is called.
            ResetAlarmMapCameraIcon = mapTabItem.MapTabItemContent.ResetAlarm;
            SetAlarmMapCameraIcon = mapTabItem.MapTabItemContent.SetAlarm;
        }
    }
}
