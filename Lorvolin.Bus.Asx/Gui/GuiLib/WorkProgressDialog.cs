/*
 * Shows a modal dialog while a BackgroundWorker runs the caller's work. Subscriptions to DoWork,
 * ProgressChanged and RunWorkerCompleted go straight to the worker. The worker starts when the
 * dialog is first shown, and completion closes the dialog so RunWork returns. The Cancel button
 * only requests cancellation; the DoWork code must poll CancellationPending and stop on its own.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvolin.Bus.Asx.Gui.GuiLib
{
    /// <summary>
    /// 処理の進捗を表示するダイアログ
    /// DoWork に登録された処理をバックグラウンドで実行し、終わるまで進捗バーとキャンセルボタンを表示する
    /// </summary>
    public class WorkProgressDialog : Form
    {
        private readonly BackgroundWorker _worker;
        private readonly ProgressBar _progressBar;
        private readonly Button _cancelButton;

        public WorkProgressDialog()
        {
            _worker = new BackgroundWorker();
            _worker.WorkerReportsProgress = true;
            _worker.WorkerSupportsCancellation = true;
            // These handlers are added before any caller's handlers, so they run first: the bar
            // updates, and the dialog closes, ahead of the caller's own handlers.
            _worker.ProgressChanged += _worker_ProgressChanged;
            _worker.RunWorkerCompleted += _worker_RunWorkerCompleted;

            _progressBar = new ProgressBar();
            _progressBar.Location = new Point(12, 12);
            _progressBar.Size = new Size(360, 23);
            _progressBar.Minimum = 0;
            _progressBar.Maximum = 100;

            _cancelButton = new Button();
            _cancelButton.Text = "Cancel";
            _cancelButton.Location = new Point(297, 45);
            _cancelButton.Size = new Size(75, 23);
            // Clicking Cancel only sets the cancellation flag; the dialog stays open until the
            // work finishes.
            _cancelButton.Click += (sender, e) => cancel();

            Text = "";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // Without a control box there is no title-bar close button, so the dialog normally
            // closes only when the work completes.
            ControlBox = false;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(384, 80);
            Controls.Add(_progressBar);
            Controls.Add(_cancelButton);
            // Starting from Shown runs RunWorkerAsync on the UI thread once the dialog is visible,
            // so progress and completion events come back on that thread.
            Shown += (sender, e) => _worker.RunWorkerAsync();
        }

        /// <summary>
        /// バックグラウンドで実行する処理(sender は BackgroundWorker)
        /// </summary>
        public event DoWorkEventHandler DoWork
        {
            add { _worker.DoWork += value; }
            remove { _worker.DoWork -= value; }
        }

        /// <summary>
        /// 進捗の通知
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged
        {
            add { _worker.ProgressChanged += value; }
            remove { _worker.ProgressChanged -= value; }
        }

        /// <summary>
        /// 処理の完了通知
        /// </summary>
        public event RunWorkerCompletedEventHandler RunWorkerCompleted
        {
            add { _worker.RunWorkerCompleted += value; }
            remove { _worker.RunWorkerCompleted -= value; }
        }

        /// <summary>
        /// キャンセルが要求されたかどうか
        /// </summary>
        public bool CancellationPending
        {
            get { return _worker.CancellationPending; }
        }

        /// <summary>
        /// 処理を実行し、終わるまでダイアログを表示する
        /// </summary>
        public void RunWork()
        {
            // Blocks until the completed handler calls Close.
            ShowDialog();
        }

        /// <summary>
        /// 進捗を通知する(DoWork の処理から呼ぶ)
        /// </summary>
        public void ReportProgress(int percentProgress, object userState)
        {
            _worker.ReportProgress(percentProgress, userState);
        }

        /// <summary>
        /// 処理のキャンセルを要求する
        /// </summary>
        public void cancel()
        {
            // The IsBusy check makes a click before the work starts or after it completes do
            // nothing.
            if (_worker.IsBusy)
            {
                _worker.CancelAsync();
            }
        }

        private void _worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (IsHandleCreated)
            {
                // ProgressBar.Value throws outside Minimum to Maximum, so the percentage is
                // clamped: 150 becomes 100 and -5 becomes 0.
                _progressBar.Value = System.Math.Max(_progressBar.Minimum, System.Math.Min(_progressBar.Maximum, e.ProgressPercentage));
            }
        }

        private void _worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _worker.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
