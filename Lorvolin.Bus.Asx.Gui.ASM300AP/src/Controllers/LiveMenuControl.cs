using System;
using System.Windows;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Flyouts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
	public class LiveMenuControl
	{
		public LiveMenuControl(MasterWindow masterWindow, MenuFlyoutWindow menuFlyout)
		{
			_masterWindow = masterWindow;
			_menuFlyout = menuFlyout;
		}

		public void Init()
		{
			this._menuFlyout.LiveViewSettingFlyout.MenuPanel.CheckChanged += this.MenuPanel_CheckChanged;
			// Setting IsChecked after subscribing lets the stored setting drive the same handler
			// if the switch raises CheckChanged.
			this._menuFlyout.LiveViewSettingFlyout.MenuPanel.IsChecked = RegistryAssistant.Instance.OpeData.LiveFormMenuPanelVisible;
		}
		// (void) Call this function at the start of Live 1-chanel operation.
		public void SetMenuPanelState1()
		{
			this.menuDisplayInit(RegistryAssistant.Instance.Live1Data, this._masterWindow.Live1TabItem);
		}

		// (void) Call this function at the start of Live 2-chanel operation.
		public void SetMenuPanelState2()
		{
			this.menuDisplayInit(RegistryAssistant.Instance.Live2Data, this._masterWindow.Live2TabItem);
		}

		// (void) Call this function at the start of Live 3-chanel operation.
		public void SetMenuPanelState3()
		{
			this.menuDisplayInit(RegistryAssistant.Instance.Live3Data, this._masterWindow.Live3TabItem);
		}

		// (void) Call this function at the start of Live 4-chanel operation.
		public void SetMenuPanelState4()
		{
			this.menuDisplayInit(RegistryAssistant.Instance.Live4Data, this._masterWindow.Live4TabItem);
		}

		// (void) Call this function when a menu checkbox is checked or unchecked.
		public void MenuPanel_CheckChanged(bool isChecked)
		{
			this.menuHideIndication(RegistryAssistant.Instance.Live1Data, this._masterWindow.Live1TabItem, isChecked);
			this.menuHideIndication(RegistryAssistant.Instance.Live2Data, this._masterWindow.Live2TabItem, isChecked);
			this.menuHideIndication(RegistryAssistant.Instance.Live3Data, this._masterWindow.Live3TabItem, isChecked);
			this.menuHideIndication(RegistryAssistant.Instance.Live4Data, this._masterWindow.Live4TabItem, isChecked);
			// Saved after the four tab updates, because menuHideIndication compares against the
			// old stored value and would skip every tab if this ran first.
			RegistryAssistant.Instance.OpeData.LiveFormMenuPanelVisible = isChecked;
		}

		// (void) Function to initialize whether or not to display the menu.
		private void menuDisplayInit(RegistryAssistant.LiveMaintenanceData reg, LiveTabItem tab)
		{
			if (reg == null || tab == null)
			{
				return;
			}
			if (RegistryAssistant.Instance.OpeData.LiveFormMenuPanelVisible)
			{
				// With the menu shown, the separator bar also needs PanelBarFlag; with the switch
				// off it is always collapsed.
				tab.LiveTabItemContent.MenuSepalator.Visibility = ((RegistryAssistant.Instance.PanelBarFlag) ? Visibility.Visible : Visibility.Collapsed);
			}
			else
			{
				tab.LiveTabItemContent.MenuSepalator.Visibility = Visibility.Collapsed;
			}
			// When the menu switch is off the panel state is forced to false, whatever the view
			// stored; the view's own flag is used only when the switch is on.
			bool panelState = RegistryAssistant.Instance.OpeData.LiveFormMenuPanelVisible ? reg.LiveCtrlPanelCloseFlag : false;
			tab.LiveTabItemContent.SetMenuPanelState(panelState, true);
		}

		// (void) Function to hide or display the menu.
		public void menuHideIndication(RegistryAssistant.LiveMaintenanceData reg, LiveTabItem tab, bool isChecked)
		{
			if (reg == null)
			{
				return;
			}
			// Skips the tab when the switch state has not changed; this relies on the stored
			// setting being written only after all four tabs are updated.
			if (isChecked == RegistryAssistant.Instance.OpeData.LiveFormMenuPanelVisible)
			{
				return;
			}
			try
			{
				// When unchecked the panel state is false; when checked it is restored from the
				// view's stored flag.
				bool liveCTRLPanelCloseFlag = isChecked;
				if (tab != null)
				{
					if (isChecked)
					{
						liveCTRLPanelCloseFlag = reg.LiveCtrlPanelCloseFlag;
					}
					this.separatorHideIndication(tab.LiveTabItemContent.MenuSepalator, isChecked);
					// The panel state is applied later through the window dispatcher, while the
					// separator changes at once.
					this._masterWindow.Dispatcher.BeginInvoke(new Action(delegate
					{
						tab.LiveTabItemContent.SetMenuPanelState(liveCTRLPanelCloseFlag, true);
					}), new object[0]);
				}
			}
			catch (Exception)
			{
			}
		}

		// (void) Function to hide or display separator bars.
		private void separatorHideIndication(VerticalBar sep, bool isChecked)
		{
			if (sep == null)
			{
				return;
			}
			if (isChecked)
			{
				// When checked but PanelBarFlag is false, the separator is left as it is rather
				// than collapsed.
				if (RegistryAssistant.Instance.PanelBarFlag)
				{
					sep.Visibility = Visibility.Visible;
					return;
				}
			}
			else
			{
				sep.Visibility = Visibility.Collapsed;
			}
		}

		private void MenuPanel_CheckChanged(object sender, RoutedEventArgs e)
		{
			SwitchButton tb = sender as SwitchButton;
			MenuPanel_CheckChanged(tb.IsChecked);
		}

		private MasterWindow _masterWindow;

		private MenuFlyoutWindow _menuFlyout;
	}
}
