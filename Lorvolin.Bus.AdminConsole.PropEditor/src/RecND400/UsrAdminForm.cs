/*
 * Edits the recorder's administrator account in a modal dialog: login name, password with
 * confirmation, start monitor, fixed level and priority, and a read-only grid of camera partition
 * values. The constructor localises the labels and wires four page links. Load fills the combo
 * boxes from PropRec option lists, clones the hidden template panel into a 4 by 4 grid held in
 * m_userSetting, and hides links beyond the page count. A page-link click stores its index in
 * m_AdmineNo, then ChangeItemPage relabels the 16 cells and DisplayPage reloads their values,
 * always in that order. Save checks the inputs in sequence and, only if all pass, copies them into
 * the form's fields and returns OK.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using System.Text;
using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    /// <summary>
    /// Controls such as labelAdminName and the value fields written on save are not declared here
    /// and come from UsrBasicForm; this class fills and checks them.
    /// </summary>
    public class UsrAdminForm : UsrBasicForm
    {
        /// <summary>
        /// Notice for ND400 network models only; the designer places it at y 462, below the
        /// 501-pixel default client height, so Load enlarges the form before showing it.
        /// </summary>
        private LabelExt labelInfo2;
        private System.ComponentModel.IContainer components = null;

        // ユーザー情報テーブルNo
        private int m_AdmineNo = 0;

        /// <summary>
        /// Each label text is looked up by its word id minus WORD_ID.BASE.
        /// </summary>
        public UsrAdminForm()
        {
            InitializeComponent();

            // ラベル文字設定
            labelAdminName.Text   = MainApp.WordCtrl.GetWord( (int)WORD_ID.USR_ADMIN_LOGIN_NAME_ - (int)WORD_ID.BASE );
            labelPassword.Text    = MainApp.WordCtrl.GetWord( (int)WORD_ID.USR_ADMIN_PASSWORD - (int)WORD_ID.BASE );
            labelChangePass.Text  = MainApp.WordCtrl.GetWord( (int)WORD_ID.USR_ADMIN_CHANGEPASS_ - (int)WORD_ID.BASE );
            labelLevel.Text       = MainApp.WordCtrl.GetWord( (int)WORD_ID.USR_ADMIN_LEVEL_ - (int)WORD_ID.BASE );
            labelPriority.Text    = MainApp.WordCtrl.GetWord( (int)WORD_ID.USR_ADMIN_PRIORITY_ - (int)WORD_ID.BASE );
            labelStartMonitor.Text= MainApp.WordCtrl.GetWord( (int)WORD_ID.USR_ADMIN_STARTMONITOR_ - (int)WORD_ID.BASE );

            btnSave.Text          = MainApp.WordCtrl.GetWord( (int)WORD_ID.COMMON_OK - (int)WORD_ID.BASE );
            btnCancel.Text        = MainApp.WordCtrl.GetWord( (int)WORD_ID.COMMON_CANCEL - (int)WORD_ID.BASE );

            // カメラ　パーティションラベル
            labelCamNo.Text = MainApp.WordCtrl.GetWord( (int)WORD_ID.PANEL_VC_CAMERA - (int)WORD_ID.BASE );
            labelCamPartition.Text = MainApp.WordCtrl.GetWord( (int)WORD_ID.USR_ADMIN_CAMERAPARTITION_ - (int)WORD_ID.BASE );
            // The template stays hidden; Load copies its size and border and clones its label and
            // combo into 16 visible cells.
            panelCamPartition.Visible = false;
            int iMax = 0;
            // m_camPart gets one int per element reported for array property 361.
            MainApp.PropRec.GetArrayLength( 361, ref iMax );
            m_camPart = new int[iMax];
            // Array position is the page number stored in each link's Tag, so linkLabelPage1 is
            // page 0 and the order here must not change.
            m_pageLinks = new LinkLabel[] { linkLabelPage1, linkLabelPage2, linkLabelPage3, linkLabelPage4 };
            for (int i = 0; i < m_pageLinks.Length; ++i)
            {
                m_pageLinks[i].LinkClicked += new LinkLabelLinkClickedEventHandler(m_AdmineNo_LinkClick);
                m_pageLinks[i].Tag = i;
            }
            btnSave.Enabled = false;
        }

        ///////////////////////////////////////
        /// <summary>画面ロード時の処理の動作を定める(オーバーライド) </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void UsrUserForm_Load( object sender, EventArgs e )
        {
            // Sixteen cells, one per camera on a page; ChangeItemPage and DisplayPage loop over
            // this length, so it must match CAM_MAX and the 16-per-page stride.
            m_userSetting = new UserAdminSetInfo[ 16 ];
            CommonControl.SetTextProperty( (int)PR_ID.USR_ADMIN_LOGIN_NAME_, txtAdminName );
            // Both password boxes are configured from the same password property id.
            CommonControl.SetTextProperty( (int)PR_ID.USR_ADMIN_PASSWORD, txtPassword );
            CommonControl.SetTextProperty( (int)PR_ID.USR_ADMIN_PASSWORD, txtChangePass );
            
            // コンボボックス処理
            int[] idarry = null;
            int pid = 0;

            // 権限
            pid = (int)PR_ID.USR_ADMIN_LEVEL_;
            // GetOption fills idarry with the property's option ids; each combo entry pairs an id
            // with its display string, and SetInternalVal and GetInternalVal later work in these
            // ids.
            MainApp.PropRec.GetOption( pid, ref idarry );
            for( int i = 0; i < idarry.Length; ++i )
            {
                comboLevel.Add( idarry[i], MainApp.PropRec.GetString( pid, idarry[i] ) );
            }

            // 操作優先度
            pid = (int)PR_ID.USR_ADMIN_PRIORITY_;
            MainApp.PropRec.GetOption( pid, ref idarry );
            for( int i = 0; i < idarry.Length; ++i )
            {
                comboPriority.Add( idarry[i], MainApp.PropRec.GetString( pid, idarry[i] ) );
            }

            // 立ち上げモニター
            pid = (int)PR_ID.USR_ADMIN_STARTMONITOR_;
            MainApp.PropRec.GetOption( pid, ref idarry );
            for( int i = 0; i < idarry.Length; ++i )
            {
                comboStartMonitor.Add( idarry[i], MainApp.PropRec.GetString( pid, idarry[i] ) );
            }

            // パーティション
            pid = (int)PR_ID.USR_ADMIN_CAMERA_PARTITION_MANY_;
            // Filled before the cloning loop below, which uses comboCamPartition as the template
            // for all 16 cell combos.
            MainApp.PropRec.GetOption( pid, ref idarry );
            for( int i = 0; i < idarry.Length; ++i )
            {
                comboCamPartition.Add( idarry[i], MainApp.PropRec.GetString( pid, idarry[i] ) );
            }

            // 権限、操作優先度はRoot固定なので操作は禁止
            comboLevel.Enabled    = false;
            comboPriority.Enabled = false;

            // パーティションパネル
            // パーティションパネル位置計算
            const int CAM_MAX = 16;
            // y is the column and x the row: the X position uses y and the Y position uses x,
            // while the index is y*4+x, so cells are numbered down each column. Example: y=1, x=2
            // gives index 6, one panel width right of the template and two rows of height+2 down.
            for( int y = 0; y < CAM_MAX / 4; ++y )
            {
                for( int x = 0; x < CAM_MAX / 4; ++x )
                {

                    Panel clone = new Panel();
                    clone.Location = new Point( panelCamPartition.Size.Width * y + panelCamPartition.Location.X,
                        x * ( panelCamPartition.Height + 2 ) + panelCamPartition.Location.Y );

                    clone.Size = panelCamPartition.Size;
                    clone.BorderStyle = panelCamPartition.BorderStyle;
                    LabelExt clone_Label = labelCamNo.Clone();
                    ComboBoxExt clone_Combo = comboCamPartition.Clone();
                    // Cloned combos are disabled, so partitions are shown here but not edited.
                    clone_Combo.Enabled = false;

                    clone.Controls.Add( clone_Label );
                    clone.Controls.Add( clone_Combo );
                    this.panelCamPartitionTbl.Controls.Add( clone );
                    // Keeping the clone's label and combo lets page changes update them directly
                    // instead of searching panelCamPartitionTbl.
                    m_userSetting[y * 4 + x] = new UserAdminSetInfo( clone, clone_Label, clone_Combo );
                }
            }

            //ページリンクを作成
            int iMaxAry = 0;
            MainApp.PropRec.GetArrayLength( 348, ref iMaxAry );
            // Whole pages only: with 48 elements pageCount is 3 and link 4 is hidden; a remainder
            // below 16 gets no link of its own.
            int pageCount = iMaxAry / 16;

            for( int i = 0; i < m_pageLinks.Length; ++i )
            {
                if( i < pageCount )
                {
                    // Widens panelPageLink to end at the right edge of the last visible link, so
                    // the centring below uses only the visible width.
                    panelPageLink.Size = new Size( m_pageLinks[i].Location.X + m_pageLinks[i].Size.Width, panelPageLink.Size.Height );

                }
                else
                {
                    m_pageLinks[i].Visible = false;
                }
            }
            // Centres the link strip horizontally under the partition table while keeping its Y.
            panelPageLink.Location = new Point( panelCamPartitionTbl.Size.Width / 2 - panelPageLink.Size.Width / 2, panelPageLink.Location.Y );
            // Shows whatever values these fields hold at load time; the combos were filled above,
            // so the ids can be matched.
            this.txtAdminName.Text = m_AdminName;
            comboLevel.SetInternalVal( m_Level );

            comboPriority.SetInternalVal( m_Priority );
            comboStartMonitor.SetInternalVal( m_StartMonitor );

            // Runs after the grid exists and with m_AdmineNo still 0, so the first page is shown
            // first; labels are updated before values, as on link clicks.
            ChangeItemPage();

            DisplayPage();

            if ((Constants.NDNETWORK_MODEL_INDEX <= MainApp.DevInfo.IdxModelVer)
                && MainApp.DevInfo.ModelString.Contains("ND400"))
            {
                // Grows the height from 501 to 550 so labelInfo2 at y 462 with height 68 (bottom
                // 530) fits, and replaces its designer text with a localised word.
                this.ClientSize = new System.Drawing.Size(708, 550);
                this.labelInfo2.Text = MainApp.WordCtrl.GetWord((int)WORD_ID.ADMIN_INITIAL_REGIST_ERROR - (int)WORD_ID.BASE);
                this.labelInfo2.Visible = true;
            }
        }

        /// <summary>
        /// Tag holds the link's array index set in the constructor, so the cast gives the
        /// zero-based page number.
        /// </summary>
        private void m_AdmineNo_LinkClick( object sender, LinkLabelLinkClickedEventArgs e )
        {
            LinkLabel ll = ( LinkLabel )sender;
            m_AdmineNo = ( int )ll.Tag;

            ChangeItemPage();
            DisplayPage();
        }

        /// <summary>
        /// Cell i is labelled with word PANEL_VC_CAMERA offset by the absolute camera number: on
        /// the second page (m_AdmineNo 1), cell 3 gets viewNo 19. All links are then reset to
        /// enabled with default underline, and only the current page's link is disabled and left
        /// without underline to mark it.
        /// </summary>
        private void ChangeItemPage()
        {
            // 表示ラベル変更
            for( int i = 0; i < m_userSetting.Length; ++i )
            {
                int viewNo = m_AdmineNo * 16 + i;
                m_userSetting[i].LabelCamIndex.Text =
                    MainApp.WordCtrl.GetWord((int)WORD_ID.PANEL_VC_CAMERA - (int)WORD_ID.BASE + viewNo);
            }

            // リンクラベル
            for( int i = 0; i < m_pageLinks.Length; ++i )
            {
                for( int iCnt = 0; iCnt < m_pageLinks[i].Links.Count; ++iCnt )
                {
                    m_pageLinks[i].Links[iCnt].Enabled = true;
                }
                m_pageLinks[i].LinkBehavior = LinkBehavior.SystemDefault;
            }
            for( int iCnt = 0; iCnt < m_pageLinks[m_AdmineNo].Links.Count; ++iCnt )
            {
                m_pageLinks[m_AdmineNo].Links[iCnt].Enabled = false;
            }
            m_pageLinks[m_AdmineNo].LinkBehavior = LinkBehavior.NeverUnderline;
        }

        /// <summary>
        /// Reads each cell's partition id from element m_AdmineNo*16+i of the many-valued partition
        /// property (page 2, cell 0 reads element 32) and selects it in that cell's combo; nothing
        /// is written back to PropRec.
        /// </summary>
        private void DisplayPage()
        {
            // パーティション
            for( int i = 0; i < m_userSetting.Length; ++i )
            {
                int partID = 0;
                MainApp.PropRec.GetValue( (int)PR_ID.USR_ADMIN_CAMERA_PARTITION_MANY_, m_AdmineNo * m_userSetting.Length + i, ref partID );
                m_userSetting[i].ComboCamCtrl.SetInternalVal( partID );
            }
        }

        /// <summary>
        /// 保存ボタンが押されたときにテキストボックスの入力値のチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnSave_Click( object sender, EventArgs e )
        {
            // Checks run in a fixed order, and the first failure shows its error and returns,
            // leaving the dialog open with nothing stored.
            int err = 0;
            // 管理者名

            err = MainApp.PropRec.CheckValue( (int)PR_ID.USR_ADMIN_LOGIN_NAME_, this.txtAdminName.Text );

            if( 0 != err )
            {
                CommonControl.Error( this, txtAdminName, err );
                return;
            }
            else if( false == CheckDuplication() )
            {
                CommonControl.ShowErrMsgBox( this, (int)WORD_ID.USR_ADMIN_LOGINNAME_ERR, (int)WORD_ID.USR_ADMIN_LOGINNAME_ERR_MSG );
                txtAdminName.Focus();
                return;
            }

            // パスワード
            err = MainApp.PropRec.CheckValue( (int)PR_ID.USR_ADMIN_PASSWORD, this.txtPassword.Text );

            if( 0 != err )
            {
                CommonControl.Error( this, txtPassword, err );
                return;
            }

            // ND400 network models add an alphanumeric password check on top of the property value
            // check.
            if( ( Constants.NDNETWORK_MODEL_INDEX <= MainApp.DevInfo.IdxModelVer ) && MainApp.DevInfo.ModelString.Contains( "ND400" ) )
            {
                if( !PasswordEffectCheck( this.txtPassword.Text, ePasswordType.AlphaNumeric ) )
                {
                    CommonControl.Error( this, txtPassword, err );
                    return;
                }
            }
            /// パスワード　確認用パスワードの比較
            if( this.txtPassword.Text != this.txtChangePass.Text )
            {
                CommonControl.ShowErrMsgBox( this, (int)WORD_ID.USR_ADMIN_CHANGEPASS_ERR, (int)WORD_ID.USR_ADMIN_CHANGEPASS_ERR_MSG );
                return;
            }

            // 立ち上げモニター
            err = MainApp.PropRec.CheckValue( (int)PR_ID.USR_ADMIN_STARTMONITOR_, this.comboStartMonitor.GetInternalVal() );

            if( 0 != err )
            {
                CommonControl.Error( this, comboStartMonitor, err );
                return;
            }
            // Reached only when every check passed; setting DialogResult to OK closes the modal
            // dialog.
            m_StartMonitor = comboStartMonitor.GetInternalVal();
            m_Priority     = comboPriority.GetInternalVal();
            m_Level        = comboLevel.GetInternalVal();
            m_AdminName    = this.txtAdminName.Text;
            m_Password     = this.txtPassword.Text;
            m_ChangePass   = this.txtChangePass.Text;

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Scans every slot of the user-settings array, skips those IsEmpty reports as empty, and
        /// returns false on the first login name equal to the entered text; == is an ordinal,
        /// case-sensitive comparison. With no slots or no match it returns true.
        /// </summary>
        private bool CheckDuplication()
        {
            string strName = null;
            int iMax = 0;
            bool empty = false;
            MainApp.PropRec.GetArrayLength( ( int )PR_ID.USER_SET_DATA_MANY_, ref iMax );
            for( int i = 0; i < iMax; i++ )
            {
                MainApp.PropRec.IsEmpty( ( int )PR_ID.USER_SET_DATA_MANY_, i, ref empty );
                if( true == empty )
                {
                    continue;
                }
                MainApp.PropRec.GetValue( (int)PR_ID.USR_USERSET_LOGIN_NAME_, i, ref strName );
                if( this.txtAdminName.Text == strName )
                {
                    return false;
                }
            }
            return true;
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer container is disposed only on an explicit Dispose call, where disposing
            // is true.
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        /// <summary>
        /// Sets fonts and sizes on controls that the base form creates and adds labelInfo2 hidden;
        /// each SetChildIndex(…, 0) call moves a control to the front in turn, leaving labelInfo2
        /// frontmost.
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
            this.labelInfo2.TabIndex = 37;
            this.labelInfo2.Text = "レコーダーの管理者情報が未登録です。管理者の設定を行ってください。";
            this.labelInfo2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelInfo2.Visible = false;
            // 
            // UsrAdminForm
            // 
            this.ClientSize = new System.Drawing.Size(708, 501);
            this.Controls.Add(this.labelInfo2);
            this.Font = new System.Drawing.Font("Arial", 8F);
            this.Name = "UsrAdminForm";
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
