/*
 * Hosts a tab dragged out of a TabablzControl in a new ChildWindow with the source window's scale,
 * numbered from the main window's counter; a window left without tabs is closed.
 */
using Dragablz;
using System.Windows;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    public class AsmInterTabClient : IInterTabClient
    {
        public INewTabHost<Window> GetNewHost(IInterTabClient interTabClient, object partition, TabablzControl source)
        {
            AsmWindowViewModel m = Window.GetWindow(source).DataContext as AsmWindowViewModel;
            ChildWindow window = new ChildWindow(m.ScaleX, m.ScaleY);
            window.ChangeScale(m.ScaleX);
            MasterWindow master = (MasterWindow)Application.Current.MainWindow;
            // The counter is read before it is incremented, so a count of 3 tags this window 3 and
            // leaves 4 for the next.
            window.Tag = master.TagCount;
            master.TagCount++;
            return new NewTabHost<Window>(window, window.Tab_Dragablez);
        }

        public TabEmptiedResponse TabEmptiedHandler(TabablzControl tabControl, Window window)
        {
            return TabEmptiedResponse.CloseWindowOrLayoutBranch;
        }
    }
}
