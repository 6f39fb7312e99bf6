/*
 * Tab for live viewing. Before its content starts, the constructor moves the external progress bar
 * to the main window's top-left corner, or to the corner of the screen holding the window when it
 * is maximized. It then shows the bar and sets its live-opening message. Next it routes the base
 * tab's callbacks to the content control. Finally it creates the live IP, sets the tree, waits for
 * the live IP and initializes the live tab, in that order.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems
{
    using Lorvolin.Bus.Asx.FW.APLogLib;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Windows.Controls;
    using System.Windows;
    using System.Windows.Forms;
    using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
    using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
    using Application = System.Windows.Application;

    /// <summary>
    /// LiveTabItem.xaml の相互作用ロジック
    /// </summary>
    public partial class LiveTabItem : AsmTabItem
    {
        //-------------------------------------------
        // 設定値
        //-------------------------------------------
        /// <summary>
        /// コンストラクタが本オブジェクトのデフォルト値
        /// </summary>
        private static readonly List<SettingsType> SETTINGS_LIST = new List<SettingsType>
        {
            SettingsType.System,
            SettingsType.Device,
            SettingsType.Group,
            SettingsType.Sequence,
            SettingsType.User,
            SettingsType.RebootChild,
            SettingsType.TerminateChild,
            SettingsType.IndividualGroup
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LiveTabItem(bool isWindowable, int tabId = -1) : base(SETTINGS_LIST, isWindowable)
        {
            this.InitializeComponent();
            // The main window must be a MasterWindow: the cast to int needs a value. Fractions are
            // truncated, for example a Left of 120.6 becomes 120.
            var left = (int)(Application.Current.MainWindow as MasterWindow)?.Left;
            var top = (int)(Application.Current.MainWindow as MasterWindow)?.Top;
            // When the window is maximized, the progress bar goes to the corner of the screen that
            // contains the stored point. Example: a point of (1930, 50) on a second screen that
            // starts at x 1920 gives left 1920 and top 0.
            if ((Application.Current.MainWindow as MasterWindow)?.WindowState == WindowState.Maximized)
            {
                System.Drawing.Rectangle screen = Screen.FromPoint(new System.Drawing.Point(left, top)).Bounds;
                left = screen.Left;
                top = screen.Top;
            }

            // The position is sent before the Show request so the bar appears at the right place;
            // each call is skipped when no client exists.
            App._client?.Operation(
                ProgressbarClient.Operations.TopLeft,
                ProgressbarClient.ShowType.Show,
                null, -1, left, top);

            // Show is requested on its own; the message text follows in a separate call.
            App._client?.Operation(
                ProgressbarClient.Operations.Show,
                ProgressbarClient.ShowType.Show);

            // プログレスバーメッセージリセット
            App._client?.Operation(
                ProgressbarClient.Operations.Message,
                ProgressbarClient.ShowType.None,
                MainAPResource.PROGRESSBAR_APP_MSG_OPEN_LIVE);

            //-------------------------
            // デリゲート型設定
            //-------------------------
            this.TabDragStarted = this.LiveTabItemContent.ItemTabDragStarted;
            // All of the base callback slots are pointed at the live content, so every Exec call
            // on this tab reaches it.
            this.TabDragCompleted = this.LiveTabItemContent.ItemTabDragCompleted;
            this.ParentMoving = this.LiveTabItemContent.ItemParentMoving;
            this.ParentSizing = this.LiveTabItemContent.ItemParentSizing;
            this.ParentScaling = this.LiveTabItemContent.ItemParentScaling;
            this.ParentClosing = this.LiveTabItemContent.ItemParentClosing;
            this.TabClosing = this.LiveTabItemContent.ItemTabClosing;
            this.SettingsChanged = this.LiveTabItemContent.ItemSettingsChanged;
            this.Selected += this.LiveTabItemContent.ItemTabSelectedChange;
            this.Unselected += this.LiveTabItemContent.ItemTabSelectedChange;

            //-------------------------
            // 設定値変更(リアルタイムIP)
            //-------------------------
            // リアルタイムIP起動
            this.LiveTabItemContent.CreateLiveIP(OperationContent.TabNameType.LIVE, false, tabId);
            // The tree is set between creating and waiting for the live IP, each call using the
            // same tab name type, flag and tab id.
            this.LiveTabItemContent.SetTree(OperationContent.TabNameType.LIVE, false, tabId);
            // Initialization follows this wait, so it runs only after WaitLiveIP returns.
            this.LiveTabItemContent.WaitLiveIP(OperationContent.TabNameType.LIVE, false, tabId);

            // リアルタイムIP初期化
            this.LiveTabItemContent.LiveTabInitialize(false);
        }
    }
}
