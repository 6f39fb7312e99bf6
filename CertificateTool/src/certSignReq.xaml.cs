/*
 * Builds a certificate signing request from the subject fields in this window by running openssl.
 * On OK, genKey has GenRSA create a private key and records its path in the registry under
 * KeyName, deleting the key recorded there before; selectOutfile then asks where to save, and
 * genCSR runs openssl req with that key, its passphrase and the subject built by createArgs. If
 * the save dialog is cancelled or openssl fails, the parameterless clearTempKey removes the key
 * the registry points to, along with the KeyName entry. Every text change strips prohibited
 * characters and enables OK only when each field meets its minimum length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace CertificateTool
{
    /// <summary>
    /// certSignReq.xaml の相互作用ロジック
    /// </summary>
    public partial class certSignReq : Window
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
            /// A combo box shows an item through ToString, so the Value side is the text that
            /// appears, while Key stays hidden.
            /// </summary>
            public override string ToString()
            {
                return Value.ToString();
            }

        }

        //コンストラクタ
        public certSignReq()
        {
            // initCountry runs after InitializeComponent because it sets ItemsSource on
            // cmbCountry, which exists only once the XAML has been loaded.
            InitializeComponent();
            initCountry();
        }





        //アウトプットファイル
        private bool selectOutfile(out string outpath)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            // Proposes Common.CSRDefName as the file name; OverwritePrompt makes the user confirm
            // replacing an existing file, and CheckPathExists rejects a folder that does not
            // exist.
            sfd.FileName = Common.CSRDefName;
            sfd.Filter = Properties.Resources.FileFilter_CSR;
            sfd.OverwritePrompt = true;
            sfd.CheckPathExists = true;

            // ShowDialog returns a nullable bool, so both false and null count as no choice;
            // outpath is then empty and the caller deletes the key it has already made.
            if (sfd.ShowDialog() != true)
            {
                outpath = string.Empty;
                return false;
            }
            else
            {
                outpath = sfd.FileName;
                return true;
            }
        }

        //鍵を生成
        private bool genKey(out string keypath,out string keypass)
        {
            // Both outputs are set first because an out parameter must be assigned on every return
            // path, including the early failure return.
            keypath = string.Empty;
            keypass = string.Empty;

            GenRSA gRSA = new GenRSA(this);
            // The CSR path passes false here, while the self-signed path passes true.
            if (!gRSA.Generate(false))
            {
                return false;
            }
            else
            {
                keypath = gRSA.KeyPath;
                keypass = gRSA.KeyPass;
                RegistryAccess.ClsRegAccess regaccess = new RegistryAccess.ClsRegAccess();
                string tempKeyPath = string.Empty;
                // The previous key path is read before it is overwritten, so the older key file
                // can still be deleted once the new path is stored.
                regaccess.getRegist(RegistryAccess.ClsRegAccess.STR_REG, "KeyName", out tempKeyPath);
                // Unlike the self-signed flow, this key is kept after success; the registry tracks
                // it under KeyName.
                try
                {
                    regaccess.setRegData(RegistryAccess.ClsRegAccess.STR_REG, "KeyName", keypath);
                }
                catch
                {
                    // When the path cannot be stored, the new key file is deleted at once, since
                    // the registry still names the older key and btnOK_Click does no cleanup after
                    // genKey fails.
                    clearTempKey(keypath);
                    MsgWindow msgwin = new MsgWindow(this, Properties.Resources.Window_Title_Warn, Properties.Resources.Msg_CSRGenFailed, false);
                    msgwin.ShowDialog();
                    return false;
                }

                // Deleting the older key comes after the registry update, so if the delete fails
                // the registry already points to the new key.
                clearTempKey(tempKeyPath);

                return true;
            }
        }

        //CSRを生成
        private bool genCSR(string keypath, string keypass, string outpath)
        {
            // Any exception while starting or waiting on openssl, such as a missing executable,
            // lands in the catch below and shows the same message as a nonzero exit code.
            try
            {
                //プロセス実行
                int ret = 0;
                // The process runs synchronously: WaitForExit blocks this window's thread until
                // openssl ends, and ExitCode is read before the using block disposes the process.
                using (Process proc = new Process())
                {
                    proc.StartInfo.FileName = Common.OpenSSLExePath;
                    proc.StartInfo.Arguments = createArgs(keypath, keypass, outpath);
                    proc.StartInfo.CreateNoWindow = true;
                    proc.StartInfo.UseShellExecute = false;
                    proc.StartInfo.RedirectStandardOutput = true;
                    proc.Start();
                    proc.WaitForExit();
                    // An exit code of 0 is taken as success; any other value shows the warning and
                    // returns false, which makes btnOK_Click remove the key.
                    ret = proc.ExitCode;
                    proc.Close();
                }

                //終了コードチェック
                if (ret != 0)
                {
                    //エラーメッセージの表示
                    MsgWindow msgwin = new MsgWindow(this, Properties.Resources.Window_Title_Warn, Properties.Resources.Msg_CSRGenFailed, false);
                    msgwin.ShowDialog();
                    return false;
                }
            }
            catch
            {
                //エラーメッセージの表示
                MsgWindow msgwin = new MsgWindow(this, Properties.Resources.Window_Title_Warn, Properties.Resources.Msg_CSRGenFailed, false);
                msgwin.ShowDialog();
                return false;
            }

            //成功メッセージが出る
            MsgWindow msgwin1 = new MsgWindow(this, Properties.Resources.Window_Title_Confirm, Properties.Resources.Msg_CSRGenSuccess, false);
            msgwin1.ShowDialog();

            // Returning true makes btnOK_Click close the window, keeping the key file and its
            // KeyName entry.
            return true;
        }

        //各プロセスの引数生成
        private string createArgs(string keypath,string keypass,string outpath)
        {
            // The command line is built as key file, passphrase source, output path, config file
            // and SHA-256 digest, followed by an optional -subj option.
            string args = "req -new";
            // The passphrase goes through a pipe instead of the command line.
            args += " -key \"" + keypath + "\" -passin file:\"" + Common.PipePath(Common.PassingPassphraseOnPipeAsync(keypass)) + "\"";
            args += " -out \"" + outpath + "\"";
            args += " -config \"" + Common.OpenSSLConfigPath + "\"";
            args += " -sha256";
            
            // The subject is built in the order C, ST, L, OU, O, CN, and a field with empty text
            // adds nothing. Example: country JP, organization Org and common name host give
            // /C=JP/O=Org/CN=host.
            string subj = string.Empty;
            if (cmbCountry.Text.Length > 0)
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
            // With no field filled, no -subj is passed and openssl takes the subject from its
            // config; otherwise escapeArg keeps quotes and trailing backslashes in user text from
            // ending the quoted argument early.
            if (subj.Length > 0)
            {
                args += " -subj \"";
                args += escapeArg(subj);
                args += "\"";
            }
            
            return args;
        }

        //コマンドライン引数用にエスケープ
        private string escapeArg(string src)
        {
            // Uses the same Windows quoting rule as in selfSignCert: backslashes before a quote
            // are doubled, then the quote is escaped.
            string escaped = System.Text.RegularExpressions.Regex.Replace(src, @"(\\*)""", @"$1$1\""");
            // The second pass doubles trailing backslashes because the caller appends a closing
            // quote right after. Example: x\ becomes x\\, which is read back as x\ followed by the
            // end of the argument.
            return System.Text.RegularExpressions.Regex.Replace(escaped, @"(\\+)$", "$1$1");
        }

        //TEMPに保存した鍵を削除
        private void clearTempKey(string keypath)
        {
            // A blank path or a file that is already gone is skipped without a message; a failed
            // delete is caught and shown as a warning instead of reaching the caller.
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
        /// <summary>
        /// Deletes the key recorded in the registry, not a path passed in, and removes the KeyName
        /// entry before deleting the file.
        /// </summary>
        private void clearTempKey()
        {
            string keypath = string.Empty;
            RegistryAccess.ClsRegAccess regaccess = new RegistryAccess.ClsRegAccess();
            // The KeyName entry is removed only when the read succeeds, and the file is deleted
            // afterwards, so even if the delete fails the registry no longer points to that key.
            if (regaccess.getRegist(RegistryAccess.ClsRegAccess.STR_REG, "KeyName", out keypath))
            {
                regaccess.DeleteRegistry(RegistryAccess.ClsRegAccess.STR_REG, "KeyName");
            }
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

        //禁則文字を削除
        private string removeProhibitCharacters(string src)
        {
            //禁則文字を削除する
            return System.Text.RegularExpressions.Regex.Replace(src, Common.CertInfoProhibitChars, string.Empty);
        }
        /// <summary>
        /// Same stripping as removeProhibitCharacters, but with the separate pattern kept for the
        /// country code box.
        /// </summary>
        private string removeProhibitCharacters_Country(string src)
        {
            //禁則文字を削除する
            return System.Text.RegularExpressions.Regex.Replace(src, Common.CertInfoProhibitChars_Country, string.Empty);
        }
        //テキストボックスの文字列長判定
        private bool checkTextBoxLength()
        {
            // OK is enabled only when all six fields reach their minimum lengths from Common; the
            // first field that is too short ends the check with false.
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
            // Only JP and US are listed, but createArgs and checkTextBoxLength read
            // cmbCountry.Text, not the selected item.
            List<string> countrylist = new List<string>();
            countrylist.Add("JP");
            countrylist.Add("US");
            cmbCountry.ItemsSource = countrylist;
            ControlTemplate ct = cmbCountry.Template;
        }


        #region イベント

        //ユーザCSR作成
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // There is no finally cleanup here: after success the key stays, and it is deleted
            // only when saving is cancelled or CSR generation fails.
            string key, pass;
            //１．秘密鍵生成
            if (genKey(out key,out pass))
            {
                string outfile;
                // The output location is asked for only after the key exists, so cancelling the
                // dialog must remove that key.
                if (selectOutfile(out outfile))
                {
                    //２．CSR生成
                    if (genCSR(key, pass, outfile))
                    {
                        Close();
                    }
                    else
                    {
                        // genCSR has already shown its warning, so this branch only removes the
                        // key that genKey recorded under KeyName.
                        clearTempKey();
                    }
                }
                else
                {
                    clearTempKey();
                }
            }
        }

        //キャンセル
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Keys are made only inside btnOK_Click, so closing here leaves nothing to clean up.
            Close();
        }

        /// <summary>
        /// Setting textbox.Text below raises TextChanged again; the nested call finds nothing left
        /// to remove, so it only repeats the length check.
        /// </summary>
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
                    // Moves the caret back by the number of removed characters, clamped to 0.
                    // Example: caret 4, 1 removed, gives 3.
                    pos -= textbox.Text.Length - newtext.Length;
                    if (pos < 0) pos = 0;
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

        /// <summary>
        /// The combo box text is filtered with the country pattern, and the caret is restored on
        /// the template's inner PART_EditableTextBox, where the typing happens.
        /// </summary>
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
                    // If the template has no PART_EditableTextBox, only Text is replaced and the
                    // caret position is not restored.
                    if (textbox != null)
                    {
                        int pos = textbox.SelectionStart;
                        // Same caret shift as in textbox_TextChanged, measured on the inner text
                        // box. Example: caret 3 with one character removed gives 2.
                        pos -= textbox.Text.Length - newtext.Length;
                        if (pos < 0) pos = 0;
                        textbox.Text = newtext;
                        textbox.Select(pos, 0);
                    }
                    else
                    {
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
