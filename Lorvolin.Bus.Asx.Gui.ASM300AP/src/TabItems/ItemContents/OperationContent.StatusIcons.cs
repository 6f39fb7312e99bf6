/*
 * Updates the operation screen's status icons and playback-related controls from status
 * notifications sent through the WCF layer, and sends face-frame and EV-mode settings back through
 * _liveIP_Assist.WcfCtl. ClGetStatusNtyEvent is the main entry: it copies playback time, cropping
 * and fish-eye values from ClGetStatusNtyData into the shared _commonData, then queues a
 * Dispatcher callback. For each field not set to -1, that callback casts it to MainFrmImageIdx and
 * passes it to the matching *Change method. Each *Change method toggles the Visibility of one
 * group of XAML elements so that at most one image in the group shows. A null notification, or an
 * exception before the callback is queued, starts _statusTimer again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Timer;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Lorvolin.Bus.Asx.FW.Account;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.FW.DateLib;
using System.Linq;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.TimeLineControl;
using static Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage;
using static Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvExtractionAudioNtyData;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Windows.Automation;
using static Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvEvmodeCheckNtyData;
using static Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvExtractionAudioNtyData.AudioType;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// OperationContent.xaml の相互作用ロジック
    /// </summary>
    public partial class OperationContent : System.Windows.Controls.Border, IDisposable
    {
        /// <summary>
        ///
        /// </summary>
        private void ResetFaceFrame()
        {
            // The face frame is sent only when the licence list contains FACE_MATCHING and the
            // user holds the "faceOperation" command category. If either is missing, 0 is sent
            // instead of the stored setting.
            if ((!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.FACE_MATCHING)) || (!PermissionController.Instance.QueryCommandCategory("faceOperation")))
            {
                // The null-conditional chain makes this a no-op when the assistant or its WcfCtl
                // has not been created.
                _liveIP_Assist?.WcfCtl?.FaceflameCheckNty(0);
                return;
            }
            // Sends the face-frame display value stored in the registry operation data.
            _liveIP_Assist?.WcfCtl?.FaceflameCheckNty(RegistryAssistant.Instance.OpeData.OpeFaceFrameDisplay);
        }

        /// <summary>
        ///
        /// </summary>
        private void ResetEvMode()
        {
            // The registry flag is copied before the checks below, so _evModeValid is set even
            // when the EV menu ends up hidden.
            _commonData._evModeValid = RegistryAssistant.Instance.OpeData.OpeEvModeDisplay;

            //システムオプションEVイメージインポートが有効でない、画像補正拡大方式がdotbydot、WindowsOSバージョン6.1以下の場合は抽出中聴取音のダイアログ表示を行わない
            double windowsVersion = Convert.ToDouble((System.Environment.OSVersion.Version.Major * 10 + System.Environment.OSVersion.Version.Minor) / 10.0);

            // windowsVersion is built as (Major*10+Minor)/10.0; for example, 6.1 gives 61/10.0 =
            // 6.1, and 6.0 gives 6.0, which is below 6.1 and hides the menu. The menu is hidden
            // when the EvMode constant is missing or 0, the display method is DotByDot, or the
            // version is below 6.1. Because of short-circuiting, GetAsInt runs only when the key
            // exists.
            if ((ConstantManager.Instance.CheckKey("EvMode") != true ||
                ConstantManager.Instance.GetAsInt("EvMode") == 0 ||
                RegistryAssistant.Instance.ImageDisplayMethod == RegistryAssistant.ImageDisplayMethodType.DotByDot ||
                windowsVersion < 6.1))
            {
                // Tells the server side to hide the EV-mode menu; 0 is passed as the second
                // argument in this case.
                _liveIP_Assist?.WcfCtl?.EvmodeCheckNty(EvmodeCheckType.EvmodeMenuHide, 0);
            }
            else
            {
                // When every condition allows EV mode, handling passes to mnuExtractionAudioMode
                // instead of sending a hide notification.
                mnuExtractionAudioMode();
            }
        }


        /// <summary>
        ///
        /// </summary>
        /// <param name="buff"></param>
        private void BuffChange(MainFrmImageIdx buff)
        {
            // Only the two buffer indices act. Any other value leaves the current visibility
            // unchanged. Hidden, rather than Collapsed, keeps the element's layout space.
            if (buff == MainFrmImageIdx.imgIdx3StaBuffOff)
            {
                bk_3_sta_buff.Visibility = Visibility.Hidden;
            }
            else if (buff == MainFrmImageIdx.imgIdx3StaBuff)
            {
                bk_3_sta_buff.Visibility = Visibility.Visible;
            }
            else
            {
                //Nop
            }
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="sdBuckup"></param>
        public void SdBuckupChange(MainFrmImageIdx sdBuckup)
        {
            // This is a three-way choice: blue only, red only, or neither. Any index other than
            // the two SD values hides both buttons.
            if (sdBuckup == MainFrmImageIdx.imgIdxSDblue)
            {
                SdButtonBlue.Visibility = Visibility.Visible;
                SdButtonRed.Visibility = Visibility.Hidden;
            }
            else if (sdBuckup == MainFrmImageIdx.imgIdxSDred)
            {
                SdButtonBlue.Visibility = Visibility.Hidden;
                SdButtonRed.Visibility = Visibility.Visible;
            }
            else
            {
                SdButtonBlue.Visibility = Visibility.Hidden;
                SdButtonRed.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="err"></param>
        public void ErrChange(MainFrmImageIdx err)
        {
            // Only imgIdxERR shows the active error button. imgIdxERRg and any unrecognised index
            // both show the off button, so the pair is never both visible or both hidden.
            if (err == MainFrmImageIdx.imgIdxERRg)
            {
                ErrButton.Visibility = Visibility.Hidden;
                ErrButtonOff.Visibility = Visibility.Visible;
            }
            else if (err == MainFrmImageIdx.imgIdxERR)
            {
                ErrButton.Visibility = Visibility.Visible;
                ErrButtonOff.Visibility = Visibility.Hidden;
            }
            else
            {
                ErrButton.Visibility = Visibility.Hidden;
                ErrButtonOff.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="alarm"></param>
        public void AlarmChange(MainFrmImageIdx alarm)
        {
            // Works the same way as ErrChange: only imgIdxALM shows the active alarm button, and
            // every other index shows the off variant.
            if (alarm == MainFrmImageIdx.imgIdxALMg)
            {
                AlarmButton.Visibility = Visibility.Hidden;
                AlarmButtonOff.Visibility = Visibility.Visible;
            }
            else if (alarm == MainFrmImageIdx.imgIdxALM)
            {
                AlarmButton.Visibility = Visibility.Visible;
                AlarmButtonOff.Visibility = Visibility.Hidden;
            }
            else
            {
                AlarmButton.Visibility = Visibility.Hidden;
                AlarmButtonOff.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="dell"></param>
        private void DellChange(MainFrmImageIdx dell)
        {
            // Like BuffChange, an index other than the two delete values leaves the icon as it is.
            if (dell == MainFrmImageIdx.imgIdx3StaDeleOff)
            {
                bk_3_sta_dele.Visibility = Visibility.Hidden;
            }
            else if (dell == MainFrmImageIdx.imgIdx3StaDele)
            {
                bk_3_sta_dele.Visibility = Visibility.Visible;
            }
            else
            {
                //Nop
            }
        }


        /// <summary>
        ///
        /// </summary>
        /// <param name="copy"></param>
        private void CopyChange(MainFrmImageIdx copy)
        {
            // Like BuffChange, an index other than the two copy values leaves the icon as it is.
            if (copy == MainFrmImageIdx.imgIdx3StaCopyOff)
            {
                bk_3_sta_copy.Visibility = Visibility.Hidden;
            }
            else if (copy == MainFrmImageIdx.imgIdx3StaCopy)
            {
                bk_3_sta_copy.Visibility = Visibility.Visible;
            }
            else
            {
                //Nop
            }
        }

        /// <summary>
        /// フレーム表示の変更を行います。
        /// </summary>
        /// <param name="state">フレームの表示状態</param>
        private void StepChange(MainFrmImageIdx state)
        {
            // All seven step images are hidden first, so at most one is visible after the call.
            // imgIdx3StaStep0 or an unrecognised index leaves all of them hidden.
            bk_3_sta_step1.Visibility = Visibility.Hidden;
            bk_3_sta_step2.Visibility = Visibility.Hidden;
            bk_3_sta_step3.Visibility = Visibility.Hidden;
            bk_3_sta_step4.Visibility = Visibility.Hidden;
            bk_3_sta_step5.Visibility = Visibility.Hidden;
            bk_3_sta_step6.Visibility = Visibility.Hidden;
            bk_3_sta_step7.Visibility = Visibility.Hidden;

            // Step0 stands for "no step". It skips the chain and keeps everything hidden from the
            // block above.
            if (state != MainFrmImageIdx.imgIdx3StaStep0)
            {
                if (state == MainFrmImageIdx.imgIdx3StaStep1)
                {
                    bk_3_sta_step1.Visibility = Visibility.Visible;
                }
                else if (state == MainFrmImageIdx.imgIdx3StaStep2)
                {
                    bk_3_sta_step2.Visibility = Visibility.Visible;
                }
                else if (state == MainFrmImageIdx.imgIdx3StaStep3)
                {
                    bk_3_sta_step3.Visibility = Visibility.Visible;
                }
                else if (state == MainFrmImageIdx.imgIdx3StaStep4)
                {
                    bk_3_sta_step4.Visibility = Visibility.Visible;
                }
                else if (state == MainFrmImageIdx.imgIdx3StaStep5)
                {
                    bk_3_sta_step5.Visibility = Visibility.Visible;
                }
                else if (state == MainFrmImageIdx.imgIdx3StaStep6)
                {
                    bk_3_sta_step6.Visibility = Visibility.Visible;
                }
                else if (state == MainFrmImageIdx.imgIdx3StaStep7)
                {
                    bk_3_sta_step7.Visibility = Visibility.Visible;
                }
                else
                {
                    // NOP
                }
            }
        }


        /// <summary>
        /// 録画表示アイコンの表示状態を変更する。
        /// </summary>
        /// <param name="state"></param>
        private void RecChange(MainFrmImageIdx state)
        {
            // Only imgIdx3StaRec01 shows the active recording icon. imgIdx3StaRecOff and any other
            // value show the off icon.
            if (state == MainFrmImageIdx.imgIdx3StaRecOff)
            {
                RecordPackIcon.Visibility = Visibility.Hidden;
                RecordPackIconOff.Visibility = Visibility.Visible;
            }
            else if (state == MainFrmImageIdx.imgIdx3StaRec01)
            {
                RecordPackIcon.Visibility = Visibility.Visible;
                RecordPackIconOff.Visibility = Visibility.Hidden;
            }
            else
            {
                RecordPackIcon.Visibility = Visibility.Hidden;
                RecordPackIconOff.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// 再生状態に応じてイメージ補正の有効/無効を切り替えます。
        /// </summary>
        /// <param name="mode">0：ライブ状態、1：非ライブ状態</param>
        /// <param name="speed">0：停止中、1：再生中</param>
        private void StateChange(int mode, int speed)
        {
            // Stores the raw mode and speed in _commonData, then switches image enhancement.
            // Enhancement is enabled only when both values are 0 or 1; for example, mode 1 and
            // speed 0 enables it, while mode 2 and speed 0 disables it. Without the DIGITAL_ZOOM
            // licence option, enhancement is left alone.
            try
            {
                APLog.Print("TRACE", APLog.LogLevel.All, "[WCF] StateChange() ");

                _commonData._currentState = mode;
                _commonData._currentSpeed = speed;

                // Any value above 1 in either argument counts as a state where enhancement is not
                // allowed. Negative values fall into the enabling branch.
                if (mode > 1 || speed > 1)
                {
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.DIGITAL_ZOOM))
                    {
                        commonControl.ChangeEnhancementEnable(false, _commonData._areaMode, _commonData._selectArea);
                    }
                }
                else
                {
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.DIGITAL_ZOOM))
                    {
                        commonControl.ChangeEnhancementEnable(true, _commonData._areaMode, _commonData._selectArea);
                    }
                }

                // Runs after either branch, so the extraction-audio notification is sent on every
                // state change that reaches this point, with "1" as its second argument.
                _liveIP_Assist?.WcfCtl?.ExtractionAudioNty(
                    EquipmentMonitorStatus,
                    "1");
            }
            catch (Exception ex)
            {
                // Errors are logged but not rethrown, so the Dispatcher callback that called this
                // goes on to the icon updates that follow.
                APLog.Print("TRACE", APLog.LogLevel.Error, "[WCF] StateChange()" + ex.Message);
            }
        }

        /// <summary>
        /// 「BackGround_ope.xaml」のCanvas要素"bk_3_sta_play"状態を切り替えます。
        /// </summary>
        /// <param name="state">ボタンイメージのインデックス</param>
        private void StateChange(MainFrmImageIdx state)
        {
            // All 13 playback-state images are hidden first, so the one matching state is the only
            // one shown. An unrecognised index leaves all of them hidden.
            bk_3_sta_live.Visibility = Visibility.Hidden;
            bk_3_sta_play.Visibility = Visibility.Hidden;
            bk_3_sta_play2.Visibility = Visibility.Hidden;
            bk_3_sta_ff.Visibility = Visibility.Hidden;
            bk_3_sta_ff2.Visibility = Visibility.Hidden;
            bk_3_sta_pause.Visibility = Visibility.Hidden;

            bk_sd_play.Visibility = Visibility.Hidden;
            bk_sd_play2.Visibility = Visibility.Hidden;
            bk_sd_ff.Visibility = Visibility.Hidden;
            bk_sd_ff2.Visibility = Visibility.Hidden;
            bk_sd_pause.Visibility = Visibility.Hidden;

            bk_3_sta_live_jp.Visibility = Visibility.Hidden;
            bk_3_sta_play_jp.Visibility = Visibility.Hidden;


            if (state == MainFrmImageIdx.imgIdx3StaLive)
            {
                // Only the live and play states have Japanese variants. They are chosen when the
                // registry culture is exactly "ja"; the other states use a single image.
                if (RegistryAssistant.Instance.Culture == "ja")
                {
                    bk_3_sta_live_jp.Visibility = Visibility.Visible;
                }
                else
                {
                    bk_3_sta_live.Visibility = Visibility.Visible;
                }
            }
            else if (state == MainFrmImageIdx.imgIdx3StaPlay)
            {
                if (RegistryAssistant.Instance.Culture == "ja")
                {
                    bk_3_sta_play_jp.Visibility = Visibility.Visible;
                }
                else
                {
                    bk_3_sta_play.Visibility = Visibility.Visible;
                }
            }
            else if (state == MainFrmImageIdx.imgIdx3StaPlay2)
            {
                bk_3_sta_play2.Visibility = Visibility.Visible;
            }
            else if (state == MainFrmImageIdx.imgIdx3StaFf)
            {
                bk_3_sta_ff.Visibility = Visibility.Visible;
            }
            else if (state == MainFrmImageIdx.imgIdx3StaFf2)
            {
                bk_3_sta_ff2.Visibility = Visibility.Visible;
            }
            else if (state == MainFrmImageIdx.imgIdx3StaPause)
            {
                bk_3_sta_pause.Visibility = Visibility.Visible;
            }
            else if (state == MainFrmImageIdx.imgIdxsdPlay)
            {
                bk_sd_play.Visibility = Visibility.Visible;
            }
            else if (state == MainFrmImageIdx.imgIdxsdPlay2)
            {
                bk_sd_play2.Visibility = Visibility.Visible;
            }
            else if (state == MainFrmImageIdx.imgIdxsdFf)
            {
                bk_sd_ff.Visibility = Visibility.Visible;
            }
            else if (state == MainFrmImageIdx.imgIdxsdFf2)
            {
                bk_sd_ff2.Visibility = Visibility.Visible;
            }
            else if (state == MainFrmImageIdx.imgIdxsdPause)
            {
                bk_sd_pause.Visibility = Visibility.Visible;
            }
            else
            {
                // NOP
            }

            // The toolbar layout follows _commonData.PlayState, not the state argument, so it
            // reflects whatever play state was last stored in the shared data.
            if (_commonData.PlayState == PlayStateType.LiveMode)
            {
                userLevelResourceControl.SetLayoutToolBar(false);
            }
            else
            {
                userLevelResourceControl.SetLayoutToolBar(true);
            }
        }

        #region event
        /// <summary>
        /// [WCFクラスの通知たち]
        /// ClGetStatusNty
        /// </summary>
        public void ClGetStatusNtyEvent(ClGetStatusNtyData res)
        {
            // The part before BeginInvoke runs on the caller's thread and writes into _commonData.
            // Control changes are queued onto the Dispatcher, because WPF elements may only be
            // touched on their own thread.
            try
            {
                APLog.Print("WCF   ←", APLog.LogLevel.All, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");
                // A null notification carries no status. The status timer is started again so
                // updates keep arriving; if there is no timer, only an error is logged. The UI is
                // left unchanged.
                if (res == null)
                {
                    if (_statusTimer != null)
                    {
                        _statusTimer.Start();
                    }
                    else
                    {
                        APLog.PrintEx($"{nameof(ClGetStatusNtyEvent)}", APLog.LogLevel.Error, "res == nullかつ_statusTimer == null");
                    }

                    return;
                }

                // Play time, mode and speed are taken only when selectFrame is set. A non-zero
                // summertime value marks the AsDateTime as daylight-saving time.
                if (res.PlaytimeData.selectFrame)
                {
                    bool bDst = false;
                    if (res.PlaytimeData.summertime != 0)
                    {
                        bDst = true;
                    }
                    _commonData._playTime = new AsDateTime(res.PlaytimeData.playTime, res.PlaytimeData.timeZone, bDst);
                    _commonData._playMode = res.PlaytimeData.mode;
                    _commonData._playSpeed = res.PlaytimeData.speed;

                    // This handles play-continue in Mode2 while _playContinuePause holds a
                    // timestamp; DateTime.MinValue means nothing is pending. The screens are
                    // enabled again when the reported mode is Pause, or when 30 seconds have
                    // passed. For example, with a timestamp of 10:00:00, a non-pause notification
                    // at 10:00:31 releases them.
                    if (RegistryAssistant.Instance.PlayContiniue && (ConstantManager.Instance.GetAsInt("PlayContinueMode") == (int)(PlayContinueMode.Mode2)) && _commonData._playContinuePause != DateTime.MinValue)
                    {
                        if (_commonData._playMode == (int)PlaytimeMode.Pause)
                        {
                            APLog.PrintEx($"{nameof(ClGetStatusNtyEvent)}", APLog.LogLevel.All, "一時停止中の再生継続 一時停止状態のため画面非活性を解除");

                            // This is a hard cast, so a main window of another type throws
                            // InvalidCastException. The outer catch logs it and restarts the
                            // timer.
                            MasterWindow masterWindow = (MasterWindow)System.Windows.Application.Current.MainWindow;

                            if (masterWindow != null)
                            {
                                if (masterWindow.OpeItem != null && masterWindow.OpeItem.OperationTabItemContent != null)
                                {
                                    masterWindow.OpeItem.OperationTabItemContent.IsEnabled = true;
                                }
                                if (masterWindow.MapTabItem != null && masterWindow.MapTabItem.MapTabItemContent != null)
                                {
                                    masterWindow.MapTabItem.MapTabItemContent.IsEnabled = true;
                                }
                            }
                            // Clears DisposeDataMode on the controller event manager while
                            // re-enabling the screens, in both the pause branch and the timeout
                            // branch.
                            if (_cu950Control.cu950ControllerEventManager != null)
                            {
                                _cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                            }

                            // Resetting to MinValue ends the pending state, so this block does not
                            // run again on later notifications.
                            _commonData._playContinuePause = DateTime.MinValue;
                        }
                        else if (_commonData._playContinuePause.AddSeconds(30) < DateTime.Now)
                        {
                            APLog.PrintEx($"{nameof(ClGetStatusNtyEvent)}", APLog.LogLevel.All, "一時停止中の再生継続 タイムアウトのため画面非活性を解除");

                            MasterWindow masterWindow = (MasterWindow)System.Windows.Application.Current.MainWindow;

                            if (masterWindow != null)
                            {
                                if (masterWindow.OpeItem != null && masterWindow.OpeItem.OperationTabItemContent != null)
                                {
                                    masterWindow.OpeItem.OperationTabItemContent.IsEnabled = true;
                                }
                                if (masterWindow.MapTabItem != null && masterWindow.MapTabItem.MapTabItemContent != null)
                                {
                                    masterWindow.MapTabItem.MapTabItemContent.IsEnabled = true;
                                }
                            }
                            if (_cu950Control.cu950ControllerEventManager != null)
                            {
                                _cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                            }

                            _commonData._playContinuePause = DateTime.MinValue;
                        }
                    }
                }

                // -2 marks "no cropping information". Any other value, including -1, overwrites
                // the stored mode.
                if (res.judgeCropping != -2)
                {
                    _commonData._judgeCroppingMode = res.judgeCropping;
                }

                // The index is accepted only when it is not -1 and the notification refers to the
                // currently selected position. Assigning selectPositon again writes the value it
                // already has.
                if (res.liveMonitorIPIdx != -1 && _commonData.selectPositon == res.selectPositon)
                {
                    _commonData.liveMonitorIPIdx = res.liveMonitorIPIdx;
                    _commonData.selectPositon = res.selectPositon;
                }

                // Mic, sound, audio-mode and icon state are handled here, before the Dispatcher
                // callback is queued, and in this fixed order.
                MicState(res.micStateNtyData);
                SoundState(res.soundStateNtyData);
                AudioMode(res.audioModeNtyData);

                IconState(res);

                // Fish-eye values are copied unconditionally and have no -1 "unchanged" marker,
                // unlike the other fields.
                _commonData._isChangeFishEyeDecode = res.isChangeFishEyeDecode;
                _commonData._fishEyeCropNumber = res.fishEyeCropNumber;
                _commonData._fishEyeReceiveType = res.fishEyeReceiveType;
                _commonData._fishEyeDecodeType = res.fishEyedDecodeType;

                // UI の変更。
                this.Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    // Runs later on the UI thread with the captured res. res is never reassigned
                    // after the null return above, so the null check here always passes.
                    APLog.Print("WCF   \u3000", APLog.LogLevel.All, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");
                    if (res != null)
                    {
                        // The int StateChange overload runs before the image overload. Both
                        // playMode and playSpeed must be present, or enhancement and the audio
                        // notification are skipped.
                        if (res.playMode != -1 && res.playSpeed != -1)
                        {
                            StateChange(res.playMode, res.playSpeed);
                        }
                        if (res.state != -1)
                        {
                            // The int is cast to MainFrmImageIdx without a range check. Values
                            // with no matching branch fall through to the NOP branches of the
                            // *Change methods.
                            StateChange((MainFrmImageIdx)res.state);
                        }

                        if (res.step != -1)
                        {
                            StepChange((MainFrmImageIdx)res.step);
                        }

                        if (res.copy != -1)
                        {
                            CopyChange((MainFrmImageIdx)res.copy);
                        }

                        if (res.dell != -1)
                        {
                            DellChange((MainFrmImageIdx)res.dell);
                        }

                        if (res.rec != -1)
                        {
                            RecChange((MainFrmImageIdx)res.rec);
                        }

                        if (res.alarm != -1)
                        {
                            AlarmChange((MainFrmImageIdx)res.alarm);
                        }

                        if (res.err != -1)
                        {
                            ErrChange((MainFrmImageIdx)res.err);
                        }

                        if (res.SdBuckup != -1)
                        {
                            SdBuckupChange((MainFrmImageIdx)res.SdBuckup);
                        }

                        if (res.buff != -1)
                        {
                            BuffChange((MainFrmImageIdx)res.buff);
                        }

                        // NonEmergency clears the emergency-recording flag, and any other value
                        // except -1 sets it.
                        if (res.emr != -1)
                        {
                            if (res.emr == (int)EmergencyType.NonEmergency)
                            {
                                _commonData._isEmergencyRecording = false;
                            }
                            else
                            {
                                _commonData._isEmergencyRecording = true;
                            }
                        }
                        // Forwards the camera date and time data to the status timer, if one
                        // exists.
                        _statusTimer?.CamDateTimeNty(res.camDateTimeNtyData);
                    }

                    APLog.Print("WCF   \u3000", APLog.LogLevel.All, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
                }));
            }
            catch (Exception ex)
            {
                // This catches only exceptions from the synchronous part. An exception inside the
                // queued delegate surfaces on the Dispatcher, not here. The timer is started again
                // either way.
                APLog.Print("ERROR", APLog.LogLevel.Error, "WCFサービスでタイマーリセット " + ex);

                // タイマー継続
                _statusTimer?.Start();
            }

            // The END log is skipped on the early return for a null res, because that return sits
            // inside the try block.
            APLog.Print("WCF   ←", APLog.LogLevel.All, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
        }

        /// <summary>
        /// [WCFクラスの通知たち]
        /// ClPresetSuccessNty
        /// </summary>
        public void ClPresetSuccessNtyEvent(ClPresetSuccessNtyData res)
        {
            try
            {
                APLog.RnoteOverOPE(null);
                APLog.Print("WCF   ←", APLog.LogLevel.All, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");
                // On a successful preset, the preset control for the selected area is refreshed in
                // Update mode. A null res throws, and the exception is caught and logged below.
                if (res.presetSuccess)
                {
                    _cameraControl.SetPresetControl(_commonData._areaInfo[_commonData._selectArea], (int)PresetControlMode.Update);
                }

                APLog.Print("WCF   \u3000", APLog.LogLevel.All, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("ERROR", APLog.LogLevel.All, "WCFサービスでエラー発生。" + ex);
            }
        }

        /// <summary>
        /// 「録画制御 or 外部アラーム設定 - [WCFクラスの通知たち]
        /// ClCamTextReqNty
        /// </summary>
        /// <param name="res">HDDカメラから取得した情報</param>
        public void ClCamTextReqNtyEvent(ClCamTextReqNtyData res)
        {
            try
            {
                APLog.RnoteOverOPE(null);
                APLog.Print("WCF   ←", APLog.LogLevel.All, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");
                // Hands the text data from the notification to the HDD control, which fills the
                // input text fields.
                hddControl.ReturnInputTextData(res);
                APLog.Print("WCF   \u3000", APLog.LogLevel.All, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("ERROR", APLog.LogLevel.All, "WCFサービスでエラー発生。" + ex);
            }
        }
        #endregion

        #region Button function

        /// <summary>
        /// シーケンス間隔の選択変更時に設定値を保存します。
        /// </summary>
        private void SequenceIntervalComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Stores the selected index, not the selected value. When nothing is selected the
            // registry keeps its previous interval.
            if (SequenceIntervalComboBox.SelectedValue != null)
            {
                RegistryAssistant.Instance.OpeData.SequenceInterval = SequenceIntervalComboBox.SelectedIndex;
            }
        }

        /// <summary>
        /// SDカード再生 チェック変更
        /// </summary>
        private void SdPlayCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // A sender that is not a CheckBox is ignored.
            CheckBox ck = sender as CheckBox;

            if (ck == null)
            {
                return;
            }

            // 変更前の値がnullになることはないが念のため。
            if (ck.IsChecked.HasValue)
            {
                // 保存機器へのSDカード再生指示禁止
                if (_commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentType == (int)EquipCategoryConstant.StorageEquipment ||
                    _commonData._areaInfo[_commonData._selectArea].imageInfo.cameraID == 0)
                {
                    // This applies only to storage equipment or cameraID 0. For those, the
                    // latest-video button is disabled while SD playback is checked and enabled
                    // when it is cleared. Other cameras leave the button as it is.
                    if (ck.IsChecked.Value)
                    {
                        // 最新映像ボタン禁止
                        LatestVideoButton.IsEnabled = false;
                    }
                    else
                    {
                        // 最新映像ボタン許可
                        LatestVideoButton.IsEnabled = true;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// HDDカメラのレイアウト表示を行う
        /// </summary>
        /// <param name="cameraID"></param>
        private void SetHddPanelVisibility(int cameraID)
        {
            // Looks up the camera, then its equipment, in the database through the remote-object
            // wrapper. EquipmentId 0 means no equipment, and every panel keeps its current state.
            CameraModel camera = new CameraModel();
            ASDBRemoteObjectWrapper.GetCameraInfo(cameraID, ref camera);

            // 機器がない場合は処理しない
            if (camera.EquipmentId == 0)
            {
                return;
            }

            // 設定する表示状態
            var visibility = System.Windows.Visibility.Hidden;
            // All four target states start as Hidden and are raised to Visible only by the rules
            // below.
            var hdStaSide = System.Windows.Visibility.Hidden;
            var hdRecLabel = System.Windows.Visibility.Hidden;
            var hddRecBorder = System.Windows.Visibility.Hidden;

            EquipmentModel equipment = new EquipmentModel();
            ASDBRemoteObjectWrapper.GetEquipmentInfo(camera.EquipmentId, ref equipment);

            //バイブレーションなしオプションありの場合
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.ALARM_VIRATION_OFF) || ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.ALARMOUT_AND_VIRATION_OFF))
            {
                // The manual-alarm grid is shown when either vibration-off licence option exists.
                // The HD3 case and the "VI" case below can hide it again.
                visibility = System.Windows.Visibility.Visible;
            }

            try
            {
                // The equipment type is decided by the first three characters of the catalog name.
                // This check sets the same flag as the HD3 case of the switch below.
                if (equipment.CatalogName.Substring(0, 3).Equals("HD3"))
                {
                    hdStaSide = System.Windows.Visibility.Visible;
                }

                // HD3 shows the play-speed grid and the recording border, and hides manual alarm.
                // ND2, ND3, ND4, HD6 and HD7 show only the recording border. Other prefixes change
                // nothing.
                switch (equipment.CatalogName.Substring(0, 3))
                {
                    case "HD3":
                        hdStaSide = System.Windows.Visibility.Visible;
                        hddRecBorder = System.Windows.Visibility.Visible;
                        visibility = System.Windows.Visibility.Hidden;
                        break;
                    case "ND2":
                    case "ND3":
                    case "ND4":
                    case "HD6":
                    case "HD7":
                        hddRecBorder = System.Windows.Visibility.Visible;
                        break;
                    default:
                        break;
                }

                // Text input is shown only in a single-screen layout, and only for HD3, ND2 or ND3
                // equipment.
                if (displayControl.AreaModeToScreenCnt(_commonData._areaMode) == 1)
                {
                    // テキスト入力の表示可否設定
                    if (equipment.CatalogName.Substring(0, 3) == "HD3" ||
                                 equipment.CatalogName.Substring(0, 3) == "ND2" ||
                                 equipment.CatalogName.Substring(0, 3) == "ND3")
                    {
                        hdRecLabel = System.Windows.Visibility.Visible;
                    }
                }

            }
            catch (ArgumentOutOfRangeException)
            {

                // Substring(0, 3) throws this exception when the catalog name is shorter than
                // three characters, as with "VI". In that case, "VI" hides manual alarm, and other
                // short names keep the licence-based value.
                if (equipment.CatalogName.Equals("VI"))
                {
                    visibility = System.Windows.Visibility.Hidden;
                }
            }

            // Applies the computed states to each grid and to all of its direct children.
            SetVisibilityAll(ManualAlarmGrid, visibility);
            SetVisibilityAll(HdTextGrid, hdRecLabel);
            SetVisibilityAll(HdPlaySpeedGrid, hdStaSide);

            //録画操作の権限が存在すれば表示/非表示を変更
            if (PermissionController.Instance.QueryCommandCategory("manualRecording"))
            {
                // The recording border appears only when the user holds the "manualRecording"
                // command category. Without it, the border stays hidden whatever the equipment
                // type.
                HddRecBorder.Visibility = hddRecBorder;
            }
            else
            {
                HddRecBorder.Visibility = Visibility.Hidden;
            }

            // The timeline's recording grid follows the border's final visibility, so permission
            // and equipment type both decide it.
            if (HddRecBorder.Visibility == Visibility.Visible)
            {
                TimeLine.SetRecordingGridVisible(true);
            }
            else
            {
                TimeLine.SetRecordingGridVisible(false);
            }
        }

        /// <summary>
        /// 要素全て指定した状態にする
        /// </summary>
        /// <param name="elem">表示パネル</param>
        /// <param name="visibility">状態</param>
        private void SetVisibilityAll(System.Windows.Controls.Panel elem, Visibility visibility)
        {
            // A null panel is ignored. Only the panel and its direct children are changed; nested
            // descendants keep their own Visibility.
            if (elem == null)
            {
                return;
            }

            elem.Visibility = visibility;
            foreach (UIElement ui in elem.Children)
            {
                ui.Visibility = visibility;
            }
        }

    }
}
