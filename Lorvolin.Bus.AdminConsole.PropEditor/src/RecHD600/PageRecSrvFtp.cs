/*
 * Edits the FTP settings held in MainApp.PropRec: the server address, user name, password,
 * transfer mode, alarm server directory, pre and post send times, the manipulation ON/OFF setting,
 * and the send-interval unit, which Load shows but SaveProperties does not write. The constructor
 * builds the controls and sets their captions from MainApp.GetWordString and PropRec strings. The
 * Load handler fills the two combo boxes from PropRec option lists and copies the stored values
 * into the controls. SaveProperties first runs PropRec.CheckValue on the values it saves and stops
 * at the first error code. Only after every one of those checks passes does it write back the
 * values that differ, raising PropRec.IsChanged for each write.
 */
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    public class PageRecSrvFtp : CommonPageSetup
    {

        /// <summary>
        /// Each setting row is a Panel holding a left-docked title Label 280 wide and an input
        /// control placed at x=295.
        /// </summary>
        private Panel panelNtpSrvAdr;
        private TextBoxExt txtNtpSrvAdr;
        private Label labelNtpSrvAdr;
        private Panel panelPassword;
        private TextBoxExt txtPassword;
        private Label labelPassword;
        private Panel panelUserName;
        private TextBoxExt txtUserName;
        private Label labelUserName;
        private Panel panelMode;
        private RadioButton radioPassive;
        private RadioButton radioActive;
        private Label labelMode;
        private Panel panelSendInterval;
        private Label labelSendInterval;
        private Label labelAlmErr;
        /// <summary>
        /// Load sets these from UnitSendIntervalFtp, where 0 checks radioSecond and any other value
        /// checks radioMinute.
        /// </summary>
        protected RadioButton radioMinute;
        protected RadioButton radioSecond;
        private RadioButton radioAlmErrOn;
        private RadioButton radioAlmErrOff;
        private Panel panelAlmErr;
        private Label labelPostSndTime;
        private ComboBoxExt comboPostSndTime;
        private Panel panelPostSndTime;
        private Label labelPreSndTime;
        private ComboBoxExt comboPreSndTime;
        private Panel panelPreSndTime;
        private Label labelSndAlm;
        private Panel panelSrvDirAlm;
        private TextBoxExt txtSrvDirAlm;
        private Label labelSrvDirAlm;
        private Panel panel1;
        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // enum定義 -----
        protected enum WordIds
        {
            /// <summary>
            /// Each value is the key passed to MainApp.GetWordString for a label's text, so it must
            /// match an entry in that word table.
            /// </summary>
            Dummy = 0,                                          // ダミー
            NtpSrvAdr = 2262001,                                // NTPｻｰﾊﾞｰｱﾄﾞﾚｽ
            UserName = 2262002,                                 // ﾕｰｻﾞｰ名
            Password = 2262003,                                 // ﾊﾟｽﾜｰﾄﾞ
            Mode = 2262004,                                     // 操作ﾓｰﾄﾞ
            FtpPeriodic = 2262005,                              // TP送信
            SrvDirReg = 2262006,                                // 定期送信ｻｰﾊﾞｰﾃﾞｨﾚｸﾄﾘ
            SendFileName = 2262007,                             // 定期送信ﾌｧｲﾙ名
            SendInterval = 2262008,                             // 送信間隔
            SendCamCh = 2262009,                                // 送信対象ｶﾒﾗNo
            AllCamCh = 2262010,                                 // 全体
            CamCh = 2000129,                                    // ｶﾒﾗ
            SendAlm = 2262011,                                  // ｱﾗｰﾑ送信
            SrvDirAlm = 2262012,                                // ｻｰﾊﾞｰﾃﾞｨﾚｸﾄﾘ
            SendPre = 2262013,                                  // 送信時間（ｱﾗｰﾑのﾌﾟﾚ）
            SendPost = 2262014,                                 // 送信時間（ｱﾗｰﾑのﾎﾟｽﾄ）
            Manipulation = 2262015,                             // 改ざん検出
        }
        protected enum NumDefines
        {
            Dummy = 0,                                          // ダミー
            RowNum = 4,                                         // ページテーブルの行数
            ColumnNum = 4,                                      // ページテーブルの列数
            OffsetWidth = 16,                                   // カメラテーブルオフセットX
            OffsetHeight = 10,                                  // カメラテーブルオフセットY
            NumOfPage = 16,                                     // ページ数
        }

        /// Designerで出来なかった初期設定
        public PageRecSrvFtp()
        {
            // This must run first, because the label and radio fields stay null until
            // InitializeComponent creates them; the assignments below replace the designer's fixed
            // Japanese captions.
            InitializeComponent();

            labelNtpSrvAdr.Text = MainApp.GetWordString((int)WordIds.NtpSrvAdr);
            labelUserName.Text = MainApp.GetWordString((int)WordIds.UserName);
            labelPassword.Text = MainApp.GetWordString((int)WordIds.Password);
            labelMode.Text = MainApp.GetWordString((int)WordIds.Mode);
            labelSendInterval.Text = MainApp.GetWordString((int)WordIds.SendInterval);
            labelSndAlm.Text = MainApp.GetWordString((int)WordIds.SendAlm);
            labelSrvDirAlm.Text = MainApp.GetWordString((int)WordIds.SrvDirAlm);
            labelSrvDirAlm.Text = MainApp.GetWordString((int)WordIds.SrvDirAlm);
            labelPreSndTime.Text = MainApp.GetWordString((int)WordIds.SendPre);
            labelPostSndTime.Text = MainApp.GetWordString((int)WordIds.SendPost);
            labelAlmErr.Text = MainApp.GetWordString((int)WordIds.Manipulation);

            // プロパティから文字列を取得
            if (null != MainApp.PropRec)
            {
                // String index 0 captions radioActive and index 1 captions radioPassive, matching
                // the 0/1 mode values that Load reads and SaveProperties writes.
                radioActive.Text = MainApp.PropRec.GetString((int)RecFmtIdxHD600.ModeFtp, 0);
                radioPassive.Text = MainApp.PropRec.GetString((int)RecFmtIdxHD600.ModeFtp, 1);

                radioSecond.Text = MainApp.PropRec.GetString((int)RecFmtIdxHD600.UnitSendIntervalFtp, 0);
                radioMinute.Text = MainApp.PropRec.GetString((int)RecFmtIdxHD600.UnitSendIntervalFtp, 1);

                // Index 1 captions the ON radio, whose Checked state is saved as true; index 0
                // captions OFF.
                radioAlmErrOn.Text = MainApp.PropRec.GetString((int)RecFmtIdxHD600.ManipulationFtp, 1);
                radioAlmErrOff.Text = MainApp.PropRec.GetString((int)RecFmtIdxHD600.ManipulationFtp, 0);
            }
        }

        // 設定保存
        public override bool SaveProperties()
        {
            // Holds a CheckValue result: zero means the value is accepted, and any other value is
            // an error code passed to CommonControl.Error together with the control that caused
            // it.
            int ret = 0;


            // Validation runs in on-screen order and returns false at the first failure, before
            // any SetValue, so a rejected save leaves PropRec unchanged.
            ret = MainApp.PropRec.CheckValue((int)RecFmtIdxHD600.NtpSrvAdrFtp, txtNtpSrvAdr.Text);
            if (0 != ret)
            {
                CommonControl.Error(this, txtNtpSrvAdr, ret);
                return false;
            }
            ret = MainApp.PropRec.CheckValue((int)RecFmtIdxHD600.UserNameFtp, txtUserName.Text);
            if (0 != ret)
            {
                CommonControl.Error(this, txtUserName, ret);
                return false;
            }
            ret = MainApp.PropRec.CheckValue((int)RecFmtIdxHD600.PasswordFtp, txtPassword.Text);
            if (0 != ret)
            {
                CommonControl.Error(this, txtPassword, ret);
                return false;
            }
            // Mode is encoded as 0 for active and 1 for passive; passive is inferred from
            // radioActive being unchecked, and any error is reported against radioActive.
            if (radioActive.Checked)
            {
                ret = MainApp.PropRec.CheckValue((int)RecFmtIdxHD600.ModeFtp, 0);
            }
            else
            {
                ret = MainApp.PropRec.CheckValue((int)RecFmtIdxHD600.ModeFtp, 1);
            }
            if (0 != ret)
            {
                CommonControl.Error(this, radioActive, ret);
                return false;
            }
            ret = MainApp.PropRec.CheckValue((int)RecFmtIdxHD600.SrvrDirAlmFtp, txtSrvDirAlm.Text);
            if (0 != ret)
            {
                CommonControl.Error(this, txtSrvDirAlm, ret);
                return false;
            }
            // The combo boxes are checked and stored by GetInternalVal, the same kind of value
            // Load passes to SetInternalVal, not the displayed text.
            ret = MainApp.PropRec.CheckValue((int)RecFmtIdxHD600.PreSendAlmFtp, comboPreSndTime.GetInternalVal());
            if (0 != ret)
            {
                CommonControl.Error(this, comboPreSndTime, ret);
                return false;
            }
            ret = MainApp.PropRec.CheckValue((int)RecFmtIdxHD600.PostSendAlmFtp, comboPostSndTime.GetInternalVal());
            if (0 != ret)
            {
                CommonControl.Error(this, comboPostSndTime, ret);
                return false;
            }
            // The manipulation setting is validated and stored as a bool taken from radioAlmErrOn
            // alone.
            ret = MainApp.PropRec.CheckValue((int)RecFmtIdxHD600.ManipulationFtp, radioAlmErrOn.Checked);
            if (0 != ret)
            {
                CommonControl.Error(this, radioAlmErrOn, ret);
                return false;
            }

            // Each stored value is read back and written only when it differs, so saving an
            // unmodified page never sets IsChanged; e.g. stored user name "ftpuser" and text
            // "ftpuser" skips the SetValue.
            string strTmp = null;
            MainApp.PropRec.GetValue((int)RecFmtIdxHD600.NtpSrvAdrFtp, ref strTmp);
            if (txtNtpSrvAdr.Text != strTmp)
            {
                MainApp.PropRec.SetValue((int)RecFmtIdxHD600.NtpSrvAdrFtp, txtNtpSrvAdr.Text);
                MainApp.PropRec.IsChanged = true;
            }
            // strTmp is reused for each string read, and every GetValue call overwrites it through
            // ref before the comparison.
            MainApp.PropRec.GetValue((int)RecFmtIdxHD600.UserNameFtp, ref strTmp);
            if (txtUserName.Text != strTmp)
            {
                MainApp.PropRec.SetValue((int)RecFmtIdxHD600.UserNameFtp, txtUserName.Text);
                MainApp.PropRec.IsChanged = true;
            }
            MainApp.PropRec.GetValue((int)RecFmtIdxHD600.PasswordFtp, ref strTmp);
            if (txtPassword.Text != strTmp)
            {
                MainApp.PropRec.SetValue((int)RecFmtIdxHD600.PasswordFtp, txtPassword.Text);
                MainApp.PropRec.IsChanged = true;
            }
            // intTmp is shared by the pre time, post time and mode reads, each overwriting it
            // before its comparison.
            int intTmp = 0;
            MainApp.PropRec.GetValue((int)RecFmtIdxHD600.SrvrDirAlmFtp, ref strTmp);
            if (txtSrvDirAlm.Text != strTmp)
            {
                MainApp.PropRec.SetValue((int)RecFmtIdxHD600.SrvrDirAlmFtp, txtSrvDirAlm.Text);
                MainApp.PropRec.IsChanged = true;
            }
            MainApp.PropRec.GetValue((int)RecFmtIdxHD600.PreSendAlmFtp, ref intTmp);
            if (comboPreSndTime.GetInternalVal() != intTmp)
            {
                MainApp.PropRec.SetValue((int)RecFmtIdxHD600.PreSendAlmFtp, comboPreSndTime.GetInternalVal());
                MainApp.PropRec.IsChanged = true;
            }
            MainApp.PropRec.GetValue((int)RecFmtIdxHD600.PostSendAlmFtp, ref intTmp);
            if (comboPostSndTime.GetInternalVal() != intTmp)
            {
                MainApp.PropRec.SetValue((int)RecFmtIdxHD600.PostSendAlmFtp, comboPostSndTime.GetInternalVal());
                MainApp.PropRec.IsChanged = true;
            }
            int intValue = 0;
            // Uses the same 0/1 encoding as the validation step; e.g. passive checked gives
            // intValue 1, and if 0 is stored, SetValue writes 1 and marks the change.
            MainApp.PropRec.GetValue((int)RecFmtIdxHD600.ModeFtp, ref intTmp);
            if (radioActive.Checked)
            {
                intValue = 0;
            }
            else
            {
                intValue = 1;
            }
            if (intValue != intTmp)
            {
                MainApp.PropRec.SetValue((int)RecFmtIdxHD600.ModeFtp, intValue);
                MainApp.PropRec.IsChanged = true;
            }
            bool blTmp = false;
            MainApp.PropRec.GetValue((int)RecFmtIdxHD600.ManipulationFtp, ref blTmp);
            if (radioAlmErrOn.Checked != blTmp)
            {
                MainApp.PropRec.SetValue((int)RecFmtIdxHD600.ManipulationFtp, radioAlmErrOn.Checked);
                MainApp.PropRec.IsChanged = true;
            }

            // Returns true whenever all checks pass, whether or not any value was actually
            // written.
            return true;
        }

        /// Load時(追加部分)
        private void PageRecSrvFtp_Load(object sender, System.EventArgs e)
        {
            // 制限値を設定
            CommonControl.SetTextProperty((int)RecFmtIdxHD600.NtpSrvAdrFtp, txtNtpSrvAdr);
            // The property index ties each text box to its PropRec entry for the limits that this
            // call applies.
            CommonControl.SetTextProperty((int)RecFmtIdxHD600.UserNameFtp, txtUserName);
            CommonControl.SetTextProperty((int)RecFmtIdxHD600.PasswordFtp, txtPassword);
            CommonControl.SetTextProperty((int)RecFmtIdxHD600.SrvrDirAlmFtp, txtSrvDirAlm);
            int[] setting = null;
            int idx = 0;

            // プレ送信時間
            idx = (int)RecFmtIdxHD600.PreSendAlmFtp;
            // GetOption fills setting with the allowed values for idx; each value becomes a combo
            // entry whose text is GetString(idx, value), so the value itself is the key for its
            // display string.
            MainApp.PropRec.GetOption(idx, ref setting);
            for (int i = 0; i < setting.Length; i++)
            {
                comboPreSndTime.Add(setting[i], MainApp.PropRec.GetString(idx, setting[i]));
            }

            // ポスト送信時間
            idx = (int)RecFmtIdxHD600.PostSendAlmFtp;
            // The same setting variable is reused here; GetOption refills it through ref for the
            // post send time list.
            MainApp.PropRec.GetOption(idx, ref setting);
            for (int i = 0; i < setting.Length; i++)
            {
                comboPostSndTime.Add(setting[i], MainApp.PropRec.GetString(idx, setting[i]));
            }

            // プロパティから値を取得
            string strAdd = null;
            // Text boxes take the stored strings directly.
            MainApp.PropRec.GetValue((int)RecFmtIdxHD600.NtpSrvAdrFtp, ref strAdd);
            txtNtpSrvAdr.Text = strAdd;
            string strName = null;
            MainApp.PropRec.GetValue((int)RecFmtIdxHD600.UserNameFtp, ref strName);
            txtUserName.Text = strName;
            string strPassword = null;
            MainApp.PropRec.GetValue((int)RecFmtIdxHD600.PasswordFtp, ref strPassword);
            txtPassword.Text = strPassword;
            int mode = 0;
            MainApp.PropRec.GetValue((int)RecFmtIdxHD600.ModeFtp, ref mode);
            // Any nonzero mode selects passive, which SaveProperties writes back as 1; both radios
            // are set explicitly rather than relying on the group to clear the other.
            if (0 == mode)
            {
                radioActive.Checked = true;
                radioPassive.Checked = false;
            }
            else
            {
                radioActive.Checked = false;
                radioPassive.Checked = true;
            }
            int intSndInterval = 0;
            MainApp.PropRec.GetValue((int)RecFmtIdxHD600.UnitSendIntervalFtp, ref intSndInterval);
            // Same 0/nonzero rule as the mode: 0 selects seconds and anything else selects
            // minutes.
            if (0 == intSndInterval)
            {
                radioSecond.Checked = true;
                radioMinute.Checked = false;
            }
            else
            {
                radioSecond.Checked = false;
                radioMinute.Checked = true;
            }
            string strSrvDirAlm = null;
            MainApp.PropRec.GetValue((int)RecFmtIdxHD600.SrvrDirAlmFtp, ref strSrvDirAlm);
            txtSrvDirAlm.Text = strSrvDirAlm;
            int intPreSndTime = 0;
            MainApp.PropRec.GetValue((int)RecFmtIdxHD600.PreSendAlmFtp, ref intPreSndTime);
            // The combo boxes must already be filled above for SetInternalVal to find the stored
            // value among its entries.
            comboPreSndTime.SetInternalVal(intPreSndTime);
            int intPostSndTime = 0;
            MainApp.PropRec.GetValue((int)RecFmtIdxHD600.PostSendAlmFtp, ref intPostSndTime);
            comboPostSndTime.SetInternalVal(intPostSndTime);
            // The two radios are set to opposite states so that exactly one of them is checked,
            // whatever the stored bool is.
            bool blValue = true;
            MainApp.PropRec.GetValue((int)RecFmtIdxHD600.ManipulationFtp, ref blValue);
            radioAlmErrOn.Checked = blValue;
            radioAlmErrOff.Checked = !blValue;
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose (disposing true), not
            // from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Control.Dispose also disposes the child controls added in
            // InitializeComponent.
            base.Dispose(disposing);
        }


        #region Windows フォーム デザイナで生成されたコード

        /// コンポーネント デザイナのサポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        private void InitializeComponent()
        {
            this.panelNtpSrvAdr = new System.Windows.Forms.Panel();
            this.txtNtpSrvAdr = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelNtpSrvAdr = new System.Windows.Forms.Label();
            this.panelPassword = new System.Windows.Forms.Panel();
            this.txtPassword = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelPassword = new System.Windows.Forms.Label();
            this.panelUserName = new System.Windows.Forms.Panel();
            this.txtUserName = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelUserName = new System.Windows.Forms.Label();
            this.panelMode = new System.Windows.Forms.Panel();
            this.radioPassive = new System.Windows.Forms.RadioButton();
            this.radioActive = new System.Windows.Forms.RadioButton();
            this.labelMode = new System.Windows.Forms.Label();
            this.panelSendInterval = new System.Windows.Forms.Panel();
            this.radioMinute = new System.Windows.Forms.RadioButton();
            this.radioSecond = new System.Windows.Forms.RadioButton();
            this.labelSendInterval = new System.Windows.Forms.Label();
            this.labelAlmErr = new System.Windows.Forms.Label();
            this.radioAlmErrOn = new System.Windows.Forms.RadioButton();
            this.radioAlmErrOff = new System.Windows.Forms.RadioButton();
            this.panelAlmErr = new System.Windows.Forms.Panel();
            this.labelPostSndTime = new System.Windows.Forms.Label();
            this.panelPostSndTime = new System.Windows.Forms.Panel();
            this.comboPostSndTime = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelPreSndTime = new System.Windows.Forms.Label();
            this.panelPreSndTime = new System.Windows.Forms.Panel();
            this.comboPreSndTime = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelSndAlm = new System.Windows.Forms.Label();
            this.panelSrvDirAlm = new System.Windows.Forms.Panel();
            this.txtSrvDirAlm = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelSrvDirAlm = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelNtpSrvAdr.SuspendLayout();
            this.panelPassword.SuspendLayout();
            this.panelUserName.SuspendLayout();
            this.panelMode.SuspendLayout();
            this.panelAlmErr.SuspendLayout();
            this.panelPostSndTime.SuspendLayout();
            this.panelPreSndTime.SuspendLayout();
            this.panelSrvDirAlm.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelNtpSrvAdr
            // 
            this.panelNtpSrvAdr.BackColor = MainApp.SettingColor;
            this.panelNtpSrvAdr.Controls.Add(this.txtNtpSrvAdr);
            this.panelNtpSrvAdr.Controls.Add(this.labelNtpSrvAdr);
            this.panelNtpSrvAdr.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelNtpSrvAdr.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelNtpSrvAdr.Location = new System.Drawing.Point(0, 0);
            this.panelNtpSrvAdr.Name = "panelNtpSrvAdr";
            this.panelNtpSrvAdr.Size = new System.Drawing.Size(659, 32);
            this.panelNtpSrvAdr.TabIndex = 0;
            // 
            // txtNtpSrvAdr
            // 
            this.txtNtpSrvAdr.EnableCopyPaste = true;
            this.txtNtpSrvAdr.LimitedMode = true;
            this.txtNtpSrvAdr.Location = new System.Drawing.Point(295, 6);
            this.txtNtpSrvAdr.Name = "txtNtpSrvAdr";
            this.txtNtpSrvAdr.Size = new System.Drawing.Size(349, 20);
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
            this.labelNtpSrvAdr.Text = "FTPサーバーアドレス";
            this.labelNtpSrvAdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelPassword
            // 
            this.panelPassword.BackColor = MainApp.SettingColor;
            this.panelPassword.Controls.Add(this.txtPassword);
            this.panelPassword.Controls.Add(this.labelPassword);
            this.panelPassword.Location = new System.Drawing.Point(0, 68);
            this.panelPassword.Name = "panelPassword";
            this.panelPassword.Size = new System.Drawing.Size(659, 32);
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
            this.txtPassword.Size = new System.Drawing.Size(284, 19);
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
            this.panelUserName.Location = new System.Drawing.Point(0, 34);
            this.panelUserName.Name = "panelUserName";
            this.panelUserName.Size = new System.Drawing.Size(659, 32);
            this.panelUserName.TabIndex = 1;
            // 
            // txtUserName
            // 
            this.txtUserName.EnableCopyPaste = true;
            this.txtUserName.LimitedMode = true;
            this.txtUserName.Location = new System.Drawing.Point(295, 6);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(284, 19);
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
            // panelMode
            // 
            this.panelMode.BackColor = MainApp.SettingColor;
            this.panelMode.Controls.Add(this.radioPassive);
            this.panelMode.Controls.Add(this.radioActive);
            this.panelMode.Controls.Add(this.labelMode);
            this.panelMode.Location = new System.Drawing.Point(0, 102);
            this.panelMode.Name = "panelMode";
            this.panelMode.Size = new System.Drawing.Size(659, 32);
            this.panelMode.TabIndex = 3;
            // 
            // radioPassive
            // 
            this.radioPassive.AutoSize = true;
            this.radioPassive.BackColor = MainApp.SettingColor;
            this.radioPassive.Location = new System.Drawing.Point(491, 8);
            this.radioPassive.Name = "radioPassive";
            this.radioPassive.Size = new System.Drawing.Size(66, 16);
            this.radioPassive.TabIndex = 2;
            this.radioPassive.Text = "パッシブ";
            this.radioPassive.UseVisualStyleBackColor = false;
            // 
            // radioActive
            // 
            this.radioActive.AutoSize = true;
            this.radioActive.BackColor = MainApp.SettingColor;
            this.radioActive.Checked = true;
            this.radioActive.Location = new System.Drawing.Point(295, 8);
            this.radioActive.Name = "radioActive";
            this.radioActive.Size = new System.Drawing.Size(74, 16);
            this.radioActive.TabIndex = 1;
            this.radioActive.TabStop = true;
            this.radioActive.Text = "アクティブ";
            this.radioActive.UseVisualStyleBackColor = false;
            // 
            // labelMode
            // 
            this.labelMode.BackColor = MainApp.TitleColor;
            this.labelMode.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelMode.ForeColor = System.Drawing.Color.White;
            this.labelMode.Location = new System.Drawing.Point(0, 0);
            this.labelMode.Name = "labelMode";
            this.labelMode.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelMode.Size = new System.Drawing.Size(280, 32);
            this.labelMode.TabIndex = 0;
            this.labelMode.Text = "操作モード";
            this.labelMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelSendInterval
            // 
            this.panelSendInterval.Location = new System.Drawing.Point(0, 0);
            this.panelSendInterval.Name = "panelSendInterval";
            this.panelSendInterval.Size = new System.Drawing.Size(200, 100);
            this.panelSendInterval.TabIndex = 19;
            // 
            // radioMinute
            // 
            this.radioMinute.AutoSize = true;
            this.radioMinute.BackColor = MainApp.SettingColor;
            this.radioMinute.Location = new System.Drawing.Point(570, 8);
            this.radioMinute.Name = "radioMinute";
            this.radioMinute.Size = new System.Drawing.Size(41, 16);
            this.radioMinute.TabIndex = 19;
            this.radioMinute.Text = "min";
            this.radioMinute.UseVisualStyleBackColor = false;
            // 
            // radioSecond
            // 
            this.radioSecond.AutoSize = true;
            this.radioSecond.BackColor = MainApp.SettingColor;
            this.radioSecond.Checked = true;
            this.radioSecond.Location = new System.Drawing.Point(491, 8);
            this.radioSecond.Name = "radioSecond";
            this.radioSecond.Size = new System.Drawing.Size(41, 16);
            this.radioSecond.TabIndex = 18;
            this.radioSecond.TabStop = true;
            this.radioSecond.Text = "sec";
            this.radioSecond.UseVisualStyleBackColor = false;
            // 
            // labelSendInterval
            // 
            this.labelSendInterval.BackColor = MainApp.TitleColor;
            this.labelSendInterval.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelSendInterval.ForeColor = System.Drawing.Color.White;
            this.labelSendInterval.Location = new System.Drawing.Point(0, 0);
            this.labelSendInterval.Name = "labelSendInterval";
            this.labelSendInterval.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSendInterval.Size = new System.Drawing.Size(280, 32);
            this.labelSendInterval.TabIndex = 13;
            this.labelSendInterval.Text = "送信間隔";
            this.labelSendInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAlmErr
            // 
            this.labelAlmErr.BackColor = MainApp.TitleColor;
            this.labelAlmErr.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelAlmErr.ForeColor = System.Drawing.Color.White;
            this.labelAlmErr.Location = new System.Drawing.Point(0, 0);
            this.labelAlmErr.Name = "labelAlmErr";
            this.labelAlmErr.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelAlmErr.Size = new System.Drawing.Size(280, 32);
            this.labelAlmErr.TabIndex = 0;
            this.labelAlmErr.Text = "改ざん検出";
            this.labelAlmErr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioAlmErrOn
            // 
            this.radioAlmErrOn.BackColor = MainApp.SettingColor;
            this.radioAlmErrOn.Checked = true;
            this.radioAlmErrOn.Location = new System.Drawing.Point(295, 8);
            this.radioAlmErrOn.Name = "radioAlmErrOn";
            this.radioAlmErrOn.Size = new System.Drawing.Size(171, 17);
            this.radioAlmErrOn.TabIndex = 1;
            this.radioAlmErrOn.TabStop = true;
            this.radioAlmErrOn.Text = "ON";
            this.radioAlmErrOn.UseVisualStyleBackColor = false;
            // 
            // radioAlmErrOff
            // 
            this.radioAlmErrOff.BackColor = MainApp.SettingColor;
            this.radioAlmErrOff.Location = new System.Drawing.Point(491, 8);
            this.radioAlmErrOff.Name = "radioAlmErrOff";
            this.radioAlmErrOff.Size = new System.Drawing.Size(122, 17);
            this.radioAlmErrOff.TabIndex = 2;
            this.radioAlmErrOff.Text = "OFF";
            this.radioAlmErrOff.UseVisualStyleBackColor = false;
            // 
            // panelAlmErr
            // 
            this.panelAlmErr.BackColor = MainApp.SettingColor;
            this.panelAlmErr.Controls.Add(this.radioAlmErrOff);
            this.panelAlmErr.Controls.Add(this.radioAlmErrOn);
            this.panelAlmErr.Controls.Add(this.labelAlmErr);
            this.panelAlmErr.Location = new System.Drawing.Point(0, 281);
            this.panelAlmErr.Name = "panelAlmErr";
            this.panelAlmErr.Size = new System.Drawing.Size(659, 32);
            this.panelAlmErr.TabIndex = 8;
            // 
            // labelPostSndTime
            // 
            this.labelPostSndTime.BackColor = MainApp.TitleColor;
            this.labelPostSndTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelPostSndTime.ForeColor = System.Drawing.Color.White;
            this.labelPostSndTime.Location = new System.Drawing.Point(0, 0);
            this.labelPostSndTime.Name = "labelPostSndTime";
            this.labelPostSndTime.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelPostSndTime.Size = new System.Drawing.Size(280, 32);
            this.labelPostSndTime.TabIndex = 0;
            this.labelPostSndTime.Text = "ポスト送信時間";
            this.labelPostSndTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelPostSndTime
            // 
            this.panelPostSndTime.BackColor = MainApp.SettingColor;
            this.panelPostSndTime.Controls.Add(this.comboPostSndTime);
            this.panelPostSndTime.Controls.Add(this.labelPostSndTime);
            this.panelPostSndTime.Location = new System.Drawing.Point(0, 247);
            this.panelPostSndTime.Name = "panelPostSndTime";
            this.panelPostSndTime.Size = new System.Drawing.Size(659, 32);
            this.panelPostSndTime.TabIndex = 7;
            // 
            // comboPostSndTime
            // 
            this.comboPostSndTime.DropDownHeight = 180;
            this.comboPostSndTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPostSndTime.FormattingEnabled = true;
            this.comboPostSndTime.IntegralHeight = false;
            this.comboPostSndTime.Location = new System.Drawing.Point(295, 6);
            this.comboPostSndTime.Name = "comboPostSndTime";
            this.comboPostSndTime.Size = new System.Drawing.Size(284, 20);
            this.comboPostSndTime.TabIndex = 1;
            // 
            // labelPreSndTime
            // 
            this.labelPreSndTime.BackColor = MainApp.TitleColor;
            this.labelPreSndTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelPreSndTime.ForeColor = System.Drawing.Color.White;
            this.labelPreSndTime.Location = new System.Drawing.Point(0, 0);
            this.labelPreSndTime.Name = "labelPreSndTime";
            this.labelPreSndTime.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelPreSndTime.Size = new System.Drawing.Size(280, 32);
            this.labelPreSndTime.TabIndex = 0;
            this.labelPreSndTime.Text = "プレ送信時間";
            this.labelPreSndTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelPreSndTime
            // 
            this.panelPreSndTime.BackColor = MainApp.SettingColor;
            this.panelPreSndTime.Controls.Add(this.comboPreSndTime);
            this.panelPreSndTime.Controls.Add(this.labelPreSndTime);
            this.panelPreSndTime.Location = new System.Drawing.Point(0, 213);
            this.panelPreSndTime.Name = "panelPreSndTime";
            this.panelPreSndTime.Size = new System.Drawing.Size(659, 32);
            this.panelPreSndTime.TabIndex = 6;
            // 
            // comboPreSndTime
            // 
            this.comboPreSndTime.DropDownHeight = 180;
            this.comboPreSndTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPreSndTime.FormattingEnabled = true;
            this.comboPreSndTime.IntegralHeight = false;
            this.comboPreSndTime.Location = new System.Drawing.Point(295, 6);
            this.comboPreSndTime.Name = "comboPreSndTime";
            this.comboPreSndTime.Size = new System.Drawing.Size(284, 20);
            this.comboPreSndTime.TabIndex = 1;
            // 
            // labelSndAlm
            // 
            this.labelSndAlm.BackColor = MainApp.TitleColor;
            this.labelSndAlm.ForeColor = System.Drawing.Color.White;
            this.labelSndAlm.Location = new System.Drawing.Point(0, 145);
            this.labelSndAlm.Name = "labelSndAlm";
            this.labelSndAlm.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSndAlm.Size = new System.Drawing.Size(659, 32);
            this.labelSndAlm.TabIndex = 4;
            this.labelSndAlm.Text = "アラーム送信";
            this.labelSndAlm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelSrvDirAlm
            // 
            this.panelSrvDirAlm.BackColor = MainApp.SettingColor;
            this.panelSrvDirAlm.Controls.Add(this.txtSrvDirAlm);
            this.panelSrvDirAlm.Controls.Add(this.labelSrvDirAlm);
            this.panelSrvDirAlm.Location = new System.Drawing.Point(0, 179);
            this.panelSrvDirAlm.Name = "panelSrvDirAlm";
            this.panelSrvDirAlm.Size = new System.Drawing.Size(659, 32);
            this.panelSrvDirAlm.TabIndex = 5;
            // 
            // txtSrvDirAlm
            // 
            this.txtSrvDirAlm.EnableCopyPaste = true;
            this.txtSrvDirAlm.LimitedMode = true;
            this.txtSrvDirAlm.Location = new System.Drawing.Point(295, 6);
            this.txtSrvDirAlm.Name = "txtSrvDirAlm";
            this.txtSrvDirAlm.Size = new System.Drawing.Size(284, 19);
            this.txtSrvDirAlm.TabIndex = 1;
            this.txtSrvDirAlm.ValidCharcters = "";
            // 
            // labelSrvDirAlm
            // 
            this.labelSrvDirAlm.BackColor = MainApp.TitleColor;
            this.labelSrvDirAlm.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelSrvDirAlm.ForeColor = System.Drawing.Color.White;
            this.labelSrvDirAlm.Location = new System.Drawing.Point(0, 0);
            this.labelSrvDirAlm.Name = "labelSrvDirAlm";
            this.labelSrvDirAlm.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSrvDirAlm.Size = new System.Drawing.Size(280, 32);
            this.labelSrvDirAlm.TabIndex = 0;
            this.labelSrvDirAlm.Text = "サーバーディレクトリ";
            this.labelSrvDirAlm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = MainApp.SettingColor;
            this.panel1.Controls.Add(this.panelAlmErr);
            this.panel1.Controls.Add(this.panelPostSndTime);
            this.panel1.Controls.Add(this.panelPreSndTime);
            this.panel1.Controls.Add(this.panelSrvDirAlm);
            this.panel1.Controls.Add(this.panelNtpSrvAdr);
            this.panel1.Controls.Add(this.labelSndAlm);
            this.panel1.Controls.Add(this.panelUserName);
            this.panel1.Controls.Add(this.panelPassword);
            this.panel1.Controls.Add(this.panelMode);
            this.panel1.Controls.Add(this.panelSendInterval);
            this.panel1.Location = new System.Drawing.Point(18, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(682, 561);
            this.panel1.TabIndex = 0;
            // 
            // PageRecSrvFtp
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "PageRecSrvFtp";
            this.Size = new System.Drawing.Size(723, 596);
            this.Load += new System.EventHandler(this.PageRecSrvFtp_Load);
            this.panelNtpSrvAdr.ResumeLayout(false);
            this.panelNtpSrvAdr.PerformLayout();
            this.panelPassword.ResumeLayout(false);
            this.panelPassword.PerformLayout();
            this.panelUserName.ResumeLayout(false);
            this.panelUserName.PerformLayout();
            this.panelMode.ResumeLayout(false);
            this.panelMode.PerformLayout();
            this.panelAlmErr.ResumeLayout(false);
            this.panelPostSndTime.ResumeLayout(false);
            this.panelPreSndTime.ResumeLayout(false);
            this.panelSrvDirAlm.ResumeLayout(false);
            this.panelSrvDirAlm.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
