/*
 * Supports dragging over a ListBox. One method finds the item under a point given in the ListBox's
 * own coordinates. The other scrolls the list's ScrollViewer by a small step when the pointer is
 * near an edge, so repeated calls during a drag keep the list scrolling.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// ListBoxItemに対してのアシスタントクラス.
    /// </summary>
    public static class ListBoxItemAssistant
    {
        /// <summary>
        /// マウスのポジションからListBoxに対象となるListItemが存在するかどうか.
        /// </summary>
        /// <param name="listBox">ListBox.</param>
        /// <param name="position">マウスのポジション.</param>
        /// <returns>判断結果.</returns>
        public static ListBoxItem GetListBoxItem(ListBox listBox, Point position)
        {
            ListBoxItem item = null;
            // HitTest returns null when the point touches no visual, and the method then returns
            // null.
            HitTestResult result = VisualTreeHelper.HitTest(listBox, position);

            if (result != null)
            {
                DependencyObject VisualHit = result.VisualHit;
                // Walks up the parents until it finds a ListBoxItem that this ListBox's generator
                // knows as its own container, so items inside a nested list are skipped.
                while (VisualHit != null)
                {
                    if (VisualHit is ListBoxItem && listBox.ItemContainerGenerator.IndexFromContainer(VisualHit, true) >= 0)
                    {
                        break;
                    }

                    VisualHit = VisualTreeHelper.GetParent(VisualHit);
                }

                // VisualHit is null here when the walk reached the root without a match.
                if (VisualHit != null)
                {
                    item = (ListBoxItem)VisualHit;
                }
            }

            return item;
        }

        /// <summary>
        /// 指定したListBoxがドラッグしたマウスのポジションを応じて、上下左右スクロールさせる.
        /// </summary>
        /// <param name="pt">マウスのポジション.</param>
        /// <param name="listBox">ListBoxオブジェクト.</param>
        public static void SetScrollOffset(Point pt, ListBox listBox)
        {
            try
            {
                // The method expects the template's first child to be a Border; if it is not,
                // nothing scrolls.
                Border epg = VisualTreeHelper.GetChild(listBox, 0) as Border;
                if (epg != null)
                {
                    // If the Border's first child is not a ScrollViewer, this cast throws, and the
                    // catch below logs the error at Fatal level.
                    ScrollViewer scroll = (ScrollViewer)VisualTreeHelper.GetChild(epg, 0);

                    // The edge zone is 10 units wide and each step is 2 units; for an ActualWidth
                    // of 200, any X above 190 scrolls right. The axes are checked separately, so a
                    // corner scrolls diagonally.
                    if (scroll != null)
                    {
                        // 左スクロールの場合
                        if (10 > pt.X)
                        {
                            scroll.ScrollToHorizontalOffset(scroll.ContentHorizontalOffset - 2);
                        }

                        // 右スクロールの場合
                        if (listBox.ActualWidth - 10 < pt.X)
                        {
                            scroll.ScrollToHorizontalOffset(scroll.ContentHorizontalOffset + 2);
                        }

                        // 上スクロールの場合
                        if (10 > pt.Y)
                        {
                            scroll.ScrollToVerticalOffset(scroll.ContentVerticalOffset - 2);
                        }

                        // 下スクロールの場合
                        if (listBox.ActualHeight - 10 < pt.Y)
                        {
                            scroll.ScrollToVerticalOffset(scroll.ContentVerticalOffset + 2);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are only logged, so a drag continues without scrolling.
                FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.Fatal, "Error:" + e);
            }
        }
    }
}
