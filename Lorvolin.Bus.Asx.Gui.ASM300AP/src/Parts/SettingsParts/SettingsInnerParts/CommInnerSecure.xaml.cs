/*
 * Settings panel for four certificate-check options. The constructor reads the stored values from
 * the database into the checkboxes. The save button writes the checked states back and passes the
 * same four values to CgiSender.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// 通信設定内 セキュア設定タブ UC
    /// </summary>
    public partial class CommInnerSecure : UserControl
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommInnerSecure()
        {
            this.InitializeComponent();

            // DBから初期値を取得して表示する
            SecureSettingModel secureInfo = new SecureSettingModel();
            // The model is filled by ref before its flags are copied into the checkboxes.
            ASDBRemoteObjectWrapper.GetSecureInfo(ref secureInfo);
            this.chkCertificateConfirmation.IsChecked = secureInfo.CertificateConfirmation;
            this.chkExpirationDateConfirmation.IsChecked = secureInfo.ExpirationDateConfirmation;
            this.chkFqdnConfirmation.IsChecked = secureInfo.FqdnConfirmation;
            this.chkIpExclusionConfirmation.IsChecked = secureInfo.IpExclusionConfirmation;
        }

        /// <summary>
        /// SAVEボタン押下: DBへ保存し、CGI送信の証明書確認に反映する
        /// </summary>
        private void btnSet_Click(object sender, RoutedEventArgs e)
        {
            SecureSettingModel secureInfo = new SecureSettingModel();
            // An unchecked or indeterminate (null) checkbox is saved as false.
            secureInfo.CertificateConfirmation = this.chkCertificateConfirmation.IsChecked == true;
            secureInfo.ExpirationDateConfirmation = this.chkExpirationDateConfirmation.IsChecked == true;
            secureInfo.FqdnConfirmation = this.chkFqdnConfirmation.IsChecked == true;
            secureInfo.IpExclusionConfirmation = this.chkIpExclusionConfirmation.IsChecked == true;

            // The database is updated before CgiSender is told, so an exception from the update
            // skips the sender call and leaves the earlier settings in force there.
            ASDBRemoteObjectWrapper.UpdateSecureInfo(secureInfo);
            CgiSender.SetSecureSettingInfo(secureInfo.CertificateConfirmation, secureInfo.ExpirationDateConfirmation, secureInfo.FqdnConfirmation, secureInfo.IpExclusionConfirmation);
        }
    }
}
