/*
 * Builds the frozen double animations that slide the right-hand child panel in and out. The show
 * animation goes from 0 to the requested value in 250 ms. The hide animation goes to 0 in 200 ms
 * and has no From, so it starts from the property's current value. Both attach the optional
 * completion handler before freezing.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// 右部の子画面のアニメーションに関してのアシスタントクラス。
    /// </summary>
    public static class FlyoutWindowAssistant
    {
        /// <summary>
        /// Show flyout animation.
        /// </summary>
        /// <param name="toValue">toValue.</param>
        /// <param name="completed">completed handler.</param>
        /// <returns>Return animation.</returns>
        public static DoubleAnimation GetShowAnimation(double toValue, EventHandler completed = null)
        {
            DoubleAnimation animation = new DoubleAnimation
            {
                From = 0,
                To = toValue,
                Duration = new Duration(new TimeSpan(0, 0, 0, 0, 250))
            };

            // The handler has to be attached before Freeze, because a frozen animation cannot be
            // changed afterwards.
            if (completed != null)
            {
                animation.Completed += completed;
            }

            // When CanFreeze is false, the animation is returned unfrozen and stays modifiable.
            if (animation.CanFreeze)
            {
                animation.Freeze();
            }

            return animation;
        }

        /// <summary>
        ///  Hide flyout animation.
        /// </summary>
        /// <param name="completed">completed handler.</param>
        /// <returns>Return animation.</returns>
        public static DoubleAnimation GetHideAnimation(EventHandler completed = null)
        {
            // Because From is unset, a panel currently shown at 300 animates from 300 to 0.
            DoubleAnimation animation = new DoubleAnimation
            {
                To = 0,
                Duration = new Duration(new TimeSpan(0, 0, 0, 0, 200))
            };

            if (completed != null)
            {
                animation.Completed += completed;
            }

            if (animation.CanFreeze)
            {
                animation.Freeze();
            }

            return animation;
        }
    }
}
