/*
 * Picks a DataGrid row background from a severity value. The binding parameter must be a
 * Dictionary<string, Brush> that holds CellBackground and the three severity keys. The value's
 * ToString is compared exactly and case-sensitively, so "Warning" gives SeverityWarningBackground,
 * while "warning", any other text or null falls back to CellBackground. The conversion works one
 * way only, and ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.Generic;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// DataGrid Rowbackgound에서 DataBinding 되는 Value값의 넘겨줌
    /// </summary>
    public class ConvEventDataGridBackgroundBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return ((Dictionary<string, Brush>)parameter)["CellBackground"];

            string strValue = value.ToString();

            if (strValue.Equals("Critical"))
                return ((Dictionary<string, Brush>)parameter)["SeverityCriticalBackground"];
            else if (strValue.Equals("Warning"))
                return ((Dictionary<string, Brush>)parameter)["SeverityWarningBackground"];
            else if (strValue.Equals("Normal"))
                return ((Dictionary<string, Brush>)parameter)["SeverityNormalBackground"];

             return ((Dictionary<string, Brush>)parameter)["CellBackground"];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
