/*
 * Shows and edits the port number, the retry count and a list of destination address slots held in
 * MainApp.PropRec. On Load the page reads the current values, takes the slot count from TblToAdr's
 * array length into m_cntNetAddress and builds the list from it. The add, edit and delete buttons
 * write to the property store right away through NetPanpForm dialogs or Erase, then rebuild the
 * list. Port and retry values are written only when SaveProperties passes validation. Each list
 * row's Tag holds its zero-based slot index, and the edit, delete and highlight code read that
 * index back.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Lorvolin.Bus.AdminConsole.AcForms;
    using Lorvolin.Bus.AdminConsole.PropEditor.RecND400;

    /// <summary>
    /// 録画画面設定NET_PANP設定画面
    /// </summary>
    public class PageRecNetPanp : CommonPageSetup
    {
        /// <summary>
        /// 一覧の番号列・アドレス列
        /// </summary>
        protected enum ColNo
        {
            /// <summary>連番番号</summary>
            SeqNo       = 0,    // No.

            /// <summary>アドレス</summary>
            Address     = 1     // アドレス
        };

        /// <summary>
        /// 一覧の列長
        /// </summary>
        protected enum ListViewSize
        {
            /// <summary>Dummy</summary>
            Dummy       = 0,
            /// <summary>
            /// Column widths in pixels, applied in the constructor by casting these values to int.
            /// </summary>
            SeqNo       = 70,   // No.
            Address     = 210   // アドレス
        };

        /// <summary>テーブル番号：ポート番号</summary>
        private const int TblPortNum    = 307;

        /// <summary>テーブル番号：リトライ回数</summary>
        private const int TblRetryTimes = 308;

        /// <summary>テーブル番号：送信先メールアドレス</summary>
        private const int TblToAdr      = 310;

        /// <summary>テーブル番号：アドレス</summary>
        private const int TblNetAdr     = 309;

        /// <summary>電文ID</summary>
        protected enum WordIds
        {
            /// <summary>Dummy</summary>
            Dummy       = 0,
            /// <summary>
            /// Each value is a key passed to MainApp.WordCtrl.GetWord to fetch the display text for
            /// a label, button or column header.
            /// </summary>
            PortNum     = 2274005,  // ポート番号
            RetryTimes  = 2274002,  // リトライ回数
            ToAdr       = 2274003,  // 送信先メールアドレス
            Add         = 3000004,  // 追加
            Edit        = 3000005,  // 編集
            Del         = 3000006,  // 削除
            ListNo      = 2212010,  // No.
            ListAdr     = 2251005   // アドレス
        };

        /// <summary>ネットワーク障害通知　E-mail先アドレス数</summary>
        private int m_cntNetAddress = 0;

        // ----- ↓ここからデザイナで作成したコードです ↓ -----
        #region "designer code"

        /// <summary>アドレス・ポート番号</summary>
        private Panel           panelPortNum;

        /// <summary>ポート番号</summary>
        private TextBoxExt      txtPortNum;

        /// <summary>ポート番号ラベル</summary>
        private Label           labelPortNum;

        /// <summary>リトライ回数</summary>
        private Panel           panelRetryTimes;

        /// <summary>リトライ回数コンボボックス</summary>
        private ComboBoxExt     comboRetryTimes;

        /// <summary>リトライ回数ラベル</summary>
        private Label           labelRetryTimes;

        /// <summary>送信先メールアドレス</summary>
        private Panel           panelToAdr;

        /// <summary>削除ボタン</summary>
        private Button          btnDel;

        /// <summary>編集ボタン</summary>
        private Button          btnEdit;

        /// <summary>追加ボタン</summary>
        private Button          btnAdd;

        /// <summary>送信先メールアドレス一覧</summary>
        private ListView        lstVwToAdr;

        /// <summary>送信先メールアドレスラベル</summary>
        private Label           labelToAdr;

        /// <summary>送信先メールアドレス設定数</summary>
        private Label           labelListNum;

        /// <summary>
        /// コンポーネント要求されたデザイナ変数。
        /// </summary>
        private IContainer components = null;
        #endregion
        // ----- ↑ここまでデザイナで作成したコードです ↑ ----

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PageRecNetPanp()
        {
            // ---- VS.NET Win フォーム デザイナでサポートされるメソッド ----
            this.InitializeComponent();
            // -- ユーザがディスプレイ上に表示される文字を変更時ここまでに実施 --

            // ----- ラベルテキスト名を変換 -----
            this.labelPortNum.Text      = MainApp.WordCtrl.GetWord((int)WordIds.PortNum);
            // The designer sets Japanese default texts, and these assignments replace them with
            // the texts returned by GetWord.
            this.labelRetryTimes.Text   = MainApp.WordCtrl.GetWord((int)WordIds.RetryTimes);
            this.labelToAdr.Text        = MainApp.WordCtrl.GetWord((int)WordIds.ToAdr);
            this.btnAdd.Text            = MainApp.WordCtrl.GetWord((int)WordIds.Add);
            this.btnEdit.Text           = MainApp.WordCtrl.GetWord((int)WordIds.Edit);
            this.btnDel.Text            = MainApp.WordCtrl.GetWord((int)WordIds.Del);

            // ----- 送信先メールアドレスの一覧を作成 -----
            this.lstVwToAdr.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListNo));
            // Columns are added in the order No. then address, so their indices 0 and 1 match
            // ColNo.SeqNo and ColNo.Address used just below.
            this.lstVwToAdr.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListAdr));
            this.lstVwToAdr.Columns[(int)ColNo.SeqNo].Width   =
                    (int)ListViewSize.SeqNo;
            this.lstVwToAdr.Columns[(int)ColNo.Address].Width =
                    (int)ListViewSize.Address;

            return;
        }

        /// <summary>
        /// 画面が表示される直前
        /// </summary>
        /// <param name="sender">イベントを送信した object</param>
        /// <param name="e">イベント データを格納している EventArgs</param>
        private void PageRecNetPanp_Load(object sender, EventArgs e)
        {
            // ----- プロパティを参照して表示 -----
            CommonControl.SetTextProperty((int)TblPortNum, this.txtPortNum);
            // SetTextProperty configures the text box from the port-number table entry before the
            // stored value is shown as plain decimal text.
            int           setVal = 0;
            MainApp.PropRec.GetValue((int)TblPortNum, ref setVal);
            this.txtPortNum.Text = setVal.ToString();

            // GetOption fills optLst with the allowed retry values; each value is added to the
            // combo together with the display string the store gives for it.
            int[]           optLst  = null;
            int             tblNo   = (int)TblRetryTimes;
            MainApp.PropRec.GetOption(tblNo, ref optLst);
            for (int idx = 0; idx < optLst.Length; idx++) {
                this.comboRetryTimes.Add(
                    optLst[idx], MainApp.PropRec.GetString(tblNo, optLst[idx]));
            }
            // setVal is reused here and now holds the stored retry value, which selects the
            // matching combo entry.
            MainApp.PropRec.GetValue((int)TblRetryTimes, ref setVal);
            this.comboRetryTimes.SetInternalVal(setVal);

            //----- 「送信先メールアドレス」の設定数を取得して表示 -----
            MainApp.PropRec.GetArrayLength((int)TblToAdr, ref m_cntNetAddress);
            // m_cntNetAddress must be set before this call, because WriteToAdrList walks slots 0
            // to m_cntNetAddress - 1.
            this.WriteToAdrList();

            // ----- 一覧選択なしに設定して編集・削除ボタン無効に -----
            this.btnEdit.Enabled   = false;
            // Nothing is selected after the rebuild, so edit and delete start disabled until
            // SelectedIndexChanged turns them on.
            this.btnDel.Enabled    = false;
        }

        /// <summary>
        /// 追加ボタン
        /// </summary>
        /// <param name="sender">イベントを送信した object</param>
        /// <param name="e">イベント データを格納している EventArgs</param>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            // ----- 追加画面表示 -----
            NetPanpForm frmAdd = new NetPanpForm();
            // The number from GetSmallestNum for TblToAdr serves as the dialog's Index and as the
            // slot the new address is written to.
            int smTbl = CommonControl.GetSmallestNum((int)TblToAdr);  // 最小No.取得
            frmAdd.Index = smTbl;                                       // テーブル番号格納
            // On Cancel the dialog is disposed and the property store is left untouched.
            if (DialogResult.Cancel == frmAdd.ShowDialog()) {
                frmAdd.Dispose();
                return;
            }

            // ----- テーブルの「ネットワーク障害通知 アドレス」を更新前確認 -----
            string  adr = null;
            // The address is written only if it differs from what the slot already holds.
            MainApp.PropRec.GetValue((int)TblNetAdr, smTbl, ref adr);
            if (frmAdd.Address != adr) {
                // ----- アドレス設定 -----
                MainApp.PropRec.SetValue((int)TblNetAdr, smTbl, frmAdd.Address);
            }

            // ----- 格納用フォーム破棄 -----
            frmAdd.Dispose();

            // ----- 一覧の最新化と、再選択・編集ボタン有効化 --
            this.WriteToAdrList();
            // Rebuilding the list clears it, so the new slot's row is selected again here, which
            // lets the selection handler enable the buttons.
            this.SetLineHighlight(smTbl);

            return;
        }

        /// <summary>
        /// 編集ボタン
        /// </summary>
        /// <param name="sender">イベントを送信した object</param>
        /// <param name="e">イベント データを格納している EventArgs</param>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            // ----- 一覧が選択済みか判断 -----
            if (0 >= this.lstVwToAdr.SelectedItems.Count) {
                // Guards against a click with no selection; the edit button is normally enabled
                // only when exactly one row is selected.
                return;
            }

            // ----- 編集画面に渡す値を取得・画面表示 -----
            ListViewItem edtLine = this.lstVwToAdr.SelectedItems[0];
            // The Tag set in WriteToAdrList gives the slot index of the chosen row.
            int edtTable = (int)edtLine.Tag;
            NetPanpForm frmEdit = new NetPanpForm();
            frmEdit.Index = edtTable;                                   // テーブル番号格納
            // ----- 現在の「アドレス」をフォームに渡す ----
            string  edtAdr = null;
            MainApp.PropRec.GetValue((int)TblNetAdr, edtTable, ref edtAdr);
            // The current address is passed in so the dialog opens with it filled in, and it is
            // kept in edtAdr to detect a change afterwards.
            frmEdit.Address = edtAdr;
            if (DialogResult.Cancel == frmEdit.ShowDialog()) {
                frmEdit.Dispose();
                return;
            }

            // ----- テーブル「アドレス」書き込み・格納用フォーム破棄 -----
            if (frmEdit.Address != edtAdr) {
                // Writes and sets IsChanged only when the returned address differs, so leaving the
                // text as it was marks nothing changed.
                MainApp.PropRec.SetValue((int)TblNetAdr, edtTable, frmEdit.Address);
                MainApp.PropRec.IsChanged = true;
            }
            frmEdit.Dispose();

            // ----- 一覧の最新化 -----
            this.WriteToAdrList();
            // Reselects the edited row after the rebuild, if its slot is still listed.
            this.SetLineHighlight(edtTable);

            return;
        }

        /// <summary>
        /// 一覧セレクトチェンジ
        /// </summary>
        /// <param name="sender">イベントを送信した object</param>
        /// <param name="e">イベント データを格納している EventArgs</param>
        private void lstVwToAdr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ----- 編集ボタン -----
            if (1 == ((ListView)sender).SelectedItems.Count) {
                // １行選択のみ有効
                this.btnEdit.Enabled = true;
            } else {
                // 選択無し・複数行選択は無効
                this.btnEdit.Enabled = false;
            }
            // ----- 削除ボタン -----
            if (0 < ((ListView)sender).SelectedItems.Count) {
                // １行以上選択は複数一括削除可能
                this.btnDel.Enabled = true;
            } else {
                // 選択無しは無効
                this.btnDel.Enabled = false;
            }
            // Edit needs exactly one selected row, while delete accepts one or more, so a
            // multi-row selection enables delete only.
            return;
        }

        /// <summary>
        /// 削除ボタン
        /// </summary>
        /// <param name="sender">イベントを送信した object</param>
        /// <param name="e">イベント データを格納している EventArgs</param>
        private void btnDel_Click(object sender, System.EventArgs e)
        {
            // ----- 一覧が選択済みか判断 -----
            if (0 >= this.lstVwToAdr.SelectedItems.Count) {
                // Returns at once when no row is selected or when the user declines the
                // confirmation.
                return;
            }

            // ----- 削除しますか確認メッセージ -----
            if ( DialogResult.No == CommonControl.ShowConfirmDeleteMsgBox(this))
            { return; }

            // ----- 選択行数分、削除 -----
            for (int idx = this.lstVwToAdr.SelectedItems.Count; 0 < idx; idx--) {
                // Works from the last selected row back to the first and erases each row's slot in
                // TblToAdr, using the slot index stored in its Tag.
                ListViewItem delLine = this.lstVwToAdr.SelectedItems[idx - 1];
                int delTable = (int)delLine.Tag;
                MainApp.PropRec.Erase((int)TblToAdr, delTable);
                MainApp.PropRec.IsChanged = true;
            }

            // ----- 一覧の最新化と、編集・削除ボタン無効化 --
            this.WriteToAdrList();
            // After the rebuild nothing is selected, so both buttons are turned off to match.
            this.btnEdit.Enabled = false;
            this.btnDel.Enabled = false;

            return;
        }

        /// <summary>
        /// 送信先メールアドレス一覧を作成
        /// </summary>
        protected void WriteToAdrList()
        {
            // ----- 一覧作成 -----
            this.lstVwToAdr.Items.Clear();
            // Empty slots are skipped but keep their numbering. With 4 slots and slot 1 empty, the
            // rows show "1", "3", "4" with Tags 0, 2, 3.
            ListViewItem    line = null;
            for (int cnt = 0; cnt < m_cntNetAddress; cnt++) {
                // 空文字は設定無しなので表示抜き
                bool    empty = true;
                // Emptiness is tested on TblToAdr, while the address text shown comes from
                // TblNetAdr for the same slot index.
                MainApp.PropRec.IsEmpty((int)TblToAdr, cnt, ref empty);
                if (empty == true) {
                    continue;
                }

                // The displayed number is one-based (cnt + 1), while the Tag keeps the zero-based
                // slot index.
                line = new ListViewItem(String.Format("{0}", cnt + 1));
                line.Tag = cnt;
                this.lstVwToAdr.Items.Add(line);
                string  setAdd = null;
                MainApp.PropRec.GetValue((int)TblNetAdr, cnt, ref setAdd);
                line.SubItems.Add(setAdd);
            }

            // ----- 現在の件数表示 -----
            this.labelListNum.Text = String.Format("{0:d} / {1:d}",
                this.lstVwToAdr.Items.Count, m_cntNetAddress);
            // The label shows listed count over slot count, such as "3 / 4". Add is disabled only
            // when every slot is filled, for example 4 / 4.
            if (this.lstVwToAdr.Items.Count == m_cntNetAddress) {
                // 上限到達
                this.btnAdd.Enabled = false;
            } else {
                this.btnAdd.Enabled = true;
            }

            return;
        }

        /// <summary>
        /// 指定のテーブルに対応する行をカレントに
        /// </summary>
        /// <param name="tblNum">テーブル番号</param>
        protected void SetLineHighlight(int tblNum)
        {
            // Linear scan for the row whose Tag equals tblNum; if several matched, the last one
            // would win.
            int     cols = -1;
            for (int idx = 0; idx < this.lstVwToAdr.Items.Count; idx++) {
                if (tblNum == (int)this.lstVwToAdr.Items[idx].Tag) {
                    cols = idx;
                }
            }
            // When no row carries that slot, the method returns and the selection stays as it is.
            if (-1 == cols) {
                return;             // 指定行がないため
            }

            // Setting Selected raises the list's SelectedIndexChanged, so the edit and delete
            // buttons follow the new selection.
            this.lstVwToAdr.Items[cols].Selected   = true;
            this.lstVwToAdr.Items[cols].Focused    = true;

            return;
        }

        /// <summary>
        /// 保存可否の検査とプロパティの保存
        /// </summary>
        /// <returns>保存可否(true:可,false:不可)</returns>
        public override bool SaveProperties()
        {
            // Both fields are validated before anything is written, so a failure leaves the store
            // unchanged and returns false after CommonControl.Error reports the error on the
            // offending control.
            int    errCode= 0;
            // ----- ポート番号 -----
            errCode = MainApp.PropRec.CheckValue(
                            (int)TblPortNum, this.txtPortNum.Text);
            // A nonzero code from CheckValue is an error code, which is passed to
            // CommonControl.Error.
            if (0 != errCode) {
                CommonControl.Error(this, this.txtPortNum, errCode);
                return false;
            }

            // ----- リトライ回数 -----
            errCode = MainApp.PropRec.CheckValue(
                            (int)TblRetryTimes,
                            this.comboRetryTimes.GetInternalVal());
            if (0 != errCode) {
                CommonControl.Error(this, this.comboRetryTimes, errCode);
                return false;
            }

            // nowVal first holds the stored port and is then reused for the stored retry value.
            int     nowVal = 0;
            // ----- ポート番号 -----
            MainApp.PropRec.GetValue((int)TblPortNum, ref nowVal);
            // Int32.Parse relies on CheckValue having returned 0 for this same text above.
            // SetValue is called only when the parsed number differs from the stored one.
            if (Int32.Parse(this.txtPortNum.Text) != nowVal) {
                MainApp.PropRec.SetValue(
                    (int)TblPortNum, Int32.Parse(this.txtPortNum.Text));
            }

            // ----- リトライ回数変更確認 -----
            MainApp.PropRec.GetValue((int)TblRetryTimes, ref nowVal);
            // The combo's internal value is compared with the stored retry value and written only
            // on a difference.
            if (this.comboRetryTimes.GetInternalVal() != nowVal) {
                MainApp.PropRec.SetValue(
                    (int)TblRetryTimes, this.comboRetryTimes.GetInternalVal());
            }

            // True tells the caller that both values passed validation and any changes were
            // stored.
            return true;
        }

        /// <summary>
        /// 破棄処理
        /// </summary>
        /// <param name="disposing">マネージリソース入力(破棄[true],破棄不可[false])</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only when disposing is true, and the base class is
            // always asked to dispose afterwards.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelPortNum = new System.Windows.Forms.Panel();
            this.txtPortNum = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
            this.labelPortNum = new System.Windows.Forms.Label();
            this.panelRetryTimes = new System.Windows.Forms.Panel();
            this.comboRetryTimes = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelRetryTimes = new System.Windows.Forms.Label();
            this.panelToAdr = new System.Windows.Forms.Panel();
            this.labelListNum = new System.Windows.Forms.Label();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lstVwToAdr = new System.Windows.Forms.ListView();
            this.labelToAdr = new System.Windows.Forms.Label();
            this.panelPortNum.SuspendLayout();
            this.panelRetryTimes.SuspendLayout();
            this.panelToAdr.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPortNum
            // 
            this.panelPortNum.BackColor = MainApp.SettingColor;
            this.panelPortNum.Controls.Add(this.txtPortNum);
            this.panelPortNum.Controls.Add(this.labelPortNum);
            this.panelPortNum.Location = new System.Drawing.Point(18, 20);
            this.panelPortNum.Name = "panelPortNum";
            this.panelPortNum.Size = new System.Drawing.Size(675, 32);
            this.panelPortNum.TabIndex = 0;
            // 
            // txtPortNum
            // 
            this.txtPortNum.EnableCopyPaste = true;
            this.txtPortNum.LimitedMode = true;
            this.txtPortNum.Location = new System.Drawing.Point(295, 6);
            this.txtPortNum.Name = "txtPortNum";
            this.txtPortNum.Size = new System.Drawing.Size(130, 20);
            this.txtPortNum.TabIndex = 1;
            this.txtPortNum.ValidCharcters = "";
            // 
            // labelPortNum
            // 
            this.labelPortNum.BackColor = MainApp.TitleColor;
            this.labelPortNum.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelPortNum.ForeColor = System.Drawing.Color.White;
            this.labelPortNum.Location = new System.Drawing.Point(0, 0);
            this.labelPortNum.Name = "labelPortNum";
            this.labelPortNum.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelPortNum.Size = new System.Drawing.Size(280, 32);
            this.labelPortNum.TabIndex = 0;
            this.labelPortNum.Text = "ポート番号";
            this.labelPortNum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelRetryTimes
            // 
            this.panelRetryTimes.BackColor = MainApp.SettingColor;
            this.panelRetryTimes.Controls.Add(this.comboRetryTimes);
            this.panelRetryTimes.Controls.Add(this.labelRetryTimes);
            this.panelRetryTimes.Location = new System.Drawing.Point(18, 54);
            this.panelRetryTimes.Name = "panelRetryTimes";
            this.panelRetryTimes.Size = new System.Drawing.Size(675, 32);
            this.panelRetryTimes.TabIndex = 1;
            // 
            // comboRetryTimes
            // 
            this.comboRetryTimes.DropDownHeight = 465;
            this.comboRetryTimes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRetryTimes.FormattingEnabled = true;
            this.comboRetryTimes.IntegralHeight = false;
            this.comboRetryTimes.Location = new System.Drawing.Point(295, 6);
            this.comboRetryTimes.Name = "comboRetryTimes";
            this.comboRetryTimes.Size = new System.Drawing.Size(130, 21);
            this.comboRetryTimes.TabIndex = 1;
            // 
            // labelRetryTimes
            // 
            this.labelRetryTimes.BackColor = MainApp.TitleColor;
            this.labelRetryTimes.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelRetryTimes.ForeColor = System.Drawing.Color.White;
            this.labelRetryTimes.Location = new System.Drawing.Point(0, 0);
            this.labelRetryTimes.Name = "labelRetryTimes";
            this.labelRetryTimes.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelRetryTimes.Size = new System.Drawing.Size(280, 32);
            this.labelRetryTimes.TabIndex = 0;
            this.labelRetryTimes.Text = "リトライ回数";
            this.labelRetryTimes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelToAdr
            // 
            this.panelToAdr.BackColor = MainApp.SettingColor;
            this.panelToAdr.Controls.Add(this.labelListNum);
            this.panelToAdr.Controls.Add(this.btnDel);
            this.panelToAdr.Controls.Add(this.btnEdit);
            this.panelToAdr.Controls.Add(this.btnAdd);
            this.panelToAdr.Controls.Add(this.lstVwToAdr);
            this.panelToAdr.Controls.Add(this.labelToAdr);
            this.panelToAdr.Location = new System.Drawing.Point(18, 88);
            this.panelToAdr.Name = "panelToAdr";
            this.panelToAdr.Size = new System.Drawing.Size(675, 281);
            this.panelToAdr.TabIndex = 2;
            // 
            // labelListNum
            // 
            this.labelListNum.AutoSize = true;
            this.labelListNum.Location = new System.Drawing.Point(15, 261);
            this.labelListNum.Name = "labelListNum";
            this.labelListNum.Size = new System.Drawing.Size(43, 13);
            this.labelListNum.TabIndex = 5;
            this.labelListNum.Text = "0 / 64";
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.SystemColors.Control;
            this.btnDel.Location = new System.Drawing.Point(589, 154);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 4;
            this.btnDel.Text = "削除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.SystemColors.Control;
            this.btnEdit.Location = new System.Drawing.Point(589, 97);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.Text = "編集";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.Location = new System.Drawing.Point(589, 40);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "追加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lstVwToAdr
            // 
            this.lstVwToAdr.FullRowSelect = true;
            this.lstVwToAdr.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstVwToAdr.HideSelection = false;
            this.lstVwToAdr.Location = new System.Drawing.Point(15, 40);
            this.lstVwToAdr.Name = "lstVwToAdr";
            this.lstVwToAdr.Size = new System.Drawing.Size(564, 218);
            this.lstVwToAdr.TabIndex = 1;
            this.lstVwToAdr.UseCompatibleStateImageBehavior = false;
            this.lstVwToAdr.View = System.Windows.Forms.View.Details;
            this.lstVwToAdr.SelectedIndexChanged += new System.EventHandler(this.lstVwToAdr_SelectedIndexChanged);
            // 
            // labelToAdr
            // 
            this.labelToAdr.BackColor = MainApp.TitleColor;
            this.labelToAdr.ForeColor = System.Drawing.Color.White;
            this.labelToAdr.Location = new System.Drawing.Point(0, 0);
            this.labelToAdr.Name = "labelToAdr";
            this.labelToAdr.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelToAdr.Size = new System.Drawing.Size(675, 32);
            this.labelToAdr.TabIndex = 0;
            this.labelToAdr.Text = "送信先メールアドレス";
            this.labelToAdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PageRecNetPanp
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add(this.panelToAdr);
            this.Controls.Add(this.panelRetryTimes);
            this.Controls.Add(this.panelPortNum);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.Name = "PageRecNetPanp";
            this.Load += new System.EventHandler(this.PageRecNetPanp_Load);
            this.panelPortNum.ResumeLayout(false);
            this.panelPortNum.PerformLayout();
            this.panelRetryTimes.ResumeLayout(false);
            this.panelToAdr.ResumeLayout(false);
            this.panelToAdr.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
