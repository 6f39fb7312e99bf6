// Stand-in for MahApps.Metro.Controls.Dialogs.DialogManager (outside WPF library): a dialog is shown
// in a plain window owned by the MetroWindow, and hidden by closing that window.
using System;
using System.Threading.Tasks;
using System.Windows;

namespace MahApps.Metro.Controls.Dialogs
{
    public static class DialogManager
    {
        /// <summary>ダイアログを閉じた後に発生する</summary>
        public static event EventHandler<DialogStateChangedEventArgs> DialogClosed;

        /// <summary>
        /// ダイアログを表示する。表示した時点で完了する（閉じるのは HideMetroDialogAsync）。
        /// </summary>
        public static Task ShowMetroDialogAsync(this MetroWindow window, BaseMetroDialog dialog, MetroDialogSettings settings = null)
        {
            if (dialog.HostWindow != null)
            {
                throw new InvalidOperationException("The provided dialog is already visible in the specified window.");
            }

            // The settings argument is ignored in both methods here; MahApps uses it, for example
            // for the show and hide animations.
            Window host = new Window
            {
                Title = window.Title,
                Content = dialog,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                ShowInTaskbar = false,
                WindowStartupLocation = window.IsLoaded ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen,
            };
            if (window.IsLoaded)
            {
                host.Owner = window;
            }
            dialog.HostWindow = host;
            // ダイアログは HideMetroDialogAsync でだけ閉じる
            host.Closing += (sender, e) => e.Cancel = dialog.HostWindow == host;
            host.Show();

            return Task.FromResult<object>(null);
        }

        /// <summary>
        /// ダイアログを閉じる。
        /// </summary>
        public static Task HideMetroDialogAsync(this MetroWindow window, BaseMetroDialog dialog, MetroDialogSettings settings = null)
        {
            if (dialog.HostWindow == null)
            {
                throw new InvalidOperationException("The provided dialog is not visible in the specified window.");
            }

            Window host = dialog.HostWindow;
            dialog.HostWindow = null;
            host.Content = null;
            host.Close();

            DialogClosed?.Invoke(window, new DialogStateChangedEventArgs());
            return Task.FromResult<object>(null);
        }
    }
}
