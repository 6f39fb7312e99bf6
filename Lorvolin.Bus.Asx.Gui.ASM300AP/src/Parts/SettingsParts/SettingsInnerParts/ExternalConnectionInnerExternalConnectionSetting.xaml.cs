/*
 * Hosts the external connection settings view and binds it to a new view model, which is given a
 * dialog service tied to the application's main window.
 */
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.Asx.FW.WPFUtilities.Services;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
	/// <summary>
	/// ExternalConnectionInnerExternalConnectionSetting.xaml の相互作用ロジック
	/// </summary>
	public partial class ExternalConnectionInnerExternalConnectionSetting : UserControl
	{
		public ExternalConnectionInnerExternalConnectionSetting()
		{
			InitializeComponent();

			DataContext = new ExternalConnectionInnerExternalConnectionSettingViewModel(new DialogService(Application.Current.MainWindow));
		}
	}
}
