/*
 * Code-behind for a settings tab that only loads its XAML layout and defines nothing else.
 */
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts
{
    /// <summary>
    /// 設定画面 モニタタブ(ライブモニタ、操作モニタ)
    /// </summary>
    public partial class MonitorSettingPart : Grid
    {
        public MonitorSettingPart()
        {
            this.InitializeComponent();
        }
    }
}
