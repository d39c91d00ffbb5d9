/*
 * Maps an enum value to its member name for a WPF binding and passes values going back to the
 * source through unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace com.JALSAVAN.WPF.Controls.BrushPicker
{
    public sealed class EnumToStringConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                return Enum.GetName(value.GetType(), value);
            }
            catch
            {
                // A null value fails at GetType and a non-enum value fails in Enum.GetName, and
                // both end here.
                return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        #endregion
    }
}
