// Stand-in for Dragablz.DragablzDragCompletedEventArgs and its handler (outside WPF library).
using System.Windows;

namespace Dragablz
{
    public delegate void DragablzDragCompletedEventHandler(object sender, DragablzDragCompletedEventArgs e);

    public class DragablzDragCompletedEventArgs : RoutedEventArgs
    {
    }
}
