/*
 * Runs an alarm-receiving service. It loads equipment, camera and FM server lookup tables from the
 * database, listens on one or two socket servers for alarm packets, and polls equipment of the
 * ASR500 catalog through NoticeEvAPI objects on a timer thread. Socket data is buffered per client
 * and parsed only when the client closes; MakeReceivedDataInfo then resolves the equipment and
 * cameras, and the first processor type whose CanProcess accepts the data handles it. Device
 * events become alarm or hardware-error log rows, which are forwarded to the MainAPRemoteObject
 * client when that client is registered. The constructor publishes a remoting object over IPC
 * whose events reach the registry helpers here. Initialize must run before Execute, which starts
 * the listeners and watches them until Stop sets _isEnd.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Reflection;
using System.Timers;
using Microsoft.Win32;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.FW.Services;
using Lorvolin.Bus.Asx.FW.SocketLib;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using static Lorvolin.Bus.Asx.Logic.Equipments.AlarmEventArgs;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.LicenceRemoteObject;
using Lorvolin.Bus.Asx.Logic.Setting;
using ASM970.Lib.EvApi;

namespace Lorvolin.Bus.Asx.Logic.AsServices
{
    /// <summary>
    /// Lookup tables, listeners and the end flag are instance state, changed under _syncRoot by
    /// Initialize and Execute. The device lists are also instance state but are shared with the
    /// timer thread that InitializeEvApi turns into a poll loop. The timers, the loop flags and
    /// startTime are static, so they are shared by every instance in the process.
    /// </summary>
    public class SyteTix : IServiceExecutor, IDisposable
    {
        /// <summary>
        /// GetGuiResources from User32 returns how many GUI handles a process holds; uiFlags
        /// selects which kind of handle is counted.
        /// </summary>
        [DllImport("User32", EntryPoint = "GetGuiResources")]
        private static extern int GetGuiResources(IntPtr hProcess, int uiFlags);

        /// <summary>
        /// uiFlags 0 asks for the GDI object count of the current process. The result is only
        /// logged in the resource trace written after each socket close.
        /// </summary>
        private static int GetGuiResourcesGDICount()
        {
            return GetGuiResources(Process.GetCurrentProcess().Handle, 0);
        }

        /// <summary>
        /// uiFlags 1 asks for the USER object count, which is logged next to the GDI count.
        /// </summary>
        private static int GetGuiResourcesUserCount()
        {
            return GetGuiResources(Process.GetCurrentProcess().Handle, 1);
        }

        /// <summary>
        /// サービス名
        /// </summary>
        private string _name;
        /// <summary>
        /// 実行引数
        /// </summary>
        private string[] _executeArgs;
        /// <summary>
        /// このクラスの排他制御用オブジェクト
        /// </summary>
        private object _syncRoot = new object();
        /// <summary>
        /// 設備情報テーブル
        /// </summary>
        private Dictionary<string, AlarmEquipmentInfo> _equipmentInfoTable = new Dictionary<string, AlarmEquipmentInfo>();
        /// <summary>
        /// Serverリスナー
        /// </summary>
        private SocketServerComponent _server = null;
        /// <summary>
        /// ViServerリスナー
        /// </summary>
        private SocketServerComponent _serverVI = null;
        /// <summary>
        /// 開始失敗システムログ記録フラグ
        /// </summary>
        private bool _toWriteStartFailedSystemLog = true;
        /// <summary>
        /// サービスを終了するかどうかの情報を持つフラグ
        /// </summary>
        private bool _isEnd;

        /// <summary>
        /// Window in seconds during which further alarms do not raise a new start flag. Initialize
        /// reads it from the AlarmKeepTime constant and clamps it to
        /// AlarmKeepTimeMin..AlarmKeepTimeMax, falling back to AlarmKeepTimeDefault.
        /// </summary>
        private int AlarmKeepTime = 0;
        /// <summary>
        /// With the bounds 0 and 60 and the default 1, a configured 0 or 60 is kept and 61 or -1
        /// becomes 1.
        /// </summary>
        private const int AlarmKeepTimeMin = 0;
        private const int AlarmKeepTimeMax = 60;
        private const int AlarmKeepTimeDefault = 1;

        /// <summary>
        /// Milliseconds slept per device poll cycle and per wait for pending alarm writes. Squared
        /// and multiplied by 10, it also turns AlarmKeepTime seconds into DateTime ticks: 1000 *
        /// 1000 * 10 = 10,000,000 ticks per second.
        /// </summary>
        private const int WAITTIME = 1000;
        /// <summary>
        /// カメラ情報テーブル
        /// </summary>
        private Dictionary<string, Dictionary<int, CameraModel>> _cameraInfoTable = new Dictionary<string, Dictionary<int, CameraModel>>();

        /// <summary>
        /// FMServer情報テーブル
        /// </summary>
        private Dictionary<string, AlarmEquipmentInfo> _fmServerInfoTable = new Dictionary<string, AlarmEquipmentInfo>();

        /// <summary>
        /// FMServerカメラ情報テーブル
        /// </summary>
        private Dictionary<string, int[]> _fmsCamInfoTable = new Dictionary<string, int[]>();

        /// <summary>
        /// カメラIDをキーとした設備ID情報テーブル
        /// </summary>
        private Dictionary<int, int> _cnvCamtoEqID = new Dictionary<int, int>();

        /// <summary>
        /// 設備のタイムゾーン情報テーブル
        /// </summary>
        private Dictionary<int, int> _dicEqTimeZone = new Dictionary<int, int>();

        /// <summary>
        /// 設備のカタログ名情報テーブル
        /// </summary>
        private Dictionary<int, string> _dicEqCatalogName = new Dictionary<int, string>();

        /// <summary>
        /// 設備の機種番号
        /// </summary>
        private Dictionary<int, int> _dicEqType = new Dictionary<int, int>();

        /// <summary>
        /// Immutable row of the time zone table. Each row holds the index stored per equipment, a
        /// Windows time zone ID for TimeZoneInfo.FindSystemTimeZoneById, and a resource key name.
        /// The fields are set only through the constructor.
        /// </summary>
        public struct timeZoneInfoItem
        {
            private int registIdx;
            private string timeZoneID;
            private string timeZoneNameResID;

            /// <summary>
            /// The arguments map in order to RegistIdx, TimeZoneID and TimeZoneNameResID.
            /// </summary>
            public timeZoneInfoItem(int value1, string value2, string value3)
            {
                registIdx = value1;
                timeZoneID = value2;
                timeZoneNameResID = value3;
            }

            public int RegistIdx { get { return registIdx; } }
            public string TimeZoneID { get { return timeZoneID; } }
            public string TimeZoneNameResID { get { return timeZoneNameResID; } }
        }

        /// <summary>
        /// AsLogicMainインスタンス
        /// </summary>
        private AsLogicMain _asLogicMain = new AsLogicMain(AsLogicMain.AppType.AlarmRcv);

        //NTP対応（タイムゾーン情報を追加）
        public timeZoneInfoItem[] timeZoneInfos = new timeZoneInfoItem[]{
            new timeZoneInfoItem(0,   "Dateline Standard Time",         "EQP_CTL_TZ_DATELINE"),
            new timeZoneInfoItem(1,   "UTC-11",                         "EQP_CTL_TZ_UTC_11"),
            new timeZoneInfoItem(2,   "Hawaiian Standard Time",         "EQP_CTL_TZ_HAWAIIAN"),
            new timeZoneInfoItem(3,   "Alaskan Standard Time",          "EQP_CTL_TZ_ALASKAN"),
            new timeZoneInfoItem(4,   "Pacific Standard Time (Mexico)", "EQP_CTL_TZ_PACIFIC_MEXICO"),
            new timeZoneInfoItem(5,   "Pacific Standard Time",          "EQP_CTL_TZ_PACIFIC"),
            new timeZoneInfoItem(6,   "US Mountain Standard Time",      "EQP_CTL_TZ_US_MOUNTAIN"),
            new timeZoneInfoItem(7,   "Mountain Standard Time (Mexico)","EQP_CTL_TZ_MOUNTAIN_MEXICO"),
            new timeZoneInfoItem(8,   "Mountain Standard Time",         "EQP_CTL_TZ_MOUNTAIN"),
            new timeZoneInfoItem(9,   "Central America Standard Time",  "EQP_CTL_TZ_CENTRAL_AMERICA"),
            new timeZoneInfoItem(10,  "Central Standard Time",          "EQP_CTL_TZ_CENTRAL"),
            new timeZoneInfoItem(11,  "Central Standard Time (Mexico)", "EQP_CTL_TZ_CENTRAL_MEXICO"),
            new timeZoneInfoItem(12,  "Canada Central Standard Time",   "EQP_CTL_TZ_CANADA_CENTRAL"),
            new timeZoneInfoItem(13,  "SA Pacific Standard Time",       "EQP_CTL_TZ_SA_PACIFIC"),
            new timeZoneInfoItem(14,  "Eastern Standard Time",          "EQP_CTL_TZ_EASTERN"),
            new timeZoneInfoItem(15,  "US Eastern Standard Time",       "EQP_CTL_TZ_US_EASTERN"),
            new timeZoneInfoItem(16,  "Venezuela Standard Time",        "EQP_CTL_TZ_VENEZUELA"),
            new timeZoneInfoItem(17,  "Paraguay Standard Time",         "EQP_CTL_TZ_PARAGUAY"),
            new timeZoneInfoItem(18,  "Atlantic Standard Time",         "EQP_CTL_TZ_ATLANTIC"),
            new timeZoneInfoItem(19,  "Central Brazilian Standard Time","EQP_CTL_TZ_CENTRAL_BRAZILIAN"),
            new timeZoneInfoItem(20,  "SA Western Standard Time",       "EQP_CTL_TZ_SA_WESTERN"),
            new timeZoneInfoItem(21,  "Pacific SA Standard Time",       "EQP_CTL_TZ_PACIFIC_SA"),
            new timeZoneInfoItem(22,  "Newfoundland Standard Time",     "EQP_CTL_TZ_NEWFOUNDLAND"),
            new timeZoneInfoItem(23,  "E. South America Standard Time", "EQP_CTL_TZ_E_SOUTH_AMERICA"),
            new timeZoneInfoItem(24,  "Argentina Standard Time",        "EQP_CTL_TZ_ARGENTINA"),
            new timeZoneInfoItem(25,  "SA Eastern Standard Time",       "EQP_CTL_TZ_SA_EASTERN"),
            new timeZoneInfoItem(26,  "Greenland Standard Time",        "EQP_CTL_TZ_GREENLAND"),
            new timeZoneInfoItem(27,  "Montevideo Standard Time",       "EQP_CTL_TZ_MONTEVIDEO"),
            new timeZoneInfoItem(28,  "Bahia Standard Time",            "EQP_CTL_TZ_BAHIA"),
            new timeZoneInfoItem(29,  "UTC-02",                         "EQP_CTL_TZ_UTC_02"),
            new timeZoneInfoItem(30,  "Mid-Atlantic Standard Time",     "EQP_CTL_TZ_MID_ATRANTIC"),
            new timeZoneInfoItem(31,  "Azores Standard Time",           "EQP_CTL_TZ_AZORES"),
            new timeZoneInfoItem(32,  "Cape Verde Standard Time",       "EQP_CTL_TZ_CAPE_VERDE"),
            new timeZoneInfoItem(33,  "Morocco Standard Time",          "EQP_CTL_TZ_MOROCCO"),
            new timeZoneInfoItem(34,  "UTC",                            "EQP_CTL_TZ_UTC"),
            new timeZoneInfoItem(35,  "GMT Standard Time",              "EQP_CTL_TZ_GMT"),
            new timeZoneInfoItem(36,  "Greenwich Standard Time",        "EQP_CTL_TZ_GREENWICH"),
            new timeZoneInfoItem(37,  "W. Europe Standard Time",        "EQP_CTL_TZ_W_EUROPE"),
            new timeZoneInfoItem(38,  "Central Europe Standard Time",   "EQP_CTL_TZ_CENTRAL_EUROPE"),
            new timeZoneInfoItem(39,  "Romance Standard Time",          "EQP_CTL_TZ_ROMANCE"),
            new timeZoneInfoItem(40,  "Central European Standard Time", "EQP_CTL_TZ_CENTRAL_EUROPEAN"),
            new timeZoneInfoItem(41,  "W. Central Africa Standard Time","EQP_CTL_TZ_W_CENTRAL_AFRICA"),
            new timeZoneInfoItem(42,  "Namibia Standard Time",          "EQP_CTL_TZ_NAMIBIA"),
            new timeZoneInfoItem(43,  "Jordan Standard Time",           "EQP_CTL_TZ_JORDAN"),
            new timeZoneInfoItem(44,  "GTB Standard Time",              "EQP_CTL_TZ_GTB"),
            new timeZoneInfoItem(45,  "Middle East Standard Time",      "EQP_CTL_TZ_MIDDLE_EAST"),
            new timeZoneInfoItem(46,  "Egypt Standard Time",            "EQP_CTL_TZ_EGYPT"),
            new timeZoneInfoItem(47,  "Syria Standard Time",            "EQP_CTL_TZ_SYRIA"),
            new timeZoneInfoItem(48,  "E. Europe Standard Time",        "EQP_CTL_TZ_E_EUROPE"),
            new timeZoneInfoItem(49,  "South Africa Standard Time",     "EQP_CTL_TZ_SOUTH_AFRICA"),
            new timeZoneInfoItem(50,  "FLE Standard Time",              "EQP_CTL_TZ_FLE"),
            new timeZoneInfoItem(51,  "Turkey Standard Time",           "EQP_CTL_TZ_TURKEY"),
            new timeZoneInfoItem(52,  "Israel Standard Time",           "EQP_CTL_TZ_ISRAEL"),
            new timeZoneInfoItem(53,  "Arabic Standard Time",           "EQP_CTL_TZ_ARABIC"),
            new timeZoneInfoItem(54,  "Kaliningrad Standard Time",      "EQP_CTL_TZ_KALININGRAD"),
            new timeZoneInfoItem(55,  "Arab Standard Time",             "EQP_CTL_TZ_ARAB"),
            new timeZoneInfoItem(56,  "E. Africa Standard Time",        "EQP_CTL_TZ_E_AFRICA"),
            new timeZoneInfoItem(57,  "Iran Standard Time",             "EQP_CTL_TZ_IRAN"),
            new timeZoneInfoItem(58,  "Arabian Standard Time",          "EQP_CTL_TZ_ARABIAN"),
            new timeZoneInfoItem(59,  "Azerbaijan Standard Time",       "EQP_CTL_TZ_AZERBAIJAN"),
            new timeZoneInfoItem(60,  "Russian Standard Time",          "EQP_CTL_TZ_RUSSIAN"),
            new timeZoneInfoItem(61,  "Mauritius Standard Time",        "EQP_CTL_TZ_MAURITIUS"),
            new timeZoneInfoItem(62,  "Georgian Standard Time",         "EQP_CTL_TZ_GEORGIAN"),
            new timeZoneInfoItem(63,  "Caucasus Standard Time",         "EQP_CTL_TZ_CAUCASUS"),
            new timeZoneInfoItem(64,  "Afghanistan Standard Time",      "EQP_CTL_TZ_AFGHANISTAN"),
            new timeZoneInfoItem(65,  "Pakistan Standard Time",         "EQP_CTL_TZ_PAKISTAN"),
            new timeZoneInfoItem(66,  "West Asia Standard Time",        "EQP_CTL_TZ_WEST_ASIA"),
            new timeZoneInfoItem(67,  "India Standard Time",            "EQP_CTL_TZ_INDIA"),
            new timeZoneInfoItem(68,  "Sri Lanka Standard Time",        "EQP_CTL_TZ_SRILANKA"),
            new timeZoneInfoItem(69,  "Nepal Standard Time",            "EQP_CTL_TZ_NEPAL"),
            new timeZoneInfoItem(70,  "Central Asia Standard Time",     "EQP_CTL_TZ_CENTRAL_ASIA"),
            new timeZoneInfoItem(71,  "Bangladesh Standard Time",       "EQP_CTL_TZ_BANGLADESH"),
            new timeZoneInfoItem(72,  "Ekaterinburg Standard Time",     "EQP_CTL_TZ_EKATERINBURG"),
            new timeZoneInfoItem(73,  "Myanmar Standard Time",          "EQP_CTL_TZ_MYANMAR"),
            new timeZoneInfoItem(74,  "SE Asia Standard Time",          "EQP_CTL_TZ_SE_ASIA"),
            new timeZoneInfoItem(75,  "N. Central Asia Standard Time",  "EQP_CTL_TZ_N_CENTRAL_ASIA"),
            new timeZoneInfoItem(76,  "China Standard Time",            "EQP_CTL_TZ_CHINA"),
            new timeZoneInfoItem(77,  "North Asia Standard Time",       "EQP_CTL_TZ_NORTH_ASIA"),
            new timeZoneInfoItem(78,  "Singapore Standard Time",        "EQP_CTL_TZ_SINGAPORE"),
            new timeZoneInfoItem(79,  "W. Australia Standard Time",     "EQP_CTL_TZ_W_AUSTRALIA"),
            new timeZoneInfoItem(80,  "Taipei Standard Time",           "EQP_CTL_TZ_TAIPEI"),
            new timeZoneInfoItem(81,  "Ulaanbaatar Standard Time",      "EQP_CTL_TZ_ULAANBAATAR"),
            new timeZoneInfoItem(82,  "North Asia East Standard Time",  "EQP_CTL_TZ_NORTH_ASIA_EAST"),
            new timeZoneInfoItem(83,  "Tokyo Standard Time",            "EQP_CTL_TZ_TOKYO"),
            new timeZoneInfoItem(84,  "Korea Standard Time",            "EQP_CTL_TZ_KOREA"),
            new timeZoneInfoItem(85,  "Cen. Australia Standard Time",   "EQP_CTL_TZ_CEN_AUSTRALIA"),
            new timeZoneInfoItem(86,  "AUS Central Standard Time",      "EQP_CTL_TZ_AUS_CENTRAL"),
            new timeZoneInfoItem(87,  "E. Australia Standard Time",     "EQP_CTL_TZ_E_AUSTRALIA"),
            new timeZoneInfoItem(88,  "AUS Eastern Standard Time",      "EQP_CTL_TZ_AUS_EASTERN"),
            new timeZoneInfoItem(89,  "West Pacific Standard Time",     "EQP_CTL_TZ_WEST_PACIFIC"),
            new timeZoneInfoItem(90,  "Tasmania Standard Time",         "EQP_CTL_TZ_TASMANIA"),
            new timeZoneInfoItem(91,  "Yakutsk Standard Time",          "EQP_CTL_TZ_YAKUTSK"),
            new timeZoneInfoItem(92,  "Central Pacific Standard Time",  "EQP_CTL_TZ_CENTRAL_PACIFIC"),
            new timeZoneInfoItem(93,  "Vladivostok Standard Time",      "EQP_CTL_TZ_VLADIVOSTOK"),
            new timeZoneInfoItem(94,  "New Zealand Standard Time",      "EQP_CTL_TZ_NEW_ZEALAND"),
            new timeZoneInfoItem(95,  "UTC+12",                         "EQP_CTL_TZ_UTC_12"),
            new timeZoneInfoItem(96,  "Fiji Standard Time",             "EQP_CTL_TZ_FIJI"),
            new timeZoneInfoItem(97,  "Magadan Standard Time",          "EQP_CTL_TZ_MAGADAN"),
            new timeZoneInfoItem(98,  "Kamchatka Standard Time",        "EQP_CTL_TZ_KAMCHATKA"),
            new timeZoneInfoItem(99,  "Tonga Standard Time",            "EQP_CTL_TZ_TONGA"),
            new timeZoneInfoItem(100, "Samoa Standard Time",            "EQP_CTL_TZ_SAMOA")
            };

        //アラーム処理プロセッサタイプ設定
        private static Type[] _alarmProcessors = new Type[] {
            typeof(DeleteNotificationProcessor),
            typeof(ErrorNotificationProcessor),
            typeof(AlarmNotificationProcessor)
        };

        /// <summary>
        /// Static lock held around every LogInfo add or update call in this class. Because of it,
        /// device events, socket-close handling and the Execute loop never write log rows at the
        /// same time from here.
        /// </summary>
        public static object SyncObjectForAddLog = new object();

        /// <summary>
        /// オブジェクトの初期化を行い、リモーティング通信の準備をする
        /// </summary>
        /// <param name="name">サービス名</param>
        public SyteTix(string name)
        {
            // Stores the name returned by Name. The rest of the constructor registers the IPC
            // channel and publishes the remoting object whose events call the msg_ handlers below.
            this._name = name;

            // リモーティングのチャンネルを作成し登録する
            // クライアントからのリモーティングはIPC通信となるためIpcChannelを使用する
            SecurityIdentifier sidAdministrators = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);
            SecurityIdentifier sidBuiltinPowerUsers = new SecurityIdentifier(WellKnownSidType.BuiltinPowerUsersSid, null);
            SecurityIdentifier sidBuiltinUsers = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
            // Builds a discretionary ACL that gives the full access mask (-1) to the built-in
            // Administrators, Power Users and Users groups.
            DiscretionaryAcl dacl = new DiscretionaryAcl(false, false, 1);
            dacl.AddAccess(AccessControlType.Allow, sidAdministrators, -1, InheritanceFlags.None, PropagationFlags.None);
            dacl.AddAccess(AccessControlType.Allow, sidBuiltinPowerUsers, -1, InheritanceFlags.None, PropagationFlags.None);
            dacl.AddAccess(AccessControlType.Allow, sidBuiltinUsers, -1, InheritanceFlags.None, PropagationFlags.None);
            CommonSecurityDescriptor securityDescriptor = new CommonSecurityDescriptor(false, false,
                                                                                       ControlFlags.OwnerDefaulted | ControlFlags.GroupDefaulted | ControlFlags.DiscretionaryAclPresent,
                                                                                       null, null, null, dacl);

            // The server channel listens on the IPC port name licenceReg, and its authorizedGroup
            // property admits the Everyone group.
            IDictionary propertiesIpcService = new Hashtable();
            propertiesIpcService["portName"] = "licenceReg";
            propertiesIpcService["authorizedGroup"] = "Everyone";
            BinaryServerFormatterSinkProvider providerBinary = new BinaryServerFormatterSinkProvider();
            // TypeFilterLevel.Low keeps the binary formatter at the low deserialization level for
            // incoming remoting calls.
            providerBinary.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;

            // Mono の IpcServerChannel にはセキュリティ記述子を取るコンストラクタがなく、
            // ensureSecurity=true の IPC チャンネルも登録できないため、記述子なし・false で登録する
            IpcServerChannel chIpc = new IpcServerChannel(propertiesIpcService, providerBinary);
            ChannelServices.RegisterChannel(chIpc, false);

            // リモート化するオブジェクトは下で公開するインスタンス（Windows では RemotingServices.Marshal が
            // 同じ名前の既知型の登録より優先される）。Mono は既知型として登録済みの名前での Marshal を
            // "Uri already in use" で拒むため、既知型（SingleCall）の登録は行わない
            // リモート化するオブジェクトのインスタンスを作成
            LicenceRemoteObject.LicenceRemoteObject lro = new LicenceRemoteObject.LicenceRemoteObject();

            // Each event of the remoting object is bound to a private handler. Remote calls for
            // licence registry reads, writes and deletes, heap size, device use and alarm log
            // refresh therefore run inside this service process.
            lro.licenceReg += new LicenceRemoteObject.LicenceRemoteObject.CallHandler(msg_licenceReg);
            lro.licenceRead += new LicenceRemoteObject.LicenceRemoteObject.ReadHandler(msg_licenceRead);
            lro.licenceDelete += new LicenceRemoteObject.LicenceRemoteObject.DeleteHandler(msg_licenceDelete);
            lro.licenceDeleteAll += new LicenceRemoteObject.LicenceRemoteObject.DeleteAllHandler(msg_licenceDeleteAll);
            lro.getTotalMemory += new LicenceRemoteObject.LicenceRemoteObject.GetTotalMemoryHandler(msg_getTotalMemory);
            lro.isUseASR500 += new LicenceRemoteObject.LicenceRemoteObject.IsUseASR500Handler(msg_isUseASR500);
            lro.requestUpdateAlarmLog += new LicenceRemoteObject.LicenceRemoteObject.RequestUpdateAlarmLogHandler(msg_requestUpdateAlarmLog);

            // リモート化するオブジェクトのインスタンスをオブジェクト識別名messageで公開する
            RemotingServices.Marshal(lro, "message");

            // IPCチャンネルはコンストラクタでリスニングを開始している（Windows では再度の StartListening は
            // 何もしないが、Mono は同じポートの二重リスニングとして例外にするため呼ばない）
        }

        /// <summary>
        /// One NoticeEvAPI per equipment of the ASR500 catalog. Initialize creates the list before
        /// the poll timer starts, and the poll loop rebuilds it whenever Reset is set.
        /// </summary>
        private ArrayList evApiList = null;
        private const string COMMAND_TYPE_EQUIPMENTINFO = "EquipmentInfo";
        /// <summary>
        /// One-shot timer whose Elapsed handler, InitializeEvApi, becomes the endless device poll
        /// loop. The field is static, so the timer is created once per process.
        /// </summary>
        private static System.Timers.Timer _EvApiInitializeTimer = null;
        /// <summary>
        /// Ticks of the last alarm flagged as a start. Device events and socket alarms both read
        /// and move it, so a start in either path restarts the window for both.
        /// </summary>
        private static long startTime = 0;

        private const int MAX_WAITTIME = 180000;

        /// <summary>
        /// Parallel list holding 0 (not open) or 1 (open) for the device at the same index of
        /// evApiList. Every add, clear or index write on one list must be matched on the other, or
        /// the poll loop reads the wrong state.
        /// </summary>
        private ArrayList evApiStateList = null;
        /// <summary>
        /// The finalizer disables this timer when it is set.
        /// </summary>
        private static System.Timers.Timer _timer = null;

        /// <summary>
        /// Set by the poll loop on its own thread once it runs. Initialize reads it to decide
        /// between resetting the lists itself and asking the loop to rebuild them through Reset.
        /// </summary>
        private static bool IsAlreadyLoop = false;
        /// <summary>
        /// Request from Initialize to the poll loop. At its next cycle the loop rebuilds the device
        /// list from the database and then clears the flag.
        /// </summary>
        private static bool Reset = false;

        /// <summary>
        /// Catalog name that selects equipment for NoticeEvAPI polling. In SetASF900AlarmTimeZone
        /// it also triggers the ASR500 time zone conversion.
        /// </summary>
        private const string ASR500 = "ASR500";

        /// <summary>
        /// Runs on a timer thread and never returns. It opens one NoticeEvAPI per ASR500-catalog
        /// equipment, then loops forever: it reopens devices in state 0, calls EVAPISelect(10) on
        /// those in state 1, and sleeps WAITTIME. Initialize must already have created evApiList
        /// and evApiStateList.
        /// </summary>
        private void InitializeEvApi(object sender, System.Timers.ElapsedEventArgs e)
        {
            MethodBase methodBase = System.Reflection.MethodBase.GetCurrentMethod();

            APLog.Print(methodBase.ReflectedType.Name + "." + methodBase.Name, APLog.LogLevel.Always, "Start");

            // The timer is disabled before the long-running work starts, so the 100 ms timer
            // cannot fire again and start a second loop on another thread.
            _EvApiInitializeTimer.Enabled = false;

            EquipmentInfo evInfo = new EquipmentInfo();
            Collection<EquipmentModel> items;
            // If the equipment query fails, the lists stay empty and the loop still starts;
            // devices can then appear only after a later Reset.
            if (evInfo.GetEquipmentList(out items) == (int)ErrorCodeManager.Code.Success)
            {
                APLog.Print(methodBase.ReflectedType.Name + "." + methodBase.Name, APLog.LogLevel.Information, "EquipmentCount=" + items.Count);
                foreach (EquipmentModel item in items)
                {
                    APLog.Print(methodBase.ReflectedType.Name + "." + methodBase.Name, APLog.LogLevel.Information, "EquipmentID=" + item.EquipmentId + " CatalogName=" + item.CatalogName);
                    try
                    {
                        // Equipment of any other catalog is only logged; no device object is
                        // created for it.
                        if (item.CatalogName == ASR500)
                        {
                            NoticeEvAPI evAPI = new NoticeEvAPI();
                            evAPI.EquipmentId = item.EquipmentId;
                            // The device gets the first camera of the equipment. Equipment without
                            // cameras leaves the device's CameraId unset here.
                            if (item.CameraList.Count > 0)
                            {
                                evAPI.CameraId = item.CameraList[0].CameraId;
                            }
                            evAPI.IPAddr = item.IPAddress;
                            // The HTTP port number from the equipment row is narrowed to ushort
                            // for the device object.
                            evAPI.Port = (ushort)item.HttpPortNo;
                            evAPI.UserName = item.EquipmentLoginId;
                            evAPI.Password = item.EquipmentLoginPass;
                            evAPI.MacAddr = item.MacAddress;
                            // Both alarm and error reporting are enabled, and evAlarm and evError
                            // are wired to the two handlers of this class.
                            evAPI.AlarmEnable = 1;
                            evAPI.ErrorEnable = 1;
                            evAPI.evAlarm += new EventHandler<AlarmType>(EvApiControl_AlarmEvent);
                            evAPI.evError += new EventHandler<ErrorArgs>(EvApiControl_ErrorEvent);
                            // The device is added with state 0 before Open is called. A failed
                            // Open therefore still leaves it in the list, and the loop retries it.
                            evApiList.Add(evAPI);
                            evApiStateList.Add(0);  // 0:NG,1:OK
                            APLog.Print(methodBase.ReflectedType.Name + "." + methodBase.Name, APLog.LogLevel.Information, ASR500);
                            int ret = evAPI.Open();
                            APLog.Print(methodBase.ReflectedType.Name + "." + methodBase.Name, APLog.LogLevel.Information, "Open=" + ret);
                            if (ret == (int)ErrorCodeManager.Code.Success)
                            {
                                APLog.Print(methodBase.ReflectedType.Name + "." + methodBase.Name, APLog.LogLevel.Information, "Adr=" + item.IPAddress);
                                // Count - 1 is the index of the device just added, so the state
                                // written here stays aligned with evApiList.
                                evApiStateList[evApiList.Count - 1] = 1;
                            }
                        }
                        else
                        {
                            APLog.Print(methodBase.ReflectedType.Name + "." + methodBase.Name, APLog.LogLevel.Information, "Not ASR500");
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one equipment is logged, and the remaining equipment in the
                        // list is still processed.
                        APLog.Print(methodBase.ReflectedType.Name + "." + methodBase.Name, APLog.LogLevel.Error, "Exception=" + ex.ToString());
                        // 例外処理
                    }
                }
            }
            // The EquipmentInfo helper is disposed whether or not the query succeeded.
            evInfo.Dispose();
            evInfo = null;


            // Endless poll loop with no break, so this timer thread stays busy for the life of the
            // process.
            while (true)
            {
                // Set on every pass. From then on, Initialize on another thread sets Reset instead
                // of touching the lists itself.
                IsAlreadyLoop = true;
                // Reset comes from a later Initialize call. The old devices are closed and
                // unhooked, the lists are emptied, and the device list is rebuilt from the
                // database in the same way as the startup pass.
                if (Reset == true)
                {
                    APLog.Print(methodBase.ReflectedType.Name + "." + methodBase.Name, APLog.LogLevel.Information, "Reset==true");
                    if (evApiList == null)
                    {
                        evApiList = new ArrayList();
                    }
                    else if (evApiList.Count > 0)
                    {
                        // Each old device is closed and its two handlers are removed. The new
                        // delegate instances compare equal to the ones added earlier because they
                        // have the same target and method, so -= finds them.
                        foreach (NoticeEvAPI evAPI in evApiList)
                        {
                            evAPI.Close();
                            evAPI.evAlarm -= new EventHandler<AlarmType>(EvApiControl_AlarmEvent);
                            evAPI.evError -= new EventHandler<ErrorArgs>(EvApiControl_ErrorEvent);
                        }
                    }
                    // Both lists are cleared together, so indices restart at zero for the rebuilt
                    // devices.
                    evApiList.Clear();
                    if (evApiStateList == null)
                    {
                        evApiStateList = new ArrayList();
                    }
                    evApiStateList.Clear();

                    APLog.Print(methodBase.ReflectedType.Name + "." + methodBase.Name, APLog.LogLevel.Information, "ReStart");
                    EquipmentInfo evInfo2 = new EquipmentInfo();
                    Collection<EquipmentModel> items2;
                    if (evInfo2.GetEquipmentList(out items2) == (int)ErrorCodeManager.Code.Success)
                    {
                        APLog.Print(methodBase.ReflectedType.Name + "." + methodBase.Name, APLog.LogLevel.Information, "EquipmentCount=" + items2.Count);
                        foreach (EquipmentModel item in items2)
                        {
                            APLog.Print(methodBase.ReflectedType.Name + "." + methodBase.Name, APLog.LogLevel.Information, "EquipmentID=" + item.EquipmentId + " CatalogName=" + item.CatalogName);
                            try
                            {
                                if (item.CatalogName == ASR500)
                                {

                                    NoticeEvAPI evAPI = new NoticeEvAPI();
                                    evAPI.EquipmentId = item.EquipmentId;
                                    if (item.CameraList.Count > 0)
                                    {
                                        evAPI.CameraId = item.CameraList[0].CameraId;
                                    }
                                    evAPI.IPAddr = item.IPAddress;
                                    evAPI.Port = (ushort)item.HttpPortNo;
                                    evAPI.UserName = item.EquipmentLoginId;
                                    evAPI.Password = item.EquipmentLoginPass;
                                    evAPI.MacAddr = item.MacAddress;
                                    evAPI.AlarmEnable = 1;
                                    evAPI.ErrorEnable = 1;
                                    evAPI.evAlarm += new EventHandler<AlarmType>(EvApiControl_AlarmEvent);
                                    evAPI.evError += new EventHandler<ErrorArgs>(EvApiControl_ErrorEvent);
                                    evApiList.Add(evAPI);
                                    evApiStateList.Add(0);  // 0:NG,1:OK
                                    APLog.Print(methodBase.ReflectedType.Name + "." + methodBase.Name, APLog.LogLevel.Information, "call _evAPI.Open");
                                    int ret = evAPI.Open();
                                    APLog.Print(methodBase.ReflectedType.Name + "." + methodBase.Name, APLog.LogLevel.Information, "Open=" + ret);
                                    if (ret == (int)ErrorCodeManager.Code.Success)
                                    {
                                        APLog.Print("TRACE", APLog.LogLevel.Information, "SyteTix.InitializeEvApi() Adr=" + item.IPAddress);
                                        evApiStateList[evApiList.Count - 1] = 1;
                                    }
                                }
                                else
                                {
                                    APLog.Print(methodBase.ReflectedType.Name + "." + methodBase.Name, APLog.LogLevel.Information, "Not ASR500");
                                }
                            }
                            catch (Exception ex)
                            {
                                APLog.Print(methodBase.ReflectedType.Name + "." + methodBase.Name, APLog.LogLevel.Error, "Exception=" + ex.ToString());
                                // 例外処理
                            }
                        }
                    }
                    // Reset is cleared only once the rebuild has run; from the next pass on, the
                    // loop goes straight to the reopen and select steps.
                    Reset = false;
                    evInfo2.Dispose();
                    evInfo2 = null;
                }
                // First pass: each device in state 0 gets another Open. Success moves it to 1;
                // failure leaves it at 0 for the next cycle, about WAITTIME later.
                for (int x = 0; x < evApiList.Count; x++)
                {
                    //値が0なら再確認
                    if ((int)evApiStateList[x] == 0)
                    {
                        APLog.Print(methodBase.ReflectedType.Name + "." + methodBase.Name, APLog.LogLevel.Information, "Select TimerEvents:ReOpen");
                        if (((NoticeEvAPI)evApiList[x]).Open() == (int)ErrorCodeManager.Code.Success)
                        {
                            evApiStateList[x] = 1;
                        }
                        else
                        {
                            evApiStateList[x] = 0;
                        }
                    }
                }
                // Second pass: only devices in state 1 are serviced with EVAPISelect(10). An
                // exception from one device is logged, and the other devices are still serviced.
                for (int x = 0; x < evApiList.Count; x++)
                {
                    //値が1なら処理実行
                    if ((int)evApiStateList[x] == 1)
                    {
                        try
                        {
                            ((NoticeEvAPI)evApiList[x]).EVAPISelect(10);
                        }
                        catch (Exception ex)
                        {
                            APLog.Print(methodBase.ReflectedType.Name + "." + methodBase.Name, APLog.LogLevel.Error, "Exception=" + ex.ToString());
                        }
                    }
                }
                // Sleeps WAITTIME (1000 ms) between cycles, so a device that failed to open is
                // retried roughly once per second.
                System.Threading.Thread.Sleep(WAITTIME);
            }
        }

        /// <summary>
        /// デバイスからのアラーム通知の処理
        /// </summary>
        /// <param name="sender">通知元</param>
        /// <param name="e">アラーム情報</param>
        private void EvApiControl_AlarmEvent(object sender, AlarmType e)
        {
            // Turns a device event into an alarm log (logKind 0), a hardware error log (logKind 1)
            // or nothing. Time zone and summer time come from the equipment's configured zone. The
            // entry is then forwarded to MainAPRemoteObject when that client is registered. Event
            // types that the switch does not list return before any lookup or log.
            APLog.Print("TRACE", APLog.LogLevel.Information, "EvApiControl_AlarmEvent(start)");
            int type = e.Param;
            int value = e.Value;
            NoticeEvAPI evAPI = (NoticeEvAPI)sender;
            int equipmentId = evAPI.EquipmentId;
            // CameraIndex is zero-based and channel numbers are one-based, so index 0 becomes
            // channel 1.
            int channelNo = e.CameraIndex[0] + 1;

            // チャンネル番号からカメラIDを取得
            Camera camera = new Camera();
            // The camera ID is taken from the first camera of the equipment whose ChannelId equals
            // channelNo. With no match, or a failed query, it stays 0.
            Collection<CameraModel> cameras;
            int cameraId = 0;
            if (camera.GetCameraList(equipmentId, out cameras) == (int)ErrorCodeManager.Code.Success)
            {
                foreach (CameraModel cam in cameras)
                {
                    if (cam.ChannelId == channelNo)
                    {
                        cameraId = cam.CameraId;
                        break;
                    }
                }
            }
            camera.Dispose();
            camera = null;
            cameras = null;

            // The MAC and both stored states are read before the switch. Cases 1007 and 1027 can
            // then compare the previous state with the new value after storing it on the device.
            string mac = evAPI.MacAddr;
            int connectionState = evAPI.ConnectionState;
            int archiveAlarmState = evAPI.ArchiveAlarmState;

            // 設備のタイムゾーン・サマータイム情報
            DateTime utcNow = DateTime.UtcNow;
            // getEquipmentTimeZoneInfo falls back to the local zone when the equipment or its zone
            // index is not found.
            TimeZoneInfo timeZoneInfo = getEquipmentTimeZoneInfo(equipmentId);
            // Base offset in minutes. TimeSpan hours and minutes share the sign, so an offset of
            // -03:30 gives -3 * 60 + -30 = -210.
            int timeZone = timeZoneInfo.BaseUtcOffset.Hours * 60 + timeZoneInfo.BaseUtcOffset.Minutes;
            bool summerTime = false;
            TimeSpan baseOffset = new TimeSpan(timeZoneInfo.BaseUtcOffset.Hours, timeZoneInfo.BaseUtcOffset.Minutes, 0);
            // Standard time adds only the base offset. If the zone's converted local time differs
            // from it, daylight saving is in effect. For a +01:00 zone with one daylight hour,
            // 12:00 UTC gives 13:00 standard and 14:00 local, so summerTime becomes true.
            DateTime standardTime = utcNow + baseOffset;
            DateTime localTime = TimeZoneInfo.ConvertTimeFromUtc(utcNow, timeZoneInfo);
            if (standardTime.CompareTo(localTime) != 0)
            {
                summerTime = true;
            }

            // Notification defaults: popup on, no picture output, four-stream match on and both
            // error parameters 0. logKind -1 means nothing is logged unless a case sets it.
            string message = "";
            bool popup = true;
            bool isStart = false;
            bool picout = false;
            bool fourStreamMatch = true;
            int errorParam1 = 0;
            int errorParam2 = 0;
            int logKind = -1;   // 0:アラーム,1:機器エラー
            string format = "";
            int category = 0;
            byte messageId = 0;
            byte alarmBit = 0;
            short extParam = 0;

            APLog.Print("TRACE", APLog.LogLevel.Information,
                "SyteTix.EvApiControl_AlarmEvent() type=" + type.ToString() + " value=" + value.ToString());

            // Each case sets either a literal message or a format from AlarmLogMessageManager.
            // logKind is set only for the value that should produce a log; for example, case 1014
            // with value 0 logs nothing.
            switch (type)
            {
                // Type 1001 sets no message and no logKind. It still passes the start-window check
                // and the equipment lookup below, but both log branches are skipped.
                case 1001:
                    break;

                case 1002:
                    if (value != 0)
                    {
                        message = "LOGIN_ERROR";
                        logKind = 1;
                    }
                    break;

                // The alarm format is fetched for category 0, message 0 and alarm bit 64, and
                // later filled with the value. Only value 1 is logged as an alarm.
                case 1006:
                    category = 0;
                    messageId = 0;
                    alarmBit = 64;
                    extParam = 0;
                    format = AlarmLogMessageManager.Instance.GetMessage(category, messageId, alarmBit, null, extParam);
                    if (value == 1)
                    {
                        logKind = 0;
                    }
                    break;

                // The new connection state is stored on the device first. A hardware error is
                // logged only on a change from 0 to 1 or from 1 to 0 compared with the previous
                // state; a repeated value or any other change is stored silently.
                case 1007:
                    evAPI.ConnectionState = value;
                    if (connectionState == 0 && value == 1)
                    {
                        message = "CAM " + channelNo.ToString() + " COMMUNICATION RECOVER";
                        logKind = 1;
                    }
                    if (connectionState == 1 && value == 0)
                    {
                        message = "CAM " + channelNo.ToString() + " COMMUNICATION ERROR";
                        logKind = 1;
                    }
                    break;

                // Types 1010 and 1011 share the format for alarm bit 8. Only value 1 is logged as
                // an alarm.
                case 1010:
                case 1011:
                    category = 0;
                    messageId = 0;
                    alarmBit = 8;
                    extParam = 0;
                    format = AlarmLogMessageManager.Instance.GetMessage(category, messageId, alarmBit, null, extParam);
                    if (value == 1)
                    {
                        logKind = 0;
                    }
                    break;

                case 1014:
                    if (value == 1)
                    {
                        message = "MAIN THERMAL ERROR";
                        logKind = 1;
                    }
                    break;

                case 1016:
                    if (value == 1)
                    {
                        message = "Not Support Error 02";
                        logKind = 1;
                    }
                    break;

                case 1017:
                    if (value == 1)
                    {
                        message = "HDD CAPACITY WARN";
                        logKind = 1;
                    }
                    break;

                case 1018:
                    if (value == 1)
                    {
                        message = "Not Support Error 03";
                        logKind = 1;
                    }
                    break;

                case 1020:
                    if (value == 1)
                    {
                        message = "Not Support Error 04";
                        logKind = 1;
                    }
                    break;

                case 1021:
                    if (value == 1)
                    {
                        message = "Not Support Error 05";
                        logKind = 1;
                    }
                    break;

                case 1022:
                    if (value == 1)
                    {
                        message = "STORAGE DEVICE ERROR";
                        logKind = 1;
                    }
                    break;

                // Only negative values are logged, and the value is embedded in the text, so -3
                // yields UpdateError:(-3).
                case 1023:
                    if (value < 0)
                    {
                        message = "UpdateError:(" + value.ToString() + ")";
                        logKind = 1;
                    }
                    break;

                // Same pattern as 1007, applied to the archive state. A change from -1 to 0 logs a
                // recovery and a change from 0 to -1 logs an error; other values are stored
                // without a log.
                case 1027:
                    evAPI.ArchiveAlarmState = value;
                    if (archiveAlarmState == -1 && value == 0)
                    {
                        message = "ASR500_ARCHIVE_COM_RECOVER";
                        logKind = 1;
                    }
                    if (archiveAlarmState == 0 && value == -1)
                    {
                        message = "ASR500_ARCHIVE_COM_ERROR";
                        logKind = 1;
                    }
                    break;

                // Unknown event types end the handler without touching startTime, the equipment
                // tables or the logs.
                default:
                    return;
            }

            // A format from AlarmLogMessageManager receives the event value as argument {0}.
            // Literal messages set in the switch are kept as they are.
            if (format != "")
            {
                message = string.Format(format, value);
            }

            long currentTime = System.DateTime.Now.Ticks;
            // Ticks are 100 ns, so AlarmKeepTime * 1000 * 1000 * 10 equals AlarmKeepTime seconds.
            // With AlarmKeepTime 1, an event more than 10,000,000 ticks after the last start is
            // flagged as a new start and moves startTime forward.
            if (currentTime - startTime > (AlarmKeepTime * WAITTIME * WAITTIME * 10))
            {
                isStart = true;
                startTime = currentTime;
            }

            // The sender's MAC must be a key of _equipmentInfoTable, which ReadEquipmentInfoFromDb
            // fills by MAC. Picture output is set only for the two network camera equipment types.
            EquipmentInfo equipmentInfo = new EquipmentInfo();
            EquipmentModel equipment;
            equipmentInfo.GetEquipmentInfo(_equipmentInfoTable[mac].EquipmentId, out equipment);
            if (equipment.EquipmentType == (int)EquipmentModel.EquipmentTypeCodes.NW_CAMERA ||
                equipment.EquipmentType == (int)EquipmentModel.EquipmentTypeCodes.NW_CAMERA_LENS)
            {
                picout = true;
            }
            equipmentInfo.Dispose();

            try
            {
                APLog.Print("TRACE", APLog.LogLevel.Information,
                    "EvApiControl_AlarmEvent" + utcNow.ToString() + " " + timeZone.ToString() + " " + summerTime.ToString()
                    + " " + equipmentId.ToString() + " " + cameraId.ToString());

                // Alarm branch. With the VideoInsightJustInCase or SupportVideoInsight option, a
                // similar earlier alarm row is updated first, and a new row is added only when
                // nothing was updated. Without those options a row is always added.
                if (logKind == 0)
                {
                    bool alarmFlag = true;
                    using (LogInfo logInfo = new LogInfo())
                    {
                        lock (SyncObjectForAddLog)
                        {
                            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.VideoInsightJustInCase) ||
                                ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.SupportVideoInsight))
                            {
                                int updatedCount = 0;
                                logInfo.UpdateSimilarAlarmLog(utcNow, utcNow, summerTime, timeZone, message, category, equipmentId, cameraId, picout, out updatedCount);
                                // alarmFlag follows picout when an existing row was updated. When
                                // a new row is added it takes the inverse, the same value passed
                                // to AddAlarmLog.
                                alarmFlag = picout;
                                if (updatedCount == 0)
                                {
                                    logInfo.AddAlarmLog(utcNow, message, equipmentId, cameraId, summerTime, timeZone, messageId, category, !picout, utcNow, null);
                                    alarmFlag = !picout;
                                }
                            }
                            else
                            {
                                logInfo.AddAlarmLog(utcNow, message, equipmentId, cameraId, summerTime, timeZone, messageId, category, utcNow);
                            }
                        }
                    }
                    // If the MainAPRemoteObject client is not registered, notification is skipped;
                    // the log row has already been written.
                    if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
                    {
                        MainAPRemoteObjectWrapper.NotifyAlarm(
                            (MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"),
                            utcNow, timeZone, summerTime, equipmentId, cameraId, message,
                            popup, isStart, picout, fourStreamMatch, null, messageId, alarmFlag, category);
                    }
                }
                else if (logKind == 1)
                {
                    // Hardware error branch. The row is written under the shared log lock and then
                    // forwarded with zero error parameters and an empty extra string.
                    using (LogInfo logInfo = new LogInfo())
                    {
                        lock (SyncObjectForAddLog)
                        {
                            logInfo.AddHardwareErrorLog(utcNow, message, equipmentId, cameraId, summerTime, timeZone, messageId, category);
                        }
                    }
                    if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
                    {
                        MainAPRemoteObjectWrapper.NotifyHardwareError(
                            (MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"),
                            utcNow, timeZone, summerTime, equipmentId, cameraId, message,
                            errorParam1, errorParam2, "", false, false, null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while writing or forwarding is logged at Information level and not
                // rethrown, so the device poll loop keeps running.
                APLog.Print("SyteTix.EvApiControl_AlarmEvent", APLog.LogLevel.Information, ex.ToString());
            }
        }

        /// <summary>
        /// デバイスからのエラー通知の処理
        /// </summary>
        /// <param name="sender">通知元</param>
        /// <param name="e">エラー情報</param>
        private void EvApiControl_ErrorEvent(object sender, ErrorArgs e)
        {
            // Error codes -8 and -6 put the sending device back into state 0 and close it, so the
            // poll loop reopens it on its next pass. Other codes are only logged. The device is
            // matched by EquipmentId, and only the first match is changed.
            APLog.Print("EvApiControl_ErrorEvent", APLog.LogLevel.Information, "EvApiControl_ErrorEvent ErrorCode=" + e.ErrorCode.ToString());
            int errorCode = e.ErrorCode;
            if (errorCode == -8 || errorCode == -6)
            {
                for (int x = 0; x < evApiList.Count; x++)
                {
                    if (((NoticeEvAPI)evApiList[x]).EquipmentId == ((NoticeEvAPI)sender).EquipmentId)
                    {
                        // 再接続対象にする
                        evApiStateList[x] = 0;
                        ((NoticeEvAPI)evApiList[x]).Close();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// デバイスの再接続と受信処理
        /// </summary>
        private void EvApiSelectTimer(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Performs one reopen-and-select pass over the device list: the same two steps as a
            // cycle of InitializeEvApi, without the sleep or the Reset handling. An exception from
            // EVAPISelect is not caught here.
            APLog.Print("TRACE", APLog.LogLevel.Information, "Select TimerEvents");
            for (int x = 0; x < evApiList.Count; x++)
            {
                //値が0なら再確認
                if ((int)evApiStateList[x] == 0)
                {
                    if (((NoticeEvAPI)evApiList[x]).Open() == (int)ErrorCodeManager.Code.Success)
                    {
                        evApiStateList[x] = 1;
                    }
                    else
                    {
                        evApiStateList[x] = 0;
                    }
                }
            }
            for (int x = 0; x < evApiList.Count; x++)
            {
                //値が1なら処理実行
                if ((int)evApiStateList[x] == 1)
                {
                    ((NoticeEvAPI)evApiList[x]).EVAPISelect(10);
                }
            }
        }

        /// <summary>
        /// Settings for the alarm listener: whether to receive at all, the listen port, the
        /// per-receive byte limit and the client limit.
        /// </summary>
        private class ConnectionInfo
        {
            private bool _doesReceive;
            private int _port;
            private int _maxBytes;
            private int _maxClient;

            public bool DoesReceive
            {
                get { return this._doesReceive; }
                set { this._doesReceive = value; }
            }

            public int Port
            {
                get { return this._port; }
                set { this._port = value; }
            }

            public int MaxBytes
            {
                get { return this._maxBytes; }
                set { this._maxBytes = value; }
            }

            public int MaxClient
            {
                get { return this._maxClient; }
                set { this._maxClient = value; }
            }
        }

        /// <summary>
        /// 設定を読み出す
        /// </summary>
        /// <returns>設定</returns>
        private static ConnectionInfo ReadSettingFromDb()
        {
            // If the system setting cannot be read, the returned ConnectionInfo keeps its
            // defaults: DoesReceive false and every number 0. InitializeServerSocket then creates
            // no listener.
            APLog.Print("TRACE", APLog.LogLevel.Information, "SyteTix.ReadSettingFromDb()");
            ConnectionInfo info = new ConnectionInfo();

            #region データベースから情報取得

            SystemSetting systemSetting = new SystemSetting();
            SystemSettingModel ssModel;
            int retValue = systemSetting.GetSystemSetting(out ssModel, null);

            if (retValue == (int)ErrorCodeManager.Code.Success)
            {
                // The byte and client limits are fixed here at 1024 and 64; they are not read from
                // the database.
                info.MaxClient = 64;
                info.MaxBytes = 1024;

                // Only the reception flag and the port come from the stored system setting.
                info.DoesReceive = ssModel.OriginalAlarmReceptionFlag;
                info.Port = ssModel.OriginalPortNo;
            }
            systemSetting.Dispose();
            return info;
            #endregion
        }

        /// <summary>
        /// Per-equipment lookup data built by ReadEquipmentInfoFromDb. It maps channels to camera
        /// IDs and holds two terminal tables whose values are camera bit masks; the second table
        /// yields channels above 64. FM server entries use only EquipmentId, IPAddress, srvPort,
        /// OperationMode and the channel map.
        /// </summary>
        public class AlarmEquipmentInfo
        {
            private Dictionary<short, int> _cameraIds = new Dictionary<short, int>();
            private Dictionary<int, System.Nullable<long>> _cameraTerminals = new Dictionary<int, System.Nullable<long>>();
            private Dictionary<int, System.Nullable<long>> _cameraTerminalsOver64 = new Dictionary<int, System.Nullable<long>>();
            private int _equipmentId;
            private string _ipAddress;
            private int _srvPort;
            private int _OperationMode;

            public int EquipmentId
            {
                get { return this._equipmentId; }
                set { this._equipmentId = value; }
            }

            public string IPAddress
            {
                get { return this._ipAddress; }
                set { this._ipAddress = value; }
            }

            public int srvPort
            {
                get { return this._srvPort; }
                set { this._srvPort = value; }
            }

            public int OperationMode
            {
                get { return this._OperationMode; }
                set { this._OperationMode = value; }
            }

            /// <summary>
            /// Throws KeyNotFoundException for a channel that was never added.
            /// </summary>
            public int GetCameraId(short channel)
            {
                return _cameraIds[channel];
            }

            /// <summary>
            /// Returns null or 0 unchanged. Otherwise it returns the one-based position of the
            /// lowest set bit: a mask of 12 (bits 2 and 3) returns 3. The terminal must exist, or
            /// the indexer throws.
            /// </summary>
            public long? GetTerminalSmallNo(int terminalNo)
            {
                long? channel = _cameraTerminals[terminalNo];
                if (channel != null && channel != 0)
                {
                    // The loop has no end condition. It stops because a non-zero mask always has a
                    // set bit within 64 positions.
                    for (int i = 0;; i++)
                    {
                        if ((channel.Value & (1L << i)) != 0)
                        {
                            channel = i + 1;
                            break;
                        }
                    }
                }
                return channel;
            }

            /// <summary>
            /// This is 32 for entries built from equipment rows, since terminals 1 to 32 are always
            /// added, and 0 for FM server entries.
            /// </summary>
            public int GetTerminalCount()
            {
                return _cameraTerminals.Count;
            }

            public bool ContainsCameraChannel(short channel)
            {
                return _cameraIds.ContainsKey(channel);
            }

            public bool ContainsCameraTerminal(int terminal)
            {
                return _cameraTerminals.ContainsKey(terminal);
            }

            /// <summary>
            /// Dictionary.Add throws ArgumentException when the same channel is added twice to one
            /// entry.
            /// </summary>
            public void AddCameraId(short channel, int cameraId)
            {
                _cameraIds.Add(channel, cameraId);
            }

            /// <summary>
            /// Stores the nullable mask as read. Adding the same terminal number a second time
            /// throws.
            /// </summary>
            public void AddTerminalNo(int terminal, long? channel)
            {
                _cameraTerminals.Add(terminal, channel);
            }

            /// <summary>
            /// Same lowest-set-bit search as GetTerminalSmallNo, over the second table.
            /// MakeReceivedDataInfo adds 64 to a non-zero result, so a mask of 1 becomes channel
            /// 65.
            /// </summary>
            public long? GetTerminalSmallNoOver64(int terminalNo)
            {
                long? channel = _cameraTerminalsOver64[terminalNo];
                if (channel != null && channel != 0)
                {
                    for (int i = 0; ; i++)
                    {
                        if ((channel.Value & (1L << i)) != 0)
                        {
                            channel = i + 1;
                            break;
                        }
                    }
                }
                return channel;
            }

            public int GetTerminalOver64Count()
            {
                return _cameraTerminalsOver64.Count;
            }

            public bool ContainsCameraTerminalOver64(int terminal)
            {
                return _cameraTerminalsOver64.ContainsKey(terminal);
            }

            public void AddTerminalNoOver64(int terminal, long? channel)
            {
                _cameraTerminalsOver64.Add(terminal, channel);
            }
        }

        /// <summary>
        /// 設備情報を読み出す
        /// </summary>
        private void ReadEquipmentInfoFromDb()
        {
            // Rebuilds every lookup table from scratch. All eight dictionaries are cleared first,
            // so a failed equipment query leaves them empty rather than holding the previous load.
            APLog.Print("TRACE", APLog.LogLevel.Information, "SyteTix.ReadEquipmentInfoFromDb()");
            this._equipmentInfoTable.Clear();
            this._cameraInfoTable.Clear();
            this._fmServerInfoTable.Clear();
            this._fmsCamInfoTable.Clear();
            this._cnvCamtoEqID.Clear();
            this._dicEqCatalogName.Clear();
            this._dicEqTimeZone.Clear();
            this._dicEqType.Clear();

            #region カタログ情報メタファイル読み込み
            // The catalog metadata is initialized before the equipment list is read.
            this._asLogicMain.Initialize();
            #endregion

            EquipmentInfo equipmentInfo = new EquipmentInfo();
            Collection<EquipmentModel> items;
            int ret = equipmentInfo.GetEquipmentList(out items);

            if (ret == (int)ErrorCodeManager.Code.Success)
            {
                for (int index = 0; index < items.Count; index++)
                {
                    EquipmentModel item = items[index];
                    string key = item.MacAddress;

                    // FM server rows go only into the FM tables, keyed by the server IP and by
                    // each node IP, all pointing to one AlarmEquipmentInfo. The first row for an
                    // IP wins, and the loop continues without creating an equipment entry.
                    if (item.EquipmentType == (int)EquipmentModel.EquipmentTypeCodes.FM_SERVER)
                    {
                        if (_fmServerInfoTable.ContainsKey(item.IPAddress) == false)
                        {
                            AlarmEquipmentInfo fmServerInfo = new AlarmEquipmentInfo();
                            fmServerInfo.EquipmentId = item.EquipmentId;
                            fmServerInfo.IPAddress = item.IPAddress;
                            fmServerInfo.srvPort   = item.HttpPortNo;
                            FMServerCameraInfo fmsCamera = new FMServerCameraInfo();
                            Collection<FMServerCameraInfoModel.FMSERVER_CAMERA_INFO> FMServerCameraList = null;
                            if (fmsCamera.GetFMServerCameraList(item.EquipmentId, out FMServerCameraList) == (int)ErrorCodeManager.Code.Success)
                            {
                                for (int i = 0; i < FMServerCameraList.Count; ++i)
                                {
                                    // Each FM server camera is stored by GUID as the pair
                                    // [equipment ID, camera ID]; CheckFMServerAlarm reads this
                                    // pair from the GUID in a face-search alarm. A repeated GUID
                                    // makes Add throw.
                                    int[] wkFmsCam = new int[2];

                                    // Convert.ToInt16 throws when the channel value does not fit a
                                    // short.
                                    short channel = System.Convert.ToInt16(FMServerCameraList[i].ChannelID);
                                    int cameraId = FMServerCameraList[i].CameraID;
                                    fmServerInfo.AddCameraId(channel, cameraId);

                                    wkFmsCam[0] = item.EquipmentId;
                                    wkFmsCam[1] = FMServerCameraList[i].CameraID;
                                    _fmsCamInfoTable.Add(FMServerCameraList[i].GUID, wkFmsCam);
                                }
                            }


                            FMServerInfoModel fmsModel = new FMServerInfoModel();
                            equipmentInfo.GetFMServerNodeList(item.EquipmentId, out fmsModel);

                            // MakeReceivedDataInfo checks this value: a server in mode 0 rejects
                            // face-search data that reports a non-zero mode.
                            fmServerInfo.OperationMode = fmsModel.OperationMode;

                            _fmServerInfoTable.Add(item.IPAddress, fmServerInfo);

                            // A node address is added only if it is not yet present, so an address
                            // shared with an earlier server keeps that server's entry.
                            foreach (string node in fmsModel.NodeList)
                            {
                                if (_fmServerInfoTable.ContainsKey(node) == false)
                                {
                                    _fmServerInfoTable.Add(node, fmServerInfo);
                                }
                            }
                        }
                        continue;
                    }

                    // Other equipment is keyed by MAC. A later row with the same MAC is skipped,
                    // so the MAC stays bound to the first equipment ID.
                    if (_equipmentInfoTable.ContainsKey(key) == false)
                    {
                        AlarmEquipmentInfo equipInfo = new AlarmEquipmentInfo();

                        equipInfo.EquipmentId = item.EquipmentId;
                        equipInfo.IPAddress = item.IPAddress;

                        // Terminals 1 to 32 each store the nullable mask from the matching
                        // Terminal...Camera164 field. The block after it stores the Camera65_128
                        // fields in the Over64 table under the same terminal numbers.
                        equipInfo.AddTerminalNo(1, item.Terminal1Camera164);
                        equipInfo.AddTerminalNo(2, item.Terminal2Camera164);
                        equipInfo.AddTerminalNo(3, item.Terminal3Camera164);
                        equipInfo.AddTerminalNo(4, item.Terminal4Camera164);
                        equipInfo.AddTerminalNo(5, item.Terminal5Camera164);
                        equipInfo.AddTerminalNo(6, item.Terminal6Camera164);
                        equipInfo.AddTerminalNo(7, item.Terminal7Camera164);
                        equipInfo.AddTerminalNo(8, item.Terminal8Camera164);
                        equipInfo.AddTerminalNo(9, item.Terminal9Camera164);
                        equipInfo.AddTerminalNo(10, item.Terminal10Camera164);
                        equipInfo.AddTerminalNo(11, item.Terminal11Camera164);
                        equipInfo.AddTerminalNo(12, item.Terminal12Camera164);
                        equipInfo.AddTerminalNo(13, item.Terminal13Camera164);
                        equipInfo.AddTerminalNo(14, item.Terminal14Camera164);
                        equipInfo.AddTerminalNo(15, item.Terminal15Camera164);
                        equipInfo.AddTerminalNo(16, item.Terminal16Camera164);
                        equipInfo.AddTerminalNo(17, item.Terminal17Camera164);
                        equipInfo.AddTerminalNo(18, item.Terminal18Camera164);
                        equipInfo.AddTerminalNo(19, item.Terminal19Camera164);
                        equipInfo.AddTerminalNo(20, item.Terminal20Camera164);
                        equipInfo.AddTerminalNo(21, item.Terminal21Camera164);
                        equipInfo.AddTerminalNo(22, item.Terminal22Camera164);
                        equipInfo.AddTerminalNo(23, item.Terminal23Camera164);
                        equipInfo.AddTerminalNo(24, item.Terminal24Camera164);
                        equipInfo.AddTerminalNo(25, item.Terminal25Camera164);
                        equipInfo.AddTerminalNo(26, item.Terminal26Camera164);
                        equipInfo.AddTerminalNo(27, item.Terminal27Camera164);
                        equipInfo.AddTerminalNo(28, item.Terminal28Camera164);
                        equipInfo.AddTerminalNo(29, item.Terminal29Camera164);
                        equipInfo.AddTerminalNo(30, item.Terminal30Camera164);
                        equipInfo.AddTerminalNo(31, item.Terminal31Camera164);
                        equipInfo.AddTerminalNo(32, item.Terminal32Camera164);

                        equipInfo.AddTerminalNoOver64(1, item.Terminal1Camera65_128);
                        equipInfo.AddTerminalNoOver64(2, item.Terminal2Camera65_128);
                        equipInfo.AddTerminalNoOver64(3, item.Terminal3Camera65_128);
                        equipInfo.AddTerminalNoOver64(4, item.Terminal4Camera65_128);
                        equipInfo.AddTerminalNoOver64(5, item.Terminal5Camera65_128);
                        equipInfo.AddTerminalNoOver64(6, item.Terminal6Camera65_128);
                        equipInfo.AddTerminalNoOver64(7, item.Terminal7Camera65_128);
                        equipInfo.AddTerminalNoOver64(8, item.Terminal8Camera65_128);
                        equipInfo.AddTerminalNoOver64(9, item.Terminal9Camera65_128);
                        equipInfo.AddTerminalNoOver64(10, item.Terminal10Camera65_128);
                        equipInfo.AddTerminalNoOver64(11, item.Terminal11Camera65_128);
                        equipInfo.AddTerminalNoOver64(12, item.Terminal12Camera65_128);
                        equipInfo.AddTerminalNoOver64(13, item.Terminal13Camera65_128);
                        equipInfo.AddTerminalNoOver64(14, item.Terminal14Camera65_128);
                        equipInfo.AddTerminalNoOver64(15, item.Terminal15Camera65_128);
                        equipInfo.AddTerminalNoOver64(16, item.Terminal16Camera65_128);
                        equipInfo.AddTerminalNoOver64(17, item.Terminal17Camera65_128);
                        equipInfo.AddTerminalNoOver64(18, item.Terminal18Camera65_128);
                        equipInfo.AddTerminalNoOver64(19, item.Terminal19Camera65_128);
                        equipInfo.AddTerminalNoOver64(20, item.Terminal20Camera65_128);
                        equipInfo.AddTerminalNoOver64(21, item.Terminal21Camera65_128);
                        equipInfo.AddTerminalNoOver64(22, item.Terminal22Camera65_128);
                        equipInfo.AddTerminalNoOver64(23, item.Terminal23Camera65_128);
                        equipInfo.AddTerminalNoOver64(24, item.Terminal24Camera65_128);
                        equipInfo.AddTerminalNoOver64(25, item.Terminal25Camera65_128);
                        equipInfo.AddTerminalNoOver64(26, item.Terminal26Camera65_128);
                        equipInfo.AddTerminalNoOver64(27, item.Terminal27Camera65_128);
                        equipInfo.AddTerminalNoOver64(28, item.Terminal28Camera65_128);
                        equipInfo.AddTerminalNoOver64(29, item.Terminal29Camera65_128);
                        equipInfo.AddTerminalNoOver64(30, item.Terminal30Camera65_128);
                        equipInfo.AddTerminalNoOver64(31, item.Terminal31Camera65_128);
                        equipInfo.AddTerminalNoOver64(32, item.Terminal32Camera65_128);

                        Camera camera = new Camera();
                        Collection<CameraModel> cameras;
                        if (camera.GetCameraList(item.EquipmentId, out cameras) == (int)ErrorCodeManager.Code.Success)
                        {
                            for (int i = 0; i < cameras.Count; ++i)
                            {
                                // The channel-to-camera map belongs to this equipment; the
                                // IP-keyed camera table below is shared across all equipment.
                                short channel = System.Convert.ToInt16(cameras[i].ChannelId);
                                int cameraId = cameras[i].CameraId;
                                equipInfo.AddCameraId(channel, cameraId);

                                // An encoder channel of 0 is stored as 1. A camera with
                                // EncChannelId 0 and one with 1 at the same IP therefore share key
                                // 1, and the one loaded first wins.
                                int encChannelId = cameras[i].EncChannelId == 0 ? 1 : cameras[i].EncChannelId;

                                if (_cameraInfoTable.ContainsKey(cameras[i].IPAddress) == false)
                                {
                                    _cameraInfoTable.Add(cameras[i].IPAddress, new Dictionary<int, CameraModel>());
                                }
                                if (_cameraInfoTable[cameras[i].IPAddress].ContainsKey(encChannelId) == false)
                                {
                                    _cameraInfoTable[cameras[i].IPAddress].Add(encChannelId, cameras[i]);

                                }

                                // Camera-to-equipment map used by SetASF900AlarmTimeZone. The
                                // first equipment seen for a camera ID wins.
                                if (_cnvCamtoEqID.ContainsKey(cameraId) == false)
                                {
                                    _cnvCamtoEqID.Add(cameraId, item.EquipmentId);
                                }
                            }
                        }
                        camera.Dispose();
                        camera = null;

                        this._equipmentInfoTable.Add(key, equipInfo);

                        // The catalog name, time zone index and equipment type per equipment ID
                        // feed SetASF900AlarmTimeZone; for each, the first value stored wins.
                        if (_dicEqCatalogName.ContainsKey(item.EquipmentId) == false)
                        {
                            _dicEqCatalogName.Add(item.EquipmentId, item.CatalogName);
                        }

                        if (_dicEqTimeZone.ContainsKey(item.EquipmentId) == false)
                        {
                            _dicEqTimeZone.Add(item.EquipmentId, item.TimeZone);
                        }

                        if (_dicEqType.ContainsKey(item.EquipmentId) == false)
                        {
                            _dicEqType.Add(item.EquipmentId, item.EquipmentType);
                        }
                    }
                }
            }
            else
            {
                // A failed equipment query goes to the system event log with its return code, and
                // the tables stay empty.
                this.writeEventLog("ReadEquipmentInfoFromDB_Err: " + ret.ToString(), EventLogEntryType.Information);
            }
            equipmentInfo.Dispose();
            equipmentInfo = null;

            return;
        }

        /// <summary>
        /// Builds the option list from the registered licence keys. Release keys always count. Demo
        /// keys count only while CheckRegistKeyPeriod accepts their registration date and the
        /// current time is after StartDate. The shared ConstantManager.OptionList is replaced only
        /// when at least one option was found, so an empty result keeps the previous list.
        /// </summary>
        private void ReadOptionLicence()
        {
            APLog.Print("TRACE", APLog.LogLevel.Information, "SyteTix.ReadOptionLicence()");
            // The keys are read from the registry before the key list is taken from the
            // LicenceKeyManage instance.
            LicenceKeyManage.InstanceDirect.GetRegistryDirect(false);

            List<RegistKeyInfoOption> regkeylist = LicenceKeyManage.Instance.RegistKeyInfoOption;
            List<LicenceKeyManage.OptionFunction> optionList = new List<LicenceKeyManage.OptionFunction>();

            for (int ki = 0; ki < regkeylist.Count; ki++)
            {
                if (regkeylist[ki].Category == (int)LicenceKeyManage.RegistKeyType.Release)
                {
                    optionList.Add((LicenceKeyManage.OptionFunction)regkeylist[ki].Function);
                    APLog.Print("TRACE", APLog.LogLevel.Information,
                        "SyteTix.ReadOptionLicence() 製品版 "
                        + ((LicenceKeyManage.OptionFunction)regkeylist[ki].Function).ToString());
                }
                else if (regkeylist[ki].Category == (int)LicenceKeyManage.RegistKeyType.Demo)
                {
                    int remaindate = 0;
                    if (LicenceKeyManage.Instance.CheckRegistKeyPeriod(regkeylist[ki].RegistrationDate, ref remaindate))
                    {
                        if (DateTime.Now > LicenceKeyManage.Instance.StartDate)
                        {
                            optionList.Add((LicenceKeyManage.OptionFunction)regkeylist[ki].Function);
                            APLog.Print("TRACE", APLog.LogLevel.Information,
                                "SyteTix.ReadOptionLicence() デモ版 "
                                + ((LicenceKeyManage.OptionFunction)regkeylist[ki].Function).ToString());
                        }
                    }
                }
            }
            if (optionList.Count != 0)
            {
                ConstantManager.OptionList = optionList;
            }
            // ChangeMaxAlarmLog runs whether or not the option list was replaced.
            ConstantManager.Instance.ChangeMaxAlarmLog();

            APLog.Print("TRACE", APLog.LogLevel.Information,
                "SyteTix.ReadOptionLicence() OptionList Num=" 
                + ConstantManager.OptionList.Count.ToString());

            foreach (LicenceKeyManage.OptionFunction option in ConstantManager.OptionList)
            {
                APLog.Print("TRACE", APLog.LogLevel.Information,
                    "SyteTix.ReadOptionLicence() Option  "
                    + option.ToString());
            }
        }

        /// <summary>
        /// サーバーソケットの初期化
        /// </summary>
        /// <param name="info">設定</param>
        private void InitializeServerSocket(ConnectionInfo info)
        {
            // Any existing listeners are disposed before new ones are configured. The new
            // listeners are not started here; Execute or InitializeWhileStarting starts them.
            APLog.Print("TRACE", APLog.LogLevel.Information, "SyteTix.InitializeServerSocket()");
            lock (this._syncRoot)
            {
                if (this._server != null)
                {
                    this._server.Dispose();
                    this._server = null;
                }

                if (this._serverVI != null)
                {
                    this._serverVI.Dispose();
                    this._serverVI = null;
                }

                if (info.DoesReceive)
                {
                    this._server = new SocketServerComponent();
                    this._server.DefaultMaxReceiveBytes = info.MaxBytes;
                    this._server.ListenPort = info.Port;
                    this._server.MaxClient = info.MaxClient;
                    this._server.CompleteAccept += Server_CompleteAccept;

                    // The second listener exists only with the SupportVideoInsightServer option,
                    // which is why ReadOptionLicence must run before this method. Its port comes
                    // from the VIAlarmPort constant, and it shares the same accept handler and
                    // limits.
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.SupportVideoInsightServer))
                    {
                        this._serverVI = new SocketServerComponent();
                        this._serverVI.DefaultMaxReceiveBytes = info.MaxBytes;
                        this._serverVI.ListenPort = ConstantManager.Instance.GetAsInt("VIAlarmPort");
                        this._serverVI.MaxClient = info.MaxClient;
                        this._serverVI.CompleteAccept += Server_CompleteAccept;
                    }
                }
                else
                {
                    // With reception turned off both listener fields stay null, and Execute
                    // returns at once.
                    this.writeEventLog("SyteTix.InitializeServerSocket() Server_CompleteAccept NotSet", EventLogEntryType.Information);
                }
            }
        }

        /// <summary>
        /// Acceptイベントの処理
        /// </summary>
        /// <param name="sender">Acceptの発生元</param>
        /// <param name="e">Acceptの結果を持つオブジェクト</param>
        private void Server_CompleteAccept(object sender, CompleteAcceptEventArgs e)
        {
            APLog.Print("TRACE", APLog.LogLevel.Information, "SyteTix.Server_CompleteAccept()");
            // Each accepted client gets its own receive and close handlers. No parsing happens
            // until the client closes.
            e.SocketClient.CompleteReceive += SocketClient_CompleteReceive;
            e.SocketClient.SocketClosed += SocketClient_SocketClosed;
        }

        /// <summary>
        /// 受信が完了した時の処理
        /// </summary>
        /// <param name="sender">受信完了の発生元</param>
        /// <param name="e">イベントデータ</param>
        private void SocketClient_CompleteReceive(object sender, EventArgs e)
        {
            // Appends each received chunk to a List<byte> kept in the client's Tag. A packet split
            // across several receives is therefore joined before SocketClient_SocketClosed parses
            // it.
            APLog.Print("TRACE", APLog.LogLevel.Information, 
                "SyteTix.SocketClient_CompleteReceive() [TickCount:" + Environment.TickCount + "]");
            AsyncSocketClient c = (AsyncSocketClient)sender;
            List<byte> receivedData;

            // The first chunk creates the buffer; later chunks reuse the same list, and Tag is
            // reassigned to it each time.
            if (c.Tag == null)
            {
                receivedData = new List<byte>();
            }
            else
            {
                receivedData = (List<byte>)c.Tag;
            }

            receivedData.AddRange(c.ReceiveData);
            c.Tag = receivedData;
        }

        /// <summary>
        /// 切断されたときの処理
        /// </summary>
        /// <param name="sender">切断の発生元</param>
        /// <param name="e">イベントデータ</param>
        private void SocketClient_SocketClosed(object sender, AsyncCompletedEventArgs e)
        {
            // Processes the whole buffered message when a client closes. A cancelled close writes
            // a socket error system log only when an exception is attached. A normal close parses
            // the buffer with MakeReceivedDataInfo and passes it to the first processor that
            // accepts it. Every path ends with a forced garbage collection and a trace of memory
            // and GUI handle counts.
            APLog.Print("TRACE", APLog.LogLevel.Information,
                "SyteTix.SocketClient_SocketClosed() [TickCount:" + Environment.TickCount + "]");
            if (e.Cancelled)
            {
                Exception ex = e.Error;
                if (ex != null)
                {
                    // ソケットエラーのシステムログを記録する
                    using (LogInfo logInfo = new LogInfo())
                    {
                        lock (SyncObjectForAddLog)
                        {
                            logInfo.AddSystemErrorLog("SYS_LOG_ALARMRECEIVEERROROCCURRED", 0, 0, 0);
                        }
                    }

                    APLog.Print("SyteTix.SocketClient_SocketClosed() error", APLog.LogLevel.Warning, ex.ToString());
                }
                else
                {
                    APLog.Print("SyteTix.SocketClient_SocketClosed()", APLog.LogLevel.Warning, "例外がnull");
                }
            }
            else
            {
                // A client that closed without sending anything has a null Tag, and nothing is
                // parsed for it.
                AsyncSocketClient c = (AsyncSocketClient)sender;
                List<byte> receivedData = (List<byte>)c.Tag;

                if (receivedData != null)
                {
                    // The sender address and a hex dump of the full buffer are logged before
                    // parsing, so rejected data can still be inspected in the trace.
                    APLog.Print("★" + c.ClientIpAddress + "からアラーム受信", APLog.LogLevel.Information, "");
                    APLog.Print("** 受信データ Dump ** ", APLog.LogLevel.Information, "\r\n" + GetDumpByteArrayString(receivedData.ToArray()));

                    try
                    {
                        // 受信したアラームデータの情報を作成する
                        ReceivedDataInfo rdi = MakeReceivedDataInfo(receivedData.ToArray());
                        APLog.Print("** 受信 ** ", APLog.LogLevel.Information, "\r\n" + rdi.ToString());

                        // 受信したアラームデータの処理
                        bool isFinish = false;
                        // Processors are tried in _alarmProcessors order (delete, error, alarm),
                        // each built fresh through its parameterless constructor. The first whose
                        // CanProcess returns true handles the data, and the rest are skipped.
                        for (int i = 0; i < _alarmProcessors.Length; i++)
                        {
                            IAlarmProcessor p = (IAlarmProcessor)_alarmProcessors[i].GetConstructor(Type.EmptyTypes).Invoke(new object[] { });

                            if (p.CanProcess(rdi))
                            {
                                bool isStart = false;
                                long currentTime = System.DateTime.Now.Ticks;

                                // Same start window as for device alarms, measured against the
                                // shared static startTime.
                                if (currentTime - startTime > (AlarmKeepTime * WAITTIME * WAITTIME * 10))
                                {
                                    isStart = true;
                                    startTime = currentTime;
                                }
                                p.Process(rdi, isStart); 
                                isFinish = true;
                                break;
                            }
                        }
                        // Data that no processor accepts becomes a BadFormat exception, so it is
                        // logged like other invalid data.
                        if (!isFinish)
                        {
                            throw new InvalidReceivedDataException("cannot process", InvalidReceivedDataReason.BadFormat, rdi.EquipmentId, 0);
                        }
                    }
                    catch (InvalidReceivedDataException ex)
                    {
                        // NOP alarms are dropped without a system log. Every other reason maps to
                        // a system log key, with unknown reasons using the bad-format key, and the
                        // equipment and camera IDs carried by the exception are recorded.
                        if (ex.Reason != InvalidReceivedDataReason.NopAlarm)
                        {
                            string logMessage;
                            switch (ex.Reason)
                            {
                                case InvalidReceivedDataReason.NoMatchEquipment:
                                    logMessage = "SYS_LOG_ALARMNOMATCHEQUIPMENT";
                                    break;

                                case InvalidReceivedDataReason.BadCategory:
                                    logMessage = "SYS_LOG_ALARMBADCATEGORY";
                                    break;

                                case InvalidReceivedDataReason.BadMessageId:
                                    logMessage = "SYS_LOG_ALARMBADMESSAGEID";
                                    break;
                                    
                                case InvalidReceivedDataReason.MismatchFMOperationMode:
                                    logMessage = "SYS_LOG_ALARMMISMATCHFMOPERATIONMODE";
                                    break;

                                default:
                                    logMessage = "SYS_LOG_ALARMBADFORMAT";
                                    break;
                            }

                            // ソケットエラーのシステムログを記録する
                            using (LogInfo logInfo = new LogInfo())
                            {
                                lock (SyncObjectForAddLog)
                                {
                                    logInfo.AddSystemErrorLog(logMessage, ex.EquipmentId, ex.CameraId, 0);
                                }
                            }
                        }

                        APLog.Print("SyteTix.SocketClient_SocketClosed()", APLog.LogLevel.Warning, ex.ToString());
                    }
                    catch (Exception ex)
                    {
                        // ソケットエラーのシステムログを記録する
                        using (LogInfo logInfo = new LogInfo())
                        {
                            lock (SyncObjectForAddLog)
                            {
                                // Any other failure, such as a missing table key during parsing,
                                // is logged under a generic key with zero IDs.
                                logInfo.AddSystemErrorLog("SYS_LOG_ALARMERROROCCURRED", 0, 0, 0);
                            }
                        }

                        APLog.Print("SyteTix.SocketClient_SocketClosed()", APLog.LogLevel.Warning, ex.ToString());
                    }
                }
            }

            APLog.Print("MEMORY", APLog.LogLevel.Information, "★ReleaseMemory Before= " + GC.GetTotalMemory(false).ToString());
            // Forces a full collection after each closed connection and logs the heap total before
            // and after.
            GC.Collect();
            APLog.Print("MEMORY", APLog.LogLevel.Information, "☆ReleaseMemory After= " + GC.GetTotalMemory(false).ToString());
            int GdiUsage = GetGuiResourcesGDICount();
            int UserUsage = GetGuiResourcesUserCount();
            APLog.Print("SyteTixResource", APLog.LogLevel.Information, "■GDI Resource:" + GdiUsage + " ■USER Resource:" + UserUsage);
            APLog.Print("TRACE", APLog.LogLevel.Information, 
                "SyteTix.SocketClient_SocketClosed() end [TickCount:" + Environment.TickCount + "]");
        }
        
        /// <summary>
        /// 受信したアラームデータの情報を作成する
        /// </summary>
        /// <param name="receivedData">受信したデータ</param>
        /// <returns>受信したアラームデータの情報</returns>
        private ReceivedDataInfo MakeReceivedDataInfo(byte[] receivedData)
        {
            // Parses the raw bytes and decides which equipment and cameras the alarm belongs to.
            // Three sources are tried in turn: a MAC found in _equipmentInfoTable, an FM server
            // alarm through CheckFMServerAlarm, and, with a VideoInsight option, a camera found by
            // sender IP and channel. Invalid data is reported by throwing
            // InvalidReceivedDataException, which SocketClient_SocketClosed turns into a system
            // log.
            APLog.Print("TRACE", APLog.LogLevel.Information, "SyteTix.MakeReceivedDataInfo()");
            ReceivedDataInfo rdi = new ReceivedDataInfo();
            // Set only for network camera equipment with FourStreamMode 1. It makes the camera
            // lookup use BaseMsg.CameraNo instead of the channel.
            bool IsUseAs500 = false;

            // データ解析
            rdi.AlarmData = new PanapAlarmData(receivedData, this._equipmentInfoTable);
            rdi.Picout = false;
            
            // The VideoInsight path below may replace this MAC with that equipment's MAC, so the
            // later _equipmentInfoTable lookup uses the replacement.
            string mac = rdi.AlarmData.SenderInfo.MacAddress;
            string ipaddress = rdi.AlarmData.BaseMsg.IPAddress;
            int cameraNo = rdi.AlarmData.SenderInfo.CameraNo;

            // 設備情報テーブル内にMACがあるのかチェック
            if (this._equipmentInfoTable.ContainsKey(mac) == false)
            {
                //////////////////////////////
                //FM-Server連携アラーム情報確認
                //////////////////////////////
                if (this.CheckFMServerAlarm(ref rdi, ipaddress))
                {
                    //カメラID 、時刻情報、設備情報だけ更新
                    rdi.Picout = false;
                    rdi.IsFourStreamMatch = true;

                    AlarmEquipmentInfo fmServerInfo = new AlarmEquipmentInfo();
                    // A server in operation mode 0 rejects face-search data that reports a
                    // non-zero mode; every other combination passes.
                    if (this._fmServerInfoTable.TryGetValue(ipaddress, out fmServerInfo))
                    {
                        if (fmServerInfo.OperationMode == 0 && rdi.FMAlarmData != null && rdi.FMAlarmData.Mode != 0)
                        {
                            throw new InvalidReceivedDataException("OperationMode Mismatch", InvalidReceivedDataReason.MismatchFMOperationMode, rdi.EquipmentId, 0);
                        }
                    }
                    //処理終了
                }
                else
                {
                    // Fallback for unknown MACs, taken only with a VideoInsight option. The sender
                    // IP must be in _cameraInfoTable, and the base message GMT must equal the
                    // sender info time converted to local time by AsDateTime. Otherwise the data
                    // counts as unmatched equipment.
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.VideoInsightJustInCase) ||
                        ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.SupportVideoInsight))
                    {
                        if (this._cameraInfoTable.ContainsKey(ipaddress) == false ||
                            rdi.AlarmData.BaseMsg.Gmt !=
                            new AsDateTime(rdi.AlarmData.SenderInfo.Gmt, rdi.AlarmData.SenderInfo.TimeZone,
                                           rdi.AlarmData.SenderInfo.Summertime).LocalTime)
                        {
                            throw new InvalidReceivedDataException(
                                "MACADDRESS:" + mac, InvalidReceivedDataReason.NoMatchEquipment, 0, 0);
                        }
                        else
                        {
                            // A non-zero camera number in the base message replaces the sender
                            // info camera number as the encoder channel key.
                            if (rdi.AlarmData.BaseMsg.CameraNo != 0)
                            {
                                cameraNo = (int)rdi.AlarmData.BaseMsg.CameraNo;
                            }

                            EquipmentModel equipment;
                            // The camera table is indexed by IP and channel without a containment
                            // check. An unknown channel throws KeyNotFoundException, which the
                            // caller logs under the generic error key.
                            new EquipmentInfo().GetEquipmentInfo(this._cameraInfoTable[ipaddress][cameraNo].EquipmentId, out equipment);

                            // Only VIDEO_INSIGHT equipment is accepted here. Its camera ID is set
                            // directly, so the channel loop below is skipped because CameraIdList
                            // is no longer empty.
                            if (equipment.EquipmentType == (int)EquipmentModel.EquipmentTypeCodes.VIDEO_INSIGHT)
                            {
                                mac = equipment.MacAddress;
                                rdi.AddCameraId(this._cameraInfoTable[ipaddress][cameraNo].CameraId);
                                rdi.Picout = true;

                                //処理終了
                            }
                            else
                            {
                                throw new InvalidReceivedDataException(
                                    "MACADDRESS:" + mac, InvalidReceivedDataReason.NoMatchEquipment, 0, 0);
                            }
                        }
                    }
                    else
                    {
                        throw new InvalidReceivedDataException(
                            "MACADDRESS:" + mac, InvalidReceivedDataReason.NoMatchEquipment, 0, 0);
                    }
                }
            }
            else
            {
                // For a known MAC, the network camera types get picture output. FourStreamMode 1
                // additionally switches the camera lookup to the base message camera number.
                EquipmentModel wkEquipmentModel = new EquipmentModel();
                ASDBRemoteObjectWrapper.GetEquipmentInfo(_equipmentInfoTable[mac].EquipmentId, ref wkEquipmentModel);
                if (wkEquipmentModel.EquipmentType == (int)EquipmentModel.EquipmentTypeCodes.NW_CAMERA ||
                    wkEquipmentModel.EquipmentType == (int)EquipmentModel.EquipmentTypeCodes.NW_CAMERA_LENS)
                {
                    rdi.Picout = true;

                    //処理終了
                    if (wkEquipmentModel.FourStreamMode == 1)
                    {
                        IsUseAs500 = true;
                    }
                }
            }

            //アラーム情報が無効化(NOP)対象か、ポップアップ対象かをチェック
            bool isNopAlarm;
            // With an extended message, the NOP and popup checks use its category and message ID;
            // without one they use only the alarm type, sender IP and camera number. In both cases
            // the alarm type is shifted right by 5 bits and cast to byte first.
            if (rdi.AlarmData.ExtMsg.Size > 0)
            {
                isNopAlarm = AlarmNopManager.Instance.IsNopAlarm(rdi.AlarmData.ExtMsg.Category,
                                                          rdi.AlarmData.ExtMsg.MsgId,
                                                          (byte)(rdi.AlarmData.BaseMsg.AlarmType >> 5),
                                                          rdi.AlarmData.BaseMsg.IPAddress,
                                                          rdi.AlarmData.SenderInfo.CameraNo);
                
                rdi.Popup = AlarmMaskingManager.Instance.IsAlarmPopup(rdi.AlarmData.ExtMsg.Category,
                                                                      rdi.AlarmData.ExtMsg.MsgId,
                                                                      (byte)(rdi.AlarmData.BaseMsg.AlarmType >> 5),
                                                                      rdi.AlarmData.BaseMsg.IPAddress,
                                                                      rdi.AlarmData.SenderInfo.CameraNo);
                
                rdi.IsFourStreamMatch = true;
            }
            else
            {
                isNopAlarm = AlarmNopManager.Instance.IsNopAlarmForNoExtMsg((byte)(rdi.AlarmData.BaseMsg.AlarmType >> 5),
                                                                     rdi.AlarmData.BaseMsg.IPAddress,
                                                                     rdi.AlarmData.SenderInfo.CameraNo);
                
                rdi.Popup = AlarmMaskingManager.Instance.IsAlarmPopupForNoExtMsg((byte)(rdi.AlarmData.BaseMsg.AlarmType >> 5),
                                                                                 rdi.AlarmData.BaseMsg.IPAddress,
                                                                                 rdi.AlarmData.SenderInfo.CameraNo);

                rdi.IsFourStreamMatch = true; 
            }
            // NOP alarms are thrown with reason NopAlarm, which the caller drops without a system
            // log.
            if (isNopAlarm)
            {
                throw new InvalidReceivedDataException(
                    "<<NOPALARM>>", InvalidReceivedDataReason.NopAlarm, 0, 0);
            }
            //カテゴリHB・設備エラー以外の場合以下の情報も併せてチェック
            if (rdi.AlarmData.Category != 253)
            {
                // 設備情報
                AlarmEquipmentInfo equipInfo = this._equipmentInfoTable[mac];
                // For every category except 253, the entry for mac supplies the equipment ID; mac
                // may be the VideoInsight equipment's MAC set above.
                rdi.EquipmentId = equipInfo.EquipmentId;
                // カメラ情報
                if (rdi.CameraIdList.Count == 0)
                {
                    // Cameras are resolved per channel only when no camera ID was set earlier.
                    // Each channel adds exactly one entry, which is 0 when the channel has no
                    // camera.
                    for (int i = 0; i < rdi.AlarmData.Channels.Count; i++)
                    {
                        short channel = rdi.AlarmData.Channels[i];
                        // For category 2, message 1 the channel is a terminal number. A non-zero
                        // first mask gives a camera from 1 to 64. A zero first mask falls through
                        // to the second table, where a non-zero result gets 64 added. Zero there,
                        // or no second entry, gives -1, which matches no camera. Example: first
                        // mask 0, second mask 2 gives 2 + 64 = 66. A null mask leaves the terminal
                        // number as the channel.
                        if (rdi.AlarmData.Category == 2 && rdi.AlarmData.MsgId == 1 && equipInfo.ContainsCameraTerminal(channel))
                        {
                            long? terminal = equipInfo.GetTerminalSmallNo(channel);
                            if (terminal != null)
                            {
                                if (terminal == 0)
                                {
                                    if (equipInfo.ContainsCameraTerminalOver64(channel))
                                    {
                                        terminal = equipInfo.GetTerminalSmallNoOver64(channel);
                                        if (terminal != null)
                                        {
                                            if (terminal == 0)
                                            {
                                                channel = -1;
                                            }
                                            else
                                            {
                                                channel = (short)(terminal + 64);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        channel = -1;
                                    }
                                }
                                else
                                {
                                    channel = (short)terminal;
                                }
                            }
                        }
                        int camId = 0;
                        if (equipInfo.ContainsCameraChannel(channel))
                        {
                            // With IsUseAs500 and a non-zero base message camera number, that
                            // number picks the camera. This happens only after the resolved
                            // channel was found in the channel map.
                            if (IsUseAs500 && rdi.AlarmData.BaseMsg.CameraNo != 0)
                            {
                                camId = equipInfo.GetCameraId(rdi.AlarmData.BaseMsg.CameraNo);
                            }
                            else
                            {
                                camId = equipInfo.GetCameraId(channel);
                            }
                        }
                        rdi.AddCameraId(camId);
                    }
                }
            }

            return rdi;
        }

        /// <summary>
        /// バイト配列16進表示文字列生成
        /// </summary>
        /// <param name="arr">バイト配列</param>
        private static string GetDumpByteArrayString(byte[] arr)
        {
            // Writes the bytes as rows of 16 upper-case hex pairs, followed by the whole array as
            // ASCII text. For 20 bytes this gives one row of 16 and one row of 4. For an empty
            // array the do-while still runs once and emits a single empty row.
            StringBuilder sb = new StringBuilder();
            int idxArr = 0;
            int arrLength = arr.Length;

            do
            {
                int length;

                if (arrLength <= idxArr + 16)
                {
                    length = arrLength - idxArr;
                }
                else
                {
                    length = 16;
                }

                for (int j = 0; j <= length - 1; j++)
                {
                    sb.Append(String.Format("{0:X2} ", arr[idxArr + j]));
                }

                sb.Append("\r\n");

                idxArr += 16;
            } while (arrLength > idxArr);

            // Encoding.ASCII turns bytes above 127 into '?', so the text part is readable only for
            // plain ASCII payloads.
            sb.Append(System.Text.Encoding.ASCII.GetString(arr));
            sb.Append("\r\n");

            return sb.ToString();
        }

        /// <summary>
        /// Recognizes FM server alarms when the SupportFMServer option is licensed and the category
        /// is Original. Face-search messages are matched by the GUID in their parameters; error and
        /// warning messages are matched by sender IP in _fmServerInfoTable. A match fills the
        /// equipment, camera, time zone and message data in rdi and returns true; anything else
        /// returns false.
        /// </summary>
        private bool CheckFMServerAlarm(ref ReceivedDataInfo rdi, string ipAddress)
        {
            APLog.Print("TRACE", APLog.LogLevel.Information,
                    "SyteTix.CheckFMServerAlarm() IPAddress = "
                    + ipAddress);
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.SupportFMServer))
            {
                if (rdi.AlarmData.Category == (int)PanapAlarmData.CategoryKind.Original)
                {
                    if (rdi.AlarmData.ExtMsg.MsgId == (int)FMServerDataManager.ExtMessageIdCodes.FaceSeach)
                    {
                        // EXTMSGINFO内の文字列を整形（PAR）
                        string[] sParam;
                        // The message data is split on single spaces into NAME=value tokens.
                        // Tokens are matched by substring, and the value is the text between the
                        // first '=' and any second '='.
                        sParam = rdi.AlarmData.ExtMsg.MsgData.Split(' ');

                        // extmsginfoパラメータ分解
                        string sGuid = "";
                        int iCategory = 0;
                        double dfScore = 0;
                        int iSvID = 0;
                        string sDctPath = "";
                        string sRegPath = "";
                        string almid = string.Empty;
                        string regid = string.Empty;
                        int iMode = 0;
                        int areaId = 0;

                        foreach (string s in sParam)
                        {
                            if (s.Contains("GUID"))
                            {
                                sGuid = s.Split('=')[1];
                            }

                            if (s.Contains("CATEGORY"))
                            {
                                // CATEGORY, SCORE and SVID are parsed with the invariant culture
                                // and throw on bad text, which aborts handling of the whole alarm.
                                // MODE and AREAID fall back to 0 instead.
                                iCategory = int.Parse(s.Split('=')[1], NumberStyles.Any, CultureInfo.InvariantCulture);
                            }

                            if (s.Contains("SCORE"))
                            {
                                dfScore = double.Parse(s.Split('=')[1], NumberStyles.Any, CultureInfo.InvariantCulture);
                            }

                            if (s.Contains("SVID"))
                            {
                                iSvID = int.Parse(s.Split('=')[1], NumberStyles.Any, CultureInfo.InvariantCulture);
                            }

                            if (s.Contains("DCTPATH"))
                            {
                                sDctPath = s.Split('=')[1];
                            }

                            if (s.Contains("REGPATH"))
                            {
                                sRegPath = s.Split('=')[1];
                            }

                            if (s.Contains("ALMID"))
                            {
                                almid = s.Split('=')[1];
                            }

                            if (s.Contains("REGID"))
                            {
                                regid = s.Split('=')[1];
                            }

                            if (s.Contains("MODE"))
                            {
                                if (!int.TryParse(s.Split('=')[1], NumberStyles.Any, CultureInfo.InvariantCulture, out iMode))
                                {
                                    iMode = 0;
                                }
                            }
                            if (s.Contains("AREAID"))
                            {
                                if (!int.TryParse(s.Split('=')[1], NumberStyles.Any, CultureInfo.InvariantCulture, out areaId))
                                {
                                    areaId = 0;
                                }
                            }
                        }

                        // FACE_SEARCH情報取得
                        FaceMatchingAlarmData wkFaceMatchingAlarmData = new FaceMatchingAlarmData();
                        wkFaceMatchingAlarmData.Guid = sGuid;
                        wkFaceMatchingAlarmData.Category = iCategory;
                        wkFaceMatchingAlarmData.Score = dfScore;
                        wkFaceMatchingAlarmData.SvID = iSvID;
                        wkFaceMatchingAlarmData.DctPath = sDctPath;
                        wkFaceMatchingAlarmData.RegPath = sRegPath;
                        wkFaceMatchingAlarmData.AlmID = almid;
                        wkFaceMatchingAlarmData.RegID = regid;
                        wkFaceMatchingAlarmData.Mode = iMode;
                        wkFaceMatchingAlarmData.AreaID = areaId;

                        //extmsginfo情報保存
                        rdi.FMAlarmData = wkFaceMatchingAlarmData;

                        // An unknown GUID skips this block and the method returns false;
                        // FMAlarmData has already been set on rdi by then.
                        int[] wkFmsCam = new int[2];
                        if (this._fmsCamInfoTable.TryGetValue(sGuid, out wkFmsCam))
                        {
                            rdi.EquipmentId = wkFmsCam[0];

                            //FM-Serverの接続先IPを設定する
                            string sFMSripaddress;
                            EquipmentInfo wkEquipmentInfo = new EquipmentInfo();
                            // GetFMServerIP picks the server address by equipment ID and SVID, and
                            // both paths become absolute URLs on that address.
                            wkEquipmentInfo.GetFMServerIP(rdi.EquipmentId, iSvID, out sFMSripaddress);

                            wkFaceMatchingAlarmData.DctPath = "http://" + sFMSripaddress + sDctPath;
                            wkFaceMatchingAlarmData.RegPath = "http://" + sFMSripaddress + sRegPath;
                            // Port 80 is assumed when the address is not in _fmServerInfoTable.
                            // Only a stored port of 443 switches both URLs to https with an
                            // explicit :443; any other port keeps plain http without a port.
                            int svPort = 80;
                            AlarmEquipmentInfo fmServerInfo = new AlarmEquipmentInfo();
                            if (this._fmServerInfoTable.TryGetValue(sFMSripaddress, out fmServerInfo))
                            {
                                svPort = fmServerInfo.srvPort;
                            }
                            if (svPort == 443)
                            {
                                wkFaceMatchingAlarmData.DctPath = "https://" + sFMSripaddress + ":" + svPort + sDctPath;
                                wkFaceMatchingAlarmData.RegPath = "https://" + sFMSripaddress + ":" + svPort + sRegPath;
                            }
                            //UIにてアラーム情報を照合するため
                            //カメラIDが存在する場合格納、存在しない場合「0」を格納
                            if (wkFmsCam[1] != 0)
                            {
                                // The message text becomes the face-search alarm text. The camera
                                // from the GUID entry is recorded, or 0 when none is stored, and
                                // the time zone comes from that camera's equipment or from the PC.
                                rdi.AlarmData.ExtMsg.MsgData = FMServerDataManager.Instance.FaceSeachAlarmMsg;
                                rdi.CameraIdList.Add(wkFmsCam[1]);
                                SetASF900AlarmTimeZone(ref rdi, wkFmsCam[1]);
                            }
                            else
                            {
                                rdi.AlarmData.ExtMsg.MsgData = FMServerDataManager.Instance.FaceSeachAlarmMsg;
                                rdi.CameraIdList.Add(0);
                                SetASF900AlarmTimeZone(ref rdi, 0);
                            }
                            //extmsginfo情報にカテゴリ、スコア、モードを付加して保存
                            rdi.AlarmData.ExtMsg.MsgData = rdi.AlarmData.ExtMsg.MsgData + "," + iCategory.ToString();
                            // Category, score and mode are appended in that order,
                            // comma-separated: category 2, score 0.85 and mode 1 add ,2,0.85,1 to
                            // the text.
                            rdi.AlarmData.ExtMsg.MsgData = rdi.AlarmData.ExtMsg.MsgData + "," + dfScore.ToString();
                            rdi.AlarmData.ExtMsg.MsgData = rdi.AlarmData.ExtMsg.MsgData + "," + iMode.ToString();
                            
                            //処理終了
                            return true;
                        }
                    }
                    else if (rdi.AlarmData.ExtMsg.MsgId == (int)FMServerDataManager.ExtMessageIdCodes.Error)
                    {
                        // Error messages: the sender IP must be a known FM server address. The
                        // free text is replaced by the error ID from
                        // ConvertFMServerErrorMessageToErrorID, and camera 0 is recorded.
                        AlarmEquipmentInfo equipInfo = new AlarmEquipmentInfo();
                        if (this._fmServerInfoTable.TryGetValue(ipAddress, out equipInfo))
                        {
                            rdi.EquipmentId = equipInfo.EquipmentId;

                            string sMessageText = rdi.AlarmData.ExtMsg.MsgData;
                            rdi.AlarmData.ExtMsg.MsgData = FMServerDataManager.Instance.ConvertFMServerErrorMessageToErrorID(sMessageText);
                            rdi.CameraIdList.Add(0);
                            SetASF900AlarmTimeZone(ref rdi, 0);

                            //処理終了
                            return true;
                        }
                    }
                    else if (rdi.AlarmData.ExtMsg.MsgId == (int)FMServerDataManager.ExtMessageIdCodes.Warning)
                    {
                        // Warning messages keep their text and record camera 0. Camera 0 sends
                        // SetASF900AlarmTimeZone down its PC time zone path.
                        AlarmEquipmentInfo equipInfo = new AlarmEquipmentInfo();
                        if (this._fmServerInfoTable.TryGetValue(ipAddress, out equipInfo))
                        {
                            rdi.EquipmentId = equipInfo.EquipmentId;
                            rdi.CameraIdList.Add(0);
                            SetASF900AlarmTimeZone(ref rdi, 0);

                            //処理終了
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Remoting handler: the call's arguments are passed unchanged to WriteRegistryKey, and its
        /// result goes back to the caller.
        /// </summary>
        private bool msg_licenceReg(string pass, string name, string value, string key, bool selectKey)
        {
            //ライセンス情報レジストリの書き込み
            return WriteRegistryKey(pass, name, value, key, selectKey);
        }
        /// <summary>
        /// Passes the call to ReadRegistryKey; the read text comes back through resultString.
        /// </summary>
        private bool msg_licenceRead(string pass, string name, string key, ref string resultString, bool selectKey)
        {
            //ライセンス情報レジストリの読み込み
            return ReadRegistryKey(pass, name, key, ref resultString, selectKey);
        }
        /// <summary>
        /// Passes the call to DeleteRegistryKey, which removes one value.
        /// </summary>
        private bool msg_licenceDelete(string pass, string name, bool selectKey)
        {
            //ライセンス情報レジストリの削除
            return DeleteRegistryKey(pass, name, selectKey);
        }
        /// <summary>
        /// Passes all five arguments to DeleteRegistryKeyAll in the same order.
        /// </summary>
        private bool msg_licenceDeleteAll(string passC, string passM, string passI, string keyI, string passB)
        {
            //ライセンス情報レジストリの全体削除
            return DeleteRegistryKeyAll(passC, passM, passI, keyI, passB);
        }
        /// <summary>
        /// Reports the managed heap size without forcing a collection first.
        /// </summary>
        private long msg_getTotalMemory()
        {
            return GC.GetTotalMemory(false);
        }
        /// <summary>
        /// True when at least one ASR500 device object exists, whether open or not. False before
        /// Initialize has created the list.
        /// </summary>
        private bool msg_isUseASR500()
        {
            if (evApiList == null)
            {
                return false;
            }
            else
            {
                if (evApiList.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns whatever AlarmNotificationProcessor.RequestUpdate gives to the remoting caller.
        /// </summary>
        private object msg_requestUpdateAlarmLog()
        {
            return AlarmNotificationProcessor.RequestUpdate();
        }
        /// <summary>
        /// Reads one value. selectKey true uses HKEY_LOCAL_MACHINE, or the hidden store when the
        /// path contains one of the two marker strings checked below; false uses HKEY_CURRENT_USER.
        /// A non-empty key passes the stored text through TdesConverter.Decode. Returns true only
        /// when a non-empty value was found. Any exception yields false, including the one raised
        /// when the value is missing.
        /// </summary>
        private bool ReadRegistryKey(string pass, string name, string key, ref string resultString, bool selectKey)
        {
            APLog.Print("TRACE", APLog.LogLevel.Information, "ReadRegistryKey() pass=" + pass + ", name=" + name);
            bool result = false;
            RegistryKey regKey = null;
            IntPtr regHideKey = IntPtr.Zero;
            try
            {
                if (selectKey)
                {
                    if (pass.Contains("Dradelin") ||
                        pass.Contains("ClientsInfo"))
                    {
                        // For the hidden store the SOFTWARE\ and Wow6432Node\ parts are removed,
                        // so a path given with either prefix reaches the same relative name.
                        pass = pass.Replace("SOFTWARE\\", "");
                        pass = pass.Replace("Wow6432Node\\", "");
                        regHideKey = RegHideOpen(pass);
                    }
                    else
                    {
                        regKey = Registry.LocalMachine.OpenSubKey(pass);
                    }
                }
                else
                {
                    regKey = Registry.CurrentUser.OpenSubKey(pass);
                }
                if (regKey != null)
                {
                    // GetValue returns null for a missing value, and the ToString call then
                    // throws; the catch below turns that into false.
                    string wwstr = regKey.GetValue(name).ToString();
                    if (!string.IsNullOrEmpty(wwstr))
                    {
                        if (!string.IsNullOrEmpty(key))
                        {
                            resultString = TdesConverter.Decode(key, wwstr);
                            result = true;
                            APLog.Print("TRACE", APLog.LogLevel.Information, "ReadRegistryKey() 復号化成功(通常)");
                        }
                        else
                        {
                            resultString = wwstr;
                            result = true;
                            APLog.Print("TRACE", APLog.LogLevel.Information, "ReadRegistryKey() 成功(通常)");
                        }
                    }
                    else
                    {
                        APLog.Print("TRACE", APLog.LogLevel.Information, "ReadRegistryKey() 値なし(通常)");
                    }
                }
                else if (regHideKey != IntPtr.Zero)
                {
                    // RegHideQuery writes into a 128-character buffer. An empty result is treated
                    // as no value.
                    StringBuilder ppvalue = new StringBuilder(128);
                    RegHideQuery(regHideKey, name, ppvalue);
                    string wwstr = ppvalue.ToString();
                    if (!string.IsNullOrEmpty(wwstr))
                    {
                        if (!string.IsNullOrEmpty(key))
                        {
                            resultString = TdesConverter.Decode(key, wwstr);
                            result = true;
                            APLog.Print("TRACE", APLog.LogLevel.Information, "ReadRegistryKey() 復号化成功(RegHide)");
                        }
                        else
                        {
                            resultString = wwstr;
                            result = true;
                            APLog.Print("TRACE", APLog.LogLevel.Information, "ReadRegistryKey() 成功(RegHide)");
                        }
                    }
                    else
                    {
                        APLog.Print("TRACE", APLog.LogLevel.Information, "ReadRegistryKey() 値なし(RegHide)");
                    }
                }
                else
                {
                    APLog.Print("TRACE", APLog.LogLevel.Information, "ReadRegistryKey() キーなし");
                }
            }
            catch (Exception e)
            {
                APLog.Print("TRACE", APLog.LogLevel.Information, "ReadRegistryKey() 失敗 ex=" + e.ToString());
                result = false;
            }
            finally
            {
                if (regKey != null)
                {
                    regKey.Close();
                }
            }
            return result;
        }
        /// <summary>
        /// Writes one string value and creates the key when it cannot be opened. On the normal
        /// registry paths only Wow6432Node\ is removed, so HKEY_LOCAL_MACHINE paths keep SOFTWARE\.
        /// A non-empty key stores the TdesConverter.Encode result instead of the plain text. Any
        /// exception returns false.
        /// </summary>
        private bool WriteRegistryKey(string pass, string name, string value, string key, bool selectKey)
        {
            APLog.Print("TRACE", APLog.LogLevel.Information, "WriteRegistryKey() pass=" + pass + ", name=" + name);
            bool result = false;

            RegistryKey regKeyWK = null;
            IntPtr regHideKey = IntPtr.Zero;
            try
            {
                if (selectKey)
                {
                    if (pass.Contains("Dradelin") ||
                        pass.Contains("ClientsInfo"))
                    {
                        pass = pass.Replace("SOFTWARE\\", "");
                        pass = pass.Replace("Wow6432Node\\", "");
                        regHideKey = RegHideOpen(pass);
                        if (regHideKey == IntPtr.Zero)
                        {
                            regHideKey = RegHideCreate(pass);
                        }
                    }
                    else
                    {
                        pass = pass.Replace("Wow6432Node\\", "");
                        // The key is opened writable. When it does not exist, CreateSubKey creates
                        // every missing level of the path.
                        regKeyWK = Registry.LocalMachine.OpenSubKey(pass, true);
                        if (regKeyWK == null)
                        {
                            APLog.Print("TRACE", APLog.LogLevel.Information, "WriteRegistryKey() キー新規作成");
                            regKeyWK = Registry.LocalMachine.CreateSubKey(pass);
                        }
                    }
                }
                else
                {
                    pass = pass.Replace("Wow6432Node\\", "");
                    regKeyWK = Registry.CurrentUser.OpenSubKey(pass, true);
                    if (regKeyWK == null)
                    {
                        APLog.Print("TRACE", APLog.LogLevel.Information, "WriteRegistryKey() キー新規作成");
                        regKeyWK = Registry.CurrentUser.CreateSubKey(pass);
                    }
                }
                if (regKeyWK != null)
                {
                    // Both stores receive the value as a string, encoded with the key when a key
                    // is given.
                    if (!string.IsNullOrEmpty(key))
                    {
                        regKeyWK.SetValue(name, TdesConverter.Encode(key, value), RegistryValueKind.String);
                        result = true;
                    }
                    else
                    {
                        regKeyWK.SetValue(name, value, RegistryValueKind.String);
                        result = true;
                    }
                    APLog.Print("TRACE", APLog.LogLevel.Information, "WriteRegistryKey() 成功(通常)");
                }
                else if (regHideKey != IntPtr.Zero)
                {
                    if (!string.IsNullOrEmpty(key))
                    {
                        RegHideSet(regHideKey, name, TdesConverter.Encode(key, value));
                        result = true;
                    }
                    else
                    {
                        RegHideSet(regHideKey, name, value);
                        result = true;
                    }
                    APLog.Print("TRACE", APLog.LogLevel.Information, "WriteRegistryKey() 成功(RegHide)");
                }
                else
                {
                    APLog.Print("TRACE", APLog.LogLevel.Information, "WriteRegistryKey() キーなし");
                }
            }
            catch (Exception e)
            {
                APLog.Print("TRACE", APLog.LogLevel.Information, "WriteRegistryKey() 失敗 ex=" + e.ToString());
                result = false;
            }
            finally
            {
                if (regKeyWK != null)
                {
                    regKeyWK.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Removes one value, choosing the store in the same way as WriteRegistryKey but never
        /// creating a key. RegistryKey.DeleteValue throws when the value does not exist, so a
        /// missing value returns false through the catch.
        /// </summary>
        private bool DeleteRegistryKey(string pass, string name, bool selectKey)
        {
            APLog.Print("TRACE", APLog.LogLevel.Information, "DeleteRegistryKey() pass=" + pass + ", name=" + name);
            bool result = false;
            RegistryKey regKeyWK = null;
            IntPtr regHideKey = IntPtr.Zero;
            try
            {
                if (selectKey)
                {
                    if (pass.Contains("Dradelin") ||
                        pass.Contains("ClientsInfo"))
                    {
                        pass = pass.Replace("SOFTWARE\\", "");
                        pass = pass.Replace("Wow6432Node\\", "");
                        regHideKey = RegHideOpen(pass);
                    }
                    else
                    {
                        pass = pass.Replace("Wow6432Node\\", "");
                        regKeyWK = Registry.LocalMachine.OpenSubKey(pass, true);
                    }
                }
                else
                {
                    pass = pass.Replace("Wow6432Node\\", "");
                    regKeyWK = Registry.CurrentUser.OpenSubKey(pass, true);
                }
                if (regKeyWK != null)
                {
                    regKeyWK.DeleteValue(name);
                    result = true;
                }
                else if (regHideKey != IntPtr.Zero)
                {
                    RegHideDeleteValue(regHideKey, name);
                    result = true;
                }
                else
                {
                    APLog.Print("TRACE", APLog.LogLevel.Information, "DeleteRegistryKey() キーなし");
                }
            }
            catch (Exception e)
            {
                APLog.Print("TRACE", APLog.LogLevel.Information, "DeleteRegistryKey() 失敗 ex=" + e.ToString());
                result = false;
            }
            finally
            {
                if (regKeyWK != null)
                {
                    regKeyWK.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Clears stored licence data in four steps. It deletes folder passB with its contents if
        /// it exists, then deletes value keyI under passI through DeleteRegistryKey, whose result
        /// does not affect the return. Finally it deletes the hidden-store keys passC and passM.
        /// The return reflects the last RegHideDelete that ran; if neither key opens, ret keeps -1.
        /// </summary>
        private bool DeleteRegistryKeyAll(string passC, string passM, string passI, string keyI, string passB)
        {
            IntPtr regHideKey = IntPtr.Zero;
            bool retBoo = false;
            int ret = -1;
            try
            {
                // Directory.Delete with true removes the folder together with every file and
                // subfolder in it.
                if (System.IO.Directory.Exists(passB))
                {
                    Directory.Delete(passB, true);
                }
                DeleteRegistryKey(passI, keyI, true);
                regHideKey = RegHideOpen(passC);
                if (regHideKey != IntPtr.Zero)
                {
                    ret = RegHideDelete(regHideKey);
                }
                regHideKey = RegHideOpen(passM);
                if (regHideKey != IntPtr.Zero)
                {
                    ret = RegHideDelete(regHideKey);
                }
                if (ret == (int)ErrorCodeManager.Code.Success)
                {
                    retBoo = true;
                }
            }
            catch (Exception e)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.Information, "ex=" + e.ToString());
                retBoo = false;
            }
            return retBoo;
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~SyteTix()
        {
            // Runs on the finalizer thread. It disables the static timer, closes and unhooks every
            // device and clears the list, then calls Dispose(false), which releases nothing.
            if (_timer != null)
            {
                _timer.Enabled = false;
            }
            if (evApiList != null)
            {
                for (int x = 0; x < evApiList.Count; x++)
                {
                    ((NoticeEvAPI)evApiList[x]).Close();
                    ((NoticeEvAPI)evApiList[x]).evAlarm -= new EventHandler<AlarmType>(EvApiControl_AlarmEvent);
                    ((NoticeEvAPI)evApiList[x]).evError -= new EventHandler<ErrorArgs>(EvApiControl_ErrorEvent);
                }

                evApiList.Clear();
            }
            this.Dispose(false);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="executeArgs">サービス実行引数</param>
        public void Initialize(string[] executeArgs)
        {
            // Prepares the service and may be called again while it runs. After the licence check
            // it reloads every table, the option list, the listeners and the alarm settings under
            // _syncRoot. It starts the device poll timer only the first time; later calls ask the
            // running poll loop to rebuild its devices through Reset. Exceptions in either stage
            // are logged and not rethrown.
            MethodBase methodBase = System.Reflection.MethodBase.GetCurrentMethod();

            try
            {
                APLog.Print(methodBase.Name, APLog.LogLevel.Always, "Start");

                // ライセンス確認
                switch (LicenceKeyManage.Instance.CheckLicense())
                {
                    // Normal status writes the backup licence information, Tamper status calls
                    // TryRecoverLicense, and any other status does nothing here.
                    case LicenceKeyManage.LicenseStatus.Normal:
                        LicenceKeyManage.Instance.WriteBackupLicenseInfo();
                        break;

                    case LicenceKeyManage.LicenseStatus.Tamper:
                        LicenceKeyManage.Instance.TryRecoverLicense();
                        break;
                }
                APLog.Print(methodBase.Name, APLog.LogLevel.Always, "End");
            }
            catch (Exception ex)
            {
                APLog.PrintEx(methodBase.Name, APLog.LogLevel.Error, ex.Message);
            }

            lock (this._syncRoot)
            {
                // A RecoveryInfo is constructed and not kept; only the effects of its constructor
                // remain.
                new RecoveryInfo();

                try
                {
                    #region 機器情報のロード

                    // Before the poll loop has started, the lists are reset here. Once the loop
                    // runs, it owns the lists and only Reset is set, so they are not changed from
                    // two threads.
                    if(IsAlreadyLoop == false)
                    {
                        if (evApiList == null)
                        {
                            evApiList = new ArrayList();
                        }
                        else if (evApiList.Count > 0)
                        {
                            foreach (NoticeEvAPI evAPI in evApiList)
                            {
                                evAPI.evAlarm -= new EventHandler<AlarmType>(EvApiControl_AlarmEvent);
                                evAPI.evError -= new EventHandler<ErrorArgs>(EvApiControl_ErrorEvent);
                            }
                        }
                        evApiList.Clear();

                        if (evApiStateList == null)
                        {
                            evApiStateList = new ArrayList();
                        }
                        evApiStateList.Clear();
                    }
                    else
                    {
                        Reset = true;
                    }

                    #endregion

                    #region サービス実行引数の確認

                    // A null argument, as passed by InitializeWhileStarting, keeps the arguments
                    // from the previous call.
                    if (executeArgs != null)
                    {
                        this._executeArgs = executeArgs;
                    }
                    #endregion

                    // Cleared so that a following Execute loops again after an earlier Stop.
                    this._isEnd = false;

                    // 設備情報読み出し
                    this.ReadEquipmentInfoFromDb();

                    // コネクション情報読み出し
                    ConnectionInfo info = ReadSettingFromDb();

                    // Must run after the settings read and before InitializeServerSocket, which
                    // checks the option list for the second listener.
                    ReadOptionLicence();

                    // サーバーソケットの初期化
                    this.InitializeServerSocket(info);

                    // The message formats used by device events, and the category, NOP and masking
                    // rules used when parsing, are reloaded on every Initialize.
                    AlarmLogMessageManager.Instance.Load();
                    AlarmCategoryManager.Instance.Load();
                    AlarmNopManager.Instance.Load();
                    AlarmMaskingManager.Instance.Load();
                    
                    // Out-of-range values fall back to 1 second: 61 becomes 1, while 0 and 60 are
                    // kept.
                    AlarmKeepTime = ConstantManager.Instance.GetAsInt("AlarmKeepTime");
                    if (AlarmKeepTime < AlarmKeepTimeMin || AlarmKeepTimeMax < AlarmKeepTime)
                    {
                        AlarmKeepTime = AlarmKeepTimeDefault;
                    }

                    // The timer is created once and fires after 100 ms. InitializeEvApi then
                    // disables it and stays in its loop, so later calls find IsAlreadyLoop set and
                    // skip this block.
                    if (IsAlreadyLoop == false)
                    {
                        if (_EvApiInitializeTimer == null)
                        {
                            _EvApiInitializeTimer = new System.Timers.Timer();
                            _EvApiInitializeTimer.Elapsed += new System.Timers.ElapsedEventHandler(InitializeEvApi);
                            _EvApiInitializeTimer.Interval = 100;
                        }
                        _EvApiInitializeTimer.Enabled = true;
                    }
                }
                catch (Exception ex)
                {
                    // Failures go to the system event log, and whatever tables and listeners were
                    // set up before the failure stay in place.
                    this.writeEventLog(ex.ToString(), EventLogEntryType.Information);
                }
            }
        }

        #region レジストリ

        /// <summary>
        /// Native functions of Fw.RegHide.dll, using the cdecl convention and UTF-16 strings.
        /// Handles are IntPtr, and the callers here treat IntPtr.Zero as failure.
        /// </summary>
        [DllImport("Fw.RegHide.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr RegHideCreate(
                [MarshalAs(UnmanagedType.LPWStr)] string pass);
        [DllImport("Fw.RegHide.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr RegHideOpen(
                [MarshalAs(UnmanagedType.LPWStr)] string pass);
        [DllImport("Fw.RegHide.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int RegHideSet(
                IntPtr handl,
                [MarshalAs(UnmanagedType.LPWStr)] string Value,
                [MarshalAs(UnmanagedType.LPWStr)] string ValueKey);
        /// <summary>
        /// The value is written into the caller's StringBuilder, whose capacity sets the buffer
        /// size given to the native code.
        /// </summary>
        [DllImport("Fw.RegHide.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int RegHideQuery(
                IntPtr handl,
                [MarshalAs(UnmanagedType.LPWStr)] string Value,
                StringBuilder ValueKey);
        [DllImport("Fw.RegHide.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int RegHideDeleteValue(
                IntPtr handl,
                [MarshalAs(UnmanagedType.LPWStr)] string Value);
        [DllImport("Fw.RegHide.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int RegHideDelete(IntPtr handl);
        #endregion

        /// <summary>
        /// システムのイベントログにメッセージを書き込む
        /// </summary>
        /// <param name="details">メッセージ</param>
        /// <param name="type">イベントログ入力の種類</param>
        private void writeEventLog(string details, EventLogEntryType type)
        {
            // The event source name comes from the SyteTix service type. A missing source is
            // created with an empty log name, which EventLog treats as the Application log.
            string sources = Lorvolin.Bus.Asx.FW.Common.ASMServiceTypeExtensions.ServiceName(Lorvolin.Bus.Asx.FW.Common.ASMServiceType.SyteTix);
            try
            {
                if (!EventLog.SourceExists(sources))
                {
                    EventLog.CreateEventSource(sources, "");
                }

                EventLog.WriteEntry(sources, details, type);
            }
            catch (Exception ex)
            {
                // Failures to create the source or write the entry are traced instead of thrown.
                APLog.Print("TimeLineServerService",
                            APLog.LogLevel.Information,
                            "writeEventLog() ex.Message=" + ex.Message.ToString() +
                                           " ex.StackTrace=" + ex.StackTrace.ToString() +
                                           " ex.Source=" + ex.Source.ToString());
            }
        }

        /// <summary>
        /// 設備IDに対応する設備のタイムゾーン情報を返す
        /// </summary>
        private System.TimeZoneInfo getEquipmentTimeZoneInfo(int equipmentID)
        {
            // Looks up the equipment's TimeZone index in timeZoneInfos and returns the matching
            // system zone; index 83, for example, gives Tokyo Standard Time. With no equipment or
            // no matching index, the local zone is returned. An ID the system does not know makes
            // FindSystemTimeZoneById throw.
            APLog.Print("TRACE", APLog.LogLevel.Information, "getEquipmentTimeZoneInfo");
            System.TimeZoneInfo ret = System.TimeZoneInfo.Local;
            EquipmentModel equipment;
            EquipmentInfo wkEquipmentInfo = new EquipmentInfo();
            wkEquipmentInfo.GetEquipmentInfo(equipmentID, out equipment);

            if (equipment != null)
            {
                for (int index = 0; index < timeZoneInfos.Length; ++index)
                {
                    if (timeZoneInfos[index].RegistIdx == equipment.TimeZone)
                    {
                        ret = System.TimeZoneInfo.FindSystemTimeZoneById(timeZoneInfos[index].TimeZoneID);
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// サーバーソケットを開始し、停止要求まで監視する
        /// </summary>
        public void Execute()
        {
            // Blocks until Stop. It starts the configured listeners, then every 3 seconds checks
            // the main listener for a listen error and restarts it, and does the same for the
            // second listener. If neither listener exists, it returns at once.
            APLog.Print("Execute", APLog.LogLevel.Always, "Start");
            if (_server != null || _serverVI != null)
            {
                lock (this._syncRoot)
                {

                    if (this._server != null)
                    {
                        this._server.Start();
                    }

                    if (this._serverVI != null)
                    {
                        this._serverVI.Start();
                    }
                }
                while (!this._isEnd)
                {
                    lock (this._syncRoot)
                    {
                        if (this._server != null || this._serverVI != null)
                        {
                            if (_server.ListenError != null)
                            {
                                APLog.Print("Execute", APLog.LogLevel.Error, _server.ListenError.ToString());
                                // _toWriteStartFailedSystemLog limits the system log to one entry
                                // until InitializeWhileStarting or the end of Execute sets it
                                // back. The restart itself is tried on every check.
                                if (_toWriteStartFailedSystemLog)
                                {
                                    try
                                    {
                                        using (LogInfo logInfo = new LogInfo())
                                        {
                                            lock (SyncObjectForAddLog)
                                            {
                                                logInfo.AddSystemErrorLog("SYS_LOG_ALARMSTARTFAILED", 0, 0, 0);
                                            }
                                        }
                                        _toWriteStartFailedSystemLog = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        APLog.Print("Execute", APLog.LogLevel.Error, ex.Message);
                                    }
                                }
                                _server.Start();
                            }
                            if (this._serverVI != null && this._serverVI.ListenError != null)
                            {
                                APLog.Print("Execute()[VI]", APLog.LogLevel.Error, _serverVI.ListenError.ToString());
                                if (_toWriteStartFailedSystemLog)
                                {
                                    try
                                    {
                                        using (LogInfo logInfo = new LogInfo())
                                        {
                                            lock (SyncObjectForAddLog)
                                            {
                                                logInfo.AddSystemErrorLog("SYS_LOG_ALARMSTARTFAILED", 0, 0, 0);
                                            }
                                        }
                                        _toWriteStartFailedSystemLog = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        APLog.Print("Execute()[VI]", APLog.LogLevel.Error, ex.Message);
                                    }
                                }
                                _serverVI.Start();
                            }
                        }
                    }
                    Thread.Sleep(3000);
                }

                // Re-armed so that the next run logs a start failure again.
                _toWriteStartFailedSystemLog = true;
                lock (this._syncRoot)
                {
                    // サーバーソケットの停止
                    if (this._server != null)
                    {
                        // Both listeners are stopped and released under _syncRoot, so Initialize
                        // cannot replace them midway.
                        this._server.Stop();
                        this._server.Dispose();
                        this._server = null;
                    }

                    if (this._serverVI != null)
                    {
                        this._serverVI.Stop();
                        this._serverVI.Dispose();
                        this._serverVI = null;
                    }

                    // After the listeners stop, waits in WAITTIME steps, still holding _syncRoot,
                    // until isAddAlarmComplete returns true.
                    while (!AlarmNotificationProcessor.isAddAlarmComplete())
                    {
                        Thread.Sleep(WAITTIME);
                    }
                }
            }

            APLog.Print("Execute", APLog.LogLevel.Always, "End");
        }


        /// <summary>
        /// サービスの停止を通知する
        /// </summary>
        public void Stop()
        {
            // Only sets the flag. Execute notices it after its current 3-second sleep and then
            // shuts the listeners down.
            APLog.Print("Stop", APLog.LogLevel.Always, "Stop");
            this._isEnd = true;
        }

        /// <summary>
        /// サービス実行タスクが終了しているかどうかを確認する
        /// </summary>
        /// <returns>終了しているかどうか</returns>
        public bool IsEnd()
        {
            // Returns the stop flag, which Stop sets and Initialize clears. It does not tell
            // whether Execute has finished its shutdown.
            APLog.Print("IsEnd", APLog.LogLevel.Always, "IsEnd()");
            return this._isEnd;
        }

        /// <summary>
        /// Disposeメソッド
        /// インスタンスが破棄されるときにサーバーソケットを切断する
        /// </summary>
        public void Dispose()
        {
            // Releases the listeners and suppresses finalization, so the device close in ~SyteTix
            // does not run after an explicit Dispose.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// サービス開始時動作中に呼び出されSyteTixを再起動させる
        /// </summary>
        public void InitializeWhileStarting()
        {
            // Re-initializes and starts the new listeners itself, because Execute starts listeners
            // only once, before its loop. The lock on _syncRoot inside Initialize is re-entered by
            // this same thread.
            APLog.Print("InitializeWhileStarting", APLog.LogLevel.Always, "Start");
            lock (this._syncRoot)
            {

                this.Initialize(null);

                if (this._server != null || this._serverVI != null)
                {
                    // サーバーのスタートは２回目以降のInitializeでもすぐ終了できるようここで実施
                    if (_server != null)
                    {
                        this._server.Start();
                    }

                    if (this._serverVI != null)
                    {
                        this._serverVI.Start();
                    }
                }

                // Re-armed so that a listen error of the new listeners is logged again.
                _toWriteStartFailedSystemLog = true;
            }
            APLog.Print("InitializeWhileStarting", APLog.LogLevel.Always, "End");
        }

        /// <summary>
        /// Disposeメソッド
        /// インスタンスが破棄されるときにサーバーソケットを切断する
        /// </summary>
        /// <param name="disposing">マネージオブジェクトを破棄するかどうか</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the listeners are released, and only when called from Dispose(); the finalizer
            // path passes false.
            if (disposing)
            {
                if (this._server != null)
                {
                    this._server.Dispose();
                    this._server = null;
                }
                if (this._serverVI != null)
                {
                    this._serverVI.Dispose();
                    this._serverVI = null;
                }
            }
        }

        /// <summary>
        /// サービス名
        /// </summary>
        public string Name
        {
            get { return this._name; }
        }

        /// <summary>
        /// Sets rdi.TimeZone and rdi.Summertime for an FM server alarm. When cameraID maps to an
        /// equipment whose type is not FISHEYE, that equipment's stored zone is used, converted for
        /// the ASR500 catalog, and EquipmentManager.ToAsDateTime decides summer time. Otherwise the
        /// PC's current zone and summer time are used. SetNewGMTForASF900 then gets the zone plus
        /// 60 when summer time applies.
        /// </summary>
        private void SetASF900AlarmTimeZone(ref ReceivedDataInfo rdi, int cameraID)
        {
            APLog.Print("TRACE", APLog.LogLevel.Information, 
                "SyteTix.SetASF900AlarmTimeZone() cameraID = " + cameraID.ToString());
            int equipmentID;
            int equipmentType;
            bool cameraIsExist = false;
            bool equipmentTypeIsExist = false;

            // An unknown camera leaves equipmentID at 0, and 0 is then looked up in _dicEqType as
            // it is; cameraIsExist still forces the PC path.
            if (_cnvCamtoEqID.TryGetValue(cameraID, out equipmentID))
            {
                cameraIsExist = true;
            }
            if (_dicEqType.TryGetValue(equipmentID, out equipmentType))
            {
                if (equipmentType != (int)EquipmentModel.EquipmentTypeCodes.FISHEYE)
                {
                    equipmentTypeIsExist = true;
                }
            }

            // Camera ID 0 always takes the PC path, and 0 is what the error and warning branches
            // of CheckFMServerAlarm pass.
            if (cameraID != 0 && cameraIsExist != false && equipmentTypeIsExist != false)
            {
                int camTimeZone = _dicEqTimeZone[equipmentID];
                if (_dicEqCatalogName[equipmentID] == ASR500)
                {
                    camTimeZone = Lorvolin.Bus.Asx.FW.Equipments.EquipmentManager.GetEquipmentTimeZoneASR500(camTimeZone);
                }
                rdi.TimeZone = camTimeZone;
                // The alarm GMT is converted with the equipment zone and no summer time. That
                // local time is given to ToAsDateTime, which decides summer time for the
                // equipment.
                AsDateTime filetime = new AsDateTime(rdi.Gmt, rdi.TimeZone, false);
                Lorvolin.Bus.Asx.FW.DateLib.AsDateTime wkAsDateTime = Lorvolin.Bus.Asx.FW.Equipments.EquipmentManager.ToAsDateTime(_cnvCamtoEqID[cameraID], filetime.LocalTime);
                rdi.Summertime = wkAsDateTime.Summertime;
                APLog.Print("TRACE", APLog.LogLevel.Information,
                    "SyteTix.SetASF900AlarmTimeZone() Set Camera TimeZone");
            }
            else
            {
                AsDateTime filetime = new AsDateTime(System.DateTime.Now);
                rdi.TimeZone = filetime.TimeZone;
                rdi.Summertime = filetime.Summertime;
                APLog.Print("TRACE", APLog.LogLevel.Information, 
                    "SyteTix.SetASF900AlarmTimeZone() Set PC TimeZone");
            }

            int iSummerMinute = 0;
            if (rdi.Summertime == true)
            {
                // AlarmKeepTimeMax supplies the value 60 here: for a zone value of 540 in summer
                // time, SetNewGMTForASF900 becomes 540 + 60 = 600.
                iSummerMinute = AlarmKeepTimeMax;
            }

            rdi.SetNewGMTForASF900 = rdi.TimeZone + iSummerMinute;

            APLog.Print("TRACE", APLog.LogLevel.Information, 
                "SyteTix.SetASF900AlarmTimeZone() UTC時刻=" + rdi.Gmt.ToString());
            APLog.Print("TRACE", APLog.LogLevel.Information,
                "SyteTix.SetASF900AlarmTimeZone() タイムゾーン=" + rdi.TimeZone.ToString());
            APLog.Print("TRACE", APLog.LogLevel.Information, 
                "SyteTix.SetASF900AlarmTimeZone() サマータイム=" + rdi.Summertime.ToString());
        }
    }
}
