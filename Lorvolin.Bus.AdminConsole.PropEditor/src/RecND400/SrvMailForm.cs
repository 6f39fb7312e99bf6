/*
 * A modal dialog that edits one mail destination entry: an address and two flags for warning mail
 * and alarm mail. The caller sets Index, ToAddress, MailWarning and MailAlm before showing it, and
 * the Load handler copies them into the controls. Save checks the address and the two flags in
 * turn through MainApp.PropRec.CheckValue with item ids 241, 242 and 243, and reports the first
 * nonzero error code. Only when all three pass does it copy the values back and return OK. Cancel
 * returns Cancel and leaves the properties untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcForms;

using System.ComponentModel;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    public class SrvMailForm : CommonForm
    {
        /// <summary>
        /// Zero-based; the title shows it one-based, so 0 gives "No.1".
        /// </summary>
        protected int m_index = 0;

        /// <summary>
        /// Null means there is no existing entry: Load then leaves the box and checkboxes at their
        /// designer defaults and disables Save until text is typed.
        /// </summary>
        protected string m_ToAdr = null;
        protected bool m_mailWarning = false;
        protected bool m_mailAlmMail = false;

        private System.Windows.Forms.Panel panelToAdr;
        private System.Windows.Forms.CheckBox chkboxAlarm;
        private System.Windows.Forms.CheckBox chkboxWarning;
        private System.Windows.Forms.Label labelToAdr;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private TextBoxExt txtToAdr;

        /// <summary>
        /// index プロパティ
        /// </summary>
        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        /// <summary>
        /// 送信先メールアドレス
        /// </summary>
        public string ToAddress
        {
            get { return m_ToAdr; }
            set { m_ToAdr = value; }
        }

        /// <summary>
        /// 障害メール
        /// </summary>
        public bool MailWarning
        {
            get { return m_mailWarning; }
            set { m_mailWarning = value; }
        }

        /// <summary>
        /// アラームメール
        /// </summary>
        public bool MailAlm
        {
            get { return m_mailAlmMail; }
            set { m_mailAlmMail = value; }
        }

        private System.ComponentModel.IContainer components = null;

        public SrvMailForm()
        {
            InitializeComponent();
            // Captions come from the word table by WordIds, which replaces the designer's fixed
            // text.
            labelToAdr.Text = MainApp.WordCtrl.GetWord((int)WordIds.ToAdr);
            btnSave.Text = MainApp.WordCtrl.GetWord((int)WordIds.Save);
            btnCancel.Text = MainApp.WordCtrl.GetWord((int)WordIds.Cancel);

            chkboxWarning.Text = MainApp.WordCtrl.GetWord((int)WordIds.Warning);
            chkboxAlarm.Text = MainApp.WordCtrl.GetWord((int)WordIds.Alarm);
        }

        protected enum WordIds
        {
            Dummy = 0,
            ToAdr = 2263010, /* 送信先メールアドレス */
            Save = 3000003,/* 設定保存 */
            Cancel = 110200041,/* キャンセル */
            Warning = 2000193,/* 障害*/
            Alarm = 2000194,/*アラーム*/
        }

        /// <summary>
        /// 表示用Load関数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SrvMailForm_Load(object sender, EventArgs e)
        {
            // The title must be set here, not in the constructor, because the caller sets Index
            // after construction.
            this.Text = string.Format("No.{0}", m_index + 1);

            // Uses item id 241, the same id that btnSave_Click passes to CheckValue for the
            // address.
            CommonControl.SetTextProperty(241, txtToAdr);

            if (null != m_ToAdr)
            {
                txtToAdr.Text = m_ToAdr;
                chkboxWarning.Checked = m_mailWarning;
                chkboxAlarm.Checked = m_mailAlmMail;


            }
            else
            {
                btnSave.Enabled = false;
            }
        }

        /// <summary>
        /// ●キャンセルボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // In a modal form, setting DialogResult closes the dialog.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// ●設定保存ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Each failing check shows its error on the matching control and returns at once.
            // Later checks are skipped, and the properties keep their old values.
            int errcode = 0;

            //送信先メールアドレス
            errcode = MainApp.PropRec.CheckValue(241, txtToAdr.Text);
            if (0 != errcode)
            {
                CommonControl.Error(this, txtToAdr, errcode);
                return;
            }

            //障害
            errcode = MainApp.PropRec.CheckValue(242, chkboxWarning.Checked);
            if (0 != errcode)
            {
                CommonControl.Error(this, chkboxWarning, errcode);
                return;
            }

            //アラーム
            errcode = MainApp.PropRec.CheckValue(243, chkboxAlarm.Checked);
            if (0 != errcode)
            {
                CommonControl.Error(this, chkboxAlarm, errcode);
                return;
            }
            // Written back only after all three checks return 0, so a rejected edit never reaches
            // the caller.
            m_ToAdr = txtToAdr.Text;
            m_mailWarning = chkboxWarning.Checked;
            m_mailAlmMail = chkboxAlarm.Checked;

            this.DialogResult = DialogResult.OK;
        }

        private void txtToAdr_TextChanged(object sender, EventArgs e)
        {
            // Save follows the box's content: deleting every character disables it, and typing one
            // enables it again.
            if (null == txtToAdr.Text || txtToAdr.Text == "")
            {
                btnSave.Enabled = false;
            }
            else
            {
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Releases the designer container, if one exists, before the base form disposes its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the TextChanged, Click and Load handlers. The fixed captions
        /// set here are overwritten by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelToAdr = new System.Windows.Forms.Panel();
            this.txtToAdr = new TextBoxExt();
            this.chkboxAlarm = new System.Windows.Forms.CheckBox();
            this.chkboxWarning = new System.Windows.Forms.CheckBox();
            this.labelToAdr = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panelToAdr.SuspendLayout();
            this.SuspendLayout();
            //
            // panelToAdr
            //
            this.panelToAdr.BackColor = MainApp.SettingColor;
            this.panelToAdr.Controls.Add(this.txtToAdr);
            this.panelToAdr.Controls.Add(this.chkboxAlarm);
            this.panelToAdr.Controls.Add(this.chkboxWarning);
            this.panelToAdr.Controls.Add(this.labelToAdr);
            this.panelToAdr.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelToAdr.Location = new System.Drawing.Point(18, 20);
            this.panelToAdr.Name = "panelToAdr";
            this.panelToAdr.Size = new System.Drawing.Size(675, 66);
            this.panelToAdr.TabIndex = 1;
            //
            // txtToAdr
            //
            this.txtToAdr.EnableCopyPaste = true;
            this.txtToAdr.LimitedMode = true;
            this.txtToAdr.Location = new System.Drawing.Point(295, 12);
            this.txtToAdr.Name = "txtToAdr";
            this.txtToAdr.Size = new System.Drawing.Size(365, 20);
            this.txtToAdr.TabIndex = 2;
            this.txtToAdr.TextChanged += new System.EventHandler(this.txtToAdr_TextChanged);
            //
            // chkboxAlarm
            //
            this.chkboxAlarm.AutoSize = true;
            this.chkboxAlarm.Location = new System.Drawing.Point(492, 40);
            this.chkboxAlarm.Name = "chkboxAlarm";
            this.chkboxAlarm.Size = new System.Drawing.Size(73, 17);
            this.chkboxAlarm.TabIndex = 4;
            this.chkboxAlarm.Text = "アラーム";
            this.chkboxAlarm.UseVisualStyleBackColor = true;
            //
            // chkboxWarning
            //
            this.chkboxWarning.AutoSize = true;
            this.chkboxWarning.Location = new System.Drawing.Point(295, 40);
            this.chkboxWarning.Name = "chkboxWarning";
            this.chkboxWarning.Size = new System.Drawing.Size(52, 17);
            this.chkboxWarning.TabIndex = 3;
            this.chkboxWarning.Text = "障害";
            this.chkboxWarning.UseVisualStyleBackColor = true;
            //
            // labelToAdr
            //
            this.labelToAdr.BackColor = MainApp.TitleColor;
            this.labelToAdr.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelToAdr.ForeColor = System.Drawing.Color.White;
            this.labelToAdr.Location = new System.Drawing.Point(0, 0);
            this.labelToAdr.Name = "labelToAdr";
            this.labelToAdr.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelToAdr.Size = new System.Drawing.Size(280, 66);
            this.labelToAdr.TabIndex = 3;
            this.labelToAdr.Text = "送信先メールアドレス";
            this.labelToAdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // btnSave
            //
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.Location = new System.Drawing.Point(511, 93);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(87, 25);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "設定保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // btnCancel
            //
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.Location = new System.Drawing.Point(606, 93);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 25);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // SrvMailForm
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.ClientSize = new System.Drawing.Size(714, 127);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.panelToAdr);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SrvMailForm";
            this.Load += new System.EventHandler(this.SrvMailForm_Load);
            this.panelToAdr.ResumeLayout(false);
            this.panelToAdr.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
