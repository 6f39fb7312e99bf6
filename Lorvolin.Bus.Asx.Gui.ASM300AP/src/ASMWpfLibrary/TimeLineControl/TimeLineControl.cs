/*
 * Draws one row per area line: a name cell on the left and, on a canvas spanning the display day,
 * bars for each recording interval plus a seek line at the playback position. The host fills
 * _lines through InitTimeLineData, SetTimeLineData and CompleteTimeLineData, sets the selection
 * with SelectCamera and moves the seek line with SetSeekBarPositionFromDateTime; each of these
 * ends in Redraw, which rebuilds all visuals from _lines, _displayDate, _selectedCameraID and
 * _seekLocalTime. Clicks on names and rows do not change the selection themselves; they raise
 * events and leave it to the host to call SelectCamera. The date buttons move _displayDate and ask
 * the host for new data, and the playback buttons only forward their clicks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.TimeLineControl
{
    /// <summary>
    /// タイムラインコントロール
    /// 表示日(0:00～24:00)の横軸に、映像エリアのカメラごとの録画区間を1行ずつ描き、再生位置(シークバー)を重ねる。
    /// 行のクリックでその時刻へ移動(GoToDate)、カメラ名のクリックでカメラ選択、
    /// 前日/翌日で表示日の変更、スクロールで表示先頭行の変更を利用側へ通知する。
    /// 下部に再生操作ボタン、録画開始/停止ボタン、設定ボタン(A/B)とジャンプ間隔を持つ。
    /// </summary>
    public class TimeLineControl : UserControl
    {
        #region 定数
        private const string CLASS_NAME = "TimeLineControl";
        /// <summary>
        /// One row height is shared by the name cells, the canvas layout, the click-to-row mapping
        /// and the scroll-to-top-line mapping, so all of them stay aligned.
        /// </summary>
        private const double ROW_HEIGHT = 20;
        private const double NAME_WIDTH = 120;
        private static readonly Brush RECORDING_BRUSH = Brushes.SteelBlue;
        /// <summary>
        /// Translucent highlight used for both the selected name cell and the selected canvas row.
        /// </summary>
        private static readonly Brush SELECTED_BRUSH = new SolidColorBrush(Color.FromArgb(0x40, 0xFF, 0xA0, 0x00));
        #endregion

        #region フィールド
        private readonly TextBlock _dateText = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(4, 0, 4, 0) };
        private readonly ScrollViewer _scroll = new ScrollViewer { VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        private readonly Grid _rowsGrid = new Grid();
        private readonly StackPanel _names = new StackPanel { Width = NAME_WIDTH };
        /// <summary>
        /// A transparent background rather than none makes empty canvas areas receive mouse clicks;
        /// ClipToBounds keeps bars inside the canvas.
        /// </summary>
        private readonly Canvas _canvas = new Canvas { ClipToBounds = true, Background = Brushes.Transparent };
        /// <summary>
        /// Not hit-testable, so a click on the seek line still reaches the canvas handler.
        /// </summary>
        private readonly Line _seekBar = new Line { Stroke = Brushes.Red, StrokeThickness = 2, Visibility = Visibility.Hidden, IsHitTestVisible = false };
        private readonly StackPanel _playGrid = new StackPanel { Orientation = Orientation.Horizontal };
        private readonly StackPanel _recordingGrid = new StackPanel { Orientation = Orientation.Horizontal };
        /// <summary>
        /// Two identical setting panels, each with its own jump interval box and A/B buttons;
        /// SetSettingGridVisible shows or hides them by index.
        /// </summary>
        private readonly StackPanel[] _settingGrids = { new StackPanel { Orientation = Orientation.Horizontal }, new StackPanel { Orientation = Orientation.Horizontal } };
        private readonly List<Button> _setupAButtons = new List<Button>();
        private readonly List<Button> _setupBButtons = new List<Button>();
        private readonly List<ComboBox> _jumpIntervals = new List<ComboBox>();
        /// <summary>
        /// Buttons by name for SetToolTip. SetupA and SetupB are created once per setting panel, so
        /// this map keeps only the last of each, and their tooltips go through the button lists
        /// instead.
        /// </summary>
        private readonly Dictionary<string, Button> _buttons = new Dictionary<string, Button>();

        /// <summary>
        /// 行データ(行番号順)
        /// </summary>
        private readonly List<TimeLineDataModel> _lines = new List<TimeLineDataModel>();

        private DateTime _displayDate = DateTime.Today;
        /// <summary>
        /// -1 means no selection; rows whose CameraID is -1 are never highlighted or selected.
        /// </summary>
        private int _selectedCameraID = -1;
        /// <summary>
        /// Playback position in recorder local time; null means no position is set and no seek line
        /// is drawn.
        /// </summary>
        private DateTime? _seekLocalTime;
        /// <summary>
        /// Only disables click-to-seek on the canvas; clicks still raise camera selection.
        /// </summary>
        private bool _seekBarEnable = true;
        /// <summary>
        /// Last top row reported, so ControlTopLineChange fires only when the row actually changes.
        /// </summary>
        private int _topLine;
        #endregion

        #region イベント
        /// <summary>指定日時へ移動</summary>
        public event TimeLineControlEventHandler ControlGoToDate;
        /// <summary>記録不明イベントへ移動</summary>
        public event TimeLineControlEventHandler ControlGoToUnknownRecEvent;
        /// <summary>表示日の変更</summary>
        public event TimeLineControlEventHandler ControlDateChange;
        /// <summary>選択カメラの変更</summary>
        public event TimeLineControlEventHandler ControlSelectedCameraChange;
        /// <summary>表示先頭行の変更</summary>
        public event TimeLineControlEventHandler ControlTopLineChange;
        /// <summary>設定ボタンB</summary>
        public event TimeLineControlEventHandler ControlSetupB;
        /// <summary>設定ボタンA</summary>
        public event RoutedEventHandler ControlSetupA;
        /// <summary>再生</summary>
        public event RoutedEventHandler ControlPlay;
        /// <summary>逆再生</summary>
        public event RoutedEventHandler ControlReversePlay;
        /// <summary>早送り</summary>
        public event RoutedEventHandler ControlHighSpeedPlay;
        /// <summary>早戻し</summary>
        public event RoutedEventHandler ControlReverseHighSpeedPlay;
        /// <summary>スキップ</summary>
        public event RoutedEventHandler ControlSkip;
        /// <summary>逆スキップ</summary>
        public event RoutedEventHandler ControlReverseSkip;
        /// <summary>ジャンプ</summary>
        public event RoutedEventHandler ControlJump;
        /// <summary>逆ジャンプ</summary>
        public event RoutedEventHandler ControlReverseJump;
        /// <summary>コマ送り</summary>
        public event RoutedEventHandler ControlNextFrame;
        /// <summary>コマ戻し</summary>
        public event RoutedEventHandler ControlPrevFrame;
        /// <summary>一時停止</summary>
        public event RoutedEventHandler ControlTemporaryStop;
        /// <summary>停止</summary>
        public event RoutedEventHandler ControlStop;
        /// <summary>録画開始</summary>
        public event RoutedEventHandler ControlRecStart;
        /// <summary>録画停止</summary>
        public event RoutedEventHandler ControlRecStop;
        /// <summary>ログ出力</summary>
        public event OutputLogEventHandler ControlOutputLog;
        #endregion

        #region プロパティ
        /// <summary>表示日</summary>
        public DateTime DisplayDate
        {
            get { return this._displayDate; }
            private set
            {
                // Keeps only the date part and redraws; unlike ChangeDate, it raises no
                // ControlDateChange.
                this._displayDate = value.Date;
                this.Redraw();
            }
        }

        /// <summary>表示範囲の開始(表示日の0:00、録画機のローカル日時)</summary>
        public DateTime DisplayStartDateTime
        {
            get { return this._displayDate; }
        }

        /// <summary>表示範囲の終了(翌日の0:00)</summary>
        public DateTime DisplayEndDateTime
        {
            // Exclusive end: the range is half-open, so midnight of the next day is outside.
            get { return this._displayDate.AddDays(1); }
        }

        /// <summary>ジャンプ間隔の選択位置</summary>
        public int JumpIntervalIndex
        {
            get
            {
                // Reads the first visible setting panel's box, falling back to the first box when
                // none is visible (for example before the control is shown). The result is an
                // index from 0 to 4 into the fixed items, not the number shown.
                ComboBox visible = this._jumpIntervals.FirstOrDefault(x => x.IsVisible) ?? this._jumpIntervals[0];
                return visible.SelectedIndex;
            }
        }

        /// <summary>日付形式(AsDateFormatの値)</summary>
        public int DateFormat { get; set; }

        /// <summary>時刻表記(24時間表記の時true)</summary>
        public bool TimeFormat { get; set; } = true;

        /// <summary>録画区間の最小描画幅(ピクセル)</summary>
        public int RecordingEventMinimumSize { get; set; } = 1;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TimeLineControl()
        {
            DockPanel root = new DockPanel();

            // 表示日
            StackPanel datePanel = new StackPanel { Orientation = Orientation.Horizontal };
            // Previous and next day go through ChangeDate, so the host is asked to reload data for
            // the new day.
            datePanel.Children.Add(this.CreateButton("PrevDate", "<", (s, e) => this.ChangeDate(this._displayDate.AddDays(-1))));
            datePanel.Children.Add(this._dateText);
            datePanel.Children.Add(this.CreateButton("NextDate", ">", (s, e) => this.ChangeDate(this._displayDate.AddDays(1))));
            // The top and bottom panels are docked before the scroll viewer is added last, so the
            // scroll viewer fills the remaining space.
            DockPanel.SetDock(datePanel, Dock.Top);
            root.Children.Add(datePanel);

            // 操作ボタン
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal };
            this._playGrid.Children.Add(this.CreateButton("ReverseJump", "|<<", (s, e) => this.ControlReverseJump?.Invoke(s, e)));
            this._playGrid.Children.Add(this.CreateButton("ReverseSkip", "<<|", (s, e) => this.ControlReverseSkip?.Invoke(s, e)));
            this._playGrid.Children.Add(this.CreateButton("ReverseHighSpeedPlay", "<<", (s, e) => this.ControlReverseHighSpeedPlay?.Invoke(s, e)));
            this._playGrid.Children.Add(this.CreateButton("PrevFrame", "<|", (s, e) => this.ControlPrevFrame?.Invoke(s, e)));
            this._playGrid.Children.Add(this.CreateButton("ReversePlay", "<", (s, e) => this.ControlReversePlay?.Invoke(s, e)));
            this._playGrid.Children.Add(this.CreateButton("TemporaryStop", "||", (s, e) => this.ControlTemporaryStop?.Invoke(s, e)));
            this._playGrid.Children.Add(this.CreateButton("Stop", "[]", (s, e) => this.ControlStop?.Invoke(s, e)));
            this._playGrid.Children.Add(this.CreateButton("Play", ">", (s, e) => this.ControlPlay?.Invoke(s, e)));
            this._playGrid.Children.Add(this.CreateButton("NextFrame", "|>", (s, e) => this.ControlNextFrame?.Invoke(s, e)));
            this._playGrid.Children.Add(this.CreateButton("HighSpeedPlay", ">>", (s, e) => this.ControlHighSpeedPlay?.Invoke(s, e)));
            this._playGrid.Children.Add(this.CreateButton("Skip", "|>>", (s, e) => this.ControlSkip?.Invoke(s, e)));
            this._playGrid.Children.Add(this.CreateButton("Jump", ">>|", (s, e) => this.ControlJump?.Invoke(s, e)));
            this._recordingGrid.Children.Add(this.CreateButton("RecStart", "REC", (s, e) => this.ControlRecStart?.Invoke(s, e)));
            this._recordingGrid.Children.Add(this.CreateButton("RecStop", "REC[]", (s, e) => this.ControlRecStop?.Invoke(s, e)));
            buttons.Children.Add(this._playGrid);
            buttons.Children.Add(this._recordingGrid);
            for (int i = 0; i < this._settingGrids.Length; i++)
            {
                // Each panel gets its own box with fixed entries, starting at index 0.
                ComboBox jumpInterval = new ComboBox { ItemsSource = new[] { "1", "2", "3", "4", "5" }, SelectedIndex = 0 };
                this._jumpIntervals.Add(jumpInterval);
                this._settingGrids[i].Children.Add(jumpInterval);
                Button setupA = this.CreateButton("SetupA", "A", (s, e) => this.ControlSetupA?.Invoke(s, e));
                // SetupB sends the selected camera's line, which is null when no camera is
                // selected or none matches.
                Button setupB = this.CreateButton("SetupB", "B", (s, e) => this.ControlSetupB?.Invoke(s, new TimeLineControlEventArgs { TimeLineData = this.GetLine(this._selectedCameraID) }));
                this._setupAButtons.Add(setupA);
                this._setupBButtons.Add(setupB);
                this._settingGrids[i].Children.Add(setupA);
                this._settingGrids[i].Children.Add(setupB);
                buttons.Children.Add(this._settingGrids[i]);
            }
            DockPanel.SetDock(buttons, Dock.Bottom);
            root.Children.Add(buttons);

            // 行(カメラ名と録画区間)
            this._rowsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(NAME_WIDTH) });
            this._rowsGrid.ColumnDefinitions.Add(new ColumnDefinition());
            // The name column is column 0 by default; the canvas takes the remaining width.
            Grid.SetColumn(this._canvas, 1);
            this._rowsGrid.Children.Add(this._names);
            this._rowsGrid.Children.Add(this._canvas);
            this._scroll.Content = this._rowsGrid;
            this._scroll.ScrollChanged += this.Scroll_ScrollChanged;
            root.Children.Add(this._scroll);

            // Bar and seek positions scale with canvas width, so a resize redraws them; the first
            // layout pass also triggers the first real drawing, because width is 0 before it.
            this._canvas.SizeChanged += (s, e) => this.Redraw();
            this._canvas.MouseLeftButtonDown += this.Canvas_MouseLeftButtonDown;
            this.Content = root;
            this.Redraw();
        }

        #region データ
        /// <summary>
        /// タイムラインの行を作り直す(データ取得開始)
        /// </summary>
        /// <param name="areaCount">行数</param>
        public void InitTimeLineData(int areaCount)
        {
            this.OutputLog("InitTimeLineData", "areaCount=" + areaCount);
            // Replaces all rows with empty models numbered 0 to areaCount-1; a count of 0 or less
            // leaves no rows, and the canvas keeps a one-row height.
            this._lines.Clear();
            for (int i = 0; i < areaCount; i++)
            {
                this._lines.Add(new TimeLineDataModel { Line = i });
            }
            this.Redraw();
        }

        /// <summary>
        /// 取得できた行データを反映する
        /// </summary>
        /// <param name="tlDataList">行データ</param>
        public void SetTimeLineData(Collection<TimeLineDataModel> tlDataList)
        {
            foreach (TimeLineDataModel data in tlDataList)
            {
                while (this._lines.Count <= data.Line)
                {
                    this._lines.Add(new TimeLineDataModel { Line = this._lines.Count });
                }
                this._lines[data.Line] = data;
            }
            this.Redraw();
        }

        /// <summary>
        /// データ取得完了
        /// </summary>
        public void CompleteTimeLineData()
        {
            // Adds nothing to the data; it logs the row count and redraws.
            this.OutputLog("CompleteTimeLineData", "lines=" + this._lines.Count);
            this.Redraw();
        }

        /// <summary>
        /// カメラを選択状態にする
        /// </summary>
        /// <param name="cameraID">カメラID</param>
        public void SelectCamera(int cameraID)
        {
            // Redraws with the selection highlight; nothing is raised back to the host.
            this._selectedCameraID = cameraID;
            this.Redraw();
        }
        #endregion

        #region 表示設定
        /// <summary>設定ボタンAの表示</summary>
        public void SetBtnSetupGridAVisible(bool visible)
        {
            this._setupAButtons.ForEach(x => x.Visibility = visible ? Visibility.Visible : Visibility.Collapsed);
        }

        /// <summary>設定ボタンBの表示</summary>
        public void SetBtnSetupGridBVisible(bool visible)
        {
            this._setupBButtons.ForEach(x => x.Visibility = visible ? Visibility.Visible : Visibility.Collapsed);
        }

        /// <summary>録画ボタンの表示</summary>
        public void SetRecordingGridVisible(bool visible)
        {
            this._recordingGrid.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>設定欄(0または1)の表示</summary>
        public void SetSettingGridVisible(int index, bool visible)
        {
            // Indexes other than 0 and 1 are ignored.
            if (index >= 0 && index < this._settingGrids.Length)
            {
                this._settingGrids[index].Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// シークバーの表示
        /// </summary>
        /// <param name="visible">表示する時true</param>
        /// <param name="resetPosition">位置を消す時true</param>
        public void SetSeekBarVisible(bool visible, bool resetPosition)
        {
            if (resetPosition)
            {
                // Clearing the stored position keeps the line from coming back on the next redraw
                // even if it is made visible.
                this._seekLocalTime = null;
            }
            // Hidden rather than collapsed; the line is drawn only when Redraw finds a position
            // inside the display day.
            this._seekBar.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
            this.Redraw();
        }

        /// <summary>行クリックによる再生位置指定の有効/無効</summary>
        public void ControlEnable_SeekBar(bool enable)
        {
            this._seekBarEnable = enable;
        }

        /// <summary>シークバーの色</summary>
        public void SetSeekBarColor(Color color)
        {
            this._seekBar.Stroke = new SolidColorBrush(color);
        }

        /// <summary>
        /// 日時が表示範囲内か
        /// </summary>
        /// <param name="gmt">GMT</param>
        /// <param name="timeZone">タイムゾーン(分)</param>
        /// <param name="summerTime">サマータイム中</param>
        /// <returns>表示範囲内の時true</returns>
        public bool CheckDateTimeDisplay(DateTime gmt, int timeZone, bool summerTime)
        {
            DateTime local = new AsDateTime(gmt, timeZone, summerTime).LocalTime;
            // Tests the converted local time against the half-open display range.
            return local >= this.DisplayStartDateTime && local < this.DisplayEndDateTime;
        }

        /// <summary>
        /// シークバーを再生位置に置く
        /// </summary>
        /// <param name="gmt">GMT</param>
        /// <param name="timeZone">タイムゾーン(分)</param>
        /// <param name="summerTime">サマータイム中</param>
        /// <param name="forceSyncMove">表示範囲外の時、表示日を再生位置の日に変える時true</param>
        public void SetSeekBarPositionFromDateTime(DateTime gmt, int timeZone, bool summerTime, bool forceSyncMove)
        {
            DateTime local = new AsDateTime(gmt, timeZone, summerTime).LocalTime;
            // Stored even when outside the display day; it is then kept but not drawn until that
            // day is shown.
            this._seekLocalTime = local;
            if (forceSyncMove && !this.CheckDateTimeDisplay(gmt, timeZone, summerTime))
            {
                // ChangeDate also raises ControlDateChange, so the host reloads data for the
                // position's day.
                this.ChangeDate(local.Date);
            }
            else
            {
                this.Redraw();
            }
        }

        /// <summary>
        /// 再生終了: シークバーを消し、表示日を今日に戻す
        /// </summary>
        public void SetPlayDateDefault()
        {
            this._seekLocalTime = null;
            // Clears the seek position and returns to today through the property setter, which
            // redraws but raises no date-change event.
            this.DisplayDate = DateTime.Today;
        }

        /// <summary>再生ボタンのツールチップ</summary>
        public void SetToolTipText_Play(string text) { this.SetToolTip("Play", text); }
        /// <summary>逆再生ボタンのツールチップ</summary>
        public void SetToolTipText_RevPlay(string text) { this.SetToolTip("ReversePlay", text); }
        /// <summary>早送りボタンのツールチップ</summary>
        public void SetToolTipText_HighPlay(string text) { this.SetToolTip("HighSpeedPlay", text); }
        /// <summary>早戻しボタンのツールチップ</summary>
        public void SetToolTipText_RevHigh(string text) { this.SetToolTip("ReverseHighSpeedPlay", text); }
        /// <summary>スキップボタンのツールチップ</summary>
        public void SetToolTipText_Skip(string text) { this.SetToolTip("Skip", text); }
        /// <summary>逆スキップボタンのツールチップ</summary>
        public void SetToolTipText_RevSkip(string text) { this.SetToolTip("ReverseSkip", text); }
        /// <summary>コマ送りボタンのツールチップ</summary>
        public void SetToolTipText_NextFrame(string text) { this.SetToolTip("NextFrame", text); }
        /// <summary>コマ戻しボタンのツールチップ</summary>
        public void SetToolTipText_PrevFrame(string text) { this.SetToolTip("PrevFrame", text); }
        /// <summary>一時停止ボタンのツールチップ</summary>
        public void SetToolTipText_TemporaryStop(string text) { this.SetToolTip("TemporaryStop", text); }
        /// <summary>停止ボタンのツールチップ</summary>
        public void SetToolTipText_Stop(string text) { this.SetToolTip("Stop", text); }
        /// <summary>逆ジャンプボタンのツールチップ</summary>
        public void SetToolTipText_PrevJump(string text) { this.SetToolTip("ReverseJump", text); }
        /// <summary>ジャンプボタンのツールチップ</summary>
        public void SetToolTipText_Jump(string text) { this.SetToolTip("Jump", text); }
        /// <summary>設定ボタンAのツールチップ</summary>
        public void SetToolTipText_SetupA(string text) { this._setupAButtons.ForEach(x => x.ToolTip = text); }
        /// <summary>設定ボタンBのツールチップ</summary>
        public void SetToolTipText_SetupB(string text) { this._setupBButtons.ForEach(x => x.ToolTip = text); }
        /// <summary>録画開始ボタンのツールチップ</summary>
        public void SetToolTipText_RecStart(string text) { this.SetToolTip("RecStart", text); }
        /// <summary>録画停止ボタンのツールチップ</summary>
        public void SetToolTipText_RecStop(string text) { this.SetToolTip("RecStop", text); }
        #endregion

        #region 内部処理
        private Button CreateButton(string name, string content, RoutedEventHandler click)
        {
            Button button = new Button { Content = content, MinWidth = 24 };
            button.Click += (s, e) =>
            {
                // Every button logs its name with a null message before its handler runs.
                this.OutputLog(name + "_Click", null);
                click(s, e);
            };
            this._buttons[name] = button;
            return button;
        }

        private void SetToolTip(string name, string text)
        {
            this._buttons[name].ToolTip = text;
        }

        private TimeLineDataModel GetLine(int cameraID)
        {
            // Returns null for -1, so "no selection" never matches a row whose CameraID is -1.
            return this._lines.FirstOrDefault(x => x.CameraID == cameraID && cameraID != -1);
        }

        /// <summary>
        /// 表示日を変えて利用側にデータの再取得を求める
        /// </summary>
        private void ChangeDate(DateTime date)
        {
            this.DisplayDate = date;
            this.OutputLog("ChangeDate", date.ToString("yyyy/MM/dd"));
            // Sends the date-only value that the setter stored.
            this.ControlDateChange?.Invoke(this, new TimeLineControlEventArgs { RequestTime = this._displayDate });
        }

        /// <summary>
        /// 行のクリック: その行のカメラを選び、クリック位置の時刻へ移動する
        /// </summary>
        private void Canvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point point = e.GetPosition(this._canvas);
            // Integer division by the row height picks the row; for example, a click at Y 45 gives
            // row 2.
            int line = (int)(point.Y / ROW_HEIGHT);
            // Clicks below the last row, or before the canvas has a width, are ignored.
            if (line < 0 || line >= this._lines.Count || this._canvas.ActualWidth <= 0)
            {
                return;
            }
            TimeLineDataModel data = this._lines[line];
            // Raises a selection change only for a different, real camera; the highlight moves
            // only when the host calls SelectCamera.
            if (data.CameraID != this._selectedCameraID && data.CameraID != -1)
            {
                this.ControlSelectedCameraChange?.Invoke(this, new TimeLineControlEventArgs { TimeLineData = data });
            }
            if (!this._seekBarEnable)
            {
                return;
            }
            // Maps X across the 86,400 seconds of the day, rounded down to a whole second; at X
            // 480 on a 960-pixel canvas this is 43,200 seconds, so 12:00:00 on the display day.
            DateTime local = this.DisplayStartDateTime.AddSeconds(Math.Floor(point.X / this._canvas.ActualWidth * 86400));
            // 録画機のタイムゾーン・サマータイムは録画区間のもの(区間の無い行はこのPCのもの)
            TimeLineInfoResult info = data.TimeLineInfoColl.FirstOrDefault(x => x.Start <= local && local <= x.Fin) ?? data.TimeLineInfoColl.FirstOrDefault();
            // Without any interval the PC's standard offset in minutes and its daylight flag at
            // that time are used.
            int timeZone = info != null ? info.Tzn : (int)TimeZoneInfo.Local.BaseUtcOffset.TotalMinutes;
            bool summerTime = info != null ? info.Dst : TimeZoneInfo.Local.IsDaylightSavingTime(local);
            AsDateTime request = AsDateTime.FromLocalTime(local, timeZone, summerTime);
            this.OutputLog("Canvas_MouseLeftButtonDown", local.ToString("yyyy/MM/dd HH:mm:ss"));
            // RequestTime is the Gmt value of AsDateTime built from the clicked local time, and
            // the zone and flag used go with it so the host can reproduce the conversion.
            this.ControlGoToDate?.Invoke(this, new TimeLineControlEventArgs { TimeLineData = data, RequestTime = request.Gmt, TimeZone = timeZone, SummerTime = summerTime });
        }

        private void Scroll_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Offset divided by the row height, truncated; an offset of 59 pixels gives top row 2.
            int topLine = (int)(this._scroll.VerticalOffset / ROW_HEIGHT);
            // ScrollChanged also fires for size and horizontal changes, so the event is raised
            // only when the top row differs.
            if (topLine != this._topLine)
            {
                this._topLine = topLine;
                this.ControlTopLineChange?.Invoke(this, new TimeLineControlEventArgs { TopLine = topLine });
            }
        }

        /// <summary>
        /// 行・録画区間・シークバーを描き直す
        /// </summary>
        private void Redraw()
        {
            AsDateFormatter formatter = new AsDateFormatter((AsDateFormat)this.DateFormat, this.TimeFormat);
            string dateTime = formatter.FormatDateTime(this._displayDate);
            // Keeps the text before the first space, which is the date part of the formatted date
            // and time.
            this._dateText.Text = dateTime.Split(' ')[0];

            // Both panels are cleared, including the seek line, which is added back at the end
            // only if it falls inside the day.
            this._names.Children.Clear();
            this._canvas.Children.Clear();
            double width = this._canvas.ActualWidth;
            // At least one row high, so the canvas keeps a height when there are no rows.
            this._canvas.Height = Math.Max(1, this._lines.Count) * ROW_HEIGHT;
            for (int i = 0; i < this._lines.Count; i++)
            {
                TimeLineDataModel data = this._lines[i];
                bool selected = data.CameraID != -1 && data.CameraID == this._selectedCameraID;
                TextBlock name = new TextBlock { Text = data.CameraName ?? string.Empty, Height = ROW_HEIGHT, Background = selected ? SELECTED_BRUSH : Brushes.Transparent };
                // The model's Icon colours the name text only when it is a Brush; other values are
                // ignored.
                if (data.Icon is Brush)
                {
                    name.Foreground = (Brush)data.Icon;
                }
                TimeLineDataModel clicked = data;
                // A name click raises a selection request for its row only when the row has a
                // camera ID; the highlight still waits for SelectCamera.
                name.MouseLeftButtonDown += (s, e) =>
                {
                    if (clicked.CameraID != -1)
                    {
                        this.ControlSelectedCameraChange?.Invoke(this, new TimeLineControlEventArgs { TimeLineData = clicked });
                    }
                };
                this._names.Children.Add(name);
                if (selected)
                {
                    // The selected row's background spans the full canvas width behind the bars,
                    // which are added after it.
                    Rectangle back = new Rectangle { Width = Math.Max(0, width), Height = ROW_HEIGHT, Fill = SELECTED_BRUSH };
                    Canvas.SetTop(back, i * ROW_HEIGHT);
                    this._canvas.Children.Add(back);
                }
                // Rows with TimeLineFlg false show a name but no bars, and no bars are drawn
                // before the canvas has a width.
                if (!data.TimeLineFlg || width <= 0)
                {
                    continue;
                }
                foreach (TimeLineInfoResult info in data.TimeLineInfoColl)
                {
                    // Each interval is clipped to the display day; an interval entirely outside it
                    // ends up with fin before start and is skipped, while a zero-length one is
                    // kept.
                    DateTime start = info.Start < this.DisplayStartDateTime ? this.DisplayStartDateTime : info.Start;
                    DateTime fin = info.Fin > this.DisplayEndDateTime ? this.DisplayEndDateTime : info.Fin;
                    if (fin < start)
                    {
                        continue;
                    }
                    // Seconds from midnight scaled to width; on a 1,200-pixel canvas, 06:00 gives
                    // 21,600/86,400 x 1,200 = 300 pixels.
                    double x = (start - this.DisplayStartDateTime).TotalSeconds / 86400 * width;
                    // A 30-minute interval on 1,200 pixels is 25 pixels wide; anything narrower
                    // than RecordingEventMinimumSize is widened to it so short recordings stay
                    // visible.
                    double w = Math.Max(this.RecordingEventMinimumSize, (fin - start).TotalSeconds / 86400 * width);
                    // Bars are 4 pixels shorter than the row and offset by 2, which leaves a gap
                    // between rows.
                    Rectangle rect = new Rectangle { Width = w, Height = ROW_HEIGHT - 4, Fill = RECORDING_BRUSH, IsHitTestVisible = false };
                    Canvas.SetLeft(rect, x);
                    Canvas.SetTop(rect, i * ROW_HEIGHT + 2);
                    this._canvas.Children.Add(rect);
                }
            }
            // The seek line is drawn only for a stored position inside the half-open display day
            // and once the canvas has a width.
            if (this._seekLocalTime.HasValue && this._seekLocalTime.Value >= this.DisplayStartDateTime && this._seekLocalTime.Value < this.DisplayEndDateTime && width > 0)
            {
                double x = (this._seekLocalTime.Value - this.DisplayStartDateTime).TotalSeconds / 86400 * width;
                this._seekBar.X1 = x;
                this._seekBar.X2 = x;
                this._seekBar.Y1 = 0;
                // Spans the full canvas height, crossing every row.
                this._seekBar.Y2 = this._canvas.Height;
                this._canvas.Children.Add(this._seekBar);
            }
        }

        private void OutputLog(string methodName, string message)
        {
            this.ControlOutputLog?.Invoke(this, new OutputLogEventArgs(CLASS_NAME, methodName, message));
        }
        #endregion
    }
}
