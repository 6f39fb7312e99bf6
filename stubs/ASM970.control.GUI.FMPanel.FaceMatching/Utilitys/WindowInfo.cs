// Stand-in for ASM970.control.GUI.FMPanel.FaceMatching.Utilitys.WindowInfo (face-matching panel, another product):
// the screen rectangle of a window, from user32's GetWindowRect.
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ASM970.control.GUI.FMPanel.FaceMatching.Utilitys
{
    /// <summary>
    /// ウィンドウの情報
    /// </summary>
    public static class WindowInfo
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);

        /// <summary>
        /// ウィンドウの画面上の矩形を取得する(取得できないときは空)
        /// </summary>
        public static Rectangle GetWindowRectangle(IntPtr handle)
        {
            RECT rect;
            if (!GetWindowRect(handle, out rect))
            {
                return Rectangle.Empty;
            }
            return Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom);
        }
    }
}
