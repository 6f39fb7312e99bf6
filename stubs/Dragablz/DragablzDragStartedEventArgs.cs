// Stand-in for Dragablz.DragablzDragStartedEventArgs and its handler (outside WPF library).
using System.Windows;

namespace Dragablz
{
    public delegate void DragablzDragStartedEventHandler(object sender, DragablzDragStartedEventArgs e);

    public class DragablzDragStartedEventArgs : RoutedEventArgs
    {
    }
}
