/*
 * Embeds a plugin's window in this control by running it in a separate ASM300RunPlugin.exe process
 * and reparenting the process's main window into Panel. The constructor starts the process, waits
 * on the UI thread for a visible main window, removes the sizing border and hides the window. On
 * any failure proc is left null; every other member then does nothing, and Close returns true. The
 * first time the control becomes visible the window is reparented and shown, resizes are converted
 * to device pixels and applied after a delay, and scale and close requests go through
 * ASM300PluginService, keyed by the plugin name plus '*'.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Drawing;
using FW = Lorvolin.Bus.Asx.FW.Common;
using ASM300PluginSDK;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts
{
    public partial class PluginSettingPart : UserControl
    {
        [DllImport("user32")]
        private extern static bool IsWindowVisible(IntPtr hWnd);
        [DllImport("user32")]
        private extern static int GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32")]
        private extern static int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        [DllImport("user32")]
        private extern static bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, int uFlags);
        [DllImport("user32")]
        private extern static IntPtr SetParent(IntPtr hWnd, IntPtr hWndParent);
        [DllImport("user32")]
        private extern static int ShowWindow(IntPtr hWnd, int nCmdShow);
        private const int GWL_STYLE = -16;
        /// <summary>
        /// Cleared from the window style so the embedded window has no sizing border.
        /// </summary>
        private const int WS_THICKFRAME = 0x00040000;
        /// <summary>
        /// Combined with SWP_NOACTIVATE so SetWindowPos only resizes, keeping z-order and focus.
        /// </summary>
        private const int SWP_NOZORDER = 0x0004;
        private const int SWP_NOACTIVATE = 0x0010;
        private const int SW_HIDE = 0;
        private const int SW_SHOWNOACTIVATE = 4;

        // プロセス
        private Process proc;
        /// <summary>
        /// Every ASM300PluginService call uses this name with a trailing '*' as its key.
        /// </summary>
        private String pluginName;
        /// <summary>
        /// Set on the first reparenting, so later visibility changes only notify the plugin.
        /// </summary>
        private Boolean isLinked;
        // リサイズ遅延 [ms]
        private readonly Int32 resizeDelay = FW.Common.ConstantManager.Instance.GetAsInt("PluginSettingResizeDelay");
        // 表示倍率
        private Double displayScale = 1.0;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">
        /// プラグイン名
        /// </param>
        /// <param name="dll">
        /// DLLパス
        /// </param>
        /// <param name="version">
        /// SDK.dllバージョン
        /// </param>
        public PluginSettingPart(String name, String dll, int version)
        {
            this.InitializeComponent();

            // The wait cursor is restored after the try block whether startup succeeded or failed.
            var main = (MasterWindow)Application.Current.MainWindow;
            var cursor = main.Cursor;
            main.Cursor = Cursors.Wait;

            try
            {
                // プロセス実行
                this.proc = Process.Start("ASM300RunPlugin.exe", $"\"{dll}\" {version} {1}");

                // ウィンドウ表示待機
                while (this.proc.MainWindowHandle == IntPtr.Zero || !IsWindowVisible(this.proc.MainWindowHandle))
                {
                    // Busy-waits with no timeout until the plugin window exists and is visible,
                    // blocking the UI thread, unless the plugin process exits first; Refresh is
                    // needed because Process caches MainWindowHandle.
                    if (this.proc.HasExited)
                    {
                        throw new InvalidOperationException("plugin process exited");
                    }
                    Thread.Yield();
                    this.proc.Refresh();
                }
                // Waits until the plugin's message loop is idle before its style is changed.
                this.proc.WaitForInputIdle();

                // スタイル変更
                var style = GetWindowLong(this.proc.MainWindowHandle, GWL_STYLE);
                SetWindowLong(this.proc.MainWindowHandle, GWL_STYLE, style & ~WS_THICKFRAME);

                // 非表示
                ShowWindow(this.proc.MainWindowHandle, SW_HIDE);
            }
            catch
            {
                // Any failure, including the early exit thrown above, leaves proc null. Close
                // releases this side's process handle and does not end the process.
                this.proc?.Close();
                this.proc = null;
            }

            // カーソルを元に戻す
            main.Cursor = cursor;

            // 表示倍率
            this.displayScale = main.GetDisplayMagnification();

            // Assigned even when startup failed, although the null proc makes it unused.
            this.pluginName = name;
        }

        /// <summary>
        /// 表示状態が変化した時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.proc == null)
            {
                return;
            }

            // Only becoming visible is handled; hiding leaves the plugin window as it is.
            if ((Boolean)e.NewValue)
            {
                // 親子付け
                if (!this.isLinked)
                {
                    // After reparenting, the plugin window is a child drawn inside Panel and is
                    // shown without taking focus.
                    SetParent(this.proc.MainWindowHandle, this.Panel.Handle);
                    this.isLinked = true;
                    ShowWindow(this.proc.MainWindowHandle, SW_SHOWNOACTIVATE);
                }

                // Sent every time the control becomes visible, not only the first time.
                ASM300PluginService.NotifyClientDisplay(this.pluginName + '*');
            }
        }

        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (this.proc == null)
            {
                return;
            }

            var info = new WindowInteropHelper(Application.Current.MainWindow);
            var source = Graphics.FromHwnd(info.Handle);

            // For example, 400 DIPs at scale 1.25 on a 144 DPI screen give 400 × 1.25 × 1.5 = 750
            // pixels.
            var width = e.NewSize.Width * this.displayScale * (source.DpiX / 96);
            var height = e.NewSize.Height * this.displayScale * (source.DpiY / 96);

            // Each size change queues its own delayed SetWindowPos on a pool thread, using the
            // size computed at that change.
            Task.Run(async () =>
            {
                await Task.Delay(this.resizeDelay);
                SetWindowPos(this.proc.MainWindowHandle, IntPtr.Zero, 0, 0, (Int32)width, (Int32)height, SWP_NOZORDER | SWP_NOACTIVATE);
            });
        }

        public void ChangeScale(Double scale)
        {
            if (this.proc == null)
            {
                return;
            }

            // The plugin is told first, and the stored scale is then updated so later resizes use
            // it.
            ASM300PluginService.NotifyClientScalingChange(this.pluginName + '*', scale);
            this.displayScale = scale;
        }

        public Boolean Close(Boolean isForced = true)
        {
            if (this.proc == null)
            {
                return true;
            }

            // With isForced false the plugin may refuse to close; a false reply leaves the process
            // and proc untouched.
            if (!isForced)
            {
                // 終了可否をプラグインに問い合わせる
                if (!ASM300PluginService.Closing(this.pluginName + '*'))
                {
                    return false;
                }
            }

            // プラグイン終了通知
            _ = Task.Run(() =>
            {
                // The close notice is not awaited, so Close returns before the plugin handles it.
                return ASM300PluginService.Close(this.pluginName + '*');
            });

            this.proc.Close();
            // Clearing proc turns later calls into no-ops and makes any later Close return true.
            this.proc = null;

            return true;
        }
    }
}
