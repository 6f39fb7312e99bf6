/*
 * Holds the screen elements, input limits and search state for a VMD search pane, while the
 * VMDSearchControl created in the constructor receives this pane through Init and performs the
 * operations. InitializeSetting runs after construction and does several jobs: it marks the time
 * combos, limits the date pickers, loads four sensitivity combos with levels 1 to 5 and builds the
 * device tree, whose check events go to the control, and then sets the OK button.
 * CheckVmdSearchCondition allows a search only with a video ActiveX, complete date and time
 * inputs, and at least one checked node in the top two tree levels. The delegate fields are public
 * fields that a host assigns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts
{
    /// <summary>
    /// VMD検索部分
    /// 画面の要素と検索条件・検索結果を持ち、操作は VMDSearchControl が行う。
    /// </summary>
    public partial class VMDSearchPart : Grid
    {
        /// <summary>
        /// 運用画面の映像エリアをクリアする
        /// </summary>
        public delegate void ClearOperationMonitorImageAreaEvent();

        /// <summary>
        /// 再生停止
        /// </summary>
        public delegate void StopPlayEvent();

        /// <summary>
        /// タブ表示の切替(検索中はtrue)
        /// </summary>
        public delegate void TabViewEvent(bool run);

        /// <summary>
        /// These bound both the selectable calendar range and the fallback in
        /// SetDisplayDateTimeNow: a clock outside 2005-01-01 00:00:00 to 2034-12-31 23:59:59 shows
        /// MIN_DATE instead.
        /// </summary>
        private readonly DateTime MIN_DATE = new DateTime(2005, 1, 1, 0, 0, 0);
        private readonly DateTime MAX_DATE = new DateTime(2034, 12, 31, 23, 59, 59);

        /// <summary>
        /// 感度の段階数
        /// </summary>
        private const int SENSITIVE_LEVEL_COUNT = 5;

        /// <summary>
        /// These are plain public delegate fields, not events, so any holder can assign or
        /// overwrite them; they stay null until assigned, and this class itself only stores them,
        /// so an invoker must null-check first.
        /// </summary>
        public ClearOperationMonitorImageAreaEvent ClearOperationMonitorImageArea;

        public SearchCommonControl.StartPlayEvent StartPlay;

        public SearchCommonControl.StopElseImageAreaEvent StopElseImageArea;

        public StopPlayEvent StopPlay;

        public TabViewEvent TabView;

        /// <summary>
        /// 検索の実行管理
        /// </summary>
        public SearchManager searchManager = new SearchManager();

        /// <summary>
        /// 画面へ表示する前の検索結果
        /// </summary>
        public SearchResultCollection TempSearchResultItems = new SearchResultCollection();

        /// <summary>
        /// VMDエリアを指定する映像
        /// </summary>
        public IVideoActiveX ActiveX { get; set; }

        public Dictionary<int, string> EquipmentNameDictionary { get; set; } = new Dictionary<int, string>();

        public Dictionary<int, string> CameraNameDictionary { get; set; } = new Dictionary<int, string>();

        /// <summary>
        /// VMD検索条件
        /// </summary>
        public SearchCondition VmdSearchCondition { get; set; }

        /// <summary>
        /// VMD検索対象機器
        /// </summary>
        public SearchTargetEquipmentInfoCollection VmdSearchTargetInfoCollection { get; set; } = new SearchTargetEquipmentInfoCollection();

        /// <summary>
        /// マスク間隔の表示(NV200等：1秒,5秒,10秒,30秒,1分,5分,10分)
        /// </summary>
        public List<string> MaskIntervalListForNV200 { get; } = new List<string> { "1s", "5s", "10s", "30s", "1min", "5min", "10min" };

        /// <summary>
        /// マスク間隔の表示(HD600等：1秒,1分,1時間,1日)
        /// </summary>
        public List<string> MaskIntervalListForHD600 { get; } = new List<string> { "1s", "1min", "1h", "1day" };

        /// <summary>
        /// Supplies the shared hour/minute marking and hour display helpers used by
        /// InitializeSetting and SetDisplayDateTimeNow.
        /// </summary>
        public SearchCommonControl _commonCtrl = new SearchCommonControl();

        /// <summary>
        /// Created once in the constructor and exposed read-only through vmdSearchControl.
        /// </summary>
        private VMDSearchControl _vmdSearchControl;

        /// <summary>
        /// VMD検索部分のコントロール
        /// </summary>
        public VMDSearchControl vmdSearchControl
        {
            get { return _vmdSearchControl; }
        }

        public VMDSearchPart()
        {
            InitializeComponent();
            // Init receives this pane only after InitializeComponent, so the named XAML elements
            // already exist when it runs; the control must also exist before InitializeSetting
            // wires its vmdTreeViewItem_CheckChanged handler into the tree.
            _vmdSearchControl = new VMDSearchControl();
            _vmdSearchControl.Init(this);
        }

        /// <summary>
        /// 画面の初期設定
        /// </summary>
        public void InitializeSetting()
        {
            _commonCtrl.SetMarkAtDateTime(StartHourCmbBox, EndHourCmbBox, StartTimeCmbBox, EndTimeCmbBox);
            // The calendars are limited to the same window that SetDisplayDateTimeNow clamps its
            // default to, so the default is always selectable.
            StartDatePicker.DisplayDateStart = MIN_DATE;
            StartDatePicker.DisplayDateEnd = MAX_DATE;
            EndDatePicker.DisplayDateStart = MIN_DATE;
            EndDatePicker.DisplayDateEnd = MAX_DATE;
            SetDisplayDateTimeNow();

            // Each of the four sensitivity combos is emptied, refilled with the strings "1" to "5"
            // and reset to index 0 (level 1), so calling InitializeSetting again does not
            // duplicate items.
            foreach (ComboBox box in new[] { cboSensitive1, cboSensitive2, cboSensitive3, cboSensitive4 })
            {
                box.Items.Clear();
                for (int level = 1; level <= SENSITIVE_LEVEL_COUNT; level++)
                {
                    box.Items.Add(level.ToString());
                }
                box.SelectedIndex = 0;
            }

            // 検索対象ツリー
            var isHierarchyTree = RegistryAssistant.Instance.IsHierarchyTree;
            // In PROCESS HSMode the tree is forced flat whatever the registry's hierarchy setting
            // says.
            if (ConstantManager.Instance.GetAsInt("HSMode") == (int)HSModeType.PROCESS)
            {
                isHierarchyTree = false;
            }
            // Builds the device tree for DBEquipmentType.NONE in the middle font size; checking a
            // node calls the VMD control's handler.
            vmdTreeView.ItemsSource = CheckTreeViewItemAssistant.GetDeviceTreeViewItems(new List<DBEquipmentType> { DBEquipmentType.NONE }, isHierarchyTree, ResourceAssistant.GetMiddleFontSize(), _vmdSearchControl.vmdTreeViewItem_CheckChanged, null, false, true);

            // This is a one-time evaluation at setup; later input changes only affect the button
            // if something calls CheckVmdSearchCondition again.
            OkButton.IsEnabled = CheckVmdSearchCondition();
        }

        /// <summary>
        /// 開始・終了日時に現在日時を表示する
        /// </summary>
        public void SetDisplayDateTimeNow()
        {
            // Uses the local clock.
            DateTime now = DateTime.Now;
            if (now < MIN_DATE || now > MAX_DATE)
            {
                now = MIN_DATE;
            }
            // Start and end get the same hour and minute, so start equals end at first; for
            // example, at 14:07 both minute boxes read "07".
            _commonCtrl.SetDisplaySearchHour(StartHourCmbBox, now);
            _commonCtrl.SetDisplaySearchHour(EndHourCmbBox, now);
            StartTimeCmbBox.Text = now.Minute.ToString("00");
            EndTimeCmbBox.Text = now.Minute.ToString("00");
            StartDatePicker.Text = now.ToShortDateString();
            EndDatePicker.Text = now.ToShortDateString();
            // Text and SelectedDate are both set; SelectedDate is the value
            // CheckVmdSearchCondition tests for null.
            StartDatePicker.SelectedDate = now.Date;
            EndDatePicker.SelectedDate = now.Date;
        }

        /// <summary>
        /// 対象カメラ・VMDエリアの映像・日時の入力状態チェック
        /// </summary>
        /// <returns>true:検索可能 false:不可能</returns>
        public bool CheckVmdSearchCondition()
        {
            // Any missing piece blocks the search: no ActiveX video for the VMD area, no selected
            // date, an hour combo with index -1, or an empty minute text.
            if (ActiveX == null || StartDatePicker.SelectedDate == null || EndDatePicker.SelectedDate == null
                || StartHourCmbBox.SelectedIndex < 0 || EndHourCmbBox.SelectedIndex < 0
                || StartTimeCmbBox.Text == "" || EndTimeCmbBox.Text == "")
            {
                return false;
            }
            // A tree that InitializeSetting has not built yet counts as having no target.
            if (vmdTreeView.ItemsSource == null)
            {
                return false;
            }
            // Only the roots and their direct children are examined, and the first checked one
            // returns true; a checked node deeper than two levels does not by itself enable the
            // search.
            foreach (CheckTreeViewModel node in vmdTreeView.ItemsSource)
            {
                if (node.IsChecked)
                {
                    return true;
                }
                foreach (CheckTreeViewModel sub in node.Items)
                {
                    if (sub.IsChecked)
                    {
                        return true;
                    }
                }
            }
            // An empty tree, or no checked node in the two levels, yields false.
            return false;
        }
    }
}
