/*
 * Keeps the last normal-state position and size up to date from window events, leaves fullscreen
 * on Esc, lets the window be dragged from anywhere, and stops timers and sub-windows on closing.
 * SetFullscreenMode saves the bounds only when entering fullscreen and passes
 * BeginChangeFullscreenMode a layout callback and a restore callback built from them.
 * dbSyncCheckTimerStartStop is the shared way to re-arm the master DB sync check.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    /// <summary>
    /// マスターウィンドウのウィンドウイベント(コンストラクタで登録するもの)と全画面切替の入口
    /// </summary>
    public partial class MasterWindow
    {
        /// <summary>
        /// 全画面にする前のウィンドウ位置・サイズ(全画面解除時に戻す)
        /// </summary>
        private Rect _fullscreenRestoreRect;

        /// <summary>
        /// 全画面表示の切替
        /// </summary>
        /// <param name="mode">true:全画面 false:解除</param>
        /// <param name="callControl">呼出し元(排他制御の終了通知先)</param>
        public void SetFullscreenMode(bool mode, ConstantManager.CallControls callControl = ConstantManager.CallControls.None)
        {
            // The reflected class and method names form the log source, for example
            // "MasterWindow.SetFullscreenMode".
            MethodBase mb = MethodBase.GetCurrentMethod();
            APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.DEBUG, "mode=" + mode + " callControl=" + callControl);

            if (mode)
            {
                // Bounds are captured only on entry, so a call with mode false reuses the bounds
                // saved by the most recent entry.
                _fullscreenRestoreRect = new Rect(Left, Top, Width, Height);
            }
            // Rect is a struct, so this local is a copy, and the restore lambda keeps these bounds
            // even if a later entry overwrites the field.
            Rect restore = _fullscreenRestoreRect;
            // BeginChangeFullscreenMode decides which of the two callbacks runs and when.
            BeginChangeFullscreenMode(opeItem, mode, callControl, mb,
                new Action(UpdateLayout),
                new Action(() => ApplyMaximizedToNormalWindow(restore.Left, restore.Top, restore.Width, restore.Height)));
        }

        /// <summary>
        /// マスタDB同期確認タイマの再始動(HSMode が 1 の時だけタイマがある)
        /// </summary>
        public static void dbSyncCheckTimerStartStop()
        {
            // When no timer exists the call does nothing.
            if (_DBSyncCheckTimer == null)
            {
                return;
            }
            // Stopping before starting makes the wait begin again from a full interval.
            _DBSyncCheckTimer.Stop();
            _DBSyncCheckTimer.Start();
        }

        private void MasterWindow_Loaded(object sender, RoutedEventArgs e)
        {
            APLog.Print("MasterWindow", APLog.LogLevel.DEBUG, "MasterWindow_Loaded()");
            _windowLastPos = new Point(Left, Top);
        }

        private void MasterWindow_StateChanged(object sender, EventArgs e)
        {
            // Only normal-state coordinates are kept, so maximizing or minimizing never overwrites
            // the position to return to.
            if (WindowState == WindowState.Normal)
            {
                _windowLastPos = new Point(Left, Top);
            }
        }

        private void MasterWindow_LocationChanged(object sender, EventArgs e)
        {
            if (WindowState == WindowState.Normal)
            {
                _windowLastPos = new Point(Left, Top);
            }
        }

        private void MasterWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The scale falls back to 1.0 when the DataContext is not an AsmWindowViewModel.
            _menuFlyout?.AdjustSize(ActualWidth, ActualHeight, (DataContext as AsmWindowViewModel)?.ScaleX ?? 1.0);
            // 標準表示の大きさを最大化前の大きさ(BeforeWidth/BeforeHeight)として持つ
            if (WindowState == WindowState.Normal)
            {
                _beforeWidth = ActualWidth;
                _beforeHeight = ActualHeight;
            }
        }

        private void MasterWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // 全画面中の Esc は全画面を解除する
            if (e.Key == Key.Escape && IsFullscreenMode)
            {
                SetFullscreenMode(false, ConstantManager.CallControls.PC);
                // Outside fullscreen, Esc is not handled here and keeps routing.
                e.Handled = true;
            }
        }

        /// <summary>
        /// ウィンドウを閉じる確定後の後始末(起動したタイマ・画面を止める)
        /// </summary>
        private void MasterWindow_XClosing(object sender, CancelEventArgs e)
        {
            APLog.Print("MasterWindow", APLog.LogLevel.DEBUG, "MasterWindow_XClosing()");
            // Each of these may never have been created, so every call is null-checked.
            _expirationTimer?.ExpirationStop();
            _performanceCheckTimer?.StopTimer();
            _calTimer?.Dispose();
            _calTimer = null;
            _menuFlyout?.ForcedClose();
            if (_autoLogoffWindow != null)
            {
                _autoLogoffWindow.ForcedClose();
                _autoLogoffWindow = null;
            }
        }

        private void MasterWindow_Closed(object sender, EventArgs e)
        {
            // SystemEvents is static and would otherwise keep this window reachable through the
            // handler.
            SystemEvents.DisplaySettingsChanged -= SystemEvents_DisplaySettingChanged;
        }

        private void MetroWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // タイトルバー以外の場所でもドラッグで移動できるようにする
            if (e.ButtonState == MouseButtonState.Pressed && WindowState == WindowState.Normal)
            {
                DragMove();
            }
        }

        private void MetroWindow_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _windowLastPos = new Point(Left, Top);
        }

        /// <summary>
        /// ウィンドウメッセージのフック(処理しないメッセージはそのまま渡す)
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            return IntPtr.Zero;
        }
    }
}
