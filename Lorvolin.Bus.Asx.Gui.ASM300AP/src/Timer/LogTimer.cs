/*
 * Refreshes the log area of an operation tab on a fixed interval, reading the expander states of
 * the OperationContent it was given. On each tick only the first open section is refreshed,
 * checked in the order alarm, hardware error, network error. Any exception from a refresh is
 * swallowed. The constructor only sets Interval and the handler; the caller starts the timer.
 */
using System;
using System.Windows.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Timer
{
    /// <summary>
    /// ログ表示更新用タイマーのコントロールクラス
    /// </summary>
    public class LogTimer : DispatcherTimer
    {
        private OperationContent _operationContent = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="seconds">起動間隔（秒単位）</param>
        /// <param name="operationContent">参照用オペレーションコンテンツクラス</param>
        public LogTimer(int seconds, OperationContent operationContent)
        {
            _operationContent = operationContent;
            // InvervalとTickイベントプロパティの設定
            this.Interval = new TimeSpan(0, 0, seconds);
            // タイマー表示更新
            Tick += RefreshLogTimer_Tick;
        }

        /// <summary>
        /// タイムスタンプ更新用タイマー イベント
        /// ログエリアの情報を更新する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RefreshLogTimer_Tick(object sender, EventArgs e)
        {
            APLog.Print("LogTimer", APLog.LogLevel.DEBUG, "RefreshLogTimer_Tick() Start");


            // Because the checks form an else-if chain, when the alarm section and another section
            // are both open only the alarm log is considered, and with the alarm flag set nothing
            // is refreshed on that tick.
            try {
                // 「警報」を開いている場合
                if (_operationContent.AlarmLogExpander.IsExpanded)
                {
                    // ｢ｱﾗｰﾑ発生受入｣にチェックをしている間は、ログ更新タイマーを動作させない
                    if (!RegistryAssistant.Instance.SystemSettingData.AlarmDispFlag)
                    {
                        _operationContent.AlarmLogControl.GetAlarmLogInfo(true);
                    }
                }
                // 「ハードウェアエラー」を開いている場合
                else if (_operationContent.HardwareErrorExpander.IsExpanded)
                {
                    _operationContent.HardwareErrorLogControl.GetTroubleNoticeInfo(true);
                }
                // 「ネットワークエラー」を開いている場合
                else if (_operationContent.NetworkErrorExpander.IsExpanded)
                {
                    _operationContent.NetworkErrorLogControl.GetNwAlarmNoticeInfo(true);
                }
            } catch (Exception) { }

            APLog.Print("LogTimer", APLog.LogLevel.DEBUG, "RefreshLogTimer_Tick() End");
        }
    }
}
