/*
 * Handles notifications that arrive over WCF and relays screen-side state changes back through
 * `_liveIP_Assist.WcfCtl`. A visibility notice does three things: it writes the new setting into
 * the registry record for this tab's group (picked by `_tabGrpId` 1 to 4), updates the local check
 * flags and controls, and then echoes the state back with `MoniCheckNty` or `EvmodeCheckNty`. Each
 * WCF handler starts with `APLog.RnoteOverOPE(null)` and wraps its work in a try/catch that logs
 * `ex.Message` and does not rethrow. The video-off handler clears the sequence state and the 64
 * area entries of `_commonData`, and sends `EndExclusionCtlNty` from a finally block. `MicState`
 * marshals its control updates onto the dispatcher.
 */
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using System;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.ServiceModel.Channels;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// OperationContent.xaml の相互作用ロジック
    /// </summary>
    public partial class OperationContent : Border, IDisposable
    {
        #region ASMからのイベント

        /// <summary>
        /// Chooses a branch by `type`. Registry-backed branches write only when `_tabGrpId` is 1 to
        /// 4. For -1, 0 or any other group, that write is skipped, but the local flags, controls
        /// and outgoing notice are still updated.
        /// </summary>
        public void ClMoniVisibleNtyEvent(ClMoniVisibleNtyData data, ClMoniVisibleNtyData.VisibleType type)
        {
            try
            {
                //ログ出力依頼(※再起動一回のみ)
                APLog.RnoteOverOPE(null);
                // Trace line first, then a START line in the WCF log. The matching END line is
                // written only if no exception is raised in between.
                APLog.Print("TRACE",APLog.LogLevel.INFO,$"[WCF] ClMoniVisibleNtyEvent() ");
                APLog.Print("WCF   ←",APLog.LogLevel.INFO, $"{MethodBase.GetCurrentMethod().Name} START");
                var svMoniCheckNtyData = new SvMoniCheckNtyData();

                switch (type)
                {
                    // Group information bar. This is the only branch that also shows or collapses
                    // a control, `StatusGrid`.
                    case ClMoniVisibleNtyData.VisibleType.GroupInformationBar:

                        // `_tabGrpId` maps one-to-one onto `Live1Data`..`Live4Data`. For example,
                        // group 3 with `visibleFlg` true sets `Live3Data.InfomationGroupBar` to
                        // true.
                        switch (_tabGrpId)
                        {
                            case 1:
                                RegistryAssistant.Instance.Live1Data.InfomationGroupBar = data.visibleFlg;
                                break;
                            case 2:
                                RegistryAssistant.Instance.Live2Data.InfomationGroupBar = data.visibleFlg;
                                break;
                            case 3:
                                RegistryAssistant.Instance.Live3Data.InfomationGroupBar = data.visibleFlg;
                                break;
                            case 4:
                                RegistryAssistant.Instance.Live4Data.InfomationGroupBar = data.visibleFlg;
                                break;
                            case -1:
                            case 0:
                            default:
                                break;
                        }

                        if (data.visibleFlg)
                        {
                            // `StatusGrid` is toggled only when `TabId` is nonzero. On tab 0 the
                            // grid keeps whatever visibility it already has, while the flag and
                            // the notice still change.
                            if (TabId != 0)
                            {
                                StatusGrid.Visibility = Visibility.Visible;
                            }
                            _groupInfoCheckStatus = true;
                            // The echo encodes true as 1 and false as 0. Because of the
                            // null-conditional chain, a missing assistant or WCF controller skips
                            // the notice silently, while `_groupInfoCheckStatus` has already been
                            // updated.
                            _liveIP_Assist?.WcfCtl?.MoniCheckNty(SvMoniCheckNtyData.MoniCheckType.GroupInformationBar, 1);
                        }
                        else
                        {
                            if (TabId != 0)
                            {
                                StatusGrid.Visibility = Visibility.Collapsed;
                            }
                            _groupInfoCheckStatus = false;
                            _liveIP_Assist?.WcfCtl?.MoniCheckNty(SvMoniCheckNtyData.MoniCheckType.GroupInformationBar, 0);
                        }
                        break;
                    // Same registry pattern as the group bar, but no control is toggled here. Only
                    // `_cameraInfoCheckStatus` and the outgoing notice change.
                    case ClMoniVisibleNtyData.VisibleType.CameraInformationBar:
                        switch (_tabGrpId)
                        {
                            case 1:
                                RegistryAssistant.Instance.Live1Data.InfomationCameraBar = data.visibleFlg;
                                break;
                            case 2:
                                RegistryAssistant.Instance.Live2Data.InfomationCameraBar = data.visibleFlg;
                                break;
                            case 3:
                                RegistryAssistant.Instance.Live3Data.InfomationCameraBar = data.visibleFlg;
                                break;
                            case 4:
                                RegistryAssistant.Instance.Live4Data.InfomationCameraBar = data.visibleFlg;
                                break;
                            case -1:
                            case 0:
                            default:
                                break;
                        }

                        if (data.visibleFlg)
                        {
                            _cameraInfoCheckStatus = true;
                            _liveIP_Assist?.WcfCtl?.MoniCheckNty(SvMoniCheckNtyData.MoniCheckType.CameraInformationBar, 1);
                        }
                        else
                        {
                            _cameraInfoCheckStatus = false;
                            _liveIP_Assist?.WcfCtl?.MoniCheckNty(SvMoniCheckNtyData.MoniCheckType.CameraInformationBar, 0);
                        }
                        break;
                    case ClMoniVisibleNtyData.VisibleType.LiveMonitorTrace:
                        // The registry holds trace display as an int rather than a bool.
                        // `visibleFlg` true is stored as 1 and false as 0.
                        int _tempLiveTraceDisplay = data.visibleFlg ? 1 : 0;
                        switch (_tabGrpId)
                        {
                            case 1:
                                RegistryAssistant.Instance.Live1Data.LiveTraceDisplay = _tempLiveTraceDisplay;
                                break;
                            case 2:
                                RegistryAssistant.Instance.Live2Data.LiveTraceDisplay = _tempLiveTraceDisplay;
                                break;
                            case 3:
                                RegistryAssistant.Instance.Live3Data.LiveTraceDisplay = _tempLiveTraceDisplay;
                                break;
                            case 4:
                                RegistryAssistant.Instance.Live4Data.LiveTraceDisplay = _tempLiveTraceDisplay;
                                break;
                            case -1:
                            case 0:
                            default:
                                break;
                        }

                        if (data.visibleFlg)
                        {
                            _liveIP_Assist?.WcfCtl?.MoniCheckNty(SvMoniCheckNtyData.MoniCheckType.Trace, 1);
                            // The flag is assigned before `mnuAvmdTraceLine_CheckedChanged` runs,
                            // so any read of it inside that call sees the new state.
                            _mnuAvmdTraceLine_Checked = true;
                            mnuAvmdTraceLine_CheckedChanged();
                            // An operation log entry is written only once the LiveIP part exists.
                            // Its key tells turning the trace on ("OPE_LOG_AVMD_TRACE") apart from
                            // turning it off.
                            if (IsLiveIpCreated)
                            {
                                CommonControlEvent.OperationLogWriterLap("OPE_LOG_AVMD_TRACE", false, false, false, _commonData, false);
                            }
                        }
                        else
                        {
                            _liveIP_Assist?.WcfCtl?.MoniCheckNty(SvMoniCheckNtyData.MoniCheckType.Trace, 0);
                            _mnuAvmdTraceLine_Checked = false;
                            mnuAvmdTraceLine_CheckedChanged();
                            if (IsLiveIpCreated)
                            {
                                CommonControlEvent.OperationLogWriterLap("OPE_LOG_AVMD_NOT_TRACE", false, false, false, _commonData, false);
                            }
                        }
                        break;

                    // AVMD frame drawing writes nothing to the registry and sends no
                    // `MoniCheckNty` here. It passes `visibleFlg` as the first argument of
                    // `SetMenuPanelState`, with false as the second.
                    case ClMoniVisibleNtyData.VisibleType.AvmdFrameDrawing:
                        if (data.visibleFlg)
                        {
                            SetMenuPanelState(true, false);
                        }
                        else
                        {
                            SetMenuPanelState(false, false);
                        }
                        break;

                    case ClMoniVisibleNtyData.VisibleType.IndividualFaceFrame:
                        // Face frame display is stored in the registry as 1 or 0, like trace
                        // display.
                        int _tempLiveFaceFrameDisplay = data.visibleFlg ? 1 : 0;
                        switch (_tabGrpId)
                        {
                            case 1:
                                RegistryAssistant.Instance.Live1Data.LiveFaceFrameDisplay = _tempLiveFaceFrameDisplay;
                                break;
                            case 2:
                                RegistryAssistant.Instance.Live2Data.LiveFaceFrameDisplay = _tempLiveFaceFrameDisplay;
                                break;
                            case 3:
                                RegistryAssistant.Instance.Live3Data.LiveFaceFrameDisplay = _tempLiveFaceFrameDisplay;
                                break;
                            case 4:
                                RegistryAssistant.Instance.Live4Data.LiveFaceFrameDisplay = _tempLiveFaceFrameDisplay;
                                break;
                            case -1:
                            case 0:
                            default:
                                break;
                        }

                        if (data.visibleFlg)
                        {
                            _liveIP_Assist?.WcfCtl?.MoniCheckNty(SvMoniCheckNtyData.MoniCheckType.FaceFrame, 1);
                        }
                        else
                        {
                            _liveIP_Assist?.WcfCtl?.MoniCheckNty(SvMoniCheckNtyData.MoniCheckType.FaceFrame, 0);
                        }
                        break;

                    // EV mode is reported with `EvmodeCheckNty` (`AutomatedExternalMonitoring`)
                    // instead of `MoniCheckNty`. The menu flag is set after the notice is sent.
                    case ClMoniVisibleNtyData.VisibleType.EvMode:
                        if (data.visibleFlg)
                        {
                            _liveIP_Assist?.WcfCtl?.EvmodeCheckNty(SvEvmodeCheckNtyData.EvmodeCheckType.AutomatedExternalMonitoring, 1);
                            _mnuEvmode_Checked = true;
                        }
                        else
                        {
                            _liveIP_Assist?.WcfCtl?.EvmodeCheckNty(SvEvmodeCheckNtyData.EvmodeCheckType.AutomatedExternalMonitoring, 0);
                            _mnuEvmode_Checked = false;
                        }
                        break;
                    // Unrecognised visibility types change nothing; only the START and END log
                    // lines are written.
                    default:
                        break;
                }

                APLog.Print("WCF   \u3000",APLog.LogLevel.INFO, $"{MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception ex)
            {
                // Only the message is logged. The caller sees the notification as handled, and
                // work done before the exception is not rolled back.
                APLog.Print("TRACE",APLog.LogLevel.ERROR, $"[WCF] ClMoniVisibleNtyEvent(){ex.Message}");
            }
        }
        #endregion

        #region 画面からの上がり処理

        /// <summary>
        /// ライブ画面のグループ情報バーの表示状態を変更します。
        /// </summary>
        /// <param name="isDisplay"></param>
        public void SvLiveMonitorGroupInformationBar(bool isDisplay)
        {
            // Screen-side counterpart of the group bar branch of `ClMoniVisibleNtyEvent`. It keeps
            // the same `TabId` rule for `StatusGrid` but does not write the registry.
            if (isDisplay)
            {
                if (TabId != 0)
                {
                    StatusGrid.Visibility = Visibility.Visible;
                }
                _groupInfoCheckStatus = true;
                _liveIP_Assist?.WcfCtl?.MoniCheckNty(SvMoniCheckNtyData.MoniCheckType.GroupInformationBar, 1);
            }
            else
            {
                if (TabId != 0)
                {
                    StatusGrid.Visibility = Visibility.Collapsed;
                }
                _groupInfoCheckStatus = false;
                _liveIP_Assist?.WcfCtl?.MoniCheckNty(SvMoniCheckNtyData.MoniCheckType.GroupInformationBar, 0);
            }
        }

        /// <summary>
        /// ライブ画面のカメラ情報バーの表示状態を変更します。
        /// </summary>
        /// <param name="isDisplay"></param>
        public void SvLiveMonitorCameraInformationBar(bool isDisplay)
        {
            // Screen-side counterpart of the camera bar branch. It sets `_cameraInfoCheckStatus`
            // and sends 1 or 0, with no registry write.
            if (isDisplay)
            {
                _cameraInfoCheckStatus = true;
                _liveIP_Assist?.WcfCtl?.MoniCheckNty(SvMoniCheckNtyData.MoniCheckType.CameraInformationBar, 1);
            }
            else
            {
                _cameraInfoCheckStatus = false;
                _liveIP_Assist?.WcfCtl?.MoniCheckNty(SvMoniCheckNtyData.MoniCheckType.CameraInformationBar, 0);
            }
        }

        /// <summary>
        /// ライブ画面の顔照合枠の表示状態の変更を通知します。
        /// </summary>
        /// <param name="value"></param>
        public void SvLiveMonitorFaceFrame(int value)
        {
            // `value` is forwarded unchanged, with no range check and no local flag update.
            _liveIP_Assist?.WcfCtl?.MoniCheckNty(SvMoniCheckNtyData.MoniCheckType.FaceFrame, value);
        }
        /// <summary>
        /// ライブ画面（AVMDトレース）無効状態の変更を通知します。
        /// </summary>
        /// <param name="value"></param>
        public void SvLiveMonitorAvmdTrace(int value)
        { 
            // Only 1 counts as checked. 0, 2 or any other value clears
            // `_mnuAvmdTraceLine_Checked`, but the original value is still what gets sent.
            if (value == 1)
            {
                _mnuAvmdTraceLine_Checked = true;
            }
            else
            {
                _mnuAvmdTraceLine_Checked = false;
            }
            _liveIP_Assist?.WcfCtl?.MoniCheckNty(SvMoniCheckNtyData.MoniCheckType.Trace, value);
        }
        /// <summary>
        /// ライブ画面（AVMDフレーム描画）状態の変更を通知します。
        /// </summary>
        /// <param name="value"></param>
        public void SvLiveMonitorAvmdFrame(int value)
        {
            // 1 sets `_mnuAvmdFrame_Checked` and 2 sets `_mnuAvmdFrame2_Checked`; neither clears
            // the other. Any other value clears both. Traced: 2 then 1 leaves both flags true,
            // while 0 afterwards resets both.
            if (value == 1)
            {
                _mnuAvmdFrame_Checked = true;
            }
            else if (value == 2)
            {
                _mnuAvmdFrame2_Checked = true;
            }
            else
            {
                _mnuAvmdFrame_Checked = false;
                _mnuAvmdFrame2_Checked = false;
            }
            // The raw `value` is sent whichever branch ran, so values outside 0 to 2 also reach
            // the server.
            _liveIP_Assist?.WcfCtl?.MoniCheckNty(SvMoniCheckNtyData.MoniCheckType.AvmdFrame, value);
        }

        #endregion

        #region ハードエラー発生通知を受け取る(WCF用)

        /// <summary>
        /// ネットワークカメラのハードエラー発生通知のイベントハンドラ
        /// </summary>
        public void ClHardwareErrorNtyEvent(ClHardwareErrorNtyData data, ClHardwareErrorNtyData.HardwareErrorType type)
        { 
            // Copies the notice fields into locals and hands them, wrapped in
            // `HardwareErrorEventArgs`, to `HardwareErrorEventHandler` on the same thread.
            try
            {
                //ログ出力依頼(※再起動一回のみ)
                APLog.RnoteOverOPE(null);
                APLog.Print("TRACE",APLog.LogLevel.INFO, $"[WCF] ClHardwareErrorNtyEvent() ");
                APLog.Print("WCF   ←",APLog.LogLevel.INFO, $"{MethodBase.GetCurrentMethod().Name} START");

                DateTime OccurTime = new DateTime();
                int TimeZone = 0;
                bool Summertime = false;
                int EquipmentID = 0;
                int CameraId = 0;
                string MessageID = "";
                int CameraConState;


                OccurTime = data.occurTime;
                TimeZone = data.timeZone;
                Summertime = data.summertime;
                EquipmentID = data.equipmentID;
                CameraId = data.cameraId;
                MessageID = data.messageID;
                CameraConState = data.CameraConState;

                // The last constructor argument is passed as a fixed 0.
                HardwareErrorEventArgs hardwareErrorEventArgs = new HardwareErrorEventArgs(OccurTime, TimeZone, Summertime, EquipmentID, CameraId, MessageID, 0);
                
                // Called directly rather than raised as an event, so it finishes before the END
                // log line.
                HardwareErrorEventHandler(hardwareErrorEventArgs);
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, $"{MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.ERROR, $"[WCF] ClHardwareErrorNtyEvent(){ex.Message}");
            }
        }

        /// <summary>
        /// ネットワークカメラのハードエラー発生通知のイベントハンドラ
        /// </summary>
        public void HardwareErrorEventHandler(HardwareErrorEventArgs e)
        {
            // Only logs the equipment id and camera id as decimal numbers, plus the message. No UI
            // or state changes here.
            APLog.Print("TRACE", APLog.LogLevel.INFO, "LiveMonitor.HardwareErrorEventHandler()");
            APLog.Print("TRACE", APLog.LogLevel.INFO, "LiveMonitor.HardwareErrorEventHandler() EquipmentId=" + e.EquipmentId.ToString("d") + ", CameraId=" + e.CameraId.ToString("d") + ", message=" + e.Message);
            // 何もしない
        }

        #endregion

        #region ビデオオフ通知クラス

        /// <summary>
        /// ビデオオフ通知のイベントハンドラ
        /// </summary>
        public void ClVideoOffNtyEvent()
        {
            // Stops any running sequence, resets sequence indices, play state and all 64 area
            // descriptors, and then reports video off for all areas.
            try
            {
                //ログ出力依頼(※再起動一回のみ)
                APLog.RnoteOverOPE(null);
                APLog.Print("TRACE",APLog.LogLevel.INFO, $"[WCF] ClVideoOffNtyEvent() ");
                APLog.Print("WCF   ←",APLog.LogLevel.INFO, $"{MethodBase.GetCurrentMethod().Name} START");

                //シーケンス中ならシーケンス停止
                if (_displayControl.SequenceTimer != null)
                {
                    // The timer is stopped only when it exists and is enabled. In that case it is
                    // also nulled, full-screen mode is cleared and sequence end is reported. A
                    // disabled timer is left in place.
                    if (_displayControl.SequenceTimer.IsEnabled)
                    {
                        //直ちにタイマーを停止させる
                        _displayControl.SequenceTimer.Stop();
                        _displayControl.SequenceTimer = null;
                        _commonData._flgFullScreenForm = false;
                        _liveIP_Assist?.WcfCtl?.SequenceStateNty(false);
                    }
                }

                // -1 marks that no group or sequence position is current.
                _groupSeq = -1;
                _sequenceSeq = -1;

                //再生状態をなしに変更
                _commonData.PlayState = PlayStateType.None;

                // Sequence indicators are hidden (not collapsed), so they keep their layout space,
                // and the recorder/camera caption is emptied.
                SequenceIconGrid.Visibility = Visibility.Hidden;
                SEC_ON.Visibility = Visibility.Hidden;
                SEC_OFF.Visibility = Visibility.Hidden;
                RecorderAndCamNameTextBlock.Text = string.Empty;

                // A fixed count of 64 entries is reset. If `_areaInfo` holds fewer, the resulting
                // exception goes to the catch. Remaining entries and the `VideoOffNty` call are
                // then skipped, but the finally block still runs.
                for (int indexarea = 0; indexarea < 64; indexarea++)
                {
                    _commonData._areaInfo[indexarea].imageInfo.equipmentID = 0;
                    _commonData._areaInfo[indexarea].imageInfo.equipmentName = "";
                    _commonData._areaInfo[indexarea].imageInfo.equipmentType = 0;

                    _commonData._areaInfo[indexarea].imageInfo.cameraID = 0;
                    _commonData._areaInfo[indexarea].imageInfo.cameraCH = 0;
                    _commonData._areaInfo[indexarea].imageInfo.cameraName = "";

                    // The area type is reset to "NW" rather than emptied, while the ids and names
                    // go to 0 and "".
                    _commonData._areaInfo[indexarea].imageInfo.type = "NW";

                    _commonData._areaInfo[indexarea].imageInfo.additionImageInfo.alarmMessage = "";
                    _commonData._areaInfo[indexarea].imageInfo.iconType = "";
                    //NW-Liveについて

                    _commonData._areaInfo[indexarea].imageInfo.getTarget = 0;
                    //NW-Liveについて
                }

                //ビデオオフ通知　改善
                _liveIP_Assist?.WcfCtl?.VideoOffNty(SvVideoOffNtyData.VideoOffType.All, 0);

                // END is logged only after the video-off notice was sent without error.
                APLog.Print("WCF   \u3000",APLog.LogLevel.INFO, $"{MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE",APLog.LogLevel.ERROR, $"[WCF] ClVideoOffNtyEvent(){ex.Message}");
            }
            finally
            {
                // `EndExclusionCtlNty` (`EndLiveVideoOff`) is sent whether the body succeeded or
                // threw, so the other side is told this step has finished in both cases.
                _liveIP_Assist?.WcfCtl?.EndExclusionCtlNty(ConstantManager.CallControls.EndLiveVideoOff);
            }
        }

        #endregion

        #region アラーム監視再開通知を受け取る(WCF用)

        /// <summary>
        /// アラーム監視再開通知のイベントハンドラ
        /// </summary>
        public void ClAlarmResetNtyEvent()
        {
            // Relays an alarm-monitoring restart notice by invoking the alarm mode cancel action
            // of the main window's `LiveMonitorAlarmEventControl`.
            try
            {
                //ログ出力依頼(※再起動一回のみ)
                APLog.RnoteOverOPE(null);
                APLog.Print("TRACE",APLog.LogLevel.INFO, $"[WCF] ClAlarmResetNtyEvent() ");
                APLog.Print("WCF   ←",APLog.LogLevel.INFO, $"{MethodBase.GetCurrentMethod().Name} START");
                // This is a direct cast, so a main window of another type throws
                // `InvalidCastException`, which the catch logs. The null check covers only a
                // missing main window.
                var wnd = (MasterWindow)Application.Current.MainWindow;
                if (wnd != null)
                {
                    wnd.LiveMonitorAlarmEventControl.mnuAlarmModeCancelToolStripMenuItem_Click();
                }
                APLog.Print("WCF   \u3000",APLog.LogLevel.INFO, $"{MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE",APLog.LogLevel.ERROR, $"[WCF] ClAlarmResetNtyEvent(){ex.Message}");
            }
        }

        #endregion

        #region フォーカスカメラ存在チェック通知を受け取る(WCF用)

        /// <summary>
        /// フォーカスカメラ存在チェック通知のイベントハンドラ
        /// </summary>
        public void ClForcusCamExistChkNtyEvent(ClForcusCamExistChkNtyData data)
        {
            try
            {
                //ログ出力依頼(※再起動一回のみ)
                APLog.RnoteOverOPE(null);
                APLog.Print("TRACE",APLog.LogLevel.INFO, $"[WCF] ClForcusCamExistChkNtyEvent() ");
                APLog.Print("WCF   ←",APLog.LogLevel.INFO, $"{MethodBase.GetCurrentMethod().Name} START");
                // The focus camera existence flag from the notice is passed straight back through
                // the WCF controller.
                _liveIP_Assist?.WcfCtl?.ForcusCamExistNty(data.forcusCameraExistFlg);
                APLog.Print("WCF   \u3000",APLog.LogLevel.INFO, $"{MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE",APLog.LogLevel.ERROR, $"[WCF] ClForcusCamExistChkNtyEvent(){ex.Message}");
            }
        }

        #endregion

        #region ダウンロード完了通知を受け取る(WCF用)

        /// <summary>
        /// ダウンロード完了通知のイベントハンドラ
        /// </summary>
        public void ClFlgDownloadNtyEvent()
        {
            // Only the START and END lines are logged; the download completion notice triggers no
            // other work.
            try
            {
                //ログ出力依頼(※再起動一回のみ)
                APLog.RnoteOverOPE(null);
                APLog.Print("TRACE",APLog.LogLevel.INFO, $"[WCF] ClFlgDownloadNtyEvent() ");
                APLog.Print("WCF   ←",APLog.LogLevel.INFO, $"{MethodBase.GetCurrentMethod().Name} START");
                APLog.Print("WCF   \u3000",APLog.LogLevel.INFO, $"{MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE",APLog.LogLevel.ERROR, $"[WCF] ClFlgDownloadNtyEvent(){ex.Message}");
            }
        }

        /// <summary>
        /// ダウンロード有無判定通知を出す
        /// </summary>
        public void SendFlgDownloadNtyEvent(bool isMenuOpen)
        {
            // Sends the download judgement notice on a new thread started per call, so the caller
            // returns without waiting. The try/catch covers only creating and starting that
            // thread; an exception thrown by `FlgDownloadNty` on the new thread is not caught
            // here.
            try
            {
                APLog.Print("TRACE",APLog.LogLevel.INFO, $"[WCF] ClFlgDownloadNtyEvent() ");
                var thread = new Thread(() =>
                {
                    // `value` is always 0. Only the menu state varies: `isMenuOpen` true gives 1
                    // and false gives 0.
                    int value = 0;
                    int meunOpen = 0;
                    if (isMenuOpen)
                    {
                        meunOpen = 1;
                    }
                    else
                    {
                        meunOpen = 0;
                    }

                    _liveIP_Assist?.WcfCtl?.FlgDownloadNty(value, meunOpen);
                });
                thread.Start();
                // Written right after the thread starts, so it can appear before the notice has
                // actually been sent.
                APLog.Print("WCF   \u3000",APLog.LogLevel.INFO, $"{MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE",APLog.LogLevel.ERROR, $"[WCF] ClFlgDownloadNtyEvent(){ex.Message}");
            }
        }
        #endregion

        #region 再生モード判定通知を受け取る(WCF用)

        /// <summary>
        /// 再生モード判定通知のイベントハンドラ
        /// </summary>
        public void ClJudgeContinueNtyEvent(ClJudgeContinueNtyData data)
        {
            try
            {
                //ログ出力依頼(※再起動一回のみ)
                APLog.RnoteOverOPE(null);
                APLog.Print("TRACE",APLog.LogLevel.INFO, $"[WCF] ClJudgeContinueNtyEvent() ");
                APLog.Print("WCF   ←",APLog.LogLevel.INFO, $"{MethodBase.GetCurrentMethod().Name} START");
                // A null notice is skipped without error.
                if (data != null)
                {
                    switch (data.sendResult)
                    {
                        // Only the `Can` result resets `_playMode` to -1. Every other `sendResult`
                        // leaves `_playMode` unchanged.
                        case (int)ClJudgeContinueNtyData.SendResult.Can:
                            _playMode = -1;//旧ASMの初期化
                            break;
                        default:
                            //処理無し
                            break;
                    }
                }
                APLog.Print("WCF   \u3000",APLog.LogLevel.INFO, $"{MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE",APLog.LogLevel.ERROR, $"[WCF] ClJudgeContinueNtyEvent(){ex.Message}");
            }
        }

        #endregion

        #region マイク状態更新
        /// <summary>
        /// Updates the microphone buttons for the given state. The work is queued with
        /// `BeginInvoke` on the control's dispatcher, so it may be called from a non-UI thread and
        /// returns before the controls change.
        /// </summary>
        public void MicState(ClMicStateNtyData.MicType type)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    // Each of the three buttons carries the current mic state in its `Tag`.
                    MicrophoneButton.Tag = type;
                    MicrophoneButtonMute.Tag = type;
                    MicrophoneButtonMuteGout.Tag = type;
                    // All three buttons are hidden first. For a `MicType` not listed below they
                    // stay hidden, and `MicrophoneButtonGrid.IsEnabled` keeps its previous value.
                    MicrophoneButton.Visibility = Visibility.Hidden;
                    MicrophoneButtonMute.Visibility = Visibility.Hidden;
                    MicrophoneButtonMuteGout.Visibility = Visibility.Hidden;
                    switch (type)
                    {
                        // `None` shows no button but keeps the grid enabled.
                        case ClMicStateNtyData.MicType.None:
                            MicrophoneButton.Visibility = Visibility.Hidden;
                            MicrophoneButtonMute.Visibility = Visibility.Hidden;
                            MicrophoneButtonMuteGout.Visibility = Visibility.Hidden;
                            MicrophoneButtonGrid.IsEnabled = true;
                            break;
                        case ClMicStateNtyData.MicType.OK:
                            MicrophoneButton.Visibility = Visibility.Visible;
                            MicrophoneButtonMute.Visibility = Visibility.Hidden;
                            MicrophoneButtonMuteGout.Visibility = Visibility.Hidden;
                            MicrophoneButtonGrid.IsEnabled = true;
                            break;
                        // `OK_GOUT` shows the mute-gout button and disables the whole microphone
                        // grid. This is the only state that turns input off.
                        case ClMicStateNtyData.MicType.OK_GOUT:
                            MicrophoneButton.Visibility = Visibility.Hidden;
                            MicrophoneButtonMute.Visibility = Visibility.Hidden;
                            MicrophoneButtonMuteGout.Visibility = Visibility.Visible;
                            MicrophoneButtonGrid.IsEnabled = false;
                            break;
                        // `MUTE` shows the mute button and re-enables the grid, undoing a previous
                        // `OK_GOUT`.
                        case ClMicStateNtyData.MicType.MUTE:
                            MicrophoneButton.Visibility = Visibility.Hidden;
                            MicrophoneButtonMute.Visibility = Visibility.Visible;
                            MicrophoneButtonMuteGout.Visibility = Visibility.Hidden;
                            MicrophoneButtonGrid.IsEnabled = true;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Runs on the dispatcher thread, so an exception is logged here and does not
                    // reach `MicState`'s caller.
                    APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, ex.Message);
                }
            }));
        }
        #endregion
    }
}
