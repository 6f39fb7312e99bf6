/*
 * A modal message window that a caller fills in before showing, as ShowRegistError does:
 * AddMessage calls add wrapped lines, SetBtnName relabels the single button, and ExcIconVisibility
 * shows the "!" mark. The layout is a DockPanel with the button along the bottom, the mark on the
 * left and the message stack filling the rest.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PersonRegist
{
    /// <summary>
    /// メッセージダイアログ
    /// </summary>
    public class UCDialog : Window
    {
        private StackPanel messages = new StackPanel();
        private TextBlock excIcon = new TextBlock { Text = "!", FontSize = 28, FontWeight = FontWeights.Bold, Foreground = Brushes.OrangeRed, Margin = new Thickness(10), Visibility = Visibility.Collapsed };
        /// <summary>
        /// IsDefault and IsCancel are both true, so Enter and Esc both press this button, and its
        /// Click closes the window.
        /// </summary>
        private Button button = new Button { Content = "OK", Width = 100, Margin = new Thickness(10), HorizontalAlignment = HorizontalAlignment.Right, IsDefault = true, IsCancel = true };

        public UCDialog()
        {
            // The window grows to fit its content; the 400 width cap on each message line is what
            // keeps it from getting very wide.
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // This is a resource reference, so the font follows the "ApplicationFont" resource
            // whenever that resource changes.
            SetResourceReference(FontFamilyProperty, "ApplicationFont");
            button.Click += (s, e) => Close();

            DockPanel panel = new DockPanel { Margin = new Thickness(10) };
            // The button is added first with Dock.Bottom, so it spans the full width. The icon
            // then docks left by default, and the messages, as the last child, fill what is left.
            DockPanel.SetDock(button, Dock.Bottom);
            panel.Children.Add(button);
            panel.Children.Add(excIcon);
            panel.Children.Add(messages);
            Content = panel;
        }

        /// <summary>
        /// メッセージを追加（bold：強調表示）
        /// </summary>
        public void AddMessage(string message, bool bold)
        {
            // Each call appends a line and nothing removes lines. Text wider than 400 wraps
            // instead of widening the dialog.
            messages.Children.Add(new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap, MaxWidth = 400, Margin = new Thickness(2), FontWeight = bold ? FontWeights.Bold : FontWeights.Normal });
        }

        /// <summary>
        /// ボタン名を設定
        /// </summary>
        public void SetBtnName(string name)
        {
            button.Content = name;
        }

        /// <summary>
        /// 警告アイコンの表示
        /// </summary>
        public void ExcIconVisibility(Visibility visibility)
        {
            excIcon.Visibility = visibility;
        }
    }
}
