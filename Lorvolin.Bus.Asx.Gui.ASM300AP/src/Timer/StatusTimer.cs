/*
 * Periodically asks the live connection for device status and shows the camera time on the
 * operation tab. Start only runs the timer for tab 0. Each tick hands an action to
 * WcfCtl.SetAction; that action builds a status request from the shared OperationContentData, the
 * menu state and registry flags, and sends it. It then forces a garbage collection and logs memory
 * and GDI/USER handle counts. CamDateTimeNty takes a camera time notification and updates the
 * clock text, the AM/PM markers and the timeline seek bar through Dispatcher.BeginInvoke, then
 * calls Start again.
 */
using System;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using System.Diagnostics;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Timer
{
    /// <summary>
    /// As a DispatcherTimer, Tick and the Dispatcher.BeginInvoke calls below run on the dispatcher
    /// of the thread that created the timer.
    /// </summary>
    public class StatusTimer: DispatcherTimer
    {
        internal static class NativeMethods
        {
            /// <summary>
            /// Win32 GetGuiResources: uiFlags 0 counts GDI objects and 1 counts USER objects for
            /// the given process handle.
            /// </summary>
            [DllImport("User32", CharSet = CharSet.Unicode)]
            internal static extern int GetGuiResources(IntPtr hProcess, int uiFlags);
        }

        /// <summary>
        /// Compared with the last two characters of the formatted time in 12-hour notation.
        /// </summary>
        private const string AM = "AM";
        /// <summary>
        /// Latest camera time set by CamDateTimeNty; the status action resets it to null at its
        /// end.
        /// </summary>
        private AsDateTime? _CamDateTime = null;
        private OperationContent? _operationContent;
        /// <summary>
        /// Shared operation data that fills each status request and supplies the play state.
        /// </summary>
        private OperationContentData? _G;
        /// <summary>
        /// Rebuilt on every CamDateTimeNty, so changes to the registry date format or time notation
        /// take effect on the next notification.
        /// </summary>
        private AsDateFormatter _asDateformatter = new AsDateFormatter(RegistryAssistant.Instance.DateFormat, RegistryAssistant.Instance.TimeNotation);

        public StatusTimer()
        {

        }

        static int GetGuiResourcesGDICount()
        {
            return NativeMethods.GetGuiResources(Process.GetCurrentProcess().Handle, 0);
        }

        static int GetGuiResourcesUserCount()
        {
            return NativeMethods.GetGuiResources(Process.GetCurrentProcess().Handle, 1);
        }

        private void getStatusTimer_Tick(object? sender, EventArgs? e)
        {
            APLog.PrintEx("StatusTimer", APLog.LogLevel.Debug, "Start");
            // Without a WCF controller the tick only logs and returns, and no action is queued.
            if (this._operationContent.LiveIPAssist?.WcfCtl == null)
            {
                APLog.PrintEx("StatusTimer", APLog.LogLevel.Error, "_operationContent.LiveIPAssist?.WcfCtl == null");
                return;
            }

            // The work is passed to WcfCtl.SetAction instead of running here; when and where it
            // runs is decided by that controller.
            Action action = () =>
            {
                APLog.Print("StatusTimer", APLog.LogLevel.Debug, "getStatusTimer_Tick() Start");
                // 装置状態通知
                GetStatus();

                APLog.Print("MEMORY", APLog.LogLevel.Debug, "★ReleaseMemory Before= " + GC.GetTotalMemory(false).ToString());
                // A collection is forced on every tick, so the before and after totals show how
                // much memory was reclaimed.
                GC.Collect();
                APLog.Print("MEMORY", APLog.LogLevel.Debug, "☆ReleaseMemory After= " + GC.GetTotalMemory(false).ToString());

                int gdiResourceCount = GetGuiResourcesGDICount();
                int userResourceCount = GetGuiResourcesUserCount();

                APLog.Print("MainForm Resource", APLog.LogLevel.Debug, "■GDI Resource:" + gdiResourceCount + " ■USER Resource:" + userResourceCount);

                _CamDateTime = null;

                APLog.Print("StatusTimer", APLog.LogLevel.Debug, "getStatusTimer_Tick() End");
            };

            _operationContent.LiveIPAssist?.WcfCtl?.SetAction(action);
            APLog.PrintEx("StatusTimer", APLog.LogLevel.Debug, "End");
        }

        /// <summary>
        /// Returns true unconditionally, as does CheckDownloadState.
        /// </summary>
        public bool IsDownloadingFormForPos()
        {
            return true;
        }

        private bool CheckDownloadState()
        {
            return true;
        }

        private void GetStatus()
        {
            if (_operationContent.LiveIPAssist?.WcfCtl == null)
            {
                return;
            }

            SvGetStatusReqData reqData = new SvGetStatusReqData();
            // Enum values are sent as ints in the request.
            reqData.areaMode = (int)this._G._areaMode;
            reqData.selectArea = this._G._selectArea;
            // Both helpers return true, so flgDownloadForm is set true on every request whatever
            // _flgDownloadForm holds.
            if (this._G._flgDownloadForm || this.IsDownloadingFormForPos() || CheckDownloadState())
            {
                reqData.flgDownloadForm = true;
            }
            else
            {
                reqData.flgDownloadForm = false;
            }

            // 制御パネルの表示状態を通知する @20130416
            if (_operationContent.IsMenuOpen)
            {
                reqData.controlPanelChecked = true;
            }
            else
            {
                reqData.controlPanelChecked = false;
            }

            // 音声再生中フラグを参照する @20130416
            if (RegistryAssistant.Instance.AudioLivePlay)
            {
                reqData.livePlay = true;
            }
            else
            {
                reqData.livePlay = false;
            }

            reqData.soundState = (int)this._G._soundState;
            reqData.volume = this._G._volume;
            reqData.volume2317 = this._G._volume2317;

            // Checked again with ?. because this runs later inside the queued action.
            _operationContent.LiveIPAssist?.WcfCtl?.GetStatusReq(reqData);
        }

        /// <summary>
        /// Interval is in whole seconds; seconds = 5 gives a 5-second tick. The handler is attached
        /// only here, so repeated Start calls add no handlers.
        /// </summary>
        public StatusTimer(int seconds, OperationContent operationContent, OperationContentData operationContentData)
        {
            this._operationContent = operationContent;
            this._G = operationContentData;
            Interval = new TimeSpan(0, 0, seconds);
            this.Tick += new EventHandler(getStatusTimer_Tick);
        }
        /// <summary>
        /// Hides DispatcherTimer.Start; a call made through a DispatcherTimer reference runs the
        /// base Start without the tab check.
        /// </summary>
        public void Start()
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Tab : " + _operationContent.TabId);

            // 操作タブのみ動作
            if (_operationContent.TabId == 0)
            {
                base.Start();
            }
        }
        public void CamDateTimeNty(ClCamDateTimeNtyData res)
        {
            try
            {
                ////////////データ取得///////////
                _asDateformatter = new AsDateFormatter(RegistryAssistant.Instance.DateFormat, RegistryAssistant.Instance.TimeNotation);
                // A null notification blanks the clock and both markers, restarts the timer and
                // returns before the timeline update.
                if (res != null)
                {
                    AsDateTime acx10DateTime = new AsDateTime(res.selectAreaTime, res.timeZone, res.summertime);
                    _CamDateTime = acx10DateTime;
                }
                else
                {
                    Dispatcher.BeginInvoke(() =>
                    {
                        _operationContent.DateTimeStatusTextBlock.Text = "";
                        _operationContent.bk_3_date_am.Visibility = System.Windows.Visibility.Hidden;
                        _operationContent.bk_3_date_pm.Visibility = System.Windows.Visibility.Hidden;
                    });
                    Start();
                    return;
                }
                // Copied to a local so the queued UI lambdas keep this value even after the status
                // action clears _CamDateTime.
                AsDateTime? tempSelectAreaTime = _CamDateTime;
                if (tempSelectAreaTime != null)
                {
                    // When TimeNotation is true, the formatted time is shown as is and both
                    // markers are hidden. When it is false, the text is treated as ending in a
                    // two-letter AM/PM suffix that is split off.
                    if (RegistryAssistant.Instance.TimeNotation)
                    {
                        Dispatcher.BeginInvoke(() =>
                        {
                            _operationContent.bk_3_date_am.Visibility = System.Windows.Visibility.Hidden;
                            _operationContent.bk_3_date_pm.Visibility = System.Windows.Visibility.Hidden;
                            _operationContent.DateTimeStatusTextBlock.Text = _asDateformatter.FormatTimeWithoutSecond(tempSelectAreaTime); //時刻表示
                        });
                    }
                    else
                    {
                        Dispatcher.BeginInvoke(() =>
                        {
                            //AMPM表示用
                            string? ampmFlag = _asDateformatter.FormatTimeWithoutSecond(tempSelectAreaTime).Substring(
                                _asDateformatter.FormatTimeWithoutSecond(tempSelectAreaTime).Length - 2, 2);
                            _operationContent.DateTimeStatusTextBlock.Text = _asDateformatter.FormatTimeWithoutSecond(tempSelectAreaTime).Substring(0,
                                _asDateformatter.FormatTimeWithoutSecond(tempSelectAreaTime).Length - 2); //時刻表示
                            // Any suffix other than exactly "AM" shows the PM marker.
                            if (ampmFlag == AM)
                            {
                                _operationContent.bk_3_date_am.Visibility = System.Windows.Visibility.Visible;
                                _operationContent.bk_3_date_pm.Visibility = System.Windows.Visibility.Hidden;
                            }
                            else
                            {
                                _operationContent.bk_3_date_am.Visibility = System.Windows.Visibility.Hidden;
                                _operationContent.bk_3_date_pm.Visibility = System.Windows.Visibility.Visible;
                            }
                        });
                    }
                }
                else
                {
                    Dispatcher.BeginInvoke(() =>
                    {
                        _operationContent.DateTimeStatusTextBlock.Text = ""; //時刻表示
                        _operationContent.bk_3_date_am.Visibility = System.Windows.Visibility.Hidden;
                        _operationContent.bk_3_date_pm.Visibility = System.Windows.Visibility.Hidden;
                    });
                }
                // System settings are read on every notification, so a change to the timeline
                // panel setting applies to the next one.
                SystemSettingModel systemSetting = new SystemSettingModel();
                ASDBRemoteObjectWrapper.GetSystemSetting(ref systemSetting);
                // The seek bar is shown and positioned only when a time is present, the play state
                // is not None, and the timeline panel is enabled. Otherwise it is hidden and reset
                // to the default play date.
                if ((tempSelectAreaTime != null) && (this._G.PlayState != LiveMonitorIP.FromMain.ImageAreaUC.PlayStateType.None) && systemSetting.TimelinePannelDisp)
                {
                    Dispatcher.BeginInvoke(() =>
                    {
                        _operationContent.TimeLine.SetSeekBarVisible(true, false);
                        // A pending go-to-date request forces a sync move when the timeline does
                        // not already display the camera time. The request flag is then cleared.
                        if (this._operationContent._commonData._goToDate)
                        {
                            if (!this._operationContent.TimeLine.CheckDateTimeDisplay(tempSelectAreaTime.Gmt, tempSelectAreaTime.TimeZone, tempSelectAreaTime.Summertime))
                            {
                                this._operationContent._commonData._forceSyncMove = true;
                            }
                            this._operationContent._commonData._goToDate = false;
                        }
                        _operationContent.TimeLine.SetSeekBarPositionFromDateTime(tempSelectAreaTime.Gmt, tempSelectAreaTime.TimeZone, tempSelectAreaTime.Summertime, this._operationContent._commonData._forceSyncMove);
                        // Cleared after each positioning, so a forced move applies once.
                        this._operationContent._commonData._forceSyncMove = false;
                    });
                }
                else
                {
                    Dispatcher.BeginInvoke(() =>
                    {
                        _operationContent.TimeLine.SetSeekBarVisible(false, true);
                        _operationContent.TimeLine.SetPlayDateDefault();
                    });
                }

                // Restarts the timer after each non-null notification; the earlier return handles
                // the null case.
                Start();
                APLog.Print("MainForm", APLog.LogLevel.Debug, "getStatusTimer_Tick() End");
            }
            catch (Exception ex)
            {
                // Logs and rethrows, so the caller receives the exception; UI updates queued
                // before the failure still run.
                APLog.Print("MainForm", APLog.LogLevel.Error, "getStatusTimer_Tick() ex=" + ex.ToString());
                throw;
            }
        }
    }
}
