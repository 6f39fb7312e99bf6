/*
 * Loads the stored display-text setting (a visibility flag and a position from 0 to 5) into a
 * toggle and a combo box, and lets admin users save it back to the database. After each load or
 * save, the current control values are kept as a snapshot. A control that differs from its
 * snapshot gets a bold label and sets a flag that callers read through SettingUpdateCheck. Saving
 * runs under a shared semaphore, writes the setting, notifies listeners of a System settings
 * change and marks the database as unsynced.
 */
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel;
using OperationDataModel = Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using SettingDataModel = Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;



namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
	/// <summary>
	/// SystemInnerTextSettingMOR.xaml の相互作用ロジック
	/// </summary>
	public partial class SystemInnerTextSettingMOR : Grid
	{
		/// <summary>
		/// Snapshot values taken by KeepInitValue; CheckInitValue compares the live controls
		/// against them.
		/// </summary>
		private bool TextVisibilityTglIsChecked;
		private int DispPositionCmbSelectedIndex;
		/// <summary>
		/// True while either control differs from its snapshot; returned by SettingUpdateCheck.
		/// </summary>
		private bool bInitValue;

		public SystemInnerTextSettingMOR()
		{
			InitializeComponent();

			// Must follow InitializeComponent, since it fills the named controls.
			InitializeSetting();

			OperationDataModel.UserDataModel tmp_userData = null;
			ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref tmp_userData);
			// Non-admin users can view the values but not save; SaveBtn_Click repeats this check.
			if (tmp_userData.AdminFlag == 0)
			{
				this.SaveBtn.IsEnabled = false;
			}

		}

		private async void SaveBtn_Click(object sender, RoutedEventArgs e)
		{
			// Serializes database access with other users of the same semaphore; the finally block
			// releases it even on the non-admin early return or an exception.
			await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();

			try
			{
				SettingDataModel.DispTextSettingModel DispTextSetting = new SettingDataModel.DispTextSettingModel();
				OperationDataModel.UserDataModel tmp_userData = null;
				ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref tmp_userData);

				if (tmp_userData.AdminFlag == 0)
				{
					MessageBox.Show(Properties.Resources.COMMON_0008, Properties.Resources.COMMON_0006, MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK, MessageBoxOptions.None);
					return;
				}

				// SelectedValue is the integer Value column set up in SettingComboBoxResource.
				DispTextSetting.PcMorDispTextPosition = (int)DispPositionCmb.SelectedValue;
				DispTextSetting.PcMorDispTextFlag = TextVisibilityTgl.IsChecked;
				ASDBRemoteObjectWrapper.UpdatePcMorDispTextSetting(DispTextSetting);

				var messageBoxDialog = new ASMMessageBox(SettingResource.USER_SETTING_PART_0006, SettingResource.USER_SETTING_PART_0005, MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK, Window.GetWindow(this), false);
				messageBoxDialog.ShowDialog();

				// Raised after the dialog closes, so listeners reload System settings only once
				// the user has confirmed.
				NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.System);

				// DBを更新したことを記録する
				MasterWindow._dbUnsyncFlg = true;
				// Clearing and then re-snapshotting makes the saved values the new baseline, so
				// the labels return to normal and the flag stays false.
				SettingUpdateCheckClear();
				KeepInitValue();

			}
			finally
			{
				NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
			}
		}
		private void InitializeSetting()
		{
			SettingDataModel.DispTextSettingModel DispTextSetting = new SettingDataModel.DispTextSettingModel();
			ASDBRemoteObjectWrapper.GetPcMorDispTextSetting(ref DispTextSetting);

			SettingComboBoxResource();
			// Matched against the Value column, so the combo must be populated first; a stored
			// position of 2 selects the third row.
			DispPositionCmb.SelectedValue = DispTextSetting.PcMorDispTextPosition;
			if (DispTextSetting.PcMorDispTextFlag)
			{
				TextVisibilityTgl.IsChecked = true;
			}
			else
			{
				TextVisibilityTgl.IsChecked = false;
			}

			// Snapshot after loading, so the loaded values are not reported as changes.
			KeepInitValue();
		}
		private void SettingComboBoxResource()
		{
			DataTable table = new DataTable("DispPositionTable");

			table.Columns.Add("Text", typeof(string));
			table.Columns.Add("Value", typeof(Int32));

			table.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0008_0002, (Int32)0 });
			table.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0008_0003, (Int32)1 });
			table.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0008_0004, (Int32)2 });
			table.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0008_0005, (Int32)3 });
			table.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0008_0006, (Int32)4 });
			table.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0008_0007, (Int32)5 });

			// The DataTable's list is a view of its rows; DisplayMemberPath shows Text and
			// SelectedValuePath maps selection to Value.
			DispPositionCmb.ItemsSource = ((IListSource)table).GetList();
			DispPositionCmb.DisplayMemberPath = "Text";
			DispPositionCmb.SelectedValuePath = "Value";
		}

		public bool SettingUpdateCheck()
		{
			return this.bInitValue;
		}
		public void SettingUpdateCheckClear()
		{
			bInitValue = false;
			textbVisibilityTgl.FontWeight = FontWeights.Normal;
			textDispPositionCmb.FontWeight = FontWeights.Normal;
		}
		private void KeepInitValue()
		{
			TextVisibilityTglIsChecked = TextVisibilityTgl.IsChecked;
			DispPositionCmbSelectedIndex = DispPositionCmb.SelectedIndex;

			// Reset before CheckInitValue recomputes it from the fresh snapshot.
			bInitValue = false;
			CheckInitValue();
		}
		private void CheckInitValue()
		{
			// Example: the snapshot is checked and the user unchecks the toggle, so this label
			// turns UltraBold and bInitValue becomes true.
			textbVisibilityTgl.FontWeight = TextVisibilityTglIsChecked == TextVisibilityTgl.IsChecked ? FontWeights.Normal : FontWeights.UltraBold;
			textDispPositionCmb.FontWeight = DispPositionCmbSelectedIndex == DispPositionCmb.SelectedIndex ? FontWeights.Normal : FontWeights.UltraBold;
			if (textbVisibilityTgl.FontWeight == FontWeights.UltraBold || textDispPositionCmb.FontWeight == FontWeights.UltraBold)
			{
				bInitValue = true;
			}
			else
			{
				bInitValue = false;
			}
			// Raised on every check, including unchanged states, so listeners can re-read
			// SettingUpdateCheck.
			NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.SystemUpdateCheck);
		}
		/// <summary>
		/// Event-handler form that lets control events rerun the change check.
		/// </summary>
		private void CheckInitValue(object sender, RoutedEventArgs e)
		{
			CheckInitValue();
		}
	}
}
