/*
 * Modal message dialog built in code: a wrapped text block and an OK button, plus a Cancel button
 * when showCancel is true. OK sets DialogResult to true, which closes the window. Cancel, through
 * IsCancel, or the close button makes ShowDialog return false. With a null owner the dialog is
 * centred on the screen.
 */
using System.Windows;
using System.Windows.Controls;

namespace CertificateTool
{
    /// <summary>
    /// メッセージ表示ダイアログ（OK：true、キャンセル：false）
    /// </summary>
    public class MsgWindow : Window
    {
        //コンストラクタ
        public MsgWindow(Window owner, string title, string message, bool showCancel)
        {
            Owner = owner;
            Title = title;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
            SetResourceReference(FontFamilyProperty, "ApplicationFont");

            StackPanel panel = new StackPanel { Margin = new Thickness(10) };
            // Wrap with MaxWidth 400 makes long messages grow taller rather than widening the
            // size-to-content window.
            panel.Children.Add(new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap, MaxWidth = 400, Margin = new Thickness(5) });

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            Button btnOK = new Button { Content = Properties.Resources.Btn_OK, Width = 80, Margin = new Thickness(4), IsDefault = true };
            btnOK.Click += (s, e) => { DialogResult = true; };
            buttons.Children.Add(btnOK);
            if (showCancel)
            {
                Button btnCancel = new Button { Content = Properties.Resources.Btn_Cancel, Width = 80, Margin = new Thickness(4), IsCancel = true };
                buttons.Children.Add(btnCancel);
            }
            panel.Children.Add(buttons);
            Content = panel;
        }
    }
}
