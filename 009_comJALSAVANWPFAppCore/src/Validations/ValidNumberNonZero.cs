/*
 * Validation rule that accepts only input whose text converts to a non-zero double, and returns a
 * failure message otherwise.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;

/// <summary>
/// Class:		ValidNumberNonZero
/// Description:	textbox에 double이 들어가는 조건을 체크함
/// </summary>
namespace com.JALSAVAN.WPF.AppCore.Validations
{
    public class ValidNumberNonZero : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            double number = 0.0;
            try
            {  
                // A null or empty value fails inside the try and is reported as non-numeric; text
                // such as "0.00" parses to zero and fails the next check.
                number = Convert.ToDouble(value.ToString()); 
            }
            catch (Exception) 
            { 
                return new ValidationResult(false, "Value must be numeric"); 
            }

            if( number == 0.0)
                return new ValidationResult(false, "Value must be non-zero");

            return new ValidationResult(true, null);
        }
    }
}
