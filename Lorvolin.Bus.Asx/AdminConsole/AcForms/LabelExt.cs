/*
 * Label that, while FixedDraw is true (the default), draws a one-pixel grey border over its client
 * area after normal painting, and that can copy its display settings into a new instance.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.AcForms
{
    /// <summary>
    /// 複製できるラベル（FixedDraw: 背景の枠線を描くか）
    /// </summary>
    public class LabelExt : Label
    {
        private bool m_fixedDraw = true;

        /// <summary>
        /// true: 枠線を描く
        /// </summary>
        public bool FixedDraw
        {
            get { return m_fixedDraw; }
            set
            {
                m_fixedDraw = value;
                // Invalidate makes the border appear or vanish at once instead of at the next
                // repaint.
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_fixedDraw)
            {
                // The border is drawn after base painting, so it lies over the background and the
                // text.
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.FromArgb(120, 120, 120), ButtonBorderStyle.Solid);
            }
        }

        /// <summary>
        /// 表示設定を写した新しいラベルを作る
        /// </summary>
        public LabelExt Clone()
        {
            LabelExt label = new LabelExt();
            label.Font = Font;
            label.Size = Size;
            label.ForeColor = ForeColor;
            label.BackColor = BackColor;
            label.TextAlign = TextAlign;
            label.Padding = Padding;
            label.Margin = Margin;
            label.AutoEllipsis = AutoEllipsis;
            // With AutoSize on, the copy sizes itself to its text, so the copied Size may not
            // hold.
            label.AutoSize = AutoSize;
            label.FixedDraw = FixedDraw;
            label.Text = Text;
            return label;
        }
    }
}
