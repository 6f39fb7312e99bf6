/*
 * Restarts a program after its earlier instance has gone. Start runs Reboot on a background
 * thread, which strips the extension from the given file name and polls for running processes of
 * that name. It keeps polling, 10 s apart, until none remain or the retries run out. If none
 * remain, it launches the file from this assembly's directory with "/restart"; otherwise it logs a
 * failure. Whatever the outcome, including exceptions, which are logged and not rethrown, Reboot
 * then ends the context and the application. That lets Application.Run in Main return. The process
 * name passed to the constructor is the only state.
 */
using System;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Microsoft.Win32;

namespace Lorvolin.Bus.Asx.FW.AsReboot
{
    public class RebootApplication : ApplicationContext
    {
        /// <summary>
        /// The loop runs i from 0 to RETRY_NUM inclusive, so up to 11 waits of RETRY_WAIT_MS, about
        /// 110 s in all, happen before giving up.
        /// </summary>
        private const int RETRY_NUM = 10;
        private const int RETRY_WAIT_MS = 10000;   // 10sec
        private string _processName;
        //------------------------------------------------------------------
        // Constructor
        //------------------------------------------------------------------
        public RebootApplication(string processName)
        {
            _processName = processName;
        }

        //------------------------------------------------------------------
        // Publicメソッド
        //------------------------------------------------------------------
        public void Start()
        {
            MethodBase m = MethodInfo.GetCurrentMethod();
            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.TRACE, "Start");

            try
            {
                Thread rebootThread = new Thread( new ThreadStart(Reboot));

                // As a background thread it cannot keep the process alive if the message loop ends
                // first.
                rebootThread.IsBackground = true;
                rebootThread.Start();
            }
            catch (Exception e)
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name,
                                 APLog.LogLevel.ERROR, e.ToString());
            }
        }

        //------------------------------------------------------------------
        // Privateメソッド
        //------------------------------------------------------------------
        private void Reboot()
        {
            MethodBase m = MethodInfo.GetCurrentMethod();
            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.TRACE, "Start");

            try
            {
                if (_processName == null)
                {
                    throw new System.ArgumentException("プロセス名がnull");
                }
                APLog.Print(m.ReflectedType.Name + "." + m.Name,
                         APLog.LogLevel.ERROR, _processName + "の再起動処理を開始しました。");

                // GetProcessesByName expects the name without its extension, so the text after the
                // last dot is dropped: "App.exe" gives num 3 and "App", while "a.b.exe" gives
                // "a.b". A name with no dot throws, and the catch below logs it.
                int num = _processName.LastIndexOf('.');
                if (num < 0)
                {
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.ERROR, "throw: プロセス名に拡張子が含まれていない");
                    throw new System.ArgumentException("プロセス名に拡張子が含まれていない");
                }
                string noExtensionName = _processName.Substring(0, num);

                // リトライしながら終了を待つ
                Process[] pros = Process.GetProcessesByName(noExtensionName);

                // Each pass that still finds processes sleeps, then re-reads the list, and breaks
                // once the list is empty. If processes remain after the last pass, pros stays
                // non-empty and the failure branch below runs.
                for (int i = 0; i <= RETRY_NUM; i++)
                {
                    if (pros.Length == 0)   // プロセスが存在しない
                    {
                        break;
                    }

                    // The measured tick difference is logged, so the real sleep length can be
                    // compared with RETRY_WAIT_MS.
                    int sleepStartTime = Environment.TickCount;
                    Thread.Sleep(RETRY_WAIT_MS); // 一定時間待つ
                    pros = Process.GetProcessesByName(noExtensionName);

                    APLog.Print(m.ReflectedType.Name + "." + m.Name,
                        APLog.LogLevel.TRACE, string.Format("Sleep Time:{0} Num:{1}", Environment.TickCount - sleepStartTime, i));
                }

                // The full name, extension included, is joined to the assembly directory, so the
                // target file has to sit beside this executable.
                string path =  ConstantManager.GetAssemblyPath() + "\\" + _processName;
                if (pros.Length == 0)   // プロセスが存在しないとき
                {
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.ERROR, path + "再起動実行");
                    // The restarted program receives "/restart" as its only argument.
                    Process.Start(path,"/restart");
                    APLog.Print(m.ReflectedType.Name + "." + m.Name,
                                APLog.LogLevel.ERROR, _processName + "を再起動しました。");
                }
                else
                {
                    APLog.Print(m.ReflectedType.Name + "." + m.Name,
                                APLog.LogLevel.ERROR, _processName + "の再起動に失敗しました。");
                }
            }
            catch (Exception e)
            {
                // This catch covers the ArgumentExceptions thrown above as well as failures from
                // GetProcessesByName and Process.Start, such as a missing file.
                APLog.Print(m.ReflectedType.Name + "." + m.Name,
                                APLog.LogLevel.ERROR, e.ToString());
            }
            // This is reached on success, failure and exception alike, and it ends Application.Run
            // in Main. ExitThread alone, called from this background thread, does not end the
            // message loop under Mono, so Application.Exit follows it.
            this.ExitThread();
            Application.Exit();
        }
    }
}
