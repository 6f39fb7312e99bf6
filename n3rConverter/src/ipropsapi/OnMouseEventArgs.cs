using System;

namespace n3rConverter.ipropsapi
{
    /// <summary>
    /// マウスイベント引数
    /// </summary>
    public class OnMouseEventArgs : EventArgs
    {
        /// <summary>
        /// 押されているボタン(1:左、2:右、4:中央、0:なし)
        /// </summary>
        public short MouseButton { get; private set; }

        public int MouseX { get; private set; }

        public int MouseY { get; private set; }

        /// <summary>
        /// MouseButton is a bit mask, so several buttons can show at once; for example, left plus
        /// right gives 3.
        /// </summary>
        public OnMouseEventArgs(short mouseButton, int mouseX, int mouseY)
        {
            this.MouseButton = mouseButton;
            this.MouseX = mouseX;
            this.MouseY = mouseY;
        }
    }
}
