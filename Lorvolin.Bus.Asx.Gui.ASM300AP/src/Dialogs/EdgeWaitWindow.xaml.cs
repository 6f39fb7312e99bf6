/*
 * Shows a countdown window that closes itself after a configured number of seconds and then
 * reports OK through Result. The constructor attaches it to the owner, scales its size, reads the
 * second count and builds a one-second timer, which only starts once the content has rendered.
 * Each tick stops the timer and counts down, then either closes with OK or updates the message and
 * restarts. OnClosed stops and drops the timer, and a close by any other path leaves Result at
 * None.
 */
using System;
using System.Windows;
using MahApps.Metro.Controls.Dialogs;
using System.Windows.Threading;
using Fw = Lorvolin.Bus.Asx.FW;
using FWAp = Lorvolin.Bus.Asx.Gui.ASM300AP;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;
using MahApps.Metro.Controls;
using System.Windows.Media;
using System.Windows.Interop;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// EdgeWaitWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class EdgeWaitWindow : MetroWindow
    {
        /// <summary>
        /// Created in the constructor, started on ContentRendered and set back to null in OnClosed,
        /// which is why every later use goes through a null check.
        /// </summary>
        DispatcherTimer _startBrowserTimer;                     /// <summary>IEコントロール起動タイマ</summary>
        /// <summary>
        /// Seconds still to wait; the value drives both the message text and the moment the window
        /// closes.
        /// </summary>
        int _startBrowserCount;                                 /// <summary>IEコントロール起動カウント</summary>

        #region 依存プロパティ
        /// <summary>表示テキストプロパティ</summary>
        public static readonly DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof(string),
                                                                                                typeof(EdgeWaitWindow), new PropertyMetadata(string.Empty));
        /// <summary>表示テキスト</summary>
        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        //Resultフラグ
        public static readonly DependencyProperty ResultProperty
                    = DependencyProperty.Register("Result", typeof(MessageBoxResult),
                                                    typeof(EdgeWaitWindow), new PropertyMetadata(MessageBoxResult.None));
        /// <summary>
        /// Only the countdown reaching zero sets OK; a user close or ForcedClose keeps the default
        /// None, so callers can tell the two apart.
        /// </summary>
        public MessageBoxResult Result
        {
            get { return (MessageBoxResult)GetValue(ResultProperty); }
            protected set { SetValue(ResultProperty, value); }
        }
        #endregion

        public EdgeWaitWindow(Window owner)
            : base()
        {
            InitializeComponent();
            try
            {
                if (owner != null)
                {
                    // 親ウィンドウとの関連
                    this.Owner = owner;

                    // 親のDataContext
                    this.DataContext = owner.DataContext;

                    // 親ウィンドウにスケールが取り込まれた場合のサイズ変更
                    AsmWindowViewModel vm = owner.DataContext as AsmWindowViewModel;
                    if (vm != null)
                    {
                        // Keeps the window in proportion with a scaled owner; for example, a
                        // 400-wide window with ScaleX 1.5 becomes 600 wide.
                        this.Width = this.Width * vm.ScaleX;
                        this.Height = this.Height * vm.ScaleY;
                    }

                    // 親のセンターに表示
                    this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                }
                else
                {
                    // スクリーンの中央に表示
                    this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                }

                // 開始待ち時間取得
                _startBrowserCount = ConstantManager.Instance.GetAsInt("IEBrowserStartTime");

                // 開始待ちタイマインスタンス化
                _startBrowserTimer = new DispatcherTimer();
                _startBrowserTimer.Tick += StartBrowser_Tick;      // Tickイベント登録
                _startBrowserTimer.Interval = new TimeSpan(0, 0, 1);    // 1秒に設定

                //Window.TitleBarが表示されていると拡大表示時にOwnerのボタンがクリックできなくなってしまうのでカスタマイズしている
                this.Title = string.Empty;

                //表示文字
                this.Message = string.Format(Properties.MainAPResource.BROWSER_MSG_IE_START, _startBrowserCount.ToString());
                this.ShowActivated = true;       //アクティベートをする

                this.Loaded += EdgeWaitWindow_Loaded;
                this.ContentRendered += EdgeWaitWindow_ContentRendered;
            }
            catch (Exception ex)
            {
                // Setup failures are only logged and the window is still created, with the steps
                // after the failing one skipped.
                APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, $"ex={ex}");
            }
        }
        /// <summary>
        /// Loaded時
        /// </summary>
        private void EdgeWaitWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // ハードウェアレンダリングを無効化しソフトウェアレンダリングを使用する
            if (sender is Window window)
            {
                // PresentationSource exists only once the window has a handle, which is why this
                // runs on Loaded; the mode is set on this window's own HwndSource.
                var mode = ((HwndSource)PresentationSource.FromVisual(window)).CompositionTarget.RenderMode;
                if (mode != RenderMode.SoftwareOnly)
                {
                    ((HwndSource)PresentationSource.FromVisual(window)).CompositionTarget.RenderMode = RenderMode.SoftwareOnly;
                }
            }
        }

        /// <summary>
        /// 画面描画完了
        /// </summary>
        private void EdgeWaitWindow_ContentRendered(object sender, EventArgs e)
        {
            try
            {
                //ブラウザ起動カウント開始
                _startBrowserTimer?.Start();               //1秒に１回Tickする
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, $"ex={ex}");
            }
        }

        /// <summary>
        /// ブラウザ待ち時間タイマティック
        /// </summary>
        private void StartBrowser_Tick(object sender, EventArgs e)
        {
            try
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, $"count={_startBrowserCount}");

                //タイマストップ
                _startBrowserTimer?.Stop();

                //開始待ちカウントダウン
                _startBrowserCount--;
                // With a configured count of 3, the message shows 3 and ticks take it to 2, 1 and
                // then 0, closing about three seconds after rendering; a count of 0 or less closes
                // on the first tick.
                if (_startBrowserCount <= 0)
                {
                    //0以下になったら画面を閉じて終了
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "待ち時間を過ぎた為画面を閉じる");
                    this.Result = MessageBoxResult.OK;
                    // Close runs OnClosed, which stops and clears the timer, so no restart follows
                    // once the countdown has ended.
                    Close();    //画面を閉じる
                }
                else
                {
                    //表示文字
                    this.Message = string.Format(MainAPResource.BROWSER_MSG_IE_START, this._startBrowserCount.ToString());
                    //まだ足りないのでタイマスタート
                    _startBrowserTimer?.Start();               //1秒に１回Tickする
                }
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, $"ex={ex}");
            }
        }

        /// <summary>
        /// ユーザにより閉じる操作
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            // The timer is stopped here too, because a user close or ForcedClose can happen while
            // it is still running.
            base.OnClosed(e);

            //開始待ちタイマ破棄
            if (_startBrowserTimer != null)
            {
                _startBrowserTimer.Stop();                          //起動待ちタイマ停止
                _startBrowserTimer = null;                          //起動待ちタイマ破棄
            }
        }

        /// <summary>
        /// EdgeWaitWindowを強制的に閉じる
        /// </summary>
        public void ForcedClose()
        {
            // Closes without touching Result, so it stays None unless the countdown already
            // finished.
            Close();
        }
    }
}
