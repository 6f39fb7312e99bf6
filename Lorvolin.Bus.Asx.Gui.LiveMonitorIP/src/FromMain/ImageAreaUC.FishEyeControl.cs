/*
 * Wraps the per-area video ActiveX control for fish-eye cameras. Each method first resolves the
 * control with GetIVideoActiveXOfSpecifiedArea, and when that yields null it does nothing and
 * returns false or a default. GetFishEyeMode turns the control's numeric receive and decode modes
 * into enum values, and most other methods branch on that decode type to choose which panorama,
 * double-panorama, crop or zoom properties to set. Angles are scaled with DEGREE_TO_RAD and
 * clamped through FishEyeLimitAngle before being written to the control. When smooth movement
 * stops, ChangeFishEyeSmoothMoving calls KeepFishEyeCropInfo, which caches crop positions in
 * FishEyeCropPosManager by play state and camera and, for live play, writes them to the database
 * through ASDBRemoteObjectWrapper, where the Registry setters later read them back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    public partial class ImageAreaUC : UserControl
    {
        #region 魚眼制御関連

        /// <summary>
        /// ピッチング情報取得
        /// ActiveXから指定したカメラのピッチング情報取得
        /// </summary>
        /// <param name="areaNo"></param>
        /// <param name="cropNumber"></param>
        /// <param name="roll"></param>
        /// <param name="pitch"></param>
        /// <param name="yaw"></param>
        /// <param name="fishEyeInstallationStyle"></param>
        /// <returns></returns>
        private bool GetFishEyeCropPitching(int areaNo, int cropNumber, out double roll, out double pitch, out double yaw, out int fishEyeInstallationStyle)
        {
            // Outputs start at zero so callers get defined values when no control is found, in
            // which case the method returns false.
            bool ret = false;
            roll = 0;
            pitch = 0;
            yaw = 0;
            fishEyeInstallationStyle = 0;
            var activeX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (activeX != null)
            {
                // The second argument selects the component: 0 gives roll, 1 gives pitch and 2
                // gives yaw, each read by its own call for the same crop number.
                roll = activeX.GetFishEyeCropPitching(cropNumber, 0);
                pitch = activeX.GetFishEyeCropPitching(cropNumber, 1);
                yaw = activeX.GetFishEyeCropPitching(cropNumber, 2);

                fishEyeInstallationStyle = activeX.FishEyeInstallationStyle;

                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "GetFishEyeCropPitching() areaNo=" + areaNo + ", cropNo=" + cropNumber + ", rpy=(" + roll + ", " + pitch + ", " + yaw + "), FishEyeInstallationStyle=" + fishEyeInstallationStyle);
                // A value of -9999 in any one component is treated as a failed read. The outputs
                // still hold whatever was read, so callers must check the return value before
                // using them.
                if ((roll == -9999d) || (pitch == -9999d) || (yaw == -9999d))
                {
                    APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "GetFishEyeCropPitching() ★★★ピッチング情報取得エラー");
                }
                else
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// 魚眼モード取得
        /// ActiveXから指定したカメラの魚眼機モード情報取得
        /// </summary>
        /// <param name="areaNo">カメラのエリア番号</param>
        /// <param name="receiveType">受信モード</param>
        /// <param name="decodeType">展開モード</param>
        /// <returns>成否</returns>
        public bool GetFishEyeMode(int areaNo, out FishEyeReceiveModeType receiveType, out FishEyeDecodeModeType decodeType)
        {
            // Other is returned for both modes whenever the control is missing or throws, and
            // callers such as KeepFishEyeCropInfo then treat the camera as not fish-eye and skip
            // it.
            receiveType = FishEyeReceiveModeType.Other;
            decodeType = FishEyeDecodeModeType.Other;
            bool ret = false;
            try
            {
                string strReceiveMode;
                string strDecodeMode;

                //モード情報
                var activeX = GetIVideoActiveXOfSpecifiedArea(areaNo);
                if (activeX != null)
                {
                    // Raw values 1 to 6 all collapse to the single-crop type and 7 is the
                    // four-crop type. Raw 8 and any value above 10 fall to Other; for example, a
                    // raw mode of 3 yields FishEyeCrop1.
                    switch (activeX.FishEyeReceiveMode)
                    {
                        case 0:
                            receiveType = FishEyeReceiveModeType.FishEye;
                            strReceiveMode = "魚眼";
                            break;

                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                            receiveType = FishEyeReceiveModeType.FishEyeCrop1;
                            strReceiveMode = "1画PTZ";
                            break;

                        case 7:
                            receiveType = FishEyeReceiveModeType.FishEyeCrop4;
                            strReceiveMode = "4画PTZ";
                            break;

                        case 9:
                            receiveType = FishEyeReceiveModeType.Panorama;
                            strReceiveMode = "パノラマ";
                            break;

                        case 10:
                            receiveType = FishEyeReceiveModeType.PanoramaW;
                            strReceiveMode = "Wパノラマ";
                            break;

                        default:
                            receiveType = FishEyeReceiveModeType.Other;
                            strReceiveMode = "その他";
                            break;
                    }

                    // The decode mode uses the same numbering as the receive mode, but maps 9 and
                    // 10 to the panorama and double-panorama crop types; the text strings only
                    // feed the debug log.
                    switch (activeX.FishEyeDecodeMode)
                    {
                        case 0:
                            decodeType = FishEyeDecodeModeType.FishEye;
                            strDecodeMode = "魚眼";
                            break;

                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                            decodeType = FishEyeDecodeModeType.FishEyeCrop1;
                            strDecodeMode = "1画PTZ(歪補正)";
                            break;

                        case 7:
                            decodeType = FishEyeDecodeModeType.FishEyeCrop4;
                            strDecodeMode = "4画PTZ(歪補正)";
                            break;

                        case 9:
                            decodeType = FishEyeDecodeModeType.FishEyeCropPanorama;
                            strDecodeMode = "パノラマ(歪補正)";
                            break;

                        case 10:
                            decodeType = FishEyeDecodeModeType.FishEyeCropDoublePanorama;
                            strDecodeMode = "ダブルパノラマ(歪補正)";
                            break;

                        default:
                            decodeType = FishEyeDecodeModeType.Other;
                            strDecodeMode = "その他";
                            break;
                    }
                    // Success is reported even when a mode mapped to Other, so true means the
                    // control answered, not that the camera is in a known mode.
                    ret = true;

                    APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "GetFishEyeMode() areaNo=" + areaNo + ", rcv=" + strReceiveMode + ", decode=" + strDecodeMode + ", cropNo=" + _fishEyeCropNumber);
                }
                else
                {
                    APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "GetFishEyeMode() areaNo=" + areaNo + ", ★ActiveXが見つからない為その他とする");
                    receiveType = FishEyeReceiveModeType.Other;
                    decodeType = FishEyeDecodeModeType.Other;
                    ret = false;
                }
            }
            catch
            {
                // Any exception from the control is swallowed here and reported as Other with
                // false, so callers never see it.
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "GetFishEyeMode() areaNo=" + areaNo + ", ★ActiveXエラーが発生した為その他とする");
                receiveType = FishEyeReceiveModeType.Other;
                decodeType = FishEyeDecodeModeType.Other;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// (1/7マルチビュー)４画面枠を描画
        /// </summary>
        /// <param name="areaNo">変更対象エリアNo</param>
        public void Draw4PtzFrame(int areaNo)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "Draw4PtzFrame areaNo=" + areaNo.ToString("d"));

            var activeX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (activeX != null)
            {
                bool selectFrame = false;
                // The selection frame is considered only when the view is not in dot-by-dot mode,
                // when the configured dot-by-dot panel count is below the parent's image count, or
                // while the frame is being moved.
                if (_dotBydot != 1 || ConstantManager.Instance.GetAsInt("DotByDot_PanelNumber") < _parentimageCount || _selectFrameMove)
                {
                    // Within that, the frame is shown only for the area that holds the selection,
                    // and only when selection frame display is set to 1.
                    if (_selectFrame && _selectFrameDisp == 1 && _selectPositon == areaNo)
                    {
                        // 表示対象が決まっている && 4画_選択枠あり && 選択枠を表示する
                        switch (_fishEyeCropNumber)
                        {
                            // The field itself is changed, so later draws and the debug log in
                            // GetFishEyeMode also see crop 1 instead of 0.
                            case 0:
                                _fishEyeCropNumber = 1;// 4画のカメラからPTZが切れた場合を補ってやる
                                break;

                            default:
                                // NOP
                                break;
                        }

                        // 選択枠も出さなくてはならない
                        selectFrame = true;
                    }
                }

                // The current crop number is always passed. selectFrame stays false in every case
                // the checks above did not match, so the control then draws the four-crop frame
                // without a selection.
                activeX.Draw4PtzFrame(_fishEyeCropNumber, selectFrame, _selectFrameMove);
            }
        }

        /// <summary>
        /// (1/7マルチビュー)4画面枠を消去
        /// </summary>
        /// <param name="areaNo">変更対象エリアNo</param>
        public void Delete4PtzFrame(int areaNo )
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "Delete4PtzFrame areaNo=" + areaNo.ToString("d"));

            var activeX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (activeX != null)
            {
                // When the area has no control, the call is silently skipped.
                activeX.Delete4PtzFrame();
            }

        }

        #endregion

        #region 拡大縮小関連

        /// <summary>
        /// 魚眼の4画PTZ拡大縮小(DEC_PARAM_ZOOM_RATEの設定)
        /// </summary>
        /// <param name="areaNo"></param>
        /// <param name="cropNumber"></param>
        /// <param name="setRate"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private bool SetFishEyeZoomRate(int areaNo, int cropNumber, double setRate, bool type)
        {
            bool ret = false;
            double rate = 0;

            var activeX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (activeX != null)
            {
                // When type is true, setRate multiplies the crop's current ratio (a current 4 with
                // setRate 0.5 gives 2); when type is false, setRate is the absolute ratio to
                // apply.
                if (type == true)
                {
                    rate = activeX.GetFishEyeZoomRatio(cropNumber);
                    rate = rate * setRate;
                }
                else
                {
                    rate = setRate;
                }

                // Zoom率を1以下にしたり16以上にしたりしないようにする
                if (rate < 1d)
                {
                    rate = 1d;
                }
                else if (rate > 16d)
                {
                    rate = 16d;
                }

                // After clamping, the ratio sent always lies between 1 and 16; for example, a
                // current 4 times 8 gives 32, which is sent as 16, and 0.5 is raised to 1.
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "SetFishEyeZoomRatio() areaNo=" + areaNo + ", cropNo=" + cropNumber + ", z=" + rate);
                int err = activeX.SetFishEyeZoomRatio(cropNumber, rate);
                // Only an error code of 0 from the control counts as success; any other code is
                // logged and reported as false.
                if (err == 0)
                {
                    ret = true;
                }
                else
                {
                    APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "SetFishEyeZoomRate() ★★★拡大縮小倍率指定エラー");
                }
            }

            return ret;
        }

        #endregion

        #region パノラマ関連

        /// <summary>
        /// パノラマ起点角度の設定
        /// </summary>
        /// <param name="areaNo"></param>
        /// <param name="fishEyeDecodeModeType"></param>
        /// <returns></returns>
        private bool SetFishEyePanoramaStartAngleRegistry(int areaNo, FishEyeDecodeModeType fishEyeDecodeModeType)
        {
            // Only the panorama decode type is handled. Every other type, a failed database read
            // (non-zero result) or an empty list returns false without touching the control.
            if (fishEyeDecodeModeType == FishEyeDecodeModeType.FishEyeCropPanorama)
            {
                List<FishEyeCropInfoModel> modelList = new List<FishEyeCropInfoModel>();
                if (ASDBRemoteObjectWrapper.GetFishEyeCropInfoList(_area[areaNo].imageInfo.cameraID, ref modelList) == 0)
                {
                    if (modelList.Count >= 1)
                    {
                        // The first stored model's angle is used, and the result follows
                        // SetFishEyePanoramaStartAngle, which fails only when the area has no
                        // control.
                        if (SetFishEyePanoramaStartAngle(areaNo, modelList[0].PanoramaStartAngle) == true)
                        {
                            return true;    
                        }    
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Resets the panorama start angle to 0, which still passes through the same scaling and
        /// clamp as a stored angle.
        /// </summary>
        private bool SetFishEyePanoramaStartAngleDefalut(int areaNo)
        {
            return SetFishEyePanoramaStartAngle(areaNo, 0);
        }

        private bool SetFishEyePanoramaStartAngle(int areaNo, int nAngle)
        {
            bool ret = false;

            var activeX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (activeX != null)
            {
                // The integer angle is scaled by DEGREE_TO_RAD and then held within the panorama
                // start-angle limits; the log shows both the input and the value written.
                double angle = nAngle * DEGREE_TO_RAD;

                angle = FishEyeLimitAngle(angle, FISHEYE_PANORAMA_START_ANGLE_MIN, FISHEYE_PANORAMA_START_ANGLE_MAX);

                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "SetFishEyePanoramaStartAngle() areaNo=" + areaNo + ", nAngle=" + nAngle + " (" + angle + " rad)");
                activeX.FishEyePanoramaStartAngle = angle;
                ret = true;
            }
            return ret;
        }

        private bool GetFishEyePanoramaStartAngle(int areaNo, ref int nAngle)
        {
            // nAngle is left unchanged when the area has no control, so callers should initialise
            // it before the call.
            bool ret = false;

            var activeX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (activeX != null)
            {
                double angle = activeX.FishEyePanoramaStartAngle;

                // This is the inverse of the setter: the control's value is divided by
                // DEGREE_TO_RAD and rounded with Math.Round's default midpoint-to-even rule. A set
                // followed by a get therefore returns the clamped angle when the clamp applied.
                nAngle = (int)Math.Round(angle / DEGREE_TO_RAD);

                ret = true;
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "GetFishEyePanoramaStartAngle() areaNo=" + areaNo + ", nAngle=" + nAngle + " (" + angle + " rad)");
            }
            return ret;
        }
        #endregion

        #region ダブルパノラマ関連

        /// <summary>
        /// ダブルパノラマの上下反転と左右起点の設定
        /// </summary>
        /// <param name="areaNo"></param>
        /// <returns></returns>
        private bool SetFishEyeDoublePanoramaInfoRegistry(int areaNo, FishEyeDecodeModeType fishEyeDecodeModeType)
        {
            // Only the double-panorama decode type is handled; for any other type nothing is
            // written and false is returned.
            if (fishEyeDecodeModeType == FishEyeDecodeModeType.FishEyeCropDoublePanorama)
            {
                // Cached crop data is looked up by play state and camera, the same key under which
                // KeepFishEyeCropInfo stores it.
                FishEyeCropPosData cPos = FishEyeCropPosManager.Instance.GetCropPos((int)_playState, _area[areaNo].imageInfo.cameraID);

                int upsideDown = 0;
                double startAngle = 0;
                // isInit stays true when no cached entry exists or when its playState is 0; only
                // then does the stored database angle replace the cached one.
                bool isInit = true;
                if (cPos != null)
                {
                    // A cached DP value becomes the start angle; without a cache entry the angle
                    // starts at 0.
                    startAngle = cPos.DP;
                    if (cPos.playState != 0)
                    {
                        isInit = false;
                    }
                }

                // 保存情報にない場合は、前回値もしくは初期値を使用する
                List<FishEyeCropInfoModel> modelList = new List<FishEyeCropInfoModel>();
                if (ASDBRemoteObjectWrapper.GetFishEyeCropInfoList(_area[areaNo].imageInfo.cameraID, ref modelList) == 0)
                {
                    if (modelList.Count >= 1)
                    {
                        // The upside-down flag always comes from the first database model when one
                        // is read; if the read fails or the list is empty, it stays 0.
                        upsideDown = modelList[0].WPanoramaUpsideDown;
                        if (isInit)
                        {
                            startAngle = modelList[0].WPanoramaStartAngle;
                        }
                    }
                }
                // Both values are written and true is returned whenever the mode matches, even
                // when neither the cache nor the database supplied anything, in which case both
                // are 0.
                var activeX = GetIVideoActiveXOfSpecifiedArea(areaNo);
                activeX.FishEyeDoublePanoramaUpsideDown = upsideDown;
                activeX.FishEyeDoublePanoramaStartAngle = startAngle;
                return true;
            }
            return false;
        }

        private bool SetFishEyeDoublePanoramaInfoDefault(int areaNo, FishEyeDecodeModeType fishEyeDecodeModeType)
        {
            // Writes 0 for both the upside-down flag and the start angle when the mode is double
            // panorama, and returns true for every decode type.
            if (fishEyeDecodeModeType == FishEyeDecodeModeType.FishEyeCropDoublePanorama)
            {
                var activeX = GetIVideoActiveXOfSpecifiedArea(areaNo);
                activeX.FishEyeDoublePanoramaUpsideDown = 0;
                activeX.FishEyeDoublePanoramaStartAngle = 0.0;
            }
            return true;
        }

        private int SetFishEyeInstallationStyle2(int areaNo, FishEyeDecodeModeType fishEyeDecodeModeType)
        {
            // Computes a style value from the decode type without writing it to the control. Plain
            // fish-eye and crop modes give the raw style, panorama gives 90, and double panorama
            // gives 0 or 180. A missing control or an Other type gives 0.
            int ret = 0;
            var activeX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (activeX != null)
            {
                if ((fishEyeDecodeModeType == FishEyeDecodeModeType.FishEye)
                    || (fishEyeDecodeModeType == FishEyeDecodeModeType.FishEyeCrop1)
                    || (fishEyeDecodeModeType == FishEyeDecodeModeType.FishEyeCrop4))
                {
                    ret = activeX.FishEyeInstallationStyle;
                }
                else if (fishEyeDecodeModeType == FishEyeDecodeModeType.FishEyeCropPanorama)
                {
                    ret = 90;
                }
                else if (fishEyeDecodeModeType == FishEyeDecodeModeType.FishEyeCropDoublePanorama)
                {
                    int installationStyle = activeX.FishEyeInstallationStyle;
                    int upsideDown = activeX.FishEyeDoublePanoramaUpsideDown;

                    // Styles other than 0 and 180 are treated as 0 before the flip below, so a
                    // style of 90 counts as 0.
                    switch (installationStyle)
                    {
                        case 0:
                        case 180:
                            //NOP;
                            break;

                        default:
                            installationStyle = 0;
                            break;
                    }

                    // A non-zero upside-down flag swaps 0 and 180: style 180 with the flag set
                    // gives 0, and style 90 (treated as 0) with the flag set gives 180.
                    if (upsideDown == 0)
                    {
                        ret = installationStyle;
                    }
                    else
                    {
                        if (installationStyle == 0)
                        {
                            ret = 180;
                        }
                        else
                        {
                            ret = 0;
                        }
                    }
                }

            }
            return ret;
        }

        private bool GetFishEyeInstallationStyle2(int areaNo, ref FishEyeInstallationStyleType style)
        {
            bool ret = false;
            int installationStyle = -1;
            var activeX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (activeX != null)
            {
                // Only 0, 90 and 180 map to named styles, and any other value gives Other; style
                // is left unchanged when the area has no control.
                installationStyle = activeX.FishEyeInstallationStyle2;

                switch (installationStyle)
                {
                    case 0:
                        style = FishEyeInstallationStyleType.Ceiling;
                        break;
                    case 90:
                        style = FishEyeInstallationStyleType.Wall;
                        break;
                    case 180:
                        style = FishEyeInstallationStyleType.Desktop;
                        break;
                    default:
                        style = FishEyeInstallationStyleType.Other;
                        break;
                }
                ret = true;
            }

            return ret;
        }
        /// <summary>
        /// ４画面枠起点角度の設定
        /// </summary>
        /// <param name="areaNo"></param>
        /// <returns></returns>
        private bool SetFishEyeDoublePanoramaStartAngle(int areaNo, int x, int y)
        {
            bool ret = false;

            var activeX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (activeX != null)
            {
                // The view width maps a horizontal position across the view onto half a turn,
                // centred on the middle of the view.
                int width = activeX.ViewWidth;
                int height = activeX.ViewHeight;

                double angle = 0;

                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "SetFishEyeDoublePanoramaStartAngle() areaNo=" + areaNo + ", [input] xy=(" + x + "," + y + "), view=(" + width + "," + height + ")");

                if (width > 0)
                {
                    // x times pi over width spans 0 to pi, and subtracting pi/2 gives an offset
                    // from -pi/2 at the left edge to +pi/2 at the right. For width 640 and x 480,
                    // the offset is 480π/640 − π/2 = π/4. With a width of 0 or less, the offset
                    // stays 0.
                    angle = ((double)x * Math.PI) / width - (Math.PI / 2);
                }

                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "SetFishEyeDoublePanoramaStartAngle() areaNo=" + areaNo + ", [Calcurate offset angle] offsetAngle=" + angle);

                // The offset is added to the current start angle, so each call rotates from where
                // the double panorama already is.
                angle = activeX.FishEyeDoublePanoramaStartAngle + angle;

                // One wrap is applied in each direction, which keeps the sum within 0 to 2π when
                // the current angle lies in that range. For example, a current 1.9π plus π/4 gives
                // 2.15π, which wraps to 0.15π.
                if (angle < 0)
                {
                    angle = angle + (Math.PI) * 2;
                }

                if (angle >= (Math.PI) * 2)
                {
                    angle = angle - ((Math.PI) * 2);
                }

                // The wrapped angle is then clamped to the double-panorama start-angle limits
                // before it is written.
                angle = FishEyeLimitAngle(angle, FISHEYE_WPANORAMA_START_ANGLE_MIN, FISHEYE_WPANORAMA_START_ANGLE_MAX);

                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "SetFishEyeDoublePanoramaStartAngle() areaNo=" + areaNo + ", [destination angle] angle=" + angle);

                activeX.FishEyeDoublePanoramaStartAngle = angle;

                ret = true;
            }
            return ret;
        }

        #endregion

        #region パノラマ上下センター設定

        /// <summary>
        /// パノラマ上下センター設定
        /// </summary>
        /// <param name="areaNo"></param>
        /// <param name="fishEyeDecodeModeType"></param>
        /// <returns></returns>
        private bool SetFishEyeCropPosUpDown(int areaNo, FishEyeDecodeModeType fishEyeDecodeModeType)
        {
            bool ret = false;
            double angle = 0;

            var activeX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (activeX != null)
            {
                // The vertical centre comes from configuration as an integer, is scaled by
                // DEGREE_TO_RAD and is clamped to the limits of the active mode. Panorama and
                // double panorama each use their own configuration key, limits and control
                // property.
                if (fishEyeDecodeModeType == FishEyeDecodeModeType.FishEyeCropPanorama)
                {
                    angle = FishEyeCameraManager.Instance.GetAsInt("FishEyeCorrection_VerticalPosition_Panorama") * DEGREE_TO_RAD;
                    angle = FishEyeLimitAngle(angle, FISHEYE_PANORAMA_UPDOWN_MIN, FISHEYE_PANORAMA_UPDOWN_MAX);

                    activeX.FishEyePanoramaCropPosUpDown = angle;
                }
                else if (fishEyeDecodeModeType == FishEyeDecodeModeType.FishEyeCropDoublePanorama)
                {
                    angle = FishEyeCameraManager.Instance.GetAsInt("FishEyeCorrection_VerticalPosition_WPanorama") * DEGREE_TO_RAD;
                    angle = FishEyeLimitAngle(angle, FISHEYE_WPANORAMA_UPDOWN_MIN, FISHEYE_WPANORAMA_UPDOWN_MAX);

                    activeX.FishEyeDoublePanoramaCropPosUpDown = angle;
                }
                // True is returned for any decode type once the control exists, including types
                // for which nothing was written.
                ret = true;
            }
            return ret;
        }
        #endregion

        #region ActiveX制御関連
        /// <summary>
        /// 値を指定した範囲でリミットする
        /// </summary>
        /// <param name="value"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        private double FishEyeLimitAngle(double value, double min, double max)
        {
            // 有効小数点を第5位にしておく
            min = Math.Truncate(min * 100000) / 100000;
            // Both bounds are truncated toward zero, so 3.1415926 becomes 3.14159 and -1.5707963
            // becomes -1.57079. Each bound therefore moves slightly toward zero, and the clamp
            // uses these truncated limits.
            max = Math.Truncate(max * 100000) / 100000;

            // value is compared with min first and then with max, so if min were above max the
            // result would be max.
            if (value < min)
            {
                value = min;
            }

            if (value > max)
            {
                value = max;
            }

            return value;
        }

        /// <summary>
        /// 魚眼クロップスムーズ移動に関連するコントロールパラメーターを設定する
        /// </summary>
        /// <param name="isEnable"></param>
        private bool SetFishEyeSmoothMove(int areaNo, bool isEnable)
        {
            // All four settings are read from configuration on every call, including calls that
            // only disable movement.
            int moveMode = FishEyeCameraManager.Instance.GetAsInt("FishEye_Smooth_Dewarp");
            int moveTime  = FishEyeCameraManager.Instance.GetAsInt("FishEyeSmoothMoveTime");
            int moveCount = FishEyeCameraManager.Instance.GetAsInt("FishEyeSmoothMoveCount");
            int drawrate = FishEyeCameraManager.Instance.GetAsInt("FishEyeSmoothMaxDrawRate");

            bool animeFlg = false;
            var activeX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (activeX != null)
            {
                if (isEnable)
                {
                    // The mode, time and count are applied before the maximum draw rate, and the
                    // mode is then read back from the control.
                    activeX.FisyEyeCropMoveMode = (int)moveMode;
                    activeX.FishEyeSmoothMoveTime = (int)moveTime;
                    activeX.FishEyeSmoothMoveCount = (int)moveCount;
                    activeX.SetMaxDrawRate((int)drawrate);
                    // True is returned only when the control reports mode 1 after these settings,
                    // so a configured mode other than 1 yields false; disabling always returns
                    // false.
                    if (activeX.FisyEyeCropMoveMode == 1)
                    {
                        animeFlg = true;
                    }
                }
                else
                {
                    // Disabling only zeroes the move mode; the time, count and draw rate set
                    // earlier stay on the control.
                    activeX.FisyEyeCropMoveMode = 0;
                }
            }
            return animeFlg;
        }

        /// <summary>
        /// 魚眼のエレズームスムーズ移動に関連するコントロールパラメーターを設定する
        /// </summary>
        /// <param name="isEnable"></param>
        private bool SetEleZoomSmoothMove(int areaNo, bool isEnable)
        {
            // Uses the same configuration keys as SetFishEyeSmoothMove but applies them to the
            // electronic-zoom properties of the control.
            int moveMode = FishEyeCameraManager.Instance.GetAsInt("FishEye_Smooth_Dewarp");
            int moveTime = FishEyeCameraManager.Instance.GetAsInt("FishEyeSmoothMoveTime");
            int moveCount = FishEyeCameraManager.Instance.GetAsInt("FishEyeSmoothMoveCount");
            int drawrate = FishEyeCameraManager.Instance.GetAsInt("FishEyeSmoothMaxDrawRate");

            bool animeFlg = false;
            var activeX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (activeX != null)
            {
                if (isEnable)
                {
                    activeX.EleZoomCropMoveMode = (int)moveMode;
                    activeX.EleZoomSmoothMoveTime = (int)moveTime;
                    activeX.EleZoomSmoothMoveCount = (int)moveCount;
                    activeX.SetMaxDrawRate((int)drawrate);
                    // The return value is taken from FisyEyeCropMoveMode rather than from the
                    // electronic-zoom mode just written, so it reflects whatever that property
                    // already holds.
                    if (activeX.FisyEyeCropMoveMode == 1)
                    {
                        animeFlg = true;
                    }
                }
                else
                {
                    //単なるエレズームの場合はスムーズ移動しない
                    activeX.EleZoomCropMoveMode = 0;
                }
            }
            return animeFlg;
        }

        /// <summary>
        /// 指定したカメラの魚眼動作中フラグを変更し、
        /// 動作中ではなくなった場合には指定したカメラのクロップ情報を記録する
        /// </summary>
        /// <param name="cameraId"></param>
        /// <param name="isMoving"></param>
        public void ChangeFishEyeSmoothMoving(int cameraId, bool isMoving)
        {
            // Camera ID 0 is ignored, and only the first area showing the camera is handled
            // because of the break below.
            if (cameraId != 0)
            {
                for (int areaNo = 0; areaNo < _area.Length; areaNo++)
                {
                    if (cameraId == _area[areaNo].imageInfo.cameraID)
                    {
                        // 移動が止まったか
                        bool oldSimoothMoving = GetFishEyeSmoothMoving(areaNo);
                        // Recording happens only on the transition from moving to stopped, which
                        // is why the old flag must be read before SetFishEyeSmoothMoving
                        // overwrites it.
                        if ((oldSimoothMoving != isMoving) && (!isMoving))
                        {
                            // 魚眼映像で等倍でなければクロップ値を記録する
                            FishEyeReceiveModeType receiveType;
                            FishEyeDecodeModeType decodeType;
                            GetFishEyeMode(areaNo, out receiveType, out decodeType);
                            // Positions are recorded only for direct fish-eye reception.
                            // Single-crop and four-crop views store crop positions with PTZ data,
                            // double panorama goes to KeepFishEyeDoublePanoramaInfo, and plain
                            // fish-eye or panorama decoding records nothing.
                            if (receiveType == FishEyeReceiveModeType.FishEye)
                            {
                                switch (decodeType)
                                {
                                    // クロップ値を記録
                                    case FishEyeDecodeModeType.FishEyeCrop1:
                                    case FishEyeDecodeModeType.FishEyeCrop4:
                                        KeepFishEyeCropInfo(areaNo, true);
                                        break;
                                    // パノラマの設定(値を記録し、他のカメラと同じを設定する）
                                    case FishEyeDecodeModeType.FishEyeCropDoublePanorama:
                                        KeepFishEyeDoublePanoramaInfo(areaNo);
                                        break;
                                }
                            }
                        }
                        // The flag is updated for the matched area whether or not anything was
                        // recorded.
                        SetFishEyeSmoothMoving(areaNo, isMoving);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// スムーズ移動中フラグを変更する（パラメータの記録は行わない）
        /// </summary>
        /// <param name="areaNo"></param>
        /// <param name="isMoving"></param>
        public void SetFishEyeSmoothMoving(int areaNo, bool isMoving)
        {
            var activeX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (activeX != null)
            {
                activeX.FisheyeSmoothMoving = isMoving;
            }
        }

        public bool GetFishEyeSmoothMoving(int areaNo)
        {
            // Returns false when the area has no control, which ChangeFishEyeSmoothMoving then
            // treats as not moving.
            bool ret = false;
            var activeX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (activeX != null)
            {
                ret = activeX.FisheyeSmoothMoving;
            }

            return ret;
        }

        /// <summary>
        /// 指定したカメラが魚眼展開としてパノラマもしくはダブルパノラマ表示をしているか
        /// </summary>
        /// <param name="areaNo"></param>
        /// <returns></returns>
        public bool IsFisheyeDecodePanoramaOrDoublePanorama(int areaNo)
        {
            bool ret = false;
            var activeX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (activeX != null)
            {
                FishEyeReceiveModeType receiveType;
                FishEyeDecodeModeType decodeType;
                GetFishEyeMode(areaNo, out receiveType, out decodeType);
                // A panorama decode counts only when the stream itself is received as full
                // fish-eye; other receive modes, a missing control or an error give false.
                if (receiveType == FishEyeReceiveModeType.FishEye)
                {
                    if ((FishEyeDecodeModeType.FishEyeCropPanorama == decodeType) || (FishEyeDecodeModeType.FishEyeCropDoublePanorama == decodeType))
                    {
                        ret = true;
                    }
                }
            }

            return ret;
        }

        #endregion

        /// <summary>
        /// 指定したカメラがエレズームをしていなければtrue
        /// </summary>
        /// <param name="areaNo"></param>
        public bool IsNotEleZoom(int areaNo)
        {
            bool ret = false;
            var activeX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (activeX != null)
            {
                int x1, x2, y1, y2;
                // The four outputs are compared as two spans: the decoded width against the third
                // value minus the first, and the decoded height against the fourth minus the
                // second. True is returned only when both match.
                activeX.GetViewPosition(out x1, out x2, out y1, out y2);
                if ((activeX.ImageDecodeWidth == y1 - x1) && (activeX.ImageDecodeHeight == y2 - x2))
                {
                    ret = true;
                }
            }
            return ret;
        }

        #region クロップ位置保持関連
        /// <summary>
        /// 指定したカメラのクロップ位置を記録する
        /// </summary>
        /// <param name="areaNo"></param>
        /// <param name="keepPtzInfo"></param>
        public void KeepFishEyeCropInfo(int areaNo, bool keepPtzInfo)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "KeepFishEyeCropInfo() areaNo=" + areaNo);

            // With camera ID 0, nothing is cached and nothing is written.
            int cameraID = _area[areaNo].imageInfo.cameraID;

            if (cameraID != 0)
            {
                // An existing cache entry is updated in place, so fields not touched below, such
                // as DP, keep what was stored; otherwise a fresh entry is created.
                FishEyeCropPosData posData = FishEyeCropPosManager.Instance.GetCropPos((int)_playState, cameraID);
                if (posData == null)
                {
                    posData = new FishEyeCropPosData();
                }

                FishEyeReceiveModeType receiveType;
                FishEyeDecodeModeType decodeType;
                GetFishEyeMode(areaNo, out receiveType, out decodeType);
                // Nothing is stored unless the stream is received as full fish-eye.
                if (receiveType == FishEyeReceiveModeType.FishEye)
                {
                    int viewPos = 0;
                    // Type records the decode layout as 0 to 4, and viewPos is the number of crops
                    // to read: 1 for single crop, 4 for four crops and 0 for the rest, which skips
                    // the loop below. An Other decode type leaves Type as it was.
                    switch (decodeType)
                    {
                        case FishEyeDecodeModeType.FishEye:
                            posData.Type = 0;
                            viewPos = 0;
                            break;
                        case FishEyeDecodeModeType.FishEyeCrop1:
                            posData.Type = 1;
                            viewPos = 1;
                            break;
                        case FishEyeDecodeModeType.FishEyeCrop4:
                            posData.Type = 2;
                            viewPos = 4;
                            break;
                        case FishEyeDecodeModeType.FishEyeCropPanorama:
                            posData.Type = 3;
                            viewPos = 0;
                            break;
                        case FishEyeDecodeModeType.FishEyeCropDoublePanorama:
                            posData.Type = 4;
                            viewPos = 0;
                            break;
                    }

                    // PTZ情報を取得
                    if (keepPtzInfo)
                    {
                        for (int cropno = 0; cropno < viewPos; cropno++)
                        {
                            double x, y, z;
                            // Crop numbers passed to the control are 1-based, so loop index 0 is
                            // read as crop 1; a crop whose read fails keeps its earlier cached
                            // value.
                            if (GetFishEyeCropPosRate(areaNo, cropno + 1, out x, out y, out z))
                            {
                                // Single-crop values go to slot 0 of X1, Y1 and Z1, and four-crop
                                // values go to the matching slot of X4, Y4 and Z4.
                                if ((receiveType == FishEyeReceiveModeType.FishEye) && (decodeType == FishEyeDecodeModeType.FishEyeCrop1) && (viewPos <= 1))
                                {
                                    posData.X1[0] = x;
                                    posData.Y1[0] = y;
                                    posData.Z1[0] = z;
                                }
                                else if ((receiveType == FishEyeReceiveModeType.FishEye) && (decodeType == FishEyeDecodeModeType.FishEyeCrop4) && (viewPos <= 4))
                                {
                                    posData.X4[cropno] = x;
                                    posData.Y4[cropno] = y;
                                    posData.Z4[cropno] = z;
                                }
                            }
                        }
                    }
                    // The save time is stamped even when keepPtzInfo is false, and the entry is
                    // then stored under the current play state and camera.
                    posData.SaveTime = DateTime.Now;

                    // メモリに格納
                    FishEyeCropPosManager.Instance.SetCropPos((int)_playState, cameraID, posData);

                    // ライブの場合は、保存情報DBに格納する。
                    if (_playState == PlayStateType.LIVE)
                    {
                        // Only live play with PTZ data for single-crop or four-crop views is
                        // written to the database; other play states update the cache only.
                        if (keepPtzInfo)
                        {
                            if ((decodeType == FishEyeDecodeModeType.FishEyeCrop1) || (decodeType == FishEyeDecodeModeType.FishEyeCrop4))
                            {
                                List<FishEyeCropInfoModel> modelList = new List<FishEyeCropInfoModel>();
                                // A failed database read (non-zero result) skips the write
                                // entirely.
                                if (ASDBRemoteObjectWrapper.GetFishEyeCropInfoList(_area[areaNo].imageInfo.cameraID, ref modelList) == 0)
                                {
                                    FishEyeCropInfoModel model = null;

                                    if (modelList.Count >= 1)
                                    {
                                        // The first stored model is cloned, so fields not changed
                                        // here, such as the panorama angles, are sent back as they
                                        // were; with no stored model, a new one is made for this
                                        // camera.
                                        model = (FishEyeCropInfoModel)modelList[0].Clone();
                                    }
                                    else
                                    {
                                        model = new FishEyeCropInfoModel();
                                        model.CameraID = _area[areaNo].imageInfo.cameraID;
                                    }

                                    if (decodeType == FishEyeDecodeModeType.FishEyeCrop1)
                                    {
                                        double x, y, z;
                                        // The crop is re-read only as a gate; the values written
                                        // come from posData filled above, not from this read.
                                        if (GetFishEyeCropPosRate(areaNo, 1, out x, out y, out z))
                                        {
                                            model.Crop1PtzPos[0].PosX = posData.X1[0];
                                            model.Crop1PtzPos[0].PosY = posData.Y1[0];
                                            model.Crop1PtzPos[0].PosZ = posData.Z1[0];
                                        }
                                    }
                                    else if (decodeType == FishEyeDecodeModeType.FishEyeCrop4)
                                    {
                                        for (int idx = 0; idx < 4; idx++)
                                        {
                                            double x, y, z;

                                            // Each of the four crops is copied only when its
                                            // re-read succeeds, so a crop whose read fails keeps
                                            // the model's stored position.
                                            if (GetFishEyeCropPosRate(areaNo, idx + 1, out x, out y, out z))
                                            {
                                                model.Crop4PtzPos[idx].PosX = posData.X4[idx];
                                                model.Crop4PtzPos[idx].PosY = posData.Y4[idx];
                                                model.Crop4PtzPos[idx].PosZ = posData.Z4[idx];
                                            }
                                        }
                                    }
                                    // The merged model is sent as a one-item list.
                                    ASDBRemoteObjectWrapper.SetFishEyeCropInfoList(new List<FishEyeCropInfoModel>() { model });
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
