/*
 * Logs exceptions, then either rethrows them with their original stack trace or sorts them into
 * Critical and Normal. Static helpers start a restart helper for this program, start an OS
 * restart, and keep a one-time logon user ID in the current user's registry. The logging methods
 * go through the single Instance, and the static helpers share no changing state with it. An ID
 * written by WriteLogOnInfoToRegistry is returned once by ReadLogOnInfoFromRegistry, which deletes
 * it, so a second read gives null until the ID is written again.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.ExceptionServices;
using Microsoft.Win32;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.FW.Exceptions
{
    /// <summary>
    /// 例外管理クラス
    /// </summary>
    public class ExceptionManager
    {
        /// <summary>
        /// Created eagerly when the type is first initialized; together with the private
        /// constructor this makes it the only ExceptionManager.
        /// </summary>
        private static readonly ExceptionManager _instance = new ExceptionManager();

        /// <summary>
        /// 再起動プログラム
        /// </summary>
        private const string REBOOT_EXE = "AsReboot.exe";

        /// <summary>
        /// OS再起動プログラムと引数
        /// </summary>
        private const string OS_REBOOT_EXE = "shutdown.exe";
        /// <summary>
        /// "/r" asks for a restart rather than a shutdown, and "/t 0" makes it start with no delay.
        /// </summary>
        private const string OS_REBOOT_ARGS = "/r /t 0";

        /// <summary>
        /// 再起動後に自動ログオンするユーザーIDのレジストリパス（HKCU）と値名
        /// </summary>
        private const string LOGON_INFO_PASS = @"Software\Lorvolin\ASM300";
        private const string LOGON_INFO_NAME = "RestartLogOnUserId";

        /// <summary>
        /// Private so that Instance is the only way to obtain an ExceptionManager.
        /// </summary>
        private ExceptionManager()
        {
        }

        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        public static ExceptionManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 例外をログに出力し、元のスタックトレースのまま呼び出し元へ送出する
        /// </summary>
        /// <param name="ex">例外</param>
        public void ThrowException(Exception ex)
        {
            // ToString includes the type, message, inner exceptions and stack trace, so the log
            // keeps full detail even if the caller later catches and discards the exception; a
            // null ex throws NullReferenceException here instead.
            APLog.Print("ExceptionManager.ThrowException", APLog.LogLevel.Error, ex.ToString());
            // Rethrows the same exception object and keeps its original stack trace, adding the
            // rethrow point, where "throw ex" would restart the trace here; the method never
            // returns normally.
            ExceptionDispatchInfo.Capture(ex).Throw();
        }

        /// <summary>
        /// 捕捉されなかった例外をログに出力し、処理の継続可否を判定する
        /// </summary>
        /// <param name="ex">例外</param>
        /// <returns>Critical:メモリ不足など継続できない Normal:それ以外</returns>
        public ExceptionHandleResult HandleException(Exception ex)
        {
            // Logged at FATAL whatever the classification below turns out to be.
            APLog.Print("ExceptionManager.HandleException", APLog.LogLevel.FATAL, ex.ToString());
            // "is" also matches subclasses, so InsufficientMemoryException counts as Critical;
            // only the outer type is tested, so an AggregateException wrapping an
            // OutOfMemoryException is Normal.
            return ex is OutOfMemoryException || ex is StackOverflowException || ex is InvalidProgramException
                ? ExceptionHandleResult.Critical
                : ExceptionHandleResult.Normal;
        }

        /// <summary>
        /// 自プロセスの再起動を依頼する。AsRebootが自プロセスの終了を待って「/restart」付きで起動し直すので、呼び出し側はこの後終了する。
        /// </summary>
        public static void RebootMe()
        {
            // Only the file name is kept, for example "App.exe" from a full path; it is the one
            // argument AsReboot receives.
            string exeName = Path.GetFileName(System.Reflection.Assembly.GetEntryAssembly().Location);
            APLog.Print("ExceptionManager.RebootMe", APLog.LogLevel.Info, REBOOT_EXE + " " + exeName);
            // AsReboot is taken from the assembly directory and run with that directory as its
            // working directory; Process.Start returns once it has started and does not wait for
            // it.
            Process.Start(new ProcessStartInfo(Path.Combine(ConstantManager.GetAssemblyPath(), REBOOT_EXE), exeName)
            {
                // Runs the executable directly instead of through the shell.
                UseShellExecute = false,
                WorkingDirectory = ConstantManager.GetAssemblyPath(),
            });
        }

        /// <summary>
        /// OSの再起動を依頼する（プラグインのインストール・アンインストール後）。呼び出し側はこの後終了する。
        /// </summary>
        public static void KickRstExe()
        {
            // Logged before the start, so the request is recorded even if Process.Start then
            // throws.
            APLog.Print("ExceptionManager.KickRstExe", APLog.LogLevel.Info, OS_REBOOT_EXE + " " + OS_REBOOT_ARGS);
            // No directory is given, so shutdown.exe is found through the system's normal
            // executable search; CreateNoWindow keeps its console hidden.
            Process.Start(new ProcessStartInfo(OS_REBOOT_EXE, OS_REBOOT_ARGS)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
            });
        }

        /// <summary>
        /// 再起動後に自動ログオンするユーザーIDを保存する
        /// </summary>
        /// <param name="userId">ユーザーID</param>
        public static void WriteLogOnInfoToRegistry(string userId)
        {
            // CreateSubKey opens the key or creates it if absent, with write access; the using
            // block releases the handle.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(LOGON_INFO_PASS))
            {
                // Overwrites any earlier ID and stores it as a string value; SetValue throws
                // ArgumentNullException for a null userId.
                key.SetValue(LOGON_INFO_NAME, userId, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// 再起動前に保存されたユーザーIDを取得して消す（1回だけ有効）
        /// </summary>
        /// <returns>ユーザーID（無い場合null）</returns>
        public static string ReadLogOnInfoFromRegistry()
        {
            // Opened writable so the value can be deleted after reading; OpenSubKey returns null
            // if the key does not exist, and using skips Dispose on null.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(LOGON_INFO_PASS, true))
            {
                // "as string" turns a missing value or one of another kind, such as a DWORD, into
                // null, so such a value is treated as absent and left in place.
                string userId = key == null ? null : key.GetValue(LOGON_INFO_NAME) as string;
                if (userId != null)
                {
                    // Deleting makes the ID one-shot; passing false means no exception is thrown
                    // if the value disappeared in between.
                    key.DeleteValue(LOGON_INFO_NAME, false);
                }
                return userId;
            }
        }
    }
}
