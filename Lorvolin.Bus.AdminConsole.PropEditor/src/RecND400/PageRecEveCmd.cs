/*
 * Shows a two-column grid of 32 command alarm rows, each with a number label, a recording camera
 * combo, a preset text box and an output terminal combo, and pages those rows over entries of
 * MainApp.PropRec arrays 103, 105 and 106. The designer builds one header panel and one row panel
 * that stay hidden and act as templates; Load clones them into 2 headers and 32 rows, then shows
 * page 0. Every round trip goes through the shared m_pageNo: CheckItem validates the visible rows,
 * SetItem writes them back to entries m_pageNo * 32 + i, and GetItem reads the entries for the new
 * page. A page link click and SaveProperties both run CheckItem before SetItem, so invalid input
 * is never written.
 */
#region using

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.Sockets;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcFileIO;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcDocument;
using System.Windows.Forms.VisualStyles;
using Lorvolin.Bus.AdminConsole.PropEditorNV;
using Lorvolin.Bus.AdminConsole.PropEditorNX;
using Lorvolin.Bus.AdminConsole.PropEditorNU;
using Lorvolin.Bus.AdminConsole.PropEditorNXADL;

#endregion

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    public class PageRecEveCmd : CommonPageSetup
    {
        /// <summary>
        /// Grid shape. NumOfPage must equal RowNum * ColumnNum (16 * 2 = 32), because Load fills
        /// m_almCmdSetting at column * RowNum + row inside an array of NumOfPage slots.
        /// </summary>
        protected enum NumDefines
        {
            Dummy = 0,
            RowNum = 16,
            ColumnNum = 2,
            NumOfPage = 32
        }

        protected enum WordIds
        {
            Dummy = 0,
            CmdAlarmTbl = 2234001,
            Cmd = 2234002,
            RecCam = 2234003,
            Preset = 2234004,
            OutputTrm = 2234005,
            CmdNo = 2100014,
        }

        private System.Windows.Forms.Panel panelCmdAlarmTbl;
        private System.Windows.Forms.Label labelCmdAlarmTbl;
        private LabelExt labelOutputTrm;
        private Panel panelCmdAlarmLst;
        private ComboBoxExt comboOutputTrm;
        private TextBoxExt txtPreset;
        private LabelExt labelCmdNo;
        private ComboBoxExt comboRecCam;
        private Panel panelTitle;
        private LabelExt labelPreset;
        private LabelExt labelRecCam;
        private LabelExt labelCmd;
        private Panel panelPageLink;
        private LinkLabel linkLabelPage2;
        private LinkLabel linkLabelPage1;
        /// <summary> 必要なデザイナ変数です。 </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// One entry per visible row, indexed column * 16 + row, so index 0..15 is the left column
        /// and 16..31 the right. Its length also serves as the page stride in SetItem and GetItem.
        /// </summary>
        protected AlarmSetInfo[] m_almCmdSetting = null;
        /// <summary>
        /// Page links in page order. Each link's Tag holds its index here, and that index becomes
        /// m_pageNo when the link is clicked.
        /// </summary>
        protected LinkLabel[] m_pageLinks = null;
        /// <summary>
        /// Zero-based page shown in the grid, and the base of every property entry index (m_pageNo
        /// * 32 + row).
        /// </summary>
        protected int m_pageNo = 0;

        public PageRecEveCmd()
        {
            InitializeComponent();

            // The template labels get their localized text here, before Load clones them into the
            // header and row panels.
            labelCmdAlarmTbl.Text = MainApp.WordCtrl.GetWord((int)WordIds.CmdAlarmTbl);
            labelCmd.Text = MainApp.WordCtrl.GetWord((int)WordIds.Cmd);
            labelRecCam.Text = MainApp.WordCtrl.GetWord((int)WordIds.RecCam);
            labelPreset.Text = MainApp.WordCtrl.GetWord((int)WordIds.Preset);
            labelOutputTrm.Text = MainApp.WordCtrl.GetWord((int)WordIds.OutputTrm);
            labelCmdNo.Text = MainApp.WordCtrl.GetWord((int)WordIds.CmdNo);

            // The order here defines the page numbers: linkLabelPage1 is page 0 and linkLabelPage2
            // is page 1.
            m_pageLinks = new LinkLabel[] { linkLabelPage1, linkLabelPage2 };

            for (int i = 0; i < m_pageLinks.Length; i++)
            {
                m_pageLinks[i].LinkClicked += new LinkLabelLinkClickedEventHandler(PageIndex_LinkClick);
                m_pageLinks[i].Tag = i;
            }

            // Both panels are only templates for cloning. The visible header and row panels are
            // separate copies that Load adds to panelCmdAlarmTbl.
            panelTitle.Visible = false;
            panelCmdAlarmLst.Visible = false;
        }

        protected override void ApplyStandardFormProperty()
        {
            // For Spanish and Portuguese the whole page uses the standard font face one point
            // smaller, and the combos get extra setup, in place of the base class behavior.
            if((AcCommon.WordingCtrl.LanguageType.Spanish == AcCommon.SharedInstance.Language)||
               (AcCommon.WordingCtrl.LanguageType.Portuguese == AcCommon.SharedInstance.Language))
            {
                // フォントフェイスとフォントサイズを合わせる
                UpdateFontAll(this, AcCommon.SharedInstance.StdFontFaceName, AcCommon.SharedInstance.StdFontSize - 1 );
                SetComboboxProperties(this, 500);
            }
            else
            {
                base.ApplyStandardFormProperty();
            }
        }

        private void PageRecEveCmd_Load(object sender, System.EventArgs e)
        {
            int[] iOption = null;

            // Panel生成
            for (int lpHeader = 0; lpHeader < (int)NumDefines.ColumnNum; lpHeader++)
            {
                Panel panelNewHeader = new Panel();
                // Headers sit side by side one template width apart. Column 1 lands at x = 335 + 8
                // = 343, with the template's own y of 33.
                panelNewHeader.Location = new Point(lpHeader * panelTitle.Width + panelTitle.Location.X, panelTitle.Location.Y);
                panelNewHeader.Size = panelTitle.Size;
                panelNewHeader.BorderStyle = panelTitle.BorderStyle;

                LabelExt _labelCmd = labelCmd.Clone();
                LabelExt _labelRecCam = labelRecCam.Clone();
                LabelExt _labelPreset = labelPreset.Clone();
                LabelExt _labelOutputTrm = labelOutputTrm.Clone();

                panelNewHeader.Controls.Add(_labelCmd);
                panelNewHeader.Controls.Add(_labelRecCam);
                panelNewHeader.Controls.Add(_labelPreset);
                panelNewHeader.Controls.Add(_labelOutputTrm);

                panelCmdAlarmTbl.Controls.Add(panelNewHeader);
            }

            // コンボボックス他を32個生成する
            m_almCmdSetting = new AlarmSetInfo[(int)NumDefines.NumOfPage];

            // 説明文ラベル
            CommonControl.SetTextProperty(105, txtPreset);

            // 録画カメラ用のコンボボックスを作成する
            int index = 103;

            // プロパティにオプションの値を格納
            MainApp.PropRec.GetOption(index, ref iOption);

            for (int j = 0; j < iOption.Length; j++)
            {
                // それぞれのコンボボックスに値をセット
                comboRecCam.Add(iOption[j], MainApp.PropRec.GetString(index, iOption[j]));
            }

            index = 106;
            MainApp.PropRec.GetOption(index, ref iOption);

            for (int j = 0; j < iOption.Length; j++)
            {
                // それぞれのコンボボックスに値をセット
                comboOutputTrm.Add(iOption[j], MainApp.PropRec.GetString(index, iOption[j]));
            }

            // コマンドNO
            for (int lpHeader = 0; lpHeader < (int)NumDefines.ColumnNum; lpHeader++)
            {
                for (int lpNum = 0; lpNum < (int)NumDefines.RowNum; lpNum++)
                {
                    // コマンドアラーム録画用のパネルを作成
                    Panel labelBaseCalender = new Panel();

                    // Rows stack with a 1-pixel gap. Column 1, row 3 lands at x = 1 * 335 + 8 =
                    // 343 and y = 3 * (26 + 1) + 77 = 158.
                    labelBaseCalender.Location = new Point(lpHeader * panelCmdAlarmLst.Width + panelCmdAlarmLst.Location.X,
                                                    lpNum * (panelCmdAlarmLst.Height + 1) + panelCmdAlarmLst.Location.Y);
                    labelBaseCalender.Size = panelCmdAlarmLst.Size;

                    labelBaseCalender.BorderStyle = panelCmdAlarmLst.BorderStyle;
                    labelBaseCalender.TabIndex = 0;

                    // No表示ラベル
                    LabelExt labelIndexCalender = labelCmdNo.Clone();

                    // 録画カメラ用のコンボボックスを作成する
                    ComboBoxExt comboRec = comboRecCam.Clone();

                    // 説明文ラベル
                    TextBoxExt txtPresetCalender = txtPreset.Clone();

                    // 出力端子用のコンボボックスを作成する
                    ComboBoxExt comboAlmCalender = comboOutputTrm.Clone();

                    labelBaseCalender.Controls.Add(labelIndexCalender);
                    labelBaseCalender.Controls.Add(comboRec);
                    labelBaseCalender.Controls.Add(txtPresetCalender);
                    labelBaseCalender.Controls.Add(comboAlmCalender);
                    panelCmdAlarmTbl.Controls.Add(labelBaseCalender);

                    m_almCmdSetting[lpHeader * (int)NumDefines.RowNum + lpNum] = new AlarmSetInfo(
                                                                                        labelBaseCalender,
                                                                                        labelIndexCalender,
                                                                                        comboRec,
                                                                                        txtPresetCalender,
                                                                                        comboAlmCalender);
                }
            }

            // 32 * ページ数
            int iMaxArraySize = 0;
            // The length of array 107 sets how many pages exist, at 32 entries per page. A length
            // of 64 gives 2 pages, and 32 gives 1 page.
            MainApp.PropRec.GetArrayLength(107, ref iMaxArraySize);
            int iCmdAlarmRecMaxRecEntry = iMaxArraySize / (int)NumDefines.NumOfPage;

            // Links beyond the page count are hidden. The link panel is shrunk to end at the right
            // edge of the last usable link: 135 + 50 = 185 with two pages, 44 + 43 = 87 with one.
            // If the page count is 0, every link is hidden and the designer width of 224 stays.
            for (int pageIndex = 0; pageIndex < m_pageLinks.Length; pageIndex++)
            {
                if (pageIndex < iCmdAlarmRecMaxRecEntry)
                {
                    panelPageLink.Size = new Size(m_pageLinks[pageIndex].Location.X + m_pageLinks[pageIndex].Size.Width, panelPageLink.Size.Height);
                }
                else
                {
                    m_pageLinks[pageIndex].Visible = false;
                }
            }

            // 画面中央に寄せて配置する
            panelPageLink.Location = new Point((panelCmdAlarmTbl.Size.Width / 2 - panelPageLink.Size.Width / 2), panelPageLink.Location.Y);

            // ChangeItemPage must run first, so the number labels and link states match page 0
            // before GetItem loads its values.
            ChangeItemPage();
            GetItem();
        }

        /// <summary>
        /// The order matters. SetItem must run while m_pageNo still names the old page, so edits
        /// land in the old page's entries. If CheckItem fails, the page and all edits stay as they
        /// are.
        /// </summary>
        private void PageIndex_LinkClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!CheckItem())
            {
                return;
            }

            SetItem();

            LinkLabel l = (LinkLabel)sender;
            m_pageNo = (int)l.Tag;
            ChangeItemPage();
            GetItem();
        }


        /// <summary>
        /// Renumbers the rows for the current page. On page 1, row 0 shows 1 * 32 + 0 + 1 = 33. All
        /// links are reset to clickable, and then the current page's link is disabled, taken out of
        /// the tab order and left without an underline. As a result, it shows as plain text in its
        /// black DisabledLinkColor.
        /// </summary>
        private void ChangeItemPage()
        {
            // No表示
            int noDis = 0;
            for (int lpNum = 0; lpNum < m_almCmdSetting.Length; lpNum++)
            {
                noDis = m_pageNo * (int)NumDefines.NumOfPage + lpNum + 1;
                m_almCmdSetting[lpNum].LabelIndex.Text = noDis.ToString();
            }

            // リンクラベルの動作をデフォルトに戻す
            for (int lpLink = 0; lpLink < m_pageLinks.Length; lpLink++)
            {
                for (int lpLinkNum = 0; lpLinkNum < m_pageLinks[lpLink].Links.Count; lpLinkNum++)
                {
                    m_pageLinks[lpLink].Links[lpLinkNum].Enabled = true;
                }
                m_pageLinks[lpLink].TabStop = true;
                m_pageLinks[lpLink].LinkBehavior = LinkBehavior.SystemDefault;
            }

            // 選択ページのリンクラベルの動作を常時下線にする
            for (int lpLinkNum = 0; lpLinkNum < m_pageLinks[m_pageNo].Links.Count; lpLinkNum++)
            {
                m_pageLinks[m_pageNo].Links[lpLinkNum].Enabled = false;
            }
            m_pageLinks[m_pageNo].TabStop = false;
            m_pageLinks[m_pageNo].LinkBehavior = LinkBehavior.NeverUnderline;
        }

        /// <summary>
        /// Checks the rows in order, and within each row the camera, then the preset, then the
        /// output terminal. It stops at the first nonzero code, reports it against that control
        /// through CommonControl.Error and returns false. It returns true only when all 32 rows
        /// pass.
        /// </summary>
        private bool CheckItem()
        {
            int checkret = 0;

            for (int lpCount = 0; lpCount < m_almCmdSetting.Length; lpCount++)
            {
                // 録画カメラ
                checkret = MainApp.PropRec.CheckValue(103, m_almCmdSetting[lpCount].ComboRecCam.GetInternalVal());
                if (0 != checkret)
                {
                    CommonControl.Error(this, m_almCmdSetting[lpCount].ComboRecCam, checkret);
                    return false;
                }

                // 説明文篇
                checkret = MainApp.PropRec.CheckValue(105,
                                                        m_almCmdSetting[lpCount].ComboRecCam.GetInternalVal(),
                                                        m_almCmdSetting[lpCount].TxtPreset.Text);
                if (0 != checkret)
                {
                    CommonControl.Error(this, m_almCmdSetting[lpCount].TxtPreset, checkret);
                    return false;
                }

                // 出力端子
                checkret = MainApp.PropRec.CheckValue(106, m_almCmdSetting[lpCount].ComboOutTrm.GetInternalVal());
                if (0 != checkret)
                {
                    CommonControl.Error(this, m_almCmdSetting[lpCount].ComboOutTrm, checkret);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the visible rows to entries m_pageNo * 32 + i. Each value is first read back and
        /// compared, so SetValue and IsChanged = true happen only for values that differ from what
        /// is stored.
        /// </summary>
        private void SetItem()
        {
            for (int i = 0; i < m_almCmdSetting.Length; i++)
            {
                int chkVal = 0;

                // 録画カメラ
                MainApp.PropRec.GetValue(103, m_pageNo * m_almCmdSetting.Length + i, ref chkVal);
                if (m_almCmdSetting[i].ComboRecCam.GetInternalVal() != chkVal)
                {
                    MainApp.PropRec.SetValue(103, m_pageNo * m_almCmdSetting.Length + i, m_almCmdSetting[i].ComboRecCam.GetInternalVal());
                    MainApp.PropRec.IsChanged = true;
                }

                // 説明文
                String chkPreset = null;
                MainApp.PropRec.GetValue(105, m_pageNo * m_almCmdSetting.Length + i, ref chkPreset);
                if (m_almCmdSetting[i].TxtPreset.Text != chkPreset)
                {
                    MainApp.PropRec.SetValue(105, m_pageNo * m_almCmdSetting.Length + i, m_almCmdSetting[i].TxtPreset.Text);
                    MainApp.PropRec.IsChanged = true;
                }

                // 出力端子
                MainApp.PropRec.GetValue(106, m_pageNo * m_almCmdSetting.Length + i, ref chkVal);
                if (m_almCmdSetting[i].ComboOutTrm.GetInternalVal() != chkVal)
                {
                    MainApp.PropRec.SetValue(106, m_pageNo * m_almCmdSetting.Length + i, m_almCmdSetting[i].ComboOutTrm.GetInternalVal());
                    MainApp.PropRec.IsChanged = true;
                }
            }
        }

        /// <summary>
        /// Reads entries m_pageNo * 32 + i for all three properties into the visible rows. This
        /// replaces whatever the controls held, so unsaved edits are lost unless SetItem ran first.
        /// </summary>
        private void GetItem()
        {
            for (int i = 0; i < m_almCmdSetting.Length; i++)
            {
                // 録画カメラ
                int valcam = 0;
                MainApp.PropRec.GetValue(103, m_pageNo * m_almCmdSetting.Length + i, ref valcam);
                m_almCmdSetting[i].ComboRecCam.SetInternalVal(valcam);

                // 説明文
                String preset = null;
                MainApp.PropRec.GetValue(105, m_pageNo * m_almCmdSetting.Length + i, ref preset);
                m_almCmdSetting[i].TxtPreset.Text = preset;

                // 出力端子
                int outTerm = 0;
                MainApp.PropRec.GetValue(106, m_pageNo * m_almCmdSetting.Length + i, ref outTerm);
                m_almCmdSetting[i].ComboOutTrm.SetInternalVal(outTerm);
            }
        }

        /// <summary>
        /// 保存可能チェック(妥当性チェック等行う場合は、チェック後の状態でtrue/falseを返します。
        /// </summary>
        /// <returns>True: 保存成功  False: 保存失敗</returns>
        public override bool SaveProperties()
        {
            // 保存時の値チェック
            if (!CheckItem())
            {
                // A validation failure has already been reported by CheckItem, and nothing is
                // written.
                return false;
            }

            // Only the current page is written here. Other pages were written when the user left
            // them by a page link.
            SetItem();
            return true;
        }

        /// <summary>使用されているすべてのリソースをクリーンアップします。</summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer component container is disposed here. The cloned panels belong to
            // panelCmdAlarmTbl's control collection.
            if (disposing && ( components != null ))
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
            this.panelCmdAlarmTbl = new System.Windows.Forms.Panel();
            this.panelPageLink = new System.Windows.Forms.Panel();
            this.linkLabelPage2 = new System.Windows.Forms.LinkLabel();
            this.linkLabelPage1 = new System.Windows.Forms.LinkLabel();
            this.panelCmdAlarmLst = new System.Windows.Forms.Panel();
            this.comboOutputTrm = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.txtPreset = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelCmdNo = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.comboRecCam = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.labelPreset = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.labelOutputTrm = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.labelRecCam = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.labelCmd = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.labelCmdAlarmTbl = new System.Windows.Forms.Label();
            this.panelCmdAlarmTbl.SuspendLayout();
            this.panelPageLink.SuspendLayout();
            this.panelCmdAlarmLst.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCmdAlarmTbl
            // 
            this.panelCmdAlarmTbl.BackColor = MainApp.SettingColor;
            this.panelCmdAlarmTbl.Controls.Add(this.panelPageLink);
            this.panelCmdAlarmTbl.Controls.Add(this.panelCmdAlarmLst);
            this.panelCmdAlarmTbl.Controls.Add(this.panelTitle);
            this.panelCmdAlarmTbl.Controls.Add(this.labelCmdAlarmTbl);
            this.panelCmdAlarmTbl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelCmdAlarmTbl.Location = new System.Drawing.Point(18, 20);
            this.panelCmdAlarmTbl.Name = "panelCmdAlarmTbl";
            this.panelCmdAlarmTbl.Size = new System.Drawing.Size(680, 541);
            this.panelCmdAlarmTbl.TabIndex = 2;

            this.panelPageLink.Controls.Add(this.linkLabelPage2);
            this.panelPageLink.Controls.Add(this.linkLabelPage1);
            this.panelPageLink.Location = new System.Drawing.Point(225, 512);
            this.panelPageLink.Name = "panelPageLink";
            this.panelPageLink.Size = new System.Drawing.Size(224, 23);
            this.panelPageLink.TabIndex = 19;
            // 
            // linkLabelPage2
            // 
            this.linkLabelPage2.AutoSize = true;
            this.linkLabelPage2.DisabledLinkColor = System.Drawing.Color.Black;
            this.linkLabelPage2.Location = new System.Drawing.Point(135, 5);
            this.linkLabelPage2.Name = "linkLabelPage2";
            this.linkLabelPage2.Size = new System.Drawing.Size(50, 13);
            this.linkLabelPage2.TabIndex = 16;
            this.linkLabelPage2.TabStop = true;
            this.linkLabelPage2.Text = "33 - 64";
            // 
            // linkLabelPage1
            // 
            this.linkLabelPage1.AutoSize = true;
            this.linkLabelPage1.DisabledLinkColor = System.Drawing.Color.Black;
            this.linkLabelPage1.Location = new System.Drawing.Point(44, 5);
            this.linkLabelPage1.Name = "linkLabelPage1";
            this.linkLabelPage1.Size = new System.Drawing.Size(43, 13);
            this.linkLabelPage1.TabIndex = 0;
            this.linkLabelPage1.TabStop = true;
            this.linkLabelPage1.Text = "1 - 32";
            // 
            // panelCmdAlarmLst
            // 
            this.panelCmdAlarmLst.BackColor = MainApp.SettingColor;
            this.panelCmdAlarmLst.Controls.Add(this.comboOutputTrm);
            this.panelCmdAlarmLst.Controls.Add(this.txtPreset);
            this.panelCmdAlarmLst.Controls.Add(this.labelCmdNo);
            this.panelCmdAlarmLst.Controls.Add(this.comboRecCam);
            this.panelCmdAlarmLst.Location = new System.Drawing.Point(8, 77);
            this.panelCmdAlarmLst.Name = "panelCmdAlarmLst";
            this.panelCmdAlarmLst.Size = new System.Drawing.Size(335, 26);
            this.panelCmdAlarmLst.TabIndex = 18;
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
            // labelCmdNo
            // 
            this.labelCmdNo.BackColor = MainApp.SettingColor;
            this.labelCmdNo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelCmdNo.Location = new System.Drawing.Point(0, 0);
            this.labelCmdNo.Name = "labelCmdNo";
            this.labelCmdNo.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelCmdNo.Size = new System.Drawing.Size(50, 26);
            this.labelCmdNo.TabIndex = 9;
            this.labelCmdNo.Text = "1";
            this.labelCmdNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboRecCam
            // 
            this.comboRecCam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRecCam.FormattingEnabled = true;
            this.comboRecCam.Location = new System.Drawing.Point(56, 3);
            this.comboRecCam.Name = "comboRecCam";
            this.comboRecCam.Size = new System.Drawing.Size(96, 21);
            this.comboRecCam.TabIndex = 1;
            // panelTitle
            // 
            this.panelTitle.BackColor = MainApp.SettingColor;
            this.panelTitle.Controls.Add(this.labelPreset);
            this.panelTitle.Controls.Add(this.labelOutputTrm);
            this.panelTitle.Controls.Add(this.labelRecCam);
            this.panelTitle.Controls.Add(this.labelCmd);
            this.panelTitle.Location = new System.Drawing.Point(8, 33);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(335, 44);
            this.panelTitle.TabIndex = 17;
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
            // labelOutputTrm
            // 
            this.labelOutputTrm.BackColor = MainApp.SettingColor;
            this.labelOutputTrm.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelOutputTrm.Location = new System.Drawing.Point(247, 0);
            this.labelOutputTrm.Name = "labelOutputTrm";
            this.labelOutputTrm.Size = new System.Drawing.Size(88, 44);
            this.labelOutputTrm.TabIndex = 16;
            this.labelOutputTrm.Text = "出力端子";
            this.labelOutputTrm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            // labelCmd
            // 
            this.labelCmd.AutoEllipsis = true;
            this.labelCmd.BackColor = MainApp.SettingColor;
            this.labelCmd.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelCmd.FixedDraw = false;
            this.labelCmd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelCmd.Location = new System.Drawing.Point(0, 0);
            this.labelCmd.Name = "labelCmd";
            this.labelCmd.Size = new System.Drawing.Size(58, 44);
            this.labelCmd.TabIndex = 9;
            this.labelCmd.Text = "コマンド";
            this.labelCmd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCmdAlarmTbl
            // 
            this.labelCmdAlarmTbl.BackColor = MainApp.TitleColor;
            this.labelCmdAlarmTbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelCmdAlarmTbl.ForeColor = System.Drawing.Color.White;
            this.labelCmdAlarmTbl.Location = new System.Drawing.Point(0, 0);
            this.labelCmdAlarmTbl.Name = "labelCmdAlarmTbl";
            this.labelCmdAlarmTbl.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelCmdAlarmTbl.Size = new System.Drawing.Size(680, 32);
            this.labelCmdAlarmTbl.TabIndex = 4;
            this.labelCmdAlarmTbl.Text = "コマンドアラーム設定";
            this.labelCmdAlarmTbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PageRecEveCmd
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add(this.panelCmdAlarmTbl);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "PageRecEveCmd";
            this.Load += new System.EventHandler(this.PageRecEveCmd_Load);
            this.panelCmdAlarmTbl.ResumeLayout(false);
            this.panelPageLink.ResumeLayout(false);
            this.panelPageLink.PerformLayout();
            this.panelCmdAlarmLst.ResumeLayout(false);
            this.panelCmdAlarmLst.PerformLayout();
            this.panelTitle.ResumeLayout(false);

            this.ResumeLayout(false);
        }
        #endregion
    }
}
