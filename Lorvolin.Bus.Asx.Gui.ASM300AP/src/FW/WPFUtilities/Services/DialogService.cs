/*
 * Lets view models show a MessageBox through IDialogService. The box is owned by the window given
 * at construction, so it stays in front of that window; with a null owner it is shown without one.
 */
using System.Windows;

namespace Lorvolin.Bus.Asx.FW.WPFUtilities.Services
{
    /// <summary>
    /// 所有ウィンドウの上にメッセージボックスを表示する
    /// </summary>
    public class DialogService : IDialogService
    {
        private readonly Window _owner;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="owner">所有ウィンドウ</param>
        public DialogService(Window owner)
        {
            _owner = owner;
        }

        public MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult, MessageBoxOptions options = MessageBoxOptions.None)
        {
            return _owner == null
                ? MessageBox.Show(message, caption, button, icon, defaultResult, options)
                : MessageBox.Show(_owner, message, caption, button, icon, defaultResult, options);
        }
    }
}
