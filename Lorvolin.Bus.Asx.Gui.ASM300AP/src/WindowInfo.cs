/*
 * Wraps user32 calls that read a window's on-screen rectangle and set the rectangle the window has
 * when it is neither maximised nor minimised. The private structs mirror the native RECT, POINT
 * and WINDOWPLACEMENT layouts field by field, so their field order and types must not change.
 * Setting the normal rectangle first reads the whole current placement, so the show state and the
 * minimised and maximised positions are written back unchanged. Only the normal rectangle is
 * replaced.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    /// <summary>
    /// ウィンドウの画面上の矩形（user32 の GetWindowRect / Get・SetWindowPlacement）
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

        [StructLayout(LayoutKind.Sequential)]
        private struct POINT
        {
            public int X;
            public int Y;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct WINDOWPLACEMENT
        {
            /// <summary>
            /// length is the struct's byte size, which the native placement calls read before
            /// anything else.
            /// </summary>
            public int length;
            public int flags;
            public int showCmd;
            public POINT ptMinPosition;
            public POINT ptMaxPosition;
            public RECT rcNormalPosition;
        }

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);

        [DllImport("user32.dll")]
        private static extern bool GetWindowPlacement(IntPtr hWnd, ref WINDOWPLACEMENT placement);

        [DllImport("user32.dll")]
        private static extern bool SetWindowPlacement(IntPtr hWnd, ref WINDOWPLACEMENT placement);

        /// <summary>
        /// ウィンドウの画面上の矩形を取得する（取得できないときは空）
        /// </summary>
        public static Rectangle GetWindowRectangle(IntPtr handle)
        {
            RECT rect;
            if (!GetWindowRect(handle, out rect))
            {
                return Rectangle.Empty;
            }
            // FromLTRB turns the native right and bottom edges into a width and a height. For
            // example, left 10 and right 110 give a width of 100.
            return Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom);
        }

        /// <summary>
        /// 標準表示（最大化・最小化していない時）の矩形を設定する（最大化中でも、元に戻した時の位置・大きさになる）
        /// </summary>
        public static void SetNormalWindowRectangle(IntPtr handle, Rectangle area)
        {
            WINDOWPLACEMENT placement = new WINDOWPLACEMENT();
            // The native call expects length to hold the struct's size, so it is set before the
            // read.
            placement.length = Marshal.SizeOf(typeof(WINDOWPLACEMENT));
            if (!GetWindowPlacement(handle, ref placement))
            {
                // If the placement cannot be read, the method does nothing, rather than writing a
                // placement built from zeroed fields.
                return;
            }
            placement.rcNormalPosition = new RECT() { Left = area.Left, Top = area.Top, Right = area.Right, Bottom = area.Bottom };
            SetWindowPlacement(handle, ref placement);
        }
    }
}
