/*
 * Runs a modal dialog for editing the registered cameras, shown 16 rows at a time with four page
 * links. The constructor wires the links and translates the labels. Load reads option lists and
 * each camera's stored values from MainApp.PropRec into m_RegistCamInfos. It then builds the 16
 * row panels by cloning the hidden template row panelCtls, and fills page 0 through
 * ChangeItemPage. Leaving a page or pressing save first runs CheckProperties on the visible rows;
 * if that passes, SaveProperties copies them back into m_RegistCamInfos, which the caller reads
 * through RegistCamInfos after DialogResult.OK. The maker, model and compression combos cascade
 * through m_CmbItemMakerModels and m_CmbItemModelComps, and the header-row "All" controls push one
 * value into every visible row.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

using static Lorvolin.Bus.AdminConsole.AcDocument.RecProperties;
using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    /// <summary>
    /// カメラ登録画面
    /// </summary>
    public partial class CamRegistFormV43 : CommonForm
    {
        #region Fields

        /// <summary>
        /// 表示中のページ番号
        /// </summary>
        private int m_curPageNo = 0;

        /// <summary>
        /// 画面上のカメラ行の項目情報
        /// </summary>
        private FormItemInfoV43[] m_FormItemInfos = null;

        /// <summary>
        /// ページ切替リンク
        /// </summary>
        private LinkLabel[] m_LnkLabels = null;

        /// <summary>
        /// メーカーごとの品番選択肢
        /// </summary>
        private object[][] m_CmbItemMakerModels = null;

        /// <summary>
        /// 品番ごとの圧縮方式選択肢
        /// </summary>
        private Hashtable m_CmbItemModelComps = null;

        /// <summary>
        /// 登録カメラ情報
        /// </summary>
        private RegistCamInfoV43[] m_RegistCamInfos = null;

        /// <summary>
        /// 初回表示かどうか
        /// </summary>
        private bool m_showFirstTime = true;

        #endregion Fields

        #region Enums

        /// <summary>
        /// 変数(列数など)を定義します。
        /// </summary>
        protected enum NumDefines
        {
            /// <summary>
            /// 登録カメラ行数
            /// </summary>
            CamRowNum = 16,

            /// <summary>
            /// デフォルトメーカー
            /// </summary>
            DefaultMaker = 0
        }

        /// <summary>
        /// 単語 ID の定義です。
        /// </summary>
        protected enum WordIds
        {
            /// <summary>
            /// ダミー値
            /// </summary>
            Dummy = 0,

            /// <summary>
            /// ウィンドウタイトル
            /// </summary>
            WinTitle = 2251001,             // カメラ登録

            /// <summary>
            /// 確定ボタンラベル
            /// </summary>
            Save = 3000003,                 // 設定保存

            /// <summary>
            /// キャンセルボタンラベル
            /// </summary>
            Cancel = 110200041,             // キャンセル

            /// <summary>
            /// ｶﾒﾗﾗﾍﾞﾙ
            /// </summary>
            Camera = 111310004,             // カメラ

            /// <summary>
            /// メーカーラベル
            /// </summary>
            Manufacturer = 2251003,         // メーカー

            /// <summary>
            /// 品番ラベル
            /// </summary>
            Model = 2251004,                // カメラ品番

            /// <summary>
            /// 圧縮方式ラベル
            /// </summary>
            Compression = 2251011,          // 圧縮方式

            /// <summary>
            /// アドレスラベル
            /// </summary>
            Address = 2251005,              // アドレス

            /// <summary>
            /// ポート番号ラベル
            /// </summary>
            Port = 2251006,                 // ポート番号

            /// <summary>
            /// グループラベル
            /// </summary>
            Group = 2251007,                // グループ

            /// <summary>
            /// ｶﾒﾗﾀｲﾄﾙﾗﾍﾞﾙ
            /// </summary>
            CameraTitle = 2251008,          // カメラタイトル

            /// <summary>
            /// ﾕｰｻﾞｰ名ﾗﾍﾞﾙ
            /// </summary>
            User = 2251009,                 // ユーザー名

            /// <summary>
            /// Unlike its neighbours this member carries a lbl prefix and has no summary; the
            /// constructor looks it up for labelPass, so it must be referenced by this exact name.
            /// </summary>
            lblPassword = 110213003,        // パスワード

            /// <summary>
            /// ﾀｲﾑｿﾞｰﾝﾗﾍﾞﾙ
            /// </summary>
            TimeZone = 111120005,           // タイムゾーン

            /// <summary>
            /// レート
            /// </summary>
            Rate = 2235000,

            /// <summary>
            /// 解象度
            /// </summary>
            Resolve = 2221007,

            /// <summary>
            /// 画質
            /// </summary>
            Quality = 2235001,

            /// <summary>
            /// ペアリングカメラ
            /// </summary>
            PairingCam = 4200097
        }

        #endregion Enums

        /// <summary>
        /// 登録カメラ情報
        /// </summary>
        public RegistCamInfoV43[] RegistCamInfos
        {
            // Returns the form's own array reference. It is null until Load runs. Its entries
            // change only when SaveProperties commits a page (on page switch or save) or when the
            // time-zone All handler writes to it.
            get { return m_RegistCamInfos; }
        }

        #region Constructors

        /// <summary>
        /// 既定のコンストラクタ
        /// </summary>
        public CamRegistFormV43()
        {
            // Must run first, since every following line touches designer-created controls.
            this.InitializeComponent();

            // The array order is the page order: element 0 (linkLabelPage1, "1 - 16") is page 0,
            // and element 3 is page 3, which covers cameras 49–64.
            this.m_LnkLabels = new LinkLabel[] { this.linkLabelPage1, this.linkLabelPage2, this.linkLabelPage3, this.linkLabelPage4 };

            int i;
            for (i = 0; i < this.m_LnkLabels.Length; i++)
            {
                // All four links share one handler, which tells them apart only by the Tag set on
                // the next line.
                this.m_LnkLabels[i].LinkClicked += new LinkLabelLinkClickedEventHandler(this.ClickedLinkLabel);

                // The Tag holds the page index as a boxed int; ClickedLinkLabel casts it straight
                // back to int, so it must stay an int.
                this.m_LnkLabels[i].Tag = i;
            }

            // panelCtls is only a template row. Load clones its child panels for each of the 16
            // rows, and its Location and Height set the row positions, so it stays hidden.
            this.panelCtls.Visible = false;

            // 設定値の最大文字数を変更する。
            CommonControl.SetTextProperty(194, this.txtAddr);                    // アドレス表示
            // The All boxes get the same tag number as their per-row counterparts so that both
            // accept the same maximum length; for example, tag 195 is applied to both txtPortNo
            // and txtPortNoAll.
            CommonControl.SetTextProperty(195, this.txtPortNo);                  // ポート表示
            CommonControl.SetTextProperty(195, this.txtPortNoAll);               // （すべて設定変更用）ポート表示
            CommonControl.SetTextProperty(197, this.txtCamTitle);                // カメラタイトル表示
            CommonControl.SetTextProperty(198, this.txtUser);                    // ユーザー表示
            CommonControl.SetTextProperty(198, this.txtUserAll);                 // （すべて設定変更用）ユーザー表示
            CommonControl.SetTextProperty(199, this.txtPass);                    // パスワード表示
            CommonControl.SetTextProperty(199, this.txtPassAll);                 // （すべて設定変更用）パスワード表示

            // Every caption is replaced from WordCtrl by word ID, so the Japanese text set in the
            // designer only shows if these lookups are removed.
            this.Text = MainApp.WordCtrl.GetWord((int)WordIds.WinTitle);                                                // カメラ登録
            this.labelCh.Text = MainApp.WordCtrl.GetWord((int)WordIds.Camera);                                           // カメラ
            this.labelMaker.Text = MainApp.WordCtrl.GetWord((int)WordIds.Manufacturer);                                  // メーカー
            this.labelModel.Text = MainApp.WordCtrl.GetWord((int)WordIds.Model);                                         // カメラ品番
            this.labelComp.Text = MainApp.WordCtrl.GetWord((int)WordIds.Compression);                                    // 圧縮方式
            this.labelAddr.Text = MainApp.WordCtrl.GetWord((int)WordIds.Address);                                        // アドレス
            this.labelPortNo.Text = MainApp.WordCtrl.GetWord((int)WordIds.Port);                                         // ポート番号
            this.labelGroup.Text = MainApp.WordCtrl.GetWord((int)WordIds.Group);                                         // グループ
            this.labelCamTitle.Text = MainApp.WordCtrl.GetWord((int)WordIds.CameraTitle);                                // カメラタイトル
            this.labelUser.Text = MainApp.WordCtrl.GetWord((int)WordIds.User);                                           // ユーザー名
            this.labelPass.Text = MainApp.WordCtrl.GetWord((int)WordIds.lblPassword);                                    // パスワード
            this.labelTmZone.Text = MainApp.WordCtrl.GetWord((int)WordIds.TimeZone);                                     // タイムゾーン
            this.btnSave.Text = MainApp.WordCtrl.GetWord((int)WordIds.Save);                                             // 設定保存
            this.btnCancel.Text = MainApp.WordCtrl.GetWord((int)WordIds.Cancel);                                         // キャンセル
            this.labelRate.Text = MainApp.WordCtrl.GetWord((int)WordIds.Rate);                                           // レート
            this.labelResolve.Text = MainApp.WordCtrl.GetWord((int)WordIds.Resolve);                                     // 解像度
            this.labelQuality.Text = MainApp.WordCtrl.GetWord((int)WordIds.Quality);                                     // 画質
            this.labelPairingCam.Text = MainApp.WordCtrl.GetWord((int)WordIds.PairingCam);                               // マイク連携
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// [取消]ボタンのクリックイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントの発信元</param>
        /// <param name="e">イベントデータ</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form without saving the visible page. Edits
            // committed earlier by page switches do remain in m_RegistCamInfos, so only the Cancel
            // result tells the caller to discard them.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 指定した区分のコンボボックスにプロパティの選択肢を設定する
        /// </summary>
        /// <param name="kind">区分</param>
        /// <param name="comb">対象コンボボックス</param>
        private void SetupComboItemByOpt(int kind, ComboBoxExt comb)
        {
            // プロパティの取得
            int[] vals = null;
            // GetOption fills vals with the option values for the given tag; the loop below reads
            // vals.Length, so it relies on vals being filled.
            MainApp.PropRec.GetOption(kind, ref vals);

            // プロパティ情報を変換、各コンボボックスに設定
            for (int i = 0; i < vals.Length; i++)
            {
                // Each item pairs an internal option value with its display string, so
                // GetInternalVal and SetInternalVal on the combo work with the value rather than
                // with the list position.
                comb.Add(vals[i], MainApp.PropRec.GetString(kind, vals[i]));
            }
        }

        /// <summary>
        /// 指定した区分のコンボボックスにプロパティの選択肢を設定する(レート用)
        /// </summary>
        /// <param name="kind">区分</param>
        /// <param name="comb">対象コンボボックス</param>
        private void SetupComboItemByOptRate(int kind, ComboBoxExt comb)
        {
            // プロパティの取得
            int[] vals = null;
            // Same as SetupComboItemByOpt, except for the display-text substitution below.
            MainApp.PropRec.GetOption(kind, ref vals);
           
            // プロパティ情報を変換、各コンボボックスに設定
            for( int i=0; i<vals.Length; i++ )
            {
                // Only the shown text is changed; the internal value vals[i] is added unchanged,
                // so the stored rate is the same whichever text appears.
                String s = MainApp.PropRec.GetString(kind, vals[i]);
                // An option whose string is "All" is displayed as "30ips"; any other string is
                // shown as returned.
                if (s == "All") s = "30ips";
                comb.Add(vals[i], s);
            }
        }


        /// <summary>
        /// 標準的な書式を適用する
        /// </summary>
        protected override void ApplyStandardFormProperty()
        {
            // The base call runs first so the language-specific font overrides below are not
            // overwritten by the standard formatting.
            base.ApplyStandardFormProperty();

            // 言語別に以下の処理を行う
            if (AcCommon.SharedInstance.Language == AcCommon.WordingCtrl.LanguageType.ZHO ||
                AcCommon.SharedInstance.Language == AcCommon.WordingCtrl.LanguageType.ENG)
            {
                // フォントサイズを小さくし「ユーザー名」の縦幅を抑えて表示させる。
                this.labelUser.Font = new Font(AcCommon.SharedInstance.StdFontFaceName, AcCommon.SharedInstance.StdFontSize - 1f);
            }
            else if (AcCommon.SharedInstance.Language == AcCommon.WordingCtrl.LanguageType.DEU)
            {
                // フォントサイズを小さくし「ドイツ語の単語が長いもの」の縦幅を抑えて表示させる。
                this.labelPortNo.Font = new Font(AcCommon.SharedInstance.StdFontFaceName, AcCommon.SharedInstance.StdFontSize - 1f);
            }
        }

        /// <summary>
        /// カメラ登録画面表示時のイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントの発信元</param>
        /// <param name="e">イベントデータ</param>
        private void CamRegistFormV43_Load(object sender, EventArgs e)
        {
            // Load order matters. Option lists and template combos are filled first, then the All
            // combos get their initial selections, then the 16 rows are cloned, then camera data
            // is read, and only then is page 0 shown. The All handlers are subscribed before the
            // rows exist, but none of them fires before m_FormItemInfos is built.
            int i;

            // プロパティ情報を取得、各コンボボックスに設定する
            int[] ids = null;

            // メーカー（Tag.190）
            MainApp.PropRec.GetOption(190, ref ids);
            // Holds one model list per maker, indexed by the maker's position i in this option
            // list. Later lookups index it with a maker's internal value, so they rely on maker
            // values running 0, 1, 2… in the order GetOption returns them.
            this.m_CmbItemMakerModels = new object[ids.Length][];
            // Keys are model values; each value is the ObjectCollection of compression items built
            // for that model, which CreateCompressByModel copies into a row.
            this.m_CmbItemModelComps = new Hashtable();
            for (i = 0; i < ids.Length; i++)
            {
                // The option values come from tag 190, but the display names are read from tag 437
                // for the same value.
                this.comboMaker.Add(ids[i], MainApp.PropRec.GetString(437, ids[i]));

                // 品番設定値の一覧を取得
                int[] models = null;
                // The model list depends on both the UI language and the maker.
                MainApp.PropRec.GetOption(192, (int)AcCommon.SharedInstance.Language, ids[i], ref models);
                this.m_CmbItemMakerModels[i] = new object[models.Length];
                // comboModel, the template combo, is reused as a scratch list to create the item
                // objects for each maker, so it is cleared on every maker pass.
                this.comboModel.Clear();

                // カメラ品番が差し替わった場合でも登録情報を表示するための対応
                for (int j = 0; j < models.Length; j++ )
                {
                    // Add wraps the value and text into an item object; the next line keeps that
                    // object so other combos can later add the very same item with Add(object).
                    this.comboModel.Add(models[j], MainApp.PropRec.GetString(192, models[j]));
                    // Items[j] is the item just added, because the list was cleared for this maker
                    // and filled in order.
                    this.m_CmbItemMakerModels[i][j] = this.comboModel.Items[j];

                    // 圧縮方式設定値の一覧を取得
                    int[] comps = null;
                    // Compression options depend only on the model value, not on the maker.
                    MainApp.PropRec.GetOption(193, models[j], ref comps);
                    // A separate collection that keeps the compression item objects after
                    // comboComp is cleared for the next model.
                    ComboBox.ObjectCollection combItems = new ComboBox.ObjectCollection(this.comboComp);
                    // comboComp is scratch space here, just as comboModel is; its final contents
                    // are overwritten by clones and later rebuilds.
                    this.comboComp.Clear();
                    for (int k = 0; k < comps.Length; k++)
                    {
                        this.comboComp.Add(comps[k], MainApp.PropRec.GetString(193, comps[k]));
                        combItems.Add(this.comboComp.Items[k]);
                    }

                    // If a model appears under several makers, the list built first is kept. Since
                    // the options are read from the model alone, a later duplicate would hold the
                    // same values.
                    if (this.m_CmbItemModelComps.ContainsKey(models[j]))
                    {
                    }
                    else
                    {
                        // 品番設定値の圧縮方式設定値の一覧をハッシュテーブルに格納する。
                        this.m_CmbItemModelComps.Add(models[j], combItems);
                    }
                }
            }

            // デフォルトメーカー
            this.comboMaker.SetInternalVal((int)NumDefines.DefaultMaker);

            // 品番
            this.comboModel.Clear();
            // Refills the template with the default maker's items, so every cloned row starts with
            // the model list of maker index 0.
            for (i = 0; i < this.m_CmbItemMakerModels[(int)NumDefines.DefaultMaker].Length; i++)
            {
                this.comboModel.Add(this.m_CmbItemMakerModels[(int)NumDefines.DefaultMaker][i]);
            }

            // Tag.196：グループ
            this.SetupComboItemByOpt(196, this.comboGroup);

            // Tag.200：タイムゾーン
            this.SetupComboItemByOpt(200, this.comboTmZone);

            // Tag.432：レート
            this.SetupComboItemByOptRate(432, this.comboRate);

            // Tag.433：解像度
            if (MainApp.DevInfo.IdxModelVer < 22 &&
                MainApp.DevInfo.ModelString.Contains("ND400"))
            {
                // Older ND400 devices (IdxModelVer below 22) use the tag 433 resolution list, and
                // all others use tag 434. The All combo and CheckProperties repeat this same
                // condition, so the three must stay in step.
                this.SetupComboItemByOpt(433, this.comboResolve);
            }
            // Tag.434：アスペクト比を考慮しない解像度
            else
            {
                // Tag 434 list, used for every device that does not match the condition above.
                this.SetupComboItemByOpt(434, this.comboResolve);
            }

            // Tag.435：画質
            this.SetupComboItemByOpt(435, this.comboQuality);

            // Tag.474：マイク連携
            this.SetupComboItemByOpt(474, this.comboPairingCam);

            // 表示切替動作への対応
            EventHandler compEvent = new EventHandler(this.CompComboBox_SelectedIndexChanged);
            // The three handler delegates are created once and shared by all 16 rows; each handler
            // finds its row from the sender's Tag.
            EventHandler makerEvent = new EventHandler(this.MakerComboBox_SelectedIndexChanged);
            EventHandler modelEvent = new EventHandler(this.ModelComboBox_SelectedIndexChanged);

            //すべて変更のコンボボックスを設定する
            // メーカー
            int[] allids = null;

            // Reads the same maker option list again, this time for the header-row combo.
            MainApp.PropRec.GetOption(190, ref allids);
            for (i = 0; i < allids.Length; i++)
            {
                // Display names come from tag 437, as for the row template.
                this.comboMakerAll.Add(allids[i], MainApp.PropRec.GetString(437, allids[i]));

            }

            // デフォルトメーカー
            this.comboMakerAll.SetInternalVal((int)NumDefines.DefaultMaker);

            // 品番
            for (i = 0; i < this.m_CmbItemMakerModels[(int)NumDefines.DefaultMaker].Length; i++)
            {
                // comboModelAll receives the same item objects as the rows, taken from the default
                // maker's list.
                this.comboModelAll.Add(this.m_CmbItemMakerModels[(int)NumDefines.DefaultMaker][i]);
            }

            // The selection is set before the handler is subscribed. m_FormItemInfos is still null
            // at this point, and the All handlers loop over it, so firing one now would fail.
            this.comboModelAll.SelectedIndex = 0;
         
            // Tag.190：メーカー
            this.comboMakerAll.SelectedIndexChanged += new System.EventHandler(this.comboMakerAll_SelectedIndexChanged);
            // Tag.192：品番
            this.comboModelAll.SelectedIndexChanged += new System.EventHandler(this.comboModelAll_SelectedIndexChanged);
            // Tag.198：ユーザー名
            this.txtUserAll.TextChanged += new System.EventHandler(this.txtUserAll_TextChanged);
            // Tag.199：パスワード
            this.txtPassAll.TextChanged += new System.EventHandler(this.txtPassAll_TextChanged);
            // Tag.195：ポート番号
            this.txtPortNoAll.TextChanged += new System.EventHandler(this.txtPortNoAll_TextChanged);

            // Tag.193：圧縮方式
            this.comboCompAll.Add(0, MainApp.PropRec.GetString(193, 0));
            // Until a model is chosen in comboModelAll, the compression All combo holds only value
            // 0 with its tag-193 string; comboModelAll_SelectedIndexChanged later replaces the
            // list.
            this.comboCompAll.SetInternalVal(0);
            // Subscribed after SetInternalVal(0) so that the initial selection does not broadcast
            // to the rows.
            this.comboCompAll.SelectedIndexChanged += new System.EventHandler(this.comboCompAll_SelectedIndexChanged);

            // Tag.200：タイムゾーン
            this.SetupComboItemByOpt(200, this.comboTmZoneAll);
            // Index 0 is chosen before the handler is attached; the real starting selection is
            // applied near the end of Load.
            this.comboTmZoneAll.SelectedIndex = 0;
            this.comboTmZoneAll.SelectedIndexChanged += new System.EventHandler(this.comboTmZoneAll_SelectedIndexChanged);

            // Tag.432：レート
            this.SetupComboItemByOptRate(432, this.comboRateAll);
            // Starts at list position 4. The combo stays disabled until
            // comboCompAll_SelectedIndexChanged sees model 91 with compression 5.
            this.comboRateAll.SelectedIndex = 4;
            // Enabled only by comboCompAll_SelectedIndexChanged.
            this.comboRateAll.Enabled = false;
            this.comboRateAll.SelectedIndexChanged += new System.EventHandler(this.comboRateAll_SelectedIndexChanged);

            // Tag.433：解像度
            if (MainApp.DevInfo.IdxModelVer < 22 &&
                MainApp.DevInfo.ModelString.Contains("ND400"))
            {
                this.SetupComboItemByOpt(433, this.comboResolveAll);
            }
            else
            {
                this.SetupComboItemByOpt(434, this.comboResolveAll);
            }
            // Starts at list position 1. It is disabled until the All compression handler sees
            // model 91 selected.
            this.comboResolveAll.SelectedIndex = 1;
            // Enabled only by comboCompAll_SelectedIndexChanged.
            this.comboResolveAll.Enabled = false;
            this.comboResolveAll.SelectedIndexChanged += new System.EventHandler(this.comboResolveAll_SelectedIndexChanged);

            // Tag.435：画質
            this.SetupComboItemByOpt(435, this.comboQualityAll);
            // Starts at list position 1 and follows the same model 91 rule as resolution.
            this.comboQualityAll.SelectedIndex = 1;
            // Enabled only by comboCompAll_SelectedIndexChanged.
            this.comboQualityAll.Enabled = false;
            this.comboQualityAll.SelectedIndexChanged += new System.EventHandler(this.comboQualityAll_SelectedIndexChanged);

            // フォーム項目情報を生成、初期化する
            this.m_FormItemInfos = new FormItemInfoV43[(int)NumDefines.CamRowNum];
            // Always builds 16 rows, whatever the camera count; the rows are reused for every
            // page, and ChangeItemPage only changes their contents.
            for (i = 0; i < (int)NumDefines.CamRowNum; i++)
            {
                // Holds references to one row's controls, which CheckProperties, SaveProperties
                // and the handlers reach by row index.
                this.m_FormItemInfos[i] = new FormItemInfoV43();

                // カメラ行領域
                Panel pnCamRow = new Panel();
                // Rows stack down from the template's position. With the designer's values (Y 81,
                // height 30), row 0 sits at Y 81, row 2 at 81 + 2 × 30 = 141, and row 15 at 531.
                pnCamRow.Location = new System.Drawing.Point(this.panelCtls.Location.X, this.panelCtls.Location.Y + (i * this.panelCtls.Height));
                // Each row is as wide as the template (1364), wider than panelRegCamTbl (1011), so
                // that panel's AutoScroll gives a horizontal scroll bar.
                pnCamRow.Size = new System.Drawing.Size(this.panelCtls.Width, this.panelCtls.Height);
                pnCamRow.BorderStyle = this.panelCtls.BorderStyle;

                // Reused for each cloned cell panel below; each one is added to the row before pn
                // is reassigned.
                Panel pn = null;

                // カメラ番号
                this.m_FormItemInfos[i].LabelCh = this.labelChNo.Clone();
                // The channel-number label clone; ChangeItemPage later rewrites its text for each
                // page.
                pnCamRow.Controls.Add(this.m_FormItemInfos[i].LabelCh);

                // メーカー
                pn = this.ClonePanel(this.panelMaker);                  // メーカー領域
                this.m_FormItemInfos[i].ComboMaker = this.comboMaker.Clone();
                pn.Controls.Add(this.m_FormItemInfos[i].ComboMaker);    // メーカー制御
                pnCamRow.Controls.Add(pn);
                // The cell is tied to its row only through the Tag that ChangeItemPage assigns, so
                // the Tag must be set before any selection change can fire this handler.
                this.m_FormItemInfos[i].ComboMaker.SelectedIndexChanged += makerEvent;

                // 品番
                pn = this.ClonePanel(this.panelModel);                  // 品番領域
                this.m_FormItemInfos[i].ComboModel = this.comboModel.Clone();
                pn.Controls.Add(this.m_FormItemInfos[i].ComboModel);    // 品番制御
                pnCamRow.Controls.Add(pn);
                // The model handler sets the compression list and enables the port box and the
                // pairing combo for this row.
                this.m_FormItemInfos[i].ComboModel.SelectedIndexChanged += modelEvent;
                // Autocomplete is set directly on the clone, matching the template's designer
                // settings.
                this.m_FormItemInfos[i].ComboModel.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                this.m_FormItemInfos[i].ComboModel.AutoCompleteSource = AutoCompleteSource.ListItems;

                // 圧縮方式
                pn = this.ClonePanel(this.panelComp);                   // 圧縮方式領域
                this.m_FormItemInfos[i].ComboComp = this.comboComp.Clone();
                pn.Controls.Add(this.m_FormItemInfos[i].ComboComp);     // 圧縮方式制御
                pnCamRow.Controls.Add(pn);
                // The compression handler turns the row's rate, resolution and quality combos on
                // or off.
                this.m_FormItemInfos[i].ComboComp.SelectedIndexChanged += compEvent;

                // アドレス
                pn = this.ClonePanel(this.panelAddr);                   // アドレス領域
                this.m_FormItemInfos[i].TxtAddr = this.txtAddr.Clone();
                pn.Controls.Add(this.m_FormItemInfos[i].TxtAddr);       // アドレス制御
                pnCamRow.Controls.Add(pn);

                // ポート番号
                pn = this.ClonePanel(this.panelPortNo);                 // ポート番号領域
                this.m_FormItemInfos[i].TxtPortNo = this.txtPortNo.Clone();
                pn.Controls.Add(this.m_FormItemInfos[i].TxtPortNo);     // ポート番号制御
                pnCamRow.Controls.Add(pn);

                // グループ
                pn = this.ClonePanel(this.panelGroup);                  // グループ領域
                this.m_FormItemInfos[i].ComboGroup = this.comboGroup.Clone();
                pn.Controls.Add(this.m_FormItemInfos[i].ComboGroup);    // グループ制御
                pnCamRow.Controls.Add(pn);

                // カメラタイトル
                pn = this.ClonePanel(this.panelCamTitle);               // カメラタイトル領域
                this.m_FormItemInfos[i].TxtCamTitle = this.txtCamTitle.Clone();
                pn.Controls.Add(this.m_FormItemInfos[i].TxtCamTitle);   // カメラタイトル制御
                pnCamRow.Controls.Add(pn);

                // ユーザー名
                pn = this.ClonePanel(this.panelUser);                   // ユーザー名領域
                this.m_FormItemInfos[i].TxtUser = this.txtUser.Clone();
                pn.Controls.Add(this.m_FormItemInfos[i].TxtUser);       // ユーザー名制御
                pnCamRow.Controls.Add(pn);

                // パスワード
                pn = this.ClonePanel(this.panelPass);                   // パスワード領域
                this.m_FormItemInfos[i].TxtPass = this.txtPass.Clone();
                pn.Controls.Add(this.m_FormItemInfos[i].TxtPass);       // パスワード制御
                pnCamRow.Controls.Add(pn);

                // タイムゾーン
                pn = this.ClonePanel(this.panelTmZone);                 // タイムゾーン領域
                this.m_FormItemInfos[i].ComboTmZone = this.comboTmZone.Clone();
                pn.Controls.Add(this.m_FormItemInfos[i].ComboTmZone);   // タイムゾーン制御
                pnCamRow.Controls.Add(pn);

                // レート
                pn = this.ClonePanel(this.panelRate);               // レート領域
                this.m_FormItemInfos[i].ComboRate = this.comboRate.Clone();
                pn.Controls.Add(this.m_FormItemInfos[i].ComboRate);     // レート制御
                pnCamRow.Controls.Add(pn);

                // 解像度
                pn = this.ClonePanel(this.panelResolve);                // 解像度領域
                this.m_FormItemInfos[i].ComboResolve = this.comboResolve.Clone();
                pn.Controls.Add(this.m_FormItemInfos[i].ComboResolve);  // 解像度制御
                pnCamRow.Controls.Add(pn);

                // 画質
                pn = this.ClonePanel(this.panelQuality);                // 画質領域
                this.m_FormItemInfos[i].ComboQuality = this.comboQuality.Clone();
                pn.Controls.Add(this.m_FormItemInfos[i].ComboQuality);  // 画質制御
                pnCamRow.Controls.Add(pn);

                // マイク連携
                pn = this.ClonePanel(this.panelPairingCam);             // マイク連携領域
                this.m_FormItemInfos[i].ComboPairingCam = this.comboPairingCam.Clone();
                pn.Controls.Add(this.m_FormItemInfos[i].ComboPairingCam);  // マイク連携制御

                // The pairing cell is added last, matching the template's left-to-right order.
                pnCamRow.Controls.Add(pn);

                // このカメラ行領域をテーブルに配置
                this.panelRegCamTbl.Controls.Add(pnCamRow);
            }

            // Tag=201(登録カメラ数)が取得できなかったら、プロパティエディタの終了
            int camcnt = 0;
            // GetArrayLength(201) returns a status and sets camcnt to the number of camera
            // entries.
            int camres = MainApp.PropRec.GetArrayLength(201, ref camcnt);
            // Any non-zero status aborts the editor with exception code 4.
            if (camres != 0) throw new PropEditorException(4);

            // ChangeItemPage reads 16 entries starting at pageIndex × 16. Page 3 (link "49 - 64")
            // therefore needs at least 64 entries here.
            this.m_RegistCamInfos = new RegistCamInfoV43[camcnt];

            // tmZoneVal is overwritten for every camera, so after the loop it holds the last
            // camera's time zone.
            int setValInt = 0, curVal =0, tmZoneVal = 0;
            string setValStr = string.Empty;
            // Reads every stored camera into m_RegistCamInfos, not just the cameras of the first
            // page.
            for (i = 0; i < camcnt; i++)
            {
                // A fresh entry per camera; fields that a branch below does not read keep whatever
                // RegistCamInfoV43 starts with.
                this.m_RegistCamInfos[i] = new RegistCamInfoV43();

                // Tag.190：メーカー
                setValInt = 0;
                // GetValue(tag, index, ref value) reads the value of camera index i.
                MainApp.PropRec.GetValue(190, i, ref setValInt);
                this.m_RegistCamInfos[i].Maker = setValInt;

                // Tag.192：品番
                setValInt = 0;
                MainApp.PropRec.GetValue(192, i, ref setValInt);
                setValStr = string.Empty;
                // The model's display string decides whether the camera counts as registered.
                setValStr = MainApp.PropRec.GetString(192, setValInt);
                // An empty or missing model string is treated as unregistered. Only maker, port,
                // group and time zone are then read from storage; address, user, password, rate,
                // resolution, quality and pairing are not.
                if (string.IsNullOrEmpty(setValStr))
                {
                    // 設定値がなく、暗転状態なら未登録とする。
                    this.m_RegistCamInfos[i].Model = 0;

                    // 圧縮方式の初期値を設定
                    this.m_RegistCamInfos[i].Compress = 0;

                    // カメラタイトルの初期値を設定
                    // カメラ番号に1を加えたものを入れる。
                    this.m_RegistCamInfos[i].CamTitle = (i + 1).ToString();

                    // ポート番号を設定
                    curVal = 0;
                    // The stored port is still read for an unregistered camera, so the row shows a
                    // port even without a model.
                    MainApp.PropRec.GetValue(195, i, ref curVal);
                    this.m_RegistCamInfos[i].PortNo = curVal;

                    // グループ
                    curVal = 0;
                    // The stored group is read even when no model is set.
                    MainApp.PropRec.GetValue(196, i, ref curVal);
                    this.m_RegistCamInfos[i].Group = curVal;

                    // タイムゾーン
                    curVal = 0;
                    // The stored time zone is read even when no model is set.
                    MainApp.PropRec.GetValue(200, i, ref curVal);
                    this.m_RegistCamInfos[i].TimeZone = curVal;
                    // Feeds the starting selection of the All time-zone combo after the loop.
                    tmZoneVal = curVal;
                }
                else
                {
                    // A registered camera keeps the raw model value. This may be 999999 or a
                    // discontinued model, which ChangeItemPage handles separately.
                    this.m_RegistCamInfos[i].Model = setValInt;

                    // Tag.193：圧縮方式
                    setValInt = 0;
                    // The compression value is stored as read, without checking it against the
                    // model's options.
                    MainApp.PropRec.GetValue(193, i, ref setValInt);
                    this.m_RegistCamInfos[i].Compress = setValInt;

                    // Tag.194：アドレス
                    setValStr = string.Empty;
                    MainApp.PropRec.GetValue(194, i, ref setValStr);
                    this.m_RegistCamInfos[i].Addr = setValStr;

                    // Tag.195：ポート番号
                    setValInt = 0;
                    MainApp.PropRec.GetValue(195, i, ref setValInt);
                    this.m_RegistCamInfos[i].PortNo = setValInt;

                    // Tag.196：グループ
                    setValInt = 0;
                    MainApp.PropRec.GetValue(196, i, ref setValInt);
                    this.m_RegistCamInfos[i].Group = setValInt;

                    // Tag.197：カメラタイトル
                    setValStr = string.Empty;
                    MainApp.PropRec.GetValue(197, i, ref setValStr);
                    this.m_RegistCamInfos[i].CamTitle = setValStr;

                    // Tag.198：ユーザー名
                    setValStr = string.Empty;
                    MainApp.PropRec.GetValue(198, i, ref setValStr);
                    this.m_RegistCamInfos[i].User = setValStr;

                    // Tag.199：パスワード
                    setValStr = string.Empty;
                    MainApp.PropRec.GetValue(199, i, ref setValStr);
                    this.m_RegistCamInfos[i].Pass = setValStr;

                    // Tag.200：タイムゾーン
                    setValInt = 0;
                    MainApp.PropRec.GetValue(200, i, ref setValInt);
                    this.m_RegistCamInfos[i].TimeZone = setValInt;
                    tmZoneVal = setValInt;

                    // Tag.432：レート
                    setValInt = 0;
                    // Rate, resolution, quality and pairing are read only for registered cameras.
                    MainApp.PropRec.GetValue(432, i, ref setValInt);
                    this.m_RegistCamInfos[i].Rate = setValInt;

                    // Tag.433：解像度
                    setValInt = 0;
                    // Resolution is read from tag 433 whichever resolution list the combos use.
                    MainApp.PropRec.GetValue(433, i, ref setValInt);
                    this.m_RegistCamInfos[i].Resolve = setValInt;

                    // Tag.435：画質
                    setValInt = 0;
                    MainApp.PropRec.GetValue(435, i, ref setValInt);
                    this.m_RegistCamInfos[i].Quality = setValInt;
                    
                    // Tag.474：マイク連携
                    setValInt = 0;
                    MainApp.PropRec.GetValue(474, i, ref setValInt);
                    // The pairing value is a camera number counted from 1, with 0 meaning no
                    // pairing (see CheckProperties).
                    this.m_RegistCamInfos[i].PairingCam = setValInt;
                }
            }

            // Tag.200：タイムゾーン（すべてのタイムゾーン設定用）
            this.comboTmZoneAll.SelectedIndexChanged -= new System.EventHandler(this.comboTmZoneAll_SelectedIndexChanged);
            // The handler is detached around this assignment. Otherwise it would copy the value
            // into all 16 rows and into m_RegistCamInfos[0..15].TimeZone, overwriting the values
            // just read. The stored value is used directly as a list index.
            this.comboTmZoneAll.SelectedIndex = tmZoneVal;
            this.comboTmZoneAll.SelectedIndexChanged += new System.EventHandler(this.comboTmZoneAll_SelectedIndexChanged);

            // m_showFirstTime is still true here, so this first call skips validation and saving
            // and only fills page 0.
            this.ChangeItemPage(this.m_curPageNo);

        }

        /// <summary>
        /// ページ変更リンクのクリックイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントの発信元</param>
        /// <param name="e">イベントデータ</param>
        private void ClickedLinkLabel(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only the page LinkLabels are wired to this handler.
            LinkLabel linkLb = (LinkLabel)sender;

            // Tag is the page index set in the constructor; switching can be refused if the
            // current page fails CheckProperties.
            this.ChangeItemPage((int)linkLb.Tag);
        }

        /// <summary>
        /// メーカーコンボボックスの選択変更イベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントの発信元</param>
        /// <param name="e">イベントデータ</param>
        private void MakerComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shared by all 16 maker combos; the sender identifies the row.
            ComboBoxExt comboMaker = (ComboBoxExt)sender;

            // The newly selected maker value chooses the model list.
            int inVal = comboMaker.GetInternalVal();

            // Tag holds the absolute camera number from ChangeItemPage, for example 37 for row 5
            // of page 2; CreateModelByMaker reduces it to the row.
            int cam = (int)comboMaker.Tag;

            // Rebuilding the model list may change the model selection, which in turn fires
            // ModelComboBox_SelectedIndexChanged for this row.
            this.CreateModelByMaker(cam, inVal);
        }

        /// <summary>
        /// 品番コンボボックスの選択変更イベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントの発信元</param>
        /// <param name="e">イベントデータ</param>
        private void ModelComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shared by all 16 model combos; it rebuilds the compression list and sets which
            // fields can be edited.
            ComboBoxExt comboModel = (ComboBoxExt)sender;

            // The selected model value drives the compression list, the port setting and the
            // pairing setting.
            int inVal = comboModel.GetInternalVal();

            // The absolute camera number from Tag; CreateCompressByModel reduces it to the row
            // itself.
            int cam = (int)comboModel.Tag;

            // Uses the cached compression list for this model; if the model has no cached entry,
            // the list is left as it was.
            this.CreateCompressByModel(cam, inVal);

            // Reduces the camera number to its row by subtracting whole pages, for example 37 −
            // (37 / 16) × 16 = 37 − 32 = 5.
            int camIndex = cam - (cam / (int)NumDefines.CamRowNum * (int)NumDefines.CamRowNum);

            // ポートの編集可能変更設定
            this.m_FormItemInfos[camIndex].TxtPortNo.Enabled = MainApp.PropRec.IsSettableCamNetPort((RecRegstCam)inVal);

            // マイク連携の編集可能変更設定（品番109のみ）
            if (inVal == 109)
            {
                // Only model 109 can choose a pairing camera; CheckProperties also validates
                // pairing only for that model.
                this.m_FormItemInfos[camIndex].ComboPairingCam.Enabled = true;
            }
            else
            {
                // For every other model the pairing combo is locked, though SaveProperties still
                // stores its value.
                this.m_FormItemInfos[camIndex].ComboPairingCam.Enabled = false;
            }
        }

        /// <summary>
        /// 圧縮方式コンボボックスの選択変更イベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントの発信元</param>
        /// <param name="e">イベントデータ</param>
        private void CompComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shared by all 16 compression combos; despite the variable name, the sender is a
            // compression combo.
            ComboBoxExt comboModel = ((ComboBoxExt)sender);

            // The selected compression value, needed for the rate rule below.
            int inVal = comboModel.GetInternalVal();


            // If the Tag has not been set yet, the handler falls back to row 0.
            int cam = 0;
            int camIndex = 0;
            if (((ComboBoxExt)sender).Tag != null)
            {
                // Tag is the absolute camera number assigned by ChangeItemPage.
                cam = (int)((ComboBoxExt)sender).Tag;
            }

            // Numbers of 16 and above are folded into a row, for example 20 → 20 − 16 = 4.
            if (cam >= (int)NumDefines.CamRowNum)
            {
                camIndex = cam - (cam / (int)NumDefines.CamRowNum * (int)NumDefines.CamRowNum);
            }
            else
            {
                camIndex = cam;
            }

            // The rule depends on the row's current model together with the new compression value.
            int camModel = this.m_FormItemInfos[camIndex].ComboModel.GetInternalVal();

            // 選択されたカメラが品番91だったら
            if (camModel == 91)
            {               
                // With model 91, resolution and quality are editable whatever the compression.
                this.m_FormItemInfos[camIndex].ComboResolve.Enabled = true;

                this.m_FormItemInfos[camIndex].ComboQuality.Enabled = true;

                // 選択した圧縮方式が5だったら
                if (inVal == 5)
                {
                    // Rate is editable only for model 91 with compression 5, the same pair
                    // CheckProperties requires before it checks the rate.
                    this.m_FormItemInfos[camIndex].ComboRate.Enabled = true;
                }
                else
                {
                    this.m_FormItemInfos[camIndex].ComboRate.Enabled = false;
                }
            }
            else
            {
                // Any other model locks all three combos; their values are still saved by
                // SaveProperties.
                this.m_FormItemInfos[camIndex].ComboResolve.Enabled = false;

                this.m_FormItemInfos[camIndex].ComboQuality.Enabled = false;

                this.m_FormItemInfos[camIndex].ComboRate.Enabled = false;
            }
        }

        /// <summary>
        /// 表示されているページを切り替える
        /// </summary>
        /// <param name="pageIndex">切り替えのターゲットになるページ数</param>
        private void ChangeItemPage(int pageIndex)
        {
            // After the first fill, leaving a page first validates and commits it. If validation
            // fails, the method returns before any link, Tag or m_curPageNo changes, so the user
            // stays on the page with the error shown.
            if (!this.m_showFirstTime)
            {
                // 値を設定する
                if (!this.CheckProperties())
                {
                    // Nothing is saved for the page that failed.
                    return;
                }
                //classへ値の格納
                this.SaveProperties();
            }

            // CheckProperties and SaveProperties above ran while m_curPageNo still named the old
            // page, so they committed the old rows before this loop overwrites them. For example,
            // page 2 covers cameras 32 to 47.
            int camStIdx = pageIndex * (int)NumDefines.CamRowNum;
            // The end index is exclusive; page 2 stops before camera 48.
            int camEndIdx = camStIdx + (int)NumDefines.CamRowNum;
            // The row index, which runs 0 to 15 alongside the camera index i in the fill loop
            // below.
            int itemIdx = 0;

            // Tags are set before any values are loaded. The SetInternalVal calls below fire the
            // row handlers, and those read these Tags.
            for (int i = 0; i < this.m_FormItemInfos.Length; i++)
            {
                // 表示切替動作への対応
                this.m_FormItemInfos[i].ComboMaker.Tag = camStIdx + i;
                this.m_FormItemInfos[i].ComboModel.Tag = camStIdx + i;
                this.m_FormItemInfos[i].ComboComp.Tag = camStIdx + i;

                // The label shows a number counted from 1, for example 33 for the first row of
                // page 2, matching the link text "33 - 48".
                this.m_FormItemInfos[i].LabelCh.Text = (camStIdx + i + 1).ToString();
            }

            // リンク更新
            for (int i = 0; i < this.m_LnkLabels.Length; i++)
            {
                // First re-enables every link, undoing the disabled state left on the previous
                // page.
                for (int j = 0; j < this.m_LnkLabels[i].Links.Count; j++)
                {
                    this.m_LnkLabels[i].Links[j].Enabled = true;
                }
                this.m_LnkLabels[i].TabStop = true;
                this.m_LnkLabels[i].LinkBehavior = LinkBehavior.SystemDefault;
            }
            // Then disables the current page's link so that clicking it cannot start a useless
            // check-and-reload.
            for (int i = 0; i < this.m_LnkLabels[pageIndex].Links.Count; i++)
            {
                this.m_LnkLabels[pageIndex].Links[i].Enabled = false;
            }
            this.m_LnkLabels[pageIndex].TabStop = false;        // ページ内リンクにTABが行かないようにする
            // The disabled current link is also drawn without an underline.
            this.m_LnkLabels[pageIndex].LinkBehavior = LinkBehavior.NeverUnderline;

            // カレントページインデックスの更新
            this.m_curPageNo = pageIndex;

            // レコードから値をセットする(カレントページの領域のみ対象)
            for (int i = camStIdx; i < camEndIdx; i++, itemIdx++)
            {
                // The maker is set first, because the model list depends on it; this may already
                // fire MakerComboBox_SelectedIndexChanged.
                this.m_FormItemInfos[itemIdx].ComboMaker.SetInternalVal(this.m_RegistCamInfos[i].Maker);

                // Called explicitly as well, since no change event fires when the maker value
                // equals the previous page's value in this row.
                this.CreateModelByMaker(i, this.m_RegistCamInfos[i].Maker);

                // Discontinued models are not in any maker's list, so the model is added to this
                // row's combo and its compression list is built and cached here.
                if (this.IsDiscontinuedCamera(this.m_RegistCamInfos[i].Model))
                {
                    // 登録情報に差し替わった旧カメラがあった場合に、
                    // カメラ品番設定値を更新する。
                    int cameraNo = this.m_RegistCamInfos[i].Model;
                    // The entry is added only to this row's combo; the next CreateModelByMaker
                    // call on this row clears it again.
                    this.m_FormItemInfos[itemIdx].ComboModel.Add(cameraNo, MainApp.PropRec.GetString(192, this.m_RegistCamInfos[i].Model));
                    int[] codecIDs = null;
                    MainApp.PropRec.GetOption(193, cameraNo, ref codecIDs);
                    // comboComp is used as scratch space again, as in Load; combItems keeps the
                    // items after the clear.
                    ComboBox.ObjectCollection combItems = new ComboBox.ObjectCollection(this.comboComp);
                    this.comboComp.Clear();
                    for (int j = 0; j < codecIDs.Length; j++)
                    {
                        this.comboComp.Add(codecIDs[j], MainApp.PropRec.GetString(193, codecIDs[j]));
                        combItems.Add(this.comboComp.Items[j]);
                    }

                    // A model already cached, from Load or from an earlier page, is not cached
                    // again.
                    if (!this.m_CmbItemModelComps.ContainsKey(cameraNo))
                    {
                        // 登録品番の情報をハッシュテーブルに格納する。
                        this.m_CmbItemModelComps.Add(cameraNo, combItems);
                    }
                }

                // 品番設定値の入れ替わりで、Model = 999999 のデータがあった時は
                // 入力部分をを暗転させる
                if (this.m_RegistCamInfos[i].Model == 999999)
                {
                    // Model value 999999 is added to the list so it can be shown. The maker, model
                    // and compression combos are then locked, and SaveProperties leaves those
                    // three fields as they are.
                    this.m_FormItemInfos[itemIdx].ComboModel.Add(this.m_RegistCamInfos[i].Model, MainApp.PropRec.GetString(192, this.m_RegistCamInfos[i].Model));
                    this.m_FormItemInfos[itemIdx].ComboMaker.Enabled = false;
                    this.m_FormItemInfos[itemIdx].ComboModel.Enabled = false;
                    this.m_FormItemInfos[itemIdx].ComboComp.Enabled = false;
                }
                else
                {
                    // The rows are reused across pages, so a row locked for a 999999 entry must be
                    // re-enabled for the next camera shown in it.
                    this.m_FormItemInfos[itemIdx].ComboMaker.Enabled = true;
                    this.m_FormItemInfos[itemIdx].ComboModel.Enabled = true;
                    this.m_FormItemInfos[itemIdx].ComboComp.Enabled = true;
                }

                // SetInternalVal returns false when the value is not in the list, as with a model
                // missing from the maker's list. The model is then added and set again.
                if (!this.m_FormItemInfos[itemIdx].ComboModel.SetInternalVal(this.m_RegistCamInfos[i].Model))
                {
                    // 品番がコンボボックスにセットできない場合は品番を追加してもう一度SetInternalValする
                    this.m_FormItemInfos[itemIdx].ComboModel.Add(this.m_RegistCamInfos[i].Model, MainApp.PropRec.GetString(192, this.m_RegistCamInfos[i].Model));

                    // On a successful retry, the model's compression list is built and cached so
                    // CreateCompressByModel can find it.
                    if (this.m_FormItemInfos[itemIdx].ComboModel.SetInternalVal(this.m_RegistCamInfos[i].Model))
                    {
                        // 品番設定値の圧縮方式設定値の一覧を取得
                        int[] comps = null;
                        MainApp.PropRec.GetOption(193, this.m_RegistCamInfos[i].Model, ref comps);

                        // The same separate-collection pattern as in Load.
                        ComboBox.ObjectCollection combItems = new ComboBox.ObjectCollection(this.comboComp);
                        this.comboComp.Clear();
                        for (int j = 0; j < comps.Length; j++)
                        {
                            this.comboComp.Add(comps[j], MainApp.PropRec.GetString(193, comps[j]));
                            combItems.Add(this.comboComp.Items[j]);
                        }

                        // The first cached list for a model is kept.
                        if (!this.m_CmbItemModelComps.ContainsKey(this.m_RegistCamInfos[i].Model))
                        {
                            // 登録品番の情報をハッシュテーブルに格納する。
                            this.m_CmbItemModelComps.Add(this.m_RegistCamInfos[i].Model, combItems);
                        }
                    }
                }

                // Passes the absolute camera number; CreateCompressByModel reduces it to the row.
                this.CreateCompressByModel(i, this.m_RegistCamInfos[i].Model);

                // Compression is set after its list is rebuilt; a value not in the list is
                // rejected by SetInternalVal.
                this.m_FormItemInfos[itemIdx].ComboComp.SetInternalVal(this.m_RegistCamInfos[i].Compress);
                // Text fields are assigned directly; a null in the record shows as an empty box.
                this.m_FormItemInfos[itemIdx].TxtAddr.Text = this.m_RegistCamInfos[i].Addr;

                // The port is shown as its decimal text; SaveProperties parses it back.
                this.m_FormItemInfos[itemIdx].TxtPortNo.Text = this.m_RegistCamInfos[i].PortNo.ToString();

                // Group, time zone and the later combos use SetInternalVal, so a stored value
                // missing from the options is not selected.
                this.m_FormItemInfos[itemIdx].ComboGroup.SetInternalVal(this.m_RegistCamInfos[i].Group);

                this.m_FormItemInfos[itemIdx].TxtCamTitle.Text = this.m_RegistCamInfos[i].CamTitle;
                this.m_FormItemInfos[itemIdx].TxtUser.Text = this.m_RegistCamInfos[i].User;
                this.m_FormItemInfos[itemIdx].TxtPass.Text = this.m_RegistCamInfos[i].Pass;
                this.m_FormItemInfos[itemIdx].ComboTmZone.SetInternalVal(this.m_RegistCamInfos[i].TimeZone);
                // Values are loaded even into combos that CompComboBox_SelectedIndexChanged has
                // just disabled.
                this.m_FormItemInfos[itemIdx].ComboRate.SetInternalVal(this.m_RegistCamInfos[i].Rate);
                this.m_FormItemInfos[itemIdx].ComboResolve.SetInternalVal(this.m_RegistCamInfos[i].Resolve);
                this.m_FormItemInfos[itemIdx].ComboQuality.SetInternalVal(this.m_RegistCamInfos[i].Quality);
                this.m_FormItemInfos[itemIdx].ComboPairingCam.SetInternalVal(this.m_RegistCamInfos[i].PairingCam);
            }

            // From now on, every page switch validates and saves before it reloads.
            this.m_showFirstTime = false;

            // 確定ボタンが選択状態になるように設定
            btnSave.Focus();
            // Leaves the save button as the active control after the rows are refilled.
            ActiveControl = btnSave;
        }

        /// <summary>
        /// 画面の必須チェックを行う。
        /// </summary>
        /// <returns>
        /// true : 必須チェック成功
        /// false : 必須チェック失敗
        /// </returns>
        protected bool CheckProperties()
        {
            // Checks only the 16 rows on screen, so it must run while m_curPageNo still names the
            // page being shown; other pages were checked when the user left them.
            int camStIdx = this.m_curPageNo * (int)NumDefines.CamRowNum;
            int camEndIdx = camStIdx + (int)NumDefines.CamRowNum;
            int nRet;

            int itemIdx = 0;
            // defIdx is the absolute camera index and itemIdx the row; they advance together.
            int defIdx;

            // Stops at the first failing field: CommonControl.Error shows it with a code, and the
            // method returns false.
            for (defIdx = camStIdx; defIdx < camEndIdx; defIdx++, itemIdx++)
            {
                // アドレス・ユーザー名・パスワードのいずれかが未入力の場合、以下はパス
                if (this.m_FormItemInfos[itemIdx].TxtAddr.Text == "" ||
                    this.m_FormItemInfos[itemIdx].TxtUser.Text == "" ||
                    this.m_FormItemInfos[itemIdx].TxtPass.Text == "")
                {
                    // A row with an empty address, user name or password skips every check below,
                    // including model and pairing. SaveProperties still saves such a row.
                    continue;
                }

                // Model = 999999 のデータは入れ替わった品番として扱う
                bool added = false;
                // A 999999 entry only changes the address rule below; its maker, model and
                // compression controls are locked.
                if (this.m_RegistCamInfos[defIdx].Model == 999999)
                {
                    added = true;
                }

                // 1.1 品番チェック --------------------------------->>>>
                // Tag.190：メーカー
                nRet = MainApp.PropRec.CheckValue(190,
                                                    this.m_FormItemInfos[itemIdx].ComboMaker.GetInternalVal());
                // The maker value must pass the tag 190 check.
                if (nRet != 0)
                {
                    CommonControl.Error(this, this.m_FormItemInfos[itemIdx].ComboMaker, nRet);
                    return false;
                }

                // 品番と圧縮方式がミスマッチの場合
                if (this.m_FormItemInfos[itemIdx].ComboModel.GetInternalVal() != 0 &&
                    this.m_FormItemInfos[itemIdx].ComboComp.GetInternalVal() == 0)
                {
                    // A model with no compression is quietly reset to model 0, so the row is then
                    // treated as unregistered rather than reported.
                    this.m_FormItemInfos[itemIdx].ComboModel.SetInternalVal(0);
                }
                if (this.m_FormItemInfos[itemIdx].ComboModel.GetInternalVal() == 0 &&
                    this.m_FormItemInfos[itemIdx].ComboComp.GetInternalVal() != 0)
                {
                    // Compression without a model is an error on the model combo.
                    CommonControl.Error(this, this.m_FormItemInfos[itemIdx].ComboModel, nRet);
                    return false;
                }

                // Tag.192：品番
                if(this.m_FormItemInfos[itemIdx].ComboModel.GetInternalVal() == -1 || this.m_FormItemInfos[itemIdx].ComboModel.Text == "")
                {
                    // A typed model that matches no item reads as −1 or an empty text, and is
                    // turned into model 0.
                    this.m_FormItemInfos[itemIdx].ComboModel.SetInternalVal(0);
                }
                nRet = MainApp.PropRec.CheckValue(192,
                                                    (int)AcCommon.SharedInstance.Language,
                                                    this.m_FormItemInfos[itemIdx].ComboMaker.GetInternalVal(),
                                                    this.m_FormItemInfos[itemIdx].ComboModel.GetInternalVal());
                // If the model fails for the current language and maker, a discontinued model
                // passes. Otherwise the model is checked again under InvertedLanguage (language 0
                // is retried as 1, any other as 0) and accepted if it is valid there.
                if (nRet != 0)
                {
                    // 旧カメラ品番の場合はとばす
                    if (this.IsDiscontinuedCamera(this.m_FormItemInfos[itemIdx].ComboModel.GetInternalVal()))
                    {
                        // Discontinued models are never in the maker lists, so they would always
                        // fail the check above.
                        nRet = 0;
                    }
                    else
                    {
                        // 品番の日本語英語混合対応のため、言語相互チェックを行う。
                        if (0 == MainApp.PropRec.CheckValue(192,
                                                            this.InvertedLanguage((int)AcCommon.SharedInstance.Language),
                                                            this.m_FormItemInfos[itemIdx].ComboMaker.GetInternalVal(),
                                                            this.m_FormItemInfos[itemIdx].ComboModel.GetInternalVal()))
                        {
                            // 異言語で使用可能な品番の場合はOKとする。
                            nRet = 0;
                        }
                    }
                }
                // Reached with a non-zero code only when both fallbacks failed.
                if (nRet != 0)
                {
                    CommonControl.Error(this, this.m_FormItemInfos[itemIdx].ComboModel, nRet);
                    return false;
                }

                // Tag.193：圧縮方式
                nRet = MainApp.PropRec.CheckValue(193,
                                                    this.m_FormItemInfos[itemIdx].ComboModel.GetInternalVal(),
                                                    this.m_FormItemInfos[itemIdx].ComboComp.GetInternalVal());
                // The compression must be valid for the chosen model (tag 193 checked against the
                // model value).
                if (nRet != 0)
                {
                    CommonControl.Error(this, this.m_FormItemInfos[itemIdx].ComboComp, nRet);
                    return false;
                }


                // 品番と圧縮方式の組み合わせを変換する
                int compress = MainApp.PropRec.ConvertCamModelCompress(this.m_FormItemInfos[itemIdx].ComboModel.GetInternalVal(),
                                                                            this.m_FormItemInfos[itemIdx].ComboComp.GetInternalVal());
                // A negative result is both the failure sign and the error code shown.
                // SaveProperties stores this converted value as ModelComp.
                if (compress < 0)
                {
                    // 変換に失敗した場合はエラー
                    CommonControl.Error(this, this.m_FormItemInfos[itemIdx].ComboModel, compress);
                    return false;
                }
                // 1.1 品番チェック --------------------------------<<<<

                // 1.2 アドレスチェック ----------------------------->>>>
                // Tag.194：アドレス

                nRet = 1;
                // nRet starts at 1, so any path that does not reset it fails. A 999999 entry
                // checks the address directly. Model 0 with compression 0 means unregistering: the
                // address is cleared and accepted. Otherwise both model and compression must be
                // set and the address must pass tag 194.
                if (!string.IsNullOrEmpty(this.m_FormItemInfos[itemIdx].TxtAddr.Text))
                {
                    if (added)
                    {
                        nRet = MainApp.PropRec.CheckValue(194,
                                                            this.m_FormItemInfos[itemIdx].TxtAddr.Text);
                    }
                    else
                    {
                        // 登録解除の場合は値がなくて良い
                        if (this.m_FormItemInfos[itemIdx].ComboModel.GetInternalVal() == 0 &&
                            this.m_FormItemInfos[itemIdx].ComboComp.GetInternalVal() == 0)
                        {
                            // Clears the control itself, so SaveProperties stores an empty address
                            // for the unregistered row.
                            this.m_FormItemInfos[itemIdx].TxtAddr.Text = "";
                            nRet = 0;
                        }
                        else
                        {
                            // 解除以外の場合は登録されてないとエラー
                            if (this.m_FormItemInfos[itemIdx].ComboModel.GetInternalVal() == 0)
                            {
                                // nRet is still 1 at this point, so 1 is the code shown.
                                CommonControl.Error(this, this.m_FormItemInfos[itemIdx].ComboModel, nRet);
                                return false;
                            }
                            if (this.m_FormItemInfos[itemIdx].ComboComp.GetInternalVal() == 0)
                            {
                                CommonControl.Error(this, this.m_FormItemInfos[itemIdx].ComboComp, nRet);
                                return false;
                            }

                            nRet = MainApp.PropRec.CheckValue(194,
                                                                this.m_FormItemInfos[itemIdx].TxtAddr.Text);
                        }
                    }
                }
                else
                {
                    // 入力が無い場合は登録解除のときのみOK
                    if (this.m_FormItemInfos[itemIdx].ComboModel.GetInternalVal() == 0 &&
                        this.m_FormItemInfos[itemIdx].ComboComp.GetInternalVal() == 0)
                    {
                        // Without an address, only the unregister case (model 0 and compression 0)
                        // passes.
                        nRet = 0;
                    }
                }
                if (nRet != 0)
                {
                    // The error is reported on the address box, whichever of the cases above
                    // failed.
                    CommonControl.Error(this, this.m_FormItemInfos[itemIdx].TxtAddr, nRet);
                    return false;
                }
                // 1.2 アドレスチェック -----------------------------<<<<

                // 1.3 ポート番号チェック ----------------------------->>>>
                // Tag.195：ポート番号
                nRet = 1;
                // An empty port keeps nRet at 1 and fails; the text is checked as typed, before
                // SaveProperties parses it.
                if (!string.IsNullOrEmpty(this.m_FormItemInfos[itemIdx].TxtPortNo.Text))
                {
                    nRet = MainApp.PropRec.CheckValue(195,
                                                        this.m_FormItemInfos[itemIdx].TxtPortNo.Text);
                }
                if (nRet != 0)
                {
                    CommonControl.Error(this, this.m_FormItemInfos[itemIdx].TxtPortNo, nRet);
                    return false;
                }
                // 1.3 ポート番号チェック -----------------------------<<<<

                // グループチェック
                if (0 <= this.m_FormItemInfos[itemIdx].ComboGroup.SelectedIndex)
                { 
                    // Tag.196：グループ
                    nRet = MainApp.PropRec.CheckValue(196,
                                                        this.m_FormItemInfos[itemIdx].ComboGroup.GetInternalVal());
                    // The group is checked only when an item is selected; with no selection,
                    // SaveProperties keeps the stored group.
                    if (nRet != 0)
                    {
                        CommonControl.Error(this, this.m_FormItemInfos[itemIdx].ComboGroup, nRet);
                        return false;
                    }
                }

                // 1.5 カメラタイトルチェック ----------------------------->>>>
                // Tag.197：カメラタイトル
                nRet = 1;
                // As with the port, an empty camera title fails.
                if (!string.IsNullOrEmpty(this.m_FormItemInfos[itemIdx].TxtCamTitle.Text))
                {
                    nRet = MainApp.PropRec.CheckValue(197,
                                                        this.m_FormItemInfos[itemIdx].TxtCamTitle.Text);
                }
                if (nRet != 0)
                {
                    CommonControl.Error(this, this.m_FormItemInfos[itemIdx].TxtCamTitle, nRet);
                    return false;
                }
                // 1.5 カメラタイトルチェック -----------------------------<<<<

                // 1.6 ユーザー名チェック ----------------------------->>>>
                // Tag.198：ユーザー名
                nRet = MainApp.PropRec.CheckValue(198,
                                                    this.m_FormItemInfos[itemIdx].TxtUser.Text);
                // The user name is checked even when empty, unlike the port and the title.
                if (nRet != 0)
                {
                    CommonControl.Error(this, this.m_FormItemInfos[itemIdx].TxtUser, nRet);
                    return false;
                }
                // 1.6 ユーザー名チェック -----------------------------<<<<

                // 1.7 パスワードチェック ----------------------------->>>>
                // Tag.199：パスワード
                nRet = MainApp.PropRec.CheckValue(199,
                                                    this.m_FormItemInfos[itemIdx].TxtPass.Text);
                // The password is checked the same way.
                if (nRet != 0)
                {
                    CommonControl.Error(this, this.m_FormItemInfos[itemIdx].TxtPass, nRet);
                    return false;
                }
                // 1.7 パスワードチェック -----------------------------<<<<

                // 1.8 タイムゾーンチェック ----------------------------->>>>
                // Tag.200：タイムゾーン
                if (!string.IsNullOrEmpty(this.m_FormItemInfos[itemIdx].TxtAddr.Text))
                {
                    // アドレスが入力されているときだけチェック
                    nRet = MainApp.PropRec.CheckValue(200,
                                                        this.m_FormItemInfos[itemIdx].ComboTmZone.GetInternalVal());
                    // The time zone is checked only for rows with an address.
                    if (nRet != 0)
                    {
                        CommonControl.Error(this, this.m_FormItemInfos[itemIdx].ComboTmZone, nRet);
                        return false;
                    }
                }
                // 1.8 タイムゾーンチェック -----------------------------<<<<

                // 1.9 レートチェック（品番91かつ圧縮方式5の場合のみ）
                if (this.m_FormItemInfos[itemIdx].ComboModel.GetInternalVal() == 91 &&
                    this.m_FormItemInfos[itemIdx].ComboComp.GetInternalVal() == 5)
                {
                    // Tag.432：レートチェック ----------------------------->>>>
                    nRet = MainApp.PropRec.CheckValue(432,
                                                        this.m_FormItemInfos[itemIdx].ComboRate.GetInternalVal());
                    // The rate is checked only for model 91 with compression 5, the only pair for
                    // which the rate combo is enabled.
                    if (nRet != 0)
                    {
                        CommonControl.Error(this, this.m_FormItemInfos[itemIdx].ComboRate, nRet);
                        return false;
                    }
                    // 1.9 レートチェック -----------------------------<<<<
                }

                // 2.0 解像度チェック ----------------------------->>>>
                // Tag.433：解像度
                if (MainApp.DevInfo.IdxModelVer < 22 &&
                    MainApp.DevInfo.ModelString.Contains("ND400"))
                {
                    // Uses the same device condition as Load, so the value is checked against the
                    // list it was chosen from.
                    nRet = MainApp.PropRec.CheckValue(433,
                                                        this.m_FormItemInfos[itemIdx].ComboResolve.GetInternalVal());
                }
                // Tag.434：アスペクト比を考慮しない解像度
                else
                {
                    nRet = MainApp.PropRec.CheckValue(434,
                                                        this.m_FormItemInfos[itemIdx].ComboResolve.GetInternalVal());
                }
                // Resolution and quality are checked for every row that reaches here, even when
                // their combos are disabled.
                if (nRet != 0)
                {
                    CommonControl.Error(this, this.m_FormItemInfos[itemIdx].ComboResolve, nRet);
                    return false;
                }

                // 2.1 画質チェック ----------------------------->>>>
                // Tag.435：画質
                nRet = MainApp.PropRec.CheckValue(435,
                                                    this.m_FormItemInfos[itemIdx].ComboQuality.GetInternalVal());
                if (nRet != 0)
                {
                    CommonControl.Error(this, this.m_FormItemInfos[itemIdx].ComboQuality, nRet);
                    return false;
                }
                // 2.1 画質チェック -----------------------------<<<<

                // 2.2 ペアリングカメラチェック ----------------------------->>>>
                if (this.m_FormItemInfos[itemIdx].ComboModel.GetInternalVal() == 109)
                {
                    // A pairing value v names camera v − 1, counted from 0 like defIdx; 0 means no
                    // pairing.
                    int comboPairingSelectVal = this.m_FormItemInfos[itemIdx].ComboPairingCam.GetInternalVal();

                    // 連携なしならチェックしない
                    if (comboPairingSelectVal == 0)
                    {
                        // Pairing is the last check, so continue only skips the rest of the
                        // pairing check for this row.
                        continue;
                    }

                    // Tag.474：マイク連携
                    // 自分自身を選択している場合はエラー
                    if (comboPairingSelectVal - 1 == defIdx)
                    {
                        // A camera cannot pair with itself; for example, the camera at defIdx 5
                        // (labelled 6) choosing value 6.
                        CommonControl.Error(this, this.m_FormItemInfos[itemIdx].ComboPairingCam, nRet);
                        return false;
                    }

                    //  選択したカメラが画面内にいる場合は、それもチェック
                    if (camStIdx <= (comboPairingSelectVal - 1) && (comboPairingSelectVal - 1) < camEndIdx)
                    {
                        // A partner on this page is judged by its row's current combo, for example
                        // on page 1 value 20 → camera 19 → row 19 − 16 = 3.
                        int pairIdx = comboPairingSelectVal - 1 - camStIdx;

                        // 選択したカメラの圧縮方式が1ならエラー
                        if (this.m_FormItemInfos[pairIdx].ComboComp.GetInternalVal() == 1)
                        {
                            // A partner row with compression 1 is rejected.
                            CommonControl.Error(this, this.m_FormItemInfos[itemIdx].ComboPairingCam, nRet);
                            return false;
                        }
                        // 圧縮方式が 5,6,7,9,10,11,12 以外ならエラー
                        else if (this.m_FormItemInfos[pairIdx].ComboComp.GetInternalVal() != 5 &&
                                    this.m_FormItemInfos[pairIdx].ComboComp.GetInternalVal() != 6 &&
                                    this.m_FormItemInfos[pairIdx].ComboComp.GetInternalVal() != 7 &&
                                    this.m_FormItemInfos[pairIdx].ComboComp.GetInternalVal() != 9 &&
                                    this.m_FormItemInfos[pairIdx].ComboComp.GetInternalVal() != 10 &&
                                    this.m_FormItemInfos[pairIdx].ComboComp.GetInternalVal() != 11 &&
                                    this.m_FormItemInfos[pairIdx].ComboComp.GetInternalVal() != 12)
                        {
                            // The partner's compression must be 5, 6, 7, 9, 10, 11 or 12.
                            CommonControl.Error(this, this.m_FormItemInfos[itemIdx].ComboPairingCam, nRet);
                            return false;
                        }
                    }
                    else
                    {
                        // 選択したカメラが画面外にいる場合はそちらのデータを見る
                        // メーカー
                        int checkModel = this.m_RegistCamInfos[comboPairingSelectVal - 1].Maker;

                        // 選択したカメラのメーカーが1の時は選択できない
                        if (checkModel == 1)
                        {
                            // A partner on another page is judged by its committed record; a
                            // partner whose maker is 1 is rejected.
                            CommonControl.Error(this, this.m_FormItemInfos[itemIdx].ComboPairingCam, nRet);
                            return false;
                        }

                        // 圧縮方式
                        int checkComp = this.m_RegistCamInfos[comboPairingSelectVal - 1].Compress;

                        // 圧縮方式が 5,6,7,9,10,11,12 以外はエラー
                        switch (checkComp)
                        {
                            // Only these compression values are accepted for an off-page partner.
                            case 5:
                            case 6:
                            case 7:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                                // An accepted value ends the row's checks.
                                break;
                            default:
                                // Any other value fails on the pairing combo.
                                CommonControl.Error(this, this.m_FormItemInfos[itemIdx].ComboPairingCam, nRet);
                                return false;
                        }
                    }
                }
                // 2.2 ペアリングカメラチェック -----------------------------<<<<
            }

            // Reached only when every visible row passed or was skipped.
            return true;
        }

        /// <summary>
        /// 表示されているページのプロパティを保存します。
        /// </summary>
        protected void SaveProperties()
        {
            // Writes only the visible page into m_RegistCamInfos; callers run CheckProperties
            // first and call this before m_CurPageNo changes.
            int camStIdx = this.m_curPageNo * (int)NumDefines.CamRowNum;
            int camEndIdx = camStIdx + (int)NumDefines.CamRowNum;

            // i is the absolute camera index and j the row.
            int i, j;

            // カレントページの領域のみ対象
            for (i = camStIdx, j = 0; i < camEndIdx; i++, j++)
            {
                // 品番設定値の入れ替わりで、Model = 999999 のデータがあった時は
                // 品番関連の値を更新しない
                bool added = false;
                // For 999999 entries the maker, model, compression and ModelComp are never taken
                // from the row, so the stored values survive.
                if (this.m_RegistCamInfos[i].Model == 999999)
                {
                    added = true;
                }

                // The locked combos of a 999999 row may not show the stored values, which is why
                // they are not copied.
                if (!added)
                { 
                    this.m_RegistCamInfos[i].Maker = this.m_FormItemInfos[j].ComboMaker.GetInternalVal();
                    this.m_RegistCamInfos[i].Model = this.m_FormItemInfos[j].ComboModel.GetInternalVal();
                    this.m_RegistCamInfos[i].Compress = this.m_FormItemInfos[j].ComboComp.GetInternalVal();
                    // ModelComp is derived from the model and compression just stored;
                    // CheckProperties rejects negative results only for rows it did not skip.
                    this.m_RegistCamInfos[i].ModelComp = MainApp.PropRec.ConvertCamModelCompress(this.m_RegistCamInfos[i].Model,
                                                                                                    this.m_RegistCamInfos[i].Compress);
                }
                // The address is stored as shown, including the empty text CheckProperties sets
                // when unregistering.
                this.m_RegistCamInfos[i].Addr = this.m_FormItemInfos[j].TxtAddr.Text;
                // Port rules: empty, unparsable or above 65535 becomes 80. For example "8080" →
                // 8080, "70000" → 80, "abc" → 80, and digits too long for an int fail TryParse and
                // also give 80.
                if (!string.IsNullOrEmpty(this.m_FormItemInfos[j].TxtPortNo.Text))
                {
                    int num;
                    // NumberStyles.Integer allows surrounding whitespace and a leading sign.
                    if (int.TryParse(this.m_FormItemInfos[j].TxtPortNo.Text, NumberStyles.Integer, null, out num))
                    {
                        if (num > 65535)
                        {
                            num = 80;
                        }

                        // Only values above 65535 are replaced; other parsed numbers are stored as
                        // parsed.
                        this.m_RegistCamInfos[i].PortNo = num;
                    }
                    else
                    {
                        this.m_RegistCamInfos[i].PortNo = 80;
                    }
                }
                else
                {
                    this.m_RegistCamInfos[i].PortNo = 80;
                }

                // With no group selected, the group read on Load is kept.
                if (0 <= this.m_FormItemInfos[j].ComboGroup.SelectedIndex)
                {
                    this.m_RegistCamInfos[i].Group = this.m_FormItemInfos[j].ComboGroup.GetInternalVal();
                }

                this.m_RegistCamInfos[i].CamTitle = this.m_FormItemInfos[j].TxtCamTitle.Text;
                this.m_RegistCamInfos[i].User = this.m_FormItemInfos[j].TxtUser.Text;
                this.m_RegistCamInfos[i].Pass = this.m_FormItemInfos[j].TxtPass.Text;

                // The time zone follows the same rule as the group.
                if (0 <= this.m_FormItemInfos[j].ComboTmZone.SelectedIndex)
                {
                    this.m_RegistCamInfos[i].TimeZone = this.m_FormItemInfos[j].ComboTmZone.GetInternalVal();
                }

                // These four are copied even when their combos are disabled, so a locked combo
                // still saves whatever it holds.
                this.m_RegistCamInfos[i].Rate = this.m_FormItemInfos[j].ComboRate.GetInternalVal();
                this.m_RegistCamInfos[i].Resolve = this.m_FormItemInfos[j].ComboResolve.GetInternalVal();
                this.m_RegistCamInfos[i].Quality = this.m_FormItemInfos[j].ComboQuality.GetInternalVal();
                this.m_RegistCamInfos[i].PairingCam = this.m_FormItemInfos[j].ComboPairingCam.GetInternalVal();
            }
        }

        /// <summary>
        /// 指定したメーカーに応じた品番一覧をコンボボックスにセットする
        /// </summary>
        /// <param name="ch">カメラ番号</param>
        /// <param name="maker">メーカー</param>
        protected void CreateModelByMaker(int ch, int maker)
        {
            // 指定カメラ番号がカレントページ外の場合は算出
            int itemIdx = ch;
            // ch may be an absolute camera number; whole pages are subtracted to find the row, for
            // example 37 → 5. Values below 16 are used as they are.
            if (ch >= (int)NumDefines.CamRowNum)
            {
                itemIdx = ch - ch / (int)NumDefines.CamRowNum * (int)NumDefines.CamRowNum;
            }

            // 事前に品番IDを覚えておいて、コンボボックスに要素追加した後に品番IDを再設定する
            int modelId = this.m_FormItemInfos[itemIdx].ComboModel.GetInternalVal();

            // Remembers the model before clearing, so it can be selected again if the new maker's
            // list contains it.
            this.m_FormItemInfos[itemIdx].ComboModel.Clear();
            // The maker value indexes m_CmbItemMakerModels directly, relying on the position order
            // described in Load.
            for (int i = 0; i < this.m_CmbItemMakerModels[maker].Length; i++)
            {
                // Adds the shared item objects built in Load.
                this.m_FormItemInfos[itemIdx].ComboModel.Add(this.m_CmbItemMakerModels[maker][i]);
            }
            // If the old model is not in the new list, the first item is selected. This fires
            // ModelComboBox_SelectedIndexChanged and assumes the list is not empty.
            if (!this.m_FormItemInfos[itemIdx].ComboModel.SetInternalVal(modelId))
            {
                // 要素追加前の品番IDが存在しなかった場合はリストの先頭を選択
                this.m_FormItemInfos[itemIdx].ComboModel.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 指定した品番に応じた圧縮方式一覧をコンボボックスにセットする
        /// </summary>
        /// <param name="ch">カメラ番号</param>
        /// <param name="model">品番</param>
        protected void CreateCompressByModel(int ch, int model)
        {
            // 品番の圧縮方式一覧が無い場合は何もしない
            if (!this.m_CmbItemModelComps.ContainsKey(model))
            {
                // A model with no cached compression list leaves the row's compression combo as it
                // is.
                return;
            }

            // 品番IDでハッシュテーブルの要素を取得できるようになる。
            ComboBox.ObjectCollection combItems = (ComboBox.ObjectCollection)this.m_CmbItemModelComps[model];

            // 指定カメラ番号がカレントページ外の場合は算出
            int itemIdx = ch;
            // Folds an absolute camera number into a row, the same way CreateModelByMaker does.
            if (ch >= (int)NumDefines.CamRowNum)
            {
                itemIdx = ch - ch / (int)NumDefines.CamRowNum * (int)NumDefines.CamRowNum;
            }

            // 事前に圧縮方式IDを覚えておいて、コンボボックスに要素追加した後に圧縮方式IDを再設定する
            int compId = this.m_FormItemInfos[itemIdx].ComboComp.GetInternalVal();

            // Remembers the compression before clearing, and then repopulates from the cached
            // list.
            this.m_FormItemInfos[itemIdx].ComboComp.Clear();
            for (int i = 0; i < combItems.Count; i++)
            {
                this.m_FormItemInfos[itemIdx].ComboComp.Add(combItems[i]);
            }

            // The previous compression is kept when the new model offers it.
            if (this.m_FormItemInfos[itemIdx].ComboComp.SetInternalVal(compId))
            {
                return;
            }
            else
            {
                // 要素追加前の圧縮方式IDが存在しなかった場合はリストの先頭を選択
                this.m_FormItemInfos[itemIdx].ComboComp.SelectedIndex = 0;
            }
        }

        

        /// <summary>
        /// [OK]ボタンのクリックイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントの発信元</param>
        /// <param name="e">イベントデータ</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // 値を設定する
            if (!this.CheckProperties())
            {
                // On failure the dialog stays open with the error shown. Only the visible page is
                // checked here, since other pages were checked when the user left them.
                return;
            }
           

            //classへ値の格納
            this.SaveProperties();

            // ダイアログを閉じる
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 全カメラメーカーコンボボックスの選択変更イベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントの発信元</param>
        /// <param name="e">イベントデータ</param>
        private void comboMakerAll_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Pushes the selected maker into the 16 visible rows only; other pages are unaffected,
            // and the records change when SaveProperties commits the page.
            ComboBoxExt comboMaker = (ComboBoxExt)sender;

            // This value is also used below to pick the model list for comboModelAll.
            int inVal = comboMaker.GetInternalVal();

            //16列目まで自動反映する
            for (int i = 0; i < 16; i++ )
            {
                // Rows locked for 999999 entries are skipped.
                if (!this.m_FormItemInfos[i].ComboMaker.Enabled)
                {
                    //Enabledが決定してない場合はcontinue
                    continue;
                }
                //メーカー情報のバックアップ
                int backupInVal = this.m_FormItemInfos[i].ComboMaker.GetInternalVal();

                //対応しているものである場合は自動反映
                if (!this.m_FormItemInfos[i].ComboMaker.SetInternalVal(inVal))
                {
                    //対応していない場合はもとに戻す
                    this.m_FormItemInfos[i].ComboMaker.SetInternalVal(backupInVal);
                }

            }

            //コンボボックスの選択値を保存する。
            int idVal = this.comboModelAll.GetInternalVal();

            //全カメラ品番コンボボックスをクリアする。
            this.comboModelAll.Clear();

            //コンボボックスを更新する
            for (int i = 0; i < this.m_CmbItemMakerModels[inVal].Length; i++)
            {
                // The All model list is rebuilt from the same shared items, indexed by maker
                // value.
                this.comboModelAll.Add(this.m_CmbItemMakerModels[inVal][i]);
            }

            //メーカーが変更されても選択中だったものをセットするようにする
            //セットできない場合は最初の項目を選択する
            if (!this.comboModelAll.SetInternalVal(idVal))
            {
                // Selecting the first item fires comboModelAll_SelectedIndexChanged, which
                // cascades the new model to the rows.
                this.comboModelAll.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// 全カメラ品番コンボボックスの選択変更イベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントの発信元</param>
        /// <param name="e">イベントデータ</param>
        private void comboModelAll_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Pushes the selected model into the enabled visible rows.
            ComboBoxExt comboModel = (ComboBoxExt)sender;

            int inVal = comboModel.GetInternalVal();

            //16列目まで自動反映する
            for (int i = 0; i < 16; i++)
            {
                // Rows locked for 999999 entries are skipped.
                if (!this.m_FormItemInfos[i].ComboModel.Enabled)
                {
                    //Enabledが決定してない場合はcontinue
                    continue;
                }
                //カメラ品番情報のバックアップ
                int backupInVal = this.m_FormItemInfos[i].ComboModel.GetInternalVal();

                //対応しているものである場合は自動反映
                if (!this.m_FormItemInfos[i].ComboModel.SetInternalVal(inVal))
                {
                    //対応していない場合はもとに戻す
                    this.m_FormItemInfos[i].ComboModel.SetInternalVal(backupInVal);
                }
            }

            //コンボボックスの選択値を保存する。
            int compInVal = this.comboCompAll.GetInternalVal();

            //全カメラ圧縮方式コンボボックスを更新する
            int[] compOptVals = null;
            // The All compression list is read fresh for the selected model rather than from the
            // cache.
            MainApp.PropRec.GetOption(193, inVal, ref compOptVals);
            // Cleared before refilling, so only the new model's options remain.
            this.comboCompAll.Clear();
            for (int j = 0; j < compOptVals.Length; j++)
            {
                this.comboCompAll.Add(compOptVals[j], MainApp.PropRec.GetString(193, compOptVals[j]));
            }

            //カメラ品番情報が変更されても選択中だったものをセットするようにする
            //セットできない場合は最初の項目を選択する
            if (!this.comboCompAll.SetInternalVal(compInVal))
            {
                // Selecting the first item fires comboCompAll_SelectedIndexChanged, which cascades
                // to the rows.
                this.comboCompAll.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 全カメラ圧縮コンボボックスの選択変更イベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントの発信元</param>
        /// <param name="e">イベントデータ</param>
        private void comboCompAll_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Pushes the selected compression into the enabled visible rows; each accepted change
            // fires that row's CompComboBox handler.
            ComboBoxExt comboComp = (ComboBoxExt)sender;

            int inVal = comboComp.GetInternalVal();

            //16列目まで自動反映する
            for (int i = 0; i < 16; i++)
            {
                // Rows locked for 999999 entries are skipped.
                if (!this.m_FormItemInfos[i].ComboComp.Enabled)
                {
                    //Enabledが決定してない場合はcontinue
                    continue;
                }
                //圧縮情報のバックアップ
                int backupInVal = this.m_FormItemInfos[i].ComboComp.GetInternalVal();

                //対応しているものである場合は自動反映
                if (!this.m_FormItemInfos[i].ComboComp.SetInternalVal(inVal))
                {
                    //対応していない場合はもとに戻す
                    this.m_FormItemInfos[i].ComboComp.SetInternalVal(backupInVal);
                }
            }

            // This mirrors the per-row rule in CompComboBox_SelectedIndexChanged, using the All
            // model and compression instead of a row's.
            int modelId = this.comboModelAll.GetInternalVal();
            if (modelId == 91)
            {
                // With model 91, the All resolution and quality combos become usable.
                this.comboResolveAll.Enabled = true;

                this.comboQualityAll.Enabled = true;

                if (inVal == 5)
                {
                    // The All rate combo is usable only for model 91 with compression 5.
                    this.comboRateAll.Enabled = true;
                }
                else
                {
                    this.comboRateAll.Enabled = false;
                }
            }
            else
            {
                // Any other model locks all three All combos.
                this.comboResolveAll.Enabled = false;

                this.comboQualityAll.Enabled = false;

                this.comboRateAll.Enabled = false;
            }
        }

        /// <summary>
        /// 全カメラユーザー名テキストボックスチェンジイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントの発信元</param>
        /// <param name="e">イベントデータ</param>
        private void txtUserAll_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke in the All user box.
            TextBoxExt txtUser = (TextBoxExt)sender;

            string useInVal = txtUser.Text;

            // The whole text is checked each time.
            int ret = MainApp.PropRec.CheckValue(198, useInVal);
           
            if (ret != 0)
            {
                // An invalid text shows an error and leaves the rows unchanged.
                CommonControl.Error(this, txtUser, ret);
                return;
            }
            else
            {
                // A valid text overwrites the user name in all 16 visible rows, including rows
                // with locked combos.
                for (int i = 0; i < 16; i++)
                {
                    this.m_FormItemInfos[i].TxtUser.Text = useInVal;
                    
                }
            }
        }

        /// <summary>
        /// 全カメラパスワードテキストボックスチェンジイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントの発信元</param>
        /// <param name="e">イベントデータ</param>
        private void txtPassAll_TextChanged(object sender, EventArgs e)
        {
            TextBoxExt txtPass = (TextBoxExt)sender;

            // Reads the All password box, which is the sender.
            string passInVal = this.txtPassAll.Text;

            // The whole text is checked each time.
            int ret = MainApp.PropRec.CheckValue(199, passInVal);
            
            if (ret != 0)
            {
                // An invalid text shows an error and leaves the rows unchanged.
                CommonControl.Error(this, this.txtPassAll, ret);
                return;
            }
            else
            {
                // A valid text overwrites the password in all 16 visible rows.
                for (int i = 0; i < 16; i++)
                {
                    this.m_FormItemInfos[i].TxtPass.Text = passInVal;

                }
            }
        }

        /// <summary>
        /// 全カメラポート番号チェンジイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントの発信元</param>
        /// <param name="e">イベントデータ</param>
        private void txtPortNoAll_TextChanged(object sender, EventArgs e)
        {
            TextBoxExt txtPortNo = (TextBoxExt)sender;

            // The whole text is checked on every keystroke.
            string inVal = txtPortNo.Text;

            int ret = MainApp.PropRec.CheckValue(195, inVal);

            // An invalid text leaves the rows unchanged. When the box is empty, no error is shown,
            // so clearing it is silent.
            if (ret != 0)
            {
                if (!string.IsNullOrEmpty(inVal))
                {
                    // An error appears only for non-empty invalid text.
                    CommonControl.Error(this, txtPortNo, ret);
                }
                return;
            }
            else
            {
                // A valid text overwrites the port in all 16 visible rows, even rows whose port
                // box the model has disabled.
                for (int i = 0; i < 16; i++)
                {
                    this.m_FormItemInfos[i].TxtPortNo.Text = inVal;

                }
            }
        }

        /// <summary>
        /// 全カメラタイムゾーンコンボボックス選択変更イベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントの発信元</param>
        /// <param name="e">イベントデータ</param>
        private void comboTmZoneAll_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unlike the other All handlers, this one also commits straight into m_RegistCamInfos
            // for the visible page.
            ComboBoxExt comboTime = (ComboBoxExt)sender;

            // The selected time-zone value to copy into the rows.
            int selectVal = comboTime.GetInternalVal();

            // Sets every visible row; no rows are skipped.
            for (int i = 0; i < 16; i++)
            {
                this.m_FormItemInfos[i].ComboTmZone.SetInternalVal(selectVal);
            }

            //レコードへ値を格納する(カレントページの領域のみ対象)
            int camStIdx = this.m_curPageNo * (int)NumDefines.CamRowNum;
            // The end index is exclusive; the page covers 16 cameras.
            int camEndIdx = camStIdx + (int)NumDefines.CamRowNum;

            for (int k = camStIdx, j = 0; k < camEndIdx; k++, j++)
            {
                // Copies each row's resulting value; a row that rejected the new value keeps its
                // own time zone.
                this.m_RegistCamInfos[k].TimeZone = this.m_FormItemInfos[j].ComboTmZone.GetInternalVal();
            }
         
        }

        /// <summary>
        /// 全カメラレートコンボボックス選択変更イベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントの発信元</param>
        /// <param name="e">イベントデータ</param>
        private void comboRateAll_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Pushes the rate to the visible rows whose rate combo is enabled.
            ComboBoxExt comboRate = (ComboBoxExt)sender;

            int selectVal = comboRate.GetInternalVal();

            // Loops over all 16 visible rows.
            for (int i = 0; i < 16; i++)
            {
                // The previous value is kept in case the new one is rejected.
                int backupVal = this.m_FormItemInfos[i].ComboRate.GetInternalVal();

                // Locked rows keep their rate.
                if (this.m_FormItemInfos[i].ComboRate.Enabled)
                {
                    // If the value is not in the row's list, the row is restored to its previous
                    // value.
                    if (!this.m_FormItemInfos[i].ComboRate.SetInternalVal(selectVal))
                    {
                        // 設定できない場合は元に戻す
                        this.m_FormItemInfos[i].ComboRate.SetInternalVal(backupVal);
                    }
                }
            }
        }

        /// <summary>
        /// 全カメラ解像度コンボボックス選択変更イベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントの発信元</param>
        /// <param name="e">イベントデータ</param>
        private void comboResolveAll_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Pushes the resolution to the visible rows whose resolution combo is enabled.
            ComboBoxExt comboResolve = (ComboBoxExt)sender;

            int selectVal = comboResolve.GetInternalVal();

            // Loops over all 16 visible rows.
            for (int i = 0; i < 16; i++)
            {
                // The previous value is kept in case the new one is rejected.
                int backupVal = this.m_FormItemInfos[i].ComboResolve.GetInternalVal();

                // Locked rows keep their resolution.
                if (this.m_FormItemInfos[i].ComboResolve.Enabled)
                {
                    // If the value is not in the row's list, the row is restored to its previous
                    // value.
                    if (!this.m_FormItemInfos[i].ComboResolve.SetInternalVal(selectVal))
                    {
                        // 設定できない場合は元に戻す
                        this.m_FormItemInfos[i].ComboResolve.SetInternalVal(backupVal);
                    }
                }
            }
        }

        /// <summary>
        /// 全カメラ画質コンボボックス選択変更イベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントの発信元</param>
        /// <param name="e">イベントデータ</param>
        private void comboQualityAll_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Pushes the quality to the visible rows whose quality combo is enabled.
            ComboBoxExt comboQuality = (ComboBoxExt)sender;

            int selectVal = comboQuality.GetInternalVal();

            // Loops over all 16 visible rows.
            for (int i = 0; i < 16; i++)
            {
                // The previous value is kept in case the new one is rejected.
                int backupVal = this.m_FormItemInfos[i].ComboQuality.GetInternalVal();

                // Locked rows keep their quality.
                if (this.m_FormItemInfos[i].ComboQuality.Enabled)
                {
                    // If the value is not in the row's list, the row is restored to its previous
                    // value.
                    if (!this.m_FormItemInfos[i].ComboQuality.SetInternalVal(selectVal))
                    {
                        // 設定できない場合は元に戻す
                        this.m_FormItemInfos[i].ComboQuality.SetInternalVal(backupVal);
                    }
                }
            }
        }

        /// <summary>
        /// 対象機種が旧カメラ品番として判定を行う。
        /// </summary>
        /// <param name="modelID">対象機種</param>
        /// <returns>
        /// true: 旧カメラ品番
        /// false: 旧カメラ品番以外
        /// </returns>
        private bool IsDiscontinuedCamera(int modelID)
        {
            // Six fixed model values count as discontinued. ChangeItemPage adds them to a row's
            // model list, and CheckProperties lets them pass the model check.
            bool ret = false;
            // Exactly these six cases return true.
            switch (modelID)
            {
                // Any value not listed falls through and stays false.
                case 177:
                case 186:
                case 195:
                case 178:
                case 187:
                case 196:
                    // Set to true for the six listed values.
                    ret = true;
                    break;
            }
            // Returns false for every model value other than the six listed.
            return ret;
        }

        /// <summary>
        /// 指定した言語を反転させる
        /// </summary>
        /// <param name="language">アプリケーションの表示言語</param>
        /// <returns>
        /// 0(日本語)ならば1(英語)、それ以外なら0(日本語)
        /// </returns>
        private int InvertedLanguage(int language)
        {
            // CheckProperties uses this to retry a failed model check in the other language. For
            // example, 0 gives 1, and 1 or 2 both give 0.
            if (language == 0)
            {
                // Language 0 becomes 1.
                return 1;
            }
            else
            {
                // Every language other than 0 becomes 0.
                return 0;
            }
        }
        #endregion Methods
    }
}
