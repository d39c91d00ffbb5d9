/*
 * Turns a user ID bound in XAML into that user's display name, for one-way bindings only.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Data;
using System.Windows;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.WPF.AppCore;
using com.JALSAVAN.SB.UI.Common.Class;

namespace com.JALSAVAN.SB.UI.Common.Converters
{
    public class ConvSBUserName : IValueConverter
    {
        #region IValueConverter 멤버

        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // A non-string value becomes null through the as cast before the lookup; a null table
            // or no rows gives null, otherwise the UserName of the first row.
            DataTable dt = SBDataContext.GetUserDetail(value as string);
            if (dt == null || dt.Rows.Count < 1)
            {
                return null;
            }
            
            return dt.Rows[0]["UserName"].ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion




    }

}
