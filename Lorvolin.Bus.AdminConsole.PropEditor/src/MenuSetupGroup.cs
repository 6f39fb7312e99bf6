/*
 * Shows a column of up to nine page buttons and a hidden evaluation notice, and moves the
 * highlight only when the main window accepts a page switch. The constructor wires each button's
 * click handler, picks fonts by language and stores the word ids. Load sets the captions from
 * those ids, hides the unused buttons, selects the first page and decides whether the notice
 * shows. The click handler and Load share m_curMenuIndex to track which page is selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole;
using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.AcCommon.WordingCtrl;

namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    public class MenuSetupGroup : UserControl
    {
        /// <summary>
        /// Compared by string equality with the shared evaluation flag, so values like " 1" or "01"
        /// do not show the notice.
        /// </summary>
        private const string EVALUATION_FLAG = "1";

        /// <summary>
        /// A button's position in this array is also its page index, and the constructor's Tag
        /// values and the click handler depend on that order.
        /// </summary>
        protected Button[] m_btnMenus;

        /// <summary>
        /// Word ids in page order: the word at index i becomes the caption of button i.
        /// </summary>
        protected int[] m_wordArray;

        private Button btnMenu1;
        private Button btnMenu2;
        private Button btnMenu3;
        private Button btnMenu4;
        private Button btnMenu5;
        private Button btnMenu6;
        private Button btnMenu7;
        private Button btnMenu8;
        private Button btnMenu9;
        private Label lblEvaluation;

        /// <summary>
        /// Stays -1 until Load runs, so until then a click on any button, even the first, is passed
        /// to the main window.
        /// </summary>
        protected int m_curMenuIndex = -1;

        private IContainer components = null;

        public MenuSetupGroup(int[] menuWordArray)
        {
            // This call must run first, since the btnMenu fields stay null until it creates them.
            InitializeComponent();

            m_btnMenus = new Button[] { btnMenu1, btnMenu2, btnMenu3, btnMenu4, btnMenu5, btnMenu6, btnMenu7, btnMenu8, btnMenu9 };
            for (int i = 0; i < m_btnMenus.Length; i++)
            {
                m_btnMenus[i].Click += new EventHandler(btnMenus_Click);
                // Tag holds the button's position in m_btnMenus; the click handler casts it back
                // to int as the page index.
                m_btnMenus[i].Tag = i;

                if (AcCommon.SharedInstance.Language == LanguageType.LANG_FRA ||
                    AcCommon.SharedInstance.Language == LanguageType.LANG_GER ||
                    AcCommon.SharedInstance.Language == LanguageType.LANG_RUS ||
                    AcCommon.SharedInstance.Language == LanguageType.LANG_TUR
                )
                {// Use small font size.
                    m_btnMenus[i].Font = new Font(AcCommon.SharedInstance.StdFontFaceName, AcCommon.SharedInstance.StdFontSize);
                }
                else
                {
                    // Other languages get two points more, e.g. a standard size of 9 becomes 11.
                    m_btnMenus[i].Font = new Font(AcCommon.SharedInstance.StdFontFaceName, AcCommon.SharedInstance.StdFontSize + 2);
                }

                m_btnMenus[i].BackColor = MainApp.NoSelectMenuColor;
            }
            // Load reads this array's Length and entries, so it must be non-null by the time the
            // control loads.
            m_wordArray = menuWordArray;
        }

        private void MenuSetupGroup_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < m_btnMenus.Length; i++)
            {
                // Buttons beyond the word array are hidden; words past the ninth are ignored.
                if (i < m_wordArray.Length)
                {
                    m_btnMenus[i].Text = MainApp.WordCtrl.GetWord(m_wordArray[i]);
                }
                else
                {
                    m_btnMenus[i].Visible = false;
                }
            }
            // The first page starts selected without asking the main window.
            m_btnMenus[0].BackColor = MainApp.SelectMenuColor;
            // This runs even when the word array is empty and the first button is hidden.
            m_curMenuIndex = 0;


            lblEvaluation.Visible = false;
            // The notice shows only when the flag is exactly "1".
            if (AcCommon.SharedInstance.EvaluationFlag == EVALUATION_FLAG)
            {
                lblEvaluation.Visible = true;
            }
        }

        private void btnMenus_Click(object sender, EventArgs e)
        {
            Button selectedButton = (Button)sender;
            int selectIndex = (int)selectedButton.Tag;
            // Clicking the page already shown does nothing and does not ask the main window.
            if (m_curMenuIndex == selectIndex)
            {
                return;
            }
            // If the main window refuses the switch, the highlight and the current index stay as
            // they were.
            if (MainApp.MainForm.ChangeSelectMenu(selectIndex) == false)
            {
                return;
            }
            // Clears every button, hidden ones included, so that only the clicked button keeps the
            // selected color.
            for (int i = 0; i < m_btnMenus.Length; i++)
            {
                m_btnMenus[i].BackColor = MainApp.NoSelectMenuColor;
            }
            selectedButton.BackColor = MainApp.SelectMenuColor;
            m_curMenuIndex = selectIndex;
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
        /// Stacks the nine 179×35 buttons at x 39, starting at y 28 and about 54 pixels apart. Load
        /// replaces the captions set here for each button that has a word.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnMenu1 = new System.Windows.Forms.Button();
            this.btnMenu2 = new System.Windows.Forms.Button();
            this.btnMenu3 = new System.Windows.Forms.Button();
            this.btnMenu4 = new System.Windows.Forms.Button();
            this.btnMenu5 = new System.Windows.Forms.Button();
            this.btnMenu6 = new System.Windows.Forms.Button();
            this.btnMenu7 = new System.Windows.Forms.Button();
            this.btnMenu8 = new System.Windows.Forms.Button();
            this.btnMenu9 = new System.Windows.Forms.Button();
            this.lblEvaluation = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnMenu1
            // 
            this.btnMenu1.BackColor = MainApp.NoSelectMenuColor;
            this.btnMenu1.ForeColor = System.Drawing.Color.White;
            this.btnMenu1.Location = new System.Drawing.Point(39, 28);
            this.btnMenu1.Name = "btnMenu1";
            this.btnMenu1.Size = new System.Drawing.Size(179, 35);
            this.btnMenu1.TabIndex = 0;
            this.btnMenu1.Text = "メニュー1";
            this.btnMenu1.UseVisualStyleBackColor = false;
            // 
            // btnMenu2
            // 
            this.btnMenu2.BackColor = MainApp.NoSelectMenuColor;
            this.btnMenu2.ForeColor = System.Drawing.Color.White;
            this.btnMenu2.Location = new System.Drawing.Point(39, 81);
            this.btnMenu2.Name = "btnMenu2";
            this.btnMenu2.Size = new System.Drawing.Size(179, 35);
            this.btnMenu2.TabIndex = 1;
            this.btnMenu2.Text = "メニュー2";
            this.btnMenu2.UseVisualStyleBackColor = false;
            // 
            // btnMenu3
            // 
            this.btnMenu3.BackColor = MainApp.NoSelectMenuColor;
            this.btnMenu3.ForeColor = System.Drawing.Color.White;
            this.btnMenu3.Location = new System.Drawing.Point(39, 135);
            this.btnMenu3.Name = "btnMenu3";
            this.btnMenu3.Size = new System.Drawing.Size(179, 35);
            this.btnMenu3.TabIndex = 2;
            this.btnMenu3.Text = "メニュー3";
            this.btnMenu3.UseVisualStyleBackColor = false;
            // 
            // btnMenu4
            // 
            this.btnMenu4.BackColor = MainApp.NoSelectMenuColor;
            this.btnMenu4.ForeColor = System.Drawing.Color.White;
            this.btnMenu4.Location = new System.Drawing.Point(39, 189);
            this.btnMenu4.Name = "btnMenu4";
            this.btnMenu4.Size = new System.Drawing.Size(179, 35);
            this.btnMenu4.TabIndex = 3;
            this.btnMenu4.Text = "メニュー4";
            this.btnMenu4.UseVisualStyleBackColor = false;
            // 
            // btnMenu5
            // 
            this.btnMenu5.BackColor = MainApp.NoSelectMenuColor;
            this.btnMenu5.ForeColor = System.Drawing.Color.White;
            this.btnMenu5.Location = new System.Drawing.Point(39, 243);
            this.btnMenu5.Name = "btnMenu5";
            this.btnMenu5.Size = new System.Drawing.Size(179, 35);
            this.btnMenu5.TabIndex = 4;
            this.btnMenu5.Text = "メニュー5";
            this.btnMenu5.UseVisualStyleBackColor = false;
            // 
            // btnMenu6
            // 
            this.btnMenu6.BackColor = MainApp.NoSelectMenuColor;
            this.btnMenu6.ForeColor = System.Drawing.Color.White;
            this.btnMenu6.Location = new System.Drawing.Point(39, 297);
            this.btnMenu6.Name = "btnMenu6";
            this.btnMenu6.Size = new System.Drawing.Size(179, 35);
            this.btnMenu6.TabIndex = 5;
            this.btnMenu6.Text = "メニュー6";
            this.btnMenu6.UseVisualStyleBackColor = false;
            // 
            // btnMenu7
            // 
            this.btnMenu7.BackColor = MainApp.NoSelectMenuColor;
            this.btnMenu7.ForeColor = System.Drawing.Color.White;
            this.btnMenu7.Location = new System.Drawing.Point(39, 351);
            this.btnMenu7.Name = "btnMenu7";
            this.btnMenu7.Size = new System.Drawing.Size(179, 35);
            this.btnMenu7.TabIndex = 6;
            this.btnMenu7.Text = "メニュー7";
            this.btnMenu7.UseVisualStyleBackColor = false;
            // 
            // btnMenu8
            // 
            this.btnMenu8.BackColor = MainApp.NoSelectMenuColor;
            this.btnMenu8.ForeColor = System.Drawing.Color.White;
            this.btnMenu8.Location = new System.Drawing.Point(39, 405);
            this.btnMenu8.Name = "btnMenu8";
            this.btnMenu8.Size = new System.Drawing.Size(179, 35);
            this.btnMenu8.TabIndex = 7;
            this.btnMenu8.Text = "メニュー8";
            this.btnMenu8.UseVisualStyleBackColor = false;
            // 
            // btnMenu9
            // 
            this.btnMenu9.BackColor = MainApp.NoSelectMenuColor;
            this.btnMenu9.ForeColor = System.Drawing.Color.White;
            this.btnMenu9.Location = new System.Drawing.Point(39, 459);
            this.btnMenu9.Name = "btnMenu9";
            this.btnMenu9.Size = new System.Drawing.Size(179, 35);
            this.btnMenu9.TabIndex = 8;
            this.btnMenu9.Text = "メニュー9";
            this.btnMenu9.UseVisualStyleBackColor = false;
            // 
            // lblEvaluation
            // 
            this.lblEvaluation.AutoEllipsis = true;
            this.lblEvaluation.BackColor = System.Drawing.Color.White;
            this.lblEvaluation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblEvaluation.Font = new System.Drawing.Font("Arial", 8F);
            this.lblEvaluation.ForeColor = System.Drawing.Color.Red;
            this.lblEvaluation.Location = new System.Drawing.Point(0, 10);
            this.lblEvaluation.Margin = new System.Windows.Forms.Padding(0);
            this.lblEvaluation.Name = "lblEvaluation";
            this.lblEvaluation.Padding = new System.Windows.Forms.Padding(3, 2, 3, 1);
            this.lblEvaluation.Size = new System.Drawing.Size(255, 20);
            this.lblEvaluation.TabIndex = 24;
            this.lblEvaluation.Text = "For Evaluation Lorvolin Internal Use Only";
            this.lblEvaluation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEvaluation.Visible = false;
            // 
            // MenuSetupGroup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.MenuBaseColor;
            this.Controls.Add(this.lblEvaluation);
            this.Controls.Add(this.btnMenu9);
            this.Controls.Add(this.btnMenu8);
            this.Controls.Add(this.btnMenu7);
            this.Controls.Add(this.btnMenu6);
            this.Controls.Add(this.btnMenu5);
            this.Controls.Add(this.btnMenu4);
            this.Controls.Add(this.btnMenu3);
            this.Controls.Add(this.btnMenu2);
            this.Controls.Add(this.btnMenu1);
            this.Name = "MenuSetupGroup";
            this.Size = new System.Drawing.Size(256, 652);
            this.Load += new System.EventHandler(this.MenuSetupGroup_Load);
            this.ResumeLayout(false);
        }
    }
}
