/*
 * Carries out commands that arrive through the HTTP command library on the operation screen. A
 * single switch on the command type covers several kinds of work: placing cameras into display
 * areas, switching to an auto group or a controller group, running or pausing a sequence, drawing
 * alarm frames, and closing the application or the machine. Most branches work on the same shared
 * state (the _commonData play state and area mode, and the _displayControl sequence timer), then
 * send the result to the live display through the WcfCtl notifications. Where a step can end the
 * command early, it does so with break or return, and nothing runs after the switch.
 */
using System;
using System.Collections.Generic;
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    public partial class OperationContent : System.Windows.Controls.Border, IDisposable
    {
        /// <summary>
        /// Event handler for an incoming HTTP command. The event args supply the command type and,
        /// depending on that type, the positions, group, sequence, screen count or alarm frames.
        /// </summary>
        private void HttpCommandArrvalExecution(Object sender, Lorvolin.Bus.Asx.FW.HttpCommandLib.HttpCommandEventArgs e)
        {
            Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("TRACE", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.TRACE, "LiveMainForm.HttpCommandArrvalExecution()");
            Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.CameraGroupModel control_info = null;
            Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.SequenceListModel seq_info = null;
            Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.CameraModel camera_info = null;
            Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.EquipmentModel equ_info = null;
            Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvImageInfoNtyData imgInfoData = null;
            Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvClearFrameNtyData clFrameData = null;
            int i;
            switch (e.CommandType)
            {
                case Lorvolin.Bus.Asx.FW.HttpCommandLib.HttpCommandType.CHANGE_AREA:
                    {
                        // A change-area command is ignored while the play state is Emergency.
                        if (this._commonData.PlayState == Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.PlayStateType.Emergency)
                        {
                            break;
                        }
                        // A running sequence timer is stopped and dropped, not paused, so a
                        // sequence cannot replace the areas being set here. The same stop-and-null
                        // step appears in the auto group, group and sequence branches.
                        if (this._displayControl.SequenceTimer != null && this._displayControl.SequenceTimer.IsEnabled)
                        {
                            this._displayControl.SequenceTimer.Stop();
                            this._displayControl.SequenceTimer = null;
                        }
                        // _selectArea is passed by ref, so selectAreaNoCheck can rewrite the
                        // shared selected area to suit the current area mode.
                        this._displayControl.selectAreaNoCheck(this._commonData._areaMode, ref this._commonData._selectArea);
                        if (this._commonData._areaMode == Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.mode901)
                        {
                            // In mode901 only the first requested position is kept. For example,
                            // three PosInfo entries become one, and the list in the event args is
                            // changed in place.
                            if (e.PosInfo.Count > 1)
                            {
                                e.PosInfo.RemoveRange(1, e.PosInfo.Count - 1);
                            }
                        }
                        foreach (Lorvolin.Bus.Asx.FW.HttpCommandLib.PosInfo target in e.PosInfo)
                        {
                            int changeArea;
                            // Positions that ChangeAreaPsitionForASM30HttpCommand does not turn
                            // into an area number are skipped with no effect.
                            if (this._displayControl.ChangeAreaPsitionForASM30HttpCommand(target.position, out changeArea))
                            {
                                // If the camera lookup does not return 0, the code falls through
                                // to the clear steps below, so that area is emptied.
                                if (Lorvolin.Bus.Asx.Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetControllerCameraInfo(target.camereNo, ref camera_info) == 0)
                                {
                                    // Live video starts unless all three hold: the registry value
                                    // is 0, the equipment type is 0, and the camera's
                                    // AIPrivacyGuard is 1. When all three hold, the area is
                                    // cleared instead.
                                    if (Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants.RegistryAssistant.Instance.AiPrivacyGuardOffDisplay != 0
                                    || Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents.DisplayControl.GetEquipmentType(camera_info.EquipmentId) != 0
                                    || camera_info.AIPrivacyGuard != 1)
                                    {
                                        Lorvolin.Bus.Asx.Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetEquipmentInfo(camera_info.EquipmentId, ref equ_info);
                                        // If the logged-on user's partition does not enable this
                                        // camera, the position is skipped and the area keeps
                                        // whatever it already showed, because the clear steps
                                        // below are also bypassed.
                                        if (!Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, camera_info.CameraId))
                                        {
                                            continue;
                                        }
                                        // The looked-up camera is added to the equipment's
                                        // CameraList before the equipment is handed to
                                        // StartLiveForEquipmentAndPosition for the target area.
                                        equ_info.CameraList.Add(camera_info.CameraId, camera_info);
                                        this._displayControl.StartLiveForEquipmentAndPosition(equ_info, changeArea, Lorvolin.Bus.Asx.FW.Common.ConstantManager.CallControls.OperationScreen, false);
                                        continue;
                                    }
                                }
                                // Image notifications are turned off, the single area is cleared,
                                // and notifications are turned back on, in that order.
                                this._liveIP_Assist?.WcfCtl?.AreaImageNty(false);
                                this._liveIP_Assist?.WcfCtl?.AreaClearNty(changeArea);
                                this._liveIP_Assist?.WcfCtl?.AreaImageNty(true);
                            }
                        }
                        break;
                    }

                case Lorvolin.Bus.Asx.FW.HttpCommandLib.HttpCommandType.CHANGE_AUTOGROUP:
                    {
                        imgInfoData = new Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvImageInfoNtyData();
                        clFrameData = new Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvClearFrameNtyData();
                        // Both fields are set to -1 before the clear-frame notification. The group
                        // and sequence branches send the same clear-frame request.
                        clFrameData.mode = -1;
                        clFrameData.area = -1;
                        this.LiveIPAssist?.WcfCtl?.ClearFrameNty(clFrameData);
                        if (this._displayControl.SequenceTimer != null && this._displayControl.SequenceTimer.IsEnabled)
                        {
                            this._displayControl.SequenceTimer.Stop();
                            this._displayControl.SequenceTimer = null;
                        }
                        // The allowed screen count depends on the licence option: up to 64 with
                        // OPTION_AutoGroupScreenPattern, otherwise up to AUTOGROUP_SCREEN_CNT.
                        // Return and break have the same effect here, since nothing follows the
                        // switch.
                        if (Lorvolin.Bus.Asx.FW.Common.ConstantManager.OptionList.Contains(Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage.OptionFunction.OPTION_AutoGroupScreenPattern))
                        {
                            if (e.ScreenCount > 64) { return; }
                        }
                        else
                        {
                            if (e.ScreenCount > AUTOGROUP_SCREEN_CNT) { break; }
                        }
                        i = e.ScreenCount;
                        // The value of i that goes to ScreenCntToAreaMode is JudgeScreenType. The
                        // new area mode is written both to the shared data and to PrevAreaMode.
                        i = e.JudgeScreenType;
                        var areaMode = this._displayControl.ScreenCntToAreaMode(i);
                        this._commonData._areaMode = areaMode;
                        this._displayControl.PrevAreaMode = areaMode;
                        this._liveIP_Assist?.WcfCtl?.AreaImageNty(false);
                        // All areas are stopped while image notifications are off. The new layout
                        // is then sent and notifications are turned back on.
                        this._liveIP_Assist?.WcfCtl?.StopAllAreaNty(0);
                        imgInfoData.areaMode = (int)this._commonData._areaMode;
                        imgInfoData.selectArea = this._commonData._selectArea;
                        bool isAiStopped = false;
                        // GetImageInfoFromHttpCommand builds the per-area contents from the event
                        // args. The area mode and selected area come from the shared data that was
                        // just updated.
                        imgInfoData.area = this._displayControl.GetImageInfoFromHttpCommand(e, out isAiStopped);
                        this._liveIP_Assist?.WcfCtl?.ImageInfoNty(imgInfoData);
                        this._liveIP_Assist?.WcfCtl?.AreaImageNty(true);
                        this._commonData.PlayState = Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.PlayStateType.Viewing;
                        break;
                    }
                case Lorvolin.Bus.Asx.FW.HttpCommandLib.HttpCommandType.CHANGE_GROUPAREA:
                    {
                        // This sends 0 as the sequence mode, while the sequence branch sends
                        // CAM_MODE.SEQ.
                        this.LiveIPAssist?.WcfCtl?.SetSeqModeNty(0);
                        clFrameData = new Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvClearFrameNtyData();
                        clFrameData.mode = -1;
                        clFrameData.area = -1;
                        this.LiveIPAssist?.WcfCtl?.ClearFrameNty(clFrameData);
                        if (this._displayControl.SequenceTimer != null && this._displayControl.SequenceTimer.IsEnabled)
                        {
                            this._displayControl.SequenceTimer.Stop();
                            this._displayControl.SequenceTimer = null;
                        }
                        bool isGroupAreaChanging = false;
                        if (Lorvolin.Bus.Asx.Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetControllerGroupInfo(e.GroupNo, ref control_info) == 0)
                        {
                            // Group selection is passed on only if two checks pass. The group's
                            // screen count must be within OperationMaxScreenNumber, unless the
                            // lineup is ASMSE46. It must also be within AUTOGROUP_SCREEN_CNT,
                            // unless the pattern option is licensed. If the lookup fails or either
                            // check fails, the screen is cleared instead.
                            int screenCnt = Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants.LayoutAssistant.GetScreenCount(control_info.ScreenCount);
                            if (screenCnt <= Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants.RegistryAssistant.Instance.OperationMaxScreenNumber 
                                || Lorvolin.Bus.Asx.FW.Common.ConstantManager.Lineup == Lorvolin.Bus.Asx.FW.Common.ConstantManager.LineUpKind.ASMSE46)
                            {
                                if (screenCnt <= AUTOGROUP_SCREEN_CNT || Lorvolin.Bus.Asx.FW.Common.ConstantManager.OptionList.Contains(Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage.OptionFunction.OPTION_AutoGroupScreenPattern))
                                {
                                    // A GROUP_SELECTED key event with NON_PRESET status is built
                                    // for the requested group number and handed to
                                    // CuController_GroupSelect. The HTTP command therefore takes
                                    // the same path as a group selection made on the controller.
                                    var cu950arg = new Lorvolin.Bus.Asx.FW.ControllerLib.Cu950.Cu950KeyEventArgs(Lorvolin.Bus.Asx.FW.ControllerLib.Cu950.Cu950Function.GROUP_SELECTED, e.GroupNo, Lorvolin.Bus.Asx.FW.ControllerLib.Cu950.KeyStatus.NON_PRESET, null);
                                    this.cu950Control.CuController_GroupSelect(sender, cu950arg);
                                    isGroupAreaChanging = true;
                                }
                            }
                        }
                        // When the group was passed on, that path handles the display. Otherwise
                        // the play state returns to Viewing, all areas are stopped and the image
                        // area is cleared.
                        if (isGroupAreaChanging) { break; }
                        this._commonData.PlayState = Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.PlayStateType.Viewing;
                        this.LiveIPAssist?.WcfCtl?.StopAllAreaNty(0);
                        this._displayControl.ClearImageArea();
                        break;
                    }
                case Lorvolin.Bus.Asx.FW.HttpCommandLib.HttpCommandType.CHANGE_SEQUENCE:
                    {
                        var program = System.Windows.Window.GetWindow(this) as Lorvolin.Bus.Asx.Gui.ASM300AP.MasterWindow;
                        // When the hosting window is a MasterWindow, its operation tab is selected
                        // before the sequence starts.
                        if (program != null) { program.OpeItem.IsSelected = true; }
                        this.LiveIPAssist?.WcfCtl?.SetSeqModeNty((int)Lorvolin.Bus.Asx.Logic.WcfLiveIP.Common.Define.CAM_MODE.SEQ);
                        clFrameData = new Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvClearFrameNtyData();
                        clFrameData.mode = -1;
                        clFrameData.area = -1;
                        this.LiveIPAssist?.WcfCtl?.ClearFrameNty(clFrameData);
                        bool isStarted = false;
                        if (Lorvolin.Bus.Asx.Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetControllerSequenceInfo(e.SequenceNo, ref seq_info) == 0)
                        {
                            // The sequence record is matched against the items of the sequence
                            // tree view by SequenceSeq. The tree item supplies the SequenceInfo
                            // that StartSequence needs.
                            var target = GetSequenceTreeViewItem(this.SequenceTreeView.ItemsSource as IEnumerable<Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel.AsmTreeViewModel>, seq_info.SequenceSeq);
                            if (target != null)
                            {
                                if (this._displayControl.SequenceTimer != null && this._displayControl.SequenceTimer.IsEnabled)
                                {
                                    this._displayControl.SequenceTimer.Stop();
                                    this._displayControl.SequenceTimer = null;
                                    // Stopping a running sequence here also resets
                                    // _flgFullScreenForm. That flag decides the full-screen toggle
                                    // below.
                                    this._commonData._flgFullScreenForm = false;
                                }
                                int interval = e.SequenceInterval;
                                // A missing or non-positive interval in the command falls back to
                                // the stored live monitor setting. That value is divided by 1000
                                // with integer division, so a stored 5500 gives 5.
                                if (interval <= 0)
                                {
                                    Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel.LiveMonitorSettingModel liveMonitorSettingModel = new Logic.DataModel.SettingDataModel.LiveMonitorSettingModel();
                                    Lorvolin.Bus.Asx.Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetLiveMonitorInfo(ref liveMonitorSettingModel);
                                    interval = liveMonitorSettingModel.SequenceInterval / 1000;
                                }
                                this._displayControl.StartSequence(target.SequenceInfo, interval, Lorvolin.Bus.Asx.FW.Common.ConstantManager.CallControls.OperationScreen, false, false);
                                var isFullscreenMode = false;
                                var window = System.Windows.Window.GetWindow(this);
                                // The full-screen state is read from whichever window type hosts
                                // this control. For any other window it stays false.
                                if (window as Lorvolin.Bus.Asx.Gui.ASM300AP.MasterWindow is Lorvolin.Bus.Asx.Gui.ASM300AP.MasterWindow masterWindow)
                                {
                                    isFullscreenMode = masterWindow.IsFullscreenMode;
                                }
                                else if(window as Lorvolin.Bus.Asx.Gui.ASM300AP.ChildWindow is Lorvolin.Bus.Asx.Gui.ASM300AP.ChildWindow childWindow)
                                {
                                    isFullscreenMode = childWindow.IsFullscreenMode;
                                }
                                // The full-screen button handler is called only when the flag asks
                                // for full screen and the window is not already in that mode.
                                if (!isFullscreenMode && this._commonData._flgFullScreenForm)
                                {
                                    FullScreenButton_Click(null, null);
                                }
                            }
                            // isStarted becomes true whenever the sequence record was found, even
                            // when no tree item matched. The clear-down below therefore runs only
                            // when the lookup fails.
                            isStarted = true;
                        }
                        if (isStarted) { break; }
                        this._commonData.PlayState = Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.PlayStateType.Viewing;
                        this.LiveIPAssist?.WcfCtl?.StopAllAreaNty(0);
                        this._displayControl.ClearImageArea();
                        break;
                    }
                case Lorvolin.Bus.Asx.FW.HttpCommandLib.HttpCommandType.PAUSE_SEQUENCE:
                    {
                        // Pause is set only on an enabled timer that is not already paused. Replay
                        // below does the reverse, so a repeated command changes nothing.
                        if (this._displayControl.SequenceTimer != null && this._displayControl.SequenceTimer.IsEnabled && !this._displayControl.SequenceTimer.IsPause)
                        {
                            this._displayControl.SequenceTimer.IsPause = true;
                        }
                        break;
                    }

                case Lorvolin.Bus.Asx.FW.HttpCommandLib.HttpCommandType.REPLAY_SEQUENCE:
                    {
                        if (this._displayControl.SequenceTimer != null && this._displayControl.SequenceTimer.IsEnabled && this._displayControl.SequenceTimer.IsPause)
                        {
                            this._displayControl.SequenceTimer.IsPause = false;
                        }
                        break;
                    }
                case Lorvolin.Bus.Asx.FW.HttpCommandLib.HttpCommandType.CLOSE_WINDOW:
                    {
                        // The close reason is recorded on the ShutdownManagement instance before
                        // the window is closed. It stays set even if the main window turns out not
                        // to be a MasterWindow.
                        Lorvolin.Bus.Asx.FW.SystemManagementLib.ShutdownManagement.Instance.ClosedOperation =
                            Lorvolin.Bus.Asx.FW.SystemManagementLib.ClosedOperationType.AppClose;
                        var currentWindow = System.Windows.Application.Current.MainWindow as Lorvolin.Bus.Asx.Gui.ASM300AP.MasterWindow;
                        if (currentWindow == null) { break; }
                        // FrmClosingFlg is raised on the main window before Close is called.
                        currentWindow.FrmClosingFlg = true;
                        currentWindow.Close();
                        break;
                    }
                case Lorvolin.Bus.Asx.FW.HttpCommandLib.HttpCommandType.POWER_RESTART:
                    {
                        // Restart and shutdown both only record a different ClosedOperation value
                        // and close the main window. The window is not cast, and no flag is set on
                        // it.
                        Lorvolin.Bus.Asx.FW.SystemManagementLib.ShutdownManagement.Instance.ClosedOperation =
                            Lorvolin.Bus.Asx.FW.SystemManagementLib.ClosedOperationType.ReSpring;
                        System.Windows.Application.Current.MainWindow.Close();
                        break;
                    }
                case Lorvolin.Bus.Asx.FW.HttpCommandLib.HttpCommandType.POWER_SHUTDOWN:
                    {
                        Lorvolin.Bus.Asx.FW.SystemManagementLib.ShutdownManagement.Instance.ClosedOperation =
                            Lorvolin.Bus.Asx.FW.SystemManagementLib.ClosedOperationType.Shutdown;
                        System.Windows.Application.Current.MainWindow.Close();
                        break;
                    }
                case Lorvolin.Bus.Asx.FW.HttpCommandLib.HttpCommandType.ALARM_FRAME:
                    {
                        // Alarm frames are ignored while the play state is Emergency. Return and
                        // break have the same effect here.
                        if (this._commonData.PlayState == Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.PlayStateType.Emergency ) { return; }
                        int area = -1;
                        foreach (var targetFrame in e.AlarmFrame)
                        {
                            // Each frame whose position maps to an area is sent with the current
                            // area mode, its color and its effect, followed by an area refresh.
                            // Frames whose position does not map are skipped.
                            if (this._displayControl.ChangeAreaPsitionForASM30HttpCommand(targetFrame.position, out area))
                            {
                                var alarmFrameData = new Logic.WcfLiveIP.Server.Data.SvAlarmFrameNtyData();
                                alarmFrameData.area = area;
                                alarmFrameData.mode = (int)this._commonData._areaMode;
                                alarmFrameData.color = targetFrame.color;
                                alarmFrameData.effect = targetFrame.effect;

                                this.LiveIPAssist?.WcfCtl?.AlarmFrameNty(alarmFrameData);
                                this.LiveIPAssist?.WcfCtl?.AreaRefleshNty(true);
                            }
                        }
                        break;
                    }
                case Lorvolin.Bus.Asx.FW.HttpCommandLib.HttpCommandType.CHANGE_METADATA:
                    {
                        // CHANGE_METADATA is accepted but does nothing.
                        break;
                    }
                default:
                    {
                        // Any other command type is only written to the trace log.
                        Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("TRACE", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.TRACE, "LiveMainForm.HttpCommandArrvalExecution() HttpCommandTypeが異常");
                        break;
                    }
            }
        }
    }
}
