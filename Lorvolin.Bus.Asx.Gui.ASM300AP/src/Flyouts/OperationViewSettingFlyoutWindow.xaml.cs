/*
 * Side flyout window holding the operation view's display options. Its check boxes are filled from
 * the stored operation settings when it is created and are written back only when the hide button
 * is pressed. It slides in beside its owner by animating its width, and closing is cancelled so
 * the window is only hidden after the hide animation, while ForcedClose really closes it. Saving
 * also reads two frame-display check boxes from the operation view flyout held by the main window.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Animation;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Flyouts
{
    public partial class OperationViewSettingFlyoutWindow : Window
    {
        public OperationViewSettingFlyoutWindow()
        {
            InitializeComponent();
            MenuPanel.IsChecked = RegistryAssistant.Instance.OpeData.MainFormPanelVisible;
            OperationPanel.IsChecked = RegistryAssistant.Instance.OpeData.MainFormOperationPanelVisible;
            CameraTimeDate.IsChecked = RegistryAssistant.Instance.OpeData.InformationBar;
            SoundCollectionPosition.IsChecked = RegistryAssistant.Instance.OpeData.ExtractionAudioIconMode;
            DisplayCroppingFrame.IsChecked = RegistryAssistant.Instance.OpeData.CroppingRectDisplayMode;
            // Integer settings count as on when non-zero; when saved they are stored as 1 or 0.
            DisplayFaceFrame.IsChecked = RegistryAssistant.Instance.OpeData.OpeFaceFrameDisplay != 0;
            DisplayTrajectory.IsChecked = RegistryAssistant.Instance.OpeData.OpeTraceDisplay != 0;
            // This box always starts unchecked and is not saved by the hide button.
            DisplayMorFrame.IsChecked = false;
            AVMD_Title.Visibility = Visibility.Visible;
            AVMD_Separator.Visibility = Visibility.Visible;
            AVMD.Visibility = Visibility.Visible;
            // The face frame option is shown only when the licensed option list includes face
            // matching; the early return skips the collapsing lines.
            if (ConstantManager.OptionList.Contains(Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage.OptionFunction.FaceMatching))
            {
                DisplayFaceFrameTextBlock.Visibility = Visibility.Visible;
                DisplayFaceFrame.Visibility = Visibility.Visible;
                return;
            }
            DisplayFaceFrameTextBlock.Visibility = Visibility.Collapsed;
            DisplayFaceFrame.Visibility = Visibility.Collapsed;
        }

        public void ForcedClose()
        {
            // Unhooking Window_Closing lets this Close go through instead of being turned into a
            // hide.
            Closing -= Window_Closing;
            Close();
        }

        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                // Unlike the check boxes, position and height are refreshed on every show, and the
                // width animates to 520 times ScaleX.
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
            // Keeps the window for reuse; HideAnimation_Completed hides it when the width
            // animation ends.
            e.Cancel = true;
        }

        private void ShowAnimation_Completed(object sender, EventArgs e)
        {
            BeginAnimation(WidthProperty, null);
        }

        private void HideAnimation_Completed(object sender, EventArgs e)
        {
            BeginAnimation(WidthProperty, null);
            Hide();
        }

        private void HideButton_Click(object sender, RoutedEventArgs e)
        {
            RegistryAssistant.Instance.OpeData.MainFormPanelVisible = MenuPanel.IsChecked;
            RegistryAssistant.Instance.OpeData.MainFormOperationPanelVisible = OperationPanel.IsChecked;
            RegistryAssistant.Instance.OpeData.InformationBar = CameraTimeDate.IsChecked;
            RegistryAssistant.Instance.OpeData.ExtractionAudioIconMode = SoundCollectionPosition.IsChecked;
            RegistryAssistant.Instance.OpeData.CroppingRectDisplayMode = DisplayCroppingFrame.IsChecked;
            RegistryAssistant.Instance.OpeData.OpeFaceFrameDisplay = DisplayFaceFrame.IsChecked ? 1 : 0;
            // Frame display starts at 0 and is raised by the other flyout's check boxes, and the
            // later check wins. With both checked the value is 2, and with only before-and-after
            // checked it is 1.
            RegistryAssistant.Instance.OpeData.OpeFrameDisplay = 0;
            var masterWindow = (MasterWindow)Application.Current.MainWindow;
            if (masterWindow.menuFlyout.OpeViewSettingFlyout != null)
            {
                if (masterWindow.menuFlyout.OpeViewSettingFlyout.DisplayFrameBeforeAfter.IsChecked)
                {
                    RegistryAssistant.Instance.OpeData.OpeFrameDisplay = 1;
                }
                if (masterWindow.menuFlyout.OpeViewSettingFlyout.DisplayFrameAfter.IsChecked)
                {
                    RegistryAssistant.Instance.OpeData.OpeFrameDisplay = 2;
                }
            }
            RegistryAssistant.Instance.OpeData.OpeTraceDisplay = DisplayTrajectory.IsChecked ? 1 : 0;
            Close();
        }
    }
}
