using Lorvolin.Bus.AdminConsole.AcForms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
	public partial class SchSpDayForm : CommonForm
	{
		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.panelDate = new Panel();
			this.labelSeparator = new Label();
			this.comboDay = new ComboBoxExt();
			this.comboMonth = new ComboBoxExt();
			this.labelDate = new Label();
			this.panelDateMode = new Panel();
			this.labelDateMode = new Label();
			this.comboDate = new ComboBoxExt();
			this.btnSave = new Button();
			this.btnCancel = new Button();
			this.panelDate.SuspendLayout();
			this.panelDateMode.SuspendLayout();
			base.SuspendLayout();
			this.panelDate.BackColor = MainApp.SettingColor;
			this.panelDate.Controls.Add(this.labelSeparator);
			this.panelDate.Controls.Add(this.comboDay);
			this.panelDate.Controls.Add(this.comboMonth);
			this.panelDate.Controls.Add(this.labelDate);
			this.panelDate.Font = new Font("ＭＳ Ｐゴシック", 9.75f);
			this.panelDate.Location = new Point(18, 20);
			this.panelDate.Name = "panelDate";
			this.panelDate.Size = new Size(596, 32);
			this.panelDate.TabIndex = 0;
			this.labelSeparator.Location = new Point(368, 0);
			this.labelSeparator.Name = "labelSeparator";
			this.labelSeparator.Size = new Size(40, 32);
			this.labelSeparator.TabIndex = 2;
			this.labelSeparator.Text = "/";
			this.labelSeparator.TextAlign = ContentAlignment.MiddleCenter;
			this.comboDay.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboDay.FormattingEnabled = true;
			this.comboDay.Location = new Point(412, 6);
			this.comboDay.Name = "comboDay";
			this.comboDay.Size = new Size(69, 21);
			this.comboDay.TabIndex = 3;
			this.comboMonth.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboMonth.FormattingEnabled = true;
			this.comboMonth.Location = new Point(295, 6);
			this.comboMonth.Name = "comboMonth";
			this.comboMonth.Size = new Size(69, 21);
			this.comboMonth.TabIndex = 1;
			this.comboMonth.SelectedIndexChanged += new EventHandler(this.comboMonth_SelectedIndexChanged);
			this.labelDate.BackColor = MainApp.TitleColor;
			this.labelDate.Dock = DockStyle.Left;
			this.labelDate.ForeColor = Color.White;
			this.labelDate.Location = new Point(0, 0);
			this.labelDate.Name = "labelDate";
			this.labelDate.Padding = new Padding(5, 0, 5, 0);
			this.labelDate.Size = new Size(280, 32);
			this.labelDate.TabIndex = 0;
			this.labelDate.Text = "日付";
			this.labelDate.TextAlign = ContentAlignment.MiddleLeft;
			this.panelDateMode.BackColor = MainApp.SettingColor;
			this.panelDateMode.Controls.Add(this.labelDateMode);
			this.panelDateMode.Controls.Add(this.comboDate);
			this.panelDateMode.Font = new Font("ＭＳ Ｐゴシック", 9.75f);
			this.panelDateMode.Location = new Point(18, 54);
			this.panelDateMode.Name = "panelDateMode";
			this.panelDateMode.Size = new Size(596, 32);
			this.panelDateMode.TabIndex = 1;
			this.labelDateMode.BackColor = MainApp.TitleColor;
			this.labelDateMode.Dock = DockStyle.Left;
			this.labelDateMode.ForeColor = Color.White;
			this.labelDateMode.Location = new Point(0, 0);
			this.labelDateMode.Name = "labelDateMode";
			this.labelDateMode.Padding = new Padding(5, 0, 5, 0);
			this.labelDateMode.Size = new Size(280, 32);
			this.labelDateMode.TabIndex = 0;
			this.labelDateMode.Text = "曜日";
			this.labelDateMode.TextAlign = ContentAlignment.MiddleLeft;
			this.comboDate.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboDate.FormattingEnabled = true;
			this.comboDate.Location = new Point(295, 6);
			this.comboDate.MaxDropDownItems = 9;
			this.comboDate.Name = "comboDate";
			this.comboDate.Size = new Size(130, 21);
			this.comboDate.TabIndex = 1;
			this.btnSave.BackColor = SystemColors.Control;
			this.btnSave.Location = new Point(432, 92);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new Size(87, 25);
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "設定保存";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new EventHandler(this.btnSave_Click);
			this.btnCancel.BackColor = SystemColors.Control;
			this.btnCancel.Location = new Point(527, 92);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(87, 25);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			base.AutoScaleMode = AutoScaleMode.Inherit;
			this.BackColor = MainApp.BaseColor;
			base.ClientSize = new Size(634, 124);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnSave);
			base.Controls.Add(this.panelDateMode);
			base.Controls.Add(this.panelDate);
			this.Font = new Font("ＭＳ Ｐゴシック", 9.75f);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.Name = "SchSpDayForm";
			this.Load += new EventHandler(this.SchSpDayForm_Load);
			this.panelDate.ResumeLayout(false);
			this.panelDateMode.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
