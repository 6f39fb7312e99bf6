/*
 * Drives one live monitor's display through four states (normal, group, sequence and alarm) and
 * turns incoming alarms into automatic live views. The constructor reads the system settings,
 * applies per-user and per-monitor screen limits, restores the tab's selected group or sequence
 * through ChageMonitaState, and narrows the UDP port range to fit the monitor's maximum screen
 * count. AlarmEventHandler filters each alarm and picks a target monitor by a rotating rank. It
 * then either shows a linked camera group through the group handler, or sends a single camera to
 * the next tile chosen by SpecifiedAramImageDisplayArea. ChageMonitaState is the shared switch:
 * entering AlarmState computes the layout and starts the one-second tmrAlarm, and leaving it
 * restores the tab's group or sequence. State shared across these calls includes the current mode
 * and layout, the last filled tile, the per-monitor lists of shown alarm cameras, the rank array
 * and the linkage flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Lorvolin.Bus.Asx.Logic.Equipments.NetworkMic;
using AreaModeType = Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType;
using ImageInfo = Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.ImageInfo;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// ライブ＆アラームイベント処理
    /// </summary>
    public class LiveMonitorAlarmEventControl
    {
        /// <summary>
        /// Live条件遷移
        /// </summary>
        public enum MonitaStateType
        {
            /// <summary>
            /// 通常状態
            /// </summary>
            NothingState = 0,
            /// <summary>
            /// グループ選択
            /// </summary>
            GroupState = 1,
            /// <summary>
            /// シーケンス選択
            /// </summary>
            SequenceState = 2,
            /// <summary>
            /// アラーム中
            /// </summary>
            AlarmState = 3,
        }

        /// <summary>
        /// 親クラス
        /// </summary>
        private MasterWindow _masterWindow;

        /// <summary>
        /// ツリーViewのアイテム
        /// </summary>
        private ViewModel.AsmTreeViewModel _sequenceTreeViewItem = null;

        /// <summary>
        /// シーケンスアイテム辞書（IL用）
        /// </summary>
        private Dictionary<int, ImageAreaUC.ImageInfo[]> SeqImageInfoDictionary = new Dictionary<int, ImageAreaUC.ImageInfo[]>();

        /// <summary>
        /// 画面状態
        /// </summary>
        private MonitaStateType _monitaStateType;

        /// <summary>
        /// 前回の画面状態
        /// </summary>
        private MonitaStateType _prevMonitaState;

        /// <summary>
        /// 設定情報
        /// </summary>
        private Logic.DataModel.OperationDataModel.SystemSettingModel _systemSettingModel;

        /// <summary>
        /// アラーム画像解除時間計測用
        /// </summary>
        private int _alarmTimerCoutn;

        /// <summary>
        /// アラーム後の直近の一回にどこまで表示したか
        /// </summary>
        private int _displayedLastAreaNo;

        /// <summary>
        /// ライブアラーム表示時の直前画面サイズ
        /// </summary>
        private WindowState _liveFormWindowState;

        /// <summary>
        /// 選択画面数
        /// </summary>
        private int _liveMaxScreenNumber;

        /// <summary>
        /// ライブ用タブアイテム
        /// </summary>
        private TabItems.LiveTabItem[] liveTabItem;

        /// <summary>
        /// アラームライブ表示ランク
        /// </summary>
        private int[] _alarmDispRankArray;

        /// <summary>
        /// 画面チカチカ防止用リスト(Alarm着信すべてを含む）
        /// </summary>
        private List<int> alarmCameraAllIDList;

        /// <summary>
        /// アラーム順序再配列要求フラグ
        /// </summary>
        private bool _renumberFlg;

        /// <summary>
        /// 同時表示画数
        /// </summary>
        private int screenCount;

        /// <summary>
        /// 画面選択位置
        /// </summary>
        private int iaSelectPositon;

        /// <summary>
        /// 画面選択モード
        /// </summary>
        private Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType iaAreaMode;

        /// <summary>
        /// モニタNo
        /// </summary>
        private int _monitorNo;

        /// <summary>
        /// カメラ存在フラグ
        /// </summary>
        private bool cameraExists;

        // 2012/02/29 失敗通報の対応 Start
        /// <summary>
        /// 画面チカチカ防止用リスト(アラームタブ内)
        /// </summary>
        private List<int>[] alarmCameraIDList;
        // 2012/02/29 失敗通報の対応 End

        // 2012/04/02 失敗通報の対応 Start
        /// <summary>
        /// アラーム連動リカバリーフラグ
        /// </summary>
        private bool _alarmLinkageFlg;

        /// <summary>
        /// アラーム連動メッセージ
        /// </summary>
        private string _alarmMsg = "";
        // 2012/04/02 失敗通報の対応 End

        /// <summary>
        /// アラーム用切替え表示タイマー
        /// </summary>
        private System.Windows.Forms.Timer tmrAlarm;
        // 2012/08/08 失敗通報の対応 Start
        /// <summary>
        /// アラームライブ待ち合わせ解除用切替え表示タイマー
        /// </summary>
        private System.Windows.Forms.Timer tmrAlarmLiveRefreshWait;
        // 2012/08/08 失敗通報の対応 End

        /// <summary>
        /// 画面系クラス
        /// </summary>
        private Logic.Equipments.Common.ScreenComponent _screenComponent;

        /// <summary>
        /// Live情報バー表示ステータス Alarm開始時点の保存用変数
        /// </summary>
        private bool _cameraInfoCheckStatusbefore;

        #region Command Format

        // 2012/05/24 FM_NVR対応  Start
        /// <summary>
        /// Categoryタイプ : default 操作権限
        /// </summary>
        private const string CATEGORY_TYPE_DEFAULT = "default";

        /// <summary>
        /// Categoryタイプ : アラームログ
        /// </summary>
        private const string CATEGORY_TYPE_ALARMLOG = "alarmLog";

        // 2016/11/18 顔検索対応 Start
        /// <summary>
        /// Categroyタイプ : 顔運用
        /// </summary>
        private const string CATEGORY_TYPE_FACEOPERATION = "faceOperation";
        // 2016/11/18 顔検索対応 End

        /// <summary>
        /// Commandタイプ : ライブ
        /// </summary>
        private const string COMMAND_TYPE_LIVE = "NW";
        // 2012/05/24 FM_NVR対応  End

        /// <summary>
        /// Commandタイプ : 機器情報
        /// </summary>
        private const string COMMAND_TYPE_EQUIPMENTINFO = "EquipmentInfo";

        /// <summary>
        /// Commandタイプ : カメラグループ情報
        /// </summary>
        private const string COMMAND_TYPE_CAMERAGROUP = "CameraGroup";

        /// <summary>
        /// Commandタイプ : シーケンス情報
        /// </summary>
        private const string COMMAND_TYPE_SEQUENCELIST = "SequenceList";
        #endregion

        // 画面種別
        // 2012/09/21 画面系定数化対応  Start
        // 2012/09/13 ユーザ操作履歴表示_連携元 Start
        /// <summary>
        ///  Live画面
        /// </summary>
        private const string OPELOG_FORM_LIVE = "OPE_LOG_FORMNAME_LIVEMAIN";
        // 2012/09/13 ユーザ操作履歴表示_連携元 End
        // 2012/09/21 画面系定数化対応  End
        /// <summary>
        /// モニタ番号プロパティ
        /// </summary>
        public int monitorNo
        {
            // Read-only. The value is set once in the constructor and never reassigned in this
            // class, so it also stays a fixed index into the four-element per-monitor arrays.
            get { return _monitorNo; }
        }
        /// <summary>
        /// 画面状態プロパティ
        /// </summary>
        public MonitaStateType MonitaState
        {
            // Returns the state last stored by ChageMonitaState or by the group and sequence
            // handlers. After a restore from an alarm it reads GroupState or SequenceState rather
            // than NothingState, because those handlers overwrite the value.
            get { return _monitaStateType; }
        }
        /// <summary>
        /// LiveMonitorAlarmEventControlのコンストラクタ
        /// </summary>
        /// <param name="masterWindow">親画面</param>
        /// <param name="monitorNo">モニタNo</param>
        public LiveMonitorAlarmEventControl(MasterWindow masterWindow, int monitorNo)
        {
            // Construction reads settings and can throw. Only after that succeeds are the timers,
            // arrays and lists created and the initial state applied.
            APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitorAlarmEventControl.LiveMonitorAlarmEventControl()");
            // The master window supplies every live tab this class drives. Most paths act on
            // Live1TabItem, and the other three tabs are read only when an alarm arrives.
            this._masterWindow = masterWindow;
            // A fresh model is passed by ref so the lookup can fill it. This object stays the
            // settings source for the alarm timer, the alarm layout calculation and the per-alarm
            // checks for the life of the controller.
            this._systemSettingModel = new Logic.DataModel.OperationDataModel.SystemSettingModel();
            // A non-zero return means the settings could not be read, and construction is aborted.
            if (ASDBRemoteObjectWrapper.GetSystemSetting(ref _systemSettingModel) != 0)
            {
                // Throwing here means the caller gets no controller at all, so no timers exist for
                // a monitor whose settings could not be read.
                throw new Exception("ライブ専用モニタ起動：設定情報の取得に失敗しました");
            }
            // 2016/08/17 ライセンス対応(多数同時表示) Start
            // オプションに多数同時表示があるかどうか
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.MultiplePanelDisplay))
            {
                // 権限のある機器を取得
                UserDataModel userInfo;
                userInfo = null;

                // The logged-on user's record is fetched by the user's sequence number. It
                // supplies the per-user monitor limits that replace the system limits below when
                // the multiple-panel option is licensed.
                ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
                // Administrators keep the system-wide monitor limits; other users get their own
                // per-user limits copied over them.
                if (userInfo.AdminFlag != 1)
                {
                    // These writes go into the shared settings object. Every later read of the
                    // monitor maxima, including the per-monitor switch below, therefore sees the
                    // user's limits instead of the system's.
                    this._systemSettingModel.OpeMonitorMax = userInfo.MaxMonitorInfo.OpeMonitorMax;
                    this._systemSettingModel.LiveMonitorMax = userInfo.MaxMonitorInfo.LiveMonitorMax;
                    this._systemSettingModel.LiveMonitor1Max = userInfo.MaxMonitorInfo.Live1MonitorMax;
                    this._systemSettingModel.LiveMonitor2Max = userInfo.MaxMonitorInfo.Live2MonitorMax;
                    this._systemSettingModel.LiveMonitor3Max = userInfo.MaxMonitorInfo.Live3MonitorMax;
                }
            }
            // 2016/08/17 ライセンス対応(多数同時表示) End
            // 2012/02/28 失敗通報の対応 Start
            this._monitorNo = monitorNo;
            // Monitor numbers 1 to 3 use their own limit, and every other value uses the main
            // monitor limit.
            switch (_monitorNo)
            {
                // Live1
                case 1:
                    // For example, monitor 1 with LiveMonitor1Max 16 gives _liveMaxScreenNumber
                    // 16. That value later sizes the screen component, picks the UDP port share,
                    // and caps the alarm layout whenever it is not above the configured alarm
                    // screen count.
                    _liveMaxScreenNumber = _systemSettingModel.LiveMonitor1Max;
                    break;
                // Live2
                case 2:
                    _liveMaxScreenNumber = _systemSettingModel.LiveMonitor2Max;
                    break;
                // Live3
                case 3:
                    _liveMaxScreenNumber = _systemSettingModel.LiveMonitor3Max;
                    break;
                // Main (ｼﾝｸﾞﾙ)
                default:
                    _liveMaxScreenNumber = _systemSettingModel.LiveMonitorMax;
                    break;
            }
            // 2012/02/28 失敗通報の対応 End
            liveTabItem = new LiveTabItem[4];
            // Index 0 to 3 of these arrays stands for Live1 to Live4. _monitorNo is also used as
            // an index into them, so it must stay within 0 to 3.
            _alarmDispRankArray = new int[4];
            // The screen component is built with the per-monitor maximum.
            // SpecifiedAramImageDisplayArea later asks it for the area numbers of the current
            // layout when choosing the next alarm tile.
            _screenComponent = new ScreenComponent(_liveMaxScreenNumber);
            // The timers must exist before ChageMonitaState runs below, because every path of that
            // method reads or sets tmrAlarm.Enabled.
            InitializeComponent();
            // Start at a single screen. The group handler and the alarm state later overwrite this
            // count.
            screenCount = 1;
            // 2012/02/29 失敗通報の対応 Start
            alarmCameraIDList = new List<int>[4];
            // The loop bound is the four-slot tab array, so each of the four per-monitor alarm
            // camera lists starts empty rather than null. CheckPossibleToAdd walks all four lists
            // on every alarm.
            for (int i = 0; i < liveTabItem.Length; i++)
            {
                alarmCameraIDList[i] = new List<int>();
            }
            // 2012/02/29 失敗通報の対応 End
            alarmCameraAllIDList = new List<int>();
            // モニタ情報表示状態の反映要否
            int groupScreen = 0;
            // The restore call below fills groupScreen and areaModeList. The constructor keeps
            // them only as locals and does not report them to the master window.
            List<AreaModeType> areaModeList = new List<AreaModeType>();
            // This puts the screen into its normal state at construction time. If a group or
            // sequence is already selected, that group or sequence is started again.
            ChageMonitaState(MonitaStateType.NothingState, ref groupScreen, ref areaModeList);
            // 2011/11/29 通常ライブ時のUDPポート競合の不具合対応 Start
            // ポート分割数を再設定
            int rundomPortCnt = ConstantManager.Instance.GetAsInt("MPEG4Port_MaxValue")
                - ConstantManager.Instance.GetAsInt("MPEG4Port_MinValue");
            // Screen counts not listed here (for example 8) keep the full range width unchanged.
            switch (_liveMaxScreenNumber)
            {
                // Worked example with a port range width of 1000: one to four screens keeps 800,
                // five to thirteen screens keeps 500, 16 screens keeps 200, 25 keeps 130, 36 keeps
                // 90, 49 keeps 70 and 64 keeps 50. The cast truncates, so 1001 times 0.8 gives
                // 800.
                case 1:
                case 2:
                case 3:
                case 4:
                    // 4とその以下の80%
                    rundomPortCnt = (int)((double)rundomPortCnt * 0.8);
                    break;
                // Listed counts from five to thirteen share the half-width share. A count such as
                // 11 or 12 matches no case and leaves the width unchanged.
                case 5:
                case 6:
                case 7:
                case 9:
                case 10:
                case 13:
                    // 5とその以下の50%
                    rundomPortCnt = (int)((double)rundomPortCnt * 0.5);
                    break;
                // Larger layouts get smaller shares. With many panels open at once, each panel
                // draws on a narrower starting range.
                case 16:
                    // 16とその以下の20%
                    rundomPortCnt = (int)((double)rundomPortCnt * 0.2);
                    break;
                case 25:
                    // 25とその以下の13%
                    rundomPortCnt = (int)((double)rundomPortCnt * 0.13);
                    break;
                case 36:
                    // 36とその以下の9%
                    rundomPortCnt = (int)((double)rundomPortCnt * 0.09);
                    break;
                case 49:
                    // 49とその以下の7%
                    rundomPortCnt = (int)((double)rundomPortCnt * 0.07);
                    break;
                case 64:
                    // 64の5%
                    rundomPortCnt = (int)((double)rundomPortCnt * 0.05);
                    break;
            }
            // The count is forced to be even, so an odd result such as 131 becomes 132.
            if (rundomPortCnt % 2 == 1)
            {// 偶数に補正
                // The adjusted width is then added to the minimum port to form the lower bound
                // passed to RandomUdpPort. The upper bound is the configured maximum less two.
                rundomPortCnt++;
            }
            // 変更後のポート分割数を設定
            RandomUdpPort.setPortDuration(rundomPortCnt + ConstantManager.Instance.GetAsInt("MPEG4Port_MinValue"), ConstantManager.Instance.GetAsInt("MPEG4Port_MaxValue") - 2);
            // 2011/11/29 通常ライブ時のUDPポート競合の不具合対応 End
        }
        /// <summary>
        /// 初期化方法
        /// </summary>
        private void InitializeComponent()
        {
            // アラーム用タイマ
            this.tmrAlarm = new System.Windows.Forms.Timer();
            // 2012/08/08 失敗通報の対応 Start
            // アラームライブ待ち合わせ解除用タイマ
            this.tmrAlarmLiveRefreshWait = new System.Windows.Forms.Timer();
            // 2012/08/08 失敗通報の対応 End
            // 
            // tmrAlarm
            // 
            this.tmrAlarm.Interval = 1000;
            this.tmrAlarm.Tick += new EventHandler(tmrAlarm_Tick);
            // 2012/08/08 失敗通報の対応 Start
            // 
            // tmrAlarmLiveRefreshWait
            // 
            this.tmrAlarmLiveRefreshWait.Tick += new EventHandler(tmrAlarmLiveRefreshWait_Tick);
            // 2012/08/08 失敗通報の対応 End
        }
        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            // Only writes a trace entry. It changes no state, so calling it before or after other
            // methods has no effect on them.
            APLog.Print("TRACE", APLog.LogLevel.Debug1, "Init()");
        }
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~LiveMonitorAlarmEventControl()
        {
            // Only writes a trace entry when the object is finalized. It does not touch the timers
            // or the tabs.
            APLog.Print("TRACE", APLog.LogLevel.Debug1, "~LiveMonitorAlarmEventControl()");
        }

        /// <summary>
        /// グループ選択イベント（TreeView左クリック）
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベントCB用データ</param>
        private void mnuGroupToolStripMenuItem_Click(object sender, AlarmEventArgs e)
        {
            // Called from ChageMonitaState with a null e when a group is restored, and from
            // AlarmEventHandler with the alarm's arguments when a linked group is shown. The e
            // argument decides both the state stored below and the alarm message passed to
            // StartGroupLive.
            APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitorAlarmEventControl.mnuGroupToolStripMenuItem_Click()");
            try
            {
                // 2012/09/13 ユーザ操作履歴表示_参照用 Start
                OperationLogWriter.Write("OPE_LOG_LIVE_CHANGE_GROUP", 0, 0, OPELOG_FORM_LIVE);
                // 2012/09/13 ユーザ操作履歴表示_参照用 End

                // ライブ再生終了通知
                if ((_masterWindow.Live1TabItem != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist != null))
                {
                    // Playback on the first live tab is stopped before the state and layout
                    // change, so the group is started from a stopped view.
                    _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.AreaImageNty(false);
                }

                // 画面状態更新
                if (e == null)
                {
                    // A null e means the user chose the group. Otherwise the group is being shown
                    // because of an alarm linkage, and the state becomes AlarmState.
                    this._monitaStateType = MonitaStateType.GroupState;
                }
                else
                {
                    // The state is written directly here instead of through ChageMonitaState. The
                    // return timer, the menu panel and the rank array are therefore left as they
                    // already were.
                    this._monitaStateType = MonitaStateType.AlarmState;
                }

                // シーケンス一時停止中なら、
                if ((_masterWindow.Live1TabItem != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist != null))
                {
                    // A running sequence is paused and its timer stopped, because the group
                    // replaces whatever sequence was on screen.
                    _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.SequenceStateNty(false);
                }
                // シーケンスタイマ停止
                if ((_masterWindow.Live1TabItem != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.displayControl.SequenceTimer != null))
                {
                    // Without this the sequence timer would keep ticking and could move the
                    // display away from the group.
                    _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.SequenceTimer.IsEnabled = false;
                }

                string sendMsg = "";
                // The sender must be a group tree item. A sender of any other type, or a group
                // with no info, leaves the screen stopped with only the state and the sequence
                // pause applied.
                AsmTreeViewModel groupViewModel = sender as AsmTreeViewModel;
                if ((groupViewModel != null) && (groupViewModel.GroupInfo != null))
                {
                    // グループ画数&画面表示をFormに反映
                    this.screenCount = groupViewModel.GroupInfo.ScreenCount;
                    if ((_masterWindow.Live1TabItem != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist != null))
                    {
                        // 画面全クリア
                        _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.StopAllAreaNty(0);
                    }
                    // iaAreaMode is the shared layout that SpecifiedAramImageDisplayArea later
                    // reads to pick the next alarm tile. For example, a group ScreenCount of 401
                    // gives LeftDome and 16 gives Sixteen.
                    this.iaAreaMode = ScreenCntToAreaMode(groupViewModel.GroupInfo.ScreenCount);

                    sendMsg += "AreaMode:";
                    sendMsg += ((int)this.iaAreaMode).ToString("d");
                    sendMsg += ":AreaMode";

                    // The camera-layout notice reports 1 if any entry has a positive equipment ID,
                    // and 0 if every slot is empty.
                    cameraExists = false;
                    // カメラが登録されているか？
                    foreach (CameraGroupDataModel c in groupViewModel.GroupInfo.CameraGroupData)
                    {
                        // Only positive IDs count. The loop does not stop at the first hit, but
                        // the result is the same however many cameras are set.
                        if (c.EquipmentId > 0)
                        {
                            cameraExists = true;
                        }
                    }

                    if (cameraExists)
                    {
                        if ((_masterWindow.Live1TabItem != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist != null))
                        {
                            // カメラ配置通知（カメラあり）
                            _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.CamLayoutNty(1);
                        }
                    }
                    else
                    {
                        if ((_masterWindow.Live1TabItem != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist != null))
                        {
                            // カメラ配置通知（カメラなし）
                            _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.CamLayoutNty(0);
                        }
                    }

                    // グループ選択処理の信号通知
                    if ((_masterWindow.Live1TabItem != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist != null))
                    {
                        // 2012/02/29 失敗通報の対応 Start
                        if (e != null)
                        {
                            // アラームイベントが送信されたデータ
                            // グループ選択
                            _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.StartGroupLive(groupViewModel.GroupInfo, false, ConstantManager.CallControls.Live, e.Message, false, e.FMAlarmData != null ? e.FMAlarmData.Mode : 0);
                        }
                        else
                        {
                            // アラームイベントが送信されたデータ以外
                            // グループ選択
                            _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.StartGroupLive(groupViewModel.GroupInfo, false, ConstantManager.CallControls.Live, "", false, 0);
                        }
                        // 2012/02/29 失敗通報の対応 End
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 画面系全画面番号から ｸﾞﾙｰﾌﾟ画像反映用画面番号の計算
        /// </summary>
        /// <param name="screenCnt">同時表示画数</param>
        /// <param name="fullAreaNo">全画面モード時のｴﾘｱNo</param>
        /// <param name="areaNo">ｸﾞﾙｰﾌﾟ画面時のｴﾘｱNo[]</param>
        /// <param name="newLayoutFlag">新レイアウトの場合にTrue</param>
        /// <returns>ｸﾞﾙｰﾌﾟ画像反映用ｴﾘｱNo
        /// 　-1の場合は非該当</returns>
        private int fullAreaNoToGroupLayoutNo(int screenCnt, int fullAreaNo, int[] areaNo, out bool newLayoutFlag)
        {
            // The result defaults to -1, meaning no matching area. newLayoutFlag becomes true only
            // in the lookup branch for layouts of up to 16 screens, and only when a match is
            // found.
            int reNo = -1;
            newLayoutFlag = false;

            // The 301 and 302 layouts are treated as three-screen layouts. Other codes of 100 or
            // more are reduced to their hundreds digit, so 201 becomes 2 and 405 becomes 4.
            if (screenCnt == 301
                || screenCnt == 302)
            {
                // Both PTZ-3 layout codes are handled as three screens, so they use the areaNo
                // lookup below rather than a row formula.
                screenCnt = 3;
            }
            // 2012/09/26 多数同時表示項目追加対応  Start
            else if (screenCnt >= 100)
            {
                screenCnt /= 100;
            }
            // 2012/09/26 多数同時表示項目追加対応  End
            switch (screenCnt)
            {
                case 1:		// 1画面
                    // The one-screen layout has only area 0, so 0 maps to 0 and every other number
                    // gives -1.
                    if (fullAreaNo == 0)
                    {
                        reNo = fullAreaNo;
                    }
                    break;
                case 2:		// 2画面
                case 3:		// 3画面
                case 4:		// 4画面
                case 5:		// 5画面
                case 6:		// 6画面
                case 7:		// 7画面
                case 9:		// 9画面
                case 10:	// 10画面
                case 13:	// 13画面
                case 16:	// 16画面
                    // For up to 16 screens the index is looked up in areaNo. If the value appears
                    // more than once, the last match wins. If it is not found, the result stays at
                    // -1 and newLayoutFlag stays false.
                    for (int i = 0; i < areaNo.Length; i++)
                    {
                        if (areaNo[i] == fullAreaNo)
                        {
                            reNo = i;
                            newLayoutFlag = true;
                        }
                    }
                    break;

                // Full-screen area numbers are laid out in rows of 8. Here only the first 5 of
                // each row are used, so 9 maps to 6 and 32 maps to 20. Numbers in the gaps, such
                // as 5 to 7, return -1.
                case 25:	// 25画面
                    if ((fullAreaNo >= 0) && (fullAreaNo <= 4))
                    {
                        reNo = fullAreaNo;
                    }
                    else if ((fullAreaNo >= 8) && (fullAreaNo <= 12))
                    {
                        // The offset grows by three for each row, one for each unused slot in
                        // every earlier row. So 8 gives 5, 16 gives 10 and 24 gives 15.
                        reNo = fullAreaNo - 3;
                    }
                    else if ((fullAreaNo >= 16) && (fullAreaNo <= 20))
                    {
                        reNo = fullAreaNo - 6;
                    }
                    else if ((fullAreaNo >= 24) && (fullAreaNo <= 28))
                    {
                        reNo = fullAreaNo - 9;
                    }
                    else if ((fullAreaNo >= 32) && (fullAreaNo <= 36))
                    {
                        reNo = fullAreaNo - 12;
                    }
                    break;
                // Rows of 8 with 6 areas used in each row, so 13 maps to 11 and 45 maps to 35.
                case 36:	// 36画面
                    if ((fullAreaNo >= 0) && (fullAreaNo <= 5))
                    {
                        reNo = fullAreaNo;
                    }
                    else if ((fullAreaNo >= 8) && (fullAreaNo <= 13))
                    {
                        // Here the offset grows by two for each row, because six of every eight
                        // slots are used. So 8 gives 6, 24 gives 18 and 40 gives 30.
                        reNo = fullAreaNo - 2;
                    }
                    else if ((fullAreaNo >= 16) && (fullAreaNo <= 21))
                    {
                        reNo = fullAreaNo - 4;
                    }
                    else if ((fullAreaNo >= 24) && (fullAreaNo <= 29))
                    {
                        reNo = fullAreaNo - 6;
                    }
                    else if ((fullAreaNo >= 32) && (fullAreaNo <= 37))
                    {
                        reNo = fullAreaNo - 8;
                    }
                    else if ((fullAreaNo >= 40) && (fullAreaNo <= 45))
                    {
                        reNo = fullAreaNo - 10;
                    }
                    break;
                // Rows of 8 with 7 areas used in each row, so 54 maps to 48.
                case 49:	// 49画面
                    if ((fullAreaNo >= 0) && (fullAreaNo <= 6))
                    {
                        reNo = fullAreaNo;
                    }
                    else if ((fullAreaNo >= 8) && (fullAreaNo <= 14))
                    {
                        // One unused slot per row means the offset grows by one each row. So 8
                        // gives 7, 24 gives 21 and 48 gives 42.
                        reNo = fullAreaNo - 1;
                    }
                    else if ((fullAreaNo >= 16) && (fullAreaNo <= 22))
                    {
                        reNo = fullAreaNo - 2;
                    }
                    else if ((fullAreaNo >= 24) && (fullAreaNo <= 30))
                    {
                        reNo = fullAreaNo - 3;
                    }
                    else if ((fullAreaNo >= 32) && (fullAreaNo <= 38))
                    {
                        reNo = fullAreaNo - 4;
                    }
                    else if ((fullAreaNo >= 40) && (fullAreaNo <= 46))
                    {
                        reNo = fullAreaNo - 5;
                    }
                    else if ((fullAreaNo >= 48) && (fullAreaNo <= 54))
                    {
                        reNo = fullAreaNo - 6;
                    }
                    break;
                // The 64-screen layout uses every area, so the number passes through unchanged for
                // 0 to 63.
                case 64:	// 64画面
                    if ((fullAreaNo >= 0) && (fullAreaNo <= 63))
                    {
                        reNo = fullAreaNo;
                    }
                    break;
            }

            return reNo;
        }

        /// <summary>
        /// ImageInfoを文字列へ変換
        /// </summary>
        /// <param name="childIdx">ｴﾘｱNo</param>
        /// <param name="areaInfo">ｴﾘｱ情報のAreaInfo[]</param>
        /// <returns>変換した文字列</returns>
        private string imageInfoToString(int childIdx, ImageAreaUC.AreaInfo[] areaInfo)
        {
            // Example for area 3: "Area03ST:w,h,x,y,equip,camera,target,type,message:Area03ED".
            // The message is placed between a comma and a colon without any escaping.
            string areaStr = "Area" + childIdx.ToString("d2") + "ST:";
            // childIdx indexes areaInfo directly, so it must be a valid index into that array. The
            // same number also forms the two-digit tag, so area 12 yields the markers Area12ST and
            // Area12ED.
            areaStr += areaInfo[childIdx].width.ToString("d") + ","; 
            areaStr += areaInfo[childIdx].height.ToString("d") + ",";
            areaStr += areaInfo[childIdx].locationX.ToString("d") + ",";
            areaStr += areaInfo[childIdx].locationY.ToString("d") + ",";
            areaStr += areaInfo[childIdx].imageInfo.equipmentID.ToString("d") + ",";
            areaStr += areaInfo[childIdx].imageInfo.cameraID.ToString("d") + ",";
            // 2016/09/20 カメラ対応 Start
            areaStr += areaInfo[childIdx].imageInfo.getTarget.ToString("d") + ",";
            // 2016/09/20 カメラ対応 End
            areaStr += areaInfo[childIdx].imageInfo.type + ",";
            areaStr += areaInfo[childIdx].imageInfo.additionImageInfo.alarmMessage + ":";
            areaStr += "Area" + childIdx.ToString("d2") + "ED";
            return areaStr;
        }

        /// <summary>
        /// 同時表示画数→画面モードへの変換
        /// </summary>
        /// <param name="screenCnt">同時表示画数</param>
        /// <returns>画面モード</returns>
        // 2012/09/26 多数同時表示項目追加対応  Start
        private ImageAreaUC.AreaModeType ScreenCntToAreaMode(int screenCnt)
        // 2012/09/26 多数同時表示項目追加対応  End
        {
            // Any count that is not listed, such as 2, 3 or 8, falls back to the Normal (single)
            // layout. In this mapping 303 is the plain three-screen layout, while 301 and 302 are
            // PTZ layouts.
            AreaModeType areaMode = AreaModeType.Normal;
            // The codes accepted here are exactly those produced by AreaModeToScreenCnt. Every
            // mode listed there converts to a code and back to the same mode, which the alarm
            // layout calculation relies on.
            switch (screenCnt)
            {
                // 1
                case 1:
                    areaMode = AreaModeType.Normal;
                    break;
                // 8(左ＰＴＺ２)
                case 201:
                    // The hundreds digit of a three-digit code is the base screen count used by
                    // the reductions elsewhere. For example, 201 and 202 reduce to 2, and 401 to
                    // 404 reduce to 4.
                    areaMode = AreaModeType.LeftPTZ2;
                    break;
                // 8(右ＰＴＺ２)
                case 202:
                    areaMode = AreaModeType.RightPTZ2;
                    break;
                // 8(左ＰＴＺ３)
                case 301:
                    areaMode = AreaModeType.LeftPTZ3;
                    break;
                // 8(右ＰＴＺ３)
                case 302:
                    areaMode = AreaModeType.RightPTZ3;
                    break;
                // 3
                case 303:
                    areaMode = AreaModeType.Three;
                    break;
                // 4
                case 4:
                    areaMode = AreaModeType.Four;
                    break;
                // 4(左ドーム)
                case 401:
                    areaMode = AreaModeType.LeftDome;
                    break;
                // 4(右ドーム)
                case 402:
                    areaMode = AreaModeType.RightDome;
                    break;
                // 4(左ドーム・右ドーム)
                case 403:
                    areaMode = AreaModeType.LeftRightDome;
                    break;
                // 4(左ドーム・右ドーム・ＭＩＸ)
                case 404:
                    areaMode = AreaModeType.LeftRightDomeMix;
                    break;
                // オリジンPTZ６(左右ＰＴＺ２)
                case 405:
                    areaMode = AreaModeType.Multi2;
                    break;
                // オリジンPTZ６(左右ＰＴＺ３)
                case 406:
                    areaMode = AreaModeType.NormalP360_1_T2;
                    break;
                // オリジンPTZ５(空白欄常時非表示)
                case 5:
                    areaMode = AreaModeType.OrgPtz5;
                    break;
                // オリジンPTZ６(空白欄常時非表示)
                case 6:
                    areaMode = AreaModeType.OrgPtz6;
                    break;
                // 6(多数同時表示_上画面ＯＦＦ)
                case 601:
                    areaMode = AreaModeType.LP2PlaneMulti4x4x2_T1;
                    break;
                // 6(多数同時表示_中画面ＯＦＦ)
                case 602:
                    areaMode = AreaModeType.LP2PlaneMulti4x4x2_T2;
                    break;
                // 6(多数同時表示_下画面ＯＦＦ)
                case 603:
                    areaMode = AreaModeType.LP2PlaneMulti4x4x2_T3;
                    break;
                // 3.2x2(分割)
                case 7:
                    areaMode = AreaModeType.Divide3_2x2;
                    break;
                // 7(左パノラマ)
                case 701:
                    areaMode = AreaModeType.PanoramaQuadMix;
                    break;
                // 9
                case 9:
                    areaMode = AreaModeType.Nine;
                    break;
                // 9(空白欄常時非表示)
                case 999:
                    // 999 reduces to 9 when divided by 100 elsewhere, so it counts as nine screens
                    // for the per-monitor comparisons.
                    areaMode = AreaModeType.NineNoBlank;
                    break;
                // 10
                case 10:
                    areaMode = AreaModeType.Ten;
                    break;
                // 13
                case 13:
                    areaMode = AreaModeType.Thirteen;
                    break;
                // 16
                case 16:
                    areaMode = AreaModeType.Sixteen;
                    break;
                // 25
                case 25:
                    areaMode = AreaModeType.TwentyFive;
                    break;
                // 36
                case 36:
                    // Code 36 maps to the mode named ThirtyThree, and AreaModeToScreenCnt maps
                    // that mode back to 36.
                    areaMode = AreaModeType.ThirtyThree;
                    break;
                // 49
                case 49:
                    areaMode = AreaModeType.FourtyNine;
                    break;
                // 64
                case 64:
                    areaMode = AreaModeType.SixtyFour;
                    break;
            }
            return areaMode;
        }

        /// <summary>
        /// シーケンス選択イベント（TreeView左クリック）
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベントCB用データ</param>
        private void mnuSequenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Called from ChageMonitaState when the tab's selected sequence is restored. It caches
            // the sequence's image info, starts the one-second sequence timer and tells the live
            // tab which sequence to run.
            APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitorAlarmEventControl.mnuSequenceToolStripMenuItem_Click()");
            try
            {
                // 2012/09/13 ユーザ操作履歴表示_参照用 Start
                OperationLogWriter.Write("OPE_LOG_LIVE_CHANGE_SEQUENCE", 0, 0, OPELOG_FORM_LIVE);
                // 2012/09/13 ユーザ操作履歴表示_参照用 End

                // 画面状態更新
                this._monitaStateType = MonitaStateType.SequenceState;

                // シーケンスアイテムを保持
                this._sequenceTreeViewItem = (ViewModel.AsmTreeViewModel)sender;

                // SetSeqImageInfoDictionary reads _sequenceTreeViewItem, so the sender must be
                // stored first. The cast above throws for a sender that is not a tree item, and
                // the catch passes that on.
                SetSeqImageInfoDictionary();
                // シーケンスタイマをセットして、選択シーケンスへ
                if ((_masterWindow.Live1TabItem != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.displayControl.SequenceTimer != null))
                {
                        // The sequence timer is set to tick every second before it is started.
                        _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.SequenceTimer.Interval = new TimeSpan(0, 0, 1);
                }
                // ライブ再生開始
                if ((_masterWindow.Live1TabItem != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist != null))
                {
                    // The sequence-running notice is sent before the timer is enabled, so the live
                    // side is already in sequence mode when the first tick arrives.
                    _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.SequenceStateNty(true);
                }
                // シーケンスタイマ開始
                if ((_masterWindow.Live1TabItem != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.displayControl.SequenceTimer != null))
                {
                    // Enabling the timer here pairs with the disable in the group handler and in
                    // the alarm state. Those are the places that stop a sequence.
                    _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.SequenceTimer.IsEnabled = true;
                }
                if ((_masterWindow.Live1TabItem != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist != null))
                {
                    // シーケンス選択通知
                    _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.SequenceNty(SvSequenceNtyData.SequenceType.Sequence, _sequenceTreeViewItem.SequenceInfo.SequenceSeq);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// アラームリセット処理
        /// </summary>
        public void mnuAlarmModeCancelToolStripMenuItem_Click()
        {
            // Public manual end of an alarm. It does the same work as the automatic return in
            // tmrAlarm_Tick, but it reports to the master window before clearing the linkage flag
            // and restoring the info bar.
            APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitorAlarmEventControl.mnuAlarmModeCancelToolStripMenuItem_Click()");
            // 2012/09/13 ユーザ操作履歴表示_参照用 Start
            OperationLogWriter.Write("OPE_LOG_LIVE_CANCEL_ALARM", 0, 0, OPELOG_FORM_LIVE);
            // 2012/09/13 ユーザ操作履歴表示_参照用 End

            // ライブ再生終了通知
            if ((_masterWindow.Live1TabItem != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist != null))
            {
                // Playback is stopped first, so the restore in ChageMonitaState starts from a
                // stopped view.
                _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.AreaImageNty(false);
            }

            // 画面状態ノーマル設定
            int _groupScreen = 0;
            List<AreaModeType> _areaModeList = new List<AreaModeType>();
            // A return of 1 means a group was restored, and its tab, screen count and layout are
            // reported. Any other return is reported as zero with no layout list. This includes 2
            // for a restored sequence.
            if (ChageMonitaState(MonitaStateType.NothingState, ref _groupScreen, ref _areaModeList) == 1)
            {
                // Live1TabItem's TabId identifies the tab whose restored group layout is being
                // reported, together with its panel count and single-mode list.
                _masterWindow.SendLiveMonitorState(_masterWindow.Live1TabItem.LiveTabItemContent.TabId, _groupScreen, _areaModeList);
            }
            else
            {
                _masterWindow.SendLiveMonitorState(0, 0, null);
            }

            // 2012/04/02 失敗通報の対応 Start
            // アラーム連動リカバリーフラグを下げる
            _alarmLinkageFlg = false;
            // 2012/04/02 失敗通報の対応 End

            // Live情報バー表示状態を戻す
            _masterWindow.Live1TabItem.LiveTabItemContent.SvLiveMonitorCameraInformationBar(_cameraInfoCheckStatusbefore);
            // アラーム連動メッセージ
            AlarmLinkageDataManager.Instance.GrpAlarmMsg = "";
        }

        /// <summary>
        /// アラーム自動復帰タイマ処理
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベントCB用データ</param>
        private void tmrAlarm_Tick(object sender, EventArgs e)
        {
            // Fires once a second while tmrAlarm is enabled. The only place that enables it is the
            // entry into AlarmState with a non-zero AutoRetTime.
            APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMainForm.tmrAlarm_Tick()");
            // カウントアップ
            this._alarmTimerCoutn++;

            // 一定時間経過したかどうか
            if ((this._alarmTimerCoutn * this.tmrAlarm.Interval) > this._systemSettingModel.AutoRetTime) {
                // Elapsed time is the tick count times the 1000 ms interval, compared with
                // AutoRetTime in the same unit. With AutoRetTime 30000 the alarm ends on tick 31,
                // the first product above 30000. AlarmEventHandler zeroes the count on each new
                // displayed alarm, which pushes the return back.
                if ((_masterWindow.Live1TabItem != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist != null))
                {
                    // ライブ再生終了通知
                    _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.AreaImageNty(false);
                }

                // 画面状態ノーマル設定
                int groupScreen = 0;
                List<AreaModeType> areaModeList = new List<AreaModeType>();
                // Leaving AlarmState stops tmrAlarm inside ChageMonitaState, so this return runs
                // only once for each alarm.
                int sw = ChageMonitaState(MonitaStateType.NothingState, ref groupScreen, ref areaModeList);
                // Live情報バー表示状態を戻す
                _masterWindow.Live1TabItem.LiveTabItemContent.SvLiveMonitorCameraInformationBar(_cameraInfoCheckStatusbefore);

                // 2012/04/02 失敗通報の対応 Start
                // アラーム連動リカバリーフラグを下げる
                _alarmLinkageFlg = false;
                // 2012/04/02 失敗通報の対応 End

                // アラーム連動メッセージ
                AlarmLinkageDataManager.Instance.GrpAlarmMsg = "";

                if (sw == 1)
                {
                    // A restored group is reported with its tab, panel count and layout. Any other
                    // outcome is reported as zeros, the same as a manual cancel.
                    _masterWindow.SendLiveMonitorState(_masterWindow.Live1TabItem.LiveTabItemContent.TabId, groupScreen, areaModeList);
                }
                else
                {
                    _masterWindow.SendLiveMonitorState(0, 0, null);
                }
            }
        }

        // 2012/10/23 ライブリサイズ Start
        /// <summary>
        /// ウィンドウサイズ変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Resize(object sender, EventArgs e)
        {
            // A minimized state is not stored, so the last visible size is the one kept for later
            // reuse.
            if (_masterWindow.WindowState != WindowState.Minimized)
            {
                // ライブ再開一時記憶用
                _liveFormWindowState = _masterWindow.WindowState;
            }
        }
        // 2012/10/23 ライブリサイズ End
        // 2012/08/08 失敗通報の対応 Start
        /// <summary>
        /// アラームライブ待ち合わせ解除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrAlarmLiveRefreshWait_Tick(object sender, EventArgs e)
        {
            // ライブ中画面制御系を再開
            tmrAlarmLiveRefreshWait.Enabled = false;
            // 2012/10/23 ライブリサイズ Start
            if ((_masterWindow.Live1TabItem != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist != null))
            {
                // This timer is one-shot because it is disabled on entry. The resize and area
                // refresh run once, 100 ms after an alarm that arrived while the host window was
                // minimized changed the monitor state.
                _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.liveMainFormIP_resize();
                // The refresh comes after the resize, so the live side redraws its areas at the
                // new window size.
                _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.AreaRefleshNty(true);
            }
            // 2012/10/23 ライブリサイズ End
        }
        // 2012/08/08 失敗通報の対応 End

        #region SetSeqImageInfoDictionary

        /// <summary>
        /// シーケンスImageInfoを取得
        /// </summary>
        private void SetSeqImageInfoDictionary()
        {
            // シーケンスImageInfo辞書のクリア
            SeqImageInfoDictionary.Clear();
            // シーケンスカウンタ初期化
            int childIdx = 0;

            // シーケンスループ
            foreach (CameraGroupModel c in _sequenceTreeViewItem.SequenceInfo.SeqCameraGroupData)
            {
                // 選択エリア情報格納用配列準備
                int idx = 0;
                // The array is sized to the number of group entries, and its elements are written
                // in place field by field.
                ImageInfo[] saImageInfo = new ImageInfo[c.CameraGroupData.Count];

                // カメラ情報収集
                foreach (CameraGroupDataModel cg in c.CameraGroupData)
                {
                    // グループデータから，カメラ数分ImageInfoに情報を格納
                    saImageInfo[idx].equipmentID = cg.EquipmentId;
                    // Each group entry copies its equipment, camera, channel and name into the
                    // element at the same position. Dictionary entry n therefore lists the cameras
                    // of the n-th camera group in list order.
                    saImageInfo[idx].cameraID = cg.CameraId;
                    // 2016/09/20 カメラ対応 Start
                    saImageInfo[idx].cameraCH  = cg.ChannelId;
                    // 2016/09/20 カメラ対応 End
                    saImageInfo[idx].cameraName = cg.CameraName;
                    // Every entry is tagged with the live command type, whether or not the slot is
                    // empty.
                    saImageInfo[idx].type = COMMAND_TYPE_LIVE;

                    // Equipment ID 0 marks an empty slot. Empty slots get blank names, type 0 and
                    // no device lookup.
                    if (saImageInfo[idx].equipmentID != 0)
                    {
                        // 機器情報取得処理
                        EquipmentModel equipInfo = null;
                        Logic.AsDB.EquipmentInfo info = new Logic.AsDB.EquipmentInfo();

                        // The lookup fills equipInfo by ref. Its name and type are copied next,
                        // and the icon type is read from the equipment manager using the group
                        // entry's own equipment ID.
                        ASDBRemoteObjectWrapper.GetEquipmentInfo(saImageInfo[idx].equipmentID, ref equipInfo);

                        info.Dispose();
                        saImageInfo[idx].equipmentName = equipInfo.EquipmentName;
                        saImageInfo[idx].equipmentType = equipInfo.EquipmentType;
                        // 2011/12/01 WebView対応 Start
                        saImageInfo[idx].iconType = EquipmentManager.Instance.GetInfo(cg.EquipmentId, "IconType", null);
                        // 2011/12/01 WebView対応 End
                    }
                    else
                    {
                        saImageInfo[idx].equipmentName = "";
                        saImageInfo[idx].equipmentType = 0;
                        saImageInfo[idx].iconType = "";
                    }

                    // Camera ID 0 means no camera, and no camera lookup is made for it.
                    if (saImageInfo[idx].cameraID != 0)
                    {
                        CameraModel camera = null;

                        // getTarget is filled only when the camera lookup returns 0. Otherwise it
                        // keeps its default value.
                        if (ASDBRemoteObjectWrapper.GetCameraInfo(saImageInfo[idx].cameraID, ref camera) == 0)
                        {
                            saImageInfo[idx].getTarget = camera.GetTarget;
                        }

                        camera = null;
                    }
                    // idx is the position inside the current camera group, and childIdx counts
                    // groups. The two counters advance independently, and idx restarts at 0 for
                    // each group.
                    idx++;
                }
                // シーケンス辞書へ追加
                this.SeqImageInfoDictionary.Add(childIdx, saImageInfo);
                // シーケンスカウンタ加算
                childIdx++;
            }
        }
        #endregion

        /// <summary>
        /// 画面状態遷移
        /// </summary>
        /// <param name="monitaStateType">遷移先画面状態</param>
        /// <param name="groupScreen">グループ画面数</param>
        /// <param name="areaModeList">画面モードリスト</param>
        /// <returns>0：グループ・シーケンスなし、1：グループ表示、2：シーケンス表示</returns>
        private int ChageMonitaState(MonitaStateType monitaStateType, ref int groupScreen, ref List<AreaModeType> areaModeList)
        {
            // Central state switch. The three non-alarm states share one branch that ends the
            // alarm display and may hand off to the group or sequence handler. AlarmState builds
            // the alarm layout from the settings. A value of 1 or 2 is returned only by the two
            // restore paths, and every other path returns 0.
            APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMainForm.ChageMonitaState()");

            // The new state is stored first. The restore paths below then call the group or
            // sequence handler, which overwrites it with GroupState or SequenceState.
            this._monitaStateType = monitaStateType;

            int _systemScreen;
            int _liveMaxScreen;
            switch (_monitaStateType)
            {
                // NothingState, GroupState and SequenceState take the same path. The callers in
                // this class pass NothingState, and AlarmState comes only from AlarmEventHandler.
                case MonitaStateType.NothingState:
                case MonitaStateType.GroupState:
                case MonitaStateType.SequenceState:
                    {
                        // アラーム画像反映タイマを止める
                        tmrAlarm.Enabled = false;
                        // 2012/02/29 失敗通報の対応 Start
                        alarmCameraIDList[_monitorNo].Clear();

                        // The restore below runs only when the first live tab has its live assist.
                        // Without it the method skips straight to the reset, with the menu panel
                        // and video left as they were.
                        if ((_masterWindow.Live1TabItem != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist != null))
                        {
                            // 左側のＵＩを有効化
                            _masterWindow.Live1TabItem.LiveTabItemContent.MenuPanelGrid.IsEnabled = true;
                            // Clearing the recorder and camera label and turning all video off
                            // removes the alarm view before anything is restored.
                            _masterWindow.Live1TabItem.LiveTabItemContent.RecorderAndCamNameTextBlock.Text = string.Empty;
                            _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.VideoOffNty(SvVideoOffNtyData.VideoOffType.All, 0);

                            // 2012/09/21 ツリー画面系共通化対応  Start
                            AsmTreeViewModel groupViewModel = _masterWindow.Live1TabItem.LiveTabItemContent.GetGroupTreeViewItem(_masterWindow.Live1TabItem.LiveTabItemContent.GroupTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>, _masterWindow.Live1TabItem.LiveTabItemContent.GroupSeq);
                            // 2012/09/21 ツリー画面系共通化対応  End
                            if (groupViewModel != null)
                            {
                                // GroupSeq on the tab is looked up in the group tree. A match
                                // means that group is shown again, and it takes priority over any
                                // sequence.
                                Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType areaMode = ScreenCntToAreaMode(groupViewModel.GroupInfo.ScreenCount);
                                // アラーム自動復帰通知（1：グループ）
                                _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.AlarmAutoRetNty(1, (int)areaMode);

                                // A null event marks this as a plain restore. The group handler
                                // sets GroupState and starts the group with an empty alarm message
                                // and mode 0.
                                mnuGroupToolStripMenuItem_Click(groupViewModel, null);
                                // 2012/09/21 ツリー画面系共通化対応  Start
                                groupScreen = LayoutAssistant.GetScreenCount(groupViewModel.GroupInfo.ScreenCount);
                                // 2012/09/21 ツリー画面系共通化対応  End
                                areaModeList.Add(areaMode);

                                // groupScreen gets the panel count that LayoutAssistant returns
                                // for the group's code, and areaModeList gets the single mode.
                                // Callers forward both to SendLiveMonitorState. Returning here
                                // skips the reset and the deferred playback start below.
                                return 1;
                            }

                            // 2012/09/21 ツリー画面系共通化対応  Start
                            AsmTreeViewModel sequenceViewModel = _masterWindow.Live1TabItem.LiveTabItemContent.GetSequenceTreeViewItem(_masterWindow.Live1TabItem.LiveTabItemContent.SequenceSeq);
                            // 2012/09/21 ツリー画面系共通化対応  End
                            if (sequenceViewModel != null)
                            {
                                // The layout is taken from the first camera group of the sequence,
                                // and a sequence with no groups uses the Normal layout.
                                Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType areaMode = (sequenceViewModel.SequenceInfo.SeqCameraGroupData.Count > 0) ? ScreenCntToAreaMode(sequenceViewModel.SequenceInfo.SeqCameraGroupData[0].ScreenCount) : AreaModeType.Normal;
                                // アラーム自動復帰通知（2：シーケンス）
                                _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.AlarmAutoRetNty(2, (int)areaMode);
                                // The sequence handler also rebuilds SeqImageInfoDictionary, sets
                                // the one-second sequence interval and enables the sequence timer.
                                mnuSequenceToolStripMenuItem_Click(sequenceViewModel, null);

                                if (sequenceViewModel.SequenceInfo.SeqCameraGroupData.Count > 0)
                                {
                                    // For a sequence with groups, the first group's mode is stored
                                    // on the tab. For an empty sequence, iaAreaMode is set instead
                                    // and the tab's stored mode is left as it was.
                                    _masterWindow.Live1TabItem.LiveTabItemContent._commonData._areaMode = areaMode;
                                }
                                else
                                {
                                    iaAreaMode = AreaModeType.Normal;
                                }

                                // The display is resized to the layout before returning 2. The
                                // sequence path does not queue the deferred playback start used
                                // below.
                                _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.liveMainFormIP_resize();
                                // A return of 2 also skips the reset and the playback-start notice
                                // below.
                                return 2;
                            }

                            // アラーム自動復帰通知（0：なし）
                            _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.AlarmAutoRetNty(0, -1);
                        }
                        // 2012/02/29 失敗通報の対応 End

                        if (_monitaStateType == MonitaStateType.NothingState)
                        {
                            // Reached only when nothing was restored or the live assist is
                            // missing. The selection position, layout and count go back to a
                            // single screen, and the tab is resized to match.
                            iaSelectPositon = 0;
                            iaAreaMode = AreaModeType.Normal;
                            this.screenCount = 1;
                            if ((_masterWindow.Live1TabItem != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist != null))
                            {
                                // Only the area video is turned off here. The all-video notice is
                                // sent earlier, only when the live assist exists.
                                _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.VideoOffNty(SvVideoOffNtyData.VideoOffType.Area, 0);
                            }
                            if (_masterWindow.Live1TabItem != null)
                            {
                                // The tab's stored mode must match iaAreaMode before the resize,
                                // so the resize lays out the single-screen view.
                                _masterWindow.Live1TabItem.LiveTabItemContent._commonData._areaMode = iaAreaMode;
                                _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.liveMainFormIP_resize();
                            }
                        }

                        // ライブ再生開始
                        if ((_masterWindow.Live1TabItem != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist != null))
                        {
                            ((DispatcherObject)_masterWindow).Dispatcher.BeginInvoke(new Action(() =>
                            {
                                // Playback start is queued on the window's dispatcher instead of
                                // running inline, so it runs after the current call has returned.
                                // An exception inside the queued action is only logged, because no
                                // caller is left to receive it.
                                try
                                {
                                    _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.AreaImageNty(true);
                                }
                                catch (Exception ex)
                                {
                                    // 何もしない
                                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + ex.ToString());
                                }
                            }));
                        }
                        break;
                    }
                // Entered from AlarmEventHandler. It disables the left menu, pauses any sequence,
                // works out the alarm layout from AutoLiveScreenCount and the monitor's maximum,
                // and starts the auto-return timer.
                case MonitaStateType.AlarmState:
                    {
                        if ((_masterWindow.Live1TabItem != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist != null))
                        {
                            // 左側のＵＩを無効化
                            _masterWindow.Live1TabItem.LiveTabItemContent.MenuPanelGrid.IsEnabled = false;
                            // シーケンス一時停止
                            _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.SequenceStateNty(false);
                        }
                        // シーケンスタイマ停止
                        if ((_masterWindow.Live1TabItem != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.displayControl.SequenceTimer != null))
                        {
                            _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.SequenceTimer.IsEnabled = false;
                        }

                        iaSelectPositon = 0;
                        // Example: AutoLiveScreenCount 401 reduces to 4 for the comparison. With a
                        // monitor maximum of 16 the code stays 401 and selects LeftDome, while a
                        // maximum of 1 replaces it with 1 and selects Normal.
                        _systemScreen = _systemSettingModel.AutoLiveScreenCount;
                        // 2016/07/06 多数同時表示項目追加対応  Start
                        if (_systemScreen == 103 || _systemScreen == 203)
                        {
                            // The codes 103 and 203 both count as three screens.
                            _liveMaxScreen = 3;
                        }
                        // 2012/09/26 多数同時表示項目追加対応  Start
                        else if (_systemScreen >= 100)
                        {
                            // Other codes of 100 or more use their hundreds digit, so 601 gives 6
                            // and 999 gives 9.
                            _liveMaxScreen = _systemScreen / 100;
                        }
                        // 2012/09/26 多数同時表示項目追加対応  End
                        else
                        {
                            _liveMaxScreen = _systemScreen;
                        }
                        // 2016/07/06 多数同時表示項目追加対応  End
                        if (_liveMaxScreenNumber <= _liveMaxScreen)
                        {
                            // A monitor whose maximum is not above the reduced count shows exactly
                            // its maximum. For example, a maximum of 9 against a setting of 16
                            // gives 9 and the Nine layout.
                            _systemScreen = _liveMaxScreenNumber;
                        }
                        else
                        {
                            // Otherwise, codes 103, 104 and 203 are translated into the 301, 302
                            // and 302 PTZ layouts. Other codes are kept as they are.
                            if (_systemScreen == 103)
                            {
                                _systemScreen = 301;
                            }
                            else
                            {
                                if (_systemScreen == 104 || _systemScreen == 203)
                                {
                                    _systemScreen = 302;
                                }
                            }
                        }
                        switch (_systemScreen)
                        {
                            case 1:		// 1
                                // The result of this switch is written into iaAreaMode, the same
                                // field the group handler sets. The next alarm tile is therefore
                                // chosen within this alarm layout.
                                iaAreaMode = AreaModeType.Normal;
                                break;
                            // In this table a plain 2 or 3 selects the left PTZ layouts. The
                            // ScreenCntToAreaMode method instead maps these counts to Normal.
                            case 2:		// 2
                            case 201:		// 8(左ＰＴＺ２)
                                iaAreaMode = AreaModeType.LeftPTZ2;
                                break;
                            case 202:		// 8(右ＰＴＺ２)
                                iaAreaMode = AreaModeType.RightPTZ2;
                                break;
                            case 3:		// 3
                            case 301:		// 8(左ＰＴＺ３)
                                iaAreaMode = AreaModeType.LeftPTZ3;
                                break;
                            case 302:		// 8(右ＰＴＺ３)
                                iaAreaMode = AreaModeType.RightPTZ3;
                                break;
                            case 303:		// 3
                                iaAreaMode = AreaModeType.Three;
                                break;
                            case 4:		// 4
                                iaAreaMode = AreaModeType.Four;
                                break;
                            case 401:		// 4(左ドーム)
                                iaAreaMode = AreaModeType.LeftDome;
                                break;
                            case 402:		// 4(右ドーム)
                                iaAreaMode = AreaModeType.RightDome;
                                break;
                            case 403:		// 4(左ドーム・右ドーム)
                                iaAreaMode = AreaModeType.LeftRightDome;
                                break;
                            case 404:		// 4(左ドーム・右ドーム・ＭＩＸ)
                                iaAreaMode = AreaModeType.LeftRightDomeMix;
                                break;
                            case 405:		// オリジンPTZ６(左右ＰＴＺ２)
                                iaAreaMode = AreaModeType.Multi2;
                                break;
                            case 406:		// オリジンPTZ６(左右ＰＴＺ３)
                                iaAreaMode = AreaModeType.NormalP360_1_T2;
                                break;
                            case 5:	// オリジンPTZ５(空白欄常時非表示)
                                iaAreaMode = AreaModeType.OrgPtz5;
                                break;
                            case 6:	// オリジンPTZ６(空白欄常時非表示)
                                iaAreaMode = AreaModeType.OrgPtz6;
                                break;
                            case 601:		// 6(多数同時表示_上画面ＯＦＦ)
                                iaAreaMode = AreaModeType.LP2PlaneMulti4x4x2_T1;
                                break;
                            case 602:		// 6(多数同時表示_中画面ＯＦＦ)
                                iaAreaMode = AreaModeType.LP2PlaneMulti4x4x2_T2;
                                break;
                            case 603:		// 6(多数同時表示_下画面ＯＦＦ)
                                iaAreaMode = AreaModeType.LP2PlaneMulti4x4x2_T3;
                                break;
                            case 7:		// 3.2x2(分割)
                                iaAreaMode = AreaModeType.Divide3_2x2;
                                break;
                            case 701:		// 7(左パノラマ)
                                iaAreaMode = AreaModeType.PanoramaQuadMix;
                                break;
                            case 9:		// 9
                                iaAreaMode = AreaModeType.Nine;
                                break;
                            case 999:		// 9(空白欄常時非表示)
                                iaAreaMode = AreaModeType.NineNoBlank;
                                break;
                            case 10:		// 10
                                iaAreaMode = AreaModeType.Ten;
                                break;
                            case 13:		// 13
                                iaAreaMode = AreaModeType.Thirteen;
                                break;
                            case 16:		// 16
                                iaAreaMode = AreaModeType.Sixteen;
                                break;
                            case 25:		// 25
                                iaAreaMode = AreaModeType.TwentyFive;
                                break;
                            case 36:		// 36
                                iaAreaMode = AreaModeType.ThirtyThree;
                                break;
                            case 49:		// 49
                                iaAreaMode = AreaModeType.FourtyNine;
                                break;
                            case 64:		// 64
                                iaAreaMode = AreaModeType.SixtyFour;
                                break;
                            // A count that is not listed, such as 8 or 103, throws.
                            // AlarmEventHandler catches the exception and logs it.
                            default:
                                throw new Exception("ライブ自動切替時同時表示画数が不正です");
                        }
                        // 画数表示用に保持
                        this.screenCount = _liveMaxScreen;
                        // screenCount takes _liveMaxScreen, the count reduced from the setting,
                        // even when the monitor maximum replaced the layout code above.
                        if (_masterWindow.Live1TabItem != null)
                        {
                            // 2012/10/01 多数同時表示項目追加対応  Start
                            int groupScreenCnt = AreaModeToScreenCnt(iaAreaMode);
                            // The mode is turned back into a code and then into a panel count.
                            // Callers therefore receive the same kind of groupScreen value as in
                            // the group restore path.
                            groupScreen = LayoutAssistant.GetScreenCount(groupScreenCnt);
                            areaModeList.Add(iaAreaMode);
                            // 2012/10/01 多数同時表示項目追加対応  End
                            _masterWindow.Live1TabItem.LiveTabItemContent._commonData._areaMode = iaAreaMode;
                            // The tab's stored mode is updated before the resize, so the display
                            // takes the alarm layout at once.
                            _masterWindow.Live1TabItem.LiveTabItemContent.displayControl.liveMainFormIP_resize();
                        }
                        // アラーム自動復帰タイマの設定
                        if (_systemSettingModel.AutoRetTime == 0)
                        {
                            // An AutoRetTime of 0 disables automatic return. The alarm then stays
                            // until mnuAlarmModeCancelToolStripMenuItem_Click is called.
                            tmrAlarm.Enabled = false;
                        }
                        else
                        {
                            tmrAlarm.Enabled = true;
                        }
                        // The counter is reset so the return time is measured from the latest
                        // alarm.
                        this._alarmTimerCoutn = 0;
                        // The alarm branch always returns 0. Callers of this branch read
                        // groupScreen and areaModeList, not the return value.
                        break;
                    }
            }

            // Reached by the alarm branch and by the non-alarm branch when neither a group nor a
            // sequence was restored.
            return 0;
        }

        /// <summary>
        /// 指定された機器IDから、機器情報を取得する。
        /// </summary>
        /// <param name="equipmentID">機器ID</param>
        /// <returns> 機器情報EquipmentModel
        /// 　null:取得失敗</returns>
        private EquipmentModel getEquipmentModelInfo(int equipmentID)
        {
            // The command comes from PermissionController under the EquipmentInfo command type and
            // is cast to IEquipmentInfo before the lookup.
            CommandInfo ci;
            // Returns null if the command is unavailable, not OK, or the lookup gives a non-zero
            // result.
            PermissionController.Instance.QueryCommand(COMMAND_TYPE_EQUIPMENTINFO, null, out ci);
            if (ci != null && ci.CommandStatus == CommandStatus.OK)
            {
                EquipmentModel em;
                // A non-zero lookup result counts as failure and gives null, whatever em was set
                // to.
                if (((IEquipmentInfo)ci.Command).GetEquipmentInfo(equipmentID, out em) == 0)
                {
                    return em;
                }
            }
            return null;
        }
        /// <summary>
        /// 画面選択モードから、同時表示画数を算出する、
        /// ライブアラームで使用
        /// </summary>
        /// <param name="areaMode">画面選択モード</param>
        /// <returns>同時表示画数</returns>
        // 2012/10/01 多数同時表示項目追加対応  Start
        private int AreaModeToScreenCnt(Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType areaMode)
        // 2012/10/01 多数同時表示項目追加対応  End
        {
            // Any mode not listed gives 0.
            int screenCnt = 0;

            // Inverse of ScreenCntToAreaMode. The alarm state uses it to report a panel count, and
            // SpecifiedAramImageDisplayArea uses it to ask the screen component for the current
            // layout's area numbers.
            switch (areaMode)
            {
                case AreaModeType.Normal:		// 1画面
                    screenCnt = 1;
                    break;
                case AreaModeType.LeftPTZ2:		// 8画面(左ＰＴＺ２)
                    screenCnt = 201;
                    break;
                case AreaModeType.RightPTZ2:		// 8画面(右ＰＴＺ２)
                    screenCnt = 202;
                    break;
                case AreaModeType.LeftPTZ3:		// 8画面(左ＰＴＺ３)
                    screenCnt = 301;
                    break;
                case AreaModeType.RightPTZ3:		// 8画面(右ＰＴＺ３)
                    screenCnt = 302;
                    break;
                case AreaModeType.Three:		// 3画面
                    screenCnt = 303;
                    break;
                case AreaModeType.Four:		// 4画面
                    screenCnt = 4;
                    break;
                case AreaModeType.LeftDome:		// 4画面(左ドーム)
                    screenCnt = 401;
                    break;
                case AreaModeType.RightDome:		// 4画面(右ドーム)
                    screenCnt = 402;
                    break;
                case AreaModeType.LeftRightDome:		// 4画面(左ドーム・右ドーム)
                    screenCnt = 403;
                    break;
                case AreaModeType.LeftRightDomeMix:		// 4画面(左ドーム・右ドーム・ＭＩＸ)
                    screenCnt = 404;
                    break;
                case AreaModeType.Multi2:		// 6画面(オリジンPTZ６左右PTZ２)
                    screenCnt = 405;
                    break;
                case AreaModeType.NormalP360_1_T2:		// 6画面(オリジンPTZ６左右PTZ３)
                    screenCnt = 406;
                    break;
                // オリジンPTZ５(空白欄常時非表示)
                case AreaModeType.OrgPtz5:
                    screenCnt = 5;
                    break;
                // オリジンPTZ６(空白欄常時非表示)
                case AreaModeType.OrgPtz6:
                    screenCnt = 6;
                    break;
                case AreaModeType.LP2PlaneMulti4x4x2_T1:		// 6画面(多数同時表示_上画面ＯＦＦ)
                    screenCnt = 601;
                    break;
                case AreaModeType.LP2PlaneMulti4x4x2_T2:		// 6画面(多数同時表示_中画面ＯＦＦ)
                    screenCnt = 602;
                    break;
                case AreaModeType.LP2PlaneMulti4x4x2_T3:		// 6画面(多数同時表示_下画面ＯＦＦ)
                    screenCnt = 603;
                    break;
                case AreaModeType.Divide3_2x2:		// 3.2x2(分割)
                    screenCnt = 7;
                    break;
                case AreaModeType.PanoramaQuadMix:		// 7画面(左パノラマ)
                    screenCnt = 701;
                    break;
                case AreaModeType.Nine:		// 9画面
                    screenCnt = 9;
                    break;
                case AreaModeType.NineNoBlank:		// 9画面(空白欄常時非表示)
                    screenCnt = 999;
                    break;
                case AreaModeType.Ten:		// 10画面
                    screenCnt = 10;
                    break;
                case AreaModeType.Thirteen:		// 13画面
                    screenCnt = 13;
                    break;
                case AreaModeType.Sixteen:		// 16画面
                    screenCnt = 16;
                    break;
                case AreaModeType.TwentyFive:		// 25画面
                    screenCnt = 25;
                    break;
                case AreaModeType.ThirtyThree:		// 36画面
                    screenCnt = 36;
                    break;
                case AreaModeType.FourtyNine:		// 49画面
                    screenCnt = 49;
                    break;
                case AreaModeType.SixtyFour:		// 64画面
                    screenCnt = 64;
                    break;
            }
            return screenCnt;
        }
        /// <summary>
        /// アラームイベントハンドラ
        /// </summary>
        /// <param name="sender">アラームイベント送信オブジェクト</param>
        /// <param name="e">アラームイベントのイベントデータ</param>
        /// <param name="privacyCameraID">プライバシーガードのカメラID</param>
        /// <param name="displayCameraID">表示カメラID</param>
        public void AlarmEventHandler(Object sender, AlarmEventArgs e, int privacyCameraID, int displayCameraID)
        {
            // The whole handler runs while holding the Alarm exclusion control. The finally block
            // ends it under the same three conditions, and exceptions are logged, not thrown.
            try
            {
                // 2016/5/31 LiveIP差し替え Start
                if ((_masterWindow.Live1TabItem != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.DataContext != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.IsLiveIpCreated == true))
                {
                    // 排他制御を保持する
                    ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.Alarm, _masterWindow.Live1TabItem.LiveTabItemContent);
                    // 2016/5/31 LiveIP差し替え End
                    // 2011-12-03 セキュリティ対応  Start
                    APLog.RnoteOverUSER("アラームイベント");
                    // 2011-12-03 セキュリティ対応  End
                    APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitor.AlarmEventHandler() Start");
                    // debug
                    APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitor.AlarmEventHandler() EquipmentId=" + e.EquipmentId.ToString("d") + ", CameraId=" + e.CameraId.ToString("d") + ", message=" + e.Message);

                    // システム情報取得
                    Logic.DataModel.OperationDataModel.SystemSettingModel tmpSystemSetting = new Logic.DataModel.OperationDataModel.SystemSettingModel();
                    // A failed read throws, and the catch below only logs it. The exclusion
                    // control is still ended in the finally block.
                    if (ASDBRemoteObjectWrapper.GetSystemSetting(ref tmpSystemSetting) != 0)
                    {
                        throw new Exception("ライブ専用モニタ起動：設定情報の取得に失敗しました");
                    }
                    // Only the switch types and the screen count are refreshed from the server for
                    // each alarm. The other settings keep the values from construction.
                    this._systemSettingModel.AutoLiveSwitchType = tmpSystemSetting.AutoLiveSwitchType;
                    // These two switch types later decide whether switching is on at all, how many
                    // monitors get display ranks, and whether alarm linkage is used.
                    this._systemSettingModel.AutoLivePlaySwitchType = tmpSystemSetting.AutoLivePlaySwitchType;
                    // When live-and-playback switching is on, the alarm view is always forced to
                    // one screen.
                    if (this._systemSettingModel.AutoLivePlaySwitchType != 0)
                    {
                        // 2011/09/28 ライブ切替え＆再生切替え設定変更対策 Start
                        // ライブ切替え＆再生切替えＯＮの場合は1画面固定
                        _systemSettingModel.AutoLiveScreenCount = 1;
                        // 2011/09/28 ライブ切替え＆再生切替え設定変更対策 End
                    }
                    else
                    {
                        // The configured count is taken only when live-and-playback switching is
                        // off.
                        _systemSettingModel.AutoLiveScreenCount = tmpSystemSetting.AutoLiveScreenCount;
                    }
                    // ポップアップ対象のアラームか？
                    if (!e.Popup)
                    {
                        APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitor.AlarmEventHandler() 自動ライブ切り替えなし");
                        // This and each early return below leave the screen state, the rank array
                        // and the camera lists unchanged.
                        return;
                    }
                    // 2011/10/24 4ストリーム対応 Start
                    CameraModel cModel = null;
                    // The alarm camera's record is needed for the catalog-name tests that decide
                    // whether a stream-mode mismatch can be ignored.
                    ASDBRemoteObjectWrapper.GetCameraInfo(e.CameraId, ref cModel);
                    
                    // 4ストリームモードの設定が一致せず、マルチセンサーカメラ・レーダーでもない場合は、ライブに切り替えない
                    if (!(e.IsFourStreamMatch) 
                        && !(MultiSensorCameraCommon.IsMultiSensorCamera(cModel.DispCatalogName)) 
                        && !(MultiSensorCameraCommon.IsMultiSensorCatalogName(cModel.CatalogName))
                        // 2015/09/09 レーダー表示 Start
                        && !(RadarCommon.IsMillimeterWaveRadar(cModel.DispCatalogName)) 
                        && !(RadarCommon.IsRadarCatalogName(cModel.CatalogName)))
                        // 2015/09/09 レーダー表示 End
                    // 2011/10/24 4ストリーム対応 End
                    {
                        // A mismatched four-stream setting is accepted only for multi-sensor
                        // cameras and radars, recognised by either their display name or their
                        // catalog name.
                        APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitor.AlarmEventHandler() 4ストリームモードの設定不一致の為、処理しない");
                        return;
                    }
                    // アラームログ権限なしの場合はライブ切り替えを実施しない
                    if (!PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_ALARMLOG))
                    {
                        // Without the alarm-log category the alarm is ignored for live switching.
                        APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitor.AlarmEventHandler() アラームログ参照が不可");
                        return;
                    }

                    // 設定＝無効
                    if ((this._systemSettingModel.AutoLiveSwitchType == 0) && 
                        (this._systemSettingModel.AutoLivePlaySwitchType == 0))
                    {
                        // Both switch types at 0 means automatic switching is off.
                        APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitor.AlarmEventHandler() 自動ライブ切り替えOFF");
                        return;
                    }
                    // 自動ライブ・再生切替ＯＮかつ録画機器からのアラーム以外はライブ再生をしない
                    if (RegistryAssistant.Instance.SystemSettingData.AutoLivePlaySwitchType != 0
                        && TabItems.ItemContents.DisplayControl.GetEquipmentType(e.EquipmentId) != 0)
                    {
                        // This test and the next read RegistryAssistant's copy of the
                        // live-and-playback switch type, not the value refreshed into
                        // _systemSettingModel above.
                        APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitor.AlarmEventHandler() 自動ライブ・再生切替ＯＮかつレコーダー以外からのアラーム");
                        return;
                    }
                    // 自動ライブ・再生切替ＯＮかつ設定画面表示中はライブ再生をしない
                    if (RegistryAssistant.Instance.SystemSettingData.AutoLivePlaySwitchType != 0
                        && Gui.ASM300AP.TabItems.ItemContents.SettingContent.IsSettingShown)
                    {
                        // The settings screen being open blocks switching only when
                        // live-and-playback switching is on.
                        APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitor.AlarmEventHandler() 自動ライブ・再生切替ＯＮかつ設定画面表示中");
                        return;
                    }
                    // 全方位マイクは対象外
                    if (MicInfoManager.Instance.CheckNetworkMic(e.CameraId))
                    {
                        // Network microphones are recognised by the alarm's camera ID.
                        APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitor.AlarmEventHandler() 自動ライブ切り替え設定がONかつ全方位マイク");
                        return;
                    }
                    // 2012/02/28 失敗通報の対応 Start
                    liveTabItem[0] = _masterWindow.Live1TabItem;
                    // The four tab slots are refreshed from the master window on every alarm, so
                    // tabs opened or closed since the last alarm are picked up. Null slots are
                    // skipped by the rank and display code below.
                    liveTabItem[1] = _masterWindow.Live2TabItem;
                    liveTabItem[2] = _masterWindow.Live3TabItem;
                    liveTabItem[3] = _masterWindow.Live4TabItem;
                    // 2016/11/18 顔検索対応 Start
                    // アラーム文字列から検索有無の文字列を削除するため分割して格納し直す
                    if (e.Message.Contains(FMServerDataManager.Instance.FaceSeachAlarmMsg))
                    {
                        // Only a face-search alarm message that contains a comma is cut.
                        // Everything after the first comma is dropped, so "A,B" becomes "A". The
                        // shortened message is the one that linkage lookups, the stored linkage
                        // message and the display receive.
                        if (e.Message.Contains(","))
                        {
                            string[] split = e.Message.Split(',');
                            e.Message = split[0];
                        }
                    }
                    // 2016/11/18 顔検索対応 End
                    // 現在のウィンドウ状態を保持
                    WindowState _defaultWindowState = _masterWindow.WindowState;
                    // 画数を抽出
                    int screenCnt = _systemSettingModel.AutoLiveScreenCount;
                    // maxScreenCnt is the number of cameras remembered for each monitor in
                    // alarmCameraIDList. For example, a setting of 401 keeps 4 and a setting of 16
                    // keeps 16.
                    int maxScreenCnt;
                    // The same reduction to a plain count is used as in ChageMonitaState.
                    // maxScreenCnt later limits how many cameras are remembered for each monitor.
                    if (screenCnt == 103
                        || screenCnt == 203)
                    {
                        maxScreenCnt = 3;
                    }
                    // 2012/09/26 多数同時表示項目追加対応  Start
                    else if (screenCnt >= 100)
                    {
                        maxScreenCnt = screenCnt / 100;
                    }
                    // 2012/09/26 多数同時表示項目追加対応  End
                    else
                    {
                        maxScreenCnt = screenCnt;
                    }
                    // Example: a setting of 16 on a monitor with maximum 4 gives 4. A setting of
                    // 103 on a monitor with maximum 16 gives 301.
                    if (_liveMaxScreenNumber <= maxScreenCnt)
                    {
                        screenCnt = _liveMaxScreenNumber;
                    }
                    else
                    {
                        if (screenCnt == 103)
                        {
                            screenCnt = 301;
                        }
                        else
                        {
                            if (screenCnt == 104)
                            {
                                screenCnt = 302;
                            }
                        }
                    }
                    // Plain 2 and 3 are turned into PTZ layout codes so that ScreenCntToAreaMode
                    // can map them. Otherwise they would become Normal.
                    if (screenCnt == 2)
                    {
                        screenCnt = 201;
                    }
                    else
                    {
                        if (screenCnt == 3)
                        {
                            screenCnt = 301;
                        }
                    }

                    // アラーム発生対象機器、カメラのみチェック
                    if (this.CheckUsableEquipmentAndCamera(e.EquipmentId, e.CameraId))
                    {
                        // 2021/12/09 ライブのアラーム表示対象カメラをAIプライバシーガード接続先優先するように修正  Start
                        int cameraId = e.CameraId;
                        // 機器種別に応じて、AIプライバシーガード接続先のカメラを優先して検索する
                        if (TabItems.ItemContents.DisplayControl.GetEquipmentType(e.EquipmentId) == 0)
                        {
                            CameraModel cam = null;

                            // Only recorder alarms (equipment type 0) are considered. If the user
                            // lacks the aiPrivacyGuard permission and the camera has the flag set
                            // to 1, the display switches to the camera with the same IP, flag 2
                            // and the matching channel. If none is found, the original ID is kept.
                            if (ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref cam) == 0)
                            {
                                if (!PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard"))
                                {
                                    if (cam.AIPrivacyGuard == 1)
                                    {
                                        // リスト取得
                                        Collection<CameraModel> cameraList = new Collection<CameraModel>();
                                        // Only cameras of the alarmed camera's own equipment are
                                        // searched. The break means the first camera matching the
                                        // IP address, flag 2 and channel wins.
                                        if (ASDBRemoteObjectWrapper.GetCameraList(cam.EquipmentId, ref cameraList) == 0)
                                        {
                                            foreach (CameraModel c in cameraList)
                                            {
                                                // AIプライバシーガードの接続先カメラに書き換え
                                                if ((c.IPAddress == cam.IPAddress)
                                                    && (c.AIPrivacyGuard == 2)
                                                    && (c.AIPrivacyGuardCh == cam.ChannelId))
                                                {
                                                    cameraId = c.CameraId;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // 2021/12/09 ライブのアラーム表示対象カメラをAIプライバシーガード接続先優先するように修正  End

                        // アラーム中でない場合、自動ライブを行う
                        if ((this._monitaStateType == MonitaStateType.NothingState) ||
                            (this._monitaStateType == MonitaStateType.GroupState) ||
                            (this._monitaStateType == MonitaStateType.SequenceState))
                        {
                            // Live情報バー表示状態の反映前に保存
                            _cameraInfoCheckStatusbefore = _masterWindow.Live1TabItem.LiveTabItemContent._cameraInfoCheckStatus;

                            // 変更前の画面状態を退避
                            this._prevMonitaState = this._monitaStateType;

                            // 2012/04/02 失敗通報の対応 Start
                            if (!CheckPossibleToAdd(e.EquipmentId, e.CameraId, privacyCameraID, e.Message, e.FMAlarmData != null ? e.FMAlarmData.Mode : 0, cameraId))
                            {
                                // Reached when the camera is not already shown on any monitor. The
                                // first tab's playback is stopped, and the monitor enters
                                // AlarmState unless a linkage is already active and this alarm
                                // also has a linked group.
                                if ((liveTabItem[0] != null) && (liveTabItem[0].LiveTabItemContent.displayControl.LiveIP_Assist != null))
                                {
                                    // ライブ再生終了通知
                                    liveTabItem[0].LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.AreaImageNty(false);
                                }
                                // アラーム連動中でない、または連動対象グループがない場合、アラーム状態へ遷移する
                                if (!_alarmLinkageFlg
                                    || AlarmLinkageDataManager.Instance.GetGroupSeq(e.EquipmentId, e.CameraId, privacyCameraID, e.Message, e.FMAlarmData != null ? e.FMAlarmData.Mode : 0) == 0)
                                {
                                    int groupScreen = 0;
                                    List<AreaModeType> areaModeList = new List<AreaModeType>();
                                    // Entering AlarmState disables the menu, builds the alarm
                                    // layout, restarts the return count and fills groupScreen and
                                    // areaModeList for the report on the next line.
                                    ChageMonitaState(MonitaStateType.AlarmState, ref groupScreen, ref areaModeList);
                                    // The report always uses the first tab's TabId with the alarm
                                    // layout just computed.
                                    _masterWindow.SendLiveMonitorState(liveTabItem[0].LiveTabItemContent.TabId, groupScreen, areaModeList);
                                    // 2012/11/01 アラーム時の考慮が漏れていたため対処 Start
                                    this.iaSelectPositon = 0;
                                    // 2012/11/01 アラーム時の考慮が漏れていたため対処 End
                                }
                            }
                        }
                        else
                        {
                            // 変更前の画面状態を退避
                            this._prevMonitaState = this._monitaStateType;

                            // アラーム連動中の場合
                            if (_alarmLinkageFlg)
                            {
                                // A linked alarm with a different message rebuilds the alarm
                                // layout. The same message keeps the linked group on screen.
                                if (AlarmLinkageDataManager.Instance.GrpAlarmMsg != e.Message)
                                {
                                    if ((liveTabItem[0] != null) && (liveTabItem[0].LiveTabItemContent.displayControl.LiveIP_Assist != null))
                                    {
                                        // ライブ再生終了通知
                                        liveTabItem[0].LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.AreaImageNty(false);
                                    }
                                    int groupScreen = 0;
                                    List<AreaModeType> areaModeList = new List<AreaModeType>();
                                    // Rebuilding the alarm layout also resets the return count and
                                    // iaSelectPositon. The groupScreen and areaModeList results
                                    // are not reported in this path.
                                    ChageMonitaState(MonitaStateType.AlarmState, ref groupScreen, ref areaModeList);
                                }
                                // アラーム再表示判断用データ初期化
                                this._displayedLastAreaNo = 0;
                                // _displayedLastAreaNo 0 and position 0 make the next normal alarm
                                // start at tile 0.
                                iaSelectPositon = 0;
                            }
                            else
                            {
                                // 画面設定先エリアNo.の上書き
                                this.iaSelectPositon = SpecifiedAramImageDisplayArea();
                            }
                        }

                        // アラーム表示先モニタ
                        int alarmMonitorNo = 0;
                        // This is checked again because the state change above may have cleared
                        // the list for this monitor.
                        bool dispFlag = !CheckPossibleToAdd(e.EquipmentId, e.CameraId, privacyCameraID, e.Message, e.FMAlarmData != null ? e.FMAlarmData.Mode : 0, cameraId);
                        // 2012/04/02 失敗通報の対応 End
                        // アラーム通知表示可否フラグは、TRUE可、FALSE不可
                        if (dispFlag)
                        {
                            // dispFlag is true when the camera, after any privacy-guard rewrite,
                            // is not on any monitor yet. A repeat skips the rank, linkage and
                            // display work, but still brings the window to the front below.
                            bool autoRet = true;
                            // maxRank tracks the smallest non-zero rank found so far, and 0 means
                            // none found yet.
                            int maxRank = 0;
                            // The monitor with the lowest non-zero rank is chosen. If all ranks
                            // are zero, autoRet stays true, this monitor is used, and the ranks
                            // are set again.
                            for (int i = 0; i < liveTabItem.Length; i++)
                            {
                                if ((liveTabItem[i] != null) && (_alarmDispRankArray[i] != 0))
                                {
                                    autoRet = false;
                                    // Example: with ranks [2,3,1,0] and all tabs present, monitor
                                    // 2 is chosen, because 1 is the smallest non-zero rank.
                                    if ((maxRank == 0) || (maxRank > _alarmDispRankArray[i]))
                                    {
                                        maxRank = _alarmDispRankArray[i];
                                        alarmMonitorNo = i;
                                    }
                                    this._alarmTimerCoutn = 0;
                                }
                            }
                            if (autoRet)
                            {
                                int rank = 1;
                                // The rank array starts as all zeros at construction. The first
                                // displayed alarm therefore always goes to this controller's own
                                // monitor index, and the ranks are then filled in index order.
                                alarmMonitorNo = this._monitorNo;
                                // 表示ランクを振り直す
                                for (int i = 0; i < liveTabItem.Length; i++)
                                {
                                    // The switch-type settings act as monitor counts here. With
                                    // AutoLiveSwitchType 2 and all four tabs present, the ranks
                                    // become [1,2,0,0].
                                    if ((liveTabItem[i] != null)
                                        && (i < _systemSettingModel.AutoLiveSwitchType || i < _systemSettingModel.AutoLivePlaySwitchType))
                                    {
                                        _alarmDispRankArray[i] = rank++;
                                    }
                                    else
                                    {
                                        _alarmDispRankArray[i] = 0;
                                    }
                                }
                            }
                            // Every alarm that reaches display restarts the auto-return count, so
                            // a steady stream of new alarms keeps the alarm view up.
                            this._alarmTimerCoutn = 0;
                            
                            // 画面選択位置
                            int saImageSelectPositon = this.iaSelectPositon;
                            // The display uses the camera after the privacy-guard rewrite. The
                            // linkage lookup and the linkage camera list below keep the original
                            // e.CameraId.
                            int camerId  = cameraId;
                            // fmEquipmentID starts as the alarm's equipment and is swapped in the
                            // face-search case just below. Both the linkage lookup and
                            // LiveAlarmExecNty receive it.
                            int fmEquipmentID = e.EquipmentId;
                            // 2016/11/18 顔検索対応 Start
                            // 顔検索の対象かを判定する
                            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.FaceSearch)
                                && PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_FACEOPERATION)
                                && FMServerDataManager.Instance.CheckFMServerID(e.EquipmentId))
                            {
                                // 機器IDを置き換える
                                fmEquipmentID = FMServerDataManager.Instance.GetEquipmentID(e.CameraId);
                            }
                            // 2016/11/18 顔検索対応 End
                            // アラーム連動処理
                            // 自動ライブ・再生切替ＯＦＦの場合のみ動作させる
                            bool alarmLinkageResult = false;
                            // Alarm linkage is applied only when live-and-playback switching is
                            // off. The face-search equipment ID is used for the lookup.
                            if (_systemSettingModel.AutoLivePlaySwitchType == 0)
                            {
                                // 2016/11/21 顔検索対応_ #13 Start
                                int grpSeq = AlarmLinkageDataManager.Instance.GetGroupSeq(fmEquipmentID, e.CameraId, privacyCameraID, e.Message, e.FMAlarmData != null ? e.FMAlarmData.Mode : 0);
                                // 2016/11/21 顔検索対応_ #13 End
                                // アラーム連動のデータがある場合、連動対象のグループを探す
                                if (grpSeq != 0 && liveTabItem[alarmMonitorNo] != null && liveTabItem[alarmMonitorNo].LiveTabItemContent != null)
                                {
                                    // 2012/09/21 ツリー画面系共通化対応  Start
                                    AsmTreeViewModel groupViewModel = _masterWindow.Live1TabItem.LiveTabItemContent.GetGroupTreeViewItem(liveTabItem[alarmMonitorNo].LiveTabItemContent.GroupTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>, grpSeq);
                                    // 2012/09/21 ツリー画面系共通化対応  End
                                    if (groupViewModel != null)
                                    {
                                        APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitor.CheckPossibleToAdd() AlarmLinkage Group [grpSeq = " + grpSeq.ToString() + "]");
                                        // Setting the flag changes later behaviour.
                                        // CheckPossibleToAdd stops treating non-linked alarms as
                                        // repeats, and the next alarm in AlarmState rebuilds the
                                        // layout only if its message differs from the stored
                                        // linkage message.
                                        this._alarmLinkageFlg = true;
                                        this._alarmMsg = e.Message;
                                        // The group handler receives e, so it sets AlarmState and
                                        // starts the group on the first tab with the alarm message
                                        // and face mode. The group itself is looked up in the tree
                                        // of the ranked monitor's tab.
                                        mnuGroupToolStripMenuItem_Click(groupViewModel, e);
                                        liveTabItem[alarmMonitorNo].LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.AlarmLinkageNty(1);
                                        // アラーム連動メッセージを記憶
                                        AlarmLinkageDataManager.Instance.GrpAlarmMsg = this._alarmMsg;

                                        // After a linkage, only the alarming camera is remembered,
                                        // so a repeat of the same camera and message is
                                        // suppressed.
                                        alarmCameraIDList[alarmMonitorNo].Clear();
                                        alarmCameraIDList[alarmMonitorNo].Add(e.CameraId);
                                        alarmLinkageResult = true;
                                        // _alarmMsg only stages the message. It is cleared once
                                        // GrpAlarmMsg holds it.
                                        this._alarmMsg = "";
                                    }
                                }
                            }
                            // アラーム連動しなかった場合は、通常のアラームライブを行う
                            if (!alarmLinkageResult)
                            {
                                APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitor.CheckPossibleToAdd() AlarmLinkage Normal [_alarmLinkageFlg = " + _alarmLinkageFlg.ToString() + "]");
                                if (_alarmLinkageFlg)
                                {
                                    // アラーム連動表示を解除
                                    if ((liveTabItem[alarmMonitorNo] != null) && (liveTabItem[alarmMonitorNo].LiveTabItemContent.displayControl.LiveIP_Assist != null))
                                    {
                                        liveTabItem[alarmMonitorNo].LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.AreaImageNty(false);
                                        liveTabItem[alarmMonitorNo].LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.VideoOffNty(SvVideoOffNtyData.VideoOffType.Area, 0);
                                    }
                                    alarmCameraIDList[alarmMonitorNo].Clear();
                                    AlarmLinkageDataManager.Instance.GrpAlarmMsg = "";
                                    if ((liveTabItem[alarmMonitorNo] != null) && (liveTabItem[alarmMonitorNo].LiveTabItemContent.displayControl.LiveIP_Assist != null))
                                    {
                                        liveTabItem[alarmMonitorNo].LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.AlarmLinkageNty(0);
                                    }
                                }
                                // A normal alarm ends any active linkage. The linked view and its
                                // notices are cleared before the new tile is filled.
                                _alarmLinkageFlg = false;
                                if (alarmMonitorNo != _monitorNo)
                                {
                                    _renumberFlg = false;
                                }
                                // 表示中カメラの記録（同時表示画数を超えたら古いものから削除）
                                alarmCameraIDList[alarmMonitorNo].Add(camerId);
                                // Example with maxScreenCnt 4: after cameras 11, 12, 13 and 14, a
                                // fifth alarm from camera 15 drops 11, leaving 12, 13, 14 and 15.
                                // Camera 11 can then be shown again as a new alarm.
                                if (maxScreenCnt < alarmCameraIDList[alarmMonitorNo].Count)
                                {
                                    alarmCameraIDList[alarmMonitorNo].RemoveAt(0);
                                }
                                // LiveAlarmExecNty carries the layout mode derived from screenCnt,
                                // the tile chosen earlier, the equipment and camera to show, the
                                // message and the face mode. AreaImageNty(true) then restarts
                                // playback on that monitor.
                                if ((liveTabItem[alarmMonitorNo] != null) && (liveTabItem[alarmMonitorNo].LiveTabItemContent.displayControl.LiveIP_Assist != null))
                                {
                                    // アラームライブ実行通知
                                    liveTabItem[alarmMonitorNo].LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.LiveAlarmExecNty((int)ScreenCntToAreaMode(screenCnt), saImageSelectPositon, fmEquipmentID, camerId, e.Message, e.FMAlarmData != null ? e.FMAlarmData.Mode : 0);
                                    liveTabItem[alarmMonitorNo].LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.AreaImageNty(true);
                                }
                                // The chosen tile is stored, so the next alarm goes to the
                                // following area.
                                this._displayedLastAreaNo = this.iaSelectPositon;

                                // 以下アラーム表示ランクの再配列判定
                                bool rendifFlag = false;
                                if (alarmMonitorNo == _monitorNo)
                                {
                                    // The ranks rotate when this monitor's next tile wraps back to
                                    // 0, meaning its screen is full. Alarms sent to another
                                    // monitor rotate only when _renumberFlg is set.
                                    if (SpecifiedAramImageDisplayArea() == 0)
                                    {
                                        rendifFlag = true;
                                    }
                                }
                                else
                                {
                                    if (_renumberFlg)
                                    {
                                        rendifFlag = true;
                                    }
                                }
                                if (rendifFlag)
                                {
                                    // Ranking starts with the monitor after the alarmed one. For
                                    // example, with alarmMonitorNo 1, AutoLiveSwitchType 3 and all
                                    // tabs present, the ranks become [2,3,1,0].
                                    int rank = 1;
                                    int chkNo = alarmMonitorNo + 1;
                                    // 次のモニタから順にランクを振り直す
                                    for (int i = chkNo; i < chkNo + liveTabItem.Length; i++)
                                    {
                                        // The modulo wraps the index. With alarmMonitorNo 3, chkNo
                                        // is 4, so the indices visited are 0, 1, 2 and 3, and
                                        // monitor 0 ranks first.
                                        int res = i % (liveTabItem.Length);
                                        if ((liveTabItem[res] != null)
                                            && (res < _systemSettingModel.AutoLiveSwitchType || res < _systemSettingModel.AutoLivePlaySwitchType))
                                        {
                                            _alarmDispRankArray[res] = rank++;
                                        }
                                        else
                                        {
                                            _alarmDispRankArray[res] = 0;
                                        }
                                    }
                                }
                            }
                        }
                        // 最前面に持ってくる
                        Window tmpWindow = Window.GetWindow(_masterWindow.Live1TabItem);
                        // Window.GetWindow finds whichever window currently hosts the first live
                        // tab. The cast below decides how that window is treated.
                        MasterWindow masterWindow = null;
                        MahApps.Metro.Controls.MetroWindow metroWindow;
                        // The live tab can be hosted in the main window or in a child window. Only
                        // the main window has its alarm display position reset.
                        if (tmpWindow is MasterWindow)
                        {
                            metroWindow = tmpWindow as MasterWindow;
                            masterWindow = tmpWindow as MasterWindow;
                        }
                        else
                        {
                            metroWindow = tmpWindow as ChildWindow;
                        }
                        // 最小化していたら、通常表示に戻す
                        if (metroWindow.WindowState == WindowState.Minimized)
                        {
                            // A minimized host is set to Normal. A window that is already visible
                            // is only brought to the front.
                            metroWindow.WindowState = WindowState.Normal;
                            if (masterWindow != null)
                            {
                                masterWindow.AlarmEventControl.SetLocation(Controllers.AlarmEventControl.DisplayType.None);
                            }
                        }
                        else
                        {
                            // 前面に表示
                            metroWindow.Activate();
                        }
                        // 2012/02/28 失敗通報の対応 End

                        // ライブリサイズ  Start
                        if (this._prevMonitaState != this._monitaStateType)
                        {
                            // This runs only when this alarm changed the monitor state, for
                            // example from GroupState to AlarmState. If the window had been
                            // minimized, the refresh is delayed through tmrAlarmLiveRefreshWait,
                            // which resizes before refreshing. Otherwise the chosen monitor's
                            // areas are refreshed at once.
                            if (_defaultWindowState == WindowState.Minimized)
                            {
                                tmrAlarmLiveRefreshWait.Interval = 100;
                                tmrAlarmLiveRefreshWait.Enabled = true;
                            }
                            else
                            {
                                if ((liveTabItem[alarmMonitorNo] != null) && (liveTabItem[alarmMonitorNo].LiveTabItemContent.displayControl.LiveIP_Assist != null))
                                {
                                    liveTabItem[alarmMonitorNo].LiveTabItemContent.displayControl.LiveIP_Assist?.WcfCtl?.AreaRefleshNty(true);
                                }
                            }
                        }
                        // ライブリサイズ  End
                    }
                    // The End trace is written only when the handler passes every filter. Early
                    // returns and exceptions skip it.
                    APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitor.AlarmEventHandler() End");
                }
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.Error, "LiveMonitor.AlarmEventHandler() " + ex.Message);
            }
            // 2016/5/31 LiveIP差し替え Start
            finally
            {
                if ((_masterWindow.Live1TabItem != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.DataContext != null) && (_masterWindow.Live1TabItem.LiveTabItemContent.IsLiveIpCreated == true))
                {
                    // The null-conditional calls make this release do nothing when the tab's
                    // assist or its control is missing.
                    _masterWindow.Live1TabItem.LiveTabItemContent.LiveIPAssist?.WcfCtl?.EndExclusionCtlNty(ConstantManager.CallControls.Alarm);
                }
            }
            // 2016/5/31 LiveIP差し替え End
        }
        /// <summary>
        /// アラーム発生対象の機器・カメラが使用可能かチェックする
        /// </summary>
        /// <param name="equipmentId">機器ID</param>
        /// <param name="cameraId">カメラID</param>
        /// <returns>true:使用可能、false:使用不可</returns>
        private bool CheckUsableEquipmentAndCamera(int equipmentId, int cameraId)
        {
            // Both IDs must be present in the logged-on user's enabled camera partition. Otherwise
            // the alarm is handled no further than the screen-count setup.
            APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitor.CheckUsableEquipmentAndCamera()");
            // Both the equipment (list 0) and the camera (list 1) must be in the user's enabled
            // partition.
            if (PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(0, equipmentId)
                && PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, cameraId))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// アラーム対象カメラが既に表示中かチェックする
        /// </summary>
        /// <param name="equipmentId">機器ID</param>
        /// <param name="cameraId">カメラID</param>
        /// <param name="privacyCameraId">プライバシーガードのカメラID</param>
        /// <param name="alarmMessage">アラームメッセージ</param>
        /// <param name="mode">顔照合アラームのモード</param>
        /// <param name="subCameraID">表示対象カメラID</param>
        /// <returns>true:表示済み、false:未表示</returns>
        private bool CheckPossibleToAdd(int equipmentId, int cameraId, int privacyCameraId, string alarmMessage, int mode, int subCameraID)
        {
            // A true result means the alarm is a repeat of a camera already shown.
            // AlarmEventHandler negates it, first to decide whether to enter AlarmState and then
            // to decide whether to display.
            APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitor.CheckPossibleToAdd()");
            // アラーム連動対象かチェック
            int grpSeq = AlarmLinkageDataManager.Instance.GetGroupSeq(equipmentId, cameraId, privacyCameraId, alarmMessage, mode);
            // For a linked alarm whose group exists in the tree, a repeat needs both the same
            // camera and the same stored linkage message. If the group is not in the tree, the
            // displayed camera ID is compared.
            if (grpSeq != 0)
            {
                // Without the first live tab or its content, a linked alarm is never treated as a
                // repeat.
                if (_masterWindow.Live1TabItem != null && _masterWindow.Live1TabItem.LiveTabItemContent != null)
                {
                    if (_masterWindow.Live1TabItem.LiveTabItemContent.GetGroupTreeViewItem(_masterWindow.Live1TabItem.LiveTabItemContent.GroupTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>, grpSeq) != null)
                    {
                        for (int liveNo = 0; liveNo < liveTabItem.Length; liveNo++)
                        {
                            // All four monitors' lists are scanned, so a camera shown on any
                            // monitor counts as a repeat.
                            foreach (int camid in alarmCameraIDList[liveNo])
                            {
                                // 既に発生していたアラームと同じカメラ・同じ連動メッセージであること。
                                if (camid == cameraId && AlarmLinkageDataManager.Instance.GrpAlarmMsg == alarmMessage)
                                {
                                    APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitor.CheckPossibleToAdd() Disp = true");
                                    return true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A linked group that is missing from the tree falls back to the plain
                        // displayed-camera comparison.
                        for (int liveNo = 0; liveNo < liveTabItem.Length; liveNo++)
                        {
                            foreach (int camid in alarmCameraIDList[liveNo])
                            {
                                // 既に発生していたアラームと同じカメラであること。
                                if (camid == subCameraID)
                                {
                                    APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitor.CheckPossibleToAdd() Disp = true");
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            else if (!(_alarmLinkageFlg))
            {
                // With no linked group and no active linkage, the comparison uses the displayed
                // camera ID. While a linkage is active this branch is skipped and the result is
                // false, so any non-linked alarm is displayed.
                for (int liveNo = 0; liveNo < liveTabItem.Length; liveNo++)
                {
                    foreach (int camid in alarmCameraIDList[liveNo])
                    {
                        // 既に発生していたアラームと同じカメラであること。
                        if (camid == subCameraID)
                        {
                            APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitor.CheckPossibleToAdd() Disp = true");
                            return true;
                        }
                    }
                }
            }
            APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitor.CheckPossibleToAdd() Disp = false");
            // An empty set of lists, as right after construction or after a state reset, always
            // gives false here.
            return false;
        }
        /// <summary>
        /// カメラIDの重複チェック
        /// </summary>
        /// <param name="cameraId">カメラID</param>
        /// <returns>true or false (チェックするものがなければfalse)</returns>
        private bool CheckPossibleAllToAdd(int cameraId)
        {
            APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitor.CheckPossibleToAdd()");
            // This checks the list of every incoming alarm camera, not the per-monitor lists.
            foreach (int camid in alarmCameraAllIDList)
            {
                if (camid == cameraId)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// アラーム表示先エリアを特定する。
        /// </summary>
        /// <returns>アラーム表示先エリアNO</returns>
        private int SpecifiedAramImageDisplayArea()
        {
            // Picks the tile for the next alarm from iaAreaMode and _displayedLastAreaNo, the tile
            // filled last. A result of 0 means the layout has wrapped or has no later tile.
            APLog.Print("TRACE", APLog.LogLevel.Debug1, "LiveMonitor.SpecifiedAramImageDisplayArea()");
            int reArea = 0;
            // The mode is turned into a layout code, then into a panel count, then into the list
            // of area numbers the screen component uses for that count.
            int scrCnt = AreaModeToScreenCnt(iaAreaMode);
            // 100 is used as a marker for "no later area found". It works because area numbers
            // here stay below 100.
            int nextArea = 100;
            // 2016/05/12 多数同時表示項目追加対応  Start
            scrCnt = Gui.LiveMonitorIP.FromMain.ImageAreaUC.GetScreenCount(scrCnt, iaAreaMode);
            // 2016/05/12 多数同時表示項目追加対応  End
            int[] ary = _screenComponent.GetAreaNo(scrCnt);
            switch (iaAreaMode)
            {
                case AreaModeType.Normal:		// 1(シングル)
                    {
                        // A single screen always reuses area 0. On this monitor each new alarm
                        // therefore replaces the last one and, in AlarmEventHandler, triggers a
                        // rank rotation.
                        reArea = 0;
                        break;
                    }
                case AreaModeType.LeftDome:		// 4(左ドーム)
                case AreaModeType.RightDome:		// 4(右ドーム)
                case AreaModeType.LeftRightDome:		// 4(左ドーム・右ドーム)
                case AreaModeType.LeftRightDomeMix:		// 4(左ドーム・右ドーム・ＭＩＸ)
                case AreaModeType.LP2PlaneMulti4x4x2_T1:		// 6(多数同時表示)
                case AreaModeType.LP2PlaneMulti4x4x2_T2:		// 6(多数同時表示)
                case AreaModeType.LP2PlaneMulti4x4x2_T3:		// 6(多数同時表示)
                case AreaModeType.Nine:		// 9(分割)
                case AreaModeType.NineNoBlank:		// 9(分割)
                case AreaModeType.LeftPTZ3:	        // 8(左ＰＴＺ３)
                case AreaModeType.RightPTZ3:	        // 8(右ＰＴＺ３)
                case AreaModeType.Divide3_2x2:		// 3.2x2(分割)
                case AreaModeType.Ten:		// 10(分割)
                case AreaModeType.Thirteen:		// 13(分割)
                case AreaModeType.LeftPTZ2:		// 8(左ＰＴＺ２)
                case AreaModeType.RightPTZ2:		// 8(右ＰＴＺ２)
                case AreaModeType.Three:		// 3画面
                case AreaModeType.Four:             // 4画面
                case AreaModeType.Multi2:	// 6(オリジンPTZ６左右ＰＴＺ２)
                case AreaModeType.NormalP360_1_T2:	// 6(オリジンPTZ６左右ＰＴＺ３)
                case AreaModeType.OrgPtz5:		// オリジンPTZ５(空白欄常時非表示)
                case AreaModeType.OrgPtz6:		// オリジンPTZ６(空白欄常時非表示)
                case AreaModeType.PanoramaQuadMix:		// 7(左パノラマ)
                    {
                        // 前回表示エリアより後ろで最小のエリアを選択
                        for (int i = 0; i < ary.Length; i++)
                        {
                            // Example: area numbers [0, 1, 8, 9] with last area 1 give 8. With
                            // last area 9 no number is larger, nextArea stays 100 and the result
                            // falls back to 0.
                            if (ary[i] > _displayedLastAreaNo)
                            {
                                nextArea = Math.Min(nextArea, ary[i]);
                            }
                        }
                        if (nextArea != 100)
                        {
                            reArea = nextArea;
                        }

                        break;
                    }
                // Rows of eight hold four used areas each. A last area in a gap, such as 5,
                // matches no case and returns 0.
                case AreaModeType.Sixteen:		// 16(シングル)
                    {
                        // 0-3, 8-11, 16-19, 24-27
                        if (((0 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 2))
                            || ((8 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 10))
                            || ((16 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 18))
                            || ((24 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 26)))
                        {
                            reArea = _displayedLastAreaNo + 1;
                        }
                        // 3 -> 8
                        else if (_displayedLastAreaNo == 3)
                        {
                            reArea = 8;
                        }
                        // 11 -> 16
                        else if (_displayedLastAreaNo == 11)
                        {
                            reArea = 16;
                        }
                        // 19 -> 24
                        else if (_displayedLastAreaNo == 19)
                        {
                            reArea = 24;
                        }
                        // 27 -> 0
                        else if (_displayedLastAreaNo == 27)
                        {
                            reArea = 0;
                        }
                        break;
                    }
                // Same scheme with five used areas per row. Area 36 is the last one and wraps to
                // 0, and gap values such as 6 also give 0.
                case AreaModeType.TwentyFive:		// 25(シングル)
                    {
                        // 0-4, 8-12, 16-20, 24-28, 32-36
                        if (((0 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 3))
                            || ((8 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 11))
                            || ((16 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 19))
                            || ((24 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 27))
                            || ((32 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 35)))
                        {
                            reArea = _displayedLastAreaNo + 1;
                        }
                        // 4 -> 8
                        else if (_displayedLastAreaNo == 4)
                        {
                            reArea = 8;
                        }
                        // 12 -> 16
                        else if (_displayedLastAreaNo == 12)
                        {
                            reArea = 16;
                        }
                        // 20 -> 24
                        else if (_displayedLastAreaNo == 20)
                        {
                            reArea = 24;
                        }
                        // 28 -> 32
                        else if (_displayedLastAreaNo == 28)
                        {
                            reArea = 32;
                        }
                        // 36 -> 0
                        else if (_displayedLastAreaNo == 36)
                        {
                            reArea = 0;
                        }
                        break;
                    }
                // Six used areas per row. Area 45 is the last and wraps to 0, and 6 or 7 fall in
                // the gap and give 0.
                case AreaModeType.ThirtyThree:		// 36(シングル)
                    {
                        // 0-5, 8-13, 16-21, 24-29, 32-37, 40-45
                        if (((0 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 4))
                            || ((8 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 12))
                            || ((16 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 20))
                            || ((24 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 28))
                            || ((32 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 36))
                            || ((40 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 44)))
                        {
                            reArea = _displayedLastAreaNo + 1;
                        }
                        // 5 -> 8
                        else if (_displayedLastAreaNo == 5)
                        {
                            reArea = 8;
                        }
                        // 13 -> 16
                        else if (_displayedLastAreaNo == 13)
                        {
                            reArea = 16;
                        }
                        // 21 -> 24
                        else if (_displayedLastAreaNo == 21)
                        {
                            reArea = 24;
                        }
                        // 29 -> 32
                        else if (_displayedLastAreaNo == 29)
                        {
                            reArea = 32;
                        }
                        // 37 -> 40
                        else if (_displayedLastAreaNo == 37)
                        {
                            reArea = 40;
                        }
                        // 45 -> 0
                        else if (_displayedLastAreaNo == 45)
                        {
                            reArea = 0;
                        }
                        break;
                    }
                // Seven used areas per row, so only slot 7 of each row is a gap. Area 54 is the
                // last and wraps to 0.
                case AreaModeType.FourtyNine:		// 49(シングル)
                    {
                        // 0-6, 8-14, 16-22, 24-30, 32-38, 40-46, 48-54
                        if (((0 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 5))
                            || ((8 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 13))
                            || ((16 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 21))
                            || ((24 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 29))
                            || ((32 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 37))
                            || ((40 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 45))
                            || ((48 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 53)))
                        {
                            reArea = _displayedLastAreaNo + 1;
                        }
                        // 6 -> 8
                        else if (_displayedLastAreaNo == 6)
                        {
                            reArea = 8;
                        }
                        // 14 -> 16
                        else if (_displayedLastAreaNo == 14)
                        {
                            reArea = 16;
                        }
                        // 22 -> 24
                        else if (_displayedLastAreaNo == 22)
                        {
                            reArea = 24;
                        }
                        // 30 -> 32
                        else if (_displayedLastAreaNo == 30)
                        {
                            reArea = 32;
                        }
                        // 38 -> 40
                        else if (_displayedLastAreaNo == 38)
                        {
                            reArea = 40;
                        }
                        // 46 -> 48
                        else if (_displayedLastAreaNo == 46)
                        {
                            reArea = 48;
                        }
                        // 54 -> 0
                        else if (_displayedLastAreaNo == 54)
                        {
                            reArea = 0;
                        }
                        break;
                    }
                case AreaModeType.SixtyFour:		// 64(シングル)
                    {
                        // All 64 areas are numbered one after another, and 63 wraps to 0.
                        if ((0 <= _displayedLastAreaNo) && (_displayedLastAreaNo <= 62))
                        {
                            // Values above 63 match neither case and give 0.
                            reArea = _displayedLastAreaNo + 1;
                        }
                        // 63 -> 0
                        else if (_displayedLastAreaNo == 63)
                        {
                            reArea = 0;
                        }
                        break;
                    }
            }
            // Modes not listed in the switch return 0, the same as a wrap.
            return reArea;
        }
    }
}
