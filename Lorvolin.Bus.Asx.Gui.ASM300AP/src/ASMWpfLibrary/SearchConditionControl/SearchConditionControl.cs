/*
 * Lets the user build up to MaxCount condition rows, each made of a target, an optional operator
 * and a value whose editor depends on the target's type from InitializeSetting. _items holds the
 * state: every edit writes straight into a SearchConditionItem, and Rebuild regenerates all row
 * visuals from _items when a row is added, removed or retargeted, or when the settings change.
 * GetTargetList asks the ControlAjustSearchConditionList handler which targets a row may pick,
 * given the other rows' choices, and per-target handlers supply the choice lists. Call
 * InitializeSetting before SetSearchConditionItems, because item types are resolved against the
 * lineup only when items are set or retargeted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Res = Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.SearchConditionControl.Properties.Resources;

namespace Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.SearchConditionControl
{
    /// <summary>
    /// 検索条件入力コントロール
    /// 1行が「検索対象・条件演算子・値」の条件行を最大MaxCount行まで入力する。
    /// 値の入力は検索対象の型(InitializeSettingの一覧)で変わる:
    /// string: 文字入力、long/decimal: 条件演算子+数値入力、bool: チェック、List&lt;string&gt;: 条件演算子+選択肢。
    /// </summary>
    public class SearchConditionControl : UserControl
    {
        /// <summary>
        /// Sent as the class name in every OutputLogEventArgs this control raises.
        /// </summary>
        private const string CLASS_NAME = "SearchConditionControl";

        #region 内部クラス
        /// <summary>
        /// 検索条件1行分
        /// </summary>
        public class SearchConditionItem : INotifyPropertyChanged
        {
            private Brush _searchConditionColor;

            /// <summary>プロパティ変更通知</summary>
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>検索対象(表示文言)</summary>
            public string TargetValue { get; set; }
            /// <summary>条件演算子(表示文言)</summary>
            public string ConditionValue { get; set; }
            /// <summary>数値入力値</summary>
            public string NumericValue { get; set; }
            /// <summary>文字入力値</summary>
            public string StringValue { get; set; }
            /// <summary>選択肢の選択値</summary>
            public string ListSelectedValue { get; set; }
            /// <summary>選択肢の選択位置(未選択は-1)</summary>
            public int ListSelectedIndex { get; set; } = -1;
            /// <summary>チェック値</summary>
            public bool TrueValue { get; set; }
            /// <summary>検索対象の型(未選択はnull)</summary>
            public Type NowType { get; set; }

            /// <summary>
            /// 条件行の文字色(入力エラーの表示)
            /// </summary>
            public Brush SearchConditionColor
            {
                get { return this._searchConditionColor; }
                // Only this property raises PropertyChanged; CreateRow listens for it and
                // recolours the row's controls, so the caller can mark a row in error without a
                // rebuild.
                set
                {
                    this._searchConditionColor = value;
                    this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SearchConditionColor"));
                }
            }
        }

        /// <summary>
        /// 検索条件の一式
        /// </summary>
        public class SearchData
        {
        }
        #endregion

        #region フィールド
        /// <summary>
        /// 条件行の既定の文字色
        /// </summary>
        public readonly Brush DEFAULT_SEARCH_CONDITION_COLOR = new SolidColorBrush(Color.FromArgb(255, 0x51, 0x51, 0x51));

        private readonly TextBlock _title = new TextBlock();
        private readonly StackPanel _rows = new StackPanel();
        private readonly Button _addButton = new Button { Content = "+", Width = 24 };
        private readonly List<SearchConditionItem> _items = new List<SearchConditionItem>();

        /// <summary>検索対象→型</summary>
        private Dictionary<string, Type> _lineup = new Dictionary<string, Type>();
        /// <summary>検索対象→入力できる文字(正規表現)</summary>
        private Dictionary<string, string> _inputRestriction;
        /// <summary>検索対象→選択肢取得イベント</summary>
        private Dictionary<string, SearchConditionControlEventHandler> _handlers;
        /// <summary>
        /// Starts at 1, so until MaxCount is set the control holds a single row and the add button
        /// stays disabled.
        /// </summary>
        private int _maxCount = 1;
        #endregion

        #region イベント
        /// <summary>検索対象の一覧調整イベント</summary>
        public event AjustSearchConditionListEventHandler ControlAjustSearchConditionList;
        /// <summary>ログ出力イベント</summary>
        public event OutputLogEventHandler ControlOutputLog;
        #endregion

        #region プロパティ
        /// <summary>タイトル</summary>
        public string ConditionTitle
        {
            get { return this._title.Text; }
            set { this._title.Text = value; }
        }

        /// <summary>最大行数</summary>
        public int MaxCount
        {
            get { return this._maxCount; }
            set
            {
                // The new limit applies at once: Rebuild drops surplus rows from the end, and a
                // value below 1 still leaves one row with the add button disabled.
                this._maxCount = value;
                this.Rebuild();
            }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SearchConditionControl()
        {
            // Adds an empty row only while below the limit; the button is also disabled at the
            // limit by Rebuild.
            this._addButton.Click += (s, e) =>
            {
                if (this._items.Count < this._maxCount)
                {
                    this._items.Add(this.NewItem());
                    this.OutputLog("AddButton_Click", "Count=" + this._items.Count);
                    this.Rebuild();
                }
            };
            StackPanel panel = new StackPanel();
            panel.Children.Add(this._title);
            panel.Children.Add(this._rows);
            panel.Children.Add(this._addButton);
            this.Content = panel;
            // The control always starts with one empty row.
            this._items.Add(this.NewItem());
            this.Rebuild();
        }

        #region 公開メソッド
        /// <summary>
        /// 検索対象の設定
        /// </summary>
        /// <param name="lineup">検索対象(表示文言)→型</param>
        /// <param name="inputRestriction">検索対象→入力できる文字の正規表現(無しはnull)</param>
        /// <param name="handlers">検索対象→選択肢取得イベント(List&lt;string&gt;型の対象)</param>
        public void InitializeSetting(Dictionary<string, Type> lineup, Dictionary<string, string> inputRestriction,
                                      Dictionary<string, SearchConditionControlEventHandler> handlers)
        {
            // A null lineup becomes an empty one, while the other two dictionaries may stay null
            // and are null-checked in CreateRow. Existing items keep their NowType, because
            // Rebuild does not re-resolve it.
            this._lineup = lineup ?? new Dictionary<string, Type>();
            this._inputRestriction = inputRestriction;
            this._handlers = handlers;
            this.Rebuild();
        }

        /// <summary>
        /// 入力中の検索条件を取得する(検索対象が未選択の行も含む)
        /// </summary>
        /// <returns>検索条件</returns>
        public List<SearchConditionItem> GetSeachCondtion()
        {
            // A new list holding the same item objects, so changing an item changes the displayed
            // condition too.
            return new List<SearchConditionItem>(this._items);
        }

        /// <summary>
        /// 検索条件を表示する(保存済み条件の呼び出し)
        /// </summary>
        /// <param name="items">検索条件</param>
        public void SetSearchConditionItems(List<SearchConditionItem> items)
        {
            this._items.Clear();
            // Rows beyond MaxCount are dropped, and a null list is treated as empty. The caller's
            // item objects are kept and edited in place.
            foreach (SearchConditionItem item in (items ?? new List<SearchConditionItem>()).Take(this._maxCount))
            {
                Type type;
                // Resolves the editor type from the current lineup; a null or unknown target gives
                // null, and that row shows only the target box.
                item.NowType = item.TargetValue != null && this._lineup.TryGetValue(item.TargetValue, out type) ? type : null;
                // Clears any error colour left on the saved item.
                item.SearchConditionColor = this.DEFAULT_SEARCH_CONDITION_COLOR;
                this._items.Add(item);
            }
            // Keeps the invariant that at least one row exists.
            if (this._items.Count == 0)
            {
                this._items.Add(this.NewItem());
            }
            this.Rebuild();
        }
        #endregion

        #region 内部処理
        private SearchConditionItem NewItem()
        {
            return new SearchConditionItem { SearchConditionColor = this.DEFAULT_SEARCH_CONDITION_COLOR };
        }

        /// <summary>
        /// 条件行を作り直す
        /// </summary>
        private void Rebuild()
        {
            // Example: with 3 items and MaxCount 2, the third is removed; with MaxCount 0 the loop
            // stops at 1 item.
            while (this._items.Count > this._maxCount && this._items.Count > 1)
            {
                this._items.RemoveAt(this._items.Count - 1);
            }
            // Every row is recreated, because each row's controls hold handlers bound to its item.
            this._rows.Children.Clear();
            foreach (SearchConditionItem item in this._items)
            {
                this._rows.Children.Add(this.CreateRow(item));
            }
            this._addButton.IsEnabled = this._items.Count < this._maxCount;
        }

        /// <summary>
        /// 条件行1行の表示を作る
        /// </summary>
        private FrameworkElement CreateRow(SearchConditionItem item)
        {
            StackPanel row = new StackPanel { Orientation = Orientation.Horizontal };

            ComboBox target = new ComboBox { MinWidth = 120 };
            // Recomputed on each drop-down opening, since other rows may have changed their
            // targets after this row was built.
            target.ItemsSource = this.GetTargetList(item);
            target.SelectedItem = item.TargetValue;
            target.DropDownOpened += (s, e) => target.ItemsSource = this.GetTargetList(item);
            target.SelectionChanged += (s, e) =>
            {
                string selected = target.SelectedItem as string;
                // Ignores cleared selections and re-picking the same target, so values already
                // entered are not wiped.
                if (selected == null || selected == item.TargetValue)
                {
                    return;
                }
                Type type;
                // A new target resets every value to its default and the operator to equal, so no
                // value typed for the previous type carries over.
                item.TargetValue = selected;
                item.NowType = this._lineup.TryGetValue(selected, out type) ? type : null;
                item.ConditionValue = Res.STR_EQUAL;
                item.NumericValue = null;
                item.StringValue = null;
                item.ListSelectedValue = null;
                item.ListSelectedIndex = -1;
                item.TrueValue = false;
                item.SearchConditionColor = this.DEFAULT_SEARCH_CONDITION_COLOR;
                this.OutputLog("Target_SelectionChanged", selected);
                // Rebuild gives the row the operator and value editors for the new type.
                this.Rebuild();
            };
            row.Children.Add(target);

            // 条件演算子(数値・選択肢のみ)
            List<string> conditions = null;
            // Numeric targets get six operators, choice-list targets get equal and not-equal, and
            // string and bool targets get none.
            if (item.NowType == typeof(long) || item.NowType == typeof(decimal))
            {
                conditions = new List<string> { Res.STR_EQUAL, Res.STR_GREATER, Res.STR_GREATER_EQUAL, Res.STR_LESS, Res.STR_LESS_EQUAL, Res.STR_NOT_EQUAL };
            }
            else if (item.NowType == typeof(List<string>))
            {
                conditions = new List<string> { Res.STR_EQUAL, Res.STR_NOT_EQUAL };
            }
            if (conditions != null)
            {
                ComboBox condition = new ComboBox { ItemsSource = conditions, MinWidth = 40 };
                // A stored operator that is not offered falls back to equal; for example, a saved
                // "<" on a choice-list target shows "=".
                condition.SelectedItem = conditions.Contains(item.ConditionValue) ? item.ConditionValue : Res.STR_EQUAL;
                // Written back so that GetSeachCondtion reports the normalised operator even if
                // the user never touches the box.
                item.ConditionValue = (string)condition.SelectedItem;
                condition.SelectionChanged += (s, e) => item.ConditionValue = condition.SelectedItem as string;
                row.Children.Add(condition);
            }

            // 値
            if (item.NowType == typeof(string) || item.NowType == typeof(long) || item.NowType == typeof(decimal))
            {
                bool isString = item.NowType == typeof(string);
                // String targets edit StringValue; long and decimal edit NumericValue, which stays
                // unparsed text.
                TextBox value = new TextBox { MinWidth = 120, Text = (isString ? item.StringValue : item.NumericValue) ?? string.Empty };
                string pattern;
                if (this._inputRestriction != null && this._inputRestriction.TryGetValue(item.TargetValue, out pattern))
                {
                    // Each typed chunk is tested against the pattern, not the whole text, and a
                    // non-matching chunk is marked handled so it is not inserted.
                    value.PreviewTextInput += (s, e) => e.Handled = !Regex.IsMatch(e.Text, pattern);
                }
                value.TextChanged += (s, e) =>
                {
                    if (isString)
                    {
                        item.StringValue = value.Text;
                    }
                    else
                    {
                        item.NumericValue = value.Text;
                    }
                };
                row.Children.Add(value);
            }
            else if (item.NowType == typeof(bool))
            {
                CheckBox value = new CheckBox { IsChecked = item.TrueValue, VerticalAlignment = VerticalAlignment.Center };
                // IsChecked is nullable, so anything but true stores false.
                value.Click += (s, e) => item.TrueValue = value.IsChecked == true;
                row.Children.Add(value);
            }
            else if (item.NowType == typeof(List<string>))
            {
                List<string> choices = null;
                SearchConditionControlEventHandler handler;
                if (this._handlers != null && this._handlers.TryGetValue(item.TargetValue, out handler) && handler != null)
                {
                    // The handler is called on every rebuild of this row, so the choices can
                    // change between rebuilds.
                    choices = handler(this, new SearchConditionControlEventArgs(item.TargetValue));
                }
                ComboBox value = new ComboBox { MinWidth = 120, ItemsSource = choices ?? new List<string>() };
                // Set before the handler is attached, so restoring a saved value raises nothing; a
                // value not among the choices leaves nothing selected.
                value.SelectedItem = item.ListSelectedValue;
                value.SelectionChanged += (s, e) =>
                {
                    item.ListSelectedValue = value.SelectedItem as string;
                    // The index is stored with the text so the caller gets both; -1 means nothing
                    // is selected.
                    item.ListSelectedIndex = value.SelectedIndex;
                };
                row.Children.Add(value);
            }

            // 行の削除
            Button remove = new Button { Content = "-", Width = 24 };
            remove.Click += (s, e) =>
            {
                // Removing the last row leaves a fresh empty one, so the control never has zero
                // rows.
                this._items.Remove(item);
                if (this._items.Count == 0)
                {
                    this._items.Add(this.NewItem());
                }
                this.OutputLog("RemoveButton_Click", item.TargetValue);
                this.Rebuild();
            };
            row.Children.Add(remove);

            // 文字色(入力エラーは利用側が赤にする)
            foreach (Control control in row.Children.OfType<Control>())
            {
                control.Foreground = item.SearchConditionColor;
            }
            item.PropertyChanged += (s, e) =>
            {
                foreach (Control control in row.Children.OfType<Control>())
                {
                    control.Foreground = item.SearchConditionColor;
                }
            };
            return row;
        }

        /// <summary>
        /// 行で選べる検索対象(他の行での使用を利用側が調整する)
        /// </summary>
        private List<string> GetTargetList(SearchConditionItem item)
        {
            // Null or empty display names are never offered as targets.
            List<string> all = this._lineup.Keys.Where(x => !string.IsNullOrEmpty(x)).ToList();
            // Without a handler every row may pick any target, including ones used in other rows.
            if (this.ControlAjustSearchConditionList == null)
            {
                return all;
            }
            // One entry per other row, with an empty string for rows without a target; for three
            // rows A, unset and B, the second row gets ["A", "B"] and the first gets ["", "B"].
            List<string> others = this._items.Where(x => x != item).Select(x => x.TargetValue ?? string.Empty).ToList();
            // A null result falls back to the full list.
            List<string> list = this.ControlAjustSearchConditionList(this, new AjustSearchConditionListEventArgs(all, others)) ?? all;
            // The row's own current target is put first if the handler left it out, so the combo
            // box can still show it as selected.
            if (!string.IsNullOrEmpty(item.TargetValue) && !list.Contains(item.TargetValue))
            {
                list.Insert(0, item.TargetValue);
            }
            return list;
        }

        private void OutputLog(string methodName, string message)
        {
            this.ControlOutputLog?.Invoke(this, new OutputLogEventArgs(CLASS_NAME, methodName, message));
        }
        #endregion
    }
}
