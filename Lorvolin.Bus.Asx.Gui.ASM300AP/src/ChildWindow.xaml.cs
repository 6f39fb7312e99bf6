/*
 * Hosts tabs detached from the main window in a separate Metro window that has its own scale, menu
 * flyout and full-screen mode. The constructor creates a view model with the given scale and takes
 * the caption and tab-header heights from application resources when they exist. ChangeScale and
 * SetFullscreenMode both work out the title-bar height from that caption height. Entering full
 * screen saves the window rectangle and state, and leaving full screen puts them back; either
 * direction can report the end of exclusive control to every live tab. Window-state restore code
 * sets TempFullscreenMode before showing, and ContentRendered turns it into one real full-screen
 * switch.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Flyouts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using MahApps.Metro.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    /// <summary>
    /// メインウィンドウからタブを切り離したウィンドウ
    /// タブ、メニュー（閉じるボタン付き）、表示倍率、全画面表示を持つ
    /// </summary>
    public partial class ChildWindow : MetroWindow
    {
        /// <summary> キャプションの高さ </summary>
        private readonly int CAPTION_HEIGHT = 40;

        /// <summary> タブヘッダの高さ </summary>
        private readonly double TAB_HEADER_HEIGHT = 40;

        /// <summary>
        /// Set only by SetFullscreenMode, before any window property changes.
        /// </summary>
        private bool _isFullscreenMode;
        /// <summary>
        /// State before entering full screen; leaving full screen returns to this state.
        /// </summary>
        private WindowState _prevWindowState;
        /// <summary>
        /// Position and size captured on entering full screen; they are reapplied on leaving only
        /// if the returned state is Normal.
        /// </summary>
        private Rect _fullscreenRestoreRect;

        /// <summary>
        /// 最大化前の幅（ウィンドウ状態の保存に使う）
        /// </summary>
        public double BeforeWidth { get; private set; }

        /// <summary>
        /// 最大化前の高さ（ウィンドウ状態の保存に使う）
        /// </summary>
        public double BeforeHeight { get; private set; }

        /// <summary>
        /// 表示後に全画面表示にするか（ウィンドウ状態の復元で設定）
        /// </summary>
        public bool TempFullscreenMode { get; set; }

        /// <summary>
        /// メニューフライアウト
        /// </summary>
        public MenuFlyoutWindow MenuFlyout { get; private set; }

        /// <summary>
        /// 全画面表示中か
        /// </summary>
        public bool IsFullscreenMode
        {
            get { return _isFullscreenMode; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="scaleX">横の倍率</param>
        /// <param name="scaleY">縦の倍率</param>
        public ChildWindow(double scaleX, double scaleY)
        {
            InitializeComponent();
            // The scales passed in become the starting ScaleX and ScaleY. ChangeScale later
            // overwrites them, and leaving full screen reads ScaleX back.
            DataContext = new AsmWindowViewModel() { ScaleX = scaleX, ScaleY = scaleY, IsMasterWindowControl = false };

            // The resource values replace the 40-pixel defaults. The casts expect an int for
            // CaptionHeight and a double for TabablzHeight, so a resource of another type throws
            // here.
            if (Application.Current.Resources.Contains("CaptionHeight"))
            {
                CAPTION_HEIGHT = (int)ResourceAssistant.GetResources("CaptionHeight");
            }
            if (Application.Current.Resources.Contains("TabablzHeight"))
            {
                TAB_HEADER_HEIGHT = (double)ResourceAssistant.GetResources("TabablzHeight");
            }

            // The flyout is created once per window and reused by every menu-button click.
            MenuFlyout = new MenuFlyoutWindow(this, true);
        }

        /// <summary>
        /// 全体のスケールを変更
        /// </summary>
        /// <param name="scale">倍率</param>
        public void ChangeScale(double scale)
        {
            // Only AsmTabItem tabs are rescaled; any other item in the tab control is skipped.
            foreach (object o in Tab_Dragablez.Items)
            {
                AsmTabItem tabItem = o as AsmTabItem;
                if (tabItem != null)
                {
                    tabItem.ExecParentScaling(scale);
                }
            }

            // The title bar follows the new scale, e.g. a caption height of 40 at scale 1.5 gives
            // 60. Without the view model, neither the scale nor the title bar changes.
            AsmWindowViewModel viewModel = DataContext as AsmWindowViewModel;
            if (viewModel != null)
            {
                viewModel.ScaleX = scale;
                viewModel.ScaleY = scale;
                this.TitlebarHeight = (int)Math.Round(CAPTION_HEIGHT * scale);
            }
        }

        /// <summary>
        /// 全画面表示の切替
        /// </summary>
        /// <param name="mode">true:全画面 false:解除</param>
        /// <param name="callControl">呼出し元(排他制御の終了通知先)</param>
        public void SetFullscreenMode(bool mode, ConstantManager.CallControls callControl = ConstantManager.CallControls.None)
        {
            APLog.Print("ChildWindow", APLog.LogLevel.DEBUG, "SetFullscreenMode() mode=" + mode + " callControl=" + callControl);

            // Recorded first, so IsFullscreenMode already reports the new mode while the window
            // properties below change.
            _isFullscreenMode = mode;
            if (mode)
            {
                // Saved before any change, so leaving full screen can put the window back where it
                // was.
                _fullscreenRestoreRect = new Rect(Left, Top, Width, Height);
                _prevWindowState = WindowState;
                // A maximized window is restored first, because setting Maximized while already
                // Maximized changes nothing. Going through Normal makes the maximize apply again
                // with the border removed.
                if (WindowState == WindowState.Maximized)
                {
                    WindowState = WindowState.Normal;
                }
                ResizeMode = ResizeMode.NoResize;
                WindowStyle = WindowStyle.None;
                WindowState = WindowState.Maximized;
                // The title bar drops to zero height and the tab header is pushed up by its height
                // plus 2, e.g. 42 for the default 40, so only the tab content stays visible.
                TitlebarHeight = 0;
                // タブのヘッダを画面外に出す
                Tab_Dragablez.Margin = new Thickness(0.0, -1.0 * (TAB_HEADER_HEIGHT + 2.0), 0.0, 0.0);
                // The menu button area is disabled while the title bar and tab header are hidden.
                MenuButtonArea.IsEnabled = false;
            }
            else
            {
                ResizeMode = ResizeMode.CanResize;
                WindowStyle = WindowStyle.SingleBorderWindow;
                // The saved state is restored first. The saved rectangle matters only for a Normal
                // window; a Maximized one fills the screen regardless.
                WindowState = _prevWindowState;
                if (WindowState == WindowState.Normal)
                {
                    Left = _fullscreenRestoreRect.Left;
                    Top = _fullscreenRestoreRect.Top;
                    Width = _fullscreenRestoreRect.Width;
                    Height = _fullscreenRestoreRect.Height;
                }
                // Uses the current ScaleX, so a scale change made during full screen is kept; with
                // no view model the scale is taken as 1.0.
                TitlebarHeight = (int)Math.Round(CAPTION_HEIGHT * ((DataContext as AsmWindowViewModel)?.ScaleX ?? 1.0));
                Tab_Dragablez.Margin = new Thickness(0.0);
                MenuButtonArea.IsEnabled = true;
            }

            // 呼出し元があれば排他制御の終了をライブプロセスへ通知する
            if (callControl != ConstantManager.CallControls.None)
            {
                // Each live tab whose assistant and WCF control exist is told that the exclusive
                // control for callControl has ended. The null checks skip any other tab.
                foreach (object item in Tab_Dragablez.Items)
                {
                    (item as LiveTabItem)?.LiveTabItemContent.LiveIPAssist?.WcfCtl?.EndExclusionCtlNty(callControl);
                }
            }
        }

        private void ChildWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // 標準表示の大きさを最大化前の大きさとして持つ
            if (WindowState == WindowState.Normal)
            {
                // Only the Normal size is recorded, so a later maximize or full screen does not
                // overwrite the size saved with the window state.
                BeforeWidth = ActualWidth;
                BeforeHeight = ActualHeight;
            }
        }

        private void ChildWindow_ContentRendered(object sender, EventArgs e)
        {
            // 復元したウィンドウが全画面表示だった場合
            if (TempFullscreenMode)
            {
                // Cleared before switching, so a later ContentRendered does not switch again.
                TempFullscreenMode = false;
                // No call control is passed, so restoring full screen sends no end-of-exclusion
                // notice.
                SetFullscreenMode(true);
            }
        }

        private void MenuButton_Click(object sender, RoutedEventArgs e)
        {
            MenuFlyout?.Show();
        }

        private void ChildWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Escキーで全画面表示を解除
            if (e.Key == Key.Escape && IsFullscreenMode)
            {
                // Leaving by Escape reports PC as the caller, so every live tab receives the
                // end-of-exclusion notice; Escape outside full screen does nothing.
                SetFullscreenMode(false, ConstantManager.CallControls.PC);
            }
        }
    }
}
