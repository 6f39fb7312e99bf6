/*
 * Handles notifications that reach the live monitor form over WCF and turns each into a change on
 * the image area control uiaImageArea: alarm live display, context menu switching, SD card
 * recording start and stop, edge playback control and playback-continue state. Most handlers wrap
 * their work in BeginInvoke, so it runs later on the form's UI thread and the WCF caller does not
 * wait. SvSdRecordingCtlNtyEvent, SvPlayContinueStartNtyEvent and the outer part of
 * SvPlayContinueNtyEvent run on the calling thread instead. The handlers share one error pattern.
 * OutOfMemoryException logs, closes the log and ends the process, while any other exception is
 * logged and swallowed. The handlers share state through the form's fields, such as
 * _monitaStateType, _LiveMonitorIPIdx and uiaImageArea.PlayContinueState.
 */
using System;
using System.Windows.Forms;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    public partial class LiveMainFormIP : Form
    {
        /// <summary>
        /// 統合モニターから警報ライブ表示のリクエストが来た時
        /// </summary>
        public void SvLiveAlarmExecNtyEvent(SvLiveAlarmExecNtyData data)
        {
            // APLog.RnoteOverLIVEIP runs once here on the calling thread and once more at the
            // start of the queued work on the UI thread.
            APLog.RnoteOverLIVEIP();
            // BeginInvoke returns before the lambda runs, so the caller never sees its exceptions.
            // The try/catch inside the lambda is the only handler for anything thrown while the
            // display is built.
            this.BeginInvoke((Action)(() =>
            {
                // The queued body repeats the APLog.RnoteOverLIVEIP call because it runs on a
                // different thread and at a later time than the call made before queuing.
                APLog.RnoteOverLIVEIP();
                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.INFO, "[WCF] SvLiveAlarmExecNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.INFO, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                    // These defaults are overwritten from data right away. Only layoutType and
                    // liveScreenCnt are derived later from the system settings.
                    ImageAreaUC.AreaModeType modeType = ImageAreaUC.AreaModeType.OneMode;
                    int selectPos = 0;
                    int screenCnt = 0;
                    int equipmentID = 0;
                    int cameraID = 0;
                    int liveScreenCnt = 0;
                    string message = "";

                    // 警報設定一覧から受信したデータを取得。
                    modeType = (ImageAreaUC.AreaModeType)data.areaMode;
                    selectPos = data.dispScrNo;
                    equipmentID = data.equipmentID;
                    cameraID = data.cameraID;
                    message = data.message;

                    ImageAreaUC.ImageInfo info;

                    // layoutType starts as the incoming area mode but is reset to OneMode before
                    // the switch below. The requested mode therefore only affects ParentImageCount
                    // in the state reset branch.
                    ImageAreaUC.AreaModeType layoutType = modeType;

                    // 表示の初期化
                    if (_monitaStateType == LiveMainFormIP.MonitaStateType.INIT ||
                        _monitaStateType == LiveMainFormIP.MonitaStateType.GroupState ||
                        _monitaStateType == LiveMainFormIP.MonitaStateType.SequenceState)
                    {
                        // 警報ライブ状態変更
                        ChageMonitaState(LiveMainFormIP.MonitaStateType.AlarmState);
                        // クリアした直後なので選択位置を最初に設定
                        uiaImageArea.SelectPositon = 0;
                        // 自動表示分割数取得
                        uiaImageArea.ParentImageCount = AreaModeToScreenCnt(modeType);
                        // 旧メニュー（表示）を閉じる
                        mnuLiveMainPopUp.Close();
                    }
                    else
                    {
                        // The form is already in a state outside INIT, GroupState and
                        // SequenceState, so no reset happens and the requested screen number is
                        // used as the selection as it is. The reset branch above forces 0 instead,
                        // right after it switches to AlarmState.
                        uiaImageArea.SelectPositon = selectPos;
                    }

                    //設定の自動ライブ画面数から、画面の分割数を取得
                    liveScreenCnt = _systemSettingModel.AutoLiveScreenCount;
                    // Settings values 103 and 203 both mean a three-screen count here. The
                    // original setting is read again below to choose between the two three-screen
                    // layouts.
                    if (liveScreenCnt == 103 || liveScreenCnt == 203)
                    {
                        // The collapsed value 3 is what judgeDispScrNo and the cap below compare
                        // against, not 103 or 203.
                        liveScreenCnt = 3;
                    }

                    // The count is capped at _liveMaxScreenNumber. For example, a setting of 16
                    // with a maximum of 9 gives 9 and then NineMode. The <= test also assigns when
                    // the two are equal, which leaves the value unchanged.
                    if (_liveMaxScreenNumber <= liveScreenCnt)
                    {
                        liveScreenCnt = _liveMaxScreenNumber;
                    }

                    // When judgeDispScrNo rejects selectPos for this screen count, the alarm is
                    // dropped with no display change and no END log. The state change made above
                    // still stands.
                    if (!judgeDispScrNo(liveScreenCnt, selectPos))
                    {
                        return;
                    }

                    //自動ライブ画面数選択に応じて、レイアウトタイプを取得
                    layoutType = ImageAreaUC.AreaModeType.OneMode;
                    // 20141010 異機種混在対応変更 --------------------------------------------------Java版からの移植
                    int layoutNo = liveScreenCnt;
                    // A count of 3 maps to 301 only when the raw setting was 103 and to 302
                    // otherwise. A setting of 203, or a plain 3, both give 302. For example, 103
                    // with a maximum of 16 gives liveScreenCnt 3, then layoutNo 301, then
                    // ThreeAMode.
                    if (layoutNo == 3)
                    {
                        if (this._systemSettingModel.AutoLiveScreenCount == 103)
                        {
                            layoutNo = 301;
                        }
                        else
                        {
                            layoutNo = 302;
                        }
                    }
                    // A layoutNo with no matching case leaves layoutType at OneMode. Numbers below
                    // 100 are plain screen counts. Three-digit numbers such as 401 to 406 select
                    // variants of the same count, and 999 selects NineEtcMode.
                    switch (layoutNo)
                    {
                        case 1:
                            layoutType = ImageAreaUC.AreaModeType.OneMode;
                            break;
                        case 201:
                            layoutType = ImageAreaUC.AreaModeType.TwoAMode;
                            break;
                        case 202:
                            layoutType = ImageAreaUC.AreaModeType.TwoBMode;
                            break;
                        case 301:
                            layoutType = ImageAreaUC.AreaModeType.ThreeAMode;
                            break;
                        case 302:
                            layoutType = ImageAreaUC.AreaModeType.ThreeBMode;
                            break;
                        case 303:
                            layoutType = ImageAreaUC.AreaModeType.ThreeCMode;
                            break;
                        case 4:
                            layoutType = ImageAreaUC.AreaModeType.FourMode;
                            break;
                        case 401:
                            layoutType = ImageAreaUC.AreaModeType.FourAMode;
                            break;
                        case 402:
                            layoutType = ImageAreaUC.AreaModeType.FourBMode;
                            break;
                        case 403:
                            layoutType = ImageAreaUC.AreaModeType.FourCMode;
                            break;
                        case 404:
                            layoutType = ImageAreaUC.AreaModeType.FourDMode;
                            break;
                        case 405:
                            layoutType = ImageAreaUC.AreaModeType.FourEMode;
                            break;
                        case 406:
                            layoutType = ImageAreaUC.AreaModeType.FourMMode;
                            break;

                        case 5:
                            layoutType = ImageAreaUC.AreaModeType.FiveMode;
                            break;
                        case 6:
                            layoutType = ImageAreaUC.AreaModeType.SixMode;
                            break;
                        case 601:
                            layoutType = ImageAreaUC.AreaModeType.SixAMode;
                            break;
                        case 602:
                            layoutType = ImageAreaUC.AreaModeType.SixBMode;
                            break;
                        case 603:
                            layoutType = ImageAreaUC.AreaModeType.SixCMode;
                            break;
                        case 7:
                            layoutType = ImageAreaUC.AreaModeType.SevenMode;
                            break;
                        case 701:
                            layoutType = ImageAreaUC.AreaModeType.SevenAMode;
                            break;

                        case 9:
                            layoutType = ImageAreaUC.AreaModeType.NineMode;
                            break;
                        // 2020/11/27 任意レイアウト変更対応1
                        case 999:
                            layoutType = ImageAreaUC.AreaModeType.NineEtcMode;
                            break;

                        case 10:
                            layoutType = ImageAreaUC.AreaModeType.TenMode;
                            break;
                        case 13:
                            layoutType = ImageAreaUC.AreaModeType.ThirteenMode;
                            break;
                        case 16:
                            layoutType = ImageAreaUC.AreaModeType.SixteenMode;
                            break;

                        case 25:
                            layoutType = ImageAreaUC.AreaModeType.TwentyFiveMode;
                            break;

                        case 36:
                            layoutType = ImageAreaUC.AreaModeType.ThirtySixMode;
                            break;
                        case 49:
                            layoutType = ImageAreaUC.AreaModeType.FortyNineMode;
                            break;
                        case 64:
                            layoutType = ImageAreaUC.AreaModeType.SixtyFourMode;
                            break;
                    }


                    // 表示分割数から子の14パターン何か調べる
                    int nSelectImaga = FullAreaNoToChildLayoutNo(layoutType, selectPos);
                    // FullAreaNoToChildLayoutNo returns -1 when selectPos has no child slot in
                    // this layout. In that case the alarm is ignored after the state changes above
                    // have already been applied.
                    if (nSelectImaga == -1)
                    {
                        // 対象外なので何もしない。
                        return;
                    }

                    // The image description mixes data from the notification, namely the equipment
                    // ID, camera ID and message, with names, type and channel looked up locally by
                    // ID.
                    info = new ImageAreaUC.ImageInfo();
                    info.equipmentID = equipmentID;
                    info.equipmentName = GetEquipmentName(equipmentID);
                    info.equipmentType = GetEquipmentType(equipmentID);
                    info.cameraID = cameraID;
                    info.cameraCH = GetCameraCh(cameraID);
                    info.cameraName = GetCameraName(cameraID);
                    info.type = COMMAND_TYPE_LIVE;
                    // The icon type is read from EquipmentManager under the "IconType" key, with
                    // null passed as the last argument.
                    info.iconType = EquipmentManager.Instance.GetInfo(equipmentID, "IconType", null);
                    // The alarm text travels with the image info, so the display slot can carry
                    // the message together with the live video.
                    info.additionImageInfo.alarmMessage = message;

                    // Live video starts only in the child slot computed above, and the other slots
                    // are left as they are.
                    uiaImageArea.StartLiveSingularImage(info, nSelectImaga);
                    APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException oome)
                {
                    // On OutOfMemoryException the log is closed before Environment.Exit, so the
                    // fatal entry is written out. The process then ends with exit code 0.
                    APLog.PrintEx("TRACE", APLog.LogLevel.FATAL, "OutOfMemoryException発生の為、子プロセス終了 ex=" + oome.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    // Only ex.Message is logged here and the stack trace is not. The handler then
                    // returns normally, so the failure does not reach the queuing side.
                    APLog.Print("TRACE", APLog.LogLevel.FATAL, "[WCF] SvLiveAlarmExecNtyEvent()" + ex.Message);
                }
            }));
        }

        /// <summary>
        /// 統合モニターからコンテキストメニュー表示のリクエストが来た時
        /// </summary>
        public void SvSetContextMenuNtyEvent(SvSetContextMenuNtyData.ContextMenuType type)
        {
            APLog.RnoteOverLIVEIP();
            // The menu and the ActiveX controls are UI objects, so the switch runs on the UI
            // thread through BeginInvoke.
            this.BeginInvoke((Action)(() =>
            {
                APLog.RnoteOverLIVEIP();
                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.INFO, "[WCF] SvSetContextMenuNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.INFO, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                    // A type with no matching case changes nothing here, but the loop below still
                    // copies the current area menu to every video control.
                    switch(type)
                    {
                        case SvSetContextMenuNtyData.ContextMenuType.DEFAULT:   // 表に戻す
                            // DEFAULT restores cmnImageArea, marks the area as API_ASSISTANT and
                            // unchecks the all-screen item in that menu.
                            uiaImageArea.ContextMenuStrip = cmnImageArea;
                            uiaImageArea.Monitor = AsLogicMain.AppType.API_ASSISTANT;
                            cmnAllScreenStripMenuItem.Checked = false;
                            break;
                        case SvSetContextMenuNtyData.ContextMenuType.STATIONS_MONITORING:   // 裏に行く
                            // STATIONS_MONITORING swaps in mnuPopUp and marks the area as
                            // STATIONS_MONITORING. It leaves the check marks as they are.
                            uiaImageArea.ContextMenuStrip = mnuPopUp;
                            uiaImageArea.Monitor = AsLogicMain.AppType.STATIONS_MONITORING;
                            break;
                        case SvSetContextMenuNtyData.ContextMenuType.CMN:
                            // CMN only clears the all-screen check in mnuPopUp and keeps the
                            // current menu and Monitor value.
                            mnuAllScreenToolStripMenuItem.Checked = false;
                            break;
                    }
                    // Each video ActiveX control keeps its own ContextMenuStrip, so the area's
                    // menu is copied to all of them. Without this step, right-clicking on a video
                    // surface would still show the previous menu.
                    foreach (var vctr in uiaImageArea.GetVideoCtrList())
                    {
                        foreach (var vx in vctr.iVideoActiveX)
                        {
                            vx.ContextMenuStrip = uiaImageArea.ContextMenuStrip;

                        }
                    }
                    APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException oome)
                {
                    // This is the same fatal exit path as the other handlers: the log is closed
                    // and then Environment.Exit(0) is called.
                    APLog.PrintEx("TRACE", APLog.LogLevel.FATAL, "OutOfMemoryException発生の為、子プロセス終了 ex=" + oome.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.FATAL, "[WCF] SvSetContextMenuNtyEvent()" + ex.Message);
                }

            }));
        }

        /// <summary>
        /// SDカード録画開始/停止通知
        /// </summary>
        public void SvSdRecordingCtlNtyEvent(SvSdRecordingCtlNtyData.SdRecordingType type, SvSdRecordingCtlNtyData data)
        {
            // Unlike most handlers here, this one does not use BeginInvoke. The recording command
            // reaches uiaImageArea on the calling thread.
            APLog.RnoteOverLIVEIP();
            try
            {
                APLog.Print("TRACE", APLog.LogLevel.INFO, "[WCF] SvSdRecordingCtlNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.INFO, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                // areaMode is cast directly to the enum without any range check beyond the >= 0
                // test below.
                ImageAreaUC.AreaModeType type2 = (ImageAreaUC.AreaModeType)data.areaMode;
                int areaNo = data.selectArea;
                // A negative area mode or area number skips the command silently, but the END log
                // is still written.
                if ((int)type2 >= 0 && areaNo >= 0)
                {
                    //表示分割数から子の14パターン化調べる
                    int nSelectImaga = FullAreaNoToChildLayoutNo(type2, areaNo);
                    if (nSelectImaga != -1)
                    {
                        // SdRecordingType values other than start and stop fall through without
                        // any action.
                        switch (type)
                        {
                            case SvSdRecordingCtlNtyData.SdRecordingType.SD_Recording_Start:
                                uiaImageArea.OperatesCameraSDRedcordingStart(nSelectImaga);
                                break;

                            case SvSdRecordingCtlNtyData.SdRecordingType.SD_Recording_Stop:
                                uiaImageArea.OperatesCameraSDRedcordingStop(nSelectImaga);
                                break;
                        }
                    }
                }
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (OutOfMemoryException oome)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.FATAL, "OutOfMemoryException発生の為、子プロセス終了 ex=" + oome.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.FATAL, "[WCF] SvSdRecordingCtlNtyEvent()" + ex.Message);
            }
        }

        public void SvEdgeRecordingCtlNtyEvent(SvEdgeRecordingCtlNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            this.BeginInvoke((Action)(() =>
            {
                APLog.RnoteOverLIVEIP();
                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.INFO, "[WCF] SvEdgeRecordingCtlNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.INFO, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");
                    // Edge playback control is applied only when this instance is the
                    // API_ASSISTANT monitor and data is present. Otherwise only the START and END
                    // lines are logged.
                    if (this._LiveMonitorIPIdx == (int)AsLogicMain.AppType.API_ASSISTANT && data != null)
                    {
                        int areaNo = data.areaNo;
                        int ctrlType = data.ctrlType;
                        int directStep = data.directStep;
                        int addSeconds = data.addSeconds;
                        AsDateTime playDateTime = null; // 再生時刻
                        DateTime playTime = data.playTime;
                        bool DST = false;

                        // Any nonzero summertime value counts as daylight saving time, not only 1.
                        if (data.summertime != 0)
                        {
                            DST = true;
                        }

                        // The play time is combined with the time zone and DST flag from the
                        // notification into an AsDateTime, which PlayControlForEdge takes as the
                        // target time.
                        playDateTime = new AsDateTime(data.playTime, data.TimeZone, DST);

                        // The area number is passed through unchanged, without the child-slot
                        // conversion the SD recording handler applies.
                        uiaImageArea.PlayControlForEdge(areaNo, ctrlType, directStep, addSeconds, playDateTime);
                    }
                    APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException oome)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.FATAL, "OutOfMemoryException発生の為、子プロセス終了 ex=" + oome.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.FATAL, "[WCF] SvEdgeRecordingCtlNtyEvent()" + ex.Message);
                }
            }));
        }

        /// <summary>
        /// 録画中かどうかの通知
        /// </summary>
        public void SvEdgeRecordingNtyEvent(SvEdgeRecordingNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            this.BeginInvoke((Action)(() =>
            {
                APLog.RnoteOverLIVEIP();
                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.INFO, "[WCF] SvEdgeRecordingNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.INFO, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");
                    //20130716 仕様#539対応 stt 録画中かどうかのふり分けはEdgeビュワーも同様
                    SdSearchStatus sdSearchStatus = SdSearchStatus.SDSEARCH_STATUS_START;
                    // Only the API_ASSISTANT instance reacts. In any other instance, or when data
                    // is null, the handler just logs.
                    if (_LiveMonitorIPIdx == (int)AsLogicMain.AppType.API_ASSISTANT)
                    {
                        ImageAreaUC.ImageInfo info = new ImageAreaUC.ImageInfo();
                        // With null data nothing runs, so the sdSearchStatus default is never used
                        // in that case.
                        if (data != null)
                        {
                            int sdSteam = 0;
                            int sdDstType = 0;
                            //20130716 #451 対応 stt
                            info.equipmentID = data.equipmentID;
                            info.equipmentName = GetEquipmentName(info.equipmentID);
                            info.equipmentType = GetEquipmentType(info.equipmentID);
                            // The camera channel comes from the notification here, while the alarm
                            // handler looks it up from the camera ID.
                            info.cameraCH = data.cameraCH;
                            info.cameraID = data.cameraID;
                            info.cameraName = GetCameraName(info.cameraID);
                            info.type = COMMAND_TYPE_LIVE;
                            info.iconType = EquipmentManager.Instance.GetInfo(info.equipmentID, "IconType", null);
                            // The alarm message is set to empty and getTarget to 0, so that no
                            // alarm text from an earlier use carries over into this playback
                            // image.
                            info.additionImageInfo.alarmMessage = "";
                            info.getTarget = 0;

                            //20130716 #539対応 stt
                            AsDateTime playDateTime = null; // 再生時刻
                            DateTime playTime = data.searchTime; ;
                            bool DST = false;

                            if (data.summertime != 0)
                            {
                                DST = true;
                            }

                            // Any nonzero summertime is treated as DST, the same rule as in
                            // SvEdgeRecordingCtlNtyEvent.
                            playDateTime = new AsDateTime(data.searchTime, data.TimeZone, DST);

                            //data内のSDカード情報参照
                            sdSearchStatus = (SdSearchStatus)data.sdSearchStatus;
                            sdSteam = data.sdStream;
                            sdDstType = data.sdDstType;
                            //20130716 #539対応 stt

                            uiaImageArea.StopAllArea();
                            uiaImageArea.Clear();
                            uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.OneMode;
                            // Slot 0 is the only slot in OneMode, so the playback always goes to
                            // the first position.
                            uiaImageArea.StartPlaySingularImageForEdge(info, playDateTime, sdSearchStatus, 0, sdSteam, sdDstType);
                            //20130716 #539対応 end
                        }
                    }
                    APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException oome)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.FATAL, "OutOfMemoryException発生の為、子プロセス終了 ex=" + oome.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.FATAL, "[WCF] SvEdgeRecordingNtyEvent()" + ex.Message);
                }
            }));
        }

        /// <summary>
        /// 再生制御情報送信.
        /// </summary>
        /// <param name="data">再生制御情報</param>
        public void SvPlayContinueNtyEvent(SvPlayContinueNtyData data)
        {
            // The outer part runs on the calling thread. Only the command to uiaImageArea is
            // queued to the UI thread.
            APLog.RnoteOverLIVEIP();
            try
            {
                int mode;
                int speed;

                APLog.Print("TRACE", APLog.LogLevel.INFO, "[WCF] SvPlayContinueNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.INFO, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                if (data != null)
                {
                    mode = data.playMode;
                    speed = data.playSpeed;
                    // The equipment ID is read only for the trace line below. It is read on the
                    // calling thread before any command is queued.
                    int unifiedEquipmentID_Continue = uiaImageArea.GetPlayEquipmentID();

                    // A value of -1 for either mode or speed skips the command, but the values are
                    // still logged. mode and speed are captured by the lambda, so the queued call
                    // sees the values read here.
                    if (mode != -1 && speed != -1)
                    {
                        this.BeginInvoke((Action)(() =>
                        {
                            uiaImageArea.SendCommandAfterPlayContinue(mode, speed);
                        }));
                    }
                    // This trace line is written even when the command was skipped, which makes a
                    // -1 mode or speed visible in the log.
                    APLog.Print("TRACE", APLog.LogLevel.INFO, "LiveMainFormIP.WndProc.WM_MAIN_P_PLAY_CONTINUE unifiedEquipmentID_Continue = " + unifiedEquipmentID_Continue.ToString() + " , mode = " + mode.ToString() + " , speed = " + speed.ToString());
                }
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (OutOfMemoryException oome)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.FATAL, "OutOfMemoryException発生の為、子プロセス終了 ex=" + oome.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.FATAL, "[WCF] SvPlayContinueNtyEvent()" + ex.Message);
            }
        }

        /// <summary>
        /// 再生制御通知.
        /// </summary>
        public void SvPlayContinueStartNtyEvent()
        {
            // This runs on the calling thread and only sets a flag. SvPlayContinueEndNtyEvent
            // clears the flag again on the UI thread.
            APLog.RnoteOverLIVEIP();
            try
            {
                APLog.Print("TRACE", APLog.LogLevel.INFO, "[WCF] SvPlayContinueStartNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.INFO, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                // 再生時刻継続動作ありON
                uiaImageArea.PlayContinueState = true;

                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (OutOfMemoryException oome)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.FATAL, "OutOfMemoryException発生の為、子プロセス終了 ex=" + oome.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.FATAL, "[WCF] SvPlayContinueStartNtyEvent()" + ex.Message);
            }
        }

        /// <summary>
        /// 再生時刻継続動作を終了
        /// </summary>
        public void SvPlayContinueEndNtyEvent(SvPlayContinueEndNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            // The restart touches the playback state of uiaImageArea, so it runs on the UI thread
            // through BeginInvoke.
            this.BeginInvoke((Action)(() =>
            {
                APLog.RnoteOverLIVEIP();
                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.INFO, "[WCF] SvPlayContinueEndNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.INFO, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                    // data.val is cast directly to PlayStateType. A null data throws here, the
                    // exception is logged, and the flag reset below is skipped.
                    ImageAreaUC.PlayStateType ReStartPlayState = (ImageAreaUC.PlayStateType)data.val;

                    // 再生時刻継続動作ありOFF
                    if (ReStartPlayState == ImageAreaUC.PlayStateType.Pause || _LiveMonitorIPIdx == (int)AsLogicMain.AppType.API_ASSISTANT)
                    {
                        // The requested state is applied and playback is restarted only for a
                        // Pause request, or for any request on the API_ASSISTANT instance. For
                        // example, a Play request on another instance leaves playback untouched.
                        uiaImageArea.PlayState = ReStartPlayState;
                        uiaImageArea.Restart();

                        // 再生の場合のみ
                        if (uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Play)
                        {
                            ClearStreamCheckedFlag();
                        }
                    }
                    // The continue flag is cleared whether or not a restart took place. An
                    // exception thrown earlier in this block leaves the flag set.
                    uiaImageArea.PlayContinueState = false;
                    APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException oome)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.FATAL, "OutOfMemoryException発生の為、子プロセス終了 ex=" + oome.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.FATAL, "[WCF] SvPlayContinueEndNtyEvent()" + ex.Message);
                }
            }));
        }
    }
}
