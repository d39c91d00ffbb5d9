/*
 * A converter tied to one DsnBinding. It passes through any value that the target dependency
 * property accepts. It adapts values for CornerRadius and Visibility targets with existing
 * converters. Otherwise it keeps the target's current value and writes it back onto the binding
 * source. ConvertBack returns its input unchanged.
 */
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Converters;
using System;
using System.Text;
using System.Windows;
using System.Windows.Data;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    public class DsnValueConverter : IValueConverter
    {
        DsnBinding binding;

        public DsnValueConverter(DsnBinding binding)
        {
            this.binding = binding;
        }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value passes through only if it has the right type and also passes the property's
            // validation.
            if (binding.dependencyProperty.IsValidType(value) && binding.dependencyProperty.IsValidValue(value))
            {
                return value;
            }
            else if (binding.dependencyProperty.PropertyType == typeof(CornerRadius))
            {
                return new ConvThicknessToCornerRadius().Convert(value, targetType, parameter, culture);
            }
            else if (binding.dependencyProperty.PropertyType == typeof(Visibility))
            {
                return new ConvVisibleEqualsTrue().Convert(value, targetType, parameter, culture);
            }
            else
            {
                // The fallback copies the target's present value into binding.Source at
                // binding.Path.Path, then returns it, so the target does not change.
                var tmp = binding.dependencyObject.GetValue(binding.dependencyProperty);
                TypeHelper.PropertyInfo.SetValue(binding.Source, binding.Path.Path, tmp);

                return tmp;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
