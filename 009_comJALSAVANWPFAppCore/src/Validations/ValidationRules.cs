using System;
using System.Globalization;
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.AppCore.Validations
{
    /// <summary>
    /// The text must match Regex; otherwise ErrorMessage.
    /// </summary>
    public class ValidationRuleRegex : ValidationRule
    {
        public string Regex { get; set; }
        public string ErrorMessage { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string text = value == null ? "" : value.ToString();
            if (System.Text.RegularExpressions.Regex.IsMatch(text, Regex))
            {
                return ValidationResult.ValidResult;
            }
            return new ValidationResult(false, ErrorMessage);
        }
    }

    /// <summary>
    /// The value must be a number from Minimum to Maximum; otherwise ErrorMessage.
    /// </summary>
    public class ValidationRuleRangeNumber : ValidationRule
    {
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public string ErrorMessage { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            double number;
            if (value != null && double.TryParse(value.ToString(), NumberStyles.Any, cultureInfo, out number)
                && number >= Minimum && number <= Maximum)
            {
                return ValidationResult.ValidResult;
            }
            return new ValidationResult(false, ErrorMessage);
        }
    }
}
