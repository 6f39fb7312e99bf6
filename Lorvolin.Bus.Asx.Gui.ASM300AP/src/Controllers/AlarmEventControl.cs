/*
 * Handles alarm events raised for recorders and cameras and drives the operator's reaction to
 * them. AlarmEventHandler resolves privacy-guard camera pairing, adds an alarm log entry, updates
 * the map, and shows or reuses the alarm popup. It then sounds the buzzer and may switch the live
 * monitor and operation tab to the alarm camera. Alarm links are throttled through
 * _lastAlarmLinkTime and the masking period. When the screen is busy (sequence running, POS
 * overlay, minimized window), playback start is deferred to a one-second DispatcherTimer whose
 * tick handler retries until the screen is free or the retry limit is reached. The ids, date and
 * equipment name of the last popup alarm are kept in fields and exposed through the read-only
 * properties.
 */
using System;
using System.Linq;
using System.Windows;
using System.Net;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Common;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using System.Windows.Controls;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.NetworkMic;
using ASM970.control.GUI.FMPanel.FaceMatching.Utilitys;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    ///     アラームイベント関係クラス
    /// </summary>
    public partial class AlarmEventControl
    {
        /// <summary>
        /// Invoked when an alarm targets a camera placed on the map, with the camera id, the
        /// event's map data and whether the map may switch automatically; it must be assigned
        /// before an alarm reaches the map branch or the call throws a NullReferenceException.
        /// </summary>
        private SetAlarmMapCameraIconDelegate SetAlarmMapCameraIcon;
        private ResetAlarmMapCameraIconDelegate ResetAlarmMapCameraIcon;

        #region constants
        /// <summary>アラーム音</summary>
        private const int ALARM_SOUND = 0;

        /// <summary>トラブル音</summary>
        private const int TROUBLE_SOUND = 1;

        /// <summary>コマンドタイプ</summary>
        public const string COMMAND_TYPE_CAMERAINFO = "CameraInfo";

        /// <summary>0002:アラームログ </summary>
        private const string CATEGORY_TYPE_ALARMLOG = "alarmLog";

        /// <summary> 操作者通知用パネル行数6行目を指定 </summary>
        private const int ALARMNOTICE_PANEL_ROWNO = 6;

        /// <summary> 操作者通知用パネル行数7行目を指定 </summary>
        private const int TROUBLENOTICE_PANEL_ROWNO = 7;

        /// <summary>0003:ハードエラーログ </summary>
        private const string CATEGORY_TYPE_HARDWAREERRORLOG = "hardwareErrorLog";

        /// <summary>0: 未処理[初期値]</summary>
        public const int EQUIPMENT_ID_NO_PROC = 0;

        /// <summary>処理待ちフラグの状態</summary>
        private static class FlgStatus
        {
            /// <summary>
            /// Equals EQUIPMENT_ID_NO_PROC, so the "off" state of a waiting flag is the same value
            /// 0 as an unprocessed equipment id.
            /// </summary>
            public const int Off = EQUIPMENT_ID_NO_PROC;
        }
        #endregion constants

        #region field
        private DisplayType _lastBuzzerType;
        private bool _buzzerOn;
        /// <summary>
        /// Upper bound for the one-second retry timer; because the tick compares the count before
        /// incrementing, at most 61 ticks try to start playback and the 62nd stops the timer.
        /// </summary>
        private const int ALARM_PLAY_START_MAX_RETRY_COUNT = 60;

        /// <summary>
        /// コンテンツデータクラス
        /// </summary>
        private OperationContentData _contentData;
        /// <summary>
        /// マスターウインドウ
        /// </summary>
        private MasterWindow _masterWindow;

        /// <summary>
        /// アラーム用ダイアログ
        /// </summary>
        private NotificationWindow _alarmDialog;
        /// <summary>
        /// ハードウェアエラー用ダイアログ
        /// </summary>
        private NotificationWindow _hardwareDialog;
        /// <summary>
        /// 保存期間満了用ダイアログ
        /// </summary>
        private NotificationWindow _expirationDialog;
        /// <summary>
        /// パフォーマンスチェック（CPU）用ダイアログ
        /// </summary>
        private NotificationWindow _performanceCheckCpuDialog;
        /// <summary>
        /// パフォーマンスチェック（メモリ）用ダイアログ
        /// </summary>
        private NotificationWindow _performanceCheckMemDialog;

        /// <summary>
        /// 機器ID
        /// </summary>
        private int _equipmentId;
        /// <summary>
        /// カメラID
        /// </summary>
        private int _cameraId;
        /// <summary>
        /// 記録日時
        /// </summary>
        private AsDateTime _recordDateTime;
        /// <summary>
        /// 再生タイプ
        /// </summary>
        private Type _playType;
        /// <summary>
        /// Cuフラグ
        /// </summary>
        private bool _cu;
        /// <summary>
        /// アラーム機器名
        /// </summary>
        private string _alarmEquipmentName;

        /// <summary>
        /// アラームタイプフラグ
        /// </summary>
        private AlarmType alarmTypeFlag;

        /// <summary>
        /// アラーム画像表示フォルム
        /// </summary>
        private AlarmImageForm _alarmImageForm;
        /// <summary>
        /// アラーム画像フォルム生成数
        /// </summary>
        private int _alarmImageFormCount;

        /// <summary>
        /// メッセージボックス表示フォーム
        /// </summary>
        private MessageBoxForm _messageBoxForm;
        /// <summary>
        /// アラーム画像/参照画像がウインドウ外に出るかどうかのフラグ
        /// </summary>
        private bool _messageBoxOutFlag;

        /// <summary>
        /// HDDスリープダイアログ
        /// </summary>
        private EquipmentProgressView _hddSleepDialog;
        /// <summary>
        /// 進捗
        /// </summary>
        private int _progress;
        /// <summary>
        /// 進捗タイマー
        /// </summary>
        private DispatcherTimer _progressTimer;
        /// <summary>
        /// HDDコントロール
        /// </summary>
        private HddControl _hddCtrl;

        /// <summary>
        /// 間引きポップアップ抑制フラグ
        /// </summary>
        private bool _hidePopupThinning;
        /// <summary>
        /// スムースプレイ固定倍速ポップアップ抑制フラグ
        /// </summary>
        private bool _hidePopupSmoothPlayFast;
        /// <summary>
        /// プライパシーガードOFFポップアップ抑制フラグ
        /// </summary>
        private bool _hidePopupPrivacyGuardOff;

        /// <summary>
        /// Starts 31 seconds in the past so the very first alarm already satisfies the masking
        /// check for any period up to 31 seconds (e.g. period 30: interval ≈ 31 ≥ 30, linking
        /// enabled).
        /// </summary>
        private DateTime _lastAlarmLinkTime = DateTime.Now.AddSeconds(-31);
        /// <summary>
        /// Created lazily on the first deferred playback and reused afterwards; its tick handler is
        /// AlarmPlayStartTimer_Tick.
        /// </summary>
        private DispatcherTimer _alarmPlayStartTimer;
        /// <summary>
        /// Number of ticks since the timer started; reset to 0 whenever the timer is released or
        /// playback starts.
        /// </summary>
        private int _alarmPlayStartCount;

        #endregion field

        #region property
        /// <summary>
        /// 再生タイプ
        /// </summary>
        public Type PlayType
        {
            get
            {
                return _playType;
            }
        }

        /// <summary>
        /// 機器ID
        /// ※オペレーションツリーからのタイムバー再生等で
        /// 音声延長制御のために使用する
        /// </summary>
        public int EquipmentId
        {
            get
            {
                return _equipmentId;
            }
            set
            {
                // Callers may overwrite this value; AlarmEventHandler also overwrites it on every
                // alarm that reaches the popup or the no-display branch.
                _equipmentId = value;
            }
        }

        /// <summary>
        /// カメラID
        /// ※オペレーションツリーからのタイムバー再生等で
        /// 音声延長制御のために
        /// </summary>
        public int CameraId
        {
            get
            {
                return _cameraId;
            }
        }

        /// <summary>
        /// 記録日時
        /// </summary>
        public AsDateTime RecordDateTime
        {
            get
            {
                return _recordDateTime;
            }
        }

        /// <summary>
        /// アラーム機器名
        /// </summary>
        public string AlarmEquipmentName
        {
            get
            {
                return _alarmEquipmentName;
            }
        }

        /// <summary>
        /// HDDスリープダイアログ表示中プロパティ
        /// </summary>
        public bool IsHddSleep
        {
            get
            {
                // True exactly while the HDD sleep dialog reference is held, so it depends on that
                // field being set back to null when the dialog closes.
                return _hddSleepDialog != null;
            }
        }
        #endregion property

        #region AlarmEventHandler
        /// <summary>
        /// アラームイベント
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        public void AlarmEventHandler(Object sender, AlarmEventArgs e)
        {
            APLog.PrintEx(ConstantManager.LOGID, ConstantManager.LOGLEVEL, "Start");

            //レコーダーのアラームイベント受取りを通知
            //②アラームログを取得するかを切り替える
            if (e != null && e.GMT == default(DateTime))
            {
                APLog.PrintEx(ConstantManager.LOGID, ConstantManager.LOGLEVEL, "アラームログ取得許可");
                FW.Common.ProhibitClass.GetAlarmLog = false;
            }
            else
            {
                APLog.PrintEx(ConstantManager.LOGID, ConstantManager.LOGLEVEL, "アラームログ取得禁止");
                FW.Common.ProhibitClass.GetAlarmLog = true;
            }

            // Every link of the operation tab's live-IP chain must exist; otherwise the event is
            // only logged as arriving before the screen was built, and nothing else happens.
            if (e != null && _masterWindow.OpeItem != null && _masterWindow.OpeItem.OperationTabItemContent.DataContext != null && _masterWindow.OpeItem.OperationTabItemContent.IsLiveIpCreated && _masterWindow.OpeItem.OperationTabItemContent.LiveIPAssist != null && _masterWindow.OpeItem.OperationTabItemContent.LiveIPAssist?.WcfCtl != null)
            {
                APLog.PrintEx(ConstantManager.LOGID, ConstantManager.LOGLEVEL, "EquipmentId=" + e.EquipmentId + ", CameraId=" + e.CameraId + ", message=" + e.Message);

                CameraModel cameraInfo = new CameraModel();
                // cameraIdCG stays 0 and cameraIdPG stays the event camera unless a privacy-guard
                // partner camera is found below.
                var cameraIdCG = 0;
                var cameraIdPG = e.CameraId;
                // Pairing is looked up only for NVR equipment, when the camera lookup succeeds
                // (return 0) and the camera is marked with AIPrivacyGuard value 1.
                if (DisplayControl.GetEquipmentType(e.EquipmentId) == ConstantManager.CommonConstants.EQUIPMENT_TYPE_NVR && ASDBRemoteObjectWrapper.GetCameraInfo(e.CameraId, ref cameraInfo) == 0 && cameraInfo.AIPrivacyGuard == 1)
                {
                    // プライバシーガード設定かつ、監視開始のカメラがプライバシーガードの場合
                    var cameraList = new Collection<CameraModel>();
                    if (ASDBRemoteObjectWrapper.GetCameraList(e.EquipmentId, ref cameraList) == 0)
                    {
                        foreach (var c in cameraList)
                        {
                            // A partner is a camera on the same IP address with AIPrivacyGuard
                            // value 2 whose AIPrivacyGuardCh equals the source camera's channel.
                            // Only the first match is used. cameraIdCG always becomes the partner.
                            // cameraIdPG is replaced by the partner only when the user lacks the
                            // "aiPrivacyGuard" command category; with that permission it keeps the
                            // original camera.
                            if (c.IPAddress == cameraInfo.IPAddress && c.AIPrivacyGuard == 2 && c.AIPrivacyGuardCh == cameraInfo.ChannelId)
                            {
                                // 同じカメラのプライバシーガードの場合
                                cameraIdCG = c.CameraId;
                                if (FW.Account.PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard"))
                                {
                                    // マルチレンズカメラかつ許可カメラの場合
                                    break;
                                }
                                else
                                {
                                    // マルチレンズカメラかつ非許可カメラの場合
                                    cameraIdPG = c.CameraId;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Runs for every alarm that passes the guard, before the display flag is checked,
                // so external-device linkage happens even when popups are disabled.
                ExDeviceLinkage(e, cameraIdCG);

                OperationTabItem tabItem = null;
                // Picks the first OperationTabItem among the dragable tabs. If there is none,
                // tabItem stays null, which later skips the alarm log entry and the immediate
                // auto-playback.
                foreach (object item in _masterWindow.Tab_Dragablez.Items)
                {
                    if (item is OperationTabItem)
                    {
                        tabItem = item as OperationTabItem;
                        break;
                    }
                }

                // 自動映像連動抑制設定用変数
                var IsAlarmLinkEnabled = false;

                // 機器IDとカメラIDが0でない場合は以下の処理
                if (e.EquipmentId != 0 && e.CameraId != 0)
                {
                    var interval = DateTime.Now - _lastAlarmLinkTime;
                    if (interval.TotalSeconds >= _alarmInfo.AlarmLinkMaskingPeriod)
                    {
                        // 映像連動抑制間隔以上の場合
                        IsAlarmLinkEnabled = true;
                        _lastAlarmLinkTime = DateTime.Now;
                    }
                }

                // With alarm display off, no log entry, map update, popup or buzzer is produced;
                // the else branch only records the alarm's ids, date and name.
                if (RegistryAssistant.Instance.SystemSettingData.AlarmDispFlag)
                {
                    // The early return for default-GMT alarms happens only inside this permission
                    // branch, and it also skips map, popup, buzzer and auto-playback.
                    if (FW.Account.PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_ALARMLOG))
                    {
                        // PIからのアラーム通知はアラームログに登録しない
                        if (e.PIAlarmData == null)
                        {
                            //▼デザイン違反対応 【START】

                            LogInfoModel logModelInfo = new LogInfoModel
                            {
                                OutbreakTime = e.GMT,
                                TimeZone = e.TimeZone,
                                SummerTimeFlag = e.SummerTime,
                                EquipmentId = e.EquipmentId,
                                CameraId = e.CameraId,
                                LogContents = e.Message,
                                RepFlag = e.RepFlag
                            };

                            //▲デザイン違反対応 【END】
                            if (tabItem != null)
                            {
                                tabItem.OperationTabItemContent.AlarmLogControl.AddAlarmLogInfo(logModelInfo);
                            }
                        }
                        // FFDアラームはログ登録後に処理抜け
                        if (e.GMT == default(DateTime)) return;
                    }


                    // The map icon is always set while the map is shown. Automatic map switching
                    // is requested only when the settings flag is on and this alarm passed the
                    // masking check.
                    if (MapContent.IsMapShown)
                    {
                        // マップを表示している場合
                        // マップのレイヤー画面に同機器IDを設置しているカメラがある場合はダイアログ表示する
                        SetAlarmMapCameraIcon(e.CameraId, e.Map, _alarmInfo.AutoMapSwitchFlag && IsAlarmLinkEnabled);
                    }
                    else if (_contentData._alaramAutoMapMonitor == 1)
                    {
                        // マップを表示していない場合
                        if (_contentData._mapIconCameraList.Contains(e.CameraId))
                        {
                            // マップのレイヤー画面に同機器IDを設置しているカメラがある場合は
                            // マップのレイヤー画面に遷移しダイアログ表示する
                            _masterWindow.MapTabButton_Click(this, null);
                            SetAlarmMapCameraIcon(e.CameraId, e.Map, _alarmInfo.AutoMapSwitchFlag && IsAlarmLinkEnabled);
                        }
                    }


                    if (e.FMAlarmData != null)
                    {
                        // A face-matching payload opens the face-search monitor for the alarm's
                        // equipment, camera, GMT time and detection path.
                        AutoFSMonitorShow(e.EquipmentId, e.CameraId, e.Date.Gmt, e.FMAlarmData.DctPath);
                    }
                    // messageText is captured before any truncation below; it is replaced only
                    // inside the FMAlarmData branch, so without that payload the popup outline
                    // keeps the full text.
                    String messageText = e.Message;
                    if (e.Message.Contains(FMServerDataManager.Instance.FaceSeachAlarmMsg))
                    {
                        // 顔認証アラーム
                        if (e.Message.Contains(","))
                        {
                            // Keeps the part before the first comma and writes it back into the
                            // event, so later checks, the log popup and the sound lookup see the
                            // shortened message.
                            e.Message = e.Message.Split(',').GetValue(0).ToString();
                        }
                        if (e.FMAlarmData != null)
                        {
                            FMServerInfoModel serverModel = new FMServerInfoModel();
                            ASDBRemoteObjectWrapper.GetFMServerNodeList(e.EquipmentId, ref serverModel);
                            // A positive Mode selects the second face-search message text;
                            // otherwise the shortened event message is shown.
                            if (e.FMAlarmData.Mode > 0)
                            {
                                // 顔検知の場合
                                messageText = FMServerDataManager.Instance.FaceSeachAlarmMsg2;
                            }
                            else
                            {
                                messageText = e.Message;
                            }
                            // The server key is transformed through JsonUtil only when present; an
                            // empty or null key is passed on unchanged to the thumbnail thread.
                            if (!string.IsNullOrEmpty(serverModel.EncryptionKey))
                            {
                                JsonUtil jsonUtil = new JsonUtil();
                                serverModel.EncryptionKey = jsonUtil.createEncryptKey(serverModel.EncryptionKey);
                            }
                            EquipmentModel equipment = new EquipmentModel();
                            ASDBRemoteObjectWrapper.GetEquipmentInfo(e.EquipmentId, ref equipment);
                            // Face images, category and remarks left from the previous alarm are
                            // cleared before the thumbnail thread starts filling them for this
                            // one.
                            if (_alarmDialog != null)
                            {
                                _alarmDialog.SearchFaceImage = null;
                                _alarmDialog.RegistFaceImage = null;
                                _alarmDialog.CategoryText = null;
                                _alarmDialog.CategoryColor = null;
                                _alarmDialog.RemarksText = null;
                            }
                            // 顔情報を取得
                            FaceThumbThreadManager.Instance.StartFaceThumbThread(e.FMAlarmData, serverModel.EncryptionKey, equipment.IPAddress, equipment.HttpPortNo, e.Date.Gmt);
                        }
                    }
                    #region ダイアログ表示
                    string equipmentName = DisplayControl.GetEquipmentName(e.EquipmentId);
                    string cameraName = "";
                    string cameraIpAddr = "";
                    FW.Equipments.CommandInfo con;
                    // Camera name and IP are filled only when the CameraInfo command is available,
                    // the camera id is nonzero and the lookup succeeds. Otherwise they stay empty
                    // and _alarmCameraInfo is left unchanged.
                    FW.Account.PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out con);
                    if (con != null && con.CommandStatus == FW.Common.CommandStatus.Available)
                    {
                        CameraModel camera = null;
                        if (e.CameraId != 0 && ASDBRemoteObjectWrapper.GetCameraInfo(e.CameraId, ref camera) == 0)
                        {
                            _contentData._alarmCameraInfo = camera;
                            cameraName = camera.CameraName;
                            cameraIpAddr = camera.IPAddress;
                        }
                    }

                    _contentData._fullScreenPopupMessageFlg = false;

                    if (e.Popup)
                    {
                        var dt = new AsDateFormatter(RegistryAssistant.Instance.DateFormat, RegistryAssistant.Instance.TimeNotation);
                        // Only plugin alarms carry a popup position; all others cast 0 to the
                        // position enum.
                        NotificationWindow.PopupPosition position = (NotificationWindow.PopupPosition)(e.PIAlarmData?.Position ?? 0);

                        // A new window is created only once. Later alarms reuse it and change only
                        // its visual mode, so plugin, face-matching and plain alarms share one
                        // popup.
                        if (_alarmDialog == null)
                        {
                            if (e.PIAlarmData != null)
                            {
                                _alarmDialog = new NotificationWindow(_masterWindow, NotificationWindow.NotificationMode.PluginAlarm, e.PIAlarmData.FrameColor);
                                // For plugin alarms the plugin's source name replaces the
                                // equipment name; this name is also what is stored in
                                // _alarmEquipmentName.
                                equipmentName = e.PIAlarmData.SourceName;

                                SetPopupInfo(_alarmDialog, e.PIAlarmData.InfoTitle1, e.PIAlarmData.InfoImageUrl1, e.PIAlarmData.InfoTitle2, e.PIAlarmData.InfoImageUrl2);
                            }
                            else if (e.Message.Contains(FMServerDataManager.Instance.FaceSeachAlarmMsg))
                            {
                                _alarmDialog = new NotificationWindow(_masterWindow, NotificationWindow.NotificationMode.FaceMatching);
                            }
                            else
                            {
                                _alarmDialog = new NotificationWindow(_masterWindow, NotificationWindow.NotificationMode.Alarm);
                            }
                            _alarmDialog.OutlineText = messageText;
                            _alarmDialog.TopDetailText = dt.FormatDateTime(e.Date);
                            _alarmDialog.MidDetailText = equipmentName;
                            _alarmDialog.BotDetailText = cameraName;
                            _alarmDialog.RemarksText = null;
                            // If the hardware-error popup is already visible, the alarm popup
                            // takes the second slot so the two do not overlap.
                            if (_hardwareDialog != null && _hardwareDialog.Visibility == Visibility.Visible)
                            {
                                _alarmDialog.Order = NotificationWindow.PopupOrder.Second;
                            }
                            else
                            {
                                _alarmDialog.Order = NotificationWindow.PopupOrder.First;
                            }
                            _alarmDialog.Count = 1;

                            _alarmDialog.Position = position;

                            // The location is computed before Show so the window appears directly
                            // at its slot.
                            SetLocation(DisplayType.Alarm);
                            _alarmDialog.Show();
                        }
                        else
                        {
                            if (e.PIAlarmData != null)
                            {
                                _alarmDialog.SetModeVisual(NotificationWindow.NotificationMode.PluginAlarm, e.PIAlarmData.FrameColor);
                                equipmentName = e.PIAlarmData.SourceName;

                                SetPopupInfo(_alarmDialog, e.PIAlarmData.InfoTitle1, e.PIAlarmData.InfoImageUrl1, e.PIAlarmData.InfoTitle2, e.PIAlarmData.InfoImageUrl2);
                            }
                            else if (e.Message.Contains(FMServerDataManager.Instance.FaceSeachAlarmMsg))
                            {
                                _alarmDialog.SetModeVisual(NotificationWindow.NotificationMode.FaceMatching, null);
                            }
                            else
                            {
                                _alarmDialog.SetModeVisual(NotificationWindow.NotificationMode.Alarm, null);
                            }
                            _alarmDialog.OutlineText = messageText;
                            _alarmDialog.TopDetailText = dt.FormatDateTime(e.Date);
                            _alarmDialog.MidDetailText = equipmentName;
                            _alarmDialog.BotDetailText = cameraName;
                            _alarmDialog.RemarksText = null;
                            // A popup that is still visible counts repeated alarms (1, 2, 3...). A
                            // hidden one restarts at 1 and recomputes its slot against the
                            // hardware popup.
                            if (_alarmDialog.Visibility == Visibility.Visible)
                            {
                                _alarmDialog.Count++;
                            }
                            else
                            {
                                _alarmDialog.Count = 1;
                                if (_hardwareDialog != null && _hardwareDialog.Visibility == Visibility.Visible)
                                {
                                    _alarmDialog.Order = NotificationWindow.PopupOrder.Second;
                                }
                                else
                                {
                                    _alarmDialog.Order = NotificationWindow.PopupOrder.First;
                                }
                            }

                            _alarmDialog.Position = position;

                            SetLocation(DisplayType.Alarm);
                            // The reused window is made visible rather than shown again.
                            _alarmDialog.Visibility = Visibility.Visible;
                        }

                        //ダイアログイベント解除し再度登録(イベントが二重登録されるのを防ぐため)

                        this.AlarmDialogReleaseEvent(this.CloseBtn_Click, this.Closed, this.LiveBtn_Click, this.PlayBtn_Click);
                        // Removing the close-only handler pair as well leaves exactly the
                        // close/closed/live/play set attached after registration.
                        this.AlarmDialogReleaseEvent(this.AlarmCloseBtn_Click, this.AlarmClosed, null, null);
                        AlarmDialogRegistrationEvent(this.CloseBtn_Click, this.Closed, this.LiveBtn_Click, this.PlayBtn_Click);

                        //** マルチセンサーカメラはライブ・再生ボタンを常時表示に変更
                        if (_contentData._alarmCameraInfo != null)
                        {
                            // Multi-sensor cameras and millimeter-wave radars always get live and
                            // play buttons. Other cameras show them only when the event reports a
                            // four-stream match. When no camera info is held, the four-stream flag
                            // alone decides.
                            if (FW.Common.MultiSensorCameraCommon.IsMultiSensorCamera(_contentData._alarmCameraInfo?.DispCatalogName) || FW.Common.MultiSensorCameraCommon.IsMultiSensorCatalogName(_contentData._alarmCameraInfo?.CatalogName) ||
                                FW.Common.RadarCommon.IsMillimeterWaveRadar(_contentData._alarmCameraInfo?.DispCatalogName) || FW.Common.RadarCommon.IsRadarCatalogName(_contentData._alarmCameraInfo?.CatalogName))
                            {
                                _alarmDialog.SetLivePlayButtonVisible(e.EquipmentId, e.CameraId, true);
                            }
                            else
                            {
                                _alarmDialog.SetLivePlayButtonVisible(e.EquipmentId, e.CameraId, e.IsFourStreamMatch);
                            }
                        }
                        else
                        {
                            _alarmDialog.SetLivePlayButtonVisible(e.EquipmentId, e.CameraId, e.IsFourStreamMatch);
                        }
                        // These fields back the EquipmentId, CameraId, RecordDateTime and
                        // AlarmEquipmentName properties and describe the alarm shown in the popup.
                        _equipmentId = e.EquipmentId;
                        _cameraId = e.CameraId;
                        _recordDateTime = e.Date;
                        _alarmEquipmentName = equipmentName;
                        // The display type is passed as its integer value, together with the
                        // camera IP and the picture-output flag.
                        ShowPopUpAlarmMessage(e.EquipmentId, e.CameraId, equipmentName, cameraName, e.Message, e.Date, (int)DisplayType.Alarm,cameraIpAddr, e.Picout);
                    }
                    #endregion ダイアログ表示

                }
                else
                {
                    #region ダイアログ表示

                    // Even without a popup the alarm's ids, date and equipment name replace the
                    // previous ones.
                    _equipmentId = e.EquipmentId;
                    _cameraId = e.CameraId;
                    _recordDateTime = e.Date;
                    _alarmEquipmentName = DisplayControl.GetEquipmentName(e.EquipmentId);

                    #endregion ダイアログ表示
                }

                if (e.Popup)
                {
                    // ブザー音制御
                    // 通常アラーム
                    if (e.PIAlarmData == null)
                    {
                        // 拡張デバイス設定からブザー音取得
                        string soundPath = ExDeviceBuzzer(e, cameraIdCG);
                        if (soundPath == null)
                        {
                            soundPath = RegistryAssistant.Instance.GetSoundFile(e.Message);
                        }

                        SoundBuzzer(ALARM_SOUND, soundPath);
                    }
                    // プラグインアラーム
                    else
                    {
                        int soundType = e.PIAlarmData.SoundType;
                        // Plugin sound type None passes a null path to the buzzer, and NotifyOnly
                        // skips the buzzer entirely; any other type plays the plugin's file.
                        string soundPath = soundType == (int)FW.Common.ConstantManager.CommonConstants.PluginSoundType.None ? null : e.PIAlarmData.SoundFilePath;

                        if (soundType != (int)FW.Common.ConstantManager.CommonConstants.PluginSoundType.NotifyOnly)
                        {
                            SoundBuzzer(ALARM_SOUND, soundPath);
                        }
                    }
                }                
                
                // 全画面ポップアップを表示する監視画面を制御
                // アラーム発生維持カウンタのオーバーフロー対策
                if (0 < _contentData._numberOfUpdateMainPerAlarmReceived)
                {
                    if (_contentData._numberOfUpdateMainPerAlarmReceived <= ++_contentData._countOfUpdateMainPerAlarmReceived)
                    {
                        _contentData._countOfUpdateMainPerAlarmReceived = 0;
                    }
                }

                //ライブの場合のみ
                if (IsAlarmLinkEnabled)
                {
                    // The live monitor receives both camera ids so it can choose between the
                    // original and the privacy-guard partner camera.
                    _masterWindow.LiveMonitorAlarmEventControl.AlarmEventHandler(sender, e, cameraIdCG, cameraIdPG);

                    // Automatic live/playback switching runs only when enabled. The branches are
                    // tested in order and the first that matches logs why switching is skipped:
                    // not an NVR, popup suppressed, camera hidden for the user, no alarm-log
                    // permission, settings screen open.
                    if (RegistryAssistant.Instance.SystemSettingData.AutoLivePlaySwitchType != 0)
                    {
                        if (DisplayControl.GetEquipmentType(e.EquipmentId) != ConstantManager.CommonConstants.EQUIPMENT_TYPE_NVR)
                        {
                            APLog.PrintEx(ConstantManager.LOGID, ConstantManager.LOGLEVEL, "レコーダー以外からのアラームのため、自動ライブ・再生切り換えしない");
                        }
                        else if (!e.Popup)
                        {
                            APLog.PrintEx(ConstantManager.LOGID, ConstantManager.LOGLEVEL, "ポップアップ抑制対象アラームのため、自動ライブ・再生切り換えしない");
                        }
                        // 表示不可機器・カメラ存在判定
                        else if (!FW.Account.PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(0, e.EquipmentId) ||
                            !FW.Account.PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, e.CameraId))
                        {
                            APLog.PrintEx(ConstantManager.LOGID, ConstantManager.LOGLEVEL, "表示不可カメラアラームのため、自動ライブ・再生切り換えしない");
                        }
                        // 設定可能権限がない場合は、ライブ・再生切り換えしない
                        else if (!FW.Account.PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_ALARMLOG))
                        {
                            APLog.PrintEx(ConstantManager.LOGID, ConstantManager.LOGLEVEL, "アラームログ参照不可のため、自動ライブ・再生切り換えしない");
                        }
                        // 設定画面表示中の場合は、ライブ・再生切り換えしない
                        else if (SettingContent.IsSettingShown)
                        {
                            APLog.PrintEx(ConstantManager.LOGID, ConstantManager.LOGLEVEL, "設定画面表示中のため、自動ライブ・再生切り換えしない");
                            // While settings are open, the alarm is reported through the trouble
                            // popup with the settings-display message instead of switching
                            // screens, if trouble display is on.
                            if (RegistryAssistant.Instance.SystemSettingData.TroubleDispFlag)
                            {
                                ShowHardwareDialog(MainAPResource.EVENT_POPUP_SETTING_DISPLAY, e.Date, DisplayControl.GetEquipmentName(e.EquipmentId),
                                DisplayControl.GetCameraName(e.CameraId), false, null, null, null, null, null, NotificationWindow.PopupPosition.Default);
                            }
                        }
                        else if (tabItem != null)
                        {
                            // タイマーで再生開始を待つかどうか
                            var isWaitRequired = false;

                            // Here tabItem is non-null, as checked by the branch condition.
                            if (tabItem.OperationTabItemContent.displayControl.SequenceTimer != null && tabItem.OperationTabItemContent.displayControl.SequenceTimer.IsEnabled)
                            {
                                // シーケンス中の場合
                                tabItem.OperationTabItemContent.ClSequenceCloseNtyEvent(FW.Common.ConstantManager.CallControls.Alarm, false);
                                isWaitRequired = true;
                            }
                            // IsChangePosSetting is raised only around HomeClickSub so closing the
                            // POS overlay does not hide dialogs, and then lowered again.
                            if (tabItem.OperationTabItemContent.IsPosVisible)
                            {
                                // POS半透明表示中の場合

                                // 検索パネルの自動表示と重複したときループを避けるため、
                                // ダイアログ非表示を行わないようにする
                                tabItem.OperationTabItemContent.IsChangePosSetting = true;
                                // POSクローズ
                                tabItem.OperationTabItemContent.HomeClickSub();
                                tabItem.OperationTabItemContent.IsChangePosSetting = false;
                                isWaitRequired = true;
                            }
                            // Any of a stopped sequence, a closed POS overlay or a minimized
                            // window means the screen is not ready yet, so playback is deferred to
                            // the timer.
                            if (_masterWindow.WindowState == WindowState.Minimized)
                            {
                                // 最小化中の場合
                                isWaitRequired = true;
                            }

                            if (isWaitRequired)
                            {
                                // The timer is built once with a one-second interval and its tick
                                // handler is attached only at creation, so the handler is never
                                // attached twice.
                                if (_alarmPlayStartTimer == null)
                                {
                                    _alarmPlayStartTimer = new DispatcherTimer();
                                    _alarmPlayStartTimer.Tick += AlarmPlayStartTimer_Tick;
                                    _alarmPlayStartTimer.Interval = TimeSpan.FromSeconds(1);
                                }

                                // An already running timer is left alone and keeps its retry
                                // count, so further alarms during the wait do not extend the retry
                                // budget.
                                if (!_alarmPlayStartTimer.IsEnabled)
                                {
                                    _alarmPlayStartTimer.Start();
                                }
                            }
                            else
                            {
                                // 通常状態
                                AlarmPlayStart(tabItem, true);
                            }
                        }
                    }
                }
            }
            else
            {
                APLog.PrintEx(ConstantManager.LOGID, ConstantManager.LOGLEVEL, "画面生成前の為、処理なし");
            }

            APLog.PrintEx(ConstantManager.LOGID, ConstantManager.LOGLEVEL, "End");
        }

        private void AlarmPlayStartTimer_Tick(object sender, EventArgs e)
        {
            // Stops the timer and resets the count so the next deferred playback starts with a
            // fresh retry budget.
            void ReleaseTimer()
            {
                _alarmPlayStartTimer?.Stop();
                _alarmPlayStartCount = 0;
            }
            try
            {
                APLog.PrintEx(ConstantManager.LOGID, APLog.LogLevel.Error, string.Empty);
                // Post-increment compares the old count. Counts 0 to 60 continue, and the tick
                // that sees 61 stops the timer (about 62 seconds at one tick per second).
                if (_alarmPlayStartCount++ > ALARM_PLAY_START_MAX_RETRY_COUNT)
                {
                    // リトライ回数オーバー

                    APLog.PrintEx(ConstantManager.LOGID, APLog.LogLevel.Error, "アラーム受信による自動再生タイマー停止（リトライ回数オーバー）");
                    ReleaseTimer();
                    return;
                }
                // If the operation tab, its content or its display control is gone, the wait is
                // abandoned and the timer released.
                if (_masterWindow?.OperationTabItem?.OperationTabItemContent?.displayControl == null)
                {
                    // オペレーションインスタンスが無い

                    APLog.PrintEx(ConstantManager.LOGID, APLog.LogLevel.Error, "アラーム受信による自動再生タイマー停止（インスタンス無し）");
                    ReleaseTimer();
                    return;
                }
                // A running sequence or full-screen display only postpones the attempt; the timer
                // keeps running and the retry count still grows.
                if ((_masterWindow.OperationTabItem.OperationTabItemContent.displayControl.SequenceTimer != null && _masterWindow.OperationTabItem.OperationTabItemContent.displayControl.SequenceTimer.IsEnabled)
                    || _masterWindow.IsFullScreenRunning)
                {
                    // シーケンス中
                    // ※全画面はスチールシーケンス以外の制御なのでここでO/K

                    APLog.PrintEx(ConstantManager.LOGID, APLog.LogLevel.Error, "シーケンス中");
                    return;
                }
                if (_masterWindow.OperationTabItem.OperationTabItemContent.IsPosVisible)
                {
                    // POS半透明表示中

                    APLog.PrintEx(ConstantManager.LOGID, APLog.LogLevel.Error, "POS画面表示中");
                    return;
                }
                // Restores the window and returns, so playback starts on a later tick after the
                // window is visible.
                if (_masterWindow.WindowState == WindowState.Minimized)
                {
                    // 最小化中

                    APLog.PrintEx(ConstantManager.LOGID, APLog.LogLevel.Error, "最小画面中");
                    _masterWindow.WindowState = WindowState.Normal;
                    return;
                }

                // 以下の条件を満たしたら再生する

                _alarmPlayStartTimer?.Stop();
                _alarmPlayStartCount = 0;
                // Plays on the master window's OperationTabItem, which this tick handler reads
                // directly instead of searching the tab control as the event handler does.
                AlarmPlayStart(_masterWindow.OperationTabItem, true);
            }
            catch (Exception ex)
            {
                // Any exception while checking or starting playback stops the timer, so a failing
                // state is not retried every second.
                APLog.PrintEx(ConstantManager.LOGID, APLog.LogLevel.Error, "アラーム受信による自動再生タイマー停止（例外発生）");
                APLog.PrintEx(ConstantManager.LOGID, APLog.LogLevel.Error, "ex=" + ex.ToString());
                ReleaseTimer();
            }
        }

        #endregion AlarmEventHandler
    }
}
