/*
 * Sets up the operation tab's live view in response to user actions. SetAutogroup lays out one
 * recorder's cameras in the image areas, and the tree handlers start group live or sequence
 * playback. Other handlers turn search results into download or group-play requests, keep the
 * download controls consistent with the tree checkboxes, toggle full screen, and collect
 * disconnected devices. Layout, selection, play state and group or sequence numbers are shared
 * through _commonData. Area layouts and start commands go out as notifications through the LiveIP
 * WCF controller. The tree handlers first take the TREE exclusion control and decide in finally
 * whether to give it back.
 */
using ASM300PluginSDK;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.LicenceRemoteObject;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management;
using System.Management.Instrumentation;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using ProgressbarApp;
using Lorvolin.Bus.Asx.FW.APLogLib;
using ImageAreaUC = Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>

    /// OperationContent.xaml の相互作用ロジック

    /// </summary>

    public partial class OperationContent : Border, IDisposable
    {
        #region AUTOイベント処理

        /// <summary>
        /// Lays out the cameras of equipmentid in a fixed order of image areas, sized to the
        /// configured maximum screen count. It sends the layout through ImageInfoNty, refreshes the
        /// caption and area mode, and starts a timeline fetch for the day before DisplayDate
        /// through the end of the day after it. The fetch starts even when the camera query fails.
        /// An unsupported screen count throws, and the exception reaches the caller after the
        /// finally block restores the cursor and DisposeDataMode.
        /// </summary>
        private void SetAutogroup(int equipmentid, ConstantManager.CallControls callControl)
        {
            APLog.Print("OperationContent", APLog.LogLevel.Info, "SetAutogroup()");
            try
            {
                // DisposeDataMode stays true for the whole rebuild, and the finally block always
                // sets it back to false together with the cursor, even when an exception is
                // thrown.
                Cursor = Cursors.Wait;
                _cu950Control.cu950ControllerEventManager.DisposeDataMode = true;
                _displayControl.StopControlTimer();
                // Audio extraction and cropping for the primary area are reset to "0" before the
                // layout changes, and the last group ID is cleared.
                LiveIPAssist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.Primary, "0");
                LiveIPAssist?.WcfCtl?.CroppingNty(SvCroppingNtyData.CroppingAreaType.Primary, "0", (int)_commonData._areaMode, _commonData._selectArea);
                _commonData._lastGroupID = 0;
                // On control panel pages 2 and 3 the mic-return click handler is invoked with null
                // arguments to leave that page before the layout is rebuilt.
                if (_commonData.cameraControlPanelPage == 2 || _commonData.cameraControlPanelPage == 3)
                {
                    commonControl.picMicReturn_MouseClick(null, null);
                }
                StopImageAreaReportEntry();
                // Each autoAreaNo table maps a camera channel number, used as index, to an image
                // area number. Index 0 is never reached from the fill loop, which starts at 1. For
                // example, channel 1 goes to area 0, channel 5 to area 8, and channel 9 to the
                // area numbered AUTOGROUP_SCREEN_CNT. Each table has one entry more than its
                // channel count.
                int[] autoAreaNo16 = { 0, 0, 1, 2, 3, 8, 9, 10, 11, (int)AUTOGROUP_SCREEN_CNT, 17, 18, 19, 24, 25, 26, 27 };
                int[] autoAreaNo14 = { 0, 0, 1, 2, 3, 8, 9, 10, 11, (int)AUTOGROUP_SCREEN_CNT, 17, 18, 19, 24 };
                int[] autoAreaNo10 = { 0, 0, 1, 2, 3, 8, 9, 10, 11, (int)AUTOGROUP_SCREEN_CNT, 17 };
                int[] autoAreaNo9 = { 0, 0, 1, 2, 3, 8, 9, 10, 11, (int)AUTOGROUP_SCREEN_CNT };
                int[] autoAreaNo7 = { 0, 0, 1, 2, 3, 8, 9, 10 };
                int[] autoAreaNo6 = { 0, 0, 1, 2, 3, 8, 9 };
                int[] autoAreaNo5 = { 0, 0, 1, 2, 3, 8 };
                int[] autoAreaNo4 = { 0, 0, 1, 2, 3 };
                int[] autoAreaNo3 = { 0, 0, 1, 2 };
                int[] autoAreaNo2 = { 0, 0, 1 };
                int[] autoAreaNo1 = { 0, 0 };
                int[] autoAreaNo;
                // Each _flag array is one longer than the channel count of its matching table, so
                // that it can be indexed directly by channel number. An entry turns true once a
                // camera has filled that channel.
                bool[] _flag16 = { false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false };
                bool[] _flag14 = { false, false, false, false, false, false, false, false, false, false, false, false, false, false };
                bool[] _flag10 = { false, false, false, false, false, false, false, false, false, false, false };
                bool[] _flag9 = { false, false, false, false, false, false, false, false, false, false };
                bool[] _flag7 = { false, false, false, false, false, false, false, false };
                bool[] _flag6 = { false, false, false, false, false, false, false };
                bool[] _flag5 = { false, false, false, false, false, false };
                bool[] _flag4 = { false, false, false, false, false };
                bool[] _flag3 = { false, false, false, false };
                bool[] _flag2 = { false, false, false };
                bool[] _flag1 = { false, false };
                bool[] _flag;
                int no = 0;
                SvImageInfoNtyData data = new SvImageInfoNtyData();
                int maxScreenNum = 0;
                // A configured count at or above AUTOGROUP_SCREEN_CNT is capped to it and uses the
                // 16-channel tables. Smaller counts must match one of the listed cases.
                int screenNum = RegistryAssistant.Instance.OperationMaxScreenNumber;
                if (screenNum >= AUTOGROUP_SCREEN_CNT)
                {
                    maxScreenNum = (int)AUTOGROUP_SCREEN_CNT;
                    autoAreaNo = autoAreaNo16;
                    _flag = _flag16;
                }
                else
                {
                    APLog.Print("OperationContent", APLog.LogLevel.Info, "SetAutogroup() ★最大画面数が16画未満");
                    // maxScreenNum starts as the configured count, so the cases that do not assign
                    // it explicitly still keep that count.
                    maxScreenNum = screenNum;
                    switch (screenNum)
                    {
                        case 1:

                            autoAreaNo = autoAreaNo1;
                            _flag = _flag1;
                            break;

                        case 2:
                            // For 2 and 3 screens, 201 and 301 are passed to ScreenCntToAreaMode
                            // in place of the plain count. Right after the mode is chosen they are
                            // turned back into 2 and 3, so that the channel filter and the fill
                            // loop use the real count.
                            maxScreenNum = 201;
                            autoAreaNo = autoAreaNo2;
                            _flag = _flag2;
                            break;

                        case 3:
                            maxScreenNum = 301;
                            autoAreaNo = autoAreaNo3;
                            _flag = _flag3;
                            break;

                        case 4:
                            maxScreenNum = screenNum;
                            autoAreaNo = autoAreaNo4;
                            _flag = _flag4;
                            break;

                        case 5:

                            autoAreaNo = autoAreaNo5;
                            _flag = _flag5;
                            break;

                        case 6:
                            maxScreenNum = screenNum;
                            autoAreaNo = autoAreaNo6;
                            _flag = _flag6;
                            break;

                        case 7:

                            autoAreaNo = autoAreaNo7;
                            _flag = _flag7;
                            break;

                        case 9:
                            maxScreenNum = screenNum;
                            autoAreaNo = autoAreaNo9;
                            _flag = _flag9;
                            break;

                        case 10:

                            autoAreaNo = autoAreaNo10;
                            _flag = _flag10;
                            break;

                        case 13:

                            autoAreaNo = autoAreaNo14;
                            _flag = _flag14;
                            break;
                        default:
                            // Counts 8, 11, 12 and any count from 14 up to below
                            // AUTOGROUP_SCREEN_CNT have no table, so they throw here.
                            throw new Exception("AUTOグループ最大画面数エラー 画数=" + _commonData._operationMaxScreenNumber.ToString());
                    }
                }
                _commonData._areaMode = _displayControl.ScreenCntToAreaMode(maxScreenNum);
                if (maxScreenNum == 201)
                {
                    maxScreenNum = 2;
                }
                else if (maxScreenNum == 301)
                {
                    maxScreenNum = 3;
                }
                // The new area mode is applied and the form is resized before the area geometry is
                // read. The entries built below copy whatever is in _areaInfo at that moment.
                _displayControl.ChangeRaiseNumberOfArea(_commonData._areaMode, _commonData._selectArea, callControl);
                _displayControl.liveMainFormIP_resize();
                // Collects one entry per area, keyed and sorted by area number. Its values become
                // the area list that is sent in ImageInfoNty.
                SortedList<int, ImageAreaInfoData> _areaInfoOld = new SortedList<int, ImageAreaInfoData>();
                CommandInfo resultCamera;
                // The rest of the layout work runs only when the CameraInfo permission query
                // succeeds. Otherwise no area list is sent and the method goes straight on to the
                // timeline refresh.
                Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.QueryCommand(
                    Lorvolin.Bus.Asx.FW.Account.Command.CameraInfo, null, out resultCamera);
                if (resultCamera != null && resultCamera.CommandStatus == CommandStatus.Success)
                {
                    ICameraInfo cameraInfo = (ICameraInfo)resultCamera.Command;

                    Collection<CameraModel> CameraList = new Collection<CameraModel>();
                    // When the camera list of the equipment cannot be read, all 64 areas are left
                    // untouched and _areaInfoOld stays empty. An empty area list is still sent.
                    if (0 == ASDBRemoteObjectWrapper.GetCameraList(equipmentid, ref CameraList))
                    {
                        // All 64 areas are cleared first. Every area that the current table does
                        // not use is recorded right away as an empty entry, so the sent list also
                        // blanks areas outside the layout.
                        for (int i = 0; i < 64; i++)
                        {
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

                            // Area numbers that belong to the table are skipped here. They are
                            // added later, either when a camera fills them or as empty entries by
                            // the fill loop.
                            if (Array.IndexOf(autoAreaNo, i) == -1)
                            {
                                _areaInfoOld.Add(i, new ImageAreaInfoData
                                {
                                    width = _commonData._areaInfo[i].width,
                                    height = _commonData._areaInfo[i].height,
                                    locationX = _commonData._areaInfo[i].locationX,
                                    locationY = _commonData._areaInfo[i].locationY,
                                    equipmentID = _commonData._areaInfo[i].imageInfo.equipmentID,
                                    cameraID = _commonData._areaInfo[i].imageInfo.cameraID,
                                    getTarget = _commonData._areaInfo[i].imageInfo.getTarget,
                                    type = _commonData._areaInfo[i].imageInfo.type,
                                    alarmMessage = _commonData._areaInfo[i].imageInfo.additionImageInfo.alarmMessage
                                });
                            }

                        }

                        //★自動セットに必要情報を取得

                        int areaNo = 0;
                        CameraModel CameraModelData = null;

                        // Each camera that the logged-on user may see, whose CompressType is not 4
                        // and whose channel is within the screen count, is placed in the area its
                        // channel maps to.
                        foreach (CameraModel camera in CameraList)
                        {

                            if (Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, camera.CameraId)
                                && camera.CompressType != 4 && camera.ChannelId <= maxScreenNum)// H.265含む機種は無視する（次期機種向け対応）
                            {
                                // With 4 screens, a camera on channel 3 is placed in
                                // autoAreaNo4[3] = 2. A camera on channel 5 was already filtered
                                // out by the channel check.
                                areaNo = autoAreaNo[camera.ChannelId];

                                _commonData._areaInfo[areaNo].imageInfo.equipmentID = equipmentid;

                                _commonData._areaInfo[areaNo].imageInfo.equipmentName = DisplayControl.GetEquipmentName(equipmentid);

                                _commonData._areaInfo[areaNo].imageInfo.equipmentType = DisplayControl.GetEquipmentType(equipmentid);

                                _commonData._areaInfo[areaNo].imageInfo.cameraID = camera.CameraId;

                                _commonData._areaInfo[areaNo].imageInfo.cameraCH = camera.ChannelId;

                                _commonData._areaInfo[areaNo].imageInfo.cameraName = camera.CameraName;

                                _commonData._areaInfo[areaNo].imageInfo.type = "NW";

                                _commonData._areaInfo[areaNo].imageInfo.additionImageInfo.alarmMessage = "";

                                _commonData._areaInfo[areaNo].imageInfo.getTarget = 0;

                                // An equipment ID of 0 leaves iconType empty and getTarget 0.
                                // Otherwise the icon type is looked up, and getTarget is taken
                                // from the camera record when GetCameraInfo returns 0.
                                if (equipmentid == 0)

                                {

                                    _commonData._areaInfo[areaNo].imageInfo.iconType = "";

                                }

                                else

                                {

                                    _commonData._areaInfo[areaNo].imageInfo.iconType = EquipmentManager.Instance.GetInfo(equipmentid, "IconType");

                                    if (ASDBRemoteObjectWrapper.GetCameraInfo(_commonData._areaInfo[areaNo].imageInfo.cameraID, ref CameraModelData) == 0)

                                    {

                                        _commonData._areaInfo[areaNo].imageInfo.getTarget = CameraModelData.GetTarget;

                                    }

                                }



                                // Marks the channel as filled, so that the loop below does not
                                // overwrite its entry with an empty one.
                                _flag[camera.ChannelId] = true;



                                // The new entry holds the camera identity. Width, height and
                                // location are the zeroes just written for this area.
                                _areaInfoOld.Add(areaNo, new ImageAreaInfoData
                                {
                                    width = _commonData._areaInfo[areaNo].width,
                                    height = _commonData._areaInfo[areaNo].height,
                                    locationX = _commonData._areaInfo[areaNo].locationX,
                                    locationY = _commonData._areaInfo[areaNo].locationY,
                                    equipmentID = _commonData._areaInfo[areaNo].imageInfo.equipmentID,
                                    cameraID = _commonData._areaInfo[areaNo].imageInfo.cameraID,
                                    getTarget = _commonData._areaInfo[areaNo].imageInfo.getTarget,
                                    type = _commonData._areaInfo[areaNo].imageInfo.type,
                                    alarmMessage = _commonData._areaInfo[areaNo].imageInfo.additionImageInfo.alarmMessage
                                });
                            }
                        }

                        // Runs over channels 1 to maxScreenNum. Every channel that no camera
                        // filled gets an entry built from its cleared area, which replaces any
                        // entry already stored under that area number.
                        for (no = 1; no <= maxScreenNum; no++)

                        {

                            // Example with 4 screens and cameras only on channels 1 and 3:
                            // channels 2 and 4 add empty entries for areas 1 and 3.
                            if (_flag[no] == false)

                            {

                                areaNo = autoAreaNo[no];

                                ImageAreaInfoData image = new ImageAreaInfoData
                                {
                                    width = _commonData._areaInfo[areaNo].width,
                                    height = _commonData._areaInfo[areaNo].height,
                                    locationX = _commonData._areaInfo[areaNo].locationX,
                                    locationY = _commonData._areaInfo[areaNo].locationY,
                                    equipmentID = _commonData._areaInfo[areaNo].imageInfo.equipmentID,
                                    cameraID = _commonData._areaInfo[areaNo].imageInfo.cameraID,
                                    getTarget = _commonData._areaInfo[areaNo].imageInfo.getTarget,
                                    type = _commonData._areaInfo[areaNo].imageInfo.type,
                                    alarmMessage = _commonData._areaInfo[areaNo].imageInfo.additionImageInfo.alarmMessage
                                };
                                if (_areaInfoOld.ContainsKey(areaNo) == true)
                                {
                                    _areaInfoOld[areaNo] = image;
                                }
                                else
                                {
                                    _areaInfoOld.Add(areaNo, image);
                                }
                            }
                        }

                    }
                    // Because _areaInfoOld is a SortedList, the list is in ascending area number
                    // order.
                    List<ImageAreaInfoData> _areaInfo = new List<ImageAreaInfoData>(_areaInfoOld.Values);

                    // In the single-area mode the selection is forced to area 0. In other modes
                    // selectAreaNoCheck may adjust the current selection to fit the new mode.
                    if (_commonData._areaMode == ImageAreaUC.AreaModeType.One)

                    {

                        _commonData._singleAreaMode = true;

                        _commonData._selectArea = 0;

                    }

                    else

                    {

                        _commonData._singleAreaMode = false;

                        _displayControl.selectAreaNoCheck(_commonData._areaMode, ref _commonData._selectArea);

                    }

                    // The stop request and the ImageInfoNty that follows are sent while
                    // MutexMessage is held. The finally block releases it even if a notification
                    // throws.
                    AsmMutex.MutexMessage.WaitOne();
                    try
                    {
                    data.areaMode = (int)_commonData._areaMode;
                    data.selectArea = _commonData._selectArea;
                    data.area = _areaInfo;
                    // Playback that is still running is stopped through StopPlay. When already
                    // stopped, all areas are stopped by notification instead, so the new layout
                    // never arrives on top of active playback.
                    if (_commonData.PlayState != ImageAreaUC.PlayStateType.Stop)
                    {
                        _displayControl.StopPlay();
                    }
                    else
                    {
                        LiveIPAssist?.WcfCtl?.StopAllAreaNty(0);
                    }
                    // Sends the area mode, the selected area and the area list gathered above as a
                    // single notification.
                    LiveIPAssist?.WcfCtl?.ImageInfoNty(data); // Primary処理
                    }
                    finally
                    {
                    AsmMutex.MutexMessage.ReleaseMutex();
                    }

                    //操作ﾛｸﾞを出力

                    CommonControlEvent.OperationLogWriterLap(OperationEnum.OPE_LOG_RECORDER_CLICK_ICON, false, false, false, _commonData);

                    // The caption shows the equipment and camera names of the selected area. It
                    // reads _areaInfo after the selection has been adjusted.
                    RecorderAndCamNameTextBlock.Text = DisplayControl.GetEquipmentName(_commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentID) + " " + DisplayControl.GetCameraName(_commonData._areaInfo[_commonData._selectArea].imageInfo.cameraID);
                    commonControl.SetDisplaySdPlayMode(SdSearchStatus.none);

                    // The area mode change is applied with CallControls.PC and -1. _singleAreaMode
                    // is set back to false only after the mode change and the area refresh
                    // notification.
                    imageArea_AreaModeChange(_commonData._areaMode, ConstantManager.CallControls.PC, -1);
                    LiveIPAssist?.WcfCtl?.AreaRefleshNty(true);
                    _commonData._singleAreaMode = false;

                }
                //タイムライン更新


                _displayControl.StartTimeLineDataGetThread(
                    TimeLine.DisplayDate.AddDays(-1),
                    TimeLine.DisplayDate.AddDays(2).AddSeconds(-1),
                    TimeLine.DisplayStartDateTime,
                    TimeLine.DisplayEndDateTime);
            }
            finally
            {
                // Runs on every exit, including the exception thrown for an unsupported screen
                // count.
                _cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                Cursor = Cursors.Arrow;
            }
        }

        #endregion

        #region グループイベント処理

        /// <summary>

        /// グループツリークリック時の処理

        /// </summary>

        /// <param name="sender"></param>

        /// <param name="e"></param>

        private void GroupListBoxItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // sender is the tree's AsmTreeViewModel itself, not a UI element. This lets
            // SearchListView_GroupPlayClick call the handler directly with a view model and a null
            // event.
            CameraGroupModel Group = ((AsmTreeViewModel)sender).GroupInfo;
            // When Relese is true, the finally block leaves the TREE exclusion control alone. That
            // happens when the control was not obtained, or once StartGroupLive or
            // SetStartGroupNty has been called.
            bool Relese = false;

            try
            {
                // When the TREE exclusion control cannot be obtained, the click is ignored and
                // nothing is released.
                bool ret = ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.TREE, this);

                if (!ret)
                {
                    Relese = true;
                    return;
                }
                APLog.RnoteOverUSER("グループツリークリック");



                if (Group != null)

                {

                    // Choosing a group clears any sequence number and sequence interval, so that
                    // only the group number stays set in _commonData.
                    CommonControlEvent.OperationLogWriterLap(OperationEnum.OPE_LOG_GRP_CLICK_ICON, false, false, false, _commonData);

                    _commonData.GroupSeq = Group.GroupSeq;

                    _commonData.SequenceSeq = 0;

                    _commonData.SequenceInterval = 0;

                    // Tab 0 starts group live locally. Other tabs only send the group number
                    // through WCF.
                    if (_tabGrpId == 0)

                    {
                        Relese = true;
                        _displayControl.StartGroupLive(Group, false, ConstantManager.CallControls.TREE);

                    }

                    else

                    {
                        // Without a WCF controller Relese stays false, so the exclusion control is
                        // released and nothing is started.
                        if (_liveIP_Assist?.WcfCtl != null)
                        {
                            Relese = true;
                            _liveIP_Assist?.WcfCtl?.SetStartGroupNty(Group.GroupSeq, ConstantManager.CallControls.TREE);
                        }
                    }

                }
            }
            finally
            {
                // Release happens only on the paths that did not start anything: a null group, or
                // a non-zero tab without a WCF controller.
                if (!Relese)
                {
                    ExclusionControlManage.Instance.ReleaseExclusionControl(ConstantManager.CallControls.TREE, this);
                }
            }

        }

        /// <summary>

        /// シーケンスツリークリック時の処理

        /// </summary>

        /// <param name="sender"></param>

        /// <param name="e"></param>

        private void SequenceListBoxItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // As in the group handler, sender must be an AsmTreeViewModel. Relese has the same
            // meaning here.
            var sequence = ((AsmTreeViewModel)sender).SequenceInfo;

            int interval = 0;
            bool Relese = false;

            try
            {
                bool ret = ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.TREE, this);

                if (!ret)
                {
                    Relese = true;
                    return;
                }

                APLog.RnoteOverUSER("シーケンスツリークリック");


                // On lineup 290 the interval is read from the live monitor settings, which store
                // milliseconds. For example, 5000 gives 5. Other lineups read it from the interval
                // combo box of the current tab.
                if ((int)ConstantManager.Lineup == 290)
                {
                    LiveMonitorSettingModel liveMonitor = new LiveMonitorSettingModel();
                    ASDBRemoteObjectWrapper.GetLiveMonitorInfo(ref liveMonitor);
                    interval = liveMonitor.SequenceInterval / 1000;
                }
                else
                {
                    #region [sxdb2a]
                    // When the combo box of the current tab has no selection, the handler returns
                    // with Relese false. The finally block then releases the exclusion control,
                    // and no sequence starts.
                    if (_tabGrpId == 0)
                    {
                        if (SequenceIntervalComboBox.SelectedValue == null)
                        {
                            return;
                        }
                    }
                    else if (_tabGrpId == 1)
                    {
                        if (SequenceIntervalComboBoxLive1.SelectedValue == null)
                        {
                            return;
                        }
                    }

                    #region sxdb2a
                    else if (_tabGrpId == 2)
                    {
                        if (SequenceIntervalComboBoxLive2.SelectedValue == null)
                        {
                            return;
                        }
                    }
                    else if (_tabGrpId == 3)
                    {
                        if (SequenceIntervalComboBoxLive3.SelectedValue == null)
                        {
                            return;
                        }
                    }
                    else if (_tabGrpId == 4)
                    {
                        if (SequenceIntervalComboBoxLive4.SelectedValue == null)
                        {
                            return;
                        }
                    }
                    #endregion sxdb2a
                    // Tab numbers outside 0 to 4 match no case, so interval stays 0. SelectedValue
                    // must hold a boxed int for these casts.
                    switch (_tabGrpId)
                    {
                        case 0:
                            interval = (int)SequenceIntervalComboBox.SelectedValue;
                            break;
                        case 1:
                            interval = (int)SequenceIntervalComboBoxLive1.SelectedValue;
                            break;
                        case 2:
                            interval = (int)SequenceIntervalComboBoxLive2.SelectedValue;
                            break;
                        case 3:
                            interval = (int)SequenceIntervalComboBoxLive3.SelectedValue;
                            break;
                        case 4:
                            interval = (int)SequenceIntervalComboBoxLive4.SelectedValue;
                            break;
                    }
                    #endregion [sxdb2a]
                }

                // Starting a sequence sets PlayState to Sequence, stores the sequence number, and
                // clears the group number and the stored interval. The chosen interval is passed
                // straight to StartSequence.
                if (sequence != null)
                {
                    _commonData.PlayState = ImageAreaUC.PlayStateType.Sequence;

                    _commonData.SequenceSeq = sequence.SequenceSeq;

                    _commonData.SequenceInterval = 0;

                    _commonData.GroupSeq = 0;
                    // On tab 0 the sequence starts locally and FullScreenButton_Click then toggles
                    // full screen. Other tabs send only the sequence number through WCF and log
                    // the start.
                    if (_tabGrpId == 0)
                    {
                        Relese = true;
                        _displayControl.StartSequence(sequence, interval, ConstantManager.CallControls.TREE);

                        FullScreenButton_Click(null, null);

                    }
                    else
                    {
                        if (_liveIP_Assist?.WcfCtl != null)
                        {
                            Relese = true;
                            _liveIP_Assist?.WcfCtl?.SetStartSequenceNty(sequence.SequenceSeq, ConstantManager.CallControls.TREE);
                            CommonControlEvent.OperationLogWriterLap(OperationEnum.OPE_LOG_SEQ_CLICK_START, false, false, false, _commonData);
                        }
                    }

                }
            }
            finally
            {
                // As in the group handler, the release happens only when no sequence was started.
                if (!Relese)
                {
                    ExclusionControlManage.Instance.ReleaseExclusionControl(ConstantManager.CallControls.TREE, this);
                }
            }

        }
        #endregion


        #region 0000118: 再検索対応
        private void SearchButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        #endregion

        private void SearchListView_ItemMouseDown(object sender, RoutedEventArgs e)
        {

            var u = SearchListView.SelectedItem;

        }

        private void SearchListView_DownloadClick(object sender, RoutedEventArgs e)
        {
            // The selected search result gives the equipment, camera, channel, time and time-zone
            // data of the download request.
            SearchListViewItemViewModel Criteria = (SearchListViewItemViewModel)SearchListView.SelectedItem;

            ClDownloadNtyData ClDL = new ClDownloadNtyData();
            ClDL.equipmentID = Criteria.EquipmentID;
            ClDL.cameraID = Criteria.CameraID;
            ClDL.cameraCH = Criteria.ChannelId;
            ClDL.playState = 1;
            ClDL.selectAreaTime = Criteria.Gmt;
            ClDL.timeZone = Criteria.TimeZone;
            ClDL.summertime = Criteria.SummerTime;
            // The request is only raised as an event here. Whatever handles ClDownloadNtyEvent
            // performs the download.
            ClDownloadNtyEvent(ClDL);
        }

        private void SearchListView_GroupPlayClick(object sender, RoutedEventArgs e)
        {
            // The group to play arrives as the routed event's OriginalSource, not as the selected
            // item.
            var getGrp = (CameraGroupModel)e.OriginalSource;
            var Criteria = (SearchListViewItemViewModel)SearchListView.SelectedItem;

            // Finds the group's tree item by GroupSeq. When it is found, the normal group click is
            // replayed through it, including the exclusion check and the live start.
            AsmTreeViewModel group
                = GetGroupTreeViewItem(GroupTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>, getGrp.GroupSeq);
            if (group != null)
            {
                GroupListBoxItem_PreviewMouseLeftButtonDown(group, null);
            }
            //グループ再生ログ出力
            CommonControlEvent.OperationLogWriterLap(OperationEnum.OPE_LOG_SEARCH_RET_CLICK_GROUP_PLAY, false, false, false, _commonData);
            // The log entry and the playback request happen even when no matching tree item was
            // found. Playback starts at the DateTime of the selected search result.
            _displayControl.StartGroupPlay(getGrp, Criteria.DateTime);
        }

        /// <summary>

        /// ダウンロード時のチェックボックス

        /// </summary>

        /// <param name="sender"></param>

        /// <param name="e"></param>

        private void DownloadTreeViewItem_CheckChanged(object sender, RoutedEventArgs e)
        {
            // The download button state is refreshed before the early returns below, so it is
            // updated for every sender, including non-leaf nodes.
            if (DLButtonIsValidCheck())
            {
                DownloadBtn.IsEnabled = true;
            }
            else
            {
                DownloadBtn.IsEnabled = false;
            }

            // ファイル入れ替えチェックボックスのローカル管理数。

            int fileRenameCount = 0;



            CheckTreeViewModel itemChangeModel = sender as CheckTreeViewModel;



            // Only leaf checkboxes of CheckTreeViewModel type go on to the rename logic. A change
            // on a parent node stops here.
            if (itemChangeModel == null) return;

            if (0 < itemChangeModel.Items.Count) return;



            List<CheckTreeViewModel> checkboxList = new List<CheckTreeViewModel>();

            // Collects every checkbox model in the download tree, so the checked count covers the
            // whole tree and not only the changed item.
            checkboxList = GetTreeViewCheckBox(DownloadTreeView.ItemsSource as IEnumerable<CheckTreeViewModel>, checkboxList);



            foreach (CheckTreeViewModel itemModel in checkboxList)

            {

                if (itemModel.IsChecked)

                {

                    fileRenameCount++;

                }

            }

            // The file-rename checkbox is usable only when exactly one item in the tree is
            // checked.
            DLFileNameChangeCheckBox.IsEnabled = true;

            // ファイル入れ替えチェックボックスの処理

            if (fileRenameCount != 1)

            {

                // With 0 or 2 and more checked items, the rename option is disabled and cleared.
                // When it was checked and 2 or more items are checked, a message is shown first.
                // For example, checking a third camera while rename is on shows the message, and
                // then rename turns off.
                DLFileNameChangeCheckBox.IsEnabled = false;

                if (DLFileNameChangeCheckBox.IsChecked.GetValueOrDefault())

                {

                    if (2 <= fileRenameCount)

                    {

                        System.Windows.MessageBox.Show(

                            Properties.MainAPResource.DL_MSG_MESSAGE_FILERENAME_ERROR,

                            Properties.MainAPResource.DL_MSG_TITLE_FILERENAME_ERROR,

                            MessageBoxButton.OK,

                            MessageBoxImage.Question,

                            MessageBoxResult.OK,

                            MessageBoxOptions.None);

                    }

                }

                DLFileNameChangeCheckBox.IsChecked = false;

            }


        }

        private void DLReservedSDCheckBox_CheckChanged(object sender, RoutedEventArgs e)
        {
            // Reserved-SD changes only refresh whether the download button is enabled.
            if (DLButtonIsValidCheck())
            {
                DownloadBtn.IsEnabled = true;
            }
            else
            {
                DownloadBtn.IsEnabled = false;
            }

        }

        private void DownloadBtn_Click(object sender, RoutedEventArgs e)
        {
            // The class and method names come from reflection for the log line. The operation log
            // entry is written before any input check, so it is written even when the click
            // returns early.
            APLog.Print("ASM300Ap", APLog.LogLevel.Info, string.Format("{0}.{1}()", MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name));

            // 操作ログ出力

            CommonControlEvent.OperationLogWriterLap(OperationEnum.OPE_LOG_DOWN_CLICK_START, false, false, false, _commonData);

            //ダウンロード機能への処理

            if (string.IsNullOrEmpty(DLStartDatePicker.Text))

            {

                // Each missing date, time part or format makes the click return with no message
                // and no download. All nine inputs must be set.
                return;
            }

            if (DLStartHourComboBox.SelectedIndex < 0)

            {

                return;

            }

            if (DLStartMinComboBox.SelectedIndex < 0)

            {

                return;

            }

            if (DLStartSecComboBox.SelectedIndex < 0)

            {
                return;

            }

            if (string.IsNullOrEmpty(DLEndDatePicker.Text))

            {

                return;
            }

            if (DLEndHourComboBox.SelectedIndex < 0)

            {

                return;

            }

            if (DLEndMinComboBox.SelectedIndex < 0)

            {
                return;

            }

            if (DLEndSecComboBox.SelectedIndex < 0)

            {
                return;

            }

            if (DLFormatTypeComboBox.SelectedIndex < 0)

            {

                return;

            }
            // Every download control is handed over as is. DownloadProcess reads the tree, the
            // start and end dates and times, the options and the format from these controls.
            _downloadCommonControl.DownloadProcess(

                        DownloadTreeView,

                        DLStartDatePicker,

                        DLStartHourComboBox,

                        DLStartMinComboBox,

                        DLStartSecComboBox,

                        DLEndDatePicker,

                        DLEndHourComboBox,

                        DLEndMinComboBox,

                        DLEndSecComboBox,

                        DLViewerCheckBox,

                        DLAudioCheckBox,

                        DLReservedSDCheckBox,

                        DLFileNameChangeCheckBox,

                        DLFormatTypeComboBox);

        }


        #region 全画面ボタン押下処理
        /// <summary>
        /// Plain button clicks use the variant without the CU log suffix.
        /// </summary>
        public void FullScreenButton_Click(object sender, RoutedEventArgs e)
        {
            FullScreenButton_Click_Sub(sender, e, false);
        }

        /// <summary>
        /// When cu is true, "__FOR_CU__" is appended to the log key, so that CU-driven toggles are
        /// logged apart from button clicks.
        /// </summary>
        public void FullScreenButton_Click_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            // 操作ログ出力

            CommonControlEvent.OperationLogWriterLap(OperationEnum.OPE_LOG_DISP_FULL_SCREEN + (cu == true ? "__FOR_CU__" : ""), false, false, false, _commonData);


            // The host window decides the target. A MasterWindow or a ChildWindow has its
            // full-screen state inverted, and any other host is left unchanged.
            var window = Window.GetWindow(this);

            MasterWindow masterWindow = window as MasterWindow;

            if (masterWindow != null)

            {

                masterWindow.SetFullscreenMode(!masterWindow.IsFullscreenMode, ConstantManager.CallControls.PC);

            }

            else

            {

                ChildWindow childWindow = window as ChildWindow;

                if (childWindow != null)

                {

                    childWindow.SetFullscreenMode(!childWindow.IsFullscreenMode, ConstantManager.CallControls.PC);

                }

            }
        }
        #endregion

        #region 全画面クリアボタン押下処理
        /// <summary>
        /// Raises the video-off event only when the TREE exclusion control is obtained. This method
        /// does not release it.
        /// </summary>
        public void AllScreenClear_Click(object sender, RoutedEventArgs e)
        {
            bool ret = ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.TREE, this);

            if (!ret) return;
            ClVideoOffNtyEvent();
        }
        #endregion

        /// <summary>
        /// Sets an explicit state rather than toggling, and acts only when the host is a
        /// MasterWindow. A ChildWindow host is ignored.
        /// </summary>
        public void SetMasterWindowFullScreen(bool IsFullScreen)
        {
            var window = Window.GetWindow(this);

            MasterWindow masterWindow = window as MasterWindow;

            if (masterWindow != null)

            {

                masterWindow.SetFullscreenMode(IsFullScreen, ConstantManager.CallControls.PC);

            }
        }
        /// <summary>

        /// 未接続エラー機器

        /// </summary>

        /// <param name="items">カメラツリー</param>

        /// <param name="equipErrors">未接続機器。登録数0は、カメラツリー無し</param>

        ///<param name="cameraErrors">未接続カメラ</param>        

        ///false : 未接続無し、    true  : 未接続あり

        public bool GetDisconnectedDevices(IEnumerable<AsmTreeViewModel> items, ref Collection<int> equipErrors, ref Collection<int> cameraErrors)
        {
            // Walks the camera tree depth first. A leaf with IsError adds its CameraID, and a
            // parent with any disconnected descendant adds its EquipmentID after its children. For
            // example, a recorder whose second camera is in error adds that camera ID and then the
            // recorder ID. When that recorder sits under another parent node, that node's ID is
            // added as well.
            bool bDisconnected = false; //  false : 未接続無し、    true  : 未接続あり
            // A null collection is treated as an empty tree and returns false, leaving both
            // collections unchanged.
            if (items != null)
            {
                foreach (AsmTreeViewModel item in items)
                {
                    if (item == null)
                    {
                        continue;
                    }
                    // Nodes with children are never checked for IsError themselves. Only their
                    // descendants count.
                    if (0 < item.Items.Count)
                    {
                        if (GetDisconnectedDevices(item.Items, ref equipErrors, ref cameraErrors))
                        {
                            equipErrors.Add(item.EquipmentID);
                            bDisconnected = true;
                        }
                        continue;
                    }
                    if (item.IsError)
                    {
                        cameraErrors.Add(item.CameraID);
                        bDisconnected = true;
                    }
                }
            }
            // True when at least one camera anywhere in the given subtree was found in error.
            return bDisconnected;
        }
    }
}
