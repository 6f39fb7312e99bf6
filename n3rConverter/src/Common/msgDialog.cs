/*
 * A fixed-size WinForms message box whose layout is worked out by hand in the constructor. The
 * icon sits at the top left. The optional bold title and the wrapped message stack to its right,
 * and the buttons are right-aligned below whichever is taller. Pressing either button stores that
 * button's text and closes with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace n3rConverter.Common
{
    /// <summary>
    /// メッセージダイアログ
    /// Shows an icon, an optional bold title and the message, with up to two buttons: the first
    /// button text (left) and the second (right); a null text leaves that button out.
    /// isPushButton holds the text of the button pressed, or "" when the window was closed
    /// without one.
    /// </summary>
    public class msgDialog : Form
    {
        private const int MARGIN = 16;
        /// <summary>
        /// The text column's maximum width; it also sets the dialog width together with the margins
        /// and icon.
        /// </summary>
        private const int TEXT_WIDTH = 360;

        private PictureBox picIcon;
        private Label lblTitle;
        private Label lblMessage;
        private Button btnLeft;
        private Button btnRight;

        /// <summary>
        /// Starts empty, so closing with the title-bar X leaves "".
        /// </summary>
        private string pushButton = "";

        /// <summary>
        /// 押されたボタンの文字列
        /// </summary>
        public string isPushButton
        {
            get { return pushButton; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="icon">アイコン</param>
        /// <param name="leftButton">左ボタンの文字列(null:非表示)</param>
        /// <param name="rightButton">右ボタンの文字列(null:非表示)</param>
        /// <param name="title">タイトル(null:非表示)</param>
        /// <param name="message">メッセージ</param>
        public msgDialog(iconSelect icon, string leftButton, string rightButton, string title, string message)
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "";

            picIcon = new PictureBox();
            picIcon.Location = new Point(MARGIN, MARGIN);
            picIcon.Size = new Size(32, 32);
            picIcon.Image = getIcon(icon).ToBitmap();
            this.Controls.Add(picIcon);

            // The text starts at 16 + 32 + 16 = 64 px, which is past the 32 px icon and a margin
            // on each side.
            int textLeft = MARGIN * 2 + 32;
            int top = MARGIN;

            if (!string.IsNullOrEmpty(title))
            {
                lblTitle = newLabel(title, textLeft, top);
                lblTitle.Font = new Font(lblTitle.Font, FontStyle.Bold);
                // The message starts 8 px below the title's measured height.
                top += lblTitle.PreferredSize.Height + 8;
            }

            lblMessage = newLabel(message, textLeft, top);
            // Buttons go below the taller of the text and the icon. For example, with no title and
            // a 13 px message: max(16 + 13, 48) + 16 = 64.
            top = Math.Max(top + lblMessage.PreferredSize.Height, MARGIN + 32) + MARGIN;

            // This is 64 + 360 + 16 = 440, so the buttons' right edge is 424.
            int width = textLeft + TEXT_WIDTH + MARGIN;
            int right = width - MARGIN;
            if (rightButton != null)
            {
                btnRight = newButton(rightButton, right, top);
                // The left button is then placed with its right edge 8 px left of the right
                // button.
                right = btnRight.Left - 8;
            }
            if (leftButton != null)
            {
                btnLeft = newButton(leftButton, right, top);
            }

            // The 23 matches the button height. In the example above the client area is 440 × 103.
            this.ClientSize = new Size(width, top + 23 + MARGIN);
        }

        private Label newLabel(string text, int left, int top)
        {
            Label lbl = new Label();
            lbl.AutoSize = true;
            // A height of 0 means no height limit, so long text wraps at 360 px and grows
            // downward.
            lbl.MaximumSize = new Size(TEXT_WIDTH, 0);
            lbl.Location = new Point(left, top);
            lbl.Text = text;
            this.Controls.Add(lbl);
            return lbl;
        }

        /// <summary>
        /// ボタン生成(右端を right に合わせる)
        /// </summary>
        private Button newButton(string text, int right, int top)
        {
            Button btn = new Button();
            btn.Text = text;
            btn.AutoSize = true;
            btn.MinimumSize = new Size(80, 23);
            // Buttons are at least 80 × 23 px and widen to fit longer text; the location then
            // aligns the right edge to right.
            btn.Size = new Size(Math.Max(80, btn.PreferredSize.Width), 23);
            btn.Location = new Point(right - btn.Width, top);
            btn.Click += new EventHandler(button_Click);
            this.Controls.Add(btn);
            // Each new button becomes AcceptButton. When both exist, the left one, created last,
            // answers Enter.
            this.AcceptButton = btn;
            return btn;
        }

        private void button_Click(object sender, EventArgs e)
        {
            // Callers tell the buttons apart by their text, so two buttons with the same text
            // cannot be distinguished.
            pushButton = ((Button)sender).Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private static Icon getIcon(iconSelect icon)
        {
            // ICON_CAUTION maps to the question icon, and any value not listed falls back to
            // Information.
            switch (icon)
            {
                case iconSelect.ICON_WARNING:
                    return SystemIcons.Warning;
                case iconSelect.ICON_ERROR:
                    return SystemIcons.Error;
                case iconSelect.ICON_CAUTION:
                    return SystemIcons.Question;
                default:
                    return SystemIcons.Information;
            }
        }
    }
}
