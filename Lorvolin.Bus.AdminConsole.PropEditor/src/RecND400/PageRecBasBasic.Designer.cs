namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    partial class PageRecBasBasic
    {
        /// <summary>必要なデザイナー変数です。</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>使用中のリソースをすべてクリーンアップします。</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.labelRecording = new System.Windows.Forms.Label();
            this.labelAutoLock = new System.Windows.Forms.Label();
            this.comboLanguage = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.comboGoToLast = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelGoToLast = new System.Windows.Forms.Label();
            this.comboErrBuzzer = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelErrBuzzer = new System.Windows.Forms.Label();
            this.comboBlackOut = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelBlackOut = new System.Windows.Forms.Label();
            this.panelRecording = new System.Windows.Forms.Panel();
            this.radioRecOff = new System.Windows.Forms.RadioButton();
            this.radioRecOn = new System.Windows.Forms.RadioButton();
            this.panelAutoLock = new System.Windows.Forms.Panel();
            this.radioKeyLockOff = new System.Windows.Forms.RadioButton();
            this.radioKeyLockOn = new System.Windows.Forms.RadioButton();
            this.txtLockPass = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.panelLanguage = new System.Windows.Forms.Panel();
            this.panelGoToLast = new System.Windows.Forms.Panel();
            this.panelErrBuzzer = new System.Windows.Forms.Panel();
            this.panelBlackOut = new System.Windows.Forms.Panel();
            this.panelWarningOutput = new System.Windows.Forms.Panel();
            this.comboWarningOutput = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelWarningOutput = new System.Windows.Forms.Label();
            this.panelRecording.SuspendLayout();
            this.panelAutoLock.SuspendLayout();
            this.panelLanguage.SuspendLayout();
            this.panelGoToLast.SuspendLayout();
            this.panelErrBuzzer.SuspendLayout();
            this.panelBlackOut.SuspendLayout();
            this.panelWarningOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelRecording
            // 
            this.labelRecording.BackColor = MainApp.TitleColor;
            this.labelRecording.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelRecording.ForeColor = System.Drawing.Color.White;
            this.labelRecording.Location = new System.Drawing.Point(0, 0);
            this.labelRecording.Name = "labelRecording";
            this.labelRecording.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelRecording.Size = new System.Drawing.Size(280, 32);
            this.labelRecording.TabIndex = 0;
            this.labelRecording.Text = "録画動作";
            this.labelRecording.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAutoLock
            // 
            this.labelAutoLock.BackColor = MainApp.TitleColor;
            this.labelAutoLock.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelAutoLock.ForeColor = System.Drawing.Color.White;
            this.labelAutoLock.Location = new System.Drawing.Point(0, 0);
            this.labelAutoLock.Name = "labelAutoLock";
            this.labelAutoLock.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelAutoLock.Size = new System.Drawing.Size(280, 66);
            this.labelAutoLock.TabIndex = 3;
            this.labelAutoLock.Text = "自動キーロック／パスワード";
            this.labelAutoLock.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboLanguage
            // 
            this.comboLanguage.DropDownHeight = 120;
            this.comboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLanguage.FormattingEnabled = true;
            this.comboLanguage.IntegralHeight = false;
            this.comboLanguage.Location = new System.Drawing.Point(295, 6);
            this.comboLanguage.Name = "comboLanguage";
            this.comboLanguage.Size = new System.Drawing.Size(284, 21);
            this.comboLanguage.TabIndex = 11;
            // 
            // labelLanguage
            // 
            this.labelLanguage.BackColor = MainApp.TitleColor;
            this.labelLanguage.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelLanguage.ForeColor = System.Drawing.Color.White;
            this.labelLanguage.Location = new System.Drawing.Point(0, 0);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelLanguage.Size = new System.Drawing.Size(280, 32);
            this.labelLanguage.TabIndex = 9;
            this.labelLanguage.Text = "LANGUAGE";
            this.labelLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboGoToLast
            // 
            this.comboGoToLast.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboGoToLast.FormattingEnabled = true;
            this.comboGoToLast.Location = new System.Drawing.Point(295, 6);
            this.comboGoToLast.Name = "comboGoToLast";
            this.comboGoToLast.Size = new System.Drawing.Size(284, 21);
            this.comboGoToLast.TabIndex = 14;
            // 
            // labelGoToLast
            // 
            this.labelGoToLast.BackColor = MainApp.TitleColor;
            this.labelGoToLast.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelGoToLast.ForeColor = System.Drawing.Color.White;
            this.labelGoToLast.Location = new System.Drawing.Point(0, 0);
            this.labelGoToLast.Name = "labelGoToLast";
            this.labelGoToLast.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelGoToLast.Size = new System.Drawing.Size(280, 32);
            this.labelGoToLast.TabIndex = 12;
            this.labelGoToLast.Text = "最新画像位置";
            this.labelGoToLast.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboErrBuzzer
            // 
            this.comboErrBuzzer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboErrBuzzer.FormattingEnabled = true;
            this.comboErrBuzzer.Location = new System.Drawing.Point(295, 6);
            this.comboErrBuzzer.Name = "comboErrBuzzer";
            this.comboErrBuzzer.Size = new System.Drawing.Size(284, 21);
            this.comboErrBuzzer.TabIndex = 17;
            // 
            // labelErrBuzzer
            // 
            this.labelErrBuzzer.BackColor = MainApp.TitleColor;
            this.labelErrBuzzer.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelErrBuzzer.ForeColor = System.Drawing.Color.White;
            this.labelErrBuzzer.Location = new System.Drawing.Point(0, 0);
            this.labelErrBuzzer.Name = "labelErrBuzzer";
            this.labelErrBuzzer.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelErrBuzzer.Size = new System.Drawing.Size(280, 32);
            this.labelErrBuzzer.TabIndex = 15;
            this.labelErrBuzzer.Text = "障害ブザー鳴動";
            this.labelErrBuzzer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBlackOut
            // 
            this.comboBlackOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBlackOut.FormattingEnabled = true;
            this.comboBlackOut.Location = new System.Drawing.Point(295, 6);
            this.comboBlackOut.Name = "comboBlackOut";
            this.comboBlackOut.Size = new System.Drawing.Size(284, 21);
            this.comboBlackOut.TabIndex = 20;
            // 
            // labelBlackOut
            // 
            this.labelBlackOut.BackColor = MainApp.TitleColor;
            this.labelBlackOut.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelBlackOut.ForeColor = System.Drawing.Color.White;
            this.labelBlackOut.Location = new System.Drawing.Point(0, 0);
            this.labelBlackOut.Name = "labelBlackOut";
            this.labelBlackOut.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelBlackOut.Size = new System.Drawing.Size(280, 32);
            this.labelBlackOut.TabIndex = 18;
            this.labelBlackOut.Text = "停電処理開始時間";
            this.labelBlackOut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelRecording
            // 
            this.panelRecording.BackColor = MainApp.SettingColor;
            this.panelRecording.Controls.Add(this.radioRecOff);
            this.panelRecording.Controls.Add(this.radioRecOn);
            this.panelRecording.Controls.Add(this.labelRecording);
            this.panelRecording.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelRecording.Location = new System.Drawing.Point(18, 20);
            this.panelRecording.Name = "panelRecording";
            this.panelRecording.Size = new System.Drawing.Size(675, 32);
            this.panelRecording.TabIndex = 1;
            // 
            // radioRecOff
            // 
            this.radioRecOff.AutoSize = true;
            this.radioRecOff.Location = new System.Drawing.Point(475, 8);
            this.radioRecOff.Name = "radioRecOff";
            this.radioRecOff.Size = new System.Drawing.Size(42, 17);
            this.radioRecOff.TabIndex = 2;
            this.radioRecOff.Text = "Off";
            this.radioRecOff.UseVisualStyleBackColor = true;
            // 
            // radioRecOn
            // 
            this.radioRecOn.AutoSize = true;
            this.radioRecOn.Checked = true;
            this.radioRecOn.Location = new System.Drawing.Point(295, 8);
            this.radioRecOn.Name = "radioRecOn";
            this.radioRecOn.Size = new System.Drawing.Size(41, 17);
            this.radioRecOn.TabIndex = 1;
            this.radioRecOn.TabStop = true;
            this.radioRecOn.Text = "On";
            this.radioRecOn.UseVisualStyleBackColor = true;
            // 
            // panelAutoLock
            // 
            this.panelAutoLock.BackColor = MainApp.SettingColor;
            this.panelAutoLock.Controls.Add(this.radioKeyLockOff);
            this.panelAutoLock.Controls.Add(this.radioKeyLockOn);
            this.panelAutoLock.Controls.Add(this.txtLockPass);
            this.panelAutoLock.Controls.Add(this.labelAutoLock);
            this.panelAutoLock.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelAutoLock.Location = new System.Drawing.Point(18, 54);
            this.panelAutoLock.Name = "panelAutoLock";
            this.panelAutoLock.Size = new System.Drawing.Size(675, 66);
            this.panelAutoLock.TabIndex = 2;
            // 
            // radioKeyLockOff
            // 
            this.radioKeyLockOff.AutoSize = true;
            this.radioKeyLockOff.Location = new System.Drawing.Point(475, 12);
            this.radioKeyLockOff.Name = "radioKeyLockOff";
            this.radioKeyLockOff.Size = new System.Drawing.Size(42, 17);
            this.radioKeyLockOff.TabIndex = 2;
            this.radioKeyLockOff.Text = "Off";
            this.radioKeyLockOff.UseVisualStyleBackColor = true;
            // 
            // radioKeyLockOn
            // 
            this.radioKeyLockOn.AutoSize = true;
            this.radioKeyLockOn.Checked = true;
            this.radioKeyLockOn.Location = new System.Drawing.Point(295, 12);
            this.radioKeyLockOn.Name = "radioKeyLockOn";
            this.radioKeyLockOn.Size = new System.Drawing.Size(41, 17);
            this.radioKeyLockOn.TabIndex = 1;
            this.radioKeyLockOn.TabStop = true;
            this.radioKeyLockOn.Text = "On";
            this.radioKeyLockOn.UseVisualStyleBackColor = true;
            // 
            // txtLockPass
            // 
            this.txtLockPass.EnableCopyPaste = true;
            this.txtLockPass.LimitedMode = true;
            this.txtLockPass.Location = new System.Drawing.Point(295, 35);
            this.txtLockPass.MaxLength = 5;
            this.txtLockPass.Name = "txtLockPass";
            this.txtLockPass.ShortcutsEnabled = false;
            this.txtLockPass.Size = new System.Drawing.Size(284, 20);
            this.txtLockPass.TabIndex = 9;
            // 
            // panelLanguage
            // 
            this.panelLanguage.BackColor = MainApp.SettingColor;
            this.panelLanguage.Controls.Add(this.comboLanguage);
            this.panelLanguage.Controls.Add(this.labelLanguage);
            this.panelLanguage.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelLanguage.Location = new System.Drawing.Point(18, 122);
            this.panelLanguage.Name = "panelLanguage";
            this.panelLanguage.Size = new System.Drawing.Size(675, 32);
            this.panelLanguage.TabIndex = 3;
            // 
            // panelGoToLast
            // 
            this.panelGoToLast.BackColor = MainApp.SettingColor;
            this.panelGoToLast.Controls.Add(this.comboGoToLast);
            this.panelGoToLast.Controls.Add(this.labelGoToLast);
            this.panelGoToLast.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelGoToLast.Location = new System.Drawing.Point(18, 156);
            this.panelGoToLast.Name = "panelGoToLast";
            this.panelGoToLast.Size = new System.Drawing.Size(675, 32);
            this.panelGoToLast.TabIndex = 4;
            // 
            // panelErrBuzzer
            // 
            this.panelErrBuzzer.BackColor = MainApp.SettingColor;
            this.panelErrBuzzer.Controls.Add(this.comboErrBuzzer);
            this.panelErrBuzzer.Controls.Add(this.labelErrBuzzer);
            this.panelErrBuzzer.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelErrBuzzer.Location = new System.Drawing.Point(18, 190);
            this.panelErrBuzzer.Name = "panelErrBuzzer";
            this.panelErrBuzzer.Size = new System.Drawing.Size(675, 32);
            this.panelErrBuzzer.TabIndex = 5;
            // 
            // panelBlackOut
            // 
            this.panelBlackOut.BackColor = MainApp.SettingColor;
            this.panelBlackOut.Controls.Add(this.comboBlackOut);
            this.panelBlackOut.Controls.Add(this.labelBlackOut);
            this.panelBlackOut.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelBlackOut.Location = new System.Drawing.Point(18, 258);
            this.panelBlackOut.Name = "panelBlackOut";
            this.panelBlackOut.Size = new System.Drawing.Size(675, 32);
            this.panelBlackOut.TabIndex = 7;
            // 
            // panelWarningOutput
            // 
            this.panelWarningOutput.BackColor = MainApp.SettingColor;
            this.panelWarningOutput.Controls.Add(this.comboWarningOutput);
            this.panelWarningOutput.Controls.Add(this.labelWarningOutput);
            this.panelWarningOutput.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelWarningOutput.Location = new System.Drawing.Point(18, 224);
            this.panelWarningOutput.Name = "panelWarningOutput";
            this.panelWarningOutput.Size = new System.Drawing.Size(675, 32);
            this.panelWarningOutput.TabIndex = 6;
            // 
            // comboWarningOutput
            // 
            this.comboWarningOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboWarningOutput.FormattingEnabled = true;
            this.comboWarningOutput.Location = new System.Drawing.Point(295, 6);
            this.comboWarningOutput.Name = "comboWarningOutput";
            this.comboWarningOutput.Size = new System.Drawing.Size(284, 21);
            this.comboWarningOutput.TabIndex = 20;
            // 
            // labelWarningOutput
            // 
            this.labelWarningOutput.BackColor = MainApp.TitleColor;
            this.labelWarningOutput.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelWarningOutput.ForeColor = System.Drawing.Color.White;
            this.labelWarningOutput.Location = new System.Drawing.Point(0, 0);
            this.labelWarningOutput.Name = "labelWarningOutput";
            this.labelWarningOutput.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelWarningOutput.Size = new System.Drawing.Size(280, 32);
            this.labelWarningOutput.TabIndex = 18;
            this.labelWarningOutput.Text = "障害出力時間";
            this.labelWarningOutput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PageRecBasBasic
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add(this.panelWarningOutput);
            this.Controls.Add(this.panelBlackOut);
            this.Controls.Add(this.panelErrBuzzer);
            this.Controls.Add(this.panelGoToLast);
            this.Controls.Add(this.panelLanguage);
            this.Controls.Add(this.panelAutoLock);
            this.Controls.Add(this.panelRecording);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.Name = "PageRecBasBasic";
            this.Load += new System.EventHandler(this.PageRecBasBasic_Load);
            this.panelRecording.ResumeLayout(false);
            this.panelRecording.PerformLayout();
            this.panelAutoLock.ResumeLayout(false);
            this.panelAutoLock.PerformLayout();
            this.panelLanguage.ResumeLayout(false);
            this.panelGoToLast.ResumeLayout(false);
            this.panelErrBuzzer.ResumeLayout(false);
            this.panelBlackOut.ResumeLayout(false);
            this.panelWarningOutput.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelRecording;
        private System.Windows.Forms.Label labelAutoLock;
        private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboLanguage;
        private System.Windows.Forms.Label labelLanguage;
        private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboGoToLast;
        private System.Windows.Forms.Label labelGoToLast;
        private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboErrBuzzer;
        private System.Windows.Forms.Label labelErrBuzzer;
        private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboBlackOut;
        private System.Windows.Forms.Label labelBlackOut;
        private System.Windows.Forms.Panel panelRecording;
        private System.Windows.Forms.Panel panelAutoLock;
        private System.Windows.Forms.Panel panelLanguage;
        private System.Windows.Forms.Panel panelGoToLast;
        private System.Windows.Forms.Panel panelErrBuzzer;
        private System.Windows.Forms.Panel panelBlackOut;
        private Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt txtLockPass;
        private System.Windows.Forms.RadioButton radioRecOff;
        private System.Windows.Forms.RadioButton radioRecOn;
        private System.Windows.Forms.RadioButton radioKeyLockOff;
        private System.Windows.Forms.RadioButton radioKeyLockOn;
        private System.Windows.Forms.Panel panelWarningOutput;
        private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboWarningOutput;
        private System.Windows.Forms.Label labelWarningOutput;
    }
}
