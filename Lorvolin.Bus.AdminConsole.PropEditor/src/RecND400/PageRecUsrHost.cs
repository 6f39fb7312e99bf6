/*
 * Manages host entries kept as indexed slots in MainApp.PropRec: each slot holds properties 362,
 * 366, 367, 368 and a row of 369 parts. Load reads the slot and part counts that the other
 * handlers loop over, then DispHostList lists the non-empty slots and tags each row with its slot
 * number. Add and Edit open UsrHostForm seeded from one slot and, on OK, write back only the
 * changed fields, raising IsChanged. Delete shifts later slots down and erases the vacated one, so
 * SaveProperties has nothing left to write.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Windows.Forms;

using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
	public partial class PageRecUsrHost : CommonPageSetup
	{
		#region ==================== Define ====================

		// 単語帳ID
		protected enum WordIds
		{
            Dummy = 0,
			SetHost = 2283001,          // ホスト登録
            Add = 3000004,              // 追加
            Edit = 3000005,             // 編集
            Del = 3000006,              // 削除
			ListViewNo = 2212010,		// 一覧No.
			ListHostIP = 2283002,		// ホストIPアドレス
			ListLevel = 2283003,		// レベル
		}

		// リストビューのカラム番号
		protected enum ListViewColNo
		{
			/// <summary>
			/// These positions follow the order in which the constructor adds the three columns, so
			/// any change to those Add calls must be matched here.
			/// </summary>
			No = 0,						// No.
			HostIP,						// ホストIPアドレス
			Level,						// レベル
		};

		// リストビューのカラムサイズ
		protected enum ListViewSize
		{
            /// <summary>
            /// The three widths add up to 540 pixels, which fits inside the 548-pixel list view set
            /// in the designer.
            /// </summary>
            Dummy = 0,
			No = 50,					// No.
			HostIP = 245,  				// ホストIPアドレス
			Level = 245,				// レベル
		};

		/// <summary>
		/// Both counts stay 0 until Load fills them. The camPart arrays and every slot loop are
		/// sized from them.
		/// </summary>
		protected int m_nMaxHostCnt = 0;
		protected int m_nMaxCamPart = 0;
		#endregion

		#region ==================== Constructor ====================
		// Constructor
		public PageRecUsrHost()
		{
			InitializeComponent();
			this.labelSetHost.Text = MainApp.WordCtrl.GetWord((int)WordIds.SetHost);
			this.btnAdd.Text = MainApp.WordCtrl.GetWord((int)WordIds.Add);
			this.btnEdit.Text = MainApp.WordCtrl.GetWord((int)WordIds.Edit);
			this.btnDel.Text = MainApp.WordCtrl.GetWord((int)WordIds.Del);
			this.lstVwSetHost.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewNo));
			this.lstVwSetHost.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListHostIP));
			this.lstVwSetHost.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListLevel));
            this.lstVwSetHost.Columns[(int)ListViewColNo.No].Width = (int)ListViewSize.No;
            this.lstVwSetHost.Columns[(int)ListViewColNo.HostIP].Width = (int)ListViewSize.HostIP;
            this.lstVwSetHost.Columns[(int)ListViewColNo.Level].Width = (int)ListViewSize.Level;
		}
		#endregion

		// プロパティ保存
		public override bool SaveProperties()
		{
			return true;
		}

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Holds the stored camera parts, so only the parts the dialog changed are written.
            int[] camPart = new int[m_nMaxCamPart];
            UsrHostForm form = new UsrHostForm();
            // GetSmallestNum(372) picks the slot for the new entry, and the dialog is seeded with
            // whatever that slot currently holds.
            int idx = CommonControl.GetSmallestNum(372);

            form.HostIndex = idx;
            // The title shows the slot number one-based, so slot 0 gives "No.1".
            form.Text = string.Format("No.{0:d}", idx + 1);

            string hostIp = null;
            MainApp.PropRec.GetValue(362, idx, ref hostIp);
            form.HostIpAdr = hostIp;

            int level = 0;
            MainApp.PropRec.GetValue(366, idx, ref level);
            form.Level = level;

            int priority = 0;
            MainApp.PropRec.GetValue(367, idx, ref priority);
            form.Priority = priority;

            int startMnitor = 0;
            MainApp.PropRec.GetValue(368, idx, ref startMnitor);
            form.StartMonitor = startMnitor;

            // GetValue writes each part straight into the dialog's CamPart array by reference, so
            // that array must hold at least m_nMaxCamPart entries.
            for (int no = 0; no < m_nMaxCamPart; no++)
            {
                MainApp.PropRec.GetValue(369, idx, no, ref form.CamPart[no]);
                camPart[no] = form.CamPart[no];
            }

            // Cancel disposes the dialog and leaves PropRec untouched.
            if (DialogResult.Cancel == form.ShowDialog())
            {
                form.Dispose();
                return;
            }

            // データ更新
            hostIp = null;
            MainApp.PropRec.GetValue(362, idx, ref hostIp);
            // Each field is read again after the dialog closes and written only when the dialog's
            // value differs. Pressing OK without edits therefore leaves IsChanged as it was.
            if (form.HostIpAdr != hostIp)
            {
                MainApp.PropRec.SetValue(362, idx, form.HostIpAdr);
                MainApp.PropRec.IsChanged = true;
            }

            MainApp.PropRec.GetValue(366, idx, ref level);
            if (form.Level != level)
            {
                MainApp.PropRec.SetValue(366, idx, form.Level);
                MainApp.PropRec.IsChanged = true;
            }

            MainApp.PropRec.GetValue(367, idx, ref priority);
            if (form.Priority != priority)
            {
                MainApp.PropRec.SetValue(367, idx, form.Priority);
                MainApp.PropRec.IsChanged = true;
            }

            MainApp.PropRec.GetValue(368, idx, ref startMnitor);
            if (form.StartMonitor != startMnitor)
            {
                MainApp.PropRec.SetValue(368, idx, form.StartMonitor);
                MainApp.PropRec.IsChanged = true;
            }

            for (int no = 0; no < m_nMaxCamPart; no++)
            {
                if (camPart[no] != form.CamPart[no])
                {
                    MainApp.PropRec.SetValue(369, idx, no, form.CamPart[no]);
                    MainApp.PropRec.IsChanged = true;
                }
            }

            form.Dispose();

            // 使用有無設定
            MainApp.PropRec.SetValue(365, idx, true);

            // Property 365 has just been set to true for this slot, on every confirmed add. The
            // list is then rebuilt and the new row is selected by its slot number.
            DispHostList();

            SetLineHighlight(idx);

        }

        /// <summary>
        /// Edits the slot held in the selected row's Tag rather than the row position. The two can
        /// differ because DispHostList skips empty slots. The read, compare and write steps mirror
        /// btnAdd_Click, but property 365 is not written.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            int[] camPart = new int[m_nMaxCamPart];
            // Returns at once when no row is selected. With several rows selected, only the first
            // is edited.
            if (0 >= this.lstVwSetHost.SelectedItems.Count)
            {
                return;
            }

            ListViewItem item = lstVwSetHost.SelectedItems[0];

            UsrHostForm form = new UsrHostForm();
            int idx = (int)item.Tag;

            form.HostIndex = idx;
            form.Text = string.Format("No.{0:d}", idx + 1);

            string hostIp = null;
            MainApp.PropRec.GetValue(362, idx, ref hostIp);
            form.HostIpAdr = hostIp;

            int level = 0;
            MainApp.PropRec.GetValue(366, idx, ref level);
            form.Level = level;

            int priority = 0;
            MainApp.PropRec.GetValue(367, idx, ref priority);
            form.Priority = priority;

            int startMnitor = 0;
            MainApp.PropRec.GetValue(368, idx, ref startMnitor);
            form.StartMonitor = startMnitor;

            for (int no = 0; no < m_nMaxCamPart; no++)
            {
                MainApp.PropRec.GetValue(369, idx, no, ref form.CamPart[no]);
                camPart[no] = form.CamPart[no];
            }

            if (DialogResult.Cancel == form.ShowDialog())
            {
                form.Dispose();
                return;
            }

            // データ更新
            MainApp.PropRec.GetValue(362, idx, ref hostIp);
            if (form.HostIpAdr != hostIp)
            {
                MainApp.PropRec.SetValue(362, idx, form.HostIpAdr);
                MainApp.PropRec.IsChanged = true;
            }

            MainApp.PropRec.GetValue(366, idx, ref level);
            if (form.Level != level)
            {
                MainApp.PropRec.SetValue(366, idx, form.Level);
                MainApp.PropRec.IsChanged = true;
            }

            MainApp.PropRec.GetValue(367, idx, ref priority);
            if (form.Priority != priority)
            {
                MainApp.PropRec.SetValue(367, idx, form.Priority);
                MainApp.PropRec.IsChanged = true;
            }

            MainApp.PropRec.GetValue(368, idx, ref startMnitor);
            if (form.StartMonitor != startMnitor)
            {
                MainApp.PropRec.SetValue(368, idx, form.StartMonitor);
                MainApp.PropRec.IsChanged = true;
            }

            for (int no = 0; no < m_nMaxCamPart; no++)
            {
                if (camPart[no] != form.CamPart[no])
                {
                    MainApp.PropRec.SetValue(369, idx, no, form.CamPart[no]);
                    MainApp.PropRec.IsChanged = true;
                }
            }

            form.Dispose();

            // The list is rebuilt from PropRec, and the edited slot is selected again, since
            // Items.Clear drops the old selection.
            DispHostList();

            SetLineHighlight(idx);
        }

		#region ==================== 初期化 ====================
		// フォーム言語更新
		protected override void ApplyStandardFormProperty()
		{
            // コントロールのプロパティ変更
            if (AcCommon.SharedInstance.Language == WordingCtrl.LanguageType.Italian ||
                AcCommon.SharedInstance.Language == WordingCtrl.LanguageType.Spanish)
            {
                // Italian and Spanish use a font one point smaller than the standard size, and
                // every other language uses the standard size.
                UpdateFontAll(this,
                    AcCommon.SharedInstance.StdFontFaceName,
                    AcCommon.SharedInstance.StdFontSize - 1);      // フォント変更
            }
            else
            {
                UpdateFontAll(this,
                    AcCommon.SharedInstance.StdFontFaceName,
                    AcCommon.SharedInstance.StdFontSize);      // フォント変更
            }

            SetComboboxProperties(this, 500);          // コンボボックス幅調整
		}

		// Load
		private void PageRecUsrHost_Load(object sender, EventArgs e)
		{
			// 録画画面ユーザIP最大数取得
			MainApp.PropRec.GetArrayLength(372, ref m_nMaxHostCnt);

			// 録画画面ユーザカメラ設定箇所数取得
			MainApp.PropRec.GetArrayLength(373, ref this.m_nMaxCamPart);

			// The counts must be read before this call, because DispHostList loops up to
			// m_nMaxHostCnt.
			DispHostList();

			// No row is selected right after loading, so Edit and Delete stay disabled until
			// SelectedIndexChanged enables them.
			btnEdit.Enabled = false;
			btnDel.Enabled = false;
		}
		#endregion

        private void lstVwSetHost_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Edit needs exactly one selected row, while Delete below accepts one or more.
            if (1 == ((ListView)sender).SelectedItems.Count)
            {
                btnEdit.Enabled = true;
            }
            else
            {
                btnEdit.Enabled = false;
            }
    
            if (0 < ((ListView)sender).SelectedItems.Count)
            {
                btnDel.Enabled = true;
            }
            else
            {
                btnDel.Enabled = false;
            }
        }

		// ユーザー登録ホスト一覧表示
		private void DispHostList()
		{
            // Rows are rebuilt from scratch on every call, which clears the selection and
            // recomputes row positions.
            this.lstVwSetHost.Items.Clear();

			bool bEmpty = false;
			for (int no = 0; no < m_nMaxHostCnt; no++)
			{
				// Slots that IsEmpty reports as empty for 372 are skipped, so row position and
				// slot number differ once a gap exists. The Tag keeps the slot number.
				MainApp.PropRec.IsEmpty(372, no, ref bEmpty);
				if (true == bEmpty)
				{
					continue;
				}

				ListViewItem item = new ListViewItem(string.Format("{0:d}", no + 1));
				item.Tag = no;
				lstVwSetHost.Items.Add(item);

				string hostIp = null;
				MainApp.PropRec.GetValue(362, no, ref hostIp);
				item.SubItems.Add(hostIp);

				int level = 0;
				MainApp.PropRec.GetValue(366, no, ref level);
				// The level column shows the property's value string for the stored level, not the
				// raw number.
				item.SubItems.Add(MainApp.PropRec.GetString(366, level));
			}

			// With 3 rows and 64 slots, this reads "3/ 64".
			labelListNum.Text = string.Format("{0:d}/ {1:d}", lstVwSetHost.Items.Count, m_nMaxHostCnt);

			// Add is disabled once the row count reaches the slot count.
			if (m_nMaxHostCnt <= lstVwSetHost.Items.Count)
			{
				btnAdd.Enabled = false;
			}
			else
			{
				btnAdd.Enabled = true;
			}

			// An empty list forces property 333 to false, and PageRecUsrBasic reads it again on
			// its next VisibleChanged. This write does not set IsChanged.
			if (0 == lstVwSetHost.Items.Count)
			{
				MainApp.PropRec.SetValue(333, false);
			}
		}

		// リストビュー アイテム選択
		protected void SetLineHighlight(int tblNum)
		{
			// 変更されたアイテムを検索
			int item = -1;
			// Every row is scanned and the last match is kept. If no row carries the slot number,
			// nothing is selected.
			for (int i = 0; i < lstVwSetHost.Items.Count; i++)
			{
                if (tblNum == (int)lstVwSetHost.Items[i].Tag)
				{
					item = i;
				}
			}

			if (-1 != item)
			{
				this.lstVwSetHost.Items[item].Selected = true;
				this.lstVwSetHost.Items[item].Focused = true;
			}
		}

		/// <summary>
		/// Deletion goes ahead only with a selection and a Yes from the confirm box.
		/// </summary>
		private void btnDel_Click(object sender, EventArgs e)
		{
			if (this.lstVwSetHost.SelectedItems.Count <= 0)
			{
				return;
			}

			if (DialogResult.No == CommonControl.ShowConfirmDeleteMsgBox(this))
			{
				return;
			}

            int idx;
            // This collects the row positions of the selected rows, not their Tags, in ascending
            // order, and those positions are used as slot indexes below.
            int[] listIdx = new int[lstVwSetHost.SelectedItems.Count];
            int listCnt = 0;
            int delCnt = 0;

            foreach (ListViewItem item in lstVwSetHost.Items)
            {
                if (item.Selected == true)
                {
                    listIdx[listCnt] = item.Index;
                    listCnt++;
                }
            }


			// 削除件数分繰り返し
            for (int i = listIdx.Length - 1; i >= 0; i--)
			{
                // Positions are handled from highest to lowest, and delCnt lowers the loop bound
                // after each pass. Each shift therefore works on the table as already shortened by
                // the earlier deletions.
                idx = listIdx[i];

                int idxNext;
					
				// 配列を詰める
                for (idxNext = idx; idx < lstVwSetHost.Items.Count - delCnt; idxNext++)
				{
					// Each pass copies slot idx into idxNext, the slot just below it. For example,
					// with three rows and position 1 deleted, slot 2 moves to 1, slot 3 moves to
					// 2, the loop stops at idx 3 and slot 2 is erased.
					idx = idxNext + 1;
					// Reaching m_nMaxHostCnt stops the loop before reading past the last slot,
					// which leaves idx - 1 as the top slot to erase.
					if (idx == m_nMaxHostCnt)
					{
						break;
					}

					string hostIp = null;
					MainApp.PropRec.GetValue(362, idx, ref hostIp);
					int level = 0;
					MainApp.PropRec.GetValue(366, idx, ref level);
					int priority = 0;
					MainApp.PropRec.GetValue(367, idx, ref priority);
					int startmonitor = 0;
					MainApp.PropRec.GetValue(368, idx, ref startmonitor);

					// Only these four values and the 369 parts move down, and property 365 is not
					// copied.
					MainApp.PropRec.SetValue(362, idxNext, hostIp);
					MainApp.PropRec.SetValue(366, idxNext, level);
					MainApp.PropRec.SetValue(367, idxNext, priority);
					MainApp.PropRec.SetValue(368, idxNext, startmonitor);

					for (int j = 0; j < m_nMaxCamPart; j++)
					{
						int copypart = 0;
						MainApp.PropRec.GetValue(369, idx, j, ref copypart);
                        MainApp.PropRec.SetValue(369, idxNext, j, copypart);
					}
				}

				// The slot below the final idx is erased, which is the highest slot that the shift
				// wrote.
				MainApp.PropRec.Erase(
					372,
					idx - 1);

                delCnt++;
			}

			// IsChanged is set once for the whole deletion. The rebuilt list has nothing selected,
			// so both buttons are disabled to match.
			MainApp.PropRec.IsChanged = true;
			this.btnEdit.Enabled = false;
            this.btnDel.Enabled = false;
			DispHostList();
		}
    }
}
