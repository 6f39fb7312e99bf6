/*
 * Asks for a new passphrase, entered twice, and runs openssl genrsa to write a 2048-bit RSA key
 * encrypted with AES-256 under a random file name. With selfCert the key goes to the temp folder;
 * otherwise it goes to the bundled private key folder. KeyPath and KeyPass keep their empty values
 * unless generation succeeds, so they are meaningful only after Generate returns true.
 */
using System;
using System.IO;
using System.Windows;

namespace CertificateTool
{
    /// <summary>
    /// パスフレーズ付きRSA秘密鍵の生成
    /// </summary>
    public class GenRSA
    {
        private Window owner;

        //生成した鍵のパス
        public string KeyPath { get; private set; }
        //鍵のパスフレーズ
        public string KeyPass { get; private set; }

        //コンストラクタ
        public GenRSA(Window owner)
        {
            this.owner = owner;
            KeyPath = string.Empty;
            KeyPass = string.Empty;
        }

        /// <summary>
        /// 鍵を生成する（selfCert：true 自己署名用の一時鍵、false 証明書署名要求用の保存する鍵）
        /// </summary>
        public bool Generate(bool selfCert)
        {
            string label = selfCert ? Properties.Resources.Lbl_PassSetPrivateKeySelfCert : Properties.Resources.Lbl_PassSetPrivateKeyCSR;
            EnterPasswordWindow window = new EnterPasswordWindow(owner, label, true);
            if (window.ShowDialog() != true)
            {
                return false;
            }
            string pass = window.Result;
            string dir = selfCert ? Common.SaveDir : Common.KeyDir;
            string path = dir + Path.GetRandomFileName();

            try
            {
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                string output;
                // The passphrase travels through a one-read pipe; the key size is the last
                // positional argument.
                string args = "genrsa -aes256 -passout file:\"" + Common.PipePath(Common.PassingPassphraseOnPipeAsync(pass)) + "\"";
                args += " -out \"" + path + "\" " + Common.RSAKeyBits.ToString();
                if (Common.RunOpenSSL(args, null, out output) != 0)
                {
                    // A non-zero exit code becomes an exception so it shares the catch that shows
                    // the failure message.
                    throw new InvalidOperationException("genrsa");
                }
            }
            catch
            {
                // Any failure, including directory creation or pipe setup, shows this message and
                // leaves KeyPath and KeyPass unchanged.
                MsgWindow msgwin = new MsgWindow(owner, Properties.Resources.Window_Title_Warn, Properties.Resources.Msg_PrivateKeyGenFailed, false);
                msgwin.ShowDialog();
                return false;
            }

            KeyPath = path;
            KeyPass = pass;
            return true;
        }
    }
}
