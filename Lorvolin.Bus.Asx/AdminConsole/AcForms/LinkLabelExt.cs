/*
 * Builds a new link label with this one's font, size, colors, AutoSize, tab stop and text; event
 * handlers are not carried over, so the copy needs its own LinkClicked handler.
 */
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.AcForms
{
    /// <summary>
    /// 複製できるリンクラベル
    /// </summary>
    public class LinkLabelExt : LinkLabel
    {
        /// <summary>
        /// 表示設定を写した新しいリンクラベルを作る
        /// </summary>
        public LinkLabelExt Clone()
        {
            LinkLabelExt label = new LinkLabelExt();
            label.Font = Font;
            label.Size = Size;
            label.ForeColor = ForeColor;
            label.LinkColor = LinkColor;
            label.AutoSize = AutoSize;
            label.TabStop = TabStop;
            label.Text = Text;
            return label;
        }
    }
}
