/*
 * A settings page for DDNS values held in MainApp.PropRec: the on/off flag, host name, user name,
 * password and access interval. On load it copies each stored value into its control.
 * SaveProperties first checks every control value with CheckValue and stops at the first failure.
 * Only when all checks pass does it write back, and then only the values that differ from what is
 * stored. The constructor must call InitializeComponent before setting captions, because the
 * captions are assigned to controls that method creates.
 */
using System;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcDocument;
using Lorvolin.Bus.AdminConsole.AcFileIO;


namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
	/// <summary>
	/// RecHD用ネットワーク設定 DDNS画面
	/// </summary>
	public class PageRecNetDdns : CommonPageSetup
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PageRecNetDdns()
		{
			// Must come first, since every caption assignment below uses a control created here.
			InitializeComponent();

			// WordCtrlから単語をセット
			labelDdns.Text = MainApp.WordCtrl.GetWord((int)WordIds.Ddns);
			labelHostName.Text = MainApp.WordCtrl.GetWord((int)WordIds.HostName);
			labelUserName.Text = MainApp.WordCtrl.GetWord((int)WordIds.UserName);
			labelPassword.Text = MainApp.WordCtrl.GetWord((int)WordIds.Password);
			labelDdnsInterval.Text = MainApp.WordCtrl.GetWord((int)WordIds.DdnsInterval);

			// PropRecから単語をセット
			radioDdnsOn.Text = MainApp.PropRec.GetString((int)RecHD600.IdValues.ID.DDNS, 1);
			// The radio captions are the DDNS property's display strings for value 1 (on) and
			// value 0 (off), so they match the flag that SaveProperties stores.
			radioDdnsOff.Text = MainApp.PropRec.GetString((int)RecHD600.IdValues.ID.DDNS, 0);
		}


		#region プロパティ表示
		/// <summary>
		/// ロード
		/// </summary>
		private void PageRecNetDdns_Load(object sender, System.EventArgs e)
		{
			// コントロール初期化
			CommonControl.SetTextProperty((int)RecHD600.IdValues.ID.UserName, txtUserName);
			// Each text box is set up for its property before the stored text is placed in it
			// below.
			CommonControl.SetTextProperty((int)RecHD600.IdValues.ID.Password, txtPassword);
			CommonControl.SetTextProperty((int)RecHD600.IdValues.ID.HostName, txtHostName);

			// ユーザー名
			string userName = null;
			MainApp.PropRec.GetValue((int)RecHD600.IdValues.ID.UserName, ref userName);
			txtUserName.Text = userName;

			// パスワード
			string passWord = null;
			MainApp.PropRec.GetValue((int)RecHD600.IdValues.ID.Password, ref passWord);
			txtPassword.Text = passWord;

			// ホスト名
			string hostName = null;
			MainApp.PropRec.GetValue((int)RecHD600.IdValues.ID.HostName, ref hostName);
			txtHostName.Text = hostName;

			// アクセス間隔
			int[] options = null;
			int ddnsInterval = (int)RecHD600.IdValues.ID.DDNS_Interval;
			MainApp.PropRec.GetOption(ddnsInterval, ref options);
			// Each option is added as its value paired with its display text, so the combo's
			// internal value is the property value, not the list index. For example, options {5,
			// 10} would add item 10 with the text GetString(id, 10).
			for (int i = 0; i < options.Length; i++) {
				comboDdnsInterval.Add(options[i], MainApp.PropRec.GetString(ddnsInterval, options[i]));
			}
			int val = 0;
			MainApp.PropRec.GetValue((int)RecHD600.IdValues.ID.DDNS_Interval, ref val);
			// Selects the entry whose internal value equals the stored interval.
			comboDdnsInterval.SetInternalVal(val);


			// DDNS
			bool isOnOff = false;
			MainApp.PropRec.GetValue((int)RecHD600.IdValues.ID.DDNS, ref isOnOff);
			// Both radios are set explicitly so that the designer default, where On is checked,
			// does not remain when the stored flag is false.
			radioDdnsOn.Checked = isOnOff;
			radioDdnsOff.Checked = !isOnOff;
		}
		#endregion


		#region プロパティ設定
		/// <summary>
		/// プロパティ設定
		/// </summary>
		/// <returns></returns>
		public override bool SaveProperties()
		{
			// This starting value is always overwritten by the first CheckValue result.
			int errRet = PropCommon.OK;

			// 1.チェック処理
			// ----------------

			// DDNS
			errRet = MainApp.PropRec.CheckValue((int)RecHD600.IdValues.ID.DDNS, radioDdnsOn.Checked);
			// The checks run in the order DDNS, host name, user name, password, interval. The
			// first failure shows the error against its control and returns false before any
			// SetValue runs, so a rejected page leaves every stored property unchanged.
			if (PropCommon.OK != errRet) {
				CommonControl.Error(this, radioDdnsOn, errRet);
				return false;
			}
			// ホスト名
			errRet = MainApp.PropRec.CheckValue((int)RecHD600.IdValues.ID.HostName, txtHostName.Text);
			if (PropCommon.OK != errRet) {
				CommonControl.Error(this, txtHostName, errRet);
				return false;
			}
			// ユーザー名
			errRet = MainApp.PropRec.CheckValue((int)RecHD600.IdValues.ID.UserName, txtUserName.Text);
			if (PropCommon.OK != errRet) {
				CommonControl.Error(this, txtUserName, errRet);
				return false;
			}
			// パスワード
			errRet = MainApp.PropRec.CheckValue((int)RecHD600.IdValues.ID.Password, txtPassword.Text);
			if (PropCommon.OK != errRet) {
				CommonControl.Error(this, txtPassword, errRet);
				return false;
			}
			// アクセス間隔
			errRet = MainApp.PropRec.CheckValue((int)RecHD600.IdValues.ID.DDNS_Interval, comboDdnsInterval.GetInternalVal());
			if (PropCommon.OK != errRet) {
				CommonControl.Error(this, comboDdnsInterval, errRet);
				return false;
			}


			// 2.変更通知処理
			// ---------------

			// ユーザー名
			string userName = null;
			// Each field is re-read and written only if it differs. String != compares by value,
			// so a stored null against an empty text box counts as a change and is written.
			MainApp.PropRec.GetValue((int)RecHD600.IdValues.ID.UserName, ref userName);
			if (txtUserName.Text != userName) MainApp.PropRec.SetValue((int)RecHD600.IdValues.ID.UserName, txtUserName.Text);

			// パスワード
			string passWord = null;
			MainApp.PropRec.GetValue((int)RecHD600.IdValues.ID.Password, ref passWord);
			// Same compare-then-write pattern as the user name, applied to the password.
			if (txtPassword.Text != passWord) MainApp.PropRec.SetValue((int)RecHD600.IdValues.ID.Password, txtPassword.Text);

			// ホスト名
			string hostName = null;
			MainApp.PropRec.GetValue((int)RecHD600.IdValues.ID.HostName, ref hostName);
			if (txtHostName.Text != hostName) MainApp.PropRec.SetValue((int)RecHD600.IdValues.ID.HostName, txtHostName.Text);


			// アクセス間隔
			int ddnsInterval = 0;
			MainApp.PropRec.GetValue((int)RecHD600.IdValues.ID.DDNS_Interval, ref ddnsInterval);
			// Compares the combo's internal value with the stored integer; the displayed text
			// plays no part.
			if (comboDdnsInterval.GetInternalVal() != ddnsInterval) MainApp.PropRec.SetValue((int)RecHD600.IdValues.ID.DDNS_Interval, comboDdnsInterval.GetInternalVal());

			// DDNS
			bool isOnOff = false;
			MainApp.PropRec.GetValue((int)RecHD600.IdValues.ID.DDNS, ref isOnOff);
			// Only radioDdnsOn.Checked is stored as the flag, and radioDdnsOff is implied by it.
			// No write happens when the flag is unchanged.
			if (radioDdnsOn.Checked != isOnOff) MainApp.PropRec.SetValue((int)RecHD600.IdValues.ID.DDNS, radioDdnsOn.Checked);


			// 3.終了処理
			// --------------

			return true;
		}
		#endregion


		/// <summary>
		/// DDNS
		/// </summary>
		private Panel panelDdns;
        /// <summary>
        /// OFF
        /// </summary>
        private System.Windows.Forms.RadioButton radioDdnsOff;
        /// <summary>
        /// ON
        /// </summary>
        private System.Windows.Forms.RadioButton radioDdnsOn;
        /// <summary>
        /// ラベル
        /// </summary>
        private System.Windows.Forms.Label labelDdns;
        /// <summary>
        /// ホスト名
        /// </summary>
        private Panel panelHostName;
        /// <summary>
        /// ホスト名テキストボックス
        /// </summary>
        private TextBoxExt txtHostName;
        /// <summary>
        /// ホスト名ラベル
        /// </summary>
        private System.Windows.Forms.Label labelHostName;
        /// <summary>
        /// パスワード
        /// </summary>
        private Panel panelPassword;
        /// <summary>
        /// パスワードテキストボックス
        /// </summary>
        private TextBoxExt txtPassword;
        /// <summary>
        /// パスワードラベル
        /// </summary>
        private System.Windows.Forms.Label labelPassword;
        /// <summary>
        /// ユーザー名
        /// </summary>
        private Panel panelUserName;
        /// <summary>
        /// ユーザー名テキスト
        /// </summary>
        private TextBoxExt txtUserName;
        /// <summary>
        /// ユーザー名ラベル
        /// </summary>
        private System.Windows.Forms.Label labelUserName;
        /// <summary>
        /// アクセス間隔
        /// </summary>
        private Panel panelDdnsInterval;
        /// <summary>
        /// アクセス間隔コンボ
        /// </summary>
        private ComboBoxExt comboDdnsInterval;
        /// <summary>
        /// アクセス間隔ラベル
        /// </summary>
        private System.Windows.Forms.Label labelDdnsInterval;

        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so it stays null and only the base
			// disposal below does work.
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
            this.panelDdns = new System.Windows.Forms.Panel();
            this.radioDdnsOff = new System.Windows.Forms.RadioButton();
            this.radioDdnsOn = new System.Windows.Forms.RadioButton();
            this.labelDdns = new System.Windows.Forms.Label();
            this.panelHostName = new System.Windows.Forms.Panel();
            this.txtHostName = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelHostName = new System.Windows.Forms.Label();
            this.panelPassword = new System.Windows.Forms.Panel();
            this.txtPassword = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelPassword = new System.Windows.Forms.Label();
            this.panelUserName = new System.Windows.Forms.Panel();
            this.txtUserName = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelUserName = new System.Windows.Forms.Label();
            this.panelDdnsInterval = new System.Windows.Forms.Panel();
            this.comboDdnsInterval = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelDdnsInterval = new System.Windows.Forms.Label();
            this.panelDdns.SuspendLayout();
            this.panelHostName.SuspendLayout();
            this.panelPassword.SuspendLayout();
            this.panelUserName.SuspendLayout();
            this.panelDdnsInterval.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDdns
            // 
            this.panelDdns.BackColor = MainApp.SettingColor;
            this.panelDdns.Controls.Add(this.radioDdnsOff);
            this.panelDdns.Controls.Add(this.radioDdnsOn);
            this.panelDdns.Controls.Add(this.labelDdns);
            this.panelDdns.Location = new System.Drawing.Point(18, 20);
            this.panelDdns.Name = "panelDdns";
            this.panelDdns.Size = new System.Drawing.Size(675, 32);
            this.panelDdns.TabIndex = 0;
            // 
            // radioDdnsOff
            // 
            this.radioDdnsOff.AutoSize = true;
            this.radioDdnsOff.BackColor = MainApp.SettingColor;
            this.radioDdnsOff.Location = new System.Drawing.Point(491, 8);
            this.radioDdnsOff.Name = "radioDdnsOff";
            this.radioDdnsOff.Size = new System.Drawing.Size(42, 17);
            this.radioDdnsOff.TabIndex = 2;
            this.radioDdnsOff.Text = "Off";
            this.radioDdnsOff.UseVisualStyleBackColor = false;
            // 
            // radioDdnsOn
            // 
            this.radioDdnsOn.AutoSize = true;
            this.radioDdnsOn.BackColor = MainApp.SettingColor;
            this.radioDdnsOn.Checked = true;
            this.radioDdnsOn.Location = new System.Drawing.Point(295, 8);
            this.radioDdnsOn.Name = "radioDdnsOn";
            this.radioDdnsOn.Size = new System.Drawing.Size(41, 17);
            this.radioDdnsOn.TabIndex = 1;
            this.radioDdnsOn.TabStop = true;
            this.radioDdnsOn.Text = "On";
            this.radioDdnsOn.UseVisualStyleBackColor = false;
            // 
            // labelDdns
            // 
            this.labelDdns.BackColor = MainApp.TitleColor;
            this.labelDdns.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelDdns.ForeColor = System.Drawing.Color.White;
            this.labelDdns.Location = new System.Drawing.Point(0, 0);
            this.labelDdns.Name = "labelDdns";
            this.labelDdns.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelDdns.Size = new System.Drawing.Size(280, 32);
            this.labelDdns.TabIndex = 0;
            this.labelDdns.Text = "DDNS";
            this.labelDdns.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelHostName
            // 
            this.panelHostName.BackColor = MainApp.SettingColor;
            this.panelHostName.Controls.Add(this.txtHostName);
            this.panelHostName.Controls.Add(this.labelHostName);
            this.panelHostName.Location = new System.Drawing.Point(18, 156);
            this.panelHostName.Name = "panelHostName";
            this.panelHostName.Size = new System.Drawing.Size(675, 32);
            this.panelHostName.TabIndex = 4;
            // 
            // txtHostName
            // 
            this.txtHostName.EnableCopyPaste = true;
            this.txtHostName.LimitedMode = true;
            this.txtHostName.Location = new System.Drawing.Point(295, 6);
            this.txtHostName.Name = "txtHostName";
            this.txtHostName.Size = new System.Drawing.Size(284, 20);
            this.txtHostName.TabIndex = 1;
            this.txtHostName.ValidCharcters = "";
            // 
            // labelHostName
            // 
            this.labelHostName.BackColor = MainApp.TitleColor;
            this.labelHostName.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelHostName.ForeColor = System.Drawing.Color.White;
            this.labelHostName.Location = new System.Drawing.Point(0, 0);
            this.labelHostName.Name = "labelHostName";
            this.labelHostName.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelHostName.Size = new System.Drawing.Size(280, 32);
            this.labelHostName.TabIndex = 0;
            this.labelHostName.Text = "ホスト名";
            this.labelHostName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelPassword
            // 
            this.panelPassword.BackColor = MainApp.SettingColor;
            this.panelPassword.Controls.Add(this.txtPassword);
            this.panelPassword.Controls.Add(this.labelPassword);
            this.panelPassword.Location = new System.Drawing.Point(18, 88);
            this.panelPassword.Name = "panelPassword";
            this.panelPassword.Size = new System.Drawing.Size(675, 32);
            this.panelPassword.TabIndex = 2;
            // 
            // txtPassword
            // 
            this.txtPassword.EnableCopyPaste = true;
            this.txtPassword.LimitedMode = true;
            this.txtPassword.Location = new System.Drawing.Point(295, 6);
            this.txtPassword.MaxLength = 5;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.ShortcutsEnabled = false;
            this.txtPassword.Size = new System.Drawing.Size(284, 20);
            this.txtPassword.TabIndex = 1;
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
            this.labelPassword.TabIndex = 0;
            this.labelPassword.Text = "パスワード";
            this.labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelUserName
            // 
            this.panelUserName.BackColor = MainApp.SettingColor;
            this.panelUserName.Controls.Add(this.txtUserName);
            this.panelUserName.Controls.Add(this.labelUserName);
            this.panelUserName.Location = new System.Drawing.Point(18, 54);
            this.panelUserName.Name = "panelUserName";
            this.panelUserName.Size = new System.Drawing.Size(675, 32);
            this.panelUserName.TabIndex = 1;
            // 
            // txtUserName
            // 
            this.txtUserName.EnableCopyPaste = true;
            this.txtUserName.LimitedMode = true;
            this.txtUserName.Location = new System.Drawing.Point(295, 6);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(284, 20);
            this.txtUserName.TabIndex = 1;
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
            this.labelUserName.TabIndex = 0;
            this.labelUserName.Text = "ユーザー名";
            this.labelUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelDdnsInterval
            // 
            this.panelDdnsInterval.BackColor = MainApp.SettingColor;
            this.panelDdnsInterval.Controls.Add(this.comboDdnsInterval);
            this.panelDdnsInterval.Controls.Add(this.labelDdnsInterval);
            this.panelDdnsInterval.Location = new System.Drawing.Point(18, 122);
            this.panelDdnsInterval.Name = "panelDdnsInterval";
            this.panelDdnsInterval.Size = new System.Drawing.Size(675, 32);
            this.panelDdnsInterval.TabIndex = 3;
            // 
            // comboDdnsInterval
            // 
            this.comboDdnsInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDdnsInterval.FormattingEnabled = true;
            this.comboDdnsInterval.Location = new System.Drawing.Point(295, 6);
            this.comboDdnsInterval.Name = "comboDdnsInterval";
            this.comboDdnsInterval.Size = new System.Drawing.Size(130, 21);
            this.comboDdnsInterval.TabIndex = 1;
            // 
            // labelDdnsInterval
            // 
            this.labelDdnsInterval.BackColor = MainApp.TitleColor;
            this.labelDdnsInterval.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelDdnsInterval.ForeColor = System.Drawing.Color.White;
            this.labelDdnsInterval.Location = new System.Drawing.Point(0, 0);
            this.labelDdnsInterval.Name = "labelDdnsInterval";
            this.labelDdnsInterval.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelDdnsInterval.Size = new System.Drawing.Size(280, 32);
            this.labelDdnsInterval.TabIndex = 0;
            this.labelDdnsInterval.Text = "アクセス間隔";
            this.labelDdnsInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PageRecNetDdns
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add(this.panelDdnsInterval);
            this.Controls.Add(this.panelPassword);
            this.Controls.Add(this.panelUserName);
            this.Controls.Add(this.panelHostName);
            this.Controls.Add(this.panelDdns);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.Name = "PageRecNetDdns";
            this.Load += new System.EventHandler(this.PageRecNetDdns_Load);
            this.panelDdns.ResumeLayout(false);
            this.panelDdns.PerformLayout();
            this.panelHostName.ResumeLayout(false);
            this.panelHostName.PerformLayout();
            this.panelPassword.ResumeLayout(false);
            this.panelPassword.PerformLayout();
            this.panelUserName.ResumeLayout(false);
            this.panelUserName.PerformLayout();
            this.panelDdnsInterval.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region ############################## 補助クラス ##############################
		///<summary>
		///ワードIDの列挙
		///</summary>
		protected enum WordIds
		{
			///<summary>ダミー</summary>
			Dummy = 0,
            ///<summary>DDNS</summary>
            Ddns = 2272001,
            ///<summary>ホスト名</summary>
            HostName = 2272002,
            ///<summary>ユーザー名</summary>
            UserName = 2272003,
            ///<summary>パスワード</summary>
            Password = 2272004,
            ///<summary>アクセス間隔</summary>
            DdnsInterval = 2272005,
        }
		#endregion

	}
}
