// Stand-in for Dragablz.IInterTabClient (outside WPF library).
using System.Windows;

namespace Dragablz
{
    public interface IInterTabClient
    {
        INewTabHost<Window> GetNewHost(IInterTabClient interTabClient, object partition, TabablzControl source);

        TabEmptiedResponse TabEmptiedHandler(TabablzControl tabControl, Window window);
    }
}
