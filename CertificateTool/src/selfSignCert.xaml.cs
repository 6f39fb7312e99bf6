/*
 * Builds a self-signed certificate and a PFX file from the subject fields the user enters, by
 * running the OpenSSL executable twice. btnOK_Click chains genKey (a GenRSA key and passphrase),
 * genCert (openssl req -x509), and genPFX (password dialog, openssl pkcs12 -export, a registry
 * entry and a success message). Each step shows its own warning and returns false on failure,
 * which stops the chain and leaves the window open. The temporary key and certificate files are
 * deleted in a finally block whatever the outcome. The text-change handlers strip disallowed
 * characters and enable OK only when every field meets its minimum length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Diagnostics;
using System.IO;

namespace CertificateTool
{
    /// <summary>
    /// selfSignCert.xaml の相互作用ロジック
    /// </summary>
    public partial class selfSignCert : Window
    {
        //コンボボックスで使用するKeyValuePair構造体
        private class KeyValue<TKey, TValue>
        {
            public KeyValue(TKey key, TValue value)
            {
                Key = key;
                Value = value;
            }

            public TKey Key { get; set; }
            public TValue Value { get; set; }

            /// <summary>
            /// Items display their Value, since item controls without a template show ToString.
            /// </summary>
            public override string ToString()
            {
                return Value.ToString();
            }

        }

        //コンストラクタ
        public selfSignCert()
        {
            InitializeComponent();
            initCountry();
        }

        //鍵を生成
        private bool genKey(out string keypath, out string keypass)
        {
            keypath = string.Empty;
            keypass = string.Empty;
            
            GenRSA gRSA = new GenRSA(this);
            // On failure both out values stay empty, so the cleanup in btnOK_Click has nothing to
            // delete.
            if (!gRSA.Generate(true))
            {
                return false;
            }
            else
            {
                keypath = gRSA.KeyPath;
                keypass = gRSA.KeyPass;
                return true;
            }
        }

        //証明書を生成
        private bool genCert(string keypath, string keypass, out string certpath)
        {
            certpath = string.Empty;
            try
            {
                //出力ファイル名生成
                string certname = System.IO.Path.GetRandomFileName();
                // The random name is appended directly, so Common.SaveDir must end with a path
                // separator. certpath is set before openssl runs, so a partly written file can
                // still be deleted later.
                certpath = Common.SaveDir + certname;

                //保存先ディレクトリがなければ作成
                if (!Directory.Exists(Common.SaveDir))
                {
                    Directory.CreateDirectory(Common.SaveDir);
                }

                //プロセス実行
                int ret = 0;
                using (Process proc = new Process())
                {
                    proc.StartInfo.FileName = Common.OpenSSLExePath;
                    proc.StartInfo.Arguments = createArgsGenCert(keypath, keypass, certpath);
                    proc.StartInfo.CreateNoWindow = true;
                    proc.StartInfo.UseShellExecute = false;
                    proc.StartInfo.RedirectStandardOutput = true;
                    proc.Start();
                    // The UI thread blocks until openssl exits. Only the exit code is inspected,
                    // and any nonzero value counts as failure.
                    proc.WaitForExit();
                    ret = proc.ExitCode;
                    proc.Close();
                }

                //終了コードチェック
                if (ret != 0)
                {
                    //エラーメッセージの表示
                    MsgWindow msgwin = new MsgWindow(this, Properties.Resources.Window_Title_Warn, Properties.Resources.Msg_SelfCertRegistFailed, false);
                    msgwin.ShowDialog();
                    return false;
                }
            }
            catch
            {
                //エラーメッセージの表示
                MsgWindow msgwin = new MsgWindow(this, Properties.Resources.Window_Title_Warn, Properties.Resources.Msg_SelfCertRegistFailed, false);
                msgwin.ShowDialog();
                return false;
            }

            return true;
        }

        //PFXを生成
        private bool genPFX(string keypath, string keypass, string certpath)
        {
            //出力ファイル名生成
            string pfxpath = Common.SavePFXDir + Common.PFXFileName;

            if (!Directory.Exists(Common.SavePFXDir))
            {
                Directory.CreateDirectory(Common.SavePFXDir);
            }

            //PFXのパスワード設定
            EnterPasswordWindow window = new EnterPasswordWindow(this, Properties.Resources.Lbl_PassSetPFX,true);
            // Cancelling the password dialog aborts before openssl runs. No message is shown, and
            // the window stays open.
            if (window.ShowDialog() == false)
            {
                return false;
            }
            string pfxpass = window.Result;

            try
            {
                //プロセス実行
                int ret = 0;
                using (Process proc = new Process())
                {
                    proc.StartInfo.FileName = Common.OpenSSLExePath;
                    proc.StartInfo.Arguments = createArgsGenPFX(keypath,keypass,certpath,pfxpath,pfxpass);
                    proc.StartInfo.CreateNoWindow = true;
                    proc.StartInfo.UseShellExecute = false;
                    proc.StartInfo.RedirectStandardOutput = true;
                    proc.Start();
                    proc.WaitForExit();
                    ret = proc.ExitCode;
                    proc.Close();
                }

                //終了コードチェック
                if (ret != 0)
                {
                    MsgWindow msgwin = new MsgWindow(this, Properties.Resources.Window_Title_Warn, Properties.Resources.Msg_SelfCertRegistFailed, false);
                    msgwin.ShowDialog();
                    return false;
                }
            }
            catch
            {
                //エラーメッセージの表示
                MsgWindow msgwin = new MsgWindow(this, Properties.Resources.Window_Title_Warn, Properties.Resources.Msg_SelfCertRegistFailed, false);
                msgwin.ShowDialog();
                return false;
            }

            //レジストリ設定
            string val = Lorvolin.Bus.Asx.FW.Common.TdesConverter.Encode(new Lorvolin.Bus.Asx.FW.AsEK.AsEKManager().getAsEK(),pfxpass);
            RegistryAccess.ClsRegAccess regaccess = new RegistryAccess.ClsRegAccess();
            try
            {
                regaccess.setRegData(RegistryAccess.ClsRegAccess.STR_REG, "Pfxpass", val);
            }
            catch
            {
                MsgWindow msgwin = new MsgWindow(this, Properties.Resources.Window_Title_Warn, Properties.Resources.Msg_SelfCertRegistFailed, false);
                msgwin.ShowDialog();
                return false;
            }

            // The success message is filled with the date returned by GetExpireDate.ExpireDate.
            MsgWindow msgwin1 = new MsgWindow(this, Properties.Resources.Window_Title_Confirm, string.Format(Properties.Resources.Msg_SelfCertRegistSuccess,new GetExpireDate().ExpireDate()), false);
            msgwin1.ShowDialog();

            return true;
        }


        //各プロセスの引数生成
        private string createArgsGenCert(string keypath, string keypass, string certpath)
        {
            string args = "req -x509 -new";
            // "-passin file:" makes openssl read the key passphrase from the given path. The path
            // comes from Common.PipePath, so the passphrase is not written as text in the argument
            // string.
            args += " -key \"" + keypath + "\" -passin file:\"" + Common.PipePath(Common.PassingPassphraseOnPipeAsync(keypass)) + "\"";
            args += " -out \"" + certpath + "\"";
            args += " -days " + Common.DaysSelfCert.ToString();
            args += " -config \"" + Common.OpenSSLConfigPath + "\"";
            args += " -sha256";
            
            string subj = string.Empty;
            // Subject parts are appended in C, ST, L, OU, O, CN order, and empty fields are left
            // out. For example, Country "JP" and Common Name "host" with the rest blank give
            // "/C=JP/CN=host".
            if(cmbCountry.Text.Length > 0)
            {
                subj += "/C=";
                subj += cmbCountry.Text;
            }
            if (txtState.Text.Length > 0)
            {
                subj += "/ST=";
                subj += txtState.Text;
            }
            if (txtLocality.Text.Length > 0)
            {
                subj += "/L=";
                subj += txtLocality.Text;
            }
            if (txtOrganizationalUnit.Text.Length > 0)
            {
                subj += "/OU=";
                subj += txtOrganizationalUnit.Text;
            }
            if (txtOrganization.Text.Length > 0)
            {
                subj += "/O=";
                subj += txtOrganization.Text;
            }
            if (txtCommonName.Text.Length > 0)
            {
                subj += "/CN=";
                subj += txtCommonName.Text;
            }
            if (subj.Length > 0)
            {
                args += " -subj \"";
                // Only the subject is escaped, because it comes from free text typed by the user.
                args += escapeArg(subj);
                args += "\"";
            }
            
            return args;
        }

        private string createArgsGenPFX(string keypath,string keypass,string certpath,string pfxpath,string pfxpass)
        {
            string args = "pkcs12 -export";
            // A separate passphrase path is made for the key input (-passin) and for the PFX
            // output (-passout).
            args += " -inkey \"" + keypath + "\" -passin file:\"" + Common.PipePath(Common.PassingPassphraseOnPipeAsync(keypass)) + "\"";
            args += " -in \"" + certpath + "\"";
            args += " -out \"" + pfxpath + "\" -passout file:\"" + Common.PipePath(Common.PassingPassphraseOnPipeAsync(pfxpass)) + "\"";
            return args;
        }

        //コマンドライン引数用にエスケープ
        private string escapeArg(string src)
        {
            // Follows Windows argument quoting: backslashes before a quote are doubled and the
            // quote is escaped. For example, a\"b becomes a\\\"b. The second replace doubles
            // trailing backslashes, so x\ becomes x\\ and the closing quote added by the caller is
            // not swallowed.
            string escaped = System.Text.RegularExpressions.Regex.Replace(src, @"(\\*)""", @"$1$1\""");
            return System.Text.RegularExpressions.Regex.Replace(escaped, @"(\\+)$", "$1$1");
        }

        //TEMPに保存した鍵を削除
        private void clearTempKey(string keypath)
        {
            // An empty path means the step never produced a file, so there is nothing to delete.
            if (!string.IsNullOrWhiteSpace(keypath) && File.Exists(keypath))
            {
                try
                {
                    File.Delete(keypath);
                }
                catch (Exception)
                {
                    MsgWindow msgwin = new MsgWindow(this, Properties.Resources.Window_Title_Warn, Properties.Resources.Msg_DeleteTempFileFailed, false);
                    msgwin.ShowDialog();
                }
            }
        }

        private void clearTempCert(string certpath)
        {
            if (!string.IsNullOrWhiteSpace(certpath) && File.Exists(certpath))
            {
                try
                {
                    File.Delete(certpath);
                }
                catch (Exception)
                {
                    MsgWindow msgwin = new MsgWindow(this, Properties.Resources.Window_Title_Warn, Properties.Resources.Msg_DeleteTempFileFailed, false);
                    msgwin.ShowDialog();
                }
            }
        }

        //禁則文字を削除
        private string removeProhibitCharacters(string src)
        {
            //禁則文字を削除する
            return System.Text.RegularExpressions.Regex.Replace(src, Common.CertInfoProhibitChars, string.Empty);
        }
        /// <summary>
        /// The country field uses its own disallowed-character pattern from Common.
        /// </summary>
        private string removeProhibitCharacters_Country(string src)
        {
            //禁則文字を削除する
            return System.Text.RegularExpressions.Regex.Replace(src, Common.CertInfoProhibitChars_Country, string.Empty);
        }
        //テキストボックスの文字列長判定
        private bool checkTextBoxLength()
        {
            // OK is enabled only when every field reaches its minimum from Common. A single short
            // field blocks it.
            if (txtCommonName.Text.Length < Common.CertInfoLengthMinCN)
            {
                return false;
            }
            if (cmbCountry.Text.Length < Common.CertInfoLengthMinC)
            {
                return false;
            }
            if (txtState.Text.Length < Common.CertInfoLengthMinST)
            {
                return false;
            }
            if (txtLocality.Text.Length < Common.CertInfoLengthMinL)
            {
                return false;
            }
            if (txtOrganization.Text.Length < Common.CertInfoLengthMinO)
            {
                return false;
            }
            if (txtOrganizationalUnit.Text.Length < Common.CertInfoLengthMinOU)
            {
                return false;
            }
            return true;
        }

        private void initCountry()
        {
            List<string> countrylist = new List<string>();
            // These are only suggestions; the handler for typed text still cleans and measures
            // free input.
            countrylist.Add("JP");
            countrylist.Add("US");
            cmbCountry.ItemsSource = countrylist;
            ControlTemplate ct = cmbCountry.Template;
        }
        #region イベント

        //自己署名証明書作成
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            string key = string.Empty;
            string pass = string.Empty;
            string cert = string.Empty;

            try
            {
                //１．秘密鍵生成
                if (genKey(out key, out pass))
                {
                    //２．証明書生成
                    if (genCert(key, pass, out cert))
                    {
                        //３．PFX生成
                        if (genPFX(key, pass, cert))
                        {
                            Close();
                        }
                    }
                }
            }
            finally
            {
                // Runs on success too, so the PFX is the only file kept. The intermediate
                // certificate under Common.SaveDir is also removed.
                clearTempKey(key);
                clearTempCert(cert);
            }
        }

        //キャンセル
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void textbox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textbox = sender as TextBox;
            if (textbox != null)
            {
                //禁則文字を削除する
                string newtext = removeProhibitCharacters(textbox.Text);
                if (textbox.Text != newtext)
                {
                    //カーソルを末尾に移動する
                    int pos = textbox.SelectionStart;
                    // The caret moves back by the number of removed characters. For example, a
                    // length of 5 cut to 4 with the caret at 3 puts it at 2. The caret is clamped
                    // at 0.
                    pos -= textbox.Text.Length - newtext.Length;
                    if (pos < 0) pos = 0;
                    // Setting Text fires this handler again. On that pass the text is unchanged,
                    // so it does not loop.
                    textbox.Text = newtext;
                    textbox.Select(pos, 0);
                }
            }
            //文字数で次ボタンが押せるか決定
            if (checkTextBoxLength())
            {
                btnOK.IsEnabled = true;
            }
            else
            {
                btnOK.IsEnabled = false;
            }
        }

        private void cmbCountry_TextChanged(object sender, RoutedEventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            if (cmb != null)
            {
                //禁則文字を削除する
                string newtext = removeProhibitCharacters_Country(cmb.Text);
                if (cmb.Text != newtext)
                {
                    //カーソルを末尾に移動する
                    TextBox textbox = cmb.Template.FindName("PART_EditableTextBox", cmb) as TextBox;
                    if (textbox != null)
                    {
                        int pos = textbox.SelectionStart;
                        pos -= textbox.Text.Length - newtext.Length;
                        if (pos < 0) pos = 0;
                        textbox.Text = newtext;
                        textbox.Select(pos, 0);
                    }
                    else
                    {
                        // Without the template part, the text is replaced directly and the caret
                        // is not adjusted.
                        cmb.Text = newtext;
                    }
                }
            }
            //文字数で次ボタンが押せるか決定
            if (checkTextBoxLength())
            {
                btnOK.IsEnabled = true;
            }
            else
            {
                btnOK.IsEnabled = false;
            }
        }
        #endregion
    }
}
