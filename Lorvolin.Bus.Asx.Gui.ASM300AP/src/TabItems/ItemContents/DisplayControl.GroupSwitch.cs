/*
 * Switches the live display to a camera group and tells the live-image server about the new
 * layout. The handler stops leveling, the control timer and area reporting, sends the group's
 * audio and cropping notices, then rebuilds every area slot in _G._areaInfo from the group's
 * cameras, flagging cameras listed as faulty. The slot list goes to the server under the message
 * mutex. UI updates are then queued on the owner's dispatcher and the play state is set. A
 * repeated sequence-timer test decides whether the layout is fully refreshed or only its contents
 * change. Leveling and exclusion control are restored in a finally block, and any exception is
 * logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Lorvolin.Bus.Asx.Gui;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using CommonConstants = Lorvolin.Bus.Asx.FW.Common.ConstantManager.CommonConstants;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    public partial class DisplayControl : WcfCall
    {

        /// <summary>
        /// Rebuilds the display for groupInfo. speedUp asks for the lighter update used between
        /// sequence steps, message is turned into each slot's alarm text, sequenceTimerFlag asks
        /// the server to arm its sequence timer for this tab, and callControl is passed to the
        /// area-mode change and to the closing exclusion notice.
        /// </summary>
        private void lvwGroup_MouseClick(CameraGroupModel groupInfo, bool speedUp, ConstantManager.CallControls callControl, string message, bool sequenceTimerFlag, int mode)
        {
            // Loop index over the area slots, declared outside the loop because it is shared by
            // the try blocks below.
            int i = 0;
            // Set when any rebuilt slot ends up with a nonzero equipment id; picks the value sent
            // with the camera-layout notice.
            bool cameraExists = false;

            try
            {
                APLog.Print("MainForm", APLog.LogLevel.Info, "lvwGroup_MouseClick() START");

                try
                {
                    #region Leveling End

                    // Leveling data handling is suspended for the whole switch, and the finally
                    // block at the end turns it back on. The null check lets the switch proceed
                    // when no controller event manager exists.
                    if(_owner.cu950Control.cu950ControllerEventManager != null)
                    {
                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = true;
                    }
                    StopControlTimer();

                    #endregion

                    StopImageAreaReportEntry();
                    // Despite its name, this is the layout mode the new group needs, derived from
                    // its screen count. The slot loop and the sequence tests compare it with the
                    // mode shown before the click.
                    ImageAreaUC.AreaModeType preAreaMode = this.ScreenCntToAreaMode(groupInfo.ScreenCount);
                    ImageAreaUC.AreaModeType curAreaMode = this._G._areaMode;
                    // Stays 0 unless playback is running with continuation enabled. In that case
                    // it holds the equipment handed to PlayContinue at the end.
                    int saveEquipmentId = 0;

                    // Two paths depending on playback. If playback is running and continuation is
                    // enabled, the play-continue notice is sent and playback is left running.
                    // Otherwise any play that has started is stopped.
                    if (this._G.PlayState == ImageAreaUC.PlayStateType.PLAY && Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants.RegistryAssistant.Instance.PlayContiniue)
                    {
                        //再生中
                        this.LiveIP_Assist?.WcfCtl?.PlayContinueStartNty();

                        // Taken from the selected slot before the loop below rewrites the slots.
                        // Reading it later would return the new group's equipment instead.
                        saveEquipmentId = this._G._areaInfo[this._G._selectArea].imageInfo.equipmentID;
                        // Sequence gate: true when no sequence timer exists, when it is disabled,
                        // when the new group's mode differs from the current one, or on the first
                        // step of a sequence. Example: the timer is running and this is not its
                        // first step, and a 4-screen group follows another 4-screen group; the
                        // gate is false and the area-image notice is skipped.
                        if (this._sequenceTimer == null || (this._sequenceTimer != null && !this._sequenceTimer.IsEnabled ||
                            (this._sequenceTimer != null && this._sequenceTimer.IsEnabled && preAreaMode != this._G._areaMode) ||
                            (this._sequenceTimer != null && this._sequenceTimer.IsEnabled && this._sequenceTimer.FirstSequenceStart)))
                        {
                            this.LiveIP_Assist?.WcfCtl?.AreaImageNty(false);
                        }
                    }
                    else
                    {
                        // Same sequence gate as in the playing branch, so the area-image notice
                        // follows the same rule whether or not playback is running.
                        if (this._sequenceTimer == null || (this._sequenceTimer != null && !this._sequenceTimer.IsEnabled ||
                            (this._sequenceTimer != null && this._sequenceTimer.IsEnabled && preAreaMode != this._G._areaMode) ||
                            (this._sequenceTimer != null && this._sequenceTimer.IsEnabled && this._sequenceTimer.FirstSequenceStart)))
                        {
                            this.LiveIP_Assist?.WcfCtl?.AreaImageNty(false);
                        }
                        //再生が開始されていない
                        if (this._G.PlayState != ImageAreaUC.PlayStateType.STOP)
                        {
                            //再生準備中
                            this.StopPlay();
                        }
                    }

                    ImageAreaUC.ImageInfo[] imageInfo = new ImageAreaUC.ImageInfo[groupInfo.ScreenCount];

                    //■サーバへカメラグループ情報通知
                    LiveIpProcessAssistant liveIpAssist = this.LiveIP_Assist;
                    // The group's sequence number identifies it to the server for audio
                    // extraction. This runs before any slot is rebuilt.
                    liveIpAssist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.GROUP, groupInfo.GroupSeq.ToString());

                    //■サーバへ切出し情報通知
                    LiveIpProcessAssistant liveIpAssist2 = this.LiveIP_Assist;
                    liveIpAssist2?.WcfCtl?.CroppingNty(SvCroppingNtyData.CroppingAreaType.GROUP, groupInfo.GroupSeq.ToString(), (int)this._G._areaMode, this._G._selectArea);

                    // Remembers the group now shown.
                    this._G._lastGroupID = groupInfo.GroupSeq;

                    // 音声通話
                    if (this._G.cameraControlPanelPage == 2 || this._G.cameraControlPanelPage == 3)
                    {
                        // For panel page values 2 or 3, the microphone-return click handler is run
                        // directly, with null sender and arguments.
                        _owner.commonControl.picMicReturn_MouseClick(null, null);
                    }

                    // From here _G._areaMode is the new group's mode. The switch below may still
                    // raise a 2-screen mode to AREA2B.
                    this._G._areaMode = this.ScreenCntToAreaMode(groupInfo.ScreenCount);
                    // Recorded before the switch can turn a 2-screen mode into AREA2B, so
                    // _prevAreaMode keeps the group's own mode.
                    this._prevAreaMode = this._G._areaMode;

                    int tcAreaNo = 0;

                    List<ImageAreaInfoData> areaList = new List<ImageAreaInfoData>();
                    // Set when any used slot belongs to an NW_CAMERA equipment. It allows the
                    // AREA2B promotion and the play-continue path.
                    bool haveCameraVersion3 = false;

                    int[] areaNo;
                    //フルレイアウトエリア番号をグループレイアウト分に加工する
                    int screenCount = groupInfo.ScreenCount;
                    // The group's screen count is adjusted for the new mode first. The area-number
                    // table from GetAreaNo then maps group positions to full-layout slot numbers
                    // through areaNo[tcAreaNo].
                    screenCount = GetScreenCount(screenCount, this._G._areaMode);
                    areaNo = this._G._screenComponent.GetAreaNo(screenCount);
                    // The alarm message is rewritten once for the given mode and copied into every
                    // used slot.
                    message = AlarmLinkageManager.Instance.GetFaceAlarmName(message, mode);

                    // Visits slot indexes 0 through 63 whatever the group's screen count. Each
                    // pass adds exactly one entry to areaList, so the notice always carries 64
                    // entries.
                    for (i = 0; i < 64; i++)
                    {
                        bool isPicturePlay = false;
                        // Gives the group position for slot i, or -1 when the slot is not used by
                        // this group. The same index selects the camera in CameraGroupData and the
                        // slot number in areaNo. The out flag picks the slot to write:
                        // areaNo[tcAreaNo] when set, i otherwise.
                        tcAreaNo = fullAreaNoToGroupLayoutNo(groupInfo.ScreenCount, i, areaNo, out isPicturePlay);

                        //エラーデバイス判定
                        MasterWindow mw = App.MasterWindow;
                        bool isErrorDevice = false;
                        // Error flags are checked only for used slots; unused slots always report
                        // IsError false.
                        if (tcAreaNo != -1)
                        {
                            // ErrorDevices pairs an equipment id with camera ids. A match on
                            // camera id flags the slot, and a 0 entry flags every camera of that
                            // equipment. Example: {5: [0]} flags any camera on equipment 5, while
                            // {5: [12]} flags only camera 12. The first match ends both loops.
                            foreach (KeyValuePair<int, List<int>> ed in mw.ErrorDevices)
                            {
                                foreach (int errorCamera in ed.Value)
                                {
                                    if (groupInfo.CameraGroupData[tcAreaNo].CameraId == errorCamera ||
                                        (errorCamera == 0 && groupInfo.CameraGroupData[tcAreaNo].EquipmentId == ed.Key))
                                    {
                                        isErrorDevice = true;
                                        break;
                                    }
                                }
                                if (isErrorDevice) break;
                            }
                            // A camera listed under a certificate error (camera 0 again marks the
                            // whole device) is faulty too; the list is read unless one above matched.
                            if (!isErrorDevice)
                            {
                                foreach (KeyValuePair<int, List<int>> ced in mw.CertificateErrorDevices)
                                {
                                    foreach (int certificateErrorCamera in ced.Value)
                                    {
                                        if (groupInfo.CameraGroupData[tcAreaNo].CameraId == certificateErrorCamera ||
                                            (certificateErrorCamera == 0 && groupInfo.CameraGroupData[tcAreaNo].EquipmentId == ced.Key))
                                        {
                                            isErrorDevice = true;
                                            break;
                                        }
                                    }
                                    if (isErrorDevice) break;
                                }
                            }
                        }

                        //表示エリアのイメージ情報
                        if (tcAreaNo != -1)
                        {
                            CameraModel camData = null;
                            // With the out flag set, the camera data is written to the mapped slot
                            // areaNo[tcAreaNo] rather than to slot i. Slot i itself is then left
                            // unchanged in this pass.
                            if (isPicturePlay)
                            {
                                this._G._areaInfo[areaNo[tcAreaNo]].imageInfo.equipmentID = groupInfo.CameraGroupData[tcAreaNo].EquipmentId;
                                this._G._areaInfo[areaNo[tcAreaNo]].imageInfo.equipmentName = GetEquipmentName(groupInfo.CameraGroupData[tcAreaNo].EquipmentId);
                                this._G._areaInfo[areaNo[tcAreaNo]].imageInfo.equipmentType = GetEquipmentType(groupInfo.CameraGroupData[tcAreaNo].EquipmentId);
                                this._G._areaInfo[areaNo[tcAreaNo]].imageInfo.cameraID = groupInfo.CameraGroupData[tcAreaNo].CameraId;
                                this._G._areaInfo[areaNo[tcAreaNo]].imageInfo.cameraCH = GetCameraCh(groupInfo.CameraGroupData[tcAreaNo].CameraId);
                                this._G._areaInfo[areaNo[tcAreaNo]].imageInfo.cameraName = groupInfo.CameraGroupData[tcAreaNo].CameraName;
                                this._G._areaInfo[areaNo[tcAreaNo]].imageInfo.type = "NW";
                                this._G._areaInfo[areaNo[tcAreaNo]].imageInfo.additionImageInfo.alarmMessage = message;
                                // getTarget starts at 0 and is replaced only when the camera
                                // lookup below succeeds.
                                this._G._areaInfo[areaNo[tcAreaNo]].imageInfo.getTarget = 0;
                                // Equipment id 0 marks an empty position. It gets an empty icon
                                // type and no camera lookup, so getTarget stays 0.
                                if (groupInfo.CameraGroupData[tcAreaNo].EquipmentId == 0)
                                {
                                    this._G._areaInfo[areaNo[tcAreaNo]].imageInfo.iconType = CommonConstants.EMPTY_STRING;
                                }
                                else
                                {
                                    this._G._areaInfo[areaNo[tcAreaNo]].imageInfo.iconType = EquipmentManager.Instance.GetInfo(groupInfo.CameraGroupData[tcAreaNo].EquipmentId, "IconType", null);
                                    // A return of 0 from the lookup counts as success. On any
                                    // other result camData is not read, and getTarget keeps the 0
                                    // set above.
                                    if (ASDBRemoteObjectWrapper.GetCameraInfo(this._G._areaInfo[areaNo[tcAreaNo]].imageInfo.cameraID, ref camData) == 0)
                                    {
                                        this._G._areaInfo[areaNo[tcAreaNo]].imageInfo.getTarget = camData.GetTarget;
                                    }
                                }
                            }
                            else
                            {
                                // Same fields as the branch above, written to slot i itself.
                                this._G._areaInfo[i].imageInfo.equipmentID = groupInfo.CameraGroupData[tcAreaNo].EquipmentId;
                                this._G._areaInfo[i].imageInfo.equipmentName = GetEquipmentName(groupInfo.CameraGroupData[tcAreaNo].EquipmentId);
                                this._G._areaInfo[i].imageInfo.equipmentType = GetEquipmentType(groupInfo.CameraGroupData[tcAreaNo].EquipmentId);
                                this._G._areaInfo[i].imageInfo.cameraID = groupInfo.CameraGroupData[tcAreaNo].CameraId;
                                this._G._areaInfo[i].imageInfo.cameraCH = GetCameraCh(groupInfo.CameraGroupData[tcAreaNo].CameraId);
                                this._G._areaInfo[i].imageInfo.cameraName = groupInfo.CameraGroupData[tcAreaNo].CameraName;
                                this._G._areaInfo[i].imageInfo.type = "NW";
                                this._G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = message;
                                this._G._areaInfo[i].imageInfo.getTarget = 0;
                                if (groupInfo.CameraGroupData[tcAreaNo].EquipmentId == 0)
                                {
                                    this._G._areaInfo[i].imageInfo.iconType = CommonConstants.EMPTY_STRING;
                                }
                                else
                                {
                                    this._G._areaInfo[i].imageInfo.iconType = EquipmentManager.Instance.GetInfo(groupInfo.CameraGroupData[tcAreaNo].EquipmentId, "IconType", null);
                                    if (ASDBRemoteObjectWrapper.GetCameraInfo(this._G._areaInfo[i].imageInfo.cameraID, ref camData) == 0)
                                    {
                                        this._G._areaInfo[i].imageInfo.getTarget = camData.GetTarget;
                                    }
                                }
                            }
                            // Equipment id 0 is skipped before the type lookup, so empty positions
                            // never set haveCameraVersion3.
                            if (groupInfo.CameraGroupData[tcAreaNo].EquipmentId != 0 && GetEquipmentType(groupInfo.CameraGroupData[tcAreaNo].EquipmentId) == EquipmentType.AlphaType.NW_CAMERA)
                            {
                                haveCameraVersion3 = true;
                            }
                        }
                        else
                        {
                            //エリア初期化
                            this._G._areaInfo[i].width = 0;
                            this._G._areaInfo[i].height = 0;
                            this._G._areaInfo[i].locationX = 0;
                            this._G._areaInfo[i].locationY = 0;

                            //表示エリアのイメージ情報
                            this._G._areaInfo[i].imageInfo.equipmentID = 0;
                            this._G._areaInfo[i].imageInfo.equipmentName = CommonConstants.EMPTY_STRING;
                            this._G._areaInfo[i].imageInfo.equipmentType = 0;
                            this._G._areaInfo[i].imageInfo.cameraID = 0;
                            this._G._areaInfo[i].imageInfo.cameraCH = 0;
                            this._G._areaInfo[i].imageInfo.cameraName = CommonConstants.EMPTY_STRING;
                            this._G._areaInfo[i].imageInfo.type = CommonConstants.EMPTY_STRING;
                            this._G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = CommonConstants.EMPTY_STRING;
                            this._G._areaInfo[i].imageInfo.iconType = CommonConstants.EMPTY_STRING;
                            this._G._areaInfo[i].imageInfo.getTarget = 0;
                        }

                        // The entry copies geometry and image data from the slot written in this
                        // pass, which is areaNo[tcAreaNo] for the flagged case and i otherwise,
                        // and adds the error flag from the checks above.
                        ImageAreaInfoData workImageAreaInfoData = new ImageAreaInfoData();
                        if (!isPicturePlay)
                        {
                            workImageAreaInfoData.width = this._G._areaInfo[i].width;
                            workImageAreaInfoData.height = this._G._areaInfo[i].height;
                            workImageAreaInfoData.locationX = this._G._areaInfo[i].locationX;
                            workImageAreaInfoData.locationY = this._G._areaInfo[i].locationY;
                            workImageAreaInfoData.equipmentID = this._G._areaInfo[i].imageInfo.equipmentID;
                            workImageAreaInfoData.cameraID = this._G._areaInfo[i].imageInfo.cameraID;
                            workImageAreaInfoData.cameraCH = this._G._areaInfo[i].imageInfo.cameraCH;
                            workImageAreaInfoData.getTarget = this._G._areaInfo[i].imageInfo.getTarget;
                            workImageAreaInfoData.type = this._G._areaInfo[i].imageInfo.type;
                            workImageAreaInfoData.alarmMessage = this._G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage;
                            workImageAreaInfoData.IsError = isErrorDevice;
                            areaList.Add(workImageAreaInfoData);
                        }
                        else
                        {
                            workImageAreaInfoData.width = this._G._areaInfo[areaNo[tcAreaNo]].width;
                            workImageAreaInfoData.height = this._G._areaInfo[areaNo[tcAreaNo]].height;
                            workImageAreaInfoData.locationX = this._G._areaInfo[areaNo[tcAreaNo]].locationX;
                            workImageAreaInfoData.locationY = this._G._areaInfo[areaNo[tcAreaNo]].locationY;
                            workImageAreaInfoData.equipmentID = this._G._areaInfo[areaNo[tcAreaNo]].imageInfo.equipmentID;
                            workImageAreaInfoData.cameraID = this._G._areaInfo[areaNo[tcAreaNo]].imageInfo.cameraID;
                            workImageAreaInfoData.cameraCH = this._G._areaInfo[areaNo[tcAreaNo]].imageInfo.cameraCH;
                            workImageAreaInfoData.getTarget = this._G._areaInfo[areaNo[tcAreaNo]].imageInfo.getTarget;
                            workImageAreaInfoData.type = this._G._areaInfo[areaNo[tcAreaNo]].imageInfo.type;
                            workImageAreaInfoData.alarmMessage = this._G._areaInfo[areaNo[tcAreaNo]].imageInfo.additionImageInfo.alarmMessage;
                            workImageAreaInfoData.IsError = isErrorDevice;
                            areaList.Add(workImageAreaInfoData);
                        }


                        // Reads slot i, not the mapped slot. Any pass where slot i holds nonzero
                        // equipment sets the flag.
                        if (this._G._areaInfo[i].imageInfo.equipmentID != 0)
                        {
                            cameraExists = true;
                        }
                    }

                    //2画面2Bの場合で高解像度カメラが1台以上存在している場合に、
                    //高解像度カメラの優先順に座標を変更
                    switch (this._G._areaMode)
                    {
                        //2画面の場合
                        case ImageAreaUC.AreaModeType.AREA2:
                        // Only the 2-screen modes change anything here. When playback is neither
                        // stopped nor on standby, an NW_CAMERA is present and continuation is
                        // enabled, the mode becomes AREA2B. Every other case leaves the mode as it
                        // is.
                        case ImageAreaUC.AreaModeType.AREA_VER2:
                        case ImageAreaUC.AreaModeType.AREA_HOR2:
                        case ImageAreaUC.AreaModeType.AREA_HOR2G:
                            if (this._G.PlayState != ImageAreaUC.PlayStateType.STOP &&
                                this._G.PlayState != ImageAreaUC.PlayStateType.STANDBY)
                            {

                                if (haveCameraVersion3 && Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants.RegistryAssistant.Instance.PlayContiniue)
                                {
                                    this._G._areaMode = ImageAreaUC.AreaModeType.AREA2B;
                                }
                            }
                            break;
                        //1画面の場合
                        case ImageAreaUC.AreaModeType.AREA1:
                            break;
                        //3画面の場合
                        case ImageAreaUC.AreaModeType.AREA3A:
                            break;
                        case ImageAreaUC.AreaModeType.AREA3B:
                            break;
                        case ImageAreaUC.AreaModeType.AREA3C:
                            break;
                        //4画面の場合
                        case ImageAreaUC.AreaModeType.AREA4:
                            break;
                        case ImageAreaUC.AreaModeType.AREA4Q:
                            break;
                        //5画面の場合
                        case ImageAreaUC.AreaModeType.AREA5:
                            break;
                        //6画面の場合
                        case ImageAreaUC.AreaModeType.AREA6:
                            break;
                        case ImageAreaUC.AreaModeType.AREA6A:
                            break;
                        case ImageAreaUC.AreaModeType.AREA6C:
                            break;
                        //7画面の場合
                        case ImageAreaUC.AreaModeType.AREA7:
                            break;
                        case ImageAreaUC.AreaModeType.AREA7A:
                            break;
                        //8画面の場合
                        case ImageAreaUC.AreaModeType.AREA8:
                            break;
                        //9画面の場合
                        case ImageAreaUC.AreaModeType.AREA9:
                            break;
                        //10画面の場合
                        case ImageAreaUC.AreaModeType.AREA10:
                            break;
                        //13画面の場合
                        case ImageAreaUC.AreaModeType.AREA13:
                            break;
                        //16画面の場合
                        case ImageAreaUC.AreaModeType.FULL:
                            break;
                        // 複合タイプ切出し
                        case ImageAreaUC.AreaModeType.CROP9F3F:    // 9F + 3F
                        case ImageAreaUC.AreaModeType.CROP9F3x3:   // 9F + 3 x 3
                        case ImageAreaUC.AreaModeType.CROP9F5F:    // 9F + 5F
                        case ImageAreaUC.AreaModeType.CROP9F8H:    // 9F + 8H
                        case ImageAreaUC.AreaModeType.CROP16H3F:   // 16H + 3F
                        case ImageAreaUC.AreaModeType.CROP16H3x3:  // 16H + 3 x 3
                        case ImageAreaUC.AreaModeType.CROP16H5F:   // 16H + 5F
                        case ImageAreaUC.AreaModeType.CROP16H8H:   // 16H + 8H
                        case ImageAreaUC.AreaModeType.CROP16F3F:   // 16F + 3F
                        case ImageAreaUC.AreaModeType.CROP16F3x3:  // 16F + 3 x 3
                        case ImageAreaUC.AreaModeType.CROP16F5F:   // 16F + 5F
                        case ImageAreaUC.AreaModeType.CROP16F8H:   // 16F + 8H
                        case ImageAreaUC.AreaModeType.CROP25F3F:   // 25F + 3F
                        case ImageAreaUC.AreaModeType.CROP25F3x3:  // 25F + 3 x 3
                        case ImageAreaUC.AreaModeType.CROP25F5F:   // 25F + 5F
                        case ImageAreaUC.AreaModeType.CROP25F8H:   // 25F + 8H
                        // 切出２画面
                        case ImageAreaUC.AreaModeType.CROPPING_AREA2_A:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA2_B:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA2_C:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA2_D:
                        // 切出３画面
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_A:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_B:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_C:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_D:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_E:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_F:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_G:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_H:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_I:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_J:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_K:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_L:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_M:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_N:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_O:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_P:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_Q:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_R:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_S:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_T:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_U:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_V:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_W:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_X:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_Y:
                        case ImageAreaUC.AreaModeType.CROPPING_AREA3_Z:
                            // 切出５画面
                        case ImageAreaUC.AreaModeType.CROPPING_FIVE_A:
                        case ImageAreaUC.AreaModeType.CROPPING_FIVE_B:
                        case ImageAreaUC.AreaModeType.CROPPING_FIVE_C:
                        case ImageAreaUC.AreaModeType.CROPPING_FIVE_D:
                        // 切出１画面
                        case ImageAreaUC.AreaModeType.CROPPING_ONE_A1:
                        case ImageAreaUC.AreaModeType.CROPPING_ONE_A2:
                        case ImageAreaUC.AreaModeType.CROPPING_ONE_A3:
                        case ImageAreaUC.AreaModeType.CROPPING_ONE_A4:
                        case ImageAreaUC.AreaModeType.CROPPING_ONE_A5:
                        case ImageAreaUC.AreaModeType.CROPPING_ONE_A6:
                        case ImageAreaUC.AreaModeType.CROPPING_ONE_A7:
                        case ImageAreaUC.AreaModeType.CROPPING_ONE_A8:
                        case ImageAreaUC.AreaModeType.CROPPING_ONE_A9:
                            break;
                        default:
                            break;
                    }

                    if (this._sequenceTimer == null || (this._sequenceTimer != null && !this._sequenceTimer.IsEnabled ||
                        (this._sequenceTimer != null && this._sequenceTimer.IsEnabled && preAreaMode != this._G._areaMode) ||
                        (this._sequenceTimer != null && this._sequenceTimer.IsEnabled && this._sequenceTimer.FirstSequenceStart)))
                    {
                        this.liveMainFormIP_resize();
                    }

                    // A one-screen layout always selects slot 0.
                    if (this._G._areaMode == ImageAreaUC.AreaModeType.AREA1)
                    {
                        // [1画面]
                        this._G._selectArea = 0;
                    }
                    else
                    {
                        this._G._singleAreaMode = false;
                        // For multi-screen modes, single-area mode is cleared and the selected
                        // slot is checked against the new mode by reference, so the value may
                        // change.
                        this.selectAreaNoCheck(this._G._areaMode, ref this._G._selectArea);
                    }

                    // The image-info, stop-all and layout notices are sent while holding the
                    // message mutex and waiting without a timeout, so that no other sender's
                    // notices come between them. The mutex is released even when a notice throws.
                    AsmMutex.WaitMutex(AsmMutex.MutexMessage, -1);
                    try
                    {
                    // Built only after the selected area is final, so the server receives the same
                    // selection the UI will use.
                    SvImageInfoNtyData data = new SvImageInfoNtyData()
                    {
                        areaMode = (int)this._G._areaMode,
                        selectArea = this._G._selectArea,
                        area = areaList
                    };
                    if (speedUp)
                    {
                        // The light update (speedUp = 1) is used only when the caller asks for it,
                        // a sequence is running past its first step, the layout is unchanged, and
                        // the DeleteActiveXForSequence setting is 0. If any of these fails,
                        // speedUp stays at its initial value.
                        if (this._sequenceTimer != null && this._sequenceTimer.IsEnabled && !this._sequenceTimer.FirstSequenceStart && curAreaMode == preAreaMode && ConstantManager.Instance.GetAsInt("DeleteActiveXForSequence") == 0)
                        {
                            data.speedUp = 1;
                        }
                    }
                    // A pending regeneration request forces a full update and is cleared, so it
                    // affects only this one switch.
                    if (this._G._sequenceRegeneration)
                    {
                        data.speedUp = 0;
                        this._G._sequenceRegeneration = false;
                    }
                    if (this._sequenceTimer == null || (this._sequenceTimer != null && !this._sequenceTimer.IsEnabled ||
                        (this._sequenceTimer != null && this._sequenceTimer.IsEnabled && preAreaMode != this._G._areaMode) ||
                        (this._sequenceTimer != null && this._sequenceTimer.IsEnabled && this._sequenceTimer.FirstSequenceStart)))
                    {
                        // Under the same gate as the resize, every area is told to stop before the
                        // new image info is sent. During an ongoing sequence with an unchanged
                        // layout this stop is skipped.
                        this.LiveIP_Assist?.WcfCtl?.StopAllAreaNty(0);
                    }
                    LiveIpProcessAssistant liveIpAssist3 = this.LiveIP_Assist;
                    liveIpAssist3?.WcfCtl?.ImageInfoNty(data);
                    // Clearing the first-step flag after the notice makes later steps of the same
                    // sequence fail the gate, so they skip the resize and stop-all.
                    if (this._sequenceTimer != null && this._sequenceTimer.IsEnabled && this._sequenceTimer.FirstSequenceStart)
                    {
                        this._sequenceTimer.FirstSequenceStart = false;
                    }

                    // Sends 1 when any slot holds equipment and 0 for a group with no cameras, as
                    // the last notice sent while the mutex is held.
                    if (cameraExists)
                    {
                        LiveIpProcessAssistant liveIpAssist4 = this.LiveIP_Assist;
                        liveIpAssist4?.WcfCtl?.CamLayoutNty(1);
                    }
                    else
                    {
                        LiveIpProcessAssistant liveIpAssist5 = this.LiveIP_Assist;
                        liveIpAssist5?.WcfCtl?.CamLayoutNty(0);
                    }
                    }
                    finally
                    {
                        AsmMutex.ReleaseMutex(AsmMutex.MutexMessage);
                    }

                    #region Docking用

                    // Queued for the owner's dispatcher, so the UI changes run after this call
                    // returns. The lambda reads _G._selectArea and the sequence timer at that
                    // later time, not when it is queued.
                    this._owner.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // The Lineup constant must differ from 290 for the privacy warning to run.
                        if ((int)Lorvolin.Bus.Asx.FW.Common.ConstantManager.Lineup != 290)
                        {
                            // The warning is raised only outside a running sequence. A sequence
                            // switching groups repeatedly does not repeat it.
                            if (this._sequenceTimer == null || (this._sequenceTimer != null && !this._sequenceTimer.IsEnabled))
                            {
                                foreach (CameraGroupDataModel cd in groupInfo.CameraGroupData)
                                {
                                    // One system-log entry and one network-error event are raised
                                    // for the first camera marked UnavailableAICamera. The break
                                    // stops further cameras from logging again.
                                    if (cd.UnavailableAICamera)
                                    {
                                        ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_PRIVACY_GUARD_OFF", 0, 0, 0);
                                        NetworkErrorEventArgs ee = new NetworkErrorEventArgs(0, 0, "NW_LOG_PRIVACY_GUARD_OFF", NetworkErrorStatus.PRIVACY_GUARD_APPLY_WARNING, AsDateTime.FromNow(), false);
                                        App.MasterWindow.AlarmEventControl.NetworkErrorEventHandler(ee);
                                        break;
                                    }
                                }
                            }
                        }

                        // Tab 0 shows the equipment and camera name of the selected slot. Other
                        // tabs show the group name plus a sequence icon that follows the timer's
                        // state.
                        if (this._owner.TabId == 0)
                        {
                            this._owner.RecorderAndCamNameTextBlock.Text = GetEquipmentName(this._G._areaInfo[this._G._selectArea].imageInfo.equipmentID) + " " + GetCameraName(this._G._areaInfo[this._G._selectArea].imageInfo.cameraID);
                        }
                        else
                        {
                            if (this._sequenceTimer != null && this._sequenceTimer.IsEnabled)
                            {
                                this._owner.SequenceIconGrid.Visibility = Visibility.Visible;
                                this._owner.SEC_ON.Visibility = Visibility.Visible;
                                this._owner.SEC_OFF.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                this._owner.SequenceIconGrid.Visibility = Visibility.Hidden;
                                this._owner.SEC_ON.Visibility = Visibility.Hidden;
                                this._owner.SEC_OFF.Visibility = Visibility.Hidden;
                            }
                            this._owner.RecorderAndCamNameTextBlock.Text = groupInfo.GroupName;
                        }
                    }));

                    // Applies the final mode, which may be AREA2B, to the image area together with
                    // the caller's control value.
                    this.imageArea_AreaModeChange(this._G._areaMode, callControl);
                    #endregion
                    // Final play state: playback continues from the saved equipment when it was
                    // running, an NW_CAMERA is present, continuation is enabled and this is not a
                    // speed-up. A speed-up leaves the state on STANDBY, and any other case sets
                    // STOP.
                    if (this._G.PlayState != ImageAreaUC.PlayStateType.STOP && this._G.PlayState != ImageAreaUC.PlayStateType.STANDBY && haveCameraVersion3 != false
                        && Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants.RegistryAssistant.Instance.PlayContiniue && !speedUp)
                    {
                        PlayContinue(saveEquipmentId);
                    }
                    else if (speedUp)
                    {
                        this._G.PlayState = ImageAreaUC.PlayStateType.STANDBY;
                    }
                    else
                    {
                        this._G.PlayState = ImageAreaUC.PlayStateType.STOP;
                    }

                    // Queued after the UI update above, so the sub-area drawing sees the same
                    // selection and mode.
                    this._owner.Dispatcher.BeginInvoke(new Action(this.drawWindowSubArea));
                    this._owner.commonControl.SetDisplaySdPlayMode(SdSearchStatus.STOP);

                    // 見るくんシーク機能追加
                    if (sequenceTimerFlag)
                    {
                        LiveIpProcessAssistant liveIpAssist6 = this.LiveIP_Assist;
                        // The server is told to arm its sequence timer only when the caller asks
                        // for it, and the tab id is sent with the request.
                        liveIpAssist6?.WcfCtl?.SetSequenceTimerNty(this._owner.TabId);
                    }

                    // Cleared again after the play-state step, so the method ends with single-area
                    // mode off.
                    this._G._singleAreaMode = false;

                    // Requests timeline data from one day before the display date through the last
                    // second of the following day. Example: with a display date at midnight of day
                    // D, the range runs from D−1 00:00:00 to D+1 23:59:59. The visible start and
                    // end are passed as well.
                    this.StartTimeLineDataGetThread(this._owner.TimeLine.DisplayDate.AddDays(-1), this._owner.TimeLine.DisplayDate.AddDays(2).AddSeconds(-1), this._owner.TimeLine.DisplayStartDateTime, this._owner.TimeLine.DisplayEndDateTime);
                }
                catch
                {
                    throw;
                }
                finally
                {
                    #region Leveling再開
                    // Leveling is re-enabled even after an exception, but only when no
                    // play-continue pause time is recorded. A pause time other than
                    // DateTime.MinValue keeps it suspended.
                    if(_owner.cu950Control.cu950ControllerEventManager != null  && _G._playContinuePause == DateTime.MinValue)
                    {
                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                    }
                    #endregion

                    #region LiveSTM
                    // Tabs other than 0 end exclusion control with the caller's control value,
                    // whether or not the switch succeeded.
                    if(this._owner.TabId != 0)
                    {
                        this.LiveIP_Assist?.WcfCtl?.EndExclusionCtlNty(callControl);
                    }
                    #endregion
                }

                // Logged only when the switch completes. After an exception control goes straight
                // to the handler below.
                APLog.Print("MainForm", APLog.LogLevel.Info, "lvwGroup_MouseClick() END");
            }
            catch (Exception ex)
            {
                // Any failure, including the one rethrown above, stops here and is logged with its
                // full text. The caller sees no exception, and the slots and notices may be left
                // partly updated.
                APLog.Print("ERROR", APLog.LogLevel.Info, "WCFサービスでエラー発生。" + ex?.ToString());
            }
        }
    }
}
