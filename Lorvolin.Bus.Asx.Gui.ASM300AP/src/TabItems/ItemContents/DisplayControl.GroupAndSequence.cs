/*
 * Maps split-screen codes to area modes and starts group live view, group playback, alarm playback
 * and camera sequences, all driven by WCF notifications sent through LiveIP_Assist.WcfCtl. The
 * methods read and update shared display state in _G: _areaMode, _selectArea, _areaInfo, PlayState
 * and _lastGroupID. Group live and group play do their work inside a delegate handed to SetAction
 * rather than running it directly. StartGroupPlay and StartSequence put the CU950 event manager
 * into DisposeDataMode while they run and clear it in a finally block. StartSequence also returns
 * operation rights through EndExclusionCtlNty when it finishes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Timer;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using System.Windows;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// 表示制御クラス
    /// </summary>
    public partial class DisplayControl : WcfCall
    {
        /// <summary>
        /// エリア状態変更
        /// </summary>
        /// <param name="screenCnt">分割数</param>
        /// <returns>分割数に対応した表示種別</returns>
        /// <remarks>
        /// 以下の表示しか想定しない
        /// </remarks>
        public AreaModeType ScreenCntToAreaMode(int screenCnt)
        {
            // AREA_MODE_1 is the fallback, so any code that is not listed (for example 0, 3, 602
            // or a negative value) returns single-area mode and no error is raised.
            AreaModeType areaMode = AreaModeType.AREA_MODE_1;

            // Codes must match exactly and are not range-checked. For example, 404 gives
            // AREA_MODE_4_LB, 9 gives AREA_MODE_3_STANDARD and 16 gives AREA_MODE_2_TYPE_SS, so
            // the mode name does not follow the code's digits.
            switch (screenCnt)
            {
                case 1:
                    areaMode = AreaModeType.AREA_MODE_1;
                    break;
                case 201:
                    areaMode = AreaModeType.AREA_MODE_2L;
                    break;
                case 202:
                    areaMode = AreaModeType.AREA_MODE_2R;
                    break;
                case 4:
                    areaMode = AreaModeType.AREA_MODE_4_STANDARD;
                    break;
                case 401:
                    areaMode = AreaModeType.AREA_MODE_4_RT;
                    break;
                case 402:
                    areaMode = AreaModeType.AREA_MODE_4_LT;
                    break;
                case 403:
                    areaMode = AreaModeType.AREA_MODE_4_RB;
                    break;
                case 404:
                    areaMode = AreaModeType.AREA_MODE_4_LB;
                    break;
                case 405:
                    areaMode = AreaModeType.AREA_MODE_4_RHT;
                    break;
                case 406:
                    areaMode = AreaModeType.AREA_MODE_4_LHT;
                    break;
                case 5:
                    areaMode = AreaModeType.AREA_MODE_5_STANDARD;
                    break;
                case 6:
                    areaMode = AreaModeType.AREA_MODE_6_STANDARD;
                    break;
                // Two codes share one mode here: both 601 and 603 give AREA_MODE_6_RIGHT.
                case 601:
                case 603:
                    areaMode = AreaModeType.AREA_MODE_6_RIGHT;
                    break;
                case 9:
                    areaMode = AreaModeType.AREA_MODE_3_STANDARD;
                    break;
                case 999:
                    areaMode = AreaModeType.AREA_MODE_3_TYPE_B;
                    break;
                case 16:
                    areaMode = AreaModeType.AREA_MODE_2_TYPE_SS;
                    break;
                case 25:
                    areaMode = AreaModeType.AREA_MODE_3_TYPE_SS;
                    break;
                case 36:
                    areaMode = AreaModeType.AREA_MODE_4_TYPE_SS;
                    break;
                case 49:
                    areaMode = AreaModeType.AREA_MODE_4_TYPE_E_SS;
                    break;
                case 64:
                    areaMode = AreaModeType.AREA_MODE_5_TYPE_SS;
                    break;
                case 301:
                    areaMode = AreaModeType.AREA_MODE_DUAL_TOP;
                    break;
                case 302:
                    areaMode = AreaModeType.AREA_MODE_DUAL_BOTTOM;
                    break;
                case 303:
                    areaMode = AreaModeType.AREA_MODE_PIP;
                    break;
                case 7:
                    areaMode = AreaModeType.AREA_MODE_7;
                    break;
                case 701:
                    areaMode = AreaModeType.AREA_MODE_7_CENTER_RIGHT;
                    break;
                case 10:
                    areaMode = AreaModeType.AREA_MODE_10;
                    break;
                case 13:
                    areaMode = AreaModeType.AREA_MODE_13;
                    break;
            }

            return areaMode;
        }

        /// <summary>
        /// グループライブ開始
        /// </summary>
        /// <param name="groupInfo">カメラグループの整理番号</param>
        /// <param name="speedUp">高速スピードアップフラグ</param>
        /// <param name="callControl">クリの起動コントロール</param>
        /// <param name="message">メッセージ</param>
        /// <param name="sequenceTimerFlag">シーケンスが動作しているか</param>
        /// <param name="mode">モード</param>
        public void StartGroupLive(CameraGroupModel groupInfo, bool speedUp, ConstantManager.CallControls callControl, string message = "", bool sequenceTimerFlag = false, int mode = 0)
        {
            // Any exception from measuring the display area or registering the delegate is logged
            // with its message and then swallowed, so the caller cannot tell whether the group was
            // shown.
            try
            {
                int x;
                int y;
                //エリアのサイズを
                LiveIpProcessAssistant.GetProcessDisplayArea(Window.GetWindow(_owner), _owner.ImageAreaGrid, out x, out y);

                bool cameraExists = false;
                //delegateMethodにdelegate型である
                Action destMethod = delegate ()
                {
                    // グループのカメラで全エリアを作り直し、asm300liveIPへ通知する
                    lvwGroup_MouseClick(groupInfo, speedUp, callControl, message, sequenceTimerFlag, mode);
                };
                
                // The delegate captures all of the parameters, and lvwGroup_MouseClick runs only
                // through SetAction. If LiveIP_Assist or WcfCtl is null, nothing is registered and
                // the group is silently not shown.
                this.LiveIP_Assist?.WcfCtl?.SetAction(destMethod);

            }


            catch (Exception e)
            {
                APLog.Print("DisplayControl", APLog.LogLevel.Exception, e.Message);
            }

        }

        /// <summary>
        /// グループ再生
        /// </summary>
        /// <param name="groupInfo">再生グループ</param>
        /// <param name="dt">再生時刻</param>
        public void StartGroupPlay(CameraGroupModel groupInfo, DateTime dt)
        {
            // The playback time is copied into a local that the delegate captures, so the delegate
            // works with the value passed in at call time.
            DateTime selectedDate = dt;
            bool sdPlayCheckBox = false; // SDカードから再生するかどうかのbool値
            // None of the playback steps run when StartGroupPlay is called. They are packed into
            // this Action and passed to SetAction at the end, the same way StartGroupLive works.
            Action action = (Action)(() =>
            {
                APLog.Print("DisplayControl", APLog.LogLevel.Function, "EasyPlayButton_Click()");
                try
                {
                    //CU950 : CU用操作

                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                    {
                        //CU950 : 退避モードにする
                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = true;
                    }

                    // The control timer and area report entries are stopped before any
                    // notification about the new playback is sent to the live process.
                    StopControlTimer();

                    StopImageAreaReportEntry();

                    // Audio extraction is switched off and cropping is reset, both keyed by the
                    // group's GroupSeq sent as a string. The cropping call also sends the current
                    // area mode and selected area.
                    this.LiveIP_Assist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.AUDIO_NONE, groupInfo.GroupSeq.ToString());
                    this.LiveIP_Assist?.WcfCtl?.CroppingNty(SvCroppingNtyData.CroppingAreaType.AREA_TYPE_IS_ONLY, groupInfo.GroupSeq.ToString(), (int)this._G._areaMode, this._G._selectArea);

                    //最後に操作したグループを保存
                    _G._lastGroupID = groupInfo.GroupSeq;

                    //簡単再生のとき、双方向音声設定がある場合OFFに遷移する
                    if (_G.cameraControlPanelPage == 2 || _G.cameraControlPanelPage == 3)
                    {
                        // The mic handler is called with null sender and args, so it must not
                        // depend on them. This call is made only when control panel page 2 or 3 is
                        // showing.
                        _owner.commonControl.picMicReturn_MouseClick(null, null);
                    }

                    //再生画像がエリア数65以上に対応する分割数の場合は64分割に表示形式を変更する
                    if (_G._areaMode == AreaModeType.AREA_MODE_3_TYPE_SS || _G._areaMode == AreaModeType.AREA_MODE_4_TYPE_SS || _G._areaMode == AreaModeType.AREA_MODE_4_TYPE_E_SS || _G._areaMode == AreaModeType.AREA_MODE_5_TYPE_SS)
                    {
                        // This block runs only when the mode is one of the four larger SS modes
                        // (codes 25, 36, 49 and 64 in ScreenCntToAreaMode). Those modes are
                        // reduced to AREA_MODE_2_TYPE_SS (code 16), with image notifications
                        // turned off during the change.
                        this.LiveIP_Assist?.WcfCtl?.AreaImageNty(false);

                        // The new mode is stored first so that the size adjustment,
                        // selectAreaNoCheck (which may adjust _selectArea by ref) and
                        // ChangeRaiseNumberOfArea all act on the reduced mode.
                        this._G._areaMode = AreaModeType.AREA_MODE_2_TYPE_SS;
                        _owner.AdjustLiveIpSize();
                        this.selectAreaNoCheck(_G._areaMode, ref _G._selectArea);
                        this.ChangeRaiseNumberOfArea(this._G._areaMode, this._G._selectArea, ConstantManager.CallControls.FreeWillClick, -1);
                        List<ImageAreaInfoData> areaInfoData = new List<ImageAreaInfoData>();
                        // Only the first 64 _areaInfo entries are copied, so _areaInfo must hold
                        // at least 64 items or indexing throws. Each copy carries the area
                        // geometry, camera identity, fetch target, type and alarm message.
                        for (int i = 0; i < 64; i++)
                        {
                            ImageAreaInfoData temp = new ImageAreaInfoData();
                            temp.width = this._G._areaInfo[i].width;
                            temp.height = this._G._areaInfo[i].height;
                            temp.locationX = this._G._areaInfo[i].locationX;
                            temp.locationY = this._G._areaInfo[i].locationY;
                            temp.equipmentID = this._G._areaInfo[i].imageInfo.equipmentID;
                            temp.cameraID = this._G._areaInfo[i].imageInfo.cameraID;
                            temp.cameraCH = this._G._areaInfo[i].imageInfo.cameraCH;
                            temp.getTarget = this._G._areaInfo[i].imageInfo.getTarget;
                            temp.type = this._G._areaInfo[i].imageInfo.type;
                            temp.alarmMessage = this._G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage;
                            areaInfoData.Add(temp);
                        }

                        //ミューテックス要求
                        AsmMutex.WaitMutex(AsmMutex.MutexMessage, -1);
                        // The mutex is held across both StopAllAreaNty and ImageInfoNty so the
                        // stop and the new layout are sent as one step. The finally block releases
                        // the mutex even if a send throws.
                        try
                        {
                            SvImageInfoNtyData imageInfoNtyData = new SvImageInfoNtyData();
                            imageInfoNtyData.areaMode = (int)this._G._areaMode;
                            imageInfoNtyData.selectArea = this._G._selectArea;
                            imageInfoNtyData.area = areaInfoData;

                            this.LiveIP_Assist?.WcfCtl?.StopAllAreaNty();
                            this.LiveIP_Assist?.WcfCtl?.ImageInfoNty(imageInfoNtyData);
                        }
                        finally
                        {
                            //ミューテックス解除
                            AsmMutex.ReleaseMutex(AsmMutex.MutexMessage);
                        }

                        // The area click handling runs only after the reduced layout has been
                        // sent.
                        imageArea_AreaClick();
                    }
                    //SD-PLAY指定で、SDカードがないカメラの接続時に警告表示
                    if (sdPlayCheckBox)
                    {
                        if (_G._areaInfo[_G._selectArea].imageInfo.equipmentID != 0)
                        {
                            if (_G._areaInfo[_G._selectArea].imageInfo.iconType == "HD300" ||
                                _G._areaInfo[_G._selectArea].imageInfo.iconType == "HD600" ||
                                _G._areaInfo[_G._selectArea].imageInfo.iconType == "NV200" ||
                                _G._areaInfo[_G._selectArea].imageInfo.iconType == "ASR500" ||
                                _G._areaInfo[_G._selectArea].imageInfo.iconType == "VI")
                            {
                                MessageBox.Show(MainAPResource.MF_MSG_SIMPLE_PLAY_SD_ERR, MainAPResource.MF_MSG_DOWNLOAD_START_ERR_TITLE, MessageBoxButton.OK, MessageBoxImage.Warning);
                                return;
                            }
                        }
                    }


                    //再生時刻取得
                    AsDateTime start = new AsDateTime(selectedDate);
                    // The go-to time and its display flag are stored in _G before the play command
                    // is sent.
                    this._G._goToDateTime = selectedDate;
                    this._G._displayGoToDateFlg = true;

                    //再生コマンド送信
                    SvSearchPlayNtyData cmdData = new SvSearchPlayNtyData();
                    // The command carries the local-time form of the selected time, built through
                    // AsDateTime.
                    cmdData.searchTime = start.LocalTime;
                    // The SD branch sets the display, the command and PlayState to SD search.
                    // Otherwise all three are set to normal, non-SD playback.
                    if (sdPlayCheckBox)
                    {
                        _owner.commonControl.SetDisplaySdPlayMode(SdSearchStatus.SD_SEARCH);
                        cmdData.sdSearchStatus = (int)SdSearchStatus.SD_SEARCH;
                        _G.PlayState = PlayStateType.PLAY_SD;
                    }
                    else
                    {
                        _owner.commonControl.SetDisplaySdPlayMode(SdSearchStatus.NON_SD_SEARCH);
                        cmdData.sdSearchStatus = (int)SdSearchStatus.NON_SD_SEARCH;
                        _G.PlayState = PlayStateType.PLAY;
                    }
                    // The GO_TO play command is sent first, and then image notifications are
                    // re-enabled. This also turns them back on after the SS reduction above had
                    // switched them off.
                    this.LiveIP_Assist?.WcfCtl?.SearchPlayNty(SvSearchPlayNtyData.SearchPlayType.GO_TO, cmdData, false);
                    this.LiveIP_Assist?.WcfCtl?.AreaImageNty(true);
                    //システムログ出力
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_SIMPLE-PLAY_CLICK_SEARCH_TIME", true, true, true, _G, false);

                    // _forceSyncMove is set only after the play command and the operation log have
                    // been handled.
                    this._G._forceSyncMove = true;

                }
                catch
                {
                    throw;
                }
                finally
                {
                    // This finally block clears DisposeDataMode even when an exception propagates,
                    // so the CU950 manager does not stay in that mode.
                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                    {
                        //CU950 : 退避モード解除
                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                    }
                }
            });
            this.LiveIP_Assist?.WcfCtl?.SetAction(action);
        }

        /// <summary>
        /// Plays back the camera from an alarm list item, starting five seconds before the alarm,
        /// in single-area mode. Items with IconVisible false are ignored and nothing else happens.
        /// </summary>
        public void SetAlarmPlayImageInfo(ErrorListViewItemViewModel alarmListItem)
        {
            APLog.Print("DisplayControl", APLog.LogLevel.Function, "SetAlarmPlayImageInfo()");
            ImageInfo imageInfo = new ImageInfo();
            if (alarmListItem.IconVisible)
            {
                StopImageAreaReportEntry();

                // By default, the equipment comes from the list item and the channel is looked up
                // from the camera ID. For FM server equipment, the equipment ID is also looked up
                // from the camera ID.
                int equipmentID = alarmListItem.EquipmentID;
                int cameraCH = GetCameraCh(alarmListItem.CameraID);
                if (FMServerDataManager.Instance.CheckFMServerID(alarmListItem.EquipmentID))
                {
                    equipmentID = GetEquipmentID(alarmListItem.CameraID);
                    cameraCH = GetCameraCh(alarmListItem.CameraID);
                }

                //プライバシーガード判定
                var cameraInfo = GetCameraInfo(alarmListItem.CameraID);

                // Without the aiPrivacyGuard permission, a camera with AIPrivacyGuard 1 is swapped
                // for a camera on the same equipment with the same IP, AIPrivacyGuard 2 and an
                // AIPrivacyGuardCh equal to this camera's channel. The list is searched only when
                // GetCameraList returns 0. The first match wins, and it overwrites the list item's
                // CameraID.
                if (PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard") == false)
                {
                    //権限なし
                    if (cameraInfo.AIPrivacyGuard == 1)
                    {
                        Collection<CameraModel> camerasList = new Collection<CameraModel>();

                        if (ASDBRemoteObjectWrapper.GetCameraList(cameraInfo.EquipmentId, ref camerasList) == 0)
                        {
                            foreach (CameraModel camera in camerasList)
                            {
                                if (camera.IPAddress == cameraInfo.IPAddress
                                    && camera.AIPrivacyGuard == 2
                                    && camera.AIPrivacyGuardCh == cameraInfo.ChannelId)
                                {
                                    cameraCH = camera.ChannelId;
                                    alarmListItem.CameraID = camera.CameraId;

                                    break;
                                }
                            }
                        }
                    }
                }

                // These fields use the possibly swapped CameraID and looked-up channel. The icon
                // type, however, is read using the item's original EquipmentID.
                imageInfo.equipmentID = equipmentID;
                imageInfo.equipmentName = GetEquipmentName(equipmentID);
                imageInfo.equipmentType = GetEquipmentType(equipmentID);
                imageInfo.cameraID = alarmListItem.CameraID;
                imageInfo.cameraCH = cameraCH;
                imageInfo.cameraName = GetCameraName(alarmListItem.CameraID);
                imageInfo.type = "NW";
                imageInfo.iconType = EquipmentManager.Instance.GetInfo(alarmListItem.EquipmentID, "IconType");
                imageInfo.additionImageInfo.alarmMessage = "";
                imageInfo.getTarget = 0;
                imageInfo.streamType = 0;
                imageInfo.isLive = false;

                // The start time is the alarm's GMT time minus 5 seconds, keeping the alarm's time
                // zone and summer-time flag. For example, an alarm at 10:00:05 starts playback at
                // 10:00:00.
                AsDateTime start = new AsDateTime(alarmListItem.AsDateTime.Gmt.AddSeconds(-5.0), alarmListItem.AsDateTime.TimeZone, alarmListItem.AsDateTime.Summertime);

                // Image notifications stay off while the one-stroke play and the switch to
                // single-area mode happen, and are turned back on afterwards.
                this.LiveIP_Assist?.WcfCtl?.AreaImageNty(false);
                _owner.commonControl.OneStrokePlay(imageInfo, start);

                CommonControlEvent.OperationLogWriterLap("OPE_LOG_NOTICE_PLAY_ALARM_LOG", alarmListItem.EquipmentID, alarmListItem.CameraID, _G._flgFullScreenForm, false, false);
                this.imageArea_AreaModeChange(AreaModeType.AREA_MODE_1);

                this.LiveIP_Assist?.WcfCtl?.AreaImageNty(true);
            }
        }

        /// <summary>
        /// FullScreenForm非表示処理
        /// </summary>
        public void FullScreenFormHide()
        {
            // When the enhancement option is licensed, enhancement is re-enabled for the current
            // area mode and selected area.
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.BaseLicence_EnhancementStabilizeDefogging))
            {
                _owner.commonControl.ChangeEnhancementEnable(true, _G._areaMode, _G._selectArea);
            }

            // The sequence-related steps run only when a sequence timer exists and is currently
            // enabled.
            if (SequenceTimer != null)
            {
                if (SequenceTimer.IsEnabled)
                {
                    //シーケンス停止
                    this.LiveIP_Assist?.WcfCtl?.SequenceStateNty(false);

                    //シーケンス用の視認性処理
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.BaseLicence_EnhancementStabilizeDefogging))
                    {
                        _owner.visibilityEnhancementControl.SendPrevVisibilityEnhancementSetting();

                        // Image sending for enhancement restarts only in single-area mode.
                        if (_G._areaMode == AreaModeType.AREA_MODE_1)
                        {
                            _owner.visibilityEnhancementControl.StartSendImage();
                        }
                    }
               }
            }

            // The current mode is saved as _prevAreaMode each time this method runs, whether or
            // not a sequence was active.
            _prevAreaMode = _G._areaMode;
        }

        /// <summary>
        /// シーケンス再生処理を実施します。
        /// </summary>
        /// <param name="seqInfo"></param>
        /// <param name="seqInterval"></param>
        public void StartSequence(SequenceListModel seqInfo, int seqInterval, ConstantManager.CallControls callControl = ConstantManager.CallControls.None, bool exFlg = false, bool cu = false)
        {
            // A null seqInfo does nothing at all, so EndExclusionCtlNty is not sent in that case.
            APLog.Print("DisplayControl", APLog.LogLevel.Function, "StartSequence()");

            if (seqInfo != null)
            {
                try
                {
                    // The full-screen flag is forced on. On tab 0 an operation log is written: the
                    // external-command key when exFlg is set, otherwise the click key, with
                    // "__FOR_CU__" appended when cu is true.
                    if (!_G._flgFullScreenForm)
                        _G._flgFullScreenForm = true;

                    // シーケンス開始ボタンクリック時
                    if (_owner.TabId == 0)
                    {
                        //シーケンス開始トリガを入れる
                        if (exFlg)
                            CommonControlEvent.OperationLogWriterLap("OPE_LOG_EXTERNAL_COMMAND_SEQ_START", false, false, false, _G, true);
                        else
                            CommonControlEvent.OperationLogWriterLap("OPE_LOG_SEQ_CLICK_START" + (cu ? "__FOR_CU__" : ""), false, false, false, _G, false);
                    }

                    // The display is set to non-SD mode before the CU950 manager is put into
                    // DisposeDataMode and the controls are stopped.
                    _owner.commonControl.SetDisplaySdPlayMode(SdSearchStatus.NON_SD_SEARCH);

                    //CU950 : CU用操作

                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                    {
                        //CU950 : 退避モードにする
                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = true;
                    }

                    // The control timer, fisheye movement and area report entries are all stopped
                    // before the sequence is set up.
                    StopControlTimer();

                    this.LiveIP_Assist?.WcfCtl?.FisheyeCtlNty(SvFisheyeCtlNtyData.FisheyeCtlDataType.MOVE_TYPE_STOP, 0, 0);

                    StopImageAreaReportEntry();

                    // Audio extraction and cropping are reset using group ID "0", and _lastGroupID
                    // is cleared to 0 after them.
                    this.LiveIP_Assist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.AUDIO_NONE, "0");
                    this.LiveIP_Assist?.WcfCtl?.CroppingNty(SvCroppingNtyData.CroppingAreaType.AREA_TYPE_IS_ONLY, "0", (int)this._G._areaMode, this._G._selectArea);

                    //シーケンス中はコメント登録は使われないはずなので、グループIDを初期化しておく。
                    this._G._lastGroupID = 0;

                    //簡単再生のとき、双方向音声設定がある場合OFFに遷移する
                    if (_G.cameraControlPanelPage == 2 || _G.cameraControlPanelPage == 3)
                    {
                        _owner.commonControl.picMicReturn_MouseClick(null, null);
                    }
                    //音声シーケンシャル切り替え
                    this.LiveIP_Assist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.AUDIO_SEQUENCE);

                    // SD playback in the selected area is ended only when that area's
                    // equipmentType is 1 and PlayState is PLAY_SD. This sends an edge-recording
                    // control with ctrlType and directStep 0 and sets PlayState to LIVE, so
                    // StopPlay below is skipped for this case.
                    if (_G._areaInfo[_G._selectArea].imageInfo.equipmentType == 1 && _G.PlayState == PlayStateType.PLAY_SD)
                    {
                        //SDカード再生用の通知
                        SvEdgeRecordingCtlNtyData sdprData = new SvEdgeRecordingCtlNtyData();
                        sdprData.areaNo = _G._selectArea;
                        sdprData.ctrlType = 0;
                        sdprData.directStep = 0;
                        this.LiveIP_Assist?.WcfCtl?.EdgeRecordingCtlNty(sdprData);
                        _G.PlayState = PlayStateType.LIVE;
                        _owner.commonControl.SetDisplaySdPlayMode(SdSearchStatus.NON_SD_SEARCH);
                    }
                    if (_G.PlayState != PlayStateType.LIVE)
                        StopPlay();

                    // All areas are stopped before the timer starts. On tab 0 the context menu is
                    // also switched to its sequence-ready state.
                    this.LiveIP_Assist?.WcfCtl?.StopAllAreaNty();
                    if (_owner.TabId == 0) this.LiveIP_Assist?.WcfCtl?.SetContextMenuNty(SvSetContextMenuNtyData.ContextMenuType.ContextMenuSeqReady);


                    // The first call creates the timer with seqInterval. Later calls reuse it:
                    // they stop it, set a 1 ms interval so the first step comes almost at once,
                    // replace the groups, store seqInterval in LocalInterval, rewind GroupIndex to
                    // 0 and mark it as a first start.
                    if (_sequenceTimer == null)
                    {
                        _sequenceTimer = new SequenceTimer(seqInterval, _owner, seqInfo.SeqCameraGroupData);
                    }
                    else
                    {
                        _sequenceTimer.Stop();
                        _sequenceTimer.Interval = new TimeSpan(0, 0, 0, 0, 1);
                        _sequenceTimer.SeqCameraGroupData = seqInfo.SeqCameraGroupData;
                        _sequenceTimer.LocalInterval = seqInterval;
                        _sequenceTimer.GroupIndex = 0;
                        _sequenceTimer.FirstSequenceStart = true;
                    }

                    // Audio is stopped only when the SequenceAudioStop setting reads exactly 1.
                    if (1 == ConstantManager.Instance.GetAsInt("SequenceAudioStop"))
                    {
                        this.LiveIP_Assist?.WcfCtl?.AudioStopNty(SvAudioStopNtyData.AudioStatus.AUDIO_STOP);
                    }

                    // The timer is started before SequenceStateNty(true) and before the selected
                    // area is reset to 0.
                    _sequenceTimer.Start();
                    this.LiveIP_Assist?.WcfCtl?.SequenceStateNty(true);

                    this._G._selectArea = 0;
                    this.LiveIP_Assist?.WcfCtl?.FisheyeCtlNty(SvFisheyeCtlNtyData.FisheyeCtlDataType.MOVE_TYPE_STRETCH_ASPECT, 0, 0);

                    // When the enhancement option is licensed, the previous enhancement setting is
                    // sent back, image sending is stopped and enhancement is disabled for the
                    // duration of the sequence.
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.BaseLicence_EnhancementStabilizeDefogging))
                    {
                        //視認性処理を停止。終了後、元の設定に戻す
                        _owner.visibilityEnhancementControl.SendPrevVisibilityEnhancementSetting();
                        _owner.visibilityEnhancementControl.StopSendImage();
                        _owner.commonControl.ChangeEnhancementEnable(false, _G._areaMode, _G._selectArea);
                    }

                    // Outside the AI_PRIVACY_GUARD lineup, each group with at least one
                    // unavailable AI camera writes a system log and raises a network error event.
                    // For example, two such groups produce two events.
                    if (ConstantManager.Lineup != ConstantManager.LineupValue.AI_PRIVACY_GUARD)
                    {
                        //AIプライバシーガード対象カメラがシーケンス登録されている場合
                        foreach (CameraGroupModel groupInfo in seqInfo.SeqCameraGroupData)
                        {
                            if (groupInfo.CameraGroupData.Any(cg => cg.UnavailableAICamera))
                            {
                                ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_PRIVACY_GUARD_OFF", 0, 0, 0);

                                NetworkErrorEventArgs networkErrorEventArgs = new NetworkErrorEventArgs(
                                                                        0,
                                                                        0,
                                                                        "NW_LOG_PRIVACY_GUARD_OFF",
                                                                        NetworkErrorStatus.AI_PRIVACY_GUARD_OFF,
                                                                        AsDateTime.FromNow(),
                                                                        false);

                                App.MasterWindow.AlarmEventControl.NetworkErrorEventHandler(networkErrorEventArgs);
                            }
                        }
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // The finally block clears DisposeDataMode and always returns operation rights
                    // with the given callControl, even when an exception is rethrown.
                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                    {
                        //CU950 : 退避モード解除
                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                    }

                    //操作権限返却
                    this.LiveIP_Assist?.WcfCtl?.EndExclusionCtlNty(callControl);
                }
            }
        }
    }
}
