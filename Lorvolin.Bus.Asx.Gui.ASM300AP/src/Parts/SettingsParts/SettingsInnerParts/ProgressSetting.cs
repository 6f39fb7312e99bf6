// 2010.11 Add Flow. Imple of Setting up progress bar
using Lorvolin.Bus.Asx.FW.APLogLib;
using System;
using System.Windows;
using System.Windows.Threading;


namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// 汎用プログレスバー
    /// </summary>
    public class ProgressSetting
    {

        /// <summary>
        /// This is the signature of the cancel callback, which takes no arguments and returns
        /// nothing.
        /// </summary>
        public delegate void DelegateCanceled();

        /// <summary>
        /// 進捗表示ウィンドウ
        /// </summary>
        private EquipmentProgressView _progress;

        /// <summary>
        /// 中断ボタン押下通知用デリゲート
        /// </summary>
        private DelegateCanceled _canceled;

        /// <summary>
        /// プログレスバーを表示する(処理中に中断可能)
        /// </summary>
        /// <param name="targetWindow">表示先ウィンドウ</param>
        /// <param name="message">表示するメッセージ</param>
        /// <param name="canceled">中断時に呼び出すデリゲートメソッド</param>
        public void ShowProgressBar(Window targetWindow, string message, DelegateCanceled canceled = null)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "Start");

            // The callback is stored so that ProgressCanceled can forward to it. Only when one is
            // supplied does the view get Visibility.Visible and the ProgressCanceled handler;
            // otherwise it gets Collapsed and no handler.
            _canceled = canceled;

            if (canceled == null)
            {
                _progress = new EquipmentProgressView(Visibility.Collapsed, null, null, null);
            }
            else
            {
                _progress = new EquipmentProgressView(Visibility.Visible, ProgressCanceled, null, null);
            }

            _progress.Owner = targetWindow;
            _progress.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            // Every show method resets the bar to 0 and sets the message before the window
            // appears.
            _progress.ProgressChange(0);

            _progress.ProgressStringChange(message);

            // Show is non-modal and returns at once, so the caller keeps working and must end the
            // display with CloseProgressBar.
            _progress.Show();
        }

        /// <summary>
        /// プログレスバーを表示する
        /// </summary>
        /// <param name="targetWindow">表示先ウィンドウ</param>
        /// <param name="message">表示するメッセージ</param>
        public void ShowProgressBar(Window targetWindow, string title, string message, bool Topmost)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "Start");

            // This overload passes no cancel handler to the view and leaves _canceled as an
            // earlier call set it.
            _progress = new EquipmentProgressView(Visibility.Collapsed, null, null, null);

            _progress.Owner = targetWindow;
            _progress.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            _progress.ProgressChange(0);

            _progress.ProgressStringChange(message);

            _progress.Title = title;
            _progress.Topmost = Topmost;

            _progress.Show();
        }

        /// <summary>
        /// プログレスバーモーダル表示する
        /// </summary>
        /// <param name="targetWindow">表示先ウィンドウ</param>
        /// <param name="title">ウィンドウタイトル</param>
        /// <param name="message">表示するメッセージ</param>
        /// <param name="Topmost">ウィンドウ最前面フラッグ</param>
        public void ShowDialogProgressBar(Window targetWindow, string title, string message, bool Topmost)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "Start");

            _progress = new EquipmentProgressView(Visibility.Collapsed, null, null, null);

            _progress.Owner = targetWindow;
            _progress.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            _progress.ProgressChange(0);

            _progress.ProgressStringChange(message);

            _progress.Title = title;
            _progress.Topmost = Topmost;

            // ShowDialog blocks the calling thread until the window closes, so the close has to
            // come from other code, such as another thread calling CloseProgressBar.
            _progress.ShowDialog();
        }

        /// <summary>
        /// プログレスバーを閉じる
        /// </summary>
        public void CloseProgressBar()
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "Start");

            // The close is run through the window's Dispatcher, so it can be called from a worker
            // thread, and Invoke waits until the close has run. One of the show methods must have
            // run first, because _progress is otherwise null.
            _progress.Dispatcher.Invoke(new Action(() =>
            {
                _progress.Close();
            }));
        }

        /// <summary>
        /// プログレスバーの値をセットする
        /// </summary>
        /// <param name="progressPercentage">プログレスの値</param>
        public void ProgressChange(int progressPercentage)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "percentage = " + progressPercentage);

            // Unlike CloseProgressBar, this forwards the value straight to the view without going
            // through the Dispatcher. Each update is also logged at debug level.
            _progress.ProgressChange(progressPercentage);
        }

        /// <summary>
        /// 中断ボタンを押下
        /// </summary>
        private void ProgressCanceled()
        {
            // The view only calls back here when a callback was supplied, and this check also
            // covers the case where none is stored.
            if (_canceled != null)
            {
                _canceled();
            }
        }
    }
}
