namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    partial class PageRecUsrHost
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
            this.panelSetHost = new System.Windows.Forms.Panel();
            this.labelListNum = new System.Windows.Forms.Label();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lstVwSetHost = new System.Windows.Forms.ListView();
            this.labelSetHost = new System.Windows.Forms.Label();
            this.panelSetHost.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSetHost
            // 
            this.panelSetHost.BackColor = MainApp.SettingColor;
            this.panelSetHost.Controls.Add(this.labelListNum);
            this.panelSetHost.Controls.Add(this.btnDel);
            this.panelSetHost.Controls.Add(this.btnEdit);
            this.panelSetHost.Controls.Add(this.btnAdd);
            this.panelSetHost.Controls.Add(this.lstVwSetHost);
            this.panelSetHost.Controls.Add(this.labelSetHost);
            this.panelSetHost.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelSetHost.Location = new System.Drawing.Point(18, 20);
            this.panelSetHost.Name = "panelSetHost";
            this.panelSetHost.Size = new System.Drawing.Size(675, 521);
            this.panelSetHost.TabIndex = 1;
            // 
            // labelListNum
            // 
            this.labelListNum.AutoSize = true;
            this.labelListNum.Location = new System.Drawing.Point(15, 499);
            this.labelListNum.Name = "labelListNum";
            this.labelListNum.Size = new System.Drawing.Size(43, 13);
            this.labelListNum.TabIndex = 13;
            this.labelListNum.Text = "0 / 64";
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.SystemColors.Control;
            this.btnDel.Location = new System.Drawing.Point(571, 128);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(96, 23);
            this.btnDel.TabIndex = 4;
            this.btnDel.Text = "削除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.SystemColors.Control;
            this.btnEdit.Location = new System.Drawing.Point(571, 83);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(96, 23);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.Text = "編集";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.Location = new System.Drawing.Point(571, 40);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(96, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "追加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lstVwSetHost
            // 
            this.lstVwSetHost.FullRowSelect = true;
            this.lstVwSetHost.HideSelection = false;
            this.lstVwSetHost.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstVwSetHost.Location = new System.Drawing.Point(15, 40);
            this.lstVwSetHost.Name = "lstVwSetHost";
            this.lstVwSetHost.Size = new System.Drawing.Size(548, 456);
            this.lstVwSetHost.TabIndex = 1;
            this.lstVwSetHost.UseCompatibleStateImageBehavior = false;
            this.lstVwSetHost.View = System.Windows.Forms.View.Details;
            this.lstVwSetHost.SelectedIndexChanged += new System.EventHandler(this.lstVwSetHost_SelectedIndexChanged);
            // 
            // labelSetHost
            // 
            this.labelSetHost.BackColor = MainApp.TitleColor;
            this.labelSetHost.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSetHost.ForeColor = System.Drawing.Color.White;
            this.labelSetHost.Location = new System.Drawing.Point(0, 0);
            this.labelSetHost.Name = "labelSetHost";
            this.labelSetHost.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSetHost.Size = new System.Drawing.Size(675, 32);
            this.labelSetHost.TabIndex = 8;
            this.labelSetHost.Text = "ホスト登録";
            this.labelSetHost.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PageRecUsrHost
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add(this.panelSetHost);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.Name = "PageRecUsrHost";
            this.Load += new System.EventHandler(this.PageRecUsrHost_Load);
            this.panelSetHost.ResumeLayout(false);
            this.panelSetHost.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelSetHost;
        private System.Windows.Forms.Label labelListNum;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListView lstVwSetHost;
        private System.Windows.Forms.Label labelSetHost;
    }
}
