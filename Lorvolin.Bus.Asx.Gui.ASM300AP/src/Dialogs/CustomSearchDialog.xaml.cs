/*
 * Runs a caller-supplied job on a BackgroundWorker while showing a modal progress window.
 * startCustomSearch starts the worker and then blocks in ShowDialog. The job raises DoWorkRun on a
 * worker thread, completion raises DoWorkRunWorkerCompleted on the thread that started it, and
 * stopCustomSearch closes the window. The progress and stop methods queue their work on the
 * window's dispatcher, so the job can call them from its own thread.
 */
using System.ComponentModel;
using System.Windows;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// 検索中の進捗表示ダイアログ
    /// 検索処理(DoWorkRun)を別スレッドで実行し、完了まで画面を表示する。
    /// </summary>
    public partial class CustomSearchDialog : Window
    {
        /// <summary>キャンセル操作</summary>
        public delegate void CanceledEvent();

        /// <summary>別スレッドで実行する処理</summary>
        public delegate void DoWorkEvent();

        /// <summary>処理完了(画面スレッド)</summary>
        public delegate void RunWorkerCompletedEvent();

        public event CanceledEvent DoWorkCanceled;

        public event DoWorkEvent DoWorkRun;

        public event RunWorkerCompletedEvent DoWorkRunWorkerCompleted;

        /// <summary>
        /// ダイアログのオーナー画面
        /// </summary>
        public Window _targetWindow;

        private readonly BackgroundWorker _worker = new BackgroundWorker();

        public CustomSearchDialog()
        {
            InitializeComponent();
            _worker.DoWork += (sender, e) => DoWorkRun?.Invoke();
            _worker.RunWorkerCompleted += (sender, e) => DoWorkRunWorkerCompleted?.Invoke();
        }

        /// <summary>
        /// 検索処理を開始し、ダイアログを表示する
        /// </summary>
        public void startCustomSearch()
        {
            if (_targetWindow != null && _targetWindow.IsVisible)
            {
                Owner = _targetWindow;
            }
            // The worker starts before ShowDialog because ShowDialog does not return until the
            // window closes. Calling this again while the worker is busy makes RunWorkerAsync
            // throw.
            _worker.RunWorkerAsync();
            ShowDialog();
        }

        /// <summary>
        /// ダイアログを閉じる
        /// </summary>
        public void stopCustomSearch()
        {
            Dispatcher.BeginInvoke(new System.Action(() =>
            {
                // The IsVisible check skips Close when the window has already closed.
                if (IsVisible)
                {
                    Close();
                }
            }));
        }

        /// <summary>
        /// 進捗の文字列を表示する
        /// </summary>
        public void ProgressStringChange(string text)
        {
            Dispatcher.BeginInvoke(new System.Action(() => ProgressText.Text = text));
        }

        /// <summary>
        /// 進捗の値を表示する
        /// </summary>
        public void ProgressValueChange(int value, int maximum)
        {
            Dispatcher.BeginInvoke(new System.Action(() =>
            {
                SearchProgressBar.Maximum = maximum;
                // The value is capped at the maximum: 120 of 100 shows a full bar at 100.
                SearchProgressBar.Value = value < maximum ? value : maximum;
            }));
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancel only raises DoWorkCanceled; stopping the job and closing the window are left
            // to the subscriber.
            DoWorkCanceled?.Invoke();
        }
    }
}
