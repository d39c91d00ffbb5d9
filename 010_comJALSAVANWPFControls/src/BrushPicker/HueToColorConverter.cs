/*
 * A one-way converter that turns a hue into the RGB color at full saturation and value, using
 * ColorUtils.ConvertHsvToRgb.
 */
using System;
using System.Windows.Data;

namespace com.JALSAVAN.WPF.Controls.BrushPicker
{
    public class HueToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed double; any other type fails on the unboxing cast.
            double tmpHue = (double)value;
            return ColorUtils.ConvertHsvToRgb(tmpHue, 1, 1);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
