/*
 * A text box paired with a search button, where a click raises SearchButtonClick carrying the
 * box's current text.
 */
using System.Windows;
using System.Windows.Controls;

#nullable enable
namespace ASM300PluginSDK.CustomControl
{
    public delegate void SearchButtonClickEventHandler(object sender, SearchButtonClickEventArgs e);

    /// <summary>
    /// 入力欄と検索ボタン。ボタン押下で入力文字列を SearchButtonClick で通知する。
    /// </summary>
    public partial class SearchButton : UserControl
    {
        /// <summary>
        /// 検索ボタン押下
        /// </summary>
        public event SearchButtonClickEventHandler? SearchButtonClick;

        public SearchButton()
        {
            InitializeComponent();
        }

        private void SearchButtonControl_Click(object sender, RoutedEventArgs e)
        {
            // The null-conditional call skips raising the event when no handler is attached, and
            // the text is read at click time rather than cached.
            SearchButtonClick?.Invoke(this, new SearchButtonClickEventArgs(InputTextBox.Text));
        }
    }
}
