using System.Windows;
using System.Windows.Media;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// ウィンドウ位置を表示中のモニタ内に収めるための処理
    /// </summary>
    public static class AdjustWindowLocationAssistant
    {
        /// <summary>
        /// 表示倍率(DPI スケール)を取得する。取得できない場合は等倍。
        /// </summary>
        /// <param name="visual">対象の表示要素</param>
        /// <returns>X,Y 方向の倍率</returns>
        public static Point GetDpiScale(Visual visual)
        {
            PresentationSource source = (visual != null) ? PresentationSource.FromVisual(visual) : null;
            if (source == null || source.CompositionTarget == null)
            {
                // Without a presentation source or composition target, 1.0 keeps WPF units equal
                // to device pixels, so the later conversions leave coordinates unchanged.
                return new Point(1.0, 1.0);
            }
            Matrix m = source.CompositionTarget.TransformToDevice;
            // M11 and M22 are the X and Y scale factors. For example, at 144 DPI both are 1.5, so
            // 100 WPF units cover 150 pixels.
            return new Point(m.M11, m.M22);
        }

        /// <summary>
        /// ウィンドウの左上がどのモニタの作業領域にもない場合、最後に有効だった位置へ、
        /// それもモニタ外なら主モニタの作業領域の左上へ移動する。
        /// </summary>
        /// <param name="window">対象ウィンドウ</param>
        /// <param name="lastPos">最後に有効だった位置(WPF 座標)</param>
        public static void AdjustWindowLocation(Window window, Point lastPos)
        {
            // Minimised and maximised windows are left untouched, so only a normal-state window is
            // ever moved.
            if (window == null || window.WindowState != WindowState.Normal)
            {
                return;
            }
            // The window's own scale is used for every monitor test and for the final placement.
            Point dpiScale = GetDpiScale(window);
            if (IsOnScreen(window.Left, window.Top, dpiScale))
            {
                return;
            }
            if (IsOnScreen(lastPos.X, lastPos.Y, dpiScale))
            {
                window.Left = lastPos.X;
                window.Top = lastPos.Y;
                return;
            }
            // Screen reports device pixels, so the work-area corner is divided by the scale to get
            // WPF units. For example, a left edge of 1920 at a scale of 1.5 becomes 1280.
            System.Drawing.Rectangle primary = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            window.Left = primary.Left / dpiScale.X;
            window.Top = primary.Top / dpiScale.Y;
        }

        /// <summary>
        /// WPF 座標の点がいずれかのモニタの作業領域内にあるか
        /// </summary>
        private static bool IsOnScreen(double left, double top, Point dpiScale)
        {
            // Only the top-left corner is tested. The int cast truncates toward zero, so a point
            // at -0.4 pixels counts as 0.
            System.Drawing.Point p = new System.Drawing.Point((int)(left * dpiScale.X), (int)(top * dpiScale.Y));
            foreach (System.Windows.Forms.Screen screen in System.Windows.Forms.Screen.AllScreens)
            {
                if (screen.WorkingArea.Contains(p))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
