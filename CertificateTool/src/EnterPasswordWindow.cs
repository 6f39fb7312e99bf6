/*
 * Modal WPF dialog, built in code, that asks for a passphrase, optionally twice. OK checks the
 * length against Common's limits and, when confirm is set, that both boxes match. On success the
 * text goes to Result and setting DialogResult to true closes the window. Cancel works through
 * IsCancel, leaving Result null and ShowDialog returning false.
 */
using System.Windows;
using System.Windows.Controls;

namespace CertificateTool
{
    /// <summary>
    /// パスフレーズ入力ダイアログ（confirm：確認用入力あり）
    /// </summary>
    public class EnterPasswordWindow : Window
    {
        private PasswordBox pwdPass;
        private PasswordBox pwdConfirm;
        private bool confirm;

        //入力されたパスフレーズ
        public string Result { get; private set; }

        //コンストラクタ
        public EnterPasswordWindow(Window owner, string label, bool confirm)
        {
            // Kept because the OK handler needs to know whether a second box exists.
            this.confirm = confirm;
            Owner = owner;
            Title = Properties.Resources.Window_Title_Pass;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            // Centres on the owner when one is given, otherwise on the screen.
            WindowStartupLocation = owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
            SetResourceReference(FontFamilyProperty, "ApplicationFont");

            StackPanel panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(new Label { Content = label });
            panel.Children.Add(new Label { Content = Properties.Resources.Lbl_Passphrase });
            pwdPass = new PasswordBox { Width = 300, Margin = new Thickness(4) };
            panel.Children.Add(pwdPass);
            if (confirm)
            {
                panel.Children.Add(new Label { Content = Properties.Resources.Lbl_PassphraseConfirm });
                pwdConfirm = new PasswordBox { Width = 300, Margin = new Thickness(4) };
                panel.Children.Add(pwdConfirm);
            }

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            // IsDefault makes Enter trigger OK; the Cancel button below uses IsCancel so Esc
            // closes without a result.
            Button btnOK = new Button { Content = Properties.Resources.Btn_OK, Width = 80, Margin = new Thickness(4), IsDefault = true };
            btnOK.Click += btnOK_Click;
            buttons.Children.Add(btnOK);
            buttons.Children.Add(new Button { Content = Properties.Resources.Btn_Cancel, Width = 80, Margin = new Thickness(4), IsCancel = true });
            panel.Children.Add(buttons);
            Content = panel;
        }

        //OK
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            string pass = pwdPass.Password;
            // If validation fails, a warning is shown modally over this dialog and the dialog
            // stays open for another try.
            if (pass.Length < Common.PassLengthMin || pass.Length > Common.PassLengthMax)
            {
                new MsgWindow(this, Properties.Resources.Window_Title_Warn, Properties.Resources.Err_PassLength, false).ShowDialog();
                return;
            }
            // confirm is tested first, so pwdConfirm, which is null when confirm is false, is read
            // only when it was created.
            if (confirm && pass != pwdConfirm.Password)
            {
                new MsgWindow(this, Properties.Resources.Window_Title_Warn, Properties.Resources.Err_PassMismatch, false).ShowDialog();
                return;
            }
            Result = pass;
            DialogResult = true;
        }
    }
}
