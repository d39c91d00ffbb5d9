#region Comment

// ----------------------------------------------------------------
//
// File name : TypeHelper.cs
// Purpose   : type conversion helpers
//
// ----------------------------------------------------------------

#endregion Comment

using System;
using System.Data;
using System.Globalization;
using System.Text;

namespace com.JALSAVAN.Framework.Utility
{
    /// <summary>
    /// Conversions between text, dates and tables.
    /// </summary>
    public static class TypeHelper
    {
        #region " DateTime "

        /// <summary>
        /// Parses the text with exactly the given format (for example "yyyyMMdd").
        /// </summary>
        public static DateTime GetDateTime(string value, string format)
        {
            return DateTime.ParseExact(value, format, CultureInfo.InvariantCulture);
        }

        public static string GetShortDateString(DateTime dateTime, CultureInfo culture)
        {
            return dateTime.ToString("d", culture);
        }

        #endregion " DateTime "

        #region " DataTable "

        /// <summary>
        /// CSV text of the table: a header line with the column names, then one line per row.
        /// Fields holding a comma, a quote or a line break are quoted, with quotes doubled.
        /// </summary>
        public static string GetCsvFromDataTable(DataTable table)
        {
            StringBuilder csv = new StringBuilder();

            for (int i = 0; i < table.Columns.Count; i++)
            {
                csv.Append(i > 0 ? "," : "").Append(GetCsvField(table.Columns[i].ColumnName));
            }
            csv.Append("\r\n");

            foreach (DataRow row in table.Rows)
            {
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    csv.Append(i > 0 ? "," : "").Append(GetCsvField(row[i].ToString()));
                }
                csv.Append("\r\n");
            }
            return csv.ToString();
        }

        private static string GetCsvField(string value)
        {
            if (value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
            {
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            }
            return value;
        }

        #endregion " DataTable "
    }
}
