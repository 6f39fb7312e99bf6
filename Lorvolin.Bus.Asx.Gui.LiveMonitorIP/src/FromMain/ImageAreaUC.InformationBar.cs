/*
 * Refreshes one image area's information bar on the ImageAreaUC control. Text area A gets the
 * camera name, text area B gets either the alarm message or the equipment's formatted local time,
 * and the icon shows alarm, recording, sleep, buffering or nothing. In alarm mode the bar is
 * filled and the method returns early. Otherwise, when the selected area is an ASR500 or VI device
 * with the same equipment ID as this area's video control, the status and live commands are
 * queried and play mode, speed, buffering and per-channel audio flags are written into the
 * caller's ref status record; multi-live audio receive may also be switched on or off. It then
 * reads the time and chooses the icon from recorder status, or, when that status query fails, from
 * SD recording states, with error logging and an SDStreamError event; state kept between calls
 * lives in the ref arguments and in the fields _pastAudioRcvEnable and
 * lastAudioCameraChannelState.
 */
using System;
using System.Windows.Forms;    // ポップアップ表示の為

using System.Threading;       //For Thread

using ASM970.Lib.EvApi;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.Commands;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.FW.DateLib;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// 映像表示用UserControl
    /// </summary>
    public partial class ImageAreaUC : UserControl
    {

        #region メソッド

        //ASR500対応 時刻合わせ
        /// <summary>
        /// 映像表示画面情報更新
        /// </summary>
        /// <param name="imageInformationBar">映像表示画面情報</param>
        /// <param name="iVideoActiveX">ActiveX</param>
        /// <param name="tag">更新するエリア位置</param>
        private void ChangeInformationBar(ImageInformationBar imageInformationBar, IVideoActiveX iVideoActiveX ,
            int tag, ref bool ASR500StatusNotice, ref int ASR500EquipmentId, ref StatusInfoData ASR500StatusInfo, ref bool asr500AudioCheck , ref bool asr500First )
        {
            // 引数チェック
            if (imageInformationBar == null || iVideoActiveX == null)
            {
                // Returns before touching the bar when either argument is null, because every
                // later branch dereferences both of them.
                return;
            }

            // アラーム表示の場合
            if (_alarmMode)
            {
                // サムネイル一覧表示
                if (_areaMode == AreaModeType.FourMMode)
                {
                    // クリック位置のみ表示
                    if (_selectPositon == tag)
                    {
                        // In the four-thumbnail mode only the tile at the clicked position gets
                        // its camera name written; the other tiles keep whatever text area A they
                        // already showed.
                        imageInformationBar.TextAreaA = _area[tag].imageInfo.cameraName;
                    }
                }
                // １画面・８画面表示
                else
                {
                    // In the single and eight-area layouts every area shows its own camera name.
                    imageInformationBar.TextAreaA = _area[tag].imageInfo.cameraName;
                }

                // In alarm mode text area B holds the alarm message instead of the time.
                imageInformationBar.TextAreaB = _area[tag].imageInfo.additionImageInfo.alarmMessage;
                imageInformationBar.IconImage = ImageInformationBar.IconImageType.Alarm;

                // Returning here keeps the alarm icon and the alarm text, because the time, audio
                // and recorder-status steps below would overwrite them.
                return;
            }

            #region ASR500 ネットワークトラブルポップアップ対応
            // The ASR500 block is keyed on the currently selected area (SelectAreaInfo), not on
            // the area being refreshed. Only the area whose video control carries the selected
            // equipment ID updates the caller's status record.
            if (SelectAreaInfo.iconType == "ASR500" || SelectAreaInfo.iconType == "VI")
            {
                // An equipment ID of 0 marks a selected area with no equipment, so nothing in the
                // status record is touched.
                if (SelectAreaInfo.equipmentID != 0)
                {
                    // With a hosted UserControl the full status refresh runs. Without one, and
                    // with a matching equipment ID, the status record is only reset to idle play
                    // values further down.
                    if (iVideoActiveX.UserControl != null)
                    {
                        if (SelectAreaInfo.equipmentID == iVideoActiveX.EquipmentId)
                        {
                            // Both values go back through ref, so the caller learns that its
                            // status record now describes this equipment.
                            ASR500StatusNotice = true;
                            ASR500EquipmentId = iVideoActiveX.EquipmentId;

                            QueryCommandParameter queryStatusPara = new QueryCommandParameter();
                            // The status query uses this area's equipment ID from _area[tag],
                            // while the match above used the video control's own EquipmentId.
                            queryStatusPara.EquipmentId = _area[tag].imageInfo.equipmentID;

                            // If the status command fails, the status record gets no play or audio
                            // update on this call; only the notice flag and the equipment ID set
                            // above are changed.
                            CommandInfo statusComandInfo = CommandManager.Instance.QueryCommand(COMMANDNAME_STATUS, queryStatusPara);
                            if (statusComandInfo.CommandStatus == CommandStatus.Success)
                            {
                                // The device's maximum camera count sets how many audio channel
                                // entries the status record must hold.
                                int cameraChannel = ((IStatus)statusComandInfo.Command).GetMaxCameraCount();

                                // Both channel collections are grown so that their keys run from 1
                                // up to the camera count, and they are never shrunk. Example:
                                // Count is 2 and the camera count is 4, so keys 3 and 4 are added
                                // to both with value 0. LiveAudioChannel gets the same keys
                                // without its own count check, so the two collections are expected
                                // to stay the same size.
                                if (((ASR500StatusInfo.AudioCameraChannel != null)))
                                {
                                    if (cameraChannel > ASR500StatusInfo.AudioCameraChannel.Count)
                                    {
                                        for (int addChannel = ASR500StatusInfo.AudioCameraChannel.Count + 1;
                                            addChannel <= cameraChannel; addChannel++)
                                        {
                                            ASR500StatusInfo.AudioCameraChannel.Add(addChannel, 0);
                                            ASR500StatusInfo.LiveAudioChannel.Add(addChannel, 0);//2013.08.19 ライブ音声判別
                                        }
                                    }
                                }
                                // The control's current play status, read up front, feeds the
                                // play-mode test below.
                                int playState = 0;
                                // This is an exact runtime type comparison; any object that is not
                                // exactly a VIVideo takes the EvVideo cast.
                                if (((object)iVideoActiveX).GetType() == typeof(VIVideo))
                                {
                                    playState = ((VIVideo)iVideoActiveX).PlayStatus;
                                }
                                else
                                {
                                    playState = ((EvVideo)iVideoActiveX).PlayStatus;
                                }

                                // The play update runs when the stored PlayMode is 0, or when it
                                // is 5 and the control's current status lies from 1 to 4. Example:
                                // PlayMode 5 with status 3 enters this branch; PlayMode 5 with
                                // status 0 goes to the buffering-only branch.
                                if ((ASR500StatusInfo.PlayMode == 0) ||
                                    ((ASR500StatusInfo.PlayMode == 5) &&
                                    ((playState >= 1) &&
                                    (playState <= 4))))
                                {
                                    // In live mode the live, speed and copy values are cleared,
                                    // and the play mode is then read again from the live command's
                                    // multi-live control.
                                    if (_playState == PlayStateType.LiveMode)
                                    {
                                        ASR500StatusInfo.LivePlay = 0;
                                        ASR500StatusInfo.PlaySpeed = 0;
                                        ASR500StatusInfo.Copy = 0;

                                        //複数エリアのライブ判定
                                        QueryCommandParameter liveCommandPara = new QueryCommandParameter();
                                        if (((object)iVideoActiveX).GetType() == typeof(VIVideo))
                                        {
                                            liveCommandPara.EquipmentId = ((VIVideo)iVideoActiveX).EquipmentId;
                                        }
                                        else
                                        {
                                            liveCommandPara.EquipmentId = ((EvVideo)iVideoActiveX).EquipmentId;
                                        }
                                        // The live command for this equipment gives access to its
                                        // shared multi-live control.
                                        CommandInfo liveCmdInfo = CommandManager.Instance.QueryCommand(COMMANDNAME_LIVE, liveCommandPara);
                                        if (liveCmdInfo.CommandStatus == CommandStatus.Success)
                                        {
                                            ILive ASR500Live = (ILive)liveCmdInfo.Command;

                                            int ret = 0;
                                            if (((object)iVideoActiveX).GetType() == typeof(VIVideo))
                                            {
                                                // The area's window handle is passed so that the
                                                // multi-live control is set to this monitor. A -1
                                                // result is only logged, and processing goes on.
                                                ret = ASR500Live.setASR500CurrentMonitor(((VIVideo)iVideoActiveX).Handle);
                                            }
                                            else
                                            {
                                                ret = ASR500Live.setASR500CurrentMonitor(((EvVideo)iVideoActiveX).Handle);
                                            }
                                            if (ret == -1)
                                            {
                                                APLog.Print("ImageAreaUC", APLog.LogLevel.ERROR, "Multi UserEvAPI SetCurrentMonitor error(UpdatesInfoBar)");
                                            }
                                            // PlayMode prefers the multi-live control's status and
                                            // falls back to this area's control when none is
                                            // returned.
                                            IVideoActiveX liveEvUC = ASR500Live.getASR500MultiLiveUC();
                                            if (liveEvUC != null)
                                            {
                                                if (((object)liveEvUC).GetType() == typeof(VIVideo))
                                                {
                                                    ASR500StatusInfo.PlayMode = ((VIVideo)liveEvUC).PlayStatus;
                                                }
                                                else
                                                {
                                                    ASR500StatusInfo.PlayMode = ((EvVideo)liveEvUC).PlayStatus;
                                                }
                                            }
                                            else
                                            {
                                                if (((object)iVideoActiveX).GetType() == typeof(VIVideo))
                                                {
                                                    ASR500StatusInfo.PlayMode = ((VIVideo)iVideoActiveX).PlayStatus;
                                                }
                                                else
                                                {
                                                    ASR500StatusInfo.PlayMode = ((EvVideo)iVideoActiveX).PlayStatus;
                                                }
                                            }

                                            ASR500Live = null;
                                        }
                                        else
                                        {
                                            // If the live command query fails, PlayMode is taken
                                            // from this area's control directly.
                                            if (((object)iVideoActiveX).GetType() == typeof(VIVideo))
                                            {
                                                ASR500StatusInfo.PlayMode = ((VIVideo)iVideoActiveX).PlayStatus;
                                            }
                                            else
                                            {
                                                ASR500StatusInfo.PlayMode = ((EvVideo)iVideoActiveX).PlayStatus;
                                            }
                                        }
                                        liveCommandPara = null;
                                        liveCmdInfo = null;
                                    }
                                    else
                                    {
                                        // Outside live mode the status is read again. A status of
                                        // 0 clears live, speed and copy; any other status sets
                                        // LivePlay to 1 and copies the control's speed.
                                        if (((object)iVideoActiveX).GetType() == typeof(VIVideo))
                                        {
                                            playState = ((VIVideo)iVideoActiveX).PlayStatus;
                                        }
                                        else
                                        {
                                            playState = ((EvVideo)iVideoActiveX).PlayStatus;
                                        }
                                        if (playState == 0)
                                        {
                                            ASR500StatusInfo.LivePlay = 0;
                                            ASR500StatusInfo.PlaySpeed = 0;
                                            ASR500StatusInfo.Copy = 0;
                                        }
                                        else
                                        {
                                            ASR500StatusInfo.LivePlay = 1;
                                            if (((object)iVideoActiveX).GetType() == typeof(VIVideo))
                                            {
                                                ASR500StatusInfo.PlaySpeed = ((VIVideo)iVideoActiveX).Speed;
                                            }
                                            else
                                            {
                                                ASR500StatusInfo.PlaySpeed = ((EvVideo)iVideoActiveX).Speed;
                                            }

                                            bool _isBufferingState = false;
                                            if (((object)iVideoActiveX).GetType() == typeof(VIVideo))
                                            {
                                                _isBufferingState = ((VIVideo)iVideoActiveX).BufferingState;
                                            }
                                            else
                                            {
                                                _isBufferingState = ((EvVideo)iVideoActiveX).BufferingState;
                                            }

                                            // Copy is raised to 1 while the control is buffering;
                                            // when it is not buffering, Copy keeps whatever value
                                            // it already had in this branch.
                                            if (_isBufferingState)
                                            {
                                                ASR500StatusInfo.Copy = 1;
                                            }
                                        }
                                        // The stored PlayMode is what the test at the top of this
                                        // block compares on the next call.
                                        if (((object)iVideoActiveX).GetType() == typeof(VIVideo))
                                        {
                                            ASR500StatusInfo.PlayMode = ((VIVideo)iVideoActiveX).PlayStatus;
                                        }
                                        else
                                        {
                                            ASR500StatusInfo.PlayMode = ((EvVideo)iVideoActiveX).PlayStatus;
                                        }
                                    }
                                }
                                else
                                {
                                    // When the play mode is outside the accepted states, only the
                                    // buffering flag is looked at, and it can only raise Copy to
                                    // 1.
                                    bool _isBufferingState = false;
                                    if (((object)iVideoActiveX).GetType() == typeof(VIVideo))
                                    {
                                        _isBufferingState = ((VIVideo)iVideoActiveX).BufferingState;
                                    }
                                    else
                                    {
                                        _isBufferingState = ((EvVideo)iVideoActiveX).BufferingState;
                                    }

                                    if (_isBufferingState)
                                    {
                                        ASR500StatusInfo.Copy = 1;
                                    }
                                }

                                // On the first call, marked by the ref flag, every channel from 1
                                // to the camera count is zeroed in both collections, and missing
                                // keys are added. Example: camera count 4 and Count 2 sets keys 1
                                // and 2 to 0 and adds keys 3 and 4. The flag is then cleared
                                // through ref so later calls skip this reset.
                                if (asr500First)
                                {
                                    int maxCameraCount = ((IStatus)statusComandInfo.Command).GetMaxCameraCount();
                                    for (int addChannel = 1;
                                        addChannel <= maxCameraCount; addChannel++)
                                    {
                                        if (addChannel > ASR500StatusInfo.AudioCameraChannel.Count)
                                        {
                                            ASR500StatusInfo.AudioCameraChannel.Add(addChannel, 0);
                                            ASR500StatusInfo.LiveAudioChannel.Add(addChannel, 0);//2013.08.19 ライブ音声判別
                                        }
                                        else
                                        {
                                            ASR500StatusInfo.AudioCameraChannel[addChannel] = 0;
                                            ASR500StatusInfo.LiveAudioChannel[addChannel] = 0;//2013.08.19 ライブ音声判別
                                        }
                                    }
                                    asr500First = false;
                                }

                                // Audio detection runs only when the caller asks for it. Otherwise
                                // the saved channel state is put back into the record instead.
                                if (asr500AudioCheck)
                                {
                                    // If the control reports that audio is not possible on this
                                    // screen, no channel flag is changed on this call, but the
                                    // snapshot below is still taken.
                                    if (((EvVideo)iVideoActiveX).AudioPossibleScreen)
                                    {
                                        // In live mode the device is probed for audio support.
                                        // Outside live mode this camera's channel is simply marked
                                        // with 1.
                                        if (_playState == PlayStateType.LiveMode)
                                        {
                                            //エリアiVideoActiveXのEvAPI音声判定処理
                                            IVideoActiveX liveEvAPI = null;

                                            // The live command supplies the multi-live control
                                            // that receives the audio enable calls. If the query
                                            // fails, liveEvAPI stays null, and only the channel
                                            // flags are updated.
                                            QueryCommandParameter liveCommandPara = new QueryCommandParameter();
                                            liveCommandPara.EquipmentId = ((EvVideo)iVideoActiveX).EquipmentId;
                                            CommandInfo liveCmdInfo = CommandManager.Instance.QueryCommand(COMMANDNAME_LIVE, liveCommandPara);

                                            if (liveCmdInfo.CommandStatus == CommandStatus.Success)
                                            {
                                                ILive ASR500LiveUserEv = (ILive)liveCmdInfo.Command;
                                                if (ASR500LiveUserEv.setASR500CurrentMonitor(((EvVideo)iVideoActiveX).Handle) == -1)
                                                {
                                                    APLog.Print("ImageAreaUC", APLog.LogLevel.ERROR, "Multi UserEvAPI SetCurrentMonitor error(UpdatesInfoBar)");
                                                }

                                                liveEvAPI = ASR500LiveUserEv.getASR500MultiLiveUC();
                                            }

                                            // The device queries run only between a successful
                                            // svOpen and the svClose after the loop. When svOpen
                                            // fails, neither the channel flags nor
                                            // _pastAudioRcvEnable change.
                                            if (((EvVideo)iVideoActiveX).svOpen())
                                            {
                                                bool boolAudioRcvEnable = false;
                                                // CameraCh is one-based while the camera info index
                                                // is zero-based, and the channel collections are
                                                // keyed by CameraCh itself. Example: CameraCh 3
                                                // reads camera info 2 and writes key 3.
                                                ASM970.Lib.EvApi.CameraInfo cameraInfo = ((UserEvAPI)iVideoActiveX).GetCameraInfo(((EvVideo)iVideoActiveX).CameraCh - 1);
                                                int numDevice = ((UserEvAPI)iVideoActiveX).GetNumDevice();
                                                // The loop scans the devices for the one whose
                                                // DeviceID matches the camera's and stops at the
                                                // first match whatever the outcome.
                                                for (uint dev = 0; dev < numDevice; ++dev)
                                                {
                                                    ASM970.Lib.EvApi.DeviceInfo deviceInfo = ((UserEvAPI)iVideoActiveX).GetDeviceInfo(dev);
                                                    if (deviceInfo != null)
                                                    {
                                                        if (cameraInfo.DeviceID == deviceInfo.DeviceID)
                                                        {
                                                            // A matched device with no audio entries leaves
                                                            // audio receive disabled.
                                                            if (((UserEvAPI)iVideoActiveX).GetNumAudios(dev) <= 0)
                                                            {
                                                                break;
                                                            }

                                                            ASM970.Lib.EvApi.AudioInfo audioInfo = ((UserEvAPI)iVideoActiveX).GetAudioInfo(dev, 0);
                                                            // Audio counts as receivable only if the device's
                                                            // first audio entry exists and the lowest bit of its
                                                            // Type is set.
                                                            if ((audioInfo == null) || ((audioInfo.Type & 0x00000001) == 0))
                                                            {
                                                                break;
                                                            }
                                                            boolAudioRcvEnable = true;

                                                            break;
                                                        }
                                                    }
                                                }

                                                ((EvVideo)iVideoActiveX).svClose();

                                                // The probe result is written as 1 or 0 to this
                                                // camera's key in both channel collections.
                                                if (boolAudioRcvEnable)
                                                {

                                                    ASR500StatusInfo.AudioCameraChannel[(int)((EvVideo)iVideoActiveX).CameraCh] = 1;                           //未使用チャンネルはEvVideoに初期値を定めている。
                                                    ASR500StatusInfo.LiveAudioChannel[(int)((EvVideo)iVideoActiveX).CameraCh] = 1;                           //2013.08.19 ライブ音声判別
                                                    // The enable sequence runs in this order: pass this
                                                    // area's window handle to MultiAudioRcvEnable, copy
                                                    // volume and mute from this area's control, set
                                                    // AudioRcvEnable to 1, then start multi-live. It
                                                    // runs only when the remembered value was not
                                                    // already 1.
                                                    if (_pastAudioRcvEnable != 1)                                 //音声受信許可フラグを毎秒送信するのを防止
                                                    {
                                                        if (liveEvAPI != null)
                                                        {
                                                            ((UserEvAPI)liveEvAPI).MultiAudioRcvEnable(iVideoActiveX.UserControl.Handle);

                                                            ((EvVideo)liveEvAPI).VolumeLevel = ((EvVideo)iVideoActiveX).VolumeLevel;
                                                            ((UserEvAPI)liveEvAPI).Mute = ((EvVideo)iVideoActiveX).MuteLevel;

                                                            ((UserEvAPI)liveEvAPI).AudioRcvEnable = 1;
                                                            ((UserEvAPI)liveEvAPI).StartMultiLive();
                                                        }
                                                    }
                                                    // The remembered value is set to 1 even when no
                                                    // multi-live control was available, so a later call
                                                    // does not repeat the enable sequence for the same
                                                    // state.
                                                    _pastAudioRcvEnable = 1;
                                                }
                                                else
                                                {
                                                    ASR500StatusInfo.AudioCameraChannel[(int)((EvVideo)iVideoActiveX).CameraCh] = 0;                          //未使用チャンネルはEvVideoに初期値を定めている。
                                                    ASR500StatusInfo.LiveAudioChannel[(int)((EvVideo)iVideoActiveX).CameraCh] = 0;                          //2013.08.19 ライブ音声判別
                                                    // Audio receive is switched off on the multi-live
                                                    // control only when the remembered value was not
                                                    // already 0.
                                                    if (_pastAudioRcvEnable != 0)                                 //音声受信許可フラグを毎秒送信するのを防止
                                                    {
                                                        if (liveEvAPI != null)
                                                        {
                                                            ((UserEvAPI)liveEvAPI).AudioRcvEnable = 0;
                                                        }
                                                    }
                                                    // Recording 0 here means the next call skips the
                                                    // disable step until audio has been enabled again.
                                                    _pastAudioRcvEnable = 0;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Outside live mode the channel is marked as
                                            // audio-capable without probing the device.
                                            ASR500StatusInfo.AudioCameraChannel[(int)((EvVideo)iVideoActiveX).CameraCh] = 1;                           //未使用チャンネルはEvVideoに初期値を定めている。
                                            ASR500StatusInfo.LiveAudioChannel[(int)((EvVideo)iVideoActiveX).CameraCh] = 1;                           //2013.08.19 ライブ音声判別
                                        }
                                    }

                                    // The record's AudioCameraChannel is saved into the field
                                    // after each audio check. Calls made without audio checking
                                    // put that saved value back.
                                    lastAudioCameraChannelState = ASR500StatusInfo.AudioCameraChannel;
                                }
                                else
                                {
                                    ASR500StatusInfo.AudioCameraChannel = lastAudioCameraChannelState;              //データが初期化されるのを防止
                                    // LiveAudioChannel is also restored from the saved
                                    // AudioCameraChannel value, so both entries get the same saved
                                    // data.
                                    ASR500StatusInfo.LiveAudioChannel = lastAudioCameraChannelState;                //2013.08.19 ライブ音声判別
                                }
                            }
                            queryStatusPara = null;
                            statusComandInfo = null;
                        }
                    }
                    else if (SelectAreaInfo.equipmentID == iVideoActiveX.EquipmentId)
                    {
                        // When there is no UserControl but the equipment matches, the record is
                        // set to idle: LivePlay, PlaySpeed and PlayMode become 0, while Copy and
                        // the audio channels are left as they were.
                        ASR500StatusNotice = true;
                        ASR500EquipmentId = iVideoActiveX.EquipmentId;
                        ASR500StatusInfo.LivePlay = 0;
                        ASR500StatusInfo.PlaySpeed = 0;
                        ASR500StatusInfo.PlayMode = 0;
                    }
                }
            }
            #endregion ASR500 ネットワークトラブルポップアップ対応

            // 情報欄
            AsDateTime equipmentLocalTime = null;

            // Time is shown only when the ImageInformationBarTimeMode constant is non-zero.
            // Otherwise equipmentLocalTime stays null and text area B is cleared below.
            if (ConstantManager.Instance.GetAsInt("ImageInformationBarTimeMode") != 0)
            {
                //複数エリアのライブ判定
                if ((iVideoActiveX.UserControl != null) && (_playState == PlayStateType.LiveMode))
                {
                    //エリアiVideoActiveXのEvAPIを取得
                    QueryCommandParameter liveCommandPara = new QueryCommandParameter();
                    // In live mode with a hosted control, the time comes from the multi-live
                    // control when one is returned, and otherwise from this area's control.
                    // Outside live mode, or without a control, the time is read from this area's
                    // control directly.
                    if (((object)iVideoActiveX).GetType() == typeof(VIVideo))
                    {
                        liveCommandPara.EquipmentId = ((VIVideo)iVideoActiveX).EquipmentId;
                    }
                    else
                    {
                        liveCommandPara.EquipmentId = ((EvVideo)iVideoActiveX).EquipmentId;
                    }
                    CommandInfo liveCmdInfo = CommandManager.Instance.QueryCommand(COMMANDNAME_LIVE, liveCommandPara);
                    // If the live command query fails, no time is read, and text area B ends up
                    // empty.
                    if (liveCmdInfo.CommandStatus == CommandStatus.Success)
                    {
                        ILive ASR500Live = (ILive)liveCmdInfo.Command;

                        int ret = 0;
                        if (((object)iVideoActiveX).GetType() == typeof(VIVideo))
                        {
                            ret = ASR500Live.setASR500CurrentMonitor(((VIVideo)iVideoActiveX).Handle);
                        }
                        else
                        {
                            ret = ASR500Live.setASR500CurrentMonitor(((EvVideo)iVideoActiveX).Handle);
                        }

                        if (ret == -1)
                        {
                            // The distinct message suffix separates this failure from the same
                            // call in the play-state block.
                            APLog.Print("ImageAreaUC", APLog.LogLevel.ERROR, "Multi UserEvAPI SetCurrentMonitor error(UpdatesInfoBar2)");
                        }
                        IVideoActiveX liveEvUC = ASR500Live.getASR500MultiLiveUC();
                        if (liveEvUC != null)
                        {
                            equipmentLocalTime = getEquipmentLocalTime(liveEvUC);
                        }
                        else
                        {
                            equipmentLocalTime = getEquipmentLocalTime(iVideoActiveX);
                        }
                        ASR500Live = null;
                    }
                    liveCommandPara = null;
                    liveCmdInfo = null;
                }
                else
                {
                    //機器の時間で再生時間を取得する
                    equipmentLocalTime = getEquipmentLocalTime(iVideoActiveX);
                }
            }

            // A formatter is built on each call from the current _dateFormat and _timeNotation, so
            // changes to those fields show on the next refresh.
            if (equipmentLocalTime != null)
            {
                //フォーマッタ作成
                AsDateFormatter _formatter = new AsDateFormatter(_dateFormat, _timeNotation);
                imageInformationBar.TextAreaB = _formatter.FormatDateTime(equipmentLocalTime);
                _formatter = null;
            }
            else
            {
                // Text area B is emptied so that an old time does not stay visible when no time
                // could be read.
                imageInformationBar.TextAreaB = "";
            }

            // サムネイル一覧表示
            if (_areaMode == AreaModeType.FourMMode)
            {
                // クリック位置のみ表示
                if (_selectPositon == tag)
                {
                    // The camera-name rule is the same as in the alarm path above.
                    imageInformationBar.TextAreaA = _area[tag].imageInfo.cameraName;
                }
            }
            // １画面・８画面表示
            else
            {
                imageInformationBar.TextAreaA = _area[tag].imageInfo.cameraName;
            }

            // メッセージ表示位置下の画像クリア
            imageInformationBar.IconImage = ImageInformationBar.IconImageType.RecOff;

            //ステータス情報取得用のパラメータを設定
            QueryCommandParameter queryStatusPara2 = new QueryCommandParameter();
            // An area with equipment ID 0 keeps the RecOff icon set just above, and no status is
            // queried.
            queryStatusPara2.EquipmentId = _area[tag].imageInfo.equipmentID;
            if (queryStatusPara2.EquipmentId != 0)
            {
                //ステータス情報取得
                CommandInfo statusComandInfo2 = CommandManager.Instance.QueryCommand(COMMANDNAME_STATUS, queryStatusPara2);
                // A successful status query sets the icon from recorder information. A failed one
                // falls through to the SD status path in the else branch.
                if (statusComandInfo2.CommandStatus == CommandStatus.Success)
                {
                    //記録装置状態取得
                    StatusInfoData statusInfo = new StatusInfoData();
                    // The freshly created StatusInfoData is replaced at once by the recorder
                    // information; a null result leaves the icon as RecOff.
                    statusInfo = ((IStatus)statusComandInfo2.Command).AcquisitionRecorderInfo();
                    if (statusInfo != null)
                    {
                        //カメラ番号取得
                        int cameraCh = _area[tag].imageInfo.cameraCH;
                        //記録装置が生存中かの判定
                        if (statusInfo.Sleep == true)
                        {
                            // A sleeping recorder shows the sleep icon and skips the per-channel
                            // recording check.
                            APLog.PrintEx("LiveIP", APLog.LogLevel.ERROR, "Recorder sleep state");
                            //スリープアイコン設定
                            imageInformationBar.IconImage = ImageInformationBar.IconImageType.Sleep;
                        }
                        else
                        {
                            // Both branches log at error level, so every refresh of an awake
                            // recorder writes this line.
                            APLog.PrintEx("LiveIP", APLog.LogLevel.ERROR, "Recorder rec state");
                            //記録中ファイルの存在確認
                            if (statusInfo.RecordChannel.Count >= cameraCh)
                            {
                                //記録インジケータ状態判別
                                switch (statusInfo.RecordChannel[cameraCh])
                                {
                                    //記録停止
                                    case 0:
                                        // The channel's recording value maps to icons: 0 gives
                                        // RecOff, 1 to 4 give RecOn, and any other value falls to
                                        // the default RecOff. The check before the switch reads
                                        // the entry only when the channel count is at least the
                                        // camera channel number.
                                        imageInformationBar.IconImage = ImageInformationBar.IconImageType.RecOff;
                                        break;
                                    //記録中
                                    case 1:
                                        imageInformationBar.IconImage = ImageInformationBar.IconImageType.RecOn;
                                        break;
                                    //アラーム記録中
                                    case 2:
                                        imageInformationBar.IconImage = ImageInformationBar.IconImageType.RecOn;
                                        break;
                                    //拡張記録中
                                    case 3:
                                        imageInformationBar.IconImage = ImageInformationBar.IconImageType.RecOn;
                                        break;
                                    //プレアラーム記録中
                                    case 4:
                                        imageInformationBar.IconImage = ImageInformationBar.IconImageType.RecOn;
                                        break;
                                    // Any recording value outside 0 to 4 is shown as not
                                    // recording.
                                    default:
                                        imageInformationBar.IconImage = ImageInformationBar.IconImageType.RecOff;
                                        break;
                                }
                            }
                            else
                            {
                                //記録装置記録中ファイルなしの為記録オフ
                                imageInformationBar.IconImage = ImageInformationBar.IconImageType.RecOff;
                            }
                        }
                    }
                    else
                    {
                        //記録状態取得に失敗した為記録オフ
                        imageInformationBar.IconImage = ImageInformationBar.IconImageType.RecOff;
                    }
                    // For ASR500 and VI areas the recorder icon chosen above is always replaced,
                    // either by BuffOn or by Nothing. Example: a buffering EvVideo in playback
                    // shows BuffOn; the same control in live mode shows Nothing.
                    if (((_area[tag].imageInfo.iconType == "ASR500") || (_area[tag].imageInfo.iconType == "VI")))
                    {
                        // The conditional gives false for a VIVideo, so a VIVideo area always gets
                        // Nothing here. For other controls it needs BufferingState to be true and
                        // the play state to be anything but live.
                        if ((iVideoActiveX.UserControl != null) && (((object)iVideoActiveX).GetType() == typeof(VIVideo) ? false : ((EvVideo)iVideoActiveX).BufferingState
                                                                  && (_playState != PlayStateType.LiveMode)))
                        {
                            imageInformationBar.IconImage = ImageInformationBar.IconImageType.BuffOn;
                        }
                        else
                        {
                            imageInformationBar.IconImage = ImageInformationBar.IconImageType.Nothing;
                        }
                    }
                }
                else
                {
                    //ステータス情報取得用のパラメータを設定
                    CommandInfo statusComandInfo3 = CommandManager.Instance.QueryCommand(COMMANDNAME_SDSTATUS, queryStatusPara2);
                    // The SD path needs a successful SD status query and live mode; if either is
                    // missing, the icon becomes Nothing.
                    if (statusComandInfo3.CommandStatus == CommandStatus.Success)
                    {
                        if (_playState == PlayStateType.LiveMode)
                        {
                            //SDステータス取得
                            ISDStatus ASR500SDStatus = (ISDStatus)statusComandInfo3.Command;

                            // checkFlag decides RecOn against RecOff, and checkSDError marks an
                            // other-error state that may be reported.
                            bool checkFlag = false;                        //記録状態を判定
                            bool checkSDError = false;                     //SD異常検出

                            // checkSD fills both flags through ref for this equipment. When
                            // isDualMode comes back false, the icon is set to Nothing and no SD
                            // state is evaluated.
                            bool isDualMode = false;
                            bool isDualSt = false;

                            //デュアルストリーミング対応機種があるか
                            checkSD(iVideoActiveX.EquipmentId, ref isDualMode, ref isDualSt);

                            if (isDualMode)
                            {
                                // The previous states are read before SetSDStatus overwrites them
                                // below, so they hold the values stored by the last call.
                                int lastSDRecordingState1 = ASR500SDStatus.GetSDStatus(1);
                                int lastSDRecordingState2 = ASR500SDStatus.GetSDStatus(2);

                                // For a single stream only state 1 is evaluated, in this order: an
                                // exact other-error match, then an exact header-info-error match,
                                // then the recording-on bit. State 2 is stored as 0.
                                if (!isDualSt)
                                {
                                    if (iVideoActiveX.SDRecordingState1 == SD_REC_OTHER_ERROR)
                                    {
                                        checkFlag = false;
                                        checkSDError = true;
                                    }
                                    else if (iVideoActiveX.SDRecordingState1 == SD_REC_HEADER_INFO_ERROR)
                                    {
                                        // A header information error counts as not recording, but
                                        // it is not reported as an SD error.
                                        checkFlag = false;
                                    }
                                    else if ((iVideoActiveX.SDRecordingState1 & SD_REC_ON_STATE_FLAG) != 0)
                                    {
                                        checkFlag = true;
                                    }
                                    //明示的なターミナル状態を保存する
                                    ASR500SDStatus.SetSDStatus(1, iVideoActiveX.SDRecordingState1);
                                    // Storing 0 for stream 2 keeps its saved value from making the
                                    // error comparison below trigger for a single stream.
                                    ASR500SDStatus.SetSDStatus(2, 0);
                                }
                                else
                                {
                                    // For dual streams, either stream can trigger each case, and
                                    // the same order holds: other error first, then header error,
                                    // then the recording-on bit of either stream.
                                    if ((iVideoActiveX.SDRecordingState1 == SD_REC_OTHER_ERROR) ||
                                        (iVideoActiveX.SDRecordingState2 == SD_REC_OTHER_ERROR))
                                    {
                                        checkFlag = false;
                                        checkSDError = true;
                                    }
                                    else if ((iVideoActiveX.SDRecordingState1 == SD_REC_HEADER_INFO_ERROR) ||
                                        (iVideoActiveX.SDRecordingState2 == SD_REC_HEADER_INFO_ERROR))
                                    {
                                        checkFlag = false;
                                    }
                                    else if ((iVideoActiveX.SDRecordingState1 & SD_REC_ON_STATE_FLAG) != 0 ||
                                        (iVideoActiveX.SDRecordingState2 & SD_REC_ON_STATE_FLAG) != 0)
                                    {
                                        checkFlag = true;
                                    }
                                    //明示的なターミナル状態を保存する
                                    ASR500SDStatus.SetSDStatus(1, iVideoActiveX.SDRecordingState1);
                                    // Both current states are saved so that the next call can
                                    // compare against them.
                                    ASR500SDStatus.SetSDStatus(2, iVideoActiveX.SDRecordingState2);
                                }

                                // An other-error is reported only when it is new: if the saved
                                // state was already other-error, doSDerror becomes true and
                                // reporting is skipped. Example: the first call sees the error
                                // with saved state 0 and reports it; the next call finds the saved
                                // error, skips reporting, and the icon stays RecOff from earlier.
                                if (checkSDError)
                                {
                                    bool doSDerror = false;

                                    if (!isDualSt)
                                    {
                                        //終端ではなく、前回取得した記録状態がその他エラーだったら
                                        if (lastSDRecordingState1 == SD_REC_OTHER_ERROR)
                                        {
                                            //その他エラーを表示しない
                                            doSDerror = true;
                                        }
                                        else
                                        {
                                            doSDerror = false;
                                        }
                                    }
                                    else
                                    {
                                        //終端で、前回取得した記録状態がその他エラーだったら
                                        if ((lastSDRecordingState1 == SD_REC_OTHER_ERROR) ||
                                            (lastSDRecordingState2 == SD_REC_OTHER_ERROR))
                                        {
                                            doSDerror = true;
                                        }
                                        else
                                        {
                                            doSDerror = false;
                                        }
                                    }
                                    // A new SD error sets the Nothing icon, writes the
                                    // NW_LOG_SD_STREAM_ERR network log entry for this equipment
                                    // and camera, and raises SDStreamError with the current local
                                    // time.
                                    if (!doSDerror)
                                    {
                                        //記録状態取得に失敗した為記録オフ
                                        imageInformationBar.IconImage = ImageInformationBar.IconImageType.Nothing;
                                        ASDBRemoteObjectWrapper.AddNetworkErrorLog("NW_LOG_SD_STREAM_ERR",
                                                                                                 iVideoActiveX.EquipmentId, iVideoActiveX.CameraId);
                                        //ネットワークエラー情報の格納
                                        AsDateTime occurDateTime = new AsDateTime(System.DateTime.Now);                     //発生日
                                        //引数の設定
                                        NetworkErrorEventArgs eventArgs = new NetworkErrorEventArgs(iVideoActiveX.EquipmentId, iVideoActiveX.CameraId,
                                        "NW_LOG_SD_STREAM_ERR", NetworkErrorStatus.SDStreamError,
                                        occurDateTime, true);
                                        //SD記録エラー通知処理
                                        SDStreamError(eventArgs);
                                    }
                                }
                                else
                                {
                                    // With no other-error, the icon shows RecOn when the
                                    // recording-on bit was found and RecOff otherwise, which
                                    // includes the header-error case.
                                    if (checkFlag)
                                    {
                                        //記録インジケータ状態判別
                                        imageInformationBar.IconImage = ImageInformationBar.IconImageType.RecOn;
                                    }
                                    else
                                    {
                                        //記録インジケータ状態判別
                                        imageInformationBar.IconImage = ImageInformationBar.IconImageType.RecOff;
                                    }
                                }
                            }
                            else
                            {
                                //記録状態取得に失敗した為記録オフ
                                imageInformationBar.IconImage = ImageInformationBar.IconImageType.Nothing;
                            }
                        }
                        else
                        {
                            //記録状態取得に失敗した為記録オフ
                            imageInformationBar.IconImage = ImageInformationBar.IconImageType.Nothing;
                        }
                    }
                    else
                    {
                        // A failed SD status query leaves the area with no icon at all, not
                        // RecOff.
                        imageInformationBar.IconImage = ImageInformationBar.IconImageType.Nothing;
                    }
                }
            }
        }

        #endregion

    }

}
