/*
 * Builds a dialog of label and combo rows over MainApp.PropRec. A subclass constructor calls
 * AddItem once per row. Each call reads the row's options and current value, stacks the row 32
 * pixels below the previous one, and moves the buttons and resizes the dialog to fit. On OK, every
 * row is validated first and nothing is written if any row fails; then only changed values are
 * written back. Cancel leaves the properties untouched.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcDocument;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.ErrCode;

namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// 詳細設定ダイアログの共通部（プロパティの数値項目をコンボボックスで編集する）。
    /// OK で PropRec（編集中のプロパティ）に書き込み、呼び出し元が PropRec から値を読む。
    /// </summary>
    public class PropItemsEditForm : CommonForm
    {
        /// <summary>
        /// 編集する1項目（プロパティIDと添字）
        /// </summary>
        protected class EditItem
        {
            public int WordId;
            public int PropId;
            public int Index1;
            public int Index2;
            public ComboBoxExt Combo;
        }

        /// <summary>
        /// Row order here is both the screen order and the order in which rows are validated and
        /// written.
        /// </summary>
        private readonly List<EditItem> m_items = new List<EditItem>();
        private readonly Button btnOk = new Button();
        private readonly Button btnCancel = new Button();

        /// <summary>
        /// 編集対象のプロパティ
        /// </summary>
        public RecProperties PropRec
        {
            // Reads MainApp.PropRec on each access; the form keeps no reference of its own.
            get { return MainApp.PropRec; }
        }

        protected PropItemsEditForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(420, 80);
            btnOk.Text = MainApp.WordCtrl.GetWord(110200040);
            btnCancel.Text = MainApp.WordCtrl.GetWord(110200041);
            btnOk.Size = btnCancel.Size = new Size(95, 26);
            btnOk.Click += new EventHandler(btnOk_Click);
            // Cancel closes the modal dialog through its DialogResult alone. OK has no
            // DialogResult, so btnOk_Click can keep the dialog open when a check fails.
            btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
        }

        /// <summary>
        /// 編集項目を追加する（選択肢と現在値はプロパティから取る）
        /// </summary>
        protected void AddItem(int wordId, int propId, int index1, int index2)
        {
            // Rows start 12 pixels down and step by 32, so the third row (Count 2) sits at y 76.
            int y = 12 + m_items.Count * 32;
            Label label = new Label();
            // A wordId of 0 or less shows the raw property ID as the label.
            label.Text = (0 < wordId) ? MainApp.WordCtrl.GetWord(wordId) : propId.ToString();
            label.ForeColor = Color.White;
            label.Location = new Point(12, y + 4);
            label.Size = new Size(220, 22);
            ComboBoxExt combo = new ComboBoxExt();
            combo.Location = new Point(240, y);
            combo.Size = new Size(165, 22);
            int[] options = null;
            MainApp.PropRec.GetOption(propId, index1, index2, ref options);
            // GetOption must leave options non-null; if it stays null, this foreach throws
            // NullReferenceException.
            foreach (int opt in options)
            {
                combo.Add(opt, MainApp.PropRec.GetString(propId, opt));
            }
            int value = 0;
            MainApp.PropRec.GetValue(propId, index1, index2, ref value);
            combo.SetInternalVal(value);
            Controls.Add(label);
            Controls.Add(combo);
            m_items.Add(new EditItem { WordId = wordId, PropId = propId, Index1 = index1, Index2 = index2, Combo = combo });
            // Count now includes the new row. With two rows, bottom is 76, the buttons move to y
            // 84 and the client height becomes 122.
            int bottom = 12 + m_items.Count * 32;
            btnOk.Location = new Point(205, bottom + 8);
            btnCancel.Location = new Point(310, bottom + 8);
            ClientSize = new Size(420, bottom + 46);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            foreach (EditItem item in m_items)
            {
                int err = MainApp.PropRec.CheckValue(item.PropId, item.Index1, item.Index2, item.Combo.GetInternalVal());
                if (Result.ENUM_IM_OK != err)
                {
                    // Returning here keeps the dialog open, with focus guidance on the failing
                    // combo, and no row has been written yet.
                    CommonControl.Error(this, item.Combo, err);
                    return;
                }
            }
            // Reached only after every row has passed, so a failing row never leaves the others
            // half-written.
            foreach (EditItem item in m_items)
            {
                int old = 0;
                MainApp.PropRec.GetValue(item.PropId, item.Index1, item.Index2, ref old);
                if (old != item.Combo.GetInternalVal())
                {
                    MainApp.PropRec.SetValue(item.PropId, item.Index1, item.Index2, item.Combo.GetInternalVal());
                    // IsChanged is set only here and never cleared, so an OK with no differences
                    // keeps whatever value it had before.
                    MainApp.PropRec.IsChanged = true;
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}
