/*
 * Code-behind for a settings grid whose layout and bindings come wholly from XAML; constructing it
 * only runs InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts
{
    /// <summary>
    /// DeviceMngExDeviceSetting.xaml の相互作用ロジック
    /// デバイス管理の外部機器設定(外部機器の基本設定を表示する)
    /// </summary>
    public partial class DeviceMngExDeviceSetting : Grid
    {
        public DeviceMngExDeviceSetting(Window window)
        {
            InitializeComponent();
        }
    }
}
