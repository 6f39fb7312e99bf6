using System.Windows;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// 図形(テキスト)入力ダイアログ。OK の時だけ DialogResult が true になり、呼び出し側が TextBox の文字を送る。
    /// </summary>
    public partial class TextWindow : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="isHdd">true: 録画機のカメラへの入力</param>
        public TextWindow(bool isHdd)
        {
            InitializeComponent();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
