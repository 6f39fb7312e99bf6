namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    partial class PageRecBasTime
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelDateFormat = new System.Windows.Forms.Label();
            this.labelAdjustHour = new System.Windows.Forms.Label();
            this.labelSummerTimeList = new System.Windows.Forms.Label();
            this.labelSummerTime = new System.Windows.Forms.Label();
            this.labelAutoAdjustTime = new System.Windows.Forms.Label();
            this.labelTimeZone = new System.Windows.Forms.Label();
            this.labelTimeFormat = new System.Windows.Forms.Label();
            this.comboTimeZone = new AcForms.ComboBoxExt();
            this.comboAutoAdjustTime = new AcForms.ComboBoxExt();
            this.comboAdjustHour = new AcForms.ComboBoxExt();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.radioTimeFormat12H = new System.Windows.Forms.RadioButton();
            this.radioTimeFormat24H = new System.Windows.Forms.RadioButton();
            this.lstVwSetSummerTime = new System.Windows.Forms.ListView();
            this.panelTimeFormat = new System.Windows.Forms.Panel();
            this.panelDateFormat = new System.Windows.Forms.Panel();
            this.comboDateFormat = new AcForms.ComboBoxExt();
            this.panelAdjustHour = new System.Windows.Forms.Panel();
            this.panelSummerTime = new System.Windows.Forms.Panel();
            this.radioSummerTimeOut = new System.Windows.Forms.RadioButton();
            this.radioSummerTimeAuto = new System.Windows.Forms.RadioButton();
            this.panelAutoAdjustTime = new System.Windows.Forms.Panel();
            this.panelTimeZone = new System.Windows.Forms.Panel();
            this.panelSummerTimeList = new System.Windows.Forms.Panel();
            this.labelListNum = new System.Windows.Forms.Label();
            this.panelTimeFormat.SuspendLayout();
            this.panelDateFormat.SuspendLayout();
            this.panelAdjustHour.SuspendLayout();
            this.panelSummerTime.SuspendLayout();
            this.panelAutoAdjustTime.SuspendLayout();
            this.panelTimeZone.SuspendLayout();
            this.panelSummerTimeList.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelDateFormat
            // 
            this.labelDateFormat.BackColor = MainApp.TitleColor;
            this.labelDateFormat.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelDateFormat.ForeColor = System.Drawing.Color.White;
            this.labelDateFormat.Location = new System.Drawing.Point(0, 0);
            this.labelDateFormat.Name = "labelDateFormat";
            this.labelDateFormat.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelDateFormat.Size = new System.Drawing.Size(280, 32);
            this.labelDateFormat.TabIndex = 0;
            this.labelDateFormat.Text = "日付表示形式";
            this.labelDateFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAdjustHour
            // 
            this.labelAdjustHour.BackColor = MainApp.TitleColor;
            this.labelAdjustHour.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelAdjustHour.ForeColor = System.Drawing.Color.White;
            this.labelAdjustHour.Location = new System.Drawing.Point(0, 0);
            this.labelAdjustHour.Name = "labelAdjustHour";
            this.labelAdjustHour.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelAdjustHour.Size = new System.Drawing.Size(280, 32);
            this.labelAdjustHour.TabIndex = 0;
            this.labelAdjustHour.Text = "動作時刻";
            this.labelAdjustHour.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSummerTimeList
            // 
            this.labelSummerTimeList.BackColor = MainApp.TitleColor;
            this.labelSummerTimeList.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelSummerTimeList.ForeColor = System.Drawing.Color.White;
            this.labelSummerTimeList.Location = new System.Drawing.Point(0, 0);
            this.labelSummerTimeList.Name = "labelSummerTimeList";
            this.labelSummerTimeList.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSummerTimeList.Size = new System.Drawing.Size(280, 270);
            this.labelSummerTimeList.TabIndex = 0;
            this.labelSummerTimeList.Text = "サマータイム切り替え設定";
            this.labelSummerTimeList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSummerTime
            // 
            this.labelSummerTime.BackColor = MainApp.TitleColor;
            this.labelSummerTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelSummerTime.ForeColor = System.Drawing.Color.White;
            this.labelSummerTime.Location = new System.Drawing.Point(0, 0);
            this.labelSummerTime.Name = "labelSummerTime";
            this.labelSummerTime.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSummerTime.Size = new System.Drawing.Size(280, 32);
            this.labelSummerTime.TabIndex = 0;
            this.labelSummerTime.Text = "サマータイム";
            this.labelSummerTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAutoAdjustTime
            // 
            this.labelAutoAdjustTime.BackColor = MainApp.TitleColor;
            this.labelAutoAdjustTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelAutoAdjustTime.ForeColor = System.Drawing.Color.White;
            this.labelAutoAdjustTime.Location = new System.Drawing.Point(0, 0);
            this.labelAutoAdjustTime.Name = "labelAutoAdjustTime";
            this.labelAutoAdjustTime.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelAutoAdjustTime.Size = new System.Drawing.Size(280, 32);
            this.labelAutoAdjustTime.TabIndex = 0;
            this.labelAutoAdjustTime.Text = "自動時刻合わせ";
            this.labelAutoAdjustTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTimeZone
            // 
            this.labelTimeZone.BackColor = MainApp.TitleColor;
            this.labelTimeZone.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTimeZone.ForeColor = System.Drawing.Color.White;
            this.labelTimeZone.Location = new System.Drawing.Point(0, 0);
            this.labelTimeZone.Name = "labelTimeZone";
            this.labelTimeZone.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelTimeZone.Size = new System.Drawing.Size(280, 32);
            this.labelTimeZone.TabIndex = 0;
            this.labelTimeZone.Text = "タイムゾーン";
            this.labelTimeZone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTimeFormat
            // 
            this.labelTimeFormat.BackColor = MainApp.TitleColor;
            this.labelTimeFormat.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTimeFormat.ForeColor = System.Drawing.Color.White;
            this.labelTimeFormat.Location = new System.Drawing.Point(0, 0);
            this.labelTimeFormat.Name = "labelTimeFormat";
            this.labelTimeFormat.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelTimeFormat.Size = new System.Drawing.Size(280, 32);
            this.labelTimeFormat.TabIndex = 0;
            this.labelTimeFormat.Text = "時刻表示形式";
            this.labelTimeFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboTimeZone
            // 
            this.comboTimeZone.DropDownHeight = 510;
            this.comboTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTimeZone.FormattingEnabled = true;
            this.comboTimeZone.IntegralHeight = false;
            this.comboTimeZone.Location = new System.Drawing.Point(295, 6);
            this.comboTimeZone.Name = "comboTimeZone";
            this.comboTimeZone.Size = new System.Drawing.Size(284, 21);
            this.comboTimeZone.TabIndex = 1;
            // 
            // comboAutoAdjustTime
            // 
            this.comboAutoAdjustTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAutoAdjustTime.FormattingEnabled = true;
            this.comboAutoAdjustTime.Location = new System.Drawing.Point(295, 6);
            this.comboAutoAdjustTime.Name = "comboAutoAdjustTime";
            this.comboAutoAdjustTime.Size = new System.Drawing.Size(284, 21);
            this.comboAutoAdjustTime.TabIndex = 1;
            // 
            // comboAdjustHour
            // 
            this.comboAdjustHour.DropDownHeight = 375;
            this.comboAdjustHour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAdjustHour.FormattingEnabled = true;
            this.comboAdjustHour.IntegralHeight = false;
            this.comboAdjustHour.Location = new System.Drawing.Point(295, 6);
            this.comboAdjustHour.Name = "comboAdjustHour";
            this.comboAdjustHour.Size = new System.Drawing.Size(284, 21);
            this.comboAdjustHour.TabIndex = 1;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAdd.Location = new System.Drawing.Point(590, 8);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "追加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAddSummerTime_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnEdit.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnEdit.Location = new System.Drawing.Point(590, 55);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.Text = "編集";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEditSummerTime_Click);
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnDel.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnDel.Location = new System.Drawing.Point(590, 102);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 4;
            this.btnDel.Text = "削除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // radioTimeFormat12H
            // 
            this.radioTimeFormat12H.AutoSize = true;
            this.radioTimeFormat12H.BackColor = MainApp.SettingColor;
            this.radioTimeFormat12H.Checked = true;
            this.radioTimeFormat12H.Location = new System.Drawing.Point(295, 8);
            this.radioTimeFormat12H.Name = "radioTimeFormat12H";
            this.radioTimeFormat12H.Size = new System.Drawing.Size(46, 17);
            this.radioTimeFormat12H.TabIndex = 1;
            this.radioTimeFormat12H.TabStop = true;
            this.radioTimeFormat12H.Text = "12h";
            this.radioTimeFormat12H.UseVisualStyleBackColor = false;
            // 
            // radioTimeFormat24H
            // 
            this.radioTimeFormat24H.AutoSize = true;
            this.radioTimeFormat24H.BackColor = MainApp.SettingColor;
            this.radioTimeFormat24H.Location = new System.Drawing.Point(491, 8);
            this.radioTimeFormat24H.Name = "radioTimeFormat24H";
            this.radioTimeFormat24H.Size = new System.Drawing.Size(46, 17);
            this.radioTimeFormat24H.TabIndex = 2;
            this.radioTimeFormat24H.Text = "24h";
            this.radioTimeFormat24H.UseVisualStyleBackColor = false;
            // 
            // lstVwSetSummerTime
            // 
            this.lstVwSetSummerTime.FullRowSelect = true;
            this.lstVwSetSummerTime.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstVwSetSummerTime.HideSelection = false;
            this.lstVwSetSummerTime.Location = new System.Drawing.Point(295, 8);
            this.lstVwSetSummerTime.Name = "lstVwSetSummerTime";
            this.lstVwSetSummerTime.Size = new System.Drawing.Size(285, 242);
            this.lstVwSetSummerTime.TabIndex = 1;
            this.lstVwSetSummerTime.UseCompatibleStateImageBehavior = false;
            this.lstVwSetSummerTime.View = System.Windows.Forms.View.Details;
            this.lstVwSetSummerTime.SelectedIndexChanged += new System.EventHandler(this.lstVwSetSummerTime_SelectedIndexChanged);
            // 
            // panelTimeFormat
            // 
            this.panelTimeFormat.BackColor = MainApp.SettingColor;
            this.panelTimeFormat.Controls.Add(this.radioTimeFormat24H);
            this.panelTimeFormat.Controls.Add(this.radioTimeFormat12H);
            this.panelTimeFormat.Controls.Add(this.labelTimeFormat);
            this.panelTimeFormat.Location = new System.Drawing.Point(18, 54);
            this.panelTimeFormat.Name = "panelTimeFormat";
            this.panelTimeFormat.Size = new System.Drawing.Size(675, 32);
            this.panelTimeFormat.TabIndex = 1;
            // 
            // panelDateFormat
            // 
            this.panelDateFormat.BackColor = MainApp.SettingColor;
            this.panelDateFormat.Controls.Add(this.comboDateFormat);
            this.panelDateFormat.Controls.Add(this.labelDateFormat);
            this.panelDateFormat.Location = new System.Drawing.Point(18, 20);
            this.panelDateFormat.Name = "panelDateFormat";
            this.panelDateFormat.Size = new System.Drawing.Size(675, 32);
            this.panelDateFormat.TabIndex = 0;
            // 
            // comboDateFormat
            // 
            this.comboDateFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDateFormat.FormattingEnabled = true;
            this.comboDateFormat.Location = new System.Drawing.Point(295, 6);
            this.comboDateFormat.Name = "comboDateFormat";
            this.comboDateFormat.Size = new System.Drawing.Size(284, 21);
            this.comboDateFormat.TabIndex = 1;
            // 
            // panelAdjustHour
            // 
            this.panelAdjustHour.BackColor = MainApp.SettingColor;
            this.panelAdjustHour.Controls.Add(this.comboAdjustHour);
            this.panelAdjustHour.Controls.Add(this.labelAdjustHour);
            this.panelAdjustHour.Location = new System.Drawing.Point(18, 156);
            this.panelAdjustHour.Name = "panelAdjustHour";
            this.panelAdjustHour.Size = new System.Drawing.Size(675, 32);
            this.panelAdjustHour.TabIndex = 4;
            // 
            // panelSummerTime
            // 
            this.panelSummerTime.BackColor = MainApp.SettingColor;
            this.panelSummerTime.Controls.Add(this.radioSummerTimeOut);
            this.panelSummerTime.Controls.Add(this.radioSummerTimeAuto);
            this.panelSummerTime.Controls.Add(this.labelSummerTime);
            this.panelSummerTime.Location = new System.Drawing.Point(18, 190);
            this.panelSummerTime.Name = "panelSummerTime";
            this.panelSummerTime.Size = new System.Drawing.Size(675, 32);
            this.panelSummerTime.TabIndex = 5;
            // 
            // radioSummerTimeOut
            // 
            this.radioSummerTimeOut.AutoSize = true;
            this.radioSummerTimeOut.BackColor = MainApp.SettingColor;
            this.radioSummerTimeOut.Checked = true;
            this.radioSummerTimeOut.Location = new System.Drawing.Point(295, 8);
            this.radioSummerTimeOut.Name = "radioSummerTimeOut";
            this.radioSummerTimeOut.Size = new System.Drawing.Size(46, 17);
            this.radioSummerTimeOut.TabIndex = 1;
            this.radioSummerTimeOut.TabStop = true;
            this.radioSummerTimeOut.Text = "Out";
            this.radioSummerTimeOut.UseVisualStyleBackColor = false;
            // 
            // radioSummerTimeAuto
            // 
            this.radioSummerTimeAuto.AutoSize = true;
            this.radioSummerTimeAuto.BackColor = MainApp.SettingColor;
            this.radioSummerTimeAuto.Location = new System.Drawing.Point(491, 8);
            this.radioSummerTimeAuto.Name = "radioSummerTimeAuto";
            this.radioSummerTimeAuto.Size = new System.Drawing.Size(52, 17);
            this.radioSummerTimeAuto.TabIndex = 2;
            this.radioSummerTimeAuto.Text = "Auto";
            this.radioSummerTimeAuto.UseVisualStyleBackColor = false;
            // 
            // panelAutoAdjustTime
            // 
            this.panelAutoAdjustTime.BackColor = MainApp.SettingColor;
            this.panelAutoAdjustTime.Controls.Add(this.comboAutoAdjustTime);
            this.panelAutoAdjustTime.Controls.Add(this.labelAutoAdjustTime);
            this.panelAutoAdjustTime.Location = new System.Drawing.Point(18, 122);
            this.panelAutoAdjustTime.Name = "panelAutoAdjustTime";
            this.panelAutoAdjustTime.Size = new System.Drawing.Size(675, 32);
            this.panelAutoAdjustTime.TabIndex = 3;
            // 
            // panelTimeZone
            // 
            this.panelTimeZone.BackColor = MainApp.SettingColor;
            this.panelTimeZone.Controls.Add(this.comboTimeZone);
            this.panelTimeZone.Controls.Add(this.labelTimeZone);
            this.panelTimeZone.Location = new System.Drawing.Point(18, 88);
            this.panelTimeZone.Name = "panelTimeZone";
            this.panelTimeZone.Size = new System.Drawing.Size(675, 32);
            this.panelTimeZone.TabIndex = 2;
            // 
            // panelSummerTimeList
            // 
            this.panelSummerTimeList.BackColor = MainApp.SettingColor;
            this.panelSummerTimeList.Controls.Add(this.labelListNum);
            this.panelSummerTimeList.Controls.Add(this.lstVwSetSummerTime);
            this.panelSummerTimeList.Controls.Add(this.labelSummerTimeList);
            this.panelSummerTimeList.Controls.Add(this.btnDel);
            this.panelSummerTimeList.Controls.Add(this.btnAdd);
            this.panelSummerTimeList.Controls.Add(this.btnEdit);
            this.panelSummerTimeList.Location = new System.Drawing.Point(18, 224);
            this.panelSummerTimeList.Name = "panelSummerTimeList";
            this.panelSummerTimeList.Size = new System.Drawing.Size(675, 270);
            this.panelSummerTimeList.TabIndex = 6;
            // 
            // labelListNum
            // 
            this.labelListNum.Location = new System.Drawing.Point(295, 252);
            this.labelListNum.Name = "labelListNum";
            this.labelListNum.Size = new System.Drawing.Size(61, 13);
            this.labelListNum.TabIndex = 5;
            this.labelListNum.Text = "0 / 64";
            // 
            // PageRecBasTime
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add(this.panelSummerTimeList);
            this.Controls.Add(this.panelDateFormat);
            this.Controls.Add(this.panelTimeZone);
            this.Controls.Add(this.panelSummerTime);
            this.Controls.Add(this.panelAdjustHour);
            this.Controls.Add(this.panelAutoAdjustTime);
            this.Controls.Add(this.panelTimeFormat);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.Name = "PageRecBasTime";
            this.Load += new System.EventHandler(this.PageRecBasTime_Load);
            this.panelTimeFormat.ResumeLayout(false);
            this.panelTimeFormat.PerformLayout();
            this.panelDateFormat.ResumeLayout(false);
            this.panelAdjustHour.ResumeLayout(false);
            this.panelSummerTime.ResumeLayout(false);
            this.panelSummerTime.PerformLayout();
            this.panelAutoAdjustTime.ResumeLayout(false);
            this.panelTimeZone.ResumeLayout(false);
            this.panelSummerTimeList.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelDateFormat;
        private System.Windows.Forms.Label labelAdjustHour;
        private System.Windows.Forms.Label labelSummerTimeList;
        private System.Windows.Forms.Label labelSummerTime;
        private System.Windows.Forms.Label labelAutoAdjustTime;
        private System.Windows.Forms.Label labelTimeZone;
        private System.Windows.Forms.Label labelTimeFormat;
        private AcForms.ComboBoxExt comboTimeZone;
        private AcForms.ComboBoxExt comboAutoAdjustTime;
        private AcForms.ComboBoxExt comboAdjustHour;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.RadioButton radioTimeFormat12H;
        private System.Windows.Forms.RadioButton radioTimeFormat24H;
        private System.Windows.Forms.ListView lstVwSetSummerTime;
        private System.Windows.Forms.Panel panelTimeFormat;
        private System.Windows.Forms.Panel panelDateFormat;
        private AcForms.ComboBoxExt comboDateFormat;
        private System.Windows.Forms.Panel panelAdjustHour;
        private System.Windows.Forms.Panel panelSummerTime;
        private System.Windows.Forms.Panel panelAutoAdjustTime;
        private System.Windows.Forms.RadioButton radioSummerTimeOut;
        private System.Windows.Forms.RadioButton radioSummerTimeAuto;
        private System.Windows.Forms.Panel panelTimeZone;
        private System.Windows.Forms.Panel panelSummerTimeList;
        private System.Windows.Forms.Label labelListNum;
    }
}
