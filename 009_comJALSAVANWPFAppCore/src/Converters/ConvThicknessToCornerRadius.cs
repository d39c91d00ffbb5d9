/*
 * A one-way converter that turns a Thickness into a CornerRadius for bindings; converting back
 * throws.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace com.JALSAVAN.WPF.AppCore.Converters
{
    public class ConvThicknessToCornerRadius:IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is Thickness)
            {
                Thickness th = (Thickness)value;
                // CornerRadius takes topLeft, topRight, bottomRight, bottomLeft, so
                // Thickness(1,2,3,4) becomes radii of 1, 2, 3 and 4 in that order.
                return new CornerRadius(th.Left,th.Top,th.Right,th.Bottom);
            }
            // Any value that is not a Thickness gives a zero radius on all corners.
            return new CornerRadius(0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
