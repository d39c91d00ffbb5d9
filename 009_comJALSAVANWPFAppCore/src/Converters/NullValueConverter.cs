/*
 * Converts between empty values and a placeholder. Convert shows the binding parameter when
 * TypeHelper.IsNullEmpty reports the value empty. ConvertBack maps empty text, or text equal to
 * the parameter (or "(null)" when none is given), back to null, and returns any other value
 * unchanged.
 */
using System;
using System.Windows.Data;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.AppCore.Converters {
    public class NullValueConverter : IValueConverter {
        public const string NullString = "(null)";

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {

            if (TypeHelper.IsNullEmpty(value))
                return parameter;

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            if (value == null)
                return null;

            string casted = value.ToString();

            if (string.IsNullOrEmpty(casted))
                return null;

            bool isNull = (parameter != null) ?
                casted == (string)parameter :
                casted == NullString;

            if (!isNull)
                return value;

            return null;
        }
    }
}
