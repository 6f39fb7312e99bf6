/*
 * Holds the application's configuration constants, loaded from constant.xml in the aplxml folder
 * beside the executing assembly, together with many enums, alias constants and public static
 * runtime fields used across the program. A single lazily created instance reads the XML into a
 * name-to-value dictionary in its constructor, and later lookups read that dictionary. SetAsString
 * and ChangeMaxAlarmLog overwrite entries for the life of the process only. Helper methods build
 * file paths under the install folder and compare the operating system version and physical memory
 * against required values. The static fields such as Lineup, Destination and OptionList start with
 * defaults and are plain public fields any code can reassign.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Reflection;
using System.Xml.Linq;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// 定数管理クラス
    /// </summary>
    public class ConstantManager
    {
        #region 定数名

        /// <summary>
        /// Key names callers can pass to CheckKey and the Get and Set methods instead of repeating
        /// literals; each value equals the part of the constant's name after ConsName_.
        /// </summary>
        public const string ConsName_4K2KCameraReceiveBufferTime = "4K2KCameraReceiveBufferTime";
        public const string ConsName_ASM20PTZEnable = "ASM20PTZEnable";
        public const string ConsName_DotByDot_PanelNumber = "DotByDot_PanelNumber";
        public const string ConsName_EnhancedModeEnableMemory = "EnhancedModeEnableMemory";
        public const string ConsName_GetNextFrameDateRetry = "GetNextFrameDateRetry";
        public const string ConsName_HddSleep_WaitOnce = "HddSleep_WaitOnce";
        public const string ConsName_HddSleep_WaitThreeTimesLater = "HddSleep_WaitThreeTimesLater";
        public const string ConsName_HddSleep_WaitTwice = "HddSleep_WaitTwice";
        public const string ConsName_LiveMonitorPTZEnable = "LiveMonitorPTZEnable";
        public const string ConsName_MultiSensorCameraReceiveBufferTime = "MultiSensorCameraReceiveBufferTime";
        public const string ConsName_QSVEnableVersion = "QSVEnableVersion";
        public const string ConsName_SmoothFastPlaySuppression = "SmoothFastPlaySuppression";

        /// <summary>アラームログ最大件数の定数名</summary>
        private const string MAX_ALARM_LOG = "MaxAlarmLog";

        /// <summary>拡張オプション登録時のアラームログ最大件数の定数名</summary>
        private const string MAX_ALARM_LOG_EXTEND = "MaxAlarmLogExtend";

        #endregion

        #region 列挙型

        /// <summary>ラインナップ</summary>
        public enum LineupValue
        {
            /// <summary>
            /// Only ASM300, ASM30 and ASM290 have explicit values, and the rest count up from
            /// ASM290, so ASM930 is 2, ASM931 is 3 and AMS290 is 4; inserting a member in the
            /// middle shifts every later value. ASM30 is 290 while ASM290 is 1, so the numbers
            /// don't follow the names.
            /// </summary>
            ASM300 = 300, ASM30 = 290, ASM290 = 1, ASM930, ASM931, AMS290, AMS300, APC, Avio, CorporateEdition, EX300,
            LityeEdition, Ltype, Utype, OEM_CLIENT, SX880, xBUS, xSMART_Basic, FisheyeLine, LITE, AX1000, Excellent, ARK, ASM400,
            ASM20, ASR300,
            WJ_NX, ASMSE46, AI_PRIVACY_GUARD,
        }

        /// <summary>エディション</summary>
        public enum EditionType
        {
            /// <summary>
            /// No explicit values, so Standard is 0 and each member is one more than the one
            /// before; reordering members changes the numbers they compare as.
            /// </summary>
            Standard, Regular, ExtTerm, Maintenance, MaintenanceTerm, Promotion, CAL, ReferenceLicense,
            ASMLicenceReferenceLicense, DemoVersion, Express, Express3, Express10, Express32, Lite, Business,
            Commercial, Personal, Platinum, Power, Professional, Infinity, TradeShow, View, ViewDemo, ViewLite,
            Database, DatabaseDemo, DatabaseLite, CST, CSTDemo, VBP, VIN, VIN_LS, AS200Lite, ASM100, ASM300ASCET,
            Bot, CL100, DOWNLOADSTATION, FULLSPEC_CD, FULLSPEC_MD, HDX, INX, IS, IT, LMA, NoLive, NoMonitor,
            OB, OC, OE, PanaASMv3Meeting, RECOVERY, Recorder,
        }

        /// <summary>仕向け</summary>
        public enum DestinationType
        {
            /// <summary>
            /// Foreign is an alias of Foleign, both 2, so either name compares equal; the member
            /// after the alias continues from it, giving Global the value 3.
            /// </summary>
            Unknown, Domestic, Foleign, Foreign = Foleign, Global, CG_JAPAN, S4G, LiveViewer, Recorder, Camera, Other,
        }

        /// <summary>海外仕向けの種別</summary>
        public enum ForeignType
        {
            /// <summary>
            /// NORTH is 0, so the Foreign field reads as NORTH until something assigns it.
            /// </summary>
            NORTH, Chinese, DYNACOLOR,
        }

        /// <summary>呼び出し元コントロール</summary>
        public enum CallControls
        {
            /// <summary>
            /// None, NONE, Non and NoCallControl all equal 0 and Cu950 equals CU950; counting
            /// resumes after each alias, so ASM300LIVE is 1, CU922 is 5, CU950 and Cu950 are 6 and
            /// CallControlExternal is 7.
            /// </summary>
            None, NONE = None, Non = None, NoCallControl = None,
            ASM300LIVE, Alarm, AlarmLogControl, AlarmPopup, CU922, CU950, Cu950 = CU950, CallControlExternal, Caption,
            ComCtlPluginMenu, Controller4, DisplayControl, EXTERNAL_CUSTOM, EndLiveVideoOff, Event, External,
            FaceMatch, FreeWillClick, FromSearch, Gui, HddPlypause, Live, LiveIP, LiveWindow, MENU, Main, Map,
            OperationControl, OperationScreen, OperationTabItem, OtherWcf, PC, PlayAndSimpleSearch, Plugin,
            SEARCH, SearchDialogs, SelfControl, Standby, TREE, basecontrol,
        }

        /// <summary>画面レイアウト</summary>
        public enum LayoutType
        {
            /// <summary>
            /// Values run in declaration order from 0 for Screen2_1 to 14 for Screen7_1.
            /// </summary>
            Screen2_1, Screen2_2, Screen3_1, Screen3_2, Screen3_3, Screen4_1, Screen4_2, Screen4_3, Screen4_4,
            Screen4_5, Screen4_6, Screen6_1, Screen6_2, Screen6_3, Screen7_1,
        }

        /// <summary>レコーダー機種ID（ND400 は GetRecorderModelIDForSetBin の値。ほかはそれが返さない値で、製品の値ではない）</summary>
        public enum RecorderModelID
        {
            /// <summary>
            /// After HDD200L = 20300 the members count up by one, so HDD200L4K is 20301 and
            /// eHDD20090 is 20311.
            /// </summary>
            ND400 = 20000, HDD200L = 20300, HDD200L4K, HDD200L8M, HDD20000, HDD20050, HDD20070, HDD20090,
            eHDD200, eHDD20000, eHDD20030, eHDD20060, eHDD20090,
        }

        /// <summary>機器種別</summary>
        public enum EquipmentType { EdgeRecorder, NetworkCamera }

        /// <summary>カメラ構成種別</summary>
        public enum CameraCompType { NETWORK_MIC_CHANNEL }

        /// <summary>構成種別（Lineupと比べる値）</summary>
        public static class ComposeType
        {
            /// <summary>
            /// The const holds an existing enum member, so comparing Lineup with
            /// ComposeType.ASM300LITE is the same as comparing with LineupValue.LityeEdition.
            /// </summary>
            public const LineupValue ASM300LITE = LineupValue.LityeEdition;
        }

        /// <summary>検出オプション</summary>
        public enum DetectOption { DIRECT = 2 }

        /// <summary>4ストリームモード</summary>
        public enum FourStreamMode { Use = 1 }

        /// <summary>
        /// This holder and the similar ones below only give extra names to existing LineupValue
        /// members and add no new numbers.
        /// </summary>
        public static class LineUp { public const LineupValue ASM300 = LineupValue.ASM300; }

        public static class LineUpKind { public const LineupValue ASMSE46 = LineupValue.ASMSE46; }

        public static class LineupCode { public const LineupValue Asx = LineupValue.ASM30; }

        public static class LineupId { public const LineupValue ASM300 = LineupValue.ASM300; }

        public enum LineupKind { FisheyeLine }

        public static class LineupList { public const LineupValue ASM30 = LineupValue.ASM30; }

        /// <summary>ラインナップ（他の版の呼び名: Lineupと比べる値）</summary>
        public static class LineupType
        {
            public const LineupValue ASM300 = LineupValue.ASM300;
            public const LineupValue ASM30 = LineupValue.ASM30;
            public const LineupValue ASM290 = LineupValue.ASM290;
            /// <summary>
            /// AM290 maps to AMS290, whereas as290 and ASE290 map to ASM290, so those two compare
            /// equal to ASM290 but not to AM290.
            /// </summary>
            public const LineupValue AM290 = LineupValue.AMS290;
            public const LineupValue as290 = LineupValue.ASM290;
            public const LineupValue Lite = LineupValue.LityeEdition;
            public const LineupValue xBUS = LineupValue.xBUS;
            public const LineupValue xSMART_Basic = LineupValue.xSMART_Basic;
            public const LineupValue ASE290 = LineupValue.ASM290;
            public const LineupValue ARK = LineupValue.ARK;
        }

        /// <summary>ラインナップ（他の版の呼び名: Lineupと比べる値）</summary>
        public static class SYSTEM_LINEUP
        {
            public const LineupValue ASM300 = LineupValue.ASM300;
            public const LineupValue ASM290 = LineupValue.ASM290;
        }

        public static class Lineups { public const LineupValue ASM300 = LineupValue.ASM300; }

        /// <summary>機種ラインナップ（Lineupと比べる値）</summary>
        public static class ModelLineup
        {
            /// <summary>
            /// LINEUP_NA and LINEUP_Q are the same values as MyProduct.ASR300 and MyProduct.ASM20.
            /// </summary>
            public const LineupValue LINEUP_NA = LineupValue.ASR300;
            public const LineupValue LINEUP_Q = LineupValue.ASM20;
        }

        /// <summary>機種種別（Lineupと比べる値）</summary>
        public static class ModelType
        {
            public const LineupValue ASM300 = LineupValue.ASM300;
        }

        /// <summary>自社製品（Lineupと比べる値）</summary>
        public static class MyProduct
        {
            public const LineupValue ASM20 = LineupValue.ASM20;
            public const LineupValue ASR300 = LineupValue.ASR300;
        }

        /// <summary>製品ラインナップ（Lineupと比べる値）</summary>
        public static class ProductLineup
        {
            public const LineupValue Excellent = LineupValue.Excellent;
        }

        /// <summary>プロジェクト（Lineupと比べる値）</summary>
        public static class Project
        {
            public const LineupValue Type_290 = LineupValue.ASM290;
        }

        /// <summary>シリーズ（Lineupと比べる値）</summary>
        public static class Series
        {
            public const LineupValue X300 = LineupValue.ASM300;
            public const LineupValue SX880 = LineupValue.SX880;
        }

        /// <summary>ロゴ切替</summary>
        public enum LogoSwitch { Normal }

        /// <summary>SSL証明書の状態</summary>
        public enum PEM_E_SSL_STATUS
        {
            /// <summary>
            /// E_CONNECTION_FAILURE is 0, so a default-initialised status reads as a connection
            /// failure.
            /// </summary>
            E_CONNECTION_FAILURE, PEM_E_SSL_CERT_MISSING, PEM_E_SSL_CERT_EXPIRED, PEM_E_SSL_CERT_COMMON_NAME_MISSTMATCH,
        }

        /// <summary>マイク連動</summary>
        public enum MicLineLinkage { off, on }

        /// <summary>パンチルト種別</summary>
        public enum PanTiltType { PanTiltTypeReverse }

        /// <summary>戻り値</summary>
        public enum ReturnValue { NORMAL }

        /// <summary>SSLフラグ</summary>
        public enum SslFlag { SCHEME_HTTPS }

        /// <summary>タブ種別</summary>
        public enum TabType { LiveConvMon1, LiveConvMon2, LiveConvMon3, LiveConvMon4 }

        /// <summary>ユーザー種別</summary>
        public enum UserType { ADMIN = 1 }

        /// <summary>ビデオテックモード</summary>
        public enum VideoTecMode { VideoTecH }

        /// <summary>WebVideoデバッグモード</summary>
        public enum WebVideoDebugModeType { Ver15RealTimeMode }

        /// <summary>共通定数</summary>
        public static class CommonConstants
        {
            /// <summary>機器種別：NVR</summary>
            public const int EQUIPMENT_TYPE_NVR = 1;

            /// <summary>空文字列</summary>
            public const string EMPTY_STRING = "";

            /// <summary>プラグインの通知音種別</summary>
            public enum PluginSoundType { None, NotifyOnly }
        }

        /// <summary>上限値</summary>
        public static class Limit
        {
        }

        /// <summary>設定テーブル</summary>
        public static class SettingTable
        {
        }

        #endregion

        #region 実行時の値

        /// <summary>ログのプロジェクト名</summary>
        public static string ProjectName = "ASM300";

        /// <summary>ログID</summary>
        public static string LOGID = "ASM300";

        /// <summary>ログレベル</summary>
        public static APLog.LogLevel LOGLEVEL = APLog.LogLevel.INFO;

        /// <summary>ラインナップ（ライセンスから設定される）</summary>
        public static LineupValue Lineup = LineupValue.ASM300;

        /// <summary>エディション（ライセンスから設定される）</summary>
        public static EditionType Edition;

        /// <summary>仕向け（ライセンスから設定される）</summary>
        public static DestinationType Destination = DestinationType.Unknown;

        /// <summary>海外仕向けの種別</summary>
        public static ForeignType Foreign;

        /// <summary>登録済みオプション（ライセンスから設定される）</summary>
        public static List<LicenceKeyManage.OptionFunction> OptionList = new List<LicenceKeyManage.OptionFunction>();

        /// <summary>登録済みプラグイン名</summary>
        public static List<string> PluginList = new List<string>();

        #endregion

        /// <summary>
        /// Guards both creation of the single instance and writes through SetAsString, so those two
        /// never run at once; reads of the dictionary take no lock.
        /// </summary>
        private static object _syncRoot = new object();
        /// <summary>
        /// Stays null until the first Instance access, which is also when constant.xml gets loaded.
        /// </summary>
        private static ConstantManager _instance;

        // 定数を格納する
        private Dictionary<string, string> _constants;

        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        public static ConstantManager Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both saw null from each creating and
                // loading their own copy.
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                        {
                            _instance = new ConstantManager();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// ConstantManagerのコンストラクタ
        /// </summary>
        private ConstantManager()
        {
            // Loading in the constructor means a failure reading constant.xml surfaces from the
            // first Instance access and leaves _instance null, so the next access tries again.
            this.Load();
        }

        /// <summary>
        /// 定数定義xml（aplxml\constant.xml）を読み込む
        /// </summary>
        private void Load()
        {
            _constants = new Dictionary<string, string>();

            // The document's top element must be named root and hold the constant elements
            // directly.
            XElement root = XDocument.Load(Path.Combine(GetApplicationXmlPath(), "constant.xml")).Element("root");
            foreach (XElement constant in root.Elements("constant"))
            {
                // Each constant element needs both a name and a value attribute, and
                // Dictionary.Add throws on a repeated name, so a duplicate in the file stops
                // loading instead of the later value winning.
                _constants.Add(constant.Attribute("name").Value, constant.Attribute("value").Value);
            }
        }

        /// <summary>
        /// keyが定数定義xmlに存在するかを返す
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>存在する場合true</returns>
        public bool CheckKey(string key)
        {
            // Lets callers test for an optional constant before GetAsString or GetAsInt, which
            // throw when the key is missing; keys added through SetAsString also count.
            return _constants.ContainsKey(key);
        }

        /// <summary>
        /// keyに対応する値を文字列として返す
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>値</returns>
        public string GetAsString(string key)
        {
            if (_constants.ContainsKey(key))
            {
                return _constants[key];
            }
            // Unlike CheckKey, a missing key is reported by throwing ArgumentException, and
            // CatalogInfoCommon.DefaultFrameRate relies on catching exactly that type.
            throw new ArgumentException("キー名:" + key + "は定数定義xmlに存在しない");
        }

        /// <summary>
        /// keyに対応する値をintとして返す
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>値</returns>
        public int GetAsInt(string key)
        {
            string value = GetAsString(key);
            int retVal;

            // A missing key and a value that isn't a whole number, such as "30fps" or "7.5", both
            // end in ArgumentException, from GetAsString or from the throw below.
            if (Int32.TryParse(value, out retVal))
            {
                return retVal;
            }
            throw new ArgumentException("キー名:" + key + " 値:" + value + "はint型へ変換できない");
        }

        /// <summary>
        /// keyに対応する値を設定する（実行中のみ有効）
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="value">値</param>
        public void SetAsString(string key, string value)
        {
            lock (_syncRoot)
            {
                // The indexer adds a new key or replaces an existing one; nothing is written back
                // to constant.xml, so the change lasts only while the process runs.
                _constants[key] = value;
            }
        }

        /// <summary>
        /// 登録済みオプションに合わせてアラームログ最大件数を変更する。
        /// 拡張オプションが登録されていて定数定義xmlに MaxAlarmLogExtend がある場合はその値を使う。
        /// </summary>
        public void ChangeMaxAlarmLog()
        {
            // Both conditions must hold: with no Extend option, or no MaxAlarmLogExtend entry,
            // MaxAlarmLog keeps the value loaded from the file. OptionList is read as it is at the
            // call, so options added later need another call.
            if (OptionList.Contains(LicenceKeyManage.OptionFunction.Extend) && CheckKey(MAX_ALARM_LOG_EXTEND))
            {
                // Copies the extended value over MaxAlarmLog, so later lookups of MaxAlarmLog see
                // it; repeating the call just copies the same value again.
                SetAsString(MAX_ALARM_LOG, GetAsString(MAX_ALARM_LOG_EXTEND));
                APLog.Print("ConstantManager.ChangeMaxAlarmLog", APLog.LogLevel.INFO, MAX_ALARM_LOG + "=" + GetAsString(MAX_ALARM_LOG));
            }
        }

        /// <summary>
        /// OSのバージョンが指定バージョン以上かを判定する
        /// </summary>
        /// <param name="version">バージョン（例：6.2）</param>
        /// <returns>1:以上 0:未満 -1:判定不可</returns>
        public int CheckOSVersion(string version)
        {
            Version required;
            // Version.TryParse needs at least major and minor parts, so "6.2" parses but "6" or an
            // empty string gives -1.
            if (!Version.TryParse(version, out required))
            {
                return -1;
            }
            // Versions compare part by part, so a required 6.2 against an OS version 10.0.x gives
            // 1, and against 6.1.x gives 0.
            return Environment.OSVersion.Version >= required ? 1 : 0;
        }

        /// <summary>
        /// 物理メモリ容量（KB）が指定値以上かを判定する
        /// </summary>
        /// <param name="size">必要なメモリ容量（KB）</param>
        /// <returns>1:以上 0:未満 -1:判定不可</returns>
        public int CheckTotalVisibleMemorySize(string size)
        {
            ulong required;
            // The size is in kilobytes, the unit WMI uses for TotalVisibleMemorySize; negative or
            // non-numeric text fails UInt64.TryParse and returns -1.
            if (!UInt64.TryParse(size, out required))
            {
                return -1;
            }
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT TotalVisibleMemorySize FROM Win32_OperatingSystem"))
                {
                    foreach (ManagementBaseObject os in searcher.Get())
                    {
                        // Returns on the first Win32_OperatingSystem instance; a required 8388608
                        // KB (8 GB) against a reported 16777216 KB gives 1.
                        return Convert.ToUInt64(os["TotalVisibleMemorySize"]) >= required ? 1 : 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Query or conversion failures are logged as warnings and fall through to -1, as
                // does a query that yields no instance.
                APLog.Print("ConstantManager.CheckTotalVisibleMemorySize", APLog.LogLevel.WARN, ex.Message);
            }
            return -1;
        }

        /// <summary>
        /// アセンブリのパスを取得する
        /// </summary>
        /// <returns>実行中アセンブリのフォルダ</returns>
        public static string GetAssemblyPath()
        {
            // This is the folder of the assembly holding this class, and the XML, backup and image
            // paths below are all built from it.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// アプリケーションXMLフォルダのパスを返す
        /// </summary>
        public static string GetApplicationXmlPath()
        {
            // Joined with a literal backslash rather than Path.Combine, so the result uses Windows
            // separators.
            return GetAssemblyPath() + "\\aplxml";
        }

        /// <summary>
        /// インストール時のバックアップフォルダのパスを返す
        /// </summary>
        public static string GetBackupPath()
        {
            return GetAssemblyPath() + "\\backup";
        }
    

        /// <summary>
        /// 顔照合ウィンドウのタイトル(ロゴ)画像のファイル名を返す(インストール先の image フォルダ)
        /// </summary>
        /// <param name="aspect">画像の縦横比(3: 4:3)</param>
        /// <param name="logo">ロゴの種別(レジストリの Logo)</param>
        public string GetFileNameOfFMFormTitle(int aspect, int logo)
        {
            // Only builds the name and doesn't check that the file exists; for aspect 3 and logo 0
            // the name ends in image\FMFormTitle_3_0.png.
            return GetAssemblyPath() + "\\image\\FMFormTitle_" + aspect + "_" + logo + ".png";
        }

        /// <summary>
        /// マップ上のカメラアイコン画像のファイル名を返す(インストール先の image フォルダ)
        /// </summary>
        /// <param name="panTiltType">カメラのパンチルト種別</param>
        /// <param name="state">アイコンの状態(0: 通常、1: アラーム、2: 故障)</param>
        /// <param name="privacyGuard">AIプライバシーガード(0: なし、1以上: あり)</param>
        public string GetFileNameOfCameraIconOnMapNew(int panTiltType, int state, int privacyGuard)
        {
            // The three numbers go into the name in order, so pan-tilt type 1, state 2 and privacy
            // guard 0 give MapCameraIcon_1_2_0.png.
            return GetAssemblyPath() + "\\image\\MapCameraIcon_" + panTiltType + "_" + state + "_" + privacyGuard + ".png";
        }

        /// <summary>
        /// マップ上のマップアイコン画像のファイル名を返す(インストール先の image フォルダ)
        /// </summary>
        public string GetFileNameOfMapIconOnMap()
        {
            return GetAssemblyPath() + "\\image\\MapIcon.png";
        }

        /// <summary>
        /// カメラタイトルの個別設定を取得する(定数定義 CameraTitle_{IPアドレス}_{チャンネル}_{行}、なければ空文字)
        /// </summary>
        /// <param name="ipAddress">機器のIPアドレス</param>
        /// <param name="channel">カメラのチャンネル</param>
        /// <param name="line">行(1または2)</param>
        public string GetCameraTitle(string ipAddress, int channel, int line)
        {
            string key = "CameraTitle_" + ipAddress + "_" + channel + "_" + line;
            return CheckKey(key) ? GetAsString(key) : string.Empty;
        }
    }
}
