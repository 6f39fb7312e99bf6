/*
 * Helpers for the live monitor form that sit between its image-area control (uiaImageArea) and the
 * command, permission and database layers. Status helpers write 0/1 flags into a
 * ClGetStatusNtyData passed by ref, and the camera-status query fills the same structure for the
 * selected area's equipment. Playback helpers loop over every video control and send fast-play
 * calls using the form's shared-memory name and mutex. Other helpers convert values: area modes
 * are adjusted per monitor index (_LiveMonitorIPIdx), combo indexes become jump intervals, and
 * comma-separated strings become area parameters. The two GetScreenCount overloads encode a pane
 * count plus layout into a three-digit code and decode it back.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Commands;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// LIVEモニター画面
    /// </summary>
    public partial class LiveMainFormIP : Form
    {
        /// <summary>
        /// 再生ステータスチェックタイマ使用時に表示するかどうか
        /// </summary>
        private void DisplayPartial2StatusBar(ref ClGetStatusNtyData res, bool value)
        {
            // The bool is turned into 1 or 0 and written to both the alarm and the error flag.
            int val = 0;

            if (value)
            {
                val = 1;
            }
            else
            {
                val = 0;
            }

            // Alarm and error always receive the same value here, so this helper cannot show one
            // of those indicators without the other.
            res.stateAlarm = val;

            res.stateError = val;
        }

        /// <summary>
        /// Recステータス表示非表示判定フラグ
        /// </summary>
        private void DisplayRecStatusBar(ref ClGetStatusNtyData res, bool value)
        {
            // Same 1/0 conversion as above, but only the recording flag is written.
            int val = 0;

            if (value)
            {
                val = 1;
            }
            else
            {
                val = 0;
            }

            res.stateRec = val;
        }

        /// <summary>
        /// 独立カメラのカメラステータスを取得
        /// </summary>
        /// <returns>
        /// なし
        /// </returns>
        private void QueryCommandGetIndependentCameraStatus(ref ClGetStatusNtyData res, bool audioLivePlay, int soundState, int volume, int volume2317)
        {
            // The query targets the equipment of the area currently selected in uiaImageArea, not
            // a value passed by the caller.
            QueryCommandParameter queryParameter = new QueryCommandParameter();
            queryParameter.EquipmentId = uiaImageArea.SelectAreaInfo.equipmentID;
            CommandInfo command = CommandManager.Instance.QueryCommand(COMMAND_TYPE_CAMERASTATUS, queryParameter);
            // When the camera-status command is not Success, the audio icon is hidden and the
            // method returns early. GetCameraStatus is then never reached, so no other fields of
            // res are filled here.
            if (CommandStatus.Success != command.CommandStatus)
            {
                NonDisplayAudioIcon(ref res);
                return;
            }
            
            // The successful command and the caller's audio and volume arguments are passed
            // through unchanged, and GetCameraStatus writes its result into res.
            GetCameraStatus(ref res, command, audioLivePlay, soundState, volume, volume2317);
            queryParameter = null;
            command = null;
        }
        /// <summary>
        /// 起動時機器情報を取得
        /// </summary>
        /// <returns>
        /// 機器情報
        /// </returns>
        private EquipmentModel getEquipmentModelInfo(int equipmentID)
        {
            CommandInfo cmdInfo;
            // The equipment-info command with a null parameter works as a gate. The database
            // lookup below runs only if cmdInfo comes back non-null with Success.
            PermissionController.Instance.QueryCommand(COMMAND_TYPE_EQUIPMENTINFO,
                                                       null,
                                                       out cmdInfo);

            if (cmdInfo != null && cmdInfo.CommandStatus == CommandStatus.Success)
            {
                EquipmentModel model = null;
                // A result of 0 is treated as success. Any other result, or a failed gate above,
                // returns null, so callers must handle a null model.
                int result = ASDBRemoteObjectWrapper.GetEquipmentInfo(equipmentID, ref model);
                if (0 == result)
                {
                    return model;
                }
            }
            return null;
        }
        /// <summary>
        /// WinFormイベントハンドリング「WM_CLOSE」
        /// 画面が閉じっていた時、ハンドリング処理（透過と終了）を行う
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The UI culture is reset from SettingData on every message before anything else is
            // done, so resources loaded while the message is handled use the configured culture.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(SettingData.Instance.Culture);
            // On WM_CLOSE, all areas are stopped and the video objects disposed before
            // base.WndProc handles the close.
            if (m.Msg == WM_CLOSE)
            {
                APLog.Print("TRACE", APLog.LogLevel.Trace, "LiveMainFormIP.WndProc(WM_CLOSE)");
                uiaImageArea.StopAllArea();
                uiaImageArea.EvVideoDispose();
            }

            // Exceptions thrown by the base handler are caught here. OutOfMemoryException ends the
            // process, and every other exception is logged at Trace level and swallowed so message
            // processing continues.
            try
            {
                base.WndProc(ref m);
            }
            // OutOfMemoryException発生の場合
            catch (OutOfMemoryException ex)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.Error, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                // The log is closed before Environment.Exit so pending entries, including the one
                // just written, are flushed before the process terminates with exit code 0.
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.PrintEx("LiveMainForm", APLog.LogLevel.Trace, "Message = " + ex.Message);
                APLog.PrintEx("LiveMainForm", APLog.LogLevel.Trace, "StackTrace = " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Adjusts a requested layout to the one used by this monitor instance, chosen by
        /// _LiveMonitorIPIdx. Index 0 passes most modes through unchanged, but folds FiveAMode into
        /// FiveMode, TwentyFive and ThirtySix into NineEtcMode, and FortyNine and SixtyFour into
        /// SixteenMode. Indexes 1 to 3 handle only those four large grids and give OneMode for
        /// everything else.
        /// </summary>
        private ImageAreaUC.AreaModeType AreaModeToAreaModeIP(ImageAreaUC.AreaModeType areaMode)
        {
            ImageAreaUC.AreaModeType idxAreaMode =
                ImageAreaUC.AreaModeType.OneMode;

            // Example: FortyNineMode becomes SixteenMode for index 0, TwelveAMode for index 1,
            // TwelveBMode for index 2 and NineEtcMode for index 3. An index outside 0 to 3 matches
            // no case and returns the initial OneMode.
            switch (_LiveMonitorIPIdx)
            {
                case 0:
                    switch (areaMode)
                    {
                        case ImageAreaUC.AreaModeType.OneMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.OneMode;
                            break;
                        case ImageAreaUC.AreaModeType.TwoAMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.TwoAMode;
                            break;
                        case ImageAreaUC.AreaModeType.TwoBMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.TwoBMode;
                            break;
                        case ImageAreaUC.AreaModeType.FourMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.FourMode;
                            break;
                        case ImageAreaUC.AreaModeType.FourAMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.FourAMode;
                            break;
                        case ImageAreaUC.AreaModeType.FourBMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.FourBMode;
                            break;
                        case ImageAreaUC.AreaModeType.FourCMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.FourCMode;
                            break;
                        case ImageAreaUC.AreaModeType.FourDMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.FourDMode;
                            break;
                        case ImageAreaUC.AreaModeType.FourEMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.FourEMode;
                            break;
                        case ImageAreaUC.AreaModeType.FourMMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.FourMMode;
                            break;
                        // FiveAMode has no target of its own here and shares FiveMode.
                        case ImageAreaUC.AreaModeType.FiveMode:
                        case ImageAreaUC.AreaModeType.FiveAMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.FiveMode;
                            break;
                        case ImageAreaUC.AreaModeType.SixMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.SixMode;
                            break;
                        case ImageAreaUC.AreaModeType.SixAMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.SixAMode;
                            break;
                        case ImageAreaUC.AreaModeType.SixBMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.SixBMode;
                            break;
                        case ImageAreaUC.AreaModeType.SixCMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.SixCMode;
                            break;
                        case ImageAreaUC.AreaModeType.NineMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.NineMode;
                            break;
                        case ImageAreaUC.AreaModeType.SixteenMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.SixteenMode;
                            break;
                        case ImageAreaUC.AreaModeType.NineEtcMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.NineEtcMode;
                            break;
                        // For index 0, the large grids are reduced: 25 and 36 become NineEtcMode,
                        // and 49 and 64 (below) become SixteenMode.
                        case ImageAreaUC.AreaModeType.TwentyFiveMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.NineEtcMode;
                            break;
                        case ImageAreaUC.AreaModeType.ThirtySixMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.NineEtcMode;
                            break;
                        case ImageAreaUC.AreaModeType.FortyNineMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.SixteenMode;
                            break;
                        case ImageAreaUC.AreaModeType.SixtyFourMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.SixteenMode;
                            break;
                        case ImageAreaUC.AreaModeType.ThreeAMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.ThreeAMode;
                            break;
                        case ImageAreaUC.AreaModeType.ThreeBMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.ThreeBMode;
                            break;
                        case ImageAreaUC.AreaModeType.ThreeCMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.ThreeCMode;
                            break;
                        case ImageAreaUC.AreaModeType.SevenMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.SevenMode;
                            break;
                        case ImageAreaUC.AreaModeType.SevenAMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.SevenAMode;
                            break;
                        case ImageAreaUC.AreaModeType.TenMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.TenMode;
                            break;
                        case ImageAreaUC.AreaModeType.ThirteenMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.ThirteenMode;
                            break;
                        // Modes not listed above, such as TwelveAMode or TwelveBMode passed in
                        // directly, fall back to OneMode.
                        default:
                            idxAreaMode = ImageAreaUC.AreaModeType.OneMode;
                            break;
                    }
                    break;
                case 1:
                    switch (areaMode)
                    {
                        // For index 1, a 25-pane request becomes SixAMode; index 2 uses SixBMode
                        // and index 3 uses FourAMode for the same input.
                        case ImageAreaUC.AreaModeType.TwentyFiveMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.SixAMode;
                            break;
                        case ImageAreaUC.AreaModeType.ThirtySixMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.NineEtcMode;
                            break;
                        case ImageAreaUC.AreaModeType.FortyNineMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.TwelveAMode;
                            break;
                        case ImageAreaUC.AreaModeType.SixtyFourMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.SixteenMode;
                            break;
                        // Any mode other than the four large grids, including OneMode through
                        // ThirteenMode, yields OneMode for this index.
                        default:
                            idxAreaMode = ImageAreaUC.AreaModeType.OneMode;
                            break;
                    }
                    break;
                case 2:
                    switch (areaMode)
                    {
                        case ImageAreaUC.AreaModeType.TwentyFiveMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.SixBMode;
                            break;
                        case ImageAreaUC.AreaModeType.ThirtySixMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.NineEtcMode;
                            break;
                        case ImageAreaUC.AreaModeType.FortyNineMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.TwelveBMode;
                            break;
                        case ImageAreaUC.AreaModeType.SixtyFourMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.SixteenMode;
                            break;
                        default:
                            idxAreaMode = ImageAreaUC.AreaModeType.OneMode;
                            break;
                    }
                    break;
                case 3:
                    switch (areaMode)
                    {
                        case ImageAreaUC.AreaModeType.TwentyFiveMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.FourAMode;
                            break;
                        case ImageAreaUC.AreaModeType.ThirtySixMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.NineEtcMode;
                            break;
                        case ImageAreaUC.AreaModeType.FortyNineMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.NineEtcMode;
                            break;
                        case ImageAreaUC.AreaModeType.SixtyFourMode:
                            idxAreaMode = ImageAreaUC.AreaModeType.SixteenMode;
                            break;
                        default:
                            idxAreaMode = ImageAreaUC.AreaModeType.OneMode;
                            break;
                    }
                    break;
            }

            return idxAreaMode;
        }

        /// <summary>
        /// 順方向倍速再生、逆方向倍速再生を設定する
        /// 
        /// arg1: 順方向倍速再生の場合True、逆方向倍速再生の場合False
        /// arg2: ループボタンの場合基準点から2ステップ、1フレームごと再生の場合基準点から1ステップ
        /// 
        /// </summary>
        private void DirectFastPlaySetting(bool playFlags, int directStep)
        {
            // Sends the same fast-play step to every video control. For each one, the play command
            // is queried for that control's equipment, and a failed query silently skips that
            // control while the loop continues with the rest.
            foreach (VideoCtrs videoCtr in uiaImageArea.GetVideoCtrList())
            {

                QueryCommandParameter queryParameter = new QueryCommandParameter();
                queryParameter.EquipmentId = videoCtr.EquipmentId;
                CommandInfo command = CommandManager.Instance.QueryCommand(COMMANDNAME_PLAY, queryParameter);

                if (CommandStatus.Success == command.CommandStatus)
                {
                    IPlay cameraPlay = command.Command as IPlay;

                    // playFlags selects direction. The forward call passes two trailing zero
                    // arguments that the backward call does not take.
                    if (playFlags)
                    {
                        // Each call gets the control's ActiveX objects as an array, the step
                        // count, the total image count, the shared-memory name, the control's area
                        // number and the mutex guarding that shared memory.
                        cameraPlay.DirectFastPlay(videoCtr.iVideoActiveX.ToArray(), directStep, uiaImageArea.ImageCount, m_memName, videoCtr.AreaNo, m_shareMemMutex,0,0);
                    }
                    else
                    {
                        cameraPlay.DirectBackFastPlay(videoCtr.iVideoActiveX.ToArray(), directStep, uiaImageArea.ImageCount, m_memName, videoCtr.AreaNo, m_shareMemMutex);
                    }
                }
            }
        }

        /// <summary>
        /// 任意移動間隔時刻を10進数から日時と分と秒に区切る
        /// </summary>
        /// <param name="JumpIntervalIndex">コンボボックス.アイテムのインデックス</param>
        /// <returns>::TimeSpan 任意移動間隔時刻</returns>
        private TimeSpan ChangesCboJumpIntervalTextIntoTime(int JumpIntervalIndex)
        {
            // Maps the jump-interval combo index to a TimeSpan using the fixed table below.
            TimeSpan joinIndexInto = new TimeSpan();

            switch (JumpIntervalIndex)
            {
                case 0: //30秒
                    joinIndexInto = new TimeSpan(0, 0, 30);
                    break;

                case 1: //1分
                    joinIndexInto = new TimeSpan(0, 1, 0);
                    break;

                case 2: //5分
                    joinIndexInto = new TimeSpan(0, 5, 0);
                    break;

                case 3: //10分
                    joinIndexInto = new TimeSpan(0, 10, 0);
                    break;

                case 4: //30分
                    joinIndexInto = new TimeSpan(0, 30, 0);
                    break;

                case 5: //60分
                    // TimeSpan normalises 60 minutes, so this value equals 1:00:00.
                    joinIndexInto = new TimeSpan(0, 60, 0);
                    break;

                // Any index outside 0 to 5, including -1 when nothing is selected, gives
                // TimeSpan.Zero.
                default:
                    joinIndexInto = new TimeSpan(0, 0, 0);
                    break;
            }

            return joinIndexInto;
        }

        /// <summary>
        /// パラメータ文字列からAreaInfoを構成するパラメータを展開する
        /// </summary>
        /// <param name="orgParam"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <param name="equipmentID"></param>
        /// <param name="cameraID"></param>
        /// <param name="getTarget"></param>
        /// <param name="type"></param>
        /// <param name="message"></param>
        private void deployAreaParam(String orgParam, ref Int32 width, ref Int32 height, ref Int32 X, ref Int32 Y, ref Int32 equipmentID, ref Int32 cameraID, ref Int32 getTarget, ref String type, ref String message)
        {
            // Parses "width,height,X,Y,equipmentID,cameraID,getTarget,type,message". wfrom marks
            // the start of the current field and wstr the next comma. A field is read only when a
            // comma follows it, so fields fill left to right and stop at the first missing comma.
            // Ref arguments that are never reached keep the caller's values; for example,
            // "640,480" sets only width, because no comma follows 480.
            int wfrom = 0;
            int wstr = 0;

            wstr = orgParam.IndexOf(",", wfrom);
            if (wstr != -1)
            {
                // Int32.Parse throws on a non-numeric or empty field. Fields already assigned stay
                // changed, so a failure midway leaves the ref arguments partly updated.
                width = Int32.Parse(orgParam.Substring(wfrom, wstr - wfrom));

                wfrom = wstr + 1;
                wstr = orgParam.IndexOf(",", wfrom);
                if (wstr != -1)
                {
                    height = Int32.Parse(orgParam.Substring(wfrom, wstr - wfrom));

                    wfrom = wstr + 1;
                    wstr = orgParam.IndexOf(",", wfrom);
                    if (wstr != -1)
                    {
                        X = Int32.Parse(orgParam.Substring(wfrom, wstr - wfrom));

                        wfrom = wstr + 1;
                        wstr = orgParam.IndexOf(",", wfrom);
                        if (wstr != -1)
                        {
                            Y = Int32.Parse(orgParam.Substring(wfrom, wstr - wfrom));

                            wfrom = wstr + 1;
                            wstr = orgParam.IndexOf(",", wfrom);
                            if (wstr != -1)
                            {
                                equipmentID = Int32.Parse(orgParam.Substring(wfrom, wstr - wfrom));

                                wfrom = wstr + 1;
                                wstr = orgParam.IndexOf(",", wfrom);
                                if (wstr != -1)
                                {
                                    cameraID = Int32.Parse(orgParam.Substring(wfrom, wstr - wfrom));

                                    wfrom = wstr + 1;
                                    wstr = orgParam.IndexOf(",", wfrom);
                                    if (wstr != -1)
                                    {
                                        // getTarget is set only when a seventh comma follows it.
                                        getTarget = Int32.Parse(orgParam.Substring(wfrom, wstr - wfrom));

                                        wfrom = wstr + 1;
                                        wstr = orgParam.IndexOf(",", wfrom);
                                        if (wstr != -1)
                                        {
                                            // type needs an eighth comma after it. Without that
                                            // comma, both type and message keep the caller's
                                            // values even though getTarget was set.
                                            type = orgParam.Substring(wfrom, wstr - wfrom);

                                            wfrom = wstr + 1;
                                            // message runs from the eighth comma to the end of the
                                            // string and may contain further commas. Example:
                                            // "640,480,0,0,3,1,2,ptz,a,b" gives type "ptz" and
                                            // message "a,b". A trailing comma gives an empty
                                            // message.
                                            message = orgParam.Substring(wfrom);
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decodes a layout code back to a pane count, reversing the overload below: 201–202 give
        /// 2, 301–303 give 3, 401–406 give 4, 601–603 give 6, 701 gives 7 and 999 gives 9. Any
        /// other value, such as plain 4, 6, 9 or 16, is returned unchanged.
        /// </summary>
        private int GetScreenCount(int screenCount)
        {
            int retal = screenCount;

            switch (screenCount)
            {
                case 201:
                case 202:
                    retal = 2;
                    break;
                case 301:
                case 302:
                case 303:
                    retal = 3;
                    break;
                case 401:
                case 402:
                case 403:
                case 404:
                case 405:
                case 406:
                    retal = 4;
                    break;
                case 601:
                case 602:
                case 603:
                    retal = 6;
                    break;
                case 701:
                    retal = 7;
                    break;
                case 999:
                    retal = 9;
                    break;
            }

            return retal;
        }

        /// <summary>
        /// Encodes a pane count plus layout into a code that the overload above can decode.
        /// Example: 4 with FourCMode gives 403, and decoding 403 gives 4 again. If count and mode
        /// do not match, for example 4 with SixAMode, the count is returned unchanged.
        /// </summary>
        private int GetScreenCount(int screenCount, ImageAreaUC.AreaModeType areaMode)
        {
            if (screenCount == 2)
            {
                if (areaMode == ImageAreaUC.AreaModeType.TwoAMode)
                {
                    screenCount = 201;
                }
                else if (areaMode == ImageAreaUC.AreaModeType.TwoBMode)
                {
                    screenCount = 202;
                }
            }
            else if (screenCount == 3)
            {
                if (areaMode == ImageAreaUC.AreaModeType.ThreeAMode)
                {
                    screenCount = 301;
                }
                else if (areaMode == ImageAreaUC.AreaModeType.ThreeBMode)
                {
                    screenCount = 302;
                }
                else if (areaMode == ImageAreaUC.AreaModeType.ThreeCMode)
                {
                    screenCount = 303;
                }
            }
            else if (screenCount == 4)
            {
                // The base layouts keep the plain count (FourMode 4, SixMode 6, NineMode 9), so
                // plain values mean the base layout and three-digit codes mean variants.
                if (areaMode == ImageAreaUC.AreaModeType.FourMode)
                {
                    screenCount = 4;
                }
                else if (areaMode == ImageAreaUC.AreaModeType.FourAMode)
                {
                    screenCount = 401;
                }
                else if (areaMode == ImageAreaUC.AreaModeType.FourBMode)
                {
                    screenCount = 402;
                }
                else if (areaMode == ImageAreaUC.AreaModeType.FourCMode)
                {
                    screenCount = 403;
                }
                else if (areaMode == ImageAreaUC.AreaModeType.FourDMode)
                {
                    screenCount = 404;
                }
                else if (areaMode == ImageAreaUC.AreaModeType.FourEMode)
                {
                    screenCount = 405;
                }
                else if (areaMode == ImageAreaUC.AreaModeType.FourMMode)
                {
                    screenCount = 406;
                }
            }
            else if (screenCount == 6)
            {
                // These are separate ifs rather than an else-if chain. Since areaMode equals at
                // most one of the values, only one assignment can happen and the result is the
                // same.
                if (areaMode == ImageAreaUC.AreaModeType.SixAMode)
                {
                    screenCount = 601;
                }
                if (areaMode == ImageAreaUC.AreaModeType.SixBMode)
                {
                    screenCount = 602;
                }
                if (areaMode == ImageAreaUC.AreaModeType.SixCMode)
                {
                    screenCount = 603;
                }
                if (areaMode == ImageAreaUC.AreaModeType.SixMode)
                {
                    screenCount = 6;
                }
            }
            else if (screenCount == 7)
            {
                // Only SevenAMode is encoded, so SevenMode, or any other mode with count 7, stays
                // 7.
                if (areaMode == ImageAreaUC.AreaModeType.SevenAMode)
                {
                    screenCount = 701;
                }
            }
            else if (screenCount == 9)
            {
                if (areaMode == ImageAreaUC.AreaModeType.NineMode)
                {
                    screenCount = 9;
                }
                // NineEtcMode is encoded as 999, which the decoder above turns back into 9.
                if (areaMode == ImageAreaUC.AreaModeType.NineEtcMode)
                {
                    screenCount = 999;
                }
            }

            return screenCount;
        }
    }
}
