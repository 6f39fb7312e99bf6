/*
 * Animates a WPF GridLength, such as a grid column width or row height, by linear interpolation
 * from From to To. Progress can first be reshaped by an easing function. The three values are
 * dependency properties, so they can be set in XAML or bound. CreateInstanceCore lets WPF clone
 * and freeze the animation.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    /// <summary>
    /// GridLength(列幅・行高)のアニメーション
    /// パネルの開閉で From から To までピクセル値を補間する(EasingFunction があれば進捗に適用する)。
    /// </summary>
    public class GridLengthAnimation : AnimationTimeline
    {
        public static readonly DependencyProperty FromProperty =
            DependencyProperty.Register("From", typeof(GridLength), typeof(GridLengthAnimation));

        public static readonly DependencyProperty ToProperty =
            DependencyProperty.Register("To", typeof(GridLength), typeof(GridLengthAnimation));

        public static readonly DependencyProperty EasingFunctionProperty =
            DependencyProperty.Register("EasingFunction", typeof(IEasingFunction), typeof(GridLengthAnimation));

        /// <summary>開始時の長さ</summary>
        public GridLength From
        {
            get { return (GridLength)GetValue(FromProperty); }
            set { SetValue(FromProperty, value); }
        }

        /// <summary>終了時の長さ</summary>
        public GridLength To
        {
            get { return (GridLength)GetValue(ToProperty); }
            set { SetValue(ToProperty, value); }
        }

        /// <summary>進捗の変化(イージング)</summary>
        public IEasingFunction EasingFunction
        {
            get { return (IEasingFunction)GetValue(EasingFunctionProperty); }
            set { SetValue(EasingFunctionProperty, value); }
        }

        public override Type TargetPropertyType
        {
            get { return typeof(GridLength); }
        }

        protected override Freezable CreateInstanceCore()
        {
            return new GridLengthAnimation();
        }

        public override object GetCurrentValue(object defaultOriginValue, object defaultDestinationValue, AnimationClock animationClock)
        {
            // CurrentProgress is null when the clock is not running; treating that as 0 yields the
            // From value.
            double progress = animationClock.CurrentProgress ?? 0.0;
            if (EasingFunction != null)
            {
                progress = EasingFunction.Ease(progress);
            }
            // Only the numeric values are interpolated, and the result takes To's unit. From 0 to
            // 200 at progress 0.25 gives 50, and a From given in another unit is used by its Value
            // alone.
            double from = From.Value;
            double to = To.Value;
            return new GridLength(from + (to - from) * progress, To.GridUnitType);
        }
    }
}
