/*
 * Code-behind for a settings tab that defines no logic of its own and only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts
{
    /// <summary>
    /// 設定画面 イベントタブ(アラーム、エラー)
    /// </summary>
    public partial class EventSettingsPart : Grid
    {
        public EventSettingsPart()
        {
            this.InitializeComponent();
        }
    }
}
