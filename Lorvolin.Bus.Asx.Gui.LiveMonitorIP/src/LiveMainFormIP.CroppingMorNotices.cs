/*
 * Applies notifications from the live-monitor WCF server to the image area control uiaImageArea,
 * and sends some results back to the main application as ReturnInfo messages through the MainAP
 * remote object. Five handlers (camera select, preset linkage, camera preset, sequence state and
 * live-monitor state) do their work directly on the calling thread. The volume, select-area,
 * cropping and PC MOR handlers post their whole body to the UI thread with BeginInvoke and return
 * at once. Shared form state links them: _selectCameraID is written by SvSelectCamIdNtyEvent and
 * read by the ClearCropping branch of SvCroppingNtyEvent, and _LiveMonitorIdx limits some cropping
 * cases to particular monitor types. Every handler catches OutOfMemoryException by closing the log
 * and ending the process with exit code 0, and catches any other exception by logging only its
 * message and returning normally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// ライブモニタメイン画面
    /// </summary>
	public partial class LiveMainFormIP : Form
    {
        #region 画面イベント
        /// <summary>
        /// SvSelectCamIdNtyイベントを処理します。
        /// </summary>
        /// <param name="data">イベントデータ</param>
        public void SvSelectCamIdNtyEvent(SvSelectCamIdNtyData data)
        {
            // RnoteOverLIVEIP is called before the try block, so an exception it throws is not
            // caught by this handler's catch clauses and goes to the caller.
            APLog.RnoteOverLIVEIP();
            try
            {
                APLog.Print("TRACE", APLog.LogLevel.DEBUG, "[WCF] SvSelectCamIdNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                // With null data, the previous _selectCameraID stays unchanged and the handler
                // only writes its START and END log lines.
                if (data != null)
                {
                    // The value stored here is used later by the ClearCropping branch of
                    // SvCroppingNtyEvent, so a camera selection must arrive before a clear request
                    // can act on the right camera. If cameraId is a non-numeric string,
                    // Convert.ToInt32 throws FormatException, the general catch logs it, and the
                    // old value stays.
                    _selectCameraID = Convert.ToInt32(data.cameraId);
                }

                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (OutOfMemoryException ex)
            {
                // OutOfMemoryException発生時は、エラーログを出力し、子プロセスを終了する
                APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                // The log is closed before Environment.Exit because Exit does not return, so no
                // later step in this handler could close it.
                APLog.Close();
                // Environment.Exit ends the whole process, not only this handler. The exit code is
                // 0 even though the cause is an error.
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvSelectCamIdNtyEvent()" + ex.Message);
                // The exception is swallowed here, so the WCF caller sees a normal return and gets
                // no sign that the notification failed.
                return;
            }
        }

        /// <summary>
        /// SvPresetLinkageNtyイベントを処理します。
        /// </summary>
        /// <param name="data">イベントデータ</param>
        public void SvPresetLinkageNtyEvent(SvPresetLinkageNtyData data)
        {
            APLog.RnoteOverLIVEIP();

            try
            {
                APLog.Print("TRACE", APLog.LogLevel.DEBUG, "[WCF] SvPresetLinkageNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                // With null data, no preset linkage runs and only the START and END lines are
                // logged.
                if (data != null)
                {
                    int equipmentID = data.equipmentID;
                    int cameraCh = data.cameraCh;
                    int ptzPreset = data.ptzPreset;
                    // This call runs on the calling thread with no BeginInvoke, unlike the volume,
                    // select-area, cropping and PC MOR handlers below. Equipment ID, camera
                    // channel and PTZ preset number are passed through unchanged.
                    uiaImageArea.OperatesPresetLinkage(equipmentID, cameraCh, ptzPreset);
                }

                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (OutOfMemoryException ex)
            {
                // OutOfMemoryException発生時は、エラーログを出力し、子プロセスを終了する
                APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvPresetLinkageNtyEvent()" + ex.Message);
                return;
            }
        }

        /// <summary>
        /// SvCamPresetReqイベントを処理します。
        /// </summary>
        /// <param name="type">COMMON：プリセット呼び出し、RESIST：プリセット登録</param>
        /// <param name="data">イベントデータ(画面分割、全画面のエリア番号、プリセット番号、プリセット名)</param>
        public void SvCamPresetReqEvent(SvCamPresetReqData.PresetType type, SvCamPresetReqData data)
        {
            APLog.RnoteOverLIVEIP();

            try
            {
                APLog.Print("TRACE", APLog.LogLevel.DEBUG, "[WCF] SvCamPresetReqEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                if (data != null)
                {
                    // 全画面のエリア番号をこのモニタの画面分割の番号にする(含まれないときは何もしない)
                    int areaNo = FullAreaNoToChildLayoutNo((AreaModeType)data.areaMode, data.selectArea);
                    if (areaNo != -1)
                    {
                        // COMMON calls up a stored preset on the mapped area. RESIST saves a
                        // preset under the given ID and name. Any other PresetType value does
                        // nothing.
                        if (type == SvCamPresetReqData.PresetType.COMMON)
                        {
                            uiaImageArea.OperatesCameraPreset(areaNo, data.presetId);
                        }
                        else if (type == SvCamPresetReqData.PresetType.RESIST)
                        {
                            // Only the save path uses presetName, so the name is ignored for a
                            // COMMON request.
                            uiaImageArea.OperatesCameraPresetSave(areaNo, data.presetId, data.presetName);
                        }
                    }
                }

                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (OutOfMemoryException ex)
            {
                // OutOfMemoryException発生時は、エラーログを出力し、子プロセスを終了する
                APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvCamPresetReqEvent()" + ex.Message);
                return;
            }
        }

        /// <summary>
        /// SvVolumeNtyイベントを処理します。
        /// </summary>
        /// <param name="type">音量調整タイプ</param>
        /// <param name="data">イベントデータ</param>
        public void SvVolumeNtyEvent(SvVolumeNtyData.VolumeType type, SvVolumeNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            // BeginInvoke queues the lambda on the form's UI thread and returns without waiting.
            // Exceptions inside the lambda are handled by its own try block, not by the WCF
            // caller, and the call needs the form's window handle to exist.
            this.BeginInvoke(new Action(() =>
            {
                // RnoteOverLIVEIP is called again inside the lambda, because the lambda runs later
                // and on a different thread than the outer call.
                APLog.RnoteOverLIVEIP();

                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.DEBUG, "[WCF] SvVolumeNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                    // data is not null-checked in this handler. A null data in either volume case
                    // throws NullReferenceException on data.volume, and the general catch below
                    // logs it.
                    switch (type)
                    {
                        case SvVolumeNtyData.VolumeType.UnarchiveAdjust:
                            // UnarchiveAdjust goes through the AdjustedVolume method, while
                            // UnarchiveMute assigns the Volume property directly. Any other
                            // VolumeType is ignored.
                            uiaImageArea.AdjustedVolume(data.volume);
                            break;

                        case SvVolumeNtyData.VolumeType.UnarchiveMute:
                            uiaImageArea.Volume = data.volume;
                            break;

                        default:
                            break;
                    }

                    APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException ex)
                {
                    // OutOfMemoryException発生時は、エラーログを出力し、子プロセスを終了する
                    APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvVolumeNtyEvent()" + ex.Message);
                    return;
                }

            }));
        }

        /// <summary>
        /// SvChangeSelectAreaNtyイベントを処理します。
        /// </summary>
        /// <param name="data">イベントデータ</param>
        public void SvChangeSelectAreaNtyEvent(SvChangeSelectAreaNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            this.BeginInvoke(new Action(() =>
            {
                APLog.RnoteOverLIVEIP();

                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.DEBUG, "[WCF] SvChangeSelectAreaNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                    if (data != null)
                    {
                        // ChangeSelectArea returns true only when it moves the selection to the
                        // given camera. Only then is the form activated and brought to the front;
                        // otherwise window focus stays where it is.
                        if (uiaImageArea.ChangeSelectArea(data.CameraID))
                        {
                            this.Activate();
                        }
                    }

                    APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException ex)
                {
                    // OutOfMemoryException発生時は、エラーログを出力し、子プロセスを終了する
                    APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvChangeSelectAreaNtyEvent()" + ex.Message);
                    return;
                }

            }));
        }

        /// <summary>
        /// SvCroppingNtyイベントを処理します。
        /// </summary>
        /// <param name="type">クロッピングタイプ</param>
        /// <param name="data">イベントデータ</param>
        public void SvCroppingNtyEvent(SvCroppingNtyData.CroppingAreaType type, SvCroppingNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            // Area mode and selected area are copied before BeginInvoke, with -1 meaning no data.
            // The ClearCropping branch later requires both values to be zero or more.
            int iAreaMode = -1;
            int iSelectArea = -1;
            if (data != null)
            {
                iAreaMode = data.areaMode;
                iSelectArea = data.selectArea;
            }
            this.BeginInvoke(new Action(() =>
            {
                APLog.RnoteOverLIVEIP();

                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.DEBUG, "[WCF] SvCroppingNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                    switch (type)
                    {
                        case SvCroppingNtyData.CroppingAreaType.DoCropping:
                            if (data != null)
                            {
                                // msgdata is a comma-separated list: area select number, then an
                                // optional 0/1 flag, then equipment ID and camera ID. For example
                                // "3,1,12,5" creates a crop on area 3 and notifies the main
                                // application for equipment 12, camera 5. "3" alone only creates
                                // the crop.
                                string[] saRetVal = data.msgdata.Split(',');
                                int iAreaSelectNo = Convert.ToInt32(saRetVal[0]);
                                uiaImageArea.CroppingAreaCreate(iAreaSelectNo);
                                // Convert.ToBoolean on an int is true for any nonzero value, so
                                // "3,2,12,5" also sends the notification. If the flag is set but
                                // fewer than four fields are given, the index throws after
                                // CroppingAreaCreate has already run, and the general catch logs
                                // it.
                                if ((saRetVal.Length > 1) && Convert.ToBoolean(Convert.ToInt32(saRetVal[1])))
                                {
                                    int iEquipmentId = Convert.ToInt32(saRetVal[2]);
                                    int iCameraId = Convert.ToInt32(saRetVal[3]);
                                    // The equipment ID travels in the second ReturnInfo argument,
                                    // and the camera ID is wrapped in a one-element array.
                                    ReturnInfo returnInfo = new ReturnInfo((int)ReturnInfo.RetInformationKind.MainAP_CallFromLiveMonitor_CtrlKeyCrop, iEquipmentId, 0, null, new int[] { iCameraId });
                                    // If no MainAP remote client is registered under its key name,
                                    // the ReturnInfo is dropped without any log entry. The same
                                    // check guards every notification in this file.
                                    if (RemoteObjectManager.Instance.CheckRemoteObjectClient(MainAPRemoteObject.RemoteObjectKeyName))
                                    {
                                        MainAPRemoteObjectWrapper.NotifyMessageReturn(
                                            (MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient(MainAPRemoteObject.RemoteObjectKeyName), returnInfo);
                                    }
                                }
                            }
                            break;

                        case SvCroppingNtyData.CroppingAreaType.ClearCropping:
                            // ClearCropping acts only on the Multi and NonMulti monitor types. On
                            // any other type of monitor the request is ignored.
                            if ((_LiveMonitorIdx == (int)LiveMonitorInfo.LiveMonitorType.LiveMonitorIPMulti) ||
                                (_LiveMonitorIdx == (int)LiveMonitorInfo.LiveMonitorType.LiveMonitorIPNonMulti))
                            {
                                if ((data != null) && (iAreaMode >= 0) && (iSelectArea >= 0))
                                {
                                    int iChildLayoutNo = FullAreaNoToChildLayoutNo((AreaModeType)iAreaMode, iSelectArea);
                                    // The mapped layout number only decides whether this monitor
                                    // is involved; it is not passed on.
                                    if (iChildLayoutNo != -1)
                                    {
                                        // CheckSelectedAreaCroppingEnable gets false and the
                                        // camera last stored by SvSelectCamIdNtyEvent, not the
                                        // area from this message. If no selection notification has
                                        // arrived yet, _selectCameraID keeps whatever value it
                                        // already had.
                                        uiaImageArea.CheckSelectedAreaCroppingEnable(false, _selectCameraID);
                                    }
                                }
                            }
                            break;

                        case SvCroppingNtyData.CroppingAreaType.DoPtzCrop:
                            if (data != null)
                            {
                                // msgdata is one integer, with 0 giving false and any other value
                                // giving true. The result drives the checked state of the
                                // cropping-rectangle display menu item.
                                bool bCrop = Convert.ToBoolean(Convert.ToInt32(data.msgdata));
                                cmnCroppingRectDisplayMode.Checked = bCrop;
                            }
                            break;

                        case SvCroppingNtyData.CroppingAreaType.CroppingSortName:
                            // Like ClearCropping, the group-ID update applies only to the Multi
                            // and NonMulti monitor types.
                            if ((_LiveMonitorIdx == (int)LiveMonitorInfo.LiveMonitorType.LiveMonitorIPMulti) ||
                                (_LiveMonitorIdx == (int)LiveMonitorInfo.LiveMonitorType.LiveMonitorIPNonMulti))
                            {
                                if (data != null)
                                {
                                    // A non-numeric msgdata throws FormatException here, the
                                    // general catch logs it, and GroupID keeps its previous value.
                                    int iGroupID = Convert.ToInt32(data.msgdata);
                                    uiaImageArea.GroupID = iGroupID;
                                }
                            }
                            break;

                        case SvCroppingNtyData.CroppingAreaType.CroppingSetting:
                            if (data != null)
                            {
                                // msgdata holds camera ID and cropping type; for example "7,2"
                                // stores cropping type 2 for camera 7 through
                                // ASDBRemoteObjectWrapper. Fewer than two fields throws an index
                                // exception, which the general catch logs.
                                string[] values = data.msgdata.Split(',');
                                ASDBRemoteObjectWrapper.SetCroppingType(new CroppingResolutionModel()
                                {
                                    CameraID = Convert.ToInt32(values[0]),
                                    CroppingType = Convert.ToInt32(values[1])
                                });
                            }
                            break;

                        default:
                            break;
                    }

                    APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException ex)
                {
                    // OutOfMemoryException発生時は、エラーログを出力し、子プロセスを終了する
                    APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvCroppingNtyEvent()" + ex.Message);
                    return;
                }

            }));
        }

        /// <summary>
        /// SvMorPcNtyイベントを処理します。
        /// </summary>
        /// <param name="type">モリまつPC自動報知タイプ</param>
        /// <param name="data">イベントデータ</param>
        public void SvMorPcNtyEvent(SvMorPcNtyData.MorPcType type, SvMorPcNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            this.BeginInvoke(new Action(() =>
            {
                APLog.RnoteOverLIVEIP();

                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.DEBUG, "[WCF] SvMorPcNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                    switch (type)
                    {
                        case SvMorPcNtyData.MorPcType.PcMor:
                            if (data != null)
                            {
                                bool bPC_MorFlag = data.pcMorFlag;
                                // The flag is stored before the loops below, because the second
                                // loop reads it back through uiaImageArea.PCMORCheckFlag to decide
                                // whether to run the format and resolution checks.
                                uiaImageArea.PCMORCheckFlag = bPC_MorFlag;

                                // PhotomTAP解析で異常終了する現象を修正
                                int[] iChildLayoutNos = uiaImageArea.GetAreaNo(uiaImageArea.AreaMode);
                                // The resume step runs only when the flag is being turned on.
                                if ((bPC_MorFlag) && (iChildLayoutNos != null))
                                {
                                    foreach (int iChildLayoutNo in iChildLayoutNos)
                                    {
                                        // モリまつPCモード有効時
                                        // 該当カメラがPAUSE中の場合、映像送受信再開する。
                                        if (uiaImageArea.CheckPlayStatusPausing(uiaImageArea.AreaImageData[iChildLayoutNo].imageInfo.equipmentID))
                                        {
                                            // StartPlay is called once, for the first paused
                                            // camera found, and the break stops the search there.
                                            // The Thread.Sleep after it runs on the UI thread, so
                                            // the form does not respond for the whole
                                            // PC_MOR_GET_IMAGE_WAIT_TIME.
                                            uiaImageArea.StartPlay();
                                            ClearStreamCheckedFlag();
                                            Thread.Sleep(PCMORComponent.Instance.PC_MOR_GET_IMAGE_WAIT_TIME);
                                            break;
                                        }
                                    }
                                }
                                // PhotomTAP解析で異常終了する現象を修正
                                Dictionary<int, List<int>> dicResults = new Dictionary<int, List<int>>();
                                // The keys 0, 1 and 2 are sent unchanged as the second ReturnInfo
                                // argument of the matching notification, so the main application
                                // tells the three lists apart by that value.
                                dicResults.Add(0, new List<int>()); //0:PcMOR正常
                                dicResults.Add(1, new List<int>()); //1:PcMOR異常(非対応の映像形式)
                                dicResults.Add(2, new List<int>()); //2:PcMOR異常(UHD解像度/5Mカメラ)
                                // AreaNoを取得
                                if (iChildLayoutNos != null)
                                {
                                    foreach (int iChildLayoutNo in iChildLayoutNos)
                                    {
                                        // 該当カメラ取得
                                        IVideoActiveX camera;
                                        // CheckCroppingAreaEnable gives the camera shown in the
                                        // area through its out parameter. Areas without a camera
                                        // are skipped and appear in none of the three lists.
                                        uiaImageArea.CheckCroppingAreaEnable(iChildLayoutNo, out camera);
                                        if (camera != null)
                                        {
                                            // モリまつPCモード有効時
                                            if (uiaImageArea.PCMORCheckFlag)
                                            {
                                                // 録画中の場合は映像形式を考慮してリストに追加
                                                if (!PCMORComponent.Instance.CheckPCMORConditionFromImageFormat(camera))
                                                {
                                                    // An unsupported image format puts the area only in
                                                    // list 1. The continue skips StartPCMOR for that
                                                    // camera.
                                                    dicResults[1].Add(iChildLayoutNo);
                                                    // 非対応の映像形式の場合は後の処理を行わず、次のカメラへ
                                                    continue;
                                                }
                                                // UHDを考慮してリストに追加
                                                if (!PCMORComponent.Instance.CheckPCMORConditionFromResolution(camera))
                                                {
                                                    // No continue follows a failed resolution check, so
                                                    // StartPCMOR still runs. If it then returns nonzero,
                                                    // the same layout number, for example 2, is in both
                                                    // list 2 and list 0.
                                                    dicResults[2].Add(iChildLayoutNo);
                                                }
                                            }

                                            // モリまつPC自動報知の開始処理要求
                                            if (uiaImageArea.StartPCMOR(camera, camera.CameraId) != 0)
                                            {
                                                dicResults[0].Add(iChildLayoutNo);
                                            }
                                        }
                                    }
                                }
                                // PcMOR正常(送信成功時)
                                if (dicResults[0].Count > 0)
                                {
                                    ReturnInfo returnInfo0 = new ReturnInfo((int)ReturnInfo.RetInformationKind.MainAP_ExecPCMOR_Run, 0, 0, null, dicResults[0].ToArray());
                                    if (RemoteObjectManager.Instance.CheckRemoteObjectClient(MainAPRemoteObject.RemoteObjectKeyName))
                                    {
                                        MainAPRemoteObjectWrapper.NotifyMessageReturn(
                                            (MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient(MainAPRemoteObject.RemoteObjectKeyName), returnInfo0);
                                    }
                                }
                                // PcMOR異常(非対応の映像形式)
                                if (dicResults[1].Count > 0)
                                {
                                    ReturnInfo returnInfo1 = new ReturnInfo((int)ReturnInfo.RetInformationKind.MainAP_ExecPCMOR_Run, 1, 0, null, dicResults[1].ToArray());
                                    if (RemoteObjectManager.Instance.CheckRemoteObjectClient(MainAPRemoteObject.RemoteObjectKeyName))
                                    {
                                        MainAPRemoteObjectWrapper.NotifyMessageReturn(
                                            (MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient(MainAPRemoteObject.RemoteObjectKeyName), returnInfo1);
                                    }
                                }
                                // PcMOR異常(UHD解像度カメラ)
                                if (dicResults[2].Count > 0)
                                {
                                    ReturnInfo returnInfo2 = new ReturnInfo((int)ReturnInfo.RetInformationKind.MainAP_ExecPCMOR_Run, 2, 0, null, dicResults[2].ToArray());
                                    if (RemoteObjectManager.Instance.CheckRemoteObjectClient(MainAPRemoteObject.RemoteObjectKeyName))
                                    {
                                        MainAPRemoteObjectWrapper.NotifyMessageReturn(
                                            (MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient(MainAPRemoteObject.RemoteObjectKeyName), returnInfo2);
                                    }
                                }
                            }
                            break;

                        case SvMorPcNtyData.MorPcType.FishEyeAutoDetection:
                            if (data != null)
                            {
                                // The result is FisheyeUnitangle only when the receive mode is
                                // FishEyeNone and the decode mode is Crop1 or Crop4. For example,
                                // FishEyeNone with any other decode mode gives FisheyeOthers, as
                                // does any receive mode other than FishEyeNone.
                                int iFishEyeConfirm = 0;
                                FishEyeReceiveModeType reserveMode;
                                FishEyeDecodeModeType decodeMode;
                                // The mode is read for the currently selected position. Apart from
                                // the null check, data itself is not read in this case.
                                uiaImageArea.GetFishEyeMode(uiaImageArea.SelectPositon, out reserveMode, out decodeMode);
                                if (reserveMode == FishEyeReceiveModeType.FishEyeNone)
                                {
                                    if ((FishEyeDecodeModeType.FishEyeCrop1 == decodeMode)
                                        || (FishEyeDecodeModeType.FishEyeCrop4 == decodeMode))
                                    {
                                        // 至近距離1画面/4画面
                                        iFishEyeConfirm = (int)ReturnInfo.FishEyeConfirmType.FisheyeUnitangle;
                                    }
                                    else
                                    {
                                        iFishEyeConfirm = (int)ReturnInfo.FishEyeConfirmType.FisheyeOthers;
                                    }
                                }
                                else
                                {
                                    iFishEyeConfirm = (int)ReturnInfo.FishEyeConfirmType.FisheyeOthers;
                                }
                                // The confirm type travels in the second ReturnInfo argument, and
                                // no array of area numbers is attached.
                                ReturnInfo returnInfo = new ReturnInfo((int)ReturnInfo.RetInformationKind.MainAP_ExecFishEyeConfirm, iFishEyeConfirm, 0, null, null);
                                if (RemoteObjectManager.Instance.CheckRemoteObjectClient(MainAPRemoteObject.RemoteObjectKeyName))
                                {
                                    MainAPRemoteObjectWrapper.NotifyMessageReturn(
                                        (MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient(MainAPRemoteObject.RemoteObjectKeyName), returnInfo);
                                }
                            }
                            break;

                        case SvMorPcNtyData.MorPcType.PcMorPtzStop:
                            if (data != null)
                            {
                                int iCameraId = data.cameraId;
                                Dictionary<int, List<int>> dicResults = new Dictionary<int, List<int>>();
                                // PcMOR異常(パニング、チルト、ズーム中)
                                if (uiaImageArea.CheckAreaPCMORCondition(iCameraId, out dicResults) == false)
                                {
                                    // Key 0 is never reported in this case. Only the
                                    // unsupported-format and resolution lists produce
                                    // notifications.
                                    if (dicResults[1].Count > 0)
                                    {
                                        // PcMOR異常(非対応の映像形式)
                                        ReturnInfo returnInfo0 = new ReturnInfo((int)ReturnInfo.RetInformationKind.MainAP_ExecPCMOR_Run, 1, 0, null, dicResults[1].ToArray());
                                        if (RemoteObjectManager.Instance.CheckRemoteObjectClient(MainAPRemoteObject.RemoteObjectKeyName))
                                        {
                                            MainAPRemoteObjectWrapper.NotifyMessageReturn(
                                                (MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient(MainAPRemoteObject.RemoteObjectKeyName), returnInfo0);
                                        }
                                    }
                                    if (dicResults[2].Count > 0)
                                    {
                                        // PcMOR異常(UHD解像度カメラ)
                                        ReturnInfo returnInfo1 = new ReturnInfo((int)ReturnInfo.RetInformationKind.MainAP_ExecPCMOR_Run, 2, 0, null, dicResults[2].ToArray());
                                        if (RemoteObjectManager.Instance.CheckRemoteObjectClient(MainAPRemoteObject.RemoteObjectKeyName))
                                        {
                                            MainAPRemoteObjectWrapper.NotifyMessageReturn(
                                                (MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient(MainAPRemoteObject.RemoteObjectKeyName), returnInfo1);
                                        }
                                    }
                                }
                            }
                            break;

                        case SvMorPcNtyData.MorPcType.TextDisplay:
                            if (data != null)
                            {
                                // The configured culture string is passed so that PCMORTextDisplay
                                // can choose the text language.
                                string sLng = SettingData.Instance.Culture;
                                uiaImageArea.PCMORTextDisplay(data.txtType, data.cameraId, data.txtPosition, sLng);
                            }
                            break;

                        case SvMorPcNtyData.MorPcType.PCMORLearnInitialization:
                            if (data != null)
                            {
                                uiaImageArea.PCMORLearnInitialization(data.cameraId);
                            }
                            break;

                        default:
                            break;
                    }
                    APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException ex)
                {
                    // OutOfMemoryException発生時は、エラーログを出力し、子プロセスを終了する
                    APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvMorPcNtyEvent()" + ex.Message);
                    return;
                }

            }));
        }

        /// <summary>
        /// SvSequenceStateNtyイベントを処理します。
        /// </summary>
        /// <param name="data">イベントデータ</param>
        public void SvSequenceStateNtyEvent(SvSequenceStateNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            try
            {
                APLog.Print("TRACE", APLog.LogLevel.DEBUG, "[WCF] SvSequenceStateNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");


                // This handler has no null check and no BeginInvoke. A null data throws
                // NullReferenceException here, which the general catch logs, and the UI properties
                // below are set on the calling thread.
                if (!data.statusIndication)
                {
                    // 解除
                    _fullScreenMode = PlayStateType.Live;
                    uiaImageArea.Sequence = false;

                    // フォーカスを画像画面に移管
                    if (m_focusProc)
                    {
                        uiaImageArea.SelectFrame = true;
                    }

                }
                else
                {
                    // 順次切替え実行状態
                    _fullScreenMode = PlayStateType.SequenceLive;
                    uiaImageArea.Sequence = true;
                    // 画像画面の黒枠を黒色に
                    uiaImageArea.SelectFrame = false;
                    // The full-screen menu item is checked when a sequence starts, but the release
                    // branch leaves it as it is.
                    mnuFullScreenToolStripMenuItem.Checked = true;
                }

                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (OutOfMemoryException ex)
            {
                // OutOfMemoryException発生時は、エラーログを出力し、子プロセスを終了する
                APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvSequenceStateNtyEvent()" + ex.Message);
                return;
            }
        }

        /// <summary>
        /// SvLiveMonitorStateNtyイベントを処理します。
        /// </summary>
        /// <param name="data">イベントデータ</param>
        public void SvLiveMonitorStateNtyEvent(SvLiveMonitorStateNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            try
            {
                APLog.Print("TRACE", APLog.LogLevel.DEBUG, "[WCF] SvLiveMonitorStateNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                // data is not null-checked, so a null notification fails here before any value is
                // stored.
                uiaImageArea.LiveMonitorCount = data.monitorCount;                  // LiveMonitor起動数
                uiaImageArea.LiveMonitorAreaCount = data.areaCount;                 // 起動中のエリア数
                uiaImageArea.LiveMonitorAreaModeDic = data.liveMonitorAreaModeDic;  // 起動中のエリアモードと最大エリアのディレクトリ情報

                int iEquipmentId = 0;
                int iCameraId = 0;
                // CheckRestartForThinning returns the equipment and camera to restart through the
                // ref parameters. The zeros above are only initial values for it to overwrite.
                if (uiaImageArea.CheckRestartForThinning(ref iEquipmentId, ref iCameraId))
                {
                    // 未ロード（再生状態：停止）中に、間引き再起動指示時にクラッシュする問題対応
                    if ((uiaImageArea.PlayState == PlayStateType.Standby) ||
                        (this._LiveMonitorIPIdx == (int)LiveMonitorInfo.LiveMonitorType.LiveMonitorIPAssist))
                    {
                        // エリア解除実行
                        // UI操作となるので、メインスレッドで実行
                        this.BeginInvoke(new Action(() =>
                        {
                            uiaImageArea.DeleteAreaAndRestart(iEquipmentId, iCameraId, false);
                            // PlayState is read again after DeleteAreaAndRestart, so the
                            // stream-checked flags are cleared only if the restart left the area
                            // playing.
                            if (uiaImageArea.PlayState == PlayStateType.Play)
                            {
                                // PhotomTAP解析で異常終了する現象を修正
                                ClearStreamCheckedFlag();
                            }
                        }));
                    }
                }

                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (OutOfMemoryException ex)
            {
                // OutOfMemoryException発生時は、エラーログを出力し、子プロセスを終了する
                APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvLiveMonitorStateNtyEvent()" + ex.Message);
                return;
            }
        }
        #endregion
    }
}
