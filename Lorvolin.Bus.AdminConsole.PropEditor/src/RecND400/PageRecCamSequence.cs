/*
 * Edits the recorder's camera live-sequence settings held in MainApp.PropRec. Radio buttons pick
 * one of two modes: a one-screen sequence, where each step has a screen, a preset text and an
 * interval, or a four-screen sequence, where each of 16 steps has only an interval. The row and
 * header panels built in the designer are hidden; Load clones them into grids, creates one 16-slot
 * page of one-screen rows that is reused for every page, and reads values in from PropRec. Moving
 * between one-screen pages goes through the link labels: the shown page is validated and written
 * back, then the page index moves and the new page is read. SaveProperties writes the mode and
 * only the selected mode's list, and Load must run before any paging or saving because it creates
 * the slot arrays.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Lorvolin.Bus.AdminConsole.AcDocument;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    /// <summary>
    /// Overrides ApplyStandardFormProperty, SaveProperties and Dispose of CommonPageSetup; the
    /// other methods are private helpers driven from Load and the page links.
    /// </summary>
    public class PageRecCamSequence : CommonPageSetup
    {
        #region protected enum NumDefine

        /// <summary>
        /// One page of one-screen steps is 8 rows by 2 columns, giving the 16 slots of
        /// m_1seqSetting; Load also divides the stored array length by both numbers to count pages.
        /// </summary>
        protected enum NumDefines1seq
        {
            Dummy,
            RowNum = 8,
            ColumnNum = 2,
            NumOfPage = 16
        }

        /// <summary>
        /// The four-screen grid is 4 rows by 4 columns, sizing m_4seqSetting to 16 slots.
        /// </summary>
        protected enum NumDefines4seq
        {
            Dummy,
            RowNum = 4,
            ColumnNum = 4,
            NumOfPage = 16
        }
        #endregion

        #region protected enum WordDefine
        /// <summary>
        /// Wording ids passed to MainApp.WordCtrl.GetWord for captions. FourStepNo starts a
        /// consecutive run, since Load asks for FourStepNo + i for each of the 16 four-screen
        /// steps, ids 2253011 through 2253026.
        /// </summary>
        protected enum WordIds
        {
            Dummy,

            SequenceMethod = 2253001,

            SpotLiveSequence = 2253002,
            FourScreensLiveSequence = 2253007,

            SpotStep = 2253003,
            Screen = 2253004,
            Preset = 2253005,
            SpotInterval = 2253006,

            FourStep = 2253008,
            FourInterval = 2253010,
            FourStepNo = 2253011
        }
        #endregion 

        #region コントロール
        /// <summary>
        /// Designer-created controls. panelSpotTitle, panelSpotLst, panelFourTitle and
        /// panelFourLst, with their children, are hidden in the constructor and cloned by Load into
        /// the visible grids.
        /// </summary>
        private System.Windows.Forms.Panel panelSequenceMethod;
        private System.Windows.Forms.RadioButton radio4ScreensLiveSequence;
        private System.Windows.Forms.RadioButton radioSpotLiveSequence;
        private System.Windows.Forms.Label labelSequenceMethod;
        private System.Windows.Forms.Panel panelSpotLiveSequence;
        private System.Windows.Forms.Panel panel4ScreensLiveSequence;
        private System.Windows.Forms.Label label4ScreensLiveSequence;
        private LabelExt labelSpotInterval;
        private System.Windows.Forms.Panel panelSpotLst;
        private ComboBoxExt comboSpotInterval;
        private TextBoxExt txtSpotPreset;
        private LabelExt labelSpotStepNo;
        private ComboBoxExt comboSpotScreen;
        private System.Windows.Forms.Panel panelSpotTitle;
        private LabelExt labelSpotPreset;
        private LabelExt labelSpotScreen;
        private LabelExt labelSpotStep;
        private System.Windows.Forms.Label labelSpotLiveSequence;
        private System.Windows.Forms.Panel panelFourTitle;
        private LabelExt labelFourInterval;
        private LabelExt labelFourStep;
        private System.Windows.Forms.Panel panelFourLst;
        private LabelExt labelFourStepNo;
        private ComboBoxExt comboFourInterval;
        private System.Windows.Forms.Panel panelPageLink;
        private System.Windows.Forms.LinkLabel linkLabelPage4;
        private System.Windows.Forms.LinkLabel linkLabelPage3;
        private System.Windows.Forms.LinkLabel linkLabelPage2;
        private System.Windows.Forms.LinkLabel linkLabelPage1;

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region プロパティ
        /// <summary>
        /// One slot per visible one-screen row, holding only the page currently shown; values of
        /// other pages stay in PropRec and are moved in and out by Get1SeqItem and Set1SeqItem.
        /// </summary>
        protected SequenceSetInfo1seq[] m_1seqSetting = null;
        /// <summary>
        /// Sixteen four-screen slots, all shown at once, so no paging applies to them.
        /// </summary>
        protected SequenceSetInfo4seq[] m_4seqSetting = null;

        /// <summary>
        /// The four page links in display order; each Tag holds its zero-based index, which the
        /// click handler reads back as the new m_Page.
        /// </summary>
        protected LinkLabel[] m_pageLinks1seq = null;
        /// <summary>
        /// Zero-based index of the one-screen page shown; the stored data offset is m_Page * 16, so
        /// page index 1 covers stored entries 16 to 31.
        /// </summary>
        protected int m_Page = 0;
        #endregion
        #region 関数
        // コンストラクタ
        public PageRecCamSequence()
            : base()
        {
            // Must run first, since every following line writes to controls it creates.
            InitializeComponent();
            // 画面プロパティ設定
           
            // シーケンス方式
            this.labelSequenceMethod.Text = MainApp.WordCtrl.GetWord((int)WordIds.SequenceMethod);
            this.labelSpotLiveSequence.Text = MainApp.WordCtrl.GetWord((int)WordIds.SpotLiveSequence);
            this.label4ScreensLiveSequence.Text = MainApp.WordCtrl.GetWord((int)WordIds.FourScreensLiveSequence);
           
            // 1画ライブシーケンス
            this.labelSpotStep.Text     = MainApp.WordCtrl.GetWord((int)WordIds.SpotStep);
            this.labelSpotScreen.Text   = MainApp.WordCtrl.GetWord((int)WordIds.Screen);
            this.labelSpotPreset.Text   = MainApp.WordCtrl.GetWord((int)WordIds.Preset);
            this.labelSpotInterval.Text = MainApp.WordCtrl.GetWord((int)WordIds.SpotInterval);

            // 4画ライブシーケンス
            this.labelFourStep.Text     = MainApp.WordCtrl.GetWord((int)WordIds.FourStep);
            this.labelFourInterval.Text = MainApp.WordCtrl.GetWord((int)WordIds.FourInterval);
            this.labelFourStepNo.Text   = MainApp.WordCtrl.GetWord((int)WordIds.FourStepNo);

            //ラジオボタン
            this.radioSpotLiveSequence.Text = MainApp.PropRec.GetString(205, 0);
            this.radio4ScreensLiveSequence.Text = MainApp.PropRec.GetString(205, 1);

            //ページリンク
            m_pageLinks1seq = new LinkLabel[] { linkLabelPage1, linkLabelPage2, linkLabelPage3, linkLabelPage4 };
            // Tag records each link's position so the one shared handler can tell which page was
            // clicked.
            for (int i = 0; i < m_pageLinks1seq.Length; i++)
            {
                m_pageLinks1seq[i].LinkClicked += new LinkLabelLinkClickedEventHandler(PageIndex_LinkClick);
                m_pageLinks1seq[i].Tag = i;
            }

            // 1画のビューはパネル貼りつけてるので、レイアウトしたコントロールは消しておく
            panelSpotTitle.Visible = false;
            panelSpotLst.Visible = false;
            panelFourTitle.Visible = false;
            panelFourLst.Visible = false;
        }
        /// <summary>
        /// For the six listed languages the whole page gets the standard font face at one size unit
        /// smaller, and combobox widths are adjusted through SetComboboxProperties with 500; any
        /// other language takes the base behaviour.
        /// </summary>
        protected override void ApplyStandardFormProperty()
        {
            if ((AcCommon.SharedInstance.Language == AcCommon.WordingCtrl.LanguageType.LANG_EN) ||
               (AcCommon.SharedInstance.Language == AcCommon.WordingCtrl.LanguageType.LANG_GE) ||
                (AcCommon.SharedInstance.Language == AcCommon.WordingCtrl.LanguageType.LANG_FR) ||
                (AcCommon.SharedInstance.Language == AcCommon.WordingCtrl.LanguageType.LANG_IT) ||
                (AcCommon.SharedInstance.Language == AcCommon.WordingCtrl.LanguageType.LANG_SP) ||
                (AcCommon.SharedInstance.Language == AcCommon.WordingCtrl.LanguageType.LANG_CZ) )
            {
                // FONTを英語仕様の FONT（MS Sans Serif)に設定する
                UpdateFontAll(this, AcCommon.SharedInstance.StdFontFaceName, AcCommon.SharedInstance.StdFontSize - 1);//ドイツ語に適応するとコンボボックスからはみ出るため
                                                                                                                    //コンボボックス幅を調整する
                SetComboboxProperties(this, 500);
            }
            else
            {
                // STDの値に変更する
                base.ApplyStandardFormProperty();
            }
        }

       
        // 画面ロード
        private void PageRecCamSequence_Load(object sender, EventArgs e)
        {
            // ヘッダーエリアを２列分作成する
            for (int i = 0; i < 2; i++)
            {
                // ヘッダーのパネルとラベルをClone
                Panel panelHeader = new Panel();
                // Two header copies sit side by side, shifted by the template width: with the
                // template at X 8 and 330 wide they land at X 8 and 338, matching the two row
                // columns built below.
                panelHeader.Location = new Point(panelSpotTitle.Width * i + panelSpotTitle.Location.X, panelSpotTitle.Location.Y);
                panelHeader.Size = panelSpotTitle.Size;
                panelHeader.BorderStyle = panelSpotTitle.BorderStyle;

                LabelExt labelHeaderSpotStep = labelSpotStep.Clone();
                LabelExt labelHeaderSpotScreen = labelSpotScreen.Clone();
                LabelExt labelHeaderSpotPreset = labelSpotPreset.Clone();
                LabelExt labelHeaderSpotInterval = labelSpotInterval.Clone();

                // ヘッダーパネルにコントロールを貼り付け
                panelHeader.Controls.Add(labelHeaderSpotStep);
                panelHeader.Controls.Add(labelHeaderSpotScreen);
                panelHeader.Controls.Add(labelHeaderSpotPreset);
                panelHeader.Controls.Add(labelHeaderSpotInterval);

                // 1seqパネル(親)に、ヘッダーを貼りつけ
                panelSpotLiveSequence.Controls.Add(panelHeader);
            }

            // 1画ライブシーケンス設定。1ページ分(16ステップ)のコントロールを保持する
            m_1seqSetting = new SequenceSetInfo1seq[(int)NumDefines1seq.RowNum * (int)NumDefines1seq.ColumnNum];

            // The preset text box is configured from property 208 here, before the row loop clones
            // it.
            CommonControl.SetTextProperty(208, txtSpotPreset);
  
            // options is refilled by each GetOption call below, and nUid is reused by each block.
            int[] options = null;
            int nUid = 0;

            // 画面
            {
                nUid = 206;
                // Each combo item pairs an option value with the display string PropRec returns
                // for that value under the same id.
                MainApp.PropRec.GetOption(nUid, ref options);
                for (int j = 0; j < options.Length; j++)
                {
                    comboSpotScreen.Add(options[j], MainApp.PropRec.GetString(nUid, options[j]));
                }
            }

            // 間隔
            {
                nUid = 209;
                MainApp.PropRec.GetOption(nUid, ref options);
                for (int j = 0; j < options.Length; j++)
                {
                    comboSpotInterval.Add(options[j], MainApp.PropRec.GetString(nUid, options[j]));
                }
            }

            // 4画の間隔
            {
                nUid = 212;
                MainApp.PropRec.GetOption(nUid, ref options);
                for (int j = 0; j < options.Length; j++)
                {
                    comboFourInterval.Add(options[j], MainApp.PropRec.GetString(nUid, options[j]));
                }
            }

            //1seqリスト
            int r, c;
            // Column-major fill: the slot index is c * 8 + r, so slots 0 to 7 form the left column
            // and 8 to 15 the right, and step numbers run down the left column first.
            for (c = 0; c < 2; c++)
            {
                for (r = 0; r < (int)NumDefines1seq.RowNum; r++)
                {
                    Panel panelLst = new Panel();
                    // Rows are spaced one pixel apart: with the template at (8, 70) and 330 by 26,
                    // row 3 of column 1 lands at (1 * 330 + 8, 3 * 27 + 70) = (338, 151).
                    panelLst.Location = new Point(c * panelSpotLst.Width + panelSpotLst.Location.X, r * (panelSpotLst.Height + 1) + panelSpotLst.Location.Y);
                    panelLst.Size = panelSpotLst.Size;
                    panelLst.BorderStyle = panelSpotLst.BorderStyle;
                    panelLst.TabIndex = 0;
                    //パネルにコントロールを貼り付ける
                    LabelExt labelLstSpotStepNo = labelSpotStepNo.Clone();
                    ComboBoxExt comboLstSpotScreen = comboSpotScreen.Clone();
                    TextBoxExt txtLstSpotPreset = txtSpotPreset.Clone();
                    ComboBoxExt comboLstSpotInterval = comboSpotInterval.Clone();
                    panelLst.Controls.Add(labelLstSpotStepNo);
                    panelLst.Controls.Add(comboLstSpotScreen);
                    panelLst.Controls.Add(txtLstSpotPreset);
                    panelLst.Controls.Add(comboLstSpotInterval);
                    //親パネルに貼り付けて、画面に表示

                    panelSpotLiveSequence.Controls.Add(panelLst);
                    m_1seqSetting[c * (int)NumDefines1seq.RowNum + r] = new SequenceSetInfo1seq(
                        panelLst, labelLstSpotStepNo, comboLstSpotScreen, txtLstSpotPreset, comboLstSpotInterval);
                }
            }

            // ページリンク
            {
                int nLength = 0;
                // Property 210 gives the total count of stored one-screen steps; a nonzero return
                // raises PropEditorException(4) and aborts Load.
                int nRet = MainApp.PropRec.GetArrayLength(210, ref nLength);
                if (nRet != 0)//想定外
                {
                    throw new PropEditorException(4);
                }

                // リンクの表示を指定されたページ数だけ明示する
                int nPage = nLength / (int)NumDefines1seq.ColumnNum / (int)NumDefines1seq.RowNum;
                for (int i = 0; i < m_pageLinks1seq.Length; i++)
                {
                    // Each visible link widens the link panel to its own right edge, so the panel
                    // ends at the last shown link before it is centered. If the count is 0, every
                    // link is hidden and the designer width stays.
                    if (i < nPage)
                    {
                        // 表示するリンクの右端までパネル幅を合わせる
                        panelPageLink.Size = new Size(
                            m_pageLinks1seq[i].Location.X + m_pageLinks1seq[i].Size.Width, panelPageLink.Size.Height);
                    }
                    else
                    {
                        m_pageLinks1seq[i].Visible = false;
                    }
                }
                // 中心へ寄せる
                panelPageLink.Location = new Point(
                    panelSpotLiveSequence.Size.Width / 2 - panelPageLink.Size.Width / 2, panelPageLink.Location.Y);

                // ページ表示を初期化する
                ChangeItemPage();
            }

            // 最初のページの値を反映しておく
            Get1SeqItem();

            // 4画のヘッダー
            for (int i = 0; i < 4; i++)
            {
                // Four header copies, one per column of the four-screen grid, each shifted by the
                // template width of 168.
                Panel panelHeader = new Panel();
                panelHeader.Location = new Point(panelFourTitle.Width * i + panelFourTitle.Location.X, panelFourTitle.Location.Y);
                panelHeader.Size = panelFourTitle.Size;
                panelHeader.BorderStyle = panelFourTitle.BorderStyle;

                LabelExt labelHeaderFourStep = labelFourStep.Clone();
                LabelExt labelHeaderFourInterval = labelFourInterval.Clone();

                panelHeader.Controls.Add(labelHeaderFourStep);
                panelHeader.Controls.Add(labelHeaderFourInterval);

                panel4ScreensLiveSequence.Controls.Add(panelHeader);
            }

            // 4画ライブシーケンス設定
            m_4seqSetting = new SequenceSetInfo4seq[(int)NumDefines4seq.RowNum * (int)NumDefines4seq.ColumnNum];

            // プリセットのテキストプロパティを確認する
            {
                // Only the return code of this text-property lookup for 208 is used here; a
                // nonzero code raises PropEditorException(4).
                TextProperty textProperty = new TextProperty();
                int nRet = MainApp.PropRec.GetTextProperty(208, ref textProperty);
                if (nRet != 0)//想定外
                {
                    throw new PropEditorException(4);
                }
            }

            // 4画のリスト
            for (int x = 0; x < 4; x++)
	        {
                // Also column-major, with slot x * 4 + y, so slots 0 to 3 form the first column.
                // Rows are two pixels apart: slot 5 (x 1, y 1) lands at (1 * 168 + 4, 1 * 28 + 80)
                // = (172, 108).
                for (int y = 0; y < 4; y++)
	            {
                    Panel panelLst = new Panel();
                    panelLst.Location = new Point(x * panelFourLst.Width + panelFourLst.Location.X, y * (panelFourLst.Height + 2) + panelFourLst.Location.Y);
                    panelLst.Size = panelFourLst.Size;
                    panelLst.BorderStyle = panelFourLst.BorderStyle;

                    LabelExt labelLstFourStepNo = labelFourStepNo.Clone();
                    ComboBoxExt comboLstFourInterval = comboFourInterval.Clone();

                    panelLst.Controls.Add(labelLstFourStepNo);
                    panelLst.Controls.Add(comboLstFourInterval);
                    panel4ScreensLiveSequence.Controls.Add(panelLst);

                    m_4seqSetting[x * 4 + y] = new SequenceSetInfo4seq(
                        panelLst, labelLstFourStepNo, comboLstFourInterval);
	            }
	        }

            // ステップ番号を設定
            for (int i = 0; i < m_4seqSetting.Length; i++)
            {
                m_4seqSetting[i].LabelIndex.Text = MainApp.WordCtrl.GetWord((int)WordIds.FourStepNo + i);
            }

            // シーケンス方式
            {
                int nSelect = 0;
                // A stored method of 0 checks the one-screen radio; any other value checks the
                // four-screen one.
                MainApp.PropRec.GetValue(205, ref nSelect);
                if (nSelect == 0)
                {
                    radioSpotLiveSequence.Checked = true;
                }
                else
                {
                    radio4ScreensLiveSequence.Checked = true;
                }
            }

            // 最初のページの値を反映しておく
            Get4SeqItem();
        }


        /// <summary>
        /// 1seqのステップ番号とページリンクの表示を現在のページにあわせて更新する
        /// </summary>
        private void ChangeItemPage()
        {
            // ステップ番号を表示させる
            int num = 0;
            // Labels number the steps across pages: on page index 2, slot 5 shows 2 * 16 + 5 + 1 =
            // 38.
            for(int i = 0; i < m_1seqSetting.Length; i++){
                num = m_Page * (int)NumDefines1seq.RowNum * (int)NumDefines1seq.ColumnNum + i + 1;
                m_1seqSetting[i].LabelIndex.Text = num.ToString();
            }

            // ページリンクの有効無効を設定
            for (int i = 0; i < m_pageLinks1seq.Length; i++)
            {
                // いったん全部イネーブルに
                for (int j = 0; j < m_pageLinks1seq[i].Links.Count; j++)
                {
                    // Every link is reset first, so the previously selected page becomes clickable
                    // again.
                    m_pageLinks1seq[i].Links[j].Enabled = true;
                }
                m_pageLinks1seq[i].TabStop = true;
                m_pageLinks1seq[i].LinkBehavior = LinkBehavior.SystemDefault;
            }

            // 選択中のリンクだけをディスエーブルに
            for (int j = 0; j < m_pageLinks1seq[m_Page].Links.Count; j++)
            {
                // m_Page only ever comes from a link Tag (0 to 3) or its initial 0, so it indexes
                // the link array directly.
                m_pageLinks1seq[m_Page].Links[j].Enabled = false;
            }
            // 選択中のリンクには下線はつけない
            m_pageLinks1seq[m_Page].TabStop = false;
            m_pageLinks1seq[m_Page].LinkBehavior = LinkBehavior.NeverUnderline;
        }


        // 1seqのPageIndexをユーザが選択した際
        private void PageIndex_LinkClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // 変更値をチェックする
            if (!CheckProperties1())
            {
                // An invalid value keeps the user on the current page, with nothing written back.
                return;
            }
            // 変更を退避しておく
            Set1SeqItem();

            // ページを変更する
            LinkLabel link = (LinkLabel)sender;
            // Order matters here: Set1SeqItem above used the old m_Page as its offset, and
            // Get1SeqItem below reads with the new one.
            m_Page = (int)link.Tag;
            ChangeItemPage();

            // 変更されたページの値をリストに反映する
            Get1SeqItem();
        }

        /// <summary>
        /// 1seqにMainアプリから値を反映する
        /// </summary>

        private void Get1SeqItem()
        {
            // Offset of the page's first stored entry; 16 equals RowNum * ColumnNum, so page index
            // 3 reads entries 48 to 63.
            int nPage = m_Page * 16;

            for (int i = 0; i < m_1seqSetting.Length; i++)
            {
                int nScreen = 0;
                // For each slot, the screen, preset and interval are read at the same offset and
                // pushed into that row's controls.
                MainApp.PropRec.GetValue(206, nPage + i, ref nScreen);
                m_1seqSetting[i].ComboScreen.SetInternalVal(nScreen);

                string strPreset = null;
                MainApp.PropRec.GetValue(208, nPage + i, ref strPreset);
                m_1seqSetting[i].TxtPreset.Text = strPreset.ToString();
                int nInterval = 0;
                MainApp.PropRec.GetValue(209, nPage + i, ref nInterval);
                m_1seqSetting[i].ComboInterval.SetInternalVal(nInterval);
            }
        }

        private void Get4SeqItem()
        {
            for (int i = 0; i < m_4seqSetting.Length; i++)
            {
                int nInterval = 0;
                // Four-screen intervals are stored at the slot index directly, with no page
                // offset.
                MainApp.PropRec.GetValue(212, i, ref nInterval);
                m_4seqSetting[i].ComboInterval.SetInternalVal(nInterval);
            }
        }

        /// <summary>
        /// 1seqの画面の値をチェックする
        /// </summary>
        protected bool CheckProperties1()
        {
            // Checks the shown slots in the order screen, preset, interval. The first nonzero code
            // from CheckValue is reported on the offending control through CommonControl.Error and
            // ends the check with false.
            int nRet = 0;
            for (int i = 0; i < m_pageLinks1seq.Length; i++)
            {
                for (int j = 0; j < m_1seqSetting.Length; j++)
                {
                    nRet = MainApp.PropRec.CheckValue(206, m_1seqSetting[j].ComboScreen.GetInternalVal());
                    if (nRet != 0)
                    {
                        CommonControl.Error(this, m_1seqSetting[j].ComboScreen, nRet);
                        return false;
                    }
                    // The preset check passes the slot's selected screen value along with the
                    // text.
                    nRet = MainApp.PropRec.CheckValue(208, m_1seqSetting[j].ComboScreen.GetInternalVal(), m_1seqSetting[j].TxtPreset.Text);
                    if (nRet != 0)
                    {
                        CommonControl.Error(this, m_1seqSetting[j].TxtPreset, nRet);
                        return false;
                    }
                    nRet = MainApp.PropRec.CheckValue(209, m_1seqSetting[j].ComboInterval.GetInternalVal());
                    if (nRet != 0)
                    {
                        CommonControl.Error(this, m_1seqSetting[j].ComboInterval, nRet);
                        return false;
                    }
                }
            }
            return true;
        }

        protected bool CheckProperties4()
        {
            int nRet = 0;
            for (int i = 0; i < m_4seqSetting.Length; i++)
            {
                // Same first-failure rule as CheckProperties1, applied to all 16 intervals.
                nRet = MainApp.PropRec.CheckValue(212, m_4seqSetting[i].ComboInterval.GetInternalVal());
                if (nRet != 0)
                {
                    CommonControl.Error(this, m_4seqSetting[i].ComboInterval, nRet);
                    return false;
                }
            }
            return true;
        }

        private void Set1SeqItem()
        {
            // Same offset rule as Get1SeqItem, so it must run while m_Page still names the page
            // being shown.
            int nPage = m_Page * 16;

            for (int i = 0; i < m_1seqSetting.Length; i++)
            {
                int nVal = 0;
                string strVal = null;
                MainApp.PropRec.GetValue(206, nPage + i, ref nVal);
                // Each value is compared with PropRec first; only a differing value is written,
                // and only then is IsChanged raised, so an untouched page leaves the flag as it
                // was.
                if (m_1seqSetting[i].ComboScreen.GetInternalVal() != nVal)
                {
                    MainApp.PropRec.SetValue(206, nPage + i, m_1seqSetting[i].ComboScreen.GetInternalVal());
                    MainApp.PropRec.IsChanged = true;
                }

                MainApp.PropRec.GetValue(208, nPage + i, ref strVal);
                if (m_1seqSetting[i].TxtPreset.Text != strVal)
                {
                    MainApp.PropRec.SetValue(208, nPage + i, m_1seqSetting[i].TxtPreset.Text);
                    MainApp.PropRec.IsChanged = true;
                }

                MainApp.PropRec.GetValue(209, nPage + i, ref nVal);
                if (m_1seqSetting[i].ComboInterval.GetInternalVal() != nVal)
                {
                    MainApp.PropRec.SetValue(209, nPage + i, m_1seqSetting[i].ComboInterval.GetInternalVal());
                    MainApp.PropRec.IsChanged = true;
                }
            }
        }




        
        /// <summary>
        /// 4seqの値を退避しておく
        /// </summary>

        private void Set4SeqItem()
        {
            for (int i = 0; i < m_4seqSetting.Length; i++)
            {
                int nVal = 0;
                // Same compare-then-write rule as Set1SeqItem, indexed by slot with no offset.
                MainApp.PropRec.GetValue(212, i, ref nVal);
                if (m_4seqSetting[i].ComboInterval.GetInternalVal() != nVal)
                {
                    MainApp.PropRec.SetValue(212, i, m_4seqSetting[i].ComboInterval.GetInternalVal());
                    MainApp.PropRec.IsChanged = true;
                }
            }
        }

        // 全ての画面の変更状態をMainのMainDataモデルに反映させる
        public override bool SaveProperties()
        {
            int nRet = 0;

            // Only the selected mode is validated and stored, so edits in the other mode's
            // controls are not written. The mode value 205 is checked and set before its list is
            // validated, so a false return from the list check still leaves 205 updated.
            if (radioSpotLiveSequence.Checked)
            {
                nRet = MainApp.PropRec.CheckValue(205, 0);
                if (nRet != 0)
                {
                    CommonControl.Error(this, radioSpotLiveSequence, nRet);
                    return false;
                }
                MainApp.PropRec.SetValue(205, 0);

                // 変更値をチェックする
                if (!CheckProperties1())
                {
                    return false;
                }
                // 値を退避しておく
                Set1SeqItem();
            }
            else
            {
                nRet = MainApp.PropRec.CheckValue(205, 1);
                if (nRet != 0)
                {
                    CommonControl.Error(this, radio4ScreensLiveSequence, nRet);
                    return false;
                }
                MainApp.PropRec.SetValue(205, 1);
                if (!CheckProperties4())
                {
                    return false;
                }
                // 値を退避しておく
                Set4SeqItem();
            }
            return true;
        }


        /// <summary>
        /// 後片付け
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose and only if it exists;
            // base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 画面レイアウトの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.panelSequenceMethod = new System.Windows.Forms.Panel();
            this.radio4ScreensLiveSequence = new System.Windows.Forms.RadioButton();
            this.radioSpotLiveSequence = new System.Windows.Forms.RadioButton();
            this.labelSequenceMethod = new System.Windows.Forms.Label();
            this.panelSpotLiveSequence = new System.Windows.Forms.Panel();
            this.panelPageLink = new System.Windows.Forms.Panel();
            this.linkLabelPage4 = new System.Windows.Forms.LinkLabel();
            this.linkLabelPage3 = new System.Windows.Forms.LinkLabel();
            this.linkLabelPage2 = new System.Windows.Forms.LinkLabel();
            this.linkLabelPage1 = new System.Windows.Forms.LinkLabel();
            this.labelSpotLiveSequence = new System.Windows.Forms.Label();
            this.panelSpotLst = new System.Windows.Forms.Panel();
            this.comboSpotInterval = new ComboBoxExt();
            this.txtSpotPreset = new TextBoxExt();
            this.labelSpotStepNo = new LabelExt();
            this.comboSpotScreen = new ComboBoxExt();
            this.panelSpotTitle = new System.Windows.Forms.Panel();
            this.labelSpotPreset = new LabelExt();
            this.labelSpotInterval = new LabelExt();
            this.labelSpotScreen = new LabelExt();
            this.labelSpotStep = new LabelExt();
            this.panel4ScreensLiveSequence = new System.Windows.Forms.Panel();
            this.label4ScreensLiveSequence = new System.Windows.Forms.Label();
            this.panelFourTitle = new System.Windows.Forms.Panel();
            this.labelFourInterval = new LabelExt();
            this.labelFourStep = new LabelExt();
            this.panelFourLst = new System.Windows.Forms.Panel();
            this.labelFourStepNo = new LabelExt();
            this.comboFourInterval = new ComboBoxExt();
            this.panelSequenceMethod.SuspendLayout();
            this.panelSpotLiveSequence.SuspendLayout();
            this.panelPageLink.SuspendLayout();
            this.panelSpotLst.SuspendLayout();
            this.panelSpotTitle.SuspendLayout();
            this.panel4ScreensLiveSequence.SuspendLayout();
            this.panelFourTitle.SuspendLayout();
            this.panelFourLst.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSequenceMethod
            // 
            this.panelSequenceMethod.BackColor = MainApp.SettingColor;
            this.panelSequenceMethod.Controls.Add(this.radio4ScreensLiveSequence);
            this.panelSequenceMethod.Controls.Add(this.radioSpotLiveSequence);
            this.panelSequenceMethod.Controls.Add(this.labelSequenceMethod);
            this.panelSequenceMethod.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelSequenceMethod.Location = new System.Drawing.Point(18, 20);
            this.panelSequenceMethod.Name = "panelSequenceMethod";
            this.panelSequenceMethod.Size = new System.Drawing.Size(675, 32);
            this.panelSequenceMethod.TabIndex = 1;
            // 
            // radio4ScreensLiveSequence
            // 
            this.radio4ScreensLiveSequence.AutoSize = true;
            this.radio4ScreensLiveSequence.Location = new System.Drawing.Point(475, 8);
            this.radio4ScreensLiveSequence.Name = "radio4ScreensLiveSequence";
            this.radio4ScreensLiveSequence.Size = new System.Drawing.Size(45, 17);
            this.radio4ScreensLiveSequence.TabIndex = 2;
            this.radio4ScreensLiveSequence.Text = "4画";
            this.radio4ScreensLiveSequence.UseVisualStyleBackColor = true;
            // 
            // radioSpotLiveSequence
            // 
            this.radioSpotLiveSequence.AutoSize = true;
            this.radioSpotLiveSequence.Checked = true;
            this.radioSpotLiveSequence.Location = new System.Drawing.Point(295, 8);
            this.radioSpotLiveSequence.Name = "radioSpotLiveSequence";
            this.radioSpotLiveSequence.Size = new System.Drawing.Size(45, 17);
            this.radioSpotLiveSequence.TabIndex = 1;
            this.radioSpotLiveSequence.TabStop = true;
            this.radioSpotLiveSequence.Text = "1画";
            this.radioSpotLiveSequence.UseVisualStyleBackColor = true;
            // 
            // labelSequenceMethod
            // 
            this.labelSequenceMethod.BackColor = MainApp.TitleColor;
            this.labelSequenceMethod.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelSequenceMethod.ForeColor = System.Drawing.Color.White;
            this.labelSequenceMethod.Location = new System.Drawing.Point(0, 0);
            this.labelSequenceMethod.Name = "labelSequenceMethod";
            this.labelSequenceMethod.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSequenceMethod.Size = new System.Drawing.Size(280, 32);
            this.labelSequenceMethod.TabIndex = 0;
            this.labelSequenceMethod.Text = "シーケンス方式";
            this.labelSequenceMethod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelSpotLiveSequence
            // 
            this.panelSpotLiveSequence.BackColor = MainApp.SettingColor;
            this.panelSpotLiveSequence.Controls.Add(this.panelPageLink);
            this.panelSpotLiveSequence.Controls.Add(this.labelSpotLiveSequence);
            this.panelSpotLiveSequence.Controls.Add(this.panelSpotLst);
            this.panelSpotLiveSequence.Controls.Add(this.panelSpotTitle);
            this.panelSpotLiveSequence.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelSpotLiveSequence.Location = new System.Drawing.Point(18, 54);
            this.panelSpotLiveSequence.Name = "panelSpotLiveSequence";
            this.panelSpotLiveSequence.Size = new System.Drawing.Size(675, 311);
            this.panelSpotLiveSequence.TabIndex = 2;
            // 
            // panelPageLink
            // 
            this.panelPageLink.Controls.Add(this.linkLabelPage4);
            this.panelPageLink.Controls.Add(this.linkLabelPage3);
            this.panelPageLink.Controls.Add(this.linkLabelPage2);
            this.panelPageLink.Controls.Add(this.linkLabelPage1);
            this.panelPageLink.Location = new System.Drawing.Point(216, 290);
            this.panelPageLink.Name = "panelPageLink";
            this.panelPageLink.Size = new System.Drawing.Size(233, 24);
            this.panelPageLink.TabIndex = 25;
            // 
            // linkLabelPage4
            // 
            this.linkLabelPage4.AutoSize = true;
            this.linkLabelPage4.DisabledLinkColor = System.Drawing.Color.Black;
            this.linkLabelPage4.Location = new System.Drawing.Point(175, 2);
            this.linkLabelPage4.Name = "linkLabelPage4";
            this.linkLabelPage4.Size = new System.Drawing.Size(50, 13);
            this.linkLabelPage4.TabIndex = 3;
            this.linkLabelPage4.TabStop = true;
            this.linkLabelPage4.Text = "49 - 64";
            // 
            // linkLabelPage3
            // 
            this.linkLabelPage3.AutoSize = true;
            this.linkLabelPage3.DisabledLinkColor = System.Drawing.Color.Black;
            this.linkLabelPage3.Location = new System.Drawing.Point(116, 2);
            this.linkLabelPage3.Name = "linkLabelPage3";
            this.linkLabelPage3.Size = new System.Drawing.Size(50, 13);
            this.linkLabelPage3.TabIndex = 2;
            this.linkLabelPage3.TabStop = true;
            this.linkLabelPage3.Text = "33 - 48";
            // 
            // linkLabelPage2
            // 
            this.linkLabelPage2.AutoSize = true;
            this.linkLabelPage2.DisabledLinkColor = System.Drawing.Color.Black;
            this.linkLabelPage2.Location = new System.Drawing.Point(58, 1);
            this.linkLabelPage2.Name = "linkLabelPage2";
            this.linkLabelPage2.Size = new System.Drawing.Size(50, 13);
            this.linkLabelPage2.TabIndex = 1;
            this.linkLabelPage2.TabStop = true;
            this.linkLabelPage2.Text = "17 - 32";
            // 
            // linkLabelPage1
            // 
            this.linkLabelPage1.AutoSize = true;
            this.linkLabelPage1.DisabledLinkColor = System.Drawing.Color.Black;
            this.linkLabelPage1.Location = new System.Drawing.Point(7, 2);
            this.linkLabelPage1.Name = "linkLabelPage1";
            this.linkLabelPage1.Size = new System.Drawing.Size(43, 13);
            this.linkLabelPage1.TabIndex = 0;
            this.linkLabelPage1.TabStop = true;
            this.linkLabelPage1.Text = "1 - 16";
            // 
            // labelSpotLiveSequence
            // 
            this.labelSpotLiveSequence.BackColor = MainApp.TitleColor;
            this.labelSpotLiveSequence.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSpotLiveSequence.ForeColor = System.Drawing.Color.White;
            this.labelSpotLiveSequence.Location = new System.Drawing.Point(0, 0);
            this.labelSpotLiveSequence.Name = "labelSpotLiveSequence";
            this.labelSpotLiveSequence.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSpotLiveSequence.Size = new System.Drawing.Size(675, 32);
            this.labelSpotLiveSequence.TabIndex = 0;
            this.labelSpotLiveSequence.Text = "1画ライブシーケンス";
            this.labelSpotLiveSequence.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelSpotLst
            // 
            this.panelSpotLst.BackColor = MainApp.SettingColor;
            this.panelSpotLst.Controls.Add(this.comboSpotInterval);
            this.panelSpotLst.Controls.Add(this.txtSpotPreset);
            this.panelSpotLst.Controls.Add(this.labelSpotStepNo);
            this.panelSpotLst.Controls.Add(this.comboSpotScreen);
            this.panelSpotLst.Location = new System.Drawing.Point(8, 70);
            this.panelSpotLst.Name = "panelSpotLst";
            this.panelSpotLst.Size = new System.Drawing.Size(330, 26);
            this.panelSpotLst.TabIndex = 24;
            // 
            // comboSpotInterval
            // 
            this.comboSpotInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSpotInterval.FormattingEnabled = true;
            this.comboSpotInterval.Location = new System.Drawing.Point(247, 3);
            this.comboSpotInterval.Name = "comboSpotInterval";
            this.comboSpotInterval.Size = new System.Drawing.Size(76, 21);
            this.comboSpotInterval.TabIndex = 3;
            // 
            // txtSpotPreset
            // 
            this.txtSpotPreset.EnableCopyPaste = true;
            this.txtSpotPreset.LimitedMode = true;
            this.txtSpotPreset.Location = new System.Drawing.Point(159, 3);
            this.txtSpotPreset.Name = "txtSpotPreset";
            this.txtSpotPreset.Size = new System.Drawing.Size(76, 20);
            this.txtSpotPreset.TabIndex = 2;
            this.txtSpotPreset.ValidCharcters = "";
            // 
            // labelSpotStepNo
            // 
            this.labelSpotStepNo.BackColor = MainApp.SettingColor;
            this.labelSpotStepNo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSpotStepNo.Location = new System.Drawing.Point(0, 1);
            this.labelSpotStepNo.Name = "labelSpotStepNo";
            this.labelSpotStepNo.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSpotStepNo.Size = new System.Drawing.Size(45, 26);
            this.labelSpotStepNo.TabIndex = 9;
            this.labelSpotStepNo.Text = "1";
            this.labelSpotStepNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboSpotScreen
            // 
            this.comboSpotScreen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSpotScreen.FormattingEnabled = true;
            this.comboSpotScreen.Location = new System.Drawing.Point(51, 3);
            this.comboSpotScreen.Name = "comboSpotScreen";
            this.comboSpotScreen.Size = new System.Drawing.Size(96, 21);
            this.comboSpotScreen.TabIndex = 1;
            // 
            // panelSpotTitle
            // 
            this.panelSpotTitle.BackColor = MainApp.SettingColor;
            this.panelSpotTitle.Controls.Add(this.labelSpotPreset);
            this.panelSpotTitle.Controls.Add(this.labelSpotInterval);
            this.panelSpotTitle.Controls.Add(this.labelSpotScreen);
            this.panelSpotTitle.Controls.Add(this.labelSpotStep);
            this.panelSpotTitle.Location = new System.Drawing.Point(8, 34);
            this.panelSpotTitle.Name = "panelSpotTitle";
            this.panelSpotTitle.Size = new System.Drawing.Size(330, 36);
            this.panelSpotTitle.TabIndex = 23;
            // 
            // labelSpotPreset
            // 
            this.labelSpotPreset.BackColor = MainApp.SettingColor;
            this.labelSpotPreset.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.labelSpotPreset.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSpotPreset.Location = new System.Drawing.Point(158, -3);
            this.labelSpotPreset.Margin = new System.Windows.Forms.Padding(0);
            this.labelSpotPreset.Name = "labelSpotPreset";
            this.labelSpotPreset.Size = new System.Drawing.Size(88, 41);
            this.labelSpotPreset.TabIndex = 9;
            this.labelSpotPreset.Text = "プリセット";
            this.labelSpotPreset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSpotInterval
            // 
            this.labelSpotInterval.BackColor = MainApp.SettingColor;
            this.labelSpotInterval.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSpotInterval.Location = new System.Drawing.Point(246, 0);
            this.labelSpotInterval.Name = "labelSpotInterval";
            this.labelSpotInterval.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSpotInterval.Size = new System.Drawing.Size(89, 34);
            this.labelSpotInterval.TabIndex = 22;
            this.labelSpotInterval.Text = "間隔";
            this.labelSpotInterval.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSpotScreen
            // 
            this.labelSpotScreen.BackColor = MainApp.SettingColor;
            this.labelSpotScreen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSpotScreen.Location = new System.Drawing.Point(45, 0);
            this.labelSpotScreen.Name = "labelSpotScreen";
            this.labelSpotScreen.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSpotScreen.Size = new System.Drawing.Size(113, 34);
            this.labelSpotScreen.TabIndex = 9;
            this.labelSpotScreen.Text = "画面";
            this.labelSpotScreen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSpotStep
            // 
            this.labelSpotStep.AutoEllipsis = true;
            this.labelSpotStep.BackColor = MainApp.SettingColor;
            this.labelSpotStep.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelSpotStep.FixedDraw = false;
            this.labelSpotStep.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSpotStep.Location = new System.Drawing.Point(0, 0);
            this.labelSpotStep.Name = "labelSpotStep";
            this.labelSpotStep.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSpotStep.Size = new System.Drawing.Size(45, 36);
            this.labelSpotStep.TabIndex = 9;
            this.labelSpotStep.Text = "端子";
            this.labelSpotStep.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel4ScreensLiveSequence
            // 
            this.panel4ScreensLiveSequence.BackColor = MainApp.SettingColor;
            this.panel4ScreensLiveSequence.Controls.Add(this.label4ScreensLiveSequence);
            this.panel4ScreensLiveSequence.Controls.Add(this.panelFourTitle);
            this.panel4ScreensLiveSequence.Controls.Add(this.panelFourLst);
            this.panel4ScreensLiveSequence.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panel4ScreensLiveSequence.Location = new System.Drawing.Point(18, 371);
            this.panel4ScreensLiveSequence.Name = "panel4ScreensLiveSequence";
            this.panel4ScreensLiveSequence.Size = new System.Drawing.Size(675, 208);
            this.panel4ScreensLiveSequence.TabIndex = 3;
            // 
            // label4ScreensLiveSequence
            // 
            this.label4ScreensLiveSequence.BackColor = MainApp.TitleColor;
            this.label4ScreensLiveSequence.ForeColor = System.Drawing.Color.White;
            this.label4ScreensLiveSequence.Location = new System.Drawing.Point(0, 0);
            this.label4ScreensLiveSequence.Name = "label4ScreensLiveSequence";
            this.label4ScreensLiveSequence.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label4ScreensLiveSequence.Size = new System.Drawing.Size(675, 32);
            this.label4ScreensLiveSequence.TabIndex = 0;
            this.label4ScreensLiveSequence.Text = "4画ライブシーケンス";
            this.label4ScreensLiveSequence.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelFourTitle
            // 
            this.panelFourTitle.BackColor = MainApp.SettingColor;
            this.panelFourTitle.Controls.Add(this.labelFourInterval);
            this.panelFourTitle.Controls.Add(this.labelFourStep);
            this.panelFourTitle.Location = new System.Drawing.Point(4, 41);
            this.panelFourTitle.Name = "panelFourTitle";
            this.panelFourTitle.Size = new System.Drawing.Size(168, 40);
            this.panelFourTitle.TabIndex = 23;
            // 
            // labelFourInterval
            // 
            this.labelFourInterval.BackColor = MainApp.SettingColor;
            this.labelFourInterval.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelFourInterval.Location = new System.Drawing.Point(95, 0);
            this.labelFourInterval.Name = "labelFourInterval";
            this.labelFourInterval.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelFourInterval.Size = new System.Drawing.Size(84, 40);
            this.labelFourInterval.TabIndex = 9;
            this.labelFourInterval.Text = "Dwell time";
            this.labelFourInterval.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelFourStep
            // 
            this.labelFourStep.AutoEllipsis = true;
            this.labelFourStep.BackColor = MainApp.SettingColor;
            this.labelFourStep.Dock = System.Windows.Forms.DockStyle.None;
            this.labelFourStep.FixedDraw = false;
            this.labelFourStep.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelFourStep.Location = new System.Drawing.Point(15, 0);
            this.labelFourStep.Name = "labelFourStep";
            this.labelFourStep.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelFourStep.Size = new System.Drawing.Size(80, 40);
            this.labelFourStep.TabIndex = 9;
            this.labelFourStep.Text = "ステップ";
            this.labelFourStep.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelFourLst
            // 
            this.panelFourLst.BackColor = MainApp.SettingColor;
            this.panelFourLst.Controls.Add(this.labelFourStepNo);
            this.panelFourLst.Controls.Add(this.comboFourInterval);
            this.panelFourLst.Location = new System.Drawing.Point(4, 80);
            this.panelFourLst.Name = "panelFourLst";
            this.panelFourLst.Size = new System.Drawing.Size(168, 26);
            this.panelFourLst.TabIndex = 24;
            // 
            // labelFourStepNo
            // 
            this.labelFourStepNo.BackColor = MainApp.SettingColor;
            this.labelFourStepNo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelFourStepNo.Location = new System.Drawing.Point(0, 1);
            this.labelFourStepNo.Margin = new System.Windows.Forms.Padding(0);
            this.labelFourStepNo.Name = "labelFourStepNo";
            this.labelFourStepNo.Size = new System.Drawing.Size(113, 24);
            this.labelFourStepNo.TabIndex = 9;
            this.labelFourStepNo.Text = "16(CAMERA61-64)";
            this.labelFourStepNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboFourInterval
            // 
            this.comboFourInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFourInterval.FormattingEnabled = true;
            this.comboFourInterval.Location = new System.Drawing.Point(114, 3);
            this.comboFourInterval.Name = "comboFourInterval";
            this.comboFourInterval.Size = new System.Drawing.Size(46, 21);
            this.comboFourInterval.TabIndex = 1;
            // 
            // PageRecCamSequence
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add(this.panel4ScreensLiveSequence);
            this.Controls.Add(this.panelSpotLiveSequence);
            this.Controls.Add(this.panelSequenceMethod);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.Name = "PageRecCamSequence";
            this.Load += new System.EventHandler(this.PageRecCamSequence_Load);
            this.panelSequenceMethod.ResumeLayout(false);
            this.panelSequenceMethod.PerformLayout();
            this.panelSpotLiveSequence.ResumeLayout(false);
            this.panelPageLink.ResumeLayout(false);
            this.panelPageLink.PerformLayout();
            this.panelSpotLst.ResumeLayout(false);
            this.panelSpotLst.PerformLayout();
            this.panelSpotTitle.ResumeLayout(false);
            this.panel4ScreensLiveSequence.ResumeLayout(false);
            this.panelFourTitle.ResumeLayout(false);
            this.panelFourLst.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion


    }
}
