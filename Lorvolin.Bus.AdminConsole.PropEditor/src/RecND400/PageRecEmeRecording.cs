/*
 * Property-editor page for emergency recording: a combo sets the recording time, and a list shows
 * per-device model, compression, rate, audio and SD settings. On load the combo is filled from the
 * property store's options and current value, the device slot count is read, and the list is
 * built. Edit opens a modal dialog for the selected row, writes back only the values that changed,
 * then rebuilds the list. The recording time is checked and written only in SaveProperties, while
 * per-device edits are written as soon as the dialog is confirmed. Reads and writes go through
 * MainApp.PropRec, and each write sets its IsChanged flag.
 */
using System;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Lorvolin.Bus.AdminConsole.AcDocument;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.PropEditorNV;
using Lorvolin.Bus.AdminConsole.PropEditorNX;
using Lorvolin.Bus.AdminConsole.PropEditorNU;
using Lorvolin.Bus.AdminConsole.PropEditorNXADL;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
	/// <summary>
	/// プロパティエディタクラス(録画設定[緊急録画]ページ)
	/// </summary>
	public class PageRecEmeRecording : CommonPageSetup
	{
		#region メンバー定義

		/// <summary>
		/// Number of device slots in the emergency-recording device array, read by the Load handler
		/// through GetArrayLength. WriteRecordingRate loops over this many slots and shows it in
		/// the count label, so it stays 0 until Load has run.
		/// </summary>
		protected int m_nMaxDeviceCnt;

		private System.Windows.Forms.Panel panelRecTime;
		private System.Windows.Forms.Label labelRecTime;
		/// <summary>
		/// Holds internal values paired with display strings; SaveProperties reads the selected
		/// internal value back with GetInternalVal.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboRecTime;

		private System.Windows.Forms.Label labelRecRate;
		private System.Windows.Forms.Panel panelRecRate;
		private System.Windows.Forms.Button btnEdit;
		/// <summary>
		/// One row per non-empty device slot; each row's Tag holds the slot index, which can differ
		/// from the row's position.
		/// </summary>
		private System.Windows.Forms.ListView lstVwSetRecRate;
		/// <summary>
		/// Rewritten at the end of WriteRecordingRate to show listed rows against the slot count.
		/// </summary>
		private Label labelListNum;
		private System.ComponentModel.IContainer components = null;

		#endregion
		#region 定数定義

		/// <summary>
		/// 文言管理コード
		/// </summary>
		protected enum WordIds
		{
			Dummy = 0,

			/// <summary>
			/// Word codes passed to MainApp.WordCtrl.GetWord for captions; RecRate and ListViewRate
			/// share one code, so the section title and the rate column get the same text.
			/// </summary>
			RecTime = 2221001,	// 「録画時間」
			RecRate = 2221002,	// 「録画レート」
			Edit = 3000005,		// 「編集」

			ListViewNo = 2212010,			// GN-XR800L 2014/02/21
			ListViewModel = 2221005,		// 「機種」
			ListViewCompress = 2221006,		// 「圧縮方式」
			ListViewRate = 2221002,			// 「録画レート」
			ListViewAudio = 2221003,		// 「音声記録」
			ListViewSd = 2221004,			// 「SD記録」
		}

		/// <summary>
		/// リストビューの規定のカラム番号
		/// </summary>
		protected enum ListViewColNo
		{
			/// <summary>
			/// The constructor adds columns and WriteRecordingRate adds sub-items in exactly this
			/// order, so reordering members here without reordering those calls mismatches headers,
			/// widths and values.
			/// </summary>
			No = 0,
			Model,
			Compress,
			Rate,
			Audio,
			Sd,
		}

		/// <summary>
		/// リストビューの規定サイズ
		/// </summary>
		protected enum ListViewSize
		{
			Dummy = 0,
			/// <summary>
			/// Column widths in pixels, applied by the constructor to the column at the matching
			/// ListViewColNo position.
			/// </summary>
			No = 50,
			Model = 130,
			Compress = 130,
			Rate = 105,
			Audio = 72,
			Sd = 150,
		}

		#endregion
		#region サブクラス

		#endregion
		#region コンストラクタ・デストラクタ

		// 2013/12/23 マルチ化対応
		public PageRecEmeRecording()
		{
			// 画面コンポーネント構築と初期化
			InitializeComponent();

			// 文言反映処理
			this.labelRecTime.Text = MainApp.WordCtrl.GetWord((int)WordIds.RecTime);
			this.labelRecRate.Text = MainApp.WordCtrl.GetWord((int)WordIds.RecRate);
			this.btnEdit.Text = MainApp.WordCtrl.GetWord((int)WordIds.Edit);
			// Columns must be added in ListViewColNo order, because the width assignments below
			// index Columns by those enum values.
			this.lstVwSetRecRate.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewNo));
			this.lstVwSetRecRate.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewModel));
			this.lstVwSetRecRate.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewCompress));
			this.lstVwSetRecRate.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewRate));
			this.lstVwSetRecRate.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewAudio));
			this.lstVwSetRecRate.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewSd));

			// リストビュー幅
			this.lstVwSetRecRate.Columns[(int)ListViewColNo.No].Width = (int)ListViewSize.No;
			this.lstVwSetRecRate.Columns[(int)ListViewColNo.Model].Width = (int)ListViewSize.Model;
			this.lstVwSetRecRate.Columns[(int)ListViewColNo.Compress].Width = (int)ListViewSize.Compress;
			this.lstVwSetRecRate.Columns[(int)ListViewColNo.Rate].Width = (int)ListViewSize.Rate;
			this.lstVwSetRecRate.Columns[(int)ListViewColNo.Audio].Width = (int)ListViewSize.Audio;
			this.lstVwSetRecRate.Columns[(int)ListViewColNo.Sd].Width = (int)ListViewSize.Sd;	// GN-XR800L 2014/02/21
		}

		#endregion
		#region イベントメソッド

		// ページロード イベント
		private void PageRecEmeRecording_Load(object sender, System.EventArgs e)
		{
			// 選択肢取得
			int[] aryValue = null;
			int nPropCode = 0;

			// 録画デフォルト時間 選択肢取得
			nPropCode = (int)PropCodeRec.EmeRecordingTime;
			// Fills aryValue with the allowed internal values; each is added to the combo with its
			// display string from GetString.
			MainApp.PropRec.GetOption(nPropCode, ref aryValue);
			for (int i = 0; i < aryValue.Length; i++)
			{
				comboRecTime.Add(aryValue[i], MainApp.PropRec.GetString(nPropCode, aryValue[i]));
			}

			// 録画デフォルト時間 選択値取得
			int nRecTime = 0;
			// Runs after the option loop, so the stored value is selected from among the options
			// just added.
			MainApp.PropRec.GetValue(nPropCode, ref nRecTime);
			comboRecTime.SetInternalVal(nRecTime);

			// 録画レート情報取得		[Add by 2010/02/12]
			int nResult = MainApp.PropRec.GetArrayLength((int)PropCodeRecOther.EmeRecDevice, ref this.m_nMaxDeviceCnt);
			// A non-zero result means the slot count could not be read, so the page throws rather
			// than build the list from an unknown count.
			if (0 != nResult)
			{
				throw new PropEditorException(PropEditorException.ExceptionId.Generic);
			}
			// 録画レート表組み		[Add by 2010/02/12]
			WriteRecordingRate();

			// Edit stays disabled until the selection handler sees exactly one selected row.
			this.btnEdit.Enabled = false;				// GN-XR800L 2014/02/21
		}

		// 編集ボタン クリック イベント	[Add by 2010/02/12]
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			// 選択されているかどうか判定
			if (0 >= this.lstVwSetRecRate.SelectedItems.Count)
			{
				return;
			}

			// 選択行を編集するためのデータを準備
			ListViewItem lvitem = this.lstVwSetRecRate.SelectedItems[0];
			// nSelectIndex is the row position, used only to reselect the row after rebuilding;
			// nSelectNo is the slot index from Tag and is used for every property access. Example:
			// slots 0 and 2 filled, slot 1 empty, so the second row has index 1, Tag 2, and shows
			// number 3.
			int nSelectIndex = this.lstVwSetRecRate.SelectedItems[0].Index;
			int nSelectNo = (int)lvitem.Tag;
			EmeRecordingForm frmDlg = new EmeRecordingForm();

			// 機器の設定
			int nModel = 0;
			// These values are passed to the dialog and also kept for comparison afterwards, so
			// only changed values get written.
			MainApp.PropRec.GetValue((int)PropCodeRec.EmeRecModel, nSelectNo, ref nModel);

			int nCompress = 0;
			int nCompressUnknown = 0;
			MainApp.PropRec.GetValue((int)PropCodeRec.EmeRecCompress, nSelectNo, ref nCompress);
			int nRecRate = 0;
			MainApp.PropRec.GetValue((int)PropCodeRecNX.EmeRecRate, nSelectNo, ref nRecRate);

			bool bRecAudio = false;
			MainApp.PropRec.GetValue((int)PropCodeRecOther.EmeRecAudio, nSelectNo, ref bRecAudio);

			int nSdMemory = 0;

			// (Command20130710-02対応済)GN-XR800LにてND400を接続すると、録画レートと録画サイズが文字化けする件(对应でKR対応以外処理) 2014/05/08
			if(12 <= MainApp.DevInfo.IdxModelVer && MainApp.DevInfo.ModelString.Contains("ND400"))
			{
				// On the model-specific branch (model version index 12 or more and a matching
				// model string), H.264 and H.264 multi read SD from the model-specific property
				// and other compressions read it from the common one.
				if((nCompress == (int)CompressIdxND400.H264) ||
				   (nCompress == (int)CompressIdxND400.H264_Multi))
				{
					MainApp.PropRec.GetValue((int)PropCodeRecND400.EmeRecSdMemoryND400, nSelectNo, ref nSdMemory);
				}
				else
				{
					MainApp.PropRec.GetValue((int)PropCodeRecOther.EmeRecSdMemory, nSelectNo, ref nSdMemory);
					// For an unknown model, the model-specific SD value is also read. If it equals
					// MemorySelect, it replaces the common value and CamCompressUnknownModel is
					// set to H.264; otherwise that field stays 0.
					if (nModel == (int)ModelIdxND40.UNKNOWN)
					{
						int nUnknownSdMemory = 0;
						MainApp.PropRec.GetValue((int)PropCodeRecND400.EmeRecSdMemoryND400, nSelectNo, ref nUnknownSdMemory);

						// SDメモリ設定値が未知機種でSD以外の場合
						if(nUnknownSdMemory == (int)SdMemoryIdxND400.MemorySelect)
						{
							nSdMemory = nUnknownSdMemory;
							nCompressUnknown = (int)CompressIdxND400.H264;
						}
					}
				}
			}
			else
			{
				// Outside the model-specific branch, the common SD property is used.
				MainApp.PropRec.GetValue((int)PropCodeRecOther.EmeRecSdMemory, nSelectNo, ref nSdMemory);		// GN-XR800L 2013/05/31
			}

			frmDlg.SelectNo = nSelectNo;
			frmDlg.Model = nModel;
			frmDlg.Compress = nCompress;
			frmDlg.CamCompressUnknownModel = nCompressUnknown;
			frmDlg.RecRate = nRecRate;
			frmDlg.RecAudio = bRecAudio;
			frmDlg.SdMemory = nSdMemory;

			// モーダルダイアログを開く
			if (DialogResult.Cancel == frmDlg.ShowDialog())
			{
				// Cancel writes nothing; the dialog must be disposed here because the method
				// returns before the later Dispose.
				frmDlg.Dispose();
				return ;
			}

			// OKが押下されたら画面上のリストを更新
			int nWriteRecRate = frmDlg.RecRate;
			// Each value is written only when it differs from the value read before the dialog
			// opened, and each write marks the store changed.
			if (false == nWriteRecRate.Equals(nRecRate))
			{
				MainApp.PropRec.SetValue((int)PropCodeRecNX.EmeRecRate, nSelectNo, nWriteRecRate);
				MainApp.PropRec.IsChanged = true;
			}
			bool bWriteRecAudio = frmDlg.RecAudio;
			if (false == bWriteRecAudio.Equals(bRecAudio))
			{
				MainApp.PropRec.SetValue((int)PropCodeRecOther.EmeRecAudio, nSelectNo, bWriteRecAudio);
				MainApp.PropRec.IsChanged = true;
			}
			int nWriteSdMemory = frmDlg.SdMemory;
			if (false == nWriteSdMemory.Equals(nSdMemory))
			{

				// (Command20130710-02対応済)GN-XR800L 2014/05/08
				if (12 <= MainApp.DevInfo.IdxModelVer && MainApp.DevInfo.ModelString.Contains("ND400"))
				{
					// The SD destination is chosen from the compression the dialog reports, not
					// the one read earlier, using the same H.264 split as the read.
					if ((frmDlg.Compress == (int)CompressIdxND400.H264) ||
						(frmDlg.Compress == (int)CompressIdxND400.H264_Multi))
					{
						MainApp.PropRec.SetValue((int)PropCodeRecND400.EmeRecSdMemoryND400, nSelectNo, nWriteSdMemory);
					}
					else
					{
						MainApp.PropRec.SetValue((int)PropCodeRecOther.EmeRecSdMemory, nSelectNo, nWriteSdMemory);
					}
				}
				else
				{
				MainApp.PropRec.SetValue((int)PropCodeRecOther.EmeRecSdMemory, nSelectNo, nWriteSdMemory);
				}
				MainApp.PropRec.IsChanged = true;
			}
			frmDlg.Dispose();

			// 録画レート表組み
			WriteRecordingRate();
			// Rebuilding clears all items and with them the selection, so the edited row is
			// selected and focused again by its saved position.
			this.lstVwSetRecRate.Items[nSelectIndex].Selected = true;
			this.lstVwSetRecRate.Items[nSelectIndex].Focused = true;
		}
		private void lstVwSetRecRate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Edit is enabled only for exactly one selected row; since MultiSelect is off, this
			// means any row is selected.
			if (1 == ((ListView)sender).SelectedItems.Count)
			{
				this.btnEdit.Enabled = true;
			}
			else
			{
				this.btnEdit.Enabled = false;
			}
		}

		/// <summary>
		/// 録画レート情報表作成
		/// </summary>
		protected void WriteRecordingRate()
		{
			// Rebuilds the list from the store on every call, so it can be called again after any
			// edit.
			this.lstVwSetRecRate.Items.Clear();
			ListViewItem lvitem = null;
			bool bIsEmpty = true;

			// Visits slots 0 through m_nMaxDeviceCnt - 1 and skips those whose device entry is
			// empty, so there can be fewer rows than slots.
			for (int i = 0; i < this.m_nMaxDeviceCnt; i++)
			{
				// 機器設定が空かチェックする	[Mod 2011/11/18]
				MainApp.PropRec.IsEmpty((int)PropCodeRecOther.EmeRecDevice, i, ref bIsEmpty);
				if (bIsEmpty)
				{
					continue;
				}

				//Listviewに機器分(64行)作成
				lvitem = new ListViewItem(string.Format(null, "{0}", (i + 1)));
				lvitem.Tag = i;
				lstVwSetRecRate.Items.Add(lvitem);
				//機器名を読み込み
				int nModelValue = 0;
				MainApp.PropRec.GetValue((int)PropCodeRec.EmeRecModel, i, ref nModelValue);
				// After the number, sub-items follow ListViewColNo order, and each stored value
				// becomes display text through GetString for its property code.
				lvitem.SubItems.Add(MainApp.PropRec.GetString((int)PropCodeRec.EmeRecModel, nModelValue));
				//圧縮方式を読み込み
				int nCompressValue = 0;
				MainApp.PropRec.GetValue((int)PropCodeRec.EmeRecCompress, i, ref nCompressValue);	// GN-XR800L 2014/02/21
				lvitem.SubItems.Add(MainApp.PropRec.GetString((int)PropCodeRec.EmeRecCompress, nCompressValue));	// GN-XR800L 2014/02/21
				//録画レートを読み込み
				int nRecraeValue = 0;
				MainApp.PropRec.GetValue((int)PropCodeRecNX.EmeRecRate, i, ref nRecraeValue);
				lvitem.SubItems.Add(MainApp.PropRec.GetString((int)PropCodeRecNX.EmeRecRate, nRecraeValue));
				//音声記録を読み込み
				bool bAudioValue = true;
				MainApp.PropRec.GetValue((int)PropCodeRecOther.EmeRecAudio, i, ref bAudioValue);
				// Audio is stored as a bool but its display text is looked up by number: true maps
				// to 1 and false to 0.
				int nAudioIntVal = (bAudioValue) ? 1 : 0;
				lvitem.SubItems.Add(MainApp.PropRec.GetString((int)PropCodeRecOther.EmeRecAudio, nAudioIntVal));

				// (Command20130710-02対応済)GN-XR800L 2014/05/08
				int nSdMemoryValue = 0;
				// The SD column uses the same source choice as btnEdit_Click. The model-specific
				// property is used for H.264 and H.264 multi, and for an unknown model only when
				// it holds MemorySelect; otherwise the common property is used.
				if (12 <= MainApp.DevInfo.IdxModelVer && MainApp.DevInfo.ModelString.Contains("ND400"))
				{
					// SD記録を読み込み
					if ((nCompressValue == (int)CompressIdxND400.H264) ||
						(nCompressValue == (int)CompressIdxND400.H264_Multi))
					{
						MainApp.PropRec.GetValue((int)PropCodeRecND400.EmeRecSdMemoryND400, i, ref nSdMemoryValue);
						lvitem.SubItems.Add(MainApp.PropRec.GetString((int)PropCodeRecND400.EmeRecSdMemoryND400, nSdMemoryValue));
					}
					else
					{
						if (nModelValue == (int)ModelIdxND40.UNKNOWN)
						{
							MainApp.PropRec.GetValue((int)PropCodeRecND400.EmeRecSdMemoryND400, i, ref nSdMemoryValue);
							if (nSdMemoryValue == (int)SdMemoryIdxND400.MemorySelect)
							{
								lvitem.SubItems.Add(MainApp.PropRec.GetString((int)PropCodeRecND400.EmeRecSdMemoryND400, nSdMemoryValue));
							}
							else
							{
								// SD記録を読み込み
								MainApp.PropRec.GetValue((int)PropCodeRecOther.EmeRecSdMemory, i, ref nSdMemoryValue);		// GN-XR800L 2013/05/31
								lvitem.SubItems.Add(MainApp.PropRec.GetString((int)PropCodeRecOther.EmeRecSdMemory, nSdMemoryValue));
							}
						}
						else
						{
							// SD記録を読み込み
							MainApp.PropRec.GetValue((int)PropCodeRecOther.EmeRecSdMemory, i, ref nSdMemoryValue);		// GN-XR800L 2013/05/31
							lvitem.SubItems.Add(MainApp.PropRec.GetString((int)PropCodeRecOther.EmeRecSdMemory, nSdMemoryValue));
						}
					}
				}
				else
				{
				// SD記録を読み込み
				MainApp.PropRec.GetValue((int)PropCodeRecOther.EmeRecSdMemory, i, ref nSdMemoryValue);		// GN-XR800L 2013/05/31
				lvitem.SubItems.Add(MainApp.PropRec.GetString((int)PropCodeRecOther.EmeRecSdMemory, nSdMemoryValue));
			}
		}

			// For example, 5 listed rows out of 64 slots gives "5 / 64".
			labelListNum.Text = String.Format(null, "{0:d} / {1:d}", lstVwSetRecRate.Items.Count, m_nMaxDeviceCnt);
		}

		#endregion
		#region オーバーライドメソッド

		/// <summary>
		/// プロパティ保存
		/// </summary>
		/// <returns>保存結果 (true : 正常, false : 異常)</returns>
		public override bool SaveProperties()
		{
			// 記録動作
			int nRecTime = this.comboRecTime.GetInternalVal();
			// A non-zero CheckValue result is an error code; it is reported against the combo, and
			// saving stops with false, leaving the stored time unchanged.
			int nResRecTime = (int)MainApp.PropRec.CheckValue((int)PropCodeRec.EmeRecordingTime, nRecTime);
			if (0 != nResRecTime)
			{
				CommonControl.Error(this, this.comboRecTime, nResRecTime);
				return false;
			}
				int nOldRecTime = 0;
			MainApp.PropRec.GetValue((int)PropCodeRec.EmeRecordingTime, ref nOldRecTime);
			// Writes and sets IsChanged only when the selection differs from the stored time; an
			// unchanged page still returns true.
			if (nRecTime != nOldRecTime)
				// 値が変わっていたら、保存
				{
				MainApp.PropRec.SetValue((int)PropCodeRec.EmeRecordingTime, nRecTime);
					MainApp.PropRec.IsChanged = true;
				}
			return true;
		}
		#endregion
		#region 自動生成処理

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit Dispose; the base class then releases the
			// rest.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.panelRecTime = new System.Windows.Forms.Panel();
			this.labelRecTime = new System.Windows.Forms.Label();
			this.comboRecTime = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
			this.labelRecRate = new System.Windows.Forms.Label();
			this.panelRecRate = new System.Windows.Forms.Panel();
			this.labelListNum = new System.Windows.Forms.Label();
			this.btnEdit = new System.Windows.Forms.Button();
			this.lstVwSetRecRate = new System.Windows.Forms.ListView();
			this.panelRecTime.SuspendLayout();
			this.panelRecRate.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelRecTime
			// 
			this.panelRecTime.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.SettingColor;
			this.panelRecTime.Controls.Add(this.labelRecTime);
			this.panelRecTime.Controls.Add(this.comboRecTime);
			this.panelRecTime.Location = new System.Drawing.Point(18, 20);
			this.panelRecTime.Name = "panelRecTime";
			this.panelRecTime.Size = new System.Drawing.Size(675, 32);
			this.panelRecTime.TabIndex = 28;
			// 
			// labelRecTime
			// 
			this.labelRecTime.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.TitleColor;
			this.labelRecTime.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelRecTime.ForeColor = System.Drawing.Color.White;
			this.labelRecTime.Location = new System.Drawing.Point(0, 0);
			this.labelRecTime.Name = "labelRecTime";
			this.labelRecTime.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.labelRecTime.Size = new System.Drawing.Size(280, 32);
			this.labelRecTime.TabIndex = 0;
			this.labelRecTime.Text = "録画時間";
			this.labelRecTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboRecTime
			// 
			this.comboRecTime.DropDownHeight = 195;
			this.comboRecTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboRecTime.FormattingEnabled = true;
			this.comboRecTime.IntegralHeight = false;
			this.comboRecTime.Location = new System.Drawing.Point(295, 6);
			this.comboRecTime.Name = "comboRecTime";
			this.comboRecTime.Size = new System.Drawing.Size(130, 21);
			this.comboRecTime.TabIndex = 2;
			// 
			// labelRecRate
			// 
			this.labelRecRate.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.TitleColor;
			this.labelRecRate.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelRecRate.ForeColor = System.Drawing.Color.White;
			this.labelRecRate.Location = new System.Drawing.Point(0, 0);
			this.labelRecRate.Name = "labelRecRate";
			this.labelRecRate.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.labelRecRate.Size = new System.Drawing.Size(675, 32);
			this.labelRecRate.TabIndex = 0;
			this.labelRecRate.Text = "録画レート";
			this.labelRecRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelRecRate
			// 
			this.panelRecRate.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.SettingColor;
			this.panelRecRate.Controls.Add(this.labelRecRate);
			this.panelRecRate.Controls.Add(this.labelListNum);
			this.panelRecRate.Controls.Add(this.btnEdit);
			this.panelRecRate.Controls.Add(this.lstVwSetRecRate);
			this.panelRecRate.Location = new System.Drawing.Point(18, 54);
			this.panelRecRate.Name = "panelRecRate";
			this.panelRecRate.Size = new System.Drawing.Size(675, 447);
			this.panelRecRate.TabIndex = 29;
			// 
			// labelListNum
			// 
			this.labelListNum.AutoSize = true;
			this.labelListNum.Location = new System.Drawing.Point(15, 411);
			this.labelListNum.Name = "labelListNum";
			this.labelListNum.Size = new System.Drawing.Size(43, 13);
			this.labelListNum.TabIndex = 31;
			this.labelListNum.Text = "0 / 64";
			// 
			// btnEdit
			// 
			this.btnEdit.BackColor = System.Drawing.SystemColors.Control;
			this.btnEdit.Location = new System.Drawing.Point(560, 416);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(100, 23);
			this.btnEdit.TabIndex = 30;
			this.btnEdit.Text = "編集";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// lstVwSetRecRate
			// 
			this.lstVwSetRecRate.FullRowSelect = true;
			this.lstVwSetRecRate.HideSelection = false;
			this.lstVwSetRecRate.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstVwSetRecRate.Location = new System.Drawing.Point(15, 40);
			this.lstVwSetRecRate.MultiSelect = false;
			this.lstVwSetRecRate.Name = "lstVwSetRecRate";
			this.lstVwSetRecRate.Size = new System.Drawing.Size(645, 368);
			this.lstVwSetRecRate.TabIndex = 0;
			this.lstVwSetRecRate.UseCompatibleStateImageBehavior = false;
			this.lstVwSetRecRate.View = System.Windows.Forms.View.Details;
			this.lstVwSetRecRate.SelectedIndexChanged += new System.EventHandler(this.lstVwSetRecRate_SelectedIndexChanged);
			// 
			// PageRecEmeRecording
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.BaseColor;
			this.Controls.Add(this.panelRecTime);
			this.Controls.Add(this.panelRecRate);
			this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
			this.Name = "PageRecEmeRecording";
			this.Load += new System.EventHandler(this.PageRecEmeRecording_Load);
			this.panelRecTime.ResumeLayout(false);
			this.panelRecRate.ResumeLayout(false);
			this.panelRecRate.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
