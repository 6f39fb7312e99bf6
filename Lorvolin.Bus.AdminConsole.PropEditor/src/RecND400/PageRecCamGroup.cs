/*
 * Builds an editor page with one text box per camera group and saves the edited group titles back
 * into MainApp.PropRec. The designer lays out a header row and one template row; the constructor
 * hides the template, and the Load handler clones its label and text box once per group, keeping
 * each row's controls in a GroupSetInfo entry of m_grpSetting. Load fills the boxes from property
 * 202 by group index, and SaveProperties walks the same rows, validating each text and writing
 * only values that differ from the stored ones. SaveProperties depends on Load having run first,
 * because m_grpSetting is allocated there.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
	/// <summary>
	/// カメラグループ登録
	/// </summary>
	public class PageRecCamGroup : CommonPageSetup
	{
        #region メンバ変数
        /// <summary>
        /// グループ情報領域
        /// </summary>
        private System.Windows.Forms.Panel panelGroupHead;
        /// <summary>
        /// グループグループタイトル
        /// </summary>
        private System.Windows.Forms.Label labelGroupHeadGrp;
        /// <summary>
        /// グループヘッダータイトル
        /// </summary>
        private System.Windows.Forms.Label labelGroupHeadTitle;
        /// <summary>
        /// グループ項目パネル
        /// </summary>
        private System.Windows.Forms.Panel panelGroupList;
        /// <summary>
        /// グループ項目ラベル
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcForms.LabelExt labelGroupListTitle;
        /// <summary>
        /// グループ項目パネル
        /// </summary>
        private System.Windows.Forms.Panel panelGroupListGrp;
        /// <summary>
        /// グループ項目テキストボックス
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt textGroupListGrp;

        /// <summary>
		/// 最大グループ数
		/// </summary>
        protected int m_nMaxGroupCnt = 0;
        /// <summary>
		/// 各グループの情報配列
		/// </summary>
		protected GroupSetInfo[] m_grpSetting = null;
		/// <summary>
		/// Designer で使用する変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

        #region 列挙子
        /// <summary>
        /// ワード集ID
        /// </summary>
        protected enum WordIds : int
        {
            /// <summary>
            /// ダミー
            /// </summary>
            Dummy = 0,
            /// <summary>
            /// グループ
            /// </summary>
            GroupTitle = 2252006,
            /// <summary>
            /// グループ
            /// </summary>
            GroupHeader = 2251007,
            /// <summary>
            /// カメラグループ(G01)
            /// </summary>
            Group = 2252001
        }
        #endregion

        #region コンストラクタ
        /// <summary>
		/// Constructor for PageRecCamGroup
		/// </summary>
		public PageRecCamGroup()
		{
			// InitializeComponent must run first so the labels exist; the designer's placeholder
			// texts are then replaced with entries from the word table.
			InitializeComponent();
            // 項目名称というのが本当だが・・・。
            this.labelGroupHeadTitle.Text = MainApp.WordCtrl.GetWord((int)WordIds.GroupTitle);
            this.labelGroupHeadGrp.Text = MainApp.WordCtrl.GetWord((int)WordIds.GroupHeader);
            // ユーザーがさわるべきでないため非表示
            this.panelGroupList.Visible = false;
		}
        #endregion

        #region ハンドラ
        /// <summary>
		/// This method used to initial all settings.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
        private void PageRecCamGroup_Load(object sender, System.EventArgs e)
        {
            // Property 204's array length decides how many group rows are built; with a length of
            // 0 no rows are created and SaveProperties has nothing to check.
            MainApp.PropRec.GetArrayLength(204, ref m_nMaxGroupCnt);
            this.m_grpSetting = new GroupSetInfo[m_nMaxGroupCnt];

            // テキストボックスのサイズ等をここで初期化しておく
            CommonControl.SetTextProperty(202, this.textGroupListGrp);

            // The template text box was configured from property 202 just before this loop, so
            // each clone made below copies that setup.
            for (int i = 0; i < m_nMaxGroupCnt; i++)
            {
                System.Windows.Forms.Panel param_panelBase = new System.Windows.Forms.Panel();
                // Rows stack from the template's position with a 2-pixel gap: with the designer's
                // height of 32 and Y of 54, row 0 sits at Y 54, row 1 at 88 and row 2 at 122. The
                // hidden template stays at Y 54 under row 0.
                param_panelBase.Location = new Point(panelGroupList.Location.X, i * (panelGroupList.Height + 2) + panelGroupList.Location.Y);
                param_panelBase.Size = panelGroupList.Size;
                param_panelBase.BorderStyle = panelGroupList.BorderStyle;

                // The label and text box are cloned from the hidden template so their styling
                // comes from the designer; the inner panel below is instead copied property by
                // property.
                LabelExt param_labelGrp = this.labelGroupListTitle.Clone();

                System.Windows.Forms.Panel param_panelGrp = new System.Windows.Forms.Panel();
                param_panelGrp.Location = panelGroupListGrp.Location;
                param_panelGrp.Size = panelGroupListGrp.Size;
                param_panelGrp.BorderStyle = panelGroupListGrp.BorderStyle;
                param_panelGrp.BackColor = panelGroupListGrp.BackColor;

                TextBoxExt param_comboGrp = this.textGroupListGrp.Clone();

                param_panelGrp.Controls.Add(param_comboGrp);

                param_panelBase.Controls.Add(param_labelGrp);
                param_panelBase.Controls.Add(param_panelGrp);
                // Each row panel is added to the page itself, not to the template panel, so hiding
                // the template does not hide the rows.
                this.Controls.Add(param_panelBase);

                // Keeping the row's controls in m_grpSetting[i] lets the later loops and
                // SaveProperties reach each text box by group index.
                m_grpSetting[i] = new GroupSetInfo(param_panelBase, param_labelGrp, param_panelGrp, param_comboGrp);
            }
            for (int i = 0; i < m_grpSetting.Length; i++)
            {
                // Numbering shown to the user starts at 1, so index 0 passes the argument 1 to the
                // word's format string.
                m_grpSetting[i].LabelGrp.Text = string.Format(MainApp.WordCtrl.GetWord((int)WordIds.Group), i + 1);
            }
            string strVal = null;
            for (int i = 0; i < m_grpSetting.Length; i++)
            {
                // Each text box gets the stored value at the same index of property 202, the index
                // SaveProperties later compares against.
                MainApp.PropRec.GetValue(202, i, ref strVal);

                // テキストボックスに値を反映
                m_grpSetting[i].ComboGrp.Text = strVal;
            }
        }
        #endregion

        #region パブリックメソッド
        /// <summary>
		/// Save properties
        /// iniファイルへの書き込みは後で行います、ほんとはここでやりたいけど・・・。
        /// </summary>
        /// <returns>成功時true</returns>
        public override bool SaveProperties()
        {
            int nState = 0;

            // プロパティファイルに値を設定
            for (int i = 0; i < m_nMaxGroupCnt; i++)
            {
                // 重複、禁止文字、長さのエラーチェック
                nState = MainApp.PropRec.CheckValue(202, this.m_grpSetting[i].ComboGrp.Text);
                // Rows are checked in index order; the first row with a nonzero CheckValue result
                // shows an error on its text box and ends the save with false, while rows before
                // it that were already set stay set.
                if (0 != nState)
                {
                    CommonControl.Error(this, m_grpSetting[i].ComboGrp, nState);
                    return false;
                }

                string strVal = null;
                // 変更されていたら、セット
                MainApp.PropRec.GetValue(202, i, ref strVal);
                // Only values that differ from the stored one are written, so IsChanged is raised
                // only for a real edit; it is never reset to false here.
                if (this.m_grpSetting[i].ComboGrp.Text != strVal)
                {
                    MainApp.PropRec.SetValue(202, i, this.m_grpSetting[i].ComboGrp.Text);
                    MainApp.PropRec.IsChanged = true;
                }
            }

            return true;
        }
        #endregion

        #region プロテクトメソッド
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here; child controls, including the cloned
            // rows, are released by the base Control disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region コンポーネント デザイナで生成されたコード 
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelGroupHead = new System.Windows.Forms.Panel();
            this.labelGroupHeadTitle = new System.Windows.Forms.Label();
            this.labelGroupHeadGrp = new System.Windows.Forms.Label();
            this.panelGroupList = new System.Windows.Forms.Panel();
            this.panelGroupListGrp = new System.Windows.Forms.Panel();
            this.textGroupListGrp = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelGroupListTitle = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
            this.panelGroupHead.SuspendLayout();
            this.panelGroupList.SuspendLayout();
            this.panelGroupListGrp.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGroupHead
            // 
            this.panelGroupHead.BackColor = MainApp.BaseColor;
            this.panelGroupHead.Controls.Add(this.labelGroupHeadTitle);
            this.panelGroupHead.Controls.Add(this.labelGroupHeadGrp);
            this.panelGroupHead.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelGroupHead.Location = new System.Drawing.Point(18, 20);
            this.panelGroupHead.Name = "panelGroupHead";
            this.panelGroupHead.Size = new System.Drawing.Size(675, 32);
            this.panelGroupHead.TabIndex = 31;
            // 
            // labelGroupHeadTitle
            // 
            this.labelGroupHeadTitle.BackColor = MainApp.TitleColor;
            this.labelGroupHeadTitle.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelGroupHeadTitle.ForeColor = System.Drawing.Color.White;
            this.labelGroupHeadTitle.Location = new System.Drawing.Point(282, 0);
            this.labelGroupHeadTitle.Name = "labelGroupHeadTitle";
            this.labelGroupHeadTitle.Padding = new System.Windows.Forms.Padding(13, 0, 5, 0);
            this.labelGroupHeadTitle.Size = new System.Drawing.Size(393, 32);
            this.labelGroupHeadTitle.TabIndex = 10;
            this.labelGroupHeadTitle.Text = "グループタイトル";
            this.labelGroupHeadTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelGroupHeadGrp
            // 
            this.labelGroupHeadGrp.BackColor = MainApp.TitleColor;
            this.labelGroupHeadGrp.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelGroupHeadGrp.ForeColor = System.Drawing.Color.White;
            this.labelGroupHeadGrp.Location = new System.Drawing.Point(0, 0);
            this.labelGroupHeadGrp.Name = "labelGroupHeadGrp";
            this.labelGroupHeadGrp.Padding = new System.Windows.Forms.Padding(13, 0, 5, 0);
            this.labelGroupHeadGrp.Size = new System.Drawing.Size(280, 32);
            this.labelGroupHeadGrp.TabIndex = 9;
            this.labelGroupHeadGrp.Text = "グループ";
            this.labelGroupHeadGrp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelGroupList
            // 
            this.panelGroupList.Controls.Add(this.panelGroupListGrp);
            this.panelGroupList.Controls.Add(this.labelGroupListTitle);
            this.panelGroupList.Location = new System.Drawing.Point(18, 54);
            this.panelGroupList.Name = "panelGroupList";
            this.panelGroupList.Size = new System.Drawing.Size(675, 32);
            this.panelGroupList.TabIndex = 32;
            // 
            // panelGroupListGrp
            // 
            this.panelGroupListGrp.BackColor = MainApp.SettingColor;
            this.panelGroupListGrp.Controls.Add(this.textGroupListGrp);
            this.panelGroupListGrp.Location = new System.Drawing.Point(282, 0);
            this.panelGroupListGrp.Name = "panelGroupListGrp";
            this.panelGroupListGrp.Size = new System.Drawing.Size(393, 32);
            this.panelGroupListGrp.TabIndex = 1;
            // 
            // textGroupListGrp
            // 
            this.textGroupListGrp.EnableCopyPaste = true;
            this.textGroupListGrp.LimitedMode = true;
            this.textGroupListGrp.Location = new System.Drawing.Point(13, 6);
            this.textGroupListGrp.Name = "textGroupListGrp";
            this.textGroupListGrp.Size = new System.Drawing.Size(284, 20);
            this.textGroupListGrp.TabIndex = 0;
            // 
            // labelGroupListTitle
            // 
            this.labelGroupListTitle.BackColor = MainApp.TitleColor;
            this.labelGroupListTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelGroupListTitle.ForeColor = System.Drawing.Color.White;
            this.labelGroupListTitle.Location = new System.Drawing.Point(0, 0);
            this.labelGroupListTitle.Name = "labelGroupListTitle";
            this.labelGroupListTitle.Padding = new System.Windows.Forms.Padding(13, 0, 5, 0);
            this.labelGroupListTitle.Size = new System.Drawing.Size(280, 32);
            this.labelGroupListTitle.TabIndex = 0;
            this.labelGroupListTitle.Text = "グループ1(G1)";
            this.labelGroupListTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PageRecCamGroup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add(this.panelGroupList);
            this.Controls.Add(this.panelGroupHead);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.Name = "PageRecCamGroup";
            this.Load += new System.EventHandler(this.PageRecCamGroup_Load);
            this.panelGroupHead.ResumeLayout(false);
            this.panelGroupList.ResumeLayout(false);
            this.panelGroupListGrp.ResumeLayout(false);
            this.panelGroupListGrp.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
	}

    #region カメラグループ情報
    /// <summary>
    /// カメラグループ情報
    /// </summary>
    public class GroupSetInfo
    {
        /// <summary>
        /// 最上部のパネル
        /// </summary>
        private System.Windows.Forms.Panel m_panelBase = null;
        /// <summary>
        /// グループ表示ラベル
        /// </summary>
        private LabelExt m_labelGrp = null;
        /// <summary>
        /// グループ選択パネル
        /// </summary>
        private System.Windows.Forms.Panel m_panelGrp = null;
        /// <summary>
        /// グループ選択テキスト
        /// </summary>
        private TextBoxExt m_comboGrp = null;

        #region プロパティ
        /// <summary>
        /// 最上部のパネル
        /// </summary>
        public System.Windows.Forms.Panel PanelBase
        {
            get { return m_panelBase; }
            set { m_panelBase = value; }
        }
        /// <summary>
        /// グループ表示ラベル
        /// </summary>
        public LabelExt LabelGrp
        {
            get { return m_labelGrp; }
            set { m_labelGrp = value; }
        }
        /// <summary>
        /// グループ選択パネル
        /// </summary>
        public System.Windows.Forms.Panel PanelGrp
        {
            get { return m_panelGrp; }
            set { m_panelGrp = value; }
        }
        /// <summary>
        /// グループ選択テキスト
        /// </summary>
        public TextBoxExt ComboGrp
        {
            get { return m_comboGrp; }
            set { m_comboGrp = value; }
        }
        #endregion

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public GroupSetInfo()
        { }
        /// <summary>
        /// カメラグループ情報Constructor for PageGroupSetInfo
        /// </summary>
        /// <param name="pnBase">pnBase</param>
        /// <param name="lbGrp">lbGrp</param>
        /// <param name="pnGrp">pnGrp</param>
        /// <param name="cbGrp">cbGrp</param>
		public GroupSetInfo(System.Windows.Forms.Panel pnBase, LabelExt lbGrp, System.Windows.Forms.Panel pnGrp, TextBoxExt cbGrp)
		{
            // Only the references are stored; the controls remain children of the page they were
            // added to.
            m_panelBase = pnBase;
            m_labelGrp = lbGrp;
            m_panelGrp = pnGrp;
            m_comboGrp = cbGrp;
        }

	}
    #endregion
}
