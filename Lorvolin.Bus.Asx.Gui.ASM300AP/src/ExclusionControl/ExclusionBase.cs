/*
 * Per-tab busy counters that track whether an event, a GUI operation or an external control
 * request is in progress. ExclusionControl creates one ExclusionBase per source, and all three
 * share the tab id. Callers raise an instance's count with GetExclusionControl, test it with
 * IsExclusion, and lower it one step at a time with ReleaseExclusionControl or EndExclusionCtlNty.
 * Each nonzero count restarts a one-shot timer whose length comes from a per-source setting; if it
 * fires while the count is still above zero, the count is forced to zero, logged and optionally
 * shown in a message box.
 */
using System;
using System.Timers;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl
{
    /// <summary>
    /// Caller拡張メソッド
    /// </summary>
    public static class CallerExt
    {
        /// <summary>
        /// 発生元を文字列に変換
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Name(this Caller value)
        {
            // Indexed by the numeric value of Caller, so the order here has to match that enum's
            // values 0, 1 and 2; any other value throws IndexOutOfRangeException.
            string[] ret = { "イベント", "GUI     ", "外部制御" };
            return ret[(int)value];
        }
    }

    /// <summary>
    /// 排他制御基底クラス（各クラスのベース）
    /// </summary>
    public class ExclusionBase
    {
        /// <summary>
        /// Backing store for ExclusionControlCount; the timer callback and Close write it directly,
        /// bypassing the setter's timer handling and logging.
        /// </summary>
        private int _exclusionControlCount; // 排他制御用
        private System.Timers.Timer _releaseTimer;

        // プロパティ（詳細はコンストラクタにて）
        protected Caller _callerId;
        protected int _tabId;

        /// <summary>
        /// 排他制御フラグ
        /// </summary>
        protected int ExclusionControlCount
        {
            get
            {
                return _exclusionControlCount;
            }

            // Every assignment drives the release timer: zero stops it, and any nonzero value
            // restarts the full countdown, so each acquire or partial release pushes the forced
            // release further out. Example: with a 10 s timeout, going from 2 to 1 after 8 s gives
            // another full 10 s.
            set
            {
                // 排他制御開始時にタイマ開始
                if (value == 0)
                {
                    _releaseTimer.Stop();
                }
                else
                {
                    // 多重起動の可能性がある為、一度中断させる
                    if (_releaseTimer.Enabled == true)
                    {
                        // Stop followed by Start resets a running System.Timers.Timer, so the
                        // interval counts again from now.
                        _releaseTimer.Stop();
                        _releaseTimer.Start();
                    }
                    else
                    {
                        _releaseTimer.Start();
                    }

                }

                // 排他制御? 状態変化時に、アイドル⇒操作中に変化するタイミングで、状態と変化内容をログ表示する。
                if (value == 1)
                {
                    // Checked before the field is overwritten; only a step from exactly 0 to 1
                    // logs the start, so a jump from 0 to 3 through GetExclusionControl writes no
                    // start entry.
                    if (_exclusionControlCount == 0)
                    {
                        APLog.SeqArrowUserToOpe($"{_callerId.Name()}状態（モニター {_tabId}）：処理中");
                    }
                }

                _exclusionControlCount = value;
                this.Log($"{_callerId.Name()}状態（モニター {_tabId}） {_exclusionControlCount}");

                // 排他制御? 状態変化時に、操作中⇒アイドルに変化するタイミングで、状態と変化内容をログ表示する。
                if (_exclusionControlCount == 0)
                {
                    // Runs on any assignment of 0, after the new value has been stored.
                    APLog.SeqArrowOpeToUser($"{_callerId.Name()}状態（モニター {_tabId}）：処理中 解除");
                }

            }
        }

        private ExclusionBase()
        {
        }

        /// <summary>
        /// ExclusionBase
        /// </summary>
        /// <param name="callerId">呼出し元ID</param>
        public ExclusionBase(Caller callerId, int tabId)
        {
            int timeOutInterval = 0;
            _callerId = callerId;
            _tabId = tabId;
            _releaseTimer = new System.Timers.Timer();

            // Get System Setting
            timeOutInterval = GetTimeOutval(callerId);

            // Configured seconds are converted to milliseconds; GetTimeOutval keeps them within 1
            // to 60, so the interval is 1000 to 60000 ms.
            _releaseTimer.Interval = timeOutInterval * 1000; // 単位mSecに変換
            // One-shot: it fires at most once per Start and recurs only when the setter starts it
            // again.
            _releaseTimer.AutoReset = false;
            // Without a SynchronizingObject, System.Timers.Timer raises Elapsed on a thread-pool
            // thread, not on the UI thread.
            _releaseTimer.Elapsed += (object sender, ElapsedEventArgs e) =>
            {
                if (_exclusionControlCount != 0)
                {
                    // Written to the field directly, so the timer is not restarted and the
                    // setter's release entry is not logged; the next acquire counts up from zero
                    // again.
                    _exclusionControlCount = 0; //　排他制御を強制解除
                    string tmpStr = Environment.NewLine + "★★★★★★★★★★★★★★★★★★★★★★" + Environment.NewLine;
                    tmpStr = tmpStr + $"★　{_callerId.Name()}状態（モニター {_tabId}）：処理中 強制解除";
                    tmpStr = tmpStr + Environment.NewLine + "★★★★★★★★★★★★★★★★★★★★★★" + Environment.NewLine;
                    APLog.RnoteOverUSER(tmpStr);
                    this.Log(tmpStr);

                    // Exclusion Control Error Popup
                    if (this.GetExclusionControlErrorPopup() == true)
                    {
                        System.Windows.MessageBox.Show(tmpStr);
                    }

                    this.Log($"{_callerId.Name()}状態（モニター {_tabId}）：操作中⇒アイドル");
                }
            };
        }

        /// <summary>
        /// 排他制御フラグチェック
        /// </summary>
        /// <returns>排他制御フラグ</returns>
        public bool IsExclusion()
        {
            // True while any acquisition is still unreleased.
            if (this._exclusionControlCount > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 終了通知(失敗したときに、一度だけ解放する)
        /// </summary>
        public void EndExclusionCtlNty()
        {
            // Performs the same single-step release as ReleaseExclusionControl.
            ReleaseExclusionControl();
        }

        /// <summary>
        /// 排他制御解放処理
        /// </summary>
        public void ReleaseExclusionControl()
        {
            // The count never goes below zero: a release at zero only logs an anomaly and
            // optionally shows it. Example: a count of 2 becomes 1 and restarts the timer; 1
            // becomes 0 and stops the timer.
            if (ExclusionControlCount > 0)
            {
                ExclusionControlCount = ExclusionControlCount - 1;
            }
            else
            {
                string tmpStr = Environment.NewLine + "★★★★★★★★★★★★★★★★★★★★★★" + Environment.NewLine;
                tmpStr = tmpStr + $"★　{_callerId.Name()}状態（モニター {_tabId}）：解放異常";
                tmpStr = tmpStr + Environment.NewLine + "★★★★★★★★★★★★★★★★★★★★★★" + Environment.NewLine;
                APLog.RnoteOverUSER(tmpStr);
                this.Log(tmpStr);

                // Exclusion Control Error Popup
                if (this.GetExclusionControlErrorPopup() == true)
                {
                    System.Windows.MessageBox.Show(tmpStr);
                }
            }
        }

        /// <summary>
        /// 排他制御状態取得処理
        /// </summary>
        /// <param name="operationContent"></param>
        public void GetExclusionControl(OperationContent operationContent)
        {
            if (operationContent != null)
            {
                // Adds one per entry in LiveIPAssist.LiveIP, e.g. three entries take a count from
                // 0 to 3, which then needs three releases; a null content changes nothing.
                ExclusionControlCount = ExclusionControlCount + operationContent.LiveIPAssist.LiveIP.Length;
            }
        }

        /// <summary>
        /// 終了通知
        /// </summary>
        public void Close()
        {
            // Clears the count without going through the setter, so neither a release log nor an
            // anomaly is written.
            _releaseTimer.Stop();
            _exclusionControlCount = 0; //　排他制御を強制解除
        }
        /// <summary>
        /// 排他制御フラグ解除用Timeoutval取得処理
        /// </summary>
        /// <returns></returns>
        private int GetTimeOutval(Caller callerId)
        {
            // Kept when the lookup throws, because the assignment never happens, and for a Caller
            // outside the three cases.
            int timeOutval = 10; // default

            try
            {
                switch (callerId)
                {
                    case Caller.Event:
                        timeOutval = Lorvolin.Bus.Asx.FW.Common.ConstantManager.Instance.GetAsInt("ExclusionControlTimeOutEvent");
                        break;
                    case Caller.Gui:
                        timeOutval = Lorvolin.Bus.Asx.FW.Common.ConstantManager.Instance.GetAsInt("ExclusionControlTimeOutGui");
                        break;
                    case Caller.External:
                        timeOutval = Lorvolin.Bus.Asx.FW.Common.ConstantManager.Instance.GetAsInt("ExclusionControlTimeOutExternal");
                        break;
                    default:
                        break;
                }
                // Out-of-range settings fall back as well: both 0 and 90 become 10 s.
                if (timeOutval < 1 || timeOutval > 60)
                {
                    timeOutval = 10; // default
                }
            }
            catch
            {

            }

            return timeOutval;

        }

        /// <summary>
        /// 排他制御フラグ解除用 エラー表示有無取得処理
        /// </summary>
        /// <returns></returns>
        private bool GetExclusionControlErrorPopup()
        {
            int intRet = 0; // default

            try
            {
                // Read on every call rather than stored here; any value other than 1, or a failed
                // read, means no popup.
                intRet = Lorvolin.Bus.Asx.FW.Common.ConstantManager.Instance.GetAsInt("ExclusionControlErrorPopup");

                if (intRet < 0 || intRet > 1)
                {
                    intRet = 0; // default
                }

            }
            catch
            {

            }

            if (intRet == 0)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// ログ出力メソッド
        /// </summary>
        /// <param name="msg"></param>
        private void Log(string msg)
        {
            APLog.PrintEx("状態管理", APLog.LogLevel.Status, msg);
        }
    }

    /// <summary>
    /// 排他制御
    /// </summary>
    public class ExclusionControl
    {
        // 定義する排他制御は以下の３種類
        private ExclusionBase _event; // イベント補足時
        /// <summary>
        /// Each source gets its own counter, timer and timeout, so one source being busy never
        /// changes another's count.
        /// </summary>
        private ExclusionBase _gui; // GUI手動操作時
        private ExclusionBase _externalRemote;//外部制御受付時

        // プロパティ
        public ExclusionBase Event { get => _event; }
        public ExclusionBase Gui { get => _gui; }
        public ExclusionBase ExternalRemote { get => _externalRemote; }

        /// <summary>
        /// ExclusionControl 
        /// </summary>
        private ExclusionControl()
        {
        }

        /// <summary>
        /// 状態種別
        /// </summary>
        /// <param name="tabId"></param>
        public ExclusionControl(int tabId)
        {
            // The tab id only appears in log and message text; the three instances do not see each
            // other's counts.
            _event = new ExclusionBase(Caller.Event, tabId);
            _gui = new ExclusionBase(Caller.Gui, tabId);
            _externalRemote = new ExclusionBase(Caller.External, tabId);
        }

    }
}
