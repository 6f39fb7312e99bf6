/*
 * User control that shows the device model and version strings from MainApp.DevInfo, replacing the
 * designer's placeholder texts when the control loads.
 */
using System;
using System.Windows.Forms;


namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>機種名と型番を表示するUserControl</summary>
    public partial class DisplayModelVer : UserControl
    {
        /// <summary>コンストラクタ</summary>
        public DisplayModelVer()
        {
            InitializeComponent();
        }

        /// <summary>ロード時に機種名と型番を取得し表示する。
        /// 表示失敗時stringがnullになるが、処理進行とする。</summary>
        /// <param name="sender">イベント発生源であるオブジェクト</param>
        /// <param name="e">イベント発生時の状態を格納している</param>
        private void DisplayModelVer_Load(object sender, EventArgs e)
        {
            // Reading at Load rather than in the constructor defers the DevInfo access until the
            // control is loaded.
            labelModel.Text = MainApp.DevInfo.ModelString;
            labelVersion.Text = MainApp.DevInfo.VersionString;
        }
    }
}
