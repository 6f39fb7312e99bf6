/*
 * Code-behind for a settings tab whose constructor only loads the XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts
{
    /// <summary>
    /// MapSettingPart.xaml の相互作用ロジック
    /// 設定画面のマップタブ
    /// </summary>
    public partial class MapSettingPart : Grid
    {
        public MapSettingPart()
        {
            InitializeComponent();
        }
    }
}
