/*
 * Starts live video in display areas, applies the result of an area-count change, and reports
 * distortion-correction state for a live-view display. ChangeRaiseNumberOfArea and
 * GetSelectAreaDistortionCorrectionEnable send a request through LiveIP_Assist.WcfCtl.
 * ChangeRaiseNumberOfAreaRes takes a result payload and updates flags in _G, toolbar buttons, and
 * the camera panels that match the selected camera's capabilities.
 * StartLiveForEquipmentAndPosition stops current playback, audio and cropping, and maps the
 * equipment's cameras onto the 64 display-area slots in _owner._commonData._areaInfo. It then
 * starts live view or pushes the whole layout under a mutex, and restores area mode, play
 * continuation, timeline data and operation logs. State is shared through _G, _owner._commonData
 * and the owner window's controls.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Color = System.Drawing.Color;
using ConstantManager = Lorvolin.Bus.Asx.FW.Common.ConstantManager;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    public partial class DisplayControl : WcfCall
    {
        /// <summary>
        /// Applies an area-change result in three parts. It copies the payload flags into _G and
        /// silences mic and sound. It queues two dispatcher actions that set toolbar state from
        /// those flags. It then looks up the selected area's camera capabilities and shows or hides
        /// the matching control panels.
        /// </summary>
        public void ChangeRaiseNumberOfAreaRes(ClChangeRaiseNumberOfAreaData data)
        {
            // -1 is the default relatedOperation in ChangeRaiseNumberOfArea and means no related
            // operation; any other value clears the camera-select action by passing null.
            if (data.relatedOperation != -1)
            {
                LiveIP_Assist?.WcfCtl?.SetActionForCameraSelect(null);
            }

            // The queued dispatcher actions below read these _G fields, so they must be set before
            // the BeginInvoke calls; the actions see whatever _G holds when they finally run.
            _G._JudgeImage = data.judgeImage;
            _G._distortionCorrectionEnable = data.disioration;
            _G._dewarpControlVisible = data.dewarpControlVisible;

            _owner.MicState(ClMicStateNtyData.MicType.off);
            _owner.SoundState(ClSoundStateNtyData.SoundType.off);

            _owner._commonData._isChangeFishEyeDecode = false;

            // Edit-monitor mode is switched on only if the MOR grid is collapsed here, and
            // switched off further down only if the grid is visible then.
            if (_owner.MORGrid.Visibility == Visibility.Collapsed)
            {
                _owner.morControl.SetMORRRectEditMonitorMode(true);
            }

            _owner.MicSetupControlEnable(false);

            if (LiveIP_Assist != null)
            {
                LiveIP_Assist.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.mic, "1");
            }

            // The action is queued on the owner's dispatcher, not run inline, so an exception in
            // it never reaches this method's caller; the catch logs it instead.
            _owner.Dispatcher.BeginInvoke(
                new Action(() =>
                {
                    try
                    {
                        _owner.AlarmChange(OperationContent.MainFrmImageIdx.imgIdx3DateAm);
                        _owner.ErrChange(OperationContent.MainFrmImageIdx.imgIdx3DateAm);
                        _owner.SdBuckupChange(OperationContent.MainFrmImageIdx.imgIdx3Sta);

                        // Save and print are enabled only in single-area mode with a judge image;
                        // in other modes both are always disabled. Without print permission, the
                        // single-area branch leaves them as they were. Enhancement is toggled only
                        // when the VIDEO_ENHANCEMENT option is licensed.
                        if (_G._areaMode == AreaModeType._1)
                        {
                            if (FW.Account.PermissionController.Instance.QueryCommandCategory("print"))
                            {
                                if (_G._JudgeImage)
                                {
                                    _owner.ToolbarPicturePreservation.IsEnabled = true;
                                    _owner.ToolbarPrint.IsEnabled = true;
                                }
                                else
                                {
                                    _owner.ToolbarPicturePreservation.IsEnabled = false;
                                    _owner.ToolbarPrint.IsEnabled = false;
                                }
                            }

                            if (FW.Common.ConstantManager.OptionList.Contains(FW.Common.LicenceKeyManage.OptionFunction.VIDEO_ENHANCEMENT))
                            {
                                if (_G._JudgeImage)
                                {
                                    _owner.commonControl.ChangeEnhancementEnable(true, _G._areaMode, _G._selectArea);
                                }
                                else
                                {
                                    _owner.commonControl.ChangeEnhancementEnable(false, _G._areaMode, _G._selectArea);
                                }
                            }
                        }
                        else
                        {
                            _owner.ToolbarPicturePreservation.IsEnabled = false;
                            _owner.ToolbarPrint.IsEnabled = false;
                            if (FW.Common.ConstantManager.OptionList.Contains(FW.Common.LicenceKeyManage.OptionFunction.VIDEO_ENHANCEMENT))
                            {
                                _owner.commonControl.ChangeEnhancementEnable(false, _G._areaMode, _G._selectArea);
                            }
                        }

                        // EndExclusionCtlNty goes out last, after the toolbar and screen count are
                        // updated; if an earlier step in this action throws, it is skipped.
                        AreaModeToScreenCnt(_G._areaMode);

                        _owner.LiveIPAssist?.WcfCtl?.EndExclusionCtlNty(data.callControl);
                    }
                    catch (Exception e)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + e.ToString());
                    }
                })
            );

            // All capability flags stay false unless camera-info permission is granted, the
            // selected area has a camera (ID not 0), the database lookup returns 0 and the model
            // has a positive CameraId. Short-circuit order means GetCameraInfo runs only after the
            // first checks pass.
            CommandInfo cinfo;
            FW.Account.PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out cinfo);
            CameraModel model = null;

            bool fishEyeFunction = false;
            bool twistFunction = false;
            bool acFunction = false;
            bool whiteLedFunction = false;
            bool glasslhFunction = false;
            bool radarTransFunc = false;

            if (cinfo != null && _G._areaInfo[_G._selectArea].imageInfo.cameraID != 0 && cinfo.CommandStatus == CommandStatus.OK
                && ASDBRemoteObjectWrapper.GetCameraInfo(_G._areaInfo[_G._selectArea].imageInfo.cameraID, ref model) == 0 && model.CameraId > 0)
            {
                fishEyeFunction = CapabilityInfoCommon.CheckFishEyeFunction(model.DispCatalogName, model.VersionNo);
                acFunction = CapabilityInfoCommon.CheckActiveClearSight(model.DispCatalogName, model.VersionNo);
                whiteLedFunction = CapabilityInfoCommon.CheckWhiteLedFunction(model.DispCatalogName, model.VersionNo);
                glasslhFunction = CapabilityInfoCommon.CheckGlassHeaterFunction(model.DispCatalogName, model.VersionNo);
                // The single & evaluates both radar checks; the flag is true only for a
                // millimeter-wave radar model on a radar channel.
                radarTransFunc = RadarCommon.IsMillimeterWaveRadar(model.DispCatalogName) & RadarCommon.IsRadarCh(model.EncChannelId);

                // For equipment type 0, wiper support depends on the pan-tilt type matching
                // STROKES_SWITCH_7A_TAGNO; for type 1 it comes from the capability check; any
                // other type leaves it false.
                if (_G._areaInfo[_G._selectArea].imageInfo.equipmentType == 0)
                {
                    if (model.PanTiltType == STROKES_SWITCH_7A_TAGNO)
                    {
                        twistFunction = true;
                    }
                }
                else if (_G._areaInfo[_G._selectArea].imageInfo.equipmentType == 1)
                {
                    twistFunction = CapabilityInfoCommon.CheckWiperFunction(model.DispCatalogName, model.VersionNo);
                }
            }

            // Enables the fisheye button only when all of these hold: a judge image is shown, the
            // icon type is in the listed set, the camera has fisheye capability, distortion
            // correction is on, the user has control permission, _pcMorCheckFlag is clear and the
            // dewarp control is hidden.
            _owner.Dispatcher.BeginInvoke(
                new Action(() =>
                {
                    try
                    {
                        bool disp = false;

                        if (_G._JudgeImage)
                        {
                            string iconType = _G._areaInfo[_G._selectArea].imageInfo.iconType;
                            if (iconType == "ND400" || iconType == "NV200" || iconType == "FishEyeCamera"
                                || iconType == "NX400" || iconType == "NX200" || iconType == "NX300" || iconType == "NX100"
                                || iconType == "NU101" || iconType == "NU201" || iconType == "NU300" || iconType == "NU301"
                                || iconType == "NX210" || iconType == "NX310" || iconType == "NX410" || iconType == "NX510")
                            {
                                if (
                                    fishEyeFunction
                                    && _G._distortionCorrectionEnable
                                    && FW.Account.PermissionController.Instance.QueryCommandCategory("control")
                                    && !_G._pcMorCheckFlag
                                    && !_G._dewarpControlVisible
                                    )
                                {
                                    disp = true;
                                }
                            }
                        }

                        _owner.ToolbarFishEyeButton.IsEnabled = disp;
                    }
                    catch (Exception e)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + e.ToString());
                    }
                })
            );

            _owner.ToolbarCropping01.IsEnabled = false;
            _owner.ToolbarCropping05.IsEnabled = false;

            // Cropping is cancelled for every display method except DotByDot; the notification
            // object only supplies the "0" message, sent with the current area mode and selected
            // area.
            if (RegistryAssistant.Instance.ImageDisplayMethod != RegistryAssistant.ImageDisplayMethodType.DotByDot)
            {
                Logic.WcfLiveIP.Server.Data.SvCroppingNtyData svCroppNty = new Logic.WcfLiveIP.Server.Data.SvCroppingNtyData();
                svCroppNty.msgdata = "0";
                if (LiveIP_Assist != null)
                {
                    LiveIP_Assist.WcfCtl?.CroppingNty(SvCroppingNtyData.CroppingAreaType.cancel1, svCroppNty.msgdata, (int)_G._areaMode, _G._selectArea);
                }
            }

            if (_owner.MORGrid.Visibility == Visibility.Visible)
            {
                _owner.morControl.SetMORRRectEditMonitorMode(false);
            }

            if (twistFunction)
            {
                _owner.wiperPanel.Visibility = Visibility.Visible;
            }
            else
            {
                _owner.wiperPanel.Visibility = Visibility.Collapsed;
            }

            // A wiper or radar camera always hides the privacy panel; otherwise
            // SetPrivacyModeVisible decides.
            if (twistFunction || radarTransFunc)
            {
                _owner.privacyPanel.Visibility = Visibility.Collapsed;
            }
            else
            {
                SetPrivacyModeVisible();
            }

            // Showing ActiveClearSight hides the audio file panel; when the camera lacks it, the
            // audio file panel is left as it was.
            if (acFunction)
            {
                _owner.activeClearSightPanel.Visibility = Visibility.Visible;
                _owner.audioFilePanel.Visibility = Visibility.Collapsed;
            }
            else
            {
                _owner.activeClearSightPanel.Visibility = Visibility.Collapsed;
            }

            if (whiteLedFunction)
            {
                _owner.whiteledPanel.Visibility = Visibility.Visible;
                // IsChecked is nullable, so a null toggle state counts as unchecked and disables
                // the combo box.
                if (_owner.WhiteledToggle.IsChecked == true)
                {
                    _owner.WhiteledComboBox.IsEnabled = true;
                }
                else
                {
                    _owner.WhiteledComboBox.IsEnabled = false;
                }
            }
            else
            {
                _owner.whiteledPanel.Visibility = Visibility.Collapsed;
            }

            if (glasslhFunction)
            {
                _owner.glassheaterPanel.Visibility = Visibility.Visible;
            }
            else
            {
                _owner.glassheaterPanel.Visibility = Visibility.Collapsed;
            }

            // Radar cameras swap in the transmit panel and hide the compensation, super dynamic
            // and auto back focus panels; all other cameras get the reverse.
            if (radarTransFunc)
            {
                _owner.radarTransmitPanel.Visibility = Visibility.Visible;

                _owner.compensationPanel.Visibility = Visibility.Collapsed;
                _owner.superDynamicPanel.Visibility = Visibility.Collapsed;
                _owner.autoBackFcusPanel.Visibility = Visibility.Collapsed;
            }
            else
            {
                _owner.radarTransmitPanel.Visibility = Visibility.Collapsed;

                _owner.compensationPanel.Visibility = Visibility.Visible;
                _owner.superDynamicPanel.Visibility = Visibility.Visible;
                _owner.autoBackFcusPanel.Visibility = Visibility.Visible;
            }

            // Resets preset and AUX controls to index 0 for the newly selected area.
            _owner.cameraControl.SetPresetControl(_G._areaInfo[_G._selectArea], 0);
            _owner.cameraControl.SetAUXControl(0);
        }

        /// <summary>
        /// Sends the area-change request. The area number is 0 in single-area mode, otherwise
        /// selectArea: a non-single mode with selectArea 5 sends 5, while _1 with selectArea 5
        /// sends 0. Nothing is sent if LiveIP_Assist or WcfCtl is null.
        /// </summary>
        public void ChangeRaiseNumberOfArea(AreaModeType areaMode, int selectArea, ConstantManager.CallControls callControl = ConstantManager.CallControls.None, int relatedOperation = -1)
        {
            int areaModeNo = -1;

            if (areaMode == AreaModeType._1)
            {
                areaModeNo = 0;
            }
            else
            {
                areaModeNo = (int)selectArea;
            }

            LiveIP_Assist?.WcfCtl?.ChangeRaiseNumberOfAreaNty((int)areaMode, areaModeNo, callControl, relatedOperation);
        }

        /// <summary>
        /// Uses the same area-number rule as ChangeRaiseNumberOfArea, asks WcfCtl synchronously,
        /// and caches the answer in _G before returning it. LiveIP_Assist and WcfCtl must be
        /// non-null, as they are dereferenced directly.
        /// </summary>
        public bool GetSelectAreaDistortionCorrectionEnable()
        {
            APLog.Print("MainForm", APLog.LogLevel.Trace, "GetSelectAreaDistortionCorrectionEnable()");

            int areaMode = (int)_G._selectArea;

            if (_G._areaMode == AreaModeType._1)
            {
                areaMode = 0;
            }

            _G._distortionCorrectionEnable = LiveIP_Assist.WcfCtl.DistortionCorrectionReq((int)_G._areaMode, areaMode);

            return _G._distortionCorrectionEnable;
        }

        /// <summary>
        /// Starts live video for eq's cameras with position as the target area. callControl is
        /// forwarded to the final area-mode change, and exflg picks which operation-log key is
        /// written per camera.
        /// </summary>
        public void StartLiveForEquipmentAndPosition(EquipmentModel eq, int position, ConstantManager.CallControls callControl, bool exflg=false)
        {
            APLog.Print("MainForm", APLog.LogLevel.Trace, "StartLiveForEquipmentAndPosition() position = " + position.ToString());

            // Equipment of type 1 goes on even with no cameras; the loops then do nothing and,
            // since the count is not 1, the multi-area branch runs.
            if (eq.EquipmentType != 1 && eq.CameraList.Count == 0)
            {
                APLog.Print("MainForm", APLog.LogLevel.Trace, "StartLiveForEquipmentAndPosition() No Camera.");
                return;
            }

            // DisposeDataMode stays true for the rest of this method and is cleared at the end
            // only when no play-continue pause is recorded; the early return above leaves it
            // untouched.
            if (_owner.cu950Control.cu950ControllerEventManager != null)
            {
                _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = true;
            }

            StopControlTimer();

            #region StopAllPlay

            StopImageAreaReportEntry();

            // Continuation is announced here under the same condition that later calls
            // PlayContinue, so playback can resume after the new cameras are placed.
            if (_G.PlayState != PlayStateType.STOP && Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants.RegistryAssistant.Instance.PlayContiniue)
            {
                LiveIP_Assist?.WcfCtl?.PlayContinueStartNty();
            }

            LiveIP_Assist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.sound, "0");

            LiveIP_Assist?.WcfCtl?.CroppingNty(SvCroppingNtyData.CroppingAreaType.cancel2, "0", (int)_G._areaMode, _G._selectArea);

            _owner._commonData._lastGroupID = 0;

            // On camera-control pages 2 or 3 the mic-return click handler is invoked directly with
            // null arguments to leave those pages.
            if (_owner._commonData.cameraControlPanelPage == 2 || _owner._commonData.cameraControlPanelPage == 3)
            {
                _owner.commonControl.picMicReturn_MouseClick(null, null);
            }

            #endregion StopAllPlay

            int areaMode = (int)_owner._commonData._areaMode;

            int equipmentID = eq.EquipmentId;

            // For equipment type -1, the ID comes from its cameras: the first camera whose
            // equipment is type 0 wins, else the last camera's equipment. Example: cameras of
            // equipment 10 (type 1) then 20 (type 0) give 20. This ID is used only for
            // PlayContinue.
            if (eq.EquipmentType == -1)
            {
                foreach (KeyValuePair<int, CameraModel> pair in eq.CameraList)
                {
                    equipmentID = pair.Value.EquipmentId;

                    if (getEquipmentModelInfo(pair.Value.EquipmentId).EquipmentType == 0)
                    {
                        break;
                    }
                }
            }

            // Builds the target area list. With one camera or camera-select display, there is one
            // target: the selected area in single mode, otherwise position. Otherwise all live
            // areas at or after position are used; areas {0,1,2,3} with position 2 give {2,3}.
            List<int> tmpCameraSelectNo = new List<int>();
            if (eq.CameraList.Count == 1 || GetCameraSelectDisplay())
            {
                //通常表示
                if ((int)_owner._commonData._areaMode == (int)AreaModeType._1)
                {
                    tmpCameraSelectNo.Add((int)_owner._commonData._selectArea);
                }
                else
                {
                    tmpCameraSelectNo.Add(position);
                }
            }
            else
            {
                tmpCameraSelectNo = GetLiveIPAreas(_owner._commonData._areaMode);
                List<int> removeList = new List<int>();
                //カメラ選択の場合、選択した表示域より小さい表示域を使用することがある
                foreach (int no in tmpCameraSelectNo)
                {
                    if (no < position)
                    {
                        removeList.Add(no);
                    }
                }
                foreach (int no in removeList)
                {
                    tmpCameraSelectNo.Remove(no);
                }
            }

            List<int> alreadyAssignList = new List<int>();

            Dictionary<int, List<int>> equipInfo = new Dictionary<int, List<int>>();
            // Cameras are taken in the dictionary's enumeration order, and CompressType 4 cameras
            // are skipped. Each camera is first cleared from any area already showing it, then
            // placed in the lowest-numbered remaining target, then recorded in equipInfo. If the
            // target list starts empty, the first camera is still recorded and the loop stops.
            foreach (KeyValuePair<int, CameraModel> pair in eq.CameraList)
            {
                if (pair.Value.CompressType != 4)
                {//トークカメラは映像が出ないので、Live起動対象から外す。
                    int setEquipmentID = pair.Value.EquipmentId;   //機器ID
                    int setCameraID = pair.Value.CameraId;         //カメラID  
                    int channelId = pair.Value.ChannelId;          //カメラCH
                    string cameraName = pair.Value.CameraName;     //カメラ名

                    //既に配信している場合はクリア
                    for (int i = 0; i < 64; i++)
                    {
                        if (_owner._commonData._areaInfo[i].imageInfo.cameraID == setCameraID)
                        {
                            LiveIP_Assist?.WcfCtl?.AreaClearSearchNty((int)_owner._commonData._areaMode, i);

                            _owner._commonData._areaInfo[i].imageInfo.equipmentID = 0;
                            _owner._commonData._areaInfo[i].imageInfo.equipmentName = "";
                            _owner._commonData._areaInfo[i].imageInfo.equipmentType = 0;
                            _owner._commonData._areaInfo[i].imageInfo.cameraID = 0;
                            _owner._commonData._areaInfo[i].imageInfo.cameraCH = 0;
                            _owner._commonData._areaInfo[i].imageInfo.cameraName = "";

                            _owner._commonData._areaInfo[i].imageInfo.type = "NW";
                            _owner._commonData._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = "";
                            _owner._commonData._areaInfo[i].imageInfo.iconType = "";
                            _owner._commonData._areaInfo[i].imageInfo.getTarget = 0;
                        }
                    }

                    for (int i = 0; i < 64; i++)
                    {
                        if (tmpCameraSelectNo.Contains(i))
                        {
                            CameraModel cameraModel = null;
                            // 通常表示で選択アイコンの設定
                            _owner._commonData._areaInfo[i].imageInfo.equipmentID = setEquipmentID;
                            _owner._commonData._areaInfo[i].imageInfo.equipmentName = GetEquipmentName(setEquipmentID);
                            _owner._commonData._areaInfo[i].imageInfo.equipmentType = GetEquipmentType(setEquipmentID);
                            _owner._commonData._areaInfo[i].imageInfo.cameraID = setCameraID;
                            _owner._commonData._areaInfo[i].imageInfo.cameraCH = channelId;
                            _owner._commonData._areaInfo[i].imageInfo.cameraName = cameraName;

                            _owner._commonData._areaInfo[i].imageInfo.type = "NW";
                            _owner._commonData._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = "";
                            _owner._commonData._areaInfo[i].imageInfo.getTarget = 0;

                            // The icon type comes from the equipment manager only when the camera
                            // maps to a nonzero equipment ID; getTarget stays 0 unless the
                            // database lookup returns 0.
                            if (GetEquipmentID(setCameraID) != 0)
                            {
                                _owner._commonData._areaInfo[i].imageInfo.iconType = FW.Equipments.EquipmentManager.Instance.GetInfo(setEquipmentID, "IconType");
                                if (ASDBRemoteObjectWrapper.GetCameraInfo(_owner._commonData._areaInfo[i].imageInfo.cameraID, ref cameraModel) == 0)
                                {
                                    _owner._commonData._areaInfo[i].imageInfo.getTarget = cameraModel.GetTarget;
                                }
                            }
                            else
                            {
                                _owner._commonData._areaInfo[i].imageInfo.iconType = "";
                            }

                            // Removing the used index makes the next camera take the next free
                            // target; break stops at one area per camera.
                            tmpCameraSelectNo.Remove(i);
                            alreadyAssignList.Add(i);
                            break;
                        }
                    }

                    if (!equipInfo.ContainsKey(setEquipmentID))
                    {
                        equipInfo.Add(setEquipmentID, new List<int>());
                    }
                    equipInfo[setEquipmentID].Add(setCameraID);

                    //選択が埋まった ら抜ける
                    if (tmpCameraSelectNo.Count == 0)
                    {
                        break;
                    }
                }
            }

            // A single camera is cleared and started at position even in single-area mode, then
            // selected by camera ID; this branch does not check CompressType.
            if (eq.CameraList.Count == 1)//masterカメラ１つの場合
            {
                foreach (KeyValuePair<int, CameraModel> pair in eq.CameraList)
                {
                    LiveIP_Assist?.WcfCtl?.AreaClearSearchNty((int)_owner._commonData._areaMode, position);
                    LiveIP_Assist?.WcfCtl?.LiveStartNty(SvLiveStartNtyData.LiveType.liveStart, areaMode, position, pair.Value.EquipmentId, pair.Value.CameraId, "");
                    LiveIP_Assist?.WcfCtl?.ChangeSelectAreaNty(pair.Value.CameraId);
                }
            }
            else
            {
                // Builds a 64-entry layout. In single mode only entry 0 is filled, with area 0's
                // geometry and the selected area's camera, and the selection resets to 0.
                // Otherwise every area is copied and position becomes the selection.
                List<ImageAreaInfoData> imageAreaInfoDataList = new List<ImageAreaInfoData>();//表示情報データリスト
                if ((int)_owner._commonData._areaMode == (int)AreaModeType._1)
                {
                    for (int i = 0; i < 64; i++)
                    {
                        ImageAreaInfoData imageAreaInfoData = new ImageAreaInfoData();
                        if (i == 0)
                        {
                            // Live起動要求を行ったカメラ
                            imageAreaInfoData.width = _owner._commonData._areaInfo[0].width;
                            imageAreaInfoData.height = _owner._commonData._areaInfo[0].height;
                            imageAreaInfoData.locationX = _owner._commonData._areaInfo[0].locationX;
                            imageAreaInfoData.locationY = _owner._commonData._areaInfo[0].locationY;
                            imageAreaInfoData.equipmentID = _owner._commonData._areaInfo[(int)_owner._commonData._selectArea].imageInfo.equipmentID;
                            imageAreaInfoData.cameraID = _owner._commonData._areaInfo[(int)_owner._commonData._selectArea].imageInfo.cameraID;
                            imageAreaInfoData.getTarget = _owner._commonData._areaInfo[(int)_owner._commonData._selectArea].imageInfo.getTarget;
                            imageAreaInfoData.type = _owner._commonData._areaInfo[(int)_owner._commonData._selectArea].imageInfo.type;
                            imageAreaInfoData.alarmMessage = _owner._commonData._areaInfo[(int)_owner._commonData._selectArea].imageInfo.additionImageInfo.alarmMessage;
                            imageAreaInfoDataList.Add(imageAreaInfoData);
                        }
                        else
                        {
                            imageAreaInfoData.width = 0;
                            imageAreaInfoData.height = 0;
                            imageAreaInfoData.locationX = 0;
                            imageAreaInfoData.locationY = 0;
                            imageAreaInfoData.equipmentID = 0;
                            imageAreaInfoData.cameraID = 0;
                            imageAreaInfoData.getTarget = 0;
                            imageAreaInfoData.type = string.Empty;
                            imageAreaInfoData.alarmMessage = string.Empty;
                            imageAreaInfoDataList.Add(imageAreaInfoData);
                        }
                    }
                    _owner._commonData._selectArea = 0;
                }
                else
                {
                    for (int i = 0; i < 64; i++)
                    {
                        ImageAreaInfoData imageAreaInfoData = new ImageAreaInfoData();
                        imageAreaInfoData.width = _owner._commonData._areaInfo[i].width;
                        imageAreaInfoData.height = _owner._commonData._areaInfo[i].height;
                        imageAreaInfoData.locationX = _owner._commonData._areaInfo[i].locationX;
                        imageAreaInfoData.locationY = _owner._commonData._areaInfo[i].locationY;
                        imageAreaInfoData.equipmentID = _owner._commonData._areaInfo[i].imageInfo.equipmentID;
                        imageAreaInfoData.cameraID = _owner._commonData._areaInfo[i].imageInfo.cameraID;
                        imageAreaInfoData.getTarget = _owner._commonData._areaInfo[i].imageInfo.getTarget;
                        imageAreaInfoData.type = _owner._commonData._areaInfo[i].imageInfo.type;
                        imageAreaInfoData.alarmMessage = _owner._commonData._areaInfo[i].imageInfo.additionImageInfo.alarmMessage;
                        imageAreaInfoDataList.Add(imageAreaInfoData);
                    }
                    _owner._commonData._selectArea = position;
                }

                //表示域フォーム の自動リサイズ処理を実行
                liveMainFormIP_resize();

                //再描画一括停止開始
                AsmMutex.WaitMutex(AsmMutex.MutexMessage, -1);
                // Redraw is suspended while all areas stop and the new layout is pushed. The
                // nested finally blocks always re-enable redraw and release the mutex, so the
                // mutex is freed even if re-enabling throws.
                try
                {
                    LiveIP_Assist?.WcfCtl?.AreaImageNty(false);

                    // ジャンル共通配信停止
                    var data = new SvImageInfoNtyData();
                    data.areaMode = (int)_owner._commonData._areaMode;
                    data.selectArea = _owner._commonData._selectArea;
                    data.area = imageAreaInfoDataList;

                    LiveIP_Assist?.WcfCtl?.StopAllAreaNty(0);
                    LiveIP_Assist?.WcfCtl?.ImageInfoNty(data);
                }
                finally
                {
                    //再描画一括停止終了
                    try
                    {
                        LiveIP_Assist?.WcfCtl?.AreaImageNty(true);
                    }
                    finally
                    {
                        AsmMutex.ReleaseMutex(AsmMutex.MutexMessage);
                    }
                }
                // After the layout is pushed, the areas are refreshed and the area-click handling
                // runs for the new selection.
                LiveIP_Assist?.WcfCtl?.AreaRefleshNty(true);

                imageArea_AreaClick();
            }
            // ライブ表示域、選択域記憶
            if ((int)_owner._commonData._areaMode != (int)AreaModeType._1)
            {
                // Outside single mode the selection is set to position again, which also covers
                // the single-camera branch that never set it.
                _owner._commonData._selectArea = position;
            }

            // Camera-select display or area mode _37 forces a switch to single-area mode; for _37,
            // PrevAreaMode becomes _1 first.
            if (GetCameraSelectDisplay() || _G._areaMode == AreaModeType._37)
            {
                if (_G._areaMode == AreaModeType._37)
                {
                    PrevAreaMode = AreaModeType._1;
                }
                mnuStrokesSwitch(AreaModeType._1, ConstantManager.CallControls.basecontrol, true);
            }

            // Also when already in single mode, a previous mode of _37 is replaced by _1.
            if (_G._areaMode == AreaModeType._1 && PrevAreaMode == AreaModeType._37)
            {
                PrevAreaMode = AreaModeType._1;
            }

            if (_owner._commonData.PlayState != PlayStateType.STOP && Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants.RegistryAssistant.Instance.PlayContiniue)
            {
                // Resumes playback for the equipment ID chosen above; otherwise the play state is
                // forced to STOP.
                PlayContinue(equipmentID);
            }
            else
            {
                _owner._commonData.PlayState = PlayStateType.STOP;
            }

            // 表示域に描画されていない表示域を再描画する -> 操作対象と再描画対象が被る時がある
            LiveIP_Assist?.WcfCtl?.AreaRefleshNty(true);

            // Requests timeline data from one day before the display date to one second short of
            // two days after it. A display time of 10:00 on day D gives D-1 10:00 to D+2 09:59:59.
            DateTime ss = _owner.TimeLine.DisplayDate;
            DateTime st = ss.AddDays(-1);
            DateTime ee = _owner.TimeLine.DisplayDate;
            DateTime et = ee.AddDays(2).AddSeconds(-1);

            StartTimeLineDataGetThread(st, et, _owner.TimeLine.DisplayStartDateTime, _owner.TimeLine.DisplayEndDateTime);


            // The area-mode change is applied last, using the final area mode and the caller's
            // callControl.
            imageArea_AreaModeChange(_owner._commonData._areaMode, callControl);

            // Writes one operation log per camera recorded in equipInfo, keyed by equipment and
            // camera ID; exflg selects the external-command key instead of the icon-click key.
            foreach (KeyValuePair<int, List<int>> item in equipInfo)
            {
                foreach (int cameraId in item.Value)
                {
                    if (exflg) {
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_EXTERNAL_COMMAND_POS", item.Key, cameraId);
                    }
                    else { 
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_EQUIP_CLICK_CAMERA_ICON", item.Key, cameraId);
                    }
                }
            }


            // DisposeDataMode is cleared only when no play-continue pause time is set; otherwise
            // it stays true.
            if (_owner.cu950Control.cu950ControllerEventManager != null && _G._playContinuePause == DateTime.MinValue)
            {
                _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
            }
        }
    }
}
