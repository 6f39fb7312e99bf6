/*
 * Handles server notifications that drive playback on the form's image area (uiaImageArea): a
 * multi-area play command, play time updates, SD search playback and go-to-play jumps, camera
 * text, judge image requests and area count changes. Most handlers queue their work onto the
 * form's UI thread with BeginInvoke. SvPlayMultiNtyEvent and SvJudgeImaegReqEvent run on the
 * calling thread, and the latter returns its response object directly. Area numbers from the
 * server are full-layout numbers and are converted to child layout positions
 * (FullAreaNoToChildLayoutNo, childLayoutNoToFullAreaNo) before uiaImageArea is touched. Several
 * handlers act only when _LiveMonitorIPIdx is 0 and otherwise stop all areas or ignore the call.
 * Every handler closes the log and ends the process on OutOfMemoryException, and logs any other
 * exception.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Threading;
using System.Net.NetworkInformation;
using System.Security.Principal;
using WebMediaLib = AxWEBMEDIALib;
using System.Reflection;
using System.ServiceModel;

using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using WcfLiveIPServerData = Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using WcfLiveIPClientData = Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.FW.APLogLib;

using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;


namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// [ClassName]メインフォーム
    /// [Create]2013/07/1
    /// [Summary]メインフォームクラス
    /// </summary>
    public partial class LiveMainFormIP : Form
    {
        #region イベントハンドラ Wcfサーバー処理

        /// <summary>
        /// プレイバック指示通知
        /// </summary>
        /// <param name="data"></param>
        public void SvPlayMultiNtyEvent(WcfLiveIPServerData.SvPlayMultiNtyData data)
        {
            // Runs on whatever thread calls it; unlike the handlers below, this body is not queued
            // with BeginInvoke.
            APLog.RnoteOverLIVEIP();
            try
            {
                APLog.Print("TRACE", APLog.LogLevel.INFO, "[WCF] SvPlayMultiNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");

                // Only index 0 plays the multi-area command. Any other index stops all its areas
                // and returns without building a layout.
                if (_LiveMonitorIPIdx != 0)
                {
                    this.uiaImageArea.StopAllArea();
                    return;
                }

                // Starts as OneMode and is replaced only when the notice carries a non-negative
                // screen count. With a negative count, layoutScreenCount stays 0 and the method
                // returns below before this value is used.
                Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType areaMode = Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.OneMode;
                #region 選局領域パターン変更

                int screenCount = 0;
                int layoutScreenCount = 0;
                if (data.screenCount >= 0)
                {
                    screenCount = data.screenCount;
                    // The requested count picks the area mode first and is then normalized by
                    // GetScreenCount. The switch below maps the normalized value to a number of
                    // image slots.
                    areaMode = ScreenCntToAreaMode((int)screenCount);
                    screenCount = GetScreenCount((int)screenCount);
                    switch (this._LiveMonitorIPIdx)
                    {
                        // For index 0, counts 1 to 16 and any unlisted value give one slot per
                        // screen, while the large grids are capped: 25 and 36 give 9 slots, 49 and
                        // 64 give 16. For example, a 36-screen notice builds a 9-entry imageInfo
                        // array.
                        case 0 :// LiveMonitor :
                        switch(screenCount)
                        {
                            case  1:
                            case  2:
                            case  3:
                            case  4:
                            case  5:
                            case  6:
                            case  7:
                            case  8:
                            case  9:
                            case 10:
                            case 11:
                            case 12:
                            case 13:
                            case 14:
                            case 15:
                            case 16:
                                    layoutScreenCount = screenCount;
                                    break;
                            case 25:
                                    layoutScreenCount = 9;
                                    break;
                            case 36:
                                    layoutScreenCount = 9;
                                    break;
                            case 49:
                                    layoutScreenCount = 16;
                                    break;
                            case 64:
                                    layoutScreenCount = 16;
                                    break;
                            default:
                                    layoutScreenCount = screenCount;
                                    break;
                        }
                        break;
                        case 1 :// Live Monitor 1
                        switch(screenCount)
                        {
                            case  1: 
                            case  2: 
                            case  3: 
                            case  4: 
                            case  5: 
                            case  6: 
                            case  7: 
                            case  8: 
                            case  9: 
                            case 10: 
                            case 11: 
                            case 12: 
                            case 13: 
                            case 14: 
                            case 15: 
                            case 16: 
                                    break;
                            case 25:
                                    layoutScreenCount = 6;
                                    break;
                            case 36:
                                    layoutScreenCount = 9;
                                    break;
                            case 49:
                                    layoutScreenCount = 12;
                                    break;
                            case 64:
                                    layoutScreenCount = 16;
                                    break;
                            default:
                                    break;
                        }
                        break;
                        case 2 :// Live Monitor 2
                        switch(screenCount)
                        {
                            case  1: 
                            case  2: 
                            case  3: 
                            case  4: 
                            case  5: 
                            case  6: 
                            case  7: 
                            case  8: 
                            case  9: 
                            case 10: 
                            case 11: 
                            case 12: 
                            case 13: 
                            case 14: 
                            case 15: 
                            case 16: 
                                    break;
                            case 25:
                                    layoutScreenCount = 6;
                                    break;
                            case 36:
                                    layoutScreenCount = 9;
                                    break;
                            case 49:
                                    layoutScreenCount = 12;
                                    break;
                            case 64:
                                    layoutScreenCount = 16;
                                    break;
                            default:
                                    break;
                        }
                        break;
                        case 3 :// Live Monitor 3
                        switch(screenCount)
                        {
                            case  1: 
                            case  2: 
                            case  3: 
                            case  4: 
                            case  5: 
                            case  6: 
                            case  7: 
                            case  8: 
                            case  9: 
                            case 10: 
                            case 11: 
                            case 12: 
                            case 13: 
                            case 14: 
                            case 15: 
                            case 16: 
                                    break;
                            case 25:
                                    layoutScreenCount = 4;
                                    break;
                            case 36:
                                    layoutScreenCount = 9;
                                    break;
                            case 49:
                                    layoutScreenCount = 9;
                                    break;
                            case 64:
                                    layoutScreenCount = 16;
                                    break;
                            default:
                                    break;
                        }
                        break;
                    }
                }
                // Zero slots (a negative screen count, or a count that maps to 0) means there is
                // nothing to play. The method returns without touching the image area, so current
                // playback and focus are kept.
                if (layoutScreenCount == 0)
                {
                    return;
                }
                // One entry per displayed slot, filled by the loop below in the order in which
                // areas are found.
                ImageAreaUC.ImageInfo[] imageInfo = new ImageAreaUC.ImageInfo[layoutScreenCount];
                #endregion

                int i;
                int index = 0;
                ImageAreaUC.AreaModeType tempAreaMode;
                bool flag;
                int[] childNoList;
                int uiAreaNo;
                int j, multiIndex;
                // Scans all 64 full-layout area numbers. Numbers for which
                // childLayoutNoToFullAreaNo returns -1 are skipped without using a slot.
                for (i = 0; i < 64; i++)
                {
                    flag = false;
                    // flag and childNoList are outputs. When flag is true, the slot is taken from
                    // the entry's position in childNoList instead of from the running index.
                    uiAreaNo = this.childLayoutNoToFullAreaNo(areaMode, i, out  childNoList, out flag);
                    if (uiAreaNo != -1)
                    {
                        // data.areaInfo is indexed by the full area number i, so a non-empty list
                        // must hold an entry for every area number the loop reaches. A shorter
                        // list throws; the exception is caught and logged at the end, and nothing
                        // is played or focused.
                        if (data.areaInfo.Count > 0)
                        {
                            if (flag == false)
                            {
                                // Sequential case: the entry goes into the next free slot, index.
                                imageInfo[index].equipmentID = data.areaInfo[i].imageInfo.equipmentID;
                                // An equipment ID of 0 or below means no equipment, so name, type
                                // and icon are blanked instead of looked up. Camera name and
                                // channel are still looked up from cameraID either way.
                                if (imageInfo[index].equipmentID > 0)
                                {
                                    imageInfo[index].equipmentName = this.GetEquipmentName(imageInfo[index].equipmentID);
                                    imageInfo[index].equipmentType = GetEquipmentType(imageInfo[index].equipmentID);
                                    imageInfo[index].iconType = EquipmentManager.Instance.GetInfo(imageInfo[index].equipmentID, "IconType", null);
                                }
                                else
                                {
                                    imageInfo[index].equipmentName = "";
                                    imageInfo[index].equipmentType = 0;
                                    imageInfo[index].iconType = "";
                                }

                                imageInfo[index].cameraID = data.areaInfo[i].imageInfo.cameraID;
                                imageInfo[index].cameraName = this.GetCameraName(imageInfo[index].cameraID);
                                imageInfo[index].cameraCH =  this.GetCameraCh(imageInfo[index].cameraID);
                                // Filled entries get COMMAND_TYPE_LIVE as their type, while blank
                                // entries below get an empty string.
                                imageInfo[index].type = COMMAND_TYPE_LIVE;
                            }
                            else
                            {
                                // The slot is the position j at which childNoList holds uiAreaNo.
                                // If several positions match, the last one wins; if none matches,
                                // the entry goes into slot 0.
                                multiIndex = 0;
                                for (j = 0; j < childNoList.Length; j++)
                                {
                                    if (childNoList[j] == uiAreaNo)
                                    {
                                        multiIndex = j;
                                    }
                                }
                                // Same field filling as the sequential case, written to the slot
                                // chosen above. index still advances below, so the slot limit
                                // counts found areas in both cases.
                                imageInfo[multiIndex].equipmentID = data.areaInfo[i].imageInfo.equipmentID;
                                if (imageInfo[multiIndex].equipmentID > 0)
                                {
                                    imageInfo[multiIndex].equipmentName = this.GetEquipmentName(imageInfo[multiIndex].equipmentID);
                                    imageInfo[multiIndex].equipmentType = GetEquipmentType(imageInfo[multiIndex].equipmentID);
                                    imageInfo[multiIndex].iconType = EquipmentManager.Instance.GetInfo(imageInfo[multiIndex].equipmentID, "IconType", null);
                                }
                                else
                                {
                                    imageInfo[multiIndex].equipmentName = "";
                                    imageInfo[multiIndex].equipmentType = 0;
                                    imageInfo[multiIndex].iconType = "";
                                }

                                imageInfo[multiIndex].cameraID = data.areaInfo[i].imageInfo.cameraID;
                                imageInfo[multiIndex].cameraName = this.GetCameraName(imageInfo[multiIndex].cameraID);
                                imageInfo[multiIndex].cameraCH =  this.GetCameraCh(imageInfo[multiIndex].cameraID);
                                imageInfo[multiIndex].type = COMMAND_TYPE_LIVE;
                            }
                        }
                        else
                        {
                            // When the notice has no area info, every found area gets a blank
                            // entry, so the layout is built with empty areas.
                            imageInfo[index].equipmentID = 0;
                            imageInfo[index].equipmentName = "";
                            imageInfo[index].equipmentType = 0;
                            imageInfo[index].iconType = "";
                            imageInfo[index].cameraID = 0;
                            imageInfo[index].cameraName = "";
                            imageInfo[index].cameraCH = 0;
                            imageInfo[index].type = "";
                        }
                        // index counts every found area, and the scan stops once layoutScreenCount
                        // areas are found. With 36 screens mapped to 9 slots, only the first nine
                        // found areas are played.
                        index++;
                        if (index >= layoutScreenCount)
                        {
                            break;
                        }
                    }
                }
                DateTime playtime = data.playTime;
                bool summertime = false;
                // Any non-zero summertime value counts as daylight saving time.
                if (data.summertime != 0)
                {
                    summertime = true;
                }
                // The play time is used with the sender's time zone and daylight flag, without the
                // local-zone conversion done in the GoToPlay branch below.
                AsDateTime searchDate = new AsDateTime(data.playTime, data.timeZone, summertime);
                #region フォーカス指定
                //フォーカス指定
                if (data.selectArea >= 0)
                {
                    int tmp = (int)data.selectArea;
                    // Converts the full-layout number of the focused area to a child position. A
                    // result of 0 or more means the focus falls inside the child layout.
                    int childindex = this.FullAreaNoToChildLayoutNo(areaMode, tmp);
                    if (childindex >= 0)  // 子レイアウトの場合
                    {
                        // Focus inside the child layout: the frame is selected at that position,
                        // m_focusProc is set, and SetAroundFrame is called with -1 positions.
                        this.uiaImageArea.SelectFrame = true;
                        this.uiaImageArea.SelectPositon = childindex;
                        this.m_focusProc = true;
                        this.uiaImageArea.SetAroundFrame(-1, -1, 0, false, 0);
                    }
                    else
                    {
                        // Focus outside the child layout: the selection frame and m_focusProc are
                        // cleared and AroundFrameInfoSet is asked to mark the area. When it
                        // returns -1, the same SetAroundFrame(-1, -1, ...) call as above is made.
                        this.uiaImageArea.SelectFrame = false;
                        this.uiaImageArea.SelectPositon = 0;
                        this.m_focusProc = false;

                        if (AroundFrameInfoSet(areaMode, tmp, 0, true, 0) == -1)
                        {
                            this.uiaImageArea.SetAroundFrame(-1, -1, 0, false, 0);
                        }
                    }
                }
                #endregion
                #region フォーカス開放
                //フォーカス開放
                else
                {
                    // A negative selectArea resets only the selected position. SelectFrame and
                    // m_focusProc keep their previous values.
                    this.uiaImageArea.SelectPositon = 0;
                }
                #endregion
                // The layout is applied only after focus is set. The area mode is converted to its
                // IP form, the parent image count comes from the original area mode, and playback
                // starts in Play mode with the slots built above.
                tempAreaMode = AreaModeToAreaModeIP(areaMode);
                this.uiaImageArea.ParentImageCount = AreaModeToScreenCnt(areaMode); 
                this.uiaImageArea.StartPlayIPMultitudeImage(tempAreaMode, imageInfo, searchDate, ImageAreaUC.PlayMode.Play);
                // Stream check flags are cleared after every multi-area start, whereas the
                // single-area paths below set them from a stream type.
                ClearStreamCheckedFlag();
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (OutOfMemoryException ex)
            {
                // Out of memory closes the log and ends the whole process with exit code 0.
                APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                // Any other failure is logged by message only, and the image area stays in
                // whatever state the steps before the exception left it.
                APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvPlayMultiNtyEvent()" + ex.Message);
            }
        }

        /// <summary>
        /// 再生時刻通知
        /// </summary>
        /// <param name="data"></param>
        public void SvPlayTimeNtyEvent(WcfLiveIPServerData.SvPlayTimeNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            // The handler returns at once, and the update runs later on the form's UI thread.
            // Exceptions in the queued body are handled by its own catches, not by the caller.
            this.BeginInvoke(new Action(() =>
            {
                APLog.RnoteOverLIVEIP();
                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.INFO, "[WCF] SvPlayTimeNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");

                    // Only index 0 follows the play time. Other indexes ignore it without stopping
                    // their areas, unlike the play commands.
                    if (_LiveMonitorIPIdx != 0)
                    {
                        return;
                    }
                    // A null notice changes nothing, but the END line is still logged.
                    if(data != null)
                    {
                        AsDateTime asDate = null;
                        DateTime playtime = data.searchTime;
                        bool summertime = false;
                        if (data.summertime != 0)
                        {
                            summertime = true;
                        }
                        // Playtime is set from the sender's search time, time zone and daylight
                        // flag; any non-zero summertime value means daylight time.
                        asDate = new AsDateTime(data.searchTime, data.TimeZone, summertime);
                        this.uiaImageArea.Playtime = asDate;
                    }
                    APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException ex)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvPlayTimeNtyEvent()" + ex.Message);
                }
            }));
            
        }

        /// <summary>
        /// SD検索結果通知イベント
        /// </summary>
        /// <param name="type"></param>
        /// <param name="data"></param>
        public void SvSearchPlayNtyEvent(WcfLiveIPServerData.SvSearchPlayNtyData.SearchPlayType type, WcfLiveIPServerData.SvSearchPlayNtyData data, bool goToLast = false)
        {
            APLog.RnoteOverLIVEIP();
            try
            {
                // The catches below cover only queuing the call. The queued body has its own
                // catches.
                this.BeginInvoke(new Action(() =>
                {
                    try
                    {
                    APLog.RnoteOverLIVEIP();
                    APLog.Print("TRACE", APLog.LogLevel.INFO, "[WCF] SvSearchPlayNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");

                    bool summertime = false;
                    // Normal starts a single-area SD search playback, and GoToPlay moves the
                    // current playback to a new time. Any other type value only logs START and
                    // END.
                    switch (type)
                    {
                        case WcfLiveIPServerData.SvSearchPlayNtyData.SearchPlayType.Normal:
                            // Only index 0 handles Normal. Other indexes and a null notice do
                            // nothing for this type.
                            if (this._LiveMonitorIPIdx == 0)
                            {
                                ImageAreaUC.ImageInfo imageInfo = new ImageAreaUC.ImageInfo();
                                if (data != null)
                                {
                                    
                                    imageInfo.equipmentID = data.equipmentID;
                                    imageInfo.equipmentName = this.GetEquipmentName(imageInfo.equipmentID);
                                    imageInfo.equipmentType = GetEquipmentType(imageInfo.equipmentID);
                                    imageInfo.cameraCH = data.cameraCH;
                                    imageInfo.cameraID = data.cameraID;
                                    imageInfo.cameraName = this.GetCameraName(imageInfo.cameraID);
                                    imageInfo.type = COMMAND_TYPE_LIVE;
                                    // Unlike the multi-area handler, name, type and icon are
                                    // looked up even when equipmentID is 0, and cameraCH comes
                                    // from the notice instead of from GetCameraCh.
                                    imageInfo.iconType = EquipmentManager.Instance.GetInfo(imageInfo.equipmentID, "IconType", null);
                                    imageInfo.additionImageInfo.alarmMessage = "";
                                    //090717 NN3　ストリームタイプを指示する為、送信側で操作
                                    imageInfo.getTarget = 0;    // Remote SDカードにする
                                    // The stream type comes from the notice, and the same value
                                    // sets the stream checked flag after playback starts.
                                    imageInfo.streamType = data.sdSteramType;

                                    if (data.summertime != 0)
                                    {
                                        summertime = true;
                                    }
                                    // Uses the sender's time zone and daylight flag without local
                                    // conversion, unlike GoToPlay below.
                                    AsDateTime playtime = new AsDateTime(data.searchTime, data.TimeZone, summertime);
                                    SdSearchStatus status = (SdSearchStatus)data.sdSearchStatus;
                                    // The area is cleared and put in OneMode before the single
                                    // image starts, so search playback always replaces the current
                                    // layout with one area.
                                    this.uiaImageArea.Clear();
                                    this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.OneMode;
                                    // goToLast is passed straight through and is false when
                                    // callers omit it.
                                    this.uiaImageArea.StartPlaySingularImageForSearch(imageInfo, playtime, status, 0, goToLast);
                                    //100127 ストリームの状態を反映させる
                                    SetStreamCheckedFlag(data.sdSteramType);
                                }
                            }
                            break;

                        case WcfLiveIPServerData.SvSearchPlayNtyData.SearchPlayType.GoToPlay:
                            // Indexes other than 0 stop all their areas on GoToPlay, matching the
                            // multi-area play command.
                            if (this._LiveMonitorIPIdx != 0)
                            {
                                this.uiaImageArea.StopAllArea();
                            }
                            else
                            {
                                if (data != null)
                                {
                                    #region DP高画質タッチ押下無し、DP高画質顔認証処理(GotoPlay単位で実施)
                                    // DP高画質に対する顔マッチング処理
                                    if ((Lorvolin.Bus.Asx.FW.Common.ConstantManager.OptionList.Contains(Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage.OptionFunction.FaceCertificate))
                                        && (Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_FACEOPERATION)))
                                    {
                                        // This tests _LiveMonitorIdx, not _LiveMonitorIPIdx. The
                                        // face frame is cleared only when that value is 10 and
                                        // face detection has not been started, so a running
                                        // detection keeps its frame.
                                        if ((this._LiveMonitorIdx == 10)
                                            && (this.uiaImageArea.FaceDetectStartFlg==false))
                                        {
                                            this.uiaImageArea.ClearFaceFrame();
                                            //見た目上、顔認証処理やめたふりをする
                                        }
                                    }
                                    #endregion
                                    #region リモートの再生時刻をローカルのタイムゾーンへ変換
                                    // The notice time is treated as local wall-clock time. It is
                                    // turned into a base time by subtracting the local base UTC
                                    // offset, plus one hour when the local zone is in daylight
                                    // time at that moment. The sender's TimeZone and summertime
                                    // fields are not used in this branch.
                                    DateTime dt = data.searchTime;
                                    // Offset in minutes. Hours and Minutes share their sign, so
                                    // UTC+9 gives 540 and UTC-3:30 gives -210.
                                    int timezoneOffset = (TimeZoneInfo.Local.BaseUtcOffset.Hours * 60) + TimeZoneInfo.Local.BaseUtcOffset.Minutes;
                                    bool isDaylight = TimeZoneInfo.Local.IsDaylightSavingTime(dt);
                                    TimeSpan worklightSaveTime;
                                    if (isDaylight)
                                    {
                                        worklightSaveTime = new TimeSpan(1, 0, 0);
                                    }
                                    else
                                    {
                                        worklightSaveTime = new TimeSpan();
                                    }
                                    // For example, in a UTC+9 zone with no daylight time, a
                                    // searchTime of 12:00 gives 03:00 with offset 540 and
                                    // isDaylight false. During daylight time in a UTC+1 zone,
                                    // 12:00 gives 10:00 with offset 60 and isDaylight true, since
                                    // the shift is always a fixed hour.
                                    AsDateTime playtime = new AsDateTime(dt - TimeZoneInfo.Local.BaseUtcOffset - worklightSaveTime, timezoneOffset, isDaylight);
                                    #endregion
                                    SdSearchStatus status = (SdSearchStatus)data.sdSearchStatus;
                                    // PlayStreamType 2 selects the high stream and 1 does not. For
                                    // any other value, the high stream is used and 2 is stored
                                    // only when the area mode is not OneMode and PlayStreamMode is
                                    // Dual; otherwise it stays not high and PlayStreamType is left
                                    // unchanged.
                                    bool iIsStreamTypeHigh = false;
                                    if (this.uiaImageArea.PlayStreamType == 2)
                                    {
                                        iIsStreamTypeHigh = true;
                                    }
                                    else if (this.uiaImageArea.PlayStreamType == 1)
                                    {
                                        iIsStreamTypeHigh = false;
                                    }
                                    else
                                    {
                                        // DPシングルレイアウト時でストリーム切替が選択されている場合
                                        if ((this.uiaImageArea.AreaMode != ImageAreaUC.AreaModeType.OneMode) && (SettingData.Instance.PlayStreamMode == (int)SettingData.eStreamMode.Dual))
                                        {
                                            iIsStreamTypeHigh = true;
                                            this.uiaImageArea.PlayStreamType = 2;
                                        }
                                    }

                                    this.uiaImageArea.GoToPlay(playtime, status, iIsStreamTypeHigh);
                                    // The checked flag reads PlayStreamType after the choice
                                    // above, so a value just set to 2 is reflected.
                                    SetStreamCheckedFlag(this.uiaImageArea.PlayStreamType);
                                }
                            }
                            break;
                    }

                    
                    APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
                    return;
                    }
                    catch (OutOfMemoryException ex)
                    {
                        APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                        APLog.Close();
                        Environment.Exit(0);
                    }
                    catch (Exception ex)
                    {
                        APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvSearchPlayNtyEvent()" + ex.Message);
                    }
                }));
            }
            catch (OutOfMemoryException ex)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvSearchPlayNtyEvent()" + ex.Message);
            }
        }

        /// <summary>
        /// カメラ文字設定通知
        /// </summary>
        /// <param name="data"></param>
        public void SvCamTextNtyEvent(String data)
        {
            APLog.RnoteOverLIVEIP();
            // Queued to the UI thread. The text goes only to the area picked by the selection
            // frame and is dropped when no frame is selected.
            this.BeginInvoke(new Action(() =>
            {
                APLog.RnoteOverLIVEIP();
                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.INFO, "[WCF] SvCamTextNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");

                    if (this.uiaImageArea.SelectFrame == true)
                    {
                        this.uiaImageArea.SetSelectAreaCameraText(data);
                    }
                    APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException ex)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvCamTextNtyEvent()" + ex.Message);
                }
            }));
        }
        
        /// <summary>
        /// 飛躍判定画像要求通知
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public WcfLiveIPServerData.SvJudgeImaegReqDataRes SvJudgeImaegReqEvent(WcfLiveIPServerData.SvJudgeImaegReqData data)
        {
            // Runs on the calling thread and hands its response back directly, instead of queuing
            // work with BeginInvoke.
            APLog.RnoteOverLIVEIP();
            // res starts as a failed result and is the value returned on every path that does not
            // end the process, including after a caught exception.
            WcfLiveIPServerData.SvJudgeImaegReqDataRes res = new WcfLiveIPServerData.SvJudgeImaegReqDataRes();
            res.result = false;
            try
            {
                APLog.Print("TRACE", APLog.LogLevel.INFO, "[WCF] SvJudgeImaegReqEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");

                // The area mode arrives as an integer and is cast to the enum without a range
                // check. A negative mode or area number gives a failed result without any lookup.
                ImageAreaUC.AreaModeType areaMode = (Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType)data.areaMode;
                int fullAreaNo = data.selectArea;
                if(((int)areaMode >= 0) && (fullAreaNo >= 0))
                {
                    // A full area number that maps to -1 fails. Otherwise the judge image of that
                    // child area is returned with result true.
                    int childAreaNo = this.FullAreaNoToChildLayoutNo(areaMode, fullAreaNo);
                    if(childAreaNo != -1)
                    {
                        res.result = true;
                        res.judgeImage = this.uiaImageArea.JudgeAcquireImage(childAreaNo);
                    }
                    else
                    {
                        res.result = false;
                    }
                }
                else
                {
                    res.result = false;
                }
            }
            catch (OutOfMemoryException ex)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvJudgeImaegReqEvent()" + ex.Message);
            }
            // END is logged after the try, so it appears even when an exception was caught.
            APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name +" END");
            return res;
        }

        /// <summary>
        /// エリア数昇降ボタン押下イベント
        /// </summary>
        /// <param name="data"></param>
        public void SvChangeRaiseNumberOfAreaEvent(WcfLiveIPServerData.SvChangeRaiseNumberOfAreaData data)
        {
            APLog.RnoteOverLIVEIP();
            // Queued to the UI thread. The response always carries the caller's callControl, and
            // the image-related fields are filled only for a valid selected child area.
            this.BeginInvoke(new Action(() =>
            {
                APLog.RnoteOverLIVEIP();
                WcfLiveIPClientData.ClChangeRaiseNumberOfAreaData resData = new WcfLiveIPClientData.ClChangeRaiseNumberOfAreaData();
                resData.callControl = data.callControl;
                APLog.Print("WCF   ←", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                try
                {
                    // With no selection frame, nothing is sent to the clients at all.
                    if (this.uiaImageArea.SelectFrame == true)
                    {
                        APLog.Print("TRACE", APLog.LogLevel.INFO, "[WCF] SvChangeRaiseNumberOfAreaEvent() ");
                        ImageAreaUC.AreaModeType areaMode = (Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType)data.areaMode;
                        int fullAreaNo = data.selectArea;
                        // If the mode or area number is negative or does not map to a child area,
                        // the response is still sent with only callControl set. relatedOperation
                        // is copied only on the valid path.
                        if ((int)areaMode >= 0 && fullAreaNo >= 0)
                        {
                            int childAreaNo = this.FullAreaNoToChildLayoutNo(areaMode, fullAreaNo);
                            if (childAreaNo != -1)
                            {
                                resData.judgeImage = this.uiaImageArea.JudgeAcquireImage(childAreaNo);
                                resData.disioration = uiaImageArea.GetDistortionCorrectionEnable(childAreaNo);
                                resData.dewarpControlVisible = uiaImageArea.CheckDewarpControlVisible(childAreaNo);
                                resData.relatedOperation = data.relatedOperation;
                            }
                        }

                        // Client notifications run on a new thread, so the queued UI work does not
                        // wait on the client calls. resData is not changed after this point, so
                        // the thread sees the finished response.
                        Thread thread = new Thread(new ThreadStart(delegate()
                        {
                            APLog.SeqArrowLiveIpToOpe("ClChangeRaiseNumberOfAreaNty");
                            try
                            {
                            // Every client in ServerImpl.Clients gets the same response. An
                            // exception from one client ends the loop and is logged, so clients
                            // after it in the list are not notified for this event.
                            foreach( IClient client in ServerImpl.Clients)
                            {
                                client.ClChangeRaiseNumberOfAreaNty(resData);
                            }
                            }
                            catch (Exception ex)
                            {
                                APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvChangeRaiseNumberOfAreaEvent()" + ex.Message);
                            }
                        }));
                        thread.Start();
                    }
                    APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException ex)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvChangeRaiseNumberOfAreaEvent()" + ex.Message);
                }
            }));
        }

        #endregion

    }
}
