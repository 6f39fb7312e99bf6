/*
 * Builds a settings page that lists 32 terminals in two columns of 16 rows. Each row pairs a
 * recording-camera choice, a preset text and an output-terminal choice. The designer creates one
 * header panel and one row panel as templates. The Load handler clones them into the table, fills
 * the template combo boxes from property options 65 and 69, and reads each row's current values
 * from MainApp.PropRec. SaveProperties checks every row before writing any, then stores only
 * changed values through m_almTrmSetting, which both methods share.
 */
#region Using declarations

using System;

using Lorvolin.Bus.AdminConsole.PropEditorNV;

using Lorvolin.Bus.AdminConsole.AcCommon;

using Lorvolin.Bus.AdminConsole.AcForms;
using System.Drawing;
using System.Windows.Forms;

#endregion Using declarations

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    public class PageRecEveTrm : CommonPageSetup
    {
        #region constants

        /// <summary>
        /// RowNum times ColumnNum must equal NumOfPage: Load fills m_almTrmSetting by index
        /// column*RowNum+row over that grid, and its numbering loop then reads every entry of the
        /// array.
        /// </summary>
        protected enum NumDefines
        {
            Dummy = 0,
            RowNum      =  16,
            ColumnNum   =  2,
            NumOfPage   =  32,
        }

        #endregion constants

        #region Enumerations

        /// <summary>
        /// Text ids passed to MainApp.WordCtrl.GetWord in the constructor to set the label captions
        /// for the current language.
        /// </summary>
        protected enum WordIds
        {
            Dummy       = 0,
            TrmAlarmTbl = 2232001,
            Trm         = 2232001,
            RecCam      = 2232002,
            Preset      = 2232003,
            OutputTrm   = 2232004,
            TrmNo       = 2100014,

        };

        #endregion Enumerations

        #region constructor

        /// <summary>
        /// The localized captions are set on the template controls, which Load later clones. The
        /// two templates themselves are hidden, so only the copies built in Load appear in the
        /// table.
        /// </summary>
        public PageRecEveTrm()
        {
            InitializeComponent();
            labelTrmAlarmTbl.Text       = MainApp.WordCtrl.GetWord((int)WordIds.TrmAlarmTbl);
            labelTrm.Text               = MainApp.WordCtrl.GetWord((int)WordIds.Trm         );
            labelRecCam.Text            = MainApp.WordCtrl.GetWord((int)WordIds.RecCam      );
            labelPreset.Text            = MainApp.WordCtrl.GetWord((int)WordIds.Preset      );
            labelOutputTrm.Text         = MainApp.WordCtrl.GetWord((int)WordIds.OutputTrm   );
            labelTrmNo.Text             = MainApp.WordCtrl.GetWord((int)WordIds.TrmNo       );

            panelTitle.Visible=false;
            panelCmdAlarmLst.Visible=false;

        }
        #endregion constructor

        #region Protected Method
        /// <summary>
        /// Korean languages get the standard face at one point below the standard size and have
        /// combo box properties applied with 500. Any other language falls back to the base
        /// behavior.
        /// </summary>
        protected override void ApplyStandardFormProperty()
        {
            if ( (AcCommon.SharedInstance.Language == AcCommon.WordingCtrl.LanguageType.KoreaCHAR)
              || (AcCommon.SharedInstance.Language == AcCommon.WordingCtrl.LanguageType.KoreaHANGEUL) )
            {
                UpdateFontAll(this, AcCommon.SharedInstance.StdFontFaceName, AcCommon.SharedInstance.StdFontSize - 1f );
                SetComboboxProperties(this,500);
            }
            else
            {
                base.ApplyStandardFormProperty();
            }
        }
        #endregion Protected Method

        #region Events
        private void PageRecEveTrm_Load(object sender, EventArgs e)
        {
            int[] options = null;
            int iProp = 0;
            int i = 0;
            int j = 0;
            System.Windows.Forms.Panel panel  ;
            AcForms.LabelExt labelTrmNo       ;
            AcForms.ComboBoxExt comboRecCam    ;
            AcForms.TextBoxExt txtPreset       ;
            AcForms.ComboBoxExt comboOutputTrm ;

            // Header row: one copy of panelTitle per column, shifted right by one panel width each
            // time. With panelTitle at (8,38) and 335 wide, column 1 lands at x=343.
            for ( i=0; i < (int)NumDefines.ColumnNum; i++ )
            {
                panel = new System.Windows.Forms.Panel();
                panel.Location   = new System.Drawing.Point( i * panelTitle.Width + panelTitle.Location.X, panelTitle.Location.Y );
                panel.Size     = panelTitle.Size   ;
                panel.BorderStyle = panelTitle.BorderStyle;
                LabelExt labelTrm = this.labelTrm.Clone();
                LabelExt labelRecCam = this.labelRecCam.Clone();
                LabelExt labelPreset = this.labelPreset.Clone();
                LabelExt labelOutputTrm = this.labelOutputTrm.Clone();
                panel.Controls.Add(labelTrm);
                panel.Controls.Add(labelRecCam);
                panel.Controls.Add(labelPreset);
                panel.Controls.Add(labelOutputTrm);
                panelTrmAlarmTbl.Controls.Add(panel);
            }
            // One entry per terminal, filled by the row loop below.
            m_almTrmSetting = new AlarmSetInfo[(int)NumDefines.NumOfPage];

            // Applies property 68's text settings to the preset template before the row loop
            // clones it.
            CommonControl.SetTextProperty( 68, this.txtPreset );

            iProp = 65;
            // GetOption fills options by ref. Each option value becomes a combo item whose text is
            // GetString for that option, and this happens before the template is cloned for every
            // row.
            MainApp.PropRec.GetOption(iProp, ref options);
            for (i = 0; i < options.Length; i++)
            {
                this.comboRecCam.Add(options[i], MainApp.PropRec.GetString(iProp, options[i]));
            }
            iProp = 69;
            MainApp.PropRec.GetOption(iProp, ref options);
            for (int k = 0; k < options.Length; k++)
            {
                this.comboOutputTrm.Add(options[k], MainApp.PropRec.GetString(iProp, options[k]));
            }
            for (i = 0; i < (int)NumDefines.ColumnNum; i++ )
            {
                for ( j=0; j < (int)NumDefines.RowNum; j++ )
                {
                    panel = new System.Windows.Forms.Panel();
                    // Rows stack with a one-pixel gap: y = row*(26+1)+82 and x = column*335+8. So
                    // column 1, row 3 sits at (343,163).
                    panel.Location   = new System.Drawing.Point( i * panelCmdAlarmLst.Width + panelCmdAlarmLst.Location.X, j * (panelCmdAlarmLst.Height+1) + panelCmdAlarmLst.Location.Y );
                    panel.Size     = panelCmdAlarmLst.Size   ;
                    panel.BorderStyle = panelCmdAlarmLst.BorderStyle;
                    labelTrmNo = this.labelTrmNo.Clone();
                    comboRecCam = this.comboRecCam.Clone();
                    txtPreset = this.txtPreset.Clone();
                    comboOutputTrm = this.comboOutputTrm.Clone();
                    panel.Controls.Add(labelTrmNo);
                    panel.Controls.Add(comboRecCam);
                    panel.Controls.Add(txtPreset);
                    panel.Controls.Add(comboOutputTrm);
                    panelTrmAlarmTbl.Controls.Add(panel);
                    // The index is column*RowNum+row, so column 1, row 3 is entry 19. The same
                    // index addresses properties 65, 68 and 69 here and in SaveProperties.
                    this.m_almTrmSetting[i*(int)NumDefines.RowNum+j] = new AlarmSetInfo(panel, labelTrmNo, comboRecCam, txtPreset, comboOutputTrm);

                    int recCam = 0;
                    MainApp.PropRec.GetValue(65, i * (int)NumDefines.RowNum + j, ref recCam);
                    this.m_almTrmSetting[i * (int)NumDefines.RowNum + j].ComboRecCam.SetInternalVal(recCam);

                    string pst = null;
                    MainApp.PropRec.GetValue(68, i * (int)NumDefines.RowNum + j, ref pst);
                    this.m_almTrmSetting[i * (int)NumDefines.RowNum + j].TxtPreset.Text = pst;

                    int outputTrm = 0;
                    MainApp.PropRec.GetValue(69, i * (int)NumDefines.RowNum + j, ref outputTrm);
                    this.m_almTrmSetting[i * (int)NumDefines.RowNum + j].ComboOutTrm.SetInternalVal(outputTrm);
                }
            }
            // 32 ch
            for ( i=0; i < this.m_almTrmSetting.Length; i++ )
            {
                // Terminal numbers shown are one-based, so entry 19 shows 20.
                int n = i+1;
                this.m_almTrmSetting[i].LabelIndex.Text = n.ToString();
            }
        }
        #endregion Events
#region IPropertyPage メンバ

        /// <summary>
        /// Works in two passes. The first checks all rows in order and stops at the first failing
        /// value, shows the error on its control and returns false before anything is written. The
        /// second compares each value with what PropRec holds and writes only those that differ,
        /// setting IsChanged for each write. Returns true once all rows are stored.
        /// </summary>
        public override bool SaveProperties()
        {
            int result = 0;
            
            for ( int i=0; i < this.m_almTrmSetting.Length; i++ ) {

                result = MainApp.PropRec.CheckValue(65, this.m_almTrmSetting[i].ComboRecCam.GetInternalVal());
                if ( 0 != result ) {

                    CommonControl.Error(this, this.m_almTrmSetting[i].ComboRecCam, result);
                    return false;
                }
                // The preset check receives the row's selected camera along with the text, so a
                // preset is judged against that camera.
                result = MainApp.PropRec.CheckValue(68, this.m_almTrmSetting[i].ComboRecCam.GetInternalVal(), this.m_almTrmSetting[i].TxtPreset.Text);
                if ( 0 != result ) {

                    CommonControl.Error(this, this.m_almTrmSetting[i].TxtPreset, result);
                    return false;
                }
                result = MainApp.PropRec.CheckValue(69, this.m_almTrmSetting[i].ComboOutTrm.GetInternalVal());
                
                if ( 0 != result ) {

                    CommonControl.Error(this, this.m_almTrmSetting[i].ComboOutTrm, result);
                    return false;
                }
            }

            for ( int i=0; i < this.m_almTrmSetting.Length; i++ ) {

                int iProp = 0;
                // iProp is reused for property 69 below; each GetValue refills it by ref before
                // its comparison.
                MainApp.PropRec.GetValue(65, i, ref iProp );
                if ( this.m_almTrmSetting[i].ComboRecCam.GetInternalVal() != iProp )
                {
                    MainApp.PropRec.SetValue(65, i , this.m_almTrmSetting[i].ComboRecCam.GetInternalVal());
                    MainApp.PropRec.IsChanged=true;
                }

                string pstProp = null;
                MainApp.PropRec.GetValue(68, i, ref pstProp );
                if ( this.m_almTrmSetting[i].TxtPreset.Text != pstProp )
                {
                    MainApp.PropRec.SetValue(68, i , this.m_almTrmSetting[i].TxtPreset.Text);
                    MainApp.PropRec.IsChanged=true;
                }

                MainApp.PropRec.GetValue(69, i, ref iProp );
                if ( this.m_almTrmSetting[i].ComboOutTrm.GetInternalVal() != iProp )
                {
                    MainApp.PropRec.SetValue(69, i , this.m_almTrmSetting[i].ComboOutTrm.GetInternalVal());
                    MainApp.PropRec.IsChanged=true;
                }
            }
            return true;
        }
#endregion
#region "Instances"
        /// <summary>
        /// One AlarmSetInfo per terminal, in the column*RowNum+row order set in Load. It is null
        /// until Load runs, and SaveProperties reads its Length, so Load must come first.
        /// </summary>
        protected AlarmSetInfo[] m_almTrmSetting = null;
        protected LinkLabel[] m_pageLinks = null;
#endregion //Instances

        #region Components Initialize
        private Lorvolin.Bus.AdminConsole.AcForms.LabelExt labelTrmAlarmTbl;
        private System.Windows.Forms.Panel panelTrmAlarmTbl;
        private Lorvolin.Bus.AdminConsole.AcForms.LabelExt labelOutputTrm;
        /// <summary>
        /// Template row whose four controls are cloned for every terminal row; hidden by the
        /// constructor.
        /// </summary>
        private System.Windows.Forms.Panel panelCmdAlarmLst;
        private AcForms.ComboBoxExt comboOutputTrm;
        private AcForms.TextBoxExt txtPreset;
        private Lorvolin.Bus.AdminConsole.AcForms.LabelExt labelTrmNo;
        private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboRecCam;
        /// <summary>
        /// Template header whose labels are cloned once per column; hidden by the constructor.
        /// </summary>
        private System.Windows.Forms.Panel panelTitle;
        private Lorvolin.Bus.AdminConsole.AcForms.LabelExt labelPreset;
        private AcForms.LabelExt labelRecCam;
        private AcForms.LabelExt labelTrm;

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
            // Only the designer container is disposed here, and only on the disposing path.
            if (disposing && ( components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTrmAlarmTbl = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.panelTrmAlarmTbl = new System.Windows.Forms.Panel();
            this.panelCmdAlarmLst = new System.Windows.Forms.Panel();
            this.comboOutputTrm = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.txtPreset = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelTrmNo = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.comboRecCam = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.labelOutputTrm = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.labelPreset = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.labelRecCam = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.labelTrm = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.panelTrmAlarmTbl.SuspendLayout();
            this.panelCmdAlarmLst.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTrmAlarmTbl
            // 
            this.labelTrmAlarmTbl.BackColor = MainApp.TitleColor;
            this.labelTrmAlarmTbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTrmAlarmTbl.FixedDraw = false;
            this.labelTrmAlarmTbl.ForeColor = System.Drawing.Color.White;
            this.labelTrmAlarmTbl.Location = new System.Drawing.Point(0, 0);
            this.labelTrmAlarmTbl.Name = "labelTrmAlarmTbl";
            this.labelTrmAlarmTbl.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelTrmAlarmTbl.Size = new System.Drawing.Size(680, 32);
            this.labelTrmAlarmTbl.TabIndex = 0;
            this.labelTrmAlarmTbl.Text = "端子アラーム設定";
            this.labelTrmAlarmTbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelTrmAlarmTbl
            // 
            this.panelTrmAlarmTbl.BackColor = MainApp.SettingColor;
            this.panelTrmAlarmTbl.Controls.Add(this.panelCmdAlarmLst);
            this.panelTrmAlarmTbl.Controls.Add(this.panelTitle);
            this.panelTrmAlarmTbl.Controls.Add(this.labelTrmAlarmTbl);
            this.panelTrmAlarmTbl.Location = new System.Drawing.Point(18, 20);
            this.panelTrmAlarmTbl.Name = "panelTrmAlarmTbl";
            this.panelTrmAlarmTbl.Size = new System.Drawing.Size(680, 531);
            this.panelTrmAlarmTbl.TabIndex = 1;
            // 
            // panelCmdAlarmLst
            // 
            this.panelCmdAlarmLst.Controls.Add(this.comboOutputTrm);
            this.panelCmdAlarmLst.Controls.Add(this.txtPreset);
            this.panelCmdAlarmLst.Controls.Add(this.labelTrmNo);
            this.panelCmdAlarmLst.Controls.Add(this.comboRecCam);
            this.panelCmdAlarmLst.Location = new System.Drawing.Point(8, 82);
            this.panelCmdAlarmLst.Name = "panelCmdAlarmLst";
            this.panelCmdAlarmLst.Size = new System.Drawing.Size(335, 26);
            this.panelCmdAlarmLst.TabIndex = 21;
            // 
            // comboOutputTrm
            // 
            this.comboOutputTrm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboOutputTrm.FormattingEnabled = true;
            this.comboOutputTrm.Location = new System.Drawing.Point(252, 3);
            this.comboOutputTrm.Name = "comboOutputTrm";
            this.comboOutputTrm.Size = new System.Drawing.Size(76, 21);
            this.comboOutputTrm.TabIndex = 3;
            // 
            // txtPreset
            // 
            this.txtPreset.EnableCopyPaste = true;
            this.txtPreset.LimitedMode = true;
            this.txtPreset.Location = new System.Drawing.Point(164, 3);
            this.txtPreset.Name = "txtPreset";
            this.txtPreset.Size = new System.Drawing.Size(76, 20);
            this.txtPreset.TabIndex = 2;
            this.txtPreset.ValidCharcters = "";
            // 
            // labelTrmNo
            // 
            this.labelTrmNo.BackColor = MainApp.SettingColor;
            this.labelTrmNo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelTrmNo.Location = new System.Drawing.Point(0, 0);
            this.labelTrmNo.Name = "labelTrmNo";
            this.labelTrmNo.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelTrmNo.Size = new System.Drawing.Size(50, 26);
            this.labelTrmNo.TabIndex = 9;
            this.labelTrmNo.Text = "1";
            this.labelTrmNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboRecCam
            // 
            this.comboRecCam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRecCam.FormattingEnabled = true;
            this.comboRecCam.Location = new System.Drawing.Point(56, 3);
            this.comboRecCam.Name = "comboRecCam";
            this.comboRecCam.Size = new System.Drawing.Size(96, 21);
            this.comboRecCam.TabIndex = 1;
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = MainApp.SettingColor;
            this.panelTitle.Controls.Add(this.labelOutputTrm);
            this.panelTitle.Controls.Add(this.labelPreset);
            this.panelTitle.Controls.Add(this.labelRecCam);
            this.panelTitle.Controls.Add(this.labelTrm);
            this.panelTitle.Location = new System.Drawing.Point(8, 38);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(335, 44);
            this.panelTitle.TabIndex = 20;
            // 
            // labelOutputTrm
            // 
            this.labelOutputTrm.BackColor = MainApp.SettingColor;
            this.labelOutputTrm.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelOutputTrm.Location = new System.Drawing.Point(247, 0);
            this.labelOutputTrm.Name = "labelOutputTrm";
            this.labelOutputTrm.Size = new System.Drawing.Size(88, 44);
            this.labelOutputTrm.TabIndex = 19;
            this.labelOutputTrm.Text = "出力端子";
            this.labelOutputTrm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPreset
            // 
            this.labelPreset.BackColor = MainApp.SettingColor;
            this.labelPreset.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPreset.Location = new System.Drawing.Point(158, 0);
            this.labelPreset.Margin = new System.Windows.Forms.Padding(0);
            this.labelPreset.Name = "labelPreset";
            this.labelPreset.Size = new System.Drawing.Size(88, 44);
            this.labelPreset.TabIndex = 9;
            this.labelPreset.Text = "プリセット";
            this.labelPreset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRecCam
            // 
            this.labelRecCam.BackColor = MainApp.SettingColor;
            this.labelRecCam.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelRecCam.Location = new System.Drawing.Point(50, 0);
            this.labelRecCam.Name = "labelRecCam";
            this.labelRecCam.Size = new System.Drawing.Size(108, 44);
            this.labelRecCam.TabIndex = 9;
            this.labelRecCam.Text = "録画カメラ";
            this.labelRecCam.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTrm
            // 
            this.labelTrm.AutoEllipsis = true;
            this.labelTrm.BackColor = MainApp.SettingColor;
            this.labelTrm.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTrm.FixedDraw = false;
            this.labelTrm.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelTrm.Location = new System.Drawing.Point(0, 0);
            this.labelTrm.Name = "labelTrm";
            this.labelTrm.Size = new System.Drawing.Size(50, 44);
            this.labelTrm.TabIndex = 9;
            this.labelTrm.Text = "端子";
            this.labelTrm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PageRecEveTrm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add(this.panelTrmAlarmTbl);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.Name = "PageRecEveTrm";
            this.Load += new System.EventHandler(this.PageRecEveTrm_Load);
            this.panelTrmAlarmTbl.ResumeLayout(false);
            this.panelCmdAlarmLst.ResumeLayout(false);
            this.panelCmdAlarmLst.PerformLayout();
            this.panelTitle.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer Generated Code
        #endregion Component Initialize
    }

}
