using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.EventListControl
{
    /// <summary>
    /// イベント一覧コントロール
    /// 12列の一覧(列0～2はアイコン付き)を表示し、ヘッダクリックで並べ替え、
    /// ヘッダの右クリックメニューで列の値による絞込み(最大MaxFilterCount列)を行う。
    /// </summary>
    public class EventListControl : UserControl
    {
        #region 定数
        /// <summary>
        /// 列数
        /// </summary>
        private const int COLUMN_COUNT = 12;

        /// <summary>
        /// クラス名(ログ用)
        /// </summary>
        private const string CLASS_NAME = "EventListControl";
        #endregion

        #region 内部クラス
        /// <summary>
        /// 一覧の1行分のデータ
        /// </summary>
        public class EventListData : INotifyPropertyChanged
        {
            private ImageSource _header00Icon;
            private string _header00ContextName;
            private Visibility _header00Visible;

            /// <summary>
            /// プロパティ変更通知
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// 列0のアイコン
            /// </summary>
            public ImageSource Header00Icon
            {
                get { return this._header00Icon; }
                set { this._header00Icon = value; this.OnPropertyChanged("Header00Icon"); }
            }

            /// <summary>
            /// 列0の文言
            /// </summary>
            public string Header00ContextName
            {
                get { return this._header00ContextName; }
                set { this._header00ContextName = value; this.OnPropertyChanged("Header00ContextName"); }
            }

            /// <summary>
            /// 列0のアイコン表示状態
            /// </summary>
            public Visibility Header00Visible
            {
                get { return this._header00Visible; }
                set { this._header00Visible = value; this.OnPropertyChanged("Header00Visible"); }
            }

            /// <summary>列1のアイコン</summary>
            public ImageSource Header01Icon { get; set; }
            /// <summary>列1の文言</summary>
            public string Header01ContextName { get; set; }
            /// <summary>列2のアイコン</summary>
            public ImageSource Header02Icon { get; set; }
            /// <summary>列2の文言</summary>
            public string Header02ContextName { get; set; }
            /// <summary>列3の文言</summary>
            public string Header03ContextName { get; set; }
            /// <summary>列4の文言</summary>
            public string Header04ContextName { get; set; }
            /// <summary>列5の文言</summary>
            public string Header05ContextName { get; set; }
            /// <summary>列6の文言</summary>
            public string Header06ContextName { get; set; }
            /// <summary>列7の文言</summary>
            public string Header07ContextName { get; set; }
            /// <summary>列8の文言</summary>
            public string Header08ContextName { get; set; }
            /// <summary>列9の文言</summary>
            public string Header09ContextName { get; set; }
            /// <summary>列10の文言</summary>
            public string Header10ContextName { get; set; }
            /// <summary>列11の文言</summary>
            public string Header11ContextName { get; set; }

            /// <summary>
            /// 行の有効状態
            /// </summary>
            public bool IsEnabled { get; set; }

            /// <summary>
            /// 利用側のデータ
            /// </summary>
            public object Tag { get; set; }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public EventListData(ImageSource header00Icon, string header00ContextName,
                                 ImageSource header01Icon, string header01ContextName,
                                 ImageSource header02Icon, string header02ContextName,
                                 string header03ContextName, string header04ContextName, string header05ContextName,
                                 string header06ContextName, string header07ContextName, string header08ContextName,
                                 string header09ContextName, string header10ContextName, string header11ContextName,
                                 bool isEnabled, object tag)
            {
                this._header00Icon = header00Icon;
                this._header00ContextName = header00ContextName;
                this._header00Visible = header00Icon != null ? Visibility.Visible : Visibility.Collapsed;
                this.Header01Icon = header01Icon;
                this.Header01ContextName = header01ContextName;
                this.Header02Icon = header02Icon;
                this.Header02ContextName = header02ContextName;
                this.Header03ContextName = header03ContextName;
                this.Header04ContextName = header04ContextName;
                this.Header05ContextName = header05ContextName;
                this.Header06ContextName = header06ContextName;
                this.Header07ContextName = header07ContextName;
                this.Header08ContextName = header08ContextName;
                this.Header09ContextName = header09ContextName;
                this.Header10ContextName = header10ContextName;
                this.Header11ContextName = header11ContextName;
                this.IsEnabled = isEnabled;
                this.Tag = tag;
            }

            /// <summary>
            /// 列の表示文言を取得する(列0はアイコン表示時のみ文言を持つ)
            /// </summary>
            /// <param name="column">列番号</param>
            /// <returns>文言</returns>
            public string GetText(int column)
            {
                switch (column)
                {
                    case 0: return this.Header00Visible == Visibility.Visible ? this.Header00ContextName : string.Empty;
                    case 1: return this.Header01ContextName;
                    case 2: return this.Header02ContextName;
                    case 3: return this.Header03ContextName;
                    case 4: return this.Header04ContextName;
                    case 5: return this.Header05ContextName;
                    case 6: return this.Header06ContextName;
                    case 7: return this.Header07ContextName;
                    case 8: return this.Header08ContextName;
                    case 9: return this.Header09ContextName;
                    case 10: return this.Header10ContextName;
                    case 11: return this.Header11ContextName;
                    default: return string.Empty;
                }
            }

            private void OnPropertyChanged(string name)
            {
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// 一覧の検索結果(表示件数と全件数)
        /// </summary>
        public class EventListSearchResult
        {
        }
        #endregion

        #region フィールド
        private readonly ListView _listView = new ListView();
        private readonly GridView _gridView = new GridView();
        private readonly GridViewColumn[] _columns = new GridViewColumn[COLUMN_COUNT];
        private readonly string[] _headerNames = new string[COLUMN_COUNT];

        /// <summary>
        /// SetEventDataで渡された全データ
        /// </summary>
        private List<EventListData> _allData = new List<EventListData>();

        /// <summary>
        /// 列ごとの絞込み値(列番号→値)
        /// </summary>
        private readonly Dictionary<int, string> _filters = new Dictionary<int, string>();

        /// <summary>
        /// 列ごとの最後の並べ替え方向
        /// </summary>
        private readonly bool[] _ascending = new bool[COLUMN_COUNT];

        /// <summary>
        /// コードによる選択変更中(選択イベントを出さない)
        /// </summary>
        private bool _selecting;
        #endregion

        #region イベント
        /// <summary>ヘッダ選択(並べ替え)イベント</summary>
        public event EventListControlHeaderEventHandler ControlListHeaderSelectedEvent;
        /// <summary>行選択イベント</summary>
        public event EventListControlItemEventHandler ControlListItemSelectedEvent;
        /// <summary>絞込み前イベント(Handled=trueで中止)</summary>
        public event RoutedEventHandler PreviewFilterEvent;
        /// <summary>絞込み後イベント</summary>
        public event EventListControlFilterEventHandler FilteredEvent;
        /// <summary>ログ出力イベント</summary>
        public event OutputLogEventHandler ControlOutputLog;
        #endregion

        #region プロパティ
        /// <summary>同時に絞込みできる列数</summary>
        public int MaxFilterCount { get; set; } = 1;

        /// <summary>選択行</summary>
        public EventListData SelectedItem
        {
            get { return this._listView.SelectedItem as EventListData; }
            set
            {
                this._selecting = true;
                try
                {
                    this._listView.SelectedItem = value;
                    if (value != null)
                    {
                        this._listView.ScrollIntoView(value);
                    }
                }
                finally
                {
                    this._selecting = false;
                }
            }
        }

        /// <summary>列0のヘッダ名</summary>
        public string HeaderName00 { get { return this._headerNames[0]; } set { this.SetHeaderName(0, value); } }
        /// <summary>列1のヘッダ名</summary>
        public string HeaderName01 { get { return this._headerNames[1]; } set { this.SetHeaderName(1, value); } }
        /// <summary>列2のヘッダ名</summary>
        public string HeaderName02 { get { return this._headerNames[2]; } set { this.SetHeaderName(2, value); } }
        /// <summary>列3のヘッダ名</summary>
        public string HeaderName03 { get { return this._headerNames[3]; } set { this.SetHeaderName(3, value); } }
        /// <summary>列4のヘッダ名</summary>
        public string HeaderName04 { get { return this._headerNames[4]; } set { this.SetHeaderName(4, value); } }
        /// <summary>列5のヘッダ名</summary>
        public string HeaderName05 { get { return this._headerNames[5]; } set { this.SetHeaderName(5, value); } }
        /// <summary>列6のヘッダ名</summary>
        public string HeaderName06 { get { return this._headerNames[6]; } set { this.SetHeaderName(6, value); } }
        /// <summary>列7のヘッダ名</summary>
        public string HeaderName07 { get { return this._headerNames[7]; } set { this.SetHeaderName(7, value); } }
        /// <summary>列8のヘッダ名</summary>
        public string HeaderName08 { get { return this._headerNames[8]; } set { this.SetHeaderName(8, value); } }
        /// <summary>列9のヘッダ名</summary>
        public string HeaderName09 { get { return this._headerNames[9]; } set { this.SetHeaderName(9, value); } }
        /// <summary>列10のヘッダ名</summary>
        public string HeaderName10 { get { return this._headerNames[10]; } set { this.SetHeaderName(10, value); } }
        /// <summary>列11のヘッダ名</summary>
        public string HeaderName11 { get { return this._headerNames[11]; } set { this.SetHeaderName(11, value); } }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EventListControl()
        {
            for (int i = 0; i < COLUMN_COUNT; i++)
            {
                int column = i;
                GridViewColumnHeader header = new GridViewColumnHeader();
                header.Click += (s, e) => this.Header_Click(column);
                header.ContextMenuOpening += (s, e) => this.Header_ContextMenuOpening(header, column);
                header.ContextMenu = new ContextMenu();
                this._columns[i] = new GridViewColumn { Header = header, CellTemplate = CreateCellTemplate(column) };
                this._gridView.Columns.Add(this._columns[i]);
            }
            this._listView.View = this._gridView;
            this._listView.SelectionMode = SelectionMode.Single;
            this._listView.SelectionChanged += this.ListView_SelectionChanged;
            this.Content = this._listView;
        }

        #region 公開メソッド
        /// <summary>
        /// 列幅を設定する
        /// </summary>
        /// <param name="widths">列0からの幅</param>
        public void SetHeaderSize(params double[] widths)
        {
            for (int i = 0; i < widths.Length && i < COLUMN_COUNT; i++)
            {
                this._columns[i].Width = widths[i];
            }
        }

        /// <summary>
        /// 表示データを設定する
        /// </summary>
        /// <param name="list">表示データ</param>
        /// <param name="isNewData">新しい検索結果の時true(絞込みを解除する)、並べ替え結果の時false</param>
        public void SetEventData(List<EventListData> list, bool isNewData)
        {
            this.OutputLog("SetEventData", "Count=" + (list == null ? 0 : list.Count) + " New=" + isNewData);
            EventListData selected = this.SelectedItem;
            if (isNewData)
            {
                this._filters.Clear();
                this._allData = list != null ? new List<EventListData>(list) : new List<EventListData>();
            }
            else
            {
                // 並べ替え結果: 絞込みで隠れている行は元の順で後ろに残す
                List<EventListData> sorted = list != null ? new List<EventListData>(list) : new List<EventListData>();
                sorted.AddRange(this._allData.Where(x => !sorted.Contains(x)));
                this._allData = sorted;
            }
            this.Refresh();
            if (!isNewData && selected != null && this._listView.Items.Contains(selected))
            {
                this.SelectedItem = selected;
            }
        }

        /// <summary>
        /// 表示中のデータを取得する
        /// </summary>
        /// <returns>表示中のデータ</returns>
        public List<EventListData> GetEventData()
        {
            return this._listView.Items.Cast<EventListData>().ToList();
        }

        /// <summary>
        /// 表示データを全て消す
        /// </summary>
        public void ClearEventData()
        {
            this._filters.Clear();
            this._allData = new List<EventListData>();
            this.Refresh();
        }

        /// <summary>
        /// 選択を解除する
        /// </summary>
        public void ClearSelectedData()
        {
            this.SelectedItem = null;
        }

        /// <summary>
        /// 次の行を選択する
        /// </summary>
        public void SelectNextItem()
        {
            if (this._listView.SelectedIndex < this._listView.Items.Count - 1)
            {
                this._listView.SelectedIndex++;
                this._listView.ScrollIntoView(this._listView.SelectedItem);
            }
        }

        /// <summary>
        /// 前の行を選択する
        /// </summary>
        public void SelectPrevItem()
        {
            if (this._listView.SelectedIndex > 0)
            {
                this._listView.SelectedIndex--;
                this._listView.ScrollIntoView(this._listView.SelectedItem);
            }
        }

        /// <summary>
        /// 列で並べ替える(利用側のヘッダ選択イベントが並べ替えを行う)
        /// </summary>
        /// <param name="column">列番号</param>
        /// <param name="isAscending">昇順の時true</param>
        public void Sort(int column, bool isAscending)
        {
            if (this.ControlListHeaderSelectedEvent == null || column < 0 || column >= COLUMN_COUNT)
            {
                return;
            }
            this._ascending[column] = this.ControlListHeaderSelectedEvent(this, new EventListControlHeaderEventArgs(this.GetEventData(), column, isAscending));
        }
        #endregion

        #region 内部処理
        private void SetHeaderName(int column, string name)
        {
            this._headerNames[column] = name;
            ((GridViewColumnHeader)this._columns[column].Header).Content = name;
        }

        /// <summary>
        /// 絞込みを反映して一覧を作り直す
        /// </summary>
        private void Refresh()
        {
            this._selecting = true;
            try
            {
                this._listView.ItemsSource = this._allData
                    .Where(x => this._filters.All(f => (x.GetText(f.Key) ?? string.Empty) == f.Value))
                    .ToList();
            }
            finally
            {
                this._selecting = false;
            }
        }

        private void Header_Click(int column)
        {
            this.OutputLog("Header_Click", "Column=" + column);
            this.Sort(column, !this._ascending[column]);
        }

        /// <summary>
        /// ヘッダの右クリックメニュー: 列の値の一覧(チェックで絞込み)
        /// </summary>
        private void Header_ContextMenuOpening(GridViewColumnHeader header, int column)
        {
            ContextMenu menu = header.ContextMenu;
            menu.Items.Clear();
            IEnumerable<string> values = this._allData.Select(x => x.GetText(column) ?? string.Empty).Distinct().OrderBy(x => x);
            foreach (string value in values)
            {
                MenuItem item = new MenuItem { Header = value, IsCheckable = true, Tag = value };
                string filter;
                item.IsChecked = this._filters.TryGetValue(column, out filter) && filter == value;
                // 絞込み列が上限の時は、絞込み中の列のみ変更できる
                item.IsEnabled = this._filters.ContainsKey(column) || this._filters.Count < this.MaxFilterCount;
                item.Checked += (s, e) => this.FilterColumn_Checked(column, value);
                item.Unchecked += (s, e) => this.FilterColumn_Unchecked(column);
                menu.Items.Add(item);
            }
        }

        private void FilterColumn_Checked(int column, string value)
        {
            if (!this.PreviewFilter())
            {
                return;
            }
            this.OutputLog("FilterColumn_Checked", string.Format("HeaderContext_{0:00} {1}", column, value));
            this._filters[column] = value;
            this.Refresh();
            this.FilteredEvent?.Invoke(this, new EventListControlFilterEventArgs(column, value));
        }

        private void FilterColumn_Unchecked(int column)
        {
            if (!this._filters.ContainsKey(column) || !this.PreviewFilter())
            {
                return;
            }
            this.OutputLog("FilterColumn_Unchecked", string.Format("HeaderContext_{0:00}", column));
            this._filters.Remove(column);
            this.Refresh();
            this.FilteredEvent?.Invoke(this, new EventListControlFilterEventArgs(column, string.Empty));
        }

        /// <summary>
        /// 絞込み前イベントを出す
        /// </summary>
        /// <returns>続行する時true</returns>
        private bool PreviewFilter()
        {
            RoutedEventArgs args = new RoutedEventArgs();
            this.PreviewFilterEvent?.Invoke(this, args);
            return !args.Handled;
        }

        private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this._selecting)
            {
                return;
            }
            this.ControlListItemSelectedEvent?.Invoke(this, new EventListControlItemEventArgs(this.SelectedItem));
        }

        private void OutputLog(string methodName, string message)
        {
            this.ControlOutputLog?.Invoke(this, new OutputLogEventArgs(CLASS_NAME, methodName, message));
        }

        /// <summary>
        /// 列のセル表示(列0～2はアイコン+文言、それ以外は文言)
        /// </summary>
        private static DataTemplate CreateCellTemplate(int column)
        {
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            string prefix = string.Format("Header{0:00}", column);
            if (column <= 2)
            {
                FrameworkElementFactory image = new FrameworkElementFactory(typeof(Image));
                image.SetBinding(Image.SourceProperty, new Binding(prefix + "Icon"));
                image.SetValue(FrameworkElement.HeightProperty, 16.0);
                if (column == 0)
                {
                    image.SetBinding(UIElement.VisibilityProperty, new Binding("Header00Visible"));
                }
                panel.AppendChild(image);
            }
            if (column != 0)
            {
                FrameworkElementFactory text = new FrameworkElementFactory(typeof(TextBlock));
                text.SetBinding(TextBlock.TextProperty, new Binding(prefix + "ContextName"));
                panel.AppendChild(text);
            }
            else
            {
                panel.SetBinding(FrameworkElement.ToolTipProperty, new Binding("Header00ContextName"));
            }
            return new DataTemplate { VisualTree = panel };
        }
        #endregion
    }
}
