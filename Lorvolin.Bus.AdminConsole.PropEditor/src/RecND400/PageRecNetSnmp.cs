/*
 * Edits four SNMP text settings of the record, held under property ids 303 to 306, with one
 * label-and-textbox row for each. On load, each box is passed with its id to
 * CommonControl.SetTextProperty and then filled from MainApp.PropRec. SaveProperties first runs
 * CheckValue on all four boxes and stops at the first error, so no value is written unless all
 * four pass. It then writes back only the boxes whose text differs from the stored value, and sets
 * PropRec.IsChanged for those.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400 {
	/// <summary>
	/// ネットワーク(SNMP)
	/// </summary>
	public class PageRecNetSnmp : CommonPageSetup {
		/// <summary>文字列Id</summary>
		protected enum WordIds {
			/// <summary>なし</summary>
			Dummy = 0,
			/// <summary>コミュニティー名</summary>
			Community = 2273001,
			/// <summary>連絡先</summary>
			Contact = 2273002,
			/// <summary>機器名</summary>
			SystemName = 2273003,
			/// <summary>機器の物理的位置</summary>
			Location = 2273004
		}

		/// <summary>プロパティーId:コミュニティー名</summary>
		private const int PropCommunity = 303;
		/// <summary>プロパティーId:連絡先</summary>
		private const int PropContact = 304;
		/// <summary>プロパティーId:機器名</summary>
		private const int PropSystemName = 305;
		/// <summary>プロパティーId:機器の物理的位置</summary>
		private const int PropLocation = 306;

		/// <summary>
		/// Each setting is a panel holding a title label docked to the left and a textbox. The
		/// panels sit at y = 20, 54, 88 and 122, so their tab order is community, system name,
		/// location, contact.
		/// </summary>
		private System.Windows.Forms.Panel panelCommunity;
		private TextBoxExt txtCommunity;
		private System.Windows.Forms.Label labelCommunity;
		private System.Windows.Forms.Panel panelContact;
		private TextBoxExt txtContact;
		private System.Windows.Forms.Label labelContact;
		private System.Windows.Forms.Panel panelSystemName;
		private TextBoxExt txtSystemName;
		private System.Windows.Forms.Label labelSystemName;
		private System.Windows.Forms.Panel panelLocation;
		private TextBoxExt txtLocation;
		private System.Windows.Forms.Label labelLocation;

		/// <summary>必要なデザイナー変数です。</summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PageRecNetSnmp() {
			InitializeComponent();

			// The label text set in InitializeComponent is replaced here with words looked up by
			// the WordIds numbers. This must run after InitializeComponent, which creates the
			// labels.
			this.labelCommunity.Text = MainApp.WordCtrl.GetWord((int)WordIds.Community);
			this.labelContact.Text = MainApp.WordCtrl.GetWord((int)WordIds.Contact);
			this.labelSystemName.Text = MainApp.WordCtrl.GetWord((int)WordIds.SystemName);
			this.labelLocation.Text = MainApp.WordCtrl.GetWord((int)WordIds.Location);
		}

		/// <summary>
		/// フォームロード
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">イベント</param>
		private void PageRecNetSnmp_Load(object sender, EventArgs e) {
			// Each box is passed to SetTextProperty with its own property id before its text is
			// set, so these id and textbox pairs must stay matched with the reads below.
			CommonControl.SetTextProperty(PropCommunity, this.txtCommunity);
			CommonControl.SetTextProperty(PropContact, this.txtContact);
			CommonControl.SetTextProperty(PropSystemName, this.txtSystemName);
			CommonControl.SetTextProperty(PropLocation, this.txtLocation);

			// stWk is cleared before every read. If a read does not assign it, the box gets null
			// rather than the previous property's text.
			String stWk = null;
			MainApp.PropRec.GetValue(PropCommunity, ref stWk);
			this.txtCommunity.Text = stWk;

			stWk = null;
			MainApp.PropRec.GetValue(PropContact, ref stWk);
			this.txtContact.Text = stWk;

			stWk = null;
			MainApp.PropRec.GetValue(PropSystemName, ref stWk);
			this.txtSystemName.Text = stWk;

			stWk = null;
			MainApp.PropRec.GetValue(PropLocation, ref stWk);
			this.txtLocation.Text = stWk;
		}

		/// <summary>
		/// プロパティー値のチェックと実際の設定を行う。
		/// </summary>
		/// <returns>エラーの時はfalse。</returns>
		public override bool SaveProperties() {
			// CheckValue returns 0 when the text is acceptable. Any other value is an error code
			// that CommonControl.Error shows against the offending box, and false is returned.
			int nRet = 0;

			//コミュニティー名
			nRet = MainApp.PropRec.CheckValue(PropCommunity,
												this.txtCommunity.Text);
			if (0 != nRet) {
				CommonControl.Error(this, this.txtCommunity, nRet);
				return false;
			} 
			
			//連絡先
			nRet = MainApp.PropRec.CheckValue(PropContact,
												this.txtContact.Text);
			if (0 != nRet) {
				CommonControl.Error(this, this.txtContact, nRet);
				return false;
			} 
			
			//機器名
			nRet = MainApp.PropRec.CheckValue(PropSystemName,
												this.txtSystemName.Text);
			if (0 != nRet) {
				CommonControl.Error(this, this.txtSystemName, nRet);
				return false;
			}
			
			//機器の物理的位置
			nRet = MainApp.PropRec.CheckValue(PropLocation,
												this.txtLocation.Text);
			if (0 != nRet) {
				CommonControl.Error(this, this.txtLocation, nRet);
				return false;
			}
			

			//コミュニティー名
			String stWk = null;
			// Writes happen only after all four checks pass. A box equal to its stored value
			// causes no SetValue and leaves IsChanged untouched, so saving unchanged text does not
			// mark the record modified.
			MainApp.PropRec.GetValue(PropCommunity, ref stWk);
			if (this.txtCommunity.Text != stWk) {
				MainApp.PropRec.SetValue(PropCommunity,
											this.txtCommunity.Text);
				MainApp.PropRec.IsChanged = true;
			}
			
			//連絡先
			MainApp.PropRec.GetValue(PropContact, ref stWk);
			if (this.txtContact.Text != stWk) {
				MainApp.PropRec.SetValue(PropContact,
											this.txtContact.Text);
				MainApp.PropRec.IsChanged = true;
			}
			
			//機器名
			MainApp.PropRec.GetValue(PropSystemName, ref stWk);
			if (this.txtSystemName.Text != stWk) {
				MainApp.PropRec.SetValue(PropSystemName,
											this.txtSystemName.Text);
				MainApp.PropRec.IsChanged = true;
			}
			
			//機器の物理的位置
			MainApp.PropRec.GetValue(PropLocation, ref stWk);
			if (this.txtLocation.Text != stWk) {
				MainApp.PropRec.SetValue(PropLocation,
											this.txtLocation.Text);
				MainApp.PropRec.IsChanged = true;
			}
			
			return true;
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing) {
			// The designer components are disposed only on an explicit dispose, before the base
			// class releases the controls.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent() {
			this.panelCommunity = new System.Windows.Forms.Panel();
			this.txtCommunity = new TextBoxExt();
			this.labelCommunity = new System.Windows.Forms.Label();
			this.panelContact = new System.Windows.Forms.Panel();
			this.txtContact = new TextBoxExt();
			this.labelContact = new System.Windows.Forms.Label();
			this.panelSystemName = new System.Windows.Forms.Panel();
			this.txtSystemName = new TextBoxExt();
			this.labelSystemName = new System.Windows.Forms.Label();
			this.panelLocation = new System.Windows.Forms.Panel();
			this.txtLocation = new TextBoxExt();
			this.labelLocation = new System.Windows.Forms.Label();
			this.panelCommunity.SuspendLayout();
			this.panelContact.SuspendLayout();
			this.panelSystemName.SuspendLayout();
			this.panelLocation.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelCommunity
			// 
			this.panelCommunity.BackColor = MainApp.SettingColor;
			this.panelCommunity.Controls.Add(this.txtCommunity);
			this.panelCommunity.Controls.Add(this.labelCommunity);
			this.panelCommunity.Location = new System.Drawing.Point(18, 20);
			this.panelCommunity.Name = "panelCommunity";
			this.panelCommunity.Size = new System.Drawing.Size(675, 32);
			this.panelCommunity.TabIndex = 0;
			// 
			// txtCommunity
			// 
			this.txtCommunity.EnableCopyPaste = true;
			this.txtCommunity.LimitedMode = true;
			this.txtCommunity.Location = new System.Drawing.Point(295, 6);
			this.txtCommunity.Name = "txtCommunity";
			this.txtCommunity.Size = new System.Drawing.Size(284, 20);
			this.txtCommunity.TabIndex = 0;
			// 
			// labelCommunity
			// 
			this.labelCommunity.BackColor = MainApp.TitleColor;
			this.labelCommunity.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelCommunity.ForeColor = System.Drawing.Color.White;
			this.labelCommunity.Location = new System.Drawing.Point(0, 0);
			this.labelCommunity.Name = "labelCommunity";
			this.labelCommunity.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.labelCommunity.Size = new System.Drawing.Size(280, 32);
			this.labelCommunity.TabIndex = 12;
			this.labelCommunity.Text = "コミュニティー名";
			this.labelCommunity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelContact
			// 
			this.panelContact.BackColor = MainApp.SettingColor;
			this.panelContact.Controls.Add(this.txtContact);
			this.panelContact.Controls.Add(this.labelContact);
			this.panelContact.Location = new System.Drawing.Point(18, 122);
			this.panelContact.Name = "panelContact";
			this.panelContact.Size = new System.Drawing.Size(675, 32);
			this.panelContact.TabIndex = 3;
			// 
			// txtContact
			// 
			this.txtContact.EnableCopyPaste = true;
			this.txtContact.LimitedMode = true;
			this.txtContact.Location = new System.Drawing.Point(295, 6);
			this.txtContact.Name = "txtContact";
			this.txtContact.Size = new System.Drawing.Size(284, 20);
			this.txtContact.TabIndex = 0;
			// 
			// labelContact
			// 
			this.labelContact.BackColor = MainApp.TitleColor;
			this.labelContact.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelContact.ForeColor = System.Drawing.Color.White;
			this.labelContact.Location = new System.Drawing.Point(0, 0);
			this.labelContact.Name = "labelContact";
			this.labelContact.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.labelContact.Size = new System.Drawing.Size(280, 32);
			this.labelContact.TabIndex = 12;
			this.labelContact.Text = "連絡先";
			this.labelContact.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelSystemName
			// 
			this.panelSystemName.BackColor = MainApp.SettingColor;
			this.panelSystemName.Controls.Add(this.txtSystemName);
			this.panelSystemName.Controls.Add(this.labelSystemName);
			this.panelSystemName.Location = new System.Drawing.Point(18, 54);
			this.panelSystemName.Name = "panelSystemName";
			this.panelSystemName.Size = new System.Drawing.Size(675, 32);
			this.panelSystemName.TabIndex = 1;
			// 
			// txtSystemName
			// 
			this.txtSystemName.EnableCopyPaste = true;
			this.txtSystemName.LimitedMode = true;
			this.txtSystemName.Location = new System.Drawing.Point(295, 6);
			this.txtSystemName.Name = "txtSystemName";
			this.txtSystemName.Size = new System.Drawing.Size(284, 20);
			this.txtSystemName.TabIndex = 0;
			// 
			// labelSystemName
			// 
			this.labelSystemName.BackColor = MainApp.TitleColor;
			this.labelSystemName.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelSystemName.ForeColor = System.Drawing.Color.White;
			this.labelSystemName.Location = new System.Drawing.Point(0, 0);
			this.labelSystemName.Name = "labelSystemName";
			this.labelSystemName.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.labelSystemName.Size = new System.Drawing.Size(280, 32);
			this.labelSystemName.TabIndex = 12;
			this.labelSystemName.Text = "機器名";
			this.labelSystemName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelLocation
			// 
			this.panelLocation.BackColor = MainApp.SettingColor;
			this.panelLocation.Controls.Add(this.txtLocation);
			this.panelLocation.Controls.Add(this.labelLocation);
			this.panelLocation.Location = new System.Drawing.Point(18, 88);
			this.panelLocation.Name = "panelLocation";
			this.panelLocation.Size = new System.Drawing.Size(675, 32);
			this.panelLocation.TabIndex = 2;
			// 
			// txtLocation
			// 
			this.txtLocation.EnableCopyPaste = true;
			this.txtLocation.LimitedMode = true;
			this.txtLocation.Location = new System.Drawing.Point(295, 6);
			this.txtLocation.Name = "txtLocation";
			this.txtLocation.Size = new System.Drawing.Size(284, 20);
			this.txtLocation.TabIndex = 0;
			// 
			// labelLocation
			// 
			this.labelLocation.BackColor = MainApp.TitleColor;
			this.labelLocation.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelLocation.ForeColor = System.Drawing.Color.White;
			this.labelLocation.Location = new System.Drawing.Point(0, 0);
			this.labelLocation.Name = "labelLocation";
			this.labelLocation.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.labelLocation.Size = new System.Drawing.Size(280, 32);
			this.labelLocation.TabIndex = 12;
			this.labelLocation.Text = "機器の物理的位置";
			this.labelLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PageRecNetSnmp
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = MainApp.BaseColor;
			this.Controls.Add(this.panelLocation);
			this.Controls.Add(this.panelSystemName);
			this.Controls.Add(this.panelContact);
			this.Controls.Add(this.panelCommunity);
			this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
			this.Name = "PageRecNetSnmp";
			this.Load += new System.EventHandler(this.PageRecNetSnmp_Load);
			this.panelCommunity.ResumeLayout(false);
			this.panelCommunity.PerformLayout();
			this.panelContact.ResumeLayout(false);
			this.panelContact.PerformLayout();
			this.panelSystemName.ResumeLayout(false);
			this.panelSystemName.PerformLayout();
			this.panelLocation.ResumeLayout(false);
			this.panelLocation.PerformLayout();
			this.ResumeLayout(false);
		}

	}
}
