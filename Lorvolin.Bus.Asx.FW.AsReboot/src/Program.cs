/*
 * Restarts another program once, with only one copy of this restarter running at a time. A named
 * mutex taken without waiting rejects a second copy, which logs, closes the log and exits with
 * code 0. The first argument names the program file and is handed to a RebootApplication. That
 * context owns the message loop until its background thread ends it. A missing argument is logged
 * as an error and Main returns without starting the loop. The mutex is closed in finally.
 */
using System;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;
namespace Lorvolin.Bus.Asx.FW.AsReboot
{
    static class Program
    {
        /// <summary>
        /// Named mutexes are shared across processes, so every copy of this restarter sees the same
        /// one.
        /// </summary>
        private const string APRESTART_MUTEXNAME = "ASM200_RESTART";
        /// <summary>
        /// アプリケーションの主エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            MethodBase m = MethodInfo.GetCurrentMethod();
            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.TRACE, "Start");
            Mutex loginMutex = null;
            try
            {
                // Passing false means creating the mutex never takes or waits for ownership; that
                // happens only in WaitMutex.
                loginMutex = new Mutex(false, APRESTART_MUTEXNAME);
                if (!WaitMutex(loginMutex))
                {
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.TRACE, "再起動アプリ重複起動");
                    APLog.Close();
                    System.Environment.Exit(0);
                }
                // Only args[0] is used. An empty array throws here, and the catch below logs it,
                // so no reboot is attempted.
                if (args.Length == 0) { throw new System.ArgumentException("引数が不正"); }
                RebootApplication reboot = new RebootApplication(args[0]);
                // The reboot thread is started once the message loop runs: an ExitThread called
                // before Application.Run (a name without an extension fails at once) would be lost.
                EventHandler start = null;
                // Idle fires each time the message queue empties, so the handler unsubscribes
                // first; otherwise Start would launch another reboot thread on every idle pass.
                start = delegate { Application.Idle -= start; reboot.Start(); };
                Application.Idle += start;
                Application.Run(reboot);
            }
            catch (System.ArgumentException e)
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.ERROR, e.ToString());

            }
            finally
            {
                if (loginMutex != null)
                {
                    loginMutex.Close();
                }
            }
        }
         /// <summary>多重起動防止Mutex</summary>
        private static bool WaitMutex(Mutex mutex)
        {
            try
            {
                // A timeout of 0 tests the mutex without blocking: true if this process now owns
                // it, false if another running copy holds it.
                return mutex.WaitOne(0, false);
            }
            catch (AbandonedMutexException abdEx)
            {
                APLog.Print("AsReboot", APLog.LogLevel.ERROR, abdEx.ToString());
                //Mutex関連の捨てられたエラーが発生した場合に起こるエラー
            }
            // Reached only after an abandoned mutex; returning false makes Main treat the start as
            // a duplicate and exit.
            return false;
        }
    }
}
