/*
 * Handles part of the operation tab's work. It disposes the helpers the control owns and sets up
 * the device tree's context menu for the item under the mouse. It restores a saved "HsMode"
 * monitoring layout and playback time from RegistryAssistant.Instance.OpeData, starts a stored
 * sequence, and builds an individual group model from the current screen layout. Most methods read
 * and write the shared _commonData state: the 64-entry _areaInfo array, _areaMode, _selectArea and
 * PlayState. They pass changes on to the viewer through LiveIPAssist.WcfCtl notifications.
 * StartGotoDateHsMode reads the selected area from _commonData, so it relies on the area layout
 * already being in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using Lorvolin.Bus.Asx.FW;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.LicenceRemoteObject;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Lorvolin.Bus.Asx.Logic.Equipments.NetworkMic;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;

public partial class OperationContent : Border, IDisposable, IComponentConnector
{
	/// <summary>
	/// Releases owned helpers only when disposing is true. Each field is disposed and then set to
	/// null, so a second call finds them null and does nothing. _reportingWindow is only dropped,
	/// not disposed.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (_reportEntryForm != null)
			{
				_reportEntryForm.Dispose();
				_reportEntryForm = null;
			}
			if (_reportingWindow != null)
			{
				_reportingWindow = null;
			}
			if (_commonData != null)
			{
				_commonData.Dispose();
				_commonData = null;
			}
			if (_decoderForm != null)
			{
				_decoderForm.Dispose();
				_decoderForm = null;
			}
			if (_hclHttpCommand != null)
			{
				_hclHttpCommand.Dispose();
				_hclHttpCommand = null;
			}
			if (_pcMorRectEditControl != null)
			{
				_pcMorRectEditControl.Dispose();
				_pcMorRectEditControl = null;
			}
			if (_posControl != null)
			{
				_posControl.Dispose();
				_posControl = null;
			}
		}
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Hit-tests the tree item under the mouse and cancels the menu when there is no item or when
	/// both its equipment and camera IDs are zero. flag records whether the browser entry is shown,
	/// which happens only for operate level 1. flag2 records whether the reset-icon group applies.
	/// Together they decide the separator, and hasVisibleItems makes the final decision on whether
	/// the menu opens.
	/// </summary>
	private void TreeViewContextMenu_Opening(object sender, RoutedEventArgs e)
	{
		try
		{
			Point position = Mouse.GetPosition(DeviceTreeView);
			AsmTreeViewModel treeViewItemFromPoint = TreeViewItemAssistant.GetTreeViewItemFromPoint(DeviceTreeView, position);
			if (treeViewItemFromPoint == null || (treeViewItemFromPoint.EquipmentID == 0 && treeViewItemFromPoint.CameraID == 0))
			{
				e.Handled = true;
				return;
			}
			bool flag = false;
			bool flag2 = false;
			if (PermissionController.Instance.LogOnUserInfo.OperateLevelInfo.OperateLevel == 1)
			{
				EquipmentStartBrowser.IsEnabled = true;
				EquipmentStartBrowser.Visibility = Visibility.Visible;
				flag = true;
			}
			else
			{
				EquipmentStartBrowser.IsEnabled = true;
				EquipmentStartBrowser.Visibility = Visibility.Collapsed;
				flag = false;
			}
			if (treeViewItemFromPoint != null)
			{
				int iconType_Id = -1;
				int equipmentID = treeViewItemFromPoint.EquipmentID;
				int cameraID = treeViewItemFromPoint.CameraID;
				// The equipment type chooses how the icon ID is found. DVR, NVR and UNKNOWN look
				// it up by equipment ID, and CAMERA uses the camera's PanTiltType. Any other type
				// returns early and skips the rest of the setup, including the visible-items
				// check.
				DBEquipmentType equipmentType = (DBEquipmentType)DisplayControl.GetEquipmentType(equipmentID);
				// iconType_Name stays empty when the item has no equipment ID.
				string iconType_Name = ((equipmentID != 0) ? EquipmentManager.Instance.GetInfo(equipmentID, "IconType") : string.Empty);
				switch (equipmentType)
				{
				case DBEquipmentType.DVR:
				case DBEquipmentType.NVR:
				case DBEquipmentType.UNKNOWN:
					iconType_Id = IconManager.SerchEquipmentIconType(equipmentID);
					break;
				case DBEquipmentType.CAMERA:
				{
					CameraModel camera = null;
					// A non-zero return means the camera lookup failed, and iconType_Id then stays
					// -1.
					if (ASDBRemoteObjectWrapper.GetCameraInfo(cameraID, ref camera) == 0)
					{
						iconType_Id = IconManager.SerchCameraIconType(camera.PanTiltType);
					}
					break;
				}
				default:
					if (treeViewItemFromPoint.Talvato && TalvatoDvrManager.Instance.SearchId(treeViewItemFromPoint.EquipmentID))
					{
						EquipmentResetIcon.IsEnabled = false;
						EquipmentResetIcon.Visibility = Visibility.Collapsed;
						MicStartBrowser.IsEnabled = false;
						MicStartBrowser.Visibility = Visibility.Collapsed;
						EquipmentSeparator.Visibility = Visibility.Collapsed;
					}
					return;
				}
				ChangeStartBrowserPlace(iconType_Id, iconType_Name);
				// For an equipment row (a DVR with no camera) whose icon name is ASR500 or VI, the
				// browser entry stays visible but is disabled, unless the image index resolves to
				// "SANYODVR".
				if ("SANYODVR" != IconManager.SearchEquipmentImageIndex(iconType_Id, iconType_Name) && equipmentType == DBEquipmentType.DVR && equipmentID != 0 && cameraID == 0 && (iconType_Name == "ASR500" || iconType_Name == "VI"))
				{
					EquipmentStartBrowser.IsEnabled = false;
				}
				CameraModel camera2 = null;
				// num holds the camera's GetTarget. It stays 0 when the row has no camera or the
				// lookup fails. An ASR500 camera with GetTarget 1, or any VI camera, disables the
				// browser entry.
				int num = 0;
				if (cameraID != 0 && ASDBRemoteObjectWrapper.GetCameraInfo(cameraID, ref camera2) == 0)
				{
					num = camera2.GetTarget;
					if (iconType_Name == "ASR500" && num == 1)
					{
						EquipmentStartBrowser.IsEnabled = false;
					}
					else if (iconType_Name == "VI")
					{
						EquipmentStartBrowser.IsEnabled = false;
					}
				}
				// The mic browser entry uses the mic header only when MicComponent reports a
				// linked network mic and the item is not a DVR with target 1. Even then it is
				// visible only at operate level 1. Otherwise the header reverts to the plain
				// browser text and the entry is hidden.
				if (new MicComponent(cameraID, num == 1).CheckNetworkMicLinkageCamera() && (equipmentType != DBEquipmentType.DVR || num != 1))
				{
					MicStartBrowser.Header = MainAPResource.CMN_BROWSER_MIC;
					if (PermissionController.Instance.LogOnUserInfo.OperateLevelInfo.OperateLevel == 1)
					{
						MicStartBrowser.IsEnabled = true;
						MicStartBrowser.Visibility = Visibility.Visible;
					}
					else
					{
						MicStartBrowser.IsEnabled = false;
						MicStartBrowser.Visibility = Visibility.Collapsed;
					}
				}
				else
				{
					MicStartBrowser.Header = MainAPResource.CMN_BROWSER;
					MicStartBrowser.Visibility = Visibility.Collapsed;
				}
				// Camera rows always show the reset-icon entry, enabled only when the item is in
				// error. Equipment rows hide it.
				if (cameraID != 0)
				{
					flag2 = true;
					if (treeViewItemFromPoint.IsError)
					{
						EquipmentResetIcon.IsEnabled = true;
						EquipmentResetIcon.Visibility = Visibility.Visible;
					}
					else
					{
						EquipmentResetIcon.IsEnabled = false;
						EquipmentResetIcon.Visibility = Visibility.Visible;
					}
				}
				else
				{
					EquipmentResetIcon.IsEnabled = true;
					EquipmentResetIcon.Visibility = Visibility.Collapsed;
					flag2 = false;
				}
				// A GXD300 image index counts as having the second group even on an equipment row.
				if ("GXD300" == IconManager.SearchEquipmentImageIndex(iconType_Id, iconType_Name))
				{
					flag2 = true;
				}
				// The separator is shown only when both groups are present. The Handled values set
				// here are overwritten by the visible-items check below.
				if (!flag && !flag2)
				{
					EquipmentSeparator.Visibility = Visibility.Collapsed;
					e.Handled = true;
				}
				else if (flag && flag2)
				{
					EquipmentSeparator.Visibility = Visibility.Visible;
					e.Handled = false;
				}
				else
				{
					EquipmentSeparator.Visibility = Visibility.Collapsed;
					e.Handled = false;
				}
			}
			// Opens the menu only if at least one entry ended up visible.
			if (hasVisibleItems())
			{
				e.Handled = false;
			}
			else
			{
				e.Handled = true;
			}
		}
		catch (Exception ex)
		{
			APLog.Print("EquipmentContextMenuControl", APLog.LogLevel.ERROR, "EquipmentStartBrowser_Click() " + ex.Message);
		}
	}

	/// <summary>
	/// Counts UIElement entries that are not Visible and reports false when that count equals all
	/// entries. A null or empty menu also gives false. Entries that are not UIElements are never
	/// counted, so their presence makes the result true.
	/// </summary>
	private bool hasVisibleItems()
	{
		if (TreeViewContextMenu == null)
		{
			return false;
		}
		int num = 0;
		foreach (object item in TreeViewContextMenu.Items)
		{
			if (item is UIElement uIElement && uIElement.Visibility != Visibility.Visible)
			{
				num++;
			}
		}
		if (num == TreeViewContextMenu.Items.Count)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Starts playback at the saved HsOpePlayTime, which must be a 14-digit yyyyMMddHHmmss string.
	/// A missing or unparsable value falls back to the current time.
	/// </summary>
	private void StartGotoDateHsMode(bool sdFlag)
	{
		APLog.Print("OperationContent", APLog.LogLevel.INFO, "StartGotoDateHsMode()");
		try
		{
			StopImageAreaReportEntry();
			DateTime searchTime;
			try
			{
				searchTime = DateTime.ParseExact(RegistryAssistant.Instance.OpeData.HsOpePlayTime, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
			}
			catch
			{
				searchTime = DateTime.Now;
			}
			SvSearchPlayNtyData svSearchPlayNtyData = new SvSearchPlayNtyData();
			svSearchPlayNtyData.searchTime = searchTime;
			// With sdFlag set, playback runs as SD edge recording for the selected area through
			// the main window's SdControl with APPLOCK status, and no SearchPlayNty is sent.
			// Otherwise the SD display is stopped, the state becomes PLAY, and a PLAY_TIME search
			// request goes to the viewer.
			if (sdFlag)
			{
				commonControl.SetDisplaySdPlayMode(SdSearchStatus.APPLOCK);
				svSearchPlayNtyData.sdSearchStatus = 1;
				_commonData.PlayState = PlayStateType.SD;
				SdControl sdControl = ((MasterWindow)Application.Current.MainWindow).OpeItem.OperationTabItemContent.sdControl;
				AsDateTime searchTime2 = new AsDateTime(svSearchPlayNtyData.searchTime);
				sdControl.EdgeRecording(_commonData._areaInfo[_commonData._selectArea].imageInfo, searchTime2, SdSearchStatus.APPLOCK);
			}
			else
			{
				commonControl.SetDisplaySdPlayMode(SdSearchStatus.STOP);
				svSearchPlayNtyData.sdSearchStatus = 0;
				_commonData.PlayState = PlayStateType.PLAY;
				LiveIPAssist?.WcfCtl?.SearchPlayNty(SvSearchPlayNtyData.SearchPlayType.PLAY_TIME, svSearchPlayNtyData);
			}
			// Sent after either branch, so the area image notification follows both SD and normal
			// playback.
			LiveIPAssist?.WcfCtl?.AreaImageNty(true);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Restores the saved layout. It returns true only when at least one area received a valid,
	/// permitted camera. It returns false when the saved mode needs more screens than allowed or
	/// when any exception is thrown. DisposeDataMode stays true for the whole call and is reset in
	/// finally.
	/// </summary>
	private bool StartMonitorCameraHsMode()
	{
		bool result = false;
		try
		{
			APLog.Print("OperationContent", APLog.LogLevel.INFO, "StartMonitorCameraHsMode()");
			_cu950Control.cu950ControllerEventManager.DisposeDataMode = true;
			_displayControl.StopControlTimer();
			StopImageAreaReportEntry();
			LiveIPAssist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.OFF, "0");
			LiveIPAssist?.WcfCtl?.CroppingNty(SvCroppingNtyData.CroppingAreaType.DIGITAL_CHECK, "0", (int)_commonData._areaMode, _commonData._selectArea);
			_commonData._lastGroupID = 0;
			if (_commonData.cameraControlPanelPage == 2 || _commonData.cameraControlPanelPage == 3)
			{
				commonControl.picMicReturn_MouseClick(null, null);
			}
			// Parses HsOpeAreaInfo entries such as "<3,12,45>", which map area 3 to equipment 12
			// and camera 45. The first entry for an area wins and later duplicates are ignored.
			// The regex admits only digits, so int.Parse can fail only on overflow, which the
			// outer catch turns into false.
			Dictionary<int, int[]> dictionary = new Dictionary<int, int[]>();
			if (RegistryAssistant.Instance.OpeData.HsOpeAreaInfo != string.Empty)
			{
				Regex regex = new Regex("<(?<area>[0-9]+),(?<equipment>[0-9]+),(?<camera>[0-9]+)>");
				for (Match match = regex.Match(RegistryAssistant.Instance.OpeData.HsOpeAreaInfo); match.Success; match = match.NextMatch())
				{
					int key = int.Parse(match.Groups["area"].Value);
					int num = int.Parse(match.Groups["equipment"].Value);
					int num2 = int.Parse(match.Groups["camera"].Value);
					if (!dictionary.ContainsKey(key))
					{
						int[] value = new int[2] { num, num2 };
						dictionary.Add(key, value);
					}
				}
			}
			// The saved layout is applied only when its screen count fits
			// _operationMaxScreenNumber. Otherwise nothing changes and the method returns false.
			if (displayControl.AreaModeToScreenCnt((AreaModeType)RegistryAssistant.Instance.OpeData.HsOpeAreaMode) <= _commonData._operationMaxScreenNumber)
			{
				_commonData._areaMode = (AreaModeType)RegistryAssistant.Instance.OpeData.HsOpeAreaMode;
				_displayControl.ChangeRaiseNumberOfArea(_commonData._areaMode, _commonData._selectArea, ConstantManager.CallControls.NONE);
				_commonData.PlayState = PlayStateType.STOP;
				List<ImageAreaInfoData> list = new List<ImageAreaInfoData>();
				// A slot is filled only if the equipment ID is valid, the camera info loads, and
				// both IDs appear in the user's enabled camera partition. The code checks
				// equipment at partition index 0 and camera at index 1. Every other slot is
				// cleared, including its geometry.
				for (int i = 0; i < 64; i++)
				{
					CameraModel camera = null;
					if (dictionary.ContainsKey(i) && EquipmentManager.IsValidEquipmentId(dictionary[i][0]) && ASDBRemoteObjectWrapper.GetCameraInfo(dictionary[i][1], ref camera) == 0 && PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(0, dictionary[i][0]) && PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, dictionary[i][1]))
					{
						_commonData._areaInfo[i].imageInfo.equipmentID = dictionary[i][0];
						_commonData._areaInfo[i].imageInfo.equipmentName = DisplayControl.GetEquipmentName(dictionary[i][0]);
						_commonData._areaInfo[i].imageInfo.equipmentType = DisplayControl.GetEquipmentType(dictionary[i][0]);
						_commonData._areaInfo[i].imageInfo.cameraID = dictionary[i][1];
						_commonData._areaInfo[i].imageInfo.cameraCH = DisplayControl.GetCameraCh(dictionary[i][1]);
						_commonData._areaInfo[i].imageInfo.cameraName = DisplayControl.GetCameraName(dictionary[i][1]);
						_commonData._areaInfo[i].imageInfo.type = "NW";
						_commonData._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = "";
						_commonData._areaInfo[i].imageInfo.iconType = EquipmentManager.Instance.GetInfo(dictionary[i][0], "IconType");
						_commonData._areaInfo[i].imageInfo.getTarget = camera.GetTarget;
						result = true;
						continue;
					}
					_commonData._areaInfo[i].width = 0;
					_commonData._areaInfo[i].height = 0;
					_commonData._areaInfo[i].locationX = 0;
					_commonData._areaInfo[i].locationY = 0;
					_commonData._areaInfo[i].imageInfo.equipmentID = 0;
					_commonData._areaInfo[i].imageInfo.equipmentName = "";
					_commonData._areaInfo[i].imageInfo.equipmentType = 0;
					_commonData._areaInfo[i].imageInfo.cameraID = 0;
					_commonData._areaInfo[i].imageInfo.cameraCH = 0;
					_commonData._areaInfo[i].imageInfo.cameraName = "";
					_commonData._areaInfo[i].imageInfo.type = "";
					_commonData._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = "";
					_commonData._areaInfo[i].imageInfo.iconType = "";
					_commonData._areaInfo[i].imageInfo.getTarget = 0;
				}
				ImageAreaInfoData imageAreaInfoData = new ImageAreaInfoData();
				// In SINGLE mode the first list entry takes slot 0's geometry but the selected
				// area's camera, and the other 63 entries are blank. For example, a saved
				// selection of 5 sends area 5's camera in entry 0, with selectArea reported as 0.
				if (_commonData._areaMode == AreaModeType.SINGLE)
				{
					_commonData._singleAreaMode = true;
					_commonData._selectArea = RegistryAssistant.Instance.OpeData.HsOpeSelectAreaNumber;
					imageAreaInfoData.width = _commonData._areaInfo[0].width;
					imageAreaInfoData.height = _commonData._areaInfo[0].height;
					imageAreaInfoData.locationX = _commonData._areaInfo[0].locationX;
					imageAreaInfoData.locationY = _commonData._areaInfo[0].locationY;
					imageAreaInfoData.equipmentID = _commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentID;
					imageAreaInfoData.cameraID = _commonData._areaInfo[_commonData._selectArea].imageInfo.cameraID;
					imageAreaInfoData.getTarget = _commonData._areaInfo[_commonData._selectArea].imageInfo.getTarget;
					imageAreaInfoData.type = _commonData._areaInfo[_commonData._selectArea].imageInfo.type;
					imageAreaInfoData.alarmMessage = _commonData._areaInfo[_commonData._selectArea].imageInfo.additionImageInfo.alarmMessage;
					list.Add(imageAreaInfoData);
					for (int j = 1; j < 64; j++)
					{
						ImageAreaInfoData imageAreaInfoData2 = new ImageAreaInfoData();
						imageAreaInfoData2.width = 0;
						imageAreaInfoData2.height = 0;
						imageAreaInfoData2.locationX = 0;
						imageAreaInfoData2.locationY = 0;
						imageAreaInfoData2.equipmentID = 0;
						imageAreaInfoData2.cameraID = 0;
						imageAreaInfoData2.getTarget = 0;
						imageAreaInfoData2.type = string.Empty;
						imageAreaInfoData2.alarmMessage = string.Empty;
						list.Add(imageAreaInfoData2);
					}
					_commonData._selectArea = 0;
				}
				else
				{
					// In multi-area mode selectAreaNoCheck may adjust the selected area through
					// the ref argument, and all 64 slots are sent as they stand.
					_commonData._singleAreaMode = false;
					_commonData._selectArea = RegistryAssistant.Instance.OpeData.HsOpeSelectAreaNumber;
					displayControl.selectAreaNoCheck(_commonData._areaMode, ref _commonData._selectArea);
					for (int k = 0; k < 64; k++)
					{
						ImageAreaInfoData imageAreaInfoData3 = new ImageAreaInfoData();
						imageAreaInfoData3.width = _commonData._areaInfo[k].width;
						imageAreaInfoData3.height = _commonData._areaInfo[k].height;
						imageAreaInfoData3.locationX = _commonData._areaInfo[k].locationX;
						imageAreaInfoData3.locationY = _commonData._areaInfo[k].locationY;
						imageAreaInfoData3.equipmentID = _commonData._areaInfo[k].imageInfo.equipmentID;
						imageAreaInfoData3.cameraID = _commonData._areaInfo[k].imageInfo.cameraID;
						imageAreaInfoData3.getTarget = _commonData._areaInfo[k].imageInfo.getTarget;
						imageAreaInfoData3.type = _commonData._areaInfo[k].imageInfo.type;
						imageAreaInfoData3.alarmMessage = _commonData._areaInfo[k].imageInfo.additionImageInfo.alarmMessage;
						list.Add(imageAreaInfoData3);
					}
				}
				// Stop-all and image-info are sent while holding the shared message mutex, so no
				// other holder can interleave messages between them. The mutex is released in
				// finally even if a notification throws.
				AsmMutex.MutexMessage.WaitOne();
				try
				{
					SvImageInfoNtyData svImageInfoNtyData = new SvImageInfoNtyData();
					svImageInfoNtyData.areaMode = (int)_commonData._areaMode;
					svImageInfoNtyData.selectArea = _commonData._selectArea;
					svImageInfoNtyData.area = list;
					LiveIPAssist?.WcfCtl?.StopAllAreaNty(0);
					LiveIPAssist?.WcfCtl?.ImageInfoNty(svImageInfoNtyData);
				}
				finally
				{
					AsmMutex.MutexMessage.ReleaseMutex();
				}
				displayControl.liveMainFormIP_resize();
				((MasterWindow)Application.Current.MainWindow).Dispatcher.BeginInvoke(new Action(delegate
				{
					_commonData._areaMode = (AreaModeType)RegistryAssistant.Instance.OpeData.HsOpeAreaMode;
					_displayControl.mnuStrokesSwitch(_commonData._areaMode, ConstantManager.CallControls.NONE, true, false);
				}), DispatcherPriority.Input, Array.Empty<object>());
				LiveIPAssist?.WcfCtl?.AreaRefleshNty(true);
				imageArea_AreaClick();
				// Requests timeline data from one day before DisplayDate to one second before two
				// days after it. When DisplayDate is at midnight, that covers the previous,
				// current and next day.
				DateTime startDate = TimeLine.DisplayDate.AddDays(-1.0);
				DateTime endDate = TimeLine.DisplayDate.AddDays(2.0).AddSeconds(-1.0);
				_displayControl.StartTimeLineDataGetThread(startDate, endDate, TimeLine.DisplayStartDateTime, TimeLine.DisplayEndDateTime);
			}
			return result;
		}
		catch
		{
			return false;
		}
		finally
		{
			_cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
		}
	}

	/// <summary>
	/// Starts the sequence stored in _startSequenceSeq, where 0 means none. DisposeDataMode is held
	/// true around the work.
	/// </summary>
	private void StartMonitorSequence()
	{
		APLog.Print("OperationContent", APLog.LogLevel.INFO, "StartMonitorSequence()");
		_cu950Control.cu950ControllerEventManager.DisposeDataMode = true;
		_displayControl.StopControlTimer();
		LiveIPAssist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.OFF, "0");
		LiveIPAssist?.WcfCtl?.CroppingNty(SvCroppingNtyData.CroppingAreaType.DIGITAL_CHECK, "0", (int)_commonData._areaMode, _commonData._selectArea);
		_commonData._lastGroupID = 0;
		if (_commonData.cameraControlPanelPage == 2 || _commonData.cameraControlPanelPage == 3)
		{
			commonControl.picMicReturn_MouseClick(null, null);
		}
		// Switches audio to operation-sequence mode even when no sequence is set.
		LiveIPAssist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.OPERATION_SEQUENCE, "");
		if (_commonData._startSequenceSeq != 0)
		{
			Collection<SequenceListModel> sequenceListModelCol = null;
			ASDBRemoteObjectWrapper.GetSequenceList(ref sequenceListModelCol);
			// Acts only on the first matching sequence and then stops. The work is bracketed by
			// SCRIPT_START_COMPLETED and SCRIPT_START_END notifications, and the main window's
			// expiration and performance timers are stopped.
			foreach (SequenceListModel item in sequenceListModelCol)
			{
				if (_commonData._startSequenceSeq != item.SequenceSeq)
				{
					continue;
				}
				LiveIPAssist?.WcfCtl?.FisheyeCtlNty(SvFisheyeCtlNtyData.FisheyeCtlDataType.SCRIPT_START_COMPLETED, 0, 0);
				((MasterWindow)Application.Current.MainWindow).ExpirationTimer.ExpirationStop();
				((MasterWindow)Application.Current.MainWindow).PerformanceCheckTimer.StopTimer();
				// SD playback on an equipment of type 1 is stopped first, with an edge-recording
				// control for the selected area, and the state returns to STOP.
				if (_commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentType == 1 && _commonData.PlayState == PlayStateType.SD)
				{
					SvEdgeRecordingCtlNtyData svEdgeRecordingCtlNtyData = new SvEdgeRecordingCtlNtyData();
					svEdgeRecordingCtlNtyData.areaNo = _commonData._selectArea;
					svEdgeRecordingCtlNtyData.ctrlType = 0;
					svEdgeRecordingCtlNtyData.directStep = 0;
					LiveIPAssist?.WcfCtl?.EdgeRecordingCtlNty(svEdgeRecordingCtlNtyData);
					_commonData.PlayState = PlayStateType.STOP;
					commonControl.SetDisplaySdPlayMode(SdSearchStatus.STOP);
				}
				// Selects the sequence by calling the tree's mouse-down handler directly. If no
				// tree item matches, nothing starts, but SCRIPT_START_END is still sent.
				AsmTreeViewModel sequenceTreeViewItem = GetSequenceTreeViewItem(SequenceTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>, _commonData._startSequenceSeq);
				if (sequenceTreeViewItem != null)
				{
					SequenceListBoxItem_PreviewMouseLeftButtonDown(sequenceTreeViewItem, null);
				}
				LiveIPAssist?.WcfCtl?.FisheyeCtlNty(SvFisheyeCtlNtyData.FisheyeCtlDataType.SCRIPT_START_END, 0, 0);
				break;
			}
		}
		_cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
	}

	/// <summary>
	/// Builds an unsaved group model from the current layout. The screen count from the area mode
	/// is recomputed through GetScreenCount unless it is 4 and the mode is not FISHEYEALL. Order is
	/// one more than the highest existing Order, or 1 when the collection is empty; existing orders
	/// 1 and 3 give 4.
	/// </summary>
	private IndividualGroupSettingModel CreateNewIndividualGroupInfo(Collection<IndividualGroupModel> individualGrpModelCol)
	{
		IndividualGroupSettingModel individualGroupSettingModel = new IndividualGroupSettingModel();
		individualGroupSettingModel.CameraGroupSeq = individualGroupSettingModel.CameraGroupSeq;
		individualGroupSettingModel.GroupName = "";
		int num = _displayControl.AreaModeToScreenCnt(_commonData._areaMode);
		if (num != 4 || _commonData._areaMode == AreaModeType.FISHEYEALL)
		{
			num = DisplayControl.GetScreenCount(num, _commonData._areaMode);
		}
		individualGroupSettingModel.ScreenCount = num;
		individualGroupSettingModel.GroupDetail = "";
		individualGroupSettingModel.UserSeq = PermissionController.Instance.LogOnUserInfo.UserSeq;
		int num2 = ((individualGrpModelCol.Count <= 0) ? 1 : (individualGrpModelCol.Max((IndividualGroupModel x) => x.Order) + 1));
		individualGroupSettingModel.Order = num2;
		// In SINGLE mode only the selected area contributes.
		int[] areaNo = _commonData._screenComponent.GetAreaNo(DisplayControl.GetScreenCount(individualGroupSettingModel.ScreenCount, _commonData._areaMode));
		if (_commonData._areaMode == AreaModeType.SINGLE)
		{
			areaNo = new int[1] { _commonData._selectArea };
		}
		// AreaNo numbers the positions in areaNo from 1 and advances even for empty slots, so
		// positions are kept. For areas [0,1,2,3] with a camera only in area 2, a single entry
		// with AreaNo 3 results.
		int areaNo2 = 1;
		int[] array = areaNo;
		foreach (int num3 in array)
		{
			if (_commonData._areaInfo[num3].imageInfo.cameraID != 0)
			{
				GroupSettingInfoModel groupSettingInfoModel = new GroupSettingInfoModel();
				groupSettingInfoModel.CameraId = _commonData._areaInfo[num3].imageInfo.cameraID;
				groupSettingInfoModel.AreaNo = areaNo2;
				groupSettingInfoModel.EquipmentId = _commonData._areaInfo[num3].imageInfo.equipmentID;
				individualGroupSettingModel.SettingInfoCollection.Add(groupSettingInfoModel);
			}
			areaNo2++;
		}
		return individualGroupSettingModel;
	}

	/// <summary>
	/// Returns true only for equipment type 1 with FourStreamMode 2 and a channel ID of at least
	/// ch. A null eq or cam gives false, because the lifted comparisons are false.
	/// </summary>
	private bool Check4StreamCameraOtherThan1ch(EquipmentModel eq, CameraModel cam, int ch)
	{
		if (eq?.EquipmentType == 1 && eq?.FourStreamMode == 2 && cam?.ChannelId >= ch)
		{
			return true;
		}
		return false;
	}
}
