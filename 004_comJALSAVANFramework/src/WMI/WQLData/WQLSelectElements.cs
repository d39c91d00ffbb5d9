/*
 * Splits a SELECT statement into columns, class, condition, TOP count and ORDER BY parts with
 * regular expressions. Query is rebuilt from the first three, leaving TOP and ORDER BY to the
 * caller. Example: "SELECT TOP 5 Name FROM Win32_Process WHERE Name='x' ORDER BY Name DESC" gives
 * Limit 5, Columns "Name", Where " Name='x' ", OrderBy "Name", OrderDir "DESC" and Query "SELECT
 * Name FROM Win32_Process WHERE  Name='x' ".
 */
using System;
using System.Text.RegularExpressions;


namespace com.JALSAVAN.Framework.WMI.WQLData
{
    /// <summary>
    /// WMI Select SQL 分析器.
    /// </summary>
    internal class WQLSelectElements
    {
        public readonly string Columns;
        public readonly string From;
        public readonly string Where;
        public readonly string OrderBy;
        public readonly string OrderDir;
        public readonly string Query;   //重整後的 Select 指令
        /// <summary>
        /// -1 means no TOP clause was found.
        /// </summary>
        public readonly int Limit = -1; //Top n.

        #region Constructor.

        /// <summary>
        /// 分解 WMI 的 WQL 程式碼，萃取出程式碼中許多零件重新組裝產生新的 SQL 碼, 並且確保其語法在執行時不會發生錯誤..
        /// </summary>
        /// <param name="sWQL">傳入 WMI 標準的WQL 語法</param>
        public WQLSelectElements(string sWQL)
        {
            this.Query = sWQL;
            Regex objReg = new Regex(String.Format(@"SELECT\s+(.+)\s+FROM\s+(\S+)\s*"), RegexOptions.IgnoreCase);
            Regex objRegTop = new Regex(String.Format(@"SELECT\s+TOP\s+(\d+)\s+(.+)\s+FROM"), RegexOptions.IgnoreCase);
            Regex objReg2 = new Regex(String.Format(@"WHERE(.*?)(ORDER|$)"), RegexOptions.IgnoreCase);
            // Rewrites a condition on a full object path into its key conditions.
            // __PATH='\\host\root\cimv2:Win32_Service.Name="x",State="y"' becomes (Name='x' AND
            // State='y'), keeping the text before and after it. Only the root\cimv2 namespace is
            // recognized.
            Regex objReg21 = new Regex(String.Format(@"WHERE(.*?)__PATH\s*=\s*'\\\\.*?\\root\\cimv2:(.+?)\.(.+?)'(.*?)(ORDER|$)"), RegexOptions.IgnoreCase);
            Regex objReg3 = new Regex(String.Format(@"ORDER\s+BY\s+(\w*)\s*(\w*)"), RegexOptions.IgnoreCase);
            Match objMatch = objReg.Match(sWQL);

            if (objMatch.Success)
            {
                Columns = objMatch.Groups[1].Value.Trim();
                From = objMatch.Groups[2].Value.Trim();
                // With TOP present, the first pattern's column group includes "TOP n", so Columns
                // is replaced with the part after the count.
                objMatch = objRegTop.Match(sWQL);

                if (objMatch.Success == true)
                {
                    this.Limit = Int32.Parse(objMatch.Groups[1].Value);
                    this.Columns = objMatch.Groups[2].Value.Trim();
                }

                objMatch = objReg2.Match(sWQL);
                if (objMatch.Success)
                {
                    Where = objMatch.Groups[1].Value;
                }
                objMatch = objReg21.Match(sWQL);
                if (objMatch.Success)
                {
                    string s1 = objMatch.Groups[1].Value; // dv= 
                    string s2 = objMatch.Groups[3].Value.Replace(",", " AND ").Replace("\"", "'");  //xxx='bbb',aaa='ccc'          
                    string s3 = objMatch.Groups[4].Value;
                    Where = string.Format("{0} ({1}) {2}", s1, s2, s3);
                }

                objMatch = objReg3.Match(sWQL);
                if (objMatch.Success)
                {
                    OrderBy = objMatch.Groups[1].Value.Trim();
                    OrderDir = objMatch.Groups[2].Value.Trim();
                }

            }
            // Without a WHERE, the query has only columns and class.
            this.Query = String.Format((Where == null) ? "SELECT {0} FROM {1}" : "SELECT {0} FROM {1} WHERE {2}", Columns, From, Where);
        }
        #endregion
    }
}
