/*
 * Edits four stored proxy settings: an on/off flag (property 247), two text values (248 and 250)
 * and a whole number (249) shown as text. The constructor sets captions from MainApp.WordCtrl and
 * MainApp.PropRec, and the Load handler copies the stored values into the controls. SaveProperties
 * validates all four in screen order and stops at the first nonzero code, before anything is
 * written. After that, only values that differ from the stored ones are written, and each write
 * sets MainApp.PropRec.IsChanged.
 */
using System;
using System.Windows.Forms;

using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    /// <summary>
    /// プロキシ設定
    /// </summary>
    public class PageRecSrvProxy : CommonPageSetup
    {
        private Panel panelProxy;
        private Panel panelSrvAdr;
        private Panel panelPortNum;
        private Panel panelExceptAdr;
        private RadioButton radioProxyOff;
        private RadioButton radioProxyOn;
        private Label labelProxy;
        private Label labelSrvAdr;
        private TextBoxExt txtSrvAdr;
        private Label labelPortNum;
        private TextBoxExt txtPortNum;
        private Label labelExceptAdr;
        private TextBoxExt txtExceptAdr;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Keys passed to MainApp.WordCtrl.GetWord for the four row captions.
        /// </summary>
        protected enum WordIds
        {
            Dummy           = 0,
            Proxy           = 2264001,
            SrvAdr          = 2264002,
            PortNum         = 2264003,
            ExceptAdr       = 2264004,
        };

        /// <summary>
        /// プロキシ設定を行うフォーム
        /// </summary>
        public PageRecSrvProxy()
        {
            InitializeComponent();
            labelProxy   .Text = MainApp.WordCtrl.GetWord((int)WordIds.Proxy     );
            labelSrvAdr  .Text = MainApp.WordCtrl.GetWord((int)WordIds.SrvAdr    );
            labelPortNum .Text = MainApp.WordCtrl.GetWord((int)WordIds.PortNum   );
            labelExceptAdr  .Text = MainApp.WordCtrl.GetWord((int)WordIds.ExceptAdr );
            // The radio captions come from PropRec's strings for property 247 with index 1 and
            // index 0, the same property the buttons edit.
            radioProxyOn .Text = MainApp.PropRec.GetString(247, 1 );
            radioProxyOff.Text = MainApp.PropRec.GetString(247, 0 );
        }

        /// <summary>
        /// フォームロード時の動作を行います
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void PageRecSrvProxy_Load(object sender, EventArgs e)
        {
            CommonControl.SetTextProperty(248, txtSrvAdr );
            CommonControl.SetTextProperty(249, txtPortNum);
            CommonControl.SetTextProperty(250, txtExceptAdr);

            Boolean flag = false;
            MainApp.PropRec.GetValue(247, ref flag);
            // Both buttons are set explicitly, so the stored flag replaces the designer default,
            // in which On starts checked.
            radioProxyOn.Checked = flag;
            radioProxyOff.Checked = !flag;
            
            String str = null;
            MainApp.PropRec.GetValue(248, ref str);
            txtSrvAdr.Text = str;
           
            // The port is stored as Int32 and shown as its decimal text; a stored 8080 appears as
            // "8080".
            Int32 val = 0;
            MainApp.PropRec.GetValue(249, ref val);
            txtPortNum.Text = val.ToString();
            
            String strs = null;
            MainApp.PropRec.GetValue(250, ref strs);
            txtExceptAdr.Text = strs;
        }

        /// <summary>
        /// 設定の保存を行います
        /// </summary>
        public override Boolean SaveProperties()
        {
            int ret = 0;

            // A failed check reports the control and code through CommonControl.Error and returns
            // false with PropRec still unchanged.
            ret = MainApp.PropRec.CheckValue(247, radioProxyOn.Checked);
            if (ret != 0)
            {
                CommonControl.Error(this, radioProxyOn, ret);
                return false;
            }

            ret = MainApp.PropRec.CheckValue(248, (String)txtSrvAdr.Text);
            if (ret != 0)
            {
                CommonControl.Error(this, txtSrvAdr, ret);
                return false;
            }
            
            // The port is checked as raw box text, so CheckValue decides which text is acceptable
            // before Int32.Parse sees it further down.
            ret = MainApp.PropRec.CheckValue(249, (String)txtPortNum.Text);
            if (ret != 0)
            {
                CommonControl.Error(this, txtPortNum, ret);
                return false;
            }
            
            ret = MainApp.PropRec.CheckValue(250, (String)txtExceptAdr.Text);
            if (ret != 0)
            {
                CommonControl.Error(this, txtExceptAdr, ret);
                return false;
            }

            Boolean flag = false;
		
            // From here on every value has passed its check, so only writes of changed values
            // remain.
            MainApp.PropRec.GetValue(247, ref flag);
            if (radioProxyOn.Checked != flag)
            {
                MainApp.PropRec.SetValue(247, radioProxyOn.Checked);
                MainApp.PropRec.IsChanged = true;
            }
          
            String str = null;
            
            MainApp.PropRec.GetValue(248, ref str);
            if (txtSrvAdr.Text != str)
            {
                MainApp.PropRec.SetValue(248, (String)txtSrvAdr.Text);
                MainApp.PropRec.IsChanged = true;
            }
          
            Int32 val = 0;
		
            MainApp.PropRec.GetValue(249, ref val);
            // Int32.Parse throws on text that is not a whole number, so this step depends on the
            // CheckValue call for 249 having returned 0 for the same text. The comparison is
            // numeric: "08080" against a stored 8080 counts as no change, and nothing is written.
            if (Int32.Parse((String)txtPortNum.Text) != val)
            {
                MainApp.PropRec.SetValue(249, Int32.Parse((String)txtPortNum.Text));
                MainApp.PropRec.IsChanged = true;
            }
            
            // str is reused here; GetValue overwrites it through ref with the stored value of 250
            // before the comparison.
            MainApp.PropRec.GetValue(250, ref str);
            if (txtExceptAdr.Text != str)
            {
                MainApp.PropRec.SetValue(250, (String)txtExceptAdr.Text);
                MainApp.PropRec.IsChanged = true;
            }

            return true;
        }

        #region foldCreateWindow - ウインドウ関連

        /// <summary>
        /// リソースのクリーンアップを行います
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true。破棄しない場合は、false</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here; base.Dispose releases the
            // child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds four rows, each a panel holding a caption label docked left and an input at
        /// x=295. The two radio buttons share panelProxy and so form one group, and the On default
        /// set here is replaced in Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelProxy = new System.Windows.Forms.Panel();
            this.radioProxyOff = new System.Windows.Forms.RadioButton();
            this.radioProxyOn = new System.Windows.Forms.RadioButton();
            this.labelProxy = new System.Windows.Forms.Label();
            this.panelSrvAdr = new System.Windows.Forms.Panel();
            this.txtSrvAdr = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelSrvAdr = new System.Windows.Forms.Label();
            this.panelPortNum = new System.Windows.Forms.Panel();
            this.txtPortNum = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelPortNum = new System.Windows.Forms.Label();
            this.panelExceptAdr = new System.Windows.Forms.Panel();
            this.txtExceptAdr = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelExceptAdr = new System.Windows.Forms.Label();
            this.panelProxy.SuspendLayout();
            this.panelSrvAdr.SuspendLayout();
            this.panelPortNum.SuspendLayout();
            this.panelExceptAdr.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelProxy
            // 
            this.panelProxy.BackColor = MainApp.SettingColor;
            this.panelProxy.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.radioProxyOff,
            this.radioProxyOn,
            this.labelProxy});
            this.panelProxy.Location = new System.Drawing.Point(18, 20);
            this.panelProxy.Name = "panelProxy";
            this.panelProxy.Size = new System.Drawing.Size(675, 32);
            this.panelProxy.TabIndex = 1;
            // 
            // radioProxyOff
            // 
            this.radioProxyOff.AutoSize = true;
            this.radioProxyOff.BackColor = MainApp.SettingColor;
            this.radioProxyOff.Location = new System.Drawing.Point(491, 8);
            this.radioProxyOff.Name = "radioProxyOff";
            this.radioProxyOff.Size = new System.Drawing.Size(42, 17);
            this.radioProxyOff.TabIndex = 9;
            this.radioProxyOff.Text = "Off";
            this.radioProxyOff.UseVisualStyleBackColor = false;
            // 
            // radioProxyOn
            // 
            this.radioProxyOn.AutoSize = true;
            this.radioProxyOn.BackColor = MainApp.SettingColor;
            this.radioProxyOn.Checked = true;
            this.radioProxyOn.Location = new System.Drawing.Point(295, 8);
            this.radioProxyOn.Name = "radioProxyOn";
            this.radioProxyOn.Size = new System.Drawing.Size(41, 17);
            this.radioProxyOn.TabIndex = 8;
            this.radioProxyOn.TabStop = true;
            this.radioProxyOn.Text = "On";
            this.radioProxyOn.UseVisualStyleBackColor = false;
            // 
            // labelProxy
            // 
            this.labelProxy.BackColor = MainApp.TitleColor;
            this.labelProxy.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelProxy.ForeColor = System.Drawing.Color.White;
            this.labelProxy.Location = new System.Drawing.Point(0, 0);
            this.labelProxy.Name = "labelProxy";
            this.labelProxy.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelProxy.Size = new System.Drawing.Size(280, 32);
            this.labelProxy.TabIndex = 13;
            this.labelProxy.Text = "プロキシ";
            this.labelProxy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelSrvAdr
            // 
            this.panelSrvAdr.BackColor = MainApp.SettingColor;
            this.panelSrvAdr.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.txtSrvAdr,
            this.labelSrvAdr});
            this.panelSrvAdr.Location = new System.Drawing.Point(18, 54);
            this.panelSrvAdr.Name = "panelSrvAdr";
            this.panelSrvAdr.Size = new System.Drawing.Size(675, 32);
            this.panelSrvAdr.TabIndex = 2;
            // 
            // txtSrvAdr
            // 
            this.txtSrvAdr.Location = new System.Drawing.Point(295, 6);
            this.txtSrvAdr.Name = "txtSrvAdr";
            this.txtSrvAdr.Size = new System.Drawing.Size(365, 20);
            this.txtSrvAdr.TabIndex = 4;
            // 
            // labelSrvAdr
            // 
            this.labelSrvAdr.BackColor = MainApp.TitleColor;
            this.labelSrvAdr.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelSrvAdr.ForeColor = System.Drawing.Color.White;
            this.labelSrvAdr.Location = new System.Drawing.Point(0, 0);
            this.labelSrvAdr.Name = "labelSrvAdr";
            this.labelSrvAdr.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSrvAdr.Size = new System.Drawing.Size(280, 32);
            this.labelSrvAdr.TabIndex = 12;
            this.labelSrvAdr.Text = "サーバーアドレス";
            this.labelSrvAdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelPortNum
            // 
            this.panelPortNum.BackColor = MainApp.SettingColor;
            this.panelPortNum.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.txtPortNum,
            this.labelPortNum});
            this.panelPortNum.Location = new System.Drawing.Point(18, 88);
            this.panelPortNum.Name = "panelPortNum";
            this.panelPortNum.Size = new System.Drawing.Size(675, 32);
            this.panelPortNum.TabIndex = 3;
            // 
            // txtPortNum
            // 
            this.txtPortNum.Location = new System.Drawing.Point(295, 6);
            this.txtPortNum.Name = "txtPortNum";
            this.txtPortNum.Size = new System.Drawing.Size(130, 20);
            this.txtPortNum.TabIndex = 4;
            // 
            // labelPortNum
            // 
            this.labelPortNum.BackColor = MainApp.TitleColor;
            this.labelPortNum.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelPortNum.ForeColor = System.Drawing.Color.White;
            this.labelPortNum.Location = new System.Drawing.Point(0, 0);
            this.labelPortNum.Name = "labelPortNum";
            this.labelPortNum.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelPortNum.Size = new System.Drawing.Size(280, 32);
            this.labelPortNum.TabIndex = 12;
            this.labelPortNum.Text = "ポート番号";
            this.labelPortNum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelExceptAdr
            // 
            this.panelExceptAdr.BackColor = MainApp.SettingColor;
            this.panelExceptAdr.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.txtExceptAdr,
            this.labelExceptAdr});
            this.panelExceptAdr.Location = new System.Drawing.Point(18, 122);
            this.panelExceptAdr.Name = "panelExceptAdr";
            this.panelExceptAdr.Size = new System.Drawing.Size(675, 32);
            this.panelExceptAdr.TabIndex = 4;
            // 
            // txtExceptAdr
            // 
            this.txtExceptAdr.Location = new System.Drawing.Point(295, 6);
            this.txtExceptAdr.Name = "txtExceptAdr";
            this.txtExceptAdr.Size = new System.Drawing.Size(365, 20);
            this.txtExceptAdr.TabIndex = 4;
            // 
            // labelExceptAdr
            // 
            this.labelExceptAdr.BackColor = MainApp.TitleColor;
            this.labelExceptAdr.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelExceptAdr.ForeColor = System.Drawing.Color.White;
            this.labelExceptAdr.Location = new System.Drawing.Point(0, 0);
            this.labelExceptAdr.Name = "labelExceptAdr";
            this.labelExceptAdr.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelExceptAdr.Size = new System.Drawing.Size(280, 32);
            this.labelExceptAdr.TabIndex = 12;
            this.labelExceptAdr.Text = "プロキシ除外リスト";
            this.labelExceptAdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PageRecSrvProxy
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add(this.panelExceptAdr);
            this.Controls.Add(this.panelPortNum);
            this.Controls.Add(this.panelSrvAdr);
            this.Controls.Add(this.panelProxy);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.Name = "PageRecSrvProxy";
            this.Load += new System.EventHandler(this.PageRecSrvProxy_Load);
            this.panelProxy.ResumeLayout(false);
            this.panelProxy.PerformLayout();
            this.panelSrvAdr.ResumeLayout(false);
            this.panelSrvAdr.PerformLayout();
            this.panelPortNum.ResumeLayout(false);
            this.panelPortNum.PerformLayout();
            this.panelExceptAdr.ResumeLayout(false);
            this.panelExceptAdr.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion foldCreateWindow
    }
}
