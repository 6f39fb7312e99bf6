/*
 * Base WinForms user control for settings pages shown inside tabs. The constructor turns off
 * automatic scaling and fills the tab. Subclasses must override SaveProperties, because the base
 * version throws, and may override Selected, which does nothing by default. The protected helpers
 * walk the control tree recursively to apply the standard font or a combo box drop-down height,
 * and copy a panel's layout and look into a new empty panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// 設定ページ（タブの中身）の基底
    /// </summary>
    public class CommonPageSetup : UserControl
    {
        public CommonPageSetup()
        {
            AutoScaleMode = AutoScaleMode.None;
            // ページはタブ全体に広げる（各ページのデザイナーは大きさを持たない）
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// 画面の値を検証してプロパティに保存する（サブクラスで実装する）
        /// </summary>
        /// <returns>true:保存した／false:入力エラー</returns>
        public virtual bool SaveProperties()
        {
            // Reaching the base version means a page did not override it, so it throws
            // PropEditorException with ErrMustOverride instead of returning a result.
            throw new PropEditorException((int)MainRetCode.ErrMustOverride);
        }

        /// <summary>
        /// ページのタブが選択されたときに呼ばれる
        /// </summary>
        public virtual void Selected()
        {
        }

        /// <summary>
        /// 標準のプロパティ（フォント）を適用する
        /// </summary>
        protected virtual void ApplyStandardFormProperty()
        {
            UpdateFontAll(this, AcCommon.SharedInstance.StdFontFaceName, AcCommon.SharedInstance.StdFontSize);
        }

        /// <summary>
        /// 子コントロールすべてのフォントを置き換える
        /// </summary>
        protected void UpdateFontAll(Control parent, string fontFaceName, float fontSize)
        {
            // An empty font name or a size of zero or less leaves every font unchanged.
            if (string.IsNullOrEmpty(fontFaceName) || fontSize <= 0)
            {
                return;
            }
            foreach (Control ctrl in parent.Controls)
            {
                // Each control keeps its own style, such as bold, and only the face and size
                // change; the recursion then reaches nested children.
                ctrl.Font = new Font(fontFaceName, fontSize, ctrl.Font.Style);
                UpdateFontAll(ctrl, fontFaceName, fontSize);
            }
        }

        /// <summary>
        /// パネルの表示設定を写した空のパネルを作る
        /// </summary>
        protected Panel ClonePanel(Panel source)
        {
            // Copies only layout and appearance; child controls, docking, anchoring and event
            // handlers are not copied, and the new panel has no parent.
            Panel panel = new Panel();
            panel.Location = source.Location;
            panel.Size = source.Size;
            panel.BorderStyle = source.BorderStyle;
            panel.BackColor = source.BackColor;
            panel.ForeColor = source.ForeColor;
            panel.Font = source.Font;
            panel.Margin = source.Margin;
            panel.Padding = source.Padding;
            return panel;
        }

        /// <summary>
        /// 子孫のコンボボックスのドロップダウン高さを設定する
        /// </summary>
        protected void SetComboboxProperties(Control parent, int dropDownHeight)
        {
            foreach (Control ctrl in parent.Controls)
            {
                ComboBox combo = ctrl as ComboBox;
                if (null != combo)
                {
                    // IntegralHeight must be false for DropDownHeight to take effect.
                    combo.IntegralHeight = false;
                    combo.DropDownHeight = dropDownHeight;
                }
                // Recurses into every control, combo boxes included, so combo boxes inside panels
                // or group boxes are reached too.
                SetComboboxProperties(ctrl, dropDownHeight);
            }
        }
    }
}
