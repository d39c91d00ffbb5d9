/*
 * A validation rule that rejects null or empty values with a localized "required" message. Any
 * value passes when the bound control is an editable ComboBox.
 */
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using System.Windows;
using System.Windows.Data;
using com.JALSAVAN.WPF.AppCore.Models;
using com.JALSAVAN.WPF.Themes.Language;

namespace com.JALSAVAN.WPF.AppCore.Validations
{
    public class ValidNotNull : ValidationRule
    {
        private Binding binding { get; set; }
        
        private FrameworkElement element { get; set; }

        public ValidNotNull(Binding binding)
        {
            this.binding = binding;
            // The element is known only when the binding source is a ModelABControl; otherwise it
            // stays null and the ComboBox exemption never applies.
            if (binding.Source is ModelABControl)
            {
                this.element = (binding.Source as ModelABControl).el;
            }
        }
 
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // An editable ComboBox always passes, whatever its value.
            if ((element is ComboBox) && ((ComboBox)element).IsEditable)
            {
                return new ValidationResult(true, null);
            }
            if (TypeHelper.IsNullEmpty(value))
            {
                return new ValidationResult(false, Lang.Common_Label_NeedRequiredValue);
            }
            return new ValidationResult(true, null);
        }
    }
}
