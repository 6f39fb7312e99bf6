/*
 * Fixed-size WinForms notice with one message label and an OK button, laid out top to bottom and
 * sized to its content.
 */
using System.Drawing;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// アラーム画像ウィンドウの表示数が上限を超えたことを知らせるメッセージフォーム（モードレス）
    /// </summary>
    public class MessageBoxForm : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MessageBoxForm()
        {
            Text = MainAPResource.MF_MSG_ALARM_IMAGE_TITLE;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(12);

            FlowLayoutPanel panel = new FlowLayoutPanel() { FlowDirection = FlowDirection.TopDown, AutoSize = true };
            // A MaximumSize width of 400 with height 0 makes the label wrap at 400 pixels and grow
            // in height, and the form's GrowAndShrink autosize follows it.
            Label message = new Label() { Text = MainAPResource.MF_MSG_ALARM_IMAGE_OVER, AutoSize = true, MaximumSize = new Size(400, 0) };
            Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right };
            // The Click handler closes the form, because a button's DialogResult alone does not
            // close a form shown modelessly with Show. AcceptButton lets Enter press OK.
            ok.Click += (sender, e) => Close();
            panel.Controls.Add(message);
            panel.Controls.Add(ok);
            Controls.Add(panel);
            AcceptButton = ok;
        }
    }
}
