/*
 * Loads the HTTP proxy address, proxy port and FTP mode from the database into _basicInfo at
 * construction and shows them in the controls. The Set button saves the form. Under the shared
 * database semaphore it rechecks admin rights and validates the inputs, highlighting any bad box.
 * It then builds a new model from the controls and writes it. It sends change notifications, runs
 * SpecifiedServiceControl, and requests a child reboot only when the proxy or FTP values differ
 * from the loaded snapshot. The save path never replaces _basicInfo, so later comparisons still
 * use the values loaded at construction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
	public partial class CommInnerBasic: UserControl
	{
		/// <summary>
		/// Loaded snapshot: supplies ManagementSeq to each saved model and is the baseline for the
		/// network-restart decision.
		/// </summary>
		private NetworkSettingModel _basicInfo = new NetworkSettingModel();
        /// <summary>
        /// Brush restored to a box that passes validation; it is read only by
        /// CheckCommunicationBasicInfo, so assigning it after InitializeSetting is harmless.
        /// </summary>
        private Brush baseBackgroundBrush;

        /// <summary> コンストラクタ</summary>
        public CommInnerBasic()
        {
            this.InitializeComponent();

            // 初期設定の表示
            this.InitializeSetting();

            Brush backgroundResource = ResourceAssistant.GetResources("ASMControlBackgroundBrush") as Brush;
            this.baseBackgroundBrush = backgroundResource;

            UserDataModel user = null;
            // GetUserInfo fills user by ref; an AdminFlag of 0 disables Set from the start, and
            // the click handler checks again.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref user);

            if (user.AdminFlag == 0)
            {
                this.btnSet.IsEnabled = false;
            }
         }

        private async void btnSet_Click(object sender, RoutedEventArgs e)
        {
            // The semaphore is shared through NotifySettingsAssistant with other settings parts;
            // the finally block releases it on every exit, including the early returns.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            try
            {
                UserDataModel user = null;
                // User info is read again at click time, so the permission check reflects the
                // current database state rather than the state at construction.
                ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref user); 
                if (user.AdminFlag == 0)
                {
                    MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.COMMON_0008, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.COMMON_0006, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                // On failure the bad boxes keep the NG brush and nothing is written.
                if (!this.CheckCommunicationBasicInfo())
                {
                    MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_OUTOFUSE_0001, "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                // Becomes true only if proxy address, proxy port or FTP mode changed; e.g. loaded
                // 8080 and entered 8080 with the same address and mode stays false, so no
                // RebootChild notice is sent.
                bool networkRestartFlg = false;

                // 入力値を作成する
                NetworkSettingModel basicInfo_input = this.SetCommunicationBasicInfo();

                // ネットワーク再起動を行うかの確認をする
                if (basicInfo_input.HttpProxyAddress != this._basicInfo.HttpProxyAddress
                    || basicInfo_input.HttpProxyPortNo != this._basicInfo.HttpProxyPortNo
                    || basicInfo_input.FtpMode != this._basicInfo.FtpMode
                    )
                {
                    networkRestartFlg = true;
                }

                ASDBRemoteObjectWrapper.UpdateNetworkInfo(basicInfo_input);
                
                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.Communication);
                MasterWindow._dbUnsyncFlg = true;
                // The using block disposes the service control right after Execution, before any
                // reboot notice.
                using (SpecifiedServiceControl ssc = new SpecifiedServiceControl(Window.GetWindow(this), true, true))
                {
                    ssc.Execution();
                }

                if (networkRestartFlg)
                {
                    // The wait cursor covers only the synchronous RebootChild notification.
                    this.Cursor = Cursors.Wait;
                    NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.RebootChild);
                    this.Cursor = Cursors.Arrow;
                }

                Window owner = Window.GetWindow(this);
                // The saved dialog appears whether or not a reboot was requested.
                ASMMessageBox msgbox = new ASMMessageBox(SettingMessageResource.COM_MSG_TEXT_SAVED_AND_RESTART, SettingMessageResource.COM_MSG_TITLE_SAVED_AND_RESTART, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, owner);
                msgbox.ShowDialog();
            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

		/// <summary> 初期設定の表示</summary>
        private void InitializeSetting()
        {
			// DBから初期値を取得する
            ASDBRemoteObjectWrapper.GetNetworkInfoSetting(ref this._basicInfo);
            // Viewに表示する
            this.DispCommunicationBasicInfo();

            // 400では表示しない
            if (ConstantManager.Lineup == ASMLibrary.AsmLineup.ASM400)
            {
                // On ASM400 the FTP mode controls are hidden, but the radio state is still saved
                // as FtpMode.
                this.txtFtpMode.Visibility = Visibility.Collapsed;
                this.pnlFtpMode.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>画面表示</summary>
        private void DispCommunicationBasicInfo()
        {
            this.txtHttpProxyAddress.Text   = this._basicInfo.HttpProxyAddress;
            // A port of 0 or less shows as an empty box; SetCommunicationBasicInfo turns an empty
            // box back into 0, so the value round-trips.
            this.txtHttpProxyPortNo.Text    = (this._basicInfo.HttpProxyPortNo > 0) ? this._basicInfo.HttpProxyPortNo.ToString() : "";

            // Passive is checked when FtpMode is true; sequence is checked otherwise.
            this.rdoFtpModeSequence.IsChecked = !this._basicInfo.FtpMode;
            this.rdoFtpModePassive.IsChecked = (this._basicInfo.FtpMode) ? true : false ;
        }

        //-----------ここから↓基本設定の入力許容範囲----------
        private bool CheckCommunicationBasicInfo()
        {
            // flg only turns false, so every check still runs and each bad field is highlighted,
            // not just the first.
            var flg = true;

            var HttpProxyAddressNGResource = ResourceAssistant.GetResources("ASMStatusNGControlBackgroundBrush") as Brush;
            CheckProxyAddress check1 = new CheckProxyAddress(txtHttpProxyAddress.Text, 0, 255);

            string eliminateStr = null;
            // When eliminateZero returns true, the string it returns by ref replaces the box text
            // before CheckInputData, so both the check and the save use that text.
            if (check1.eliminateZero(ref eliminateStr))
            {
                this.txtHttpProxyAddress.Text = eliminateStr;
            }
            if (!check1.CheckInputData())
            {
                flg = false;
                this.txtHttpProxyAddress.Background = HttpProxyAddressNGResource;
            }
            else
            {
                this.txtHttpProxyAddress.Background = this.baseBackgroundBrush;
            }

            var PortNoNGResource = ResourceAssistant.GetResources("ASMStatusNGControlBackgroundBrush") as Brush;
            CheckHttpPortNo check2 = new CheckHttpPortNo(txtHttpProxyPortNo.Text, 0, 5);
            if (!check2.CheckInputData())
            {
                flg = false;
                this.txtHttpProxyPortNo.Background = PortNoNGResource;
            }
            else
            {
                this.txtHttpProxyPortNo.Background = this.baseBackgroundBrush;
            }

            return flg;
        }

        /// <summary>基本設定情報</summary>
        private NetworkSettingModel SetCommunicationBasicInfo()
        {
            NetworkSettingModel info = new NetworkSettingModel();
            info.ManagementSeq      = this._basicInfo.ManagementSeq;
            info.HttpProxyAddress   = txtHttpProxyAddress.Text;
            // An empty box saves as 0; int.Parse runs only after CheckHttpPortNo has accepted the
            // text.
            info.HttpProxyPortNo    = (this.txtHttpProxyPortNo.Text.Length > 0) ? int.Parse(this.txtHttpProxyPortNo.Text) : 0;
            // The FTP proxy address and port are cleared on every save.
            info.FtpProxyAddress    = "";
            info.FtpProxyPortNo     = 0;
            // Convert.ToBoolean turns a null IsChecked into false, so FtpMode is true only when
            // the passive button is checked.
            info.FtpMode            = (Convert.ToBoolean(this.rdoFtpModePassive.IsChecked)) ? true : false;
            return info;
        }
	}
}
