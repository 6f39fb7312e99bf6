/*
 * Holds the application's settings and per-screen maintenance state in one lazily created shared
 * object. ReadSettingData loads settings from the ASM300_Setting and ASM300_Constant sections
 * through the remote registry wrapper. Through the nested SystemSetting it also loads database
 * records, then copies the monitor maxima out of them. Each nested maintenance class maps its
 * properties to value names in its own section from RegistryFolder; its Read loads them and its
 * Write stores them, ending with Save. Until ReadSettingData and ReadAllMaintenance run, every
 * property holds its type's default. Booleans are stored as integers throughout: a non-zero value
 * reads as true, and writes store 1 or 0.
 */
using System;
using System.Windows;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// レジストリ設定値の保持。
    /// 設定画面が ASM300_Setting に書いた値を ReadSettingData で読み込み、
    /// 各画面の保守情報（動作モニタ・ライブモニタ1～3・マップ）を ReadAllMaintenance / WriteAllMaintenance で読み書きする。
    /// </summary>
    public class RegistryAssistant
    {
        /// <summary>設定セクション名</summary>
        private const string SETTING_KEY_NAME = "ASM300_Setting";
        /// <summary>定数セクション名</summary>
        private const string CONSTANT_KEY_NAME = "ASM300_Constant";
        /// <summary>動作モニタ保守セクション名</summary>
        private const string OPE_KEY_NAME = "ASM300_Operation";
        /// <summary>ライブモニタ保守セクション名（末尾にモニタ番号）</summary>
        private const string LIVE_KEY_NAME = "ASM300_LiveMonitor";
        /// <summary>マップ保守セクション名</summary>
        private const string MAP_KEY_NAME = "ASM300_Map";
        /// <summary>設定保守セクション名</summary>
        private const string SETTING_MONITOR_KEY_NAME = "ASM300_SettingMonitor";

        /// <summary>
        /// Backing field for Instance. It is null until the first access, and again after Instance
        /// is set to null.
        /// </summary>
        private static RegistryAssistant _instance;

        /// <summary>映像の表示方法</summary>
        public enum ImageDisplayMethodType
        {
            /// <summary>全画面</summary>
            FullScreen = 0,
            /// <summary>アスペクト比固定</summary>
            AspectRatio = 1,
            /// <summary>ドットバイドット</summary>
            DotByDot = 2,
        }

        /// <summary>起動時の画面</summary>
        public enum StartScreenModeType
        {
            /// <summary>通常起動</summary>
            NormalStart = 0,
            /// <summary>全画面起動</summary>
            FullScreenStart = 1,
        }

        /// <summary>
        /// インスタンス（null を設定すると次の参照で作り直す）
        /// </summary>
        public static RegistryAssistant Instance
        {
            // Creates the object on first access, so the getter never returns null, even after
            // null was assigned.
            get
            {
                if (_instance == null)
                {
                    _instance = new RegistryAssistant();
                }
                return _instance;
            }
            // Assigning null discards every loaded value, and the next get builds a fresh object
            // whose properties are defaults until the read methods run again. Assigning another
            // object replaces the shared one for all later callers.
            set
            {
                _instance = value;
            }
        }

        /// <summary>
        /// Private, so Instance is the only way to get an object. Every holder is created here so
        /// the read and write methods can call into them without null checks. Live1Data to
        /// Live4Data get numbers 1 to 4, which become their section and value-name suffixes.
        /// </summary>
        private RegistryAssistant()
        {
            OpeData = new OpeMaintenanceData();
            Live1Data = new LiveMaintenanceData(1);
            Live2Data = new LiveMaintenanceData(2);
            Live3Data = new LiveMaintenanceData(3);
            Live4Data = new LiveMaintenanceData(4);
            MapData = new MapMaintenanceData();
            SetData = new SettingMaintenanceData();
            SystemSettingData = new SystemSetting();
        }

        #region 設定値（ASM300_Setting）

        /// <summary>
        /// After ReadSettingData this is the stored LanguageSetting, or DefaultCulture when that
        /// value was null or empty.
        /// </summary>
        public string Culture { get; set; }
        /// <summary>
        /// Alias of Culture with no storage of its own, so setting Culture changes it too.
        /// </summary>
        public string Language { get { return Culture; } }
        public string DefaultCulture { get; set; }
        public AsDateFormat DateFormat { get; set; }
        public bool TimeNotation { get; set; }
        public bool PlayContiniue { get; set; }
        public int AutoLogoff { get; set; }
        public ImageDisplayMethodType ImageDisplayMethod { get; set; }
        public StartScreenModeType StartScreenMode { get; set; }
        public bool AudioLivePlay { get; set; }
        public int AiPrivacyGuardOffDisplay { get; set; }
        public int Logo { get; set; }
        public bool IsHierarchyTree { get; set; }
        public bool PanelBarFlag { get; set; }
        public bool HttpCommand { get; set; }
        public int HttpCommandPort { get; set; }
        public int WebBrowser { get; set; }
        public int TabFixedSetting { get; set; }
        public int SmoothFastPlay { get; set; }
        public int SmoothFastPlaySkip { get; set; }
        public int FishEyeDecodeMode { get; set; }
        public int PerformanceMessageAutoClose { get; set; }
        public int PerformanceLimitMessageAutoClose { get; set; }
        public bool MapPreview { get; set; }
        public bool MapMapNameFlag { get; set; }
        public bool MapCamNameFlag { get; set; }
        public int FSMonitorStarter { get; set; }
        public string AlarmBuzzerFilePath { get; set; }
        public string ErrorBuzzerFilePath { get; set; }

        /// <summary>動作モニタの最大画面数</summary>
        public int OperationMaxScreenNumber { get; set; }
        /// <summary>ライブモニタの最大画面数</summary>
        public int LiveMaxScreenNumber { get; set; }
        /// <summary>
        /// Per-monitor maxima for live monitors 1 to 3, copied from SystemSettingData by
        /// ReadSettingData.
        /// </summary>
        public int Live1MaxScreenNumber { get; set; }
        public int Live2MaxScreenNumber { get; set; }
        public int Live3MaxScreenNumber { get; set; }

        /// <summary>システム設定（システム・アラーム・異常の設定をまとめたもの）</summary>
        public SystemSetting SystemSettingData { get; private set; }

        #endregion

        #region 保守情報

        /// <summary>
        /// Created once by the constructor and never reassigned, because the setters are private.
        /// Read refreshes the holders in place, so references taken earlier stay valid across
        /// reads.
        /// </summary>
        public OpeMaintenanceData OpeData { get; private set; }
        public LiveMaintenanceData Live1Data { get; private set; }
        public LiveMaintenanceData Live2Data { get; private set; }
        public LiveMaintenanceData Live3Data { get; private set; }
        public LiveMaintenanceData Live4Data { get; private set; }
        public MapMaintenanceData MapData { get; private set; }
        public SettingMaintenanceData SetData { get; private set; }

        #endregion

        /// <summary>
        /// 設定値を読み込む（レジストリとデータベース）
        /// </summary>
        public void ReadSettingData()
        {
            // Culture falls back to the constant-section default only when the stored value is
            // null or empty. A whitespace-only value is kept as it is.
            Culture = GetString("LanguageSetting");
            DefaultCulture = RegistryRemoteObjectWrapper.GetStringRegistry(CONSTANT_KEY_NAME, "LanguageDefault");
            if (string.IsNullOrEmpty(Culture))
            {
                Culture = DefaultCulture;
            }
            // The stored integer is cast straight to AsDateFormat with no range check.
            DateFormat = (AsDateFormat)GetInt("DateFormatSetting");
            // Each flag is true for any non-zero stored value, so 2 and -1 both read as true.
            TimeNotation = GetInt("TimeFormatSetting") != 0;
            PlayContiniue = GetInt("PlayContinue") != 0;
            AutoLogoff = GetInt("AutoLogout");
            // Enum casts are not validated: a stored 5 gives an ImageDisplayMethodType value that
            // matches none of FullScreen, AspectRatio or DotByDot, so comparisons against the
            // members must allow for it.
            ImageDisplayMethod = (ImageDisplayMethodType)GetInt("ImageDisplayMethodSetting");
            // StartScreenMode is read from the value named OpeStartMonitor: 0 maps to NormalStart
            // and 1 to FullScreenStart.
            StartScreenMode = (StartScreenModeType)GetInt("OpeStartMonitor");
            AudioLivePlay = GetInt("AudioLivePlay") != 0;
            AiPrivacyGuardOffDisplay = GetInt("AiPrivacyGuardOffDisplay");
            Logo = GetInt("Logo");
            IsHierarchyTree = GetInt("HierarchyMode") != 0;
            PanelBarFlag = GetInt("PanelBar") != 0;
            HttpCommand = GetInt("HttpCommand") != 0;
            HttpCommandPort = GetInt("HttpCommandPort");
            WebBrowser = GetInt("WebBrowser");
            TabFixedSetting = GetInt("TabFixedSetting");
            SmoothFastPlay = GetInt("SmoothFastPlay");
            SmoothFastPlaySkip = GetInt("SmoothFastPlaySkip");
            FishEyeDecodeMode = GetInt("FishEyeDecodeMode");
            PerformanceMessageAutoClose = GetInt("PerformanceMessageAutoClose");
            PerformanceLimitMessageAutoClose = GetInt("PerformanceLimitMessageAutoClose");
            MapPreview = GetInt("MapPreview") != 0;
            // These two flags read from MapNameDisplay and CameraNameDisplay, whose names differ
            // from the properties they fill.
            MapMapNameFlag = GetInt("MapNameDisplay") != 0;
            MapCamNameFlag = GetInt("CameraNameDisplay") != 0;
            FSMonitorStarter = GetInt("FSMonitorStarter");
            // Buzzer paths are kept as returned, possibly null or empty; GetSoundFile chooses
            // between them.
            AlarmBuzzerFilePath = GetString("AlarmBuzzerFilePath");
            ErrorBuzzerFilePath = GetString("ErrorBuzzerFilePath");

            // SystemSettingData must be read before the maxima below are copied. Otherwise they
            // would keep the previous read's values, or zero on the first call, since a new
            // SystemSetting starts with zeros.
            SystemSettingData.Read();
            // These are copies, not links: later changes to SystemSettingData do not reach these
            // properties until ReadSettingData runs again.
            OperationMaxScreenNumber = SystemSettingData.OpeMonitorMax;
            LiveMaxScreenNumber = SystemSettingData.LiveMonitorMax;
            Live1MaxScreenNumber = SystemSettingData.LiveMonitor1Max;
            Live2MaxScreenNumber = SystemSettingData.LiveMonitor2Max;
            Live3MaxScreenNumber = SystemSettingData.LiveMonitor3Max;
        }

        /// <summary>
        /// 全保守情報を読み込む
        /// </summary>
        public void ReadAllMaintenance()
        {
            // Each holder reads only its own section, so the order of these calls does not change
            // the result.
            OpeData.Read();
            Live1Data.Read();
            Live2Data.Read();
            Live3Data.Read();
            Live4Data.Read();
            MapData.Read();
            SetData.Read();
        }

        /// <summary>
        /// 全保守情報を書き込む
        /// </summary>
        public void WriteAllMaintenance()
        {
            // Each Write saves its own section. If one throws, the sections before it have already
            // been saved and the ones after it are not written.
            OpeData.Write();
            Live1Data.Write();
            Live2Data.Write();
            Live3Data.Write();
            Live4Data.Write();
            MapData.Write();
            // The setting section is saved through WriteSettingMaintenance, the same path callers
            // use to save only the reboot time.
            WriteSettingMaintenance();
        }

        /// <summary>
        /// 設定保守情報を書き込む
        /// </summary>
        public void WriteSettingMaintenance()
        {
            SetData.Write();
        }

        /// <summary>
        /// 動作モニタ保守情報の１項目を書き込む
        /// </summary>
        public void WriteOpeMaintenance(string valueName, int value)
        {
            // Writes one value straight to the operation section and saves it without updating
            // OpeData, so OpeData keeps its old value. A later OpeData.Write or
            // WriteAllMaintenance overwrites this value when valueName is one of the names OpeData
            // writes.
            RegistryFolderKey key = RegistryFolder.Instance.GetKey(OPE_KEY_NAME);
            key.SetIntValue(valueName, value);
            key.Save();
        }

        /// <summary>
        /// 通知音ファイルを取得する（アラームは AlarmBuzzerFilePath、それ以外は ErrorBuzzerFilePath）
        /// </summary>
        public string GetSoundFile(string message)
        {
            // Case-insensitive substring test: "AlarmOccurred" and "ALARM" both choose
            // AlarmBuzzerFilePath, while null, an empty string or "Error" choose
            // ErrorBuzzerFilePath. The result can be null if ReadSettingData has not run.
            return (message != null && message.IndexOf("Alarm", StringComparison.OrdinalIgnoreCase) >= 0)
                ? AlarmBuzzerFilePath : ErrorBuzzerFilePath;
        }

        /// <summary>
        /// Reads an integer from the ASM300_Setting section. Being a private static member of the
        /// outer class, it is also usable from the nested SystemSetting.Read.
        /// </summary>
        private static int GetInt(string valueName)
        {
            return RegistryRemoteObjectWrapper.GetIntRegistry(SETTING_KEY_NAME, valueName);
        }

        /// <summary>
        /// String counterpart of GetInt for the same ASM300_Setting section.
        /// </summary>
        private static string GetString(string valueName)
        {
            return RegistryRemoteObjectWrapper.GetStringRegistry(SETTING_KEY_NAME, valueName);
        }

        /// <summary>
        /// システム設定（T_MSYSTEM_SETTING とアラーム・異常設定、表示設定）
        /// </summary>
        public class SystemSetting
        {
            /// <summary>
            /// Filled only by Read, and zero before its first call.
            /// </summary>
            public int LiveMonitorMax { get; set; }
            public int LiveMonitor1Max { get; set; }
            public int LiveMonitor2Max { get; set; }
            public int LiveMonitor3Max { get; set; }
            public int OpeMonitorMax { get; set; }
            public bool AlarmDispFlag { get; set; }
            public int AlarmSoundOutStatus { get; set; }
            public int AutoLivePlaySwitchType { get; set; }
            public bool TroubleDispFlag { get; set; }
            public int TroubleSoundOutStatus { get; set; }
            public bool AutoFSMonitorSwitchFlg { get; set; }
            public bool CameraTitleUseFlag { get; set; }
            public int CameraTitlePosition { get; set; }
            public bool PcMorDispTextFlag { get; set; }
            public int PcMorDispTextPosition { get; set; }
            public bool FSMAgeGenderEnable { get; set; }
            public bool CautionFaceListEnable { get; set; }

            public void Read()
            {
                // Each model is passed by ref, so the wrapper can fill it or replace it. The
                // properties are copied from whatever the variable refers to afterwards.
                SystemSettingModel system = new SystemSettingModel();
                ASDBRemoteObjectWrapper.GetSystemSetting(ref system);
                LiveMonitorMax = system.LiveMonitorMax;
                LiveMonitor1Max = system.LiveMonitor1Max;
                LiveMonitor2Max = system.LiveMonitor2Max;
                LiveMonitor3Max = system.LiveMonitor3Max;
                OpeMonitorMax = system.OpeMonitorMax;

                // The alarm and error records come from separate database calls after the system
                // record. If one call throws, the remaining reads are skipped and later properties
                // keep their previous values.
                AlarmSettingModel alarm = new AlarmSettingModel();
                ASDBRemoteObjectWrapper.GetAlarmInfoSetting(ref alarm);
                AlarmDispFlag = alarm.AlarmDispFlag;
                AlarmSoundOutStatus = alarm.AlarmSoundOutStatus;
                AutoLivePlaySwitchType = alarm.AutoLivePlaySwitchType;

                ErrorSettingModel error = new ErrorSettingModel();
                ASDBRemoteObjectWrapper.GetErrorInfoSetting(ref error);
                TroubleDispFlag = error.TroubleDispFlag;
                TroubleSoundOutStatus = error.TroubleSoundOutStatus;

                // These display flags come from the ASM300_Setting registry section through the
                // outer GetInt, not from the database, and follow the same non-zero-is-true rule.
                AutoFSMonitorSwitchFlg = GetInt("AutoFSMonitorSwitch") != 0;
                CameraTitleUseFlag = GetInt("CameraTitleUse") != 0;
                CameraTitlePosition = GetInt("CameraTitlePosition");
                PcMorDispTextFlag = GetInt("PcMorDispText") != 0;
                PcMorDispTextPosition = GetInt("PcMorDispTextPosition");
                FSMAgeGenderEnable = GetInt("FSMAgeGenderEnable") != 0;
                CautionFaceListEnable = GetInt("CautionFaceListEnable") != 0;
            }
        }

        /// <summary>
        /// 動作モニタの保守情報
        /// </summary>
        public class OpeMaintenanceData
        {
            public int OpeFrameDisplay { get; set; }
            public int OpeTraceDisplay { get; set; }
            public int OpeFaceFrameDisplay { get; set; }
            public int OpeEvModeDisplay { get; set; }
            public bool MainFormPanelVisible { get; set; }
            public bool MainFormOperationPanelVisible { get; set; }
            public bool LiveFormMenuPanelVisible { get; set; }
            public bool InformationBar { get; set; }
            public bool CroppingRectDisplayMode { get; set; }
            public bool ExtractionAudioIconMode { get; set; }
            public bool ControlPanelCloseFlag { get; set; }
            public bool OperationPanelCloseFlag { get; set; }
            public int AutoPan { get; set; }
            public int SequenceInterval { get; set; }
            public int LoginCalServerID { get; set; }
            public Size MainFormWindowSize { get; set; }
            public int FSMonitorStatus { get; set; }
            public int FSCompletedDelete { get; set; }
            public int FSThumbSlideValue { get; set; }
            public Point FSMonitorPoiont { get; set; }
            public double FSMonitorSizeWidth { get; set; }
            public double FSMonitorSizeHeight { get; set; }
            public int VisibilityEnhancementPrevSelect { get; set; }
            public int VisibilityEnhancementBacklightPrevLevel { get; set; }
            public int VisibilityEnhancementDarknessPrevLevel { get; set; }
            public int VisibilityEnhancementMistPrevLevel { get; set; }
            public int VisibilityEnhancementSnowAndRainPrevLevel { get; set; }
            public int HsMode { get; set; }
            public int HsOpeAreaMode { get; set; }
            public int HsOpeSelectAreaNumber { get; set; }
            public int HsOpeSequenceNumber { get; set; }
            public int HsOpePlayState { get; set; }
            public string HsOpePlayTime { get; set; }
            public bool HsOpeFullScreenState { get; set; }
            public string HsOpeAreaInfo { get; set; }

            public void Read()
            {
                // Read and Write must use identical value names; changing a name in only one of
                // them breaks the round trip.
                RegistryFolderKey key = RegistryFolder.Instance.GetKey(OPE_KEY_NAME);
                OpeFrameDisplay = key.GetIntValue("OpeFrameDisplay");
                OpeTraceDisplay = key.GetIntValue("OpeTraceDisplay");
                OpeFaceFrameDisplay = key.GetIntValue("OpeFaceFrameDisplay");
                OpeEvModeDisplay = key.GetIntValue("OpeEvModeDisplay");
                MainFormPanelVisible = key.GetIntValue("MainFormPanelVisible") != 0;
                MainFormOperationPanelVisible = key.GetIntValue("MainFormOperationPanelVisible") != 0;
                LiveFormMenuPanelVisible = key.GetIntValue("LiveFormMenuPanelVisible") != 0;
                InformationBar = key.GetIntValue("InformationBar") != 0;
                CroppingRectDisplayMode = key.GetIntValue("CroppingRectDisplayMode") != 0;
                ExtractionAudioIconMode = key.GetIntValue("ExtractionAudioIconMode") != 0;
                ControlPanelCloseFlag = key.GetIntValue("ControlPanelCloseFlag") != 0;
                OperationPanelCloseFlag = key.GetIntValue("OperationPanelCloseFlag") != 0;
                // AutoPan is stored under the value name AutoSelectMenu, not under its own name.
                AutoPan = key.GetIntValue("AutoSelectMenu");
                SequenceInterval = key.GetIntValue("SequenceInterval");
                LoginCalServerID = key.GetIntValue("LoginCalServerID");
                // The window size is stored as two integers. The System.Windows Size constructor
                // throws ArgumentException on a negative width or height, so a negative stored
                // value makes Read fail here and leaves the later properties unread.
                MainFormWindowSize = new Size(key.GetIntValue("MainFormWindowSizeWidth"), key.GetIntValue("MainFormWindowSizeHeight"));
                FSMonitorStatus = key.GetIntValue("FSMonitorStatus");
                FSCompletedDelete = key.GetIntValue("FSCompletedDelete");
                FSThumbSlideValue = key.GetIntValue("FSThumbSlideValue");
                // FSMonitorPoiont is rebuilt from two integer values, so positions round-trip only
                // as whole numbers.
                FSMonitorPoiont = new Point(key.GetIntValue("FSMonitorPointX"), key.GetIntValue("FSMonitorPointY"));
                // Stored as integers even though the properties are double.
                FSMonitorSizeWidth = key.GetIntValue("FSMonitorSizeWidth");
                FSMonitorSizeHeight = key.GetIntValue("FSMonitorSizeHeight");
                VisibilityEnhancementPrevSelect = key.GetIntValue("VisibilityEnhancementPrevSelect");
                VisibilityEnhancementBacklightPrevLevel = key.GetIntValue("VisibilityEnhancementBacklightPrevLevel");
                VisibilityEnhancementDarknessPrevLevel = key.GetIntValue("VisibilityEnhancementDarknessPrevLevel");
                VisibilityEnhancementMistPrevLevel = key.GetIntValue("VisibilityEnhancementMistPrevLevel");
                VisibilityEnhancementSnowAndRainPrevLevel = key.GetIntValue("VisibilityEnhancementSnowAndRainPrevLevel");
                HsMode = key.GetIntValue("HsMode");
                HsOpeAreaMode = key.GetIntValue("HsOpeAreaMode");
                HsOpeSelectAreaNumber = key.GetIntValue("HsOpeSelectAreaNumber");
                HsOpeSequenceNumber = key.GetIntValue("HsOpeSequenceNumber");
                HsOpePlayState = key.GetIntValue("HsOpePlayState");
                HsOpePlayTime = key.GetStringValue("HsOpePlayTime");
                HsOpeFullScreenState = key.GetIntValue("HsOpeFullScreenState") != 0;
                // A null string from the key becomes empty here, so HsOpeAreaInfo is non-null
                // after Read.
                HsOpeAreaInfo = key.GetStringValue("HsOpeAreaInfo") ?? string.Empty;
            }

            public void Write()
            {
                RegistryFolderKey key = RegistryFolder.Instance.GetKey(OPE_KEY_NAME);
                key.SetIntValue("OpeFrameDisplay", OpeFrameDisplay);
                key.SetIntValue("OpeTraceDisplay", OpeTraceDisplay);
                key.SetIntValue("OpeFaceFrameDisplay", OpeFaceFrameDisplay);
                key.SetIntValue("OpeEvModeDisplay", OpeEvModeDisplay);
                // Booleans are written as 1 or 0, so a stored 2 that read as true is rewritten as
                // 1.
                key.SetIntValue("MainFormPanelVisible", MainFormPanelVisible ? 1 : 0);
                key.SetIntValue("MainFormOperationPanelVisible", MainFormOperationPanelVisible ? 1 : 0);
                key.SetIntValue("LiveFormMenuPanelVisible", LiveFormMenuPanelVisible ? 1 : 0);
                key.SetIntValue("InformationBar", InformationBar ? 1 : 0);
                key.SetIntValue("CroppingRectDisplayMode", CroppingRectDisplayMode ? 1 : 0);
                key.SetIntValue("ExtractionAudioIconMode", ExtractionAudioIconMode ? 1 : 0);
                key.SetIntValue("ControlPanelCloseFlag", ControlPanelCloseFlag ? 1 : 0);
                key.SetIntValue("OperationPanelCloseFlag", OperationPanelCloseFlag ? 1 : 0);
                key.SetIntValue("AutoSelectMenu", AutoPan);
                key.SetIntValue("SequenceInterval", SequenceInterval);
                key.SetIntValue("LoginCalServerID", LoginCalServerID);
                // The casts truncate toward zero: a width of 800.6 is stored as 800, and a point X
                // of -3.7 as -3.
                key.SetIntValue("MainFormWindowSizeWidth", (int)MainFormWindowSize.Width);
                key.SetIntValue("MainFormWindowSizeHeight", (int)MainFormWindowSize.Height);
                key.SetIntValue("FSMonitorStatus", FSMonitorStatus);
                key.SetIntValue("FSCompletedDelete", FSCompletedDelete);
                key.SetIntValue("FSThumbSlideValue", FSThumbSlideValue);
                key.SetIntValue("FSMonitorPointX", (int)FSMonitorPoiont.X);
                key.SetIntValue("FSMonitorPointY", (int)FSMonitorPoiont.Y);
                key.SetIntValue("FSMonitorSizeWidth", (int)FSMonitorSizeWidth);
                key.SetIntValue("FSMonitorSizeHeight", (int)FSMonitorSizeHeight);
                key.SetIntValue("VisibilityEnhancementPrevSelect", VisibilityEnhancementPrevSelect);
                key.SetIntValue("VisibilityEnhancementBacklightPrevLevel", VisibilityEnhancementBacklightPrevLevel);
                key.SetIntValue("VisibilityEnhancementDarknessPrevLevel", VisibilityEnhancementDarknessPrevLevel);
                key.SetIntValue("VisibilityEnhancementMistPrevLevel", VisibilityEnhancementMistPrevLevel);
                key.SetIntValue("VisibilityEnhancementSnowAndRainPrevLevel", VisibilityEnhancementSnowAndRainPrevLevel);
                key.SetIntValue("HsMode", HsMode);
                key.SetIntValue("HsOpeAreaMode", HsOpeAreaMode);
                key.SetIntValue("HsOpeSelectAreaNumber", HsOpeSelectAreaNumber);
                key.SetIntValue("HsOpeSequenceNumber", HsOpeSequenceNumber);
                key.SetIntValue("HsOpePlayState", HsOpePlayState);
                // Null strings are stored as empty strings, so reading back gives empty rather
                // than null.
                key.SetStringValue("HsOpePlayTime", HsOpePlayTime ?? string.Empty);
                key.SetIntValue("HsOpeFullScreenState", HsOpeFullScreenState ? 1 : 0);
                key.SetStringValue("HsOpeAreaInfo", HsOpeAreaInfo ?? string.Empty);
                // Save runs once, after every value above has been set, as in each Write method
                // here.
                key.Save();
            }
        }

        /// <summary>
        /// ライブモニタ（1～3）の保守情報。値名はライブモニタ側（asm300liveIP）の読む名前（末尾にモニタ番号）。
        /// </summary>
        public class LiveMaintenanceData
        {
            /// <summary>
            /// Monitor number fixed at construction. It is appended to the section name and to
            /// every value name.
            /// </summary>
            private readonly int _monitorNo;

            public LiveMaintenanceData(int monitorNo)
            {
                _monitorNo = monitorNo;
            }

            public int LiveFrameDisplay { get; set; }
            public int LiveTraceDisplay { get; set; }
            public int LiveFaceFrameDisplay { get; set; }
            public int LiveEvModeDisplay { get; set; }
            public bool InfomationCameraBar { get; set; }
            public bool InfomationGroupBar { get; set; }
            public bool LiveCtrlPanelCloseFlag { get; set; }
            public int HsLiveGroupNumber { get; set; }
            public int HsLiveSequenceNumber { get; set; }

            public void Read()
            {
                // For monitor 2 the section is ASM300_LiveMonitor2 and the first value name is
                // LiveFrameDisplay2. The suffix appears in the value names even though the section
                // name already carries it.
                RegistryFolderKey key = RegistryFolder.Instance.GetKey(LIVE_KEY_NAME + _monitorNo);
                LiveFrameDisplay = key.GetIntValue("LiveFrameDisplay" + _monitorNo);
                LiveTraceDisplay = key.GetIntValue("LiveTraceDisplay" + _monitorNo);
                LiveFaceFrameDisplay = key.GetIntValue("LiveFaceFrameDisplay" + _monitorNo);
                LiveEvModeDisplay = key.GetIntValue("LiveEvModeDisplay" + _monitorNo);
                InfomationCameraBar = key.GetIntValue("InfomationCameraBar" + _monitorNo) != 0;
                InfomationGroupBar = key.GetIntValue("InfomationGroupBar" + _monitorNo) != 0;
                LiveCtrlPanelCloseFlag = key.GetIntValue("LiveCtrlPanelCloseFlag" + _monitorNo) != 0;
                HsLiveGroupNumber = key.GetIntValue("HsLiveGroupNumber" + _monitorNo);
                HsLiveSequenceNumber = key.GetIntValue("HsLiveSequenceNumber" + _monitorNo);
            }

            public void Write()
            {
                // Uses the same suffixed names as Read, so each monitor's values round-trip only
                // within its own section.
                RegistryFolderKey key = RegistryFolder.Instance.GetKey(LIVE_KEY_NAME + _monitorNo);
                key.SetIntValue("LiveFrameDisplay" + _monitorNo, LiveFrameDisplay);
                key.SetIntValue("LiveTraceDisplay" + _monitorNo, LiveTraceDisplay);
                key.SetIntValue("LiveFaceFrameDisplay" + _monitorNo, LiveFaceFrameDisplay);
                key.SetIntValue("LiveEvModeDisplay" + _monitorNo, LiveEvModeDisplay);
                key.SetIntValue("InfomationCameraBar" + _monitorNo, InfomationCameraBar ? 1 : 0);
                key.SetIntValue("InfomationGroupBar" + _monitorNo, InfomationGroupBar ? 1 : 0);
                key.SetIntValue("LiveCtrlPanelCloseFlag" + _monitorNo, LiveCtrlPanelCloseFlag ? 1 : 0);
                key.SetIntValue("HsLiveGroupNumber" + _monitorNo, HsLiveGroupNumber);
                key.SetIntValue("HsLiveSequenceNumber" + _monitorNo, HsLiveSequenceNumber);
                key.Save();
            }
        }

        /// <summary>
        /// マップ画面の保守情報
        /// </summary>
        public class MapMaintenanceData
        {
            public bool MapFormOperationPanelVisible { get; set; }
            public bool MapCtrlPanelCloseFlag { get; set; }

            public void Read()
            {
                // Both flags follow the non-zero-is-true rule; Write stores them back as 1 or 0.
                RegistryFolderKey key = RegistryFolder.Instance.GetKey(MAP_KEY_NAME);
                MapFormOperationPanelVisible = key.GetIntValue("MapFormOperationPanelVisible") != 0;
                MapCtrlPanelCloseFlag = key.GetIntValue("MapCtrlPanelCloseFlag") != 0;
            }

            public void Write()
            {
                RegistryFolderKey key = RegistryFolder.Instance.GetKey(MAP_KEY_NAME);
                key.SetIntValue("MapFormOperationPanelVisible", MapFormOperationPanelVisible ? 1 : 0);
                key.SetIntValue("MapCtrlPanelCloseFlag", MapCtrlPanelCloseFlag ? 1 : 0);
                key.Save();
            }
        }

        /// <summary>
        /// 設定画面の保守情報（設定変更による再起動日時）
        /// </summary>
        public class SettingMaintenanceData
        {
            /// <summary>
            /// Used for both parsing and formatting so the stored text round-trips. With a null
            /// provider both use the current culture, whose date and time separators stand in for
            /// '/' and ':'.
            /// </summary>
            private const string REBOOT_DATE_TIME_FORMAT = "yyyy/MM/dd HH:mm:ss";

            /// <summary>
            /// After Read this is DateTime.MinValue when the stored text could not be parsed.
            /// </summary>
            public DateTime DateTimeSettingReboot { get; set; }

            public void Read()
            {
                // The key is fetched inline because Read needs only this one value and never
                // saves.
                string value = RegistryFolder.Instance.GetKey(SETTING_MONITOR_KEY_NAME).GetStringValue("SettingRebootDateTime");
                DateTime dateTime;
                // A missing, empty or malformed value makes TryParseExact return false, which sets
                // DateTimeSettingReboot to DateTime.MinValue instead of failing.
                DateTimeSettingReboot = DateTime.TryParseExact(value, REBOOT_DATE_TIME_FORMAT, null,
                    System.Globalization.DateTimeStyles.None, out dateTime) ? dateTime : DateTime.MinValue;
            }

            public void Write()
            {
                RegistryFolderKey key = RegistryFolder.Instance.GetKey(SETTING_MONITOR_KEY_NAME);
                // Formats with the same pattern Read parses, so under the same culture a property
                // left at DateTime.MinValue is written out and read back as MinValue.
                key.SetStringValue("SettingRebootDateTime", DateTimeSettingReboot.ToString(REBOOT_DATE_TIME_FORMAT));
                key.Save();
            }
        }
    }
}
