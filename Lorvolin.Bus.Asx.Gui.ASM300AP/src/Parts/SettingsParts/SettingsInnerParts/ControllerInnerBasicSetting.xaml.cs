/*
 * Code-behind for a controller settings tab that only loads its XAML layout and holds no logic.
 */
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// ControllerInnerBasicSetting.xaml の相互作用ロジック
    /// コントローラ基本設定タブ(LITE 構成)
    /// </summary>
    public partial class ControllerInnerBasicSetting : Grid
    {
        public ControllerInnerBasicSetting()
        {
            InitializeComponent();
        }
    }
}
