/*
 * Lets a property grid or designer edit an IPAddress as text, converting strings to addresses and
 * addresses back to their ToString text.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Net;

namespace Lorvolin.Bus.Asx.FW.SocketLib
{
    /// <summary>
    /// IPAddressと文字列を相互に変換するTypeConverter（プロパティ設定用）
    /// </summary>
    public class IPAddressConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text != null)
            {
                // Null or empty text maps to a null address, and ConvertTo maps null back to an
                // empty string, so a cleared field round-trips. Other text is trimmed and parsed,
                // and IPAddress.Parse throws FormatException when it isn't an address.
                return string.IsNullOrEmpty(text) ? null : IPAddress.Parse(text.Trim());
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return value == null ? string.Empty : value.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
