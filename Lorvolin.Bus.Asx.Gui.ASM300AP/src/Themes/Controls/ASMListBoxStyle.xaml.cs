/*
 * Keeps a horizontally scrolling strip of items paired with left and right repeat buttons, all
 * found by name among a Grid's children: "ItemScroller" (a ScrollViewer), "LeftRepeatButton" and
 * "RightRepeatButton". Each button click nudges the scroller by one unit in its direction. After
 * every click, and when the grid loads or resizes, the same refresh routine runs. It enables each
 * button only while there is still room to scroll that way. The Grid is the only shared state, and
 * the click handlers reach it through the button's Tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Themes.Controls
{
    ///-------------------------------------------------------------------------
    /// <summary>
    ///     ListBox(横方向スクロール)のリソースXAMLのコードビハインド </summary>
    ///-------------------------------------------------------------------------
    public partial class ASMListBoxStyle : ResourceDictionary
    {
        ///-------------------------------------------------------------------------
        /// <summary>
        ///     GridのLoadハンドラ </summary>
        ///
        /// <param name="sender">
        ///     イベント発生元 </param>
        /// <param name="e">
        ///     イベント引数 </param>
        ///-------------------------------------------------------------------------
        private void ToolBarGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // The Loaded event is routed into the size handler with null event args, which is
            // harmless because that handler never reads them, so the buttons start in the right
            // state before any resize.
            Grid grid = sender as Grid;
            this.ToolBarGrid_SizeChanged(grid, null);
        }

        ///-------------------------------------------------------------------------
        /// <summary>
        ///     LeftRepeatButtonのClickハンドラ </summary>
        ///
        /// <param name="sender">
        ///     イベント発生元 </param>
        /// <param name="e">
        ///     イベント引数 </param>
        ///-------------------------------------------------------------------------
        private void LeftRepeatButton_Click(object sender, RoutedEventArgs e)
        {
            // This expects the clicked button's Tag to hold the owning Grid; otherwise the null
            // result makes the child enumeration throw.
            var toolBarGrid = (sender as System.Windows.Controls.Primitives.RepeatButton).Tag as Grid;
            var childrenList = new List<FrameworkElement>();
            foreach (FrameworkElement data in toolBarGrid.Children)
            {
                childrenList.Add(data);
            }
            // First throws if no child is named "ItemScroller", and nothing in this handler
            // catches it.
            var itemScroller = childrenList.Where(data => data.Name == "ItemScroller").First() as ScrollViewer;
            // The offset moves by one unit per click, and holding the repeat button repeats this.
            itemScroller.ScrollToHorizontalOffset(itemScroller.ContentHorizontalOffset - 1);
            // The button states are refreshed after the scroll, because moving can reach an end of
            // the strip.
            this.ToolBarGrid_SizeChanged(toolBarGrid, null);
        }

        ///-------------------------------------------------------------------------
        /// <summary>
        ///     RightRepeatButtonのClickハンドラ </summary>
        ///
        /// <param name="sender">
        ///     イベント発生元 </param>
        /// <param name="e">
        ///     イベント引数 </param>
        ///-------------------------------------------------------------------------
        private void RightRepeatButton_Click(object sender, RoutedEventArgs e)
        {
            var toolBarGrid = (sender as System.Windows.Controls.Primitives.RepeatButton).Tag as Grid;
            var childrenList = new List<FrameworkElement>();
            foreach (FrameworkElement data in toolBarGrid.Children)
            {
                childrenList.Add(data);
            }
            var itemScroller = childrenList.Where(data => data.Name == "ItemScroller").First() as ScrollViewer;
            // This mirrors the left handler but increases the offset by one unit.
            itemScroller.ScrollToHorizontalOffset(itemScroller.ContentHorizontalOffset + 1);
            this.ToolBarGrid_SizeChanged(toolBarGrid, null);
        }

        ///-------------------------------------------------------------------------
        /// <summary>
        ///     ToolBarGridのSizeChangedハンドラ </summary>
        ///
        /// <param name="sender">
        ///     イベント発生元 </param>
        /// <param name="e">
        ///     イベント引数 </param>
        ///-------------------------------------------------------------------------
        private void ToolBarGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var toolBarGrid = sender as Grid;
            // The work is deferred through the dispatcher at Loaded priority, so the ScrollViewer
            // values it reads are taken after pending layout from the scroll or resize.
            toolBarGrid.Dispatcher.BeginInvoke(
                new Action(() =>
                {
                    try
                    {
                        // The children are copied into a list so that the three name lookups can
                        // run as LINQ queries; a missing name makes First throw, and the catch
                        // below logs it.
                        var childrenList = new List<FrameworkElement>();
                        foreach (FrameworkElement data in toolBarGrid.Children)
                        {
                            childrenList.Add(data);
                        }
                        var itemScroller = childrenList.Where(data => data.Name == "ItemScroller").First() as ScrollViewer;
                        var leftButton = childrenList.Where(data => data.Name == "LeftRepeatButton").First() as System.Windows.Controls.Primitives.RepeatButton;
                        var rightButton = childrenList.Where(data => data.Name == "RightRepeatButton").First() as System.Windows.Controls.Primitives.RepeatButton;
                        //ItemScroller の横スクロール位置情報
                        Console.WriteLine("ScrollableWidth:" + itemScroller.ScrollableWidth.ToString() + ", HorizontalOffset:" + itemScroller.HorizontalOffset.ToString());

                        // The threshold works out to zero, so Left is enabled whenever any content
                        // lies to the left, as when the offset is above 0.
                        if (itemScroller.HorizontalOffset > (100.0 - 100.0))
                        {//左方向にツールがスクロールできる位置にあるとき
                            leftButton.IsEnabled = true;
                        }
                        else
                        {
                            leftButton.IsEnabled = false;
                        }
                        // The remaining width to the right is ScrollableWidth minus
                        // HorizontalOffset. With ScrollableWidth 50 and offset 50, this gives 0,
                        // so Right is disabled; at offset 0, Right is enabled and Left is
                        // disabled.
                        if ((itemScroller.ScrollableWidth - itemScroller.HorizontalOffset) > (100.0 - 100.0))
                        {
                            rightButton.IsEnabled = true;
                        }
                        else
                        {
                            rightButton.IsEnabled = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions inside the deferred action are logged at error level rather
                        // than thrown from the dispatcher.
                        Lorvolin.Bus.Asx.FW.APLogLib.APLog.PrintEx(
                            "ASM300",
                            Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.Err,
                            "非同期の例外発生 ex = " + ex.ToString()
                        );
                    }
                }
                ),
                System.Windows.Threading.DispatcherPriority.Loaded,
                new object[0]);
        }
    }
}
