/*
 * Builds a countdown dialog, entirely in code, that is shown before an automatic PC restart. A
 * WinForms timer lowers the remaining seconds once a second and refreshes the label. When the
 * count reaches zero it closes the form with OK. The OK and Cancel buttons close it earlier with
 * their own results, and closing the form by any path stops the timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// PC自動再起動の遅延ダイアログ
    /// 指定秒数のカウントダウン後（またはOK）に DialogResult.OK で閉じる。キャンセルで DialogResult.Cancel。
    /// </summary>
    public class RebootDialogForm : Form
    {
        private readonly System.Windows.Forms.Timer _countDownTimer = new System.Windows.Forms.Timer();
        private readonly Label _countLabel;
        /// <summary>
        /// Only the constructor and the timer tick change this value, and a WinForms timer ticks on
        /// the UI thread, so no locking is needed.
        /// </summary>
        private int _remainSeconds;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="delayTime">再起動までの秒数</param>
        public RebootDialogForm(int delayTime)
        {
            _remainSeconds = delayTime;

            Text = MainAPResource.MF_MSG_REBOOT_TIME;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            TopMost = true;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(12);

            FlowLayoutPanel panel = new FlowLayoutPanel() { FlowDirection = FlowDirection.TopDown, AutoSize = true };
            _countLabel = new Label() { AutoSize = true, MaximumSize = new Size(400, 0) };
            FlowLayoutPanel buttons = new FlowLayoutPanel() { AutoSize = true };
            Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            panel.Controls.Add(_countLabel);
            panel.Controls.Add(buttons);
            Controls.Add(panel);
            AcceptButton = ok;
            CancelButton = cancel;

            // Shows the starting count at once, because the first tick comes one second later.
            ShowRemain();
            // 1秒ごとに残り秒数を減らし、0で再起動(OK)として閉じる
            _countDownTimer.Interval = 1000;
            _countDownTimer.Tick += (sender, e) =>
            {
                _remainSeconds--;
                ShowRemain();
                // Using <= means a delay of 0 or less also closes on the first tick: with
                // delayTime 0 the count drops to -1 and the dialog closes after one second.
                if (_remainSeconds <= 0)
                {
                    _countDownTimer.Stop();
                    DialogResult = DialogResult.OK;
                    Close();
                }
            };
            _countDownTimer.Start();
            FormClosed += (sender, e) => _countDownTimer.Stop();
        }

        /// <summary>
        /// 残り秒数の表示
        /// </summary>
        private void ShowRemain()
        {
            // The same resource string is the window title and, with the seconds as argument 0,
            // the message format; for 5 seconds the label ends with "5 s".
            _countLabel.Text = string.Format(MainAPResource.MF_MSG_REBOOT_TIME, _remainSeconds) + Environment.NewLine + _remainSeconds + " s";
        }
    }
}
