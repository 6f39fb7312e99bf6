/*
 * Draws an on/off switch as a rounded track with a white thumb and toggles IsChecked on each
 * click. Any IsChecked change, whether from a click, a binding or code, redraws the switch and
 * raises the bubbling CheckChanged event.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts
{
    /// <summary>
    /// ON/OFF スイッチ。クリックで状態を切り替え、状態が変わると CheckChanged を通知する。
    /// </summary>
    public class SwitchButton : ButtonBase
    {
        /// <summary>ON/OFF 状態</summary>
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register("IsChecked", typeof(bool), typeof(SwitchButton),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsCheckedChanged));

        /// <summary>状態変更通知</summary>
        public static readonly RoutedEvent CheckChangedEvent =
            EventManager.RegisterRoutedEvent("CheckChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SwitchButton));

        /// <summary>
        /// Track and thumb form the button's whole content and are built once per instance.
        /// </summary>
        private readonly Border _track = new Border();
        private readonly Border _thumb = new Border();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SwitchButton()
        {
            _track.Width = 44;
            _track.Height = 22;
            _track.CornerRadius = new CornerRadius(11);
            _thumb.Width = 18;
            _thumb.Height = 18;
            _thumb.CornerRadius = new CornerRadius(9);
            _thumb.Background = Brushes.White;
            // The 2-unit margin around the 18-unit thumb fills the 22-unit track height: 2 + 18 +
            // 2 = 22.
            _thumb.Margin = new Thickness(2);
            _track.Child = _thumb;
            Content = _track;
            // Needed for the initial look, because the property callback runs only when the value
            // changes.
            UpdateVisual();
        }

        /// <summary>ON/OFF 状態</summary>
        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        /// <summary>状態変更通知</summary>
        public event RoutedEventHandler CheckChanged
        {
            add { AddHandler(CheckChangedEvent, value); }
            remove { RemoveHandler(CheckChangedEvent, value); }
        }

        /// <summary>
        /// クリックで状態を切り替える
        /// </summary>
        protected override void OnClick()
        {
            // Toggled before base.OnClick, so by the time Click handlers run, the property
            // callback has already raised CheckChanged and the handlers see the new state.
            IsChecked = !IsChecked;
            base.OnClick();
        }

        private static void OnIsCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SwitchButton sw = (SwitchButton)d;
            sw.UpdateVisual();
            // Raised with this switch as the source. Setting the same value again does not reach
            // this point.
            sw.RaiseEvent(new RoutedEventArgs(CheckChangedEvent, sw));
        }

        private void UpdateVisual()
        {
            _track.Background = IsChecked ? Brushes.SteelBlue : Brushes.Gray;
            // When on, the thumb sits at the right end of a steel blue track; when off, it sits at
            // the left of a gray track.
            _thumb.HorizontalAlignment = IsChecked ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }
    }
}
