// Stand-in for DataCustomControls.BrushColorWhenDisabledBorderConverter (outside WPF library):
// IsEnabled (bool) -> border brush, grey when disabled.
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace DataCustomControls
{
    public class BrushColorWhenDisabledBorderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value is bool && !(bool)value) ? Brushes.DarkGray : Brushes.Black;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !Brushes.DarkGray.Equals(value);
        }
    }
}
