/*
 * Runs WQL-style command text against WMI through System.Management and returns the rows in a
 * WQLResultSet. Execute flattens the text onto one line, reads its first word and hands the text
 * to ExecuteCall, ExecuteSelect or ExecuteUpdate. ExecuteCall invokes a WMI method on a class or
 * an instance. ExecuteSelect runs a query through a searcher. ExecuteUpdate selects the matching
 * instances, sets properties on them and writes them back. The scope given to the constructor is
 * shared by all three: queries use it directly, while calls work on a copy.
 */
using System;
using System.Management;
using System.Text.RegularExpressions;


namespace com.JALSAVAN.Framework.WMI.WQLData
{
    /// <summary>
    /// WQLDataBase的功能在於分析符合WQL語法的指令，轉化為WMI的呼叫，並將WMI回傳的資料存放到結果集中。
    ///  WQL是類似與SQL的一種結構化查詢語言(Structured Query Language). 
    /// </summary>
    internal class WQLDataBase
    {
        private const string WQL_CALL = "CALL";
        private const string WQL_SELECT = "SELECT";
        private const string WQL_UPDATE = "UPDATE";

        /// <summary>
        /// Result of the latest ExecuteCall or ExecuteSelect. Each call replaces it, so a set
        /// returned earlier is not changed by a later call.
        /// </summary>
        private WQLResultSet m_resultset;
        /// <summary>
        /// Scope for every operation; stays null when the parameterless constructor is used or null
        /// is passed.
        /// </summary>
        private ManagementScope m_Scope;

        /// <summary>
        ///建構式
        /// </summary>
        public WQLDataBase()
        {

        }

        public WQLDataBase(ManagementScope scope)
        {
            if (scope != null)
                m_Scope = scope;
        }

        /// <summary>
        /// Execute. 執行SQL指令.
        /// </summary>
        /// <param name="sCmd">SQL指令</param>
        /// <param name="resultset">執行結果. Empty 資料集為執行成功, Null資料集為執行失敗</param>
        public void Execute(string sCmd, out WQLResultSet resultset)
        {
            resultset = new WQLResultSet();
            // Line breaks and tabs become spaces so the patterns below, whose dots do not match
            // line breaks, see the whole command; e.g. "select *\nfrom X" becomes "select * from
            // X".
            string cmdu = sCmd.Replace("\n", " ").Replace("\t", " ").Replace("\r", " ").Trim();
            // The keyword must be followed by whitespace, so a single-word command does not match
            // and the empty result set created above is returned. The same happens for any keyword
            // other than CALL, SELECT or UPDATE.
            Regex command = new Regex(@"^(\w+?)\s", RegexOptions.IgnoreCase);
            Match m = command.Match(cmdu);

            if (m.Success == true)
            {

                // Upper-casing makes the dispatch case-insensitive, e.g. "Select" becomes SELECT.
                string keyword = m.Groups[1].Value.ToUpper();

                switch (keyword)
                {
                    case WQL_CALL:
                        resultset = ExecuteCall(cmdu);
                        break;
                    case WQL_SELECT:
                        resultset = ExecuteSelect(cmdu);
                        break;
                    case WQL_UPDATE:
                        resultset = ExecuteUpdate(cmdu);
                        break;
                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// 執行WMI指令.
        /// </summary>
        /// <param name="sCmd"></param>
        /// <returns></returns>
        private WQLResultSet ExecuteCall(string sCmd)
        {
            m_resultset = new WQLResultSet();
            m_resultset.recordsAffected = 0;

            // Example: "CALL [root\cimv2:Win32_NetworkAdapterConfiguration.Index=1].EnableDHCP()"
            // gives group 2 "root\cimv2:Win32_NetworkAdapterConfiguration.Index=1", group 3
            // "EnableDHCP" and an empty group 4. Text that does not match returns the empty result
            // set.
            Regex call = new Regex(@"^(\w+?)\s+\[(.*?)\]\.(\w+?)\((.*?)\)", RegexOptions.IgnoreCase);  //Call[class]method(paramter)
            Match callMatch = call.Match(sCmd);
            if (callMatch.Success == true)
            {
                string namespace_class = callMatch.Groups[2].Value;
                string method = callMatch.Groups[3].Value;
                string parameter = callMatch.Groups[4].Value;

                Regex scope_path = new Regex(@"(.*?):(.*)", RegexOptions.IgnoreCase);
                ManagementObject mo = null;

                Match mp = scope_path.Match(namespace_class);
                // Everything after the first colon, e.g.
                // "Win32_NetworkAdapterConfiguration.Index=1" in the example above.
                string classpath = mp.Groups[2].Value; //namespace:Win32_NetworkAdapterConfiguration 取出class的path

                /* Load 已经存在的 ManagementScope, 是整个第一个要做的工作.*/
                ManagementScope scope = (m_Scope != null) ? m_Scope.Clone() : new ManagementScope();

                //分別讀入 host, namespace(強制值), 
                if (namespace_class.StartsWith(@"\\"))
                {
                    //從電餬網路位置中解出 host name & namespace.  (NAMESPACE只吃root/cimv2)
                    Regex network_path = new Regex(@"\\\\(.*?)\\(.*?):", RegexOptions.IgnoreCase);
                    // For "\\host1\root\cimv2:Win32_X" this gives server "host1" and namespace
                    // path "root\cimv2". The scope is a clone of m_Scope, so these changes leave
                    // the shared scope as it was.
                    Match pathMatch = network_path.Match(namespace_class);
                    scope.Path.Server = pathMatch.Groups[1].Value;
                    scope.Path.NamespacePath = pathMatch.Groups[2].Value;
                }
                else
                {
                    //從 Local 執行解出 namespcae. 
                    Regex network_path = new Regex(@"(.*?):", RegexOptions.IgnoreCase);
                    Match pathMatch = network_path.Match(namespace_class);
                    // A server already set in the cloned scope is kept; only a missing one
                    // defaults to "localhost".
                    if (scope.Path.Server == null) scope.Path.Server = "localhost"; //若沒指定則為 localhost, 允許在原來 scope 的 path 在root上面做轉向.
                    // The namespace is the text before the first colon, e.g. "root\cimv2".
                    scope.Path.NamespacePath = pathMatch.Groups[1].Value;   //namespacepath 只包含到root 不包含cimv2 
                }

                // A dot after the first character of the class part marks an instance path such as
                // "Win32_X.Index=1", and the method is invoked on that instance. A bare class name
                // binds to the class itself.
                if (classpath.LastIndexOf(".") > 0)
                {
                    mo = new ManagementObject(scope, new ManagementPath(namespace_class), new ObjectGetOptions());
                }
                else
                {
                    mo = new ManagementClass(scope, new ManagementPath((classpath)), new ObjectGetOptions());
                }

                if (mo != null)
                {
                    // Gives an object holding the method's input parameters, which the loop below
                    // fills.
                    ManagementBaseObject mbo = mo.GetMethodParameters(method);  //新增method的參數
                    if (parameter.Length > 0)
                    {
                        // Parameters are comma-separated name=value pairs. Both sides are trimmed
                        // and the value is assigned as a string, so "Name = abc" sets Name to
                        // "abc"; quotes are kept.
                        string[] paras = parameter.Split(',');
                        foreach (string spara in paras)
                        {
                            string[] nameValue = spara.Split('=');//分析參數
                            mbo[nameValue[0].Trim()] = nameValue[1].Trim();
                        }
                    }
                    // The method's output parameters become the only row, and "*" is passed to
                    // BuildMetaData as the column filter.
                    ManagementBaseObject outParams = mo.InvokeMethod(method, mbo, null);//呼叫WMI的method指令
                    m_resultset.Add(outParams);
                    m_resultset.BuildMetaData("*");       //建立column metadata(結構) 

                }
            }
            return m_resultset; //回傳結果
        }

        /// <summary>
        ///  執行查詢
        /// </summary>
        /// <param name="sWQL"></param>
        /// <returns></returns>
        private WQLResultSet ExecuteSelect(string sWQL)
        {
            // Parses the text and rebuilds it without TOP and ORDER BY, which are applied below
            // after the query runs.
            WQLSelectElements objelements = new WQLSelectElements(sWQL);

            m_resultset = new WQLResultSet();
            m_resultset.recordsAffected = 0;

            WqlObjectQuery oquery = new WqlObjectQuery(objelements.Query); //query
            EnumerationOptions options = new EnumerationOptions();
            // With ReturnImmediately the results are enumerated as WMI delivers them, rather than
            // after the whole query completes.
            options.ReturnImmediately = true;
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(m_Scope, oquery, options);  // 搜尋
            int i = 0;
            foreach (ManagementObject obj in searcher.Get())
            {
                m_resultset.Add(obj);
                i++;
                // Limit is -1 when there is no TOP, so all rows are kept; with "TOP 5" the loop
                // stops right after the fifth row.
                if (objelements.Limit > 0 && i >= objelements.Limit) break;
            }

            // Columns must be built before sorting, because SortBy reads the sort column's type
            // from them.
            m_resultset.BuildMetaData(objelements.Columns);
            // select 要讀什麼 columns

            if (objelements.OrderBy != null)
            {
                bool is_asc = true;
                if (objelements.OrderDir != null)
                {
                    // Only "DESC", in any case, sorts descending; an empty or any other direction
                    // sorts ascending.
                    if (objelements.OrderDir.ToUpper() == "DESC") is_asc = false;
                }
                m_resultset.SortBy(objelements.OrderBy, is_asc);
            }
            return m_resultset;
        }

        private WQLResultSet ExecuteUpdate(string sWQL)
        {
            WQLResultSet result = new WQLResultSet();
            result.recordsAffected = 0;
            /* Sample: 
              Update ManagementObject  Set SetValue='abc' Where DeviceID='ACPI'。
             */

            Regex objReg = new Regex(String.Format("UPDATE\\s+(\\S+)\\s+SET(.*?)\\s+WHERE\\s+(.*)"), RegexOptions.IgnoreCase);
            Match objMatch = objReg.Match(sWQL);

            if (!objMatch.Success) return result;

            string t_instance = objMatch.Groups[1].Value.Trim();
            string s_setvalues = objMatch.Groups[2].Value.Trim();
            string s_where = objMatch.Groups[3].Value.Trim();

            // 先處理要被設值的內容
            string[] sa_vvalues = s_setvalues.Split(',');

            if (sa_vvalues.Length == 0) return result;
            string[] columns = new string[sa_vvalues.Length];
            string[] values = new string[sa_vvalues.Length];

            for (int i = 0; i < sa_vvalues.Length; i++)
            {
                string[] ss = sa_vvalues[i].Split('=');
                columns[i] = ss[0].Trim();
                // Spaces and single quotes are trimmed from both ends of each value, so "'abc'"
                // becomes "abc"; column names keep their case as written.
                values[i] = ss[1].Trim(new char[] { ' ', '\'' });
            }

            // The instances to change are found by a SELECT over the same class and condition. The
            // rows written are exactly those that query returns, and that result set is what this
            // method returns.
            result = ExecuteSelect(string.Format("SELECT * FROM {0} WHERE {1}", t_instance, s_where));
            for (int i = 0; i < result.RowCount; i++)
            {
                // Each property is set in memory first; Put then writes the whole instance back to
                // WMI, one instance at a time.
                ManagementBaseObject row = result[i];
                // 進行WMI的Set動作
                for (int j = 0; j < columns.Length; j++)
                {
                    row.SetPropertyValue(columns[j], values[j]);
                }
                ((ManagementObject)row).Put();
            }

            return result;
        }

    }

}
