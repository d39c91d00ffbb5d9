/*
 * Fetches tabular data and schema lists through a server-side adapter and returns them wrapped in
 * ServerData. Each entry point builds a request for ComHelper.ExecuteConfigCommand with the DATA
 * function and a request type (Table, Column, ColumnSQL, Data or DataSQL). On a true ReturnCode,
 * all but ExecuteSQL turn the returned XML into a DataTable through ConvertXML2DataTable. On a
 * false ReturnCode, the returned text goes to SetFail as the message. Exceptions are caught in
 * every method, logged and turned into a failed ServerData, so callers get a result object rather
 * than an exception.
 */
using System;
using System.Data;
using System.Xml;

using com.JALSAVAN.Framework.Logging;
using com.JALSAVAN.Framework.XML;
using com.JALSAVAN.SB.Biz.Com;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Common;

namespace com.JALSAVAN.SB.Biz.Data
{
    /// <summary>
    /// 서버(Local or Server)에서 데이터를 가져와서 DataTable, Dataset 등으로 리턴한다.
    /// </summary>
    class ServerDataManager
    {
        /// <summary>
        /// DBMS데이터셋의 Xml Root
        /// </summary>
        public const string XML_DBMS_DATA = "Data";

        /// <summary>
        /// Soap XML RowElement명
        /// </summary>
        public const string XML_SOAP_ROW = "ROW";

        /// <summary>
        /// null 데이터
        /// </summary>
        public const string XML_NULL_DATA = "{NULL}";

        /// <summary>
        /// Period방식(주기적으로 서버에서 데이터를 긁어오는 방식)
        /// </summary>
        /// <param name="datasetID">DatasetID</param>
        internal static ServerData GetPeriodData(string datasetID)
        {
            // Only the ID is passed; GetServerData sends it with the PERIOD method and no dataset
            // XML.
            return GetServerData(true, datasetID);
        }

        /// <summary>
        /// Once방식(1회 서버에서 데이터를 긁어오는 방식, DBMS연결되어 Polling하지 않는 경우)
        /// </summary>
        /// <param name="datasetObj">Dataset</param>
        internal static ServerData GetOnceData(Dataset datasetObj)
        {
            // The whole Dataset definition is sent instead of an ID. It must carry a non-empty
            // AdapterID property, or GetServerData fails without sending a request. A null
            // datasetObj throws inside GetServerData's try block and comes back as a failed result
            // carrying the exception message.
            return GetServerData(false, null, datasetObj);
        }

        /// <summary>
        /// 서버에 설정되어 있는 Adapter에 접속하여 테이블 목록을 가져온다.
        /// </summary>
        /// <param name="adapterID">AdapterID</param>
        internal static ServerData GetTableList(string adapterID, string dbmsType)
        {
            ServerData result = new ServerData();
            DataTable dt = null;
            ReturnData returnData = null;
            
            try
            {
                // The adapter ID goes in the fourth argument and the DBMS type alone in the fifth;
                // schema lookups pass no request method.
                returnData = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.DATA, 
                                                            ComHelper.REQUEST_TYPE_DATA.Table.ToString(), 
                                                            null, 
                                                            adapterID, 
                                                            dbmsType, 
                                                            true);
                // On failure ReturnValue is not parsed; it is handed to SetFail as the error
                // message.
                if (returnData.ReturnCode)
                {
                    // ConvertXML2DataTable returns null instead of throwing when the XML cannot be
                    // read or holds no tables, so a success result may carry a null table; callers
                    // must check it.
                    dt = ConvertXML2DataTable(returnData.ReturnValue);
                    result.SetSuccess(null, dt);
                }
                else
                {
                    result.SetFail(returnData.ReturnValue);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one raised by the communication call, becomes a failed
                // result with the exception message, and the full exception is also written to the
                // log.
                result.SetFail(ex.Message);
                LogManager.WriteException(ex);
            }
            finally
            {
                dt = null;
                returnData = null;
            }

            return result;
        }

        /// <summary>
        /// 서버에 설정되어 있는 Adapter에 접속하여 컬럼 목록을 가져온다.
        /// </summary>
        /// <param name="adapterID">AdapterID</param>
        /// <param name="tableName">테이블명</param>
        internal static ServerData GetColumnList(string adapterID, string dbmsType, string tableName)
        {
            ServerData result = new ServerData();
            DataTable dt = null;
            ReturnData returnData = null;

            try
            {
                // The DBMS type and table name share the fifth argument, joined by a pipe; for
                // example, type T and table EMP are sent as "T|EMP".
                returnData = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.DATA, 
                                                            ComHelper.REQUEST_TYPE_DATA.Column.ToString(), 
                                                            null, 
                                                            adapterID, 
                                                     dbmsType + "|" + tableName, 
                                                     true);

                if (returnData.ReturnCode)
                {
                    dt = ConvertXML2DataTable(returnData.ReturnValue);
                    result.SetSuccess(null, dt);
                }
                else
                {
                    result.SetFail(returnData.ReturnValue);
                }
            }
            catch (Exception ex)
            {
                result.SetFail(ex.Message);
                LogManager.WriteException(ex);
            }
            finally
            {
                dt = null;
                returnData = null;
            }

            return result;
        }
        
        /// <summary>
        /// 서버에 설정되어 있는 Adapter에 접속하여 SQL로 펼쳐지는 컬럼 목록을 가져온다.
        /// </summary>
        /// <param name="adapterID">AdapterID</param>
        /// <param name="sql">SQL</param>
        internal static ServerData GetColumnList(string adapterID, string sql)
        {
            ServerData result = new ServerData();
            DataTable dt = null;
            ReturnData returnData = null;
            Dataset dataset = null;

            try
            {
                dataset = new Dataset();
                // A temporary Dataset holds the adapter and SQL so both travel as one serialized
                // XML string; the call's own adapter argument is left null.
                dataset.Properties.Set("AdapterID", adapterID);
                dataset.Properties.Set("Source", sql);

                returnData = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.DATA, 
                                                            ComHelper.REQUEST_TYPE_DATA.ColumnSQL.ToString(), 
                                                            null, 
                                                            null, 
                                                            dataset.Save(), 
                                                            true);

                if (returnData.ReturnCode)
                {
                    dt = ConvertXML2DataTable(returnData.ReturnValue);
                    result.SetSuccess(null, dt);
                }
                else
                {
                    result.SetFail(returnData.ReturnValue);
                }
            }
            catch (Exception ex)
            {
                result.SetFail(ex.Message);
                LogManager.WriteException(ex);
            }
            finally
            {
                dataset = null;
                dt = null;
                returnData = null;
            }

            return result;
        }


        /// <summary>
        /// Dataset수집 방식으로 서버에 데이터를 요청한다.
        /// </summary>
        /// <param name="isPeriod">Period여부</param>
        /// <param name="datasetID">Dataset ID</param>
        /// <param name="datasetObj">Dataset</param>
        private static ServerData GetServerData(bool isPeriod, string datasetID = null, Dataset datasetObj = null)
        {
            ServerData result = new ServerData();
            ReturnData returnData = null;
            DataTable dt = null;

            try
            {
                if (isPeriod)
                {
                    returnData = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.DATA, 
                                                                ComHelper.REQUEST_TYPE_DATA.Data.ToString(), 
                                                                ComHelper.REQUEST_METHOD.PERIOD, 
                                                                datasetID, 
                                                                null, 
                                                                true);
                }
                else
                {
                    // This guard runs before any request: a missing or empty AdapterID property
                    // returns at once with a fixed failure message. The value is checked through
                    // ToString, so any non-null value with non-empty text passes.
                    if (datasetObj.Properties.Get("AdapterID") == null || datasetObj.Properties.Get("AdapterID").ToString().Length == 0)
                    {
                        result.SetFail("There is no adapter.");
                        return result;
                    }

                    // Once requests send the serialized Dataset and pass null for the ID, the
                    // reverse of the period branch.
                    returnData = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.DATA, 
                                                                ComHelper.REQUEST_TYPE_DATA.Data.ToString(), 
                                                                ComHelper.REQUEST_METHOD.ONCE, 
                                                                null, 
                                                                datasetObj.Save(), 
                                                                true);

                }

                // Both branches meet here, so period and once results are checked and converted
                // the same way.
                if (returnData.ReturnCode)
                {
                    dt = ConvertXML2DataTable(returnData.ReturnValue);
                    result.SetSuccess(null, dt);
                }
                else
                {
                    result.SetFail(returnData.ReturnValue);
                }
            }
            catch (Exception ex)
            {
                result.SetFail(ex.Message);
                LogManager.WriteException(ex);
            }
            finally
            {
                dt = null;
                datasetObj = null;
                returnData = null;
            }

            return result;
        }

        /// <summary>
        /// 지정한 SQL로 ExecuteQuery을 수행한다.
        /// </summary>
        /// <param name="adapterID">AdapterID</param>
        /// <param name="sql">ExecuteQuery할 SQL</param>
        internal static ServerData ExecuteSQL(string adapterID, string sql)
        {
            ServerData result = new ServerData();
            ReturnData returnData = null;
            Dataset dataset = null;

            try
            {
                dataset = new Dataset();
                dataset.Properties.Set("AdapterID", adapterID);
                dataset.Properties.Set("Source", sql);

                returnData = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.DATA, 
                                                            ComHelper.REQUEST_TYPE_DATA.DataSQL.ToString(), 
                                                            null, 
                                                            null, 
                                                            dataset.Save(), 
                                                            true);

                if (returnData.ReturnCode)
                {
                    // Unlike the other calls, the ReturnValue text is handed back unchanged in the
                    // first slot of SetSuccess and no DataTable is built, so callers read the raw
                    // answer rather than rows.
                    result.SetSuccess(returnData.ReturnValue, null);
                }
                else
                {
                    result.SetFail(returnData.ReturnValue);
                }
            }
            catch (Exception ex)
            {
                result.SetFail(ex.Message);
                LogManager.WriteException(ex);
            }
            finally
            {
                dataset = null;
                returnData = null;
            }

            return result;
        }

        /// <summary>
        /// 지정한 SQL로 조회를 수행한다.
        /// </summary>
        /// <param name="adapterID">AdapterID</param>
        /// <param name="sql">조회할 SQL</param>
        internal static ServerData SelectSQL(string adapterID, string sql)
        {
            ServerData result = new ServerData();
            ReturnData returnData = null;
            Dataset dataset = null;
            DataTable dt = null;

            try
            {
                // These properties make a one-shot DATA dataset, so the query goes through the
                // same Data/ONCE request as GetOnceData; this path does not use GetServerData's
                // AdapterID check.
                dataset = new Dataset();
                dataset.Properties.Set("AdapterID", adapterID);
                dataset.Properties.Set("DatasetType", "DATA");
                dataset.Properties.Set("Source", sql);
                dataset.Properties.Set("MaxInterval", 1000);

                returnData = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.DATA, 
                                                            ComHelper.REQUEST_TYPE_DATA.Data.ToString(), 
                                                            ComHelper.REQUEST_METHOD.ONCE, 
                                                            null, 
                                                            dataset.Save(), 
                                                            true);

                if (returnData.ReturnCode)
                {
                    dt = ConvertXML2DataTable(returnData.ReturnValue);
                    result.SetSuccess(null, dt);
                }
                else
                {
                    result.SetFail(returnData.ReturnValue);
                }
            }
            catch (Exception ex)
            {
                result.SetFail(ex.Message);
                LogManager.WriteException(ex);
            }
            finally
            {
                dt = null;
                dataset = null;
                returnData = null;
            }

            return result;
        }

        /// <summary>
        /// 데이터XML을 DataTable을 변화환하여 DataTable을 리턴한다.
        /// </summary>
        /// <param name="dataXml">데이터XML</param>
        internal static DataTable ConvertXML2DataTable(string dataXml)
        {
            DataSet ds = null;
            DataTable dt = null;

            try
            {
                ds = new DataSet();
                XmlHelper.LoadDataSetByXmlString(ds, dataXml);

                // Tables are chosen by priority: a ROW table first, then a Data table, otherwise
                // the first table loaded. For example, XML that yields both ROW and Data tables
                // returns ROW.
                if (ds.Tables.Contains(XML_SOAP_ROW)) //for soap
                {
                    // Copy detaches the table from ds, which is disposed in the finally block
                    // before the table is returned.
                    dt = ds.Tables[XML_SOAP_ROW].Copy();
                }
                else if (ds.Tables.Contains(XML_DBMS_DATA)) //for dbms
                {
                    dt = ds.Tables[XML_DBMS_DATA].Copy();
                }
                else
                {
                    // If the XML produced no tables at all, dt stays null and null is returned
                    // without anything being logged.
                    if (ds.Tables.Count > 0) //for remark
                    {
                        dt = ds.Tables[0].Copy();
                    }
                }

                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        foreach (DataColumn col in dt.Columns)
                        {
                            // Every cell whose text is exactly {NULL} becomes DBNull, turning the
                            // null marker back into a real null. The comparison is exact and
                            // case-sensitive, so "{null}" or " {NULL}" stays as text.
                            if (row[col.ColumnName].ToString().Equals(XML_NULL_DATA))
                            {
                                row[col.ColumnName] = DBNull.Value;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A partly built table is discarded and null is returned; the exception is only
                // logged, not rethrown.
                dt = null;
                LogManager.WriteException(ex);
            }
            finally
            {
                ds.Dispose();
                ds = null;
            }
            return dt;
        }
    }
}
