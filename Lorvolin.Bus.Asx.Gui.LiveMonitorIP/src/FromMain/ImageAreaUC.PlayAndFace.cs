/*
 * Switches displayed camera images while keeping recorder playback going, and draws and tracks
 * face-detection frames on the selected image area. The play-continue methods read the recorder's
 * mode and speed through a status query command. They pick a playback time, stop the streams, load
 * the new camera info and restart the areas. The caller gets the recorder's earlier mode and speed
 * back, in the same codes that SendCommandAfterPlayContinue accepts. The face methods share
 * _colDetectResult, _colShapeNumber, _colTrackResult, a track timer and a stopwatch.
 * ClearFaceFrame/DeleteFaceFrame undo what FaceDetect/DrawFaceFrame add, and StartFaceTrack opens
 * a detection window that later calls back into MainFormEnableSet.
 */
using System;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;

using ASM970.control.GUI.FMPanel.FaceMatching.Pages;
using Lorvolin.Bus.Asx.FW.Equipments;
namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    public partial class ImageAreaUC : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Turns off the upside-down flip of a double-panorama fish-eye view for one area. If that
        /// area is in DeWarp receive mode with the crop double-panorama decode, it also re-sends
        /// the decode mode with a recomputed installation style.
        /// </summary>
        public void OperatesFishEyeDecodeDoublePaonoramaUpsideDownOff(int areaNo)
        {
            // Logged at Info so that each area change can be traced in the application log.
            Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "OperatesFishEyeDecodeDoublePaonoramaUpsideDownOff() area=" + areaNo.ToString());

            // ダブル表示の場合は反転を解除
            FW.Equipments.IVideoActiveX ctrVideo = GetIVideoActiveXOfSpecifiedArea(areaNo);
            // Writing 0 clears the upside-down flag on the area's video control;
            // IsFishEyeDecodeDoublePaonoramaUpsideDownOn treats any nonzero value as on.
            ctrVideo.FishEyeDoublePanoramaUpsideDown = 0;
            FishEyeReceiveModeType fishEyeReceiveModeType;
            FishEyeDecodeModeType fishEyeDecodeModeType;
            // The receive and decode modes are read after the flag is cleared, so the style
            // recomputed below is based on the area's current fish-eye settings.
            GetFishEyeMode(areaNo, out fishEyeReceiveModeType, out fishEyeDecodeModeType);
            // Only DeWarp reception combined with the crop double-panorama decode needs its decode
            // mode and installation style pushed again; every other mode only needs the flag
            // cleared.
            if ((fishEyeReceiveModeType == FishEyeReceiveModeType.DeWarp) && (FishEyeDecodeModeType.FishEyeCropDoublePanorama == fishEyeDecodeModeType))
            {
                // The style is derived from the area and the decode mode, then passed together
                // with the mode as an int in one call so that the control applies both at once.
                int fishEyeInstallationStyle2 = SetFishEyeInstallationStyle2(areaNo, fishEyeDecodeModeType);
                ctrVideo.SetFishEyeDecodeModeAndInstallationStyle2((int)fishEyeDecodeModeType, fishEyeInstallationStyle2);
            }
            // カメラを入れ替えても反転状態を継続させるために保持しておく
            KeepFishEyeDoublePanoramaInfo(areaNo);
        }
        /// <summary>
        /// Reports whether the area's double-panorama view is flipped, reading the flag straight
        /// from its video control.
        /// </summary>
        public bool IsFishEyeDecodeDoublePaonoramaUpsideDownOn(int areaNo)
        {
            FW.Equipments.IVideoActiveX ctrVideo = GetIVideoActiveXOfSpecifiedArea(areaNo);
            // An area with no video control is logged at Fatal level and reported as not flipped,
            // so callers never have to handle a null.
            if (null == ctrVideo)
            {
                Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("IsFishEyeDecodeDoublePaonoramaUpsideDownOn", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Fatal, "null == ctrVideo");
                return false;
            }
            // Only 0 means off; any nonzero value the control reports counts as flipped.
            if (0 == ctrVideo.FishEyeDoublePanoramaUpsideDown)
                return false;
            return true;
        }
        #region "全般処理メソッド
        /// <summary>
        /// Playしているエリア画像のEquipmentIdを取得
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public int GetPlayEquipmentID()
        {
            // -1 is returned when no area is playing, including when the control list is empty.
            int playEquipmentID = -1;

            // The list is walked in order and the search stops at the first match, so only one
            // equipment ID is returned even if several areas play.
            foreach (VideoCtrs uVideoCtr in GetVideoCtrList())
            {
                // Only the first video control (index 0) of each entry is checked for the Play
                // status.
                if (uVideoCtr.iVideoActiveX[0].Status == FW.Equipments.VideoActiveXStatus.Play)
                {
                    playEquipmentID = uVideoCtr.EquipmentId;
                    break;
                }
            }
            return playEquipmentID;
        }

        /// <summary>
        /// Play中の画像を停止せずに新たに画像を表示する
        /// </summary>
        /// <param name="imageInfo">画像情報</param>
        /// <param name="mode">レコーダのPlay状態:1=Live、2=Play、3=Fast、4=Rev、5=Step</param>
        /// <param name="speed">レコーダのPlayスピード:1〜8</param>
        /// <remarks></remarks> 
        public void StartPlayContinueSingularImage(ImageInfo imageInfo, int areaNo, out int mode, out int speed)
        {
            // Start and End log lines bracket this method so that a stall between them can be
            // found in the log.
            Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "StartPlayContinueSingularImage() Start area=" + areaNo.ToString());

            //レコーダのPlay状態、スピードの初期化
            mode = -1;
            // Both outs are set to -1 first, but GetPlayStatus overwrites them, and on failure it
            // leaves 1 and 1 rather than -1.
            speed = -1;

            //処理前のレコーダのPlay状態、スピードを取得
            GetPlayStatus(imageInfo.equipmentID, out mode, out speed);

            // 時刻の取得(取得できない場合は再生エリアの最も遅い時刻を、それも取得できない場合は現在日時を)
            if (2 == mode || 4 == mode)
                _playBackTime = AcquiresMostRecentAreaTime();
            else
                _playBackTime = AcquiresSlowestAreaTime();

            // Both area-time lookups can come back null; falling back to the current time ensures
            // _playBackTime is always set before the areas restart.
            if (null == _playBackTime)
                _playBackTime = FW.DateLib.AsDateTime.FromNow();

            // 該当するエリアのストリームを停止させる
            DeleteImageArea(areaNo, Logic.Equipments.NetworkErrorStatus.NotRestart, false);

            // 全エリアのストリーム停止
            StopAllImage(Logic.Equipments.NetworkErrorStatus.NotRestart);

            // 画像情報設定
            SetCameraInfo(imageInfo, areaNo);

            // モード決定
            _playState = PlayStateType.Play;

            // ストリーム開始
            if (0 != CreateArea(areaNo, imageInfo.streamType))
            {
                // A non-zero result from CreateArea is reported to the main application as a
                // ReturnInfo carrying the area number. The method goes on with the restart steps
                // regardless.
                var notifyError = new Logic.Equipments.ReturnInfo(11, 0, 0, null, new int[] { areaNo });
                // The notification is sent only when a MainAPRemoteObject client is registered; if
                // none is, the error is only implied by the missing stream.
                if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
                    MainAPRemoteObjectWrapper.NotifyMessageReturn((MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), notifyError);
            }

            // Runs after the new area is created and before the restart, keeping the same order as
            // the rest of the play-continue sequence.
            AxChangeASR500();

            // 変更されたエリア内の末尾ストリームの停止と再開
            RestartAllArea(false, null);

            // 表示用のカメラ名に取得する
            UpdatesInfoBar();

            // The End log line is written even when stream creation failed above, because that
            // failure does not end the method early.
            Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "StartPlayContinueSingularImage() End area=" + areaNo.ToString());
        }

        /// <summary>
        /// Play中の画像を停止せずに新たに画像を表示する
        /// </summary>
        /// <param name="imageInfo">画像情報</param>
        /// <param name="mode">レコーダのPlay状態:1=Live、2=Play、3=Fast、4=Rev、5=Step</param>
        /// <param name="speed">レコーダのPlayスピード:1〜8</param>
        /// <remarks></remarks>
        public void StartPlayContinueMultitudeImage(ImageInfo[] imageInfo, out int mode, out int speed)
        {
            // Multi-image counterpart of StartPlayContinueSingularImage: it clears all areas and
            // picks a layout from the array instead of replacing one area.
            Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "StartPlayContinueMultitudeImage() Start");

            //レコーダのPlay状態、スピードの初期化
            mode = -1;
            // These are overwritten by each GetPlayStatus call below; they stay -1 only if every
            // entry has equipmentID 0.
            speed = -1;

            //処理前のレコーダのPlay状態、スピードを取得
            for (int arrayPos = 0; arrayPos < imageInfo.Length; arrayPos++)
            {
                // Entries with equipment ID 0 are skipped. The last non-zero entry's query decides
                // mode and speed, since each call overwrites the outs. For example, IDs {0, 7, 9}
                // report the state of 9.
                if (imageInfo[arrayPos].equipmentID != 0)  
                {
                    // If a query fails, this entry still sets mode 1 and speed 1, which replaces
                    // the result of any earlier entry.
                    GetPlayStatus(imageInfo[arrayPos].equipmentID, out mode, out speed);
                }
            }

            // 時刻の取得(取得できない場合は再生エリアの最も遅い時刻を、それも取得できない場合は現在日時を)
            if (2 == mode||4 == mode)
                _playBackTime = AcquiresMostRecentAreaTime();
            else
                _playBackTime = AcquiresSlowestAreaTime();

            // Same fallback as the single-image path: if no area time could be read, the current
            // time is used.
            if (null == _playBackTime)
                _playBackTime = FW.DateLib.AsDateTime.FromNow();

            // すべてのエリアのストリームを停止
            ClearAllImageInfo();

            // The whole array is loaded as camera info only after every area was cleared, so no
            // earlier camera is left in a slot.
            SetCameraInfo(imageInfo);

            // 画像取得開始 

            // モード決定
            _playState = PlayStateType.Play;
            
            // The array length, not its contents, chooses the layout. For example, 4 entries give
            // FourMode and 16 give SixteenMode.
            int imageCount = imageInfo.Length;
            // A length that matches no case leaves _areaMode as it was, and ChangesAreaMode then
            // re-applies that earlier layout.
            switch (imageCount)
            {
                case 1:
                    _areaMode = AreaModeType.OneMode;
                    break;
                case 201:
                    _areaMode = AreaModeType.TwoAMode;
                    break;
                case 202:
                    _areaMode = AreaModeType.TwoBMode;
                    break;
                case 4:
                    _areaMode = AreaModeType.FourMode;
                    break;
                case 401:
                    _areaMode = AreaModeType.FourAMode;
                    break;
                case 402:
                    _areaMode = AreaModeType.FourBMode;
                    break;
                case 403:
                    _areaMode = AreaModeType.FourCMode;
                    break;
                case 404:
                    _areaMode = AreaModeType.FourDMode;
                    break;
                case 405:
                    _areaMode = AreaModeType.FourEMode;
                    break;
                case 406:
                    _areaMode = AreaModeType.FourMMode;
                    break;
                case 5:
                    _areaMode = AreaModeType.FiveAMode;
                    break;
                case 6:
                    _areaMode = AreaModeType.SixMode;
                    break; 
                case 8:
                    _areaMode = AreaModeType.EightAMode;
                    break;
                case 9:
                    _areaMode = AreaModeType.NineMode;
                    break;
                case 999:
                    _areaMode = AreaModeType.NineEtcMode;
                    break;
                case 12:
                    _areaMode = AreaModeType.TwelveAMode;
                    break;
                case 16:
                    _areaMode = AreaModeType.SixteenMode;
                    break;
                case 25:
                    _areaMode = AreaModeType.TwentyFiveMode;
                    break;
                case 36:
                    _areaMode = AreaModeType.ThirtySixMode;
                    break;
                case 49:
                    _areaMode = AreaModeType.FortyNineMode;
                    break;
                case 64:
                    _areaMode = AreaModeType.SixtyFourMode;
                    break;
                case 20:
                    _areaMode = AreaModeType.HimaMode;
                    break;
                case 301:
                    _areaMode = AreaModeType.ThreeAMode;
                    break;
                case 302:
                    _areaMode = AreaModeType.ThreeBMode;
                    break;
                case 303:
                    _areaMode = AreaModeType.ThreeCMode;
                    break;
                case 601:
                    _areaMode = AreaModeType.SixAMode;
                    break;
                case 603:
                    _areaMode = AreaModeType.SixCMode;
                    break;
                case 602:
                    _areaMode = AreaModeType.SixBMode;
                    break;
                case 7:
                    _areaMode = AreaModeType.SevenMode;
                    break;
                case 701:
                    _areaMode = AreaModeType.SevenAMode;
                    break;
                case 10:
                    _areaMode = AreaModeType.TenMode;
                    break;
                case 13:
                    _areaMode = AreaModeType.ThirteenMode;
                    break;
            }
            // The layout is applied after _areaMode and the camera info are set, so the new area
            // grid is built for the new cameras.
            ChangesAreaMode();

            // 変更されたエリア内の末尾ストリームの停止と再開
            RestartAllArea(false, null);

            // Marks the end of the multi-image switch in the log, matching the Start line.
            Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "StartPlayContinueMultitudeImage() End");
        }

        /// <summary>
        /// 画像表示複数選択後の操作
        /// </summary>
        /// <param name="mode">レコーダのPlay状態:1=Live、2=Play、3=Fast、4=Rev、5=Step</param>
        /// <param name="speed">レコーダのPlayスピード:1〜8</param>
        /// <remarks></remarks>
        public void SendCommandAfterPlayContinue(int mode, int speed)
        {
            // Re-issues the recorder's earlier play state after a switch. Mode 1 (Live) and any
            // unlisted code send no command.
            switch (mode)
            {
                //再生
                case 2:
                    // Mode 2 (Play) is restored by calling BackPlay.
                    BackPlay();
                    break;

                //早送り
                case 3:
                    // A speed above 1 is set directly in one call with the forward flag true;
                    // speed 1 or below uses plain FastPlay. For example, speed 4 calls
                    // DirectFastPlaySetting(true, 4).
                    if (speed > 1)
                        DirectFastPlaySetting(true, speed);
                    else
                        FastPlay();
                    // Ends the fast-forward case; mode 3 never falls through to the reverse
                    // handling.
                    break;

                //逆再生
                case 4:
                    // Same rule as fast forward, with the forward flag false. For example, speed 3
                    // calls DirectFastPlaySetting(false, 3), and speed 1 calls BackFastPlay.
                    if (speed > 1)
                        DirectFastPlaySetting(false, speed);
                    else
                        BackFastPlay();
                    // Ends the reverse case.
                    break;

                //ポーズ
                case 5:
                    // The PlayContinueMode setting decides how a paused (Step) recorder is
                    // resumed: 1 steps a frame with FramePlay, and any other value calls
                    // StartPlay.
                    if (FW.Common.ConstantManager.Instance.GetAsInt("PlayContinueMode") == 1)
                        FramePlay();
                    else
                        StartPlay();
                    break;
            }
        }

        /// <summary>
        /// CommandControllerのQueryCommandを利用して指定したEquipmentのPlayStatusを確認する
        /// </summary>
        /// <param name="equipmentId"></param>
        /// <param name="playMode"></param>
        /// <param name="playSpeed"></param>
        /// <returns></returns>
        public bool GetPlayStatus(int equipmentId, out int playMode, out int playSpeed)
        {
            // Queries the recorder state for one equipment. It returns true only when the query is
            // accepted, status data comes back and LivePlay is 0x01.
            Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "GetPlayStatus()");

            playMode = -1;
            // Both values start at -1, but every failing path below replaces them with 1 and 1.
            playSpeed = -1;

            // The current image info is read only to make sure at least one image is displayed
            // before a query is sent.
            ImageInfo[] imageInfo = GetImageInfo();

            // With equipment ID 0, or with no images displayed, no query is sent and the method
            // goes straight to the fallback of 1 and 1.
            if (0 != equipmentId && 0 != imageInfo.Length)
            {
                var queryParam = new FW.Common.QueryCommandParameter();
                queryParam.EquipmentId = equipmentId;
                // The status command is looked up by COMMANDNAME_STATUS through the command
                // manager. Only an Accepted result is used.
                CommandInfo ci = FW.Commands.CommandManager.Instance.QueryCommand(COMMANDNAME_STATUS, queryParam);
                if (CommandStatus.Accepted == ci.CommandStatus)
                {
                    Logic.Equipments.StatusInfoData statusData = new Logic.Equipments.StatusInfoData();
                    // The accepted command is cast to IStatus to read the recorder info. The
                    // StatusInfoData created on the line above is replaced by this result.
                    statusData = ((Logic.Equipments.IStatus)ci.Command).AcquisitionRecorderInfo();
                    if (null != statusData)
                    {
                        // The recorder's mode and speed are taken only when LivePlay reads 0x01;
                        // any other value goes to the fallback.
                        if (0x01 == statusData.LivePlay)
                        {
                            playMode = statusData.PlayMode;
                            playSpeed = statusData.PlaySpeed;
                            return true;
                        }
                    }
                }
            }

            // The failure is logged twice: once as a failure and once stating that processing goes
            // on as play/step 1.
            Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "GetPlayStatus() ★★★失敗★★★");
            Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "GetPlayStatus() ★★★再生/STEP1で処理継続★★★");
            // The fallback 1/1 is mode 1, which SendCommandAfterPlayContinue ignores, so a failed
            // query leads to no command being re-sent.
            playMode = 1;
            playSpeed = 1;
            // false tells callers the values are the fallback, not a real reading.
            return false;
        }

        /// <summary>
        /// CommandControllerのQueryCommandを利用して指定カメラの再録画ファイル再生状態を確認する
        /// </summary>
        /// <param name="equipmentId"></param>
        public bool CheckPlayStatusPausing(int equipmentId)
        {
            // Reports whether the equipment's recorder is paused (PlayMode 5). It uses the same
            // status query as GetPlayStatus but does not check LivePlay.
            Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "CheckPlayStatusPausing()");

            // As in GetPlayStatus, an empty image list skips the query.
            ImageInfo[] imageInfo = GetImageInfo();

            // ID 0 or no displayed image gives false without sending a query.
            if (0 != equipmentId && 0 != imageInfo.Length)
            {
                var queryParam = new FW.Common.QueryCommandParameter();
                queryParam.EquipmentId = equipmentId;
                // Same status command and acceptance rule as GetPlayStatus.
                CommandInfo ci = FW.Commands.CommandManager.Instance.QueryCommand(COMMANDNAME_STATUS, queryParam);
                if (CommandStatus.Accepted == ci.CommandStatus)
                {
                    Logic.Equipments.StatusInfoData statusData = new Logic.Equipments.StatusInfoData();
                    // Replaces the freshly built StatusInfoData with the recorder info from the
                    // command.
                    statusData = ((Logic.Equipments.IStatus)ci.Command).AcquisitionRecorderInfo();
                    // Null status data falls through to the failure log and returns false.
                    if (null != statusData)
                    {
                        // Only PlayMode 5 counts as paused; any other mode returns false without
                        // logging a failure.
                        if (statusData.PlayMode == 5) // ポーズ
                            return true;
                        return false;
                    }
                    
                }
            }

            // Reached only when the query was not sent, was not accepted, or gave no data.
            Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "CheckPlayStatusPausing() ★★★失敗★★★");
            return false;
        }

        /// <summary>
        ///   顔検出フレーム検出機能の有効化、無効化制御を行います。
        /// </summary>
        public void SetFaceFrameValid(int faceFrameValid, bool mainFormFlag)
        {
            // Only the entry is logged; the value and the flag are not written to the log.
            Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "SetFaceFrameValid");

            // When the call comes from the main form, the value is kept in the field directly.
            // Frame settings are reapplied only when detection conditions do not hold; otherwise
            // the value goes through the FaceFrameValid property.
            if (mainFormFlag)
            {
                this._faceFrameValid = faceFrameValid;

                // The check uses the selected area's equipment ID, so the result depends on which
                // area is selected at the time of the call.
                if (CheckFaceDetectCondition(SelectAreaInfo.equipmentID) == false)
                {
                    ChangeFaceFrameSetting();
                }
            }
            else
            {
                // This branch goes through the property instead of the field, so any logic in its
                // setter also runs.
                FaceFrameValid = faceFrameValid;
            }
        }

        /// <summary>
        /// 顔検出、フレーム表示条件チェック
        /// </summary>
        public bool CheckFaceDetectCondition(int equipmentId)
        {
            // Stays false unless every condition below holds.
            bool bRet = false;

            // The && chain short-circuits, so the status query in CheckPlayStatusPausing is sent
            // only after all the local checks have passed. The icon types HD300, HD600, ASR500 and
            // VI are compared as exact strings.
            if ((this.AreaMode == AreaModeType.OneMode) &&             // 1回線モード
                (SelectAreaElectronicZoom == ElectronicZoomType.OneTimes) &&    // 等倍時のみ
                (CheckDewarpControlVisible(this._selectPositon) == false) &&    // フレーム非表示モード時のみ
                SelectAreaInfo.iconType != "HD300" &&     // HD300以外
                SelectAreaInfo.iconType != "HD600" &&     // HD600以外
                SelectAreaInfo.iconType != "ASR500" &&    // ASR500以外
                SelectAreaInfo.iconType != "VI" &&        // VIシリーズ以外
                (_faceSelectFrameNumber > 0) &&                                 // フレーム数が一つ以上の時のみ
                CheckPlayStatusPausing(equipmentId))                            // 再生/Step:1
            {
                // All conditions held: single layout, 1x zoom, dewarp control hidden, none of the
                // excluded icon types, at least one frame allowed and the recorder paused.
                bRet = true;
            }
            // The single return keeps the result false unless every check above passed.
            return bRet;
        }

        /// <summary>
        /// 顔検出フレームを描画
        /// </summary>
        public bool FaceDetect()
        {
            // The lambda below runs later on the control's UI thread, because BeginInvoke posts it
            // and returns at once.
            bool bRet = true;

            // The whole detect-and-draw sequence is posted to the UI thread so that the video
            // control and the frame lists are used from that thread.
            this.BeginInvoke(new Action(() =>
            {
                // The try covers the whole posted block, so an exception inside it is logged
                // instead of escaping from the UI message loop.
                try
                {
                    // Marks entry into the posted work, which can run some time after FaceDetect
                    // returned.
                    Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "FaceDetect() In");

                    // Same gate as CheckFaceDetectCondition, except that it checks _playState is
                    // not Start instead of sending a pause query to the recorder.
                    if ((AreaMode == AreaModeType.OneMode) &&             // 1回線モード
                        (SelectAreaElectronicZoom == ElectronicZoomType.OneTimes) &&    // 等倍時のみ
                        (CheckDewarpControlVisible(_selectPositon) == false) &&    // フレーム非表示モード時のみ
                        (this._playState != PlayStateType.Start) &&                    // Liveでないときのみ
                        SelectAreaInfo.iconType != "HD300" &&     // HD300以外
                        SelectAreaInfo.iconType != "HD600" &&     // HD600以外
                        SelectAreaInfo.iconType != "ASR500" &&    // ASR500以外
                        SelectAreaInfo.iconType != "VI" &&        // VIシリーズ以外
                        (_faceSelectFrameNumber > 0))                                // フレーム数が一つ以上の時のみ
                    {

                        // 既存の顔フレーム削除
                        ClearFaceFrame();

                        // Any tracker from an earlier run is disposed and a collection is forced
                        // before a new one is created, so only one tracker instance is kept in
                        // this field.
                        if (_multiCameraTracking != null)
                        {
                            _multiCameraTracking.Dispose();
                            // Forces a garbage collection right after the old tracker is disposed,
                            // so its memory is reclaimed before the new one is built.
                            GC.Collect();
                        }

                        // A new tracker is built on every detection pass and must pass Init before
                        // ExecDetectComp is called.
                        _multiCameraTracking = new CMultiCameraTrackingAsm();
                        // If Init fails, detection and drawing are skipped and only the error is
                        // logged.
                        if (_multiCameraTracking.Init() == false)
                        {
                            // The Init failure is logged at Info level, the same level as the
                            // other detection errors here.
                            Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "FaceDetect() Init ERROR");
                            bRet = false;
                        }
                        else 
                        {
                            // The position value is passed by reference to ExecDetectComp and is
                            // not used afterwards in this method.
                            int wpos = 0;
                            // Detection runs only after the old frames were cleared, so the new
                            // results do not mix with earlier ones.
                            if (ExecDetectComp(ref wpos) == false)
                            {
                                Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "FaceDetect() ExecDetectComp ERROR");
                                // Drawing is skipped when detection fails.
                                bRet = false;
                            }

                            else if (DrawFaceFrame() == false)                        // フレーム描画
                            {
                                // The drawing failure is logged before the results are discarded.
                                Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "FaceDetect() DrawFaceFrame ERROR");
                                // When drawing fails, the detection results are disposed from the
                                // end of the list backwards and then cleared, so no undrawn result
                                // is kept.
                                for (int wi = _colDetectResult.Count - 1; wi >= 0; wi--)
                                {
                                    _colDetectResult[wi].Dispose();
                                }
                                // Leaves _colDetectResult empty after its items were disposed.
                                _colDetectResult.Clear();
                                // Marks this pass as failed inside the posted work.
                                bRet = false;
                            }
                        }
                    }
                }
                catch (OutOfMemoryException wex)
                {
                    // Out of memory is logged at Fatal through PrintEx, the log is closed and the
                    // process exits with code 0 instead of continuing.
                    Lorvolin.Bus.Asx.FW.APLogLib.APLog.PrintEx("TRACE", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Fatal,
                        "OutOfMemoryException発生の為、子プロセス終了 ex=" + wex.ToString());

                    // The log is closed first so that the Fatal line is written before the process
                    // exits.
                    Lorvolin.Bus.Asx.FW.APLogLib.APLog.Close();
                    // Exit code 0 is used even though the process is ending because of an error.
                    Environment.Exit(0);
                }
                catch (Exception wex)
                {
                    // Any other exception is logged with its message and stack trace and then
                    // swallowed, so the UI keeps running.
                    Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info,
                        "FaceDetect() ERROR Message = " + wex.Message + ", StackTrace = " + wex.StackTrace);
                }
                // Logged whether the pass succeeded, failed or caught an exception.
                Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "FaceDetect() Out");
            }));
            // Returns the value bRet holds when FaceDetect returns, which does not wait for the
            // work posted through BeginInvoke.
            return bRet;
        }

        /// <summary>
        /// 顔検出フレーム描画
        /// </summary>
        public bool DrawFaceFrame()
        {
            // Draws onto the video control of the currently selected area.
            FW.Equipments.IVideoActiveX wVideoActiveX = GetIVideoActiveXOfSpecifiedArea(this._selectPositon);
            // A missing video control is logged and reported as false before anything is drawn.
            if (wVideoActiveX == null)
            {
                Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "DrawFaceFrame() GetIVideoActiveX ERROR");
                // Returns before FaceFrameValid is changed on the control.
                return false;
            }

            // The control's own face-frame flag is set to 0 before the frames from this class are
            // drawn.
            wVideoActiveX.FaceFrameValid = 0;

            // At most _faceSelectFrameNumber frames are drawn. For example, 5 results with a limit
            // of 3 draw results 0 to 2 only.
            for (int wi = 0; wi < _colDetectResult.Count && wi < _faceSelectFrameNumber; wi++)
            {
                // The rectangle comes from dispRect as four values (indices 0 to 3), measured
                // against the control's decode width and height. The shape number is wi + 2, so
                // the first frame is shape 2.
                wVideoActiveX.DrawFaceFrame(0xff0000
                                          , 3
                                          , wi + 2
                                          , wVideoActiveX.ImageDecodeWidth
                                          , wVideoActiveX.ImageDecodeHeight
                                          , _colDetectResult[wi].dispRect[0]
                                          , _colDetectResult[wi].dispRect[1]
                                          , _colDetectResult[wi].dispRect[2]
                                          , _colDetectResult[wi].dispRect[3]);

                // Each drawn shape number is recorded so that DeleteFaceFrame can remove exactly
                // these shapes later; the example above records 2, 3 and 4.
                _colShapeNumber.Add(wi + 2);
            }
            // Returns true even when no results exist, in which case nothing is drawn.
            return true;
        }

        /// <summary>
        /// 顔検出フレーム削除(顔フレーム用領域の削除)
        /// </summary>
        public bool ClearFaceFrame()
        {
            // Puts face tracking back to its idle state: the timer is stopped, the stopwatch
            // reset, the results disposed and the drawn shapes deleted.
            Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "ClearFaceFrame()");

            // The track timer is stopped first so that a tick cannot redraw frames while they are
            // being cleared.
            if (_timerFaceTrack.Enabled)
                _timerFaceTrack.Stop();
            // Resets the stopwatch that StartFaceTrack restarts together with the timer.
            _stopWatch.Reset();

            // Each detection result is disposed, from the end of the list backwards, before the
            // list is cleared.
            for (int wi = _colDetectResult.Count - 1; wi >= 0; wi--)
            {
                _colDetectResult[wi].Dispose();
            }
            // The results are cleared even if deleting the shapes below fails.
            _colDetectResult.Clear();

            // 既存の顔フレーム削除
            if (DeleteFaceFrame() == false)
            {
                // The delete failure is logged before false is returned.
                Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "ClearFaceFrame() DeleteFaceFrame ERROR");
                // Returns false while the timer stays stopped and the results stay cleared.
                return false;
            }
            // true means the shapes were deleted as well.
            return true;
        }

        /// <summary>
        /// 顔検出フレーム削除
        /// </summary>
        public bool DeleteFaceFrame()
        {
            // Removes the shapes listed in _colShapeNumber from the selected area's video control.
            try
            {
                // Uses the selected area, the same one DrawFaceFrame drew on.
                FW.Equipments.IVideoActiveX wVideoActiveX = GetIVideoActiveXOfSpecifiedArea(this._selectPositon);
                // With no video control, the shape list is left untouched so that a later call can
                // still delete the shapes.
                if (wVideoActiveX == null)
                {
                    Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "DeleteFaceFrame() GetIVideoActiveX ERROR");
                    // Returns false before any shape is touched.
                    return false;
                }

                // フレームの表示と非表示を切り替える
                SetFaceFrameProperty(wVideoActiveX);

                // Deletes from the end of the list backwards. A number is removed from the list
                // only after the control confirms the delete with 0.
                for (int wi = _colShapeNumber.Count - 1; wi >= 0; wi--)
                {
                    // On a non-zero result the loop stops. The failed shape and all earlier ones
                    // stay in the list for a later attempt.
                    if (wVideoActiveX.DeleteFaceFrame(_colShapeNumber[wi]) != 0)
                    {
                        Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "DeleteFaceFrame() DeleteFaceFrame ERROR");
                        // Returns false with the undeleted numbers still listed.
                        return false;
                    }
                    // Removing at the current index is safe because the loop runs backwards, so
                    // the remaining indices do not shift.
                    _colShapeNumber.RemoveAt(wi);
                }
                // true means every recorded shape was deleted and the list is empty.
                return true;
            }
            catch (OutOfMemoryException wex)
            {
                // Same out-of-memory handling as FaceDetect: log at Fatal, close the log, exit the
                // process.
                Lorvolin.Bus.Asx.FW.APLogLib.APLog.PrintEx("TRACE", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Fatal, "OutOfMemoryException発生の為、子プロセス終了 ex=" + wex.ToString());

                // The log is closed before the process exits so the Fatal line is kept.
                Lorvolin.Bus.Asx.FW.APLogLib.APLog.Close();
                // Ends the process with exit code 0.
                Environment.Exit(0);
            }
            catch(Exception wex)
            {
                // Other exceptions are logged with message and stack trace, then false is returned
                // below.
                Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "DeleteFaceFrame() ERROR Message = " + wex.Message + ", StackTrace = " + wex.StackTrace);
            }
            // Reached after an exception that did not end the process.
            return false;
        }


        /// <summary>
        /// Completes a face-track run. It packs the tracked faces for the main application, keeps
        /// at most the first track result, and either resumes detection or clears frames.
        /// StartFaceTrack calls it directly, and it is also handed to FaceDetectWindow as a
        /// delegate.
        /// </summary>
        public bool MainFormEnableSet(bool isErr)
        {
            // The error flag is logged so that both ways of ending a track run can be told apart
            // in the log.
            Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "MainFormEnableSet() isErr = " + isErr.ToString());

            // Stays false unless the result is actually sent to a registered MainAPRemoteObject.
            bool rst = false;
            ImageConverter converter = new ImageConverter();
            // Collects the results that will be sent; it is emptied when no face passes the
            // threshold, so an empty list is sent in that case.
            Collection<Logic.Equipments.DetectResult_asm> col = new Collection<Logic.Equipments.DetectResult_asm>();
            // ollect から 一つでも 存在するかチェック 
            bool findThreshold = false;
            // Each thumbnail is turned into bytes through ImageConverter and disposed at once. The
            // rectangle position is made relative to the thumbnail, for example dispRect x 120
            // minus thumbnail x 100 gives 20, while width and height are kept.
            for (int i = 0; i < _colTrackResult.Count; i++)
            {
                System.Drawing.Image wImage = _colTrackResult[i].dispThumb.GetData();
                // ImageConverter turns the thumbnail into a byte array, which is what
                // DetectResult_asm carries.
                byte[] wBytesImage = (byte[])converter.ConvertTo(wImage, typeof(byte[]));
                // The thumbnail Image is disposed once its bytes are taken.
                wImage.Dispose();
                Logic.Equipments.DetectResult_asm detectResult = 
                    new Logic.Equipments.DetectResult_asm(_colTrackResult[i].conf,
                                                        _colTrackResult[i].pose,
                                                        wBytesImage,
                                                        _colTrackResult[i].dispRect[0] - _colTrackResult[i].dispThumbPos[0],
                                                        _colTrackResult[i].dispRect[1] - _colTrackResult[i].dispThumbPos[1],
                                                        _colTrackResult[i].dispRect[2],
                                                        _colTrackResult[i].dispRect[3]);

                // Every result is added, whether or not it passes the threshold.
                col.Add(detectResult);

                // One result scoring at least _faceImageThreshold is enough, and any non-zero
                // _particularPersonMenuSelect counts as found without checking scores.
                if (detectResult.GetDetectScore() >= _faceImageThreshold || _particularPersonMenuSelect > 0)
                {
                    // Once set, the flag stays true for the rest of the loop.
                    findThreshold = true;
                }
            }

            // Disposes and removes every track result except index 0, so one result (the face
            // StartFaceTrack added) survives into the next run.
            for (int i = _colTrackResult.Count - 1; i >= 1; i--)
            {
                // Each removed track result is disposed before it is taken off the list.
                _colTrackResult[i].Dispose();
                _colTrackResult.RemoveAt(i);
            }

            // When no face qualified, the detection window reference is dropped and a warning box
            // is shown.
            if (!findThreshold)
            {
                if (_faceDetectWindow != null)
                {
                    // Only the reference is dropped here; the window itself is not closed in this
                    // method.
                    _faceDetectWindow = null;
                }
                // The flag is set for as long as the modal box is open, so a call that re-enters
                // this method meanwhile shows no second box and skips the block below.
                if (!_faceDetectMsgBoxShowFlg)
                {
                    _faceDetectMsgBoxShowFlg = true;

                    // The message and title strings come from the _mainRM resource manager.
                    MessageBox.Show(_mainRM.GetString("STR_COULDNOT_FACEDETECT"), _mainRM.GetString("STR_FACESELECT_TITLE"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1,
                        0);
                    // The flag is cleared after the box is closed, so this call goes on to the
                    // block below.
                    _faceDetectMsgBoxShowFlg = false;
                }

                // The list is cleared so that an empty result is sent.
                col.Clear();
            }

            // Skipped only by a call made while the warning box is open.
            if (!_faceDetectMsgBoxShowFlg)
            {
                // Normal end without a particular-person selection: step one frame, then run
                // detection again. On error the frames are cleared instead.
                if (!isErr)
                {
                    if (_particularPersonMenuSelect == 0)
                    {
                        // FramePlay runs before FaceDetect, so detection works on the frame shown
                        // after the step.
                        FramePlay();

                        // Runs the detection pass again after the track run ends.
                        FaceDetect();
                    }
                }
                else
                {
                    // On error, ClearFaceFrame stops the track timer and removes the drawn frames.
                    ClearFaceFrame();
                }
                //MainApのRemoteObjectのユーザオブジェクトを特定（MainAPRemoteObject）
                if (FW.RemoteObjects.RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
                {
                    // The remote call carries the result list, possibly empty, together with the
                    // particular-person selection value.
                    MainAPRemoteObjectWrapper.NotifyFaceTrackResult((MainAPRemoteObject)FW.RemoteObjects.RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), col, _particularPersonMenuSelect);

                    // Each result's image bytes are handled from the end of the list backwards
                    // before the list is cleared.
                    for (int cnt = col.Count - 1; cnt >= 0; cnt--)
                    {
                        col[cnt].BytesImage.Initialize();
                    }
                    // The list is emptied once it has been sent.
                    col.Clear();

                    // true only when a remote client was registered and the result was sent.
                    rst = true;
                }
                // Ends the run that StartFaceTrack flagged as started.
                _faceDetectStartFlg = false;
            }
            
            // Returns false when no remote client was registered or when the block above was
            // skipped.
            return rst;
        }


        /// <summary>
        /// 顔検出、フレーム表示条件チェック(TimerMethod)
        /// </summary>
        public bool StartFaceTrack()
        {
            // Starts a face-track run on the selected area. Detection failure or a missing
            // selected face ends it at once through MainFormEnableSet(false).
            Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "StartFaceTrack() area=" + _selectPositon.ToString("d"));
            // Set before any step, and cleared again at the end of MainFormEnableSet.
            _faceDetectStartFlg = true;

            // Old frames and track results are removed so that only the face picked in this run is
            // tracked.
            ClearFaceFrame();
            // The track results are cleared without being disposed; ClearFaceFrame above only
            // disposes the detection results.
            _colTrackResult.Clear();

            // The position value is passed by reference to ExecDetectComp and is not read
            // afterwards.
            int wpos = 0;
            // If detection fails, MainFormEnableSet is called with no track results. No face
            // passes, so the warning box is shown and an empty result is sent.
            if (ExecDetectComp(ref wpos) == false)
            {
                Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "StartFaceTrack() ExecDetectComp ERROR");
                // Ends the run through the same path as a normal finish, but with nothing tracked.
                MainFormEnableSet(false);
                return false;
            }

            // Filled by GetSelectedFaceInfo below.
            FW.Common.DetectResultAsm detect = new FW.Common.DetectResultAsm();

            // The selected face becomes index 0 of _colTrackResult, the one entry
            // MainFormEnableSet keeps.
            if (GetSelectedFaceInfo(ref detect))
            {
                _colTrackResult.Add(detect);
            }
            else
            {
                // The missing selected face is logged, then the run is ended through
                // MainFormEnableSet(false).
                Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "StartFaceTrack() GetSelectedFaceInfo Not Found");
                MainFormEnableSet(false);
                return false;
            }

            // Without a particular-person selection, playback starts, the track timer and
            // stopwatch start, and a detection window is opened. With a selection, the run is
            // finished at once.
            if (_particularPersonMenuSelect == 0)
            {

                // StartPlay runs before the timer starts, so the first tick sees the video
                // playing.
                StartPlay();
                // フレーム表示処理
                _timerFaceTrack.Interval = _faceTrackInterval;
                // The timer interval comes from _faceTrackInterval, set just before Start.
                _timerFaceTrack.Start();
                _stopWatch.Reset();
                // The stopwatch is reset and then started together with the timer.
                _stopWatch.Start();

                //顔検出中ウィンドウ作成
                if (_faceDetectWindow != null)
                {
                    // An earlier detection window is closed and its reference dropped before a new
                    // one is made, so only one window is open at a time.
                    _faceDetectWindow.Close(false);
                    _faceDetectWindow = null;
                }
                _faceDetectWindow = new FaceDetectWindow();
                // The window gets MainFormEnableSet as its callback for finishing the run.
                _faceDetectWindow.MainFormEnableSet = new MainFormEnableSetDelegate(MainFormEnableSet);
                // The window is centred on its owner when it first appears.
                _faceDetectWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                _faceDetectWindow.Show();
                _faceDetectWindow.Topmost = true;
                // Setting Topmost to true and then back to false brings the window to the front
                // once without keeping it above other windows.
                _faceDetectWindow.Topmost = false;
            }
            else
            {
                // With a particular-person selection there is no timer or window; the result is
                // sent straight away.
                MainFormEnableSet(false);
            }


            // Reached on every path that returns true.
            Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Info, "StartFaceTrack() END");

            // true means tracking was started or, with a selection, already finished; a failure
            // inside MainFormEnableSet does not change this result.
            return true;
        }
        #endregion
    }
}
