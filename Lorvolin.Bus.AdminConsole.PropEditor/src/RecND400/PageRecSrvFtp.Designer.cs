namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    partial class PageRecSrvFtp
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

        private void InitializeComponent()
        {
            this.panelNtpSrvAdr = new System.Windows.Forms.Panel();
            this.txtNtpSrvAdr = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelNtpSrvAdr = new System.Windows.Forms.Label();
            this.panelPassword = new System.Windows.Forms.Panel();
            this.txtPassword = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelPassword = new System.Windows.Forms.Label();
            this.panelUserName = new System.Windows.Forms.Panel();
            this.txtUserName = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelUserName = new System.Windows.Forms.Label();
            this.panelMode = new System.Windows.Forms.Panel();
            this.radioPassive = new System.Windows.Forms.RadioButton();
            this.radioActive = new System.Windows.Forms.RadioButton();
            this.labelMode = new System.Windows.Forms.Label();
            this.labelSndReg = new System.Windows.Forms.Label();
            this.panelSendFileName = new System.Windows.Forms.Panel();
            this.radioSerialNum = new System.Windows.Forms.RadioButton();
            this.radioDateBase = new System.Windows.Forms.RadioButton();
            this.labelSendFileName = new System.Windows.Forms.Label();
            this.panelSendInterval = new System.Windows.Forms.Panel();
            this.txtSendInterval = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.radioMinute = new System.Windows.Forms.RadioButton();
            this.radioSecond = new System.Windows.Forms.RadioButton();
            this.labelSendInterval = new System.Windows.Forms.Label();
            this.panelSrvDirReg = new System.Windows.Forms.Panel();
            this.txtSrvDirReg = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelSrvDirReg = new System.Windows.Forms.Label();
            this.panelCamCh = new System.Windows.Forms.Panel();
            this.chkboxCamChAll = new System.Windows.Forms.CheckBox();
            this.labelCamCh = new System.Windows.Forms.Label();
            this.panelCamChLink = new System.Windows.Forms.Panel();
            this.panelPageLink = new System.Windows.Forms.Panel();
            this.linkLabelPage4 = new System.Windows.Forms.LinkLabel();
            this.linkLabelPage3 = new System.Windows.Forms.LinkLabel();
            this.linkLabelPage2 = new System.Windows.Forms.LinkLabel();
            this.linkLabelPage1 = new System.Windows.Forms.LinkLabel();
            this.chkboxCamCh = new System.Windows.Forms.CheckBox();
            this.labelAlmErr = new System.Windows.Forms.Label();
            this.radioAlmErrOn = new System.Windows.Forms.RadioButton();
            this.radioAlmErrOff = new System.Windows.Forms.RadioButton();
            this.panelAlmErr = new System.Windows.Forms.Panel();
            this.labelPostSndTime = new System.Windows.Forms.Label();
            this.panelPostSndTime = new System.Windows.Forms.Panel();
            this.comboPostSndTime = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelPreSndTime = new System.Windows.Forms.Label();
            this.panelPreSndTime = new System.Windows.Forms.Panel();
            this.comboPreSndTime = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelSndAlm = new System.Windows.Forms.Label();
            this.panelSrvDirAlm = new System.Windows.Forms.Panel();
            this.txtSrvDirAlm = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelSrvDirAlm = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelNtpSrvAdr.SuspendLayout();
            this.panelPassword.SuspendLayout();
            this.panelUserName.SuspendLayout();
            this.panelMode.SuspendLayout();
            this.panelSendFileName.SuspendLayout();
            this.panelSendInterval.SuspendLayout();
            this.panelSrvDirReg.SuspendLayout();
            this.panelCamCh.SuspendLayout();
            this.panelCamChLink.SuspendLayout();
            this.panelPageLink.SuspendLayout();
            this.panelAlmErr.SuspendLayout();
            this.panelPostSndTime.SuspendLayout();
            this.panelPreSndTime.SuspendLayout();
            this.panelSrvDirAlm.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelNtpSrvAdr
            // 
            this.panelNtpSrvAdr.BackColor = MainApp.SettingColor;
            this.panelNtpSrvAdr.Controls.Add(this.txtNtpSrvAdr);
            this.panelNtpSrvAdr.Controls.Add(this.labelNtpSrvAdr);
            this.panelNtpSrvAdr.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelNtpSrvAdr.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelNtpSrvAdr.Location = new System.Drawing.Point(0, 0);
            this.panelNtpSrvAdr.Name = "panelNtpSrvAdr";
            this.panelNtpSrvAdr.Size = new System.Drawing.Size(659, 32);
            this.panelNtpSrvAdr.TabIndex = 1;
            // 
            // txtNtpSrvAdr
            // 
            this.txtNtpSrvAdr.EnableCopyPaste = true;
            this.txtNtpSrvAdr.LimitedMode = true;
            this.txtNtpSrvAdr.Location = new System.Drawing.Point(295, 6);
            this.txtNtpSrvAdr.Name = "txtNtpSrvAdr";
            this.txtNtpSrvAdr.Size = new System.Drawing.Size(349, 20);
            this.txtNtpSrvAdr.TabIndex = 9;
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
            this.labelNtpSrvAdr.Text = "FTPサーバーアドレス";
            this.labelNtpSrvAdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelPassword
            // 
            this.panelPassword.BackColor = MainApp.SettingColor;
            this.panelPassword.Controls.Add(this.txtPassword);
            this.panelPassword.Controls.Add(this.labelPassword);
            this.panelPassword.Location = new System.Drawing.Point(0, 68);
            this.panelPassword.Name = "panelPassword";
            this.panelPassword.Size = new System.Drawing.Size(659, 32);
            this.panelPassword.TabIndex = 3;
            // 
            // txtPassword
            // 
            this.txtPassword.EnableCopyPaste = true;
            this.txtPassword.LimitedMode = true;
            this.txtPassword.Location = new System.Drawing.Point(295, 6);
            this.txtPassword.MaxLength = 5;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.ShortcutsEnabled = false;
            this.txtPassword.Size = new System.Drawing.Size(284, 19);
            this.txtPassword.TabIndex = 11;
            this.txtPassword.ValidCharcters = "";
            // 
            // labelPassword
            // 
            this.labelPassword.BackColor = MainApp.TitleColor;
            this.labelPassword.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelPassword.ForeColor = System.Drawing.Color.White;
            this.labelPassword.Location = new System.Drawing.Point(0, 0);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelPassword.Size = new System.Drawing.Size(280, 32);
            this.labelPassword.TabIndex = 12;
            this.labelPassword.Text = "パスワード";
            this.labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelUserName
            // 
            this.panelUserName.BackColor = MainApp.SettingColor;
            this.panelUserName.Controls.Add(this.txtUserName);
            this.panelUserName.Controls.Add(this.labelUserName);
            this.panelUserName.Location = new System.Drawing.Point(0, 34);
            this.panelUserName.Name = "panelUserName";
            this.panelUserName.Size = new System.Drawing.Size(659, 32);
            this.panelUserName.TabIndex = 2;
            // 
            // txtUserName
            // 
            this.txtUserName.EnableCopyPaste = true;
            this.txtUserName.LimitedMode = true;
            this.txtUserName.Location = new System.Drawing.Point(295, 6);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(284, 19);
            this.txtUserName.TabIndex = 10;
            this.txtUserName.ValidCharcters = "";
            // 
            // labelUserName
            // 
            this.labelUserName.BackColor = MainApp.TitleColor;
            this.labelUserName.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelUserName.ForeColor = System.Drawing.Color.White;
            this.labelUserName.Location = new System.Drawing.Point(0, 0);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelUserName.Size = new System.Drawing.Size(280, 32);
            this.labelUserName.TabIndex = 12;
            this.labelUserName.Text = "ユーザー名";
            this.labelUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelMode
            // 
            this.panelMode.BackColor = MainApp.SettingColor;
            this.panelMode.Controls.Add(this.radioPassive);
            this.panelMode.Controls.Add(this.radioActive);
            this.panelMode.Controls.Add(this.labelMode);
            this.panelMode.Location = new System.Drawing.Point(0, 102);
            this.panelMode.Name = "panelMode";
            this.panelMode.Size = new System.Drawing.Size(659, 32);
            this.panelMode.TabIndex = 4;
            // 
            // radioPassive
            // 
            this.radioPassive.AutoSize = true;
            this.radioPassive.BackColor = MainApp.SettingColor;
            this.radioPassive.Location = new System.Drawing.Point(491, 8);
            this.radioPassive.Name = "radioPassive";
            this.radioPassive.Size = new System.Drawing.Size(66, 16);
            this.radioPassive.TabIndex = 13;
            this.radioPassive.Text = "パッシブ";
            this.radioPassive.UseVisualStyleBackColor = false;
            // 
            // radioActive
            // 
            this.radioActive.AutoSize = true;
            this.radioActive.BackColor = MainApp.SettingColor;
            this.radioActive.Checked = true;
            this.radioActive.Location = new System.Drawing.Point(295, 8);
            this.radioActive.Name = "radioActive";
            this.radioActive.Size = new System.Drawing.Size(74, 16);
            this.radioActive.TabIndex = 12;
            this.radioActive.TabStop = true;
            this.radioActive.Text = "アクティブ";
            this.radioActive.UseVisualStyleBackColor = false;
            // 
            // labelMode
            // 
            this.labelMode.BackColor = MainApp.TitleColor;
            this.labelMode.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelMode.ForeColor = System.Drawing.Color.White;
            this.labelMode.Location = new System.Drawing.Point(0, 0);
            this.labelMode.Name = "labelMode";
            this.labelMode.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelMode.Size = new System.Drawing.Size(280, 32);
            this.labelMode.TabIndex = 13;
            this.labelMode.Text = "操作モード";
            this.labelMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSndReg
            // 
            this.labelSndReg.BackColor = MainApp.TitleColor;
            this.labelSndReg.ForeColor = System.Drawing.Color.White;
            this.labelSndReg.Location = new System.Drawing.Point(0, 144);
            this.labelSndReg.Name = "labelSndReg";
            this.labelSndReg.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSndReg.Size = new System.Drawing.Size(659, 32);
            this.labelSndReg.TabIndex = 12;
            this.labelSndReg.Text = "定期送信";
            this.labelSndReg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelSendFileName
            // 
            this.panelSendFileName.BackColor = MainApp.SettingColor;
            this.panelSendFileName.Controls.Add(this.radioSerialNum);
            this.panelSendFileName.Controls.Add(this.radioDateBase);
            this.panelSendFileName.Controls.Add(this.labelSendFileName);
            this.panelSendFileName.Location = new System.Drawing.Point(0, 212);
            this.panelSendFileName.Name = "panelSendFileName";
            this.panelSendFileName.Size = new System.Drawing.Size(659, 32);
            this.panelSendFileName.TabIndex = 6;
            // 
            // radioSerialNum
            // 
            this.radioSerialNum.AutoSize = true;
            this.radioSerialNum.BackColor = MainApp.SettingColor;
            this.radioSerialNum.Location = new System.Drawing.Point(491, 8);
            this.radioSerialNum.Name = "radioSerialNum";
            this.radioSerialNum.Size = new System.Drawing.Size(114, 16);
            this.radioSerialNum.TabIndex = 16;
            this.radioSerialNum.Text = "番号を名前にする";
            this.radioSerialNum.UseVisualStyleBackColor = false;
            // 
            // radioDateBase
            // 
            this.radioDateBase.AutoSize = true;
            this.radioDateBase.BackColor = MainApp.SettingColor;
            this.radioDateBase.Checked = true;
            this.radioDateBase.Location = new System.Drawing.Point(295, 8);
            this.radioDateBase.Name = "radioDateBase";
            this.radioDateBase.Size = new System.Drawing.Size(114, 16);
            this.radioDateBase.TabIndex = 15;
            this.radioDateBase.TabStop = true;
            this.radioDateBase.Text = "日付を名前にする";
            this.radioDateBase.UseVisualStyleBackColor = false;
            // 
            // labelSendFileName
            // 
            this.labelSendFileName.BackColor = MainApp.TitleColor;
            this.labelSendFileName.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelSendFileName.ForeColor = System.Drawing.Color.White;
            this.labelSendFileName.Location = new System.Drawing.Point(0, 0);
            this.labelSendFileName.Name = "labelSendFileName";
            this.labelSendFileName.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSendFileName.Size = new System.Drawing.Size(280, 32);
            this.labelSendFileName.TabIndex = 13;
            this.labelSendFileName.Text = "送信ファイル名";
            this.labelSendFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelSendInterval
            // 
            this.panelSendInterval.BackColor = MainApp.SettingColor;
            this.panelSendInterval.Controls.Add(this.txtSendInterval);
            this.panelSendInterval.Controls.Add(this.radioMinute);
            this.panelSendInterval.Controls.Add(this.radioSecond);
            this.panelSendInterval.Controls.Add(this.labelSendInterval);
            this.panelSendInterval.Location = new System.Drawing.Point(0, 246);
            this.panelSendInterval.Name = "panelSendInterval";
            this.panelSendInterval.Size = new System.Drawing.Size(659, 32);
            this.panelSendInterval.TabIndex = 7;
            // 
            // txtSendInterval
            // 
            this.txtSendInterval.EnableCopyPaste = true;
            this.txtSendInterval.LimitedMode = true;
            this.txtSendInterval.Location = new System.Drawing.Point(295, 6);
            this.txtSendInterval.Name = "txtSendInterval";
            this.txtSendInterval.Size = new System.Drawing.Size(130, 19);
            this.txtSendInterval.TabIndex = 17;
            this.txtSendInterval.ValidCharcters = "";
            // 
            // radioMinute
            // 
            this.radioMinute.AutoSize = true;
            this.radioMinute.BackColor = MainApp.SettingColor;
            this.radioMinute.Location = new System.Drawing.Point(570, 8);
            this.radioMinute.Name = "radioMinute";
            this.radioMinute.Size = new System.Drawing.Size(41, 16);
            this.radioMinute.TabIndex = 19;
            this.radioMinute.Text = "min";
            this.radioMinute.UseVisualStyleBackColor = false;
            // 
            // radioSecond
            // 
            this.radioSecond.AutoSize = true;
            this.radioSecond.BackColor = MainApp.SettingColor;
            this.radioSecond.Checked = true;
            this.radioSecond.Location = new System.Drawing.Point(491, 8);
            this.radioSecond.Name = "radioSecond";
            this.radioSecond.Size = new System.Drawing.Size(41, 16);
            this.radioSecond.TabIndex = 18;
            this.radioSecond.TabStop = true;
            this.radioSecond.Text = "sec";
            this.radioSecond.UseVisualStyleBackColor = false;
            // 
            // labelSendInterval
            // 
            this.labelSendInterval.BackColor = MainApp.TitleColor;
            this.labelSendInterval.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelSendInterval.ForeColor = System.Drawing.Color.White;
            this.labelSendInterval.Location = new System.Drawing.Point(0, 0);
            this.labelSendInterval.Name = "labelSendInterval";
            this.labelSendInterval.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSendInterval.Size = new System.Drawing.Size(280, 32);
            this.labelSendInterval.TabIndex = 13;
            this.labelSendInterval.Text = "送信間隔";
            this.labelSendInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelSrvDirReg
            // 
            this.panelSrvDirReg.BackColor = MainApp.SettingColor;
            this.panelSrvDirReg.Controls.Add(this.txtSrvDirReg);
            this.panelSrvDirReg.Controls.Add(this.labelSrvDirReg);
            this.panelSrvDirReg.Location = new System.Drawing.Point(0, 178);
            this.panelSrvDirReg.Name = "panelSrvDirReg";
            this.panelSrvDirReg.Size = new System.Drawing.Size(659, 32);
            this.panelSrvDirReg.TabIndex = 5;
            // 
            // txtSrvDirReg
            // 
            this.txtSrvDirReg.EnableCopyPaste = true;
            this.txtSrvDirReg.LimitedMode = true;
            this.txtSrvDirReg.Location = new System.Drawing.Point(295, 6);
            this.txtSrvDirReg.Name = "txtSrvDirReg";
            this.txtSrvDirReg.Size = new System.Drawing.Size(284, 19);
            this.txtSrvDirReg.TabIndex = 14;
            this.txtSrvDirReg.ValidCharcters = "";
            // 
            // labelSrvDirReg
            // 
            this.labelSrvDirReg.BackColor = MainApp.TitleColor;
            this.labelSrvDirReg.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelSrvDirReg.ForeColor = System.Drawing.Color.White;
            this.labelSrvDirReg.Location = new System.Drawing.Point(0, 0);
            this.labelSrvDirReg.Name = "labelSrvDirReg";
            this.labelSrvDirReg.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSrvDirReg.Size = new System.Drawing.Size(280, 32);
            this.labelSrvDirReg.TabIndex = 12;
            this.labelSrvDirReg.Text = "サーバーディレクトリ";
            this.labelSrvDirReg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelCamCh
            // 
            this.panelCamCh.BackColor = MainApp.SettingColor;
            this.panelCamCh.Controls.Add(this.chkboxCamChAll);
            this.panelCamCh.Controls.Add(this.labelCamCh);
            this.panelCamCh.Controls.Add(this.panelCamChLink);
            this.panelCamCh.Location = new System.Drawing.Point(0, 280);
            this.panelCamCh.Name = "panelCamCh";
            this.panelCamCh.Size = new System.Drawing.Size(659, 252);
            this.panelCamCh.TabIndex = 8;
            // 
            // chkboxCamChAll
            // 
            this.chkboxCamChAll.BackColor = MainApp.SettingColor;
            this.chkboxCamChAll.Location = new System.Drawing.Point(295, 8);
            this.chkboxCamChAll.Margin = new System.Windows.Forms.Padding(0);
            this.chkboxCamChAll.Name = "chkboxCamChAll";
            this.chkboxCamChAll.Size = new System.Drawing.Size(160, 22);
            this.chkboxCamChAll.TabIndex = 1;
            this.chkboxCamChAll.Text = "CAM64";
            this.chkboxCamChAll.UseVisualStyleBackColor = false;
            this.chkboxCamChAll.CheckedChanged += new System.EventHandler(this.chkboxCamChAll_CheckedChanged);
            // 
            // labelCamCh
            // 
            this.labelCamCh.BackColor = MainApp.TitleColor;
            this.labelCamCh.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelCamCh.ForeColor = System.Drawing.Color.White;
            this.labelCamCh.Location = new System.Drawing.Point(0, 0);
            this.labelCamCh.Name = "labelCamCh";
            this.labelCamCh.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelCamCh.Size = new System.Drawing.Size(280, 252);
            this.labelCamCh.TabIndex = 13;
            this.labelCamCh.Text = "送信カメラCH";
            this.labelCamCh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelCamChLink
            // 
            this.panelCamChLink.BackColor = MainApp.SettingColor;
            this.panelCamChLink.Controls.Add(this.panelPageLink);
            this.panelCamChLink.Controls.Add(this.chkboxCamCh);
            this.panelCamChLink.Location = new System.Drawing.Point(279, 33);
            this.panelCamChLink.Name = "panelCamChLink";
            this.panelCamChLink.Size = new System.Drawing.Size(389, 219);
            this.panelCamChLink.TabIndex = 2;
            // 
            // panelPageLink
            // 
            this.panelPageLink.Controls.Add(this.linkLabelPage4);
            this.panelPageLink.Controls.Add(this.linkLabelPage3);
            this.panelPageLink.Controls.Add(this.linkLabelPage2);
            this.panelPageLink.Controls.Add(this.linkLabelPage1);
            this.panelPageLink.Location = new System.Drawing.Point(70, 194);
            this.panelPageLink.Name = "panelPageLink";
            this.panelPageLink.Size = new System.Drawing.Size(254, 18);
            this.panelPageLink.TabIndex = 99;
            // 
            // linkLabelPage4
            // 
            this.linkLabelPage4.AutoSize = true;
            this.linkLabelPage4.DisabledLinkColor = System.Drawing.Color.Black;
            this.linkLabelPage4.Location = new System.Drawing.Point(197, 1);
            this.linkLabelPage4.Name = "linkLabelPage4";
            this.linkLabelPage4.Size = new System.Drawing.Size(43, 12);
            this.linkLabelPage4.TabIndex = 18;
            this.linkLabelPage4.TabStop = true;
            this.linkLabelPage4.Text = "49 - 64";
            // 
            // linkLabelPage3
            // 
            this.linkLabelPage3.AutoSize = true;
            this.linkLabelPage3.DisabledLinkColor = System.Drawing.Color.Black;
            this.linkLabelPage3.Location = new System.Drawing.Point(138, 1);
            this.linkLabelPage3.Name = "linkLabelPage3";
            this.linkLabelPage3.Size = new System.Drawing.Size(39, 12);
            this.linkLabelPage3.TabIndex = 17;
            this.linkLabelPage3.TabStop = true;
            this.linkLabelPage3.Text = "33- 48";
            // 
            // linkLabelPage2
            // 
            this.linkLabelPage2.AutoSize = true;
            this.linkLabelPage2.DisabledLinkColor = System.Drawing.Color.Black;
            this.linkLabelPage2.Location = new System.Drawing.Point(70, 1);
            this.linkLabelPage2.Name = "linkLabelPage2";
            this.linkLabelPage2.Size = new System.Drawing.Size(43, 12);
            this.linkLabelPage2.TabIndex = 16;
            this.linkLabelPage2.TabStop = true;
            this.linkLabelPage2.Text = "17 - 32";
            // 
            // linkLabelPage1
            // 
            this.linkLabelPage1.AutoSize = true;
            this.linkLabelPage1.DisabledLinkColor = System.Drawing.Color.Black;
            this.linkLabelPage1.Location = new System.Drawing.Point(7, 1);
            this.linkLabelPage1.Name = "linkLabelPage1";
            this.linkLabelPage1.Size = new System.Drawing.Size(37, 12);
            this.linkLabelPage1.TabIndex = 1;
            this.linkLabelPage1.TabStop = true;
            this.linkLabelPage1.Text = "1 - 16";
            // 
            // chkboxCamCh
            // 
            this.chkboxCamCh.BackColor = MainApp.SettingColor;
            this.chkboxCamCh.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkboxCamCh.Location = new System.Drawing.Point(15, 8);
            this.chkboxCamCh.Margin = new System.Windows.Forms.Padding(0);
            this.chkboxCamCh.Name = "chkboxCamCh";
            this.chkboxCamCh.Size = new System.Drawing.Size(110, 22);
            this.chkboxCamCh.TabIndex = 0;
            this.chkboxCamCh.Text = "CAM64";
            this.chkboxCamCh.UseVisualStyleBackColor = false;
            // 
            // labelAlmErr
            // 
            this.labelAlmErr.BackColor = MainApp.TitleColor;
            this.labelAlmErr.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelAlmErr.ForeColor = System.Drawing.Color.White;
            this.labelAlmErr.Location = new System.Drawing.Point(0, 0);
            this.labelAlmErr.Name = "labelAlmErr";
            this.labelAlmErr.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelAlmErr.Size = new System.Drawing.Size(280, 32);
            this.labelAlmErr.TabIndex = 13;
            this.labelAlmErr.Text = "改ざん検出";
            this.labelAlmErr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioAlmErrOn
            // 
            this.radioAlmErrOn.BackColor = System.Drawing.Color.FromArgb(196, 213, 233);
            this.radioAlmErrOn.Checked = true;
            this.radioAlmErrOn.Location = new System.Drawing.Point(295, 8);
            this.radioAlmErrOn.Name = "radioAlmErrOn";
            this.radioAlmErrOn.Size = new System.Drawing.Size(171, 17);
            this.radioAlmErrOn.TabIndex = 18;
            this.radioAlmErrOn.TabStop = true;
            this.radioAlmErrOn.Text = "ON";
            this.radioAlmErrOn.UseVisualStyleBackColor = false;
            // 
            // radioAlmErrOff
            // 
            this.radioAlmErrOff.BackColor = System.Drawing.Color.FromArgb(196, 213, 233);
            this.radioAlmErrOff.Location = new System.Drawing.Point(491, 8);
            this.radioAlmErrOff.Name = "radioAlmErrOff";
            this.radioAlmErrOff.Size = new System.Drawing.Size(122, 17);
            this.radioAlmErrOff.TabIndex = 19;
            this.radioAlmErrOff.Text = "OFF";
            this.radioAlmErrOff.UseVisualStyleBackColor = false;
            // 
            // panelAlmErr
            // 
            this.panelAlmErr.BackColor = MainApp.SettingColor;
            this.panelAlmErr.Controls.Add(this.radioAlmErrOff);
            this.panelAlmErr.Controls.Add(this.radioAlmErrOn);
            this.panelAlmErr.Controls.Add(this.labelAlmErr);
            this.panelAlmErr.Location = new System.Drawing.Point(0, 680);
            this.panelAlmErr.Name = "panelAlmErr";
            this.panelAlmErr.Size = new System.Drawing.Size(659, 32);
            this.panelAlmErr.TabIndex = 12;
            // 
            // labelPostSndTime
            // 
            this.labelPostSndTime.BackColor = MainApp.TitleColor;
            this.labelPostSndTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelPostSndTime.ForeColor = System.Drawing.Color.White;
            this.labelPostSndTime.Location = new System.Drawing.Point(0, 0);
            this.labelPostSndTime.Name = "labelPostSndTime";
            this.labelPostSndTime.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelPostSndTime.Size = new System.Drawing.Size(280, 32);
            this.labelPostSndTime.TabIndex = 13;
            this.labelPostSndTime.Text = "ポスト送信時間";
            this.labelPostSndTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelPostSndTime
            // 
            this.panelPostSndTime.BackColor = MainApp.SettingColor;
            this.panelPostSndTime.Controls.Add(this.comboPostSndTime);
            this.panelPostSndTime.Controls.Add(this.labelPostSndTime);
            this.panelPostSndTime.Location = new System.Drawing.Point(0, 646);
            this.panelPostSndTime.Name = "panelPostSndTime";
            this.panelPostSndTime.Size = new System.Drawing.Size(659, 32);
            this.panelPostSndTime.TabIndex = 11;
            // 
            // comboPostSndTime
            // 
            this.comboPostSndTime.DropDownHeight = 180;
            this.comboPostSndTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPostSndTime.FormattingEnabled = true;
            this.comboPostSndTime.IntegralHeight = false;
            this.comboPostSndTime.Location = new System.Drawing.Point(295, 6);
            this.comboPostSndTime.Name = "comboPostSndTime";
            this.comboPostSndTime.Size = new System.Drawing.Size(284, 20);
            this.comboPostSndTime.TabIndex = 14;
            // 
            // labelPreSndTime
            // 
            this.labelPreSndTime.BackColor = MainApp.TitleColor;
            this.labelPreSndTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelPreSndTime.ForeColor = System.Drawing.Color.White;
            this.labelPreSndTime.Location = new System.Drawing.Point(0, 0);
            this.labelPreSndTime.Name = "labelPreSndTime";
            this.labelPreSndTime.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelPreSndTime.Size = new System.Drawing.Size(280, 32);
            this.labelPreSndTime.TabIndex = 13;
            this.labelPreSndTime.Text = "プレ送信時間";
            this.labelPreSndTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelPreSndTime
            // 
            this.panelPreSndTime.BackColor = MainApp.SettingColor;
            this.panelPreSndTime.Controls.Add(this.comboPreSndTime);
            this.panelPreSndTime.Controls.Add(this.labelPreSndTime);
            this.panelPreSndTime.Location = new System.Drawing.Point(0, 612);
            this.panelPreSndTime.Name = "panelPreSndTime";
            this.panelPreSndTime.Size = new System.Drawing.Size(659, 32);
            this.panelPreSndTime.TabIndex = 10;
            // 
            // comboPreSndTime
            // 
            this.comboPreSndTime.DropDownHeight = 180;
            this.comboPreSndTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPreSndTime.FormattingEnabled = true;
            this.comboPreSndTime.IntegralHeight = false;
            this.comboPreSndTime.Location = new System.Drawing.Point(295, 6);
            this.comboPreSndTime.Name = "comboPreSndTime";
            this.comboPreSndTime.Size = new System.Drawing.Size(284, 20);
            this.comboPreSndTime.TabIndex = 14;
            // 
            // labelSndAlm
            // 
            this.labelSndAlm.BackColor = MainApp.TitleColor;
            this.labelSndAlm.ForeColor = System.Drawing.Color.White;
            this.labelSndAlm.Location = new System.Drawing.Point(0, 544);
            this.labelSndAlm.Name = "labelSndAlm";
            this.labelSndAlm.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSndAlm.Size = new System.Drawing.Size(659, 32);
            this.labelSndAlm.TabIndex = 18;
            this.labelSndAlm.Text = "アラーム送信";
            this.labelSndAlm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelSrvDirAlm
            // 
            this.panelSrvDirAlm.BackColor = MainApp.SettingColor;
            this.panelSrvDirAlm.Controls.Add(this.txtSrvDirAlm);
            this.panelSrvDirAlm.Controls.Add(this.labelSrvDirAlm);
            this.panelSrvDirAlm.Location = new System.Drawing.Point(0, 578);
            this.panelSrvDirAlm.Name = "panelSrvDirAlm";
            this.panelSrvDirAlm.Size = new System.Drawing.Size(659, 32);
            this.panelSrvDirAlm.TabIndex = 9;
            // 
            // txtSrvDirAlm
            // 
            this.txtSrvDirAlm.EnableCopyPaste = true;
            this.txtSrvDirAlm.LimitedMode = true;
            this.txtSrvDirAlm.Location = new System.Drawing.Point(295, 6);
            this.txtSrvDirAlm.Name = "txtSrvDirAlm";
            this.txtSrvDirAlm.Size = new System.Drawing.Size(284, 19);
            this.txtSrvDirAlm.TabIndex = 14;
            this.txtSrvDirAlm.ValidCharcters = "";
            // 
            // labelSrvDirAlm
            // 
            this.labelSrvDirAlm.BackColor = MainApp.TitleColor;
            this.labelSrvDirAlm.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelSrvDirAlm.ForeColor = System.Drawing.Color.White;
            this.labelSrvDirAlm.Location = new System.Drawing.Point(0, 0);
            this.labelSrvDirAlm.Name = "labelSrvDirAlm";
            this.labelSrvDirAlm.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSrvDirAlm.Size = new System.Drawing.Size(280, 32);
            this.labelSrvDirAlm.TabIndex = 12;
            this.labelSrvDirAlm.Text = "サーバーディレクトリ";
            this.labelSrvDirAlm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = MainApp.BaseColor;
            this.panel1.Controls.Add(this.panelAlmErr);
            this.panel1.Controls.Add(this.panelPostSndTime);
            this.panel1.Controls.Add(this.panelPreSndTime);
            this.panel1.Controls.Add(this.panelSrvDirAlm);
            this.panel1.Controls.Add(this.panelNtpSrvAdr);
            this.panel1.Controls.Add(this.labelSndAlm);
            this.panel1.Controls.Add(this.panelUserName);
            this.panel1.Controls.Add(this.panelPassword);
            this.panel1.Controls.Add(this.panelMode);
            this.panel1.Controls.Add(this.labelSndReg);
            this.panel1.Controls.Add(this.panelCamCh);
            this.panel1.Controls.Add(this.panelSendInterval);
            this.panel1.Controls.Add(this.panelSrvDirReg);
            this.panel1.Controls.Add(this.panelSendFileName);
            this.panel1.Location = new System.Drawing.Point(18, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(682, 561);
            this.panel1.TabIndex = 21;
            // 
            // PageRecSrvFtp
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "PageRecSrvFtp";
            this.Size = new System.Drawing.Size(723, 596);
            this.Load += new System.EventHandler(this.PageRecSrvFtp_Load);
            this.panelNtpSrvAdr.ResumeLayout(false);
            this.panelNtpSrvAdr.PerformLayout();
            this.panelPassword.ResumeLayout(false);
            this.panelPassword.PerformLayout();
            this.panelUserName.ResumeLayout(false);
            this.panelUserName.PerformLayout();
            this.panelMode.ResumeLayout(false);
            this.panelMode.PerformLayout();
            this.panelSendFileName.ResumeLayout(false);
            this.panelSendFileName.PerformLayout();
            this.panelSendInterval.ResumeLayout(false);
            this.panelSendInterval.PerformLayout();
            this.panelSrvDirReg.ResumeLayout(false);
            this.panelSrvDirReg.PerformLayout();
            this.panelCamCh.ResumeLayout(false);
            this.panelCamChLink.ResumeLayout(false);
            this.panelPageLink.ResumeLayout(false);
            this.panelPageLink.PerformLayout();
            this.panelAlmErr.ResumeLayout(false);
            this.panelPostSndTime.ResumeLayout(false);
            this.panelPreSndTime.ResumeLayout(false);
            this.panelSrvDirAlm.ResumeLayout(false);
            this.panelSrvDirAlm.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelNtpSrvAdr;
        private Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt txtNtpSrvAdr;
        private System.Windows.Forms.Label labelNtpSrvAdr;
        private System.Windows.Forms.Panel panelPassword;
        private Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt txtPassword;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Panel panelUserName;
        private Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt txtUserName;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.Panel panelMode;
        private System.Windows.Forms.RadioButton radioPassive;
        private System.Windows.Forms.RadioButton radioActive;
        private System.Windows.Forms.Label labelMode;
        private System.Windows.Forms.Label labelSndReg;
        private System.Windows.Forms.Panel panelSendFileName;
        private System.Windows.Forms.RadioButton radioSerialNum;
        private System.Windows.Forms.RadioButton radioDateBase;
        private System.Windows.Forms.Label labelSendFileName;
        private System.Windows.Forms.Panel panelSendInterval;
        private System.Windows.Forms.Label labelSendInterval;
        private System.Windows.Forms.Panel panelSrvDirReg;
        private Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt txtSrvDirReg;
        private System.Windows.Forms.Label labelSrvDirReg;
        private System.Windows.Forms.Panel panelCamCh;
        private System.Windows.Forms.Label labelCamCh;
        private System.Windows.Forms.CheckBox chkboxCamCh;
        private System.Windows.Forms.Panel panelCamChLink;
        private System.Windows.Forms.CheckBox chkboxCamChAll;
        private System.Windows.Forms.Panel panelPageLink;
        private System.Windows.Forms.LinkLabel linkLabelPage2;
        private System.Windows.Forms.LinkLabel linkLabelPage1;
        private System.Windows.Forms.LinkLabel linkLabelPage4;
        private System.Windows.Forms.LinkLabel linkLabelPage3;
        private System.Windows.Forms.Label labelAlmErr;
        private System.Windows.Forms.RadioButton radioAlmErrOn;
        private System.Windows.Forms.RadioButton radioAlmErrOff;
        private System.Windows.Forms.Panel panelAlmErr;
        private System.Windows.Forms.Label labelPostSndTime;
        private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboPostSndTime;
        private System.Windows.Forms.Panel panelPostSndTime;
        private System.Windows.Forms.Label labelPreSndTime;
        private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboPreSndTime;
        private System.Windows.Forms.Panel panelPreSndTime;
        private System.Windows.Forms.Label labelSndAlm;
        private System.Windows.Forms.Panel panelSrvDirAlm;
        private Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt txtSrvDirAlm;
        private System.Windows.Forms.Label labelSrvDirAlm;
        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.RadioButton radioMinute;
        protected System.Windows.Forms.RadioButton radioSecond;
        protected Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt txtSendInterval;
    }
}
