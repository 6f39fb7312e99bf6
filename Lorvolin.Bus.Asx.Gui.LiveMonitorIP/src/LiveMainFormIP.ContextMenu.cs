/*
 * Handles the live monitor form's context-menu commands and its load, shown and closed events. The
 * two privacy guard handlers have two paths. In Live state, for a Port frame or a Camera frame
 * whose getTarget is 2, they swap the frame's bundle stream between its normal and black variant
 * and restart it locally. Otherwise they pass the exclusion check, look up the paired camera in
 * the database, and broadcast a display-switching notice to each entry in ServerImpl.Clients on a
 * worker thread. The download, clear and face-track commands also notify those clients, and the
 * download commands restore the cursor through BeginInvoke. The fish-eye commands change the
 * decode mode or rotation of the frame at SelectPositon.
 */
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP;
using Lorvolin.Bus.Asx.Logic;
using System;
using System.Collections.ObjectModel;
using System.Timers;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// LiveMainForm
    /// </summary>
    public partial class LiveMainFormIP : Form
    {
        #region クリックイベント

        #region コンテキストメニュー

        /// <summary>
        /// プライバシーガード映像なし クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void cmnPrivacyGuardOff_Click(object sender, EventArgs e)
        {
            // sType stays 0 when the running stream is neither BundleStream nor BundleStream2, so
            // the restart below then asks for stream type 0.
            int sType = 0;
            IVideoActiveX ctrl = null;
            // Only the out value ctrl is used here and the returned bool is ignored; ctrl may come
            // back null, which the later branches check before use.
            uiaImageArea.CheckCroppingAreaEnable(uiaImageArea.SelectPositon, out ctrl);
            // The local path runs only in Live state, for a Port frame or a Camera frame whose
            // getTarget is 2; it switches the stream in place and returns before the log, the
            // exclusion check and the broadcast.
            if (uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Live)
            {
                if ((uiaImageArea.SelectAreaInfo.equipmentType == EquipmentKind.Port) ||
                    ((uiaImageArea.SelectAreaInfo.equipmentType == EquipmentKind.Camera) && (uiaImageArea.SelectAreaInfo.getTarget == 2)))
                {
                    if (ctrl != null)
                    {
                        // Worked case: a frame running BundleStream is restarted on
                        // BundleBlackStream, and one running BundleStream2 is restarted on
                        // BundleBlackStream2, which is the without-guard-video variant this menu
                        // item selects.
                        if (ctrl.ExecStreamType == (int)StreamType.BundleStream)
                        {
                            sType = (int)StreamType.BundleBlackStream;
                        }
                        else if (ctrl.ExecStreamType == (int)StreamType.BundleStream2)
                        {
                            sType = (int)StreamType.BundleBlackStream2;
                        }

                        // The selected area's info carries the new stream type into
                        // StartLiveSingularImage, which restarts that one frame's live feed.
                        ImageAreaUC.ImageInfo areaInfo = uiaImageArea.SelectAreaInfo;
                        areaInfo.streamType = sType;
                        uiaImageArea.StartLiveSingularImage(areaInfo);
                    }
                    // This returns even when ctrl is null, so such a selection with no control
                    // attached does nothing at all.
                    return;
                }
            }

            APLog.RnoteOverUSER($"右クリック　プライバシーガード映像 なし");

            // 排他チェック
            if (!await uiaImageArea.CheckExclusionControl())
            {
                // A failed exclusion check stops the handler before any database lookup or client
                // notification.
                return;
            }

            // カメラ情報を取得する
            int cameraID = 0;
            // Both IDs stay 0 if ctrl is null, the camera is not found, the list call returns
            // non-zero, the camera is not a guard-video camera or no partner matches; the notice
            // is still broadcast with those zeros.
            int equipmentID = 0;
            if (ctrl != null)
            {
                CameraModel camera = null;
                // GetCameraInfo fills camera through the ref argument, and a null result skips the
                // whole search.
                ASDBRemoteObjectWrapper.GetCameraInfo(ctrl.CameraId, ref camera);
                Collection<CameraModel> cameraList = new Collection<CameraModel>();
                if (camera != null)
                {
                    // Only a return value of 0 from GetCameraList lets the partner search run over
                    // the cameras of the same equipment.
                    if ((0 == ASDBRemoteObjectWrapper.GetCameraList(camera.EquipmentId, ref cameraList)))
                    {
                        // The search runs only when the selected camera is itself the guard-video
                        // camera. Example: the selected camera has AIPrivacyGuardCh 2, so the
                        // match is the NotUseFeature camera at the same IP address whose ChannelId
                        // is 2.
                        if (camera.AIPrivacyGuard == (int)CameraModel.CameraFeatureTypes.PrivacyGuardVideo)
                        {
                            // プライバシーガード映像時
                            foreach (CameraModel csingle in cameraList)
                            {
                                // プライバシーガード映像利用するカメラ　かつipAドレスが同じのカメラ
                                // 且つ同時利用しないチャンネルのカメラ idよりカメラ親情報を取得する
                                if ((csingle.IPAddress == camera.IPAddress) &&
                                    (csingle.AIPrivacyGuard == (int)CameraModel.CameraFeatureTypes.NotUseFeature) &&
                                    (csingle.ChannelId == camera.AIPrivacyGuardCh))
                                {
                                    // The first matching camera wins, and the break stops the scan
                                    // so any later duplicates are ignored.
                                    cameraID = csingle.CameraId;
                                    equipmentID = csingle.EquipmentId;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Sending from a new thread keeps the UI thread free while each client call runs; the
            // lambda captures the cameraID and equipmentID found above.
            System.Threading.Thread thread = new System.Threading.Thread(() =>
            {
                APLog.SeqArrowLiveIpToOpe($"ClVideoDisplaySwitchingNty");
                ClVideoDisplaySwitchingNtyData wcfdata = new ClVideoDisplaySwitchingNtyData();
                wcfdata.CameraID = cameraID;
                wcfdata.EquipmentID = equipmentID;
                wcfdata.callControl = ConstantManager.CallControls.OtherWcf;

                // Each client in ServerImpl.Clients receives the same data object, read from the
                // worker thread.
                foreach (var iclient in ServerImpl.Clients)
                {
                    iclient.ClVideoDisplaySwitchingNty(wcfdata);
                }
            });
            // The thread is started and not joined, so the click handler ends before the notices
            // finish.
            thread.Start();
        }

        /// <summary>
        /// プライバシーガード映像あり クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void cmnPrivacyGuardOn_Click(object sender, EventArgs e)
        {
            // This handler mirrors the off handler, with the stream mapping and the partner search
            // reversed.
            int sType = 0;
            IVideoActiveX ctrl = null;
            uiaImageArea.CheckCroppingAreaEnable(uiaImageArea.SelectPositon, out ctrl);
            if (uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Live)
            {
                if ((uiaImageArea.SelectAreaInfo.equipmentType == EquipmentKind.Port) ||
                    ((uiaImageArea.SelectAreaInfo.equipmentType == EquipmentKind.Camera) && (uiaImageArea.SelectAreaInfo.getTarget == 2)))
                {
                    if (ctrl != null)
                    {
                        // Reverse mapping: BundleBlackStream becomes BundleStream and
                        // BundleBlackStream2 becomes BundleStream2; any other running stream
                        // leaves sType at 0.
                        if (ctrl.ExecStreamType == (int)StreamType.BundleBlackStream)
                        {
                            sType = (int)StreamType.BundleStream;
                        }
                        else if (ctrl.ExecStreamType == (int)StreamType.BundleBlackStream2)
                        {
                            sType = (int)StreamType.BundleStream2;
                        }

                        ImageAreaUC.ImageInfo areaInfo = uiaImageArea.SelectAreaInfo;
                        areaInfo.streamType = sType;
                        uiaImageArea.StartLiveSingularImage(areaInfo);
                    }
                    return;
                }
            }

            // The log, the exclusion check and the broadcast are reached only when the local
            // stream swap above did not apply.
            APLog.RnoteOverUSER($"右クリック　プライバシーガード映像 あり");

            // 排他チェック
            if (!await uiaImageArea.CheckExclusionControl())
            {
                return;
            }

            // カメラ情報を取得する
            int cameraID = 0;
            // As in the off handler, zeros are broadcast when no partner camera is found.
            int equipmentID = 0;
            if (ctrl != null)
            {
                CameraModel camera = null;
                ASDBRemoteObjectWrapper.GetCameraInfo(ctrl.CameraId, ref camera);
                Collection<CameraModel> cameraList = new Collection<CameraModel>();
                if (camera != null)
                {
                    if ((0 == ASDBRemoteObjectWrapper.GetCameraList(camera.EquipmentId, ref cameraList)))
                    {
                        // The search runs only when the selected camera does not use the feature.
                        // Example: the selected camera is on channel 2, so the match is the
                        // guard-video camera at the same IP address whose AIPrivacyGuardCh is 2.
                        if (camera.AIPrivacyGuard == (int)CameraModel.CameraFeatureTypes.NotUseFeature)
                        {
                            // プライバシーガード映像なし時
                            foreach (CameraModel csingle in cameraList)
                            {
                                // プライバシーガード映像利用するカメラ　かつipAドレスが同じのカメラ
                                // プライバシーガード映像多重化設定の値がchId値と一致
                                if ((csingle.IPAddress == camera.IPAddress) &&
                                    (csingle.AIPrivacyGuard == (int)CameraModel.CameraFeatureTypes.PrivacyGuardVideo) &&
                                    (csingle.AIPrivacyGuardCh == camera.ChannelId))
                                {
                                    // The first match wins and stops the scan.
                                    cameraID = csingle.CameraId;
                                    equipmentID = csingle.EquipmentId;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // The notice is built and broadcast off the UI thread, the same way as in the off
            // handler.
            System.Threading.Thread thread = new System.Threading.Thread(() =>
            {
                APLog.SeqArrowLiveIpToOpe($"ClVideoDisplaySwitchingNty");
                ClVideoDisplaySwitchingNtyData wcfdata = new ClVideoDisplaySwitchingNtyData();
                wcfdata.CameraID = cameraID;
                wcfdata.EquipmentID = equipmentID;
                wcfdata.callControl = ConstantManager.CallControls.OtherWcf;

                foreach (var iclient in ServerImpl.Clients)
                {
                    iclient.ClVideoDisplaySwitchingNty(wcfdata);
                }
            });
            thread.Start();
        }
        #endregion

        /// <summary>
        ///コンテキスト：ストリーム切り替え
        ///※プライバシーガードのストリーム設定に関係なく解像度自動に変更する動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnStreamControlorg_Click(object sender, EventArgs e)
        {
            // The operation is logged first, whatever the play state is.
            OperationLogWriterLap("OPE_LOG_STREAM_CONTROL_ORG", true, true, false, false);

            // In Live state the selected frame restarts with a stream type worked out from its
            // camera's settings; in Play state playback restarts from the current play time.
            if (uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Live)
            {
                // 選択枠情報を取得する
                ImageAreaUC.ImageInfo data = uiaImageArea.SelectAreaInfo;

                // カメラ情報
                CameraModel camera = null;
                // The camera record is looked up by the selected frame's cameraID.
                ASDBRemoteObjectWrapper.GetCameraInfo(data.cameraID, ref camera);

                // カメラ情報がが存在する場合
                if (camera != null)
                {
                    // A camera with a fixed stream type passes that type through unchanged; only
                    // AutoStream reads the Stream_auto_1 setting.
                    if (camera.StreamType != (int)StreamType.AutoStream)
                    {
                        data.streamType = camera.StreamType;
                    }
                    else
                    {
                        int nSelect =
                                ConstantManager.Instance.GetAsInt("Stream_auto_1");
                        data.streamType = nSelect + 1;                                      // 1,2->2,3へ
                    }

                    // プライバシーガードレコード設定(出荷時はNG)
                    if (camera.AIPrivacyGuard >= (int)CameraModel.CameraFeatureTypes.NotUseFeature)
                    {
                        // プライバシーガード映像時
                        // 現用、待機片方ずつ　且つ 多重化チャンネル位置から
                        data.streamType = (int)StreamModeCalculation.ConvertToStreamTypeUsedInMosaic((StreamType)data.streamType, camera.AIPrivacyGuardCh != 0);

                        // The stream type has just been converted for the guard setting, passing
                        // whether AIPrivacyGuardCh is nonzero. A black bundle result checks the
                        // without-guard-video item, and any other result checks the
                        // with-guard-video item, so exactly one of the two is checked.
                        if (data.streamType == (int)StreamType.BundleBlackStream || data.streamType == (int)StreamType.BundleBlackStream2)
                        {
                            // プライバシーガード映像なし時
                            cmnPrivacyGuardOn.Checked = false;
                            cmnPrivacyGuardOff.Checked = true;
                        }
                        else
                        {
                            // プライバシーガード映像あり時
                            cmnPrivacyGuardOn.Checked = true;
                            cmnPrivacyGuardOff.Checked = false;
                        }
                    }
                }
                else
                {
                    // When the camera is unknown the frame is still restarted, with stream type 0.
                    data.streamType = 0;
                }
                // The restart happens in every Live case, even when the guard menu checks were not
                // touched.
                uiaImageArea.StartLiveSingularImage(data);
            }
            else if (uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Play)
            {
                // Play mode needs a non-null Playtime; without one, nothing happens after the
                // operation log.
                AsDateTime time = uiaImageArea.Playtime;
                if (time != null)
                {
                    // Playback is stopped first so that GoToPlay restarts it from the captured
                    // time with the new sheet choice.
                    uiaImageArea.StopPlay();

                    // ストリーム切替
                    bool sheetChangenFlg = false;
                    // The flag is true only for a multi-frame layout with PlayStreamMode set to
                    // Mode2; for example a split layout in Mode2 gives true, and OneMode always
                    // gives false.
                    if ((uiaImageArea.AreaMode != ImageAreaUC.AreaModeType.OneMode) &&
                        (SettingData.Instance.PlayStreamMode == (int)Constants.DisplayMode.Mode2))
                    {
                        sheetChangenFlg = true;
                    }
                    uiaImageArea.GoToPlay(time, SdSearchStatus.None, sheetChangenFlg);

                    // メニュー表示
                    cmnStreamControl1.Checked = !sheetChangenFlg;
                    // The two stream menu items follow the flag, so exactly one of them is
                    // checked.
                    cmnStreamControl2.Checked = sheetChangenFlg;
                }
            }
        }

        /// <summary>
        /// コンテキスト：ダウンロード（通常）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnDownload_Click(object sender, EventArgs e)
        {
            // The wait cursor is set on the UI thread, and the worker resets it through
            // BeginInvoke once every client has been notified.
            Cursor = Cursors.WaitCursor;
            // The action reads SelectAreaInfo from the worker thread when it runs, while the time
            // is captured on the UI thread before the thread starts.
            Action<AsDateTime> processEachCal = new Action<AsDateTime>(selectAreaTime =>
            {
                ClDownloadNtyData wcfdata = new ClDownloadNtyData();
                wcfdata.equipmentID = uiaImageArea.SelectAreaInfo.equipmentID;
                wcfdata.cameraID = uiaImageArea.SelectAreaInfo.cameraID;
                wcfdata.cameraCH = uiaImageArea.SelectAreaInfo.cameraCH;
                wcfdata.playState = (int)uiaImageArea.PlayState;
                // The captured time is sent as its GMT value, time zone and summertime flag so
                // each client can rebuild the same moment.
                wcfdata.selectAreaTime = selectAreaTime.Gmt;
                wcfdata.timeZone = selectAreaTime.TimeZone;
                wcfdata.summertime = selectAreaTime.Summertime;
                wcfdata.downloadType = ClDownloadNtyData.DownloadType.normal;

                APLog.SeqArrowLiveIpToOpe($"ClDownloadNty");

                foreach (var iclient in ServerImpl.Clients)
                {
                    iclient.ClDownloadNty(wcfdata);
                }
                // BeginInvoke moves the cursor reset onto the UI thread, because WinForms controls
                // must not be changed from the worker thread.
                BeginInvoke(new Action(() =>
                {
                    Cursor = Cursors.Default;
                }));
            });

            // A normal download uses SelectAreaTime, whereas the quick download below uses
            // Playtime.
            AsDateTime time = uiaImageArea.SelectAreaTime;
            var th = new System.Threading.Thread(() => processEachCal(time));
            th.Start();
        }

        /// <summary>
        /// コンテキスト：クイックダウンロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnQuickDownload_Click(object sender, EventArgs e)
        {
            // This handler is the same as the normal download except for the time source and the
            // quickly download type.
            Cursor = Cursors.WaitCursor;
            Action<AsDateTime> processEachCal = new Action<AsDateTime>(selectAreaTime =>
            {
                ClDownloadNtyData wcfdata = new ClDownloadNtyData();
                wcfdata.equipmentID = uiaImageArea.SelectAreaInfo.equipmentID;
                wcfdata.cameraID = uiaImageArea.SelectAreaInfo.cameraID;
                wcfdata.cameraCH = uiaImageArea.SelectAreaInfo.cameraCH;
                wcfdata.playState = (int)uiaImageArea.PlayState;
                wcfdata.selectAreaTime = selectAreaTime.Gmt;
                wcfdata.timeZone = selectAreaTime.TimeZone;
                wcfdata.summertime = selectAreaTime.Summertime;
                wcfdata.downloadType = ClDownloadNtyData.DownloadType.quickly;

                APLog.SeqArrowLiveIpToOpe($"ClDownloadNty");

                foreach (var iclient in ServerImpl.Clients)
                {
                    iclient.ClDownloadNty(wcfdata);
                }
                BeginInvoke(new Action(() =>
                {
                    Cursor = Cursors.Default;
                }));
            });

            // Playtime is captured on the UI thread before the thread starts, so the worker never
            // reads it.
            AsDateTime time = uiaImageArea.Playtime;
            var th = new System.Threading.Thread(() => processEachCal(time));
            th.Start();
        }

        /// <summary>
        /// ダウンロード（全て）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnQuickDownloadAll_Click(object sender, EventArgs e)
        {
            // One play time is captured before the thread starts and is shared by every frame
            // sent.
            Cursor = Cursors.WaitCursor;
            AsDateTime playTime = uiaImageArea.Playtime;
            Action processEachCal = new Action(() =>
            {
                // Frames of the current AreaMode are visited in turn; a frame gets a notice only
                // if its equipmentID is nonzero, it is a Camera and CheckCroppingAreaEnable
                // returns false, and each qualifying frame is sent to each client.
                foreach (int areaNo in uiaImageArea.GetAreaNo(uiaImageArea.AreaMode))
                {
                    IVideoActiveX ctrl;
                    if ((uiaImageArea.AreaImageData[areaNo].imageInfo.equipmentID != 0) &&
                        (uiaImageArea.AreaImageData[areaNo].imageInfo.equipmentType == EquipmentKind.Camera) &&
                        (!uiaImageArea.CheckCroppingAreaEnable(areaNo, out ctrl)))
                    {
                        ClDownloadNtyData wcfdata = new ClDownloadNtyData();
                        wcfdata.equipmentID = uiaImageArea.AreaImageData[areaNo].imageInfo.equipmentID;
                        wcfdata.cameraID = uiaImageArea.AreaImageData[areaNo].imageInfo.cameraID;
                        wcfdata.cameraCH = uiaImageArea.AreaImageData[areaNo].imageInfo.cameraCH;
                        wcfdata.playState = (int)uiaImageArea.PlayState;
                        wcfdata.selectAreaTime = playTime.Gmt;
                        wcfdata.timeZone = playTime.TimeZone;
                        wcfdata.summertime = playTime.Summertime;
                        wcfdata.downloadType = ClDownloadNtyData.DownloadType.quickly;

                        APLog.SeqArrowLiveIpToOpe($"ClDownloadNty");

                        foreach (var iclient in ServerImpl.Clients)
                        {
                            iclient.ClDownloadNty(wcfdata);
                        }
                    }
                }
                // The cursor is reset after the loop even when no frame qualified.
                BeginInvoke(new Action(() =>
                {
                    Cursor = Cursors.Default;
                }));
            });
            // The whole loop runs on one worker thread, so frames are sent in GetAreaNo order.
            var th = new System.Threading.Thread(() => processEachCal());
            th.Start();
        }

        /// <summary>
        /// コンテキスト：映像OFF クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void cmnClear_Click(object sender, EventArgs e)
        {
            try
            {
                APLog.RnoteOverUSER($"映像OFF");
                // The finally block resets the cursor on every exit, including the early return
                // after a failed exclusion check.
                Cursor = Cursors.WaitCursor;
                // 排他チェック
                if (!await uiaImageArea.CheckExclusionControl())
                {
                    return;
                }
                // 操作ログの記録
                OperationLogWriterLap("OPE_LOG_CLEAR", false, false, false, false);
                // The area mode is read again inside the thread when it runs.
                System.Threading.Thread thread = new System.Threading.Thread(() =>
                {
                    // In FourMMode each client receives ClVideoOffNty; in every other mode it
                    // receives ClAreaClearNty.
                    if (uiaImageArea.AreaMode == ImageAreaUC.AreaModeType.FourMMode)
                    {
                        APLog.SeqArrowLiveIpToOpe($"ClVideoOffNty");
                    }
                    else
                    {
                        APLog.SeqArrowLiveIpToOpe($"ClAreaClearNty");
                    }

                    foreach (var iclient in ServerImpl.Clients)
                    {
                        if (uiaImageArea.AreaMode == ImageAreaUC.AreaModeType.FourMMode)
                        {
                            iclient.ClVideoOffNty();
                        }
                        else
                        {
                            iclient.ClAreaClearNty();
                        }
                    }
                });
                thread.Start();
            }
            catch
            {
                throw;
            }
            finally
            {
                // The cursor resets right after the thread starts, not when the notices finish,
                // unlike the download handlers.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// コンテキスト：自動追尾 クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnLockOn_Click(object sender, EventArgs e)
        {
            try
            {
                // 選択枠自動追尾
                uiaImageArea.OperatesCameraManualLockOn(uiaImageArea.SelectPositon);

                // Logging happens after the lock-on call, so an exception from that call skips the
                // log and is rethrown after the cursor reset.
                OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUTO_CHASE", true, true, false, false);
            }
            catch
            {
                throw;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #region サブメニュー：魚眼
        /// <summary>
        /// 魚眼：魚眼コントロール クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnFishEyeDisplay_Click(object sender, EventArgs e)
        {
            // The fish-eye control opens at the window point and image size saved in
            // MaintenanceData, is then refreshed, and the operation is logged last.
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, $"★★★cmnFishEyeDisplay_Click()");

            // 魚眼コントロールを表示する
            DisplayFishEyeControl(MaintenanceData.Instance.FishEyeFormWindowPoint, MaintenanceData.Instance.FishEyeFormImageSize);
            // 魚眼コントロールを更新する
            UpdateFishEyeControl(true);

            OperationLogWriterLap("OPE_LOG_FISHEYE_CONTROL", true, true, false, false);
        }

        /// <summary>
        /// 魚眼：魚眼表示 クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnFishEyeDecodeFishEye_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, $"★★★cmnFishEyeDecodeFishEye_Click()");
            // 魚眼デコードモードを変更する
            uiaImageArea.OperatesCameraFishEyeDecodeMode(uiaImageArea.SelectPositon, ImageAreaUC.FishEyeDecodeModeType.FishEye);
            OperationLogWriterLap("OPE_LOG_FISHEYE_DEC_FISHEYE", true, true, false, false);

            // 魚眼・エクストラクト音声アイコンの表示・非表示
            if ((this._LiveMonitorIdx == 10) && (this._LiveMonitorIPIdx == 0))
            {
                // Only monitor index 10 with IP index 0 handles the extraction audio icon; in
                // whole fish-eye mode the icon follows the frame's current mute check, while the
                // crop modes below always hide it.
                var currentMute = uiaImageArea.CheckSelectAreaExtractionAudioEnable(true); //指定座標が個別ミュートONであるかだけ見る
                // The icon is changed only in always-display mode; otherwise the mute check runs
                // and its result is left unused.
                if (_exAudioIconAlwaysDispleayMode)
                {
                    //常時表示モード
                    uiaImageArea.SetExtractionAudioMode(currentMute);
                }
            }
        }

        /// <summary>
        /// 魚眼：周囲１パンチルト クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnFishEyeDecode1PTZ_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, $"★★★cmnFishEyeDecode1PTZ_Click()");
            // 魚眼デコードモードを変更する
            uiaImageArea.OperatesCameraFishEyeDecodeMode(uiaImageArea.SelectPositon, ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop1);
            OperationLogWriterLap("OPE_LOG_FISHEYE_DEC_1PTZ", true, true, false, false);

            // 魚眼・エクストラクト音声アイコンの表示・非表示
            if ((this._LiveMonitorIdx == 10) && (this._LiveMonitorIPIdx == 0))
            {
                // The check result is ignored here, because cropped modes always pass false and
                // hide the icon.
                uiaImageArea.CheckSelectAreaExtractionAudioEnable(true); //指定座標が個別ミュートONであるかだけ見る
                if (_exAudioIconAlwaysDispleayMode)
                {
                    //常時表示モード
                    uiaImageArea.SetExtractionAudioMode(false); //音声はミュートのため、アイコンは非表示
                }
            }
        }

        /// <summary>
        /// 魚眼：周囲４パンチルト クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnFishEyeDecode4PTZ_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, $"★★★cmnFishEyeDecode4PTZ_Click()");
            // 魚眼デコードモードを変更する
            uiaImageArea.OperatesCameraFishEyeDecodeMode(uiaImageArea.SelectPositon, ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop4);
            OperationLogWriterLap("OPE_LOG_FISHEYE_DEC_4PTZ", true, true, false, false);

            // 魚眼・エクストラクト音声アイコンの表示・非表示
            if ((this._LiveMonitorIdx == 10) && (this._LiveMonitorIPIdx == 0))
            {
                // The same icon rule as the single pan-tilt crop applies to the four pan-tilt
                // crop.
                uiaImageArea.CheckSelectAreaExtractionAudioEnable(true); //指定座標が個別ミュートONであるかだけ見る
                if (_exAudioIconAlwaysDispleayMode)
                {
                    //常時表示モード
                    uiaImageArea.SetExtractionAudioMode(false); //音声はミュートのため、アイコンは非表示
                }
            }
        }

        /// <summary>
        /// 魚眼：全周パノラマ クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnFishEyeDecodePanorama_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, $"★★★cmnFishEyeDecodePanorama_Click()");
            // 魚眼デコードモードを変更する
            uiaImageArea.OperatesCameraFishEyeDecodeMode(uiaImageArea.SelectPositon, ImageAreaUC.FishEyeDecodeModeType.FishEyeCropPanorama);
            OperationLogWriterLap("OPE_LOG_FISHEYE_DEC_PANORAMA", true, true, false, false);

            // 魚眼・エクストラクト音声アイコンの表示・非表示
            if ((this._LiveMonitorIdx == 10) && (this._LiveMonitorIPIdx == 0))
            {
                // The same icon rule applies to the panorama mode.
                uiaImageArea.CheckSelectAreaExtractionAudioEnable(true); //指定座標が個別ミュートONであるかだけ見る
                if (_exAudioIconAlwaysDispleayMode)
                {
                    //常時表示モード
                    uiaImageArea.SetExtractionAudioMode(false); //音声はミュートのため、アイコンは非表示
                }
            }
        }

        /// <summary>
        /// 魚眼：全周ダブルパノラマ クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnFishEyeDecodeDoublePanorama_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, $"★★★cmnFishEyeDecodeDoublePanorama_Click()");
            // 魚眼デコードモードを変更する
            uiaImageArea.OperatesCameraFishEyeDecodeMode(uiaImageArea.SelectPositon, ImageAreaUC.FishEyeDecodeModeType.FishEyeCropDoublePanorama);
            OperationLogWriterLap("OPE_LOG_FISHEYE_DEC_DOUBLE_PANORAMA", true, true, false, false);

            // 魚眼・エクストラクト音声アイコンの表示・非表示
            if ((this._LiveMonitorIdx == 10) && (this._LiveMonitorIPIdx == 0))
            {
                // The same icon rule applies to the double panorama mode.
                uiaImageArea.CheckSelectAreaExtractionAudioEnable(true); //指定座標が個別ミュートONであるかだけ見る
                if (_exAudioIconAlwaysDispleayMode)
                {
                    //常時表示モード
                    uiaImageArea.SetExtractionAudioMode(false); //音声はミュートのため、アイコンは非表示
                }
            }
        }

        /// <summary>
        /// 魚眼：回転「R＋1」　クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnRotationPanoramaR1_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, $"★★★cmnRotationPanoramaR1_Click()");
            // Rotation steps are relative: the R+1 and R+30 items add 1 or 30, and the L items
            // subtract the same amounts.
            uiaImageArea.OperatesFishEyeDecodePanoramaRotate(uiaImageArea.SelectPositon, 1);
        }

        /// <summary>
        /// 魚眼：回転「R＋30」　クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnRotationPanoramaR30_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, $"★★★cmnRotationPanoramaR30_Click()");
            uiaImageArea.OperatesFishEyeDecodePanoramaRotate(uiaImageArea.SelectPositon, 30);
        }

        /// <summary>
        /// 魚眼：回転「R-1」　クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnRotationPanoramaL1_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, $"★★★cmnRotationPanoramaL1_Click()");
            uiaImageArea.OperatesFishEyeDecodePanoramaRotate(uiaImageArea.SelectPositon, -1);
        }

        /// <summary>
        /// 魚眼：回転「R-30」　クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnRotationPanoramaL30_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, $"★★★cmnRotationPanoramaL30_Click()");
            uiaImageArea.OperatesFishEyeDecodePanoramaRotate(uiaImageArea.SelectPositon, -30);
        }

        /// <summary>
        /// 魚眼：「回転初期化」メニュー　クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnRotationPanoramaInitial_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, $"★★★cmnRotationPanoramaInitial_Click()");
            // This sets the rotation to the absolute value 0 instead of adding a step.
            uiaImageArea.OperatesFishEyeDecodePanoramaRotateSet(uiaImageArea.SelectPositon, 0);
        }

        /// <summary>
        /// 魚眼：「上下反転OFF」メニュー　クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnRotationDoublePanorama0_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, $"★★★cmnRotationDoublePanorama0_Click()");
            // Upside-down off and on are separate calls, not a toggle, so choosing the same item
            // twice keeps the same state.
            uiaImageArea.OperatesFishEyeDecodeDoublePaonoramaUpsideDownOff(uiaImageArea.SelectPositon);
        }

        /// <summary>
        /// 魚眼：「上下反転ON」メニュー　クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnRotationDoublePanorama180_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, $"★★★cmnRotationDoublePanorama180_Click()");
            uiaImageArea.OperatesFishEyeDecodeDoublePaonoramaUpsideDownOn(uiaImageArea.SelectPositon);
        }
        #endregion

        #region サブメニュー：顔画像抽出
        /// <summary>
        /// 顔画像抽出：顔表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnFaceImageSelect_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, $"★★★cmnFaceImageSelect_Click()");
            // ※顔表示ファイル未使用のため、Jpegイベント連絡と開始通知のみ行う
            APLog.SeqArrowLiveIpToOpe($"ClFaceTrackStartNty");
            // Unlike most handlers here, the clients are notified on the UI thread before face
            // tracking starts locally and the action is logged.
            foreach (IClient callback in ServerImpl.Clients)
            {
                callback.ClFaceTrackStartNty();
            }

            uiaImageArea.StartFaceTrack();

            OperationLogWriterLap("OPE_LOG_FACE_IMAGE_SELECT", true, true, false, false);
        }
        #endregion

        #endregion

        #region イベント

        /// <summary>
        /// LiveMonitorImageForm_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LiveMainFormIP_Load(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, $"LiveMainFormIP_Load()");

            // The zero-based indexes are shown one-based; for example _LiveMonitorIdx 0 and
            // _LiveMonitorIPIdx 2 add "(1-3)" to the existing title.
            int nDisplay = _LiveMonitorIdx + 1;
            int nDisplayIP = _LiveMonitorIPIdx + 1;
            this.Text += "(";
            this.Text += nDisplay.ToString();
            this.Text += "-";
            this.Text += nDisplayIP.ToString();
            this.Text += ")";

            // Group and sequence lists are filled only when QueryCommandCategory allows
            // CATEGORY_TYPE_DEFAULT.
            if (PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_DEFAULT))
            {
                SetGroupList();
                SetSequenceList();
            }

            // The font is applied to the image area's context menu once, when the form loads.
            NotoSans.Instance.SetNotoSans(this.uiaImageArea.ContextMenuStrip);
        }

        /// <summary>
        /// LiveMonitorImageForm_Shown イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LiveMainFormIP_Shown(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, $"LiveMainFormIP_Shown()");
            // The Type_290 lineup hides only the Close item; every other lineup hides the Exit and
            // FullScreen items.
            if (ConstantManager.Lineup == ConstantManager.Project.Type_290)
            {
                mnuCloseToolStripMenuItem.Visible = false;
            }
            else
            {
                mnuExitToolStripMenuItem.Visible = false;
                mnuFullScreenToolStripMenuItem.Visible = false;
            }
        }

        /// <summary>
        /// LiveMonitorImageForm_FormClosed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LiveMainFormIP_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Before the timer and remote cleanup, monitors with index 10 or 11 delete the
            // fish-eye crop position registry entries.
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, $"LiveMainFormIP_FormClosed()");
            // 魚眼切出し座標管理ファイルのクリア
            if ((_LiveMonitorIdx == 10) || (_LiveMonitorIdx == 11))
            {
                // レジストリの削除
                FishEyeCropPosManager.Instance.DeleteRegistry();
            }

            // The memory release timer is stopped before it is disposed, so no further ticks are
            // raised after the form closes.
            _releaseMemorytimer.Stop();
            _releaseMemorytimer.Dispose();

            // The wait cursor covers the remote state update and the WCF close, and is reset after
            // both.
            Cursor = Cursors.WaitCursor;

            // カメラコントロールのマルチ画面表示状態通知句に変更
            if (RemoteObjectManager.Instance.CheckRemoteObjectClient(MainAPRemoteObject.NAME_MainAPRemoteObject) == true)
            {
                // The remote object is fetched only when CheckRemoteObjectClient reports it, and
                // it is cast to MainAPRemoteObject.
                MainAPRemoteObject remoteObject = (MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient(MainAPRemoteObject.NAME_MainAPRemoteObject);
                try
                {
                    // A failure here is logged and swallowed, so _wcfCtl.Close below still runs.
                    remoteObject.DisplayLiveMonitorState = false;
                }
                catch (Exception)
                {
                    APLog.Print("TRACE", APLog.LogLevel.Trace, $"LiveMonitor.LiveMainFormIP_FormClosed(){{MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient({MainAPRemoteObject.NAME_MainAPRemoteObject})}}でエラー");
                }
            }
            // Wcfのクローズ
            _wcfCtl.Close();
            Cursor = Cursors.Default;
        }

        #endregion
    }
}
