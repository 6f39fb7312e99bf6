/*
 * A text input that raises SearchButtonClick with the current text when the search button is
 * clicked or Enter is pressed. The four dependency properties push their values straight into the
 * named inner controls through change callbacks. Because WPF fires those callbacks only on a
 * change, the defaults (empty hint, gray, visible button, 0) never overwrite what the XAML set.
 * IsSearched becomes true on every raise and goes back to false on typing only when
 * IsSearchFlagResetable is true. IsCorrectClosed is only stored for the host.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ASM300PluginSDK.CustomControl;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts
{
    /// <summary>
    /// 検索文字列の入力欄（装置ツリー・マップツリーの絞り込みに使う）
    /// 空のときはヒント文字を出し、検索ボタンか Enter で SearchButtonClick を通知する。
    /// </summary>
    public partial class SearchTextBox : UserControl
    {
        /// <summary>ヒント文字</summary>
        public static readonly DependencyProperty HintTextProperty =
            DependencyProperty.Register(nameof(HintText), typeof(string), typeof(SearchTextBox),
                new PropertyMetadata(string.Empty, (d, e) => ((SearchTextBox)d).HintTextBlock.Text = (string)e.NewValue));

        /// <summary>ヒント文字の色</summary>
        public static readonly DependencyProperty HintTextForegroundProperty =
            DependencyProperty.Register(nameof(HintTextForeground), typeof(Brush), typeof(SearchTextBox),
                new PropertyMetadata(Brushes.Gray, (d, e) => ((SearchTextBox)d).HintTextBlock.Foreground = (Brush)e.NewValue));

        /// <summary>検索ボタンを出すか</summary>
        public static readonly DependencyProperty IsOneTouchSearchVisibleProperty =
            DependencyProperty.Register(nameof(IsOneTouchSearchVisible), typeof(bool), typeof(SearchTextBox),
                new PropertyMetadata(true, (d, e) => ((SearchTextBox)d).SearchButton.Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed));

        /// <summary>入力の最大文字数</summary>
        public static readonly DependencyProperty MaxLengthProperty =
            DependencyProperty.Register(nameof(MaxLength), typeof(int), typeof(SearchTextBox),
                new PropertyMetadata(0, (d, e) => ((SearchTextBox)d).InputTextBox.MaxLength = (int)e.NewValue));

        /// <summary>検索ボタン押下（入力文字列を渡す）</summary>
        public event SearchButtonClickEventHandler SearchButtonClick;

        public SearchTextBox()
        {
            InitializeComponent();
        }

        /// <summary>ヒント文字</summary>
        public string HintText
        {
            get { return (string)GetValue(HintTextProperty); }
            set { SetValue(HintTextProperty, value); }
        }

        /// <summary>ヒント文字の色</summary>
        public Brush HintTextForeground
        {
            get { return (Brush)GetValue(HintTextForegroundProperty); }
            set { SetValue(HintTextForegroundProperty, value); }
        }

        /// <summary>検索ボタンを出すか</summary>
        public bool IsOneTouchSearchVisible
        {
            get { return (bool)GetValue(IsOneTouchSearchVisibleProperty); }
            set { SetValue(IsOneTouchSearchVisibleProperty, value); }
        }

        /// <summary>入力の最大文字数</summary>
        public int MaxLength
        {
            // The value goes to the inner TextBox, where 0, the default, means no length limit.
            get { return (int)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }

        /// <summary>閉じたときの扱い（画面が設定する値を保持する）</summary>
        public bool IsCorrectClosed { get; set; }

        /// <summary>入力を変えると検索済みの状態を戻すか</summary>
        public bool IsSearchFlagResetable { get; set; }

        /// <summary>検索済みか（最後に通知した文字列のまま）</summary>
        public bool IsSearched { get; private set; }

        /// <summary>入力文字列</summary>
        public string Text
        {
            // Reads and writes the inner TextBox directly, so setting it fires TextChanged, which
            // updates the hint and may reset IsSearched.
            get { return InputTextBox.Text; }
            set { InputTextBox.Text = value; }
        }

        /// <summary>
        /// The button and the Enter key share RaiseSearch, so both set IsSearched and raise the
        /// same event.
        /// </summary>
        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseSearch();
        }

        /// <summary>
        /// Only Enter triggers a search; marking the key as handled keeps it from going any
        /// further.
        /// </summary>
        private void InputTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                RaiseSearch();
                e.Handled = true;
            }
        }

        /// <summary>
        /// The hint is visible exactly while the box is empty. Without IsSearchFlagResetable,
        /// IsSearched stays true after the first search even when the text is edited.
        /// </summary>
        private void InputTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            HintTextBlock.Visibility = string.IsNullOrEmpty(InputTextBox.Text) ? Visibility.Visible : Visibility.Collapsed;
            if (IsSearchFlagResetable)
            {
                IsSearched = false;
            }
        }

        /// <summary>
        /// IsSearched is set before handlers run, so a handler reading it sees true; with no
        /// subscriber only the flag changes. The event carries the text as it is, empty included.
        /// </summary>
        private void RaiseSearch()
        {
            IsSearched = true;
            SearchButtonClick?.Invoke(this, new SearchButtonClickEventArgs(InputTextBox.Text));
        }
    }
}
