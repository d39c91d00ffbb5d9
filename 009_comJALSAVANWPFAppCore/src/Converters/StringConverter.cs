/*
 * Value converter that turns a bound value into a string in both directions through ConvertExcute.
 */
using System;
using System.Windows.Data;

namespace com.JALSAVAN.WPF.AppCore.Converters
{
    public class StringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ConvertExcute(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ConvertExcute(value);
        }

        public static string ConvertExcute(object value,IFormatProvider provider = null)
        {
            // Convert.ToString turns null into an empty string, and the result is a string
            // whatever targetType asks for.
            return System.Convert.ToString(value).ToString(provider);
        }
    }
}
