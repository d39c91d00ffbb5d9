/*
 * Static helpers for data-source configuration. Most members forward to DatasetDataManager or
 * ServerDataManager: each plain method returns only the ReturnData table of the manager's
 * ServerData, while its Ex twin returns that ServerData whole. The two connection tests send an
 * adapter's serialized XML through ComHelper and turn any exception into a false ReturnDataCommon.
 * A group of regex helpers takes a simple SELECT apart into its select, condition and order-by
 * pieces, and GetSqlStatement joins them back together. The rest compares and transposes
 * DataTables, maps type names, reads DataMap collections from a Dataset and builds OR filter
 * fragments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.Biz.Data;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Biz.Config.PropertyItem;
using PropertyCollection = com.JALSAVAN.SB.Biz.Config.PropertyCollection;

namespace com.JALSAVAN.SB.Biz.Data
{
    public class DataHelper
    {
        #region Public Constant Names

        public const int _ROW_MIN_COUNT = 10;
        public const int _ROW_MAX_COUNT = 1000;

        #endregion

        /// <summary>
        /// Get Table list of datatble server
        /// </summary>
        /// <param name="adapterID"> Data server ID</param>
        /// <returns> Table List</returns>
        public static DataTable GetTableList(string adapterID)
        {
            // Like every plain getter here, this drops the ServerData wrapper and returns only
            // ReturnData; the matching Ex method returns the whole object from the same manager
            // call.
            return DatasetDataManager.GetTableList(adapterID).ReturnData;
        }
        public static ServerData GetTableListEx(string adapterID)
        {
            return DatasetDataManager.GetTableList(adapterID);
        }

        /// <summary>
        /// Get Output column list in dataset config
        /// </summary>
        /// <param name="datasetID">Dataset ID</param>
        /// <returns>Column list</returns>
        public static DataTable GetColumnList(string datasetID)
        {
            return DatasetDataManager.GetColumnList(datasetID).ReturnData;
        }
        public static ServerData GetColumnListEx(string datasetID)
        {
            return DatasetDataManager.GetColumnList(datasetID);
        }

        /// <summary>
        /// Get Column list by Table Name
        /// </summary>
        /// <param name="adapterID">Adapter ID</param>
        /// <param name="tableName">Table Name</param>
        /// <returns>Column list</returns>
        public static DataTable GetColumnListByTable(string adapterID, string tableName)
        {
            return DatasetDataManager.GetColumnListByTable(adapterID, tableName).ReturnData;
        }
        public static ServerData GetColumnListByTableEx(string adapterID, string tableName)
        {
            return DatasetDataManager.GetColumnListByTable(adapterID, tableName);
        }


        /// <summary>
        /// Get data list by SQL String
        /// </summary>
        /// <param name="adapterID">Adapter ID</param>
        /// <param name="sql">SQL String</param>
        /// <returns>Column list</returns>
        public static DataTable GetColumnListBySql(string adapterID, string sql)
        {
            return DatasetDataManager.GetColumnListBySql(adapterID, sql).ReturnData;
        }
        public static ServerData GetColumnListBySqlEx(string adapterID, string sql)
        {
            return DatasetDataManager.GetColumnListBySql(adapterID, sql);
        }

        /// <summary>
        /// Get data list by SOAP Web Service 
        /// </summary>
        /// <param name="adapterID">Adapter ID</param>
        /// <param name="sendData">send Data</param>
        /// <returns>Column list</returns>
        public static DataTable GetColumnListBySoap(string adapterID, string sendData)
        {
            return DatasetDataManager.GetColumnListBySoap(adapterID, sendData).ReturnData;
        }
        public static ServerData GetColumnListBySoapEx(string adapterID, string sendData)
        {
            return DatasetDataManager.GetColumnListBySoap(adapterID, sendData);
        }

        /// <summary>
        /// Get data list by SNMP
        /// </summary>
        /// <param name="adapterID">Adapter ID</param>
        /// <param name="OID">OID</param>
        /// <returns>Column list</returns>
        public static DataTable GetColumnListBySNMP(string adapterID, string OID)
        {
            return DatasetDataManager.GetColumnListBySNMP(adapterID, OID).ReturnData;
        }
        public static ServerData GetColumnListBySNMPEx(string adapterID, string OID)
        {
            return DatasetDataManager.GetColumnListBySNMP(adapterID, OID);
        }


        /// <summary>
        /// Get Data for picture
        /// </summary>
        /// <param name="datasetID">DatasetID for Output Form</param>
        /// <param name="datasetObj">Dataset Definition Object</param>
        /// <returns>Real Data</returns>
        public static DataTable GetPeriodData(string datasetID, Dataset datasetObj)
        {
            // Passes true with the dataset ID, while GetOnceData passes false and a null ID; the
            // Dataset object is sent in both cases.
            return DatasetDataManager.GetDatasetData(true, datasetID, datasetObj).ReturnData;
        }
        public static ServerData GetPeriodDataEx(string datasetID, Dataset datasetObj)
        {
            return DatasetDataManager.GetDatasetData(true, datasetID, datasetObj);
        }

        /// <summary>
        /// Get Data for once
        /// </summary>
        /// <param name="datasetObj">DatasetObject</param>
        /// <returns>Real Data</returns>
        public static DataTable GetOnceData(Dataset datasetObj)
        {
            return DatasetDataManager.GetDatasetData(false, null, datasetObj).ReturnData;
        }
        public static ServerData GetOnceDataEx(Dataset datasetObj)
        {
            return DatasetDataManager.GetDatasetData(false, null, datasetObj);
        }


        /// <summary>
        /// Run sql
        /// </summary>
        /// <param name="adapterID">Adapter ID</param>
        /// <param name="sql">SQL</param>
        /// <returns>Column list</returns>
        public static ServerData ExecuteSQL(string adapterID, string sql)
        {
            // ExecuteSQL and SelectSQL have no plain/Ex split and return the ServerDataManager
            // result as it comes.
            return ServerDataManager.ExecuteSQL(adapterID, sql);
        }
        public static ServerData SelectSQL(string adapterID, string sql)
        {
            return ServerDataManager.SelectSQL(adapterID, sql);
        }

        #region Test Function

        /// <summary>
        /// Test Data Server web connection
        /// </summary>
        /// <param name="adapterObject">Adapter configure object</param>
        /// <returns>Return information</returns>
        public static ReturnDataCommon TestWebConnnection(Adapter adapterObject)
        {
            // Starts from a failed, empty result, so a result object comes back even when the
            // request fails.
            ReturnDataCommon retValue = new ReturnDataCommon();
            retValue.ReturnCode = false;
            retValue.ReturnValue    = "";

            try
            {
                // Sends a DATA request of type Test with the adapter's XML from Save() as the
                // payload, then copies the reply's code and text.
                com.JALSAVAN.SB.Biz.Com.ReturnData rtnValue =
                            com.JALSAVAN.SB.Biz.Com.ComHelper.ExecuteConfigCommand(com.JALSAVAN.SB.Biz.Com.ComHelper.REQUEST_FUNCTION.DATA,
                            com.JALSAVAN.SB.Biz.Com.ComHelper.REQUEST_TYPE_DATA.Test.ToString(),
                            null,
                            null,
                            adapterObject.Save(),
                            true,
                            null);
                retValue.ReturnCode = rtnValue.ReturnCode;
                retValue.ReturnValue = rtnValue.ReturnValue;
            }
            catch (Exception ex)
            {
                // Any failure, including an exception while serializing the adapter, becomes
                // ReturnCode false with the exception message as ReturnValue.
                retValue.ReturnCode = false;
                retValue.ReturnValue = ex.Message;
            }


            return retValue;
        }

        /// <summary>
        /// Test Data Server db connection
        /// </summary>
        /// <param name="adapterObject">Adapter configure object</param>
        /// <returns>Return information</returns>
        public static ReturnDataCommon TestDBConnection(Adapter adapterObject)
        {
            ReturnDataCommon retValue = new ReturnDataCommon();
            retValue.ReturnCode = false;
            retValue.ReturnValue = "";

            try
            {
                // Builds the same DATA Test request as TestWebConnnection, with the adapter's XML
                // as the only payload.
                com.JALSAVAN.SB.Biz.Com.ReturnData rtnValue =
                            com.JALSAVAN.SB.Biz.Com.ComHelper.ExecuteConfigCommand(com.JALSAVAN.SB.Biz.Com.ComHelper.REQUEST_FUNCTION.DATA,
                            com.JALSAVAN.SB.Biz.Com.ComHelper.REQUEST_TYPE_DATA.Test.ToString(),
                            null,
                            null,
                            adapterObject.Save(),
                            true,
                            null);
                retValue.ReturnCode = rtnValue.ReturnCode;
                retValue.ReturnValue = rtnValue.ReturnValue;
            }
            catch (Exception ex)
            {
                retValue.ReturnCode = false;
                retValue.ReturnValue = ex.Message;
            }


            return retValue;
        }
        #endregion

        #region Common Regular Functions for SQL

        /// <summary>
        /// Get String for "Select" in SQL
        /// </summary>
        /// <param name="sql">SQL String</param>
        /// <returns>Sql Select</returns>
        public static string GetSqlSelect(string sql)
        {
            string sqlSelect = null;

            // Columns must start with a word character and may contain commas and spaces. The
            // table is one run of word characters, so the match ends at the first dot or other
            // symbol after from. For "select id, name from users where id = 1" the result is
            // "select id, name from users"; "select * from t" does not match, so null is returned.
            string regExpression = @"select\s+(?<columns>(?:\w\W?\s?)+)\s+from\s+(?<table>\w+)";
            MatchCollection regMat = Regex.Matches(sql, regExpression, RegexOptions.IgnoreCase);

            // Only the first match is used; the loop exits after it.
            foreach (Match mat in regMat)
            {
                sqlSelect = mat.Value;
                break;
            }

            return sqlSelect;
        }


        /// <summary>
        /// Get Column list in select SQL
        /// </summary>
        /// <param name="sql">SQL String</param>
        /// <returns>Column List</returns>
        public static List<string> GetSqlSelectColumnList(string sql)
        {
            List<string> sqlSelectFields = new List<string>();

            // Uses the same pattern as GetSqlSelect, then splits the columns group on commas and
            // trims each part: "select id, name from users" gives ["id", "name"]. With no match
            // the list is empty, not null.
            string regExpression = @"select\s+(?<columns>(?:\w\W?\s?)+)\s+from\s+(?<table>\w+)";
            MatchCollection regMat = Regex.Matches(sql, regExpression, RegexOptions.IgnoreCase);

            if (regMat != null && regMat.Count > 0)
            {
                string columns = regMat[0].Groups["columns"].Value;
                string[] arrColumn = columns.Split(",".ToCharArray());
                for (int i = 0; i < arrColumn.Length; i++)
                    sqlSelectFields.Add(arrColumn[i].Trim());
            }

            return sqlSelectFields;
        }

        /// <summary>
        /// Get conditions of SQL
        /// </summary>
        /// <param name="sql">SQL String</param>
        /// <returns>Condition List</returns>
        public static List<SqlConditionItem> GetSqlContitionList(string sql)
        {
            List<SqlConditionItem> sqlConditionList = new List<SqlConditionItem>();

            // Recognises only =, in and between after a where or and keyword; other operators
            // produce no item. Matches do not overlap, so the and inside a between value is not
            // taken as a new condition. Tracing "where id = 5 and name in ('a','b')" gives two
            // items: (where, id, =, "5 ") and (and, name, in, "('a','b')"). The = value keeps
            // surrounding non-word characters such as that trailing space, and the in value runs
            // to the last closing parenthesis in the whole string.
            string regExpression = @"(?<condition>where|and)\s+(?<column>\w+)\s*(?:(?:(?<method>\=)\s*(?<value>\W*\w+\W*))|(?:(?<method>in)\s*(?<value>\((?:\w|\s|\W)+\)))|(?:(?<method>between)\s+(?<value>\w+\s+and\s+\w+)))";
            MatchCollection regMat = Regex.Matches(sql, regExpression, RegexOptions.IgnoreCase);

            SqlConditionItem conditionItem;
            foreach (Match mat in regMat)
            {
                conditionItem = new SqlConditionItem();

                conditionItem.Condition = mat.Groups["condition"].Value;
                conditionItem.Column = mat.Groups["column"].Value;
                conditionItem.Method = mat.Groups["method"].Value;
                conditionItem.Value = mat.Groups["value"].Value;

                sqlConditionList.Add(conditionItem);
            }

            return sqlConditionList;
        }

        /// <summary>
        /// Get String of "order by" in SQL
        /// </summary>
        /// <param name="sql">SQL String</param>
        /// <returns>"Order By" Sort</returns>
        public static string GetSqlSort(string sql)
        {

            string sqlSort = null;

            // Takes everything from order by to the end of the string, and the returned text keeps
            // the keywords, for example "order by name desc"; the result is null when there is no
            // order by.
            string regExpression = @"order\s+by\s+(?<sort>(?:\w|\s|\W)+)";
            MatchCollection regMat = Regex.Matches(sql, regExpression, RegexOptions.IgnoreCase);

            foreach (Match mat in regMat)
            {
                sqlSort = mat.Value;
                break;
            }

            return sqlSort;
        }



        /// <summary>
        /// Join String to Execute SQL
        /// </summary>
        /// <param name="sqlSelect">SQL "Select" Part</param>
        /// <param name="sqlConditionList">SQL "Where" Part</param>
        /// <param name="sqlSort">SQL "Order By" Part</param>
        /// <returns>SQL</returns>
        public static string GetSqlStatement(string sqlSelect, List<SqlConditionItem> sqlConditionList, string sqlSort)
        {
            // Joins the pieces in order: the select text and a space, then each condition as
            // keyword, column, method and value followed by two spaces, then the sort text.
            // ("select id from t", [(where, id, =, 5)], "order by id") gives "select id from t
            // where id = 5  order by id". No keyword is added, so the first item must carry where
            // for valid SQL. A null sqlSelect leaves only a leading space.
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append(sqlSelect + " ");

            if (sqlConditionList != null && sqlConditionList.Count > 0)
            {
                foreach (SqlConditionItem condition in sqlConditionList)
                {
                    sbSql.Append(condition.Condition + " " + condition.Column + " " + condition.Method + " " + condition.Value + "  ");
                }
            }

            if (sqlSort != null && sqlSort.Length > 0)
                sbSql.Append(sqlSort);

            return sbSql.ToString();
        }

        #endregion

        #region Common Extension Functions

        /// <summary>
        /// Check value has been changed
        /// </summary>
        public static bool CheckIsChangedTable(DataTable currentTable, DataTable newTable, string keyColumn)
        {
            bool result = false;

            // True when at least one row of newTable has a key that object.Equals some key in
            // currentTable, and boxed numbers compare by value. New keys {2, 3} against current
            // {1, 2} give true; {3} against {1} gives false. An empty newTable gives false. Each
            // new row scans the whole current table.
            var diffResult = (from newRow in newTable.AsEnumerable()
                              where currentTable.AsEnumerable().Any(oldRow => object.Equals(oldRow[keyColumn], newRow[keyColumn]))

                              select newRow);

            if (diffResult.Count() > 0)
                result = true;

            return result;
        }

        /// <summary>
        /// Transfrom Row to Column
        /// </summary>
        public static DataTable GetTransformTable(DataTable sourceTable)
        {
            // Returns null for a null or empty source, and also when anything inside throws, for
            // example when two rows share a first-cell value and Columns.Add rejects the duplicate
            // name.
            DataTable targetTable = null;
            try
            {
                if (sourceTable != null && sourceTable.Rows.Count > 0)
                {

                    targetTable = new DataTable();
                    foreach (DataRow dr in sourceTable.Rows)
                    {
                        // Transposes the table: each source row becomes a column named by its
                        // first cell and typed by that cell's runtime type, and each source column
                        // after the first becomes a row. Columns (Key, X, Y) with rows ("A", 1, 2)
                        // and ("B", 3, 4) give columns A and B and rows (1, 3) and (2, 4).
                        targetTable.Columns.Add(dr[0].ToString(), dr[0].GetType());
                    }

                    // Starts at 1 because column 0 supplied the new column names.
                    for (int i = 1; i < sourceTable.Columns.Count; ++i)
                    {
                        DataRow drNew = targetTable.NewRow();
                        for (int j = 0; j < sourceTable.Rows.Count; ++j)
                        {
                            drNew[j] = sourceTable.Rows[j][sourceTable.Columns[i].ColumnName];
                        }
                        targetTable.Rows.Add(drNew);
                    }
                }
            }
            catch
            {
                return null;
            }
            return targetTable;
        }

        #endregion

        #region Format data type and columns for Dataset Config

        /// <summary>
        /// Get full name of data type
        /// </summary>
        /// <param name="dataTypeString">DataTypeString</param>
        /// <returns>DataType</returns>
        public static Type GetDataMapDataType(string dataTypeString)
        {
            Type dataType = null;
            // Contains, not a prefix test, decides whether System. is added: "Decimal" becomes
            // "System.Decimal" and "Int" becomes "System.Int32". Type.GetType returns null for a
            // name it cannot resolve.
            if (!dataTypeString.Contains("System."))
                dataTypeString = "System." + dataTypeString;

            if (dataTypeString.Equals("System.Int"))
                dataTypeString = "System.Int32";

            dataType = Type.GetType(dataTypeString);

            return dataType;
        }

        public static string GetDatMapDataTypeString(Type dataType)
        {
            // Reverses GetDataMapDataType for System types: Type.Name is the simple name, so Int32
            // maps back to Int and other types keep their simple name, such as String.
            string result = dataType.Name.Replace("System.", "");
            if (result.Equals("Int32"))
                result = "Int";

            return result;
        }

        /// <summary>
        /// Get Property collection of Dataset
        /// </summary>
        public static Dictionary<string, DataMap> GetColumnMaps(Dataset datasetObj)
        {
            Dictionary<string, DataMap> rtnProps = null;

            // Returns null when DataColumns is missing or is not a PropertyCollection, but an
            // empty dictionary when it exists and every mapping has a null or empty Value. Each
            // entry is cast to DataMap, so an entry of any other type throws InvalidCastException.
            object objPc = datasetObj.Properties.Get("DataColumns");
            if (objPc != null && objPc is PropertyCollection)
            {
                rtnProps = new Dictionary<string, DataMap>();
                foreach (string key in ((PropertyCollection)objPc).Keys)
                {
                    if (((DataMap)((PropertyCollection)objPc)[key]).Value != null && ((DataMap)((PropertyCollection)objPc)[key]).Value.ToString().Length > 0)
                        rtnProps.Add(key, (DataMap)((PropertyCollection)objPc)[key]);
                }
            }
            else
                return null;

            return rtnProps;
        }

        /// <summary>
        /// Get Filter collection of Dataset
        /// </summary>
        public static Dictionary<string, DataMap> GetEventMappings(Dataset datasetObj)
        {
            Dictionary<string, DataMap> rtnProps = null;

            object objPc;
            // Applies the same filtering as GetColumnMaps to the EventMappings entry.
            objPc = objPc = datasetObj.Properties.Get("EventMappings");
            if (objPc != null && objPc is PropertyCollection)
            {
                rtnProps = new Dictionary<string, DataMap>();
                foreach (string key in ((PropertyCollection)objPc).Keys)
                {
                    if (((DataMap)((PropertyCollection)objPc)[key]).Value != null && ((DataMap)((PropertyCollection)objPc)[key]).Value.ToString().Length > 0)
                        rtnProps.Add(key, (DataMap)((PropertyCollection)objPc)[key]);
                }
            }
            else
                return null;

            return rtnProps;
        }

        /// <summary>
        /// Get String for filter config
        /// </summary>
        public static string GetDataFilterString(DataFilter dataFilter, Type dataType)
        {
            string retValue = null;
            string sqlValue = string.Empty;

            // A missing type is treated as string, so values are quoted.
            if (dataType == null)
                dataType = typeof(string);

            //Set SQL value
            if (dataFilter.CompareMethod.Equals("IC") || dataFilter.CompareMethod.Equals("NIC"))
            {
                // For IC and NIC the value is a comma-separated list; each part is trimmed and
                // rendered, then the whole is wrapped in parentheses: "a, b'c" as string gives
                // "('a','b''c')".
                string[] arrValue = dataFilter.Value.ToString().Split(',');
                foreach (string value in arrValue)
                {
                    if (dataType.Equals(typeof(string)))
                        sqlValue += "'" + value.Trim().Replace("'", "''") + "',";
                    else
                        sqlValue += GetFilterLiteral(value.Trim(), dataType) + ",";
                }
                sqlValue = "(" + sqlValue.Substring(0, sqlValue.Length - 1) + ")";
            }
            else if (dataFilter.CompareMethod.Equals("LIKE") || dataFilter.CompareMethod.Equals("NLIKE"))
            {
                // LIKE and NLIKE values are always quoted whatever the type, and get % on both
                // sides only when they contain no % already, so "abc" becomes "'%abc%'".
                string tempValue = dataFilter.Value.ToString();
                if (tempValue.IndexOf("%") < 0)
                    tempValue = "%" + tempValue + "%";
                sqlValue += "'" + tempValue.Replace("'", "''") + "'";
            }
            else if (dataType.Equals(typeof(string)))
            {
                sqlValue += "'" + dataFilter.Value.ToString().Replace("'", "''") + "'";
            }
            else
                sqlValue += GetFilterLiteral(dataFilter.Value.ToString(), dataType);

            // Backslashes are doubled and ] becomes \] before the name is bracketed. Every
            // fragment starts with " Or ", so joining several produces an OR chain; the operator
            // text comes from CodeManager.GetCompareMethodString.
            string columnName = dataFilter.Name.ToString().Replace("\\", "\\\\").Replace("]", "\\]");
            retValue = " Or [" + columnName + "] " + CodeManager.GetCompareMethodString(dataFilter.CompareMethod) + " " + sqlValue;

            return retValue;
        }

        /// <summary>
        /// Format a filter value as a literal of the given type
        /// </summary>
        private static string GetFilterLiteral(string value, Type dataType)
        {
            // Numeric type codes leave the value unquoted only if it parses as a double in the
            // invariant culture, Boolean only if bool.TryParse accepts it, and DateTime only if
            // the trimmed value is wrapped in # with no # or quote inside. Anything else,
            // including other type codes, becomes a quoted string with quotes doubled, so "12abc"
            // for Int32 becomes "'12abc'" and "1,000" is quoted too.
            switch (Type.GetTypeCode(dataType))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    double number;
                    if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                        return value;
                    break;
                case TypeCode.Boolean:
                    bool flag;
                    if (bool.TryParse(value.Trim(), out flag))
                        return value;
                    break;
                case TypeCode.DateTime:
                    if (Regex.IsMatch(value.Trim(), @"^#[^#']*#$"))
                        return value;
                    break;
            }
            return "'" + value.Replace("'", "''") + "'";
        }



        /// <summary>
        /// Get Column name by Column value
        /// </summary>
        public static string GetColumnNameByValue(PropertyCollection pc, string colValue)
        {
            string rtnColumn = null;

            try
            {
                // The first entry whose DataMap Value text equals colValue exactly (ordinal,
                // case-sensitive) wins, and its Name is returned. The result is null when nothing
                // matches, or when any step throws, such as on a null Value or an entry that is
                // not a DataMap.
                foreach (string key in pc.Keys)
                {
                    if (((DataMap)pc[key]).Value.ToString().Equals(colValue))
                    {
                        rtnColumn = ((DataMap)pc[key]).Name.ToString();
                        break;
                    }
                }
            }
            catch
            {
                return null;
            }


            return rtnColumn;
        }

        /// <summary>
        /// Get Column Value by Column Name
        /// </summary>
        public static string GetColumnValueByName(PropertyCollection pc, string colName)
        {
            string rtnColumn = null;

            try
            {
                // Scans for a key equal to colName and returns that DataMap's Value as text, or
                // null when the key is absent or the lookup throws.
                foreach (string key in pc.Keys)
                {
                    if (key.Equals(colName))
                    {
                        rtnColumn = ((DataMap)pc[key]).Value.ToString();
                        break;
                    }
                }
            }
            catch
            {
                return null;
            }


            return rtnColumn;
        }


        #endregion

    }
}
