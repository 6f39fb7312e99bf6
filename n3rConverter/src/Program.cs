/*
 * Starts the converter window only when no other instance holds a named mutex and asm_chk.check()
 * returns true; otherwise it shows a message dialog and exits with code 0. The mutex stays owned
 * for the whole Application.Run, so later launches see it, and it is closed in finally.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace n3rConverter
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Mutex mutex = null;
            string msg;
            try
            {
                mutex = new Mutex(false, APP_NAME);
                // WaitOne with a zero timeout does not block; false means another process already
                // owns the mutex.
                if (mutex.WaitOne(0, false) == false)
                {
                    // ミューテックスを未取得状態なら、起動済みと判定して、
                    // メッセージを出して終了
                    Application.EnableVisualStyles();
                    msg = "NDImageConverter cannot start more than once.";
                    Common.msgDialog dlg = new Common.msgDialog(
                        Common.iconSelect.ICON_INFORMATION, null, "OK", null, msg);
                    dlg.ShowDialog();
                    // The mutex is closed here because Environment.Exit ends the process without
                    // running the finally block.
                    mutex.Close();
                    mutex = null;
                    Environment.Exit(0);
                }

                ASM200Check asm_chk = new ASM200Check();
                if (asm_chk.check() == false)
                {
                    Application.EnableVisualStyles();
                    msg = "ASM300 is not installed, so you cannot start NDImageConverter.";
                    Common.msgDialog dlg = new Common.msgDialog(
                        Common.iconSelect.ICON_WARNING, null, "OK", null, msg);
                    dlg.ShowDialog();
                    dlg = null;
                    Environment.Exit(0);
                }

                Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
                // Any exception, including one thrown during Run, is swallowed by the empty catch
                // and the program ends.
                Application.Run(new n3rconverter());
            }
            catch (Exception)
            {
            }
            finally
            {
                if (null != mutex)
                {
                    mutex.Close();
                }
            }
        }
        private const string APP_NAME = "N3rConvertTool.exe";
    }
}
