/*
 * Loads the mail server setting from the database into one model instance at construction and
 * fills the transmission, server, sender, authentication, STARTTLS and attached-image controls.
 * The Set button saves it. Under the shared database semaphore it rechecks admin rights, then
 * validates the fields. The checks apply only in auto transmission, and the login fields only when
 * authentication is on. It then copies the control values back into the same instance, writes it,
 * sends the Communication change notification, sets MasterWindow._dbUnsyncFlg and shows the saved
 * dialog. Because the loaded object is modified in place, any field the form does not set keeps
 * its loaded value in the update.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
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
    public partial class CommInnerMail : UserControl
    {
        /// <summary>
        /// Filled by ref in DispExDeviceMailServerInfo and modified in place by btnSet_Click before
        /// it is passed to UpdateMailServerSetting.
        /// </summary>
        private MailServerSettingModel _mailServerSettingInfo = new MailServerSettingModel();
        /// <summary>
        /// Brush restored to fields that pass validation or are skipped by it.
        /// </summary>
        private Brush baseBackgroundBrush;

        /// <summary> コンストラクタ</summary>
        public CommInnerMail()
        {
            this.InitializeComponent();

            // 初期設定の表示
            this.InitializeSetting();

            Brush backgroundResource = ResourceAssistant.GetResources("ASMControlBackgroundBrush") as Brush;
            this.baseBackgroundBrush = backgroundResource;

            UserDataModel user = null;
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref user);

            // An AdminFlag of 0 disables Set at construction; the click handler checks again with
            // fresh user info.
            if (user.AdminFlag == 0)
            {
                this.btnSet.IsEnabled = false;
            }
        }

        private async void btnSet_Click(object sender, RoutedEventArgs e)
        {
            // The semaphore is shared with the other settings parts; the finally block releases it
            // after early returns as well.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            try
            {
                UserDataModel user = null;
                ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref user); 
                if (user.AdminFlag == 0)
                {
                    MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.COMMON_0008, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.COMMON_0006, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                // A null IsChecked converts to false. With auto off, every check is skipped and
                // validation passes, although eliminateZero can still rewrite the address.
                if (!this.CheckExDeviceMailServerInfo(Convert.ToBoolean(rbtnMailTransmissionMethodAuto.IsChecked), Convert.ToBoolean(rbtnServerAuthenticationOn.IsChecked)))
                {
                    MessageBox.Show(MainAPResource.COM_MSG_TEXT_OUTOFUSE, "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                // Manual maps to 0; any other state, including neither button checked, maps to 1.
                // The authentication, STARTTLS and image options below follow the same Off→0,
                // else→1 rule.
                if (rbtnMailTransmissionMethodManual.IsChecked == true)
                    _mailServerSettingInfo.TransmissionMethod = 0;
                else
                    _mailServerSettingInfo.TransmissionMethod = 1;
                _mailServerSettingInfo.MailServerIpAddress = txtMailServerAddress.Text;
                // The port is not validated under manual transmission, so a blank or non-numeric
                // port keeps the loaded value.
                int mailServerPort;
                if (int.TryParse(txtMailServerPort.Text, out mailServerPort))
                    _mailServerSettingInfo.MailServerPort = mailServerPort;
                _mailServerSettingInfo.SendMailName = txtSendMailName.Text;
                _mailServerSettingInfo.SendMailAddress = txtSendMailAddress.Text;
                if (rbtnServerAuthenticationOff.IsChecked == true)
                    _mailServerSettingInfo.ServerAuthentication = 0;
                else
                    _mailServerSettingInfo.ServerAuthentication = 1;
                _mailServerSettingInfo.LoginName = txtMailServerUserId.Text;
                // The password is read from the PasswordBox Password property, since the box has
                // no Text.
                _mailServerSettingInfo.LoginPass = txtMailServerPassword.Password;
                if (rbtnStarttlsOff.IsChecked == true)
                    _mailServerSettingInfo.Starttls = 0;
                else
                    _mailServerSettingInfo.Starttls = 1;
                if (rbtnAttachedImageOff.IsChecked == true)
                    _mailServerSettingInfo.AttachedImage = 0;
                else
                    _mailServerSettingInfo.AttachedImage = 1;
                // The whole modified instance is written, including the fields left as loaded.
                ASDBRemoteObjectWrapper.UpdateMailServerSetting(_mailServerSettingInfo);

                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.Communication);
                MasterWindow._dbUnsyncFlg = true;

                Window owner = Window.GetWindow(this);
                // The dialog is owned by the window that hosts this control.
                ASMMessageBox msgbox = new ASMMessageBox(SettingMessageResource.COM_MSG_TEXT_SAVED_AND_RESTART, SettingMessageResource.COM_MSG_TITLE_SAVED_AND_RESTART, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, owner);
                msgbox.ShowDialog();
            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

		/// <summary> 初期設定の表示</summary>
		public void InitializeSetting()
        {
            // 端末メール通報サーバ情報
            this.DispExDeviceMailServerInfo();
        }

        #region 端末メール通報サーバー
        /// <summary>端末メール通報サーバー情報</summary>
        private void DispExDeviceMailServerInfo()
        {
            // Every call reloads from the database into the field, so calling the public
            // InitializeSetting again discards unsaved edits and redisplays stored values.
            ASDBRemoteObjectWrapper.GetMailServerSetting(ref _mailServerSettingInfo);

            // Stored 0 selects manual and any other value selects auto, the inverse of the mapping
            // used on save.
            if (_mailServerSettingInfo.TransmissionMethod == 0)
                rbtnMailTransmissionMethodManual.IsChecked = true;
            else
                rbtnMailTransmissionMethodAuto.IsChecked = true;
            txtMailServerAddress.Text = _mailServerSettingInfo.MailServerIpAddress;
            // The port is shown as-is, so a stored 0 appears as "0" rather than an empty box.
            txtMailServerPort.Text = _mailServerSettingInfo.MailServerPort.ToString();
            txtSendMailName.Text = _mailServerSettingInfo.SendMailName;
            txtSendMailAddress.Text = _mailServerSettingInfo.SendMailAddress;
            if (_mailServerSettingInfo.ServerAuthentication == 0)
                rbtnServerAuthenticationOff.IsChecked = true;
            else
                rbtnServerAuthenticationOn.IsChecked = true;
            txtMailServerUserId.Text = _mailServerSettingInfo.LoginName;
            txtMailServerPassword.Password = _mailServerSettingInfo.LoginPass;
            if (_mailServerSettingInfo.Starttls == 0)
                rbtnStarttlsOff.IsChecked = true;
            else
                rbtnStarttlsOn.IsChecked = true;
            if (_mailServerSettingInfo.AttachedImage == 0)
                rbtnAttachedImageOff.IsChecked = true;
            else
                rbtnAttachedImageOn.IsChecked = true;

            // A FaceAlarmAttachedImage of 0 hides the attached-image controls and any other value
            // shows them; the radio state is saved either way.
            if (ConstantManager.Instance.GetAsInt("FaceAlarmAttachedImage") == 0)
            {
                pnlAttachedImage.Visibility     = Visibility.Collapsed;
                tbkAttachedImage.Visibility     = Visibility.Collapsed;
            } 
            else
            {
                pnlAttachedImage.Visibility = Visibility.Visible;
                tbkAttachedImage.Visibility = Visibility.Visible;
            }
        }

        /// <summary> 端末メール通報サーバー情報設定</summary>
        private bool CheckExDeviceMailServerInfo(bool autoChecked, bool authenticationChecked)
        {
            // flg only turns false, so all fields are evaluated and each failing one is
            // highlighted.
            var flg = true;
            var mailServerAddressNGResource = ResourceAssistant.GetResources("ASMStatusNGControlBackgroundBrush") as Brush;
            CheckAddress check1 = new CheckAddress(this.txtMailServerAddress.Text, 1, 255);
            String eliminateStr1 = null;
            // eliminateZero runs before the auto check; when it returns true, its output replaces
            // the address text in either transmission mode.
            if (check1.eliminateZero(ref eliminateStr1))
            {
                this.txtMailServerAddress.Text = eliminateStr1;
            }
            // When auto is off, or the check passes, the base brush clears any earlier highlight.
            if (autoChecked && !check1.CheckInputData())
            {
                flg = false;
                this.txtMailServerAddress.Background = mailServerAddressNGResource;
            }
            else
            {
                this.txtMailServerAddress.Background = this.baseBackgroundBrush;
            }
            var MailServerPortNGResource = ResourceAssistant.GetResources("ASMStatusNGControlBackgroundBrush") as Brush;
            // Port text goes through CheckEquipmentHttpPortNo with bounds 1 and 5.
            CheckEquipmentHttpPortNo check3 = new CheckEquipmentHttpPortNo(txtMailServerPort.Text, 1, 5);
            if (autoChecked && !check3.CheckInputData())
            {
                flg = false;
                this.txtMailServerPort.Background = MailServerPortNGResource;
            }
            else
            {
                this.txtMailServerPort.Background = this.baseBackgroundBrush;
            }
            var SendMailNameNGResource = ResourceAssistant.GetResources("ASMStatusNGControlBackgroundBrush") as Brush;
            // The sender name and address both use CheckInputStringLength with bounds 1 and 255.
            CheckInputStringLength check4 = new CheckInputStringLength(txtSendMailName.Text, 1, 255);
            if (autoChecked && !check4.CheckInputData())
            {
                flg = false;
                this.txtSendMailName.Background = SendMailNameNGResource;
            }
            else
            {
                this.txtSendMailName.Background = this.baseBackgroundBrush;
            }
            var SendMailAddressNGResource = ResourceAssistant.GetResources("ASMStatusNGControlBackgroundBrush") as Brush;
            CheckInputStringLength check5 = new CheckInputStringLength(txtSendMailAddress.Text, 1, 255);
            if (autoChecked && !check5.CheckInputData())
            {
                flg = false;
                this.txtSendMailAddress.Background = SendMailAddressNGResource;
            }
            else
            {
                this.txtSendMailAddress.Background = this.baseBackgroundBrush;
            }
            var MailServerUserIdNGResource = ResourceAssistant.GetResources("ASMStatusNGControlBackgroundBrush") as Brush;
            CheckInputStringLength check7 = new CheckInputStringLength(txtMailServerUserId.Text, 1, 64);
            // The login fields are checked only when both auto and authentication are on; e.g.
            // auto on with authentication off and an empty user ID gets the base brush and passes.
            if (autoChecked && authenticationChecked && !check7.CheckInputData())
            {
                flg = false;
                this.txtMailServerUserId.Background = MailServerUserIdNGResource;
            }
            else
            {
                this.txtMailServerUserId.Background = this.baseBackgroundBrush;
            }
            var MailServerPasswordNGResource = ResourceAssistant.GetResources("ASMStatusNGControlBackgroundBrush") as Brush;
            // The password uses bounds 1 and 128, while the user ID above uses 1 and 64.
            CheckInputStringLength check8 = new CheckInputStringLength(txtMailServerPassword.Password, 1, 128);
            if (autoChecked && authenticationChecked && !check8.CheckInputData())
            {
                flg = false;
                this.txtMailServerPassword.Background = MailServerPasswordNGResource;
            }
            else
            {
                this.txtMailServerPassword.Background = this.baseBackgroundBrush;
            }
            // False if any applicable check failed; the caller then shows the out-of-range message
            // and writes nothing.
            return flg;
        }
        #endregion
    }
}
