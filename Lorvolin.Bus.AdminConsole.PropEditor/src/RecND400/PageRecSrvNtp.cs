/*
 * Edits two stored settings through one radio pair and one text box: an on/off flag under property
 * 214 and a text value under property 215. The constructor builds the controls and replaces their
 * designer captions with text from MainApp.WordCtrl and MainApp.PropRec. The Load handler copies
 * the stored values into the controls. SaveProperties checks both values before writing either,
 * writes only a value that differs from the stored one, and sets MainApp.PropRec.IsChanged for
 * each write.
 */
using System;
using System.Windows.Forms;

using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    /// <summary>
    /// NTP設定
    /// </summary>
    public class PageRecSrvNtp : CommonPageSetup
    {
        private Panel panelTimeAdjust;
        private Panel panelNtpSrvAdr;
        private RadioButton radioTimeAdjustOff;
        private RadioButton radioTimeAdjustOn;
        private Label labelTimeAdjust;
        private Label labelNtpSrvAdr;
        private TextBoxExt txtNtpSrvAdr;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Keys passed to MainApp.WordCtrl.GetWord for the two row captions.
        /// </summary>
        protected enum WordIds
        {
            Dummy           = 0,
            TimeAdjust      = 2261001,
            NtpSrvAdr       = 2261002,
        };

        /// <summary>
        /// NTP設定を行うフォーム
        /// </summary>
        public PageRecSrvNtp()
        {
            InitializeComponent();
            labelTimeAdjust.Text = MainApp.WordCtrl.GetWord((int)WordIds.TimeAdjust);
            labelNtpSrvAdr.Text = MainApp.WordCtrl.GetWord((int)WordIds.NtpSrvAdr);
            // The radio captions come from PropRec's strings for property 214 with index 1 and
            // index 0, the same property the buttons edit.
            radioTimeAdjustOn.Text = MainApp.PropRec.GetString(214, 1);
            radioTimeAdjustOff.Text = MainApp.PropRec.GetString(214, 0);
        }

        /// <summary>
        /// フォームロード時の動作を行います
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void PageRecSrvNtp_Load(object sender, EventArgs e)
        {
            CommonControl.SetTextProperty(215, txtNtpSrvAdr);

            Boolean flag = false;
            MainApp.PropRec.GetValue(214, ref flag);
            // Both buttons are set explicitly, so the stored flag replaces the designer default,
            // in which On starts checked.
            radioTimeAdjustOn.Checked = flag;
            radioTimeAdjustOff.Checked = !flag;
            
            String str = null;
            MainApp.PropRec.GetValue(215, ref str);
            txtNtpSrvAdr.Text = str;
        }

        /// <summary>
        /// 設定の保存を行います
        /// </summary>
        public override Boolean SaveProperties()
        {
            int ret = 0;

            // Every check runs before any SetValue, so a rejected value leaves PropRec unchanged.
            // CommonControl.Error gets the control to blame and the nonzero code, and false tells
            // the caller the save did not complete.
            ret = MainApp.PropRec.CheckValue(214, radioTimeAdjustOn.Checked);
            if (ret != 0)
            {
                CommonControl.Error(this, radioTimeAdjustOn, ret);
                return false;
            }

            ret = MainApp.PropRec.CheckValue(215, (String)txtNtpSrvAdr.Text);
            if (ret != 0)
            {
                CommonControl.Error(this, txtNtpSrvAdr, ret);
                return false;
            }

            
            Boolean flag = false;
		
            // Re-reading the stored flag means only a real change is written. IsChanged is only
            // set to true here and never cleared.
            MainApp.PropRec.GetValue(214, ref flag);
            if (radioTimeAdjustOn.Checked != flag)
            {
                MainApp.PropRec.SetValue(214, radioTimeAdjustOn.Checked);
                MainApp.PropRec.IsChanged = true;
            }
          
            String str = null;
            
            MainApp.PropRec.GetValue(215, ref str);
            if (txtNtpSrvAdr.Text != str)
            {
                MainApp.PropRec.SetValue(215, (String)txtNtpSrvAdr.Text);
                MainApp.PropRec.IsChanged = true;
            }

            return true;
        }

        #region foldCreateWindow - ウインドウ関連

        /// <summary>
        /// リソースのクリーンアップを行います
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true。破棄しない場合は、false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both radio buttons sit in panelTimeAdjust, so they act as one group and checking one
        /// unchecks the other. The constructor overwrites all captions set below.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTimeAdjust = new System.Windows.Forms.Panel();
            this.radioTimeAdjustOff = new System.Windows.Forms.RadioButton();
            this.radioTimeAdjustOn = new System.Windows.Forms.RadioButton();
            this.labelTimeAdjust = new System.Windows.Forms.Label();
            this.panelNtpSrvAdr = new System.Windows.Forms.Panel();
            this.labelNtpSrvAdr = new System.Windows.Forms.Label();
            this.txtNtpSrvAdr = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.panelTimeAdjust.SuspendLayout();
            this.panelNtpSrvAdr.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTimeAdjust
            // 
            this.panelTimeAdjust.BackColor = MainApp.SettingColor;
            this.panelTimeAdjust.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.radioTimeAdjustOff,
            this.radioTimeAdjustOn,
            this.labelTimeAdjust});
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
            this.panelNtpSrvAdr.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.txtNtpSrvAdr,
            this.labelNtpSrvAdr});
            this.panelNtpSrvAdr.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelNtpSrvAdr.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelNtpSrvAdr.Location = new System.Drawing.Point(18, 54);
            this.panelNtpSrvAdr.Name = "panelNtpSrvAdr";
            this.panelNtpSrvAdr.Size = new System.Drawing.Size(675, 32);
            this.panelNtpSrvAdr.TabIndex = 2;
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
            // txtNtpSrvAdr
            // 
            this.txtNtpSrvAdr.EnableCopyPaste = true;
            this.txtNtpSrvAdr.LimitedMode = true;
            this.txtNtpSrvAdr.Location = new System.Drawing.Point(295, 6);
            this.txtNtpSrvAdr.Name = "txtNtpSrvAdr";
            this.txtNtpSrvAdr.Size = new System.Drawing.Size(365, 20);
            this.txtNtpSrvAdr.TabIndex = 5;
            // 
            // PageRecSrvNtp
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add(this.panelNtpSrvAdr);
            this.Controls.Add(this.panelTimeAdjust);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "PageRecSrvNtp";
            this.Load += new System.EventHandler(this.PageRecSrvNtp_Load);
            this.panelTimeAdjust.ResumeLayout(false);
            this.panelTimeAdjust.PerformLayout();
            this.panelNtpSrvAdr.ResumeLayout(false);
            this.panelNtpSrvAdr.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion foldCreateWindow
    }
}
