namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    partial class DisplayModelVer
    {
        /// <summary>必要なデザイナ変数</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>使用中のリソースをすべてクリーンアップします。</summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>デザイナ サポートに必要なメソッド</summary>
        private void InitializeComponent()
        {
            this.labelModel = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelModel
            // 
            this.labelModel.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelModel.ForeColor = System.Drawing.Color.White;
            this.labelModel.Location = new System.Drawing.Point(61, 13);
            this.labelModel.Name = "labelModel";
            this.labelModel.Size = new System.Drawing.Size(134, 28);
            this.labelModel.TabIndex = 0;
            this.labelModel.Text = "WJ-ND400A";
            this.labelModel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelVersion
            // 
            this.labelVersion.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersion.ForeColor = System.Drawing.Color.White;
            this.labelVersion.Location = new System.Drawing.Point(82, 44);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(93, 23);
            this.labelVersion.TabIndex = 1;
            this.labelVersion.Text = "Ver.1.23J6";
            this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DisplayModelVer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.DispModelColor;
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelModel);
            this.Name = "DisplayModelVer";
            this.Size = new System.Drawing.Size(256, 77);
            this.Load += new System.EventHandler(this.DisplayModelVer_Load);
            this.ResumeLayout(false);
            this.TabStop = false;
        }

        private System.Windows.Forms.Label labelModel;
        private System.Windows.Forms.Label labelVersion;
    }
}
