/*
 * Polls CPU and physical-memory usage on the dispatcher at a configured interval. It shows a
 * notification popup when either stays at or above its threshold for a configured number of
 * consecutive ticks. StartTimer resets both run counters, creates the CPU counter and starts
 * ticking, and StopTimer stops ticking and disposes that counter. Each tick reads the run length
 * and thresholds from ConstantManager, with fallbacks of 3 ticks and 90 percent, and feeds each
 * reading into its run counter. It then asks the main window's AlarmEventControl to show a dialog
 * only when that dialog is not already displayed.
 */
using System;
using System.Diagnostics;
using System.Windows.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Timer
{
    /// <summary>
    /// PCの負荷(CPU使用率・メモリ使用率)の監視タイマー
    /// しきい値を超えた状態が指定回数続くと、負荷の通知ポップアップを出す。
    /// ポップアップを閉じると ClearErrCount で数え直す。
    /// </summary>
    public class PerformanceCheckTimer : DispatcherTimer
    {
        /// <summary>CPU</summary>
        private const int KIND_CPU = 0;
        /// <summary>メモリ</summary>
        private const int KIND_MEMORY = 1;

        /// <summary>
        /// Main window whose AlarmEventControl shows the popups. That control may be null, and the
        /// tick checks for this before each use.
        /// </summary>
        private MasterWindow _master;

        /// <summary>しきい値を超えた回数(種別ごと)</summary>
        private readonly int[] _errCount = new int[2];

        /// <summary>
        /// Created in StartTimer and disposed in StopTimer. It is null when creation failed or the
        /// timer is stopped, and CPU usage then reads as 0.
        /// </summary>
        private PerformanceCounter _cpuCounter;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="master">メインウィンドウ</param>
        public PerformanceCheckTimer(MasterWindow master)
        {
            _master = master;
            // The interval is read once here, with a default of 10 seconds. A later change to the
            // constant has no effect on this timer.
            this.Interval = TimeSpan.FromSeconds(GetConstant("PerformanceCheckInterval", 10));
            Tick += PerformanceCheckTimer_Tick;
        }

        /// <summary>
        /// 監視を開始する
        /// </summary>
        public void StartTimer()
        {
            APLog.Print("PerformanceCheckTimer", APLog.LogLevel.Debug, "StartTimer()");
            // Both run counts start from zero, so a run from before a stop does not carry over.
            ClearErrCount(KIND_CPU);
            ClearErrCount(KIND_MEMORY);
            try
            {
                _cpuCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
                // The first NextValue of a processor-time counter returns 0 because it needs two
                // samples. Taking that first sample here makes the first tick's reading
                // meaningful.
                _cpuCounter.NextValue();
            }
            catch (Exception ex)
            {
                APLog.Print("PerformanceCheckTimer", APLog.LogLevel.Error, "StartTimer() cpu counter: " + ex.Message);
                // A failed counter is left null, so the timer still starts and memory is still
                // watched.
                _cpuCounter = null;
            }
            Start();
        }

        /// <summary>
        /// 監視を止める
        /// </summary>
        public void StopTimer()
        {
            APLog.Print("PerformanceCheckTimer", APLog.LogLevel.Debug, "StopTimer()");
            Stop();
            _cpuCounter?.Dispose();
            _cpuCounter = null;
        }

        /// <summary>
        /// しきい値超過の回数を数え直す
        /// </summary>
        /// <param name="kind">0:CPU 1:メモリ</param>
        public void ClearErrCount(int kind)
        {
            // Kinds outside 0 and 1 are ignored instead of throwing.
            if (kind >= 0 && kind < _errCount.Length)
            {
                _errCount[kind] = 0;
            }
        }

        private void PerformanceCheckTimer_Tick(object sender, EventArgs e)
        {
            // The constants are read on every tick, so edits take effect without restarting the
            // timer.
            int errorCount = GetConstant("PerformanceCheckErrorCount", 3);

            double cpu = GetCpuUsage();
            // With the defaults, readings of 92, 95 and 91 give counts 1, 2 and 3, and the third
            // tick shows the popup. The count keeps rising while usage stays high, so every later
            // tick tries again. The Check call keeps a second dialog from opening.
            if (Count(KIND_CPU, cpu >= GetConstant("PerformanceCheckCpuThreshold", 90)) >= errorCount)
            {
                if (_master.AlarmEventControl != null && !_master.AlarmEventControl.CheckDisplayPerformanceCheckCpuDialog())
                {
                    _master.AlarmEventControl.ShowPerformanceCheckCpuDialog(string.Format("{0} CPU {1:0}%", Resources.NOTIFICATION_WINDOW_PERFORMANCE, cpu));
                }
            }

            double memory = GetMemoryUsage();
            if (Count(KIND_MEMORY, memory >= GetConstant("PerformanceCheckMemoryThreshold", 90)) >= errorCount)
            {
                if (_master.AlarmEventControl != null && !_master.AlarmEventControl.CheckDisplayPerformanceCheckMemDialog())
                {
                    _master.AlarmEventControl.ShowPerformanceCheckMemDialog(string.Format("{0} Memory {1:0}%", Resources.NOTIFICATION_WINDOW_PERFORMANCE, memory));
                }
            }
        }

        /// <summary>
        /// 超過が続く回数を数える（超過しなければ 0 に戻す）
        /// </summary>
        private int Count(int kind, bool over)
        {
            // Any tick below the threshold resets the run, so only consecutive overs count:
            // readings of 95, 80 and 95 give 1, 0 and 1.
            _errCount[kind] = over ? _errCount[kind] + 1 : 0;
            return _errCount[kind];
        }

        private double GetCpuUsage()
        {
            try
            {
                return _cpuCounter == null ? 0 : _cpuCounter.NextValue();
            }
            catch (Exception ex)
            {
                APLog.Print("PerformanceCheckTimer", APLog.LogLevel.Error, "GetCpuUsage() " + ex.Message);
                // A failed read counts as 0 percent, which also resets the CPU run count.
                return 0;
            }
        }

        private static double GetMemoryUsage()
        {
            try
            {
                Microsoft.VisualBasic.Devices.ComputerInfo info = new Microsoft.VisualBasic.Devices.ComputerInfo();
                ulong total = info.TotalPhysicalMemory;
                // Used share of physical memory in percent. For example, 16 GB total with 4 GB
                // available gives (16 - 4) * 100 / 16 = 75. A zero total returns 0 instead of
                // dividing by zero.
                return total == 0 ? 0 : (total - info.AvailablePhysicalMemory) * 100.0 / total;
            }
            catch (Exception ex)
            {
                APLog.Print("PerformanceCheckTimer", APLog.LogLevel.Error, "GetMemoryUsage() " + ex.Message);
                // A failed read counts as 0 percent, which resets the memory run count.
                return 0;
            }
        }

        /// <summary>
        /// Any exception from ConstantManager falls back to defaultValue, so a bad or absent
        /// constant never stops the timer.
        /// </summary>
        private static int GetConstant(string key, int defaultValue)
        {
            try
            {
                return ConstantManager.Instance.GetAsInt(key);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }
    }
}
