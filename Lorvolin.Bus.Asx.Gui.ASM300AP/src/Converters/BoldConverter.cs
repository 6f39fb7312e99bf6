using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Converters
{
    /// <summary>
    /// true/false値をBold状態に対応させるための値変換クラス
    /// </summary>
    [ValueConversion(typeof(bool), typeof(FontWeights))]
    public class BoldConverter : IValueConverter
    {
        /// <summary>
        /// コンスコンストラクタ(BoldConverter)
        /// </summary>
        public BoldConverter()
        {
        }

        #region Publicメソッド
        /// <summary>
        /// Convert
        /// 値をBold適応する
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast throws if value is null or not a bool. For example, a null binding source
            // fails here instead of falling back to Regular.
            if ((bool)value == true) {
                return FontWeights.Bold;
            }

            return FontWeights.Regular;
        }

        /// <summary>
        /// ConvertBack
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This is a one-way converter. Any value written back is null.
            return null;
        }
        #endregion //Publicメソッド
    }
}
