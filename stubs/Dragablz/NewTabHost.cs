// Stand-in for Dragablz.NewTabHost (outside WPF library).
using System.Windows;

namespace Dragablz
{
    public class NewTabHost<TElement> : INewTabHost<TElement> where TElement : UIElement
    {
        public NewTabHost(TElement container, TabablzControl tabablzControl)
        {
            Container = container;
            TabablzControl = tabablzControl;
        }

        public TElement Container { get; }

        public TabablzControl TabablzControl { get; }
    }
}
