/*
 * Exposes the settings and state of the image area control as properties that other code reads and
 * writes. Most are plain pairs over a backing field, and most of those write a Debug line through
 * APLog.Print on each get or set. A few do more work. The electronic zoom property reads and
 * writes the video control of the selected area (_selectPositon) directly. Sequence pushes its
 * value to every video control from GetVideoCtrList. Four detection and colour flags call a
 * reapply method after storing. CameraTextSize clamps its input, and MicVolume forwards to
 * ExtractionAudioManager.Instance instead of storing anything here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    public partial class ImageAreaUC : UserControl
    {
 

        #region プロパティ

        /// <summary>
        /// 表示画像情報取得プロパティ.
        /// 
        /// 表示画像の情報を配列で返します。
        /// </summary>
        public ImageInfo[] DisplayedImageInfoInfo
        {
            // Calls GetImageInfo on every read instead of returning a stored field, so each read
            // logs a Debug line and repeats that call. A caller that needs the array several times
            // in a row should keep the returned array rather than reading the property again.
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "DisplayedImageInfoInfo get");
                // ライブ映像情報クラスを返します
                return GetImageInfo();
            }
        }

        /// <summary>
        /// 画面クリック時色変更プロパティ
        /// 
        /// 画面クリック時の表示画像より選択分割画像を色表示するか制御します
        /// </summary>
        [DefaultValue(true)]
        public bool ClickScreenChanges
        {
            // The DefaultValue(true) attribute above only tells the Windows Forms designer which
            // value need not be serialized. It does not assign _clickScreenChanges, so the field's
            // starting value depends on how the class initializes it.
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "ClickScreenChanges get");
                // 色表示制御値を返します
                return _clickScreenChanges;
            }
            // Only stores the flag. Nothing here repaints or refreshes the control, so the change
            // takes effect only when other code next reads _clickScreenChanges.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "ClickScreenChanges set");
                // 画面クリック時の表示画像より選択分割画像を色表示するか制御を設定
                _clickScreenChanges = value;
            }
        }

        /// <summary>
        /// 分割エリア情報プロパティ
        /// 
        /// 分割エリア情報プロパティ設定します
        /// </summary>
        public AreaInfo[] AreaImageData
        {
            // Returns the array reference held in _area, not a copy. A caller that changes
            // elements of the returned array is changing the control's own area data.
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "AreaImageData get");
                // 分割エリア情報を返します
                return _area;
            }
            // Stores the caller's array reference as is, with no null or length check. Later
            // changes the caller makes to that same array are therefore seen by the control as
            // well.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "AreaImageData set");
                // 分割エリア情報プロパティ設定
                _area = value;
            }
        }

        /// <summary>
        /// 選択中分割エリア電子ズーム倍率プロパティ
        /// 
        /// 選択中分割エリア電子ズーム倍率を表示するために使用します
        /// </summary>
        public ElectronicZoomType SelectAreaElectronicZoom
        {
            // Unlike most properties here, this one has no backing field. Every read looks up the
            // video control for the area index _selectPositon, so the result follows whichever
            // area is selected at the moment of the read.
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "SelectAreaElectronicZoom get");
                // 表示中分割エリアのIVideoActiveXを取得
                IVideoActiveX axIVideoActiveX = GetIVideoActiveXOfSpecifiedArea(_selectPositon);

                // A null result means no video control was found for the selected area. OneTimes
                // is returned in that case too, so callers cannot tell "no control" apart from a
                // real 1x zoom.
                if (axIVideoActiveX != null)
                {
                    // 取得し、電子ズーム倍率を返します
                    switch (axIVideoActiveX.ElectronicZoom)
                    {
                        // Maps the control's ElectronicZoomValue onto the public
                        // ElectronicZoomType one to one for the four known zoom levels.
                        case ElectronicZoomValue.ONETIME:
                            return ElectronicZoomType.OneTimes;

                        case ElectronicZoomValue.TWOTIMES:
                            return ElectronicZoomType.TwoTimes;

                        case ElectronicZoomValue.FOURTIMES:
                            return ElectronicZoomType.FourTimes;

                        case ElectronicZoomValue.EIGHTTIMES:
                            return ElectronicZoomType.EightTimes;

                        // Any control value outside the four known levels is also reported as
                        // OneTimes rather than raising an error.
                        default:
                            return ElectronicZoomType.OneTimes;
                    }
                }
                else
                {
                    // 取得できないため初期値を返します
                    return ElectronicZoomType.OneTimes;
                }
            }
            // Writes straight to the selected area's video control and keeps no copy. If the
            // lookup fails, the value is lost. For example, setting FourTimes while the selected
            // area has no control and then reading back gives OneTimes.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "SelectAreaElectronicZoom set");
                // 表示中分割エリアのIVideoActiveXを取得
                IVideoActiveX axIVideoActiveX = GetIVideoActiveXOfSpecifiedArea(_selectPositon);

                // When no control is found the set does nothing further: no field is updated and
                // no failure is logged beyond the Debug line above.
                if (axIVideoActiveX != null)
                {
                    // 電子ズーム倍率を設定
                    switch (value)
                    {
                        // Only these four ElectronicZoomType values are handled and there is no
                        // default case. Any other value leaves the control's current zoom
                        // unchanged.
                        case ElectronicZoomType.OneTimes:
                            axIVideoActiveX.ElectronicZoom = ElectronicZoomValue.ONETIME;
                            break;

                        case ElectronicZoomType.TwoTimes:
                            axIVideoActiveX.ElectronicZoom = ElectronicZoomValue.TWOTIMES;
                            break;

                        case ElectronicZoomType.FourTimes:
                            axIVideoActiveX.ElectronicZoom = ElectronicZoomValue.FOURTIMES;
                            break;

                        case ElectronicZoomType.EightTimes:
                            axIVideoActiveX.ElectronicZoom = ElectronicZoomValue.EIGHTTIMES;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 特別Live用分割エリアアラーム時の黄縁取り表示プロパティ
        /// </summary>
        [DefaultValue(false)]
        public bool AlarmMode
        {
            // DefaultValue(false) only affects designer serialization. The actual starting value
            // is whatever _alarmMode is initialized to.
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "AlarmMode get");
                // 黄縁取り表示設定値を返します
                return _alarmMode;
            }
            // Stores the flag only. Drawing the yellow border is left to code that later reads
            // _alarmMode.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "AlarmMode set");
                // 黄縁取り表示設定値を設定
                _alarmMode = value;
            }
        }

        /// <summary>
        /// 分割エリア上の名称表示プロパティ
        /// </summary>
        [DefaultValue(false)]
        public bool CameraTextVisible
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "CameraTextVisible get");
                // 分割エリア上の名称表示設定値を返します
                return _cameraTextVisible;
            }
            // Stores the flag without triggering a redraw here.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "CameraTextVisible set");
                // 分割エリア上の名称表示設定値を設定
                _cameraTextVisible = value;
            }
        }

        /// <summary>
        /// 名称表示の大きさプロパティ
        /// </summary>
        [DefaultValue(64)]
        public int CameraTextSize
        {
            // Returns the value after clamping, so reading back can differ from what was assigned.
            // Setting 200 and then reading gives 128.
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "CameraTextSize get");
                // 名称表示の大きさを返します
                return _cameraTextSize;
            }
            // Keeps the size within 8 to 128 inclusive, both ends allowed. Worked through the
            // branches: 4 becomes 8, 8 stays 8, 64 (the designer default) stays 64, 128 stays 128,
            // and 200 becomes 128.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "CameraTextSize set");
                // 名称表示の大きさを制限して設定
                if (value < 8)
                {
                    // 下限値より低い場合は8に設定
                    _cameraTextSize = 8;
                }
                else if (value > 128)
                {
                    // 上限値超える場合は128に設定
                    _cameraTextSize = 128;
                }
                else
                {
                    // 範囲内の値は変更しない
                    _cameraTextSize = value;
                }
            }
        }

        /// <summary>
        /// 名称表示の座標プロパティ
        /// </summary>
        [DefaultValue(0)]
        public CameraTextPositionType CameraTextPosition
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "CameraTextPosition get");
                // 名称表示の座標設定値を返します
                return _cameraTextPosition;
            }
            // Stores the position value without checking that it is a defined
            // CameraTextPositionType member.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "CameraTextPosition set");
                // 名称表示の座標設定値を設定
                _cameraTextPosition = value;
            }
        }

        /// <summary>
        /// 日付表示形式プロパティ
        /// </summary>
        [DefaultValue(0)]
        public AsDateFormat DateFormat
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "DateFormat get");
                // 日付表示形式を返します
                return _dateFormat;
            }
            // Stores the AsDateFormat value. Formatting with it is done by whatever code reads
            // _dateFormat.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "DateFormat set");
                // 日付表示形式を設定
                _dateFormat = value;
            }
        }

        /// <summary>
        /// 12時間/24時間表示切替プロパティ
        /// </summary>
        [DefaultValue(false)]
        public bool TimeNotation
        {
            // Kept as a bool only. Which of true or false means 12-hour or 24-hour display is
            // decided by the code that reads _timeNotation.
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "TimeNotation get");
                // 12時間/24時間表示を返します
                return _timeNotation;
            }
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "TimeNotation set");
                // 12時間/24時間表示を設定
                _timeNotation = value;
            }
        }

        /// <summary>
        /// 音声エリア判定プロパティ
        /// 
        /// UserControlが音声パレットに配置されているか否かを判定します
        /// </summary>
        public bool AudioArea
        {
            // There is no setter, so this value can only change through _audioArea inside the
            // class. Unlike most properties here, the accessor logs but has no matching set.
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "AudioArea get");
                // 音声エリア判定設定値を返します
                return _audioArea;
            }
        }

        /// <summary>
        /// Unlike most properties in this file, Monitor logs nothing on get or set.
        /// </summary>
        public AsLogicMain.AppType Monitor
        {
            get { return _monitor; }
            // Stores the application type only. Nothing is pushed to the video controls from here.
            set 
            {
                _monitor = value;
            }
        }

        /// <summary>
        /// Setting this has a side effect that other setters here do not: the value is copied to
        /// every IVideoActiveX of every VideoCtrs returned by GetVideoCtrList.
        /// </summary>
        public bool Sequence
        {
            get { return _sequence; }
            set
            {
                // The field is assigned before the loop, so the getter already reports the new
                // value even if pushing it to the controls stops partway.
                _sequence = value;
                // The list is fetched anew on each set. An empty list leaves only _sequence
                // updated. Controls added later do not receive the value from this setter and must
                // be given it some other way.
                List<VideoCtrs> list = GetVideoCtrList();
                foreach (VideoCtrs item in list)
                {
                    // Each VideoCtrs can hold several IVideoActiveX instances, and every one of
                    // them receives the same value.
                    foreach (IVideoActiveX iva in item.iVideoActiveX)
                    {
                        iva.Sequence = value;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the volume only. Unlike MicVolume, it forwards nothing to an audio object and
        /// does no logging or range check.
        /// </summary>
        public int Volume
        {
            get
            {
                return _volume;
            }
            set
            {
                _volume = value;
            }
        }

        /// <summary>
        /// Kept as an int rather than a bool, so which values mean muted is decided by the code
        /// that reads _mute.
        /// </summary>
        public int Mute
        {
            get
            {
                return _mute;
            }
            set
            {
                _mute = value;
            }
        }
        /// <summary>
        /// 音声エリアの停止制御フラグ
        /// </summary>
        public int AudioAreaStop
        {
            // Plain int storage with no logging. Any meaning of its values is applied by the code
            // that reads _audioAreaStop.
            get
            {
                return _audioAreaStop;
            }
            set
            {
                _audioAreaStop = value;
            }
        }

        /// <summary>
        /// 動体検知フレーム表示設定モードプロパティ
        /// </summary>
        public int AvmdFrameValid
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "AvmdFrameValid get");
                // 設定値を返します
                return _avmdFrameValid;
            }
            // The field is written before ChangeAvmdSetting runs, so that method sees the new
            // value if it reads the field. There is no equality check: assigning the same value
            // again still calls ChangeAvmdSetting.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "AvmdFrameValid set");
                // 設定値を設定
                _avmdFrameValid = value;
                ChangeAvmdSetting();
            }
        }

        /// <summary>
        /// VMDトレイルライン設定モードプロパティ
        /// </summary>
        public int TraceLineValid
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "TraceLineValid get");
                // 設定値を返します
                return _traceLineValid;
            }
            // Shares ChangeAvmdSetting with AvmdFrameValid, so changing either setting reapplies
            // the same motion detection display step.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "TraceLineValid set");
                // 設定値を設定
                _traceLineValid = value;
                ChangeAvmdSetting();
            }
        }

        /// <summary>
        /// 顔検出表示設定モードプロパティ
        /// </summary>
        public int FaceFrameValid
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "FaceFrameValid get");
                // 設定値を返します
                return _faceFrameValid;
            }
            // Same pattern as the motion detection flags, but the reapply step is
            // ChangeFaceFrameSetting. It is called on every set, even when the value has not
            // changed.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "FaceFrameValid set");
                _faceFrameValid = value;
                // 顔検知表示設定を反映する
                ChangeFaceFrameSetting();
            }
        }

        /// <summary>
        /// ハードソフト顔検出開始フラグプロパティ
        /// </summary>
        public Boolean FaceDetectStartFlg
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "FaceDetectStartFlg get");
                // 設定値を返します
                return _faceDetectStartFlg;
            }
            // Unlike FaceFrameValid, this setter calls no reapply method. The new flag is used
            // only when other code next reads _faceDetectStartFlg.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "FaceDetectStartFlg set");
                // 設定値を設定
                _faceDetectStartFlg = value;
            }
        }


        /// <summary>
        /// 色補正設定モードプロパティ
        /// </summary>
        public int EvModeValid
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "EvModeValid get");
                // 設定値を返します
                return _evModeValid;
            }
            // Writes the field and then calls ChangeEvModeSetting, in that order, so the method
            // runs with the new value.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "EvModeValid set");
                // 設定値を設定
                _evModeValid = value;
                ChangeEvModeSetting();
            }
        }

        /// <summary>
        /// 分割プレイ／面順プレイ画面モードプロパティ
        /// </summary>
        public Int32 EvModeScreenNumber
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "EvModeScreenNumber get");
                // 設定値を返します
                return _evModeScreenNumber;
            }
            // Storing this does not call ChangeEvModeSetting. If that method reads
            // _evModeScreenNumber, set this property before EvModeValid so the reapply uses the
            // intended screen number.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "EvModeScreenNumber set");
                // 設定値を設定
                _evModeScreenNumber = value;
            }
        }

        /// <summary>
        /// 分割エリア画面モードプロパティ
        /// </summary>
        public Int32 AvmdAreaMode
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "AvmdAreaMode get");
                // 設定値を返します
                return _avmdAreaMode;
            }
            // Stored without calling ChangeAvmdSetting. If that method reads this field, assign it
            // before AvmdFrameValid or TraceLineValid so the reapply sees it.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "AvmdAreaMode set");
                // 設定値を設定
                _avmdAreaMode = value;
            }
        }

        /// <summary>
        /// VMD動体検知ライン時間プロパティ
        /// </summary>
        public Int32 TraceLineTime
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "TraceLineTime get");
                // 設定値を返します
                return _traceLineTime;
            }
            // The time is stored as a bare Int32 with no range or unit check, and no reapply
            // method is called. The same ordering note as AvmdAreaMode applies relative to
            // TraceLineValid.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "TraceLineTime set");
                // 設定値を設定
                _traceLineTime = value;
            }
        }

        /// <summary>
        /// 動体検知結果のフレーム配色プロパティ
        /// </summary>
        public Int32 AvmdFrameConfigIdCategory
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "AvmdFrameConfigIdCategory get");
                // 設定値を返します
                return _avmdFrameConfigIdCategory;
            }
            // Stored without validation or reapply. Its effect depends on code that reads
            // _avmdFrameConfigIdCategory later.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "AvmdFrameConfigIdCategory set");
                // 設定値を設定
                _avmdFrameConfigIdCategory = value;
            }
        }

        /// <summary>
        /// 動体検知設定前フレームの配色プロパティ
        /// </summary>
        public Int32 AvmdFrameColorBefore
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "AvmdFrameColorBefore get");
                // 設定値を返します
                return _avmdFrameColorBefore;
            }
            // Colour values here and in AvmdFrameColorAfter are plain Int32 values, stored without
            // conversion or checks.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "AvmdFrameColorBefore set");
                // 設定値を設定
                _avmdFrameColorBefore = value;
            }
        }

        /// <summary>
        /// 動体検知設定後フレームの配色プロパティ
        /// </summary>
        public Int32 AvmdFrameColorAfter
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "AvmdFrameColorAfter get");
                // 設定値を返します
                return _avmdFrameColorAfter;
            }
            // Stored without calling ChangeAvmdSetting, so the new colour is used only when the
            // settings are next applied.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "AvmdFrameColorAfter set");
                // 設定値を設定
                _avmdFrameColorAfter = value;
            }
        }

        /// <summary>
        /// 混雑内部表示枠外上限プロパティ
        /// </summary>
        public Int32 CongestOutsideFrameColor
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "CongestOutsideFrameColor get");
                // 設定値を返します
                return _congestOutsideFrameColor;
            }
            // The three congestion colour properties store raw Int32 values independently. Nothing
            // here keeps them consistent with one another.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "CongestOutsideFrameColor set");
                // 設定値を設定
                _congestOutsideFrameColor = value;
            }
        }

        /// <summary>
        /// 混雑内部表示枠内全体プロパティ
        /// </summary>
        public Int32 CongestInsideFrameColor
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "CongestInsideFrameColor get");
                // 設定値を返します
                return _congestInsideFrameColor;
            }
            // Stored only. No redraw or reapply is triggered by this setter.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "CongestInsideFrameColor set");
                // 設定値を設定
                _congestInsideFrameColor = value;
            }
        }

        /// <summary>
        /// 混雑内部表示上限プロパティ
        /// </summary>
        public Int32 CongestConfirmFrameColor
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "CongestConfirmFrameColor get");
                // 設定値を返します
                return _congestConfirmFrameColor;
            }
            // Stored only, in the same way as the other congestion colours.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "CongestConfirmFrameColor set");
                // 設定値を設定
                _congestConfirmFrameColor = value;
            }
        }

        /// <summary>
        /// 混雑表示のフレームの大きさプロパティ
        /// </summary>
        public Int32 CongestFrameSize
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "CongestFrameSize get");
                // 設定値を返します
                return _congestFrameSize;
            }
            // Unlike CameraTextSize, this size has no clamping. Zero, negative or very large
            // values are stored exactly as given.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "CongestFrameSize set");
                // 設定値を設定
                _congestFrameSize = value;
            }
        }

        /// <summary>
        /// 動体検知設定フレームの大きさプロパティ
        /// </summary>
        public Int32 AvmdFrameSize
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "AvmdFrameSize get");
                // 設定値を返します
                return _avmdFrameSize;
            }
            // No range check here either. The value goes straight into _avmdFrameSize.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "AvmdFrameSize set");
                // 設定値を設定
                _avmdFrameSize = value;
            }
        }

        /// <summary>
        /// トレイルライン設定用の配色プロパティ
        /// </summary>
        public Int32 AvmdTraceLineColor
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "AvmdTraceLineColor get");
                // 設定値を返します
                return _avmdTraceLineColor;
            }
            // Stored without triggering ChangeAvmdSetting, even though TraceLineValid does.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "AvmdTraceLineColor set");
                // 設定値を設定
                _avmdTraceLineColor = value;
            }
        }

        /// <summary>
        /// トレイルライン設定の大きさプロパティ
        /// </summary>
        public Int32 AvmdTraceLineSize
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "AvmdTraceLineSize get");
                // 設定値を返します
                return _avmdTraceLineSize;
            }
            // The line size is accepted unchecked, including zero or negative values.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "AvmdTraceLineSize set");
                // 設定値を設定
                _avmdTraceLineSize = value;
            }
        }
        /// <summary>
        /// 画面表示時の描画モード
        /// </summary>
        public Int32 ImageDisplayMethod
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "ImageDisplayMethod get");
                // 設定値を返します
                return _imageDisplayMethod;
            }
            // Kept as a raw Int32 mode number. Nothing here checks it against a set of known
            // modes.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "ImageDisplayMethod set");
                // 設定値を設定
                _imageDisplayMethod = value;
            }
        }

        /// <summary>
        /// 高速再生スムージング制御のレジスタ設定情報
        /// </summary>
        public Int32 SmoothFastPlayModeReg
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "SmoothFastPlayModeReg get");
                // 設定値を返します
                return _smoothFastPlayModeReg;
            }
            // Register values here and in the following smoothing, dot-by-dot, smooth view and
            // half-tone properties are passed through unchanged as Int32.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "SmoothFastPlayModeReg set");
                // 設定値を設定
                _smoothFastPlayModeReg = value;
            }
        }

        /// <summary>
        /// 高速再生SKIPスムージング制御のレジスタ設定情報
        /// </summary>
        public Int32 SmoothFastPlaySkipModeReg
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "SmoothFastPlaySkipModeReg get");
                // 設定値を返します
                return _smoothFastPlaySkipModeReg;
            }
            // Stored independently of SmoothFastPlayModeReg. Nothing here links the two values.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "SmoothFastPlaySkipModeReg set");
                // 設定値を設定
                _smoothFastPlaySkipModeReg = value;
            }
        }

        /// <summary>
        /// ドットバイドットのレジスタ設定情報
        /// </summary>
        public Int32 DotByDot
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "DotByDot get");
                // 設定値を返します
                return _dotBydot;
            }
            // The backing field is spelled _dotBydot, which differs in casing from the property
            // name.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "DotByDot set");
                // 設定値を設定
                _dotBydot = value;
            }
        }

        /// <summary>
        /// カメラ映像キレイ表示のレジスタ設定情報
        /// </summary>
        public Int32 SmoothView
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "SmoothView get");
                // 設定値を返します
                return _smoothView;
            }
            // Stored only. Applying the register value is left to the code that reads _smoothView.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "SmoothView set");
                // 設定値を設定
                _smoothView = value;
            }
        }

        /// <summary>
        /// 中間調描画のレジスタ設定情報
        /// </summary>
        public Int32 HalfTone
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "HalfTone get");
                // 設定値を返します
                return _halfTone;
            }
            // Stored only, in the same way as the other register settings.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "HalfTone set");
                // 設定値を設定
                _halfTone = value;
            }
        }

        /// <summary>
        /// ネットワークマイク(clearvoice)の音量
        /// </summary>
        public Int32 MicVolume
        {
            // Write-only: there is no getter and no field in this control. The value goes to the
            // object returned by the static ExtractionAudioManager.Instance. If that is one shared
            // object, the last control to set the volume determines it for all of them.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "MicVolume set");
                // ネットワークマイク(clearvoice)の音量を音声抽出管理に設定する
                Logic.Equipments.NetworkMic.ExtractionAudioManager.Instance.MicVolume = value;
            }
        }

        /// <summary>
        /// 魚眼レンズ補正モード（MOSTTOP形式）
        /// </summary>
        public Int32 FishEyeDecodeModeReg
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "FishEyeDecodeModeReg get");
                // 設定値を返します
                return _fishEyeDecodeModeReg;
            }
            // Stored as a raw mode number. Nothing here applies it to a decoder.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "FishEyeDecodeModeReg set");
                // 設定値を設定
                _fishEyeDecodeModeReg = value;
            }
        }

        /// <summary>
        /// 魚眼レンズ補正画角（黒み付加）
        /// </summary>
        public Int32 FishEyeDecodeBlackEnable
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "FishEyeDecodeBlackEnable get");
                // 設定値を返します
                return _fishEyeDecodeBlackEnable;
            }
            // Stored as an Int32 rather than a bool, so which values enable the black fill is
            // decided by the code that reads the field.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "FishEyeDecodeBlackEnable set");
                // 設定値を設定
                _fishEyeDecodeBlackEnable = value;
            }
        }

        /// <summary>
        /// 魚眼レンズ補正パノラマクロップ選択
        /// </summary>
        public Int32 FishEyeCropNumber
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "FishEyeCropNumber get");
                // 設定値を返します
                return _fishEyeCropNumber;
            }
            // The crop number is stored without any range check.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "FishEyeCropNumber set");
                // 設定値を設定
                _fishEyeCropNumber = value;
            }
        }

        /// <summary>
        /// 共有メモリユニークID
        /// </summary>
        public SharedMemoryName ShareMemName
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "ShareMemName get");
                // 設定値を返します
                return _shareMemName;
            }
            // Stores the SharedMemoryName reference as given, with no null check.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "ShareMemName set");
                // 設定値を設定
                _shareMemName = value;
            }
        }

        /// <summary>
        /// mutex識別子
        /// </summary>
        public Mutex ShareMemMutex
        {
            // The getter logs nothing, unlike the getter of ShareMemName.
            get
            {
                return _shareMemMutex;
            }
            // The log text reads ShareMemMutexName, so search the logs for that string when
            // tracing this setter.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "ShareMemMutexName set");
                // Only the reference is replaced. A Mutex held before is neither released nor
                // disposed here.
                _shareMemMutex = value;
            }
        }

        /// <summary>
        /// プロセス番号
        /// </summary>
        public Int32 ProcNo
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "ProcNo get");
                // 設定値を返します
                return _ProcNo;
            }
            // Stores the process number unchecked.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "ProcNo set");
                // 設定値を設定
                _ProcNo = value;
            }
        }

        /// <summary>
        /// 状態表示モード
        /// </summary>
        public Int32 MarkerModeArea
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "MarkerModeArea get");
                // 設定値を返します
                return _markerModeArea;
            }
            // Stored only. The meaning of each mode number is decided by the code that reads
            // _markerModeArea.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "MarkerModeArea set");
                // 設定値を設定
                _markerModeArea = value;
            }
        }

        /// <summary>
        /// 状態表示SizeMode1
        /// </summary>
        public Int32 MarkerSize1
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "MarkerSize1 get");
                // 設定値を返します
                return _markerSize1;
            }
            // MarkerSize1, 4, 6, 9 and 16 each have their own field. Nothing in this file chooses
            // among them, so the reader of these fields must pick the right one.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "MarkerSize1 set");
                // 設定値を設定
                _markerSize1 = value;
            }
        }

        /// <summary>
        /// 状態表示SizeMode4
        /// </summary>
        public Int32 MarkerSize4
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "MarkerSize4 get");
                // 設定値を返します
                return _markerSize4;
            }
            // Independent of the other marker sizes and stored without a range check.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "MarkerSize4 set");
                // 設定値を設定
                _markerSize4 = value;
            }
        }

        /// <summary>
        /// 状態表示SizeMode6
        /// </summary>
        public Int32 MarkerSize6
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "MarkerSize6 get");
                // 設定値を返します
                return _markerSize6;
            }
            // Stored without validation, like the other marker sizes.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "MarkerSize6 set");
                // 設定値を設定
                _markerSize6 = value;
            }
        }

        /// <summary>
        /// 状態表示SizeMode9
        /// </summary>
        public Int32 MarkerSize9
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "MarkerSize9 get");
                // 設定値を返します
                return _markerSize9;
            }
            // Same plain storage as the other marker sizes.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "MarkerSize9 set");
                // 設定値を設定
                _markerSize9 = value;
            }
        }

        /// <summary>
        /// 状態表示SizeMode16
        /// </summary>
        public Int32 MarkerSize16
        {
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "MarkerSize16 get");
                // 設定値を返します
                return _markerSize16;
            }
            // Last of the five marker size fields, also stored unchecked.
            set
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "MarkerSize16 set");
                // 設定値を設定
                _markerSize16 = value;
            }
        }

        /// <summary>
        /// EnhancementMode
        /// </summary>
        public Boolean EnhancementMode
        {
            // Read-only: _enhancementMode can only change inside the class.
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "EnhancementMode get");
                // 設定値を返します
                return _enhancementMode;
            }
        }

        /// <summary>
        /// Enhancement Mask
        /// </summary>
        public Boolean MaskMode
        {
            // Read-only like EnhancementMode. Any change to _maskMode comes from inside the class.
            get
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.Debug, "MaskMode get");
                // 設定値を返します
                return _maskMode;
            }
        }

        /// <summary>
        /// 表示サイズ情報
        /// </summary>
        public Int32 UseDisplaySize
        {
            // Neither accessor logs, unlike most properties in this file.
            get
            {
                // 設定値を返します
                return _useDisplaySize;
            }
            set
            {
                // 設定値を設定
                _useDisplaySize = value;
            }
        }

        /// <summary>
        /// ネットワークマイク音声
        /// </summary>
        public Int32 Fullrange
        {
            get
            {
                return _fullrange;
            }
            // Stored only. This setter does not forward the value to ExtractionAudioManager the
            // way MicVolume does.
            set
            {
                _fullrange = value;
            }
        }

        /// <summary>
        /// 切り替え描画モード
        /// </summary>
        public Int32 Drawmode
        {
            get
            {
                return _drawmode;
            }
            // Stored without logging or a check that the value is a known draw mode.
            set
            {
                _drawmode = value;
            }
        }

        /// <summary>
        /// モニタインデックス
        /// </summary>
        public Int32 LiveMonitorIdx
        {
            get
            {
                return _LiveMonitorIdx;
            }
            // Stores the monitor index unchecked, so negative values are accepted.
            set
            {
                _LiveMonitorIdx = value;
            }
        }

        /// <summary>
        /// 高画質前処理情報プロパティ
        /// </summary>
        public EnhancementInfo EnhancementInfo
        {
            // There is no setter, so callers can read the EnhancementInfo but cannot replace it.
            get
            {
                return _enhancementInfo;
            }
        }

        /// <summary>
        /// 高画質特定人物選択メニュー選択プロパティ
        /// </summary>
        public int ParticularPersonMenuSelect
        {
            get
            {
                return _particularPersonMenuSelect;
            }
            // Stored only. No menu or display update is triggered from here.
            set
            {
                _particularPersonMenuSelect = value;
            }
        }

        /// <summary>
        /// グループ化されたカメラのグループID
        /// </summary>
        public int GroupID
        {
            get
            {
                return _grpID;
            }
            // The group ID is stored as given. Nothing here checks that the group exists.
            set
            {
                _grpID = value;
            }
        }
        #endregion
    }

}
