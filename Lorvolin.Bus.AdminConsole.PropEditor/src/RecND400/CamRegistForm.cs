/*
 * Edits the list of registered camera entries held by MainApp.PropRec, in a paged dialog built
 * from one template row. Load builds a maker-to-models table and a model-to-compressions table
 * once, clones the hidden template row CamRowNum times, reads every stored entry into
 * m_RegistCamInfos and shows page 0. ChangeItemPage, the page links and the Save button share
 * m_curPageNo. CheckProperties checks the visible page and SaveProperties copies it back before
 * the page number changes or the dialog returns OK. Each cloned row's maker and model combos carry
 * absolute entry indices in their Tags. Through them, a maker change refills that row's model
 * list, and a model change refills its compression list when one exists and sets whether its port
 * box is enabled.
 */
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.AcDocument.RecProperties;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    /// <summary>
    /// Camera registration dialog. It shows the stored entries sixteen rows per page and validates
    /// the visible page before switching pages or saving. On OK, RegistCamInfos holds the edited
    /// list.
    /// </summary>
    public class CamRegistForm : CommonForm
    {
        // クラス定数
        protected enum WordIds
        {
            /// <summary>
            /// Placeholder zero value; no code in this class passes it to GetWord.
            /// </summary>
            Dummy = 0,
            /// <summary>
            /// Word IDs resolved through MainApp.WordCtrl.GetWord into on-screen captions; the
            /// numbers are keys, not display order.
            /// </summary>
            WinTitle = 2251001,     // カメラ登録
            Save = 3000003,         // 設定保存
            Cancel = 110200041,     // キャンセル
            Camera = 111310004,     // カメラ
            Manufacturer = 2251003, // メーカー
            Model = 2251004,        // カメラ品番
            Compression = 2251011,  // 圧縮方式
            Address = 2251005,      // アドレス
            Port = 2251006,         // ポート番号
            Group = 2251007,        // グループ
            CameraTitle = 2251008,  // カメラタイトル
            User = 2251009,         // ユーザー名
            /// <summary>
            /// Caption key for the password column header, looked up like the others in the
            /// constructor.
            /// </summary>
            lblPassword = 110213003,
            TimeZone = 111120005,  // メッセージ：タイムゾーン
        };

        protected enum NumDefines
        {
            /// <summary>
            /// Rows per page. It is also the divisor for mapping an absolute entry index to a
            /// screen row, so with four page links the dialog covers entries 0 to 63.
            /// </summary>
            CamRowNum = 16, // カメラ登録テーブル列数
            /// <summary>
            /// Used directly as an index into m_CmbItemMakerModels, so it names the first maker in
            /// option order.
            /// </summary>
            DefaultMaker = 0,
        };

        // 属性ID
        protected enum PropIds
        {
            /// <summary>
            /// Attribute IDs passed to MainApp.PropRec for options, strings, values and checks.
            /// </summary>
            Maker = 190,        // メーカー
            Model = 192,        // カメラ品番
            Compression = 193,  // 圧縮方式
            Address = 194,      // アドレス
            PortNo = 195,       // ポート番号
            Group = 196,        // グループ
            CamTitle = 197,     // カメラタイトル
            User = 198,         // ユーザー名
            Password = 199,     // パスワード
            TimeZone = 200,     // タイムゾーン
            /// <summary>
            /// Used only with GetArrayLength in Load to get the number of stored entries; each
            /// field of an entry is then read with the other IDs plus the entry index.
            /// </summary>
            RegistCam = 201,    // カメラ登録
        };

        // メンバフィールド
        private int m_curPageNo = 0;
        /// <summary>
        /// One entry per screen row (CamRowNum of them). Rows are reused for every page; only their
        /// Tags and contents change.
        /// </summary>
        private FormItemInfo[] m_FormItemInfos = null;
        /// <summary>
        /// Page links in page order. A link's position here is the page index stored in its Tag,
        /// and ChangeItemPage indexes this array with pageIndex, so page numbers must stay within 0
        /// to 3.
        /// </summary>
        private LinkLabel[] m_LnkLabels = null;
        /// <summary>
        /// Per maker, in option order, the model items to show. Indexed by maker value in
        /// CreateModelByMaker, so a maker's value must equal its position in the option list.
        /// </summary>
        private object[][] m_CmbItemMakerModels = null;
        /// <summary>
        /// Model value to compression items. Only the first list built for a model is kept.
        /// </summary>
        private Hashtable m_CmbItemModelComps = null;

        // カメラ登録･登録内容
        private RegistCamInfo[] m_RegistCamInfos = null;

        // アクセサ
        public RegistCamInfo[] RegistCamInfos { get { return m_RegistCamInfos; } }

        // 1回目の表示かどうか
        private bool m_showFirstTime = true;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CamRegistForm()
        {
            // Must run first: the link labels, the template panel and the text boxes used below
            // are all created inside InitializeComponent.
            InitializeComponent();

            // Array order is page order: linkLabelPage1 opens page 0 (entries shown as 1 to 16)
            // and linkLabelPage4 opens page 3 (entries 49 to 64), matching their link texts.
            this.m_LnkLabels = new LinkLabel[] {
                linkLabelPage1, linkLabelPage2, linkLabelPage3, linkLabelPage4
            };
            int i;
            for (i = 0; i < this.m_LnkLabels.Length; i++)
            {
                this.m_LnkLabels[i].LinkClicked += new LinkLabelLinkClickedEventHandler(this.ClickedLinkLabel);
                // The page index the link opens. ClickedLinkLabel reads it back.
                this.m_LnkLabels[i].Tag = i;
            }
            // panelCtls is only the template row. Load clones it CamRowNum times, so the original
            // stays hidden.
            this.panelCtls.Visible = false;

            // 入力制限テキストボックスのプロパティ
            CommonControl.SetTextProperty((int)PropIds.Address, this.txtAddr);
            // Input limits are keyed by attribute ID and set on the template text boxes, which
            // exist before Load makes the per-row copies.
            CommonControl.SetTextProperty((int)PropIds.PortNo, this.txtPortNo);
            CommonControl.SetTextProperty((int)PropIds.CamTitle, this.txtCamTitle);
            CommonControl.SetTextProperty((int)PropIds.User, this.txtUser);
            CommonControl.SetTextProperty((int)PropIds.Password, this.txtPass);

            // ラベル
            this.Text = MainApp.WordCtrl.GetWord((int)WordIds.WinTitle);                        // カメラ登録
            // The header captions overwrite the literal Japanese texts that InitializeComponent
            // assigned; the window title just above is set the same way.
            this.labelCh.Text = MainApp.WordCtrl.GetWord((int)WordIds.Camera);              // カメラ
            this.labelMaker.Text = MainApp.WordCtrl.GetWord((int)WordIds.Manufacturer);     // メーカー
            this.labelModel.Text = MainApp.WordCtrl.GetWord((int)WordIds.Model);            // カメラ品番
            this.labelComp.Text = MainApp.WordCtrl.GetWord((int)WordIds.Compression);       // 圧縮方式
            this.labelAddr.Text = MainApp.WordCtrl.GetWord((int)WordIds.Address);           // アドレス
            this.labelPortNo.Text = MainApp.WordCtrl.GetWord((int)WordIds.Port);            // ポート番号
            this.labelGroup.Text = MainApp.WordCtrl.GetWord((int)WordIds.Group);            // グループ
            this.labelCamTitle.Text = MainApp.WordCtrl.GetWord((int)WordIds.CameraTitle);   // カメラタイトル
            this.labelUser.Text = MainApp.WordCtrl.GetWord((int)WordIds.User);              // ユーザー名
            this.labelPass.Text = MainApp.WordCtrl.GetWord((int)WordIds.lblPassword);
            this.labelTmZone.Text = MainApp.WordCtrl.GetWord((int)WordIds.TimeZone);
            this.btnSave.Text = MainApp.WordCtrl.GetWord((int)WordIds.Save);                // 設定保存
            this.btnCancel.Text = MainApp.WordCtrl.GetWord((int)WordIds.Cancel);            // キャンセル
        }

        /// <summary>
        /// イベント＞「キャンセル」ボタン押下
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時に渡される引数</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel neither checks nor stores the visible page. Entries already stored by earlier
            // page changes stay changed in m_RegistCamInfos.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Option値を元にコンボボックスに追加
        /// </summary>
        /// <param name="kind">取得属性種別</param>
        /// <param name="comb">コンボボックス</param>
        private void SetupComboItemByOpt(int kind, ComboBoxExt comb)
        {
            int[] types = null;
            // Fills types with the option values for kind. Each value is added with its display
            // string.
            MainApp.PropRec.GetOption(kind, ref types);
            // Items are added in the order GetOption returns, so a combo's item positions follow
            // that option order.
            for (int i = 0; i < types.Length; i++)
            {
                // The value and its display string both come from PropRec under the same kind, so
                // the Group and TimeZone lists show exactly the options PropRec reports.
                comb.Add(types[i], MainApp.PropRec.GetString(kind, types[i]));
            }
        }

        /// <summary>
        /// イベント＞フォームロード
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時に渡される引数</param>
        private void CamRegistForm_Load(object sender, EventArgs e)
        {
            int i;
            // The maker option values. Their count sets how many rows m_CmbItemMakerModels gets,
            // and their order sets the maker combo's item order.
            int[] camMakers = null;         // カメラメーカー

            // メーカー･カメラ品番･圧縮方式のOption値を保持
            MainApp.PropRec.GetOption((int)PropIds.Maker, ref camMakers);

            // コンボボックス表示データの格納領域を確保（行数：メーカーの数）
            m_CmbItemMakerModels = new object[camMakers.Length][];

            // Built alongside the maker table, so that CreateCompressByModel can refill a row's
            // compression list from memory instead of querying PropRec again.
            m_CmbItemModelComps = new Hashtable();

            // 全行数繰り返し
            for (i = 0; i < camMakers.Length; i++)
            {
                // メーカーを追加
                this.comboMaker.Add(camMakers[i], MainApp.PropRec.GetString((int)PropIds.Maker, camMakers[i]));

                // メーカー配下のカメラ品番Valueを格納
                int[] camModels = null;
                // Model options depend on the UI language and the maker.
                MainApp.PropRec.GetOption((int)PropIds.Model, (int)SharedInstance.Language, camMakers[i], ref camModels);

                // Sized to this maker's model count. CreateModelByMaker later copies exactly these
                // items into a row's model combo.
                this.m_CmbItemMakerModels[i] = new object[camModels.Length];

                // カメラ品番コンボボックスをクリア
                this.comboModel.Clear();

                // カメラ品番－圧縮方式Option値を保持
                for (int k = 0; k < camModels.Length; k++)
                {

                    // カメラ品番を追加
                    comboModel.Add(camModels[k], MainApp.PropRec.GetString((int)PropIds.Model, camModels[k]));

                    // Keep the item object itself so each row's model combo can be refilled with
                    // the same items later.
                    m_CmbItemMakerModels[i][k] = comboModel.Items[k];

                    // カメラ品番配下の圧縮方式をカメラ品番コンボボックスに格納
                    int[] compresses = null;
                    // Compression options are looked up by model value alone, so every row showing
                    // the same model gets the same compression list.
                    MainApp.PropRec.GetOption((int)PropIds.Compression, camModels[k], ref compresses);

                    // A separate collection per model, filled alongside comboComp, so it keeps
                    // that model's compressions after comboComp is cleared for the next model.
                    ComboBox.ObjectCollection comps = new ComboBox.ObjectCollection(this.comboComp);

                    // 圧縮方式コンボボックスをクリア
                    this.comboComp.Clear();

                    // 全カメラ品番に対する圧縮方式を圧縮方式コンボボックスに追加
                    for (int j = 0; j < compresses.Length; j++)
                    {
                        // 圧縮方式を追加
                        this.comboComp.Add(compresses[j], MainApp.PropRec.GetString((int)PropIds.Compression, compresses[j]));

                        // Adds the item object just created in comboComp, so comps and comboComp
                        // hold the same objects. Index j lines up because comboComp was cleared
                        // just before this loop.
                        comps.Add(comboComp.Items[j]);
                    }

                    // カメラ品番ごとのリスト
                    if (!m_CmbItemModelComps.ContainsKey(camModels[k]))
                    {
                        // If a model was already listed under an earlier maker, it keeps that
                        // first list, and the comps built here is dropped.
                        m_CmbItemModelComps.Add(camModels[k], comps);
                    }
                }
                
            }

            // デフォルトのメーカーを選択し、そのカメラ品番を設定
            this.comboMaker.SetInternalVal((int)NumDefines.DefaultMaker);
            // The loop above left the last maker's models in comboModel; replace them with the
            // default maker's models.
            this.comboModel.Clear();

            // デフォルトメーカーのカメラ品番をカメラ品番コンボボックスに追加
            for (i = 0; i < m_CmbItemMakerModels[(int)NumDefines.DefaultMaker].Length; ++i)
            {
                // Refills the template model combo with the same item objects stored in the table,
                // before the rows are cloned from it.
                this.comboModel.Add(m_CmbItemMakerModels[(int)NumDefines.DefaultMaker][i]);
            }
            // グループ
            SetupComboItemByOpt((int)PropIds.Group, comboGroup);

            // Group and time zone are filled only on the template combos. Nothing in this class
            // adds items to the per-row group or time-zone combos.
            SetupComboItemByOpt((int)PropIds.TimeZone, comboTmZone);

            // パネルのイベント
            EventHandler onChangedMaker = new EventHandler(MakerComboBox_SelectedIndexChanged);
            EventHandler onChangedModel = new EventHandler(ModelComboBox_SelectedIndexChanged);

            // 規定数のカラム数でカメラパネルを生成
            m_FormItemInfos = new FormItemInfo[(int)NumDefines.CamRowNum];
            // Build the fixed rows once. Page changes only rewrite their contents.
            for (i = 0; i < (int)NumDefines.CamRowNum; i++)
            {
                // Only groups one row's controls. The controls added to panel16rows below are the
                // same instances that are stored here.
                m_FormItemInfos[i] = new FormItemInfo();

                // カメラパネル用のパネルを生成
                var panel16rows = new Panel();
                // Stack rows under the template position. For example, with the template at Y=36
                // and height 30, row 2 goes at 36 + 2*30 = 96.
                panel16rows.Location = new Point(panelCtls.Location.X, panelCtls.Location.Y + (i * panelCtls.Height));
                // Each row panel is the template's size, so rows touch without gaps. With 16 rows
                // of height 30 starting at Y=36, the last row ends at 36 + 480 = 516, inside the
                // 524-pixel table panel.
                panel16rows.Size = new Size(panelCtls.Width, panelCtls.Height);
                panel16rows.BorderStyle = panelCtls.BorderStyle;
                Panel newPanel = null;

                // 行情報インスタンスに要素追加･･･チャンネルラベル
                m_FormItemInfos[i].LabelCh = labelChNo.Clone();
                // The number label goes straight into the row panel, while each editable control
                // sits inside its own copy of the template's sub-panel.
                panel16rows.Controls.Add(m_FormItemInfos[i].LabelCh);

                // 行情報インスタンスに要素追加･･･メーカー
                newPanel = ClonePanel(this.panelMaker);
                // Each row gets clones, and all rows share one handler pair. The handlers tell
                // rows apart by Tag, which ChangeItemPage sets.
                m_FormItemInfos[i].ComboMaker = this.comboMaker.Clone();
                newPanel.Controls.Add((Control)m_FormItemInfos[i].ComboMaker);
                panel16rows.Controls.Add(newPanel);
                m_FormItemInfos[i].ComboMaker.SelectedIndexChanged += onChangedMaker;

                // 行情報インスタンスに要素追加･･･カメラ品番
                newPanel = ClonePanel(this.panelModel);
                m_FormItemInfos[i].ComboModel = this.comboModel.Clone();
                newPanel.Controls.Add((Control)m_FormItemInfos[i].ComboModel);
                panel16rows.Controls.Add(newPanel);
                // This event fires for user changes and also when CreateModelByMaker sets
                // SelectedIndex, so a maker change cascades into the row's compression list and
                // port box.
                m_FormItemInfos[i].ComboModel.SelectedIndexChanged += onChangedModel;

                // 行情報インスタンスに要素追加･･･圧縮方式
                newPanel = ClonePanel(this.panelComp);
                // The compression combo gets no handler. Its contents change only through
                // CreateCompressByModel.
                m_FormItemInfos[i].ComboComp = this.comboComp.Clone();
                newPanel.Controls.Add((Control)m_FormItemInfos[i].ComboComp);
                panel16rows.Controls.Add(newPanel);

                // 行情報インスタンスに要素追加･･･アドレス
                newPanel = ClonePanel(this.panelAddr);
                m_FormItemInfos[i].TxtAddr = this.txtAddr.Clone();
                newPanel.Controls.Add((Control)m_FormItemInfos[i].TxtAddr);
                panel16rows.Controls.Add(newPanel);

                // 行情報インスタンスに要素追加･･･ポート番号
                newPanel = ClonePanel(this.panelPortNo);
                m_FormItemInfos[i].TxtPortNo = this.txtPortNo.Clone();
                newPanel.Controls.Add((Control)m_FormItemInfos[i].TxtPortNo);
                panel16rows.Controls.Add(newPanel);

                // 行情報インスタンスに要素追加･･･グループ
                newPanel = ClonePanel(this.panelGroup);
                m_FormItemInfos[i].ComboGroup = this.comboGroup.Clone();
                newPanel.Controls.Add((Control)m_FormItemInfos[i].ComboGroup);
                panel16rows.Controls.Add(newPanel);

                // 行情報インスタンスに要素追加･･･カメラタイトル
                newPanel = ClonePanel(this.panelCamTitle);
                m_FormItemInfos[i].TxtCamTitle = this.txtCamTitle.Clone();
                newPanel.Controls.Add((Control)m_FormItemInfos[i].TxtCamTitle);
                panel16rows.Controls.Add(newPanel);

                // 行情報インスタンスに要素追加･･･ユーザー名
                newPanel = ClonePanel(this.panelUser);
                m_FormItemInfos[i].TxtUser = this.txtUser.Clone();
                newPanel.Controls.Add((Control)m_FormItemInfos[i].TxtUser);
                panel16rows.Controls.Add(newPanel);

                newPanel = ClonePanel(this.panelPass);
                m_FormItemInfos[i].TxtPass = this.txtPass.Clone();
                newPanel.Controls.Add(m_FormItemInfos[i].TxtPass);
                panel16rows.Controls.Add(newPanel);

                //タイムゾーン
                newPanel = ClonePanel(this.panelTmZone);
                m_FormItemInfos[i].ComboTmZone = this.comboTmZone.Clone();
                newPanel.Controls.Add((Control)m_FormItemInfos[i].ComboTmZone);
                panel16rows.Controls.Add(newPanel);

                // カメラ登録テーブルパネルに、カメラパネルを格納
                this.panelRegCamTbl.Controls.Add(panel16rows);
            }

            // 登録カメラ数を取得
            int camNum = 0;
            // A non-zero return means the stored entry count could not be read; the dialog then
            // aborts with error 4 instead of opening.
            int ret = MainApp.PropRec.GetArrayLength((int)PropIds.RegistCam, ref camNum);
            if (0 != ret)
            {
                throw new PropEditorException(4);
            }

            // 格納領域を取得
            m_RegistCamInfos = new RegistCamInfo[camNum];

            // Scratch values reused for every field. Each one is reset before its GetValue call,
            // so a read that leaves the ref argument untouched yields 0 or an empty string instead
            // of the previous field's value.
            int intVal = 0;
            string strVal;
            string modelName;

            // 全カメラの属性値を格納領域に反映
            for (i = 0; i < camNum; i++)
            {
                // A fresh object per entry, so any field the unregistered branch does not read
                // keeps RegistCamInfo's default.
                m_RegistCamInfos[i] = new RegistCamInfo();

                // メーカー
                intVal = 0;
                // The maker is read for every entry, whether the slot turns out to be registered
                // or not.
                MainApp.PropRec.GetValue((int)PropIds.Maker, i, ref intVal);
                m_RegistCamInfos[i].Maker = intVal;

                // カメラ品番
                intVal = 0;
                MainApp.PropRec.GetValue((int)PropIds.Model, i, ref intVal);
                // Only the model's display string decides the branch below. The raw model value is
                // kept only when that string is non-empty.
                modelName = MainApp.PropRec.GetString((int)PropIds.Model, intVal);

                // A model value with no display string is treated as an unregistered slot. Model
                // and compression become 0, the title defaults to the 1-based entry number (entry
                // 4 -> "5"), and only port, group and time zone are read. Address, user and
                // password stay unset.
                if (string.IsNullOrEmpty(modelName))
                {
                    // カメラ品番なし
                    m_RegistCamInfos[i].Model = 0;
                    m_RegistCamInfos[i].Compress = 0;
                    m_RegistCamInfos[i].CamTitle = (i + 1).ToString();

                    intVal = 0;
                    MainApp.PropRec.GetValue((int)PropIds.PortNo, i, ref intVal);
                    m_RegistCamInfos[i].PortNo = intVal;

                    intVal = 0;
                    MainApp.PropRec.GetValue((int)PropIds.Group, i, ref intVal);
                    m_RegistCamInfos[i].Group = intVal;

                    intVal = 0;
                    MainApp.PropRec.GetValue((int)PropIds.TimeZone, i, ref intVal);
                    m_RegistCamInfos[i].TimeZone = intVal;
                }
                else
                {
                    m_RegistCamInfos[i].Model = intVal;

                    // 圧縮方式
                    intVal = 0;
                    // Compression is stored as read. The model/compression pair is turned into
                    // ModelComp only in SaveProperties.
                    MainApp.PropRec.GetValue((int)PropIds.Compression, i, ref intVal);
                    m_RegistCamInfos[i].Compress = intVal;

                    // アドレス
                    strVal = string.Empty;
                    MainApp.PropRec.GetValue((int)PropIds.Address, i, ref strVal);
                    m_RegistCamInfos[i].Addr = strVal;

                    // ポート番号
                    intVal = 0;
                    MainApp.PropRec.GetValue((int)PropIds.PortNo, i, ref intVal);
                    m_RegistCamInfos[i].PortNo = intVal;

                    // グループ
                    intVal = 0;
                    MainApp.PropRec.GetValue((int)PropIds.Group, i, ref intVal);
                    m_RegistCamInfos[i].Group = intVal;

                    // カメラタイトル
                    strVal = string.Empty;
                    MainApp.PropRec.GetValue((int)PropIds.CamTitle, i, ref strVal);
                    m_RegistCamInfos[i].CamTitle = strVal;

                    // ユーザー名
                    strVal = string.Empty;
                    MainApp.PropRec.GetValue((int)PropIds.User, i, ref strVal);
                    m_RegistCamInfos[i].User = strVal;

                    // パスワード
                    strVal = string.Empty;
                    MainApp.PropRec.GetValue((int)PropIds.Password, i, ref strVal);
                    m_RegistCamInfos[i].Pass = strVal;

                    //タイムゾーン
                    intVal = 0;
                    MainApp.PropRec.GetValue((int)PropIds.TimeZone, i, ref intVal);
                    m_RegistCamInfos[i].TimeZone = intVal;
                }
            }

            // Shows page 0. Because m_showFirstTime is still true, nothing is checked or stored
            // first.
            ChangeItemPage(m_curPageNo);

            btnSave.Focus();

            // Start with focus on Save rather than the first cloned row.
            this.ActiveControl = btnSave;
        }

        /// <summary>
        /// イベント＞リンクラベルクリック
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時に渡される引数</param>
        private void ClickedLinkLabel(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The Tag holds the page index from the constructor, 0 to 3.
            LinkLabel ll = (LinkLabel)sender;
            // The current page's link areas are disabled by ChangeItemPage, so only the other
            // pages' links reach here. Each of them checks and stores the visible page before
            // switching.
            this.ChangeItemPage((int)ll.Tag);
        }

        /// <summary>
        /// イベント＞「メーカー」コンボボックスが選択変更された
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時に渡される引数</param>
        private void MakerComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sender is a per-row clone made in Load; the template comboMaker is never wired
            // to this handler.
            ComboBoxExt comb = (ComboBoxExt)sender;
            // The selected maker value, used as an index into m_CmbItemMakerModels.
            int currntMaker = comb.GetInternalVal();

            // タグ値(行位置)を取得
            int cnt = (int)comb.Tag;

            // カメラ品番コンボボックスを生成（対象行は、現在処理しているパネル行）
            this.CreateModelByMaker(cnt, currntMaker);
        }

        /// <summary>
        /// イベント＞「カメラ品番」コンボボックスが選択変更された
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時に渡される引数</param>
        private void ModelComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxExt self = (ComboBoxExt)sender;
            // The new model value. It picks both the compression list and whether the port box
            // accepts input.
            int currntModel = self.GetInternalVal();
            int cnt = (int)self.Tag;

            // 圧縮方式コンボボックスを生成（対象行は、現在処理しているパネル行）
            this.CreateCompressByModel(cnt, currntModel);

            // Absolute entry index to screen row, i.e. cnt mod CamRowNum. For example, cnt 37 ->
            // 37 - 2*16 = 5.
            int m = cnt - (cnt / (int)NumDefines.CamRowNum) * (int)NumDefines.CamRowNum;

            // ポート番号を設定できるカメラ品番のときのみ入力可能
            this.m_FormItemInfos[m].TxtPortNo.Enabled = MainApp.PropRec.IsSettableCamNetPort((RecRegstCam)currntModel);
        }

        /// <summary>
        /// 指定ページNOのカメラパネルを生成
        /// </summary>
        /// <param name="pageIndex">ページNO</param>
        private void ChangeItemPage(int pageIndex)
        {
            // 1回目の表示でない場合は、入力内容をチェックして一時格納
            if (!this.m_showFirstTime)
            {
                // If the current page fails its check, the error is shown and the page does not
                // change. The current page stays and nothing is stored.
                if (!this.CheckProperties()) { return; }
                // Store the outgoing page before m_curPageNo changes, because SaveProperties works
                // out its range from m_curPageNo.
                this.SaveProperties();
            }

            // 現在のページにより、表示先頭インデックスを算出
            int start = (pageIndex * (int)NumDefines.CamRowNum);
            // end is exclusive. For example, pageIndex 2 gives start 32 and end 48, and those
            // entries are shown as 33 to 48.
            int end = start + (int)NumDefines.CamRowNum;

            // 端値格納
            int i = 0;
            for (; i < this.m_FormItemInfos.Length; i++)
            {
                // The Tags hold absolute indices, so the change handlers can map them back to the
                // row.
                this.m_FormItemInfos[i].ComboMaker.Tag = (start + i);
                // Only the maker and model combos get Tags, because only their change handlers
                // read one.
                this.m_FormItemInfos[i].ComboModel.Tag = (start + i);
                // Shows a 1-based number; for example, on pageIndex 1, row 0 shows 17.
                this.m_FormItemInfos[i].LabelCh.Text = (start + i + 1).ToString();
            }

            // リンクラベル系統色変更
            for (i = 0; i < this.m_LnkLabels.Length; i++)
            {
                for (int j = 0; j < this.m_LnkLabels[i].Links.Count; j++)
                {
                    this.m_LnkLabels[i].Links[j].Enabled = true;
                }
                // Tab order and normal underlining are restored as well, undoing the selected look
                // left from the previous page.
                this.m_LnkLabels[i].TabStop = true;
                m_LnkLabels[i].LinkBehavior = LinkBehavior.SystemDefault;
            }
            // Disable only the current page's link so it reads as selected; all the others were
            // re-enabled just above.
            for (i = 0; i < this.m_LnkLabels[pageIndex].Links.Count; i++)
            {
                this.m_LnkLabels[pageIndex].Links[i].Enabled = false;
            }
            this.m_LnkLabels[pageIndex].TabStop = false;
            m_LnkLabels[pageIndex].LinkBehavior = LinkBehavior.NeverUnderline;

            // Update only after the old page is stored and before the new values are loaded. Later
            // checks and saves use this page.
            m_curPageNo = pageIndex;

            // コンボボックスに値設定
            int inum = 0;
            // Order matters. The maker is set first, the model list is rebuilt for it (which
            // resets the selection to index 0), then the stored model is selected. The same
            // applies to compression after the model.
            for (i = start; i < end; i++, inum++)
            {
                // メーカー
                m_FormItemInfos[inum].ComboMaker.SetInternalVal(m_RegistCamInfos[i].Maker);

                // カメラ品番
                CreateModelByMaker(i, m_RegistCamInfos[i].Maker);
                m_FormItemInfos[inum].ComboModel.SetInternalVal(m_RegistCamInfos[i].Model);

                // 圧縮方式
                CreateCompressByModel(i, m_RegistCamInfos[i].Model);
                m_FormItemInfos[inum].ComboComp.SetInternalVal(m_RegistCamInfos[i].Compress);

                // アドレス
                m_FormItemInfos[inum].TxtAddr.Text = m_RegistCamInfos[i].Addr;

                // ポート番号
                m_FormItemInfos[inum].TxtPortNo.Text = m_RegistCamInfos[i].PortNo.ToString();

                // グループ
                m_FormItemInfos[inum].ComboGroup.SetInternalVal(m_RegistCamInfos[i].Group);

                // カメラタイトル
                m_FormItemInfos[inum].TxtCamTitle.Text = m_RegistCamInfos[i].CamTitle;

                // ユーザー名
                m_FormItemInfos[inum].TxtUser.Text = m_RegistCamInfos[i].User;

                // パスワード
                m_FormItemInfos[inum].TxtPass.Text = m_RegistCamInfos[i].Pass;

                //タイムゾーン
                m_FormItemInfos[inum].ComboTmZone.SetInternalVal(m_RegistCamInfos[i].TimeZone);
            }

            // From here on, each page change checks and stores the visible page first.
            this.m_showFirstTime = false;
        }

        /// <summary>
        /// 現在表示済みの入力内容について、エラーチェック入力などで問題ないかをチェック
        /// </summary>
        protected bool CheckProperties()
        {
            // 開始･終了インデックスを算出
            int start = (this.m_curPageNo * (int)NumDefines.CamRowNum);
            // Uses the same range formula as SaveProperties, so checking and storing always cover
            // the page named by m_curPageNo.
            int end = start + (int)NumDefines.CamRowNum;

            int err;

            // n counts absolute entries and n2 counts screen rows. The checks read controls only
            // through n2, and n just bounds the loop.
            int n = start;
            int n2 = 0;

            while ( n < end )
            {
                // A row is validated only when address, user and password are all filled in. A row
                // missing any of them passes unchecked and is stored as typed.
                if (m_FormItemInfos[n2].TxtAddr.Text == "" || m_FormItemInfos[n2].TxtUser.Text == "" || m_FormItemInfos[n2].TxtPass.Text == "")
                {
                    // 操作なし
                }else
                {
                    // Each failed check shows the error on the offending control and stops at the
                    // first failure; later rows are not checked.
                    err = MainApp.PropRec.CheckValue((int)PropIds.Maker, this.m_FormItemInfos[n2].ComboMaker.GetInternalVal());
                    // Every non-zero code from CheckValue goes to CommonControl.Error together
                    // with the control to mark, and the method returns false right away.
                    if (0 != err)
                    {
                        CommonControl.Error(this, this.m_FormItemInfos[n2].ComboMaker, err);
                        return false;
                    }

                    // A model and a compression must be chosen together: either both are 0 or both
                    // are non-zero.
                    if (this.m_FormItemInfos[n2].ComboModel.GetInternalVal() != 0 && 0 == this.m_FormItemInfos[n2].ComboComp.GetInternalVal())
                    {
                        CommonControl.Error(this, this.m_FormItemInfos[n2].ComboModel, err);
                        return false;
                    }

                    if (this.m_FormItemInfos[n2].ComboModel.GetInternalVal() == 0 && 0 != this.m_FormItemInfos[n2].ComboComp.GetInternalVal())
                    {
                        CommonControl.Error(this, this.m_FormItemInfos[n2].ComboModel, err);
                        return false;
                    }
                    // カメラ品番チェック
                    err = MainApp.PropRec.CheckValue((int)PropIds.Model, (int)SharedInstance.Language, m_FormItemInfos[n2].ComboMaker.GetInternalVal(), this.m_FormItemInfos[n2].ComboModel.GetInternalVal());
                    // The model is checked against the maker and the UI language, the same
                    // arguments Load used to list each maker's models.
                    if (0 != err)
                    {
                        CommonControl.Error(this, this.m_FormItemInfos[n2].ComboModel, err);
                        return false;
                    }

                    // 圧縮方式チェック
                    err = MainApp.PropRec.CheckValue((int)PropIds.Compression, m_FormItemInfos[n2].ComboModel.GetInternalVal(), m_FormItemInfos[n2].ComboComp.GetInternalVal());
                    // The compression is checked in the context of the selected model, just as
                    // Load fetched compression options per model.
                    if (0 != err)
                    {
                        CommonControl.Error(this, this.m_FormItemInfos[n2].ComboComp, err);
                        return false;
                    }

                    // カメラ品番･圧縮方式→カメラ識別番号値へ変換
                    int camKind = MainApp.PropRec.ConvertCamModelCompress(this.m_FormItemInfos[n2].ComboModel.GetInternalVal(), this.m_FormItemInfos[n2].ComboComp.GetInternalVal());
                    // ConvertCamModelCompress returns a negative value for a pair it cannot
                    // convert, and that negative value itself is shown as the error code.
                    if (0 > camKind)
                    {
                        CommonControl.Error(this, this.m_FormItemInfos[n2].ComboModel, camKind);
                        return false;
                    }

                    // アドレスチェック
                    err = 1;
                    if (!string.IsNullOrEmpty(this.m_FormItemInfos[n2].TxtAddr.Text))
                    {
                        if (0 == this.m_FormItemInfos[n2].ComboModel.GetInternalVal())
                        {
                            CommonControl.Error(this, this.m_FormItemInfos[n2].ComboModel, err);
                            return false;
                        }
                        if (0 == this.m_FormItemInfos[n2].ComboModel.GetInternalVal())
                        {
                            CommonControl.Error(this, this.m_FormItemInfos[n2].ComboComp, err);
                            return false;
                        }

                        // The address text is passed to PropRec for validation; a non-zero result
                        // is reported on the address box below.
                        err = MainApp.PropRec.CheckValue((int)PropIds.Address, 
                            this.m_FormItemInfos[n2].TxtAddr.Text);
                    }
                    else
                    {
                        if (this.m_FormItemInfos[n2].ComboModel.GetInternalVal() == 0 && 0 == this.m_FormItemInfos[n2].ComboComp.GetInternalVal())
                        {
                            err = 0;
                        }
                    }

                    // Any non-zero result from either branch, including the preset value 1, is
                    // shown on the address box.
                    if (0 != err)
                    {
                        CommonControl.Error(this, this.m_FormItemInfos[n2].TxtAddr, err);
                        return false;
                    }

                    // Starting from 1 makes an empty port field an error.
                    err = 1;
                    // ポート番号チェック
                    if (!string.IsNullOrEmpty(this.m_FormItemInfos[n2].TxtPortNo.Text))
                    {
                        // The port is validated here as typed text. SaveProperties later parses
                        // the same text and stores 80 for anything it cannot use.
                        err = MainApp.PropRec.CheckValue((int)PropIds.PortNo, this.m_FormItemInfos[n2].TxtPortNo.Text);
                    }
                    if (0 != err)
                    {
                        CommonControl.Error(this, this.m_FormItemInfos[n2].TxtPortNo, err);
                        return false;
                    }

                    // グループチェック
                    if (0 <= this.m_FormItemInfos[n2].ComboGroup.SelectedIndex)
                    {
                        // Group is checked only when an item is selected. With no selection, the
                        // row passes this step.
                        err = MainApp.PropRec.CheckValue((int)PropIds.Group, 
                            this.m_FormItemInfos[n2].ComboGroup.GetInternalVal());
                        if (0 != err)
                        {
                            CommonControl.Error(this, this.m_FormItemInfos[n2].ComboGroup, err);
                            return false;
                        }
                    }

                    // カメラタイトルチェック
                    err = 1;
                    if (!string.IsNullOrEmpty(this.m_FormItemInfos[n2].TxtCamTitle.Text))
                    {
                        // An empty title keeps the preset err of 1 and fails, just as an empty
                        // port does.
                        err = MainApp.PropRec.CheckValue((int)PropIds.CamTitle, 
                            this.m_FormItemInfos[n2].TxtCamTitle.Text);
                    }
                    if (0 != err)
                    {
                        CommonControl.Error(this, this.m_FormItemInfos[n2].TxtCamTitle, err);
                        return false;
                    }

                    // ユーザ名チェック
                    err = MainApp.PropRec.CheckValue((int)PropIds.User, this.m_FormItemInfos[n2].TxtUser.Text);
                    // The top-of-loop condition guarantees that user and password are non-empty
                    // here, so these two checks judge content rather than presence.
                    if (0 != err)
                    {
                        CommonControl.Error(this, this.m_FormItemInfos[n2].TxtUser, err);
                        return false;
                    }

                    // パスワード
                    err = MainApp.PropRec.CheckValue((int)PropIds.Password, this.m_FormItemInfos[n2].TxtPass.Text);
                    if (0 != err)
                    {
                        CommonControl.Error(this, this.m_FormItemInfos[n2].TxtPass, err);
                        return false;
                    }

                    //タイムゾーン
                    err = MainApp.PropRec.CheckValue((int)PropIds.TimeZone, this.m_FormItemInfos[n2].ComboTmZone.GetInternalVal());
                    // Unlike group, the time zone is checked whether or not an item is selected.
                    if (0 != err)
                    {
                        CommonControl.Error(this, this.m_FormItemInfos[n2].ComboTmZone, err);
                        return false;
                    }
                }

                n++;
                n2++;
            }

            // Reached only when every row of the page was either skipped or passed all checks.
            return true;
        }

        /// <summary>
        /// 現在表示済みの入力内容を保持
        /// </summary>
        protected void SaveProperties()
        {
            // 開始･終了インデックスを算出
            int start = (this.m_curPageNo * (int)NumDefines.CamRowNum);
            int end = start + (int)NumDefines.CamRowNum;

            // k is the absolute entry index and i the screen row. The ranges match those in
            // ChangeItemPage for the same m_curPageNo.
            for (int k = start, i = 0; k < end; k++, i++)
            {
                // メーカー
                this.m_RegistCamInfos[k].Maker = this.m_FormItemInfos[i].ComboMaker.GetInternalVal();

                // カメラ品番
                this.m_RegistCamInfos[k].Model = this.m_FormItemInfos[i].ComboModel.GetInternalVal();

                // 圧縮方式
                this.m_RegistCamInfos[k].Compress = this.m_FormItemInfos[i].ComboComp.GetInternalVal();

                // カメラ品番･圧縮･方式→カメラ識別番号値へ変換
                this.m_RegistCamInfos[k].ModelComp = MainApp.PropRec.ConvertCamModelCompress(this.m_RegistCamInfos[k].Model, this.m_RegistCamInfos[k].Compress);

                // アドレス
                this.m_RegistCamInfos[k].Addr = this.m_FormItemInfos[i].TxtAddr.Text;

                // ポート番号
                if (int.TryParse(this.m_FormItemInfos[i].TxtPortNo.Text, NumberStyles.Integer, null, out int port))
                {
                    // Non-numeric input or a value above 65535 is stored as 80. Values at or below
                    // 65535 pass through unchanged.
                    if (port <= 65535)
                    {
                        // For example, "8080" parses and is kept, "70000" parses but exceeds 65535
                        // and becomes 80, and an empty field fails to parse and also becomes 80.
                        this.m_RegistCamInfos[k].PortNo = port;
                    }
                    else
                    {
                        this.m_RegistCamInfos[k].PortNo = 80;
                    }
                }
                else
                {
                    this.m_RegistCamInfos[k].PortNo = 80;
                }

                // グループ
                if (0 <= this.m_FormItemInfos[i].ComboGroup.SelectedIndex)
                {
                    // With no group selected, the entry keeps its previous Group value.
                    this.m_RegistCamInfos[k].Group = this.m_FormItemInfos[i].ComboGroup.GetInternalVal();
                }

                // カメラタイトル
                this.m_RegistCamInfos[k].CamTitle = m_FormItemInfos[i].TxtCamTitle.Text;

                // ユーザー名
                this.m_RegistCamInfos[k].User = m_FormItemInfos[i].TxtUser.Text;

                // パスワード
                this.m_RegistCamInfos[k].Pass = m_FormItemInfos[i].TxtPass.Text;

                //タイムゾーン
                if (0 <= this.m_FormItemInfos[i].ComboTmZone.SelectedIndex)
                {
                    // Likewise, with no time zone selected, the stored time zone stays as it was.
                    this.m_RegistCamInfos[k].TimeZone = this.m_FormItemInfos[i].ComboTmZone.GetInternalVal();
                }
            }
        }

        /// <summary>
        /// カメラ品番コンボボックスを生成
        /// </summary>
        protected void CreateModelByMaker(int ch, int maker)
        {
            // Accepts either a screen row or an absolute index; both reduce to the screen row.
            int ch2 = ch;
            if (!(ch < (int)NumDefines.CamRowNum))
            {
                // For example, ch 20 -> 20 - 1*16 = 4. ch below 16 is used as given.
                ch2 -= (ch / (int)NumDefines.CamRowNum) * (int)NumDefines.CamRowNum;
            }

            // カメラ品番コンボボックスを生成
            m_FormItemInfos[ch2].ComboModel.Clear();
            // maker indexes m_CmbItemMakerModels directly, so it must be in the range 0 to maker
            // count - 1.
            for (int i = 0; i < this.m_CmbItemMakerModels[maker].Length; i++)
            {
                // Adds the shared item objects kept from Load, so every row showing this maker
                // holds the very same items.
                m_FormItemInfos[ch2].ComboModel.Add(this.m_CmbItemMakerModels[maker][i]);
            }

            // Setting SelectedIndex raises the model change handler, which rebuilds the
            // compression list for this row. The list must not be empty, since index 0 would be
            // out of range.
            m_FormItemInfos[ch2].ComboModel.SelectedIndex = 0;
        }

        /// <summary>
        /// 圧縮方式コンボボックスを生成
        /// </summary>
        protected void CreateCompressByModel(int ch, int model)
        {
            // For a model with no compression list (for example model 0), the row's compression
            // combo keeps its previous items and selection.
            if (!this.m_CmbItemModelComps.ContainsKey(model)) { return; }

            // The Hashtable returns object, so the value is cast back to the ObjectCollection that
            // Load stored for this model.
            ComboBox.ObjectCollection comps = (ComboBox.ObjectCollection)this.m_CmbItemModelComps[model];
            
            int ch2 = ch;
            // The same absolute-index-to-row reduction as in CreateModelByMaker; for example, ch
            // 33 becomes 33 - 2*16 = 1.
            if (!(ch < (int)NumDefines.CamRowNum))
            {
                ch2 -= (ch / (int)NumDefines.CamRowNum) * (int)NumDefines.CamRowNum;
            }

            // 圧縮方式コンボボックスを生成
            this.m_FormItemInfos[ch2].ComboComp.Clear();
            // Items are copied by reference into this row's combo. The stored collection is only
            // read, so later rows get the same list.
            for (int i = 0; i < comps.Count; i++)
            {
                this.m_FormItemInfos[ch2].ComboComp.Add(comps[i]);
            }

            // Selects the first compression. Callers that restore a stored value set it after
            // this.
            this.m_FormItemInfos[ch2].ComboComp.SelectedIndex = 0;
        }

        /// <summary>
        /// イベント＞「設定保存」ボタンクリック時
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時に渡される引数</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // 入力内容をチェック
            if (!this.CheckProperties()) { return; }
            // 現在表示済みの入力内容を保持
            this.SaveProperties();

            // Setting DialogResult closes the modal dialog. The caller reads RegistCamInfos only
            // after OK.
            this.DialogResult = DialogResult.OK;
        }

        #region 汎用関数 / Public & Protected Method

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定
        /// します。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the components container only when called with disposing true; base.Dispose
            // then disposes the form and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.panelRegCamTbl = new System.Windows.Forms.Panel();
            this.panelCtls = new System.Windows.Forms.Panel();
            this.labelChNo = new Bus.AdminConsole.AcForms.LabelExt();
            this.panelPass = new System.Windows.Forms.Panel();
            this.txtPass = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.panelUser = new System.Windows.Forms.Panel();
            this.txtUser = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.panelMaker = new System.Windows.Forms.Panel();
            this.comboMaker = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.panelCamTitle = new System.Windows.Forms.Panel();
            this.txtCamTitle = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.panelModel = new System.Windows.Forms.Panel();
            this.comboModel = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.panelPortNo = new System.Windows.Forms.Panel();
            this.txtPortNo = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.panelComp = new System.Windows.Forms.Panel();
            this.comboComp = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.panelAddr = new System.Windows.Forms.Panel();
            this.txtAddr = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.panelGroup = new System.Windows.Forms.Panel();
            this.comboGroup = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.panelTmZone = new System.Windows.Forms.Panel();
            this.comboTmZone = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelTmZone = new Bus.AdminConsole.AcForms.LabelExt();
            this.labelPass = new Bus.AdminConsole.AcForms.LabelExt();
            this.labelUser = new Bus.AdminConsole.AcForms.LabelExt();
            this.labelCamTitle = new Bus.AdminConsole.AcForms.LabelExt();
            this.labelGroup = new Bus.AdminConsole.AcForms.LabelExt();
            this.labelPortNo = new Bus.AdminConsole.AcForms.LabelExt();
            this.labelAddr = new Bus.AdminConsole.AcForms.LabelExt();
            this.labelComp = new Bus.AdminConsole.AcForms.LabelExt();
            this.labelModel = new Bus.AdminConsole.AcForms.LabelExt();
            this.labelMaker = new Bus.AdminConsole.AcForms.LabelExt();
            this.labelCh = new Bus.AdminConsole.AcForms.LabelExt();
            this.panelPageLink = new System.Windows.Forms.Panel();
            this.linkLabelPage4 = new System.Windows.Forms.LinkLabel();
            this.linkLabelPage3 = new System.Windows.Forms.LinkLabel();
            this.linkLabelPage2 = new System.Windows.Forms.LinkLabel();
            this.linkLabelPage1 = new System.Windows.Forms.LinkLabel();
            this.panelRegCamTbl.SuspendLayout();
            this.panelCtls.SuspendLayout();
            this.panelPass.SuspendLayout();
            this.panelUser.SuspendLayout();
            this.panelMaker.SuspendLayout();
            this.panelCamTitle.SuspendLayout();
            this.panelModel.SuspendLayout();
            this.panelPortNo.SuspendLayout();
            this.panelComp.SuspendLayout();
            this.panelAddr.SuspendLayout();
            this.panelGroup.SuspendLayout();
            this.panelTmZone.SuspendLayout();
            this.panelPageLink.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.Location = new System.Drawing.Point(925, 561);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.Location = new System.Drawing.Point(830, 561);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(87, 25);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "設定保存";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panelRegCamTbl
            // 
            this.panelRegCamTbl.Controls.Add(this.panelCtls);
            this.panelRegCamTbl.Controls.Add(this.labelTmZone);
            this.panelRegCamTbl.Controls.Add(this.labelPass);
            this.panelRegCamTbl.Controls.Add(this.labelUser);
            this.panelRegCamTbl.Controls.Add(this.labelCamTitle);
            this.panelRegCamTbl.Controls.Add(this.labelGroup);
            this.panelRegCamTbl.Controls.Add(this.labelPortNo);
            this.panelRegCamTbl.Controls.Add(this.labelAddr);
            this.panelRegCamTbl.Controls.Add(this.labelComp);
            this.panelRegCamTbl.Controls.Add(this.labelModel);
            this.panelRegCamTbl.Controls.Add(this.labelMaker);
            this.panelRegCamTbl.Controls.Add(this.labelCh);
            this.panelRegCamTbl.Location = new System.Drawing.Point(2, 20);
            this.panelRegCamTbl.Name = "panelRegCamTbl";
            this.panelRegCamTbl.Size = new System.Drawing.Size(1011, 524);
            this.panelRegCamTbl.TabIndex = 0;
            // 
            // panelCtls
            // 
            this.panelCtls.Controls.Add(this.labelChNo);
            this.panelCtls.Controls.Add(this.panelPass);
            this.panelCtls.Controls.Add(this.panelUser);
            this.panelCtls.Controls.Add(this.panelMaker);
            this.panelCtls.Controls.Add(this.panelCamTitle);
            this.panelCtls.Controls.Add(this.panelModel);
            this.panelCtls.Controls.Add(this.panelPortNo);
            this.panelCtls.Controls.Add(this.panelComp);
            this.panelCtls.Controls.Add(this.panelAddr);
            this.panelCtls.Controls.Add(this.panelGroup);
            this.panelCtls.Controls.Add(this.panelTmZone);
            this.panelCtls.Location = new System.Drawing.Point(1, 36);
            this.panelCtls.Name = "panelCtls";
            this.panelCtls.Size = new System.Drawing.Size(1023, 30);
            this.panelCtls.TabIndex = 0;
            // 
            // labelChNo
            // 
            this.labelChNo.BackColor = MainApp.TitleColor;
            this.labelChNo.ForeColor = System.Drawing.Color.White;
            this.labelChNo.Location = new System.Drawing.Point(3, 0);
            this.labelChNo.Name = "labelChNo";
            this.labelChNo.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelChNo.Size = new System.Drawing.Size(64, 29);
            this.labelChNo.TabIndex = 0;
            this.labelChNo.Text = "1";
            this.labelChNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelPass
            // 
            this.panelPass.BackColor = MainApp.SettingColor;
            this.panelPass.Controls.Add(this.txtPass);
            this.panelPass.Location = new System.Drawing.Point(823, 0);
            this.panelPass.Name = "panelPass";
            this.panelPass.Size = new System.Drawing.Size(89, 29);
            this.panelPass.TabIndex = 9;
            // 
            // txtPass
            // 
            this.txtPass.EnableCopyPaste = true;
            this.txtPass.LimitedMode = true;
            this.txtPass.Location = new System.Drawing.Point(4, 5);
            this.txtPass.Name = "txtPass";
            this.txtPass.Size = new System.Drawing.Size(81, 20);
            this.txtPass.TabIndex = 0;
            this.txtPass.ValidCharcters = "";
            // 
            // panelUser
            // 
            this.panelUser.BackColor = MainApp.SettingColor;
            this.panelUser.Controls.Add(this.txtUser);
            this.panelUser.Location = new System.Drawing.Point(734, 0);
            this.panelUser.Name = "panelUser";
            this.panelUser.Size = new System.Drawing.Size(88, 29);
            this.panelUser.TabIndex = 8;
            // 
            // txtUser
            // 
            this.txtUser.EnableCopyPaste = true;
            this.txtUser.LimitedMode = true;
            this.txtUser.Location = new System.Drawing.Point(4, 5);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(80, 20);
            this.txtUser.TabIndex = 0;
            this.txtUser.ValidCharcters = "";
            // 
            // panelMaker
            // 
            this.panelMaker.BackColor = MainApp.SettingColor;
            this.panelMaker.Controls.Add(this.comboMaker);
            this.panelMaker.Location = new System.Drawing.Point(67, 0);
            this.panelMaker.Name = "panelMaker";
            this.panelMaker.Size = new System.Drawing.Size(94, 29);
            this.panelMaker.TabIndex = 1;
            // 
            // comboMaker
            // 
            this.comboMaker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMaker.FormattingEnabled = true;
            this.comboMaker.Location = new System.Drawing.Point(4, 4);
            this.comboMaker.Name = "comboMaker";
            this.comboMaker.Size = new System.Drawing.Size(87, 21);
            this.comboMaker.TabIndex = 0;
            // 
            // panelCamTitle
            // 
            this.panelCamTitle.BackColor = MainApp.SettingColor;
            this.panelCamTitle.Controls.Add(this.txtCamTitle);
            this.panelCamTitle.Location = new System.Drawing.Point(618, 0);
            this.panelCamTitle.Name = "panelCamTitle";
            this.panelCamTitle.Size = new System.Drawing.Size(115, 29);
            this.panelCamTitle.TabIndex = 7;
            // 
            // txtCamTitle
            // 
            this.txtCamTitle.EnableCopyPaste = true;
            this.txtCamTitle.LimitedMode = true;
            this.txtCamTitle.Location = new System.Drawing.Point(5, 4);
            this.txtCamTitle.Name = "txtCamTitle";
            this.txtCamTitle.Size = new System.Drawing.Size(106, 20);
            this.txtCamTitle.TabIndex = 0;
            this.txtCamTitle.ValidCharcters = "";
            // 
            // panelModel
            // 
            this.panelModel.BackColor = MainApp.SettingColor;
            this.panelModel.Controls.Add(this.comboModel);
            this.panelModel.Location = new System.Drawing.Point(162, 0);
            this.panelModel.Name = "panelModel";
            this.panelModel.Size = new System.Drawing.Size(119, 29);
            this.panelModel.TabIndex = 2;
            // 
            // comboModel
            // 
            this.comboModel.DropDownHeight = 420;
            this.comboModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboModel.FormattingEnabled = true;
            this.comboModel.IntegralHeight = false;
            this.comboModel.Location = new System.Drawing.Point(4, 4);
            this.comboModel.Name = "comboModel";
            this.comboModel.Size = new System.Drawing.Size(111, 21);
            this.comboModel.TabIndex = 0;
            // 
            // panelPortNo
            // 
            this.panelPortNo.BackColor = MainApp.SettingColor;
            this.panelPortNo.Controls.Add(this.txtPortNo);
            this.panelPortNo.Location = new System.Drawing.Point(491, 0);
            this.panelPortNo.Name = "panelPortNo";
            this.panelPortNo.Size = new System.Drawing.Size(69, 29);
            this.panelPortNo.TabIndex = 5;
            // 
            // txtPortNo
            // 
            this.txtPortNo.EnableCopyPaste = true;
            this.txtPortNo.LimitedMode = true;
            this.txtPortNo.Location = new System.Drawing.Point(5, 5);
            this.txtPortNo.Name = "txtPortNo";
            this.txtPortNo.Size = new System.Drawing.Size(60, 20);
            this.txtPortNo.TabIndex = 0;
            this.txtPortNo.ValidCharcters = "";
            // 
            // panelComp
            // 
            this.panelComp.BackColor = MainApp.SettingColor;
            this.panelComp.Controls.Add(this.comboComp);
            this.panelComp.Location = new System.Drawing.Point(282, 0);
            this.panelComp.Name = "panelComp";
            this.panelComp.Size = new System.Drawing.Size(94, 29);
            this.panelComp.TabIndex = 3;
            // 
            // comboComp
            // 
            this.comboComp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboComp.FormattingEnabled = true;
            this.comboComp.Location = new System.Drawing.Point(5, 4);
            this.comboComp.Name = "comboComp";
            this.comboComp.Size = new System.Drawing.Size(85, 21);
            this.comboComp.TabIndex = 0;
            // 
            // panelAddr
            // 
            this.panelAddr.BackColor = MainApp.SettingColor;
            this.panelAddr.Controls.Add(this.txtAddr);
            this.panelAddr.Location = new System.Drawing.Point(377, 0);
            this.panelAddr.Name = "panelAddr";
            this.panelAddr.Size = new System.Drawing.Size(113, 29);
            this.panelAddr.TabIndex = 4;
            // 
            // txtAddr
            // 
            this.txtAddr.EnableCopyPaste = true;
            this.txtAddr.LimitedMode = true;
            this.txtAddr.Location = new System.Drawing.Point(5, 5);
            this.txtAddr.Name = "txtAddr";
            this.txtAddr.Size = new System.Drawing.Size(104, 20);
            this.txtAddr.TabIndex = 0;
            this.txtAddr.ValidCharcters = "";
            // 
            // panelGroup
            // 
            this.panelGroup.BackColor = MainApp.SettingColor;
            this.panelGroup.Controls.Add(this.comboGroup);
            this.panelGroup.Location = new System.Drawing.Point(561, 0);
            this.panelGroup.Name = "panelGroup";
            this.panelGroup.Size = new System.Drawing.Size(56, 29);
            this.panelGroup.TabIndex = 6;
            // 
            // comboGroup
            // 
            this.comboGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboGroup.FormattingEnabled = true;
            this.comboGroup.Location = new System.Drawing.Point(4, 4);
            this.comboGroup.Name = "comboGroup";
            this.comboGroup.Size = new System.Drawing.Size(48, 21);
            this.comboGroup.TabIndex = 0;
            // 
            // panelTmZone
            // 
            this.panelTmZone.BackColor = MainApp.SettingColor;
            this.panelTmZone.Controls.Add(this.comboTmZone);
            this.panelTmZone.Location = new System.Drawing.Point(913, 0);
            this.panelTmZone.Name = "panelTmZone";
            this.panelTmZone.Size = new System.Drawing.Size(95, 29);
            this.panelTmZone.TabIndex = 10;
            // 
            // comboTmZone
            // 
            this.comboTmZone.DropDownHeight = 510;
            this.comboTmZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTmZone.FormattingEnabled = true;
            this.comboTmZone.IntegralHeight = false;
            this.comboTmZone.Location = new System.Drawing.Point(4, 4);
            this.comboTmZone.Name = "comboTmZone";
            this.comboTmZone.Size = new System.Drawing.Size(87, 21);
            this.comboTmZone.TabIndex = 0;
            // 
            // labelTmZone
            // 
            this.labelTmZone.AutoEllipsis = true;
            this.labelTmZone.BackColor = MainApp.TitleColor;
            this.labelTmZone.ForeColor = System.Drawing.Color.White;
            this.labelTmZone.Location = new System.Drawing.Point(914, 0);
            this.labelTmZone.Name = "labelTmZone";
            this.labelTmZone.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelTmZone.Size = new System.Drawing.Size(95, 34);
            this.labelTmZone.TabIndex = 10;
            this.labelTmZone.Text = "タイムゾーン";
            this.labelTmZone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPass
            // 
            this.labelPass.AutoEllipsis = true;
            this.labelPass.BackColor = MainApp.TitleColor;
            this.labelPass.ForeColor = System.Drawing.Color.White;
            this.labelPass.Location = new System.Drawing.Point(824, -1);
            this.labelPass.Name = "labelPass";
            this.labelPass.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelPass.Size = new System.Drawing.Size(89, 35);
            this.labelPass.TabIndex = 10;
            this.labelPass.Text = "パスワード";
            this.labelPass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelUser
            // 
            this.labelUser.AutoEllipsis = true;
            this.labelUser.BackColor = MainApp.TitleColor;
            this.labelUser.ForeColor = System.Drawing.Color.White;
            this.labelUser.Location = new System.Drawing.Point(735, 0);
            this.labelUser.Name = "labelUser";
            this.labelUser.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelUser.Size = new System.Drawing.Size(88, 34);
            this.labelUser.TabIndex = 10;
            this.labelUser.Text = "ユーザー名";
            this.labelUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCamTitle
            // 
            this.labelCamTitle.AutoEllipsis = true;
            this.labelCamTitle.BackColor = MainApp.TitleColor;
            this.labelCamTitle.ForeColor = System.Drawing.Color.White;
            this.labelCamTitle.Location = new System.Drawing.Point(619, 0);
            this.labelCamTitle.Name = "labelCamTitle";
            this.labelCamTitle.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelCamTitle.Size = new System.Drawing.Size(115, 34);
            this.labelCamTitle.TabIndex = 10;
            this.labelCamTitle.Text = "カメラタイトル";
            this.labelCamTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelGroup
            // 
            this.labelGroup.AutoEllipsis = true;
            this.labelGroup.BackColor = MainApp.TitleColor;
            this.labelGroup.ForeColor = System.Drawing.Color.White;
            this.labelGroup.Location = new System.Drawing.Point(562, 0);
            this.labelGroup.Name = "labelGroup";
            this.labelGroup.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.labelGroup.Size = new System.Drawing.Size(56, 34);
            this.labelGroup.TabIndex = 10;
            this.labelGroup.Text = "グループ";
            this.labelGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPortNo
            // 
            this.labelPortNo.AutoEllipsis = true;
            this.labelPortNo.BackColor = MainApp.TitleColor;
            this.labelPortNo.ForeColor = System.Drawing.Color.White;
            this.labelPortNo.Location = new System.Drawing.Point(492, 0);
            this.labelPortNo.Name = "labelPortNo";
            this.labelPortNo.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelPortNo.Size = new System.Drawing.Size(69, 34);
            this.labelPortNo.TabIndex = 10;
            this.labelPortNo.Text = "ポート番号";
            this.labelPortNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAddr
            // 
            this.labelAddr.AutoEllipsis = true;
            this.labelAddr.BackColor = MainApp.TitleColor;
            this.labelAddr.ForeColor = System.Drawing.Color.White;
            this.labelAddr.Location = new System.Drawing.Point(378, 0);
            this.labelAddr.Name = "labelAddr";
            this.labelAddr.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelAddr.Size = new System.Drawing.Size(113, 34);
            this.labelAddr.TabIndex = 10;
            this.labelAddr.Text = "アドレス";
            this.labelAddr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelComp
            // 
            this.labelComp.AutoEllipsis = true;
            this.labelComp.BackColor = MainApp.TitleColor;
            this.labelComp.ForeColor = System.Drawing.Color.White;
            this.labelComp.Location = new System.Drawing.Point(283, 0);
            this.labelComp.Name = "labelComp";
            this.labelComp.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelComp.Size = new System.Drawing.Size(94, 34);
            this.labelComp.TabIndex = 10;
            this.labelComp.Text = "圧縮方式";
            this.labelComp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelModel
            // 
            this.labelModel.AutoEllipsis = true;
            this.labelModel.BackColor = MainApp.TitleColor;
            this.labelModel.ForeColor = System.Drawing.Color.White;
            this.labelModel.Location = new System.Drawing.Point(163, 0);
            this.labelModel.Name = "labelModel";
            this.labelModel.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelModel.Size = new System.Drawing.Size(119, 34);
            this.labelModel.TabIndex = 10;
            this.labelModel.Text = "カメラ品番";
            this.labelModel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMaker
            // 
            this.labelMaker.AutoEllipsis = true;
            this.labelMaker.BackColor = MainApp.TitleColor;
            this.labelMaker.ForeColor = System.Drawing.Color.White;
            this.labelMaker.Location = new System.Drawing.Point(68, 0);
            this.labelMaker.Name = "labelMaker";
            this.labelMaker.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelMaker.Size = new System.Drawing.Size(94, 34);
            this.labelMaker.TabIndex = 10;
            this.labelMaker.Text = "メーカー";
            this.labelMaker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCh
            // 
            this.labelCh.AutoEllipsis = true;
            this.labelCh.BackColor = MainApp.TitleColor;
            this.labelCh.ForeColor = System.Drawing.Color.White;
            this.labelCh.Location = new System.Drawing.Point(3, 0);
            this.labelCh.Name = "labelCh";
            this.labelCh.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelCh.Size = new System.Drawing.Size(64, 34);
            this.labelCh.TabIndex = 10;
            this.labelCh.Text = "カメラ";
            this.labelCh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelPageLink
            // 
            this.panelPageLink.Controls.Add(this.linkLabelPage4);
            this.panelPageLink.Controls.Add(this.linkLabelPage3);
            this.panelPageLink.Controls.Add(this.linkLabelPage2);
            this.panelPageLink.Controls.Add(this.linkLabelPage1);
            this.panelPageLink.Location = new System.Drawing.Point(392, 559);
            this.panelPageLink.Name = "panelPageLink";
            this.panelPageLink.Size = new System.Drawing.Size(233, 24);
            this.panelPageLink.TabIndex = 1;
            // 
            // linkLabelPage4
            // 
            this.linkLabelPage4.AutoSize = true;
            this.linkLabelPage4.DisabledLinkColor = System.Drawing.Color.Black;
            this.linkLabelPage4.LinkColor = System.Drawing.Color.White;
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
            this.linkLabelPage3.LinkColor = System.Drawing.Color.White;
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
            this.linkLabelPage2.LinkColor = System.Drawing.Color.White;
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
            this.linkLabelPage1.LinkColor = System.Drawing.Color.White;
            this.linkLabelPage1.Location = new System.Drawing.Point(7, 2);
            this.linkLabelPage1.Name = "linkLabelPage1";
            this.linkLabelPage1.Size = new System.Drawing.Size(43, 13);
            this.linkLabelPage1.TabIndex = 0;
            this.linkLabelPage1.TabStop = true;
            this.linkLabelPage1.Text = "1 - 16";
            // 
            // CamRegistForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.ClientSize = new System.Drawing.Size(1016, 610);
            this.Controls.Add(this.panelPageLink);
            this.Controls.Add(this.panelRegCamTbl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "CamRegistForm";
            this.Load += new System.EventHandler(this.CamRegistForm_Load);
            this.panelRegCamTbl.ResumeLayout(false);
            this.panelCtls.ResumeLayout(false);
            this.panelPass.ResumeLayout(false);
            this.panelPass.PerformLayout();
            this.panelUser.ResumeLayout(false);
            this.panelUser.PerformLayout();
            this.panelMaker.ResumeLayout(false);
            this.panelCamTitle.ResumeLayout(false);
            this.panelCamTitle.PerformLayout();
            this.panelModel.ResumeLayout(false);
            this.panelPortNo.ResumeLayout(false);
            this.panelPortNo.PerformLayout();
            this.panelComp.ResumeLayout(false);
            this.panelAddr.ResumeLayout(false);
            this.panelAddr.PerformLayout();
            this.panelGroup.ResumeLayout(false);
            this.panelTmZone.ResumeLayout(false);
            this.panelPageLink.ResumeLayout(false);
            this.panelPageLink.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

        #region Controls
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        /// <summary>
        /// Holds the header labels, the hidden template row and the CamRowNum row panels that Load
        /// adds.
        /// </summary>
        private System.Windows.Forms.Panel panelRegCamTbl;
        private Bus.AdminConsole.AcForms.LabelExt labelCh;
        private Bus.AdminConsole.AcForms.LabelExt labelPortNo;
        private Bus.AdminConsole.AcForms.LabelExt labelAddr;
        private Bus.AdminConsole.AcForms.LabelExt labelComp;
        private Bus.AdminConsole.AcForms.LabelExt labelModel;
        private Bus.AdminConsole.AcForms.LabelExt labelMaker;
        private Bus.AdminConsole.AcForms.LabelExt labelTmZone;
        private Bus.AdminConsole.AcForms.LabelExt labelUser;
        private Bus.AdminConsole.AcForms.LabelExt labelCamTitle;
        private Bus.AdminConsole.AcForms.LabelExt labelGroup;
        /// <summary>
        /// Template number label. Only its clones show entry numbers, which ChangeItemPage rewrites
        /// on every page change.
        /// </summary>
        private Bus.AdminConsole.AcForms.LabelExt labelChNo;
        private System.Windows.Forms.Panel panelMaker;
        private System.Windows.Forms.Panel panelUser;
        private Bus.AdminConsole.AcForms.TextBoxExt txtUser;
        private System.Windows.Forms.Panel panelCamTitle;
        private Bus.AdminConsole.AcForms.TextBoxExt txtCamTitle;
        private System.Windows.Forms.Panel panelPortNo;
        /// <summary>
        /// Template port box. Each row's copy is enabled or disabled per model in
        /// ModelComboBox_SelectedIndexChanged.
        /// </summary>
        private Bus.AdminConsole.AcForms.TextBoxExt txtPortNo;
        private System.Windows.Forms.Panel panelAddr;
        private Bus.AdminConsole.AcForms.TextBoxExt txtAddr;
        private System.Windows.Forms.Panel panelTmZone;
        private Bus.AdminConsole.AcForms.ComboBoxExt comboTmZone;
        private System.Windows.Forms.Panel panelGroup;
        private Bus.AdminConsole.AcForms.ComboBoxExt comboGroup;
        private System.Windows.Forms.Panel panelComp;
        /// <summary>
        /// Template compression combo. Load also uses it as scratch, clearing and refilling it for
        /// each model while building m_CmbItemModelComps.
        /// </summary>
        private Bus.AdminConsole.AcForms.ComboBoxExt comboComp;
        private System.Windows.Forms.Panel panelModel;
        /// <summary>
        /// Template model combo. Load uses it as scratch while building m_CmbItemMakerModels and
        /// finally leaves the default maker's models in it.
        /// </summary>
        private Bus.AdminConsole.AcForms.ComboBoxExt comboModel;
        /// <summary>
        /// Template maker combo, filled in Load with all makers. It stays out of sight inside the
        /// hidden template row, and only its clones take input.
        /// </summary>
        private Bus.AdminConsole.AcForms.ComboBoxExt comboMaker;
        /// <summary>
        /// Container for the four page links, placed beside the Save and Cancel buttons.
        /// </summary>
        private System.Windows.Forms.Panel panelPageLink;
        private System.Windows.Forms.LinkLabel linkLabelPage4;
        private System.Windows.Forms.LinkLabel linkLabelPage3;
        private System.Windows.Forms.LinkLabel linkLabelPage2;
        /// <summary>
        /// Link for page 0. Its Tag and its place in m_LnkLabels are set in the constructor.
        /// </summary>
        private System.Windows.Forms.LinkLabel linkLabelPage1;
        /// <summary>
        /// Template row holding one set of row controls. The constructor hides it, and Load copies
        /// its layout and controls once per screen row.
        /// </summary>
        private System.Windows.Forms.Panel panelCtls;
        private System.Windows.Forms.Panel panelPass;
        private Bus.AdminConsole.AcForms.TextBoxExt txtPass;
        private Bus.AdminConsole.AcForms.LabelExt labelPass;
        #endregion
    }
}
