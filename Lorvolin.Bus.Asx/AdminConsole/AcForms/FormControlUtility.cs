/*
 * Walks a control tree recursively and sets fonts or combo drop-down heights on every descendant;
 * the parent control itself is not changed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.AcForms
{
    /// <summary>
    /// フォーム・ページ共通のコントロール操作
    /// </summary>
    internal static class FormControlUtility
    {
        /// <summary>
        /// 子孫すべてのフォントを置き換える（スタイルは保つ）
        /// </summary>
        public static void UpdateFontAll(Control parent, string fontFaceName, float fontSize)
        {
            // An empty face name or a size of 0 or less leaves every font untouched.
            if (string.IsNullOrEmpty(fontFaceName) || fontSize <= 0)
            {
                return;
            }
            foreach (Control ctrl in parent.Controls)
            {
                // A new Font keeps each control's own style, so bold or italic survives the
                // change.
                ctrl.Font = new Font(fontFaceName, fontSize, ctrl.Font.Style);
                UpdateFontAll(ctrl, fontFaceName, fontSize);
            }
        }

        /// <summary>
        /// 子孫のコンボボックスのドロップダウン高さを設定する
        /// </summary>
        public static void SetComboboxProperties(Control parent, int dropDownHeight)
        {
            foreach (Control ctrl in parent.Controls)
            {
                ComboBox combo = ctrl as ComboBox;
                if (null != combo)
                {
                    // IntegralHeight is turned off so the drop-down takes the given height instead
                    // of fitting whole items.
                    combo.IntegralHeight = false;
                    combo.DropDownHeight = dropDownHeight;
                }
                SetComboboxProperties(ctrl, dropDownHeight);
            }
        }
    }
}
