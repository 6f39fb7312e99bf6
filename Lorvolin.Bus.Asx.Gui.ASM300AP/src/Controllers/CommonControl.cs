/*
 * Sets up and drives the shared state of one operation tab: the constructor takes the owner's
 * _commonData as _G, picks the monitor-count limits for the logged-on user, sizes the area arrays
 * and screen component, and builds the map camera list. The Init overloads then take the display,
 * camera, HDD, SD, CU950 and MOR controllers, and the remote-object Init connects the live IP
 * assistant and restores audio, frame, trajectory, port, threshold and menu settings. The expected
 * order is the constructor, then the controller Init calls, then the remote-object Init. UI events
 * are passed on to their Wcf counterparts, either on a thread-pool task or through the WCF
 * control's SetAction, and the visibility-enhancement reply toggles the toolbar on the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using ASM970.Lib.EvApi;
using ASM970.control.GUI.FMPanel.FaceMatching.Pages;
using MahApps.Metro.Controls;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using ProgressbarApp;
using Lorvolin.Bus.Asx.Logic.Equipments.NetworkMic;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    public class CommonControl : CommonControlEvent
    {
        #region Constructor
        /// <summary>
        /// Holds the cu flag from the most recent tbrCroppingArea_Click so the queued action can
        /// pass it to tbrCroppingArea_ClickWcf.
        /// </summary>
        bool _cu = false;
        public CommonControl()
        {
        }
        public CommonControl
            (
                object owner
                , int startMonitorStatus = 0
                , int startGroupSeq = 0
                , int startSequenceSeq = 0
                , AdminType adminFlg = AdminType.NON_ADMIN
            )
        {
            // The owner must be an OperationContent, or this cast throws; _G is the owner's own
            // _commonData, so every change made through _G is visible to the owner.
            _owner = (OperationContent)owner;
            _G = _owner._commonData;

            // 最大分割数の取得
            MaxMonitorSettingModel maxMonitorSettingModel = new MaxMonitorSettingModel();
            // Filled in by GetUserInfo for the logged-on user; its AdminFlag and MaxMonitorInfo
            // select the source of the screen limits below.
            UserDataModel userDataModel = null;
            // ユーザーセット
            ASDBRemoteObjectWrapper.GetUserInfo
                (PermissionController.Instance.LogOnUserInfo.UserSeq, ref userDataModel);
            //管理者ユーザーは制限が解除されるため、全員の最大値をレジストリから取得する
            if (userDataModel.AdminFlag == (int)ConstantManager.UserType.ADMIN) // ADMIN_USER
            {
                // Admin users take the global maximum monitor setting, whether or not the
                // user-based monitor license option is present.
                ASDBRemoteObjectWrapper.GetMaxMonitorSetting
                    (ref maxMonitorSettingModel);
            }
            else if (
                        ConstantManager.OptionList.Contains(
                            LicenceKeyManage.OptionFunction.UserBaseMonitorFunction)
                        //ライセンスオプション対応：ユーザベースモニタ機能
                    )
            {
                // With the user-based monitor option, a non-admin user takes the per-user limits
                // stored with the user record instead of the global ones.
                maxMonitorSettingModel = userDataModel.MaxMonitorInfo;
            }
            else
            {
                // Non-admin users without the user-based option fall back to the same global
                // setting that admins use.
                ASDBRemoteObjectWrapper.GetMaxMonitorSetting
                    (ref maxMonitorSettingModel);
            }

            // The chosen limits are copied into RegistryAssistant so other code reading it sees
            // the values chosen for this user.
            RegistryAssistant.Instance.OperationMaxScreenNumber =
                maxMonitorSettingModel.OpeMonitorMax;
            RegistryAssistant.Instance.LiveMaxScreenNumber =
                maxMonitorSettingModel.LiveMonitorMax;
            RegistryAssistant.Instance.Live1MaxScreenNumber =
                maxMonitorSettingModel.Live1MonitorMax;
            RegistryAssistant.Instance.Live2MaxScreenNumber =
                maxMonitorSettingModel.Live2MonitorMax;
            RegistryAssistant.Instance.Live3MaxScreenNumber =
                maxMonitorSettingModel.Live3MonitorMax;

            // _operationMaxScreenNumber sizes the ScreenComponent below and selects the port-range
            // share in the remote-object Init.
            _G._operationMaxScreenNumber =
                RegistryAssistant.Instance.OperationMaxScreenNumber;
            _G._adminFlg = adminFlg;

            // IPの判別
            if (ConstantManager.OptionList.Contains
                    (LicenceKeyManage.OptionFunction.LiveMonitorMultiChFunction)
                    //ライセンスオプション対応：Live４ｃｈ機能
                    && _G._operationMaxScreenNumber > 16)
            {
                _G.m_IP = 4;
            }
            else
            {
                _G.m_IP = 1;
            }
            // Four slots each for window handles, processes, life-check counters and send-timeout
            // flags.
            _G.appWin = new IntPtr[4];
            _G.appProc = new System.Diagnostics.Process[4];
            _G._IPLifeCheck = new int[4];
            _G._SendMsgTimeout = new bool[4];

            //1つでスタート
            _G.m_IP = 0;

            // Live and playback area tables each have 64 entries; _selectArea indexes into
            // _areaInfo, so it must stay between 0 and 63.
            _G._areaInfo = new ImageAreaUC.AreaInfo[64];
            _G._playAreaInfo = new ImageAreaUC.AreaInfo[64];

            // エリア初期化。
            _G._selectArea = 0;

            // カメラ日付時刻
            _CamDateTime = new AsDateTime(DateTime.Now);

            // Each CommonControl creates its own UserEvAPI and stores it in the shared data.
            _G._evAPI = new UserEvAPI();

            // The screen component is built for the maximum screen count chosen above, so it must
            // be created after that limit is known.
            _G._screenComponent = new ScreenComponent(_G._operationMaxScreenNumber);

            // Starts in live-area mode; GetEnhancementNtyEvent later compares the reply's areaMode
            // with LIVE_AREA.
            _G._areaMode = ImageAreaUC.AreaModeType.LIVE_AREA; //Ｌｉｖｅ

            // Needs _G, because it fills _G._mapIconCameraList.
            MakeMapCameraList();

            // The requested starting monitor status, group and sequence are only stored here for
            // later use.
            _G._startMonitorStatus = startMonitorStatus;
            _G._startGroupSeq = startGroupSeq;
            _G._startSequenceSeq = startSequenceSeq;

            //共有用のイベント作成
            ErrorEventManager.Instance.NoticeEventMutex = AsmMutex.NoticeEventMutex;
            // FaceTrack, VisibilityEnhancement, Return and PcMorRectEdit managers all share the
            // same face-track mutex, so their notices are serialized against one another; error
            // and alarm-delete notices use mutexes of their own.
            FaceTrackEventManager.Instance.NoticeEventMutex = AsmMutex.NoticeFaceTrackResultMutex;
            VisibilityEnhancementEventManager.Instance.NoticeEventMutex = AsmMutex.NoticeFaceTrackResultMutex;
            ReturnEventManager.Instance.NoticeEventMutex = AsmMutex.NoticeFaceTrackResultMutex;
            PcMorRectEditEventManager.Instance.NoticeEventMutex = AsmMutex.NoticeFaceTrackResultMutex;
            AlarmDeleteEventManager.Instance.NoticeEventMutex = AsmMutex.NoticeAlarmDeleteMutex;

            // The restart timeout is replaced only when the XML setting exists, so the field keeps
            // its initial value when the key is absent.
            if (CheckXMLIntDataExist("IPRestartProcTimeout"))
            {
                _ipRestartProcTimeout = ConstantManager.Instance.GetAsInt("IPRestartProcTimeout");
            }

            // The camera ID table is set as the constructor's last step, after the shared data and
            // map camera list are ready.
            ControllerCollection.Instance.SetCamIdTable();
        }
        #endregion

        #region 制御クラスのインスタンス保持メソッド

        // ディスプレイ制御クラスのクラスをセットする。
        public void Init(DisplayControl displayControl)
        {
            // Stores one controller for later use; GetSnapShotEventHandler calls _displayControl,
            // so Init(DisplayControl) must run before a snapshot arrives.
            _displayControl = displayControl;
        }

        // カメラ制御クラスのクラスをセットする。
        public void Init(CameraControl cameraControl)
        {
            _cameraControl = cameraControl;
        }

        // ＨＤＤ制御クラスのクラスをセットする。
        public void Init(HddControl hddControl)
        {
            _hddControl = hddControl;
        }

        // ＳＤ制御クラスのクラスをセットする。
        public void Init(SdControl sdControl)
        {
            _sdControl = sdControl;
        }

        // CU950制御クラスのクラスをセットする。
        public void Init(CU950Control cu950Control)
        {
            _cu950Control = cu950Control;
        }

        // MOR制御クラスのクラスをセットする。
        public void Init(MORControl morControl)
        {
            _morControl = morControl;
        }
        #endregion

        #region リモートオブジェクト開始処理

        // リモートオブジェクトの開始処理
        public void Init
            (
            LiveIpProcessAssistant liveIP_Assist,
            bool reboot,
            int startMonitorStatus = 0,
            int startGroupSeq = 0,
            int startSequenceSeq = 0,
            AdminType adminFlg = AdminType.NON_ADMIN
            )
        {
            // The assistant and its WCF control must be stored before InitializeAudioState, which
            // sends through ClientWcfCtlDic; with a null assistant both stay null and every later
            // notification is skipped.
            LiveIP_Assist = liveIP_Assist;
            ClientWcfCtlDic = LiveIP_Assist?.WcfCtl;
            InitializeAudioState();

            // The save dialog starts in the desktop folder; the frame and trace display modes come
            // from the saved operation settings.
            _G._saveFileDialogSaveDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            _G._avmdFrameValid = RegistryAssistant.Instance.OpeData.OpeFrameDisplay;
            _G._traceLineValid = RegistryAssistant.Instance.OpeData.OpeTraceDisplay;

            // Both first-time flags stay true only while the menu checkboxes below are set from
            // code, and are cleared right after.
            _G._firstAvmdFrame = true;
            _G._firstAvmdTraceLine = true;

            // Mode 1 checks "before and after", mode 2 checks "after" only, and any other value
            // unchecks both; for example, a saved 2 shows only DisplayFrameAfter checked.
            if (_G._avmdFrameValid == 1)
            {
                ((MasterWindow)Application.Current.MainWindow)
                    .menuFlyout.OpeViewSettingFlyout.DisplayFrameBeforeAfter.IsChecked = true;
                ((MasterWindow)Application.Current.MainWindow)
                    .menuFlyout.OpeViewSettingFlyout.DisplayFrameAfter.IsChecked = false;
            }
            else if (_G._avmdFrameValid == 2)
            {
                ((MasterWindow)Application.Current.MainWindow)
                    .menuFlyout.OpeViewSettingFlyout.DisplayFrameBeforeAfter.IsChecked = false;
                ((MasterWindow)Application.Current.MainWindow)
                    .menuFlyout.OpeViewSettingFlyout.DisplayFrameAfter.IsChecked = true;
            }
            else
            {
                ((MasterWindow)Application.Current.MainWindow)
                    .menuFlyout.OpeViewSettingFlyout.DisplayFrameBeforeAfter.IsChecked = false;
                ((MasterWindow)Application.Current.MainWindow)
                    .menuFlyout.OpeViewSettingFlyout.DisplayFrameAfter.IsChecked = false;
            }
            ((MasterWindow)Application.Current.MainWindow)
                .menuFlyout.OpeViewSettingFlyout.DisplayTrajectory.IsChecked = (_G._traceLineValid == 1);

            _G._firstAvmdFrame = false;
            _G._firstAvmdTraceLine = false;

            // Only tab 0 sends the frame and trace-line modes to the live IP side and applies the
            // face frame and EV mode; other tabs skip these steps.
            if (_owner.TabId == 0)
            {
                LiveIP_Assist?.WcfCtl?.AvmdCheckNty(SvAvmdCheckNtyData.AvmdType.frame, _G._avmdFrameValid);
                LiveIP_Assist?.WcfCtl?.AvmdCheckNty(SvAvmdCheckNtyData.AvmdType.traceline, _G._traceLineValid);
                SetFaceFrame();
                SetEvMode();
            }

            // The port span is the configured maximum minus the minimum; some screen counts then
            // keep only a share of it, and counts with no explicit case keep the full span.
            int portRangeMax = ConstantManager.Instance.GetAsInt("MPEG4Port_MaxValue") - ConstantManager.Instance.GetAsInt("MPEG4Port_MinValue");
            switch (_G._operationMaxScreenNumber)
            {
                case 1:
                case 3:
                case 4:
                    // Screen counts 1, 3 and 4 keep 20 percent; with an assumed span of 10000 this
                    // gives 2000.
                    portRangeMax = (int)(portRangeMax * 0.2);
                    break;
                case 2:
                    break;
                case 5:
                    break;
                case 6:
                    break;
                case 7:
                case 9:
                case 10:
                    // Counts 7, 9 and 10 keep half the span, and the int cast drops any fraction,
                    // so a span of 10001 gives 5000.
                    portRangeMax = (int)(portRangeMax * 0.5);
                    break;
                case 8:
                    break;
                case 11:
                case 12:
                    break;
                case 13:
                    portRangeMax = (int)(portRangeMax * 0.5);
                    break;
                case 16:
                    // Sixteen screens keep 80 percent, so a span of 10000 becomes 8000.
                    portRangeMax = (int)(portRangeMax * 0.8);
                    break;
                default:
                    break;
            }

            // An odd span is made even; for example, a full span of 9999 becomes 9998.
            if ((portRangeMax % 2) == 1)
            {
                portRangeMax--;
            }
            // The upper bound is min + span − 2; with a minimum of 10000 and a span of 2000,
            // random UDP ports are drawn from 10000 to 11998.
            RandomUdpPort.setPortDuration(ConstantManager.Instance.GetAsInt("MPEG4Port_MinValue"), portRangeMax + ConstantManager.Instance.GetAsInt("MPEG4Port_MinValue") - 2);

            XMLServerSetup();

            //顔照合の言語設定(CET用)
            ASM970.control.GUI.FMPanel.FaceMatching.Properties.Resources.Culture = CultureInfo.GetCultureInfo(RegistryAssistant.Instance.Culture);

            // 顔照合表示用パネルのタブ位置(０：ＬＩＶＥ、１：運用検索)
            _G._fmWinPrevTab = RegistryAssistant.Instance.FSMonitorStarter;

            // 顔画像閾値
            string threshold = ConstantManager.Instance.GetAsString("FaceImageThreshold");
            _G._faceImageThreshold = (float)Convert.ToDouble(threshold, CultureInfo.InvariantCulture);

            // Thresholds outside 0 to 3 fall back to 0; for example, 3.5 becomes 0.0.
            if ((_G._faceImageThreshold < 0.0f) || (_G._faceImageThreshold > 3.0f))
            {
                _G._faceImageThreshold = 0.0f;
            }


            _G.m_ExDeviceSetting = _G.m_ExDeviceInfoModule.GetExDeviceSetting();
            // The external device controller is created only on tab 0, only when the device
            // setting marks it used, and only when the ExDevice constant is 1.
            if (_owner.TabId == 0 && _G.m_ExDeviceSetting.ExDeviceUsed && ConstantManager.Instance.GetAsInt("ExDevice") == 1)
            {
                _G.m_ExDeviceControl = new ExDeviceControl();
            }

            SetCategoryList();

            //HealthCheck ヘルスチェック生存監視リセット
            MicHealthStateManager.Instance.SetHealthStateInitialize();

            // 画像表示機能画像領域の描画が完了されたときのイベントを登録する。
            if (_owner.TabName == OperationContent.TabNameType.OPE)
            {
                // Delegate.Combine adds this handler to the handlers already registered instead of
                // replacing them, and only the OPE tab subscribes.
                FaceThumbThreadManager.Instance.GetFaceThumbCompleted = 
                    (FaceThumbThreadManager.DelegateGetFaceThumbCompleted)
                    Delegate.Combine(FaceThumbThreadManager.Instance.GetFaceThumbCompleted, 
                    new FaceThumbThreadManager.DelegateGetFaceThumbCompleted(GetFaceThumbCompleted));
            }

            // Cropping toolbar buttons and menu entries are hidden for dot-by-dot display or the
            // Power and Infinity editions, and shown otherwise.
            if (RegistryAssistant.Instance.ImageDisplayMethod == RegistryAssistant.ImageDisplayMethodType.DotByDot
                || ConstantManager.Edition == ConstantManager.EditionType.Power
                || ConstantManager.Edition == ConstantManager.EditionType.Infinity)
            {
                _owner.ToolbarCropping01.Visibility = Visibility.Collapsed;
                _owner.ToolbarCropping05.Visibility = Visibility.Collapsed;
                ((MasterWindow)Application.Current.MainWindow).menuFlyout.OpeViewSettingFlyout.DisplayCroppingFrame.Visibility = Visibility.Collapsed;
                ((MasterWindow)Application.Current.MainWindow).menuFlyout.OpeViewSettingFlyout.CroppingText.Visibility = Visibility.Collapsed;
            }
            else
            {
                _owner.ToolbarCropping01.Visibility = Visibility.Visible;
                _owner.ToolbarCropping05.Visibility = Visibility.Visible;
                ((MasterWindow)Application.Current.MainWindow).menuFlyout.OpeViewSettingFlyout.DisplayCroppingFrame.Visibility = Visibility.Visible;
                ((MasterWindow)Application.Current.MainWindow).menuFlyout.OpeViewSettingFlyout.CroppingText.Visibility = Visibility.Visible;
            }

            // The PC MOR menu defaults are applied last, after every other setting above.
            SetDefaultPCMORMenuEnableMode();
        }

        /// <summary>
        /// Applies the live-audio setting to the shared volume and mute values and then reports
        /// both to the live IP service.
        /// </summary>
        private void InitializeAudioState()
        {
            if (RegistryAssistant.Instance.AudioLivePlay)
            {
                // A zero volume while live audio is on is replaced by the middle level 9, with
                // mute off and the middle volume item checked; a volume that is already nonzero is
                // kept.
                if (_G._volume == 0)
                {
                    _G._volume = 9;
                    _G._mute = (int)LiveIP.Consts.AUDIO_OUTPUT_MUTE.OFF;
                    _owner.VolumeHigh.IsChecked = false;
                    _owner.VolumeMiddle.IsChecked = true;
                    _owner.VolumeLow.IsChecked = false;
                    _owner.SoundState(ClSoundStateNtyData.SoundType.on);
                    _G._soundState = OperationContentData.SoundState.On;
                }
            }
            else
            {
                // With live audio off, volume is forced to 0 and mute on, whatever was stored
                // before.
                _G._volume = 0;
                _G._mute = (int)LiveIP.Consts.AUDIO_OUTPUT_MUTE.ON;
            }
            // Both notices go out on every path, but only when a WCF control was supplied to Init.
            ClientWcfCtlDic?.VolumeNty(SvVolumeNtyData.VolumeType.livevolume, _G._volume);
            ClientWcfCtlDic?.ResetSelNty(SvResetSelNtyData.ResetType.SetMuteNty, _G._mute);
        }
        /// <summary>
        /// 視認性強調表示可否の応答通知データ受信
        /// </summary>
        /// <param name="res">視認性強調表示可否の応答通知データ</param>
        public void GetEnhancementNtyEvent(ClGetEnhancementNtyData res)
        {
            // The reply's cropping and image judgments are stored first, because the enable test
            // below reads _judgeCroppingMode.
            _G._judgeCroppingMode = res.judgeCropping;
            _G._JudgeImage = res.judgeImage;
            bool enableEnhancementEquipment = true;

            // The equipment check uses the icon type of the currently selected area, so
            // _selectArea must index a filled _areaInfo entry.
            switch (_G._areaInfo[_G._selectArea].imageInfo.iconType)
            {
                //通常機器以外は無効
                case "HD300":
                    enableEnhancementEquipment = false;
                    break;
                // ASR500 allows enhancement only while an SD image is shown and playback is
                // stopped; live or playing ASR500 images disable it.
                case "ASR500":
                    //ＳＤ再生画像が表示されているとき
                    if (_G._areaInfo[_G._selectArea].imageInfo.getTarget == (int)GET_TARGET.GET_TARGET_SD &&
                        _G.PlayState == ImageAreaUC.PlayStateType.STOP_STATE)
                    {
                        enableEnhancementEquipment = true;
                    }
                    else
                    {
                        enableEnhancementEquipment = false;
                    }
                    break;
                case "VI":
                    //VI機器のカメラは視認性強調を行わない
                    enableEnhancementEquipment = false;
                    break;
                default:
                    enableEnhancementEquipment = true;
                    break;
            }

            // The enhancement text is refreshed only for equipment that allows enhancement, before
            // the enable state is known.
            if (enableEnhancementEquipment)
            {
                VisibilityEnhancementControl.Instance.SetVisibilityEnhancementText();
            }

            APLog.Print(nameof(CommonControl), APLog.LogLevel.Debug,
                "GetEnhancementNtyEvent() enable = " + res.enable
                + ", enableEnhancementEquipment = " + enableEnhancementEquipment
                + ", _JudgeImage = " + _G._JudgeImage
                + ", _currentState = " + _G._currentState
                + ", _currentSpeed = " + _G._currentSpeed
                + ", areaMode" + res.areaMode);

            // The toolbar and control are changed on the owner's dispatcher asynchronously, so
            // this method returns before the UI has been updated.
            _owner.Dispatcher.BeginInvoke(new Action(() => // 非同期処理
            {
                try
                {
                    // Enhancement is turned on only when the reply allows it, the equipment
                    // supports it, play state is at most pause, speed is at most 1, the area is
                    // live, EV mode is not 1, cropping judgment is −1 and no PC MOR check is
                    // active; any single failure disables it.
                    if (res.enable
                        && enableEnhancementEquipment != false
                        && _G._currentState <= (int)OperationData.PLAY_STATUS.PLAY_STATUS_PAUSE
                        && _G._currentSpeed <= 1
                        && res.areaMode == (int)ImageAreaUC.AreaModeType.LIVE_AREA
                        && _G._evModeValid != 1
                        && _G._judgeCroppingMode == -1
                        && !_G._pcMorCheckFlag)
                    {
                        // IsEnabled is written only when it differs, so a call that changes
                        // nothing leaves the button untouched.
                        if (!_owner.ToolbarVisibilityEnhancement.IsEnabled)
                        {
                            _owner.ToolbarVisibilityEnhancement.IsEnabled = true;
                        }

                        VisibilityEnhancementControl.Instance.ControlEnable(true);
                        _G.ImageEnhanecementSettingMode = true;
                    }
                    else
                    {
                        if (_owner.ToolbarVisibilityEnhancement.IsEnabled)
                        {
                            _owner.ToolbarVisibilityEnhancement.IsEnabled = false;
                        }

                        VisibilityEnhancementControl.Instance.ControlEnable(false);
                        _G.ImageEnhanecementSettingMode = false;
                    }
                }
                catch (Exception ex)
                {
                    // An exception inside the dispatched work is only logged, so the enable flag
                    // may keep its previous value.
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + ex.ToString());
                }
            }));
        }

        /// <summary>
        /// 視認性強調表示が可能かどうかを問い合わせ
        /// </summary>
        /// <param name="enable"> 視認性強調有効無効切り替え true or false</param>
        /// <param name="areaMode">表示形態（ライブかＳＤかＰＬＡＹ）</param>
        /// <param name="selectArea">選択エリア番号</param>
        public void ChangeEnhancementEnable(bool enable, ImageAreaUC.AreaModeType areaMode, int selectArea)
        {
            APLog.Print("MainForm", APLog.LogLevel.Debug, "ChangeEnhancementEnable() enable=" + enable
                + " areaMode=" + areaMode + " selectArea=" + selectArea);

            // Only builds the request and passes it to the owner's WCF control; nothing is sent
            // when the owner has no live IP assistant or control.
            SvGetEnhancementNtyData setEn = new SvGetEnhancementNtyData();

            setEn.areaMode = (int)areaMode;
            setEn.selectArea = selectArea;
            setEn.enable = enable;

            _owner.LiveIPAssist?.WcfCtl?.GetEnhancement(setEn);

            APLog.Print("MainForm", APLog.LogLevel.Debug, "ChangeEnhancementEnable() END ImageEnhanecementSettingMode = " + _G.ImageEnhanecementSettingMode);
        }

        /// <summary>
        /// マップ非表示機能に対応しているカメラのリストを取得
        /// </summary>
        private void MakeMapCameraList()
        {
            // The map camera list is built only when the MapMonitor command query returns OK;
            // otherwise _mapIconCameraList is left as it was.
            CommandInfo commandInfo;
            PermissionController.Instance.QueryCommand("MapMonitor", null, out commandInfo);

            if (commandInfo != null && commandInfo.CommandStatus == CommandStatus.OK)
            {
                Collection<MapMonitorInfoModel> mapMonitorInfoModels = new Collection<MapMonitorInfoModel>();
                ASDBRemoteObjectWrapper.GetMapList(ref mapMonitorInfoModels);

                if (mapMonitorInfoModels.Equals(null))
                {
                    return;
                }

                foreach (MapMonitorInfoModel mapMonitorInfoModel in mapMonitorInfoModels)
                {
                    if (mapMonitorInfoModel.MapCameraData != null)
                    {
                        if (mapMonitorInfoModel.MapCameraData.Count > 0)
                        {
                            Collection<MapMonitorInfoCameraModel> mapMonitorInfoCameraModels = new Collection<MapMonitorInfoCameraModel>();

                            // Each map's camera collection is replaced by a copy sorted by
                            // CameraDisplayOrder, so later readers of the map data also see that
                            // order.
                            foreach (var data in mapMonitorInfoModel.MapCameraData.OrderBy(x => x.CameraDisplayOrder))
                            {
                                mapMonitorInfoCameraModels.Add(data);
                            }

                            mapMonitorInfoModel.MapCameraData = mapMonitorInfoCameraModels;
                        }

                        foreach (MapMonitorInfoCameraModel mapMonitorInfoCameraModel in mapMonitorInfoModel.MapCameraData)
                        {
                            // A camera is added only when both its equipment ID and camera ID are
                            // enabled for the logged-on user and it is not already listed; for
                            // example, map A with cameras 5 (order 2) and 3 (order 1) and map B
                            // with camera 3 give [3, 5].
                            if (PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains((int)DivisionType.EQUIPMENT, mapMonitorInfoCameraModel.EquipmentId) &&
                                PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains((int)DivisionType.CAMERA, mapMonitorInfoCameraModel.CameraId) &&
                                !_G._mapIconCameraList.Contains(mapMonitorInfoCameraModel.CameraId))
                            {
                                _G._mapIconCameraList.Add(mapMonitorInfoCameraModel.CameraId);
                            }
                        }
                    }
                }
                mapMonitorInfoModels = null;
            }
            commandInfo = null;
        }

        public void ReturnEventHandler(Object sender, ReturnEventArgs e)
        {
            APLog.Print(nameof(OperationContent), APLog.LogLevel.Debug,
                "ReturnEventHandlerCall()");

            try
            {
                // The work runs on a thread-pool task, not through the WCF control's SetAction
                // used by the other handlers, so the caller returns at once.
                Task.Run(() =>
                {
                    try
                    {
                        string ThreadId = " [" + Thread.CurrentThread.ManagedThreadId + "]";
                        APLog.Print("TRACE", APLog.LogLevel.Debug, "\u2192WcfCtlCall Action開始" + ThreadId);
                        ReturnEventHandlerWcf(sender, e);
                    }
                    catch (Exception ex)
                    {
                        // Failures inside the task are logged at debug level and do not reach the
                        // caller.
                        APLog.Print("ERROR", APLog.LogLevel.Debug, "WCFサービスでエラー発生。" + ex.ToString());
                    }
                });
            }
            catch
            {
                throw;
            }
        }

        public void tbrCroppingArea_Click(object sender, EventArgs e, bool cu = false)
        {
            APLog.Print(nameof(OperationContent), APLog.LogLevel.Debug, "ReturnEventHandlerCall()");

            try
            {
                // The flag is stored in the field, and the queued action reads it from there when
                // it runs.
                _cu = cu;
                Action action = () =>
                {
                    try
                    {
                        string ThreadId = " [" + Thread.CurrentThread.ManagedThreadId + "]";
                        APLog.Print("TRACE", APLog.LogLevel.Debug, "\u2192WcfCtlCall Action開始" + ThreadId);
                        tbrCroppingArea_ClickWcf(sender, e, _cu);
                    }
                    catch (Exception ex)
                    {
                        APLog.Print("ERROR", APLog.LogLevel.Debug, "WCFサービスでエラー発生。" + ex.ToString());
                    }
                };
                // The action is handed to the WCF control to run; with no assistant or control the
                // click is dropped without a log entry.
                LiveIP_Assist?.WcfCtl?.SetAction(action);
            }
            catch
            {
                throw;
            }
        }

        public void picMicReturn_MouseClick(object sender, MouseEventArgs e)
        {
            APLog.Print(nameof(OperationContent), APLog.LogLevel.Debug,
                "ReturnEventHandlerCall()");

            try
            {
                Action action = () =>
                {
                    try
                    {
                        string ThreadId = " [" + Thread.CurrentThread.ManagedThreadId + "]";
                        APLog.Print("TRACE", APLog.LogLevel.Debug, "\u2192WcfCtlCall Action開始" + ThreadId);
                        picMicReturn_MouseClickWcf(sender, e);
                    }
                    catch (Exception ex)
                    {
                        APLog.Print("ERROR", APLog.LogLevel.Debug, "WCFサービスでエラー発生。" + ex.ToString());
                    }
                };
                // Same queuing as the cropping click; the mouse arguments are forwarded unchanged
                // to picMicReturn_MouseClickWcf.
                LiveIP_Assist?.WcfCtl?.SetAction(action);
            }
            catch
            {
                throw;
            }
        }

        private void FaceMatchingForm_VideoControl(object sender, clsVideoControlEventArgs e)
        {
            APLog.Print(nameof(OperationContent), APLog.LogLevel.Debug,
                "ReturnEventHandlerCall()");

            try
            {
                Action action = () =>
                {
                    try
                    {
                        string ThreadId = " [" + Thread.CurrentThread.ManagedThreadId + "]";
                        APLog.Print("TRACE", APLog.LogLevel.Debug, "\u2192WcfCtlCall Action開始" + ThreadId);
                        FaceMatchingForm_VideoControlWcf(sender, e);
                    }
                    catch (Exception ex)
                    {
                        APLog.Print("ERROR", APLog.LogLevel.Debug, "WCFサービスでエラー発生。" + ex.ToString());
                    }
                };
                // The face-matching video-control request is queued the same way and runs through
                // FaceMatchingForm_VideoControlWcf.
                LiveIP_Assist?.WcfCtl?.SetAction(action);
            }
            catch
            {
                throw;
            }
        }

        private void mnuEvMode_CheckedChanged(object sender, EventArgs e)
        {
            APLog.Print(nameof(OperationContent), APLog.LogLevel.Debug,
                "ReturnEventHandlerCall()");

            try
            {
                Action action = () =>
                {
                    try
                    {
                        string ThreadId = " [" + Thread.CurrentThread.ManagedThreadId + "]";
                        APLog.Print("TRACE", APLog.LogLevel.Debug, "\u2192WcfCtlCall Action開始" + ThreadId);
                        mnuEvMode_CheckedChangedWcf(sender, e);
                    }
                    catch (Exception ex)
                    {
                        APLog.Print("ERROR", APLog.LogLevel.Debug, "WCFサービスでエラー発生。" + ex.ToString());
                    }
                };
                // EV mode changes are queued the same way, and exceptions are caught inside the
                // action.
                LiveIP_Assist?.WcfCtl?.SetAction(action);
            }
            catch
            {
                throw;
            }
        }

        public void GetSnapShotEventHandler(Object sender, GetSnapShotEventArgs e)
        {
            BitmapImage bmp = null;
            // Expects the first child of MORGrid to be a MORDisplayPart; an empty grid or a
            // different child type throws here.
            MORDisplayPart morDisplayPart = (MORDisplayPart)_owner.MORGrid.Children[0];
            // With no snapshot bytes the bitmap stays null and the panel still gets the camera's
            // settings and names.
            if (e.SnapShotResult.SpanShotImage != null)
            {
                try
                {
                    bmp = ImageAssistant.ConvertBytesToBitmapImage(e.SnapShotResult.SpanShotImage);
                }
                catch
                {
                    throw;
                }
            }

            // The PC MOR settings, equipment name and camera name all come from the snapshot's
            // CameraID; the equipment name is found through that camera's equipment ID.
            List<PCMORSettingModel> pcMorList = PCMORComponent.Instance.GetPcMorSettingModelList
                                                    (e.SnapShotResult.CameraID);

            string equipName = DisplayControl.GetEquipmentName
                                    (DisplayControl.GetEquipmentID
                                            (e.SnapShotResult.CameraID));

            string cameraName = DisplayControl.GetCameraName
                                        (e.SnapShotResult.CameraID);

            morDisplayPart.SetImageInfo(bmp, pcMorList, equipName, cameraName, e.SnapShotResult.CameraID);
            // The MOR panel is shown only after its image and settings have been set.
            _owner.MORGrid.Visibility = Visibility.Visible;

            // The area layout is recalculated and resized for the current mode and selection, and
            // then PrevAreaMode is restored from the mode saved before MOR rectangle editing.
            _displayControl.ChangeRaiseNumberOfArea(_G._areaMode, _G._selectArea, ConstantManager.CallControls.None);
            _displayControl.liveMainFormIP_resize();
            _displayControl.PrevAreaMode = _G._morRectEditPrevAreaMode;
        }
        #endregion
    }
}
