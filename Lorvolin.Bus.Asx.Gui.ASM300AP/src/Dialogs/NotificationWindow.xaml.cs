/*
 * Implements a small popup window that shows event, alarm, face-matching, plugin-alarm,
 * performance and other notices over an owner window. SetModeVisual picks the title, icon,
 * colours, size and count limit for a NotificationMode. SetDisplayMessage fills the text fields,
 * and SetLivePlayButtonVisible decides which live and play buttons appear from permissions and
 * equipment data. AdjustSize scales the window and places it relative to the owner or the owner's
 * monitor, and its PopupPosition overload can pin it to an edge, a corner or the centre. An
 * optional one-second DispatcherTimer counts down on the close button, and a window-procedure hook
 * added on load blocks user moves until Dispose removes it.
 */
using System;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// 通知画面のクラス
    /// </summary>
    public partial class NotificationWindow : MahApps.Metro.Controls.MetroWindow, IDisposable
    {
        #region 定数
        /// <summary>
        /// 発生回数の上限 (アラーム)
        /// </summary>
        private static readonly int MAX_ALARM_COUNT = 1000;

        /// <summary>
        /// 発生回数の上限 (障害)
        /// </summary>
        private static readonly int MAX_TROUBLE_COUNT = 2000;

        /// <summary>
        /// アラーム発生回数の表示用文字列
        /// </summary>
        private static readonly string DIS_ALARM_COUNT = "1000<";

        /// <summary>
        /// 障害発生回数の表示用文字列
        /// </summary>
        private static readonly string DIS_TROUBLE_COUNT = "2000<";

        /// <summary>
        /// play コンポーネント名
        /// </summary>
        private const string CATEGORY_TYPE_PLAY = "play";

        /// <summary>
        /// 通知画面のサイズ (初期)
        /// </summary>
        private static readonly double NOTIFICATION_WIDTH = 270;
        /// <summary>
        /// Default popup height in WPF units at scale 1; AdjustSize multiplies it by the owner's
        /// scale, for example 200 × 1.5 = 300.
        /// </summary>
        private static readonly double NOTIFICATION_HEIGHT = 200;

        /// <summary>
        /// 通知画面サイズ (顔照合)
        /// </summary>
        private static readonly double NOTIFICATION_FM_WIDTH = 270;
        /// <summary>
        /// Face-matching height; SetModeVisual applies it unscaled and AdjustSize applies it times
        /// the scale.
        /// </summary>
        private static readonly double NOTIFICATION_FM_HEIGHT = 330;

        /// <summary>
        /// 通知画面サイズ (Plugin ALM)
        /// </summary>
        private static readonly double NOTIFICATION_PA_WIDTH = 270;
        /// <summary>
        /// Plugin-alarm height, used by ResizePluginAlarmPopup only when at least one plugin title
        /// or image is set; otherwise NOTIFICATION_HEIGHT applies.
        /// </summary>
        private static readonly double NOTIFICATION_PA_HEIGHT = 330;

        /// <summary>
        /// AdjustSize uses this height for PerformanceCheckCpu and PerformanceCheckMem, while
        /// SetModeVisual gives those modes the default 270 × 200 until AdjustSize runs.
        /// </summary>
        public const double NOTIFICATION_PC_WIDTH = 270;
        public const double NOTIFICATION_PC_HEIGHT = 300;
        #endregion

        #region Window
        /// <summary> ウィンドウメッセージ (システムコマンド) </summary>
        private const int WM_SYSCOMMAND = 0x0112;
        /// <summary> システム コマンド (ウィンドウ移動) </summary>
        private const int SC_MOVE = 0xF010;
        /// <summary> システム コマンド判定用マスク </summary>
        private const int SC_MASK = 0xFFF0;

        /// <summary>
        /// Window source captured in Window_Loaded; it carries the WndProc hook and is released in
        /// Dispose. It stays null if the window never loaded, and Dispose then does nothing.
        /// </summary>
        private HwndSource _hwndSource;
        #endregion

        #region DependencyProperty
        /// <summary>
        /// 通知画面タイトル文言
        /// </summary>
        public string NotificationTitle
        {
            get { return (string)GetValue(NotificationTitleProperty); }
            set { SetValue(NotificationTitleProperty, value); }
        }
        /// <summary> NotificationTitle DependencyProperty </summary>
        public static readonly DependencyProperty NotificationTitleProperty = DependencyProperty.Register(
            "NotificationTitle", typeof(string), typeof(NotificationWindow), new PropertyMetadata(null));


        /// <summary>
        /// 概要欄文言
        /// </summary>
        public static readonly DependencyProperty OutlineTextProperty =
            DependencyProperty.Register("OutlineText", typeof(string), typeof(NotificationWindow), new PropertyMetadata(null));

        /// <summary>
        /// 概要欄の表示／非表示
        /// </summary>
        public Visibility OutlineAreaVisibility
        {
            get
            {
                return (Visibility)GetValue(OutlineAreaVisibilityProperty);
            }
            set
            {
                SetValue(OutlineAreaVisibilityProperty, value);
            }
        }
        /// <summary> OutlineAreaVisibility DependencyProperty </summary>
        public static readonly DependencyProperty OutlineAreaVisibilityProperty = DependencyProperty.Register(
            "OutlineAreaVisibility", typeof(Visibility), typeof(NotificationWindow), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// 概要欄文言
        /// </summary>
        public string OutlineText
        {
            get
            {
                return (string)GetValue(OutlineTextProperty);
            }
            set
            {
                SetValue(OutlineTextProperty, value);
            }
        }

        /// <summary>
        /// 発生回数表示文言
        /// </summary>
        private static readonly DependencyProperty CountTextProperty =
            DependencyProperty.Register("CountText", typeof(string), typeof(NotificationWindow), new PropertyMetadata(null));

        /// <summary>
        /// 発生回数表示文言
        /// </summary>
        private string CountText
        {
            // Private display string for the count; the Count setter keeps it in step, so it is
            // not assigned anywhere else.
            get { return (string)GetValue(CountTextProperty); }
            set { SetValue(CountTextProperty, value); }
        }

        /// <summary>
        /// 発生回数
        /// </summary>
        public int Count
        {
            get
            {
                return _count;
            }
            set
            {
                // The raw value is stored even above the limit, so the Count getter returns the
                // true number and only the display text is capped.
                _count = value;
                CountText = _count.ToString();

                // 上限値超えたら、上限値の表示用文字列を表示する
                if (_count > _maxCount)
                {
                    // With _maxCount 1000 (alarm-type modes), Count = 1000 shows "1000" and Count
                    // = 1001 shows "1000<". _maxCount is 0 until SetModeVisual picks a mode that
                    // sets it, so any positive count then shows _maxCountString, which is still
                    // null at that point.
                    CountText = _maxCountString;
                }
            }
        }
        /// <summary>
        /// Backing field for Count; the setter compares it with _maxCount, which SetModeVisual
        /// chooses per mode.
        /// </summary>
        private int _count;

        /// <summary>
        /// 通知画面区切り線表示フラグ
        /// </summary>
        private static readonly DependencyProperty SeparatorVisibilityProperty =
            DependencyProperty.Register("SeparatorVisibility", typeof(Visibility), typeof(NotificationWindow), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// 通知画面区切り線表示フラグ
        /// </summary>
        private Visibility SeparatorVisibility
        {
            // Only the Demo and CPU/memory cases of SetModeVisual change this, setting it to
            // Collapsed; no code in this class sets it back to Visible.
            get { return (Visibility)GetValue(SeparatorVisibilityProperty); }
            set { SetValue(SeparatorVisibilityProperty, value); }
        }

        /// <summary>
        /// 通知画面表示文言 (上)
        /// </summary>
        public static readonly DependencyProperty TopDetailTextProperty =
            DependencyProperty.Register("TopDetailText", typeof(string), typeof(NotificationWindow), new PropertyMetadata(null));

        /// <summary>
        /// 通知画面表示文言 (上)
        /// </summary>
        public string TopDetailText
        {
            get { return (string)GetValue(TopDetailTextProperty); }
            set { SetValue(TopDetailTextProperty, value); }
        }

        /// <summary>
        /// 通知画面表示文言 (中)
        /// </summary>
        public static readonly DependencyProperty MidDetailTextProperty =
            DependencyProperty.Register("MidDetailText", typeof(string), typeof(NotificationWindow), new PropertyMetadata(null));

        /// <summary>
        /// 通知画面表示文言 (中)
        /// </summary>
        public string MidDetailText
        {
            get { return (string)GetValue(MidDetailTextProperty); }
            set { SetValue(MidDetailTextProperty, value); }
        }

        /// <summary>
        /// 通知画面表示文言 (下)
        /// </summary>
        public static readonly DependencyProperty BotDetailTextProperty =
            DependencyProperty.Register("BotDetailText", typeof(string), typeof(NotificationWindow), new PropertyMetadata(null));

        /// <summary>
        /// 通知画面表示文言 (下)
        /// </summary>
        public string BotDetailText
        {
            get { return (string)GetValue(BotDetailTextProperty); }
            set { SetValue(BotDetailTextProperty, value); }
        }


        /// <summary>
        /// ライブボタンの表示／非表示
        /// </summary>
        public static readonly DependencyProperty LiveBtnVisibilityProperty =
            DependencyProperty.Register("LiveBtnVisibility", typeof(Visibility), typeof(NotificationWindow), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// ライブボタンの表示／非表示
        /// </summary>
        public Visibility LiveBtnVisibility
        {
            // SetModeVisual collapses this value for several modes, whereas
            // SetLivePlayButtonVisible writes the Visibility of the LiveBtn control itself, so the
            // two are separate settings.
            get { return (Visibility)GetValue(LiveBtnVisibilityProperty); }
            set { SetValue(LiveBtnVisibilityProperty, value); }
        }

        /// <summary>
        /// 再生ボタンの表示／非表示
        /// </summary>
        public static readonly DependencyProperty PlayBtnVisibilityProperty =
            DependencyProperty.Register("PlayBtnVisibility", typeof(Visibility), typeof(NotificationWindow), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// 再生ボタンの表示／非表示
        /// </summary>
        public Visibility PlayBtnVisibility
        {
            get { return (Visibility)GetValue(PlayBtnVisibilityProperty); }
            set { SetValue(PlayBtnVisibilityProperty, value); }
        }

        /// <summary>
        /// 閉じるボタン文言
        /// </summary>
        public string CloseBtnContent
        {
            get { return (string)GetValue(CloseBtnContentProperty); }
            set { SetValue(CloseBtnContentProperty, value); }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        private static readonly DependencyProperty BackgroundColorProperty =
            DependencyProperty.Register("BackgroundColor", typeof(Brush), typeof(NotificationWindow), new PropertyMetadata(null));

        /// <summary>
        /// 背景色
        /// </summary>
        private Brush BackgroundColor
        {
            get { return (Brush)GetValue(BackgroundColorProperty); }
            set { SetValue(BackgroundColorProperty, value); }
        }

        /// <summary>
        /// 検索対象者の顔写真
        /// </summary>
        public BitmapImage SearchFaceImage
        {
            get { return (BitmapImage)GetValue(SearchFaceImageProperty); }
            set { SetValue(SearchFaceImageProperty, value); }
        }
        /// <summary>
        /// Registered without metadata, so its default value is null.
        /// </summary>
        public static readonly DependencyProperty SearchFaceImageProperty =
            DependencyProperty.Register("SearchFaceImage", typeof(BitmapImage), typeof(NotificationWindow));

        /// <summary>
        /// 照合対象の顔写真
        /// </summary>
        public BitmapImage RegistFaceImage
        {
            get { return (BitmapImage)GetValue(RegistFaceImageProperty); }
            set { SetValue(RegistFaceImageProperty, value); }
        }
        public static readonly DependencyProperty RegistFaceImageProperty =
            DependencyProperty.Register("RegistFaceImage", typeof(BitmapImage), typeof(NotificationWindow));


        /// <summary>
        /// 表示モード
        /// </summary>
        public NotificationMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        /// <summary>
        /// Mode is a plain field: assigning Mode alone changes no visuals, whereas SetModeVisual
        /// assigns it and applies the look. CloseBtn_Click, AdjustSize and ResizePluginAlarmPopup
        /// all read it.
        /// </summary>
        private NotificationMode _mode;


        /// <summary>
        /// 再生・ライブボタンの表示/非表示
        /// </summary>
        /// <param name="equipmentId">機器ID</param>
        /// <param name="cameraId">カメラID</param>
        /// <param name="isFourStreamMatch">4系統接続時かどうか</param>
        public void SetLivePlayButtonVisible(int equipmentId, int cameraId, bool isFourStreamMatch)
        {
            // This first block picks a base state from the play permission and
            // IsValidEquipmentAndCamera. The later checks can only hide buttons, never show them,
            // so none of them can undo a hide made earlier. CloseBtn is made visible in every
            // branch.
            if (PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_PLAY)
                && IsValidEquipmentAndCamera(equipmentId, cameraId))
            {
                // play 権限あり
                this.LiveBtn.Visibility = Visibility.Visible;
                this.PlayBtn.Visibility = Visibility.Visible;
                this.CloseBtn.Visibility = Visibility.Visible;
            }
            else if (!PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_PLAY)
                && IsValidEquipmentAndCamera(equipmentId, cameraId))
            {
                // play 権限なし
                this.LiveBtn.Visibility = Visibility.Visible;
                // Without play permission, only live viewing stays available.
                this.PlayBtn.Visibility = Visibility.Hidden;
                this.CloseBtn.Visibility = Visibility.Visible;
            }
            else
            {
                // 設置機器 ID・カメラ ID 不正
                this.LiveBtn.Visibility = Visibility.Hidden;
                // An equipment or camera the user cannot reach hides both buttons, and the type
                // and microphone checks below are skipped for it because they repeat the same
                // validity test.
                this.PlayBtn.Visibility = Visibility.Hidden;
                this.CloseBtn.Visibility = Visibility.Visible;
            }

            // レコーダー以外は再生しない、ネットワークマイクはライブ・再生しない
            if (IsValidEquipmentAndCamera(equipmentId, cameraId))
            {
                // EquipmentManager is asked for the value under the key "Type"; any result other
                // than "Recorder", including null, hides the play button.
                if ("Recorder" != EquipmentManager.Instance.GetInfo(equipmentId, "Type", null))
                {
                    this.PlayBtn.Visibility = Visibility.Hidden;
                }
                // A cameraId recognised as a network microphone hides both live and play,
                // overriding the permission result above.
                if (MicInfoManager.Instance.CheckNetworkMic(cameraId))
                {
                    this.LiveBtn.Visibility = Visibility.Hidden;
                    this.PlayBtn.Visibility = Visibility.Hidden;
                }
            }

            // The count text block is refreshed from the licence options each time the buttons are
            // set; this step does not depend on the ids.
            this.SetCountTextBlockVisibility();

            // 4系統接続未対応機種での表示/非表示
            if (!isFourStreamMatch)
            {
                // A false isFourStreamMatch hides both buttons last, whatever the permission, type
                // or microphone checks decided. Example: a valid recorder camera with play
                // permission still ends with only the close button showing.
                this.LiveBtn.Visibility = Visibility.Hidden;
                this.PlayBtn.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// 発生回数の表示／非表示を設定する
        /// </summary>
        public void SetCountTextBlockVisibility()
        {
            // The count is hidden when any one of these holds: the USERLOGGAIN option, a Reporting
            // constant of 1, or the FRT option. It is shown only when none of them holds.
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.USERLOGGAIN) ||
                ConstantManager.Instance.GetAsInt("Reporting") == 1 ||
                ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.FRT))
            {
                this.CountTextBlock.Visibility = Visibility.Hidden;
            }
            else
            {
                this.CountTextBlock.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// 通知画面表示文言をセットする
        /// </summary>
        /// <param name="title">タイトル文言</param>
        /// <param name="outline">概要</param>
        /// <param name="topDetail">機器名</param>
        /// <param name="midDetail">カメラ名</param>
        /// <param name="botDetail">発生時刻</param>
        public void SetDisplayMessage(string title, string outline, string topDetail, string midDetail, string botDetail, string remarks)
        {
            // Each argument overwrites its property, so passing null clears that field instead of
            // keeping the earlier text; remarks goes to RemarksText.
            this.NotificationTitle = title;
            this.OutlineText = outline;
            this.TopDetailText = topDetail;
            this.MidDetailText = midDetail;
            this.BotDetailText = botDetail;
            this.RemarksText = remarks;
        }

        /// <summary>
        /// 画面サイズ調整
        /// </summary>
        public void AdjustSize(double scale, double offsetTop, double offsetLeft, bool isFullScreen)
        {
            // 顔照合モードの場合
            if (this.Mode == NotificationMode.FaceMatching)
            {
                // Face matching uses the default width with the taller face-matching height; both
                // widths are 270, so scale 1.25 gives 337.5 × 412.5.
                this.Width = NOTIFICATION_WIDTH * scale;
                this.Height = NOTIFICATION_FM_HEIGHT * scale;
            }
            // Plugin ALM モードの場合
            else if (this.Mode == NotificationMode.PluginAlarm)
            {
                // Plugin-alarm height depends on whether plugin titles or images are set, so this
                // step passes the same scale to ResizePluginAlarmPopup.
                this.ResizePluginAlarmPopup(scale);
            }
            // Performance Check モードの場合
            else if (this.Mode == NotificationMode.PerformanceCheckCpu || this.Mode == NotificationMode.PerformanceCheckMem)
            {
                // CPU and memory checks get the 300 height here, for example 270 × 300 at scale 1.
                this.Width = NOTIFICATION_WIDTH * scale;
                this.Height = NOTIFICATION_PC_HEIGHT * scale;
            }
            else
            {
                // Every other mode, including PerformanceCheckReduceDrawing and TimeLineError,
                // gets 270 × 200 times the scale.
                this.Width = NOTIFICATION_WIDTH * scale;
                this.Height = NOTIFICATION_HEIGHT * scale;
            }

            // DPI 取得
            Point dpiScale = AdjustWindowLocationAssistant.GetDpiScale(this.Owner);
            // An owner in normal state outside full screen is placed by its own WPF bounds; a
            // maximised or minimised owner, or full-screen mode, uses the monitor instead. Owner
            // must be set, and the constructor assigns it only for a visible owner.
            if (this.Owner.WindowState == WindowState.Normal && !isFullScreen)
            {
                // Anchors the popup to the owner's bottom-right corner, inset by the offsets.
                // Example: owner Left 100, Width 1280, popup Width 270 and offsetLeft 10 give Left
                // = 100 + 1280 − 270 − 10 = 1100.
                this.Top = this.Owner.Top + this.Owner.Height - this.Height - offsetTop;
                this.Left = this.Owner.Left + this.Owner.Width - this.Width - offsetLeft;
            }
            else
            {
                // If the owner has no HwndSource, Top and Left are left as they were.
                var source = PresentationSource.FromVisual(this.Owner) as HwndSource;
                if (source != null)
                {
                    var ownerRect = WindowInfo.GetWindowRectangle(source.Handle);
                    System.Drawing.Rectangle screenRect;
                    if (isFullScreen)
                    {
                        // Full screen uses the whole bounds of the monitor under the owner's
                        // centre; otherwise the working area of that monitor, which excludes the
                        // taskbar, is used.
                        screenRect = Screen.GetBounds(new System.Drawing.Point(ownerRect.Left + ownerRect.Width / 2, ownerRect.Top + ownerRect.Height / 2));
                    }
                    else
                    {
                        screenRect = Screen.GetWorkingArea(new System.Drawing.Point(ownerRect.Left + ownerRect.Width / 2, ownerRect.Top + ownerRect.Height / 2));
                    }
                    // Screen coordinates are in pixels, so the right and bottom edges are divided
                    // by the DPI scale to get WPF units. Example: a working-area bottom of 1040 px
                    // at dpiScale.Y 1.25 is 832, so Top = 832 − 200 − offsetTop.
                    this.Top = (screenRect.Top + screenRect.Height) / dpiScale.Y - this.Height - offsetTop;
                    this.Left = (screenRect.Left + screenRect.Width) / dpiScale.X - this.Width - offsetLeft;
                }
            }
        }

        /// <summary>
        /// 画面サイズおよび位置調整
        /// </summary>
        /// <param name="position"></param>
        public void AdjustSize(PopupPosition position)
        {
            // Requires Owner to be a MasterWindow and DataContext to be an AsmWindowViewModel; the
            // explicit casts below throw InvalidCastException for other types.
            var ownerRect = GetOwnerRect();
            var scale = ((AsmWindowViewModel)this.DataContext).ScaleX;
            var isFullScreen = ((MasterWindow)this.Owner).IsFullscreenMode;
            // The current gaps between the popup's bottom-right corner and the owner rectangle
            // become the offsets, so the first overload resizes while keeping that gap. Example:
            // ownerRect.Bottom 1040, Top 830 and Height 200 give offsetTop 10.
            var offsetTop = ownerRect.Bottom - (this.Top + this.Height);
            var offsetLeft = ownerRect.Right - (this.Left + this.Width);

            // Applies the mode size at the owner's scale; the placement that follows then assigns
            // both coordinates from position.
            AdjustSize(scale, offsetTop, offsetLeft, isFullScreen);

            // 指定位置に応じて表示位置を決定する
            var x = this.Left;
            var y = this.Top;
            // PopupPosition is used as bit flags. With neither Left nor Right set, which includes
            // Default and Center, x is centred on the owner rectangle. Example: owner Left 0,
            // Width 1920 and popup Width 270 give x = (1920 − 270) / 2 = 825.
            if ((position & (PopupPosition.Left | PopupPosition.Right)) == 0)
            {
                x = ownerRect.Left + (ownerRect.Width - this.Width) / 2;
            }
            // The same rule applies vertically: with no Top or Bottom bit, y is centred.
            if ((position & (PopupPosition.Top | PopupPosition.Bottom)) == 0)
            {
                y = ownerRect.Top + (ownerRect.Height - this.Height) / 2;
            }
            // Edge bits then override the centred values. Right and Bottom are tested after Left
            // and Top, so a value carrying both opposite bits ends on the right or bottom edge.
            // Example: RightBottom 0x0C with ownerRect (0, 0, 1920, 1040) and size 270 × 200 gives
            // x 1650 and y 840.
            if ((position & PopupPosition.Left) != 0)
            {
                x = ownerRect.Left;
            }
            if ((position & PopupPosition.Top) != 0)
            {
                y = ownerRect.Top;
            }
            if ((position & PopupPosition.Right) != 0)
            {
                x = ownerRect.Right - this.Width;
            }
            if ((position & PopupPosition.Bottom) != 0)
            {
                y = ownerRect.Bottom - this.Height;
            }
            // Only when the position value changes and both coordinates differ from the current
            // ones is the window collapsed while Left and Top are assigned, with its former
            // visibility restored afterwards; otherwise the coordinates are set directly.
            if (position != Position && x != Left && y != Top)
            {
                var visibility = this.Visibility;
                this.Visibility = Visibility.Collapsed;
                this.Left = x;
                this.Top = y;
                this.Visibility = visibility;
            }
            else
            {
                this.Left = x;
                this.Top = y;
            }
            // Stored so the next call can compare the requested position with this one.
            Position = position;
        }

        /// <summary>
        /// 通知画面自動クローズ用のタイマーをスタート
        /// </summary>
        /// <param name="count">クローズするまでの時間(秒)</param>
        public void StartAutoCloseTimer(int count)
        {
            // Stops any running countdown first, so a call during a countdown restarts it from the
            // new count.
            this.StopAutoCloseTimer();

            // The timer is created once and reused, so the Tick handler is attached only once
            // however often the countdown restarts.
            if (this._autoCloseTimer == null)
            {
                this._autoCloseTimer = new System.Windows.Threading.DispatcherTimer();
                // One-second interval: each tick removes one second from _autoCloseTimerCount.
                this._autoCloseTimer.Interval = new TimeSpan(0, 0, 1);
                this._autoCloseTimer.Tick += new EventHandler(_autoCloseTimer_Tick);
            }
            // The close button text is not changed here; it first shows the remaining seconds
            // after the first tick. Clearing the timeout flag makes TimeoutClose reflect only this
            // countdown.
            this._autoCloseTimerCount = count;
            this._autoCloseTimerTimeout = false;
            this._autoCloseTimer.Start();
        }

        /// <summary>
        /// 通知画面自動クローズ用のタイマーを停止
        /// </summary>
        public void StopAutoCloseTimer()
        {
            // Does nothing when no timer exists yet. SetModeVisual and CloseBtn_Click call it, so
            // changing mode or pressing close ends a countdown.
            if (this._autoCloseTimer != null)
            {
                this._autoCloseTimer.Stop();
            }
        }

        /// <summary>
        /// 表示モードの種類
        /// </summary>
        public enum NotificationMode : int
        {
            /// <summary>イベント</summary>
            Event,
            /// <summary>アラーム</summary>
            Alarm,
            /// <summary>デモ</summary>
            Demo,
            /// <summary>顔照合対応</summary>
            FaceMatching,
            /// <summary>間引き録画推奨通知</summary>
            Thinning,
            /// <summary>滑らか再生+高速再生抑制通知</summary>
            SmoothPlayFastSuppression,
            /// <summary>ぼかし処理無効設定時通知</summary>
            PrivacyGuardOff,
            /// <summary>Plugin Alarm 通知用ポップアップ</summary>
            PluginAlarm,
            /// <summary>IO 負荷が推奨値以上 通知</summary>
            PerformanceCheckReduceDrawing,
            /// <summary>CPU 使用率が、設定された許容値以上 通知</summary>
            PerformanceCheckCpu,
            /// <summary>メモリ使用率が、設定された許容値以上 通知</summary>
            PerformanceCheckMem,
            /// <summary>タイムラインの取得時間が5分を超えたら応答なし通知</summary>
            TimeLineError
        }

        /// <summary>
        /// Disposeメソッドの実装
        /// </summary>
        public void Dispose()
        {
            // Only a loaded window has a source. The hook is removed before the source is
            // disposed, and a new delegate for the same static WndProc compares equal to the one
            // added in Window_Loaded, so RemoveHook finds it.
            if (_hwndSource != null)
            {
                _hwndSource.RemoveHook(new HwndSourceHook(WndProc));
                _hwndSource.Dispose();
            }
        }

        /// <summary> 通知画面 Event アイコン </summary>
        private static System.Windows.Media.Geometry IconPathDataEvent = Geometry.Parse("F1M11,16C11,16 11,19 11,19 11,19 14,19 14,19 14,19 14,16 14,16 14,16 11,16 11,16z M11,6C11,6 11,14 11,14 11,14 14,14 14,14 14,14 14,6 14,6 14,6 11,6 11,6z M12.5,2C18.299,2 23,6.701 23,12.5 23,18.299 18.299,23 12.5,23 6.701,23 2,18.299 2,12.5 2,6.701 6.701,2 12.5,2z");
        /// <summary> 通知画面 Alarm アイコン </summary>
        private static System.Windows.Media.Geometry IconPathDataAlarm = Geometry.Parse("F1M2,15C2,15 24,15 24,15 24,15 24,20 24,20 24,20 2,20 2,20 2,20 2,15 2,15z M9.989,2C9.989,2 16.011,2 16.011,2 18.497,2 20.512,3.969 20.512,6.398 20.512,6.398 22.012,12.994 22.012,12.994 22.012,13.041 4.125,13.238 4,13 4,13 5.488,6.398 5.488,6.398 5.488,3.969 7.503,2 9.989,2z");

         /// <summary> ボタンエリアの列幅 </summary>
        private GridLength _buttonAreaWidth = new GridLength(1, GridUnitType.Star);

        /// <summary> 通知画面 Event モードの 囲み枠背景色 </summary>
        private Brush _backgroundColorEvent = new SolidColorBrush(Color.FromRgb(251, 254, 116));

        /// <summary> 通知画面 Alarm モードの 囲み枠背景色 </summary>
        private Brush _backgroundColorAlarm = new SolidColorBrush(Color.FromRgb(240, 100, 97));

        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public NotificationWindow()
        {
            // Applies no mode and no owner; _maxCount stays 0, and AdjustSize needs Owner assigned
            // before it is used.
            InitializeComponent();
        }

        /// <summary>
        /// 引数付コンストラクタ
        /// </summary>
        /// <param name="owner">親画面</param>
        /// <param name="notificationMode">モードの指定</param>
        /// <param name="frameColor">フレームの色</param>
        public NotificationWindow(Window owner, NotificationMode notificationMode, string frameColor = null)
        {
            // InitializeComponent must run before SetModeVisual, which writes to named elements
            // such as IconPath, ButtonArea and FaceMatchingArea.
            InitializeComponent();

            // モード設定
            SetModeVisual(notificationMode, frameColor);

            // 親画面の指定があれば、オーナー指定を行う
            if (owner != null && owner.IsVisible)
            {
                // An owner that is null or not yet visible is not assigned, and its DataContext is
                // then not shared either.
                this.Owner = owner;
                this.DataContext = owner.DataContext;
            }
        }

        #endregion コンストラクタ

        /// <summary>
        /// 自動クローズ用のタイマーが動いた時の処理
        /// </summary>
        private void _autoCloseTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped before the tick is handled and restarted only while seconds
            // remain, so each interval is measured from the restart.
            if (_autoCloseTimer != null)
            {
                this._autoCloseTimer.Stop();

                // Example with count 3: the first two ticks leave 2 and 1 and update the close
                // button text, and the third tick reaches 0 and closes. A count of 0 or less
                // closes on the first tick, one second after the start.
                _autoCloseTimerCount--;

                if (_autoCloseTimerCount <= 0)
                {
                    _autoCloseTimerTimeout = true;
                    // The timeout flag is set before the close handler runs, so TimeoutClose is
                    // already true when the window hides or closes. A null RoutedEventArgs is
                    // passed because the handler does not read it.
                    CloseBtn_Click(sender, null);
                }
                else
                {
                    // The remaining seconds are passed to string.Format together with the
                    // NOTIFICATION_WINDOW_AUTO_CLOSE resource.
                    this.CloseBtnContent = string.Format(Properties.Resources.NOTIFICATION_WINDOW_AUTO_CLOSE, _autoCloseTimerCount);
                    this._autoCloseTimer.Start();
                }
            }
        }

        /// <summary>
        /// 自動クローズ用のタイマー
        /// </summary>
        private DispatcherTimer _autoCloseTimer;     // 表示自動クローズ用


        /// <summary>
        /// 表示自動クローズ用のタイマーの残り秒数(0でタイムアウト)
        /// </summary>
        private int _autoCloseTimerCount;


        /// <summary>
        /// 自動クローズされたかどうかのフラグ
        /// </summary>
        private bool _autoCloseTimerTimeout;

        /// <summary>
        /// 発生回数の上限値
        /// </summary>
        private int _maxCount;

        /// <summary>
        /// 発生回数の表示用文字列
        /// </summary>
        private string _maxCountString;

        /// <summary>
        /// 自動クローズされたかどうかの取得・設定
        /// </summary>
        public bool TimeoutClose
        {
            // True after a countdown reaches zero. StartAutoCloseTimer clears it, and a manual
            // click on the close button leaves it unchanged.
            get { return _autoCloseTimerTimeout; }
            set { _autoCloseTimerTimeout = value; }
        }

        /// <summary>
        /// ウィンドウ表示順序
        /// </summary>
        public PopupOrder Order
        {
            get { return _order; }
            set { _order = value; }
        }
        /// <summary>
        /// Only stored by this class; none of the methods here read it.
        /// </summary>
        private PopupOrder _order;

        /// <summary>
        /// ウィンドウ表示順序
        /// </summary>
        public enum PopupOrder : int
        {
            /// <summary>最前面</summary>
            First,
            /// <summary>最前面の後ろ</summary>
            Second
        }

        #region Window操作

        /// <summary>
        /// 初回表示時にシステムイベントのフックを設定
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var window = sender as Window;
            if (window != null)
            {
                // The window's HwndSource exists only once the window has been shown, so it is
                // fetched in the Loaded handler and not in the constructor.
                _hwndSource = PresentationSource.FromVisual(window) as HwndSource;
                var target = _hwndSource.CompositionTarget;
                // Switches this window's composition target to software-only rendering when it is
                // not in that mode already.
                if (target.RenderMode != System.Windows.Interop.RenderMode.SoftwareOnly)
                {
                    target.RenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;   // 再描画バグ対応
                }
                // From here on, each message to this window passes through WndProc first.
                _hwndSource.AddHook(new HwndSourceHook(WndProc));
            }
        }

        /// <summary>
        /// WindowProcedure
        /// </summary>
        private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Only WM_SYSCOMMAND is inspected; every other message passes through with handled
            // left false.
            switch (msg)
            {
                case WM_SYSCOMMAND:
                    // The low four bits of the command are masked off, so any wParam from 0xF010
                    // to 0xF01F matches SC_MOVE and is marked handled.
                    if ((wParam.ToInt32() & SC_MASK) == SC_MOVE)
                    {
                        // ウィンドウ移動は抑止する
                        handled = true;
                    }
                    break;
            }
            // Zero is returned in every case; only the handled flag decides whether default
            // processing is skipped.
            return IntPtr.Zero;
        }
        #endregion

        /// <summary>
        /// 閉じるボタン押下時の処理
        /// </summary>
        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            // Ends the countdown so no further ticks run after the window is dismissed.
            StopAutoCloseTimer();

            // Demo and the CPU and memory checks close the window for good; every other mode only
            // hides it, so the same instance, with its count and texts, can be shown again.
            if (this._mode == NotificationMode.Demo ||
                this._mode == NotificationMode.PerformanceCheckCpu ||
                this._mode == NotificationMode.PerformanceCheckMem)
            {
                // デモ・性能チェックモードの場合は画面を閉じる
                this.Close();
            }
            else
            {
                //複数出力しないためにVisibleをHiddenに
                this.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// モードに応じた表示に変更する
        /// </summary>
        public void SetModeVisual(NotificationMode notificationMode, string frameColor = null)
        {
            // The mode is stored before the switch, so the plugin-alarm resets at the end already
            // see the new mode and ResizePluginAlarmPopup returns early for them.
            this._mode = notificationMode;

            // Each case sets its own subset of properties, and whatever a case leaves out keeps
            // its earlier value, such as the live/play visibility in the alarm case or the title
            // and icon in the demo case. TimeLineError has no case, so for it only the stored mode
            // and the plugin-alarm fields change.
            switch (notificationMode)
            {
                // イベント
                case NotificationMode.Event:
                    this.NotificationTitle = Properties.Resources.NOTIFICATION_WINDOW_EVENT;
                    this.IconPath.Data = IconPathDataEvent;
                    this.BackgroundColor = _backgroundColorEvent;
                    this.LiveBtnVisibility = Visibility.Collapsed;
                    this.PlayBtnVisibility = Visibility.Collapsed;
                    this.CloseBtnContent = Properties.Resources.NOTIFICATION_WINDOW_0003;
                    this.StopAutoCloseTimer();
                    // Both button columns get one star each, so they share the button area
                    // equally.
                    this.ButtonArea.ColumnDefinitions[0].Width = _buttonAreaWidth;
                    this.ButtonArea.ColumnDefinitions[1].Width = _buttonAreaWidth;
                    // Event-type modes cap the displayed count at 2000 and alarm-type modes at
                    // 1000; Demo and the CPU and memory checks keep the previous limit.
                    this._maxCount = NotificationWindow.MAX_TROUBLE_COUNT;
                    this._maxCountString = NotificationWindow.DIS_TROUBLE_COUNT;
                    this.Height = NOTIFICATION_HEIGHT;
                    this.Width = NOTIFICATION_WIDTH;
                    this.FaceMatchingArea.Visibility = Visibility.Collapsed;
                    this.FaceCategoryArea.Visibility = Visibility.Collapsed;
                    this.isAgainMessageCheckBox.Visibility = Visibility.Collapsed;
                    break;
                // PC：再生画像の描画負荷(IO負荷)が推奨値以上の場合のポップアップ
                case NotificationMode.PerformanceCheckReduceDrawing:
                    // Matches Event except that CloseBtnContent and any running countdown are left
                    // as they were.
                    this.ButtonArea.ColumnDefinitions[0].Width = _buttonAreaWidth;
                    this.ButtonArea.ColumnDefinitions[1].Width = _buttonAreaWidth;
                    this.NotificationTitle = Properties.Resources.NOTIFICATION_WINDOW_EVENT;
                    this.IconPath.Data = IconPathDataEvent;
                    this.BackgroundColor = _backgroundColorEvent;
                    this.LiveBtnVisibility = Visibility.Collapsed;
                    this.PlayBtnVisibility = Visibility.Collapsed;
                    this._maxCount = NotificationWindow.MAX_TROUBLE_COUNT;
                    this._maxCountString = NotificationWindow.DIS_TROUBLE_COUNT;
                    this.Height = NOTIFICATION_HEIGHT;
                    this.Width = NOTIFICATION_WIDTH;
                    this.FaceMatchingArea.Visibility = Visibility.Collapsed;
                    this.FaceCategoryArea.Visibility = Visibility.Collapsed;
                    this.isAgainMessageCheckBox.Visibility = Visibility.Collapsed;
                    break;
                // アラーム
                case NotificationMode.Alarm:
                    // Alarm does not touch LiveBtnVisibility or PlayBtnVisibility, so those keep
                    // earlier values; SetLivePlayButtonVisible sets the button controls
                    // themselves.
                    this.NotificationTitle = Properties.Resources.NOTIFICATION_WINDOW_ALARM;
                    this.IconPath.Data = IconPathDataAlarm;
                    this.BackgroundColor = _backgroundColorAlarm;
                    this.CloseBtnContent = Properties.Resources.NOTIFICATION_WINDOW_0003;
                    this.StopAutoCloseTimer();
                    this.ButtonArea.ColumnDefinitions[0].Width = _buttonAreaWidth;
                    this.ButtonArea.ColumnDefinitions[1].Width = _buttonAreaWidth;
                    this._maxCount = NotificationWindow.MAX_ALARM_COUNT;
                    this._maxCountString = NotificationWindow.DIS_ALARM_COUNT;
                    this.Height = NOTIFICATION_HEIGHT;
                    this.Width = NOTIFICATION_WIDTH;
                    this.FaceMatchingArea.Visibility = Visibility.Collapsed;
                    this.FaceCategoryArea.Visibility = Visibility.Collapsed;
                    this.isAgainMessageCheckBox.Visibility = Visibility.Collapsed;
                    break;
                // デモ
                case NotificationMode.Demo:
                    // Demo uses a new white brush, collapses the separator and shows the
                    // LR_POPUP_MEGGASE resource as wrapped top text; title, icon and count limit
                    // are not changed.
                    this.BackgroundColor = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                    this.SeparatorVisibility = Visibility.Collapsed;
                    this.LiveBtnVisibility = Visibility.Collapsed;
                    this.PlayBtnVisibility = Visibility.Collapsed;
                    this.CloseBtnContent = Properties.Resources.NOTIFICATION_WINDOW_0003;
                    this.StopAutoCloseTimer();
                    this.ButtonArea.ColumnDefinitions[0].Width = _buttonAreaWidth;
                    this.ButtonArea.ColumnDefinitions[1].Width = _buttonAreaWidth;
                    this.TopDetailTextBlock.TextWrapping = TextWrapping.Wrap;
                    this.TopDetailText = Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.MainAPResource.LR_POPUP_MEGGASE;
                    this.Height = NOTIFICATION_HEIGHT;
                    this.Width = NOTIFICATION_WIDTH;
                    this.FaceMatchingArea.Visibility = Visibility.Collapsed;
                    this.FaceCategoryArea.Visibility = Visibility.Collapsed;
                    this.isAgainMessageCheckBox.Visibility = Visibility.Collapsed;
                    break;
                // 顔照合対応
                case NotificationMode.FaceMatching:
                    // Face matching clears the title, reuses the alarm background and count limit,
                    // and together with the face-category area is the only mode that shows the
                    // face areas; the icon is left as it was.
                    this.NotificationTitle = "";
                    this.BackgroundColor = _backgroundColorAlarm;
                    this.CloseBtnContent = Properties.Resources.NOTIFICATION_WINDOW_0003;
                    this.StopAutoCloseTimer();
                    this.ButtonArea.ColumnDefinitions[0].Width = _buttonAreaWidth;
                    this.ButtonArea.ColumnDefinitions[1].Width = _buttonAreaWidth;
                    this._maxCount = NotificationWindow.MAX_ALARM_COUNT;
                    this._maxCountString = NotificationWindow.DIS_ALARM_COUNT;
                    this.Height = NOTIFICATION_FM_HEIGHT;
                    this.Width = NOTIFICATION_WIDTH;
                    this.FaceMatchingArea.Visibility = Visibility.Visible;
                    this.FaceCategoryArea.Visibility = Visibility.Visible;
                    this.isAgainMessageCheckBox.Visibility = Visibility.Collapsed;
                    break;
                // 滑らか再生+高速再生抑制対応
                case NotificationMode.SmoothPlayFastSuppression:
                // 間引き録画推奨対応
                case NotificationMode.Thinning:
                // ぼかし処理無効設定時通知対応
                case NotificationMode.PrivacyGuardOff:

                    #region イベントと同設定
                    // These three modes share every Event setting except that they show
                    // isAgainMessageCheckBox.
                    this.NotificationTitle = Properties.Resources.NOTIFICATION_WINDOW_EVENT;
                    this.IconPath.Data = IconPathDataEvent;
                    this.BackgroundColor = _backgroundColorEvent;
                    this.LiveBtnVisibility = Visibility.Collapsed;
                    this.PlayBtnVisibility = Visibility.Collapsed;
                    this.CloseBtnContent = Properties.Resources.NOTIFICATION_WINDOW_0003;
                    this.StopAutoCloseTimer();
                    this.ButtonArea.ColumnDefinitions[0].Width = _buttonAreaWidth;
                    this.ButtonArea.ColumnDefinitions[1].Width = _buttonAreaWidth;
                    this._maxCount = NotificationWindow.MAX_TROUBLE_COUNT;
                    this._maxCountString = NotificationWindow.DIS_TROUBLE_COUNT;
                    this.Height = NOTIFICATION_HEIGHT;
                    this.Width = NOTIFICATION_WIDTH;
                    this.FaceMatchingArea.Visibility = Visibility.Collapsed;
                    this.FaceCategoryArea.Visibility = Visibility.Collapsed;
                    // Only these three notice modes make the checkbox visible; every other case
                    // collapses it.
                    this.isAgainMessageCheckBox.Visibility = Visibility.Visible;
                    #endregion
                    break;
                case NotificationMode.PluginAlarm:
                    this.NotificationTitle = string.Empty;
                    this.IconPath.Data = null;
                    // frameColor goes through TextToColor, so a null or unparsable value falls
                    // back to the same RGB (240, 100, 97) as the alarm background.
                    this.BackgroundColor = new SolidColorBrush(this.TextToColor(frameColor));
                    this.CloseBtnContent = Properties.Resources.NOTIFICATION_WINDOW_0003;
                    this.StopAutoCloseTimer();
                    this.ButtonArea.ColumnDefinitions[0].Width = _buttonAreaWidth;
                    this.ButtonArea.ColumnDefinitions[1].Width = _buttonAreaWidth;
                    this._maxCount = NotificationWindow.MAX_ALARM_COUNT;
                    this._maxCountString = NotificationWindow.DIS_ALARM_COUNT;
                    // Sized at scale 1 according to the plugin titles and images currently set; a
                    // later AdjustSize applies the owner's scale.
                    this.ResizePluginAlarmPopup();
                    this.FaceMatchingArea.Visibility = Visibility.Collapsed;
                    this.FaceCategoryArea.Visibility = Visibility.Collapsed;
                    this.isAgainMessageCheckBox.Visibility = Visibility.Collapsed;
                    break;
                // Performance Check
                case NotificationMode.PerformanceCheckCpu:
                // CPU and memory share one case: RGB (240, 130, 15) background, the performance
                // title, a collapsed separator and live/play, and the same wrapped top text as
                // Demo. The 270 × 200 size set here becomes 270 × 300 times scale once AdjustSize
                // runs.
                case NotificationMode.PerformanceCheckMem:
                    this.ButtonArea.ColumnDefinitions[0].Width = _buttonAreaWidth;
                    this.ButtonArea.ColumnDefinitions[1].Width = _buttonAreaWidth;
                    this.NotificationTitle = Properties.Resources.NOTIFICATION_WINDOW_PERFORMANCE;
                    this.IconPath.Data = IconPathDataEvent;
                    this.BackgroundColor = new SolidColorBrush(Color.FromRgb(240, 130, 15));
                    this.SeparatorVisibility = Visibility.Collapsed;
                    this.LiveBtnVisibility = Visibility.Collapsed;
                    this.PlayBtnVisibility = Visibility.Collapsed;
                    this.TopDetailTextBlock.TextWrapping = TextWrapping.Wrap;
                    this.TopDetailText = Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.MainAPResource.LR_POPUP_MEGGASE;
                    this.Height = NOTIFICATION_HEIGHT;
                    this.Width = NOTIFICATION_WIDTH;
                    this.FaceMatchingArea.Visibility = Visibility.Collapsed;
                    this.FaceCategoryArea.Visibility = Visibility.Collapsed;
                    this.isAgainMessageCheckBox.Visibility = Visibility.Collapsed;
                    break;
            }

            // Leaving plugin-alarm mode clears its four info fields; each setter calls
            // ResizePluginAlarmPopup, which returns at once because _mode already holds the new
            // mode.
            if(notificationMode != NotificationMode.PluginAlarm)
            {
                PluginAlarmInfoTitle1 = null;
                PluginAlarmInfoImage1 = null;
                PluginAlarmInfoTitle2 = null;
                PluginAlarmInfoImage2 = null;
            }
        }

        /// <summary>
        /// 再生・ライブ可能な設置機器 ID・カメラ ID か
        /// </summary>
        /// <param name="equipmentId"></param>
        /// <param name="cameraId"></param>
        /// <returns></returns>
        private static bool IsValidEquipmentAndCamera(int equipmentId, int cameraId)
        {
            // 機器情報があり、ログオンユーザーが参照可能な機器・カメラかチェック
            if (EquipmentManager.IsValidEquipmentId(equipmentId)
                && EquipmentManager.GetCameraKeyFromId(equipmentId, cameraId) != null
                && PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains((int)SearchCategory.EQUIPMENT, equipmentId)
                && PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains((int)SearchCategory.CAMERA, cameraId))
            {
                // True only when the equipment id is known, the camera id maps to a key under it,
                // and the logged-on user's camera partition allows both ids; the checks
                // short-circuit in that order.
                return true;
            }
            return false;
        }

        /// <summary>
        /// PluginAlarm 通知画面のリサイズ
        /// </summary>
        private void ResizePluginAlarmPopup(double scale = 1)
        {
            // This guard lets the property setters and AdjustSize call the method in any mode
            // without resizing outside plugin-alarm mode.
            if (this._mode != NotificationMode.PluginAlarm)
            {
                return;
            }

            // Any one non-empty title or non-null image selects the tall layout and shows the
            // plugin area. Example at scale 1.5: with such content the size is 405 × 495, without
            // it 405 × 300.
            if (!string.IsNullOrEmpty(PluginAlarmInfoTitle1) ||
                !string.IsNullOrEmpty(PluginAlarmInfoTitle2) ||
                PluginAlarmInfoImage1 != null ||
                PluginAlarmInfoImage2 != null)
            {
                this.Width = NOTIFICATION_PA_WIDTH * scale;
                this.Height = NOTIFICATION_PA_HEIGHT * scale;
                // 顔照合と同サイズ
                this.PluginAlarmArea.Visibility = Visibility.Visible;
            }
            else
            {
                this.Width = NOTIFICATION_PA_WIDTH * scale;
                this.Height = NOTIFICATION_HEIGHT * scale;
                this.PluginAlarmArea.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// テキストを色に変換
        /// </summary>
        /// <param name="colorText">ex.) #RRGGBB or Blue(Color.Name)</param>
        /// <returns>色</returns>
        private System.Windows.Media.Color TextToColor(string colorText)
        {
            try
            {
                byte r, g, b;
                // Only '#' followed by exactly six hex digits, in either letter case, is read as
                // RGB; short '#RGB' or eight-digit forms fall to the colour-name branch.
                var match = System.Text.RegularExpressions.Regex.Match(colorText, @"^#([a-f0-9]{2})([a-f0-9]{2})([a-f0-9]{2})$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (match.Success)
                {
                    // Each pair is parsed in base 16, so "#FF8000" gives r 255, g 128 and b 0;
                    // alpha is always 255 because FromRgb is used.
                    r = Convert.ToByte(match.Groups[1].Value, 16);
                    g = Convert.ToByte(match.Groups[2].Value, 16);
                    b = Convert.ToByte(match.Groups[3].Value, 16);
                }
                else
                {
                    // Names such as "Blue" resolve through System.Drawing; an unknown name yields
                    // a colour whose components are all zero, so it becomes black and does not
                    // reach the catch.
                    var color = System.Drawing.Color.FromName(colorText);
                    r = color.R; g = color.G; b = color.B;
                }
                return System.Windows.Media.Color.FromRgb(r, g, b);
            }
            catch
            {
                // Reached when colorText is null, because Regex.Match throws
                // ArgumentNullException; returns the same RGB as the alarm background.
                return System.Windows.Media.Color.FromRgb(240, 100, 97);
            }
        }

        /// <summary>
        /// オーナーの矩形を返す
        /// </summary>
        private System.Drawing.Rectangle GetOwnerRect()
        {
            // Starts from the owner's WPF bounds truncated to whole numbers; this value is
            // returned unchanged for a normal, non-full-screen owner or when no HwndSource is
            // available.
            System.Drawing.Rectangle ownerRect = new System.Drawing.Rectangle((int)this.Owner.Left, (int)this.Owner.Top, (int)this.Owner.Width, (int)this.Owner.Height);
            // The cast runs on every call, so the owner must be a MasterWindow even in normal
            // state.
            var isFullScreen = ((MasterWindow)this.Owner).IsFullscreenMode;
            if (this.Owner.WindowState != WindowState.Normal || isFullScreen)
            {
                var source = PresentationSource.FromVisual(this.Owner) as HwndSource;
                if (source != null)
                {
                    // オーナーウィンドウ(座標系はWindow座標系であることに注意)
                    var windowRect = WindowInfo.GetWindowRectangle(source.Handle);
                    // DPI
                    var dpiScale = AdjustWindowLocationAssistant.GetDpiScale(this.Owner);

                    // モニター(座標系はModel座標系であることに注意)
                    if (isFullScreen)
                    {
                        // Picks the monitor under the owner's centre, using full bounds in full
                        // screen and the working area otherwise, as the first AdjustSize overload
                        // does.
                        ownerRect = Screen.GetBounds(new System.Drawing.Point(windowRect.Left + windowRect.Width / 2, windowRect.Top + windowRect.Height / 2));
                    }
                    else
                    {
                        ownerRect = Screen.GetWorkingArea(new System.Drawing.Point(windowRect.Left + windowRect.Width / 2, windowRect.Top + windowRect.Height / 2));
                    }
                    // Pixel values are divided by the DPI scale and truncated; for example, a 1920
                    // × 1080 monitor at scale 1.5 becomes 1280 × 720, the same units as the
                    // popup's Left, Top, Width and Height.
                    ownerRect.X = (int)(ownerRect.X / dpiScale.X);
                    ownerRect.Y = (int)(ownerRect.Y / dpiScale.Y);
                    ownerRect.Width = (int)(ownerRect.Width / dpiScale.X);
                    ownerRect.Height = (int)(ownerRect.Height / dpiScale.Y);
                }
            }
            // AdjustSize(PopupPosition) uses this rectangle both to derive the offsets and to
            // place the popup at an edge or the centre.
            return ownerRect;
        }

        /// <summary>
        /// 表示位置一覧
        /// </summary>
        public enum PopupPosition : int
        {
            /// <summary>デフォルトの位置</summary>
            Default = 0,
            /// <summary>左</summary>
            Left = 0x01,
            /// <summary>上</summary>
            Top = 0x02,
            /// <summary>右</summary>
            Right = 0x04,
            /// <summary>下</summary>
            Bottom = 0x08,
            /// <summary>左上</summary>
            LeftTop = 0x03,
            /// <summary>左下</summary>
            LeftBottom = 0x09,
            /// <summary>右上</summary>
            RightTop = 0x06,
            /// <summary>右下</summary>
            RightBottom = 0x0C,
            /// <summary>中央</summary>
            Center = 0x10
        }

        public static readonly DependencyProperty CategoryTextProperty =
            DependencyProperty.Register("CategoryText", typeof(string), typeof(NotificationWindow));

        public string CategoryText
        {
            get { return (string)GetValue(CategoryTextProperty); }
            set { SetValue(CategoryTextProperty, value); }
        }
        /// <summary>
        /// 分類背景色
        /// </summary>
        private static readonly DependencyProperty CategoryColorProperty =
            DependencyProperty.Register("CategoryColor", typeof(Brush), typeof(NotificationWindow));

        /// <summary>
        /// 分類背景色
        /// </summary>
        public Brush CategoryColor
        {
            get { return (Brush)GetValue(CategoryColorProperty); }
            set
            {
                SetValue(CategoryColorProperty, value);
                // The visibility follows this setter only; a value applied through SetValue or a
                // binding bypasses the wrapper and leaves CategoryColorVisibility unchanged.
                // Assigning null collapses the colour area.
                CategoryColorVisibility = (value == null) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// 備考文言
        /// </summary>
        public static readonly DependencyProperty RemarksTextProperty =
            DependencyProperty.Register(
                "RemarksText", typeof(string), typeof(NotificationWindow), new PropertyMetadata(null));

        /// <summary>
        /// 備考文言
        /// </summary>
        public string RemarksText
        {
            get { return (string)GetValue(RemarksTextProperty); }
            set { SetValue(RemarksTextProperty, value); }
        }

        /// <summary>
        /// Defaults to Visible, so the category colour area shows until CategoryColor is assigned
        /// null.
        /// </summary>
        private static readonly DependencyProperty CategoryColorVisibilityProperty =
            DependencyProperty.Register("CategoryColorVisibility", typeof(Visibility), typeof(NotificationWindow),new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// 分類背景色の表示／非表示
        /// </summary>
        public Visibility CategoryColorVisibility
        {
            get { return (Visibility)GetValue(CategoryColorVisibilityProperty); }
            set { SetValue(CategoryColorVisibilityProperty, value); }
        }

        #region Plugin Alarm 用プロパティ
        public string PluginAlarmInfoTitle1
        {
            get { return (string)GetValue(PluginAlarmInfoTitle1Property); }
            // Each plugin-alarm title and image setter stores the value and then calls
            // ResizePluginAlarmPopup at scale 1, so in plugin-alarm mode assigning any of them can
            // switch between the 200 and 330 heights and replaces a scaled size set earlier by
            // AdjustSize.
            set { SetValue(PluginAlarmInfoTitle1Property, value); ResizePluginAlarmPopup(); }
        }
        public static readonly DependencyProperty PluginAlarmInfoTitle1Property = DependencyProperty.Register(
            "PluginAlarmInfoTitle1", typeof(string), typeof(NotificationWindow), new PropertyMetadata(null));

        public string PluginAlarmInfoTitle2
        {
            get { return (string)GetValue(PluginAlarmInfoTitle2Property); }
            set { SetValue(PluginAlarmInfoTitle2Property, value); ResizePluginAlarmPopup(); }
        }
        public static readonly DependencyProperty PluginAlarmInfoTitle2Property = DependencyProperty.Register(
            "PluginAlarmInfoTitle2", typeof(string), typeof(NotificationWindow), new PropertyMetadata(null));

        public System.Windows.Media.Imaging.BitmapImage PluginAlarmInfoImage1
        {
            get { return (System.Windows.Media.Imaging.BitmapImage)GetValue(PluginAlarmInfoImage1Property); }
            set { SetValue(PluginAlarmInfoImage1Property, value); ResizePluginAlarmPopup(); }
        }
        public static readonly DependencyProperty PluginAlarmInfoImage1Property = DependencyProperty.Register(
            "PluginAlarmInfoImage1", typeof(System.Windows.Media.Imaging.BitmapImage), typeof(NotificationWindow), new PropertyMetadata(null));

        public System.Windows.Media.Imaging.BitmapImage PluginAlarmInfoImage2
        {
            get { return (System.Windows.Media.Imaging.BitmapImage)GetValue(PluginAlarmInfoImage2Property); }
            set { SetValue(PluginAlarmInfoImage2Property, value); ResizePluginAlarmPopup(); }
        }
        public static readonly DependencyProperty PluginAlarmInfoImage2Property = DependencyProperty.Register(
            "PluginAlarmInfoImage2", typeof(System.Windows.Media.Imaging.BitmapImage), typeof(NotificationWindow), new PropertyMetadata(null));
        #endregion
        /// <summary>
        /// 閉じるボタン文言
        /// </summary>
        public static readonly DependencyProperty CloseBtnContentProperty =
            DependencyProperty.Register("CloseBtnContent", typeof(string), typeof(NotificationWindow), new PropertyMetadata(null));

        /// <summary>
        /// 表示位置情報
        /// </summary>
        public NotificationWindow.PopupPosition Position { get; set; }
        #endregion
    }
}
