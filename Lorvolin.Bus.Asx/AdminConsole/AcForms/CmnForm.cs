/*
 * Base form that centers itself on its parent, turns off automatic scaling, and on Load sets the
 * shared standard font face and size on every descendant control; derived forms can override that
 * font step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.AcForms
{
    /// <summary>
    /// 管理コンソール共通フォーム（標準フォント・配色の適用）
    /// </summary>
    public class CmnForm : Form
    {
        public CmnForm()
        {
            // With scaling off, the designed sizes are kept as they are, and fonts are set
            // explicitly instead.
            AutoScaleMode = AutoScaleMode.None;
            StartPosition = FormStartPosition.CenterParent;
            // Fonts are applied on Load rather than here because a derived form's controls are
            // created only after this base constructor returns.
            Load += new EventHandler(CmnForm_Load);
        }

        private void CmnForm_Load(object sender, EventArgs e)
        {
            ApplyStandardFormProperty();
        }

        /// <summary>
        /// 標準のフォームプロパティ（フォント）を適用する
        /// </summary>
        protected virtual void ApplyStandardFormProperty()
        {
            FormControlUtility.UpdateFontAll(this, AcCommon.SharedInstance.StdFontFaceName, AcCommon.SharedInstance.StdFontSize);
        }

        /// <summary>
        /// 子コントロールすべてのフォントを置き換える
        /// </summary>
        public static void UpdateFontAll(Control parent, string fontFaceName, float fontSize)
        {
            FormControlUtility.UpdateFontAll(parent, fontFaceName, fontSize);
        }

        /// <summary>
        /// 子孫のコンボボックスのドロップダウン高さを設定する
        /// </summary>
        protected void SetComboboxProperties(Control parent, int dropDownHeight)
        {
            FormControlUtility.SetComboboxProperties(parent, dropDownHeight);
        }
    }
}
