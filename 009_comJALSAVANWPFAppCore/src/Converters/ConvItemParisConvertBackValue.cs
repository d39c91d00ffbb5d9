using System;
using System.Globalization;
using System.Windows.Data;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.AppCore.Converters
{
    /// <summary>
    /// Passes a value to a selector unchanged; a chosen ItemPairs goes back as its Value.
    /// </summary>
    public class ConvItemParisConvertBackValue : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ItemPairs.GetValue(value);
        }
    }
}
