// ********************************************************************
//   名　　　称       ：LiveMonitorIP
//   モジュールＩＤ   ：LiveMonitorIP.cs
//   作　成　日       ：2014/05/12
//   使　用　言　語   ：C#
// ********************************************************************

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Resources;
    using System.Threading;
    using System.Timers;
    using System.Windows.Forms;
    using System.Reflection;
    using LogClient = Lorvolin.Bus.Asx.FW.APLogLib.APLog;

    /// <summary>
    /// ライブモニター画面コントロール
    /// </summary>
    public partial class LiveMainFormIP : Form
    {
        #region DECLARATION

        /// <summary>
        /// リソースマネージャー
        /// </summary>
        private ResourceManager LocRM = new ResourceManager(
            "Lorvolin.Bus.Asx.Gui.LiveMonitorIP.StringResources.LiveMonitorString", 
            typeof(LiveMainFormIP).Assembly);

        /// <summary>
        /// 日付フォーマッター
        /// </summary>
        private Lorvolin.Bus.Asx.FW.DateLib.AsDateFormatter _asDateformatter = new Lorvolin.Bus.Asx.FW.DateLib.AsDateFormatter(SettingData.Instance.DateFormat, SettingData.Instance.TimeNotation);

        /// <summary>
        /// シーケンス画像情報
        /// </summary>
        private Dictionary<int, Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.ImageInfo[]> SeqImageInfoDictionary = new Dictionary<int, Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.ImageInfo[]>();

        /// <summary>
        /// フィッシュアイ画面クローズカウント
        /// </summary>
        private int _fishEyeFormCloseCount = 3;

        /// <summary>
        /// 静止画エラーメッセージ（キャプション）
        /// </summary>
        private string _stillErrorMessageCaption = string.Empty;

        /// <summary>
        /// 静止画エラーメッセージ（本文）
        /// </summary>
        private string _stillErrorMessageText = string.Empty;

        /// <summary>
        /// IPプロセス再起動タイムアウト
        /// </summary>
        private int _ipRestartProcTimeout = 120000;

        /// <summary>
        /// ユーザー情報
        /// </summary>
        private Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.UserDataModel _userInfo = new Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.UserDataModel();

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Constructor
        /// Initialize all of components
        /// </summary>
        /// <param name="LiveMonitorIdx"></param>
        /// <param name="LiveMonitorIPIdx"></param>
        public LiveMainFormIP(int LiveMonitorIdx, int LiveMonitorIPIdx, string LiveMonitorUrl)
        {
            Instance = this;

            LogClient.Print(LogClient.LogType.TRACE, LogClient.LogLevel.DEBUG,
                "LiveMainFormIP" + ".LiveMainFormIP()");

            try
            {
                // The WCF control gets this form and the URL. An OutOfMemoryException ends the
                // whole process after logging. Any other exception is logged as FATAL with its
                // message only, is not rethrown, and construction goes on with the steps below.
                this._wcfCtl = new ServerWcfCtrl(this, LiveMonitorUrl);
                LogClient.Print(LogClient.LogType.TRACE, LogClient.LogLevel.DEBUG, 
                                "[WCF] call Open() " + LiveMonitorUrl);
            }
            catch (OutOfMemoryException ex)
            {
                //ﾒﾓﾘ不足ならメインを終了すれば大丈夫かも。
                LogClient.PrintEx(LogClient.LogType.TRACE, LogClient.LogLevel.FATAL,
                                "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                // The log client is closed before Environment.Exit, because Exit ends the process
                // at once and no later code in this constructor runs.
                LogClient.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                LogClient.Print(LogClient.LogType.TRACE, LogClient.LogLevel.FATAL,
                                "[WCF] " + ex.Message);
            }

            // PhaseZ拡張：オペユーザの制限情報を取得し、それぞれのマルチモニター数を設定する
            if (FW.Common.ConstantManager.OptionList.Contains(FW.Common.LicenceKeyManage.OptionFunction.MultiUser))
            {
                // $[サーバー構成向け改修]
                Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetUserInfo(FW.Account.PermissionController.Instance.LogOnUserInfo.UserSeq,
                                                                 ref _userInfo);

                // This only runs when the MultiUser option is licensed. Users whose AdminFlag is
                // anything other than 1 get their own monitor limits written into SettingData.
                // Administrators keep the limits already held there. Every later read of the
                // *MaxScreenNumber settings in this constructor sees the overwritten values,
                // including the static MaxScreenNumber choice and the port split further down.
                if (_userInfo.AdminFlag != 1)
                {
                    // 自動生成したSettingData.Settings.settingの書き換えにより、起動完了後はSettingData.Instance.〜を利用する
                    SettingData.Instance.OperationMaxScreenNumber = _userInfo.MaxMonitorInfo.OpeMonitorMax;
                    SettingData.Instance.LiveMaxScreenNumber = _userInfo.MaxMonitorInfo.LiveMonitorMax;
                    SettingData.Instance.Live1MaxScreenNumber = _userInfo.MaxMonitorInfo.Live1MonitorMax;
                    SettingData.Instance.Live2MaxScreenNumber = _userInfo.MaxMonitorInfo.Live2MonitorMax;
                    SettingData.Instance.Live3MaxScreenNumber = _userInfo.MaxMonitorInfo.Live3MonitorMax;
                }
            }

            // $[サーバー構成向け改修] 
            if (Lorvolin.Bus.Asx.Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetSystemSetting(ref _systemSettingModel) != 0)
            {
                // GetSystemSetting fills _systemSettingModel by ref. Any non-zero return aborts
                // construction with an exception, so the form is never created without system
                // settings.
                throw new Exception("ライブ専用モニタ起動：設定情報の取得に失敗しました");
            }
		
			// スマートアクティブ時は台数は１固定とする //20110720   
		    if (_systemSettingModel.AutoLivePlaySwitchType != (int)(Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.AutoPlaySwitchType.None))
            {
				// Any auto-live switch type other than None forces the auto-live screen count to
				// 1. This change is made only in the in-memory model read just above.
				_systemSettingModel.AutoLiveScreenCount = 1;
            }  
            // which screen called me?
            if ( LiveMonitorIdx == 10 || LiveMonitorIdx == 11 ) 
            {
				//IPサーバー対応
				Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.MaxScreenNumber = SettingData.Instance.OperationMaxScreenNumber;
            } 
            else
            
            {
                #region PROCESS
                switch (LiveMonitorIdx)
                        {

				//----- HDCI -----
                            case 0:
                                // MaxScreenNumber is set through the ImageAreaUC type name, so it
                                // is a static value and not a per-control one. Index 0 takes the
                                // Live limit, and 1 to 3 take the Live1 to Live3 limits. Any index
                                // other than 0 to 3, 10 and 11 leaves it as it was.
                                Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.MaxScreenNumber = SettingData.Instance.LiveMaxScreenNumber;
							break;
                            case 1:
                                Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.MaxScreenNumber = SettingData.Instance.Live1MaxScreenNumber;
							break;
                            case 2:
				                Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.MaxScreenNumber = SettingData.Instance.Live2MaxScreenNumber;
							break;
                            case 3:
				                Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.MaxScreenNumber = SettingData.Instance.Live3MaxScreenNumber;
							break;
                            default:
                            break;
				//----- HDCI -----
			                }
                #endregion
            }

            // Both indices are stored before InitializeComponent. Later steps read them, such as
            // the context-menu choice, the face-detection gate and the audio and port settings.
            _LiveMonitorIdx = LiveMonitorIdx;
            _LiveMonitorIPIdx = LiveMonitorIPIdx;
            // The form name gets the suffix "<LiveMonitorIdx>-<LiveMonitorIPIdx>", written in
            // plain decimal. For example, indices 1 and 2 append "1-2".
            this.Name += _LiveMonitorIdx.ToString("d");
            this.Name += "-";
            this.Name += _LiveMonitorIPIdx.ToString("d");
            _GroupListItems = new Collection<GroupListMenuItem>();

            // InitializeComponent must come before any use of uiaImageArea or the menu items
            // below, because those controls are created here. The MouseWheel handler is attached
            // in code right after creation.
            InitializeComponent();
            uiaImageArea.MouseWheel += uiaImageArea_AreaMouseWheel;

            //set contextMenuStrip
            if (_LiveMonitorIdx == 10) // live screen
            {
                // Index 10 uses cmnImageArea, which holds the face-detection and particular-person
                // items set up below. Index 11 uses mnuPopUp, and every other index uses
                // mnuLiveMainPopUp.
                uiaImageArea.ContextMenuStrip = this.cmnImageArea;
            }
            else if (_LiveMonitorIdx == 11)
            {
                uiaImageArea.ContextMenuStrip = this.mnuPopUp;
            }
            else
            {
                uiaImageArea.ContextMenuStrip = this.mnuLiveMainPopUp;
            }

            #region PROCESS
            // Indices 0 to 3 map to Live and OperationMode1 to 3. Index 10 maps to LiveMonitor and
            // 11 to PlayBackMonitor. Every other value, including negatives and 4 to 9, falls
            // through to MasterMonitor.
            if (LiveMonitorIdx >= 0 && LiveMonitorIdx <= 3)
            {
                switch (LiveMonitorIdx)
                {
                    case 0:
                        //----live mode
                        uiaImageArea.Monitor = (Logic.AsDB.AsLogicMain.AppType)Logic.AsDB.AsLogicMain.AppType.Live;
                        break;

                    case 1:
                        //----operation mode1
                        uiaImageArea.Monitor = (Logic.AsDB.AsLogicMain.AppType)Logic.AsDB.AsLogicMain.AppType.OperationMode1;
                        break;

                    case 2:
                        //----operation mode2
                        uiaImageArea.Monitor = (Logic.AsDB.AsLogicMain.AppType)Logic.AsDB.AsLogicMain.AppType.OperationMode2;
                        break;

                    case 3:
                        //----operation mode3
                        uiaImageArea.Monitor = (Logic.AsDB.AsLogicMain.AppType)Logic.AsDB.AsLogicMain.AppType.OperationMode3;
                        break;

                }
            }
            else if (LiveMonitorIdx == 10)
            {
                //----LiveMonitor
                uiaImageArea.Monitor = (Logic.AsDB.AsLogicMain.AppType)Logic.AsDB.AsLogicMain.AppType.LiveMonitor;
            }
            else if (LiveMonitorIdx == 11)
            {
                //----PlayBack Monitor
                uiaImageArea.Monitor = (Logic.AsDB.AsLogicMain.AppType)Logic.AsDB.AsLogicMain.AppType.PlayBackMonitor;
            }
            else
            {
                //----MasterMonitor
                uiaImageArea.Monitor = (Logic.AsDB.AsLogicMain.AppType)Logic.AsDB.AsLogicMain.AppType.MasterMonitor;
            }
            #endregion

			//20120112 Added shared mem	
            #region PROCESS
            string shareMemMutexName = "";    			
            // Each known index gets its own shared-memory name and a matching mutex name. Indices
            // other than 0 to 3, 10 and 11 are not handled by this switch.
            switch (LiveMonitorIdx) {
                case 0: //----live mode
                    m_memName = FW.Common.SharedMemoryName.Live;
                    shareMemMutexName = "LiveSharedMemMutex";
                    break;

                case 1: //----operation mode1
                    m_memName = FW.Common.SharedMemoryName.Live1;
                    shareMemMutexName = "Live1SharedMemMutex";
                    break;

                case 2: //----operation mode2
                    m_memName = FW.Common.SharedMemoryName.Live2;
                    shareMemMutexName = "Live2SharedMemMutex";
                    break;

                case 3: //----operation mode3
                    m_memName = FW.Common.SharedMemoryName.Live3;
                    shareMemMutexName = "Live3SharedMemMutex";
                    break;

                case 10: //----master live mode
                    m_memName = FW.Common.SharedMemoryName.Main;
                    shareMemMutexName = "MainSharedMemMutex";
                    break;
                
                case 11: //----full screen mode
                    m_memName = FW.Common.SharedMemoryName.Full;
                    shareMemMutexName = "FullSharedMemMutex";
                    break;
            }
            #endregion

            // A named Windows mutex is shared system-wide. Every process built with the same
            // LiveMonitorIdx opens the same mutex, so their access to that shared-memory block is
            // serialised. The mutex is created without initial ownership, so this process holds
            // nothing until it waits on it.
            m_shareMemMutex = new System.Threading.Mutex(false, shareMemMutexName);                
            
            uiaImageArea.ShareMemName = m_memName;
            uiaImageArea.ShareMemMutex = m_shareMemMutex;
            // ProcNo is the IP index, which tells apart several processes that share the same
            // memory name.
            uiaImageArea.ProcNo = _LiveMonitorIPIdx;
            // Unlike the per-index mutex, this name is the same for every instance. It is handed
            // to the ErrorEventManager singleton so that all processes serialise their notice
            // events on it.
            m_NoticeEventMutex = new System.Threading.Mutex(false, "NoticeEventMutex");
            Logic.Equipments.Common.ErrorEventManager.Instance.NoticeEventMutex = m_NoticeEventMutex;
			
            //アプリケーション間のデータ連携は共用メモリを使用できず、XMLファイルで連携を行っています。
            if (CheckXMLIntDataExist("IPRestartProcTimeout") == true) _ipRestartProcTimeout = FW.Common.ConstantManager.Instance.GetAsInt("IPRestartProcTimeout");
            uiaImageArea.Sequence = false;

            // The display options are copied once from SettingData into the image area. Later
            // changes to SettingData are not seen by the control unless they are copied again.
            uiaImageArea.DateFormat = SettingData.Instance.DateFormat;
            uiaImageArea.TimeNotation = SettingData.Instance.TimeNotation;
			uiaImageArea.ImageDisplayMethod = (int)SettingData.Instance.ImageDisplayMethod;
			uiaImageArea.SmoothFastPlayModeReg = (int)SettingData.Instance.SmoothFastPlayModeReg;
			uiaImageArea.SmoothFastPlaySkipModeReg = (int)SettingData.Instance.SmoothFastPlaySkipModeReg;
            uiaImageArea.DotByDot = SettingData.Instance.DotbyDot;
            uiaImageArea.SmoothView = SettingData.Instance.SmoothView;
            uiaImageArea.HalfTone = SettingData.Instance.HalfTone;
            uiaImageArea.Fullrange = SettingData.Instance.Fullrange;
            uiaImageArea.Drawmode = SettingData.Instance.Drawmode;
            uiaImageArea.MicVolume = SettingData.Instance.MicVolume;
            uiaImageArea.ElZoomNoPermissionCheck = SettingData.Instance.ElZoomNoPermissionCheck;

            // 魚眼機能表示切替
            uiaImageArea.UseDisplaySize = this._doubleWindowMode;
            // 魚眼機能動作環境切替
            SetFishEyeData(LiveMonitorIdx);

            // OFFICE DL 装置で顔検知を行っている場合のみ顔画像抽出機能の有効化
            // Phase1拡張
            if ((FW.Common.ConstantManager.OptionList.Contains(FW.Common.LicenceKeyManage.OptionFunction.FaceDetection)) &&
                 (FW.Account.PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_FACEOPERATION)) &&
                 (_LiveMonitorIdx == 10))
            {
                // This branch runs only when all three hold: face detection is licensed, the user
                // has the face-operation permission, and the index is 10. The face items are made
                // visible but disabled at start.
                cmnImageAreaSep1.Visible = true;
                cmnFaceImageSelect.Visible = true;
                cmnFaceImageSelect.Enabled = false;
                cmnFaceSearchSetFilter1.Visible = true;
                cmnFaceSearchSetFilter1.Enabled = false;
                cmnFaceSearchSetFilter2.Visible = true;
                cmnFaceSearchSetFilter2.Enabled = false;

                // Phase1拡張 特定人物を探す
                this._particularPersonServerFlag = CheckParticularPersonServer();

                // The particular-person items need both the server check result, stored in
                // _particularPersonServerFlag for later use, and a separate search permission.
                // Otherwise they are hidden even though the face items are shown.
                if ((_particularPersonServerFlag == true) &&
                    (FW.Account.PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_PARTICULAR_PERSON_SEARCH)))
                {
                    cmnParticularPersonQuickSearch.Visible = true; // 表示制御はここで行う
                    cmnParticularPersonQuickSearch.Enabled = false;
                    cmnParticularPersonSetFilter1.Visible = true;
                    cmnParticularPersonSetFilter1.Enabled = false;
                    cmnParticularPersonSetFilter2.Visible = true;
                    cmnParticularPersonSetFilter2.Enabled = false;
                }
                else
                {
                    cmnParticularPersonQuickSearch.Visible = false;
                    cmnParticularPersonSetFilter1.Visible = false;
                    cmnParticularPersonSetFilter2.Visible = false;
                }

                // FaceDetectInitialize is called only inside this branch, so the other indices
                // never set up face detection in the image area.
                cmnImageAreaSep2.Visible = true;

                // 顔検知
                uiaImageArea.FaceDetectInitialize();
            }
            else
            {
                // Live/Operationの右クリック表示機能で、顔検知関連を表示しない。
                cmnImageAreaSep1.Visible = false;

                // Live/Operationの右クリック表示機能
                cmnFaceImageSelect.Visible = false;


                // Playbackの右クリック表示機能で、顔検知関連を表示しない。
                cmnParticularPersonQuickSearch.Visible = false;
                // Live/Operationの右クリック表示機能
                cmnParticularPersonSetFilter1.Visible = false;
                // For every case except index 10 with license and permission, all face and
                // particular-person entries and both separators are hidden.
                cmnParticularPersonSetFilter2.Visible = false;
                
                // Live/Operationの右クリック表示機能
                cmnFaceSearchSetFilter1.Visible = false;
                cmnFaceSearchSetFilter2.Visible = false;

                // Live/Playbackの右クリック表示機能で、顔検知設定を表示しない。
                cmnImageAreaSep2.Visible = false;
            }
            // Visibility enhancement, 4-point PTZ frame drawing and the monitor state reset run
            // for every index, whatever the face-detection outcome.
            uiaImageArea.VisibilityEnhancementInitialize();

            // 4点指定PTZ操作初期化処理
            uiaImageArea.Draw4PtzFrameTimerInitialize();

            ChageMonitaState(MonitaStateType.NothingState);

            // _liveMaxScreenNumber is separate from the static MaxScreenNumber set earlier.
            // Indices 1 to 3 take their own limits, and every other index, including 0, takes
            // LiveMaxScreenNumber. The block below then overrides this for 10 and 11.
            switch (LiveMonitorIdx)
		    {   
                //call from monitor2(playback) option mode1
			    case 1:
				    _liveMaxScreenNumber = SettingData.Instance.Live1MaxScreenNumber;
                    break;
                //call from monitor3(playback) option mode2
			    case 2:
                    _liveMaxScreenNumber = SettingData.Instance.Live2MaxScreenNumber;
                    break;
                //call from monitor4(playback) option mode3
			    case 3:
                    _liveMaxScreenNumber = SettingData.Instance.Live3MaxScreenNumber;
                    break;
                default:
                    _liveMaxScreenNumber = SettingData.Instance.LiveMaxScreenNumber;
                    break;
		    }  

            // I'm master or main screen i have 64 channel
			if( _LiveMonitorIdx == 10 || _LiveMonitorIdx == 11 )
			{
				// Indices 10 and 11 always get 64, whatever the configured limits are.
				_liveMaxScreenNumber = 64;
				
				// Frame selection is turned on only for the first IP process, index 0, of the live
				// monitor, index 10.
				if( _LiveMonitorIPIdx == 0 && _LiveMonitorIdx == 10 )
				{
					uiaImageArea.SelectFrame = true;
					LogClient.Print(LogClient.LogType.TRACE, LogClient.LogLevel.DEBUG, 
                    "LiveMainFormIP" + ".LiveMainFormIP(selectframe=true)");
				}
			}
			// ReadMaintenanceData must run before MaintenanceData.Instance is read for the AVMD
			// frame and trace flags and the installation-method check below, or those reads would
			// not reflect this index.
			MaintenanceData.Instance.ReadMaintenanceData(LiveMonitorIdx);
            #region メモリー解放
            // A System.Timers.Timer raises Elapsed on a thread-pool thread and not on the UI
            // thread. _releaseMemorytimer_Elapsed therefore runs concurrently with the form's own
            // event handling.
            this._releaseMemorytimer = new System.Timers.Timer();
            _releaseMemorytimer.Elapsed += new ElapsedEventHandler(_releaseMemorytimer_Elapsed);       
            //10分おき実行
            _releaseMemorytimer.Interval = 600000;
            _releaseMemorytimer.Start();
            #endregion

            //★☆★追加 AVMD ver2.0.0.0
            uiaImageArea.AvmdAreaMode = FW.Common.ConstantManager.Instance.GetAsInt("Operation_AvmdAreaMode");

            if( _LiveMonitorIdx == 10 || _LiveMonitorIdx == 11 )
            {
                #region PROCESS
                // Indices 10 and 11 take the Ope* maintenance flags and leave the AVMD menu check
                // marks untouched. All other indices take the Live* flags and sync the menus
                // below.
                uiaImageArea.AvmdFrameValid = MaintenanceData.Instance.OpeFrameDisplay;
                uiaImageArea.TraceLineValid = MaintenanceData.Instance.OpeTraceDisplay;
                #endregion
            }
            else
            {
                #region PROCESS
                //★☆★追加 AVMD ver2.0.0.0
                uiaImageArea.AvmdFrameValid = MaintenanceData.Instance.LiveFrameDisplay;
                uiaImageArea.TraceLineValid = MaintenanceData.Instance.LiveTraceDisplay;

                // フレーム繰り返し表示表示切替
                _firstAvmdFrame = true;
                // Both _first* flags are true only while the menu Checked properties below are
                // being set, and they are cleared again after that. Code that runs during those
                // assignments can tell initialisation apart from a user change.
                _firstAvmdTraceLine = true;

                // The three cases map the flag to the menus: 1 checks only mnuAvmdFrame, 2 checks
                // only mnuAvmdFrame2, and any other value clears both. At most one of the two is
                // ever checked.
                if( uiaImageArea.AvmdFrameValid == 1 )
                {
                    //Live
                    this.mnuAvmdFrame.Checked = true;
                    //Live
                    this.mnuAvmdFrame2.Checked = false;
                    LogClient.PrintEx("AVMD情報変更",LogClient.LogLevel.DEBUG,
                        "mnuAvmdFrame = " + this.mnuAvmdFrame.Checked.ToString());
                    LogClient.PrintEx("AVMD情報変更",LogClient.LogLevel.DEBUG,
                        "mnuAvmdFrame2 = " + this.mnuAvmdFrame2.Checked.ToString());
                }
                else if(uiaImageArea.AvmdFrameValid == 2)
                {
                    //Live
                    this.mnuAvmdFrame.Checked = false;
                    //Live
                    this.mnuAvmdFrame2.Checked = true;
                    LogClient.PrintEx("AVMD情報変更",LogClient.LogLevel.DEBUG,
                        "mnuAvmdFrame = " + this.mnuAvmdFrame.Checked.ToString());
                    LogClient.PrintEx("AVMD情報変更",LogClient.LogLevel.DEBUG,
                        "mnuAvmdFrame2 = " + this.mnuAvmdFrame2.Checked.ToString());
                }
                else
                {
                    //Live
                    this.mnuAvmdFrame.Checked = false;
                    //Live
                    this.mnuAvmdFrame2.Checked = false;
                    LogClient.PrintEx("AVMD情報変更",LogClient.LogLevel.DEBUG,
                        "mnuAvmdFrame = " + this.mnuAvmdFrame.Checked.ToString());
                    LogClient.PrintEx("AVMD情報変更",LogClient.LogLevel.DEBUG,
                        "mnuAvmdFrame2 = " + this.mnuAvmdFrame2.Checked.ToString());
                }

                // トレース表示表示切替
                if( uiaImageArea.TraceLineValid == 1 )
                {
                    //Live
                    this.mnuAvmdTraceLine.Checked = true;
                }
                else
                {
                    //Live
                    this.mnuAvmdTraceLine.Checked = false;
                }

                // The flags are lowered only after all AVMD menu states have been set.
                _firstAvmdFrame = false;
                _firstAvmdTraceLine = false;
                #endregion
            }
            
            // 物体検出枠表示・物体トレース表示 共通化
            uiaImageArea.AvmdAreaMode = FW.Common.ConstantManager.Instance.GetAsInt("LiveMonitor_AvmdAreaMode");
            // The AvmdAreaMode assignment just above replaces the Operation_AvmdAreaMode value set
            // earlier. For every index, the image area ends with the LiveMonitor_AvmdAreaMode
            // setting.
            uiaImageArea.AvmdFrameColorBefore = FW.Common.ConstantManager.Instance.GetAsInt("AvmdFrameColorBefore");
            uiaImageArea.AvmdFrameColorAfter = FW.Common.ConstantManager.Instance.GetAsInt("AvmdFrameColorAfter");
            uiaImageArea.AvmdFrameSize = FW.Common.ConstantManager.Instance.GetAsInt("AvmdFrameSize");
            uiaImageArea.AvmdTraceLineColor = FW.Common.ConstantManager.Instance.GetAsInt("AvmdTraceLineColor");
            // Integer division drops the remainder. For example, a configured 5500 becomes 5.
            uiaImageArea.TraceLineTime = (FW.Common.ConstantManager.Instance.GetAsInt("AvmdTraceLineTime") / 1000);
            uiaImageArea.AvmdTraceLineSize = FW.Common.ConstantManager.Instance.GetAsInt("AvmdTraceLineSize");

            #region PROCESS
            // IDを文字列で使用
            if (FW.Common.ConstantManager.Instance.GetAsInt("AvmdFrameCategory") == 1)
            {
                // 【外】
            if (FW.Common.ConstantManager.Instance.GetAsInt("AvmdFrameId") == 1)
            {
                // 外1
                uiaImageArea.AvmdFrameConfigIdCategory = 0;
            }
            else
            {
                // 外2
                uiaImageArea.AvmdFrameConfigIdCategory = 1;
            }
            }
            else
            {
                // 【内】
            if (FW.Common.ConstantManager.Instance.GetAsInt("AvmdFrameId") == 1)
            {
                // 内1
                uiaImageArea.AvmdFrameConfigIdCategory = 2;
            }
            else
            {
                // 内2
                uiaImageArea.AvmdFrameConfigIdCategory = 3;
            }
            }
            #endregion

            // 混雑度枠表示
            try
            {
                // Each congestion key is read in its own try block, so a failure on one key falls
                // back to that key's fixed default while the others are still read normally. The
                // failure is logged only at DEBUG level.
                uiaImageArea.CongestOutsideFrameColor = FW.Common.ConstantManager.Instance.GetAsInt("CongestOutsideFrameColor");
            }
            catch (Exception ex)
            {
                LogClient.PrintEx("LiveMainFormIP", LogClient.LogLevel.DEBUG, 
                "CongestOutsideFrameColor ex=" + ex.ToString());

                // 黄色
                uiaImageArea.CongestOutsideFrameColor = 16776960;
            }

            try
            {
                uiaImageArea.CongestInsideFrameColor = FW.Common.ConstantManager.Instance.GetAsInt("CongestInsideFrameColor");
            }
            catch (Exception ex)
            {
                LogClient.PrintEx("LiveMainFormIP", LogClient.LogLevel.DEBUG, 
                "CongestInsideFrameColor ex=" + ex.ToString());

                // 赤
                uiaImageArea.CongestInsideFrameColor = 16711680;
            }

            try
            {
                uiaImageArea.CongestConfirmFrameColor = FW.Common.ConstantManager.Instance.GetAsInt("CongestConfirmFrameColor");
            }
            catch (Exception ex)
            {
                LogClient.PrintEx("LiveMainFormIP", LogClient.LogLevel.DEBUG, 
                "CongestConfirmFrameColor ex=" + ex.ToString());

                // 青
                uiaImageArea.CongestConfirmFrameColor = 255;
            }

            try
            {
                uiaImageArea.CongestFrameSize = FW.Common.ConstantManager.Instance.GetAsInt("CongestFrameSize");
            }
            catch (Exception ex)
            {
                LogClient.PrintEx("LiveMainFormIP", LogClient.LogLevel.DEBUG, 
                "CongestFrameSize ex=" + ex.ToString());

                // A frame size of 3 is used whenever the CongestFrameSize key cannot be read.
                uiaImageArea.CongestFrameSize = 3;
            }

            // DemoVersion
            if (FW.Common.ConstantManager.Edition == FW.Common.ConstantManager.EditionType.DemoVersion)
            {
                if (FW.Common.ConstantManager.Instance.CheckKey("DemoLicenceLogoVisible") == false || FW.Common.ConstantManager.Instance.GetAsInt("DemoLicenceLogoVisible") == 1)
                {

                // The demo suffix is appended when the key is absent or set to 1. Any other value
                // of a present key leaves the title unchanged.
                this.Text = this.Text + " [90 days demo version]";
                }
            }

            mnuMenuPanel.CheckedChanged -= mnuMenuPanel_CheckedChanged;
            mnuMenuPanel.Checked = false;
            // The handler is detached while Checked is set to false and then reattached. This
            // keeps mnuMenuPanel_CheckedChanged from running for this initial state, while later
            // user changes still reach it.
            mnuMenuPanel.CheckedChanged += mnuMenuPanel_CheckedChanged;

            // $[SUPERDYNAMIC DL装置向け改修]
            // 顔検知枠表示状態を取得し、メニューに反映する
            this.SetFaceFrame();

            // 早朝深夜での録画運用に対応
            this.SetEvMode();


            //MPEG4ポート番号割り振り処理追加Phaze3.5拡張
            System.Double m_total;
            System.Double m_min;
            System.Double m_max;
            System.Double FHD_OpeCount;
            System.Double FHD_LiveCount;
            System.Double FHD_Live1Count;
            System.Double FHD_Live2Count;
            System.Double FHD_Live3Count;
            int m_min_int;
            int OP_max;
            int OP_min;
            int Live_max;
            int Live_min;
            int Live1_max;
            int Live1_min;
            int Live2_max;
            int Live2_min;
            int Live3_max;
            int RV_max_int;
            int RV_min;
            int RV_max;
            bool Mostly_overlap_Flag;

            // The MPEG4 port range from MinValue to MaxValue is split into five consecutive
            // blocks: operation, Live, Live1, Live2 and Live3. Each block is sized in proportion
            // to its maximum screen count. The arithmetic is done in double so the proportions are
            // not cut off before the final cast.
            m_total = FW.Common.ConstantManager.Instance.GetAsInt("MPEG4Port_MaxValue");
            m_min = FW.Common.ConstantManager.Instance.GetAsInt("MPEG4Port_MinValue");
            m_max = m_total - m_min;
            FHD_OpeCount = SettingData.Instance.OperationMaxScreenNumber;
            FHD_LiveCount = SettingData.Instance.LiveMaxScreenNumber;
            FHD_Live1Count = SettingData.Instance.Live1MaxScreenNumber;
            FHD_Live2Count = SettingData.Instance.Live2MaxScreenNumber;
            FHD_Live3Count = SettingData.Instance.Live3MaxScreenNumber;
            // A screen count of exactly 1 is weighted as 4 in the split, so single-screen monitors
            // still get a block four times as large as a count of 1 would give.
            if (FHD_OpeCount == 1)
            {
                FHD_OpeCount = 4;
            }
            if (FHD_LiveCount == 1)
            {
                FHD_LiveCount = 4;
            }
            if (FHD_Live1Count == 1)
            {
                FHD_Live1Count = 4;
            }
            if (FHD_Live2Count == 1)
            {
                FHD_Live2Count = 4;
            }
            if (FHD_Live3Count == 1)
            {
                FHD_Live3Count = 4;
            }

            m_min_int = (int)m_min;
            // Example with MinValue 10000, MaxValue 20000 and all five counts 16: m_max is 10000
            // and each share is 10000*16/80 = 2000. OP_max becomes 12000, stays even, then drops
            // to 11998.
            OP_max = (int)(m_min_int + m_max * FHD_OpeCount / (FHD_OpeCount + FHD_LiveCount + FHD_Live1Count + FHD_Live2Count + FHD_Live3Count));
            // Each boundary is rounded down to an even number, and 2 is then subtracted. This
            // leaves each block ending one even port short of where the next block starts.
            if (OP_max % 2 == 1)
            {
                OP_max--;
            }
            OP_max = OP_max - 2;
            // OP_min is the start of the block after the operation block, and so it is the Live
            // block's lower bound. In the example it is 12000.
            OP_min = OP_max + 2;
            // In the example, Live_max = 12000 + 2000 = 14000, which is already even, so it
            // becomes 13998.
            Live_max = (int)(OP_min + m_max * FHD_LiveCount / (FHD_OpeCount + FHD_LiveCount + FHD_Live1Count + FHD_Live2Count + FHD_Live3Count));
            if (Live_max % 2 == 1)
            {
                Live_max--;
            }
            Live_max = Live_max - 2;

            // With a Live count of 0, the Live block collapses onto the operation block. Live_max
            // equals OP_max and OP_min is reset to MinValue, so index 0 would get the operation
            // range.
            if (FHD_LiveCount == 0)
            {
                OP_min = m_min_int;
                Live_max = OP_max;
            }

            // The Live1 and Live2 blocks follow the same pattern. In the example they give 14000
            // to 15998 and 16000 to 17998, and a zero count again collapses each block onto the
            // one before it.
            Live_min = Live_max + 2;
            Live1_max = (int)(Live_min + m_max * FHD_Live1Count / (FHD_OpeCount + FHD_LiveCount + FHD_Live1Count + FHD_Live2Count + FHD_Live3Count));
            if (Live1_max % 2 == 1)
            {
                Live1_max--;
            }
            Live1_max = Live1_max - 2;

            if (FHD_Live1Count == 0)
            {
                Live_min = OP_min;
                Live1_max = Live_max;
            }

            Live1_min = Live1_max + 2;
            Live2_max = (int)(Live1_min + m_max * FHD_Live2Count / (FHD_OpeCount + FHD_LiveCount + FHD_Live1Count + FHD_Live2Count + FHD_Live3Count));
            if (Live2_max % 2 == 1)
            {
                Live2_max--;
            }
            Live2_max = Live2_max - 2;

            if (FHD_Live2Count == 0)
            {
                Live1_min = Live_min;
                Live2_max = Live1_max;
            }

            Live2_min = Live2_max + 2;
            // The Live3 block always ends at MaxValue minus 2, so it takes up any remainder left
            // by the rounding. In the example it is 18000 to 19998.
            Live3_max = (int)(m_total) - 2;
            RV_min = 0;
            RV_max = 0;
            Mostly_overlap_Flag = false;

            // Indices 0 to 3 take their own block. Any other index, including 10 and 11, takes the
            // operation block from MinValue to OP_max, which is 10000 to 11998 in the example. A
            // count above 16 marks the block for further splitting.
            switch (LiveMonitorIdx)
            {
                case 0:
                    RV_min = OP_min;
                    RV_max = Live_max;
                    if (FHD_LiveCount > 16)
                    {
                        Mostly_overlap_Flag = true;
                    }
                    break;
                case 1:
                    RV_min = Live_min;
                    RV_max = Live1_max;
                    if (FHD_Live1Count > 16)
                    {
                        Mostly_overlap_Flag = true;
                    }
                    break;
                case 2:
                    RV_min = Live1_min;
                    RV_max = Live2_max;
                    if (FHD_Live2Count > 16)
                    {
                        Mostly_overlap_Flag = true;
                    }
                    break;
                case 3:
                    RV_min = Live2_min;
                    RV_max = Live3_max;
                    if (FHD_Live3Count > 16)
                    {
                        Mostly_overlap_Flag = true;
                    }
                    break;
                default:
                    RV_min = m_min_int;
                    RV_max = OP_max;
                    if (FHD_OpeCount > 16)
                    {
                        Mostly_overlap_Flag = true;
                    }
                    break;
            }

            if (Mostly_overlap_Flag == true)
            {
                // When splitting, the block is divided into four even-sized quarters, one for each
                // IP process. For example, 12000 to 13998 gives (1998)/4 = 499, which becomes 498.
                // IP index 0 gets 12000 to 12496, 1 gets 12498 to 12994, 2 gets 12996 to 13492,
                // and 3 gets 13494 to 13998.
                RV_max_int = (RV_max - RV_min) / 4;
                int RV_Temp_min = RV_min;
                if (RV_max_int % 2 == 1)
                {
                    RV_max_int--;
                }
                // IP index 3 keeps the original upper bound, so it also gets the remainder of the
                // division. Any IP index outside 0 to 3 keeps the whole block unchanged.
                switch (_LiveMonitorIPIdx)
                {
                    case 0:
                        RV_max = RV_Temp_min + RV_max_int - 2;
                        break;
                    case 1:
                        RV_min = RV_Temp_min + RV_max_int;
                        RV_max = RV_Temp_min + RV_max_int * 2 - 2;
                        break;
                    case 2:
                        RV_min = RV_Temp_min + RV_max_int * 2;
                        RV_max = RV_Temp_min + RV_max_int * 3 - 2;
                        break;
                    case 3:
                        RV_min = RV_Temp_min + RV_max_int * 3;
                        break;
                }
            }

            // The computed bounds are handed to RandomUdpPort, so the UDP ports used by this
            // process come from its own slice of the range.
            Lorvolin.Bus.Asx.Logic.Equipments.Common.RandomUdpPort.setPortDuration(RV_min, RV_max);

            // The marker area mode and the marker sizes for the 1, 4, 6, 9 and 16 screen layouts
            // are read straight from ConstantManager. They are not wrapped in try blocks like the
            // congestion keys.
            uiaImageArea.MarkerModeArea = FW.Common.ConstantManager.Instance.GetAsInt("MarkerModeArea");
            uiaImageArea.MarkerSize1 = FW.Common.ConstantManager.Instance.GetAsInt("MarkerSize_1");
            uiaImageArea.MarkerSize4 = FW.Common.ConstantManager.Instance.GetAsInt("MarkerSize_4");
            uiaImageArea.MarkerSize6 = FW.Common.ConstantManager.Instance.GetAsInt("MarkerSize_6");
            uiaImageArea.MarkerSize9 = FW.Common.ConstantManager.Instance.GetAsInt("MarkerSize_9");
            uiaImageArea.MarkerSize16 = FW.Common.ConstantManager.Instance.GetAsInt("MarkerSize_16");

            // Only IP index 0 leaves AudioAreaStop unset. Every other IP process for the same
            // monitor has it set to 1.
            if (this._LiveMonitorIPIdx != 0) {
                uiaImageArea.AudioAreaStop = 1;
            }
            // 早朝深夜での録画運用に対応
            uiaImageArea.LiveMonitorIdx = LiveMonitorIdx;

            // クロッピングのパネルがアクティブになるイベントを管理者に伝達する
            Logic.Equipments.Common.CroppingComponent.Instance.ClickEvent = SetPopupBringToFront;

            #region PROCESS
            //ダブルウインドウ時のコンテキストメニューのフォント座標指定用スケール
            if (this._doubleWindowMode == 1)
            {
                // In double-window mode, each listed menu gets a new Font with the same family and
                // style at twice the point size. For example, 9 pt becomes 18 pt.
                this.mnuLiveMainPopUp.Font = new System.Drawing.Font(this.mnuLiveMainPopUp.Font.FontFamily, this.mnuLiveMainPopUp.Font.Size * 2.0f, this.mnuLiveMainPopUp.Font.Style);
                this.cmnImageArea.Font = new System.Drawing.Font(this.cmnImageArea.Font.FontFamily, this.cmnImageArea.Font.Size * 2.0f, this.cmnImageArea.Font.Style);
                this.cmnVolume.Font = new System.Drawing.Font(this.cmnVolume.Font.FontFamily, this.cmnVolume.Font.Size * 2.0f, this.cmnVolume.Font.Style);
                this.cmnEquipment.Font = new System.Drawing.Font(this.cmnEquipment.Font.FontFamily, this.cmnEquipment.Font.Size * 2.0f, this.cmnEquipment.Font.Style);
                this.cmnSearchResult.Font = new System.Drawing.Font(this.cmnSearchResult.Font.FontFamily, this.cmnSearchResult.Font.Size * 2.0f, this.cmnSearchResult.Font.Style);
                this.mnuCloseToolStripMenuItem.Font = new System.Drawing.Font(this.mnuCloseToolStripMenuItem.Font.FontFamily, this.mnuCloseToolStripMenuItem.Font.Size * 2.0f, this.mnuCloseToolStripMenuItem.Font.Style);
            }
            #endregion

            // The image area receives both indices, so it can tell which monitor and which IP
            // process it belongs to.
            uiaImageArea.LiveIndex = this._LiveMonitorIdx;
            uiaImageArea.LiveIPIndex = this._LiveMonitorIPIdx;

            #region PROCESS
            // サイズがFormより大きくできない制約があるので、
            // いったん最小にしてからサイズを変える。
            this.Resize -= LiveMainFormIP_Resize;
            // The Resize handler is detached for these assignments and reattached afterwards. This
            // keeps LiveMainFormIP_Resize from running for the initial 100×100 size, and the form
            // is placed at (-100,-100), off the visible top-left, until it is sized later.
            this.ClientSize = new System.Drawing.Size(100, 100);
            this.Size = new System.Drawing.Size(100, 100);
            this.Location = new System.Drawing.Point(-100, -100);
            this.Resize += LiveMainFormIP_Resize;

            // フィッシュアイ リサイズ初期化
            this._fisheyeSmoothMovingFlag = 0;
            // The fisheye smooth-moving flag and its timeout counter both start at 0 for every new
            // form.
            this._fisheyeSmoothMovingTimeoutCount = 0;
            #endregion

            // 全体での設置方法
            // ユーザ設定：表示状態の読込と反映(チェック表示)
            this.cmnInstallationMethodDisplay.Checked = System.Convert.ToBoolean(MaintenanceData.Instance.InstallationMethodDisplay);
        }
        #endregion
    }
}
