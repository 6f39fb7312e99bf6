/*
 * Runs the main window's certificate actions: each button handler forwards to a private method
 * that asks for confirmation in a MsgWindow and, only on a true result, opens the next dialog or
 * generator. The only state shared between actions is the private key path, which is read from the
 * registry value KeyName under ClsRegAccess.STR_REG and checked on disk by checkPrivateKeyExist.
 * That check orders the workflow: creating a CSR when a key already exists brings an extra
 * warning, and building the CA certificate PFX is refused until a key exists.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using CertificateTool.RegistryAccess;
using System.Security.Cryptography;

namespace CertificateTool
{
    //MainWindow classes
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        #region Function
        //Generate CertSignReq.pem
        private void generateCSR()
        {
            //aler generate csr
            //if private key exist.
            if (checkPrivateKeyExist())
            {
                // When a key file already exists, regenerating the CSR first shows a warning; a
                // false result from it returns before the usual confirmation dialog is shown.
                MsgWindow msgWarn = new MsgWindow(this, Properties.Resources.Window_Title_Warn, Properties.Resources.Msg_GenerateCSRWarn, true);
                if (msgWarn.ShowDialog() == false)
                {
                    return;
                }
            }

            MsgWindow msg = new MsgWindow(this, Properties.Resources.Window_Title_Confirm, Properties.Resources.Msg_GenerateCSR, true);
            if (msg.ShowDialog() == true)
            {
                // Owner is set before ShowDialog so the modal dialog belongs to this window and
                // stays above it.
                certSignReq dlg = new certSignReq();
                dlg.Owner = this;
                dlg.ShowDialog();
            }
        }

        //Generate CACert.pfx
        private void generateCACertPfx()
        {
            //if private key does not exist.
            if (!checkPrivateKeyExist())
            {
                // The CA certificate step depends on the private key found by
                // checkPrivateKeyExist; without it the user is only told to create the CSR first,
                // and nothing is generated.
                MsgWindow msg = new MsgWindow(this, Properties.Resources.Window_Title_Warn, Properties.Resources.Msg_CreateFirstCSR, false);
                msg.ShowDialog();
                return;
            }

            //alert gen pfx
            MsgWindow msgConfirm = new MsgWindow(this, Properties.Resources.Window_Title_Confirm, Properties.Resources.Msg_GenerateCACert, true);
            if (msgConfirm.ShowDialog() == true)
            {
                GenCACertPFX gen = new GenCACertPFX(this);
                gen.Generate();
            }
        }

        //Generate a generate CertSignReq.pem and SelfSign.pfx
        private void generateSelfCertPfx()
        {
            //alert gen pfx
            MsgWindow msgConfirm = new MsgWindow(this, Properties.Resources.Window_Title_Confirm, String.Format(Properties.Resources.Msg_GenerateSelfCert, Common.DaysSelfCert), true);
            // The confirmation text has Common.DaysSelfCert formatted into its placeholder, so the
            // shown day count comes from that value.
            if (msgConfirm.ShowDialog() == true)
            {
                selfSignCert dlg = new selfSignCert();
                dlg.Owner = this;
                dlg.ShowDialog();
            }
        }

        private void showExpireDate()
        {
            GetExpireDate expd = new GetExpireDate();
            string dateStr = expd.ExpireDate();
            // The date string from GetExpireDate is appended directly after the resource prefix,
            // with no separator added here.
            string strMessage = Properties.Resources.Msg_ExpireDate + dateStr;
            MsgWindow msg = new MsgWindow(this, Properties.Resources.Window_Title_Confirm, strMessage, false);
            msg.ShowDialog();
        }

        /// <summary>
        /// Returns true only when the registry value can be read, is not blank and names an
        /// existing file; a missing subkey or value, a whitespace-only path or a deleted file all
        /// give false.
        /// </summary>
        private bool checkPrivateKeyExist()
        {
            ClsRegAccess regAccess = new ClsRegAccess();
            string keyPath = string.Empty;
            if (regAccess.getRegist(ClsRegAccess.STR_REG, ClsRegAccess.STR_KEYNAME, out keyPath))
            {
                if (!string.IsNullOrWhiteSpace(keyPath))
                {
                    if (System.IO.File.Exists(keyPath))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region Event
        //Exit button job
        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        //btnCSR button job
        private void btnCSR_Click(object sender, RoutedEventArgs e)
        {
            // Each click handler only forwards to its private method, so the behaviour lives in
            // the Function region.
            generateCSR();
        }

        //btnCACert button job
        private void btnCACert_Click(object sender, RoutedEventArgs e)
        {
            generateCACertPfx();
        }

        //btnSelfCert button job
        private void btnSelfCert_Click(object sender, RoutedEventArgs e)
        {
            generateSelfCertPfx();
        }

        private void btnExpireDate_Click(object sender, RoutedEventArgs e)
        {
            showExpireDate();
        }
        #endregion
    }
}
