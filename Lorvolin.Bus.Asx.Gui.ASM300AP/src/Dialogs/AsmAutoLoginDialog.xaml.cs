/*
 * A MahApps Metro custom dialog whose only behaviour beyond construction is hiding itself:
 * AutoLoginStart removes it from the application's main window, which must be a MetroWindow for
 * the cast to succeed.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls.Dialogs;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// Interaction logic for AsmAutoLoginDialog.xaml
    /// </summary>
    public partial class AsmAutoLoginDialog : CustomDialog
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AsmAutoLoginDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 自動ログインを開始する。ログオンユーザは起動時(App)に読み込み済みなので、表示を閉じて
        /// 運用画面のダイアログ終了処理(AutoLoginDialog_DialogClosed)へ進める。
        /// </summary>
        public async void AutoLoginStart()
        {
            // Being async void, the method returns to its caller at this await, and the caller
            // cannot await the hide finishing.
            await DialogManager.HideMetroDialogAsync((MahApps.Metro.Controls.MetroWindow)Application.Current.MainWindow, this);
        }

    }
}
