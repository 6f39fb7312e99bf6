/*
 * Edits one administrator entry in a modal dialog: name, password with confirmation, level,
 * priority, start monitor, and a read-only table of per-camera partition values. The constructor
 * localizes captions and wires the four page links. Load fills the combos from property options,
 * builds a 4x4 grid of cells from a hidden template, hides the links beyond the page count and
 * shows page 0. Page changes go through m_AdmineNo: ChangeItemPage relabels the cells and link
 * states, then DisplayPage reads that page's partition values. Save checks inputs in a fixed order
 * and copies them into fields only when every check passes.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    public class UsrAdminForm : UsrBasicForm
    {
        /// <summary>
        /// Index of the page shown, 0 to 3. It also indexes m_pageLinks, and page n covers entries
        /// n * 16 to n * 16 + 15.
        /// </summary>
        private int m_AdmineNo = 0;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Word ids passed to MainApp.WordCtrl.GetWord for captions. CamNo is also a base: an entry
        /// index is added to it to get each cell label's word id.
        /// </summary>
        protected enum WordIds
        {
            Dummy = 0,
            AdminName = 2282008,
            UserName = 2282002,
            Password = 2282003,
            AdminPassword = 2283007,
            Confirmation = 2282009,
            Level = 2282004,
            Priority = 2282005,
            StartMonitor = 2282006,
            CamPartition = 2282007,
            Save = 3000003,
            Cancel = 110200041,
            CamNo = 2000220    
        }

        public UsrAdminForm()
        {
            InitializeComponent();

            labelAdminName.Text = MainApp.WordCtrl.GetWord((int)WordIds.AdminName);
            labelPassword.Text = MainApp.WordCtrl.GetWord((int)WordIds.AdminPassword);
            labelChangePass.Text = MainApp.WordCtrl.GetWord((int)WordIds.Confirmation);
            labelLevel.Text = MainApp.WordCtrl.GetWord((int)WordIds.Level);
            labelPriority.Text = MainApp.WordCtrl.GetWord((int)WordIds.Priority);
            labelStartMonitor.Text = MainApp.WordCtrl.GetWord((int)WordIds.StartMonitor);
            labelCamPartition.Text = MainApp.WordCtrl.GetWord((int)WordIds.CamPartition);
            btnSave.Text = MainApp.WordCtrl.GetWord((int)WordIds.Save);
            btnCancel.Text = MainApp.WordCtrl.GetWord((int)WordIds.Cancel);
            labelCamNo.Text = MainApp.WordCtrl.GetWord((int)WordIds.CamNo);
            
            // The template panel stays hidden; Load only copies its size, position and border, and
            // clones its label and combo, to build the 16 grid cells.
            panelCamPartition.Visible = false;

            int size = 0;
            MainApp.PropRec.GetArrayLength((int)PropItem.AdminVisiualMax, ref size);
            m_camPart = new int[size];

            // Each link's Tag holds its page index, which the shared click handler reads back into
            // m_AdmineNo.
            m_pageLinks = new LinkLabel[4] { linkLabelPage1, linkLabelPage2, linkLabelPage3, linkLabelPage4 };
            for (int i = 0; i < m_pageLinks.Length; i++)
            {
                m_pageLinks[i].LinkClicked += new LinkLabelLinkClickedEventHandler(m_AdmineNo_LinkClick);
                m_pageLinks[i].Tag = i;
            }
            
            btnSave.Enabled = false;
        }

		protected override void UsrUserForm_Load(object sender, EventArgs e)
        {
            // One slot per grid cell: 4 columns by 4 rows, so each page shows 16 entries.
            m_userSetting = new UserAdminSetInfo[16];

            CommonControl.SetTextProperty((int)PropItem.AdminVisiualName, txtAdminName);
            CommonControl.SetTextProperty((int)PropItem.VisiualPasswd, txtPassword);
            CommonControl.SetTextProperty((int)PropItem.VisiualPasswd, txtChangePass);

            // For each combo, GetOption fills opts with the allowed internal values, and each
            // value is added with its display string from GetString.
            int[] opts = null;
            int adminOrder = 0;
            adminOrder = (int)PropItem.AdminVisiualLevel;
            MainApp.PropRec.GetOption(adminOrder, ref opts);
            for (int i = 0; i < opts.Length; i++)
            {
                comboLevel.Add(opts[i], MainApp.PropRec.GetString(adminOrder, opts[i]));
            }

            adminOrder = (int)PropItem.AdminVisiualPriority;
            MainApp.PropRec.GetOption(adminOrder, ref opts);
            for (int i = 0; i < opts.Length; i++)
            {
                comboPriority.Add(opts[i], MainApp.PropRec.GetString(adminOrder, opts[i]));
            }

            adminOrder = (int)PropItem.AdminVisiualStartMonitor;
            MainApp.PropRec.GetOption(adminOrder, ref opts);
            for (int i = 0; i < opts.Length; i++)
            {
                comboStartMonitor.Add(opts[i], MainApp.PropRec.GetString(adminOrder, opts[i]));
            }

            adminOrder = (int)PropItem.AdminVisiualCamPart;
            MainApp.PropRec.GetOption(adminOrder, ref opts);
            for (int i = 0; i < opts.Length; i++)
            {
                comboCamPartition.Add(opts[i], MainApp.PropRec.GetString(adminOrder, opts[i]));
            }

            // Level and priority are shown but cannot be changed, so Save copies back the values
            // they were loaded with.
            comboLevel.Enabled = false;
            comboPriority.Enabled = false;


            for (int x = 0; x < 4; x++)
            {
                for (int y = 0; y < 4; y++)
                {

                    Panel p = new Panel();
                    // Columns sit one template width apart with no gap, and rows one height plus 2
                    // apart. For x = 1, y = 2 the cell is at (X0 + W, Y0 + 2 * (H + 2)).
                    p.Location = new Point( 
                        x * panelCamPartition.Width + panelCamPartition.Location.X ,
                        y * (panelCamPartition.Height + 2) + panelCamPartition.Location.Y);
  
                    p.Size = panelCamPartition.Size;
                    p.BorderStyle = panelCamPartition.BorderStyle;
                    
                    LabelExt labelCamIdx = (LabelExt)labelCamNo.Clone();
                    ComboBoxExt comboVisualPartition = (ComboBoxExt)comboCamPartition.Clone();
                    // Cell combos only display partition values; nothing in this form reads them
                    // back.
                    comboVisualPartition.Enabled = false;  
                    p.Controls.Add(labelCamIdx);
                    p.Controls.Add(comboVisualPartition);
                    panelCamPartitionTbl.Controls.Add(p);

                    // The slot index x * 4 + y fills each column top to bottom first, so slot 5 is
                    // column 1, row 1.
                    m_userSetting[x * 4 + y] = new UserAdminSetInfo(p, labelCamIdx, comboVisualPartition);

                }
            }

            int camAdminNum = 0;
            MainApp.PropRec.GetArrayLength((int)PropItem.AdminTableNum, ref camAdminNum);

            // Integer division counts only full pages: 64 entries give 4 pages, and 40 give 2, so
            // the last 8 entries have no link.
            int pageMaxNum = camAdminNum / 16;

            for (int i = 0; i < m_pageLinks.Length; i++)
            {
                if (i < pageMaxNum)
                {
                    // The panel widens to the right edge of each shown link in turn, so it ends at
                    // the last shown link's right edge.
                    panelPageLink.Size = new System.Drawing.Size(
                        m_pageLinks[i].Location.X + m_pageLinks[i].Size.Width,
                        panelPageLink.Size.Height
                    );
                }
                else
                {
                    m_pageLinks[i].Visible = false;
                }
            }

            // Centers the link strip horizontally under the cell table, keeping its vertical
            // position.
            panelPageLink.Location = new System.Drawing.Point(
                panelCamPartitionTbl.Size.Width/2 - panelPageLink.Size.Width/2,
                panelPageLink.Location.Y);
 

            // Shows the values held in fields when the form loads. m_AdminName is also the name
            // CheckDuplication leaves out.
            txtAdminName.Text = m_AdminName;
            comboLevel.SetInternalVal(m_Level);
            comboPriority.SetInternalVal(m_Priority);
            comboStartMonitor.SetInternalVal(m_StartMonitor);

            // ChangeItemPage runs first because it sets labels and link states for m_AdmineNo.
            // DisplayPage then fills the cells for that same page.
            ChangeItemPage();
            DisplayPage();
        }

        private void m_AdmineNo_LinkClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel link = (LinkLabel)sender;
            m_AdmineNo = (int)link.Tag;
            ChangeItemPage();
            DisplayPage();
        }

        /// <summary>
        /// Relabels the 16 cells with word ids CamNo + m_AdmineNo * 16 + i. For page 1, slot 3, the
        /// id is CamNo + 19.
        /// </summary>
        private void ChangeItemPage()
        {
            int index;
            for (int i = 0; i < m_userSetting.Length; i++)
            {
                index = m_AdmineNo * 16 + i;
                m_userSetting[i].LabelCamIndex.Text = MainApp.WordCtrl.GetWord((int)WordIds.CamNo + index);
            }

            // change page

            for (int i = 0; i < m_pageLinks.Length; i++)
            {
                // All links are re-enabled and underlined as usual first, so only the current
                // page's link ends up disabled.
                for (int j = 0; j < m_pageLinks[i].Links.Count; j++)
                {
                    m_pageLinks[i].Links[j].Enabled = true;
                }
                m_pageLinks[i].LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
            }
            // The current page's link is disabled and never underlined, so it reads as plain text
            // marking where the user is.
            for (int j = 0; j < m_pageLinks[m_AdmineNo].Links.Count; j++)
            {
                m_pageLinks[m_AdmineNo].Links[j].Enabled = false;
            }
            m_pageLinks[m_AdmineNo].LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
        }

        /// <summary>
        /// Reads AdminVisiualCamPart at m_AdmineNo * 16 + i into each cell combo. The stride is
        /// m_userSetting.Length, which matches the 16 used for labels.
        /// </summary>
        private void DisplayPage()
        {
            for (int i = 0; i < m_userSetting.Length; i++)
            {
                int camPart = 0;
                MainApp.PropRec.GetValue((int)PropItem.AdminVisiualCamPart, m_AdmineNo * m_userSetting.Length + i, ref camPart);
                m_userSetting[i].ComboCamCtrl.SetInternalVal(camPart);
            }
        } 

        /// <summary>
        /// Checks run in order: name value, name duplication, password value, confirmation match,
        /// start monitor. The first failure reports an error and stops, leaving the fields
        /// unchanged.
        /// </summary>
        protected override void btnSave_Click(object sender, EventArgs e)
        {
            int Err; 
            Err = MainApp.PropRec.CheckValue((int)PropItem.AdminVisiualName, txtAdminName.Text);
            if (Err != (int)ErrType.OK)
            {
                CommonControl.Error(this, txtAdminName, Err);
            }
            else if (!CheckDuplication())
            {
                CommonControl.ShowErrMsgBox(this , BasicProp.MSG_ID_3011015 , BasicProp.MSG_ID_3011016);
                txtAdminName.Focus();
            }
            else
            {
                  Err = MainApp.PropRec.CheckValue((int)PropItem.VisiualPasswd, txtPassword.Text);
                  if(Err != (int)ErrType.OK) {
                      CommonControl.Error(this, txtPassword, Err);
                  } else if(txtPassword.Text != txtChangePass.Text) {
                      CommonControl.ShowErrMsgBox(this , BasicProp.MSG_ID_110212002 , BasicProp.MSG_ID_112700039);
                  }  else {
                      Err = MainApp.PropRec.CheckValue((int)PropItem.AdminVisiualStartMonitor, comboStartMonitor.GetInternalVal());
                      if(Err != (int)ErrType.OK) {
                          CommonControl.Error(this, comboStartMonitor, Err);
                      } else {

                          // Only here, after every check passes, are the fields overwritten.
                          // Setting DialogResult then closes the modal dialog with OK.
                          m_StartMonitor = comboStartMonitor.GetInternalVal();
                          m_Priority = comboPriority.GetInternalVal();
                          m_Level = comboLevel.GetInternalVal();
                          m_AdminName = txtAdminName.Text;
                          m_Password = txtPassword.Text;
                          m_ChangePass = txtChangePass.Text;
                          DialogResult = DialogResult.OK;
                      }
                  }
            }
        }
        
        /// <summary>
        /// Returns false when another non-empty entry has exactly the typed name; the match is
        /// case-sensitive. The name the entry was opened with is not counted, so saving it again
        /// under its own name passes.
        /// </summary>
        private bool CheckDuplication()
        {
            string curAdminName = null;
            int maxNum = 0;
            
            bool bEmpty = false;
            
            // The loop bound and the empty test use AdminVisiualNum, while the names come from
            // AdminTableVisiualName at the same index.
            MainApp.PropRec.GetArrayLength((int)PropItem.AdminVisiualNum, ref maxNum);

            for (int i = 0; i < maxNum; i++)
            {
                MainApp.PropRec.IsEmpty((int)PropItem.AdminVisiualNum, i, ref bEmpty);
                if (bEmpty)
                {
                    continue;
                }
                
                MainApp.PropRec.GetValue((int)PropItem.AdminTableVisiualName, i, ref curAdminName);
                if (txtAdminName.Text == curAdminName && curAdminName != m_AdminName)
                {
                    return false;
                }
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies Arial 8 and fixed sizes to the form's controls while layout is suspended, so the
        /// layout runs only when it resumes. BackColor is set last, after ResumeLayout.
        /// </summary>
        private void InitializeComponent()
        {
            panelPassword.SuspendLayout();
            panelUserName.SuspendLayout();
            this.panelLevel.SuspendLayout();
            this.panelPriority.SuspendLayout();
            this.panelStartMonitor.SuspendLayout();
            panelCamPartitionTbl.SuspendLayout();
            panelCamPartition.SuspendLayout();
            panelPageLink.SuspendLayout();
            panelChangePass.SuspendLayout();
            this.SuspendLayout();

            //
            // panelPassword
            //
            this.panelPassword.Font = new System.Drawing.Font("Arial", 8F);
            this.txtPassword.Font = new System.Drawing.Font("Arial", 8F);
            this.labelPassword.Font = new System.Drawing.Font("Arial", 8F);

            //
            // panelUserName
            //
            this.panelUserName.Font = new System.Drawing.Font("Arial", 8F);
            this.txtAdminName.Font = new System.Drawing.Font("Arial", 8F);
            this.labelAdminName.Font = new System.Drawing.Font("Arial", 8F);

            //
            // panelLevel
            //
            this.panelLevel.Font = new System.Drawing.Font("Arial", 8F);
            this.comboLevel.Font = new System.Drawing.Font("Arial", 8F);
            this.comboLevel.Size = new System.Drawing.Size(284, 22);
            this.labelLevel.Font = new System.Drawing.Font("Arial", 8F);

            //
            // panelPriority
            //
            this.panelPriority.Font = new System.Drawing.Font("Arial", 8F);
            this.comboPriority.Font = new System.Drawing.Font("Arial", 8F);
            this.comboPriority.Size = new System.Drawing.Size(284, 22);
            this.labelPriority.Font = new System.Drawing.Font("Arial", 8F);

            //
            // panelStartMonitor
            //
            this.panelStartMonitor.Font = new System.Drawing.Font("Arial", 8F);

            this.comboStartMonitor.Font = new System.Drawing.Font("Arial", 8F);
            this.comboStartMonitor.Size = new System.Drawing.Size(284, 22);
            this.labelStartMonitor.Font = new System.Drawing.Font("Arial", 8F);

            // btnCancel
            //
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8F);

            // btnSave
            //
            this.btnSave.Font = new System.Drawing.Font("Arial", 8F);
           
            //
            // panelCamPartition
            //
            this.panelCamPartitionTbl.Font = new System.Drawing.Font("Arial", 8F);
            this.labelCamPartition.Font = new System.Drawing.Font("Arial", 8F);
            this.panelCamPartition.Font = new System.Drawing.Font("Arial", 8F);
            this.comboCamPartition.Font = new System.Drawing.Font("Arial", 8F);
            this.comboCamPartition.Size = new System.Drawing.Size(101, 22);
            this.labelCamNo.Font = new System.Drawing.Font("Arial", 8F);
            this.labelCamNo.Size = new System.Drawing.Size(53, 32);

            //
            // panelPageLink
            //
            this.panelPageLink.Font = new System.Drawing.Font("Arial", 8F);
            this.linkLabelPage4.Font = new System.Drawing.Font("Arial", 8F);
            this.linkLabelPage4.Size = new System.Drawing.Size(41, 14);
            this.linkLabelPage3.Font = new System.Drawing.Font("Arial", 8F);
            this.linkLabelPage3.Size = new System.Drawing.Size(41, 14);
            this.linkLabelPage2.Font = new System.Drawing.Font("Arial", 8F);
            this.linkLabelPage2.Size = new System.Drawing.Size(41, 14);
            this.linkLabelPage1.Font = new System.Drawing.Font("Arial", 8F);
            this.linkLabelPage1.Size = new System.Drawing.Size(35, 14);

            //
            // panelChangePass
            //
            this.panelChangePass.Font = new System.Drawing.Font("Arial", 8F);
            this.txtChangePass.Font = new System.Drawing.Font("Arial", 8F);
            this.labelChangePass.Font = new System.Drawing.Font("Arial", 8F);

            //
            // UsrAdminForm
            //
            this.ClientSize = new System.Drawing.Size(708, 501);
            this.Font = new System.Drawing.Font("Arial", 8F);
            this.Name = "UsrAdminForm";
            panelPassword.ResumeLayout(false);
            panelPassword.PerformLayout();
            panelUserName.ResumeLayout(false);
            panelUserName.PerformLayout();

            this.panelLevel.ResumeLayout(false);
            this.panelPriority.ResumeLayout(false);
            this.panelStartMonitor.ResumeLayout(false);
            panelCamPartitionTbl.ResumeLayout(false);
            panelCamPartition.ResumeLayout(false);
            panelPageLink.ResumeLayout(false);
            panelPageLink.PerformLayout();
            panelChangePass.ResumeLayout(false);
            panelChangePass.PerformLayout();
            
            this.ResumeLayout(false);

            this.BackColor = MainApp.BaseColor;
        }
    }
}
