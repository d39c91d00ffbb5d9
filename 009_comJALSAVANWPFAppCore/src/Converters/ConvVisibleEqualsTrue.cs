using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.AppCore.Converters
{
    /// <summary>
    /// true → Visible, anything else → Collapsed; back: Visible → true.
    /// </summary>
    public class ConvVisibleEqualsTrue : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return TypeHelper.c.Bool(value) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Visibility && (Visibility)value == Visibility.Visible;
        }
    }
}
