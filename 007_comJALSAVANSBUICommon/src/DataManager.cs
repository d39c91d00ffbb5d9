using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
using System.Data;

using com.JALSAVAN.SB.Biz.Data;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Biz.Config.PropertyItem;

using com.JALSAVAN.SB.Common;
using static com.JALSAVAN.SB.Common.CodeLib;

using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;

using com.JALSAVAN.Framework.Logging;


namespace com.JALSAVAN.SB.UI.Common
{
    /// <summary>
    /// QmanagerUI에서 사용 데이터 관련 정보 처리 기능을 이용하기 위한 데이터 관리 클래스
    /// </summary>
    public class DataManager
    {
        /// <summary>
        /// QmanagerUI에서 사용 데이터 관련 정보 처리 기능을 이용하기 위한 데이터 관리 클래스
        /// </summary>
        public DataManager() { }



        #region [ 설정 관련 ]

        #region [ GetTableList - 설정된 어댑터에 대한 테이블 목록 정보 반환 ]
        /// <summary>
        /// 설정된 어댑터에 대한 테이블 목록 정보 반환
        /// </summary>
        /// <param name="adapterID">어댑터 ID</param>
        /// <returns>테이블 목록</returns>
        public static DataTable GetTableList(string adapterID)
        {
            return DataHelper.GetTableList(adapterID);
        }
        /// <summary>
        /// 설정된 어댑터에 대한 테이블 목록 정보 반환
        /// </summary>
        /// <param name="adapterID">어댑터 ID</param>
        /// <returns>테이블 목록</returns>
        public static ServerData GetTableListEx(string adapterID)
        {
            return DataHelper.GetTableListEx(adapterID);
        }
        #endregion

        #region [ GetColumnList - 설정된 데이터셋의 Properties에 정의된 SQL에 대한 컬럼 목록 및 설정 값 정보 반환 ]
        /// <summary>
        /// 설정된 데이터셋의 Properties에 정의된 SQL에 대한 컬럼 목록 및 설정 값 정보 반환
        /// </summary>
        /// <param name="datasetID">데이터셋 ID</param>
        /// <returns>데이터셋에 대한 컬럼 목록</returns>
        public static DataTable GetColumnList(string datasetID)
        {
            return DataHelper.GetColumnList(datasetID);
        }
        #endregion

        #region [ GetColumnList - 데이터베이스  테이블 또는 뷰에 대한 컬럼 목록 및 설정 값 정보 반환 ]
        /// <summary>
        /// 웹에 대한 컬럼 목록 정보 반환
        /// </summary>
        /// <param name="adapterID">어댑터 ID</param>
        /// <param name="sendData">전송 데이터</param>
        /// <returns>테이블 목록</returns>
        public static DataTable GetColumnListBySoap(string adapterID, string sendData)
        {
            return DataHelper.GetColumnListBySoap(adapterID, sendData);
        }
        /// <summary>
        /// 데이터베이스  테이블 또는 뷰에 대한 컬럼 목록 및 설정 값 정보 반환
        /// </summary>
        /// <param name="adapterID">어댑터 ID</param>
        /// <param name="tableName">테이블 명</param>
        /// <returns>테이블 또는 뷰에 대한 컬럼 목록</returns>
        public static DataTable GetColumnList(string adapterID, string tableName)
        {
            return DataHelper.GetColumnListByTable(adapterID, tableName);
        }
        /// <summary>
        /// 데이터베이스  테이블 또는 뷰에 대한 컬럼 목록 및 설정 값 정보 반환
        /// </summary>
        /// <param name="adapterID">어댑터 ID</param>
        /// <param name="tableName">테이블 명</param>
        /// <returns>테이블 또는 뷰에 대한 컬럼 목록</returns>
        public static ServerData GetColumnListEx(string adapterID, string tableName)
        {
            return DataHelper.GetColumnListByTableEx(adapterID, tableName);
        }
        #endregion

        #region [ GetColumnList - Sql에 대한 컬럼 목록 및 설정 값 정보 반환 ]
        /// <summary>
        /// Sql에 대한 컬럼 목록 및 설정 값 정보 반환
        /// </summary>
        /// <param name="adapterID">어댑터 ID</param>
        /// <param name="sql">sql</param>
        /// <remark>
        /// * Select Column Alias 예
        /// + Oracle
        /// AND_MODE AS[ANDMODE]
        /// + SQL Server
        /// AND_MODE AS ANDMODE
        /// + Mysql
        /// AND_MODE AS `ANDMODE`
        /// </remark>
        /// <returns>컬럼 목록</returns>
        public static DataTable GetColumnListBySql(string adapterID, string sql)
        {
            return DataHelper.GetColumnListBySql(adapterID, sql);
        }
        #endregion

        #region [ GetColumnList - SNMP에 대한 컬럼 목록 및 설정 값 정보 반환 ]
        /// <summary>
        /// SNMP에 대한 컬럼 목록 및 설정 값 정보 반환
        /// </summary>
        /// <param name="adapterID">어댑터 ID</param>
        /// <param name="OID">OID</param>
        /// <returns>컬럼 목록</returns>
        public static DataTable GetColumnListBySNMP(string adapterID, string OID)
        {
            return DataHelper.GetColumnListBySNMP(adapterID, OID);
        }
        #endregion
        #endregion

        #region [ 데이터 조회 관련 ]

        #region [ GetPreviewDataByID - 전달된 dataset ID에 대한 조회 결과 ]
        /// <summary>
        /// 전달된 dataset ID에 대한 데이터셋 미리보기
        /// </summary>
        /// <remarks>
        /// 최대 미리보기 카운트 VF-DATASET의 MaxInterval 값
        /// </remarks>
        /// <param name="datasetID">dataset ID</param>
        /// <returns>조회된 데이터 리스트</returns>
        public static DataTable GetPreviewDataByID(string datasetID , int limitCount = 1000)        
        {
            if (datasetID == null || datasetID.Length == 0) { return null; }

            // The stored dataset is cast directly, so an ID that resolves to something other than
            // a Dataset throws here instead of returning null.
            Dataset datasetObject = (Dataset)ConfigDBManager.GetObject(CONFIG_TYPE.Dataset, datasetID);
            // The preview fetch runs under a freshly issued config ID rather than the stored
            // dataset's own ID.
            datasetObject.ID = ConfigHelper.GetNewConfigID();
            // The row cap is written into the dataset before the fetch, so the helper reads it as
            // MaxInterval. A stored MaxInterval bounds the preview. For example, stored 200 with
            // limitCount 1000 gives 200.
            datasetObject.Properties.Set("MaxInterval", GetDatasetPreviewCount(datasetObject, limitCount));

            // The adapter check comes after the ID and cap are set. A dataset with no adapter
            // still has both changed on its in-memory object before null is returned.
            if (datasetObject.Properties.Get("AdapterID") == null || datasetObject.Properties.Get("AdapterID").ToString().Length == 0) { return null; }

            return DataHelper.GetOnceData(datasetObject);            
        }

        /// <summary>
        /// 전달된 sql 정보에 대한 데이터셋 미리보기
        /// </summary>
        /// <remarks>
        /// 최대 미리보기 카운트 SB-ADAPTER의 MaxInterval 값
        /// </remarks>
        /// <param name="adapterID">어댑터 ID</param>
        /// <param name="sql">sql</param>
        /// <returns>조회된 데이터 리스트</returns>
        public static DataTable GetPreviewDataByItem(string adapterID, string sql, int limitCount = 10)
        {
            if (adapterID == null || adapterID.Length == 0) { return null; }

            //dataset할당
            Dataset datasetObject = new Dataset();
            // Builds a throwaway dataset from the arguments. DatasetType "DATA" and Source carry
            // the SQL text the helper will run.
            datasetObject.Properties.Set("AdapterID", adapterID);
            datasetObject.Properties.Set("DatasetType", "DATA");
            datasetObject.Properties.Set("Source", sql);

            // limitCount defaults to 10 here, so a caller that omits it previews at most 10 rows.
            // Passing 0 falls back to 1000 when no MaxInterval is set.
            datasetObject.Properties.Set("MaxInterval", GetDatasetPreviewCount(datasetObject, limitCount));

            //전달된 정보에 대한 데이터셋 내역으로 데이터 조회                        
            return DataHelper.GetOnceData(datasetObject);
        }
        /// <summary>
        /// 전달된 sql 정보에 대한 데이터셋 미리보기
        /// </summary>
        /// <remarks>
        /// 최대 미리보기 카운트 SB-ADAPTER의 MaxInterval 값
        /// </remarks>
        /// <param name="adapterID">어댑터 ID</param>
        /// <param name="sql">sql</param>
        /// <returns>조회된 데이터 리스트</returns>
        public static ServerData GetPreviewDataByItemEx(string adapterID, string sql, int limitCount = 10)
        {
            if (adapterID == null || adapterID.Length == 0) { return null; }

            //dataset할당
            Dataset datasetObject = new Dataset();
            // Same dataset setup as the DataTable overload. Only the return shape differs, because
            // GetOnceDataEx yields a ServerData.
            datasetObject.Properties.Set("AdapterID", adapterID);
            datasetObject.Properties.Set("DatasetType", "DATA");
            datasetObject.Properties.Set("Source", sql);

            datasetObject.Properties.Set("MaxInterval", GetDatasetPreviewCount(datasetObject, limitCount));

            //전달된 정보에 대한 데이터셋 내역으로 데이터 조회                        
            return DataHelper.GetOnceDataEx(datasetObject);
        }
        /// <summary>
        /// 전달된 Url Item 정보에 대한 데이터셋 미리보기
        /// </summary>
        /// <remarks>
        /// 최대 미리보기 카운트 SB-ADAPTER의 MaxInterval 값
        /// </remarks>
        /// <param name="adapterID">어댑터 ID</param>
        /// <param name="url">Url</param>
        /// <param name="sendData">전송 데이터</param>
        /// <returns>조회된 데이터 리스트</returns>
        public static DataTable GetPreviewDataByItem(string adapterID, string url, string sendData, int limitCount = 10)
        {
            if (adapterID == null || adapterID.Length == 0) { return null; }

            //dataset할당
            Dataset datasetObject = new Dataset();
            datasetObject.Properties.Set("AdapterID", adapterID);
            datasetObject.Properties.Set("DatasetType", "DATA");
            // For web adapters the URL goes into Source, the slot that holds SQL for database
            // adapters, and the request body goes into SendData.
            datasetObject.Properties.Set("Source", url);
            datasetObject.Properties.Set("SendData", sendData);

            datasetObject.Properties.Set("MaxInterval", GetDatasetPreviewCount(datasetObject, limitCount));

            //전달된 정보에 대한 데이터셋 내역으로 데이터 조회                        
            return DataHelper.GetOnceData(datasetObject);
        }

        /// <summary>
        /// 전달된 Oid Item 정보에 대한 데이터셋 미리보기
        /// </summary>
        /// <param name="adapterID">어댑터 ID</param>
        /// <param name="cumulation">누적 여부</param>
        /// <param name="OID">SNMP 오브젝트 ID</param>
        /// <returns>조회된 데이터 리스트</returns>
        public static DataTable GetPreviewDataByItem(string adapterID, int cumulation, string OID, int limitCount = 10)
        {
            if (adapterID == null || adapterID.Length == 0) { return null; }

            //dataset할당
            Dataset datasetObject = new Dataset();
            // SNMP previews carry the OID and the cumulation flag instead of a Source string.
            datasetObject.Properties.Set("AdapterID", adapterID);
            datasetObject.Properties.Set("DatasetType", "DATA");
            datasetObject.Properties.Set("Cumulation", cumulation);
            datasetObject.Properties.Set("OID", OID);

            //전달된 정보에 대한 데이터셋 내역으로 데이터 조회                        
            return DataHelper.GetOnceData(datasetObject);
        }
        /// <summary>
        /// 전달된 dataset 객체에 대한 데이터셋 미리보기
        /// </summary>
        /// <remarks>
        /// 최대 미리보기 카운트 VF-DATASET의 MaxInterval 값
        /// </remarks>
        /// <param name="datasetObj">데이터셋 객체</param>
        /// <returns>조회된 데이터 리스트</returns>
        public static DataTable GetPreviewDataByObject(Dataset datasetObj , int limitCount = 10)
        {
            if (datasetObj == null) { return null; }

            // The caller's object is changed in place: its ID is replaced and its MaxInterval is
            // overwritten. Pass a copy if the original must stay intact.
            datasetObj.ID = ConfigHelper.GetNewConfigID();
            datasetObj.Properties.Set("MaxInterval", GetDatasetPreviewCount(datasetObj, limitCount));

            if (datasetObj.Properties.Get("AdapterID") == null || datasetObj.Properties.Get("AdapterID").ToString().Length == 0) { return null; }

            return DataHelper.GetOnceData(datasetObj);
        }
        /// <summary>
        /// 전달된 Xml configuration에 포한된 dataset 객체에 대한 데이터셋 미리보기
        /// </summary>
        /// <remarks>
        /// 최대 미리보기 카운트 VF-DATASET의 MaxInterval 값
        /// </remarks>
        /// <param name="datasetXml">Dataset.Configuration</param>
        /// <returns>조회된 데이터 리스트</returns>
        public static DataTable GetPreviewDataByXml(string datasetXml , int limitCount = 10)
        {
            if (datasetXml == null || datasetXml.Length == 0) { return null; }

            Dataset datasetObj = new Dataset();
            // Load fills the new dataset from its configuration XML before the ID is replaced, so
            // any ID inside the XML is discarded.
            datasetObj.Load(datasetXml);
            datasetObj.ID = ConfigHelper.GetNewConfigID();

            datasetObj.Properties.Set("MaxInterval", GetDatasetPreviewCount(datasetObj, limitCount));

            if (datasetObj.Properties.Get("AdapterID") == null || datasetObj.Properties.Get("AdapterID").ToString().Length == 0) { return null; }

            return DataHelper.GetOnceData(datasetObj);
        }
        /// <summary>
        /// 미리보기 최대 카운트 설정
        /// </summary>
        /// <param name="datasetObj"></param>
        /// <returns></returns>
        public static int GetDatasetPreviewCount(Dataset datasetObj , int limitCount)
        {
            // Resolves the preview row cap from the requested count and any MaxInterval already on
            // the dataset. The result never exceeds a present MaxInterval. Without one it never
            // exceeds 1000, and 0 means "use the default".
            int limit = limitCount;
            int max = 0;

            // Caps the request at 1000. Examples: 5000 with no MaxInterval gives 1000. 5000 with
            // MaxInterval 300 gives 300.
            if (limitCount > 1000)
            {
                limitCount = 1000;
            }
            //1. Preview데이터 전용 데이터셋이 존재하는 경우 데이터셋의 MaxInterval 사용
            if (datasetObj.Properties.Get("MaxInterval") != null)
            {
                // Convert.ToInt32 throws on a non-numeric MaxInterval value, and that exception
                // reaches the preview caller.
                max = Convert.ToInt32(datasetObj.Properties.Get("MaxInterval"));

                // A request of 0 takes the dataset's own cap. For example, 0 with MaxInterval 200
                // gives 200.
                if (limitCount == 0)
                {
                    limit = max;
                }
                else if(limitCount > max)
                {
                    limit = max;
                }
                else
                {
                    limit = limitCount;
                }
            }
            else
            {
                // With no MaxInterval, 0 becomes 1000. For example, 0 gives 1000 and 10 gives 10.
                if (limitCount == 0)
                {
                    limitCount = 1000;
                }
                limit = limitCount;
            }
            return limit;
        }
        #endregion

        #region [ GetPeriodData - 궤적 데이터 조회 ]
        /// <summary>
        /// 궤적 데이터 조회
        /// </summary>
        /// <param name="datasetObj">dataset 객체</param>
        /// <returns>조회 결과</returns>
        public static DataTable GetPeriodData(string datasetID, Dataset datasetObj)
        {
            return DataHelper.GetPeriodData(datasetID, datasetObj);
        }
        #endregion

        #region [ ExecuteSQL - SQL문을 전달받아 데이터베이스 처리 ]
        /// <summary>
        /// SQL문을 전달받아 데이터베이스 처리
        /// </summary>
        /// <param name="adapterID">어댑터 ID</param>
        /// <param name="sql">실행 쿼리</param>
        /// <returns>처리결과 (0:정상,0이외의 값:오류)</returns>
        public static ServerData ExecuteSQL(string adapterID, string sql)
        {
            return DataHelper.ExecuteSQL(adapterID, sql);
        }
        /// <summary>
        /// SQL문을 전달받아 데이터베이스 처리
        /// </summary>
        /// <param name="adapterID">어댑터 ID</param>
        /// <param name="sql">실행 쿼리</param>
        /// <returns>처리결과 (DataTable:정상,0이외의 값:오류)</returns>
        public static ServerData SelectSQL(string adapterID, string sql)
        {
            return DataHelper.SelectSQL(adapterID, sql);
        }
        #endregion
        #endregion


        /// <summary>
        /// 전달된 웹 정보에 대한 접속 가능 여부 반환
        /// </summary>
        /// <param name="webType">웹 타입</param>
        /// <param name="url">url</param>
        /// <returns>처리결과 (0:성공,0이외의 값:오류)</returns>
        public static ReturnDataCommon TestWebConnnection(string webType, string url)
        {
            // Builds a transient WEB adapter only for the connection test. Nothing is stored.
            Adapter adapterObject = new Adapter();
            adapterObject.Properties.Set("AdapterType", "WEB");
            adapterObject.Properties.Set("WebType", webType);
            adapterObject.Properties.Set("Url", url);

            return DataHelper.TestWebConnnection(adapterObject);
        }


        #region [ TestDBConnection - 전달된 어댑터 아이디 또는 접속 정보에 대한 연결 테스트 ]
        /// <summary>
        /// 전달된 어댑터 아이디에 대한 연결 테스트
        /// </summary>
        /// <param name="adapterID">어댑터 아이디</param>
        /// <returns>처리결과 (0:성공,0이외의 값:오류)</returns>
        public static ReturnDataCommon TestDBConnection(string adapterID)
        {
            // The "as" cast yields null for an unknown ID or a non-adapter object, and that null
            // is passed on to the test.
            Adapter adapterObject = ConfigDBManager.GetObject(CONFIG_TYPE.Adapter, adapterID) as Adapter;
            return TestDBConnection(adapterObject);
        }
        /// <summary>
        /// 전달된 접속 정보에 대한 연결 테스트
        /// </summary>
        /// <param name="dbmsType">DBMS TYPE</param>
        /// <param name="host">HOST</param>
        /// <param name="port">PORT</param>
        /// <param name="database">DATABASE</param>
        /// <param name="databaseServer">DATA SOURCE</param>
        /// <param name="loginID">USER ID</param>
        /// <param name="loginPW">PASSWORD</param>
        /// <returns>처리결과 (0:성공,0이외의 값:오류)</returns>
        public static ReturnDataCommon TestDBConnection(string dbmsType, string host, string port, string database, string databaseServer, string loginID, string loginPW)
        {
            // Builds a transient DBMS adapter from the raw connection fields so settings can be
            // tested before they are saved.
            Adapter adapterObject = new Adapter();
            adapterObject.Properties.Set("AdapterType", "DBMS");
            adapterObject.Properties.Set("DBMSType", dbmsType);
            adapterObject.Properties.Set("Host", host);
            adapterObject.Properties.Set("Port", port);
            adapterObject.Properties.Set("Database", database);
            adapterObject.Properties.Set("DatabaseServer", databaseServer);
            adapterObject.Properties.Set("LoginID", loginID);
            adapterObject.Properties.Set("LoginPW", loginPW);
            return TestDBConnection(adapterObject);
        }
        /// <summary>
        /// 전달된 어댑터 객체에 대한 연결 테스트
        /// </summary>
        /// <param name="adapterObject">Adapter 객체</param>
        /// <returns>처리결과 (0:성공,0이외의 값:오류)</returns>
        public static ReturnDataCommon TestDBConnection(Adapter adapterObject)
        {
            return DataHelper.TestDBConnection(adapterObject);
        }
        #endregion

        #region [ PropertyItem ]

        /// <summary>
        /// 데이터셋 컬럼 리스트 반환
        /// </summary>
        /// <param name="datasetID">데이터셋ID</param>
        /// <param name="isAlias">Property에 정의된 name을 반환 여부(false일 경우 Column이름 반환)</param>
        /// <returns>정의된 컬럼 리스트</returns>
        public static List<string> GetDatasetColumnList(string datasetID, bool isAlias)
        {
            // A failure returns null, while a dataset with no mapped columns returns an empty
            // list. Callers can tell the two apart.
            List<string> columnCollection = null;
            Dataset datasetObj = null;
            Dictionary<string, DataColumnMapItem> columnMaps = null;

            try
            {
                columnCollection = new List<string>();

                datasetObj = (Dataset)ConfigDBManager.GetObject(CONFIG_TYPE.Dataset, datasetID);
                columnMaps = DatasetDataManager.GetDataColumnsMaps(datasetObj);

                // The list follows the dictionary's key order and holds either the alias or the
                // source column of each map. Duplicate aliases are kept.
                if (columnMaps.Count > 0)
                {
                    foreach (string source in columnMaps.Keys)
                    {
                        if (isAlias)
                        {
                            columnCollection.Add(columnMaps[source].ColumnAlias);
                        }
                        else
                        {
                            columnCollection.Add(columnMaps[source].DataColumn);
                        }
                    }
                }
            }
            catch
            {
                columnCollection = null;
            }
            finally
            {
                // The map dictionary is cleared after use.
                if (columnMaps != null) { columnMaps.Clear(); }
                columnMaps = null;
                datasetObj = null;
            }
            return columnCollection;
        }
        #endregion

        #region [ Element ]
        #region [ 대상 Element의 설정된 조건으로 데이터셋을 처리한 결과 반환 ]
        /// <summary>
        /// 대상 Element의 설정된 조건으로 데이터셋을 처리한 결과 반환
        /// </summary>
        /// <param name="datasetID">dataset ID</param>
        /// <param name="dataPropery">SBPropertyData</param>
        /// <returns>대상 data set</returns>
        public static DataTable GetElementData(string datasetID, SBPropertyData dataProperty)
        {
            // Any failure here returns null without logging, including a missing dataset, a fetch
            // error or a bad filter.
            DataTable dataTable = null;
            DataTable dataTablePrimary = null;
            string dataFilter = null;

            try
            {
                Dataset datasetObj = (Dataset)ConfigDBManager.GetObject(CONFIG_TYPE.Dataset, datasetID);
                // The fetch runs under a fresh config ID, as in the preview methods.
                datasetObj.ID = ConfigHelper.GetNewConfigID();

                //Data Filter Sql 설정
                dataFilter = GetElementDataFilter(dataProperty.DataFiltering, DataHelper.GetColumnMaps(datasetObj));

                //원본 조회
                dataTablePrimary = DataHelper.GetOnceData(datasetObj);

                //해당 데이터 조건 검색
                dataTable = GetElementFilteredTable(dataTablePrimary, dataFilter);
            }
            catch
            {
                dataTable = null;
            }

            return dataTable;
        }
        /// <summary>
        /// 대상 Element의 설정된 조건으로 데이터셋을 처리한 결과 반환
        /// </summary>
        /// <param name="datasetID">dataset ID</param>
        /// <param name="dataPropery">SBPropertyData</param>
        /// <returns>대상 data set</returns>
        public static DataTable GetElementData(string datasetID, SBPropertyEvent dataProperty)
        {
            // Event overload with the same flow as the SBPropertyData version. Only the property
            // type supplying DataFiltering differs.
            DataTable dataTable = null;
            DataTable dataTablePrimary = null;
            string dataFilter = null;

            try
            {
                Dataset datasetObj = (Dataset)ConfigDBManager.GetObject(CONFIG_TYPE.Dataset, datasetID);
                datasetObj.ID = ConfigHelper.GetNewConfigID();

                //Data Filter Sql 설정
                dataFilter = GetElementDataFilter(dataProperty.DataFiltering, DataHelper.GetColumnMaps(datasetObj));

                //원본 조회
                dataTablePrimary = DataHelper.GetOnceData(datasetObj);

                //해당 데이터 조건 검색
                dataTable = GetElementFilteredTable(dataTablePrimary, dataFilter);
            }
            catch
            {
                dataTable = null;
            }

            return dataTable;
        }
        #endregion

        #region [ Element 조건별 Data 조회 ( * 미리보기용 임시 사용 )]

        /// <summary>
        /// Upper bound on rows kept in the sample preview table.
        /// </summary>
        public const int _ROW_SAMPLE_COUNT = 10;

        /// <summary>
        /// 대상 Element의 설정된 조건으로 데이터셋을 처리한 결과 반환 ( * 미리보기용 임시 사용 )
        /// </summary>
        /// <param name="targetTable">대상 원본 데이터셋</param>
        /// <returns>test컬럼으로 적용된 테스트 데이터셋</returns>
        public static DataTable GetElementSampleDataByData(DataTable sourceTable, DATA_TYPE dataType, SBPropertyData sbData)
        {
            // Returns a sample of at most _ROW_SAMPLE_COUNT rows with the source schema. The
            // dataset is looked up only when there are filters to translate.
            DataTable outputTable = null;
            DataTable filteredTable = null;
            string dataFilter = null;
            Dataset datasetObj = null;

            try
            {
                if (sourceTable != null)
                {
                    if (sbData.DatasetID != null && sbData.DataFiltering != null && sbData.DataFiltering.Count > 0)
                    {
                        datasetObj = ConfigDBManager.GetObject(CONFIG_TYPE.Dataset, sbData.DatasetID) as Dataset;

                        //Data Filter Sql 설정
                        dataFilter = GetElementDataFilter(sbData.DataFiltering, DataHelper.GetColumnMaps(datasetObj));
                    }
                    else
                    {
                        dataFilter = null;
                    }

                    //해당 데이터 조건 검색
                    filteredTable = GetElementFilteredTable(sourceTable, dataFilter);

                    ///미리보기 샘플데이터 10row
                    outputTable = new DataTable();
                    // Clone copies only the schema. The output therefore keeps the source's
                    // columns whatever dataType is, and only the row selection depends on
                    // dataType.
                    outputTable = sourceTable.Clone();

                    // Single-value types keep just the first filtered row. If the filter matched
                    // nothing, Rows[0] throws. The exception is logged and the empty clone is
                    // returned.
                    if (dataType == DATA_TYPE.SingleColumnData || dataType == DATA_TYPE.SingleRowData)
                    {
                        outputTable.ImportRow(filteredTable.Rows[0]);
                    }
                    else
                    {
                        foreach (DataRow row in filteredTable.Rows)
                        {
                            outputTable.ImportRow(row);
                        }
                    }
                    //Chart의 경우 pivot으로 변환되나 한개의 시리즈 처리만 고려하므로 미리보기 최대 행 개수 제한 
                    if (outputTable.Rows.Count > _ROW_SAMPLE_COUNT)
                    {
                        // Rows past the limit are collected first and removed afterwards, because
                        // removing while indexing would shift the rows still to be visited. For
                        // example, 25 rows lose indexes 10 through 24.
                        List<DataRow> removeList = null;
                        removeList = new List<DataRow>();
                        for (int i = _ROW_SAMPLE_COUNT; i < outputTable.Rows.Count; i++)
                        {
                            removeList.Add(outputTable.Rows[i]);
                        }

                        foreach (DataRow rowItem in removeList)
                        {
                            outputTable.Rows.Remove(rowItem);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogManager.WriteException(exception);
            }
            finally
            {
                filteredTable = null;
                datasetObj = null;
            }

            return outputTable;
        }

        /// <summary>
        /// 대상 Element의 설정된 조건으로 데이터셋을 처리한 결과 반환 ( * 미리보기용 임시 사용 )
        /// </summary>
        /// <param name="targetTable">대상 원본 데이터셋</param>
        /// <returns>test컬럼으로 적용된 테스트 데이터셋</returns>
        public static DataTable GetElementPrivewDataByData(DataTable sourceTable, DATA_TYPE dataType, SBPropertyData sbData)
        {
            // The shaped preview is built only when sbData has a DatasetID. Otherwise the result
            // is null even though sourceTable exists.
            DataTable targetTable = null;
            DataTable dataTable = null;
            string dataFilter = null;
            Dataset datasetObj = null;

            try
            {
                if (sourceTable != null)
                {
                    if (sbData.DatasetID != null)
                    {
                        datasetObj = ConfigDBManager.GetObject(CONFIG_TYPE.Dataset, sbData.DatasetID) as Dataset;

                        if (sbData.DataFiltering != null && sbData.DataFiltering.Count > 0)
                        {
                            //Data Filter Sql 설정
                            dataFilter = GetElementDataFilter(sbData.DataFiltering, DataHelper.GetColumnMaps(datasetObj));
                        }
                        else
                        {
                            dataFilter = null;
                        }

                        //해당 데이터 조건 검색
                        dataTable = GetElementFilteredTable(sourceTable, dataFilter);

                        // Columns are defined before data is set, because SetElementData writes by
                        // column name and relies on the primary key that SetElementColumn places
                        // on chart tables.
                        targetTable = new DataTable();

                        //dataType에 따른 DataTable Column 정의
                        SetElementColumn(targetTable, dataTable, dataType, sbData);

                        //dataType에 따른 DataTable Data 설정
                        SetElementData(targetTable, dataTable, dataType, sbData, datasetObj);
                    }
                    else
                    {
                        targetTable = null;
                    }
                }
            }
            catch (Exception exception)
            {
                LogManager.WriteException(exception);
            }
            finally
            {
                dataTable = null;
                datasetObj = null;
            }

            return targetTable;
        }

        /// <summary>
        /// 대상 Element의 설정된 조건으로 데이터셋을 처리한 결과 반환 ( * 미리보기용 임시 사용 )
        /// </summary>
        /// <param name="targetTable">대상 원본 데이터셋</param>
        /// <returns>test컬럼으로 적용된 테스트 데이터셋</returns>
        public static DataTable GetElementPrivewDataByEvent(DataTable sourceTable, DATA_TYPE dataType, SBPropertyEvent sbEvent)
        {
            // The event preview is only filtered, not reshaped, and is returned as an independent
            // copy.
            DataTable targetTable = null;
            DataTable dataTable = null;
            string dataFilter = null;
            Dataset datasetObj = null;

            try
            {
                if (sourceTable != null)
                {
                    if (sbEvent.DatasetID != null && sbEvent.DataFiltering != null && sbEvent.DataFiltering.Count > 0)
                    {
                        datasetObj = ConfigDBManager.GetObject(CONFIG_TYPE.Dataset, sbEvent.DatasetID) as Dataset;

                        //Data Filter Sql 설정
                        dataFilter = GetElementDataFilter(sbEvent.DataFiltering, DataHelper.GetColumnMaps(datasetObj));
                    }
                    else
                    {
                        dataFilter = null;
                    }
                    //해당 데이터 조건 검색
                    dataTable = GetElementFilteredTable(sourceTable, dataFilter);

                    // If the filter was invalid, dataTable is null here. The exception is logged
                    // and null is returned.
                    targetTable = dataTable.Copy();
                }
            }
            catch (Exception exception)
            {
                LogManager.WriteException(exception);
            }

            return targetTable;
        }

        /// <summary>
        /// 데이터셋 필터링 
        /// </summary>
        /// <param name="sourceTable">대상 원본 데이터셋</param>
        /// <param name="dataFilter">필터링 sql</param>
        /// <returns>필터링 결과 데이터셋</returns>
        public static DataTable GetElementFilteredTable(DataTable sourceTable, string dataFilter)
        {
            // Returns a copy when there is no filter. On a filter expression that DataTable cannot
            // evaluate it returns null without logging. Other errors are logged and also return
            // null.
            DataTable filteredTable = null;

            try
            {
                if (sourceTable != null)
                {
                    if (dataFilter == null || dataFilter.Length == 0)
                    {
                        filteredTable = sourceTable.Copy();
                    }
                    else
                    {
                        filteredTable = sourceTable.Clone();

                        // DataTable.Select applies the filter using DataColumn expression syntax.
                        DataRow[] foundRows = sourceTable.Select(dataFilter);

                        // Walks the source rows instead of the Select result so the output keeps
                        // the source row order. Contains is a linear search, so the cost grows
                        // with rows times matches.
                        foreach (DataRow row in sourceTable.Rows)
                        {
                            if (foundRows.Contains(row))
                            {
                                filteredTable.ImportRow(row);
                            }
                        }

                    }
                }
            }
            catch (EvaluateException)
            {
                filteredTable = null;
            }
            catch (Exception exception)
            {
                filteredTable = null;
                LogManager.WriteException(exception);
            }

            return filteredTable;
        }

        /// <summary>
        /// 타겟 테이블에 dataType에 따른 컬럼 설정
        /// </summary>
        /// <param name="targetTable"></param>
        /// <param name="sourceTable"></param>
        /// <param name="dataType"></param>
        /// <param name="sbData"></param>
        /// <returns></returns>
        public static void SetElementColumn(DataTable targetTable, DataTable sourceTable, DATA_TYPE dataType, SBPropertyData sbData, string indexColumn = null)
        {
            // Defines the target columns for the given chart type. A null sourceTable adds
            // nothing, and not even indexColumn is added in that case.
            if (sourceTable != null)
            {
                //dataType에 따른 DataTable Column 정의
                if (sbData == null || dataType == DATA_TYPE.General)
                {
                    // Without property data, the source schema is copied. With General, the
                    // columns come from DataMapping, typed from the map and captioned with the map
                    // value.
                    if (sbData == null)
                    {
                        foreach (DataColumn column in sourceTable.Columns)
                        {
                            targetTable.Columns.Add(column.ColumnName, column.DataType);
                        }
                    }
                    else
                    {
                        foreach (DataMap dataMap in sbData.DataMapping)
                        {
                            DataColumn dataColumn = new DataColumn(dataMap.Name, DataHelper.GetDataMapDataType(dataMap.DataType));
                            //컬럼 설명을 Property.Item.Value값으로 입력
                            dataColumn.Caption = dataMap.Value.ToString();
                            targetTable.Columns.Add(dataColumn);
                        }
                    }
                }
                else
                {
                    switch (dataType)
                    {
                        //Main Table - X축 , 상세 Table - 값 (범례)  복합
                        case DATA_TYPE.Chart:
                            if (sbData.IsPivot)
                            {
                                // Pivot charts take the base column plus each listed series column
                                // that exists in the source. Names are trimmed, and unknown names
                                // are skipped.
                                targetTable.Columns.Add(sbData.BaseColumn);

                                foreach (string item in sbData.SeriesColumn.Split(','))
                                {
                                    if (sourceTable.Columns.Contains(item.Trim()))
                                    {
                                        targetTable.Columns.Add(item.Trim(), sourceTable.Columns[item.Trim()].DataType);
                                    }
                                }
                            }
                            else
                            {
                                // The base column is added first and made the primary key on its
                                // own, before the series columns exist. SetElementData relies on
                                // this key to find rows with Rows.Find.
                                targetTable.Columns.Add(sbData.BaseColumn);

                                targetTable.PrimaryKey = targetTable.Columns.Cast<DataColumn>().ToArray();


                                // When base and series are the same column, there is a single
                                // series whose values go in the DataColumn column.
                                if (sbData.BaseColumn.Equals(sbData.SeriesColumn))
                                {
                                    //단일단계 구성
                                    targetTable.Columns.Add(sbData.DataColumn);
                                }
                                else
                                {
                                    // Otherwise each distinct series value, as text, becomes a
                                    // column. For example, series values A, B, A give columns A
                                    // and B. The columns are untyped strings.
                                    var list = from row in sourceTable.AsEnumerable()
                                               group row by row[sbData.SeriesColumn].ToString() into grp
                                               select new { GroupName = grp.Key };

                                    foreach (var item in list)
                                    {
                                        targetTable.Columns.Add(item.GroupName);
                                    }
                                }
                            }
                            break;
                        //첫행 Column - BASE , 첫행 Column - Value            단일
                        case DATA_TYPE.PieChart:
                            if (sbData.IsSingleColumn)
                            {
                                targetTable.Columns.Add(sbData.BaseColumn);
                                targetTable.Columns.Add(sbData.DataColumn);
                            }
                            else
                            {
                                // Multi-column pie charts use fixed BASE/VALUE columns, one row
                                // per listed series column.
                                targetTable.Columns.Add("BASE");
                                targetTable.Columns.Add("VALUE");
                            }
                            break;
                        //            Min/Max                                 단일
                        case DATA_TYPE.SingleColumnData:
                            //BASE 없이 VALUE만 설정
                            targetTable.Columns.Add("VALUE");
                            break;
                        //첫행 Column-Base, 첫행 Column -Data         단일
                        case DATA_TYPE.SingleRowData:
                            targetTable.Columns.Add("BASE"); 
                            targetTable.Columns.Add("VALUE");
                            break;
                        //            문구                                    단일
                        case DATA_TYPE.Event:
                            // Event rows hold the expanded message text and the severity value.
                            targetTable.Columns.Add("VALUE");
                            targetTable.Columns.Add("SEVERITY");
                            break;
                        default:
                            foreach (DataColumn column in sourceTable.Columns)
                            {
                                targetTable.Columns.Add(column.ColumnName, column.DataType);
                            }
                            break;
                    }
                }

                if (indexColumn != null)
                {
                    // The optional index column is always added last, after the type-specific
                    // columns.
                    targetTable.Columns.Add(indexColumn, typeof(int));
                }
            }
        }


        /// <summary>
        /// 타겟 테이블에 dataType에 따른 데이터 설정
        /// </summary>
        /// <param name="targetTable"></param>
        /// <param name="sourceTable"></param>
        /// <param name="dataType"></param>
        /// <param name="sbData"></param>
        /// <returns></returns>
        public static bool SetElementData(DataTable targetTable, DataTable sourceTable, DATA_TYPE dataType, SBPropertyData sbData, Dataset datasetObj)
        {
            // Returns false only when an exception was logged. When sourceTable or datasetObj is
            // null, nothing is written and the result is still true.
            bool result = true;

            try
            {
                if (sourceTable != null && datasetObj != null)
                {
                    //dataType에 따른 데이터 설정
                    if (sbData == null || dataType == DATA_TYPE.General)
                    {
                        foreach (DataRow row in sourceTable.Rows)
                        {
                            targetTable.ImportRow(row);
                        }
                    }
                    else
                    {
                        switch (dataType)
                        {
                            //Main Table - X축 , 상세 Table - 값 (범례)  복합
                            case DATA_TYPE.Chart:
                                if (sbData.IsPivot)
                                {
                                    //Pivot값으로 설정된 경우에는 그대로 입력
                                    foreach (DataRow sourceRow in sourceTable.Rows)
                                    {
                                        // Pivot data is copied row for row, taking only the target
                                        // columns present in the source.
                                        DataRow targetRow = targetTable.NewRow();

                                        foreach (DataColumn column in targetTable.Columns)
                                        {
                                            if (sourceTable.Columns.Contains(column.ColumnName))
                                            {
                                                targetRow[column.ColumnName] = sourceRow[column.ColumnName];
                                            }
                                        }

                                        targetTable.Rows.Add(targetRow);
                                    }
                                }
                                else
                                {
                                    if (sbData.BaseColumn != null && sbData.DataColumn != null && sbData.SeriesColumn != null)
                                    {
                                        // The base values are grouped as they are, of any type;
                                        // the target's text column takes them as text.
                                        var list = from row in sourceTable.AsEnumerable()
                                                   group row by row[sbData.BaseColumn] into grp
                                                   select new { GroupName = grp.Key };

                                        //기본 컬럼 사용
                                        foreach (var row in list)
                                        {
                                            // One target row per distinct base value. Because of
                                            // the grouping, no duplicate primary key is added.
                                            DataRow dataRow = targetTable.NewRow();
                                            dataRow[sbData.BaseColumn] = row.GroupName;
                                            targetTable.Rows.Add(dataRow);
                                        }

                                        string[] keyList = new string[] { sbData.BaseColumn };

                                        if (sbData.DataColumn != null && sourceTable.Columns.Contains(sbData.DataColumn))
                                        {
                                            if (sbData.BaseColumn.Equals(sbData.SeriesColumn))
                                            {
                                                //단일단계 구성
                                                foreach (DataRow sourceRow in sourceTable.Rows)
                                                {
                                                    // Find uses the base-column primary key set in
                                                    // SetElementColumn. Each source row lands on the row
                                                    // for its base value, and a later source row with
                                                    // the same base overwrites the earlier value.
                                                    DataRow row = targetTable.Rows.Find(keyList.Select(c => sourceRow[c]).ToArray());
                                                    row[sbData.DataColumn] = sourceRow[sbData.DataColumn];
                                                }
                                            }
                                            else
                                            {
                                                //계층구조 사용
                                                foreach (DataRow sourceRow in sourceTable.Rows)
                                                {
                                                    //DataKeys를 이용 Base컬럼에 대한 Data입력 행 검색 후 데이터 설정
                                                    DataRow dataRow = targetTable.Rows.Find(keyList.Select(c => sourceRow[c]).ToArray());
                                                    // The series value names the target column. For
                                                    // example, a row with base "Mon", series "A" and
                                                    // value 5 sets column A to 5 in row "Mon".
                                                    dataRow[sourceRow[sbData.SeriesColumn].ToString()] = sourceRow[sbData.DataColumn];
                                                }
                                            }
                                        }
                                    }
                                }

                                break;
                            //첫행 Column - BASE , 첫행 Column - Value            단일
                            //각행 BASE , 각행 Value                              단일
                            case DATA_TYPE.PieChart:
                                if (sbData.IsSingleColumn)
                                {
                                    if (sbData.BaseColumn != null && sbData.DataColumn != null)
                                    {
                                        // Single-column pie charts copy base and value from every
                                        // source row. A column missing from the source leaves that
                                        // cell empty.
                                        foreach (DataRow sourceRow in sourceTable.Rows)
                                        {
                                            DataRow dataRow = targetTable.NewRow();
                                            if (sourceTable.Columns.Contains(sbData.BaseColumn))
                                            {
                                                dataRow[sbData.BaseColumn] = sourceRow[sbData.BaseColumn];
                                            }
                                            if (sourceTable.Columns.Contains(sbData.DataColumn))
                                            {
                                                dataRow[sbData.DataColumn] = sourceRow[sbData.DataColumn];
                                            }
                                            targetTable.Rows.Add(dataRow);
                                        }
                                    }
                                }
                                else
                                {
                                    //Series는 Item명 배열 으로 작성됨 필요
                                    if (sourceTable.Rows.Count > 0 && sbData.SeriesColumn != null)
                                    {
                                        //콤마를 기준으로 Column 이벤트을 분할하고 해당 단어가 Column명으로 존재하면 추가한다.
                                        //Base 컬럼을 명시적으로 지정이 불가하므로(자동으로 Series 에 의존적으로 설정됨) Column 명으로부터 추출한 base를 사용
                                        string[] itemList = sbData.SeriesColumn.Split(',');
                                        // Only the first source row supplies values. Each listed
                                        // name becomes a BASE row. Names are not trimmed here, so
                                        // "A, B" yields " B", which matches no column and leaves
                                        // VALUE empty.
                                        for (int i = 0; i < itemList.Length; i++)
                                        {
                                            DataRow dataRow = targetTable.NewRow();
                                            dataRow["BASE"] = itemList[i];

                                            if (sourceTable.Columns.Contains(itemList[i]))
                                            {
                                                dataRow["VALUE"] = sourceTable.Rows[0][itemList[i]];
                                            }

                                            targetTable.Rows.Add(dataRow);
                                        }
                                    }
                                }
                                break;
                            //            Min/Max                                 단일
                            case DATA_TYPE.SingleColumnData:
                                if (sourceTable.Rows.Count > 0 && sbData.DataColumn != null)
                                {
                                    DataRow dataRow = targetTable.NewRow();
                                    if (sourceTable.Columns.Contains(sbData.DataColumn))
                                    {
                                        // Only the first row's data column is used. A missing
                                        // column still adds a row with VALUE empty.
                                        dataRow["VALUE"] = sourceTable.Rows[0][sbData.DataColumn];
                                    }
                                    targetTable.Rows.Add(dataRow);
                                }

                                break;
                            //첫행 Column-Base, 첫행 Column -Data         단일
                            case DATA_TYPE.SingleRowData:
                                if (sourceTable.Rows.Count > 0 && sbData.BaseColumn != null && sbData.DataColumn != null)
                                {
                                    DataRow dataRow = targetTable.NewRow();
                                    if (sourceTable.Columns.Contains(sbData.BaseColumn))
                                    {
                                        // BASE and VALUE come from the first row only.
                                        dataRow["BASE"] = sourceTable.Rows[0][sbData.BaseColumn];
                                    }

                                    if (sourceTable.Columns.Contains(sbData.DataColumn))
                                    {
                                        dataRow["VALUE"] = sourceTable.Rows[0][sbData.DataColumn];
                                    }
                                    targetTable.Rows.Add(dataRow);
                                }

                                break;
                            //            문구                                    단일
                            case DATA_TYPE.Event:
                                if (sourceTable.Rows.Count > 0 && sbData.EventMsg != null)
                                {
                                    // Matches bracketed word tokens such as [HOST] in the message
                                    // template. Each token whose name is a source column is
                                    // replaced by that row's value, and other tokens stay as
                                    // written.
                                    string patternString = "(\\[\\w+\\]+)";
                                    string eventMsg = "";
                                    string targetColumnName = "";

                                    foreach (DataRow sourceRow in sourceTable.Rows)
                                    {
                                        // The template is reset for each row so that substitutions
                                        // from one row do not carry into the next.
                                        eventMsg = sbData.EventMsg;

                                        MatchCollection matches = Regex.Matches(sbData.EventMsg, patternString, RegexOptions.IgnoreCase);

                                        foreach (System.Text.RegularExpressions.Match match in matches)
                                        {
                                            targetColumnName = match.Value.Replace("[", "").Replace("]", "");

                                            if (sourceTable.Columns.Contains(targetColumnName))
                                            {
                                                eventMsg = eventMsg.Replace("[" + targetColumnName + "]", sourceRow[targetColumnName].ToString());
                                            }
                                        }

                                        //call back 함수의 데이터셋에 정의된 Severity값
                                        string aliasColumn = null;

                                        if(sbData.DatasetID != null)
                                        {
                                            // The alias for the dataset's Severity column is
                                            // looked up once per row. If no alias is found,
                                            // SEVERITY is left null.
                                            aliasColumn = DatasetDataManager.GetEventColumnsMapAliasColumn(datasetObj, "Severity");
                                        }

                                        DataRow targetRow = targetTable.NewRow();
                                        targetRow["VALUE"] = eventMsg;
                                        targetRow["SEVERITY"] = aliasColumn != null ? sourceRow[aliasColumn].ToString() : null;

                                        targetTable.Rows.Add(targetRow);
                                    }
                                }
                                break;
                            default:
                                // Unknown types copy rows as they are, matching the column copy in
                                // SetElementColumn.
                                foreach (DataRow row in sourceTable.Rows)
                                {
                                    targetTable.ImportRow(row);
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogManager.WriteException(exception);
                result = false;
            }

            return result;
        }

        #endregion
        /// <summary>
        /// DataFilter를 이용한 sql 생성
        /// </summary>
        /// <param name="dataFilters">datafilter</param>
        /// <param name="dataColumns">datacolumn</param>
        /// <returns>filter sql</returns>
        public static string GetElementDataFilter(System.Collections.ObjectModel.Collection<DataFilter> dataFilters, Dictionary<string, DataMap> dataColumns)
        {
            // Builds one DataTable filter expression from the filters in order. A null or empty
            // collection gives null, which GetElementFilteredTable treats as no filter.
            string retVal = null;

            if (dataFilters == null)
            {
                retVal = null;
            }
            else
            {
                if (dataFilters.Count > 0)
                {
                    StringBuilder dataFilterText = new StringBuilder();
                    int count = 0;
                    foreach (DataFilter dataFilter in dataFilters)
                    {
                        // A filter whose name matches no map Value is formatted as a string. The
                        // first map whose Value equals the filter name supplies the type.
                        string dataType = "System.String";
                        foreach (var sourceKey in dataColumns.Keys)
                        {
                            if (dataColumns[sourceKey].Value.Equals(dataFilter.Name))
                            {
                                dataType = dataColumns[sourceKey].DataType;
                                break;
                            }
                        }

                        string filterText = DataHelper.GetDataFilterString(dataFilter, DataHelper.GetDataMapDataType(dataType));
                        if (count == 0)
                        {
                            // The first condition has no preceding term, so its leading connector
                            // word is stripped to keep the expression from starting with a
                            // connective.
                            filterText = Regex.Replace(filterText, @"^\s*(And|Or)\b", "");
                        }

                        // Later conditions are appended with their connector text as produced by
                        // GetDataFilterString.
                        dataFilterText.Append(filterText);

                        count++;
                    }

                    retVal = dataFilterText.ToString();
                }
                else
                {
                    retVal = null;
                }
            }

            return retVal;
        }

        #region [DataType]
        /// <summary>
        /// Element에 정의된 데이터 처리 방법
        /// </summary>
        public enum DATA_TYPE
        {
            /// <summary>
            /// 일반 데이터 처리
            /// </summary>
            General,
            /// <summary>
            /// Chart 데이터 처리
            /// </summary>
            Chart,
            /// <summary>
            /// PieChart 데이터 처리
            /// </summary>
            PieChart,
            /// <summary>
            /// 단일 컬럼 데이터 처리 (Min,Max값 표현)
            /// </summary>
            SingleColumnData,
            /// <summary>
            /// 단일 행 데이터 처리
            /// </summary>
            SingleRowData,
            /// <summary>
            /// 이벤트 데이터 처리
            /// </summary>
            Event
        }
        #endregion

        #endregion
    }
}
