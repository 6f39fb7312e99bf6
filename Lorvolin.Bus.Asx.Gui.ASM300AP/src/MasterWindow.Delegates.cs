/*
 * Declares, within the MasterWindow partial class, the delegate signatures for MainAp events, the
 * states for reconnecting with _MainAp.exe, and a native binding to Win32 SetThreadExecutionState.
 */
using System;
using System.Windows;
using MahApps.Metro.Controls;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using System.Windows.Markup;
using System.Timers;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    using Lorvolin.Bus.Asx.Gui.ASM300AP;

    /// <summary>
    /// MasterWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MasterWindow : MetroWindow, System.Windows.Forms.IWin32Window
    {
        #region Public delegate

        #region Delegate definition for MainAp event
        /// <summary>
        /// Handler shape for resetting an equipment icon; it takes only the two integer ids, with
        /// no sender or event-args object.
        /// </summary>
        public delegate void MainApEquipmentIconResetEventHandler(int equipmentId, int cameraId);
        /// <summary>
        /// Follows the sender/event-args pattern, so any extra data travels in
        /// MainApEquipmentAuxEventArgs.
        /// </summary>
        public delegate void MainApEquipmentAuxEventHandler(object sender, MainApEquipmentAuxEventArgs e);
        #endregion Delegate definition for MainAp event

        #endregion Public delegate		

    #region Public Method
    #region SYNC_SELECT_STATE
        /// <summary>
        /// _MainAp.exe との再接続の進行状態
        /// </summary>
        public enum SYNC_SELECT_STATE : uint
        {
            /// <summary>
            /// _MainAp.exe と同期
            /// </summary>
            SS_SYNCRONIZE = 0,
            /// <summary>
            /// _MainAp.exe 終了待機中
            /// </summary>
            SS_RECONFIRM,
            /// <summary>
            /// 同期処理をスキップ
            /// </summary>
            SS_SKIP,
        }
        #endregion SYNC_SELECT_STATE

        #region Execution state (state of thread) of a system

        internal static class NativeMethods
        {

            /// <summary>
            /// Binds kernel32's SetThreadExecutionState, which tells Windows the thread is busy so
            /// sleep or display-off can be held off; it returns the previous state, or zero on
            /// failure.
            /// </summary>
            [DllImport("kernel32.dll", EntryPoint = "SetThreadExecutionState", CharSet = CharSet.Unicode)]
            internal static extern EXECUTION_STATE SetThreadExecutionState(
                    EXECUTION_STATE esFlags);
        }


        #endregion

        #endregion
    }
}
