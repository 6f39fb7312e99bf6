/*
 * Configures the operation tab's toolbar, its recording panel tabs and its timeline, and restores
 * which group or sequence a monitor tab shows at startup. InitializeToolbar removes toolbar
 * buttons for options that are not licensed, rebuilds the POS list and area editor controls, and
 * appends one button per qualifying add-on plugin, checking that plugin's per-user registry start
 * time as it does so. SetHddPanel decides which of the SD, HDD or timeline tab items is shown.
 * InitializeTimeLine hooks timeline events to _commonControl and _hddControl, so both must already
 * exist when it runs. HSBCStartMonitor and SetStartMonitor read saved start state from the
 * registry or the database and replay it through the same click handlers a user would trigger,
 * finding the tree node with GetGroupTreeViewItem or GetSequenceTreeViewItem.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using static Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel;
using OperationDataModel = Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using SettingDataModel = Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Lorvolin.Bus.Asx.FW.Account;
using System.Collections.Generic;
using System.Windows.Markup;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
	public partial class OperationContent : Border, IDisposable, IComponentConnector
	{
		/// <summary>
		/// Buttons removed from ToolBarListBox stay removed for this instance, and only plugin
		/// buttons are ever added back. When clear is false, FaceMonitorDataSetup and
		/// ReturnMainForm are skipped, so the toolbar can be refreshed without resetting the view.
		/// A type of Pos forces the POS control to be rebuilt even if one already exists.
		/// </summary>
		private void InitializeToolbar(OperationContent.TabNameType tabName, SettingsType type, bool clear = true)
		{
			// Tabs other than OPE lose all nine option buttons and return here, so the POS, area
			// editor and plugin steps below never run for them.
			if (tabName != OperationContent.TabNameType.OPE)
			{
				this.ToolBarListBox.Items.Remove(this.ToolbarCropping05);
				this.ToolBarListBox.Items.Remove(this.ToolbarCropping01);
				this.ToolBarListBox.Items.Remove(this.ToolbarDecorder);
				this.ToolBarListBox.Items.Remove(this.ToolbarFaceMonitor);
				this.ToolBarListBox.Items.Remove(this.ToolbarHeatmapButton);
				this.ToolBarListBox.Items.Remove(this.ToolbarHome);
				this.ToolBarListBox.Items.Remove(this.ToolbarPos);
				this.ToolBarListBox.Items.Remove(this.ToolbarReporting);
				this.ToolBarListBox.Items.Remove(this.ToolbarVisibilityEnhancement);
				return;
			}
			// Each option check below removes the matching button when that OptionFunction is
			// missing from ConstantManager.OptionList.
			if (!ConstantManager.OptionList.Contains(OptionFunction.DigitalZoom))
			{
				this.ToolBarListBox.Items.Remove(this.ToolbarDecorder);
			}
			if (!ConstantManager.OptionList.Contains(OptionFunction.VisibilityEnhancement))
			{
				this.ToolBarListBox.Items.Remove(this.ToolbarVisibilityEnhancement);
			}
			if (!ConstantManager.OptionList.Contains(OptionFunction.FaceMonitor))
			{
				this.ToolBarListBox.Items.Remove(this.ToolbarFaceMonitor);
			}
			else
			{
				// The face monitor start setting is stored before any data setup, and it is stored
				// even when clear is false.
				this._fmWinPrevTab = RegistryAssistant.Instance.FSMonitorStarter;
				if (clear)
				{
					this.FaceMonitorDataSetup();
				}
			}
			if (!ConstantManager.OptionList.Contains(OptionFunction.POS))
			{
				this.ToolBarListBox.Items.Remove(this.ToolbarPos);
				// The Home button goes together with the POS button, because Home_Click is the
				// handler that leaves the POS view.
				this.ToolBarListBox.Items.Remove(this.ToolbarHome);
			}
			else
			{
				Collection<OperationDataModel.EquipmentModel> collection = null;
				bool flag = false;
				// The equipment list is scanned only when the call returns 0. On any other result
				// the existing POS control and grid are left as they are.
				if (ASDBRemoteObjectWrapper.GetEquipmentList(ref collection) == 0)
				{
					foreach (OperationDataModel.EquipmentModel equipmentModel in collection)
					{
						// Only the first equipment of type 6 is used, because of the break below.
						// An existing control is rebuilt only when the call comes from the Pos
						// settings type.
						if (equipmentModel.EquipmentType == 6)
						{
							if (this._posControl == null || type == SettingsType.Pos)
							{
								// While the POS view is showing, Home_Click is called to leave it
								// before the control is replaced. _changePosSetting is true only
								// for the length of that call.
								if (this._isPosVisible)
								{
									this._changePosSetting = true;
									this.Home_Click(null, null);
									this._changePosSetting = false;
								}
								// The new control gets PlayStarted and Home_Click as callbacks,
								// and then receives the shared-memory mutex and name from
								// AsmMutex.
								this._posControl = new PosListControl(equipmentModel, new PosListControl.DelegatePlayStarted(this.PlayStarted), new RoutedEventHandler(this.Home_Click));
								this._posControl.SetImageInformationBar(RegistryAssistant.Instance.OpeData.InformationBar);
								this._posControl.ShareMemMutex = AsmMutex.Mutex;
								this._posControl.ShareMemName = AsmMutex.MemName;
								// The grid is cleared before the add, so PosGrid never holds more
								// than one POS control.
								this.PosGrid.Children.Clear();
								this.PosGrid.Children.Add(this._posControl);
							}
							flag = true;
							break;
						}
					}
					// No equipment of type 6 was found, so the code leaves the POS view if it is
					// open and then drops the control and empties the grid.
					if (!flag)
					{
						if (this._isPosVisible)
						{
							this._changePosSetting = true;
							this.Home_Click(null, null);
							this._changePosSetting = false;
						}
						this._posControl = null;
						this.PosGrid.Children.Clear();
					}
				}
				// This runs even when the equipment lookup failed, but only if clear is set and
				// the POS view is not open.
				if (clear && !this._isPosVisible)
				{
					this.ReturnMainForm();
				}
			}
			// Only a logged-on user whose AdminFlag is 1 gets the area editor.
			if (ConstantManager.OptionList.Contains(OptionFunction.OriginalArea))
			{
				OperationDataModel.UserDataModel userDataModel = null;
				ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userDataModel);
				// The editor is set up only when GetUserInfo filled userDataModel.
				if (userDataModel != null && userDataModel.AdminFlag == 1)
				{
					Size mainAsmWindowSize = RegistryAssistant.Instance.OpeData.MainFormWindowSize;
					// The editor is sized from the main window size saved in the registry, cast to
					// int. The remaining numeric arguments are fixed.
					this._pcMorRectEditControl = new MORDisplayPart(new MORDisplayPart.ButtonSet_Click_Delegate(this.ReturnMainFormFromPcMorRectEditForm), (int)mainAsmWindowSize.Width, (int)mainAsmWindowSize.Height, 317, 134, 640, 480, 104, false);
					// The old editor is cleared first, so each call replaces the previous control
					// instead of stacking another one.
					if (this.MORGrid.Children.Count > 0)
					{
						this.MORGrid.Children.Clear();
					}
					this.MORGrid.Children.Add(this._pcMorRectEditControl);
				}
			}
			// The Reporting button stays if any one of three things holds: the Reporting option,
			// the ArchiverBackup option, or the constant "Reporting" equal to 1.
			if (!ConstantManager.OptionList.Contains(OptionFunction.Reporting) && !ConstantManager.OptionList.Contains(OptionFunction.ArchiverBackup) && ConstantManager.Instance.GetAsInt("Reporting") != 1)
			{
				this.ToolBarListBox.Items.Remove(this.ToolbarReporting);
			}
			if (!ConstantManager.OptionList.Contains(OptionFunction.Heatmap))
			{
				this.ToolBarListBox.Items.Remove(this.ToolbarHeatmapButton);
			}
			if (AddOnManager.IsAvailablePluginFunction())
			{
				for (int i = 0; i < AddOnManager.Instance.Name.Count; i++)
				{
					// Sub-plugins never get their own button. Plugins from vendor "SOLVETEC" get
					// one only if listed in ConstantManager.PluginList; plugins from other vendors
					// always qualify.
					if (!AddOnManager.Instance.isSubPlugin(AddOnManager.Instance.Name[i]) && (!(AddOnManager.Instance.GetVendor(AddOnManager.Instance.Name[i]) == "SOLVETEC") || ConstantManager.PluginList.Contains(AddOnManager.Instance.Name[i])))
					{
						// Matching on button Name against the plugin name keeps repeated calls
						// from adding the same plugin button twice.
						bool flag2 = false;
						foreach (object obj in this.ToolBarListBox.Items)
						{
							// The cast assumes every toolbar item is a Button, including the fixed
							// buttons.
							Button button = (Button)obj;
							if (button.Name == AddOnManager.Instance.Name[i])
							{
								flag2 = true;
							}
						}
						if (!flag2)
						{
							Button button2 = new Button();
							button2.Width = 50.0;
							button2.Height = 40.0;
							Path path = new Path();
							// The icon comes from the plugin's path markup. Index i is used across
							// Name, PathData and DisplayName, so those lists must stay aligned.
							path.Data = Geometry.Parse(AddOnManager.Instance.PathData[i]);
							button2.Content = path;
							button2.Name = AddOnManager.Instance.Name[i];
							button2.ToolTip = AddOnManager.Instance.DisplayName[i] + MainAPResource.PLUGINMONITOR_TAB;
							// The click goes through ButtonDynamicEvent, which finds the plugin
							// again from the button's Name.
							button2.Click += delegate (object sender, RoutedEventArgs e)
							{
								this.ButtonDynamicEvent(sender);
							};
							this.ToolBarListBox.Items.Add(button2);
							// The plugin name must split on '_' into exactly two parts, which are
							// passed as the two keys to RegistryPlugin. For example "ab_cd" gives
							// "ab" and "cd". "abcd" and "a_b_c" only log a warning, and their
							// button is still added.
							string[] array = AddOnManager.Instance.Name[i].Split(new char[]
							{
								'_'
							});
							if (array.Length == 2)
							{
								string currentUserStartDate = RegistryPlugin.GetCurrentUserStartDate(array[0], array[1]);
								string text = null;
								Dictionary<string, string> plugin = new Dictionary<string, string>();
								// The dictionary is keyed by full plugin name. text stays null
								// when the plugin has no entry.
								RegistryRemoteObjectWrapper.GetPluginRegistry(out plugin);
								if (plugin.ContainsKey(AddOnManager.Instance.Name[i]))
								{
									text = plugin[AddOnManager.Instance.Name[i]];
								}
								// Per-user plugin info is reinitialized and its start date reset
								// in three cases: no start date yet, no stored value in the plugin
								// registry, or a start date that sorts before that stored value.
								// In all other cases the code only logs.
								if (currentUserStartDate == null)
								{
									APLog.Print("MainForm", APLog.LogLevel.Warn, "InitializeToolbar() プラグインレジストリ初期化  初めて起動  name=" + AddOnManager.Instance.Name[i]);
									RegistryPlugin.InitCurrentUserPluginInfo(array[0], array[1]);
									RegistryPlugin.SetCurrentUserStartDate(array[0], array[1]);
								}
								else if (text == null)
								{
									APLog.Print("MainForm", APLog.LogLevel.Warn, "InitializeToolbar() プラグインレジストリ初期化  インストール時刻無し  name=" + AddOnManager.Instance.Name[i]);
									RegistryPlugin.InitCurrentUserPluginInfo(array[0], array[1]);
									RegistryPlugin.SetCurrentUserStartDate(array[0], array[1]);
								}
								else if (0 > currentUserStartDate.CompareTo(text))
								{
									APLog.Print("MainForm", APLog.LogLevel.Warn, "InitializeToolbar() プラグインレジストリ初期化  開始時刻がインストール時刻よりも古い  name=" + AddOnManager.Instance.Name[i]);
									RegistryPlugin.InitCurrentUserPluginInfo(array[0], array[1]);
									RegistryPlugin.SetCurrentUserStartDate(array[0], array[1]);
								}
								else
								{
									APLog.Print("MainForm", APLog.LogLevel.Warn, "InitializeToolbar() プラグインレジストリ  問題なし  name=" + AddOnManager.Instance.Name[i]);
								}
							}
							else
							{
								APLog.Print("MainForm", APLog.LogLevel.Warn, "InitializeToolbar() ベンダー名またはプラグイン名が仕様通りでない name=" + AddOnManager.Instance.Name[i]);
							}
						}
					}
				}
			}
			// The Tag is cleared once the toolbar has more than 12 items. With 12 or fewer items
			// the Tag is left as it was.
			if (this.ToolBarListBox.Items.Count > 12)
			{
				this.ToolBarListBox.Tag = null;
			}
		}

		/// <summary>
		/// Maps a plugin toolbar button back to its index in AddOnManager.Instance.Name and
		/// forwards the click to the main window. A name that is not in the list gives an index of
		/// -1, which is passed on unchanged.
		/// </summary>
		private void ButtonDynamicEvent(object sender)
		{
			MasterWindow masterWindow = (MasterWindow)Application.Current.MainWindow;
			Button button = sender as Button;
			int iconIndex = AddOnManager.Instance.Name.IndexOf(button.Name);
			masterWindow.IconButton_Click(sender, iconIndex);
		}

		/// <summary>
		/// Stores in MenuPanelGrid.Tag the height left after reserving 30 units per header. Tab
		/// group 0 counts the grid's children, and other tabs always reserve 4 headers.
		/// </summary>
		private void SetMenuPanelContentSize()
		{
			Window window = Window.GetWindow(this);
			if (window != null)
			{
				AsmWindowViewModel asmWindowViewModel = window.DataContext as AsmWindowViewModel;
				int num = (this._tabGrpId == 0) ? this.MenuPanelGrid.Children.Count : 4;
				// ScaleX cancels out of this formula. For example, with ActualHeight 400, ScaleX
				// 1.5 and 4 headers, (600 - 180) / 1.5 = 280, which equals 400 - 4 * 30.
				double num2 = (this.MenuPanelGrid.ActualHeight * asmWindowViewModel.ScaleX - num * 30 * asmWindowViewModel.ScaleX) / asmWindowViewModel.ScaleX;
				// A zero, negative or NaN result leaves the previous Tag unchanged.
				if (num2 > 0.0 && !double.IsNaN(num2))
				{
					this.MenuPanelGrid.Tag = num2;
				}
			}
		}

		/// <summary>
		/// The sd flag takes priority and shows only the SD tab. Otherwise the target tab is the
		/// timeline, unless isTimeline is false or HSMode is 1, in which case the HDD tab is the
		/// target and the other one is hidden. hdd then decides whether the target is shown or also
		/// hidden.
		/// </summary>
		private void SetHddPanel(bool isTimeline, bool sd, bool hdd)
		{
			int asInt = ConstantManager.Instance.GetAsInt("HSMode");
			if (sd)
			{
				// SD recording is initialized before its tab is shown.
				this.commonControl.InitializeSdRecord();
				this.ControlTimeLineTabItem.Visibility = Visibility.Hidden;
				this.ControlTimeLineTabItem.IsEnabled = false;
				this.ControlHddTabItem.Visibility = Visibility.Hidden;
				this.ControlHddTabItem.IsEnabled = false;
				this.ControlSdTabItem.Visibility = Visibility.Visible;
				this.ControlSdTabItem.IsEnabled = true;
				// Selection moves to the shown tab only when the camera tab is not selected, so a
				// user looking at cameras stays there.
				if (!this.ControlCameraTabItem.IsSelected)
				{
					this.ControlSdTabItem.IsSelected = true;
					return;
				}
			}
			else
			{
				TabItem tabItem = this.ControlTimeLineTabItem;
				TabItem tabItem2 = this.ControlHddTabItem;
				if (!isTimeline || asInt == 1)
				{
					// The HDD record list is scrolled to the bottom whenever the HDD tab is the
					// target, even if hdd later hides it.
					this.HddRecScroller.ScrollToBottom();
					tabItem = this.ControlHddTabItem;
					tabItem2 = this.ControlTimeLineTabItem;
				}
				tabItem2.Visibility = Visibility.Hidden;
				tabItem2.IsEnabled = false;
				this.ControlSdTabItem.Visibility = Visibility.Hidden;
				this.ControlSdTabItem.IsEnabled = false;
				if (hdd)
				{
					tabItem.Visibility = Visibility.Visible;
					tabItem.IsEnabled = true;
					if (!this.ControlCameraTabItem.IsSelected)
					{
						tabItem.IsSelected = true;
						return;
					}
				}
				else
				{
					tabItem.Visibility = Visibility.Hidden;
					tabItem.IsEnabled = false;
					// With neither recording tab available, the camera tab is selected so the
					// selection does not stay on a hidden tab.
					this.ControlCameraTabItem.IsSelected = true;
				}
			}
		}

		/// <summary>
		/// Creates the timeline data thread manager with four callbacks and the registry culture,
		/// then sets up the timeline's settings grid, seek bar, formats, tooltips and events.
		/// </summary>
		private void InitializeTimeLine()
		{
			this._tlDataGetThreadManager = new TimeLineDataThreadManager(new TimeLineDataThreadManager.DelegateTimeLineDataGetEvent(this.TimeLineThread_GetDataEvent), new TimeLineDataThreadManager.DelegateTimeLineDataInitEvent(this.TimeLineThread_InitDataEvent), new TimeLineDataThreadManager.DelegateTimeLineDataCompleteEvent(this.TimeLineThread_CompleteDataEvent), new TimeLineDataThreadManager.DelegateTimeLineErrorEvent(this.TimeLineThread_ErrorEvent), RegistryAssistant.Instance.Culture);
			// Setting grid 0 is shown when neither Reporting nor ArchiverBackup is licensed, and
			// grid 1 is shown otherwise. Exactly one of the two is visible.
			if (!ConstantManager.OptionList.Contains(OptionFunction.Reporting) && !ConstantManager.OptionList.Contains(OptionFunction.ArchiverBackup))
			{
				this.TimeLine.SetSettingGridVisible(0, true);
				this.TimeLine.SetSettingGridVisible(1, false);
			}
			else
			{
				this.TimeLine.SetSettingGridVisible(1, true);
				this.TimeLine.SetSettingGridVisible(0, false);
			}
			this.TimeLine.SetSeekBarVisible(false, true);
			this.TimeLine.ControlEnable_SeekBar(true);
			this.TimeLine.SetSeekBarColor(Colors.White);
			this.TimeLine.DateFormat = (int)RegistryAssistant.Instance.DateFormat;
			this.TimeLine.TimeFormat = RegistryAssistant.Instance.TimeNotation;
			this.TimeLine.RecordingEventMinimumSize = ConstantManager.Instance.GetAsInt("RecEventMinimumSize");
			this.TimeLine.SetToolTipText_Play(global::Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.TAB_OPE_0004_0007);
			this.TimeLine.SetToolTipText_RevPlay(global::Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.TAB_OPE_0004_0005);
			this.TimeLine.SetToolTipText_HighPlay(global::Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.TAB_OPE_0004_0009);
			this.TimeLine.SetToolTipText_RevHigh(global::Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.TAB_OPE_0004_0003);
			this.TimeLine.SetToolTipText_Skip(global::Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.TAB_OPE_0004_0011);
			this.TimeLine.SetToolTipText_RevSkip(global::Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.TAB_OPE_0004_0001);
			this.TimeLine.SetToolTipText_NextFrame(global::Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.TAB_OPE_0004_0010);
			this.TimeLine.SetToolTipText_PrevFrame(global::Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.TAB_OPE_0004_0004);
			this.TimeLine.SetToolTipText_TemporaryStop(global::Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.TAB_OPE_0004_0006);
			this.TimeLine.SetToolTipText_Stop(global::Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.TAB_OPE_0004_0008);
			this.TimeLine.SetToolTipText_PrevJump(global::Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.TAB_OPE_0004_0002);
			this.TimeLine.SetToolTipText_Jump(global::Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.TAB_OPE_0004_0012);
			this.TimeLine.SetToolTipText_SetupA(global::Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.TAB_OPE_0003_0008);
			this.TimeLine.SetToolTipText_SetupB(global::Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.TAB_OPE_0004_0016);
			this.TimeLine.SetToolTipText_RecStart(global::Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.OPERATION_CONTENT_RECSTART);
			this.TimeLine.SetToolTipText_RecStop(global::Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.OPERATION_CONTENT_RECSTOP);
			// These handlers are added with +=, so each call to this method adds another
			// subscription to every event.
			this.TimeLine.ControlRecStart += this._commonControl.picRecordingStart_MouseClick;
			this.TimeLine.ControlRecStop += this._commonControl.picRecordingStop_MouseClick;
			this.TimeLine.ControlSetupA += this.MicSetupButton_Click;
			this.TimeLine.ControlSetupB += this._hddControl.TimeLinePanel_SetupB_Click;
			this.TimeLine.ControlGoToUnknownRecEvent += this._hddControl.TimeLinePanel_GoToUnknownRecEvent;
			this.TimeLine.ControlDateChange += this._hddControl.TimeLinePanel_DateChange_Event;
			this.TimeLine.ControlSelectedCameraChange += this._hddControl.TimeLinePanel_SelectedCameraChange_Event;
			this.TimeLine.ControlTopLineChange += this._hddControl.TimeLinePanel_TopLineChange_Event;
			this.TimeLine.ControlOutputLog += this._hddControl.TimeLinePanel_WriteLog_Event;
		}

		/// <summary>
		/// Restores the startup view from registry state. Tab group 0 restores the operation tab's
		/// full screen state, play mode and camera label. Live tabs 1 to 4 select their saved group
		/// or sequence.
		/// </summary>
		private void HSBCStartMonitor()
		{
			int grpId = 0;
			int seqId = 0;
			switch (this._tabGrpId)
			{
			case 1:
				grpId = RegistryAssistant.Instance.Live1Data.HsLiveGroupNumber;
				seqId = RegistryAssistant.Instance.Live1Data.HsLiveSequenceNumber;
				break;
			case 2:
				grpId = RegistryAssistant.Instance.Live2Data.HsLiveGroupNumber;
				seqId = RegistryAssistant.Instance.Live2Data.HsLiveSequenceNumber;
				break;
			case 3:
				grpId = RegistryAssistant.Instance.Live3Data.HsLiveGroupNumber;
				seqId = RegistryAssistant.Instance.Live3Data.HsLiveSequenceNumber;
				break;
			case 4:
				grpId = RegistryAssistant.Instance.Live4Data.HsLiveGroupNumber;
				seqId = RegistryAssistant.Instance.Live4Data.HsLiveSequenceNumber;
				break;
			case 0:
			{
				MasterWindow masterWindow = (MasterWindow)Application.Current.MainWindow;
				// The shared data is read from the main window's operation tab, not from this
				// instance.
				OperationContentData commonData = masterWindow.OpeItem.OperationTabItemContent._commonData;
				if (RegistryAssistant.Instance.OpeData.HsOpeFullScreenState)
				{
					masterWindow.SetFullscreenMode(RegistryAssistant.Instance.OpeData.HsOpeFullScreenState, ConstantManager.CallControls.Standby);
				}
				// Play state 3 starts the saved sequence. Otherwise the camera is started first,
				// and only if that succeeds do states 1 and 2 jump to a date, passing false for 1
				// and true for 2.
				if (RegistryAssistant.Instance.OpeData.HsOpePlayState == 3)
				{
					commonData._startMonitorStatus = 1;
					commonData._startSequenceSeq = RegistryAssistant.Instance.OpeData.HsOpeSequenceNumber;
					this.StartMonitorSequence();
				}
				else if (this.StartMonitorCameraHsMode())
				{
					if (RegistryAssistant.Instance.OpeData.HsOpePlayState == 1)
					{
						this.StartGotoDateHsMode(false);
					}
					else if (RegistryAssistant.Instance.OpeData.HsOpePlayState == 2)
					{
						this.StartGotoDateHsMode(true);
					}
				}
				// The label shows the equipment name and camera name of the currently selected
				// area, separated by a space.
				masterWindow.OpeItem.OperationTabItemContent.RecorderAndCamNameTextBlock.Text = DisplayControl.GetEquipmentName(commonData._areaInfo[commonData._selectArea].imageInfo.equipmentID) + " " + DisplayControl.GetCameraName(commonData._areaInfo[commonData._selectArea].imageInfo.cameraID);
				break;
			}
			}
			// For tab group 0 both ids are still 0, so nothing below runs.
			if (this._tabGrpId == 1 || this._tabGrpId == 2 || this._tabGrpId == 3 || this._tabGrpId == 4)
			{
				// A positive group id wins. The sequence is tried only when the group id is not
				// positive, so a saved group that is not in the tree selects nothing.
				if (0 < grpId)
				{
					AsmTreeViewModel groupTreeViewItem = this.GetGroupTreeViewItem(this.GroupTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>, grpId);
					if (groupTreeViewItem != null)
					{
						this.GroupListBoxItem_PreviewMouseLeftButtonDown(groupTreeViewItem, null);
						return;
					}
				}
				else if (0 < seqId)
				{
					AsmTreeViewModel sequenceTreeViewItem = this.GetSequenceTreeViewItem(this.SequenceTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>, seqId);
					if (sequenceTreeViewItem != null)
					{
						this.SequenceListBoxItem_PreviewMouseLeftButtonDown(sequenceTreeViewItem, null);
					}
				}
			}
		}

		/// <summary>
		/// Queues the start-monitor selection on the dispatcher, so it runs later on the UI thread,
		/// and any exception is logged instead of thrown. The group or sequence comes from the
		/// database, either the live monitor settings or the logged-on user's settings.
		/// </summary>
		private void SetStartMonitor()
		{
			int startMonitorGrpId = 0;
			int startMonitorSequenceId = 0;
			int startMonitorStatus = 0;
			base.Dispatcher.BeginInvoke(new Action(delegate()
			{
				try
				{
					OperationDataModel.UserDataModel userDataModel = null;
					ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userDataModel);
					SettingDataModel.LiveMonitorSettingModel liveMonitorSettingModel = new SettingDataModel.LiveMonitorSettingModel();
					ASDBRemoteObjectWrapper.GetLiveMonitorInfo(ref liveMonitorSettingModel);
					int tabGrpId = this._tabGrpId;
					// Lineup 290 always reads the first live tab's settings, whatever this tab's
					// group is.
					if ((int)ConstantManager.Lineup == 290)
					{
						tabGrpId = 1;
					}
					switch (tabGrpId)
					{
					case 1:
						startMonitorGrpId = liveMonitorSettingModel.StartGroupSeq;
						startMonitorSequenceId = liveMonitorSettingModel.StartSequenceSeq;
						// All live tabs share one StartMonitorStatus field but have their own
						// group and sequence fields.
						startMonitorStatus = liveMonitorSettingModel.StartMonitorStatus;
						break;
					case 2:
						startMonitorGrpId = liveMonitorSettingModel.StartGroupSeq1;
						startMonitorSequenceId = liveMonitorSettingModel.StartSequenceSeq1;
						startMonitorStatus = liveMonitorSettingModel.StartMonitorStatus;
						break;
					case 3:
						startMonitorGrpId = liveMonitorSettingModel.StartGroupSeq2;
						startMonitorSequenceId = liveMonitorSettingModel.StartSequenceSeq2;
						startMonitorStatus = liveMonitorSettingModel.StartMonitorStatus;
						break;
					case 4:
						startMonitorGrpId = liveMonitorSettingModel.StartGroupSeq3;
						startMonitorSequenceId = liveMonitorSettingModel.StartSequenceSeq3;
						startMonitorStatus = liveMonitorSettingModel.StartMonitorStatus;
						break;
					case 0:
						// Tab group 0 uses the logged-on user's own start settings from
						// GetUserInfo.
						startMonitorGrpId = userDataModel.StartMonitorGroup;
						startMonitorSequenceId = userDataModel.StartMonitorSequence;
						startMonitorStatus = userDataModel.StartMonitorStatus;
						break;
					}
					// Status 0 selects a group, and any other status selects a sequence.
					if (startMonitorStatus == 0)
					{
						AsmTreeViewModel groupTreeViewItem = this.GetGroupTreeViewItem(this.GroupTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>, startMonitorGrpId);
						if (groupTreeViewItem != null)
						{
							this.GroupListBoxItem_PreviewMouseLeftButtonDown(groupTreeViewItem, null);
							// On lineup 290, when this tab is selected, the window goes full
							// screen and the remote side is told with FullScreenNty(1) if a WCF
							// control is present.
							if ((int)ConstantManager.Lineup == 290 && this.TabSelected)
							{
								((MasterWindow)Window.GetWindow(this)).SetFullscreenMode(true, ConstantManager.CallControls.Standby);
								if (((this._liveIP_Assist != null) ? this._liveIP_Assist.WcfCtl : null) != null)
								{
									ILiveIP_Operation wcfCtl = this._liveIP_Assist.WcfCtl;
									if (wcfCtl == null)
									{
										return;
									}
									wcfCtl.FullScreenNty(1);
								}
							}
						}
					}
					else
					{
						AsmTreeViewModel sequenceTreeViewItem = this.GetSequenceTreeViewItem(this.SequenceTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>, startMonitorSequenceId);
						if (sequenceTreeViewItem != null)
						{
							this.SequenceListBoxItem_PreviewMouseLeftButtonDown(sequenceTreeViewItem, null);
						}
					}
				}
				catch (Exception arg)
				{
					APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + arg.ToString());
				}
			}), new object[0]);
		}

		/// <summary>
		/// Searches the tree depth first and returns the first node whose GroupInfo.GroupSeq equals
		/// groupSeq, or null when groups is null or nothing matches. A node without GroupInfo is
		/// treated as a folder and its Items are searched recursively. A node with GroupInfo is
		/// compared but its children are never searched.
		/// </summary>
		public AsmTreeViewModel GetGroupTreeViewItem(IEnumerable<AsmTreeViewModel> groups, int groupSeq)
		{
			AsmTreeViewModel result = null;
			if (groups != null)
			{
				foreach (AsmTreeViewModel asmTreeViewModel in groups)
				{
					if (asmTreeViewModel.GroupInfo == null)
					{
						result = this.GetGroupTreeViewItem(asmTreeViewModel.Items, groupSeq);
						if (result != null)
						{
							break;
						}
					}
					else if (groupSeq == asmTreeViewModel.GroupInfo.GroupSeq)
					{
						result = asmTreeViewModel;
						break;
					}
				}
			}
			return result;
		}
	}
}
