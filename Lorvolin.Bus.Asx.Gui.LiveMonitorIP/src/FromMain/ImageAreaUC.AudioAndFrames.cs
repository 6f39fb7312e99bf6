/*
 * Implements the image area control's public audio, alarm-frame, around-frame and marker
 * operations. Each audio operation follows the same path. It finds the video control of the area
 * at _selectPositon and asks CommandManager for the audio command of that equipment or camera. If
 * the right exists, it hands a control to the IAudio command; in multi-play that control can be a
 * substitute taken from the live command. The receive and volume methods also record the new mute
 * or volume in _mute and _volume and push it onto the video control. The frame methods only edit
 * the colour and effect entries of _alarmFrame and the four side arrays, and
 * areaModeToSetAroundFrameAreaNo converts a side and frame number into a cell index of a grid
 * eight cells wide.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Commands;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using System.Windows.Forms;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// 画像エリア（各エリアで共通する処理）
    /// </summary>
    public partial class ImageAreaUC : UserControl
    {
        #region 公開メソッド（スーパーユーザ向けAPI）

        #region 受信開始
        /// <summary>
        /// 受信を開始する
        /// </summary>
        public void StartReceive()
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.INFO, "StartReceive()");

            // Only the currently selected area is affected. If that area holds no video control,
            // nothing else runs: no command is queried and the mute state is left unchanged.
            IVideoActiveX video = GetIVideoActiveXOfSpecifiedArea(this._selectPositon);

            if (video != null)
            {
                QueryCommandParameter param = new QueryCommandParameter();
                // The audio command is looked up by equipment ID when the area's getTarget is 1,
                // and by camera ID for any other value. The same choice is repeated in every audio
                // method below, so a change here has to be mirrored in each of them.
                if (_area[_selectPositon].imageInfo.getTarget == 1)
                {
                    param.EquipmentId = video.EquipmentId;
                }
                else
                {
                    param.EquipmentId = video.CameraId;
                }

                // The audio command is queried before the mute state is touched, but its status is
                // only checked further down.
                CommandInfo info = CommandManager.Instance.QueryCommand(COMMANDNAME_AUDIO, param);

                // The video control is unmuted and _mute is set to 0 whatever the query returned.
                // The local mute state therefore changes even when the audio right does not exist
                // and no receive is started.
                video.MuteLevel = 0;

                _mute = 0;

                // Only a RightExist status permits the cast to IAudio. Any other status skips the
                // audio call entirely.
                if (info.CommandStatus == CommandStatus.RightExist)
                {
                    IAudio Audio = (IAudio)info.Command;

                    IVideoActiveX key = video;

                    // In multi-play with a hosting UserControl, the audio call is redirected to
                    // the control returned by the live command. When that lookup fails at any
                    // step, key stays as the area's own video control.
                    if (_playState == PlayStateType.MultiPlay)
                    {
                        if (video.UserControl != null)
                        {
                            QueryCommandParameter param2 = new QueryCommandParameter();
                            // The live command is always looked up by equipment ID, even when the
                            // audio command above was looked up by camera ID. The cast assumes the
                            // area's video control is an EvVideo.
                            param2.EquipmentId = ((EvVideo)video).EquipmentId;

                            CommandInfo info2 = CommandManager.Instance.QueryCommand(COMMANDNAME_LIVE, param2);
                            if (info2.CommandStatus == CommandStatus.RightExist)
                            {
                                // A null from getASR500MultiLiveUC leaves key unchanged, so the
                                // audio call falls back to the area's own video control.
                                IVideoActiveX video2 = ((ILive)info2.Command).getASR500MultiLiveUC();
                                if (video2 != null)
                                {
                                    key = video2;
                                    // The substitute control is given the mute level just set on
                                    // the area's control, which is 0 here. This keeps both
                                    // controls in the same state before IAudio receives the
                                    // substitute.
                                    key.MuteLevel = video.MuteLevel;
                                }
                            }
                        }
                    }

                    // The IAudio command receives whichever control was chosen above, not
                    // necessarily the area's own video control.
                    Audio.StartReceive(key);
                }
            }
        }
        #endregion

        #region 受信停止
        /// <summary>
        /// 受信を停止する
        /// </summary>
        public void StopReceive()
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.INFO, "StopReceive()");

            // Mirrors StartReceive except for the mute value. Keep the two methods in step when
            // either one changes.
            IVideoActiveX video = GetIVideoActiveXOfSpecifiedArea(this._selectPositon);

            if (video != null)
            {
                QueryCommandParameter param = new QueryCommandParameter();
                if (_area[_selectPositon].imageInfo.getTarget == 1)
                {
                    param.EquipmentId = video.EquipmentId;
                }
                else
                {
                    param.EquipmentId = video.CameraId;
                }
                CommandInfo info = CommandManager.Instance.QueryCommand(COMMANDNAME_AUDIO, param);

                // Muting happens before the right is checked. The video control and _mute become 1
                // even when no audio command exists.
                video.MuteLevel = 1;

                _mute = 1;

                if (info.CommandStatus == CommandStatus.RightExist)
                {
                    IAudio Audio = (IAudio)info.Command;

                    IVideoActiveX key = video;

                    if (_playState == PlayStateType.MultiPlay)
                    {
                        if (video.UserControl != null)
                        {
                            QueryCommandParameter param2 = new QueryCommandParameter();
                            param2.EquipmentId = ((EvVideo)video).EquipmentId;

                            CommandInfo info2 = CommandManager.Instance.QueryCommand(COMMANDNAME_LIVE, param2);
                            if (info2.CommandStatus == CommandStatus.RightExist)
                            {
                                IVideoActiveX video2 = ((ILive)info2.Command).getASR500MultiLiveUC();
                                if (video2 != null)
                                {
                                    key = video2;
                                    // The substitute control is given the mute level 1 just set
                                    // above, so it matches the area's control when receive stops.
                                    key.MuteLevel = video.MuteLevel;
                                }
                            }
                        }
                    }

                    // The stop request goes to the same kind of target StartReceive would pick for
                    // the current play state.
                    Audio.StopReceive(key);
                }
            }
        }
        #endregion

        #region 発話開始
        /// <summary>
        /// 送信を開始する
        /// </summary>
        public void StartSend()
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.INFO, "StartSend()");

            // Sending follows the same equipment or camera lookup as receiving. It does not change
            // mute or volume state and does no multi-play redirection.
            IVideoActiveX video = GetIVideoActiveXOfSpecifiedArea(this._selectPositon);

            if (video != null)
            {
                QueryCommandParameter param = new QueryCommandParameter();
                if (_area[_selectPositon].imageInfo.getTarget == 1)
                {
                    param.EquipmentId = video.EquipmentId;
                }
                else
                {
                    param.EquipmentId = video.CameraId;
                }

                CommandInfo info = CommandManager.Instance.QueryCommand(COMMANDNAME_AUDIO, param);

                if (info.CommandStatus == CommandStatus.RightExist)
                {
                    IAudio Audio = (IAudio)info.Command;
                    // Unlike the receive methods, the area's own video control is always passed,
                    // even in multi-play.
                    Audio.StartSend(video);
                }
            }
        }
        #endregion

        #region 発話停止
        /// <summary>
        /// 送信を停止する
        /// </summary>
        public void StopSend()
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.INFO, "StopSend()");

            IVideoActiveX video = GetIVideoActiveXOfSpecifiedArea(this._selectPositon);

            if (video != null)
            {
                QueryCommandParameter param = new QueryCommandParameter();
                if (_area[_selectPositon].imageInfo.getTarget == 1)
                {
                    param.EquipmentId = video.EquipmentId;
                }
                else
                {
                    param.EquipmentId = video.CameraId;
                }

                CommandInfo info = CommandManager.Instance.QueryCommand(COMMANDNAME_AUDIO, param);

                if (info.CommandStatus == CommandStatus.RightExist)
                {
                    IAudio Audio = (IAudio)info.Command;
                    // Like StartSend, the area's own control is passed; the multi-play substitute
                    // is never used for sending.
                    Audio.StopSend(video);
                }
            }
        }
        #endregion

        #region 音量調整
        /// <summary>
        /// 音量を調整する
        /// </summary>
        /// <param name="volume">音量</param>
        public void AdjustedVolume(int volume)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.INFO, "AdjustedVolume()");

            IVideoActiveX video = GetIVideoActiveXOfSpecifiedArea(this._selectPositon);

            if (video != null)
            {
                QueryCommandParameter param = new QueryCommandParameter();
                if (_area[_selectPositon].imageInfo.getTarget == 1)
                {
                    param.EquipmentId = video.EquipmentId;
                }
                else
                {
                    param.EquipmentId = video.CameraId;
                }

                CommandInfo info = CommandManager.Instance.QueryCommand(COMMANDNAME_AUDIO, param);

                // The volume is stored on the video control and in _volume before the right is
                // checked. The value is taken as given, with no range check in this method.
                video.VolumeLevel = volume;

                // _volume is then copied to the multi-play substitute below, so both controls
                // carry the same level.
                _volume = volume;

                if (info.CommandStatus == CommandStatus.RightExist)
                {
                    IAudio Audio = (IAudio)info.Command;

                    IVideoActiveX key = video;

                    if (_playState == PlayStateType.MultiPlay)
                    {
                        if (video.UserControl != null)
                        {
                            QueryCommandParameter param2 = new QueryCommandParameter();
                            param2.EquipmentId = ((EvVideo)video).EquipmentId;

                            CommandInfo info2 = CommandManager.Instance.QueryCommand(COMMANDNAME_LIVE, param2);
                            if (info2.CommandStatus == CommandStatus.RightExist)
                            {
                                IVideoActiveX video2 = ((ILive)info2.Command).getASR500MultiLiveUC();
                                if (video2 != null)
                                {
                                    key = video2;
                                    // The substitute control gets the volume from _volume, the
                                    // field just set from the volume argument.
                                    key.VolumeLevel = _volume;
                                }
                            }
                        }
                    }

                    // IAudio is handed the control carrying the new VolumeLevel.
                    Audio.AdjustedVolume(key);
                }
            }
        }
        #endregion

        #region アラーム枠設定
        /// <summary>
        /// 指定された画像エリアのアラーム枠情報の色、効果を更新する
        /// </summary>
        /// <param name="position">設定箇所番号</param>
        /// <param name="color">色</param>
        /// <param name="effect">効果</param>
        /// <returns>True：正常終了　False：異常発生</returns>
        public bool SetAlarmFrame(int position, uint color, bool effect)
        {
            bool ret = false;

            // Only the upper bound is tested, so callers must pass a non-negative position. An
            // out-of-range index returns false and changes nothing.
            if (position < _alarmFrame.Length)
            {
                _alarmFrame[position].color = color;
                _alarmFrame[position].effect = effect;

                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 選択された全ての画像エリアのアラーム枠情報（枠形状は対象外）をクリアする
        /// </summary>
        public void ClearAlarmFrame()
        {
            // Every entry in all five frame arrays is reset to colour 0 with no effect. Frame
            // shapes, and the selection held in _aroundSelFrameSide and _aroundSelFrameNo, are
            // left as they are.
            for (int i = 0; i < _alarmFrame.Length; i++)
            {
                _alarmFrame[i].color = 0;
                _alarmFrame[i].effect = false;
            }

            // The four around-frame arrays are cleared the same way as _alarmFrame. They are the
            // same arrays that SetAroundFrame writes to when type is not 0.
            for (int i = 0; i < _upperAroundFrame.Length; i++)
            {
                _upperAroundFrame[i].color = 0;
                _upperAroundFrame[i].effect = false;
            }

            for (int i = 0; i < _lowerAroundFrame.Length; i++)
            {
                _lowerAroundFrame[i].color = 0;
                _lowerAroundFrame[i].effect = false;
            }

            for (int i = 0; i < _leftAroundFrame.Length; i++)
            {
                _leftAroundFrame[i].color = 0;
                _leftAroundFrame[i].effect = false;
            }

            for (int i = 0; i < _rightAroundFrame.Length; i++)
            {
                _rightAroundFrame[i].color = 0;
                _rightAroundFrame[i].effect = false;
            }
        }

        /// <summary>
        /// 指定された画像エリアのアラーム枠情報（枠形状は対象外）をクリアする
        /// </summary>
        /// <param name="position">設定箇所番号</param>
        public void ClearAlarmFrame(int position)
        {
            // No bounds check is made here. The position must be a valid index of _alarmFrame.
            _alarmFrame[position].color = 0;
            _alarmFrame[position].effect = false;
        }
        #endregion

        #region 周辺枠
        #region 周辺枠エリア番号の設定
        /// <summary>
        /// 画面分割形態、周辺枠の配置場所、周辺枠番号を基に、保存先の
        /// 周辺枠エリア番号を設定する
        /// <para>周辺枠エリア番号が-1場合、{画面分割形態、周辺枠の配置場所、
        /// 周辺枠番号}情報のどれかが不正で、エラーと判断</para>
        /// </summary>
        /// <param name="areaMode">画面分割形態</param>
        /// <param name="side">周辺枠の配置場所</param>
        /// <param name="aroundFrameNo">周辺枠の配置場所上の配置番号</param>
        /// <returns>周辺枠エリア番号（異常時は-1）</returns>
        public int areaModeToSetAroundFrameAreaNo(AreaModeType areaMode, int side, int aroundFrameNo)
        {
            // -1 is the error result. It is kept when the side, the mode or the frame number is
            // not accepted.
            int no = -1;

            // The result indexes a grid eight cells wide, numbered row * 8 + column. The upper
            // side is row 0, the lower side is the last row, the left side is column 0 and the
            // right side is the last column. Modes that appear only under the upper side, such as
            // FiveMode, SixMode, SevenAMode or FourEMode, return -1 for the other three sides.
            switch (side) //周辺枠の配置場所
            {
                case ((int)AroundSideType.UpperSide): //上側
                    switch (areaMode) //画面分割形態
                    {
                        case AreaModeType.OneMode: //1分割
                            // For the one-area mode, any non-negative number is returned unchanged
                            // with no upper limit. The same holds on every side.
                            if (aroundFrameNo >= 0)
                            {
                                no = aroundFrameNo;
                            }
                            break;
                        case AreaModeType.FourAMode: //4分割A
                        case AreaModeType.FourBMode: //4分割B
                        case AreaModeType.FourCMode: //4分割C（未使用）
                        case AreaModeType.FourDMode: //4分割D（未使用）
                        case AreaModeType.FiveAMode: //5分割A（未使用）
                        case AreaModeType.SixAMode: //6分割A（未使用）
                        case AreaModeType.TwoAMode: //2分割A（未使用）
                        case AreaModeType.TwoBMode: //2分割B（未使用）
                        case AreaModeType.FourMode: //4分割
                        case AreaModeType.FourEMode: //4分割E
                        case AreaModeType.FourMMode: //4分割M
                        case AreaModeType.FiveMode: //5分割
                            // On the upper side the frame number is also the column, so the result
                            // equals the input. For example, 9-split with frame 2 gives 2, while
                            // frame 3 exceeds that mode's limit of 2 and gives -1.
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 1)
                            {
                                no = aroundFrameNo;
                            }
                            break;
                        case AreaModeType.SixBMode: //6分割B
                        case AreaModeType.SixCMode: //6分割C
                        case AreaModeType.NineMode: //9分割
                        case AreaModeType.NineEtcMode: //9分割+
                        case AreaModeType.TwelveAMode: //12分割A
                        case AreaModeType.ThreeAMode: //3分割A
                        case AreaModeType.ThreeBMode: //3分割B
                        case AreaModeType.ThreeCMode: //3分割C
                        case AreaModeType.SixMode: //6分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 2)
                            {
                                no = aroundFrameNo;
                            }
                            break;
                        case AreaModeType.TwelveBMode: //12分割B
                        case AreaModeType.SixteenMode: //16分割
                        case AreaModeType.SevenMode: //7分割
                        case AreaModeType.TenMode: //10分割
                        case AreaModeType.ThirteenMode: //13分割
                        case AreaModeType.SevenAMode: //7+分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 3)
                            {
                                no = aroundFrameNo;
                            }
                            break;
                        case AreaModeType.TwentyFiveMode: //25分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 4)
                            {
                                no = aroundFrameNo;
                            }
                            break;
                        case AreaModeType.ThirtySixMode: //36分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 5)
                            {
                                no = aroundFrameNo;
                            }
                            break;
                        case AreaModeType.FortyNineMode: //49分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 6)
                            {
                                no = aroundFrameNo;
                            }
                            break;
                        case AreaModeType.SixtyFourMode: //64分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 7)
                            {
                                no = aroundFrameNo;
                            }
                            break;
                        default:
                            //default処理なし
                            break;
                    }
                    break;
                // Lower-side results add the offset of the last row, which is 8 times the number
                // of rows minus one. For example, 25-split with frame 3 gives 3 + 32 = 35, which
                // is row 4, column 3.
                case ((int)AroundSideType.LowerSide): //下側
                    switch (areaMode) //画面分割形態
                    {
                        case AreaModeType.OneMode: //1分割
                            if (aroundFrameNo >= 0)
                            {
                                no = aroundFrameNo;
                            }
                            break;
                        case AreaModeType.FourAMode: //4分割A
                        case AreaModeType.FourBMode: //4分割B
                        case AreaModeType.FourCMode: //4分割C（未使用）
                        case AreaModeType.FourDMode: //4分割D（未使用）
                        case AreaModeType.FourMode: //4分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 1)
                            {
                                // The four-area layouts use two rows, so the lower frames land on
                                // cells 8 and 9.
                                no = aroundFrameNo + 8;
                            }
                            break;
                        case AreaModeType.SixAMode: //6分割A（未使用）
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 1)
                            {
                                // SixAMode uses the offset of a third row, giving cells 16 and 17.
                                no = aroundFrameNo + 16;
                            }
                            break;
                        case AreaModeType.SixBMode: //6分割B
                        case AreaModeType.ThreeAMode: //3分割A
                        case AreaModeType.ThreeBMode: //3分割B
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 2)
                            {
                                no = aroundFrameNo + 8;
                            }
                            break;
                        case AreaModeType.NineMode: //9分割
                        case AreaModeType.NineEtcMode: //9分割+
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 2)
                            {
                                // Nine areas in three rows put the lower frames on cells 16 to 18.
                                no = aroundFrameNo + 16;
                            }
                            break;
                        case AreaModeType.TwelveAMode: //12分割A
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 2)
                            {
                                no = aroundFrameNo + 24;
                            }
                            break;
                        case AreaModeType.TwelveBMode: //12分割B
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 3)
                            {
                                no = aroundFrameNo + 16;
                            }
                            break;
                        case AreaModeType.SixteenMode: //16分割
                        case AreaModeType.SevenMode: //7分割
                        case AreaModeType.TenMode: //10分割
                        case AreaModeType.ThirteenMode: //13分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 3)
                            {
                                no = aroundFrameNo + 24;
                            }
                            break;
                        case AreaModeType.TwentyFiveMode: //25分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 4)
                            {
                                no = aroundFrameNo + 32;
                            }
                            break;
                        case AreaModeType.ThirtySixMode: //36分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 5)
                            {
                                no = aroundFrameNo + 40;
                            }
                            break;
                        case AreaModeType.FortyNineMode: //49分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 6)
                            {
                                no = aroundFrameNo + 48;
                            }
                            break;
                        case AreaModeType.SixtyFourMode: //64分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 7)
                            {
                                no = aroundFrameNo + 56;
                            }
                            break;
                        default:
                            //default処理なし
                            break;
                    }
                    break;
                // Left-side results are the frame number times 8, which is column 0 of that row.
                // For example, 16-split with frame 3 gives 24.
                case ((int)AroundSideType.LeftSide): //左側
                    switch (areaMode) //画面分割形態
                    {
                        case AreaModeType.OneMode: //1分割
                            if (aroundFrameNo >= 0)
                            {
                                no = aroundFrameNo;
                            }
                            break;
                        case AreaModeType.FourAMode: //4分割A
                        case AreaModeType.FourBMode: //4分割B
                        case AreaModeType.FourCMode: //4分割C（未使用）
                        case AreaModeType.FourDMode: //4分割D（未使用）
                        case AreaModeType.SixBMode: //6分割B
                        case AreaModeType.ThreeAMode: //3分割A
                        case AreaModeType.ThreeBMode: //3分割B
                        case AreaModeType.FourMode: //4分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 1)
                            {
                                // The left side of these layouts has two rows, so only cells 0 and
                                // 8 can be returned.
                                no = aroundFrameNo * 8;
                            }
                            break;
                        case AreaModeType.SixAMode: //6分割A（未使用）
                        case AreaModeType.NineMode: //9分割
                        case AreaModeType.NineEtcMode: //9分割+
                        case AreaModeType.TwelveBMode: //12分割B
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 2)
                            {
                                no = aroundFrameNo * 8;
                            }
                            break;
                        case AreaModeType.TwelveAMode: //12分割A
                        case AreaModeType.SixteenMode: //16分割
                        case AreaModeType.SevenMode: //7分割
                        case AreaModeType.TenMode: //10分割
                        case AreaModeType.ThirteenMode: //13分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 3)
                            {
                                no = aroundFrameNo * 8;
                            }
                            break;
                        case AreaModeType.TwentyFiveMode: //25分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 4)
                            {
                                no = aroundFrameNo * 8;
                            }
                            break;
                        case AreaModeType.ThirtySixMode: //36分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 5)
                            {
                                no = aroundFrameNo * 8;
                            }
                            break;
                        case AreaModeType.FortyNineMode: //49分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 6)
                            {
                                no = aroundFrameNo * 8;
                            }
                            break;
                        case AreaModeType.SixtyFourMode: //64分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 7)
                            {
                                no = aroundFrameNo * 8;
                            }
                            break;
                        default:
                            //default処理なし
                            break;
                    }
                    break;
                // Right-side results are frame * 8 plus the last column of the layout. For
                // example, 36-split with frame 2 gives 16 + 5 = 21, which is row 2, column 5.
                case ((int)AroundSideType.RightSide): //右側
                    switch (areaMode) //画面分割形態
                    {
                        case AreaModeType.OneMode: //1分割
                            if (aroundFrameNo >= 0)
                            {
                                no = aroundFrameNo;
                            }
                            break;
                        case AreaModeType.FourAMode: //4分割A
                        case AreaModeType.FourBMode: //4分割B
                        case AreaModeType.FourCMode: //4分割C（未使用）
                        case AreaModeType.FourDMode: //4分割D（未使用）
                        case AreaModeType.FourMode: //4分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 1)
                            {
                                // Two columns put the right frames in column 1, giving cells 1 and
                                // 9.
                                no = (aroundFrameNo * 8) + 1;
                            }
                            break;
                        case AreaModeType.SixAMode: //6分割A（未使用）
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 2)
                            {
                                no = (aroundFrameNo * 8) + 1;
                            }
                            break;
                        case AreaModeType.SixBMode: //6分割B
                        case AreaModeType.ThreeAMode: //3分割A
                        case AreaModeType.ThreeBMode: //3分割B
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 1)
                            {
                                // These layouts accept two right-side frames in column 2, giving
                                // cells 2 and 10.
                                no = (aroundFrameNo * 8) + 2;
                            }
                            break;
                        case AreaModeType.NineMode: //9分割
                        case AreaModeType.NineEtcMode: //9分割+
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 2)
                            {
                                no = (aroundFrameNo * 8) + 2;
                            }
                            break;
                        case AreaModeType.TwelveAMode: //12分割A
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 3)
                            {
                                no = (aroundFrameNo * 8) + 2;
                            }
                            break;
                        case AreaModeType.TwelveBMode: //12分割B
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 2)
                            {
                                // TwelveBMode accepts three right-side frames in column 3, giving
                                // cells 3, 11 and 19. TwelveAMode above accepts four frames in
                                // column 2.
                                no = (aroundFrameNo * 8) + 3;
                            }
                            break;
                        case AreaModeType.SixteenMode: //16分割
                        case AreaModeType.SevenMode: //7分割
                        case AreaModeType.TenMode: //10分割
                        case AreaModeType.ThirteenMode: //13分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 3)
                            {
                                no = (aroundFrameNo * 8) + 3;
                            }
                            break;
                        case AreaModeType.TwentyFiveMode: //25分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 4)
                            {
                                no = (aroundFrameNo * 8) + 4;
                            }
                            break;
                        case AreaModeType.ThirtySixMode: //36分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 5)
                            {
                                no = (aroundFrameNo * 8) + 5;
                            }
                            break;
                        case AreaModeType.FortyNineMode: //49分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 6)
                            {
                                no = (aroundFrameNo * 8) + 6;
                            }
                            break;
                        case AreaModeType.SixtyFourMode: //64分割
                            if (aroundFrameNo >= 0 && aroundFrameNo <= 7)
                            {
                                no = (aroundFrameNo * 8) + 7;
                            }
                            break;
                        default:
                            //default処理なし
                            break;
                    }
                    break;
                // A side value outside the four AroundSideType cases returns -1 whatever the mode.
                default:
                    //default処理なし
                    break;
            }

            return no;
        }
        #endregion

        #region 指定された画像エリアの周辺枠を更新する
        /// <summary>
        /// 指定された画像エリアの周辺枠を更新する
        /// </summary>
        /// <param name="side">周辺枠の配置場所（0:上側、1:下側、2:左側、3:右側）</param>
        /// <param name="position">設置箇所番号</param>
        /// <param name="color">色</param>
        /// <param name="effect">効果</param>
        /// <param name="type">枠種別（0:選択中の周辺枠の設定、それ以外:周辺枠の色・効果の設定）</param>
        /// <returns>True：正常終了　False：異常発生</returns>
        public bool SetAroundFrame(int side, int position, uint color, bool effect, int type)
        {
            bool ret = false;

            // Type 0 only moves the selection marker. The color argument is ignored, and none of
            // the frame arrays is changed.
            if (type == 0)
            {
                // The fixed limits of 4 sides and 8 positions are tested here, not the array
                // lengths. Only the upper bounds are checked.
                if (side < 4 && position < 8)
                {
                    //目印の枠色を変えるので
                    if (effect == true)
                    {
                        // With effect true, this side and position become the selected around
                        // frame.
                        _aroundSelFrameSide = side;
                        _aroundSelFrameNo = position;
                    }
                    else
                    {
                        // With effect false, both selection fields are set to -1, leaving no
                        // around frame selected.
                        _aroundSelFrameSide = -1;
                        _aroundSelFrameNo = -1;
                    }

                    ret = true;
                }
            }
            else
            {
                // For any non-zero type, the side selects which array receives the colour and
                // effect. An unknown side leaves ret false.
                switch (side) //周辺枠の配置場所
                {
                    case ((int)AroundSideType.UpperSide): //上側
                        // As in SetAlarmFrame, only the upper bound of position is tested.
                        if (position < _upperAroundFrame.Length)
                        {
                            _upperAroundFrame[position].color = color;
                            _upperAroundFrame[position].effect = effect;

                            ret = true;
                        }
                        break;
                    case ((int)AroundSideType.LowerSide): //下側
                        if (position < _lowerAroundFrame.Length)
                        {
                            _lowerAroundFrame[position].color = color;
                            _lowerAroundFrame[position].effect = effect;

                            ret = true;
                        }
                        break;
                    case ((int)AroundSideType.LeftSide): //左側
                        if (position < _leftAroundFrame.Length)
                        {
                            _leftAroundFrame[position].color = color;
                            _leftAroundFrame[position].effect = effect;

                            ret = true;
                        }
                        break;
                    case ((int)AroundSideType.RightSide): //右側
                        if (position < _rightAroundFrame.Length)
                        {
                            _rightAroundFrame[position].color = color;
                            _rightAroundFrame[position].effect = effect;

                            ret = true;
                        }
                        break;
                    default:
                        //default処理なし
                        break;
                }
            }

            // The control is repainted on every call, including calls that fail and return false.
            this.Refresh();
            return ret;
        }
        #endregion

        #endregion

        #region マーカー
        /// <summary>
        /// マーカー表示状態を取得する
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        /// <returns>0：非表示1：表示</returns>
        public int GetMarkerMode(int areaNo)
        {
            int markerMode = 0;

            // The marker state is read from the area given by areaNo. If that area has no
            // video, the result stays 0.
            IVideoActiveX video = GetIVideoActiveXOfSpecifiedArea(areaNo);

            // A found video control reports its own MarkerMode. GetMarkerMode passes that value
            // through without checking it.
            if (video != null)
            {
                markerMode = video.MarkerMode;
            }

            return markerMode;
        }
        #endregion

        #region 視野角枠補間機能
        /// <summary>
        /// 右クリック時にカーソルが描画エリア内にあったかを取得する
        /// </summary>
        /// <returns>True：描画エリア内　False：描画エリア外</returns>
        public bool GetRightClickOnDrawingArea()
        {
            bool _isRightClickOnDrawingArea = false;

            // Only the selected area is consulted. With no video control there, the result is
            // false.
            IVideoActiveX video = GetIVideoActiveXOfSpecifiedArea(_selectPositon);

            if (video != null)
            {
                _isRightClickOnDrawingArea = video.RightClickOnDrawingArea;
            }

            return _isRightClickOnDrawingArea;
        }

        /// <summary>
        /// Returns the AutoTrackSetting of the selected area's video control, or 0 when that area
        /// has no video control.
        /// </summary>
        public int GetAutoTrackSetting()
        {
            int _isAutoTraceSetting = 0;

            IVideoActiveX video = GetIVideoActiveXOfSpecifiedArea(_selectPositon);

            if (video != null)
            {
                _isAutoTraceSetting = video.AutoTrackSetting;
            }

            return _isAutoTraceSetting;
        }
        #endregion

        #region マーカー
        /// <summary>
        /// マーカーを非表示にする
        /// </summary>
        public void MarkerOff()
        {
            // The marker timer is stopped first so that it does not tick again for the same hide
            // request.
            tmrMarkerOff.Stop();

            // The area to change is taken from _markerOffAreaNo, not from the current selection.
            // It must be set before this method runs.
            IVideoActiveX video = GetIVideoActiveXOfSpecifiedArea(_markerOffAreaNo);

            if (video != null)
            {
                video.MarkerMode = 0;
            }

            // After the marker is hidden, the stored area number is reset to 0.
            _markerOffAreaNo = 0;
        }
        #endregion

        #endregion
    }
}
