/*
 * Reports whether any process named by MainConsoleProcessName is running: it counts the array from
 * GetProcessesByName first, then disposes each Process, so the answer does not depend on keeping
 * those handles open.
 */
using System.Diagnostics;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 管理コンソールのアプリケーション共通処理
    /// </summary>
    public static class CmnApp
    {
        /// <summary>管理コンソール本体のプロセス名</summary>
        public const string MainConsoleProcessName = "AdminConsole";

        /// <summary>
        /// 管理コンソール本体が起動中か
        /// </summary>
        public static bool IsAliveMainConsole()
        {
            Process[] processes = Process.GetProcessesByName(MainConsoleProcessName);
            bool alive = 0 < processes.Length;
            foreach (Process p in processes)
            {
                p.Dispose();
            }
            return alive;
        }
    }
}
