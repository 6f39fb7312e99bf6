/*
 * Shows a slide-in menu over its owner window and manages the sub flyouts and dialogs opened from
 * it. The constructor creates four sub flyouts once, gives them the owner's DataContext, hides
 * buttons by permission and configuration, and trims the contents panel by lineup, edition or
 * clear mode. When the menu becomes visible it is sized over the owner, the backdrop fades in and
 * the menu column then slides open to FLYOUT_WIDTH. Closing is cancelled and replaced by the
 * reverse sequence ending in Hide, so the window is reused; ForcedClose detaches that handler to
 * close for real. Windows hooked to Window_Loaded get software rendering and a message hook that
 * blocks system move commands.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Account;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW;
using System.Windows.Interop;
using System.Windows.Media;
using System.ComponentModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Flyouts
{
    /// <summary>
    /// Interaction logic for MenuFlyoutWindow.xaml
    /// </summary>
    public partial class MenuFlyoutWindow : Window
    {
        /// <summary>
        /// Width of the menu column when fully open, and the base width of sub flyouts before
        /// scaling in AdjustSubFlyoutSize.
        /// </summary>
        public const double FLYOUT_WIDTH = 520;
        /// <summary>
        /// Win32 system-command message; WndProc inspects it to block window moves.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x112;
        private const int SC_MOVE = 0xF010;
        /// <summary>
        /// The low four bits of a WM_SYSCOMMAND wParam are used by the system, so they are masked
        /// off before comparing with SC_MOVE.
        /// </summary>
        private const int SC_MASK = 0xFFF0;

        /// <summary>
        /// Sub flyouts are created once in the constructor and shown again on each button click
        /// instead of being recreated.
        /// </summary>
        ScalingFlyoutWindow _scalingFlyout;
        OperationViewSettingFlyoutWindow _opeViewSettingFlyout;
        LiveViewSettingFlyoutWindow _liveViewSettingFlyout;
        MapViewSettingFlyoutWindow _mapViewSettingFlyout;
        /// <summary>
        /// Holds the alarm report form last shown, so it can be disposed before a new one replaces
        /// it.
        /// </summary>
        AlarmReportForm _alarmReportForm;
        /// <summary>
        /// Non-null only while the version dialog is open; VersionButton_Click resets it after
        /// ShowDialog returns, and HideButton_Click and ForcedClose close it when set.
        /// </summary>
        VersionWindow _versionWindow;

        public ScalingFlyoutWindow ScallingFlyout
        {
            get { return _scalingFlyout; }
        }

        public OperationViewSettingFlyoutWindow OpeViewSettingFlyout
        {
            get { return _opeViewSettingFlyout; }
        }

        public LiveViewSettingFlyoutWindow LiveViewSettingFlyout
        {
            get { return _liveViewSettingFlyout; }
        }

        public MapViewSettingFlyoutWindow MapViewSettingFlyout
        {
            get { return _mapViewSettingFlyout; }
        }

        /// <summary>
        /// Initialize instance.
        /// </summary>
        /// <param name="owner">Owner window.</param>
        public MenuFlyoutWindow(Window owner, bool isClear=false)
        {
            // Must run first, because every named element used below (buttons, panel, grid column)
            // is created by it.
            InitializeComponent();

            this.Owner = owner;
            // Sharing the owner's DataContext lets the menu bind to the same view model as the
            // owner window.
            this.DataContext = owner.DataContext;

            // Initialize window.
            this.MenuFlyoutGridColumn.Width = new GridLength(0);

            // Initialize sub flyout windows.
            this._scalingFlyout = new ScalingFlyoutWindow();
            // Each sub flyout binds to the owner's view model too, so settings changed there act
            // on the same data.
            this._scalingFlyout.DataContext = this.Owner.DataContext;
            this._opeViewSettingFlyout = new OperationViewSettingFlyoutWindow();
            this._opeViewSettingFlyout.DataContext = this.Owner.DataContext;
            this._liveViewSettingFlyout = new LiveViewSettingFlyoutWindow();
            this._liveViewSettingFlyout.DataContext = this.Owner.DataContext;
            this._mapViewSettingFlyout = new MapViewSettingFlyoutWindow();
            this._mapViewSettingFlyout.DataContext = this.Owner.DataContext;

            //Setボタン非表示
            if (!PermissionController.Instance.QueryCommandCategory("referSetting"))
            {
                // A missing permission hides the matching button both here and on the main window,
                // which is assumed to be a MasterWindow; the cast throws otherwise.
                this.SetupButton.Visibility = Visibility.Collapsed;
                ((MasterWindow)Application.Current.MainWindow).SettingButton.Visibility = Visibility.Collapsed;
            }
            if (!PermissionController.Instance.QueryCommandCategory("play"))
            {
                this.SearchButton.Visibility = Visibility.Collapsed;
                ((MasterWindow)Application.Current.MainWindow).SearchButton.Visibility = Visibility.Collapsed;
            }

            // Any failure reading the constant is treated the same as a value of 0, so the alarm
            // report button is hidden.
            try
            {
                if (ConstantManager.Instance.GetAsInt("IsAlarmReport") == 0)
                {
                    this.AlarmReportButton.Visibility = Visibility.Collapsed;
                }
            }
            catch
            {
                this.AlarmReportButton.Visibility = Visibility.Collapsed;
            }

            // The scaling flyout is always hooked; the other three sub flyouts get the hooks only
            // when not in clear mode.
            this._scalingFlyout.Loaded += Window_Loaded;
            this._scalingFlyout.IsVisibleChanged += SubFlyout_IsVisibleChanged;

            // Normal mode hides the close button and may prune the panel; clear mode instead shows
            // the close button and strips most buttons.
            if (!isClear)
            {
                this._opeViewSettingFlyout.Loaded += Window_Loaded;
                this._opeViewSettingFlyout.IsVisibleChanged += SubFlyout_IsVisibleChanged;
                this._liveViewSettingFlyout.Loaded += Window_Loaded;
                this._liveViewSettingFlyout.IsVisibleChanged += SubFlyout_IsVisibleChanged;
                this._mapViewSettingFlyout.Loaded += Window_Loaded;
                this._mapViewSettingFlyout.IsVisibleChanged += SubFlyout_IsVisibleChanged;

                //X出力ボタン非表示
                this.CloseButton.Visibility = Visibility.Collapsed;
                //2023.1 ASTAページが使用しないフライアウトを非表示に(ASM30,300Lite)
                if (ConstantManager.Lineup == ConstantManager.LineupType.ASM30)
                {
                    // ASM30 takes precedence over the Lite edition check, so at most one of these
                    // two prunings runs.
                    SetASM30ContentsPanel();
                }
                else if (ConstantManager.Edition == ConstantManager.EditionType.Lite)
                {
                    SetASM300LiteContentsPanel();
                }
                // Checked separately from the branch above, so the reference pruning can also run
                // after an ASM30 or Lite pruning has already removed children.
                if (ConstantManager.Edition == ConstantManager.EditionType.ASM300ASCET)
                {
                    SetReferenceContentsPanel();
                }

            }
            else if (isClear)
            {
                this.CloseButton.Visibility = Visibility.Visible;
                // In clear mode only the scaling, full screen and close buttons remain, plus any
                // non-button children except Separator1.
                this.ClearContentsPanel();
            }
        }

        /// <summary>
        /// Handles Loaded for the sub flyouts and the version window; a sender that is not a Window
        /// is ignored.
        /// </summary>
        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var window = sender as Window;
            if (window != null)
            {
                // A loaded window has an HwndSource, and its CompositionTarget controls how that
                // window is rendered.
                var source = (HwndSource)PresentationSource.FromVisual(window);
                var target = source.CompositionTarget;

                // Forces software rendering for the window; the value is only written when it
                // differs.
                if (target.RenderMode != RenderMode.SoftwareOnly)
                {
                    target.RenderMode = RenderMode.SoftwareOnly;
                }

                // Routes the window's Win32 messages through WndProc so system move commands are
                // swallowed.
                source.AddHook(WndProc);
            }
        }

        /// <summary>
        /// ウィンドウメッセージコールバック関数
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <param name="handled"></param>
        /// <returns></returns>
        private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // 上記でフックされたメッセージが、ウィンドウ移動のメッセージであるか判定する。
            if (msg == WM_SYSCOMMAND && ((wParam.ToInt32() & SC_MASK) == SC_MOVE))
            {
                // 本メッセージの場合、処理済み扱いとしてOSへ通知することで、WM_MOVEの発火を停止させる。
                handled = true;
            }
            // When handled is true, this zero is returned to the OS as the result of the consumed
            // WM_SYSCOMMAND.
            return IntPtr.Zero;
        }

        /// <summary>
        /// Execute after change visibility.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Runs on both show and hide; only the transition to visible resizes the window and
            // starts the open sequence.
            if (this.IsVisible)
            {
                // Adjust geometry.
                if (Owner.WindowState == WindowState.Normal)
                {
                    // In normal state the menu covers exactly the owner's current bounds.
                    this.Top = Owner.Top;
                    this.Left = Owner.Left;
                    this.Height = Owner.ActualHeight;
                    this.Width = Owner.ActualWidth;
                }
                else
                {
                    // When the owner is maximized or minimized, the monitor is chosen from the
                    // centre point of the owner's native window rectangle.
                    System.Drawing.Rectangle rect = WindowInfo.GetWindowRectangle((PresentationSource.FromVisual(Owner) as HwndSource).Handle);
                    System.Drawing.Rectangle workingArea = System.Windows.Forms.Screen.GetWorkingArea(new System.Drawing.Point(rect.Left + (rect.Width / 2), rect.Top + (rect.Height / 2)));
                    Point dpiScale = AdjustWindowLocationAssistant.GetDpiScale(Owner);
                    // Working-area values are device pixels, so dividing by the DPI scale gives
                    // WPF units; e.g. a width of 2880 at scale 1.5 becomes 1920.
                    this.Top = workingArea.Top / dpiScale.Y;
                    this.Left = workingArea.Left / dpiScale.X;
                    this.Height = workingArea.Height / dpiScale.Y;
                    this.Width = workingArea.Width / dpiScale.X;
                }

                // Start show animation.
                DoubleAnimation animation = new DoubleAnimation();
                // First stage of opening: the backdrop fades from 0 to 1 in 100 ms;
                // ShowAnimation_Completed then starts the slide.
                animation.From = 0d;
                animation.To = 1d;
                animation.Duration = new Duration(TimeSpan.FromMilliseconds(100));
                animation.Completed += ShowAnimation_Completed;
                if (animation.CanFreeze)
                {
                    // Freezing is done only when allowed; the Completed handler was attached
                    // before this point.
                    animation.Freeze();
                }
                BackFilterGrid.BeginAnimation(Grid.OpacityProperty, animation);
            }
        }

        /// <summary>
        /// Execute before close.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Start hide animation.
            GridLengthAnimation slideAnimation = new GridLengthAnimation();
            // Closing runs in reverse order: slide the column from FLYOUT_WIDTH to 0, then
            // HideSlideAnimation_Completed fades the backdrop and hides.
            slideAnimation.From = new GridLength(FLYOUT_WIDTH);
            slideAnimation.To = new GridLength(0);
            slideAnimation.Duration = new Duration(TimeSpan.FromMilliseconds(100));
            slideAnimation.Completed += HideSlideAnimation_Completed;
            if (slideAnimation.CanFreeze)
            {
                slideAnimation.Freeze();
            }
            this.MenuFlyoutGridColumn.BeginAnimation(ColumnDefinition.WidthProperty, slideAnimation);
            // Cancelling keeps the window alive, so the same instance can be shown again;
            // ForcedClose removes this handler so Close really closes.
            e.Cancel = true;
        }

        /// <summary>
        /// Execute finish show animation.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void ShowAnimation_Completed(object sender, EventArgs e)
        {
            // Passing null removes the fade animation, so Opacity falls back to its base value
            // instead of staying held by the animation.
            BackFilterGrid.BeginAnimation(Grid.OpacityProperty, null);

            // Start slide animation.
            GridLengthAnimation slideAnimation = new GridLengthAnimation();
            // Second stage of opening: the menu column widens from 0 to FLYOUT_WIDTH in 100 ms.
            slideAnimation.From = new GridLength(0);
            slideAnimation.To = new GridLength(FLYOUT_WIDTH);
            slideAnimation.Duration = new Duration(TimeSpan.FromMilliseconds(100));
            slideAnimation.Completed += ShowSlideAnimation_Completed;
            if (slideAnimation.CanFreeze)
            {
                slideAnimation.Freeze();
            }
            this.MenuFlyoutGridColumn.BeginAnimation(ColumnDefinition.WidthProperty, slideAnimation);
        }

        /// <summary>
        /// Execute finish hide animation.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void HideAnimation_Completed(object sender, EventArgs e)
        {
            // Last step of the close sequence: the fade-out animation is cleared and the window is
            // hidden, not closed.
            BackFilterGrid.BeginAnimation(Grid.OpacityProperty, null);
            this.Hide();
        }

        /// <summary>
        /// Execute finish show slide animation.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void ShowSlideAnimation_Completed(object sender, EventArgs e)
        {
            // The animation is removed first and the final width is then set as a local value, so
            // the column stays at FLYOUT_WIDTH after the animation is gone.
            MenuFlyoutGridColumn.BeginAnimation(ColumnDefinition.WidthProperty, null);
            MenuFlyoutGridColumn.Width = new GridLength(FLYOUT_WIDTH, GridUnitType.Pixel);
        }

        /// <summary>
        /// Execute finish hide slide animation.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void HideSlideAnimation_Completed(object sender, EventArgs e)
        {
            // Same clean-up as on opening, leaving the column at width 0 before the backdrop
            // fades.
            MenuFlyoutGridColumn.BeginAnimation(ColumnDefinition.WidthProperty, null);
            MenuFlyoutGridColumn.Width = new GridLength(0);

            // Start hide animation.
            DoubleAnimation animation = new DoubleAnimation();
            // No From is set, so the fade starts from the current opacity and goes to 0.
            animation.To = 0d;
            animation.Duration = new Duration(TimeSpan.FromMilliseconds(100));
            animation.Completed += HideAnimation_Completed;
            if (animation.CanFreeze)
            {
                animation.Freeze();
            }
            BackFilterGrid.BeginAnimation(Grid.OpacityProperty, animation);
        }

        /// <summary>
        /// Closes an open version dialog first; Close then goes through Window_Closing, which
        /// animates and hides instead of closing.
        /// </summary>
        private void HideButton_Click(object sender, RoutedEventArgs e)
        {
            if (this._versionWindow != null)
            {
                this._versionWindow.Close();
            }
            Close();
        }

        private void SubFlyout_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var window = sender as Window;
            if (window != null)
            {
                // The menu is disabled and ignores clicks while a sub flyout is visible, and
                // becomes usable again when that sub flyout hides.
                this.IsEnabled = !window.IsVisible;
                this.IsHitTestVisible = !window.IsVisible;
            }
        }

        #region Button Events

        private void ScalingFlyout_Click(object sender, RoutedEventArgs e)
        {
            // Making the menu the owner keeps the sub flyout on top of it; ownership is set again
            // on every click.
            this._scalingFlyout.Owner = this;
            this._scalingFlyout.Show();
        }

        private void OperationViewSettingButton_Click(object sender, RoutedEventArgs e)
        {
            this._opeViewSettingFlyout.Owner = this;
            this._opeViewSettingFlyout.Show();
        }

        private void LiveViewSettingButton_Click(object sender, RoutedEventArgs e)
        {
            this._liveViewSettingFlyout.Owner = this;
            this._liveViewSettingFlyout.Show();
        }

        private void MapViewSettingButton_Click(object sender, RoutedEventArgs e)
        {
            this._mapViewSettingFlyout.Owner = this;
            this._mapViewSettingFlyout.Show();
        }

        /// <summary>
        /// Closes any version dialog, starts the menu's close sequence, then shows a new alarm
        /// report form modally.
        /// </summary>
        private void AlarmReportButton_Click(object sender, RoutedEventArgs e)
        {
            if (this._versionWindow != null)
            {
                this._versionWindow.Close();
            }
            this.Close();
            AlarmReportForm form = new AlarmReportForm();
            if (form != null)
            {
                if (this._alarmReportForm != null)
                {
                    // The form kept from the previous click is disposed before the new form
                    // replaces it.
                    this._alarmReportForm.Dispose();
                    this._alarmReportForm = null;
                }
                this._alarmReportForm = form;
                // ShowDialog blocks until the user closes the form, and the form is disposed after
                // that.
                form.ShowDialog();
                form.Dispose();
                form = null;
            }
        }

        private void VersionButton_Click(object sender, RoutedEventArgs e)
        {
            // Writes an operation log entry before the version dialog is built.
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_DISP_HELP_VERSION", 0, 0, false);
            this._versionWindow = new VersionWindow();
            this._versionWindow.Loaded += Window_Loaded;
            this._versionWindow.Owner = this;
            this._versionWindow.DataContext = this.Owner.DataContext;

            AsmWindowViewModel viewModel = this.Owner.DataContext as AsmWindowViewModel;
            if (viewModel != null)
            {
                // The dialog's size is multiplied by the view model's scale factors; e.g. a width
                // of 400 at ScaleX 1.25 becomes 500.
                this._versionWindow.Width = this._versionWindow.Width * viewModel.ScaleX;
                this._versionWindow.Height = this._versionWindow.Height * viewModel.ScaleY;
            }

            this._versionWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            this._versionWindow.ShowActivated = true;
            // Blocks until the dialog closes; meanwhile _versionWindow stays set so the other
            // close paths can close it.
            this._versionWindow.ShowDialog();
            // After the dialog returns, the Loaded handler is detached and the field cleared, so
            // later close calls do not touch this window.
            this._versionWindow.Loaded -= Window_Loaded;
            this._versionWindow = null;
        }

        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            ((MasterWindow)Application.Current.MainWindow).FrmClosingFlg = false;
            // Closes the application's main window after its FrmClosingFlg has been set to false.
            Application.Current.MainWindow.Close();
        }

        public void ForcedClose()
        {
            // Removing the Closing handler stops the cancel-and-animate behaviour, so the final
            // Close below actually closes the window.
            this.Closing -= Window_Closing;

            // Each sub flyout is closed through its own ForcedClose, and an open version dialog is
            // closed before this window.
            if (this._scalingFlyout != null)
            {
                this._scalingFlyout.ForcedClose();
            }

            if (this._opeViewSettingFlyout != null)
            {
                this._opeViewSettingFlyout.ForcedClose();
            }

            if (this._liveViewSettingFlyout != null)
            {
                this._liveViewSettingFlyout.ForcedClose();
            }

            if (this._mapViewSettingFlyout != null)
            {
                this._mapViewSettingFlyout.ForcedClose();
            }

            if (this._versionWindow != null)
            {
                this._versionWindow.Close();
            }

            this.Close();
        }

        /// <summary>
        /// Sets the menu's size directly; only sub flyouts that are visible at that moment are
        /// resized.
        /// </summary>
        public void AdjustSize(double width, double height, double scale)
        {
            this.Width = width;
            this.Height = height;

            this.AdjustSubFlyoutSize(this._scalingFlyout, height, scale);
            this.AdjustSubFlyoutSize(this._opeViewSettingFlyout, height, scale);
            this.AdjustSubFlyoutSize(this._liveViewSettingFlyout, height, scale);
            this.AdjustSubFlyoutSize(this._mapViewSettingFlyout, height, scale);
        }

        private void AdjustSubFlyoutSize(Window subFlyout, double height, double scale)
        {
            if (subFlyout.IsVisible)
            {
                // Sub flyout width scales from FLYOUT_WIDTH; e.g. scale 1.5 gives 780, while its
                // height matches the menu's.
                subFlyout.Width = FLYOUT_WIDTH * scale;
                subFlyout.Height = height;
            }
        }

        /// <summary>
        /// Removes every Button except the scaling, full screen and close buttons; non-button
        /// children stay, apart from Separator1.
        /// </summary>
        private void ClearContentsPanel()
        {
            //protect this child from deleted.
            List<FrameworkElement> delList = new List<FrameworkElement>();
            // Matches are collected first and removed in a second loop, because removing children
            // while enumerating the collection throws.
            foreach (FrameworkElement child in this.ContentsPanel.Children)
            {
                if (child.GetType() == typeof(Button) && child.Name != this.ScalingButton.Name && child.Name != this.FullScreenButton.Name && child.Name != this.CloseButton.Name)
                {
                    delList.Add(child);
                }
            }
            foreach (FrameworkElement del in delList)
            {
                this.ContentsPanel.Children.Remove(del);
            }
            this.ContentsPanel.Children.Remove(this.Separator1);
        }

        /// <summary>
        /// 2023.1 ASTAページが使用しないフライアウトを非表示に(ASM300Lite)
        /// </summary>
        private void SetASM300LiteContentsPanel()
        {
            //protect this child from deleted.
            List<FrameworkElement> delList = new List<FrameworkElement>();
            // Keeps only the listed children; anything else, buttons and other elements alike, is
            // removed.
            foreach (FrameworkElement child in this.ContentsPanel.Children)
            {
                if (child != SetupButton && child != SearchButton && child != Separator1 && child != ScalingButton && child != OperationViewSettingButton && child != FullScreenButton && child != Separator2 && child != VersionButton && child != HelpButton && child != LogoutButton && child != CloseButton && child != ExitButton)
                {
                    delList.Add(child);
                }
            }
            foreach (FrameworkElement del in delList)
            {
                this.ContentsPanel.Children.Remove(del);
            }
        }

        /// <summary>
        /// 2023.1 ASTAページが使用しないフライアウトを非表示に(ASM30)
        /// </summary>
        private void SetASM30ContentsPanel()
        {
            //protect this child from deleted.
            List<FrameworkElement> delList = new List<FrameworkElement>();
            // Keeps a smaller set than the Lite layout, with no search, operation view, logout or
            // close buttons.
            foreach (FrameworkElement child in this.ContentsPanel.Children)
            {
                if (child != SetupButton && child != Separator1 && child != ScalingButton && child != FullScreenButton && child != Separator2 && child != VersionButton && child != HelpButton && child != ExitButton)
                {
                    delList.Add(child);
                }
            }
            foreach (FrameworkElement del in delList)
            {
                this.ContentsPanel.Children.Remove(del);
            }
        }

        private void SetReferenceContentsPanel()
        {
            //protect this child from deleted.
            List<FrameworkElement> delList = new List<FrameworkElement>();
            foreach (FrameworkElement child in this.ContentsPanel.Children)
            {
                // Keeps only scaling, the second separator, version, help and exit; as it runs
                // after any lineup pruning, this set is the upper limit.
                if (child != ScalingButton && child != Separator2 && child != VersionButton && child != HelpButton && child != ExitButton)
                {
                    delList.Add(child);
                }
            }
            foreach (FrameworkElement del in delList)
            {
                this.ContentsPanel.Children.Remove(del);
            }
        }
        #endregion

        /// <summary>
        /// The close button is only made visible in clear mode, and it closes the owner window
        /// rather than this menu.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Owner.Close();
        }
    }
}
