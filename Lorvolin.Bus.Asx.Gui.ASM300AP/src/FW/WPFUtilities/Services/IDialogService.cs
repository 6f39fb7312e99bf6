using System.Windows;

namespace Lorvolin.Bus.Asx.FW.WPFUtilities.Services
{
    /// <summary>
    /// ビューモデルからメッセージを表示するサービス
    /// </summary>
    public interface IDialogService
    {
        /// <summary>
        /// メッセージを表示する
        /// </summary>
        MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult, MessageBoxOptions options = MessageBoxOptions.None);
    }
}
