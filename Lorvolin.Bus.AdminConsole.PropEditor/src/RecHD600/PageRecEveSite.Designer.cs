namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    partial class PageRecEveSite
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelOperationMode = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.comboOperationMode = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.panelTrmAlarmTbl = new System.Windows.Forms.Panel();
            this.panelCmdAlarmLst = new System.Windows.Forms.Panel();
            this.linkAdvanced = new Lorvolin.Bus.AdminConsole.AcForms.LinkLabelExt();
            this.panelOutputTrm = new System.Windows.Forms.Panel();
            this.comboOutputTrm = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelTrmNo = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.panelPreset = new System.Windows.Forms.Panel();
            this.txtPreset = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.panelRecCam = new System.Windows.Forms.Panel();
            this.comboRecCam = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.labelOutputTrm = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.labelPreset = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.labelRecCam = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.labelTrm = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.panel1.SuspendLayout();
            this.panelTrmAlarmTbl.SuspendLayout();
            this.panelCmdAlarmLst.SuspendLayout();
            this.panelOutputTrm.SuspendLayout();
            this.panelPreset.SuspendLayout();
            this.panelRecCam.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.SettingColor;
            this.panel1.Controls.Add(this.labelOperationMode);
            this.panel1.Controls.Add(this.comboOperationMode);
            this.panel1.Location = new System.Drawing.Point(18, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(678, 32);
            this.panel1.TabIndex = 0;
            // 
            // labelOperationMode
            // 
            this.labelOperationMode.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.TitleColor;
            this.labelOperationMode.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelOperationMode.ForeColor = System.Drawing.Color.White;
            this.labelOperationMode.Location = new System.Drawing.Point(0, 0);
            this.labelOperationMode.Name = "labelOperationMode";
            this.labelOperationMode.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelOperationMode.Size = new System.Drawing.Size(238, 32);
            this.labelOperationMode.TabIndex = 0;
            this.labelOperationMode.Text = "動作モード";
            this.labelOperationMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboOperationMode
            // 
            this.comboOperationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboOperationMode.FormattingEnabled = true;
            this.comboOperationMode.Location = new System.Drawing.Point(250, 6);
            this.comboOperationMode.Name = "comboOperationMode";
            this.comboOperationMode.Size = new System.Drawing.Size(95, 21);
            this.comboOperationMode.TabIndex = 1;
            // 
            // panelTrmAlarmTbl
            // 
            this.panelTrmAlarmTbl.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.SettingColor;
            this.panelTrmAlarmTbl.Controls.Add(this.panelCmdAlarmLst);
            this.panelTrmAlarmTbl.Controls.Add(this.panelTitle);
            this.panelTrmAlarmTbl.Location = new System.Drawing.Point(18, 63);
            this.panelTrmAlarmTbl.Name = "panelTrmAlarmTbl";
            this.panelTrmAlarmTbl.Size = new System.Drawing.Size(678, 531);
            this.panelTrmAlarmTbl.TabIndex = 1;
            // 
            // panelCmdAlarmLst
            // 
            this.panelCmdAlarmLst.Controls.Add(this.linkAdvanced);
            this.panelCmdAlarmLst.Controls.Add(this.panelOutputTrm);
            this.panelCmdAlarmLst.Controls.Add(this.labelTrmNo);
            this.panelCmdAlarmLst.Controls.Add(this.panelPreset);
            this.panelCmdAlarmLst.Controls.Add(this.panelRecCam);
            this.panelCmdAlarmLst.Location = new System.Drawing.Point(0, 45);
            this.panelCmdAlarmLst.Name = "panelCmdAlarmLst";
            this.panelCmdAlarmLst.Size = new System.Drawing.Size(678, 29);
            this.panelCmdAlarmLst.TabIndex = 1;
            // 
            // linkAdvanced
            // 
            this.linkAdvanced.AutoSize = true;
            this.linkAdvanced.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkAdvanced.LinkColor = System.Drawing.Color.White;
            this.linkAdvanced.Location = new System.Drawing.Point(617, 7);
            this.linkAdvanced.Name = "linkAdvanced";
            this.linkAdvanced.Size = new System.Drawing.Size(46, 13);
            this.linkAdvanced.TabIndex = 4;
            this.linkAdvanced.TabStop = true;
            this.linkAdvanced.Text = "詳細へ";
            // 
            // panelOutputTrm
            // 
            this.panelOutputTrm.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.SettingColor;
            this.panelOutputTrm.Controls.Add(this.comboOutputTrm);
            this.panelOutputTrm.Location = new System.Drawing.Point(459, 1);
            this.panelOutputTrm.Name = "panelOutputTrm";
            this.panelOutputTrm.Size = new System.Drawing.Size(152, 28);
            this.panelOutputTrm.TabIndex = 3;
            // 
            // comboOutputTrm
            // 
            this.comboOutputTrm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboOutputTrm.FormattingEnabled = true;
            this.comboOutputTrm.Location = new System.Drawing.Point(38, 3);
            this.comboOutputTrm.Name = "comboOutputTrm";
            this.comboOutputTrm.Size = new System.Drawing.Size(76, 21);
            this.comboOutputTrm.TabIndex = 0;
            // 
            // labelTrmNo
            // 
            this.labelTrmNo.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.TitleColor;
            this.labelTrmNo.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTrmNo.ForeColor = System.Drawing.Color.White;
            this.labelTrmNo.Location = new System.Drawing.Point(0, 0);
            this.labelTrmNo.Name = "labelTrmNo";
            this.labelTrmNo.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelTrmNo.Size = new System.Drawing.Size(152, 29);
            this.labelTrmNo.TabIndex = 0;
            this.labelTrmNo.Text = "1";
            this.labelTrmNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelPreset
            // 
            this.panelPreset.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.SettingColor;
            this.panelPreset.Controls.Add(this.txtPreset);
            this.panelPreset.Location = new System.Drawing.Point(306, 1);
            this.panelPreset.Name = "panelPreset";
            this.panelPreset.Size = new System.Drawing.Size(152, 28);
            this.panelPreset.TabIndex = 2;
            // 
            // txtPreset
            // 
            this.txtPreset.EnableCopyPaste = true;
            this.txtPreset.LimitedMode = true;
            this.txtPreset.Location = new System.Drawing.Point(38, 4);
            this.txtPreset.Name = "txtPreset";
            this.txtPreset.Size = new System.Drawing.Size(76, 20);
            this.txtPreset.TabIndex = 0;
            this.txtPreset.ValidCharcters = "";
            // 
            // panelRecCam
            // 
            this.panelRecCam.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.SettingColor;
            this.panelRecCam.Controls.Add(this.comboRecCam);
            this.panelRecCam.Location = new System.Drawing.Point(153, 1);
            this.panelRecCam.Name = "panelRecCam";
            this.panelRecCam.Size = new System.Drawing.Size(152, 28);
            this.panelRecCam.TabIndex = 1;
            // 
            // comboRecCam
            // 
            this.comboRecCam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRecCam.FormattingEnabled = true;
            this.comboRecCam.Location = new System.Drawing.Point(38, 3);
            this.comboRecCam.Name = "comboRecCam";
            this.comboRecCam.Size = new System.Drawing.Size(76, 21);
            this.comboRecCam.TabIndex = 0;
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.SettingColor;
            this.panelTitle.Controls.Add(this.labelOutputTrm);
            this.panelTitle.Controls.Add(this.labelPreset);
            this.panelTitle.Controls.Add(this.labelRecCam);
            this.panelTitle.Controls.Add(this.labelTrm);
            this.panelTitle.Location = new System.Drawing.Point(0, 10);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(678, 34);
            this.panelTitle.TabIndex = 0;
            // 
            // labelOutputTrm
            // 
            this.labelOutputTrm.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.TitleColor;
            this.labelOutputTrm.ForeColor = System.Drawing.Color.White;
            this.labelOutputTrm.Location = new System.Drawing.Point(459, 0);
            this.labelOutputTrm.Name = "labelOutputTrm";
            this.labelOutputTrm.Size = new System.Drawing.Size(152, 34);
            this.labelOutputTrm.TabIndex = 3;
            this.labelOutputTrm.Text = "出力端子";
            this.labelOutputTrm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPreset
            // 
            this.labelPreset.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.TitleColor;
            this.labelPreset.ForeColor = System.Drawing.Color.White;
            this.labelPreset.Location = new System.Drawing.Point(306, 0);
            this.labelPreset.Margin = new System.Windows.Forms.Padding(0);
            this.labelPreset.Name = "labelPreset";
            this.labelPreset.Size = new System.Drawing.Size(152, 34);
            this.labelPreset.TabIndex = 2;
            this.labelPreset.Text = "プリセット";
            this.labelPreset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRecCam
            // 
            this.labelRecCam.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.TitleColor;
            this.labelRecCam.ForeColor = System.Drawing.Color.White;
            this.labelRecCam.Location = new System.Drawing.Point(153, 0);
            this.labelRecCam.Name = "labelRecCam";
            this.labelRecCam.Size = new System.Drawing.Size(152, 34);
            this.labelRecCam.TabIndex = 1;
            this.labelRecCam.Text = "録画カメラ";
            this.labelRecCam.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTrm
            // 
            this.labelTrm.AutoEllipsis = true;
            this.labelTrm.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.TitleColor;
            this.labelTrm.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTrm.ForeColor = System.Drawing.Color.White;
            this.labelTrm.Location = new System.Drawing.Point(0, 0);
            this.labelTrm.Name = "labelTrm";
            this.labelTrm.Size = new System.Drawing.Size(152, 34);
            this.labelTrm.TabIndex = 0;
            this.labelTrm.Text = "端子/コマンド";
            this.labelTrm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PageRecEveSite
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.BaseColor;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelTrmAlarmTbl);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.Name = "PageRecEveSite";
            this.Load += new System.EventHandler(this.PageRecEveSite_Load);
            this.panel1.ResumeLayout(false);
            this.panelTrmAlarmTbl.ResumeLayout(false);
            this.panelCmdAlarmLst.ResumeLayout(false);
            this.panelCmdAlarmLst.PerformLayout();
            this.panelOutputTrm.ResumeLayout(false);
            this.panelPreset.ResumeLayout(false);
            this.panelPreset.PerformLayout();
            this.panelRecCam.ResumeLayout(false);
            this.panelTitle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private AcForms.LabelExt labelOperationMode;
        private System.Windows.Forms.Panel panelTrmAlarmTbl;
        private AcForms.LabelExt labelOutputTrm;
        private System.Windows.Forms.Panel panelCmdAlarmLst;
        private AcForms.ComboBoxExt comboOutputTrm;
        private AcForms.TextBoxExt txtPreset;
        private AcForms.LabelExt labelTrmNo;
        private AcForms.ComboBoxExt comboRecCam;
        private System.Windows.Forms.Panel panelTitle;
        private AcForms.LabelExt labelPreset;
        private AcForms.LabelExt labelRecCam;
        private AcForms.LabelExt labelTrm;
        private System.Windows.Forms.Panel panel1;
        private AcForms.LinkLabelExt linkAdvanced;
        private AcForms.ComboBoxExt comboOperationMode;
        private System.Windows.Forms.Panel panelOutputTrm;
        private System.Windows.Forms.Panel panelPreset;
        private System.Windows.Forms.Panel panelRecCam;
    }
}
