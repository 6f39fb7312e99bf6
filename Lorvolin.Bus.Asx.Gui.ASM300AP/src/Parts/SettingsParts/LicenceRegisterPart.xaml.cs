/*
 * Code-behind for a settings tab with no behaviour of its own; the constructor only loads the XAML
 * layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts
{
    /// <summary>
    /// LicenceRegisterPart.xaml の相互作用ロジック
    /// 設定画面の認可タブ
    /// </summary>
    public partial class LicenceRegisterPart : Grid
    {
        public LicenceRegisterPart()
        {
            InitializeComponent();
        }
    }
}
