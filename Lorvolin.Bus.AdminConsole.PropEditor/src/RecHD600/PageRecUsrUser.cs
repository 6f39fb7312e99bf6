/*
 * Shows the recorder's administrator and user accounts in one list and lets the operator add, edit
 * and delete them through modal dialogs that write straight to MainApp.PropRec. Load reads the
 * array sizes and calls DispUesrList, which rebuilds every row. Each handler that changes data
 * calls DispUesrList again, and Add and Edit then reselect the affected row through
 * SetLineHighlight by its Tag. Row 0 is the administrator, and later rows hold the non-empty
 * entries of user array 360. The Tag number ties the list, the dialog titles and the store index
 * together, so the three must change in step.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
	#region Using Directives
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	using KeyRec = Lorvolin.Bus.AdminConsole.PropEditor.RecHD600.RecHD600Prop.KeyRec;
	using Lorvolin.Bus.AdminConsole.PropEditor.RecND400;

	#endregion
	/// <summary>
	/// ユーザ小設定（ネットテーブル）
	/// </summary>
	public class PageRecUsrUser : CommonPageSetup
	{
		/// <summary>
		/// フォームのサイズ指定
		/// </summary>
		protected enum FormSize
		{
			/// <summary>ダミー。</summary>
			Dummy,
			/// <summary>ユーザー新規/編集画面の高さ</summary>
			Height = 499,
			/// <summary>ユーザー新規/編集画面の横幅</summary>
			Width = 714,
		}

		/// <summary>
		/// リストビューの列の位置
		/// </summary>
		protected enum ListViewColNo
		{
			/// <summary>No.の列</summary>
			No,
			/// <summary>ユーザー名の列</summary>
			UserName,
			/// <summary>レベルの列</summary>
			Level,
		}

		/// <summary>
		/// リストビューのサイズ指定
		/// </summary>
		protected enum ListViewSize
		{
			/// <summary>ダミー。</summary>
			Dummy,
			/// <summary>No.の列</summary>
			No = 50,
			/// <summary>ユーザー名の列</summary>
			UserName = 255,
			/// <summary>レベルの列</summary>
			Level = 255,
		}

		#region Private Enum
		/// <summary>
		/// 画面に表示する語句ID
		/// </summary>
		protected enum WordIds
		{
			/// <summary>
			/// ダミー。
			/// </summary>
			Dummy,
			/// <summary>
			/// ユーザー
			/// </summary>
			SetUsr = 2282001,
			/// <summary>
			/// 追加
			/// </summary>
			Add = 3000004,
			/// <summary>
			/// 編集
			/// </summary>
			Edit = 3000005,
			/// <summary>
			/// 削除
			/// </summary>
			Del = 3000006,
			/// <summary>
			/// ネットテーブルの№
			/// </summary>
			ListViewNo = 2212010,
			/// <summary>
			/// ユーザ名
			/// </summary>
			lblUserName = 110213002,
			/// <summary>
			/// レベル
			/// </summary>
			ListLevel = 111610005,
		};
		#endregion
		#region メンバ変数
		private Panel panelSetUsr;
		private Label labelListNum;
		private Button btnDel;
		private Button btnEdit;
		private Button btnAdd;
		/// <summary>
		/// Each row's Tag is its loop position in DispUesrList: 0 for the administrator and i for
		/// user slot i - 1, so a row keeps its number when empty slots before it are skipped.
		/// </summary>
		private ListView lstVwSetUsr;
		private Label labelSetUsr;
		
		/// <summary>
		/// ユーザー登録最大数
		/// </summary>
		protected int m_nMaxUserCnt = 0;
		/// <summary>
		/// 管理者数
		/// </summary>
		protected int m_nAdminCnt = 0;
		/// <summary>
		/// ユーザー数
		/// </summary>
		protected int m_ListCnt = 0;
		/// <summary>
		/// カメラ数
		/// </summary>
		protected int m_nMaxCamTblCnt = 0;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PageRecUsrUser()
		{
			// この呼び出しは、Windows フォーム デザイナで必要です。
			InitializeComponent();

			// Wordの取得
			this.labelSetUsr.Text = MainApp.WordCtrl.GetWord((int)WordIds.SetUsr);
			this.btnAdd.Text = MainApp.WordCtrl.GetWord((int)WordIds.Add);
			this.btnEdit.Text = MainApp.WordCtrl.GetWord((int)WordIds.Edit);
			this.btnDel.Text = MainApp.WordCtrl.GetWord((int)WordIds.Del);
			// Columns are added in the same order as ListViewColNo, and the width lines below
			// index them by that enum, so reordering one without the other mismatches headings and
			// widths.
			this.lstVwSetUsr.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewNo));
			this.lstVwSetUsr.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.lblUserName));
			this.lstVwSetUsr.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListLevel));
			
			this.lstVwSetUsr.Columns[(int)ListViewColNo.No].Width = (int)ListViewSize.No;
			this.lstVwSetUsr.Columns[(int)ListViewColNo.UserName].Width = (int)ListViewSize.UserName;
			this.lstVwSetUsr.Columns[(int)ListViewColNo.Level].Width = (int)ListViewSize.Level;
		}

		#endregion

		#region 機能

		#region 保存

		/// <summary>
		/// プロパティの保存。
		/// [概要] 自画面に表示しているプロパティの保存を行う。
		/// </summary>
		/// <returns>true:成功、false:失敗</returns>
		public override bool SaveProperties()
		{
			// この画面に、保存するプロパティは無い。
			return true;
		}

		#endregion

		#region ネット設定/ユーザーテーブルの処理
		/// <summary>
		/// ユーザーテーブルの読込処理
		/// </summary>
		private void PageRecUsrUser_Load(object sender, System.EventArgs e)
		{
			// The array lengths of properties 347, 360 and 361 give the administrator count, the
			// user capacity and the camera table size that every handler below relies on.
			MainApp.PropRec.GetArrayLength(347, ref this.m_nAdminCnt);
			MainApp.PropRec.GetArrayLength(360, ref this.m_nMaxUserCnt);
			MainApp.PropRec.GetArrayLength(361, ref this.m_nMaxCamTblCnt);
			// Capacity counts the administrator rows as well: with 1 administrator and 63 user
			// slots, for example, the list allows 64 rows.
			this.m_nMaxUserCnt += this.m_nAdminCnt;

			this.DispUesrList();
			// No row is selected after the refill, so Edit and Delete start disabled until the
			// selection handler turns them on.
			this.btnEdit.Enabled = false;
			this.btnDel.Enabled = false;
		}


		/// <summary>
		/// ネットテーブルの表示
		/// </summary>
		private void DispUesrList()
		{
			// nUIndex is the slot in user array 360. It goes up on both the empty and the filled
			// path, so it stays one behind i.
			int nUIndex = 0;
			
			// The list is rebuilt from scratch on each call, which also drops any selection.
			this.lstVwSetUsr.Items.Clear();
			for (int i = 0; i < (this.m_nMaxUserCnt); i++)
			{
				//管理者を表示する
				if ( 0 == i)
				{
					// The number column shows i + 1, so the administrator appears as 1.
					ListViewItem lstvwItem = new ListViewItem(string.Format("{0}", (i + 1)));
					lstvwItem.Tag = i;
					this.lstVwSetUsr.Items.Add(lstvwItem);

					string strAdmName = null;
					MainApp.PropRec.GetValue((int)RecHD600Prop.KeyRec.Adm_Name, ref strAdmName);
					lstvwItem.SubItems.Add(strAdmName);

					//管理者_レベル
					int iLevel = 0;
					MainApp.PropRec.GetValue((int)RecHD600Prop.KeyRec.Adm_Level, ref iLevel);
					// GetString turns the stored level number into its display text.
					lstvwItem.SubItems.Add(MainApp.PropRec.GetString((int)RecHD600Prop.KeyRec.Adm_Level, iLevel));
				}
				else
				{
					// データ有無情報の取得
					bool flag = false;
					// Empty slots get no row but still advance nUIndex, so the row for slot 5
					// keeps Tag 6 and number 7 even when slots 0 to 4 are empty.
					MainApp.PropRec.IsEmpty(360, nUIndex, ref flag);
					if (flag == true)
					{
						// データが空であれば、次ループへ
						nUIndex++;
						continue;
					}

					// ListViewItemの設定
					ListViewItem lstvwItem = new ListViewItem(string.Format("{0}", (i + 1)));
					lstvwItem.Tag = i;
					this.lstVwSetUsr.Items.Add(lstvwItem);
					lstvwItem.Tag = i;
					//ユーザー名
					string strUsrName = null;
					MainApp.PropRec.GetValue((int)KeyRec.Usr_Name, nUIndex, ref strUsrName);
					lstvwItem.SubItems.Add(strUsrName);

					//レベル
					int iLevel = 0;
					MainApp.PropRec.GetValue((int)KeyRec.Usr_Level, nUIndex, ref iLevel);
					lstvwItem.SubItems.Add(MainApp.PropRec.GetString((int)KeyRec.Usr_Level, iLevel));

					// 次インデックスに補正
					nUIndex++;
				}
			}
			// リスト表示件数
			this.labelListNum.Text = string.Format("{0:d}/ {1:d}", lstVwSetUsr.Items.Count, this.m_nMaxUserCnt);

			// Add is turned off once the rows, administrator included, reach the capacity computed
			// in Load, and back on after a delete frees a slot.
			if (this.m_nMaxUserCnt <= lstVwSetUsr.Items.Count) 
			{
				this.btnAdd.Enabled = false;
			} 
			else 
			{
				this.btnAdd.Enabled = true;
			}
		}

		#endregion

		#region イベント
		/// <summary>
		/// [追加]ボタン
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			int[] camTbl = new int[this.m_nMaxCamTblCnt];
			// ユーザ小設定フォーム作成---->
			UsrUserForm formUser = new UsrUserForm(true);
			// <----

			// 追加時は空の領域を返して表示する
			int uMaxDataNo = CommonControl.GetSmallestNum(360);
			// The slot comes from CommonControl.GetSmallestNum for array 360, and its current
			// level, priority and starting monitor are read in as the dialog's defaults.
			formUser.UserIndex = uMaxDataNo;
			int uLevel = 0;	// レベル
			MainApp.PropRec.GetValue((int)KeyRec.Usr_Level, uMaxDataNo, ref uLevel);
			formUser.Level = uLevel;

			int uPriority = 0;	//	優先度
			MainApp.PropRec.GetValue((int)KeyRec.Usr_Priority, uMaxDataNo, ref uPriority);
			formUser.Priority = uPriority;

			int uFirstSpyCam = 0;	// 起動カメラ
			MainApp.PropRec.GetValue((int)KeyRec.Usr_StartMonitor, uMaxDataNo, ref uFirstSpyCam);
			formUser.StartMonitor = uFirstSpyCam;

			// ユーザー小設定フォーム表示
			formUser.Text = string.Format("No.{0}", uMaxDataNo + 2);
			// The title set above, No. slot + 2, is the number the new row will show: slot 3 gets
			// Tag 4 and appears as No.5.
			formUser.Size = new Size((int)FormSize.Width, (int)FormSize.Height);
			// Any result other than Cancel counts as accepted. On Cancel the dialog is disposed
			// and nothing is written.
			if(DialogResult.Cancel == formUser.ShowDialog())
			{
				formUser.Dispose();
				return;
			}
			// All fields, password included, are written without comparing them with what is
			// stored.
			MainApp.PropRec.SetValue((int)KeyRec.Usr_Name, uMaxDataNo, formUser.AdminName);
			MainApp.PropRec.SetValue((int)KeyRec.Usr_Pswd, uMaxDataNo, formUser.Password);
			MainApp.PropRec.SetValue((int)KeyRec.Usr_Level, uMaxDataNo, formUser.Level);
			MainApp.PropRec.SetValue((int)KeyRec.Usr_Priority, uMaxDataNo, formUser.Priority);
			MainApp.PropRec.SetValue((int)KeyRec.Usr_StartMonitor, uMaxDataNo, formUser.StartMonitor);

			// Every camera flag from 0 up to the camera table size is written, so CamPart must
			// hold at least that many entries.
			for (int n = 0; n < this.m_nMaxCamTblCnt; n++)
			{
				MainApp.PropRec.SetValue((int)KeyRec.Usr_ShowCam, uMaxDataNo, n, formUser.CamPart[n]);
			}

			// ユーザー情報をセット
			MainApp.PropRec.SetValue((int)KeyRec.Usr_Exists, uMaxDataNo, true);
			// 本画面を閉じる

			formUser.Dispose();
			// データ再取得、表示
			this.DispUesrList();
			// 該当小設定選択状態にセット----->
			//ネットテーブルの管理者の添え字は 1始まりではなく、0始まり
			SetLineHighlight(uMaxDataNo + 1);
			// <-----
			
			return;
		}

		/// <summary>
		/// [編集]ボタン
		/// </summary>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			int[] camTbl = new int[this.m_nMaxCamTblCnt];
			// 選択されてなかったら抜ける
			if (0 >= this.lstVwSetUsr.SelectedItems.Count)
			{
				return;
			}

			// Only the first selected row is used, and the selection handler enables Edit only
			// when exactly one row is selected.
			ListViewItem lstVwItem = this.lstVwSetUsr.SelectedItems[0];
			// 管理者の編集
			if ((int)lstVwItem.Tag == 0)
			{
				// ユーザ小設定フォーム作成---->
				UsrAdminForm formAdm = new UsrAdminForm();
				// <----

				// 値の取得----->
				formAdm.Text = string.Format("No.{0}", this.m_nAdminCnt);
				// The administrator's stored name, level, priority and starting monitor are loaded
				// into the dialog. The password and camera flags are not read in here.
				string strAdmName = null;
				MainApp.PropRec.GetValue((int)KeyRec.Adm_Name, ref strAdmName);
				formAdm.AdminName = strAdmName;

				// レベル
				int uLevel = 0;					
				MainApp.PropRec.GetValue((int)KeyRec.Adm_Level, ref uLevel);
				formAdm.Level = uLevel;

				int uPriority = 0;				// 優先度
				MainApp.PropRec.GetValue((int)KeyRec.Adm_Priority, ref uPriority);
				formAdm.Priority = uPriority;


				int uFirstSpyCam = 0;			// 起動カメラ
				MainApp.PropRec.GetValue((int)KeyRec.Adm_StartMonitor, ref uFirstSpyCam);
				formAdm.StartMonitor = uFirstSpyCam;
				// <-----
				// ユーザー小設定フォーム表示
				if(DialogResult.Cancel == formAdm.ShowDialog())
				{
					formAdm.Dispose();
					return;
				}
				// After OK, the name, password, starting monitor and each camera flag are compared
				// with the stored value and written, with IsChanged set, only when they differ.
				string strTmp = null;
				// 値退避、比較----->
				// ユーザー名
				MainApp.PropRec.GetValue((int)KeyRec.Adm_Name, ref strTmp);
				if (formAdm.AdminName != strTmp)
				{
					MainApp.PropRec.SetValue((int)KeyRec.Adm_Name, formAdm.AdminName);
					MainApp.PropRec.IsChanged = true;
				}
				// パスワード
				MainApp.PropRec.GetValue((int)KeyRec.Adm_Pswd, ref strTmp);
				if (formAdm.Password != strTmp)
				{
					MainApp.PropRec.SetValue((int)KeyRec.Adm_Pswd, formAdm.Password);
					MainApp.PropRec.IsChanged = true;
				}

				// 起動カメラ
				int nFirstSpyCam = 0;
				MainApp.PropRec.GetValue((int)KeyRec.Adm_StartMonitor, ref nFirstSpyCam);
				if (formAdm.StartMonitor != nFirstSpyCam)
				{
					MainApp.PropRec.SetValue((int)KeyRec.Adm_StartMonitor, formAdm.StartMonitor);
					MainApp.PropRec.IsChanged = true;
				}
				
				// カメラ一覧
				for (int j = 0; j < m_nMaxCamTblCnt; j++)
				{
					// camTbl holds the stored flag for camera j only long enough to compare it
					// with the dialog's value.
					MainApp.PropRec.GetValue((int)KeyRec.Adm_ShowCam, j, ref camTbl[j]);
					if (camTbl[j] != formAdm.CamPart[j])
					{
						MainApp.PropRec.SetValue((int)KeyRec.Adm_ShowCam, j, formAdm.CamPart[j]);
						MainApp.PropRec.IsChanged = true;
					}
				}
				// The dialog is disposed only after every value has been read back from it.
				formAdm.Dispose();
			}
			// ユーザの編集
			else
			{
				// ユーザ小設定フォーム作成---->
				UsrUserForm formUser = new UsrUserForm(false);

				// 値の取得----->
				int nUserIndex = (int)lstVwItem.Tag - this.m_nAdminCnt;
				// The user slot is the Tag minus the administrator count, so with one
				// administrator Tag 4 edits slot 3, titled No.5 like its list number.
				formUser.Text = string.Format("No.{0}", (int)lstVwItem.Tag + 1);
				formUser.UserIndex = nUserIndex;

				bool flag = false;
				// When the slot reports empty, only level, priority and starting monitor are
				// loaded, leaving name and camera flags at the dialog's defaults. Otherwise name
				// and camera flags are loaded too.
				MainApp.PropRec.IsEmpty(360, formUser.UserIndex, ref flag);
				if (flag == true)
				{
					// レベル
					int uLevel = 0;					// レベル
					MainApp.PropRec.GetValue((int)KeyRec.Usr_Level, formUser.UserIndex, ref uLevel);
					formUser.Level = uLevel;

					int uPriority = 0;				// 優先度
					MainApp.PropRec.GetValue((int)KeyRec.Usr_Priority, formUser.UserIndex, ref uPriority);
					formUser.Priority = uPriority;


					int uFirstSpyCam = 0;			// 起動カメラ
					MainApp.PropRec.GetValue((int)KeyRec.Usr_StartMonitor, formUser.UserIndex, ref uFirstSpyCam);
					formUser.StartMonitor = uFirstSpyCam;
				}
				else
				{
					// データ取得
					// ユーザー名
					string tmpString = null;
					MainApp.PropRec.GetValue((int)KeyRec.Usr_Name, formUser.UserIndex, ref tmpString);
					formUser.AdminName = tmpString;

					// レベル
					int uLevel = 0;					// レベル
					MainApp.PropRec.GetValue((int)KeyRec.Usr_Level, formUser.UserIndex, ref uLevel);
					formUser.Level = uLevel;

					int uPriority = 0;				// 優先度
					MainApp.PropRec.GetValue((int)KeyRec.Usr_Priority, formUser.UserIndex, ref uPriority);
					formUser.Priority = uPriority;


					int uFirstSpyCam = 0;			// 起動カメラ
					MainApp.PropRec.GetValue((int)KeyRec.Usr_StartMonitor, formUser.UserIndex, ref uFirstSpyCam);
					formUser.StartMonitor = uFirstSpyCam;

					for (int i = 0; i < m_nMaxCamTblCnt; i++)
					{
						// CamPart is filled in place by ref, one camera at a time.
						MainApp.PropRec.GetValue((int)KeyRec.Usr_ShowCam, formUser.UserIndex, i, ref formUser.CamPart[i]);
					}
				}
				// <-----

				// ユーザー小設定フォーム表示
				if(DialogResult.Cancel == formUser.ShowDialog())
				{
					formUser.Dispose();
					return;
				}

				// 値退避----->
				// ユーザー名
				MainApp.PropRec.SetValue((int)KeyRec.Usr_Name, formUser.UserIndex, formUser.AdminName);
				// As in Add, every field is written back without comparing it with the stored
				// value, and the slot is then marked as existing.
				MainApp.PropRec.SetValue((int)KeyRec.Usr_Pswd, formUser.UserIndex, formUser.Password);
				MainApp.PropRec.SetValue((int)KeyRec.Usr_Level, formUser.UserIndex, formUser.Level);
				MainApp.PropRec.SetValue((int)KeyRec.Usr_Priority, formUser.UserIndex, formUser.Priority);
				MainApp.PropRec.SetValue((int)KeyRec.Usr_StartMonitor, formUser.UserIndex, formUser.StartMonitor);
				// カメラ一覧
				for (int i = 0; i < m_nMaxCamTblCnt; i++)
				{
					MainApp.PropRec.SetValue((int)KeyRec.Usr_ShowCam, formUser.UserIndex, i, formUser.CamPart[i]);

				}
				// ユーザー情報をセット
				MainApp.PropRec.SetValue((int)KeyRec.Usr_Exists, formUser.UserIndex, true);
				formUser.Dispose();
			}

			// データを再取得して表示
			this.DispUesrList();
			// 前回の選択行を選択状態にする。
			SetLineHighlight((int)lstVwItem.Tag);
		}
		#endregion
		/// <summary>
		/// リストビューのSelectedIndexChangedイベント
		/// </summary>
		private void lstVwSetUsr_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (0 < this.lstVwSetUsr.SelectedItems.Count)
			{
				ListViewItem lstVwItem = this.lstVwSetUsr.SelectedItems[0];
				// Delete is enabled unless the first selected row is the administrator with Tag 0,
				// and Edit needs exactly one selected row.
				if ((int)lstVwItem.Tag == 0)
				{
					this.btnDel.Enabled = false;
				}
				else
				{
					this.btnDel.Enabled = true;
				}
					
				if (1 == this.lstVwSetUsr.SelectedItems.Count)
				{
					this.btnEdit.Enabled = true;
				}
				else
				{
					this.btnEdit.Enabled = false;
				}
			}
			else
			{
				this.btnDel.Enabled = false;
				this.btnEdit.Enabled = false;
			}
		}
		/// <summary>
		/// [削除]ボタン
		/// </summary>
		private void btnDel_Click(object sender, System.EventArgs e)
		{
			// 選択されてなかったら抜ける
			if (0 >= this.lstVwSetUsr.SelectedItems.Count)
			{
				return;
			}

			// ダイアログで削除してよい問い合わせ
			if (DialogResult.No == CommonControl.ShowConfirmDeleteMsgBox(this))
			{
				return;
			}
			
			// 下から削除していく。
			for (int i = (this.lstVwSetUsr.Items.Count - 1); i >= 1; i--)
			{
				// Rows are visited from the bottom up and the loop stops before row 0, so the
				// administrator is never erased even when selected. Each selected row at position
				// i erases entry i - 1 of array 360.
				if (false == this.lstVwSetUsr.Items[i].Selected)
				{
					continue;
				}

				MainApp.PropRec.Erase(360, i - 1);
			}
			
			// IsChanged is set once after the loop, even when no row after the administrator was
			// selected.
			MainApp.PropRec.IsChanged = true;
			// The refill below drops the selection, so Edit and Delete are turned off to match.
			this.btnEdit.Enabled = false;
			this.btnDel.Enabled = false;
			
			// データ再取得、表示
			this.DispUesrList();
			return;
		}
		/// <summary>
		/// リスト内の小設定の行を選択状態にする
		/// </summary>
		/// <param name="tblNum">選択状態にする小設定番号</param>
		protected void SetLineHighlight(int tblNum)
		{
			// 小設定をタグ情報より検索
			int index = -1;
			// Scans every row and keeps the last one whose Tag equals tblNum. A Tag not in the
			// list, such as an empty slot's, leaves the selection as it is.
			for (int i = 0; i < this.lstVwSetUsr.Items.Count; i++)
			{
				if (tblNum == (int)this.lstVwSetUsr.Items[i].Tag)
				{
					index = i;
				}
			}

			// 小設定未発見なら何もしない。
			if (index == -1)
			{
				return;
			}
			// 小設定発見
			this.lstVwSetUsr.Items[index].Selected = true;
			// Focus moves to the found row as well, so keyboard movement continues from it.
			this.lstVwSetUsr.Items[index].Focused = true;
		}
		/// <summary>
		/// 使用しているリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				// The designer's component container is disposed only on an explicit Dispose, not
				// from the finalizer, and the base class runs in both cases.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		new private void InitializeComponent()
		{
            this.panelSetUsr = new System.Windows.Forms.Panel();
            this.labelListNum = new System.Windows.Forms.Label();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lstVwSetUsr = new System.Windows.Forms.ListView();
            this.labelSetUsr = new System.Windows.Forms.Label();
            this.panelSetUsr.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSetUsr
            // 
            this.panelSetUsr.BackColor = global::Lorvolin.Bus.AdminConsole.PropEditor.MainApp.SettingColor;
            this.panelSetUsr.Controls.Add(this.labelListNum);
            this.panelSetUsr.Controls.Add(this.btnDel);
            this.panelSetUsr.Controls.Add(this.btnEdit);
            this.panelSetUsr.Controls.Add(this.btnAdd);
            this.panelSetUsr.Controls.Add(this.lstVwSetUsr);
            this.panelSetUsr.Controls.Add(this.labelSetUsr);
            this.panelSetUsr.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelSetUsr.Location = new System.Drawing.Point(18, 20);
            this.panelSetUsr.Name = "panelSetUsr";
            this.panelSetUsr.Size = new System.Drawing.Size(675, 521);
            this.panelSetUsr.TabIndex = 1;
            // 
            // labelListNum
            // 
            this.labelListNum.AutoSize = true;
            this.labelListNum.Location = new System.Drawing.Point(15, 499);
            this.labelListNum.Name = "labelListNum";
            this.labelListNum.Size = new System.Drawing.Size(43, 13);
            this.labelListNum.TabIndex = 33;
            this.labelListNum.Text = "0 / 64";
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.SystemColors.Control;
            this.btnDel.Location = new System.Drawing.Point(589, 128);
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
            this.btnEdit.Location = new System.Drawing.Point(589, 83);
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
            // lstVwSetUsr
            // 
            this.lstVwSetUsr.FullRowSelect = true;
            this.lstVwSetUsr.HideSelection = false;
            this.lstVwSetUsr.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstVwSetUsr.Location = new System.Drawing.Point(15, 40);
            this.lstVwSetUsr.Name = "lstVwSetUsr";
            this.lstVwSetUsr.Size = new System.Drawing.Size(564, 456);
            this.lstVwSetUsr.TabIndex = 1;
            this.lstVwSetUsr.UseCompatibleStateImageBehavior = false;
            this.lstVwSetUsr.View = System.Windows.Forms.View.Details;
			this.lstVwSetUsr.SelectedIndexChanged += new System.EventHandler(this.lstVwSetUsr_SelectedIndexChanged);
			// 
			// labelSetUsr
			// 
			this.labelSetUsr.BackColor = global::Lorvolin.Bus.AdminConsole.PropEditor.MainApp.TitleColor;
            this.labelSetUsr.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelSetUsr.ForeColor = System.Drawing.Color.White;
			this.labelSetUsr.Location = new System.Drawing.Point(0, 0);
			this.labelSetUsr.Name = "labelSetUsr";
            this.labelSetUsr.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.labelSetUsr.Size = new System.Drawing.Size(675, 32);
			this.labelSetUsr.TabIndex = 34;
			this.labelSetUsr.Text = "ユーザー設定";
			this.labelSetUsr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
			// PageRecUsrUser
			// 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = global::Lorvolin.Bus.AdminConsole.PropEditor.MainApp.BaseColor;
			this.Controls.Add(this.panelSetUsr);
			this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
			this.Name = "PageRecUsrUser";
			this.Load += new System.EventHandler(this.PageRecUsrUser_Load);
			this.panelSetUsr.ResumeLayout(false);
			this.panelSetUsr.PerformLayout();
			this.ResumeLayout(false);
		}
		
		#endregion
 
		#endregion
	}
}
