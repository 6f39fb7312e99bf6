/*
 * A plain window tied to the given owner that cancels every close request until ForcedClose
 * removes its Closing guard.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// DummyWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DummyWindow : Window
    {
        public DummyWindow(Window owner)
        {
            this.InitializeComponent();
            Owner = owner;

            this.Closing += ASMMessageBox_Closing;
        }

        public void ForcedClose()
        {
            // Unsubscribing first lets this Close go through instead of being cancelled.
            this.Closing -= ASMMessageBox_Closing;
            // Owner変更Merge時の問題
            Close();
        }
        private void ASMMessageBox_Closing(object sender, CancelEventArgs e)
        {
            // 画面を閉じさせない
            e.Cancel = true;
        }
    }
}
