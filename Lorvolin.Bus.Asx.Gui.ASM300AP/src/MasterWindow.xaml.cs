/*
 * Main application window. The constructor first locks the window: hit testing is off and the
 * maximize, minimize and close buttons get a null style. It then applies resource and
 * configuration overrides, shows or hides toolbar buttons for the product line and edition,
 * creates the HS-mode database sync timer and checks the registry for the .NET 4.8 runtime.
 * ContentRendered undoes the lockdown, and Closing applies it again once a close is allowed to go
 * ahead. The many properties expose the tabs, menu controls, timers and logic object held in
 * private fields. Other parts of the window read and assign them through these properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Dragablz;
using MahApps.Metro.Controls;
using Microsoft.Win32;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.SystemManagementLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Flyouts;
using static Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts.SearchCommonControl;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Timer;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.ASMServicesManagerService;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Setting;
using Timer = System.Timers.Timer;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    public partial class MasterWindow
        : MetroWindow, System.Windows.Forms.IWin32Window
    {
        public const string COMMAND_TYPE_LIVE = "NW";

        /// <summary>
        /// ドラッグ操作中のタブアイコンを表す添え字。
        /// </summary>
        public const string ICON_TYPE = "IconType";
        /// <summary>
        /// Standard Win32 values: the WM_SYSCOMMAND message id and the SC_MAXIMIZE command carried
        /// in its wParam.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_MAXIMIZE = 0xf030;

        /// <summary>
        /// The format gives fixed-width, year-first digit strings, so comparing two formatted
        /// values as strings orders them by time. For example, a 14-digit value for an earlier hour
        /// sorts before one for a later hour on the same day.
        /// </summary>
        public const string SORT_DATE_FORMAT = "yyyyMMddHHmmss";

        public const int SEQUENCE_START = 1;

        #region プロパティ

        /// <summary>
        /// タイトルバー高さ
        /// </summary>
        public readonly int CAPTION_HEIGHT = 40;

        /// <summary>
        /// Defaults to 40, but the constructor replaces it when the application resources contain
        /// "TabablzHeight". It is readonly, so nothing outside the constructor can change it later.
        /// </summary>
        public readonly double TAB_HEADER_HEIGHT = 40;

        /// <summary>
        /// ウィンドウを操作するために、Windowコマンドを持たないウィンドウのための、ウィンドウのデフォルトのスタイル設定。
        /// </summary>
        private readonly ResizeMode DEFAULT_RESIZE_MODE = ResizeMode.CanResize;

        /// <summary>
        /// ウィンドウを操作するために、Windowコマンドを持たないウィンドウのための、ウィンドウのデフォルトのウィンドウスタイル設定
        /// </summary>
        private readonly WindowStyle DEFAULT_WINDOW_STYLE;

        #endregion

        #region メンバー変数

        /// <summary>
        /// マウスのポインタの位置
        /// </summary>
        private System.Drawing.Point _prevMousePoint = System.Drawing.Point.Empty;

        /// <summary>
        /// 直近の日時
        /// </summary>
        private DateTime _prevDateTime = System.DateTime.Now;

        /// <summary>
        /// フルスクリーンモード
        /// true = フルスクリーン中、false = 通常モード
        /// </summary>
        private bool _isFullscreenMode = false;

        /// <summary>
        /// フルスクリーンモードに移行する処理実行中はtrue
        /// </summary>
        private bool _isFullScreenRunning = false;

        /// <summary>
        /// オペレーションタブ
        /// </summary>
        private OperationTabItem opeItem = null;

        /// <summary>
        /// ログインダイアログ
        /// </summary>
        private AsmLoginDialog _loginDialog = null;

        /// <summary>
        /// パスワード変更ダイアログ
        /// </summary>
        private ChangePasswordDialog _chPasswordDialog = null;

        /// <summary>
        /// 設定メニュー：ログインダイアログ
        /// </summary>
        private AsmLoginDialog _settingLoginDialog = null;
        /// <summary>
        /// 設定メニュー：パスワード変更ダイアログ
        /// </summary>
        private ChangePasswordDialog _settingChPasswordDialog = null;

        /// <summary>
        /// システムメニューのプロパティへの参照を保持します。
        /// </summary>
        private SystemMenuControl _systemMenuControl = null;

        /// <summary>
        /// ライブメニューのプロパティへの参照を保持します。
        /// </summary>
        private LiveMenuControl _liveMenuControl = null;

        /// <summary>
        /// マップメニューのプロパティへの参照を保持します。
        /// </summary>
        private MapMenuControl _mapMenuControl = null;
        /// <summary>
        /// Returns the same field as OpeItem. The field starts null, so callers must handle null
        /// until opeItem is assigned.
        /// </summary>
        public OperationTabItem OperationTabItem
        {
            get
            {
                return opeItem;
            }
        }
        /// <summary>
        /// 操作系画面：アラーム通知のプロパティへの参照を保持します。
        /// </summary>
        private AlarmEventControl _alarmEventControl = null;

        /// <summary>
        /// 監視系画面：アラーム通知のプロパティへの参照を保持します。
        /// </summary>
        private LiveMonitorAlarmEventControl _liveMonitorAlarmEventControl = null;

        private int task_mode;
        /// <summary>
        /// Stopped in MasterWindow_Closing once the close checks pass. Unlike the window state
        /// timer, it is not restarted when the close is then cancelled.
        /// </summary>
        private DispatcherTimer _autoLogoffTimer;
        private AutoLogoffWindow _autoLogoffWindow;
        private const int LOGOFF_COUNT_DOWN = 60;
        private MenuFlyoutWindow _menuFlyout;
        private SearchTabItem _searchTabItem;
        private ExpirationTimer _expirationTimer;
        private PerformanceCheckTimer _performanceCheckTimer;
        private Process _helpProcess;
        /// <summary>
        /// Stopped at the start of an allowed close and started again if the close ends up
        /// cancelled, so it keeps running after a refused close.
        /// </summary>
        private DispatcherTimer _windowStateWriteTimer;
        private PcAutoRebootTimer _pcAutoRebootTimer;
        private AsmRemoteObjectControl _asmRemoteObjectControl;
        private AsmExternalRemoteObjectControl _asmExternalRemoteObjectControl;
        private AsmPluginWcfObjectControl _asmPluginWcfObject;
        private System.Threading.Timer _calTimer;
        private ResearchInfomation _researchInfo;
        private System.Windows.WindowState _prevWindowState;
        /// <summary>
        /// These three fields hold the button styles captured in the constructor before they are
        /// swapped for "NullButtonStyle". ContentRendered copies them back.
        /// </summary>
        private System.Windows.Style _windowMaxBtnStyle;
        private System.Windows.Style _windowMinBtnStyle;
        private System.Windows.Style _windowCloseBtnStyle;
        /// <summary>
        /// Set to true only in MasterWindow_Closing when the close was not cancelled. Nothing in
        /// this class resets it.
        /// </summary>
        private bool _isWindowClosed;

        public DragDropMemoryMap ddMemoryMap = new DragDropMemoryMap();
        /// <summary>
        /// The constructor attaches ProgressDialog_DoWork to this control's background worker, so
        /// that handler runs whenever the worker is started.
        /// </summary>
        public RebootProgressControl RestartProgress = new RebootProgressControl();
        private object _calTimerLock = new object();
        private string _dbSyncPath = string.Empty;
        private DatabaseMaintenance _maintenance = new DatabaseMaintenance();
        private DateTime masterUpdDt = DateTime.MinValue;
        private DateTime localUpdDt = DateTime.MinValue;
        private List<System.Action> _rebootList = new List<System.Action>();
        private Dictionary<int, List<int>> _errorDevices = new Dictionary<int, List<int>>();
        private Dictionary<int, List<int>> _certificateErrorDevices = new Dictionary<int, List<int>>();

        public MenuFlyoutWindow menuFlyout
        {
            get { return _menuFlyout; }
            set { _menuFlyout = value; }
        }

        /// <summary>
        /// Read-only views of _beforeHeight and _beforeWidth. Both fields default to 0 until code
        /// elsewhere in the class assigns them.
        /// </summary>
        public double BeforeHeight
        {
            get
            {
                return _beforeHeight;
            }
        }
        public double BeforeWidth
        {
            get
            {
                return _beforeWidth;
            }
        }

        /// <summary>
        /// 期限確認タイマー
        /// </summary>
        public ExpirationTimer ExpirationTimer
        {
            get { return _expirationTimer; }
        }
        public PerformanceCheckTimer PerformanceCheckTimer
        {
            get { return _performanceCheckTimer; }
        }

        public LiveMenuControl LiveMenuControl
        {
            get { return _liveMenuControl; }
        }

        //Added to keep public reference to operation tab
        public OperationTabItem OpeItem { get { return opeItem; } }
        public AlarmEventControl AlarmEventControl { get { return _alarmEventControl; } }
        public LiveMonitorAlarmEventControl LiveMonitorAlarmEventControl { get { return _liveMonitorAlarmEventControl; } }

        private LiveTabItem _live1TabItem;
        private LiveTabItem _live2TabItem;
        private LiveTabItem _live3TabItem;
        private LiveTabItem _live4TabItem;
        public LiveTabItem Live1TabItem { get { return _live1TabItem; } set { _live1TabItem = value; } }
        public LiveTabItem Live2TabItem { get { return _live2TabItem; } set { _live2TabItem = value; } }
        public LiveTabItem Live3TabItem { get { return _live3TabItem; } set { _live3TabItem = value; } }
        public LiveTabItem Live4TabItem { get { return _live4TabItem; } set { _live4TabItem = value; } }
        /// <summary>
        /// Builds a new four-element list on every call, always in the order live 1 to 4. Entries
        /// are null for tabs not yet assigned. Adding to or removing from the returned list does
        /// not change the four fields.
        /// </summary>
        public List<LiveTabItem> LiveTabItemList
        {
            get
            {
                return new List<LiveTabItem> { _live1TabItem,
                                               _live2TabItem,
                                               _live3TabItem,
                                               _live4TabItem };
            }
        }
        /// <summary>
        /// Unlike LiveTabItemList, the getter returns this same instance each time, so callers that
        /// add or remove items change the window's own list.
        /// </summary>
        private List<AnyAddOnTabItem> _anyAddOnTabItemList = new List<AnyAddOnTabItem>();
        public List<AnyAddOnTabItem> AnyAddOnTabItemList { get { return _anyAddOnTabItemList; } }

        private MapTabItem _mapTabItem;
        public MapTabItem MapTabItem { get { return _mapTabItem; } set { _mapTabItem = value; } }

        /// <summary>
        /// システムメニューのプロパティへの参照を保持します。
        /// </summary>
        public SystemMenuControl systemMenuControl
        {
            get { return _systemMenuControl; }
            set { _systemMenuControl = value; }
        }

        /// <summary>
        /// マスターウィンドウ
        /// Alt + F4破棄フラグ
        /// </summary>
        public bool FrmClosingFlg
        {
            get { return _frmClosingFlg; }
            set { _frmClosingFlg = value; }
        }
        private bool _frmClosingFlg = false;

            public bool IsAutoLogin { get; set; }

        //ASLogicメインクラスインスタンス取得
        public AsLogicMain AsLogic
        {
            get { return _asLogic; }
            set { _asLogic = value; }
        }
        /// <summary>
        /// Stays null until something assigns AsLogic. The constructor does not set it.
        /// </summary>
        private AsLogicMain _asLogic = null;

        #region Search
        public SearchTabItem SearchTabItem
        {
            get
            {
                return _searchTabItem;
            }
            set
            {
                _searchTabItem = value;
            }
        }
        #endregion

        /// <summary>
        /// フルスクリーンモードの情報を取得します。
        /// </summary>
        public bool IsFullscreenMode
        {
            get { return _isFullscreenMode; }
        }

        public bool IsFullScreenRunning
        {
            get
            {
                return _isFullScreenRunning;
            }
        }

        /// <summary>
        /// ウィンドウハンドルを取得する。
        /// </summary>
        public System.IntPtr Handle
        {
            // A new WindowInteropHelper is created on each read. Its Handle is IntPtr.Zero until
            // the native window has been created. Implementing IWin32Window with this property
            // lets WinForms APIs take this WPF window as an owner.
            get
            {
                WindowInteropHelper wih = new WindowInteropHelper(this);
                return wih.Handle;
            }
        }

        /// <summary>
        /// 生成世代カウンター
        /// PropertytoolのOKボタンの処理で設定し、コントロール（画面）の生成のたびに加算する
        /// </summary>
        private uint _tagCount;
        /// <summary>
        /// The constructor sets Tag to 0u and then increments this counter, so the first
        /// constructed window leaves it at 1.
        /// </summary>
        public uint TagCount
        {
            get
            {
                return _tagCount;
            }
            set
            {
                _tagCount = value;
            }
        }

        /// <summary>
        /// Read from "MasterCheckCycle" only when HSMode is 1, and multiplied by 1000 for the timer
        /// interval. A value of 30 becomes 30000 ms. A value of 0 would make the
        /// System.Timers.Timer interval setter throw, because it rejects values of zero or less.
        /// </summary>
        private int _masterDBCheckCycle = 0;
        private bool initCheck = false;

        private StatusCheck _check;

        #region メンバ変数

        /// <summary>
        /// ウィンドウ情報の状態
        /// </summary>
        private ASMWindowState _state = null;
        public ASMWindowState State
        {
            get { return _state; }
        }

        /// <summary>
        /// ウィンドウの最後前回起動時の位置を保持する
        /// </summary>
        private System.Windows.Point _windowLastPos = new System.Windows.Point();

        #endregion

        #region DB同期中の処理 SCPIRE拝借(Common)

        /// <summary>
        /// WPD
        /// </summary>
        private WorkProgressDialog _wpd;

        /// <summary>
        /// プログレス状態データ
        /// </summary>
        private ProgressSetting _progress;

        /// <summary>
        /// 再起動時の処理完了状態
        /// </summary>
        private bool _progressCompleted = false;

        #endregion

        #endregion

        #region プロパティ

        public bool IsLoginScreenDisplayed
        {
            get
            {
                // Any one of the four dialog fields being non-null counts as a login screen. Only
                // the field references are checked, not whether a dialog is visible.
                if (null == _loginDialog && null == _chPasswordDialog && null == _settingLoginDialog && _settingChPasswordDialog == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        #endregion

        /// <summary>
        /// タブ、ウィンドウをドラッグしたか
        /// </summary>
        private bool _isTabWindowable;

        /// <summary>
        /// forcecloseダイアログの表示制御
        /// </summary>
        public CalLoginState CalLogin { get; set; } = CalLoginState.None;

        /// <summary>
        /// .NET Framework 4.8
        /// </summary>
        private bool isNet48 = false;

        private double _beforeHeight;
        private double _beforeWidth;

        public MasterWindow()
        {
            // Must run before anything that touches named elements such as SearchButton or
            // MenuButton, because those fields are set by InitializeComponent.
            InitializeComponent();
            DataContext = new AsmWindowViewModel();

            if (System.Windows.Application.Current.Resources.Contains("CaptionHeight"))
            {
                // The value is unboxed straight to int, so the resource must hold an Int32. A
                // value of any other type would throw InvalidCastException here, and
                // "TabablzHeight" likewise must hold a double.
                CAPTION_HEIGHT = (int)ResourceAssistant.GetResources("CaptionHeight");
            }
            if (System.Windows.Application.Current.Resources.Contains("TabablzHeight"))
            {
                TAB_HEADER_HEIGHT = (double)ResourceAssistant.GetResources("TabablzHeight");
            }
            SetLogo(-1);

            // These readonly fields are captured after InitializeComponent, so they hold whatever
            // ResizeMode and WindowStyle the XAML set, not the framework defaults.
            DEFAULT_RESIZE_MODE = this.ResizeMode;
            DEFAULT_WINDOW_STYLE = this.WindowStyle;

            // Passing true as handledEventsToo means the window still receives the Dragablz drag
            // events after an inner element has marked them handled.
            AddHandler(DragablzItem.DragStarted, new DragablzDragStartedEventHandler(ItemDragStarted), true);
            AddHandler(DragablzItem.DragCompleted, new DragablzDragCompletedEventHandler(ItemDragCompleted), true);
            AddHandler(DragablzItem.DragDelta, new DragablzDragDeltaEventHandler(ItemDragDelta), true);

            Loaded += MasterWindow_Loaded;
            ContentRendered += MasterWindow_ContentRendered;
            Closing += MasterWindow_Closing;
            StateChanged += MasterWindow_StateChanged;
            LocationChanged += MasterWindow_LocationChanged;
            SizeChanged += MasterWindow_SizeChanged;
            Closed += MasterWindow_Closed;
            KeyDown += MasterWindow_KeyDown;

            // Hit testing stays off and the caption buttons use the null style until
            // MasterWindow_ContentRendered restores them. This prevents clicks and window commands
            // before the first render.
            IsHitTestVisible = false;
            _windowMaxBtnStyle = WindowMaxButtonStyle;
            _windowMinBtnStyle = WindowMinButtonStyle;
            _windowCloseBtnStyle = WindowCloseButtonStyle;
            WindowMaxButtonStyle = ResourceAssistant.GetResources("NullButtonStyle") as System.Windows.Style;
            WindowMinButtonStyle = ResourceAssistant.GetResources("NullButtonStyle") as System.Windows.Style;
            WindowCloseButtonStyle = ResourceAssistant.GetResources("NullButtonStyle") as System.Windows.Style;

            // The sync timer is created and wired only in HSMode 1, and it is not started here.
            // Closing repeats the same HSMode check before touching the timer, because outside
            // that mode the field is never assigned here.
            if (1 == ConstantManager.Instance.GetAsInt("HSMode"))
            {
                _masterDBCheckCycle = ConstantManager.Instance.GetAsInt("MasterCheckCycle");
                _DBSyncCheckTimer = new System.Timers.Timer();
                _DBSyncCheckTimer.Interval = _masterDBCheckCycle * 1000;
                _DBSyncCheckTimer.Elapsed += DBSyncCheckTimer_Tick;
            }
            _check = new StatusCheck();
            RestartProgress._bw.DoWork += ProgressDialog_DoWork;

            new HsSecurity().InitializeUidAndAs60Err();

            // For line-up 300, the search button is shown and the map and live buttons depend on
            // the edition. For 290, all three are hidden. Any other line-up keeps the visibility
            // set in XAML.
            if ((int)ConstantManager.Lineup == 300)
            {
                SearchButton.Visibility = Visibility.Visible;
                if (ConstantManager.Edition == ConstantManager.EditionType.NoLive)
                {
                    MapButton.Visibility = Visibility.Hidden;
                    LiveButton.Visibility = Visibility.Hidden;
                }
                else
                {
                    MapButton.Visibility = Visibility.Visible;
                    LiveButton.Visibility = Visibility.Visible;
                }
            }
            else if ((int)ConstantManager.Lineup == 290)
            {
                LiveButton.Visibility = Visibility.Hidden;
                MapButton.Visibility = Visibility.Hidden;
                SearchButton.Visibility = Visibility.Hidden;
            }

            // Collapsed rather than Hidden, so the monitor button takes no layout space. The menu
            // button's margin is zeroed to close the gap it leaves.
            if (ConstantManager.Edition == ConstantManager.EditionType.NoMonitor)
            {
                MenuButton.Margin = new Thickness(0, 0, 0, 0);
                MonitorButton.Visibility = Visibility.Collapsed;
            }

            // Tag is given a boxed uint so it matches the type of the generation counter.
            Tag = 0u;
            _tagCount++;

            try
            {
                // Opens the 32-bit registry view of the .NET Framework 4 Full setup key.
                // OpenSubKey returns null when the key is absent, which the null check covers.
                using (RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full\\"))
                {
                    // The "Release" value is unboxed to int. Per the isNet48 field comment, the
                    // threshold marks .NET Framework 4.8. A missing key, a missing value or a
                    // non-int value all leave isNet48 false, the last one through the empty catch
                    // below.
                    if (key != null && key.GetValue("Release") != null && (int)key.GetValue("Release") >= 528040)
                    {
                        isNet48 = true;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// FTP静止画保存パスの静止画ファイルを削除する
        /// </summary>
        private void DeleteImageFilesInSavePath()
        {
            // Logs a start entry, asks the remote object wrapper to delete the files in the
            // configured "FtpStillPictureSavePath", and logs the returned flag. Any exception is
            // logged at error level and swallowed, so callers never see a failure.
            MethodBase mb = MethodBase.GetCurrentMethod();
            APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.Trace, "Start");
            try
            {
                bool result = ASDBRemoteObjectWrapper.DeleteImageFiles(ConstantManager.Instance.GetAsString("FtpStillPictureSavePath"), true, false);
                APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.Trace, "FTP静止画保存パスの静止画ファイルの削除結果:" + result.ToString());
            }
            catch (Exception ex)
            {
                APLog.Print("MainForm", APLog.LogLevel.Error, "DeleteImageFilesInSavePath() ★ex=" + ex.ToString());
            }
        }

        /// <summary>
        /// Reverses the constructor's lockdown. From here the window accepts input and the caption
        /// buttons get back their original styles.
        /// </summary>
        private void MasterWindow_ContentRendered(object sender, EventArgs e)
        {
            APLog.Print("★★★", APLog.LogLevel.Info, "MasterWindow_ContentRendered()");
            IsHitTestVisible = true;
            WindowMaxButtonStyle = _windowMaxBtnStyle;
            WindowMinButtonStyle = _windowMinBtnStyle;
            WindowCloseButtonStyle = _windowCloseBtnStyle;
        }

        /// <summary>
        /// Repositions the window from _windowLastPos through the assistant whenever the display
        /// settings change.
        /// </summary>
        private void SystemEvents_DisplaySettingChanged(object sender, EventArgs e)
        {
            AdjustWindowLocationAssistant.AdjustWindowLocation(this, _windowLastPos);
        }

        /// <summary>
        /// Closing handler. The order of steps matters. The close is cancelled while a live IP
        /// state check fails or a device property editor or certificate tool is still open. The
        /// periodic timers and the auto logoff timer are only stopped after those checks pass.
        /// </summary>
        public void MasterWindow_Closing(object sender, CancelEventArgs e)
        {
            // Each check cancels and returns before any timer is touched, so a refused close
            // leaves every timer running.
            if (!CheckLiveMonitorLiveIpState())
            {
                e.Cancel = true;
                return;
            }
            if (DeviceSettingAssistant.PropEditor != null)
            {
                e.Cancel = true;
                return;
            }
            if (DeviceSettingAssistant.CertificateTool != null)
            {
                e.Cancel = true;
                return;
            }

            // The null-conditional call covers the case where this timer has not been created yet.
            _windowStateWriteTimer?.Stop();
            if (1 == ConstantManager.Instance.GetAsInt("HSMode"))
            {
                // No null-conditional is used here. The HSMode guard matches the constructor,
                // which creates the timer only in that mode.
                _DBSyncCheckTimer.Stop();
            }

            _autoLogoffTimer?.Stop();

            // The close prompt path runs only when the close is not for a shutdown or restart and
            // the Alt+F4 flag is clear. e.Cancel is read again afterwards, so
            // MasterWindow_MClosing is where the close can still be aborted.
            if (ShutdownManagement.Instance.ClosedOperation != ClosedOperationType.Shutdown
                && ShutdownManagement.Instance.ClosedOperation != ClosedOperationType.Restart)
            {
                if (!_frmClosingFlg)
                {
                    MasterWindow_MClosing(sender, e);
                }
            }

            // The close goes ahead here. The caption buttons are nulled and hit testing is turned
            // off, then MasterWindow_XClosing is called and the restart code below is skipped.
            if (!e.Cancel)
            {
                _isWindowClosed = true;
                WindowMaxButtonStyle = ResourceAssistant.GetResources("NullButtonStyle") as System.Windows.Style;
                WindowMinButtonStyle = ResourceAssistant.GetResources("NullButtonStyle") as System.Windows.Style;
                WindowCloseButtonStyle = ResourceAssistant.GetResources("NullButtonStyle") as System.Windows.Style;
                // Application.Current.Windows includes this window as well as any other open
                // window, so every one stops taking mouse input.
                foreach (Window window in System.Windows.Application.Current.Windows)
                {
                    window.IsHitTestVisible = false;
                }
                MasterWindow_XClosing(sender, e);
                return;
            }

            // This point is reached only when the close was cancelled. The Alt+F4 flag is reset so
            // the next attempt asks again. Both periodic timers stopped above are restarted here.
            _frmClosingFlg = false;
            // The auto logoff timer, stopped above, is not restarted here.
            _windowStateWriteTimer?.Start();
            if (1 == ConstantManager.Instance.GetAsInt("HSMode"))
            {
                // In HSMode the DB sync timer is resumed through dbSyncCheckTimerStartStop instead
                // of a direct Start call.
                dbSyncCheckTimerStartStop();
            }
        }
    }
}
