/*
 * Builds one editable row per terminal in the terminal alarm table by cloning the hidden template
 * row, then moves values between those rows and MainApp.PropRec. On load it reads the table
 * length, clones the template controls into rows, keeps each row's controls in m_almSetting, and
 * calls UpdateViewStyle so each row shows the camera selection stored in PropRec. SaveProperties
 * first validates every row, then writes the operation mode, camera selection flags, preset names
 * and output terminals. The detail link saves first, opens a dialog, copies the dialog's
 * properties back into PropRec and redraws rows with UpdateViewStyle. m_almSetting is only filled
 * in the Load handler, so SaveProperties and UpdateViewStyle depend on Load having run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
	public partial class PageRecEveSite : CommonPageSetup
	{
		/// <summary>
		/// Indexed by zero-based terminal index, one entry per row; it stays null until the Load
		/// handler runs.
		/// </summary>
		protected AlarmInfoTerminalHD600[] m_almSetting = null;
		protected LinkLabel[] m_pageLinks = null;

		/// <summary>
		/// Each value is passed to MainApp.WordCtrl.GetWord to get a label's display text.
		/// </summary>
		protected enum WordIds
		{
			Dummy = 0,
			LabelTrm = 2232005,
			LabelRecCam = 2232002,
			LabelPreset = 2232003,
			LabelOutputTrm = 2232004,
			LabelOperationMode = 2232050,
			LinkAdvanced = 2232052,
			LabelTrmNo = 2100014,
		};


		/// <summary>
		/// 
		/// </summary>
		public PageRecEveSite()
		{
			// Must run first so that the controls exist before their texts are replaced below.
			InitializeComponent();

			//--------------------------------------------------
			//	単語を設定
			//--------------------------------------------------
			labelOperationMode.Text = MainApp.WordCtrl.GetWord((int)WordIds.LabelOperationMode);
			labelTrm.Text = MainApp.WordCtrl.GetWord((int)WordIds.LabelTrm);
			labelRecCam.Text = MainApp.WordCtrl.GetWord((int)WordIds.LabelRecCam);
			labelPreset.Text = MainApp.WordCtrl.GetWord((int)WordIds.LabelPreset);
			labelOutputTrm.Text = MainApp.WordCtrl.GetWord((int)WordIds.LabelOutputTrm);
			linkAdvanced.Text = MainApp.WordCtrl.GetWord((int)WordIds.LinkAdvanced);
			labelTrmNo.Text = MainApp.WordCtrl.GetWord((int)WordIds.LabelTrmNo);

			// The row is only a template; the Load handler clones it once per terminal, and only
			// the clones are shown.
			this.panelCmdAlarmLst.Visible = false;
		}


		/// <summary>
		/// ロード
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PageRecEveSite_Load(object sender, System.EventArgs e)
		{
			int res;

			//--------------------------------------------------
			//	配列数の取得
			//--------------------------------------------------
			int trmNum = 0;
			// The length of the terminal alarm table decides how many rows are built; any error
			// code ends loading with ERR_SYS.
			res = MainApp.PropRec.GetArrayLength((int)MainApp.ID.REC_NU + MainApp.REC_NUM + (int)MainApp.REC_STR.REC_TRMALMTBL, ref trmNum);
			if (MainApp.ERR_NONE != res) {
				throw new AcCommon.AdminConsoleException(MainApp.ERR_SYS);
			}

			//--------------------------------------------------
			//	レイアウト表示
			//--------------------------------------------------
			// 端子コマンド対応表作成
			m_almSetting = new AlarmInfoTerminalHD600[trmNum];

			// プリセット
			CommonControl.SetTextProperty((int)MainApp.ID.REC_NX + (int)MainApp.REC_STR.REC_PRESET_NAME, txtPreset);
			// 連携詳細コールバック設定
			LinkLabelLinkClickedEventHandler eveTrmDetail = new LinkLabelLinkClickedEventHandler(this.OnClickedEveTrmDetail);

			// 動作モード
			CommonForm.AddComboBoxItems((int)MainApp.ID.REC_NU + MainApp.REC_NUM + (int)MainApp.REC_STR.REC_TRMALMMODE, comboOperationMode);
			// Only the default index is applied here; SaveProperties later writes the selected
			// internal value back under the same key.
			CommonForm.SetComboBoxDefaultIndex((int)MainApp.ID.REC_NU + MainApp.REC_NUM + (int)MainApp.REC_STR.REC_TRMALMMODE, comboOperationMode);

			//--------------------------------------------------
			//	レイアウト表示
			//--------------------------------------------------
			// 出力端子
			CommonForm.AddComboBoxItems((int)MainApp.ID.REC_NU + MainApp.REC_NUM + (int)MainApp.REC_STR.REC_TRMALMTRM, comboOutputTrm);

			// 録画カメラ
			CommonForm.AddComboBoxItems((int)MainApp.ID.REC_NU + MainApp.REC_NUM + (int)MainApp.REC_STR.REC_TRMALMCAM, comboRecCam);

			// AdminConsole版の場合は連携詳細リンクを表示しない
			bool isAdminConsole = (AcCommon.SystemAdmin.CountryDestinationTypes.AdminConsole == AcCommon.SharedInstance.CountryDestinationType);

			//--------------------------------------------------
			//	一覧の作成
			//--------------------------------------------------
			for (int i = 0; i < trmNum; i++) {
				//----------
				//	クローン作成
				//----------
				Panel panelTrmAlarmBase = ClonePanel(panelCmdAlarmLst);

				// 座標を修正
				panelTrmAlarmBase.Location = new Point(panelCmdAlarmLst.Location.X, (i * (panelCmdAlarmLst.Height + 1)) + panelCmdAlarmLst.Location.Y);

				// Row numbers are one-based, so i = 0 shows "1"; this replaces the translated word
				// that the constructor put on the template.
				LabelExt labelTrmNumClone = labelTrmNo.Clone();
				labelTrmNumClone.Text = (i + 1).ToString();

				// Each cloned panel is given its own cloned child, so every row has separate
				// controls.
				Panel panelRecCamBase = ClonePanel(panelRecCam);
				ComboBoxExt comboRecCamClone = comboRecCam.Clone();
				panelRecCamBase.Controls.Add(comboRecCamClone);

				Panel panelPresetBase = ClonePanel(panelPreset);
				TextBoxExt textPresetClone = txtPreset.Clone();
				panelPresetBase.Controls.Add(textPresetClone);

				Panel panelOutputTrmBase = ClonePanel(panelOutputTrm);
				ComboBoxExt comboOutputTrmClone = comboOutputTrm.Clone();
				panelOutputTrmBase.Controls.Add(comboOutputTrmClone);

				// Stays null when the edition is AdminConsole; in that case no link is added to
				// the row.
				LinkLabelExt linkLabelClone = null;
				//----------
				//	クローン作成(連携詳細)
				//----------
				if (false == isAdminConsole) {
					linkLabelClone = linkAdvanced.Clone();
					// OnClickedEveTrmDetail casts Tag back to int to find which terminal to open.
					linkLabelClone.Tag = i; // リンクを押した際に対象となる端子のインデックスを格納
					linkLabelClone.LinkClicked += eveTrmDetail;
				}

				// 一覧行作成
				panelTrmAlarmBase.Controls.Add(labelTrmNumClone);
				// Child order matches the template so each cell lines up under its heading in
				// panelTitle.
				panelTrmAlarmBase.Controls.Add(panelRecCamBase);
				panelTrmAlarmBase.Controls.Add(panelPresetBase);
				panelTrmAlarmBase.Controls.Add(panelOutputTrmBase);
				if (false == isAdminConsole) {
					panelTrmAlarmBase.Controls.Add(linkLabelClone);
				}
				
				// Rows sit at Y = i * 30 + 45 (template height 29 plus one pixel gap), e.g. the
				// third row at 105.
				panelTrmAlarmTbl.Controls.Add(panelTrmAlarmBase);

				// アラーム情報端子作成
				m_almSetting[i] = new AlarmInfoTerminalHD600(
					panelTrmAlarmBase,						// 行
					labelTrmNumClone,						// 端子番号
					comboRecCamClone,						// 録画カメラ
					textPresetClone,						// プリセット
					comboOutputTrmClone,					// 出力端子
					(ComboBoxExt)null);
				
				//----------
				//	コンボ用初期化
				//----------
				CommonForm.SetComboBoxDefaultIndex((int)MainApp.ID.REC_NU + MainApp.REC_NUM + (int)MainApp.REC_STR.REC_TRMALMTRM, i, m_almSetting[i].ComboOutTrm);

				//----------
				//	コントロールの表示設定
				//----------
				UpdateViewStyle(i);
			}

		}


		/// <summary>
		/// 画面の設定値をチェックして保存する。
		/// </summary>
		public override bool SaveProperties()
		{
			// The row count comes from m_almSetting rather than a new PropRec query, so it always
			// matches the rows built in Load.
			int trmNum = m_almSetting.Length;
			//----------
			//	値チェック
			//----------
			int res = MainApp.ERR_NONE;
			// Every row is validated before anything is written, so a bad value leaves PropRec
			// untouched by this call.
			try {
				for (int i = 0; i < trmNum; i++) {
					//------
					//	録画カメラ
					//------
					if (m_almSetting[i].ComboRecCam.Enabled) {
						// A disabled combo means several cameras are selected ("***"); such rows
						// skip the camera and preset checks.
						res = MainApp.PropRec.CheckValue((int)MainApp.ID.REC_NU + MainApp.REC_NUM + (int)MainApp.REC_STR.REC_TRMALMCAM, m_almSetting[i].ComboRecCam.GetInternalVal());
						if (MainApp.ERR_NONE != res) {
							throw new AcCommon.AdminConsoleException(res, m_almSetting[i].ComboRecCam);
						}
					}
					//------
					//	プリセット
					//------
					if (m_almSetting[i].TxtPreset.Enabled) {
						// The preset text is checked together with the selected camera value, not
						// on its own.
						res = MainApp.PropRec.CheckValue((int)MainApp.ID.REC_NX + (int)MainApp.REC_STR.REC_PRESET_NAME, m_almSetting[i].ComboRecCam.GetInternalVal(), m_almSetting[i].TxtPreset.Text);
						if (MainApp.ERR_NONE != res) {
							throw new AcCommon.AdminConsoleException(res, m_almSetting[i].TxtPreset);
						}
					}
					//------
					//	出力端子
					//------
					res = MainApp.PropRec.CheckValue((int)MainApp.ID.REC_NU + MainApp.REC_NUM + (int)MainApp.REC_STR.REC_TRMALMTRM, m_almSetting[i].ComboOutTrm.GetInternalVal());
					if (MainApp.ERR_NONE != res) {
						throw new AcCommon.AdminConsoleException(res, m_almSetting[i].ComboOutTrm);
					}
				}
			} catch (AcCommon.AdminConsoleException ace) {
				// Shows the error on the control carried by the exception and returns false so
				// callers such as the detail link stop.
				CommonControl.Error(this, ace.ErrorControl, ace.ErrorCode);
				return false;
			}

			//----------
			//	設定
			//----------
			//------
			//	動作モード
			//------
			MainApp.PropRec.SetValue((int)MainApp.ID.REC_NU + MainApp.REC_NUM + (int)MainApp.REC_STR.REC_TRMALMMODE, comboOperationMode.GetInternalVal());

			// Rows whose camera combo is disabled keep their selection flags and presets as they
			// are, preserving multi-selections made in the detail dialog.
			for (int i = 0; i < trmNum; i++) {
				//------
				//	録画カメラ
				//------
				if (m_almSetting[i].ComboRecCam.Enabled) {
					// All selection flags of row i are cleared before at most one is set, so the
					// row ends with zero or one camera selected.
					for (int j = 0; j < trmNum; j++) {
						MainApp.PropRec.SetValue((int)MainApp.ID.REC_NU + MainApp.REC_NUM + (int)MainApp.REC_STR.REC_TRMALMCAMSEL, i, j, 0);
					}
					// Internal value 0 means no camera; value n selects column n - 1, e.g. 3 sets
					// flag [i, 2] to 1.
					if (0 != m_almSetting[i].ComboRecCam.GetInternalVal()) {
						MainApp.PropRec.SetValue((int)MainApp.ID.REC_NU + MainApp.REC_NUM + (int)MainApp.REC_STR.REC_TRMALMCAMSEL, i, m_almSetting[i].ComboRecCam.GetInternalVal() - 1, 1);

						// プリセットの更新
						for (int j = 0; j < trmNum; j++) {
							// Presets are cleared across the row and only the chosen camera's
							// column gets the text, matching the single flag set above.
							MainApp.PropRec.SetValue((int)MainApp.ID.REC_NX + (int)MainApp.REC_STR.REC_PRESET_NAME, i, j, String.Empty);
						}
						MainApp.PropRec.SetValue((int)MainApp.ID.REC_NX + (int)MainApp.REC_STR.REC_PRESET_NAME, i, m_almSetting[i].ComboRecCam.GetInternalVal() - 1, m_almSetting[i].TxtPreset.Text);
					}
				}

				//------
				//	出力端子
				//------
				MainApp.PropRec.SetValue((int)MainApp.ID.REC_NU + MainApp.REC_NUM + (int)MainApp.REC_STR.REC_TRMALMTRM, i, m_almSetting[i].ComboOutTrm.GetInternalVal());
			}

			return true;
		}


		/// <summary>
		/// 連携詳細クリック時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnClickedEveTrmDetail(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Tag is read from the sender below, so a missing sender is rejected up front.
			if (null == sender) throw new ArgumentNullException("sender");

			//--------------------------------------------------
			//	詳細ページ起動
			//--------------------------------------------------
			// 値が格納されていない設定があれば保存
			if (false == this.SaveProperties()) return;

			LinkLabelExt clicked = (LinkLabelExt)sender;
			int clickedTrmIndex = (int)clicked.Tag;

			EveDetailAlarmSiteForm frm = new EveDetailAlarmSiteForm(clickedTrmIndex);
			// Cancel leaves PropRec unchanged; only an accepted dialog is copied back.
			if (DialogResult.Cancel == frm.ShowDialog()) return;

			//----------
			//	設定をコピー
			//----------
			AcDocument.RecProperties tmpPropRec = frm.PropRec;

			int arrayLength = 0;
			// The table length is read again to bound the copy loops; any error code raises
			// ERR_SYS.
			int res = MainApp.PropRec.GetArrayLength((int)MainApp.ID.REC_NU + MainApp.REC_NUM + (int)MainApp.REC_STR.REC_TRMALMTBL, ref arrayLength);
			if (MainApp.ERR_NONE != res) {
				throw new AcCommon.AdminConsoleException(MainApp.ERR_SYS);
			}

			int tmpValue = 0;
			string tmpValueString = String.Empty;
			// For every terminal, the event values for media 0 and 1, every camera selection flag
			// and every preset name are copied from the dialog's properties into the page's
			// PropRec.
			for (int trmIndex = 0; trmIndex < arrayLength; trmIndex++) {
				int tmpMedia = 0;
				tmpPropRec.GetValue((int)MainApp.ID.REC_NU + MainApp.REC_NUM + (int)MainApp.REC_STR.REC_TRM_EVT, trmIndex, tmpMedia, ref tmpValue);
				MainApp.PropRec.SetValue((int)MainApp.ID.REC_NU + MainApp.REC_NUM + (int)MainApp.REC_STR.REC_TRM_EVT, trmIndex, tmpMedia, tmpValue);

				tmpMedia = 1;
				tmpPropRec.GetValue((int)MainApp.ID.REC_NU + MainApp.REC_NUM + (int)MainApp.REC_STR.REC_TRM_EVT, trmIndex, tmpMedia, ref tmpValue);
				MainApp.PropRec.SetValue((int)MainApp.ID.REC_NU + MainApp.REC_NUM + (int)MainApp.REC_STR.REC_TRM_EVT, trmIndex, tmpMedia, tmpValue);

				for (int tmpIndex = 0; tmpIndex < arrayLength; tmpIndex++) {
					tmpPropRec.GetValue((int)MainApp.ID.REC_NU + MainApp.REC_NUM + (int)MainApp.REC_STR.REC_TRMALMCAMSEL, trmIndex, tmpIndex, ref tmpValue);
					MainApp.PropRec.SetValue((int)MainApp.ID.REC_NU + MainApp.REC_NUM + (int)MainApp.REC_STR.REC_TRMALMCAMSEL, trmIndex, tmpIndex, tmpValue);

					// プリセットの更新
					tmpPropRec.GetValue((int)MainApp.ID.REC_NX + (int)MainApp.REC_STR.REC_PRESET_NAME, trmIndex, tmpIndex, ref tmpValueString);
					MainApp.PropRec.SetValue((int)MainApp.ID.REC_NX + (int)MainApp.REC_STR.REC_PRESET_NAME, trmIndex, tmpIndex, tmpValueString);
				}

				//-----
				// コントロールの表示スタイルを再設定
				//-----
				UpdateViewStyle(trmIndex);
			}

		}

		/// <summary>
		/// 表示の更新
		/// </summary>
		private void UpdateViewStyle(int trmIndex)
		{
			int trmNum = 0;
			// The selection flags are indexed by the same table length, so it also bounds the
			// column loop.
			int res = MainApp.PropRec.GetArrayLength((int)MainApp.ID.REC_NU + MainApp.REC_NUM + (int)MainApp.REC_STR.REC_TRMALMTBL, ref trmNum);
			if (MainApp.ERR_NONE != res) {
				throw new AcCommon.AdminConsoleException(MainApp.ERR_SYS);
			}
			
			//----------
			//	チェック数
			//----------
			List<int> checkCount = new List<int>();
			// Collects the column indices whose selection flag equals 1 for this terminal.
			for (int i = 0; i < trmNum; i++) {
				int check = 0;
				MainApp.PropRec.GetValue((int)MainApp.ID.REC_NU + MainApp.REC_NUM + (int)MainApp.REC_STR.REC_TRMALMCAMSEL, trmIndex, i, ref check);
				if (1 == check) {
					checkCount.Add(i);
				}
			}
			// With two or more cameras selected the row cannot show one value, so both controls
			// show "***" and are disabled; SaveProperties then skips them.
			if (2 <= checkCount.Count) {
				//------
				//	複数選択されている
				//------
				m_almSetting[trmIndex].ComboRecCam.Clear();
				m_almSetting[trmIndex].ComboRecCam.Items.Add("***");
				m_almSetting[trmIndex].ComboRecCam.SelectedIndex = 0;
				m_almSetting[trmIndex].TxtPreset.Text = "***";
				m_almSetting[trmIndex].ComboRecCam.Enabled = false;
				m_almSetting[trmIndex].TxtPreset.Enabled = false;
			} else if (1 == checkCount.Count) {
				//-----
				// 一つ選択されている
				//-----
				comboRecCam.CopyItems(m_almSetting[trmIndex].ComboRecCam);
				// The single selected column maps back to internal value column + 1, e.g. a flag
				// at column 2 gives 3.
				m_almSetting[trmIndex].ComboRecCam.SetInternalVal(checkCount[0] + 1);
				m_almSetting[trmIndex].ComboRecCam.Enabled = true;

				string tmpPreset = null;
				// The preset is read from the same column as the selected camera.
				MainApp.PropRec.GetValue((int)MainApp.ID.REC_NX + (int)MainApp.REC_STR.REC_PRESET_NAME, trmIndex, checkCount[0], ref tmpPreset);
				m_almSetting[trmIndex].TxtPreset.Text = tmpPreset;
				m_almSetting[trmIndex].TxtPreset.Enabled = true;

			} else {
				//------
				//	一つも選択されていない
				//------
				comboRecCam.CopyItems(m_almSetting[trmIndex].ComboRecCam);
				m_almSetting[trmIndex].ComboRecCam.SetInternalVal(0);
				m_almSetting[trmIndex].ComboRecCam.Enabled = true;

				m_almSetting[trmIndex].TxtPreset.Text = String.Empty;
				m_almSetting[trmIndex].TxtPreset.Enabled = true;
			}
		}
	}
}
