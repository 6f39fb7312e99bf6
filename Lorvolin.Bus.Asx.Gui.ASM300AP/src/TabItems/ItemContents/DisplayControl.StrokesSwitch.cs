/*
 * Changes the display's area layout when a layout button is pressed or an external command
 * arrives. The work is built as a delegate and handed to the WCF controller. When it runs, it is
 * posted to the owner's UI dispatcher. There it checks playback and cropping state, maps the
 * requested tag to a new _G._areaMode and an operation-log key, builds a 64-entry area list (one
 * filled slot for the single layout, otherwise a copy of every area), and sends notifications
 * through ClientWcfCtlDic, some under the message mutex. It then resumes playback, raises the area
 * count change, writes the operation log and reloads timeline data, while the controller event
 * listener is muted at the start when present and re-enabled in finally.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Linq;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using AreaModeType = Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType;
using PlayStateType = Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.PlayStateType;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// DisplayControlクラス
    /// </summary>
    public partial class DisplayControl : WcfCall
    {
        /// <summary>
        /// ストロークスイッチクリック時の処理
        /// </summary>
        /// <param name="tagNo">Tagナンバー</param>
        /// <param name="callControl">コールコントロール種別</param>
        /// <param name="logOut">表示モードが変更された時に操作履歴を保管するかどうか:True(保管する)、False(保管しない)</param>
        /// <param name="exFlg">外部コマンドさんかどうか:True(外部コマンド)、False(外部コマンドではない)</param>
        public void mnuStrokesSwitch(AreaModeType tagNo, ConstantManager.CallControls callControl, bool logOut = true, bool exFlg = false)
        {
            // Nothing below runs at this point. The delegate is only built here and passed to
            // SetAction at the end of the method, so mnuStrokesSwitch itself changes no state.
            Action action = () =>
            {
                // When the delegate runs, it does not do the work inline. BeginInvoke queues the
                // inner action on the owner's dispatcher thread and returns at once, so callers
                // cannot expect _G._areaMode to have changed when either mnuStrokesSwitch or the
                // delegate returns. All _G and UI access below happens on that dispatcher thread.
                _owner.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // ExclusionCallJudge logout Nty フラグ
                    bool exclusionJudgeLogoutNtyFlg = false;


                    // Every return inside this try still passes through the finally block,
                    // including the early exits for a missing service, a blocked playback layout
                    // and an unchanged mode. That block re-enables the controller listener and,
                    // because the flag above is still false, sends EndExclusionCtlNty for
                    // callControl.
                    try
                    {
                        //WCFサービスオブジェクトがnullだったら処理しない。
                        if (LiveIP_Assist == null)
                        {
                            // Leaving here sends only the exclusion-end notification from finally.
                            // The listener has not been muted yet and the control timer has not
                            // been stopped.
                            return;
                        }

                        // GetWindow finds the window that hosts the owner control, which
                        // GetProcessDisplayArea needs together with the image grid to fill the two
                        // out values.
                        Window ow = Window.GetWindow(_owner);
                        LiveIpProcessAssistant.GetProcessDisplayArea(ow, _owner.ImageAreaGrid, out int disp_width, out int disp_height);


                        // PT2762_CU950
                        if (_owner.cu950Control.cu950ControllerEventManager != null)
                        {
                            // 開始時イベントリスナーを無効化
                            _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = true;
                        }

                        // The control timer is stopped before any layout checks, so it is stopped
                        // even on the paths below that return without changing the mode.
                        StopControlTimer();

                        // OpeLog stays null when tagNo matches no case of the switch below. In
                        // that case the mode stays as it was and the rest of the refresh still
                        // runs; only the operation log step is skipped.
                        string OpeLog = null;

                        // 再生中の場合は25/36/49/64画面への表示変更出来ないようにする。
                        if (_G.PlayState != PlayStateType.STOP)
                        {
                            // Layouts of 25, 36, 49 and 64 areas are refused while _G.PlayState is
                            // anything but STOP. Every other tag is allowed during playback and
                            // later goes through the resume sequence near the end.
                            if (tagNo == AreaModeType.STROKES_SWITCH_25_TAGNO ||
                                tagNo == AreaModeType.STROKES_SWITCH_36_TAGNO ||
                                tagNo == AreaModeType.STROKES_SWITCH_49_TAGNO ||
                                tagNo == AreaModeType.STROKES_SWITCH_64_TAGNO)
                            {
                                // 何もしない
                                return;
                            }
                        }

                        // -1 is the no-cropping marker. The cropping notice is only sent when the
                        // lookup for the selected area's camera both succeeds and overwrites this
                        // value.
                        int pantiltCutFlg = -1;
                        // 変更情報取得
                        if (ASDBRemoteObjectWrapper.JudgeAndGetCroppingType(_G._areaInfo[_G._selectArea].imageInfo.cameraID, ref pantiltCutFlg)
                            && pantiltCutFlg != -1)
                        {
                            bool JudgeFlg = false;
                            // JudgeFlg becomes true for any target other than the single layout,
                            // and for the single layout only when coming from the PTZ preview.
                            // Example: tagNo 9 from any mode gives true, tagNo 1 from layout 4
                            // gives false, and tagNo 1 from PTZ preview gives true.
                            if (tagNo != AreaModeType.STROKES_SWITCH_1_TAGNO || _G._areaMode == AreaModeType.STROKES_SWITCH_PTZ_PREVIEW_TAGNO)
                            {
                                JudgeFlg = true;
                            }

                            // The cropping mode is reset to the -1 value just before the message
                            // is built, so the first field of the message in this branch is always
                            // -1.
                            _G._croppingMode = (CroppingComponent.CroppingType)(-1);
                            // A fresh notification object is used only to hold the msgdata string;
                            // only that string is passed on.
                            SvCroppingNtyData data = new SvCroppingNtyData();
                            
                            // The message has four comma-separated fields: the cropping mode,
                            // JudgeFlg as 0 or 1 (Convert.ToUInt32 of a bool), pantiltCutFlg from
                            // the lookup, and the selected area index. Example: JudgeFlg true,
                            // pantiltCutFlg 2 and area 3 give "-1,1,2,3".
                            data.msgdata = ((int)_G._croppingMode).ToString() + "," + Convert.ToUInt32(JudgeFlg).ToString() + "," + pantiltCutFlg.ToString() + "," + _G._selectArea.ToString();
                            
                            // This runs before the switch, so it carries the old _G._areaMode. It
                            // is also sent on the paths below that return because the requested
                            // mode is already active.
                            ClientWcfCtlDic?.CroppingNtyNoBackgroundConversion(SvCroppingNtyData.CroppingAreaType.Single, data.msgdata, (int)_G._areaMode, _G._selectArea);
                            
                            // OptionFunction.IMAGE_ENHANCEMENTの有効/無効
                            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.IMAGE_ENHANCEMENT))
                            {
                                // Enhancement is switched on for the selected area only when
                                // IMAGE_ENHANCEMENT is in ConstantManager.OptionList; otherwise
                                // this call is not made.
                                _owner.commonControl.ChangeEnhancementEnable(true, _G._areaMode, _G._selectArea);
                            }
                        }


                        // 変更情報更新
                        switch (tagNo)
                        {
                            // Each case follows the same pattern. If the requested mode is already
                            // current, it re-enables the listener and returns. Otherwise it picks
                            // the operation-log key (a DISP_SCREEN key for clicks, an
                            // EXTERNAL_COMMAND_SCREEN key when exFlg is true) and stores the new
                            // mode.
                            case AreaModeType.STROKES_SWITCH_1_TAGNO:       // 1
                                // For the single layout the already-current check ignores exFlg,
                                // so an external command for the layout already shown also returns
                                // here without logging or refreshing.
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_1_TAGNO)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    // This return skips all notifications below, but finally still
                                    // sends EndExclusionCtlNty because the flag was never set.
                                    return;
                                }

                                // exFlg picks the log key family: false for a click in this
                                // control, true for an external command. The same flag is passed
                                // again to the log writer at the end.
                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_1";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_1";
                                }

                                // The value written to _G._areaMode here is what every later step
                                // reads, including the all-area cropping reset, the image info and
                                // ChangeRaiseNumberOfArea.
                                _G._areaMode = AreaModeType.STROKES_SWITCH_1_TAGNO;
                                break;

                            case AreaModeType.STROKES_SWITCH_2A_TAGNO:       // 2A
                                // As with the single layout, this check has no exFlg condition, so
                                // a repeated 2A request from an external command also returns
                                // here.
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_2A_TAGNO)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_2A";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_2A";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_2A_TAGNO;
                                break;

                            case AreaModeType.STROKES_SWITCH_2B_TAGNO:       // 2B
                                // From this case on, the already-current check includes !exFlg. An
                                // external command for the layout already shown falls through,
                                // re-applies it, refreshes every area and logs the
                                // EXTERNAL_COMMAND key.
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_2B_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    // Returning here skips the all-area cropping reset and the
                                    // image info notification, though the single-area cropping
                                    // notice above may already have been sent.
                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_2B";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_2B";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_2B_TAGNO;
                                break;

                            case AreaModeType.STROKES_SWITCH_3A_TAGNO:       // 3A
                                // The 3A, 3B and 3C cases repeat the 2B pattern, each with its own
                                // mode value and log suffix.
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_3A_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_3A";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_3A";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_3A_TAGNO;
                                break;

                            case AreaModeType.STROKES_SWITCH_3B_TAGNO:       // 3B
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_3B_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_3B";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_3B";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_3B_TAGNO;
                                break;

                            case AreaModeType.STROKES_SWITCH_3C_TAGNO:       // 3C
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_3C_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_3C";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_3C";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_3C_TAGNO;
                                break;

                            case AreaModeType.STROKES_SWITCH_7_TAGNO:       // 7
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_7_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_7";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_7";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_7_TAGNO;
                                break;

                            case AreaModeType.STROKES_SWITCH_7A_TAGNO:       // 7A
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_7A_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_7A";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_7A";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_7A_TAGNO;
                                break;

                            case AreaModeType.STROKES_SWITCH_10_TAGNO:       // 10
                                // Layouts 10 and 13 follow the same pattern. As in every case
                                // after 2A, an external command for the current layout re-applies
                                // it instead of returning.
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_10_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_10";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_10";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_10_TAGNO;
                                break;

                            case AreaModeType.STROKES_SWITCH_13_TAGNO:       // 13
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_13_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_13";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_13";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_13_TAGNO;
                                break;

                            // The plain 4 case and the 4New case below can write the same log key,
                            // but they store different mode values.
                            case AreaModeType.STROKES_SWITCH_4_TAGNO:       // 4
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_4_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_4";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_4";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_4_TAGNO;
                                break;

                            // 4New uses the same already-current check as the other cases but
                            // chooses its log key by the operator's maximum screen count.
                            case AreaModeType.STROKES_SWITCH_4NEW_TAGNO:       //4New
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_4NEW_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                // 最大画面数に応じてログ文字列を変更する
                                if (_G._operationMaxScreenNumber <= 9)
                                {
                                    // 4New is logged as SCREEN_4 when _G._operationMaxScreenNumber
                                    // is 9 or less and as SCREEN_4A above that. Example: a maximum
                                    // of 9 gives OPE_LOG_DISP_SCREEN_4, and a maximum of 16 gives
                                    // OPE_LOG_DISP_SCREEN_4A.
                                    if (!exFlg)
                                    {

                                        OpeLog = "OPE_LOG_DISP_SCREEN_4";
                                    }
                                    else
                                    {
                                        OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_4";
                                    }
                                }
                                else
                                {
                                    if (!exFlg)
                                    {
                                        OpeLog = "OPE_LOG_DISP_SCREEN_4A";
                                    }
                                    else
                                    {
                                        OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_4A";
                                    }
                                }
                                // The mode stored is 4NEW whichever log key was chosen above.
                                _G._areaMode = AreaModeType.STROKES_SWITCH_4NEW_TAGNO;
                                break;

                            case AreaModeType.STROKES_SWITCH_4B_TAGNO:       // 4B
                                // 4B, 4C, 4D, 4E and 4M each map to the mode of the same name with
                                // a matching log suffix.
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_4B_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_4B";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_4B";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_4B_TAGNO;
                                break;

                            case AreaModeType.STROKES_SWITCH_4C_TAGNO:       // 4C
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_4C_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_4C";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_4C";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_4C_TAGNO;
                                break;

                            case AreaModeType.STROKES_SWITCH_4D_TAGNO:       // 4D
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_4D_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_4D";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_4D";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_4D_TAGNO;
                                break;

                            case AreaModeType.STROKES_SWITCH_4E_TAGNO:       // 4E
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_4E_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_4E";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_4E";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_4E_TAGNO;
                                break;

                            case AreaModeType.STROKES_SWITCH_4M_TAGNO:       // 4M
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_4M_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_4M";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_4M";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_4M_TAGNO;
                                break;

                            case AreaModeType.STROKES_SWITCH_5_TAGNO:       // 5
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_5_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_5";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_5";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_5_TAGNO;
                                break;

                            case AreaModeType.STROKES_SWITCH_6_TAGNO:       // 6
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_6_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_6";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_6";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_6_TAGNO;
                                break;

                            // 6A, 6B and 6C share one branch. All three are compared against 6C,
                            // all log under the 6A key, and all store 6C. Example: a 6B click
                            // while 6C is shown returns without a change, and a 6A click from
                            // layout 9 switches to 6C.
                            case AreaModeType.STROKES_SWITCH_6A_TAGNO:
                            case AreaModeType.STROKES_SWITCH_6B_TAGNO:
                            case AreaModeType.STROKES_SWITCH_6C_TAGNO:
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_6C_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    // The 6A log key is used for all three tags, so the log does
                                    // not record which of them was pressed.
                                    OpeLog = "OPE_LOG_DISP_SCREEN_6A";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_6A";
                                }

                                // Only 6C is stored, so later steps see no difference between the
                                // three tags.
                                _G._areaMode = AreaModeType.STROKES_SWITCH_6C_TAGNO;
                                break;

                            // 9 and 16 are allowed during playback; the earlier guard blocks only
                            // 25 and above.
                            case AreaModeType.STROKES_SWITCH_9_TAGNO:       // 9
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_9_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_9";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_9";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_9_TAGNO;
                                break;

                            case AreaModeType.STROKES_SWITCH_16_TAGNO:       // 16
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_16_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_16";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_16";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_16_TAGNO;
                                break;

                            // The 25 to 64 cases are only reached when playback is stopped,
                            // because of the guard before the cropping block.
                            case AreaModeType.STROKES_SWITCH_25_TAGNO:       // 25
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_25_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_25";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_25";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_25_TAGNO;
                                break;

                            case AreaModeType.STROKES_SWITCH_36_TAGNO:       // 36
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_36_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_36";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_36";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_36_TAGNO;
                                break;

                            case AreaModeType.STROKES_SWITCH_49_TAGNO:       // 49
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_49_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_49";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_49";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_49_TAGNO;
                                break;

                            case AreaModeType.STROKES_SWITCH_64_TAGNO:       // 64
                                if (_G._areaMode == AreaModeType.STROKES_SWITCH_64_TAGNO && !exFlg)
                                {
                                    // PT2762_CU950
                                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                                    {
                                        // 再度イベントリスナーを有効化
                                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                                    }

                                    return;
                                }

                                if (!exFlg)
                                {
                                    OpeLog = "OPE_LOG_DISP_SCREEN_64";
                                }
                                else
                                {
                                    OpeLog = "OPE_LOG_EXTERNAL_COMMAND_SCREEN_64";
                                }

                                _G._areaMode = AreaModeType.STROKES_SWITCH_64_TAGNO;
                                break;
                        }

                        #region 07.10.13 再生で別の表示モードを押下する時の処理

                        //再生中の場合は表示変更した時に次フレームから再生を開始する。
                        if (_owner._commonData.PlayState != PlayStateType.STOP && RegistryAssistant.Instance.PlayContiniue)
                        {
                            // The service is told to continue from the next frame only when
                            // playback is running and the registry continue setting is on.
                            // PlayContinueEndNty near the end is sent whenever _G.PlayState is not
                            // STOP, whether or not this start was sent.
                            ClientWcfCtlDic?.PlayContinueStartNty();
                        }

                        //音声の流れを止める
                        ClientWcfCtlDic?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.Single, "0");

                        // Cropping for all areas is cleared with "0" using the new _G._areaMode,
                        // after the single-area notice above used the old one.
                        ClientWcfCtlDic?.CroppingNty(SvCroppingNtyData.CroppingAreaType.All, "0", (int)_G._areaMode, _G._selectArea);

                        // The last group ID is reset to 0 on every mode change that gets this far.
                        _G._lastGroupID = 0;

                        // Camera control panel pages 2 and 3 are closed by calling the
                        // return-button handler directly with a null sender and null arguments, so
                        // that handler runs without event data.
                        if (_G.cameraControlPanelPage == 2 ||
                            _G.cameraControlPanelPage == 3)
                        {
                            _owner.commonControl.picMicReturn_MouseClick(null, null);
                        }

                        #endregion 07.10.13 再生で別の表示モードを押下する時の処理

                        #region 変更後の情報を更新する。

                        // 変更信号送出
                        ClientWcfCtlDic?.AreaImageNty(false);

                        // selectArea is the index sent to the service and to
                        // ChangeRaiseNumberOfArea. It is 0 for the single layout and otherwise the
                        // adjusted _G._selectArea. The AreaImageNty(false) above and
                        // AreaRefleshNty(true) below bracket this rebuild.
                        int selectArea = 0;
                        // 画面表示スケーリングに関する修正
                        List<ImageAreaInfoData> areaLIst = new List<ImageAreaInfoData>();

                        // This branch tests tagNo, not the stored mode. A tag that matched no case
                        // is never the single tag, so it takes the multi-area branch with the old
                        // mode.
                        if (tagNo == AreaModeType.STROKES_SWITCH_1_TAGNO)
                        {
                            // _singleAreaMode records which branch ran: true here, false in the
                            // other branch.
                            _G._singleAreaMode = true;

                            // The list always has exactly 64 entries, one per area slot, whichever
                            // layout is chosen, so the receiver gets the full set even when most
                            // entries are empty.
                            for (int count = 0; count < 64; count++)
                            {
                                ImageAreaInfoData data = new ImageAreaInfoData();

                                // Slot 0 combines the geometry of area 0 with the camera of the
                                // currently selected area. Example: with area 5 selected, entry 0
                                // gets area 0's size and position but area 5's equipment, camera,
                                // channel, target, type and alarm message.
                                if (count == 0)
                                {
                                    data.width = _G._areaInfo[0].width;
                                    data.height = _G._areaInfo[0].height;
                                    data.locationX = _G._areaInfo[0].locationX;
                                    data.locationY = _G._areaInfo[0].locationY;
                                    data.equipmentID = _G._areaInfo[_G._selectArea].imageInfo.equipmentID;
                                    data.cameraID = _G._areaInfo[_G._selectArea].imageInfo.cameraID;
                                    data.cameraCH = _G._areaInfo[_G._selectArea].imageInfo.cameraCH;
                                    data.getTarget = _G._areaInfo[_G._selectArea].imageInfo.getTarget;
                                    data.type = _G._areaInfo[_G._selectArea].imageInfo.type;
                                    // Multi対応 PMonitorでのアラーム枠
                                    data.alarmMessage = _G._areaInfo[_G._selectArea].imageInfo.additionImageInfo.alarmMessage;
                                    areaLIst.Add(data);
                                }
                                else
                                {
                                    // Slots 1 to 63 are zeroed, with empty strings for type and
                                    // alarm message, so they carry no camera.
                                    data.width = 0;
                                    data.height = 0;
                                    data.locationX = 0;
                                    data.locationY = 0;
                                    data.equipmentID = 0;
                                    data.cameraID = 0;
                                    data.cameraCH = 0;
                                    data.getTarget = 0;
                                    data.type = string.Empty;
                                    // Multi対応 PMonitor用
                                    data.alarmMessage = string.Empty;
                                    areaLIst.Add(data);
                                }
                            }

                            // The selection is reported as 0 because the selected camera was
                            // placed into slot 0.
                            selectArea = 0;
                        }
                        else
                        {
                            // 変更後のtagNoのエリアに選択枠を移動する
                            selectAreaNoCheck(_G._areaMode, ref _G._selectArea);

                            // selectAreaNoCheck received _G._selectArea by reference just above,
                            // so the loop and selectArea below read whatever index it left there.
                            _G._singleAreaMode = false;

                            // Every one of the 64 _G._areaInfo entries is copied as it stands.
                            // _areaInfo must therefore hold at least 64 elements, and each
                            // imageInfo and additionImageInfo must be non-null.
                            for (int count = 0; count < 64; count++)
                            {
                                ImageAreaInfoData data = new ImageAreaInfoData();
                                data.width = _G._areaInfo[count].width;
                                data.height = _G._areaInfo[count].height;
                                data.locationX = _G._areaInfo[count].locationX;
                                data.locationY = _G._areaInfo[count].locationY;
                                data.equipmentID = _G._areaInfo[count].imageInfo.equipmentID;
                                data.cameraID = _G._areaInfo[count].imageInfo.cameraID;
                                data.cameraCH = _G._areaInfo[count].imageInfo.cameraCH;
                                data.getTarget = _G._areaInfo[count].imageInfo.getTarget;
                                data.type = _G._areaInfo[count].imageInfo.type;
                                // Multi対応 PMonitor用
                                data.alarmMessage = _G._areaInfo[count].imageInfo.additionImageInfo.alarmMessage;
                                areaLIst.Add(data);
                            }

                            // The adjusted selection is what the service and
                            // ChangeRaiseNumberOfArea receive.
                            selectArea = _G._selectArea;
                        }

                        //DisplayAreaの枠位置とサイズを再設定。
                        liveMainFormIP_resize();

                        //画像情報も送る
                        AsmMutex.WaitMutex(AsmMutex.MutexMessage, -1);
                        // ネットワーク指令ミューテックス
                        try
                        {
                            // This block runs while holding AsmMutex.MutexMessage, taken just
                            // above. The finally releases it even if a notification throws, so a
                            // failed send does not leave that mutex held.
                            SvImageInfoNtyData data = new SvImageInfoNtyData();
                            data.areaMode = (int)_G._areaMode;
                            data.selectArea = selectArea;
                            data.area = areaLIst;

                            // All areas are told to stop before the new layout and its 64-entry
                            // area list are sent.
                            ClientWcfCtlDic?.StopAllAreaNty(0);
                            ClientWcfCtlDic?.ImageInfoNty(data);
                        }
                        finally
                        {
                            AsmMutex.ReleaseMutex(AsmMutex.MutexMessage);
                        }

                        //再生中なので再生を再開させる
                        if (_G.PlayState != PlayStateType.STOP)
                        {
                            // During playback the new layout is followed by another stop-all, the
                            // saved play position, and PlayContinueEndNty with the current play
                            // state.
                            SvPlayTimeNtyData playTimeData = new SvPlayTimeNtyData();

                            ClientWcfCtlDic?.StopAllAreaNty(0);

                            // If _G._playTime is null, the notification still goes out with the
                            // default field values of a fresh SvPlayTimeNtyData.
                            if (_G._playTime != null)
                            {
                                // The search time is taken from the Gmt value of _G._playTime, and
                                // the time zone is copied unchanged.
                                playTimeData.searchTime = _G._playTime.Gmt;
                                playTimeData.TimeZone = _G._playTime.TimeZone;

                                // The summer-time flag is sent as an int: 1 when Summertime is
                                // true, 0 otherwise.
                                if (_G._playTime.Summertime)
                                {
                                    playTimeData.summertime = 1;
                                }
                                else
                                {
                                    playTimeData.summertime = 0;
                                }
                            }

                            ClientWcfCtlDic?.PlayTimeNty(playTimeData.searchTime, playTimeData.TimeZone, playTimeData.summertime);
                            // The play state is sent as the int value of its PlayStateType.
                            ClientWcfCtlDic?.PlayContinueEndNty((int)_G.PlayState);
                        }

                        // From here on, the exclusion-end notification in finally is skipped, even
                        // if a later step throws. callControl is passed on to
                        // ChangeRaiseNumberOfArea instead.
                        exclusionJudgeLogoutNtyFlg = true;

                        // The area count change is raised with the mode stored by the switch and
                        // the selection computed above.
                        ChangeRaiseNumberOfArea(_G._areaMode, selectArea, callControl, -1);

                        // The controller's mode selection is updated only after the area count
                        // change has been raised.
                        _owner.cu950Control.CuController_selectModeChange(false, false, true);

                        // 変更完了信号送出
                        ClientWcfCtlDic?.AreaRefleshNty(true);

                        // The area click handler runs last in the refresh, after
                        // AreaRefleshNty(true), so it sees the new mode and selection.
                        imageArea_AreaClick();

                        #endregion 変更後の情報を更新する。

                        #region 操作履歴保管処理

                        // A log entry is written only when a case chose a key and the caller asked
                        // for logging. A tag matching no case, or logOut false, writes nothing.
                        if (OpeLog != null && logOut)
                        {
                            if (!exFlg)
                            {
                                CommonControlEvent.OperationLogWriterLap(OpeLog, false, false, false, _G, false);
                            }
                            else
                            {
                                // The last argument marks the entry as coming from an external
                                // command, matching the EXTERNAL_COMMAND key chosen in the switch.
                                CommonControlEvent.OperationLogWriterLap(OpeLog, false, false, false, _G, true);

                            }
                        }

                        #endregion 操作履歴保管処理

                        // タイムライン
                        DateTime startRreloadTime = _owner.TimeLine.DisplayDate.AddDays(-1);
                        // The reload window runs from one day before the timeline's display date
                        // to one second before two days after it. Example: a DisplayDate of
                        // midnight on day D gives D-1 00:00:00 to D+1 23:59:59.
                        DateTime endReloadTime = _owner.TimeLine.DisplayDate.AddDays(2).AddSeconds(-1);
                        // The data thread gets that reload window together with the timeline's
                        // current visible start and end.
                        this.StartTimeLineDataGetThread(startRreloadTime, endReloadTime, _owner.TimeLine.DisplayStartDateTime, _owner.TimeLine.DisplayEndDateTime);
                    }
                    catch (Exception e)
                    {
                        // Any exception is shown in a message box, written to the error log and
                        // rethrown. The finally block runs as it leaves, and the exception then
                        // leaves the dispatcher callback.
                        MessageBox.Show(e.ToString(), "mnuStrokesSwitch");
                        APLog.Print("ERROR", APLog.LogLevel.ERROR, "WCFサービスでエラー発生。" + e);
                        // throw without an argument keeps the original stack trace.
                        throw;
                    }
                    finally
                    {
                        // PT2762_CU950
                        if (_owner.cu950Control.cu950ControllerEventManager != null)
                        {
                            // 再度イベントリスナーを有効化
                            _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                        }

                        // The flag is still false here only for runs that ended before it was set,
                        // meaning the early returns and any exception thrown before the area count
                        // change.
                        if (!exclusionJudgeLogoutNtyFlg)
                        {
                            // ExclusionCallJudge Logout Nty
                            ClientWcfCtlDic?.EndExclusionCtlNty(callControl);
                        }
                    }
                }));
            };
            // If LiveIP_Assist or its WcfCtl is null, the action is never handed over and nothing
            // in it runs, including the exclusion-end notification in its finally block.
            LiveIP_Assist?.WcfCtl?.SetAction(action);
        }
    }
}
