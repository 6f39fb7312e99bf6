/*
 * Holds the arguments of one message box and, on ShowDialog, hands them to
 * PluginSDKClient.MessageBox so the host shows the box, storing the button it returns in Result.
 * The constructor captures every argument once and reuses them on each ShowDialog call. Result
 * stays None until the first call returns.
 */
using System.Windows;

namespace ASM300PluginSDK.Dialog
{
    /// <summary>
    /// プラグインのメッセージボックス。表示はviewer(ホスト)に依頼し、その結果を受け取る。
    /// </summary>
    public class MessageBoxWrapper
    {
        private readonly PluginSDKClient _client;
        private readonly string _messageBoxText;
        private readonly string _caption;
        private readonly MessageBoxButton _button;
        private readonly MessageBoxImage _icon;
        private readonly MessageBoxResult _defaultResult;

        /// <summary>
        /// 結果(表示前はNone)
        /// </summary>
        public MessageBoxResult Result { get; private set; } = MessageBoxResult.None;

        public MessageBoxWrapper(PluginSDKClient client, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
        {
            _client = client;
            _messageBoxText = messageBoxText;
            _caption = caption;
            _button = button;
            _icon = icon;
            _defaultResult = defaultResult;
        }

        /// <summary>
        /// viewerにメッセージボックスを表示させ、閉じられるまで待つ
        /// </summary>
        public void ShowDialog()
        {
            // Blocks until the client call returns, and each call overwrites the previous Result.
            Result = _client.MessageBox(_messageBoxText, _caption, _button, _icon, _defaultResult);
        }
    }
}
