/*
 * Code-behind for the per-device search result dialog; all of its content comes from the XAML
 * loaded by InitializeComponent.
 */
using System.Windows;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// 機器ごとの検索結果(状況と件数)を表示するダイアログ
    /// </summary>
    public partial class SearchResultDialog : Window
    {
        public SearchResultDialog()
        {
            InitializeComponent();
        }
    }
}
