/*
 * Schedules an automatic PC restart daily, weekly or monthly at a configured time and triggers it
 * through the application's shutdown path. The constructor checks the mode and time settings. Only
 * if both are usable does it compute the first due time and start a one-second polling tick. Each
 * tick stops the timer, then either restarts it when the time has not come, shows a delay dialog,
 * or reboots at once. The dialog's close event either reboots or moves the due time one period
 * forward and resumes polling.
 */
using System;
using System.Globalization;
using System.Windows.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.SystemManagementLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Timer
{
    /// <summary>
    /// PC自動再起動用タイマー(POケース)
    /// </summary>
    public class PcAutoRebootTimer : DispatcherTimer
    {
        #region 定数
        /// <summary> 時刻指定で指定する場合の最大最小値(1日を分で指定 0:00～23:59) </summary>
        private const int AUTOREBOOT_RANGE_MAX = 1440;
        private const int AUTOREBOOT_RANGE_MIN = 0;

        /// <summary> ﾀﾞｲｱﾛｸﾞ表示までの時間の最大最小値(秒で指定 30～300) </summary>
        private const int AUTOREBOOT_DELAYTIME_MIN = 30;
        private const int AUTOREBOOT_DELAYTIME_MAX = 300;

        /// <summary> ﾓｰﾄﾞ値 </summary>
        private const int AUTOREBOOT_MODE_EVERYDAY = 1;
        private const int AUTOREBOOT_MODE_WEEKLY = 2;
        private const int AUTOREBOOT_MODE_MONTHLY = 3;

        /// <summary> ﾀｲﾏｰ ｲﾝﾀｰﾊﾞﾙ(秒数) ※ｲﾍﾞﾝﾄ開始時刻は秒指定無し </summary>
        private const int AUTOREBOOT_TIMER_INTERVAL = 1;
        #endregion

        /// <summary>
        /// Next due time; set by GetRebootDateTime at construction and advanced by
        /// GetNextRebootDateTime after a cancelled dialog.
        /// </summary>
        private DateTime _rebootDateTime;
        private MasterWindow _master;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="master">参照用フォームメインフォームクラス</param>
        public PcAutoRebootTimer(MasterWindow master)
        {
            // A mode outside 1 to 3 returns before Interval and the Tick handler are set, so the
            // timer is never started.
            if (ConstantManager.Instance.GetAsInt("PcAutoReboot_Mode") < AUTOREBOOT_MODE_EVERYDAY ||
                ConstantManager.Instance.GetAsInt("PcAutoReboot_Mode") > AUTOREBOOT_MODE_MONTHLY)
            {
                // 毎日以下の値の場合かつ月以上の値の場合は何もしない
                return;
            }

            try
            {
                ConstantManager.Instance.GetAsInt("PcAutoReboot_Delay");
                // The time is parsed with the invariant culture, e.g. "03:30" gives 210 minutes; a
                // parse failure is caught below and also leaves the timer unstarted.
                TimeSpan startTimeSpan = TimeSpan.Parse(ConstantManager.Instance.GetAsString("PcAutoReboot_Time"), CultureInfo.InvariantCulture);
                // Only 0 to 1439 minutes, i.e. 0:00 to 23:59, is accepted; 1440 or more returns
                // without starting.
                if (startTimeSpan.TotalMinutes < AUTOREBOOT_RANGE_MIN ||
                    startTimeSpan.TotalMinutes >= AUTOREBOOT_RANGE_MAX)
                {
                    // 開始時刻が最大最小値外の場合は何もしない
                    return;
                }

                // 自動再起動用タイマーの設定
                this._master = master;
                this._rebootDateTime = this.GetRebootDateTime(); // 起動予定時刻取得
                // Polling every second means the reboot begins within about a second of the due
                // time.
                this.Interval = new TimeSpan(0, 0, AUTOREBOOT_TIMER_INTERVAL);
                this.Tick += this.AutoRebootTimer_Tick;
                this.Start();
            }
            catch (Exception ex)
            {
                APLog.Print(nameof(PcAutoRebootTimer), APLog.LogLevel.DEBUG, "PcAutoRebootTimer() error：" + ex.Message + "、StackTrace：" + ex.StackTrace);
                // 開始時刻(時:分形式)を数値へ変換する際、想定外の値がｺﾝﾌｨｸﾞにあった場合は何もしない
            }
        }

        /// <summary>
        /// 自動再起動用タイマ イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AutoRebootTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps ticks from arriving while the dialog is open; the not-yet-due
            // branch restarts the timer here, and the dialog path restarts it only on Cancel.
            this.Stop();

            APLog.Print(nameof(PcAutoRebootTimer), APLog.LogLevel.DEBUG, "AutoRebootTimer_Tick()");

            // 停止予定時刻を現在時刻が上回っていたら再起動する
            if (this._rebootDateTime <= DateTime.Now)
            {
                // A delay of -1 or less reboots at once; any other value shows the dialog with the
                // delay clamped to 30 to 300 seconds, e.g. 0 becomes 30 and 600 becomes 300.
                if (ConstantManager.Instance.GetAsInt("PcAutoReboot_Delay") > -1)
                {
                    int delayTime = ConstantManager.Instance.GetAsInt("PcAutoReboot_Delay");
                    if (delayTime < AUTOREBOOT_DELAYTIME_MIN)
                    {
                        delayTime = AUTOREBOOT_DELAYTIME_MIN;
                    }
                    else if (delayTime > AUTOREBOOT_DELAYTIME_MAX)
                    {
                        delayTime = AUTOREBOOT_DELAYTIME_MAX;
                    }

                    // 遅延ﾀﾞｲｱﾛｸﾞを表示する
                    RebootDialogForm dialog = new(delayTime);
                    dialog.FormClosed += RebootDialogForm_Closed;
                    // Show is modeless, so the tick returns at once and the outcome is handled in
                    // RebootDialogForm_Closed.
                    dialog.Show(this._master);
                }
                else
                {
                    // 再起動
                    AutoReboot();
                }
            }
            else
            {
                this.Start();
            }
        }

        /// <summary>
        /// 自動再起動遅延ﾀﾞｲｱﾛｸﾞ 終了イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RebootDialogForm_Closed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            APLog.Print(nameof(PcAutoRebootTimer), APLog.LogLevel.DEBUG, "RebootDialogForm_Closed() : " + ((RebootDialogForm)sender).DialogResult);

            // OKのとき自動停止処理実行
            if (((RebootDialogForm)sender).DialogResult != System.Windows.Forms.DialogResult.Cancel)
            {
                // 再起動
                AutoReboot();
            }
            else
            {
                // On Cancel the due time moves one period past the cancelled one, not past now: a
                // daily 03:30 cancelled at 03:31 becomes 03:30 the next day.
                this._rebootDateTime = this.GetNextRebootDateTime(this._rebootDateTime);
                APLog.Print(nameof(PcAutoRebootTimer), APLog.LogLevel.DEBUG, "RebootDialogForm_Closed() : NextTime = " + this._rebootDateTime.ToString());
                this.Start();
            }

            ((RebootDialogForm)sender).Dispose();
            sender = null;
        }

        /// <summary>
        /// PCを再起動する
        /// </summary>
        public void AutoReboot()
        {
            APLog.Print(nameof(PcAutoRebootTimer), APLog.LogLevel.DEBUG, "AutoReboot()");

            // The flag is set before the closing handler is called directly with a new,
            // uncancelled event argument.
            this._master.FrmClosingFlg = true;

            this._master.MasterWindow_Closing(null, new System.ComponentModel.CancelEventArgs());

            // ClosedException is in effect when Start(true) runs, and the close type is switched
            // to ClosedNormal right after.
            ShutdownManagement.Instance.ClosedOperation = ClosedOperationType.ClosedException;
            ShutdownManagement.Instance.Start(true);

            //Bug修正：自動再起動でPCがシャットダウンしてしまう段階で電源を切らず再起動に設定しておく
            ShutdownManagement.Instance.ClosedOperation = ClosedOperationType.ClosedNormal;
        }

        /// <summary>
        /// 次回自動再起動日時の取得
        /// </summary>
        /// <returns>次回自動再起動日時</returns>
        private DateTime GetRebootDateTime()
        {
            // The due time starts as today's date plus the configured time; each mode then moves
            // it to the first matching moment after now.
            TimeSpan startTimeSpan = TimeSpan.Parse(ConstantManager.Instance.GetAsString("PcAutoReboot_Time"), CultureInfo.InvariantCulture);
            DateTime nextStartDateTime = DateTime.Now.Date + startTimeSpan;

            int mode = ConstantManager.Instance.GetAsInt("PcAutoReboot_Mode");
            switch (mode)
            {
                case AUTOREBOOT_MODE_EVERYDAY:
                    // 毎日
                    if (nextStartDateTime <= DateTime.Now)
                    {
                        nextStartDateTime = nextStartDateTime.AddDays(1);
                    }
                    break;

                case AUTOREBOOT_MODE_WEEKLY:
                    // 曜日
                    int adjustWeek = ConstantManager.Instance.GetAsInt("PcAutoReboot_DayOfWeek") - (int)nextStartDateTime.DayOfWeek;
                    // PcAutoReboot_DayOfWeek is compared on the DayOfWeek scale, where Sunday is
                    // 0; e.g. setting 1 on a Wednesday (3) gives -2, this week's Monday, which is
                    // past and so moves 7 days ahead to next Monday.
                    nextStartDateTime = nextStartDateTime.AddDays(adjustWeek);
                    if (nextStartDateTime <= DateTime.Now)
                    {
                        nextStartDateTime = nextStartDateTime.AddDays(7);
                    }
                    break;

                case AUTOREBOOT_MODE_MONTHLY:
                    // 月毎
                    int day = ConstantManager.Instance.GetAsInt("PcAutoReboot_Day");
                    day = day < 1 ? 1 : day;
                    day = day > 31 ? 31 : day;
                    // The day is clamped to 1 to 31 first; the date is rebuilt only when today is
                    // not already that day.
                    if (nextStartDateTime.Day != day)
                    {
                        // 現在月のDayが存在しない場合は自動で変わってしまう為、数値入力で対応
                        int month = DateTime.Now.Month;
                        // Starting from the current month, a month shorter than day makes the
                        // constructor throw and the loop tries the next month; with day 31 in
                        // April it lands on May 31. Since day is at most 31, December always
                        // succeeds, so the loop ends within the year.
                        while (true)
                        {
                            try
                            {
                                nextStartDateTime = new DateTime(DateTime.Now.Year, month, day) + startTimeSpan;
                            }
                            catch
                            {
                                month++;
                                continue;
                            }
                            break;
                        }
                    }
                    // If the result is already past, one month is added; AddMonths clamps to that
                    // month's last day, e.g. January 31 becomes February 28 or 29.
                    if (nextStartDateTime <= DateTime.Now)
                    {
                        nextStartDateTime = nextStartDateTime.AddMonths(1);
                    }
                    break;

                default:
                    break;
            }

            APLog.Print(nameof(PcAutoRebootTimer), APLog.LogLevel.DEBUG, "GetRebootDateTime() RebootDateTime = " + nextStartDateTime.ToString());
            return nextStartDateTime;
        }

        /// <summary>
        /// 次回自動再起動日時の取得（今回日時から「一日」「一週間」「一か月」後の時刻を返す）
        /// </summary>
        /// <param name="prevRebootDateTime">今回自動再起動日時</param>
        /// <returns>次回自動再起動日時</returns>
        private DateTime GetNextRebootDateTime(DateTime prevRebootDateTime)
        {
            // Unlike GetRebootDateTime, this steps from the previous due time rather than from
            // now.
            DateTime nextRebootDateTime = prevRebootDateTime;

            int mode = ConstantManager.Instance.GetAsInt("PcAutoReboot_Mode");
            switch (mode)
            {
                case AUTOREBOOT_MODE_EVERYDAY:
                    // 毎日
                    nextRebootDateTime = nextRebootDateTime.AddDays(1);
                    break;

                case AUTOREBOOT_MODE_WEEKLY:
                    // 曜日
                    nextRebootDateTime = nextRebootDateTime.AddDays(7);
                    break;

                case AUTOREBOOT_MODE_MONTHLY:
                    // 月毎
                    nextRebootDateTime = nextRebootDateTime.AddMonths(1);

                    int day = ConstantManager.Instance.GetAsInt("PcAutoReboot_Day");
                    day = day < 1 ? 1 : day;
                    day = day > 31 ? 31 : day;
                    // AddMonths may have clamped the day, e.g. January 31 to February 28; the
                    // configured day is then rebuilt from that month onward, giving March 31 with
                    // the previous hour, minute and second, and the year taken from the current
                    // date.
                    if (nextRebootDateTime.Day != day)
                    {
                        // 現在月のDayが存在しない場合は自動で変わってしまう為、数値入力で対応
                        int month = nextRebootDateTime.Month;
                        while (true)
                        {
                            try
                            {
                                nextRebootDateTime = new DateTime(DateTime.Now.Year, month, day, prevRebootDateTime.Hour, prevRebootDateTime.Minute, prevRebootDateTime.Second);
                            }
                            catch
                            {
                                month++;
                                continue;
                            }
                            break;
                        }
                    }
                    break;

                default:
                    break;
            }

            APLog.Print(nameof(PcAutoRebootTimer), APLog.LogLevel.DEBUG, "GetNextRebootDateTime() RebootDateTime = " + nextRebootDateTime.ToString());
            return nextRebootDateTime;
        }
    }
}
