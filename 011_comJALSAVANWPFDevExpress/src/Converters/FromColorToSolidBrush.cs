/*
 * Despite the class name, Convert turns a SolidColorBrush into its Color, and ConvertBack wraps a
 * Color in a new SolidColorBrush. Any other value, including gradient brushes and null, passes
 * through unchanged.
 */
namespace com.JALSAVAN.WPF.DevExpress.Converters
{
    #region using
    using System;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Globalization;
    #endregion
    public class FromColorToSolidBrush : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is SolidColorBrush)
            {
                return (value as SolidColorBrush).Color;
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Color)
            {
                return new SolidColorBrush((Color)value);
            }
            return value;
        }
    }
}
