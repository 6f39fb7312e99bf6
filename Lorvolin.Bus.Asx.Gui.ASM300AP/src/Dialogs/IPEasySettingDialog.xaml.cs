/*
 * Collects a device user password and, unless shown in OnlyUser mode, the start address, subnet
 * mask, gateway and HTTP port for automatic IP assignment. OK validates the inputs; on failure it
 * writes a short error word to txtError and keeps the dialog open, otherwise it closes with true.
 * Param is built only when the address panel is shown, so in OnlyUser mode it stays null.
 */
using MahApps.Metro.Controls;
using Lorvolin.Bus.AdminConsole.PSSSDK;
using System.Net;
using System.Windows;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// かんたん設定: 初期IPアドレス機器への自動割当条件と、機器に登録するユーザーの入力
    /// </summary>
    public partial class IPEasySettingDialog : MetroWindow
    {
        /// <summary>
        /// 表示内容
        /// </summary>
        public enum DisplayMode
        {
            /// <summary>IPアドレスとユーザー</summary>
            ALL,
            /// <summary>ユーザーのみ</summary>
            OnlyUser,
        }

        private readonly EasyIpSetting _easyIpSetting;

        /// <summary>
        /// 自動割当の条件(OK で確定)
        /// </summary>
        public IPAddressAutoParameters Param { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="easyIpSetting">機器探索SDK(割当に使うネットワークカード)</param>
        /// <param name="mode">表示内容</param>
        public IPEasySettingDialog(EasyIpSetting easyIpSetting, DisplayMode mode)
        {
            InitializeComponent();
            _easyIpSetting = easyIpSetting;
            if (mode == DisplayMode.OnlyUser)
            {
                // Collapsing the panel is what later tells OkBtn_Click to skip address parsing.
                pnlIPAddress.Visibility = Visibility.Collapsed;
            }
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            // The password and its repeat must match; "Password" in txtError marks this failure.
            if (txtPassword.Password != txtRePassword.Password)
            {
                txtError.Text = "Password";
                return;
            }

            if (pnlIPAddress.Visibility == Visibility.Visible)
            {
                IPAddress start, mask, gateway;
                int port;
                // All four fields must parse, or "IP" is shown. For example, a port of "80a" fails
                // int.TryParse.
                if (!IPAddress.TryParse(txtStartIPAddress.Text, out start)
                    || !IPAddress.TryParse(txtSubnetMask.Text, out mask)
                    || !IPAddress.TryParse(txtGateway.Text, out gateway)
                    || !int.TryParse(txtHttpPort.Text, out port))
                {
                    txtError.Text = "IP";
                    return;
                }
                Param = new IPAddressAutoParameters
                {
                    StartIPAddress = start,
                    SubnetMask = mask,
                    Gateway = gateway,
                    HTTPPort = port,
                    Order = IPAddressAutoOrder.Ascending,
                };
            }
            DialogResult = true;
        }
    }
}
