/*
 * Countdown window for automatic log-off that the user cannot close: Window_Closing cancels every
 * close request, and only ForcedClose gets through.
 */
using System.ComponentModel;
using System.Windows;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// 自動ログオフのカウントダウン表示。表示中の残り秒数は運用画面の自動ログオフタイマが書き込み、
    /// マウスが動いた時に運用画面が ForcedClose で閉じる。
    /// </summary>
    public partial class AutoLogoffWindow : Window
    {
        public AutoLogoffWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 運用画面から閉じる
        /// </summary>
        public void ForcedClose()
        {
            // The handler must be removed before Close, or Window_Closing would cancel this close
            // too.
            Closing -= Window_Closing;
            Close();
        }

        /// <summary>
        /// 利用者には閉じさせない(カウントダウンはマウス操作で止まる)
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }
    }
}
