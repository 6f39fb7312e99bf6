/*
 * Holds the constants, fields, events and properties of ImageAreaUC, and the code that reads the
 * selected area's frame time. Most properties store a field and write a trace log, but some
 * setters do more. AreaMode saves the replay time and then rebuilds the areas. SelectPositon
 * raises SelectAreaChanging and SelectAreaChanged around the change and moves pan-tilt standby
 * from the old area to the new one. ImageInformation shows or hides the info bars and relays out
 * the areas. SelectAreaTime picks a video and passes it to getEquipmentLocalTime, which uses
 * getEquipmentModelInfo to restate the frame time in the recorder's time zone.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// 画面分割生成情報の作成及びｲﾍﾞﾝﾄを管理する。
    /// </summary>
    public partial class ImageAreaUC : UserControl
    {
        #region　インスタンス
        #region　定数
        private const string CATEGORY_TYPE_CONTROL = "control";

        // 枠色
        private const int SELECTLINE_WIDTH = 2;
        private const int OUTLINE_WIDTH = 2;

        // ＣＥＬＬ間隔
        private const int CELL_INTERVAL_X = 2;
        private const int CELL_INTERVAL_Y = 2;

        // 画面調整
        private const int ADJUSTMENT_AREABLANK_TOP = 0;
        private const int ADJUSTMENT_AREABLANK_LEFT = 0;
        private const int ADJUSTMENT_AREABLANK_RIGHT = 0;
        private const int ADJUSTMENT_AREABLANK_BOTTOM = 0;

        // 枠マーク
        private const int SELECT_FLAME_POINT_X = 2;
        private const int SELECT_FLAME_POINT_Y = 2;
        private const int SELECT_FLAME_POINT_WIDTH = 4;
        private const int SELECT_FLAME_POINT_HEIGHT = 4;

        // ImageInformation バー画像重さ
        private const int ADJUSTMENT_IMAGEUNDER = 0;

        //インフォメーションバー更新間隔（500ms）
        private const int INFOBAR_RENEWCOUNT = 500;

        private const uint COLOR_SELECTLINE = 0xFFFE9B00;
        private const uint COLOR_OUTLINE = 0xFF5F5F5F;
        private const uint COLOR_PANEL_BACK = 0xFF000000;
        private const uint COLOR_INFOBAR_BACK = 0xFF000000;
        private const uint COLOR_INFOBAR_FONT_SELECT = 0xFFFFD985;
        private const uint COLOR_INFOBAR_FONT_NORMAL = 0xFFFFFFFF;

        /// <summary>
        /// 16777215 is 0xFFFFFF, the same literal the enhancement caption passes to SetTitle.
        /// Unlike the colours above, it has no FF high byte.
        /// </summary>
        private const uint COLOR_CAMERATEXT_FONT = 16777215;         // white
        private const uint COLOR_CAMERATEXT_FONT_BORDER = 0;         // black

        private const uint COLOR_ALARMLINE = 0xFFFF0000;

        private const int COLOR_ALARMLINE_ACTIVEX = 3;

        /// <summary>
        /// The ImageInformation setter matches these names exactly against Control.Name, and the
        /// match is case-sensitive. A control must be named exactly "Panel" or
        /// "ImageInformationBar" to be found.
        /// </summary>
        private const string CTRNAME_PANEL = "Panel";
        private const string CTRNAME_INFO = "ImageInformationBar";
        private const string CTRNAME_VIDEO = "video";
        private const string CTRNAME_EVVIDEO = "EvVideo";
        private const string CTRNAME_VIVIDEO = "VIVideo";
        /// <summary>
        /// Passed to CommandManager.QueryCommand in SelectAreaTime. The Live branch reads a time
        /// only when this command reports POSSIBLE.
        /// </summary>
        private const string COMMANDNAME_LIVE = "Live";
        private const string COMMANDNAME_PLAY = "Play";
        private const string COMMANDNAME_STATUS = "Status";
        private const string COMMANDNAME_SDSTATUS = "SDStatus";
        private const string COMMANDNAME_CAMERAFOCUS = "CameraFocus";
        private const string COMMANDNAME_CAMERAZOOM = "CameraZoom";
        private const string COMMANDNAME_CAMERAAUTOPAN = "CameraAutoPan";
        private const string COMMANDNAME_CAMERAPANTILT = "CameraPanTilt";
        private const string COMMANDNAME_CAMERAIRIS = "CameraIris";
        private const string COMMANDNAME_CAMERAPRESET = "CameraSet";
        private const string COMMANDNAME_CAMERAPREENTRY = "CameraEntry";
        private const string COMMANDNAME_CAMERAPREDELETE = "CameraDelete";
        private const string COMMANDNAME_CAMERAAUX = "CameraAux";
        private const string COMMANDNAME_TEXT = "Text";
        private const string COMMANDNAME_RECORD = "Record";
        private const string COMMANDNAME_ALARMRESET = "AlarmReset";
        private const string COMMANDNAME_ERRRESET = "ErrorReset";
        private const string COMMANDNAME_MANUALALARM = "ManualAlarm";
        private const string COMMANDNAME_IMAGE = "Print";
        private const string COMMANDNAME_SDBACKUP = "SdBackup";
        private const string COMMANDNAME_ = "XXXX";
        private const string COMMANDNAME_AUDIO = "Audio";
        private const string COMMANDNAME_CAMERAAUTOBACKFOCUS = "CameraAutoBackFocus";
        private const string COMMANDNAME_CAMERAACTIVECLEARSIGHT = "CameraActiveClearSight";
        private const string COMMANDNAME_CAMERASUPERDYNAMIC = "CameraSuperDynamic";
        private const string COMMANDNAME_CAMERACOMPENSATION = "CameraCompensation";
        private const string COMMANDNAME_CAMERAPRIVACYMODE = "CameraPrivacyMode";
        private const string COMMANDNAME_SDPLAY = "SDPlay";
        private const string COMMANDNAME_SDRECORDING = "CameraSDRecording";
        private const string COMMANDNAME_WIPER = "CameraWiper";
        private const string COMMANDNAME_WHITELED = "CameraWhiteLed";
        private const string COMMANDNAME_GLASSHEATER = "CameraGlassHeater";
        private const string COMMANDNAME_RADAR_TRANSMIT = "CameraRadarTransmit";
        private const string COMMANDNAME_CAMERADIRECTCTRL = "CameraDirectCtrl";
        /// <summary>
        /// Used in getEquipmentModelInfo only to check that the equipment info command is
        /// available. The returned command object is not used after that check.
        /// </summary>
        private const string COMMAND_TYPE_EQUIPMENTINFO = "EquipmentInfo";
        private const string COMMAND_TYPE_CAMERAINFO = "CameraInfo";

        private const double PANTILT_MOVEUNIT = 0.1;

        //サポート有無
        private const bool ISAUDIOSUPPORTED = false;

        private const int muteLevelOff = 0;
        private const int muteLevelOn = 1;

        private const int avmdFrameOff = 0;
        private const int avmdtraceLineOff = 0;

        /// <summary>
        /// A named mutex is shared across processes by its name, so every user must pass exactly
        /// this string.
        /// </summary>
        public const string ON_CLICK_TIMER_MUTEX_NAME = "OnClickTimerMutex";

        /// <summary>
        /// Being readonly, this can be assigned only in its declaration or in a constructor. It
        /// cannot change after construction.
        /// </summary>
        private readonly double FISHEYE_WPANORAMA_START_ANGLE_MIN;

        /// <summary>
        /// Backing field of AreaMode. The DefaultValue attribute on that property does not set this
        /// field.
        /// </summary>
        private AreaModeType _areaMode;
        private bool _selectFrameMove;
        private bool _selectFrameMoveProcessing;
        /// <summary>
        /// Index of the selected area, used directly as an index into _area, for example in
        /// SelectAreaInfo and the pan-tilt methods. It must stay within the current area count.
        /// </summary>
        private int _selectPositon;
        private int _liveMonitorCount;
        private int _liveMonitorAreaCount;
        private Dictionary<int, List<int>> _liveMonitorAreaModeDic;
        private bool _imageInformation;
        private PlayStateType _playState;
        private bool _playContinueState;
        private AreaPositionType _areaPosition;
        /// <summary>
        /// Fallback playback time for Playtime. It is written only by the AreaMode setter during
        /// Play or PlaySD and by the Playtime setter. Neither of them ever stores null.
        /// </summary>
        private AsDateTime _playBackTime;
        private bool _alarmMode;
        private AsDateFormat _dateFormat;
        private bool _timeNotation;
        private bool _panTiltClick;
        private AsLogicMain.AppType _monitor;
        private bool _sequence;
        private bool _cameraTextVisible;
        private CameraTextPositionType _cameraTextPosition;
        private int _avmdFrameValid;
        private int _traceLineValid;
        private int _avmdAreaMode;
        private int _traceLineTime;
        private int _avmdFrameConfigIdCategory;
        private int _avmdFrameColorBefore;
        private int _avmdFrameColorAfter;
        private int _avmdFrameSize;
        private int _avmdTraceLineColor;
        private int _avmdTraceLineSize;
        private int _evModeValid;
        private int _evModeScreenNumber;
        private int _faceFrameValid;
        private int _congestOutsideFrameColor;
        private int _congestInsideFrameColor;
        private int _congestConfirmFrameColor;
        private int _congestFrameSize;
        private int _volume;
        private int _mute;
        private int _audioAreaStop;
        private int _imageDisplayMethod;
        private int _smoothFastPlayModeReg;
        private int _smoothFastPlaySkipModeReg;
        private int _dotBydot;
        private int _smoothView;
        private int _halfTone;
        private int _elZoomNoPermissionCheck;
        private int _fishEyeDecodeModeReg;
        private int _fishEyeDecodeBlackEnable;
        private int _fishEyeCropNumber;
        private double _zoom;
        private bool _isFishEyeCropSavable;
        private int _ProcNo;

        private Lorvolin.Bus.Asx.FW.Common.SharedMemoryName _shareMemName;
        private Mutex _shareMemMutex;
        #region マーカー
        private int _markerModeArea;    /* マーカー表示数:負論理 0:あり 1:なし */

        private int _markerSize1;       /* (1)マーカーサイズ設定:0-3 (0:小～3:大) */

        private int _markerSize4;       /* (4)マーカーサイズ設定:0-3 (0:小～3:大) */

        private int _markerSize6;       /* (6)マーカーサイズ設定:0-3 (0:小～3:大) */

        private int _markerSize9;       /* (9)マーカーサイズ設定:0-3 (0:小～3:大) */

        private int _markerSize16;      /* (16)マーカーサイズ設定:0-3 (0:小～3:大) */

        private int _markerOffAreaNo;   /* マーカーOFFの一時表示エリア番号 */ // new add 062 1/28

        #endregion

        #region 顔照合
        /// <summary>
        /// Each face setting below has a MIN, MAX and DEFAULT, and every default lies inside its
        /// range. The select frame number defaults to its maximum, 7.
        /// </summary>
        private const int MIN_SELECT_FRAME_NUMBER = 0;
        /// <summary>
        /// The select frame number may range from 0 to 7, and its default sits at the maximum.
        /// ExecDetectComp keeps at most this many detection results per call.
        /// </summary>
        private const int MAX_SELECT_FRAME_NUMBER = 7;
        private const int DEFAULT_SELECT_FRAME_NUMBER = 7;
        // トラッキング情報取得周期
        private const int MIN_FACE_TRACK_INTERVAL = 200;
        /// <summary>
        /// The default tracking interval equals the minimum of its 200 to 1000 range.
        /// </summary>
        private const int MAX_FACE_TRACK_INTERVAL = 1000;
        private const int DEFAULT_FACE_TRACK_INTERVAL = 200;
        // 顔情報取得周期
        private const int MIN_FACE_TRACK_DURATION = 1000;
        /// <summary>
        /// The face information duration ranges from 1000 to 15000, with a default of 5000 in the
        /// middle.
        /// </summary>
        private const int MAX_FACE_TRACK_DURATION = 15000;
        private const int DEFAULT_FACE_TRACK_DURATION = 5000;
        // 顔画像抽出顔閾値
        private const float MIN_FACE_IMAGE_THRESHOLD = 0.0f;
        /// <summary>
        /// The threshold ranges from 0.0 to 3.0, and its default equals the minimum.
        /// </summary>
        private const float MAX_FACE_IMAGE_THRESHOLD = 3.0f;
        private const float DEFAULT_FACE_IMAGE_THRESHOLD = 0.0f;

        /// <summary>
        /// Limits how many of the detector's results ExecDetectComp adds to _colDetectResult. For
        /// example, with 12 faces found and a value of 7, only the first 7 are kept and the rest
        /// are disposed.
        /// </summary>
        private int _faceSelectFrameNumber;
        private int _faceTrackInterval;
        private int _faceTrackDuration;
        private float _faceImageThreshold;

        // SDKから画面分割生成情報の作成に必要な情報を取得
        private CMultiCameraTrackingAsm _multiCameraTracking;
        /// <summary>
        /// Owns the DetectResultAsm objects added by ExecDetectComp. GetSelectedFaceInfo hands out
        /// these same objects, and only ClearFaceFrameForResize disposes them and empties the list.
        /// </summary>
        private Collection<DetectResultAsm> _colDetectResult;
        private Collection<int> _colShapeNumber;
        private Collection<DetectResultAsm> _colTrackResult;
        // SDKから顔情報を取得し、再生側へ通知する為にイベントハンドラ及びデリゲートを使用（歩行者追尾）に変更
        private System.Windows.Forms.Timer _timerFaceTrack;

        private ASM970.control.GUI.FMPanel.FaceMatching.Pages.FaceDetectWindow _faceDetectWindow;

        private Stopwatch _stopWatch;
        private bool _faceDetectStartFlg;
        private bool _faceDetectMsgBoxShowFlg;

        // ライブビュー画面共通管理
        private int _LiveMonitorIdx;

        private const int MIN_TIMER_INTERVAL = 10;

        #endregion

        /// <summary>
        /// StartSendImage starts this timer with a 1000 interval, but only while
        /// _timerVisibilityEnhancementStopFlg is true. StopSendImage only raises that flag and does
        /// not call Stop itself.
        /// </summary>
        private System.Windows.Forms.Timer _timerVisibilityEnhancement;
        private System.Windows.Forms.Timer _draw4PtzFrameTimer;
        /// <summary>
        /// Set by SetVisibilityEnhancement, when the start result is not negative, and by
        /// SetVisibilityEnhancementParam. Both always fill ParamSnow, ParamDtcc and ParamFrmsyn.
        /// SetEnhancementInfo and SetVisibilityEnhancementClear dereference this field without a
        /// null check.
        /// </summary>
        private EnhancementInfo _enhancementInfo;
        /// <summary>
        /// True after parameters are saved. ClearVisibilityEnhancement(true) and
        /// SetVisibilityEnhancementClear set it back to false.
        /// </summary>
        private bool _enhancementMode;
        /// <summary>
        /// Mask corners saved by SetVisibilityEnhancementMaskArea and SetMaskParam, and replayed by
        /// SetMaskArea.
        /// </summary>
        private Point _startPos;
        private Point _endPos;
        private bool _maskMode;
        /// <summary>
        /// Caption state written by SetVisibilityEnhancementText. It is read whenever enhancement
        /// starts successfully, to decide whether to draw _enhancementText and in which font.
        /// </summary>
        private bool _textDisp;
        private string _enhancementText;
        private string _enhancementFont;
        private int _camPlayStatus;
        private int _camPlaySpeed;
        private Dictionary<int, int> lastAudioCameraChannelState;
        private int _fullrange;
        private int _drawmode;
        private int _particularPersonMenuSelect;
        private int _grpID;
        private int _fishEyeDecodeEnable;
        private int _useDisplaySize;
        private bool _pcMorCheckFlag;
        private System.Windows.Forms.Timer _clickTimer;
        private object _clickSender;
        private EventArgs _clickE;
        private MouseEventArgs _mouseClickE;
        /// <summary>
        /// Static, so one value is shared by every ImageAreaUC instance in the process.
        /// </summary>
        private static int _maxScreenNumber;
        private ScreenComponent _screenComponent;
        private bool _distortionCorrectionMonitorEnable;
        private bool _isForcedClickFunc;
        private System.Windows.Forms.Timer _refreshTimer;
        private int _cameraTitleX1;
        private int _cameraTitleY1;
        private int _cameraTitleX2;
        private bool _cameraTitleArbitrarySetup;
        private bool _cameraTitleLine1Active;
        private bool _cameraTitleLine2Active;
        private bool _cameraTitleFontSize1Active;
        private bool _cameraTitleFontSize2Active;
        private BlackImageDelegate threadBlackImageDelegate;

        private IContainer components;
        /// <summary>
        /// Enabled only while ImageInformation is true, because that setter copies the flag
        /// straight into Enabled.
        /// </summary>
        private System.Windows.Forms.Timer tmrInfoBarRenew;
        private System.Windows.Forms.Timer tmrMarkerOff;
        private System.Windows.Forms.Timer tmrFishEyePTZ;

        /// <summary>
        /// FindWindow returns 0 when no top-level window matches the class and title given.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Auto)]
        private static extern int FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// SendMessage returns only after the target window has processed the message, and it
        /// passes back that window's result.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, IntPtr lParam);

        #region エクストラクション
        //最大検出結果数
        private const int MCT_MAX_DETECT_NUM = 256;

        #endregion

        #region AUDIO

        /// <summary>
        /// 音声状態確認　周期
        /// </summary>
        private const int AUDIO_STATUS_INTERVAL = 1000;

        #endregion

        #region 068 SDﾒﾓﾘｰのｽﾄﾘｰﾑﾀｲﾌﾟ
        /// <summary>SDメモリが録画中であるｽﾄﾘｰﾑﾀｲﾌﾟ</summary>
        private const int SD_REC_ON_STATE_FLAG = 0x000e;
        /// <summary>on_rec_typeの場合記録ヘッダ不一致時 header_info_errorを上げる</summary>
        private const int SD_REC_HEADER_INFO_ERROR = 0xffff;
        /// <summary>on_rec_typeのその他エラー文</summary>
        private const int SD_REC_OTHER_ERROR =  0xfffd;
        #endregion
        #endregion
        #endregion

        #region イベント
        /// <summary>
        /// SelectAreaChanging and SelectAreaChanged are raised from the SelectPositon setter with
        /// null event args, and only when the index really changes.
        /// </summary>
        public event EventHandler AreaClick;
        public event EventHandler AreaDoubleClick;
        public event NumberOfAreaChange AreaModeChange;
        public event EventHandler SelectAreaChanging;
        public event EventHandler SelectAreaChanged;
        public event ImageClickEventHandler AreaPanTiltClick;
        public event AreaDragAndZoomDelegate AreaDragAndZoom;
        public event FixedAreaDragAndZoomDelegate FixedAreaDragAndZoom;
        #endregion

        #region プロパティ
        /// <summary>
        /// DefaultValue only guides the designer and serialisation. It does not initialise
        /// _areaMode.
        /// </summary>
        [DefaultValue(AreaModeType.OneMode)]
        public AreaModeType AreaMode
        {
            get
            {
                APLog.Print("ImageAreaUC",  APLog.LogLevel._TRACE_LOW,"AreaMode get");
                return _areaMode;
            }
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "AreaMode set");
                // The replay time is captured before ChangesAreaMode rebuilds the areas, so the
                // stored playback time reflects the moment of the switch. A null reading keeps the
                // previously stored time.
                if (this._playState.Equals(PlayStateType.Play) || this._playState.Equals(PlayStateType.PlaySD))
                {
                    AsDateTime replyTime = this.AcquiresReplayTime();
                    if (replyTime != null)
                    {
                        this._playBackTime = replyTime;
                    }

                }
                // The field is set before ChangesAreaMode runs. Assigning the mode the control
                // already has still rebuilds and resizes the areas, because nothing compares the
                // old and new values.
                _areaMode = value;
                //エリアを作成する（Area.cs参照）＆エリアの画面表示のReSize
                ChangesAreaMode();
            }
        }
        /// <summary>
        /// SetVisibilityEnhancement applies filters to the control only when this count is exactly
        /// 1. With any other value it still stores the parameters.
        /// </summary>
        public int ParentImageCount
        {
            get { return _parentimageCount; }
            set { _parentimageCount = value; }
        }

        public int LiveMonitorCount
        {
            get { return _liveMonitorCount; }
            set { _liveMonitorCount = value; }
        }
        public int LiveMonitorAreaCount
        {
            get { return _liveMonitorAreaCount; }
            set { _liveMonitorAreaCount = value; }
        }
        public Dictionary<int, List<int>> LiveMonitorAreaModeDic
        {
            get { return _liveMonitorAreaModeDic; }
            set { _liveMonitorAreaModeDic = value; }
        }

        /// <summary>
        /// 枠線表示有効無効
        /// </summary>
        /// <value>枠線表示有効無効</value>
        [DefaultValue(true)]
        public bool SelectFrame
        {
            // SelectFrame and SelectFrame_NoRefresh read and write the same _selectFrame field
            // with identical bodies. Neither setter redraws here, and both write the same log
            // text.
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "SelectFrame get");
                return _selectFrame;
            }
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "SelectFrame set");
                _selectFrame = value;
            }
        }
        /// <summary>
        /// 枠線表示有効無効(再描画しない方Ver)
        /// </summary>
        /// <value>枠線表示有効無効(再描画しない方Ver)</value>
        [DefaultValue(true)]
        public bool SelectFrame_NoRefresh
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "SelectFrame get");
                return _selectFrame;
            }
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "SelectFrame set");
                _selectFrame = value;
            }
        }

        /// <summary>
        /// アウトフレーム表示有効無効
        /// </summary>
        /// <value>アウトフレーム表示有効無効</value>
        [DefaultValue(true)]
        public bool OutFrame
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "OutFrame get");
                return _outFrame;
            }
            // The setter only stores the flag. No redraw happens in this property.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "OutFrame set");
                _outFrame = value;
            }
        }

        /// <summary>
        /// 撮像画面の位置を示す添え字（0：表示される画面、１以上：表示される画面の中の画面）
        /// </summary>
        /// <value>撮像画面の位置を示す添え字</value>
        [DefaultValue(0)]
        public int SelectPositon
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "SelectPositon get");

                return _selectPositon;
            }

            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "SelectPositon set");

                // Assigning the current index does nothing: no events fire and no pan-tilt calls
                // are made.
                if (_selectPositon != value)
                {
                    if (SelectAreaChanging != null)
                    {
                        // Raised before the change, so handlers still read the old position from
                        // SelectPositon.
                        SelectAreaChanging(this, null);
                    }
                    // パンチルト停止
                    this.Asr500PanTiltStandby(this._selectPositon, 0);

                    _selectPositon = value;

                    if (SelectAreaChanged != null)
                    {
                        SelectAreaChanged(this, null);
                    }
                    // Standby 1 is sent to the new index after the SelectAreaChanged handlers have
                    // run. Unlike ASR500PanTiltSet, neither standby call here checks whether the
                    // area is live.
                    this.Asr500PanTiltStandby(this._selectPositon, 1);
                }
            }
        }

        /// <summary>
        /// 埋め込まれる画面数
        /// </summary>
        /// <value>現在のエリアモードに依るが画面数は整数値</value>
        [DefaultValue(1)]
        public int ImageCount
        {
            // Read-only: this property only returns _imageCount, and nothing here sets it.
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "ImageCount get");

                return _imageCount;
            }
        }

        /// <summary>
        /// ImageInformationの表示有効無効
        /// </summary>
        /// <value>表示有効無効</value>
        [DefaultValue(false)]
        public bool ImageInformation
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "ImageInformation get");

                return _imageInformation;
            }
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "ImageInformation set");
                // Nothing compares the new value with the old one. Every assignment toggles the
                // bars and then runs UpdatesInfoBar and ReSizeArea.
                _imageInformation = value;

                // The info bar refresh timer runs only while the bars are shown.
                tmrInfoBarRenew.Enabled = this._imageInformation;

                //全体のImageInformationバー表示・非表示
                foreach (Control ctr in this.Controls)
                {

                    // Bars are searched in two places: among direct children of this control, and
                    // among direct children of each control named "Panel". Bars nested any deeper
                    // are not reached.
                    if (ctr.Name.Equals(CTRNAME_INFO))
                    {
                        ctr.Visible = this._imageInformation;
                    }
                    //画面レイアウトPanel
                    if (ctr.Name.Equals(CTRNAME_PANEL))
                    {
                        foreach (Control innerCtr in ctr.Controls)
                        {
                            if (innerCtr.Name.Equals(CTRNAME_INFO))
                            {
                                innerCtr.Visible = this._imageInformation;
                            }
                        }
                    }
                }

                //imageinforbar更新
                UpdatesInfoBar();

                //画面の各エリアのResize
                ReSizeArea();

                // This can only switch extraction audio mode on. Nothing in this setter ever turns
                // it off.
                if (CheckExtractionAudioIconMode())
                {
                    SetExtractionAudioMode(true);
                }

                //人認又は車両認を行う場合
                IVideoActiveX selectVideoActiveX = null;
                // The cropping area is recreated only when the selected area allows it, has a
                // video, and a cropping type is found for its camera.
                if (CheckCroppingAreaEnable(_selectPositon, out selectVideoActiveX))
                {
                    if (selectVideoActiveX != null)
                    {
                        // Starts at 0 and is overwritten only when JudgeAndGetCroppingType returns
                        // true. In that case the area is recreated with the type it supplies.
                        int croppingType = 0;

                        if (ASDBRemoteObjectWrapper.JudgeAndGetCroppingType(selectVideoActiveX.CameraId, ref croppingType))
                        {
                            CroppingAreaCreate(croppingType);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 選択されている画像のImageInfo
        /// </summary>
        /// <value>画像情報</value>
        public ImageInfo SelectAreaInfo
        {
            // Builds a new ImageInfo field by field from the selected area. isLive is always false
            // here, and fields not listed keep their ImageInfo defaults. _selectPositon must be a
            // valid index into _area.
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "SelectAreaInfo get");

                ImageInfo selectAreaInfo = new ImageInfo();
                selectAreaInfo.cameraCH = _area[_selectPositon].imageInfo.cameraCH;
                selectAreaInfo.cameraID = _area[_selectPositon].imageInfo.cameraID;
                selectAreaInfo.cameraName = _area[_selectPositon].imageInfo.cameraName;
                selectAreaInfo.equipmentID = _area[_selectPositon].imageInfo.equipmentID;
                selectAreaInfo.equipmentName = _area[_selectPositon].imageInfo.equipmentName;
                selectAreaInfo.equipmentType = _area[_selectPositon].imageInfo.equipmentType;
                selectAreaInfo.type = _area[_selectPositon].imageInfo.type;
                selectAreaInfo.iconType = _area[_selectPositon].imageInfo.iconType;
                selectAreaInfo.additionImageInfo.alarmMessage = _area[_selectPositon].imageInfo.additionImageInfo.alarmMessage;
                selectAreaInfo.getTarget = _area[_selectPositon].imageInfo.getTarget;
                selectAreaInfo.streamType = _area[_selectPositon].imageInfo.streamType;          //[034]
                selectAreaInfo.isLive = false;
                return selectAreaInfo;
            }
        }

        /// <summary>
        /// 選択されているエリアのライブ画像のフレーム時刻
        /// </summary>
        /// <value>フレーム時刻情報</value>
        public AsDateTime SelectAreaTime
        {
            // In Live, the area's video is first made the current monitor, and the time is then
            // read from the master video the Live command returns. In other states the area's own
            // video is read directly. Returns null when no video is found, when the Live command
            // is not POSSIBLE, or when reading the time fails.
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "SelectAreaTime get");

                IVideoActiveX iVideoActiveX = null;

                // Outside Live, for Play and other states, the else branch reads the area's own
                // video directly.
                if (this._playState == PlayStateType.Live)
                {
                    IVideoActiveX areaVideoActiveX = GetIVideoActiveXOfSpecifiedArea(_selectPositon);
                    if (areaVideoActiveX != null)
                    {
                        if (areaVideoActiveX.UserControl != null)
                        {
                            // Only EquipmentId is filled, taken from the area's video, before the
                            // Live command is queried.
                            QueryCommandParameter param = new QueryCommandParameter();
                            //IVideoの種類で処理を分岐 VI
                            if (areaVideoActiveX.GetType() == typeof(VIVideo))
                            {
                                param.EquipmentId = ((VIVideo)areaVideoActiveX).EquipmentId;
                            }
                            else
                            {
                                param.EquipmentId = ((EvVideo)areaVideoActiveX).EquipmentId;
                            }

                            CommandInfo GetArgmentCommand = Lorvolin.Bus.Asx.FW.Commands.CommandManager.Instance.QueryCommand(COMMANDNAME_LIVE, param);
                            if (GetArgmentCommand.CommandStatus == Lorvolin.Bus.Asx.FW.Common.CommandStatus.POSSIBLE)
                            {
                                ILive liveuc = (ILive)GetArgmentCommand.Command;
                                int setStatus = 0;

                                //IVideoの種類で処理を分岐 VI
                                if (areaVideoActiveX.GetType() == typeof(VIVideo))
                                {
                                    // The current monitor is set before the master is fetched
                                    // below. A -1 status is only logged, and the master is still
                                    // read.
                                    setStatus = liveuc.setASR500CurrentMonitor(((VIVideo)areaVideoActiveX).Handle);
                                }
                                else
                                {
                                    setStatus = liveuc.setASR500CurrentMonitor(((EvVideo)areaVideoActiveX).Handle);
                                }

                                if (setStatus == -1)
                                {
                                    APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "Multi UserEvAPI SetCurrentMonitor error(SelectAreaTime get)");
                                }
                                //マスターのiVideoActiveXを取得
                                iVideoActiveX = liveuc.getASR500MultiLiveUC();
                                liveuc = null;
                            }
                            param = null;
                            GetArgmentCommand = null;
                        }
                        else
                        {
                            // Without a UserControl, the area's own video is used even in Live.
                            iVideoActiveX = GetIVideoActiveXOfSpecifiedArea(_selectPositon);
                        }
                    }
                }
                else
                {
                    iVideoActiveX = GetIVideoActiveXOfSpecifiedArea(_selectPositon);
                }
                // Null stays the result when reading the time fails. The else branch below returns
                // null directly when no video was found.
                AsDateTime dateTime = null;

                if (iVideoActiveX != null)
                {
                    try
                    {
                        dateTime = this.getEquipmentLocalTime(iVideoActiveX);
                    }
                    catch (OutOfMemoryException ex)
                    {
                        // As in getEquipmentLocalTime, an OutOfMemoryException exits the process.
                        // Other errors yield null.
                        APLog.PrintEx("TRACE", APLog.LogLevel._FATAL, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex);
                        APLog.Close();
                        Environment.Exit(0);
                        dateTime = null;
                    }
                    catch (Exception e)
                    {
                        APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "iVideoActiveX.FrameDateでエラー " + e.Message);
                        dateTime = null;
                    }
                }
                else
                {
                    return null;
                }

                return dateTime;
            }
        }

        /// <summary>
        /// 0:ライブ、1:レコ配、2:SDレコ配
        /// </summary>
        [DefaultValue(1)]
        public Int32 PlayStreamType { get; set; }
        #endregion
        #region FUNCTION
        #region Set Timeを取得する為の追加処理
        /// <summary>
        /// Returns the frame time of the given video, restated in the recorder's zone for the two
        /// known icon types. It falls back to FrameDate when NowFrameDate is null, when the icon
        /// type is neither "ASR500" nor "VI", or when the equipment model cannot be fetched. It
        /// returns null when a step throws.
        /// </summary>
        private AsDateTime getEquipmentLocalTime(IVideoActiveX iVideoActiveX)
        {
            // Used by SelectAreaTime on the video it picked. It returns FrameDate unchanged unless
            // the icon type and the equipment model allow a time zone conversion.
            AsDateTime dateTime = null;

            try
            {
                // This value is the result whenever no branch below replaces it.
                dateTime = iVideoActiveX.FrameDate;

                // EquipmentId is read before any branch. It selects both the icon type lookup and
                // the equipment model.
                int equipmentId = iVideoActiveX.EquipmentId;
                string iconType = "";

                if (iVideoActiveX.NowFrameDate != null)
                {
                    //ICON種別を取得する。
                    iconType = EquipmentManager.Instance.GetInfo(equipmentId, "IconType", null);

                    // Only the exact strings "ASR500" and "VI" select a conversion, and the
                    // comparison is case-sensitive.
                    if (iconType == "ASR500")
                    {
                        //ASM300で保有している機器情報から、機器を検索する。
                        EquipmentModel equipInfoModel = getEquipmentModelInfo(equipmentId);
                        // If the model cannot be fetched, FrameDate stays the result. Inside this
                        // branch, an unknown zone id makes FindSystemTimeZoneById throw, and the
                        // general catch then returns null, not FrameDate.
                        if (equipInfoModel != null)
                        {
                            //ASRはTZ情報で表現しないので、TimeZoneでは無くName信じて探す
                            for (int i = 0; i < timeZoneInfos.Length; i++)
                            {
                                // Entries are matched by RegistIdx against the model's TimeZone
                                // value. If no entry matches, dateTime remains FrameDate.
                                if (timeZoneInfos[i].RegistIdx == equipInfoModel.TimeZone)
                                {
                                    //SDKより、機器にて設定している日時をGMT投げてもらって再生している，
                                    //SDKからは機器ローカル時刻は貰えないので、ローカル時刻分ずらしている
                                    TimeZoneInfo equipmentTimeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(timeZoneInfos[i].TimeZoneID);
                                    // Seconds of the base offset are dropped, so only hours and
                                    // minutes shift the time. BaseUtcOffset never includes
                                    // daylight saving, which is why the flag is worked out
                                    // separately below.
                                    TimeSpan _timeZone = new TimeSpan(equipmentTimeZoneInfo.BaseUtcOffset.Hours,
                                                                      equipmentTimeZoneInfo.BaseUtcOffset.Minutes,
                                                                      0);

                                    // This is the standard-time wall clock: GMT plus the base
                                    // offset only. For a zone at UTC+1, a frame at 12:00 GMT gives
                                    // 13:00.
                                    DateTime dateGMT = iVideoActiveX.NowFrameDate.Gmt + _timeZone;

                                    // The same instant converted through the zone's own rules,
                                    // which add daylight saving when it applies. In the example
                                    // above this gives 14:00 in summer and 13:00 in winter.
                                    DateTime localConvertDate = TimeZoneInfo.ConvertTimeFromUtc(iVideoActiveX.NowFrameDate.Gmt, equipmentTimeZoneInfo);
                                    // False means standard time. It is set true only when the
                                    // base-offset time and the converted time differ.
                                    bool DSTFlg = false;
                                    // Any difference between the two readings is taken to mean
                                    // daylight saving is in effect. The size of the difference is
                                    // not checked.
                                    if (dateGMT.CompareTo(localConvertDate) != 0)
                                    {
                                        DSTFlg = true;
                                    }
                                    //分に換算する
                                    int TimeZone = (equipmentTimeZoneInfo.BaseUtcOffset.Hours * 60) + equipmentTimeZoneInfo.BaseUtcOffset.Minutes;
                                    // The value is built from the raw GMT, the base offset in
                                    // minutes and the DST flag, not from the converted local time.
                                    dateTime = new AsDateTime(iVideoActiveX.NowFrameDate.Gmt, TimeZone, DSTFlg);

                                    // Only the first matching table entry is used, so a duplicate
                                    // RegistIdx later in the table is ignored.
                                    break;
                                }
                            }
                        }
                    }
                    else if (iconType == "VI")
                    {
                        //ASM300で保有している機器情報から、機器を検索する。
                        EquipmentModel equipInfoModel = getEquipmentModelInfo(equipmentId);
                        // As in the ASR500 branch, a missing equipment model leaves FrameDate as
                        // the result.
                        if (equipInfoModel != null)
                        {
                            bool DSTFlg = false;
                            // In this branch equipInfoModel.TimeZone is used directly as minutes,
                            // not as a table index as in the ASR500 branch. For example, 540 moves
                            // a 03:00 GMT frame to 12:00.
                            TimeSpan _timeZone = new TimeSpan(0, equipInfoModel.TimeZone, 0);
                            // This value is used only for the daylight saving check below. The
                            // AsDateTime built afterwards is given the raw GMT plus the offset in
                            // minutes.
                            DateTime dateGMT = iVideoActiveX.NowFrameDate.Gmt + _timeZone;

                            //任意以外の時は、夏時間基準は持たない
                            if ((equipInfoModel.TimeZoneArea != null) &&
                                (!equipInfoModel.TimeZoneArea.Equals("")))
                            {
                                // The check is made on the GMT-plus-offset value computed above,
                                // not on the raw GMT.
                                DSTFlg = TimeZoneInfo.FindSystemTimeZoneById(equipInfoModel.TimeZoneArea).IsDaylightSavingTime(dateGMT);
                            }

                            //VIは最初のGMTは正しい地域のGMTを呼ぶので、ローカルタイムに変換する
                            dateTime = new AsDateTime(iVideoActiveX.NowFrameDate.Gmt, equipInfoModel.TimeZone, DSTFlg);
                        }

                    }
                }
            }
            catch (OutOfMemoryException ex)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel._FATAL, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex);
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception e)
            {
                // Any failure, even after FrameDate was read successfully, replaces the result
                // with null. Callers therefore get null, not a partial time.
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "getEquipmentLocalTime Exception e=" + e.Message);
                dateTime = null;
            }

            return dateTime;
        }

        /// <summary>
        /// 全機器情報取得処理
        /// equipmentIDに紐づくEquipmentModelを返す
        /// </summary>
        /// <param name="equipmentID">EquipmentID</param>
        /// <returns>EquipmentInfo(EquipmentModel)</returns>
        private EquipmentModel getEquipmentModelInfo(int equipmentID)
        {
            // Returns null when the equipment info command is not POSSIBLE, or when
            // GetEquipmentInfo returns anything other than 0.
            CommandInfo getEquipmentCommand;
            //機器情報取得コマンドに対しQueryCommandを発行し、RequestSenderコマンドを取得。
            Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.QueryCommand(COMMAND_TYPE_EQUIPMENTINFO, null, out getEquipmentCommand);

            // RequestSenderコマンドを取得できた場合だけ機器情報を取りに行く
            if (getEquipmentCommand != null && getEquipmentCommand.CommandStatus == CommandStatus.POSSIBLE)
            {
                // Only a return code of 0 counts as found. With any other code the method returns
                // null, even if equipInfoModel was filled.
                EquipmentModel equipInfoModel = null;
                //ASM300の機器情報から、ど的機器か探す。
                if (ASDBRemoteObjectWrapper.GetEquipmentInfo(equipmentID, ref equipInfoModel) == 0)
                {
                    return equipInfoModel;
                }
            }

            //取れなかった
            return null;
        }
        #endregion

        /// <summary>
        /// The setter only stores the value. Nothing in this property reacts to the change.
        /// </summary>
        public AreaPositionType AreaPosition
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "AreaPosition get");
                return _areaPosition;
            }
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "AreaPosition set");

                _areaPosition = value;
            }
        }

        /// <summary>
        /// Storing the state has no side effects here. The AreaMode setter and SelectAreaTime read
        /// it later, and the AreaMode setter saves the replay time only in Play or PlaySD.
        /// </summary>
        public PlayStateType PlayState
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "PlayState get");
                return _playState;
            }
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "PlayState set");

                this._playState = value;
            }
        }
        public bool PlayContinueState
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "PlayContinueState get");
                return _playContinueState;
            }
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "PlayContinueState set");

                _playContinueState = value;
            }
        }

        /// <summary>
        /// Each read queries the player again, and the reading is not stored. Only the AreaMode
        /// setter and this property's setter update _playBackTime.
        /// </summary>
        public AsDateTime Playtime
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "Playtime get");

                // A time read from the player takes precedence. The stored time is the fallback
                // when none can be read.
                AsDateTime replyTime = this.AcquiresReplayTime();
                if (replyTime == null)
                {
                    return this._playBackTime;
                }
                else
                {
                    return replyTime;
                }
            }
            // Assigning null keeps the old value, so the getter's fallback never becomes null
            // through this setter.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel._TRACE_LOW, "Playtime set");
                // Null is ignored, so the last stored time is never cleared through this setter.
                if (value != null)
                {
                    this._playBackTime = value;
                }
            }
        }
        #endregion
    }
}
