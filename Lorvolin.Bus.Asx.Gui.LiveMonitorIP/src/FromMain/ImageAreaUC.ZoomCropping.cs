/*
 * Drives camera zoom, view position and cropping (area split) for the video areas of this user
 * control, finding each area's video control through GetIVideoActiveXOfSpecifiedArea. Zoom out,
 * zoom in and reset share one dispatch. A 3D fish-eye view gets a local PTZ call. GetFishEyeMode
 * then picks software crop zoom (SetFishEyeZoomRate plus the tmrFishEyePTZ timer), electronic zoom
 * for panoramas, or a Wide, Tele or Reset command to the camera while playing. Zoom start and stop
 * share _zoom, _zoomRate, _moveWay and _fishEyePTZTimer; here only OperatesCameraZoomEnd stops
 * that timer. Cropping methods switch CroppingComponent's shared mode, resize the area and report
 * eligibility to the main application.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;
using Lorvolin.Bus.Asx.Logic;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.FW.Commands;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using static Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    public partial class ImageAreaUC : UserControl
    {
        #region カメラウィンドウ単位の処理


        /// <summary>
        /// カメラズーム
        /// ズームアウト実行
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="isMouseWheel">マウスホイールからの要求の場合はtrue</param>
        public void OperatesCameraZoomMinus(int areaNo, Boolean isMouseWheel = false)
        {
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug, "OperatesCameraZoomMinus() area=" + areaNo.ToString("d"));

            // An area whose cameraID is 0 is ignored entirely. areaNo must be a valid index into
            // _area, or this lookup throws before anything else runs.
            if (_area[areaNo].imageInfo.cameraID != 0)
            {
                // The zoom command is queried from the area's equipment on every call. Any status
                // other than OK drops the request silently, including the local 3D fish-eye step
                // below.
                CommandInfo _camera_zoom = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, ImageAreaUC.COMMANDNAME_CAMERAZOOM);

                if (_camera_zoom.CommandStatus == CommandStatus.OK)
                {
                    // The local 3D fish-eye step runs only for button requests; wheel requests
                    // skip it. A step of -4 zooms out here, +4 in OperatesCameraZoomPlus and 0 in
                    // OperatesCameraZoomEnd. The call does not return, so the fish-eye mode
                    // dispatch below still runs afterwards.
                    if (isMouseWheel == false)
                    {
                        IVideoActiveX ctrlMedia = this.GetIVideoActiveXOfSpecifiedArea(areaNo);
                        if (ctrlMedia != null)
                        {
                            if (ctrlMedia.Fish3DVisible)
                            { //360度表示
                                if (ctrlMedia.DewarpImageType == Lorvolin360UnWarpWpfControl.IMAGE_TYPES.IMAGE_TYPES_FISH_EYE)
                                { //魚眼（UV変換表内3D魚眼）
                                    ctrlMedia.Fish3DPTZ(0, 0, -4);
                                }
                            }
                        }
                    }

                    // Both modes start at their enum zero value and are filled by GetFishEyeMode:
                    // the receive mode for what is being received, the decode mode for the display
                    // requested. The blocks below are tested in order, and the first two return
                    // when they match.
                    ImageAreaUC.FishEyeReceiveModeType fishEyereceiveMode = 0;
                    ImageAreaUC.FishEyeDecodeModeType fishEyeDecodeMode = 0;
                    this.GetFishEyeMode(areaNo, out fishEyereceiveMode, out fishEyeDecodeMode);

                    if (ImageAreaUC.FishEyeReceiveModeType.Other == fishEyereceiveMode)
                    { // 魚眼以外の場合
                        if ((ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop1 == fishEyeDecodeMode) ||
                            (ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop4 == fishEyeDecodeMode))
                        { // 魚眼モードが1原画切り出し又は、4分割表示を受信要求した場合
                            // Smooth movement is switched off before the rate changes. The step
                            // factor 1/1.1 (about 0.909) is the reciprocal of the 1.1 used when
                            // zooming in.
                            SetFishEyeSmoothMove(areaNo, false);

                            if (SetFishEyeZoomRate(
                                areaNo,
                                _fishEyeCropNumber,
                                1 / 1.1,
                                true))
                            {
                                // The crop state is kept only when SetFishEyeZoomRate reports
                                // success; on failure the fields and timer below are still set.
                                KeepFishEyeCropInfo(areaNo, true);
                            }

                            // These fields outlive the call: _moveWay becomes PanTiltType.Non and
                            // _zoom keeps the step factor, with the flag and tmrFishEyePTZ timer
                            // left running until OperatesCameraZoomEnd turns them off.
                            _moveWay = ImageAreaUC.PanTiltType.Non;
                            _zoom = 1 / 1.1;
                            _fishEyePTZTimer = true;
                            tmrFishEyePTZ.Enabled = true;
                            return;
                        }
                    }
                    // Same receive-mode test as above; it is reached only when the decode mode is
                    // not one of the crop modes.
                    if (ImageAreaUC.FishEyeReceiveModeType.Other == fishEyereceiveMode)
                    { // 魚眼以外の場合
                        if ((ImageAreaUC.FishEyeDecodeModeType.FishEyeCropPanorama == fishEyeDecodeMode) ||
                            (ImageAreaUC.FishEyeDecodeModeType.FishEyeCropDoublePanorama == fishEyeDecodeMode))
                        { // 魚眼モードがパノラマ又は、ダブルパノラマ展開で受信要求した場合
                            // Panoramas are zoomed electronically. delta -1 widens the view to
                            // 110% of its width at the default rate, so 1000 px becomes 1100 px.
                            // Here _zoom holds a direction sign (-1), not a factor, with _zoomRate
                            // 110 alongside it.
                            EleZoomMouseWheel(areaNo, 0, 0, -1);

                            _zoom = -1;
                            _zoomRate = 110;
                            _fishEyePTZTimer = true;
                            tmrFishEyePTZ.Enabled = true;

                            return;
                        }
                    }

                    // Reached only when no earlier block matched: a camera-side crop (Crop1 or
                    // Crop4), or a non-fish-eye stream whose decode mode is neither crop nor
                    // panorama. Any other receive mode sends nothing.
                    if ((ImageAreaUC.FishEyeReceiveModeType.FishEyeCrop1 == fishEyereceiveMode) ||
                        (ImageAreaUC.FishEyeReceiveModeType.FishEyeCrop4 == fishEyereceiveMode) ||
                        (ImageAreaUC.FishEyeReceiveModeType.Other == fishEyereceiveMode))
                    { // 魚眼モードが1原画切り出し又は、4分割又は、魚眼以外を切り出した場合
                        // Wide is sent only in the Play state. In any other _playState the request
                        // ends here with no effect.
                        if (ImageAreaUC.PlayStateType.Play == _playState)
                        { // 再生モードの場合
                            int fishEyeCropPositionNumber = 0;
                            // Only a four-way crop passes _fishEyeCropNumber as the crop position;
                            // Crop1 and Other send 0.
                            if (ImageAreaUC.FishEyeReceiveModeType.FishEyeCrop4 == fishEyereceiveMode)
                            {
                                fishEyeCropPositionNumber = _fishEyeCropNumber;
                            }
                            ((ICameraZoom)_camera_zoom.Command).Wide(this._area[areaNo].imageInfo.cameraCH, fishEyeCropPositionNumber);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// カメラズーム
        /// ズームイン実行
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="isMouseWheel">マウスホイールからの要求の場合はtrue</param>
        public void OperatesCameraZoomPlus(int areaNo, Boolean isMouseWheel = false)
        {
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug, "OperatesCameraZoomPlus() area=" + areaNo.ToString("d"));

            // Mirrors OperatesCameraZoomMinus step for step, with only the directions reversed: +4
            // for the 3D fish-eye, factor 1.1 for crop zoom, delta +1 for panoramas, and Tele
            // instead of Wide.
            if (_area[areaNo].imageInfo.cameraID != 0)
            {
                CommandInfo _camera_zoom = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, ImageAreaUC.COMMANDNAME_CAMERAZOOM);

                // As with zoom out, a status other than OK drops the request before any local or
                // camera-side action.
                if (_camera_zoom.CommandStatus == CommandStatus.OK)
                {
                    if (isMouseWheel == false)
                    {
                        IVideoActiveX ctrlMedia = this.GetIVideoActiveXOfSpecifiedArea(areaNo);
                        if (ctrlMedia != null)
                        {
                            if (ctrlMedia.Fish3DVisible)
                            { //360度表示
                                if (ctrlMedia.DewarpImageType == Lorvolin360UnWarpWpfControl.IMAGE_TYPES.IMAGE_TYPES_FISH_EYE)
                                { //魚眼（UV変換表内3D魚眼）
                                    ctrlMedia.Fish3DPTZ(0, 0, 4);
                                }
                            }
                        }
                    }

                    ImageAreaUC.FishEyeReceiveModeType fishEyereceiveMode = 0;
                    ImageAreaUC.FishEyeDecodeModeType fishEyeDecodeMode = 0;
                    this.GetFishEyeMode(areaNo, out fishEyereceiveMode, out fishEyeDecodeMode);

                    if (ImageAreaUC.FishEyeReceiveModeType.Other == fishEyereceiveMode)
                    { // 魚眼以外の場合
                        if ((ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop1 == fishEyeDecodeMode) ||
                            (ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop4 == fishEyeDecodeMode))
                        { // 魚眼モードが1原画切り出し又は、4分割表示を受信要求した場合
                            SetFishEyeSmoothMove(areaNo, false);
                            if (SetFishEyeZoomRate(
                                areaNo,
                                _fishEyeCropNumber,
                                1.1,
                                true))
                            {
                                KeepFishEyeCropInfo(areaNo, true);
                            }

                            _moveWay = ImageAreaUC.PanTiltType.Non;
                            // _zoom holds the factor 1.1 here. In the panorama branch below it
                            // holds +1, the opposite sign of the -1 set by zoom out.
                            _zoom = 1.1;
                            _fishEyePTZTimer = true;
                            tmrFishEyePTZ.Enabled = true;
                            return;
                        }
                    }
                    // Same test as the block above, written as an int comparison; it catches the
                    // panorama decode modes the first block let through.
                    if ((int)fishEyereceiveMode == (int)ImageAreaUC.FishEyeReceiveModeType.Other)
                    { // 魚眼以外の場合
                        if ((fishEyeDecodeMode == ImageAreaUC.FishEyeDecodeModeType.FishEyeCropPanorama) ||
                            (fishEyeDecodeMode == ImageAreaUC.FishEyeDecodeModeType.FishEyeCropDoublePanorama))
                        { // 魚眼モードがパノラマ又は、ダブルパノラマ展開で受信要求した場合
                            // delta +1 narrows the view around its centre, e.g. 1000 px wide
                            // becomes about 909 px. EleZoomMouseWheel refuses the step when the
                            // result would reach its minimum size.
                            EleZoomMouseWheel(areaNo, 0, 0, 1);

                            _zoom = 1;
                            _zoomRate = 110;
                            _fishEyePTZTimer = true;
                            tmrFishEyePTZ.Enabled = true;

                            return;
                        }
                    }

                    if ((fishEyereceiveMode == ImageAreaUC.FishEyeReceiveModeType.FishEyeCrop1) ||
                        (fishEyereceiveMode == ImageAreaUC.FishEyeReceiveModeType.FishEyeCrop4) ||
                        (fishEyereceiveMode == ImageAreaUC.FishEyeReceiveModeType.Other))
                    { // 魚眼モードが1原画切り出し又は、4分割又は、魚眼以外を切り出した場合
                        // Tele reaches the camera only while playing, with the same crop-position
                        // rule as Wide: _fishEyeCropNumber for Crop4, 0 otherwise.
                        if (this._playState == ImageAreaUC.PlayStateType.Play)
                        { // 再生モードの場合
                            int fishEyeCropPositionNumber = 0;
                            if (fishEyereceiveMode == ImageAreaUC.FishEyeReceiveModeType.FishEyeCrop4)
                            {
                                fishEyeCropPositionNumber = _fishEyeCropNumber;
                            }
                            ((ICameraZoom)_camera_zoom.Command).Tele(_area[areaNo].imageInfo.cameraCH, fishEyeCropPositionNumber);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// カメラズーム
        /// 停止実行
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        public void OperatesCameraZoomEnd(int areaNo)
        {
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug, "OperatesCameraZoomEnd() area=" + areaNo.ToString("d"));

            // As in the zoom methods, an area with cameraID 0 is ignored.
            if (_area[areaNo].imageInfo.cameraID != 0)
            {
                // For equipment whose IconType is ASR500 or VI, the stop goes ahead only after a
                // check. It scans this control's panels for the one tagged with areaNo, then for
                // the video control matching the area's equipment and camera.
                string _device_type = EquipmentManager.Instance.GetInfo(_area[areaNo].imageInfo.equipmentID, "IconType");
                if (_device_type == "ASR500" || _device_type == "VI")
                {
                    bool checkFlag = false;
                    bool result = false;

                    foreach (Control ctrl in this.Controls)
                    {
                        if (ctrl.Name.Equals(ImageAreaUC.CTRNAME_PANEL) && ctrl.Tag.Equals(areaNo))
                        {//対象エリア
                            foreach (Control mediaCtrl in ctrl.Controls)
                            {
                                IVideoActiveX ctrlMedia = mediaCtrl as IVideoActiveX;
                                //対象のリコーダー、カメラの場合
                                if (ctrlMedia != null && ctrlMedia.EquipmentId == this._area[areaNo].imageInfo.equipmentID && ctrlMedia.CameraId == this._area[areaNo].imageInfo.cameraID)
                                {// 対象のリコーダー、カメラの場合
                                    // With a UserControl attached, the pan/tilt command's
                                    // Asr500PanTiltOpenCheck decides; if that command is not OK,
                                    // result stays false. Without one the check passes.
                                    if (ctrlMedia.UserControl != null)
                                    { // サイバーモードONの場合
                                        CommandInfo _camera_pantilt = EquipmentManager.Instance.QueryCommand(this._area[areaNo].imageInfo.equipmentID, ImageAreaUC.COMMANDNAME_CAMERAPANTILT);
                                        if (_camera_pantilt.CommandStatus == CommandStatus.OK)
                                        {
                                            result = ((ICameraPanTilt)_camera_pantilt.Command).Asr500PanTiltOpenCheck();
                                        }
                                    }
                                    else
                                    { // サイバーモードOFFの場合
                                        result = true;
                                    }

                                    // checkFlag lets the outer panel loop stop as soon as the
                                    // matching video control has been judged.
                                    checkFlag = true;
                                    break;
                                }
                            }
                        }

                        if (checkFlag)
                        {
                            break;
                        }
                    }
                    // If no matching control was found or the check failed, nothing is stopped:
                    // neither the 3D fish-eye PTZ, nor the timer, nor the camera's End command.
                    if (result == false)
                    {
                        return;
                    }
                }

                // For every other device type the zoom command is queried directly, with no
                // pre-check.
                CommandInfo _camera_zoom = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, ImageAreaUC.COMMANDNAME_CAMERAZOOM);

                if (_camera_zoom.CommandStatus == CommandStatus.OK)
                {
                    // Unlike zoom start, the 3D fish-eye stop runs for every request, since there
                    // is no wheel flag here. Fish3DPTZ(0, 0, 0) halts the movement.
                    IVideoActiveX ctrlMedia = this.GetIVideoActiveXOfSpecifiedArea(areaNo);
                    if (ctrlMedia != null)
                    {
                        if (ctrlMedia.Fish3DVisible)
                        { //360度表示
                            if (ctrlMedia.DewarpImageType == Lorvolin360UnWarpWpfControl.IMAGE_TYPES.IMAGE_TYPES_FISH_EYE)
                            { //魚眼（UV変換表内3D魚眼）
                                // PanTiltを止める
                                ctrlMedia.Fish3DPTZ(0, 0, 0);
                            }
                        }
                    }

                    ImageAreaUC.FishEyeReceiveModeType fishEyereceiveMode = 0;
                    ImageAreaUC.FishEyeDecodeModeType fishEyeDecodeMode = 0;
                    this.GetFishEyeMode(areaNo, out fishEyereceiveMode, out fishEyeDecodeMode);

                    // In crop and panorama displays zoom was driven locally, so stopping only
                    // clears the flag and timer set by the zoom methods; no End goes to the
                    // camera. Every other mode falls through to End on the camera channel,
                    // whatever the play state.
                    if (ImageAreaUC.FishEyeReceiveModeType.Other == fishEyereceiveMode)
                    { // 魚眼以外の場合
                        if ((ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop1 == fishEyeDecodeMode) ||
                            (ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop4 == fishEyeDecodeMode) ||
                            (ImageAreaUC.FishEyeDecodeModeType.FishEyeCropPanorama == fishEyeDecodeMode) ||
                            (ImageAreaUC.FishEyeDecodeModeType.FishEyeCropDoublePanorama == fishEyeDecodeMode))
                        { // 魚眼モードが、切り出し、パノラマ、ダブルパノラマ表示の場合
                            // PanTiltを止める
                            _fishEyePTZTimer = false;
                            tmrFishEyePTZ.Enabled = false;
                            return;
                        }
                    }

                    ((ICameraZoom)_camera_zoom.Command).End(this._area[areaNo].imageInfo.cameraCH);

                }
            }
        }

        /// <summary>
        /// 暗号化キー設定
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="cameraId">カメラID</param>
        /// <param name="cipherKey">暗号化キーサーバIP＋暗号化キーファイル名</param>
        public void SetCipherKey(int areaNo, int cameraId, string cipherKey)
        {
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug, "SetCipherKey() Start area=" + areaNo.ToString("d"));

            // The key is applied only when the area has a video control. The live command is
            // looked up by that control's EquipmentId, not the area's stored equipment ID, and
            // receives the control wrapped in a one-element array.
            IVideoActiveX ctrlMedia = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (ctrlMedia != null)
            {
                QueryCommandParameter queryParam = new QueryCommandParameter();
                queryParam.EquipmentId = ctrlMedia.EquipmentId;
                CommandInfo _live = CommandManager.Instance.QueryCommand(ImageAreaUC.COMMANDNAME_LIVE, queryParam);

                // If the live command is not OK, nothing is set and no error is raised; only the
                // closing log line appears.
                if (_live.CommandStatus == CommandStatus.OK)
                {
                    ((ILive)_live.Command).setCipherKey(new IVideoActiveX[] { ctrlMedia }, cameraId, cipherKey);
                }
                // The closing log reports the area's isLive flag, not a result from setCipherKey.
                queryParam = null;
                _live = null;
            }
            ctrlMedia = null;

            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug, "SetCipherKey() End area=" + areaNo.ToString("d") + " ●result=" + this._area[areaNo].imageInfo.isLive.ToString());
        }

        /// <summary>
        /// ストリーム表示設定
        /// </summary>
        /// <param name="data">ストリーム表示設定要求データ</param>
        public void SetImageInfoDisplay(SvSetImageInfoDisplayNtyData data)
        {
            // Applies to every panel, not just one area. Each non-disposing child of a
            // CTRNAME_PANEL control whose exact type is WebMediaActiveX gets the stream-status
            // type and colour. Because GetType equality is used, subclasses and other
            // IVideoActiveX implementations are skipped.
            foreach (Control ctrl in Controls)
            {
                if (!ctrl.Disposing && ctrl.Name.Equals(CTRNAME_PANEL))
                {
                    foreach (Control mediaCtrl in ctrl.Controls)
                    {
                        if (!mediaCtrl.Disposing && mediaCtrl.GetType() == typeof(WebMediaActiveX))
                        {
                            ((IVideoActiveX)mediaCtrl).ShowStreamStatus = (int)data.type;
                            ((IVideoActiveX)mediaCtrl).StreamStatusColor = data.displayColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// APログレベル変更フラグ設定
        /// </summary>
        /// <param name="apLogLevel">APログレベル</param>
        public void SetApLogLevel(int apLogLevel)
        {
            try
            {
                // interval stays 0 unless the requested level equals Debug. In that case it comes
                // from the ActiveXLogThinningInterval constant. Each matching video control then
                // receives SetActXEventValid(0, interval).
                int interval = 0;
                if ((int)APLog.LogLevel.Debug == apLogLevel)
                {
                    interval = ConstantManager.Instance.GetAsInt("ActiveXLogThinningInterval");
                    APLog.PrintEx(nameof(ImageAreaUC), APLog.LogLevel.Off, "ログ取得開始 間引き間隔=" + interval.ToString());
                }
                else
                {
                    APLog.PrintEx(nameof(ImageAreaUC), APLog.LogLevel.Off, "ログ取得停止");
                }

                // Same panel scan as SetImageInfoDisplay. Each call's return code is logged with
                // the control's CameraId.
                foreach (Control ctrl in Controls)
                {
                    if (!ctrl.Disposing && ctrl.Name.Equals(CTRNAME_PANEL))
                    {
                        foreach (Control mediaCtrl in ctrl.Controls)
                        {
                            if (!mediaCtrl.Disposing && mediaCtrl.GetType() == typeof(WebMediaActiveX))
                            {
                                int ret = ((WebMediaActiveX)mediaCtrl).SetActXEventValid(0, interval);
                                APLog.PrintEx(nameof(ImageAreaUC), APLog.LogLevel.Off,
                                    String.Format("CameraId={0}, SetActXEventValid(0,{1}) ret={2}", ((WebMediaActiveX)mediaCtrl).CameraId, interval, ret));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception ends the loop and is only logged, so controls after the failing
                // one keep their previous setting.
                APLog.PrintEx(nameof(ImageAreaUC), APLog.LogLevel.Off, e.ToString());
            }
        }

        /// <summary>
        /// カメラズーム
        /// リセット実行
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        public void OperatesCameraZoomReset(int areaNo)
        {
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug, "OperatesCameraZoomReset() area=" + areaNo.ToString("d"));

            // As with the other zoom operations, an area with cameraID 0 or a zoom command not OK
            // does nothing.
            if (_area[areaNo].imageInfo.cameraID != 0)
            {
                CommandInfo _camera_zoom = EquipmentManager.Instance.QueryCommand(_area[areaNo].imageInfo.equipmentID, ImageAreaUC.COMMANDNAME_CAMERAZOOM);

                if (_camera_zoom.CommandStatus == CommandStatus.OK)
                {
                    // The 3D fish-eye view is reset locally first, and the mode dispatch below
                    // still runs.
                    IVideoActiveX ctrlMedia = this.GetIVideoActiveXOfSpecifiedArea(areaNo);
                    if (ctrlMedia != null)
                    {
                        if (ctrlMedia.Fish3DVisible)
                        { //360度表示
                            if (ctrlMedia.DewarpImageType == Lorvolin360UnWarpWpfControl.IMAGE_TYPES.IMAGE_TYPES_FISH_EYE)
                            { //魚眼（UV変換表内3D魚眼）
                                ctrlMedia.Fish3DPTZReset();
                            }
                        }
                    }

                    ImageAreaUC.FishEyeReceiveModeType fishEyereceiveMode = 0;
                    ImageAreaUC.FishEyeDecodeModeType fishEyeDecodeMode = 0;
                    GetFishEyeMode(areaNo, out fishEyereceiveMode, out fishEyeDecodeMode);
                    if (ImageAreaUC.FishEyeReceiveModeType.Other == fishEyereceiveMode)
                    {
                        // 魚眼以外の場合
                        if ((ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop1 == fishEyeDecodeMode) ||
                            (ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop4 == fishEyeDecodeMode))
                        {
                            // 魚眼モードが1原画切り出し又は、4分割表示を受信要求した場合
                            SetFishEyeSmoothMove(areaNo, false);
                            // Crop reset passes rate 1 with false as the last argument, where the
                            // zoom steps pass true. The timer and _zoom are left untouched, so
                            // reset starts no timed movement.
                            if (SetFishEyeZoomRate(
                                areaNo,
                                _fishEyeCropNumber,
                                1,
                                false))
                            {
                                KeepFishEyeCropInfo(areaNo, true);
                            }

                            return;
                        }
                    }
                    if ((int)fishEyereceiveMode == (int)ImageAreaUC.FishEyeReceiveModeType.Other)
                    { // 魚眼以外の場合
                        if ((fishEyeDecodeMode == ImageAreaUC.FishEyeDecodeModeType.FishEyeCropPanorama) ||
                            (fishEyeDecodeMode == ImageAreaUC.FishEyeDecodeModeType.FishEyeCropDoublePanorama))
                        { // 魚眼モードがパノラマ又は、ダブルパノラマ展開で受信要求した場合
                            // For panoramas the reset sets electronic zoom to MC1 on the control
                            // of _selectPositon, the selected area, not on areaNo.
                            this.GetIVideoActiveXOfSpecifiedArea(_selectPositon).ElectronicZoom = ElectronicZoomValue.ElectronicZoomValue_MC1;
                            return;
                        }
                    }

                    if ((ImageAreaUC.FishEyeReceiveModeType.FishEyeCrop1 == fishEyereceiveMode) ||
                        (ImageAreaUC.FishEyeReceiveModeType.FishEyeCrop4 == fishEyereceiveMode) ||
                        (ImageAreaUC.FishEyeReceiveModeType.Other == fishEyereceiveMode))
                    { // 魚眼モードが1原画切り出し又は、4分割又は、魚眼以外を切り出した場合
                        // Reset reaches the camera only while playing, with the same crop-position
                        // rule as Wide and Tele.
                        if (_playState == ImageAreaUC.PlayStateType.Play)
                        { // 再生モードの場合
                            int fishEyeCropPositionNumber = 0;
                            if (ImageAreaUC.FishEyeReceiveModeType.FishEyeCrop4 == fishEyereceiveMode)
                            {
                                fishEyeCropPositionNumber = _fishEyeCropNumber;
                            }
                            ((ICameraZoom)_camera_zoom.Command).Reset(_area[areaNo].imageInfo.cameraCH, fishEyeCropPositionNumber);
                        }
                    }
                }
            }
        }

        #endregion カメラウィンドウ単位の処理





        #region 画角
        /// <summary>
        /// 電子ズーム（MouseWheelのため）
        /// 指定したエリアの画像に対し、画像の表示位置を設定する。
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="posX">マウスX座標</param>
        /// <param name="posY">マウスY座標</param>
        /// <param name="delta">マウスホイールの移動量</param>
        /// <param name="rate">何倍で拡大縮小するか、デフォルトは110（10％）</param>
        public void EleZoomMouseWheel(int areaNo, int posX, int posY, int delta, double rate = 110)
        {
            int ret;
            int viewchangex;
            int viewchangey;
            int viewwide;
            int viewhi;
            // posX and posY are not read: the new view is always centred on the current one.
            // Smooth move is switched off before anything changes.
            IVideoActiveX ctrlMedia = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (ctrlMedia != null)
            {
                //SmoothMoveをOFFにしておく
                SetEleZoomSmoothMove(areaNo, false);

                // The current view rectangle, offset (viewchangex, viewchangey) and size viewwide
                // × viewhi, is in the same units as ImageDecodeWidth and ImageDecodeHeight, which
                // it is compared with below.
                ret = ctrlMedia.GetViewPosition(out viewchangex, out viewchangey, out viewwide, out viewhi);
                APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug, "GetViewPosition() =" + ret.ToString() + ", ssx=" + viewchangex.ToString() + ", ssy=" + viewchangey.ToString() + ", width=" + viewwide.ToString() + ", height=" + viewhi.ToString());

                // 電子ズーム前のアスペクト比を維持しつつ無理に拡大率をあげないようにする。
                int minZoomWidth = ctrlMedia.ImageDecodeWidth / ctrlMedia.EleZoomMax;
                // The smallest allowed view is the decoded size divided by EleZoomMax, using
                // integer division. For example, 1920×1080 with EleZoomMax 8 gives 240×135.
                int minZoomHeight = ctrlMedia.ImageDecodeHeight / ctrlMedia.EleZoomMax;

                double rectWidth = 0;
                double rectHeight = 0;

                double aspect = 0;
                // The new height follows the decoded image's aspect ratio, not the current view's;
                // 1080/1920 gives 0.5625.
                aspect = (double)ctrlMedia.ImageDecodeHeight / ctrlMedia.ImageDecodeWidth;

                // Only the sign of delta matters. Positive zooms in: a 1000-wide view at rate 110
                // becomes 1000*100/110 ≈ 909.09, height ≈ 511.4. Zero or negative zooms out:
                // 1000*110/100 = 1100, height 618.75.
                if (delta > 0)
                {
                    rectWidth = viewwide * 100 / rate;
                    rectHeight = rectWidth * aspect;
                }
                else
                {
                    rectWidth = viewwide * rate / 100;
                    rectHeight = rectWidth * aspect;
                }

                // If either side would be at or below the minimum, the step is refused and the
                // view stays exactly as it was; no face-frame handling runs either.
                if (minZoomWidth < rectWidth && minZoomHeight < rectHeight)
                {
                    // The new rectangle keeps the old centre. For the 909.09 × 511.4 example from
                    // a 1000 × 562 view at (0, 0), it starts at about (45.45, 25.3).
                    double rectPosX = viewchangex + ((viewwide - rectWidth) / 2);
                    double rectPosY = viewchangey + ((viewhi - rectHeight) / 2);

                    // Only the top-left corner is clamped at 0, and width and height are each
                    // capped at the decoded size.
                    if (rectPosX < 0)
                    {
                        rectPosX = 0;
                    }
                    if (rectPosY < 0)
                    {
                        rectPosY = 0;
                    }
                    if (rectWidth > ctrlMedia.ImageDecodeWidth)
                    {
                        rectWidth = ctrlMedia.ImageDecodeWidth;
                    }
                    if (rectHeight > ctrlMedia.ImageDecodeHeight)
                    {
                        rectHeight = ctrlMedia.ImageDecodeHeight;
                    }

                    // Position and size are rounded to the nearest integer before being applied.
                    ret = ctrlMedia.SetEleZoomView((int)Math.Round(rectPosX), (int)Math.Round(rectPosY), (int)Math.Round(rectWidth), (int)Math.Round(rectHeight));
                    APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug, "SetEleZoomView() =" + ret.ToString() + ", rectPosX=" + rectPosX.ToString() + ", rectPosY=" + rectPosY.ToString() + ", rectWidt=" + rectWidth.ToString() + ", rectHeight=" + rectHeight.ToString());

                    // The view is read back after the change. If it now covers the whole decoded
                    // image, face frames are set up again: SetFaceFrameProperty when
                    // CheckFaceDetectCondition is false for the equipment, DrawFaceFrame
                    // otherwise. Any partial view hides them.
                    ret = ctrlMedia.GetViewPosition(out viewchangex, out viewchangey, out viewwide, out viewhi);

                    //全体の画像が表示された場合でも顔枠が残り続けているのの対応
                    if (viewwide == ctrlMedia.ImageDecodeWidth && viewhi == ctrlMedia.ImageDecodeHeight)
                    {
                        //デコードエリアを全部表示している
                        if (!this.CheckFaceDetectCondition(ctrlMedia.EquipmentId))
                        {
                            SetFaceFrameProperty(ctrlMedia);
                        }
                        else
                        {
                            this.DrawFaceFrame();
                        }
                    }
                    else
                    {
                        //顔にズームをかけて、その後機器が実際電子ズームをかける時にSYSTEM_ERR/SYSTEM_ESC/QUAD_ERR_ESCが返ってきた時の対応

                        //Licenseで切替が可能なので、機能が有効でなければ処理不要
                        if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.FACE_DETECT) &&
                            PermissionController.Instance.QueryCommandCategory("faceOperation"))
                        {
                            // ユーザーズガイド上、1画面単位で顔検出操作はサポート対象。また、電子ズーム実施中に、
                            // マルチ画面に切替えた際に、顔枠が表示されている問題も残っている。
                            // 更に、すでに検出している顔枠をまだマッチングが必要ある場合、切替えても踏ん切り出来ない。
                            // 修正復帰とも弊ＢＵのみでより。他Bu連携ないのでリスクが低いので、そのまま対応しなかった。
                            if (_LiveMonitorIdx == 10)
                            {
                                // Face frames are deleted only with the face-detect option,
                                // faceOperation permission and _LiveMonitorIdx equal to 10.
                                // FaceFrameValid is zeroed for every partial view regardless.
                                this.DeleteFaceFrame();
                            }
                        }

                        ctrlMedia.FaceFrameValid = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 電子ズーム（クリックでセンタリング）のため
        /// 指定したエリアの画像に対し、画像の表示位置を設定する。
        /// </summary>
        /// <param name="posX">マウスX座標</param>
        /// <param name="posY">マウスY座標</param>
        public void EleZoomClickCentering(int posX, int posY)
        {
            // Runs only with control permission or when _elZoomNoPermissionCheck is 1, and never
            // during a sequence. The view that moves is always the selected area's
            // (_selectPositon).
            if (PermissionController.Instance.QueryCommandCategory(ImageAreaUC.CATEGORY_TYPE_CONTROL) ||
                _elZoomNoPermissionCheck == 1)
            {// 権限あり
                if (!Sequence)
                {//シーケンス中毛人でない場合
                    int ret;
                    IVideoActiveX ctrlMedia = GetIVideoActiveXOfSpecifiedArea(_selectPositon);
                    if (ctrlMedia != null)
                    {
                        ImageAreaUC.FishEyeReceiveModeType fishEyeReceiveMode = 0;
                        ImageAreaUC.FishEyeDecodeModeType fishEyeDecodeMode = 0;
                        this.GetFishEyeMode(0, out fishEyeReceiveMode, out fishEyeDecodeMode);
                        // Panoramas recentre with smooth move on; every other mode turns it off.
                        // On the ASM20 lineup, centring is allowed only for panoramas and only
                        // when ASM20PTZEnable is not OPTION_OFF; other cases return without
                        // moving.
                        if (ImageAreaUC.FishEyeReceiveModeType.Other == fishEyeReceiveMode)
                        { // 魚眼以外の場合
                            if ((ImageAreaUC.FishEyeDecodeModeType.FishEyeCropPanorama == fishEyeDecodeMode) ||
                                (ImageAreaUC.FishEyeDecodeModeType.FishEyeCropDoublePanorama == fishEyeDecodeMode))
                            { // 展開モードがパノラマ又は、ダブルパノラマ展開で受信要求した場合
                                if ((int)ConstantManager.Lineup == (int)LINEUP.ASM20)
                                {// ASM20.0のPTZ機能はオプション機能
                                    int PTZEnable = ConstantManager.Instance.GetAsInt("ASM20PTZEnable");
                                    if (PTZEnable == (int)CommonDefine.ADD_OPTION.OPTION_OFF)
                                    {
                                        return;
                                    }
                                }
                                SetEleZoomSmoothMove(_selectPositon, true);
                            }
                            else
                            { // 上記以外の状態の場合
                                if ((int)ConstantManager.Lineup == (int)LINEUP.ASM20)
                                {// ASM20.0はPTZ機能が無い
                                    return;
                                }
                                SetEleZoomSmoothMove(_selectPositon, false);
                            }
                        }
                        else
                        { // 魚眼を受信した場合
                            if ((int)ConstantManager.Lineup == (int)LINEUP.ASM20)
                            { // ASM20の場合戻る
                                return;
                            }
                            SetEleZoomSmoothMove(_selectPositon, false);
                        }
                        int viewchangex;
                        int viewchangey;
                        int viewwide;
                        int viewhi;
                        ret = ctrlMedia.GetViewPosition(out viewchangex, out viewchangey, out viewwide, out viewhi);
                        APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug, "GetViewPosition() =" + ret.ToString() + ", ssx=" + viewchangex.ToString() + ", ssy=" + viewchangey.ToString() + ", width=" + viewwide.ToString() + ", height=" + viewhi.ToString());

                        int vWidth = ctrlMedia.ViewWidth;
                        int vHeight = ctrlMedia.ViewHeight;
                        // The click maps to a new offset: its distance from the control's centre,
                        // as a fraction of ViewHeight, scaled by the view height. Example:
                        // ViewHeight 480, posY 360, viewhi 540, viewchangey 100 gives 100 +
                        // round(120/480 × 540) = 235.
                        int ctrTopMargin = viewchangey + (int)Math.Round((((double)posY - ((double)vHeight / 2)) / vHeight * viewhi));
                        // Offsets are clamped at 0 only. The size is passed through unchanged, so
                        // the zoom level stays the same and only the position moves.
                        if (ctrTopMargin <= 0)
                        {
                            ctrTopMargin = 0;
                        }

                        // Same mapping horizontally. ViewWidth 640, posX 160, viewwide 960,
                        // viewchangex 0 gives round(-160/640 × 960) = -240, which is clamped to 0.
                        int ctrLeftMarginn = viewchangex + (int)Math.Round((((double)posX - ((double)vWidth / 2)) / vWidth * viewwide));
                        if (ctrLeftMarginn <= 0)
                        {
                            ctrLeftMarginn = 0;
                        }

                        ret = ctrlMedia.SetEleZoomView(ctrLeftMarginn, ctrTopMargin, viewwide, viewhi);
                        APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug, "SetViewPosition() =" + ret.ToString() + ", ctrLeftMarginn=" + ctrLeftMarginn.ToString() + ", ctrTopMargin=" + ctrTopMargin.ToString() + ", width=" + viewwide.ToString() + ", height=" + viewhi.ToString());
                    }
                }
            }
        }

        #endregion 画角

        #region クロッピング・エリア分割機能


        /// <summary>
        /// クロッピングエリアを作成し、エリアを分割する
        /// </summary>
        /// <param name="croppingAreaInfo">クロッピング時のエリア情報</param>
        public void CroppingAreaCreate(int croppingAreaInfo)
        {
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug, "CroppingAreaCreate()");

            IVideoActiveX videoAxCtrl = this.GetIVideoActiveXOfSpecifiedArea(_selectPositon);
            // Nothing happens, not even the mode change, unless the selected area has a video
            // control with a non-zero decoded width and height.
            if (videoAxCtrl != null && videoAxCtrl.ImageDecodeWidth > 0 && videoAxCtrl.ImageDecodeHeight > 0)
            {
                //元に戻すためにエリア分割モードを残しておくながら降り以下の処理の中で作成も行う
                int preCroppingMode = Lorvolin.Bus.Asx.Logic.Equipments.Common.CroppingComponent.Instance.CroppingMode;
                // The previous mode is kept before the shared CroppingComponent mode is
                // overwritten. Comparing it with -1 decides whether the area layout must be
                // recalculated; -1 is the value that takes the no-cropping branch.
                Lorvolin.Bus.Asx.Logic.Equipments.Common.CroppingComponent.Instance.CroppingMode = croppingAreaInfo;

                if (croppingAreaInfo != -1)
                {// 現在表示している映像にクロッピング・エリア分割機能を使用する場合

                    //クロッピングするときりっぱなしの映像を停止しておくために対応
                    //ここでエリア分割モードが変わるため必ず実行する
                    if (this.SelectAreaElectronicZoom != ElectronicZoomType.OneTimes)
                    {//ハードウェアによる切出し停止
                        // Any electronic zoom other than OneTimes is reset first, since the split
                        // mode is about to change.
                        OperatesCameraElectronicZoom(_selectPositon, ElectronicZoomType.OneTimes);
                    }

                    //顔フレームを削除しておくために対応(1.15系サーバ互換)
                    //1.15系まではエリアを分割する前に顔フレームが0の場合は削除していたためそれに合わせる
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.FACE_DETECT) &&
                        PermissionController.Instance.QueryCommandCategory("faceOperation") &&
                        this._timerFaceTrack != null && this._stopWatch != null && this._colDetectResult != null)
                    {
                        // Face frames are cleared only with the face-detect option and
                        // faceOperation permission, and when the tracking timer, stopwatch and
                        // detection results all exist.
                        this.ClearFaceFrame();
                    }

                    //表示映像からＰＴＺ枠や顔フレームを削除するために0をセットする
                    //いったん非表示状態にしてるため顔フレームが表示されかつエリア分割モードが挟まって顔フレームが残らないなょうにするために対応
                    videoAxCtrl.AvmdFrameValid = 0;
                    // AVMD frames, face frames and fish-eye correction are switched off before
                    // cropping. The no-cropping branch restores each from _avmdFrameValid,
                    // _faceFrameValid and _fishEyeDecodeEnable.
                    videoAxCtrl.FaceFrameValid = 0;

                    //魚眼補正の停止
                    videoAxCtrl.FishEyeDecodeEnabled = 0;

                    //エリア分割モードが全体表示を除く状態からエリア分割モードの場合はImageAreaUCのサイズを調整する
                    if (preCroppingMode == -1)
                    {
                        // Layout is recalculated only when entering cropping from -1; switching
                        // between two cropping modes keeps it. The control stays hidden until the
                        // end of the method.
                        this.Visible = false;
                        CalculateAreaSizeAndPosition();
                        ReSizeArea();
                        this.Refresh(); // 画面更新
                    }

                    //クロッピングを生成する
                    CroppingComponent.Instance.CreateCroppingArea(videoAxCtrl, croppingAreaInfo);
                }
                else
                {// 現在表示している映像にクロッピング・エリア分割機能を使用しない場合

                    //エリア分割モードが全体表示以外からエリア分割モードで全体表示に戻った場合はImageAreaUCのサイズを調整する
                    if (preCroppingMode != -1)
                    {
                        // The mirror transition: leaving a cropping mode for -1 recalculates the
                        // layout while hidden; going from -1 to -1 skips it.
                        this.Visible = false;
                        CalculateAreaSizeAndPosition();
                        ReSizeArea();
                        this.Refresh(); // 画面更新
                    }

                    // クロッピング削除
                    CroppingComponent.Instance.ClearCroppingMode(videoAxCtrl, _parentimageCount);

                    //単一エリアにもどす
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.FACE_DETECT) &&
                        PermissionController.Instance.QueryCommandCategory("faceOperation"))
                    {
                        // 対象カメラが顔符号化検出状態でかつ一時停止している場合は、顔検出を行う
                        if (this.CheckPlayStatusPausing(videoAxCtrl.EquipmentId))
                        {
                            // With face detect enabled, a camera for which CheckPlayStatusPausing
                            // is true gets FaceDetect run afresh; otherwise the saved face-frame
                            // setting is restored.
                            this.FaceDetect();
                        }
                        else
                        {
                            videoAxCtrl.FaceFrameValid = this._faceFrameValid;
                        }
                    }

                    // AVMD frames return only when _parentimageCount is at most _avmdAreaMode. For
                    // example, a count of 4 with _avmdAreaMode 1 keeps them at 0.
                    if (_parentimageCount <= this._avmdAreaMode)
                    {
                        videoAxCtrl.AvmdFrameValid = this._avmdFrameValid;
                    }
                    else
                    {
                        videoAxCtrl.AvmdFrameValid = 0;
                    }

                    // 魚眼補正の設定
                    videoAxCtrl.FishEyeDecodeEnabled = this._fishEyeDecodeEnable;
                }

                // Either branch may have hidden the control, so it is shown again here whichever
                // path ran.
                if (this.Visible == false)
                {
                    this.Visible = true; // 画像を再表示
                }
            }
        }

        /// <summary>
        /// クロッピング・エリア分割機能を使うする条件をシステムに通知する
        /// </summary>
        /// <param name="visibilityEnhancementFlag">有り鮮明化モードフラグ(true:モード中、false:通常モード</param>
        /// <param name="selectCameraId">選択カメラID</param>
        public void CheckSelectedAreaCroppingEnable(bool visibilityEnhancementFlag, int selectCameraId)
        {
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug, "CheckSelectedAreaCroppingEnable()");

            // croppingType codes sent: 0 not usable, 1 hardware crop with _grpID 0, 3 hardware
            // crop otherwise, 2 software crop, and 4 when the visibility-enhancement flag is set.
            int croppingType = 0; //クロッピング・エリア分割機能を使用する条件満たなく場合はオフ
            IVideoActiveX videoActiveXCtrl = this.GetIVideoActiveXOfSpecifiedArea(_selectPositon);
            // No notification is sent at all when the selected area has no video control or its
            // CameraId is not positive.
            if (videoActiveXCtrl != null && videoActiveXCtrl.CameraId > 0)
            {
                if (!visibilityEnhancementFlag)
                {// 有り鮮明化モードでない時

                    APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug, "CheckSelectedAreaCroppingEnable() ★★★★★★★★★★解像度=" + videoActiveXCtrl.ImageDecodeWidth.ToString() + "×" + videoActiveXCtrl.ImageDecodeHeight.ToString());

                    // The hardware path needs enhancement mode off, CheckImageInfo passing, and a
                    // raw image at least ResolutionWidth × ResolutionHeight from
                    // CroppingLayoutManager. It is tested first, so a stream that qualifies for
                    // both paths reports hardware.
                    if (!_enhancementMode &&
                        CroppingComponent.Instance.CheckImageInfo(videoActiveXCtrl) &&
                        videoActiveXCtrl.RawImageWidth >= CroppingLayoutManager.Instance.GetAsInt("ResolutionWidth") &&
                        videoActiveXCtrl.RawImageHeight >= CroppingLayoutManager.Instance.GetAsInt("ResolutionHeight"))
                    {// 鮮明化モードでない、かつ画像追加情報が8ビット以上の駆使である、かつ、高画質映像の場合

                        // 高画質映像
                        if (this._grpID == 0)
                        {// 1分割の場合
                            croppingType = 1; //ハードウェア切出し
                        }
                        else
                        {// 4分割の場合
                            croppingType = 3; //ハードウェア切出し
                        }
                    }
                    else if (!_enhancementMode &&
                        !_sequence &&
                        videoActiveXCtrl.ImageDecodeWidth != 10 &&
                        videoActiveXCtrl.ImageDecodeHeight != 10 &&
                        videoActiveXCtrl.ImageDecodeWidth != 320 &&
                        videoActiveXCtrl.ImageDecodeHeight != 240 &&
                        videoActiveXCtrl.ImageDecodeWidth != 0 &&
                        videoActiveXCtrl.ImageDecodeHeight != 0)
                    {// 鮮明化モードでない、かつシーケンス中ではない、かつ映像デコードの映像サイズが0x0出ない場合、かつ、低画質映像の場合

                        //上原画の判定
                        int dbCroppingType = 0;
                        // The software path, tried only outside enhancement mode and sequences,
                        // rejects decoded widths of 10, 320 or 0 and heights of 10, 240 or 0. It
                        // then needs the database lookup to succeed and return a type other than
                        // -1.
                        if (ASDBRemoteObjectWrapper.JudgeAndGetCroppingType(videoActiveXCtrl.CameraId, ref dbCroppingType) && dbCroppingType != -1)
                        {//DBにクロッピング種別が設定されている場合
                            croppingType = 2; //ソフトウェア切出し
                        }
                    }
                }
                else
                {
                    croppingType = 4;  //鮮明化モード中
                }

                // The result goes to the main application as an
                // OPERATION_SETTING_SELECT_SINGLE_VIEW return with croppingType as its value. It
                // is sent only if the MainAPRemoteObject client is registered; otherwise it is
                // dropped.
                ReturnInfo returnInfo = new ReturnInfo(
                    (int)CallbackKind.OPERATION_SETTING_SELECT_SINGLE_VIEW,
                    croppingType,
                    0);
                if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
                {
                    MainAPRemoteObjectWrapper.NotifyMessageReturn(
                        (MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), returnInfo);
                }
            }
        }

        /// <summary>
        /// 対象エリアのクロッピング状態を取得する
        /// </summary>
        /// <param name="areaNo">対象エリア</param>
        /// <param name="ctrlVideo">カメラＡｃｔＸのインスタンス</param>
        public bool CheckCroppingAreaEnable(int areaNo, out IVideoActiveX ctrlVideo)
        {
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug, "CheckCroppingAreaEnable()");

            bool checkResult = false;
            // The out control is always assigned and is null when the area has none, giving false.
            // Otherwise the result is the control's own CroppingMode.
            ctrlVideo = GetIVideoActiveXOfSpecifiedArea(areaNo);

            if (ctrlVideo != null)
            {
                checkResult = ctrlVideo.CroppingMode;
            }

            return checkResult;
        }
        #endregion クロッピング・エリア分割機能
    }
}
