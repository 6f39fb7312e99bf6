/*
 * Side flyout window for one map setting, a check box mirroring the stored operation-panel
 * visibility flag, that slides open and shut by animating its width. Closing is cancelled so the
 * window is only hidden after the hide animation and can be shown again, while ForcedClose
 * bypasses that.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Animation;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Flyouts
{
    public partial class MapViewSettingFlyoutWindow : Window
    {
        public MapViewSettingFlyoutWindow()
        {
            InitializeComponent();
            MenuPanel.IsChecked = RegistryAssistant.Instance.MapData.MapFormOperationPanelVisible;
        }

        /// <summary>
        /// Unhooking Window_Closing first lets this Close really close the window instead of
        /// starting the hide animation.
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
                // Reloaded on every show, so a change left unsaved at the last opening is dropped.
                MenuPanel.IsChecked = RegistryAssistant.Instance.MapData.MapFormOperationPanelVisible;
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
            e.Cancel = true;
        }

        private void ShowAnimation_Completed(object sender, EventArgs e)
        {
            // Removing the animation returns Width to its base value, so the animated width is
            // read first and written back.
            double openWidth = Width;
            BeginAnimation(WidthProperty, null);
            Width = openWidth;
        }

        private void HideAnimation_Completed(object sender, EventArgs e)
        {
            BeginAnimation(WidthProperty, null);
            Hide();
        }

        private void HideButton_Click(object sender, RoutedEventArgs e)
        {
            RegistryAssistant.Instance.MapData.MapFormOperationPanelVisible = MenuPanel.IsChecked;
            Close();
        }
    }
}
