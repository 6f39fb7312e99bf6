/*
 * Text box that raises Filter with its current text each time Enter is pressed. All other keys
 * behave as in a plain TextBox, because the base handler runs first.
 */
using System.Windows.Controls;
using System.Windows.Input;
using ASM300PluginSDK.CustomControl;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts
{
    /// <summary>
    /// フィルタ入力欄。Enter キーで入力文字列を Filter で通知する。
    /// </summary>
    public class FilterTextBox : TextBox
    {
        /// <summary>フィルタ実行通知</summary>
        public event FilterButtonClickEventHandler Filter;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Enter)
            {
                Filter?.Invoke(this, new FilterButtonClickEventArgs(this.Text));
            }
        }
    }
}
