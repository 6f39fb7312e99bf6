/*
 * Handles one screen area of the image control: rebuilding an area, ASR500 pan-tilt standby
 * requests, SD (edge) playback commands, audio setting replies to the main application, decoder
 * rate limits and SD stream error fan-out. It relies on shared state kept elsewhere in the class,
 * mainly the _area array indexed by screen position and the selected position. It also uses the
 * play state, the _sequence flag, the process number and the shared memory name, mutex and image
 * count that every SD playback call passes along. Commands are obtained from CommandManager,
 * EquipmentManager or PermissionController and used only when their status is Success. Results for
 * the main application go through the MainAPRemoteObject client, and SD errors go to every WCF
 * client in ServerImpl.Clients on a background thread.
 */
using Lorvolin.Bus.Asx.Gui.MainAPRemote;
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Commands;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using DateTime = System.DateTime;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    public partial class ImageAreaUC : UserControl
    {
        /// <summary>
        /// ストリーム状態取得
        /// </summary>
        private void AreaRemake(int index, string controlType)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "AreaRemake() index = " + index + "controlType = " + controlType);
            // The replacement info is copied from the area before DeleteImageArea runs, so the
            // equipment and camera identity come from the area as it stood. The steps then go
            // copy, delete, hand the copy to SetCameraInfo, and CreateArea last.
            var imageInfo = this.SetImageInfoType(index, controlType);
            // The existing area is deleted with status A_0210 and false as the last argument
            // before SetCameraInfo stores the copied info for the same index.
            DeleteImageArea(index, NetworkErrorStatus.A_0210, false);
            SetCameraInfo(imageInfo, index);
            var retint = CreateArea(index, 0);
            // Only a non-zero result from CreateArea is reported to the main application. A zero
            // result sends nothing.
            if (0 != retint)
            {
                // The reply type is StreamStateRtn, and the area index is the only element of the
                // int array. For example, index 2 sends new int[] { 2 }.
                var retinfo = new ReturnInfo(
                    (int)ReturnType.StreamStateRtn,
                    0,
                    0,
                    null,
                    new int[] { index });
                //メインアプリにメッセージ返答を送る
                if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
                {
                    // The reply is sent only when a MainAPRemoteObject client is registered.
                    // Otherwise it is dropped without logging. The audio methods below use the
                    // same pattern.
                    MainAPRemoteObjectWrapper.NotifyMessageReturn(
                        (MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), retinfo);
                }
            }
        }

        /// <summary>
        /// イメージ情報を更新する
        /// </summary>
        private ImageInfo SetImageInfoType(int index, string controlType)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetImageInfoType() index = " + index + "controlType = " + controlType);
            // Equipment, camera, channel, target and stream type are carried over from the area.
            // The alarm message is reset to empty, isLive is forced to false, and type takes the
            // caller's controlType.
            ImageInfo imageInfo = new ImageInfo();
            imageInfo.equipmentID = _area[index].imageInfo.equipmentID;
            imageInfo.equipmentName = _area[index].imageInfo.equipmentName;
            imageInfo.equipmentType = _area[index].imageInfo.equipmentType;
            imageInfo.cameraID = _area[index].imageInfo.cameraID;
            imageInfo.cameraCH = _area[index].imageInfo.cameraCH;
            imageInfo.cameraName = _area[index].imageInfo.cameraName;
            imageInfo.additionImageInfo.alarmMessage = string.Empty;
            imageInfo.getTarget = _area[index].imageInfo.getTarget;
            // IconType is fetched again from EquipmentManager for the area's equipment ID rather
            // than copied from the existing info.
            imageInfo.iconType = EquipmentManager.Instance.GetInfo(_area[index].imageInfo.equipmentID,
                "IconType");
            imageInfo.type = controlType;
            imageInfo.streamType = _area[index].imageInfo.streamType;
            imageInfo.isLive = false;
            return imageInfo;
        }

        /// <summary>
        /// Asr500:パンチルトスタンバイOFF
        /// </summary>
        public void Asr500PanTiltStandbyOff()
        {
            // A negative selection position skips the request. Otherwise act 0 asks
            // Asr500PanTiltStandby to end standby for the selected area.
            if (_selectPositon >= 0)
            {
                Asr500PanTiltStandby(_selectPositon, 0);
            }
        }

        /// <summary>
        /// Asr500:パンチルトスタンバイON/OFF
        /// </summary>
        /// <param name="pos">アクティベーション要求対象の画面位置</param>
        /// <param name="act">Activate(1)/Deactivate(0)</param>
        private void Asr500PanTiltStandby(int pos, int act)
        {
            // The method returns without a request when equipment ID is 0, when the icon type is
            // neither ASR500 nor VI, or when camera ID is 0.
            if (_area[pos].imageInfo.equipmentID == 0)
                return;
            var iconType = EquipmentManager.Instance.GetInfo(_area[pos].imageInfo.equipmentID, "IconType");
            if (iconType == "ASR500" || iconType == "VI")
            {
                if (_area[pos].imageInfo.cameraID != 0)
                {
                    //指定位置のステータスを取得
                    bool flag = false;
                    bool ServerOpen = false;
                    // Finds panels named CTRNAME_PANEL whose Tag equals pos, then searches their
                    // children for an IVideoActiveX whose equipment and camera IDs both match the
                    // area. flag stops the outer loop once the first match is handled.
                    foreach (Control ctr in this.Controls)
                    {
                        if (ctr.Name.Equals(CTRNAME_PANEL) && ctr.Tag.Equals(pos))
                        {
                            foreach (Control childCtr in ctr.Controls)
                            {
                                IVideoActiveX targetVideocontrol = childCtr as IVideoActiveX;
                                if (targetVideocontrol != null)
                                {
                                    // 設備IDを判定
                                    if (targetVideocontrol.EquipmentId == _area[pos].imageInfo.equipmentID)
                                    {
                                        // カメラIDを判定
                                        if (targetVideocontrol.CameraId == _area[pos].imageInfo.cameraID)
                                        {
                                            // In Live state, ServerOpen is read from the
                                            // multi-live control returned by the Live command, not
                                            // from the matched control. A matched control whose
                                            // UserControl is null is treated as open.
                                            if (_playState == PlayStateType.Live)
                                            {
                                                IVideoActiveX livecontrol = null;
                                                var queryCommandParameter = new QueryCommandParameter();

                                                // 今回処理対象とするイベント通知待ちの画面内容を取得
                                                if (targetVideocontrol.UserControl != null)
                                                {
                                                    // The comparison uses exact runtime types, so any
                                                    // control that is not exactly VIVideo is cast to
                                                    // EvVideo.
                                                    if (targetVideocontrol.GetType() == typeof(VIVideo))
                                                    {
                                                        queryCommandParameter.EquipmentId = ((VIVideo)targetVideocontrol).EquipmentId;
                                                    }
                                                    else
                                                    {
                                                        queryCommandParameter.EquipmentId = ((EvVideo)targetVideocontrol).EquipmentId;
                                                    }
                                                    var commandInfo = CommandManager.Instance.QueryCommand(COMMANDNAME_LIVE, queryCommandParameter);

                                                    // If the Live command lookup fails or returns no
                                                    // multi-live control, ServerOpen stays false, and
                                                    // the method returns below without a request.
                                                    if (commandInfo.CommandStatus == CommandStatus.Success)
                                                    {
                                                        livecontrol = ((ILive)commandInfo.Command).getASR500MultiLiveUC();
                                                        if (livecontrol != null)
                                                        {
                                                            if (targetVideocontrol.GetType() == typeof(VIVideo))
                                                            {
                                                                ServerOpen = ((VIVideo)livecontrol.UserControl).ServerOpen;
                                                            }
                                                            else
                                                            {
                                                                ServerOpen = ((EvVideo)livecontrol.UserControl).ServerOpen;
                                                            }
                                                        }
                                                    }
                                                    queryCommandParameter = null;
                                                    commandInfo = null;
                                                }
                                                else
                                                {
                                                    ServerOpen = true;
                                                }
                                            }
                                            else
                                            {
                                                // Outside Live state, the matched control's own
                                                // UserControl reports whether the server is open.
                                                if (targetVideocontrol.GetType() == typeof(VIVideo))
                                                {
                                                    ServerOpen = ((VIVideo)targetVideocontrol.UserControl).ServerOpen;
                                                }
                                                else
                                                {
                                                    ServerOpen = ((EvVideo)targetVideocontrol.UserControl).ServerOpen;
                                                }
                                            }

                                            flag = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        if (flag)
                        {
                            break;
                        }
                    }

                    // When no matching control is found, ServerOpen also stays false, so a standby
                    // request goes out only for an area whose server reports open.
                    if (!ServerOpen)
                    {
                        return;
                    }

                    //パンチルトスタンバイ要求を行います。
                    var stmpCmdInfo = EquipmentManager.Instance.QueryCommand(_area[pos].imageInfo.equipmentID, COMMANDNAME_CAMERAPANTILT, null);
                    // The request is skipped while _sequence is set, or when the equipment's
                    // camera pan-tilt command query does not succeed.
                    if (!_sequence && stmpCmdInfo.CommandStatus == CommandStatus.Success)
                    {
                        ICameraPanTilt cameraPanTilt = (ICameraPanTilt)stmpCmdInfo.Command;
                        // act 1 starts standby on the area's camera channel. Any other value ends
                        // standby, which takes no channel argument.
                        if (act == 1) //Activate(1)
                        {
                            cameraPanTilt.Asr500PanTiltStandby(_area[pos].imageInfo.cameraCH);
                        }
                        else //Deactivate(0)
                        {
                            cameraPanTilt.Asr500PanTiltStandbyEnd();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// エッジコントロール用の画面選択エリア再生開始
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="gotoTime">再生する日時</param>
        /// <param name="sdSearchStatus">SDカード検索状態</param>
        /// <param name="sdStream">SDストリーム</param>
        /// <param name="sdDstType">SD夏時間設定</param>
        private void StartPlaySelectAreaForEdge(int areaNo, AsDateTime gotoTime, SdSearchStatus sdSearchStatus, int sdStream, int sdDstType)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "StartPlaySelectAreaForEdge() Start area=" + areaNo.ToString("d"));

            // 今回処理対象とするイベント通知待ちの画面内容を取得
            IVideoActiveX Control = this.GetIVideoActiveXOfSpecifiedArea(areaNo);
            // If no video control exists for the area, only the trace lines run and playback state
            // is left unchanged.
            if (Control != null)
            {
                var queryCommandParameter = new QueryCommandParameter();
                queryCommandParameter.EquipmentId = Control.EquipmentId;
                // The SD play command is looked up by the control's equipment ID. On failure, none
                // of the crop, title or playback steps run, and the play status fields keep their
                // values.
                var commandInfo = CommandManager.Instance.QueryCommand(COMMANDNAME_SDPLAY, queryCommandParameter);
                if (commandInfo.CommandStatus == CommandStatus.Success)
                {
                    // 再生開始前に魚眼クロップ矩形領域を設定
                    SetFishEyeCropBeforeStartLive(Control, PlayStateType.PlaySD);

                    // SD再生は、Titleが残るので、ここで消去
                    if (this._pcMorCheckFlag)
                    {
                        // The title is removed only when the MOR check flag is set, learning
                        // status is PROC_NONE, MOR text is enabled and the initial learn mode is
                        // not 2. Clearing MorTextEnable makes later calls skip this step.
                        if (Control.PCMORLearnStat == (int)PCMORLearningStatus.PROC_NONE)
                        {
                            if (Control.MorTextEnable)
                            {
                                if (Control.MORInitialLearnMode != 2)
                                {
                                    Control.DeleteTitle(4);
                                    Control.MorTextEnable = false;
                                }
                            }
                        }
                    }

                    // SD再生開始
                    var Play = (IPlay)commandInfo.Command;
                    int shareMemNo = 0;
                    // Maps the area number to a shared memory slot by process number: 0 uses
                    // areaNo, 1 adds 4, 2 adds 32 and 3 adds 36. For example, area 1 in process 2
                    // gives slot 33, and any other process number leaves slot 0.
                    // PlayControlForEdge repeats this mapping, so the two must change together.
                    switch (this._ProcNo)
                    {
                        case 0:
                            shareMemNo = areaNo;
                            break;
                        case 1:
                            shareMemNo = areaNo + 4;
                            break;
                        case 2:
                            shareMemNo = areaNo + 32;
                            break;
                        case 3:
                            shareMemNo = areaNo + 36;
                            break;
                    }
                    // Seeks this single control to gotoTime and plays from there. The caller's SD
                    // stream and DST type are passed through, with false as the final flag.
                    Play.GoToDate(new IVideoActiveX[] { Control }, gotoTime, sdSearchStatus, this._parentimageCount, this._shareMemName, shareMemNo, this._shareMemMutex, sdStream, sdDstType, false);
                    Play = null;

                    // Play status and speed are reset to Play at speed 1 only after a successful
                    // command lookup.
                    _camPlayStatus = (int)CameraPlayStatus.Play;
                    _camPlaySpeed = (int)CameraPlaySpeed.PlaySpeed1;
                }
                queryCommandParameter = null;
                commandInfo = null;
            }
            Control = null;
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "StartLiveSelectArea() End area=" + areaNo.ToString("d"));
        }

        /// <summary>
        /// エッジコントロール用の再生コントロール
        /// </summary>
        /// <param name="ctrlType">コントロールタイプ</param>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="gotoTime">再生する日時</param>
        /// <param name="sdSearchStatus">SDカード検索状態</param>
        /// <param name="interval">日時を飛ばす時間</param>
        /// <param name="directStep">Stepフレーム送り/戻し</param>
        private void PlayControlForEdge(int ctrlType, int areaNo, AsDateTime gotoTime, SdSearchStatus sdSearchStatus, TimeSpan interval, int directStep)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "PlayControlForEdge() Start area=" + areaNo.ToString("d"));
            // 今回処理対象とするイベント通知待ちの画面内容を取得
            IVideoActiveX Control = this.GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (Control != null)
            {
                var queryCommandParameter = new QueryCommandParameter();
                queryCommandParameter.EquipmentId = Control.EquipmentId;
                var commandInfo = CommandManager.Instance.QueryCommand(COMMANDNAME_SDPLAY, queryCommandParameter);
                // Uses the same lookup, crop and title steps as StartPlaySelectAreaForEdge, so a
                // failed SD play command lookup again skips everything below.
                if (commandInfo.CommandStatus == CommandStatus.Success)
                {
                    // 再生開始前に魚眼クロップ矩形領域を設定
                    SetFishEyeCropBeforeStartLive(Control, PlayStateType.PlaySD);

                    // SD再生は、Titleが残るので、ここで消去
                    if (this._pcMorCheckFlag)
                    {
                        if (Control.PCMORLearnStat == (int)PCMORLearningStatus.PROC_NONE)
                        {
                            if (Control.MorTextEnable)
                            {
                                if (Control.MORInitialLearnMode != 2)
                                {
                                    Control.DeleteTitle(4);
                                    Control.MorTextEnable = false;
                                }
                            }
                        }
                    }

                    // SD再生開始
                    var Play = (IPlay)commandInfo.Command;
                    int shareMemNo = 0;
                    // Same process-to-slot mapping as in StartPlaySelectAreaForEdge; for example,
                    // area 3 in process 1 gives slot 7.
                    switch (this._ProcNo)
                    {
                        case 0:
                            shareMemNo = areaNo;
                            break;
                        case 1:
                            shareMemNo = areaNo + 4;
                            break;
                        case 2:
                            shareMemNo = areaNo + 32;
                            break;
                        case 3:
                            shareMemNo = areaNo + 36;
                            break;
                    }

                    // 負荷ログ
                    APLog.RnoteOverLIVEIP();
                    // ctrlType values outside the cases below issue no playback call, although the
                    // crop and title steps above have already run. Unlike
                    // StartPlaySelectAreaForEdge, this method does not update the play status or
                    // speed fields.
                    switch (ctrlType)
                    {
                        // 停止
                        case (int)ControlType.STOP:
                            // Stop passes OK_NO_TIMEOUT_OR_SEVER_DISCONN as the network status,
                            // along with the same shared memory slot and image count.
                            Play.StopPlay(new IVideoActiveX[] { Control }, NetworkErrorStatus.OK_NO_TIMEOUT_OR_SEVER_DISCONN, this._shareMemName, shareMemNo, this._shareMemMutex, this._parentimageCount);
                            break;
                        // 再生開始
                        case (int)ControlType.PLAY:
                            Play.StartPlay(new IVideoActiveX[] { Control }, this._parentimageCount, this._shareMemName, shareMemNo, this._shareMemMutex, 0, 0, false);
                            break;
                        // 一時停止
                        case (int)ControlType.PAUSE:
                            Play.Pause(new IVideoActiveX[] { Control }, this._parentimageCount, this._shareMemName, shareMemNo, this._shareMemMutex);
                            break;
                        // 早送り
                        case (int)ControlType.FORWARD:
                            // directStep -1 selects normal fast play. Any other value is passed as
                            // the step to DirectFastPlay.
                            if (directStep == -1)
                                Play.FastPlay(new IVideoActiveX[] { Control }, this._parentimageCount, this._shareMemName, shareMemNo, this._shareMemMutex, 0, 0);
                            else
                                Play.DirectFastPlay(new IVideoActiveX[] { Control }, directStep, this._parentimageCount, this._shareMemName, shareMemNo, this._shareMemMutex, 0, 0);
                            break;
                        // コマ送り、コマ戻し、ジャンプ、バックジャンプは、この処理がコールされることがないが、
                        // 万が一コールされると再生が動かなくなると思われるので、とりあえず追加します。
                        // 日時移動 (STOP-8Pボタン押下 ON⇔RTCボタン押下 OFFの間に発生した移動)
                        case (int)ControlType.FRAME:
                        case (int)ControlType.CUSTOMFRAME:
                            // FRAME and CUSTOMFRAME both seek to gotoTime. Unlike the start
                            // method, this call passes 0 for both SD stream and DST type.
                            Play.GoToDate(new IVideoActiveX[] { Control }, gotoTime, sdSearchStatus, this._parentimageCount, this._shareMemName, shareMemNo, this._shareMemMutex, 0, 0, false);
                            break;
                        // ジャンプ
                        case (int)ControlType.JUMP:
                            // Jump and BackJump move by interval from the current position, using
                            // sdSearchStatus. gotoTime is ignored in these cases.
                            Play.Jump(new IVideoActiveX[] { Control }, interval, sdSearchStatus, this._shareMemName, shareMemNo, this._shareMemMutex, this._parentimageCount, 0, 0, false);
                            break;
                        // バックジャンプ
                        case (int)ControlType.BACKJUMP:
                            Play.BackJump(new IVideoActiveX[] { Control }, interval, sdSearchStatus, this._shareMemName, shareMemNo, this._shareMemMutex, this._parentimageCount, 0, 0, false);
                            break;
                    }
                    Play = null;
                }
                queryCommandParameter = null;
                commandInfo = null;
            }
            Control = null;
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "StartLiveSelectArea() End area=" + areaNo.ToString("d"));
        }

        /// <summary>
        /// 音声明瞭化レベル更新
        /// </summary>
        private static void ChangedVoiceClear(int level)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetVoiceClearNum()");
            // The reply type is VoiceClarity, with the level as the first value and 0 as the
            // second. Like AreaRemake, it is sent only when a MainAPRemoteObject client is
            // registered.
            ReturnInfo retinfo = new ReturnInfo(
                (int)ReturnType.VoiceClarity,
                level,
                0,
                null,
                null);
            //メインアプリにメッセージ返答を送る
            if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
            {
                MainAPRemoteObjectWrapper.NotifyMessageReturn(
                    (MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), retinfo);
            }
        }

        /// <summary>
        /// ノイズリダクションレベル更新
        /// </summary>
        private static void ChangedNoiseReduction(int level)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetNoiseReduction()");
            // Same reply pattern as ChangedVoiceClear, with NoiseReduction as the return type and
            // the level passed through unchanged.
            ReturnInfo retinfo = new ReturnInfo(
                (int)ReturnType.NoiseReduction,
                level,
                0,
                null,
                null);
            //メインアプリにメッセージ返答を送る
            if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
            {
                MainAPRemoteObjectWrapper.NotifyMessageReturn(
                    (MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), retinfo);
            }
        }

        /// <summary>
        /// マイク音量レベル更新
        /// </summary>
        private static void ChangedMicVolume(int level)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "ChangedMicVolume()");
            // Same reply pattern, with MicVolume as the return type and the level passed through
            // unchanged.
            ReturnInfo retinfo = new ReturnInfo(
                (int)ReturnType.MicVolume,
                level,
                0,
                null,
                null);
            //メインアプリにメッセージ返答を送る
            if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
            {
                MainAPRemoteObjectWrapper.NotifyMessageReturn(
                    (MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), retinfo);
            }
        }

        /// <summary>
        /// 音声抽出ステレオ１(1ch,2ch抽出切り替え)
        /// </summary>
        /// <param name="level"></param>
        private static void ChangeExtractionAudio1(bool level)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "ChangeExtractionAudio1()");
            // The boolean is inverted into a radio index: true sends 0 and false sends 1.
            int radionum = 0;
            if (level == true)
            {
                radionum = 0;
            }
            else
            {
                radionum = 1;
            }
            // The reply type is ExtractionAudio1, with the radio index as its value.
            // ChangeExtractionAudio2 differs only in using ExtractionAudio2.
            ReturnInfo retinfo = new ReturnInfo(
                (int)ReturnType.ExtractionAudio1,
                radionum,
                0,
                null,
                null);
            //メインアプリにメッセージ返答を送る
            if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
            {
                MainAPRemoteObjectWrapper.NotifyMessageReturn(
                    (MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), retinfo);
            }
        }

        /// <summary>
        /// 音声抽出ステレオ2(1ch,2ch抽出切り替え)
        /// </summary>
        /// <param name="level"></param>
        private static void ChangeExtractionAudio2(bool level)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "ChangeExtractionAudio2()");
            int radionum = 0;
            // Same inversion as ChangeExtractionAudio1: true sends 0 and false sends 1.
            if (level == true)
            {
                radionum = 0;
            }
            else
            {
                radionum = 1;
            }
            ReturnInfo retinfo = new ReturnInfo(
                (int)ReturnType.ExtractionAudio2,
                radionum,
                0,
                null,
                null);

            //メインアプリにメッセージ返答を送る
            if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
            {
                MainAPRemoteObjectWrapper.NotifyMessageReturn(
                    (MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), retinfo);
            }
        }


        /// <summary>
        /// Reads four resolution and frame-rate limit pairs each for IPP and QSV from constants
        /// keyed by screen count, and applies them to the given decoder control. For example,
        /// screenNum 4 reads FrameSkip_Resolution_IPP_4_1 through FrameSkip_FrameRate_QSV_4_4,
        /// sixteen values in all.
        /// </summary>
        private void SetH264MaxRate(IVideoActiveX iVideoActiveX, int screenNum)
        {
            int resolution1 = ConstantManager.Instance.GetAsInt(string.Format("FrameSkip_Resolution_IPP_{0}_1", screenNum));
            int resolution2 = ConstantManager.Instance.GetAsInt(string.Format("FrameSkip_Resolution_IPP_{0}_2", screenNum));
            int resolution3 = ConstantManager.Instance.GetAsInt(string.Format("FrameSkip_Resolution_IPP_{0}_3", screenNum));
            int resolution4 = ConstantManager.Instance.GetAsInt(string.Format("FrameSkip_Resolution_IPP_{0}_4", screenNum));
            int frameRate1 = ConstantManager.Instance.GetAsInt(string.Format("FrameSkip_FrameRate_IPP_{0}_1", screenNum));
            int frameRate2 = ConstantManager.Instance.GetAsInt(string.Format("FrameSkip_FrameRate_IPP_{0}_2", screenNum));
            int frameRate3 = ConstantManager.Instance.GetAsInt(string.Format("FrameSkip_FrameRate_IPP_{0}_3", screenNum));
            int frameRate4 = ConstantManager.Instance.GetAsInt(string.Format("FrameSkip_FrameRate_IPP_{0}_4", screenNum));
            // IPP pairs go to both H.264 and HEVC under slots 1 to 4, and the same values are used
            // for both codecs.
            iVideoActiveX.SetH264DecodeMaxRate(1, resolution1, frameRate1);
            iVideoActiveX.SetH264DecodeMaxRate(2, resolution2, frameRate2);
            iVideoActiveX.SetH264DecodeMaxRate(3, resolution3, frameRate3);
            iVideoActiveX.SetH264DecodeMaxRate(4, resolution4, frameRate4);

            iVideoActiveX.SetHEVCDecodeMaxRate(1, resolution1, frameRate1);
            iVideoActiveX.SetHEVCDecodeMaxRate(2, resolution2, frameRate2);
            iVideoActiveX.SetHEVCDecodeMaxRate(3, resolution3, frameRate3);
            iVideoActiveX.SetHEVCDecodeMaxRate(4, resolution4, frameRate4);

            int qsvResolution1 = ConstantManager.Instance.GetAsInt(string.Format("FrameSkip_Resolution_QSV_{0}_1", screenNum));
            int qsvResolution2 = ConstantManager.Instance.GetAsInt(string.Format("FrameSkip_Resolution_QSV_{0}_2", screenNum));
            int qsvResolution3 = ConstantManager.Instance.GetAsInt(string.Format("FrameSkip_Resolution_QSV_{0}_3", screenNum));
            int qsvResolution4 = ConstantManager.Instance.GetAsInt(string.Format("FrameSkip_Resolution_QSV_{0}_4", screenNum));
            int qsvFrameRate1 = ConstantManager.Instance.GetAsInt(string.Format("FrameSkip_FrameRate_QSV_{0}_1", screenNum));
            int qsvFrameRate2 = ConstantManager.Instance.GetAsInt(string.Format("FrameSkip_FrameRate_QSV_{0}_2", screenNum));
            int qsvFrameRate3 = ConstantManager.Instance.GetAsInt(string.Format("FrameSkip_FrameRate_QSV_{0}_3", screenNum));
            int qsvFrameRate4 = ConstantManager.Instance.GetAsInt(string.Format("FrameSkip_FrameRate_QSV_{0}_4", screenNum));
            // QSV pairs use slots 11 to 14 for H.264 and 21 to 24 for HEVC, keeping them apart
            // from the IPP slots 1 to 4.
            iVideoActiveX.SetH264DecodeMaxRate(11, qsvResolution1, qsvFrameRate1);
            iVideoActiveX.SetH264DecodeMaxRate(12, qsvResolution2, qsvFrameRate2);
            iVideoActiveX.SetH264DecodeMaxRate(13, qsvResolution3, qsvFrameRate3);
            iVideoActiveX.SetH264DecodeMaxRate(14, qsvResolution4, qsvFrameRate4);

            iVideoActiveX.SetHEVCDecodeMaxRate(21, qsvResolution1, qsvFrameRate1);
            iVideoActiveX.SetHEVCDecodeMaxRate(22, qsvResolution2, qsvFrameRate2);
            iVideoActiveX.SetHEVCDecodeMaxRate(23, qsvResolution3, qsvFrameRate3);
            iVideoActiveX.SetHEVCDecodeMaxRate(24, qsvResolution4, qsvFrameRate4);

            // All sixteen values are logged only after every decoder call has been made.
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetH264MaxRate() IPP解像度_1：" + resolution1);
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetH264MaxRate() IPP解像度_2：" + resolution2);
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetH264MaxRate() IPP解像度_3：" + resolution3);
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetH264MaxRate() IPP解像度_4：" + resolution4);
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetH264MaxRate() IPPフレームレート_1：" + frameRate1);
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetH264MaxRate() IPPフレームレート_2：" + frameRate2);
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetH264MaxRate() IPPフレームレート_3：" + frameRate3);
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetH264MaxRate() IPPフレームレート_4：" + frameRate4);
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetH264MaxRate() QSV解像度_1：" + qsvResolution1);
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetH264MaxRate() QSV解像度_2：" + qsvResolution2);
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetH264MaxRate() QSV解像度_3：" + qsvResolution3);
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetH264MaxRate() QSV解像度_4：" + qsvResolution4);
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetH264MaxRate() QSVフレームレート_1：" + qsvFrameRate1);
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetH264MaxRate() QSVフレームレート_2：" + qsvFrameRate2);
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetH264MaxRate() QSVフレームレート_3：" + qsvFrameRate3);
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetH264MaxRate() QSVフレームレート_4：" + qsvFrameRate4);
        }

        /// <summary>
        /// Returns the camera's DispCatalogName, or an empty string when the camera info command is
        /// missing or unsuccessful, cameraId is 0, or GetCameraInfo returns non-zero.
        /// </summary>
        private static string GetCameraDispCatalogName(int cameraId)
        {
            CommandInfo cmdInfo;
            PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out cmdInfo);

            // The out parameter is null-checked before its status is read, since QueryCommand's
            // own return value is not used.
            if (cmdInfo != null)
            {
                if (cmdInfo.CommandStatus == CommandStatus.Success)
                {
                    CameraModel den = null;
                    if (cameraId != 0)
                    {
                        if (ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref den) == 0)
                        {
                            return den.DispCatalogName;
                        }
                    }
                }
            }
            return "";
        }

        public void SDStreamError(NetworkErrorEventArgs e)
        {
            // Copies the error event into the notification data before the thread starts. The
            // thread then works only on this data, not on the event args.
            ClSdStreamErrorNtyData data = new ClSdStreamErrorNtyData();
            data.equipmentID = e.EquipmentId;
            data.cameraId = e.CameraId;
            data.messageID = e.MessageId;
            data.networkErrorInfo = (int)e.NetworkErrorInfo;
            // The occurrence time is sent as separate GMT, time zone and summer time parts.
            data.occurTime = e.RiseNetworkErrorTime.Gmt;
            data.timeZone = e.RiseNetworkErrorTime.TimeZone;
            data.summertime = e.RiseNetworkErrorTime.Summertime;
            data.appExeState = e.ApplicationExecutionStatus;

            // Client notification runs on a new thread, so this method returns without waiting on
            // the client calls.
            Thread thread = new System.Threading.Thread(() =>
            {
                APLog.SeqArrowLiveIpToOpe("ClSdStreamErrorNty");
                // _LiveMonitorIdx 11 tags the notification as PlayerNo12, and every other index
                // uses Normal. Each client in ServerImpl.Clients receives the same data object.
                if (_LiveMonitorIdx == 11)
                {
                    foreach (var _client in ServerImpl.Clients)
                    {
                        _client.ClSdStreamErrorNty(data, ClSdStreamErrorNtyData.SdStreamErrType.PlayerNo12);
                    }
                }
                else
                {
                    foreach (var _client in ServerImpl.Clients)
                    {
                        _client.ClSdStreamErrorNty(data, ClSdStreamErrorNtyData.SdStreamErrType.Normal);
                    }
                }
            });

            // The thread is started but not joined or tracked, so this method returns right away.
            thread.Start();
        }
    }
}
