/*
 * A dialog that edits a port number for each camera entry, shown 32 at a time over two pages,
 * together with an on or off choice. The caller sets RadioPortForwarding and TxtNumCam before
 * showing it. Load builds a 4 by 8 grid of cells by copying hidden template controls, switches to
 * a working copy of the array and fills the cells from the current page's block. Switching pages
 * or saving first validates the visible cells with CheckPortNum, then SetItem writes them into the
 * copy. Save then copies the copy into the caller's array, while Cancel writes nothing back.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;


using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcDocument;
using Lorvolin.Bus.AdminConsole.AcFileIO;
using Lorvolin.Bus.AdminConsole.AcForms;


namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    public class PortForwardingForm : CommonForm
    {
        #region 定义
        /// <summary>
        /// Grid size and pixel gaps that Load uses to place the cloned header and cell panels.
        /// </summary>
        protected enum NumDefines : int
        {
            Dummy = 0,
            RowNum = 8,
            ColumnNum = 4,
            PnlIntvlHorizon = 2,
            PnlIntvlVertica = 2,
            /// <summary>
            /// Entries per page; it must equal RowNum times ColumnNum.
            /// </summary>
            NumOfPage = 32
        }
        #endregion

        #region 列挙型
        /// <summary>
        /// Ids passed to MainApp.WordCtrl.GetWord in the constructor to fetch the display text of
        /// labels and buttons.
        /// </summary>
        protected enum WordIds : int
        {
            Dummy = 0,
            PortForwarding = 2271019,
            PortSetup = 2271021,
            Cam = 2271020,
            Port = 2271022,
            CamNo = 2100014,
            Save = 3000003,
            Cancel = 110200041,
        }
        #endregion

        #region PortSetInfo类
        /// <summary>
        /// Holds the controls that make up one cell of the port grid.
        /// </summary>
        public class PortSetInfo
        {
            #region 属性
            public Panel PanelItem
            {
                get { return m_panelItem; }
                set { m_panelItem = value; }
            }
            public Label LabelIndex
            {
                get { return m_labelIndex; }
                set { m_labelIndex = value; }
            }
            public Panel PanelPort
            {
                get { return m_panelPort; }
                set { m_panelPort = value; }
            }
            public TextBoxExt TxtPort
            {
                get { return m_txtPort; }
                set { m_txtPort = value; }
            }
            #endregion
            #region 成员变量
            protected Panel m_panelItem = null;
            protected Label m_labelIndex = null;
            protected Panel m_panelPort = null;
            protected TextBoxExt m_txtPort = null;
            #endregion
            #region 公共方法
            /// <summary>
            /// Leaves all four controls null; Load builds every cell with the four-argument
            /// constructor instead.
            /// </summary>
            public PortSetInfo()
            { }
            /// <summary>
            /// Keeps the cell's outer panel, its camera-number label, the panel that holds the text
            /// box, and the text box itself; the form reaches them later through LabelIndex and
            /// TxtPort.
            /// </summary>
            public PortSetInfo(Panel pnList, Label lbIndex, Panel pnPort, TextBoxExt txPort)
            {
                m_panelItem = pnList;
                this.LabelIndex = lbIndex;
                m_panelPort = pnPort;
                m_txtPort = txPort;
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// One entry per visible cell, indexed as column times 8 plus row; it is built in Load, so
        /// it is null until the form has loaded.
        /// </summary>
        protected PortSetInfo[] m_portSetting = null;
        /// <summary>
        /// Before Load this is the array the caller assigned, or the one sized in the constructor.
        /// After Load it refers to a working copy, so the TxtNumCam getter then returns the copy
        /// rather than the caller's array.
        /// </summary>
        protected int[] m_TxtNumCam;
        /// <summary>
        /// Keeps the caller's original array so that Save can copy the working values into it.
        /// </summary>
        private int[] m_callerNumCam = null;

        /// <summary>
        /// Page links in page order; each link's Tag is its index here, which is also the page
        /// number it selects.
        /// </summary>
        private LinkLabel[] m_pageLinks = null;
        /// <summary>
        /// Current page, 0 or 1; it selects which block of 32 entries in m_TxtNumCam the cells show
        /// and edit.
        /// </summary>
        protected int m_pageNo = 0;
        /// <summary>
        /// Changed inside the form only by Save, which takes it from the On button's checked state.
        /// </summary>
        protected bool m_RadioPortForwarding = false;

        private System.ComponentModel.IContainer components = null;
        private Panel panelPortForwardingFormTbl;
        private Label labelPortForwarding;
        private RadioButton radioPortForwardingOn;
        private RadioButton radioPortForwardingOff;
        private Panel panelPortForwarding;
        private LabelExt labelPort;
        private LabelExt labelCam;
        private Panel panelTitle;
        private LabelExt labelCamNo;
        private Panel panelPortTbl;
        private TextBoxExt txtPort;
        private Panel panelTbl;
        private Label labelPortSetup;
        private Button btnCancel;
        private Button btnSave;
        private Panel panelPageLink;
        private LinkLabel linkLabelPage2;
        private LinkLabel linkLabelPage1;

        /// <summary>
        /// Value set by the caller before showing the form and read back after it closes with OK.
        /// </summary>
        public bool RadioPortForwarding
        {
            get { return m_RadioPortForwarding; }
            set { m_RadioPortForwarding = value; }
        }
        /// <summary>
        /// The caller's port list; on OK it holds the values of both pages.
        /// </summary>
        public int[] TxtNumCam
        {
            get { return m_TxtNumCam; }
            set { m_TxtNumCam = value; }
        }

        public PortForwardingForm()
        {
            InitializeComponent();

            this.m_pageLinks = new LinkLabel[]
            {
                this.linkLabelPage1,
                this.linkLabelPage2
            };
            for (int widx = 0; widx < this.m_pageLinks.Length; widx++)
            {
                this.m_pageLinks[widx].LinkClicked += new LinkLabelLinkClickedEventHandler(ClickedLinkLabel);
                this.m_pageLinks[widx].Tag = widx;
            }

            int massnum = 0;
            // The array size comes from the record property rather than from the 64 cells on
            // screen; the page blocks index up to entry 63.
            MainApp.PropRec.GetArrayLength(283, ref massnum);
            // A new int array starts at all zeros; a caller that assigns TxtNumCam before showing
            // the form replaces it.
            m_TxtNumCam = new int[massnum];

            // These word-table texts replace the designer strings set in InitializeComponent.
            this.labelPortForwarding.Text = MainApp.WordCtrl.GetWord((int)WordIds.PortForwarding);
            this.labelPortSetup.Text = MainApp.WordCtrl.GetWord((int)WordIds.PortSetup);
            this.labelCam.Text = MainApp.WordCtrl.GetWord((int)WordIds.Cam);
            this.labelPort.Text = MainApp.WordCtrl.GetWord((int)WordIds.Port);
            this.labelCamNo.Text = MainApp.WordCtrl.GetWord((int)WordIds.CamNo);
            this.btnSave.Text = MainApp.WordCtrl.GetWord((int)WordIds.Save);
            this.btnCancel.Text = MainApp.WordCtrl.GetWord((int)WordIds.Cancel);
            // The radio captions come from record property 281, index 1 for On and index 0 for
            // Off.
            radioPortForwardingOn.Text = MainApp.PropRec.GetString(281, 1);
            radioPortForwardingOff.Text = MainApp.PropRec.GetString(281, 0);

            //非表示
            this.panelTitle.Visible = false;
            // Both templates stay hidden; Load reads only their position, size and border to place
            // the visible copies.
            this.panelTbl.Visible = false;
        }
        /// <summary>
        /// Runs once when the form first loads, after the caller has set the properties. It builds
        /// 4 header panels and 32 cells, then works on a clone of the caller's array.
        /// </summary>
        private void PortForwardingForm_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < (int)NumDefines.ColumnNum; ++i)
            {
                // With the 142 pixel wide template at x 0, the headers land at x = 144 times the
                // column, so 0, 144, 288 and 432, all on the template's row at y 68.
                Panel currPanel = new Panel();
                // Header panels copy the hidden title template and step right by its width plus
                // the 2 pixel gap.
                currPanel.Location = new Point(i * panelTitle.Width + panelTitle.Location.X + (i * (int)NumDefines.PnlIntvlHorizon), panelTitle.Location.Y);
                currPanel.Size = panelTitle.Size;
                currPanel.BorderStyle = panelTitle.BorderStyle;
                // Clones are needed because a WinForms control can have only one parent, and
                // adding the template labels to another panel would move them out of it.
                LabelExt lb1 = this.labelCam.Clone();
                LabelExt lb2 = this.labelPort.Clone();
                currPanel.Controls.Add(lb1);
                currPanel.Controls.Add(lb2);
                this.panelPortForwardingFormTbl.Controls.Add(currPanel);
            }

            // The grid is 4 columns by 8 rows, 32 cells, which matches one page of NumOfPage
            // entries.
            m_portSetting = new PortSetInfo[((int)NumDefines.RowNum) * ((int)NumDefines.ColumnNum)];

            // 入力属性
            TextProperty SetTextPro = new TextProperty();
            // The input limits for the port boxes come from record property 282, the same property
            // CheckPortNum checks each value against.
            MainApp.PropRec.GetTextProperty(282, ref SetTextPro);

            for (int i = 0; i < (int)NumDefines.ColumnNum; ++i)
            {
                for (int j = 0; j < (int)NumDefines.RowNum; ++j)
                {
                    // With the 142 by 32 template at (0, 102), column 1, row 2 lands at (144,
                    // 170): 142 plus the 2 pixel gap across, and 2 times 34 plus 102 down.
                    Panel currPanel = new Panel();
                    // Cells run down each column first, so the array index is column times 8 plus
                    // row, for example column 1, row 2 is cell 10.
                    currPanel.Location = new Point(i * panelTbl.Width + panelTbl.Location.X + (i * (int)NumDefines.PnlIntvlHorizon), j * (panelTbl.Height + (int)NumDefines.PnlIntvlVertica) + panelTbl.Location.Y);
                    currPanel.Size = panelTbl.Size;
                    currPanel.BorderStyle = panelTbl.BorderStyle;
                    LabelExt lbCamNo = labelCamNo.Clone();
                    Panel pnPortTbl = new Panel();
                    pnPortTbl.Location = panelPortTbl.Location;
                    pnPortTbl.Size = panelPortTbl.Size;
                    pnPortTbl.Text = panelPortTbl.Text;
                    pnPortTbl.ForeColor = panelPortTbl.ForeColor;
                    pnPortTbl.Padding = panelPortTbl.Padding;
                    // Unlike the other copied fields, the back colour is taken from
                    // MainApp.SettingColor rather than from the template.
                    pnPortTbl.BackColor = MainApp.SettingColor;

                    TextBoxExt txtPort = this.txtPort.Clone();
                    // Every cell shares one handler that recomputes whether Save is enabled; the
                    // text assignments in GetItem also raise it whenever they change the text.
                    txtPort.TextChanged += new EventHandler(m_portSettingTxtPort_TextChanged);
                    pnPortTbl.Controls.Add(txtPort);
                    currPanel.Controls.Add(lbCamNo);
                    currPanel.Controls.Add(pnPortTbl);
                    this.panelPortForwardingFormTbl.Controls.Add(currPanel);

                    m_portSetting[(i * (int)NumDefines.RowNum) + j] = new PortSetInfo(currPanel, lbCamNo, pnPortTbl, txtPort);
                    // Every cell takes the same input limits read once from the record property
                    // above.
                    m_portSetting[(i * (int)NumDefines.RowNum) + j].TxtPort.LimitedMode = SetTextPro.LimitedMode;
                    m_portSetting[(i * (int)NumDefines.RowNum) + j].TxtPort.MaxLength = SetTextPro.MaxLen;
                    if (string.IsNullOrEmpty(SetTextPro.PattenChar))
                    {

                        //入力モード未記載
                        m_portSetting[(i * (int)NumDefines.RowNum) + j].TxtPort.SetInputMode(SetTextPro.PattenMode);
                    }
                    else
                    {
                        //入力モード記載
                        m_portSetting[(i * (int)NumDefines.RowNum) + j].TxtPort.SetInputMode(SetTextPro.PattenMode, SetTextPro.PattenChar);
                    }

                }
            }
            // These labels are replaced by ChangeItemPage below, which also applies the page
            // offset.
            for (int i = 0; i < m_portSetting.Length; ++i)
            {
                int idx = i + 1;
                m_portSetting[i].LabelIndex.Text = idx.ToString();
            }

            //ラジオボタン
            radioPortForwardingOn.Checked = m_RadioPortForwarding;
            radioPortForwardingOff.Checked = !m_RadioPortForwarding;

            // Page switches write into a working copy so that Cancel leaves the caller's list as it was.
            m_callerNumCam = m_TxtNumCam;
            // Cloning an int array copies every value, so edits to the copy do not reach
            // m_callerNumCam until Save.
            m_TxtNumCam = (int[])m_TxtNumCam.Clone();

            // The labels and links are set first, then the stored values for page 0 are loaded
            // into the cells.
            ChangeItemPage();
            GetItem();
        }

        /// <summary>
        /// If the visible cells fail validation, the page does not change and the edits stay on
        /// screen. Otherwise they are stored before the switch, so they are still there on
        /// returning to the page.
        /// </summary>
        private void ClickedLinkLabel(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //リンク関係切り替え確認
            if (!CheckPortNum())
            {
                return;
            }

            SetItem();

            LinkLabel selected = (LinkLabel)sender;
            // The Tag set in the constructor is the page index, so link order must match page
            // order.
            m_pageNo = (int)selected.Tag;

            ChangeItemPage();

            // Now that m_pageNo has changed, this reads the new page's block into the same 32 text
            // boxes.
            GetItem();
        }
        /// <summary>
        /// Updates only the camera-number labels and the link states for m_pageNo; the values in
        /// the text boxes are handled by GetItem.
        /// </summary>
        private void ChangeItemPage()
        {
            for (int i = 0; i < this.m_portSetting.Length; ++i)
            {
                // Labels show the camera number across both pages, for example cell 0 on page 1
                // shows 33.
                int idx = (m_pageNo * (int)NumDefines.NumOfPage) + i + 1;
                m_portSetting[i].LabelIndex.Text = idx.ToString();
            }
            // リンク選択フラグの切替
            for (int j = 0; j < m_pageLinks.Length; j++)
            {
                // Every link is enabled first so that the page selected before becomes clickable
                // again.
                for (int i = 0; i < m_pageLinks[j].Links.Count; i++)
                {
                    m_pageLinks[j].Links[i].Enabled = true;
                }
                this.m_pageLinks[j].TabStop = true;
                this.m_pageLinks[j].LinkBehavior = LinkBehavior.SystemDefault;
            }

            // The current page's link is disabled and not underlined so it reads as the selected
            // page and cannot be clicked again.
            for (int i = 0; i < m_pageLinks[m_pageNo].Links.Count; i++)
            {
                m_pageLinks[m_pageNo].Links[i].Enabled = false;
            }
            this.m_pageLinks[m_pageNo].TabStop = false;
            this.m_pageLinks[m_pageNo].LinkBehavior = LinkBehavior.NeverUnderline;
        }


        /// <summary>
        /// Ports are checked first, then the on or off flag. Either failure returns without setting
        /// DialogResult, so the dialog stays open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            //値検証
            int nErr = 0;

            //ポート番号確認
            if (!CheckPortNum())
            {
                return;
            }

            //RecPropertyのチェックを行う
            nErr = MainApp.PropRec.CheckValue(281, radioPortForwardingOn.Checked);
            if (nErr != 0)
            {
                // The error is shown against the Off button whichever button is checked.
                CommonControl.Error(this, radioPortForwardingOff, nErr);
                return;
            }

            // Values are stored only after both the port check and the on or off check pass, so a
            // rejected save leaves the array unchanged.
            SetItem();
            // Copying into the caller's original array lets a caller holding that reference see
            // the new values. The length is taken from the working copy, which was cloned from
            // that array and so has the same length.
            Array.Copy(m_TxtNumCam, m_callerNumCam, m_TxtNumCam.Length);

            //ラジオボタン
            m_RadioPortForwarding = radioPortForwardingOn.Checked;

            // Setting DialogResult on a modal form closes it, and ShowDialog returns OK.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written back, so the caller's array and m_RadioPortForwarding keep the
            // values they had before the dialog opened.
            this.DialogResult = DialogResult.Cancel;
        }



        /// <summary>
        /// ポート番号を確認する
        /// </summary>
        private bool CheckPortNum()
        {
            // nCheck is set to error code 14 when a duplicate is found; nErr takes the code
            // returned by the property check on a value.
            int nErr = 0;
            int nCheck = 0;
            int nPage;
            int nData1 = 0, nData2 = 0;

            nPage = 0;
            // Page 0 is checked against the stored values of page 1 (offset 32) and page 1 against
            // those of page 0 (offset 0), so a port may not repeat anywhere across both pages, for
            // example on page 0, cell 3 is compared with stored entries 32 to 63.
            if (!Convert.ToBoolean(this.m_pageNo))
            {
                // Convert.ToBoolean of an int is false only for 0, so only page 0 compares against
                // the block offset by the cell count, 32.
                nPage = this.m_portSetting.Length;
            }

            // 重複チェック
            for (int i = 0; i < this.m_portSetting.Length; i++)
            {
                for (int j = 0; j < this.m_portSetting.Length; j++)
                {
                    // Text that does not parse leaves the value at 0, and the range check further
                    // down then reports it.
                    int.TryParse(m_portSetting[i].TxtPort.Text, out nData1);
                    int.TryParse(m_portSetting[j].TxtPort.Text, out nData2);
                    // A cell is never compared with itself, but every other pair is tested twice,
                    // once from each side.
                    if (j != i)
                    {
                        if (nData1 == nData2)
                        {
                            nCheck = 14;
                        }
                    }
                    // This compares the cell with the stored value for the same slot on the other
                    // page, not with this page's own stored copy, which may still hold the old
                    // value.
                    if ((nData1 == this.m_TxtNumCam[(j + nPage)]))
                    {
                        nCheck = 14;
                    }

                }
                // The first cell with a duplicate stops the check and gets the focus of the error,
                // so later cells are not reported in the same pass.
                if (0 != nCheck)
                {
                    CommonControl.Error(this, this.m_portSetting[i].TxtPort, nCheck);
                    return false;
                }

                // 入力値チェック
                nErr = MainApp.PropRec.CheckValue(282, m_portSetting[i].TxtPort.Text);
                if (0 != nErr)
                {
                    CommonControl.Error(this, this.m_portSetting[i].TxtPort, nErr);
                    return false;
                }
            }

            // Reached only when all 32 cells passed both checks.
            return true;
        }

        /// <summary>
        /// Re-enables Save first, then disables it again if any cell is empty, so each text change
        /// recomputes the state from all cells.
        /// </summary>
        private void m_portSettingTxtPort_TextChanged(object sender, EventArgs e)
        {
            //保存ボタン
            btnSave.Enabled = true;
            // Save stays disabled while any of the 32 visible cells is empty, since SetItem cannot
            // store an empty cell.
            for (int i = 0; i < m_portSetting.Length; i++)
            {
                if (m_portSetting[i].TxtPort.Text == "")
                {
                    btnSave.Enabled = false;
                    break;
                }
            }
        }


        #region SetItem() GetItem()メソッド
        /// <summary>
        /// Writes the visible cells into the current page's block of the working copy. Both callers
        /// run CheckPortNum and return early if it fails.
        /// </summary>
        private void SetItem()
        {
            // Each page owns a block of 32 entries in the shared array, for example page 1 covers
            // entries 32 to 63, so the array must hold at least 64 entries.
            int pageNum = m_pageNo * m_portSetting.Length;

            for (int i = 0; i < m_portSetting.Length; i++)
            {
                // Parse throws on text that is not a number, so this must only run after
                // CheckPortNum has passed.
                m_TxtNumCam[pageNum + i] = Int32.Parse(m_portSetting[i].TxtPort.Text);
            }
        }

        /// <summary>
        /// Works the other way round from SetItem and fills the cells from the current page's
        /// block; for example, on page 1, cell 5 shows entry 37.
        /// </summary>
        private void GetItem()
        {
            int pageNum = m_pageNo * m_portSetting.Length;

            //テキストに数値を設定する
            for (int i = 0; i < m_portSetting.Length; ++i)
            {
                m_portSetting[i].TxtPort.Text = m_TxtNumCam[pageNum + i].ToString();
            }
        }
        #endregion

        /// <summary>
        /// Releases the designer's component container, if there is one, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The title and cell panels built here are templates whose geometry Load copies, and the
        /// constructor replaces most of the texts set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelPortForwardingFormTbl = new Panel();
            this.panelPortForwarding = new Panel();
            this.radioPortForwardingOff = new RadioButton();
            this.radioPortForwardingOn = new RadioButton();
            this.labelPortForwarding = new Label();
            this.labelPortSetup = new Label();
            this.panelTitle = new Panel();
            this.labelCam = new LabelExt();
            this.labelPort = new LabelExt();
            this.panelTbl = new Panel();
            this.panelPortTbl = new Panel();
            this.txtPort = new TextBoxExt();
            this.labelCamNo = new LabelExt();
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.panelPageLink = new Panel();
            this.linkLabelPage2 = new LinkLabel();
            this.linkLabelPage1 = new LinkLabel();
            this.panelPortForwardingFormTbl.SuspendLayout();
            this.panelPortForwarding.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.panelTbl.SuspendLayout();
            this.panelPortTbl.SuspendLayout();
            this.panelPageLink.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPortForwardingFormTbl
            // 
            this.panelPortForwardingFormTbl.AutoScroll = true;
            this.panelPortForwardingFormTbl.Controls.Add(this.panelPortForwarding);
            this.panelPortForwardingFormTbl.Controls.Add(this.labelPortSetup);
            this.panelPortForwardingFormTbl.Controls.Add(this.panelTitle);
            this.panelPortForwardingFormTbl.Controls.Add(this.panelTbl);
            this.panelPortForwardingFormTbl.Location = new Point(18, 8);
            this.panelPortForwardingFormTbl.Name = "panelPortForwardingFormTbl";
            this.panelPortForwardingFormTbl.Size = new Size(574, 376);
            this.panelPortForwardingFormTbl.TabIndex = 14;
            // 
            // panelPortForwarding
            // 
            this.panelPortForwarding.BackColor = MainApp.SettingColor;
            this.panelPortForwarding.Controls.Add(this.radioPortForwardingOff);
            this.panelPortForwarding.Controls.Add(this.radioPortForwardingOn);
            this.panelPortForwarding.Controls.Add(this.labelPortForwarding);
            this.panelPortForwarding.Location = new Point(0, 0);
            this.panelPortForwarding.Name = "panelPortForwarding";
            this.panelPortForwarding.Size = new Size(574, 32);
            this.panelPortForwarding.TabIndex = 1;
            // 
            // radioPortForwardingOff
            // 
            this.radioPortForwardingOff.AutoSize = true;
            this.radioPortForwardingOff.BackColor = MainApp.SettingColor;
            this.radioPortForwardingOff.Enabled = false;
            this.radioPortForwardingOff.Location = new Point(407, 8);
            this.radioPortForwardingOff.Name = "radioPortForwardingOff";
            this.radioPortForwardingOff.Size = new Size(42, 17);
            this.radioPortForwardingOff.TabIndex = 9;
            this.radioPortForwardingOff.Text = "Off";
            this.radioPortForwardingOff.UseVisualStyleBackColor = false;
            // 
            // radioPortForwardingOn
            // 
            this.radioPortForwardingOn.AutoSize = true;
            this.radioPortForwardingOn.BackColor = MainApp.SettingColor;
            this.radioPortForwardingOn.Checked = true;
            this.radioPortForwardingOn.Enabled = false;
            this.radioPortForwardingOn.Location = new Point(273, 8);
            this.radioPortForwardingOn.Name = "radioPortForwardingOn";
            this.radioPortForwardingOn.Size = new Size(41, 17);
            this.radioPortForwardingOn.TabIndex = 8;
            this.radioPortForwardingOn.TabStop = true;
            this.radioPortForwardingOn.Text = "On";
            this.radioPortForwardingOn.UseVisualStyleBackColor = false;
            // 
            // labelPortForwarding
            // 
            this.labelPortForwarding.BackColor = MainApp.TitleColor;
            this.labelPortForwarding.Dock = DockStyle.Left;
            this.labelPortForwarding.ForeColor = Color.White;
            this.labelPortForwarding.Location = new Point(0, 0);
            this.labelPortForwarding.Name = "labelPortForwarding";
            this.labelPortForwarding.Padding = new Padding(5, 0, 5, 0);
            this.labelPortForwarding.Size = new Size(258, 32);
            this.labelPortForwarding.TabIndex = 13;
            this.labelPortForwarding.Text = "ポートフォワーディング設定";
            this.labelPortForwarding.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelPortSetup
            // 
            this.labelPortSetup.BackColor = MainApp.TitleColor;
            this.labelPortSetup.ForeColor = Color.White;
            this.labelPortSetup.Location = new Point(0, 34);
            this.labelPortSetup.Name = "labelPortSetup";
            this.labelPortSetup.Padding = new Padding(5, 0, 5, 0);
            this.labelPortSetup.Size = new Size(574, 32);
            this.labelPortSetup.TabIndex = 13;
            this.labelPortSetup.Text = "ポート設定";
            this.labelPortSetup.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = MainApp.BaseColor;
            this.panelTitle.Controls.Add(this.labelCam);
            this.panelTitle.Controls.Add(this.labelPort);
            this.panelTitle.Location = new Point(0, 68);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new Size(142, 32);
            this.panelTitle.TabIndex = 2;
            // 
            // labelCam
            // 
            this.labelCam.BackColor = MainApp.TitleColor;
            this.labelCam.ForeColor = Color.White;
            this.labelCam.Location = new Point(0, 0);
            this.labelCam.Name = "labelCam";
            this.labelCam.Size = new Size(60, 32);
            this.labelCam.TabIndex = 13;
            this.labelCam.Text = "カメラ";
            this.labelCam.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelPort
            // 
            this.labelPort.BackColor = MainApp.TitleColor;
            this.labelPort.ForeColor = Color.White;
            this.labelPort.Location = new Point(62, 0);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new Size(80, 32);
            this.labelPort.TabIndex = 13;
            this.labelPort.Text = "ポート番号";
            this.labelPort.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panelTbl
            // 
            this.panelTbl.BackColor = MainApp.BaseColor;
            this.panelTbl.Controls.Add(this.panelPortTbl);
            this.panelTbl.Controls.Add(this.labelCamNo);
            this.panelTbl.Location = new Point(0, 102);
            this.panelTbl.Name = "panelTbl";
            this.panelTbl.Size = new Size(142, 32);
            this.panelTbl.TabIndex = 2;
            // 
            // panelPortTbl
            // 
            this.panelPortTbl.BackColor = MainApp.SettingColor;
            this.panelPortTbl.Controls.Add(this.txtPort);
            this.panelPortTbl.Location = new Point(62, 0);
            this.panelPortTbl.Name = "panelPortTbl";
            this.panelPortTbl.Size = new Size(80, 32);
            this.panelPortTbl.TabIndex = 15;
            // 
            // txtPort
            // 
            this.txtPort.EnableCopyPaste = true;
            this.txtPort.Enabled = false;
            this.txtPort.LimitedMode = true;
            this.txtPort.Location = new Point(10, 6);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new Size(60, 20);
            this.txtPort.TabIndex = 14;
            // 
            // labelCamNo
            // 
            this.labelCamNo.BackColor = MainApp.TitleColor;
            this.labelCamNo.ForeColor = Color.White;
            this.labelCamNo.Location = new Point(0, 0);
            this.labelCamNo.Name = "labelCamNo";
            this.labelCamNo.Size = new Size(60, 32);
            this.labelCamNo.TabIndex = 13;
            this.labelCamNo.Text = "a";
            this.labelCamNo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = SystemColors.Control;
            this.btnCancel.Location = new Point(505, 438);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(87, 25);
            this.btnCancel.TabIndex = 25;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = SystemColors.Control;
            this.btnSave.Location = new Point(410, 438);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(87, 25);
            this.btnSave.TabIndex = 24;
            this.btnSave.Text = "設定保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // panelPageLink
            // 
            this.panelPageLink.Controls.Add(this.linkLabelPage2);
            this.panelPageLink.Controls.Add(this.linkLabelPage1);
            this.panelPageLink.Location = new Point(194, 399);
            this.panelPageLink.Name = "panelPageLink";
            this.panelPageLink.Size = new Size(224, 23);
            this.panelPageLink.TabIndex = 23;
            // 
            // linkLabelPage2
            // 
            this.linkLabelPage2.AutoSize = true;
            this.linkLabelPage2.DisabledLinkColor = Color.Black;
            this.linkLabelPage2.LinkColor = Color.White;
            this.linkLabelPage2.Location = new Point(135, 5);
            this.linkLabelPage2.Name = "linkLabelPage2";
            this.linkLabelPage2.Size = new Size(50, 13);
            this.linkLabelPage2.TabIndex = 16;
            this.linkLabelPage2.TabStop = true;
            this.linkLabelPage2.Text = "33 - 64";
            // 
            // linkLabelPage1
            // 
            this.linkLabelPage1.AutoSize = true;
            this.linkLabelPage1.DisabledLinkColor = Color.Black;
            this.linkLabelPage1.LinkColor = Color.White;
            this.linkLabelPage1.Location = new Point(44, 5);
            this.linkLabelPage1.Name = "linkLabelPage1";
            this.linkLabelPage1.Size = new Size(43, 13);
            this.linkLabelPage1.TabIndex = 0;
            this.linkLabelPage1.TabStop = true;
            this.linkLabelPage1.Text = "1 - 32";
            // 
            // PortForwardingForm
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.ClientSize = new Size(614, 483);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.panelPageLink);
            this.Controls.Add(this.panelPortForwardingFormTbl);
            this.Font = new Font("ＭＳ Ｐゴシック", 9.75F);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "PortForwardingForm";
            this.Load += new EventHandler(this.PortForwardingForm_Load);
            this.panelPortForwardingFormTbl.ResumeLayout(false);
            this.panelPortForwarding.ResumeLayout(false);
            this.panelPortForwarding.PerformLayout();
            this.panelTitle.ResumeLayout(false);
            this.panelTbl.ResumeLayout(false);
            this.panelPortTbl.ResumeLayout(false);
            this.panelPortTbl.PerformLayout();
            this.panelPageLink.ResumeLayout(false);
            this.panelPageLink.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
