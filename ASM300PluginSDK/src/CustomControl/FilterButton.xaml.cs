/*
 * A text box paired with a filter button, where a click raises FilterButtonClick carrying the
 * box's current text.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

#nullable enable
namespace ASM300PluginSDK.CustomControl
{
    public delegate void FilterButtonClickEventHandler(object sender, FilterButtonClickEventArgs e);

    /// <summary>
    /// 入力欄とフィルタボタン。ボタン押下で入力文字列を FilterButtonClick で通知する。
    /// </summary>
    public partial class FilterButton : UserControl
    {
        /// <summary>
        /// フィルタボタン押下
        /// </summary>
        public event FilterButtonClickEventHandler? FilterButtonClick;

        public FilterButton()
        {
            InitializeComponent();
        }

        private void FilterButtonControl_Click(object sender, RoutedEventArgs e)
        {
            // The null-conditional call skips raising the event when no handler is attached, and
            // the text is read at click time, so handlers receive whatever is typed at that
            // moment.
            FilterButtonClick?.Invoke(this, new FilterButtonClickEventArgs(InputTextBox.Text));
        }
    }
}
