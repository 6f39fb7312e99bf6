/*
 * Builds and exposes the operation tab page: the constructor wires the XAML controls, creates one
 * shared OperationContentData, and hands it to the camera, HDD, SD, display, CU950, MOR and other
 * feature controllers. The constructor then registers those controllers with CommonControl, which
 * is created last so it receives non-null instances. The properties below mostly pass through to
 * these controllers or to fields of the shared data, so every controller sees the same paths and
 * state. The constructor also reconciles the quick download path between the database and the
 * settings store. Tab drag and window scaling callbacks re-parent live IP process windows, reset
 * full-screen mode and resize dependent windows.
 */
using ASM970.control.GUI.FMPanel.Genetec.Sdk.Entities;
using Dragablz;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Timer;
using Lorvolin.Bus.Asx.Logic;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using ProgressbarApp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.ServiceModel;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Runtime.Remoting;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using LiveTabItem = Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.LiveTabItem;
using OperationTabItem = Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.OperationTabItem;
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// OperationContent.xaml の相互作用ロジック
    /// </summary>
    public partial class OperationContent : Border, IDisposable
    {
        #region フィールド

        /// <summary>
        /// ドラッグ前のタブ名
        /// </summary>
        private string _tabNameTem = string.Empty;
        /// <summary>
        /// 機器ツリー項目のマウス押下位置
        /// </summary>
        private Point _deviceItemMouseDownPoint = new Point(0, 0);
        /// <summary>
        /// Duration: メニューOpen/Close時のアニメーション時間
        /// </summary>
        private Duration _duration = new Duration(new TimeSpan(0, 0, 0, 0, 300));
        /// <summary>
        /// _isMenuOpen: メニューのOpen/Close状態フラグ.Closeの時:false, Openの時:true
        /// </summary>
        private bool _isMenuOpen = true;
        /// <summary>
        /// _isControlOpen: コントロールのOpen/Close状態フラグ.Closeの時:false, Openの時:true
        /// </summary>
        private bool _isControlOpen = true;

        /// <summary>
        /// コントロール：OpenClose時のアニメーション.Closeをさせる時
        /// </summary>
        private EasingFunctionBase _easeClose = new CubicEase() { EasingMode = EasingMode.EaseInOut };
        /// <summary>
        /// コントロール：OpenClose時のアニメーション.Openをさせる時
        /// </summary>
        private EasingFunctionBase _easeOpen = new CubicEase() { EasingMode = EasingMode.EaseInOut };

        /// <summary>
        /// レイアウトボタンリストの取得／セット
        /// </summary>
        public List<Button> menubutton
        {
            // Returns the list that the constructor fills with the 25 layout split buttons. A
            // caller indexing into it depends on the insertion order used there.
            get
            {
                return _menubutton;
            }
            set
            {
                // Replaces the whole list reference. The buttons already in the layout trays are
                // not affected; only later readers of menubutton see the new list.
                _menubutton = value;
            }
        }

        /// <summary>
        /// ユーザーレベルリソースコントロールの取得／セット
        /// </summary>
        public UserLevelResourceControl userLevelResourceControl
        {
            get
            {
                return _userLevelResourceControl;
            }
            set
            {
                _userLevelResourceControl = value;
            }
        }


		#region ライブIP

		#region コント・レーニング
		/// <summary>
		/// タイムラインデータ取得スレッド管理オブジェクトの取得／セット
		/// </summary>
		public TimeLineDataThreadManager TlDataGetThreadManager
		{
			// Plain pass-through to the thread manager field. It has no null check, so a caller
			// can clear it by assigning null.
			get { return _tlDataGetThreadManager; }
			set { _tlDataGetThreadManager = value; }
		}

		/// <summary>
		/// タブ名の取得／セット
		/// </summary>
		public OperationContent.TabNameType TabName
		{
			get { return _tabName; }
			set { _tabName = value; }
		}

		/// <summary>
		/// ライブIP起動済みフラグ
		/// </summary>
		public bool IsLiveIpCreated { get; private set; } = false;

		/// <summary>
		/// 初期化直後のUserControl.Window表示完了を通知する
		/// </summary>
		public bool IsShown { get; private set; } = false;

		#region このタブで使用するデータとしてのプロパティ(選択されているカメラの情報、イベントベリファイ機能等で使用)

		/// <summary>
		/// 静止画像保存ディレクトリ
		/// </summary>
		public string StillPicturePath
		{
			// These three path properties hold no storage of their own. They read and write fields
			// of the shared OperationContentData, so a change here is seen by every controller
			// built with the same _commonData instance.
			get { return _commonData._saveFileDialogSaveDirectory; }
			set { _commonData._saveFileDialogSaveDirectory = value; }
		}
		/// <summary>
		/// ダウロード保存ディレクトリ
		/// </summary>
		public string DownloadPath
		{
			get { return _commonData._downloadSelectedPath; }
			set { _commonData._downloadSelectedPath = value; }
		}
		/// <summary>
		/// グラフ保存ディレクトリ
		/// </summary>
		public string GraphPath
		{
			get { return _commonData._graphSelectedPath; }
			set { _commonData._graphSelectedPath = value; }
		}

		#endregion
		/// <summary>
		/// 画像情報表示設定
		/// </summary>
		public SvSetImageInfoDisplayNtyData ImageInfoDisplay { get; set; }
		#endregion
		#endregion

		/// <summary>
		/// VisibilityEnhancementコントロールの取得／セット
		/// </summary>
		public VisibilityEnhancementControl visibilityEnhancementControl
		{
			get { return _visibilityEnhancementControl; }
			set { _visibilityEnhancementControl = value; }
		}

		/// <summary>
		/// 現在POS表示状態を取得するプロパティ
		/// </summary>
		public bool IsPosVisible { get { return _isPosVisible; } }

		/// <summary>
		/// 現在POS設定状態を取得するプロパティ
		/// </summary>
		public bool IsChangePosSetting
		{
			// Unlike IsPosVisible, which is read-only, this flag can be set from outside the
			// class.
			get { return _changePosSetting; }
			set { _changePosSetting = value; }
		}

		/// <summary>
		/// 顔/人物モニタウィンドウ
		/// </summary>
		public ASM970.control.GUI.ASM300Ap.FromMain.FMWindow FaceMonitor
		{
			get { return _faceMonitor; }
			set { _faceMonitor = value; }
		}

		/// <summary>
		/// 顔モニタウィンドウの前回タブ
		/// </summary>
		public int FmWinPrevTab
		{
			get { return _fmWinPrevTab; }
			set { _fmWinPrevTab = value; }
		}

		#region ノード検索
		/// <summary>ロケーション情報リスト</summary>
		private List<Entity> m_lstEntities = new List<Entity>();
		#endregion

        #region 複数タブ関連

        private int _playMode = -1;

        #endregion

        /// <summary>
        /// ウィンドウ表示グループ識別子
        /// </summary>
        private int _tabGrpId = -1;

        #region アラーム情報関連

        /// <summary>
        /// アラームログコントロールの取得
        /// </summary>
        public AlarmLogControl AlarmLogControl
        {
            get
            {
                // Read-only accessor. The constructor creates the instance with this class as its
                // owner, so callers share that one control.
                return _alarmLogControl;
            }
        }

		/// <summary>
		/// ハードウェアエラーログコントロールの取得
		/// </summary>
		public HardwareErrorLogControl HardwareErrorLogControl {
			get {
				return _hardwareErrorLogControl;
			}
		}

		/// <summary>
		/// ネットワークエラーログコントロールの取得
		/// </summary>
		public NetworkErrorLogControl NetworkErrorLogControl {
			get {
				return _networkErrorLogControl;
			}
		}
		/// <summary>
		/// POSログコントロールの取得
		/// </summary>
		public PosListControl PosControl {
			get {
				return _posControl;
			}
		}

		/// <summary>
		/// プライバシーマスクRect設定
		/// </summary>
		public MORDisplayPart PcMorRectEditControl {
			get {
				return _pcMorRectEditControl;
			}
		}

		#endregion
		#region 新規掲示作成関連

		/// <summary>
		/// 新規掲示作成
		/// </summary>
		public ReportEntryForm ReportEntryForm {
			get {
				return _reportEntryForm;
			}
		}

		/// <summary>
		/// 掲示作成画面
		/// </summary>
		public ReportingWindow ReportingWindow {
			get {
				return _reportingWindow;
			}
		}

        #endregion

		/// <summary>
		/// ステータスバーコントロールの取得
		/// </summary>
		public Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers.StatusbarCntrol statusbarCntrol
        {
            get
            {
                return _statusbarCntrol;
            }
        }

        /// <summary>
        /// 録画データダウンロードコントロールの取得/セット
        /// </summary>
		public Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers.DownloadCommonControl DownloadCommonControl
        {
            get
            {
                return _downloadCommonControl;
            }
            set
            {
                _downloadCommonControl = value;
            }
        }

        /// <summary>
        /// 表示分割單位にカメラを割り当てる機能
        /// </summary>
        public DisplayControl displayControl
        {
            get
            {
                return _displayControl;
            }
            set
            {
                _displayControl = value;
            }
        }

        /// <summary>
        /// 共通コントロールの取得／セット
        /// </summary>
        public Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers.CommonControl commonControl
        {
            get
            {
                return _commonControl;
            }
            set
            {
                _commonControl = value;
            }
        }

        /// <summary>
        /// 監視タブ カメラ機能コントロールの取得
        /// </summary>
        public CameraControl cameraControl
        {
            get
            {
                return _cameraControl;
            }
            set
            {
                _cameraControl = value;
            }
        }

        /// <summary>
        /// 監視タブ HDD機能コントロールの取得／セット
        /// </summary>
        public HddControl hddControl
        {
            get
            {
                return _hddControl;
            }
            set
            {
                _hddControl = value;
            }
        }

        /// <summary>
        /// 監視タブ SD機能コントロールの取得／セット
        /// </summary>
        public SdControl sdControl
        {
            get
            {
                return _sdControl;
            }
            set
            {
                _sdControl = value;
            }
        }

        /// <summary>
        /// 監視タブ CU950機能コントロールの取得／セット
        /// </summary>
		public Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers.CU950Control cu950Control
        {
            get
            {
                return _cu950Control;
            }
            set
            {
                _cu950Control = value;
            }
        }

        /// <summary>
        /// 高感度モニター機能コントロールの取得／セット
        /// </summary>
		public Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers.MORControl morControl
        {
            get
            {
                return _morControl;
            }
            set
            {
                _morControl = value;
            }
        }

        /// <summary>
        /// 機器リスト右クリックコントロールの取得／セット
        /// </summary>
		public Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers.EquipmentContextMenuControl EquipmentContextMenuControl
        {
            get
            {
                return _equipmentContextMenuControl;
            }
            set
            {
                _equipmentContextMenuControl = value;
            }
        }

		/// <summary>
		/// 詳細情報タイマーの取得
		/// </summary>
		public Lorvolin.Bus.Asx.Gui.ASM300AP.Timer.StatusTimer StatusTimer
        {
            get
            {
                return _statusTimer;
            }
        }
        /// <summary>
        /// アラームログ更新タイマーの取得
        /// </summary>
        public LogTimer LogTimer
        {
            get
            {
                return _logTimer;
            }
        }

        #region レイアウト設定

        //レイアウトID
        int _groupSeq = -1;
        int _sequenceSeq = -1;

        /// <summary>
        /// レイアウトID取得
        /// </summary>
        public int GroupSeq 
        { 
            get { return _groupSeq; }
            set { _groupSeq = value; }
        }
        /// <summary>
        /// Pass-through for _sequenceSeq with no range check, so -1 or any other value is stored as
        /// given.
        /// </summary>
        public int SequenceSeq 
        { 
            get { return _sequenceSeq; }
            set { _sequenceSeq = value; }
        }
        #endregion



        //プラグインタブ名
        public string PluginTabName { get; set; }


        /// <summary>
        /// MIC設定画面のオープン状態取得
        /// </summary>
        public bool IsMicSettingOpen
        {
            get
            {
                return _isMicSettingOpen;
            }
        }


        /// <summary>
        /// ライブIPコントロールの取得を行う
        /// </summary>
        public LiveIpProcessAssistant LiveIPAssist
        {
            get
            {
                // Can be null; ItemParentScaling reaches it through ?., which treats a null
                // assistant as nothing to notify.
                return _liveIP_Assist;
            }
        }


        /// <summary>
        /// 左側メニューのオープン状態取得
        /// </summary>
        public bool IsMenuOpen
        {
            // Read-only view of the menu flag, which starts as true.
            get { return _isMenuOpen; }
        }


        /// <summary>
        /// Read-only view of _tabSelected; there is no setter here.
        /// </summary>
        public bool TabSelected
        {
            get
            {
                return _tabSelected;
            }
        }


        /// <summary>
        /// Exposes the window display group identifier _tabGrpId, which starts at -1.
        /// ItemParentScaling compares the same value with MoniterId.Operation to decide whether to
        /// rescale the download queue window.
        /// </summary>
        public int TabId
        {
            get { return _tabGrpId; }
        }


        /// <summary>
        /// SDログ表示ウィンドウの取得
        /// </summary>
        public SDLogDisplayWindow SdLogDisplayEWindow
        {
            get
            {
                return _sdLogDisplayEWindow;
            }
        }

		/// <summary>
		/// SDログ表示ウィンドウの取得
		/// </summary>
		public SDLogDisplayPortalCGIWindow SdLogDisplayPortalCGIWindow
		{
			get
			{
				return _sdLogDisplayPortalCGIWindow;
			}
		}

        #region 画面表示イメージ関連
        /// <summary>
        /// HSモード時の表示状態を取得
        /// </summary>
        public Visibility IsHSMode
        {
            get
            {
                // The setting is read on every get and not cached. Only a value equal to MODE_HS
                // gives Visible; any other value, including an unexpected one, gives Collapsed.
                if (ConstantManager.Instance.GetAsInt("HSMode") == (int)HSMode.MODE_HS)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// デザインモード時のみ表示
        /// </summary>
        public static Visibility IsDesignModeVisible
        {
            get
            {
                // A new DependencyObject is created on each read just to ask whether the designer
                // is hosting the code. The property is static, so it does not depend on any
                // OperationContent instance.
                if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// デザインモード時のみ幅を確保
        /// </summary>
        public static GridLength IsDesignModeWidth
        {
            get
            {
                // At runtime the bound column gets a fixed width of 0 pixels. Only in the designer
                // does it get 1* and share the remaining space.
                if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                {
                    return new GridLength(0, GridUnitType.Pixel);
                }
                return new GridLength(1, GridUnitType.Star);
            }
        }
        #endregion


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OperationContent()
        {
            // Must run first; the named elements used below stay null until the XAML is loaded.
            InitializeComponent();
            // The flag is set as soon as the visual tree exists, not on a Loaded event, and before
            // any controller is created.
            IsShown = true;

            DeletePresetButton.Visibility = Visibility.Collapsed;
            ControlCameraTabItem.IsSelected = true;
            // Hidden, not Collapsed, so the MIC grid and button keep their layout space while they
            // cannot be seen.
            MicSetGrid.Visibility = Visibility.Hidden;
            MicSetupButton.Visibility = Visibility.Hidden;
            MicSetupTextBlock.Visibility = Visibility.Hidden;

            // レイアウトボタン
            _menubutton = new List<Button>();
            // The order of these 25 Add calls fixes each button's index in menubutton.
            _menubutton.Add(DisplaySplit_PANEL_1);
            _menubutton.Add(DisplaySplit_PANEL_2A);
            _menubutton.Add(DisplaySplit_PANEL_2B);
            _menubutton.Add(DisplaySplit_PANEL_3A);
            _menubutton.Add(DisplaySplit_PANEL_3B);
            _menubutton.Add(DisplaySplit_PANEL_3C);
            _menubutton.Add(DisplaySplit_PANEL_4);
            _menubutton.Add(DisplaySplit_PANEL_4A);
            _menubutton.Add(DisplaySplit_PANEL_4B);
            _menubutton.Add(DisplaySplit_PANEL_4C);
            _menubutton.Add(DisplaySplit_PANEL_4D);
            _menubutton.Add(DisplaySplit_PANEL_4E);
            _menubutton.Add(DisplaySplit_PANEL_5);
            _menubutton.Add(DisplaySplit_PANEL_6);
            _menubutton.Add(DisplaySplit_PANEL_6A);
            _menubutton.Add(DisplaySplit_PANEL_7);
            _menubutton.Add(DisplaySplit_PANEL_7A);
            _menubutton.Add(DisplaySplit_PANEL_9);
            _menubutton.Add(DisplaySplit_PANEL_10);
            _menubutton.Add(DisplaySplit_PANEL_13);
            _menubutton.Add(DisplaySplit_PANEL_16);
            _menubutton.Add(DisplaySplit_PANEL_25);
            _menubutton.Add(DisplaySplit_PANEL_36);
            _menubutton.Add(DisplaySplit_PANEL_49);
            _menubutton.Add(DisplaySplit_PANEL_64);
            // The rows are emptied after the buttons have been captured, so the buttons stay
            // reachable through _menubutton even once they are detached from the trays.
            LayoutToolBarTrayRow1.Children.Clear();
            LayoutToolBarTrayRow2.Children.Clear();
            LayoutToolBarTrayRow3.Children.Clear();
            LayoutToolBarTrayRow4.Children.Clear();
            LayoutToolBarTrayRow5.Children.Clear();

            SetMenuPanelContentSize();
            SetComboBoxItems(0);
            // From here on, every size change of the image area calls ImageArea_SizeChanged.
            ImageAreaGrid.SizeChanged += ImageArea_SizeChanged;

            // 各機能コントロールの生成
            _commonData = new OperationContentData();
            // _commonData is created first because nearly every controller below takes it. They
            // all share this single instance rather than holding copies of their own.
            _cameraControl = new CameraControl(_commonData);
            _statusbarCntrol = new Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers.StatusbarCntrol(this, _commonData);
            // Both timers receive this class as their owner, so they can reach the tab's controls;
            // the numeric arguments are passed unchanged.
            _statusTimer = new Lorvolin.Bus.Asx.Gui.ASM300AP.Timer.StatusTimer(1, this, _commonData);
            _logTimer = new LogTimer(30, this);
            _hddControl = new HddControl(_commonData);
            _sdControl = new SdControl(_commonData);
            _displayControl = new DisplayControl(_commonData, 0, 0, 0, AdminType.Operation);
            _alarmLogControl = new AlarmLogControl(this);
            _hardwareErrorLogControl = new HardwareErrorLogControl(this);
            _networkErrorLogControl = new NetworkErrorLogControl(this);
            _visibilityEnhancementControl = new VisibilityEnhancementControl(_commonData);
            _cu950Control = new Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers.CU950Control(this, _commonData);

            // Preview (tunnelling) events reach the tree before its items handle the mouse, so
            // these handlers see every press and release over the device tree.
            DeviceTreeView.PreviewMouseLeftButtonDown += DeviceTreeViewItem_MouseLeftButtonDown;
            DeviceTreeView.PreviewMouseLeftButtonUp += DeviceTreeViewItem_MouseLeftButtonUp;

            // MORControl must exist before the Init calls below, because CommonControl.Init
            // receives each controller instance directly.
            _morControl = new Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers.MORControl(this, _commonData);
            // CommonControl is created after all the feature controllers, then each one is
            // registered through Init. Moving these calls above the controller creation would pass
            // null instances.
            _commonControl = new Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers.CommonControl(this, 0, 0, 0, AdminType.Operation);
            _commonControl.Init(_displayControl);
            _commonControl.Init(_cameraControl);
            _commonControl.Init(_hddControl);
            _commonControl.Init(_sdControl);
            _commonControl.Init(_cu950Control);
            _commonControl.Init(_morControl);

            // Created after the CommonControl registration. It immediately sets the layout toolbar
            // with false and expands its tlp control.
            _userLevelResourceControl = new UserLevelResourceControl(this);
            _userLevelResourceControl.SetLayoutToolBar(false);
            _userLevelResourceControl.ExpandtlpControl(true);

            // ダウンロード条件の初期表示
            _downloadCommonControl = new Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers.DownloadCommonControl(this);
            // A single timestamp is taken so that the start and end pickers show exactly the same
            // initial time.
            DateTime now = DateTime.Now;
            _downloadCommonControl.SeDisplaytDateTime(now, DLStartDatePicker, DLStartHourComboBox, DLStartMinComboBox, DLStartSecComboBox);
            _downloadCommonControl.SeDisplaytDateTime(now, DLEndDatePicker, DLEndHourComboBox, DLEndMinComboBox, DLEndSecComboBox);
            _downloadCommonControl.SetDiaplayFormat(DLFormatTypeComboBox, 0);
            // The handlers are attached only after the initial values are set, so filling in the
            // pickers and combo boxes does not call DLComboBox_SelectionChanged. All eight
            // controls share that one handler.
            DLStartHourComboBox.SelectionChanged += DLComboBox_SelectionChanged;
            DLStartMinComboBox.SelectionChanged += DLComboBox_SelectionChanged;
            DLStartSecComboBox.SelectionChanged += DLComboBox_SelectionChanged;
            DLEndHourComboBox.SelectionChanged += DLComboBox_SelectionChanged;
            DLEndMinComboBox.SelectionChanged += DLComboBox_SelectionChanged;
            DLEndSecComboBox.SelectionChanged += DLComboBox_SelectionChanged;
            DLStartDatePicker.SelectedDateChanged += DLComboBox_SelectionChanged;
            DLEndDatePicker.SelectedDateChanged += DLComboBox_SelectionChanged;
            // Checked and Unchecked both go to the same handler, so it runs on either transition
            // of the reserved SD box.
            DLReservedSDCheckBox.Checked += DLReservedSDCheckBox_CheckChanged;
            DLReservedSDCheckBox.Unchecked += DLReservedSDCheckBox_CheckChanged;

            _equipmentContextMenuControl = new Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers.EquipmentContextMenuControl(this);
            _groupContextMenuControl = new Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers.GroupContextMenuControl(this);

            // The SD tab item starts collapsed regardless of the lineup.
            ControlSdTabItem.Visibility = Visibility.Collapsed;

            // 外部インターフェイス用ラインナップではメニュー等を非表示にする
            if ((int)ConstantManager.Lineup == 290)
            {
                // The menu column and control row are zeroed in both size and maximum, so they
                // cannot grow back when resized. Their contents and separators are collapsed as
                // well.
                MenuPanel.Width = new GridLength(0);
                MenuPanel.MaxWidth = 0;
                MenuPanelGrid.Visibility = Visibility.Collapsed;
                MenuSepalator.Visibility = Visibility.Collapsed;
                ControlPanel.Height = new GridLength(0);
                ControlPanel.MaxHeight = 0;
                ControlPanelArea.Visibility = Visibility.Collapsed;
                ControlSepalator.Visibility = Visibility.Collapsed;
                ToolBarGrid.Visibility = Visibility.Collapsed;
                StatusGrid.Visibility = Visibility.Collapsed;
                // Called only after the standard panels and bars are hidden.
                SetOutSideInterface();
            }

            // 魚眼オプションが無い場合はボタンを無効化
            if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.FishEye))
            {
                // The fish-eye toolbar button stays enabled only when the licensed option list
                // contains FishEye.
                ToolbarFishEyeButton.IsEnabled = false;
            }

            // The timeline is set up first; the quick download path is reconciled last, after
            // every control exists.
            InitializeTimeLine();
            SaveQuickdownloadPathIfNeeded();
        }

        /// <summary>
        /// クイックダウンロード先パスをDBと設定ファイルで揃える
        /// </summary>
        private void SaveQuickdownloadPathIfNeeded()
        {
            // The wrapper fills this model through ref, so its QuickDlPath reflects what is stored
            // in the database.
            Lorvolin.Bus.Asx.Logic.Setting.DownLoadSettingModel setting = new Lorvolin.Bus.Asx.Logic.Setting.DownLoadSettingModel();
            ASDBRemoteObjectWrapper.GetDownLoadSetting(ref setting);
            string dbPath = setting.QuickDlPath;
            string xmlPath = ConstantManager.Instance.GetAsString("QuickDownloadPath");
            bool updateXml = false;
            bool updateDb = false;

            // Each empty value is replaced by the default path, and the store it came from is
            // marked for writing. The %USERPROFILE% variable is kept unexpanded in the stored
            // text.
            if (string.IsNullOrEmpty(xmlPath))
            {
                xmlPath = "%USERPROFILE%\\desktop\\";
                updateXml = true;
            }
            if (string.IsNullOrEmpty(dbPath))
            {
                dbPath = "%USERPROFILE%\\desktop\\";
                updateDb = true;
            }

            // DBの設定を優先する
            if (dbPath != xmlPath)
            {
                updateXml = true;
                APLog.Print("SaveQuickdownloadPathIfNeeded", APLog.LogLevel.DEBUG, "DBpath:" + dbPath + "---> XMLpath:" + xmlPath);
                xmlPath = dbPath;
            }

            // For example, if both stores are empty, both get the default and both are written. If
            // the settings hold C:\a and the database is empty, the database default wins and is
            // written to both stores.
            if (updateXml)
            {
                ConstantManager.Instance.SetAsString("QuickDownloadPath", xmlPath);
                APLog.Print("SaveQuickdownloadPathIfNeeded", APLog.LogLevel.DEBUG, "ConstantManager._constants[QuickDownloadPath] = " + xmlPath);
                APLog.Print("SaveQuickdownloadPathIfNeeded", APLog.LogLevel.DEBUG, "The quick download path " + xmlPath + " can be changed in the basic settings.");
            }
            if (updateDb)
            {
                // At this point xmlPath already equals dbPath whenever the two differed, so the
                // database receives its own default value.
                setting.QuickDlPath = xmlPath;
                ASDBRemoteObjectWrapper.UpdateDownLoadSetting(setting);
            }
        }

        /// <summary>
        /// タブドラッグ開始時の処理
        /// </summary>
        public void ItemTabDragStarted(bool isSelected)
        {
            // Only the selected tab acts. It uses the application's main window handle, not the
            // window that currently hosts this tab, and passes it to EscapeProcess.
            if (isSelected)
            {
                Window window = Application.Current.MainWindow;
                HwndSource source = PresentationSource.FromVisual(window) as HwndSource;
                IntPtr ptr = source.Handle;
                EscapeProcess(ptr);
            }
        }

        public void ItemTabDragCompleted(bool isSelected)
        {
            if (isSelected)
            {
                // After a drop, GetWindow(this) returns the window the tab now sits in, which may
                // differ from the main window used when the drag started.
                Window rootWindow = System.Windows.Window.GetWindow(this);
                HwndSource source = PresentationSource.FromVisual(rootWindow) as HwndSource;
                // Returning here skips both the re-parenting and the full-screen reset further
                // down.
                if (null == source)
                {
                    APLog.Print("ItemTabDragCompleted:", APLog.LogLevel.INFO, "source is null");
                    return;
                }
                IntPtr ptr = source.Handle;

                //該当したメインウィンドウデータモデルを取得
                AsmWindowViewModel wndModel = rootWindow.DataContext as AsmWindowViewModel;

                // 表示倍率を通知
                _liveIP_Assist?.WcfCtl?.SetDisplayScaleNty(wndModel.ScaleX);

                // Each live IP process's main window is re-parented to the new host handle.
                // AdjustLiveIpSize runs inside the loop, so it is called once per process.
                foreach (Process ip in _liveIP_Assist.LiveIP)
                {
                    _liveIP_Assist.SetChildProcess(ip.MainWindowHandle, ptr);

                    // ドロップ先のウィンドウサイズに合わせる
                    AdjustLiveIpSize();
                }
            }


            //全画面表示をドロップ先,元の双方で解除する
            Window targetWindow = System.Windows.Window.GetWindow(this);
            // In a MasterWindow, both operation and live tab items are told to leave full screen
            // with FullScreenNty(0).
            if (targetWindow is MasterWindow)
            {
                MasterWindow parent = targetWindow as MasterWindow;
                if (parent.IsFullscreenMode)
                {
                    parent.SetFullscreenMode(false);

                    foreach (object temp in parent.Tab_Dragablez.Items)
                    {
                        if (temp is OperationTabItem)
                        {
                            (temp as OperationTabItem).OperationTabItemContent.LiveIPAssist?.WcfCtl?.FullScreenNty(0);
                        }
                        else if (temp is LiveTabItem)
                        {
                            (temp as LiveTabItem).LiveTabItemContent.LiveIPAssist?.WcfCtl?.FullScreenNty(0);
                        }
                    }
                }
            }
            else
            {
                // A window that is neither MasterWindow nor ChildWindow gives null, and nothing is
                // reset.
                ChildWindow parent = targetWindow as ChildWindow;
                if (parent != null)
                {
                    if (parent.IsFullscreenMode)
                    {
                        parent.SetFullscreenMode(false);
                        // Only LiveTabItem entries are notified in a child window.
                        foreach (object temp in parent.Tab_Dragablez.Items)
                        {
                            if (temp is LiveTabItem)
                            {
                                (temp as LiveTabItem).LiveTabItemContent.LiveIPAssist?.WcfCtl?.FullScreenNty(0);
                            }
                        }
                    }
                }
            }
        }

        public void ItemParentMoving()
        {

        }

        public void ItemParentSizing()
        {

        }

        /// <summary>
        /// 拡大率変更
        /// </summary>
        /// <param name="scale">変更後の拡大率</param>
        public void ItemParentScaling(double scale)
        {
            // 表示倍率を通知
            LiveIPAssist?.WcfCtl?.SetDisplayScaleNty(scale);
            // The plugin service is told the new scale, keyed by PluginTabName.
            ASM300PluginSDK.ASM300PluginService.NotifyClientScalingChange(PluginTabName, scale);
            // The download queue window is rescaled only when this tab's group id equals the
            // Operation monitor id.
            if (_tabGrpId == (int)FW.HttpCommandLib.MoniterId.Operation)
            {
                // ダウンロードキューウィンドウを変更する
                SetDownloadQueueWindowScaleChange(scale);
            }
            // SDログ表示ウィンドウを更新する
            if (_sdLogDisplayPortalCGIWindow != null)
            {
                // The base size of 530×620 is multiplied by the scale. For example, a scale of 1.5
                // gives 795×930; the same rule applies to both SD log windows.
                _sdLogDisplayPortalCGIWindow.Width = 530 * scale;
                _sdLogDisplayPortalCGIWindow.Height = 620 * scale;
            }
            if (_sdLogDisplayEWindow != null)
            {
                _sdLogDisplayEWindow.Width = 530 * scale;
                _sdLogDisplayEWindow.Height = 620 * scale;
            }

            //掲示見直し画面の更新が必要なため、  Width,Height変更
            if (_reportingWindow != null)
            {
                // Only the minimum size is scaled; for example, a scale of 1.25 gives a minimum of
                // 1600×1000. Refresh then redraws the window at that size.
                _reportingWindow.MinWidth = 1280 * scale;
                _reportingWindow.MinHeight = 800 * scale;
                _reportingWindow.Refresh();
            }

            // Deferred to Loaded priority, so the menu panel is resized after layout has applied
            // the new scale. Any exception is logged at INFO level inside the callback, because it
            // would not reach this method's caller.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    SetMenuPanelContentSize();
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "非同期の例外発生 ex = " + ex.ToString());
                }
            }), DispatcherPriority.Loaded);
        }

        public void ItemParentClosing()
        {

        }

		#endregion
	}
}
