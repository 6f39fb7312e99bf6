/*
 * Turns pan, tilt, zoom and iris requests for one display area of ImageAreaUC into either local
 * fisheye view changes or equipment commands. The pan-tilt entry points read the area's fisheye
 * receive and decode modes and pick one path from them: a dewarped wall view is steered through
 * Fish3DPTZ, tile crop modes move the crop window locally, panorama modes zoom electronically, and
 * other modes send Start, End, ScreenPt or PtPadEnd to the camera, but only while playback is
 * live. ControllerCameraPanTiltStart enables tmrFishEyePTZ and records the move in _moveWay and
 * _zoom. The start methods set _isFishEyeCropSavable when a crop changed, and the matching end
 * methods stop the timer and, if that flag is set, persist the crop through KeepFishEyeCropInfo.
 * The iris methods pass Open, Close, Reset and End straight to the camera's iris command.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin360UnWarpWpfControl;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Linq;
using System.Net.Security;
using System.Windows;
using System.Windows.Forms;
using static Lorvolin.Bus.Asx.FW.APLogLib.APLog;
using Color = System.Drawing.Color;
using Image = System.Drawing.Image;
using Size = System.Drawing.Size;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    public partial class ImageAreaUC : UserControl
    {
        #region Process control
        // 
        // Camera pan tilt execution
        // 
        #region OperatesCameraPanTilt
        // <summary>
        // Camera tift pan
        // </ summary>
        // <param name="areaNo"> Area No </ param>
        // <param name="coordinatesX"> X coordinate </ param>
        // <param name="coordinatesY"> Y coordinate </ param>
        public void OperatesCameraPanTilt(int areaNo, int coordinatesX, int coordinatesY)
        {
            // Maps a point on a 32 by 32 control grid, where 16 is the centre, to a fisheye view
            // move or a camera pan-tilt start. The matching end call is OperatesCameraPanTiltEnd
            // or OperatesCameraPanTiltPadEnd.
            APLog.Print("ImageAreaUC", POINT1, "OperatesCameraPanTilt() area=" + areaNo + ", x=" + coordinatesX + ", y=" + coordinatesY);
            // A cameraID of 0 skips everything, including the local fisheye handling below.
            if (_area[areaNo].imageInfo.cameraID != 0)
            {
                // The equipment command must be available (Normal status) before any path runs,
                // even the purely local fisheye paths.
                CommandInfo retCommand = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAPANTILT, null);
                if (retCommand.CommandStatus == CommandStatus.Normal)
                {
                    //Fish3DPTZを16×16のサイズ範囲で操作する
                    IVideoActiveX tagVideoActiveX = GetIVideoActiveXOfSpecifiedArea(areaNo);
                    // The 3D dewarp step runs in addition to the mode handling below, not instead
                    // of it.
                    if (tagVideoActiveX != null && tagVideoActiveX.Fish3DVisible == true)
                    {
                        if (tagVideoActiveX.DewarpImageType == IMAGE_TYPES.WALL)
                        {
                            // Zoom stays 0, so this call only pans and tilts.
                            int pan = 0;
                            int tilt = 0;
                            int zoom = 0;

                            //左側だった場合
                            if (coordinatesX <= 16)
                            {
                                // Left half: X 0 to 16 maps linearly from 64 down to 0 in steps of
                                // 4, so X 8 gives 64 - 32 = 32.
                                pan = 64;
                                pan -= (coordinatesX * 4);
                                // X 0 would give 64; it is held at 63, so inputs 0 to 32 keep pan
                                // within -63 to 63.
                                if (pan == 64)
                                {
                                    pan = 63;
                                }
                            }
                            //右側だった場合
                            else
                            {
                                // Right half: X 17 gives -4 and X 32 gives -64, which is held at
                                // -63 below.
                                pan = -((coordinatesX - 16) * 4);
                                if (pan == -64)
                                {
                                    pan = -63;
                                }
                            }

                            //上側だった場合
                            if (coordinatesY <= 16)
                            {
                                // Same mapping for the vertical axis: Y 0 gives 64 (held at 63), Y
                                // 16 gives 0, Y 32 gives -64 (held at -63).
                                tilt = 64;
                                tilt -= (coordinatesY * 4);
                                if (tilt == 64)
                                {
                                    tilt = 63;
                                }
                            }
                            //下側だった場合
                            else
                            {
                                tilt = -((coordinatesY - 16) * 4);
                                if (tilt == -64)
                                {
                                    tilt = -63;
                                }
                            }

                            // Both signs are reversed relative to the grid, so the top-left corner
                            // gives positive pan and tilt.
                            tagVideoActiveX.Fish3DPTZ(pan, tilt, zoom);
                        }
                    }

                    FishEyeReceiveModeType receiveMode;
                    FishEyeDecodeModeType decodeMode;
                    // The receive and decode modes choose which of the branches below handles the
                    // request.
                    GetFishEyeMode(areaNo, out receiveMode, out decodeMode);

                    // タイル1分割/タイル4分割（単一fieldの場合）
                    if (receiveMode == FishEyeReceiveModeType.FishEyeCrop1)
                    {
                        // Single tile or four-tile crop on a single field: the crop window is
                        // repositioned locally and nothing is sent to the camera.
                        if ((decodeMode == FishEyeDecodeModeType.FishEyeCrop1) || (decodeMode == FishEyeDecodeModeType.FishEyeCrop4))
                        {
                            IVideoActiveX ctrlVideoActiveX = GetIVideoActiveXOfSpecifiedArea(areaNo);
                            if (ctrlVideoActiveX == null)
                            {
                                return;
                            }
                            // The grid is treated as 32 units wide and high, and the position is
                            // measured from the far edge, so a larger X gives a smaller rate.
                            int pt_width = 32;
                            int pt_height = 32;

                            int pos_x = (pt_width - coordinatesX);
                            int pos_y = (pt_height - coordinatesY);

                            int adjust;
                            // The longer side of the view gets extra units in proportion to the
                            // aspect ratio, and the position is shifted by half of them. This
                            // keeps the grid centre at rate 0.5.
                            if (ctrlVideoActiveX.ViewWidth > ctrlVideoActiveX.ViewHeight)
                            {
                                // Example for a 1600 by 900 view: adjust = (int)(32 * 700 / 1600)
                                // = 14, pt_width becomes 46, and X 16 gives pos_x 16 + 7 = 23, so
                                // rate_x = 23 / 46 = 0.5. X 0 gives 39 / 46, about 0.85.
                                adjust = (int)((double)pt_width * (double)(ctrlVideoActiveX.ViewWidth - ctrlVideoActiveX.ViewHeight) / ctrlVideoActiveX.ViewWidth);
                                pt_width += adjust;
                                pos_x += (adjust / 2);
                            }
                            else
                            {
                                // When width and height are equal, adjust is 0 and both axes stay
                                // at 32 units.
                                adjust = (int)((double)pt_height * (double)(ctrlVideoActiveX.ViewHeight - ctrlVideoActiveX.ViewWidth) / ctrlVideoActiveX.ViewHeight);
                                pt_height += adjust;
                                pos_y += (adjust / 2);
                            }
                            double rate_x = (double)pos_x / (double)pt_width;
                            double rate_y = (double)pos_y / (double)pt_height;
                            // Smooth movement is switched off before the position is set, so the
                            // crop jumps straight to the new rate.
                            SetFishEyeSmoothMove(areaNo, false);
                            // If the crop position is not applied, the method returns without
                            // marking anything to save.
                            if (!SetFishEyeCropPosRate(areaNo, _fishEyeCropNumber, rate_x, rate_y))
                            {
                                return;
                            }
                            // Tells the later end call (ControllerCameraPanTiltEnd or
                            // OperatesCameraPanTiltPadEnd) to persist the new crop through
                            // KeepFishEyeCropInfo.
                            _isFishEyeCropSavable = true;
                            return;
                        }
                    }
                    // パノラマ画面/ダブルパノラマ画面/パノラマ4分割（単一fieldの場合）, タイル1分割/タイル4分割（単一fieldの場合）
                    if ((receiveMode == FishEyeReceiveModeType.FishEyeCrop1) || (receiveMode == FishEyeReceiveModeType.FishEyeCrop4) || (receiveMode == FishEyeReceiveModeType.Other))
                    {
                        // Waiting for release from API、またはJust in case、Playback control中はPT無効
                        if (_playState == PlayStateType.LIVE_ON_STATUS)
                        {
                            // The tile position is 0 except in four-way receive mode, where the
                            // selected crop number tells the camera which tile the coordinates
                            // belong to.
                            int tilePos = 0;
                            if (receiveMode == FishEyeReceiveModeType.FishEyeCrop4)
                            {
                                tilePos = _fishEyeCropNumber;
                            }
                            ((ICameraPanTilt)retCommand.Command).Start(_area[areaNo].imageInfo.cameraCH, coordinatesX, coordinatesY, tilePos);
                        }
                    }
                }
            }
        }

        /// <summary>Camera tilt pan</summary>
        /// <param name="areaNo">Area No</param>
        /// <param name="coordinatesX">X coordinate</param>
        /// <param name="coordinatesY">Y coordinate</param>
        /// <param name="zoom">Zoom direction</param>
        /// <param name="direct">Camera direction</param>
        public void ControllerCameraPanTiltStart(int areaNo, int coordinatesX, int coordinatesY, int zoom, string direct)
        {
            // Controller variant: the coordinates and zoom are passed through as a direction, not
            // as a grid point. The move is stopped by ControllerCameraPanTiltEnd.
            APLog.Print("ImageAreaUC", POINT1, "ControllerCameraPanTiltStart() area=" + areaNo + ", x=" + coordinatesX + ", y=" + coordinatesY + ", z=" + zoom + ", direct=" + direct);
            
            // 電子ズームMarker処理（近づく、遠ざかる、画面の消去）をControl
            MarkerOnStart(areaNo);

            // MarkerOnStart above runs even when no camera is bound; everything from here on needs
            // a non-zero cameraID.
            if (_area[areaNo].imageInfo.cameraID != 0)
            {
                // This path uses the direct-control command, whereas OperatesCameraPanTilt uses
                // the pan-tilt command.
                CommandInfo retCommand = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERADIRECTCTRL, null);
                if (retCommand.CommandStatus == CommandStatus.Normal)
                {
                    //Fish3DPTZを16×16のサイズ範囲で操作する
                    IVideoActiveX tagVideoActiveX = GetIVideoActiveXOfSpecifiedArea(areaNo);
                    if (tagVideoActiveX != null && tagVideoActiveX.Fish3DVisible == true)
                    {
                        if (tagVideoActiveX.DewarpImageType == IMAGE_TYPES.WALL)
                        {
                            // Unlike OperatesCameraPanTilt, the values reach Fish3DPTZ without the
                            // 16 by 16 mapping, and zoom is included.
                            tagVideoActiveX.Fish3DPTZ(coordinatesX, coordinatesY, zoom);
                        }
                    }

                    FishEyeReceiveModeType receiveMode;
                    FishEyeDecodeModeType decodeMode;
                    // The modes are checked in order: tile crop, then panorama, then camera
                    // control. The first two return, so the camera command is reached only for
                    // other mode combinations.
                    GetFishEyeMode(areaNo, out receiveMode, out decodeMode);
                    // タイル1分割/タイル4分割（単一fieldの場合）
                    if (receiveMode == FishEyeReceiveModeType.FishEyeCrop1)
                    {
                        if ((decodeMode == FishEyeDecodeModeType.FishEyeCrop1) || (decodeMode == FishEyeDecodeModeType.FishEyeCrop4))
                        {
                            // These flags show whether the pan-tilt step or the zoom step changed
                            // the crop; either one is enough to mark the crop as savable.
                            bool isUpdated = false;
                            bool isZoomUpdated = false;
                            SetFishEyeSmoothMove(areaNo, false);
                            // GetWayForCU950 turns the controller coordinates into a direction.
                            // For PanTiltType.Non no pan-tilt step is made, but zoom is still
                            // handled.
                            PanTiltType way = GetWayForCU950(coordinatesX, coordinatesY);
                            if (way != PanTiltType.Non)
                            {
                                double rate_x, rate_y, speed;
                                // The pan-tilt step is applied only if a target rate and speed can
                                // be worked out for this decode mode.
                                if (GetPosRateForFishEyeDecodeMode(areaNo, out rate_x, out rate_y, out speed, way, decodeMode))
                                {
                                    isUpdated = SetFishEyeCropPitchingPTZ(areaNo, _fishEyeCropNumber, rate_x, rate_y, speed);
                                }
                            }

                            // Ratio stays 0 when zoom is 0, and that 0 is what is stored in _zoom
                            // below.
                            double ratio = 0;
                            if (zoom != 0)
                            {
                                // Zoom steps 1 to 4 in either sign each read their own configured
                                // numerator; any other non-zero step leaves numerator at 0 and
                                // uses the fallback below.
                                int denominator = FishEyeCameraManager.Instance.GetAsInt("FishEyeZoomControl_Denominator");
                                int numerator = 0;
                                switch (zoom)
                                {
                                    case 1:
                                    case -1:
                                        numerator = FishEyeCameraManager.Instance.GetAsInt("FishEyeZoomControl_Numerator_Zoom1");
                                        break;
                                    case 2:
                                    case -2:
                                        numerator = FishEyeCameraManager.Instance.GetAsInt("FishEyeZoomControl_Numerator_Zoom2");
                                        break;
                                    case 3:
                                    case -3:
                                        numerator = FishEyeCameraManager.Instance.GetAsInt("FishEyeZoomControl_Numerator_Zoom3");
                                        break;
                                    case 4:
                                    case -4:
                                        numerator = FishEyeCameraManager.Instance.GetAsInt("FishEyeZoomControl_Numerator_Zoom4");
                                        break;
                                }

                                // With denominator 10 and a step-1 numerator of 12, zoom 1 gives
                                // 12 / 10 = 1.2 (in) and zoom -1 gives 10 / 12, about 0.83 (out),
                                // so the two signs are reciprocal.
                                if ((denominator > 0) && (numerator > 0))
                                {
                                    if (zoom > 0)
                                    {
                                        ratio = (double)numerator / (double)denominator; // IN側
                                    }
                                    else
                                    {
                                        ratio = (double)denominator / (double)numerator; // OUT側
                                    }
                                }
                                else
                                {
                                    // Fallback when either setting is missing or not positive: 10%
                                    // per step, so zoom 2 gives 1.2 and zoom -2 gives 0.8.
                                    ratio = 1 + (double)zoom / 10d;
                                }
                                // The rate is applied to the current crop number; a change feeds
                                // isZoomUpdated.
                                isZoomUpdated = SetFishEyeZoomRate(areaNo, _fishEyeCropNumber, ratio, true);
                            }
                            if (isUpdated || isZoomUpdated)
                            {
                                _isFishEyeCropSavable = true;
                            }
                            // The direction and ratio are kept in fields and tmrFishEyePTZ is
                            // enabled, so the move stays active after this call returns until
                            // ControllerCameraPanTiltEnd disables the timer.
                            _moveWay = way;
                            _zoom = ratio;
                            _fishEyePTZTimer = true;
                            tmrFishEyePTZ.Enabled = true;
                            
                            return;
                        }
                    }
                    // パノラマ画面/ダブルパノラマ画面（単一fieldの場合）
                    if (receiveMode == FishEyeReceiveModeType.FishEyeCrop1)
                    {
                        // Panorama or double panorama on a single field: only zoom is handled
                        // here, through electronic zoom, and pan and tilt are ignored.
                        if ((decodeMode == FishEyeDecodeModeType.FishEyeCropPanorama) || (decodeMode == FishEyeDecodeModeType.FishEyeCropDoublePanorama))
                        {
                            // Without a zoom step there is nothing to do, and the timer is left as
                            // it is.
                            if (zoom == 0)
                            {
                                return;
                            }

                            int denominator = FishEyeCameraManager.Instance.GetAsInt("FishEyeZoomControl_Denominator");
                            // Same numerator lookup as the tile path; a step outside 1 to 4 in
                            // either sign passes a numerator of 0 on to EleZoomMouseWheel.
                            int numerator = 0;
                            switch (zoom)
                            {
                                case 1:
                                case -1:
                                    numerator = FishEyeCameraManager.Instance.GetAsInt("FishEyeZoomControl_Numerator_Zoom1");
                                    break;
                                case 2:
                                case -2:
                                    numerator = FishEyeCameraManager.Instance.GetAsInt("FishEyeZoomControl_Numerator_Zoom2");
                                    break;
                                case 3:
                                case -3:
                                    numerator = FishEyeCameraManager.Instance.GetAsInt("FishEyeZoomControl_Numerator_Zoom3");
                                    break;
                                case 4:
                                case -4:
                                    numerator = FishEyeCameraManager.Instance.GetAsInt("FishEyeZoomControl_Numerator_Zoom4");
                                    break;
                            }

                            // The sign of zoom picks a wheel step of +1 or -1. In this path _zoom
                            // holds that sign, not a ratio as in the tile path.
                            if (zoom > 0)
                            {
                                EleZoomMouseWheel(areaNo, 0, 0, 1, numerator);
                                _zoom = 1;
                            }
                            else
                            {
                                EleZoomMouseWheel(areaNo, 0, 0, -1, numerator);
                                _zoom = -1;
                            }
                            // The numerator is stored as the zoom rate beside the enabled timer.
                            _zoomRate = numerator;

                            _fishEyePTZTimer = true;
                            tmrFishEyePTZ.Enabled = true;

                            return;
                        }
                    }

                    // パノラマ画面/ダブルパノラマ画面/パノラマ4分割（単一fieldの場合）, タイル1分割/タイル4分割（単一fieldの場合）, 4分割映像/フルスクリーン映像QMなど
                    if ((receiveMode == FishEyeReceiveModeType.FishEyeCrop1) || (receiveMode == FishEyeReceiveModeType.FishEyeCrop4) || (receiveMode == FishEyeReceiveModeType.Other))
                    {
                        // Waiting for release from API、またはJust in case、Playback control中はPT無効
                        if (_playState == PlayStateType.LIVE_ON_STATUS)
                        {
                            // The camera is driven only in live state and only for these receive
                            // modes; the tile position follows the same rule as in
                            // OperatesCameraPanTilt.
                            int tilePos = 0;
                            if (receiveMode == FishEyeReceiveModeType.FishEyeCrop4)
                            {
                                tilePos = _fishEyeCropNumber;
                            }
                            ((ICameraDirectCtrl)retCommand.Command).Start(_area[areaNo].imageInfo.cameraCH, coordinatesX, coordinatesY, zoom, direct, tilePos);
                        }
                    }
                }
            }
        }

        /// <summary>Camera tilt pan end process</summary>
        /// <param name="areaNo">Area No</param>
        public void ControllerCameraPanTiltEnd(int areaNo)
        {
            // Ends a controller move started by ControllerCameraPanTiltStart: first the dewarp
            // view, then the local fisheye timer, and last the camera itself.
            APLog.Print("ImageAreaUC", POINT1, "ControllerCameraPanTiltEnd() area=" + areaNo.ToString("d"));

            //Fish3DPTZ(0,0,0)を指示し、制御を止める
            IVideoActiveX tagVideoActiveX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            // Fish3DPTZ(0, 0, 0) stops the dewarped wall view; this happens before the mode
            // checks, whatever mode the area is in.
            if (tagVideoActiveX != null && tagVideoActiveX.Fish3DVisible == true)
            {
                if (tagVideoActiveX.DewarpImageType == IMAGE_TYPES.WALL)
                {
                    tagVideoActiveX.Fish3DPTZ(0, 0, 0);
                }
            }

            FishEyeReceiveModeType receiveMode;
            FishEyeDecodeModeType decodeMode;
            GetFishEyeMode(areaNo, out receiveMode, out decodeMode);
            if (receiveMode == FishEyeReceiveModeType.FishEyeCrop1)
            {
                // Tile crop path: stopping the timer ends the local move, and a crop marked
                // savable by a start call is kept once and the flag is cleared.
                if ((decodeMode == FishEyeDecodeModeType.FishEyeCrop1) || (decodeMode == FishEyeDecodeModeType.FishEyeCrop4))
                {
                    _fishEyePTZTimer = false;
                    tmrFishEyePTZ.Enabled = false;
                    if (_isFishEyeCropSavable)
                    {
                        KeepFishEyeCropInfo(areaNo, true);
                        _isFishEyeCropSavable = false;
                    }
                    return;
                }
            }
            if (receiveMode == FishEyeReceiveModeType.FishEyeCrop1)
            {
                // Panorama path: only the timer is stopped; nothing is saved here.
                if ((decodeMode == FishEyeDecodeModeType.FishEyeCropPanorama) || (decodeMode == FishEyeDecodeModeType.FishEyeCropDoublePanorama))
                {
                    _fishEyePTZTimer = false;
                    tmrFishEyePTZ.Enabled = false;
                    return;
                }
            }

            // Markers and the camera stop command are handled only while live; in playback the
            // method does nothing further.
            if (_playState == PlayStateType.LIVE_ON_STATUS)
            {
                MarkerOnEnd();

                if (_area[areaNo].imageInfo.cameraID != 0)
                {
                    // For these icon types the camera is told to stop only after confirming that
                    // its pan-tilt device is open.
                    string iconType = EquipmentManager.Instance.GetInfo(_area[areaNo].imageInfo.equipmentID, "IconType", null);
                    //Asr500カメラの場合、PAN/TILT機器を既にOpenしているかどうかを先にチェックしておかいと
                    if (iconType == "ASR500" || iconType == "VI")
                    {
                        bool tagVideoActiveXDetected = false;
                        bool checkOk = false;
                        // Searches the area panels for the one whose Tag equals areaNo, then looks
                        // inside it for the video control bound to the same equipment and camera.
                        foreach (Control control in Controls)
                        {
                            if (control.Name.Equals(CTRNAME_PANEL) && control.Tag.Equals(areaNo))
                            {
                                foreach (object spritelabel in control.Controls)
                                {
                                    //対象area配下VideoActiveX
                                    IVideoActiveX itagVideoActiveX = spritelabel as IVideoActiveX;
                                    // Only the first matching video control is used; both loops
                                    // are left once it is found.
                                    if (itagVideoActiveX != null && 
                                        itagVideoActiveX.EquipmentId == _area[areaNo].imageInfo.equipmentID &&
                                        itagVideoActiveX.CameraId == _area[areaNo].imageInfo.cameraID)
                                    {
                                        // With a hosted user control, the pan-tilt command's open
                                        // check decides; if that command is not available, checkOk
                                        // stays false.
                                        if (itagVideoActiveX.UserControl != null)
                                        {
                                            CommandInfo retPtCommand = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAPANTILT, null);
                                            if (retPtCommand.CommandStatus == CommandStatus.Normal)
                                            {
                                                checkOk = ((ICameraPanTilt)retPtCommand.Command).Asr500PanTiltOpenCheck();
                                            }
                                        }
                                        else
                                        {
                                            // A matching control without a user control counts as
                                            // ready.
                                            checkOk = true;
                                        }

                                        tagVideoActiveXDetected = true;
                                        break;
                                    }
                                }
                            }
                            if (tagVideoActiveXDetected) break;
                        }
                        // If no matching control was found, or the open check failed, no End is
                        // sent.
                        if (!checkOk)
                        {
                            return;
                        }
                    }


                    // Stopping uses the direct-control command, the same one
                    // ControllerCameraPanTiltStart used.
                    CommandInfo retCommand = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERADIRECTCTRL, null);
                    if (retCommand.CommandStatus == CommandStatus.Normal)
                    {
                        if ((receiveMode == FishEyeReceiveModeType.FishEyeCrop1) || (receiveMode == FishEyeReceiveModeType.FishEyeCrop4) || (receiveMode == FishEyeReceiveModeType.Other))
                        {
                            ((ICameraDirectCtrl)retCommand.Command).End(_area[areaNo].imageInfo.cameraCH);
                        }
                    }
                }
            }
        }

        // <summary>Camera tift pan end</summary>
        // <param name="areaNo"> Area No </ param>
        public void OperatesCameraPanTiltEnd(int areaNo)
        {
            // Ends a move started by OperatesCameraPanTilt; unlike ControllerCameraPanTiltEnd, it
            // neither saves the crop nor calls MarkerOnEnd.
            APLog.Print("ImageAreaUC", POINT1, "OperatesCameraPanTiltEnd() area=" + areaNo.ToString("d"));

            //Fish3DPTZ(0,0,0)を指示し、制御を止める
            IVideoActiveX tagVideoActiveX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            // The 3D dewarp move is stopped first, whatever the fisheye mode.
            if (tagVideoActiveX != null && tagVideoActiveX.Fish3DVisible == true)
            {
                if (tagVideoActiveX.DewarpImageType == IMAGE_TYPES.WALL)
                {
                    tagVideoActiveX.Fish3DPTZ(0, 0, 0);
                }
            }

            FishEyeReceiveModeType receiveMode;
            FishEyeDecodeModeType decodeMode;
            GetFishEyeMode(areaNo, out receiveMode, out decodeMode);
            if (receiveMode == FishEyeReceiveModeType.FishEyeCrop1)
            {
                // Tile crop path: the timer is stopped and the method returns, leaving
                // _isFishEyeCropSavable set for a later save.
                if ((decodeMode == FishEyeDecodeModeType.FishEyeCrop1) || (decodeMode == FishEyeDecodeModeType.FishEyeCrop4))
                {
                    _fishEyePTZTimer = false;
                    tmrFishEyePTZ.Enabled = false;
                    return;
                }
            }

            // Waiting for release from API、またはJust in case、Playback control中はPT無効
            if (_playState == PlayStateType.LIVE_ON_STATUS)
            {
                // Same ready check as in ControllerCameraPanTiltEnd: for ASR500 or VI icon types,
                // End is sent only when the matching video control passes the open check.
                if (_area[areaNo].imageInfo.cameraID != 0)
                {
                    string iconType = EquipmentManager.Instance.GetInfo(_area[areaNo].imageInfo.equipmentID, "IconType", null);
                    //Asr500カメラの場合、PAN/TILT機器を既にOpenしているかどうかを先にチェックしておかいと
                    if (iconType == "ASR500" || iconType == "VI")
                    {
                        bool tagVideoActiveXDetected = false;
                        bool checkOk = false;
                        foreach (Control control in Controls)
                        {
                            if (control.Name.Equals(CTRNAME_PANEL) && control.Tag.Equals(areaNo))
                            {
                                foreach (object spritelabel in control.Controls)
                                {
                                    //対象area配下VideoActiveX
                                    IVideoActiveX itagVideoActiveX = spritelabel as IVideoActiveX;
                                    if (itagVideoActiveX != null && 
                                        itagVideoActiveX.EquipmentId == _area[areaNo].imageInfo.equipmentID &&
                                        itagVideoActiveX.CameraId == _area[areaNo].imageInfo.cameraID)
                                    {
                                        if (itagVideoActiveX.UserControl != null)
                                        {
                                            CommandInfo retPtCommand = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAPANTILT, null);
                                            if (retPtCommand.CommandStatus == CommandStatus.Normal)
                                            {
                                                checkOk = ((ICameraPanTilt)retPtCommand.Command).Asr500PanTiltOpenCheck();
                                            }
                                        }
                                        else
                                        {
                                            checkOk = true;
                                        }

                                        tagVideoActiveXDetected = true;
                                        break;
                                    }
                                }
                            }
                            if (tagVideoActiveXDetected) break;
                        }
                        if (!checkOk)
                        {
                            return;
                        }
                    }


                    // This stop goes to the pan-tilt command, matching the Start sent by
                    // OperatesCameraPanTilt.
                    CommandInfo retCommand = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAPANTILT, null);
                    if (retCommand.CommandStatus == CommandStatus.Normal)
                    {
                        if ((receiveMode == FishEyeReceiveModeType.FishEyeCrop1) || (receiveMode == FishEyeReceiveModeType.FishEyeCrop4) || (receiveMode == FishEyeReceiveModeType.Other))
                        {
                            ((ICameraPanTilt)retCommand.Command).End(_area[areaNo].imageInfo.cameraCH);
                        }
                    }
                }
            }
        }

        // <summary>CameraPTZPadEnd</summary>
        // <param name = "areaNo"> Area No </ param>
        public void OperatesCameraPanTiltPadEnd(int areaNo)
        {
            // Ends a pad-driven move: it persists a savable crop in tile mode and otherwise sends
            // PtPadEnd to the camera.
            APLog.Print("ImageAreaUC", POINT1, "OperatesCameraPanTiltPadEnd() area=" + areaNo.ToString("d"));

            //Fish3DPTZ(0,0,0)を指示し、制御を止める
            IVideoActiveX tagVideoActiveX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (tagVideoActiveX != null && tagVideoActiveX.Fish3DVisible == true)
            {
                if (tagVideoActiveX.DewarpImageType == IMAGE_TYPES.WALL)
                {
                    tagVideoActiveX.Fish3DPTZ(0, 0, 0);
                }
            }

            FishEyeReceiveModeType receiveMode;
            FishEyeDecodeModeType decodeMode;
            GetFishEyeMode(areaNo, out receiveMode, out decodeMode);
            if (receiveMode == FishEyeReceiveModeType.FishEyeCrop1)
            {
                if ((decodeMode == FishEyeDecodeModeType.FishEyeCrop1) || (decodeMode == FishEyeDecodeModeType.FishEyeCrop4))
                {
                    // Unlike OperatesCameraPanTiltEnd, this path saves the crop, but it does not
                    // touch tmrFishEyePTZ.
                    if (_isFishEyeCropSavable)
                    {
                        KeepFishEyeCropInfo(areaNo, true);
                        _isFishEyeCropSavable = false;
                    }
                    return;
                }
            }

            // Waiting for release from API、またはJust in case、Playback control中はPT無効
            if (_playState == PlayStateType.LIVE_ON_STATUS)
            {
                if (_area[areaNo].imageInfo.cameraID != 0)
                {
                    //Asr500カメラの場合、PAN/TILT機器を既にOpenしているかどうかを先にチェックしておかいと
                    string iconType = EquipmentManager.Instance.GetInfo(_area[areaNo].imageInfo.equipmentID, "IconType", null);
                    // The same open check runs before the pad end command is sent.
                    if (iconType == "ASR500" || iconType == "VI")
                    {
                        bool tagVideoActiveXDetected = false;
                        bool checkOk = false;
                        foreach (Control control in Controls)
                        {
                            if (control.Name.Equals(CTRNAME_PANEL) && control.Tag.Equals(areaNo))
                            {
                                foreach (object spritelabel in control.Controls)
                                {
                                    //対象area配下VideoActiveX
                                    IVideoActiveX itagVideoActiveX = spritelabel as IVideoActiveX;
                                    if (itagVideoActiveX != null && 
                                        itagVideoActiveX.EquipmentId == _area[areaNo].imageInfo.equipmentID &&
                                        itagVideoActiveX.CameraId == _area[areaNo].imageInfo.cameraID)
                                    {
                                        if (itagVideoActiveX.UserControl != null)
                                        {
                                            CommandInfo retPtCommand = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAPANTILT, null);
                                            if (retPtCommand.CommandStatus == CommandStatus.Normal)
                                            {
                                                checkOk = ((ICameraPanTilt)retPtCommand.Command).Asr500PanTiltOpenCheck();
                                            }
                                        }
                                        else
                                        {
                                            checkOk = true;
                                        }

                                        tagVideoActiveXDetected = true;
                                        break;
                                    }
                                }
                            }
                            if (tagVideoActiveXDetected) break;
                        }
                        if (!checkOk)
                        {
                            return;
                        }
                    }


                    CommandInfo retCommand = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAPANTILT, null);
                    if (retCommand.CommandStatus == CommandStatus.Normal)
                    {
                        // PtPadEnd is used here in place of End.
                        if ((receiveMode == FishEyeReceiveModeType.FishEyeCrop1) || (receiveMode == FishEyeReceiveModeType.FishEyeCrop4) || (receiveMode == FishEyeReceiveModeType.Other))
                        {
                            ((ICameraPanTilt)retCommand.Command).PtPadEnd(_area[areaNo].imageInfo.cameraCH);
                        }
                    }
                }
            }
        }

        // <summary> Camera pan tilt - click</summary>
        // <param name = "areaNo"> Area No </ param>
        // <param name = "coordinatesX"> X coordinate </ param>
        // <param name = "coordinatesY"> Y coordinate </ param>
        public void OperatesCameraPanTiltScreen(int areaNo, int coordinatesX, int coordinatesY, int coordinatesX_org, int coordinatesY_org, int viewX, int viewY)
        {
            // Click variant: viewX and viewY place the fisheye view locally, while the other four
            // coordinates go to the camera through ScreenPt.
            APLog.Print("ImageAreaUC", POINT1, "OperatesCameraPanTiltScreen() area=" + areaNo.ToString("d"));
            if (_area[areaNo].imageInfo.cameraID != 0)
            {
                CommandInfo retCommand = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAPANTILT, null);
                if (retCommand.CommandStatus == CommandStatus.Normal)
                {   
                    FishEyeReceiveModeType receiveMode;
                    FishEyeDecodeModeType decodeMode;
                    GetFishEyeMode(areaNo, out receiveMode, out decodeMode);
                    // Holds whether smooth movement was switched on; a smooth move is not saved
                    // here.
                    bool smoothMove = false;

                    // タイル1分割/タイル4分割（単一fieldの場合）
                    if (receiveMode == FishEyeReceiveModeType.FishEyeCrop1)
                    {
                        if ((decodeMode == FishEyeDecodeModeType.FishEyeCrop1) || (decodeMode == FishEyeDecodeModeType.FishEyeCrop4))
                        {
                            // Unlike the drag paths, smooth movement is requested here.
                            smoothMove = SetFishEyeSmoothMove(areaNo, true);
                            // The crop is centred on the clicked view point and kept at once,
                            // unless a smooth move is running.
                            if (SetFishEyeCropPos(areaNo, _fishEyeCropNumber, viewX, viewY))
                            {
                                if (!smoothMove)
                                {
                                    KeepFishEyeCropInfo(areaNo, true);
                                }
                            }
                            return;
                        }
                    }
                    // Double panorama moves its start angle to the click. Because the camera
                    // branch below is an else-if, a double panorama click never reaches the
                    // camera, even when the angle is not set.
                    if ((receiveMode == FishEyeReceiveModeType.FishEyeCrop1) && (decodeMode == FishEyeDecodeModeType.FishEyeCropDoublePanorama))
                    {
                        smoothMove = SetFishEyeSmoothMove(areaNo, true);
                        if (SetFishEyeDoublePanoramaStartAngle(areaNo, viewX, viewY))
                        {
                            if (!smoothMove)
                            {
                                KeepFishEyeDoublePanoramaInfo(areaNo);
                                return;
                            }
                        }
                    }
                    // パノラマ画面/ダブルパノラマ画面/パノラマ4分割（単一fieldの場合）, タイル1分割/タイル4分割（単一fieldの場合）, 4分割映像/フルスクリーン映像QMなど
                    else if ((receiveMode == FishEyeReceiveModeType.FishEyeCrop1) || (receiveMode == FishEyeReceiveModeType.FishEyeCrop4) || (receiveMode == FishEyeReceiveModeType.Other))
                    {
                        // Waiting for release from API、またはJust in case、Playback control中はPT無効
                        if (_playState == PlayStateType.LIVE_ON_STATUS)
                        {
                            // In live state, four-way receive mode passes the selected crop number
                            // as the tile position, and any other mode passes 0.
                            int tilePos = 0;
                            if (receiveMode == FishEyeReceiveModeType.FishEyeCrop4)
                            {
                                tilePos = _fishEyeCropNumber;
                            }
                            ((ICameraPanTilt)retCommand.Command).ScreenPt(_area[areaNo].imageInfo.cameraCH, coordinatesX, coordinatesY, coordinatesX_org, coordinatesY_org, tilePos);
                        }
                    }
                }
            }
        }

        #endregion

        // 
        // Camera luminance adjustment execution
        // 
        #region OperatesCameraLuminosity
        // <summary> Camera luminance adjustment - closed</summary>
        // <param name = "areaNo"> Area No </ param>
        public void OperatesCameraLuminosityDown(int areaNo)
        {
            // Starts closing the iris on the area's camera; it is sent only when a camera is bound
            // and the iris command is available. OperatesCameraLuminosityEnd stops it.
            APLog.Print("ImageAreaUC", POINT1, "OperatesCameraLuminosityDown() area=" + areaNo.ToString("d"));
            if (_area[areaNo].imageInfo.cameraID != 0)
            {
                CommandInfo retCommand = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAIRIS, null);
                if (retCommand.CommandStatus == CommandStatus.Normal)
                {
                    ((ICameraIris)retCommand.Command).Close(_area[areaNo].imageInfo.cameraCH);
                }
            }
        }

        // <summary> Camera luminance adjustment - normal(自動)</summary>
        // <param name = "areaNo"> Area No </ param>
        public void OperatesCameraLuminosityNormal(int areaNo)
        {
            // Resets the iris on the area's camera, under the same camera and command checks as
            // the other iris calls.
            APLog.Print("ImageAreaUC", POINT1, "OperatesCameraLuminosityNormal() area=" + areaNo.ToString("d"));
            if (_area[areaNo].imageInfo.cameraID != 0)
            {
                CommandInfo retCommand = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAIRIS, null);
                if (retCommand.CommandStatus == CommandStatus.Normal)
                {
                    ((ICameraIris)retCommand.Command).Reset(_area[areaNo].imageInfo.cameraCH);
                }
            }
        }

        // <summary>Camera brightness adjustment - open</summary>
        // <param name = "areaNo"> Area No </ param>
        public void OperatesCameraLuminosityUp(int areaNo)
        {
            // Starts opening the iris on the area's camera; OperatesCameraLuminosityEnd stops it.
            APLog.Print("ImageAreaUC", POINT1, "OperatesCameraLuminosityUp() area=" + areaNo.ToString("d"));
            if (_area[areaNo].imageInfo.cameraID != 0)
            {
                CommandInfo retCommand = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAIRIS, null);
                if (retCommand.CommandStatus == CommandStatus.Normal)
                {
                    ((ICameraIris)retCommand.Command).Open(_area[areaNo].imageInfo.cameraCH);
                }
            }
        }

        // <summary>Camera brightness adjustment - mouse button up</summary>
        // <param name = "areaNo"> Area No </ param>
        public void OperatesCameraLuminosityEnd(int areaNo)
        {
            // Sends End to the iris command to finish an Open or Close started by the methods
            // above.
            APLog.Print("ImageAreaUC", POINT1, "OperatesCameraLuminosityEnd() area=" + areaNo.ToString("d"));
            if (_area[areaNo].imageInfo.cameraID != 0)
            {
                CommandInfo retCommand = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAIRIS, null);
                if (retCommand.CommandStatus == CommandStatus.Normal)
                {
                    ((ICameraIris)retCommand.Command).End(_area[areaNo].imageInfo.cameraCH);
                }
            }
        }
        #endregion
        #endregion
    }
}
