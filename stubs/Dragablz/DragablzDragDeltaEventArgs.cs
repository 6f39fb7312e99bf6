// Stand-in for Dragablz.DragablzDragDeltaEventArgs and its handler (outside WPF library).
using System.Windows;

namespace Dragablz
{
    public delegate void DragablzDragDeltaEventHandler(object sender, DragablzDragDeltaEventArgs e);

    public class DragablzDragDeltaEventArgs : RoutedEventArgs
    {
    }
}
