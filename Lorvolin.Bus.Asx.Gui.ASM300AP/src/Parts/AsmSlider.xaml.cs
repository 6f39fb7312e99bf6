using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts
{
    /// <summary>
    /// AsmSlider.xaml の相互作用ロジック
    /// </summary>
    public partial class AsmSlider : Slider
    {
        /// <summary>
        ///  コマンド用ルーティングイベント
        /// </summary>
        public static readonly RoutedEvent ValueChangeCompletedEvent =
            EventManager.RegisterRoutedEvent("ValueChangeCompleted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AsmSlider));

        // スライダー操作終了時イベント
        public event RoutedEventHandler ValueChangeCompleted
        {
            // Handlers are kept in the element's routed-event store, so the event can also be
            // handled by ancestors it bubbles to.
            add { AddHandler(ValueChangeCompletedEvent, value); }
            remove { RemoveHandler(ValueChangeCompletedEvent, value); }
        }
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AsmSlider()
        {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// スライダー操作終了時イベント発行
        /// </summary>
        protected virtual void OnValueChangeCompleted()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(AsmSlider.ValueChangeCompletedEvent, this);
            // The event bubbles from this slider, so containers can commit the value once the user
            // finishes rather than on every change.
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
            // Each click moves Value by SmallChange, and Slider clamps the result to Minimum to
            // Maximum. Releasing the button also triggers the preview mouse-up handler, which
            // reports the change as completed.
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
