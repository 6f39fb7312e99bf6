/*
 * Shuts down or restarts Windows through ExitWindowsEx, as chosen by the ClosedOperation setting
 * on a lazily created singleton. Start dispatches on that setting: only SystemShutdown and
 * SystemRestart act, and every other value returns false. Each action first enables
 * SeShutdownPrivilege on the current process token through OpenProcessToken, LookupPrivilegeValue
 * and AdjustTokenPrivileges, returning false if that fails. It then adds the force flag when
 * requested.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace Lorvolin.Bus.Asx.FW.SystemManagementLib
{

    /// <summary>
    /// システム終了　クラス
    /// </summary>
    public class ShutdownManagement
    {

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool ExitWindowsEx(int flag, int reserved);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr ProcessHandle, int DesiredAccess, ref IntPtr TokenHandle);
        
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LookupPrivilegeValue(string lpSystemName, string lpName, ref long lpLuid);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool AdjustTokenPrivileges(IntPtr TokenHandle, bool DisableAllPrivileges, ref tokenPrivireges NewState,int BufferLength, IntPtr PreviousState, IntPtr ReturnLength);

        [DllImport("Kernel32", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);


        /// <summary>
        /// This struct holds exactly one privilege entry, which is enough because privilegeCount is
        /// always 1. Pack = 4 places the 64-bit luid directly after the count.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        private struct tokenPrivireges
        {
            public int privilegeCount;
            public luidAndAttributes Privileges;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        private struct luidAndAttributes
        {
            public long luid;
            public int attributes;
        }

        /// <summary>
        /// The flags are combined with a bitwise OR. For example, a forced reboot is 2 | 4 = 6, and
        /// a forced shutdown is 1 | 4 = 5.
        /// </summary>
        int EWX_FORCE = 4;
        int EWX_REBOOT = 2;
        int EWX_SHUTDOWN = 1;

        /// <summary>
        /// Read by Start; it has no validation or locking.
        /// </summary>
        private ClosedOperationType _closedOperation;

        private static ShutdownManagement instance;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ShutdownManagement(){}

        /// <summary>
        /// インスタンス取得プロパティ
        /// </summary>
        public static ShutdownManagement Instance
        {
            get
            {
                // The instance is created on first access, without a lock.
                if (instance == null)
                {
                    instance = new ShutdownManagement();
                }
                return instance;
            }
        }

        /// <summary>
        /// システム終了方法
        /// </summary>
        public ClosedOperationType ClosedOperation
        {
            get
            {
                return _closedOperation;
            }
            set
            {
                _closedOperation = value;
            }
        }

        /// <summary>
        /// システム終了開始メソッド
        /// </summary>
        /// <param name="flag">即時停止フラグ</param>
        /// <returns>true：成功 false：失敗</returns>
        public bool Start(bool flag)
        {
            bool result = false;

            // A value not listed in the switch leaves result false.
            switch (_closedOperation)
            {
                case ClosedOperationType.SystemShutdown:
                    result = this.Shutdown(flag);
                    break;
                case ClosedOperationType.SystemRestart:
                    result = this.Reboot(flag);
                    break;
                case ClosedOperationType.Nothing:
                    break;
                case ClosedOperationType.ApplicationShutdown:
                    break;
            }

            return result;
        }

        /// <summary>
        /// システム再起動
        /// </summary>
        /// <returns>成功/失敗</returns>
        private bool Reboot()
        {
            return this.Reboot(false);
        }

        /// <summary>
        /// システム再起動
        /// </summary>
        /// <param name="flag">即時停止フラグ</param>
        /// <returns>成功/失敗</returns>
        private bool Reboot(bool flag)
        {
            int f = this.EWX_REBOOT;

            try
            {
                // Any failure while enabling the privilege becomes a plain false, and the error
                // detail is dropped.
                SetShutdownPrivilege();
            }
            catch
            {
                return false;
            }

            if (flag)
            {
                f = f | this.EWX_FORCE;
            }
            // A true result means Windows accepted the request. The shutdown itself then proceeds
            // asynchronously.
            return ExitWindowsEx(f, 0);
        }

        /// <summary>
        /// システム終了
        /// </summary>
        /// <returns>成功/失敗</returns>
        private bool Shutdown()
        {
            return this.Shutdown(false);
        }

        /// <summary>
        /// システム終了
        /// </summary>
        /// <param name="flag">即時停止フラグ</param>
        /// <returns>成功/失敗</returns>
        private bool Shutdown(bool flag)
        {
            int f = this.EWX_SHUTDOWN;

            try
            {
                SetShutdownPrivilege();
            }
            catch
            {
                return false;
            }

            if (flag)
            {
                f = f | this.EWX_FORCE;
            }
            return ExitWindowsEx(f, 0);
        }

        private static void SetShutdownPrivilege()
        {
            // Declared outside the try so that the finally block can see it.
            IntPtr thisprocess = IntPtr.Zero;

            try
            {

                IntPtr htoken = IntPtr.Zero;
                thisprocess = Process.GetCurrentProcess().Handle;

                //プロセスのアクセストークンを取得する
                if (OpenProcessToken(thisprocess, 0x28, ref htoken) == false)
                {
                    throw new System.Exception("OpenProcessToken");
                }

                //システム終了特権のLUIDを取得する
                long luid = 0;
                if (LookupPrivilegeValue(null, "SeShutdownPrivilege", ref luid) == false)
                {
                    throw new System.Exception("LookupPrivilegeValue");
                }

                // システム終了特権値を設定する
                tokenPrivireges tp = new tokenPrivireges();
                // This count tells AdjustTokenPrivileges how many entries the struct holds.
                tp.privilegeCount = 1;
                tp.Privileges.luid = luid;
                tp.Privileges.attributes = 2;

                //システム終了特権を利用可にする
                if (AdjustTokenPrivileges(htoken, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero) == false)
                {
                    throw new System.Exception("AdjustTokenPrivileges");
                }

            }
            finally
            {
                // Runs on both success and failure, after any of the three checks above has
                // thrown.
                if (!thisprocess.Equals(IntPtr.Zero))
                {
                    CloseHandle(thisprocess);
                }
            }

        }
    }

}
