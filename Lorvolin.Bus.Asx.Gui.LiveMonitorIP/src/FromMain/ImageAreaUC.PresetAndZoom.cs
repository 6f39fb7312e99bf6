/*
 * Sends per-area camera control commands for the live monitor image area: preset recall, save,
 * delete and linkage, auxiliary outputs, electronic and drag zoom, auto back focus, active clear
 * sight, super dynamic, compensation and privacy mode. Most methods follow one pattern. They check
 * that the area has a nonzero camera ID, ask EquipmentManager for a named command on the area's
 * equipment, and only on Success cast the command object to its interface and call it with the
 * area's camera channel. When the area receives a fisheye stream that is cropped on the PC
 * (receive mode FishEye with decode mode FishEyeCrop1 or FishEyeCrop4), preset recall and drag
 * zoom move the crop window locally instead of driving the camera, and preset save reports
 * NotSupported. Camera-side preset recall, save and drag zoom are sent only while _playState is
 * Live.
 */
using System;
using System.Threading;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

using Lorvolin.Bus.Asx.FW;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using System.Drawing.Drawing2D;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.Account;

using Wv = System.Windows;
using WvMedia = System.Windows.Media;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    public partial class ImageAreaUC : UserControl
    {
        #region メンバ変数/定数


















        #endregion

        #region プロパティ

        #endregion

        #region カメラ制御

        /// <summary>
        /// プリセットを呼び出す
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="presetNo">プリセット番号</param>
        public void OperatesCameraPreset(int areaNo, int presetNo)
        {
            // areaNo is used as a direct index into _area here and in most methods below, so it
            // must be a valid area index before this is called.
            APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "OperatesCameraPreset() area=" + areaNo.ToString() + ", preset=" + presetNo.ToString());
            // An area whose camera ID is 0 is left alone: no command is looked up and nothing is
            // sent.
            if (_area[areaNo].imageInfo.cameraID == 0)
            {
                return;
            }

            // The command is looked up by name for the area's equipment. If the lookup does not
            // report Success, the method ends without any error reaching the caller.
            CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAPRESET, null);
            if (commandInfo.CommandStatus != CommandStatus.Success)
            {
                return;
            }

            FishEyeReceiveModeType receiveMode;
            FishEyeDecodeModeType decodeMode;
            // The two modes chosen here decide between moving a PC-side crop window and sending
            // the preset to the camera.
            GetFishEyeMode(areaNo, out receiveMode, out decodeMode);

            // This block covers every path of the PC-crop case and always returns, so the camera
            // preset command further down is never sent while a fisheye image is cropped on the
            // PC.
            if (receiveMode == FishEyeReceiveModeType.FishEye &&
                (FishEyeDecodeModeType.FishEyeCrop1 == decodeMode || FishEyeDecodeModeType.FishEyeCrop4 == decodeMode))
            {
                // 魚眼切り出し表示中はPC側で切り出し位置を変更する
                if (!SetFishEyeCropSize(areaNo, decodeMode))
                {
                    // If the crop size cannot be set for the current decode mode, no crop position
                    // is touched.
                    return;
                }

                bool result = false;
                // Smooth move is switched off with false before any crop position is written for
                // the preset.
                SetFishEyeSmoothMove(areaNo, false);

                // Preset 0 resets every crop window rather than one. Crop1 has one window and
                // Crop4 has four, and window n is given preset n. Each window first tries its
                // pitching preset and then falls back to its default position.
                if (presetNo == 0)
                {
                    if (FishEyeDecodeModeType.FishEyeCrop1 == decodeMode)
                    {
                        // For a single crop, preset 1 goes to window 1. If that fails, window 1 is
                        // sent to its default position.
                        result = SetFishEyeCropPitchingPreset(areaNo, 1, 1);
                        if (!result)
                        {
                            result = SetFishEyeCropPosDefault(areaNo, 1, 1);
                        }
                    }
                    else if (FishEyeDecodeModeType.FishEyeCrop4 == decodeMode)
                    {
                        // All four pitching presets are tried before any fallback, so one window
                        // failing does not stop the others from being set.
                        bool result1 = SetFishEyeCropPitchingPreset(areaNo, 1, 1);
                        bool result2 = SetFishEyeCropPitchingPreset(areaNo, 2, 2);
                        bool result3 = SetFishEyeCropPitchingPreset(areaNo, 3, 3);
                        bool result4 = SetFishEyeCropPitchingPreset(areaNo, 4, 4);
                        if (!result1)
                        {
                            result1 = SetFishEyeCropPosDefault(areaNo, 1, 1);
                        }
                        if (!result2)
                        {
                            result2 = SetFishEyeCropPosDefault(areaNo, 2, 2);
                        }
                        if (!result3)
                        {
                            result3 = SetFishEyeCropPosDefault(areaNo, 3, 3);
                        }
                        if (!result4)
                        {
                            result4 = SetFishEyeCropPosDefault(areaNo, 4, 4);
                        }
                        // Example: window 3 fails both its preset and its default. result stays
                        // false and the method returns before the decode mode is reapplied, even
                        // though windows 1, 2 and 4 have already moved.
                        if (result1 && result2 && result3 && result4)
                        {
                            result = true;
                        }
                    }
                }
                else
                {
                    // Any nonzero preset is applied only to the crop window currently selected in
                    // _fishEyeCropNumber, with that window's default position as the fallback.
                    result = SetFishEyeCropPitchingPreset(areaNo, presetNo, _fishEyeCropNumber);
                    if (!result)
                    {
                        result = SetFishEyeCropPosDefault(areaNo, presetNo, _fishEyeCropNumber);
                    }
                }

                // A crop window that could not be positioned by preset or default ends the call
                // before the decoder is set up again.
                if (!result)
                {
                    return;
                }

                // After the positions are written, an installation style is derived and passed
                // with the unchanged receive and decode modes to SetFishEyeDecodeMode, so the
                // decoder is applied again with the new crop.
                int installationStyle = SetFishEyeInstallationStyle2(areaNo, decodeMode);
                SetFishEyeDecodeMode(areaNo, receiveMode, decodeMode, installationStyle);
                // The call waits 500 ms on the calling thread before keeping the crop info, so the
                // whole preset recall takes at least half a second on this path.
                Thread.Sleep(500);
                // Keeping the crop info with true is the last step, and it is reached only when
                // every crop window was positioned.
                KeepFishEyeCropInfo(areaNo, true);
                return;
            }

            // Only Crop1, Crop4 and Other receive modes reach the camera. FishEye with any decode
            // mode other than Crop1 or Crop4 falls through here and nothing is sent.
            if (FishEyeReceiveModeType.FishEyeCrop1 == receiveMode || FishEyeReceiveModeType.FishEyeCrop4 == receiveMode || FishEyeReceiveModeType.Other == receiveMode)
            {
                // Outside Live play state no preset command is sent at all.
                if (_playState == PlayStateType.Live)
                {
                    // The crop number stays 0 except in Crop4 receive mode. In that mode the
                    // currently selected crop window number goes to the camera with the preset.
                    int cropNumber = 0;
                    if (FishEyeReceiveModeType.FishEyeCrop4 == receiveMode)
                    {
                        cropNumber = _fishEyeCropNumber;
                    }
                    ((ICameraPresetSet)commandInfo.Command).PresetSet(_area[areaNo].imageInfo.cameraCH, presetNo, cropNumber);
                }
            }
        }

        /// <summary>
        /// プリセットを登録する
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="presetNo">プリセット番号</param>
        /// <param name="presetName">プリセット名</param>
        /// <returns>登録結果</returns>
        public object OperatesCameraPresetSave(int areaNo, int presetNo, string presetName)
        {
            // Uses the same guards as preset recall. It returns null when the area has no camera
            // or the preset-entry command is unavailable.
            APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "OperatesCameraPresetSave() area=" + areaNo.ToString() + ", preset=" + presetNo.ToString());
            if (_area[areaNo].imageInfo.cameraID == 0)
            {
                return null;
            }

            // Saving looks up the preset-entry command name, which is separate from the recall
            // command used by OperatesCameraPreset.
            CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAPREENTRY, null);
            if (commandInfo.CommandStatus != CommandStatus.Success)
            {
                return null;
            }

            FishEyeReceiveModeType receiveMode;
            FishEyeDecodeModeType decodeMode;
            // The fisheye modes are read only after the command lookup succeeded, so an area
            // without the command returns null before any mode check.
            GetFishEyeMode(areaNo, out receiveMode, out decodeMode);

            if (receiveMode == FishEyeReceiveModeType.FishEye &&
                (FishEyeDecodeModeType.FishEyeCrop1 == decodeMode || FishEyeDecodeModeType.FishEyeCrop4 == decodeMode))
            {
                // A PC-side crop position cannot be saved as a camera preset. This path returns a
                // result object marked NotSupported, which differs from the null returned by the
                // other exits.
                return new PresetEntryInfoCommon() { Result = PresetEntryResult.NotSupported };
            }

            // Outside Live play state, or for a receive mode not listed below, the method returns
            // null and the preset name is not used.
            if (_playState == PlayStateType.Live)
            {
                int cropNumber = 0;
                // The crop number follows the same rule as recall: 0 unless the receive mode is
                // Crop4, where the selected crop window is passed.
                if (FishEyeReceiveModeType.FishEyeCrop4 == receiveMode)
                {
                    cropNumber = _fishEyeCropNumber;
                }
                // The command object is cast to the entry interface before the receive mode is
                // checked, so the cast happens even when no entry is then made.
                ICameraPresetEntry presetEntry = (ICameraPresetEntry)commandInfo.Command;
                if (FishEyeReceiveModeType.FishEyeCrop1 == receiveMode || FishEyeReceiveModeType.FishEyeCrop4 == receiveMode || FishEyeReceiveModeType.Other == receiveMode)
                {
                    // The entry result is cast to PresetEntryInfoCommon and handed back as object,
                    // so callers must cast it again to read Result.
                    return (PresetEntryInfoCommon)presetEntry.PresetEntry(_area[areaNo].imageInfo.cameraCH, presetNo, cropNumber, presetName);
                }
            }
            return null;
        }

        /// <summary>
        /// プリセットを削除する
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="presetNo">プリセット番号</param>
        public void DeleteCameraPreset(int areaNo, int presetNo)
        {
            // Deleting has no fisheye or play-state check. Whenever the camera ID is nonzero and
            // the delete command is found, the delete goes to the camera channel.
            APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "DeleteCameraPreset() area=" + areaNo.ToString() + ", preset=" + presetNo.ToString());
            if (_area[areaNo].imageInfo.cameraID != 0)
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "プリセット削除の対象カメラID：" + _area[areaNo].imageInfo.cameraID.ToString());
                CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAPREDELETE, null);
                if (commandInfo.CommandStatus == CommandStatus.Success)
                {
                    APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "プリセット削除コマンド情報取得OK（PresetDelete)");
                    ((ICameraPresetDelete)commandInfo.Command).PresetDelete(_area[areaNo].imageInfo.cameraCH, presetNo);
                }
            }
        }

        /// <summary>
        /// プリセット連動を実行する
        /// </summary>
        /// <param name="equipmentID">機器ID</param>
        /// <param name="ch">カメラチャンネル</param>
        /// <param name="presetNo">プリセット番号</param>
        public void OperatesPresetLinkage(int equipmentID, int ch, int presetNo)
        {
            // Linkage addresses a camera by equipment ID and channel instead of by area. It skips
            // the camera-ID, fisheye and play-state checks and always passes crop number 0.
            CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(equipmentID, COMMANDNAME_CAMERAPRESET, null);
            if (commandInfo.CommandStatus == CommandStatus.Success)
            {
                ((ICameraPresetSet)commandInfo.Command).PresetSet(ch, presetNo, 0);
            }
        }

        /// <summary>
        /// 補助出力を開く
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="auxNo">補助出力番号</param>
        public void OperatesCameraAuxOpen(int areaNo, int auxNo)
        {
            // Opening and closing share one auxiliary command. Open calls On and close calls Off
            // with the same channel and aux number.
            APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "OperatesCameraAuxOpen() area=" + areaNo.ToString() + ", aux=" + auxNo.ToString());
            if (_area[areaNo].imageInfo.cameraID != 0)
            {
                CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAAUX, null);
                if (commandInfo.CommandStatus == CommandStatus.Success)
                {
                    ((ICameraAux)commandInfo.Command).On(_area[areaNo].imageInfo.cameraCH, auxNo);
                }
            }
        }

        /// <summary>
        /// 補助出力を閉じる
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="auxNo">補助出力番号</param>
        public void OperatesCameraAuxClose(int areaNo, int auxNo)
        {
            // Counterpart of OperatesCameraAuxOpen; only the final call differs, Off instead of
            // On.
            APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "OperatesCameraAuxClose() area=" + areaNo.ToString() + ", aux=" + auxNo.ToString());
            if (_area[areaNo].imageInfo.cameraID != 0)
            {
                CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAAUX, null);
                if (commandInfo.CommandStatus == CommandStatus.Success)
                {
                    ((ICameraAux)commandInfo.Command).Off(_area[areaNo].imageInfo.cameraCH, auxNo);
                }
            }
        }

        /// <summary>
        /// 電子ズームを設定する
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="electronicZoomType">電子ズーム倍率</param>
        public void OperatesCameraElectronicZoom(int areaNo, ElectronicZoomType electronicZoomType)
        {
            // Electronic zoom acts on the area's video control rather than on a camera command,
            // and it does nothing if no video control is found for the area.
            APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "OperatesCameraElectronicZoom() area=" + areaNo.ToString("d", null));
            IVideoActiveX video = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (video == null)
            {
                return;
            }

            // A zoom type not listed in the cases leaves the video unchanged.
            switch (electronicZoomType)
            {
                case ElectronicZoomType.OneTimes:
                    // At 1x, dot-by-dot display replaces normal 1x when _dotBydot is 1 and the
                    // configured DotByDot_PanelNumber is at least _parentimageCount. Example: a
                    // setting of 4 with 4 panes takes this path, while 9 panes fall to the normal
                    // 1x path. Motion detection and face frames are left as they are here.
                    if (_dotBydot == 1 && ConstantManager.Instance.GetAsInt("DotByDot_PanelNumber") >= _parentimageCount)
                    {
                        video.DotByDot = 1;
                        // The type check is an exact match, so only a control whose runtime type
                        // is HDVideo itself gets the X1 value on this path.
                        if (video.GetType() == typeof(HDVideo))
                        {
                            video.ElectronicZoom = ElectronicZoomValue.X1;
                        }
                        if (video.Fish3DVisible)
                        {
                            video.ElectronicZoom = ElectronicZoomValue.X1;
                        }
                        break;
                    }
                    // Normal 1x turns motion detection back on only when drag zoom is enabled for
                    // the video.
                    video.ElectronicZoom = ElectronicZoomValue.X1;
                    if (video.DragZoomEnable)
                    {
                        video.VmdEnable = 1;
                    }
                    // Face frames return at 1x. When the face detect condition is not met, the
                    // frame properties are set on this video; otherwise the frames are drawn for
                    // the area.
                    if (!CheckFaceDetectCondition(video.EquipmentId))
                    {
                        SetFaceFrameProperty(video);
                    }
                    else
                    {
                        DrawFaceFrame();
                    }
                    break;
                // Each magnified level (2x, 4x, 8x) takes the same three steps: motion detection
                // off, face frame invalid and markers off. Only the zoom value differs between
                // them.
                case ElectronicZoomType.TwoTimes:
                    video.VmdEnable = 0;
                    video.ElectronicZoom = ElectronicZoomValue.X2;
                    video.FaceFrameValid = 0;
                    MarkerOff();
                    break;
                case ElectronicZoomType.FourTimes:
                    video.VmdEnable = 0;
                    video.ElectronicZoom = ElectronicZoomValue.X4;
                    video.FaceFrameValid = 0;
                    MarkerOff();
                    break;
                case ElectronicZoomType.EightTimes:
                    video.VmdEnable = 0;
                    video.ElectronicZoom = ElectronicZoomValue.X8;
                    video.FaceFrameValid = 0;
                    MarkerOff();
                    break;
            }
        }

        /// <summary>
        /// ドラッグ範囲にズームする（カメラ制御）
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="sx">開始X座標</param>
        /// <param name="sy">開始Y座標</param>
        /// <param name="ex">終了X座標</param>
        /// <param name="ey">終了Y座標</param>
        public void DragAndZoom(int areaNo, int sx, int sy, int ex, int ey)
        {
            // Unlike the preset methods there is no camera-ID check. The pan-tilt command must
            // still be available even on the PC-crop path, which never calls it.
            APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "DragAndZoom() area=" + areaNo.ToString());
            CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAPANTILT, null);
            if (commandInfo.CommandStatus != CommandStatus.Success)
            {
                return;
            }

            FishEyeReceiveModeType receiveMode;
            FishEyeDecodeModeType decodeMode;
            GetFishEyeMode(areaNo, out receiveMode, out decodeMode);

            if (receiveMode == FishEyeReceiveModeType.FishEye &&
                (FishEyeDecodeModeType.FishEyeCrop1 == decodeMode || FishEyeDecodeModeType.FishEyeCrop4 == decodeMode))
            {
                int posX, posY;
                double zoom;
                int imageWidth, imageHeight, otherValue1, otherValue2;
                // Reads the selected crop window's current centre, zoom and image size. The two
                // extra output values are not used here.
                if (!GetFishEyeCropPosCommon(areaNo, _fishEyeCropNumber, out posX, out posY, out zoom, out imageWidth, out imageHeight, out otherValue1, out otherValue2))
                {
                    return;
                }

                // 表示座標(640x480基準)を画像座標に変換する
                int baseWidth = 640;
                int baseHeight = 480;
                // The drag arrives in 640x480 display coordinates. Example: on a 1280x960 image, x
                // 320 becomes 320 * 1280 / 640 = 640. Integer multiplication runs before division.
                sx = sx * imageWidth / baseWidth;
                sy = sy * imageHeight / baseHeight;
                ex = ex * imageWidth / baseWidth;
                ey = ey * imageHeight / baseHeight;

                // The drag may run in any direction. Width and height are taken as absolute
                // values, and the centre is measured from the smaller coordinate on each axis.
                int dragWidth = Math.Abs(ex - sx);
                int dragHeight = Math.Abs(ey - sy);
                // Example: a drag from x 300 back to x 100 gives width 200 and centre 200 / 2 +
                // 100 = 200, the same as a drag from 100 to 300.
                int centerX = dragWidth / 2 + Math.Min(sx, ex);
                int centerY = dragHeight / 2 + Math.Min(sy, ey);
                // Only a drag that is zero on both axes is rejected. One zero side is still
                // handled, because the zoom scaling below divides by whichever side is longer.
                if (dragWidth == 0 && dragHeight == 0)
                {
                    return;
                }

                int viewWidth;
                int viewHeight;
                // Crop1 scales against the full image size, while Crop4 uses half the image on
                // each axis. Example: a 1280x960 image in Crop4 gives a 640x480 view.
                if (FishEyeDecodeModeType.FishEyeCrop1 == decodeMode)
                {
                    viewWidth = imageWidth;
                    viewHeight = imageHeight;
                }
                else
                {
                    viewWidth = imageWidth / 2;
                    viewHeight = imageHeight / 2;
                }

                // The zoom is scaled by the longer side of the drag, so the whole dragged box
                // stays inside the view. Example: current zoom 1.0, view 640 wide, drag 160 wide
                // and 100 high gives zoom 1.0 * 640 / 160 = 4.0. A zero-size drag has already
                // returned above.
                if (dragWidth > dragHeight)
                {
                    zoom *= (double)viewWidth / (double)dragWidth;
                }
                else
                {
                    zoom *= (double)viewHeight / (double)dragHeight;
                }

                // Smooth move is switched off before the new centre and zoom are written. If
                // writing fails, the crop info is not kept.
                SetFishEyeSmoothMove(areaNo, false);
                if (!SetFishEyeCropPosAndZoom(areaNo, _fishEyeCropNumber, centerX, centerY, zoom, false))
                {
                    return;
                }
                KeepFishEyeCropInfo(areaNo, true);
                return;
            }

            // The camera path receives the original display coordinates, because the conversion to
            // image coordinates happens only inside the crop branch above.
            if (FishEyeReceiveModeType.FishEyeCrop1 == receiveMode || FishEyeReceiveModeType.FishEyeCrop4 == receiveMode || FishEyeReceiveModeType.Other == receiveMode)
            {
                if (_playState == PlayStateType.Live)
                {
                    ((ICameraPanTilt)commandInfo.Command).DragAndZoom(_area[areaNo].imageInfo.cameraCH, sx, sy, ex, ey);
                }
            }
        }

        /// <summary>
        /// ドラッグ範囲に電子ズームする
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="sx">開始X座標</param>
        /// <param name="sy">開始Y座標</param>
        /// <param name="ex">終了X座標</param>
        /// <param name="ey">終了Y座標</param>
        public void FixedDragAndZoom(int areaNo, int sx, int sy, int ex, int ey)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "FixedDragAndZoom() area=" + areaNo.ToString());
            // The pan-tilt command only has to be available. Its object is not used, since this
            // zoom is done entirely by the video control.
            if (EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAPANTILT, null).CommandStatus != CommandStatus.Success)
            {
                return;
            }

            IVideoActiveX video = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (video == null)
            {
                return;
            }

            FishEyeReceiveModeType receiveMode;
            FishEyeDecodeModeType decodeMode;
            GetFishEyeMode(areaNo, out receiveMode, out decodeMode);
            // Smooth electronic zoom movement is enabled only for a fisheye stream in panorama or
            // double panorama decode mode, and disabled in every other case.
            if (receiveMode == FishEyeReceiveModeType.FishEye &&
                (FishEyeDecodeModeType.FishEyeCropPanorama == decodeMode || FishEyeDecodeModeType.FishEyeCropDoublePanorama == decodeMode))
            {
                SetEleZoomSmoothMove(areaNo, true);
            }
            else
            {
                SetEleZoomSmoothMove(areaNo, false);
            }

            int cuttingPosX, cuttingPosY, cuttingWidth, cuttingHeight;
            // The current cut window is in decoded-image coordinates. Its return code is only
            // logged and does not stop the zoom.
            int ret = video.GetViewPosition(out cuttingPosX, out cuttingPosY, out cuttingWidth, out cuttingHeight);
            APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "GetViewPosition() =" + ret.ToString() + ", cuttingPosX=" + cuttingPosX.ToString() + ", cuttingPosY=" + cuttingPosY.ToString() + ", cuttingWidth=" + cuttingWidth.ToString() + ", cuttingHeight=" + cuttingHeight.ToString());

            // 最大倍率時の切り出しサイズ
            int minWidth = video.ImageDecodeWidth / video.EleZoomMax;
            // This is the smallest cut the control allows. Example: a 1920x1080 decode with
            // EleZoomMax 8 gives 240x135.
            int minHeight = video.ImageDecodeHeight / video.EleZoomMax;

            // The selection's origin is the smaller corner, so drags in any direction give the
            // same box.
            int left = (sx > ex) ? ex : sx;
            int top = (sy > ey) ? ey : sy;
            int selectWidth = Math.Abs(ex - sx);
            int selectHeight = Math.Abs(ey - sy);
            int offsetX = 0;
            int offsetY = 0;
            int originalSize = 0;
            // These ratios are used to stretch the selection's shorter side so the box matches the
            // decoded image's aspect ratio.
            double widthRatio = (double)video.ImageDecodeWidth / (double)video.ImageDecodeHeight;
            double heightRatio = (double)video.ImageDecodeHeight / (double)video.ImageDecodeWidth;

            // 選択範囲を画像のアスペクト比に合わせる
            if (selectWidth < selectHeight)
            {
                // When the selection is taller than it is wide, the width is enlarged to the image
                // aspect and half the growth is shifted left. Example: on 1920x1080, a 100x200
                // selection becomes round(200 * 1.7778) = 356 wide, with offsetX (356 - 100) / 2 =
                // 128.
                originalSize = selectWidth;
                selectWidth = (int)Math.Round(selectHeight * widthRatio);
                offsetX = Math.Abs(selectWidth - originalSize) / 2;
            }
            else
            {
                // Otherwise the height is recomputed from the width. Example: on 1920x1080, a
                // 320x100 selection becomes round(320 * 0.5625) = 180 high, with offsetY (180 -
                // 100) / 2 = 40.
                originalSize = selectHeight;
                selectHeight = (int)Math.Round(selectWidth * heightRatio);
                offsetY = Math.Abs(selectHeight - originalSize) / 2;
            }

            // View pixels map into the current cut by the ratio cut size to view size, then the
            // cut origin is added. Example: view 640 wide, cut 960 wide at x 480, left 100 and
            // offset 0 give round(100 / 640 * 960) + 480 = 630.
            int nextX = (int)Math.Round((double)left / (double)video.ViewWidth * cuttingWidth) + cuttingPosX - (int)Math.Round((double)offsetX / (double)video.ViewWidth * cuttingWidth);
            int nextY = (int)Math.Round((double)top / (double)video.ViewHeight * cuttingHeight) + cuttingPosY - (int)Math.Round((double)offsetY / (double)video.ViewHeight * cuttingHeight);
            // The width and height are scaled by the same view-to-cut ratio, with no origin added.
            int nextWidth = (int)Math.Round((double)selectWidth / (double)video.ViewWidth * cuttingWidth);
            int nextHeight = (int)Math.Round((double)selectHeight / (double)video.ViewHeight * cuttingHeight);

            // The dragged box is applied only when it is larger than the maximum-zoom cut on both
            // axes. Otherwise the view is clamped to that smallest size or recentred.
            if (minWidth < nextWidth && minHeight < nextHeight)
            {
                ret = video.SetEleZoomView(nextX, nextY, nextWidth, nextHeight);
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "SetEleZoomView() =" + ret.ToString() + ", nextX=" + nextX.ToString() + ", nextY=" + nextY.ToString() + ", nextWidth=" + nextWidth.ToString() + ", nextHeight=" + nextHeight.ToString());
                // The view is read again after setting, so the face-frame decision uses the cut
                // the control actually applied.
                ret = video.GetViewPosition(out cuttingPosX, out cuttingPosY, out cuttingWidth, out cuttingHeight);
                // A cut equal to the full decoded size means the view is back at 1x, so face
                // frames are restored with the same rule as OperatesCameraElectronicZoom.
                if (cuttingWidth == video.ImageDecodeWidth && cuttingHeight == video.ImageDecodeHeight)
                {
                    // 等倍表示に戻った場合は顔枠を表示する
                    if (!CheckFaceDetectCondition(video.EquipmentId))
                    {
                        SetFaceFrameProperty(video);
                    }
                    else
                    {
                        DrawFaceFrame();
                    }
                }
                else
                {
                    // Face frames are deleted only when the FaceMatching option is licensed,
                    // faceOperation is permitted and _LiveMonitorIdx is 10. The video's face frame
                    // is marked invalid in every zoomed case.
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.FaceMatching) && PermissionController.Instance.QueryCommandCategory("faceOperation") && _LiveMonitorIdx == 10)
                    {
                        DeleteFaceFrame();
                    }
                    video.FaceFrameValid = 0;
                }
            }
            else
            {
                ret = video.GetViewPosition(out cuttingPosX, out cuttingPosY, out cuttingWidth, out cuttingHeight);
                // A view already at the smallest cut cannot zoom further, so the drag start point
                // in view coordinates is used to recentre instead.
                if (cuttingWidth == minWidth && cuttingHeight == minHeight)
                {
                    EleZoomClickCentering(sx, sy);
                }
                else
                {
                    // A box smaller than the limit is snapped to the smallest cut at the computed
                    // origin, whatever its computed size was.
                    ret = video.SetEleZoomView(nextX, nextY, minWidth, minHeight);
                    APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "SetEleZoomView() =" + ret.ToString() + ", nextX=" + nextX.ToString() + ", nextY=" + nextY.ToString() + ", nextWidth=" + nextWidth.ToString() + ", nextHeight=" + nextHeight.ToString());
                }
            }
        }

        /// <summary>
        /// 自動バックフォーカスを実行する
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        public void OperatesCameraAutoBackFocus(int areaNo)
        {
            // Auto back focus follows the common pattern and needs only the area's camera channel.
            APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "OperatesCameraAutoBackFocus() area=" + areaNo.ToString("d", null));
            if (_area[areaNo].imageInfo.cameraID != 0)
            {
                CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAAUTOBACKFOCUS, null);
                if (commandInfo.CommandStatus == CommandStatus.Success)
                {
                    ((ICameraAutoBackFocus)commandInfo.Command).CameraAutoBackFocus(_area[areaNo].imageInfo.cameraCH);
                }
            }
        }

        /// <summary>
        /// アクティブメモリ/アクティブクリアサイトを実行する
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        public void OperatesCameraActiveClearSight(int areaNo)
        {
            // Active clear sight follows the same guard and command pattern as auto back focus.
            APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "OperatesCameraActiveClearSight() area=" + areaNo.ToString("d", null));
            if (_area[areaNo].imageInfo.cameraID != 0)
            {
                CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAACTIVECLEARSIGHT, null);
                if (commandInfo.CommandStatus == CommandStatus.Success)
                {
                    ((ICameraActiveClearSight)commandInfo.Command).CameraActiveClearSight(_area[areaNo].imageInfo.cameraCH);
                }
            }
        }

        /// <summary>
        /// スーパーダイナミックをONにする
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        public void OperatesCameraSuperDynamicON(int areaNo)
        {
            // Super dynamic on and off share one command. The second argument is 1 here for ON.
            APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "OperatesCameraSuperDynamicON() area=" + areaNo.ToString("d", null));
            if (_area[areaNo].imageInfo.cameraID != 0)
            {
                CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERASUPERDYNAMIC, null);
                if (commandInfo.CommandStatus == CommandStatus.Success)
                {
                    ((ICameraSuperDynamic)commandInfo.Command).CameraSuperDynamic(_area[areaNo].imageInfo.cameraCH, 1);
                }
            }
        }

        /// <summary>
        /// スーパーダイナミックをOFFにする
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        public void OperatesCameraSuperDynamicOFF(int areaNo)
        {
            // Same command as ON, with 0 as the second argument.
            APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "OperatesCameraSuperDynamicOFF() area=" + areaNo.ToString("d", null));
            if (_area[areaNo].imageInfo.cameraID != 0)
            {
                CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERASUPERDYNAMIC, null);
                if (commandInfo.CommandStatus == CommandStatus.Success)
                {
                    ((ICameraSuperDynamic)commandInfo.Command).CameraSuperDynamic(_area[areaNo].imageInfo.cameraCH, 0);
                }
            }
        }

        /// <summary>
        /// 色差補償/赤外補正をONにする
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="compensationValue">補正値</param>
        public void OperatesCameraCompensationOn(int areaNo, string compensationValue)
        {
            // The compensation command takes a mode of 1 for on, 0 for off and -1 to set only the
            // value. The value string is passed unchanged in all three cases.
            APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "OperatesCameraCompensationOn() area=" + areaNo.ToString("d", null));
            if (_area[areaNo].imageInfo.cameraID != 0)
            {
                CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERACOMPENSATION, null);
                if (commandInfo.CommandStatus == CommandStatus.Success)
                {
                    ((ICameraCompensation)commandInfo.Command).CameraCompensation(_area[areaNo].imageInfo.cameraCH, 1, compensationValue);
                }
            }
        }

        /// <summary>
        /// 色差補償/赤外補正をOFFにする
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="compensationValue">補正値</param>
        public void OperatesCameraCompensationOff(int areaNo, string compensationValue)
        {
            // Off variant, which passes mode 0 with the same value string.
            APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "OperatesCameraCompensationOff() area=" + areaNo.ToString("d", null));
            if (_area[areaNo].imageInfo.cameraID != 0)
            {
                CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERACOMPENSATION, null);
                if (commandInfo.CommandStatus == CommandStatus.Success)
                {
                    ((ICameraCompensation)commandInfo.Command).CameraCompensation(_area[areaNo].imageInfo.cameraCH, 0, compensationValue);
                }
            }
        }

        /// <summary>
        /// 色差補償/赤外補正の補正値を設定する
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="compensationValue">補正値</param>
        public void OperatesCameraSetCompensationValue(int areaNo, string compensationValue)
        {
            // A mode of -1 sets only the compensation value, without the on or off state that the
            // 1 and 0 variants send.
            APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "OperatesCameraSetCompensationValue() area=" + areaNo.ToString("d", null));
            if (_area[areaNo].imageInfo.cameraID != 0)
            {
                CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERACOMPENSATION, null);
                if (commandInfo.CommandStatus == CommandStatus.Success)
                {
                    ((ICameraCompensation)commandInfo.Command).CameraCompensation(_area[areaNo].imageInfo.cameraCH, -1, compensationValue);
                }
            }
        }

        /// <summary>
        /// プライバシーマスクをONにする
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        public void OperatesCameraPrivacyModeOn(int areaNo)
        {
            // Privacy mode is switched on by passing the string "on" to the camera channel through
            // the privacy mode command.
            APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "OperatesCameraPrivacyModeOn() area=" + areaNo.ToString("d", null));
            if (_area[areaNo].imageInfo.cameraID != 0)
            {
                CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAPRIVACYMODE, null);
                if (commandInfo.CommandStatus == CommandStatus.Success)
                {
                    ((ICameraPrivacyMode)commandInfo.Command).CameraPrivacyMode(_area[areaNo].imageInfo.cameraCH, "on");
                }
            }
        }

        #endregion
    }
}
