using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lorvolin.Bus.Asx.FW.DateLib;

namespace Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.DateTimeControl
{
    /// <summary>
    /// 検索期間(開始日時～終了日時)入力コントロール
    /// 日付は日付選択、時刻は「時:分:秒」の入力で、表示形式は利用側の設定(日付形式・12/24時間表記)に従う。
    /// </summary>
    public class DateTimeControl : UserControl
    {
        private const string CLASS_NAME = "DateTimeControl";

        private readonly TextBlock _title = new TextBlock();
        private readonly DatePicker _startDate = new DatePicker();
        private readonly TextBox _startTime = new TextBox { MinWidth = 70 };
        private readonly DatePicker _endDate = new DatePicker();
        private readonly TextBox _endTime = new TextBox { MinWidth = 70 };
        private readonly StackPanel _inputPanel = new StackPanel();

        private AsDateFormat _dateFormat = AsDateFormat.Yyyymmdd;
        private bool _timeNotation = true;

        /// <summary>ログ出力イベント</summary>
        public event OutputLogEventHandler ControlOutputLog;

        /// <summary>タイトル</summary>
        public string ControlTitle
        {
            get { return this._title.Text; }
            set { this._title.Text = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DateTimeControl()
        {
            StackPanel start = new StackPanel { Orientation = Orientation.Horizontal };
            start.Children.Add(this._startDate);
            start.Children.Add(this._startTime);
            StackPanel end = new StackPanel { Orientation = Orientation.Horizontal };
            end.Children.Add(this._endDate);
            end.Children.Add(this._endTime);
            this._inputPanel.Children.Add(start);
            this._inputPanel.Children.Add(end);
            StackPanel panel = new StackPanel();
            panel.Children.Add(this._title);
            panel.Children.Add(this._inputPanel);
            this.Content = panel;
            this.DateTimeInitialize();
        }

        /// <summary>
        /// 日付形式を設定する
        /// </summary>
        /// <param name="dateFormat">日付形式(AsDateFormatの値)</param>
        public void SetDateFormat(int dateFormat)
        {
            this._dateFormat = (AsDateFormat)dateFormat;
            this.OutputLog("SetDateFormat", this._dateFormat.ToString());
        }

        /// <summary>
        /// 時刻表記を設定する
        /// </summary>
        /// <param name="timeNotation">24時間表記の時true</param>
        public void SetTimeFormat(bool timeNotation)
        {
            DateTime start, end;
            bool valid = this.TryGetDateTime(out start, out end);
            this._timeNotation = timeNotation;
            if (valid)
            {
                this._startTime.Text = this.FormatTime(start);
                this._endTime.Text = this.FormatTime(end);
            }
        }

        /// <summary>
        /// 初期値(今日の0:00:00～23:59:59)に戻す
        /// </summary>
        public void DateTimeInitialize()
        {
            DateTime today = DateTime.Today;
            this._startDate.SelectedDate = today;
            this._endDate.SelectedDate = today;
            this._startTime.Text = this.FormatTime(today);
            this._endTime.Text = this.FormatTime(today.AddDays(1).AddSeconds(-1));
            this.SetEventDateColor(Color.FromArgb(255, 0x51, 0x51, 0x51));
        }

        /// <summary>
        /// 入力の表示/非表示
        /// </summary>
        /// <param name="visible">表示する時true</param>
        public void SetDateTimeControlVisible(bool visible)
        {
            this._inputPanel.IsEnabled = visible;
        }

        /// <summary>
        /// 入力の文字色(入力エラーの表示)
        /// </summary>
        /// <param name="color">色</param>
        public void SetEventDateColor(Color color)
        {
            SolidColorBrush brush = new SolidColorBrush(color);
            this._startDate.Foreground = brush;
            this._startTime.Foreground = brush;
            this._endDate.Foreground = brush;
            this._endTime.Foreground = brush;
        }

        /// <summary>
        /// 入力中の期間を取得する(このPCのタイムゾーン)
        /// 時刻が読めない時は開始は0:00:00、終了は23:59:59とする。
        /// </summary>
        /// <param name="from">開始日時</param>
        /// <param name="to">終了日時</param>
        public void GetDateTimeOffset(out DateTimeOffset from, out DateTimeOffset to)
        {
            DateTime start, end;
            this.TryGetDateTime(out start, out end);
            from = new DateTimeOffset(start);
            to = new DateTimeOffset(end);
            this.OutputLog("GetDateTimeOffset", from.ToString("o") + " - " + to.ToString("o"));
        }

        private bool TryGetDateTime(out DateTime start, out DateTime end)
        {
            TimeSpan startTime, endTime;
            bool startValid = this.TryParseTime(this._startTime.Text, out startTime);
            bool endValid = this.TryParseTime(this._endTime.Text, out endTime);
            start = (this._startDate.SelectedDate ?? DateTime.Today).Date + (startValid ? startTime : TimeSpan.Zero);
            end = (this._endDate.SelectedDate ?? DateTime.Today).Date + (endValid ? endTime : new TimeSpan(23, 59, 59));
            return startValid && endValid;
        }

        private string FormatTime(DateTime time)
        {
            return time.ToString(this._timeNotation ? "HH:mm:ss" : "hh:mm:ss tt", CultureInfo.InvariantCulture);
        }

        private bool TryParseTime(string text, out TimeSpan time)
        {
            DateTime parsed;
            string[] formats = { "H:mm:ss", "HH:mm:ss", "h:mm:ss tt", "hh:mm:ss tt" };
            if (DateTime.TryParseExact((text ?? string.Empty).Trim(), formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
            {
                time = parsed.TimeOfDay;
                return true;
            }
            time = TimeSpan.Zero;
            return false;
        }

        private void OutputLog(string methodName, string message)
        {
            this.ControlOutputLog?.Invoke(this, new OutputLogEventArgs(CLASS_NAME, methodName, message));
        }
    }
}
