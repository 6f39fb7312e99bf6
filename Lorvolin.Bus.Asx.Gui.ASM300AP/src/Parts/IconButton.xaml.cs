/*
 * Implements an icon button for a camera or other map item: it shows a normal, alarm, error and
 * overlay image, blinks while an alarm is raised, places its caption so the caption stays inside
 * the parent area, and turns context menu choices into bubbling routed events. The direction items
 * share one pattern: a `_lock` guard, then `CheckStateChange` so that only the chosen item stays
 * checked, then the matching event. The `IsAlarm` and `IsError` setters both end in
 * `SetResetIconState`, which enables `ReturnIcon` while either flag is set. Template parts are
 * looked up by name on each call, and work that needs measured sizes is queued on the dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts
{
    /// <summary>
    /// IconButton.xaml の相互作用ロジック
    /// </summary>
    public partial class IconButton : Button
    {
        /// <summary>
        /// コントロール間のクリックイベントの移動を禁止するフラグ
        /// </summary>
        private bool _lock = false;

        #region メディアケースに表示されるアイコンのプロパティ
        /// <summary>
        /// 通常アイコン
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(Button), new PropertyMetadata(null));

        /// <summary>
        /// アラーム時のアイコン
        /// </summary>
        public static readonly DependencyProperty AlarmIconProperty =
            DependencyProperty.Register("AlarmIcon", typeof(BitmapImage), typeof(Button), new PropertyMetadata(null));

        /// <summary>
        /// オーバーレイアイコン
        /// </summary>
        public static readonly DependencyProperty OverlayIconProperty =
            DependencyProperty.Register("OverlayIcon", typeof(BitmapImage), typeof(Button), new PropertyMetadata(null));

        /// <summary>
        /// オーバーレイアラームアイコン
        /// </summary>
        public static readonly DependencyProperty OverlayAlarmIconProperty =
            DependencyProperty.Register("OverlayAlarmIcon", typeof(BitmapImage), typeof(Button), new PropertyMetadata(null));

        /// <summary>
        /// エラー時のアイコン
        /// </summary>
        public static readonly DependencyProperty ErrorIconProperty =
            DependencyProperty.Register("ErrorIcon", typeof(BitmapImage), typeof(Button), new PropertyMetadata(null));

        /// <summary>
        /// 通常アイコンのプロパティ
        /// </summary>
        public BitmapImage Icon
        {
            get { return (BitmapImage)GetValue(IconProperty); }
            // Within this class only `SetIcon` assigns the normal image, so `IsOriginal` is
            // updated in the same call whenever `Icon` changes.
            private set { SetValue(IconProperty, value); }
        }

        /// <summary>
        /// アラーム時のアイコンのプロパティ
        /// </summary>
        public BitmapImage AlarmIcon
        {
            get { return (BitmapImage)GetValue(AlarmIconProperty); }
            set { SetValue(AlarmIconProperty, value); }
        }

        /// <summary>
        /// オーバーレイアイコンのプロパティ
        /// </summary>
        public BitmapImage OverlayIcon
        {
            get { return (BitmapImage)GetValue(OverlayIconProperty); }
            // `OverlayIcon` and `OverlayAlarmIcon` are filled as a pair by `SetOverlayIcon`, which
            // clears both to null when no overlay case applies.
            set { SetValue(OverlayIconProperty, value); }
        }

        /// <summary>
        /// オーバーレイアラームアイコンのプロパティ
        /// </summary>
        public BitmapImage OverlayAlarmIcon
        {
            get { return (BitmapImage)GetValue(OverlayAlarmIconProperty); }
            set { SetValue(OverlayAlarmIconProperty, value); }
        }

        /// <summary>
        /// エラー時のアイコンのプロパティ
        /// </summary>
        public BitmapImage ErrorIcon
        {
            get { return (BitmapImage)GetValue(ErrorIconProperty); }
            set { SetValue(ErrorIconProperty, value); }
        }

        /// <summary>
        /// アラームの有無を取得または設定する
        /// </summary>
        public static readonly DependencyProperty IsAlarmProperty =
            DependencyProperty.Register("IsAlarm", typeof(bool), typeof(Button), new PropertyMetadata(false));

        /// <summary>
        /// The side effects of this property live only in its CLR setter; a WPF binding, a style or
        /// a direct `SetValue` on `IsAlarmProperty` changes the stored value without starting the
        /// blink, clearing it or updating `ReturnIcon`.
        /// </summary>
        public bool IsAlarm
        {
            get { return (bool)GetValue(IsAlarmProperty); }
            set
            {
                // The value is compared with the stored one first, so setting the same value twice
                // neither restarts the blink storyboards nor clears them again.
                if ((bool)GetValue(IsAlarmProperty) != value)
                {
                    SetValue(IsAlarmProperty, value);
                    // When true, the alarm images start to blink, and so does the border rectangle
                    // for an original icon. When false, those animations are stopped and the
                    // images and border are hidden.
                    if (value)
                    {
                        //アラーム
                        FlashedAlarmIcon();
                    }
                    else
                    {
                        //アラーム解除
                        ClearIconBackground();
                    }
                    // Runs after the new value is stored, because `SetResetIconState` reads
                    // `IsAlarm` and `IsError` back from their properties to decide the state of
                    // `ReturnIcon`.
                    SetResetIconState();
                }
            }
        }

        /// <summary>
        /// エラーの有無を取得または設定する
        /// </summary>
        public static readonly DependencyProperty IsErrorProperty =
           DependencyProperty.Register("IsError", typeof(bool), typeof(Button), new PropertyMetadata(false));

        public bool IsError
        {
            get { return (bool)GetValue(IsErrorProperty); }
            set
            {
                // In this class, `IsError` only affects whether `ReturnIcon` is enabled; it starts
                // no animation. Like `IsAlarm`, its setter logic runs only through this CLR setter
                // and only when the value actually changes.
                if ((bool)GetValue(IsErrorProperty) != value)
                {
                    SetValue(IsErrorProperty, value);
                    SetResetIconState();
                }
            }
        }

        /// <summary>
        /// 通常アイコンの角度
        /// </summary>
        public static readonly DependencyProperty IconAngleProperty =
            DependencyProperty.Register("IconAngle", typeof(double), typeof(Button), new PropertyMetadata(0.0));

        /// <summary>
        /// 通常アイコンのスケール
        /// </summary>
        public static readonly DependencyProperty IconScaleProperty =
            DependencyProperty.Register("IconScale", typeof(double), typeof(Button), new PropertyMetadata(0.0));

        /// <summary>
        /// 通常アイコンの角度
        /// </summary>
        /// <value>通常アイコンの角度</value>
        public double IconAngle
        {
            get { return (double)GetValue(IconAngleProperty); }
            set
            {
                // Angles above 180 mirror the camera image horizontally. With `GetAngle`, right
                // (270), upper-right (225) and lower-right (315) give -1. Up (180) is not above
                // 180 and gives 1, as do down, left, upper-left and lower-left.
                SetValue(IconAngleProperty, value);

                // -1 で反転
                CameraIconScaleX = value > 180 ? -1 : 1;
            }
        }

        /// <summary>
        /// 通常アイコンのスケール
        /// </summary>
        /// <value>通常アイコンのスケール</value>
        public double IconScale
        {
            get { return (double)GetValue(IconScaleProperty); }
            // `IconScale` selects the border thickness in `FlashedAlarmIcon` and `SetBorder`:
            // exactly 1.0 gives 3, from 0.5 up to below 1.0 gives 2, and anything else gives 1,
            // including the registered default 0.0.
            set { SetValue(IconScaleProperty, value); }
        }

        /// <summary>
        /// カメラアイコンのスケールX
        /// </summary>
        public static readonly DependencyProperty CameraIconScaleXProperty =
            DependencyProperty.Register("CameraIconScaleX", typeof(double), typeof(Button), new PropertyMetadata(0.0));

        /// <summary>
        /// カメラアイコンのスケールX
        /// </summary>
        /// <value>カメラアイコンのスケールX</value>
        public double CameraIconScaleX
        {
            get { return (double)GetValue(CameraIconScaleXProperty); }
            // Written as 1 or -1 by the `IconAngle` setter; the registered default of 0.0 stays
            // until `IconAngle` is assigned through its CLR setter.
            set { SetValue(CameraIconScaleXProperty, value); }
        }

        /// <summary>
        /// テキストのプロパティ
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(Button), new PropertyMetadata(null));

        /// <summary>
        /// テキストの表示状態のプロパティ
        /// </summary>
        public static readonly DependencyProperty TextVisibilityProperty =
            DependencyProperty.Register("TextVisibility", typeof(Visibility), typeof(Button), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// テキストのプロパティ
        /// </summary>
        /// <value>テキストプロパティ</value>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// テキストの表示状態
        /// </summary>
        /// <value>表示・非表示</value>
        public Visibility TextVisibility
        {
            get { return (Visibility)GetValue(TextVisibilityProperty); }
            set { SetValue(TextVisibilityProperty, value); }
        }

        /// <summary>
        /// カメラID
        /// </summary>
        public int CameraID { get; set; }

        /// <summary>
        /// MAPのレイアウト番号
        /// </summary>
        public int MapID { get; set; }

        /// <summary>
        /// カメラ名
        /// </summary>
        public string CameraName { get; set; }

        /// <summary>
        /// カメラIDと一致する装置ID
        /// </summary>
        public int EquipmentId { get; set; }

        /// <summary>
        /// オリジナルアイコン
        /// </summary>
        public bool IsOriginal { get; private set; } = false;

        /// <summary>
        /// アイコンサイズ
        /// </summary>
        public double IconSize
        {
            // A fixed size of 36 used by the overflow tests in `AjustTextPosition`. It does not
            // follow `IconScale` or the button's laid-out size.
            get { return 36; }
        }

        #endregion

        #region ルーティングイベント
        /// <summary>
        /// AUX1オープンイベント
        /// </summary>
        public static readonly RoutedEvent Aux1OpenEvent =
            EventManager.RegisterRoutedEvent("Aux1Open", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IconButton));

        /// <summary>
        /// AUX1オープンイベント
        /// </summary>
        public event RoutedEventHandler Aux1Open
        {
            // Each event wrapper adds and removes handlers on its routed event. All of these
            // events bubble from the button, so handlers can be attached on this control or on any
            // ancestor.
            add { AddHandler(Aux1OpenEvent, value); }
            remove { RemoveHandler(Aux1OpenEvent, value); }
        }

        /// <summary>
        /// AUX1クローズイベント
        /// </summary>
        public static readonly RoutedEvent Aux1CloseEvent =
            EventManager.RegisterRoutedEvent("Aux1Close", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IconButton));

        /// <summary>
        /// AUX1クローズイベント
        /// </summary>
        public event RoutedEventHandler Aux1Close
        {
            add { AddHandler(Aux1CloseEvent, value); }
            remove { RemoveHandler(Aux1CloseEvent, value); }
        }

        /// <summary>
        /// AUX2オープンイベント
        /// </summary>
        public static readonly RoutedEvent Aux2OpenEvent =
            EventManager.RegisterRoutedEvent("Aux2Open", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IconButton));

        /// <summary>
        /// AUX2オープンイベント
        /// </summary>
        public event RoutedEventHandler Aux2Open
        {
            add { AddHandler(Aux2OpenEvent, value); }
            remove { RemoveHandler(Aux2OpenEvent, value); }
        }

        /// <summary>
        /// AUX2クローズイベント
        /// </summary>
        public static readonly RoutedEvent Aux2CloseEvent =
            EventManager.RegisterRoutedEvent("Aux2Close", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IconButton));

        /// <summary>
        /// AUX2クローズイベント
        /// </summary>
        public event RoutedEventHandler Aux2Close
        {
            add { AddHandler(Aux2CloseEvent, value); }
            remove { RemoveHandler(Aux2CloseEvent, value); }
        }

        /// <summary>
        /// AUX3オープンイベント
        /// </summary>
        public static readonly RoutedEvent Aux3OpenEvent =
           EventManager.RegisterRoutedEvent("Aux3Open", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IconButton));

        /// <summary>
        /// AUX3オープンイベント
        /// </summary>
        public event RoutedEventHandler Aux3Open
        {
            add { AddHandler(Aux3OpenEvent, value); }
            remove { RemoveHandler(Aux3OpenEvent, value); }
        }

        /// <summary>
        /// AUX3クローズイベント
        /// </summary>
        public static readonly RoutedEvent Aux3CloseEvent =
           EventManager.RegisterRoutedEvent("Aux3Close", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IconButton));

        /// <summary>
        /// AUX3クローズイベント
        /// </summary>
        public event RoutedEventHandler Aux3Close
        {
            add { AddHandler(Aux3CloseEvent, value); }
            remove { RemoveHandler(Aux3CloseEvent, value); }
        }

        /// <summary>
        /// 通常アイコン戻すボタンイベント
        /// </summary>
        public static readonly RoutedEvent BackNormalIconEvent =
            EventManager.RegisterRoutedEvent("BackNormalIcon", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IconButton));

        /// <summary>
        /// 通常アイコン戻すボタンイベント
        /// </summary>
        public event RoutedEventHandler BackNormalButton
        {
            // The CLR event name `BackNormalButton` differs from the registered name
            // `BackNormalIcon`; both refer to `BackNormalIconEvent`, which `OnBackNormalIcon`
            // raises.
            add { AddHandler(BackNormalIconEvent, value); }
            remove { RemoveHandler(BackNormalIconEvent, value); }
        }

        /// <summary>
        /// UPイベント
        /// </summary>
        public static readonly RoutedEvent UpEvent =
            EventManager.RegisterRoutedEvent("Up", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IconButton));

        /// <summary>
        /// UPイベント
        /// </summary>
        public event RoutedEventHandler Up
        {
            add { AddHandler(UpEvent, value); }
            remove { RemoveHandler(UpEvent, value); }
        }

        /// <summary>
        /// UP Rightイベント
        /// </summary>
        public static readonly RoutedEvent UpRightEvent =
            EventManager.RegisterRoutedEvent("UpRight", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IconButton));

        /// <summary>
        /// UP Right イベント
        /// </summary>
        public event RoutedEventHandler UpRight
        {
            add { AddHandler(UpRightEvent, value); }
            remove { RemoveHandler(UpRightEvent, value); }
        }

        /// <summary>
        /// Rightイベント
        /// </summary>
        public static readonly RoutedEvent RightEvent =
            EventManager.RegisterRoutedEvent("Right", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IconButton));

        /// <summary>
        ///Right イベント
        /// </summary>
        public event RoutedEventHandler Right
        {
            add { AddHandler(RightEvent, value); }
            remove { RemoveHandler(RightEvent, value); }
        }

        /// <summary>
        /// Down Rightイベント
        /// </summary>
        public static readonly RoutedEvent DownRightEvent =
            EventManager.RegisterRoutedEvent("DownRight", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IconButton));

        /// <summary>
        /// Down Right イベント
        /// </summary>
        public event RoutedEventHandler DownRight
        {
            add { AddHandler(DownRightEvent, value); }
            remove { RemoveHandler(DownRightEvent, value); }
        }

        /// <summary>
        /// Downイベント
        /// </summary>
        public static readonly RoutedEvent DownEvent =
            EventManager.RegisterRoutedEvent("Down", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IconButton));

        /// <summary>
        /// Down イベント
        /// </summary>
        public event RoutedEventHandler Down
        {
            add { AddHandler(DownEvent, value); }
            remove { RemoveHandler(DownEvent, value); }
        }

        /// <summary>
        /// Down Leftイベント
        /// </summary>
        public static readonly RoutedEvent DownLeftEvent =
            EventManager.RegisterRoutedEvent("DownLeft", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IconButton));

        /// <summary>
        /// Down Left イベント
        /// </summary>
        public event RoutedEventHandler DownLeft
        {
            add { AddHandler(DownLeftEvent, value); }
            remove { RemoveHandler(DownLeftEvent, value); }
        }

        /// <summary>
        /// Leftイベント
        /// </summary>
        public static readonly RoutedEvent LeftEvent =
            EventManager.RegisterRoutedEvent("Left", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IconButton));

        /// <summary>
        /// Left イベント
        /// </summary>
        public event RoutedEventHandler Left
        {
            add { AddHandler(LeftEvent, value); }
            remove { RemoveHandler(LeftEvent, value); }
        }

        /// <summary>
        /// Up Left イベント
        /// </summary>
        public static readonly RoutedEvent UpLeftEvent =
            EventManager.RegisterRoutedEvent("UpLeft", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IconButton));

        /// <summary>
        /// Up Left イベント
        /// </summary>
        public event RoutedEventHandler UpLeft
        {
            add { AddHandler(UpLeftEvent, value); }
            remove { RemoveHandler(UpLeftEvent, value); }
        }

        /// <summary>
        /// アイコンインポートイベント
        /// </summary>
        public static readonly RoutedEvent ImportIconEvent =
            EventManager.RegisterRoutedEvent("ImportIcon", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IconButton));

        /// <summary>
        /// アイコンインポートイベント
        /// </summary>
        public event RoutedEventHandler ImportIcon
        {
            add { AddHandler(ImportIconEvent, value); }
            remove { RemoveHandler(ImportIconEvent, value); }
        }

        /// <summary>
        /// IconDeleteイベント
        /// </summary>
        public static readonly RoutedEvent DeleteIconEvent =
            EventManager.RegisterRoutedEvent("DeleteIcon", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IconButton));

        /// <summary>
        /// IconDeleteイベント
        /// </summary>
        public event RoutedEventHandler DeleteIcon
        {
            add { AddHandler(DeleteIconEvent, value); }
            remove { RemoveHandler(DeleteIconEvent, value); }
        }
        #endregion

        #region 初期化
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IconButton()
        {
            // Builds the XAML content, which creates the named items used below, such as `Aux1`,
            // `ReturnIcon` and the direction items; those fields are null until this call.
            InitializeComponent();
            IsOriginal = false;
        }
        #endregion

        #region コンテキストメニューの各イベント

        /// <summary>
        /// AUX1 オープンイベントハンドラー
        /// </summary>
        /// <param name="sender">押下されたオブジェクト</param>
        /// <param name="e">発生した<see cref="RoutedEventArgs"/></param>
        private void Aux1Open_Click(object sender, RoutedEventArgs e)
        {
            // The AUX click handlers only raise their matching bubbling event. They keep no state
            // and use no re-entry guard.
            OnAux1Open();
        }

        /// <summary>
        /// AUX1 クローズイベントハンドラー
        /// </summary>
        /// <param name="sender">押下されたオブジェクト</param>
        /// <param name="e">発生した<see cref="RoutedEventArgs"/></param>
        private void Aux1Close_Click(object sender, RoutedEventArgs e)
        {
            OnAux1Close();
        }

        /// <summary>
        /// AUX2 オープンイベントハンドラー
        /// </summary>
        /// <param name="sender">押下されたオブジェクト</param>
        /// <param name="e">発生した<see cref="RoutedEventArgs"/></param>
        private void Aux2Open_Click(object sender, RoutedEventArgs e)
        {
            OnAux2Open();
        }
        /// <summary>
        /// AUX2 クローズイベントハンドラー
        /// </summary>
        /// <param name="sender">押下されたオブジェクト</param>
        /// <param name="e">発生した<see cref="RoutedEventArgs"/></param>
        private void Aux2Close_Click(object sender, RoutedEventArgs e)
        {
            OnAux2Close();
        }


        /// <summary>
        /// AUX3 オープンイベントハンドラー
        /// </summary>
        /// <param name="sender">押下されたオブジェクト</param>
        /// <param name="e">発生した<see cref="RoutedEventArgs"/></param>
        private void Aux3Open_Click(object sender, RoutedEventArgs e)
        {
            OnAux3Open();
        }

        /// <summary>
        /// AUX3 クローズイベントハンドラー
        /// </summary>
        /// <param name="sender">押下されたオブジェクト</param>
        /// <param name="e">発生した<see cref="RoutedEventArgs"/></param>
        private void Aux3Close_Click(object sender, RoutedEventArgs e)
        {
            OnAux3Close();
        }

        /// <summary>
        /// UP チェックイベントハンドラー
        /// </summary>
        /// <param name="sender">押下されたオブジェクト</param>
        /// <param name="e">発生した<see cref="RoutedEventArgs"/></param>
        private void Up_Checked(object sender, RoutedEventArgs e)
        {
            // While `_lock` is set, any further direction `Checked` call is ignored, for example
            // one caused by a handler of the raised event that checks another direction item. This
            // way one user choice produces only one direction event.
            if (_lock == false)
            {
                _lock = true;
                // Runs before the event is raised, so listeners already see only the chosen item
                // checked.
                CheckStateChange(sender);
                OnUp();
                _lock = false;
            }
        }

        /// <summary>
        /// Up Right チェックイベントハンドラー
        /// </summary>
        /// <param name="sender">押下されたオブジェクト</param>
        /// <param name="e">発生した<see cref="RoutedEventArgs"/></param>
        private void Up_Right_Checked(object sender, RoutedEventArgs e)
        {
            // This handler and the six after it repeat the steps of `Up_Checked` and differ only
            // in the raised event. A new direction needs the same lock pattern and its own entry
            // in `CheckStateChange`.
            if (_lock == false)
            {
                _lock = true;
                CheckStateChange(sender);
                OnUpRight();
                _lock = false;
            }
        }

        /// <summary>
        /// Right チェックイベントハンドラー
        /// </summary>
        /// <param name="sender">押下されたオブジェクト</param>
        /// <param name="e">発生した<see cref="RoutedEventArgs"/></param>
        private void Right_Checked(object sender, RoutedEventArgs e)
        {
            if (_lock == false)
            {
                _lock = true;
                CheckStateChange(sender);
                OnRight();
                _lock = false;
            }
        }

        /// <summary>
        /// Down Right チェックイベントハンドラー
        /// </summary>
        /// <param name="sender">押下されたオブジェクト</param>
        /// <param name="e">発生した<see cref="RoutedEventArgs"/></param>
        private void Down_Right_Checked(object sender, RoutedEventArgs e)
        {
            if (_lock == false)
            {
                _lock = true;
                CheckStateChange(sender);
                OnDownRight();
                _lock = false;
            }
        }

        /// <summary>
        /// Down チェックイベントハンドラー
        /// </summary>
        /// <param name="sender">押下されたオブジェクト</param>
        /// <param name="e">発生した<see cref="RoutedEventArgs"/></param>
        private void Down_Checked(object sender, RoutedEventArgs e)
        {
            if (_lock == false)
            {
                _lock = true;
                CheckStateChange(sender);
                OnDown();
                _lock = false;
            }
        }

        /// <summary>
        /// Down Left チェックイベントハンドラー
        /// </summary>
        /// <param name="sender">押下されたオブジェクト</param>
        /// <param name="e">発生した<see cref="RoutedEventArgs"/></param>
        private void Down_Left_Checked(object sender, RoutedEventArgs e)
        {
            if (_lock == false)
            {
                _lock = true;
                CheckStateChange(sender);
                OnDownLeft();
                _lock = false;
            }
        }

        /// <summary>
        /// Left チェックイベントハンドラー
        /// </summary>
        /// <param name="sender">押下されたオブジェクト</param>
        /// <param name="e">発生した<see cref="RoutedEventArgs"/></param>
        private void Left_Checked(object sender, RoutedEventArgs e)
        {
            if (_lock == false)
            {
                _lock = true;
                CheckStateChange(sender);
                OnLeft();
                _lock = false;
            }
        }

        /// <summary>
        /// Up Left チェックイベントハンドラー
        /// </summary>
        /// <param name="sender">押下されたオブジェクト</param>
        /// <param name="e">発生した<see cref="RoutedEventArgs"/></param>
        private void Up_Left_Checked(object sender, RoutedEventArgs e)
        {
            if (_lock == false)
            {
                _lock = true;
                CheckStateChange(sender);
                OnUpLeft();
                _lock = false;
            }
        }
        /// <summary>
        /// アイコンをインポートするイベントハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">発生した<see cref="RoutedEventArgs"/></param>
        private void InportIcon_Checked(object sender, RoutedEventArgs e)
        {
            // The import and delete items raise their events without the `_lock` guard or
            // `CheckStateChange`, so they leave the checked state of the direction items
            // unchanged.
            OnInportIcon();
        }

        /// <summary>
        /// アイコンを表示しないイベントハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">発生した<see cref="RoutedEventArgs"/></param>
        private void DeleteIcon_Checked(object sender, RoutedEventArgs e)
        {
            OnDeleteIcon();
        }

        /// <summary>
        /// 通常アイコンを戻すイベントハンドラー
        /// </summary>
        /// <param name="sender">押下されたオブジェクト</param>
        /// <param name="e">発生した<see cref="RoutedEventArgs"/></param>
        private void BackNormalIcon_Click(object sender, RoutedEventArgs e)
        {
            // `ReturnIcon` is disabled before the event is raised and stays disabled until
            // `IsAlarm` or `IsError` changes value and `SetResetIconState` runs. A listener that
            // sets `IsAlarm` to false, for example, triggers that re-evaluation, which keeps it
            // disabled unless `IsError` is still true.
            ReturnIcon.IsEnabled = false;
            OnBackNormalIcon();
        }

        #endregion

        /// <summary>
        /// アイコンをセットする
        /// </summary>
        /// <param name="src">アイコンのストリーム</param>
        /// <param name="isOriginal">オリジナということをセットする</param>
        public void SetIcon(BitmapImage src, bool isOriginal)
        {
            // Storing the image and the flag together keeps `IsOriginal` matching the current
            // `Icon`; `FlashedAlarmIcon` reads it to decide whether the border rectangle blinks as
            // well. Calling this while an alarm is already blinking neither starts nor stops that
            // border.
            Icon = src;
            IsOriginal = isOriginal;
        }

        /// <summary>
        /// Chooses an overlay image pair from four cases: both flags, `isAIPrivacyGuard` only,
        /// `is4Stream` only, or neither. Each path is the assembly path, then the configured icon
        /// directory, then a file name read from `ConstantManager` by key. With neither flag, both
        /// overlays become null.
        /// </summary>
        public void SetOverlayIcon(bool isAIPrivacyGuard, bool is4Stream)
        {
            string filedir = ConstantManager.GetAssemblyPath() + ConstantManager.Instance.GetAsString("IconBmpDir");
            // The combined case has to be tested first, otherwise one of the single-flag branches
            // would take it. For two bool values, `&` gives the same result as `&&`.
            if (isAIPrivacyGuard & is4Stream)
            {
                OverlayIcon = new BitmapImage(new Uri(filedir + ConstantManager.Instance.GetAsString("overlayIconAipg4stream")));
                OverlayAlarmIcon = new BitmapImage(new Uri(filedir + ConstantManager.Instance.GetAsString("overlayIconAlarmAipg4stream")));
            }
            else if (isAIPrivacyGuard)
            {
                OverlayIcon = new BitmapImage(new Uri(filedir + ConstantManager.Instance.GetAsString("overlayIconAipg")));
                OverlayAlarmIcon = new BitmapImage(new Uri(filedir + ConstantManager.Instance.GetAsString("overlayIconAlarmAipg")));
            }
            else if (is4Stream)
            {
                OverlayIcon = new BitmapImage(new Uri(filedir + ConstantManager.Instance.GetAsString("overlayIcon4stream")));
                OverlayAlarmIcon = new BitmapImage(new Uri(filedir + ConstantManager.Instance.GetAsString("overlayIconAlarm4stream")));
            }
            else
            {
                OverlayIcon = null;
                OverlayAlarmIcon = null;
            }
        }

        /// <summary>
        /// クリックされた時のボーダーを表示する
        /// </summary>
        public void FlashedIconBorder()
        {
            // The storyboard comes from the template resources and the ellipse from the template's
            // named parts; if either cannot be found, the method does nothing.
            Storyboard story = this.Template.Resources["BorderAnimation"] as Storyboard;
            Ellipse ellipse = this.Template.FindName("IconBoerderEllipse", this) as Ellipse;
            if (story != null && ellipse != null)
            {
                ellipse.BeginStoryboard(story);
            }
        }

        /// <summary>
        /// クリックされた時のボーダーを非表示する
        /// </summary>
        public void ClearIconBorder()
        {
            Ellipse ellipse = this.Template.FindName("IconBoerderEllipse", this) as Ellipse;
            if (ellipse != null)
            {
                // The animation on `Opacity` has to be cleared first, because an active animation
                // overrides the local value and the assignment of 0 below would not show.
                // `Rectangle.OpacityProperty` is the `UIElement` property, so it applies to this
                // ellipse and to images too.
                ellipse.BeginAnimation(Rectangle.OpacityProperty, null);
                ellipse.Opacity = 0;
            }
        }

        /// <summary>
        /// アラームアイコンを点滅させる
        /// </summary>
        private void FlashedAlarmIcon()
        {
            // Raises this button above siblings with a lower z-index in its parent panel, so the
            // blinking icon is not covered. `ClearIconBackground` leaves the z-index at 1
            // afterwards.
            Panel.SetZIndex(this, 1);
            // If the storyboard or one of the named images is not in the template, that step is
            // skipped instead of failing.
            Storyboard story = this.Template.Resources["BackgroundAnimation"] as Storyboard;
            // The template part name is written `CamerAlarmIcon` here and in `SetBorder` and
            // `ClearIconBackground`, and all three must match the name in the template.
            Image bgIcon = this.Template.FindName("CamerAlarmIcon", this) as Image;
            if (bgIcon != null && story != null)
            {
                bgIcon.BeginStoryboard(story);
            }
            bgIcon = this.Template.FindName("CameraOverlayAlarmIcon", this) as Image;
            if (bgIcon != null && story != null)
            {
                // A clone is started so the shared template resource is left unchanged. Only the
                // clone's first child is retargeted to the overlay image; any further children
                // keep their original targets.
                Storyboard clone = story.Clone();
                Storyboard.SetTargetName(clone.Children[0], "CameraOverlayAlarmIcon");
                bgIcon.BeginStoryboard(clone);
            }

            // Only an icon marked original through `SetIcon` also blinks the rectangle border, and
            // the border's stroke thickness follows `IconScale`.
            if (IsOriginal == true)
            {
                Storyboard story2 = this.Template.Resources["BackgroundAnimation2"] as Storyboard;
                Rectangle bgIcon2 = this.Template.FindName("IconBorderRectangle", this) as Rectangle;
                if (bgIcon2 != null && story2 != null)
                {
                    // For example, an `IconScale` of 1.0 gives 3, 0.75 or 0.999 gives 2, and 0.25
                    // or 1.5 gives 1. Because the first test is exact equality, only exactly 1.0
                    // gets the thickest stroke.
                    double thickness = 3.0;

                    // 100%
                    if (IconScale == 1.0)
                    {
                        thickness = 3.0;
                    }
                    // 50%
                    else if (0.5 <= IconScale && IconScale < 1.0)
                    {
                        thickness = 2.0;
                    }
                    // 25%
                    else
                    {
                        thickness = 1.0;
                    }
                    bgIcon2.StrokeThickness = thickness;
                    bgIcon2.BeginStoryboard(story2);
                }
            }
        }

        /// <summary>
        /// 枠線を表示する
        /// </summary>
        public void SetBorder()
        {
            // Queued at `Input` priority so it runs on the UI thread after pending work of higher
            // priority, such as layout, rendering and `Loaded` handlers. The caller returns before
            // the border is drawn.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new System.Action(() =>
            {
                try
                {
                    Image bgIcon = this.Template.FindName("CamerAlarmIcon", this) as Image;
                    Rectangle bgIcon2 = this.Template.FindName("IconBorderRectangle", this) as Rectangle;
                    // The border is drawn only when both parts exist, even though only the
                    // rectangle is changed. It is a static black stroke at full opacity, not an
                    // animation.
                    if (bgIcon != null && bgIcon2 != null)
                    {
                        double thickness = 3.0;

                        // 100%
                        if (IconScale == 1.0)
                        {
                            thickness = 3.0;
                        }
                        // 50%
                        else if (0.5 <= IconScale && IconScale < 1.0)
                        {
                            thickness = 2.0;
                        }
                        // 25%
                        else
                        {
                            thickness = 1.0;
                        }

                        // Opacity 1 is set as a local value; `ClearIconBackground` sets it back to
                        // 0, so this border is hidden again when an alarm ends.
                        bgIcon2.Opacity = 1;
                        bgIcon2.StrokeThickness = thickness;
                        bgIcon2.Stroke = Brushes.Black;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions in the queued delegate are caught and logged here, because the
                    // caller's stack is gone by the time it runs.
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                }
            }));
        }

        /// <summary>
        /// アイコンの背景をクリアする
        /// </summary>
        private void ClearIconBackground()
        {
            // Each part is looked up and reset on its own, so if one part is missing from the
            // template the others are still cleared.
            Image bgIcon = this.Template.FindName("CamerAlarmIcon", this) as Image;
            if (bgIcon != null)
            {
                // Removing the running blink animation first lets the local opacity 0 take effect.
                bgIcon.BeginAnimation(Rectangle.OpacityProperty, null);
                bgIcon.Opacity = 0;
            }

            bgIcon = this.Template.FindName("CameraOverlayAlarmIcon", this) as Image;
            if (bgIcon != null)
            {
                bgIcon.BeginAnimation(Rectangle.OpacityProperty, null);
                bgIcon.Opacity = 0;
            }

            Rectangle bgIcon2 = this.Template.FindName("IconBorderRectangle", this) as Rectangle;
            if (bgIcon2 != null)
            {
                bgIcon2.BeginAnimation(Rectangle.OpacityProperty, null);
                bgIcon2.Opacity = 0;
            }
        }

        /// <summary>
        /// アイコンのテキストの位置を調整する
        /// </summary>
        /// <param name="parentWidth">親キャンパスの幅</param>
        /// <param name="parentHeight">親キャンパスの高さ</param>
        /// <param name="top">topの値</param>
        /// <param name="left">Leftの値</param>
        public void AjustTextPosition(double parentWidth, double parentHeight, double top, double left)
        {
            // Deferred so that the `ActualWidth` and `ActualHeight` of the text border and the
            // button are read after layout; before that they can still be 0.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new System.Action(() =>
            {
                try
                {
                    // The text border is found by name in the template on each call; if it is
                    // absent, nothing is moved.
                    Border textBorder = this.Template.FindName("IconTextBorder", this) as Border;
                    if (textBorder != null)
                    {
                        // A 1-unit gap between icon and text, used in the bottom-overflow test and
                        // in the margins.
                        int marginSize = 1;
                        Dock location = Dock.Bottom;
                        // The default placement is below the icon. The tests run in this order and
                        // the first match wins. Example with text 60 wide: left 10 gives 10 - 30 =
                        // -20, below 0, so the text goes right. With `parentWidth` 800 and left
                        // 760, 760 + 36 + 30 = 826 exceeds 800, so it goes left.
                        if (left - textBorder.ActualWidth / 2 < 0)
                        {
                            //左側にはみ出る場合
                            location = Dock.Right;
                        }
                        else if ((left + IconSize + textBorder.ActualWidth / 2) > parentWidth)
                        {
                            //右側にはみ出る場合
                            location = Dock.Left;
                        }
                        else if ((top + (IconSize / 2) + this.ActualHeight + marginSize) > parentHeight)
                        {
                            //下側にはみ出る場合
                            if (left - (IconSize / 2) - textBorder.ActualWidth < 0)
                            {
                                // When the text would pass the bottom edge, it moves beside the
                                // icon instead: to the right if shifting it left of the icon would
                                // cross 0, otherwise to the left. Example: `parentHeight` 600, top
                                // 560 and a button 40 high give 560 + 18 + 40 + 1 = 619, which is
                                // over 600. With left 100 and text 60 wide, 100 - 18 - 60 = 22 is
                                // not below 0, so the text goes left.
                                location = Dock.Right;
                            }
                            else
                            {
                                location = Dock.Left;
                            }
                        }
                        // Docks the text border on the chosen side inside its parent `DockPanel`
                        // in the template.
                        DockPanel.SetDock(textBorder, location);
                        Thickness myMargin = new Thickness();
                        double side = 0;

                        // Negative margins push the text out past the docked side by its own size
                        // plus the 1-unit gap, and split its other dimension evenly on both ends
                        // so it stays centred. Example for text 60 by 14: docked at the bottom,
                        // the bottom margin is -15 and left and right are -30 each; docked at the
                        // right, the right margin is -61 and top and bottom are -7 each.
                        switch (location)
                        {
                            case Dock.Top:
                                myMargin.Top = -1 * (textBorder.ActualHeight + marginSize);
                                side = textBorder.ActualWidth / 2;
                                myMargin.Left = -1 * side;
                                myMargin.Right = -1 * side;
                                break;
                            case Dock.Left:
                                myMargin.Left = -1 * (textBorder.ActualWidth + marginSize);
                                side = textBorder.ActualHeight / 2;
                                myMargin.Top = -1 * side;
                                myMargin.Bottom = -1 * side;
                                break;
                            case Dock.Bottom:
                                myMargin.Bottom = -1 * (textBorder.ActualHeight + marginSize);
                                side = textBorder.ActualWidth / 2;
                                myMargin.Left = -1 * side;
                                myMargin.Right = -1 * side;
                                break;
                            case Dock.Right:
                                myMargin.Right = -1 * (textBorder.ActualWidth + marginSize);
                                side = textBorder.ActualHeight / 2;
                                myMargin.Top = -1 * side;
                                myMargin.Bottom = -1 * side;
                                break;
                        }
                        textBorder.Margin = myMargin;
                    }
                    // Opacity is set to 1 once placement has been tried, even if the text border
                    // was not found. An exception before this point leaves the button's opacity
                    // unchanged.
                    this.Opacity = 1;
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                }
            }));
        }

        /// <summary>
        /// 操作画面と設定画面
        /// </summary>
        /// <param name="isOperation">操作画面の場合はtrue 設定画面の場合はfalse</param>
        public void ChangeContextMenu(bool isOperation)
        {
            // true selects the operation menu and false the settings menu. A `CameraID` above 0
            // marks a camera; 0 or below marks any other item.
            if (isOperation == true)
            {
                // カメラの場合
                if (CameraID > 0)
                {
                    // A camera in operation mode shows `Aux1` to `Aux3` and `ReturnIcon` and hides
                    // the three icon editing items.
                    Aux1.Visibility = Visibility.Visible;
                    Aux2.Visibility = Visibility.Visible;
                    Aux3.Visibility = Visibility.Visible;
                    ReturnIcon.Visibility = Visibility.Visible;
                    IconChange.Visibility = Visibility.Collapsed;
                    IconImport.Visibility = Visibility.Collapsed;
                    IconDelete.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // A non-camera item gets no context menu in operation mode. The menu object is
                    // removed from the button and no code in this class attaches it again, so
                    // later settings-mode calls only change the visibility of the items.
                    this.ContextMenu = null;
                }
            }
            else
            {
                // Settings mode first shows all three icon items, with the `ICON_BUTTON_0001`
                // header on delete. For a non-camera it then hides change and import and switches
                // the delete header to `ICON_BUTTON_0002`.
                Aux1.Visibility = Visibility.Collapsed;
                Aux2.Visibility = Visibility.Collapsed;
                Aux3.Visibility = Visibility.Collapsed;
                ReturnIcon.Visibility = Visibility.Collapsed;
                IconChange.Visibility = Visibility.Visible;
                IconImport.Visibility = Visibility.Visible;
                IconDelete.Visibility = Visibility.Visible;
                IconDelete.Header = SettingMessageResource.ICON_BUTTON_0001;
                if (CameraID <= 0)
                {
                    IconChange.Visibility = Visibility.Collapsed;
                    IconImport.Visibility = Visibility.Collapsed;
                    IconDelete.Header = SettingMessageResource.ICON_BUTTON_0002;
                }
            }
        }
        /// <summary>
        /// 角度の取得
        /// </summary>
        /// <param name="direction"></param>
        /// <returns></returns>
        public static double GetAngle(IconDerection direction)
        {
            // Angles are in degrees in steps of 45: down 0, lower-left 45, left 90, upper-left
            // 135, up 180, upper-right 225, right 270, lower-right 315. Any other value returns 0,
            // the same as down. If the result is assigned to `IconAngle`, values above 180 also
            // mirror the image.
            double angle = 0;
            switch (direction)
            {
                case IconDerection.ICON_CAMERA_UP:
                    angle = 180;
                    break;
                case IconDerection.ICON_CAMERA_DOWN:
                    angle = 0;
                    break;
                case IconDerection.ICON_CAMERA_LEFT:
                    angle = 90;
                    break;
                case IconDerection.ICON_CAMERA_RIGHT:
                    angle = 270;
                    break;
                case IconDerection.ICON_CAMERA_UPPER_LEFT:
                    angle = 135;
                    break;
                case IconDerection.ICON_CAMERA_UPPER_RIGHT:
                    angle = 225;
                    break;
                case IconDerection.ICON_CAMERA_LOWER_LEFT:
                    angle = 45;
                    break;
                case IconDerection.ICON_CAMERA_LOWER_RIGHT:
                    angle = 315;
                    break;
            }
            return angle;
        }

        /// <summary>
        /// チェックを外す
        /// </summary>
        /// <param name="sender"></param>
        private void CheckStateChange(object sender)
        {
            // Afterwards exactly one of the eight direction items is checked, the one that is
            // `sender`; if `sender` is none of them, all eight end unchecked. Setting the sender
            // to true again raises no second `Checked` event because it is already checked, and
            // unchecking the others raises only `Unchecked`.
            if (sender == UpIcon)
            {
                UpIcon.IsChecked = true;
            }
            else
            {
                UpIcon.IsChecked = false;
            }
            if (sender == Up_RightIcon)
            {
                Up_RightIcon.IsChecked = true;
            }
            else
            {
                Up_RightIcon.IsChecked = false;
            }
            if (sender == RightIcon)
            {
                RightIcon.IsChecked = true;
            }
            else
            {
                RightIcon.IsChecked = false;
            }
            if (sender == Down_RightIcon)
            {
                Down_RightIcon.IsChecked = true;
            }
            else
            {
                Down_RightIcon.IsChecked = false;
            }
            if (sender == DownIcon)
            {
                DownIcon.IsChecked = true;
            }
            else
            {
                DownIcon.IsChecked = false;
            }
            if (sender == Down_LeftIcon)
            {
                Down_LeftIcon.IsChecked = true;
            }
            else
            {
                Down_LeftIcon.IsChecked = false;
            }
            if (sender == LeftIcon)
            {
                LeftIcon.IsChecked = true;
            }
            else
            {
                LeftIcon.IsChecked = false;
            }
            if (sender == Up_LeftIcon)
            {
                Up_LeftIcon.IsChecked = true;
            }
            else
            {
                Up_LeftIcon.IsChecked = false;
            }
        }

        /// <summary>
        /// リセットアイコンの状態を更新
        /// </summary>
        private void SetResetIconState()
        {
            // `ReturnIcon` is enabled while an alarm or an error is active and disabled only when
            // both are cleared; for example, `IsAlarm` false with `IsError` true keeps it enabled.
            if (IsAlarm)
            {
                ReturnIcon.IsEnabled = true;
            }
            else if (IsError)
            {
                ReturnIcon.IsEnabled = true;
            }
            else
            {
                ReturnIcon.IsEnabled = false;
            }
        }

        #region イベント発行
        /// <summary>
        /// オープンイベント
        /// </summary>
        protected virtual void OnAux1Open()
        {
            // Each raiser creates new `RoutedEventArgs` with this button as source, so bubbling
            // handlers can tell which icon raised the event. Because the raisers are protected
            // virtual, a subclass can override one to change or suppress its event.
            RoutedEventArgs args = new RoutedEventArgs(IconButton.Aux1OpenEvent, this);
            RaiseEvent(args);
        }

        /// <summary>
        /// クローズイベント
        /// </summary>
        protected virtual void OnAux1Close()
        {
            RoutedEventArgs args = new RoutedEventArgs(IconButton.Aux1CloseEvent, this);
            RaiseEvent(args);
        }

        /// <summary>
        /// オープンイベント
        /// </summary>
        protected virtual void OnAux2Open()
        {
            RoutedEventArgs args = new RoutedEventArgs(IconButton.Aux2OpenEvent, this);
            RaiseEvent(args);
        }

        /// <summary>
        /// クローズイベント
        /// </summary>
        protected virtual void OnAux2Close()
        {
            RoutedEventArgs args = new RoutedEventArgs(IconButton.Aux2CloseEvent, this);
            RaiseEvent(args);
        }

        /// <summary>
        /// オープンイベント
        /// </summary>
        protected virtual void OnAux3Open()
        {
            RoutedEventArgs args = new RoutedEventArgs(IconButton.Aux3OpenEvent, this);
            RaiseEvent(args);
        }

        /// <summary>
        /// クローズイベント
        /// </summary>
        protected virtual void OnAux3Close()
        {
            RoutedEventArgs args = new RoutedEventArgs(IconButton.Aux3CloseEvent, this);
            RaiseEvent(args);
        }

        /// <summary>
        /// 通常アイコン戻すボタンイベント
        /// </summary>
        protected virtual void OnBackNormalIcon()
        {
            RoutedEventArgs args = new RoutedEventArgs(IconButton.BackNormalIconEvent, this);
            RaiseEvent(args);
        }

        /// <summary>
        /// UPイベント
        /// </summary>
        protected virtual void OnUp()
        {
            RoutedEventArgs args = new RoutedEventArgs(IconButton.UpEvent, this);
            RaiseEvent(args);
        }

        /// <summary>
        /// Up Rightイベント
        /// </summary>
        protected virtual void OnUpRight()
        {
            RoutedEventArgs args = new RoutedEventArgs(IconButton.UpRightEvent, this);
            RaiseEvent(args);
        }

        /// <summary>
        /// Rightイベント
        /// </summary>
        protected virtual void OnRight()
        {
            RoutedEventArgs args = new RoutedEventArgs(IconButton.RightEvent, this);
            RaiseEvent(args);
        }

        /// <summary>
        /// Down Rightイベント
        /// </summary>
        protected virtual void OnDownRight()
        {
            RoutedEventArgs args = new RoutedEventArgs(IconButton.DownRightEvent, this);
            RaiseEvent(args);
        }

        /// <summary>
        /// Downイベント
        /// </summary>
        protected virtual void OnDown()
        {
            RoutedEventArgs args = new RoutedEventArgs(IconButton.DownEvent, this);
            RaiseEvent(args);
        }

        /// <summary>
        /// Down Leftイベント
        /// </summary>
        protected virtual void OnDownLeft()
        {
            RoutedEventArgs args = new RoutedEventArgs(IconButton.DownLeftEvent, this);
            RaiseEvent(args);
        }

        /// <summary>
        /// Leftイベント
        /// </summary>
        protected virtual void OnLeft()
        {
            RoutedEventArgs args = new RoutedEventArgs(IconButton.LeftEvent, this);
            RaiseEvent(args);
        }

        /// <summary>
        /// Up Left イベント
        /// </summary>
        protected virtual void OnUpLeft()
        {
            RoutedEventArgs args = new RoutedEventArgs(IconButton.UpLeftEvent, this);
            RaiseEvent(args);
        }
        /// <summary>
        /// アイコンをインポートするイベント
        /// </summary>
        protected virtual void OnInportIcon()
        {
            // `ImportIconEvent` and `DeleteIconEvent` are raised from the `Checked` handlers of
            // the import and delete items, not from `Click` handlers.
            RoutedEventArgs args = new RoutedEventArgs(IconButton.ImportIconEvent, this);
            RaiseEvent(args);
        }
        /// <summary>
        /// アイコンを表示しないイベント
        /// </summary>
        protected virtual void OnDeleteIcon()
        {
            RoutedEventArgs args = new RoutedEventArgs(IconButton.DeleteIconEvent, this);
            RaiseEvent(args);
        }
        #endregion
    }
}
