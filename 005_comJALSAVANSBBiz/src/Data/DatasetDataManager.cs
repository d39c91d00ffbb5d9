/*
 * Produces column listings and mapped data tables for datasets and adapters kept in the
 * configuration store. GetColumnList reads the adapter type and picks the SQL, SNMP or SOAP path;
 * each path runs a one-off fetch through ServerDataManager.GetOnceData and turns the sample's
 * columns into a COLUMN_NAME/COLUMN_ALIAS/DATA_TYPE table. GetDatasetData fetches periodic or
 * one-off data, then SetDatasetColumnMap keeps, retypes and renames columns using the map that
 * GetDataColumnsMaps builds. For EVENT datasets, SetDatasetEventData then rewrites Severity and
 * Status values into configured key names, looking columns up by their aliases because renaming
 * has already happened. Most methods catch exceptions, log them, and report failure through the
 * ServerData result or a null return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using com.JALSAVAN.Framework.Logging;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.Biz.ConfigDB;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Biz.Config.PropertyItem;
using PropertyCollection = com.JALSAVAN.SB.Biz.Config.PropertyCollection;

namespace com.JALSAVAN.SB.Biz.Data
{
    /// <summary>
    /// All members are static and the class holds no state, so calls can run in any order.
    /// </summary>
    public class DatasetDataManager
    {
        /// <summary>
        /// 當資料結果集小於N筆時的數量，不再刻意只取1筆作為Column的Mapping
        /// </summary>
        public const int _ROW_MIN_COUNT_FOR_COLUMN_SAMPLE = 10;

        /// <summary>
        /// 依連線取得詳細的TableList
        /// </summary>
        /// <param name="adapterID"></param>
        /// <returns></returns>
        internal static ServerData GetTableList(string adapterID)
        {
            // If the adapter is missing, this method returns null rather than a failed ServerData,
            // so callers must check for null.
            Adapter adapterObj = (Adapter)DBHelper.GetItem(CONFIG_TYPE.Adapter, adapterID);
            if (adapterObj == null)
            {
                return null;
            }
            // The adapter's DBMSType value is passed as text together with the adapter ID, and
            // ServerDataManager's result is returned unchanged.
            var DBMSType = ((Property)adapterObj.Properties["DBMSType"]).Value.ToString();
            return ServerDataManager.GetTableList(adapterID, DBMSType);
        }
        
        /// <summary>
        /// 取得Dataset所屬Adapter下的欄位清單
        /// </summary>
        /// <param name="datasetID"></param>
        /// <returns></returns>
        internal static ServerData GetColumnList(string datasetID)
        {
            // Neither lookup here is null-checked and there is no try block, so an unknown dataset
            // or adapter ID throws to the caller instead of returning a failed result.
            Dataset dsObj = (Dataset)DBHelper.GetItem(CONFIG_TYPE.Dataset, datasetID);
            string adapterID = ((Property)dsObj.Properties["AdapterID"]).Value.ToString();

            Adapter adapterObj = (Adapter)DBHelper.GetItem(CONFIG_TYPE.Adapter, adapterID);
            // DBMS and SNMP adapters have their own paths, and every other AdapterType goes to
            // the SOAP path.
            if (adapterObj.Properties.Get("AdapterType").Equals("DBMS"))
            {
                // For DBMS adapters the dataset's Source property holds the SQL text whose result
                // columns are listed.
                string sql = ((Property)dsObj.Properties["Source"]).Value.ToString();
                return GetColumnListBySql(adapterID, sql);
            }
            else if (adapterObj.Properties.Get("AdapterType").Equals("SNMP"))
            {
                // For SNMP adapters the dataset's OID property selects what is sampled.
                string oid = ((Property)dsObj.Properties["OID"]).Value.ToString();
                return GetColumnListBySNMP(adapterID, oid);
            }
            else
            {
                // For all other adapter types the dataset's SendData property is the request
                // payload sent for the sample call.
                string sendData = ((Property)dsObj.Properties["SendData"]).Value.ToString();
                return GetColumnListBySoap(adapterID, sendData);
            }
        }

        /// <summary>
        /// Returns the column list of a named table; unlike GetTableList, a missing adapter gives a
        /// failed ServerData carrying a message, not null.
        /// </summary>
        internal static ServerData GetColumnListByTable(string adapterID, string tableName)
        {
            ServerData result = new ServerData();
            Adapter adapterObj = (Adapter)DBHelper.GetItem(CONFIG_TYPE.Adapter, adapterID);
            if (adapterObj == null)
            {
                result.SetFail("There is no adapter.");
            }
            else
            {
                string DataBaseType = ((Property)adapterObj.Properties["DBMSType"]).Value.ToString();

                // The whole result object is replaced by ServerDataManager's, so only its status
                // and data reach the caller.
                result = ServerDataManager.GetColumnList(adapterID,DataBaseType, tableName);
            }
            return result;
        }

        /// <summary>
        /// Tries a schema lookup first, passing the SQL text in the table-name slot of
        /// ServerDataManager.GetColumnList, and runs the query as a sample only when that lookup
        /// returns no data.
        /// </summary>
        internal static ServerData GetColumnListBySql(string adapterID, string sql)
        {
            ServerData result = new ServerData();
            Dataset datasetObj = null;
            DataTable copyDatasetDetailTable = null;
            DataTable returnInfoTable = null;

            try
            {
                //取得完整資料表的欄位類型
                result.Clone(ServerDataManager.GetColumnList(adapterID, sql));
                // A null ReturnData from the schema lookup is the only trigger for the sampling
                // fallback; a non-null result is returned as it came.
                if (result.ReturnData == null)
                {
                    // A temporary Dataset is built in memory only to drive GetOnceData; it is
                    // typed DATA so the fetch treats it as a plain query.
                    datasetObj = new Dataset();
                    datasetObj.Properties.Set("AdapterID", adapterID);
                    datasetObj.Properties.Set("DatasetType", "DATA");
                    datasetObj.Properties.Set("Interval", "60");
                    datasetObj.Properties.Set("Source", sql);
                    // MaxInterval carries _ROW_MIN_COUNT_FOR_COLUMN_SAMPLE (10), the same value
                    // the SOAP path sets for its sample.
                    datasetObj.Properties.Set("MaxInterval", _ROW_MIN_COUNT_FOR_COLUMN_SAMPLE);

                    result.Clone(ServerDataManager.GetOnceData(datasetObj));
                    // Only the columns of this copy are read; the sampled rows themselves are
                    // discarded.
                    copyDatasetDetailTable = result.CopyData();

                    returnInfoTable = new DataTable();
                    returnInfoTable.Columns.Add("COLUMN_NAME", typeof(string));
                    returnInfoTable.Columns.Add("COLUMN_ALIAS", typeof(string));
                    returnInfoTable.Columns.Add("DATA_TYPE", typeof(string));

                    // A null or column-less sample still yields the three-column table, just with
                    // zero rows.
                    if (copyDatasetDetailTable != null && copyDatasetDetailTable.Columns.Count > 0)
                    {
                        DataRow row;
                        foreach (DataColumn col in copyDatasetDetailTable.Columns)
                        {
                            row = returnInfoTable.NewRow();
                            row["COLUMN_NAME"] = col.ColumnName;
                            row["COLUMN_ALIAS"] = col.ColumnName;
                            // Name and alias both start as the source column name, and the type
                            // string comes from DataHelper. For example, a sampled column CPU of
                            // type Double becomes one row with CPU, CPU and the mapped type string
                            // for Double.
                            row["DATA_TYPE"] = DataHelper.GetDatMapDataTypeString(col.DataType);
                            returnInfoTable.Rows.Add(row);
                        }
                    }
                    // The column list replaces the sampled rows as the result's data, while the
                    // status copied by Clone carries over.
                    result.SetData(returnInfoTable);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported through the result's failure state instead of
                // being thrown.
                result.SetFail(ex.Message);
                LogManager.WriteException(ex);
            }
            finally 
            {
                returnInfoTable = null;
                copyDatasetDetailTable = null;
            }
            return result;
        }

        /// <summary>
        /// Unlike the SQL path, there is no schema lookup first, and the temporary Dataset sets
        /// only AdapterID and OID, with no DatasetType, Interval or MaxInterval.
        /// </summary>
        internal static ServerData GetColumnListBySNMP(string adapterID, string OID)
        {
            ServerData result = new ServerData();
            Dataset datasetObj = null;
            DataTable copyDatasetDetailTable = null;
            DataTable returnInfoTable = null;

            try
            {
                datasetObj = new Dataset();
                datasetObj.Properties.Set("AdapterID", adapterID);
                datasetObj.Properties.Set("OID", OID);
                // Clone copies the fetch outcome into the result, so a failed fetch still reaches
                // the caller even though the column table is attached afterwards.
                result.Clone(ServerDataManager.GetOnceData(datasetObj));
                copyDatasetDetailTable = result.CopyData();

                returnInfoTable = new DataTable();
                returnInfoTable.Columns.Add("COLUMN_NAME", typeof(string));
                returnInfoTable.Columns.Add("COLUMN_ALIAS", typeof(string));
                returnInfoTable.Columns.Add("DATA_TYPE", typeof(string));

                if (copyDatasetDetailTable != null && copyDatasetDetailTable.Columns.Count > 0)
                {
                    DataRow row;
                    foreach (DataColumn col in copyDatasetDetailTable.Columns)
                    {
                        row = returnInfoTable.NewRow();
                        row["COLUMN_NAME"] = col.ColumnName;
                        row["COLUMN_ALIAS"] = col.ColumnName;
                        row["DATA_TYPE"] = DataHelper.GetDatMapDataTypeString(col.DataType);
                        returnInfoTable.Rows.Add(row);
                    }
                }
                result.SetData(returnInfoTable);
            }
            catch (Exception ex)
            {
                result.SetFail(ex.Message);
                LogManager.WriteException(ex);
            }
            finally
            {
                returnInfoTable = null;
                copyDatasetDetailTable = null;
            }
            return result;
        }
        
        /// <summary>
        /// The adapter is looked up before the try block, so a lookup exception is not caught here;
        /// a missing adapter makes this method return null.
        /// </summary>
        internal static ServerData GetColumnListBySoap(string adapterID, string sendData)
        {
            ServerData result = new ServerData();
            Adapter adapterObj = (Adapter)DBHelper.GetItem(CONFIG_TYPE.Adapter, adapterID);
            Dataset datasetObj = null;
            DataTable copyDatasetDetailTable = null;
            DataTable returnInfoTable = null;

            try
            {
                if (adapterObj == null)
                {
                    // This returns null from inside the try block; the finally block still runs,
                    // but no failed ServerData is produced.
                    return null;
                }

                datasetObj = new Dataset();
                datasetObj.Properties.Set("AdapterID", adapterID);
                datasetObj.Properties.Set("SendData", sendData);
                // The SOAP sample is given the same MaxInterval of 10 that the SQL fallback uses.
                datasetObj.Properties.Set("MaxInterval", _ROW_MIN_COUNT_FOR_COLUMN_SAMPLE);

                result.Clone(ServerDataManager.GetOnceData(datasetObj));
                copyDatasetDetailTable = result.CopyData();

                returnInfoTable = new DataTable();
                returnInfoTable.Columns.Add("COLUMN_NAME", typeof(string));
                returnInfoTable.Columns.Add("COLUMN_ALIAS", typeof(string));
                returnInfoTable.Columns.Add("DATA_TYPE", typeof(string));

                if (copyDatasetDetailTable != null && copyDatasetDetailTable.Columns.Count > 0)
                {
                    DataRow row;
                    foreach (DataColumn col in copyDatasetDetailTable.Columns)
                    {
                        row = returnInfoTable.NewRow();
                        row["COLUMN_NAME"] = col.ColumnName;
                        row["COLUMN_ALIAS"] = col.ColumnName;
                        row["DATA_TYPE"] = DataHelper.GetDatMapDataTypeString(col.DataType);
                        returnInfoTable.Rows.Add(row);
                    }
                }
                result.SetData(returnInfoTable);
            }
            catch (Exception ex)
            {
                result.SetFail(ex.Message);
                LogManager.WriteException(ex);
            }
            finally
            {
                returnInfoTable = null;
                copyDatasetDetailTable = null;
            }
            return result;
        }
        
        /// <summary>
        /// isPeriod chooses the source: periodic data is fetched by datasetID alone, while one-off
        /// data is fetched from datasetObj. datasetObj must be non-null either way, because it
        /// drives the column mapping; with null, an empty ServerData is returned and nothing is
        /// fetched.
        /// </summary>
        internal static ServerData GetDatasetData(bool isPeriod, string datasetID, Dataset datasetObj)
        {
            ServerData result = new ServerData();
            DataTable changeTypeDataTable   = null;
            DataTable copyDataTable         = null;

            try
            {
                if (datasetObj != null)
                {
                    if (isPeriod)
                    {
                        // The result is replaced, not cloned, so its status and data come straight
                        // from ServerDataManager.
                        result = ServerDataManager.GetPeriodData(datasetID);
                        copyDataTable = result.CopyData();
                    }
                    else 
                    {
                        result = ServerDataManager.GetOnceData(datasetObj);
                        copyDataTable = result.CopyData();
                    }

                    // When the fetch produced no table, mapping is skipped and the data is cleared
                    // explicitly.
                    if (copyDataTable != null)
                    {
                        // SetDatasetColumnMap returns null after a logged failure, and that null
                        // then flows on as the result's data.
                        changeTypeDataTable = SetDatasetColumnMap(copyDataTable, datasetObj);

                        /* 判斷是否為 Event 類型的 Dataset 
                         */ 
                        if (datasetObj.Properties.Get("DatasetType").ToString().Equals("EVENT"))
                        {
                            // Event value translation must follow the column mapping, because it
                            // finds the Severity and Status columns by their mapped alias names.
                            SetDatasetEventData(changeTypeDataTable, datasetObj);
                        }
                        result.SetData(changeTypeDataTable);
                    }
                    else
                    {
                        result.ReturnData = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from parsing DatasetType during event handling,
                // ends up here as a failed result with a log entry.
                result.SetFail(ex.Message);
                LogManager.WriteException(ex);
            }
            finally 
            {
                datasetObj = null;
                copyDataTable = null;
                changeTypeDataTable = null;
            }
            return result;
        }
        
        /// <summary>
        /// 依據此Dataset的屬性設定，做ColumnMap
        /// </summary>
        /// <param name="sourceTable"></param>
        /// <param name="datasetObj"></param>
        /// <returns></returns>
        private static DataTable SetDatasetColumnMap(DataTable sourceTable, Dataset datasetObj)
        {
            // Columns are removed from sourceTable itself, so callers pass the copy returned by
            // CopyData and the fetched result stays intact.
            DataTable changeTypeDataTable = null;
            Dictionary<string, DataColumnMapItem> dataColumnsMap = null;
            try
            {
                dataColumnsMap = GetDataColumnsMaps(datasetObj);
                // With no usable map, the table is returned as a full copy, with all columns and
                // their original names and types.
                if (dataColumnsMap == null || dataColumnsMap.Count == 0)
                {
                    changeTypeDataTable = sourceTable.Copy();
                }
                else
                {
                    /* 移除不在map裡面的欄位
                     */
                    foreach (DataColumn colItem in sourceTable.Columns.Cast<DataColumn>().ToArray())
                    {
                        // The column array is snapshotted first so removal does not disturb
                        // enumeration; for example, with source columns A, B, C and map keys A and
                        // C, only B is removed.
                        if (!dataColumnsMap.ContainsKey(colItem.ColumnName))
                        {
                            sourceTable.Columns.Remove(colItem);
                        }
                    }

                    /* 轉換為目標table的結構
                     * @NOTE: 需這樣做才可以確保getValue, getValueByColumn時columnName的正確性
                     */
                    changeTypeDataTable = sourceTable.Clone();
                    // Types are changed on the empty clone before any rows are imported, because
                    // ADO.NET does not allow a column's DataType to change once the table holds
                    // data.
                    foreach (var columnName in dataColumnsMap.Keys)
                    {
                        if (changeTypeDataTable.Columns.Contains(columnName))
                        {
                            //非EVENT類型，都可以轉換
                            if (datasetObj.Properties.Get("DatasetType").ToString().Equals("EVENT"))
                            {
                                //@NOTE:EVENT類型的Severity、Status，若是值需對應，暫時限制設為string
                                if (dataColumnsMap[columnName].EventColumn.Equals("Severity") || dataColumnsMap[columnName].EventColumn.Equals("Status"))
                                {
                                    // Severity and Status columns are forced to string because
                                    // SetDatasetEventData later writes configured key names into
                                    // them, which a numeric column could not hold.
                                    changeTypeDataTable.Columns[columnName].DataType = typeof(string);
                                }
                                else
                                {
                                    changeTypeDataTable.Columns[columnName].DataType = dataColumnsMap[columnName].DataType;
                                }
                            }
                            else
                            {
                                changeTypeDataTable.Columns[columnName].DataType = dataColumnsMap[columnName].DataType;
                            }
                        }
                    }

                    foreach (DataRow row in sourceTable.Rows)
                    {
                        // Rows are imported only after retyping, so values land in the mapped
                        // types; any exception in this method is logged and yields a null table.
                        changeTypeDataTable.ImportRow(row);
                    }

                    /* 異動Column欄位名為map過的欄位名
                     */
                    foreach (var columnName in dataColumnsMap.Keys)
                    {
                        if (changeTypeDataTable.Columns.Contains(columnName))
                        {
                            // Renaming comes last so the map keys, which are source column names,
                            // stay valid for every lookup above. For example, key sev_code with
                            // alias Sev leaves the output column named Sev.
                            changeTypeDataTable.Columns[columnName].ColumnName = dataColumnsMap[columnName].ColumnAlias;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // A mapping failure is reported as a null table, which GetDatasetData passes on as
                // the result data.
                changeTypeDataTable = null;
                LogManager.WriteException(ex);
            }
            finally 
            {
                dataColumnsMap = null;
            }
            return changeTypeDataTable;
        }

        /// <summary>
        /// 依Event的Mapping，將欄位的資料轉換為Mapping的資料
        /// ex: SeverityValue, StatusValue
        /// </summary>
        /// <param name="sourceTable"></param>
        /// <param name="datasetObj"></param>
        private static void SetDatasetEventData(DataTable sourceTable, Dataset datasetObj)
        {
            // DatasetType is parsed before the try block, so a value that is not a DATASET_TYPE
            // member throws out to the caller.
            DATASET_TYPE datasetType = (DATASET_TYPE)Enum.Parse(typeof(DATASET_TYPE), datasetObj.Properties.Get("DatasetType").ToString());
            Dictionary<string, DataColumnMapItem> dataColumnsMap = null;
            string aliasSeverityColumn = null; //[ALIAS]的Severity Column 欄位名稱
            Dictionary<string, string> severityDictionary = null;
            string aliasStatusColumn = null; //[ALIAS]的Status Column 欄位名稱
            Dictionary<string, string> statusDictionary = null;
            string[] values = null;

            try
            {
                // Only EVENT datasets are changed; rows of any other type are left as they are.
                if (datasetType == DATASET_TYPE.EVENT)
                {
                    dataColumnsMap = GetDataColumnsMaps(datasetObj);
                    severityDictionary = new Dictionary<string, string>();
                    statusDictionary = new Dictionary<string, string>();

                    if (dataColumnsMap != null)
                    {
                        //取得該column alias name
                        foreach (var column in dataColumnsMap.Keys)
                        {
                            // The first map entry whose EventColumn is Severity supplies the
                            // alias, and any later Severity entries are ignored.
                            if (dataColumnsMap[column].EventColumn.Equals("Severity"))
                            {
                                aliasSeverityColumn = dataColumnsMap[column].ColumnAlias;
                                break;
                            }
                        }

                        /* SeverityValue
                         * 有對應的元件屬性
                         * 且有設定來源欄位
                         */
                        if (aliasSeverityColumn != null)
                        {
                            // SeverityValue is used only when it is a PropertyCollection, whose
                            // keys are target values and whose entries are comma-separated lists
                            // of source values.
                            var severityValue = datasetObj.Properties.Get("SeverityValue");
                            if (severityValue != null && severityValue is PropertyCollection)
                            {
                                //取出severityValues
                                foreach (var key in ((PropertyCollection)severityValue).Keys)
                                {
                                    severityDictionary.Add(key, ((Property)((PropertyCollection)severityValue)[key]).Value.ToString());
                                }

                                foreach (DataRow row in sourceTable.Rows)
                                {
                                    foreach (var severity in severityDictionary.Keys)
                                    {
                                        // Matching is exact string comparison after splitting on
                                        // commas, with no trimming. For example, with Critical
                                        // mapped to "1,2" and Warning to "3", a cell holding 2
                                        // becomes Critical and a cell holding 5 is left unchanged,
                                        // while "1, 2" would only match " 2" with its leading
                                        // space.
                                        values = severityDictionary[severity].Split(',');
                                        if (values.Contains<string>(row[aliasSeverityColumn].ToString()))
                                        {
                                            row[aliasSeverityColumn] = severity;
                                            // The first key whose list contains the value wins, so
                                            // a value listed under two keys takes whichever the
                                            // dictionary enumerates first.
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        //取得該column alias name
                        foreach (var column in dataColumnsMap.Keys)
                        {
                            // Status is resolved the same way as Severity, taking the first Status
                            // entry's alias.
                            if (dataColumnsMap[column].EventColumn.Equals("Status"))
                            {
                                aliasStatusColumn = dataColumnsMap[column].ColumnAlias;
                                break;
                            }
                        }

                        /* StatusValue
                         * 有對應的元件屬性
                         * 且有設定來源欄位
                         */
                        if (aliasStatusColumn != null)
                        {
                            var statusValue = datasetObj.Properties.Get("StatusValue");
                            if (statusValue != null && statusValue is PropertyCollection)
                            {
                                //取出statusValues
                                foreach (var key in ((PropertyCollection)statusValue).Keys)
                                {
                                    statusDictionary.Add(key, ((Property)((PropertyCollection)statusValue)[key]).Value.ToString());
                                }

                                foreach (DataRow row in sourceTable.Rows)
                                {
                                    foreach (var status in statusDictionary.Keys)
                                    {
                                        values = statusDictionary[status].Split(',');
                                        // Status values follow the same exact, untrimmed,
                                        // first-match rule as severity values.
                                        if (values.Contains<string>(row[aliasStatusColumn].ToString()))
                                        {
                                            row[aliasStatusColumn] = status;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; any rows already rewritten before the exception keep
                // their new values.
                LogManager.WriteException(ex);
            }
        }

        /// <summary>
        /// 取得EventColumns Maps，Key:EventColumn的原始表格Alias欄位名
        /// </summary>
        /// <param name="datasetObj"></param>
        /// <param name="sourceColumn"></param>
        /// <returns></returns>
        public static string GetEventColumnsMapAliasColumn(Dataset datasetObj, string sourceColumn)
        {
            // Despite the parameter name, sourceColumn is compared with each entry's EventColumn
            // (for example, Severity), and the matching entry's alias is returned.
            string resultValue = null;
            Dictionary<string, DataColumnMapItem> dataColumnsMap = null;

            try
            {
                dataColumnsMap = GetDataColumnsMaps(datasetObj);
                if (dataColumnsMap != null)
                {
                    //取得source column的alias欄位名稱
                    foreach (string column in dataColumnsMap.Keys)
                    {
                        // The first match is returned; no match, a null map or any exception gives
                        // null, and the bare catch below does not log.
                        if (dataColumnsMap[column].EventColumn.Equals(sourceColumn))
                        {
                            resultValue = dataColumnsMap[column].ColumnAlias;
                            break;
                        }
                    }
                }
            }
            catch
            {
                resultValue = null;
            }
            return resultValue;
        }

        /// <summary>
        /// 取得DataColumns Maps
        /// Key: DataTable的Column欄位名絕對不能為空
        /// EVENT類型:
        /// Key: map過的column欄位名
        /// DATA類型:
        /// Key: map過的column欄位名
        /// </summary>
        /// <param name="datasetObj"></param>
        /// <returns></returns>
        public static Dictionary<string, DataColumnMapItem> GetDataColumnsMaps(Dataset datasetObj)
        {
            // Builds a dictionary keyed by each item's DataColumn, which SetDatasetColumnMap uses
            // both as the source column name and as the lookup key for alias and type.
            Dictionary<string, DataColumnMapItem> result = null;
            DataColumnMapItem columnMap = null;

            try
            {
                // Null is returned for a null dataset, for an EVENT dataset lacking either mapping
                // set, for a DATA dataset without column maps, and after any exception.
                if (datasetObj == null)
                {
                    return null;
                }

                // An unparseable DatasetType throws here and is caught below, so the method
                // returns null and logs the error.
                DATASET_TYPE datasetType = (DATASET_TYPE)Enum.Parse(typeof(DATASET_TYPE), datasetObj.Properties.Get("DatasetType").ToString());
                Dictionary<string, DataMap> columnMaps = DataHelper.GetColumnMaps(datasetObj);
                Dictionary<string, DataMap> eventsMaps = DataHelper.GetEventMappings(datasetObj);

                if (datasetType == DATASET_TYPE.EVENT)
                {
                    //@NOTE:這必須要有來源欄位名與mapping欄位名
                    if (columnMaps != null && eventsMaps != null)
                    {
                        result = new Dictionary<string, DataColumnMapItem>();
                        foreach (string eventKey in eventsMaps.Keys)
                        {
                            // Only event keys that also have a column map are kept; the others are
                            // skipped. Each item is built from the event mapping's value, the
                            // event key, and the column map's value and data type.
                            if (columnMaps.ContainsKey(eventKey))
                            {
                                columnMap = new DataColumnMapItem(eventsMaps[eventKey].Value.ToString(),
                                                                  eventKey,
                                                                  columnMaps[eventKey].Value.ToString(),
                                                                  DataHelper.GetDataMapDataType(columnMaps[eventKey].DataType));
                                // Add throws on a duplicate DataColumn, for example two event keys
                                // pointing to the same source column; the catch then discards the
                                // whole map and returns null.
                                result.Add(columnMap.DataColumn, columnMap);
                            }
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    if (columnMaps != null)
                    {
                        result = new Dictionary<string, DataColumnMapItem>();
                        foreach (string dataKey in columnMaps.Keys)
                        {
                            // For DATA datasets the column map key is passed as the first argument
                            // and no event column is set, so EVENT-only lookups find nothing here.
                            columnMap = new DataColumnMapItem(dataKey,
                                                              null,
                                                              columnMaps[dataKey].Value.ToString(),
                                                              DataHelper.GetDataMapDataType(columnMaps[dataKey].DataType));
                            result.Add(columnMap.DataColumn, columnMap);
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                result = null;
                LogManager.WriteException(ex);
            }
            return result;
        }
    }
}
