using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.FW;

using AppType = Lorvolin.Bus.Asx.Logic.AsDB.AsLogicMain.AppType;
namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// 画像表示エリアのコンポーネントクラス
    /// </summary>
    public partial class ImageAreaUC : System.Windows.Forms.UserControl
    {
        #region メソッド

        /// <summary>
        /// UW変換のパラメータを記憶する
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        public void KeepFishEyePanoramaStartAngle(int areaNo)
        {
            // Camera ID 0 marks an area with no camera, and the check below returns before any
            // mode query or database access in that case.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "KeepFishEyePanoramaStartAngle() areaNo=" + areaNo.ToString());

            // カメラ無し画は即抜け
            if (0 == this._area[areaNo].imageInfo.cameraID) return;

            FishEyeReceiveModeType receiveModeType;
            FishEyeDecodeModeType decodeModeType;
            // GetFishEyeMode fills both modes for the area; its boolean result is not checked
            // here, so the test below uses whatever values it assigns to the out parameters.
            this.GetFishEyeMode(areaNo, out receiveModeType, out decodeModeType);

            // Only a panorama decoded on the client (receive mode Other with decode mode
            // FishEyeCropPanorama) stores a start angle; every other mode combination leaves the
            // stored record untouched.
            if (FishEyeReceiveModeType.Other == receiveModeType && FishEyeDecodeModeType.FishEyeCropPanorama == decodeModeType)
            {
                // まずはASDBから設定値を取得
                List<FishEyeCropInfoModel> fishEyeCropInfoList = new List<FishEyeCropInfoModel>();

                // If the fetch does not return SUCCESS nothing is written, so a read failure never
                // replaces the stored record with a default one.
                if (ASDBRemoteObjectWrapper.GetFishEyeCropInfoList(this._area[areaNo].imageInfo.cameraID, ref fishEyeCropInfoList) == ASyncResult.SUCCESS)
                {
                    FishEyeCropInfoModel model = null;

                    // Only the first record of the list is used, and edits are made on the object
                    // Clone returns; an empty list produces a new model bound to this camera's ID.
                    if (fishEyeCropInfoList.Count >= 1)
                    {
                        // 何かデータがあるから値を修正
                        model = (FishEyeCropInfoModel)fishEyeCropInfoList[0].Clone();
                    }
                    else
                    {
                        // データがないから新規作成   
                        model = new FishEyeCropInfoModel();
                        model.CameraID = this._area[areaNo].imageInfo.cameraID;
                    }

                    // パラメータセット
                    int panoramaStartAngle = 0;
                    // If the current angle cannot be read, the record is still saved, carrying the
                    // previous angle or the new model's default.
                    if (this.GetFishEyePanoramaStartAngle(areaNo, ref panoramaStartAngle))
                    {
                        model.PanoramaStartAngle = panoramaStartAngle;
                    }

                    // 値修正したら保存(リスト型でなければならないので無理やりリスト化している
                    ASDBRemoteObjectWrapper.SetFishEyeCropInfoList(new List<FishEyeCropInfoModel>() { model });
                }

            }
        }

        /// <summary>
        /// 展開左右分割表示(ダブルパノラマ)パラメータを記憶する
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        public void KeepFishEyeDoublePanoramaInfo(int areaNo)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "KeepFishEyeInstallationStyle2() areaNo=" + areaNo.ToString());

            // カメラ無し画は即抜け
            int cameraId = this._area[areaNo].imageInfo.cameraID;
            if (0 == cameraId) return;

            FishEyeReceiveModeType receiveModeType;
            FishEyeDecodeModeType decodeModeType;
            this.GetFishEyeMode(areaNo, out receiveModeType, out decodeModeType);

            // Same gate as the single panorama, but for client-side double panorama; other
            // combinations update neither the crop-position cache nor the database.
            if (FishEyeReceiveModeType.Other == receiveModeType && FishEyeDecodeModeType.FishEyeCropDoublePanorama == decodeModeType)
            {
                // まずは今の切出し情報を取得
                FishEyeCropPosData oldData = FishEyeCropPosManager.Instance.GetCropPos((int)this._playState, cameraId);
                // When the manager has no entry for this play state and camera, a new
                // FishEyeCropPosData is created and stored below, so this branch always leaves an
                // entry.
                if (null == oldData) oldData = new FishEyeCropPosData();

                // 切出し情報を修正
                oldData.Type = 4;

                // 展開左右分割表示(ダブルパノラマ)上下反転はここで持っておく
                int fishEyeDoublePanoramaUpsideDown = 0;
                // ライブだけは展開左右分割表示(ダブルパノラマ)開始角度も覚えておく
                double fishEyeDoublePanoramaStartAngle = 0.0;

                // 展開左右分割表示(ダブルパノラマ)修正値を取得
                IVideoActiveX ctrVideo = this.GetIVideoActiveXOfSpecifiedArea(areaNo);
                // Both values are read back from the area's video control, so this method records
                // whatever the control currently holds;
                // OperatesFishEyeDecodeDoublePaonoramaUpsideDownOn sets the control first and
                // calls this afterwards.
                fishEyeDoublePanoramaUpsideDown = ctrVideo.FishEyeDoublePanoramaUpsideDown;
                fishEyeDoublePanoramaStartAngle = ctrVideo.FishEyeDoublePanoramaStartAngle;
                // The cache entry receives the start angle in every play state, unlike the
                // database record further down.
                oldData.DP = fishEyeDoublePanoramaStartAngle;

                // 切出し情報保存
                oldData.SaveTime = DateTime.Now;
                // The cache is keyed by the play state cast to int and the camera ID, so live and
                // playback keep separate crop positions for the same camera.
                FishEyeCropPosManager.Instance.SetCropPos((int)this._playState, cameraId, oldData);

                // まずはASDBから設定値を取得
                List<FishEyeCropInfoModel> fishEyeCropInfoList = new List<FishEyeCropInfoModel>();

                // Same read-clone-write pattern as KeepFishEyePanoramaStartAngle; if this fetch
                // fails, the cache above has already been updated while the database record is
                // not.
                if (ASDBRemoteObjectWrapper.GetFishEyeCropInfoList(this._area[areaNo].imageInfo.cameraID, ref fishEyeCropInfoList) == ASyncResult.SUCCESS)
                {
                    FishEyeCropInfoModel model = null;

                    if (fishEyeCropInfoList.Count >= 1)
                    {
                        // 何かデータがあるから値を修正
                        model = (FishEyeCropInfoModel)fishEyeCropInfoList[0].Clone();
                    }
                    else
                    {
                        // データがないから新規作成   
                        model = new FishEyeCropInfoModel();
                        model.CameraID = this._area[areaNo].imageInfo.cameraID;
                    }

                    // パラメータセット
                    model.WPanoramaUpsideDown = fishEyeDoublePanoramaUpsideDown;
                    // Upside-down is written in every play state, but the start angle only during
                    // live play; otherwise the clone keeps its previous WPanoramaStartAngle and a
                    // new model keeps its default.
                    if (_playState == PlayStateType.Play)
                    {
                        model.WPanoramaStartAngle = fishEyeDoublePanoramaStartAngle;
                    }

                    // 値修正したら保存(リスト型でなければならないので無理やりリスト化している
                    ASDBRemoteObjectWrapper.SetFishEyeCropInfoList(new List<FishEyeCropInfoModel>() { model });
                }

            }
        }

        /// <summary>
        /// 移動した質量中心からrpyを再計算する
        /// ※ 展開Normal以外のとき
        /// </summary>
        private bool GetPosRateForFishEyeDecodeMode(int areaNo, out double roll, out double pitch, out double yaw, PanTiltType panTiltType, FishEyeDecodeModeType decodeModeType)
        {
            bool retVar = false;

            int panoramaStartAngle = 0;

            roll = pitch = yaw = 0.0;

            // Reads the current roll, pitch and yaw in radians and the panorama start angle for
            // crop number _fishEyeCropNumber; if that read fails the method returns false without
            // logging.
            if (this.GetFishEyeCropPitching(areaNo, this._fishEyeCropNumber, out roll, out pitch, out yaw, out panoramaStartAngle))
            {
                // 0:ceiling 180:floor
                switch (panoramaStartAngle)
                {
                    // The start angle serves here as a mounting selector: 0 and 180 move pitch and
                    // roll, 90 moves pitch and yaw, and any other value leaves retVar false so no
                    // range correction runs.
                    case 0: // Ceiling
                    case 180: // Floor

                        // For 180 the direction is mirrored first (Up becomes Down, RightUp
                        // becomes LeftDown), so the same drag moves the view the other way;
                        // panTiltType is a by-value parameter, so the caller's value is unchanged.
                        if (180 == panoramaStartAngle) ReversePanTiltType(ref panTiltType);
                        // pitch and roll are passed by ref and changed in place; a false result,
                        // from a decode mode other than FishEyeCrop1/FishEyeCrop4 or direction
                        // Non, skips the range correction.
                        retVar = CalculateMovedPitchingInfo(panTiltType, decodeModeType, ref pitch, ref roll);
                        break;
                    case 90: // Wall
                        // Wall mounting moves yaw instead of roll, so roll comes back as read
                        // apart from the wrap below.
                        retVar = CalculateMovedPitchingInfo(panTiltType, decodeModeType, ref pitch, ref yaw);
                        break;
                    default: // 取り込みモード不明
                        break;
                }

                // Range correction runs only after a successful step, so an unknown mounting angle
                // or unsupported mode returns the values exactly as read.
                if (retVar)
                {
                    // 出力値の範囲を補正する
                    // roll 0・2π
                    if (roll < 0.0)
                    {
                        // Roll wraps by one full turn: -0.10 becomes about 6.18 and 6.40 becomes
                        // about 0.12; only one turn is added or removed.
                        roll += (Math.PI * 2);
                    }
                    else if (roll > (Math.PI * 2))
                    {
                        roll -= (Math.PI * 2);
                    }

                    // Ceiling・Floor のpitch 0・π/2
                    if (panoramaStartAngle == 0 || panoramaStartAngle == 180)
                    {
                        // Ceiling and floor pitch is held in [0, π/2]: values below 0 become
                        // exactly 0, and values above π/2 become π/2 cut to five decimals,
                        // 1.57079, just under π/2.
                        if (pitch < 0.0)
                        {
                            pitch = 0.0;
                        }
                        else if (pitch > (Math.PI / 2))
                        {
                            pitch = (Math.PI / 2);
                            pitch = Math.Truncate(pitch * 100000) / 100000;
                        }
                    }
                    else
                    {
                        // Wall pitch may be negative and is held in [-π/2, π/2]; truncation goes
                        // toward zero, so the limits become -1.57079 and 1.57079.
                        if (pitch < -(Math.PI / 2))
                        {
                            pitch = -(Math.PI / 2);
                            pitch = Math.Truncate(pitch * 100000) / 100000;
                        }
                        else if (pitch > (Math.PI / 2))
                        {
                            pitch = (Math.PI / 2);
                            pitch = Math.Truncate(pitch * 100000) / 100000;
                        }
                    }

                    // yaw -π/2・π/2
                    if (yaw < -(Math.PI / 2))
                    {
                        // Yaw is clamped the same way for every mounting, although only the wall
                        // case changes it in this method.
                        yaw = -(Math.PI / 2);
                        yaw = Math.Truncate(yaw * 100000) / 100000;
                    }
                    else if (yaw > (Math.PI / 2))
                    {
                        yaw = (Math.PI / 2);
                        yaw = Math.Truncate(yaw * 100000) / 100000;
                    }
                }

                // Logged whenever the pitching read succeeded, whether or not a step was applied.
                APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "GetPosRateForFishEyeDecodeMode() rpy=(" + roll.ToString() + ", " + pitch.ToString() + ", " + yaw.ToString() + ")");
            }

            // true only when the pitching read, the mounting selector and the directional step all
            // succeeded.
            return retVar;
        }

        /// <summary>
        /// 方位を反転
        /// </summary>
        /// <param name="panTiltType">パンチルト方向</param>
        private void ReversePanTiltType(ref PanTiltType panTiltType)
        {
            // Each of the eight directions becomes its opposite through the centre (Up↔Down,
            // RightUp↔LeftDown, Right↔Left, RightDown↔LeftUp); Non and any other value are left as
            // they are.
            switch (panTiltType)
            {
                case PanTiltType.Up:
                    panTiltType = PanTiltType.Down;
                    break;
                case PanTiltType.RightUp:
                    panTiltType = PanTiltType.LeftDown;
                    break;
                case PanTiltType.Right:
                    panTiltType = PanTiltType.Left;
                    break;
                case PanTiltType.RightDown:
                    panTiltType = PanTiltType.LeftUp;
                    break;
                case PanTiltType.Down:
                    panTiltType = PanTiltType.Up;
                    break;
                case PanTiltType.LeftDown:
                    panTiltType = PanTiltType.RightUp;
                    break;
                case PanTiltType.Left:
                    panTiltType = PanTiltType.Right;
                    break;
                case PanTiltType.LeftUp:
                    panTiltType = PanTiltType.RightDown;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 移動方向からpitchとroll(またはyaw)を再計算する
        /// ※ 展開Normal以外のとき
        /// </summary>
        /// <param name="panTiltType">パンチルト方向</param>
        /// <param name="decodeModeType">展開モード種別</param>
        /// <param name="pitch">radian 回転角度</param>
        /// <param name="rollOrYaw">radian 回転角度 </param>
        /// <returns>true=成功、false=失敗</returns>
        private bool CalculateMovedPitchingInfo(PanTiltType panTiltType, FishEyeDecodeModeType decodeModeType, ref double pitch, ref double rollOrYaw)
        {
            int step = 0;

            #region 全周通常パノラマ
            // The step size depends only on the decode mode; every mode other than the two crop
            // modes returns false before any angle changes.
            switch (decodeModeType)
            {
                case FishEyeDecodeModeType.FishEyeCrop1:

                    // One step is (π/2)·step/1024 radians; with 68 that is about 0.1043 rad,
                    // roughly 6.0°.
                    step = 68;
                    break;
                case FishEyeDecodeModeType.FishEyeCrop4:

                    // 34 gives half that, about 0.0522 rad or roughly 3.0°.
                    step = 34;
                    break;
                default:
                    return false;
            }

            // Up and Down change only pitch, Right and Left only the second angle, and each
            // diagonal changes both by one full step each, not scaled down.
            switch (panTiltType)
            {
                case PanTiltType.Up:

                    pitch += ((Math.PI / 2) * step) / (double)1024;

                    break;
                case PanTiltType.RightUp:

                    rollOrYaw += ((Math.PI / 2) * step) / (double)1024;
                    pitch += ((Math.PI / 2) * step) / (double)1024;
                    break;
                case PanTiltType.Right:

                    rollOrYaw += ((Math.PI / 2) * step) / (double)1024;
                    break;
                case PanTiltType.RightDown:

                    rollOrYaw += ((Math.PI / 2) * step) / (double)1024;
                    pitch -= ((Math.PI / 2) * step) / (double)1024;
                    break;
                case PanTiltType.Down:

                    pitch -= ((Math.PI / 2) * step) / (double)1024;

                    break;
                case PanTiltType.LeftDown:

                    rollOrYaw -= ((Math.PI / 2) * step) / (double)1024;
                    pitch -= ((Math.PI / 2) * step) / (double)1024;
                    break;
                case PanTiltType.Left:

                    rollOrYaw -= ((Math.PI / 2) * step) / (double)1024;
                    break;
                case PanTiltType.LeftUp:

                    rollOrYaw -= ((Math.PI / 2) * step) / (double)1024;
                    pitch += ((Math.PI / 2) * step) / (double)1024;
                    break;
                default:// Non
                    return false;
            }
            #endregion

            return true;
        }

        /// <summary> 
        /// 方位を取得
        /// </summary>
        /// <param name="coordinatesX">x座標</param>
        /// <param name="coordinatesY">y座標</param>
        /// <returns></returns>
        private PanTiltType GetWayForCU950(int coordinatesX, int coordinatesY)
        {
            PanTiltType panTiltType = PanTiltType.Non;
            double pos = 0;

            // A zero vector skips the calculation and returns Non, which also avoids dividing by a
            // zero length.
            if (coordinatesX != 0 || coordinatesY != 0)
            {
                // acos of x over the vector length gives the angle from the +x axis in [0, π],
                // whatever the sign of y.
                pos = Math.Acos(((double)coordinatesX) / (Math.Sqrt(Math.Pow((double)coordinatesX, 2) + Math.Pow((double)coordinatesY, (double)2))));

                // 円座標のx軸下半分範囲
                if (Math.PI / 8 <= pos && pos < 7 * Math.PI / 8 && coordinatesY <= 0)
                {
                    // For y ≤ 0 angles in [π/8, 7π/8) are moved by π into [9π/8, 15π/8); for
                    // example (3, -3) gives π/4, becoming 5π/4 → RightUp. Vectors within π/8 of
                    // the x axis are not moved, so (-10, -1) stays near 3.04 and maps to Left.
                    pos += Math.PI;
                }

                // The circle is cut into eight sectors of π/4 centred on multiples of π/4. With y
                // > 0 the angle stays in [0, π], so (0, 5) gives π/2 → Down and (0, -5) gives 3π/2
                // → Up; positive y always maps to a downward direction.
                if ((0 <= pos && pos < Math.PI / 8) || (15 * Math.PI / 8 <= pos && pos <= 2 * Math.PI))
                {
                    panTiltType = PanTiltType.Right;

                }
                else if (Math.PI / 8 <= pos && pos < 3 * Math.PI / 8)
                {
                    panTiltType = PanTiltType.RightDown;
                }
                else if (3 * Math.PI / 8 <= pos && pos < 5 * Math.PI / 8)
                {
                    panTiltType = PanTiltType.Down;
                }
                else if (5 * Math.PI / 8 <= pos && pos < 7 * Math.PI / 8)
                {
                    panTiltType = PanTiltType.LeftDown;
                }
                else if (7 * Math.PI / 8 <= pos && pos < 9 * Math.PI / 8)
                {
                    panTiltType = PanTiltType.Left;
                }
                else if (9 * Math.PI / 8 <= pos && pos < 11 * Math.PI / 8)
                {
                    // Only shifted angles reach this sector, i.e. x > 0 and y < 0, which is
                    // treated as up and right; likewise (-3, -3) gives 3π/4 + π = 7π/4 → LeftUp.
                    panTiltType = PanTiltType.RightUp;
                }
                else if (11 * Math.PI / 8 <= pos && pos < 13 * Math.PI / 8)
                {
                    panTiltType = PanTiltType.Up;
                }
                else if (13 * Math.PI / 8 <= pos && pos < 15 * Math.PI / 8)
                {
                    panTiltType = PanTiltType.LeftUp;
                }
            }

            // pos is logged even for a zero vector, where it stays 0.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "GetWayForCU950() coordinatesX = " + coordinatesX.ToString() + ", coordinatesY = " + coordinatesY.ToString() + ", pos = " + pos.ToString());

            return panTiltType;
        }

        /// <summary>
        /// VMDのEnable設定
        /// </summary>
        /// <param name="areaNo"></param>
        /// <param name="receiveModeType"></param>
        /// <param name="decodeModeType"></param>
        private void SetVMDEnable(int areaNo, FishEyeReceiveModeType receiveModeType, FishEyeDecodeModeType decodeModeType, bool draw4ptzFrame = true)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "SetVMDEnable()");

            // 抽出・音声アイコンモードの場合はVMD処理を行わない。
            if (CheckExtractionAudioIconMode())
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "SetVMDEnable() ExAudioIconMode...");
                // In extraction/audio-icon mode every VMD and zoom flag on the control stays as it
                // was.
                return;
            }

            IVideoActiveX videoActiveX = this.GetIVideoActiveXOfSpecifiedArea(areaNo);

            // A null control skips both stages below without logging.
            if (null != videoActiveX)
            {
                #region ■シーケンス化の判断
                // The first stage needs a default-mode area, control-category permission, no
                // dot-by-dot display, a WebMediaActiveX control, equipment type 0 and live play;
                // it sets baseline flags that the second stage may override.
                if (this._areaMode == AreaModeType.Default
                    && PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_CONTROL)
                    && videoActiveX.DotByDotMode != 1 // ドットバイドット時は非対応
                    && videoActiveX.GetType() == typeof(Logic.Equipments.Common.WebMediaActiveX)// V4+で対応
                    && this._area[areaNo].imageInfo.equipmentType == 0
                    && this._playState == PlayStateType.Play
                )
                {
                    // mode=ライブ
                    if (videoActiveX.Monitor == 0
                        || ConstantManager.Instance.GetAsInt("LiveMonitorPTZEnable") != 0 // AS3.5TPで対応
                    )
                    {
                        // ライブ&&!ダイナミック
                        if (!videoActiveX.Sequence)
                        {
                            // ASM300|| ASM290＆&権限によって
                            if (ConstantManager.Lineup == ASM.ASM300 || (ConstantManager.Lineup == ASM.ASM290 && ConstantManager.Instance.GetAsInt("ASM20PTZEnable") != 0))
                            {
                                // 全周魚眼
                                if (videoActiveX.FishEyeReceiveMode < 0)
                                {
                                    // 固定枠面積ズーム許可
                                    videoActiveX.FixedEleZoomEnable = true;
                                    // Reached when the control reports a receive mode below 0 and
                                    // the lineup permits PTZ: drag zoom and VMD are enabled, and
                                    // ASM.ASM290 allows one more VMD area (2) than other lineups
                                    // (1).
                                    videoActiveX.DragZoomEnable = true;
                                    videoActiveX.VmdEnable = 1;
                                    if (ConstantManager.Lineup == ASM.ASM290)
                                    {
                                        videoActiveX.VMDAreaMax = 2;
                                    }
                                    else
                                    {
                                        videoActiveX.VMDAreaMax = 1;
                                    }
                                }
                                // ASMLixxxは全周魚眼不可
                                else
                                {
                                    // VMD検知を無効にする
                                    videoActiveX.VmdEnable = 0;
                                    // 固定枠面積ズーム禁止
                                    videoActiveX.FixedEleZoomEnable = false;
                                    // 部分ズーム禁止
                                    videoActiveX.DragZoomEnable = false;
                                }
                            }
                            // ASMLixxxは全周魚眼不可
                            else
                            {
                                // VMD検知を無効にする
                                videoActiveX.VmdEnable = 0;
                                // 固定枠面積ズーム禁止
                                videoActiveX.FixedEleZoomEnable = false;
                                // 部分ズーム禁止
                                videoActiveX.DragZoomEnable = false;
                            }
                        }
                        // ダイナミック
                        else
                        {
                            // VMD検知を無効にする
                            videoActiveX.VmdEnable = 0;
                            // 固定枠面積ズーム禁止
                            videoActiveX.FixedEleZoomEnable = false;
                            // 部分ズーム禁止
                            videoActiveX.DragZoomEnable = false;
                        }
                    }
                    // mode=リプレイ
                    else
                    {
                        // VMD検知を無効にする
                        videoActiveX.VmdEnable = 0;
                        // 固定枠面積ズーム禁止
                        videoActiveX.FixedEleZoomEnable = false;
                        // 部分ズーム禁止
                        videoActiveX.DragZoomEnable = false;
                    }

                    // ViewModeはライブもしくはリプレイ（画像連携ライブ含む）でのみエリア単体塗りつぶし可能 アプリから受けた場合は、都度反映。
                    videoActiveX.SetVMDAreaPattern(0, 1, 0, 0);
                }
                #endregion ■シーケンス化の判断

                #region 各サイズの判断
                // パンフレーム可変なので、こちらの関数内で動的に数を調整している
                if (videoActiveX.ElectronicZoom == ElectronicZoomValue.OneTimes) //外部拡大が0倍の場合に全周魚眼判断処理
                {
                    // The second stage runs only at 1x electronic zoom; when zoomed in, the
                    // first-stage values stand. Receive mode Other leaves the layout to
                    // decodeModeType, while the Crop1 and Crop4 receive modes have their own
                    // branches.
                    if (FishEyeReceiveModeType.Other == receiveModeType)
                    {
                        switch (decodeModeType)
                        {
                            #region FishEyeDecodeModeType.FishEye
                            case FishEyeDecodeModeType.FishEye:

                                videoActiveX.FixedEleZoomEnable = false;
                                // Plain fish-eye view: no fixed-frame zoom, no VMD areas and no
                                // four-PTZ frame; VMD itself stays enabled only while a frame
                                // border is shown.
                                if (false == videoActiveX.FrameBorder)
                                {
                                    videoActiveX.VmdEnable = 0;
                                }
                                videoActiveX.VMDAreaMax = 0;
                                videoActiveX.Delete4PtzFrame();

                                break;
                            #endregion
                            #region FishEyeDecodeModeType.FishEyeCrop1
                            case FishEyeDecodeModeType.FishEyeCrop1:

                                videoActiveX.FixedEleZoomEnable = false;

                                videoActiveX.VmdEnable = 1;

                                //一画面　かつ　シーケンスでない
                                if (_parentimageCount == 1 && PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_CONTROL) && !this._sequence)
                                {
                                    // ライブ or リプレイ。
                                    if (this._monitor == AppType.LiveMonitor || this._monitor == AppType.Dynamic || GetLiveMonitorOperation())
                                    {
                                        // Each client-side crop branch shares one gate: single
                                        // image, control permission, not a sequence, and live or
                                        // dynamic monitor or GetLiveMonitorOperation(). Then the
                                        // lineup decides the count; any failed condition gives 0
                                        // areas while VMD stays enabled.
                                        if (ConstantManager.Lineup == ASM.ASM300 || (ConstantManager.Lineup == ASM.ASM290 && ConstantManager.Instance.GetAsInt("ASM20PTZEnable") != 0))
                                        {
                                            if (ConstantManager.Lineup == ASM.ASM290)
                                            {
                                                videoActiveX.VMDAreaMax = 2;
                                            }
                                            else
                                            {
                                                videoActiveX.VMDAreaMax = 1;
                                            }
                                        }
                                        else
                                        {
                                            videoActiveX.VMDAreaMax = 0;
                                        }
                                    }
                                    else
                                    {
                                        videoActiveX.VMDAreaMax = 0;
                                    }
                                }
                                else
                                {
                                    videoActiveX.VMDAreaMax = 0;
                                }

                                // Single crop never keeps a four-PTZ frame.
                                videoActiveX.Delete4PtzFrame();

                                break;
                            #endregion
                            #region FishEyeDecodeModeType.FishEyeCrop4
                            case FishEyeDecodeModeType.FishEyeCrop4:
                                videoActiveX.FixedEleZoomEnable = false;

                                videoActiveX.VmdEnable = 1;

                                //一画面　かつ　シーケンスでない
                                if (_parentimageCount == 1 && PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_CONTROL) && !this._sequence)
                                {
                                    // ライブ or リプレイ。
                                    if (this._monitor == AppType.LiveMonitor || this._monitor == AppType.Dynamic || GetLiveMonitorOperation())
                                    {
                                        if (ConstantManager.Lineup == ASM.ASM300 || (ConstantManager.Lineup == ASM.ASM290 && ConstantManager.Instance.GetAsInt("ASM20PTZEnable") != 0))
                                        {
                                            if (ConstantManager.Lineup == ASM.ASM290)
                                            {
                                                // Quad crop allows one more area than single crop: 3
                                                // for ASM.ASM290, 2 otherwise.
                                                videoActiveX.VMDAreaMax = 3;
                                            }
                                            else
                                            {
                                                videoActiveX.VMDAreaMax = 2;
                                            }
                                        }
                                        else
                                        {
                                            videoActiveX.VMDAreaMax = 0;
                                        }
                                    }
                                    else
                                    {
                                        videoActiveX.VMDAreaMax = 0;
                                    }
                                }
                                else
                                {
                                    videoActiveX.VMDAreaMax = 0;
                                }

                                // draw4ptzFrame affects only this branch; the Crop4 receive-mode
                                // branch below draws the frame regardless of it.
                                if (draw4ptzFrame)
                                {
                                    this.Draw4PtzFrame(areaNo);
                                }

                                if (this._draw4PtzFrameTimer != null)
                                {
                                    // Stopping before starting restarts the countdown, so repeated
                                    // calls push the pending tick back instead of adding another.
                                    this._draw4PtzFrameTimer.Stop();
                                    this._draw4PtzFrameTimer.Start();
                                }
                                break;
                            #endregion
                            #region FishEyeDecodeModeType.FishEyeCropPanorama
                            case FishEyeDecodeModeType.FishEyeCropPanorama:
                            case FishEyeDecodeModeType.FishEyeCropDoublePanorama:
                                // Both panorama layouts enable fixed-frame zoom, unlike the crop
                                // layouts, and use the same area counts as single crop.
                                videoActiveX.FixedEleZoomEnable = true;
                                videoActiveX.VmdEnable = 1;

                                //一画面　かつ　シーケンスでない
                                if (_parentimageCount == 1 && PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_CONTROL) && !this._sequence)
                                {
                                    // ライブ or リプレイ。
                                    if (this._monitor == AppType.LiveMonitor || this._monitor == AppType.Dynamic || GetLiveMonitorOperation())
                                    {
                                        if (ConstantManager.Lineup == ASM.ASM300 || (ConstantManager.Lineup == ASM.ASM290 && ConstantManager.Instance.GetAsInt("ASM20PTZEnable") != 0))
                                        {
                                            if (ConstantManager.Lineup == ASM.ASM290)
                                            {
                                                videoActiveX.VMDAreaMax = 2;
                                            }
                                            else
                                            {
                                                videoActiveX.VMDAreaMax = 1;
                                            }
                                        }
                                        else
                                        {
                                            videoActiveX.VMDAreaMax = 0;
                                        }
                                    }
                                    else
                                    {
                                        videoActiveX.VMDAreaMax = 0;
                                    }
                                }
                                else
                                {
                                    videoActiveX.VMDAreaMax = 0;
                                }

                                videoActiveX.Delete4PtzFrame();

                                break;
                            #endregion
                        }
                    }
                    else if (receiveModeType == FishEyeReceiveModeType.FishEyeCrop1)
                    {
                        videoActiveX.VmdEnable = 1;
                        // For a camera that crops on its own side, the area count depends only on
                        // live play and whether drag zoom is already on, possibly set by the first
                        // stage. Permission and single-image checks are not used here.
                        if (_playState == PlayStateType.Play && videoActiveX.DragZoomEnable)
                        {
                            if (ConstantManager.Lineup == ASM.ASM290)
                            {
                                videoActiveX.VMDAreaMax = 2;
                            }
                            else
                            {
                                videoActiveX.VMDAreaMax = 1;
                            }
                        }
                        else
                        {
                            videoActiveX.VMDAreaMax = 0;
                        }
                        videoActiveX.Delete4PtzFrame();
                    }
                    else if (receiveModeType == FishEyeReceiveModeType.FishEyeCrop4)
                    {
                        videoActiveX.VmdEnable = 1;
                        if (_playState == PlayStateType.Play && videoActiveX.DragZoomEnable)
                        {
                            if (ConstantManager.Lineup == ASM.ASM290)
                            {
                                videoActiveX.VMDAreaMax = 3;
                            }
                            else
                            {
                                videoActiveX.VMDAreaMax = 2;
                            }
                        }
                        else
                        {
                            videoActiveX.VMDAreaMax = 0;
                        }

                        // Quad-crop receive mode always draws the four-PTZ frame and restarts its
                        // timer, ignoring draw4ptzFrame.
                        this.Draw4PtzFrame(areaNo);
                        if (this._draw4PtzFrameTimer != null)
                        {
                            this._draw4PtzFrameTimer.Stop();
                            this._draw4PtzFrameTimer.Start();
                        }
                    }
                    else
                    {
                        //部分拡大可能なら、超過機能有効を送って、VMD検知は行う様にする
                        if (videoActiveX.DragZoomEnable)
                        {
                            // Remaining receive modes follow DragZoomEnable: with it, VMD area
                            // counts match single crop; without it, areas are 0 and VMD stays on
                            // only with a frame border.
                            videoActiveX.VmdEnable = 1;
                            if (ConstantManager.Lineup == ASM.ASM290)
                            {
                                videoActiveX.VMDAreaMax = 2;//1部分ズーム、全周魚眼、超過機能有効、デジタル拡大有効
                            }
                            else
                            {
                                videoActiveX.VMDAreaMax = 1;//1部分ズーム、全周魚眼、超過機能有効
                            }
                        }
                        else
                        {
                            // 外部拡大禁止の場合は、VMD検知停止
                            if (false == videoActiveX.FrameBorder)
                            {
                                videoActiveX.VmdEnable = 0;
                            }
                            videoActiveX.VMDAreaMax = 0;
                        }
                        videoActiveX.Delete4PtzFrame();
                    }
                }
                #endregion
            }

        }

        /// <summary>
        /// カメラの描画方法を再設定する
        /// </summary>
        /// <param name="cameraId">カメラID</param>
        public void ChangeFishEyeReceiveMode(int cameraId)
        {
            // カメラ無し画は即抜け
            if (0 == cameraId) return;

            // Only the first area showing cameraId is handled, because every path through the loop
            // body ends with break.
            for (int ii = 0; ii < this._area.Length; ii++)
            {
                if (cameraId == this._area[ii].imageInfo.cameraID)
                {
                    FishEyeReceiveModeType receiveModeType = FishEyeReceiveModeType.Other;
                    FishEyeDecodeModeType decodeModeType = FishEyeDecodeModeType.Other;

                    // 全周魚眼カメラじゃないから即抜け
                    // まずはこの情報を取得できるモデルから抜ける
                    if (!(("ND400" == this._area[ii].imageInfo.iconType)
                        || ("NV200" == this._area[ii].imageInfo.iconType)
                        || ("FishEyeCamera" == this._area[ii].imageInfo.iconType)
                        || ("NX400" == this._area[ii].imageInfo.iconType)
                        || ("NX200" == this._area[ii].imageInfo.iconType)
                        || ("NX300" == this._area[ii].imageInfo.iconType)
                        || ("NX100" == this._area[ii].imageInfo.iconType)
                        || ("NU101" == this._area[ii].imageInfo.iconType)
                        || ("NU201" == this._area[ii].imageInfo.iconType)
                        || ("NU300" == this._area[ii].imageInfo.iconType)
                        || ("NU301" == this._area[ii].imageInfo.iconType)
                        || ("NX210" == this._area[ii].imageInfo.iconType)
                        || ("NX310" == this._area[ii].imageInfo.iconType)
                        || ("NX410" == this._area[ii].imageInfo.iconType)
                        || ("NX510" == this._area[ii].imageInfo.iconType))
                        || !GetFishEyeMode(ii, out receiveModeType, out decodeModeType))
                    {
                        // An unlisted icon type or a failed mode query ends the whole loop, so a
                        // later area with the same camera is not examined.
                        break;
                    }

                    //選択枠が魚眼だったら
                    if (_selectFrame && ii == _selectPositon)
                    {
                        if (receiveModeType == FishEyeReceiveModeType.FishEyeCrop1 || receiveModeType == FishEyeReceiveModeType.FishEyeCrop4
                            || (receiveModeType == FishEyeReceiveModeType.Other && decodeModeType == FishEyeDecodeModeType.FishEyeCrop1)
                            || (receiveModeType == FishEyeReceiveModeType.Other && decodeModeType == FishEyeDecodeModeType.FishEyeCrop4))
                        {
                            // When the selected frame shows a cropped view, crop number 1 becomes
                            // current; GetPosRateForFishEyeDecodeMode later reads the pitching of
                            // that crop through _fishEyeCropNumber.
                            _fishEyeCropNumber = 1;
                        }
                    }

                    // 魚眼カメラの描画方法を設定する前に頭合わせ用に映像を再設定する。
                    if (!CheckExtractionAudioIconMode())
                    {
                        // 1x zoom is requested before SetVMDEnable, whose second stage runs only
                        // when the control reports one-times electronic zoom.
                        this.OperatesCameraElectronicZoom(ii, ElectronicZoomType.OneTimes);
                    }
                    // draw4ptzFrame is passed as true, so a client-side quad crop redraws its
                    // frame here.
                    this.SetVMDEnable(ii, receiveModeType, decodeModeType, true);

                    // シーケンスの場合は再び追加ボタンになるので何もしない。
                    if (this._sequence || FishEyeReceiveModeType.Other == receiveModeType) break;

                    APLog.PrintEx("ImageAreaUC", APLog.LogLevel.DEBUG, "★★★Refresh_Timer開始");
                    // The repaint is deferred: restarting the timer means several calls in quick
                    // succession lead to one Refresh when it fires, and the null-conditional calls
                    // make a missing timer a no-op.
                    this._refreshTimer?.Stop();
                    this._refreshTimer?.Start();
                    break;
                }
            }
        }

        /// <summary>
        /// Works as a one-shot: the timer stops itself before repainting, and any exception from
        /// Refresh is logged and swallowed inside the handler.
        /// </summary>
        private void Refresh_Timer(object sender, EventArgs e)
        {
            try
            {
                APLog.PrintEx("ImageAreaUC", APLog.LogLevel.DEBUG, "★★★Refresh_Timerタイムアウト");
                this._refreshTimer?.Stop();
                this.Refresh();
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ImageAreaUC", APLog.LogLevel.DEBUG, "ex=" + ex.ToString());
            }
        }

        /// <summary>
        /// 切り出し位置とズーム率を設定する
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="cropNumber">切出し番号</param>
        /// <param name="x">x座標</param>
        /// <param name="y">y座標</param>
        /// <param name="setRate">PTZの座標率</param>
        /// <param name="type">true=現在の倍率を使用してズーム、false=倍率0からズーム</param>
        private bool SetFishEyeCropPosAndZoom(int areaNo, int cropNumber, int x, int y, double setRate, bool type)
        {
            bool retVar = false;

            double zoom = 0.0;

            // スムーズ移動を設定
            SetFishEyeSmoothMove(areaNo, true);

            // Smooth movement is switched on before this null check, so it is requested even when
            // the area has no control and the method returns false.
            IVideoActiveX ctrVideo = this.GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (null != ctrVideo)
            {
                int width = ctrVideo.ViewWidth;
                int height = ctrVideo.ViewHeight;

                // true adds setRate to the crop's current ratio, false starts from 0; current 2.0
                // with setRate 0.5 gives 2.5, while false with 0.5 gives 0.5, raised to 1.0 below.
                if (type)
                {
                    zoom = ctrVideo.GetFishEyeZoomRatio(cropNumber);
                }
                zoom += setRate;

                // setRateで渡されてくる値は座標率なので最低は1倍とする
                if (zoom < 1.0)
                {
                    // Zoom is kept within 1x to 16x; a sum of 20.0 becomes 16.0.
                    zoom = 1.0;
                }
                else if (16.0 < zoom)
                {
                    zoom = 16.0;
                }

                APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "SetFishEyeZoomRatio() areaNo=" + areaNo.ToString() + ", cropNo=" + cropNumber.ToString() + ", z=" + zoom.ToString());

                // 描画サイズが取得できた場合のみ座標を設定する
                if (width > 0 && height > 0)
                {
                    // ChangeCropPos converts the point using the crop number and the current view
                    // size; a view with zero width or height skips the command and the method
                    // returns false.
                    Point point = ChangeCropPos(cropNumber, x, y, width, height);
                    x = point.X;
                    y = point.Y;

                    APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "SetFishEyeCropPos() areaNo=" + areaNo.ToString() + ", cropNo=" + cropNumber.ToString() + ", xy=(" + x.ToString() + ", " + y.ToString() + "), view=(" + width.ToString() + ", " + height.ToString() + "), mode=切り出し画像上指定");

                    // 魚眼座標・倍率を同時に設定する魚眼PTZコマンド
                    if (0 == ctrVideo.SetFishEyeCropPosAndZoom(cropNumber, x, y, 1, zoom))
                    {
                        // Success requires the control to return 0; any other code is logged and
                        // reported as false.
                        retVar = true;
                    }
                    else
                    {
                        APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "SetFishEyeCropPos() ★★★座標・拡大縮小倍率設定エラー");
                    }
                }
                else
                {
                    APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "SetFishEyeCropPos() ★★★描画サイズエラー view=(" + width.ToString() + ", " + height.ToString() + ")");
                }
            }

            return retVar;
        }

        /// <summary>
        /// 全周魚眼のパノラマ開始角度を回転する
        /// </summary>
        public void OperatesFishEyeDecodePanoramaRotate(int areaNo, int angle)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "OperatesFishEyeDecodePanoramaRotate() area=" + areaNo.ToString() + ", angle=" + angle.ToString());

            int panoramaAngle = 0;
            // Nothing changes if the current start angle cannot be read.
            if (this.GetFishEyePanoramaStartAngle(areaNo, ref panoramaAngle))
            {
                // 画像を回転させる
                panoramaAngle += angle;
                // The sum is wrapped once into [-180, 180]: 170 + 30 = 200 becomes -160, and -170
                // - 30 = -200 becomes 160.
                if (panoramaAngle < -180) panoramaAngle += 360;
                if (panoramaAngle > 180) panoramaAngle -= 360;

                // パノラマ開始角度を設定する
                if (this.SetFishEyePanoramaStartAngle(areaNo, panoramaAngle))
                {
                    // UW変換のパラメータを記憶する
                    this.KeepFishEyePanoramaStartAngle(areaNo);
                }
            }
        }

        /// <summary>
        /// 全周魚眼のパノラマ開始角度を設定する
        /// </summary>
        public void OperatesFishEyeDecodePanoramaRotateSet(int areaNo, int angle)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "OperatesFishEyeDecodePanoramaRotateSet() area=" + areaNo.ToString() + ", angle=" + angle.ToString());

            int panoramaAngle = 0;
            // The current angle only decides whether to go on; the clamped input replaces it.
            if (this.GetFishEyePanoramaStartAngle(areaNo, ref panoramaAngle))
            {
                // 入力された角度に補正
                if (angle < -180) angle = -180;
                // Out-of-range input is clamped, not wrapped: 200 becomes 180 and -250 becomes
                // -180, unlike the relative rotation above.
                if (angle > 180) angle = 180;

                // パノラマ開始角度を設定する
                if (this.SetFishEyePanoramaStartAngle(areaNo, angle))
                {
                    // UW変換のパラメータを記憶する
                    this.KeepFishEyePanoramaStartAngle(areaNo);
                }
            }
        }

        /// <summary>
        /// 展開左右分割表示(ダブルパノラマ)の展開左右上下反転表示を反転する
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        public void OperatesFishEyeDecodeDoublePaonoramaUpsideDownOn(int areaNo)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "OperatesFishEyeDecodeDoublePaonoramaUpsideDownOn() area=" + areaNo.ToString());

            // ここでパラメータを保持しておく
            IVideoActiveX videoActiveX = this.GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (null == videoActiveX)
            {
                APLog.Print("OperatesFishEyeDecodeDoublePaonoramaUpsideDownOn", APLog.LogLevel.ERROR, "null == ctrVideo");
                return;
            }
            // The flag is set to 1 on the control before any mode check, so it changes even
            // outside double panorama; KeepFishEyeDoublePanoramaInfo later reads it back from this
            // property.
            videoActiveX.FishEyeDoublePanoramaUpsideDown = 1;

            FishEyeReceiveModeType receiveModeType;
            FishEyeDecodeModeType decodeModeType;

            this.GetFishEyeMode(areaNo, out receiveModeType, out decodeModeType);
            // Only in client-side double panorama is the decode mode re-applied to the control
            // with the value from SetFishEyeInstallationStyle2; the final save runs in every mode
            // and checks the mode again itself.
            if (FishEyeReceiveModeType.Other == receiveModeType && FishEyeDecodeModeType.FishEyeCropDoublePanorama == decodeModeType)
            {
                // 展開左右分割表示(ダブルパノラマ)上下反転
                int upsideDown = this.SetFishEyeInstallationStyle2(areaNo, decodeModeType);

                // 展開左右分割表示(ダブルパノラマ)の設定を変更
                videoActiveX.SetFishEyeDecodeModeAndInstallationStyle2((int)decodeModeType, upsideDown);
            }

            // 展開左右分割表示(ダブルパノラマ)のパラメータを記憶する
            this.KeepFishEyeDoublePanoramaInfo(areaNo);
        }
        #endregion
    }
}
