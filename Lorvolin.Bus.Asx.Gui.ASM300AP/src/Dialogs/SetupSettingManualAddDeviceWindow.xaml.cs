/*
 * Dialog for adding a device by hand or editing one. The constructor copies an
 * EquipmentSettingDataModel into the input controls and keeps that same object as
 * DeviceSettingArea.DataContext. OK parses the port and writes every field back into that object
 * and into its RecorderInfo, then sets DialogResult to true. The object passed in is changed in
 * place, so the caller sees the edits without copying anything back. SetDisplayState locks the
 * model and IP fields when isNew is false.
 */
using MahApps.Metro.Controls;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using System.Windows;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// セットアップ設定: 機器の手動追加と編集(機種、IPアドレス、ポート、ユーザー、SSL)
    /// </summary>
    public partial class SetupSettingManualAddDeviceWindow : MetroWindow
    {
        /// <summary>
        /// 新規追加
        /// </summary>
        public SetupSettingManualAddDeviceWindow()
            : this(new EquipmentSettingDataModel { RecorderInfo = new EquipmentModel(), HttpPort = 80 })
        {
        }

        /// <summary>
        /// 編集(OK で入力を DeviceSettingArea.DataContext の機器へ書き戻す)
        /// </summary>
        /// <param name="data">編集する機器</param>
        public SetupSettingManualAddDeviceWindow(EquipmentSettingDataModel data)
        {
            InitializeComponent();
            // OK writes the connection fields into RecorderInfo, so a missing one is replaced here
            // to give OK an object to write into.
            if (data.RecorderInfo == null)
            {
                data.RecorderInfo = new EquipmentModel();
            }
            DeviceSettingArea.DataContext = data;
            chkSSLMode.IsChecked = data.SslFlag;
            txtModelName.Text = data.ModelName;
            txtIPAddress.Text = data.IpAddress;
            txtHttpPort.Text = data.HttpPort.ToString();
            txtUserName.Text = data.UserName;
            // A null password shows as an empty box, and on OK the empty string is what gets
            // stored.
            txtPassword.Password = data.Password ?? string.Empty;
        }

        /// <summary>
        /// 追加か編集かで入力できる項目を切り替える(編集では機種とIPアドレスを変えない)
        /// </summary>
        /// <param name="data">表示する機器</param>
        /// <param name="isNew">新規追加</param>
        public void SetDisplayState(EquipmentSettingDataModel data, bool isNew)
        {
            txtModelName.IsEnabled = isNew;
            txtIPAddress.IsEnabled = isNew;
        }

        /// <summary>
        /// SSL切替: ポートをSSLの既定ポートに合わせる
        /// </summary>
        public void ChkSSLMode_CheckChanged(object sender, RoutedEventArgs e)
        {
            // Switching SSL on or off resets the port to the standard HTTPS or HTTP port and
            // overwrites any port typed before.
            txtHttpPort.Text = chkSSLMode.IsChecked ? "443" : "80";
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            int port;
            // Text that is not an integer, such as an empty box or "80a", returns before any field
            // is written, so the dialog stays open and the data stays unchanged.
            if (!int.TryParse(txtHttpPort.Text, out port))
            {
                return;
            }
            var data = DeviceSettingArea.DataContext as EquipmentSettingDataModel;
            data.ModelName = txtModelName.Text;
            data.IpAddress = txtIPAddress.Text;
            data.HttpPort = port;
            data.UserName = txtUserName.Text;
            data.Password = txtPassword.Password;
            data.ViewPassword = SetupSettingInnerAddDevice.ConvertPasswordChar(data.Password, txtPassword.PasswordChar);
            data.SslFlag = chkSSLMode.IsChecked;
            // The equipment type is worked out again from the model text, so editing the model
            // field can change the type.
            data.EquipmentType = EquipmentSettingDataModel.AnalyzeEquipmentTypeFromCatalogName(data.ModelName);

            // RecorderInfo gets the same values, and the model text fills both its catalog name
            // and its display catalog name.
            EquipmentModel info = data.RecorderInfo;
            info.CatalogName = data.ModelName;
            info.DispCatalogName = data.ModelName;
            info.IPAddress = data.IpAddress;
            info.HttpPortNo = data.HttpPort;
            info.EquipmentLoginId = data.UserName;
            info.EquipmentLoginPass = data.Password;
            info.SslFlag = data.SslFlag;
            // This is reached only after the port has parsed and every field has been written, so
            // a true result always means the data object is up to date.
            DialogResult = true;
        }
    }
}
