/*
 * Handles first-time registration of the recorder administrator: only login name, password and
 * confirmation are shown, while the inherited level, priority, start monitor and camera partition
 * sections are hidden in InitializeComponent. The constructor localises labels and both notices,
 * Load configures the text boxes and shrinks the form, and Save runs the same ordered checks as
 * UsrAdminForm. It then writes name and password straight into PropRec and closes with OK.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    public class UsrAdminInitialRegistForm : UsrBasicForm
    {
        private LabelExt labelInfo1;
        private LabelExt labelInfo2;
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public UsrAdminInitialRegistForm()
        {
            InitializeComponent();

            // ラベル文字設定
            labelAdminName.Text   = MainApp.WordCtrl.GetWord( (int)WORD_ID.USR_ADMIN_LOGIN_NAME_ - (int)WORD_ID.BASE );
            labelPassword.Text    = MainApp.WordCtrl.GetWord( (int)WORD_ID.USR_ADMIN_PASSWORD - (int)WORD_ID.BASE );
            labelChangePass.Text  = MainApp.WordCtrl.GetWord( (int)WORD_ID.USR_ADMIN_CHANGEPASS_ - (int)WORD_ID.BASE );
            labelStartMonitor.Text= MainApp.WordCtrl.GetWord( (int)WORD_ID.USR_ADMIN_STARTMONITOR_ - (int)WORD_ID.BASE );

            btnSave.Text          = MainApp.WordCtrl.GetWord( (int)WORD_ID.COMMON_OK - (int)WORD_ID.BASE );
            btnCancel.Text        = MainApp.WordCtrl.GetWord( (int)WORD_ID.COMMON_CANCEL - (int)WORD_ID.BASE );

            // This notice's word id is passed as is, not offset from WORD_ID.BASE like the other
            // labels.
            labelInfo1.Text       = MainApp.WordCtrl.GetWord( 4200171 );

            // labelInfo2 is visible on every model here, while UsrAdminForm shows it only for
            // ND400 network models.
            labelInfo2.Text = MainApp.WordCtrl.GetWord( (int)WORD_ID.ADMIN_INITIAL_REGIST_ERROR - (int)WORD_ID.BASE );

            btnSave.Enabled = false;
        }

        /// <summary>画面ロード時の処理の動作を定める(オーバーライド) </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void UsrUserForm_Load( object sender, EventArgs e )
        {
            // Both password boxes use the password property's text settings; no combo lists are
            // filled because those sections stay hidden.
            CommonControl.SetTextProperty( (int)PR_ID.USR_ADMIN_LOGIN_NAME_, this.txtAdminName );
            CommonControl.SetTextProperty( (int)PR_ID.USR_ADMIN_PASSWORD, this.txtPassword );
            CommonControl.SetTextProperty( (int)PR_ID.USR_ADMIN_PASSWORD, this.txtChangePass );

            // Cuts the height from 501 to 240 once the hidden sections are gone; the buttons at y
            // 173 and labelInfo2 ending at 150+68=218 still fit.
            this.ClientSize = new System.Drawing.Size( 708, 240 );
        }

        /// <summary>
        /// 保存ボタンが押されたときにテキストボックスの入力値のチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnSave_Click( object sender, EventArgs e )
        {
            // Any failed check shows its error and returns before anything is written, so PropRec
            // is untouched until all checks pass.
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

            // Values are stored before DialogResult is set, so an OK result means both are already
            // in PropRec; start monitor is neither checked nor saved here.
            MainApp.PropRec.SetValue( (int)PR_ID.USR_ADMIN_LOGIN_NAME_, this.txtAdminName.Text );
            MainApp.PropRec.SetValue( (int)PR_ID.USR_ADMIN_PASSWORD, this.txtPassword.Text );
            
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Same scan as in UsrAdminForm: false if any occupied user slot's login name equals the
        /// entered name exactly, otherwise true.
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


        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        /// <summary>
        /// Hides every inherited section except name, password and confirmation, and moves those
        /// three panels to y 46, 80 and 114, below labelInfo1 at y 9 with height 32.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelInfo1 = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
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
            this.panelPassword.Location = new System.Drawing.Point(18, 80);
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
            this.panelUserName.Location = new System.Drawing.Point(18, 46);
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
            this.panelLevel.Location = new System.Drawing.Point(18, 112);
            this.panelLevel.Visible = false;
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
            this.labelLevel.Visible = false;
            // 
            // panelPriority
            // 
            this.panelPriority.Font = new System.Drawing.Font("Arial", 8F);
            this.panelPriority.Visible = false;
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
            this.labelPriority.Visible = false;
            // 
            // panelStartMonitor
            // 
            this.panelStartMonitor.Font = new System.Drawing.Font("Arial", 8F);
            this.panelStartMonitor.Visible = false;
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
            this.labelStartMonitor.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8F);
            this.btnCancel.Location = new System.Drawing.Point(606, 173);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Arial", 8F);
            this.btnSave.Location = new System.Drawing.Point(511, 173);
            // 
            // panelCamPartitionTbl
            // 
            this.panelCamPartitionTbl.Font = new System.Drawing.Font("Arial", 8F);
            this.panelCamPartitionTbl.Visible = false;
            // 
            // labelCamPartition
            // 
            this.labelCamPartition.Font = new System.Drawing.Font("Arial", 8F);
            this.labelCamPartition.Visible = false;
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
            this.comboCamPartition.Visible = false;
            // 
            // labelCamNo
            // 
            this.labelCamNo.Font = new System.Drawing.Font("Arial", 8F);
            this.labelCamNo.Size = new System.Drawing.Size(55, 32);
            this.labelCamNo.Visible = false;
            // 
            // panelPageLink
            // 
            this.panelPageLink.Font = new System.Drawing.Font("Arial", 8F);
            this.panelPageLink.Visible = false;
            // 
            // linkLabelPage4
            // 
            this.linkLabelPage4.Font = new System.Drawing.Font("Arial", 8F);
            this.linkLabelPage4.Size = new System.Drawing.Size(41, 14);
            this.linkLabelPage4.Visible = false;
            // 
            // linkLabelPage3
            // 
            this.linkLabelPage3.Font = new System.Drawing.Font("Arial", 8F);
            this.linkLabelPage3.Size = new System.Drawing.Size(41, 14);
            this.linkLabelPage3.Visible = false;
            // 
            // linkLabelPage2
            // 
            this.linkLabelPage2.Font = new System.Drawing.Font("Arial", 8F);
            this.linkLabelPage2.Size = new System.Drawing.Size(41, 14);
            this.linkLabelPage2.Visible = false;
            // 
            // linkLabelPage1
            // 
            this.linkLabelPage1.Font = new System.Drawing.Font("Arial", 8F);
            this.linkLabelPage1.Size = new System.Drawing.Size(35, 14);
            this.linkLabelPage1.Visible = false;
            // 
            // panelChangePass
            // 
            this.panelChangePass.Font = new System.Drawing.Font("Arial", 8F);
            this.panelChangePass.Location = new System.Drawing.Point(18, 114);
            // 
            // txtChangePass
            // 
            this.txtChangePass.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // labelChangePass
            // 
            this.labelChangePass.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // labelInfo1
            // 
            this.labelInfo1.BackColor = MainApp.BaseColor;
            this.labelInfo1.FixedDraw = false;
            this.labelInfo1.ForeColor = System.Drawing.Color.White;
            this.labelInfo1.Location = new System.Drawing.Point(15, 9);
            this.labelInfo1.Name = "labelInfo1";
            this.labelInfo1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelInfo1.Size = new System.Drawing.Size(678, 32);
            this.labelInfo1.TabIndex = 34;
            this.labelInfo1.Text = "レコーダーの管理者情報が未登録です。管理者の設定を行ってください。";
            this.labelInfo1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelInfo2
            // 
            this.labelInfo2.BackColor = MainApp.BaseColor;
            this.labelInfo2.FixedDraw = false;
            this.labelInfo2.ForeColor = System.Drawing.Color.White;
            this.labelInfo2.Location = new System.Drawing.Point(15, 150);
            this.labelInfo2.Name = "labelInfo2";
            this.labelInfo2.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelInfo2.Size = new System.Drawing.Size(487, 68);
            this.labelInfo2.TabIndex = 35;
            this.labelInfo2.Text = "レコーダーの管理者情報が未登録です。管理者の設定を行ってください。";
            this.labelInfo2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UsrAdminInitialRegistForm
            // 
            this.ClientSize = new System.Drawing.Size(708, 501);
            this.Controls.Add(this.labelInfo1);
            this.Controls.Add(this.labelInfo2);
            this.Font = new System.Drawing.Font("Arial", 8F);
            this.Name = "UsrAdminInitialRegistForm";
            this.Controls.SetChildIndex(this.panelLevel, 0);
            this.Controls.SetChildIndex(this.panelPriority, 0);
            this.Controls.SetChildIndex(this.panelStartMonitor, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.panelCamPartitionTbl, 0);
            this.Controls.SetChildIndex(this.panelUserName, 0);
            this.Controls.SetChildIndex(this.panelPassword, 0);
            this.Controls.SetChildIndex(this.panelChangePass, 0);
            this.Controls.SetChildIndex(this.labelInfo2, 0);
            this.Controls.SetChildIndex(this.labelInfo1, 0);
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
