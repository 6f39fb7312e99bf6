/*
 * Starts an executable and reports whether it is still running after a wait, optionally refusing
 * to start a second copy. It also stops every process with a given name, first asking it to close
 * and killing it if it does not. Both methods match processes by name without extension, so
 * tools\viewer.exe in Start and viewer in Stop refer to the same processes.
 */
using System;
using System.Diagnostics;
using System.IO;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// 外部アプリケーションの起動・停止（起動数の制限と、起動・終了の待ち時間付き）
    /// </summary>
    public static class LimitedProcess
    {
        /// <summary>
        /// 起動する
        /// </summary>
        /// <param name="fileName">実行ファイルのパス</param>
        /// <param name="milliseconds">起動（入力待ち）を待つ時間(ms)</param>
        /// <param name="limited">true：同じ名前のプロセスが動いていれば起動しない（1つに制限）</param>
        /// <param name="arguments">引数</param>
        /// <returns>true：起動した（制限で起動しなかった場合も動いているので true）</returns>
        public static bool Start(string fileName, int milliseconds, bool limited, string arguments = null)
        {
            // Any running process with that name counts, whoever started it, and true is returned
            // without starting anything.
            if (limited && Process.GetProcessesByName(Path.GetFileNameWithoutExtension(fileName)).Length > 0)
            {
                APLog.Print("LimitedProcess", APLog.LogLevel.Info, "Start() already running " + fileName);
                return true;
            }

            // Process.Start can return null when no new process is created, and that case is
            // reported as false.
            using (Process process = (arguments == null) ? Process.Start(fileName) : Process.Start(fileName, arguments))
            {
                if (process == null)
                {
                    return false;
                }
                try
                {
                    // WaitForInputIdle throws InvalidOperationException for a process without a
                    // message loop, so such programs skip the wait.
                    process.WaitForInputIdle(milliseconds);
                }
                catch (InvalidOperationException)
                {
                    // 画面を持たないプログラム
                }
                // A program that exits before or during the wait yields false.
                return !process.HasExited;
            }
        }

        /// <summary>
        /// 停止する
        /// </summary>
        /// <param name="processName">プロセス名（拡張子なし）</param>
        /// <param name="milliseconds">終了を待つ時間(ms)</param>
        /// <param name="directlyTerminate">true：待たずに強制終了する</param>
        public static void Stop(string processName, int milliseconds, bool directlyTerminate)
        {
            foreach (Process process in Process.GetProcessesByName(processName))
            {
                using (process)
                {
                    // 画面を閉じて終了を待ち、終わらなければ強制終了
                    if (!directlyTerminate && process.CloseMainWindow() && process.WaitForExit(milliseconds))
                    {
                        continue;
                    }
                    if (!process.HasExited)
                    {
                        process.Kill();
                    }
                }
            }
        }
    }
}
