using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    /// <summary> WindowsサーバPCNUオプション - ネットワーク - NTP自動時刻合わせ/こちらをプロパティページとする</summary>
    public class PageRecSrvNtpV33 : CommonPageSetup
    {
        /// <summary>単語ID</summary>
        protected enum WordIds
        {
            Dummy = 0,
            TimeAdjust = 2261001, //	"NTP自動時刻合わせ"
            NtpSrvAdr = 2261003,  //	"NTPサーバーアドレス"
            NtpSrvAdr2 = 2261004, //	"NTPサーバーアドレス2"
        }
        private Panel panelTimeAdjust;
        private RadioButton radioTimeAdjustOff;
        private RadioButton radioTimeAdjustOn;
        private Label labelTimeAdjust;
        private Panel panelNtpSrvAdr;
        private Label labelNtpSrvAdr;
        private AcForms.TextBoxExt txtNtpSrvAdr;
        private Panel panelNtpSrvAdr2;
        private Label labelNtpSrvAdr2;
        private AcForms.TextBoxExt txtNtpSrvAdr2;
        private System.ComponentModel.IContainer components = null;
        #region Windows フォーム デザイナで生成されたコード

        /// <summary> designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.panelTimeAdjust = new System.Windows.Forms.Panel();
            this.radioTimeAdjustOff = new System.Windows.Forms.RadioButton();
            this.radioTimeAdjustOn = new System.Windows.Forms.RadioButton();
            this.labelTimeAdjust = new System.Windows.Forms.Label();
            this.panelNtpSrvAdr = new System.Windows.Forms.Panel();
            this.txtNtpSrvAdr = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelNtpSrvAdr = new System.Windows.Forms.Label();
            this.panelNtpSrvAdr2 = new System.Windows.Forms.Panel();
            this.txtNtpSrvAdr2 = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelNtpSrvAdr2 = new System.Windows.Forms.Label();
            this.panelTimeAdjust.SuspendLayout();
            this.panelNtpSrvAdr.SuspendLayout();
            this.panelNtpSrvAdr2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTimeAdjust
            // 
            this.panelTimeAdjust.BackColor = MainApp.SettingColor;
            this.panelTimeAdjust.Controls.Add(this.radioTimeAdjustOff);
            this.panelTimeAdjust.Controls.Add(this.radioTimeAdjustOn);
            this.panelTimeAdjust.Controls.Add(this.labelTimeAdjust);
            this.panelTimeAdjust.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelTimeAdjust.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelTimeAdjust.Location = new System.Drawing.Point(18, 20);
            this.panelTimeAdjust.Name = "panelTimeAdjust";
            this.panelTimeAdjust.Size = new System.Drawing.Size(675, 32);
            this.panelTimeAdjust.TabIndex = 1;
            // 
            // radioTimeAdjustOff
            // 
            this.radioTimeAdjustOff.AutoSize = true;
            this.radioTimeAdjustOff.Location = new System.Drawing.Point(475, 8);
            this.radioTimeAdjustOff.Name = "radioTimeAdjustOff";
            this.radioTimeAdjustOff.Size = new System.Drawing.Size(42, 17);
            this.radioTimeAdjustOff.TabIndex = 7;
            this.radioTimeAdjustOff.Text = "Off";
            this.radioTimeAdjustOff.UseVisualStyleBackColor = true;
            // 
            // radioTimeAdjustOn
            // 
            this.radioTimeAdjustOn.AutoSize = true;
            this.radioTimeAdjustOn.Checked = true;
            this.radioTimeAdjustOn.Location = new System.Drawing.Point(295, 8);
            this.radioTimeAdjustOn.Name = "radioTimeAdjustOn";
            this.radioTimeAdjustOn.Size = new System.Drawing.Size(41, 17);
            this.radioTimeAdjustOn.TabIndex = 6;
            this.radioTimeAdjustOn.TabStop = true;
            this.radioTimeAdjustOn.Text = "On";
            this.radioTimeAdjustOn.UseVisualStyleBackColor = true;
            // 
            // labelTimeAdjust
            // 
            this.labelTimeAdjust.BackColor = MainApp.TitleColor;
            this.labelTimeAdjust.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTimeAdjust.ForeColor = System.Drawing.Color.White;
            this.labelTimeAdjust.Location = new System.Drawing.Point(0, 0);
            this.labelTimeAdjust.Name = "labelTimeAdjust";
            this.labelTimeAdjust.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelTimeAdjust.Size = new System.Drawing.Size(280, 32);
            this.labelTimeAdjust.TabIndex = 0;
            this.labelTimeAdjust.Text = "NTP自動時刻合わせ";
            this.labelTimeAdjust.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelNtpSrvAdr
            // 
            this.panelNtpSrvAdr.BackColor = MainApp.SettingColor;
            this.panelNtpSrvAdr.Controls.Add(this.txtNtpSrvAdr);
            this.panelNtpSrvAdr.Controls.Add(this.labelNtpSrvAdr);
            this.panelNtpSrvAdr.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelNtpSrvAdr.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelNtpSrvAdr.Location = new System.Drawing.Point(18, 54);
            this.panelNtpSrvAdr.Name = "panelNtpSrvAdr";
            this.panelNtpSrvAdr.Size = new System.Drawing.Size(675, 32);
            this.panelNtpSrvAdr.TabIndex = 2;
            // 
            // txtNtpSrvAdr
            // 
            this.txtNtpSrvAdr.EnableCopyPaste = true;
            this.txtNtpSrvAdr.LimitedMode = true;
            this.txtNtpSrvAdr.Location = new System.Drawing.Point(295, 6);
            this.txtNtpSrvAdr.Name = "txtNtpSrvAdr";
            this.txtNtpSrvAdr.Size = new System.Drawing.Size(365, 20);
            this.txtNtpSrvAdr.TabIndex = 5;
            this.txtNtpSrvAdr.ValidCharcters = "";
            // 
            // labelNtpSrvAdr
            // 
            this.labelNtpSrvAdr.BackColor = MainApp.TitleColor;
            this.labelNtpSrvAdr.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelNtpSrvAdr.ForeColor = System.Drawing.Color.White;
            this.labelNtpSrvAdr.Location = new System.Drawing.Point(0, 0);
            this.labelNtpSrvAdr.Name = "labelNtpSrvAdr";
            this.labelNtpSrvAdr.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelNtpSrvAdr.Size = new System.Drawing.Size(280, 32);
            this.labelNtpSrvAdr.TabIndex = 0;
            this.labelNtpSrvAdr.Text = "NTPサーバーアドレス";
            this.labelNtpSrvAdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelNtpSrvAdr2
            // 
            this.panelNtpSrvAdr2.BackColor = MainApp.SettingColor;
            this.panelNtpSrvAdr2.Controls.Add(this.txtNtpSrvAdr2);
            this.panelNtpSrvAdr2.Controls.Add(this.labelNtpSrvAdr2);
            this.panelNtpSrvAdr2.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelNtpSrvAdr2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelNtpSrvAdr2.Location = new System.Drawing.Point(18, 88);
            this.panelNtpSrvAdr2.Name = "panelNtpSrvAdr2";
            this.panelNtpSrvAdr2.Size = new System.Drawing.Size(675, 32);
            this.panelNtpSrvAdr2.TabIndex = 2;
            // 
            // txtNtpSrvAdr2
            // 
            this.txtNtpSrvAdr2.EnableCopyPaste = true;
            this.txtNtpSrvAdr2.LimitedMode = true;
            this.txtNtpSrvAdr2.Location = new System.Drawing.Point(295, 6);
            this.txtNtpSrvAdr2.Name = "txtNtpSrvAdr2";
            this.txtNtpSrvAdr2.Size = new System.Drawing.Size(365, 20);
            this.txtNtpSrvAdr2.TabIndex = 5;
            this.txtNtpSrvAdr2.ValidCharcters = "";
            // 
            // labelNtpSrvAdr2
            // 
            this.labelNtpSrvAdr2.BackColor = MainApp.TitleColor;
            this.labelNtpSrvAdr2.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelNtpSrvAdr2.ForeColor = System.Drawing.Color.White;
            this.labelNtpSrvAdr2.Location = new System.Drawing.Point(0, 0);
            this.labelNtpSrvAdr2.Name = "labelNtpSrvAdr2";
            this.labelNtpSrvAdr2.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelNtpSrvAdr2.Size = new System.Drawing.Size(280, 32);
            this.labelNtpSrvAdr2.TabIndex = 0;
            this.labelNtpSrvAdr2.Text = "NTPサーバーアドレス2";
            this.labelNtpSrvAdr2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PageRecSrvNtpV33
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add(this.panelNtpSrvAdr);
            this.Controls.Add(this.panelNtpSrvAdr2);
            this.Controls.Add(this.panelTimeAdjust);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "PageRecSrvNtpV33";
            this.Load += new System.EventHandler(this.PageRecSrvNtp_Load);
            this.panelTimeAdjust.ResumeLayout(false);
            this.panelTimeAdjust.PerformLayout();
            this.panelNtpSrvAdr.ResumeLayout(false);
            this.panelNtpSrvAdr.PerformLayout();
            this.panelNtpSrvAdr2.ResumeLayout(false);
            this.panelNtpSrvAdr2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public PageRecSrvNtpV33()
        {
            InitializeComponent();
            
            this.labelTimeAdjust.Text = MainApp.WordCtrl.GetWord((int)WordIds.TimeAdjust);
            this.labelNtpSrvAdr.Text = MainApp.WordCtrl.GetWord((int)WordIds.NtpSrvAdr);
            this.labelNtpSrvAdr2.Text = MainApp.WordCtrl.GetWord((int)WordIds.NtpSrvAdr2);
            
            this.radioTimeAdjustOn.Text = MainApp.PropRec.GetString(214, 1);
            this.radioTimeAdjustOff.Text = MainApp.PropRec.GetString(214, 0);
        }
        
        private void PageRecSrvNtp_Load(object sender, EventArgs e)
        {
            CommonControl.SetTextProperty(215, this.txtNtpSrvAdr);
            CommonControl.SetTextProperty(438, this.txtNtpSrvAdr2);

            // 表示
            Boolean ntpServerOnOff = false;
            MainApp.PropRec.GetValue(214, ref ntpServerOnOff);
            this.radioTimeAdjustOn.Checked = ntpServerOnOff;
            this.radioTimeAdjustOff.Checked = !ntpServerOnOff;

            string ntpServerAddr = null;
            MainApp.PropRec.GetValue(215, ref ntpServerAddr);
            this.txtNtpSrvAdr.Text = ntpServerAddr;

            MainApp.PropRec.GetValue(438, ref ntpServerAddr);
            this.txtNtpSrvAdr2.Text = ntpServerAddr;
        }

        /// <summary>変更されたプロパティを保存する</summary>
        /// <returns>
        /// 変更を保存できたかどうかを返す。trueなら保存できた。falseならエラーあり。
        /// false の場合はプロパティページは保存するはずだったページを開いたままとする。</returns>
        public override bool SaveProperties()
        {
            int errorReason = 0;
            
            errorReason = MainApp.PropRec.CheckValue(214, this.radioTimeAdjustOn.Checked);
            if (0 != errorReason)
            {
                CommonControl.Error(this, this.radioTimeAdjustOn, errorReason);
                return false;
            }
            errorReason = MainApp.PropRec.CheckValue(215, this.txtNtpSrvAdr.Text);
            if (0 != errorReason)
            {
                CommonControl.Error(this, this.txtNtpSrvAdr, errorReason);
                return false;
            }
            errorReason = MainApp.PropRec.CheckValue(438, this.txtNtpSrvAdr2.Text);
            if (0 != errorReason)
            {
                CommonControl.Error(this, this.txtNtpSrvAdr2, errorReason);
                return false;
            }

            Boolean val = false;
            MainApp.PropRec.GetValue(214, ref val);
            if (this.radioTimeAdjustOn.Checked != val)
            {
                MainApp.PropRec.SetValue(214, this.radioTimeAdjustOn.Checked);
                MainApp.PropRec.IsChanged = true;
            }

            string ntpServerAddr = null;
            MainApp.PropRec.GetValue(215, ref ntpServerAddr);
            if (this.txtNtpSrvAdr.Text != ntpServerAddr)
            {
                MainApp.PropRec.SetValue(215, this.txtNtpSrvAdr.Text);
                MainApp.PropRec.IsChanged = true;
            }

            MainApp.PropRec.GetValue(438, ref ntpServerAddr);
            if (this.txtNtpSrvAdr2.Text != ntpServerAddr)
            {
                MainApp.PropRec.SetValue(438, this.txtNtpSrvAdr2.Text);
                MainApp.PropRec.IsChanged = true;
            }

            return true;
        }


        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
