/*
 * Shows a progress dialog for the lifetime of a BackgroundWorker. RunWorkerStart picks an owner
 * window, starts the worker and shows the dialog. Progress reports then move the bar, and
 * completion closes it. _progress is non-null only while a dialog is open; that blocks a second
 * start and makes the close paths idempotent. No DoWork handler is attached in this class.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
	public class RebootProgressControl : System.Windows.Forms.Form
	{
		/// <summary>
		/// Non-null only while a dialog is open. Every close path nulls it so that the next
		/// RunWorkerStart can show a new one.
		/// </summary>
		public ProgressSetting _progress = null;
		public BackgroundWorker _bw = new BackgroundWorker();

		/// <summary>
		///		コンストラクタ
		/// </summary>
		public RebootProgressControl()
		{
			// Progress reports and cancellation must be enabled here, or ReportProgress and
			// CancelAsync on _bw throw InvalidOperationException.
			_bw.WorkerReportsProgress = true;
			_bw.WorkerSupportsCancellation = true;

			// イベントを追加
			_bw.ProgressChanged += new ProgressChangedEventHandler(this.ProgressChanged);
			_bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.RunWorkerCompleted);
		}

		/// <summary>
		///		プログレスを１つ進める
		/// </summary>
		/// <param name="count"></param>
		public void ReportProgress(int count)
		{
			// Raises ProgressChanged, which moves the dialog's bar by way of ProgressChanged
			// below.
			_bw.ReportProgress(count);
		}

		/// <summary>
		///		プログレス起動
		/// </summary>
		/// <param name="title"></param>
		/// <param name="caption"></param>
		public void RunWorkerStart(string title, string caption)
		{
			if (_progress != null)
			{
				// A dialog is already running, so this start is ignored.
				return;
			}

			_progress = new ProgressSetting();

			Window win = null;
			// If several windows are active, the last one enumerated becomes the owner.
			foreach(Window w in Application.Current.Windows)
			{
				if (w.IsActive)
				{
					win = w;
				}
			}

			if (win == null)
			{
				// app de main ni modoru.
				win = App.Current.MainWindow;
				APLog.PrintEx("ASM300", APLog.LogLevel.Debug, 
					"set App.Current.MainWindow, " + win?.Title + "," + win?.ToString() + "," + win?.Content?.ToString() + ", IsActive=" + win?.IsActive);
			}
			// Started before the dialog is shown, so the worker runs while ShowDialogProgressBar
			// holds the caller.
			_bw.RunWorkerAsync();

			_progress.ShowDialogProgressBar(win, title, caption, true);
		}

		private void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			APLog.Print("TRACE", APLog.LogLevel.Debug, "ControllerInnerGroupNumber._wpd_RunWorkerCompleted()");
			// Cancelled without an error closes the dialog and shows the save-cancelled message.
			// Cancelled with an error rethrows that error. Normal completion only closes the
			// dialog.
			if (e.Cancelled)
			{
				if (e.Error == null)
				{
					if (_progress != null)
					{
						_progress.CloseProgressBar();
						_progress = null;
					}
					MessageBox.Show(
						SettingMessageResource.COM_MSG_TEXT_SAVE_CANCELED,
						SettingMessageResource.COM_MSG_CAPTION_SAVE_CANCELED,
						MessageBoxButton.OK, MessageBoxImage.Information,
						MessageBoxResult.OK);
				}
				else
				{
					throw e.Error;
				}
			}
			else
			{
				if (_progress != null)
				{
					_progress.CloseProgressBar();
					_progress = null;
				}
			}
		}

		private void ProgressChanged(object sender, ProgressChangedEventArgs e)
		{

			if (_progress != null)
			{
				_progress.ProgressChange(e.ProgressPercentage);
				// Lets the dispatcher process queued work so that the bar repaints.
				DoEvents();
			}
		}

		/// <summary>
		///		外部イベント用
		///		プログレスバー消去
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void ProgressClose(object sender, ProgressChangedEventArgs e)
		{
			if (_progress != null)
			{
				_progress.CloseProgressBar();
				_progress = null;
			}
		}

		private void DoEvents()
		{
			// Pushes a nested frame that runs until the Render-priority callback ends it, so
			// queued work at Render priority or above is processed before returning.
			DispatcherFrame frame = new DispatcherFrame();
			DispatcherOperationCallback callback =
				new DispatcherOperationCallback(ExitFrames);
			Dispatcher.CurrentDispatcher.BeginInvoke(
				System.Windows.Threading.DispatcherPriority.Render, callback, frame);
			Dispatcher.PushFrame(frame);
		}

		private object ExitFrames(object obj)
		{
			((DispatcherFrame)obj).Continue = false;
			return null;
		}
	}
}
