using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO.Pipes;
using System.Linq;
using System.Runtime.Remoting;
using System.ServiceModel;
using System.Timers;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Commands;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using OptionFunction = Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage.OptionFunction;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// Live monitor IP main form
    /// </summary>
    public partial class LiveMainFormIP : Form
    {
        #region カメラステータス取得
        /// <summary>
        /// カメラステータス取得
        /// </summary>
        /// <param name="res"></param>
        /// <param name="commandInfo"></param>
        /// <param name="audioLivePlay"></param>
        /// <param name="soundState"></param>
        /// <param name="volume"></param>
        private void GetCameraStatus(ref ClGetStatusNtyData res, CommandInfo commandInfo, bool audioLivePlay, int soundState, int volume, int volume2317)
        {
            // Audio icons are worked out only when the caller says live audio playback is active.
            // The checks run in order: audioLivePlay, a non-null audio info, an audio area with
            // _LiveMonitorIPIdx equal to 0, then the info result; each failed check ends in
            // NonDisplayAudioIcon, so res does not keep mic, sound or mode values from an earlier
            // poll on those paths.
            if (audioLivePlay)
            {
                CameraAudioInfo info = new CameraAudioInfo();
                // The command must implement ICameraStatus or the cast throws
                // InvalidCastException; the audio info is requested for the channel of the
                // currently selected area.
                info = ((ICameraStatus)commandInfo.Command).GetAudioInfo(uiaImageArea.SelectAreaInfo.cameraCH);

                if (info != null)
                {
                    // Audio icons are shown only when the selected area is an audio area and
                    // _LiveMonitorIPIdx is 0; any other combination clears them in the else branch
                    // below.
                    if (uiaImageArea.AudioArea && _LiveMonitorIPIdx == 0)
                    {
                        if (info.Result == CameraAudioResult.OK)
                        {
                            // A MediaConverter shows audio only on channel 1; for example cameraCH
                            // 2 on a MediaConverter clears the icons and returns before the audio
                            // mode is examined, so _prevOutStatus is not updated on that call.
                            if (uiaImageArea.SelectAreaInfo.equipmentType == (int)Equipment.EquipmentType.MediaConverter && (uiaImageArea.SelectAreaInfo.cameraCH != 1))
                            {
                                NonDisplayAudioIcon(ref res);
                                return;
                            }

                            // Each mode sets its own mix of sound and mic icons and records the
                            // mode in res.audioModeNtyData. A mode value with no matching case
                            // leaves res untouched, and so does a Result that is neither OK nor
                            // NG.
                            switch (info.AudioMode)
                            {
                                case AudioMode.None:
                                    NonDisplayAudioIcon(ref res);
                                    res.audioModeNtyData = (int)AudioMode.None;
                                    break;

                                case AudioMode.Listen:
                                    // Listen mode calls SetSoundIcon with soundState for the sound
                                    // icon and forces the mic icon off.
                                    SetSoundIcon(ref res, soundState);
                                    res.micStateNtyData = ClMicStateNtyData.MicType.NON;
                                    res.audioModeNtyData = (int)AudioMode.Listen;

                                    // A nonzero volume2317 means a volume saved while duplex audio
                                    // was incoming (see the DuplexTalk BUSY and LOCK branches) is
                                    // waiting to be restored; it is applied and _volume2317
                                    // cleared so the restore happens once. For example, if 40 was
                                    // saved and the caller passes 40 back in as volume2317,
                                    // AdjustedVolume(40) runs and _volume2317 becomes 0.
                                    if (volume2317 != 0)
                                    {
                                        uiaImageArea.AdjustedVolume(volume2317);
                                        _volume2317 = 0;
                                    }
                                    break;

                                case AudioMode.Talk:
                                    // Without audio command permission the Talk case stops here,
                                    // before the mic icon, _prevOutStatus and res.audioModeNtyData
                                    // are touched, so those keep whatever values they already had.
                                    if (!PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_AUDIO))
                                    {
                                        break;
                                    }
                                    // Talk mode never shows a sound icon; OutStatus NONE, BUSY and
                                    // LOCK map to the mic icons IDLE, BUSY and TX_OFF, and any
                                    // other OutStatus leaves both icon fields as they were.
                                    if (info.OutStatus == OutStatus.NONE)
                                    {
                                        res.soundStateNtyData = ClSoundStateNtyData.SoundType.NON;
                                        res.micStateNtyData = ClMicStateNtyData.MicType.IDLE;
                                    }
                                    else if (info.OutStatus == OutStatus.BUSY)
                                    {
                                        res.soundStateNtyData = ClSoundStateNtyData.SoundType.NON;
                                        res.micStateNtyData = ClMicStateNtyData.MicType.BUSY;
                                    }
                                    else if (info.OutStatus == OutStatus.LOCK)
                                    {
                                        res.soundStateNtyData = ClSoundStateNtyData.SoundType.NON;
                                        res.micStateNtyData = ClMicStateNtyData.MicType.TX_OFF;
                                    }
                                    // Sending is stopped on the first poll after the output leaves
                                    // BUSY, which relies on _prevOutStatus still holding the
                                    // previous poll's value; for example BUSY then NONE calls
                                    // StopSend once, while BUSY then BUSY or NONE then NONE does
                                    // not.
                                    if (_prevOutStatus == OutStatus.BUSY && info.OutStatus != OutStatus.BUSY)
                                    {
                                        //送信終了
                                        uiaImageArea.StopSend();
                                    }

                                    // Updated only after the comparison above so the next call
                                    // compares against this poll's status; swapping the two steps
                                    // would stop the BUSY-to-other check from ever firing.
                                    _prevOutStatus = info.OutStatus;

                                    res.audioModeNtyData = (int)AudioMode.Talk;
                                    break;

                                case AudioMode.DuplexTalk:
                                    // In duplex talk with the output idle, the mic icon is IDLE
                                    // only for users with audio permission and NON otherwise,
                                    // SetSoundIcon is called with soundState, and any volume saved
                                    // while audio was incoming is restored once.
                                    if (info.OutStatus == OutStatus.NONE)
                                    {
                                        res.micStateNtyData = ClMicStateNtyData.MicType.NON;
                                        if (PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_AUDIO))
                                        {
                                            res.micStateNtyData = ClMicStateNtyData.MicType.IDLE;
                                        }

                                        SetSoundIcon(ref res, soundState);
                                        if (volume2317 != 0)
                                        {
                                            uiaImageArea.AdjustedVolume(volume2317);
                                            _volume2317 = 0;
                                        }
                                    }
                                    else if (info.OutStatus == OutStatus.BUSY)
                                    {
                                        // With the output BUSY the sound icon shows incoming audio
                                        // whatever soundState is; the mic icon is set to BUSY only
                                        // with audio permission, otherwise it keeps its earlier
                                        // value.
                                        res.soundStateNtyData = ClSoundStateNtyData.SoundType.INCOMING_1;

                                        if (PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_AUDIO))
                                        {
                                            res.micStateNtyData = ClMicStateNtyData.MicType.BUSY;
                                        }

                                        // With soundState 0 the speaker is muted to 0 and the
                                        // caller's current volume is saved in _volume2317 for the
                                        // NONE branch to restore later; for example volume 60 here
                                        // leaves the output at 0 and _volume2317 at 60. Repeated
                                        // BUSY polls overwrite the saved value with the latest
                                        // volume argument.
                                        if (soundState == 0)
                                        {
                                            uiaImageArea.AdjustedVolume(0);
                                            _volume2317 = volume;
                                        }
                                    }
                                    else if (info.OutStatus == OutStatus.LOCK)
                                    {
                                        // LOCK treats the speaker like BUSY, muting and saving the
                                        // volume when soundState is 0, but the mic icon shown with
                                        // permission is TX_OFF instead of BUSY.
                                        res.soundStateNtyData = ClSoundStateNtyData.SoundType.INCOMING_1;

                                        if (PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_AUDIO))
                                        {
                                            res.micStateNtyData = ClMicStateNtyData.MicType.TX_OFF;
                                        }

                                        if (soundState == 0)
                                        {
                                            uiaImageArea.AdjustedVolume(0);
                                            _volume2317 = volume;
                                        }
                                    }

                                    // As in Talk mode, this comparison has to run before
                                    // _prevOutStatus is overwritten below.
                                    if (_prevOutStatus == OutStatus.BUSY && info.OutStatus != OutStatus.BUSY)
                                    {
                                        //送信終了
                                        uiaImageArea.StopSend();
                                    }

                                    _prevOutStatus = info.OutStatus;

                                    res.audioModeNtyData = (int)AudioMode.DuplexTalk;
                                    break;

                                case AudioMode.AlternateCommunication:
                                    // Alternate communication never shows the incoming sound type:
                                    // every OutStatus first sets sound to NON and then calls
                                    // SetSoundIcon with soundState, while the mic icon follows
                                    // OutStatus only with audio permission. Only the NONE branch
                                    // restores a saved volume, and this mode never mutes or saves
                                    // one.
                                    if (info.OutStatus == OutStatus.NONE)
                                    {
                                        res.soundStateNtyData = ClSoundStateNtyData.SoundType.NON;
                                        if (PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_AUDIO))
                                        {
                                            res.micStateNtyData = ClMicStateNtyData.MicType.IDLE;
                                        }

                                        SetSoundIcon(ref res, soundState);
                                        if (volume2317 != 0)
                                        {
                                            uiaImageArea.AdjustedVolume(volume2317);
                                            _volume2317 = 0;
                                        }
                                    }
                                    else if (info.OutStatus == OutStatus.BUSY)
                                    {
                                        res.soundStateNtyData = ClSoundStateNtyData.SoundType.NON;
                                        if (PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_AUDIO))
                                        {
                                            res.micStateNtyData = ClMicStateNtyData.MicType.BUSY;
                                        }

                                        SetSoundIcon(ref res, soundState);
                                    }
                                    else if (info.OutStatus == OutStatus.LOCK)
                                    {
                                        res.soundStateNtyData = ClSoundStateNtyData.SoundType.NON;
                                        if (PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_AUDIO))
                                        {
                                            res.micStateNtyData = ClMicStateNtyData.MicType.TX_OFF;
                                        }

                                        SetSoundIcon(ref res, soundState);
                                    }
                                    // The same BUSY-to-other transition check as the other talk
                                    // modes, run before _prevOutStatus is replaced.
                                    if (_prevOutStatus == OutStatus.BUSY && info.OutStatus != OutStatus.BUSY)
                                    {
                                        //送信終了
                                        uiaImageArea.StopSend();
                                    }

                                    _prevOutStatus = info.OutStatus;

                                    res.audioModeNtyData = (int)AudioMode.AlternateCommunication;
                                    break;
                            }
                        }
                        else if (info.Result == CameraAudioResult.NG)
                        {
                            // An NG result hides all audio icons; a result other than OK or NG
                            // skips both branches and leaves res unchanged.
                            NonDisplayAudioIcon(ref res);
                        }
                    }
                    else
                    {
                        // Reached when the selected area is not an audio area or _LiveMonitorIPIdx
                        // is not 0.
                        NonDisplayAudioIcon(ref res);
                    }
                }
                else
                {
                    // No audio info came back for the selected channel, so nothing can be shown.
                    NonDisplayAudioIcon(ref res);
                }
            }
            else
            {
                NonDisplayAudioIcon(ref res);
            }
        }

        /// <summary>
        /// アイコン非表示
        /// </summary>
        /// <param name="res"></param>
        private void NonDisplayAudioIcon(ref ClGetStatusNtyData res)
        {
            // Clears the mic icon, the sound icon and the audio mode together so callers get a
            // consistent no-audio state; every other field of res is left as it was.
            res.micStateNtyData = ClMicStateNtyData.MicType.NON;
            res.soundStateNtyData = ClSoundStateNtyData.SoundType.NON;
            res.audioModeNtyData = (int)AudioMode.None;
        }

        #endregion

        #region アイコン取得
        /// <summary>
        /// アイコン取得処理
        /// </summary>
        /// <param name="res"></param>
        private void GetStatus(ref ClGetStatusNtyData res, int areaMode, bool flgDownloadForm, bool controlPanelChecked, bool audioLivePlay, int soundState, int volume, int volume2317)
        {

            // Fills res for the selected area. areaMode, flgDownloadForm and controlPanelChecked
            // only decide whether the download menu items are enabled, while audioLivePlay,
            // soundState, volume and volume2317 are passed on to the audio icon logic. Which path
            // runs depends on whether the area has an equipment id and whether the status command
            // for it answers OK.
            QueryCommandParameter queryParam = new QueryCommandParameter();

            queryParam.EquipmentId = this.uiaImageArea.SelectAreaInfo.equipmentID;


            // A null and a zero equipment id both count as no equipment, because GetValueOrDefault
            // turns null into 0; that case only resets the status bar, shows the alarm, error and
            // recording frames and hides audio.
            if (queryParam.EquipmentId.GetValueOrDefault() != 0)
            {
                string iconType = "";
                // The icon type string selects device-specific handling later: VI and ASR500
                // refresh the play-time bar and hide the alarm, error and recording frames, and
                // ASR500 also reports copy state through res.buff instead of res.copy.
                iconType = EquipmentManager.Instance.GetInfo(this.uiaImageArea.SelectAreaInfo.equipmentID, "IconType", null);

                CommandInfo commandInfo = CommandManager.Instance.QueryCommand(COMMAND_TYPE_STATUS, queryParam);

                // An OK status command means the recorder answers status queries; any other status
                // takes the else branch further down, which reads state from the image area
                // control instead.
                if (commandInfo.CommandStatus == CommandStatus.OK)
                {
                    //VI、ASR500の場合
                    if (iconType == "VI" || iconType == "ASR500")
                    {
                        //再生時間バーの時刻表示を更新する
                        this.uiaImageArea.UpdatesPlayState();
                    }

                    StatusInfoData responseData = new StatusInfoData();
                    // The cast requires the command to implement IStatus. A null response resets
                    // the status bar and hides audio in the else branch below.
                    responseData = ((IStatus)commandInfo.Command).AcquisitionRecorderInfo();

                    var isAudio = false;
                    if (responseData != null)
                    {
                        // playMode and playSpeed are copied on every recorder poll, whereas the
                        // camera branch below copies them only when they change.
                        res.playMode = responseData.PlayMode;
                        res.playSpeed = responseData.PlaySpeed;

                        // ChangeStateVisibilityEnhancement runs only when mode or speed changed,
                        // and before _prevState and _prevSpeed are updated, because it compares
                        // the new values with the previous ones to decide whether to reapply
                        // settings; updating first would hide the change from it.
                        if (responseData.PlayMode != this._prevState || responseData.PlaySpeed != this._prevSpeed)
                        {
                            //Site1マスク、または品証拡張が有効の場合
                            if (ConstantManager.OptionList.Contains(OptionFunction.SecurityFilter) && this.uiaImageArea.AreaMode == AreaMode.ONE)
                            {
                                this.ChangeStateVisibilityEnhancement(responseData);
                            }

                            this._prevState = responseData.PlayMode;
                            this._prevSpeed = responseData.PlaySpeed;
                        }

                        #region アイコン取得処理(表)
                        // SDPlayMode 0 is the only case that asks for audio icons; with a nonzero
                        // SDPlayMode isAudio stays false, so audio is hidden at the end, and play
                        // states map to codes 21 to 25 instead of 16 to 20. Stop and unknown modes
                        // give 15 in both cases.
                        if (responseData.SDPlayMode == 0)
                        {
                            //SD再生ＯＮ以外
                            //Audio Icon Set.
                            isAudio = SetRecorderAudioIcon(ref res, responseData, audioLivePlay, soundState, volume, volume2317);

                            // 表取得 (状態)
                            switch (responseData.PlayMode)
                            {
                                case (int)PS.STOP:
                                    res.state = 15;        // 停止
                                    break;
                                case (int)PS.PLAY:
                                    res.state = 16;        // 再生
                                    break;
                                case (int)PS.PAUSE:
                                    res.state = 17;        // 一時停止
                                    break;
                                case (int)PS.REWIND:
                                    res.state = 18;        // 巻戻し
                                    break;
                                case (int)PS.FORWARD:
                                    res.state = 19;        // 早送り
                                    break;
                                case (int)PS.PLAY_FROM_PAUSE:
                                    res.state = 20;        // 一時停止再生
                                    break;
                                default:
                                    res.state = 15;        // 停止
                                    break;
                            }
                        }
                        else
                        {
                            //SD再生ON

                            // 表取得 (状態)
                            switch (responseData.PlayMode)
                            {
                                case (int)PS.STOP:
                                    res.state = 15;        // 停止
                                    break;
                                case (int)PS.PLAY:
                                    res.state = 21;        // 再生
                                    break;
                                case (int)PS.PAUSE:
                                    res.state = 22;        // 一時停止
                                    break;
                                case (int)PS.REWIND:
                                    res.state = 23;        // 巻戻し
                                    break;
                                case (int)PS.FORWARD:
                                    res.state = 24;        // 早送り
                                    break;
                                case (int)PS.PLAY_FROM_PAUSE:
                                    res.state = 25;        // 一時停止再生
                                    break;
                                default:
                                    res.state = 15;        // 停止
                                    break;
                            }
                        }

                        // 表取得 (ステップ)
                        switch (responseData.PlaySpeed)
                        {
                            // Speeds map one to one onto step codes 26 to 33; an unknown speed
                            // falls back to the same code as 1x.
                            case (int)RPS.SPEED1X:
                                res.step = 26;
                                break;
                            case (int)RPS.SPEED2X:
                                res.step = 27;
                                break;
                            case (int)RPS.SPEED4X:
                                res.step = 28;
                                break;
                            case (int)RPS.SPEED8X:
                                res.step = 29;
                                break;
                            case (int)RPS.SPEED16X:
                                res.step = 30;
                                break;
                            case (int)RPS.SPEED32X:
                                res.step = 31;
                                break;
                            case (int)RPS.SPEED64X:
                                res.step = 32;
                                break;
                            case (int)RPS.SPEED128X:
                                res.step = 33;
                                break;
                            default:
                                res.step = 26;
                                break;
                        }

                        // 表取得 (COPY)
                        if (iconType == "ASR500")
                        {
                            // For ASR500 only res.buff is set, 58 while copying and 57 otherwise,
                            // and res.copy keeps its previous value; other devices set res.copy
                            // and leave res.buff alone.
                            if (responseData.Copy == (int)COPY.COPYING)			// コピー中
                            {
                                res.buff = 58;		                            // 	COPY
                            }
                            else
                            {
                                res.buff = 57;		                            // 	BUFF
                            }
                        }
                        else
                        {
                            switch (responseData.Copy)
                            {
                                case (int)COPY.NON:		            // 非コピー中
                                    res.copy = 34;
                                    break;
                                case (int)COPY.COPYING:			    // コピー中
                                    res.copy = 35;
                                    break;
                                default:
                                    res.copy = 34;
                                    break;
                            }
                        }

                        // 表取得 (削除)
                        switch (responseData.Delete)
                        {
                            // Only DEL.DELETING gives 37; NON and unknown values give 36.
                            case (int)DEL.NON:		                // 非削除中
                                res.dell = 36;
                                break;
                            case (int)DEL.DELETING:		            // 削除中
                                res.dell = 37;
                                break;
                            default:
                                res.dell = 36;
                                break;
                        }

                        // 表取得 (録画中)
                        int cameraDHNum = this.uiaImageArea.SelectAreaInfo.cameraCH;
                        // The selected camera channel is used directly as an index into
                        // RecordChannel. Channel 0, or a channel larger than the list count, skips
                        // the lookup, reports not recording with 38 and writes a message to the
                        // console.
                        int DHlengt = responseData.RecordChannel.Count;

                        if (cameraDHNum != 0 && DHlengt >= cameraDHNum)
                        {
                            // Every value other than REC.NON, including unknown ones, is shown as
                            // recording with code 39; for example cameraCH 2 with RecordChannel[2]
                            // equal to REC.PREREC gives 39.
                            switch (responseData.RecordChannel[cameraDHNum])
                            {
                                case (int)REC.NON:      //非記録中
                                    res.rec = 38;
                                    break;
                                case (int)REC.REC:      //記録
                                    res.rec = 39;
                                    break;
                                case (int)REC.EVENTREC: //記録（イベント）
                                    res.rec = 39;
                                    break;
                                case (int)REC.ALARMREC: //記録（アラーム）
                                    res.rec = 39;
                                    break;
                                case (int)REC.PREREC:   //記録（プリ）
                                    res.rec = 39;
                                    break;
                                default:
                                    res.rec = 39;
                                    break;
                            }
                        }
                        else
                        {
                            res.rec = 38;
                            Console.WriteLine("カメラDHが0ですよ。（異常）");
                        }

                        // 表取得 (アラーム)
                        switch (responseData.Alarm)
                        {
                            // Alarm and event both give code 41, and so does any unrecognised
                            // value; only ALA.NON gives 40.
                            case (int)ALA.NON:      // 非記録中
                                res.alarm = 40;
                                break;
                            case (int)ALA.WITH_ALARM:	//アラーム
                                res.alarm = 41;
                                break;
                            case (int)ALA.WITH_EVENT:	//イベント
                                res.alarm = 41;
                                break;
                            default:
                                res.alarm = 41;
                                break;
                        }

                        // 表取得 (エラー状態表示)
                        switch (responseData.Err)
                        {
                            // Unlike the alarm mapping, an unknown error value counts as no error:
                            // only Err.WITH_ERROR gives 43.
                            case (int)Err.NON:      // 非記録中
                                res.err = 42;
                                break;
                            case (int)Err.WITH_ERROR:	//アラーム
                                res.err = 43;
                                break;
                            default:
                                res.err = 42;
                                break;
                        }

                        // 表取得 (EMR)
                        if (responseData.EmergencyRecord == (int)EMR.EMERGENCY)
                        {
                            // res.emr is 1 only for EMR.EMERGENCY and 0 for any other value.
                            res.emr = 1;
                        }
                        else
                        {
                            res.emr = 0;
                        }

                        // 表取得 (SDBackUp)
                        if (PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_MANUALRECORDING))
                        {
                            // The SD backup indicator needs manual recording permission and the SD
                            // record button pressed. With the button pressed, ImageData chooses
                            // between code 44 with StateSD.DATA and code 45 with StateSD.STOP; in
                            // every other case only stateSdBackup is set to OFF, and res.SdBuckup
                            // and res.stateSdData keep their earlier values.
                            if (responseData.SDRecordButton == (int)SD_REBUT.ON)	// SD記録ボタン押下中
                            {
                                if (responseData.ImageData == (int)SD_IMG.DATA)	// SD記録ボタン押下情報
                                {
                                    res.SdBuckup = 44;                          // SDBackUp
                                    res.stateSdData = (int)StateSD.DATA;
                                }
                                else
                                {
                                    res.SdBuckup = 45;                          // SDBackUpStop
                                    res.stateSdData = (int)StateSD.STOP;
                                }

                                res.stateSdBackup = (int)StateSdBackup.ON;
                            }
                            else
                            {
                                res.stateSdBackup = (int)StateSdBackup.OFF;
                            }
                        }
                        else
                        {
                            res.stateSdBackup = (int)StateSdBackup.OFF;
                        }

                        // ダウンロード表示
                        if (responseData.LivePlay == (int)LPP.LIVE_PLAY && areaMode == (int)AreaMode.ONE && flgDownloadForm == false)
                        {
                            // ライブ再生
                            if (controlPanelChecked == true)
                            {           // 制御枠
                                // The three download menu items are enabled only for live playback
                                // in single-area mode with no download form open and the control
                                // panel checked; this method never disables them.
                                cmnDownload.Enabled = true;
                                cmnQuickDownload.Enabled = true;
                                cmnQuickDownloadAll.Enabled = true;
                            }
                        }

                        // Passing false sets the alarm, error and recording frame flags to 0 for
                        // VI and ASR500; every other device gets 1.
                        if (iconType == "ASR500" || iconType == "VI")
                        {
                            this.DisplayPartialStatusBar(ref res, false);
                        }
                        else
                        {
                            this.DisplayPartialStatusBar(ref res, true);
                        }
                        #endregion

                        // isAudio is true only when SetRecorderAudioIcon reported audio icons; on
                        // every other path, including SD playback, the audio fields are cleared
                        // here so icons from a previous poll do not linger.
                        if (!isAudio)
                        {
                            this.NonDisplayAudioIcon(ref res);
                        }
                    }
                    else
                    {
                        // With no status data the main fields go back to their defaults, the frame
                        // flags still follow the icon type, and audio is hidden.
                        this.InitializeStatusBar(ref res);

                        if (iconType == "ASR500" || iconType == "VI")
                        {
                            this.DisplayPartialStatusBar(ref res, false);
                        }
                        else
                        {
                            this.DisplayPartialStatusBar(ref res, true);
                        }

                        this.NonDisplayAudioIcon(ref res);
                    }

                    responseData = null;
                }
                else
                {
                    // Status command not OK: the base fields are reset first and then overwritten
                    // from the image area control's own SD and playback state. mode and speed
                    // start at 0 and stay 0 while playback is stopped, so the change check below
                    // treats stopped as mode 0, speed 0.
                    this.InitializeStatusBar(ref res);

                    int mode = 0;
                    int speed = 0;

                    //再生停止中はSDカードの記録状態を確認する
                    if (this.uiaImageArea.PlayState == PlayStateSelectArea.PlayStop)
                    {
                        // SD recording state is read only while the selected area is stopped and
                        // the control reports that the equipment supports the SD status command;
                        // otherwise the frames are hidden and res.rec keeps the value set by
                        // InitializeStatusBar.
                        if (uiaImageArea.CheckSDStatusCommand(this.uiaImageArea.SelectAreaInfo.equipmentID))
                        {
                            //SD状態取得処理
                            Boolean isRecording = false;
                            var isSd = false;
                            var isStream2 = false;

                            // checkSD sets isSd when the first camera of the equipment supports SD
                            // playback with SD-record metadata, and isStream2 when it supports a
                            // second SD stream; both stay false if the camera query fails.
                            checkSD(this.uiaImageArea.SelectAreaInfo.equipmentID, ref isSd, ref isStream2);

                            //表示あり
                            if (isSd)
                            {
                                //前回取得したSD状態を取得する。
                                int areaSatus1 = 0;
                                int areaSatus2 = 0;
                                uiaImageArea.GetPastSDStatusSelectArea(1, ref areaSatus1);
                                uiaImageArea.GetPastSDStatusSelectArea(2, ref areaSatus2);

                                this.DisplayPartialStatusBar(ref res, false);//回転中・状態表示内にあるアイコンを表示させないための処理

                                //録画状態用枠の表示
                                DisplayRecStatusBar(ref res, true);

                                //SD状態取得処理
                                Int32 SDStatusAS_DV1 = 0;
                                Int32 SDStatusAS_DV2 = 0;

                                // A single-stream camera reads only stream 1; a two-stream camera
                                // reads both streams and stores both as the new past states.
                                if (!isStream2)
                                {
                                    //AS-DVカメラのみの場合
                                    uiaImageArea.GetSDRecordingStateSelectArea(1, ref SDStatusAS_DV1);

                                    // Either error code means the state cannot be shown, so it
                                    // counts as not recording; otherwise recording is any value
                                    // whose bitwise AND with SD_REC_ON_STATE_FLAG is nonzero.
                                    if (SDStatusAS_DV1 == SD_REC_HEADER_INFO_ERROR || SDStatusAS_DV1 == SD_REC_OTHER_ERROR)
                                    {
                                        //表示NG値かどうかのチェック
                                        isRecording = false;
                                    }
                                    else
                                    {
                                        //記録中かどうかのチェック(ビット演算)
                                        if ((SDStatusAS_DV1 & SD_REC_ON_STATE_FLAG) != 0x0)
                                        {
                                            isRecording = true;
                                        }
                                    }

                                    //Streem1取得をPastSDStatusSelectAreaに記録(filnal用)
                                    uiaImageArea.SetPastSDStatusSelectArea(1, SDStatusAS_DV1);
                                    // Stream 2's past state is stored as 0 because a single-stream
                                    // camera has no second stream to read.
                                    uiaImageArea.SetPastSDStatusSelectArea(2, 0); //AS-DVカメラのみなので0を入れる
                                }
                                else
                                {
                                    //AS-DV2カメラ
                                    uiaImageArea.GetSDRecordingStateSelectArea(1, ref SDStatusAS_DV1);
                                    uiaImageArea.GetSDRecordingStateSelectArea(2, ref SDStatusAS_DV2);

                                    // An error code on either stream makes the result not
                                    // recording even if the other stream carries the recording
                                    // flag; without errors the flag on either stream is enough.
                                    // For example stream 1 recording and stream 2 idle gives
                                    // recording, while stream 1 recording and stream 2 returning
                                    // an error code gives not recording.
                                    if (SDStatusAS_DV1 == SD_REC_HEADER_INFO_ERROR || SDStatusAS_DV1 == SD_REC_OTHER_ERROR || SDStatusAS_DV2 == SD_REC_HEADER_INFO_ERROR || SDStatusAS_DV2 == SD_REC_OTHER_ERROR)
                                    {
                                        //表示NG値かどうかのチェック
                                        isRecording = false;
                                    }
                                    else
                                    {
                                        //記録中かどうかのチェック(ビット演算) (Stream1 or Stream2)
                                        if ((SDStatusAS_DV1 & SD_REC_ON_STATE_FLAG) != 0x0 || (SDStatusAS_DV2 & SD_REC_ON_STATE_FLAG) != 0x0)
                                        {
                                            isRecording = true;
                                        }
                                    }

                                    //Streem1取得をPastSDStatusSelectAreaに記録(filnal用)
                                    uiaImageArea.SetPastSDStatusSelectArea(1, SDStatusAS_DV1);
                                    uiaImageArea.SetPastSDStatusSelectArea(2, SDStatusAS_DV2);
                                }

                                //ステータス更新処理
                                if (isRecording)
                                {
                                    //記録中状態を通知
                                    res.rec = 39;
                                }
                                else
                                {
                                    //非記録中状態を通知
                                    res.rec = 38;
                                }
                            }
                            else
                            {
                                //カメラがSD機能に対応していない場合
                                this.DisplayPartialStatusBar(ref res, false);
                            }
                        }
                        else
                        {
                            //SD状態取得に対応していない場合
                            this.DisplayPartialStatusBar(ref res, false);
                        }

                        // Stopped playback always reports the stop state code, whatever the SD
                        // check found.
                        res.state = 15;                              // 停止
                    }
                    else
                    {
                        //再生中の場合
                        this.DisplayPartialStatusBar(ref res, false);

                        // During playback the mode and speed come from the image area control for
                        // the selected position rather than from a recorder.
                        this.uiaImageArea.GetCameraPlaySatus(uiaImageArea.SelectPositon, out mode, out speed);

                        // Modes 0 to 5 map to 15 and 21 to 25, the same codes the recorder branch
                        // uses when SDPlayMode is nonzero; any other mode falls back to 15.
                        switch (mode)
                        {
                            case 0:
                                res.state = 15;                              // 停止
                                break;
                            case 1:
                                res.state = 21;                              // 再生
                                break;
                            case 2:
                                res.state = 22;                              // 一時停止
                                break;
                            case 3:
                                res.state = 23;                              // 巻戻し
                                break;
                            case 4:
                                res.state = 24;                              // 早送り
                                break;
                            case 5:
                                res.state = 25;                              // 一時停止再生
                                break;
                            default:
                                res.state = 15;                              // 停止←デフォルト値(引数の初期値)
                                break;
                        }

                        // Only speeds 0 to 5 are mapped, to step codes 26 to 31; speed 6 or any
                        // other value shows as 26, so codes 32 and 33 from the recorder branch
                        // never come from this path.
                        switch (speed)
                        {
                            case 0:
                                res.step = 26;                               //x1
                                break;
                            case 1:
                                res.step = 27;                               //x2
                                break;
                            case 2:
                                res.step = 28;                               //x4
                                break;
                            case 3:
                                res.step = 29;                               //x8
                                break;
                            case 4:
                                res.step = 30;                               //x16
                                break;
                            case 5:
                                res.step = 31;                               //x32
                                break;
                            default:
                                res.step = 26;                               //x1←デフォルト値(引数の初期値)
                                break;
                        }
                    }

                    // On a change of mode or speed the new values are reported, any saved volume
                    // in _volume2317 is dropped, and with the security filter option in
                    // single-area mode ChangeStateVisibilityEnhancement is called before
                    // _prevState and _prevSpeed are updated, for the same ordering reason as in
                    // the recorder branch.
                    if (mode != _prevState || speed != _prevSpeed)
                    {
                        res.playMode = mode;
                        res.playSpeed = speed;

                        _volume2317 = 0;

                        //Site1マスク、または品証拡張が有効の場合
                        if (ConstantManager.OptionList.Contains(OptionFunction.SecurityFilter) && this.uiaImageArea.AreaMode == AreaMode.ONE)
                        {
                            // ChangeStateVisibilityEnhancement reads only PlayMode and PlaySpeed
                            // from this object.
                            StatusInfoData info = new StatusInfoData();
                            info.SDPlayMode = 1;
                            info.PlayMode = mode;
                            info.PlaySpeed = speed;

                            this.ChangeStateVisibilityEnhancement(info);
                        }

                        _prevState = mode;
                        _prevSpeed = speed;
                    }

                    // The rest of the camera status is left to
                    // QueryCommandGetIndependentCameraStatus, which receives the same audio
                    // arguments.
                    this.QueryCommandGetIndependentCameraStatus(ref res, audioLivePlay, soundState, volume, volume2317);
                }

                commandInfo = null;

            }
            else
            {
                // No equipment selected: default codes, all three frames shown, no audio.
                this.InitializeStatusBar(ref res);
                this.DisplayPartialStatusBar(ref res, true);

                this.NonDisplayAudioIcon(ref res);
            }

            queryParam = null;
        }



        /// <summary>
        /// SD記録関連をチェック
        /// </summary>
        /// <param name="equipmentId">比較対象のデバイスのEquipmentId</param>
        /// <param name="sdEnable1">Stream1はSDモードかどうか</param>
        /// <param name="stream2">カメラのstream2は録画かどうか</param>
        private void checkSD(int equipmentId, ref Boolean sdEnable1, ref Boolean stream2)
        {
            // checkSD only ever sets its two flags to true and never back to false, so the caller
            // must pass them in as false; the caller in GetStatus does.
            CommandInfo commandInfoTmp;
            string dispCatalogName = "";
            string versionNo = "";

            // The camera list is read only if the camera info command is available and answers OK;
            // otherwise both flags stay as passed in and the log lines below report an empty
            // catalog name and version.
            PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out commandInfoTmp);
            if (commandInfoTmp != null && commandInfoTmp.CommandStatus == CommandStatus.OK)
            {
                Collection<CameraModel> cameraInfo = new Collection<CameraModel>();

                if ((uint)MethodReturn.RET_OK == ASDBRemoteObjectWrapper.GetCameraList(equipmentId, ref cameraInfo))
                {
                    // Only the first camera in the list is examined because the loop breaks after
                    // one pass; an empty list leaves both flags unchanged.
                    foreach (CameraModel ev in cameraInfo)
                    {
                        dispCatalogName = ev.DispCatalogName;
                        versionNo = ev.VersionNo;

                        // Stream 1 counts as SD-capable only when both the SD play check and the
                        // SD-record metadata check pass for the same catalog name and version.
                        if (CapabilityInfoCommon.CheckSDPlay(dispCatalogName, versionNo) && CapabilityInfoCommon.CheckMetaTypeSdrec(dispCatalogName, versionNo))
                        {
                            sdEnable1 = true;
                        }

                        if (CapabilityInfoCommon.CheckSDStream2(dispCatalogName, versionNo))
                        {
                            //スト2 CapabilitySDStream2の値がtrueの場合
                            stream2 = true;
                        }
                        break;
                    }
                }
            }

            // Missing capabilities are logged at Info level with the catalog name and version that
            // were checked, which are empty strings if no camera was read.
            if (sdEnable1 == false)
            {
                APLog.Print("LiveMainFormIP", APLog.LogLevel.Info, "checkSD() SD Status doesn't exist. " + dispCatalogName + ", Version = " + versionNo);
            }
            if (stream2 == false)
            {
                APLog.Print("LiveMainFormIP", APLog.LogLevel.Info, "checkSD() SD stream2 doesn't exist. " + dispCatalogName + ", Version = " + versionNo);
            }
        }

        /// <summary>
        /// 再生/逆再生 状態取得
        /// ※ EVの中で、SDメモリーカードに記録された映像を再生中か、確認
        /// </summary>
        /// <returns>True:対応/False:非対応</returns>
        private bool CheckSdOperation(ImageAreaUC.ImageInfo imageInfo)
        {
            // Returns true only for EvZG equipment. When CapabilityInfo is "True" the answer comes
            // from CheckSDInfomation for the camera's catalog name and version, and is false if
            // the camera info command or lookup fails; otherwise SDMemoryCardDownload equal to
            // "True" is enough. Both are exact, case-sensitive string comparisons, so "true"
            // counts as false.
            var soFarSoGood = false;

            if (imageInfo.equipmentType == (int)Equipment.EquipmentType.EvZG)
            {
                if ("True" == EquipmentManager.Instance.GetInfo(imageInfo.equipmentID, "CapabilityInfo", null))
                {
                    CommandInfo commandInfoTmp;

                    //カメラバージョンの確認
                    PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out commandInfoTmp);
                    if (commandInfoTmp != null && commandInfoTmp.CommandStatus == CommandStatus.OK)
                    {
                        CameraModel cameraInfo = null;
                        // The camera is looked up by the area's camera id, not its equipment id.
                        if ((uint)MethodReturn.RET_OK == ASDBRemoteObjectWrapper.GetCameraInfo(imageInfo.cameraID, ref cameraInfo))
                        {
                            soFarSoGood = CapabilityInfoCommon.CheckSDInfomation(cameraInfo.DispCatalogName, cameraInfo.VersionNo);
                        }
                    }
                }
                else if ("True" == EquipmentManager.Instance.GetInfo(imageInfo.equipmentID, "SDMemoryCardDownload", null))
                {
                    soFarSoGood = true;
                }
            }

            return soFarSoGood;
        }

        /// <summary>
        /// ステータスの変更に伴い、映像品質向上機能の表示を変更する
        /// </summary>
        /// <param name="statusInfo">状態取得結果</param>
        private void ChangeStateVisibilityEnhancement(StatusInfoData statusInfo)
        {
            // Acts only in single-area mode, using PlayMode and PlaySpeed of the new status
            // together with _prevState and _prevSpeed, which still hold the previous poll's values
            // because both callers update them afterwards.
            if (this.uiaImageArea.AreaMode == AreaMode.ONE)
            {
                if (this.uiaImageArea.EnhancementMode == true)  //　映像品質向上機能が有効な場合
                {
                    // 再生速度変更→初期状態→再生速度変更、と繰り返すと、こちらが実行されて無効になっている可能性があるので、有効に戻す
                    //　再生速度変更
                    if ((statusInfo.PlayMode > 1 && statusInfo.PlayMode < 5) || statusInfo.PlaySpeed > 1)
                    {
                        // With enhancement on, play modes 2 to 4 or any speed above 1 clear the
                        // enhancement; otherwise, if the previous mode or speed was above 1, the
                        // enhancement info for the selected position is reapplied. For example
                        // previous speed 2 followed by mode 1 and speed 0 calls
                        // SetEnhancementInfo.
                        this.uiaImageArea.ClearVisibilityEnhancement(false);
                    }
                    else
                    {
                        // 初期状態(再生速度による変更から再生状態化、ならば再設定を行う)
                        if (this._prevState > 1 || this._prevSpeed > 1)
                        {
                            this.uiaImageArea.SetEnhancementInfo(this.uiaImageArea.SelectPositon);
                        }

                        // Mode 5 can clear the enhancement right after it was reapplied: it is
                        // cleared when the VisibilityEnhancement_SuspendMode constant is not 1, or
                        // when the selected enhancement mode is 0 or lies in 4 to 7. For example
                        // constant 1 with select mode 2 keeps it, and constant 1 with select mode
                        // 5 clears it.
                        if (statusInfo.PlayMode == 5)
                        {
                            // Suspendモードが拡張無効のモードの場合の処理
                            if (ConstantManager.Instance.GetAsInt("VisibilityEnhancement_SuspendMode") != 1 ||
                                (this.uiaImageArea.EnhancementInfo.EnhancementSelectMode == 0 ||
                                 (this.uiaImageArea.EnhancementInfo.EnhancementSelectMode >= 4 &&
                                  this.uiaImageArea.EnhancementInfo.EnhancementSelectMode <= 7)))
                            {
                                this.uiaImageArea.ClearVisibilityEnhancement(false);
                            }
                        }
                    }
                }

                // The mask uses a wider test than the enhancement: any mode above 1, including 5,
                // or any speed above 1 switches the mask area off, and coming back to mode and
                // speed of 1 or less after a higher value switches it on again.
                if (this.uiaImageArea.MaskMode == true)         // マスク機能が有効な場合
                {
                    // 再生速度変更
                    if (statusInfo.PlayMode > 1 || statusInfo.PlaySpeed > 1)
                    {
                        this.uiaImageArea.SetMaskArea(this.uiaImageArea.SelectPositon, false);
                    }
                    else
                    {
                        // 初期状態(再生速度による変更から再生状態化、ならば再設定を行う)
                        if (this._prevState > 1 || this._prevSpeed > 1)
                        {
                            this.uiaImageArea.SetMaskArea(this.uiaImageArea.SelectPositon, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// レコーダー系のアイコンを取得
        /// </summary>
        /// <param name="res"></param>
        /// <param name="responseData"></param>
        /// <param name="audioLivePlay"></param>
        /// <param name="soundState"></param>
        /// <param name="volume"></param>
        private bool SetRecorderAudioIcon(ref ClGetStatusNtyData res, StatusInfoData responseData, bool audioLivePlay, int soundState, int volume, int volume2317)
        {
            // ライブ再生
            if (responseData.LivePlay == (int)LPP.LIVE)
            {
                // For live video, a getTarget of 2 takes audio from the camera itself through its
                // own status command queried by camera id; any other target uses the audio channel
                // lists in the recorder's response.
                if (this.uiaImageArea.SelectAreaInfo.getTarget == 2)
                {
                    // カメラ直接
                    QueryCommandParameter queryParamTmp = new QueryCommandParameter();
                    queryParamTmp.EquipmentId = this.uiaImageArea.SelectAreaInfo.cameraID;
                    CommandInfo commandInfo = CommandManager.Instance.QueryCommand(COMMAND_TYPE_CAMERASTATUS, queryParamTmp);
                    if (commandInfo.CommandStatus == CommandStatus.OK)
                    {
                        // GetCameraStatus fills the audio fields itself, so true is returned and
                        // GetStatus keeps them.
                        this.GetCameraStatus(ref res, commandInfo, audioLivePlay, soundState, volume, volume2317);
                        return true;
                    }
                    else
                    {
                        // The method still returns false after clearing here, so GetStatus clears
                        // the audio fields a second time.
                        this.NonDisplayAudioIcon(ref res);
                    }
                }
                else
                {
                    // NR/NE/IU/HD500 出力対応音声ありの場合
                    if (responseData.AudioCameraChannel != null && responseData.AudioCameraChannel.Count >= this.uiaImageArea.SelectAreaInfo.cameraCH && audioLivePlay != false && this.uiaImageArea.AudioArea)
                    {
                        // The channel lists are indexed directly by the camera channel number.
                        // Sound is shown only when the channel has audio and its live audio flag
                        // is 1; for example cameraCH 3 with AudioCameraChannel[3] equal to 2 and
                        // LiveAudioChannel[3] equal to 1 calls SetSoundIcon. This path sets only
                        // the sound field and leaves the mic and audio mode fields as they were.
                        if (responseData.AudioCameraChannel[this.uiaImageArea.SelectAreaInfo.cameraCH] != 0 && responseData.LiveAudioChannel[this.uiaImageArea.SelectAreaInfo.cameraCH] == 1)
                        {
                            // 音声通知FLAG中
                            this.SetSoundIcon(ref res, soundState);
                        }
                        else
                        {
                            // 音声通知FLAG以外
                            res.soundStateNtyData = ClSoundStateNtyData.SoundType.NON;
                        }
                    }
                    else
                    {
                        // 上記以外
                        res.soundStateNtyData = ClSoundStateNtyData.SoundType.NON;
                    }
                    // Returns true even when the sound icon was set to NON, so GetStatus does not
                    // clear the mic and mode fields on this path.
                    return true;
                }
            }
            else if (responseData.LivePlay == (int)LPP.LIVE_PLAY && this.uiaImageArea.AudioArea && audioLivePlay == true)
            {
                // During live playback the sound icon is shown only for the listed icon types,
                // with an audio area and audioLivePlay on; this icon type comes from the selected
                // area info, not from the EquipmentManager lookup in GetStatus. Any other type
                // falls through to return false.
                if (this.uiaImageArea.SelectAreaInfo.iconType == "ND200" ||
                    this.uiaImageArea.SelectAreaInfo.iconType == "ND400" ||
                    this.uiaImageArea.SelectAreaInfo.iconType == "HD600" ||
                    this.uiaImageArea.SelectAreaInfo.iconType == "ASR500" ||
                    this.uiaImageArea.SelectAreaInfo.iconType == "NV200" ||
                    this.uiaImageArea.SelectAreaInfo.iconType == "NX400" ||
                    this.uiaImageArea.SelectAreaInfo.iconType == "NX200" ||
                    this.uiaImageArea.SelectAreaInfo.iconType == "NX300" ||
                    this.uiaImageArea.SelectAreaInfo.iconType == "NX100" ||
                    this.uiaImageArea.SelectAreaInfo.iconType == "NU101" ||
                    this.uiaImageArea.SelectAreaInfo.iconType == "NU201" ||
                    this.uiaImageArea.SelectAreaInfo.iconType == "NU300" ||
                    this.uiaImageArea.SelectAreaInfo.iconType == "NU301" ||
                    this.uiaImageArea.SelectAreaInfo.iconType == "NX210" ||
                    this.uiaImageArea.SelectAreaInfo.iconType == "NX310" ||
                    this.uiaImageArea.SelectAreaInfo.iconType == "NX410" ||
                    this.uiaImageArea.SelectAreaInfo.iconType == "NX510"
                   )
                {
                    SetSoundIcon(ref res, soundState);
                    return true;
                }
            }

            // False tells GetStatus to clear all audio fields.
            return false;
        }

        /// <summary>
        /// ステータスバーの初期化
        /// </summary>
        /// <param name="res"></param>
        private void InitializeStatusBar(ref ClGetStatusNtyData res)
        {
            // Resets the main status codes; state uses 46 rather than the 15 used by the mapping
            // switches. The alarm, error, emergency, buffer and SD backup code fields and the
            // frame flags are not touched, so callers set the frame flags separately.
            res.state = 46;                                 // 停止
            res.step = 26;                                  // ×1
            res.copy = 34;                                  // COPY
            res.dell = 36;                                  // デリート
            res.rec = 38;                                   // 非記録中
            res.stateSdBackup = (int)StateSdBackup.OFF;     // SDバックアップ表示なし
        }

        /// <summary>
        /// ステータス情報の一部を、点灯/消灯する
        /// </summary>
        /// <param name="res">情報</param>
        /// <param name="value">true : 表示対象 </param>
        private void DisplayPartialStatusBar(ref ClGetStatusNtyData res, bool value)
        {
            // Turns the flag into 1 or 0 and applies it to all three frames at once: alarm, error
            // and recording.
            int flg = 0;
            if (value == true)
            {
                flg = 1;
            }
            else
            {
                flg = 0;
            }
            res.stateAlarm = flg;
            res.stateError = flg;
            res.stateRec = flg;
        }

        #endregion
    }
}
