// Stand-in for Dragablz.INewTabHost (outside WPF library).
using System.Windows;

namespace Dragablz
{
    public interface INewTabHost<out TElement> where TElement : UIElement
    {
        TElement Container { get; }

        TabablzControl TabablzControl { get; }
    }
}
