/*
 * Drives the thumbnail search panel. It builds a device tree that keeps only recorders whose
 * IconType is in a fixed list, fills the interval and stream combo boxes, and keeps the search
 * date inside a fixed range. The search button is enabled only when at least one camera is checked
 * and the date, hour and minute are filled. InitializeSetting runs these steps in a set order and
 * finally asks the ThumbnailSearchControl created in the constructor to redisplay a stored search.
 * That control receives this instance and handles tree check changes, resizing and playback. A
 * separator click animates the side menu column between zero and its maximum width.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.Equipments;


namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts
{
    /// <summary>
    /// ThumbnailSearchPart.xaml の相互作用ロジック
    /// </summary>
    public partial class ThumbnailSearchPart : Grid
    {
        /// <summary>スレッドサムネイル表示の行数初期値</summary>
        public const int THUMBNAILLIST_ROW = 4;

        /// <summary>スレッドサムネイル表示の列数初期値</summary>
        public const int THUMBNAILLIST_COL = 4;

        /// <summary>操作モニターイメージ領域クリアイベント</summary>
        public ThumbnailSearchPart.ClearOperationMonitorImageAreaEvent ClearOperationMonitorImageArea;

        /// <summary>サムネイル再生開始イベント</summary>
        public SearchCommonControl.StartPlayEvent StartPlay;

        /// <summary>その他画面領域クリアイベント</summary>
        public SearchCommonControl.StopElseImageAreaEvent StopElseImageArea;

        /// <summary>サムネイル再生停止イベント</summary>
        public ThumbnailSearchPart.StopPlayEvent StopPlay;
        
        /// <summary>サムネイル検索タブ表示非表示イベント</summary>
        public TabViewEvent TabView;

        /// <summary>
        /// 装置名辞書
        /// </summary>
        public Dictionary<int, string> EquipmentNameDictionary
        {
            get { return _equipmentNameDictionary; }
            set { _equipmentNameDictionary = value; }
        }

        /// <summary>
        /// カメラ名辞書
        /// </summary>
        public Dictionary<int, string> CameraNameDictionary
        {
            get { return _cameraNameDictionary; }
            set { _cameraNameDictionary = value; }
        }

        /// <summary>サムネイル検索条件</summary>
        public SearchCondition ThumbnailSearchCondition
        {
            get { return _thumbnailSearchCondition; }
            set { _thumbnailSearchCondition = value; }
        }

        /// <summary>サムネイル検索対象装置コレクション</summary>
        public SearchTargetEquipmentInfoCollection ThumbnailSearchTargetCollection
        {
            get { return _thumbnailSearchTargetCollection; }
            set { _thumbnailSearchTargetCollection = value; }
        }

        /// <summary>サムネイル検索コントロール</summary>
        public ThumbnailSearchControl thumbnailSearchControl
        {
            get { return _thumbnailSearchControl; }
            set { _thumbnailSearchControl = value; }
        }

        /// <summary>
        /// These bounds limit the date picker's calendar range and the clamping in InputDateCheck.
        /// SetDisplayDateTimeNow declares the same two values locally, so change both places
        /// together.
        /// </summary>
        private readonly DateTime MIN_DATE = new DateTime(2005, 1, 1, 0, 0, 0);
        private readonly DateTime MAX_DATE = new DateTime(2034, 12, 31, 23, 59, 59);

        /// <summary>
        /// Starts true because the menu is open at load. Each separator click flips it before the
        /// animation starts, so during an animation it already holds the target state.
        /// </summary>
        private bool _isMenuOpen = true;
        /// <summary>
        /// There are two separate easing instances with identical cubic ease-in-out settings, so
        /// opening and closing can be tuned independently.
        /// </summary>
        private EasingFunctionBase _easeClose = new CubicEase { EasingMode = EasingMode.EaseInOut };
        private EasingFunctionBase _easeOpen = new CubicEase { EasingMode = EasingMode.EaseInOut };
        /// <summary>
        /// Each open or close animation lasts 300 ms.
        /// </summary>
        private Duration _duration = new Duration(new TimeSpan(0, 0, 0, 0, 300));
        /// <summary>
        /// These are the animation endpoints. _toMenuWidth must stay unchanged until
        /// MenuAnimation_Completed, which writes it as the final fixed column width.
        /// </summary>
        private GridLength _fromMenuWidth;
        private GridLength _toMenuWidth;
        private Dictionary<int, string> _equipmentNameDictionary = new Dictionary<int, string>();
        private Dictionary<int, string> _cameraNameDictionary = new Dictionary<int, string>();
        private SearchCondition _thumbnailSearchCondition;
        private SearchTargetEquipmentInfoCollection _thumbnailSearchTargetCollection;
        /// <summary>
        /// A shared helper that fills the hour and minute combo boxes and resets the time fields.
        /// </summary>
        public SearchCommonControl _commonCtrl = new SearchCommonControl();
        private ThumbnailSearchControl _thumbnailSearchControl;

        /// <summary>
        /// InitializeComponent must run first so the named XAML elements exist before this instance
        /// is passed to ThumbnailSearchControl.Init.
        /// </summary>
        public ThumbnailSearchPart()
        {
            InitializeComponent();
            _thumbnailSearchControl = new ThumbnailSearchControl();
            _thumbnailSearchControl.Init(this);
            // The check runs on every selection change, including changes caused by assigning Text
            // here and in SetDisplayDateTimeNow.
            SearchDatePicer.SelectedDateChanged += InputDateCheck;
        }
        /// <summary>
        /// 検索開始日時DatePickerの入力チェック処理
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="args">イベントパラメータ</param>
        private void InputDateCheck(object sender, SelectionChangedEventArgs args)
        {
            // The cast relies on the sender being a DatePicker. The constructor wires only
            // SearchDatePicer to this handler.
            DatePicker datePicker = (DatePicker)sender;

            // The comparison uses DisplayDate, the date the calendar is showing, and the fix is
            // written through Text. Writing Text re-parses the date and may raise this handler
            // again. For example, a year-2040 entry is reset to the short-date form of MAX_DATE.
            if (datePicker.DisplayDate < MIN_DATE) SearchDatePicer.Text = MIN_DATE.ToShortDateString();
            if (datePicker.DisplayDate > MAX_DATE) SearchDatePicer.Text = MAX_DATE.ToShortDateString();

            // 手入力された文字が正しくない場合は、現在の日付を入れる
            if (!datePicker.SelectedDate.HasValue)
            {
                // Text that cannot be parsed leaves SelectedDate null, so today's date replaces
                // it.
                SearchDatePicer.Text = DateTime.Now.ToShortDateString();
            }
        }
        /// <summary>
        /// The order matters. SetDeviceTree must fill DeviceTreeView.ItemsSource before
        /// CheckThumbnailCamera, CheckFindNX400 and CheckThumSearchCondition iterate it.
        /// CameraCount.Text must be written before CheckThumSearchCondition parses it.
        /// </summary>
        public void InitializeSetting()
        {
            ClearActiveX();

            // This captures the control's stored search info, including the search type and any
            // earlier thumbnail condition, which the end of this method uses.
            SearchCommonControl.ResearchInfomation dp = _thumbnailSearchControl.SearchInfo;

            // ComboBoxの項目を設定する
            SettingComboBoxResource();

            // 日時情報を「現在時刻」から「00:00分」に置き換える
            _commonCtrl.SetMarkAtDateTime(SearchHourCmbBox, null, SearchTimeCmbBox, null);

            // SearchDatePickerの範囲を制限する
            SearchDatePicer.DisplayDateStart = MIN_DATE;
            // These limits restrict only the calendar popup. Typed dates are handled by
            // InputDateCheck.
            SearchDatePicer.DisplayDateEnd = MAX_DATE;

            // 日時入力画面を表示する
            SetDisplayDateTimeNow();

            // スレッドサムネイルの行数と列数を初期化して表示する
            this.ThumbnailList.RowCount = THUMBNAILLIST_ROW;
            // The thumbnail grid is reset to the 4 x 4 defaults with no cameras assigned.
            this.ThumbnailList.ColumnCount = THUMBNAILLIST_COL;
            this.ThumbnailList.CameraCount = 0;

            // デバイスツリーの作成
            SetDeviceTree();

            // カメラ台数を設定する
            int cameraCount = CheckThumbnailCamera();
            // The count is stored as text. CheckThumSearchCondition reads it back with int.Parse.
            CameraCount.Text = cameraCount.ToString();

            // スレッドサムネイル初期化
            ThumbnailList.ThumbanilListGrid.Children.Clear();
            // Removing children and row and column definitions discards thumbnails left from a
            // previous search.
            ThumbnailList.ThumbanilListGrid.RowDefinitions.Clear();
            ThumbnailList.ThumbanilListGrid.ColumnDefinitions.Clear();

            //NX400検出状態
            StreamList.IsEnabled = CheckFindNX400();

            // 検索ボタンの設定
            if (CheckThumSearchCondition())
            {
                // The button is enabled only when CheckThumSearchCondition sees more than zero
                // cameras and non-empty date, hour and minute text.
                SearchButton.IsEnabled = true;
            }
            else
            {
                SearchButton.IsEnabled = false;
            }

            //前ページ、次ページボタンの設定
            this.ThumbnailList.PrevButton.IsEnabled = false;
            // The page and camera navigation buttons always start disabled here.
            this.ThumbnailList.NextButton.IsEnabled = false;

            //前カメラ、次カメラボタンの設定
            PrevCameraButton.IsEnabled = false;
            NextCameraButton.IsEnabled = false;

            // 検索モードが指定されている場合
            if (dp.searchType != SearchCommonControl.KindOfSearch.None)
            {
                // 日時情報を設定する
                _thumbnailSearchControl.SetDisplaySearchTime();

                // 装置ツリーの検索対象を設定する
                if (dp.thumbnailSearchCondition != null)
                {
                    // The stored equipment selection is reapplied only when an earlier thumbnail
                    // condition exists. The stored time is reapplied whenever a search type is
                    // set.
                    _thumbnailSearchControl.SetDisplayThumbnailSearchEquipmentTree();
                }
            }
            (Application.Current.MainWindow as MasterWindow).MergeSearchDeviceTreeError(DeviceTreeView.ItemsSource as IEnumerable<CheckTreeViewModel>);
        }

        /// <summary>
        /// サムネイルのカメラ台数、検索の入力状態チェック
        /// </summary>
        /// <returns>true:可能 false:不可能</returns>
        public bool CheckThumSearchCondition()
        {
            // All four conditions must hold. For example, CameraCount "0" gives false whatever the
            // date says. int.Parse throws if CameraCount.Text is not an integer.
            if (int.Parse(CameraCount.Text) > 0 && SearchDatePicer.Text != "" && SearchHourCmbBox.Text != "" && SearchTimeCmbBox.Text != "") return true;
            return false;
        }

        /// <summary>
        /// サムネイル検索対象装置ツリーにNX400、NX200、NX300、NX100が存在するか
        /// </summary>
        /// <returns>存在フラグ値</returns>
        public bool CheckFindNX400()
        {
            // Only these four IconType strings are considered, and noCheck is false, so only
            // checked nodes count. InitializeSetting uses the result to enable StreamList.
            return CheckFindThumSearch(new string[] { "NX400","NX200","NX300","NX100" }, false);
        }

        /// <summary>
        /// 指定したレコーダタイプがサムネイル検索対象装置ツリーに存在するか
        /// </summary>
        /// <param name="recorderTypes">指定したレコーダタイプリスト</param>
        /// <param name="noCheck">すべてを調べる場合true</param>
        /// <returns>存在フラグ値</returns>
        private bool CheckFindThumSearch(string[] recorderTypes,bool noCheck)
        {
            //装置ツリー構造を走査
            foreach (CheckTreeViewModel checkTreeViewItems in DeviceTreeView.ItemsSource)
            {
                //装置がサムネイル検索対象の場合
                if (checkTreeViewItems.IsChecked || noCheck)
                {
                    // Every checked top-level node is tested against each recorder type in turn,
                    // and the first match returns true. An equipment node matches by its own
                    // IconType. If it carries a CameraID it matches at once; otherwise it needs a
                    // checked child with both IDs nonzero, whose own type is not compared. A group
                    // node with EquipmentID 0 is searched by CheckRecoderTypeForHierarchyItem.
                    foreach( string recorderType in recorderTypes)
                    {
                        //装置ノードの場合
                        if (checkTreeViewItems.EquipmentID != 0)
                        {
                            //装置タイプが指定したレコーダタイプの場合
                            if (recorderType.Equals(EquipmentManager.Instance.GetInfo(checkTreeViewItems.EquipmentID, "IconType", null)))
                            {
                                //カメラ設定されたノードの場合
                                if (checkTreeViewItems.CameraID != 0)
                                {
                                    return true;
                                }
                                else
                                {
                                    foreach (CheckTreeViewModel childTreeViewItem in checkTreeViewItems.Items)
                                    {
                                        //カメラ設定された子ノードの場合
                                        if (childTreeViewItem.IsChecked || noCheck)
                                        {
                                            //カメラノードが存在する場合
                                            if (childTreeViewItem.EquipmentID != 0 && childTreeViewItem.CameraID != 0)
                                            {
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            //階層ツリーの場合
                            if (CheckRecoderTypeForHierarchyItem(checkTreeViewItems, recorderType, noCheck))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            // No checked node matched any of the types.
            return false;
        }
        /// <summary>
        /// 階層ツリーのアイテムから再帰的探索処理
        /// </summary>
        /// <param name="checkTreeViewItems">アイテムオブジェクト</param>
        /// <param name="recorderType">指定したレコーダタイプ</param>
        /// <param name="noCheck">すべてを調べる場合true</param>
        /// <returns>true:階層ツリーにレンコーダタイプが存在する false:階層ツリーにレンコーダタイプが存在しない</returns>
        private bool CheckRecoderTypeForHierarchyItem(CheckTreeViewModel checkTreeViewItems,string recorderType, bool noCheck)
        {
            // The loop does not stop at the first match; every checked child is visited and
            // parentFlag only latches true. A child with items is searched recursively. A leaf
            // counts only if it has both IDs and its own IconType equals recorderType. Unchecked
            // children and their subtrees are skipped unless noCheck is true.
            bool parentFlag = false;
            foreach (CheckTreeViewModel childTreeViewItem in checkTreeViewItems.Items)
            {
                if (childTreeViewItem.IsChecked || noCheck)
                {
                    //下位に階層ツリーが存在する場合
                    if (childTreeViewItem.Items.Count > 0)
                    {
                        // The recursive call is made on the child, so it examines the child's
                        // own children, including camera nodes placed directly beneath it.
                        //検出対象のレコーダタイプが見つかったら
                        if (CheckRecoderTypeForHierarchyItem(childTreeViewItem, recorderType, noCheck))
                        {
                            parentFlag = true;
                        }
                    }
                    else
                    {
                        //カメラノードの場合
                        if (childTreeViewItem.EquipmentID != 0 && childTreeViewItem.CameraID != 0)
                        {
                            //階層ツリーノードからレコーダタイプを取得する
                            if(recorderType.Equals(EquipmentManager.Instance.GetInfo(childTreeViewItem.EquipmentID, "IconType", null)))
                            {
                                parentFlag = true;
                            }
                        }
                    }
                }
            }
            return parentFlag;
        }
        // --------------------------------
        //    日時入力関連のメソッド群
        // --------------------------------
        /// <summary>
        /// 日時情報を設定する
        /// </summary>
       
        public void SetDisplayDateTimeNow() 
        {

            // These match MIN_DATE and MAX_DATE.
            DateTime MaxDateTime = new DateTime(2034, 12, 31, 23, 59, 59);
            DateTime MinDateTime = new DateTime(2005, 1, 1, 0, 0, 0);

            // If the system clock is outside the supported range, the fields fall back to the
            // range start and the first hour and minute entries.
            if (DateTime.Now < MinDateTime || DateTime.Now > MaxDateTime)
            {
                DateTime datetime = new DateTime(2005, 1, 1, 0, 0, 0);
                this.SearchDatePicer.Text = datetime.ToShortDateString();
                this.SearchHourCmbBox.SelectedIndex = 0;
                this.SearchTimeCmbBox.SelectedIndex = 0;
                // Both Text and SelectedDate are set, so the picker shows the date and also holds
                // a selection that InputDateCheck accepts.
                this.SearchDatePicer.SelectedDate = datetime.Date;
            }

            else
            {
                // 時間情報を設定する
                _commonCtrl.SetDisplaySearchHour(SearchHourCmbBox, DateTime.Now);
                // 分情報を設定する
                if ((DateTime.Now.Minute) < 10)
                {
                    // Minutes are padded to two digits: 7 becomes "07", while 42 stays "42".
                    SearchTimeCmbBox.Text = (Convert.ToString("0" + DateTime.Now.Minute));
                }
                else
                {
                    SearchTimeCmbBox.Text = (Convert.ToString(DateTime.Now.Minute));
                }
                SearchDatePicer.Text = DateTime.Now.ToShortDateString();
                // SelectedDate receives only the date part; the time lives in the hour and minute
                // combos.
                SearchDatePicer.SelectedDate = DateTime.Now.Date;
            }


        }

        // --------------------------------
        //    リソース関連のメソッド群
        // --------------------------------
        /// <summary>
        /// ComboBox内の項目の初期設定を行う
        /// </summary>
        private void SettingComboBoxResource()
        {
            // 時間間隔
            DataTable intervalDataTable = new DataTable("IntervalTimeTable");
            // Each combo is bound to a two-column table: display text under the 0001 column name
            // and an integer value under the 0002 column name.
            intervalDataTable.Columns.Add(MainAPResource.THUMBNAIL_SEARCH_PART_0001, typeof(string));
            intervalDataTable.Columns.Add(MainAPResource.THUMBNAIL_SEARCH_PART_0002, typeof(Int32));

            // Rows appear in this order, with values running from 1 to 1440.
            intervalDataTable.Rows.Add(MainAPResource.THUMBNAIL_SEARCH_PART_0003, 1);
            intervalDataTable.Rows.Add(MainAPResource.THUMBNAIL_SEARCH_PART_0004, 5);
            intervalDataTable.Rows.Add(MainAPResource.THUMBNAIL_SEARCH_PART_0005, 10);
            intervalDataTable.Rows.Add(MainAPResource.THUMBNAIL_SEARCH_PART_0006, 15);
            intervalDataTable.Rows.Add(MainAPResource.THUMBNAIL_SEARCH_PART_0007, 30);
            intervalDataTable.Rows.Add(MainAPResource.THUMBNAIL_SEARCH_PART_0008, 60);
            intervalDataTable.Rows.Add(MainAPResource.THUMBNAIL_SEARCH_PART_0013, 120);
            intervalDataTable.Rows.Add(MainAPResource.THUMBNAIL_SEARCH_PART_0015, 360);
            intervalDataTable.Rows.Add(MainAPResource.THUMBNAIL_SEARCH_PART_0016, 720);
            intervalDataTable.Rows.Add(MainAPResource.THUMBNAIL_SEARCH_PART_0017, 1440);

            // GetList exposes the table as a bindable list. DisplayMemberPath and
            // SelectedValuePath reuse the resource strings that name the columns, so they must
            // stay identical to those names.
            IntervalList.ItemsSource = ((IListSource)intervalDataTable).GetList();
            IntervalList.DisplayMemberPath = MainAPResource.THUMBNAIL_SEARCH_PART_0001;
            IntervalList.SelectedValuePath = MainAPResource.THUMBNAIL_SEARCH_PART_0002;
            // Selects the row whose integer value is 60.
            IntervalList.SelectedValue = 60;

            // ストリーム指定
            DataTable streamDataTable = new DataTable("StreamModeTable");
            streamDataTable.Columns.Add(MainAPResource.THUMBNAIL_SEARCH_PART_0001, typeof(string));
            streamDataTable.Columns.Add(MainAPResource.THUMBNAIL_SEARCH_PART_0002, typeof(Int32));

            // Offers two stream options, with values 2 and 3. Value 2 is selected by default
            // below.
            streamDataTable.Rows.Add(MainAPResource.THUMBNAIL_SEARCH_PART_0009, 2);
            streamDataTable.Rows.Add(MainAPResource.THUMBNAIL_SEARCH_PART_0010, 3);
            
            StreamList.ItemsSource = ((IListSource)streamDataTable).GetList();
            StreamList.DisplayMemberPath = MainAPResource.THUMBNAIL_SEARCH_PART_0001;
            StreamList.SelectedValuePath = MainAPResource.THUMBNAIL_SEARCH_PART_0002;
            StreamList.SelectedValue = 2;
        }

        // --------------------------------
        //    装置属性設定関連のメソッド群
        // --------------------------------
        /// <summary>
        /// 装置ツリーの設定
        /// </summary>
        private void SetDeviceTree()
        {
            // 装置リストの取得
            DeviceTreeView.ItemsSource = null;
            // The equipment type filter passed to the tree builder is a single-element list
            // holding NONE.
            var dbEquipmentTypes = new List<DBEquipmentType> { DBEquipmentType.NONE };

            // 階層ツリーを利用するかどうか
            var isHierarchyTree = RegistryAssistant.Instance.IsHierarchyTree;
            // Process mode overrides the registry setting, so the tree is flat there.
            if (ConstantManager.Instance.GetAsInt("HSMode") == (int) HSModeType.PROCESS)
            {
                // プロセスモードの場合、常に階層ツリーを使わない
                isHierarchyTree = false;
            }

            // 日本語と中国語でフォント切り替え
            double smallFontSize = ResourceAssistant.GetSmallFontSize();
            double middleFontSize = ResourceAssistant.GetMiddleFontSize();

            // 装置ツリーの設定
            DeviceTreeView.ItemsSource = CheckTreeViewItemAssistant.GetDeviceTreeViewItems(dbEquipmentTypes, isHierarchyTree, smallFontSize,_thumbnailSearchControl.CheckTreeViewItem_CheckChanged, null, false, true);

            // Top-level nodes are then switched to the middle font in bold. Deeper nodes keep the
            // small font.
            foreach (CheckTreeViewModel viewModel in DeviceTreeView.ItemsSource)
            {
                viewModel.FontSize = middleFontSize; 
                viewModel.FontWeight = FontWeights.Bold; 
            }

            int hitCnt = 0;

            // Top-level group nodes, with both IDs zero, are filtered recursively and are never
            // hidden themselves. Any other top-level node stays visible only if its IconType is in
            // the list; otherwise it is collapsed. hitCnt counts the visible matches.
            foreach (CheckTreeViewModel treeviewItem in DeviceTreeView.ItemsSource)
            {
                if(treeviewItem.EquipmentID == 0 && treeviewItem.CameraID == 0){
                    if(treeviewItem.Items.Count != 0)
                    {
                        hitCnt += InvisibleNonTarget(treeviewItem);
                    }
                }else{
                    // The recorder type comes from the equipment's IconType. This list of twelve
                    // strings is repeated in InvisibleNonTarget, so keep the two in sync.
                    String recordertype = EquipmentManager.Instance.GetInfo(treeviewItem.EquipmentID, "IconType", null);
                    
                    if (recordertype == "NX400" || recordertype == "NX200" || recordertype == "NX300" || 
                        recordertype == "NX100" || recordertype == "NU101" || recordertype == "NU201" || recordertype == "NU300" || recordertype == "NU301" ||
                        recordertype == "NX210" || recordertype == "NX310" || recordertype == "NX410" || recordertype == "NX510")
                    {
                        hitCnt++;
                    }
                    else
                    {
                        treeviewItem.Visibility = System.Windows.Visibility.Collapsed;
                    }
                }
            }

            // Reports whether any matching recorder exists. TabView must be assigned before
            // InitializeSetting runs to receive this, and the null-conditional call tolerates no
            // subscriber.
            if(hitCnt == 0)
            {
                TabView?.Invoke(false);
            }
            else
            {
                TabView?.Invoke(true);
            }
        }
        
        /// <summary>
        /// Returns the number of matching camera nodes in the subtree and collapses the
        /// non-matching ones. Children with one ID set and the other zero are neither counted nor
        /// hidden. For example, a group with two matching cameras and a subgroup holding one
        /// non-matching camera returns 2 and collapses that camera.
        /// </summary>
        private int InvisibleNonTarget(CheckTreeViewModel prtv)
        {
            int hitCnt = 0;
            
            foreach (CheckTreeViewModel child in prtv.Items)
            {
                if (child.EquipmentID != 0 && child.CameraID != 0)
                {
                    string recordertype = EquipmentManager.Instance.GetInfo(
                        child.EquipmentID, "IconType", null);

                    if (recordertype == "NX400" || recordertype == "NX200" || recordertype == "NX300" || 
                        recordertype == "NX100" || recordertype == "NU101" || recordertype == "NU201" || recordertype == "NU300" || recordertype == "NU301" ||
                        recordertype == "NX210" || recordertype == "NX310" || recordertype == "NX410" || recordertype == "NX510")
                    {
                        hitCnt++;
                    }
                    else
                    {
                        child.Visibility = System.Windows.Visibility.Collapsed;
                    }
                }
                else if (child.EquipmentID == 0 && child.CameraID == 0)
                {
                    // A group without children adds nothing and stays visible.
                    if (child.Items.Count != 0)
                    {
                        hitCnt += InvisibleNonTarget(child);
                    }
                }
            }
            return hitCnt;
        }

        // --------------------------------
        //    スレッドサムネイル関連のメソッド群
        // --------------------------------
        /// <summary>
        /// サムネイルの登録カメラ台数を取得する
        /// </summary>
        /// <returns>チェックボックスTrueの合計カメラ台数</returns>
        public int CheckThumbnailCamera()
        {
            // Checked equipment nodes at the top level are counted, one per checked child;
            // checked cameras under hierarchy group nodes are counted recursively.
            int cameraCount = 0;
            // Unchecked top-level nodes are skipped entirely. Collapsed nodes are still counted
            // when checked, because visibility is not consulted. For a checked equipment node,
            // children count without a CameraID check; for example, 3 children with 2 checked adds
            // 2.
            foreach (CheckTreeViewModel checkTreeViewItems in DeviceTreeView.ItemsSource)
            {
                // 装置ツリーのノードが装置で、チェックが入っている場合
                if (checkTreeViewItems.IsChecked && checkTreeViewItems.EquipmentID != 0)
                {
                    foreach (CheckTreeViewModel childTreeViewItem in checkTreeViewItems.Items)
                    {
                        if (childTreeViewItem.IsChecked)
                        {
                            cameraCount++;
                        }
                    }
                }
                else if (checkTreeViewItems.IsChecked && checkTreeViewItems.EquipmentID == 0)
                {
                    cameraCount += CountCheckedHierarchyCameras(checkTreeViewItems);
                }
            }
            return cameraCount;
        }

        /// <summary>
        /// Unchecked children and their whole subtree are skipped. A checked child with both IDs
        /// counts as one camera. Any other checked child with items is recursed.
        /// </summary>
        private int CountCheckedHierarchyCameras(CheckTreeViewModel parent)
        {
            int count = 0;
            foreach (CheckTreeViewModel child in parent.Items)
            {
                if (!child.IsChecked) continue;
                if (child.EquipmentID != 0 && child.CameraID != 0)
                {
                    count++;
                }
                else if (child.Items.Count > 0)
                {
                    count += CountCheckedHierarchyCameras(child);
                }
            }
            return count;
        }
        // --------------------------------
        //    メニューパネル開閉ボタン操作時のイベント処理
        // --------------------------------
        /// <summary>
        /// ムービー再生領域を初期化する
        /// </summary>
        public void ClearActiveX()
        {
            // Delegates clearing the video area to the control. InitializeSetting calls this
            // first.
            _thumbnailSearchControl.ClearVideoImageData();
        }
        private void ThumbnailList_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Resizing is delegated so the control can re-lay out the thumbnails.
            _thumbnailSearchControl.ThumbnailList_SizeChanged();
        }
        private void MenuSepalator_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A new animation is created on every click and attached to the column's Width.
            var openAnimation = new GridLengthAnimation();

            if (_isMenuOpen)
            {
                _isMenuOpen = false;
                // Closing animates from the current Width down to 0.
                _fromMenuWidth = MenuPanel.Width;
                _toMenuWidth = new GridLength(0);
                openAnimation.EasingFunction = _easeClose;
                MenuSepalator.ToolTip = Properties.Resources.OPERATION_CONTENT_MAXIMIZE;

            }
            else
            {
                _isMenuOpen = true;
                // Opening starts from the actual rendered width and ends at MaxWidth, so the
                // reopened menu always gets its maximum width rather than any earlier width.
                _fromMenuWidth = new GridLength(MenuPanel.ActualWidth);
                _toMenuWidth = new GridLength(MenuPanel.MaxWidth);
                openAnimation.EasingFunction = _easeOpen;
                MenuSepalator.ToolTip = Properties.Resources.OPERATION_CONTENT_MINIMIZE;
            }
            // Clicks are blocked until the animation completes, so a second click cannot start a
            // competing animation while _isMenuOpen already holds the new state.
            MenuSepalator.IsHitTestVisible = false;
            openAnimation.Completed += MenuAnimation_Completed;
            openAnimation.Duration = this._duration;
            // HoldEnd keeps the final animated value until MenuAnimation_Completed replaces it
            // with a local value.
            openAnimation.FillBehavior = FillBehavior.HoldEnd;
            openAnimation.From = _fromMenuWidth;
            openAnimation.To = _toMenuWidth;

            MenuPanel.BeginAnimation(ColumnDefinition.WidthProperty, openAnimation);
        }

        private void MenuAnimation_Completed(object sender, EventArgs e)
        {
            // Removing the animation before assigning Width is needed. Otherwise the held animated
            // value would keep overriding any later Width assignment.
            MenuPanel.BeginAnimation(ColumnDefinition.WidthProperty, null);
            MenuPanel.Width = _toMenuWidth;
            // Passes the new open state to the separator and then re-enables clicking.
            MenuSepalator.ChangeAllow(_isMenuOpen);
            MenuSepalator.IsHitTestVisible = true;
        }

        /// <summary>
        /// This is the parameterless delegate type used by the ClearOperationMonitorImageArea
        /// field.
        /// </summary>
        public delegate void ClearOperationMonitorImageAreaEvent();

        public delegate void StopPlayEvent();
    
        /// <summary>
        /// The argument is true when SetDeviceTree found at least one matching recorder.
        /// </summary>
        public delegate void TabViewEvent(bool run);
    }
}
