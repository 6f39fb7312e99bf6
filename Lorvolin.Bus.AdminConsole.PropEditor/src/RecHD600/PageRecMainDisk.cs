/*
 * Recorder disk settings page that shows values from the shared MainApp.PropRec store and writes
 * them back when the user confirms. The constructor fills label and radio captions, and the Load
 * handler fills each drop-down with its allowed values and then selects the stored value.
 * SaveProperties checks all five editable values first and writes them only after every check has
 * passed. The two radio buttons and all four drop-downs are created disabled, so the page shows
 * what is stored unless something else enables them.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    /// <summary>
    /// Page for the disk section of the recorder settings, built on CommonPageSetup, which calls
    /// SaveProperties when the user confirms.
    /// </summary>
    public class PageRecMainDisk : CommonPageSetup
    {
        /// <summary>
        /// プロパティ用単語ID
        /// </summary>
        protected enum WordIds
        {
            /// <summary>
            /// Each value is a key passed to MainApp.WordCtrl.GetWord to fetch a caption; Dummy is
            /// never used.
            /// </summary>
            Dummy = 0,                      // (未使用)
            DiskEnd = 2291001,              // 終端設定
            DiskEndNormal = 2291002,        // 　通常録画領域
            DiskEndEvent = 2291003,         // 　イベント録画領域
            DiskRest = 2291005,             // 残容量警告
            DiskRestNormal = 2291006,       // 　通常録画領域
            DiskRestEvent = 2291007,        // 　イベント録画領域
            DiskHourMeter = 2291009,        // アワーメーター警告
            DiskDel = 2291010,              // データ消去
            DiskDelAuto = 2291011,          // ディスク自動消去
        }

        // プロパティのインデックス
        private const int IndexDiskOverSpeedRec = 395;
        /// <summary>
        /// Positions in MainApp.PropRec; every index except IndexDiskOverSpeedRec is both read in
        /// Load and written in SaveProperties, while IndexDiskOverSpeedRec is only read for
        /// display.
        /// </summary>
        private const int IndexDiskEndEvent = 396;
        private const int IndexDiskRestNormal = 399;
        private const int IndexDiskRestEvent = 400;
        private const int IndexDiskHourMeter = 403;
        private const int IndexDiskDelAuto = 405;

        // 終端設定(イベント録画領域)の値
        private const int DiskEndEventContinue = 0;
        /// <summary>
        /// These values serve both as the value stored at IndexDiskEndEvent and as the option key
        /// whose display text becomes each radio button's caption.
        /// </summary>
        private const int DiskEndEventStop = 1;

        // チェック結果:正常
        private const int CheckSuccess = 0;

        /// <summary>
        /// Designer-created controls: each setting sits in a panel with a caption label docked left
        /// and its input control at x 295.
        /// </summary>
        private Label labelDiskEnd;
        private Panel panelDiskEndNormal;
        private Label labelDiskEndNormal;
        private Panel panelDiskEndEvent;
        private Label labelDiskEndEvent;
        private Panel panelDiskRestNormal;
        private ComboBoxExt comboDiskRestNormal;
        private Label labelDiskRestNormal;
        private Label labelDiskRest;
        private Panel panelDiskRestEvent;
        private ComboBoxExt comboDiskRestEvent;
        private Label labelDiskRestEvent;
        private Panel panelDiskHourMeter;
        private ComboBoxExt comboDiskHourMeter;
        private Label labelDiskHourMeter;
        private Label labelDiskDel;
        private Panel panelDiskDelAuto;
        private Label labelDiskDelAuto;
        private Label labelNormalVal;
        private RadioButton radioDiskEndEventStop;
        private RadioButton radioDiskEndEventContinue;
        private ComboBoxExt comboDiskDelAuto;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PageRecMainDisk()
        {
            // Must run first, because every control field is null until InitializeComponent
            // creates it.
            InitializeComponent();

            // 単語
            labelDiskEnd.Text = MainApp.WordCtrl.GetWord((int)WordIds.DiskEnd);
            labelDiskEndNormal.Text = MainApp.WordCtrl.GetWord((int)WordIds.DiskEndNormal);
            labelDiskEndEvent.Text = MainApp.WordCtrl.GetWord((int)WordIds.DiskEndEvent);
            labelDiskRest.Text = MainApp.WordCtrl.GetWord((int)WordIds.DiskRest);
            labelDiskRestNormal.Text = MainApp.WordCtrl.GetWord((int)WordIds.DiskRestNormal);
            labelDiskRestEvent.Text = MainApp.WordCtrl.GetWord((int)WordIds.DiskRestEvent);
            labelDiskHourMeter.Text = MainApp.WordCtrl.GetWord((int)WordIds.DiskHourMeter);
            labelDiskDel.Text = MainApp.WordCtrl.GetWord((int)WordIds.DiskDel);
            labelDiskDelAuto.Text = MainApp.WordCtrl.GetWord((int)WordIds.DiskDelAuto);

            // プロパティからの値設定
            radioDiskEndEventContinue.Text = MainApp.PropRec.GetString(IndexDiskEndEvent, DiskEndEventContinue);
            // The radio captions come from the property's display strings for options 0 and 1,
            // replacing the designer's placeholder texts.
            radioDiskEndEventStop.Text = MainApp.PropRec.GetString(IndexDiskEndEvent, DiskEndEventStop);
        }

        /// <summary>
        /// OKしたときに呼ばれます
        /// </summary>
        /// <returns>
        /// true:設定保存OK
        /// false:設定保存NG
        /// </returns>
        public override bool SaveProperties()
        {
            // データのマッピング
            int err = CheckSuccess;
            // The two radios share one panel, so one being unchecked means the other is selected;
            // anything other than Continue is checked as Stop.
            if (radioDiskEndEventContinue.Checked)
            {
                err = MainApp.PropRec.CheckValue(IndexDiskEndEvent, DiskEndEventContinue);
            }
            else
            {
                err = MainApp.PropRec.CheckValue(IndexDiskEndEvent, DiskEndEventStop);
            }
            // On the first failed check the error is shown on that control and false is returned
            // before any SetValue call, so a failed save writes nothing.
            if (CheckSuccess != err)
            {
                CommonControl.Error(this, radioDiskEndEventContinue, err);
                return false;
            }
            err = MainApp.PropRec.CheckValue(IndexDiskRestNormal, comboDiskRestNormal.GetInternalVal());
            if (CheckSuccess != err)
            {
                CommonControl.Error(this, comboDiskRestNormal, err);
                return false;
            }
            err = MainApp.PropRec.CheckValue(IndexDiskRestEvent, comboDiskRestEvent.GetInternalVal());
            if (CheckSuccess != err)
            {
                CommonControl.Error(this, comboDiskRestEvent, err);
                return false;
            }
            err = MainApp.PropRec.CheckValue(IndexDiskHourMeter, comboDiskHourMeter.GetInternalVal());
            if (CheckSuccess != err)
            {
                CommonControl.Error(this, comboDiskHourMeter, err);
                return false;
            }
            err = MainApp.PropRec.CheckValue(IndexDiskDelAuto, comboDiskDelAuto.GetInternalVal());
            if (CheckSuccess != err)
            {
                CommonControl.Error(this, comboDiskDelAuto, err);
                return false;
            }

            // 画面には表示以外は他の設定値なのでエラーチェックの必要はない
            // 設定値のマッピング
            int index = 0;
            // The radio mapping is repeated here because the earlier block only checked the value
            // and kept no result apart from the error code.
            if (radioDiskEndEventContinue.Checked)
            {
                index = DiskEndEventContinue;
            }
            else
            {
                index = DiskEndEventStop;
            }
            // The writes happen in the same order as the checks; the over-speed value is not
            // written.
            MainApp.PropRec.SetValue(IndexDiskEndEvent, index);
            MainApp.PropRec.SetValue(IndexDiskRestNormal, comboDiskRestNormal.GetInternalVal());
            MainApp.PropRec.SetValue(IndexDiskRestEvent, comboDiskRestEvent.GetInternalVal());
            MainApp.PropRec.SetValue(IndexDiskHourMeter, comboDiskHourMeter.GetInternalVal());
            MainApp.PropRec.SetValue(IndexDiskDelAuto, comboDiskDelAuto.GetInternalVal());

            return true;
        }

        /// <summary>
        /// Loadイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PageRecMainDisk_Load(object sender, EventArgs e)
        {
            // optList is refilled by reference for each property in turn, so each loop sees only
            // that property's allowed values.
            int[] optList = null;
            int indexNum = 0;

            /* 許可値リストの設定 */
            indexNum = IndexDiskRestNormal;
            MainApp.PropRec.GetOption(indexNum, ref optList);

            // Each allowed value becomes a drop-down entry that pairs the raw value with its
            // display text; GetInternalVal later returns that raw value.
            for (int i = 0; i < optList.Length; i++)
            {
                comboDiskRestNormal.Add(optList[i], MainApp.PropRec.GetString(indexNum, optList[i]));
            }

            indexNum = IndexDiskRestEvent;
            MainApp.PropRec.GetOption(indexNum, ref optList);
            for (int i = 0; i < optList.Length; i++)
            {
                comboDiskRestEvent.Add(optList[i], MainApp.PropRec.GetString(indexNum, optList[i]));
            }

            indexNum = IndexDiskHourMeter;
            MainApp.PropRec.GetOption(indexNum, ref optList);
            for (int i = 0; i < optList.Length; i++)
            {
                comboDiskHourMeter.Add(optList[i], MainApp.PropRec.GetString(indexNum, optList[i]));
            }

            indexNum = IndexDiskDelAuto;
            MainApp.PropRec.GetOption(indexNum, ref optList);
            for (int i = 0; i < optList.Length; i++)
            {
                comboDiskDelAuto.Add(optList[i], MainApp.PropRec.GetString(indexNum, optList[i]));
            }

            /* 固定値の設定 */
            int nVal = 0;
            // The normal-area end setting is shown only as text in labelNormalVal and has no input
            // control.
            MainApp.PropRec.GetValue(IndexDiskOverSpeedRec, ref nVal);
            this.labelNormalVal.Text = MainApp.PropRec.GetString(IndexDiskOverSpeedRec, nVal);

            /* 画面値の設定 */
            int nValEnd = 0;
            MainApp.PropRec.GetValue(IndexDiskEndEvent, ref nValEnd);
            // A stored value that is neither 0 nor 1 leaves the designer default, Continue,
            // checked. For example, a stored value of 5 shows Continue, and saving then writes 0.
            if (DiskEndEventContinue == nValEnd)
            {
                radioDiskEndEventContinue.Checked = true;
                radioDiskEndEventStop.Checked = false;
            }
            else if (DiskEndEventStop == nValEnd)
            {
                radioDiskEndEventContinue.Checked = false;
                radioDiskEndEventStop.Checked = true;
            }

            int nValRestNormal = 0;
            MainApp.PropRec.GetValue(IndexDiskRestNormal, ref nValRestNormal);
            // The entries must already be added above before a stored value can be matched, so
            // this section has to follow the list filling.
            comboDiskRestNormal.SetInternalVal(nValRestNormal);

            int nValRestEvent = 0;
            MainApp.PropRec.GetValue(IndexDiskRestEvent, ref nValRestEvent);
            comboDiskRestEvent.SetInternalVal(nValRestEvent);

            int nValHourMeter = 0;
            MainApp.PropRec.GetValue(IndexDiskHourMeter, ref nValHourMeter);
            comboDiskHourMeter.SetInternalVal(nValHourMeter);

            int nValDelAuto = 0;
            MainApp.PropRec.GetValue(IndexDiskDelAuto, ref nValDelAuto);
            comboDiskDelAuto.SetInternalVal(nValDelAuto);
            return;
        }

        /// <summary>
        /// リソースの後始末をします
        /// </summary>
        /// <param name="disposing">
        /// true:UserControlを破棄する
        /// false:UserControlを破棄しない
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components is only created when the designer adds container-owned parts; the
            // controls themselves are disposed through base.Dispose.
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
            this.labelDiskEnd = new System.Windows.Forms.Label();
            this.panelDiskEndNormal = new System.Windows.Forms.Panel();
            this.labelNormalVal = new System.Windows.Forms.Label();
            this.labelDiskEndNormal = new System.Windows.Forms.Label();
            this.panelDiskEndEvent = new System.Windows.Forms.Panel();
            this.radioDiskEndEventStop = new System.Windows.Forms.RadioButton();
            this.radioDiskEndEventContinue = new System.Windows.Forms.RadioButton();
            this.labelDiskEndEvent = new System.Windows.Forms.Label();
            this.panelDiskRestNormal = new System.Windows.Forms.Panel();
            this.comboDiskRestNormal = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelDiskRestNormal = new System.Windows.Forms.Label();
            this.labelDiskRest = new System.Windows.Forms.Label();
            this.panelDiskRestEvent = new System.Windows.Forms.Panel();
            this.comboDiskRestEvent = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelDiskRestEvent = new System.Windows.Forms.Label();
            this.panelDiskHourMeter = new System.Windows.Forms.Panel();
            this.comboDiskHourMeter = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelDiskHourMeter = new System.Windows.Forms.Label();
            this.labelDiskDel = new System.Windows.Forms.Label();
            this.panelDiskDelAuto = new System.Windows.Forms.Panel();
            this.comboDiskDelAuto = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelDiskDelAuto = new System.Windows.Forms.Label();
            this.panelDiskEndNormal.SuspendLayout();
            this.panelDiskEndEvent.SuspendLayout();
            this.panelDiskRestNormal.SuspendLayout();
            this.panelDiskRestEvent.SuspendLayout();
            this.panelDiskHourMeter.SuspendLayout();
            this.panelDiskDelAuto.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelDiskEnd
            // 
            this.labelDiskEnd.BackColor = MainApp.TitleColor;
            this.labelDiskEnd.ForeColor = System.Drawing.Color.White;
            this.labelDiskEnd.Location = new System.Drawing.Point(18, 20);
            this.labelDiskEnd.Name = "labelDiskEnd";
            this.labelDiskEnd.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelDiskEnd.Size = new System.Drawing.Size(675, 32);
            this.labelDiskEnd.TabIndex = 0;
            this.labelDiskEnd.Text = "終端設定";
            this.labelDiskEnd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelDiskEndNormal
            // 
            this.panelDiskEndNormal.BackColor = MainApp.SettingColor;
            this.panelDiskEndNormal.Controls.Add(this.labelNormalVal);
            this.panelDiskEndNormal.Controls.Add(this.labelDiskEndNormal);
            this.panelDiskEndNormal.Location = new System.Drawing.Point(18, 54);
            this.panelDiskEndNormal.Name = "panelDiskEndNormal";
            this.panelDiskEndNormal.Size = new System.Drawing.Size(675, 32);
            this.panelDiskEndNormal.TabIndex = 1;
            // 
            // labelNormalVal
            // 
            this.labelNormalVal.Location = new System.Drawing.Point(295, 10);
            this.labelNormalVal.Name = "labelNormalVal";
            this.labelNormalVal.Size = new System.Drawing.Size(90, 13);
            this.labelNormalVal.TabIndex = 1;
            this.labelNormalVal.Text = "CONTINUE";
            // 
            // labelDiskEndNormal
            // 
            this.labelDiskEndNormal.BackColor = MainApp.TitleColor;
            this.labelDiskEndNormal.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelDiskEndNormal.ForeColor = System.Drawing.Color.White;
            this.labelDiskEndNormal.Location = new System.Drawing.Point(0, 0);
            this.labelDiskEndNormal.Name = "labelDiskEndNormal";
            this.labelDiskEndNormal.Padding = new System.Windows.Forms.Padding(30, 0, 5, 0);
            this.labelDiskEndNormal.Size = new System.Drawing.Size(280, 32);
            this.labelDiskEndNormal.TabIndex = 0;
            this.labelDiskEndNormal.Text = "通常録画領域";
            this.labelDiskEndNormal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelDiskEndEvent
            // 
            this.panelDiskEndEvent.BackColor = MainApp.SettingColor;
            this.panelDiskEndEvent.Controls.Add(this.radioDiskEndEventStop);
            this.panelDiskEndEvent.Controls.Add(this.radioDiskEndEventContinue);
            this.panelDiskEndEvent.Controls.Add(this.labelDiskEndEvent);
            this.panelDiskEndEvent.Location = new System.Drawing.Point(18, 88);
            this.panelDiskEndEvent.Name = "panelDiskEndEvent";
            this.panelDiskEndEvent.Size = new System.Drawing.Size(675, 32);
            this.panelDiskEndEvent.TabIndex = 2;
            // 
            // radioDiskEndEventStop
            // 
            this.radioDiskEndEventStop.AutoSize = true;
            this.radioDiskEndEventStop.BackColor = MainApp.SettingColor;
            this.radioDiskEndEventStop.Enabled = false;
            this.radioDiskEndEventStop.Location = new System.Drawing.Point(491, 8);
            this.radioDiskEndEventStop.Name = "radioDiskEndEventStop";
            this.radioDiskEndEventStop.Size = new System.Drawing.Size(58, 17);
            this.radioDiskEndEventStop.TabIndex = 2;
            this.radioDiskEndEventStop.Text = "STOP";
            this.radioDiskEndEventStop.UseVisualStyleBackColor = false;
            // 
            // radioDiskEndEventContinue
            // 
            this.radioDiskEndEventContinue.AutoSize = true;
            this.radioDiskEndEventContinue.BackColor = MainApp.SettingColor;
            this.radioDiskEndEventContinue.Checked = true;
            this.radioDiskEndEventContinue.Enabled = false;
            this.radioDiskEndEventContinue.Location = new System.Drawing.Point(295, 8);
            this.radioDiskEndEventContinue.Name = "radioDiskEndEventContinue";
            this.radioDiskEndEventContinue.Size = new System.Drawing.Size(85, 17);
            this.radioDiskEndEventContinue.TabIndex = 1;
            this.radioDiskEndEventContinue.TabStop = true;
            this.radioDiskEndEventContinue.Text = "CONTINUE";
            this.radioDiskEndEventContinue.UseVisualStyleBackColor = false;
            // 
            // labelDiskEndEvent
            // 
            this.labelDiskEndEvent.BackColor = MainApp.TitleColor;
            this.labelDiskEndEvent.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelDiskEndEvent.ForeColor = System.Drawing.Color.White;
            this.labelDiskEndEvent.Location = new System.Drawing.Point(0, 0);
            this.labelDiskEndEvent.Name = "labelDiskEndEvent";
            this.labelDiskEndEvent.Padding = new System.Windows.Forms.Padding(30, 0, 5, 0);
            this.labelDiskEndEvent.Size = new System.Drawing.Size(280, 32);
            this.labelDiskEndEvent.TabIndex = 0;
            this.labelDiskEndEvent.Text = "イベント録画領域";
            this.labelDiskEndEvent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelDiskRestNormal
            // 
            this.panelDiskRestNormal.BackColor = MainApp.SettingColor;
            this.panelDiskRestNormal.Controls.Add(this.comboDiskRestNormal);
            this.panelDiskRestNormal.Controls.Add(this.labelDiskRestNormal);
            this.panelDiskRestNormal.Location = new System.Drawing.Point(18, 156);
            this.panelDiskRestNormal.Name = "panelDiskRestNormal";
            this.panelDiskRestNormal.Size = new System.Drawing.Size(675, 32);
            this.panelDiskRestNormal.TabIndex = 4;
            // 
            // comboDiskRestNormal
            // 
            this.comboDiskRestNormal.DropDownHeight = 180;
            this.comboDiskRestNormal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDiskRestNormal.Enabled = false;
            this.comboDiskRestNormal.FormattingEnabled = true;
            this.comboDiskRestNormal.IntegralHeight = false;
            this.comboDiskRestNormal.Location = new System.Drawing.Point(295, 6);
            this.comboDiskRestNormal.Name = "comboDiskRestNormal";
            this.comboDiskRestNormal.Size = new System.Drawing.Size(130, 21);
            this.comboDiskRestNormal.TabIndex = 1;
            // 
            // labelDiskRestNormal
            // 
            this.labelDiskRestNormal.BackColor = MainApp.TitleColor;
            this.labelDiskRestNormal.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelDiskRestNormal.ForeColor = System.Drawing.Color.White;
            this.labelDiskRestNormal.Location = new System.Drawing.Point(0, 0);
            this.labelDiskRestNormal.Name = "labelDiskRestNormal";
            this.labelDiskRestNormal.Padding = new System.Windows.Forms.Padding(30, 0, 5, 0);
            this.labelDiskRestNormal.Size = new System.Drawing.Size(280, 32);
            this.labelDiskRestNormal.TabIndex = 0;
            this.labelDiskRestNormal.Text = "通常録画領域";
            this.labelDiskRestNormal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDiskRest
            // 
            this.labelDiskRest.BackColor = MainApp.TitleColor;
            this.labelDiskRest.ForeColor = System.Drawing.Color.White;
            this.labelDiskRest.Location = new System.Drawing.Point(18, 122);
            this.labelDiskRest.Name = "labelDiskRest";
            this.labelDiskRest.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelDiskRest.Size = new System.Drawing.Size(675, 32);
            this.labelDiskRest.TabIndex = 3;
            this.labelDiskRest.Text = "残容量警告";
            this.labelDiskRest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelDiskRestEvent
            // 
            this.panelDiskRestEvent.BackColor = MainApp.SettingColor;
            this.panelDiskRestEvent.Controls.Add(this.comboDiskRestEvent);
            this.panelDiskRestEvent.Controls.Add(this.labelDiskRestEvent);
            this.panelDiskRestEvent.Location = new System.Drawing.Point(18, 190);
            this.panelDiskRestEvent.Name = "panelDiskRestEvent";
            this.panelDiskRestEvent.Size = new System.Drawing.Size(675, 32);
            this.panelDiskRestEvent.TabIndex = 5;
            // 
            // comboDiskRestEvent
            // 
            this.comboDiskRestEvent.DropDownHeight = 180;
            this.comboDiskRestEvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDiskRestEvent.Enabled = false;
            this.comboDiskRestEvent.FormattingEnabled = true;
            this.comboDiskRestEvent.IntegralHeight = false;
            this.comboDiskRestEvent.Location = new System.Drawing.Point(295, 6);
            this.comboDiskRestEvent.Name = "comboDiskRestEvent";
            this.comboDiskRestEvent.Size = new System.Drawing.Size(130, 21);
            this.comboDiskRestEvent.TabIndex = 1;
            // 
            // labelDiskRestEvent
            // 
            this.labelDiskRestEvent.BackColor = MainApp.TitleColor;
            this.labelDiskRestEvent.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelDiskRestEvent.ForeColor = System.Drawing.Color.White;
            this.labelDiskRestEvent.Location = new System.Drawing.Point(0, 0);
            this.labelDiskRestEvent.Name = "labelDiskRestEvent";
            this.labelDiskRestEvent.Padding = new System.Windows.Forms.Padding(30, 0, 5, 0);
            this.labelDiskRestEvent.Size = new System.Drawing.Size(280, 32);
            this.labelDiskRestEvent.TabIndex = 0;
            this.labelDiskRestEvent.Text = "イベント録画領域";
            this.labelDiskRestEvent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelDiskHourMeter
            // 
            this.panelDiskHourMeter.BackColor = MainApp.SettingColor;
            this.panelDiskHourMeter.Controls.Add(this.comboDiskHourMeter);
            this.panelDiskHourMeter.Controls.Add(this.labelDiskHourMeter);
            this.panelDiskHourMeter.Location = new System.Drawing.Point(18, 224);
            this.panelDiskHourMeter.Name = "panelDiskHourMeter";
            this.panelDiskHourMeter.Size = new System.Drawing.Size(675, 32);
            this.panelDiskHourMeter.TabIndex = 6;
            // 
            // comboDiskHourMeter
            // 
            this.comboDiskHourMeter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDiskHourMeter.Enabled = false;
            this.comboDiskHourMeter.FormattingEnabled = true;
            this.comboDiskHourMeter.Location = new System.Drawing.Point(295, 6);
            this.comboDiskHourMeter.Name = "comboDiskHourMeter";
            this.comboDiskHourMeter.Size = new System.Drawing.Size(130, 21);
            this.comboDiskHourMeter.TabIndex = 1;
            // 
            // labelDiskHourMeter
            // 
            this.labelDiskHourMeter.BackColor = MainApp.TitleColor;
            this.labelDiskHourMeter.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelDiskHourMeter.ForeColor = System.Drawing.Color.White;
            this.labelDiskHourMeter.Location = new System.Drawing.Point(0, 0);
            this.labelDiskHourMeter.Name = "labelDiskHourMeter";
            this.labelDiskHourMeter.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelDiskHourMeter.Size = new System.Drawing.Size(280, 32);
            this.labelDiskHourMeter.TabIndex = 0;
            this.labelDiskHourMeter.Text = "アワーメーター警告";
            this.labelDiskHourMeter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDiskDel
            // 
            this.labelDiskDel.BackColor = MainApp.TitleColor;
            this.labelDiskDel.ForeColor = System.Drawing.Color.White;
            this.labelDiskDel.Location = new System.Drawing.Point(18, 258);
            this.labelDiskDel.Name = "labelDiskDel";
            this.labelDiskDel.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelDiskDel.Size = new System.Drawing.Size(675, 32);
            this.labelDiskDel.TabIndex = 7;
            this.labelDiskDel.Text = "データ消去";
            this.labelDiskDel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelDiskDelAuto
            // 
            this.panelDiskDelAuto.BackColor = MainApp.SettingColor;
            this.panelDiskDelAuto.Controls.Add(this.comboDiskDelAuto);
            this.panelDiskDelAuto.Controls.Add(this.labelDiskDelAuto);
            this.panelDiskDelAuto.Location = new System.Drawing.Point(18, 292);
            this.panelDiskDelAuto.Name = "panelDiskDelAuto";
            this.panelDiskDelAuto.Size = new System.Drawing.Size(675, 32);
            this.panelDiskDelAuto.TabIndex = 8;
            // 
            // comboDiskDelAuto
            // 
            this.comboDiskDelAuto.DropDownHeight = 315;
            this.comboDiskDelAuto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDiskDelAuto.Enabled = false;
            this.comboDiskDelAuto.FormattingEnabled = true;
            this.comboDiskDelAuto.IntegralHeight = false;
            this.comboDiskDelAuto.Location = new System.Drawing.Point(295, 6);
            this.comboDiskDelAuto.Name = "comboDiskDelAuto";
            this.comboDiskDelAuto.Size = new System.Drawing.Size(130, 21);
            this.comboDiskDelAuto.TabIndex = 1;
            // 
            // labelDiskDelAuto
            // 
            this.labelDiskDelAuto.BackColor = MainApp.TitleColor;
            this.labelDiskDelAuto.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelDiskDelAuto.ForeColor = System.Drawing.Color.White;
            this.labelDiskDelAuto.Location = new System.Drawing.Point(0, 0);
            this.labelDiskDelAuto.Name = "labelDiskDelAuto";
            this.labelDiskDelAuto.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelDiskDelAuto.Size = new System.Drawing.Size(280, 32);
            this.labelDiskDelAuto.TabIndex = 0;
            this.labelDiskDelAuto.Text = "ディスク自動消去";
            this.labelDiskDelAuto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PageRecMainDisk
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add(this.panelDiskDelAuto);
            this.Controls.Add(this.labelDiskDel);
            this.Controls.Add(this.labelDiskRest);
            this.Controls.Add(this.labelDiskEnd);
            this.Controls.Add(this.panelDiskHourMeter);
            this.Controls.Add(this.panelDiskRestEvent);
            this.Controls.Add(this.panelDiskRestNormal);
            this.Controls.Add(this.panelDiskEndEvent);
            this.Controls.Add(this.panelDiskEndNormal);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.Name = "PageRecMainDisk";
            this.Load += new System.EventHandler(this.PageRecMainDisk_Load);
            this.panelDiskEndNormal.ResumeLayout(false);
            this.panelDiskEndEvent.ResumeLayout(false);
            this.panelDiskEndEvent.PerformLayout();
            this.panelDiskRestNormal.ResumeLayout(false);
            this.panelDiskRestEvent.ResumeLayout(false);
            this.panelDiskHourMeter.ResumeLayout(false);
            this.panelDiskDelAuto.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
