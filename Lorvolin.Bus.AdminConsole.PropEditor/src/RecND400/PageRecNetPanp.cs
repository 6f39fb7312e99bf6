/*
=======================================================================
 プロパティ名   ：net panp 設定画面
 file           ：PageRecNetPanp.cs
=======================================================================
*/

#region Using ディレクティブ
using System;
using System.Windows.Forms;
using System.Drawing;

using Lorvolin.Bus.AdminConsole;
using Lorvolin.Bus.AdminConsole.PropEditor;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcCommon;
using System.ComponentModel;
#endregion

//--------------------------------------------------------------------------
//  * class PageRecNetPanp
//--------------------------------------------------------------------------
namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    /// <summary>
    /// A settings page that edits a port number, a retry count picked from a fixed option list, and
    /// a table of destination mail addresses, all held in MainApp.PropRec under property ids 307,
    /// 308, 309 and 310. On load it reads the stored values into the controls and takes the array
    /// length of 310 into m_cntNetAddress, which caps the address list. Add, edit and delete write
    /// to PropRec at once and set IsChanged, then rebuild the list with WriteToAdrList. Port and
    /// retry values are written back only in SaveProperties, after CheckValue accepts both. The
    /// current selection decides whether the Edit and Delete buttons are enabled.
    /// </summary>
    public class PageRecNetPanp : CommonPageSetup
    {

        #region 列挙子
        /// <summary>
        /// 単語id値
        /// </summary>
        protected enum WordIds
        {
            /// <summary>
            /// Each value is a word id passed to MainApp.WordCtrl.GetWord in the constructor to get
            /// the label text for the current language; Dummy is not looked up here.
            /// </summary>
            Dummy = 0,
            /// <summary>ポート番号</summary>
            PortNum = 2274001,
            /// <summary>リトライ回数</summary>
            RetryTimes = 2274002,
            /// <summary>送信先メールアドレス</summary>
            ToAdr = 2274003,
            /// <summary>追加</summary>
            Add = 3000004,
            /// <summary>編集</summary>
            Edit = 3000005,
            /// <summary>削除</summary>
            Del = 3000006,
            /// <summary>[No.]</summary>
            ListNo = 2212010,
            /// <summary>[送信先メールアドレス]</summary>
            ListAdr = 2251005,
        }

        /// <summary>
        /// リストビューのコントロールサイズ定義
        /// </summary>
        protected enum ListViewSize
        {
            /// <summary>
            /// Values are column widths in pixels, applied in the constructor through the ColNo
            /// indexes.
            /// </summary>
            Dummy = 0,
            /// <summary>[No.]</summary>
            SeqNo = 70,
            /// <summary>[送信先メールアドレス]</summary>
            Address = 210
        }

        /// <summary>
        /// リストビュー列インデックス
        /// </summary>
        protected enum ColNo
        {
            /// <summary>[No.]</summary>
            SeqNo = 0,
            /// <summary>[送信先メールアドレス]</summary>
            Address = 1
        }
        #endregion

        #region フィールド
        /// <summary>最大送信先メールアドレス数</summary>
        int m_cntNetAddress;

        private System.Windows.Forms.Panel panelPortNum;
        private Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt txtPortNum;
        private System.Windows.Forms.Label labelPortNum;
        private System.Windows.Forms.Panel panelRetryTimes;
        private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboRetryTimes;
        private System.Windows.Forms.Label labelRetryTimes;
        private System.Windows.Forms.Panel panelToAdr;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListView lstVwToAdr;
        private System.Windows.Forms.Label labelToAdr;
        private System.Windows.Forms.Label labelListNum;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion


        #region メソッド
        /// <summary>
        /// コンストラクタ（フォームデザイナがサポートする唯一のコンストラクタ）
        /// </summary>
        public PageRecNetPanp()
        {
            // Must run first so the labels, buttons and list exist before their text and columns
            // are set below.
            InitializeComponent();

            // 単語帳情報を設定
            labelPortNum.Text = MainApp.WordCtrl.GetWord((int)WordIds.PortNum);
            labelRetryTimes.Text = MainApp.WordCtrl.GetWord((int)WordIds.RetryTimes);
            labelToAdr.Text = MainApp.WordCtrl.GetWord((int)WordIds.ToAdr);
            btnAdd.Text = MainApp.WordCtrl.GetWord((int)WordIds.Add);
            btnEdit.Text = MainApp.WordCtrl.GetWord((int)WordIds.Edit);
            btnDel.Text = MainApp.WordCtrl.GetWord((int)WordIds.Del);

            // リストビューの設定
            lstVwToAdr.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListNo));
            // Columns are added in ColNo order, so the index-based widths on the next lines land
            // on the right column; adding them in another order would swap the widths.
            lstVwToAdr.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListAdr));
            lstVwToAdr.Columns[(int)ColNo.SeqNo].Width = (int)ListViewSize.SeqNo;
            lstVwToAdr.Columns[(int)ColNo.Address].Width = (int)ListViewSize.Address;
        }

        /// <summary>
        /// 言語に応じたフォントとドロップダウン幅を画面に適用する。
        /// </summary>
        protected override void ApplyStandardFormProperty()
        {
            // 各コンポーネントにFontを適用する
            if ( (AcCommon.WordingCtrl.LanguageType.Vietnamese == AcCommon.SharedInstance.Language) ||
                 (AcCommon.WordingCtrl.LanguageType.Thai == AcCommon.SharedInstance.Language) )
            {
                // Vietnamese and Thai get the standard font one point smaller; the dropdown width
                // of 500 is the same in both branches.
                UpdateFontAll(this,AcCommon.SharedInstance.StdFontFaceName,AcCommon.SharedInstance.StdFontSize - 1);
                // ドロップダウンリストの幅を設定する.
                SetComboboxProperties(this, 500);
            }
            else
            {
                UpdateFontAll(this,AcCommon.SharedInstance.StdFontFaceName,AcCommon.SharedInstance.StdFontSize);
                // ドロップダウンリストの幅を設定する.
                SetComboboxProperties(this, 500);
            }
        }

        /// <summary>
        /// 画面表示時のイベント処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">発生イベント引数</param>
        private void PageRecNetPanp_Load(object sender, EventArgs e)
        {
            int intVal=0; // 汎用設定値

            // プロパティからの設定値読込と設定反映
            CommonControl.SetTextProperty(307, txtPortNum);   // ポート番号
            // Reset before the read, so the field shows 0 if GetValue leaves the ref value
            // untouched.
            intVal = 0;
            MainApp.PropRec.GetValue(307, ref intVal);
            txtPortNum.Text = intVal.ToString();

            int[] val = null;
            int propId;
            propId = 308;   // リトライ回数

            #region コンボボックスの項目追加

            // GetOption fills val with the allowed retry values; each one becomes a combo item
            // pairing the internal value with its display text from GetString.
            MainApp.PropRec.GetOption(propId, ref val);
            int idx;
            for (idx = 0; idx < val.Length; idx++)
            {
                comboRetryTimes.Add(val[idx], MainApp.PropRec.GetString(propId, val[idx]));
            }
            #endregion

            //Retrunで指定された値をコンボボックスに反映する
            intVal = 0;
            MainApp.PropRec.GetValue(308, ref intVal);
            // Selects the option whose internal value equals the stored retry count.
            comboRetryTimes.SetInternalVal(intVal);

            // 最大送信先メールアドレス数を取得
            MainApp.PropRec.GetArrayLength(310, ref m_cntNetAddress);

            // 送信先メールアドレスリストを更新
            WriteToAdrList();

            // ボタンを下記フラグで初期化
            btnEdit.Enabled = false;
            // No row is selected after the list is rebuilt, so Edit and Delete start disabled
            // until SelectedIndexChanged enables them.
            btnDel.Enabled = false;

        }

        /// <summary>
        /// [追加]ボタン押下時
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">発生イベント引数</param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            var frmAdd = new NetPanpForm();

            // Takes the slot index for the new entry. WriteToAdrList disables Add once every one
            // of the m_cntNetAddress slots is used, so this runs only while the list has room.
            int seqNum = CommonControl.GetSmallestNum(310);   // 出力順序番号
            frmAdd.Index = seqNum;

            //キャンセルボタン押下時
            if (DialogResult.Cancel == frmAdd.ShowDialog())
            {
                // On cancel the dialog is disposed and nothing is stored.
                frmAdd.Dispose();                // リソース開放
                return;
            }

            // [出力先アドレス]
            String tmpVal = null;
            // Reads what the slot already holds; the write and IsChanged happen only when the
            // entered address differs, so an identical entry leaves the change flag alone.
            MainApp.PropRec.GetValue(309, seqNum,ref tmpVal);
            if (frmAdd.Address != tmpVal)
            {
                MainApp.PropRec.SetValue(309, seqNum, frmAdd.Address);
                MainApp.PropRec.IsChanged = true;
            }

            // リソース開放
            frmAdd.Dispose();

            // 送信先メールアドレスリストを更新
            WriteToAdrList();

            // The rebuild cleared the selection, so the row tagged with the new slot index is
            // selected again.
            SetLineHighlight(seqNum);
        }

        /// <summary>
        /// [編集]ボタン押下時
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">発生イベント引数</param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // 編集対象のメールアドレスを取得
            if (0 >= lstVwToAdr.SelectedItems.Count)
            {
                // abort processing
                return;
            }
            // Only the first selected row is edited; Edit is enabled only when exactly one row is
            // selected.
            var aListItem = lstVwToAdr.SelectedItems[0];
            // Tag holds the slot index set in WriteToAdrList, not the row position, so gaps from
            // empty slots do not matter here.
            int tblNum = (Int32)aListItem.Tag;
            var frmEdit = new NetPanpForm();

            frmEdit.Index = tblNum;

            String tmpVal = null;
            MainApp.PropRec.GetValue(309, tblNum, ref tmpVal);
            // Prefills the dialog with the stored address; tmpVal is kept to compare with the
            // result.
            frmEdit.Address = tmpVal;

            //キャンセルボタン押下時
            if (DialogResult.Cancel == frmEdit.ShowDialog())
            {
                frmEdit.Dispose();                // リソース開放
                return;
            }

            // [出力先アドレス]
            if (frmEdit.Address != tmpVal)
            {
                // Written only when the address changed, so reopening and confirming without edits
                // does not mark the properties as changed.
                MainApp.PropRec.SetValue(309, tblNum, frmEdit.Address);
                MainApp.PropRec.IsChanged = true;
            }

            // リソース開放
            frmEdit.Dispose();

            // 送信先メールアドレスリストを更新
            WriteToAdrList();

            // The rebuild cleared the selection, so the edited row is selected and focused again.
            SetLineHighlight(tblNum);
        }

        /// <summary>
        /// リストビュー項目選択時
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">発生イベント引数</param>
        private void lstVwToAdr_SelectedIndexChanged(object sender, EventArgs e)
        {
            //　選択中の項目が1つの場合
            if(1 == ((ListView)sender).SelectedItems.Count)
            {
                // 編集ボタンを有効化する
                btnEdit.Enabled = true;
            }
            else
            {
                // 編集ボタンを無効化する
                btnEdit.Enabled = false;
            }

            // 選択中の項目が1つでもある場合
            if(0 < ((ListView)sender).SelectedItems.Count)
            {
                // 削除ボタンを有効化する
                btnDel.Enabled = true;
            }
            else
            {
                // 削除ボタンを無効化する
                btnDel.Enabled = false;
            }

        }

        /// <summary>
        /// [削除]ボタン押下
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">発生イベント引数</param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // 削除対象を選ばれていない場合
            if (0 >= lstVwToAdr.SelectedItems.Count)
            {
                return;
            }

            // 削除確認メッセージボックスを表示
            if (DialogResult.No == CommonControl.ShowConfirmDeleteMsgBox(this))
            {
                // The user declined the delete, so nothing is erased.
                return;
            }

            int intVal;
            var count = lstVwToAdr.SelectedItems.Count;
            // Walks the selected rows from last to first and erases slot 310 at each row's Tag.
            // The list is rebuilt only after the loop, so SelectedItems stays stable while it
            // runs. Example: rows tagged 2 and 5 give Erase(310, 5) and then Erase(310, 2).
            for (; count > 0; count--)
            {
                var selItem = lstVwToAdr.SelectedItems[count - 1];
                intVal = (Int32)selItem.Tag;
                MainApp.PropRec.Erase(310, intVal);
                MainApp.PropRec.IsChanged = true;
            }

            // 送信先メールアドレスリストを更新
            WriteToAdrList();

            // ボタンを下記フラグで初期化
            btnEdit.Enabled = false;
            // The rebuilt list has no selection, so both buttons are disabled to match.
            btnDel.Enabled = false;

        }

        /// <summary>
        /// 送信先メールアドレスのリストを表示する。
        /// </summary>
        protected void WriteToAdrList()
        {
            bool blIsEmpty;

            // The list is rebuilt from PropRec on every call, so it always shows the stored state,
            // not earlier edits to the control.
            lstVwToAdr.Items.Clear();

            ListViewItem item = null;

            // Checks slots 0 to m_cntNetAddress - 1 and skips empty ones, so [No.] follows the
            // slot index and can have gaps. Example: with only slots 0 and 3 used, the rows show
            // No. 1 and 4 with tags 0 and 3, and the count label reads "2 / " and the maximum.
            for (var i = 0; i < m_cntNetAddress; i++)
            {
                blIsEmpty = true;
                // Preset to true, so a slot is skipped if IsEmpty leaves the flag unchanged.
                MainApp.PropRec.IsEmpty(310, i, ref blIsEmpty);
                if (blIsEmpty)
                {
                    continue;
                }

                var seqNo = String.Format("{0}", (i + 1));   // [No.]

                item = new ListViewItem(seqNo);
                // The slot index is kept on the row so edit, delete and SetLineHighlight can map
                // the row back to PropRec.
                item.Tag = i;
                lstVwToAdr.Items.Add(item);

                // [送信先メールアドレス]
                string tmpVal = null;
                // The address comes from property 309 at the same slot index and fills the second
                // column.
                MainApp.PropRec.GetValue(309, i, ref tmpVal);
                item.SubItems.Add(tmpVal);
            }

            //リストビューの表示数を表示する
            labelListNum.Text = String.Format("{0:d} / {1:d}", lstVwToAdr.Items.Count, m_cntNetAddress);

            //リストビューのレコードが最大設定数の場合
            if (m_cntNetAddress == lstVwToAdr.Items.Count)
            {
                // [追加]ボタンを無効化する
                btnAdd.Enabled = false;
            }
            else
            {
                // [追加]ボタンを有効化する
                btnAdd.Enabled = true;
            }
        }

        /// <summary>
        /// Finds the row whose Tag equals the given slot index, then selects and focuses it; if no
        /// row matches, nothing changes. Tags are unique because WriteToAdrList adds each slot at
        /// most once.
        /// </summary>
        protected void SetLineHighlight(int tblNum)
        {
            int listNo = -1;
            for (int i = 0; i < lstVwToAdr.Items.Count; i++)
            {
                if (tblNum == (int)lstVwToAdr.Items[i].Tag)
                {
                    listNo = i;
                }
            }
            if (-1 != listNo)
            {
                lstVwToAdr.Items[listNo].Selected = true;
                lstVwToAdr.Items[listNo].Focused = true;
            }
        }

        /// <summary>
        /// 画面で設定した内容をバリュークラスオブジェクトに格納する。格納不適切な場合はエラーダイアログボックスを表示し、処理を中止する。
        /// </summary>
        /// <returns></returns>
        public override bool SaveProperties()
        {
            int rtn = 0;    // リターンコード

            #region [ポート番号]入力内容のチェック

            // CheckValue returns 0 for a valid value; any other code is shown by
            // CommonControl.Error and the save stops before anything is written.
            rtn = MainApp.PropRec.CheckValue(307, txtPortNum.Text);
            if (0 != rtn)
            {
                CommonControl.Error(this, txtPortNum, rtn );
                return false;
            }

            #endregion


            #region [リトライ回数]入力内容のチェック

            // The retry count is checked by its internal value, not its display text.
            rtn = MainApp.PropRec.CheckValue(308, comboRetryTimes.GetInternalVal());

            if (0 != rtn)
            {
                CommonControl.Error(this, comboRetryTimes, rtn );
                return false;
            }
            #endregion

            // Nothing is written until both checks pass, so a rejected retry count leaves the port
            // unwritten too. addrNum is reused to hold the stored port and then the stored retry
            // count.
            int addrNum = 0;
            MainApp.PropRec.GetValue(307, ref addrNum);
            if (Int32.Parse(txtPortNum.Text) != addrNum)
            {
                MainApp.PropRec.SetValue(307, Int32.Parse(txtPortNum.Text));
                MainApp.PropRec.IsChanged = true;
            }

            MainApp.PropRec.GetValue(308, ref addrNum);
            // As with the port, the value is written and IsChanged set only when the selection
            // differs from what is stored.
            if (comboRetryTimes.GetInternalVal() != addrNum)
            {
                MainApp.PropRec.SetValue(308, comboRetryTimes.GetInternalVal());
                MainApp.PropRec.IsChanged = true;
            }

            // True means both values are valid and are stored or left unchanged.
            return true;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components only on an explicit dispose, then lets the base
            // class release the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support.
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
            this.panelPortNum.TabIndex = 6;
            //
            // txtPortNum
            //
            this.txtPortNum.EnableCopyPaste = true;
            this.txtPortNum.LimitedMode = true;
            this.txtPortNum.Location = new System.Drawing.Point(295, 6);
            this.txtPortNum.Name = "txtPortNum";
            this.txtPortNum.Size = new System.Drawing.Size(130, 20);
            this.txtPortNum.TabIndex = 4;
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
            this.labelPortNum.TabIndex = 12;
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
            this.panelRetryTimes.TabIndex = 11;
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
            this.comboRetryTimes.TabIndex = 13;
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
            this.labelRetryTimes.TabIndex = 12;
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
            this.panelToAdr.TabIndex = 12;
            //
            // labelListNum
            //
            this.labelListNum.AutoSize = true;
            this.labelListNum.Location = new System.Drawing.Point(15, 261);
            this.labelListNum.Name = "labelListNum";
            this.labelListNum.Size = new System.Drawing.Size(43, 13);
            this.labelListNum.TabIndex = 32;
            this.labelListNum.Text = "0 / 64";
            //
            // btnDel
            //
            this.btnDel.BackColor = System.Drawing.SystemColors.Control;
            this.btnDel.Location = new System.Drawing.Point(571, 154);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(96, 23);
            this.btnDel.TabIndex = 4;
            this.btnDel.Text = "削除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            //
            // btnEdit
            //
            this.btnEdit.BackColor = System.Drawing.SystemColors.Control;
            this.btnEdit.Location = new System.Drawing.Point(571, 97);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(96, 23);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.Text = "編集";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            //
            // btnAdd
            //
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.Location = new System.Drawing.Point(571, 40);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(96, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "追加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            //
            // lstVwToAdr
            //
            this.lstVwToAdr.FullRowSelect = true;
            this.lstVwToAdr.HideSelection = false;
            this.lstVwToAdr.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstVwToAdr.Location = new System.Drawing.Point(15, 40);
            this.lstVwToAdr.Name = "lstVwToAdr";
            this.lstVwToAdr.Size = new System.Drawing.Size(550, 218);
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
            this.labelToAdr.TabIndex = 12;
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
