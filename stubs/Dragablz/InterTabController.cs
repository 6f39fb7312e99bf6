// Stand-in for Dragablz.InterTabController (outside WPF library): holds the client that a tear-out
// would ask for a new window; the stand-in tears nothing out.
using System.Windows;

namespace Dragablz
{
    public class InterTabController : FrameworkElement
    {
        public static readonly DependencyProperty InterTabClientProperty =
            DependencyProperty.Register("InterTabClient", typeof(IInterTabClient), typeof(InterTabController), new PropertyMetadata(null));

        /// <summary>新しいウィンドウを作るクライアント</summary>
        public IInterTabClient InterTabClient
        {
            get { return (IInterTabClient)GetValue(InterTabClientProperty); }
            set { SetValue(InterTabClientProperty, value); }
        }
    }
}
