/*
 * Builds the POS search-and-playback panel for one POS device, with its search condition list,
 * event list and image area. The constructor first resolves connection and command timeouts from
 * the device's catalog entry, then loads the cameras linked to the device, and only then creates
 * the POS database connection object from those values. Next it picks the search condition items,
 * falling back to a built-in list when the definition check fails, and from them builds both the
 * condition lineup and the per-item handlers used to initialize the condition control. It ends by
 * wiring the image area host, the event list hooks and log forwarding. The fields hold preloaded
 * images, date formatting built from the registry settings, and dictionaries filled during setup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.POSTransaction;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.SearchConditionControl;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.EventListControl;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.POS;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Logic.LicenceRemoteObject;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.Logic.SMRemoteObject;
using System.Collections.ObjectModel;
using System.Timers;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// メイン画面操作タブのPOS検索用UserControl
    /// </summary>
    public partial class PosListControl : System.Windows.Controls.UserControl
    {
        #region 初期化

        /// <summary>埋め込みコントロール用背景色</summary>
        public readonly System.Windows.Media.Color DEFAULT_SEARCH_TITLE_COLOR =
            System.Windows.Media.Color.FromArgb(0xFF, 49, 49, 49);

        // 比較演算子の表記文字列設定
        /// <summary>「＝」</summary>
        private readonly string EQUAL = ASMWpfLibrary.SearchConditionControl.Properties.Resources.STR_EQUAL;
        /// <summary>「＜」</summary>
        private readonly string LESS = ASMWpfLibrary.SearchConditionControl.Properties.Resources.STR_LESS;
        /// <summary>「≦」</summary>
        private readonly string LESS_EQUAL = ASMWpfLibrary.SearchConditionControl.Properties.Resources.STR_LESS_EQUAL;
        /// <summary>「＞」</summary>
        private readonly string GREATER = ASMWpfLibrary.SearchConditionControl.Properties.Resources.STR_GREATER;
        /// <summary>「≧」</summary>
        private readonly string GREATER_EQUAL = ASMWpfLibrary.SearchConditionControl.Properties.Resources.STR_GREATER_EQUAL;
        /// <summary>「≠」</summary>
        private readonly string NOT_EQUAL = ASMWpfLibrary.SearchConditionControl.Properties.Resources.STR_NOT_EQUAL;

        //イベントリスト群用画像オブジェクト
        private BitmapImage NOTES = new BitmapImage(new Uri("/asm300ope;component/Resources/CheckNotes.png", UriKind.RelativeOrAbsolute));
        /// <summary>
        /// These pack URIs name a component assembly, so these images come from that assembly's
        /// resources. Each BitmapImage is created along with the control instance rather than on
        /// first use.
        /// </summary>
        private BitmapImage STORE = new BitmapImage(new Uri("/asm300ope;component/Resources/StoreIcon.png", UriKind.RelativeOrAbsolute));
        private BitmapImage TERMINAL = new BitmapImage(new Uri("/asm300ope;component/Resources/TerminalIcon.png", UriKind.RelativeOrAbsolute));

        /// <summary>AUTOサイズ用GridLength</summary>
        private readonly GridLength SIZE_AUTO = new GridLength(1.0, GridUnitType.Auto);
        /// <summary>*サイズ用GridLength</summary>
        private readonly GridLength SIZE_STAR = new GridLength(1.0, GridUnitType.Star);

        //再生状況アイコン画像群
        private BitmapImage soundOn = new BitmapImage(new Uri(@"../Resources/bk_sound.bmp", UriKind.Relative));
        /// <summary>
        /// soundOn and soundOff are the audio on and mute pair. The img3Sta set holds a plain state
        /// image, two play frames, two fast-forward frames, a pause image and eight numbered step
        /// frames (step0 to step7).
        /// </summary>
        private BitmapImage soundOff = new BitmapImage(new Uri(@"../Resources/bk_sound_mute.bmp", UriKind.Relative));
        private BitmapImage img3Sta = new BitmapImage(new Uri(@"../Resources/bk_3_sta.bmp", UriKind.Relative));
        private BitmapImage img3StaPlay = new BitmapImage(new Uri(@"../Resources/bk_3_sta_play.bmp", UriKind.Relative));
        private BitmapImage img3StaPlay2 = new BitmapImage(new Uri(@"../Resources/bk_3_sta_play2.bmp", UriKind.Relative));
        private BitmapImage img3StaFf = new BitmapImage(new Uri(@"../Resources/bk_3_sta_ff.bmp", UriKind.Relative));
        private BitmapImage img3StaFf2 = new BitmapImage(new Uri(@"../Resources/bk_3_sta_ff2.bmp", UriKind.Relative));
        private BitmapImage img3StaPause = new BitmapImage(new Uri(@"../Resources/bk_3_sta_pause.bmp", UriKind.Relative));
        private BitmapImage img3StaStep0 = new BitmapImage(new Uri(@"../Resources/bk_3_sta_step0.bmp", UriKind.Relative));
        private BitmapImage img3StaStep1 = new BitmapImage(new Uri(@"../Resources/bk_3_sta_step1.bmp", UriKind.Relative));
        private BitmapImage img3StaStep2 = new BitmapImage(new Uri(@"../Resources/bk_3_sta_step2.bmp", UriKind.Relative));
        private BitmapImage img3StaStep3 = new BitmapImage(new Uri(@"../Resources/bk_3_sta_step3.bmp", UriKind.Relative));
        private BitmapImage img3StaStep4 = new BitmapImage(new Uri(@"../Resources/bk_3_sta_step4.bmp", UriKind.Relative));
        private BitmapImage img3StaStep5 = new BitmapImage(new Uri(@"../Resources/bk_3_sta_step5.bmp", UriKind.Relative));
        private BitmapImage img3StaStep6 = new BitmapImage(new Uri(@"../Resources/bk_3_sta_step6.bmp", UriKind.Relative));
        private BitmapImage img3StaStep7 = new BitmapImage(new Uri(@"../Resources/bk_3_sta_step7.bmp", UriKind.Relative));

        private double _rate = 0.4;                //再生レート倍率
        private int _outputNumber = 1;
        private bool _isFirst = true;              //初回再生時True

        /// <summary>
        /// Keyed by POSNumber and filled once in the constructor from the device's linked-camera
        /// list. When two models share a POSNumber, only the first one is kept.
        /// </summary>
        private Dictionary<int, POSLinkageCameraModel> _posLinkCam = new Dictionary<int, POSLinkageCameraModel>();    //連動カメラ
        List<string> _deptList = new List<string>();
        private System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();
        private string _memoSpaceCopy = "";             //メモ欄登録編集用

        //表示年月日時刻変換
        private AsDateFormatter _dateTimeFormatter = new AsDateFormatter(Gui.ASM300AP.Assistants.RegistryAssistant.Instance.DateFormat, Gui.ASM300AP.Assistants.RegistryAssistant.Instance.TimeNotation);

        /// <summary>操作モード</summary>
        private int _soundMode = 1;

        //音量
        private int _volume = 9;

        private List<POSSearchConditionItemModel> _lastSCList = new List<POSSearchConditionItemModel>();

        //プレイボタン押下時にPOS機器、カメラの名称を取得して内部リソースに入れておく。
        //後でPOS機器名変更しても名称を選べるようにするために固定しておく。
        private Dictionary<int, string> _equipmentNameDictionary = new Dictionary<int, string>();

        private Dictionary<int, string> _cameraNameDictionary = new Dictionary<int, string>();

        /// <summary>
        /// The culture is read once, when the field is initialized, so a later culture change in
        /// the registry does not reach this manager for the life of the control.
        /// </summary>
        private SearchResultHeaderInfoManager _srHeaderInfoMng =
            new SearchResultHeaderInfoManager(RegistryAssistant.Instance.Culture);

        /// <summary>
        /// Sets up the whole panel for one POS device. The order matters: named controls exist only
        /// after InitializeComponent, _posInfo must be stored before the catalog and camera
        /// lookups, and the condition item list must be final before the lineup and handlers are
        /// built from it.
        /// </summary>
        public PosListControl(EquipmentModel posInfo, DelegatePlayStarted playStarted, RoutedEventHandler return_Click)
        {
            // Every named control used below (ReturnButton, dTime, SearchConditionItemList,
            // iWindow, EventList and others) is only assigned by this call, so nothing may touch
            // them earlier.
            InitializeComponent();

            // This writes to the application-wide resource dictionary, not to this control's own
            // resources. Any lookup of CheckmarkFill that reaches application scope therefore sees
            // black, in every window.
            Application.Current.Resources["CheckmarkFill"] =Brushes.Black;


            // The caller's delegate and return handler are stored or attached as given. A null
            // return_Click simply adds no handler.
            this.PlayStarted = playStarted;
            //戻るボタン
            this.ReturnButton.Click += return_Click;


            // Both the search grid and the play controls start out visible.
            SetSearchGridVisible(true);
            SetPlayControlVisible(true);
            // The system settings are written into _systemModel through the ref argument.
            ASDBRemoteObjectWrapper.GetSystemSetting(ref this._systemModel);

            // The catalog name and equipment id read below come from this model, so it has to be
            // assigned before the timeout loop and the camera lookup.
            this._posInfo = posInfo;

            // These defaults (5 and 150) stay in force when no POS equipment type matches the
            // device's catalog name. For example, an unknown catalog connects with 5 and 150.
            int connectTimeout = 5;
            int commandTimeout = 150;
            // The loop has no break, so if several types share the catalog name, the last match
            // sets both timeouts. The converted info values replace the defaults only on a match.
            Collection<EquipmentType> list = EquipmentManager.Instance.FindEquipmentTypeCollection("POS");
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].CatalogName == this._posInfo.CatalogName)
                {
                    connectTimeout = Convert.ToInt32(list[i].GetInfo(TYPE_CONNECTION_TIMEOUT));
                    commandTimeout = Convert.ToInt32(list[i].GetInfo(TYPE_COMMAND_TIMEOUT));
                }
            }

            // The list starts empty and GetPOSInfo fills it through ref, using the device's
            // equipment id.
            List<POSLinkageCameraModel> posLinkCameraList = new List<POSLinkageCameraModel>();
            ASDBRemoteObjectWrapper.GetPOSInfo(this._posInfo.EquipmentId, ref posLinkCameraList);

            foreach (POSLinkageCameraModel model in posLinkCameraList)
            {
                // ContainsKey guards Add, which would throw on a repeated POSNumber.
                if (!this._posLinkCam.ContainsKey(model.POSNumber))
                {
                    this._posLinkCam.Add(model.POSNumber, model);
                }
            }

            // The connection object uses the device address, login id and encoded password
            // together with the timeouts resolved above. It is created only after the loop so that
            // it gets the catalog values and not the defaults.
            this._sqlPos = new SqlPOSInfo(this._posInfo.IPAddress, this._posInfo.EquipmentLoginId, SecureStringConverter.Encode(this._posInfo.EquipmentLoginPass), connectTimeout, commandTimeout);
            this._sqlPos.EquipmentID = _posInfo.EquipmentId;


            // Each of the three editions gets its own logo. Any other edition value leaves
            // LogoPicBox.Source as it was.
            if (ConstantManager.Edition == ConstantManager.EditionType.Business)
            {
                // POSサーチロゴ
                this.LogoPicBox.Source = new BitmapImage(new Uri(@"../Resources/PosSearchLogo.png", UriKind.Relative));
            }
            else if (ConstantManager.Edition == ConstantManager.EditionType.Personal)
            {
                // P POSサーチ(Demo)ロゴ
                this.LogoPicBox.Source = new BitmapImage(new Uri(@"../Resources/PosSearchLogo_P_Demo.png", UriKind.Relative));
            }
            else if (ConstantManager.Edition == ConstantManager.EditionType.Professional)
            {
                // POSサーチ(Demo)ロゴ
                this.LogoPicBox.Source = new BitmapImage(new Uri(@"../Resources/PosSearchLogo_Demo.png", UriKind.Relative));
            }

            // Both number boxes start at "0".
            this.txtStartNum.Text = "0";
            this.txtEndNum.Text = "0";

            // 再生状態アイコンを停止状態で表示
            SetPlayStateIcon(0, 0);

            // 日時コントロールのフォーマット設定
            this.dTime.SetDateFormat((int)Gui.ASM300AP.Assistants.RegistryAssistant.Instance.DateFormat);
            // The picker takes the same registry date format and time notation that
            // _dateTimeFormatter was built with, so entered times and displayed times follow one
            // format.
            this.dTime.SetTimeFormat(Gui.ASM300AP.Assistants.RegistryAssistant.Instance.TimeNotation);

            // 更新ボタンと削除ボタンは初期状態は押させない
            this.UpdateButton.IsEnabled = false;
            // Nothing in this constructor enables Update and Delete again; they stay disabled
            // until other code changes them.
            this.DeleteButton.IsEnabled = false;

            // 最大表示可能キーワードの設定
            this.SearchConditionItemList.MaxCount = 3;

            // 条件入力列数変更時
            this.SearchConditionItemList
                .ControlAjustSearchConditionList += AjustSearchConditionListEvent;


            // データを取得し、コンボボックスへ設定する
            List<SearchConditionComboBoxItem> comboItemList =
                FW.POSTransaction.DefaultSearchConditionManager.Instance.GetSearchConditionComboBoxItemResource(RegistryAssistant.Instance.Culture);

            //定義ファイルが読めなければ、既定の検索条件を使用する
            if (!FW.POSTransaction.DefaultSearchConditionManager.Instance.CheckList())
            {
                // The fallback list is used whenever CheckList fails, even if the resource call
                // above returned items. The modal message box blocks construction until the user
                // presses OK.
                comboItemList = MakeDefaultSearchConditionList();
                System.Windows.Forms.MessageBox.Show(
                    Properties.MainAPResource.POS_MSG_XML_READ_ERROR,
                    Properties.Resources.COMMON_0011,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand, 
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }

            // This field keeps whichever list won, the loaded one or the fallback. The lookups
            // below read the same local list.
            _searchConditionComboBoxItemList = comboItemList;

            //asm->main->asp->logic->prod の検索項目名の探索用Dictinary
            //_searchConditionComboBoxItemListのKeyで探索
            Dictionary<string, string> dic_key2resouce_hasProperty = new Dictionary<string, string>{
                { "POS_SEARCH_CONDITION_ALL_TRANSACTIONS" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_ALL_TRANSACTIONS") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_ALL_TRANSACTIONS").Resource : ""} ,
                { "POS_SEARCH_CONDITION_ALL_AMOUNT" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_ALL_AMOUNT") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_ALL_AMOUNT").Resource : ""} ,
                { "POS_SEARCH_CONDITION_PRODUCT_CODE" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PRODUCT_CODE") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PRODUCT_CODE").Resource : ""} ,
                { "POS_SEARCH_CONDITION_PRODUCT_DESCRIPTION" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PRODUCT_DESCRIPTION") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PRODUCT_DESCRIPTION").Resource : ""} ,
                { "POS_SEARCH_CONDITION_OPERATOR_ID" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_OPERATOR_ID") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_OPERATOR_ID").Resource : ""} ,
                { "POS_SEARCH_CONDITION_OPERATOR_NAME" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_OPERATOR_NAME") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_OPERATOR_NAME").Resource : ""} ,
                { "POS_SEARCH_CONDITION_TERMINAL" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TERMINAL") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TERMINAL").Resource : ""} ,
                { "POS_SEARCH_CONDITION_TRANSACTION_ID" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TRANSACTION_ID") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TRANSACTION_ID").Resource : ""} ,
                { "POS_SEARCH_CONDITION_CUSTOMER_ID" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CUSTOMER_ID") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CUSTOMER_ID").Resource : ""},
                { "POS_SEARCH_CONDITION_DEPARTMENT_NAME" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_NAME") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_NAME").Resource : ""} ,
                { "POS_SEARCH_CONDITION_DEPARTMENT_ID" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_ID") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_ID").Resource : ""} ,
                { "POS_SEARCH_CONDITION_AMOUNT" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_AMOUNT") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_AMOUNT").Resource : ""} ,
                { "POS_SEARCH_CONDITION_TENDER_TYPE" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TENDER_TYPE") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TENDER_TYPE").Resource : ""} ,
                { "POS_SEARCH_CONDITION_TRANSACTION_TYPE" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TRANSACTION_TYPE") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TRANSACTION_TYPE").Resource : ""} ,

                { "POS_SEARCH_CONDITION_CASH" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CASH") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CASH").Resource : ""} ,
                { "POS_SEARCH_CONDITION_CREDIT_CARD" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CREDIT_CARD") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CREDIT_CARD").Resource : ""} ,
                { "POS_SEARCH_CONDITION_CHEQUE" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CHEQUE") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CHEQUE").Resource : ""} ,
                { "POS_SEARCH_CONDITION_EFTPOS" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_EFTPOS") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_EFTPOS").Resource : ""} ,
                { "POS_SEARCH_CONDITION_GIFT_CARD" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_GIFT_CARD") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_GIFT_CARD").Resource : ""} ,
                { "POS_SEARCH_CONDITION_INCOME_SUPPORT" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_INCOME_SUPPORT") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_INCOME_SUPPORT").Resource : ""} ,
                { "POS_SEARCH_CONDITION_CLUB_CARD" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CLUB_CARD") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CLUB_CARD").Resource : ""} ,
                { "POS_SEARCH_CONDITION_SUSPEND" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_SUSPEND") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_SUSPEND").Resource : ""} ,
                { "POS_SEARCH_CONDITION_PRICE_INQUIRY" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PRICE_INQUIRY") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PRICE_INQUIRY").Resource : ""} ,
                { "POS_SEARCH_CONDITION_VOID" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_VOID") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_VOID").Resource : ""} ,
                { "POS_SEARCH_CONDITION_STAFF_PURCHASE" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_STAFF_PURCHASE") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_STAFF_PURCHASE").Resource : ""} ,
                { "POS_SEARCH_CONDITION_TRAINING" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TRAINING") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TRAINING").Resource : ""} ,
                { "POS_SEARCH_CONDITION_REFUND" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_REFUND") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_REFUND").Resource : ""} ,
                { "POS_SEARCH_CONDITION_SIGN_ON" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_SIGN_ON") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_SIGN_ON").Resource : ""} ,
                { "POS_SEARCH_CONDITION_SIGN_OFF" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_SIGN_OFF") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_SIGN_OFF").Resource : ""} ,
                { "POS_SEARCH_CONDITION_CANCELED_ORDER" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CANCELED_ORDER") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CANCELED_ORDER").Resource : ""} ,
                { "POS_SEARCH_CONDITION_PURCHASE" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PURCHASE") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PURCHASE").Resource : ""} ,
                { "POS_SEARCH_CONDITION_CASH_OUT" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CASH_OUT") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CASH_OUT").Resource : ""} ,
                { "POS_SEARCH_CONDITION_AGE_RESTRICTION" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_AGE_RESTRICTION") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_AGE_RESTRICTION").Resource : ""} ,
                { "POS_SEARCH_CONDITION_NOTE" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_NOTE") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_NOTE").Resource : ""} ,
                { "POS_SEARCH_CONDITION_VOID_AMOUNT" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_VOID_AMOUNT") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_VOID_AMOUNT").Resource : ""} ,
                { "POS_SEARCH_CONDITION_REFUND_AMOUNT" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_REFUND_AMOUNT") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_REFUND_AMOUNT").Resource : ""} ,
                { "POS_SEARCH_CONDITION_RECEIPT_DATA_TEXT" , comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_RECEIPT_DATA_TEXT") != null ? comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_RECEIPT_DATA_TEXT").Resource : ""} 
            };


            // The lineup is built from the culture and the key-to-text map above. In that map, a
            // key with no matching item maps to "", so missing items reach the lineup as empty
            // texts rather than as absent keys.
            Dictionary<string, Type> dic_searchConditionLineup =
                POSComponent.GetSearchConditionLineup(
                    RegistryAssistant.Instance.Culture,
                    dic_key2resouce_hasProperty);


            //イベント発生時の動作を独自に作成して直接登録する
            Dictionary<string, SearchConditionControlEventHandler> dic_searchConditionControlEventHandler =
                new Dictionary<string, SearchConditionControlEventHandler>();

            // A handler is registered only when its item exists. The dictionary is keyed by the
            // item's display text (Resource), not by its key, so it matches lineup entries by the
            // shown text.
            if (comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TENDER_TYPE") != null)
            {
                // Dictionary.Add throws if two of these four items carry the same Resource text.
                // Their texts therefore have to differ.
                dic_searchConditionControlEventHandler.Add(
                    comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TENDER_TYPE")?.Resource,
                    GetCondtion_Event
                );
            }

            // Same pattern as the tender type item: the transaction type item also routes to
            // GetCondtion_Event.
            if (comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TRANSACTION_TYPE") != null)
            {
                dic_searchConditionControlEventHandler.Add(
                    comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TRANSACTION_TYPE")?.Resource,
                    GetCondtion_Event
                );
            }

            // The department name item uses the same shared handler.
            if (comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_NAME") != null)
            {
                dic_searchConditionControlEventHandler.Add(
                    comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_NAME")?.Resource,
                    GetCondtion_Event
                );
            }

            // The department id item is the fourth and last one wired to GetCondtion_Event. Every
            // other item in the lineup has no custom handler, and the second argument to
            // InitializeSetting is passed as null.
            if (comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_ID") != null)
            {
                dic_searchConditionControlEventHandler.Add(
                    comboItemList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_ID")?.Resource,
                    GetCondtion_Event
                );
            }

            //｛key(mainリソース文言), 条件演算子,入力文字制限 value｝ の入力文字制限
            this.SearchConditionItemList
                .InitializeSetting(dic_searchConditionLineup, null, dic_searchConditionControlEventHandler);


            // Runs after the condition list has been initialized, so the settings applied there
            // are already in place.
            this.SetEventSearchTargetCollection();

            // Both layout flags are set before the Windows Forms control is hosted below.
            iWindow.IsAspect16_9 = true;
            iWindow.IsInfoSpaceFixed = true;
            // A Windows Forms user control is embedded in the WPF image window through a form
            // host, with its border removed.
            this._uc2 = new ImageAreaUC2();
            this._uc2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // The handlers for memo changes and saving are attached to iWindow after hosting. They
            // forward to this control's MemoSpace_TextChanged and SaveButton_Click.
            iWindow.SetWindowsFormHost(this._uc2);

            //MemoSpaceイベントハンドラ
            iWindow.MemoChange += new TextChangedEventHandler(MemoSpace_TextChanged);
            //SaveButtonのイベントハンドラ
            iWindow.SaveClick += new RoutedEventHandler(SaveButton_Click);

            //再生ボタンと一時停止ボタンの切り替え
            InitializeForPlayState();

            //イメージエリア要素初期化
            SetImageAreaInitialize();

            // The event list allows at most two filters.
            EventList.MaxFilterCount = 2;

            //ソートLVオプションイベントハンドラ
            EventList.ControlListHeaderSelectedEvent += EventListSort;
            //itemの選択変更イベント
            EventList.ControlListItemSelectedEvent += EventListItemSelectedChange;

            // Both the pre-filter and post-filter notifications come back to this control, so
            // filtering can be prepared for and reacted to here.
            EventList.PreviewFilterEvent += PreviewFilterList;
            EventList.FilteredEvent += FilteredList;

            // A fixed height of 250, then twelve column widths passed in order, from 70 up to 160.
            EventList.Height = 250;
            //ヘッダ長さ
            EventList.SetHeaderSize(70,95,95,95,110,160,160,140,140,90,90,90);

            // The starting state shows Play and hides Pause; Collapsed also gives up Pause's
            // layout space.
            PlayButton.Visibility = System.Windows.Visibility.Visible;
            PauseButton.Visibility = System.Windows.Visibility.Collapsed;

            //ツールチップ作成
            SetToolTip();
            //コンテキスト作成
            SetContextMenu();

            //表記内容入れる
            SetControlTitle();

            // Logging from the date picker, the condition list, the event list and the image
            // window all goes through the one WpfControl_WriteLog_Event handler.
            dTime.ControlOutputLog += new ASMWpfLibrary.OutputLogEventHandler(WpfControl_WriteLog_Event);
            SearchConditionItemList.ControlOutputLog += new ASMWpfLibrary.OutputLogEventHandler(WpfControl_WriteLog_Event);
            EventList.ControlOutputLog += new ASMWpfLibrary.OutputLogEventHandler(WpfControl_WriteLog_Event);
            this.iWindow.ControlOutputLog += new ASMWpfLibrary.OutputLogEventHandler(WpfControl_WriteLog_Event);
        }

        #endregion
    }
}
