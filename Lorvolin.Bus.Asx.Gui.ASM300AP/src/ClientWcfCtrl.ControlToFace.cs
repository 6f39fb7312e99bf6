/*
 * Forwards GUI-side notifications to every server proxy listed under the current group in
 * serciceDic, with one method per message type. Each method either builds a payload object from
 * its arguments or takes the caller's payload. It then calls the matching Sv method on each
 * IServer in list order and brackets those calls with START and END log lines. Exceptions are
 * caught and logged rather than rethrown, so the void methods give callers no failure signal; only
 * LifeCheckReq reports one, as -1. Every method reads the shared serciceDic and _grupId fields, so
 * serciceDic must hold a service list for _grupId before any of them can deliver anything.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    /// <summary>
    /// [DLP] control->face [for WCF Client] Parts
    /// </summary>
    public partial class ClientWcfCtrl : IDisposable
    {
        /// <summary>
        /// face　→　control [SetImageInfoDisplayNty] Connet WCF Service
        /// </summary>
        /// <param name="imageInfoDisplayNtyData">imageInfoDisplayNtyData</param>
        public void SetImageInfoDisplayNty(SvSetImageInfoDisplayNtyData imageInfoDisplayNtyData)
        {
            // The whole send sits inside the try, so any failure in the list lookup or in a
            // service call is logged and swallowed. The caller cannot tell whether the
            // notification reached all, some or none of the services.
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} START");
                // The caller's payload object is passed unchanged to each service in list order.
                // If one call throws, the services after it in the list are not called and the END
                // line is not logged, so a START without a matching END in the log marks a partial
                // send.
                foreach (var service in serciceDic[_grupId])
                    service.SvSetImageInfoDisplayNty(imageInfoDisplayNtyData);
                APLog.Print("WCF   \u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception e)
            {
                APLog.Print("WCF", APLog.LogLevel.Err, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}{e.Message}");
            }
        }

        /// <summary>
        /// [01_QUA-602] face[FisheyeCtlNty] Connet WCF Service
        /// </summary>
        /// <param name="type">type</param>
        /// <param name="equipmentId">equipmentId</param>
        /// <param name="cameraId">cameraId</param>
        public void FisheyeCtlNty(SvFisheyeCtlNtyData.FisheyeCtlDataType type, int equipmentId, int cameraId)
        {
            // FisheyeCtlNty is the only method here that hands its own work to another thread
            // before sending, so callers return without waiting for the services to answer.
            try
            {
                // ThreadState is compared for exact equality with Background, so only a running
                // background thread passes straight through. A foreground caller such as a UI
                // thread is redirected, and so is a background thread whose state carries extra
                // flags.
                if (System.Threading.Thread.CurrentThread.ThreadState != System.Threading.ThreadState.Background)
                {
                    // The method re-invokes itself on a thread-pool thread. Thread-pool threads
                    // are background threads, so on that second pass the check above lets the call
                    // through, and the redirect happens at most once per notification.
                    Task.Run(() => { FisheyeCtlNty(type, equipmentId, cameraId); });
                    // Returning here means the caller gets control back before anything is sent.
                    // An error in the queued call is caught and logged by that call's own try
                    // block and never reaches this caller.
                    return;
                }
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} START");
                List<IServer> serciceList = serciceDic[_grupId];
                // Only the two identifiers go into the payload. The control type travels as a
                // separate argument on every service call below.
                SvFisheyeCtlNtyData svFisheyeCtlNtyData = new SvFisheyeCtlNtyData
                {
                    cameraID = cameraId,
                    equipmentID = equipmentId,
                };
                foreach (var service in serciceList)
                    service.SvFisheyeCtlNty(type, svFisheyeCtlNtyData);
                APLog.Print("WCF   \u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception e)
            {
                APLog.Print("WCF", APLog.LogLevel.Err, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}{e.Message}");
            }
        }

        /// <summary>
        /// [SR_C_067] face[ASR500PantiltCloseNty] Connet WCF Service
        /// </summary>
        public void ASR500PantiltCloseNty()
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} START");
                // This notification carries no payload, so each service gets only the bare call.
                // It still stops at the first service that throws.
                foreach (var service in serciceDic[_grupId])
                    service.SvASR500PantiltCloseNty();
                APLog.Print("WCF   \u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception e)
            {
                APLog.Print("WCF", APLog.LogLevel.Err, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}{e.Message}");
            }
        }

        /// <summary>
        /// [回復対応] face[LifeCheckReq] Connet WCF Service
        /// </summary>
        /// <returns>Ret</returns>
        public int LifeCheckReq()
        {
            // The starting value of -1 is also the answer when the group's list is empty: the loop
            // body never runs, so -1 is returned even though END is logged.
            var ret = -1;
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} START");
                // Services are polled one at a time in list order. The result comes from the last
                // service polled, unless one of them reports -1 first.
                foreach (var service in serciceDic[_grupId])
                {
                    var res = service.SvLifeCheckReq();
                    // A -1 from any service ends the check at once. The services after it are not
                    // polled and END is not logged. For example, with replies 0, -1 and 2, the
                    // third service is never called and -1 is returned.
                    if (res == -1)
                    {
                        return res;
                    }
                    // ret is overwritten on each pass rather than combined, so with replies 0 and
                    // then 3 the method returns 3. The earlier non-failure values are lost.
                    ret = res;
                }
                APLog.Print("WCF   \u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} END");
            }
            catch (TimeoutException te)
            {
                // A timeout gets its own catch but the same handling as any other exception: the
                // result is forced to -1, even if earlier services had already answered. Callers
                // therefore see a timeout and an explicit -1 reply in the same way.
                ret = -1;
                APLog.Print("WCF", APLog.LogLevel.Err, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}{te.Message}");
            }
            catch (Exception e)
            {
                ret = -1;
                APLog.Print("WCF", APLog.LogLevel.Err, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}{e.Message}");
            }

            // Reached after a full loop or after a caught exception. The early return inside the
            // loop bypasses this line.
            return ret;
        }

        /// <summary>
        /// [SR_C_048] [SR_C_049] face[AreaClearNty] Connet WCF Service
        /// </summary>
        /// <param name="area">area</param>
        public void AreaClearNty(int area)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} START");
                List<IServer> serciceList = serciceDic[_grupId];
                // The area number is wrapped unchanged in the payload, with no range check in this
                // method.
                SvAreaClearNtyData svAreaClearNtyData = new SvAreaClearNtyData
                {
                    area = area
                };
                foreach (var service in serciceList)
                    service.SvAreaClearNty(svAreaClearNtyData);
                APLog.Print("WCF   \u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception e)
            {
                APLog.Print("WCF", APLog.LogLevel.Err, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}{e.Message}");
            }
        }

        /// <summary>
        /// [SR_C_054][SR_C_055][SR_C_057] face[AreaSelectNty] Connet WCF Service
        /// </summary>
        /// <param name="ipIdx">ipIdx</param>
        /// <param name="areaMode">areaMode</param>
        /// <param name="selectArea">selectArea</param>
        public void AreaSelectNty(int ipIdx, int areaMode, int selectArea)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} START");
                List<IServer> serciceList = serciceDic[_grupId];
                // The ipIdx argument is stored under the payload field procIdx. Code that reads
                // the payload on the service side must look for it under that name.
                SvAreaSelectNtyData svAreaSelectNtyData = new SvAreaSelectNtyData
                {
                    procIdx = ipIdx,
                    areaMode = areaMode,
                    selectArea = selectArea
                };
                foreach (var service in serciceList)
                    service.SvAreaSelectNty(svAreaSelectNtyData);
                APLog.Print("WCF   \u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception e)
            {
                APLog.Print("WCF", APLog.LogLevel.Err, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}{e.Message}");
            }
        }

        /// <summary>
        /// [SR_C_052] face[CamSuperdynamicNty] Connet WCF Service
        /// </summary>
        /// <param name="type">type</param>
        /// <param name="areaMode">areaMode</param>
        /// <param name="selectArea">selectArea</param>
        public void CamSuperdynamicNty(SvCamSuperdynamicNtyData.SuperdynamicType type, int areaMode, int selectArea)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} START");
                List<IServer> serciceList = serciceDic[_grupId];
                SvCamSuperdynamicNtyData svCamSuperdynamicNtyData = new SvCamSuperdynamicNtyData
                {
                    areaMode = areaMode,
                    selectArea = selectArea
                };
                // The superdynamic type is passed beside the payload, not inside it, so each
                // service receives the type and the area fields as two separate arguments.
                foreach (var service in serciceList)
                    service.SvCamSuperdynamicNty(type, svCamSuperdynamicNtyData);
                APLog.Print("WCF   \u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception e)
            {
                APLog.Print("WCF", APLog.LogLevel.Err, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}{e.Message}");
            }
        }

        /// <summary>
        /// [SR_C_053] face[CamAutoBackForcusNty] Connet WCF Service
        /// </summary>
        /// <param name="areaMode">areaMode</param>
        /// <param name="selectArea">selectArea</param>
        public void CamAutoBackForcusNty(int areaMode, int selectArea)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} START");
                List<IServer> serciceList = serciceDic[_grupId];
                // Only the area mode and the selected area are sent; the notification carries no
                // other setting.
                SvCamAutoBackForcusNtyData svCamAutoBackForcusData = new SvCamAutoBackForcusNtyData
                {
                    areaMode = areaMode,
                    selectArea = selectArea
                };
                foreach (var service in serciceList)
                    service.SvCamAutoBackForcusNty(svCamAutoBackForcusData);
                APLog.Print("WCF   \u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception e)
            {
                APLog.Print("WCF", APLog.LogLevel.Err, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}{e.Message}");
            }
        }

        /// <summary>
        /// [DCB-53] face[CamActiveClearSightNty] [DCB-53]透明ストレージ機能を追加　Connet WCF Service
        /// </summary>
        /// <param name="areaMode">areaMode</param>
        /// <param name="selectArea">selectArea</param>
        public void CamActiveClearSightNty(int areaMode, int selectArea)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} START");
                List<IServer> serciceList = serciceDic[_grupId];
                // Built from the same two area fields as the auto back focus payload, but it goes
                // to a different service method.
                SvCamActiveClearSightNtyData svCamActiveClearSightData = new SvCamActiveClearSightNtyData
                {
                    areaMode = areaMode,
                    selectArea = selectArea
                };
                foreach (var service in serciceList)
                    service.SvCamActiveClearSightNty(svCamActiveClearSightData);
                APLog.Print("WCF   \u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception e)
            {
                APLog.Print("WCF", APLog.LogLevel.Err, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}{e.Message}");
            }
        }

        /// <summary>
        /// [SR_C_061] face[CamCompensationNty] Connet WCF Service
        /// </summary>
        /// <param name="type">type</param>
        /// <param name="areaMode">areaMode</param>
        /// <param name="selectArea">selectArea</param>
        /// <param name="compensationValue">compensationValue</param>
        public void CamCompensationNty(SvCamCompensationNtyData.CompensationType type, int areaMode, int selectArea, string compensationValue)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} START");
                List<IServer> serciceList = serciceDic[_grupId];
                // compensationValue is passed on as the raw string. It is not parsed, trimmed or
                // checked for null here, so any format checking is left to the receiving side.
                SvCamCompensationNtyData svCamCompensationNtyData = new SvCamCompensationNtyData
                {
                    areaMode = areaMode,
                    selectArea = selectArea,
                    compensationValue = compensationValue
                };
                // As with the other typed notifications, the compensation type goes with each call
                // as a separate argument, not as a payload field.
                foreach (var service in serciceList)
                    service.SvCamCompensationNty(type, svCamCompensationNtyData);
                APLog.Print("WCF   \u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception e)
            {
                APLog.Print("WCF", APLog.LogLevel.Err, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}{e.Message}");
            }
        }

        /// <summary>
        /// [SR_C_086] face[PlayContinueNty] Connet WCF Service
        /// </summary>
        /// <param name="equipmentID">equipmentID</param>
        /// <param name="playMode">playMode</param>
        /// <param name="playSpeed">playSpeed</param>
        public void PlayContinueNty(int equipmentID, int playMode, int playSpeed)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} START");
                List<IServer> serciceList = serciceDic[_grupId];
                // Equipment, play mode and play speed are copied straight from the arguments with
                // no range checks. A speed or mode outside the expected range is forwarded as it
                // is.
                SvPlayContinueNtyData svPlayContinueNtyData = new SvPlayContinueNtyData
                {
                    equipmentID = equipmentID,
                    playMode = playMode,
                    playSpeed = playSpeed
                };
                foreach (var service in serciceList)
                    service.SvPlayContinueNty(svPlayContinueNtyData);
                APLog.Print("WCF   \u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception e)
            {
                APLog.Print("WCF", APLog.LogLevel.Err, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}{e.Message}");
            }
        }

        /// <summary>
        /// [01_QUB_211] face[PlayContinueStartNty] [01_QUB_211] 連続再生の開始から終了までメインカメラの確定状態を変化しないよう制御 Connet WCF Service
        /// </summary>
        public void PlayContinueStartNty()
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} START");
                // A bare start signal with no payload. Every service in the group receives it in
                // list order unless one of them throws first.
                foreach (var service in serciceDic[_grupId])
                    service.SvPlayContinueStartNty();
                APLog.Print("WCF   \u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception e)
            {
                APLog.Print("WCF", APLog.LogLevel.Err, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}{e.Message}");
            }
        }

        /// <summary>
        /// [01_QUB_233] face[PlayContinueEndNty] [01_QUB_233]連続再生停止後、接続数が１に戻るまでの間はスコアのみの再設定を許容し、表示切替を抑止 Connet WCF Service
        /// </summary>
        /// <param name="value">value</param>
        public void PlayContinueEndNty(int value)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} START");
                List<IServer> serciceList = serciceDic[_grupId];
                // The single integer argument is stored in the payload field val, unchanged.
                SvPlayContinueEndNtyData svPlayContinueEndNtyData = new SvPlayContinueEndNtyData
                {
                    val = value
                };
                foreach (var service in serciceList)
                    service.SvPlayContinueEndNty(svPlayContinueEndNtyData);
                APLog.Print("WCF   \u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception e)
            {
                APLog.Print("WCF", APLog.LogLevel.Err, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}{e.Message}");
            }
        }

        /// <summary>
        /// [01_QUB-262] face[CamPrivacyModeNty] Connet WCF Service
        /// </summary>
        /// <param name="type">type</param>
        /// <param name="areaMode">areaMode</param>
        /// <param name="selectArea">selectArea</param>
        public void CamPrivacyModeNty(SvCamPrivacyModeNtyData.PrivacyModeType type, int areaMode, int selectArea)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} START");
                List<IServer> serciceList = serciceDic[_grupId];
                SvCamPrivacyModeNtyData svCamPrivacyModeNtyData = new SvCamPrivacyModeNtyData
                {
                    areaMode = areaMode,
                    selectArea = selectArea
                };
                // The privacy mode type is passed alongside the area payload on each call,
                // following the same pattern as the other typed camera notifications.
                foreach (var service in serciceList)
                    service.SvCamPrivacyModeNty(type, svCamPrivacyModeNtyData);
                APLog.Print("WCF   \u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception e)
            {
                APLog.Print("WCF", APLog.LogLevel.Err, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}{e.Message}");
            }
        }

        /// <summary>
        /// [SR_C_XXX] face[SdgeRecordingNty] Connet WCF Service
        /// </summary>
        /// <param name="equipmentID">equipmentID</param>
        /// <param name="cameraCH">cameraCH</param>
        /// <param name="cameraID">cameraID</param>
        /// <param name="searchTime">searchTime</param>
        /// <param name="timeZone">timeZone</param>
        /// <param name="summertime">summertime</param>
        /// <param name="sdSearchStatus">sdSearchStatus</param>
        /// <param name="sdStream">sdStream</param>
        /// <param name="sdDstType">sdDstType</param>
        public void SdgeRecordingNty(int equipmentID, int cameraCH, int cameraID, DateTime searchTime, int timeZone, int summertime, int sdSearchStatus, int sdStream, int sdDstType)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} START");
                List<IServer> serciceList = serciceDic[_grupId];
                // The payload and the service call are the EdgeRecording ones. timeZone is stored
                // in the field TimeZone, and searchTime is forwarded as given, without any
                // time-zone or DateTime kind conversion in this method.
                SvEdgeRecordingNtyData svEdgeRecordingNtyData = new SvEdgeRecordingNtyData
                {
                    equipmentID = equipmentID,
                    cameraCH = cameraCH,
                    cameraID = cameraID,
                    searchTime = searchTime,
                    TimeZone = timeZone,
                    summertime = summertime,
                    sdSearchStatus = sdSearchStatus,
                    sdStream = sdStream,
                    sdDstType = sdDstType
                };
                foreach (var service in serciceList)
                    service.SvEdgeRecordingNty(svEdgeRecordingNtyData);
                APLog.Print("WCF   \u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception e)
            {
                APLog.Print("WCF", APLog.LogLevel.Err, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}{e.Message}");
            }
        }

        /// <summary>
        /// [SR_C_XXX] face[EdgeRecordingCtlNty] Connet WCF Service
        /// </summary>
        /// <param name="controlData">controlData</param>
        public void EdgeRecordingCtlNty(SvEdgeRecordingCtlNtyData controlData)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} START");
                List<IServer> serciceList = serciceDic[_grupId];
                SvEdgeRecordingCtlNtyData svCamColorModeNtyData = new SvEdgeRecordingCtlNtyData();
                svCamColorModeNtyData = controlData;
                // The object each service receives is the controlData reference passed by the
                // caller, assigned on the line above.
                foreach (var service in serciceList)
                    service.SvEdgeRecordingCtlNty(svCamColorModeNtyData);
                APLog.Print("WCF   \u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception e)
            {
                APLog.Print("WCF", APLog.LogLevel.Err, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}{e.Message}");
            }
        }

        /// <summary>
        /// [01_QUA-216] [01_QUA-217] [01_QUA-216] ASMかDJMアプリへのSD録画タイムライン表示機能追加 face[SdRecordingCtlNty] Connet WCF Service
        /// </summary>
        /// <param name="type">type</param>
        /// <param name="areaMode">areaMode</param>
        /// <param name="selectArea">selectArea</param>
        public void SdRecordingCtlNty(SvSdRecordingCtlNtyData.SdRecordingType type, int areaMode, int selectArea)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} START");
                List<IServer> serciceList = serciceDic[_grupId];
                SvSdRecordingCtlNtyData svSdRecordingCtlNtyData = new SvSdRecordingCtlNtyData
                {
                    areaMode = areaMode,
                    selectArea = selectArea
                };
                // The recording control type goes separately from the payload, which holds only
                // the area mode and the selected area.
                foreach (var service in serciceList)
                    service.SvSdRecordingCtlNty(type, svSdRecordingCtlNtyData);
                APLog.Print("WCF   \u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception e)
            {
                APLog.Print("WCF", APLog.LogLevel.Err, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}{e.Message}");
            }
        }

        /// <summary>
        /// [01_QUA-221] [01_QUA-221] ASMかDJMアプリ表示画面のs・t・Zキーによる制御(本線) face[VisibleEnhancementNty] Connet WCF Service
        /// </summary>
        /// <param name="type">type</param>
        /// <param name="Edata">Edata</param>
        public void VisibleEnhancementNty(SvVisibleEnhancementNtyData.EnhancementType type, SvVisibleEnhancementNtyData Edata)
        {
            try
            {
                // This method does not call SeqArrowOpeToLiveIp before its START log line, while
                // the other methods here do.
                APLog.Print("WCF →\u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} START");
                List<IServer> serciceList = serciceDic[_grupId];
                SvVisibleEnhancementNtyData svVisibleEnhancementNtyData = new SvVisibleEnhancementNtyData();
                svVisibleEnhancementNtyData = Edata;
                // Each service receives the caller's Edata reference, assigned on the line above,
                // together with the enhancement type as a separate argument.
                foreach (var service in serciceList)
                    service.SvVisibleEnhancementNty(type, svVisibleEnhancementNtyData);
                APLog.Print("WCF   \u3000", APLog.LogLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception e)
            {
                APLog.Print("WCF", APLog.LogLevel.Err, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}{e.Message}");
            }
        }
    }
}
