namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain {
    partial class EndSplashForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EndSplashForm));
            this.tmrEnd = new System.Windows.Forms.Timer(this.components);
            this.lblEndingMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tmrEnd
            // 
            this.tmrEnd.Interval = 300;
            this.tmrEnd.Tick += new System.EventHandler(this.tmrEnd_Tick);
            // 
            // lblEndingMessage
            // 
            resources.ApplyResources(this.lblEndingMessage, "lblEndingMessage");
            this.lblEndingMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblEndingMessage.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblEndingMessage.Name = "lblEndingMessage";
            // 
            // EndSplashForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.lblEndingMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EndSplashForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EndSplashForm_FormClosing);
            this.Load += new System.EventHandler(this.EndSplashForm_Load);
            this.Shown += new System.EventHandler(this.EndSplashForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Timer tmrEnd;
        private System.Windows.Forms.Label lblEndingMessage;
    }
}
