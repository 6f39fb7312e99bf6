/*
 * Provides the recorded-event search panel. It holds the XAML controls, three target trees (by
 * recorder, group and map), and the condition, target and result collections, while the
 * RECEventSearchControl created in the constructor does the actual work. After construction,
 * InitializeSetting does five things. It fills the time, text and stream combo boxes and bounds
 * both date pickers. It then builds the trees, wires them to the control's check-changed handler,
 * and restores the previous condition or else selects the recorder unit. CheckEventSearchCondition
 * then decides whether OK can be pressed: dates and times must be complete, at least one event
 * type must be checked, and at least one tree node must be checked.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts
{
    /// <summary>
    /// RECイベント検索部分
    /// 画面の要素と検索条件・検索結果を持ち、操作は RECEventSearchControl が行う。
    /// </summary>
    public partial class RECEventSearchPart : Grid
    {
        /// <summary>
        /// 検索対象の単位
        /// </summary>
        public enum EventSearchUnit
        {
            /// <summary>レコーダー</summary>
            Recorder,
            /// <summary>グループ</summary>
            Group,
            /// <summary>マップ</summary>
            Map,
        }

        /// <summary>
        /// 再生停止
        /// </summary>
        public delegate void StopPlayEvent();

        /// <summary>
        /// タブ表示の切替(検索中はtrue)
        /// </summary>
        public delegate void TabViewEvent(bool run);

        /// <summary>
        /// Sets the range allowed in both date pickers, which is also used to clamp the current
        /// time. Both ends are inclusive.
        /// </summary>
        private readonly DateTime MIN_DATE = new DateTime(2005, 1, 1, 0, 0, 0);
        private readonly DateTime MAX_DATE = new DateTime(2034, 12, 31, 23, 59, 59);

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

        public Dictionary<int, string> EquipmentNameDictionary { get; set; } = new Dictionary<int, string>();

        public Dictionary<int, string> CameraNameDictionary { get; set; } = new Dictionary<int, string>();

        /// <summary>
        /// イベント検索条件
        /// </summary>
        public SearchCondition EventSearchCondition { get; set; }

        /// <summary>
        /// イベント検索対象機器
        /// </summary>
        public SearchTargetEquipmentInfoCollection EventSearchTargetInfoCollection { get; set; } = new SearchTargetEquipmentInfoCollection();

        /// <summary>
        /// レコーダー単位のツリー
        /// </summary>
        public ObservableCollection<CheckTreeViewModel> DeviceItems { get; private set; } = new ObservableCollection<CheckTreeViewModel>();

        /// <summary>
        /// グループ単位のツリー
        /// </summary>
        public ObservableCollection<CheckTreeViewModel> GroupItems { get; private set; } = new ObservableCollection<CheckTreeViewModel>();

        /// <summary>
        /// マップ単位のツリー
        /// </summary>
        public ObservableCollection<CheckTreeViewModel> MapItems { get; private set; } = new ObservableCollection<CheckTreeViewModel>();

        /// <summary>
        /// Shared helper that fills and displays the hour and minute combo boxes, used by both
        /// InitializeSetting and SetDisplayDateTimeNow.
        /// </summary>
        public SearchCommonControl _commonCtrl = new SearchCommonControl();

        private RECEventSearchControl _recEventSearchControl;

        /// <summary>
        /// RECイベント検索部分のコントロール
        /// </summary>
        public RECEventSearchControl recEventSearchControl
        {
            get { return _recEventSearchControl; }
        }

        public RECEventSearchPart()
        {
            // InitializeComponent must run first, so the named XAML controls exist before Init
            // hands this part to the control.
            InitializeComponent();
            _recEventSearchControl = new RECEventSearchControl();
            _recEventSearchControl.Init(this);
        }

        /// <summary>
        /// 画面の初期設定
        /// </summary>
        public void InitializeSetting()
        {
            // 時・分のコンボボックス
            _commonCtrl.SetMarkAtDateTime(StartHourCmbBox, EndHourCmbBox, StartTimeCmbBox, EndTimeCmbBox);
            // Start and end get the same bounds, so neither calendar offers dates outside MIN_DATE
            // to MAX_DATE.
            StartDatePicker.DisplayDateStart = MIN_DATE;
            StartDatePicker.DisplayDateEnd = MAX_DATE;
            EndDatePicker.DisplayDateStart = MIN_DATE;
            EndDatePicker.DisplayDateEnd = MAX_DATE;

            // テキスト・ストリーム(0:無し 1:有り 2:条件にしない)
            TextCmbBox.Items.Clear();
            TextCmbBox.Items.Add(MainAPResource.MF_SEARCH_TEXT_NONE);
            TextCmbBox.Items.Add(MainAPResource.MF_SEARCH_TEXT_HAVE);
            TextCmbBox.Items.Add("-");
            TextCmbBox.SelectedIndex = 2;
            StreamCmbBox.Items.Clear();
            StreamCmbBox.Items.Add(MainAPResource.REC_SEARCH_STREAM1);
            StreamCmbBox.Items.Add(MainAPResource.REC_SEARCH_STREAM2);
            StreamCmbBox.Items.Add("-");
            StreamCmbBox.SelectedIndex = 2;

            // 検索対象ツリー
            double fontSize = ResourceAssistant.GetMiddleFontSize();
            var isHierarchyTree = RegistryAssistant.Instance.IsHierarchyTree;
            // In PROCESS HS mode the recorder tree is always flat, whatever the registry
            // preference says.
            if (ConstantManager.Instance.GetAsInt("HSMode") == (int)HSModeType.PROCESS)
            {
                isHierarchyTree = false;
            }
            // Every tree reports check changes to recEventTreeViewItem_CheckChanged, so
            // _recEventSearchControl must already exist at this point.
            DeviceItems = CheckTreeViewItemAssistant.GetDeviceTreeViewItems(new List<DBEquipmentType> { DBEquipmentType.NONE }, isHierarchyTree, fontSize, _recEventSearchControl.recEventTreeViewItem_CheckChanged, null, false, true);
            GroupItems = CheckTreeViewItemAssistant.GetGroupTreeViewItems(int.MaxValue, fontSize, _recEventSearchControl.recEventTreeViewItem_CheckChanged);
            MapItems = CheckTreeViewItemAssistant.GetMapTreeViewItems(fontSize, _recEventSearchControl.recEventTreeViewItem_CheckChanged);

            // 前回の検索条件(無ければ現在日時)を表示する
            _recEventSearchControl.SetDisplaySearchTime();
            if (_recEventSearchControl.SearchInfo.eventSearchCondition != null)
            {
                _recEventSearchControl.SetDisplayEventSearchUnit();
                _recEventSearchControl.SetDisplayEventSearchEvent();
                _recEventSearchControl.SetDisplayEventSearchText();
            }
            else
            {
                Recorder.IsChecked = true;
            }

            // OK starts enabled only if the restored or default inputs already pass
            // CheckEventSearchCondition.
            OkButton.IsEnabled = CheckEventSearchCondition();
        }

        /// <summary>
        /// 開始・終了日時に現在日時を表示する
        /// </summary>
        public void SetDisplayDateTimeNow()
        {
            DateTime now = DateTime.Now;
            // A system clock outside the allowed range falls back to MIN_DATE. For example, a
            // clock set to 2040 displays 2005-01-01 at 00:00.
            if (now < MIN_DATE || now > MAX_DATE)
            {
                now = MIN_DATE;
            }
            _commonCtrl.SetDisplaySearchHour(StartHourCmbBox, now);
            _commonCtrl.SetDisplaySearchHour(EndHourCmbBox, now);
            // Minutes are written as two-digit text; for example, 5 becomes "05".
            StartTimeCmbBox.Text = now.Minute.ToString("00");
            EndTimeCmbBox.Text = now.Minute.ToString("00");
            StartDatePicker.Text = now.ToShortDateString();
            EndDatePicker.Text = now.ToShortDateString();
            // SelectedDate is set as well as Text, because CheckEventSearchCondition reads
            // SelectedDate and would otherwise fail.
            StartDatePicker.SelectedDate = now.Date;
            EndDatePicker.SelectedDate = now.Date;
        }

        /// <summary>
        /// 検索対象・イベント・日時の入力状態チェック
        /// </summary>
        /// <returns>true:検索可能 false:不可能</returns>
        public bool CheckEventSearchCondition()
        {
            // A missing date, an unselected hour or empty minute text fails at once, before the
            // checkboxes and the tree are looked at.
            if (StartDatePicker.SelectedDate == null || EndDatePicker.SelectedDate == null
                || StartHourCmbBox.SelectedIndex < 0 || EndHourCmbBox.SelectedIndex < 0
                || StartTimeCmbBox.Text == "" || EndTimeCmbBox.Text == "")
            {
                return false;
            }

            bool eventChecked = false;
            foreach (CheckBox box in new[] { ManualChkBox, ScheduleChkBox, EmergencyChkBox, SiteAlarmChkBox, PinAlarmChkBox,
                CommandAlarmChkBox, VMDChkBox, VideoLosChkBox, SDMemoryBkChkBox, SiteAlarmChkBox2, LeftDetectionChkBox,
                DirectionDetectionChkBox, PrejudiceDetectionChkBox, MovementDetectionChkBox, StrandedDetectionChkBox })
            {
                // ORs the results across the fixed event boxes, so one checked box is enough. An
                // indeterminate box counts as unchecked.
                eventChecked |= checkBoxChgbool(box.IsChecked);
            }
            // Children of the user-defined area count only if they are CheckBox. Any other element
            // is skipped.
            foreach (var el in IVMDUserDefinedCheckBoxArea.Children)
            {
                if (el is CheckBox box)
                {
                    eventChecked |= checkBoxChgbool(box.IsChecked);
                }
            }

            // The tree source must be a sequence of CheckTreeViewModel. Any other type becomes
            // null through the as cast and fails the check, as does a tree with nothing checked.
            return eventChecked && recEventTreeView.ItemsSource != null && IsAnyChecked(recEventTreeView.ItemsSource as IEnumerable<CheckTreeViewModel>);
        }

        /// <summary>
        /// チェック状態(bool?)をboolにする(未確定はfalse)
        /// </summary>
        public bool checkBoxChgbool(bool? isChecked)
        {
            return isChecked ?? false;
        }

        /// <summary>
        /// ツリーのいずれかの項目がチェックされているか
        /// </summary>
        private bool IsAnyChecked(IEnumerable<CheckTreeViewModel> items)
        {
            // Returning on null ends the recursion at nodes whose Items is null.
            if (items == null)
            {
                return false;
            }
            foreach (CheckTreeViewModel item in items)
            {
                // Searches depth-first and returns true at the first checked node. For example,
                // one checked camera under an unchecked recorder is enough.
                if (item.IsChecked || IsAnyChecked(item.Items))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
