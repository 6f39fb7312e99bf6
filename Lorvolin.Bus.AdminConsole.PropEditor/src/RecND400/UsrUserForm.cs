/*
 * A dialog for editing one recorder user: name, password, level, priority, start monitor, and one
 * partition choice per camera, shown 16 cameras per page. The constructor sets captions, sizes the
 * m_camPart buffer from the property store and wires the page links; the load handler fills the
 * combos, builds a 4x4 grid of cloned cells and shows page 0. The grid shows only one page at a
 * time, so m_camPart holds every camera's value, and each page switch validates and saves the
 * visible slice before the next one loads. Save validates the fields in a fixed order, stops at
 * the first failure, then copies the values into the m_ fields and closes with OK.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    public class UsrUserForm : UsrBasicForm
    {
        /// <summary>
        /// Slot of the user being edited; CheckDuplication skips this slot so that the user's
        /// unchanged name does not count as a clash with itself.
        /// </summary>
        public int UserIndex
        {
            get
            {
                return this.m_UserIndex;
            }
            set { this.m_UserIndex = value; }
            
        }
        /// <summary>
        /// Zero-based page shown in the grid; it also indexes m_pageLinks, so it stays in 0..3.
        /// </summary>
        private int m_UserPageNo = 0;
        private int m_UserIndex;
        /// <summary>
        /// When true, the confirm-password panel is hidden and the password-match check in
        /// btnSave_Click is skipped.
        /// </summary>
        private bool m_UserTypeFlag;

        private Lorvolin.Bus.AdminConsole.AcForms.LabelExt labelInfo2;

        private System.ComponentModel.IContainer components = null;

        public UsrUserForm( bool type)
        {
            InitializeComponent();

            this.labelAdminName.Text = MainApp.WordCtrl.GetWord(2282002);
            this.labelPassword.Text = MainApp.WordCtrl.GetWord(2282003);
            this.labelChangePass.Text = MainApp.WordCtrl.GetWord(2282009);
            this.labelLevel.Text = MainApp.WordCtrl.GetWord(2282004);
            this.labelPriority.Text = MainApp.WordCtrl.GetWord(2282005);
            this.labelStartMonitor.Text = MainApp.WordCtrl.GetWord(2282006);

            this.btnSave.Text = MainApp.WordCtrl.GetWord(3000003);
            this.btnCancel.Text = MainApp.WordCtrl.GetWord(110200041);

            this.labelCamNo.Text = MainApp.WordCtrl.GetWord(2000129);
            this.labelCamPartition.Text = MainApp.WordCtrl.GetWord(2282007);
            // The template cell is only a pattern for the cloned grid cells built in the load
            // handler, so it is never shown itself.
            this.panelCamPartition.Visible = false;

            int count = 0;
            MainApp.PropRec.GetArrayLength( (int)AcDocument.RecProperties.PropRecKind.UsrUserCamTbl, ref count);
            // One slot per camera across all pages; DisplayPage and SevePage read and write it at
            // page * 16 + cell.
            m_camPart = new int[count];
           
            this.m_pageLinks = new System.Windows.Forms.LinkLabel[4]
            {
                this.linkLabelPage1,
                this.linkLabelPage2,
                this.linkLabelPage3,
                this.linkLabelPage4
           };
            for(int i = 0; i < m_pageLinks.Length; i++)
            {
                this.m_pageLinks[i].LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(m_UserPageNo_LinkClick);
                // The Tag holds the page index that m_UserPageNo_LinkClick reads back, so link i
                // opens page i.
                this.m_pageLinks[i].Tag = i;
            }
            if(type==true)
            {
                // Each panel moves into the slot of the panel above it, which closes the gap left
                // by the hidden confirm-password panel. The order matters: each line reads a
                // location before the next line overwrites it.
                this.panelCamPartitionTbl.Location = new System.Drawing.Point(this.panelStartMonitor.Location.X, this.panelStartMonitor.Location.Y);
                this.panelStartMonitor.Location = new System.Drawing.Point(this.panelPriority.Location.X, this.panelPriority.Location.Y);
                this.panelPriority.Location = new System.Drawing.Point(this.panelLevel.Location.X, this.panelLevel.Location.Y);
                this.panelLevel.Location = new System.Drawing.Point(this.panelChangePass.Location.X, this.panelChangePass.Location.Y);
                this.panelChangePass.Visible = false;
                this.btnSave.Location = new System.Drawing.Point(511, 429);
                this.btnCancel.Location = new System.Drawing.Point(606, 429);
            }
            this.m_UserTypeFlag = type;
            this.btnSave.Enabled = false;

        }

        protected override void UsrUserForm_Load(Object sender, EventArgs e)
        {
            // The 16 entries match the 4x4 grid built below; page size and offsets elsewhere come
            // from this length.
            this.m_userSetting = new UserAdminSetInfo[16];

            CommonControl.SetTextProperty((int)AcDocument.RecProperties.PropRecKind.RecUsrName2, this.txtAdminName);
            CommonControl.SetTextProperty((int)AcDocument.RecProperties.PropRecKind.RecUsrPassword2, this.txtPassword);
            CommonControl.SetTextProperty((int)AcDocument.RecProperties.PropRecKind.RecUsrPassword2, this.txtChangePass);

            int[] option = null;
            int kind = 0;

            kind = (int)AcDocument.RecProperties.PropRecKind.UsrLevel;
            // The same pattern repeats for each combo: GetOption fills the allowed internal
            // values, and each value is added together with its display string.
            MainApp.PropRec.GetOption(kind, ref option);
            for(int i = 0; i < option.Length; i++)
            {
                this.comboLevel.Add(option[i], MainApp.PropRec.GetString(kind, option[i]));
            }
 
            kind = (int)AcDocument.RecProperties.PropRecKind.UsrPriority;
            MainApp.PropRec.GetOption(kind, ref option);
            for(int i = 0; i < option.Length; i++)
            {
                this.comboPriority.Add(option[i], MainApp.PropRec.GetString(kind, option[i]));
            }

            kind = (int)AcDocument.RecProperties.PropRecKind.UsrStartMonitor;
            MainApp.PropRec.GetOption(kind, ref option);
            for(int i = 0; i < option.Length; i++)
            {
                this.comboStartMonitor.Add(option[i], MainApp.PropRec.GetString(kind, option[i]));
            }
            kind = (int)AcDocument.RecProperties.PropRecKind.RecUsrCamTbl;
            MainApp.PropRec.GetOption(kind, ref option);
            for (int i = 0; i < option.Length; i++)
            {
                this.comboCamPartition.Add(option[i], MainApp.PropRec.GetString(kind, option[i]));
            }
            for(int x=0; x<4; x++)
            {
                for(int y=0; y<4; y++)
                {
                    Panel panelCamPart = new Panel();
                    // x is the column and y the row, with a 2-pixel gap between rows. With the
                    // 167x32 template, cell x=1, y=2 sits 167 right of and 68 below the template.
                    panelCamPart.Location = new Point(x*this.panelCamPartition.Width+this.panelCamPartition.Location.X,
                                                      y*(this.panelCamPartition.Height+2)+this.panelCamPartition.Location.Y);
                    panelCamPart.Size = this.panelCamPartition.Size;
                    panelCamPart.BorderStyle = this.panelCamPartition.BorderStyle;
                    panelCamPart.TabIndex = 0;

                    Lorvolin.Bus.AdminConsole.AcForms.LabelExt labelCamPart = this.labelCamNo.Clone();
                    Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboCamPart = this.comboCamPartition.Clone();

                    panelCamPart.Controls.Add(labelCamPart);
                    panelCamPart.Controls.Add(comboCamPart);

                    this.panelCamPartitionTbl.Controls.Add(panelCamPart);

                    // The index x * 4 + y runs down each column, so cameras 0-3 fill the first
                    // column and 4-7 the second.
                    this.m_userSetting[x * 4 + y] = new UserAdminSetInfo(panelCamPart, labelCamPart, comboCamPart);
                }
            }

            int size = 0;
            if (0 != MainApp.PropRec.GetArrayLength( (int)AcDocument.RecProperties.PropRecKind.UsrUserCamTbl, ref size))
            {
                // A non-zero return from GetArrayLength counts as a failure, and the load stops
                // here.
                throw (new ArgumentException("AcDocument.RecProperties.PropRecKind.UsrUserCamTbl: GetArrayLength."));
            }

            // Integer division: 64 cameras give 4 pages, while 40 give 2, and the remaining 8 get
            // no page link.
            int pages = size / 16;
            for(int i = 0; i < this.m_pageLinks.Length; i++)
            {
                if (i < pages)
                {
                    // Widens the link panel to the right edge of each visible link in turn, so it
                    // ends at the last visible link. Hidden links add no width.
                    this.panelPageLink.Size = new Size(this.m_pageLinks[i].Location.X + this.m_pageLinks[i].Size.Width, this.panelPageLink.Size.Height);
                }
                else this.m_pageLinks[i].Visible = false;
            }

            // Centres the link strip under the camera grid using the width set above.
            this.panelPageLink.Location = new Point(this.panelCamPartitionTbl.Size.Width / 2 - this.panelPageLink.Size.Width / 2, this.panelPageLink.Location.Y);

            this.txtAdminName.Text = this.m_AdminName;
            this.comboLevel.SetInternalVal(this.m_Level);
            this.comboPriority.SetInternalVal(this.m_Priority);
            this.comboStartMonitor.SetInternalVal(this.m_StartMonitor);
            this.DisplayPage();
            this.ChangeItemPage();


            // These models get a taller window (501 to 550 high) so that labelInfo2, placed at y
            // 462 with height 68, fits below the buttons.
            if ( 23 <= MainApp.DevInfo.IdxModelVer
                && MainApp.DevInfo.ModelString.Contains("ND400"))
            {
                //サイズを変更
                ClientSize = new Size(708, 550);
        
                // 外部出力装置の設定変更
                labelInfo2.Text = MainApp.WordCtrl.GetWord(4200172);
                labelInfo2.Visible = true;
            }
        }

        private void m_UserPageNo_LinkClick(Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // If any visible combo fails validation, the click is ignored and the page does not
            // change.
            if (false == this.CheckPage()) return;

            // Must run before m_UserPageNo changes, because SevePage writes to the slice of the
            // page being left.
            this.SevePage();

            System.Windows.Forms.LinkLabel linkLabel = (LinkLabel)sender;
            this.m_UserPageNo = (int)linkLabel.Tag;

            this.ChangeItemPage();
            this.DisplayPage();

        }
        
        private void ChangeItemPage()
        {
            // Each label gets the word for its absolute camera number: page 1, cell 3 reads word
            // 2000129 + 19 = 2000148. Page 0, cell 0 uses 2000129, the same word as the template
            // label.
            int no = 0;
            for(int i = 0; i < this.m_userSetting.Length; i++)
            {
                no = this.m_UserPageNo * 16 + i;
                this.m_userSetting[i].LabelCamIndex.Text = MainApp.WordCtrl.GetWord(2000129 + no);
            }
            // All links are re-enabled first, then only the current page's link is disabled, taken
            // out of the tab order and drawn without an underline, which marks it as the current
            // page.
            for(int i = 0; i < this.m_pageLinks.Length; i++)
            {
                for(int k = 0; k < this.m_pageLinks[i].Links.Count; k++)
                {
                    this.m_pageLinks[i].Links[k].Enabled=true;
                }
                this.m_pageLinks[i].TabStop = true;
                this.m_pageLinks[i].LinkBehavior = LinkBehavior.SystemDefault;

            }
            for(int i = 0; i < this.m_pageLinks[this.m_UserPageNo].Links.Count; i++)
            {
                this.m_pageLinks[this.m_UserPageNo].Links[i].Enabled=false;
            }
            this.m_pageLinks[this.m_UserPageNo].TabStop = false;
            this.m_pageLinks[this.m_UserPageNo].LinkBehavior = LinkBehavior.NeverUnderline;

        }

        private void DisplayPage()
        {
            // Page 2 loads m_camPart[32..47] into the 16 combos.
            int no = this.m_UserPageNo * this.m_userSetting.Length;
            for(int i = 0; i < this.m_userSetting.Length; i++)
            {
                this.m_userSetting[i].ComboCamCtrl.SetInternalVal(this.m_camPart[no + i]);
            }
        }

        /// <summary>
        /// The reverse of DisplayPage: it copies the 16 combo values back into the current page's
        /// slice of m_camPart.
        /// </summary>
        private void SevePage()
        {
            int no = this.m_UserPageNo * this.m_userSetting.Length;
            for(int i = 0; i < this.m_userSetting.Length; i++)
            {
                this.m_camPart[no + i] = this.m_userSetting[i].ComboCamCtrl.GetInternalVal();
            }
        }
        /// <summary>
        /// Validates only the visible page. Other pages were checked when they were left through a
        /// link, so Save calls this once for the last page shown.
        /// </summary>
        private bool CheckPage()
        {
            int errNo = 0;
            for(int i = 0; i < this.m_userSetting.Length; i++)
            {
                errNo = MainApp.PropRec.CheckValue((int)AcDocument.RecProperties.PropRecKind.RecUsrCamTbl, this.m_userSetting[i].ComboCamCtrl.GetInternalVal());
                if (0 != errNo)
                {
                    CommonControl.Error(this, this.m_userSetting[i].ComboCamCtrl, errNo);
                    return false;
                }
            }
            return true;
        }

        protected override void btnSave_Click(Object sender, EventArgs e)
        {
            int errNo = 0;

            // Checks run in this order: name, name clash, password, model password rule, confirm
            // match, level, priority, start monitor, camera page. The first failure reports
            // against its control and returns, and nothing is saved.
            errNo = MainApp.PropRec.CheckValue((int)AcDocument.RecProperties.PropRecKind.RecUsrName2, this.txtAdminName.Text);
            if (0 != errNo)
            {
                CommonControl.Error(this, this.txtAdminName, errNo);
                return;
            }
            else
            {
                if(false == this.CheckDuplication())
                {
                    //ユーザー名が重複しています
                    CommonControl.ShowErrMsgBox(this, 3011015, 3011016);
                    return;
                }
            }

            errNo = MainApp.PropRec.CheckValue((int)AcDocument.RecProperties.PropRecKind.RecUsrPassword2, this.txtPassword.Text);
            if (0 != errNo)
            {
                CommonControl.Error(this, this.txtPassword, errNo);
                return;
            }
            else
            {
                //ND400は大文字アルファベットも可能
                if (23 <= MainApp.DevInfo.IdxModelVer
                    && MainApp.DevInfo.ModelString.Contains("ND400"))
                {
                    //パスワードの使用可能チェック
                    if (false == PasswordEffectCheck(this.txtPassword.Text, ePasswordType.AlphaNumeric))
                    {
                        //"記録可能なパスワードではありませんでした\r\n入力をやり直してください"
                        CommonControl.Error(this, this.txtPassword, errNo);
                        return;
                    }
                }
            }
            // The confirm box is compared only when it is shown, which means the form was built
            // with type false.
            if(false == this.m_UserTypeFlag )
            {
                if(this.txtPassword.Text != this.txtChangePass.Text)
                {//パスワードが異なっています
                    CommonControl.ShowErrMsgBox(this, (int)ErrWordId.ErrPopupTitle, 112700039);
                    return;
                }
            }

            errNo = MainApp.PropRec.CheckValue((int)AcDocument.RecProperties.PropRecKind.UsrLevel, this.comboLevel.GetInternalVal());
            if (0 != errNo)
            {
                CommonControl.Error(this, this.comboLevel, errNo);
                return;
            }

            errNo = MainApp.PropRec.CheckValue((int)AcDocument.RecProperties.PropRecKind.UsrPriority, this.comboPriority.GetInternalVal());
            if (0 != errNo)
            {
                CommonControl.Error(this, this.comboPriority, errNo);
                return;
            }

            errNo = MainApp.PropRec.CheckValue((int)AcDocument.RecProperties.PropRecKind.UsrStartMonitor, this.comboStartMonitor.GetInternalVal());
            if (0 != errNo)
            {
                CommonControl.Error(this, this.comboStartMonitor, errNo);
                return;
            }

            if (false == this.CheckPage()) return;

            // Values are copied only after every check has passed; SevePage stores the last page
            // shown so that its edits are not lost.
            this.m_StartMonitor = this.comboStartMonitor.GetInternalVal();
            this.m_Priority = this.comboPriority.GetInternalVal();
            this.m_Level = this.comboLevel.GetInternalVal();
            this.m_AdminName = this.txtAdminName.Text;
            this.m_Password = this.txtPassword.Text;
            this.m_ChangePass = this.txtChangePass.Text;
            this.SevePage();

            this.DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// Returns false when the typed name equals another used user slot's name or the admin
        /// name. The comparison is an exact, case-sensitive string match.
        /// </summary>
        private bool CheckDuplication()
        {
            string name = null;
            bool isEmpty = false;
            #region [ユーザー名]
            // Scans slots 0-15, using the grid's cell count as the number of user slots.
            for (int i = 0; i < this.m_userSetting.Length; i++)
            {
                // Empty slots are skipped, so a stale name left in an unused slot cannot block a
                // save.
                MainApp.PropRec.IsEmpty((int)AcDocument.RecProperties.PropRecKind.RecUser, i, ref isEmpty);
                if (isEmpty)continue;

                if (i == this.m_UserIndex) continue;

                MainApp.PropRec.GetValue((int)AcDocument.RecProperties.PropRecKind.RecUsrName2, i, ref name);
                if (this.txtAdminName.Text == name)
                {
                    return false;
                }
            }
            // The admin account's name is also reserved, so a user cannot take it.
            MainApp.PropRec.GetValue((int)AcDocument.RecProperties.PropRecKind.RecAdmin, ref name);
            if (this.txtAdminName.Text == name)
            {
                return false;
            }
            #endregion

            return true;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Mostly sets Arial 8 fonts and sizes on the controls. Each SetChildIndex(..., 0) brings a
        /// control to the front of the z-order, so labelInfo2, the last one, ends up on top.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelInfo2 = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.panelPassword.SuspendLayout();
            this.panelUserName.SuspendLayout();
            this.panelLevel.SuspendLayout();
            this.panelPriority.SuspendLayout();
            this.panelStartMonitor.SuspendLayout();
            this.panelCamPartitionTbl.SuspendLayout();
            this.panelCamPartition.SuspendLayout();
            this.panelPageLink.SuspendLayout();
            this.panelChangePass.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPassword
            // 
            this.panelPassword.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // txtPassword
            // 
            this.txtPassword.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // labelPassword
            // 
            this.labelPassword.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // panelUserName
            // 
            this.panelUserName.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // txtAdminName
            // 
            this.txtAdminName.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // labelAdminName
            // 
            this.labelAdminName.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // panelLevel
            // 
            this.panelLevel.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // comboLevel
            // 
            this.comboLevel.DropDownHeight = 500;
            this.comboLevel.Font = new System.Drawing.Font("Arial", 8F);
            this.comboLevel.IntegralHeight = false;
            this.comboLevel.Size = new System.Drawing.Size(284, 22);
            // 
            // labelLevel
            // 
            this.labelLevel.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // panelPriority
            // 
            this.panelPriority.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // comboPriority
            // 
            this.comboPriority.DropDownHeight = 500;
            this.comboPriority.Font = new System.Drawing.Font("Arial", 8F);
            this.comboPriority.Size = new System.Drawing.Size(284, 22);
            // 
            // labelPriority
            // 
            this.labelPriority.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // panelStartMonitor
            // 
            this.panelStartMonitor.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // comboStartMonitor
            // 
            this.comboStartMonitor.DropDownHeight = 500;
            this.comboStartMonitor.Font = new System.Drawing.Font("Arial", 8F);
            this.comboStartMonitor.IntegralHeight = false;
            this.comboStartMonitor.Size = new System.Drawing.Size(284, 22);
            // 
            // labelStartMonitor
            // 
            this.labelStartMonitor.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // panelCamPartitionTbl
            // 
            this.panelCamPartitionTbl.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // labelCamPartition
            // 
            this.labelCamPartition.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // panelCamPartition
            // 
            this.panelCamPartition.Font = new System.Drawing.Font("Arial", 8F);
            this.panelCamPartition.Size = new System.Drawing.Size(167, 32);
            // 
            // comboCamPartition
            // 
            this.comboCamPartition.DropDownHeight = 500;
            this.comboCamPartition.Font = new System.Drawing.Font("Arial", 8F);
            this.comboCamPartition.IntegralHeight = false;
            this.comboCamPartition.Location = new System.Drawing.Point(59, 6);
            this.comboCamPartition.Size = new System.Drawing.Size(101, 22);
            // 
            // labelCamNo
            // 
            this.labelCamNo.Font = new System.Drawing.Font("Arial", 8F);
            this.labelCamNo.Size = new System.Drawing.Size(55, 32);
            // 
            // panelPageLink
            // 
            this.panelPageLink.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // linkLabelPage4
            // 
            this.linkLabelPage4.Font = new System.Drawing.Font("Arial", 8F);
            this.linkLabelPage4.Size = new System.Drawing.Size(41, 14);
            // 
            // linkLabelPage3
            // 
            this.linkLabelPage3.Font = new System.Drawing.Font("Arial", 8F);
            this.linkLabelPage3.Size = new System.Drawing.Size(41, 14);
            // 
            // linkLabelPage2
            // 
            this.linkLabelPage2.Font = new System.Drawing.Font("Arial", 8F);
            this.linkLabelPage2.Size = new System.Drawing.Size(41, 14);
            // 
            // linkLabelPage1
            // 
            this.linkLabelPage1.Font = new System.Drawing.Font("Arial", 8F);
            this.linkLabelPage1.Size = new System.Drawing.Size(35, 14);
            // 
            // panelChangePass
            // 
            this.panelChangePass.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // txtChangePass
            // 
            this.txtChangePass.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // labelChangePass
            // 
            this.labelChangePass.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // labelInfo2
            // 
            this.labelInfo2.BackColor = MainApp.BaseColor;
            this.labelInfo2.FixedDraw = false;
            this.labelInfo2.ForeColor = System.Drawing.Color.White;
            this.labelInfo2.Location = new System.Drawing.Point(18, 462);
            this.labelInfo2.Name = "labelInfo2";
            this.labelInfo2.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelInfo2.Size = new System.Drawing.Size(487, 68);
            this.labelInfo2.TabIndex = 36;
            this.labelInfo2.Text = "レコーダーの管理者情報が未登録です。管理者の設定を行ってください。";
            this.labelInfo2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelInfo2.Visible = false;
            // 
            // UsrUserForm
            // 
            this.ClientSize = new System.Drawing.Size(708, 501);
            this.Controls.Add(this.labelInfo2);
            this.Font = new System.Drawing.Font("Arial", 8F);
            this.Name = "UsrUserForm";
            this.Controls.SetChildIndex(this.panelUserName, 0);
            this.Controls.SetChildIndex(this.panelPassword, 0);
            this.Controls.SetChildIndex(this.panelLevel, 0);
            this.Controls.SetChildIndex(this.panelPriority, 0);
            this.Controls.SetChildIndex(this.panelStartMonitor, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.panelCamPartitionTbl, 0);
            this.Controls.SetChildIndex(this.panelChangePass, 0);
            this.Controls.SetChildIndex(this.labelInfo2, 0);
            this.panelPassword.ResumeLayout(false);
            this.panelPassword.PerformLayout();
            this.panelUserName.ResumeLayout(false);
            this.panelUserName.PerformLayout();
            this.panelLevel.ResumeLayout(false);
            this.panelPriority.ResumeLayout(false);
            this.panelStartMonitor.ResumeLayout(false);
            this.panelCamPartitionTbl.ResumeLayout(false);
            this.panelCamPartition.ResumeLayout(false);
            this.panelPageLink.ResumeLayout(false);
            this.panelPageLink.PerformLayout();
            this.panelChangePass.ResumeLayout(false);
            this.panelChangePass.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
