namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    partial class PageRecUsrBasic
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
            this.panelUsrAuth = new System.Windows.Forms.Panel();
            this.radioUsrAuthOff = new System.Windows.Forms.RadioButton();
            this.radioUsrAuthOn = new System.Windows.Forms.RadioButton();
            this.labelUsrAuth = new System.Windows.Forms.Label();
            this.labelHostAuth = new System.Windows.Forms.Label();
            this.radioHostAuthOn = new System.Windows.Forms.RadioButton();
            this.radioHostAuthOff = new System.Windows.Forms.RadioButton();
            this.panelHostAuth = new System.Windows.Forms.Panel();
            this.panelUsrAuth.SuspendLayout();
            this.panelHostAuth.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelUsrAuth
            // 
            this.panelUsrAuth.BackColor = MainApp.SettingColor;
            this.panelUsrAuth.Controls.Add(this.radioUsrAuthOff);
            this.panelUsrAuth.Controls.Add(this.radioUsrAuthOn);
            this.panelUsrAuth.Controls.Add(this.labelUsrAuth);
            this.panelUsrAuth.Location = new System.Drawing.Point(18, 20);
            this.panelUsrAuth.Name = "panelUsrAuth";
            this.panelUsrAuth.Size = new System.Drawing.Size(675, 32);
            this.panelUsrAuth.TabIndex = 1;
            // 
            // radioUsrAuthOff
            // 
            this.radioUsrAuthOff.AutoSize = true;
            this.radioUsrAuthOff.BackColor = MainApp.SettingColor;
            this.radioUsrAuthOff.Location = new System.Drawing.Point(491, 8);
            this.radioUsrAuthOff.Name = "radioUsrAuthOff";
            this.radioUsrAuthOff.Size = new System.Drawing.Size(42, 17);
            this.radioUsrAuthOff.TabIndex = 9;
            this.radioUsrAuthOff.Text = "Off";
            this.radioUsrAuthOff.UseVisualStyleBackColor = false;
            // 
            // radioUsrAuthOn
            // 
            this.radioUsrAuthOn.AutoSize = true;
            this.radioUsrAuthOn.BackColor = MainApp.SettingColor;
            this.radioUsrAuthOn.Checked = true;
            this.radioUsrAuthOn.Location = new System.Drawing.Point(295, 8);
            this.radioUsrAuthOn.Name = "radioUsrAuthOn";
            this.radioUsrAuthOn.Size = new System.Drawing.Size(41, 17);
            this.radioUsrAuthOn.TabIndex = 8;
            this.radioUsrAuthOn.TabStop = true;
            this.radioUsrAuthOn.Text = "On";
            this.radioUsrAuthOn.UseVisualStyleBackColor = false;
            // 
            // labelUsrAuth
            // 
            this.labelUsrAuth.BackColor = MainApp.TitleColor;
            this.labelUsrAuth.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelUsrAuth.ForeColor = System.Drawing.Color.White;
            this.labelUsrAuth.Location = new System.Drawing.Point(0, 0);
            this.labelUsrAuth.Name = "labelUsrAuth";
            this.labelUsrAuth.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelUsrAuth.Size = new System.Drawing.Size(280, 32);
            this.labelUsrAuth.TabIndex = 13;
            this.labelUsrAuth.Text = "ユーザー認証";
            this.labelUsrAuth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelHostAuth
            // 
            this.labelHostAuth.BackColor = MainApp.TitleColor;
            this.labelHostAuth.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelHostAuth.ForeColor = System.Drawing.Color.White;
            this.labelHostAuth.Location = new System.Drawing.Point(0, 0);
            this.labelHostAuth.Name = "labelHostAuth";
            this.labelHostAuth.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelHostAuth.Size = new System.Drawing.Size(280, 32);
            this.labelHostAuth.TabIndex = 13;
            this.labelHostAuth.Text = "ホスト認証";
            this.labelHostAuth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioHostAuthOn
            // 
            this.radioHostAuthOn.AutoSize = true;
            this.radioHostAuthOn.BackColor = MainApp.SettingColor;
            this.radioHostAuthOn.Checked = true;
            this.radioHostAuthOn.Location = new System.Drawing.Point(295, 8);
            this.radioHostAuthOn.Name = "radioHostAuthOn";
            this.radioHostAuthOn.Size = new System.Drawing.Size(41, 17);
            this.radioHostAuthOn.TabIndex = 8;
            this.radioHostAuthOn.TabStop = true;
            this.radioHostAuthOn.Text = "On";
            this.radioHostAuthOn.UseVisualStyleBackColor = false;
            // 
            // radioHostAuthOff
            // 
            this.radioHostAuthOff.AutoSize = true;
            this.radioHostAuthOff.BackColor = MainApp.SettingColor;
            this.radioHostAuthOff.Location = new System.Drawing.Point(491, 8);
            this.radioHostAuthOff.Name = "radioHostAuthOff";
            this.radioHostAuthOff.Size = new System.Drawing.Size(42, 17);
            this.radioHostAuthOff.TabIndex = 9;
            this.radioHostAuthOff.Text = "Off";
            this.radioHostAuthOff.UseVisualStyleBackColor = false;
            // 
            // panelHostAuth
            // 
            this.panelHostAuth.BackColor = MainApp.SettingColor;
            this.panelHostAuth.Controls.Add(this.radioHostAuthOff);
            this.panelHostAuth.Controls.Add(this.radioHostAuthOn);
            this.panelHostAuth.Controls.Add(this.labelHostAuth);
            this.panelHostAuth.Location = new System.Drawing.Point(18, 54);
            this.panelHostAuth.Name = "panelHostAuth";
            this.panelHostAuth.Size = new System.Drawing.Size(675, 32);
            this.panelHostAuth.TabIndex = 2;
            // 
            // PageRecUsrBasic
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add(this.panelHostAuth);
            this.Controls.Add(this.panelUsrAuth);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.Name = "PageRecUsrBasic";
            this.Load += new System.EventHandler(this.PageRecUsrBasic_Load);
            this.VisibleChanged += new System.EventHandler(this.PageRecUsrBasic_VisibleChanged);
            this.panelUsrAuth.ResumeLayout(false);
            this.panelUsrAuth.PerformLayout();
            this.panelHostAuth.ResumeLayout(false);
            this.panelHostAuth.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelUsrAuth;
        private System.Windows.Forms.RadioButton radioUsrAuthOff;
        private System.Windows.Forms.RadioButton radioUsrAuthOn;
        private System.Windows.Forms.Label labelUsrAuth;
        private System.Windows.Forms.Label labelHostAuth;
        private System.Windows.Forms.RadioButton radioHostAuthOn;
        private System.Windows.Forms.RadioButton radioHostAuthOff;
        private System.Windows.Forms.Panel panelHostAuth;

    }
}
