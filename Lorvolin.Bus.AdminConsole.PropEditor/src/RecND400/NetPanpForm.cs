/*
 * Edits one destination mail address for a numbered row in a small dialog. The caller sets Index
 * and Address before showing it. On load, the title becomes the one-based row number and the box
 * is prefilled from Address. Save checks the text with PropRec.CheckValue(309, ...) and either
 * shows the error or stores the text in Address and closes with OK. Cancel closes without changing
 * Address.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcDocument;
using Lorvolin.Bus.AdminConsole.AcFileIO;
using Lorvolin.Bus.AdminConsole.AcCommon;


namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    public class NetPanpForm : CommonForm
    {
        #region 列挙型

        // 単語ID
        protected enum WordIds
        {
            Dummy       = 0,
            ToAdr       = 2274004,  // 送信先ﾒｰﾙｱﾄﾞﾚｽ
            Save        = 3000003,  // 設定保存
            Cancel      = 110200041,// ｷｬﾝｾﾙ
        }
        #endregion

        #region プロパティ

        // 行番号
        protected int m_index;
        /// <summary>
        /// Zero-based row number, shown one-based in the title: index 0 gives "No.1".
        /// </summary>
        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        /// <summary>
        /// Read this after an OK result to get the validated text; it is unchanged after Cancel.
        /// </summary>
        public string Address
        {
            get { return m_Address; }
            set { m_Address = value; }
        }

        #endregion

        #region フィールド

        private IContainer components = null;
        private string m_Address;

        #endregion

        private Panel panelToAdr;
        private TextBoxExt txtToAdr;
        private Label labelToAdr;
        private Button btnCancel;
        private Button btnSave;

        #region 初期化処理

        public NetPanpForm()
        {
            InitializeComponent();

            // Runs after InitializeComponent, so these lookups overwrite the designer's fixed
            // captions.
            labelToAdr.Text = MainApp.WordCtrl.GetWord((int)WordIds.ToAdr);

            btnSave.Text    = MainApp.WordCtrl.GetWord((int)WordIds.Save);
            btnCancel.Text  = MainApp.WordCtrl.GetWord((int)WordIds.Cancel);
        }

        private void NetPanpForm_Load(object sender, EventArgs e)
        {
            this.Text = string.Format("No.{0}", m_index + 1);

            CommonControl.SetTextProperty(309, txtToAdr);
            // Setting the text raises TextChanged, which decides Save's state, so a prefilled
            // empty string also disables Save.
            if (m_Address != null)
            {
                txtToAdr.Text = m_Address;
            }
            else
            {
                btnSave.Enabled = false;
            }
        }

        #endregion

        #region ボタン・イベントハンドラ

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            int nErrorId = 0;
            nErrorId = MainApp.PropRec.CheckValue(309, txtToAdr.Text);
            // Zero means valid; any other value is an error ID, and the dialog stays open for
            // correction.
            if (nErrorId != 0)
            {
                CommonControl.Error(this, txtToAdr, nErrorId);
            }
            else
            {
                m_Address = txtToAdr.Text;

                DialogResult = DialogResult.OK;
            }
        }

        #endregion

        private void txtToAdr_TextChanged(object sender, EventArgs e)
        {
            // Save tracks only emptiness; real validation happens on click.
            if (txtToAdr.Text == null || txtToAdr.Text == "")
            {
                btnSave.Enabled = false;
            }
            else
            {
                btnSave.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelToAdr = new System.Windows.Forms.Panel();
            this.txtToAdr = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelToAdr = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.panelToAdr.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelToAdr
            // 
            this.panelToAdr.BackColor = MainApp.SettingColor;
            this.panelToAdr.Controls.Add(this.txtToAdr);
            this.panelToAdr.Controls.Add(this.labelToAdr);
            this.panelToAdr.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelToAdr.Location = new System.Drawing.Point(18, 20);
            this.panelToAdr.Name = "panelToAdr";
            this.panelToAdr.Size = new System.Drawing.Size(675, 32);
            this.panelToAdr.TabIndex = 2;
            // 
            // txtToAdr
            // 
            this.txtToAdr.EnableCopyPaste = true;
            this.txtToAdr.LimitedMode = true;
            this.txtToAdr.Location = new System.Drawing.Point(295, 6);
            this.txtToAdr.Name = "txtToAdr";
            this.txtToAdr.Size = new System.Drawing.Size(365, 20);
            this.txtToAdr.TabIndex = 2;
            this.txtToAdr.TextChanged += new System.EventHandler(this.txtToAdr_TextChanged);
            // 
            // labelToAdr
            // 
            this.labelToAdr.BackColor = MainApp.TitleColor;
            this.labelToAdr.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelToAdr.ForeColor = System.Drawing.Color.White;
            this.labelToAdr.Location = new System.Drawing.Point(0, 0);
            this.labelToAdr.Name = "labelToAdr";
            this.labelToAdr.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelToAdr.Size = new System.Drawing.Size(280, 32);
            this.labelToAdr.TabIndex = 3;
            this.labelToAdr.Text = "送信先メールアドレス";
            this.labelToAdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.Location = new System.Drawing.Point(606, 58);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.Location = new System.Drawing.Point(511, 58);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(87, 25);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "設定保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // NetPanpForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.ClientSize = new System.Drawing.Size(712, 92);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.panelToAdr);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "NetPanpForm";
            this.Load += new System.EventHandler(this.NetPanpForm_Load);
            this.panelToAdr.ResumeLayout(false);
            this.panelToAdr.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
