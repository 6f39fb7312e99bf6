/*
 * Message box window built on MetroWindow that scales itself by the owner's view model and reports
 * the pressed button through Result. Every constructor runs through the seven-argument one, which
 * sets the text, the default result, button and icon visibility, and the window's placement. The
 * two button-less variants hide the OK button and cancel every Closing request, so only
 * ForcedClose, which detaches that handler first, can close them. The cancel-only variant runs a
 * callback on Cancel and leaves closing to the caller.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// ASMMessageBox.xaml の相互作用ロジック(運用画面のスケールに合わせたメッセージボックス)
    /// </summary>
    public partial class ASMMessageBox : MahApps.Metro.Controls.MetroWindow
    {
        /// <summary>キャンセルボタン押下時に呼ぶ処理</summary>
        public delegate void DelegateASMMessageBoxCancelButtonClick();

        /// <summary>
        /// Null except in the cancel-only variant; when set, the Cancel button runs it instead of
        /// closing the box.
        /// </summary>
        private DelegateASMMessageBoxCancelButtonClick _cancelButtonClick = null;

        /// <summary>押されたボタン(閉じただけの場合は初期値)</summary>
        public MessageBoxResult Result { get; protected set; }

        /// <summary>
        /// コンストラクタ(ボタンなし: 業務側が ForcedClose で閉じる)
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="caption">タイトル</param>
        /// <param name="owner">オーナーウィンドウ</param>
        public ASMMessageBox(string message, string caption, Window owner)
            : this(message, caption, MessageBoxButton.OK, MessageBoxImage.None, MessageBoxResult.None, owner, false)
        {
            OkButton.Visibility = Visibility.Collapsed;
            Closing += ASMMessageBox_Closing;
        }

        /// <summary>
        /// コンストラクタ(キャンセルボタンのみ: 業務側が ForcedClose で閉じる)
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="caption">タイトル</param>
        /// <param name="cancelButtonClick">キャンセルボタン押下時の処理</param>
        /// <param name="owner">オーナーウィンドウ</param>
        public ASMMessageBox(string message, string caption, DelegateASMMessageBoxCancelButtonClick cancelButtonClick, Window owner)
            : this(message, caption, MessageBoxButton.OK, MessageBoxImage.None, MessageBoxResult.None, owner, false)
        {
            _cancelButtonClick = cancelButtonClick;
            OkButton.Visibility = Visibility.Collapsed;
            // Cancel ends up as the only visible button because the shared constructor, given OK,
            // had made only OK visible.
            CancelButton.Visibility = Visibility.Visible;
            Closing += ASMMessageBox_Closing;
        }

        /// <summary>
        /// コンストラクタ(オーナーなし)
        /// </summary>
        public ASMMessageBox(string message, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
            : this(message, caption, button, icon, defaultResult, null, false)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ASMMessageBox(string message, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult, Window owner)
            : this(message, caption, button, icon, defaultResult, owner, false)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="caption">タイトル</param>
        /// <param name="button">表示するボタン</param>
        /// <param name="icon">表示するアイコン</param>
        /// <param name="defaultResult">戻り値の初期値</param>
        /// <param name="owner">オーナーウィンドウ(null は画面中央)</param>
        /// <param name="topmost">最前面に表示するか</param>
        public ASMMessageBox(string message, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult, Window owner, bool topmost)
        {
            InitializeComponent();

            Title = caption;
            MessageText.Text = message;
            Result = defaultResult;
            Topmost = topmost;

            // OK shows the OK button; OKCancel shows OK and Cancel; YesNo shows Yes and No;
            // YesNoCancel shows Yes, No and Cancel.
            OkButton.Visibility = (button == MessageBoxButton.OK || button == MessageBoxButton.OKCancel) ? Visibility.Visible : Visibility.Collapsed;
            CancelButton.Visibility = (button == MessageBoxButton.OKCancel || button == MessageBoxButton.YesNoCancel) ? Visibility.Visible : Visibility.Collapsed;
            YesButton.Visibility = (button == MessageBoxButton.YesNo || button == MessageBoxButton.YesNoCancel) ? Visibility.Visible : Visibility.Collapsed;
            NoButton.Visibility = YesButton.Visibility;

            // アイコン表示(質問/警告/情報以外は非表示)
            QuestionMark.Visibility = (icon == MessageBoxImage.Question) ? Visibility.Visible : Visibility.Hidden;
            // MessageBoxImage.Warning and Information share their values with Exclamation and
            // Asterisk, so they match here too. Error, Hand, Stop and None show no icon, and
            // Hidden keeps each mark's layout space.
            WarningMark.Visibility = (icon == MessageBoxImage.Exclamation) ? Visibility.Visible : Visibility.Hidden;
            InfomationMark.Visibility = (icon == MessageBoxImage.Asterisk) ? Visibility.Visible : Visibility.Hidden;

            if (owner != null)
            {
                Owner = owner;
                // The owner's DataContext is shared, so bindings inside the box resolve against
                // the owner's view model.
                DataContext = owner.DataContext;
                // スケールを獲得して大きさを変更する
                if (owner.DataContext is AsmWindowViewModel vm)
                {
                    // The XAML size is multiplied by the scale; for example, a width of 400 with
                    // ScaleX 1.5 becomes 600. An owner whose DataContext is not an
                    // AsmWindowViewModel leaves the size unchanged.
                    Width = Width * vm.ScaleX;
                    Height = Height * vm.ScaleY;
                }
                WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                // Without an owner, the box keeps its XAML size and opens centred on the screen.
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            ShowActivated = true;
        }

        /// <summary>
        /// 業務側から制御する場合にクローズさせる
        /// </summary>
        public void ForcedClose()
        {
            // Detaching the Closing handler first is what lets Close succeed for the button-less
            // variants; for other boxes this is a plain Close.
            Closing -= ASMMessageBox_Closing;
            Close();
        }

        /// <summary>
        /// ボタンなし/キャンセルのみの場合は利用者に閉じさせない
        /// </summary>
        private void ASMMessageBox_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// ボタンクリック時の処理
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // OriginalSource identifies the clicked button, and the checks below compare it
            // against all four buttons; a click from any other source is ignored.
            var btn = e.OriginalSource as Button;
            if (btn == null)
            {
                return;
            }
            if (btn == CancelButton && _cancelButtonClick != null)
            {
                // 閉じるのは業務側(ForcedClose)
                Result = MessageBoxResult.Cancel;
                // Result is set before the callback runs, so the callback can already read Cancel;
                // the window stays open.
                _cancelButtonClick();
                return;
            }
            if (btn == OkButton)
            {
                Result = MessageBoxResult.OK;
            }
            else if (btn == CancelButton)
            {
                Result = MessageBoxResult.Cancel;
            }
            else if (btn == YesButton)
            {
                Result = MessageBoxResult.Yes;
            }
            else if (btn == NoButton)
            {
                Result = MessageBoxResult.No;
            }
            // DialogResult is true for every button, No and Cancel included, so callers read
            // Result instead. Setting DialogResult closes the window and requires it to have been
            // shown with ShowDialog.
            DialogResult = true;
        }

        /// <summary>
        /// クローズ時の処理
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // After the base close handling, keyboard focus returns to the owner when there is
            // one.
            Owner?.Focus();
        }
    }
}
