/*
 * Shows the arrow that matches a panel's open or closed state on its open/close bar. Call
 * ChangeAllow only after construction, because InitializeComponent creates both arrow elements.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts
{
    /// <summary>
    /// パネルの開閉バー（クリックで隣のパネルを開閉する。矢印はパネルの状態に合わせる）
    /// </summary>
    public partial class VerticalBar : UserControl
    {
        public VerticalBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 矢印の向きを切り替える
        /// </summary>
        /// <param name="isOpen">パネルが開いているなら true（閉じる向きの矢印を出す）</param>
        public void ChangeAllow(bool isOpen)
        {
            // Only one arrow is visible at a time. Collapsed, not Hidden, means the unused arrow
            // takes no layout space.
            ArrowClose.Visibility = isOpen ? Visibility.Visible : Visibility.Collapsed;
            ArrowOpen.Visibility = isOpen ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
