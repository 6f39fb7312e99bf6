/*
 * Dialog that prefills the previous sequence number and interval. On OK it sends them with
 * SendCgiForGXD300.SendCgiStartSequence over the given connection and closes with true.
 */
using System.Windows;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// GXD300 のシーケンス開始ダイアログ（OK でシーケンス番号と切替間隔を GXD300 へ送る）
    /// </summary>
    public partial class GXD300SequenceControlDialog : Window
    {
        /// <summary>切替間隔の選択肢（秒）</summary>
        private static readonly int[] INTERVALS = { 5, 10, 15, 20, 30, 60 };

        private readonly SendCgiForGXD300 _sendCgi;

        private readonly HttpConnection _connection;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sequenceNum">前回のシーケンス番号</param>
        /// <param name="sequenceInterval">前回の切替間隔（秒、選択肢になければ未選択）</param>
        /// <param name="sendCgi">GXD300 へ CGI を送るクラス</param>
        /// <param name="connection">GXD300 への接続</param>
        public GXD300SequenceControlDialog(string sequenceNum, int sequenceInterval, SendCgiForGXD300 sendCgi, HttpConnection connection)
        {
            InitializeComponent();
            _sendCgi = sendCgi;
            _connection = connection;
            SequenceTextBox.Text = sequenceNum;
            // ItemsSource is set first so the previous interval can be matched against the items.
            // 10 selects the 10 entry, while 45 matches nothing and leaves SelectedValue null.
            IntervalComboBox.ItemsSource = INTERVALS;
            IntervalComboBox.SelectedValue = sequenceInterval;
        }

        /// <summary>
        /// OK ボタン（間隔が未選択なら間隔なしで送る）
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // A null selection becomes an empty string, so the interval text is either empty or
            // one of the INTERVALS numbers.
            string interval = IntervalComboBox.SelectedValue == null ? string.Empty : IntervalComboBox.SelectedValue.ToString();
            _sendCgi.SendCgiStartSequence(_connection, SequenceTextBox.Text, interval);
            DialogResult = true;
        }
    }
}
