/*
 * Builds the plugin registration grid and collapses the resource tab when AddOnManager reports no
 * plugin names, so no empty tab is shown.
 */
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts
{
    public partial class PluginRegisterPart : Grid
    {
        public PluginRegisterPart()
        {
            this.InitializeComponent();

            // プラグイン名が無い場合は、リソースタブを非表示にする
            if (AddOnManager.Instance.Name.Count == 0)
            {
                this.ResourceTab.Visibility = Visibility.Collapsed;
            }
        }
    }
}
