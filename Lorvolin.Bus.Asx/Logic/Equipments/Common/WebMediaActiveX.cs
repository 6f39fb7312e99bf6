/*
 * Wraps the WebMedia ActiveX video control so it can be driven through IVideoActiveX. The
 * constructor attaches a directly created COM object and relays its mouse and click events as
 * WinForms-style events. Most interface members pass straight through to control properties and
 * methods. Some state is kept here rather than in the control: cached zoom and dot-by-dot values,
 * the drag rectangle built between a left press and its release, ten fish-eye preset and PTZ
 * slots, and a nine-slot 3D display snapshot. Frame date strings from the control become
 * AsDateTime values using a time zone and a time mode, with an extra hour added in summer-time
 * mode.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ASM970.Lib.EvApi;
using AxWEBMEDIALib;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 録画ギャップの状態
    /// </summary>
    public enum RecordStatus
    {
        /// <summary>録画ギャップなし</summary>
        NOT_RecordGap = 0,
        /// <summary>録画ギャップあり</summary>
        RecordGap,
    }

    /// <summary>
    /// WebMedia ActiveX(AxWebMedia)をIVideoActiveXとして扱うラッパー
    /// 機器コンポーネントと画面はこのクラスを通して映像コントロールを操作する
    /// </summary>
    public class WebMediaActiveX : AxWebMedia, IVideoActiveX
    {
        #region フィールド

        /// <summary> 映像コントロール本体 </summary>
        private WEBMEDIALib._DWebMedia _control;

        /// <summary> 電子ズーム </summary>
        private ElectronicZoomValue _electronicZoom = ElectronicZoomValue.X1;

        /// <summary> ドットバイドット表示 </summary>
        private int _dotByDot;

        /// <summary> 範囲指定(マウスドラッグ)の座標 </summary>
        private Rectangle _position = Rectangle.Empty;

        /// <summary> 範囲指定の開始点 </summary>
        private Point _dragStart;

        /// <summary> フィッシュアイプリセット情報 </summary>
        private PresetInfo[] _presetInfo = new PresetInfo[10];

        /// <summary> フィッシュアイPTZ情報 </summary>
        private PtzInfo[] _ptzInfo = new PtzInfo[10];

        /// <summary> 3D表示の表示状態(カメラID、水平・垂直変換、画角、表示モード、機種、設置位置) </summary>
        private object[] _displayStateInfo;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// AxHostはウィンドウ作成時にActiveXを作るため、それまでは映像コントロール本体を直接作って結び付ける
        /// </summary>
        public WebMediaActiveX()
        {
            _control = new WEBMEDIALib.WebMediaClass();
            // The generated AxWebMedia members forward to the private ocx field, which is located
            // by name through reflection; setting it lets calls made before CreateHandle reach
            // _control.
            typeof(AxWebMedia).GetField("ocx", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this, _control);
            // Each control event is handled below, and the handler raises the matching event
            // declared on this class.
            ClickEvent += WebMediaActiveX_ClickEvent;
            DblClick += WebMediaActiveX_DblClick;
            MouseDownEvent += WebMediaActiveX_MouseDownEvent;
            MouseMoveEvent += WebMediaActiveX_MouseMoveEvent;
            MouseUpEvent += WebMediaActiveX_MouseUpEvent;
            MouseWheelEvent += WebMediaActiveX_MouseWheelEvent;
        }

        /// <summary>
        /// ウィンドウの作成
        /// ActiveXをホストできない環境(COMなし)では、ウィンドウを持たない映像エリアのままとする
        /// </summary>
        protected override void CreateHandle()
        {
            try
            {
                // Only NotSupportedException is caught; any other failure from the base still
                // propagates to the caller.
                base.CreateHandle();
            }
            catch (NotSupportedException)
            {
                APLog.Print("WebMediaActiveX", APLog.LogLevel.Warning, "CreateHandle() ActiveX cannot be hosted: CameraId=" + CameraId);
            }
        }

        #region イベント

        /// <summary>
        /// AxHostはマウス・クリックのイベントを持たないため、コントロールのイベントから通知する
        /// </summary>
        public new event EventHandler Click;

        /// <summary>
        /// Because these events are declared with new, they hide the Control events of the same
        /// name, so a subscriber holding this object as Control or AxHost gets the base event and
        /// never sees what the relay handlers raise.
        /// </summary>
        public new event EventHandler DoubleClick;

        public new event MouseEventHandler MouseDown;

        public new event MouseEventHandler MouseMove;

        public new event MouseEventHandler MouseUp;

        public new event MouseEventHandler MouseWheel;

        public new event MouseEventHandler MouseClick;

        public new event PreviewKeyDownEventHandler PreviewKeyDown;

        public event EventHandler BlackImage;

        public event EventHandler<ErrorArgs> EvError;

        public event EventHandler<PlayStatusArgs> EvPlayStatus;

        public event EventHandler<ASM970.Lib.EvApi.RecordStatus> EvRecordStatus;

        public event EventHandler<ASM970.Lib.EvApi.DownloadStatus> EvDownloadStatus;

        public event EventHandler<AlarmType> EvAlarm;

        public event EventHandler<SearchStatus> EvSearchStatus;

        #endregion

        #region プロパティ

        public int EquipmentId { get; set; }

        public int CameraId { get; set; }

        public short ChannelNo { get; set; }

        /// <summary> 機種の表示名(ライブ・再生開始時に設定) </summary>
        public string CatalogName { get; private set; }

        /// <summary>
        /// Returns the wrapper itself, while UserControl below returns null, so for this
        /// implementation the host is the AxHost.
        /// </summary>
        public AxHost AxHost
        {
            get { return this; }
        }

        public UserControl UserControl
        {
            get { return null; }
        }

        /// <summary> 表示中フレームの日時 </summary>
        public new AsDateTime FrameDate
        {
            // Parses the control's FrameDate string with its FrameTimeZone and TimeMode; an empty
            // string gives null.
            get { return ToAsDateTime(base.FrameDate, FrameTimeZone, TimeMode); }
        }

        /// <summary> 現在(次に表示する)フレームの日時 </summary>
        public AsDateTime NowFrameDate
        {
            // Uses the control's next-frame date, time zone and time mode instead of the values
            // for the displayed frame.
            get { return ToAsDateTime(NextFrameDate, NextFrameTimeZone, NextFrameTimeMode); }
        }

        public VideoActiveXStatus Status { get; set; }

        /// <summary> 電子ズーム(コントロールのEleZoomへ倍率の段階を渡す) </summary>
        public ElectronicZoomValue ElectronicZoom
        {
            get { return _electronicZoom; }
            set
            {
                // The control receives the enum's integer value first; the getter returns this
                // cached value, not one read back from the control.
                EleZoom = (int)value;
                _electronicZoom = value;
            }
        }

        public int EleZoomMax
        {
            get { return (int)ElectronicZoomValue.X8; }
        }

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
        /// These write-only members forward straight to the control's AI drawing properties;
        /// nothing is cached, so their values cannot be read back through this class.
        /// </summary>
        public int AvmdFrameValid { set { AiFrameValid = value; } }

        public int TraceLineValid { set { AiTraceLineValid = value; } }

        public int TraceLineColor { set { AiTraceLineColor = value; } }

        public int TraceLineSize { set { AiTraceLineSize = value; } }

        public int FaceFrameValid { set; private get; }

        public int VMREnable { get; set; }

        public int LeaveImageEnable { get; set; }

        public bool DragZoomEnable { get; set; }

        public int SDStatus { get; set; }

        public int SDSpeed { get; set; }

        public int ImageFitToControl { get; set; }

        public int SmoothFastPlayModeReg { get; set; }

        public int SmoothFastPlaySkipModeReg { get; set; }

        public int ImageDecodeWidth
        {
            // Both the plain and the fish-eye decode sizes read the control's raw image size.
            get { return RawImageWidth; }
        }

        public int ImageDecodeHeight
        {
            get { return RawImageHeight; }
        }

        /// <summary> ドットバイドット表示(コントロールへ切り替えを渡す) </summary>
        public int DotByDot
        {
            get { return _dotByDot; }
            set
            {
                // The control is switched with DotByDotView before the value is cached, following
                // the same pattern as ElectronicZoom.
                DotByDotView(value);
                _dotByDot = value;
            }
        }

        public int DotByDotMode { get; set; }

        public int SmoothView { get; set; }

        public int HalfTone { get; set; }

        public bool VisibilityEnhancementSettingMode { set; private get; }

        public bool VisibilityEnhancementSnowEnable { set; private get; }

        public bool VisibilityEnhancementDtccEnable { set; private get; }

        public bool VisibilityEnhancementFrmsynEnable { set; private get; }

        public bool UsedNetworkMic { get; set; }

        public bool ExtractionAudioIconMode { get; set; }

        public bool FrameBorder { get; set; }

        public bool CroppingMode { get; set; }

        public bool PcMorEnable { get; set; }

        public NotifyDragDropDelegate NotifyDragDrop { get; set; }

        public AsDateTime LastTimePlay { get; set; }

        public bool MorTextEnable { get; set; }

        public int prevMorLearnImageWidth { get; set; }

        public int prevMorLearnImageHeight { get; set; }

        /// <summary> 右クリック位置X </summary>
        public int RightClickX { get; private set; }

        /// <summary> 右クリック位置Y </summary>
        public int RightClickY { get; private set; }

        public int MarkerMode { get; set; }

        public int MarkerSize { get; set; }

        public bool RightClickOnDrawingArea { get; set; }

        public int AutoTrackSetting { get; set; }

        public int FishEyeDecodeEnabled { get; set; }

        public int FishEyeDecodeMode { get; set; }

        public int FishEyeCropMode { get; set; }

        /// <summary> 魚眼の受信モード(-1: 魚眼映像を受信していない通常のカメラ) </summary>
        public int FishEyeReceiveMode { get; set; } = -1;

        public int FishEyeImageDecodeWidth
        {
            get { return RawImageWidth; }
        }

        public int FishEyeImageDecodeHeight
        {
            get { return RawImageHeight; }
        }

        public int VMDAreaMax { get; set; }

        public int FishCropType { get; set; }

        /// <summary> 設置方法(SetFishEyeDecodeModeAndInstallationStyle2で設定) </summary>
        public int FishEyeInstallationStyle
        {
            // Read back from the control, where SetInstallationPositionForFish3D sets it through
            // SetFishEyeDecodeModeAndInstallationStyle2.
            get { return FishEyeInstallationStyle2; }
        }

        public int DebugOutputMode { get; set; }

        public int SDRecordingState1
        {
            // The two SD states map to the control's Status1 and Status2 without conversion.
            get { return Status1; }
        }

        public int SDRecordingState2
        {
            get { return Status2; }
        }

        public AreaLayoutType LayoutType { get; set; }

        public SizeRateType RateType { get; set; }

        public AreaQuoridorType QuoridorType { get; set; }

        public bool DistortionCorrectionEnable { get; set; }

        public bool FixedEleZoomEnable { get; set; }

        public int FishEyeDoublePanoramaUpsideDown { get; set; }

        public double FishEyeDoublePanoramaStartAngle { get; set; }

        public bool FisheyeSmoothMoving { get; set; }

        public bool Fish3DVisible { get; set; }

        public Lorvolin360UnWarpWpfControl.IMAGE_TYPES? DewarpImageType
        {
            // Always null here, so no dewarp image type is reported.
            get { return null; }
        }

        /// <summary> 録画ギャップの状態 </summary>
        public RecordStatus IsRecordGap { get; set; }

        #endregion

        #region メソッド

        /// <summary>
        /// ライブを開始する
        /// </summary>
        /// <param name="catalogName">機種の表示名</param>
        public int StartLiveEx(string catalogName)
        {
            // CatalogName is set before StartLive, so it is current while the live start runs and
            // stays set even when StartLive returns an error code.
            CatalogName = catalogName;
            int ret = StartLive();
            // The control's return code is logged and returned unchanged; no value is treated as a
            // failure here.
            APLog.Print("WebMediaActiveX", APLog.LogLevel.Debug, "StartLiveEx() " + catalogName + " CameraId=" + CameraId + " ret=" + ret);
            return ret;
        }

        /// <summary>
        /// ライブを停止する
        /// </summary>
        public int StopLiveEx()
        {
            return StopLive();
        }

        /// <summary>
        /// ライブを強制停止する
        /// </summary>
        public int StopLiveCompelEx()
        {
            return StopLiveCompel();
        }

        /// <summary>
        /// 再生を開始する
        /// </summary>
        /// <param name="frameDate">再生開始フレーム日時</param>
        /// <param name="catalogName">機種の表示名</param>
        public int StartPlayEx(string frameDate, string catalogName)
        {
            CatalogName = catalogName;
            // frameDate is passed to the control exactly as given, without parsing.
            int ret = StartPlay(frameDate);
            APLog.Print("WebMediaActiveX", APLog.LogLevel.Debug, "StartPlayEx() " + catalogName + " CameraId=" + CameraId + " " + frameDate + " ret=" + ret);
            return ret;
        }

        /// <summary>
        /// 再生を停止する
        /// </summary>
        public int StopPlayEx()
        {
            return StopPlay();
        }

        /// <summary>
        /// 再生を一時停止する
        /// </summary>
        public int PauseEx()
        {
            return Pause();
        }

        /// <summary>
        /// 受信済みの画像を表示する
        /// </summary>
        public int ShowImageEx()
        {
            return ShowImage();
        }

        /// <summary>
        /// スムーズ早送りのデコードレート上限を設定する
        /// </summary>
        public int SetSmoothFastPlaySuppressionMaxRate(int rate)
        {
            // Makes the same H.264 decode-rate call as ClearFishEyeDecodeMaxRate, with zero in the
            // first two arguments, but passes the requested rate instead of zero.
            return SetH264DecodeMaxRate(0, 0, rate);
        }

        /// <summary>
        /// 映像コントロールの設定値をログに出力する
        /// </summary>
        public override void OutputWebMediaProperty()
        {
            // Logs the identity, the status, the ports and the stream URLs in a single Debug line.
            APLog.Print("WebMediaActiveX", APLog.LogLevel.Debug, string.Format(
                "EquipmentId={0} CameraId={1} ChannelNo={2} Status={3} ImageFormat={4} HttpPort={5} MPEG4Url={6} JPEGPullUrl={7} EleZoom={8} H264StartUrl={9}",
                EquipmentId, CameraId, ChannelNo, Status, ImageFormat, HttpPort, MPEG4Url, JPEGPullUrl, EleZoom, H264StartUrl));
        }

        /// <summary>
        /// 表示中の画像を取得する
        /// </summary>
        /// <param name="decode">true:デコード画像 false:表示画像</param>
        public VideoImage GetImage(bool decode)
        {
            string frameDate;
            int timeMode;
            // The decode flag chooses between the control's decoded image and its displayed image;
            // both return the frame date and time mode through out parameters.
            Image image = decode ? GetDecodeImageData(out frameDate, out timeMode) : GetImageData(out frameDate, out timeMode);
            // When there is no image, the result is null rather than a VideoImage with an empty
            // picture.
            if (image == null)
            {
                return null;
            }
            VideoImage videoImage = new VideoImage();
            videoImage.Image = image;
            // Uses the time mode returned with this image rather than the control's current
            // TimeMode, together with the control's FrameTimeZone.
            videoImage.PrintDateTime = ToAsDateTime(frameDate, FrameTimeZone, timeMode);
            return videoImage;
        }

        public void ClearVideoImage()
        {
            ClearImage();
        }

        public bool GetPosition(ref int sx, ref int sy, ref int ex, ref int ey)
        {
            // Empty means no left-button drag has completed since construction or the last
            // ClearPosition, so the ref arguments are left untouched.
            if (_position.IsEmpty)
            {
                return false;
            }
            // For example, a drag from (50, 80) to (10, 120) is stored as left 10, top 80, right
            // 50 and bottom 120, so sx and sy are always the smaller coordinates.
            sx = _position.Left;
            sy = _position.Top;
            ex = _position.Right;
            ey = _position.Bottom;
            return true;
        }

        public void ClearPosition()
        {
            _position = Rectangle.Empty;
        }

        public int DisplayAvmdSensingFrame(int color, bool selectFrameMove)
        {
            // Colours sensing frame 0; selectFrameMove is passed to the control as 1 or 0.
            return SetAvmdSensingEdgeColor(0, color, selectFrameMove ? 1 : 0);
        }

        public int DeleteAvmdSensingFrame()
        {
            return DeleteAvmdSensingFigure(0);
        }

        public PresetInfo GetFishEyePresetInfo(int presetNo)
        {
            // Only slots 0 to 9 exist: an index outside that range throws
            // IndexOutOfRangeException, and a slot that was never set returns null.
            return _presetInfo[presetNo];
        }

        public PtzInfo GetFishEyePtzInfo(int cropNo)
        {
            return _ptzInfo[cropNo];
        }

        public void SetFishEyePresetInfo(int presetNo, double roll, double pitch, double yaw, double zoom)
        {
            // Each call puts a new object into the slot, so instances returned earlier are not
            // changed.
            _presetInfo[presetNo] = new PresetInfo(roll, pitch, yaw, zoom);
        }

        public void SetFishEyePtzInfo(int cropNo, double pan, double tilt, double zoom)
        {
            _ptzInfo[cropNo] = new PtzInfo(pan, tilt, zoom);
        }

        public void DeleteFishEyePresetInfo()
        {
            // Clearing allocates a fresh ten-slot array, so every slot reads null afterwards.
            _presetInfo = new PresetInfo[10];
        }

        public void DeleteFishEyePtzInfo()
        {
            _ptzInfo = new PtzInfo[10];
        }

        public void Draw4PtzFrame(int cropNo, bool fourPtzFrameDisp, bool selectFrameMove)
        {
            APLog.Print("WebMediaActiveX", APLog.LogLevel.Debug, "Draw4PtzFrame() cropNo=" + cropNo + " disp=" + fourPtzFrameDisp);
        }

        public void Delete4PtzFrame()
        {
            APLog.Print("WebMediaActiveX", APLog.LogLevel.Debug, "Delete4PtzFrame()");
        }

        public bool SetFishEyeCropSizeAll(int cropType)
        {
            // Only records the crop type in this class and reports success; the control is not
            // called.
            FishCropType = cropType;
            return true;
        }

        public int SetFishEyeCropPosAndZoom(int cropNumber, int x, int y, int mode, double rate)
        {
            return SetFishEyeCropPosZoomRatio(cropNumber, x, y, mode, rate);
        }

        public bool SetFishEyeDecodeMaxRateForType(int cropType)
        {
            // Limits decoding for the crop type to the control's current FrameRate; a return code
            // of 0 counts as success.
            return SetH264DecodeMaxRate(0, cropType, FrameRate) == 0;
        }

        public bool ClearFishEyeDecodeMaxRate()
        {
            return SetH264DecodeMaxRate(0, 0, 0) == 0;
        }

        public int DrawFaceFrame(int color, int size, int shapenumber, int basicwidth, int basicheight, int x, int y, int width, int height)
        {
            // The caller gives the face centre, but the depth frame needs its top-left corner: x
            // 100 with width 40 gives a left edge of 80, and integer division drops the half pixel
            // for odd sizes.
            return SetDepthFrame(shapenumber, x - width / 2, y - height / 2, width, height);
        }

        public int DeleteFaceFrame(int shapenumber)
        {
            return DeleteDepthAllFrame();
        }

        public int SetVisibilityEnhancementSnow(int mode, int level)
        {
            return SetImageEnhancementSnowParam(mode, level);
        }

        public int SetVisibilityEnhancementDtcc(int mode, int level, int brightness, int colorLevel, int size)
        {
            return SetImageEnhancementDtccParam(mode, level, brightness, colorLevel, size);
        }

        public int SetVisibilityEnhancementFrmsyn(int type, int precision, int range, int detectMode, int detectLevel, int noiseLevel)
        {
            return SetImageEnhancementFrmsynParam(type, precision, range, detectMode, detectLevel, noiseLevel);
        }

        public int VisibilityEnhancement(bool isStart, bool isReset)
        {
            if (isReset)
            {
                // The reset runs before the start or stop, so a start runs on reset parameters;
                // the reset's return code is discarded and only the start or stop result is
                // returned.
                SetImageEnhancementParamReset();
            }
            return isStart ? ImageEnhancementStart() : ImageEnhancementStop();
        }

        public int SetVisibilityEnhancementMaskArea(int sx, int sy, int ex, int ey)
        {
            // The control needs an origin plus a size, so corners (10, 20) and (110, 70) become
            // width 100 and height 50 in exclusion area 0.
            return SetImageEnhancementExclusionArea(0, sx, sy, ex - sx, ey - sy);
        }

        public int ClearVisibilityEnhancementMaskArea()
        {
            return DeleteImageEnhancementExclusionArea(0);
        }

        public void SetVmdMovableArea()
        {
            // Uses the raw decoded image size that the control reports at the moment of the call.
            SetVMDScaleMAX(0, 0, RawImageWidth, RawImageHeight);
        }

        public void SetDragDrop()
        {
            AllowDrop = true;
        }

        public PanoramaInfo GetFishEyePanoramaInfo()
        {
            // The single-panorama angle comes from the control and is cast to int; the two
            // double-panorama values come from properties on this class.
            return new PanoramaInfo((int)FishEyePanoramaStartAngle, FishEyeDoublePanoramaUpsideDown, FishEyeDoublePanoramaStartAngle);
        }

        public void SetFishEyePanoramaInfo(int panoramaStartAngle, int upsideDown, double doublePanoramaStartAngle)
        {
            // Only the first value goes to the control; the other two are kept on this wrapper.
            FishEyePanoramaStartAngle = panoramaStartAngle;
            FishEyeDoublePanoramaUpsideDown = upsideDown;
            FishEyeDoublePanoramaStartAngle = doublePanoramaStartAngle;
        }

        public void ResetMouseState()
        {
            // Resets the drag start to (0, 0), which is the point a later left-button release is
            // compared with.
            _dragStart = Point.Empty;
        }

        public void Fish3DPTZ(int pan, int tilt, int zoom)
        {
            // Stores the values in PTZ slot 0, the slot that the 3D display snapshot reads and
            // writes.
            SetFishEyePtzInfo(0, pan, tilt, zoom);
        }

        public void SetInstallationPositionForFish3D(int installationMethodDisplay)
        {
            // Keeps the current FishEyeDecodeMode and changes only the installation style.
            SetFishEyeDecodeModeAndInstallationStyle2(FishEyeDecodeMode, installationMethodDisplay);
        }

        public void RegistDisplayStateInfo()
        {
            // When slot 0 is unset, pan, tilt and zoom are taken as zero.
            PtzInfo ptz = _ptzInfo[0] ?? new PtzInfo(0, 0, 0);
            // The slot order is camera ID, horizontal and vertical transform, wall horizontal and
            // vertical transform, field of view, view mode, model and mounting position; the two
            // wall values and the model are fixed at zero here.
            _displayStateInfo = new object[] { CameraId, ptz.Pan, ptz.Tilt, 0.0, 0.0, ptz.Zoom, FishEyeDecodeMode, 0, FishEyeInstallationStyle2 };
        }

        public void GetDisplayStateInfo(out int cameraId, out double horizontalTransform, out double verticalTransform, out double horizontalTransformWall, out double verticalTransformWall, out double fieldOfView, out int viewMode, out int cameraModel, out int cameraMountingPosition)
        {
            if (_displayStateInfo == null)
            {
                // The snapshot is built on the first read, so the outputs reflect PTZ slot 0 at
                // that moment.
                RegistDisplayStateInfo();
            }
            object[] info = _displayStateInfo;
            // Each cast unboxes a slot, so the boxed types must be int in slots 0, 6, 7 and 8 and
            // double in slots 1 to 5; otherwise an InvalidCastException is thrown.
            cameraId = (int)info[0];
            horizontalTransform = (double)info[1];
            verticalTransform = (double)info[2];
            horizontalTransformWall = (double)info[3];
            verticalTransformWall = (double)info[4];
            fieldOfView = (double)info[5];
            viewMode = (int)info[6];
            cameraModel = (int)info[7];
            cameraMountingPosition = (int)info[8];
        }

        public void SetDisplayStateInfoPlayContinue(int cameraId, double horizontalTransform, double verticalTransform, double horizontalTransformWall, double verticalTransformWall, double fieldOfView, int viewMode, int cameraModel, int cameraMountingPosition)
        {
            // Replaces the snapshot with the caller's values, in the same slot order that
            // GetDisplayStateInfo reads.
            _displayStateInfo = new object[] { cameraId, horizontalTransform, verticalTransform, horizontalTransformWall, verticalTransformWall, fieldOfView, viewMode, cameraModel, cameraMountingPosition };
        }

        public void SetDisplayStateInfo()
        {
            if (_displayStateInfo != null)
            {
                // Pushes pan, tilt and field of view back into PTZ slot 0; when there is no
                // snapshot, nothing changes.
                SetFishEyePtzInfo(0, (double)_displayStateInfo[1], (double)_displayStateInfo[2], (double)_displayStateInfo[5]);
            }
        }

        public void Fish3DPTZReset()
        {
            // Clearing both makes the next GetDisplayStateInfo rebuild the snapshot from zero PTZ
            // values.
            _ptzInfo[0] = null;
            _displayStateInfo = null;
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// コントロールのボタン番号(1:左 2:右 4:中)をMouseButtonsにする
        /// </summary>
        private static MouseButtons ToMouseButtons(short button)
        {
            // Each bit maps to its own flag, so button 3 gives Left|Right, and the equality checks
            // in the mouse-down and mouse-up handlers then match neither button alone.
            MouseButtons buttons = MouseButtons.None;
            if ((button & 1) != 0) buttons |= MouseButtons.Left;
            if ((button & 2) != 0) buttons |= MouseButtons.Right;
            if ((button & 4) != 0) buttons |= MouseButtons.Middle;
            return buttons;
        }

        private void WebMediaActiveX_ClickEvent(object sender, _DWebMediaEvents_ClickEvent e)
        {
            Click?.Invoke(this, EventArgs.Empty);
            // A single control click raises Click first and then MouseClick, with a click count of
            // 1 and the mapped buttons.
            MouseClick?.Invoke(this, new MouseEventArgs(ToMouseButtons(e.button), 1, e.x, e.y, 0));
        }

        private void WebMediaActiveX_DblClick(object sender, _DWebMediaEvents_DblClickEvent e)
        {
            DoubleClick?.Invoke(this, EventArgs.Empty);
        }

        private void WebMediaActiveX_MouseDownEvent(object sender, _DWebMediaEvents_MouseDownEvent e)
        {
            MouseEventArgs args = new MouseEventArgs(ToMouseButtons(e.button), 1, e.x, e.y, 0);
            // The right-click point and the drag start are recorded before subscribers run, so a
            // MouseDown handler already sees them.
            if (args.Button == MouseButtons.Right)
            {
                RightClickX = e.x;
                RightClickY = e.y;
            }
            else if (args.Button == MouseButtons.Left)
            {
                _dragStart = args.Location;
            }
            MouseDown?.Invoke(this, args);
        }

        private void WebMediaActiveX_MouseMoveEvent(object sender, _DWebMediaEvents_MouseMoveEvent e)
        {
            // Moves and wheel turns report a click count of 0, and only the wheel passes a delta.
            MouseMove?.Invoke(this, new MouseEventArgs(ToMouseButtons(e.button), 0, e.x, e.y, 0));
        }

        private void WebMediaActiveX_MouseUpEvent(object sender, _DWebMediaEvents_MouseUpEvent e)
        {
            MouseEventArgs args = new MouseEventArgs(ToMouseButtons(e.button), 1, e.x, e.y, 0);
            // A release at the press point is a plain click and keeps the previous rectangle;
            // otherwise the new rectangle is normalised so that left and top hold the smaller
            // coordinates.
            if (args.Button == MouseButtons.Left && args.Location != _dragStart)
            {
                _position = Rectangle.FromLTRB(Math.Min(_dragStart.X, e.x), Math.Min(_dragStart.Y, e.y), Math.Max(_dragStart.X, e.x), Math.Max(_dragStart.Y, e.y));
            }
            MouseUp?.Invoke(this, args);
        }

        private void WebMediaActiveX_MouseWheelEvent(object sender, _DWebMediaEvents_MouseWheelEventEvent e)
        {
            MouseWheel?.Invoke(this, new MouseEventArgs(ToMouseButtons(e.button), 0, e.x, e.y, e.delta));
        }

        /// <summary>
        /// コントロールのフレーム日時文字列を日時にする(タイムモード1はサマータイム)
        /// </summary>
        private static AsDateTime ToAsDateTime(string frameDate, int timeZone, int timeMode)
        {
            // Returns null for a missing or empty string instead of trying to parse it.
            if (string.IsNullOrEmpty(frameDate))
            {
                return null;
            }
            DateTime local = AsDateTime.GetDateTimeFromString(frameDate, true);
            // Time mode 1 adds one hour and sets the summer-time flag, so a parsed 10:00 becomes
            // 11:00; any other mode is passed on unchanged with the flag false.
            return AsDateTime.FromLocalTime(timeMode == 1 ? local.AddHours(1) : local, timeZone, timeMode == 1);
        }

        #endregion
    }
}
