/*
 * Window that shows the prebuilt list of deleted settings, passed in as one string, in
 * DeleteListText.
 */
using System.Windows;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// データベース読込(旧データ移行)で削除した設定の一覧を表示する。
    /// </summary>
    public partial class MaintenanceDeleteListWindow : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="deleteListMessage">削除一覧の文言</param>
        public MaintenanceDeleteListWindow(string deleteListMessage)
        {
            InitializeComponent();
            DeleteListText.Text = deleteListMessage;
        }
    }
}
