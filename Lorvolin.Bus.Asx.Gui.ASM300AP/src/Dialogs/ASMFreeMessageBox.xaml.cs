/*
 * Shows a message window in two forms. One is a notice with no buttons that cancels every close
 * request until ForcedClose removes its Closing guard. The other is a dialog with three captioned
 * buttons, where a click records a FreeMessageBoxResult and sets DialogResult. Both constructors
 * copy text into dependency properties that the XAML binds to and set which icon is visible.
 * Loaded switches the window to software rendering, and OnClosed gives focus back to the owner.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// ASMFreeMessageBox.xaml の相互作用ロジック
    /// </summary>
    public partial class ASMFreeMessageBox : MahApps.Metro.Controls.MetroWindow
    {
        /// <summary>
        /// Dependency properties let the XAML bind to the text. Each one stays an empty string
        /// until a constructor assigns it.
        /// </summary>
        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register("Message", typeof(string), typeof(ASMFreeMessageBox), new PropertyMetadata(string.Empty));
        public string Message { get => (string)GetValue(MessageProperty); set => SetValue(MessageProperty, value); }

        public static readonly DependencyProperty Btn1CaptionProperty =
            DependencyProperty.Register("Btn1Caption", typeof(string), typeof(ASMFreeMessageBox), new PropertyMetadata(string.Empty));
        public string Btn1Caption { get => (string)GetValue(Btn1CaptionProperty); set => SetValue(Btn1CaptionProperty, value); }

        public static readonly DependencyProperty Btn2CaptionProperty =
            DependencyProperty.Register("Btn2Caption", typeof(string), typeof(ASMFreeMessageBox), new PropertyMetadata(string.Empty));
        public string Btn2Caption { get => (string)GetValue(Btn2CaptionProperty); set => SetValue(Btn2CaptionProperty, value); }

        public static readonly DependencyProperty Btn3CaptionProperty =
            DependencyProperty.Register("Btn3Caption", typeof(string), typeof(ASMFreeMessageBox), new PropertyMetadata(string.Empty));
        public string Btn3Caption { get => (string)GetValue(Btn3CaptionProperty); set => SetValue(Btn3CaptionProperty, value); }


        /// <summary>
        /// Holds the chosen button. The second constructor seeds it, so closing that window without
        /// clicking a button leaves the seeded value. The setter is protected, so outside code can
        /// only read it.
        /// </summary>
        public static readonly DependencyProperty ResultProperty =
            DependencyProperty.Register("Result", typeof(FreeMessageBoxResult), typeof(ASMFreeMessageBox), new PropertyMetadata(FreeMessageBoxResult.None));

        public FreeMessageBoxResult Result { get => (FreeMessageBoxResult)GetValue(ResultProperty); protected set => SetValue(ResultProperty, value); }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">メッセージボックス表示用メッセージ</param>
        /// <param name="caption">メッセージボックスのタイトル表示用メッセージ</param>
        /// <param name="owner">オーナーウィンドウ</param>
        public ASMFreeMessageBox(string message, string caption, Window owner)
        {
            InitializeComponent();

            // Swaps the title bar close button style for the style stored under this resource key.
            // Together with the Closing guard, the notice can only go away through ForcedClose.
            WindowCloseButtonStyle = ResourceAssistant.GetResources("NullButtonStyle") as Style;

            this.Title = caption;
            Message = message;

            //ボタンがないので高さを減らす
            this.Height -= 30;

            //アイコンを非表示
            QuestionMark.Visibility = Visibility.Hidden;
            WarningMark.Visibility = Visibility.Hidden;
            InfomationMark.Visibility = Visibility.Hidden;


            if (owner != null)
            {
                Owner = owner;
                // Sharing the owner's DataContext makes the bindings resolve against the owner's
                // view model. Without an owner, the window keeps its own context and centres on
                // the screen.
                DataContext = owner.DataContext;

                //スケールを獲得して大きさを変更するように変更
                if(owner.DataContext is AsmWindowViewModel vm)
                {
                    // The height was reduced before this line, so the scale applies to the smaller
                    // height. For example, a XAML height of 200 becomes 170, and then 255 with
                    // ScaleY 1.5.
                    Width = Width * vm.ScaleX;
                    Height = Height * vm.ScaleY;
                }

                WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                // 表示位置を設定
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            ShowActivated = true;
            Loaded += ASMFreeMessageBox_Loaded;
            // Only this constructor attaches the Closing guard, so the user cannot close this form
            // and neither can a plain Close call.
            Closing += ASMFreeMessageBox_Closing;
            return;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">メッセージボックス表示用メッセージ</param>
        /// <param name="caption">メッセージボックスのタイトル表示用メッセージ</param>
        /// <param name="btn1msg">ボタン1表示用メッセージ</param>
        /// <param name="btn2msg">ボタン2表示用メッセージ</param>
        /// <param name="btn3msg">ボタン3表示用メッセージ</param>
        /// <param name="icon">表示するアイコン</param>
        /// <param name="result">戻り値の初期値</param>
        public ASMFreeMessageBox(string message, string caption, string btn1msg, string btn2msg, string btn3msg, MessageBoxImage icon, FreeMessageBoxResult result)
        {
            // This form attaches no Closing guard, so setting DialogResult or closing the window
            // ends it normally. It also sets no Owner itself.
            InitializeComponent();

            this.Title = caption;
            Message = message;
            // The captions must be set before CreateBtn runs, because it copies them into the
            // button content.
            Btn1Caption = btn1msg;
            Btn2Caption = btn2msg;
            Btn3Caption = btn3msg;

            Result = result;

            // Button追加
            CreateBtn();

            // アイコン表示
            if (icon == MessageBoxImage.Question) // 質問
            {
                // Each of the three recognised icons shows exactly one mark. Any other
                // MessageBoxImage leaves the marks as the XAML declares them.
                QuestionMark.Visibility = Visibility.Visible;
                WarningMark.Visibility = Visibility.Hidden;
                InfomationMark.Visibility = Visibility.Hidden;
            }
            if (icon == MessageBoxImage.Exclamation) // 警告
            {
                QuestionMark.Visibility = Visibility.Hidden;
                WarningMark.Visibility = Visibility.Visible;
                InfomationMark.Visibility = Visibility.Hidden;
            }
            if (icon == MessageBoxImage.Asterisk) // 外部メッセージ
            {
                QuestionMark.Visibility = Visibility.Hidden;
                WarningMark.Visibility = Visibility.Hidden;
                InfomationMark.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// 業務側から制御する場合にクローズさせるためのイベント
        /// </summary>
        public void ForcedClose()
        {
            // Removing the handler first is what lets Close succeed. Otherwise the guard would
            // cancel this call too. Removing a handler that was never attached does nothing.
            this.Closing -= ASMFreeMessageBox_Closing;
            // Owner変更Merge時の問題
            Close();
        }
        /// <summary>
        /// While attached, this handler cancels every close request, including the title bar,
        /// Alt+F4 and code calling Close.
        /// </summary>
        private void ASMFreeMessageBox_Closing(object sender, CancelEventArgs e)
        {
            // 画面を閉じさせない
            e.Cancel = true;
        }

        // HWアクセラレータの設定
        private void ASMFreeMessageBox_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is Window wnd)
            {
                // Gets the composition target of this window's HWND and sets it to software-only
                // rendering, leaving it unchanged if it already is.
                HwndTarget htg = (PresentationSource.FromVisual(wnd) as HwndSource).CompositionTarget;
                if (htg.RenderMode != RenderMode.SoftwareOnly)
                {
                    htg.RenderMode = RenderMode.SoftwareOnly;
                }
            }

        }

        public delegate void DelegateASMFreeMessageBoxCancelButtonClick();

        /// <summary>
        /// ボタンクリック時の処理
        /// </summary>
        /// <param name="sender">ボタンオブジェクト</param>
        /// <param name="e">イベント</param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The clicked button is matched by its Name, which CreateBtn assigns.
            var btn = e.OriginalSource as Button;

            if (btn == null)
            {
                // ボタンでないイベントコールからきた場合は処理を抜ける
                return;
            }

            switch (btn.Name)
            {
                case "Button1":
                    Result = FreeMessageBoxResult.Button1;
                    break;
                case "Button2":
                    Result = FreeMessageBoxResult.Button2;
                    break;
                case "Button3":
                    Result = FreeMessageBoxResult.Button3;
                    break;
                // The buttons from CreateBtn never reach this case, but any other Button resets
                // the result to None.
                default:
                    Result = FreeMessageBoxResult.None;
                    break;
            }

            // Setting DialogResult ends ShowDialog with true whichever button was pressed, so only
            // Result tells the buttons apart.
            DialogResult = true;
        }

        /// <summary>
        /// クローズ時の処理
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Returns focus to the owner after the window closes, but only when an owner is set.
            if (Owner != null)
            {
                Owner.Focus();
            }
        }

        /// <summary>
        /// 戻り値列挙
        /// </summary>
        public enum FreeMessageBoxResult
        {
            /// <summary>
            /// 押されていない場合
            /// </summary>
            None,
            /// <summary>
            /// 左側のボタンが押された場合
            /// </summary>
            Button1,
            /// <summary>
            /// 真ん中ボタンが押された場合
            /// </summary>
            Button2,
            /// <summary>
            /// 右側のボタンが押された場合
            /// </summary>
            Button3,
        }

        /// <summary>
        /// Button作成
        /// </summary>
        private void CreateBtn()
        {
            // The Content set here is replaced by the captions below. The Name strings stay in
            // place and are what Button_Click matches on.
            Button Btn1 = new Button
            {
                Height = 25,
                Width = 120,
                Margin = new Thickness(5, 0, 5, 0),
                Content = "Button1",
                Name = "Button1",
                HorizontalAlignment = HorizontalAlignment.Right
            };
            Button Btn2 = new Button
            {
                Height = 25,
                Width = 120,
                Margin = new Thickness(5, 0, 5, 0),
                Content = "Button2",
                Name = "Button2",
                HorizontalAlignment = HorizontalAlignment.Center
            };
            Button Btn3 = new Button
            {
                Height = 25,
                Width = 120,
                Margin = new Thickness(5, 0, 5, 0),
                Content = "Button3",
                Name = "Button3",
                HorizontalAlignment = HorizontalAlignment.Left
            };
            Btn1.Click += Button_Click;
            Btn2.Click += Button_Click;
            Btn3.Click += Button_Click;

            Btn1.Content = Btn1Caption;
            Btn2.Content = Btn2Caption;
            Btn3.Content = Btn3Caption;

            //色々足りないボタン数はボタンコントロールの数、デフォルトで三つ足で
            BtnArea.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1,GridUnitType.Star) });
            BtnArea.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            BtnArea.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });

            Grid.SetColumn(Btn1, 0);
            Grid.SetColumn(Btn2, 1);
            Grid.SetColumn(Btn3, 2);

            //もともと真ん中のボタンは真ん中に配置するように自動マージン図らせるためです
            Btn2.HorizontalAlignment = HorizontalAlignment.Center;

            BtnArea.Children.Add(Btn1);
            BtnArea.Children.Add(Btn2);
            BtnArea.Children.Add(Btn3);
        }
    }
}
