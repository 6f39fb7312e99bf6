/*
 * Handles the playback buttons, result paging, sound and volume menu, list splitter and status
 * timer of the POS playback control. Most actions go to the video area object `_uc2` and are
 * recorded through `OperationLogWriterLap`. The mouse handlers accept null event arguments, so the
 * Click handlers and other code can call them directly. Paging runs a search dialog and keeps
 * `_currentSearchPage` and the shown row range in step. The timer tick polls the area time and
 * recorder status to pause at an end time, detect a missing record and set button and sound icons.
 * `_soundMode`, `_volume`, `_rate` and `_playStartFlg` carry state between these handlers.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Input;
using System.Xml.Schema;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Commands;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.POS;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.EventListControl;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
	/// <summary>
	/// POS再生コントロール
	/// </summary>
	public partial class PosListControl : UserControl,IDisposable
	{
		/// <summary>
		/// Steps back by the interval picked in HdJumpIntervalButton, then reapplies the video
		/// setting for the selected position and logs the operation; nothing happens when there is
		/// no video area object.
		/// </summary>
		public void ReverseJump(object sender, MouseButtonEventArgs e)
		{
			APLog.Print("MainAp", APLog.LogLevel.INFO, string.Format("{0}.{1}()", this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name));

			// A null argument marks a call from code rather than a mouse event, so the button
			// check is skipped; with a real event, any state other than a held left button ends
			// the handler.
			if (e != null)
			{
				if (e.LeftButton != MouseButtonState.Pressed)
				{
					return;
				}
			}

			// The combo index maps to a fixed interval, so index 2 gives five minutes; an index
			// outside 0 to 5, such as -1 with nothing selected, gives a zero interval that is
			// still passed to BackJump.
			TimeSpan jumpInterval = ChangesCboJumpIntervalTextIntoTime(this.HdJumpIntervalButton.SelectedIndex);
			if (this._uc2 != null)
			{
				this._uc2.BackJump(jumpInterval);
				this._uc2.InitPosVideoSetting(this._uc2.SelectPositon);
				// The mouse-driven handlers pass 0 as the last argument here, while the button
				// Click handlers below pass 1 for their own entries.
				OperationLogWriterLap("OPE_LOG_REP_CLICK_CONTROL", true, true, false, 0);
			}
		}
		/// <summary>
		/// 次を再生処理
		/// </summary>
		public void Skip(object sender, MouseButtonEventArgs e)
		{
			// Moves the list selection one item forward and then reapplies the video setting for
			// the selected position; unlike ReverseJump and Pause, no operation log is written
			// here.
			APLog.Print("MainAp", APLog.LogLevel.INFO, string.Format("{0}.{1}()", this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name));

			if (e != null)
			{
				if (e.LeftButton != MouseButtonState.Pressed)
				{
					return;
				}
			}

			// 次のアイテムを選択する
			this.EventList.SelectNextItem();

			this._uc2.InitPosVideoSetting(this._uc2.SelectPositon);
		}
		/// <summary>
		/// 前を再生処理
		/// </summary>
		public void ReverseSkip(object sender, MouseButtonEventArgs e)
		{
			APLog.Print("MainAp", APLog.LogLevel.INFO, string.Format("{0}.{1}()", this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name));

			if (e != null)
			{
				if (e.LeftButton != MouseButtonState.Pressed)
				{
					return;
				}
			}

			// 前のアイテムを選択する
			this.EventList.SelectPrevItem();

			// Same follow-up as in Skip: after the selection moves back, the video area is
			// reinitialized for its currently selected position.
			this._uc2.InitPosVideoSetting(this._uc2.SelectPositon);
		}
		/// <summary>
		/// 一時停止処理
		/// </summary>
		public void Pause(object sender, MouseButtonEventArgs e)
		{
			APLog.Print("MainAp", APLog.LogLevel.INFO, string.Format("{0}.{1}()", this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name));

			if (e != null)
			{
				if (e.LeftButton != MouseButtonState.Pressed)
				{
					return;
				}
			}
			
			if (this._uc2 != null)
			{
				// Playback is paused before the video setting is reapplied, so the setting is
				// applied to a paused area.
				this._uc2.Pause();
				this._uc2.InitPosVideoSetting(this._uc2.SelectPositon);
				// Only calls with a sender write this entry; PauseButton_Click passes null and
				// writes the same message itself with a last argument of 1, so one click produces
				// one entry rather than two.
				if (sender != null)
				{
					OperationLogWriterLap("POS Server,OPE_LOG_POS_PLAY_CONTROL_PAUSE", true, true, false, 0);
				}
			}
		}
		/// <summary>
		/// 再生ボタンDown処理
		/// </summary>
		private void PlayButton_Click(object sender, RoutedEventArgs e)
		{
			APLog.Print("MainAp", APLog.LogLevel.INFO, "PosListControl.PlayButton_MouseLeftButtonDown()");
			// Play is called with null arguments, the same calling pattern the mouse handlers in
			// this class treat as a call from code.
			Play(null, null);
			OperationLogWriterLap("OPE_LOG_REP_CLICK_PLAY", true, true, false, 1);
		}

		/// <summary>
		/// 一時停止ボタンDown処理
		/// </summary>
		private void PauseButton_Click(object sender, RoutedEventArgs e)
		{
			APLog.Print("MainAp", APLog.LogLevel.INFO, "PosListControl.PauseButton_MouseLeftButtonDown()");
			// Pause skips its own log because the sender is null; the entry written on the next
			// line is the only one for this click.
			Pause(null, null);
			OperationLogWriterLap("POS Server,OPE_LOG_POS_PLAY_CONTROL_PAUSE", true, true, false, 1);
		}

		/// <summary>
		/// 早送りボタンDown処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FastPlayButton_Click(object sender, RoutedEventArgs e)
		{
			APLog.Print("MainAp", APLog.LogLevel.INFO, "PosListControl.FastPlayButton_MouseLeftButtonDown()");
			FastPlay(null, null);
			OperationLogWriterLap("OPE_LOG_REP_CLICK_CONTROL", true, true, false, 1);
		}

		/// <summary>
		/// 早戻しボタンDown処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RevFastPlayButton_Click(object sender, RoutedEventArgs e)
		{
			APLog.Print("MainAp", APLog.LogLevel.INFO, "PosListControl.RevFastPlayButton_MouseLeftButtonDown()");
			ReverseFastPlay(null, null);
			OperationLogWriterLap("OPE_LOG_REP_CLICK_CONTROL", true, true, false, 1);
		}

		/// <summary>
		/// POSデータ表示エリア「前ページへ移動」ボタンを押した時発生するイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PrevSearchButton_Click(object sender, RoutedEventArgs e)
		{
			APLog.Print("MainAp", APLog.LogLevel.INFO, string.Format("{0}.{1}()", this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name));

			try
			{
				// Unsaved notes can cancel the page change; when CheckNoteUnsaved returns false,
				// nothing is stopped, reset or searched.
				if (!CheckNoteUnsaved())
				{
					return;
				}

				// 常設動画停止
				StopImageArea();

				// Play state and filter name are reset before the dialog runs, so they stay reset
				// even when the search later fails or returns no rows.
				InitializeForPlayState();

				ClearFilterName();

				// 前ページの検索結果取得
				using (DialogControl input = new DialogControl(3))
				{
					// The dialog gets the SQL object, the last search condition list and a target
					// page one below the current one; the page counter itself changes only after a
					// successful result.
					input.SqlPOS = this._sqlPos;
					input.ScItemList = this._lastSCList;
					input.SearchPage = this._currentSearchPage - 1;
					input.MessageType = 0;

					// ShowDialog blocks until the dialog closes; SqlExecuted then handles the
					// result code whether it is a success or not.
					input.ShowDialog();

					// コマンド結果をチェック
					SqlExecuted(input.Result);

					// Only a successful result with a list moves the page; on any other result
					// `_currentSearchPage`, the row range and the button states stay as they were.
					if (input.Result == SqlPOSInfo.SqlResult.ResSuccess && input.RetList != null)
					{
						this._currentSearchPage--;
						this.SetSearchResult(input.RetList);
						// Pages hold 1000 rows: moving back to page 2 with 1000 rows shows 2001 to
						// 3000, while an empty list shows 0 as the start and page times 1000 as
						// the end.
						this.txtStartNum.Text = (input.RetList.Count > 0 ? this._currentSearchPage * 1000 + 1 : 0).ToString();
						this.txtEndNum.Text = ((this._currentSearchPage * 1000) + input.RetList.Count).ToString();
						// Prev is enabled on any page above 0; Next needs the SQL object to report
						// further rows and the page to be below MAX_SEARCH_PAGE.
						this.PrevSearchButton.IsEnabled = (this._currentSearchPage > 0 ? true : false);
						this.NextSearchButton.IsEnabled = (this._sqlPos.HasNext && this._currentSearchPage < PosListControl.MAX_SEARCH_PAGE ? true : false);

						if (input.RetList.Count == 0)
						{
							// The no-result message appears only after the counters and buttons
							// have been updated for the empty page.
							System.Windows.Forms.MessageBox.Show(MainAPResource.POS_POPUP_NO_RESULT, MainAPResource.POS_POPUP_COMMON_TITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions are logged with message and stack trace and not rethrown, so any
				// steps done before the failure, such as the stopped image area, remain in effect.
				APLog.Print("MainAp", APLog.LogLevel.ERROR, string.Format("{0}.{1}() {2} = {3}, {4} = {5}","PosListControl", "PrevSearchButton_Click", "Message", ex.Message, "StackTrace", ex.StackTrace));
			}
		}
		/// <summary>
		/// POSデータ表示エリア「次ページへ移動」ボタンを押した時発生するイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void NextSearchButton_Click(object sender, RoutedEventArgs e)
		{
			APLog.Print("MainAp", APLog.LogLevel.INFO, string.Format("{0}.{1}()", this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name));

			try
			{
				if (!CheckNoteUnsaved())
				{
					return;
				}

				// 常設画像が閉じられていない場合、常設画像を停止する
				StopImageArea();

				InitializeForPlayState();

				ClearFilterName();

				// 次ページの検索結果取得
				using (DialogControl input = new DialogControl(3))
				{
					input.SqlPOS = this._sqlPos;
					input.ScItemList = this._lastSCList;
					// The target page is one above the current page; `_currentSearchPage` is only
					// incremented below, after a successful result.
					input.SearchPage = this._currentSearchPage + 1;
					input.MessageType = 0;

					input.ShowDialog();

					// コマンド結果をチェック
					SqlExecuted(input.Result);

					if (input.Result == SqlPOSInfo.SqlResult.ResSuccess && input.RetList != null)
					{
						this._currentSearchPage++;
						this.SetSearchResult(input.RetList);
						// Example: from page 0, a result of 350 rows makes the page 1 and the
						// range read 1001 to 1350.
						this.txtStartNum.Text = (input.RetList.Count > 0 ? this._currentSearchPage * 1000 + 1 : 0).ToString();
						this.txtEndNum.Text = ((this._currentSearchPage * 1000) + input.RetList.Count).ToString();
						this.PrevSearchButton.IsEnabled = (this._currentSearchPage > 0 ? true : false);
						// On the last allowed page, or when HasNext is false, Next is disabled
						// even though the current page holds rows.
						this.NextSearchButton.IsEnabled = (this._sqlPos.HasNext && this._currentSearchPage < PosListControl.MAX_SEARCH_PAGE ? true : false);

						// 検索結果０件
						if (input.RetList.Count == 0)
						{
							System.Windows.Forms.MessageBox.Show(MainAPResource.POS_POPUP_NO_RESULT, MainAPResource.POS_POPUP_COMMON_TITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
						}
					}
				}

			}
			catch (Exception ex)
			{
				APLog.Print("MainAp", APLog.LogLevel.ERROR, string.Format("{0}.{1}() {2} = {3}, {4} = {5}", "PosListControl", "NextSearchButton_Click", "Message", ex.Message, "StackTrace", ex.StackTrace));
			}
		}
		/// <summary>
		/// スピーカーアイコン押下イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SoundPicBox_MouseDown(object sender, MouseButtonEventArgs e)
		{
			APLog.Print("MainAp", APLog.LogLevel.INFO, string.Format("{0}.{1}()", this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name));

			// Sound toggles only while the live audio registry setting is on; the icon source
			// holds the on or off state and `_soundMode` mirrors it as 1 or 0 for SetSound and the
			// timer tick.
			if (Assistants.RegistryAssistant.Instance.AudioLivePlay)
			{
				if (e.ChangedButton == MouseButton.Left)
				{
					// Any source other than `soundOn` counts as off, so the first click turns
					// sound on and starts receiving.
					if (this.SoundPicBox.Source != this.soundOn)
					{
						this._soundMode = 1;
						this.SoundPicBox.Source = this.soundOn;
						this._uc2.StartReceive();
					}
					else
					{
						this._soundMode = 0;
						this.SoundPicBox.Source = this.soundOff;
						this._uc2.StopReceive();
					}
				}
			}
		}

		/// <summary>
		/// Soundコンテキストメニュー開くイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SoundPicBox_Opening(object sender, ContextMenuEventArgs e)
		{
			APLog.Print("MainAp", APLog.LogLevel.INFO, "PosListControl.SoundPicBox_VolumeItem_Click()");

			// Marking the event handled keeps the volume menu closed while sound is off, so the
			// volume can only be changed while audio is on.
			if (this.SoundPicBox.Source != this.soundOn)
			{
				e.Handled = true;
			}
		}
		/// <summary>
		/// ボリュームアイテムクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SoundPicBox_VolumeItem_Click(object sender, EventArgs e)
		{
			APLog.Print("MainAp", APLog.LogLevel.INFO, string.Format("{0}.{1}()", this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name));

			if (Assistants.RegistryAssistant.Instance.AudioLivePlay)
			{
				// The clicked item's Tag selects the level: 8 checks Down, 9 Normal and 10 Up, and
				// `_volume` keeps the value for SetVolumeCheckState.
				switch (Convert.ToInt32(((MenuItem)sender).Tag))
				{
					case 8:
						this._cmnVolumeUp.IsChecked = false;
						this._cmnVolumeNormal.IsChecked = false;
						this._cmnVolumeDown.IsChecked = true;
						this._volume = 8;
						break;
					case 9:
						this._cmnVolumeUp.IsChecked = false;
						this._cmnVolumeNormal.IsChecked = true;
						this._cmnVolumeDown.IsChecked = false;
						this._volume = 9;
						break;
					case 10:
						this._cmnVolumeUp.IsChecked = true;
						this._cmnVolumeNormal.IsChecked = false;
						this._cmnVolumeDown.IsChecked = false;
						this._volume = 10;
						break;
				}
				// A tag outside 8 to 10 leaves the checks and `_volume` unchanged, and the
				// previous `_volume` is sent again.
				this._uc2.AdjustedVolume(this._volume);
			}
		}

		/// <summary>
		/// 音声の受信状態を設定する
		/// </summary>
		private void SetSound()
		{
			APLog.Print("MainAp", APLog.LogLevel.INFO, "PosListControl.SoundPicBox_VolumeItem_Click()");

			// Receiving starts only when live audio is allowed and the user left sound on; every
			// other case stops it, so this puts audio back in line with `_soundMode` after the
			// video area changes.
			if (Assistants.RegistryAssistant.Instance.AudioLivePlay && this._soundMode == 1)
			{
				this._uc2.StartReceive();
			}
			else
			{
				this._uc2.StopReceive();
			}
		}
		/// <summary>
		/// ボリュームの選択状態を更新する
		/// </summary>
		private void SetVolumeCheckState()
		{
			APLog.Print("MainAp", APLog.LogLevel.INFO, string.Format("{0}.{1}()", this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name));

			// Restores the menu checks from `_volume` with the same mapping as the volume click; a
			// value outside 8 to 10 leaves the current checks as they are.
			switch (this._volume)
			{
				case 8:
					this._cmnVolumeUp.IsChecked = false;
					this._cmnVolumeNormal.IsChecked = false;
					this._cmnVolumeDown.IsChecked = true;
					break;
				case 9:
					this._cmnVolumeUp.IsChecked = false;
					this._cmnVolumeNormal.IsChecked = true;
					this._cmnVolumeDown.IsChecked = false;
					break;
				case 10:
					this._cmnVolumeUp.IsChecked = true;
					this._cmnVolumeNormal.IsChecked = false;
					this._cmnVolumeDown.IsChecked = false;
					break;
			}
		}

		/// <summary>
		/// POS情報一覧とノーツの区切り線上でマウスの左ボタンが押下された時発生するイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SeparateGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			APLog.Print("MainAp", APLog.LogLevel.INFO, string.Format("{0}.{1}()", this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name));

			UIElement grid = sender as UIElement;
			if (grid != null)
			{
				// Capturing the mouse keeps move and button-up events coming to the grid even when
				// the pointer leaves it during the drag.
				grid.CaptureMouse();
				grid.Focus();

				// The press point is taken in the grid's own coordinates, and each move measures
				// its offset from this point.
				this._startPos = Mouse.GetPosition((Grid)sender);

				// The move and lost-capture handlers are attached only here and removed on release
				// or capture loss, so they run only during a drag.
				this.SeparateGrid.MouseMove += new MouseEventHandler(SeparateGrid_MouseMove);
				this.SeparateGrid.LostMouseCapture += new System.Windows.Input.MouseEventHandler(SeparateGrid_LostMouseCapture);

				// 映像エリアドッキング非表示
				if (this._uc2 != null)
				{
					// Layout of the video area is suspended for the drag and resumed in both the
					// button-up and lost-capture handlers.
					this._uc2.SuspendLayout();
				}
			}
		}

		/// <summary>
		/// POS情報一覧とノーツの区切り線上でマウスが移動した時発生するイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SeparateGrid_MouseMove(object sender, MouseEventArgs e)
		{
			APLog.Print("MainAp", APLog.LogLevel.INFO, string.Format("{0}.{1}()", this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name));

			Point curPos = Mouse.GetPosition((Grid)sender);

			// Example: ActualHeight 300 with an offset of 40 and `_maxHeight` 320 is clamped to
			// 320; an offset of -350 gives 0.
			double fHeight = curPos.Y - this._startPos.Y;

			if (this.EventList.ActualHeight + fHeight < (double)0)
			{
				this.EventList.Height = (double)0;
			}
			else if (this.EventList.ActualHeight + fHeight > this._maxHeight)
			{
				this.EventList.Height = this._maxHeight;
			}
			else
			{
				this.EventList.Height = this.EventList.ActualHeight + fHeight;
			}
		}

		/// <summary>
		/// POS情報一覧とノーツの区切り線上でマウスの左ボタンが離された時発生するイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SeparateGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			APLog.Print("MainAp", APLog.LogLevel.INFO, string.Format("{0}.{1}()", this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name));

			UIElement grid = sender as UIElement;
			// LostMouseCapture is detached before ReleaseMouseCapture, so releasing the capture
			// does not also run the lost-capture handler and resume and log a second time.
			this.SeparateGrid.LostMouseCapture -= new MouseEventHandler(SeparateGrid_LostMouseCapture);
			grid.ReleaseMouseCapture();
			this.SeparateGrid.MouseMove -= new MouseEventHandler(SeparateGrid_MouseMove);

			// `_rate` keeps the list height as a share of the maximum, so a height of 150 with
			// `_maxHeight` 300 stores 0.5.
			this._rate = this.EventList.ActualHeight / this._maxHeight;

			// 映像エリアドッキング表示
			if (this._uc2 != null)
			{
				this._uc2.ResumeLayout();
			}

			OperationLogWriterLap("OPE_LOG_POS_RESULT_SIZE_CHANGE", false, false, false, 0);
		}

		/// <summary>
		/// POS情報一覧とノーツの区切り線上でマウスが離れた時発生するイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SeparateGrid_LostMouseCapture(object sender, MouseEventArgs e)
		{
			APLog.Print("MainAp", APLog.LogLevel.INFO, string.Format("{0}.{1}()", this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name));

			// Covers capture lost without a button release; the capture is already gone, so only
			// the handlers are detached before the same height, layout and log steps as on
			// release.
			this.SeparateGrid.LostMouseCapture -= new MouseEventHandler(SeparateGrid_LostMouseCapture);
			this.SeparateGrid.MouseMove -= new MouseEventHandler(SeparateGrid_MouseMove);

			this._rate = this.EventList.ActualHeight / this._maxHeight;

			// 映像エリアドッキング表示
			if (this._uc2 != null)
			{
				this._uc2.ResumeLayout();
			}

			OperationLogWriterLap("OPE_LOG_POS_RESULT_SIZE_CHANGE", false, false, false, 0);
		}

		/// <summary>
		/// 画像の時刻情報を取得するタイマーから一定間隔で表示される時発生するイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GetFrameDateTimer_Tick(object sender, EventArgs e)
		{
			APLog.Print("MainAp", APLog.LogLevel.INFO, string.Format("{0}.{1}()", this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name));

			// The timer stays off during the tick, so a slow status query or a modal message box
			// cannot let a second tick run at the same time; it is turned back on at the end.
			this._timer.Enabled = false;

			// ロジックレイヤーの再生エリア情報のデリゲートから画像の時刻を取得する
			if (this._uc2 != null)
			{
				AsDateTime areaTime = this._uc2.SelectAreaTime;

				bool bRecordNotFound = false;
				if (areaTime != null)
				{
					APLog.Print("MainAp", APLog.LogLevel.DEBUG, string.Format("{0}.{1}() AreaTime(Local) = {2}, TimeZone = {3}, DST = {4}", this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, areaTime.LocalTime.ToString(), areaTime.TimeZone.ToString(), areaTime.Summertime.ToString()));

					// 再生開始直後のデータ確認
					if (this._playStartFlg)
					{
						// 初めて_uc2.SelectAreaTimeと_lastCommandDateTimeの差がN秒を超えない場合はコマンドが成功したとする(N = POSSearchSuccessPlayTime)
						int noVideoPlayTime = Lorvolin.Bus.Asx.FW.Common.ConstantManager.Instance.GetAsInt("POSSearchSuccessPlayTime");

						// With POSSearchSuccessPlayTime 10 and a command sent at 12:00:00, area
						// times from 11:59:50 to 12:00:10 count as success; anything outside marks
						// the record as not found.
						if (this._lastCommandDateTime.Gmt.AddSeconds(noVideoPlayTime) < areaTime.Gmt || this._lastCommandDateTime.Gmt.AddSeconds(noVideoPlayTime * -1) > areaTime.Gmt)
						{
							bRecordNotFound = true;
						}
						else
						{
							this._recordNotFoundErrFlg = false;
						}

						// The flag is cleared, so this check runs only on the first tick with an
						// area time after playback starts.
						this._playStartFlg = false;
					}

					// 再生エリアの時刻がロジックレイヤーから通知された終了時刻と等しくなったら一時停止
					if ((this._endDateTime != null && areaTime.Gmt >= this._endDateTime.Gmt) || bRecordNotFound)
					{
						APLog.Print("MainAp", APLog.LogLevel.INFO, string.Format("{0}.{1}() EndDateTime = {2}, AreaTime(Local) = {3}, TimeZone = {4}, DST = {5}", this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, this._endDateTime?.ToString(), areaTime.LocalTime.ToString(), areaTime.TimeZone.ToString(), areaTime.Summertime.ToString()));
						// Playback pauses when the area time reaches `_endDateTime` or the record
						// is missing; clearing `_endDateTime` keeps later ticks from pausing
						// again.
						this._uc2.Pause();

						this._endDateTime = null;
					}
				}
				
				QueryCommandParameter inputParam = new QueryCommandParameter();
				inputParam.EquipmentId = this._uc2.SelectAreaInfo.equipmentID;
				// An equipment ID of 0 skips the status query, so buttons and the sound icon keep
				// their last state.
				if (inputParam.EquipmentId != 0)
				{
					CommandInfo result = FW.Commands.CommandManager.Instance.QueryCommand(COMMAND_TYPE_STATUS, inputParam);
					if (result.CommandStatus == CommandStatus.NO_ERROR)
					{
						StatusInfoData cmnOutput = new StatusInfoData();
						// AcquisitionRecorderInfo may return null, in which case the Play/Pause
						// buttons and play state icon are left unchanged.
						cmnOutput = ((IStatus)result.Command).AcquisitionRecorderInfo();
						if (cmnOutput != null)
						{
							APLog.Print("MainAp", APLog.LogLevel.DEBUG, string.Format("{0}.{1}() PlayMode : {2}", this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, cmnOutput.PlayMode));

							// デバイス状態で再生一時停止ボタンの表示切替え
							if (cmnOutput.PlayMode == 5)
							{
								// Play mode 5 shows Play and hides Pause, and any other mode does
								// the reverse, so exactly one of the two buttons is visible.
								PlayButton.Visibility = Visibility.Visible;
								PauseButton.Visibility = Visibility.Collapsed;
							}
							else
							{
								PlayButton.Visibility = Visibility.Collapsed;
								PauseButton.Visibility = Visibility.Visible;
							}

							SetPlayStateIcon(cmnOutput.PlayMode, cmnOutput.PlaySpeed);
						}

						// The sound icon is shown only when live audio is on, the area has audio
						// and the selected icon type is in the fixed list below; in other cases
						// its visibility is left as it was.
						if (Assistants.RegistryAssistant.Instance.AudioLivePlay && this._uc2.AudioArea)
						{
							// 対象の接続機器が音声対応機種の場合のみ音声機能ON
							if (this._uc2.SelectAreaInfo.iconType == "ND200" ||
								this._uc2.SelectAreaInfo.iconType == "ND400" ||
								this._uc2.SelectAreaInfo.iconType == "HD600" ||
								this._uc2.SelectAreaInfo.iconType == "ASR500" ||
								this._uc2.SelectAreaInfo.iconType == "NV200" ||
								this._uc2.SelectAreaInfo.iconType == "VI" ||
								this._uc2.SelectAreaInfo.iconType == "NX400" ||
								this._uc2.SelectAreaInfo.iconType == "NX200" ||
								this._uc2.SelectAreaInfo.iconType == "NX300" ||
								this._uc2.SelectAreaInfo.iconType == "NX100" ||
								this._uc2.SelectAreaInfo.iconType == "NU101" ||
								this._uc2.SelectAreaInfo.iconType == "NU201" ||
								this._uc2.SelectAreaInfo.iconType == "NU300" ||
								this._uc2.SelectAreaInfo.iconType == "NU301" ||
								this._uc2.SelectAreaInfo.iconType == "NX210" ||
								this._uc2.SelectAreaInfo.iconType == "NX310" ||
								this._uc2.SelectAreaInfo.iconType == "NX410" ||
								this._uc2.SelectAreaInfo.iconType == "NX510")
							{
								this.SoundPicBox.Visibility = Visibility.Visible;

								// The icon source is rebuilt from `_soundMode`, so the on or off
								// choice survives changes of the selected area.
								if (_soundMode == 1)
								{
									this.SoundPicBox.Source = this.soundOn;
								}
								else
								{
									this.SoundPicBox.Source = this.soundOff;
								}
							}
						}
					}
				}

				if (bRecordNotFound)
				{
					// 再生エリア初期化
					this._uc2.ClearVideoImage(this._uc2.SelectPositon);
					// The video image is cleared before the modal message, and the timer stays off
					// until the message is closed.
					System.Windows.Forms.MessageBox.Show(MainAPResource.POS_POPUP_NO_RECORD, MainAPResource.POS_POPUP_COMMON_TITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				}			
			}
			else
			{
				// Without a video area object, the sound icon is hidden and no status is queried.
				this.SoundPicBox.Visibility = Visibility.Hidden;
			}
			this._timer.Enabled = true;
		}

		/// <summary>
		/// WpfControlからの出力ログのイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void WpfControl_WriteLog_Event(object sender, Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.OutputLogEventArgs e)
		{
			// ログ出力
			if (e.Message != null)
			{
				APLog.Print("MainAp", APLog.LogLevel.INFO, "PosListControl.WpfControl_WriteLog_Event : " + e.ClassName + "." + e.MethodName + " " + e.Message);
			}
			else
			{
				APLog.Print("MainAp", APLog.LogLevel.INFO, "PosListControl.WpfControl_WriteLog_Event : " + e.ClassName + "." + e.MethodName);
			}

			// 操作ログ
			if (e.MethodName.Contains("FilterColumn_Checked") || e.MethodName.Contains("FilterColumn_Unchecked"))
			{
				// The first HeaderContext marker from 00 to 10 found in the message becomes a
				// POS_HEADER label with a trailing comma; with no match the label stays empty and
				// the log line ends after the action's comma.
				string posList = "";

				if (e.Message.Contains("HeaderContext_00"))
				{
					posList += "POS_HEADER00,";
				}
				else if (e.Message.Contains("HeaderContext_01"))
				{
					posList += "POS_HEADER01,";
				}
				else if (e.Message.Contains("HeaderContext_02"))
				{
					posList += "POS_HEADER02,";
				}
				else if (e.Message.Contains("HeaderContext_03"))
				{
					posList += "POS_HEADER03,";
				}
				else if (e.Message.Contains("HeaderContext_04"))
				{
					posList += "POS_HEADER04,";
				}
				else if (e.Message.Contains("HeaderContext_05"))
				{
					posList += "POS_HEADER05,";
				}
				else if (e.Message.Contains("HeaderContext_06"))
				{
					posList += "POS_HEADER06,";
				}
				else if (e.Message.Contains("HeaderContext_07"))
				{
					posList += "POS_HEADER07,";
				}
				else if (e.Message.Contains("HeaderContext_08"))
				{
					posList += "POS_HEADER08,";
				}
				else if (e.Message.Contains("HeaderContext_09"))
				{
					posList += "POS_HEADER09,";
				}
				else if (e.Message.Contains("HeaderContext_10"))
				{
					posList += "POS_HEADER10,";
				}
							
				if (e.MethodName.Contains("FilterColumn_Checked"))
				{
					// Checked and Unchecked give the visible and hidden column entries, each
					// followed by the header label built above.
					OperationLogWriterLap("POS Server,OPE_LOG_POS_RESULT_COLUMN_VISIBLE," + posList, false, false, false, 0);
				}
				else if (e.MethodName.Contains("FilterColumn_Unchecked"))
				{
					OperationLogWriterLap("POS Server,OPE_LOG_POS_RESULT_COLUMN_HIDE," + posList, false, false, false, 0);
				}
			}
			else if (e.MethodName.Contains("SeparateGrid_MouseLeftButtonUp") || e.MethodName.Contains("SeparateGrid_LostMouseCapture"))
			{
				// Splitter release or capture loss inside the library control is logged as a notes
				// size change, separate from this control's own result size change entry.
				OperationLogWriterLap("POS Server,OPE_LOG_POS_NOTES_SIZE_CHANGE", false, false, false, 0);
			}
		}

		/// <summary>
		/// 「検索・一覧エリアを表示する」メニューのチェック状態取得
		/// </summary>
		/// <returns>
		///		True : 検索・一覧エリアはチェック ON
		///		False: 検索・一覧エリアはチェック Off
		/// </returns>
		public bool GetSearchGridVisible()
		{
			APLog.Print("MainAp", APLog.LogLevel.INFO, string.Format("{0}.{1}()", this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name));
			// Only Visible counts as on; Hidden and Collapsed both return false.
			if (this.SearchVisibleModeGrid.Visibility == Visibility.Visible)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// 「再生コントロールエリアを表示する」メニューのチェック状態取得
		/// </summary>
		/// <returns>
		///		True : 再生コントロールエリアはチェック ON
		///		False: 再生コントロールエリアはチェック Off
		/// </returns>
		public bool GetPlayControlVisible()
		{
			APLog.Print("MainAp", APLog.LogLevel.INFO, string.Format("{0}.{1}()", this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name));
			// Same rule as GetSearchGridVisible: only a Visible play control grid returns true.
			if (this.PlayControlGrid.Visibility == Visibility.Visible)
			{
				return true;
			}
			return false;
		} 

		/// <summary>
		/// ロジックレイヤーの再生エリア情報のデリゲートから、再生中の
		/// 録画機器/カメラ情報、表示画像の撮影日時(地域時刻)を取得する
		/// </summary>
		/// <param name="area">画像エリア情報</param>
		/// <param name="asDate">画像日付</param>
		/// <remarks>
		/// 【再生中でない場合】
		/// area、asDate ともに null を返却する
		/// </remarks>
		public void GetImageAreaInfo(out Nullable<ImageAreaUC.ImageInfo> area, out AsDateTime asDate)
		{
			APLog.Print("MainAp", APLog.LogLevel.INFO, string.Format("{0}.{1}()", this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name));

			// Both outputs start as null and stay null unless the video area reports the PLAY
			// state.
			area = null;
			asDate = null;

			if (this._uc2.PlayState == ImageAreaUC2.PlayStateType.PLAY_STATE_PLAY)
			{
				// The returned info is a new value filled from `_areaInfo` field by field, not
				// from `_uc2.SelectAreaInfo`.
				ImageAreaUC.ImageInfo tmpArea = new ImageAreaUC.ImageInfo();
				tmpArea.additionImageInfo.alarmMessage = this._areaInfo.additionImageInfo.alarmMessage;
				tmpArea.cameraCH = this._areaInfo.cameraCH;
				tmpArea.cameraID = this._areaInfo.cameraID;
				tmpArea.cameraName = this._areaInfo.cameraName;
				tmpArea.equipmentID = this._areaInfo.equipmentID;
				tmpArea.equipmentName = this._areaInfo.equipmentName;
				tmpArea.equipmentType = this._areaInfo.equipmentType;
				tmpArea.getTarget = this._areaInfo.getTarget;
				tmpArea.iconType = this._areaInfo.iconType;
				tmpArea.type = this._areaInfo.type;
				area = tmpArea;

				// While the record-not-found flag is set, the reported time is the time of the
				// last command rather than the time shown in the area.
				if (this._recordNotFoundErrFlg)
				{
					asDate = this._lastCommandDateTime;
				}
				else
				{
					asDate = this._uc2.SelectAreaTime;
				}
			}
		}
		/// <summary>
		/// JumpIntervalボタンの表示データを時間変換
		/// </summary>
		/// <param name="index">リストの位置</param>
		/// <returns>TimeSpanクラスの返値</returns>
		private TimeSpan ChangesCboJumpIntervalTextIntoTime(int index)
		{
			// The list positions map to 30 seconds, 1 minute, 5, 10, 30 and 60 minutes for indexes
			// 0 to 5; any other index, including -1, gives a zero span.
			TimeSpan jumpInterval;

			// リストの位置で文字を数値に変更します
			switch (index)
			{
				case 0:
					jumpInterval = new TimeSpan(0, 0, 30);
					break;

				case 1:
					jumpInterval = new TimeSpan(0, 1, 0);
					break;

				case 2:
					jumpInterval = new TimeSpan(0, 5, 0);
					break;

				case 3:
					jumpInterval = new TimeSpan(0, 10, 0);
					break;

				case 4:
					jumpInterval = new TimeSpan(0, 30, 0);
					break;

				case 5:
					jumpInterval = new TimeSpan(0, 60, 0);
					break;

				default:
					jumpInterval = new TimeSpan(0, 0, 0);
					break;
			}
			return jumpInterval;
		}
	}
}
