/*
 * Loads the controller setting layout and binds it to a new view model, created for each instance,
 * whose dialog service is built around the application's current main window.
 */
using Lorvolin.Bus.Asx.FW.WPFUtilities.Services;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// ControllerInnerASM300BasicSetting.xaml の相互作用ロジック
    /// コントローラ基本設定(接続モード、IPアドレス、接続キー)
    /// </summary>
    public partial class ControllerInnerASM300BasicSetting : Grid
    {
        public ControllerInnerASM300BasicSetting()
        {
            InitializeComponent();
            // Application.Current.MainWindow is read at construction, so this panel has to be
            // created after the main window exists.
            DataContext = new ControllerInnerASM300BasicSettingViewModel(new DialogService(Application.Current.MainWindow));
        }
    }
}
