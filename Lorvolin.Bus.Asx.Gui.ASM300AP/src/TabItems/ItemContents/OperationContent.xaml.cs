/*
 * Holds the constants and per-instance state of the operation panel, a WPF Border that also
 * implements IDisposable; this part of the partial class declares fields only and has no logic.
 * Most fields are controllers, windows and timers that start null. Boolean flags start false and
 * record which menus, settings panels and toolbar items are open or checked. A few fields are
 * built by their initializers: the live IP assistant, the reporting window state, the status timer
 * and the shared data object fetched through OperationContentData.GetInstance.
 */
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.HttpCommandLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Timer;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.TimeLineControl;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    public partial class OperationContent : Border, IDisposable
    {
        #region "定数"
        /// <summary>
        /// Shares the value 1 with TAB_GRPID_LIVE_1, so a group id of 1 matches both constants and
        /// the value alone cannot tell them apart.
        /// </summary>
        private const int TAB_GRPID_MIM = 1;                    // Mimicタブ
        /// <summary>
        /// Public and equal to 0, the lowest id; _fmWinPrevTab uses it as its starting value.
        /// </summary>
        public const int TAB_GRPID_OPE = 0;                     // Operationタブ
        /// <summary>
        /// Live 1 to Live 4 take the consecutive ids 1 to 4, directly after the Operation tab's 0.
        /// </summary>
        private const int TAB_GRPID_LIVE_1 = 1;                 // Live 1タブ
        private const int TAB_GRPID_LIVE_2 = 2;                 // Live 2タブ
        private const int TAB_GRPID_LIVE_3 = 3;                 // Live 3タブ
        /// <summary>
        /// Highest live id; the plugin id follows it at 5.
        /// </summary>
        private const int TAB_GRPID_LIVE_4 = 4;                 // Live 4タブ
        /// <summary>
        /// Equal to TAB_GRPID_MAX, so the plugin tab holds the top id in the range.
        /// </summary>
        private const int TAB_GRPID_PLUGIN_1 = 5;               // Plugin1タブ
        /// <summary>
        /// Public bound with the same value as TAB_GRPID_PLUGIN_1; read as inclusive, the ids run
        /// from 0 through 5, six in all.
        /// </summary>
        public const int TAB_GRPID_MAX = 5;                     // 最大

        private const string TAB_NAME = "ライブモニター";       // タブ名
        private const double DRAG_DROP_DISTANCE = 5;            // ドラッグ＆ドロップ許容範囲
        private const string AM = "AM";                         // 朝
        private const string PM = "PM";                         // 夜
        /// <summary>
        /// Also the initial value of _maxScreen, so a new panel starts with a maximum of 16 screens
        /// until that field is reassigned.
        /// </summary>
        private const int AUTOGROUP_SCREEN_CNT = 16;            // ＧＸＤ300画面分割数
        private const string OPELOG_FORM_LIVE = "OPE_LOG_FORMNAME_LIVEMAIN" ;	// 操作ログ書き出しのウインドウ名
        /// <summary>
        /// Public, so other classes can compare an equipment id against this 0 value.
        /// </summary>
        public const int EQUIPMENT_ID_NO_PROC = 0;                              // 機器ID無処理
        #endregion

        #region "フィールド"

        /// <summary>
        /// 詳細条件指定したプロセスの
        /// 生存チェック関連処理を扱うアシスタント
        /// </summary>
        LiveIpProcessAssistant _liveIP_Assist = new LiveIpProcessAssistant();

        // 共有メモリ名
        private SharedMemoryName _memName = SharedMemoryName.None;

        /// <summary>
        /// 最大表示台数
        /// </summary>
        private int _maxScreen = AUTOGROUP_SCREEN_CNT;

        /// <summary>
        /// Starts false, so the panel begins with the timeline flag off.
        /// </summary>
        private bool _isTimeline = false;

        /// <summary>
        /// メニューボタンオブジェクト
        /// </summary>
        List<Button> _menubutton;

        /// <summary>
        /// UserLevelリソースに切り替えるためのコントロールワーク
        /// </summary>
        UserLevelResourceControl _userLevelResourceControl;

        // Httpコマンド受信クラス
        HttpCommandListener _hclHttpCommand;

        /// <summary>
        ///  data get thread manager
        /// </summary>
        TimeLineDataThreadManager _tlDataGetThreadManager;
        #endregion

        /// <summary>
        /// カメラ設定の表示状態
        /// </summary>
        bool _isCameraSettingOpen = false;

        /// <summary>
        /// マイク設定の表示状態
        /// </summary>
        bool _isMicSettingOpen = false;

        /// <summary>
        /// 左メニューのStarボタンによる遷移を行う際の幅指定情報
        /// </summary>
        GridLength _fromMenuWidth;

        /// <summary>
        /// 左メニューのEndボタンによる遷移を行う際の幅指定情報
        /// </summary>
        GridLength _toMenuWidth;

        /// <summary>
        /// コントロールパネル部のStarボタンによる遷移を行う際の高さ指定情報
        /// </summary>
        GridLength _fromControlHeight;

        /// <summary>
        /// コントロールパネル部のEndボタンによる遷移を行う際の高さ指定情報
        /// </summary>
        GridLength _toControlHeight;

        private TabNameType _tabName = TabNameType.NO;

        /// <summary>
        /// Starts false, so the panel counts as not selected until something sets it.
        /// </summary>
        private bool _tabSelected = false;

        /// <summary>
        /// Starts null, so any use of the decoder form must check for null first.
        /// </summary>
        private DecoderForm _decoderForm = null;

        // AVMD枠表示状態
        bool _mnuAvmdFrame_Checked = false;
        /// <summary>
        /// This flag and the two after it start false, like _mnuAvmdFrame_Checked, so every AVMD
        /// menu option begins unchecked.
        /// </summary>
        bool _mnuAvmdFrame2_Checked = false;
        bool _mnuAvmdTraceLine_Checked = false;
        /// <summary>
        /// The Ev mode menu flag also starts unchecked.
        /// </summary>
        bool _mnuEvmode_Checked = false;

        /// <summary>
        /// え～メール履歴ウインドウ
        /// </summary>
        SDLogDisplayWindow _sdLogDisplayEWindow;

        /// <summary>
        /// ねっと１１９通報ログウインドウ
        /// </summary>
        SDLogDisplayPortalCGIWindow _sdLogDisplayPortalCGIWindow;

        /// <summary>
        /// 通報ウインドウ
        /// </summary>
        ReportEntryForm _reportEntryForm = null;

        /// <summary>
        /// 通報中ウインドウ
        /// </summary>
        ReportingWindow _reportingWindow;

        /// <summary>
        /// スクロールの移動用
        /// </summary>
        WindowStateInfo _reportingState = new WindowStateInfo();

        /// <summary>
        /// ライブＩＰ生存チェックタイマ
        /// </summary>
        LiveIpLifeCheckTimer _liveIpLifeCheckTimer = null;

        /// <summary>
        /// グループタブのコントロール有効・無効制御用
        /// </summary>
        bool _groupStatus = false;

        /// <summary>
        /// シーケンスタブのコントロール有効・無効制御用
        /// </summary>
        bool _sequenceStatus = false;

        /// <summary>
        /// グループ選択時の機器情報、カメラ情報存在確認有効・無効制御用
        /// </summary>
        bool _groupInfoCheckStatus = false;

        /// <summary>
        /// 機器ツリー変更時のカメラ情報存在確認有効・無効制御用
        /// </summary>
        public bool _cameraInfoCheckStatus = false;

        /// <summary>
        /// 全画面状態管理用
        /// </summary>
        bool _fullStatus = false;
        #region 操作パネルプロパティ
        /// <summary>
        /// Starts null, like every controller field in this region; none of them is built by its
        /// initializer.
        /// </summary>
        private StatusbarCntrol _statusbarCntrol = null;

        /// <summary>
        /// Starts null, so the display controller must be assigned before use.
        /// </summary>
        DisplayControl _displayControl = null;

        /// <summary>
        /// アラームログ操作制御部
        /// </summary>
        AlarmLogControl _alarmLogControl = null;

        /// <summary>
        /// ハードエラーログ操作制御部
        /// </summary>
        HardwareErrorLogControl _hardwareErrorLogControl = null;

        /// <summary>
        /// ネットワークエラーログ操作制御部
        /// </summary>
        NetworkErrorLogControl _networkErrorLogControl = null;

        /// <summary>
        /// ダウンロードパネル操作制御部
        /// </summary>
        DownloadCommonControl _downloadCommonControl = null;

        /// <summary>
        /// 共通パネル操作制御部
        /// </summary>
        CommonControl _commonControl = null;

        /// <summary>
        /// カメラパネル操作制御部
        /// </summary>
        CameraControl _cameraControl = null;

        /// <summary>
        /// ＨＤムーブ操作制御部
        /// </summary>
        HddControl _hddControl = null;

        /// <summary>
        /// ＳＤムーブ操作制御部
        /// </summary>
        SdControl _sdControl = null;

        /// <summary>
        /// ＣＵ９５０コントロール
        /// </summary>
        CU950Control _cu950Control = null;

        /// <summary>
        /// ＭＯＲコントロール
        /// </summary>
        MORControl _morControl = null;

        /// <summary>
        /// 機材一覧ツリー内項目右クリック制御部
        /// </summary>
        EquipmentContextMenuControl _equipmentContextMenuControl = null;

        /// <summary>
        /// 画面分割フォルダ一覧ツリー内項目右クリック制御部
        /// </summary>
        GroupContextMenuControl _groupContextMenuControl = null;
        #endregion

        /// <summary>
        /// 操作パネルのタイマ制御を行うクラスのインスタンス
        /// </summary>
        StatusTimer _statusTimer = new StatusTimer();

        /// <summary>
        /// 操作パネルのタイマ制御を行うクラスのインスタンス
        /// </summary>
        LogTimer _logTimer = null;

        /// <summary>
        /// パネル内で共通的に使用するアクセスデータを定義するクラスのインスタンス
        /// </summary>
        public OperationContentData _commonData = OperationContentData.GetInstance;

        /// <summary>
        /// 視認性向上処理制御部
        /// </summary>
        VisibilityEnhancementControl _visibilityEnhancementControl = null;

        /// <summary>
        /// Starts null; the POS visibility flag that follows is the only flag in this document that
        /// starts true.
        /// </summary>
        PosListControl _posControl = null;
        /// <summary>
        /// Starts true, so the POS list counts as shown until the flag is cleared.
        /// </summary>
        bool _isPosVisible = true;
        /// <summary>
        /// Starts false, so the POS settings count as unchanged at creation.
        /// </summary>
        private bool _changePosSetting = false;
        ///<summary>FMWindow</summary>
        ASM970.control.GUI.ASM300Ap.FromMain.FMWindow _faceMonitor = null;
        /// <summary>
        /// Starts at TAB_GRPID_OPE (0), so the previous tab remembered for the face monitor window
        /// defaults to the Operation tab.
        /// </summary>
        int _fmWinPrevTab = TAB_GRPID_OPE;

        /// <summary>
        /// PC MORコントロール
        /// </summary>
        private MORDisplayPart _pcMorRectEditControl = null;
        /// <summary>
        /// Starts false, so no wait for a live start is pending when the panel is created.
        /// </summary>
        bool _bWaitStartLive = false;

        ///<summary>機器ツリー内の[右]クリックされたノード</summary>
        private AsmTreeViewModel _mouseDownDeviceItem = null;
        private bool _cu = false;

        /// <summary>
        /// Decoder画最前面による操作禁止画面判定
        /// </summary>
        private bool _flgDecoderControlForm = false;

        #region 表示二値化

        /// <summary>
        /// In C# the = false initializer applies only to the last declarator, posToolbarPrint; the
        /// other six still start false because bool fields default to false. All seven toolbar
        /// flags therefore begin false.
        /// </summary>
        private bool posToolbarCropping05, posToolbarCropping01, posToolbarDecorder, posToolbarReporting, posToolbarFullScreen, posToolbarPicturePreservation, posToolbarPrint = false;
        /// <summary>
        /// Starts false, like the toolbar flags above.
        /// </summary>
        private bool posTopToolBarTray = false;
        /// <summary>
        /// Starts false, so the last recorded flyout state is closed until it is set.
        /// </summary>
        private bool posLastFlyoutState = false;
        #endregion
    }
}
