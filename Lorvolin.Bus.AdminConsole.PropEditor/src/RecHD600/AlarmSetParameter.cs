/*
 * Defines three row holders for HD600 alarm settings and a dialog that edits a list of steps, each
 * with a screen, a preset and an interval. The holders extend AlarmSetInfo: one adds a
 * terminal-setup combo, one adds a detect combo, and the videoloss one passes null for the
 * output-terminal combo. The dialog's Load handler reads the step count from PropRec, clones a
 * hidden template row once per step and records each row's controls in m_controls.
 * CheckProperties, SaveProperties and the screen-change handler then index that array by step.
 * Saving runs validation first and writes to PropRec only when every row passes.
 */
using System;
using Lorvolin.Bus.AdminConsole.AcForms;
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    /// <summary>
    /// Adds a terminal-setup combo to the base row; the five-argument constructor leaves it null,
    /// and only the six-argument constructor sets it.
    /// </summary>
    public class AlarmInfoTerminalHD600 : AlarmSetInfo
    {
        public ComboBoxExt ComboTerminalSetup
        {
            get { return m_comboTerminalSetup; }
            set { m_comboTerminalSetup = value; }
        }

        private ComboBoxExt m_comboTerminalSetup = null;

        public AlarmInfoTerminalHD600() : base()
        {
        }

        public AlarmInfoTerminalHD600(Panel pnItem, LabelExt lbIndex, ComboBoxExt cbRecCam, TextBoxExt txPreset, ComboBoxExt cbOutTrm) : base(pnItem, lbIndex, cbRecCam, txPreset, cbOutTrm)
        {
        }

        public AlarmInfoTerminalHD600(Panel pnItem, LabelExt lbIndex, ComboBoxExt cbRecCam, TextBoxExt txPreset, ComboBoxExt cbOutTrm, ComboBoxExt cbTerminalSetup)
            : base(pnItem, lbIndex, cbRecCam, txPreset, cbOutTrm)
        {
            m_comboTerminalSetup = cbTerminalSetup;
        }
    }

    public class AlarmInfoVideolossHD600 : AlarmSetInfo
    {
        public AlarmInfoVideolossHD600() : base()
        {
        }

        /// <summary>
        /// Null is passed for the output-terminal combo, so ComboOutTrm reads null unless it is
        /// assigned later.
        /// </summary>
        public AlarmInfoVideolossHD600(Panel pnItem, LabelExt lbIndex, ComboBoxExt cbRecCam, TextBoxExt txPreset) : base(pnItem, lbIndex, cbRecCam, txPreset, null)
        {
        }
    }

    public class AlarmInfoVmdHD600 : AlarmSetInfo
    {
        public ComboBoxExt ComboDetect
        {
            get { return m_comboDetect; }
            set { m_comboDetect = value; }
        }

        /// <summary>
        /// Stays null after the parameterless constructor until ComboDetect is assigned.
        /// </summary>
        private ComboBoxExt m_comboDetect = null;

        public AlarmInfoVmdHD600() : base()
        {
        }

        public AlarmInfoVmdHD600(Panel pnItem, LabelExt lbIndex, ComboBoxExt cbRecCam, TextBoxExt txPreset, ComboBoxExt cbOutTrm, ComboBoxExt cbDetect) : base(pnItem, lbIndex, cbRecCam, txPreset, cbOutTrm)
        {
            m_comboDetect = cbDetect;
        }
    }

    /// <summary>
    /// Dialog that lists one editable row per step; the rows are built at load time, not in the
    /// designer.
    /// </summary>
    public class DispMon1LiveSeqForm : CommonForm
    {
        /// <summary>
        /// 一覧数
        /// </summary>
        private int m_stepCount = 0;
        /// <summary>
        /// List行の情報
        /// </summary>
        private DispMonLiveControls[] m_controls = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wordリソース情報の定義
        /// </summary>
        protected enum WordIds : int
        {
            /// <summary>
            /// Dummy
            /// </summary>
            Dummy        = 0,
            /// <summary>
            /// Title
            /// </summary>
            Title        = 2254330,
            /// <summary>
            /// ステップ
            /// </summary>
            LabelStep    = 2253003,
            /// <summary>
            /// 画面
            /// </summary>
            LabelScreen  = 2253004,
            /// <summary>
            /// プリセット
            /// </summary>
            LabelPreset  = 2253005,
            /// <summary>
            /// 間隔
            /// </summary>
            LabelDwellTime  = 2253010,
            /// <summary>
            /// 設定保存
            /// </summary>
            ButtonSave   = 3000003,
            /// <summary>
            /// キャンセル
            /// </summary>
            lblBtnCancel = 110200041,
        }

        private System.Windows.Forms.Panel panelLiveSequence;
        /// <summary>
        /// Template row: its controls are set up in Load and then serve only as sources for the
        /// per-step copies, and none of them is bound to a step.
        /// </summary>
        private System.Windows.Forms.Panel panelStepList;
        private Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt txtPreset;
        private Lorvolin.Bus.AdminConsole.AcForms.LabelExt labelStepNo;
        private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboScreen;
        private System.Windows.Forms.Panel panelTitle;
        private Lorvolin.Bus.AdminConsole.AcForms.LabelExt labelPreset;
        private Lorvolin.Bus.AdminConsole.AcForms.LabelExt labelScreen;
        private Lorvolin.Bus.AdminConsole.AcForms.LabelExt labelStep;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel panelPreset;
        private System.Windows.Forms.Panel panelScreen;
        private System.Windows.Forms.Panel panelDwellTime;
        private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboDwellTime;
        private Lorvolin.Bus.AdminConsole.AcForms.LabelExt labelDwellTime;

        /// <summary>
        /// 初期化
        /// </summary>
        public DispMon1LiveSeqForm()
        {
            // Captions come from MainApp.WordCtrl by WordIds value and replace the fixed designer
            // texts.
            InitializeComponent();
            this.Text = MainApp.WordCtrl.GetWord((int)WordIds.Title);
            labelStep.Text = MainApp.WordCtrl.GetWord((int)WordIds.LabelStep);
            labelScreen.Text = MainApp.WordCtrl.GetWord((int)WordIds.LabelScreen);
            labelPreset.Text = MainApp.WordCtrl.GetWord((int)WordIds.LabelPreset);
            labelDwellTime.Text = MainApp.WordCtrl.GetWord((int)WordIds.LabelDwellTime);
            btnSave.Text = MainApp.WordCtrl.GetWord((int)WordIds.ButtonSave);
            btnCancel.Text = MainApp.WordCtrl.GetWord((int)WordIds.lblBtnCancel);
            // Hiding the template leaves only the cloned rows visible, and the first clone sits at
            // the template's own position.
            panelStepList.Visible = false;
        }

        /// <summary>
        /// フォームのロードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DispMon1LiveSeqForm_Load(object sender, System.EventArgs e)
        {
            m_stepCount = 0;
            // m_stepCount is reset first and filled by reference; a nonzero return code aborts
            // Load with an AdminConsoleException before any row is built.
            int ret = MainApp.PropRec.GetArrayLength(165,ref m_stepCount);
            if(0 != ret)
            {
                throw new AcCommon.AdminConsoleException(-1);
            }

            // Sized to the step count; with zero steps it is empty, the loop adds no rows, and
            // validation and saving do nothing.
            m_controls = new DispMonLiveControls[m_stepCount];

            // The template controls get their items and text settings before the loop, so each
            // clone is made from the configured template.
            CommonForm.AddComboBoxItems(165, comboScreen);
            CommonForm.AddComboBoxItems(168, comboDwellTime);
            CommonControl.SetTextProperty(167, txtPreset);

            //クローンしてパネルに追加
            for (int cnt = 0; cnt < m_stepCount; cnt++)
            {
                Panel panelClone = ClonePanel(panelStepList);
                // Rows stack below the template with a 1-pixel gap: with Y 36 and height 29, step
                // 0 lands at 36, step 1 at 66 and step 2 at 96.
                panelClone.Location = new System.Drawing.Point(panelStepList.Location.X, cnt * (panelStepList.Height + 1) + panelStepList.Location.Y);

                //ステップ部分
                LabelExt lbIndex = labelStepNo.Clone();
                // Steps are shown 1-based, while cnt and the property index are 0-based.
                lbIndex.Text = (cnt + 1).ToString();

                //画面部分
                Panel panelComboScreen = ClonePanel(panelScreen);
                ComboBoxExt cbScreen = comboScreen.Clone();
                // Every cloned screen combo shares one handler; Tag carries the step index the
                // handler uses to find its row in m_controls.
                cbScreen.SelectedIndexChanged += new System.EventHandler(comboScreen_SelectedIndexChanged);
                cbScreen.Tag = cnt;
                panelComboScreen.Controls.Add(cbScreen);

                //プリセット部分
                Panel panelTxtPreset = ClonePanel(panelPreset);
                TextBoxExt cbPreset = txtPreset.Clone();

                panelTxtPreset.Controls.Add(cbPreset);

                //間隔部分
                Panel panelComboDwellTime = ClonePanel(panelDwellTime);
                ComboBoxExt cbDwellTm = comboDwellTime.Clone();
                panelComboDwellTime.Controls.Add(cbDwellTm);

                panelClone.Controls.Add(lbIndex);
                panelClone.Controls.Add(panelComboScreen);
                panelClone.Controls.Add(panelTxtPreset);
                panelClone.Controls.Add(panelComboDwellTime);
                // Clones go into panelLiveSequence, the template's own parent, so the computed
                // coordinates share its origin. The row is then stored in m_controls before its
                // defaults are applied. If choosing the default screen raises
                // SelectedIndexChanged, the handler then finds the row instead of returning on
                // null.
                panelLiveSequence.Controls.Add(panelClone);

                //コントロールを格納
                m_controls[cnt] = new DispMonLiveControls(cbScreen, cbPreset, cbDwellTm);

                //デフォルト
                CommonForm.SetComboBoxDefaultIndex(165, cnt, cbScreen);
                string tmp = string.Empty;
                // The saved preset text for this step is read from item 167 by index and copied in
                // unchanged.
                MainApp.PropRec.GetValue(167, cnt, ref tmp);
                cbPreset.Text = tmp;
                CommonForm.SetComboBoxDefaultIndex(168, cnt, cbDwellTm);
            }

        }

        /// <summary>
        /// コントロールの妥当性チェック
        /// </summary>
        /// <returns></returns>
        private bool CheckProperties()
        {
            int retCode = 0;

            try
            {
                // Rows are checked in step order, and the first failure ends the loop, so only
                // that row's control is reported.
                for (int cnt = 0; cnt < m_controls.Length; cnt++)
                {
                    // A preset is refused when the screen's internal value is 0. For example,
                    // screen 0 with preset "3" fails on the preset box, while screen 0 with an
                    // empty preset goes on to the next checks.
                    if (0 == m_controls[cnt].ComboScreen.GetInternalVal() && !string.IsNullOrEmpty(m_controls[cnt].TxtPreset.Text))
                    {
                        throw new AcCommon.AdminConsoleException(-1, m_controls[cnt].TxtPreset);
                    }

                    retCode = MainApp.PropRec.CheckValue(165, m_controls[cnt].ComboScreen.GetInternalVal());
                    if (0 != retCode)
                    {
                        throw new AcCommon.AdminConsoleException(retCode, m_controls[cnt].ComboScreen);
                    }
                    // Disabled preset boxes are skipped, since the screen handler disables them
                    // only when the selected screen rejects a preset.
                    if(m_controls[cnt].TxtPreset.Enabled)
                    {
                        // The preset text is validated together with the selected screen value,
                        // not on its own.
                        retCode = MainApp.PropRec.CheckValue(167, m_controls[cnt].ComboScreen.GetInternalVal(), m_controls[cnt].TxtPreset.Text);
                        if (0 != retCode)
                        {
                            throw new AcCommon.AdminConsoleException(retCode, m_controls[cnt].TxtPreset);
                        }
                    }
                }
            }
            catch (AcCommon.AdminConsoleException ex)
            {
                // The failure is reported through CommonControl.Error with its control and code;
                // returning false tells btnSave_Click not to save.
                CommonControl.Error(this, ex.ErrorControl, ex.ErrorCode);
                return false;
            }
            return true;
        }

        /// <summary>
        /// プロパティファイルに保存
        /// </summary>
        private void SaveProperties()
        {
            // Writes each row's three values by step index; it relies on CheckProperties having
            // passed and does no checks of its own.
            for (int cnt = 0; cnt < m_stepCount; cnt++)
            {
                MainApp.PropRec.SetValue(165, cnt, m_controls[cnt].ComboScreen.GetInternalVal());
                MainApp.PropRec.SetValue(167, cnt, m_controls[cnt].TxtPreset.Text);
                MainApp.PropRec.SetValue(168, cnt, m_controls[cnt].ComboDwellTime.GetInternalVal());
            }
        }

        /// <summary>
        /// 保存ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // The designer gives btnSave DialogResult.OK, which the button applies to the form
            // before Click runs. Resetting it to None keeps the dialog open when validation fails.
            this.DialogResult = DialogResult.None;
            if (!CheckProperties()) return;
            //データセットアップ
            SaveProperties();
            // Set only after SaveProperties returns, so the dialog closes with OK only once all
            // values are written.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 画面のValueChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboScreen_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The exact type is compared, so a subclass of ComboBoxExt is ignored as well.
            if(sender.GetType() != typeof(Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt))
            {
                return;
            }

            Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt cb = (Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt)sender;
            // Tag was set to the row's step index in Load and indexes m_controls directly.
            int index = (int)cb.Tag;

            // Skips events raised before Load has stored this row.
            if (null == m_controls[index])
            {
                return;
            }

            bool enableFlg = true;
            // Probes whether any preset is accepted for the new screen by checking the sample text
            // "1". If that fails, the preset box is cleared and disabled; if it passes, the box is
            // enabled again and keeps its text.
            int retCode = MainApp.PropRec.CheckValue(167, cb.GetInternalVal(),"1");
            if(0 != retCode)
            {
                enableFlg = false;
                if(null != m_controls[index])
                {
                    m_controls[index].TxtPreset.Text = string.Empty;
                }
            }

            m_controls[index].TxtPreset.Enabled = enableFlg;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the cloned rows are child controls and
            // are handled by base.Dispose along with the rest of the form.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// このメソッドの内容はコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelLiveSequence = new System.Windows.Forms.Panel();
            this.panelStepList = new System.Windows.Forms.Panel();
            this.panelPreset = new System.Windows.Forms.Panel();
            this.txtPreset = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.panelDwellTime = new System.Windows.Forms.Panel();
            this.comboDwellTime = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.panelScreen = new System.Windows.Forms.Panel();
            this.comboScreen = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelStepNo = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.labelPreset = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.labelDwellTime = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.labelScreen = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.labelStep = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.panelLiveSequence.SuspendLayout();
            this.panelStepList.SuspendLayout();
            this.panelPreset.SuspendLayout();
            this.panelDwellTime.SuspendLayout();
            this.panelScreen.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLiveSequence
            // 
            this.panelLiveSequence.BackColor = MainApp.SettingColor;
            this.panelLiveSequence.Controls.Add(this.panelStepList);
            this.panelLiveSequence.Controls.Add(this.panelTitle);
            this.panelLiveSequence.Location = new System.Drawing.Point(18, 20);
            this.panelLiveSequence.Name = "panelLiveSequence";
            this.panelLiveSequence.Size = new System.Drawing.Size(551, 517);
            this.panelLiveSequence.TabIndex = 0;
            // 
            // panelStepList
            // 
            this.panelStepList.BackColor = MainApp.SettingColor;
            this.panelStepList.Controls.Add(this.panelPreset);
            this.panelStepList.Controls.Add(this.panelDwellTime);
            this.panelStepList.Controls.Add(this.panelScreen);
            this.panelStepList.Controls.Add(this.labelStepNo);
            this.panelStepList.Location = new System.Drawing.Point(2, 36);
            this.panelStepList.Name = "panelStepList";
            this.panelStepList.Size = new System.Drawing.Size(547, 29);
            this.panelStepList.TabIndex = 1;
            // 
            // panelPreset
            // 
            this.panelPreset.BackColor = MainApp.SettingColor;
            this.panelPreset.Controls.Add(this.txtPreset);
            this.panelPreset.Location = new System.Drawing.Point(271, 1);
            this.panelPreset.Name = "panelPreset";
            this.panelPreset.Size = new System.Drawing.Size(138, 29);
            this.panelPreset.TabIndex = 2;
            // 
            // txtPreset
            // 
            this.txtPreset.EnableCopyPaste = true;
            this.txtPreset.LimitedMode = true;
            this.txtPreset.Location = new System.Drawing.Point(27, 4);
            this.txtPreset.Name = "txtPreset";
            this.txtPreset.Size = new System.Drawing.Size(76, 20);
            this.txtPreset.TabIndex = 0;
            this.txtPreset.ValidCharcters = "";
            // 
            // panelDwellTime
            // 
            this.panelDwellTime.BackColor = MainApp.SettingColor;
            this.panelDwellTime.Controls.Add(this.comboDwellTime);
            this.panelDwellTime.Location = new System.Drawing.Point(411, 1);
            this.panelDwellTime.Name = "panelDwellTime";
            this.panelDwellTime.Size = new System.Drawing.Size(138, 29);
            this.panelDwellTime.TabIndex = 3;
            // 
            // comboDwellTime
            // 
            this.comboDwellTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDwellTime.FormattingEnabled = true;
            this.comboDwellTime.Location = new System.Drawing.Point(30, 4);
            this.comboDwellTime.Name = "comboDwellTime";
            this.comboDwellTime.Size = new System.Drawing.Size(76, 21);
            this.comboDwellTime.TabIndex = 0;
            // 
            // panelScreen
            // 
            this.panelScreen.BackColor = MainApp.SettingColor;
            this.panelScreen.Controls.Add(this.comboScreen);
            this.panelScreen.Location = new System.Drawing.Point(131, 1);
            this.panelScreen.Name = "panelScreen";
            this.panelScreen.Size = new System.Drawing.Size(138, 29);
            this.panelScreen.TabIndex = 1;
            // 
            // comboScreen
            // 
            this.comboScreen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboScreen.FormattingEnabled = true;
            this.comboScreen.Location = new System.Drawing.Point(11, 4);
            this.comboScreen.Name = "comboScreen";
            this.comboScreen.Size = new System.Drawing.Size(117, 21);
            this.comboScreen.TabIndex = 0;
            // 
            // labelStepNo
            // 
            this.labelStepNo.BackColor = MainApp.TitleColor;
            this.labelStepNo.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelStepNo.ForeColor = System.Drawing.Color.White;
            this.labelStepNo.Location = new System.Drawing.Point(0, 0);
            this.labelStepNo.Name = "labelStepNo";
            this.labelStepNo.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelStepNo.Size = new System.Drawing.Size(129, 29);
            this.labelStepNo.TabIndex = 0;
            this.labelStepNo.Text = "1";
            this.labelStepNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = MainApp.SettingColor;
            this.panelTitle.Controls.Add(this.labelPreset);
            this.panelTitle.Controls.Add(this.labelDwellTime);
            this.panelTitle.Controls.Add(this.labelScreen);
            this.panelTitle.Controls.Add(this.labelStep);
            this.panelTitle.Location = new System.Drawing.Point(2, 1);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(546, 34);
            this.panelTitle.TabIndex = 0;
            // 
            // labelPreset
            // 
            this.labelPreset.BackColor = MainApp.TitleColor;
            this.labelPreset.ForeColor = System.Drawing.Color.White;
            this.labelPreset.Location = new System.Drawing.Point(271, 0);
            this.labelPreset.Margin = new System.Windows.Forms.Padding(0);
            this.labelPreset.Name = "labelPreset";
            this.labelPreset.Size = new System.Drawing.Size(138, 34);
            this.labelPreset.TabIndex = 2;
            this.labelPreset.Text = "プリセット";
            this.labelPreset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelDwellTime
            // 
            this.labelDwellTime.BackColor = MainApp.TitleColor;
            this.labelDwellTime.ForeColor = System.Drawing.Color.White;
            this.labelDwellTime.Location = new System.Drawing.Point(411, 0);
            this.labelDwellTime.Name = "labelDwellTime";
            this.labelDwellTime.Size = new System.Drawing.Size(138, 34);
            this.labelDwellTime.TabIndex = 3;
            this.labelDwellTime.Text = "間隔";
            this.labelDwellTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelScreen
            // 
            this.labelScreen.BackColor = MainApp.TitleColor;
            this.labelScreen.ForeColor = System.Drawing.Color.White;
            this.labelScreen.Location = new System.Drawing.Point(132, 0);
            this.labelScreen.Name = "labelScreen";
            this.labelScreen.Size = new System.Drawing.Size(138, 34);
            this.labelScreen.TabIndex = 1;
            this.labelScreen.Text = "画面";
            this.labelScreen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelStep
            // 
            this.labelStep.AutoEllipsis = true;
            this.labelStep.BackColor = MainApp.TitleColor;
            this.labelStep.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelStep.ForeColor = System.Drawing.Color.White;
            this.labelStep.Location = new System.Drawing.Point(0, 0);
            this.labelStep.Name = "labelStep";
            this.labelStep.Size = new System.Drawing.Size(131, 34);
            this.labelStep.TabIndex = 0;
            this.labelStep.Text = "ステップ";
            this.labelStep.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(465, 552);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(370, 552);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(87, 25);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "設定保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // DispMon1LiveSeqForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = MainApp.BaseColor;
            this.ClientSize = new System.Drawing.Size(587, 589);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.panelLiveSequence);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DispMon1LiveSeqForm";
            this.Load += new System.EventHandler(this.DispMon1LiveSeqForm_Load);
            this.panelLiveSequence.ResumeLayout(false);
            this.panelStepList.ResumeLayout(false);
            this.panelPreset.ResumeLayout(false);
            this.panelPreset.PerformLayout();
            this.panelDwellTime.ResumeLayout(false);
            this.panelScreen.ResumeLayout(false);
            this.panelTitle.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
