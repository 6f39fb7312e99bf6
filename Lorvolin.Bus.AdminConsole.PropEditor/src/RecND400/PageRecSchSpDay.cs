/*
 * Lists and edits the special-day table of the record: a fixed-length array under property 153
 * whose slots each carry a month, a day and a mode property. On load, the table length is read
 * into m_nMaxDayCnt. WriteListView then rebuilds the list from every non-empty slot and stores the
 * slot index in each row's Tag. Add and Edit open SchSpDayForm for one slot and write whichever of
 * month, day and mode changed straight into MainApp.PropRec, while Delete erases the selected
 * slots. Every change is written as it is made and the list is redrawn afterwards, which leaves
 * SaveProperties with nothing to do.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400 {
	/// <summary>
	/// ＳＰ日設定
	/// </summary>
	public class PageRecSchSpDay : CommonPageSetup {
		/// <summary>リスト番号はどれかに列挙体で扱う</summary>
		protected enum ListViewColNo {		//subItem.Index
			/// <summary>
			/// These values index the columns added in the constructor, so their order must match
			/// the order of the Columns.Add calls there.
			/// </summary>
			No = 0,							//0を先頭から要素数分1づつ増やす
			Date = 1,
			Mode = 2
		}

		/// <summary>文字列Id</summary>
		protected enum WordIds {
			/// <summary>なし</summary>
			Dummy = 0,
			SpDay = 2242001,				//スペシャルデー
			Add = 3000004,					//追加
			Edit = 3000005,					//編集
			Del = 3000006,					//削除
			ListViewNo = 2212010,			//No
			ListViewNDate = 2242002,		//日付（何月何日）
			ListViewNMode = 2242003			//モード（曜日、日－月曜、スペシャルデー〜）
		}

		/// <summary>横幅の定義</summary>
		protected enum ListViewSize {
			Dummy = 0,
			No = 50,						//No...
			Data = 130,						//日付（何月何日）
			Model = 130,					//モード（曜日、日－月曜、スペシャルデー〜）
		}

		/// <summary>プロパティーId:スペシャルデーの月</summary>
		private const int PropSpDayMonth = 149;
		/// <summary>プロパティーId:スペシャルデーの日</summary>
		private const int PropSpDayDay = 150;
		/// <summary>プロパティーId:スペシャルデーのモード</summary>
		private const int PropSpDayType = 152;
		/// <summary>プロパティーId:スペシャルデーのテーブル</summary>
		private const int PropSpDay = 153;

		/// <summary>スペシャルデーの最大日数</summary>
		protected int m_nMaxDayCnt;

		private System.Windows.Forms.Panel panelSpDay;
		private System.Windows.Forms.Label labelSpDay;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.ListView lstVwSetSpDay;
		private System.Windows.Forms.Button btnDel;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Label labelListNum;

		/// <summary>必要なデザイナー変数です。</summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PageRecSchSpDay() {
			InitializeComponent();

			this.labelSpDay.Text = MainApp.WordCtrl.GetWord((int)WordIds.SpDay);
			this.btnAdd.Text = MainApp.WordCtrl.GetWord((int)WordIds.Add);
			this.btnEdit.Text = MainApp.WordCtrl.GetWord((int)WordIds.Edit);
			this.btnDel.Text = MainApp.WordCtrl.GetWord((int)WordIds.Del);
			this.lstVwSetSpDay.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewNo));
			this.lstVwSetSpDay.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewNDate));
			this.lstVwSetSpDay.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewNMode));
			// Widths are set by index after all three columns exist. Setting them before the Add
			// calls would index past the end of Columns.
			this.lstVwSetSpDay.Columns[(int)ListViewColNo.No].Width = (int)ListViewSize.No;
			this.lstVwSetSpDay.Columns[(int)ListViewColNo.Date].Width = (int)ListViewSize.Data;
			this.lstVwSetSpDay.Columns[(int)ListViewColNo.Mode].Width = (int)ListViewSize.Model;
			//初期時はボタン非活性
			this.btnEdit.Enabled = false;
			this.btnDel.Enabled = false;
		}

		/// <summary>
		/// プロパティー値のチェックと実際の設定を行う。
		/// </summary>
		/// <returns>処理結果。エラーはfalseを返す。</returns>
		public override bool SaveProperties() {
			// Returns true with no checks because Add, Edit and Delete have already written their
			// changes to PropRec.
			return true;
		}

		/// <summary>
		/// 標準のフォームで定義されているフォントのサイズとフォント名を、設定にて定義されたサイズに一括で変更する。
		/// </summary>
		/// <remarks>
		/// .Netの特性なのか、プロパティーエディターの構造的なものなのか判らないが、
		/// サブページ的なものに設定したフォントの情報はかなりうえの方(一番上のページに近いページ)の
		/// Formに伝播していくので、問題となる。
		/// そのため、一度標準のフォームで定義されたフォントのサイズ・フォント名に統一し、
		/// その後一番上のページで一括で設定しなおしている。
		/// </remarks>
		protected override void ApplyStandardFormProperty() {
			// For English or Minor, the standard font is applied one point smaller; every other
			// language gets the standard size. Both branches set a 500 combobox drop-down width.
			if (((AcCommon.WordingCtrl.LanguageType.English == AcCommon.SharedInstance.Language) 
				|| (AcCommon.WordingCtrl.LanguageType.Minor == AcCommon.SharedInstance.Language))){

				this.UpdateFontAll(
					this,
					AcCommon.SharedInstance.StdFontFaceName,
					AcCommon.SharedInstance.StdFontSize - 1);

				//コンボボックスの統一(Formにも適用)
				base.SetComboboxProperties(this, 500);	//ドロップダウン幅

			}else{
				this.UpdateFontAll(
					this,
					AcCommon.SharedInstance.StdFontFaceName,
					AcCommon.SharedInstance.StdFontSize);

				//コンボボックスの統一(Formにも適用)
				base.SetComboboxProperties(this, 500);	//ドロップダウン幅
			}
		}

		#region EventHandler

		/// <summary>
		/// 追加ボタン
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">EventHandler</param>
		private void btnAdd_Click(object sender, EventArgs e) {
			// The slot number from GetSmallestNum is both passed to the dialog and used as the
			// slot that the results are written into.
			int nTblNum = CommonControl.GetSmallestNum(PropSpDay);
			SchSpDayForm dlg = new SchSpDayForm();

			//ダイアログオープン
			dlg.SpecialIndex = nTblNum;
			// On Cancel nothing is written. Any other dialog result is treated as OK.
			if (DialogResult.Cancel == dlg.ShowDialog()){
				dlg.Dispose();
				return;
			}

			//OKの時
			int nValue = 0;
			// nValue is reused for all three reads. Each field is written, and IsChanged set, only
			// when the dialog value differs from the stored one.
			MainApp.PropRec.GetValue(PropSpDayMonth, nTblNum, ref nValue);
			if (dlg.SpecialMonth != nValue) {
				MainApp.PropRec.SetValue(PropSpDayMonth,
											nTblNum, dlg.SpecialMonth);
				MainApp.PropRec.IsChanged = true;
			}

			MainApp.PropRec.GetValue(PropSpDayDay, nTblNum, ref nValue);
			if (dlg.SpecialDay != nValue) {
				MainApp.PropRec.SetValue(PropSpDayDay,
											nTblNum, dlg.SpecialDay);
				MainApp.PropRec.IsChanged = true;
			}

			MainApp.PropRec.GetValue(PropSpDayType, nTblNum, ref nValue);
			if (dlg.SpecialDate != nValue) {
				MainApp.PropRec.SetValue(PropSpDayType,
											nTblNum, dlg.SpecialDate);
				MainApp.PropRec.IsChanged = true;
			}

			// After the redraw, SetLineHighlight selects the row for this slot. Setting Selected
			// raises SelectedIndexChanged, which enables Edit and Delete.
			dlg.Dispose();
			//看板の描きかえ
			this.WriteListView();

			//対象行をハイライトする。
			this.SetLineHighlight(nTblNum);

		}

		/// <summary>
		/// 編集のボタン
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">EventHandler</param>
		private void btnEdit_Click(object sender, EventArgs e) {
			// The row's Tag holds its table slot index as set in WriteListView. The guard returns
			// when nothing is selected.
			if (0 >= this.lstVwSetSpDay.SelectedItems.Count) {
				return;
			}

			ListViewItem item = this.lstVwSetSpDay.SelectedItems[0];
			int nTblNum = (int)item.Tag;
			SchSpDayForm dlg = new SchSpDayForm();

			//ダイアログオープン
			dlg.SpecialIndex = nTblNum;
			
			// The stored values are kept in three locals so that, after OK, only the fields the
			// user changed are written.
			int nValueM = 0;
			MainApp.PropRec.GetValue(PropSpDayMonth, nTblNum, ref nValueM);
			dlg.SpecialMonth = nValueM;

			int nValueD = 0;
			MainApp.PropRec.GetValue(PropSpDayDay, nTblNum, ref nValueD);
			dlg.SpecialDay = nValueD;

			int nValueDm = 0;
			MainApp.PropRec.GetValue(PropSpDayType, nTblNum, ref nValueDm);
			dlg.SpecialDate = nValueDm;

			if (DialogResult.Cancel == dlg.ShowDialog()) {
				dlg.Dispose();
				return;
			}

			//OKの時
			if (dlg.SpecialMonth != nValueM) {
				MainApp.PropRec.SetValue(PropSpDayMonth,
											nTblNum, dlg.SpecialMonth);
				MainApp.PropRec.IsChanged = true;
			}
			if (dlg.SpecialDay != nValueD) {
				MainApp.PropRec.SetValue(PropSpDayDay,
											nTblNum, dlg.SpecialDay);
				MainApp.PropRec.IsChanged = true;
			}
			if (dlg.SpecialDate != nValueDm) {
				MainApp.PropRec.SetValue(PropSpDayType,
											nTblNum, dlg.SpecialDate);
				MainApp.PropRec.IsChanged = true;
			}

			dlg.Dispose();
			//看板の描きかえ
			this.WriteListView();

			//対象行をハイライトする。
			this.SetLineHighlight(nTblNum);
		}

		/// <summary>
		/// ロード。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">EventHandler</param>
		private void PageRecSchSpDay_Load(object sender, EventArgs e) {
			int nRet = 0;

			// GetArrayLength gives the table's slot count. A nonzero return throws
			// PropEditorException(4), and the list is not drawn.
			nRet = MainApp.PropRec.GetArrayLength(
                                PropSpDay, ref this.m_nMaxDayCnt);
			if (0 != nRet) {
				throw new PropEditorException(4);
			}

			this.WriteListView();
		}

		/// <summary>
		/// 表示変更が行われたタイミングで、
		/// データを読込みリストビューに表示する
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">EventArgs</param>
		private void PageRecSchSpDay_VisibleChanged(object sender, EventArgs e) {
			// If this runs before Load, m_nMaxDayCnt is still 0. In that case no rows are listed,
			// the label reads 0 / 0 and Add is disabled.
			WriteListView();
		}

		/// <summary>
		/// リストビューの選択が変更された
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">EventArgs</param>
		private void lstVwSetSpDay_SelectedIndexChanged(object sender, EventArgs e) {
			//選択数で番編集ボタンをコントロール
			if (1 ==  ((ListView)sender).SelectedItems.Count){
				this.btnEdit.Enabled = true;
			}else{
				this.btnEdit.Enabled = false;
			}

			//選択数で番削除ボタンをコントロール
			if (0 < ((ListView)sender).SelectedItems.Count){
				this.btnDel.Enabled = true;
			}else{
				this.btnDel.Enabled = false;
			}
		}

		/// <summary>
		/// ビューの表を描く
		/// </summary>
		private void WriteListView() {
			// The list is rebuilt from scratch, so any selection is lost on every call.
			this.lstVwSetSpDay.Items.Clear();

			//スペシャルデーテーブルの最大テーブル数分のループ
			for (int LoopI = 0; LoopI < m_nMaxDayCnt; LoopI++) {
				//空かどうかの判定
				bool bIsEmpty = true;
                MainApp.PropRec.IsEmpty(PropSpDay, LoopI, ref bIsEmpty);
                if (true == bIsEmpty) {
					continue;
				}

				//スペシャルデーの値を切り出す
				ListViewItem item = null;
				// "{00}" is placeholder index 0, so slot 0 is shown as 1 with no zero padding.
				item = new ListViewItem(String.Format("{00}", LoopI + 1));
				item.Tag = LoopI;
				this.lstVwSetSpDay.Items.Add(item);

				int nValueM = 0;									//日付の情報
                MainApp.PropRec.GetValue(PropSpDayMonth, LoopI, ref nValueM);
				int nValueD = 0;									//日付の情報
                MainApp.PropRec.GetValue(PropSpDayDay, LoopI, ref nValueD);
				// GetString turns the stored month and day into display text. The d format has no
				// effect on string arguments, so the cell reads simply month / day.
				item.SubItems.Add(String.Format("{0:d} / {1:d}",
											MainApp.PropRec.GetString(PropSpDayMonth, nValueM), MainApp.PropRec.GetString(PropSpDayDay, nValueD)));
				int nValueDm = 0;
                MainApp.PropRec.GetValue(PropSpDayType, LoopI, ref nValueDm);
                item.SubItems.Add(MainApp.PropRec.GetString(PropSpDayType, nValueDm));		//モード（曜日、日－月、スペシャルデー〜）
			}

			//テーブル数／最大テーブル数
			this.labelListNum.Text = String.Format("{0:d} / {1:d}",
													this.lstVwSetSpDay.Items.Count,
													this.m_nMaxDayCnt);

			//最大数だったら追加ボタンを非活性
			if (this.m_nMaxDayCnt == this.lstVwSetSpDay.Items.Count) {
				// For example, with 10 slots all non-empty the label reads 10 / 10 and Add is
				// disabled. Deleting one row re-enables it on the next redraw.
				this.btnAdd.Enabled = false;
			}else{
				this.btnAdd.Enabled = true;
			}
		}

		/// <summary>
		/// 削除ボタン
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">EventHandler</param>
		private void btnDel_Click(object sender, EventArgs e) {
			if (0 >= this.lstVwSetSpDay.SelectedItems.Count) {
				return;
			}

			//削除の確認ダイアログ
			if (DialogResult.No == CommonControl.ShowConfirmDeleteMsgBox(this)){
				return;				//noが押されたら削除をやめる
			}

			//選択番の項目は複数を同時に削除できる
			//リストビューのindexが後ろの方から消していく必要があるため
			for (int LoopI = this.lstVwSetSpDay.SelectedItems.Count; 0 < LoopI; LoopI--) {
				ListViewItem item = this.lstVwSetSpDay.SelectedItems[LoopI - 1];
				int nTblNum = (int)item.Tag;

				//クリア(消去)
				MainApp.PropRec.Erase(PropSpDay, nTblNum);
			}

			// The rebuild clears the selection, so Edit and Delete are disabled to match.
			this.WriteListView();
			//編集・削除を非活性に
			this.btnEdit.Enabled = false;
			this.btnDel.Enabled = false;
		}

		/// <summary>
		/// 対象行をハイライトする
		/// </summary>
		/// <param name="tblNum">テーブル番号</param>
		protected void SetLineHighlight(int tblNum) {
			// Searches every row for the slot number in Tag. If none matches, for example because
			// the slot is still empty, nothing is selected.
			int nIndex = -1;
			for (int LoopI = 0; LoopI < this.lstVwSetSpDay.Items.Count; LoopI++) {
				if (tblNum == (int)this.lstVwSetSpDay.Items[LoopI].Tag) {
					nIndex = LoopI;
				}
			}
			if (-1 != nIndex) {
				this.lstVwSetSpDay.Items[nIndex].Selected = true;
				this.lstVwSetSpDay.Items[nIndex].Focused = true;
			}
		}
		#endregion

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing) {
			// The designer components are disposed only on an explicit dispose, before the base
			// class releases the controls.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent() {
			this.panelSpDay = new System.Windows.Forms.Panel();
			this.labelListNum = new System.Windows.Forms.Label();
			this.btnDel = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.lstVwSetSpDay = new System.Windows.Forms.ListView();
			this.labelSpDay = new System.Windows.Forms.Label();
			this.panelSpDay.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelSpDay
			// 
			this.panelSpDay.BackColor = MainApp.SettingColor;
			this.panelSpDay.Controls.Add(this.labelListNum);
			this.panelSpDay.Controls.Add(this.btnDel);
			this.panelSpDay.Controls.Add(this.btnEdit);
			this.panelSpDay.Controls.Add(this.btnAdd);
			this.panelSpDay.Controls.Add(this.lstVwSetSpDay);
			this.panelSpDay.Controls.Add(this.labelSpDay);
			this.panelSpDay.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
			this.panelSpDay.Location = new System.Drawing.Point(18, 20);
			this.panelSpDay.Name = "panelSpDay";
			this.panelSpDay.Size = new System.Drawing.Size(675, 518);
			this.panelSpDay.TabIndex = 3;
			// 
			// labelListNum
			// 
			this.labelListNum.AutoSize = true;
			this.labelListNum.Location = new System.Drawing.Point(15, 499);
			this.labelListNum.Name = "labelListNum";
			this.labelListNum.Size = new System.Drawing.Size(43, 13);
			this.labelListNum.TabIndex = 13;
			this.labelListNum.Text = "0 / 64";
			// 
			// btnDel
			// 
			this.btnDel.BackColor = System.Drawing.SystemColors.Control;
			this.btnDel.Location = new System.Drawing.Point(572, 128);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(96, 23);
			this.btnDel.TabIndex = 12;
			this.btnDel.Text = "削除";
			this.btnDel.UseVisualStyleBackColor = true;
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.BackColor = System.Drawing.SystemColors.Control;
			this.btnEdit.Location = new System.Drawing.Point(572, 83);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(96, 23);
			this.btnEdit.TabIndex = 11;
			this.btnEdit.Text = "編集";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
			this.btnAdd.Location = new System.Drawing.Point(572, 40);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(96, 23);
			this.btnAdd.TabIndex = 10;
			this.btnAdd.Text = "追加";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// lstVwSetSpDay
			// 
			this.lstVwSetSpDay.FullRowSelect = true;
			this.lstVwSetSpDay.HideSelection = false;
			this.lstVwSetSpDay.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstVwSetSpDay.Location = new System.Drawing.Point(15, 40);
			this.lstVwSetSpDay.Name = "lstVwSetSpDay";
			this.lstVwSetSpDay.Size = new System.Drawing.Size(551, 456);
			this.lstVwSetSpDay.TabIndex = 9;
			this.lstVwSetSpDay.UseCompatibleStateImageBehavior = false;
			this.lstVwSetSpDay.View = System.Windows.Forms.View.Details;
			this.lstVwSetSpDay.SelectedIndexChanged += new System.EventHandler(this.lstVwSetSpDay_SelectedIndexChanged);
			// 
			// labelSpDay
			// 
			this.labelSpDay.BackColor = MainApp.TitleColor;
			this.labelSpDay.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelSpDay.ForeColor = System.Drawing.Color.White;
			this.labelSpDay.Location = new System.Drawing.Point(0, 0);
			this.labelSpDay.Name = "labelSpDay";
			this.labelSpDay.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.labelSpDay.Size = new System.Drawing.Size(675, 32);
			this.labelSpDay.TabIndex = 8;
			this.labelSpDay.Text = "スペシャルデー";
			this.labelSpDay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PageRecSchSpDay
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = MainApp.BaseColor;
			this.Controls.Add(this.panelSpDay);
			this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
			this.Name = "PageRecSchSpDay";
			this.Load += new System.EventHandler(this.PageRecSchSpDay_Load);
			this.VisibleChanged += new System.EventHandler(this.PageRecSchSpDay_VisibleChanged);
			this.panelSpDay.ResumeLayout(false);
			this.panelSpDay.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
