/*
 * Keeps the per-cell overlays of the video grid in line with the current layout and settings. The
 * methods walk the child controls: each control named CTRNAME_PANEL is one grid cell, its Tag
 * holds the cell number, and its children include an ImageInformationBar (CTRNAME_INFO) and a
 * video control (CTRNAME_VIDEO or CTRNAME_EVVIDEO) used through IVideoActiveX. Info-bar refreshes
 * read camera data from _area by that Tag and recording state from the COMMANDNAME_STATUS command.
 * The video controls get their AVMD, face-tracking and EV-menu flags from shared fields such as
 * _areaMode, _parentimageCount and _selectPositon. The face-tracking and timer initializers must
 * run before the timers or face collections are used, and the audio-cell choice and SD capability
 * checks return flags that callers store or act on.
 */
using Lorvolin.Bus.Asx.FW.Equipments;
using System;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.APLogLib;

using Lorvolin.Bus.Asx.FW.Commands;
using Lorvolin.Bus.Asx.FW.Exceptions;
using System.Diagnostics;
using System.Globalization;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

using AppType = Lorvolin.Bus.Asx.Logic.AsDB.AsLogicMain.AppType;
namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// 映像表示エリアのユーザーコントロール
    /// </summary>
    public partial class ImageAreaUC : UserControl
    {
        /// <summary>
        /// 音声出力フラグ
        /// </summary>
        private bool _audioArea;
        /// <summary>
        /// 最終の音声状態確認時刻
        /// </summary>
        private DateTime _lastAudioCheckTime;


        /// <summary>
        /// 情報バーを更新する
        /// </summary>
        private void UpdatesInfoBar()
        {
            // Logs each call, including calls that return at once because the information bar is
            // turned off.
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "UpdatesInfoBar()");

            // With the information bar turned off, nothing is read or queried and
            // _lastAudioCheckTime keeps its old value.
            if (!this._imageInformation)
            {
                return;
            }

            // Holds the bar found inside the panel being visited, which is the one used outside
            // FourMMode.
            ImageInformationBar imageInformationBar = null;
            IVideoActiveX videoActiveX;

            // Holds a bar placed directly in this control rather than inside a panel; in FourMMode
            // this one bar is shared by all four cells.
            ImageInformationBar imageInformationBarSearch = null;

            // These accumulators go by ref to ChangeInformationBar for every panel, so results
            // from all cells build up and are sent in one status notice after the loop.
            StatusInfoData setStatusInfo = new StatusInfoData();
            bool statusSet = false;
            int equipmentId = 0;
            bool audioSearching = true;
            bool audioChecked = false;

            // A top-level bar is only passed on for panels that come after it in Controls order;
            // panels met earlier get null in FourMMode.
            foreach (Control ct in this.Controls)
            {
                if (ct.Name.Equals(CTRNAME_INFO))
                {
                    imageInformationBarSearch = (ImageInformationBar)ct;
                }
                if (ct.Name.Equals(CTRNAME_PANEL))
                {
                    // Reset for each panel so a bar or video from an earlier panel is never passed
                    // with the wrong Tag.
                    videoActiveX = null;
                    imageInformationBar = null;
                    foreach (Control cwk in ct.Controls)
                    {
                        if (cwk.Name.Equals(CTRNAME_INFO))
                        {
                            imageInformationBar = (ImageInformationBar)cwk;
                        }

                        // Both the normal and the EV video control count; if a panel holds both,
                        // the one later in child order is used.
                        if (cwk.Name.Equals(CTRNAME_VIDEO) || cwk.Name.Equals(CTRNAME_EVVIDEO))
                        {
                            // 表示モードが1分割モードの場合、映像1カメラを表示する。
                            // 表示モードが4分割モードの場合、映像4カメラを表示するが
                            // 情報バーは1カメラ用として処理する。
                            if (this._areaMode == AreaModeType.FourMMode)
                            {
                                //4分割中の1画面
                                if (this._selectPositon == (int)ct.Tag)
                                {
                                    // In FourMMode only the selected cell gives its video. For
                                    // example, with _selectPositon 2 and panels tagged 0 to 3,
                                    // panels 0, 1 and 3 pass a null video.
                                    videoActiveX = (IVideoActiveX)cwk;
                                }
                            }
                            else
                            {
                                //1分割
                                videoActiveX = (IVideoActiveX)cwk;
                            }
                        }
                    }

                    //情報バーの更新されているかどうかをとるためにVideoActiveXのインスタンスを
                    //情報バー更新処理に渡す
                    if (this._areaMode == AreaModeType.FourMMode)
                    {
                        // FourMMode passes the shared top-level bar instead of the panel's own
                        // bar.
                        ChangeInformationBar(imageInformationBarSearch, videoActiveX, (int)ct.Tag, ref statusSet, ref equipmentId, ref setStatusInfo, ref audioChecked, ref audioSearching);
                    }
                    else
                    {
                        // Outside FourMMode each panel's own bar and video are passed with its
                        // cell number.
                        ChangeInformationBar(imageInformationBar, videoActiveX, (int)ct.Tag, ref statusSet, ref equipmentId, ref setStatusInfo, ref audioChecked, ref audioSearching);
                    }
                }
            }
            //録画状態のバッチ処理
            if (statusSet)
            {
                //録画状態のバッチ処理
                QueryCommandParameter parameter = new QueryCommandParameter();
                // The equipment ID is whatever the last ChangeInformationBar call left, so one
                // query covers the batch.
                parameter.EquipmentId = equipmentId;
                // Sends the recorder state gathered across the cells in setStatusInfo to the
                // status command.
                CommandInfo commandInfo = CommandManager.Instance.QueryCommand(COMMANDNAME_STATUS, parameter);
                // If the status command is not Done, the gathered recorder info is dropped with no
                // retry or log.
                if (commandInfo.CommandStatus == CommandStatus.Done)
                {
                    ((IStatus)commandInfo.Command).NoticeRecorderInfo(setStatusInfo);
                }
            }

            // The check time moves forward only when a cell reported that it actually checked
            // audio.
            if (audioChecked)
            {
                _lastAudioCheckTime = DateTime.Now;
            }
            // Clears the local references once the walk is done.
            imageInformationBar = null;
            videoActiveX = null;
        }
        /// <summary>
        /// SD操作可否判定
        /// </summary>
        /// <param name="equipmentId">機器ID</param>
        /// <param name="sdEnable">SD操作の可否</param>
        /// <param name="stream2">Stream2の有無</param>
        private void checkSD(int equipmentId, ref bool sdEnable, ref bool stream2)
        {
            // Start empty so the log lines below still print when no camera data was read.
            string modelCode = "";
            string version = "";

            CommandInfo commandInfo;
            // Needs the camera-info permission; a null result or one that is not Done leaves both
            // flags as the caller passed them.
            PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out commandInfo);
            if (commandInfo != null)
            {
                if (commandInfo.CommandStatus == CommandStatus.Done)
                {
                    System.Collections.ObjectModel.Collection<CameraModel> cameraList = new System.Collections.ObjectModel.Collection<CameraModel>();

                    // A return value of 0 means the list was read. Only the first camera is
                    // examined, because of the break below.
                    if (Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetCameraList(equipmentId, ref cameraList) == 0)
                    {
                        foreach (var camera in cameraList)
                        {
                            modelCode = camera.DispCatalogName;
                            version = camera.VersionNo;

                            // SD operation needs both SD playback and SD-recording metadata
                            // support for this model and version.
                            if (CapabilityInfoCommon.CheckSDPlay(modelCode, version) && CapabilityInfoCommon.CheckMetaTypeSdrec(modelCode, version))
                            {
                                sdEnable = true;
                            }

                            // Stream2 support is judged on its own, so stream2 can be true while
                            // sdEnable stays false.
                            if (CapabilityInfoCommon.CheckSDStream2(modelCode, version))
                            {
                                stream2 = true;
                            }

                            break;
                        }
                    }
                }
            }

            // The flags are only ever set to true here, so callers must pass false to get a real
            // answer; the logs record the model and version that failed.
            if (!sdEnable) { APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "checkSD() Didn't SD Play. " + modelCode + ", Version = " + version); }
            if (!stream2) { APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "checkSD() SD stream2 doesn't exist. " + modelCode + ", Version = " + version); }

        }

        /// <summary>
        /// SD機能の操作許可を取得する
        /// </summary>
        /// <param name="imageInfo">情報バーテーブル情報</param>
        /// <returns>操作可否</returns>
        private Boolean CheckSdOperation(ImageInfo imageInfo)
        {
            // Stays false for every path that does not reach a positive check.
            Boolean ret = false;

            // Only equipment of type 1 is considered; any other type returns false.
            if (imageInfo.equipmentType == 1)
            {
                // The setting string must equal "True" exactly. If CapabilityInfo is set, the
                // camera model decides; otherwise the SDMemoryCardDownload flag alone can allow SD
                // operation, with no permission check.
                if ("True" == EquipmentManager.Instance.GetInfo(imageInfo.equipmentID, "CapabilityInfo", null))
                {
                    CommandInfo commandInfo;
                    // The model lookup also needs the camera-info permission to be Done.
                    PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out commandInfo);
                    if (commandInfo != null)
                    {
                        if (commandInfo.CommandStatus == CommandStatus.Done)
                        {
                            CameraModel cameraModel = null;

                            // Looks up by cameraID; a nonzero return leaves the result false.
                            if (Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetCameraInfo(imageInfo.cameraID, ref cameraModel) == 0)
                            {
                                ret = CapabilityInfoCommon.CheckSDInfomation(cameraModel.DispCatalogName, cameraModel.VersionNo);
                            }
                        }
                    }

                }
                else if ("True" == EquipmentManager.Instance.GetInfo(imageInfo.equipmentID, "SDMemoryCardDownload", null))
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// シーケンス実行中の場合の情報バーを更新する
        /// </summary>
        private void UpdatesInfoBarForSequenceSpeedup(int areaNo)
        {
            // Logs the area number for each refresh of a single cell during a sequence.
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "UpdatesInfoBarForSequenceSpeedup() area=" + areaNo.ToString("d", null));

            // Does nothing when the information bar is turned off.
            if (!this._imageInformation)
            {
                return;
            }
            ImageInformationBar imageInformationBar;
            IVideoActiveX videoActiveX;

            foreach (Control ct in this.Controls)
            {
                if (ct.Name.Equals(CTRNAME_PANEL))
                {
                    // Tag holds a boxed int, so Equals matches only an int Tag with the same
                    // value.
                    if (ct.Tag.Equals(areaNo))
                    {
                        videoActiveX = null;
                        imageInformationBar = null;
                        foreach (Control cwk in ct.Controls)
                        {
                            if (cwk.Name.Equals(CTRNAME_INFO))
                            {
                                imageInformationBar = (ImageInformationBar)cwk;
                            }

                            // Unlike UpdatesInfoBar, no FourMMode filter applies here; the last
                            // video control in the panel is used.
                            if (cwk.Name.Equals(CTRNAME_VIDEO) || cwk.Name.Equals(CTRNAME_EVVIDEO))
                            {
                                videoActiveX = (IVideoActiveX)cwk;
                            }
                        }

                        // The break leaves the outer loop too, so a matching panel that lacks a
                        // bar or video ends the refresh.
                        if (imageInformationBar == null || videoActiveX == null)
                        {
                            //情報バー表示は対象外
                            break;
                        }

                        // In alarm mode the bar shows the camera name, the alarm message and the
                        // alarm icon, with no time or recording state.
                        if (this._alarmMode)
                        {
                            //アラーム表示中
                            imageInformationBar.TextAreaA = this._area[(int)ct.Tag].imageInfo.cameraName;
                            // The alarm text comes from the cell's additionImageInfo, not from the
                            // frame.
                            imageInformationBar.TextAreaB = this._area[(int)ct.Tag].imageInfo.additionImageInfo.alarmMessage;
                            imageInformationBar.IconImage = ImageInformationBar.IconImageType.Alarm;
                            break;
                        }
                        {

                        AsDateTime dateTime = null;

                        // 表示設定読み込み

                        if (ConstantManager.Instance.GetAsInt("ImageInformationBarTimeMode") != 0)
                        {
                            dateTime = videoActiveX.FrameDate;
                        }

                        if (dateTime != null)
                        {
                            //フレーム日時が存在した場合
                            AsDateFormatter asDateTimeFormat = new AsDateFormatter(this._dateFormat, this._timeNotation);
                            // Formats with the control's current date format and time notation.
                            imageInformationBar.TextAreaB = asDateTimeFormat.FormatDateTime(dateTime);
                            asDateTimeFormat = null;
                        }
                        else
                        {
                            //フレーム日時が存在しない場合
                            imageInformationBar.TextAreaB = "";
                        }

                        // The camera name is written on every refresh, whether or not a frame time
                        // exists.
                        imageInformationBar.TextAreaA = this._area[(int)ct.Tag].imageInfo.cameraName;
                        //nullだった場合は直前の設定が継続される
                        imageInformationBar.IconImage = ImageInformationBar.IconImageType.RecOff;

                        //録画状態のバッチ処理
                        QueryCommandParameter parameter = new QueryCommandParameter();
                        // The status query uses the cell's own equipment ID, not the value built
                        // up by UpdatesInfoBar.
                        parameter.EquipmentId = this._area[(int)ct.Tag].imageInfo.equipmentID;
                        // Equipment ID 0 skips the query, so the icon stays RecOff.
                        if (parameter.EquipmentId != 0)
                        {
                            CommandInfo commandInfo = CommandManager.Instance.QueryCommand(COMMANDNAME_STATUS, parameter);
                            // If the command is not Done the RecOff set above stays on the bar.
                            if (commandInfo.CommandStatus == CommandStatus.Done)
                            {
                                StatusInfoData statusInfoData = new StatusInfoData();
                                // Reads the current recorder info instead of sending it, the
                                // reverse of the notice in UpdatesInfoBar.
                                statusInfoData = ((IStatus)commandInfo.Command).AcquisitionRecorderInfo();
                                if (statusInfoData != null)
                                {
                                    // The cell's camera channel picks the entry in RecordChannel.
                                    int ch = this._area[(int)ct.Tag].imageInfo.cameraCH;
                                    if (statusInfoData.RecordChannel.Count >= ch)
                                    {
                                        int recordState = statusInfoData.RecordChannel[ch];
                                        // Pre, Rec, RecNomal and Stop2 all show RecOn; Stop and
                                        // any unknown value show RecOff.
                                        switch (recordState)
                                        {
                                            case (int)RecordingState.Stop:
                                                imageInformationBar.IconImage = ImageInformationBar.IconImageType.RecOff;
                                                break;
                                            case (int)RecordingState.Pre:
                                                imageInformationBar.IconImage = ImageInformationBar.IconImageType.RecOn;
                                                break;
                                            case (int)RecordingState.Rec:
                                                imageInformationBar.IconImage = ImageInformationBar.IconImageType.RecOn;
                                                break;
                                            case (int)RecordingState.RecNomal:
                                                imageInformationBar.IconImage = ImageInformationBar.IconImageType.RecOn;
                                                break;
                                            case (int)RecordingState.Stop2:
                                                imageInformationBar.IconImage = ImageInformationBar.IconImageType.RecOn;
                                                break;
                                            default:
                                                imageInformationBar.IconImage = ImageInformationBar.IconImageType.RecOff;
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        // A channel list that fails the length check shows RecOff.
                                        imageInformationBar.IconImage = ImageInformationBar.IconImageType.RecOff;
                                    }
                                }
                                else
                                {
                                    // No recorder info available shows RecOff.
                                    imageInformationBar.IconImage = ImageInformationBar.IconImageType.RecOff;
                                }
                            }
                        }

                        // Only one panel can match areaNo, so the walk ends after it is handled.
                        break;
                    }
                    }
                }
            }
            // Clears the local references after the walk.
            imageInformationBar = null;
            videoActiveX = null;

        }

        /// <summary>
        /// 音声出力領域を設定する
        /// </summary>
        private void SetAudioArea()
        {
            // Caches whether the selected cell is the audio-output cell under the current layout
            // and stop flag.
            _audioArea = AudioScreen(this._selectPositon);
        }

        /// <summary>
        /// 音声対応画面かチェックする
        /// </summary>
        /// <param name="cellNo"></param>
        /// <returns></returns>
        private bool AudioPossibleScreenCheck(int cellNo)
        {
            bool ret = false;
            // Only the operator and replay apps can have an audio cell; every other app type gets
            // false.
            if (this._monitor == AppType.AsOperator || this._monitor == AppType.AsReplay)
            {
                ret = AudioScreen(cellNo);
            }
            return ret;
        }

        /// <summary>
        /// 音声出力領域かを判断する
        /// </summary>
        /// <param name="selectPositon"></param>
        private bool AudioScreen(int selectPositon)
        {
            // Layouts not listed in the switch keep false.
            bool changeAudioArea = false;

            switch (this._areaMode)
            {
                // A single-view layout always outputs audio from its one cell.
                case AreaModeType.OneMode:
                    changeAudioArea = true;
                    break;
                case AreaModeType.SixAMode:
                case AreaModeType.TwelveAMode:
                case AreaModeType.TwelveBMode:
                case AreaModeType.TwentyFiveMode:
                case AreaModeType.ThirtySixMode:
                case AreaModeType.FortyNineMode:
                case AreaModeType.SixtyFourMode:
                    // In these grid layouts cell 0 is the audio cell. For example, in
                    // TwentyFiveMode position 0 gives true and position 3 gives false.
                    if (selectPositon == 0)
                    {
                        changeAudioArea = true;
                    }
                    else
                    {
                        changeAudioArea = false;
                    }
                    break;
                case AreaModeType.FourAMode:
                case AreaModeType.FourBMode:
                case AreaModeType.FourCMode:
                case AreaModeType.FourDMode:
                case AreaModeType.FiveAMode:
                case AreaModeType.SixCMode:
                case AreaModeType.NineMode:
                case AreaModeType.NineEtcMode:
                case AreaModeType.SixteenMode:
                case AreaModeType.ThreeAMode:
                case AreaModeType.ThreeBMode:
                case AreaModeType.SevenMode:
                case AreaModeType.TenMode:
                case AreaModeType.ThirteenMode:
                case AreaModeType.TwoAMode:
                case AreaModeType.TwoBMode:
                case AreaModeType.ThreeCMode:
                case AreaModeType.FourMode:
                case AreaModeType.FourEMode:
                case AreaModeType.FourMMode:
                case AreaModeType.FiveMode:
                case AreaModeType.SixMode:
                case AreaModeType.SevenAMode:
                    // For these layouts the screen count comes from GetScreenCount, and the first
                    // entry of the area-number array from _screenComponent is the audio cell. For
                    // example, if GetAreaNo returns {5, ...}, only position 5 gives true.
                    int areaCount = this._imageCount;
                    areaCount = GetScreenCount(areaCount, this._areaMode);
                    int[] movePositon = this._screenComponent.GetAreaNo(areaCount);
                    if (selectPositon == movePositon[0])
                    {
                        changeAudioArea = true;
                    }
                    else
                    {
                        changeAudioArea = false;
                    }
                    break;
            }

            // A nonzero _audioAreaStop turns audio off for every layout, overriding the result
            // above.
            if (this._audioAreaStop != 0)
            {
                changeAudioArea = false;
            }
            return changeAudioArea;
        }

        /// <summary>
        /// AVMD枠表示／非表示設定を更新する
        /// </summary>
        private void ChangeAvmdSetting()
        {
            // Logs once for each full pass over all cells.
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "ChangeAvmdSetting()");

            IVideoActiveX videoActiveX;

            // Applies the AVMD settings to every normal and EV video control in every panel.
            foreach (Control ct in this.Controls)
            {
                if (ct.Name.Equals(CTRNAME_PANEL))
                {
                    videoActiveX = null;
                    foreach (Control cwk in ct.Controls)
                    {
                        if (cwk.Name.Equals(CTRNAME_VIDEO) || cwk.Name.Equals(CTRNAME_EVVIDEO))
                        {
                            videoActiveX = (IVideoActiveX)cwk;
                            SetAvmdProperty(videoActiveX);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// AVMD枠表示プロパティ（AvmdFrameValid変数）を設定する
        /// </summary>
        /// <param name="iVideoActiveX">設定対象の映像コントロール</param>
        private void SetAvmdProperty(IVideoActiveX iVideoActiveX)
        {
            // VMREnable is chosen in order. The EV menu wins when EV mode is on, the screen count
            // is within _evModeScreenNumber and the video is not in a sequence. Otherwise
            // zoom/focus adjust applies when _drawmode is 1 with 16 or fewer screens in the
            // operator or replay app. Anything else is Invalid.
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "SetAvmdProperty()");
            // EVメニューモード表示の場合AVMD枠を表示させないようにする場合
            if (_evModeValid == 1 && _parentimageCount <= _evModeScreenNumber && !iVideoActiveX.Sequence)
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "SetAvmdProperty() EVMode Start");
                iVideoActiveX.VMREnable = (int)VmrEnableDef.Evmenu;
            }
            else if (this._drawmode == 1 && this._parentimageCount <= 16)
            {
                // デジタルズーム・フォーカス調整中の場合
                if (this._monitor == AppType.AsOperator || this._monitor == AppType.AsReplay)
                {
                    // 操作と履歴参照の場合
                    iVideoActiveX.VMREnable = (int)VmrEnableDef.ZoomFocusAdjust;
                }
                else
                {
                    // 操作と履歴以外の場合
                    iVideoActiveX.VMREnable = (int)VmrEnableDef.Invalid;
                }

            }
            else
            {
                // それ以外の場合
                iVideoActiveX.VMREnable = (int)VmrEnableDef.Invalid;
            }

            // Logs the VMREnable value just chosen.
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "SetAvmdProperty() VMREnable=" + iVideoActiveX.VMREnable);

            // AVMD and trace-line overlays are only shown when the parent screen count is within
            // _avmdAreaMode; above it both are forced off.
            if (_parentimageCount <= _avmdAreaMode)
            {
                // AVMD枠表示／非表示設定
                iVideoActiveX.AvmdFrameValid = _avmdFrameValid;

                // 人物特定枠表示／非表示設定
                if (this._traceLineValid == 1)
                {
                    // When enabled, the trace-line value passed is _traceLineTime itself, not a
                    // plain on flag.
                    iVideoActiveX.TraceLineValid = _traceLineTime;
                }
                else
                {
                    iVideoActiveX.TraceLineValid = 0;
                }

                // AVMD枠カテゴリー毎のID設定値
                iVideoActiveX.SetAvmdFrameConfig((int)ConstantAVMD.AVMD_EVENT_AREA_SET, this._avmdFrameConfigIdCategory);
                // The same category ID is used for the area, trace-line and mask frames.
                iVideoActiveX.SetAvmdFrameConfig((int)ConstantAVMD.AVMD_EVENT_TRACE_LINE, this._avmdFrameConfigIdCategory);
                iVideoActiveX.SetAvmdFrameConfig((int)ConstantAVMD.AVMD_EVENT_MASK_ARER, this._avmdFrameConfigIdCategory);
                // The AI frame setting swaps 0 and 1 against the AVMD category, and any other
                // value passes through. For example, category 0 gives AI frames 1, and category 2
                // gives 2.
                int setColor = this._avmdFrameConfigIdCategory;
                if(setColor == 0)
                {
                    setColor = 1;
                } 
                else if(setColor == 1)
                {
                    setColor = 0;
                }
                // Labels for each AI alarm object type, set before their frame settings below.
                iVideoActiveX.SetAiAlarmObjectName((int)ConstantAVMD.AVMD_EVENT_AI_ALARM_HUMAN, "HUMAN");
                iVideoActiveX.SetAiAlarmObjectName((int)ConstantAVMD.AVMD_EVENT_AI_ALARM_VEHICLE, "VEHICLE");
                iVideoActiveX.SetAiAlarmObjectName((int)ConstantAVMD.AVMD_EVENT_AI_ALARM_BICYCLE, "BICYCLE");
                iVideoActiveX.SetAiAlarmObjectName((int)ConstantAVMD.AVMD_EVENT_AI_ALARM_NOT_DEFINED, "OTHERS");
                // Every AI event type, including ghost detection and safety monitoring, gets the
                // same swapped value.
                iVideoActiveX.SetAiFrameConfig((int)ConstantAVMD.AVMD_EVENT_AI_ALARM_HUMAN, setColor);
                iVideoActiveX.SetAiFrameConfig((int)ConstantAVMD.AVMD_EVENT_AI_ALARM_VEHICLE, setColor);
                iVideoActiveX.SetAiFrameConfig((int)ConstantAVMD.AVMD_EVENT_AI_ALARM_BICYCLE, setColor);
                iVideoActiveX.SetAiFrameConfig((int)ConstantAVMD.AVMD_EVENT_AI_ALARM_NOT_DEFINED, setColor);
                iVideoActiveX.SetAiFrameConfig((int)ConstantAVMD.AVMD_EVENT_AI_GHOST_DETECTION, setColor);
                iVideoActiveX.SetAiFrameConfig((int)ConstantAVMD.AVMD_EVENT_AI_SAFETY_MONITORING, setColor);
            }
            else
            {
                // Both overlays are cleared when too many screens are shown.
                iVideoActiveX.AvmdFrameValid = (int)ConstantAVMD.AvmdFrameValidNotValid;
                iVideoActiveX.TraceLineValid = (int)ConstantAVMD.TraceLineValidNotValid;
            }
        }

        /// <summary>
        /// 顔追尾枠表示／非表示設定を更新する
        /// </summary>
        private void ChangeFaceFrameSetting()
        {
            // Logs once for each full pass over all cells.
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "ChangeFaceFrameSetting()");

            IVideoActiveX videoActiveX;

            // Only CTRNAME_VIDEO controls get face-frame settings; EV video controls are skipped.
            foreach (Control ct in this.Controls)
            {
                if (ct.Name.Equals(CTRNAME_PANEL))
                {
                    videoActiveX = null;
                    foreach (Control cwk in ct.Controls)
                    {
                        if (cwk.Name.Equals(CTRNAME_VIDEO))
                        {
                            videoActiveX = (IVideoActiveX)cwk;
                            SetFaceFrameProperty(videoActiveX);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// 顔追尾枠表示プロパティ（FaceFrameValid変数）を設定する
        /// </summary>
        /// <param name="iVideoActiveX">設定対象の映像コントロール</param>
        private void SetFaceFrameProperty(IVideoActiveX iVideoActiveX)
        {
            // The configured _faceFrameValid applies only with one screen, electronic zoom off and
            // CroppingMode -1; any other case forces the face frame off whatever the setting.
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "SetFaceFrameProperty()");
            // 顔追尾枠を表示するのはデジタルズーム無し、パノラマ画像無し、１画面の場合のみ
            if (this._parentimageCount <= 1 && iVideoActiveX.ElectronicZoom == ElectronicZoomValue.Off && CroppingComponent.Instance.CroppingMode == -1)
            {
                // 顔追尾枠表示／非表示設定
                iVideoActiveX.FaceFrameValid = _faceFrameValid;
                // Logs the configured value that was applied.
                APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "SetFaceFrameProperty() FaceFrameValid = " + _faceFrameValid);
            }
            else
            {
                // 顔追尾枠表示／非表示設定
                iVideoActiveX.FaceFrameValid = (int)ConstantFaceFrame.FaceFrameValidNotValid;
                // Logs that the face frame was forced off.
                APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "SetFaceFrameProperty() FaceFrameValid = 0(Fixed)");
            }
        }


        /// <summary>
        /// EVモード設定を更新する
        /// </summary>
        private void ChangeEvModeSetting()
        {
            // Logs once for each full pass over all cells.
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "ChangeEvModeSetting()");

            IVideoActiveX videoActiveX;

            // Only CTRNAME_VIDEO controls are updated here.
            foreach (Control ct in this.Controls)
            {
                if (ct.Name.Equals(CTRNAME_PANEL))
                {
                    videoActiveX = null;
                    foreach (Control cwk in ct.Controls)
                    {
                        if (cwk.Name.Equals(CTRNAME_VIDEO))
                        {
                            videoActiveX = (IVideoActiveX)cwk;
                            SetEvModeProperty(videoActiveX);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// EVモードプロパティ（VMREnable）を設定する
        /// </summary>
        /// <param name="iVideoActiveX">設定対象の映像コントロール</param>
        private void SetEvModeProperty(IVideoActiveX iVideoActiveX)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "SetEvModeProperty()");
            // Uses the same EV test as SetAvmdProperty, but any other case sets Invalid, so
            // calling this after SetAvmdProperty clears a ZoomFocusAdjust value.
            if (this._evModeValid == 1 && this._parentimageCount <= this._evModeScreenNumber && !iVideoActiveX.Sequence)
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "SetAvmdProperty() EVMode Start");
                // メニューモード表示の場合はEVモードを表示させる
                iVideoActiveX.VMREnable = (int)VmrEnableDef.Evmenu;
            }
            else
            {
                iVideoActiveX.VMREnable = (int)VmrEnableDef.Invalid;
            }

            // Logs the VMREnable value just chosen.
            APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "SetEvModeProperty() VMREnable=" + iVideoActiveX.VMREnable);

        }

        /// <summary>
        /// 画面リサイズ前の顔追尾枠表示設定を削除する
        /// </summary>
        /// <returns>処理成功：true、処理失敗：false</returns>
        private bool DeleteFaceFrameForResize()
        {
            // 顔追尾枠表示対象画面IVideoActiveX取得
            IVideoActiveX videoActiveX = GetIVideoActiveXOfSpecifiedArea(this._selectPositon);
            // With no video for the selected cell, false is returned and no shape numbers are
            // removed.
            if (videoActiveX == null)
            {
                APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "DeleteFaceFrameForResize() GetIVideoActiveX ERROR");
                return false;
            }

            // shapewindowObjNumberカウント数-1～0でループ処理する
            for (int loopcnt = this._colShapeNumber.Count - 1; loopcnt >= 0; loopcnt--)
            {
                // DeleteFaceFrameメソッド実行
                if (videoActiveX.DeleteFaceFrame(this._colShapeNumber[loopcnt]) != (int)ConstantCommon.Success)
                {
                    // エラーの場合
                    APLog.Print("ImageAreaUC", APLog.LogLevel.INF, "DeleteFaceFrameForResize() DeleteFaceFrame ERROR");
                    // The loop runs from the last index down, so RemoveAt never shifts an entry
                    // not yet visited. It stops at the first failure: with 3 shapes and a failure
                    // at index 1, index 2 is removed while 0 and 1 stay.
                    return false;
                }
                // A shape number leaves the collection only after its frame was deleted.
                this._colShapeNumber.RemoveAt(loopcnt);
            }

            // 正常場合
            return true;
        }

        /// <summary>
        /// 顔追尾の初期化を行う
        /// </summary>
        /// <remarks>ImageAreaUCの初期化処理で実行する</remarks>
        public void FaceDetectInitialize()
        {
            // XMLから画像解析枠数を取得
            _faceSelectFrameNumber = ConstantManager.Instance.GetAsInt("FaceSelectFrameNumber");
            // Values outside 0 to 7 fall back to 7; for example 9 becomes 7.
            if (_faceSelectFrameNumber < 0 || _faceSelectFrameNumber > 7)
            {
                _faceSelectFrameNumber = 7;
            }

            // XMLから顔追尾表示間隔を取得
            _faceTrackInterval = ConstantManager.Instance.GetAsInt("FaceTrackInterval");
            // Values outside 200 to 1000 fall back to 200; for example 150 becomes 200.
            if (_faceTrackInterval < 200 || _faceTrackInterval > 1000)
            {
                _faceTrackInterval = 200;
            }

            // XMLから顔追尾表示時間を取得
            _faceTrackDuration = ConstantManager.Instance.GetAsInt("FaceTrackDuration");
            // Values outside 1000 to MAX_FACE_TRACK_DURATION fall back to
            // DEFAULT_FACE_TRACK_DURATION.
            if (_faceTrackDuration < 1000 || _faceTrackDuration > MAX_FACE_TRACK_DURATION)
            {
                _faceTrackDuration = DEFAULT_FACE_TRACK_DURATION;
            }

            // XMLから顔追尾しきい値を取得(floatエラーが出るのでdoubleに一旦変換)
            String xmlImageThreshold = ConstantManager.Instance.GetAsString("FaceImageThreshold");
            // The invariant culture makes "1.5" parse the same under any regional format. Text
            // that is not a number throws FormatException, and results outside 0 to 3 become 0.
            _faceImageThreshold = (float)System.Convert.ToDouble(xmlImageThreshold, System.Globalization.CultureInfo.InvariantCulture);
            if (_faceImageThreshold < 0.0 || _faceImageThreshold > 3.0)
            {
                _faceImageThreshold = 0.0F;
            }

            // コレクション初期化
            this._colDetectResult = new System.Collections.ObjectModel.Collection<Lorvolin.Bus.Asx.FW.Common.DetectResultAsm>();
            // Holds the shape numbers that DeleteFaceFrameForResize removes.
            this._colShapeNumber = new System.Collections.ObjectModel.Collection<int>();
            this._colTrackResult = new System.Collections.ObjectModel.Collection<Lorvolin.Bus.Asx.FW.Common.DetectResultAsm>();

            // 顔追尾表示間隔タイマー設定
            _timerFaceTrack = new System.Windows.Forms.Timer();
            // The timer is created and left stopped, with no interval set here.
            _timerFaceTrack.Tick += new EventHandler(tmrFaceTrack_Tick);
            _timerFaceTrack.Stop();

            // ストップウォッチ初期化
            _stopWatch = new System.Diagnostics.Stopwatch();
            // The stopwatch starts at zero and is not running.
            _stopWatch.Reset();

        }

        /// <summary>
        /// 見やすさ向上タイマーの初期化処理を行います。
        /// </summary>
        public void VisibilityEnhancementInitialize()
        {
            // Each call makes a new timer and handler, left stopped with a one-second tick.
            _timerVisibilityEnhancement = new System.Windows.Forms.Timer();
            _timerVisibilityEnhancement.Tick += new EventHandler(_timerVisibilityEnhancement_Tick);
            _timerVisibilityEnhancement.Interval = 1000;
            _timerVisibilityEnhancement.Stop();

            // Empty parameter holders for each enhancement type, so later code can fill them
            // without null checks.
            _enhancementInfo = new EnhancementInfo
            {
                ParamSnow = new EnhancementInfoSnow(),
                ParamDtcc = new EnhancementInfoDtcc(),
                ParamFrmsyn = new EnhancementInfoFrmsyn()
            };
        }

        /// <summary>
        /// 4分割再描画タイマーの初期化処理を行います。
        /// </summary>
        public void Draw4PtzFrameTimerInitialize()
        {
            // Safe to call more than once; only the first call creates the timer.
            if (_draw4PtzFrameTimer == null)
            {
                _draw4PtzFrameTimer = new System.Windows.Forms.Timer();
                _draw4PtzFrameTimer.Tick += new System.EventHandler(_draw4PtzFrameTimer_Tick);
                // Ticks every INFOBAR_RENEWCOUNT milliseconds once started.
                _draw4PtzFrameTimer.Interval = INFOBAR_RENEWCOUNT;
                _draw4PtzFrameTimer.Stop();
            }
        }

        /// <summary>
        /// 拡大領域表示を開始する
        /// </summary>
        /// <param name="areaNo">表示領域番号</param>
        private void MarkerOnStart(int areaNo)
        {
            // Stops any pending marker-off timer so it cannot act on the marker that is about to
            // be enlarged.
            tmrMarkerOff.Stop();

            // Enlarging applies only while the image count is within _markerModeArea; otherwise
            // nothing changes.
            if (this._imageCount <= this._markerModeArea)
            {
                //自動追尾設定中
                //デジタルズームなし
                IVideoActiveX videoActiveX = GetIVideoActiveXOfSpecifiedArea(areaNo);
                // Needs a video in that area with auto-track set to Counter and electronic zoom
                // off.
                if (videoActiveX != null &&
                    videoActiveX.AutoTrackSetting == (int)Lorvolin.Bus.Asx.Logic.Equipments.NetworkCam.AutoTrackSettingValue.Counter &&
                    videoActiveX.ElectronicZoom == ElectronicZoomValue.Off)
                {
                    //マーカーサイズ
                    switch (this._imageCount)
                    {
                        // Marker size follows the screen count; for example 4 screens use
                        // _markerSize4.
                        case 1:
                            videoActiveX.MarkerSize = this._markerSize1;
                            break;
                        case 4:
                            videoActiveX.MarkerSize = this._markerSize4;
                            break;
                        case 6:
                            videoActiveX.MarkerSize = this._markerSize6;
                            break;
                        case 9:
                            videoActiveX.MarkerSize = this._markerSize9;
                            break;
                        case 16:
                            videoActiveX.MarkerSize = this._markerSize16;
                            break;
                        // Any count other than 1, 4, 6, 9 or 16 throws.
                        default:
                            throw new Exception("MarkerOnStart 画数エラー発生");
                    }
                    //マーカー表示を拡大
                    videoActiveX.MarkerMode = (int)ConstantPersonTrack.TapExpansionDisplay;
                    //マーカーを非表示にする領域を保持
                    this._markerOffAreaNo = areaNo;
                }
            }
        }

        /// <summary>
        /// 拡大領域表示を終了する
        /// </summary>
        private void MarkerOnEnd()
        {
            // Stops the timer first so it restarts from zero below.
            tmrMarkerOff.Stop();

            //IVideoActiveXクラス取得
            IVideoActiveX videoActiveX = GetIVideoActiveXOfSpecifiedArea(this._markerOffAreaNo);
            // The timer starts only if the stored area's marker is still enlarged; otherwise the
            // call does nothing more.
            if (videoActiveX != null && videoActiveX.MarkerMode == (int)ConstantPersonTrack.TapExpansionDisplay)
            {
                //マーカー表示が拡大中だったら
                tmrMarkerOff.Start();
            }
        }

        /// <summary>
        /// 指定したXMLキーにint値が設定されているか判定する
        /// </summary>
        /// <param name="xmlKeyName">XMLキー名</param>
        /// <returns>true：設定されている場合、false：設定されていない場合</returns>
        private bool CheckXMLIntDataExist(string xmlKeyName)
        {
            // constant.xmlに設定がない場合はfalseで返す
            bool ret = ConstantManager.Instance.CheckKey(xmlKeyName);
            // Both presence of the key and a successful int parse are required. For example "12"
            // gives true, while "abc", an empty value or a missing key gives false.
            if (ret)
            {
                string setValueStr = ConstantManager.Instance.GetAsString(xmlKeyName);
                int setValue = 0;
                if (int.TryParse(setValueStr, out setValue))
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }

    }
}
