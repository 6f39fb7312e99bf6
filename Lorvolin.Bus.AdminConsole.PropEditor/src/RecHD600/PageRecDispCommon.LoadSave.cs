/*
 * Loads and saves a display-settings page against MainApp.PropRec. On load, it fills three combo
 * boxes and picks their defaults, sets each check box in m_chkboxHash from value 158 under its
 * key, and fills every combo in the m_combHash arrays from one master list. SaveProperties writes
 * the same values back using the same key and position layout. If an AdminConsoleException is
 * thrown, focus moves to its error control when one is given and false is returned. Values set
 * before the exception are not undone here.
 */
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcFileIO.DataFileHd600v10x;
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
	/// <summary>
	/// 共通設定-表示設定ページクラス
	/// </summary>
	public partial class PageRecDispCommon : CommonPageSetup
	{
		#region "Window Form Control Function"

		/// <summary>
		/// ページ初期化処理
		/// </summary>
		private void PageRecDispCommon_Load(object sender, EventArgs e)
		{
			//コンボボックスの値セットはロード時
			//時刻印字位置
			CommonForm.AddComboBoxItems(154, this.comboTimeDateDisplayPosition);
			CommonForm.SetComboBoxDefaultIndex(154, this.comboTimeDateDisplayPosition);
			//カメラタイトル印字位置
			CommonForm.AddComboBoxItems(155, this.comboCameraTitleDisplayPosition);
			CommonForm.SetComboBoxDefaultIndex(155, this.comboCameraTitleDisplayPosition);
			//マルチ画面上のラインの色
			CommonForm.AddComboBoxItems(156, this.comboLineColorOnTheMultiScreen);
			CommonForm.SetComboBoxDefaultIndex(156, this.comboLineColorOnTheMultiScreen);

			//表示スクリーン情報CheckBoxセット
			foreach(KeyValuePair<DispScreen_HD6V10, CheckBox> Item in m_chkboxHash)
			{
				int val = 0;
				// Only a stored value of exactly 1 checks the box; any other value, including the
				// initial 0, leaves it unchecked.
				MainApp.PropRec.GetValue(158, (int)Item.Key, ref val);
				((CheckBox)Item.Value).Checked = (1 == val) ? true : false;
			}

			//表示スクリーン情報ComboBoxセット
			ComboBoxExt MasterCombo = this.combo4ScreenACam1.Clone();
			// Items are loaded into one clone and then copied into each combo, rather than being
			// loaded again for every combo.
			CommonForm.AddComboBoxItems(159, MasterCombo);
			ComboBoxExt[] ComboArray = null;
			foreach(KeyValuePair<DispScreen_HD6V10, ComboBoxExt[]> Item in m_combHash)
			{
				ComboArray = (ComboBoxExt[])Item.Value;
				for(int i = 0; i < ComboArray.Length; i++){
					MasterCombo.CopyItems(ComboArray[i]);
					// The default is looked up by screen key and array position, so the third
					// combo of a screen uses index 2.
					CommonForm.SetComboBoxDefaultIndex(159, (int)Item.Key, i, ComboArray[i]);
				}
			}
		}

		/// <summary>
		/// ページの設定保存処理
		/// </summary>
		public override bool SaveProperties()
		{
			//戻り値初期化
			bool retVal = true;

			try
			{
				//時刻印字位置
				MainApp.PropRec.SetValue(154, this.comboTimeDateDisplayPosition.GetInternalVal());
				//カメラタイトル印字位置
				MainApp.PropRec.SetValue(155, this.comboCameraTitleDisplayPosition.GetInternalVal());
				//マルチ画面上のラインの色
				MainApp.PropRec.SetValue(156, this.comboLineColorOnTheMultiScreen.GetInternalVal());
				//表示スクリーン情報CheckBox
				int chk = 0;
				foreach(KeyValuePair<DispScreen_HD6V10, CheckBox> Item in m_chkboxHash)
				{
					chk = (((CheckBox)Item.Value).Checked) ? 1 : 0;
					MainApp.PropRec.SetValue(158, (int)Item.Key, chk);
				}
				//表示スクリーン情報ComboBox
				ComboBoxExt MasterCombo = this.combo4ScreenACam1.Clone();
				CommonForm.AddComboBoxItems(159, MasterCombo);
				ComboBoxExt[] ComboArray = null;
				foreach(KeyValuePair<DispScreen_HD6V10, ComboBoxExt[]> Item in m_combHash)
				{
					ComboArray = (ComboBoxExt[])Item.Value;
					for(int i = 0; i < ComboArray.Length; i++){
						// Each combo is stored under the same key and index pair used at load, so
						// array order must match between load and save.
						MainApp.PropRec.SetValue(159, (int)Item.Key, i, ComboArray[i].GetInternalVal());
					}
				}
			}
			catch (AdminConsoleException e)
			{
				if(null != e.ErrorControl)
				{
					e.ErrorControl.Focus();
				}
				// False tells the caller the save failed.
				retVal = false;
			}

			return retVal;
		}

		#endregion

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit dispose, not from the finalizer path.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			// The base class is always disposed, even when components is null.
			base.Dispose(disposing);
		}
	}
}
