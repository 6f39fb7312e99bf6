/*
 * Declares the constant keys and per-instance state of the POS list user control, a WPF
 * UserControl that also implements IDisposable; the class is partial, so the methods that read and
 * write these fields sit in its other parts. ShareMemName and ShareMemMutex pass straight through
 * to the image-area control in _uc2, and IsDownloadFormOpen and PosInfo expose private state
 * read-only. _uc2 starts as null, so it must be assigned before either pass-through property is
 * used. _maxHeight is fixed once, when the instance is constructed: it is 806 when the image-area
 * size factor equals 1 and 717 for any other value.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.EventListControl;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.SearchConditionControl;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.FW.POSTransaction;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
	/// <summary>
    /// PosListControl.xaml の相互作用ロジック
	/// </summary>
    public partial class PosListControl : System.Windows.Controls.UserControl, IDisposable
	{
		#region 定数

		private const string COMMAND_TYPE_LIVE = "NW";
		private const string COMMANDNAME_PLAY = "Play";
		private const string COMMAND_TYPE_STATUS = "Status";
		private const string COMMAND_TYPE_EQUIPMENTINFO = "EquipmentInfo";
		private const string COMMAND_TYPE_CAMERAINFO = "CameraInfo";

		private const string CATEGORY_TYPE_PLAY = "play";

		private const string TYPE_CONNECTION_TIMEOUT = "ConnectionTimeout";
		private const string TYPE_COMMAND_TIMEOUT = "CommandTimeout";


		/// <summary>
		/// Prefix in WPF pack form /assembly;component/, which names resources compiled into that
		/// assembly; adding a file name and the BMP or PNG extension below gives a full resource
		/// path, such as the prefix followed by name.png.
		/// </summary>
		private const string RESOURCE_ICON_PASS = "/asm300ope;component/Resources/";
		private const string BMP = ".bmp";
		private const string PNG = ".png";
		/// <summary>
		/// The three dialog kinds are plain integer codes, and each value must stay distinct from
		/// the others for the kinds to be told apart.
		/// </summary>
		private const int PRINT_DIALOG = 1;	// 印刷ダイアログ
		private const int FILE_OUTPUT_DIALOG = 2;	// ファイル出力ダイアログ
		private const int TEXT_DIALOG = 3;	// テキスト入力ダイアログ

        private const string POS_OPERATIONG_LOG = "POS Server";

        /// <summary>ログの識別名</summary>
        private const string LOG_ID = "MainAp";

        /// <summary>検索条件のキー(POS_SEARCH_CONDITION_*)</summary>
        private const string CONDITION_ALL_TRANSACTIONS = "POS_SEARCH_CONDITION_ALL_TRANSACTIONS";
        private const string CONDITION_ALL_AMOUNT = "POS_SEARCH_CONDITION_ALL_AMOUNT";
        private const string CONDITION_PRODUCT_CODE = "POS_SEARCH_CONDITION_PRODUCT_CODE";
        private const string CONDITION_PRODUCT_DESCRIPTION = "POS_SEARCH_CONDITION_PRODUCT_DESCRIPTION";
        private const string CONDITION_OPERATOR_ID = "POS_SEARCH_CONDITION_OPERATOR_ID";
        private const string CONDITION_OPERATOR_NAME = "POS_SEARCH_CONDITION_OPERATOR_NAME";
        private const string CONDITION_TERMINAL = "POS_SEARCH_CONDITION_TERMINAL";
        private const string CONDITION_TRANSACTION_ID = "POS_SEARCH_CONDITION_TRANSACTION_ID";
        private const string CONDITION_CUSTOMER_ID = "POS_SEARCH_CONDITION_CUSTOMER_ID";
        private const string CONDITION_DEPARTMENT_NAME = "POS_SEARCH_CONDITION_DEPARTMENT_NAME";
        private const string CONDITION_DEPARTMENT_ID = "POS_SEARCH_CONDITION_DEPARTMENT_ID";
        private const string CONDITION_AMOUNT = "POS_SEARCH_CONDITION_AMOUNT";
        private const string CONDITION_TENDER_TYPE = "POS_SEARCH_CONDITION_TENDER_TYPE";
        private const string CONDITION_TRANSACTION_TYPE = "POS_SEARCH_CONDITION_TRANSACTION_TYPE";
        private const string CONDITION_CASH = "POS_SEARCH_CONDITION_CASH";
        private const string CONDITION_CREDIT_CARD = "POS_SEARCH_CONDITION_CREDIT_CARD";
        private const string CONDITION_CHEQUE = "POS_SEARCH_CONDITION_CHEQUE";
        private const string CONDITION_EFTPOS = "POS_SEARCH_CONDITION_EFTPOS";
        private const string CONDITION_GIFT_CARD = "POS_SEARCH_CONDITION_GIFT_CARD";
        private const string CONDITION_INCOME_SUPPORT = "POS_SEARCH_CONDITION_INCOME_SUPPORT";
        private const string CONDITION_CLUB_CARD = "POS_SEARCH_CONDITION_CLUB_CARD";
        private const string CONDITION_SUSPEND = "POS_SEARCH_CONDITION_SUSPEND";
        private const string CONDITION_PRICE_INQUIRY = "POS_SEARCH_CONDITION_PRICE_INQUIRY";
        private const string CONDITION_VOID = "POS_SEARCH_CONDITION_VOID";
        private const string CONDITION_STAFF_PURCHASE = "POS_SEARCH_CONDITION_STAFF_PURCHASE";
        private const string CONDITION_TRAINING = "POS_SEARCH_CONDITION_TRAINING";
        private const string CONDITION_REFUND = "POS_SEARCH_CONDITION_REFUND";
        private const string CONDITION_SIGN_ON = "POS_SEARCH_CONDITION_SIGN_ON";
        private const string CONDITION_SIGN_OFF = "POS_SEARCH_CONDITION_SIGN_OFF";
        private const string CONDITION_CANCELED_ORDER = "POS_SEARCH_CONDITION_CANCELED_ORDER";
        private const string CONDITION_PURCHASE = "POS_SEARCH_CONDITION_PURCHASE";
        private const string CONDITION_CASH_OUT = "POS_SEARCH_CONDITION_CASH_OUT";
        private const string CONDITION_AGE_RESTRICTION = "POS_SEARCH_CONDITION_AGE_RESTRICTION";
        private const string CONDITION_NOTE = "POS_SEARCH_CONDITION_NOTE";
        private const string CONDITION_VOID_AMOUNT = "POS_SEARCH_CONDITION_VOID_AMOUNT";
        private const string CONDITION_REFUND_AMOUNT = "POS_SEARCH_CONDITION_REFUND_AMOUNT";
        private const string CONDITION_RECEIPT_DATA_TEXT = "POS_SEARCH_CONDITION_RECEIPT_DATA_TEXT";

        //--------------------------------
        //画面整理対応 POS検索タブ関連定数　Start
        //--------------------------------
        private const int MAX_SEARCH_CONDITION = 50;  //保存できる検索条件
        private const int MAX_LOG_CONTENTS = 100;     //POS情報に表示するログ件数
        private const int MAX_SEARCH_PAGE = 99;       //検索イベント表示件数(Stringで出力するため99件)
        //--------------------------------
        //画面整理対応 POS検索タブ関連定数　END
        //--------------------------------


        #endregion 定数

        #region Fields

        //-->Expand for 768*432 function in Jun 1th 2013
        /// <summary>
        /// 1080P版　ImageSizeEx=1　800P版 ImageSizeEx=720/1080
        /// Average Image Size 15:9
        //画像エリアの最大の大きさ(LMWindows等を表示している場合の大きさ）
        /// </summary>
        private double _maxHeight = LiveMonitorIP.FromMain.ImageAreaUC2.ImageSizeEx == 1 ? 806 : 717;

        //<--Expand for 768*432 function in Jun 1th 2013

        /// <summary>
        /// ダウンロードフォーム
        /// </summary>
        private DownloadForm _dlForm = null;
        /// <summary>
        /// Backs the read-only IsDownloadFormOpen property; it starts false, and only code inside
        /// this class can change it.
        /// </summary>
        private bool _isDownlodFormOpen = false;

        /// <summary>
        /// Holds a selection index, which is 0 at construction, the first position in a zero-based
        /// list.
        /// </summary>
        private int _prevSelectedIndex = 0;

        /// <summary>
        /// Null until a list is assigned, so any code that reads it has to allow for null.
        /// </summary>
        private List<SearchConditionComboBoxItem> _searchConditionComboBoxItemList = null;

        /// <summary>
        /// 画像エリアUC
        /// </summary>
        private LiveMonitorIP.FromMain.ImageAreaUC2 _uc2 = null;

        /// <summary>
        /// The image-area context menu is built from Windows Forms types, unlike the WPF volume
        /// items below; it and all five zoom menu fields start null until they are created.
        /// </summary>
        private ContextMenuStrip _cmnImageArea = null;
        private ToolStripMenuItem _cmnElZoom = null;
        private ToolStripMenuItem _cmnElZoom1 = null;
        private ToolStripMenuItem _cmnElZoom2 = null;
        private ToolStripMenuItem _cmnElZoom4 = null;
        private ToolStripMenuItem _cmnElZoom8 = null;

        /// <summary>
        /// Written as the fully qualified WPF MenuItem because the imported Windows Forms namespace
        /// also defines a MenuItem type; all three volume items start null.
        /// </summary>
        private System.Windows.Controls.MenuItem _cmnVolumeUp = null;
        private System.Windows.Controls.MenuItem _cmnVolumeNormal = null;
        private System.Windows.Controls.MenuItem _cmnVolumeDown = null;

        /// <summary>
        /// 画像エリア情報
        /// </summary>
        private LiveMonitorIP.FromMain.ImageAreaUC2.ImageInfo _areaInfo;

        private SystemSettingModel _systemModel = null;

        /// <summary>
        /// Resolves to System.Windows.Point, with double coordinates, since no other imported
        /// namespace defines a Point type.
        /// </summary>
        private Point _startPos;

        /// <summary>
        /// POS情報
        /// </summary>
        private EquipmentModel _posInfo;

        private Logic.Equipments.POS.SqlPOSInfo _sqlPos;

        /// <summary>
        /// Delegate field that is null until assigned; it must be set before it is invoked, because
        /// calling a null delegate throws NullReferenceException.
        /// </summary>
        private DelegatePlayStarted PlayStarted;

        /// <summary>
        /// Both flags start false.
        /// </summary>
        private bool _playStartFlg = false;
        private bool _recordNotFoundErrFlg = false;

        private AsDateTime _lastCommandDateTime;

        private AsDateTime _endDateTime;

        /// <summary>
        /// Null until a search result item is stored in it.
        /// </summary>
        private EventListControl.EventListData _selectSearchResultItem = null;
        private bool _noteSavedSuccessFlag;

        /// <summary>
        /// Marked volatile, so every read sees the latest write made by any thread rather than a
        /// cached value; the other flags here have no such guarantee.
        /// </summary>
        private volatile bool _isProcessing;
        /// <summary>
        /// The four sort flags all start false.
        /// </summary>
        private bool _internalSortFlg = false;
        private bool _notesSort = false;
        private bool _startTimeSort = false;
        private bool _endTimeSort = false;

        /// <summary>
        /// Search pages are counted from 1, and this starts on the first page.
        /// </summary>
        private int _currentSearchPage = 1;


        #endregion Fields

		#region	Properties

        public FW.Common.SharedMemoryName ShareMemName
        {
            // Getter and setter both go to _uc2 and no copy is kept here, so a value set through
            // this property is what _uc2 reports afterwards.
            get { return _uc2.ShareMemName; }
            set { _uc2.ShareMemName = value; }
        }

        public System.Threading.Mutex ShareMemMutex
        {
            // Works the same way as ShareMemName: the Mutex reference is handed to _uc2 and read
            // back from it, so both sides share one mutex object.
            get { return _uc2.ShareMemMutex; }
            set { _uc2.ShareMemMutex = value; }
        }

        public bool IsDownloadFormOpen
        {
            get { return _isDownlodFormOpen; }
        }

        /// <summary>
        /// POS情報
        /// </summary>
        public EquipmentModel PosInfo
        {
            get { return _posInfo; }
        }

        #endregion
	}
}
