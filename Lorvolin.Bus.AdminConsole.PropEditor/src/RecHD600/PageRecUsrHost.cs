using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
	/// <summary>
	/// Recorder HD600 user host setting page.
	/// </summary>
	public class PageRecUsrHost : CommonPageSetup
	{
		/// <summary>
		/// List view number of every columns.
		/// </summary>
		protected enum ListViewColNo
		{
			/// <summary>
			/// These values are column indices and must follow the order of the Columns.Add calls
			/// in the constructor.
			/// </summary>
			No = 0,      // Number.
			HostIP,      // Host IP address.
			Level        // Level.
		};
		/// <summary>
		/// List view width of every columns.
		/// </summary>
		protected enum ListViewSize
		{
			Dummy = 0,		//!< Dummy.
			/// <summary>
			/// These are pixel widths. Dummy is only a placeholder value.
			/// </summary>
			No = 50,        // No.
			HostIP = 255,	// Host IP address.
			Level = 255		// Level.
		};
		/// <summary>
		/// The ID of the string displayed on this screen is described.
		/// </summary>
		protected enum WordIds
		{
			Dummy = 0,
			/// <summary>
			/// These are word IDs passed to MainApp.WordCtrl.GetWord to fetch the display text.
			/// </summary>
			SetHost = 2283001,			// User host setting.
			Add = 3000004,			// Add.
			Edit = 3000005,			// Edit.
			Del = 3000006,			// Delete.
			ListViewNo = 2212010,				//!< {No.}-{ID}.
			ListHostIP = 2283002,				// User host IP address.
			ListLevel = 2283003					// Level.
		};

		/// <summary>
		/// User host panel.
		/// </summary>
		private System.Windows.Forms.Panel panelSetHost;
		/// <summary>
		/// Label of the number of lists.
		/// </summary>
		private System.Windows.Forms.Label labelListNum;
		/// <summary>
		/// Button of delete.
		/// </summary>
		private System.Windows.Forms.Button btnDel;
		/// <summary>
		/// Button of edit.
		/// </summary>
		private System.Windows.Forms.Button btnEdit;
		/// <summary>
		/// Button of add.
		/// </summary>
		private System.Windows.Forms.Button btnAdd;
		/// <summary>
		/// View of list.
		/// </summary>
		private System.Windows.Forms.ListView lstVwSetHost;
		/// <summary>
		/// Label of user host setting title.
		/// </summary>
		private System.Windows.Forms.Label labelSetHost;

		/// <summary>
		/// Maximum number of hosts.
		/// </summary>
		protected int m_nMaxHostCnt = 0;
		/// <summary>
		/// Maximum number of cameras.
		/// </summary>
		protected int m_nMaxCamPart = 0;

		/// <summary>
		/// Designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public PageRecUsrHost()
		{
			InitializeComponent();

			//String setting.
			labelSetHost.Text	= MainApp.WordCtrl.GetWord((int)WordIds.SetHost);
			btnAdd.Text	= MainApp.WordCtrl.GetWord((int)WordIds.Add);
			btnEdit.Text= MainApp.WordCtrl.GetWord((int)WordIds.Edit);
			btnDel.Text	= MainApp.WordCtrl.GetWord((int)WordIds.Del);
			// Columns are added in ListViewColNo order, which the width assignments below depend
			// on.
			lstVwSetHost.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewNo));
			lstVwSetHost.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListHostIP));
			lstVwSetHost.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListLevel));
			lstVwSetHost.Columns[(int)ListViewColNo.No].Width = (int)ListViewSize.No;
			lstVwSetHost.Columns[(int)ListViewColNo.HostIP].Width = (int)ListViewSize.HostIP;
			lstVwSetHost.Columns[(int)ListViewColNo.Level].Width = (int)ListViewSize.Level;
		}

		/// <summary>
		/// Save the settings.
		/// </summary>
		/// <returns> true: It changed, false: No. </returns>
		public override bool SaveProperties()
		{
			//The value of the screen is not used because it is set at the same time as the item changes.
			return true;
		}

		/// <summary>
		/// User host addition button clicking.
		/// </summary>
		/// <param name="sender"> Event sender. </param>
		/// <param name="e"> Event information. </param>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			int[] camPart = new int[m_nMaxCamPart];
			UsrHostForm dlg = new UsrHostForm();
			//Acquisition of vacancy.
			int newTblNum = CommonControl.GetSmallestNum((int)NVPropRec.RecId.HostTbl);
			//Let's write it.
			dlg.HostIndex = newTblNum;
			//Added because it does not appear in the dialog without in list.
			dlg.Text = string.Format("No.{0}", newTblNum + 1);
			string hostIpAdr = null;
			MainApp.PropRec.GetValue((int)NVPropRec.RecId.HostIpAdr, newTblNum, ref hostIpAdr);
			dlg.HostIpAdr = hostIpAdr;
			int level = 0;
			// The dialog is prefilled with whatever the free slot currently holds.
			MainApp.PropRec.GetValue((int)NVPropRec.RecId.Level, newTblNum, ref level);
			dlg.Level = level;
			int priority = 0;
			MainApp.PropRec.GetValue((int)NVPropRec.RecId.Priority, newTblNum, ref priority);
			dlg.Priority = priority;
			int startMonitor = 0;
			MainApp.PropRec.GetValue((int)NVPropRec.RecId.StartMonitor, newTblNum, ref startMonitor);
			dlg.StartMonitor = startMonitor;
			for(int i=0;i<m_nMaxCamPart;i++)
			{
				// CamPart is filled one element per camera, for indices 0 to m_nMaxCamPart - 1.
				MainApp.PropRec.GetValue((int)NVPropRec.RecId.CamPart, newTblNum, i, ref dlg.CamPart[i]);
			}

			// On cancel nothing is written and the slot stays free.
			if(DialogResult.Cancel == dlg.ShowDialog()){
				dlg.Dispose();
				return;
			}

			string wkString = null;
			MainApp.PropRec.GetValue((int)NVPropRec.RecId.HostIpAdr, newTblNum, ref wkString);
			MainApp.PropRec.SetValue((int)NVPropRec.RecId.HostIpAdr, newTblNum, dlg.HostIpAdr);
			int wkInt = 0;
			MainApp.PropRec.GetValue((int)NVPropRec.RecId.Level, newTblNum, ref wkInt);
			MainApp.PropRec.SetValue((int)NVPropRec.RecId.Level, newTblNum, dlg.Level);
			MainApp.PropRec.GetValue((int)NVPropRec.RecId.Priority, newTblNum, ref wkInt);
			MainApp.PropRec.SetValue((int)NVPropRec.RecId.Priority, newTblNum, dlg.Priority);
			MainApp.PropRec.GetValue((int)NVPropRec.RecId.StartMonitor, newTblNum, ref wkInt);
			MainApp.PropRec.SetValue((int)NVPropRec.RecId.StartMonitor, newTblNum, dlg.StartMonitor);
			for(int i=0;i<m_nMaxCamPart;i++)
			{
				MainApp.PropRec.SetValue((int)NVPropRec.RecId.CamPart, newTblNum, i, dlg.CamPart[i]);
			}
			dlg.Dispose();

			//It has made a change even if it does not put it in the frame.
			MainApp.PropRec.SetValue((int)NVPropRec.RecId.Used, newTblNum, true);

			DispHostList();
			SetLineHighlight(newTblNum);
		}

		/// <summary>
		/// User host editing button clicked.
		/// </summary>
		/// <param name="sender"> Event sender. </param>
		/// <param name="e"> Event data. </param>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			int[] camPart = new int[m_nMaxCamPart];
			if(0 >= lstVwSetHost.SelectedItems.Count){
				return;
			}
			System.Windows.Forms.ListViewItem item = lstVwSetHost.SelectedItems[0];
			UsrHostForm dlg = new UsrHostForm();
			// Tag holds the table slot number set in DispHostList, not the row position.
			int nTblNum = (int)item.Tag;
			dlg.HostIndex = nTblNum;
			//Added because it does not appear in the dialog without in list.
			dlg.Text = string.Format("No.{0}", nTblNum + 1);
		    string hostIpAdr = null;
			MainApp.PropRec.GetValue((int)NVPropRec.RecId.HostIpAdr, nTblNum, ref hostIpAdr);
			dlg.HostIpAdr = hostIpAdr;
			int level = 0;
			MainApp.PropRec.GetValue((int)NVPropRec.RecId.Level, nTblNum, ref level);
			dlg.Level = level;
			int priority = 0;
			MainApp.PropRec.GetValue((int)NVPropRec.RecId.Priority, nTblNum, ref priority);
			dlg.Priority = priority;
			int startMonitor = 0;
			MainApp.PropRec.GetValue((int)NVPropRec.RecId.StartMonitor, nTblNum, ref startMonitor);
			dlg.StartMonitor = startMonitor;
			for(int i=0;i<m_nMaxCamPart;i++)
			{
				MainApp.PropRec.GetValue((int)NVPropRec.RecId.CamPart, nTblNum, i, ref dlg.CamPart[i]);
				camPart[i] = dlg.CamPart[i];
			}

			if(DialogResult.Cancel == dlg.ShowDialog()){
				dlg.Dispose();
				return;
			}

			string wkString = null;
			MainApp.PropRec.GetValue((int)NVPropRec.RecId.HostIpAdr, nTblNum, ref wkString );
			MainApp.PropRec.SetValue((int)NVPropRec.RecId.HostIpAdr, nTblNum, dlg.HostIpAdr);
			int wkInt = 0;
			MainApp.PropRec.GetValue((int)NVPropRec.RecId.Level, nTblNum, ref wkInt);
			MainApp.PropRec.SetValue((int)NVPropRec.RecId.Level, nTblNum, dlg.Level);
			MainApp.PropRec.GetValue((int)NVPropRec.RecId.Priority, nTblNum, ref wkInt);
			MainApp.PropRec.SetValue((int)NVPropRec.RecId.Priority, nTblNum, dlg.Priority);
			MainApp.PropRec.GetValue((int)NVPropRec.RecId.StartMonitor, nTblNum, ref wkInt);
			MainApp.PropRec.SetValue((int)NVPropRec.RecId.StartMonitor, nTblNum, dlg.StartMonitor);
			for(int i=0;i<m_nMaxCamPart;i++)
			{
				MainApp.PropRec.SetValue((int)NVPropRec.RecId.CamPart, nTblNum, i,  dlg.CamPart[i]);
			}
			dlg.Dispose();

			DispHostList();
			SetLineHighlight(nTblNum);
		}

		/// <summary>
		/// This method is ​​called after the form is initialized and displayed.
		/// </summary>
		/// <param name="sender"> Event sender. </param>
		/// <param name="e"> Event information. </param>
		private void PageRecUsrHost_Load(object sender, System.EventArgs e)
		{
			// Both lengths must be read before DispHostList and before any button handler, because
			// they bound every loop. Until then both are 0.
			MainApp.PropRec.GetArrayLength((int)NVPropRec.RecId.HostTbl, ref m_nMaxHostCnt);
			MainApp.PropRec.GetArrayLength((int)NVPropRec.RecId.CamPartTbl, ref m_nMaxCamPart);

			DispHostList();

			// Nothing is selected straight after loading, so only Add can be active.
			btnEdit.Enabled = false;
			btnDel.Enabled = false;
		}

		/// <summary>
		/// List Frame status of a change.
		/// </summary>
		/// <param name="sender"> Event sender. </param>
		/// <param name="e"> Event data. </param>
		private void lstVwSetHost_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//Edit button.
			if(1 == ((ListView)sender).SelectedItems.Count){
				btnEdit.Enabled = true;
			} else{
				btnEdit.Enabled = false;
			}
			//Delete button.
			if(0 < ((ListView)sender).SelectedItems.Count){
				btnDel.Enabled = true;
			} else{
				btnDel.Enabled = false;
			}
		}

		/// <summary>
		/// Display host list.
		/// </summary>
		private void DispHostList()
		{
			// The list is rebuilt from the property table each time, so the rows always mirror the
			// stored slots.
			lstVwSetHost.Items.Clear();

			int iNum;
			bool bIsEmpty = false;
			for(int iCnt=0;iCnt<m_nMaxHostCnt;iCnt++)
			{
				MainApp.PropRec.IsEmpty((int)NVPropRec.RecId.HostTbl, iCnt, ref bIsEmpty);
				// Free slots are skipped, so a shown number can be larger than the row count if
				// gaps exist.
				if(true == bIsEmpty) continue;
				//Add an item.
				iNum = iCnt + 1;
				System.Windows.Forms.ListViewItem wkItem = new System.Windows.Forms.ListViewItem(string.Format("{0:d}", iNum));
				// The slot index is kept in Tag so Edit and highlighting can map a row back to its
				// table entry.
				wkItem.Tag = iCnt;
				lstVwSetHost.Items.Add(wkItem);
				//Add a subitem.
				string wkString = null;
				MainApp.PropRec.GetValue((int)NVPropRec.RecId.HostIpAdr, iCnt, ref wkString);
				wkItem.SubItems.Add(wkString);
				int wkInt = 0;
				MainApp.PropRec.GetValue((int)NVPropRec.RecId.Level, iCnt, ref wkInt);
				// Level is shown through its display string, not as the raw number.
				string wkStr = MainApp.PropRec.GetString((int)NVPropRec.RecId.Level, wkInt);
				wkItem.SubItems.Add(wkStr);
			}
			// Shown as "shown / maximum", for example "3/ 64".
			labelListNum.Text = string.Format("{0:d}/ {1:d}", lstVwSetHost.Items.Count, m_nMaxHostCnt);
			//The button state may change.
			if(m_nMaxHostCnt > lstVwSetHost.Items.Count){
				btnAdd.Enabled = true;
			} else{
				btnAdd.Enabled = false;
			}
			//If it becomes 0 items, there is no host site.
			if(0 == lstVwSetHost.Items.Count){
				MainApp.PropRec.SetValue((int)NVPropRec.RecId.ConnMode, false);
			}
		}

		/// <summary>
		///・ Set of status highlights line.
		/// </summary>
		/// <param name="tblNum"> Table number to be highlighted. </param>
		protected void SetLineHighlight(int tblNum)
		{
			// -1 means no row carries that slot. The loop does not stop early, so the last
			// matching row wins.
			int iLineIdx = -1;
			for(int i=0; i < lstVwSetHost.Items.Count; i++){
				if(tblNum == (int)lstVwSetHost.Items[i].Tag){
					iLineIdx = i;
				}
			}
			if(-1 != iLineIdx){
				// Selecting the row fires SelectedIndexChanged, which updates the Edit and Delete
				// buttons.
				lstVwSetHost.Items[iLineIdx].Selected = true;
				lstVwSetHost.Items[iLineIdx].Focused = true;
			}
		}

		/// <summary>
		/// Delete button clicked.
		/// </summary>
		/// <param name="sender"> Event sender. </param>
		/// <param name="e"> Event information. </param>
		private void btnDel_Click(object sender, System.EventArgs e)
		{
			if(0 >= lstVwSetHost.SelectedItems.Count){
				return;
			}

			//Display delete confirmation dialog box.
			if(DialogResult.No == CommonControl.ShowConfirmDeleteMsgBox(this)){
				return;
			}

			int i;
			int j;
			int[] SelectedTblNum = new int[lstVwSetHost.SelectedItems.Count];
			int nListCnt = 0;
			int nDelCnt = 0;
			//Table number of the selected item has been acquired.
			foreach(System.Windows.Forms.ListViewItem item in lstVwSetHost.Items)
			{
				if(true == item.Selected){
					// This stores the table slot kept in Tag, not the list position, because free
					// slots can make row n differ from slot n.
					SelectedTblNum[nListCnt] = (int)item.Tag;
					nListCnt++;
				}
			}
			//Deleted from the back.
			for(i = SelectedTblNum.Length-1; i >= 0 ; i--)
			{
				int iParam = SelectedTblNum[i];
				// Data update(Front deployment)
				for(j = iParam; j < m_nMaxHostCnt; j++)
				{
					iParam = j + 1;
					// Reading past the last table slot is stopped here. The slot erased below is
					// then the final one, m_nMaxHostCnt - 1.
					if(iParam == m_nMaxHostCnt){
						break;
					}
					// Shifting stops at the next free slot, so only the run of used slots moves.
					bool bNextEmpty = false;
					MainApp.PropRec.IsEmpty((int)NVPropRec.RecId.HostTbl, iParam, ref bNextEmpty);
					if(true == bNextEmpty){
						break;
					}
					string wkStr = null;
					MainApp.PropRec.GetValue((int)NVPropRec.RecId.HostIpAdr, iParam, ref wkStr); // Address
					int wkLevel = 0;
					MainApp.PropRec.GetValue((int)NVPropRec.RecId.Level, iParam, ref wkLevel); // Level
					int wkPriority = 0;
					MainApp.PropRec.GetValue((int)NVPropRec.RecId.Priority, iParam, ref wkPriority); // Priority level
					int wkStartMonitor = 0;
					MainApp.PropRec.GetValue((int)NVPropRec.RecId.StartMonitor, iParam, ref wkStartMonitor); // Automatic monitor start
					MainApp.PropRec.SetValue((int)NVPropRec.RecId.HostIpAdr, j, wkStr);
					MainApp.PropRec.SetValue((int)NVPropRec.RecId.Level, j, wkLevel);
					MainApp.PropRec.SetValue((int)NVPropRec.RecId.Priority, j, wkPriority);
					MainApp.PropRec.SetValue((int)NVPropRec.RecId.StartMonitor, j, wkStartMonitor);
					for(int l=0;l<m_nMaxCamPart;l++)
					{
						int wkCamPart = 0;
						MainApp.PropRec.GetValue((int)NVPropRec.RecId.CamPart, iParam, l, ref wkCamPart);
						MainApp.PropRec.SetValue((int)NVPropRec.RecId.CamPart, j, l, wkCamPart);
					}
				}
				// After the loop, iParam - 1 is the last slot that was shifted forward, which now
				// holds a duplicate. Example: with slots 0 to 2 used and row 1 deleted, slot 2
				// moves into slot 1 and slot 2 is erased.
				MainApp.PropRec.Erase((int)NVPropRec.RecId.HostTbl, iParam-1);
				nDelCnt++;
			}

			// The shifts write through SetValue, but the page's change flag is raised here once
			// for the whole delete.
			MainApp.PropRec.IsChanged = true;

			// The selection is cleared by the rebuild, so both buttons are disabled here.
			btnEdit.Enabled = false;
			btnDel.Enabled = false;
			DispHostList();
		}

		/// <summary>
		/// Release unmanaged resources.
		/// </summary>
		/// <param name="disposing"> Release both managed resources and unmanaged resources with true, and release only unmanaged resources with false. </param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Method needed for design support - Open the code editor with the same content as this method? Do not modify.
		/// </summary>
		private void InitializeComponent()
		{
            this.panelSetHost = new System.Windows.Forms.Panel();
            this.labelListNum = new System.Windows.Forms.Label();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lstVwSetHost = new System.Windows.Forms.ListView();
            this.labelSetHost = new System.Windows.Forms.Label();
            this.panelSetHost.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSetHost
            // 
            this.panelSetHost.BackColor = MainApp.SettingColor;
            this.panelSetHost.Controls.Add(this.labelListNum);
            this.panelSetHost.Controls.Add(this.btnDel);
            this.panelSetHost.Controls.Add(this.btnEdit);
            this.panelSetHost.Controls.Add(this.btnAdd);
            this.panelSetHost.Controls.Add(this.lstVwSetHost);
            this.panelSetHost.Controls.Add(this.labelSetHost);
            this.panelSetHost.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelSetHost.Location = new System.Drawing.Point(18, 20);
            this.panelSetHost.Name = "panelSetHost";
            this.panelSetHost.Size = new System.Drawing.Size(675, 521);
            this.panelSetHost.TabIndex = 1;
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
            // lstVwSetHost
            // 
            this.lstVwSetHost.FullRowSelect = true;
            this.lstVwSetHost.HideSelection = false;
            this.lstVwSetHost.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstVwSetHost.Location = new System.Drawing.Point(15, 40);
            this.lstVwSetHost.Name = "lstVwSetHost";
            this.lstVwSetHost.Size = new System.Drawing.Size(564, 456);
            this.lstVwSetHost.TabIndex = 1;
            this.lstVwSetHost.UseCompatibleStateImageBehavior = false;
            this.lstVwSetHost.View = System.Windows.Forms.View.Details;
            this.lstVwSetHost.SelectedIndexChanged += new System.EventHandler(this.lstVwSetHost_SelectedIndexChanged);
            // 
            // labelSetHost
            // 
            this.labelSetHost.BackColor = MainApp.TitleColor;
            this.labelSetHost.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSetHost.ForeColor = System.Drawing.Color.White;
            this.labelSetHost.Location = new System.Drawing.Point(0, 0);
            this.labelSetHost.Name = "labelSetHost";
            this.labelSetHost.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSetHost.Size = new System.Drawing.Size(675, 32);
            this.labelSetHost.TabIndex = 8;
            this.labelSetHost.Text = "ホスト登録";
            this.labelSetHost.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PageRecUsrHost
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add(this.panelSetHost);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.Name = "PageRecUsrHost";
            this.Load += new System.EventHandler(this.PageRecUsrHost_Load);
            this.panelSetHost.ResumeLayout(false);
            this.panelSetHost.PerformLayout();
            this.ResumeLayout(false);

		}
	}

}
