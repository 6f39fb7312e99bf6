/*
 * Draws an information bar above an image area: a blank icon-width margin, then the camera name
 * left-aligned and the extra text right-aligned in the same rectangle, with a tooltip that joins
 * both. Every setter stores its value and invalidates, so the bar repaints on the next paint
 * cycle; the text setters rebuild the tooltip first. The font size is fixed at construction from
 * the scale and display-size arguments.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// 画像エリア上部の情報バー（状態アイコン・カメラ名・付加情報）
    /// </summary>
    public class ImageInformationBar : UserControl
    {
        #region 定数
        /// <summary>アイコン領域の幅</summary>
        private const int ICON_WIDTH = 16;
        /// <summary>文字の基準サイズ</summary>
        private const float BASE_FONT_SIZE = 9F;
        #endregion 定数

        /// <summary>
        /// 状態アイコン種別
        /// </summary>
        public enum IconImageType
        {
            /// <summary>アイコンなし</summary>
            Nothing,
            /// <summary>録画中</summary>
            RecOn,
            /// <summary>録画停止</summary>
            RecOff,
            /// <summary>アラーム</summary>
            Alarm,
            /// <summary>バッファリング中</summary>
            BuffOn,
            /// <summary>スリープ</summary>
            Sleep,
        }

        private IconImageType _iconImage = IconImageType.Nothing;
        private string _textAreaA;
        private string _textAreaB;
        /// <summary>
        /// Owned by the bar and disposed with it.
        /// </summary>
        private readonly ToolTip _toolTip = new ToolTip();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="useDisplaySize">表示サイズ（1:2倍表示）</param>
        /// <param name="scale">表示倍率</param>
        public ImageInformationBar(int useDisplaySize, float scale)
        {
            // A non-positive scale counts as 1, and display size 1 doubles the size: scale 1.5
            // with size 1 gives 9 × 1.5 × 2 = 27 points.
            float size = BASE_FONT_SIZE * (scale > 0 ? scale : 1F) * (useDisplaySize == 1 ? 2 : 1);
            this.Font = new Font(SystemFonts.DefaultFont.FontFamily, size);
            this.ForeColor = Color.White;
            this.DoubleBuffered = true;
        }

        /// <summary>状態アイコン</summary>
        public IconImageType IconImage
        {
            get { return _iconImage; }
            set { _iconImage = value; Invalidate(); }
        }

        /// <summary>文字色</summary>
        public Color FontColor
        {
            get { return ForeColor; }
            set { ForeColor = value; Invalidate(); }
        }

        /// <summary>表示文字列A（カメラ名）</summary>
        public string TextAreaA
        {
            get { return _textAreaA; }
            set { _textAreaA = value; UpdateToolTip(); Invalidate(); }
        }

        /// <summary>表示文字列B（付加情報）</summary>
        public string TextAreaB
        {
            get { return _textAreaB; }
            set { _textAreaB = value; UpdateToolTip(); Invalidate(); }
        }

        /// <summary>
        /// ツールチップを消す
        /// </summary>
        public void InitializeToolTip()
        {
            _toolTip.RemoveAll();
        }

        /// <summary>
        /// ツールチップに表示文字列を設定
        /// </summary>
        private void UpdateToolTip()
        {
            // A null name becomes empty, and the extra text is added after a space only when
            // present: Cam1 and ch2 give "Cam1 ch2", while Cam1 and null give "Cam1".
            string text = (_textAreaA ?? string.Empty) + (string.IsNullOrEmpty(_textAreaB) ? string.Empty : " " + _textAreaB);
            _toolTip.SetToolTip(this, text);
        }

        /// <summary>
        /// 描画（アイコンは空白の領域、文字列Aを左、文字列Bを右に描く）
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The text rectangle starts after the icon margin, and its width is clamped at zero so
            // a bar narrower than the margin never gets a negative width.
            Rectangle textRect = new Rectangle(ICON_WIDTH, 0, Math.Max(0, Width - ICON_WIDTH), Height);
            // Single line, vertically centred and cut with an ellipsis at the end; both strings
            // share the rectangle, so only the alignment flag separates them.
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
            if (!string.IsNullOrEmpty(_textAreaA))
            {
                TextRenderer.DrawText(e.Graphics, _textAreaA, Font, textRect, ForeColor, flags | TextFormatFlags.Left);
            }
            if (!string.IsNullOrEmpty(_textAreaB))
            {
                TextRenderer.DrawText(e.Graphics, _textAreaB, Font, textRect, ForeColor, flags | TextFormatFlags.Right);
            }
        }

        /// <summary>
        /// リソースの解放
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The tooltip is released only on an explicit dispose.
                _toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
