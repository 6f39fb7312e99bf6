/*
 * Starts camera video in the grid of display areas of this user control, either as live view or as
 * playback of recorded video. The multi-area starters first map the layout mode to the number of
 * cameras it must hold. They stop quietly when the supplied ImageInfo array has a different
 * length; otherwise they reload camera info, switch the layout and restart every area, while the
 * sequence speed-up path starts each area one by one at layout-specific area numbers. The shared
 * field _playState (Live, Play or PlaySD) gates the playback commands: StartPlay or one of the
 * Start...Play methods must move it off Live before BackPlay, FastPlay, Skip and the like do
 * anything. StopPlay returns it to Live and restarts the areas as live. Failed area starts are
 * reported to the main screen through the MainAPRemoteObject remote client, and only when that
 * client is registered.
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    public partial class ImageAreaUC : System.Windows.Forms.UserControl
    {
        /// <summary>複数エリアを開始する（ライブ）</summary>
        public void StartLiveIPMultitudeImage(AreaModeType areaModeIP, ImageInfo[] imageInfo, bool refreshFirst,
            bool notStartSST = false, List<int> errorCameraList = null)
        {
            // The log entries use the text StartLiveMultitudeImage rather than the method's own
            // name, so search the log for that text when tracing this call.
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "StartLiveMultitudeImage() Start");
            // 画面情報をクリアする
            ClearAllImageInfo();

            // カメラ情報をセットする
            SetIPCameraInfo(areaModeIP, imageInfo);

            // 再生状態を更新
            _playState = PlayStateType.Live;
            // Expected number of ImageInfo entries for the chosen layout. A mode not listed in the
            // switch leaves it at 0, so for such a mode only an empty imageInfo array passes the
            // check below.
            int cameraImageRenderCount = 0; // 取得すべきカメラの数

            // 各モードの判定
            switch (areaModeIP)
            {
                // Each case group maps every layout variant with the same cell count to that
                // count. For example, all seven Four* modes give 4, so a FourCMode call needs
                // exactly four ImageInfo entries.
                case AreaModeType.OneMode:
                    cameraImageRenderCount = 1;
                    break;
                case AreaModeType.TwoAMode:
                case AreaModeType.TwoBMode:
                    cameraImageRenderCount = 2;
                    break;
                case AreaModeType.FourAMode:
                case AreaModeType.FourBMode:
                case AreaModeType.FourCMode:
                case AreaModeType.FourDMode:
                case AreaModeType.FourMode:
                case AreaModeType.FourEMode:
                case AreaModeType.FourMMode:
                    cameraImageRenderCount = 4;
                    break;
                case AreaModeType.FiveAMode:
                case AreaModeType.FiveMode:
                    cameraImageRenderCount = 5;
                    break;
                case AreaModeType.SixAMode:
                case AreaModeType.SixBMode:
                case AreaModeType.SixCMode:
                case AreaModeType.SixMode:
                    cameraImageRenderCount = 6;
                    break;
                case AreaModeType.NineMode:
                case AreaModeType.NineEtcMode:
                    cameraImageRenderCount = 9;
                    break;
                case AreaModeType.TwelveAMode:
                case AreaModeType.TwelveBMode:
                    cameraImageRenderCount = 12;
                    break;
                case AreaModeType.SixteenMode:
                    cameraImageRenderCount = 16;
                    break;
                case AreaModeType.TwentyFiveMode:
                    cameraImageRenderCount = 25;
                    break;
                case AreaModeType.ThirtySixMode:
                    cameraImageRenderCount = 36;
                    break;
                case AreaModeType.FortyNineMode:
                    cameraImageRenderCount = 49;
                    break;
                case AreaModeType.SixtyFourMode:
                    cameraImageRenderCount = 64;
                    break;
                case AreaModeType.ThreeAMode:
                case AreaModeType.ThreeBMode:
                case AreaModeType.ThreeCMode:
                    cameraImageRenderCount = 3;
                    break;
                case AreaModeType.SevenMode:
                case AreaModeType.SevenAMode:
                    cameraImageRenderCount = 7;
                    break;
                case AreaModeType.TenMode:
                    // TenMode's expected count is the value of MIN_TIMER_INTERVAL, so imageInfo
                    // must hold exactly that many entries for this mode.
                    cameraImageRenderCount = MIN_TIMER_INTERVAL;
                    break;
                case AreaModeType.ThirteenMode:
                    cameraImageRenderCount = 13;
                    break;
            }

            // 画面数が合わない場合
            if (imageInfo.Length != cameraImageRenderCount)
            {
                // A length mismatch returns without the End log entry and without touching
                // _areaMode or the areas. The image info has already been cleared and replaced and
                // _playState already set to Live above, and those changes stay.
                return;
            }

            // モードを変更する
            _areaMode = areaModeIP;
            // ChangesAreaMode takes no arguments and is called only after _areaMode holds the new
            // mode; keep this order if these steps are moved.
            ChangesAreaMode();

            // 先に再描画する場合
            if (refreshFirst)
            {
                // With refreshFirst the control is made visible and repainted at once through
                // Control.Refresh, before the areas are restarted, so the new layout is drawn
                // before any stream starts.
                this.Visible = true;
                this.Refresh();
            }

            // 全エリアを再スタート
            RestartAllArea(notStartSST, errorCameraList);

            // エリアを再設定
            ReSizeArea();

            // This End entry is written only when the count check passed; an early return leaves
            // just the Start entry in the log.
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "StartLiveMultitudeImage() End");
        }

        /// <summary>
        /// Starts live video for a sequence step area by area, instead of going through
        /// ClearAllImageInfo, SetIPCameraInfo, ChangesAreaMode and RestartAllArea as
        /// StartLiveIPMultitudeImage does, and it changes neither _areaMode nor _playState. Each
        /// ImageInfo is handed to StartLiveForSequenceSpeedup with a target area number. The area
        /// numbers whose call returns something other than NetworkErrorStatus.Normal are gathered
        /// and sent to the main screen in one notice.
        /// </summary>
        public void StartLiveIPMultiForSequenceSpeedup(AreaModeType areaModeIP, ImageInfo[] imageInfo, List<int> errorCameraList = null)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "StartLiveMultiForSequenceSpeedup() Start");

            // 各モードの判定
            int cameraImageRenderCount = 0; // 取得すべきカメラの数

            // Same mode-to-count table as in the other multi-area starters; a mismatch with
            // imageInfo.Length returns before any area is touched and without the End log entry.
            switch (areaModeIP)
            {
                case AreaModeType.OneMode:
                    cameraImageRenderCount = 1;
                    break;
                case AreaModeType.TwoAMode:
                case AreaModeType.TwoBMode:
                    cameraImageRenderCount = 2;
                    break;
                case AreaModeType.FourAMode:
                case AreaModeType.FourBMode:
                case AreaModeType.FourCMode:
                case AreaModeType.FourDMode:
                case AreaModeType.FourMode:
                case AreaModeType.FourEMode:
                case AreaModeType.FourMMode:
                    cameraImageRenderCount = 4;
                    break;
                case AreaModeType.FiveAMode:
                case AreaModeType.FiveMode:
                    cameraImageRenderCount = 5;
                    break;
                case AreaModeType.SixAMode:
                case AreaModeType.SixBMode:
                case AreaModeType.SixCMode:
                case AreaModeType.SixMode:
                    cameraImageRenderCount = 6;
                    break;
                case AreaModeType.NineMode:
                case AreaModeType.NineEtcMode:
                    cameraImageRenderCount = 9;
                    break;
                case AreaModeType.TwelveAMode:
                case AreaModeType.TwelveBMode:
                    cameraImageRenderCount = 12;
                    break;
                case AreaModeType.SixteenMode:
                    cameraImageRenderCount = 16;
                    break;
                case AreaModeType.TwentyFiveMode:
                    cameraImageRenderCount = 25;
                    break;
                case AreaModeType.ThirtySixMode:
                    cameraImageRenderCount = 36;
                    break;
                case AreaModeType.FortyNineMode:
                    cameraImageRenderCount = 49;
                    break;
                case AreaModeType.SixtyFourMode:
                    cameraImageRenderCount = 64;
                    break;
                case AreaModeType.ThreeAMode:
                case AreaModeType.ThreeBMode:
                case AreaModeType.ThreeCMode:
                    cameraImageRenderCount = 3;
                    break;
                case AreaModeType.SevenMode:
                case AreaModeType.SevenAMode:
                    cameraImageRenderCount = 7;
                    break;
                case AreaModeType.TenMode:
                    cameraImageRenderCount = MIN_TIMER_INTERVAL;
                    break;
                case AreaModeType.ThirteenMode:
                    cameraImageRenderCount = 13;
                    break;
            }

            // 画面数が合わない場合
            if (imageInfo.Length != cameraImageRenderCount)
            {
                // Nothing in this method has changed any state yet at this point, so an early
                // return leaves the areas as they were before the call.
                return;
            }

            // Running grid position, used only by the 25-, 36- and 49-area loops, which jump ahead
            // at the end of each row.
            int areaID = 0;
            // Holds area numbers, not imageInfo indexes, of each start that did not return Normal;
            // a non-empty list triggers the main-screen notice after the switch.
            List<int> errorAreaList = new List<int>();
            int setCameraCount = cameraImageRenderCount;

            // GetScreenCount adjusts the count for the mode before it is passed to GetAreaNo. In
            // the looped modes, element i of GetAreaNo's result is the area that imageInfo[i] is
            // started in.
            setCameraCount = GetScreenCount(setCameraCount, areaModeIP);
            var areaNochangeCamera = _screenComponent.GetAreaNo(setCameraCount);

            // 各映像情報の設定
            switch (areaModeIP)
            {
                case AreaModeType.OneMode:
                    // Area 0 is used directly here instead of a value from areaNochangeCamera, and
                    // a failure is recorded as area 0.
                    if (StartLiveForSequenceSpeedup(imageInfo[0], 0, errorCameraList) != (int)NetworkErrorStatus.Normal)
                    {
                        errorAreaList.Add(0);
                    }
                    break;
                case AreaModeType.FourAMode:
                case AreaModeType.FourBMode:
                case AreaModeType.FourCMode:
                case AreaModeType.FourDMode:
                case AreaModeType.FiveAMode:
                case AreaModeType.SixAMode:
                case AreaModeType.SixCMode:
                case AreaModeType.TwoAMode:
                case AreaModeType.TwoBMode:
                case AreaModeType.FourMode:
                case AreaModeType.FourEMode:
                case AreaModeType.FourMMode:
                case AreaModeType.FiveMode:
                case AreaModeType.SixMode:
                    // The loop length comes from areaNochangeCamera, not from
                    // cameraImageRenderCount, so the number of areas started follows what
                    // GetAreaNo returned; errorCameraList is passed on to each start call
                    // unchanged.
                    for (int i = 0; i < areaNochangeCamera.Length; i++)
                    {
                        if (StartLiveForSequenceSpeedup(imageInfo[i], areaNochangeCamera[i], errorCameraList) != (int)NetworkErrorStatus.Normal)
                        {
                            errorAreaList.Add(areaNochangeCamera[i]);
                        }
                    }
                    break;
                // SixBMode runs the same per-position loop as the group above, pairing
                // imageInfo[i] with areaNochangeCamera[i].
                case AreaModeType.SixBMode:
                    for (int i = 0; i < areaNochangeCamera.Length; i++)
                    {
                        if (StartLiveForSequenceSpeedup(imageInfo[i], areaNochangeCamera[i], errorCameraList) != (int)NetworkErrorStatus.Normal)
                        {
                            errorAreaList.Add(areaNochangeCamera[i]);
                        }
                    }
                    break;
                case AreaModeType.NineMode:
                case AreaModeType.NineEtcMode:
                    for (int i = 0; i < areaNochangeCamera.Length; i++)
                    {
                        if (StartLiveForSequenceSpeedup(imageInfo[i], areaNochangeCamera[i], errorCameraList) !=
                            (int)NetworkErrorStatus.Normal)
                        {
                            errorAreaList.Add(areaNochangeCamera[i]);
                        }
                    }
                    break;
                case AreaModeType.TwelveAMode:
                    // TwelveAMode places three cameras per row, in rows starting at areas 0, 8, 16
                    // and 24. So imageInfo[3] goes to area 8 and imageInfo[11] to area 26, and
                    // each failure is recorded under that area number.
                    if (StartLiveForSequenceSpeedup(imageInfo[0], 0, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(0); }
                    if (StartLiveForSequenceSpeedup(imageInfo[1], 1, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(1); }
                    if (StartLiveForSequenceSpeedup(imageInfo[2], 2, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(2); }

                    if (StartLiveForSequenceSpeedup(imageInfo[3], 8, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(8); }
                    if (StartLiveForSequenceSpeedup(imageInfo[4], 9, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(9); }
                    if (StartLiveForSequenceSpeedup(imageInfo[5], 10, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(10); }

                    if (StartLiveForSequenceSpeedup(imageInfo[6], 16, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(16); }
                    if (StartLiveForSequenceSpeedup(imageInfo[7], 17, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(17); }
                    if (StartLiveForSequenceSpeedup(imageInfo[8], 18, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(18); }

                    if (StartLiveForSequenceSpeedup(imageInfo[9], 24, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(24); }
                    if (StartLiveForSequenceSpeedup(imageInfo[10], 25, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(25); }
                    if (StartLiveForSequenceSpeedup(imageInfo[11], 26, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(26); }
                    break;
                case AreaModeType.TwelveBMode:
                    // TwelveBMode uses four cameras per row over three rows, at areas 0–3, 8–11
                    // and 16–19. So imageInfo[4] lands in area 8 and imageInfo[11] in area 19.
                    if (StartLiveForSequenceSpeedup(imageInfo[0], 0, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(0); }
                    if (StartLiveForSequenceSpeedup(imageInfo[1], 1, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(1); }
                    if (StartLiveForSequenceSpeedup(imageInfo[2], 2, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(2); }
                    if (StartLiveForSequenceSpeedup(imageInfo[3], 3, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(3); }

                    if (StartLiveForSequenceSpeedup(imageInfo[4], 8, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(8); }
                    if (StartLiveForSequenceSpeedup(imageInfo[5], 9, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(9); }
                    if (StartLiveForSequenceSpeedup(imageInfo[6], 10, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(10); }
                    if (StartLiveForSequenceSpeedup(imageInfo[7], 11, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(11); }

                    if (StartLiveForSequenceSpeedup(imageInfo[8], 16, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(16); }
                    if (StartLiveForSequenceSpeedup(imageInfo[9], 17, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(17); }
                    if (StartLiveForSequenceSpeedup(imageInfo[10], 18, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(18); }
                    if (StartLiveForSequenceSpeedup(imageInfo[11], 19, null) != (int)NetworkErrorStatus.Normal) { errorAreaList.Add(19); }
                    break;
                case AreaModeType.SixteenMode:
                    for (int i = 0; i < areaNochangeCamera.Length; i++)
                    {
                        if (StartLiveForSequenceSpeedup(imageInfo[i], areaNochangeCamera[i], errorCameraList) !=
                            (int)NetworkErrorStatus.Normal)
                        {
                            errorAreaList.Add(areaNochangeCamera[i]);
                        }
                    }
                    break;
                case AreaModeType.TwentyFiveMode:
                    // Five cameras per row, with row starts 8 apart. When areaID reaches 5, 13, 21
                    // or 29 it jumps by 3, so i = 0–4 use areas 0–4, i = 5 uses area 8, i = 10
                    // uses 16, and the last camera, i = 24, uses area 36.
                    for (int i = 0; i < cameraImageRenderCount; i++)
                    {
                        // The jump is tested before the start call, so a row-end value such as 5
                        // is never itself used as an area number.
                        switch (areaID)
                        {
                            case 5:
                            case 13:
                            case 21:
                            case 29:
                                areaID += 3;
                                break;
                        }
                        if (StartLiveForSequenceSpeedup(imageInfo[i], areaID, errorCameraList) !=
                            (int)NetworkErrorStatus.Normal)
                        {
                            errorAreaList.Add(areaID);
                        }
                        // Advanced after every camera, failed or not, so the next iteration tests
                        // the following area number against the row ends.
                        areaID++;
                    }
                    break;
                case AreaModeType.ThirtySixMode:
                    // Six per row: at 6, 14, 22, 30 and 38 areaID jumps by 2, giving areas 0–5,
                    // 8–13, 16–21, 24–29, 32–37 and 40–45 for the 36 cameras.
                    for (int i = 0; i < cameraImageRenderCount; i++)
                    {
                        switch (areaID)
                        {
                            case 6:
                            case 14:
                            case 22:
                            case 30:
                            case 38:
                                areaID += 2;
                                break;
                        }
                        if (StartLiveForSequenceSpeedup(imageInfo[i], areaID, errorCameraList) !=
                            (int)NetworkErrorStatus.Normal)
                        {
                            errorAreaList.Add(areaID);
                        }
                        areaID++;
                    }
                    break;
                case AreaModeType.FortyNineMode:
                    // Seven per row: at 7, 15, 23, 31, 39 and 47 areaID moves on by 1, giving rows
                    // 0–6, 8–14 and so on up to 48–54, so imageInfo[48] ends in area 54.
                    for (int i = 0; i < cameraImageRenderCount; i++)
                    {
                        switch (areaID)
                        {
                            case 7:
                            case 15:
                            case 23:
                            case 31:
                            case 39:
                            case 47:
                                areaID += 1;
                                break;
                        }
                        if (StartLiveForSequenceSpeedup(imageInfo[i], areaID, errorCameraList) !=
                            (int)NetworkErrorStatus.Normal)
                        {
                            errorAreaList.Add(areaID);
                        }
                        areaID += 1;
                    }
                    break;
                case AreaModeType.SixtyFourMode:
                    for (int i = 0; i < cameraImageRenderCount; i++)
                    {
                        // Each of the 64 cameras goes straight to the area with its own index i,
                        // with no skipping, so a failure for imageInfo[10] is recorded as area 10.
                        if (StartLiveForSequenceSpeedup(imageInfo[i], i, errorCameraList) !=
                            (int)NetworkErrorStatus.Normal)
                        {
                            errorAreaList.Add(i);
                        }
                    }
                    break;
                // The three-, seven-, ten- and thirteen-area modes start each position i in the
                // area number GetAreaNo gave for it, as the loop modes above do.
                case AreaModeType.ThreeAMode:
                    for (int i = 0; i < areaNochangeCamera.Length; i++)
                    {
                        StartLiveForSequenceSpeedup(imageInfo[i], areaNochangeCamera[i], errorCameraList);
                    }
                    break;
                case AreaModeType.ThreeBMode:
                    for (int i = 0; i < areaNochangeCamera.Length; i++)
                    {
                        StartLiveForSequenceSpeedup(imageInfo[i], areaNochangeCamera[i], errorCameraList);
                    }
                    break;
                case AreaModeType.ThreeCMode:
                    for (int i = 0; i < areaNochangeCamera.Length; i++)
                    {
                        StartLiveForSequenceSpeedup(imageInfo[i], areaNochangeCamera[i], errorCameraList);
                    }
                    break;
                case AreaModeType.SevenMode:
                case AreaModeType.SevenAMode:
                    for (int i = 0; i < areaNochangeCamera.Length; i++)
                    {
                        StartLiveForSequenceSpeedup(imageInfo[i], areaNochangeCamera[i], errorCameraList);
                    }
                    break;
                case AreaModeType.TenMode:
                    for (int i = 0; i < areaNochangeCamera.Length; i++)
                    {
                        StartLiveForSequenceSpeedup(imageInfo[i], areaNochangeCamera[i], errorCameraList);
                    }
                    break;
                case AreaModeType.ThirteenMode:
                    for (int i = 0; i < areaNochangeCamera.Length; i++)
                    {
                        StartLiveForSequenceSpeedup(imageInfo[i], areaNochangeCamera[i], errorCameraList);
                    }
                    break;
                default:
                    // Reached only by modes absent from the count switch, which expect 0 entries
                    // and so pass the length check only with an empty imageInfo. Nothing is
                    // started here and errorAreaList stays empty.
                    APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "StartLiveMultiForSequenceSpeedup() ERROR");
                    break;
            }

            // エラーリストが存在する場合
            if (errorAreaList.Count > 0)
            {
                // メイン画面にエラーエリア通知
                var returnInfo = new ReturnInfo(
                    11, 0, 0, (EquipmentModel)null, errorAreaList.ToArray());
                // The notice is sent only if the MainAPRemoteObject client is registered with
                // RemoteObjectManager. The list carries area numbers, so in TwentyFiveMode a
                // failure for imageInfo[5] is reported as area 8.
                if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
                {
                    MainAPRemoteObjectWrapper.NotifyMessageReturn((MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), returnInfo);
                }
            }

            // Logged whether or not a notice was sent; an early return on a count mismatch skips
            // it.
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "StartLiveMultiForSequenceSpeedup() End");
        }

        /// <summary>特定エリアを開始する（再生）</summary>
        public void StartPlaySingularImage(ImageInfo imageInfo, AsDateTime gotoTime, SdSearchStatus sdSearchStatus, int areaNo)
        {
            // Replaces the video in one area with playback, then restarts all areas at gotoTime.
            // The old area is deleted with status openOther when either same-equipment check is
            // true, and with Normal otherwise; both calls pass false as the third argument.
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "StartPlaySingularImage() Start area=" + areaNo.ToString("d"));

            // 画面情報を設定
            SetCameraInfo(imageInfo, areaNo);

            // エリアを削除
            if (CheckSameEquipmentInAreaNo(areaNo) || CheckSameEquipmentInEquipmentId(imageInfo.equipmentID, areaNo))
            {
                // 別の機器を割り当てる場合は、NotFind画と黒を表示させる
                DeleteImageArea(areaNo, NetworkErrorStatus.openOther, false);
            }
            else
            {
                // 同一機器の場合は、黒のみ表示させる
                DeleteImageArea(areaNo, NetworkErrorStatus.Normal, false);
            }

            // SD再生かどうかで再生状態を変える
            if (sdSearchStatus.Equals(SdSearchStatus.None))
            {
                // _playState belongs to the whole control, so the choice made here for this one
                // area also decides the state that later play commands check.
                _playState = PlayStateType.Play;
            }
            else
            {
                // Any SdSearchStatus other than None selects PlaySD.
                _playState = PlayStateType.PlaySD;
            }

            // エリアを作成する
            if (CreateArea(areaNo, imageInfo.streamType) != (int)NetworkErrorStatus.Normal)
            {
                // エラーエリアをメイン画面に通知
                var returnInfo = new ReturnInfo(
                    11, 0, 0, (EquipmentModel)null, new int[] { areaNo });
                // A failed CreateArea is reported for this one area number, but the method still
                // goes on to set the playback time, restart all areas and update the info bar.
                if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
                {
                    MainAPRemoteObjectWrapper.NotifyMessageReturn((MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), returnInfo);
                }
            }

            // Called after _playState holds its new value and before the areas are restarted or
            // commanded; the other play starters and StopPlay keep the same order.
            AxChangeASR500();

            // 再生時刻を更新する
            _playBackTime = gotoTime;

            // 全エリアを再スタートする
            RestartAllArea(false, null);

            // 情報バーを表示更新
            UpdatesInfoBar();

            // The area number is written with format "d" in both the Start and End entries, so the
            // two entries for one area can be matched in the log.
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "StartPlaySingularImage() End area=" + areaNo.ToString("d"));
        }

        /// <summary>特定エリアを開始する検索（再生）</summary>
        public void StartPlaySingularImageForSearch(ImageInfo imageInfo, AsDateTime gotoTime, SdSearchStatus sdSearchStatus,
            int areaNo, bool goToLast = false)
        {
            // Same steps as StartPlaySingularImage up to storing the playback time. The areas are
            // then restarted through RestartAllAreaForSearch with this camera's stream type and
            // the goToLast flag, and ReSizeArea runs afterwards to lay the areas out again.
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "StartPlaySingularImageForSearch() Start area=" + areaNo.ToString("d"));

            // 画面情報を設定
            SetCameraInfo(imageInfo, areaNo);

            // エリアを削除
            if (CheckSameEquipmentInAreaNo(areaNo) || CheckSameEquipmentInEquipmentId(imageInfo.equipmentID, areaNo))
            {
                // 別の機器を割り当てる場合は、NotFind画と黒を表示させる
                DeleteImageArea(areaNo, NetworkErrorStatus.openOther, false);
            }
            else
            {
                // 同一機器の場合は、黒のみ表示させる
                DeleteImageArea(areaNo, NetworkErrorStatus.Normal, false);
            }

            // SD再生かどうかで再生状態を変える
            if (sdSearchStatus.Equals(SdSearchStatus.None))
            {
                _playState = PlayStateType.Play;
            }
            else
            {
                _playState = PlayStateType.PlaySD;
            }

            // エリアを作成する
            if (CreateArea(areaNo, imageInfo.streamType) != (int)NetworkErrorStatus.Normal)
            {
                // エラーエリアをメイン画面に通知
                var returnInfo = new ReturnInfo(
                    11, 0, 0, (EquipmentModel)null, new int[] { areaNo });
                if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
                {
                    MainAPRemoteObjectWrapper.NotifyMessageReturn((MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), returnInfo);
                }
            }

            // As in StartPlaySingularImage, this runs after _playState is set and whether or not
            // CreateArea succeeded.
            AxChangeASR500();

            // 再生時刻を更新する
            _playBackTime = gotoTime;

            // 全エリアを再スタートする
            RestartAllAreaForSearch(imageInfo.streamType, goToLast);

            // 情報バーを表示更新
            UpdatesInfoBar();

            // エリアを再設定
            ReSizeArea();

            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "StartPlaySingularImageForSearch() End area=" + areaNo.ToString("d"));
        }

        /// <summary>複数エリアを開始する（再生）</summary>
        public void StartPlayIPMultitudeImage(AreaModeType areaModeIP, ImageInfo[] imageInfo, AsDateTime gotoTime, PlayMode playMode)
        {
            // Playback counterpart of StartLiveIPMultitudeImage: PlayMode.SDPlay gives PlaySD and
            // any other playMode gives Play. Unlike the live version, it has no refreshFirst step
            // and no ReSizeArea call, and it passes false and null to RestartAllArea.
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "StartPlayMultitudeImage() Start");
            // 画面情報をクリアする
            ClearAllImageInfo();

            // カメラ情報をセットする
            SetIPCameraInfo(areaModeIP, imageInfo);

            // SD再生かどうかで再生状態を変える
            if (PlayMode.SDPlay == playMode)
            {
                _playState = PlayStateType.PlaySD;
            }
            else
            {
                _playState = PlayStateType.Play;
            }

            // As in the live starter, camera info and _playState have already changed when a count
            // mismatch returns below.
            int cameraImageRenderCount = 0; // 取得すべきカメラの数

            // 現在のモードを元に、取得すべきカメラの配列数を設定
            switch (areaModeIP)
            {
                case AreaModeType.OneMode:
                    cameraImageRenderCount = 1;
                    break;
                case AreaModeType.TwoAMode:
                case AreaModeType.TwoBMode:
                    cameraImageRenderCount = 2;
                    break;
                case AreaModeType.FourAMode:
                case AreaModeType.FourBMode:
                case AreaModeType.FourCMode:
                case AreaModeType.FourDMode:
                case AreaModeType.FourMode:
                case AreaModeType.FourEMode:
                case AreaModeType.FourMMode:
                    cameraImageRenderCount = 4;
                    break;
                case AreaModeType.FiveAMode:
                case AreaModeType.FiveMode:
                    cameraImageRenderCount = 5;
                    break;
                case AreaModeType.SixAMode:
                case AreaModeType.SixBMode:
                case AreaModeType.SixCMode:
                case AreaModeType.SixMode:
                    cameraImageRenderCount = 6;
                    break;
                case AreaModeType.NineMode:
                case AreaModeType.NineEtcMode:
                    cameraImageRenderCount = 9;
                    break;
                case AreaModeType.TwelveAMode:
                case AreaModeType.TwelveBMode:
                    cameraImageRenderCount = 12;
                    break;
                case AreaModeType.SixteenMode:
                    cameraImageRenderCount = 16;
                    break;
                case AreaModeType.TwentyFiveMode:
                    cameraImageRenderCount = 25;
                    break;
                case AreaModeType.ThirtySixMode:
                    cameraImageRenderCount = 36;
                    break;
                case AreaModeType.FortyNineMode:
                    cameraImageRenderCount = 49;
                    break;
                case AreaModeType.SixtyFourMode:
                    cameraImageRenderCount = 64;
                    break;
                case AreaModeType.ThreeAMode:
                case AreaModeType.ThreeBMode:
                case AreaModeType.ThreeCMode:
                    cameraImageRenderCount = 3;
                    break;
                case AreaModeType.SevenMode:
                case AreaModeType.SevenAMode:
                    cameraImageRenderCount = 7;
                    break;
                case AreaModeType.TenMode:
                    cameraImageRenderCount = MIN_TIMER_INTERVAL;
                    break;
                case AreaModeType.ThirteenMode:
                    cameraImageRenderCount = 13;
                    break;
            }

            // 画面数が合わない場合
            if (imageInfo.Length != cameraImageRenderCount)
            {
                // Returning here keeps the previous _areaMode and _playBackTime, while camera info
                // and _playState already hold the new values.
                return;
            }

            // モードを変更する
            _areaMode = areaModeIP;
            // gotoTime is stored after the layout change and before RestartAllArea, the same order
            // the single-area play starters use.
            ChangesAreaMode();

            // 再生時刻を更新する
            _playBackTime = gotoTime;

            // 全エリアを再スタートする
            RestartAllArea(false, null);

            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "StartPlayMultitudeImage() End");
        }

        /// <summary>再生を開始する（再生状態：Play）</summary>
        public void StartPlay()
        {
            // Moves from live to playback. From Live, the live streams are stopped with openOther
            // and the state becomes Play; PlaySD is kept and Play stays Play. Then StartPlay is
            // sent to every area and the areas are laid out again.
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "StartPlay() Start");

            // ライブ映像なら全映像を止めておく
            if (PlayStateType.Live == _playState)
            {
                // The live streams must be stopped before _playState changes, because the Live
                // check would no longer match once the state is set below.
                StopAllImage(NetworkErrorStatus.openOther);
            }

            // SD再生以外なら、再生状態にする
            if (_playState != PlayStateType.PlaySD)
            {
                // PlaySD is left as it is, so resuming SD playback through StartPlay keeps the SD
                // state.
                _playState = PlayStateType.Play;
            }

            AxChangeASR500();

            // 全てのエリアを再生する。
            ExecutivePlayCommand(PlayCommand.StartPlay);

            // エリアを再設定
            ReSizeArea();

            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "StartPlay() End");
        }

        /// <summary>
        /// Same state handling and call order as StartPlay; only the command sent to the areas
        /// differs, PlayCommand.StartRecoveryPlay instead of PlayCommand.StartPlay.
        /// </summary>
        public void StartRecoveryPlay()
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "StartPlay() Start");

            // ライブ映像なら全映像を止めておく
            if (PlayStateType.Live == _playState)
            {
                StopAllImage(NetworkErrorStatus.openOther);
            }

            // SD再生以外なら、再生状態にする
            if (_playState != PlayStateType.PlaySD)
            {
                _playState = PlayStateType.Play;
            }

            AxChangeASR500();

            // 全てのエリアを再生する。
            ExecutivePlayCommand(PlayCommand.StartRecoveryPlay);

            // エリアを再設定
            ReSizeArea();

            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "StartPlay() End");
        }

        /// <summary>再生状態を中止する</summary>
        public void StopPlay()
        {
            // In Live state this only logs. Otherwise StopPlay is sent to every area while
            // _playState still says Play or PlaySD; then the state becomes Live and all areas are
            // restarted with false and null.
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "StopPlay() Start");

            // ライブ以外
            if (PlayStateType.Live != _playState)
            {
                // 全てのエリアの再生を停止する。
                ExecutivePlayCommand(PlayCommand.StopPlay);

                // Set between the stop command and the restart, so RestartAllArea is called with
                // the control already in Live state.
                _playState = PlayStateType.Live;

                AxChangeASR500();

                // 画面をライブ映像で再スタートエリアを作る
                RestartAllArea(false, null);
            }

            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "StopPlay() End");
        }

        /// <summary>逆再生を行う</summary>
        public void BackPlay()
        {
            // Reverse playback is ignored in Live state, so trick-play commands reach the areas
            // only during Play or PlaySD; the End entry is logged either way.
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "BackPlay() Start");

            // ライブ中は実行しない
            if (PlayStateType.Live != _playState)
            {
                // 全てのエリアを逆再生する。
                ExecutivePlayCommand(PlayCommand.BackPlay);
            }

            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "BackPlay() End");
        }

        /// <summary>倍速再生する。</summary>
        public void FastPlay()
        {
            // Same Live-state guard as BackPlay; only the command sent to all areas differs.
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "FastPlay() Start");

            // ライブ中は実行しない
            if (PlayStateType.Live != _playState)
            {
                // 全てのエリアを倍速再生する。
                ExecutivePlayCommand(PlayCommand.FastPlay);
            }

            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "FastPlay() End");
        }

        /// <summary>
        /// Reverse counterpart of FastPlay, with the same Live-state guard and logging.
        /// </summary>
        public void BackFastPlay()
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "BackFastPlay() Start");

            // ライブ中は実行しない
            if (PlayStateType.Live != _playState)
            {
                // 全てのエリアを倍速逆再生する。
                ExecutivePlayCommand(PlayCommand.BackFastPlay);
            }

            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "BackFastPlay() End");
        }

        /// <summary>スキップ再生を行う</summary>
        public void Skip()
        {
            // ライブ中は実行しない
            if (PlayStateType.Live != _playState)
            {
                // 全てのエリアをスキップする。
                ExecutivePlayCommand(PlayCommand.Skip);
            }

            // Skip and BackSkip log only on exit, so a skip refused in Live state still leaves an
            // End entry with no matching Start entry.
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "Skip() End");
        }

        /// <summary>逆スキップ再生を行う</summary>
        public void BackSkip()
        {
            // ライブ中は実行しない
            if (PlayStateType.Live != _playState)
            {
                // 全てのエリアを逆スキップする。
                ExecutivePlayCommand(PlayCommand.BackSkip);
            }

            // Like Skip, this writes only the End entry, whether or not the command was sent.
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "BackSkip() End");
        }
    }
}
