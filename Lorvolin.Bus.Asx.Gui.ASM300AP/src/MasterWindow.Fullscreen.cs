/*
 * Switches the main window between a borderless fullscreen layout and its normal layout, doing the
 * work on the WPF dispatcher. BeginChangeFullscreenMode raises _isFullScreenRunning and queues
 * ChangeFullscreenMode. That method either strips the window chrome and collapses the operation
 * tab's panels, or queues RestoreFromFullscreenMode to bring them back. Handler actions passed in
 * by the caller are queued at chosen dispatcher priorities, so each runs after the steps queued
 * ahead of it. _prevWindowState, saved on entry, decides the state restored on exit.
 * ApplyFullscreenWindow and ApplyMaximized do similar switching against a given screen rectangle
 * and close a DummyWindow at the end.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using static Lorvolin.Bus.Asx.FW.Common.ConstantManager;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
	public partial class MasterWindow : MetroWindow, System.Windows.Forms.IWin32Window, IComponentConnector
	{
		/// <summary>
		/// Gives the window handle's normal rectangle the target area before any layout runs. On
		/// ASM300 it then collapses the operation tab's bars and panels and sets the live view's
		/// context menu to FULLSCREEN. A null dummy is skipped.
		/// </summary>
		private async void ApplyFullscreenWindow(OperationTabItem opeTab, System.Drawing.Rectangle area, DummyWindow dummy, Action fullscreenLayoutHandler, Action windowStateHandler)
		{
			WindowInfo.SetNormalWindowRectangle(Handle, area);
			if (opeTab != null && ConstantManager.Lineup == SYSTEM_LINEUP.ASM300)
			{
				opeTab.OperationTabItemContent.TopToolBarTray.Visibility = Visibility.Collapsed;
				opeTab.OperationTabItemContent.ToolBarListBox.Visibility = Visibility.Collapsed;
				opeTab.OperationTabItemContent.ControlPanelArea.Visibility = Visibility.Collapsed;
				opeTab.OperationTabItemContent.SetMenuPanelState(false, true);
				opeTab.OperationTabItemContent.SetControlPanelState(false);
				opeTab.OperationTabItemContent.MenuSepalator.Visibility = Visibility.Collapsed;
				opeTab.OperationTabItemContent.ControlSepalator.Visibility = Visibility.Collapsed;
				opeTab.OperationTabItemContent.StatusGrid.Visibility = Visibility.Collapsed;
				opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.SetContextMenuNty(SvSetContextMenuNtyData.ContextMenuType.FULLSCREEN);
			}
			// Awaiting each queued operation means windowStateHandler is not queued until
			// fullscreenLayoutHandler has run at Render priority.
			await Dispatcher.BeginInvoke(fullscreenLayoutHandler, DispatcherPriority.Render);
			await Dispatcher.BeginInvoke(windowStateHandler, DispatcherPriority.SystemIdle);
			dummy?.ForcedClose();
		}

		/// <summary>
		/// Setting Normal before _prevWindowState makes a Maximized value a real change of the
		/// dependency property, so the window maximizes again instead of keeping its current state.
		/// </summary>
		private void ApplyMaximizedToNormalWindow(double tempLeft, double tempTop, double tempWidth, double tempHeight)
		{
			base.ResizeMode = DEFAULT_RESIZE_MODE;
			base.WindowStyle = DEFAULT_WINDOW_STYLE;
			base.WindowState = WindowState.Normal;
			base.WindowState = _prevWindowState;
			if (_prevWindowState == WindowState.Maximized)
			{
				// The double bounds are truncated by the casts, so a left of 100.7 becomes 100.
				WindowInfo.SetNormalWindowRectangle(Handle, new System.Drawing.Rectangle((int)tempLeft, (int)tempTop, (int)tempWidth, (int)tempHeight));
			}
		}

		/// <summary>
		/// Leaves fullscreen onto the given area. It restores the operation tab's panels, title bar
		/// and tab header, then reruns the display sequence if its timer was running. The dummy
		/// window is closed without a null check, so callers pass a live one.
		/// </summary>
		private async void ApplyMaximized(OperationTabItem opeTab, System.Drawing.Rectangle area, double tempLeft, double tempTop, double tempWidth, double tempHeight, DummyWindow dummy, Action windowStateHandler)
		{
			if (_prevWindowState == WindowState.Maximized)
			{
				WindowInfo.SetNormalWindowRectangle(Handle, area);
			}
			if (opeTab != null && ConstantManager.Lineup == SYSTEM_LINEUP.ASM300)
			{
				// SD playback maps to Search and every other play state maps to Stop.
				opeTab.OperationTabItemContent.commonControl.SetDisplaySdPlayMode((opeTab.OperationTabItemContent._commonData.PlayState == LiveMonitorIP.FromMain.ImageAreaUC.PlayStateType.Sd_Playback) ? SdSearchStatus.Search : SdSearchStatus.Stop);
				opeTab.OperationTabItemContent.ToolBarListBox.Visibility = Visibility.Visible;
				opeTab.OperationTabItemContent.ControlPanelArea.Visibility = Visibility.Visible;
				opeTab.OperationTabItemContent.StatusGrid.Visibility = Visibility.Visible;
				opeTab.OperationTabItemContent.userLevelResourceControl.ExpandtlpControl(resOpen: true);
				opeTab.OperationTabItemContent.userLevelResourceControl.SetGuiSetting();
			}
			base.IgnoreTaskbarOnMaximize = false;
			// The style and state reset is awaited at Loaded priority, so the title bar height
			// below is computed after the window has left the borderless maximized state.
			await Dispatcher.BeginInvoke(new Action(() => ApplyMaximizedToNormalWindow(tempLeft, tempTop, tempWidth, tempHeight)), DispatcherPriority.Loaded);
			AsmWindowViewModel optViewModel = base.DataContext as AsmWindowViewModel;
			// The caption height is scaled by the view model's horizontal scale and rounded, so a
			// caption of 30 at ScaleX 1.5 gives 45.
			base.TitlebarHeight = (int)Math.Round(CAPTION_HEIGHT * optViewModel.ScaleX);
			// Undoes the negative top margin that hid the tab headers in fullscreen.
			Tab_Dragablez.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
			Tab_Dragablez.IsTabStop = true;
			MenuButtonArea.IsEnabled = true;
			if (opeTab != null)
			{
				if (ConstantManager.Lineup == SYSTEM_LINEUP.ASM300)
				{
					opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.SetContextMenuNty(SvSetContextMenuNtyData.ContextMenuType.OPE);
					// The operation tab gets the OPE menu while every live tab gets LIVE.
					foreach (object item in Tab_Dragablez.Items)
					{
						if (item is LiveTabItem)
						{
							(item as LiveTabItem).LiveTabItemContent.LiveIPAssist?.WcfCtl?.SetContextMenuNty(SvSetContextMenuNtyData.ContextMenuType.LIVE);
						}
					}
				}
				if (ConstantManager.Lineup == SYSTEM_LINEUP.ASM290)
				{
					// On ASM290 the notice goes through the OpeItem property, not the opeTab
					// argument.
					OpeItem.OperationTabItemContent.LiveIPAssist?.WcfCtl?.FullScreenNty(0);
				}
				// A running sequence is restarted from its first group. Audio is stopped first
				// only when the SequenceAudioStop setting equals 1.
				if (opeTab.OperationTabItemContent.displayControl.SequenceTimer != null && opeTab.OperationTabItemContent.displayControl.SequenceTimer.IsEnabled)
				{
					if (1 == ConstantManager.Instance.GetAsInt("SequenceAudioStop"))
					{
						opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.AudioStopNty(SvAudioStopNtyData.AudioStatus.OFF);
					}
					opeTab.OperationTabItemContent.displayControl.FullScreenFormHide();
					opeTab.OperationTabItemContent.displayControl.SequenceTimer.Stop();
					opeTab.OperationTabItemContent.displayControl.SequenceTimer.FirstSequenceStart = true;
					opeTab.OperationTabItemContent.displayControl.SequenceTimer.ShowNextGroup(speedUp: false);
				}
			}
			// Queued at SystemIdle, after all of the restore work above has been done.
			await Dispatcher.BeginInvoke(windowStateHandler, DispatcherPriority.SystemIdle);
			dummy.ForcedClose();
		}

		/// <summary>
		/// The flag is raised synchronously, so a switch reads as in progress before the dispatcher
		/// has run it.
		/// </summary>
		private void BeginChangeFullscreenMode(OperationTabItem opeTab, bool mode, CallControls callControl, MethodBase mb, Action fullscreenLayoutHandler, Action normalWindowHandler)
		{
			_isFullScreenRunning = true;
			Dispatcher.BeginInvoke(new Action(() => ChangeFullscreenMode(opeTab, mode, callControl, mb, fullscreenLayoutHandler, normalWindowHandler)));
		}

		/// <summary>
		/// A mode of true enters fullscreen. False queues the restore. Any exception is logged
		/// under the caller's type and method name taken from mb, not rethrown.
		/// </summary>
		private void ChangeFullscreenMode(OperationTabItem opeTab, bool mode, CallControls callControl, MethodBase mb, Action fullscreenLayoutHandler, Action normalWindowHandler)
		{
			try
			{
				// The dependency property, the field and the common data flag are set together so
				// bindings and the operation tab see the same mode.
				SetValue(IsFullscreenModeProperty, mode);
				_isFullscreenMode = mode;
				opeItem.OperationTabItemContent._commonData._flgFullScreenForm = _isFullscreenMode;
				if (_isFullscreenMode)
				{
					base.IgnoreTaskbarOnMaximize = true;
					// The state is saved before it changes, and a maximized window drops to Normal
					// first, so the Maximized set after the style change takes effect with no
					// border or caption.
					_prevWindowState = base.WindowState;
					if (base.WindowState == WindowState.Maximized)
					{
						base.WindowState = WindowState.Normal;
					}
					base.ResizeMode = ResizeMode.NoResize;
					base.WindowStyle = WindowStyle.None;
					base.WindowState = WindowState.Maximized;
					base.TitlebarHeight = 0;
					// Shifts the tab control up by the header height plus 2, so with a 30-unit
					// header the margin is -32 and the headers sit off screen.
					Tab_Dragablez.Margin = new Thickness(0.0, -1.0 * (TAB_HEADER_HEIGHT + 2.0), 0.0, 0.0);
					Tab_Dragablez.IsTabStop = false;
					MenuButtonArea.IsEnabled = false;
					if (opeTab != null && ConstantManager.Lineup == SYSTEM_LINEUP.ASM300)
					{
						opeTab.OperationTabItemContent.TopToolBarTray.Visibility = Visibility.Collapsed;
						opeTab.OperationTabItemContent.ToolBarListBox.Visibility = Visibility.Collapsed;
						opeTab.OperationTabItemContent.ControlPanelArea.Visibility = Visibility.Collapsed;
						opeTab.OperationTabItemContent.SetMenuPanelState(false, true);
						opeTab.OperationTabItemContent.SetControlPanelState(false);
						opeTab.OperationTabItemContent.MenuSepalator.Visibility = Visibility.Collapsed;
						opeTab.OperationTabItemContent.ControlSepalator.Visibility = Visibility.Collapsed;
						opeTab.OperationTabItemContent.StatusGrid.Visibility = Visibility.Collapsed;
						opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.SetContextMenuNty(SvSetContextMenuNtyData.ContextMenuType.FULLSCREEN);
					}
					// Not awaited: the flag is cleared right after queuing, before the layout
					// handler has run.
					Dispatcher.BeginInvoke(fullscreenLayoutHandler, DispatcherPriority.SystemIdle);
					_isFullScreenRunning = false;
					opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.FULLSCREEN, "");
				}
				else
				{
					// Queued at Loaded priority, so the restore runs after pending layout and data
					// binding work.
					Dispatcher.BeginInvoke(new Action(() => RestoreFromFullscreenMode(opeTab, callControl, normalWindowHandler)), DispatcherPriority.Loaded);
				}
			}
			catch (Exception ex)
			{
				APLog.PrintEx(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.Error, "非同期の例外発生 ex = " + ex.ToString());
			}
		}

		/// <summary>
		/// Mirrors the second half of ApplyMaximized without setting a window rectangle.
		/// normalWindowHandler is awaited before the title bar and panels are restored.
		/// </summary>
		private async void RestoreFromFullscreenMode(OperationTabItem opeTab, CallControls callControl, Action normalWindowHandler)
		{
			base.IgnoreTaskbarOnMaximize = false;
			await Dispatcher.BeginInvoke(normalWindowHandler, DispatcherPriority.Loaded);
			AsmWindowViewModel optViewModel = base.DataContext as AsmWindowViewModel;
			base.TitlebarHeight = (int)Math.Round(CAPTION_HEIGHT * optViewModel.ScaleX);
			Tab_Dragablez.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
			Tab_Dragablez.IsTabStop = true;
			MenuButtonArea.IsEnabled = true;
			if (opeTab != null)
			{
				if (ConstantManager.Lineup == SYSTEM_LINEUP.ASM300)
				{
					opeTab.OperationTabItemContent.commonControl.SetDisplaySdPlayMode((opeTab.OperationTabItemContent._commonData.PlayState == LiveMonitorIP.FromMain.ImageAreaUC.PlayStateType.Sd_Playback) ? SdSearchStatus.Search : SdSearchStatus.Stop);
					opeTab.OperationTabItemContent.ToolBarListBox.Visibility = Visibility.Visible;
					opeTab.OperationTabItemContent.ControlPanelArea.Visibility = Visibility.Visible;
					opeTab.OperationTabItemContent.StatusGrid.Visibility = Visibility.Visible;
					opeTab.OperationTabItemContent.userLevelResourceControl.ExpandtlpControl(resOpen: true);
					opeTab.OperationTabItemContent.userLevelResourceControl.SetGuiSetting();
				}
				if (ConstantManager.Lineup == SYSTEM_LINEUP.ASM300)
				{
					opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.SetContextMenuNty(SvSetContextMenuNtyData.ContextMenuType.OPE);
					foreach (object item in Tab_Dragablez.Items)
					{
						if (item is LiveTabItem)
						{
							(item as LiveTabItem).LiveTabItemContent.LiveIPAssist?.WcfCtl?.SetContextMenuNty(SvSetContextMenuNtyData.ContextMenuType.LIVE);
						}
					}
				}
				if (ConstantManager.Lineup == SYSTEM_LINEUP.ASM290)
				{
					OpeItem.OperationTabItemContent.LiveIPAssist?.WcfCtl?.FullScreenNty(0);
				}
				if (opeTab.OperationTabItemContent.displayControl.SequenceTimer != null && opeTab.OperationTabItemContent.displayControl.SequenceTimer.IsEnabled)
				{
					if (1 == ConstantManager.Instance.GetAsInt("SequenceAudioStop"))
					{
						opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.AudioStopNty(SvAudioStopNtyData.AudioStatus.OFF);
					}
					opeTab.OperationTabItemContent.displayControl.FullScreenFormHide();
					opeTab.OperationTabItemContent.displayControl.SequenceTimer.Stop();
					opeTab.OperationTabItemContent.displayControl.SequenceTimer.FirstSequenceStart = true;
					opeTab.OperationTabItemContent.displayControl.SequenceTimer.ShowNextGroup(speedUp: false);
				}
			}
			// Cleared only after every restore step here has been queued or done, unlike the entry
			// path.
			_isFullScreenRunning = false;
			opeTab?.OperationTabItemContent.LiveIPAssist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.FULLSCREEN, "");
			// Any call control other than None is released through the operation tab's WCF link
			// once the window is back.
			if (callControl != CallControls.None)
			{
				OpeItem.OperationTabItemContent.LiveIPAssist?.WcfCtl?.EndExclusionCtlNty(callControl);
			}
		}

		/// <summary>
		/// async void, so the dialog is hidden without the caller waiting for it.
		/// </summary>
		private async void HideAutoLoginDialog(AsmAutoLoginDialog autoLogin)
		{
			await DialogManager.HideMetroDialogAsync(this, autoLogin, null);
		}
	}
}
