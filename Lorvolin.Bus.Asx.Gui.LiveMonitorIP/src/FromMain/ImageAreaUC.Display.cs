/*
 * Sets how each video control in the image area shows its picture (fish-eye dewarp, fixed
 * electronic zoom, restored crop positions, title position) and looks up equipment records.
 * Controls are reached through GetIVideoActiveXOfSpecifiedArea or GetVideoCtrList, and lookups go
 * through ASDBRemoteObjectWrapper, where a result of 0 counts as success. The fish-eye helpers
 * turn a click on a four-way split picture into a crop number and a position inside that crop.
 */
using System;
using System.Drawing;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Commands;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// 画像表示部UC：映像コントロールの表示設定(魚眼・電子ズーム・タイトル位置)と機器情報
    /// </summary>
    public partial class ImageAreaUC
    {
        /// <summary> 設定値：有効 </summary>
        private const int ON = 1;

        /// <summary> 固定電子ズームの表示比率(%) </summary>
        private const int FIXED_ZOOM_RATE = 10;

        /// <summary>
        /// 画像表示部の大きさ(面積)を求める
        /// </summary>
        private double GetImageAreaSize(out double width, out double height)
        {
            // Uses the control's full size: 640 by 480 gives an area of 307200.
            width = this.Size.Width;
            height = this.Size.Height;
            return width * height;
        }

        /// <summary>
        /// 機器情報を取得する(取得できないときはnull)
        /// </summary>
        private EquipmentModel GetEquipmentModel(int equipmentId)
        {
            EquipmentModel equipment = null;
            // A nonzero result is turned into null, so callers only need to check for null.
            return ASDBRemoteObjectWrapper.GetEquipmentInfo(equipmentId, ref equipment) == 0 ? equipment : null;
        }

        /// <summary>
        /// カメラの機器情報を取得する(取得できないときはnull)
        /// </summary>
        private EquipmentModel GetEquipmentModelFromCameraID(int cameraId)
        {
            CameraModel camera = null;
            // Takes two lookups, camera record then equipment by its EquipmentId; a failed call or
            // a null camera gives null.
            if (ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref camera) != 0 || camera == null)
            {
                return null;
            }
            return GetEquipmentModel(camera.EquipmentId);
        }

        /// <summary>
        /// 魚眼補正(Dewarp)の映像コントロールを使うか(モニタの魚眼補正が有効で、補正できるエリア)
        /// </summary>
        private bool CheckDewarpControlUsedConditions(int cellNo)
        {
            // Needs both the monitor-wide dewarp flag and the area check for the current layout
            // and this cell.
            return _distortionCorrectionMonitorEnable && CheckDewarpPossibleArea(_areaMode, cellNo);
        }

        /// <summary>
        /// 映像コントロールの魚眼補正を設定する
        /// </summary>
        private void SetDistortionCorrectionEnable(int cellNo, IVideoActiveX activeX)
        {
            activeX.DistortionCorrectionEnable = CheckDewarpControlUsedConditions(cellNo);
        }

        /// <summary>
        /// 固定電子ズーム(単画面シーケンス表示)を有効にする
        /// </summary>
        private void SetFixedZoomEnable(IVideoActiveX activeX)
        {
            activeX.FixedEleZoomEnable = true;
            // Multiplying before dividing keeps integer precision: a 640 by 480 view gives 64 and
            // 48, so the zoom view starts at (32,24) with size 576 by 432, trimming 5% from each
            // edge.
            int width = activeX.ViewWidth * FIXED_ZOOM_RATE / 100;
            int height = activeX.ViewHeight * FIXED_ZOOM_RATE / 100;
            activeX.SetEleZoomView(width / 2, height / 2, activeX.ViewWidth - width, activeX.ViewHeight - height);
        }

        /// <summary>
        /// ライブ・再生の開始前に、保存した魚眼の切り出し位置を映像コントロールに戻す
        /// </summary>
        private void SetFishEyeCropBeforeStartLive(IVideoActiveX activeX, PlayStateType playState)
        {
            // In the whole fish-eye mode there are no crops, so nothing is restored.
            if (activeX == null || activeX.FishEyeDecodeMode == (int)FishEyeDecodeModeType.FishEye)
            {
                return;
            }
            // Crops 0 to 3 each get their stored tilt, pan and zoom back; a crop with no stored
            // info is skipped.
            for (int cropNo = 0; cropNo < 4; cropNo++)
            {
                PtzInfo ptz = activeX.GetFishEyePtzInfo(cropNo);
                if (ptz != null)
                {
                    activeX.SetFishEyeCropPitching(cropNo, 0, ptz.Tilt, ptz.Pan);
                    activeX.SetFishEyeZoomRatio(cropNo, ptz.Zoom);
                }
            }
            APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "SetFishEyeCropBeforeStartLive() cameraId=" + activeX.CameraId + " playState=" + playState);
        }

        /// <summary>
        /// 映像コントロールの魚眼の表示モードを切り替える
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="receiveMode">受信モード</param>
        /// <param name="decodeMode">表示モード</param>
        /// <param name="installationStyle">設置形態</param>
        private void SetFishEyeDecodeMode(int areaNo, FishEyeReceiveModeType receiveMode, FishEyeDecodeModeType decodeMode, int installationStyle)
        {
            IVideoActiveX activeX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (activeX == null)
            {
                return;
            }
            // Both the mode property and the combined mode and installation call are set; the
            // call's result is only logged.
            activeX.FishEyeDecodeMode = (int)decodeMode;
            int ret = activeX.SetFishEyeDecodeModeAndInstallationStyle2((int)decodeMode, installationStyle);
            APLog.Print("ImageAreaUC", APLog.LogLevel.Info, "SetFishEyeDecodeMode() area=" + areaNo + " receive=" + receiveMode + " decode=" + decodeMode + " style=" + installationStyle + " ret=" + ret);
        }

        /// <summary>
        /// 4画面表示の魚眼画像でクリックした切り出しの番号(左上0・右上1・左下2・右下3)
        /// </summary>
        private int GetFishEyeClickArea(int x, int y)
        {
            IVideoActiveX activeX = GetIVideoActiveXOfSpecifiedArea(_selectPositon);
            // With no control or an empty view the result is 0, the same value as the top-left
            // crop.
            if (activeX == null || activeX.ViewWidth <= 0 || activeX.ViewHeight <= 0)
            {
                return 0;
            }
            // The right half adds 1 and the lower half adds 2: in a 640 by 480 view, (400,100)
            // gives 1 and (100,300) gives 2.
            return (x >= activeX.ViewWidth / 2 ? 1 : 0) + (y >= activeX.ViewHeight / 2 ? 2 : 0);
        }

        /// <summary>
        /// 4画面表示の位置を、その切り出し1画面の位置にする
        /// </summary>
        private Point ChangeCropPos(int cropNumber, int x, int y, int width, int height)
        {
            // The floor of 1 keeps the modulo from dividing by zero when the size is below 2.
            int halfWidth = Math.Max(width / 2, 1);
            int halfHeight = Math.Max(height / 2, 1);
            // Position inside its quarter, doubled to full-view scale: for 640 by 480, (400,300)
            // gives (80,60) and then (160,120).
            return new Point((x % halfWidth) * 2, (y % halfHeight) * 2);
        }

        /// <summary>
        /// 文字の表示位置(左上・中央上…右下)を表示座標(画像に対する%)にする
        /// </summary>
        private void ChageCameraTextPositionType(CameraTextPositionType position, out int x, out int y)
        {
            // The horizontal percent comes from the column; left positions and any other value
            // give 0.
            switch (position)
            {
                case CameraTextPositionType.TopCenter:
                case CameraTextPositionType.BottomCenter:
                    x = 50;
                    break;
                case CameraTextPositionType.TopRight:
                case CameraTextPositionType.BottomRight:
                    x = 100;
                    break;
                default:
                    x = 0;
                    break;
            }
            // The vertical percent depends on declaration order: every value at or after
            // BottomLeft in CameraTextPositionType counts as bottom.
            y = position >= CameraTextPositionType.BottomLeft ? 100 : 0;
        }

        /// <summary>
        /// 複数モニタ表示(ASR500)の映像コントロールに、表示しているモニタを知らせる
        /// </summary>
        private void AxChangeASR500()
        {
            foreach (VideoCtrs videoCtrs in GetVideoCtrList())
            {
                foreach (IVideoActiveX activeX in videoCtrs.iVideoActiveX)
                {
                    // Only EvVideo controls are told the current monitor; other controls are
                    // skipped.
                    EvVideo evVideo = activeX as EvVideo;
                    if (evVideo == null)
                    {
                        continue;
                    }
                    QueryCommandParameter param = new QueryCommandParameter();
                    param.EquipmentId = evVideo.EquipmentId;
                    CommandInfo info = CommandManager.Instance.QueryCommand(COMMANDNAME_LIVE, param);
                    // The handle is passed only when the live command query succeeds and returns
                    // an ILive.
                    if (info.CommandStatus == CommandStatus.Ok && info.Command is ILive)
                    {
                        ((ILive)info.Command).setASR500CurrentMonitor(evVideo.Handle);
                    }
                }
            }
        }
    }
}
