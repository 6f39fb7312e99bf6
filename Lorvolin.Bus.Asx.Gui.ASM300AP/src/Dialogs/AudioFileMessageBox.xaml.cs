using System.Windows;
using MahApps.Metro.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// 音声ファイルの登録・削除の確認ダイアログ（Msg に確認文を入れる。OK で true、キャンセルで false）
    /// </summary>
    public partial class AudioFileMessageBox : MetroWindow
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AudioFileMessageBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OK ボタン
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
