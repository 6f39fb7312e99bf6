/*
 * Keeps a tab from being dragged out of its Dragablz control while its header is held down. On
 * mouse-down over a tab header, if the tab item is not windowable or its window is maximized, the
 * control's InterTabController is taken off and kept in a field. On mouse-up it is put back. Both
 * handlers find the control through the owning window, which has to be exactly a MasterWindow or a
 * ChildWindow.
 */
using Dragablz;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Themes.Controls
{
    public partial class ASMTabablzControlStyle : ResourceDictionary
    {
        /// <summary>
        /// Holds the controller taken off the tab control between mouse-down and mouse-up; it is
        /// null when nothing is kept.
        /// </summary>
        private InterTabController _tabController;

        private void TabHeader_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement? ele = sender as FrameworkElement;
            if (ele != null)
            {
                TabablzControl? tabControl = GetTabablzControl(ele);
                AsmTabItem? item = ele.DataContext as AsmTabItem;
                Window? win = Window.GetWindow(ele);
                if (tabControl != null && item != null)
                {
                    // A windowable tab in a window that is not maximized keeps its controller, so
                    // only that case can still be dragged out into another window.
                    if (!item.IsWindowable || win?.WindowState == WindowState.Maximized)
                    {
                        _tabController = tabControl.InterTabController;
                        tabControl.InterTabController = null;
                    }
                }
            }
        }

        private void TabHeader_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement? ele = sender as FrameworkElement;
            // Restores only when a controller was stashed.
            if (ele != null && _tabController != null)
            {
                TabablzControl? tabControl = GetTabablzControl(ele);
                if (tabControl != null)
                {
                    tabControl.InterTabController = _tabController;
                    // Cleared so a later mouse-up without a matching detach does nothing.
                    _tabController = null;
                }
            }
        }

        private TabablzControl? GetTabablzControl(UIElement ui)
        {
            Window? ownerWindow = Window.GetWindow(ui);

            if (ownerWindow != null)
            {
                // Compares the exact runtime type, so a window derived from either class yields
                // null and neither handler acts.
                return ownerWindow.GetType() == typeof(MasterWindow)
               ? (ownerWindow as MasterWindow)?.Tab_Dragablez
               : ownerWindow.GetType() == typeof(ChildWindow)
               ? (ownerWindow as ChildWindow)?.Tab_Dragablez
               : null;
            }

            return null;
        }
    }
}
