/*
 * Switches a camera area's fisheye decode mode and manages where the cropped views cut from the
 * fisheye image sit, working through the area's IVideoActiveX control. A mode change first sizes
 * the crops. It then positions each crop from a stored record, else the camera's own preset, else
 * a fixed default. After that it sets installation style, decode rate and decode mode, and calls
 * the Keep methods to store the outcome. The other helpers convert crop coordinates between view
 * pixels, fractions of the view size and a caller's own width and height. They also clamp
 * positions read back from the control and resend them to it when they stray too far.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    public partial class ImageAreaUC : UserControl
    {
        /// <summary>
        /// Entry point for a decode mode change. It acts only when the receive mode is Normal and
        /// the requested mode differs from the current one. Crop sizing must succeed before
        /// anything else runs. Decode mode, rate and stored info are updated only when the chosen
        /// mode's positioning succeeds.
        /// </summary>
        public void OperatesCameraFishEyeDecodeMode(int areaNo, FishEyeDecodeModeType fishEyeDecodeModeType)
        {
            // Both steps here run before any mode check. SelectFrameMove is cleared and the
            // notification is attempted even when the request turns out to change nothing.
            SelectFrameMove = false;
            ReturnInfo info = new ReturnInfo(18, 0, 0, null, null);
            // The ReturnInfo is sent only when the MainAPRemoteObject client is registered.
            // Otherwise the notification is skipped without any error.
            if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
            {
                MainAPRemoteObjectWrapper.NotifyMessageReturn((MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), info);
            }


            FishEyeReceiveModeType currentFishEyeReceiveMode = FishEyeReceiveModeType.Normal;
            FishEyeDecodeModeType currentFishEyeDecodeMode = FishEyeDecodeModeType.Normal;
            // The current receive and decode modes come from GetFishEyeMode. They gate the whole
            // method, and the receive mode is later passed unchanged to SetFishEyeDecodeMode.
            GetFishEyeMode(areaNo, out currentFishEyeReceiveMode, out currentFishEyeDecodeMode);
            // Filled by SetFishEyeInstallationStyle2 in every named case. It stays 0 only in the
            // default branch, which never reaches SetFishEyeDecodeMode.
            int deviceType = 0;

            // Any receive mode other than Normal leaves the camera untouched. Only the
            // notification above has happened in that case.
            if (currentFishEyeReceiveMode == FishEyeReceiveModeType.Normal)
            {
                // Requesting the mode already in effect is a no-op. Crops are not re-sized,
                // re-positioned or re-saved.
                if (fishEyeDecodeModeType != currentFishEyeDecodeMode)
                {
                    // 魚眼駆動用サイズ設定を行う
                    if (this.SetFishEyeCropSize(areaNo, fishEyeDecodeModeType))
                    {
                        // These flags decide which Keep methods run after success. isSaveCropPos
                        // is passed to KeepFishEyeCropInfo as an argument, while the other two
                        // only gate whether their Keep call happens at all.
                        bool isSaveCropPos = false;         // 最終切り出し座標をレジストリへ保存する必要があるか
                        bool isSuccess = false;             // 設定動作成功か
                        bool isSavePanStartAngle = false;   // パノラマ開始角度をレジストリへ保存する必要があるか
                        bool isSaveDoubleInfo = false;      // 2PTZ化情報をレジストリへ保存する必要があるか

                        // Each crop mode tries its sources in a fixed order, stored record first,
                        // then camera data, then a computed default. A later source runs only when
                        // the earlier one returned false.
                        switch (fishEyeDecodeModeType)
                        {
                            case FishEyeDecodeModeType.FishEye:
                                {
                                    // The full fisheye view needs no crop position, so this case
                                    // succeeds unconditionally. Crop positions are marked as not
                                    // to be saved.
                                    isSuccess = true;
                                    isSaveCropPos = false;
                                    // 設置形態を設定する
                                    deviceType = this.SetFishEyeInstallationStyle2(areaNo, fishEyeDecodeModeType);
                                }
                                break;

                            case FishEyeDecodeModeType.FishEyeCrop1:
                                {
                                    // Smooth movement is turned off before the crop is positioned.
                                    // SetFishEyeCropPosFishEyeControl is the path that turns it on
                                    // again.
                                    SetFishEyeSmoothMove(areaNo, false);

                                    // 前回のＰＴＺ座標値が取得できれば、その値を採用する
                                    bool hasFocus = false;
                                    // The stored record goes to crop 1. When it is missing or all
                                    // zero, camera preset 1 is tried, then the default centre for
                                    // preset slot 1.
                                    hasFocus = SetFishEyeCropPosRegistry(areaNo, fishEyeDecodeModeType, 1);

                                    // 登録情報がなければ、カメラそのものが持つ"PITCHING"プリセットを使用する
                                    if (!hasFocus)
                                    {
                                        // 切り出し画像#1（カメラプリセット#1）
                                        hasFocus = SetFishEyeCropPitchingPreset(areaNo, 1, 1);
                                    }

                                    // カメラに登録がない場合は、画面中心のデフォルトを利用する
                                    if (!hasFocus)
                                    {
                                        // 切り出し画像#1（プリセット設定があればそれに準拠、初期センタリング）
                                        hasFocus = SetFishEyeCropPosDefault(areaNo, 1, 1);
                                    }

                                    // 切り出し座標OKなら魚眼画像駆動
                                    if (hasFocus)
                                    {
                                        // Crop positions are saved only when a position was
                                        // actually applied.
                                        isSuccess = true;
                                        isSaveCropPos = true;
                                    }

                                    // 魚眼表示モードによって設置形態の設定が変わるため再設定する
                                    deviceType = this.SetFishEyeInstallationStyle2(areaNo, fishEyeDecodeModeType);
                                }
                                break;

                            case FishEyeDecodeModeType.FishEyeCrop4:
                                {
                                    SetFishEyeSmoothMove(areaNo, false);

                                    // 前回の4分割エリアのＰＴＺ座標値が取得できれば、その値を採用する
                                    bool hasFocus1 = false;
                                    // All four stored lookups run before any camera preset, so the
                                    // fallback chain works per crop. Example: if crops 1 and 3
                                    // have stored records, crops 2 and 4 try camera presets 2 and
                                    // 4. Only the ones still failing after that get the default
                                    // positions.
                                    bool hasFocus2 = false;
                                    bool hasFocus3 = false;
                                    bool hasFocus4 = false;
                                    hasFocus1 = SetFishEyeCropPosRegistry(areaNo, fishEyeDecodeModeType, 1);
                                    hasFocus2 = SetFishEyeCropPosRegistry(areaNo, fishEyeDecodeModeType, 2);
                                    hasFocus3 = SetFishEyeCropPosRegistry(areaNo, fishEyeDecodeModeType, 3);
                                    hasFocus4 = SetFishEyeCropPosRegistry(areaNo, fishEyeDecodeModeType, 4);

                                    // 登録情報がなければ、カメラそのものが持つ切り出し座標値を採用する
                                    if (!hasFocus1)
                                    {
                                        // Preset number and crop number are the same here, so crop
                                        // n always takes camera preset n.
                                        hasFocus1 = SetFishEyeCropPitchingPreset(areaNo, 1, 1);
                                    }
                                    if (!hasFocus2)
                                    {
                                        hasFocus2 = SetFishEyeCropPitchingPreset(areaNo, 2, 2);
                                    }
                                    if (!hasFocus3)
                                    {
                                        hasFocus3 = SetFishEyeCropPitchingPreset(areaNo, 3, 3);
                                    }
                                    if (!hasFocus4)
                                    {
                                        hasFocus4 = SetFishEyeCropPitchingPreset(areaNo, 4, 4);
                                    }

                                    // カメラに登録がない場合は、画面中心のデフォルトを利用する
                                    if (!hasFocus1)
                                    {
                                        // In the default pass, the first argument picks one of
                                        // four fixed positions in SetFishEyeCropPosDefault. Crop n
                                        // gets position n.
                                        hasFocus1 = SetFishEyeCropPosDefault(areaNo, 1, 1);
                                    }
                                    if (!hasFocus2)
                                    {
                                        hasFocus2 = SetFishEyeCropPosDefault(areaNo, 2, 2);
                                    }
                                    if (!hasFocus3)
                                    {
                                        hasFocus3 = SetFishEyeCropPosDefault(areaNo, 3, 3);
                                    }
                                    if (!hasFocus4)
                                    {
                                        hasFocus4 = SetFishEyeCropPosDefault(areaNo, 4, 4);
                                    }

                                    // 切り出し座標OKなら魚眼画像駆動
                                    if (hasFocus1 && hasFocus2 && hasFocus3 && hasFocus4)
                                    {
                                        isSuccess = true;
                                        isSaveCropPos = true;
                                    }

                                    // 魚眼表示モードによって設置形態の設定が変わるため再設定する
                                    deviceType = this.SetFishEyeInstallationStyle2(areaNo, fishEyeDecodeModeType);
                                }
                                break;

                            case FishEyeDecodeModeType.FishEyeCropPanorama:
                                {
                                    SetFishEyeSmoothMove(areaNo, false);

                                    // 切り出し画像#1のパノラマ開始角度を仮で設定し、
                                    // 前回のＰＴＺ座標値が取得できれば、その値を採用する
                                    bool hasFocus = false;
                                    // The panorama start angle comes from the stored record first.
                                    // There are no per-crop positions to try in this mode.
                                    hasFocus = SetFishEyePanoramaStartAngleRegistry(areaNo, fishEyeDecodeModeType);

                                    // 登録情報がなければ、カメラそのものが持つ開始角度値を採用する
                                    if (!hasFocus)
                                    {
                                        // The method name is spelled as declared. It supplies the
                                        // camera's own start angle when no stored one exists.
                                        hasFocus = SetFishEyePanoramaStartAngleDefalut(areaNo);
                                    }

                                    // 切り出し座標OKなら魚眼画像駆動
                                    if (hasFocus)
                                    {
                                        isSuccess = true;
                                        isSaveCropPos = true;
                                        // On success, the crop info and the panorama start angle
                                        // are both saved.
                                        isSavePanStartAngle = true;
                                    }

                                    // 魚眼表示モードによって設置形態の設定が変わるため再設定する
                                    deviceType = this.SetFishEyeInstallationStyle2(areaNo, fishEyeDecodeModeType);

                                    // パノラマEXはここでクロップしないので座標をデフォルト値に設定する
                                    SetFishEyeCropPosUpDown(areaNo, fishEyeDecodeModeType);
                                }
                                break;

                            case FishEyeDecodeModeType.FishEyeCropDoublePanorama:
                                {
                                    SetFishEyeSmoothMove(areaNo, false);

                                    // 2PTZ化情報を設定し、前回のＰＴＺ座標値が取得できれば、その値を採用する
                                    bool hasFocus = false;
                                    // Double panorama info is read from the stored record first,
                                    // then from the camera's defaults.
                                    hasFocus = SetFishEyeDoublePanoramaInfoRegistry(areaNo, fishEyeDecodeModeType);

                                    // 登録情報がなければ、カメラそのものが持つ座標値を採用する
                                    if (!hasFocus)
                                    {
                                        hasFocus = SetFishEyeDoublePanoramaInfoDefault(areaNo, fishEyeDecodeModeType);
                                    }

                                    // 切り出し座標OKなら魚眼画像駆動
                                    if (hasFocus)
                                    {
                                        isSuccess = true;
                                        isSaveCropPos = true;
                                        // On success, the crop info and the double panorama info
                                        // are both saved.
                                        isSaveDoubleInfo = true;
                                    }

                                    // 魚眼表示モードによって設置形態の設定が変わるため再設定する
                                    deviceType = this.SetFishEyeInstallationStyle2(areaNo, fishEyeDecodeModeType);

                                    // パノラマEXはここでクロップしないので座標をデフォルト値に設定する
                                    SetFishEyeCropPosUpDown(areaNo, fishEyeDecodeModeType);
                                }
                                break;

                            // Normal and any other unlisted mode end here. SetFishEyeCropSize has
                            // already been applied, but decode mode and stored info stay as they
                            // were.
                            default:
                                isSuccess = false;
                                isSaveCropPos = false;
                                break;
                        }

                        if (isSuccess)
                        {
                            // Electronic zoom is switched on before rate and decode mode are set,
                            // and only on a successful change.
                            GetIVideoActiveXOfSpecifiedArea(_selectPositon).ElectronicZoom = ElectronicZoomValue.On;
                            // Every successful mode change resets the crop number to 1, whatever
                            // the mode.
                            this.FishEyeCropNumber = 1;
                            // The maximum decode rate is set before the decode mode, and its
                            // result is ignored. The decode mode receives the current receive
                            // mode, which is always Normal here, together with the installation
                            // style value.
                            SetFishEyeDecodeMaxRate(areaNo, fishEyeDecodeModeType);
                            SetFishEyeDecodeMode(areaNo, currentFishEyeReceiveMode, fishEyeDecodeModeType, deviceType);
                            // The four-way split skips this Refresh. Every other successful mode
                            // repaints the control right away.
                            if (fishEyeDecodeModeType != FishEyeDecodeModeType.FishEyeCrop4)
                                this.Refresh();

                            // 情報バーの座標値連続取得時にまとめて返信するため遅延挿入
                            System.Threading.Thread.Sleep(INFOBAR_RENEWCOUNT);

                            // レジストリ情報を更新する
                            this.KeepFishEyeCropInfo(areaNo, isSaveCropPos);
                            if (isSavePanStartAngle)
                            {
                                this.KeepFishEyePanoramaStartAngle(areaNo);
                            }
                            if (isSaveDoubleInfo)
                            {
                                this.KeepFishEyeDoublePanoramaInfo(areaNo);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 現在の魚眼駆動範囲からサイズを取得し、その駆動方式に適したサイズを設定する。
        /// </summary>
        /// <param name="areaNo"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private bool SetFishEyeCropSize(int areaNo, FishEyeDecodeModeType type)
        {
            // Runs before any positioning in a mode change. A false return stops
            // OperatesCameraFishEyeDecodeMode before any crop is touched.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                "SetFishEyeCropSize() areaNo=" + areaNo.ToString()
                + ", decType=" + type.ToString());

            // Returns false when the area has no video control. Otherwise the control's own result
            // is returned, and the control receives the enum's integer value.
            bool result = false;
            IVideoActiveX iVideoX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (null != iVideoX)
            {
                result = iVideoX.SetFishEyeCropSizeAll((int)type);
            }
            return result;
        }


        /// <summary>
        /// 魚眼駆動方式に適したデコード最大レートを設定する。
        /// </summary>
        /// <param name="areaNo"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private bool SetFishEyeDecodeMaxRate(int areaNo, FishEyeDecodeModeType type)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                "SetFishEyeDecodeMaxRate() areaNo=" + areaNo.ToString()
                + ", decType=" + type.ToString());

            // The only caller here ignores the return value, so a failed rate setting does not
            // stop the mode change.
            bool result = false;
            IVideoActiveX iVideoX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (null != iVideoX)
            {
                result = iVideoX.SetFishEyeDecodeMaxRateForType((int)type);
            }
            return result;
        }


        /// <summary>
        /// 魚眼駆動デコードサイズ情報クリア
        /// </summary>
        /// <param name="areaNo"></param>
        /// <returns></returns>
        public bool ClearFishEyeDecodeMaxRate(int areaNo)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                "ClearFishEyeDecodeMaxRate() areaNo=" + areaNo.ToString());

            // Returns false when the area has no video control. Otherwise it passes through the
            // control's result.
            bool result = false;
            IVideoActiveX iVideoX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (null != iVideoX)
            {
                result = iVideoX.ClearFishEyeDecodeMaxRate();
            }
            return result;
        }


        /// <summary>
        /// 切り出し可能範囲（魚眼画像）の横ピクセル数を取得する。
        /// </summary>
        /// <param name="areaNo"></param>
        /// <returns></returns>
        public int GetFishEyeImageSize(int areaNo)
        {
            // A result of 0 means the size is unavailable, either because there is no control or
            // because a decoded dimension is not positive. The log then shows -1 for a missing
            // control.
            int size = 0;

            int width = -1;
            int height = -1;
            IVideoActiveX iVideoX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (null != iVideoX)
            {
                width = iVideoX.FishEyeImageDecodeWidth;
                height = iVideoX.FishEyeImageDecodeHeight;
                // Height is only checked for being positive and is never returned. A 640×320
                // decode returns 640.
                if (0 < width && 0 < height)
                {
                    // ★現在、横長画像しか取得できない仕様の為、幅のみを加味する
                    size = width;
                }
            }

            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                "GetFishEyeImageSize() areaNo=" + areaNo.ToString()
                + ", width=" + width.ToString()
                + ", height=" + height.ToString());

            return size;
        }


        /// <summary>
        /// 指定切り出し画像の座標値をレジストリからロードし、設定する。
        /// </summary>
        /// <param name="areaNo"></param>
        /// <param name="fishEyeDecodeModeType"></param>
        /// <param name="cropNumber"></param>
        /// <returns></returns>
        private bool SetFishEyeCropPosRegistry(int areaNo
            , FishEyeDecodeModeType fishEyeDecodeModeType, int cropNumber)
        {
            // Loads a stored crop position and applies it. It returns false so that callers fall
            // back to the camera preset when there is no usable record.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                "SetFishEyeCropPosRegistry() areaNo=" + areaNo.ToString()
                + ", cropNo=" + cropNumber.ToString());

            // Passes for Crop1 with a crop number of at least 1, and for Crop4 with any crop
            // number. The array indexing below is guarded by its own 1 to 4 check.
            if ((1 <= cropNumber && fishEyeDecodeModeType == FishEyeDecodeModeType.FishEyeCrop1)
                || (FishEyeDecodeModeType.FishEyeCrop4 == fishEyeDecodeModeType))
            {
                // Stored positions are looked up by the current play state and this area's camera
                // ID. Crop1 uses slot 0 of the single-crop arrays, and Crop4 uses slot
                // cropNumber−1 of the four-crop arrays.
                FishEyeCropPosData data = FishEyeCropPosManager.Instance.GetCropPos((int)_playState, _area[areaNo].imageInfo.cameraID);
                double ptzX = 0;
                double ptzY = 0;
                double ptzZ = 0;
                // Stays true when there is no stored data or when the data was stored under
                // PlayStateMultiAspect4to3. In both cases the registered list below replaces the
                // values.
                bool isAreaChange = true;
                if (null != data)
                {
                    if (FishEyeDecodeModeType.FishEyeCrop1 == fishEyeDecodeModeType)
                    {
                        ptzX = data.X1[0];
                        ptzY = data.Y1[0];
                        ptzZ = data.Z1[0];
                    }
                    else if ((FishEyeDecodeModeType.FishEyeCrop4 == fishEyeDecodeModeType)
                        && (1 <= cropNumber && cropNumber <= 4))
                    {
                        ptzX = data.X4[cropNumber - 1];
                        ptzY = data.Y4[cropNumber - 1];
                        ptzZ = data.Z4[cropNumber - 1];
                    }
                    // Data stored under any other play state is used as read, and the registered
                    // list is not consulted.
                    if (FishEyeCropPosManager.PlayStateType.PlayStateMultiAspect4to3
                        != data.playState)
                    {
                        isAreaChange = false;
                    }
                }
                // ファイルにデータが無い場合、登録情報からデータを取得
                if (isAreaChange)
                {
                    List<FishEyeCropInfoModel> list = new List<FishEyeCropInfoModel>();
                    // The first list entry is used only when the call returns 0 and the list is
                    // not empty. Otherwise the values from the stored data stay, or remain zero
                    // when there was none.
                    if ((0 == ASDBRemoteObjectWrapper
                        .GetFishEyeCropInfoList(_area[areaNo].imageInfo.cameraID
                        , ref list))
                        && 1 <= list.Count)
                    {
                        if (FishEyeDecodeModeType.FishEyeCrop1 == fishEyeDecodeModeType)
                        {
                            FishEyeCropPos one = list[0].Crop1PtzPos[0];
                            ptzX = one.PosX;
                            ptzY = one.PosY;
                            ptzZ = one.PosZ;
                        }
                        else if ((FishEyeDecodeModeType.FishEyeCrop4 == fishEyeDecodeModeType)
                            && (1 <= cropNumber && cropNumber <= 4))
                        {
                            // cropNumber−1 indexes Crop4PtzPos, so crop 1 reads element 0.
                            FishEyeCropPos four = list[0].Crop4PtzPos[cropNumber - 1];
                            ptzX = four.PosX;
                            ptzY = four.PosY;
                            ptzZ = four.PosZ;
                        }
                    }
                }
                // isAreaChange is true whenever data is null, so this block is reached each time
                // the mode gate above passes.
                if (null != data || isAreaChange)
                {
                    // All three values at zero count as no stored position. The false return sends
                    // the caller on to the camera preset.
                    if (ptzX == 0 && ptzY == 0 && ptzZ == 0)
                    {
                        return false;
                    }
                    bool isSuccess = false;
                    // 魚眼上データを優先する為、エリア座標を指定
                    if (SetFishEyeCropPosRate(areaNo, cropNumber, ptzX, ptzY)
                        && SetFishEyeZoomRate(areaNo, cropNumber, ptzZ, false))
                    {
                        isSuccess = true;
                    }
                    return isSuccess;
                }
            }
            return false;
        }


        /// <summary>
        /// 指定切り出し画像の座標値として、カメラプリセットの指定値を設定する。
        /// </summary>
        /// <param name="areaNo"></param>
        /// <param name="presetNo">1～4</param>
        /// <param name="cropNumber"></param>
        /// <returns></returns>
        private bool SetFishEyeCropPitchingPreset(int areaNo, int presetNo, int cropNumber)
        {
            // Copies a preset stored on the camera onto a crop. It returns false when there is no
            // control, the preset is null, or either setting call returns non-zero.
            bool result = false;

            IVideoActiveX iVideoX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (null != iVideoX)
            {
                PresetInfo info = iVideoX.GetFishEyePresetInfo(presetNo);
                if (null != info)
                {
                    APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                        "SetFishEyeCropPitchingPreset() areaNo=" + areaNo.ToString()
                        + ", cropNo=" + cropNumber.ToString()
                        + ", rpyz=(" + info.Roll.ToString()
                        + ", " + info.Pitch.ToString()
                        + ", " + info.Yaw.ToString()
                        + ", " + info.Zoom.ToString()
                        + ")");
                    // The && short-circuits, so the zoom ratio is sent only after the roll, pitch
                    // and yaw call returns 0.
                    if (0 == iVideoX.SetFishEyeCropPitching(cropNumber, info.Roll, info.Pitch, info.Yaw)
                        && 0 == iVideoX.SetFishEyeZoomRatio(cropNumber, info.Zoom))
                    {
                        result = true;
                    }
                    else
                    {
                        APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                            "SetFishEyeCropPitchingPreset() ★★★座標設定エラー");
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// 指定切り出し画像をPitching/Rolling/Windingで設定する。
        /// </summary>
        /// <param name="areaNo"></param>
        /// <param name="cropNumber"></param>
        /// <param name="roll"></param>
        /// <param name="pitch"></param>
        /// <param name="yaw"></param>
        /// <returns></returns>
        private bool SetFishEyeCropPitchingPTZ(int areaNo, int cropNumber
            , double roll, double pitch, double yaw)
        {
            // Applies raw roll, pitch and yaw to one crop without touching its zoom. It returns
            // true only when the control returns 0.
            bool result = false;

            IVideoActiveX iVideoX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (null != iVideoX)
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                    "SetFishEyeCropPitchingPTZ() areaNo=" + areaNo.ToString()
                    + ", cropNo=" + cropNumber.ToString()
                    + ", rpy=(" + roll.ToString()
                    + ", " + pitch.ToString()
                    + ", " + yaw.ToString()
                    + ")");
                if (0 == iVideoX.SetFishEyeCropPitching(cropNumber, roll, pitch, yaw))
                {
                    result = true;
                }
                else
                {
                    APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                        "SetFishEyeCropPitchingPTZ() ★★★座標設定エラー");
                }
            }

            return result;
        }


        /// <summary>
        /// 指定切り出し画像の座標値を、固定の値で設定する。
        /// </summary>
        /// <param name="areaNo"></param>
        /// <param name="cropNumber"></param>
        /// <returns></returns>
        private bool SetFishEyeCropPos(int areaNo, int cropNumber, int x, int y)
        {
            // Sets a crop from pixel coordinates in mode 1, which the log labels as specified on
            // the crop image. It fails without calling the control when the view size is not
            // positive.
            bool result = false;

            IVideoActiveX iVideoX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (null != iVideoX)
            {
                // 画像ビューのサイズを取得（魚眼座標は余黒を含んでいる）
                int viewWidth = iVideoX.ViewWidth;
                int viewHeight = iVideoX.ViewHeight;

                if (0 < viewWidth && 0 < viewHeight)
                {
                    // 座標値補正
                    Point ptChange = ChangeCropPos(cropNumber, x, y, viewWidth, viewHeight);
                    // The position sent is the one returned by ChangeCropPos, not the caller's raw
                    // x and y.
                    x = ptChange.X;
                    y = ptChange.Y;

                    // 座標引数に '1' を指定
                    // 切り出し画像の座標値範囲内かどうかは判定しない
                    // 引数に、実際に見えている画像ビューの横ピクセル数を指定 ⇒ カメラ側を補正する
                    APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                    "SetFishEyeCropPos() areaNo=" + areaNo.ToString()
                        + ", cropNo=" + cropNumber.ToString()
                        + ", xy=(" + x.ToString()
                        + ", " + y.ToString()
                        + "), view=(" + viewWidth.ToString()
                        + ", " + viewHeight.ToString()
                        + "), mode=切り出し画像上指定");
                    if (0 == iVideoX.SetFishEyeCropPos(cropNumber, x, y, 1))
                    {
                        result = true;
                    }
                    else
                    {
                        APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                            "SetFishEyeCropPos() ★★★座標設定エラー");
                    }
                }
                else
                {
                    APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                        "SetFishEyeCropPos() ★★★描画サイズエラー "
                        + "view=(" + viewWidth.ToString()
                        + ", " + viewHeight.ToString()
                        + ")");
                }
            }

            return result;
        }


        /// <summary>
        /// 指定切り出し画像の座標値をデフォルト値で設定する。
        /// </summary>
        /// <param name="areaNo"></param>
        /// <param name="cropNumber"></param>
        /// <returns></returns>
        private bool SetFishEyeCropPosDefault(int areaNo, int presetNo, int cropNumber)
        {
            // Places a crop at one of four fixed points of the view at zoom 1.0. presetNo picks
            // the point, cropNumber picks the crop, and values outside 1 to 4 return false at
            // once.
            bool result = false;

            if (1 <= presetNo && presetNo <= 4)
            {
                IVideoActiveX iVideoX = GetIVideoActiveXOfSpecifiedArea(areaNo);
                if (null != iVideoX)
                {
                    int x = 0;
                    int y = 0;
                    double zoom = 0.0;

                    // 画像ビューのサイズを取得（魚眼座標は余黒を含んでいる）
                    int viewWidth = iVideoX.ViewWidth;
                    int viewHeight = iVideoX.ViewHeight;

                    // セレクトフレームの中心座標を指定する
                    if (0 < viewWidth && 0 < viewHeight)
                    {
                        // For a 640×480 view, slot 1 gives (320, 120), slot 2 gives 640×11/16=440
                        // and 240, slot 3 gives (320, 360), and slot 4 gives 640×5/16=200 and 240.
                        // Integer division drops any remainder.
                        switch (presetNo)
                        {
                            case 1:
                                x = viewWidth / 2;
                                y = viewHeight / 4;
                                zoom = 1.0;
                                break;
                            case 2:
                                x = viewWidth * 11 / 16;
                                y = viewHeight / 2;
                                zoom = 1.0;
                                break;
                            case 3:
                                x = viewWidth / 2;
                                y = viewHeight * 3 / 4;
                                zoom = 1.0;
                                break;
                            case 4:
                                x = viewWidth * 5 / 16;
                                y = viewHeight / 2;
                                zoom = 1.0;
                                break;
                            default:
                                break;
                        }

                        // 座標引数には '0' を指定
                        // 切り出し画像の座標値範囲内かどうかは判定しない
                        // 引数に、実際に見えている画像ビューの横ピクセル数を指定 ⇒ カメラ側を補正する
                        APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                            "SetFishEyeCropPosDefault() areaNo=" + areaNo.ToString()
                            + ", cropNo=" + cropNumber.ToString()
                            + ", xyz=(" + x.ToString()
                            + ", " + y.ToString()
                            + ", " + zoom.ToString()
                            + "), view=(" + viewWidth.ToString()
                            + ", " + viewHeight.ToString()
                            + "), mode=魚眼上指定");
                        // Mode 0 is logged as specified on the fisheye view. The zoom is sent only
                        // if the position call returns 0.
                        if (0 == iVideoX.SetFishEyeCropPos(cropNumber, x, y, 0)
                            && 0 == iVideoX.SetFishEyeZoomRatio(cropNumber, zoom))
                        {
                            result = true;
                        }
                        else
                        {
                            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                                "SetFishEyeCropPosDefault() ★★★座標設定エラー");
                        }
                    }
                    else
                    {
                        APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                            "SetFishEyeCropPosDefault() ★★★描画サイズエラー "
                            + "view=(" + viewWidth.ToString()
                            + ", " + viewHeight.ToString()
                            + ")");
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// 指定切り出し画像座標値を、ビューサイズ相対値で設定する。
        /// </summary>
        /// <param name="cropNumber"></param>
        /// <param name="xRate"></param>
        /// <param name="yRate"></param>
        /// <returns></returns>
        private bool SetFishEyeCropPosRate(int areaNo, int cropNumber, double xRate, double yRate)
        {
            // Turns fractions of the view size into pixels and sets the position in mode 0. This
            // is the reverse of GetFishEyeCropPosRate.
            bool result = false;

            IVideoActiveX iVideoX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (null != iVideoX)
            {
                // 画像ビューのサイズを取得（魚眼座標は余黒を含んでいる）
                int viewWidth = iVideoX.ViewWidth;
                int viewHeight = iVideoX.ViewHeight;

                if (0 < viewWidth && 0 < viewHeight)
                {
                    // The cast truncates toward zero. For a 641-pixel width, a rate of 0.5 gives
                    // 320. Rates outside 0 to 1 are passed on without any check.
                    int x = (int)(xRate * viewWidth);
                    int y = (int)(yRate * viewHeight);

                    // 座標引数には '0' を指定
                    // 切り出し画像の座標値範囲内かどうかは判定しない
                    // 引数に、実際に見えている画像ビューの横ピクセル数を指定 ⇒ カメラ側を補正する
                    APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                        "SetFishEyeCropPosRate() areaNo=" + areaNo.ToString()
                        + ", cropNo=" + cropNumber.ToString()
                        + ", xy=(" + x.ToString()
                        + ", " + y.ToString()
                        + "), view=(" + viewWidth.ToString()
                        + ", " + viewHeight.ToString()
                        + "), mode=魚眼上指定");
                    if (0 == iVideoX.SetFishEyeCropPos(cropNumber, x, y, 0))
                    {
                        result = true;
                    }
                    else
                    {
                        APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                            "SetFishEyeCropPosRate() ★★★座標設定エラー");
                    }
                }
                else
                {
                    APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                        "SetFishEyeCropPosRate() ★★★描画サイズエラー "
                        + "view=(" + viewWidth.ToString()
                        + ", " + viewHeight.ToString()
                        + ")");
                }
            }

            return result;
        }


        /// <summary>
        /// 魚眼操作毎の切り出し座標設定
        /// </summary>
        /// <param name="areaNo"></param>
        /// <param name="cropNumber"></param>
        /// <param name="x">切り出し座標X</param>
        /// <param name="y">切り出し座標Y</param>
        /// <param name="width">切り出し画像の横ピクセル数</param>
        /// <param name="height">切り出し画像の縦ピクセル数</param>
        /// <returns></returns>
        public bool SetFishEyeCropPosFishEyeControl(int areaNo, int cropNumber
            , int x, int y, int width, int height
            , out bool isSmooth)
        {
            // Converts a position given in a caller's width×height space into view pixels. Example
            // with a 640×320 decode, a 640×480 view and a 320×240 caller space:
            // offsetY=(640−320)/2=160, then 160×320/320=160. xAdded=160+160=320 and
            // widthAdded=320+320=640. So viewX=320×640/640=320 and viewY=120×480/240=240 for input
            // (160, 120), which reverses the example in GetFishEyeCropPosFishEyeControl.
            bool result = false;
            isSmooth = false;

            IVideoActiveX iVideoX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (null != iVideoX)
            {
                // 画像ビューのサイズを取得（魚眼座標は余黒を含んでいる）
                int viewWidth = iVideoX.ViewWidth;
                int viewHeight = iVideoX.ViewHeight;
                int fishEyeWidth = iVideoX.FishEyeImageDecodeWidth;
                int fishEyeHeight = iVideoX.FishEyeImageDecodeHeight;

                // Both the view size and the decoded fisheye size must be positive. This also
                // guards the divisions below, where width and height come from the caller and are
                // not checked.
                if (0 < viewWidth && 0 < viewHeight
                    && 0 < fishEyeWidth && 0 < fishEyeHeight)
                {
                    // 絵の座標値を魚眼基準に補正
                    // 魚眼画像は横長なので上下に余黒が入っていると考え、その変化分を補正する。
                    // ex) 640 × 320 横長魚眼画像なら 640 × 640 だと仮定して、その時の値を求める。
                    int offsetY = (fishEyeWidth - fishEyeHeight) / 2;   // = 320/2 = 160
                    offsetY = (offsetY * width / fishEyeHeight);        // = 160 * 640/320 = 320
                    int xAdded = x + offsetY;                           // = 0 + 320 = 320
                    int widthAdded = width + (offsetY * 2);             // = 640 + 320*2 = 1280

                    // 座標引数には '0' を指定
                    // 切り出し画像の座標値範囲内かどうかは判定しない
                    // 引数に、実際に見えている画像ビューの横ピクセル数を指定 ⇒ カメラ側を補正する
                    int viewX = xAdded * viewWidth / widthAdded;        // = 320 * 640(ビュー画像の横ピクセル数)/1280(仮の横ピクセル数) = 160
                    int viewY = y * viewHeight / height;                // = 120 * 480(ビュー画像の縦ピクセル数)/480(魚眼画像の縦ピクセル数) = 120
                    APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                        "SetFishEyeCropPosFishEyeControl() areaNo=" + areaNo.ToString()
                        + ", cropNo=" + cropNumber.ToString()
                        + ", xy=(" + viewX.ToString()
                        + ", " + viewY.ToString()
                        + "), view=(" + viewWidth.ToString()
                        + ", " + viewHeight.ToString()
                        + "), fishEye=(" + fishEyeWidth.ToString()
                        + ", " + fishEyeHeight.ToString()
                        + "), mode=魚眼上指定");
                    // Smooth movement is requested before the position is sent. isSmooth reports
                    // only whether that request succeeded, and the position is sent either way.
                    if (SetFishEyeSmoothMove(areaNo, true))
                    {
                        isSmooth = true;
                    }
                    if (0 == iVideoX.SetFishEyeCropPos(cropNumber, viewX, viewY, 0))
                    {
                        result = true;
                    }
                    else
                    {
                        APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                            "SetFishEyeCropPosFishEyeControl() ★★★座標設定エラー");
                    }
                }
                else
                {
                    APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                        "SetFishEyeCropPosFishEyeControl() ★★★描画サイズor魚眼サイズ取得エラー "
                        + "view=(" + viewWidth.ToString()
                        + ", " + viewHeight.ToString()
                        + "), fishEye=(" + fishEyeWidth.ToString()
                        + ", " + fishEyeHeight.ToString()
                        + ")");
                }
            }

            return result;
        }


        /// <summary>
        /// 指定切り出し画像の座標値を取得する（共通）
        /// </summary>
        /// <param name="areaNo"></param>
        /// <param name="cropNumber"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <param name="viewWidth"></param>
        /// <param name="viewHeight"></param>
        /// <param name="fishEyeWidth"></param>
        /// <param name="fishEyeHeight"></param>
        /// <returns></returns>
        private bool GetFishEyeCropPosCommon(int areaNo, int cropNumber
            , out int x, out int y, out double z
            , out int viewWidth, out int viewHeight
            , out int fishEyeWidth, out int fishEyeHeight)
        {
            // Reads a crop's view-pixel position and zoom and clamps them to the view and to a
            // zoom of 1 to 16. It writes corrected values back to the control when the overshoot
            // is large. Callers convert the outputs further.
            bool result = false;

            // Every output starts at -1, so a missing control leaves -1 everywhere with a false
            // result.
            x = -1;
            y = -1;
            z = -1;
            viewWidth = -1;
            viewHeight = -1;
            fishEyeWidth = -1;
            fishEyeHeight = -1;

            IVideoActiveX iVideoX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (null != iVideoX)
            {
                x = iVideoX.GetFishEyeCropPos(cropNumber, 0, 0);
                y = iVideoX.GetFishEyeCropPos(cropNumber, 1, 0);
                z = iVideoX.GetFishEyeZoomRatio(cropNumber);
                viewWidth = iVideoX.ViewWidth;
                viewHeight = iVideoX.ViewHeight;
                fishEyeWidth = iVideoX.FishEyeImageDecodeWidth;
                fishEyeHeight = iVideoX.FishEyeImageDecodeHeight;

                // -9999 from either coordinate read counts as a failed read. After such a failure,
                // or with a non-positive size, the outputs keep the raw values read and the result
                // is false.
                if (-9999 != x && -9999 != y
                    && 0 < viewWidth && 0 < viewHeight
                    && 0 < fishEyeWidth && 0 < fishEyeHeight)
                {
                    result = true;

                    // Each flag turns false when its value had to be clamped. isPTZDeviceRange
                    // turns false when a coordinate overshot by more than 18% of its view
                    // dimension.
                    bool isSelfCorrectionX = true;
                    bool isSelfCorrectionY = true;
                    bool isSelfCorrectionZ = true;
                    bool isPTZDeviceRange = true;
                    if (x < 0)
                    {
                        APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                            "GetFishEyeCropPosCommon() areaNo=" + areaNo.ToString()
                            + ", cropNo=" + cropNumber.ToString()
                            + ", ★範囲外の値を取得 x=" + x.ToString());
                        // With a 640-pixel width, x=−100 gives 100/640≈0.156, which is within
                        // range. x=−200 gives 0.3125, which is out of range.
                        if (Math.Abs((double)x / viewWidth) > 0.18)
                        {
                            isPTZDeviceRange = false;
                        }
                        x = 0;
                        isSelfCorrectionX = false;
                    }
                    if (x > viewWidth)
                    {
                        APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                            "GetFishEyeCropPosCommon() areaNo=" + areaNo.ToString()
                            + ", cropNo=" + cropNumber.ToString()
                            + ", ★範囲外の値を取得 x=" + x.ToString());
                        if (Math.Abs((double)(x - viewWidth) / viewWidth) > 0.18)
                        {
                            isPTZDeviceRange = false;
                        }
                        x = viewWidth;
                        isSelfCorrectionX = false;
                    }
                    if (y < 0)
                    {
                        APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                            "GetFishEyeCropPosCommon() areaNo=" + areaNo.ToString()
                            + ", cropNo=" + cropNumber.ToString()
                            + ", ★範囲外の値を取得 y=" + y.ToString());
                        if (Math.Abs((double)y / viewHeight) > 0.18)
                        {
                            isPTZDeviceRange = false;
                        }
                        y = 0;
                        isSelfCorrectionY = false;
                    }
                    if (y > viewHeight)
                    {
                        APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                            "GetFishEyeCropPosCommon() areaNo=" + areaNo.ToString()
                            + ", cropNo=" + cropNumber.ToString()
                            + ", ★範囲外の値を取得 y=" + y.ToString());
                        if (Math.Abs((double)(y - viewHeight) / viewHeight) > 0.18)
                        {
                            isPTZDeviceRange = false;
                        }
                        y = viewHeight;
                        isSelfCorrectionY = false;
                    }
                    // Zoom is forced into 1 to 16. Any zoom clamp alone triggers the write-back
                    // below.
                    if (z < 1)
                    {
                        APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                            "GetFishEyeCropPosCommon() areaNo=" + areaNo.ToString()
                            + ", cropNo=" + cropNumber.ToString()
                            + ", ★範囲外の値を取得 z=" + z.ToString());
                        z = 1;
                        isSelfCorrectionZ = false;
                    }
                    if (z > 16)
                    {
                        APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                            "GetFishEyeCropPosCommon() areaNo=" + areaNo.ToString()
                            + ", cropNo=" + cropNumber.ToString()
                            + ", ★範囲外の値を取得 z=" + z.ToString());
                        z = 16;
                        isSelfCorrectionZ = false;
                    }
                    // A clamp on X only, or on Y only, within 18% does not trigger a write-back.
                    // The caller still gets the clamped value while the control keeps the raw one.
                    // A clamp on both axes, a large overshoot or a zoom clamp resends the
                    // corrected values with smooth movement off.
                    if ((false == isSelfCorrectionX && false == isSelfCorrectionY)
                        || false == isPTZDeviceRange
                        || false == isSelfCorrectionZ)
                    {
                        APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                            "GetFishEyeCropPosCommon() areaNo=" + areaNo.ToString()
                            + ", cropNo=" + cropNumber.ToString()
                            + ", ★範囲外の為再設定 xyz=(" + x.ToString()
                            + ", " + y.ToString()
                            + ", " + z.ToString()
                            + "), mode=魚眼上指定");
                        SetFishEyeSmoothMove(areaNo, false);
                        // The return codes of these write-backs are ignored, so the result stays
                        // true even if the resend fails.
                        iVideoX.SetFishEyeCropPos(cropNumber, x, y, 0);
                        iVideoX.SetFishEyeZoomRatio(cropNumber, z);
                    }
                }
                else
                {
                    APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                        "GetFishEyeCropPosCommon() areaNo=" + areaNo.ToString()
                        + ", cropNo=" + cropNumber.ToString()
                        + ", ★★★座標or描画or魚眼サイズ取得エラー");
                }
            }

            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG,
                "GetFishEyeCropPosCommon() areaNo=" + areaNo.ToString()
                + ", cropNo=" + cropNumber.ToString()
                + ", xyz=(" + x.ToString()
                + ", " + y.ToString()
                + ", " + z.ToString()
                + "), view=(" + viewWidth.ToString()
                + ", " + viewHeight.ToString()
                + "), fishEye=(" + fishEyeWidth.ToString()
                + ", " + fishEyeHeight.ToString()
                + ")");

            return result;
        }
                

        /// <summary>
        /// 魚眼操作毎の切り出し座標取得
        /// </summary>
        /// <param name="areaNo"></param>
        /// <param name="cropNumber"></param>
        /// <param name="width">切り出し画像の横ピクセル数</param>
        /// <param name="height">切り出し画像の縦ピクセル数</param>
        /// <param name="x">切り出し座標X</param>
        /// <param name="y">切り出し座標Y</param>
        /// <returns></returns>
        public bool GetFishEyeCropPosFishEyeControl(int areaNo, int cropNumber
            , int width, int height, out int x, out int y)
        {
            // Reverses SetFishEyeCropPosFishEyeControl into the caller's width×height space.
            // Example with a 640×320 decode, a 640×480 view and a 320×240 caller space, for view
            // pixel (320, 240): x=320×640/640=320 and y=240×320/480=160. Shifting x by
            // (640−320)/2=160 gives 160. The result is x=160×320/320=160 and y=160×240/320=120.
            int viewX = -1;
            int viewY = -1;
            double zoom = -1;
            int viewWidth = -1;
            int viewHeight = -1;
            int fishEyeWidth = -1;
            int fishEyeHeight = -1;
            x = -1;
            y = -1;
            bool result = GetFishEyeCropPosCommon(areaNo, cropNumber
                , out viewX, out viewY, out zoom
                , out viewWidth, out viewHeight, out fishEyeWidth, out fishEyeHeight);
            if (result == true)
            {
                // 描画ビューのX,Yを魚眼画像の座標に変換する。
                // 魚眼画像は横長なので上下に余黒が入っていると考え、その変化分を加味する。
                // ex) 640 × 320 横長魚眼画像なら 640 × 640 だと仮定して、その時の値を求める。
                x = viewX * fishEyeWidth / viewWidth;
                y = viewY * fishEyeHeight / viewHeight;
                int fishEyeOffsetY = (fishEyeWidth - fishEyeHeight) / 2;
                x = x - fishEyeOffsetY;
                // After the shift, x is clamped to 0 to fishEyeHeight, the width of the square
                // assumed around the decoded image.
                if (x > fishEyeHeight)
                {
                    x = fishEyeHeight;
                }
                else if (x < 0)
                {
                    x = 0;
                }

                // 魚眼画像（640 × 640）をImageViewerに合わせたサイズ（320 × 240）に変更して値をセットする。
                x = x * width / fishEyeHeight;
                y = y * height / fishEyeHeight;
            }

            // 値返却
            return result;
        }


        /// <summary>
        /// 指定切り出し画像座標値を、0.0～1.0のビューサイズ相対値で取得する。
        /// </summary>
        /// <param name="areaNo"></param>
        /// <param name="cropNumber"></param>
        /// <param name="xRate"></param>
        /// <param name="yRate"></param>
        /// <param name="zoom"></param>
        /// <returns></returns>
        private bool GetFishEyeCropPosRate(int areaNo, int cropNumber, out double xRate, out double yRate, out double zoom)
        {
            // Reports the position as fractions of the view size, in the form
            // SetFishEyeCropPosRate takes back. View pixel 320 of 640 gives 0.5. The zoom passes
            // through unchanged, already clamped to 1 to 16.
            int viewX = -1;
            int viewY = -1;
            double viewZoom = -1;
            int viewWidth = -1;
            int viewHeight = -1;
            int fishEyeWidth = -1;
            int fishEyeHeight = -1;
            xRate = -1;
            yRate = -1;
            zoom = -1;
            bool result = GetFishEyeCropPosCommon(areaNo, cropNumber
                , out viewX, out viewY, out viewZoom
                , out viewWidth, out viewHeight, out fishEyeWidth, out fishEyeHeight);
            if (result == true)
            {
                // The common read has already clamped the pixels to the view, so a true result
                // gives rates between 0 and 1 inclusive. A false result leaves all three outputs
                // at -1.
                xRate = (double)viewX / viewWidth;
                yRate = (double)viewY / viewHeight;
                zoom = viewZoom;
            }
            return result;
        }

    }
}
