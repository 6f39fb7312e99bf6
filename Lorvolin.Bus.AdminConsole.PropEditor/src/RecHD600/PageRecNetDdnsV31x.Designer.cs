#pragma warning disable 1591
namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    partial class PageRecNetDdnsV31x
    {
        #region コンポーネント デザイナで生成されたコード

		private void InitializeComponent()
		{
            this.panelTr069 = new System.Windows.Forms.Panel();
            this.panelTr069ServiceURL = new System.Windows.Forms.Panel();
            this.lblTr069ServiceURL = new System.Windows.Forms.Label();
            this.labelTr069ServiceURL = new System.Windows.Forms.Label();
            this.panelTr069RecorderURL = new System.Windows.Forms.Panel();
            this.lblTr069RecorderURL = new System.Windows.Forms.Label();
            this.labelTr069RecorderURL = new System.Windows.Forms.Label();
            this.panelViewNet = new System.Windows.Forms.Panel();
            this.panelViewNetInterval = new System.Windows.Forms.Panel();
            this.comboViewNetInterval = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelViewNetInterval = new System.Windows.Forms.Label();
            this.panelViewNetServiceURL = new System.Windows.Forms.Panel();
            this.lblViewNetServiceURL = new System.Windows.Forms.Label();
            this.labelViewNetServiceURL = new System.Windows.Forms.Label();
            this.panelViewNetRecorderURL = new System.Windows.Forms.Panel();
            this.lblViewNetRecorderURL = new System.Windows.Forms.Label();
            this.labelViewNetRecorderURL = new System.Windows.Forms.Label();
            this.panelUpdate = new System.Windows.Forms.Panel();
            this.panelUpdateInterval = new System.Windows.Forms.Panel();
            this.comboUpdateInterval = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelUpdateInterval = new System.Windows.Forms.Label();
            this.panelUpdateHostName = new System.Windows.Forms.Panel();
            this.txtUpdateHostName = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelUpdateHostName = new System.Windows.Forms.Label();
            this.panelMode = new System.Windows.Forms.Panel();
            this.comboMode = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelMode = new System.Windows.Forms.Label();
            this.panelTr069.SuspendLayout();
            this.panelTr069ServiceURL.SuspendLayout();
            this.panelTr069RecorderURL.SuspendLayout();
            this.panelViewNet.SuspendLayout();
            this.panelViewNetInterval.SuspendLayout();
            this.panelViewNetServiceURL.SuspendLayout();
            this.panelViewNetRecorderURL.SuspendLayout();
            this.panelUpdate.SuspendLayout();
            this.panelUpdateInterval.SuspendLayout();
            this.panelUpdateHostName.SuspendLayout();
            this.panelMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTr069
            // 
            this.panelTr069.BackColor = MainApp.SettingColor;
            this.panelTr069.Controls.Add(this.panelTr069ServiceURL);
            this.panelTr069.Controls.Add(this.panelTr069RecorderURL);
            this.panelTr069.Location = new System.Drawing.Point(18, 54);
            this.panelTr069.Name = "panelTr069";
            this.panelTr069.Size = new System.Drawing.Size(675, 67);
            this.panelTr069.TabIndex = 0003;
            // 
            // panelTr069ServiceURL
            // 
            this.panelTr069ServiceURL.BackColor = MainApp.SettingColor;
            this.panelTr069ServiceURL.Controls.Add(this.lblTr069ServiceURL);
            this.panelTr069ServiceURL.Controls.Add(this.labelTr069ServiceURL);
            this.panelTr069ServiceURL.Location = new System.Drawing.Point(0, 34);
            this.panelTr069ServiceURL.Name = "panelTr069ServiceURL";
            this.panelTr069ServiceURL.Size = new System.Drawing.Size(675, 32);
            this.panelTr069ServiceURL.TabIndex = 0;
            // 
            // lblTr069ServiceURL
            // 
            this.lblTr069ServiceURL.AutoEllipsis = true;
            this.lblTr069ServiceURL.Location = new System.Drawing.Point(286, 7);
            this.lblTr069ServiceURL.Name = "lblTr069ServiceURL";
            this.lblTr069ServiceURL.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblTr069ServiceURL.Size = new System.Drawing.Size(354, 18);
            this.lblTr069ServiceURL.TabIndex = 0000;
            this.lblTr069ServiceURL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTr069ServiceURL
            // 
            this.labelTr069ServiceURL.BackColor = MainApp.TitleColor;
            this.labelTr069ServiceURL.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTr069ServiceURL.ForeColor = System.Drawing.Color.White;
            this.labelTr069ServiceURL.Location = new System.Drawing.Point(0, 0);
            this.labelTr069ServiceURL.Name = "labelTr069ServiceURL";
            this.labelTr069ServiceURL.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelTr069ServiceURL.Size = new System.Drawing.Size(280, 32);
            this.labelTr069ServiceURL.TabIndex = 0001;
            this.labelTr069ServiceURL.Text = "サービスへのリンク";
            this.labelTr069ServiceURL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelTr069RecorderURL
            // 
            this.panelTr069RecorderURL.BackColor = MainApp.SettingColor;
            this.panelTr069RecorderURL.Controls.Add(this.lblTr069RecorderURL);
            this.panelTr069RecorderURL.Controls.Add(this.labelTr069RecorderURL);
            this.panelTr069RecorderURL.Location = new System.Drawing.Point(0, 0);
            this.panelTr069RecorderURL.Name = "panelTr069RecorderURL";
            this.panelTr069RecorderURL.Size = new System.Drawing.Size(675, 32);
            this.panelTr069RecorderURL.TabIndex = 0001;
            // 
            // lblTr069RecorderURL
            // 
            this.lblTr069RecorderURL.AutoEllipsis = true;
            this.lblTr069RecorderURL.Location = new System.Drawing.Point(286, 7);
            this.lblTr069RecorderURL.Name = "lblTr069RecorderURL";
            this.lblTr069RecorderURL.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblTr069RecorderURL.Size = new System.Drawing.Size(354, 18);
            this.lblTr069RecorderURL.TabIndex = 0000;
            this.lblTr069RecorderURL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTr069RecorderURL
            // 
            this.labelTr069RecorderURL.BackColor = MainApp.TitleColor;
            this.labelTr069RecorderURL.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTr069RecorderURL.ForeColor = System.Drawing.Color.White;
            this.labelTr069RecorderURL.Location = new System.Drawing.Point(0, 0);
            this.labelTr069RecorderURL.Name = "labelTr069RecorderURL";
            this.labelTr069RecorderURL.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelTr069RecorderURL.Size = new System.Drawing.Size(280, 32);
            this.labelTr069RecorderURL.TabIndex = 0001;
            this.labelTr069RecorderURL.Text = "本機のURL";
            this.labelTr069RecorderURL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelViewNet
            // 
            this.panelViewNet.BackColor = MainApp.SettingColor;
            this.panelViewNet.Controls.Add(this.panelViewNetInterval);
            this.panelViewNet.Controls.Add(this.panelViewNetServiceURL);
            this.panelViewNet.Controls.Add(this.panelViewNetRecorderURL);
            this.panelViewNet.Location = new System.Drawing.Point(18, 180);
            this.panelViewNet.Name = "panelViewNet";
            this.panelViewNet.Size = new System.Drawing.Size(675, 100);
            this.panelViewNet.TabIndex = 0002;
            // 
            // panelViewNetInterval
            // 
            this.panelViewNetInterval.BackColor = MainApp.SettingColor;
            this.panelViewNetInterval.Controls.Add(this.comboViewNetInterval);
            this.panelViewNetInterval.Controls.Add(this.labelViewNetInterval);
            this.panelViewNetInterval.Location = new System.Drawing.Point(0, 68);
            this.panelViewNetInterval.Name = "panelViewNetInterval";
            this.panelViewNetInterval.Size = new System.Drawing.Size(675, 32);
            this.panelViewNetInterval.TabIndex = 0000;
            // 
            // comboViewNetInterval
            // 
            this.comboViewNetInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboViewNetInterval.FormattingEnabled = true;
            this.comboViewNetInterval.Location = new System.Drawing.Point(295, 6);
            this.comboViewNetInterval.Name = "comboViewNetInterval";
            this.comboViewNetInterval.Size = new System.Drawing.Size(130, 22);
            this.comboViewNetInterval.TabIndex = 0001;
            // 
            // labelViewNetInterval
            // 
            this.labelViewNetInterval.BackColor = MainApp.TitleColor;
            this.labelViewNetInterval.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelViewNetInterval.ForeColor = System.Drawing.Color.White;
            this.labelViewNetInterval.Location = new System.Drawing.Point(0, 0);
            this.labelViewNetInterval.Name = "labelViewNetInterval";
            this.labelViewNetInterval.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelViewNetInterval.Size = new System.Drawing.Size(280, 32);
            this.labelViewNetInterval.TabIndex = 0002;
            this.labelViewNetInterval.Text = "アクセス間隔";
            this.labelViewNetInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelViewNetServiceURL
            // 
            this.panelViewNetServiceURL.BackColor = MainApp.SettingColor;
            this.panelViewNetServiceURL.Controls.Add(this.lblViewNetServiceURL);
            this.panelViewNetServiceURL.Controls.Add(this.labelViewNetServiceURL);
            this.panelViewNetServiceURL.Location = new System.Drawing.Point(0, 34);
            this.panelViewNetServiceURL.Name = "panelViewNetServiceURL";
            this.panelViewNetServiceURL.Size = new System.Drawing.Size(675, 32);
            this.panelViewNetServiceURL.TabIndex = 0001;
            // 
            // lblViewNetServiceURL
            // 
            this.lblViewNetServiceURL.AutoEllipsis = true;
            this.lblViewNetServiceURL.Location = new System.Drawing.Point(286, 7);
            this.lblViewNetServiceURL.Name = "lblViewNetServiceURL";
            this.lblViewNetServiceURL.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblViewNetServiceURL.Size = new System.Drawing.Size(354, 18);
            this.lblViewNetServiceURL.TabIndex = 0000;
            this.lblViewNetServiceURL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelViewNetServiceURL
            // 
            this.labelViewNetServiceURL.BackColor = MainApp.TitleColor;
            this.labelViewNetServiceURL.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelViewNetServiceURL.ForeColor = System.Drawing.Color.White;
            this.labelViewNetServiceURL.Location = new System.Drawing.Point(0, 0);
            this.labelViewNetServiceURL.Name = "labelViewNetServiceURL";
            this.labelViewNetServiceURL.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelViewNetServiceURL.Size = new System.Drawing.Size(280, 32);
            this.labelViewNetServiceURL.TabIndex = 0001;
            this.labelViewNetServiceURL.Text = "サービスへのリンク";
            this.labelViewNetServiceURL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelViewNetRecorderURL
            // 
            this.panelViewNetRecorderURL.BackColor = MainApp.SettingColor;
            this.panelViewNetRecorderURL.Controls.Add(this.lblViewNetRecorderURL);
            this.panelViewNetRecorderURL.Controls.Add(this.labelViewNetRecorderURL);
            this.panelViewNetRecorderURL.Location = new System.Drawing.Point(0, 0);
            this.panelViewNetRecorderURL.Name = "panelViewNetRecorderURL";
            this.panelViewNetRecorderURL.Size = new System.Drawing.Size(675, 32);
            this.panelViewNetRecorderURL.TabIndex = 0002;
            // 
            // lblViewNetRecorderURL
            // 
            this.lblViewNetRecorderURL.AutoEllipsis = true;
            this.lblViewNetRecorderURL.Location = new System.Drawing.Point(286, 7);
            this.lblViewNetRecorderURL.Name = "lblViewNetRecorderURL";
            this.lblViewNetRecorderURL.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblViewNetRecorderURL.Size = new System.Drawing.Size(354, 18);
            this.lblViewNetRecorderURL.TabIndex = 0000;
            this.lblViewNetRecorderURL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelViewNetRecorderURL
            // 
            this.labelViewNetRecorderURL.BackColor = MainApp.TitleColor;
            this.labelViewNetRecorderURL.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelViewNetRecorderURL.ForeColor = System.Drawing.Color.White;
            this.labelViewNetRecorderURL.Location = new System.Drawing.Point(0, 0);
            this.labelViewNetRecorderURL.Name = "labelViewNetRecorderURL";
            this.labelViewNetRecorderURL.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelViewNetRecorderURL.Size = new System.Drawing.Size(280, 32);
            this.labelViewNetRecorderURL.TabIndex = 0001;
            this.labelViewNetRecorderURL.Text = "本機のURL";
            this.labelViewNetRecorderURL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelUpdate
            // 
            this.panelUpdate.BackColor = MainApp.SettingColor;
            this.panelUpdate.Controls.Add(this.panelUpdateInterval);
            this.panelUpdate.Controls.Add(this.panelUpdateHostName);
            this.panelUpdate.Location = new System.Drawing.Point(18, 300);
            this.panelUpdate.Name = "panelUpdate";
            this.panelUpdate.Size = new System.Drawing.Size(675, 66);
            this.panelUpdate.TabIndex = 0001;
            // 
            // panelUpdateInterval
            // 
            this.panelUpdateInterval.BackColor = MainApp.SettingColor;
            this.panelUpdateInterval.Controls.Add(this.comboUpdateInterval);
            this.panelUpdateInterval.Controls.Add(this.labelUpdateInterval);
            this.panelUpdateInterval.Location = new System.Drawing.Point(0, 34);
            this.panelUpdateInterval.Name = "panelUpdateInterval";
            this.panelUpdateInterval.Size = new System.Drawing.Size(675, 32);
            this.panelUpdateInterval.TabIndex = 0000;
            // 
            // comboUpdateInterval
            // 
            this.comboUpdateInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboUpdateInterval.FormattingEnabled = true;
            this.comboUpdateInterval.Location = new System.Drawing.Point(295, 6);
            this.comboUpdateInterval.Name = "comboUpdateInterval";
            this.comboUpdateInterval.Size = new System.Drawing.Size(130, 22);
            this.comboUpdateInterval.TabIndex = 0002;
            // 
            // labelUpdateInterval
            // 
            this.labelUpdateInterval.BackColor = MainApp.TitleColor;
            this.labelUpdateInterval.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelUpdateInterval.ForeColor = System.Drawing.Color.White;
            this.labelUpdateInterval.Location = new System.Drawing.Point(0, 0);
            this.labelUpdateInterval.Name = "labelUpdateInterval";
            this.labelUpdateInterval.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelUpdateInterval.Size = new System.Drawing.Size(280, 32);
            this.labelUpdateInterval.TabIndex = 0003;
            this.labelUpdateInterval.Text = "アクセス間隔";
            this.labelUpdateInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelUpdateHostName
            // 
            this.panelUpdateHostName.BackColor = MainApp.SettingColor;
            this.panelUpdateHostName.Controls.Add(this.txtUpdateHostName);
            this.panelUpdateHostName.Controls.Add(this.labelUpdateHostName);
            this.panelUpdateHostName.Location = new System.Drawing.Point(0, 0);
            this.panelUpdateHostName.Name = "panelUpdateHostName";
            this.panelUpdateHostName.Size = new System.Drawing.Size(675, 32);
            this.panelUpdateHostName.TabIndex = 0001;
            // 
            // txtUpdateHostName
            // 
            this.txtUpdateHostName.EnableCopyPaste = true;
            this.txtUpdateHostName.LimitedMode = true;
            this.txtUpdateHostName.Location = new System.Drawing.Point(295, 6);
            this.txtUpdateHostName.Name = "txtUpdateHostName";
            this.txtUpdateHostName.Size = new System.Drawing.Size(284, 20);
            this.txtUpdateHostName.TabIndex = 0001;
            this.txtUpdateHostName.ValidCharcters = "";
            // 
            // labelUpdateHostName
            // 
            this.labelUpdateHostName.BackColor = MainApp.TitleColor;
            this.labelUpdateHostName.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelUpdateHostName.ForeColor = System.Drawing.Color.White;
            this.labelUpdateHostName.Location = new System.Drawing.Point(0, 0);
            this.labelUpdateHostName.Name = "labelUpdateHostName";
            this.labelUpdateHostName.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelUpdateHostName.Size = new System.Drawing.Size(280, 32);
            this.labelUpdateHostName.TabIndex = 0002;
            this.labelUpdateHostName.Text = "ホスト名";
            this.labelUpdateHostName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelMode
            // 
            this.panelMode.BackColor = MainApp.SettingColor;
            this.panelMode.Controls.Add(this.comboMode);
            this.panelMode.Controls.Add(this.labelMode);
            this.panelMode.Location = new System.Drawing.Point(18, 20);
            this.panelMode.Name = "panelMode";
            this.panelMode.Size = new System.Drawing.Size(675, 32);
            this.panelMode.TabIndex = 0000;
            // 
            // comboMode
            // 
            this.comboMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMode.FormattingEnabled = true;
            this.comboMode.Location = new System.Drawing.Point(295, 6);
            this.comboMode.Name = "comboMode";
            this.comboMode.Size = new System.Drawing.Size(200, 22);
            this.comboMode.TabIndex = 0000;
            this.comboMode.SelectedIndexChanged += new System.EventHandler(this.DdnsComboBox_SelectedIndexChanged);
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
            this.labelMode.TabIndex = 0001;
            this.labelMode.Text = "DDNS";
            this.labelMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PageRecNetDdnsV31x
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add(this.panelMode);
            this.Controls.Add(this.panelUpdate);
            this.Controls.Add(this.panelViewNet);
            this.Controls.Add(this.panelTr069);
            this.Font = new System.Drawing.Font("Arial", 8F);
            this.Name = "PageRecNetDdnsV31x";
            this.Load += new System.EventHandler(this.PageRecNetDdns_Load);
            this.panelTr069.ResumeLayout(false);
            this.panelTr069ServiceURL.ResumeLayout(false);
            this.panelTr069RecorderURL.ResumeLayout(false);
            this.panelViewNet.ResumeLayout(false);
            this.panelViewNetInterval.ResumeLayout(false);
            this.panelViewNetServiceURL.ResumeLayout(false);
            this.panelViewNetRecorderURL.ResumeLayout(false);
            this.panelUpdate.ResumeLayout(false);
            this.panelUpdateInterval.ResumeLayout(false);
            this.panelUpdateHostName.ResumeLayout(false);
            this.panelUpdateHostName.PerformLayout();
            this.panelMode.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private System.Windows.Forms.Panel panelMode;
        private System.Windows.Forms.Label labelMode;
        private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboMode;
        private System.Windows.Forms.Panel panelTr069;
        private System.Windows.Forms.Panel panelTr069RecorderURL;
        private System.Windows.Forms.Label labelTr069RecorderURL;
        private System.Windows.Forms.Label lblTr069RecorderURL;
        private System.Windows.Forms.Panel panelTr069ServiceURL;
        private System.Windows.Forms.Label labelTr069ServiceURL;
        private System.Windows.Forms.Label lblTr069ServiceURL;
        private System.Windows.Forms.Panel panelViewNet;
        private System.Windows.Forms.Panel panelViewNetInterval;
        private System.Windows.Forms.Label labelViewNetInterval;
        private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboViewNetInterval;
        private System.Windows.Forms.Panel panelViewNetServiceURL;
        private System.Windows.Forms.Label labelViewNetServiceURL;
        private System.Windows.Forms.Label lblViewNetServiceURL;
        private System.Windows.Forms.Panel panelViewNetRecorderURL;
        private System.Windows.Forms.Label labelViewNetRecorderURL;
        private System.Windows.Forms.Label lblViewNetRecorderURL;
        private System.Windows.Forms.Panel panelUpdate;
        private System.Windows.Forms.Panel panelUpdateInterval;
        private System.Windows.Forms.Label labelUpdateInterval;
        private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboUpdateInterval;
        private System.Windows.Forms.Panel panelUpdateHostName;
        private System.Windows.Forms.Label labelUpdateHostName;
        private Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt txtUpdateHostName;
    }
}

#pragma warning restore 1591
