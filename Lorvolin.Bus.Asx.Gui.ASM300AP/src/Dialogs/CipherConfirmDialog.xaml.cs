using System.Windows;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// 暗証確認ダイアログ。OK の時だけ DialogResult が true になり、呼び出し側が Pass1 の暗証を送る。
    /// </summary>
    public partial class CipherConfirmDialog : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        public CipherConfirmDialog(Window owner)
        {
            InitializeComponent();
            Owner = owner;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
