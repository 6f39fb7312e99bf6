using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;
using System.Linq;

using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.APLogLib;

using ASM970.Lib.EvApi;
using ASM970.Lib.VIApi;


using AppType = Lorvolin.Bus.Asx.Logic.AsDB.AsLogicMain.AppType;
namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    ///<summary>
    ///[業務名]     PCMONライブ監視
    ///[プログラム名]   画像表示部UCプログラム
    ///</summary>
    public partial class ImageAreaUC : System.Windows.Forms.UserControl
    {
        #region private メソッド
        /// <summary>
        /// カメラ映像エリアコントロール追加
        /// </summary>
        /// <param name="ctr">パネル</param>
        /// <param name="cellNo">エリアNo.(1～16)</param>
        /// <returns></returns>
        private int CreateAddVideoControl(Control ctr, int cellNo, int streamtype)
        {
            // Logs the cell on entry. Every later step reads _area[cellNo], so cellNo must be a
            // valid index into _area with imageInfo already filled in for the camera to show.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "CreateAddVideoControl() area=" + cellNo);

            // 魚眼レンズ歪対応の機の連続再生が可能（WV-X6531N等）
            bool distortionControl = CheckDewarpControlUsedConditions(cellNo);
            // eEYE SDK呼び出しのインスタンス生成
            IVideoActiveX _equipment = EquipmentManager.Instance.NewVideoActiveX(_area[cellNo].imageInfo.equipmentID, _area[cellNo].imageInfo.cameraID, _area[cellNo].imageInfo.type, distortionControl);
            // Quoridor_Type設定は UserControl.New の後でないと反映されない
            _equipment.QuoridorType = GetAreaAspectRatioType(_areaMode, cellNo);
            // LayoutType設定
            _equipment.LayoutType = GetAreaLayoutType( _areaMode, cellNo );
            // These are declared without values. One of the two layout branches further down fills
            // in the host position and size before either host kind is placed.
            AxHost axHost;
            UserControl userControl;
            int axHostWidth;
            int axHostHeight;
            int pointX;
            int pointY;
            //表示サイズを求める
            double _pictCellWidth = 0;
            double _pictCellHeight = 0;
            // The value returned by GetImageAreaSize is the denominator of the cell's area ratio.
            // The width and height it writes to the out parameters are not read again in this
            // method.
            double pictCellSize = GetImageAreaSize(out _pictCellWidth, out _pictCellHeight);
            //エリアのアスペクト比を求める
            double areaRate = ((double)_area[cellNo].width * (double)_area[cellNo].height) / pictCellSize;

            // 2022/8/8 ①ストリーム数を透視する機能のみ、ストリーム32fps、2ストリーム60fpsのサポートを行う
            EquipmentModel camearaInfo = GetEquipmentModel(_equipment.EquipmentId);
            // Cameras whose catalog name and version pass Check4StreamFunction choose among four
            // size rates. All other cameras choose between two.
            if (CapabilityInfoCommon.Check4StreamFunction(camearaInfo.DispCatalogName, camearaInfo.VersionNo))
            {
                // The bands compare areaRate with reciprocals of the thresholds. For example, a
                // cell whose width times height is one sixteenth of the GetImageAreaSize value
                // gives areaRate 0.0625, which takes LOWIMSIZE here when
                // 1/AUTO_THRESHOLD_4STREAM_2 < 0.0625 <= 1/AUTO_THRESHOLD_4STREAM_1.
                if ((1 / AUTO_THRESHOLD_4STREAM_2) < areaRate && areaRate <= (1 / AUTO_THRESHOLD_4STREAM_1))
                {
                    _equipment.RateType = SizeRateType.LOWIMSIZE;
                }
                else if ((1 / AUTO_THRESHOLD_4STREAM_3) < areaRate && areaRate <= (1 / AUTO_THRESHOLD_4STREAM_2))
                {
                    _equipment.RateType = SizeRateType.MIDIUMIMSIZE;
                }
                else if ((1 / AUTO_THRESHOLD_4STREAM_4) < areaRate && areaRate <= (1 / AUTO_THRESHOLD_4STREAM_3))
                {
                    _equipment.RateType = SizeRateType.SVGATYPE;
                }
                else
                {
                    // Any ratio that falls in none of the three bands above takes HIGHIMSIZE.
                    _equipment.RateType = SizeRateType.HIGHIMSIZE;
                }
            }
            else
            {
                // Same band test as the four-stream case, using the two-stream thresholds.
                if ((1 / AUTO_THRESHOLD_2STREAM_2) < areaRate && areaRate <= (1 / AUTO_THRESHOLD_2STREAM_1))
                {
                    _equipment.RateType = SizeRateType.LOWIMSIZE;
                }
                else
                {
                    // In the two-stream case, any ratio outside the single LOWIMSIZE band gives
                    // MIDIUMIMSIZE.
                    _equipment.RateType = SizeRateType.MIDIUMIMSIZE;
                }
            }

            // Logs the chosen rate so the band that was selected for this cell can be checked
            // afterwards.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "CreateAddVideoControl() RateType = " + _equipment.RateType.ToString());

            // 魚眼補正ありかなしか
            // カメラから魚眼画像のときのみ魚眼補正の有無を確認して魚眼補正のオン・オフ設定する。
            SetDistortionCorrectionEnable(cellNo, _equipment);
            // The fish-eye crop counter field is reset to 0 for every newly created control, right
            // after distortion correction has been decided.
            _fishEyeCropNumber = 0;

            //デバッグ出力モード設定
            _equipment.DebugOutputMode = ConstantManager.Instance.GetAsInt("DebugOutputMode");

            //リスト3分割設置モードのアスペクト比記憶
            if (_imageDisplayMethod == 2)
            {
                _equipment.ImageFitToControl = 1;  //V②
            }
            else
            {
                _equipment.ImageFitToControl = 1;
            }

            // This check runs after the branch above. Display method 0 ends with ImageFitToControl
            // 2, and every other method ends with 1.
            if (_imageDisplayMethod == 0)  //V②
            {
                _equipment.ImageFitToControl = 2;
            }

            // The smooth fast-play modes and the fish-eye crop mode are copied unchanged from this
            // control's fields.
            _equipment.SmoothFastPlayModeReg = _smoothFastPlayModeReg;
            _equipment.SmoothFastPlaySkipModeReg = _smoothFastPlaySkipModeReg;
            _equipment.FishEyeCropMode = _fishEyeDecodeBlackEnable;
            // DistortionCorrectionEnable was set by SetDistortionCorrectionEnable above, so this
            // test has to stay after that call. The decode setting it produces is also stored in
            // _fishEyeDecodeEnable.
            if (_equipment.DistortionCorrectionEnable == true)
            {
                _equipment.FishEyeDecodeEnabled = (int)FishEyeDecodeSetting.FishEyeDecodeEnabled;
            }
            else
            {
                _equipment.FishEyeDecodeEnabled = (int)FishEyeDecodeSetting.FishEyeDecodeDisabled;
            }
            _fishEyeDecodeEnable = _equipment.FishEyeDecodeEnabled;

            //機器の最大受信フレームレート計算
            if ((_parentimageCount == 1) || (_parentimageCount == 4))
            {
                // The H.264 maximum receive rate is set only for one-image and four-image screens.
                // Every other image count leaves the control's own value.
                SetH264MaxRate(_equipment, _parentimageCount);
            }

            //音声の受領可能なエリアかどうか
            _equipment.AudioPossibleScreen = AudioPossibleScreenCheck(cellNo);
            // When the cell may receive audio, the remembered audio receive state is set to -1.
            // For a cell without audio the field keeps its previous value.
            if (_equipment.AudioPossibleScreen)
            {
                _pastAudioRcvEnable = -1;
            }

            // Only the Main application shows the audio icon. Sub and the live monitor
            // applications do not.
            if (_monitor == AppType.Main)
            {
                _equipment.AudioIconDisplayMonitor = true;
            }
            else
            {
                _equipment.AudioIconDisplayMonitor = false;
            }

            // The stream type comes from the caller. CreateActiveXForSequenceSpeedup passes
            // imageInfo.streamType.
            _equipment.StreamType = streamtype;

            // Volume and mute are taken from this control's current fields, so a newly created
            // video starts at the same level as the rest of the screen.
            _equipment.VolumeLevel = _volume;
            _equipment.MuteLevel = _mute;

            // AiEngineの枠の色設定（枠色を後景と前景で変更する場合は重畳値の大きい方（0x00000001）を前景のカメラに適用する）
            _equipment.SetAvmdFrameColor(1, _avmdFrameColorBefore);
            // AVMD index 1 gets the before colour and index 2 the after colour. AI indices 1 to 5
            // and 8 get the after colour, and AI index 15 gets the before colour. Indices not
            // listed are not set here.
            _equipment.SetAvmdFrameColor(2, _avmdFrameColorAfter);
            _equipment.SetAiFrameColor(1, _avmdFrameColorAfter);
            _equipment.SetAiFrameColor(2, _avmdFrameColorAfter);
            _equipment.SetAiFrameColor(3, _avmdFrameColorAfter);
            _equipment.SetAiFrameColor(4, _avmdFrameColorAfter);
            _equipment.SetAiFrameColor(5, _avmdFrameColorAfter);
            _equipment.SetAiFrameColor(8, _avmdFrameColorAfter);
            _equipment.SetAiFrameColor(15, _avmdFrameColorBefore);

            // エンハンス：混雑度推定の色設定（今回は、重畳値で重ならない可能性が高いので、レイヤー毎に色の指定を変更する）
            _equipment.SetCongestionFrameEdgeColor(1, _congestInsideFrameColor);
            // Each congestion layer gets its own colour: 1 inside, 2 confirm, 3 outside. All three
            // layers share the single edge size set a few lines below.
            _equipment.SetCongestionFrameEdgeColor(2, _congestConfirmFrameColor);
            _equipment.SetCongestionFrameEdgeColor(3, _congestOutsideFrameColor);

            // 【AVMD】枠の太さ指定
            _equipment.SetAvmdFrameEdgeSize(1, _avmdFrameSize);
            // AVMD frames and AI frames share _avmdFrameSize. The AI indices sized here are the
            // same seven that were given colours above.
            _equipment.SetAvmdFrameEdgeSize(2, _avmdFrameSize);

            // 【AiEngine】枠の太さ指定
            _equipment.SetAiFrameEdgeSize(1, _avmdFrameSize);
            _equipment.SetAiFrameEdgeSize(2, _avmdFrameSize);
            _equipment.SetAiFrameEdgeSize(3, _avmdFrameSize);
            _equipment.SetAiFrameEdgeSize(4, _avmdFrameSize);
            _equipment.SetAiFrameEdgeSize(5, _avmdFrameSize);
            _equipment.SetAiFrameEdgeSize(8, _avmdFrameSize);
            _equipment.SetAiFrameEdgeSize(15, _avmdFrameSize);

            // 【AiEngine】混雑度の枠太さ指定
            _equipment.SetCongestionFrameEdgeSize(1, _congestFrameSize);
            _equipment.SetCongestionFrameEdgeSize(2, _congestFrameSize);
            _equipment.SetCongestionFrameEdgeSize(3, _congestFrameSize);

            // The trace line colour and width are taken from the AVMD settings.
            _equipment.TraceLineColor = _avmdTraceLineColor;
            _equipment.TraceLineSize = _avmdTraceLineSize;

            // Copies the current sequence setting into the new control.
            _equipment.Sequence = _sequence;
            // 歪補正制御を使用し、高負荷時の間引きが有効で、間引き対象のレイアウトの場合は間引きをON設定する
            if (distortionControl && (SettingData.Instance.ThinningDuringHighLoad == 1) &&
                CheckLiveMonitorForThinning(_equipment.LayoutType))
            {
                // Thinning is turned on only when all three hold: the dewarp control decided at
                // the top of this method is in use, the ThinningDuringHighLoad setting is 1, and
                // CheckLiveMonitorForThinning accepts the LayoutType set earlier.
                _equipment.Thinning = true;
            }
            else
            {
                _equipment.Thinning = false;
            }

            //スマートVMD/デジタルPTZ
            //デジタルPTZ設定（カメラが旧機種でなく、アクティブＸコントロールがVACVのとき）
            SetAvmdProperty(_equipment);

            // 顔検出枠と行動検出枠の色・太さを設定
            SetFaceFrameProperty(_equipment);

            //スクロール・DotByDotMode即時実装　画像切り替え用も追加　20210124_2
            _equipment.DotByDotMode = _dotBydot;

            // スムージングビューをオンにするか判定する
            if ((_parentimageCount <= ConstantManager.Instance.GetAsInt("SmoothViewPanelNumber"))
                 && (_smoothView == ON))
            {
                // Smoothing view is kept only when the screen's image count is no greater than the
                // SmoothViewPanelNumber constant and the option is on. For example, with that
                // constant at 4, a 9-image screen gets 0. The live monitor cases in the switch
                // below overwrite this value with NORMAL.
                _equipment.SmoothView = _smoothView;
            }
            else
            {
                _equipment.SmoothView = 0;
            }

            // Any _fullrange value other than 1 selects colour range mode 0.
            _equipment.H264ColorRangeMode = _fullrange == 1 ? 1 : 0;

            // 本線現場モニターに応じて、カラーハーフトーンを変更する。
            switch (_monitor)
            {
                // メインの場合(スムージングビューあり）
                case AppType.Main:
                case AppType.Sub:
                    // Main and Sub share one monitor type and read their halftone limit from
                    // Operation_HalftoneMode. Each LiveMonitor case has its own monitor type and
                    // its own limit constant.
                    _equipment.Monitor = (int)MonitorType.ASR500_MONITOR;

                    // ハーフトーン有無
                    if ((_parentimageCount <= ConstantManager.Instance.GetAsInt("Operation_HalftoneMode"))
                            && (_halfTone == ON))
                    {
                        // With the limit constant at 9 and _halfTone ON, a 4-image screen keeps
                        // halftone and a 16-image screen gets 0.
                        _equipment.HalfTone = _halfTone;
                    }
                    else
                    {
                        _equipment.HalfTone = 0;
                    }

                    break;
                case AppType.LiveMonitor1:
                    _equipment.Monitor = (int)MonitorType.ASR501_MONITOR;
                    // The smoothing view decided earlier is replaced with NORMAL for this
                    // application type.
                    _equipment.SmoothView = (int)SmoothViewType.NORMAL;
                    // ハーフトーン有無
                    if ((_parentimageCount <= ConstantManager.Instance.GetAsInt("LiveMonitor1_HalftoneMode"))
                        && (_halfTone == ON))
                    {
                        _equipment.HalfTone = _halfTone;
                    }
                    else
                    {
                        _equipment.HalfTone = 0;
                    }

                    break;
                case AppType.LiveMonitor2:
                    _equipment.Monitor = (int)MonitorType.ASR502_MONITOR;
                    // Same pattern as LiveMonitor1, with the second monitor type and its own
                    // halftone constant.
                    _equipment.SmoothView = (int)SmoothViewType.NORMAL;
                    // ハーフトーン有無
                    if ((_parentimageCount <= ConstantManager.Instance.GetAsInt("LiveMonitor2_HalftoneMode"))
                        && (_halfTone == ON))
                    {
                        _equipment.HalfTone = _halfTone;
                    }
                    else
                    {
                        _equipment.HalfTone = 0;
                    }

                    break;
                case AppType.LiveMonitor3:
                    _equipment.Monitor = (int)MonitorType.ASR503_MONITOR;
                    // Same pattern as the other live monitor cases, with the third monitor type
                    // and its own halftone constant.
                    _equipment.SmoothView = (int)SmoothViewType.NORMAL;
                    // ハーフトーン有無
                    if ((_parentimageCount <= ConstantManager.Instance.GetAsInt("LiveMonitor3_HalftoneMode"))
                        && (_halfTone == ON))
                    {
                        _equipment.HalfTone = _halfTone;
                    }
                    break;
                case AppType.LiveMonitor4:
                    _equipment.Monitor = (int)MonitorType.ASR504_MONITOR;
                    // Same pattern as the other live monitor cases, with the fourth monitor type
                    // and its own halftone constant.
                    _equipment.SmoothView = (int)SmoothViewType.NORMAL;
                    // ハーフトーン有無
                    if ((_parentimageCount <= ConstantManager.Instance.GetAsInt("LiveMonitor4_HalftoneMode"))
                        && (_halfTone == ON))
                    {
                        _equipment.HalfTone = _halfTone;
                    }

                    break;
            }

            //画像エリアのカメラIDを書き込む
            _equipment.CameraId = _area[cellNo].imageInfo.cameraID;
            // The video control shares this control's context menu. The handlers attached here are
            // the set that CreateActiveXForSequenceSpeedup detaches before disposing a control of
            // another type, so the two lists have to be kept in step.
            _equipment.ContextMenuStrip = ContextMenuStrip;
            _equipment.Click += new EventHandler(Area_Click);
            _equipment.DoubleClick += new EventHandler(Area_DoubleClick);
            _equipment.BlackImage += new EventHandler(Area_BlackImage);
            _equipment.MouseDown += new MouseEventHandler(Area_MouseDown);
            _equipment.MouseUp += new MouseEventHandler(Area_MouseUp);
            // MouseUp has two handlers, Area_MouseUp and Area_DragAndZoom, and they run in the
            // order they are added.
            _equipment.MouseUp += new MouseEventHandler(Area_DragAndZoom);
            _equipment.MouseWheel += new MouseEventHandler(Area_MouseWheel);
            _equipment.MouseClick += new MouseEventHandler(Area_PanTiltClick);

            //SCVウェーブエラーイベント受け入れ用設定
            _equipment.EvError += Area_EvVideo_Error;
            // The video status events for play, record, search and download go to handlers in this
            // control, alongside the error event above.
            _equipment.EvPlayStatus += Area_EvVideo_PlayStatus;
            _equipment.EvRecordStatus += Area_EvVideo_RecordStatus;
            _equipment.EvSearchStatus += Area_EvVideo_SearchStatus;
            _equipment.EvDownloadStatus += Area_EvVideo_DownloadStatus;

            if (_cameraTextVisible == true)
            {
                if (_cameraTitleArbitrarySetup == true) // カメラタイトルタブの個別設定が有効の場合
                {
                    EquipmentModel azKey = null;
                    ASDBRemoteObjectWrapper.GetEquipmentInfo(_area[cellNo].imageInfo.equipmentID, ref azKey);
                    var line1 = ConstantManager.Instance.GetCameraTitle(azKey.IPAddress, _area[cellNo].imageInfo.cameraCH, 1);
                    var line2 = ConstantManager.Instance.GetCameraTitle(azKey.IPAddress, _area[cellNo].imageInfo.cameraCH, 2);
                    // 32 is only the starting value. Each line that is shown replaces it with
                    // either that line's own font size or _cameraTextSize before it is used.
                    int _fontSize1 = 32;
                    int _fontSize2 = 32;

                    if (_cameraTitleLine1Active == true)    // 1行目カメラタイトル表示チェックボックスON
                    {
                        if (_cameraTitleFontSize1Active == true) // 表示する文字列のフォントサイズ個別設定チェックボックス ON
                        {
                            _fontSize1 = _cameraTitleFontSize1;
                        }
                        else
                        {
                            _fontSize1 = _cameraTextSize;
                        }
                        _equipment.SetTitle(1, line1, _cameraTitleX1, _cameraTitleY1, 0, Font.Name, _fontSize1, 0xFFFFFF, 0, 0);
                    }
                    if (_cameraTitleLine2Active == true)    // 2行目カメラタイトル表示チェックボックスON
                    {
                        if (_cameraTitleFontSize2Active == true) // 表示する文字列のフォントサイズ個別設定チェックボックス ON
                        {
                            _fontSize2 = _cameraTitleFontSize2;
                        }
                        else
                        {
                            _fontSize2 = _cameraTextSize;
                        }
                        _equipment.SetTitle(2, line2, _cameraTitleX2, _cameraTitleY2, 0, Font.Name, _fontSize2, 0xFFFFFF, 0, 0);
                    }
                }
                else // 個別設定が無効な場合
                {
                    int cameraTitlePositionX;
                    int cameraTitlePositionY;

                    //カメラテキスト位置種別によって、サイズ算出のため、画像エリアのX，Y座標に移動量を設定する。
                    ChageCameraTextPositionType(_cameraTextPosition, out cameraTitlePositionX, out cameraTitlePositionY);
                    _equipment.SetTitle(1, _area[cellNo].imageInfo.cameraName, cameraTitlePositionX, cameraTitlePositionY, (int)_cameraTextPosition, Font.Name, _cameraTextSize, 0xFFFFFF, 0, 0);
                }


            }

            // Only one of these two is used below. A null UserControl means the video is placed in
            // the panel through its AxHost.
            axHost = _equipment.AxHost;
            userControl = _equipment.UserControl;

            axHostWidth = 0;
            axHostHeight = 0;
            //画面位置（左側）
            pointX = 0;
            //画面位置（上側）
            pointY = 0;

            //受信フレームレート情報ありの場合
            if (_imageInformation == true)
            {
                //アスペクト比計算（３×４）
                CalculateRatioOfThreeFour(ctr.Width, ctr.Height - INFOBAR_HIGHT, ref axHostWidth, ref axHostHeight);

                //画面位置計算
                //画面位置（左側）
                if (ctr.Width - axHostWidth != 0)
                {
                    // Centres the video horizontally. An 800-wide panel with a fitted width of 640
                    // gives pointX = (800 - 640) / 2 = 80. When the two widths are equal, pointX
                    // stays 0 and a debug line is written.
                    pointX = ((ctr.Width) - axHostWidth) / 2;
                }
                else
                {
                    APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "CreateAddVideoControl()　0割発生");
                }

                //画面位置（上側）
                if ((ctr.Height - axHostHeight) != 0)
                {
                    // INFOBAR_HIGHT分を足すのは少し変だけれど前の形に合わせる
                    pointY = ((ctr.Height - INFOBAR_HIGHT) - axHostHeight) / 2 + INFOBAR_HIGHT;
                }
                else
                {
                    // In the branch above, pointY centres the fitted height in the space below the
                    // info bar and then adds the bar height. When the heights are equal, pointY
                    // stays 0 and this debug line is written.
                    APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "CreateAddVideoControl()　0割発生");
                }
            }
            //受信フレームレートなしの場合
            else
            {
                // Without frame rate information, the video fills the whole panel starting at its
                // top-left corner.
                pointX = 0;
                pointY = 0;
                axHostWidth = ctr.Width;
                axHostHeight = ctr.Height;
            }
            //AxHostがある場合
            if (userControl == null)
            {
                // 画像表示部の位置を設定する
                axHost.Location = new Point(pointX, pointY);
                //画像表示部サイズを設定する
                axHost.Size = new Size(axHostWidth, axHostHeight);
                APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "◎◎◎CreateAddVideoControl() axHost.Location pointX=" + pointX + ", pointY=" + pointY);
                APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "◎◎◎CreateAddVideoControl() axHost.Size axHostWidth=" + axHostWidth + ", axHostHeight=" + axHostHeight);
                // Tag holds the cell number and Name holds the video constant, so other code in
                // this control can find the video host and tell which cell it belongs to.
                axHost.Tag = cellNo;
                axHost.Name = CTRNAME_VIDEO;
                //パネルに映像部を追加する
                ctr.Controls.Add(axHost);
            }
            //AxHostがない場合
            else
            {
                var timerInterval = 0;
                // For user-control videos, the sleep interval depends on the area mode. One- and
                // two-cell modes read SleepMilliseconds_1, the four-cell group reads
                // SleepMilliseconds_4, the group from five to thirteen cells reads
                // SleepMilliseconds_9, and SixteenMode reads SleepMilliseconds_16.
                switch (_areaMode)
                {
                    //1分割以下
                    case AreaModeType.OneMode:
                    case AreaModeType.TwoAMode:
                    case AreaModeType.TwoBMode:
                        timerInterval = ConstantManager.Instance.GetAsInt("SleepMilliseconds_1");
                        break;

                    //4分割以下
                    case AreaModeType.FourAMode:
                    case AreaModeType.FourBMode:
                    case AreaModeType.FourCMode:
                    case AreaModeType.FourDMode:
                    case AreaModeType.ThreeAMode:
                    case AreaModeType.ThreeBMode:
                    case AreaModeType.ThreeCMode:
                    case AreaModeType.FourMode:
                    case AreaModeType.FourEMode:
                    case AreaModeType.FourMMode:
                        timerInterval = ConstantManager.Instance.GetAsInt("SleepMilliseconds_4");
                        break;
                    //9分割以下
                    case AreaModeType.FiveAMode:    // HAWKAI_H_00755
                    case AreaModeType.SixAMode:
                    case AreaModeType.SixBMode:
                    case AreaModeType.SixCMode:
                    case AreaModeType.NineMode:
                    case AreaModeType.NineEtcMode:
                    case AreaModeType.SevenMode:
                    case AreaModeType.TenMode:
                    case AreaModeType.ThirteenMode:
                    case AreaModeType.FiveMode:
                    case AreaModeType.SixMode:
                    case AreaModeType.SevenAMode:
                        timerInterval = ConstantManager.Instance.GetAsInt("SleepMilliseconds_9");
                        break;

                    //16分割まで
                    case AreaModeType.SixteenMode:
                        timerInterval = ConstantManager.Instance.GetAsInt("SleepMilliseconds_16");
                        break;

                    // Any area mode not listed gets a sleep interval of 0.
                    default:
                        timerInterval = 0;
                        break;
                }
                //4.0開発_サムネイルなし用にタイマを再定義する追加
                if (userControl.GetType() == typeof(VIVideo))
                {
                    ((VIVideo)userControl).SleepMilliseconds = timerInterval;
                }
                else
                {
                    ((EvVideo)userControl).SleepMilliseconds = timerInterval;
                }

                //プロトコルⅡのタイマ設定反映（aiENGINE）
                if (userControl.GetType() == typeof(VIVideo))
                {
                    ((VIVideo)userControl).SetFrameFullrateTimerIntervalReversePlay = ConstantManager.Instance.GetAsInt("SetFrameFullrateTimerInterval");
                }
                else
                {
                    ((EvVideo)userControl).SetFrameFullrateTimerIntervalReversePlay = ConstantManager.Instance.GetAsInt("SetFrameFullrateTimerInterval");
                }

                // 4.0開発に取り込み：画像表示部の位置を設定する
                userControl.Location = new Point(pointX, pointY);
                //4.0開発に取り込み：画像表示部サイズを設定する
                userControl.Size = new Size(axHostWidth, axHostHeight);
                // Logs the same position and size values as the AxHost branch.
                APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "◎◎◎CreateAddVideoControl() axHost.Location pointX=" + pointX + ", pointY=" + pointY);
                APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "◎◎◎CreateAddVideoControl() axHost.Size axHostWidth=" + axHostWidth + ", axHostHeight=" + axHostHeight);
                // Same Tag and Name pattern as the AxHost branch, but both VIVideo and EvVideo
                // user controls are named CTRNAME_EVVIDEO.
                userControl.Tag = cellNo;
                userControl.Name = CTRNAME_EVVIDEO;
                //パネルに映像部を追加する
                ctr.Controls.Add(userControl);
            }

            //ホスト１台での画像ドラッグ＆ドロップ可能化
            if (_liveIndex == MIN_TIMER_INTERVAL)
            {
                // Drag and drop is enabled only when _liveIndex equals MIN_TIMER_INTERVAL. The
                // delegate sends drops to NotifyDragDrop.
                _equipment.SetDragDrop();

                //ドロップ時処理する画面処理を設定する　20210407_1
                _equipment.NotifyDragDrop = new NotifyDragDropDelegate(NotifyDragDrop);
            }

            //【クロッピング】 選択画角情報を取得時に最初の1回のみ、画像領域と選択矩形の座標系の形式を統一させる
            CroppingComponent.Instance.SelectedRectInitialize(_equipment.CameraId);

            // ---- クロッピング開始 ----
            // ライブモニター以外の場合は、Skip
            if (_LiveMonitorIdx == MIN_TIMER_INTERVAL || _LiveMonitorIdx == 11)
            {
                // Cropping is considered only when _LiveMonitorIdx is MIN_TIMER_INTERVAL or 11.
                // Otherwise the CroppingComponent mode is left unchanged.
                int type = 0;
                // 単画面表示（画像エリア位置が位置通りでもクロッピングしない）
                if (ASDBRemoteObjectWrapper.JudgeAndGetCroppingType(_equipment.CameraId, ref type) &&
                    _areaMode == AreaModeType.OneMode && _enhancementInfo.EnhancementSelectMode == 8 && _grpID == 0)
                {
                    // 事前クロッピング対象ならば
                    CroppingComponent.Instance.CroppingMode = type;

                    // 前処理
                    CalculateAreaSizeAndPosition(); // 画像エリアの位置とサイズを計算
                    // The area positions are recalculated and every video area is resized before
                    // the crop area is applied.
                    ReSizeArea();                   // 各映像エリアのサイズを変更する

                    // When JudgeAndGetCroppingType reports -1, the mode is still stored and the
                    // layout refreshed, but no crop is set and the overlays stay as configured
                    // above.
                    if (type != -1)
                    {
                        APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "CreateAddVideoControl() 事前クロッピング画面構築 CroppingType = " + type);
                        // A pre-cropped view turns off AVMD frames, face frames and fish-eye
                        // decode before setPrevCroppingArea sets the crop on the control.
                        _equipment.AvmdFrameValid = FrameValid.None;
                        _equipment.FaceFrameValid = 0;
                        _equipment.FishEyeDecodeEnabled = 0;
                        CroppingComponent.Instance.setPrevCroppingArea(_equipment, type);
                    }
                }
                // 事前クロッピング状態で、IPカメラダブル映像一覧から単画面に変更した時に、クロッピング表示画面を変更前の状態に戻すために実装
                else if (Logic.Equipments.Common.CroppingComponent.Instance.CroppingMode != -1)
                {
                    // When the screen leaves a pre-cropped single view, the mode goes back to -1
                    // and the layout is recalculated, so later calls do not enter this branch
                    // again.
                    Logic.Equipments.Common.CroppingComponent.Instance.CroppingMode = -1;

                    // 前処理
                    CalculateAreaSizeAndPosition(); // 画像エリアの位置とサイズを計算
                    ReSizeArea();                   // 各映像エリアのサイズを変更する
                }
            }

            // 単画面シーケンス表示の場合は10%設定
            if (_liveIndex == MIN_TIMER_INTERVAL && _areaMode == AreaModeType.OneMode && 
                    _imageDisplayMethod != 2)
            {
                // Fixed zoom is applied only to a single-screen live display whose display method
                // is not 2.
                SetFixedZoomEnable(_equipment);
            }

            if (_equipment.Fish3DVisible == true)
            {
                // 3D fish-eye information is set first. Then the installation method from the
                // maintenance data is passed to the control.
                Set3dInfo(_equipment, true);

                int installation = MaintenanceData.Instance.InstallationMethodDisplay;
                _equipment.SetInstallationPositionForFish3D(installation);
            }

            // PC-MORの場合、解像度変更(DGP連続再生がはい場合はDGP切替）。この処理はデジタルPTZの処理より前でないとパラメータが消えるのでここの位置で。
            return StartPCMOR(_equipment, _area[cellNo].imageInfo.cameraID);
        }

        /// <summary>
        /// GenVideoActiveX生成処理(Modifyのところ)ライブ用
        /// </summary>
        /// <param name="cellNo">エリアNo.(1～16)</param>
        /// <returns></returns>
        private int CreateActiveXForSequenceSpeedup(ImageInfo imageInfo, int cellNo)
        {
            // The return value. It stays 0 unless PC-MOR handling or a new control creation
            // assigns a result.
            int proccessResult = 0;
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "CreateActiveXForSequenceSpeedup() area=" + cellNo);
            // 連続一時停止以外かつ
            // Videoを格納していない場合
            bool rCreateActiveXFlag = false;

            //パネルコントロール判定
            foreach (Control ctl in Controls)
            {
                // Only the panel whose Name is the panel constant and whose Tag equals cellNo is
                // handled. Tag is compared with Equals on a boxed value, so it matches only when
                // the Tag holds an int equal to cellNo.
                if (ctl.Name.Equals(CTRNAME_PANEL) && ctl.Tag.Equals(cellNo))
                {
                    foreach (var control in ctl.Controls)
                    {
                        // Child controls that do not implement IVideoActiveX are skipped. Both
                        // branches below end with break, so only the first video control in the
                        // panel decides between reuse and disposal.
                        var equipment = control as IVideoActiveX;

                        if (equipment != null)
                        {
                            // A control is reused only when IsSameActiveX allows it. For ASR500
                            // and VI, a host kind that does not fit getTarget (a user control with
                            // target 2, or an AxHost with target 1) forces the control to be
                            // recreated.
                            bool compareFlag = IsSameActiveX(equipment.EquipmentId, imageInfo.equipmentID);
                            if (compareFlag)
                            {
                                string equType = "";
                                // IconType is read from the old equipment id, which IsSameActiveX
                                // has just matched against the new one.
                                equType = EquipmentManager.Instance.GetInfo(equipment.EquipmentId , "IconType", null);
                                if (equType == "ASR500" || equType == "VI")
                                {
                                    // シーケンス中にサムネイル表示切替が行われた時に、サムネイル⇔Live映像切替に対応する為、個別に設定することを追記
                                    if ((equipment.UserControl != null && imageInfo.getTarget == 2) || (equipment.AxHost != null && imageInfo.getTarget == 1))
                                    {
                                        // activeXを作成するタイプが違う場合は消してactiveXを再作成
                                        compareFlag = false;
                                    }
                                }
                            }

                            if (compareFlag)
                            {
                                //画像エリア変更時、ActiveXを再生成せずにActiveXの設定変更とデータのみ変更する。
                                APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "CreateActiveXForSequenceSpeedup() ActiveX破棄しない");
                                // The event links registered for the old equipment and camera are
                                // removed, and new ones are added for the new ids. The delete has
                                // to run before the ids are overwritten, because it is passed the
                                // old ids.
                                EquipmentManager.Instance.DeleteActiveXEvent(equipment, equipment.EquipmentId, equipment.CameraId);
                                EquipmentManager.Instance.AddActiveXEvent(equipment, imageInfo.equipmentID, imageInfo.cameraID);

                                string equType2 = "";
                                equType2 = EquipmentManager.Instance.GetInfo(equipment.EquipmentId, "IconType", null);
                                if (equType2 == "ASR500" || equType2 == "VI")
                                {
                                    // An ASR500 or VI user control closes its current stream with
                                    // svClose before it is pointed at the new equipment. AxHost
                                    // controls skip this step.
                                    if (equipment.UserControl != null)
                                    {
                                        if (equType2 == "ASR500")
                                        {
                                            // EvVideo変更時 list_evvideo
                                            ((EvVideo)equipment.UserControl).svClose();
                                        }
                                        else if (equType2 == "VI")
                                        {
                                            // VIVideo変更時
                                            ((VIVideo)equipment.UserControl).svClose();
                                        }
                                    }
                                }

                                // The new ids are written only after the stream has been closed
                                // and the events rebound.
                                equipment.EquipmentId = imageInfo.equipmentID;
                                equipment.CameraId = imageInfo.cameraID;

                                // Titles are redrawn the same way as in CreateAddVideoControl.
                                // They read _area[cellNo] rather than imageInfo, so the title
                                // shown follows the cell's stored image info.
                                if (_cameraTextVisible == true)
                                {
                                    if (_cameraTitleArbitrarySetup == true) // カメラタイトルタブの個別設定が有効の場合
                                    {
                                        EquipmentModel azKey = null;
                                        ASDBRemoteObjectWrapper.GetEquipmentInfo(_area[cellNo].imageInfo.equipmentID, ref azKey);
                                        var line1 = ConstantManager.Instance.GetCameraTitle(azKey.IPAddress, _area[cellNo].imageInfo.cameraCH, 1);
                                        var line2 = ConstantManager.Instance.GetCameraTitle(azKey.IPAddress, _area[cellNo].imageInfo.cameraCH, 2);
                                        int _fontSize1 = 32;
                                        int _fontSize2 = 32;

                                        if (_cameraTitleLine1Active == true)    // 1行目カメラタイトル表示チェックボックスON
                                        {
                                            if (_cameraTitleFontSize1Active == true) // 表示する文字列のフォントサイズ個別設定チェックボックス ON
                                            {
                                                _fontSize1 = _cameraTitleFontSize1;
                                            }
                                            else
                                            {
                                                _fontSize1 = _cameraTextSize;
                                            }

                                            equipment.SetTitle(1, line1, _cameraTitleX1, _cameraTitleY1, 0, Font.Name, _fontSize1, 0xFFFFFF, 0, 0);
                                        }
                                        if (_cameraTitleLine2Active == true)    // 2行目カメラタイトル表示チェックボックスON
                                        {
                                            if (_cameraTitleFontSize2Active == true) // 表示する文字列のフォントサイズ個別設定チェックボックス ON
                                            {
                                                _fontSize2 = _cameraTitleFontSize2;
                                            }
                                            else
                                            {
                                                _fontSize2 = _cameraTextSize;
                                            }

                                            equipment.SetTitle(2, line2, _cameraTitleX2, _cameraTitleY2, 0, Font.Name, _fontSize2, 0xFFFFFF, 0, 0);
                                        }
                                    }
                                    else    // タブの設定が無効な場合（デフォルトの動作）
                                    {
                                        int cameraTitlePositionX;
                                        int cameraTitlePositionY;

                                        //カメラテキスト位置種別によって、サイズ算出のため、画像エリアのX，Y座標に移動量を設定する。
                                        ChageCameraTextPositionType(_cameraTextPosition, out cameraTitlePositionX, out cameraTitlePositionY);

                                        // このタイミングでタイトル再表示するように調整（ライブ）
                                        equipment.SetTitle(1, _area[cellNo].imageInfo.cameraName, cameraTitlePositionX, cameraTitlePositionY, (int)_cameraTextPosition, Font.Name, _cameraTextSize, 0xFFFFFF, 0, 0);
                                    }
                                }

                                // 魚眼のプリセット情報とPTZ情報を削除する
                                equipment.DeleteFishEyePresetInfo();
                                // Fish-eye preset and PTZ data belonging to the previous camera
                                // are cleared from the reused control.
                                equipment.DeleteFishEyePtzInfo();

                                // PC-MORの処理
                                // 負荷軽減オプションの契約判定
                                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.PCShoki) && _pcMorCheckFlag)
                                {
                                    // PC-MOR is reconsidered only when the PCShoki option is
                                    // licensed and _pcMorCheckFlag is set. The camera must also
                                    // have PC-MOR enabled and the image count must be within
                                    // PcMorMaxScreen. For example, with a maximum of 4, a 9-image
                                    // screen takes the else branch.
                                    if (PCMORComponent.Instance.GetPCMOREnable(equipment.CameraId) &&
                                        (_parentimageCount <= PCMORComponent.Instance.PcMorMaxScreen))
                                    {
                                        // Fish-eye decode is turned off before PC-MOR starts, and
                                        // the result of the start call becomes this method's
                                        // return value.
                                        equipment.FishEyeDecodeEnabled = (int)FishEyeDecodeSetting.FishEyeDecodeDisabled;
                                        proccessResult = PCMORComponent.Instance.StartPCMOR(equipment, equipment.CameraId, true, _imageCount);
                                    }
                                    else
                                    {
                                        //PC-MORをfalseに
                                        equipment.PcMorEnable = false;
                                        // Otherwise MOR mode is switched off (false converts to
                                        // 0), the title at index 4 is removed, and fish-eye decode
                                        // again follows DistortionCorrectionEnable.
                                        proccessResult = equipment.SetMORMode(Convert.ToInt32(false));
                                        //文字列「PC－MOR」TEXTを削除
                                        equipment.DeleteTitle(4);
                                        equipment.MorTextEnable = false;

                                        //魚眼補正フラグがON
                                        if (equipment.DistortionCorrectionEnable == true)
                                        {
                                            equipment.FishEyeDecodeEnabled = (int)FishEyeDecodeSetting.FishEyeDecodeEnabled;
                                        }
                                        else //魚眼補正フラグがOFF
                                        {
                                            equipment.FishEyeDecodeEnabled = (int)FishEyeDecodeSetting.FishEyeDecodeDisabled;
                                        }
                                    }
                                }
                                // Marks the control as reused so that no new control is created
                                // for this panel.
                                rCreateActiveXFlag = true;
                                break;
                            }
                            else    // 機種変更時
                            {
                                //機種に変化があったら以下の通りに処理
                                //・画像表示部イベント登録の解除
                                //・ExxxVideoの解放
                                //・コントロールの解放
                                // イベントハンドラの登録がなくならないと、インスタンスのメモリも消えないので
                                // もし機種に変化があれば消すようにする

                                APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "CreateActiveXForSequenceSpeedup() ActiveX破棄する");
                                // Every handler attached in CreateAddVideoControl is detached
                                // here. Removing with a new delegate works because delegate
                                // equality compares the target and the method.
                                equipment.Click -= new EventHandler(Area_Click);
                                equipment.DoubleClick -= new EventHandler(Area_DoubleClick);
                                equipment.BlackImage -= new EventHandler(Area_BlackImage);
                                equipment.MouseDown -= new MouseEventHandler(Area_MouseDown);
                                equipment.MouseUp -= new MouseEventHandler(Area_MouseUp);
                                equipment.MouseUp -= new MouseEventHandler(Area_DragAndZoom);
                                equipment.MouseWheel -= new MouseEventHandler(Area_MouseWheel);
                                equipment.MouseClick -= new MouseEventHandler(Area_PanTiltClick);

                                //SCVウェーブエラーイベント登録解除
                                equipment.EvError -= Area_EvVideo_Error;
                                // The video status event handlers are detached as well, using the
                                // same five handlers that were attached at creation.
                                equipment.EvPlayStatus -= Area_EvVideo_PlayStatus;
                                equipment.EvRecordStatus -= Area_EvVideo_RecordStatus;
                                equipment.EvSearchStatus -= Area_EvVideo_SearchStatus;
                                equipment.EvDownloadStatus -= Area_EvVideo_DownloadStatus;

                                // An AxHost-based control has its context menu cleared and is then
                                // disposed. A user control also has its context menu cleared,
                                // closes its stream when its runtime type name matches the EvVideo
                                // or VIVideo constant, and is then disposed.
                                if (equipment.AxHost != null)
                                {
                                    ((AxHost)equipment).ContextMenuStrip = null;
                                    ((AxHost)equipment).Dispose();
                                }
                                else
                                {
                                    ((UserControl)equipment).ContextMenuStrip = null;
                                    Type t = equipment.GetType();
                                    if (t.Name.Equals(CTRNAME_EVVIDEO))
                                    {
                                        ((EvVideo)equipment).svClose();
                                    }
                                    else if (t.Name.Equals(CTRNAME_VIVIDEO))
                                    {
                                        ((VIVideo)equipment).svClose();
                                    }

                                    ((UserControl)equipment).Dispose();
                                }

                                // Clears only the local variable. The flag below then leads to a
                                // new control being created for this panel.
                                equipment = null;

                                rCreateActiveXFlag = false;

                                break;
                            }
                        }
                    }
                    //機器情報がない場合は新たにVideoActiveXを敷く
                    if (rCreateActiveXFlag == false && imageInfo.cameraID != 0)
                    {
                        //コントロール生成
                        proccessResult = CreateAddVideoControl(ctl, cellNo, imageInfo.streamType);

                        // Creation happens only when no control was reused and the camera id is
                        // not 0. With camera id 0 the panel is left without a video control and
                        // the result stays 0.
                        AxChangeASR500();           // 追加開発において、ソースから移植しました
                    }
                    // Only the first panel that matches is processed.
                    break;
                }
            }
            return proccessResult;
        }

        /// <summary>
        /// Compares the IconType strings of two equipment ids. Equal strings, including two nulls,
        /// count as the same. When the strings differ and either one is HD300, ASR500 or VI, the
        /// result is false. For example, HD300 against ASR500 gives false.
        /// </summary>
        private bool IsSameActiveX (int beforeId, int afterId)
        {
            bool result;

            string beforeName = EquipmentManager.Instance.GetInfo(beforeId, "IconType", null);
            string afterName = EquipmentManager.Instance.GetInfo(afterId, "IconType", null);

            if (beforeName == afterName)
            {
                // 機種が同じ場合
                result = true;
            }
            else if ("HD300" == beforeName || "HD300" == afterName)
            {
                // 機種が違う、かつ前か後ろがHD300の場合
                result = false;
            }
            else if ("ASR500" == beforeName || "ASR500" == afterName)
            {
                // 機種が違う、かつ前か後ろがASR500の場合
                result = false;
            }
            else if ("VI" == beforeName || "VI" == afterName)
            {
                // 機種が違う、かつ前か後ろがVIの場合
                result = false;
            }
            else
            {
                // Two differing type names, neither of them HD300, ASR500 nor VI, are treated as
                // able to share a control.
                result = true;
            }

            return result;
        }

        #endregion
    }
}
