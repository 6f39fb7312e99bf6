/*
 * Provides a WinForms settings page for two record properties: an on/off flag for automatic NTP
 * time adjustment and an NTP server address. The constructor fills the captions from the word
 * table, and the On/Off button captions from the property store. The Load handler sets up the text
 * box's input rules and copies the stored values into the controls. SaveProperties checks both
 * control values first and reports the first failure against its control. It then writes back only
 * the values that differ from the stored ones, setting IsChanged when it does.
 */
using System;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.CmnUtility;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    /// <summary>
    /// HDSDInit.recのサーバーNTP画面クラス
    /// </summary>
    public class PageRecSrvNtp : CommonPageSetup
    {
        #region Id of words

        /// <summary>単語IDリスト</summary>
        protected enum WordIds
        {
            /// <summary>未使用</summary>
            Dummy = 0,

            /// <summary>パネル：NTP自動時刻合わせ</summary>
            TimeAdjust = 2261001,

            /// <summary>パネル：NTPサーバーアドレス</summary>
            NtpSrvAdr = 2261002,
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PageRecSrvNtp()
        {
            /* Component初期化 */
            InitializeComponent();
            // 文字列を設定する
            this.labelTimeAdjust.Text = MainApp.WordCtrl.GetWord((int)WordIds.TimeAdjust);                //パネル：NTP自動時刻合わせ
            this.labelNtpSrvAdr.Text = MainApp.WordCtrl.GetWord((int)WordIds.NtpSrvAdr);           //パネル：NTPサーバーアドレス
            // The On button takes the store's string for value 1 and the Off button the one for
            // value 0, replacing the designer's "On"/"Off" texts.
            this.radioTimeAdjustOn.Text = MainApp.PropRec.GetString((int)PropRecBase.IndexIDs.recHD_ntpTimeAdjust, 1);          //ON
            this.radioTimeAdjustOff.Text = MainApp.PropRec.GetString((int)PropRecBase.IndexIDs.recHD_ntpTimeAdjust, 0);          //OFF
        }

        #endregion


        #region コントロールのイベント処理

        /// <summary>
        /// ページが表示される時の処理を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PageRecSrvNtp_Load(object sender, EventArgs e)
        {
            /* TextBoxに入力させる文字を定義する */
            CommonControl.SetTextProperty((int)PropRecBase.IndexIDs.recHD_ntpSvrAddr, this.txtNtpSrvAdr);   //recHD_ntpSvrAddr;

            /* プロパティ値を表示する */
            bool ntpTimeAdjust = false;
            MainApp.PropRec.GetValue((int)PropRecBase.IndexIDs.recHD_ntpTimeAdjust, ref ntpTimeAdjust);         //時間調整
            // Both buttons are set explicitly, so the stored flag overrides the designer default,
            // where On starts checked.
            this.radioTimeAdjustOn.Checked = ntpTimeAdjust;                                           //ON
            this.radioTimeAdjustOff.Checked = !ntpTimeAdjust;                                          //OFF
            string ntpSvrAdrText = null;
            MainApp.PropRec.GetValue((int)PropRecBase.IndexIDs.recHD_ntpSvrAddr, ref ntpSvrAdrText);       //サーバーIPアドレス
            this.txtNtpSrvAdr.Text = ntpSvrAdrText;
        }

        #endregion

        #region シーケンス処理

        /// <summary>
        /// プロパティを検証して保存する
        /// </summary>
        /// <returns>true:正常; false:異常</returns>
        public override bool SaveProperties()
        {
            int err = 0;
            /* プロパティ値を検証する */
            err = MainApp.PropRec.CheckValue((int)PropRecBase.IndexIDs.recHD_ntpTimeAdjust, this.radioTimeAdjustOn.Checked);      //時間調整
            // Both checks run before any SetValue call, so a failed address check leaves the
            // stored flag untouched as well.
            if (GlobalConstants.SUCCESS != err)
            {
                CommonControl.Error(this, this.radioTimeAdjustOn, err);
                // Returning false stops the save at the first invalid value, and the later checks
                // are not run.
                return false;
            }

            err = MainApp.PropRec.CheckValue((int)PropRecBase.IndexIDs.recHD_ntpSvrAddr, this.txtNtpSrvAdr.Text);       //サーバーIPアドレス
            if (GlobalConstants.SUCCESS != err)
            {
                CommonControl.Error(this, this.txtNtpSrvAdr, err);
                return false;
            }

            /* プロパティ値が変更されていたから、プロパティを保存する */
            bool ntpTimeAdjust = false;
            // The stored value is re-read so that only a real difference causes a write.
            MainApp.PropRec.GetValue((int)PropRecBase.IndexIDs.recHD_ntpTimeAdjust, ref ntpTimeAdjust);
            if (this.radioTimeAdjustOn.Checked != ntpTimeAdjust)
            {
                MainApp.PropRec.SetValue((int)PropRecBase.IndexIDs.recHD_ntpTimeAdjust, this.radioTimeAdjustOn.Checked);
                // This method only ever sets IsChanged to true and never clears it, so an earlier
                // change stays recorded.
                MainApp.PropRec.IsChanged = true;
            }
            string ntpSvrAdrText = null;
            MainApp.PropRec.GetValue((int)PropRecBase.IndexIDs.recHD_ntpSvrAddr, ref ntpSvrAdrText);       //サーバーIPアドレス
            // This is an ordinal string comparison; for example, if the stored value comes back
            // null and the box is empty (""), they differ and a write happens.
            if (this.txtNtpSrvAdr.Text != ntpSvrAdrText)
            {
                MainApp.PropRec.SetValue((int)PropRecBase.IndexIDs.recHD_ntpSvrAddr, this.txtNtpSrvAdr.Text);
                MainApp.PropRec.IsChanged = true;
            }
            // A result of true means both values passed their checks, whether or not anything was
            // written.
            return true;

        }

        #endregion

        #region Component Designer generated code

        private System.Windows.Forms.Panel panelTimeAdjust;
        private System.Windows.Forms.RadioButton radioTimeAdjustOff;
        private System.Windows.Forms.RadioButton radioTimeAdjustOn;
        private System.Windows.Forms.Label labelTimeAdjust;
        private System.Windows.Forms.Panel panelNtpSrvAdr;
        private System.Windows.Forms.Label labelNtpSrvAdr;
        /// <summary>
        /// The allowed characters for this box are left empty here; the Load handler sets its input
        /// rules from the address property.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt txtNtpSrvAdr;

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
            // The components container is disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTimeAdjust = new System.Windows.Forms.Panel();
            this.radioTimeAdjustOff = new System.Windows.Forms.RadioButton();
            this.radioTimeAdjustOn = new System.Windows.Forms.RadioButton();
            this.labelTimeAdjust = new System.Windows.Forms.Label();
            this.panelNtpSrvAdr = new System.Windows.Forms.Panel();
            this.txtNtpSrvAdr = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelNtpSrvAdr = new System.Windows.Forms.Label();
            this.panelTimeAdjust.SuspendLayout();
            this.panelNtpSrvAdr.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTimeAdjust
            // 
            this.panelTimeAdjust.BackColor = MainApp.SettingColor;
            this.panelTimeAdjust.Controls.Add(this.radioTimeAdjustOff);
            this.panelTimeAdjust.Controls.Add(this.radioTimeAdjustOn);
            this.panelTimeAdjust.Controls.Add(this.labelTimeAdjust);
            this.panelTimeAdjust.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelTimeAdjust.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelTimeAdjust.Location = new System.Drawing.Point(18, 20);
            this.panelTimeAdjust.Name = "panelTimeAdjust";
            this.panelTimeAdjust.Size = new System.Drawing.Size(675, 32);
            this.panelTimeAdjust.TabIndex = 0;
            // 
            // radioTimeAdjustOff
            // 
            this.radioTimeAdjustOff.AutoSize = true;
            this.radioTimeAdjustOff.Location = new System.Drawing.Point(475, 8);
            this.radioTimeAdjustOff.Name = "radioTimeAdjustOff";
            this.radioTimeAdjustOff.Size = new System.Drawing.Size(42, 17);
            this.radioTimeAdjustOff.TabIndex = 2;
            this.radioTimeAdjustOff.Text = "Off";
            this.radioTimeAdjustOff.UseVisualStyleBackColor = true;
            // 
            // radioTimeAdjustOn
            // 
            this.radioTimeAdjustOn.AutoSize = true;
            this.radioTimeAdjustOn.Checked = true;
            this.radioTimeAdjustOn.Location = new System.Drawing.Point(295, 8);
            this.radioTimeAdjustOn.Name = "radioTimeAdjustOn";
            this.radioTimeAdjustOn.Size = new System.Drawing.Size(41, 17);
            this.radioTimeAdjustOn.TabIndex = 1;
            this.radioTimeAdjustOn.TabStop = true;
            this.radioTimeAdjustOn.Text = "On";
            this.radioTimeAdjustOn.UseVisualStyleBackColor = true;
            // 
            // labelTimeAdjust
            // 
            this.labelTimeAdjust.BackColor = MainApp.TitleColor;
            this.labelTimeAdjust.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTimeAdjust.ForeColor = System.Drawing.Color.White;
            this.labelTimeAdjust.Location = new System.Drawing.Point(0, 0);
            this.labelTimeAdjust.Name = "labelTimeAdjust";
            this.labelTimeAdjust.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelTimeAdjust.Size = new System.Drawing.Size(280, 32);
            this.labelTimeAdjust.TabIndex = 0;
            this.labelTimeAdjust.Text = "NTP自動時刻合わせ";
            this.labelTimeAdjust.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelNtpSrvAdr
            // 
            this.panelNtpSrvAdr.BackColor = MainApp.SettingColor;
            this.panelNtpSrvAdr.Controls.Add(this.txtNtpSrvAdr);
            this.panelNtpSrvAdr.Controls.Add(this.labelNtpSrvAdr);
            this.panelNtpSrvAdr.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelNtpSrvAdr.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelNtpSrvAdr.Location = new System.Drawing.Point(18, 54);
            this.panelNtpSrvAdr.Name = "panelNtpSrvAdr";
            this.panelNtpSrvAdr.Size = new System.Drawing.Size(675, 32);
            this.panelNtpSrvAdr.TabIndex = 1;
            // 
            // txtNtpSrvAdr
            // 
            this.txtNtpSrvAdr.EnableCopyPaste = true;
            this.txtNtpSrvAdr.LimitedMode = true;
            this.txtNtpSrvAdr.Location = new System.Drawing.Point(295, 6);
            this.txtNtpSrvAdr.Name = "txtNtpSrvAdr";
            this.txtNtpSrvAdr.Size = new System.Drawing.Size(365, 20);
            this.txtNtpSrvAdr.TabIndex = 1;
            this.txtNtpSrvAdr.ValidCharcters = "";
            // 
            // labelNtpSrvAdr
            // 
            this.labelNtpSrvAdr.BackColor = MainApp.TitleColor;
            this.labelNtpSrvAdr.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelNtpSrvAdr.ForeColor = System.Drawing.Color.White;
            this.labelNtpSrvAdr.Location = new System.Drawing.Point(0, 0);
            this.labelNtpSrvAdr.Name = "labelNtpSrvAdr";
            this.labelNtpSrvAdr.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelNtpSrvAdr.Size = new System.Drawing.Size(280, 32);
            this.labelNtpSrvAdr.TabIndex = 0;
            this.labelNtpSrvAdr.Text = "NTPサーバーアドレス";
            this.labelNtpSrvAdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PageRecSrvNtp
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add(this.panelNtpSrvAdr);
            this.Controls.Add(this.panelTimeAdjust);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "PageRecSrvNtp";
            this.Load += new System.EventHandler(this.PageRecSrvNtp_Load);
            this.panelTimeAdjust.ResumeLayout(false);
            this.panelTimeAdjust.PerformLayout();
            this.panelNtpSrvAdr.ResumeLayout(false);
            this.panelNtpSrvAdr.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
