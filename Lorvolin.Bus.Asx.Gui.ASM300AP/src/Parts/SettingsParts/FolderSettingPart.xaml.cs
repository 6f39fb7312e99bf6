/*
 * Code-behind for a settings tab with no members of its own; its constructor only loads the XAML
 * layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts
{
    /// <summary>
    /// FolderSettingPart.xaml の相互作用ロジック
    /// 設定画面のフォルダタブ
    /// </summary>
    public partial class FolderSettingPart : Grid
    {
        public FolderSettingPart()
        {
            InitializeComponent();
        }
    }
}
