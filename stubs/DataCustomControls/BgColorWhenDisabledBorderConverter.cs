// Stand-in for DataCustomControls.BgColorWhenDisabledBorderConverter (outside WPF library):
// IsEnabled (bool) -> background brush of a border, grey when disabled.
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace DataCustomControls
{
    public class BgColorWhenDisabledBorderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value is bool && !(bool)value) ? Brushes.LightGray : Brushes.White;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !Brushes.LightGray.Equals(value);
        }
    }
}
