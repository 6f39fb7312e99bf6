using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts
{
    /// <summary>
    /// AsmMicVolumeSlider.xaml の相互作用ロジック
    /// </summary>
    public partial class AsmMicVolumeSlider : Slider
    {
        /// <summary>
        ///  コマンド用ルーティングイベント
        /// </summary>
        public static readonly RoutedEvent ValueChangeCompletedEvent =
            EventManager.RegisterRoutedEvent("ValueChangeCompleted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AsmMicVolumeSlider));

        // スライダー操作終了時イベント
        public event RoutedEventHandler ValueChangeCompleted
        {
            // Handlers are stored in the element's routed-event store, so handlers attached in
            // XAML or higher up the tree receive the event.
            add { AddHandler(ValueChangeCompletedEvent, value); }
            remove { RemoveHandler(ValueChangeCompletedEvent, value); }
        }
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AsmMicVolumeSlider()
        {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// スライダー操作終了時イベント発行
        /// </summary>
        protected virtual void OnValueChangeCompleted()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(AsmMicVolumeSlider.ValueChangeCompletedEvent, this);
            // The event bubbles, so parent elements can react when an adjustment finishes without
            // subscribing to this slider.
            RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// マウス左ボタン離されたとき
        /// スライダー操作終了時イベント発行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Slider_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // スライダー操作完了
            this.OnValueChangeCompleted();
        }
        
        #region マウス操作で値をSmallChangeに指定した値に近づけるイベント
        //減らす下矢印の低くクリックしている
        private void MinusRepeatButton_Click(object sender, RoutedEventArgs e)
        {
            // SmallChange is used as the step size. Slider coerces Value back into Minimum to
            // Maximum, so repeated clicks stop at the end of the range. Releasing the mouse on a
            // step button also raises ValueChangeCompleted, because the preview handler covers the
            // whole control.
            this.Value = this.Value - SmallChange;
        }
        //増える上矢印のをクリックしている
        private void PlusRepeatButton_Click(object sender, RoutedEventArgs e)
        {
            this.Value = this.Value + SmallChange;
        }
        #endregion 
    }
}
