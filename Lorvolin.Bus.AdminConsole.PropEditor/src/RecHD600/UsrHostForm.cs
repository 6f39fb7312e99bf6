/*
 * Runs a modal dialog that edits one host entry: a four-part IP address, level, priority, start
 * monitor, and a paged table of camera partition values. The constructor localizes captions, wires
 * the page links and IP boxes, and sizes the partition array. Load fills the combos, clones a
 * hidden prototype cell into a 4×4 grid, shows one link per full page and splits the stored
 * address into the boxes. Switching pages checks the visible cells, copies them into m_camPart and
 * then redraws for the new page. Save runs every check, rebuilds the address, rejects one already
 * used by another host, copies the results into the fields behind the public properties and closes
 * with OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
	/// <summary>
	/// UsrHostForm の概要の説明です。
	/// </summary>
	public class UsrHostForm : CommonForm
	{
		/// <summary>エラー WORDID</summary>
		protected enum ErrorWordIds:int
		{
			Dummy = 0,
			/// <summary>エラー のタイトル[HOST]</summary>
			ErrorTitle		= 3011015,
			/// <summary>エラー IP ｱﾄﾞﾚｽが重複してます。[HOST]</summary>
			ErrorDuplication = 3011016,
		}

		/// <summary>数定義</summary>
		protected enum NumDefines:int
		{
			/// <summary>
			/// NumOfPage equals RowNum × ColumnNum, so one page is exactly the 16 cells of the grid
			/// built in Load.
			/// </summary>
			Dummy = 0,
			/// <summary>行数[HOST]</summary>
			RowNum        = 4,
			/// <summary>列数[HOST]</summary>
			ColumnNum     = 4,
			/// <summary>1page毎の設定数[HOST]</summary>
			NumOfPage     = 16,
		}

		/// <summary>WORD IDの定義</summary>
		protected enum WordIds:int
		{
			/// <summary>
			/// CamNo is a base id: ChangeItemPage looks up the caption for camera index n at CamNo
			/// + n, e.g. page 1, cell 3 → 2000220 + 19.
			/// </summary>
			Dummy = 0,
			/// <summary>ホストIPアドレス[HOST]</summary>
			HostAdr = 2283002,
			/// <summary>レベル[HOST]</summary>
			Level = 2283003,
			/// <summary>優先度[HOST]</summary>
			Priority = 2283004,
			/// <summary>スタートモニター[HOST]</summary>
			StartMonitor = 2283005,
			/// <summary>CAM パーティションテーブル[HOST]</summary>
			CamPartition  = 2283006,
			/// <summary>設定保存[HOST]</summary>
			Save = 3000003,
			/// <summary>キャンセル[HOST]</summary>
			Cancel = 110200041,
			/// <summary>CAM[HOST]</summary>
			CamNo = 2000220,
		}

		/// <summary>パネルのﾍﾞｰｼｯｸﾃﾞｰﾀ</summary>
		protected UserAdminSetInfo[] m_hostSetting = null;

		/// <summary>ページ切替ﾘﾝｸﾗﾍﾞﾙのﾍﾞｰｼｯｸﾃﾞｰﾀ</summary>
		private LinkLabel[] m_pageLinks = null;

		/// <summary>ホストIPアドレステキストボックスのﾍﾞｰｼｯｸﾃﾞｰﾀ</summary>
		protected TextBoxExt[] m_txtHostIP = null;

		/// <summary>ホストパーティションテーブル</summary>
		protected int[] m_camPart;

		/// <summary>現在表示しているページ</summary>
		private int m_HostPageNo = 0;

		/// <summary>ホストIndex</summary>
		protected int m_HostIndex = 0;

		/// <summary>スタートモニター</summary>
		protected int m_StartMonitor = 0;

		/// <summary>優先度</summary>
		protected int m_Priority = 0 ;

		/// <summary>レベル</summary>
		protected int m_Level = 0;

		/// <summary>ホストIPアドレス</summary>
		protected string m_HostIpAdr = null;


		#region Public プロパティ
		/// <summary>ホストIndex</summary>
		public int HostIndex
		{
			// HostIndex is read in Load to pick combo defaults and the stored address, and in
			// CheckDuplication to skip this host's own entry, so it must be set before the form
			// loads.
			get { return m_HostIndex; }
			set { m_HostIndex = value; }
		}

		/// <summary>スタートモニター</summary>
		public int StartMonitor
		{
			get { return m_StartMonitor; }
			set { m_StartMonitor = value; }
		}

		/// <summary>優先度</summary>
		public int Priority
		{
			get { return m_Priority; }
			set { m_Priority = value; }
		}

		/// <summary>レベル</summary>
		public int Level
		{
			get { return m_Level; }
			set { m_Level = value; }
		}

		/// <summary>ホストIPアドレス</summary>
		public string HostIpAdr
		{
			get { return m_HostIpAdr; }
			set { m_HostIpAdr = value; }
		}

		/// <summary>ホストパーティションテーブル</summary>
		public int[] CamPart
		{
			// The getter hands back the form's own array, and SevePage writes into it on every
			// page switch as well as on Save.
			get { return m_camPart; }
			set { m_camPart = value; }
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード 

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panelStartMonitor;
		private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboStartMonitor;
		private System.Windows.Forms.Label labelStartMonitor;
		private System.Windows.Forms.Panel panelPriority;
		private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboPriority;
		private System.Windows.Forms.Label labelPriority;
		private System.Windows.Forms.Panel panelLevel;
		private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboLevel;
		private System.Windows.Forms.Label labelLevel;
		private System.Windows.Forms.Panel panelHostAdr;
		private System.Windows.Forms.Label labelHostAdr;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Panel panelCamPartitionTbl;
		private System.Windows.Forms.Label labelCamPartition;
		private System.Windows.Forms.Panel panelCamPartition;
		private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboCamPartition;
		private Lorvolin.Bus.AdminConsole.AcForms.LabelExt labelCamNo;
		private TextBoxExt txtHostAdr4;
		private TextBoxExt txtHostAdr1;
		private TextBoxExt txtHostAdr3;
		private TextBoxExt txtHostAdr2;
		private System.Windows.Forms.Panel panelPageLink;
		private System.Windows.Forms.LinkLabel linkLabelPage4;
		private System.Windows.Forms.LinkLabel linkLabelPage3;
		private System.Windows.Forms.LinkLabel linkLabelPage2;
		private System.Windows.Forms.LinkLabel linkLabelPage1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		#endregion

		/// <summary>
		/// Captions are taken from the word table by id, replacing the designer texts.
		/// </summary>
		public UsrHostForm()
		{
			InitializeComponent();
			labelHostAdr.Text = MainApp.WordCtrl.GetWord((int)WordIds.HostAdr);			//ホストIPアドレス
			labelLevel.Text = MainApp.WordCtrl.GetWord((int)WordIds.Level);				//レベル
			labelPriority.Text = MainApp.WordCtrl.GetWord((int)WordIds.Priority);		//優先度
			labelStartMonitor.Text = MainApp.WordCtrl.GetWord((int)WordIds.StartMonitor);					//スタートモニター
			btnSave.Text = MainApp.WordCtrl.GetWord((int)WordIds.Save);			//設定保存ボタン
			btnCancel.Text = MainApp.WordCtrl.GetWord((int)WordIds.Cancel);		//キャンセルボタン
			labelCamNo.Text = MainApp.WordCtrl.GetWord((int)WordIds.CamNo);						//CAM*
			labelCamPartition.Text = MainApp.WordCtrl.GetWord((int)WordIds.CamPartition);		//カメラパーティションの設定

			//ページ切替ﾘﾝｸﾗﾍﾞﾙの作成
			m_pageLinks = new LinkLabel[]{linkLabelPage1,linkLabelPage2,linkLabelPage3,linkLabelPage4};
			for(int no=0; no<m_pageLinks.Length; no++)
			{
				// The Tag holds the zero-based page number that the shared click handler reads
				// back.
				m_pageLinks[no].LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_HostPageNo_LinkClick);
				m_pageLinks[no].Tag = no;
			}

			//ホストIPアドレステキストボックスの作成
			m_txtHostIP = new TextBoxExt[]{txtHostAdr1,txtHostAdr2,txtHostAdr3,txtHostAdr4};
			for(int no=0; no<m_txtHostIP.Length; no++)
			{
				// All four boxes share one handler, which re-checks every box rather than just the
				// sender.
				m_txtHostIP[no].TextChanged += new System.EventHandler(this.m_txtHostIP_TextChanged);
			}

			// Save stays disabled until each address box has text.
			btnSave.Enabled = false;
			// panelCamPartition is only a prototype: Load copies its size, border, origin, label
			// and combo into the grid cells, so it is hidden here.
			panelCamPartition.Visible = false;

			int len = 0;
			// DisplayPage and SevePage index this array as page × 16 + cell, so it needs an entry
			// for every cell on every page that can be shown.
			MainApp.PropRec.GetArrayLength((int)PropEditor.RecHD600.PropCategry.CAM_PARTMAX, ref len);
			m_camPart = new int[len];
		}

		/// <summary>
		/// Setting DialogResult closes the modal dialog without touching the fields behind the
		/// properties.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void UsrHostForm_Load(object sender, System.EventArgs e)
		{
			CommonControl.SetTextProperty(363, this.txtHostAdr1);	//ホストIPアドレス
			CommonControl.SetTextProperty(362, this.txtHostAdr2);
			CommonControl.SetTextProperty(362, this.txtHostAdr3);
			CommonControl.SetTextProperty(364, this.txtHostAdr4);

			// Each combo is filled first and then given its default index for HostIndex; the
			// default call relies on the items already being present.
			CommonForm.AddComboBoxItems((int)PropEditor.RecHD600.PropCategry.VIEW_LEVEL, this.comboLevel);			//レベル
			CommonForm.SetComboBoxDefaultIndex((int)PropEditor.RecHD600.PropCategry.VIEW_LEVEL, HostIndex, this.comboLevel);			//レベル

			CommonForm.AddComboBoxItems((int)PropEditor.RecHD600.PropCategry.VIEW_PRIORITY, this.comboPriority);			//優先度
			CommonForm.SetComboBoxDefaultIndex((int)PropEditor.RecHD600.PropCategry.VIEW_PRIORITY, HostIndex, this.comboPriority);			//優先度

			CommonForm.AddComboBoxItems((int)PropEditor.RecHD600.PropCategry.START_MONITOR, this.comboStartMonitor);		//スタートモニター
			CommonForm.SetComboBoxDefaultIndex((int)PropEditor.RecHD600.PropCategry.START_MONITOR, HostIndex, this.comboStartMonitor);		//スタートモニター

			// Items are added to the prototype partition combo before the grid loop below clones
			// it.
			CommonForm.AddComboBoxItems((int)PropEditor.RecHD600.PropCategry.CAM_PART, this.comboCamPartition);	//カメラパーティションテーブル

			m_hostSetting = new UserAdminSetInfo[(int)NumDefines.NumOfPage];
			/*パネルの生成*/
			for(int hno=0; hno<(int)NumDefines.ColumnNum; hno++)				//ｶﾗﾑﾙｰﾌﾟ
			{
				for(int vno=0; vno<(int)NumDefines.RowNum; vno++)				//行ﾙｰﾌﾟ
				{
					// Cells step right by the prototype width and down by its height plus 2; with
					// the prototype at (7, 42) and 160×32, hno = 1, vno = 2 gives (167, 110).
					Panel panel = new Panel();
					//ﾊﾟﾈﾙの位置を決める
					panel.Location = new Point(hno * this.panelCamPartition.Width + this.panelCamPartition.Location.X, vno * (this.panelCamPartition.Height+2) + this.panelCamPartition.Location.Y);

					panel.Size        = this.panelCamPartition.Size;			//原型ﾊﾟﾈﾙのｻｲｽﾞをｺﾋﾟｰ
					panel.BorderStyle = this.panelCamPartition.BorderStyle;
					panel.TabIndex    = 0;
					// Each cell gets its own cloned label and combo; the prototype controls stay
					// in the hidden panel.
					LabelExt   label = this.labelCamNo.Clone();			//原型ﾗﾍﾞﾙをｶｰﾌﾞﾗｲｽﾞ
					ComboBoxExt combo = this.comboCamPartition.Clone();			//原型ｺﾝﾎﾞﾎﾞｯｸｽをｶｰﾌﾞﾗｲｽﾞ
					panel.Controls.Add(label);			//ラベルをﾊﾟﾈﾙに追加
					panel.Controls.Add(combo);			//ｺﾝﾎﾞﾎﾞｯｸｽをﾊﾟﾈﾙに追加

					this.panelCamPartitionTbl.Controls.Add(panel);		//ﾊﾟﾈﾙを画面のﾊﾟﾈﾙに追加

					// The slot is hno × 4 + vno, so slots run down each column: column 0 holds
					// slots 0–3, column 1 holds 4–7, and the 16 slots are each filled once.
					m_hostSetting[hno * (int)NumDefines.ColumnNum + vno] = new UserAdminSetInfo(panel, label, combo);
				}
			}

			int length = 0;
			// A nonzero return throws PropEditorException(4) and aborts Load before the page links
			// and address are set up.
			int ret = MainApp.PropRec.GetArrayLength(81, ref length);
			if( ret!=0 )
			{
				throw new PropEditorException(4);
			}

			// Integer division counts only full pages: a length of 40 gives 2, so links 3 and 4
			// are hidden and entries 32–39 get no page.
			int pageNum = length/(int)NumDefines.NumOfPage;			//ページ数
			for(int i=0; i<this.m_pageLinks.Length; i++)
			{
				if( i<pageNum )
				{
					// The link panel is widened to the right edge of the last visible link, so
					// that the centring below uses only the shown links.
					this.panelPageLink.Size = new Size(this.m_pageLinks[i].Location.X + this.m_pageLinks[i].Size.Width, this.panelPageLink.Size.Height);
				}
				else
				{
					//ページ数分以外の非表示
					m_pageLinks[i].Visible = false;
				}
			}
			//切替えﾘﾝｸﾗﾍﾞﾙを中央に置く
			this.panelPageLink.Location = new Point(this.panelCamPartitionTbl.Size.Width/2-this.panelPageLink.Size.Width/2, this.panelPageLink.Location.Y);

			/*現在設定されている値を取得する*/;
			string v = null;			//ｲﾝﾃﾞｯｸｽで指定した現在値を取得
			// If no value comes back, v stays null and the address boxes keep their empty text,
			// leaving Save disabled.
			MainApp.PropRec.GetValue(362, m_HostIndex, ref v);		//ﾛｰｶﾙな情報をホストﾚｺｰﾄﾞから取得する(的該ｲﾝﾃﾞｯｸｽの値)
			//ホストIPアドレスの設定
			if( v != null)
			{
				//10.80.3.100 -> [10] [80] [3] [100]に分割
				string[] vn = v.Split(new char[]{'.'});
				for(int no=0; no<vn.Length; no++)
				{
					this.m_txtHostIP[no].Text = vn[no];
				}
			}

			// m_HostPageNo is still 0 here, so the first page's captions and values are shown.
			this.ChangeItemPage();			//表示内容をﾍﾟｰｼﾞによって切替る
			this.DisplayPage();			//ページの表示
		}

		/// <summary>ページ切り替えリンクラベルクリック</summary>
		private void m_HostPageNo_LinkClick(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// CheckPage has already shown the error on the bad combo; returning keeps the user on
			// the current page.
			if(CheckPage()==false)
			{
				return;
			}
			// This must run before m_HostPageNo changes, since SevePage uses it for the offset;
			// reversed, the cells would be written into the new page's slots.
			SevePage();
			LinkLabel linkLabel = (LinkLabel)sender;			//ｸﾘｯｸされたﾘﾝｸﾗﾍﾞﾙ
			m_HostPageNo = (int)linkLabel.Tag;			//ﾍﾟｰｼﾞ番号を変更する
			ChangeItemPage();			//表示内容をﾍﾟｰｼﾞによって切替る
			DisplayPage();
		}

		/// <summary>表示内容をページによって切替る</summary>
		private void ChangeItemPage()
		{
			int i;
			//カムラベルの内容を切替る
			for(i=0; i<this.m_hostSetting.Length; i++)
			{
				// The absolute camera index is page × 16 + cell, e.g. page 2, cell 5 → 37.
				int no = this.m_HostPageNo * (int)NumDefines.NumOfPage + i;			//実際のﾏｲｸIndex
				m_hostSetting[i].LabelCamIndex.Text = MainApp.WordCtrl.GetWord((int)WordIds.CamNo + no);					//カム*
			}
			//選択ページによって、ページ切替ﾘﾝｸﾗﾍﾞﾙの表示制御		
			for(int no=0; no<this.m_pageLinks.Length; no++)
			{
				// Every link is first reset to enabled, tab stop and default underline; the loop
				// after it then marks only the current page's link.
				for(int linkIndex=0; linkIndex<this.m_pageLinks[no].Links.Count; linkIndex++)
				{
					this.m_pageLinks[no].Links[linkIndex].Enabled = true;
				}
				//styleBのとき、フォーカスにより画面中央に移動するため、ありえない割合になってしまいバグとなる。
				this.m_pageLinks[no].TabStop = true;	//カムパーティションにフォーカスが移ってしまうためﾌｫｰｶｽの取得を行わない(styleAの時)
				this.m_pageLinks[no].LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			}
			// Disabling the current page's links makes it unclickable and draws it in the black
			// DisabledLinkColor set by the designer, so it acts as the page marker.
			for(i=0; i<this.m_pageLinks[m_HostPageNo].Links.Count; i++)
			{
				this.m_pageLinks[m_HostPageNo].Links[i].Enabled = false;
			}
			//styleBのとき、フォーカスにより画面中央に移動するため、ありえない割合になってしまいバグとなる。
			this.m_pageLinks[m_HostPageNo].TabStop = false;	//カムパーティションにフォーカスが移ってしまうためﾌｫｰｶｽの取得を行わない(styleAの時)
			this.m_pageLinks[m_HostPageNo].LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
		}

		/// <summary>ページの表示</summary>
		private void DisplayPage()
		{
			// Uses the same offset formula as SevePage; both must agree or values land in the
			// wrong slots.
			int startNo = this.m_HostPageNo * this.m_hostSetting.Length;						//該当ページの最初のマイク
			//該当ページのコンボボックスを初期化
			for(int i=0; i<this.m_hostSetting.Length; i++)
			{
				this.m_hostSetting[i].ComboCamCtrl.SetInternalVal(m_camPart[startNo + i]);
			}
		}

		/// <summary>現在表示ページの設定をｽﾄｱｰに保存</summary>
		private void SevePage()
		{
			int startNo = this.m_HostPageNo * this.m_hostSetting.Length;						//該当ページの最初のマイク
			//該当ページのコンボボックスの値(VALUE)を取得
			for(int i=0; i<this.m_hostSetting.Length; i++)
			{
				// The inverse of DisplayPage: cell i's combo value goes to m_camPart[page × 16 +
				// i].
				m_camPart[startNo + i] = this.m_hostSetting[i].ComboCamCtrl.GetInternalVal();
			}
		}

		/// <summary>現在表示ページの設定が正しいかどうかのチェック</summary>
		private bool CheckPage()
		{
			int ret = 0;
			//該当ページのコンボボックスの値(VALUE)を取得
			for(int i=0; i<this.m_hostSetting.Length; i++)
			{
				// Only the 16 cells of the visible page are checked, stopping at the first nonzero
				// code; other pages were checked when they were left.
				ret = MainApp.PropRec.CheckValue((int)PropEditor.RecHD600.PropCategry.CAM_PART, this.m_hostSetting[i].ComboCamCtrl.GetInternalVal());
				if(ret != 0)	//正常終了ではないとき
				{
					CommonControl.Error(this, this.m_hostSetting[i].ComboCamCtrl, ret);
					return false;
				}
			}
				
			return true;

		}

		/// <summary>設定保存ボタン</summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// The raw joined text is checked first, before any box is parsed below.
			string wk = null;			//作業領域
			int ret = 0;				//テスト(障害検出ルーチン)

			//ホストIPアドレスの設定
			wk = this.txtHostAdr1.Text + "." + this.txtHostAdr2.Text + "." + this.txtHostAdr3.Text + "." + this.txtHostAdr4.Text;
			ret = MainApp.PropRec.CheckValue(362, wk);				//ホストIPアドレス
			if(ret != 0)	//正常終了ではないとき
			{
				CommonControl.Error(this, this.txtHostAdr1, ret);
				return;
			}
			// The address is rebuilt with each part parsed as int, which drops leading zeros:
			// boxes "010", "001", "*", "5" give "10.1.*.5". A "*" is kept as text in boxes 2–4
			// only; box 1 is always parsed.
			wk = "";
			//設定用のIPアドレスに変換
			wk += int.Parse(this.txtHostAdr1.Text).ToString() + ".";
			if(this.txtHostAdr2.Text != "*")			//IPアドレスに*が入力されなかったらパースにかける
			{
				wk += int.Parse(this.txtHostAdr2.Text).ToString() + ".";
			}
			else
			{
				wk += this.txtHostAdr2.Text + ".";
			}
			if(this.txtHostAdr3.Text != "*")			//IPアドレスに*が入力されなかったらパースにかける
			{
				wk += int.Parse(this.txtHostAdr3.Text).ToString() + ".";
			}
			else
			{
				wk += this.txtHostAdr3.Text + ".";
			}
			if(this.txtHostAdr4.Text != "*")			//IPアドレスに*が入力されなかったらパースにかける
			{
				wk += int.Parse(this.txtHostAdr4.Text).ToString();
			}
			else
			{
				wk += this.txtHostAdr4.Text;
			}

			// The duplicate check compares the rebuilt string, not the raw box text.
			if(CheckDuplication(wk) == false)
			{
				CommonControl.ShowErrMsgBox(this, (int)ErrorWordIds.ErrorTitle, (int)ErrorWordIds.ErrorDuplication);
				return;
			}

			// Checks run in order: address, duplicate, level, priority, start monitor, then the
			// visible partition page; the first failure returns and the dialog stays open.
			ret = MainApp.PropRec.CheckValue((int)PropEditor.RecHD600.PropCategry.VIEW_LEVEL, this.comboLevel.GetInternalVal());				//レベル
			if(ret != 0)	//正常終了ではないとき
			{
				CommonControl.Error(this, this.comboLevel, ret);
				return;
			}
			ret = MainApp.PropRec.CheckValue((int)PropEditor.RecHD600.PropCategry.VIEW_PRIORITY, this.comboPriority.GetInternalVal());				//優先度
			if(ret != 0)	//正常終了ではないとき
			{
				CommonControl.Error(this, this.comboPriority, ret);
				return;
			}
			ret = MainApp.PropRec.CheckValue((int)PropEditor.RecHD600.PropCategry.START_MONITOR, this.comboStartMonitor.GetInternalVal());				//スタートモニター
			if(ret != 0)	//正常終了ではないとき
			{
				CommonControl.Error(this, this.comboStartMonitor, ret);
				return;
			}
			if(CheckPage()==false)
			{ 
				return;
			}

			//各値をプロパティに代入
			m_HostIpAdr = wk;
			// Fields are assigned only after every check has passed, so a failed save leaves the
			// property values unchanged.
			m_Level = this.comboLevel.GetInternalVal();
			m_Priority = this.comboPriority.GetInternalVal();
			m_StartMonitor = this.comboStartMonitor.GetInternalVal();
			// Stores the visible page, since cells on the other pages were already stored when
			// they were left.
			SevePage();

			

			// Setting OK closes the modal dialog; the caller reads the results through the public
			// properties.
			DialogResult = DialogResult.OK;
		}
		/// <summary>ホストIPアドレスが被っていないか確認する</summary>
		private bool CheckDuplication(string valHostIP)
		{
			string v = null;
			bool isEmpty = false;
			int length = 0;
			// Every HOST_SET slot is scanned; empty slots and this host's own index are skipped.
			MainApp.PropRec.GetArrayLength((int)PropEditor.RecHD600.PropCategry.HOST_SET, ref length);
			for(int i=0; i<length; i++)
			{
				MainApp.PropRec.IsEmpty((int)PropEditor.RecHD600.PropCategry.HOST_SET, i, ref isEmpty);
				if(isEmpty==true)
				{
					continue;
				}
				if( i!= m_HostIndex)
				{
					MainApp.PropRec.GetValue(362, i, ref v);
					// This is plain string equality, so only identical text counts as a duplicate.
					if(valHostIP == v)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>ホストIPアドレス変更時</summary>
		private void m_txtHostIP_TextChanged(object sender, System.EventArgs e)
		{
			// Save is enabled only when none of the four boxes is null or empty.
			if(this.txtHostAdr1.Text == null || this.txtHostAdr1.Text == "" || 
				this.txtHostAdr2.Text == null || this.txtHostAdr2.Text == "" ||
				this.txtHostAdr3.Text == null || this.txtHostAdr3.Text == "" ||
				this.txtHostAdr4.Text == null || this.txtHostAdr4.Text == "" )
			{
				this.btnSave.Enabled = false;
			}
			else
			{
				this.btnSave.Enabled = true;
			}
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; the cloned grid controls are children
			// of panelCamPartitionTbl.
			if( disposing )
			{
				if(components != null)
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
		private void InitializeComponent()
		{
			this.panelStartMonitor = new System.Windows.Forms.Panel();
			this.comboStartMonitor = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
			this.labelStartMonitor = new System.Windows.Forms.Label();
			this.panelPriority = new System.Windows.Forms.Panel();
			this.comboPriority = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
			this.labelPriority = new System.Windows.Forms.Label();
			this.panelLevel = new System.Windows.Forms.Panel();
			this.comboLevel = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
			this.labelLevel = new System.Windows.Forms.Label();
			this.panelHostAdr = new System.Windows.Forms.Panel();
			this.txtHostAdr4 = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
			this.txtHostAdr1 = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
			this.txtHostAdr2 = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
			this.txtHostAdr3 = new Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelHostAdr = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.panelCamPartitionTbl = new System.Windows.Forms.Panel();
			this.panelPageLink = new System.Windows.Forms.Panel();
			this.linkLabelPage4 = new System.Windows.Forms.LinkLabel();
			this.linkLabelPage3 = new System.Windows.Forms.LinkLabel();
			this.linkLabelPage2 = new System.Windows.Forms.LinkLabel();
			this.linkLabelPage1 = new System.Windows.Forms.LinkLabel();
			this.panelCamPartition = new System.Windows.Forms.Panel();
			this.comboCamPartition = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
			this.labelCamNo = new Lorvolin.Bus.AdminConsole.AcForms.LabelExt();
			this.labelCamPartition = new System.Windows.Forms.Label();
			this.panelStartMonitor.SuspendLayout();
			this.panelPriority.SuspendLayout();
			this.panelLevel.SuspendLayout();
			this.panelHostAdr.SuspendLayout();
			this.panelCamPartitionTbl.SuspendLayout();
			this.panelPageLink.SuspendLayout();
			this.panelCamPartition.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelStartMonitor
			// 
			this.panelStartMonitor.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.SettingColor;
			this.panelStartMonitor.Controls.Add(this.comboStartMonitor);
			this.panelStartMonitor.Controls.Add(this.labelStartMonitor);
			this.panelStartMonitor.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
			this.panelStartMonitor.Location = new System.Drawing.Point(18, 122);
			this.panelStartMonitor.Name = "panelStartMonitor";
			this.panelStartMonitor.Size = new System.Drawing.Size(675, 32);
			this.panelStartMonitor.TabIndex = 4;
			// 
			// comboStartMonitor
			// 
			this.comboStartMonitor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboStartMonitor.FormattingEnabled = true;
			this.comboStartMonitor.Location = new System.Drawing.Point(295, 6);
			this.comboStartMonitor.Name = "comboStartMonitor";
			this.comboStartMonitor.Size = new System.Drawing.Size(284, 21);
			this.comboStartMonitor.TabIndex = 11;
			// 
			// labelStartMonitor
			// 
			this.labelStartMonitor.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.TitleColor;
			this.labelStartMonitor.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelStartMonitor.ForeColor = System.Drawing.Color.White;
			this.labelStartMonitor.Location = new System.Drawing.Point(0, 0);
			this.labelStartMonitor.Name = "labelStartMonitor";
			this.labelStartMonitor.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.labelStartMonitor.Size = new System.Drawing.Size(280, 32);
			this.labelStartMonitor.TabIndex = 9;
			this.labelStartMonitor.Text = "スタートモニター";
			this.labelStartMonitor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelPriority
			// 
			this.panelPriority.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.SettingColor;
			this.panelPriority.Controls.Add(this.comboPriority);
			this.panelPriority.Controls.Add(this.labelPriority);
			this.panelPriority.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
			this.panelPriority.Location = new System.Drawing.Point(18, 88);
			this.panelPriority.Name = "panelPriority";
			this.panelPriority.Size = new System.Drawing.Size(675, 32);
			this.panelPriority.TabIndex = 3;
			// 
			// comboPriority
			// 
			this.comboPriority.DropDownHeight = 255;
			this.comboPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPriority.FormattingEnabled = true;
			this.comboPriority.IntegralHeight = false;
			this.comboPriority.Location = new System.Drawing.Point(295, 6);
			this.comboPriority.Name = "comboPriority";
			this.comboPriority.Size = new System.Drawing.Size(284, 21);
			this.comboPriority.TabIndex = 11;
			// 
			// labelPriority
			// 
			this.labelPriority.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.TitleColor;
			this.labelPriority.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelPriority.ForeColor = System.Drawing.Color.White;
			this.labelPriority.Location = new System.Drawing.Point(0, 0);
			this.labelPriority.Name = "labelPriority";
			this.labelPriority.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.labelPriority.Size = new System.Drawing.Size(280, 32);
			this.labelPriority.TabIndex = 9;
			this.labelPriority.Text = "優先度";
			this.labelPriority.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelLevel
			// 
			this.panelLevel.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.SettingColor;
			this.panelLevel.Controls.Add(this.comboLevel);
			this.panelLevel.Controls.Add(this.labelLevel);
			this.panelLevel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
			this.panelLevel.Location = new System.Drawing.Point(18, 54);
			this.panelLevel.Name = "panelLevel";
			this.panelLevel.Size = new System.Drawing.Size(675, 32);
			this.panelLevel.TabIndex = 2;
			// 
			// comboLevel
			// 
			this.comboLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLevel.FormattingEnabled = true;
			this.comboLevel.Location = new System.Drawing.Point(295, 6);
			this.comboLevel.Name = "comboLevel";
			this.comboLevel.Size = new System.Drawing.Size(284, 21);
			this.comboLevel.TabIndex = 11;
			// 
			// labelLevel
			// 
			this.labelLevel.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.TitleColor;
			this.labelLevel.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelLevel.ForeColor = System.Drawing.Color.White;
			this.labelLevel.Location = new System.Drawing.Point(0, 0);
			this.labelLevel.Name = "labelLevel";
			this.labelLevel.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.labelLevel.Size = new System.Drawing.Size(280, 32);
			this.labelLevel.TabIndex = 9;
			this.labelLevel.Text = "レベル";
			this.labelLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelHostAdr
			// 
			this.panelHostAdr.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.SettingColor;
			this.panelHostAdr.Controls.Add(this.txtHostAdr4);
			this.panelHostAdr.Controls.Add(this.txtHostAdr1);
			this.panelHostAdr.Controls.Add(this.txtHostAdr2);
			this.panelHostAdr.Controls.Add(this.txtHostAdr3);
			this.panelHostAdr.Controls.Add(this.label3);
			this.panelHostAdr.Controls.Add(this.label2);
			this.panelHostAdr.Controls.Add(this.label1);
			this.panelHostAdr.Controls.Add(this.labelHostAdr);
			this.panelHostAdr.Location = new System.Drawing.Point(18, 20);
			this.panelHostAdr.Name = "panelHostAdr";
			this.panelHostAdr.Size = new System.Drawing.Size(675, 32);
			this.panelHostAdr.TabIndex = 1;
			// 
			// txtHostAdr4
			// 
			this.txtHostAdr4.EnableCopyPaste = true;
			this.txtHostAdr4.LimitedMode = true;
			this.txtHostAdr4.Location = new System.Drawing.Point(409, 6);
			this.txtHostAdr4.MaxLength = 3;
			this.txtHostAdr4.Name = "txtHostAdr4";
			this.txtHostAdr4.Size = new System.Drawing.Size(33, 20);
			this.txtHostAdr4.TabIndex = 40;
			this.txtHostAdr4.ValidCharcters = "";
			// 
			// txtHostAdr1
			// 
			this.txtHostAdr1.EnableCopyPaste = true;
			this.txtHostAdr1.LimitedMode = true;
			this.txtHostAdr1.Location = new System.Drawing.Point(295, 6);
			this.txtHostAdr1.MaxLength = 3;
			this.txtHostAdr1.Name = "txtHostAdr1";
			this.txtHostAdr1.Size = new System.Drawing.Size(33, 20);
			this.txtHostAdr1.TabIndex = 37;
			this.txtHostAdr1.ValidCharcters = "";
			// 
			// txtHostAdr2
			// 
			this.txtHostAdr2.EnableCopyPaste = true;
			this.txtHostAdr2.LimitedMode = true;
			this.txtHostAdr2.Location = new System.Drawing.Point(333, 6);
			this.txtHostAdr2.MaxLength = 3;
			this.txtHostAdr2.Name = "txtHostAdr2";
			this.txtHostAdr2.Size = new System.Drawing.Size(33, 20);
			this.txtHostAdr2.TabIndex = 38;
			this.txtHostAdr2.ValidCharcters = "";
			// 
			// txtHostAdr3
			// 
			this.txtHostAdr3.EnableCopyPaste = true;
			this.txtHostAdr3.LimitedMode = true;
			this.txtHostAdr3.Location = new System.Drawing.Point(371, 6);
			this.txtHostAdr3.MaxLength = 3;
			this.txtHostAdr3.Name = "txtHostAdr3";
			this.txtHostAdr3.Size = new System.Drawing.Size(33, 20);
			this.txtHostAdr3.TabIndex = 39;
			this.txtHostAdr3.ValidCharcters = "";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(402, 13);
			this.label3.Margin = new System.Windows.Forms.Padding(3);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(10, 13);
			this.label3.TabIndex = 43;
			this.label3.Text = ".";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(364, 13);
			this.label2.Margin = new System.Windows.Forms.Padding(3);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(10, 13);
			this.label2.TabIndex = 42;
			this.label2.Text = ".";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(326, 13);
			this.label1.Margin = new System.Windows.Forms.Padding(3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(10, 13);
			this.label1.TabIndex = 41;
			this.label1.Text = ".";
			// 
			// labelHostAdr
			// 
			this.labelHostAdr.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.TitleColor;
			this.labelHostAdr.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelHostAdr.ForeColor = System.Drawing.Color.White;
			this.labelHostAdr.Location = new System.Drawing.Point(0, 0);
			this.labelHostAdr.Name = "labelHostAdr";
			this.labelHostAdr.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.labelHostAdr.Size = new System.Drawing.Size(280, 32);
			this.labelHostAdr.TabIndex = 12;
			this.labelHostAdr.Text = "ホストIPアドレス";
			this.labelHostAdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.Location = new System.Drawing.Point(606, 396);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(87, 25);
			this.btnCancel.TabIndex = 35;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.SystemColors.Control;
			this.btnSave.Location = new System.Drawing.Point(511, 396);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(87, 25);
			this.btnSave.TabIndex = 34;
			this.btnSave.Text = "設定保存";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// panelCamPartitionTbl
			// 
			this.panelCamPartitionTbl.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.SettingColor;
			this.panelCamPartitionTbl.Controls.Add(this.panelPageLink);
			this.panelCamPartitionTbl.Controls.Add(this.panelCamPartition);
			this.panelCamPartitionTbl.Controls.Add(this.labelCamPartition);
			this.panelCamPartitionTbl.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
			this.panelCamPartitionTbl.Location = new System.Drawing.Point(18, 156);
			this.panelCamPartitionTbl.Name = "panelCamPartitionTbl";
			this.panelCamPartitionTbl.Size = new System.Drawing.Size(675, 227);
			this.panelCamPartitionTbl.TabIndex = 5;
			// 
			// panelPageLink
			// 
			this.panelPageLink.Controls.Add(this.linkLabelPage4);
			this.panelPageLink.Controls.Add(this.linkLabelPage3);
			this.panelPageLink.Controls.Add(this.linkLabelPage2);
			this.panelPageLink.Controls.Add(this.linkLabelPage1);
			this.panelPageLink.Location = new System.Drawing.Point(225, 200);
			this.panelPageLink.Name = "panelPageLink";
			this.panelPageLink.Size = new System.Drawing.Size(224, 23);
			this.panelPageLink.TabIndex = 37;
			// 
			// linkLabelPage4
			// 
			this.linkLabelPage4.AutoSize = true;
			this.linkLabelPage4.DisabledLinkColor = System.Drawing.Color.Black;
			this.linkLabelPage4.Location = new System.Drawing.Point(167, 4);
			this.linkLabelPage4.Name = "linkLabelPage4";
			this.linkLabelPage4.Size = new System.Drawing.Size(50, 13);
			this.linkLabelPage4.TabIndex = 5;
			this.linkLabelPage4.TabStop = true;
			this.linkLabelPage4.Text = "49 - 64";
			// 
			// linkLabelPage3
			// 
			this.linkLabelPage3.AutoSize = true;
			this.linkLabelPage3.DisabledLinkColor = System.Drawing.Color.Black;
			this.linkLabelPage3.Location = new System.Drawing.Point(111, 4);
			this.linkLabelPage3.Name = "linkLabelPage3";
			this.linkLabelPage3.Size = new System.Drawing.Size(50, 13);
			this.linkLabelPage3.TabIndex = 4;
			this.linkLabelPage3.TabStop = true;
			this.linkLabelPage3.Text = "33 - 48";
			// 
			// linkLabelPage2
			// 
			this.linkLabelPage2.AutoSize = true;
			this.linkLabelPage2.DisabledLinkColor = System.Drawing.Color.Black;
			this.linkLabelPage2.Location = new System.Drawing.Point(56, 4);
			this.linkLabelPage2.Name = "linkLabelPage2";
			this.linkLabelPage2.Size = new System.Drawing.Size(50, 13);
			this.linkLabelPage2.TabIndex = 3;
			this.linkLabelPage2.TabStop = true;
			this.linkLabelPage2.Text = "17 - 32";
			// 
			// linkLabelPage1
			// 
			this.linkLabelPage1.AutoSize = true;
			this.linkLabelPage1.DisabledLinkColor = System.Drawing.Color.Black;
			this.linkLabelPage1.Location = new System.Drawing.Point(8, 4);
			this.linkLabelPage1.Name = "linkLabelPage1";
			this.linkLabelPage1.Size = new System.Drawing.Size(43, 13);
			this.linkLabelPage1.TabIndex = 2;
			this.linkLabelPage1.TabStop = true;
			this.linkLabelPage1.Text = "1 - 16";
			// 
			// panelCamPartition
			// 
			this.panelCamPartition.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.SettingColor;
			this.panelCamPartition.Controls.Add(this.comboCamPartition);
			this.panelCamPartition.Controls.Add(this.labelCamNo);
			this.panelCamPartition.Location = new System.Drawing.Point(7, 42);
			this.panelCamPartition.Name = "panelCamPartition";
			this.panelCamPartition.Size = new System.Drawing.Size(160, 32);
			this.panelCamPartition.TabIndex = 36;
			// 
			// comboCamPartition
			// 
			this.comboCamPartition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboCamPartition.FormattingEnabled = true;
			this.comboCamPartition.Location = new System.Drawing.Point(54, 6);
			this.comboCamPartition.Name = "comboCamPartition";
			this.comboCamPartition.Size = new System.Drawing.Size(101, 21);
			this.comboCamPartition.TabIndex = 1;
			// 
			// labelCamNo
			// 
			this.labelCamNo.FixedDraw = false;
			this.labelCamNo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelCamNo.Location = new System.Drawing.Point(0, 0);
			this.labelCamNo.Name = "labelCamNo";
			this.labelCamNo.Size = new System.Drawing.Size(53, 32);
			this.labelCamNo.TabIndex = 1;
			this.labelCamNo.Text = "CAM1";
			this.labelCamNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelCamPartition
			// 
			this.labelCamPartition.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.TitleColor;
			this.labelCamPartition.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelCamPartition.ForeColor = System.Drawing.Color.White;
			this.labelCamPartition.Location = new System.Drawing.Point(0, 0);
			this.labelCamPartition.Name = "labelCamPartition";
			this.labelCamPartition.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.labelCamPartition.Size = new System.Drawing.Size(675, 32);
			this.labelCamPartition.TabIndex = 9;
			this.labelCamPartition.Text = "カメラパーティション";
			this.labelCamPartition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// UsrHostForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.BaseColor;
			this.ClientSize = new System.Drawing.Size(708, 431);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.panelHostAdr);
			this.Controls.Add(this.panelCamPartitionTbl);
			this.Controls.Add(this.panelStartMonitor);
			this.Controls.Add(this.panelPriority);
			this.Controls.Add(this.panelLevel);
			this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "UsrHostForm";
			this.Load += new System.EventHandler(this.UsrHostForm_Load);
			this.panelStartMonitor.ResumeLayout(false);
			this.panelPriority.ResumeLayout(false);
			this.panelLevel.ResumeLayout(false);
			this.panelHostAdr.ResumeLayout(false);
			this.panelHostAdr.PerformLayout();
			this.panelCamPartitionTbl.ResumeLayout(false);
			this.panelPageLink.ResumeLayout(false);
			this.panelPageLink.PerformLayout();
			this.panelCamPartition.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
