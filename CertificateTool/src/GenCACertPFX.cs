/*
 * Builds a signed certificate and exports it with the stored private key into a PFX file the user
 * picks. Generate reads the key path saved in the registry and asks for the signing request file,
 * the key passphrase, the output file and a new PFX passphrase. It then runs two OpenSSL commands:
 * x509 -req signs the request with the key into a temporary certificate, and pkcs12 -export packs
 * the key and that certificate. A cancelled prompt returns false with no message. A registry
 * failure, an OpenSSL failure or an exception shows a warning through showResult.
 */
using System;
using System.IO;
using System.Windows;
using Microsoft.Win32;
using CertificateTool.RegistryAccess;

namespace CertificateTool
{
    /// <summary>
    /// 証明書署名要求と登録済みの秘密鍵から認証局証明書(CACert.pfx)を生成する
    /// </summary>
    public class GenCACertPFX
    {
        private Window owner;

        //コンストラクタ
        public GenCACertPFX(Window owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// 生成する
        /// </summary>
        public bool Generate()
        {
            //証明書署名要求で登録した秘密鍵
            string keypath;
            ClsRegAccess regaccess = new ClsRegAccess();
            // When no key path is registered, the failure message is shown before any dialog
            // opens.
            if (!regaccess.getRegist(ClsRegAccess.STR_REG, ClsRegAccess.STR_KEYNAME, out keypath))
            {
                return showResult(false);
            }

            //証明書署名要求ファイル
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FileName = Common.CSRDefName;
            ofd.Filter = Properties.Resources.FileFilter_CSR;
            ofd.CheckFileExists = true;
            if (ofd.ShowDialog() != true)
            {
                return false;
            }

            //秘密鍵のパスフレーズ
            EnterPasswordWindow keyWindow = new EnterPasswordWindow(owner, Properties.Resources.Lbl_PassPrivateKey, false);
            if (keyWindow.ShowDialog() != true)
            {
                return false;
            }

            //出力ファイル
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = "CACert.pfx";
            sfd.Filter = Properties.Resources.FileFilter_Cert;
            sfd.OverwritePrompt = true;
            if (sfd.ShowDialog() != true)
            {
                return false;
            }

            //PFXのパスフレーズ
            EnterPasswordWindow pfxWindow = new EnterPasswordWindow(owner, Properties.Resources.Lbl_PassSetPFX, true);
            if (pfxWindow.ShowDialog() != true)
            {
                return false;
            }

            // A random name in the temp folder; the file exists only if step 1 wrote it, so
            // finally checks before deleting it on every exit from the try block.
            string certpath = Common.SaveDir + Path.GetRandomFileName();
            try
            {
                if (!Directory.Exists(Common.SaveDir))
                {
                    Directory.CreateDirectory(Common.SaveDir);
                }

                //１．証明書署名要求に秘密鍵で署名（認証局証明書）
                string output;
                string args = "x509 -req -in \"" + ofd.FileName + "\"";
                // Every passphrase option gets a new pipe because a pipe serves one read, which is
                // why the key passphrase is piped again in step 2.
                args += " -signkey \"" + keypath + "\" -passin file:\"" + Common.PipePath(Common.PassingPassphraseOnPipeAsync(keyWindow.Result)) + "\"";
                // 3650 days gives roughly ten years of validity; SHA-256 is the signature digest.
                args += " -days " + Common.DaysSelfCert.ToString() + " -sha256";
                args += " -out \"" + certpath + "\"";
                if (Common.RunOpenSSL(args, null, out output) != 0)
                {
                    return showResult(false);
                }

                //２．PFX生成
                args = "pkcs12 -export";
                args += " -inkey \"" + keypath + "\" -passin file:\"" + Common.PipePath(Common.PassingPassphraseOnPipeAsync(keyWindow.Result)) + "\"";
                args += " -in \"" + certpath + "\"";
                args += " -out \"" + sfd.FileName + "\" -passout file:\"" + Common.PipePath(Common.PassingPassphraseOnPipeAsync(pfxWindow.Result)) + "\"";
                // Step 1's failure has already returned, so only step 2's exit code decides the
                // message here.
                return showResult(Common.RunOpenSSL(args, null, out output) == 0);
            }
            catch (Exception)
            {
                return showResult(false);
            }
            finally
            {
                if (File.Exists(certpath))
                {
                    File.Delete(certpath);
                }
            }
        }

        //結果表示
        private bool showResult(bool success)
        {
            // Returns the same bool it was given, so Generate can end with return showResult(...).
            MsgWindow msgwin = success
                ? new MsgWindow(owner, Properties.Resources.Window_Title_CACert, Properties.Resources.Msg_CACertRegistSuccess, false)
                : new MsgWindow(owner, Properties.Resources.Window_Title_Warn, Properties.Resources.Msg_CACertRegistFailed, false);
            msgwin.ShowDialog();
            return success;
        }
    }
}
