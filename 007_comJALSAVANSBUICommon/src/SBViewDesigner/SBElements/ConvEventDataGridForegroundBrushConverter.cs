/*
 * Value converter that maps a severity cell value to a foreground brush taken from a
 * Dictionary<string, Brush> passed as the converter parameter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// Picks the foreground brush of an event row by its severity
    /// </summary>
    public class ConvEventDataGridForegroundBrushConverter : IValueConverter
    {
        /// <summary>
        /// The parameter must hold CellForeground and the three Severity…Foreground keys. Matching
        /// is exact and case-sensitive: "Critical" picks the critical brush, while "critical",
        /// other text or null fall back to CellForeground.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return ((Dictionary<string, Brush>)parameter)["CellForeground"];
            }

            string severity = value.ToString();
            if (severity.Equals("Critical"))
            {
                return ((Dictionary<string, Brush>)parameter)["SeverityCriticalForeground"];
            }
            if (severity.Equals("Warning"))
            {
                return ((Dictionary<string, Brush>)parameter)["SeverityWarningForeground"];
            }
            if (severity.Equals("Normal"))
            {
                return ((Dictionary<string, Brush>)parameter)["SeverityNormalForeground"];
            }

            return ((Dictionary<string, Brush>)parameter)["CellForeground"];
        }

        /// <summary>
        /// Conversion is one-way only.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
