/*
 * Provides a progress dialog that shows a bar value and a message, both set from any thread
 * through the dispatcher, with an optional cancel button that sets IsCanceled and runs a
 * caller-supplied callback. The constructor records the window's designed size and then scales it
 * by the main window's view-model ScaleX; SvDisplaySizeNtyEvent rescales it later from a
 * percentage. The title-bar close is blocked by a Closing handler that the visibility-change
 * handler attaches and that Close removes before closing.
 */
using MahApps.Metro.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// EquipmentProgressView.xaml の相互作用ロジック
    /// </summary>
    public partial class EquipmentProgressView : MetroWindow
    {
        /// <summary>
        /// Unscaled base size, read once in the constructor; every rescale multiplies from these
        /// values, so repeated scaling does not compound.
        /// </summary>
        private int WINDOW_HEIGHT;
        private int WINDOW_WIDTH;

        public delegate void DelegateCanceled();
        private DelegateCanceled _canceled;

        public bool IsCanceled { get; private set; }

        public EquipmentProgressView(Visibility cancelButtonVisible = Visibility.Collapsed, DelegateCanceled canceled = null,
             string cancelName = null,Window owner = null)
        {
            try
            {
                InitializeComponent();

                CancelButton.Visibility = cancelButtonVisible;

                IsCanceled = false;
                _canceled = canceled;
                if (cancelName != null)
                {
                    CancelButton.Content = cancelName;
                }
               
                // Must be read before AdjustWindowScale runs, or the base size would already
                // include a scale factor.
                WINDOW_HEIGHT = (int)this.Height;
                WINDOW_WIDTH = (int)this.Width;
                var vm = (Application.Current.MainWindow as MasterWindow).DataContext as AsmWindowViewModel;
                if (vm != null)
                {
                    DataContext = vm;
                    AdjustWindowScale(vm.ScaleX);//スケール対応
                }

                if(owner != null)
                {
                    this.Owner = owner;//Close時にFocusが正しく戻るように、OwnerにもFocusを戻すため
                }
            }
            catch
            {
                // 表示のみのため、失敗しても継続
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            }
        }

        /// <summary>
        /// AsmWindowView.DisplaySize変更通知
        /// </summary>
        /// <param name="size">変更後倍率</param>
        public void SvDisplaySizeNtyEvent(int size)
        {
            //UIスレッド
            this.Dispatcher.Invoke((Action<int>)((arg1) =>
            {
                // Converts a percentage to a factor, e.g. size 150 gives 1.5, so a 400x200 base
                // becomes 600 wide and 330 high.
                double scale = size / 100.0;
                AdjustWindowScale(scale);
            }), size);
        }

        public void AdjustWindowScale(double scale)
        {
            this.MinWidth = this.WINDOW_WIDTH * scale;
            // The caption height is added after scaling, so it stays 30 whatever the factor.
            this.MinHeight = this.WINDOW_HEIGHT * scale + 30;//30はCaption分
            this.Width = WINDOW_WIDTH * scale;
            this.Height = this.WINDOW_HEIGHT * scale + 30;//30はCaption分
        }

        /// <summary>
        /// プログレスバーの値を変更する
        /// </summary>
        /// <param name="value">０～１００の値を設定する</param>
	    public void ProgressChange( int value )
	    {
	        // Invoke is synchronous, so the caller waits until the UI thread has set the value.
	        this.progress.Dispatcher.Invoke(new Action(() => { this.progress.Value = value; }));
	    }

        /// <summary>
        /// メッセージを変更する
        /// </summary>
        /// <param name="message">表示するメッセージ</param>
	    public void ProgressStringChange( string message )
	    {
	        this.progress.Dispatcher.Invoke(new Action(() => { this.DisplayTextBlock.Text = message; }));
	    }

        /// <summary>
        /// ウインドウクローズイベント
        /// </summary>
        /// <remarks> ×ボタンによりウインドウクローズさせないようにする</remarks>
        private void ProgressClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancels every close attempt while this handler is attached, including ones the code
            // itself starts.
            e.Cancel = true;
        }

        /// <summary>
        /// 外からウインドウクローズさせるようにする
        /// </summary>
        public new void Close()
        {
            // Detaching the guard first is what lets base.Close actually close the window.
            this.Closing -= new System.ComponentModel.CancelEventHandler(this.ProgressClosing);
            base.Close();

            //CloseしてもOwner.Closingが起動してフリーズする。
            //Closeに対応してFocusをOwnerに戻すことによりOwner.ClosingのCloseをキャンセルできる模様。
            if(this.Owner != null)
            {
                this.Owner.Focus();
            }

        }

        private void MetroWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Removing before adding keeps only one subscription, since visibility can change many
            // times; removing an unattached handler does nothing.
            this.Closing -= new System.ComponentModel.CancelEventHandler(ProgressClosing);
            // プロパティ変更のハンドラに登録
            this.Closing += new System.ComponentModel.CancelEventHandler(ProgressClosing);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Disabling the button stops further clicks from running the callback again.
            CancelButton.IsEnabled = false;

            // Set before the callback runs, so the callback and any polling code already see the
            // cancel.
            IsCanceled = true;
            if (_canceled != null)
            {
                _canceled();
            }
        }
    }
}
