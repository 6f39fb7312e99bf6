/*
 * Lets the user pick a folder and a file name for a settings file, and checks the result before
 * closing with OK. The constructor loads the localized texts and starts at the Desktop. Load
 * builds the fixed prefix from the device model, IpAddress and version, and each TextChanged
 * rebuilds the preview label from that prefix, the typed text and the extension. btnOk_Click joins
 * the folder label and the preview label into SaveFileName, rejects paths FileInfo refuses, asks
 * before replacing an existing file, and only then sets DialogResult.OK. The caller sets IpAddress
 * before showing the form and reads SaveFileName after OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// Dialog that picks a folder and builds a settings file name as model_ip_version_ + user text
    /// + ".bin"; SaveFileName holds the full path once OK succeeds.
    /// </summary>
    public class SaveDialogForm : CommonForm
    {
        #region メンバ変数
        /// <summary>接続中のカメラのIPアドレス </summary>
        public string IpAddress
        {
            get { return m_ipAddr; }
            // A null address adds nothing to the prefix, because C# string concatenation treats
            // null as empty, so the preview becomes model__version_.bin.
            set { m_ipAddr = value; }
        }

        /// <summary>保存ファイル名 </summary>
        public string SaveFileName
        {
            // Assigned at the start of every OK attempt, so after a rejected name or a declined
            // overwrite it still holds that path; read it only when the dialog returned OK.
            get { return m_saveFile; }   
        }

        #endregion
        #region コンポーネント定義
        private System.Windows.Forms.Label labelPath;
        private System.Windows.Forms.Button btnBrowseFolder;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panelFolder;
        private System.Windows.Forms.Label labelFolder;
        private System.Windows.Forms.Label labelAutoSetName;
        private System.Windows.Forms.Label labelFile;
        private System.Windows.Forms.Panel panelFile;
        private TextBoxExt txtFileName;
        #endregion
        #region メンバ変数定義
        protected string m_ipAddr = null;               //カメラIPアドレス
        /// <summary>
        /// Stays null until Load; since null concatenates as empty, a text change before Load would
        /// show only the typed text and the extension.
        /// </summary>
        protected string m_autoFixStr = null;           //ファイル名自動設定文字列
        protected string m_fileExt = ".bin";           //拡張子デフォルト設定
        protected string m_saveFile = null;             //保存ファイル名
        #endregion
        #region ワード定義
        protected enum WordIds
        {
            Dummy = 0,									// ダミー(0"は無効値として扱われるため)	

            WinTitle            = 3003001,                  //画面タイトル
            LblSaveFolder       = 3003002,                  //保存フォルダ
            LblSaveFile         = 3003004,                  //保存ファイル
            BtnBrowse           = 3003003,                  //ボタン・参照

		    lblBtnOK			= 110200040,				// ボタンテキストOK
		    lblBtnCancel		= 110200041,				// ボタンテキストキャンセル

            // メッセージ・タイトル
            ErrInvalidName      = 3011009,                  //保存ファイル名不正
            ErrTitle            = 3011002,                  //保存失敗
            ComfirmReplaceFile  = 3011008,                  //同名ファイル置換えの確認メッセージ
            ComfirmTitle        = 3011003,                  //上書確認タイトル

        }
        #endregion

        /// <summary>デザイナーで使用する変数</summary>
        private System.ComponentModel.IContainer components = null;

        #region コンストラクタ
        /// <summary>コンストラクタ</summary>
        public SaveDialogForm()
        {
            // Runs before the settings below, so the constructor's LimitedMode = false overrides
            // the true that InitializeComponent sets.
            InitializeComponent();

            //ワード取得
            this.Text               = MainApp.WordCtrl.GetWord((int)WordIds.WinTitle);
            labelFolder.Text        = MainApp.WordCtrl.GetWord((int)WordIds.LblSaveFolder);
            labelFile.Text          = MainApp.WordCtrl.GetWord((int)WordIds.LblSaveFile);
            btnBrowseFolder.Text    = MainApp.WordCtrl.GetWord((int)WordIds.BtnBrowse);
            btnOk.Text              = MainApp.WordCtrl.GetWord((int)WordIds.lblBtnOK);
            btnCancel.Text          = MainApp.WordCtrl.GetWord((int)WordIds.lblBtnCancel);

            // The chosen folder is kept only in this label's text; browsing and the OK path both
            // read it from here.
            this.labelPath.Text     = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);     //初期値はデスクトップ配下
            // 入力禁止文字の設定
            txtFileName.LimitedMode = false;    // "\r\n\t\"*/:<>?\\|"の文字列より、個別に入力を制御する。
            // Characters Windows does not allow in file names are blocked as they are typed.
            txtFileName.SetInputMode(0, "\r\n\t\"*/:<>?\\|");
            txtFileName.ImeMode = ImeMode.NoControl;
        }
        #endregion
        #region フォームイベント
        /// <summary>起動時イベント</summary>
        private void SaveDialogForm_Load(object sender, EventArgs e)
        {
            // IpAddress has to be set before the form is shown, because the fixed prefix is built
            // only once, at load.
            m_autoFixStr = MainApp.DevInfo.ModelString + "_" + m_ipAddr+"_"+MainApp.DevInfo.VersionString + "_";
            // With the file box left empty the saved name is just prefix plus extension, and OK
            // accepts it as it is.
            labelAutoSetName.Text = m_autoFixStr + m_fileExt;
        }
        #endregion
        #region コントロールイベント
        /// <summary>フォルダ参照ボタンイベント</summary>
        private void btnBrowseFolder_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
            dlg.SelectedPath = labelPath.Text;  //現在のパスの先頭
            // Only Cancel keeps the old folder; any other result takes the path chosen in the
            // browser.
            if (System.Windows.Forms.DialogResult.Cancel == dlg.ShowDialog())
            {
                return;
            }
            labelPath.Text = dlg.SelectedPath;  
        }

        //ファイル名テキスト変化イベント
        private void txtFileName_TextChanged(object sender, EventArgs e)
        {
            // The preview label is the real file name; btnOk_Click builds the path from this
            // label.
            labelAutoSetName.Text = m_autoFixStr + txtFileName.Text + m_fileExt;
        }

        /// <summary>OKボタン押下イベント</summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            //saveFolder + autoSetFileName で、パス長制限をオーバーしないかのチェック
            m_saveFile = labelPath.Text + @"\" + labelAutoSetName.Text;
            // The FileInfo constructor throws for invalid paths or paths that are too long; the
            // instance itself is not used.
            try
            {
                FileInfo fi = new FileInfo(m_saveFile);	// ファイル情報取得(FileInfoクラス)
            }
            catch (Exception)
            {
                // DialogResult is not set on this path, so the dialog stays open for another name.
                CommonControl.ShowErrMsgBox(this, (int)WordIds.ErrTitle, (int)WordIds.ErrInvalidName);
                return;
            }
            
            //ファイル存在チェック
            if (File.Exists(m_saveFile))
            {
                // The preview name fills the format slot of the message; No is the default button,
                // so pressing Enter keeps the existing file.
                DialogResult ret = MessageBox.Show(string.Format(MainApp.WordCtrl.GetWord((int)WordIds.ComfirmReplaceFile), labelAutoSetName.Text),
                                            MainApp.WordCtrl.GetWord((int)WordIds.ComfirmTitle),
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Warning,
                                            MessageBoxDefaultButton.Button2);
                // Closing the overwrite prompt without choosing No counts as consent to replace
                // the file.
                if (DialogResult.No == ret)
                {
                    return;
                }
            }
            //無事処理を抜けたら OKDialogを返す
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>キャンセルボタン押下イベント</summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it; SaveFileName is left as the last OK
            // attempt set it.
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion


        #region Windows フォーム デザイナで生成されたコード
        /// <summary>デザイナサポートに必要なメソッドです。</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the button, text-change and Load events are wired here, and the constructor's word
        /// lookups replace the captions set below.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelPath = new System.Windows.Forms.Label();
            this.btnBrowseFolder = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panelFolder = new System.Windows.Forms.Panel();
            this.labelFolder = new System.Windows.Forms.Label();
            this.labelAutoSetName = new System.Windows.Forms.Label();
            this.labelFile = new System.Windows.Forms.Label();
            this.panelFile = new System.Windows.Forms.Panel();
            this.txtFileName = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.panelFolder.SuspendLayout();
            this.panelFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelPath
            // 
            this.labelPath.AutoEllipsis = true;
            this.labelPath.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPath.Location = new System.Drawing.Point(144, 8 );
            this.labelPath.Name = "labelPath";
            this.labelPath.Size = new System.Drawing.Size(350, 20 );
            this.labelPath.TabIndex = 2;
            this.labelPath.Text = "label3";
            // 
            // btnBrowseFolder
            // 
            this.btnBrowseFolder.BackColor = System.Drawing.SystemColors.Control;
            this.btnBrowseFolder.Location = new System.Drawing.Point(519, 5 );
            this.btnBrowseFolder.Name = "btnBrowseFolder";
            this.btnBrowseFolder.Size = new System.Drawing.Size(75, 23 );
            this.btnBrowseFolder.TabIndex = 3;
            this.btnBrowseFolder.Text = "参照";
            this.btnBrowseFolder.UseVisualStyleBackColor = true;
            this.btnBrowseFolder.Click += new System.EventHandler(this.btnBrowseFolder_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.SystemColors.Control;
            this.btnOk.Location = new System.Drawing.Point(482, 127 );
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23 );
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.Location = new System.Drawing.Point(563, 127 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23 );
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panelFolder
            // 
            this.panelFolder.BackColor = MainApp.SettingColor;
            this.panelFolder.Controls.Add(this.labelFolder);
            this.panelFolder.Controls.Add(this.labelPath);
            this.panelFolder.Controls.Add(this.btnBrowseFolder);
            this.panelFolder.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelFolder.Location = new System.Drawing.Point(23, 20 );
            this.panelFolder.Name = "panelFolder";
            this.panelFolder.Size = new System.Drawing.Size(615, 32 );
            this.panelFolder.TabIndex = 9;
            // 
            // labelFolder
            // 
            this.labelFolder.BackColor = MainApp.TitleColor;
            this.labelFolder.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelFolder.ForeColor = System.Drawing.Color.White;
            this.labelFolder.Location = new System.Drawing.Point(0, 0);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelFolder.Size = new System.Drawing.Size(133, 32 );
            this.labelFolder.TabIndex = 0;
            this.labelFolder.Text = "保存フォルダー名";
            this.labelFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAutoSetName
            // 
            this.labelAutoSetName.AutoEllipsis = true;
            this.labelAutoSetName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelAutoSetName.Location = new System.Drawing.Point(144, 33 );
            this.labelAutoSetName.Name = "labelAutoSetName";
            this.labelAutoSetName.Size = new System.Drawing.Size(450, 17 );
            this.labelAutoSetName.TabIndex = 4;
            this.labelAutoSetName.Text = "WJ-ND400_192.168.101.250_v1.0x_.bin";
            // 
            // labelFile
            // 
            this.labelFile.BackColor = MainApp.TitleColor;
            this.labelFile.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelFile.ForeColor = System.Drawing.Color.White;
            this.labelFile.Location = new System.Drawing.Point(0, 0);
            this.labelFile.Name = "labelFile";
            this.labelFile.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelFile.Size = new System.Drawing.Size(133, 58 );
            this.labelFile.TabIndex = 0;
            this.labelFile.Text = "保存ファイル名";
            this.labelFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelFile
            // 
            this.panelFile.BackColor = MainApp.SettingColor;
            this.panelFile.Controls.Add(this.labelFile);
            this.panelFile.Controls.Add(this.txtFileName);
            this.panelFile.Controls.Add(this.labelAutoSetName);
            this.panelFile.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelFile.Location = new System.Drawing.Point(23, 54 );
            this.panelFile.Name = "panelFile";
            this.panelFile.Size = new System.Drawing.Size(615, 58 );
            this.panelFile.TabIndex = 10;
            // 
            // txtFileName
            // 
            this.txtFileName.EnableCopyPaste = true;
            this.txtFileName.LimitedMode = true;
            this.txtFileName.Location = new System.Drawing.Point(144, 8 );
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(237, 20 );
            this.txtFileName.TabIndex = 5;
            this.txtFileName.TextChanged += new System.EventHandler(this.txtFileName_TextChanged);
            // 
            // SaveDialogForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(661, 171 );
            this.Controls.Add(this.panelFile);
            this.Controls.Add(this.panelFolder);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Font = new System.Drawing.Font("Arial", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.BackColor = MainApp.BaseColor;
            this.Name = "SaveDialogForm";
            this.Text = "SaveDialogForm";
            this.Load += new System.EventHandler(this.SaveDialogForm_Load);
            this.panelFolder.ResumeLayout(false);
            this.panelFile.ResumeLayout(false);
            this.panelFile.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
