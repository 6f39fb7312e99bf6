/*
 * Code-behind for a settings tab whose constructor only loads the XAML-defined layout and adds no
 * behaviour.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts
{
    /// <summary>
    /// GroupSettingPart.xaml の相互作用ロジック
    /// 設定画面のグループタブ
    /// </summary>
    public partial class GroupSettingPart : Grid
    {
        public GroupSettingPart(Window window)
        {
            InitializeComponent();
        }
    }
}
