// Stand-in for MaterialDesignThemes.Wpf.ListSortDirectionIndicator (outside WPF library): a sort
// arrow of a column header that holds its direction and draws nothing.
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace MaterialDesignThemes.Wpf
{
    public class ListSortDirectionIndicator : Control
    {
        public static readonly DependencyProperty ListSortDirectionProperty =
            DependencyProperty.Register("ListSortDirection", typeof(ListSortDirection?), typeof(ListSortDirectionIndicator), new PropertyMetadata(default(ListSortDirection?)));

        /// <summary>並べ替えの向き（null: なし）</summary>
        public ListSortDirection? ListSortDirection
        {
            get { return (ListSortDirection?)GetValue(ListSortDirectionProperty); }
            set { SetValue(ListSortDirectionProperty, value); }
        }
    }
}
