/*
 * Shows a floating preview for a map camera icon: a bordered box with the camera name above a
 * 320×240 snapshot. It starts transparent, hidden and ignoring the mouse. ShowAnimation makes it
 * visible and fades opacity to 1. HideAnimation fades it to 0 and hides it only after that fade
 * ends. CameraName and CameraImage write straight into the inner TextBlock and Image.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts
{
    /// <summary>
    /// マップのカメラアイコンのプレビュー(カメラ名とスナップショット)
    /// ShowAnimationでフェードイン、HideAnimationでフェードアウトする。
    /// </summary>
    public class CameraImagePanel : Border
    {
        /// <summary>フェード時間</summary>
        private static readonly Duration FADE_DURATION = new Duration(TimeSpan.FromMilliseconds(200));

        private readonly TextBlock _cameraName = new TextBlock { Foreground = Brushes.White, Margin = new Thickness(4, 2, 4, 2) };
        /// <summary>
        /// Stretch.Uniform keeps the snapshot's aspect ratio inside the fixed 320×240 box, so the
        /// image is not distorted.
        /// </summary>
        private readonly Image _cameraImage = new Image { Width = 320, Height = 240, Stretch = Stretch.Uniform };

        /// <summary>カメラ名</summary>
        public string CameraName
        {
            get { return this._cameraName.Text; }
            set { this._cameraName.Text = value; }
        }

        /// <summary>スナップショット</summary>
        public ImageSource CameraImage
        {
            get { return this._cameraImage.Source; }
            set { this._cameraImage.Source = value; }
        }

        /// <summary>
        /// コンストラクタ(非表示で作る)
        /// </summary>
        public CameraImagePanel()
        {
            this.Background = new SolidColorBrush(Color.FromArgb(0xE0, 0x20, 0x20, 0x20));
            this.BorderBrush = Brushes.Gray;
            this.BorderThickness = new Thickness(1);
            // Hit testing is off, so even a visible preview never takes mouse input from the map
            // beneath it.
            this.IsHitTestVisible = false;
            this.Opacity = 0;
            // Because opacity starts at 0 and the panel starts Hidden, the first ShowAnimation
            // fades in from fully transparent. Hidden keeps the panel's layout slot.
            this.Visibility = Visibility.Hidden;
            StackPanel panel = new StackPanel();
            panel.Children.Add(this._cameraName);
            panel.Children.Add(this._cameraImage);
            this.Child = panel;
        }

        /// <summary>
        /// フェードインで表示する
        /// </summary>
        public void ShowAnimation()
        {
            this.Visibility = Visibility.Visible;
            // With only a To value, the animation starts from the current opacity, so calling
            // ShowAnimation during a fade-out reverses smoothly instead of jumping.
            this.BeginAnimation(UIElement.OpacityProperty, new DoubleAnimation(1, FADE_DURATION));
        }

        /// <summary>
        /// フェードアウトで消す
        /// </summary>
        public void HideAnimation()
        {
            DoubleAnimation fade = new DoubleAnimation(0, FADE_DURATION);
            fade.Completed += (s, e) =>
            {
                // The panel hides only if opacity really reached 0. If a fade-in has replaced this
                // fade in the meantime, the panel stays visible.
                if (this.Opacity == 0)
                {
                    this.Visibility = Visibility.Hidden;
                }
            };
            this.BeginAnimation(UIElement.OpacityProperty, fade);
        }
    }
}
