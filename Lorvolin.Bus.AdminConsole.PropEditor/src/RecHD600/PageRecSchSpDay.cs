/*
 * Lists the special-day entries held in the shared recorder property store (MainApp.PropRec), lets
 * the user add, edit and delete them through SchSpDayForm, and keeps the buttons in step with the
 * selection and the table's capacity. The Load handler reads the slot count of property 153 into
 * m_nMaxDayCnt, which WriteListView uses as its loop bound; until then it is 0, so a rebuild shows
 * no rows, "0 / 0", and a disabled Add button. WriteListView stores each row's slot index in its
 * Tag, which edit, delete and SetLineHighlight read back. Edits go straight into PropRec and set
 * IsChanged, so SaveProperties has nothing left to write.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    using System;

    using System.Windows.Forms;

    public partial class PageRecSchSpDay : CommonPageSetup
    {
        /// <summary>
        /// Each value is a key passed to MainApp.WordCtrl.GetWord in the constructor to fetch the
        /// display text for the title, buttons and column headers.
        /// </summary>
        protected enum WordIds : int
        {
            Dummy = 0,              // Dummy

            SpDay	= 2242001,	// ページタイトル

            Add		= 3000004,  // 追加
            Edit	= 3000005,	// 編集
            Del		= 3000006,	// 削除

            ListViewNo		= 2212010,	// 列名No
            ListViewNDate	= 2242002,	// 列名日付
            ListViewNMode	= 2242003,	// 列名モード
        }

        // リストビューサイズ
        protected enum ListViewSize
        {
            Dummy = 0,
            /// <summary>
            /// Column widths in pixels, applied by column index through ListViewColNo; Data sizes
            /// the date column and Model the mode column.
            /// </summary>
            No    = 50,
            Data  = 130,
            Model = 130,
        }

        // リストビュー列番号
        protected enum ListViewColNo
        {
            /// <summary>
            /// These indices must match the order the constructor adds the columns: No, then date,
            /// then mode.
            /// </summary>
            No    = 0,
            Date  = 1,
            Mode  = 2,
        }

        // 最大設定数を持つ変数
        protected int m_nMaxDayCnt;

        public PageRecSchSpDay()
        {
            // Runs first because the controls it creates are used by every line below.
            this.InitializeComponent();

            //--------------------------------
            // 共通単語テーブルから読み込み
            //--------------------------------
            // タイトル
            this.labelSpDay.Text = MainApp.WordCtrl.GetWord((int)WordIds.SpDay);

            // ボタン
            this.btnAdd.Text    = MainApp.WordCtrl.GetWord((int)WordIds.Add);
            this.btnEdit.Text   = MainApp.WordCtrl.GetWord((int)WordIds.Edit);
            this.btnDel.Text    = MainApp.WordCtrl.GetWord((int)WordIds.Del);

            // リストビュー
            this.lstVwSetSpDay.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewNo));
            this.lstVwSetSpDay.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewNDate));
            this.lstVwSetSpDay.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewNMode));
            // Widths are set by index only after all three columns exist; indexing a column before
            // it is added would throw.
            this.lstVwSetSpDay.Columns[(int)ListViewColNo.No].Width   = (int)ListViewSize.No;
            this.lstVwSetSpDay.Columns[(int)ListViewColNo.Date].Width = (int)ListViewSize.Data;
            this.lstVwSetSpDay.Columns[(int)ListViewColNo.Mode].Width = (int)ListViewSize.Model;

            // Nothing is selected yet; lstVwSetSpDay_SelectedIndexChanged enables these later.
            this.btnEdit.Enabled         = false;
            this.btnDel.Enabled          = false;
        }

        //==============================
        // Event
        //==============================
        // 設定データに設定値を設定
        public override bool SaveProperties()
        {
            // Returns true without writing, because the button handlers have already written every
            // change into PropRec.
            return true;
        }
        //-----------------------
        // 追加ボタン
        //-----------------------
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // 設定できる番号のうち、いちばん若い番号を取得する
            int addIndex = Lorvolin.Bus.AdminConsole.PropEditor.CommonControl.GetSmallestNum(153);

            // SchSpDayFormに遷移する
            PropEditor.RecHD600.SchSpDayForm addForm = new SchSpDayForm();
            addForm.SpecialIndex = addIndex;

            // ShowDialog blocks until the form closes; only Cancel aborts, and any other result is
            // taken as accepted.
            DialogResult dr = addForm.ShowDialog();

            // キャンセルの場合は終了
            if ( dr == DialogResult.Cancel ){
                addForm.Dispose();
                return;
            }

            // nowValue is reused for the three reads; each property is written, and IsChanged set,
            // only when the form's value differs from the stored one.
            int nowValue = 0;						// 現在の値

            // 番組Dayプロパティの再設定
            MainApp.PropRec.GetValue( 149, addIndex, ref nowValue );
            if( addForm.SpecialMonth != nowValue )
            {
                MainApp.PropRec.SetValue( 149, addIndex, addForm.SpecialMonth );
                MainApp.PropRec.IsChanged = true;
            }

            MainApp.PropRec.GetValue( 150, addIndex, ref nowValue );
            if( addForm.SpecialDay != nowValue )
            {
                MainApp.PropRec.SetValue( 150, addIndex, addForm.SpecialDay );
                MainApp.PropRec.IsChanged = true;
            }

            // 機能モードプロパティの再設定
            MainApp.PropRec.GetValue( 152, addIndex, ref nowValue );
            if( addForm.SpecialDate != nowValue )
            {
                MainApp.PropRec.SetValue( 152, addIndex, addForm.SpecialDate );
                MainApp.PropRec.IsChanged = true;
            }

            // The form is disposed only after its values have been read.
            addForm.Dispose();
            WriteListView();
            // Must follow WriteListView, because SetLineHighlight searches the freshly rebuilt
            // rows by Tag.
            SetLineHighlight(addIndex);
        }

        //-----------------------
        // 編集ボタン
        //-----------------------
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // 選択されていない
            if( this.lstVwSetSpDay.SelectedItems.Count < 1 ){
                return;
            }

            ListViewItem item = this.lstVwSetSpDay.SelectedItems[0];
            // The Tag is the zero-based slot index that WriteListView stored on the row.
            int editIndex          = (int)item.Tag;

            // SchSpDayFormに遷移する
            PropEditor.RecHD600.SchSpDayForm editForm = new SchSpDayForm();
            editForm.SpecialIndex = editIndex;

            // 現在の値
            int monthValue = 0;
            // The stored values pre-fill the form and are kept in locals so that only fields the
            // user actually changed are written back after the dialog.
            MainApp.PropRec.GetValue( 149, editIndex, ref monthValue );
            editForm.SpecialMonth = monthValue;

            int dayValue = 0;
            MainApp.PropRec.GetValue( 150, editIndex, ref dayValue );
            editForm.SpecialDay = dayValue;

            // 機能モードプロパティの取得
            int modeValue = 0;
            MainApp.PropRec.GetValue( 152, editIndex, ref modeValue );
            editForm.SpecialDate = modeValue;

            DialogResult dr = editForm.ShowDialog();
            // キャンセルの場合は終了
            if ( dr == DialogResult.Cancel ) {
                editForm.Dispose();
                return;
            }

            if( editForm.SpecialMonth != monthValue )
            {
                MainApp.PropRec.SetValue( 149, editIndex, editForm.SpecialMonth );
                MainApp.PropRec.IsChanged = true;
            }

            if( editForm.SpecialDay != dayValue )
            {
                MainApp.PropRec.SetValue( 150, editIndex, editForm.SpecialDay );
                MainApp.PropRec.IsChanged = true;
            }

            if( editForm.SpecialDate != modeValue )
            {
                MainApp.PropRec.SetValue( 152, editIndex, editForm.SpecialDate );
                MainApp.PropRec.IsChanged = true;
            }

            editForm.Dispose();
            WriteListView();
            SetLineHighlight(editIndex);
        }

        //-----------------------
        // 画面表示
        //-----------------------
        private void PageRecSchSpDay_Load(object sender, EventArgs e)
        {
            // 設定数が取得できない場合
            int checkPrSize = MainApp.PropRec.GetArrayLength(153, ref m_nMaxDayCnt );
            if( checkPrSize != 0 ) {
                throw new PropEditorException(4);
            }

            WriteListView();
        }
        //-----------------------
        // 表示時イベント
        //-----------------------
        private void PageRecSchSpDay_VisibleChanged(object sender, EventArgs e)
        {
            WriteListView();
        }
        //-----------------------
        // 項目を選択
        //-----------------------
        private void lstVwSetSpDay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // １項目選択したときのみ編集ボタンを有効にする
            if( ((ListView)sender).SelectedItems.Count == 1 ){
                // Edit works on SelectedItems[0], so it is offered only for a single selection.
                this.btnEdit.Enabled          = true;
            }
            else {
                this.btnEdit.Enabled          = false;
            }

            // １項目以上で削除ボタンを有効にする
            if( 0 < ((ListView)sender).SelectedItems.Count  ){
                // Delete handles any number of selected rows.
                this.btnDel.Enabled           = true;
            }
            else {
                this.btnDel.Enabled           = false;
            }
        }
        //-----------------------
        // リストビューに書き込み
        //-----------------------
        private void WriteListView()
        {
            // 設定テーブルから読み込み
            lstVwSetSpDay.Items.Clear();

            // 登録個数分だけ作成
            for( int entryIndex = 0; entryIndex < this.m_nMaxDayCnt; entryIndex++ )
            {
                // 「無」の場合は無視
                bool bNoChangeSpDay = true;
                // IsEmpty overwrites the flag; empty slots are skipped but keep their place in the
                // numbering.
                MainApp.PropRec.IsEmpty(153, entryIndex, ref bNoChangeSpDay );
                if (bNoChangeSpDay){
                    continue;
                }

                // No.
                ListViewItem listItem = null;
                // "{00}" is placeholder index 0 with no padding, so slot index 2 shows as "3";
                // with only slots 0 and 2 filled the rows read "1" and "3".
                listItem = new ListViewItem(string.Format( "{00}",(entryIndex + 1)));
                listItem.Tag = entryIndex;
                this.lstVwSetSpDay.Items.Add( listItem );

                // スペシャルデー／月
                int value = 0;
                MainApp.PropRec.GetValue(149, entryIndex, ref value );
                // スペシャルデー／日
                int day = 0;
                MainApp.PropRec.GetValue(150, entryIndex, ref day );
                // The raw month and day values are turned into display text by GetString of their
                // own property, then joined as "month / day".
                listItem.SubItems.Add( string.Format("{0:d} / {1:d}",MainApp.PropRec.GetString( 149, value ),
                    MainApp.PropRec.GetString( 150, day ) ));

                // モード
                int model = 0;
                MainApp.PropRec.GetValue(152, entryIndex, ref model );
                // The mode column shows the display text for the raw value of property 152.
                listItem.SubItems.Add( MainApp.PropRec.GetString( 152, model ) );
            }

            // Shows used versus total slots, e.g. 5 rows of 64 gives "5 / 64".
            labelListNum.Text = string.Format("{0:d} / {1:d}", lstVwSetSpDay.Items.Count, m_nMaxDayCnt);

            // Add is disabled once every slot is filled, e.g. 64 of 64, since no free slot
            // remains.
            if (m_nMaxDayCnt == lstVwSetSpDay.Items.Count) {
                btnAdd.Enabled = false;
            }
            else {
                btnAdd.Enabled = true;
            }
        }
        //-----------------------
        // 削除ボタン
        //-----------------------
        private void btnDel_Click(object sender, EventArgs e)
        {
            // 選択されていない
            if( this.lstVwSetSpDay.SelectedItems.Count < 1 ){
                return;
            }

            // メッセージボックスを表示する
            if ( DialogResult.No == CommonControl.ShowConfirmDeleteMsgBox(this) ){
                return;
            }

            // リストの後ろから削除しないとおかしくなるので、後ろからループ
            for( int index = this.lstVwSetSpDay.SelectedItems.Count; index > 0; index-- ){
                // ListItem
                ListViewItem item = this.lstVwSetSpDay.SelectedItems[index - 1];
                // グループ番号
                int delIndex      = (int)item.Tag;

                // 設定データを削除
                MainApp.PropRec.Erase(153, delIndex);
            }

            // Rebuilding from PropRec removes the erased slots from the view.
            WriteListView();

            // The rebuilt list has no selection, so both selection-dependent buttons are turned
            // off.
            btnEdit.Enabled = false;
            btnDel.Enabled = false;
        }

        //-----------------------
        // リストビューの選択 & ハイライト
        //-----------------------
        protected void SetLineHighlight(int tblNum)
        {
            // -1 means no row carries this slot index, for example when the slot is still empty
            // after a dialog, and then nothing is selected.
            int selIndex = -1;
            for (int i = 0; i < lstVwSetSpDay.Items.Count; i++) {
                if (tblNum == (int)(this.lstVwSetSpDay.Items[i].Tag)) {
                    selIndex = i;
                }
            }
            if (selIndex != -1) {
                // Selected plus Focused marks the row; because HideSelection is false, the
                // highlight stays visible even when the list is not focused.
                lstVwSetSpDay.Items[selIndex].Selected = true;
                lstVwSetSpDay.Items[selIndex].Focused = true;
            }
        }



    }
}
