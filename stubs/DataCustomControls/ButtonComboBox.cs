// Stand-in for DataCustomControls.ButtonComboBox (outside WPF library): a combo box that raises ItemSelected
// each time the user picks an item from its list, also when the same item is picked again.
using System.Windows;
using System.Windows.Controls;

namespace DataCustomControls
{
    public class ButtonComboBox : ComboBox
    {
        public static readonly RoutedEvent ItemSelectedEvent = EventManager.RegisterRoutedEvent(
            "ItemSelected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ButtonComboBox));

        public event RoutedEventHandler ItemSelected
        {
            add { AddHandler(ItemSelectedEvent, value); }
            remove { RemoveHandler(ItemSelectedEvent, value); }
        }

        protected override void OnDropDownClosed(System.EventArgs e)
        {
            base.OnDropDownClosed(e);
            if (SelectedItem != null)
            {
                RaiseEvent(new RoutedEventArgs(ItemSelectedEvent, this));
            }
        }
    }
}
