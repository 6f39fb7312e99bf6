namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    partial class SetupMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabCtrlSetup = new System.Windows.Forms.TabControl();
            this.SuspendLayout();
            // 
            // tabCtrlSetup
            // 
            this.tabCtrlSetup.Location = new System.Drawing.Point(24, 13);
            this.tabCtrlSetup.Name = "tabCtrlSetup";
            this.tabCtrlSetup.SelectedIndex = 0;
            this.tabCtrlSetup.Size = new System.Drawing.Size(714, 624);
            this.tabCtrlSetup.TabIndex = 0;
            this.tabCtrlSetup.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabCtrlSetup_Selected);
            this.tabCtrlSetup.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabCtrlSetup_Deselecting);
            // 
            // SetupMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(83, 125, 172);
            this.Controls.Add(this.tabCtrlSetup);
            this.Name = "SetupMain";
            this.Size = new System.Drawing.Size(762, 652);
            this.Load += new System.EventHandler(this.SetupMain_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabCtrlSetup;
    }
}
