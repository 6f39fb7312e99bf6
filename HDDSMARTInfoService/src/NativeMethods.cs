using System;
using System.Runtime.InteropServices;

namespace HDDSMARTInfoService
{
    /// <summary>
    /// Win API関連
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// サービスの状態
        /// </summary>
        public enum ServiceState
        {
            // 停止
            SERVICE_STOPPED = 0x00000001,
            // 開始保留中 (開始中)
            SERVICE_START_PENDING = 0x00000002,
            // 停止保留中 (停止しています)
            SERVICE_STOP_PENDING = 0x00000003,
            // 実行中
            SERVICE_RUNNING = 0x00000004,
            // 再開保留中 (再開中)
            SERVICE_CONTINUE_PENDING = 0x00000005,
            // 一時停止保留中 (一時停止しています)
            SERVICE_PAUSE_PENDING = 0x00000006,
            // 一時停止
            SERVICE_PAUSED = 0x00000007,
        }

        /// <summary>
        /// The fields follow the Win32 SERVICE_STATUS order, so this layout must stay sequential.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ServiceStatus
        {
            // サービスの種類
            public int dwServiceType;
            // サービスの現在の状態
            public ServiceState dwCurrentState;
            // サービスのコントロール受信オプション
            public int dwControlsAccepted;
            // Win32 終了コード
            public int dwWin32ExitCode;
            // サービス固有のエラー コード
            public int dwServiceSpecificExitCode;
            // サービス チェックポイント番号
            public int dwCheckPoint;
            // サービスの遅延より推定される移行時間
            public int dwWaitHint;
        }

        /// <summary>
        /// サービスの状態を設定します。
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "SetServiceStatus", SetLastError = true)]
        internal static extern bool SetServiceStatus(IntPtr handle,
            ref ServiceStatus serviceStatus);
    }
}
