/*
 * Code-behind for a WPF UserControl whose content is defined wholly in XAML; the constructor only
 * loads that markup.
 */
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts
{
    /// <summary>
    /// ExternalConnectionSettingPart.xaml の相互作用ロジック
    /// </summary>
    public partial class ExternalConnectionSettingPart : UserControl
    {
        public ExternalConnectionSettingPart()
        {
            InitializeComponent();
        }
    }
}
