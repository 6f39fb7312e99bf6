/*
 * A modal dialog that edits one special-day schedule entry: a month, a day and a day-of-week
 * value, each picked from a combo box. The caller sets SpecialIndex, SpecialMonth, SpecialDay and
 * SpecialDate before showing it. On Load the combos are filled from property records 149, 150 and
 * 152, then preset to the caller's values, or to 99 when the month is 0. Save checks each value,
 * then the month/day pair against record 151, and only then writes the choices back to the
 * properties and closes with OK. Cancel closes without touching them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcDocument;


namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    public partial class SchSpDayForm : CommonForm                             
    {
        #region 変数宣言
        // 単語ID対応
        protected enum WordIds
        {
            Dummy = 0,                              //辞書登録の時、IDが0の単語は登録できないため。0じゃないならなんでもいい
            Date = 2242002,
            DateMode = 2242003,
            Save = 3000003,
            Cancel = 110200041,
        }

        /// <summary>
        /// Zero-based entry number, shown in the title as one-based, so 0 gives "No.1".
        /// </summary>
        protected int m_index;
        /// <summary>
        /// A month of 0 marks an empty entry, which makes Load preset all three combos to 99.
        /// </summary>
        protected int m_Month;
        /// <summary>
        /// Holds the value of comboDate, the combo in the day-of-week row (record 152), while m_Day
        /// holds comboDay (record 150).
        /// </summary>
        protected int m_Date;
        protected int m_Day;
        /// <summary>
        /// Ordered month, day, day-of-week, and each combo's Tag is set to its position in this
        /// array.
        /// </summary>
        protected ComboBoxExt[] m_CheckBoX;	//Combobox状態チェック用の配列
        #endregion

        #region プロパティ

        public int SpecialIndex
        {
            get { return m_index; }
            set { m_index = value; }
        }
        
        public int SpecialMonth
        {
            get { return m_Month; }
            set { m_Month = value; }
        }

        public int SpecialDate
        {
            get { return m_Date; }
            set { m_Date = value; }
        }

        public int SpecialDay
        {
            get { return m_Day; }
            set { m_Day = value; }
        }

        #endregion

        #region コンストラクタ

        public SchSpDayForm()
        {
            InitializeComponent();

            // These dictionary lookups replace the default texts that InitializeComponent set just
            // before.
            this.labelDate.Text = MainApp.WordCtrl.GetWord((int)WordIds.Date);
            this.labelDateMode.Text = MainApp.WordCtrl.GetWord((int)WordIds.DateMode);
            this.btnSave.Text = MainApp.WordCtrl.GetWord((int)WordIds.Save);
            this.btnCancel.Text = MainApp.WordCtrl.GetWord((int)WordIds.Cancel);

            //ｺﾝﾎﾞボックスの追加
            m_CheckBoX = new ComboBoxExt[3]
                {
                    this.comboMonth
                    ,this.comboDay
                    ,this.comboDate
                };
            //m_CheckBoXにイベントを登録する。
            for (int i = 0; i < m_CheckBoX.Length; i++)
            {
                // All three combos share one handler, so a change in any of them re-checks every
                // combo.
                this.m_CheckBoX[i].SelectedIndexChanged += new EventHandler(m_CheckBoX_SelectedIndexChanged);
                this.m_CheckBoX[i].Tag = i;
            }
        }

        #endregion

        #region イベント処理

        /// <summary>
        ///  キャンセルボタンが押された
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnCancel_Click(Object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }


        private void SchSpDayForm_Load(object sender, EventArgs e)
        {
            this.Text = String.Format("No.{0}", m_index + 1);

            ComboItemInfo info = new ComboItemInfo();
            // GetOption fills opts by ref for each record, and the loops below index it directly.
            int[] opts = null;
            int prop = 0;
    
            //年-月
            prop = 149;
            MainApp.PropRec.GetOption(prop, ref opts);
            for (int j = 0; j < opts.Length; j++)
            {
                // Each option value becomes the item's internal value, and its text comes from
                // GetString for the same record.
                this.comboMonth.Add(opts[j], MainApp.PropRec.GetString(prop, opts[j]));
            }
            //日
            prop = 150;
            MainApp.PropRec.GetOption(prop, ref opts);
            for (int j = 0; j < opts.Length; j++)
            {
                this.comboDay.Add(opts[j], MainApp.PropRec.GetString(prop, opts[j]));
            }
            //曜日
            prop = 152;
            MainApp.PropRec.GetOption(prop, ref opts);
            for (int j = 0; j < opts.Length; j++)
            {
                this.comboDate.Add(opts[j], MainApp.PropRec.GetString(prop, opts[j]));
            }
            // 99 is the value the change handler treats as not chosen, so a new entry starts with
            // every combo at 99.
            if (this.m_Month == 0)
            {
                this.comboMonth.SetInternalVal(99);
                this.comboDay.SetInternalVal(99);
                this.comboDate.SetInternalVal(99);
            }
            else
            {
                this.comboMonth.SetInternalVal(m_Month);
                this.comboDay.SetInternalVal(m_Day);
                this.comboDate.SetInternalVal(m_Date);
            }
        }

        /// <summary>
        /// 設定保存ボタンを押されたとき発生するイベント
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Checks run in the order month, day, day-of-week, then the month/day pair; the first
            // nonzero result stops the save.
            int index = 0;
            DateIO valueDate = new DateIO();

            //--------入力チェック-------------------
            //月
            index = MainApp.PropRec.CheckValue(149, this.comboMonth.GetInternalVal());
            if (0 != index)
            {
                // CommonControl.Error gets the combo that failed and the nonzero code from
                // CheckValue; the fields keep their old values.
                CommonControl.Error(this, this.comboMonth, index);
                return;
            }
            //日
            index = MainApp.PropRec.CheckValue(150, this.comboDay.GetInternalVal());
            if (0 != index)
            {
                CommonControl.Error(this, this.comboDay, index);
                return;
            }
            //曜日
            index = MainApp.PropRec.CheckValue(152, this.comboDate.GetInternalVal());
            if (0 != index)
            {
                CommonControl.Error(this, this.comboDate, index);
                return;
            }
            //正しい日付か
            valueDate.TimeMonth = this.comboMonth.GetInternalVal();
            valueDate.TimeDay = this.comboDay.GetInternalVal();
            // Record 151 validates month and day together through DateIO, so a pair can fail even
            // when each value passed alone. The error is shown on the month combo.
            index = MainApp.PropRec.CheckValue(151, valueDate);
            if (0 != index)
            {
                CommonControl.Error(this, this.comboMonth, index);
                return;
            }

            // The fields are written only after every check passes, so a rejected save leaves the
            // caller's values unchanged.
            this.m_Month = this.comboMonth.GetInternalVal();
            this.m_Date = this.comboDate.GetInternalVal();
            this.m_Day = this.comboDay.GetInternalVal();

            // When the form is shown with ShowDialog, setting DialogResult closes it and returns
            // OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        private void m_CheckBoX_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Save ends up enabled only if no combo reads 99. For example, with month 5 and day
            // 99, the first pass enables the button, and the second pass disables it and returns.
            for (int i = 0; i < m_CheckBoX.Length; i++)
            {
                if (m_CheckBoX[i].GetInternalVal() == 99)
                {
                    this.btnSave.Enabled = false;
                    // The pale text colour makes the disabled Save button look unavailable.
                    this.btnSave.ForeColor = System.Drawing.SystemColors.ControlLightLight;
                    return;
                }
                this.btnSave.Enabled = true;
                this.btnSave.ForeColor = System.Drawing.SystemColors.ControlText;
            }
        }

        #endregion
    }

    public partial class SchSpDayForm : CommonForm
    {
        #region Windows Form Designer generated code

        private System.Windows.Forms.Panel panelDate;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.Panel panelDateMode;
        private System.Windows.Forms.Label labelDateMode;
        private System.Windows.Forms.Label labelSeparator;
        /// <summary>
        /// These three combos are the ones collected into m_CheckBoX, and their selected values are
        /// read with GetInternalVal.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboMonth;
        private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboDay;
        private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboDate;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {

            // components stays null unless the designer adds components to it, so disposing only
            // needs the check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two rows, date and day-of-week, each a title label docked left with combos beside
        /// it, and places the Save and Cancel buttons below. The panel and title colours come from
        /// MainApp.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelDate = new System.Windows.Forms.Panel();
            this.labelSeparator = new System.Windows.Forms.Label();
            this.comboDay = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.comboMonth = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelDate = new System.Windows.Forms.Label();
            this.panelDateMode = new System.Windows.Forms.Panel();
            this.labelDateMode = new System.Windows.Forms.Label();
            this.comboDate = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panelDate.SuspendLayout();
            this.panelDateMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDate
            // 
            this.panelDate.BackColor = MainApp.SettingColor;
            this.panelDate.Controls.Add(this.labelSeparator);
            this.panelDate.Controls.Add(this.comboDay);
            this.panelDate.Controls.Add(this.comboMonth);
            this.panelDate.Controls.Add(this.labelDate);
            this.panelDate.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelDate.Location = new System.Drawing.Point(18, 20);
            this.panelDate.Name = "panelDate";
            this.panelDate.Size = new System.Drawing.Size(596, 32);
            this.panelDate.TabIndex = 1;
            // 
            // labelSeparator
            // 
            this.labelSeparator.Location = new System.Drawing.Point(368, 0);
            this.labelSeparator.Name = "labelSeparator";
            this.labelSeparator.Size = new System.Drawing.Size(40, 32);
            this.labelSeparator.TabIndex = 29;
            this.labelSeparator.Text = "/";
            this.labelSeparator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboDay
            // 
            this.comboDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDay.FormattingEnabled = true;
            this.comboDay.Location = new System.Drawing.Point(412, 6);
            this.comboDay.Name = "comboDay";
            this.comboDay.Size = new System.Drawing.Size(69, 21);
            this.comboDay.TabIndex = 6;
            // 
            // comboMonth
            // 
            this.comboMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMonth.FormattingEnabled = true;
            this.comboMonth.Location = new System.Drawing.Point(295, 6);
            this.comboMonth.Name = "comboMonth";
            this.comboMonth.Size = new System.Drawing.Size(69, 21);
            this.comboMonth.TabIndex = 5;
            // 
            // labelDate
            // 
            this.labelDate.BackColor = MainApp.TitleColor;
            this.labelDate.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelDate.ForeColor = System.Drawing.Color.White;
            this.labelDate.Location = new System.Drawing.Point(0, 0);
            this.labelDate.Name = "labelDate";
            this.labelDate.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelDate.Size = new System.Drawing.Size(280, 32);
            this.labelDate.TabIndex = 0;
            this.labelDate.Text = "日付";
            this.labelDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelDateMode
            // 
            this.panelDateMode.BackColor = MainApp.SettingColor;
            this.panelDateMode.Controls.Add(this.labelDateMode);
            this.panelDateMode.Controls.Add(this.comboDate);
            this.panelDateMode.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelDateMode.Location = new System.Drawing.Point(18, 54);
            this.panelDateMode.Name = "panelDateMode";
            this.panelDateMode.Size = new System.Drawing.Size(596, 32);
            this.panelDateMode.TabIndex = 2;
            // 
            // labelDateMode
            // 
            this.labelDateMode.BackColor = MainApp.TitleColor;
            this.labelDateMode.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelDateMode.ForeColor = System.Drawing.Color.White;
            this.labelDateMode.Location = new System.Drawing.Point(0, 0);
            this.labelDateMode.Name = "labelDateMode";
            this.labelDateMode.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelDateMode.Size = new System.Drawing.Size(280, 32);
            this.labelDateMode.TabIndex = 0;
            this.labelDateMode.Text = "曜日";
            this.labelDateMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboDate
            // 
            this.comboDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDate.FormattingEnabled = true;
            this.comboDate.Location = new System.Drawing.Point(295, 6);
            this.comboDate.MaxDropDownItems = 9;
            this.comboDate.Name = "comboDate";
            this.comboDate.Size = new System.Drawing.Size(130, 21);
            this.comboDate.TabIndex = 7;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = SystemColors.Control;
            this.btnSave.Location = new System.Drawing.Point(432, 92);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(87, 25);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "設定保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = SystemColors.Control;
            this.btnCancel.Location = new System.Drawing.Point(527, 92);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SchSpDayForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.ClientSize = new System.Drawing.Size(634, 124);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.panelDateMode);
            this.Controls.Add(this.panelDate);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SchSpDayForm";
            this.Load += new System.EventHandler(this.SchSpDayForm_Load);
            this.panelDate.ResumeLayout(false);
            this.panelDateMode.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
