/*
 * A binding converter that turns a value into a double in both directions. When a
 * ConverterParameter is given it is converted to double and passed on as the fallback; otherwise
 * the fallback is 0.
 */
using System;
using System.Windows.Data;
using System.Windows;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.AppCore.Converters
{
    /// <summary>
    /// 数值转换，参数为转换失败时的默认值
    /// </summary>
    public class DoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (parameter == null)
            {
                return ConvertExcute(value);
            }
            return ConvertExcute(value, System.Convert.ToDouble(parameter));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (parameter == null)
            {
                return ConvertExcute(value);
            }
            return ConvertExcute(value, System.Convert.ToDouble(parameter));
        }

        public static double ConvertExcute(object value, double exValue = 0.0)
        {
            return value.Dbl(exValue);
        }
    }
}
