/*
 * Watches the external live-view processes of one operation tab on a repeating dispatcher timer.
 * When they stop answering, it restarts them, or closes the main window (logged as PCReboot). Each
 * tick takes a shared mutex and stops the timer. On a worker thread it then asks the WCF channel
 * for a life check and polls every process in LiveIPAssist.LiveIP for responsiveness. Results go
 * into the per-slot arrays of OperationContentData, whose send-timeout flags this class only reads
 * and clears; any failed slot leads to Reboot, which tears the processes down and recreates them.
 * Otherwise the tick restarts the timer unless _procEnding is set, and Terminate does the teardown
 * without recreation.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.SystemManagementLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Timer
{
    /// <summary>
    /// LiveIP生存確認タイマーのコントロールクラス
    /// </summary>
    public class LiveIpLifeCheckTimer : DispatcherTimer
    {
        /// <summary>
        /// Counts IP restarts since firstRestartTime; the tick compares it with PCRebootCount - 1
        /// and resets it to 0 when the PCRebootTime window has expired.
        /// </summary>
        private int ipRestartCount;
        /// <summary>
        /// Time of the failure that moved ipRestartCount away from 0, i.e. the start of the
        /// PCRebootTime window.
        /// </summary>
        private DateTime firstRestartTime;
        private OperationContent _operationContent = null;
        private OperationContentData _operationContentData = null;
        /// <summary>
        /// Serializes Reboot, which runs on the tick's worker thread and can also be called by
        /// other callers of this public method.
        /// </summary>
        private object _lockObject = new();
        /// <summary>
        /// Set by Reboot; once true, a tick that decides to restart neither calls Reboot nor starts
        /// the timer again.
        /// </summary>
        private bool _isRebootFunc = false;

        #region コンストラクタ

        private LiveIpLifeCheckTimer()
        {
            //インスタンス生成不可
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="seconds">起動間隔（秒単位）</param>
        /// <param name="operationContent">参照用オペレーションコンテンツクラス</param>
        public LiveIpLifeCheckTimer(int seconds, OperationContent operationContent, OperationContentData operationContentData)
        {
            // The timer is not started here; the caller must call Start, and the first check runs
            // one Interval later.
            _operationContent = operationContent;
            _operationContentData = operationContentData;
            // InvervalとTickイベントプロパティの設定
            this.Interval = new TimeSpan(0, 0, seconds);
            // タイマー表示更新
            Tick += liveIpLifeCheckTimer_Tick;
        }

        #endregion

        /// <summary>
        /// タイムスタンプ更新用タイマー イベント
        /// LiveIPの生存確認を取る
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void liveIpLifeCheckTimer_Tick(object sender, EventArgs e)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "Start");
            // The shared mutex serializes this check with other holders of IpRebootEventMutex; it
            // is released in the finally block, also after an early return from the worker lambda.
            if (AsmMutex.IpRebootEventMutex.WaitOne() == false)
            {
                return;
            }
            // Stopping before the long check keeps the timer from firing again while processes are
            // polled, which can take about 85 seconds per unresponsive process; each path below
            // then restarts the timer, reboots, or leaves it stopped.
            this.Stop();
            bool restart = false;
            bool LifeCheckEnable = true;
            try
            {
                // Life checking is on only when the IPLifeCheck setting exists and equals 1; a
                // missing key or any other value, e.g. 0 or 2, turns it off.
                if (XmlAssistant.CheckXMLIntDataExist("IPLifeCheck"))
                {
                    LifeCheckEnable = ConstantManager.Instance.GetAsInt("IPLifeCheck") == 1 ? true : false;
                }
                else
                {
                    LifeCheckEnable = false;
                }

                // The polling sleeps, so it runs off the UI thread; awaiting it means the mutex is
                // released only after the check and any Reboot call have finished.
                await Task.Run(() =>
                {
                    // When checking is off, no slot is marked and restart stays false, so the
                    // timer is simply started again below.
                    if (LifeCheckEnable == true)
                    {
                        // res starts true, so an empty LiveIP list counts as all processes
                        // responding and marks every slot 1.
                        bool res = true;
                        // A -1 reply, or a missing assistant or WCF control, marks every slot -1;
                        // only a non -1 result leads to polling the processes.
                        if (_operationContent.LiveIPAssist?.WcfCtl?.LifeCheckReq() is int lifeCheck && lifeCheck != -1)
                        {
                            foreach (Process proc in _operationContent.LiveIPAssist.LiveIP)
                            {
                                // Each process gets up to 85 polls one second apart; Refresh
                                // discards cached process data so Responding reflects the current
                                // state.
                                for (int i = 0; i < 85; i++)
                                {
                                    proc.Refresh();
                                    if (proc.Responding)
                                    {
                                        res = true;
                                        break;
                                    }
                                    else
                                    {
                                        res = false;
                                        Thread.Sleep(1000);
                                    }
                                }
                                // One process that never responded in 85 polls marks every slot
                                // -1, not only its own, and the remaining processes are not
                                // polled.
                                if (res == false)
                                {
                                    for (int tempIndex = 0; tempIndex < _operationContentData.m_IP; tempIndex++)
                                    {
                                        _operationContentData._IPLifeCheck[tempIndex] = -1;
                                    }

                                    break;
                                }
                            }
                            if (res == true)
                            {
                                for (int tempIndex = 0; tempIndex < _operationContentData.m_IP; tempIndex++)
                                {
                                    _operationContentData._IPLifeCheck[tempIndex] = 1;
                                }
                            }
                        }
                        else
                        {
                            for (int tempIndex = 0; tempIndex < _operationContentData.m_IP; tempIndex++)
                            {
                                _operationContentData._IPLifeCheck[tempIndex] = -1;
                            }
                        }

                        // Every slot is evaluated; a slot fails when the life check marked it -1
                        // or its send-timeout flag is set.
                        for (int ipIndex = 0; ipIndex < _operationContentData.m_IP; ipIndex++)
                        {
                            if ((_operationContentData._IPLifeCheck[ipIndex] == -1) || (_operationContentData._SendMsgTimeout[ipIndex] == true))
                            {
                                APLog.Print(nameof(LiveIpLifeCheckTimer), APLog.LogLevel.ERROR, "LiveMainForm.ipLifeCheckTimer_Elapsed() ipRestart MonitorIdx=" + _operationContent.TabId + " ipIdx=" + ipIndex);
                                // PC reboot counting runs at most once per tick, for the first
                                // failed slot, because restart is true afterwards; it is skipped
                                // unless PCReboot is 1.
                                if (!restart && ConstantManager.Instance.GetAsInt("PCReboot") == 1)
                                {
                                    TimeSpan PCrestartTime = new(0, ConstantManager.Instance.GetAsInt("PCRebootTime"), 0);

                                    // 計算した時間が経過していなかったら、ログの再起動
                                    if (ipRestartCount == 0)
                                    {
                                        // 初めてログ再起動した時間を保存
                                        firstRestartTime = DateTime.Now;
                                    }
                                    // Example with PCRebootCount 3 and PCRebootTime 10: failures
                                    // at 0, 2 and 5 minutes take the count from 0 to 1 to 2. The
                                    // third failure sees 2 == 3 - 1 with 5 minutes elapsed, so the
                                    // main window is closed. Had the third failure come at 12
                                    // minutes, the count would reset to 0 and an ordinary restart
                                    // would follow. With PCRebootCount 1 the first failure already
                                    // qualifies whenever PCRebootTime is above 0.
                                    if (ipRestartCount == (ConstantManager.Instance.GetAsInt("PCRebootCount") - 1))
                                    {
                                        // ロゴ再起動回数を規定値まで超えた時、指定時間内だったらパソコン再起動
                                        if ((DateTime.Now - firstRestartTime) < PCrestartTime)
                                        {
                                            APLog.Print(nameof(LiveIpLifeCheckTimer), APLog.LogLevel.ERROR, "FullScreenForm.ipLifeCheckTimer_Elapsed() PCReboot");
                                            // The close type is set before the window closes; the
                                            // close is posted to the UI dispatcher because this
                                            // code runs on a worker thread.
                                            ShutdownManagement.Instance.ClosedOperation = ClosedOperationType.ClosedException;


                                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                            {
                                                if (Application.Current.MainWindow is MasterWindow mainWin)
                                                {
                                                    mainWin.FrmClosingFlg = true;
                                                    mainWin.Close();
                                                }
                                            }));
                                            // Leaves only the worker lambda, so neither Reboot nor
                                            // Start runs and this timer stays stopped while the
                                            // window closes.
                                            return;
                                        }
                                        else
                                        {
                                            ipRestartCount = 0;
                                        }
                                    }
                                    else
                                    {
                                        ipRestartCount++;
                                    }
                                }

                                restart = true;
                            }

                            // Every slot is reset to 0 and its timeout flag cleared after
                            // evaluation, so the next tick judges only fresh results.
                            _operationContentData._IPLifeCheck[ipIndex] = 0;
                            _operationContentData._SendMsgTimeout[ipIndex] = false;
                        }
                    }
                    if (restart == true)
                    {
                        if (!_isRebootFunc)
                        {
                            Reboot();
                        }
                    }
                    else
                    {
                        // While _procEnding is set the timer is left stopped.
                        if (!_operationContentData._procEnding)
                        {
                            // 次のタイマーを開始する
                            Start();
                        }
                    }
                });

            }
            catch (Exception ex)
            {
                // Exceptions are only logged; since the timer was stopped above and Start was not
                // reached, an exception leaves the life check stopped.
                APLog.Print("TRACE", APLog.LogLevel.DEBUG, "LiveMainForm.ipLifeCheckTimer_Elapsed() Exception ex=" + ex.ToString());
            }
            finally
            {
                AsmMutex.IpRebootEventMutex.ReleaseMutex();
            }
            APLog.Print("TRACE", APLog.LogLevel.DEBUG, "LiveMainForm.IPLifeCheckTimer() end");
        }


        /// <summary>
        /// Win32 declarations for window lookup, window text reading and process termination
        /// through user32 and kernel32.
        /// </summary>
        internal static class NativeMethods
        {
            [DllImport("user32.dll", EntryPoint = "FindWindowEx", CharSet = CharSet.Unicode)]
            internal static extern IntPtr FindWindowEx(IntPtr hWnd1, IntPtr hWnd2, string lpClassName, string lpWindowName);

            [DllImport("user32", EntryPoint = "GetWindowText", CharSet = CharSet.Unicode)]
            internal static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

            [DllImport("kernel32.dll", EntryPoint = "TerminateProcess", CharSet = CharSet.Unicode)]
            internal static extern bool TerminateProcess(IntPtr hProcess, Int32 uiExitCode);
        }

        /// <summary>
        /// IP再起動を行う
        /// </summary>
        public void Reboot()
        {
            // The lock makes concurrent Reboot calls run one after another; each still performs
            // the full teardown and recreation.
            lock (_lockObject)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "Start");
                // Marks that a reboot has happened and stops this timer; Reboot itself never calls
                // Start on it.
                _isRebootFunc = true;
                this.Stop();
                try
                {
                    ExclusionControlManage.Instance.RemoveExclusionControl(_operationContent.TabId);

                    // The WCF calls use null-conditional access, so a missing assistant or channel
                    // skips them without throwing.
                    _operationContent.LiveIPAssist?.WcfCtl?.ExtractionAudioNty(Logic.WcfLiveIP.Server.Data.SvExtractionAudioNtyData.AudioType.AudioOff, "");
                    _operationContent.StatusTimer.Stop();

                    _operationContent.LiveIPAssist?.WcfCtl?.CloseNty();
                    _operationContent.LiveIPAssist?.WcfCtl?.Close();
                    _operationContent.LiveIPAssist?.StopProcess(false);
                    if (_operationContent.TabName == OperationContent.TabNameType.OPE)
                    {
                        _operationContent.StatusTimer.Stop();
                        _operationContent.LogTimer.Stop();
                    }

                    // Each non-null entry of appProc is killed; a failing Kill, for example on a
                    // process that has already exited, is swallowed so the loop continues.
                    foreach (Process proc in _operationContentData.appProc)
                    {
                        if (proc != null)
                        {
                            //このプロセスを強制的に終了させる
                            try
                            {
                                proc.Kill();
                            }
                            catch { }
                            APLog.Print("TRACE", APLog.LogLevel.DEBUG, "Reboot().TerminateProcess end");
                        }
                    }

                    if (_operationContent.TabName == OperationContent.TabNameType.LIVE)
                    {
                        // TabId is treated as 1-based here: tab 1 clears index 0 of LiveIpIndex.
                        OperationContent.LiveIpIndex.Set(_operationContent.TabId - 1, false);
                    }

                    // Recreation is skipped while _procEnding is set; otherwise the live process
                    // is created, the tree set and the process awaited in that order, all with the
                    // same 0-based index.
                    if (!_operationContentData._procEnding)
                    {
                        _operationContent.CreateLiveIP(_operationContent.TabName, true, _operationContent.TabId - 1, false);
                        _operationContent.SetTree(_operationContent.TabName, true, _operationContent.TabId - 1, false);
                        _operationContent.WaitLiveIP(_operationContent.TabName, true, _operationContent.TabId - 1, false);
                    }
                }
                catch (Exception e)
                {
                    // Any failure is logged and the remaining steps, including recreation, are
                    // skipped.
                    APLog.Print("ERROR", APLog.LogLevel.ERROR, "LiveMainForm.ipLifeCheckTimer_Reboot() Exception ex=" + e.ToString());
                }
            }
        }

        /// <summary>
        /// オペレーションコンテンツ終了
        /// </summary>
        public void Terminate()
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "Start");
            // Same shutdown as Reboot but without the exclusion removal, audio notification,
            // StopProcess call or recreation; it takes no lock and does not stop this timer.
            try
            {
                _operationContent.StatusTimer.Stop();

                _operationContent.LiveIPAssist?.WcfCtl?.CloseNty();
                _operationContent.LiveIPAssist?.WcfCtl?.Close();
                if (_operationContent.TabName == OperationContent.TabNameType.OPE)
                {
                    _operationContent.StatusTimer.Stop();
                    _operationContent.LogTimer.Stop();
                }
                foreach (Process proc in _operationContentData.appProc)
                {
                    if (proc != null)
                    {
                        //このプロセスを強制的に終了させる
                        try
                        {
                            proc.Kill();
                        }
                        catch { }
                        APLog.Print("TRACE", APLog.LogLevel.DEBUG, "Reboot().TerminateProcess end");
                    }
                }
            }
            catch (Exception e)
            {
                APLog.Print("ERROR", APLog.LogLevel.ERROR, "LiveMainForm.ipLifeCheckTimer_Terminate() Exception ex=" + e.ToString());
            }
        }
    }
}
