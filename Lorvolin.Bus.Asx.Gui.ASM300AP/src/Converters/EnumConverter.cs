using System;
using System.Linq;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Converters {
    /// <summary>
    /// Convert enum to bool
    /// </summary>
    public class EnumConverter : IValueConverter {
        // Overrides Convert from the IValueConverter Interface
        public object Convert(object value, Type targetType, object parameter,
       CultureInfo culture) {

            // parameter is the enum type we have bound to, so if it's null
            // nothing is going to work. 
            string enumType = parameter as String;
            // The converter parameter is the name of an enum member, not a type. Without it there
            // is nothing to compare against.
            if (enumType == null)
                return DependencyProperty.UnsetValue;

            // the parameter is valid, see if 'value' is a valid enum value 
            if (value == null || Enum.IsDefined(value.GetType(), value) == false)
                return DependencyProperty.UnsetValue;

            // yep, so just return whether its value field equals bound enum values
            return Enum.Parse(value.GetType(), enumType).Equals(value);
        }

        // Overrides ConvertBack from the IValueConverter Interface
        public object ConvertBack(object value, Type targetType,
       object parameter,
       System.Globalization.CultureInfo culture) {
            string enumType = parameter as String;
            if (enumType == null)
                return DependencyProperty.UnsetValue;

            // Only a true value, such as a radio button being checked, maps back to the named
            // member. False returns UnsetValue, so unchecking changes nothing.
            if (true.Equals(value)) {
                return Enum.Parse(targetType, enumType);
            }
            return DependencyProperty.UnsetValue;
        }
    }
}
