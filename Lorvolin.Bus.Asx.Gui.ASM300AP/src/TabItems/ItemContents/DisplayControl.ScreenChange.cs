/*
 * Switches the live-monitor screen layout on request. mnuStrokesSwitchEx passes its work to the
 * live-IP WCF controller, which queues it onto the owner's UI dispatcher. There it stops camera
 * control, sends cropping and area notifications, rebuilds a 64-entry area list, publishes the new
 * image info under a mutex, then either resumes playback or forces live, and finally refreshes the
 * timeline. The layout state lives in the shared _G object (_areaMode, _selectArea, _areaInfo,
 * PlayState); the switch reads it before the new mode is committed and writes it afterwards, so
 * the order of those steps matters. imageArea_AreaClick and imageArea_AreaModeChange update the
 * recorder/camera label, the partial-HDD panel and the controller selection after a change,
 * AreaModeToScreenCnt maps a layout to its pane count, and CalculateRatioOfThreeFour fits a size
 * to 16:9 when the registry asks for aspect-ratio display.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// Livemonitor表示制御クラス
    /// </summary>
    public partial class DisplayControl : WcfCall
    {
        /// <summary>
        /// 表示チェンジ
        /// </summary>
        /// <param name="infodata">スクリーンチェンジ情報</param>
        /// <param name="callControl">処理モード</param>
        /// <param name="logOut">ログ出力フラグ</param>
        /// <param name="forcedLive">ライブ強制実行フラグ</param>
        public void mnuStrokesSwitchEx(SvImageInfoNtyData infodata, ConstantManager.CallControls callControl, bool logOut = true, bool forcedLive = false)
        {
            // If LiveIP_Assist or its WcfCtl is null, the switch is silently skipped. Otherwise
            // the action given to SetAction only queues the real work with BeginInvoke, so that
            // work runs later on the owner's UI thread.
            this.LiveIP_Assist?.WcfCtl?.SetAction(() =>
            {
                this._owner.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        // Checked again inside the queued action because the assistant can be
                        // cleared between queuing and execution. This return is inside the try, so
                        // the finally still runs and sets DisposeDataMode to false even though it
                        // was never set to true.
                        if (LiveIP_Assist == null)
                        {
                            return;
                        }
                        int width;
                        int height;
                        LiveIpProcessAssistant.GetProcessDisplayArea(
                            Window.GetWindow(this._owner),
                            this._owner.ImageAreaGrid,
                            out width,
                            out height);

                        // DisposeDataMode stays true for the rest of the switch and is reset to
                        // false in the finally block on every exit, including the early returns
                        // and exceptions.
                        if (this._owner.cu950Control.cu950ControllerEventManager != null)
                        {
                            this._owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = true;
                        }

                        // Ends any camera zoom, focus, luminosity or pan/tilt operation in
                        // progress before the layout changes; see StopControlTimer.
                        this.StopControlTimer();
                        string logName = null;
                        // ScreenCntToAreaMode turns infodata.areaMode into the AreaModeType that
                        // every later step uses. infodata.areaMode itself is overwritten with the
                        // committed enum value before ImageInfoNty.
                        var newAreaMode = this.ScreenCntToAreaMode(infodata.areaMode);

                        // 再生中はマルチ表示の変更を行わない
                        if (this._G.PlayState != PlayStateType.Live)
                        {
                            // Outside live mode, the 25, 36, 49 and 64-pane layouts are refused.
                            // The method returns with no layout state changed, although camera
                            // control has already been stopped above.
                            if (newAreaMode == AreaModeType.AreaMode25 || newAreaMode == AreaModeType.AreaMode36
                                || newAreaMode == AreaModeType.AreaMode49 || newAreaMode == AreaModeType.AreaMode64)
                            {
                                return;
                            }
                        }

                        // -1 means no video format was found. Cropping is reset only when the
                        // lookup succeeds and yields some other value.
                        int foundVideoFormatResult = -1;
                        // The lookup uses the camera of the currently selected area under the old
                        // layout, because _areaMode and _selectArea are not updated yet.
                        if (ASDBRemoteObjectWrapper.JudgeAndGetCroppingType(
                                this._G._areaInfo[this._G._selectArea].imageInfo.cameraID, ref foundVideoFormatResult))
                        {
                            if (foundVideoFormatResult != -1)
                            {
                                // isSingle ends up true when the new layout is anything other than
                                // single, or when the current (old) layout is AreaMode2. Only a
                                // switch from a non-AreaMode2 layout to single leaves it false.
                                bool isSingle = false;

                                // シングル表示とする
                                if (newAreaMode != AreaModeType.AreaModeSingle
                                    || this._G._areaMode == AreaModeType.AreaMode2)
                                {
                                    isSingle = true;
                                }

                                // Cropping is reset to Normal, and the message is the comma-joined
                                // string "mode,isSingle,format,area" with isSingle written as 1 or
                                // 0. For example, isSingle true, format 5 and selected area 3 give
                                // a string ending in ",1,5,3".
                                this._G._croppingMode = CroppingComponent.CroppingType.Normal;
                                SvCroppingNtyData msgCropping = new SvCroppingNtyData();
                                msgCropping.msgdata =
                                    ((int)this._G._croppingMode).ToString()
                                    + "," + Convert.ToUInt32(isSingle)
                                    + "," + foundVideoFormatResult
                                    + "," + this._G._selectArea;

                                // Sent for all areas with the old _areaMode, since the new mode is
                                // only committed after the log-key switch.
                                this.ClientWcfCtlDic?.CroppingNty(SvCroppingNtyData.CroppingAreaType.All, msgCropping.msgdata, (int)this._G._areaMode, this._G._selectArea);
                                // Enhancement is re-enabled only when that licence option is
                                // present, again for the old layout and selected area.
                                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Enhancement))
                                {
                                    this._owner.commonControl.ChangeEnhancementEnable(
                                        true,
                                        this._G._areaMode,
                                        this._G._selectArea);
                                }

                            }
                        }

                        // Picks the operation-log key for the new layout. A layout with no case
                        // here leaves logName null, which later suppresses the log entry. 6B, 6C
                        // and 6D share the 6A key, and 9A uses the 9 key.
                        switch (newAreaMode)
                        {
                            case AreaModeType.AreaModeSingle:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_1";
                                break;

                            case AreaModeType.AreaMode2A:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_2A";
                                break;

                            case AreaModeType.AreaMode2B:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_2B";
                                break;

                            case AreaModeType.AreaMode3A:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_3A";
                                break;

                            case AreaModeType.AreaMode3B:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_3B";
                                break;

                            case AreaModeType.AreaMode3C:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_3C";
                                break;

                            case AreaModeType.AreaMode7:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_7";
                                break;

                            case AreaModeType.AreaMode7A:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_7A";
                                break;

                            case AreaModeType.AreaMode10:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_10";
                                break;

                            case AreaModeType.AreaMode13:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_13";
                                break;

                            case AreaModeType.AreaMode4:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_4";
                                break;

                            case AreaModeType.AreaMode4A:
                                // 4A is logged with the plain 4 key when the operation's maximum
                                // screen number is 9 or less. For example, a maximum of 9 gives
                                // the 4 key and 16 gives the 4A key.
                                if (this._G._operationMaxScreenNumber <= 9)
                                {
                                    logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_4";
                                }
                                else
                                {
                                    logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_4A";
                                }

                                break;

                            case AreaModeType.AreaMode4B:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_4B";
                                break;

                            case AreaModeType.AreaMode4C:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_4C";
                                break;

                            case AreaModeType.AreaMode4D:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_4D";
                                break;

                            case AreaModeType.AreaMode4E:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_4E";
                                break;

                            case AreaModeType.AreaMode4M:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_4M";
                                break;

                            case AreaModeType.AreaMode5:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_5";
                                break;

                            case AreaModeType.AreaMode6:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_6";
                                break;

                            case AreaModeType.AreaMode6B:
                            case AreaModeType.AreaMode6C:
                            case AreaModeType.AreaMode6D:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_6A";
                                break;

                            case AreaModeType.AreaMode9A:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_9";
                                break;

                            case AreaModeType.AreaMode16:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_16";
                                break;

                            case AreaModeType.AreaMode25:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_25";
                                break;

                            case AreaModeType.AreaMode36:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_36";
                                break;

                            case AreaModeType.AreaMode49:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_49";
                                break;

                            case AreaModeType.AreaMode64:
                                logName = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_POS_64";
                                break;
                        }

                        // Commits the new layout; every step from here on sees the new _areaMode.
                        this._G._areaMode = newAreaMode;
                        // This check reads _owner._commonData.PlayState, while the other
                        // play-state checks in this method read _G.PlayState. Playback
                        // continuation is started only when not live and the registry
                        // PlayContiniue setting is on.
                        if (this._owner._commonData.PlayState != PlayStateType.Live)
                        {
                            if (RegistryAssistant.Instance.PlayContiniue)
                            {
                                this.ClientWcfCtlDic?.PlayContinueStartNty();
                            }
                        }

                        // Resets the extracted audio to live, then sends a cropping Set with "0"
                        // for the new layout and selected area. After that the last group ID is
                        // cleared.
                        this.ClientWcfCtlDic?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.Live, "0");
                        this.ClientWcfCtlDic?.CroppingNty(SvCroppingNtyData.CroppingAreaType.Set, "0", (int)this._G._areaMode, this._G._selectArea);
                        this._G._lastGroupID = 0;
                        // On camera control panel pages 2 and 3, the mic-return click handler is
                        // called directly with a null sender and null args, so it must tolerate
                        // nulls.
                        if (this._G.cameraControlPanelPage == 2 || this._G.cameraControlPanelPage == 3)
                        {
                            this._owner.commonControl.picMicReturn_MouseClick(null, null);
                        }

                        this.ClientWcfCtlDic?.AreaImageNty(false);

                        // selectArea is the index reported to the server: 0 in single layout,
                        // otherwise the adjusted _G._selectArea.
                        int selectArea = 0;
                        List<ImageAreaInfoData> areaInfo = new List<ImageAreaInfoData>();

                        // Both branches build exactly 64 entries, so _G._areaInfo must hold at
                        // least 64 areas.
                        if (newAreaMode == AreaModeType.AreaModeSingle)
                        {
                            // selectAreaNoCheck receives _G._selectArea by reference and may
                            // adjust it for the new layout. The camera copied below is therefore
                            // read after that adjustment.
                            this.selectAreaNoCheck(this._G._areaMode, ref this._G._selectArea);
                            this._G._singleAreaMode = true;
                            for (int i = 0; i < 64; i++)
                            {
                                ImageAreaInfoData temp = new ImageAreaInfoData();
                                // In single layout only entry 0 is filled. It keeps area 0's size
                                // and position but carries the selected area's camera, so the
                                // chosen camera fills the single pane. The other 63 entries get
                                // zeros and empty strings.
                                if (i == 0)
                                {
                                    temp.width = this._G._areaInfo[0].width;
                                    temp.height = this._G._areaInfo[0].height;
                                    temp.locationX = this._G._areaInfo[0].locationX;
                                    temp.locationY = this._G._areaInfo[0].locationY;
                                    temp.equipmentID = this._G._areaInfo[this._G._selectArea].imageInfo.equipmentID;
                                    temp.cameraID = this._G._areaInfo[this._G._selectArea].imageInfo.cameraID;
                                    temp.cameraCH = this._G._areaInfo[this._G._selectArea].imageInfo.cameraCH;
                                    temp.getTarget = this._G._areaInfo[this._G._selectArea].imageInfo.getTarget;
                                    temp.type = this._G._areaInfo[this._G._selectArea].imageInfo.type;
                                    temp.alarmMessage = this._G._areaInfo[this._G._selectArea].imageInfo.additionImageInfo.alarmMessage;
                                    areaInfo.Add(temp);
                                }
                                else
                                {
                                    temp.width = 0;
                                    temp.height = 0;
                                    temp.locationX = 0;
                                    temp.locationY = 0;
                                    temp.equipmentID = 0;
                                    temp.cameraID = 0;
                                    temp.cameraCH = 0;
                                    temp.getTarget = 0;
                                    temp.type = string.Empty;
                                    temp.alarmMessage = string.Empty;
                                    areaInfo.Add(temp);
                                }
                            }

                            selectArea = 0;
                        }
                        else
                        {
                            this.selectAreaNoCheck(this._G._areaMode, ref this._G._selectArea);
                            this._G._singleAreaMode = false;
                            // In multi-pane layouts all 64 areas are copied one-to-one, each with
                            // its own geometry and camera.
                            for (int i = 0; i < 64; i++)
                            {
                                ImageAreaInfoData temp = new ImageAreaInfoData();
                                temp.width = this._G._areaInfo[i].width;
                                temp.height = this._G._areaInfo[i].height;
                                temp.locationX = this._G._areaInfo[i].locationX;
                                temp.locationY = this._G._areaInfo[i].locationY;
                                temp.equipmentID = this._G._areaInfo[i].imageInfo.equipmentID;
                                temp.cameraID = this._G._areaInfo[i].imageInfo.cameraID;
                                temp.cameraCH = this._G._areaInfo[i].imageInfo.cameraCH;
                                temp.getTarget = this._G._areaInfo[i].imageInfo.getTarget;
                                temp.type = this._G._areaInfo[i].imageInfo.type;
                                temp.alarmMessage = this._G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage;

                                areaInfo.Add(temp);
                            }

                            selectArea = this._G._selectArea;
                        }

                        // Runs the resize handler for the new layout before the server is sent the
                        // new image info.
                        this.liveMainFormIP_resize();

                        // Holds the message mutex while the area stop and the image info are sent
                        // as a pair. The finally releases it even if a notification throws.
                        AsmMutex.WaitMutex(AsmMutex.MutexMessage, -1);
                        try
                        {
                            // infodata is the caller's object and is modified in place: areaMode
                            // becomes the committed enum value and selectArea becomes the reported
                            // index.
                            infodata.areaMode = (int)this._G._areaMode;
                            infodata.selectArea = selectArea;
                            this.ClientWcfCtlDic?.StopAllAreaNty(0);
                            this.ClientWcfCtlDic?.ImageInfoNty(infodata);
                        }
                        finally
                        {
                            AsmMutex.ReleaseMutex(AsmMutex.MutexMessage);
                        }

                        // In playback (not live) without forcedLive, all areas are stopped again
                        // and playback resumes at the stored play time. If _playTime is null, a
                        // default SvPlayTimeNtyData is sent unchanged.
                        if (this._G.PlayState != PlayStateType.Live && !forcedLive)
                        {
                            SvPlayTimeNtyData info = new SvPlayTimeNtyData();

                            this.ClientWcfCtlDic?.StopAllAreaNty(0);
                            if (this._G._playTime != null)
                            {
                                info.searchTime = this._G._playTime.Gmt;
                                info.TimeZone = this._G._playTime.TimeZone;
                                // The summertime flag is sent as 1 or 0 rather than as a bool.
                                if (this._G._playTime.Summertime)
                                {
                                    info.summertime = 1;
                                }
                                else
                                {
                                    info.summertime = 0;
                                }
                            }

                            this.ClientWcfCtlDic?.PlayTimeNty(info.searchTime, info.TimeZone, info.summertime);
                            this.ClientWcfCtlDic?.PlayContinueEndNty((int)this._G.PlayState);
                        }
                        else if (forcedLive)
                        {
                            // forcedLive switches the play state to Live only after the new image
                            // info has been sent. When the state is already live, this just
                            // assigns Live again.
                            this._G.PlayState = PlayStateType.Live;
                        }

                        // Raises the area-count change for the committed layout and reported
                        // index. The area refresh request and imageArea_AreaClick then update the
                        // label, the HDD panel and the timeline camera.
                        this.ChangeRaiseNumberOfArea(this._G._areaMode, selectArea, callControl, -1);
                        this.ClientWcfCtlDic?.AreaRefleshNty(true);

                        this.imageArea_AreaClick();
                        // The non-short-circuit & on two bools gives the same result as &&: the
                        // log is written only for a layout with a log key and when logOut is true.
                        if (logName != null & logOut)
                        {
                            // 表示とカメラの変更ログを記録する。
                            CommonControlEvent.OperationLogWriterLap(
                                logName,
                                false,
                                false,
                                false,
                                this._G,
                                true);
                        }

                        // Reloads timeline data from one day before DisplayDate up to one second
                        // before two days after it. For a DisplayDate at 00:00, that covers the
                        // previous day, that day and the next day up to 23:59:59. The visible
                        // range is passed separately.
                        this.StartTimeLineDataGetThread(
                            this._owner.TimeLine.DisplayDate.AddDays(-1),
                            this._owner.TimeLine.DisplayDate.AddDays(2).AddSeconds(-1),
                            this._owner.TimeLine.DisplayStartDateTime,
                            this._owner.TimeLine.DisplayEndDateTime);
                    }
                    catch (Exception ex)
                    {
                        // Shows and logs the error, then rethrows. Because this runs inside a
                        // Dispatcher.BeginInvoke operation, the exception surfaces on the UI
                        // dispatcher, not in the code that queued it.
                        MessageBox.Show(ex.ToString(), "mnuStrokesSwitch");
                        APLog.Print("ERROR", APLog.LogLevel.Error, "WCFサービスでエラー発生。" + ex);
                        throw;
                    }
                    finally
                    {
                        // Runs on every exit from the queued action, so the event manager never
                        // stays in DisposeDataMode after a switch.
                        if (this._owner.cu950Control.cu950ControllerEventManager != null)
                        {
                            this._owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                        }
                    }
                }));
            });
        }

        /// <summary>
        /// カメラ制御停止
        /// </summary>
        public void StopControlTimer()
        {
            // In the Lite lineup nothing is stopped.
            if (ConstantManager.Lineup == ConstantManager.LineupType.Lite)
            {
                return;
            }

            // Pending controller events are cleared first, and then pan/tilt is ended on the
            // controller. Next, the camera panel's zoom, focus and luminosity handlers get a
            // synthetic mouse-up with null arguments, so any press in progress is released before
            // pan/tilt is stopped.
            if (this._owner.cu950Control.cu950ControllerEventManager != null)
            {
                this._owner.cu950Control.cu950ControllerEventManager.Clear();
            }

            this._owner.cu950Control.ControllerPanTiltEnd();

            this._owner.cameraControl.picZoom_MouseUp(null, null);
            this._owner.cameraControl.picFocus_MouseUp(null, null);
            this._owner.cameraControl.picLuminosity_MouseUp(null, null);
            this._owner.cameraControl.StopPanTilt();
        }

        /// <summary>
        /// 表示モードから画面分割数への変換
        /// </summary>
        /// <param name="areaMode">表示モード</param>
        /// <returns>分割数</returns>
        public int AreaModeToScreenCnt(AreaModeType areaMode)
        {
            // Any mode not listed, such as AreaMode2, returns 0. Both 5 and 6A count 5 panes,
            // while 6, 6B, 6C and 6D count 6.
            int screenCnt = 0;
            switch (areaMode)
            {
                case AreaModeType.AreaModeSingle:
                    screenCnt = 1;
                    break;

                case AreaModeType.AreaMode2A:
                case AreaModeType.AreaMode2B:
                    screenCnt = 2;
                    break;

                case AreaModeType.AreaMode3A:
                case AreaModeType.AreaMode3B:
                case AreaModeType.AreaMode3C:
                    screenCnt = 3;
                    break;

                case AreaModeType.AreaMode4:
                case AreaModeType.AreaMode4A:
                case AreaModeType.AreaMode4B:
                case AreaModeType.AreaMode4C:
                case AreaModeType.AreaMode4D:
                case AreaModeType.AreaMode4E:
                case AreaModeType.AreaMode4M:
                    screenCnt = 4;
                    break;

                case AreaModeType.AreaMode5:
                case AreaModeType.AreaMode6A:
                    screenCnt = 5;
                    break;

                case AreaModeType.AreaMode6:
                case AreaModeType.AreaMode6B:
                case AreaModeType.AreaMode6C:
                case AreaModeType.AreaMode6D:
                    screenCnt = 6;
                    break;

                case AreaModeType.AreaMode9A:
                case AreaModeType.AreaMode9B:
                    screenCnt = 9;
                    break;

                case AreaModeType.AreaMode16:
                    screenCnt = 16;
                    break;

                case AreaModeType.AreaMode25:
                    screenCnt = 25;
                    break;

                case AreaModeType.AreaMode36:
                    screenCnt = 36;
                    break;

                case AreaModeType.AreaMode49:
                    screenCnt = 49;
                    break;

                case AreaModeType.AreaMode64:
                    screenCnt = 64;
                    break;

                case AreaModeType.AreaMode10:
                    screenCnt = 10;
                    break;

                case AreaModeType.AreaMode13:
                    screenCnt = 13;
                    break;

                case AreaModeType.AreaMode7:
                case AreaModeType.AreaMode7A:
                    screenCnt = 7;
                    break;
            }

            return screenCnt;
        }

        /// <summary>
        /// 初期作業
        /// </summary>
        public void imageArea_AreaClick()
        {
            // The label update is queued on the dispatcher, so it runs after the synchronous steps
            // below. It applies only to tab 0, and any exception it raises is logged at Info level
            // and swallowed.
            this.Dispatcher.BeginInvoke(
                new Action(() =>
                {
                    try
                    {
                        if (this._owner.TabId == 0)
                        {
                        // The label text is the selected area's equipment name and camera name,
                        // joined by a space.
                        this._owner.RecorderAndCamNameTextBlock.Text =
                            GetEquipmentName(this._G._areaInfo[this._G._selectArea].imageInfo.equipmentID) + " " +
                            GetCameraName(this._G._areaInfo[this._G._selectArea].imageInfo.cameraID);
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Info, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }));

            // Clears pending controller events, refreshes the partial-HDD panel and selects the
            // selected area's camera on the timeline. These steps run immediately, unlike the
            // queued label update.
            if (this._owner.cu950Control.cu950ControllerEventManager != null)
            {
                this._owner.cu950Control.cu950ControllerEventManager.Clear();
            }

            this._owner.DisplayPartialHddPanel();

            // タイムラインのカメラを選択状態にする
            this._owner.TimeLine.SelectCamera(this._G._areaInfo[this._G._selectArea].imageInfo.cameraID);
        }

        /// <summary>
        /// エリアモードが変更された
        /// </summary>
        /// <param name="areMode">選択エリアモード</param>
        /// <param name="callControl">呼び出しモード</param>
        public void imageArea_AreaModeChange(AreaModeType areMode, ConstantManager.CallControls callControl = ConstantManager.CallControls.None)
        {
            // The area-count change is raised synchronously with the current _G._selectArea,
            // before the label and controller updates are queued.
            this.ChangeRaiseNumberOfArea(areMode, this._G._selectArea, callControl, -1);

            this.Dispatcher.BeginInvoke(
                new Action(() =>
                {
                    try
                    {
                        if (this._owner.TabId == 0)
                        {
                        this._owner.RecorderAndCamNameTextBlock.Text =
                            GetEquipmentName(this._G._areaInfo[this._G._selectArea].imageInfo.equipmentID) + " " +
                            GetCameraName(this._G._areaInfo[this._G._selectArea].imageInfo.cameraID);
                        }

                        // Runs in the same queued action after the label update, refreshing the
                        // controller's select mode with the flags false, false, true. An exception
                        // in the label step skips this call.
                        this._owner.cu950Control.CuController_selectModeChange(false, false, true);
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Info, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }));

            // Refreshes the partial-HDD panel right away, before the queued label and controller
            // updates run.
            this._owner.DisplayPartialHddPanel();
        }

        /// <summary>
        /// 四捨五入を行う
        /// </summary>
        /// <param name="inX">入力X値</param>
        /// <param name="inY">入力Y値</param>
        /// <param name="outX">出力X値</param>
        /// <param name="outY">出力Y値</param>
        /// <returns>true:成功、 false:失敗</returns>
        private bool CalculateRatioOfThreeFour(int inX, int inY, ref int outX, ref int outY)
        {
            // Despite the name, the aspect-ratio branch fits the size to 16:9. Every trace in this
            // method is written at Error level.
            APLog.Print(
                "ImageAreaUC",
                APLog.LogLevel.Error,
                "CalculateRatioOfThreeFour()");

            try
            {
                // Only the AspectRatio display method changes the size; any other method copies
                // the input through unchanged.
                if (RegistryAssistant.Instance.ImageDisplayMethod == RegistryAssistant.ImageDisplayMethodType.AspectRatio)
                {
                    // Compares inX/16 with inY/9, each scaled by 1000 to keep integer precision,
                    // to find which side limits a 16:9 box. For 2000x1000, 125000 > 111111, so
                    // height limits: outY = 1000/9*9 = 999 and outX = 999*16/9 = 1776.
                    if (inX * 1000 / 16 > inY * 1000 / 9)
                    {
                        outY = inY / 9 * 9;
                        outX = outY * 16 / 9;
                    }
                    else
                    {
                        // Here width limits: it is floored to a multiple of 16 and the height
                        // follows from it. For 1920x1200, 120000 is not greater than 133333, so
                        // outX = 1920 and outY = 1080.
                        outX = inX / 16 * 16;
                        outY = outX * 9 / 16;
                    }
                }
                else
                {
                    outX = inX;
                    outY = inY;
                }

                APLog.Print(
                    "ImageAreaUC",
                    APLog.LogLevel.Error,
                    "◎◎◎CalculateRatioOfThreeFour() width:" + inX + "→" + outX + ", height:" + inY + "→" + outY);

                // Returns true on every normal path. false is returned only if something in the
                // try throws, such as reading the registry setting or logging.
                return true;
            }
            catch
            {
                APLog.Print(
                    "ImageAreaUC",
                    APLog.LogLevel.Error,
                    "CalculateRatioOfThreeFour()　ERROR 0割り発生");
                return false;
            }
        }
    }
}
