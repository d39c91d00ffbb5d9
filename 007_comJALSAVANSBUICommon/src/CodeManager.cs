/*
 * Loads a master table of codes once, when the class is first used, and answers lookups against
 * it. The static constructor asks ComHelper for the code list, parses the returned XML into a
 * DataSet and keeps its first table in CodeTable; any failure leaves CodeTable null. Every table
 * query filters that shared table by its Group column and reads the Name, Value, culture or flag
 * columns of matching rows. List queries return an empty list when the table is null, while the
 * single-value lookups return null on no match or any error. GetCompareMethodString is a fixed
 * mapping that does not touch the table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using System.Globalization;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.Controls;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.UI.Common.Language;
using System.Reflection;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.Biz.Com;
using com.JALSAVAN.WPF.AppCore.Controls;

namespace com.JALSAVAN.SB.UI.Common
{
    public class CodeManager
    {
        /// <summary>
        /// Shared by all lookups; null until the static constructor succeeds, and publicly
        /// settable, so assigning another table changes the result of every later query.
        /// </summary>
        public static DataTable CodeTable { get; set; }

        static CodeManager()
        {
            ReturnData srd = null;
            DataSet ds = null;
            StringReader sr = null;
            // Errors from the request or the XML parse are swallowed, so a failed load never stops
            // the type from initializing; callers see empty lists or null instead.
            try
            {
                // ReturnValue is expected to hold a DataSet serialized as XML; only the first
                // table read from it is kept.
                srd = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.PRODUCT, ComHelper.REQUEST_TYPE_PRODUCT.Code.ToString(), ComHelper.REQUEST_METHOD.LIST, null, null, true, null);
                if (srd.ReturnCode == true)
                { 
                    using (sr =new StringReader(srd.ReturnValue))
                    {
                        ds = new DataSet();
                        ds.ReadXml(sr);
                        CodeTable = ds.Tables[0];
                    }
               }
            }
            catch
            {
            }
        }

	    #region Query
        
	    /// <summary>
        /// Code Master의 그룹List를 반환한다.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetGroupList()
        {
            List<string> list = new List<string>();

            if (CodeTable != null)
            {
                // GroupBy keeps groups in the order their first row appears, so the result is the
                // distinct Group values in table order, e.g. rows A, B, A give [A, B].
                var res = CodeTable.AsEnumerable()
                        .GroupBy(row => row.Field<string>("Group"))
                        .Select(grp => new { GroupName = grp.Key });

                foreach (var row in res)
                {
                    list.Add(row.GroupName);
                }
            }

            return list;
        }

        /// <summary>
        /// 해당하는 GroupName의 코드를 반환합니다.
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public static List<CodeItem> GetCodeList(string groupName)
        {
            List<CodeItem> retList = new List<CodeItem>();

            if (CodeTable != null)
            {
                // Group is compared with string.Equals, so matching is exact and case-sensitive;
                // an unknown group gives an empty list.
                var res = CodeTable.AsEnumerable().Where(row => row["Group"].ToString().Equals(groupName));
                foreach (var row in res)
                {
                    // GetCodeItem may replace the row's Name with a localized text from Lang.
                    retList.Add(GetCodeItem(row));
                }
            }
            return retList;
        }

        /// <summary>
        /// 해당하는 그룹의 코드이름을 반환합니다.
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public static List<string> GetCodeNameList(string groupName)
        {
            List<string> retList = new List<string>();

            if (CodeTable != null)
            {
                var res = CodeTable.AsEnumerable().Where(row => row["Group"].ToString().Equals(groupName));
                foreach (var row in res)
                {
                    retList.Add(row["Name"].ToString());
                }
            }
            return retList;
        }

        /// <summary>
        /// 해당하는 그룹의 코드값을 반환합니다.
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public static List<string> GetCodeValueList(string groupName)
        {
            List<string> retList = new List<string>();

            if (CodeTable != null)
            {
                var res = CodeTable.AsEnumerable().Where(row => row["Group"].ToString().Equals(groupName));
                foreach (var row in res)
                {
                    retList.Add(row["Value"].ToString());
                }
            }
            return retList;
        }

        /// <summary>
        /// 해당하는 그룹의 코드이름을 반환합니다.
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="codeValue"></param>
        /// <returns></returns>
        public static string GetCodeName(string groupName, string codeValue)
        {
            string ret = null;
            try
            {
                // When several rows match, the first in table order wins.
                var res = from row in CodeTable.AsEnumerable()
                          where row["Group"].ToString().Equals(groupName)
                          && row["Value"].Equals(codeValue)
                          select row;

                var rowarray = res.ToArray();
                // The display name is read from the column named after the current UI culture,
                // e.g. a culture named "ko-KR" reads column "ko-KR"; a missing column, a null
                // table or no matching row (rowarray[0] on an empty array) throws, and the catch
                // returns null.
                ret = rowarray[0][CultureInfo.CurrentUICulture.Name].ToString();
            }
            catch
            {

            }
            return ret;

        }

        /// <summary>
        /// 해당하는 그룹의 코드값을 반환합니다.
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="codeName"></param>
        /// <returns></returns>
        public static string GetCodeValue(string groupName, string codeName)
        {
            string ret = null;
            try
            {
                // Reverse of GetCodeName, matching on the Name column instead of a culture column;
                // no match or any error yields null.
                var res = from row in CodeTable.AsEnumerable()
                          where row["Group"].ToString().Equals(groupName)
                          && row["Name"].Equals(codeName)
                          select row;

                var rowarray = res.ToArray();
                ret = rowarray[0]["Value"].ToString();
            }
            catch
            {

            }
            return ret;

        }

        #endregion Query

        /// <summary>
        /// 코드를 화면표시를 위한 전용 문자열 반환
        /// </summary>
        /// <param name="methodCode"></param>
        /// <returns></returns>
        public static string GetCompareMethodString(string methodCode)
        {
            string retMethodString = null;

            // Maps a two-letter code to its operator text, e.g. "GE" gives ">="; a null or
            // unrecognized code falls to default and returns null.
            switch (methodCode)
            {
                case "EQ":
                    retMethodString = "=";
                    break;
                case "NT":
                    retMethodString = "<>";
                    break;
                case "GT":
                    retMethodString = ">";
                    break;
                case "GE":
                    retMethodString = ">=";
                    break;
                case "LT":
                    retMethodString = "<";
                    break;
                case "LE":
                    retMethodString = "<=";
                    break;
                case "BT":
                    retMethodString = "BETWEEN";
                    break;
                case "IC":
                    retMethodString = "IN";
                    break;
                default:
                    retMethodString = null;
                    break;
            }

            return retMethodString;
        }

        /// <summary>
        /// DataRow에서 CodeItem을 만든다.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private static CodeItem GetCodeItem(DataRow row)
        {
            string codeName = row["Name"].ToString();
            // The localized text replaces Name only when IsOnlyCode is the string "0" and Lang has
            // a public property named by LangCode; otherwise the raw Name is kept.
            if (row["IsOnlyCode"].ToString().Equals("0") && typeof(Lang).GetProperty(row["LangCode"].ToString()) != null)
            {
                // GetValue(null, null) reads the property as static, with no index arguments.
                codeName = typeof(Lang).GetProperty(row["LangCode"].ToString()).GetValue(null, null).ToString();
            }

            return new CodeItem() { Name = codeName, Value = row["Value"].ToString() };
        }
    }

    /// <summary>
    /// A value type, so items copied out of the returned lists are independent of each other.
    /// </summary>
    public struct CodeItem
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
