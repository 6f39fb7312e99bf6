/*
 * Handles notifications and requests that arrive through the WCF live-monitor server interface and
 * applies them to the image area control uiaImageArea. Most handlers log the call, then post their
 * work to the form's UI thread with BeginInvoke, so the caller returns at once and the control is
 * changed on the thread that owns it. SvJudgePcMorModeReqEvent instead runs on the caller's
 * thread, because it must return a value. Where it is caught, an OutOfMemoryException closes the
 * log and ends the process; other exceptions are logged and dropped, except in
 * SvHddCommandNtyEvent, which rethrows. Replies to connected clients, snapshot saving and print
 * preview run on new threads so the UI thread does not wait for them.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using static Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    public partial class LiveMainFormIP : Form
    {
        /// <summary>
        /// Answers a camera-text request by reading the text of the selected frame on the UI thread
        /// and sending the reply to every client in ServerImpl.Clients. With no selected frame, the
        /// reply still goes out, with result false.
        /// </summary>
        public void SvCamTextReqEvent(SvCamTextReqData data)
        {
            // Runs on the WCF calling thread; the same call repeats inside the delegate, which
            // runs later on the UI thread.
            APLog.RnoteOverLIVEIP();
            // BeginInvoke queues the delegate and returns without waiting, so the caller is not
            // held while the UI thread is busy, and uiaImageArea is read only on the thread that
            // owns it.
            this.BeginInvoke(new Action(() =>
            {
                APLog.RnoteOverLIVEIP();
                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.Fine, "[WCF] SvCamTextReqEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.Fine, MethodInfo.GetCurrentMethod().Name + " START");

                    // A new reply object is made for each request, and the worker thread below
                    // captures this instance.
                    var ret = new ClCamTextReqNtyData();
                    ret.result = false;
                    // result becomes true only after the text has been read; without a selected
                    // frame only result is set, and textRet and cameraText are left as the object
                    // created them.
                    if (uiaImageArea.SelectFrame)
                    {
                        string cameraText;
                        TextRet textRet = uiaImageArea.GetSelectAreaCameraText(out cameraText);
                        // The TextRet enum is cast to int to fit the textRet field of the reply.
                        ret.textRet = (int)textRet;
                        ret.cameraText = cameraText;
                        ret.result = true;
                    }
                    else
                    {
                        ret.result = false;
                    }

                    // Clients are called on a new thread so the UI thread does not wait on each
                    // client call; ret is fully filled in before the thread starts. An exception
                    // from a client call is raised on that thread, not inside this try.
                    Thread nty = new Thread(() =>
                    {
                        APLog.SeqArrowLiveIpToOpe("ClCamTextReqEvent");
                        foreach (IClient client in ServerImpl.Clients)
                            client.ClCamTextReqEvent(ret);
                    });
                    nty.Start();

                    APLog.Print("WCF   　", APLog.LogLevel.Fine, MethodInfo.GetCurrentMethod().Name + " END");

                }
                catch (OutOfMemoryException ex)
                {
                    // The log is closed before Environment.Exit(0) ends the whole process with
                    // exit code 0; the other handlers follow the same pattern.
                    APLog.PrintEx("TRACE", APLog.LogLevel.Error, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    // Any other failure is only logged with its message. If it happens before the
                    // thread starts, no client receives a reply.
                    APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] SvCamTextReqEvent()" + ex.Message);

                }
            }));
        }

        /// <summary>
        /// Clears the selected area. It always calls ASR500PanTiltReset, and if a frame is selected
        /// it restarts that frame with an ImageInfo that names no equipment or camera and sets the
        /// area back to the Live play state.
        /// </summary>
        public void SvVideoClearNtyEvent(SvVideoClearNtyData data)
        {
            APLog.RnoteOverLIVEIP();

            // Unlike the other handlers, this try surrounds the BeginInvoke call, not the delegate
            // body. These catches therefore cover only the queuing of the delegate; exceptions
            // from the body occur later on the UI thread, outside this try.
            try
            {
                this.BeginInvoke(new Action(() =>
                {
                    APLog.RnoteOverLIVEIP();
                    APLog.Print("TRACE", APLog.LogLevel.Fine, "[WCF] SvVideoClearNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.Fine, MethodInfo.GetCurrentMethod().Name + " START");

                    uiaImageArea.ASR500PanTiltReset();

                    if (uiaImageArea.SelectFrame)
                    {
                        // Every identifying field is zero or an empty string and isLive is false,
                        // so StartLiveSingularImage is given no equipment or camera to show.
                        ImageAreaUC.ImageInfo imageInfo = new ImageAreaUC.ImageInfo();
                        imageInfo.equipmentID = 0;
                        imageInfo.equipmentName = "";
                        imageInfo.equipmentType = 0;
                        imageInfo.cameraID = 0;
                        imageInfo.cameraCH = 0;
                        imageInfo.cameraName = "";
                        imageInfo.type = "";
                        imageInfo.iconType = "";
                        imageInfo.additionImageInfo.alarmMessage = "";
                        imageInfo.getTarget = 0;
                        imageInfo.streamType = 0;
                        imageInfo.isLive = false;
                        uiaImageArea.StartLiveSingularImage(imageInfo);

                        // Set to Live after the restart, replacing whatever play state the area
                        // had before.
                        uiaImageArea.PlayState = ImageAreaUC.PlayStateType.Live;

                        _fishEyeFormCloseCount = CheckDisplayFishEye(0);
                    }

                    APLog.Print("WCF   　", APLog.LogLevel.Fine, MethodInfo.GetCurrentMethod().Name + " END");

                }));
            }
            catch (OutOfMemoryException ex)
            {
                // Reached only if queuing the delegate itself throws OutOfMemoryException.
                APLog.PrintEx("TRACE", APLog.LogLevel.Error, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] SvVideoClearNtyEvent()" + ex.Message);
            }
        }

        /// <summary>
        /// Starts either a snapshot save or a print preview of the selected frame, each on its own
        /// named thread, so the UI thread goes back to processing messages at once. Any other
        /// picture type does nothing.
        /// </summary>
        public void SvStillPictureNtyEvent(SvStillPictureNtyData.PicutureType type, SvStillPictureNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            // _cu is stored on the calling thread before the delegate is queued. This happens even
            // when no frame is selected or the type is unhandled, so the field is set before
            // either worker thread can start.
            _cu = data.cu;
            this.BeginInvoke(new Action(() =>
            {
                APLog.RnoteOverLIVEIP();

                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.Fine, "[WCF] SvStillPictureNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.Fine, MethodInfo.GetCurrentMethod().Name + " START");

                    switch (type)
                    {
                        case SvStillPictureNtyData.PicutureType.Snapshot:
                            // スナップショット処理
                            if (uiaImageArea.SelectFrame)
                            {
                                // The thread is started without an argument, so the save type is
                                // passed through a field that is set before Start.
                                _imageSaveType = data.saveType;
                                Thread nty = new Thread(ThreadSaveSnapshot);
                                nty.Name = "Save snapshot.";
                                nty.Start();
                                APLog.Print("TRACE", APLog.LogLevel.Fine, "LiveMainFormIP.WM_MAIN_P_STILL_PICTURE(TRUE)");
                            }
                            else
                            {
                                APLog.Print("TRACE", APLog.LogLevel.Fine, "LiveMainFormIP.WM_MAIN_P_STILL_PICTURE(FALSE)");
                            }

                            break;
                        case SvStillPictureNtyData.PicutureType.PrintPreview:
                            // 画像印刷処理
                            if (uiaImageArea.SelectFrame)
                            {
                                // Print preview has no else branch: without a selected frame
                                // nothing is started and nothing is logged.
                                Thread nty = new Thread(ThreadPrint);
                                nty.Name = "Show print preview.";
                                nty.Start();
                            }
                            break;
                        default:
                            break;
                    }

                    APLog.Print("WCF   　", APLog.LogLevel.Fine, MethodInfo.GetCurrentMethod().Name + " END");

                }
                catch (OutOfMemoryException ex)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.Error, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] SvStillPictureNtyEvent()" + ex.Message);
                }
            }));
        }

        /// <summary>
        /// Copies two integer flags from the notification into form fields on the UI thread. Only
        /// the value 1 sets a flag; 0, 2 or -1 all clear it.
        /// </summary>
        public void SvFlgDownloadNtyEvent(SvFlgDownloadNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            this.BeginInvoke(new Action(() =>
            {
                APLog.RnoteOverLIVEIP();

                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.Fine, "[WCF] SvFlgDownloadNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.Fine, MethodInfo.GetCurrentMethod().Name + " START");

                    if (data.flgDlForm == 1)
                    {
                        _flgDownloadForm = true;
                    }
                    else
                    {
                        _flgDownloadForm = false;
                    }
                    if (data.CtlPnlChk == 1)
                    {
                        _mnuControlPanelChecked = true;
                    }
                    else
                    {
                        _mnuControlPanelChecked = false;
                    }

                    APLog.Print("WCF   　", APLog.LogLevel.Fine, MethodInfo.GetCurrentMethod().Name + " END");

                }
                catch (OutOfMemoryException ex)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.Error, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] SvFlgDownloadNtyEvent()" + ex.Message);
                }
            }));
        }

        /// <summary>
        /// Runs one playback or recording command from the notification on the image area. From
        /// data, only IParam is read: the jump commands convert it to a time, and the interval
        /// commands pass it straight through.
        /// </summary>
        public void SvHddCommandNtyEvent(SvHddCommandNtyData.CommandType type, SvHddCommandNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            this.BeginInvoke(new Action(() =>
            {
                APLog.RnoteOverLIVEIP();

                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.Fine, "[WCF] SvHddCommandNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.Fine, MethodInfo.GetCurrentMethod().Name + " START");

                    // 単体アプリ対応
                    if (_LiveMonitorIPIdx != 0 && type == SvHddCommandNtyData.CommandType.HDDPlayStart)
                    {
                        // 単体アプリの場合は、他表示中の再生フラグ処理の制御を行わない。
                        uiaImageArea.StopAllArea();
                        // Returning from the delegate skips both the switch and the END log. With
                        // a non-zero _LiveMonitorIPIdx, HDDPlayStart stops all areas instead of
                        // starting playback, while every other command still goes through the
                        // switch below.
                        return;
                    }
                    else
                    {
                        //ソリューション機能チェック
                        if (ConstantManager.OptionList.Contains(OptionFunction.FaceRecognitionInterface) && PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_FACEOPERATION)
                            && _LiveMonitorIdx == 10 && !uiaImageArea.FaceDetectStartFlg)
                        {
                            // Before any command, the face frame is cleared when four things hold:
                            // FaceRecognitionInterface is in ConstantManager.OptionList,
                            // PermissionController grants CATEGORY_TYPE_FACEOPERATION,
                            // _LiveMonitorIdx is 10 and FaceDetectStartFlg is false.
                            uiaImageArea.ClearFaceFrame();
                        }

                        // Command types not listed here leave the image area unchanged.
                        switch (type)
                        {
                            case SvHddCommandNtyData.CommandType.HDDGoToLast:
                                // After jumping to the last position, the stream-checked flag is
                                // cleared; HDDPlayStart sets it from PlayStreamType instead.
                                uiaImageArea.GoToLast();

                                // ストリーム表示状況管理処理 呼出し元追加
                                ClearStreamCheckedFlag();

                                break;
                            case SvHddCommandNtyData.CommandType.HDDFastReverse:
                                uiaImageArea.BackFastPlay();
                                break;
                            case SvHddCommandNtyData.CommandType.HDDSkipReverse:
                                uiaImageArea.BackSkip();
                                break;
                            case SvHddCommandNtyData.CommandType.HDDPlayReverse:
                                uiaImageArea.BackPlay();
                                break;
                            case SvHddCommandNtyData.CommandType.HDDPlayStart:
                                // SetStreamCheckedFlag is called after StartPlay, so it reads
                                // PlayStreamType once playback has been started.
                                uiaImageArea.StartPlay();

                                // ストリーム表示状況管理処理 呼出し元追加 再生中：Live
                                SetStreamCheckedFlag(uiaImageArea.PlayStreamType);

                                break;
                            case SvHddCommandNtyData.CommandType.HDDPlaySkip:
                                uiaImageArea.Skip();
                                break;
                            case SvHddCommandNtyData.CommandType.HDDFastPlay:
                                uiaImageArea.FastPlay();
                                break;
                            case SvHddCommandNtyData.CommandType.HDDJumpReverseInterval:
                                // IParam is cast to int and converted by
                                // ChangesCboJumpIntervalTextIntoTime into the jump amount;
                                // HDDJumpInterval below does the same in the forward direction.
                                uiaImageArea.BackJump(ChangesCboJumpIntervalTextIntoTime((int)data.IParam));
                                break;
                            case SvHddCommandNtyData.CommandType.HDDFrameReverse:
                                // After a frame step, FaceDetect runs under the same option,
                                // permission and _LiveMonitorIdx == 10 tests as above, but without
                                // the FaceDetectStartFlg test; HDDFramePlay does the same.
                                uiaImageArea.BackFramePlay();

                                if (ConstantManager.OptionList.Contains(OptionFunction.FaceRecognitionInterface) && PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_FACEOPERATION)
                                    && _LiveMonitorIdx == 10)
                                {
                                    uiaImageArea.FaceDetect();
                                }
                                break;
                            case SvHddCommandNtyData.CommandType.HDDPause:
                                // The pausing state is read before Pause() is called, so
                                // FaceDetect runs only when the area was not already pausing. If
                                // isPausing is true, a repeated HDDPause skips detection.
                                bool isPausing = uiaImageArea.CheckPlayStatusPausing(uiaImageArea.SelectAreaInfo.equipmentID);   //H265 対応_MT8.1_No15 add
                                uiaImageArea.Pause();

                                if (ConstantManager.OptionList.Contains(OptionFunction.FaceRecognitionInterface) && PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_FACEOPERATION)
                                   && _LiveMonitorIdx == 10 && !isPausing) //H265 対応_MT8.1_No15 change
                                {
                                    uiaImageArea.FaceDetect();
                                }

                                break;
                            case SvHddCommandNtyData.CommandType.HDDPlayStop:
                                uiaImageArea.StopPlay();
                                break;
                            case SvHddCommandNtyData.CommandType.HDDFramePlay:
                                uiaImageArea.FramePlay();

                                if (ConstantManager.OptionList.Contains(OptionFunction.FaceRecognitionInterface) && PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_FACEOPERATION)
                                   && _LiveMonitorIdx == 10)
                                {
                                    uiaImageArea.FaceDetect();
                                }

                                break;
                            case SvHddCommandNtyData.CommandType.HDDJumpInterval:
                                uiaImageArea.Jump(ChangesCboJumpIntervalTextIntoTime((int)data.IParam));
                                break;
                            case SvHddCommandNtyData.CommandType.HDDPlayIntervalPlus:
                                // IParam is passed unchanged to the speed interval methods, unlike
                                // the jump commands, which convert it first.
                                uiaImageArea.SpeedupUpdateInterval((int)data.IParam);
                                break;
                            case SvHddCommandNtyData.CommandType.HDDPlayIntervalMinus:
                                uiaImageArea.SpeedDownUpdateInterval((int)data.IParam);
                                break;
                            case SvHddCommandNtyData.CommandType.HDDRecordingStart:
                                uiaImageArea.RecordingStart();
                                break;
                            case SvHddCommandNtyData.CommandType.HDDRecordingStop:
                                uiaImageArea.RecordingStop();
                                break;
                        }
                    }

                    APLog.Print("WCF   　", APLog.LogLevel.Fine, MethodInfo.GetCurrentMethod().Name + " END");

                }
                catch (Exception ex)
                {
                    // This handler has no OutOfMemoryException branch: every exception is logged
                    // and rethrown. Because this runs inside the posted delegate, the exception
                    // surfaces on the UI thread, not at the WCF caller.
                    APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] SvHddCommandNtyEvent()" + ex.Message);
                    throw;
                }
            }));
        }

        /// <summary>
        /// Sets uiaImageArea.ImageInformation and the check mark of
        /// mnuInfomationCameraToolStripMenuItem both from statusIndication, so the two always match
        /// after a notification.
        /// </summary>
        public void SvCamDateChangeNtyEvent(SvCamDateChangeNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            this.BeginInvoke(new Action(() =>
            {
                APLog.RnoteOverLIVEIP();

                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.Fine, "[WCF] SvCamDateChangeNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.Fine, MethodInfo.GetCurrentMethod().Name + " START");

                    if (data.statusIndication)
                    {
                        uiaImageArea.ImageInformation = true;
                        mnuInfomationCameraToolStripMenuItem.Checked = true;
                    }
                    else
                    {
                        uiaImageArea.ImageInformation = false;
                        mnuInfomationCameraToolStripMenuItem.Checked = false;
                    }

                    APLog.Print("WCF   　", APLog.LogLevel.Fine, MethodInfo.GetCurrentMethod().Name + " END");

                }
                catch (OutOfMemoryException ex)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.Error, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] SvCamDateChangeNtyEvent()" + ex.Message);
                }
            }));
        }

        // 再送タイミングで重複通知になる対策。ThreadPoolを使って順次処理は対応しているが、
        // 厳密な順次処理にはなっていないので、重複して通知される可能性はある。
        public void SvAreaChangeNtyEvent(SvAreaChangeNtyData data)
        {
            // 実行中はIgnor.Antenna側での連続実行防止措置
            if (_selectPositionChangeRunning) return;
            // The flag is set on the calling thread before queuing and cleared in the delegate's
            // finally. A notification that arrives while another is queued or running is therefore
            // dropped, not queued behind it.
            _selectPositionChangeRunning = true;
            APLog.RnoteOverLIVEIP();

            this.BeginInvoke(new Action(() =>
            {
                APLog.RnoteOverLIVEIP();

                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.Fine, "[WCF] SvAreaChangeNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.Fine, MethodInfo.GetCurrentMethod().Name + " START");

                    // A null notification still runs through the delegate, so the finally clears
                    // the flag.
                    if (data != null)
                    {
                        ImageAreaUC.AreaModeType areaModeType = (ImageAreaUC.AreaModeType)data.areaMode;
                        // Converts data.areaMode and data.selectArea into an index for
                        // ChangeSelectAreaCommon; a result of -1 leaves the selection unchanged.
                        int idx = FullAreaNoToChildLayoutNo(areaModeType, data.selectArea);

                        if (idx != -1)
                        {
                            uiaImageArea.ChangeSelectAreaCommon(idx, true);
                        }
                    }

                    APLog.Print("WCF   　", APLog.LogLevel.Fine, MethodInfo.GetCurrentMethod().Name + " END");

                }
                catch (OutOfMemoryException ex)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.Error, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] SvAreaChangeNtyEvent()" + ex.Message);
                }
                finally
                {
                    // Cleared after success and after a logged error alike, so the next
                    // notification is accepted again.
                    _selectPositionChangeRunning = false;
                }
            }));
        }

        /// <summary>
        /// Selects a crop number on a fish-eye area, using the same area conversion as
        /// SvAreaChangeNtyEvent, and acts only when that area is in a four-crop mode. It has no
        /// guard flag, so every notification is queued and handled.
        /// </summary>
        public void SvAreaChange4PtzNtyEvent(SvAreaChange4PtzNtyData data)
        {
            APLog.RnoteOverLIVEIP();

            this.BeginInvoke(new Action(() =>
            {
                APLog.RnoteOverLIVEIP();

                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.Fine, "[WCF] SvAreaChange4PtzNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.Fine, MethodInfo.GetCurrentMethod().Name + " START");

                    if (data != null)
                    {
                        ImageAreaUC.AreaModeType areaModeType = (ImageAreaUC.AreaModeType)data.areaMode;
                        int idx = FullAreaNoToChildLayoutNo(areaModeType, data.selectArea);

                        if (idx != -1)
                        {
                            ImageAreaUC.FishEyeReceiveModeType receive;
                            ImageAreaUC.FishEyeDecodeModeType decode;

                            uiaImageArea.GetFishEyeMode(idx, out receive, out decode);

                            // The area counts as four-crop when the receive mode is FishEyeCrop4,
                            // or when the receive mode is the zero value and the decode mode is
                            // FishEyeCrop4. Any other combination leaves the view untouched.
                            if ((((receive == 0) &&
                                  (decode == ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop4)) ||
                                 (receive == ImageAreaUC.FishEyeReceiveModeType.FishEyeCrop4)))
                            {
                                // The crop number is set first so that Draw4PtzFrame runs with the
                                // new value.
                                uiaImageArea.FishEyeCropNumber = data.ptzNumber;
                                uiaImageArea.Draw4PtzFrame(idx);
                            }
                        }
                    }

                    APLog.Print("WCF   　", APLog.LogLevel.Fine, MethodInfo.GetCurrentMethod().Name + " END");

                }
                catch (OutOfMemoryException ex)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.Error, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] SvAreaChange4PtzNtyEvent()" + ex.Message);
                }
            }));
        }

        /// <summary>
        /// Answers on the calling thread without BeginInvoke, because the caller waits for the
        /// returned object. Only the window whose _LiveMonitorIPIdx is 0 answers, filling
        /// judgePcMor from CheckPCMORAllAreaEnable and setting result to true; any other index
        /// returns result false.
        /// </summary>
        public SvJudgePcMorModeReqDataRes SvJudgePcMorModeReqEvent()
        {
            APLog.RnoteOverLIVEIP();
            SvJudgePcMorModeReqDataRes res = new SvJudgePcMorModeReqDataRes();
            res.result = false;

            try
            {
                APLog.Print("TRACE", APLog.LogLevel.Fine, "[WCF] SvJudgePcMorModeReqEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.Fine, MethodInfo.GetCurrentMethod().Name + " START");

                if (_LiveMonitorIPIdx == 0)
                {
                    res.judgePcMor = uiaImageArea.CheckPCMORAllAreaEnable();
                    // result is set after judgePcMor, so if the check throws, the catch below logs
                    // it and res is returned with result still false.
                    res.result = true;
                }
                else
                {
                    res.result = false;
                }

                APLog.Print("WCF   　", APLog.LogLevel.Fine, MethodInfo.GetCurrentMethod().Name + " END");

            }
            catch (OutOfMemoryException ex)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.Error, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] SvJudgePcMorModeReqEvent()" + ex.Message);
            }

            return res;
        }
    }
}
