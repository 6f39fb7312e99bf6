/*
 * A WinForms user control that implements IVideoActiveX for EV-series equipment. Most members are
 * plain stored settings that callers write and read back. Properties with protected setters keep
 * their default value unless this class or a subclass sets them. Drawing and decoding operations
 * return -1 (or false, zero outputs, or a default value) and change nothing, so callers such as
 * CroppingComponent pass -1 on as their result. Opening and closing only flip ServerOpen and
 * Status, and clearing the image just requests a repaint.
 */
using System;
using System.Windows.Forms;
using ASM970.Lib.EvApi;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// EV系機器(ASM970.Lib.EvApi)の映像を表示するコントロール
    /// 設定値を保持し、SDKの描画処理(切り出し・魚眼・検知枠など)を使う操作は -1(未対応)を返す
    /// </summary>
    public class EvVideo : UserControl, IVideoActiveX
    {
        /// <summary> 接続しているカメラのチャンネル </summary>
        public int CameraCh { get; set; }

        /// <summary> 再生状態 </summary>
        public int PlayStatus { get; set; }

        /// <summary> 再生速度 </summary>
        public int Speed { get; set; }

        /// <summary> 受信のバッファリング中か </summary>
        public bool BufferingState { get; set; }

        /// <summary> 機器のサーバーに接続しているか </summary>
        public bool ServerOpen { get; protected set; }

        /// <summary> 描画の間隔(ミリ秒) </summary>
        public int SleepMilliseconds { get; set; }

        /// <summary> 逆再生のフレーム送りの間隔(ミリ秒) </summary>
        public int SetFrameFullrateTimerIntervalReversePlay { get; set; }

        /// <summary>
        /// 機器のサーバーに接続する
        /// </summary>
        /// <returns>true:接続した</returns>
        public bool svOpen()
        {
            // Only records the open state and always reports success; no connection is made in
            // this method.
            ServerOpen = true;
            return ServerOpen;
        }

        /// <summary>
        /// 機器のサーバーとの接続を閉じる
        /// </summary>
        public void svClose()
        {
            ServerOpen = false;
            // Closing also resets Status to None, so Status reads None after closing until
            // something sets it again.
            Status = VideoActiveXStatus.None;
        }

        /// <summary>
        /// 表示中の画像を消す
        /// </summary>
        public void ClearImage()
        {
            // Invalidate marks the whole control for repaint, so the image is cleared at the next
            // paint, not during this call.
            Invalidate();
        }

        public int EquipmentId { get; set; }

        public int CameraId { get; set; }

        public short ChannelNo { get; set; }

        /// <summary>
        /// No ActiveX host backs this control, so this is null and callers reach the control itself
        /// through UserControl.
        /// </summary>
        public AxHost AxHost
        {
            get { return null; }
        }

        /// <summary>
        /// Returns this instance so callers can place it like any other WinForms control.
        /// </summary>
        public UserControl UserControl
        {
            get { return this; }
        }

        /// <summary>
        /// Frame timestamps can be read from outside but set only here or in a subclass, so they
        /// stay at their default until then.
        /// </summary>
        public AsDateTime FrameDate { get; protected set; }

        public AsDateTime NowFrameDate { get; protected set; }

        /// <summary>
        /// A read-write state; svClose is the only member of this class that changes it.
        /// </summary>
        public VideoActiveXStatus Status { get; set; }

        public ElectronicZoomValue ElectronicZoom { get; set; }

        public int StreamType { get; set; }

        public int ExecStreamType { get; set; }

        public int VolumeLevel { get; set; }

        public bool AudioPossibleScreen { get; set; }

        public bool AudioIconDisplayMonitor { get; set; }

        public int MuteLevel { get; set; }

        public int Monitor { get; set; }

        public bool Thinning { get; set; }

        public bool Sequence { get; set; }

        /// <summary>
        /// Write-only from outside: callers can set these display switches, but only this class or
        /// a subclass can read them back.
        /// </summary>
        public int AvmdFrameValid { protected get; set; }

        public int TraceLineValid { protected get; set; }

        public int TraceLineColor { protected get; set; }

        public int TraceLineSize { protected get; set; }

        public int FaceFrameValid { protected get; set; }

        public int VMREnable { get; set; }

        public int LeaveImageEnable { get; set; }

        public bool DragZoomEnable { get; set; }

        public int SDStatus { get; set; }

        public int SDSpeed { get; set; }

        public int ImageFitToControl { get; set; }

        public int SmoothFastPlayModeReg { get; set; }

        public int SmoothFastPlaySkipModeReg { get; set; }

        /// <summary>
        /// The decode size has protected setters; while either value stays 0,
        /// CroppingComponent.CheckImageInfo returns false for this control.
        /// </summary>
        public int ImageDecodeWidth { get; protected set; }

        public int ImageDecodeHeight { get; protected set; }

        /// <summary>
        /// CroppingComponent uses this view size as the destination width and height of
        /// CroppingView.
        /// </summary>
        public int ViewWidth { get; protected set; }

        public int ViewHeight { get; protected set; }

        public int DotByDot { get; set; }

        public int DotByDotMode { get; set; }

        public int SmoothView { get; set; }

        public int HalfTone { get; set; }

        /// <summary>
        /// These visibility-enhancement switches are write-only from outside, like the frame
        /// switches above.
        /// </summary>
        public bool VisibilityEnhancementSettingMode { protected get; set; }

        public bool VisibilityEnhancementSnowEnable { protected get; set; }

        public bool VisibilityEnhancementDtccEnable { protected get; set; }

        public bool VisibilityEnhancementFrmsynEnable { protected get; set; }

        public bool UsedNetworkMic { get; set; }

        public bool ExtractionAudioIconMode { get; set; }

        public bool FrameBorder { get; set; }

        /// <summary>
        /// A plain flag that CroppingComponent sets to true or false; it is separate from the int
        /// CroppingComponent.CroppingMode and does not call SetCroppingMode.
        /// </summary>
        public bool CroppingMode { get; set; }

        public bool PcMorEnable { get; set; }

        /// <summary>
        /// The frame configuration setters return -1 and store nothing.
        /// </summary>
        public int SetAvmdFrameConfig(int lFrameType, int lID)
        {
            return -1;
        }

        public int SetAiFrameConfig(int lFrameType, int lID)
        {
            return -1;
        }

        public int SetAiAlarmObjectName(int objectType, string name)
        {
            return -1;
        }

        public int SetAvmdFrameColor(int lFrameType, int lColor)
        {
            return -1;
        }

        public int SetAiFrameColor(int lFrameType, int lColor)
        {
            return -1;
        }

        public int SetCongestionFrameEdgeColor(int lFrameType, int lColor)
        {
            return -1;
        }

        public int SetAvmdFrameEdgeSize(int lFrameType, int lWidth)
        {
            return -1;
        }

        public int SetAiFrameEdgeSize(int lFrameType, int lWidth)
        {
            return -1;
        }

        public int SetCongestionFrameEdgeSize(int lFrameType, int lWidth)
        {
            return -1;
        }

        public event EventHandler BlackImage;

        public event EventHandler<ErrorArgs> EvError;

        public event EventHandler<PlayStatusArgs> EvPlayStatus;

        public event EventHandler<ASM970.Lib.EvApi.RecordStatus> EvRecordStatus;

        public event EventHandler<ASM970.Lib.EvApi.DownloadStatus> EvDownloadStatus;

        public event EventHandler<AlarmType> EvAlarm;

        public event EventHandler<SearchStatus> EvSearchStatus;

        /// <summary>
        /// Title overlay calls return -1, and no text is drawn on the video.
        /// </summary>
        public int SetTitle(int id, string text, int x, int y, int align, string font, int size, int foreColor, int borderColor, int style)
        {
            return -1;
        }

        public int DeleteTitle(int id)
        {
            return -1;
        }

        /// <summary>
        /// Returns false and leaves the ref arguments as the caller passed them, so the coordinates
        /// are meaningful only on a true result.
        /// </summary>
        public bool GetPosition(ref int sx, ref int sy, ref int ex, ref int ey)
        {
            return false;
        }

        public void ClearPosition()
        {
        }

        /// <summary>
        /// Has the same effect as ClearImage: a repaint is requested.
        /// </summary>
        public void ClearVideoImage()
        {
            ClearImage();
        }

        /// <summary>
        /// Drawing and deleting the AVMD sensing frame both return -1.
        /// </summary>
        public int DisplayAvmdSensingFrame(int color, bool selectFrameMove)
        {
            return -1;
        }

        public int DeleteAvmdSensingFrame()
        {
            return -1;
        }

        /// <summary>
        /// The fish-eye crop setters and getters return -1; the getters give -1 in place of a size
        /// or position.
        /// </summary>
        public int SetFishEyeCropSize(int id, int width, int height)
        {
            return -1;
        }

        public int GetFishEyeCropSize(int id, int sizeType)
        {
            return -1;
        }

        public int SetFishEyeCropPos(int cropNumber, int x, int y, int mode)
        {
            return -1;
        }

        public int GetFishEyeCropPos(int cropNumber, int xyType, int mode)
        {
            return -1;
        }

        public int SetVMDScaleMAX(int minX, int minY, int maxX, int maxY)
        {
            return -1;
        }

        public int SetFishEyeCropPitching(int cropNumber, double roll, double pitch, double yaw)
        {
            return -1;
        }

        /// <summary>
        /// The double-returning getters give -1.0 through the implicit int-to-double conversion.
        /// </summary>
        public double GetFishEyeCropPitching(int cropNumber, int getType)
        {
            return -1;
        }

        public int SetFishEyeZoomRatio(int cropNumber, double rate)
        {
            return -1;
        }

        public double GetFishEyeZoomRatio(int cropNumber)
        {
            return -1;
        }

        /// <summary>
        /// Returns the type's default value, as GetFishEyePtzInfo and GetFishEyePanoramaInfo also
        /// do.
        /// </summary>
        public PresetInfo GetFishEyePresetInfo(int presetNo)
        {
            return default(PresetInfo);
        }

        public PtzInfo GetFishEyePtzInfo(int cropNo)
        {
            return default(PtzInfo);
        }

        /// <summary>
        /// The fish-eye preset and PTZ setters and deletes have empty bodies, so nothing is stored
        /// for a later Get call to return.
        /// </summary>
        public void SetFishEyePresetInfo(int presetNo, double roll, double pitch, double yaw, double zoom)
        {
        }

        public void SetFishEyePtzInfo(int cropNo, double pan, double tilt, double zoom)
        {
        }

        public void DeleteFishEyePresetInfo()
        {
        }

        public void DeleteFishEyePtzInfo()
        {
        }

        /// <summary>
        /// The VMD area calls return -1 and define no area.
        /// </summary>
        public int SetVMDAreaColor(int lAreaNo, int lColor)
        {
            return -1;
        }

        public int SetVMDAreaPattern(int lAreaNo, int lPatternNo, int lOrder, int lReserved)
        {
            return -1;
        }

        public int SetVMDArea(int lAreaNo, int lULX, int lULY, int lDRX, int lDRY, int ptn)
        {
            return -1;
        }

        public int DeleteVMDArea(int lAreaNo)
        {
            return -1;
        }

        public void Draw4PtzFrame(int cropNo, bool fourPtzFrameDisp, bool selectFrameMove)
        {
        }

        public void Delete4PtzFrame()
        {
        }

        /// <summary>
        /// The bool-returning fish-eye setup calls return false.
        /// </summary>
        public bool SetFishEyeCropSizeAll(int cropType)
        {
            return false;
        }

        public int SetFishEyeCropPosAndZoom(int cropNumber, int x, int y, int mode, double rate)
        {
            return -1;
        }

        public bool SetFishEyeDecodeMaxRateForType(int cropType)
        {
            return false;
        }

        public bool ClearFishEyeDecodeMaxRate()
        {
            return false;
        }

        /// <summary>
        /// Drawing and deleting the face frame both return -1.
        /// </summary>
        public int DrawFaceFrame(int color, int size, int shapenumber, int basicwidth, int basicheight, int x, int y, int width, int height)
        {
            return -1;
        }

        public int DeleteFaceFrame(int shapenumber)
        {
            return -1;
        }

        /// <summary>
        /// The visibility-enhancement calls return -1 whatever the switches above are set to.
        /// </summary>
        public int SetVisibilityEnhancementSnow(int mode, int level)
        {
            return -1;
        }

        public int SetVisibilityEnhancementDtcc(int mode, int level, int brightness, int colorLevel, int size)
        {
            return -1;
        }

        public int SetVisibilityEnhancementFrmsyn(int type, int precision, int range, int detectMode, int detectLevel, int noiseLevel)
        {
            return -1;
        }

        public int VisibilityEnhancement(bool isStart, bool isReset)
        {
            return -1;
        }

        public int SetVisibilityEnhancementMaskArea(int sx, int sy, int ex, int ey)
        {
            return -1;
        }

        public int ClearVisibilityEnhancementMaskArea()
        {
            return -1;
        }

        public void SetVmdMovableArea()
        {
        }

        /// <summary>
        /// The decode rate limits are not applied; both codecs return -1.
        /// </summary>
        public int SetH264DecodeMaxRate(int no, int resolution, int limit)
        {
            return -1;
        }

        public int SetHEVCDecodeMaxRate(int no, int resolution, int limit)
        {
            return -1;
        }

        /// <summary>
        /// Returns -1, which CroppingComponent.CreateCroppingArea passes back to its caller and
        /// logs as ret=-1.
        /// </summary>
        public int CroppingView(int id, int srcX, int srcY, int srcWidth, int srcHeight, int dstX, int dstY, int dstWidth, int dstHeight, int showMode, int mode1, int mode2)
        {
            return -1;
        }

        /// <summary>
        /// Returns -1, and no crop outline is drawn even when CroppingRectDisplayMode is 1.
        /// </summary>
        public int DrawCroppingRect(int id, int x, int y, int w, int h, int color, int lineWeight, int circleLineColor, int circleColor, int dotWeight, int mode)
        {
            return -1;
        }

        /// <summary>
        /// Returns -1 for both the on (1) and off (0) modes that CroppingComponent passes.
        /// </summary>
        public int SetCroppingMode(int mode)
        {
            return -1;
        }

        public int UpdateCroppingView(int mode)
        {
            return -1;
        }

        public int SetMaxDrawRate(int maxRate)
        {
            return -1;
        }

        public void SetDragDrop()
        {
        }

        /// <summary>
        /// A stored delegate that callers can set and read back.
        /// </summary>
        public NotifyDragDropDelegate NotifyDragDrop { get; set; }

        /// <summary>
        /// The raw image size has protected setters and is separate from the decode size that
        /// cropping checks.
        /// </summary>
        public int RawImageWidth { get; protected set; }

        public int RawImageHeight { get; protected set; }

        /// <summary>
        /// The MOR mode, area and initial-learning calls return -1; PCMORLearnStat stays at its
        /// default unless this class or a subclass sets it.
        /// </summary>
        public int SetMORMode(int mode)
        {
            return -1;
        }

        public int SetMORArea(int id, int type, int color, int imgWidth, int imgHeight, string figinfo)
        {
            return -1;
        }

        public int PCMORInputFramerate { get; set; }

        public int PCMORLearnStat { get; protected set; }

        public int MORInitialLearnMode { get; set; }

        public int StartMORInitialLearn()
        {
            return -1;
        }

        public AsDateTime LastTimePlay { get; set; }

        public bool MorTextEnable { get; set; }

        public int prevMorLearnImageWidth { get; set; }

        public int prevMorLearnImageHeight { get; set; }

        /// <summary>
        /// The last right-click position, readable from outside but set only here or in a subclass.
        /// </summary>
        public int RightClickX { get; protected set; }

        public int RightClickY { get; protected set; }

        public int MarkerMode { get; set; }

        public int MarkerSize { get; set; }

        public bool RightClickOnDrawingArea { get; set; }

        public int AutoTrackSetting { get; set; }

        public int FishEyeDecodeEnabled { get; set; }

        public int FishEyeDecodeMode { get; set; }

        public int FishEyeCropMode { get; set; }

        public int FishEyeReceiveMode { get; protected set; }

        public int FishEyeImageDecodeWidth { get; protected set; }

        public int FishEyeImageDecodeHeight { get; protected set; }

        public int VmdEnable { get; set; }

        public int VMDAreaMax { get; set; }

        public int FishCropType { get; set; }

        public int FishEyeInstallationStyle { get; protected set; }

        public int H264ColorRangeMode { get; set; }

        public int DebugOutputMode { get; set; }

        public int SDRecordingState1 { get; protected set; }

        public int SDRecordingState2 { get; protected set; }

        public AreaLayoutType LayoutType { get; set; }

        public SizeRateType RateType { get; set; }

        public AreaQuoridorType QuoridorType { get; set; }

        public bool DistortionCorrectionEnable { get; set; }

        public bool FixedEleZoomEnable { get; set; }

        /// <summary>
        /// Electronic zoom view changes return -1 and leave the view unchanged.
        /// </summary>
        public int SetEleZoomView(int posX, int posY, int width, int height)
        {
            return -1;
        }

        /// <summary>
        /// Out parameters must be assigned, so all four are set to 0 before returning -1; callers
        /// get a zero rectangle along with the failure code.
        /// </summary>
        public int GetViewPosition(out int posX, out int posY, out int width, out int height)
        {
            posX = default(int);
            posY = default(int);
            width = default(int);
            height = default(int);
            return -1;
        }

        /// <summary>
        /// The maximum electronic zoom has a protected setter and stays 0 until set.
        /// </summary>
        public int EleZoomMax { get; protected set; }

        public int ShowStreamStatus { get; set; }

        public int StreamStatusColor { get; set; }

        public PanoramaInfo GetFishEyePanoramaInfo()
        {
            return default(PanoramaInfo);
        }

        public void SetFishEyePanoramaInfo(int panoramaStartAngle, int upsideDown, double doublePanoramaStartAngle)
        {
        }

        /// <summary>
        /// The panorama angles and positions are plain stored values; SetFishEyePanoramaInfo does
        /// not write them.
        /// </summary>
        public int FishEyeDoublePanoramaUpsideDown { get; set; }

        public double FishEyeDoublePanoramaStartAngle { get; set; }

        public double FishEyePanoramaStartAngle { get; set; }

        public double FishEyePanoramaCropPosUpDown { get; set; }

        public double FishEyeDoublePanoramaCropPosUpDown { get; set; }

        public int FisyEyeCropMoveMode { get; set; }

        public int FishEyeSmoothMoveTime { get; set; }

        public int FishEyeSmoothMoveCount { get; set; }

        public int FishEyeInstallationStyle2 { get; set; }

        public int EleZoomCropMoveMode { get; set; }

        public int EleZoomSmoothMoveTime { get; set; }

        public int EleZoomSmoothMoveCount { get; set; }

        public bool FisheyeSmoothMoving { get; set; }

        /// <summary>
        /// Has an empty body: no mouse state is held here to reset.
        /// </summary>
        public void ResetMouseState()
        {
        }

        public int SetFishEyeDecodeModeAndInstallationStyle2(int mode, int style)
        {
            return -1;
        }

        public bool Fish3DVisible { get; set; }

        /// <summary>
        /// A nullable dewarp image type that stays null until this class or a subclass sets it.
        /// </summary>
        public Lorvolin360UnWarpWpfControl.IMAGE_TYPES? DewarpImageType { get; protected set; }

        public void Fish3DPTZ(int pan, int tilt, int zoom)
        {
        }

        public void SetInstallationPositionForFish3D(int installationMethodDisplay)
        {
        }

        public void RegistDisplayStateInfo()
        {
        }

        /// <summary>
        /// Assigns every out parameter its default (0 or 0.0), so the caller receives camera id 0
        /// and a field of view of 0.
        /// </summary>
        public void GetDisplayStateInfo(out int cameraId, out double horizontalTransform, out double verticalTransform, out double horizontalTransformWall, out double verticalTransformWall, out double fieldOfView, out int viewMode, out int cameraModel, out int cameraMountingPosition)
        {
            cameraId = default(int);
            horizontalTransform = default(double);
            verticalTransform = default(double);
            horizontalTransformWall = default(double);
            verticalTransformWall = default(double);
            fieldOfView = default(double);
            viewMode = default(int);
            cameraModel = default(int);
            cameraMountingPosition = default(int);
        }

        /// <summary>
        /// The display-state setters and the 3D PTZ calls have empty bodies; the values passed are
        /// not kept for GetDisplayStateInfo.
        /// </summary>
        public void SetDisplayStateInfoPlayContinue(int cameraId, double horizontalTransform, double verticalTransform, double horizontalTransformWall, double verticalTransformWall, double fieldOfView, int viewMode, int cameraModel, int cameraMountingPosition)
        {
        }

        public void SetDisplayStateInfo()
        {
        }

        /// <summary>
        /// An empty reset, like the other 3D calls above.
        /// </summary>
        public void Fish3DPTZReset()
        {
        }

    }
}
