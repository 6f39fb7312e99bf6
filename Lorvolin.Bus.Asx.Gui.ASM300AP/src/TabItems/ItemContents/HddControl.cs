/*
 * Turns playback, recording, text-entry and alarm requests from the owner's panel buttons and
 * timeline into commands sent through the live-view assistant's WcfCtl. When the selected area
 * shows an EDGE device in the Edge play state, it sends SD-card control messages instead of HDD
 * commands. Init must run first: it stores the owner and assistant and, unless rebooting,
 * subscribes the picHd* handlers, which mostly wrap a pic* method in an Action and hand it to
 * SetAction. Play, pause, stop and go-to-last first take the HddPlypause exclusion control, and
 * the command methods release it through EndExclusionCtlNty. The commands read and update the
 * shared OperationContentData (PlayState, area mode, selected area), show a wait cursor through
 * the Dispatcher, and clear the controller event manager's JudgmentFlag until they finish.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using ConstantManager = Lorvolin.Bus.Asx.FW.Common.ConstantManager;
using EquipmentManager = Lorvolin.Bus.Asx.FW.Equipments.EquipmentManager;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.TimeLineControl;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using System.Windows.Controls;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// ハードディスクレコーダーコントロール
    /// </summary>
    public class HddControl : WcfCall
    {
        /// <summary>
        /// コンテンツ領域間を受け渡しランデヴーデーター
        /// </summary>
        private OperationContentData _commonData;

        /// <summary>
        /// cu
        /// </summary>
        private bool _cu;

        #region DllImport

        // The window styles listed in the following table are supported by the extended window styles.
        private const int GWL_STYLE = (-16); // Hex FFFFFFF0
        /// <summary>
        /// Win32 window-style bits that are read or written through the GWL_STYLE index. They are
        /// separate flags, so they combine with a bitwise OR.
        /// </summary>
        private const int WS_VISIBLE = 0x10000000;
        private const int WS_CLIPSIBLINGS = 0x04000000;

        // ShowWindow() Commands
        private const int SW_HIDE = 0;
        /// <summary>
        /// nCmdShow value for NativeMethods.ShowWindow; SW_SHOW activates the window and shows it
        /// at its current size and position.
        /// </summary>
        private const int SW_SHOW = 5;
        /// <summary>
        /// SW_SHOWNA shows the window in its current state without activating it, so keyboard focus
        /// stays where it was.
        /// </summary>
        private const int SW_SHOWNA = 8;

        // SetWindowPos Flags
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;
        /// <summary>
        /// 0x0002 | 0x0001 = 0x0003. Passing this combined value to SetWindowPos keeps the window's
        /// position and size, so only its z-order changes, for example when it is paired with
        /// HWND_TOPMOST.
        /// </summary>
        private const uint TOPMOST_FLAGS = SWP_NOMOVE | SWP_NOSIZE;

        //HTTP 通信追加
        private const string COMMAND_TYPE_HTTP_DOWNLOAD = "HttpDownload";
        /// <summary>
        /// String keys that name the kind of command, such as an HTTP download or an
        /// operating-window request, when such commands are told apart by text.
        /// </summary>
        private const string COMMAND_TYPE_OPERATINGWINDOW = "OperatingWindow";
        /// <summary>
        /// Flags for a SendMessageTimeout-style call. SMTO_NORMAL is 0, so OR-ing it with the
        /// others adds nothing; the remaining values are single bits that can be combined.
        /// </summary>
        private const int SMTO_NORMAL = 0x0000;
        private const int SMTO_BLOCK = 0x0001;
        private const int SMTO_ABORTIFHUNG =0x0002;
        private const int SMTO_NOTIMEOUTIFNOTHUNG = 0x0008;
        /// <summary>
        /// The value is in milliseconds: 120000 / 1000 = 120 seconds. It is public, so other
        /// classes can use the same wait limit.
        /// </summary>
        public const int SEND_MESSAGE_TIMEOUT_TICK = 120000; //(#44718) wait time 120sec for VL download to USB.
        /// <summary>
        /// Handle value -1, which SetWindowPos treats as "place above all non-topmost windows".
        /// </summary>
        private static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);

        /// <summary>
        /// Keeps the P/Invoke declaration in its own nested static class, apart from the control's
        /// members.
        /// </summary>
        internal static class NativeMethods
        {
            /// <summary>
            /// Binds to the user32 ShowWindow export. The int it returns reports whether the window
            /// was visible before the call, not whether the call succeeded.
            /// </summary>
            [DllImport("user32.dll", EntryPoint = "ShowWindow")]
            internal static extern int ShowWindow(IntPtr hwnd, int nCmdShow);
        }

        #endregion

        #region Constructor/SettingMethod

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="operationContentData">データモデル</param>
        public HddControl(OperationContentData operationContentData) : base(null, null, null)
        {
            // The base class receives null for all three arguments, and only the shared content
            // data is stored here. Owner, assistant and event wiring are all set in Init, so no
            // handler may run before Init has been called.
            _commonData = operationContentData;
        }

        /// <summary>
        /// 初期設定を行う
        /// </summary>
        /// <param name="owner">主管主体</param>
        /// <param name="liveIP_Assist">映像表示アシストイベント</param>
        /// <param name="isTimeline">タイムラインかどうか</param>
        /// <param name="reboot">再起動するかどうか</param>
        public void Init(OperationContent owner, LiveIpProcessAssistant liveIP_Assist, bool isTimeline, bool reboot)
        {
            // The trace label reads "CameraControl.Init" even though it is written from this
            // class; search the logs for that text to find this call.
            APLog.Print("TRACE", APLog.LogLevel.Trace, "CameraControl.Init");
            //initial process to set
            _owner = owner;
            // Every command method reads LiveIP_Assist?.WcfCtl when it runs, so the assistant
            // passed here decides where commands go. With null, the ?. calls quietly do nothing,
            // but the picHd* wrappers call wk.SetAction directly and need a non-null assistant.
            LiveIP_Assist = liveIP_Assist;
            // ClientWcfCtlDic gets the same WcfCtl reference as the assistant, or null when the
            // assistant is null.
            ClientWcfCtlDic = liveIP_Assist?.WcfCtl;
            var setting = new SystemSettingModel();
            ASDBRemoteObjectWrapper.GetSystemSetting(ref setting);

            // Only the content whose TabId is 0 starts the timeline health check, and only when a
            // thread manager exists; other tabs skip this step.
            if (_owner.TlDataGetThreadManager != null && _commonData.TabId == 0)
            {
                _owner.TlDataGetThreadManager.StartTimeLineHelthCheck();
            }

            // Each += adds another delegate, so wiring the same owner twice would make every click
            // run its handler twice. A reboot call is for an owner whose events were already wired
            // by an earlier Init, and it skips all subscriptions.
            if (!reboot)
            {
                // The timeline's own transport events reach this control only when HSMode is 0.
                // The panel buttons below are wired whatever HSMode is.
                if (ConstantManager.Instance.GetAsInt("HSMode") == 0)
                {
                    // The timeline events and the panel buttons share the same handlers, so both
                    // paths queue the same command and pass the same exclusion gate for play,
                    // pause and stop.
                    _owner.TimeLine.ControlGoToDate += TimeLinePanel_GoToDate_Click;
                    _owner.TimeLine.ControlPlay += picHdPlay_MouseClick;
                    _owner.TimeLine.ControlReversePlay += picHdReversePlay_MouseClick;
                    _owner.TimeLine.ControlHighSpeedPlay += picHdHighSpeedPlay_MouseClick;
                    _owner.TimeLine.ControlReverseHighSpeedPlay += picHdReverseHighSpeedPlay_MouseClick;
                    _owner.TimeLine.ControlSkip += picHdSkip_MouseClick;
                    _owner.TimeLine.ControlReverseSkip += picHdReverseSkip_MouseClick;
                    _owner.TimeLine.ControlJump += picHdJump_MouseClick;
                    _owner.TimeLine.ControlReverseJump += picHdReverseJump_MouseClick;
                    // The timeline's next-frame and previous-frame events are routed to the
                    // scene-sending handlers, not to the skip handlers.
                    _owner.TimeLine.ControlNextFrame += picHdSceneSending_MouseClick;
                    _owner.TimeLine.ControlPrevFrame += picHdReverseSceneSending_MouseClick;
                    _owner.TimeLine.ControlTemporaryStop += picHdTemporaryStop_MouseClick;
                    _owner.TimeLine.ControlStop += picHdStop_MouseClick;
                }
                // Panel transport buttons. Each handler queues its command through SetAction
                // instead of sending it on the click itself.
                _owner.HdReverseSkipButton.Click += picHdReverseSkip_MouseClick;
                _owner.HdReverseJumpButton.Click += picHdReverseJump_MouseClick;
                _owner.HdReverseHighSpeedPlayButton.Click += picHdReverseHighSpeedPlay_MouseClick;
                _owner.HdReverseSceneSendingButton.Click += picHdReverseSceneSending_MouseClick;
                _owner.HdReversePlayButton.Click += picHdReversePlay_MouseClick;
                _owner.HdTemporaryStopButton.Click += picHdTemporaryStop_MouseClick;
                _owner.HdPlayButton.Click += picHdPlay_MouseClick;
                _owner.HdStopButton.Click += picHdStop_MouseClick; 
                _owner.HdHighSpeedPlayButton.Click += picHdHighSpeedPlay_MouseClick;
                _owner.HdSceneSendingButton.Click += picHdSceneSending_MouseClick;
                _owner.HdSkipButton.Click += picHdSkip_MouseClick;
                _owner.HdJumpButton.Click += picHdJump_MouseClick;

                // Plus and minus send SpeedUp and SpeedDown with the selected area number as the
                // argument.
                _owner.HdPlaySpeedPlus.Click += picSpeedup_MouseClick;
                _owner.HdPlaySpeedMinus.Click += picSpeedDown_MouseClick;
                // #34219 Fix bug add text button to display
                _owner.picHdText.Click += picInputText_MouseClick;

                // Manual alarm sends its reset notice inline, without going through SetAction.
                _owner.ManualAlarmButton.Click += picManualAlarm_MouseClick;

                // The recording commands are sent whatever the play state is; they are skipped
                // only when the selected area is an EDGE device.
                _owner.RecStartButton.Click += picRecordingStart_MouseClick;
                _owner.RecStopButton.Click += picRecordingStop_MouseClick;

                // Left-button-down on start and left-button-up on stop both reach
                // picRecording_MouseDown, which only writes a trace entry; the Click handlers
                // above do the actual work.
                _owner.RecStartButton.MouseLeftButtonDown += picRecording_MouseDown;
                _owner.RecStopButton.MouseLeftButtonUp += picRecording_MouseDown;
            }
        }

        #endregion

        #region Public Method

        /// <summary>
        /// GoToDate
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">TimeLineControlEventArgs</param>
        private void TimeLinePanel_GoToDate_Click(object sender, TimeLineControlEventArgs e)
        {
            // The whole body is queued as an Action, so the checks read e and the area data when
            // the action runs. If the assistant or WcfCtl is null, nothing happens, not even the
            // operation log.
            Action timeLine_GoToDate = () =>
            {
                // A timeline event without data gives no target time, so nothing is done.
                if (e.TimeLineData == null)
                {
                    return;
                }

                // A specific camera (ID not -1) is refused when its equipment type is not 0 or its
                // IconType equals the value compared here. For example, camera 5 on type 0 with
                // any other icon type passes, while camera ID -1 skips both tests and plays back
                // for all areas.
                if ((e.TimeLineData.CameraID != -1) && (DisplayControl.GetEquipmentType(DisplayControl.GetEquipmentID(e.TimeLineData.CameraID)) != 0
                            || EquipmentManager.Instance.GetInfo(DisplayControl.GetEquipmentID(e.TimeLineData.CameraID), "IconType", null) == "HD300"))
                {
                    return;
                }

                // The camera is selected on the timeline before playback so that the highlight
                // matches the requested camera.
                if (e.TimeLineData.CameraID != -1)
                {
                    _owner.TimeLine.SelectCamera(e.TimeLineData.CameraID);
                }

                //get the video from the time specified

                //#21785 modify
                PlayControl_GoToDate(e.RequestTime, e.TimeZone, e.SummerTime);

                // This is written after PlayControl_GoToDate returns. That method catches and logs
                // its own exceptions, so this log entry is written even when the WCF calls inside
                // it failed.
                CommonControlEvent.OperationLogWriterLap("OPE_LOG_TIME_LINE_GO_TO_DATE", true, true, true, _commonData);
            };
            LiveIP_Assist?.WcfCtl?.SetAction(timeLine_GoToDate);
        }

        /// <summary>
        /// SetupB
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">TimeLineControlEventArgs</param>
        public void TimeLinePanel_SetupB_Click(object sender, TimeLineControlEventArgs e)
        {
            // The manual-alarm handler ignores its arguments, so nulls are enough here.
            picManualAlarm_MouseClick(null, null);
        }

        /// <summary>
        /// GoToUnknownRecEvent
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">TimeLineControlEventArgs</param>
        public void TimeLinePanel_GoToUnknownRecEvent(object sender, TimeLineControlEventArgs e)
        {
        }

        /// <summary>
        /// DatChange_Event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">TimeLineControlEventArgs</param>
        public void TimeLinePanel_DateChange_Event(object sender, TimeLineControlEventArgs e)
        {
            //#19219 modify
            _owner.displayControl.StartTimeLineDataGetThread(e.RequestTime.Date.AddDays(-1), e.RequestTime.Date.AddDays(1 + 1).AddSeconds(-1),
                _owner.TimeLine.DisplayStartDateTime, _owner.TimeLine.DisplayEndDateTime);
        }

        /// <summary>
        /// TopLineChange_Event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">TimeLineControlEventArgs</param>
        public void TimeLinePanel_TopLineChange_Event(object sender, TimeLineControlEventArgs e)
        {
            // The top line is passed straight to the display control without any range check here.
            _owner.displayControl.SetDispTopLine(e.TopLine);
        }

        /// <summary>
        /// WriteLog_Event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">OutputLogEventArgs</param>
        public void TimeLinePanel_WriteLog_Event(object sender, OutputLogEventArgs e)
        {
            // With no message the entry reads "Class.Method"; with one it reads "Class.Method
            // message". For example, ClassName "TimeLine", MethodName "Draw" and Message "x" give
            // "TimeLine.Draw x".
            if (e.Message == null)
            {
                APLog.Print("HddControl", APLog.LogLevel.Trace, string.Format("{0}.{1}", e.ClassName, e.MethodName));
            }
            else
            {
                APLog.Print("HddControl", APLog.LogLevel.Trace, string.Format("{0}.{1} {2}", e.ClassName, e.MethodName, e.Message));
            }
        }

        /// <summary>
        /// SelectedCameraChange_Event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">TimeLineControlEventArgs</param>
        public void TimeLinePanel_SelectedCameraChange_Event(object sender, TimeLineControlEventArgs e)
        {
            // i counts in step with the foreach, so it holds the index of the current entry and
            // can be compared with _selectArea.
            int i = 0;
            foreach (AreaInfo kIpParam in _commonData._areaInfo)
            {
                AreaInfo info = kIpParam;
                // The first area showing the camera decides the outcome: every matching branch
                // returns or breaks, so later areas with the same camera are not looked at. If no
                // area matches, nothing happens.
                if (info.imageInfo.cameraID == e.TimeLineData.CameraID)
                {
                    // The icon type is read for the matching area's equipment and used to single
                    // out DVAR devices whose model differs from the value compared here.
                    string model = EquipmentManager.Instance.GetInfo(info.imageInfo.equipmentID, "IconType", null);
                    //DVARがカメラ型番でスタートした場合の処置を統一する
                    if (info.imageInfo.equipmentType == EquipmentManager.TypeValue.DVAR && model != "HD300")
                    {
                        // The camera is already in the selected area, so the loop ends and the
                        // timeline selection stays as the user set it.
                        if (_commonData._selectArea == i)
                        {
                            break;
                        }
                        // ExclusionControl #1352 ----s
                        if (LiveIP_Assist != null)
                            LiveIP_Assist?.WcfCtl?.ChangeSelectAreaNty(e.TimeLineData.CameraID);
                        // ExclusionControl #1352 ----e
                        return;
                    }
                    // For any other device, the timeline is set back to the camera of the
                    // currently selected area, so choosing a camera on the timeline does not move
                    // the selection here. This needs _selectArea to index a valid entry.
                    _owner.TimeLine.SelectCamera(_commonData._areaInfo[_commonData._selectArea].imageInfo.cameraID);
                    return;
                }
                // i is advanced only after a non-matching entry, because matches leave the loop.
                ++i;
            }
        }

        /// <summary>
        /// 1秒戻す
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        public void picReverseSkip(object sender, RoutedEventArgs e)
        {
            // A mouse click counts as a non-controller operation, so cu stays false and the plain
            // log key is used.
            picReverseSkip_Sub(sender, e);
        }

        ///
        /// <summary>
        /// 再生の方向が戻り時 1秒戻すボタンをクリックされたら発生する処理 CU.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        /// <param name="cu">bool</param>
        public void picReverseSkip_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            // In live-monitor state there is no playback to move, so the method returns without
            // logging or sending.
            if (_commonData.PlayState != PlayStateType.LiveMonitor)
            {
                APLog.Print("MainForm", APLog.LogLevel.Trace, "picReverseSkip_MouseClick()");
                //システム制御
                try
                {
                    // JudgmentFlag is cleared while the command is sent. The finally block sets it
                    // back, so a failure inside the try does not leave it false.
                    _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = false;
                    // The cursor is changed through Dispatcher.BeginInvoke because this method may
                    // run away from the UI thread, for example inside an action passed to
                    // SetAction. The Dispatcher runs operations of equal priority in order, so the
                    // later Arrow request follows this Wait request.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _owner.Cursor = Cursors.Wait;
                    }));

                    //プレビューの場合は録画ファイルなしで制御しない
                    if (!(_commonData.PlayState == PlayStateType.Edge &&
                        _commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentType == EquipmentManager.TypeValue.EDGE))
                    {

                        // For ReverseSkip the argument is IntPtr.Zero, so no value is carried; the
                        // data object serves only to hold that IntPtr.
                        SvHddCommandNtyData iParam = new SvHddCommandNtyData();
                        iParam.IParam = IntPtr.Zero;
                        LiveIP_Assist?.WcfCtl?.HddCommandNty(SvHddCommandNtyData.CommandType.ReverseSkip, iParam.IParam);

                    }
                    else
                    {
                        // In the EDGE preview, the previous recorded time before the current GMT
                        // play time is looked up. If none is found, nothing is sent, but the
                        // operation log below is still written.
                        DateTime resultTime;
                        if (EdgeCommonManager.Instance.GetPrevDateTime(_commonData._playTime.Gmt, out resultTime))
                        {
                            // The found time is wrapped with time zone 0 and no summer time, so
                            // the GMT value is used as it is.
                            AsDateTime dateTime = new AsDateTime(resultTime, 0, false);
                            LiveIP_Assist?.WcfCtl?.EdgeRecordingCtlNty(EdgeCommonManager.Instance.GetCameraSDPlayControlMessage2(_commonData._selectArea, EdgeCommonManager.CameraSDPalyModeType.ReversePalyPause, -1, 0, dateTime));
                        }
                    }

                    // With cu true the key becomes "OPE_LOG_REP_CLICK_CONTROL__FOR_CU__"; with cu
                    // false it is the base key.
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_CONTROL" + (cu ? "__FOR_CU__" : ""), true, true, true, _commonData);

                }
                catch
                {
                    // The exception is rethrown unchanged, with its original stack; the finally
                    // block runs in either case.
                    throw;
                }
                finally
                {
                    // Exceptions inside a BeginInvoke delegate come up on the dispatcher thread
                    // and not in this method, so the cursor reset catches and logs its own errors.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            _owner.Cursor = Cursors.Arrow;
                        }
                        catch (Exception exception)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                        }
                    }));

                    // JudgmentFlag is restored after the arrow cursor has been queued, on success
                    // and failure alike.
                    _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
        }

        /// <summary>
        /// 1つ前へ
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        /// <param name="index">int</param>
        /// <param name="cu">bool</param>
        public void picReverseJump(object sender, RoutedEventArgs e, int index, bool cu = false)
        {
            // Same live-monitor gate as reverse skip, but unlike that method this one still calls
            // ReverseJumpForPOS at the end when the gate fails.
            if (_commonData.PlayState != PlayStateType.LiveMonitor)
            {
                APLog.Print("MainForm", APLog.LogLevel.Trace, "picReverseJump_MouseClick()");
                try
                {
                    _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = false;
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _owner.Cursor = Cursors.Wait;
                    }));
                    //プレビューの場合は録画ファイルなしで制御しない
                    if (!(_commonData.PlayState == PlayStateType.Edge &&
                        _commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentType == EquipmentManager.TypeValue.EDGE))
                    {
                        SvHddCommandNtyData iParam = new SvHddCommandNtyData();
                        // The selected jump-interval index is the command argument; for example,
                        // index 2 is sent as IntPtr 2.
                        iParam.IParam = new IntPtr(index);
                        LiveIP_Assist?.WcfCtl?.HddCommandNty(SvHddCommandNtyData.CommandType.ReverseJump, iParam.IParam);
                    }

                    else
                    {
                        // The EDGE preview sends a one-minute reverse pause with no time value,
                        // instead of using the index.
                        LiveIP_Assist?.WcfCtl?.EdgeRecordingCtlNty(EdgeCommonManager.Instance.GetCameraSDPlayControlMessage2(_commonData._selectArea, EdgeCommonManager.CameraSDPalyModeType.ReversePalyOneMinutePause, -1, 0, null));
                    }

                    // The log key gets the CU suffix when cu is true, as in the other
                    // controller-aware commands.
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_CONTROL" + (cu ? "__FOR_CU__" : ""), true, true, true, _commonData);

                }
                catch
                {
                    throw;
                }
                finally
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            _owner.Cursor = Cursors.Arrow;
                        }
                        catch (Exception exception)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                        }
                    }));
                    // JudgmentFlag is restored inside the finally block, so it is set back even
                    // when the jump command throws.
                    _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
            // This runs after every call, in live-monitor state too, and only writes an info log
            // entry.
            ReverseJumpForPOS(null, null);
        }

        /// <summary>
        /// 再生の方向が戻り時 早戻しボタンをクリックされたら発生する処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        public void picReverseHighSpeedPlay(object sender, RoutedEventArgs e)
        {
            // Reverse fast play has no effect in live-monitor state.
            if (_commonData.PlayState != PlayStateType.LiveMonitor)
            {
                APLog.Print("MainForm", APLog.LogLevel.Trace, "picReverseHighSpeedPlay_MouseClick()");

                //プレビューの場合は録画ファイルなしで制御しない
                if (_commonData.PlayState == PlayStateType.Edge &&
                    _commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentType == EquipmentManager.TypeValue.EDGE)
                {
                    // In the EDGE preview the method returns before any PCMOR check, cursor change
                    // or log entry.
                    return;
                }

                //PCMORモード制御ありの場合エラー表示
                if (_commonData._pcMorCheckFlag && JudgeAllLiveIPPCMORMode())
                {
                    // The PCMOR check runs only when _pcMorCheckFlag is set.
                    // JudgeAllLiveIPPCMORMode sends a request and stores the reply in the shared
                    // data; true shows a warning box, and then nothing is sent.
                    PCMORErrorMassageDisplay();
                    return;
                }

                //M15:1450:1470:拡張演算_機能維持
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Extend))
                {
                    // When the Extend option is licensed, enhancement is switched off for the
                    // current area mode and selected area before trick play. Play, stop and
                    // go-to-date pass true instead.
                    _owner.commonControl.ChangeEnhancementEnable(false, _commonData._areaMode, _commonData._selectArea);
                }

                try
                {
                    // This method does not clear JudgmentFlag, unlike skip, jump and scene
                    // sending.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _owner.Cursor = Cursors.Wait;
                    }));

                    SvHddCommandNtyData iParam = new SvHddCommandNtyData();
                    iParam.IParam = IntPtr.Zero;
                    // ReverseHighSpeedPlay carries no argument.
                    LiveIP_Assist?.WcfCtl?.HddCommandNty(SvHddCommandNtyData.CommandType.ReverseHighSpeedPlay, iParam.IParam);
                    // This method has no cu parameter, so the log key never gets the CU suffix.
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_CONTROL", true, true, true, _commonData);

                }
                catch
                {
                    throw;
                }
                finally
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            _owner.Cursor = Cursors.Arrow;
                        }
                        catch (Exception exception)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// 再生の方向が戻り時 シーン送りボタンをクリックされたら発生する処理 CU
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        /// <param name="cu">bool</param>
        public void picReverseSceneSending(object sender, RoutedEventArgs e, bool cu = false)
        {
            if (_commonData.PlayState != PlayStateType.LiveMonitor)
            {
                APLog.Print("MainForm", APLog.LogLevel.Trace, "picReverseSceneSending_MouseClick()");

                //プレビューの場合は録画ファイルなしで制御しない
                if (_commonData.PlayState == PlayStateType.Edge &&
                    _commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentType == EquipmentManager.TypeValue.EDGE)
                {
                    // The EDGE preview exits before anything is sent or logged.
                    return;
                }

                //PCMORモード制御ありの場合エラー表示
                if (_commonData._pcMorCheckFlag && JudgeAllLiveIPPCMORMode())
                {
                    // The warning box is shown instead of the command when the PCMOR reply is
                    // true.
                    PCMORErrorMassageDisplay();
                    return;
                }

                //M15:1450:1470:拡張演算_機能維持
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Extend))
                {
                    // Enhancement is turned off before stepping back, as in the other trick-play
                    // commands.
                    _owner.commonControl.ChangeEnhancementEnable(false, _commonData._areaMode, _commonData._selectArea);
                }

                try
                {
                    // Unlike reverse fast play, this path clears JudgmentFlag and sets it back in
                    // its finally block.
                    _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = false;
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _owner.Cursor = Cursors.Wait;
                    }));

                    SvHddCommandNtyData iParam = new SvHddCommandNtyData();
                    iParam.IParam = IntPtr.Zero;
                    // Reverse scene sending carries no argument.
                    LiveIP_Assist?.WcfCtl?.HddCommandNty(SvHddCommandNtyData.CommandType.ReverseSceneSending, iParam.IParam);
                    // The CU suffix follows the cu argument passed in by the *_Sub wrapper.
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_CONTROL" + (cu ? "__FOR_CU__" : ""), true, true, true, _commonData);

                }
                catch
                {
                    throw;
                }
                finally
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            _owner.Cursor = Cursors.Arrow;
                        }
                        catch (Exception exception)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                        }
                    }));
                    _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
        }

        /// <summary>
        /// 再生の方向が戻り時 再生ボタンをクリックされたら発生する処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        public void picReversePlay(object sender, RoutedEventArgs e)
        {
            if (_commonData.PlayState != PlayStateType.LiveMonitor)
            {
                APLog.Print("MainForm", APLog.LogLevel.Trace, "picReversePlay_MouseClick()");

                //プレビューの場合は録画ファイルなしで制御しない
                if (_commonData.PlayState == PlayStateType.Edge &&
                    _commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentType == EquipmentManager.TypeValue.EDGE)
                {
                    // Reverse play is not sent for the EDGE preview; the method returns without a
                    // log entry.
                    return;
                }

                //PCMORモード制御ありの場合エラー表示
                if (_commonData._pcMorCheckFlag && JudgeAllLiveIPPCMORMode())
                {
                    PCMORErrorMassageDisplay();
                    // Nothing is sent after the PCMOR warning.
                    return;
                }

                //M15:1450:1470:拡張演算_機能維持
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Extend))
                {
                    // Enhancement is disabled for reverse play.
                    _owner.commonControl.ChangeEnhancementEnable(false, _commonData._areaMode, _commonData._selectArea);
                }

                try
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _owner.Cursor = Cursors.Wait;
                    }));

                    SvHddCommandNtyData iParam = new SvHddCommandNtyData();
                    iParam.IParam = IntPtr.Zero;
                    // ReversePlay carries no argument, and JudgmentFlag is left as it is in this
                    // method.
                    LiveIP_Assist?.WcfCtl?.HddCommandNty(SvHddCommandNtyData.CommandType.ReversePlay, iParam.IParam);
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_CONTROL", true, true, true, _commonData);

                }
                catch
                {
                    throw;
                }
                finally
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            _owner.Cursor = Cursors.Arrow;
                        }
                        catch (Exception exception)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// 一時停止ボタンをクリックされたら発生する処理 CU
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        /// <param name="cu">bool</param>
        public void picTemporaryStop(object sender, RoutedEventArgs e, bool cu = false)
        {
            // The HddPlypause exclusion is taken before anything is queued. If it cannot be taken,
            // the method returns. Otherwise the queued action of the overload releases it through
            // EndExclusionCtlNty.
            if (!ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.HddPlypause, _owner))
            {
                return;
            }
            // Writes a user-operation note marking this pause as a controller request.
            APLog.RnoteOverUSER("CU 一時停止");
            // exFlg is false, so the click log key is used, with the CU suffix when cu is true.
            picTemporaryStop(sender, e, ConstantManager.CallControls.HddPlypause, false, cu);
            return;
        }

        /// <summary>
        /// 再生時に一時停止ボタンをクリックされたら発生する処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">ルーティングイベント</param>
        /// <param name="callControl">CU950による制御</param>
        /// <param name="exFlg">外部指示か否か</param>
        /// <param name="cu">cu</param>
        public void picTemporaryStop(object sender, RoutedEventArgs e, ConstantManager.CallControls callControl, bool exFlg = false, bool cu = false)
        {
            // cu is stored in the _cu field, and the queued action reads that field when it runs,
            // not the value it had when the action was queued.
            _cu = cu;
            // All the pause work, including releasing the exclusion, happens inside this action,
            // which is passed to SetAction at the end.
            Action temporaryStop = () =>
            {
                // In live-monitor state no command is sent, but the exclusion is still released
                // after this block.
                if (_commonData.PlayState != PlayStateType.LiveMonitor)
                {
                    APLog.Print("MainForm", APLog.LogLevel.Trace, "picTemporaryStop_MouseClick()");

                    // Here the wait-cursor change has its own try/catch, as the arrow reset does.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            _owner.Cursor = Cursors.Wait;
                        }
                        catch (Exception exception)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                        }
                    }));

                    //M15:1450:1470:拡張演算_機能維持
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Extend))
                    {
                        // Enhancement is disabled for a pause when the Extend option is licensed.
                        _owner.commonControl.ChangeEnhancementEnable(false, _commonData._areaMode, _commonData._selectArea);
                    }

                    try
                    {
                        // JudgmentFlag stays cleared until the finally block below, whether the
                        // send succeeds or throws.
                        _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = false;
                        // Only Edge state with an EDGE device in the selected area gets the edge
                        // recording message. Edge state with another device, and every other play
                        // state, send TemporaryStop.
                        switch (_commonData.PlayState)
                        {
                            //プレビューの場合は録画ファイルなしで制御しない
                            case PlayStateType.Edge:
                                if (_commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentType == EquipmentManager.TypeValue.EDGE)
                                {
                                    // The edge message carries the selected area number and
                                    // control type 2.
                                    SvEdgeRecordingCtlNtyData evData = new SvEdgeRecordingCtlNtyData();
                                    evData.areaNo = _commonData._selectArea;
                                    evData.ctrlType = 2;
                                    LiveIP_Assist?.WcfCtl?.EdgeRecordingCtlNty(evData);

                                }
                                else
                                {
                                    // An Edge-state area with a non-EDGE device falls back to the
                                    // HDD pause command.
                                    LiveIP_Assist?.WcfCtl?.HddCommandNty(SvHddCommandNtyData.CommandType.TemporaryStop, IntPtr.Zero);
                                }
                                break;

                            default:
                                LiveIP_Assist?.WcfCtl?.HddCommandNty(SvHddCommandNtyData.CommandType.TemporaryStop, IntPtr.Zero);
                                break;
                        }
                        // An external instruction logs under the external-command key with the
                        // extra true argument; a click uses the click key.
                        if (exFlg)
                        {
                            CommonControlEvent.OperationLogWriterLap("OPE_LOG_EXTERNAL_COMMAND_PLAYPAUSE", true, true, true, _commonData, true);
                        }
                        else
                        {
                            CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_CONTROL" + (_cu ? "__FOR_CU__" : ""), true, true, true, _commonData);
                        }
                    }
                    catch (Exception exception)
                    {
                        // On failure the error is logged, the arrow cursor is queued, the
                        // exclusion is released, and the exception is rethrown. The release after
                        // this block is then skipped, so the exclusion is released once.
                        APLog.Print("ERROR", APLog.LogLevel.Trace, "picTemporaryStop() " + exception);
                        this.Dispatcher.BeginInvoke(new Action(() => _owner.Cursor = Cursors.Arrow));
                        LiveIP_Assist?.WcfCtl?.EndExclusionCtlNty(callControl);
                        throw;
                    }
                    finally
                    {
                        // JudgmentFlag is restored on both the success path and the failure path.
                        _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = true;
                    }

                    // On success the arrow cursor is queued here; the failure path queued its own
                    // reset.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            _owner.Cursor = Cursors.Arrow;
                        }
                        catch (Exception exception)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                        }
                    }));
                }
                // Reached both after a successful pause and in live-monitor state, so both paths
                // release the exclusion.
                LiveIP_Assist?.WcfCtl?.EndExclusionCtlNty(callControl);
            };
            // Without an assistant or WcfCtl the action is dropped, and the exclusion taken by the
            // caller is not released here.
            LiveIP_Assist?.WcfCtl?.SetAction(temporaryStop);
        }

        /// <summary>
        /// 再生ボタンをクリックされたら発生する処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        /// <param name="cu">bool</param>
        public void picPlay(object sender, RoutedEventArgs e, bool cu = false)
        {
            // There is no live-monitor gate: play starts playback from live view as well.
            APLog.Print("MainForm", APLog.LogLevel.Trace, "picPlay_MouseClick()");

            //システム制御
            try
            {
                // ptrial2 #44343 ----s
                _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = true;
                // ptrial2 #44343 ----e

                _owner.displayControl.StopControlTimer();

                // In POS search display the method returns at once. The finally block still
                // restores the cursor and flags and releases the HddPlypause exclusion, so nothing
                // is sent.
                if (_commonData._isPOSSearchMonitorDisplay)
                {
                    return;
                }

                //M15:1450:1470:拡張演算_機能維持
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Extend))
                {
                    // Play turns enhancement on (true), while the trick-play commands turn it off.
                    _owner.commonControl.ChangeEnhancementEnable(true, _commonData._areaMode, _commonData._selectArea);
                }

                // Stopping the area report entry comes before any layout change.
                _owner.displayControl.StopImageAreaReportEntry();


                // The search layouts (1, 4, 9, 16) are switched to the dashboard before playing,
                // in this order: area images off, mode change, resize, selected-area check, area
                // count raise, then a fresh layout notice.
                if (_commonData._areaMode == AreaModeType.Search1 ||
                    _commonData._areaMode == AreaModeType.Search4 ||
                    _commonData._areaMode == AreaModeType.Search9 ||
                    _commonData._areaMode == AreaModeType.Search16)
                {
                    LiveIP_Assist?.WcfCtl?.AreaImageNty(false);
                    _commonData._areaMode = AreaModeType.Dashboard;
                    _owner.AdjustLiveIpSize();
                    // selectAreaNoCheck takes _selectArea by ref and may change it for the new
                    // mode, so later reads use the adjusted value.
                    _owner.displayControl.selectAreaNoCheck(_commonData._areaMode, ref _commonData._selectArea);
                    _owner.displayControl.ChangeRaiseNumberOfArea(_commonData._areaMode, _commonData._selectArea, ConstantManager.CallControls.NoCallControl);
                    // ExclusionControl #259,#1382,#1926----s
                    List<ImageAreaInfoData> list = new List<ImageAreaInfoData>();
                    // All 64 area entries are copied, so _areaInfo must hold at least 64 items.
                    // With fewer, the indexer throws, the finally block runs, and the exception
                    // passes up.
                    for (int i = 0; i < 64; i++)
                    {
                        ImageAreaInfoData imageAreaInfoData = new ImageAreaInfoData();
                        imageAreaInfoData.width                 = _commonData._areaInfo[i].width;
                        imageAreaInfoData.height                = _commonData._areaInfo[i].height;
                        imageAreaInfoData.locationX             = _commonData._areaInfo[i].locationX;
                        imageAreaInfoData.locationY             = _commonData._areaInfo[i].locationY;
                        imageAreaInfoData.equipmentID           = _commonData._areaInfo[i].imageInfo.equipmentID;
                        imageAreaInfoData.cameraID              = _commonData._areaInfo[i].imageInfo.cameraID;
                        imageAreaInfoData.cameraCH              = _commonData._areaInfo[i].imageInfo.cameraCH;
                        imageAreaInfoData.getTarget             = _commonData._areaInfo[i].imageInfo.getTarget;
                        imageAreaInfoData.type                  = _commonData._areaInfo[i].imageInfo.type;
                        imageAreaInfoData.alarmMessage          = _commonData._areaInfo[i].imageInfo.additionImageInfo.alarmMessage;
                        list.Add(imageAreaInfoData);
                    }
                    // The mutex keeps stop-all and the new image info together as one pair of
                    // messages. ReleaseMutex runs in finally, so the mutex is freed even when a
                    // send throws.
                    AsmMutex.WaitMutex(AsmMutex.MutexMessage);
                    try
                    {
                        SvImageInfoNtyData svImageInfoNtyData   = new SvImageInfoNtyData();
                        svImageInfoNtyData.areaMode             = (int)_commonData._areaMode;
                        svImageInfoNtyData.selectArea           = _commonData._selectArea;
                        svImageInfoNtyData.area                 = list;
                        // Stop-all is sent before the new image info, so the receiver clears the
                        // old areas first and then gets the dashboard layout.
                        LiveIP_Assist?.WcfCtl?.StopAllAreaNty(SvStopAllAreaNtyData.StopAreaType.StopAllArea);   // #33218
                        LiveIP_Assist?.WcfCtl?.ImageInfoNty(svImageInfoNtyData);
                    }
                    finally
                    {
                        AsmMutex.ReleaseMutex(AsmMutex.MutexMessage);
                    }
                    // ExclusionControl #259,#1382,#1926----e
                    _owner.displayControl.imageArea_AreaClick();
                }
                // JudgmentFlag is cleared only after the layout change, just before the play
                // command.
                _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = false;
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    _owner.Cursor = Cursors.Wait;
                }));

#region 一時停止

                // Controller events still held from before are cleared so they do not act on the
                // new playback.
                _owner.cu950Control.cu950ControllerEventManager.Clear();
                if (!(_commonData.PlayState == PlayStateType.Edge &&
                    _commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentType == EquipmentManager.TypeValue.EDGE))
                {
                    // In live-monitor state, PlayState becomes PlayDone before Play is sent, which
                    // makes the check below see PlayDone.
                    if (_commonData.PlayState == PlayStateType.LiveMonitor)
                    {
                        _commonData.PlayState = PlayStateType.PlayDone;
                    }
                    SvHddCommandNtyData iParam = new SvHddCommandNtyData();
                    iParam.IParam = IntPtr.Zero;
                    // Play carries no argument.
                    LiveIP_Assist?.WcfCtl?.HddCommandNty(SvHddCommandNtyData.CommandType.Play, iParam.IParam);

                    // Area images are turned back on after Play. The search-layout block turned
                    // them off.
                    LiveIP_Assist?.WcfCtl?.AreaImageNty(true);
                }
                else
                {
                    // The EDGE preview sends StartPlay with -1, -1 and no time, and PlayState
                    // stays Edge.
                    LiveIP_Assist?.WcfCtl?.EdgeRecordingCtlNty(EdgeCommonManager.Instance.GetCameraSDPlayControlMessage2(_commonData._selectArea, EdgeCommonManager.CameraSDPalyModeType.StartPlay, -1, -1, null));
                }

                #endregion

                // _goToDate is set on the owner's data only when PlayState is PlayDone, so an EDGE
                // preview start leaves it unchanged.
                if (_commonData.PlayState == PlayStateType.PlayDone)
                {
                    _owner._commonData._goToDate = true;
                }

                // Play logs under its own key, with the CU suffix when cu is true.
                CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_PLAY" + (cu ? "__FOR_CU__" : ""), true, true, true, _commonData);
            }
            catch
            {
                throw;
            }
            finally
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        _owner.Cursor = Cursors.Arrow;
                    }
                    catch (Exception exception)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                    }
                }));
                
                // ptrial2 #44343 ----s
                _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                // ptrial2 #44343 ----e

                _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = true;

                // The release goes through the owner's LiveIPAssist and always names HddPlypause,
                // whoever called, on success and failure alike.
                _owner.LiveIPAssist?.WcfCtl?.EndExclusionCtlNty(ConstantManager.CallControls.HddPlypause);
            }
        }

        /// <summary>
        /// 指定日時から再生
        /// </summary>
        /// <param name="gmtTime">日付</param>
        /// <param name="timeZone">タイムゾーン</param>
        /// <param name="summerTime">サマータイム</param>
        private void PlayControl_GoToDate(DateTime gmtTime, int timeZone, bool summerTime)
        {
            // This runs inside the queued go-to-date action, after the timeline checks in
            // TimeLinePanel_GoToDate_Click.
            APLog.Print("MainForm", APLog.LogLevel.Trace, "PlayControl_GoToDate()");

            try
            {
                // ptrial2 #44343 ----s
                _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = true;
                // ptrial2 #44343 ----e

                _owner.displayControl.StopControlTimer();

                //M15:1450:1470:拡張演算_機能維持
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Extend))
                {
                    // Jumping to a date turns enhancement on, as play does.
                    _owner.commonControl.ChangeEnhancementEnable(true, _commonData._areaMode, _commonData._selectArea);
                }

                _owner.displayControl.StopImageAreaReportEntry();

                // A search layout is switched to the dashboard exactly as in picPlay, before the
                // search request is made.
                if (_commonData._areaMode == AreaModeType.Search1 ||
                    _commonData._areaMode == AreaModeType.Search4 ||
                    _commonData._areaMode == AreaModeType.Search9 ||
                    _commonData._areaMode == AreaModeType.Search16)
                {
                    LiveIP_Assist?.WcfCtl?.AreaImageNty(false);
                    _commonData._areaMode = AreaModeType.Dashboard;
                    _owner.AdjustLiveIpSize();
                    _owner.displayControl.selectAreaNoCheck(_commonData._areaMode, ref _commonData._selectArea);
                    _owner.displayControl.ChangeRaiseNumberOfArea(_commonData._areaMode, _commonData._selectArea, ConstantManager.CallControls.NoCallControl);
                    // ExclusionControl #259,#1382,#1926----s
                    List<ImageAreaInfoData> list = new List<ImageAreaInfoData>();
                    // The same 64-entry copy as in picPlay, with the same need for at least 64
                    // areas.
                    for (int i = 0; i < 64; i++)
                    {
                        ImageAreaInfoData imageAreaInfoData = new ImageAreaInfoData();
                        imageAreaInfoData.width = _commonData._areaInfo[i].width;
                        imageAreaInfoData.height = _commonData._areaInfo[i].height;
                        imageAreaInfoData.locationX = _commonData._areaInfo[i].locationX;
                        imageAreaInfoData.locationY = _commonData._areaInfo[i].locationY;
                        imageAreaInfoData.equipmentID = _commonData._areaInfo[i].imageInfo.equipmentID;
                        imageAreaInfoData.cameraID = _commonData._areaInfo[i].imageInfo.cameraID;
                        imageAreaInfoData.cameraCH = _commonData._areaInfo[i].imageInfo.cameraCH;
                        imageAreaInfoData.getTarget = _commonData._areaInfo[i].imageInfo.getTarget;
                        imageAreaInfoData.type = _commonData._areaInfo[i].imageInfo.type;
                        imageAreaInfoData.alarmMessage = _commonData._areaInfo[i].imageInfo.additionImageInfo.alarmMessage;
                        list.Add(imageAreaInfoData);
                    }
                    AsmMutex.WaitMutex(AsmMutex.MutexMessage);
                    try
                    {
                        SvImageInfoNtyData svImageInfoNtyData = new SvImageInfoNtyData();
                        svImageInfoNtyData.areaMode = (int)_commonData._areaMode;
                        svImageInfoNtyData.selectArea = _commonData._selectArea;
                        svImageInfoNtyData.area = list;
                        // Stop-all is sent first, then the new layout, while the message mutex is
                        // held.
                        LiveIP_Assist?.WcfCtl?.StopAllAreaNty(SvStopAllAreaNtyData.StopAreaType.StopAllArea);   // #33218
                        LiveIP_Assist?.WcfCtl?.ImageInfoNty(svImageInfoNtyData);
                    }
                    finally
                    {
                        AsmMutex.ReleaseMutex(AsmMutex.MutexMessage);
                    }
                    // ExclusionControl #259,#1382,#1926----e
                    _owner.displayControl.imageArea_AreaClick();
                }
                // JudgmentFlag is cleared after the layout change and restored in the finally
                // block.
                _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = false;
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    _owner.Cursor = Cursors.Wait;
                }));

#region 一時停止

                // Held controller events are cleared before the time jump.
                _owner.cu950Control.cu950ControllerEventManager.Clear();

                //timelineクリック時の早送り処理を暫定で挿入
                LiveIP_Assist?.WcfCtl?.AreaImageNty(false);


                // If playback is not in progress yet, the SD display mode is reset to Recording
                // and PlayState becomes PlayDone. If it is already PlayDone, both are left as they
                // are.
                if (_commonData.PlayState != PlayStateType.PlayDone)
                {
                    //Erase and init Timeline data
                    _owner.commonControl.SetDisplaySdPlayMode(SdSearchStatus.Recording);

                    _commonData.PlayState = PlayStateType.PlayDone;
                }

                // The requested GMT time is paired with the requested time zone and summer-time
                // flag, so LocalTime can be compared with the timeline end.
                AsDateTime ameCameratime = new AsDateTime(gmtTime, timeZone, summerTime);

                // Requests within 3 seconds of the timeline's display end, or later than it, are
                // pulled back. For example, with the end at 12:00:00 a request for local 11:59:58
                // differs by 2 s, which is within 3 s, so it becomes 11:59:57; a request for
                // 11:59:50 differs by 10 s and is kept.
                if (_owner.TimeLine.DisplayEndDateTime - ameCameratime.LocalTime <= new TimeSpan(0, 0, 3))
                {
                    //本日の現在時刻よりも3秒遅い時間の場合は、現在時刻の３秒前に変更する
                    ameCameratime = new AsDateTime(_owner.TimeLine.DisplayEndDateTime.AddSeconds(-3), 0, false);
                }

                // The search request carries local time, the Recording status, and the time zone
                // of the possibly clamped value.
                SvSearchPlayNtyData data = new SvSearchPlayNtyData();
                data.searchTime = ameCameratime.LocalTime;
                data.sdSearchStatus = (int)SdSearchStatus.Recording;
                data.TimeZone = ameCameratime.TimeZone;

                // The search is sent as an appointment-reception play, with false as the third
                // argument.
                LiveIP_Assist?.WcfCtl?.SearchPlayNty(SvSearchPlayNtyData.SearchPlayType.AppointmentReception, data, false);
                // Area images were turned off before the search; they are turned back on once the
                // request has gone out.
                LiveIP_Assist?.WcfCtl?.AreaImageNty(true);

                #endregion
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the calling action goes on and writes
                // its operation log.
                APLog.Print("ERROR", APLog.LogLevel.Trace, "WCFサービスでエラー発生。" + ex);
            }
            finally
            {
                // _goToDate is set in the finally block, so it becomes true on success and failure
                // alike.
                _owner._commonData._goToDate = true;

                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        _owner.Cursor = Cursors.Arrow;
                    }
                    catch (Exception exception)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                    }
                }));

                // ptrial2 #44343 ----s
                _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                // ptrial2 #44343 ----e

                _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = true;
            }
        }

        /// <summary>
        /// 停止ボタンをクリックされたら発生する処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        /// <param name="callControl">制御操作</param>
        /// <param name="exFlg">bool</param>
        /// <param name="cu">bool</param>
        public void picStop(object sender, RoutedEventArgs e, ConstantManager.CallControls callControl = ConstantManager.CallControls.None, bool exFlg = false, bool cu = false)
        {
            // In live-monitor state nothing is stopped, but the exclusion is still released at the
            // end of the method.
            if (_commonData.PlayState != PlayStateType.LiveMonitor)
            {
                APLog.Print("MainForm", APLog.LogLevel.Trace, "picStop_MouseClick()");

                //システム制御
                try
                {
                    // ptrial2 #44343 ----s
                    _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = true;
                    // ptrial2 #44343 ----e

                    _owner.displayControl.StopControlTimer();

                    //M15:1450:1470:拡張演算_機能維持
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Extend))
                    {
                        // Stopping turns enhancement on, as play does.
                        _owner.commonControl.ChangeEnhancementEnable(true, _commonData._areaMode, _commonData._selectArea);
                    }
                    // JudgmentFlag is cleared after the enhancement change and restored in the
                    // finally block.
                    _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = false;
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _owner.Cursor = Cursors.Wait;
                    }));
                    //SD設定変更
                    _owner.commonControl.SetDisplaySdPlayMode(SdSearchStatus.Recording);

#region 停止

                    //プレビューの場合は録画ファイルなしで制御しない
                    if (_commonData.PlayState == PlayStateType.Edge &&
                        _commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentType == EquipmentManager.TypeValue.EDGE)
                    {
                        // The EDGE preview ends SD playback, then sets PlayState to live view,
                        // then sets the SD display mode again after the state change.
                        LiveIP_Assist?.WcfCtl?.EdgeRecordingCtlNty(EdgeCommonManager.Instance.GetCameraSDPlayControlMessage2(_commonData._selectArea, EdgeCommonManager.CameraSDPalyModeType.EndPlay, -1, -1, null));
                        _commonData.PlayState = PlayStateType.LiveMonitor;  //再生状態=ライブ映像とすることで、再生中状態をクリアさせる
                        //SD設定変更 #57107
                        _owner.commonControl.SetDisplaySdPlayMode(SdSearchStatus.Recording);
                    }
                    else
                    {
                        // Every other device goes through StopPlay, which also switches PlayState
                        // to live view.
                        StopPlay();
                    }

                    #endregion

                    // An external stop logs under the external-command key; a click logs under the
                    // stop key, with the CU suffix when cu is true.
                    if (exFlg)
                    {
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_EXTERNAL_COMMAND_PLAYSTOP", true, true, true, _commonData, true);
                    }
                    else
                    {
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_PLAY_STOP" + (cu ? "__FOR_CU__" : ""), true, true, true, _commonData);
                    }
                    // Returning here runs the finally block, which releases the exclusion, and
                    // skips the release at the end of the method, so the exclusion is released
                    // once on this path.
                    return;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            _owner.Cursor = Cursors.Arrow;
                        }
                        catch (Exception exception)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                        }
                    }));
                    // ptrial2 #44343 ----s
                    _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                    // ptrial2 #44343 ----e
                    _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = true;
                    // The exclusion is released inside the finally block, so it is also released
                    // when the stop throws.
                    LiveIP_Assist?.WcfCtl?.EndExclusionCtlNty(callControl);
                }
            }
            // Reached only in live-monitor state, where the try block did not run.
            LiveIP_Assist?.WcfCtl?.EndExclusionCtlNty(callControl);
        }

        /// <summary>
        /// 再生ボタンをクリックされたら発生する処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        public void picHighSpeedPlay(object sender, RoutedEventArgs e)
        {
            // Forward fast play has no effect in live view.
            if (_commonData.PlayState != PlayStateType.LiveMonitor)
            {
                APLog.Print("MainForm", APLog.LogLevel.Trace, "picHighSpeedPlay_MouseClick()");

                //PCMORモード制御ありの場合エラー表示
                if (_commonData._pcMorCheckFlag && JudgeAllLiveIPPCMORMode())
                {
                    // The warning replaces the command when the PCMOR reply is true.
                    PCMORErrorMassageDisplay();
                    return;
                }

                //M15:1450:1470:拡張演算_機能維持
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Extend))
                {
                    // Enhancement is disabled before fast play.
                    _owner.commonControl.ChangeEnhancementEnable(false, _commonData._areaMode, _commonData._selectArea);
                }

                try
                {
                    // No JudgmentFlag change here, as in reverse fast play.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _owner.Cursor = Cursors.Wait;
                    }));

                    //プレビューの場合は録画ファイルなしで制御しない
                    if (!(_commonData.PlayState == PlayStateType.Edge &&
                        _commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentType == EquipmentManager.TypeValue.EDGE))
                    {

                        SvHddCommandNtyData iParam = new SvHddCommandNtyData();
                        iParam.IParam = IntPtr.Zero;
                        // HighSpeedPlay carries no argument.
                        LiveIP_Assist?.WcfCtl?.HddCommandNty(SvHddCommandNtyData.CommandType.HighSpeedPlay, iParam.IParam);

                    }

                    // This is written even for the EDGE preview, where no command was sent.
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_CONTROL", true, true, true, _commonData);

                }
                catch
                {
                    throw;
                }
                finally
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            _owner.Cursor = Cursors.Arrow;
                        }
                        catch (Exception exception)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// シーン送りボタンをクリックされたら発生する処理 CU
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        /// <param name="cu">bool</param>
        public void picSceneSending(object sender, RoutedEventArgs e, bool cu = false)
        {
            if (_commonData.PlayState != PlayStateType.LiveMonitor)
            {
                APLog.Print("MainForm", APLog.LogLevel.Trace, "picSceneSending_MouseClick()");

                //プレビューの場合は録画ファイルなしで制御しない
                if (_commonData.PlayState == PlayStateType.Edge &&
                    _commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentType == EquipmentManager.TypeValue.EDGE)
                {
                    // The EDGE preview gets no forward scene sending and no log entry.
                    return;
                }

                //M15:1450:1470:拡張演算_機能維持
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Extend))
                {
                    // Unlike the reverse direction, no PCMOR check runs before forward scene
                    // sending.
                    _owner.commonControl.ChangeEnhancementEnable(false, _commonData._areaMode, _commonData._selectArea);
                }

                try
                {
                    // JudgmentFlag stays cleared until the finally block.
                    _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = false;
                    // The cast form does the same as new Action(...), but this wait cursor has no
                    // try/catch of its own.
                    this.Dispatcher.BeginInvoke((System.Action)(() => _owner.Cursor = System.Windows.Input.Cursors.Wait));

#region シーン送り

                    // The command is sent with IntPtr.Zero directly, without a data object.
                    LiveIP_Assist?.WcfCtl?.HddCommandNty(SvHddCommandNtyData.CommandType.SceneSending, IntPtr.Zero);

                    #endregion

                    // The CU suffix follows the cu argument.
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_CONTROL" + (cu ? "__FOR_CU__" : ""), true, true, true, _commonData);
                }
                catch
                {
                    throw;
                }
                finally
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            _owner.Cursor = Cursors.Arrow;
                        }
                        catch (Exception exception)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                        }
                    }));
                    _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
        }

        /// <summary>
        /// 1秒送るボタンをクリックされたら発生する処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        public void picSkip(object sender, RoutedEventArgs e)
        {
            // A mouse click passes cu as false.
            picSkip_Sub(sender, e);
        }

        /// <summary>
        /// 1秒送るボタンをクリックされたら発生する処理 CU
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">ルーティングイベント</param>
        /// <param name="cu">cu</param>
        public void picSkip_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            // Skipping forward has no effect in live view.
            if (_commonData.PlayState != PlayStateType.LiveMonitor)
            {
                APLog.Print("MainForm", APLog.LogLevel.Trace, "picSkip_MouseClick()");
                //システム制御
                try
                {
                    _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = false;
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _owner.Cursor = Cursors.Wait;
                    }));
                    //プレビューの場合は録画ファイルなしで制御しない
                    if (!(_commonData.PlayState == PlayStateType.Edge &&
                        _commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentType == EquipmentManager.TypeValue.EDGE))
                    {
                        SvHddCommandNtyData iParam = new SvHddCommandNtyData();
                        iParam.IParam = IntPtr.Zero;
                        // Skip carries no argument.
                        LiveIP_Assist?.WcfCtl?.HddCommandNty(SvHddCommandNtyData.CommandType.Skip, iParam.IParam);

                    }
                    else
                    {
                        DateTime resultTime;
                        // In the EDGE preview, the next recorded time after the current GMT play
                        // time is looked up. If none is found, nothing is sent, but the log below
                        // is still written.
                        if (EdgeCommonManager.Instance.GetNextDateTime(_commonData._playTime.Gmt, out resultTime))
                        {
                            AsDateTime dateTime = new AsDateTime(resultTime, 0, false);
                            // The found time is sent as a forward play-pause at that time, with
                            // time zone 0 and no summer time.
                            LiveIP_Assist?.WcfCtl?.EdgeRecordingCtlNty(EdgeCommonManager.Instance.GetCameraSDPlayControlMessage2(_commonData._selectArea, EdgeCommonManager.CameraSDPalyModeType.ForwardPlayPause, -1, 0, dateTime));
                        }
                    }

                    // Logged on both the HDD path and the edge path.
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_CONTROL" + (cu ? "__FOR_CU__" : ""), true, true, true, _commonData);

                }
                catch
                {
                    throw;
                }
                finally
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            _owner.Cursor = Cursors.Arrow;
                        }
                        catch (Exception exception)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                        }
                    }));
                    _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
        }

        /// <summary>
        /// 10秒送るボタンをクリックされたら発生する処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        /// <param name="index">index</param>
        /// <param name="cu">bool</param>
        public void picJump(object sender, RoutedEventArgs e, int index, bool cu = false)
        {
            if (_commonData.PlayState != PlayStateType.LiveMonitor)
            {
                APLog.Print("MainForm", APLog.LogLevel.Trace, "picJump_MouseClick()");
                //システム制御
                try
                {
                    _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = false;
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _owner.Cursor = Cursors.Wait;
                    }));
                    //プレビューの場合は録画ファイルなしで制御しない
                    if (!(_commonData.PlayState == PlayStateType.Edge &&
                        _commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentType == EquipmentManager.TypeValue.EDGE))
                    {
                        SvHddCommandNtyData iParam = new SvHddCommandNtyData();
                        iParam.IParam = new IntPtr(index);
                        // The selected jump-interval index is sent as the command argument; for
                        // example, index 1 goes as IntPtr 1.
                        LiveIP_Assist?.WcfCtl?.HddCommandNty(SvHddCommandNtyData.CommandType.Jump, iParam.IParam);

                    }
                    else
                    {
                        // The EDGE preview sends a one-minute forward pause and ignores the index.
                        LiveIP_Assist?.WcfCtl?.EdgeRecordingCtlNty(EdgeCommonManager.Instance.GetCameraSDPlayControlMessage2(_commonData._selectArea, EdgeCommonManager.CameraSDPalyModeType.ForwardPlayOneMinutePause, -1, 0, null));
                    }

                    // The CU suffix follows the cu argument.
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_CONTROL" + (cu ? "__FOR_CU__" : ""), true, true, true, _commonData);

                }
                catch
                {
                    throw;
                }
                finally
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            _owner.Cursor = Cursors.Arrow;
                        }
                        catch (Exception exception)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                        }
                    }));
                    _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
            // Checked after the live-monitor gate, so it runs even in live view; JumpForPOS only
            // writes an info log entry.
            if (_commonData._isPOSSearchMonitorDisplay)
            {
                JumpForPOS(null, null);
            }
        }

        /// <summary>
        /// 停止処理
        /// </summary>
        private void StopPlay()
        {
            // Recorded-image loading for the fisheye view is ended first, with -1, -1, before the
            // state changes.
            LiveIP_Assist?.WcfCtl?.FisheyeCtlNty(SvFisheyeCtlNtyData.FisheyeCtlDataType.EndRecordedImageLoad, -1, -1);
            // PlayState becomes live view before Stop is sent, so code that reads the shared state
            // after this line already sees live view.
            _commonData.PlayState = PlayStateType.LiveMonitor;
            SvHddCommandNtyData iParam = new SvHddCommandNtyData();
            iParam.IParam = IntPtr.Zero;
            // Stop carries no argument.
            LiveIP_Assist?.WcfCtl?.HddCommandNty(SvHddCommandNtyData.CommandType.Stop, iParam.IParam);
        }

        /// <summary>
        /// 再生速度を変える(＋)ボタンをクリックされたら発生する処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void picSpeedup_MouseClick(object sender, RoutedEventArgs e)
        {
            // The speed change is queued. The live-monitor check runs when the action executes,
            // not when the button is clicked.
            Action speedup = () =>
            {
                if (_commonData.PlayState != PlayStateType.LiveMonitor)
                {
                    APLog.Print("MainForm", APLog.LogLevel.Trace, "picSpeedup_MouseClick()");
                    //M15:1450:1470:拡張演算_機能維持
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Extend))
                    {
                        // Enhancement is disabled before the speed changes.
                        _owner.commonControl.ChangeEnhancementEnable(false, _commonData._areaMode, _commonData._selectArea);
                    }

                    try
                    {

                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            _owner.Cursor = Cursors.Wait;
                        }));

                        // The selected area number is cast to IntPtr as the argument; for example,
                        // area 3 is sent as IntPtr 3.
                        LiveIP_Assist?.WcfCtl?.HddCommandNty(SvHddCommandNtyData.CommandType.SpeedUp, (IntPtr)_commonData._selectArea);

                        // Logged with false as the fourth argument, unlike the transport commands,
                        // which pass true.
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_CONTROL", true, true, false, _commonData);

                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                _owner.Cursor = Cursors.Arrow;
                            }
                            catch (Exception exception)
                            {
                                APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                            }
                        }));
                    }
                }
            };
            LiveIP_Assist?.WcfCtl?.SetAction(speedup);
            return;
        }

        /// <summary>
        /// 再生速度を変える(-)ボタンをクリックされたら発生する処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void picSpeedDown_MouseClick(object sender, RoutedEventArgs e)
        {
            // Queued like speed up, with the live-monitor check done when the action runs.
            Action speedDown = () =>
            {
                if (_commonData.PlayState != PlayStateType.LiveMonitor)
                {
                    APLog.Print("MainForm", APLog.LogLevel.Trace, "picSpeedDown_MouseClick()");
                    //M15:1450:1470:拡張演算_機能維持
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Extend))
                    {
                        _owner.commonControl.ChangeEnhancementEnable(false, _commonData._areaMode, _commonData._selectArea);
                    }

                    try
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            _owner.Cursor = Cursors.Wait;
                        }));

                        // The selected area number goes as the argument, as for SpeedUp.
                        LiveIP_Assist?.WcfCtl?.HddCommandNty(SvHddCommandNtyData.CommandType.SpeedDown, (IntPtr)_commonData._selectArea);

                        // Same log key and arguments as speed up.
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_CONTROL", true, true, false, _commonData);

                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                _owner.Cursor = Cursors.Arrow;
                            }
                            catch (Exception exception)
                            {
                                APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                            }
                        }));
                    }
                }
            };

            LiveIP_Assist?.WcfCtl?.SetAction(speedDown);
        }

        /// <summary>
        /// 録画開始ボタンをクリックされたら発生する処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        public void picRecordingStart_MouseClick(object sender, RoutedEventArgs e)
        {
            // Queued through SetAction, with no play-state check.
            Action recordingStart = () =>
            {
                APLog.Print("MainForm", APLog.LogLevel.Trace, "picRecordingStart_MouseClick()");
                //システム制御
                try
                {
                    _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = false;
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _owner.Cursor = Cursors.Wait;
                    }));
                    // For an EDGE device in the selected area, neither a command nor a log entry
                    // is produced.
                    if (_commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentType !=
                    EquipmentManager.TypeValue.EDGE)
                    {
                        // The operation is logged before the command is sent.
                        CommonControlEvent.OperationLogWriterLapForRec("OPE_LOG_REP_CLICK_REC_START", _commonData);
                        //録画開始はPlayStateに拘束させない
                        LiveIP_Assist?.WcfCtl?.HddCommandNty(SvHddCommandNtyData.CommandType.StartRecording, IntPtr.Zero);
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            _owner.Cursor = Cursors.Arrow;
                        }
                        catch (Exception exception)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                        }
                    }));
                    _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = true;
                }
            };
            LiveIP_Assist?.WcfCtl?.SetAction(recordingStart);
        }

        /// <summary>
        /// 録画停止ボタンをクリックされたら発生する処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        public void picRecordingStop_MouseClick(object sender, RoutedEventArgs e)
        {
            // Queued through SetAction, with no play-state check.
            Action recordingStop = () =>
            {
                APLog.Print("MainForm", APLog.LogLevel.Trace, "picRecordingStop_MouseClick()");
                //システム制御
                try
                {
                    _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = false;
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _owner.Cursor = Cursors.Wait;
                    }));
                    // An EDGE device in the selected area is skipped without logging.
                    if (_commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentType !=
                    EquipmentManager.TypeValue.EDGE)
                    {
                        // Logged before EndRecording is sent.
                        CommonControlEvent.OperationLogWriterLapForRec("OPE_LOG_REP_CLICK_REC_STOP", _commonData);
                        //TL:1395 #14242 録画停止はPlayStateに拘束させない
                        LiveIP_Assist?.WcfCtl?.HddCommandNty(SvHddCommandNtyData.CommandType.EndRecording, IntPtr.Zero);
                    }

                }
                catch
                {
                    throw;
                }
                finally
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            _owner.Cursor = Cursors.Arrow;
                        }
                        catch (Exception exception)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                        }
                    }));
                    _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = true;
                }
            };
            LiveIP_Assist?.WcfCtl?.SetAction(recordingStop);
        }
        /// <summary>
        /// 「録画開始」／「録画停止」ボタン押下時
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void picRecording_MouseDown(object sender, MouseEventArgs e)
        {
            // Writes a trace entry only; the Click handlers do the recording work.
            APLog.Print("MainForm", APLog.LogLevel.Trace, "picRecording_MouseDown()");
        }

        /// <summary>
        /// 「録画開始」／「録画停止」ボタン開放時
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void picRecording_MouseUp(object sender, MouseEventArgs e)
        {
            APLog.Print("MainForm", APLog.LogLevel.Trace, "picRecording_MouseUp()");
        }

        /// <summary>
        /// 「最新映像送り」ボタン押下時
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        public void picGoToLast(object sender, RoutedEventArgs e, bool cu = false)
        {
            // The HddPlypause exclusion is taken first. If it cannot be taken, nothing is sent.
            // Otherwise the overload releases it in its finally block.
            if (!ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.HddPlypause, _owner))
            {
                return;
            }
            APLog.RnoteOverUSER("CU 最新映像");
            // exFlg is false, so the click key is used, with the CU suffix when cu is true.
            picGoToLast(sender, e, ConstantManager.CallControls.HddPlypause, false, cu);
            return;
        }

        /// <summary>
        /// Unlike play and stop, this has no live-monitor gate and no EDGE branch: it always
        /// switches to PlayDone and asks for the latest video.
        /// </summary>
        public void picGoToLast(object sender, RoutedEventArgs e, ConstantManager.CallControls callControl, bool exFlg = false, bool cu = false)
        {
            APLog.Print("MainForm", APLog.LogLevel.Trace, "picGoToLast_MouseClick()");

            try
            {
                // ptrial2 #44343 ----s
                _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = true;
                // ptrial2 #44343 ----e

                _owner.displayControl.StopControlTimer();
                // The timer and the area report entry are stopped before any audio, cropping or
                // layout notice is sent.
                _owner.displayControl.StopImageAreaReportEntry();
                // Audio extraction and cropping are both sent with the last-reception type and the
                // text "0".
                LiveIP_Assist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.LastReception, "0");
                LiveIP_Assist?.WcfCtl?.CroppingNty(SvCroppingNtyData.CroppingAreaType.LastReception, "0", (int)_commonData._areaMode, _commonData._selectArea);
                // When the camera panel shows either microphone page, the microphone return
                // handler runs first and closes that page.
                if (_commonData.cameraControlPanelPage == Lorvolin.Bus.Asx.Gui.LiveMonitorIP.CommonVariable.CommandControlStatusManager.CameraControlPanelcontrolType.MIC1 ||
                _commonData.cameraControlPanelPage == Lorvolin.Bus.Asx.Gui.LiveMonitorIP.CommonVariable.CommandControlStatusManager.CameraControlPanelcontrolType.MIC2)
                {
                    _owner.commonControl.picMicReturn_MouseClick(null, null);
                }
                // A search layout is switched to the dashboard, as in picPlay, but resized through
                // liveMainFormIP_resize.
                if (_commonData._areaMode == AreaModeType.Search1 ||
                    _commonData._areaMode == AreaModeType.Search4 ||
                    _commonData._areaMode == AreaModeType.Search9 ||
                    _commonData._areaMode == AreaModeType.Search16)
                {
                    LiveIP_Assist?.WcfCtl?.AreaImageNty(false);
                    _commonData._areaMode = AreaModeType.Dashboard;
                    _owner.displayControl.liveMainFormIP_resize();
                    _owner.displayControl.selectAreaNoCheck(_commonData._areaMode, ref _commonData._selectArea);
                    _owner.displayControl.ChangeRaiseNumberOfArea(_commonData._areaMode, _commonData._selectArea, ConstantManager.CallControls.NoCallControl);
                    // ExclusionControl #259,#1382,#1926----s
                    List<ImageAreaInfoData> list = new List<ImageAreaInfoData>();
                    // 64 entries are copied, so _areaInfo must hold at least 64 items.
                    for (int i = 0; i < 64; i++)
                    {
                        ImageAreaInfoData imageAreaInfoData = new ImageAreaInfoData();
                        imageAreaInfoData.width = _commonData._areaInfo[i].width;
                        imageAreaInfoData.height = _commonData._areaInfo[i].height;
                        imageAreaInfoData.locationX = _commonData._areaInfo[i].locationX;
                        imageAreaInfoData.locationY = _commonData._areaInfo[i].locationY;
                        imageAreaInfoData.equipmentID = _commonData._areaInfo[i].imageInfo.equipmentID;
                        imageAreaInfoData.cameraID = _commonData._areaInfo[i].imageInfo.cameraID;
                        imageAreaInfoData.getTarget = _commonData._areaInfo[i].imageInfo.getTarget;
                        imageAreaInfoData.type = _commonData._areaInfo[i].imageInfo.type;
                        imageAreaInfoData.alarmMessage = _commonData._areaInfo[i].imageInfo.additionImageInfo.alarmMessage;
                        list.Add(imageAreaInfoData);
                    }
                    AsmMutex.WaitMutex(AsmMutex.MutexMessage);
                    try
                    {
                        SvImageInfoNtyData svImageInfoNtyData = new SvImageInfoNtyData();
                        svImageInfoNtyData.areaMode = (int)_commonData._areaMode;
                        svImageInfoNtyData.selectArea = _commonData._selectArea;
                        svImageInfoNtyData.area = list;
                        // Stop-all comes before the new layout, both sent while the message mutex
                        // is held.
                        LiveIP_Assist?.WcfCtl?.StopAllAreaNty(SvStopAllAreaNtyData.StopAreaType.StopAllArea);   // #33218
                        LiveIP_Assist?.WcfCtl?.ImageInfoNty(svImageInfoNtyData);
                    }
                    finally
                    {
                        AsmMutex.ReleaseMutex(AsmMutex.MutexMessage);
                    }
                    // ExclusionControl #259,#1382,#1926----e
                    _owner.displayControl.imageArea_AreaClick();
                }
                // JudgmentFlag is cleared after the layout change.
                _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = false;

                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    _owner.Cursor = Cursors.Wait;
                }));

                //Erase and init Timeline data
                _owner.commonControl.SetDisplaySdPlayMode(SdSearchStatus.Recording);

                // PlayState is set to PlayDone whatever it was before, including live view.
                _commonData.PlayState = PlayStateType.PlayDone;

                // LastVideo carries no argument.
                LiveIP_Assist?.WcfCtl?.HddCommandNty(SvHddCommandNtyData.CommandType.LastVideo, IntPtr.Zero);

                // Area images are turned on after the latest-video command.
                LiveIP_Assist?.WcfCtl?.AreaImageNty(true);

                // An external instruction logs under the external key; a click logs under the
                // latest-image key, with the CU suffix when cu is true.
                if (exFlg)
                {
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_EXTERNAL_COMMAND_PLAYLAST", true, true, true, _commonData, true);
                }
                else
                {
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_SIMPLE-PLAY_CLICK_LATEST_IMAGE" + (cu ? "__FOR_CU__" : ""), true, true, true, _commonData);
                }

                //#21785
                //すべてのカメラの時間を最新時刻に修正する
                _owner.displayControl.StartTimeLineDataGetThread(_owner.TimeLine.DisplayDate.AddDays(-1), _owner.TimeLine.DisplayDate.AddDays(1 + 1).AddSeconds(-1),
                    _owner.TimeLine.DisplayStartDateTime, _owner.TimeLine.DisplayEndDateTime);

                // This is set after the timeline refresh has been started for the range from the
                // day before DisplayDate to the last second of the day after it (DisplayDate + 2
                // days − 1 s).
                _commonData._forceSyncMove = true;  // #41407
            }
            catch
            {
                throw;
            }
            finally
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        _owner.Cursor = Cursors.Arrow;
                    }
                    catch (Exception exception)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                    }
                }));

                // ptrial2 #44343 ----s
                _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                // ptrial2 #44343 ----e

                _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = true;
                // The caller's exclusion is released in the finally block, so it is released even
                // on failure.
                LiveIP_Assist?.WcfCtl?.EndExclusionCtlNty(callControl);
            }
        }

        /// <summary>
        /// 「テキスト入力」ボタン押下時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void picInputText_MouseClick(object sender, RoutedEventArgs e)
        {
            Action inputText = () =>
            {
                // Text entry applies only to playback; in live view the queued action does
                // nothing.
                if (_commonData.PlayState != PlayStateType.LiveMonitor)
                {
                    APLog.Print("MainForm", APLog.LogLevel.Trace, "picInputText_MouseClick()");

                    // The owner panel is disabled before the request. It is enabled again only in
                    // ReturnInputTextData, when the reply arrives.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            //confirmation blocking control confirmation
                            //take care right away and process to block control
                            _owner.IsEnabled = false;
                        }
                        catch (Exception exception)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                        }
                    }));

                    // The text request is sent with argument 0; the reply comes back through
                    // ReturnInputTextData.
                    LiveIP_Assist?.WcfCtl?.CamTextReq(0);
                }
            };
            LiveIP_Assist?.WcfCtl?.SetAction(inputText);
        }

        /// <summary>
        /// ReturnTextData
        /// </summary>
        /// <param name="res">res</param>
        public void ReturnInputTextData(ClCamTextReqNtyData res)
        {
            // The current camera text is used only when the reply reports success; otherwise the
            // dialog opens empty.
            string cameraText = "";
            if (res.result)
            {
                cameraText = res.cameraText;
            }

            // textRet 0 opens the dialog, 1 shows the recording-stopped message, 2 writes an error
            // log, and any other value does nothing.
            switch (res.textRet)
            {
                case 0://図形入力ダイアログ表示

                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            //dispaly dialog
                            TextWindow textDlg = new TextWindow(true);
                            // The dialog is kept topmost and centred on the screen, and its text
                            // box is filled before it is shown.
                            textDlg.Topmost = true;
                            textDlg.TextBox.Text = cameraText;
                            textDlg.WindowStartupLocation = WindowStartupLocation.CenterScreen;

                            // ShowDialog returns a nullable bool; only an explicit true counts as
                            // OK, so closing the dialog any other way sends nothing.
                            bool result = textDlg.ShowDialog() == true;
                            if (result)
                            {
                                // The edited text is sent and the operation is logged only after
                                // OK.
                                LiveIP_Assist?.WcfCtl?.CamTextNty(textDlg.TextBox.Text);
                                CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_TEXT", true, true, false, _commonData);
                            }
                        }
                        catch (Exception exception)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                        }
                    }));
                    break;
                case 1://録画停止中でテキスト入力できません。
                    // This box is shown on the thread that delivered the reply, with
                    // DefaultDesktopOnly, not through the Dispatcher.
                    MessageBox.Show(MainAPResource.MF_MSG_HDDTEXT_STOP, Properties.MainAPResource.MF_MSG_HDDTEXT_STOP_TITLE, MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK, MessageBoxOptions.DefaultDesktopOnly);
                    break;
                case 2:
                    // Errors other than the recording-stopped case are only logged.
                    APLog.Print("ERROR", APLog.LogLevel.Trace, "CamTextReq()で他のエラー");
                    break;
            }

            // 确保文本输出终止时下一個处理
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // The panel is re-enabled for every textRet value, including ones with no case
                // above.
                try
                {
                    _owner.IsEnabled = true;
                }
                catch (Exception exception)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                }
            }));
        }

        /// <summary>
        /// 「アラーム発報」ボタン押下時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void picManualAlarm_MouseClick(object sender, RoutedEventArgs e)
        {
            // Manual alarm is sent inline, not through SetAction, and has no play-state check.
            APLog.Print("MainForm", APLog.LogLevel.Trace, "picManualAlarm_MouseClick()");
            //システム制御
            try
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    _owner.Cursor = Cursors.Wait;
                }));
                // The reset is sent with the page-exit-except-recording type and 0.
                LiveIP_Assist?.WcfCtl?.ResetSelNty(SvResetSelNtyData.ResetType.PageExitExceptRec, 0);
                // Logged with false as the fourth argument.
                CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_MANUAL_ALARM", true, true, false, _commonData);
            }
            catch
            {
                throw;
            }
            finally
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        _owner.Cursor = Cursors.Arrow;
                    }
                    catch (Exception exception)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                    }
                }));
            }
        }

        /// <summary>
        /// すべてのIP映像種類みてPCモードであるかどうかを判断する
        /// </summary>
        /// <returns>判断結果：true PCモード、false PCモード以外</returns>
        public bool JudgeAllLiveIPPCMORMode()
        {
            // Unlike the other calls here, the request below uses LiveIP_Assist.WcfCtl without ?.,
            // so it needs Init to have set a non-null assistant; the caller waits for the bool
            // reply.
            APLog.Print("MainForm", APLog.LogLevel.Trace, "JudgeAllLiveIPPCMORMode()");
            // Each reply, true or false, is stored in the shared data and returned.
            bool pcMorModeFlg = LiveIP_Assist.WcfCtl.JudgePcMorModeReq();
            _commonData._judgePcMorMode = pcMorModeFlg;
            return _commonData._judgePcMorMode;
        }

        /// <summary>
        /// The box offers OK and Cancel, but the result is discarded; callers return after it
        /// closes, whichever button was pressed.
        /// </summary>
        public void PCMORErrorMassageDisplay()
        {
            APLog.Print("MainForm", APLog.LogLevel.Trace, "PCMORErrorMassageDisplay()");
            MessageBox.Show(
                Properties.MainAPResource.COM_MSG_ERROR_PC_MOR_PLAYBACK_CONTROL,
                Properties.MainAPResource.MF_MSG_PC_MOR_PLAYBACK_CONTROL_ERROR_TITLE,
                MessageBoxButton.OKCancel,
                MessageBoxImage.Warning,
                MessageBoxResult.OK,
                MessageBoxOptions.None);
        }

        /// <summary>
        /// Writes an info log entry only; the callers pass null for both parameters.
        /// </summary>
        private void JumpForPOS(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            APLog.Print("MainForm", APLog.LogLevel.Info, "JumpForPOS()");
        }

        /// <summary>
        /// Writes an info log entry only; picReverseJump calls it with nulls after every jump.
        /// </summary>
        private void ReverseJumpForPOS(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            APLog.Print("MainForm", APLog.LogLevel.Info, "ReverseJumpForPOS()");
        }
        #endregion

        #region Event
        // ptrial2 #44343 ----s
        /// <summary>
        /// pic search reverse skip mouse click
        /// HD逆スキップ
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void picHdReverseSkip_MouseClick(object sender, RoutedEventArgs e)
        {
            // The WcfCtl reference is captured when the button is clicked. SetAction is called on
            // it without a null check, so an assistant must be set.
            ClientWcfCtrl wk = LiveIP_Assist?.WcfCtl;
            Action reverseSkip = () =>
            {
                // Exceptions rethrown by the command method are logged here and go no further.
                try
                {
                    picReverseSkip(sender, e);
                }
                catch (Exception ex)
                {
                    APLog.Print("ERROR", APLog.LogLevel.Trace, "WCFサービスでエラー発生。" + ex);
                }
            };
            wk.SetAction(reverseSkip);
        }

        /// <summary>
        /// HD逆10Sボタン押下時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        public void picHdReverseJump_MouseClick(object sender, RoutedEventArgs e)
        {
            // Clicks pass cu as false, so the plain log key is used.
            picHdReverseJump_MouseClick_Sub(sender, e);
        }

        /// <summary>
        /// pic search jump mouse click
        /// HD逆10Sボタン押下時 CU
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        /// <param name="cu">bool</param>
        public void picHdReverseJump_MouseClick_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            // WcfCtl is captured now, and SetAction is called on it without a null check.
            ClientWcfCtrl wk = LiveIP_Assist?.WcfCtl;
            // The cu flag goes into the shared _cu field, which the action reads when it runs.
            _cu = cu;
            int index = 0;
            // The system setting is read on every click, so a change to the timeline panel setting
            // takes effect on the next jump.
            SystemSettingModel setting = new SystemSettingModel();
            ASDBRemoteObjectWrapper.GetSystemSetting(ref setting);
            if (!setting.TimelinePannelDisp)
            {
                // With the timeline panel hidden, the interval comes from the panel's
                // jump-interval selector.
                index = _owner.HdJumpIntervalButton.SelectedIndex;
            }
            else
            {
                // With the timeline panel shown, the timeline's own interval index is used
                // instead.
                index = _owner.TimeLine.JumpIntervalIndex;
            }
            // index is a local variable captured by the lambda, so the action uses the value read
            // at click time.
            Action reverseJump = () =>
            {
                try
                {
                    // picReverseJump sends the index as the command argument and then calls
                    // ReverseJumpForPOS.
                    picReverseJump(sender, e, index, _cu);
                }
                catch (Exception ex)
                {
                    APLog.Print("ERROR", APLog.LogLevel.Trace, "WCFサービスでエラー発生。" + ex);
                }
            };
            // The reverse jump runs when SetAction executes the action.
            wk.SetAction(reverseJump);
        }

        /// <summary>
        /// HD逆早送リボタン押下時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        public void picHdReverseHighSpeedPlay_MouseClick(object sender, RoutedEventArgs e)
        {
            // Reverse fast play has no exclusion gate; the action only needs a non-null WcfCtl.
            ClientWcfCtrl wk = LiveIP_Assist?.WcfCtl;
            Action highSpeedPlay = () =>
            {
                try
                {
                    // The PCMOR and EDGE checks run inside picReverseHighSpeedPlay when the action
                    // executes.
                    picReverseHighSpeedPlay(sender, e);
                }
                catch (Exception ex)
                {
                    APLog.Print("ERROR", APLog.LogLevel.Trace, "WCFサービスでエラー発生。" + ex);
                }
            };
            wk.SetAction(highSpeedPlay);
        }

        /// <summary>
        /// pic search reverse play mouse click
        /// HD逆再生ボタン押下時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void picHdReversePlay_MouseClick(object sender, RoutedEventArgs e)
        {
            // Reverse play is queued without an exclusion gate.
            ClientWcfCtrl wk = LiveIP_Assist?.WcfCtl;
            Action reversePlay = () =>
            {
                try
                {
                    // Errors from reverse play are logged in the catch below and not passed up.
                    picReversePlay(sender, e);
                }
                catch (Exception ex)
                {
                    APLog.Print("ERROR", APLog.LogLevel.Trace, "WCFサービスでエラー発生。" + ex);
                }
            };
            wk.SetAction(reversePlay);
        }

        /// <summary>
        /// HD一時停止ボタン押下時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void picHdTemporaryStop_MouseClick(object sender, RoutedEventArgs e)
        {
            //ExclusionControl #1020 ----s
            ClientWcfCtrl wk = LiveIP_Assist?.WcfCtl;
            // The pause exclusion is taken before anything is queued. If it cannot be taken, the
            // click is dropped.
            if (!ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.HddPlypause, _owner))
            {
                return;
            }
            //ExclusionControl #1020 ----e
            APLog.RnoteOverUSER("一時停止");

            // This outer action calls the pause overload, which hands its own work to SetAction
            // again and releases the exclusion there.
            Action temporaryStop = () =>
            {
                try
                {
                    // exFlg and cu are both false for a panel or timeline click.
                    picTemporaryStop(sender, e, ConstantManager.CallControls.HddPlypause, false, false);
                }
                catch (Exception ex)
                {
                    APLog.Print("ERROR", APLog.LogLevel.Trace, "WCFサービスでエラー発生。" + ex);
                }
            };
            // SetAction is called on the reference captured before the exclusion check.
            wk.SetAction(temporaryStop);
        }

        /// <summary>
        /// pic search play mouse click
        /// HD再生ボタン押下時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        public void picHdPlay_MouseClick(object sender, RoutedEventArgs e)
        {
            // Clicks pass cu as false.
            picHdPlay_MouseClick_Sub(sender, e);
        }

        /// <summary>
        /// pic hd play mouse click
        /// HD再生ボタン押下時 CU.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        /// <param name="cu">bool</param>
        public void picHdPlay_MouseClick_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            try
            {
                //ExclusionControl #1020----S
                if (!ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.HddPlypause, _owner))
                {
                    // Returning here still runs the finally block, which restores the cursor and
                    // sets JudgmentFlag back to true.
                    return;
                }
                // Writes a user-operation note for the play request after the exclusion is held.
                APLog.RnoteOverUSER("再生");
                //ExclusionControl #1020----E

                _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = false;
                // The wait cursor and the cleared JudgmentFlag cover only the queuing step;
                // picPlay sets and restores its own.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    _owner.Cursor = Cursors.Wait;
                }));
                ClientWcfCtrl wk = LiveIP_Assist?.WcfCtl;
                // cu goes into the shared _cu field, which the queued action reads when it runs.
                _cu = cu;
                Action play = () =>
                {
                    try
                    {
                        // picPlay releases the HddPlypause exclusion in its finally block.
                        picPlay(sender, e, _cu);
                    }
                    catch (Exception ex)
                    {
                        APLog.Print("ERROR", APLog.LogLevel.Trace, "WCFサービスでエラー発生。" + ex);
                    }
                };
                // The play action is queued, and control comes back here before playback starts.
                wk.SetAction(play);
            }
            catch
            {
                throw;
            }
            finally
            {

                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        _owner.Cursor = Cursors.Arrow;
                    }
                    catch (Exception exception)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + exception.ToString());
                    }
                }));
                // JudgmentFlag is restored as soon as queuing finishes, not when play completes.
                _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = true;
            }
        }
        // ptrial2 #44343 ----e

        /// <summary>
        /// pic piv stop mouse click
        /// HD停止ボタン押下時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        public void picHdStop_MouseClick(object sender, RoutedEventArgs e)
        {
            // Clicks pass cu as false.
            picHdStop_MouseClick_Sub(sender, e);
        }

        /// <summary>
        /// pic piv stop mouse click
        /// HD停止ボタン押下時 CU.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        /// <param name="cu">bool</param>
        public void picHdStop_MouseClick_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            // The stop exclusion is taken before queuing. If it cannot be taken, the click is
            // dropped.
            if (!ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.HddPlypause, _owner))
            {
                return;
            }
            // The held HddPlypause control is passed on so that picStop can release it.
            picHdStop_MouseClick(sender, e, ConstantManager.CallControls.HddPlypause, cu);

        }
        /// <summary>
        /// This overload takes no exclusion itself. picStop releases callControl when it finishes,
        /// so callers acquire it first, as picHdStop_MouseClick_Sub does.
        /// </summary>
        public void picHdStop_MouseClick(object sender, RoutedEventArgs e, ConstantManager.CallControls callControl, bool cu = false)
        {
            //ExclusionControl #1020 ----s
            APLog.RnoteOverUSER("停止");
            // WcfCtl is captured at call time, and SetAction is called on it without a null check.
            ClientWcfCtrl wk = LiveIP_Assist?.WcfCtl;
            // cu goes into the shared _cu field for the queued action.
            _cu = cu;
            Action hdStop = () =>
            {
                try
                {
                    // exFlg is false, so picStop logs under the click key.
                    picStop(sender, e, callControl, false, _cu);
                }
                catch (Exception ex)
                {
                    APLog.Print("ERROR", APLog.LogLevel.Trace, "WCFサービスでエラー発生。" + ex);
                }
            };
            // The stop action is queued, and picStop releases the exclusion when it runs.
            wk.SetAction(hdStop);
        }

        /// <summary>
        /// HD早送りボタン押下時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        public void picHdHighSpeedPlay_MouseClick(object sender, RoutedEventArgs e)
        {
            // Forward fast play is queued without an exclusion gate.
            ClientWcfCtrl wk = LiveIP_Assist?.WcfCtl;
            Action highSpeedPlay = () =>
            {
                try
                {
                    // The PCMOR check and the EDGE skip run inside picHighSpeedPlay when the
                    // action executes.
                    picHighSpeedPlay(sender, e);
                }
                catch (Exception ex)
                {
                    APLog.Print("ERROR", APLog.LogLevel.Trace, "WCFサービスでエラー発生。" + ex);
                }
            };
            wk.SetAction(highSpeedPlay);
        }

        /// <summary>
        /// HDシーン送りボタン押下時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        public void picHdSceneSending_MouseClick(object sender, RoutedEventArgs e)
        {
            // Clicks pass cu as false.
            picHdSceneSending_MouseClick_Sub(sender, e);
        }

        /// <summary>
        /// pic next frame mouse click
        /// HD大幅シーン送りボタン押下時 CU
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        /// <param name="cu">bool</param>
        public void picHdSceneSending_MouseClick_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            // WcfCtl is captured now; SetAction below needs it to be non-null.
            ClientWcfCtrl wk = LiveIP_Assist?.WcfCtl;
            // cu is stored for the action, which reads _cu when it runs.
            _cu = cu;
            Action nextFrame = () =>
            {
                try
                {
                    // The EDGE preview check in picSceneSending runs when the action executes.
                    picSceneSending(sender, e, _cu);
                }
                catch (Exception ex)
                {
                    APLog.Print("ERROR", APLog.LogLevel.Trace, "WCFサービスでエラー発生。" + ex);
                }
            };
            wk.SetAction(nextFrame);
        }

        /// <summary>
        /// pic prev frame mouse click
        /// HD大幅シーン送り（逆方向）ボタン押下時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        public void picHdReverseSceneSending_MouseClick(object sender, RoutedEventArgs e)
        {
            // Clicks pass cu as false.
            picHdReverseSceneSending_MouseClick_Sub(sender, e);
        }

        /// <summary>
        /// pic prev frame mouse click
        /// HD大幅シーン送り（逆方向）ボタン押下時 CU.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        /// <param name="cu">bool</param>
        public void picHdReverseSceneSending_MouseClick_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            // WcfCtl is captured now; SetAction below needs it to be non-null.
            ClientWcfCtrl wk = LiveIP_Assist?.WcfCtl;
            // cu is stored in _cu for the queued action.
            _cu = cu;
            Action prevFrame = () =>
            {
                try
                {
                    // The PCMOR and EDGE checks run inside picReverseSceneSending when the action
                    // executes.
                    picReverseSceneSending(sender, e, _cu);
                }
                catch (Exception ex)
                {
                    APLog.Print("ERROR", APLog.LogLevel.Trace, "WCFサービスでエラー発生。" + ex);
                }
            };
            wk.SetAction(prevFrame);
        }

        /// <summary>
        /// HD 1秒送りボタン押下時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void picHdSkip_MouseClick(object sender, RoutedEventArgs e)
        {
            // Forward skip is queued without an exclusion gate.
            ClientWcfCtrl wk = LiveIP_Assist?.WcfCtl;
            Action skip = () =>
            {
                try
                {
                    // picSkip always passes cu as false, so the plain log key is used.
                    picSkip(sender, e);
                }
                catch (Exception ex)
                {
                    APLog.Print("ERROR", APLog.LogLevel.Trace, "WCFサービスでエラー発生。" + ex);
                }
            };
            wk.SetAction(skip);
        }

        /// <summary>
        /// HD 10Sボタン押下時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        public void picHdJump_MouseClick(object sender, RoutedEventArgs e)
        {
            // Clicks pass cu as false.
            picHdJump_MouseClick_Sub(sender, e);
        }

        /// <summary>
        /// HD 10Sボタン押下時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        /// <param name="cu">bool</param>
        public void picHdJump_MouseClick_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            // WcfCtl is captured now; SetAction below needs it to be non-null.
            ClientWcfCtrl wk = LiveIP_Assist?.WcfCtl;
            _cu = cu;
            int index = 0;
            SystemSettingModel setting = new SystemSettingModel();
            ASDBRemoteObjectWrapper.GetSystemSetting(ref setting);
            // Hidden timeline panel: the interval comes from the panel selector; shown panel: it
            // comes from the timeline's index. It is read on every click.
            if (!setting.TimelinePannelDisp)
            {
                index = _owner.HdJumpIntervalButton.SelectedIndex;
            }
            else
            {
                index = _owner.TimeLine.JumpIntervalIndex;
            }
            Action jump = () =>
            {
                try
                {
                    // The index captured at click time is passed on. picJump calls JumpForPOS
                    // afterwards when POS search display is on.
                    picJump(sender, e, index, _cu);
                }
                catch (Exception ex)
                {
                    APLog.Print("ERROR", APLog.LogLevel.Trace, "WCFサービスでエラー発生。" + ex);
                }
            };
            // The forward jump runs when SetAction executes the action.
            wk.SetAction(jump);
        }
        #endregion

        //P15
        #region DelegateSetTimeLineData
        public delegate void DelegateSetTimeLineData(Collection<TimeLineDataModel> tlDataList);
        #endregion
    }
}
