/*
 * Converts binding values to DateTime and formats compact digit strings as dates. DateTime values
 * pass through unchanged. Strings are first rewritten by GetDateTimeString into the current UI
 * culture's short date pattern and then parsed by Convert.ToDateTime, so the result depends on
 * that text parsing back. ConvertToString and both IValueConverter methods go through
 * ConvertExcute.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;

namespace com.JALSAVAN.WPF.AppCore.Converters
{
    /// <summary>
    /// 日期时间转换，支持6位、8位、14位数字串及可直接解析的日期字符串
    /// </summary>
    public class DateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ConvertExcute(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ConvertExcute(value);
        }
        #region 静态方法
        public static DateTime ConvertExcute(object value)
        {
            if (value is DateTime)
            {
                return (DateTime)value;
            }
            if (value is string)
            {
                // Because the default format is the short date pattern, a 14-digit string usually
                // loses its time here. Text that cannot be parsed becomes an empty string, which
                // Convert.ToDateTime rejects with a FormatException.
                value = GetDateTimeString((value as string), null);
            }
            return System.Convert.ToDateTime(value);
        }

        public static string ConvertToString(object value, object parameter = null, System.Globalization.CultureInfo culture = null)
        {
            if (culture == null)
            {
                culture = CultureInfo.CurrentUICulture;
            }
            if (parameter == null)
            {
                parameter = culture.DateTimeFormat.ShortDatePattern;
            }
            // The culture argument is used only to pick the default pattern.
            return ConvertExcute(value).ToString(parameter.ToString());
        }

        /// <summary>
        /// 将日期字符串按指定格式输出
        /// 6位按 年(2位)-月-日，8位按 年(4位)-月-日，14位按 年-月-日 时:分:秒 解析
        /// 无法解析时返回空字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetDateTimeString(string value, string format = null)
        {
            if (format == null)
            {
                format = CultureInfo.CurrentUICulture.DateTimeFormat.ShortDatePattern;
            }

            // Stays empty when nothing parses: null input, lengths other than 6, 8 or 14, and any
            // exception inside the try all end here.
            string resul = string.Empty;
            try
            {
                // Text that DateTime.Parse already accepts is used as is; the fixed-length digit
                // layouts are tried only after that fails.
                if (IsDateTime(value))
                {
                    var date = System.DateTime.Parse(value);
                    resul = date.ToString(format);
                }
                else if (value.Length == 6)
                {
                    // Six digits are split 2-2-2 and joined with dashes; how DateTime.Parse reads
                    // the two-digit first part follows the current culture.
                    var date = System.DateTime.Parse(value.Substring(0, 2) + "-" + value.Substring(2, 2) + "-" + value.Substring(4));
                    resul = date.ToString(format);
                }
                else if (value.Length == 8)
                {
                    var date = System.DateTime.Parse(value.Substring(0, 4) + "-" + value.Substring(4, 2) + "-" + value.Substring(6));
                    resul = date.ToString(format);
                }
                else if (value.Length == 14)
                {
                    // Fourteen digits are split 4-2-2-2-2-2 into year, month, day, hour, minute
                    // and second.
                    System.DateTime date = System.DateTime.Parse(
                        value.Substring(0, 4) + "-"
                        + value.Substring(4, 2) + "-"
                        + value.Substring(6, 2) + " "
                        + value.Substring(8, 2) + ":"
                        + value.Substring(10, 2) + ":"
                        + value.Substring(12));
                    resul = date.ToString(format);
                }

            }
            catch
            {

            }
            return resul;
        }

        /// <summary>
        /// 是否为日期和时间
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsDateTime(string value)
        {
            try
            {
                DateTime d = System.DateTime.Parse(value);
                // A successful parse still counts as false when it yields DateTime.MinValue or
                // MaxValue; null or unparsable text returns false through the catch.
                if (d != DateTime.MinValue && d != DateTime.MaxValue)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }


}
