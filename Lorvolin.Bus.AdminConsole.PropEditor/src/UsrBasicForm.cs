/*
 * Serves as the base user registration dialog. The constructor builds a fixed layout: seven
 * labelled input rows, then a camera partition table panel, a strip of four numbered page links,
 * an info label and OK/Cancel buttons. Values pass in and out only through plain properties backed
 * by protected fields, and nothing in this class copies them into or out of the controls;
 * subclasses do that by overriding the virtual Load and OK handlers. PasswordEffectCheck gives
 * those subclasses a character-class test to apply to passwords before accepting the dialog.
 */
using System;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// ユーザー登録フォームの基底（ユーザー名・パスワード・レベル・優先度・監視開始・カメラ分割の入力欄）
    /// </summary>
    public class UsrBasicForm : CommonForm
    {
        /// <summary>
        /// Each input row is a 440×30 panel holding a label at x 0 and an input control at x 190,
        /// and the rows sit 34 pixels apart starting at y 12.
        /// </summary>
        protected System.Windows.Forms.Panel panelUserName;
        protected LabelExt labelAdminName;
        protected TextBoxExt txtAdminName;
        protected System.Windows.Forms.Panel panelPassword;
        protected LabelExt labelPassword;
        protected TextBoxExt txtPassword;
        protected System.Windows.Forms.Panel panelChangePass;
        protected LabelExt labelChangePass;
        protected TextBoxExt txtChangePass;
        protected System.Windows.Forms.Panel panelLevel;
        protected LabelExt labelLevel;
        protected ComboBoxExt comboLevel;
        protected System.Windows.Forms.Panel panelPriority;
        protected LabelExt labelPriority;
        protected ComboBoxExt comboPriority;
        protected System.Windows.Forms.Panel panelStartMonitor;
        protected LabelExt labelStartMonitor;
        protected ComboBoxExt comboStartMonitor;
        protected System.Windows.Forms.Panel panelCamPartition;
        protected LabelExt labelCamPartition;
        protected ComboBoxExt comboCamPartition;
        protected System.Windows.Forms.Panel panelCamPartitionTbl;
        protected LabelExt labelCamNo;
        protected System.Windows.Forms.Panel panelPageLink;
        protected LabelExt labelInfo;
        protected System.Windows.Forms.Button btnSave;
        protected System.Windows.Forms.Button btnCancel;
        protected LinkLabelExt linkLabelPage1;
        protected LinkLabelExt linkLabelPage2;
        protected LinkLabelExt linkLabelPage3;
        protected LinkLabelExt linkLabelPage4;

        /// <summary>カメラ分割ページへのリンク（サブクラスが linkLabelPage1～4 を入れる）</summary>
        protected System.Windows.Forms.LinkLabel[] m_pageLinks = null;
        /// <summary>カメラ分割の入力行（サブクラスが作る）</summary>
        protected UserAdminSetInfo[] m_userSetting = null;

        /// <summary>
        /// The string backing fields start as empty strings rather than null, so a subclass reading
        /// them before the caller assigns anything gets "" and no exception.
        /// </summary>
        protected string m_AdminName = string.Empty;
        protected string m_Password = string.Empty;
        protected string m_ChangePass = string.Empty;
        /// <summary>
        /// Numeric settings stay 0 until a caller or subclass assigns them.
        /// </summary>
        protected int m_Level = 0;
        protected int m_Priority = 0;
        protected int m_StartMonitor = 0;
        /// <summary>
        /// Starts as a zero-length array rather than null, so CamPart.Length reads 0 before
        /// anything is assigned instead of throwing.
        /// </summary>
        protected int[] m_camPart = new int[0];

        /// <summary>ユーザー名</summary>
        public string AdminName
        {
            get { return m_AdminName; }
            set { m_AdminName = value; }
        }

        /// <summary>パスワード</summary>
        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

        /// <summary>変更後パスワード</summary>
        public string ChangePass
        {
            get { return m_ChangePass; }
            set { m_ChangePass = value; }
        }

        /// <summary>ユーザーレベル</summary>
        public int Level
        {
            get { return m_Level; }
            set { m_Level = value; }
        }

        /// <summary>優先度</summary>
        public int Priority
        {
            get { return m_Priority; }
            set { m_Priority = value; }
        }

        /// <summary>監視開始カメラ</summary>
        public int StartMonitor
        {
            get { return m_StartMonitor; }
            set { m_StartMonitor = value; }
        }

        /// <summary>カメラ分割（カメラごと）</summary>
        public int[] CamPart
        {
            // Returns the stored array itself, so a caller that changes its elements changes the
            // form's data directly.
            get { return m_camPart; }
            // Stores whatever array is passed, null included; nothing here checks its length
            // against the partition rows.
            set { m_camPart = value; }
        }

        public UsrBasicForm()
        {
            // Layout is suspended while controls are created and positioned, and
            // ResumeLayout(false) at the end resumes it without forcing an immediate layout pass.
            this.SuspendLayout();
            this.panelUserName = new System.Windows.Forms.Panel();
            this.labelAdminName = new LabelExt();
            this.txtAdminName = new TextBoxExt();
            // Row 1 at y 12: the label spans x 0 to 180 and the text box starts at x 190, leaving
            // a 10-pixel gap; the box ends at 430, inside the 440-wide panel.
            this.panelUserName.Location = new System.Drawing.Point(12, 12);
            this.panelUserName.Size = new System.Drawing.Size(440, 30);
            this.labelAdminName.Location = new System.Drawing.Point(0, 4);
            this.labelAdminName.Size = new System.Drawing.Size(180, 22);
            this.labelAdminName.ForeColor = System.Drawing.Color.White;
            this.labelAdminName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtAdminName.Location = new System.Drawing.Point(190, 4);
            this.txtAdminName.Size = new System.Drawing.Size(240, 22);
            this.panelUserName.Controls.Add(this.labelAdminName);
            this.panelUserName.Controls.Add(this.txtAdminName);
            this.Controls.Add(this.panelUserName);
            this.panelPassword = new System.Windows.Forms.Panel();
            this.labelPassword = new LabelExt();
            this.txtPassword = new TextBoxExt();
            // Each following row moves down 34 pixels, giving y = 12, 46, 80, 114, 148, 182 and
            // 216 for the seven rows.
            this.panelPassword.Location = new System.Drawing.Point(12, 46);
            this.panelPassword.Size = new System.Drawing.Size(440, 30);
            this.labelPassword.Location = new System.Drawing.Point(0, 4);
            this.labelPassword.Size = new System.Drawing.Size(180, 22);
            this.labelPassword.ForeColor = System.Drawing.Color.White;
            this.labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtPassword.Location = new System.Drawing.Point(190, 4);
            this.txtPassword.Size = new System.Drawing.Size(240, 22);
            this.panelPassword.Controls.Add(this.labelPassword);
            this.panelPassword.Controls.Add(this.txtPassword);
            this.Controls.Add(this.panelPassword);
            this.panelChangePass = new System.Windows.Forms.Panel();
            this.labelChangePass = new LabelExt();
            this.txtChangePass = new TextBoxExt();
            this.panelChangePass.Location = new System.Drawing.Point(12, 80);
            this.panelChangePass.Size = new System.Drawing.Size(440, 30);
            this.labelChangePass.Location = new System.Drawing.Point(0, 4);
            this.labelChangePass.Size = new System.Drawing.Size(180, 22);
            this.labelChangePass.ForeColor = System.Drawing.Color.White;
            this.labelChangePass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtChangePass.Location = new System.Drawing.Point(190, 4);
            this.txtChangePass.Size = new System.Drawing.Size(240, 22);
            this.panelChangePass.Controls.Add(this.labelChangePass);
            this.panelChangePass.Controls.Add(this.txtChangePass);
            this.Controls.Add(this.panelChangePass);
            this.panelLevel = new System.Windows.Forms.Panel();
            this.labelLevel = new LabelExt();
            this.comboLevel = new ComboBoxExt();
            // The level, priority, start monitor and camera partition rows put a combo box in the
            // same slot the text boxes use above.
            this.panelLevel.Location = new System.Drawing.Point(12, 114);
            this.panelLevel.Size = new System.Drawing.Size(440, 30);
            this.labelLevel.Location = new System.Drawing.Point(0, 4);
            this.labelLevel.Size = new System.Drawing.Size(180, 22);
            this.labelLevel.ForeColor = System.Drawing.Color.White;
            this.labelLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.comboLevel.Location = new System.Drawing.Point(190, 4);
            this.comboLevel.Size = new System.Drawing.Size(240, 22);
            this.panelLevel.Controls.Add(this.labelLevel);
            this.panelLevel.Controls.Add(this.comboLevel);
            this.Controls.Add(this.panelLevel);
            this.panelPriority = new System.Windows.Forms.Panel();
            this.labelPriority = new LabelExt();
            this.comboPriority = new ComboBoxExt();
            this.panelPriority.Location = new System.Drawing.Point(12, 148);
            this.panelPriority.Size = new System.Drawing.Size(440, 30);
            this.labelPriority.Location = new System.Drawing.Point(0, 4);
            this.labelPriority.Size = new System.Drawing.Size(180, 22);
            this.labelPriority.ForeColor = System.Drawing.Color.White;
            this.labelPriority.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.comboPriority.Location = new System.Drawing.Point(190, 4);
            this.comboPriority.Size = new System.Drawing.Size(240, 22);
            this.panelPriority.Controls.Add(this.labelPriority);
            this.panelPriority.Controls.Add(this.comboPriority);
            this.Controls.Add(this.panelPriority);
            this.panelStartMonitor = new System.Windows.Forms.Panel();
            this.labelStartMonitor = new LabelExt();
            this.comboStartMonitor = new ComboBoxExt();
            this.panelStartMonitor.Location = new System.Drawing.Point(12, 182);
            this.panelStartMonitor.Size = new System.Drawing.Size(440, 30);
            this.labelStartMonitor.Location = new System.Drawing.Point(0, 4);
            this.labelStartMonitor.Size = new System.Drawing.Size(180, 22);
            this.labelStartMonitor.ForeColor = System.Drawing.Color.White;
            this.labelStartMonitor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.comboStartMonitor.Location = new System.Drawing.Point(190, 4);
            this.comboStartMonitor.Size = new System.Drawing.Size(240, 22);
            this.panelStartMonitor.Controls.Add(this.labelStartMonitor);
            this.panelStartMonitor.Controls.Add(this.comboStartMonitor);
            this.Controls.Add(this.panelStartMonitor);
            this.panelCamPartition = new System.Windows.Forms.Panel();
            this.labelCamPartition = new LabelExt();
            this.comboCamPartition = new ComboBoxExt();
            // The last input row's bottom edge is at 216 + 30 = 246, which leaves a 4-pixel gap
            // above the partition table at y 250.
            this.panelCamPartition.Location = new System.Drawing.Point(12, 216);
            this.panelCamPartition.Size = new System.Drawing.Size(440, 30);
            this.labelCamPartition.Location = new System.Drawing.Point(0, 4);
            this.labelCamPartition.Size = new System.Drawing.Size(180, 22);
            this.labelCamPartition.ForeColor = System.Drawing.Color.White;
            this.labelCamPartition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.comboCamPartition.Location = new System.Drawing.Point(190, 4);
            this.comboCamPartition.Size = new System.Drawing.Size(240, 22);
            this.panelCamPartition.Controls.Add(this.labelCamPartition);
            this.panelCamPartition.Controls.Add(this.comboCamPartition);
            this.Controls.Add(this.panelCamPartition);
            this.panelCamPartitionTbl = new System.Windows.Forms.Panel();
            this.labelCamNo = new LabelExt();
            this.panelPageLink = new System.Windows.Forms.Panel();
            this.labelInfo = new LabelExt();
            this.btnSave = new System.Windows.Forms.Button();
            this.linkLabelPage1 = new LinkLabelExt();
            this.linkLabelPage2 = new LinkLabelExt();
            this.linkLabelPage3 = new LinkLabelExt();
            this.linkLabelPage4 = new LinkLabelExt();
            // The four page links are placed left to right at x = i × 30 and labelled i + 1; for
            // example i = 2 gives x 60 and the text "3".
            LinkLabelExt[] links = new LinkLabelExt[] { this.linkLabelPage1, this.linkLabelPage2, this.linkLabelPage3, this.linkLabelPage4 };
            for (int i = 0; i < links.Length; i++)
            {
                // AutoSize lets each link size itself to its one-digit text, so the fixed 30-pixel
                // step is what keeps them apart.
                links[i].AutoSize = true;
                links[i].Location = new System.Drawing.Point(i * 30, 4);
                links[i].Text = (i + 1).ToString();
                links[i].LinkColor = System.Drawing.Color.White;
                // The links are added to panelPageLink rather than to the form, so their positions
                // are relative to that panel at y 404.
                this.panelPageLink.Controls.Add(links[i]);
            }
            this.btnCancel = new System.Windows.Forms.Button();
            // Vertical stack below the input rows: the partition table spans 250 to 400, the link
            // strip starts at 404, the info label at 432 and the buttons at 460, ending at 486
            // inside the 498-high client area.
            this.panelCamPartitionTbl.Location = new System.Drawing.Point(12, 250);
            this.panelCamPartitionTbl.Size = new System.Drawing.Size(440, 150);
            this.labelCamNo.Location = new System.Drawing.Point(0, 6);
            this.labelCamNo.Size = new System.Drawing.Size(55, 22);
            this.labelCamNo.ForeColor = System.Drawing.Color.White;
            // This constructor puts only the camera-number heading label into the partition table
            // panel.
            this.panelCamPartitionTbl.Controls.Add(this.labelCamNo);
            this.panelPageLink.Location = new System.Drawing.Point(12, 404);
            this.panelPageLink.Size = new System.Drawing.Size(440, 24);
            this.labelInfo.Location = new System.Drawing.Point(12, 432);
            this.labelInfo.Size = new System.Drawing.Size(440, 22);
            this.labelInfo.ForeColor = System.Drawing.Color.White;
            this.labelInfo.FixedDraw = false;
            // OK at x 250 and Cancel at x 355, each 95 wide, leave a 10-pixel gap between them,
            // and Cancel ends at 450, inside the 464-wide client area.
            this.btnSave.Location = new System.Drawing.Point(250, 460);
            this.btnSave.Size = new System.Drawing.Size(95, 26);
            this.btnSave.Text = "OK";
            // The handlers are wired to virtual methods, so a subclass override receives the click
            // without any rewiring.
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel.Location = new System.Drawing.Point(355, 460);
            this.btnCancel.Size = new System.Drawing.Size(95, 26);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.panelCamPartitionTbl);
            this.Controls.Add(this.panelPageLink);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            // With AcceptButton and CancelButton set, Enter presses OK and Esc presses Cancel.
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(464, 498);
            // FixedDialog prevents the user from resizing the window, which keeps the fixed
            // control positions above valid.
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            // Load goes to a virtual handler that does nothing here, so a subclass can fill the
            // controls from the properties when the form loads.
            this.Load += new EventHandler(this.UsrUserForm_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// パスワードが指定の文字種の条件を満たすか
        /// </summary>
        /// <param name="password">パスワード</param>
        /// <param name="type">文字種の条件</param>
        /// <returns>true:条件を満たす</returns>
        protected bool PasswordEffectCheck(string password, ePasswordType type)
        {
            // Null or empty input fails for every type, even a type whose switch branch would
            // otherwise accept anything.
            if (string.IsNullOrEmpty(password))
            {
                return false;
            }
            bool hasLetter = false;
            bool hasDigit = false;
            // Only characters below 0x80 are counted, so a full-width '１' or 'Ａ' sets neither flag
            // even though char.IsDigit or char.IsLetter is true for it.
            foreach (char c in password)
            {
                if (c < 0x80 && char.IsLetter(c))
                {
                    hasLetter = true;
                }
                else if (c < 0x80 && char.IsDigit(c))
                {
                    hasDigit = true;
                }
            }
            // Example: "abc123" sets both flags and passes AlphaNumeric, "abcdef" has no digit and
            // fails, and "!!" fails AlphaNumeric but passes any other type.
            switch (type)
            {
                case ePasswordType.AlphaNumeric:
                    // 英字と数字の両方を含むこと
                    return hasLetter && hasDigit;
                // Symbols and non-ASCII characters are never rejected here; they only fail to
                // count toward either flag.
                default:
                    return true;
            }
        }

        /// <summary>
        /// フォーム表示時の処理（サブクラスで値を表示する）
        /// </summary>
        protected virtual void UsrUserForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// OK ボタン（サブクラスで検証・保存する）
        /// </summary>
        protected virtual void btnSave_Click(object sender, EventArgs e)
        {
            // The base version accepts with no validation. Assigning DialogResult closes a form
            // shown with ShowDialog, so an override that validates has to return before reaching
            // this when a check fails.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        protected virtual void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel writes nothing back, so the properties keep whatever values the caller or a
            // subclass last stored in them.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
