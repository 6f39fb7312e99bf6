using System.Windows;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// GXD300 のグループ開始ダイアログ（OK でグループ番号を GXD300 へ送る）
    /// </summary>
    public partial class GXD300GroupControlDialog : Window
    {
        private readonly SendCgiForGXD300 _sendCgi;

        private readonly HttpConnection _connection;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="groupNum">前回のグループ番号</param>
        /// <param name="sendCgi">GXD300 へ CGI を送るクラス</param>
        /// <param name="connection">GXD300 への接続</param>
        public GXD300GroupControlDialog(string groupNum, SendCgiForGXD300 sendCgi, HttpConnection connection)
        {
            InitializeComponent();
            _sendCgi = sendCgi;
            _connection = connection;
            GroupTextBox.Text = groupNum;
        }

        /// <summary>
        /// OK ボタン
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            _sendCgi.SendCgiStartGroup(_connection, GroupTextBox.Text);
            DialogResult = true;
        }
    }
}
