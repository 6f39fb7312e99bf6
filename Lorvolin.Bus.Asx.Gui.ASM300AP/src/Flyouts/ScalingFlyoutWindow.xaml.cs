/*
 * Slide-out panel window that opens by animating its width from the owner's left edge. A close
 * request animates the width back and then hides the window, so the same instance can be shown
 * again. Showing aligns the window to the owner's top-left corner and height and grows it to 520
 * times the view model's ScaleX, e.g. 650 at a ScaleX of 1.25. While Window_Closing is attached,
 * Close (including the hide button) only hides the window.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Animation;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Flyouts
{
    /// <summary>
    /// メニューから開くフライアウト: 画面の表示倍率(%)を変える。変更確定(ValueChangeCompleted)は運用画面が受ける。
    /// 閉じても破棄せず隠すだけなので、同じインスタンスを再表示できる。
    /// </summary>
    public partial class ScalingFlyoutWindow : Window
    {
        public ScalingFlyoutWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 本当に閉じる(Window_Closing による取り消しを外す)
        /// </summary>
        public void ForcedClose()
        {
            Closing -= Window_Closing;
            Close();
        }

        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                // Owner と AsmWindowViewModel の DataContext は表示前に設定されていること
                var viewModel = DataContext as AsmWindowViewModel;
                Top = Owner.Top;
                Left = Owner.Left;
                Height = Owner.ActualHeight;
                BeginAnimation(WidthProperty, FlyoutWindowAssistant.GetShowAnimation(520d * viewModel.ScaleX, ShowAnimation_Completed));
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            DoubleAnimation hideAnimation = FlyoutWindowAssistant.GetHideAnimation(HideAnimation_Completed);
            BeginAnimation(WidthProperty, hideAnimation);
            // Cancelling keeps the window alive; HideAnimation_Completed hides it once the width
            // animation ends.
            e.Cancel = true;
        }

        private void ShowAnimation_Completed(object sender, EventArgs e)
        {
            // Clearing the animation stops it from holding the Width property.
            BeginAnimation(WidthProperty, null);
        }

        private void HideAnimation_Completed(object sender, EventArgs e)
        {
            BeginAnimation(WidthProperty, null);
            Hide();
        }

        private void HideButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
