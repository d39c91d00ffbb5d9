/*
 * Provides a static front end over the in-memory configuration DataSet that DBHelper.DB holds,
 * covering adapters, datasets, views, templates, users, view maps, tags and switch views. Read
 * methods query tables of DB named after CONFIG_TYPE members with LINQ to DataSet, then reshape
 * the rows into new display DataTables, turning stored codes into names through CodeManager. Write
 * methods stamp audit fields and pass items to DBHelper's create, update or delete calls, and some
 * then cascade to view maps or local tag rows. The static TemporaryObjects dictionary keeps one
 * item per CONFIG_TYPE outside DBHelper, and GetObject returns it for the ID "TemporaryObjectID".
 * Many methods catch exceptions, log them and return null, false or a failed DBReturnData rather
 * than throwing.
 */
using System.Collections;
using System.Linq;
using System;
using System.Data;
using System.Collections.Generic;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.Biz.ConfigDB;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.Framework.Logging;
using com.JALSAVAN.SB.Biz.Image;
using com.JALSAVAN.SB.Biz.Com;

namespace com.JALSAVAN.SB.UI.Common
{
    /// <summary>
    /// 系统配置数据库管理类.
    /// </summary>
    public class ConfigDBManager
   {
        /// <summary>
        /// Runs once before the class is first used, so TemporaryObjects starts as an empty
        /// dictionary. It is null afterwards only if a caller assigns null through the public
        /// setter, and every temporary-object method below would then throw.
        /// </summary>
        static ConfigDBManager()
        {
            TemporaryObjects = new Dictionary<CONFIG_TYPE, IConfigItem>();
        }

        #region Properties

        #region DB
        /// <summary>
        /// 获取和设置内存中的数据库表的DataSet对象。
        /// </summary>
        /// <value>内存中的数据库表的DataSet对象.</value>
        /// <remarks>刷新配置数据库后，可以重新初始化此DataSet对象。请通过ConfigDBManager.DB.Tables.['表名称']来查询数据库表内容</remarks>
        public static DataSet DB
        {
            // Both accessors forward to DBHelper.DB, so this class keeps no copy of its own.
            // Assigning a new DataSet here replaces it for every DBHelper caller, and every query
            // below reads whichever DataSet is current when it runs. Each table is looked up by
            // the string form of a CONFIG_TYPE member, so table names must equal the enum names.
            get { return SB.Biz.ConfigDB.DBHelper.DB; }
            set { SB.Biz.ConfigDB.DBHelper.DB = value; }
        }
        #endregion
        #region TemporaryObjects
        /// <summary>
        /// 获取和设置保存在内存中的临时对象。
        /// </summary>
        /// <value>保存在内存中的临时对象的对象集合.</value>
        public static Dictionary<CONFIG_TYPE, IConfigItem> TemporaryObjects { get; set; }
        #endregion

        #endregion
        #region 数据库处理相关方法
        /// <summary>
        /// 加载服务器的DB配置数据.
        /// </summary>
        public static void Load()
        {
            try
            {
                // Walks every name of CONFIG_TYPE and parses it back to its enum value, so each
                // enum name leads to one load call.
                foreach (string configType in Enum.GetNames(typeof(CONFIG_TYPE)))
                {
                    CONFIG_TYPE type = (CONFIG_TYPE)Enum.Parse(typeof(CONFIG_TYPE), configType);

                    // 排除加载配置组
                    if (type.Equals(CONFIG_TYPE.SwitchView)) continue;

                    // SwitchView is skipped by the check above. Its data is read and written per
                    // user through GetSwitchViewConfig and SetSwitchViewConfig with
                    // LoginData.UserID instead of being loaded here.
                    Load(type);
                }
            }
            catch (Exception ex)
            {
                // The single-type Load logs and swallows its own failures, so this catch only sees
                // errors from the enum walk itself. As a result, one type that fails to load does
                // not stop the remaining types from loading.
                LogManager.WriteException(ex);
            }
        }

        /// <summary>
        /// 加载服务器的DB配置数据.
        /// </summary>
        /// <param name="configType">要加载的配置项目类型</param>
        public static void Load(CONFIG_TYPE configType)
        {
            try
            {
                // Hands one type to the BackAppManager instance. A failure is only logged, so the
                // caller gets no signal that the matching table in DB may be stale or missing.
                BackAppManager.GetInstance().LoadConfigItem(configType);
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
        }
        #endregion

        #region Adapter处理相关方法
        /// <summary>
        /// 获取Adapter列表.
        /// </summary>
        /// <param name="isContainInternal">是否包含内部制品[false:不包含,true:包含]</param>
        public static DataTable GetAdapterList(Boolean isContainInternal = true)
        {
            // retValue stays null only if creating the DataTable throws. A missing Adapter table,
            // or a row that fails inside the query, still returns the column schema plus any rows
            // already added before the exception.
            DataTable retValue = null;
            try
            {
                // The nine columns must keep the same order as the object[] built by the query
                // below, because Rows.Add maps array items to columns by position. Reordering one
                // side without the other moves values into the wrong columns.
                retValue = new DataTable();
                retValue.Columns.Add("Name", typeof(String));
                retValue.Columns.Add("Description", typeof(String));
                retValue.Columns.Add("AdapterType", typeof(String));
                retValue.Columns.Add("Item", typeof(String));
                retValue.Columns.Add("ID", typeof(String));
                retValue.Columns.Add("DBMSType", typeof(String));
                retValue.Columns.Add("WEBType", typeof(String));
                retValue.Columns.Add("Type", typeof(String));
                retValue.Columns.Add("AdapterTypeID", typeof(String));
                EnumerableRowCollection<DataRow> AdapterList = DB.Tables[CONFIG_TYPE.Adapter.ToString()].AsEnumerable();

                // With isContainInternal true, every adapter passes the filter. With false, a row
                // is dropped only when AdapterType is "DBMS" and DBMSType is "INTERNAL": (DBMS,
                // INTERNAL) is left out, while (DBMS, X) and (WEB, anything) are kept. AdapterType
                // gets its ADAPTER_TYPE display name and AdapterTypeID keeps the raw code. Item
                // and Type both hold DBMSType for DBMS adapters and WebType for all others. A row
                // with a null AdapterType throws in the projection.
                var o = from row1 in AdapterList
                        where isContainInternal ||
                        !isContainInternal && (!row1.Field<string>("AdapterType").Equals("DBMS")
                        || (row1.Field<string>("AdapterType").Equals("DBMS") && !row1.Field<string>("DBMSType").Equals("INTERNAL")))
                        orderby row1.Field<string>("Name")
                        select new object[]{
                        row1.Field<string>("Name"),
                        row1.Field<string>("Description"),
                        CodeManager.GetCodeName("ADAPTER_TYPE",row1.Field<string>("AdapterType")),
                        (row1.Field<string>("AdapterType").Equals("DBMS")) ? row1.Field<string>("DBMSType") : row1.Field<string>("WebType"),
                        row1.Field<string>("ID"),
                        row1.Field<string>("DBMSType"),
                        row1.Field<string>("WebType"),
                        // 타입
                        (row1.Field<string>("AdapterType").Equals("DBMS")) ? row1.Field<string>("DBMSType") : row1.Field<string>("WebType"),
                        row1.Field<string>("AdapterType")
                        };

                // The query is deferred, so filtering, sorting by Name and the CodeManager lookups
                // all run during this loop. Any exception they raise surfaces here, after earlier
                // rows have already been added.
                foreach (object[] item in o)
                {
                    retValue.Rows.Add(item);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
            return retValue;
        }
        /// <summary>
        /// 获取指定Adapter详细信息.
        /// </summary>
        /// <param name="adapterID">Adapter ID.</param>
        public static DataTable GetAdapterDetail(String adapterID)
        {
            DataTable retValue = null;
            DataSet dsData = null;
            try
            {
                // Passes true as the third argument, where GetDataSetOfConfigObject passes false.
                // The first table of the result is expected to hold the adapter in its first row.
                dsData = SB.Biz.ConfigDB.DBHelper.GetItemDataSet(CONFIG_TYPE.Adapter, adapterID, true);
                // A null DataSet returns early. The finally block still runs but has nothing to
                // dispose.
                if (dsData == null) return null;

                // The table is copied so that the result stays usable after dsData is disposed in
                // the finally block.
                retValue = dsData.Tables[0].Copy();

                // Called on the copy for its side effect; it returns nothing that is used here.
                SBDataHelper.AdapterSubTypeMerge(retValue);

                // Only row 0 has its AdapterType replaced by the code name, so this table no
                // longer holds the raw code. If the table is empty, Rows[0] throws
                // IndexOutOfRangeException; the exception is logged and the copy is still
                // returned.
                retValue.Rows[0]["AdapterType"] = CodeManager.GetCodeName("ADAPTER_TYPE", retValue.Rows[0]["AdapterType"].ToString());
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
            finally
            {
                if (dsData != null) dsData.Dispose();
                dsData = null;
            }
            return retValue;
        }
        #endregion

        #region Tag处理相关方法
        /// <summary>
        /// 获取指定类型Object的Tag宜树形结构最终节点的信息.
        /// </summary>
        /// <param name="configType">数据库类型</param>
        public static DataTable GetTagTree(CONFIG_TYPE configType)
        {
            System.Data.DataTable retValue = null;
            try
            {
                // Builds a two-level tree shape: GroupID/GroupTitle for the parent and
                // NodeID/NodeTitle for the leaf.
                retValue = new DataTable();
                retValue.Columns.Add("GroupID", typeof(String));
                retValue.Columns.Add("GroupTitle", typeof(String));
                retValue.Columns.Add("NodeID", typeof(String));
                retValue.Columns.Add("NodeTitle", typeof(String));
                // DataTable.Select filters with a string expression, and the quoted literal is an
                // enum name. The matching rows are then grouped by Name, which gives one group per
                // distinct tag name.
                IEnumerable<IGrouping<String, DataRow>> NodeList = DB.Tables[CONFIG_TYPE.Tag.ToString()].Select("ConfigType='" + configType.ToString() + "'").GroupBy(p => p.Field<string>("Name"));

                // Each tag name becomes one leaf under a single fixed group with ID "0" and title
                // "All". For example, Tag rows named A, A and B give two rows, A and B, both with
                // GroupID "0". GroupBy keeps the order of first appearance in the Tag table.
                foreach (IGrouping<String, DataRow> item in NodeList)
                {
                    DataRow newRow = retValue.NewRow();
                    newRow["GroupID"] = "0";
                    newRow["GroupTitle"] = "All";
                    newRow["NodeID"] = item.Key;
                    newRow["NodeTitle"] = item.Key;
                    retValue.Rows.Add(newRow);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
            return retValue;
        }

        /// <summary>
        /// 获取指定Tag中某类型对象列表.
        /// </summary>
        /// <param name="configType">数据库类型[Adapter, Dataset, View]</param>
        /// <param name="tagName">标签.</param>
        public static DataTable GetConfigDataTableByTag(CONFIG_TYPE configType, string tagName)
        {
            // Returns the rows of the type's own table whose IDs a tag lists, copied with that
            // table's full schema rather than a display schema.
            System.Data.DataTable retValue = null;
            try
            {
                retValue = null;

                EnumerableRowCollection<DataRow> TagList = DB.Tables[CONFIG_TYPE.Tag.ToString()].AsEnumerable();

                // Collects the Value of every Tag row for this type whose Name equals tagName.
                // Each Value is later compared whole against item IDs and is not split on commas,
                // unlike GetTagListByObject.
                var TagData = from row in TagList
                              where row.Field<string>("ConfigType").Equals(configType.ToString()) && row.Field<string>("Name").Equals(tagName)
                              select row.Field<string>("Value");
                String[] configIDs = TagData.ToArray();

                EnumerableRowCollection<DataRow> ContainerList = DB.Tables[configType.ToString()].AsEnumerable();
                // A null tagName returns every row of the type's table, because the first test
                // short-circuits. Otherwise only rows whose ID is in configIDs pass. ToArray does
                // not return null, so the null check on configIDs does not filter anything.
                EnumerableRowCollection<DataRow> GetData = from row1 in ContainerList
                                                           where tagName == null || (configIDs != null && configIDs.Contains(row1.Field<string>("ID")))
                                                           select row1;

                // When nothing matches, the method returns null rather than an empty table,
                // because CopyToDataTable throws on an empty sequence. Count and CopyToDataTable
                // each run the deferred query again.
                if (GetData.Count() > 0)
                {
                    retValue = GetData.CopyToDataTable();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
            return retValue;
        }
        #endregion

        #region Dataset 处理相关方法
        /// <summary>
        /// 获取Dataset列表.
        /// </summary>
        /// <param name="tagName">标签名称.</param>
        public static DataTable GetDatasetList(String tagName)
        {
            DataTable retValue = null;
            try
            {
                retValue = null;

                EnumerableRowCollection<DataRow> TagList = DB.Tables[CONFIG_TYPE.Tag.ToString()].AsEnumerable();
                var TagData = from row in TagList
                              where row.Field<string>("ConfigType").Equals(CONFIG_TYPE.Dataset.ToString()) && row.Field<string>("Name").Equals(tagName)
                              select row.Field<string>("Value");

                // datasetIDs stays null when the tag has no entries. With a non-null tagName, the
                // filter below then rejects every dataset, so the result is an empty table with
                // columns rather than null.
                string[] datasetIDs = null;
                if (TagData.Count() > 0)
                {
                    datasetIDs = TagData.ToArray();
                }

                // The column order matches the object[] below. DatasetType holds the DATASET_TYPE
                // display name, AdapterType holds the raw adapter code, and AdapterItem holds the
                // adapter's DBMSType or WebType.
                retValue = new DataTable();
                retValue.Columns.Add("Name", typeof(String));
                retValue.Columns.Add("Description", typeof(String));
                // 수집유형(표시용)
                retValue.Columns.Add("DatasetType", typeof(String));
                retValue.Columns.Add("Interval", typeof(String));
                retValue.Columns.Add("AdapterName", typeof(String));
                retValue.Columns.Add("ID", typeof(String));
                retValue.Columns.Add("AdapterID", typeof(String));
                // 수집유형
                retValue.Columns.Add("AdapterType", typeof(String));
                // 수집하부유형
                retValue.Columns.Add("AdapterItem", typeof(String));

                EnumerableRowCollection<DataRow> DatasetList = DB.Tables[CONFIG_TYPE.Dataset.ToString()].AsEnumerable();
                EnumerableRowCollection<DataRow> AdapterList = DB.Tables[CONFIG_TYPE.Adapter.ToString()].AsEnumerable();

                // This is a left outer join (join…into plus DefaultIfEmpty). A dataset whose
                // AdapterID matches no adapter still appears, with row2 null, so its three adapter
                // columns stay null. A dataset matching several adapter rows with the same ID
                // appears once per match.
                var AdapterJoinedList = from row1 in DatasetList
                                        join adapterRow in AdapterList
                                        on row1.Field<string>("AdapterID") equals adapterRow.Field<string>("ID") into JoinData
                                        from row2 in JoinData.DefaultIfEmpty()
                                        select new { row1, row2 };

                // Filters, sorts by dataset Name, then projects. For example, if tag T lists d1
                // and d3 and the datasets are d1, d2 and d3, only d1 and d3 are returned, in Name
                // order. AdapterItem takes DBMSType only when the adapter's AdapterType is exactly
                // "DBMS" and WebType otherwise.
                var QueryData = from c in AdapterJoinedList
                                where tagName == null || (datasetIDs != null && datasetIDs.Contains(c.row1.Field<string>("ID")))
                                orderby c.row1.Field<string>("Name")
                                select new object[]{
                                     c.row1.Field<string>("Name"),
                                     c.row1.Field<string>("Description"),
                                     CodeManager.GetCodeName("DATASET_TYPE",c.row1.Field<string>("DatasetType")),
                                     c.row1.Field<string>("Interval"),
                                     c.row2 == null ? null : c.row2.Field<string>("Name"),
                                     c.row1.Field<string>("ID"),
                                     c.row1.Field<string>("AdapterID"),
                                     c.row2 == null ? null: c.row2.Field<string>("AdapterType"),
                                     c.row2 == null ? null : (c.row2.Field<string>("AdapterType").Equals("DBMS") ? c.row2.Field<string>("DBMSType") : c.row2.Field<string>("WebType"))
                                };

                foreach (object[] item in QueryData)
                {
                    retValue.Rows.Add(item);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
            return retValue;
        }
        /// <summary>
        /// 获取Dataset详细信息.
        /// </summary>
        /// <param name="datasetID">Dataset ID.</param>
        public static DataTable GetDatasetDetail(String datasetID)
        {
            DataTable retValue = null;
            DataSet dsDataset = null;
            DataSet dsAdapter = null;
            try
            {
                // The adapter is fetched next by the AdapterID in the dataset's first row. If the
                // dataset table is empty, that lookup throws before retValue is created, so the
                // method logs the exception and returns null.
                dsDataset = SB.Biz.ConfigDB.DBHelper.GetItemDataSet(CONFIG_TYPE.Dataset, datasetID, true);
                if (dsDataset == null) return null;
                dsAdapter = SB.Biz.ConfigDB.DBHelper.GetItemDataSet(CONFIG_TYPE.Adapter, dsDataset.Tables[0].Rows[0]["AdapterID"].ToString(), true);

                // There are 23 columns. Both branches below build arrays of exactly this length
                // and order, so any column added here must be added at the same position in both
                // arrays.
                retValue = new DataTable();
                retValue.Columns.Add("ID", typeof(String));
                retValue.Columns.Add("AdapterID", typeof(String));
                retValue.Columns.Add("DatasetType", typeof(String));
                retValue.Columns.Add("DatasetTypeDisplay", typeof(String));
                retValue.Columns.Add("Name", typeof(String));
                retValue.Columns.Add("Description", typeof(String));
                retValue.Columns.Add("AdapterName", typeof(String));
                retValue.Columns.Add("AdapterType", typeof(String));
                retValue.Columns.Add("AdapterItem", typeof(String));
                retValue.Columns.Add("Host", typeof(String));
                retValue.Columns.Add("Database", typeof(String));
                retValue.Columns.Add("Source", typeof(String));
                retValue.Columns.Add("Url", typeof(String));
                retValue.Columns.Add("OID", typeof(String));
                retValue.Columns.Add("SendData", typeof(String));
                retValue.Columns.Add("Interval", typeof(String));
                retValue.Columns.Add("MaxInterval", typeof(String));
                retValue.Columns.Add("Cumulation", typeof(String));
                retValue.Columns.Add("SeverityColumn", typeof(String));
                retValue.Columns.Add("StatusColumn", typeof(String));
                retValue.Columns.Add("AgentAddress", typeof(String));
                retValue.Columns.Add("AgentPort", typeof(String));
                retValue.Columns.Add("AdapterTypeID", typeof(String));

                // With an adapter, values from both item tables are merged. Each Columns.Contains
                // guard turns a field that one kind of item lacks into null instead of the
                // ArgumentException Field would throw. AdapterType gets the ADAPTER_TYPE display
                // name and AdapterTypeID the raw code. AdapterItem is DBMSType for "DBMS", WebType
                // for "WEB", and the literal "SNMP" for any other type.
                if (dsAdapter != null)
                {
                    // The inner query group-joins the dataset rows to the adapter rows by
                    // AdapterID and the outer from flattens them with DefaultIfEmpty. A dataset
                    // row whose AdapterID is not found in the adapter table still yields one row,
                    // with every adapter-derived value null.
                    var QueryData = from c in (from row1 in dsDataset.Tables[0].AsEnumerable()
                                               join row2 in dsAdapter.Tables[0].AsEnumerable()
                                               on row1.Field<string>("AdapterID") equals row2.Field<string>("ID") into JoinData
                                               select new { row1, JoinData })
                                    from row2 in c.JoinData.DefaultIfEmpty()
                                    select new object[]{
                                    c.row1.Field<string>("ID"),
                                    c.row1.Field<string>("AdapterID"),
                                    c.row1.Field<string>("DatasetType"),
                                    CodeManager.GetCodeName("DATASET_TYPE",c.row1.Field<string>("DatasetType")),
                                    c.row1.Field<string>("Name"),
                                    c.row1.Field<string>("Description"),
                                    row2 == null ? null : row2.Field<string>("Name"),
                                    row2 == null ? null : CodeManager.GetCodeName("ADAPTER_TYPE",row2.Field<string>("AdapterType")),
                                    row2 == null ? null : (row2.Field<string>("AdapterType").Equals("DBMS") ? row2.Field<string>("DBMSType") : (row2.Field<string>("AdapterType").Equals("WEB")) ? row2.Field<string>("WebType") : "SNMP"),
                                    row2 == null ? null : (dsAdapter.Tables[0].Columns.Contains("Host") ? row2.Field<string>("Host"): null),
                                    row2 == null ? null : (dsAdapter.Tables[0].Columns.Contains("Database") ? row2.Field<string>("Database"): null),
                                    dsDataset.Tables[0].Columns.Contains("Source") ? c.row1.Field<string>("Source"): null,
                                    row2 == null ? null : (dsAdapter.Tables[0].Columns.Contains("Url") ? row2.Field<string>("Url"): null),
                                    dsDataset.Tables[0].Columns.Contains("OID") ? c.row1.Field<string>("OID"): null,
                                    dsDataset.Tables[0].Columns.Contains("SendData") ? c.row1.Field<string>("SendData"): null,
                                    c.row1.Field<string>("Interval"),
                                    dsDataset.Tables[0].Columns.Contains("MaxInterval") ? c.row1.Field<string>("MaxInterval"): null,
                                    dsDataset.Tables[0].Columns.Contains("Cumulation") ? c.row1.Field<string>("Cumulation"): null,
                                    dsDataset.Tables[0].Columns.Contains("SeverityColumn") ? c.row1.Field<string>("SeverityColumn"): null,
                                    dsDataset.Tables[0].Columns.Contains("StatusColumn") ? c.row1.Field<string>("StatusColumn"): null,
                                    row2 == null ? null : (dsAdapter.Tables[0].Columns.Contains("AgentAddress") ? row2.Field<string>("AgentAddress"): null),
                                    row2 == null ? null : (dsAdapter.Tables[0].Columns.Contains("AgentPort") ? row2.Field<string>("AgentPort"): null),
                                    row2 == null ? null : row2.Field<string>("AdapterType")
                                    };

                    foreach (object[] item in QueryData)
                    {
                        retValue.Rows.Add(item);
                    }
                }
                else
                {
                    // Without an adapter DataSet, only dataset fields are filled. The adapter
                    // slots, Url and OID are null, while Source and SendData are still read when
                    // their columns exist.
                    EnumerableRowCollection<DataRow> DatasetList = dsDataset.Tables[0].AsEnumerable();

                    var QueryData = from row1 in DatasetList
                                    select new object[]{
                                    row1.Field<string>("ID"),
                                    row1.Field<string>("AdapterID"),
                                    row1.Field<string>("DatasetType"),
                                    CodeManager.GetCodeName("DATASET_TYPE",row1.Field<string>("DatasetType")),
                                    row1.Field<string>("Name"),
                                    row1.Field<string>("Description"),
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    dsDataset.Tables[0].Columns.Contains("Source") ? row1.Field<string>("Source"): null,
                                    null,
                                    null,
                                    dsDataset.Tables[0].Columns.Contains("SendData") ? row1.Field<string>("SendData"): null,
                                    row1.Field<string>("Interval"),
                                    dsDataset.Tables[0].Columns.Contains("MaxInterval") ? row1.Field<string>("MaxInterval"): null,
                                    dsDataset.Tables[0].Columns.Contains("Cumulation") ? row1.Field<string>("Cumulation"): null,
                                    dsDataset.Tables[0].Columns.Contains("SeverityColumn") ? row1.Field<string>("SeverityColumn"): null,
                                    dsDataset.Tables[0].Columns.Contains("StatusColumn") ? row1.Field<string>("StatusColumn"): null,
                                    null,
                                    null,
                                    null
                                    };

                    foreach (object[] item in QueryData)
                    {
                        retValue.Rows.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
            finally
            {
                // Both DataSets are disposed on every path, including the early return after the
                // first null check. retValue is a separate table built from copied values, so
                // disposing them leaves it intact.
                if (dsDataset != null) dsDataset.Dispose();
                dsDataset = null;
                if (dsAdapter != null)
                {
                    dsAdapter.Dispose();
                    dsAdapter = null;
                }
            }
            return retValue;
        }

        /// <summary>
        /// 获取Dataset的列映射中Table中所有Fields.
        /// </summary>
        public static DataTable GetDatasetDetailColumnMap(String datasetID)
        {
            DataTable retValue = null;
            try
            {
                // Returns a copy of the "DataColumns" table from the dataset item, or null when
                // the item or that table is absent.
                retValue = GetDataTablePropertyCollection(CONFIG_TYPE.Dataset, datasetID, "DataColumns");
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
            return retValue;
        }

        /// <summary>
        /// 获取Dataset的列映射中Event列信息.
        /// </summary>
        public static DataTable GetDatasetDetailEventColumn(String datasetID)
        {
            DataTable retValue = null;
            try
            {
                // Reads the same "DataColumns" table, unfiltered, so for a given ID it returns the
                // same content as GetDatasetDetailColumnMap.
                retValue = GetDataTablePropertyCollection(CONFIG_TYPE.Dataset, datasetID, "DataColumns");
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
            return retValue;
        }

        /// <summary>
        /// 获取Dataset的严重性对应值.
        /// </summary>
        public static DataTable GetDatasetDetailSeverityValue(String datasetID)
        {
            DataTable retValue = null;
            try
            {
                // Returns a copy of the item's "SeverityValue" table, or null when the item or
                // that table is absent.
                retValue = GetDataTablePropertyCollection(CONFIG_TYPE.Dataset, datasetID, "SeverityValue");
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
            return retValue;
        }

        /// <summary>
        /// 获取Dataset的状态对应值.
        /// </summary>
        public static DataTable GetDatasetDetailStatusValue(String datasetID)
        {
            DataTable retValue = null;
            try
            {
                // Returns a copy of the item's "StatusValue" table, or null when the item or that
                // table is absent.
                retValue = GetDataTablePropertyCollection(CONFIG_TYPE.Dataset, datasetID, "StatusValue");
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
            return retValue;

        }
        #endregion

        #region View处理相关方法
        /// <summary>
        /// 获取View列表.
        /// </summary>
        /// <param name="userID">Object's ID value.</param>
        public static DataTable GetViewList(String userID)
        {
            DataTable retValue = null;

            String userRole = null;
            // Map rows whose User equals this literal grant the view to every user in the filter
            // below. GetUserList and SetViewMapByUser compare against the same literal, so all
            // three must change together.
            String userEveryoneID = "90";

            try
            {
                EnumerableRowCollection<DataRow> UserList = DB.Tables[CONFIG_TYPE.User.ToString()].AsEnumerable();
                var UserData = from row in UserList
                               where row.Field<string>("ID").Equals(userID)
                               select row;

                // An unknown userID returns null rather than an empty table. Count runs the query
                // once and First runs it again.
                if (UserData.Count() == 0)
                {
                    return null;
                }

                // UserRole is stored as text. The filter below parses it with Convert.ToInt32, so
                // a non-numeric role throws during the result loop, and the catch returns whatever
                // rows were added by then.
                userRole = UserData.First()["UserRole"].ToString();

                retValue = new DataTable();
                retValue.Columns.Add("ID", typeof(String));
                retValue.Columns.Add("Name", typeof(String));
                retValue.Columns.Add("Creator", typeof(String));
                // Making ID the primary key lets Rows.Contains in the final loop detect a view
                // that has already been added.
                retValue.PrimaryKey = new DataColumn[] { retValue.Columns["ID"] };

                EnumerableRowCollection<DataRow> ViewList = DB.Tables[CONFIG_TYPE.View.ToString()].AsEnumerable();
                EnumerableRowCollection<DataRow> ViewMapList = DB.Tables[CONFIG_TYPE.ViewMap.ToString()].AsEnumerable();

                // This inner join keeps only map rows whose View exists in the View table, so maps
                // that point at view IDs absent from that table are ignored.
                var ValidViewMapList = from mRow1 in ViewMapList
                                       join mRow2 in ViewList
                                       on mRow1.Field<string>("View") equals mRow2.Field<string>("ID")
                                       select mRow1;

                // This is a left outer join. Each view pairs with each of its valid map rows, or
                // once with null when it has none, so a view mapped to three users produces three
                // pairs.
                var ViewJoinedList = from vRow1 in ViewList
                                     join mapRow in ValidViewMapList
                                     on vRow1.Field<string>("ID") equals mapRow.Field<string>("View") into JoinData
                                     from vRow2 in JoinData.DefaultIfEmpty()
                                     select new { vRow1, vRow2 };
                // A pair is kept when the user's role equals USER_ROLE.ADMIN, when the user
                // created the view, or when the map row names this user or the "90" ID. For
                // example, for user u7 and view v1 created by u2 with maps (v1,u3) and (v1,90):
                // the u3 pair fails and the 90 pair passes, so v1 is listed.
                var QueryData = from c in ViewJoinedList where
                                    Convert.ToInt32(userRole) == Convert.ToInt32(USER_ROLE.ADMIN)
                                    || (c.vRow1.Field<string>("Creator").Equals(userID)) || (c.vRow2 != null && (c.vRow2.Field<string>("User").Equals(userID) || c.vRow2.Field<string>("User").Equals(userEveryoneID)))
                                orderby c.vRow1.Field<string>("Name")
                                select new object[]{
                                    c.vRow1.Field<string>("ID"),
                                    c.vRow1.Field<string>("Name"),
                                    c.vRow1.Field<string>("Creator")
                                };
                                    
                // QueryData is sorted by Name, so the first qualifying pair of each view is kept.
                // Rows.Contains checks the primary key, so later pairs of the same view are
                // skipped rather than raising a ConstraintException.
                foreach (object[] item in QueryData)
                {
                    if (!retValue.Rows.Contains(item[0].ToString()))
                    {
                        retValue.Rows.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
            return retValue;
        }
        /// <summary>
        /// 判断View对象是否存在.
        /// </summary>
        /// <param name="viewID">View ID值.</param>
        public static Boolean ExistView(String viewID)
        {
            // Any exception, including a missing View table or a row with a null ID, yields false
            // without logging.
            Boolean retValue = false;
            try
            {
                EnumerableRowCollection<DataRow> MyViewList = DB.Tables[CONFIG_TYPE.View.ToString()].AsEnumerable();

                // A null viewID matches nothing, because Equals(null) on a non-null ID is false.
                var result = from row in MyViewList
                             where row.Field<string>("ID").Equals(viewID)
                             select row;

                if (result.Count() == 0)
                {
                    retValue = false;
                }
                else
                {
                    retValue = true;
                }
            }
            catch
            {
                retValue = false;
            }
            return retValue;
        }
        #endregion

        #region Template处理相关方法
        /// <summary>
        /// 获取Template列表.
        /// </summary>
        /// <param name="tagName">标签名称.</param>
        public static DataTable GetTemplateList(String tagName)
        {
            DataTable retValue = null;
            try
            {
                retValue = new DataTable();
                retValue.Columns.Add("Name", typeof(String));
                retValue.Columns.Add("Description", typeof(String));
                retValue.Columns.Add("ID", typeof(String));

                // A null tagName lists every template sorted by Name. Otherwise only templates
                // whose ID equals the Value of a Tag row with ConfigType "Template" and this Name
                // are listed.
                if (tagName == null)
                {
                    EnumerableRowCollection<DataRow> TemplateList = DB.Tables[CONFIG_TYPE.Template.ToString()].AsEnumerable();

                    var TemplateData = from row in TemplateList
                                       orderby row.Field<string>("Name")
                                       select new object[]{
                                       row.Field<string>("Name"),
                                       row.Field<string>("Description"),
                                       row.Field<string>("ID")
                                       };

                    foreach (object[] item in TemplateData)
                    {
                        retValue.Rows.Add(item);
                    }
                }
                else
                {
                    EnumerableRowCollection<DataRow> TemplateList = DB.Tables[CONFIG_TYPE.Template.ToString()].AsEnumerable();
                    EnumerableRowCollection<DataRow> TagList = DB.Tables[CONFIG_TYPE.Tag.ToString()].AsEnumerable();

                    // The tag subquery is rebuilt and scanned for each template row, so the cost
                    // grows with templates times tags. The literal "Template" matches the enum
                    // name that the other tag lookups get from ToString.
                    var TemplateData = from row in TemplateList
                                       where (TagList.Where(tagRow => tagRow.Field<string>("ConfigType").Equals("Template") && tagRow.Field<string>("Name").Equals(tagName)).Select(tagRow => tagRow.Field<string>("Value")).Contains(row.Field<string>("ID")))
                                       orderby row.Field<string>("Name")
                                       select new object[]{
                                       row.Field<string>("Name"),
                                       row.Field<string>("Description"),
                                       row.Field<string>("ID")
                                       };

                    foreach (object[] item in TemplateData)
                    {
                        retValue.Rows.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
            return retValue;
        }
        #endregion

        #region User处理相关方法
        /// <summary>
        /// 获取用户Tree对象.
        /// </summary>
        public static DataTable GetUserTree()
        {
            DataTable retValue = null;
            try
            {
                retValue = new DataTable();
                retValue.Columns.Add("GroupID", typeof(String));
                retValue.Columns.Add("GroupTitle", typeof(String));
                retValue.Columns.Add("NodeID", typeof(String));
                retValue.Columns.Add("NodeTitle", typeof(String));
                // Groups follow the order of the USER_ROLE code list. Each user goes under the
                // role whose code Value equals its UserRole text, so a user whose role has no code
                // entry appears nowhere, and a role without users adds no rows.
                List<CodeItem> UserRoleList = CodeManager.GetCodeList("USER_ROLE");

                foreach (CodeItem item in UserRoleList)
                {
                    // The User table is looked up and scanned once per role.
                    EnumerableRowCollection<DataRow> UserList = DB.Tables[CONFIG_TYPE.User.ToString()].AsEnumerable();
                    var UserData = from row in UserList
                                   where row.Field<string>("UserRole").Equals(item.Value)
                                   select row;

                    if (UserData.Count() > 0)
                    {
                        foreach (DataRow data in UserData)
                        {
                            DataRow newRow = retValue.NewRow();
                            newRow["GroupID"] = item.Value;
                            newRow["GroupTitle"] = item.Name;
                            newRow["NodeID"] = data.Field<string>("ID");
                            newRow["NodeTitle"] = data.Field<string>("UserName");
                            retValue.Rows.Add(newRow);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
            return retValue;
        }
        /// <summary>
        /// 获取用户Tree对象.
        /// </summary>
        /// <param name="viewID">View ID 值.</param>
        public static DataTable GetUserTreeWithView(String viewID)
        {
            DataTable retValue = null;
            try
            {
                retValue = new DataTable();
                retValue.Columns.Add("GroupID", typeof(String));
                retValue.Columns.Add("GroupTitle", typeof(String));
                retValue.Columns.Add("NodeID", typeof(String));
                retValue.Columns.Add("NodeTitle", typeof(String));
                retValue.Columns.Add("IsChecked", typeof(bool));
                List<CodeItem> UserRoleList = CodeManager.GetCodeList("USER_ROLE");

                // Both lists are read once here and reused for every role and user below.
                EnumerableRowCollection<DataRow> ViewMapList = DB.Tables[CONFIG_TYPE.ViewMap.ToString()].AsEnumerable();
                EnumerableRowCollection<DataRow> UserList = DB.Tables[CONFIG_TYPE.User.ToString()].AsEnumerable();
                foreach (CodeItem item in UserRoleList)
                {
                    var UserData = from row in UserList
                                   where row.Field<string>("UserRole").Equals(item.Value)
                                   select row;

                    if (UserData.Count() > 0)
                    {
                        foreach (DataRow data in UserData)
                        {
                            // Finds map rows that link this view to this user. IsChecked below is
                            // true when at least one exists.
                            var ViewMapData = from row in ViewMapList
                                              where row.Field<string>("View").Equals(viewID) && row.Field<string>("User").Equals(data.Field<string>("ID"))
                                              select row;
                            
                            DataRow newRow = retValue.NewRow();
                            newRow["GroupID"] = item.Value;
                            // Looks the role up again in UserRoleList by Value. SingleOrDefault
                            // throws if two codes share a Value; otherwise it returns item itself,
                            // so the title equals item.Name.
                            newRow["GroupTitle"] = UserRoleList.Where(p => p.Value.Equals(item.Value)).SingleOrDefault().Name;
                            newRow["NodeID"] = data.Field<string>("ID");
                            // Users in the EVERYONE role are titled with
                            // Lang.Common_Value_ShareAll. Every other user shows UserName followed
                            // by LoginID in parentheses, for example "Name1 (login1)".
                            if (item.Value.Equals(((int)USER_ROLE.EVERYONE).ToString()))
                            {
                                newRow["NodeTitle"] = Lang.Common_Value_ShareAll;
                            }
                            else
                            {
                                newRow["NodeTitle"] = data.Field<string>("UserName") + " (" + data.Field<string>("LoginID") + ")";
                            }
                            newRow["IsChecked"] = ViewMapData.Count() > 0 ? true : false;
                            retValue.Rows.Add(newRow);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
            return retValue;
        }
        /// <summary>
        /// 获取用户列表.
        /// </summary>
        public static DataTable GetUserList()
        {
            DataTable retValue = null;

            int totalViewCount = 0;
            int eveyoneViewCount = 0;

            try
            {
                // Counts every View row, mapped or not. Administrators are shown this count in the
                // ViewCount column.
                totalViewCount = DB.Tables[CONFIG_TYPE.View.ToString()].Rows.Count;

                EnumerableRowCollection<DataRow> ViewMapList = DB.Tables[CONFIG_TYPE.ViewMap.ToString()].AsEnumerable();

                // The inner join keeps only map rows whose View exists in the View table.
                var ViewJoinedList = from vRow1 in ViewMapList
                                     join vRow2 in DB.Tables[CONFIG_TYPE.View.ToString()].AsEnumerable()
                                     on vRow1.Field<string>("View") equals vRow2.Field<string>("ID")
                                     select new { vRow1, vRow2 };

                // Selects map rows whose User is "90". Each such row counts once, so a view with
                // two such rows adds two.
                var EveryoneViewList = from c in ViewJoinedList where c.vRow1.Field<string>("User").Equals("90") select c.vRow1;

                eveyoneViewCount = EveryoneViewList.Count();

                retValue = new DataTable();
                retValue.Columns.Add("UserRoleName", typeof(String));
                retValue.Columns.Add("LoginID", typeof(String));
                retValue.Columns.Add("Name", typeof(String));
                retValue.Columns.Add("ViewCount", typeof(String));
                retValue.Columns.Add("ID", typeof(String));
                retValue.Columns.Add("UserRole", typeof(String));

                EnumerableRowCollection<DataRow> UserList = DB.Tables[CONFIG_TYPE.User.ToString()].AsEnumerable();

                // The group join puts a user's valid map rows into JoinData. The from over
                // non-"90" rows plus DefaultIfEmpty then emits one identical (row1, JoinData) pair
                // per such row, or one pair when there are none. Grouping below collapses these
                // duplicates back to one row per user.
                var UserJoinedList = from row1 in UserList
                                     join vRow1 in ViewJoinedList.Select(v => v.vRow1)
                                     on row1.Field<string>("ID") equals vRow1.Field<string>("User") into JoinData
                                     from item in JoinData.Where(row2 => row2.Field<string>("User") != "90").DefaultIfEmpty()
                                     select new { row1, JoinData };

                // Sorting before grouping keeps groups in UserRole then LoginID order. ViewCount
                // is JoinData's size plus the "90" count, or totalViewCount for ADMIN. For
                // example, a non-admin with maps to v1 and v2, when two "90" maps exist, shows 4.
                var QueryData = from c in UserJoinedList
                                    orderby c.row1.Field<string>("UserRole"), c.row1.Field<string>("LoginID")
                                    group c.row1 by new { LoginID = c.row1.Field<string>("LoginID"), Name = c.row1.Field<string>("Name"), ViewCount = c.JoinData.Count(), ID = c.row1.Field<string>("ID"), UserRole = c.row1.Field<string>("UserRole") } into GroupData
                                    select new object[]{
                                    CodeManager.GetCodeName("USER_ROLE",GroupData.Key.UserRole),
                                    GroupData.Key.LoginID,
                                    GroupData.Key.Name,
                                    GroupData.Key.UserRole.Equals(((int)USER_ROLE.ADMIN).ToString()) ? totalViewCount : (GroupData.Key.ViewCount + eveyoneViewCount),
                                    GroupData.Key.ID,
                                    GroupData.Key.UserRole
                                    };

                foreach (object[] item in QueryData)
                {
                    retValue.Rows.Add(item);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
            return retValue;
        }
        /// <summary>
        /// 判断用户ID是否已经存在.
        /// </summary>
        /// <param name="userID">User对象ID.</param>
        /// <param name="loginID">登录ID.</param>
        public static Boolean CheckDuplicateLoginID(String userID, String loginID)
        {
            Boolean retValue = false;
            try
            {
                // A null userID means a new user, so any row with the same LoginID counts as a
                // duplicate. Otherwise the user's own row is excluded, so keeping an unchanged
                // login ID is not reported. The comparison is an exact, case-sensitive string
                // Equals.
                if (userID == null)
                {
                    EnumerableRowCollection<DataRow> UserList = DB.Tables[CONFIG_TYPE.User.ToString()].AsEnumerable();
                    var ResultList = from row in UserList
                                       where row.Field<string>("LoginID").Equals(loginID)
                                       select row;
                    if (ResultList.Count() > 0)
                    {
                        retValue = true;
                    }
                    else
                    {
                        retValue = false;
                    }
                }
                else
                {
                    // 判断是否是自己以外有相同的LoginID，有则返回true，没有retValue要返回false
                    EnumerableRowCollection<DataRow> UserList = DB.Tables[CONFIG_TYPE.User.ToString()].AsEnumerable();
                    var ResultList = from row in UserList
                                     where !row.Field<string>("ID").Equals(userID) &&
                                                 row.Field<string>("LoginID").Equals(loginID)
                                     select row;

                    if (ResultList.Count() > 0)
                    {
                        retValue = true;
                    }
                    else
                    {
                        retValue = false;
                    }
                }
            }
            catch(Exception ex)
            {
                // An exception, such as a row with a null LoginID, is logged and the method
                // returns false, which reports no duplicate.
                LogManager.WriteException(ex);
            }
            return retValue;
        }
        /// <summary>
        /// 获取用户详细信息.
        /// </summary>
        /// <param name="userID">User对象ID.</param>
        /// <returns>返回用户详细信息.</returns>
        public static DataTable GetUserDetail(String userID)
        {
            DataTable retValue = null;
            DataSet dsData = null;
            try
            {
                // Fetches the user item through GetItemDataSet with false as its third argument,
                // unlike the adapter and dataset detail methods, which pass true.
                dsData = GetDataSetOfConfigObject(CONFIG_TYPE.User, userID);
                if (dsData == null) return null;

                retValue = new DataTable();
                retValue.Columns.Add("ID", typeof(String));
                retValue.Columns.Add("Name", typeof(String));
                retValue.Columns.Add("UserName", typeof(String));
                retValue.Columns.Add("LoginID", typeof(String));
                retValue.Columns.Add("LoginPW", typeof(String));
                retValue.Columns.Add("UserRole", typeof(String));
                retValue.Columns.Add("UserRoleName", typeof(String));
                retValue.Columns.Add("ViewCount", typeof(String));

                EnumerableRowCollection<DataRow> UserList = dsData.Tables[0].AsEnumerable();

                // UserName falls back to Name when the item table has no UserName column. LoginPW
                // is copied exactly as stored. ViewCount makes a separate GetUserViewList call per
                // row and stores its row count as text.
                var QueryData = from row1 in UserList
                                select new object[]{
                                row1.Field<string>("ID"),
                                row1.Field<string>("Name"),
                                (dsData.Tables[0].Columns.Contains("UserName")) ? row1.Field<string>("UserName") : row1.Field<string>("Name"),
                                row1.Field<string>("LoginID"),
                                row1.Field<string>("LoginPW"),
                                row1.Field<string>("UserRole"),
                                CodeManager.GetCodeName("USER_ROLE",row1.Field<string>("UserRole")),
                                GetUserViewList(userID).Rows.Count.ToString()
                                };

                foreach (object[] item in QueryData)
                {
                    retValue.Rows.Add(item);
                }
            }
            catch(Exception ex)
            {
                LogManager.WriteException(ex);
            }
            finally
            {
                // dsData is disposed on every path. retValue holds copied values only, so it is
                // not affected.
                if (dsData != null) dsData.Dispose();
                dsData = null;
            }

            return retValue;
        }
        /// <summary>
        /// 获取用户View的List.
        /// </summary>
        /// <param name="userID">User对象ID.</param>
        public static DataTable GetUserViewList(String userID)
        {
            // Passes straight through to DBHelper with no exception handling, so failures reach
            // the caller.
            return SB.Biz.ConfigDB.DBHelper.GetUserViewList(userID);
        }

        /// <summary>
        /// 设置缺省View显示.
        /// </summary>
        /// <param name="viewID">View对象ID.</param>
        public static DBReturnData SetUserDefaultView(String viewID)
        {
            // Starts as success so that the early-return path sets its own values over a known
            // default. After a successful fetch, the result is replaced by whatever UpdateItem
            // returns.
            DBReturnData retValue = new DBReturnData();

            retValue.ReturnCode = true;
            retValue.ReturnValue = "Success";

            try
            {
                // Acts on LoginManager.UserID, not on a parameter. The whole User item is fetched,
                // its DefaultView is set, and the item is sent back through UpdateItem.
                User userObject = (User)SB.Biz.ConfigDB.DBHelper.GetItem(CONFIG_TYPE.User, LoginManager.UserID);
                
                if (userObject == null)
                {
                    retValue.ReturnCode = false;
                    retValue.ReturnValue = "No user data!";
                    return retValue;
                }

                userObject.DefaultView = viewID;

                retValue = SB.Biz.ConfigDB.DBHelper.UpdateItem(CONFIG_TYPE.User, userObject);
            }
            catch
            {
                // Any exception, including an InvalidCastException if GetItem returns something
                // other than a User, yields ReturnCode false with "Error". Nothing is logged.
                retValue.ReturnCode = false;
                retValue.ReturnValue = "Error";
            }

            return retValue;
        }

        /// <summary>
        /// 获取缺省View显示.
        /// </summary>
        public static String GetUserDefaultView()
        {
            String retValue = null;

            try
            {
                // Returns null when there is no user item and when anything throws, so callers
                // cannot tell these two cases apart.
                User userObject = (User)SB.Biz.ConfigDB.DBHelper.GetItem(CONFIG_TYPE.User, LoginManager.UserID);
                if (userObject != null)
                {
                    retValue = userObject.DefaultView;
                }
            }
            catch
            {
                retValue = null;
            }

            return retValue;
        }
        #endregion

        #region Common处理相关方法
        /// <summary>
        /// 获取指定ID对象的DataSet值.
        /// </summary>
        /// <param name="configType">要获取值所属的对象类型.</param>
        /// <param name="configID">对象ID.</param>
        /// <returns>返回对象的DataSet值.</returns>
        public static DataSet GetDataSetOfConfigObject(CONFIG_TYPE configType, String configID)
        {
            DataSet dsData = null;
            try
            {
                // Passes false as the third argument. Errors are logged and return null, so
                // callers treat a failed lookup the same as a missing item.
                dsData = SB.Biz.ConfigDB.DBHelper.GetItemDataSet(configType, configID, false);
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
            return dsData;
        }
        /// <summary>
        /// 获取指定ID对象属性集合的DataTable值.
        /// </summary>
        /// <param name="configType">要获取值所属的对象类型.</param>
        /// <param name="configID">对象ID.</param>
        /// <param name="propertyName">要获取的对象属性名称.</param>
        /// <returns>返回指定ID对象属性集合的DataTable值.</returns>
        public static DataTable GetDataTablePropertyCollection(CONFIG_TYPE configType, String configID, String propertyName)
        {
            DataTable retValue = null;
            DataSet dsData = null;
            try
            {
                dsData = GetDataSetOfConfigObject(configType, configID);
                // Property collections are separate named tables inside the item's DataSet. For
                // example, propertyName "SeverityValue" returns a copy of the table named
                // SeverityValue, and a name that is not present returns null.
                if (dsData != null && dsData.Tables.Count > 0 && dsData.Tables.Contains(propertyName))
                {
                    retValue = new DataTable();
                    // Copy detaches the table from dsData, so it survives the Dispose in the
                    // finally block.
                    retValue = dsData.Tables[propertyName].Copy();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
            finally
            {
                if (dsData != null) dsData.Dispose();
                dsData = null;
            }

            return retValue;
        }
        #endregion

        /// <summary>
        /// 判断Object是否存在.
        /// </summary>
        /// <param name="configType">Object类型.</param>
        /// <param name="configID">Object的ID值.</param>
        public static Boolean IsContainObject(CONFIG_TYPE configType, String configID)
        {
            Boolean retValue = false;

            // There is no try/catch, so a missing table throws to the caller. The == comparison
            // means a null configID matches rows whose ID is DBNull, because Field<string> returns
            // null for those.
            EnumerableRowCollection<DataRow> QueryData = DB.Tables[configType.ToString()].AsEnumerable().Where(row => row.Field<string>("ID") == configID);

            if(QueryData.Count()>0){
                return true;
            }

            return retValue;
        }
        /// <summary>
        /// 判断Object的name属性是否存在.
        /// </summary>
        /// <param name="configType">Object类型.</param>
        /// <param name="configName">Object的name属性.</param>
        public static Boolean IsContainObjectByName(CONFIG_TYPE configType, String configName)
        {
            Boolean retValue = false;

            // Same rules as IsContainObject, applied to Name: an exact, case-sensitive match, and
            // a missing table throws to the caller.
            EnumerableRowCollection<DataRow> QueryData = DB.Tables[configType.ToString()].AsEnumerable().Where(row => row.Field<string>("Name") == configName);

            if (QueryData.Count() > 0)
            {
                return true;
            }

            return retValue;
        }
        /// <summary>
        /// 获取指定Object的详细属性及其属性值.
        /// </summary>
        /// <param name="configType">数据库对象类型</param>
        /// <param name="configID">Object ID.</param>
        public static object GetObject(CONFIG_TYPE configType, String configID)
        {
            object retValue = null;
            try
            {
                // The fixed ID "TemporaryObjectID" reads from TemporaryObjects instead of
                // DBHelper, and a type with no stored item gives null. A null configID throws on
                // Equals; the exception is logged and null is returned.
                if (configID.Equals("TemporaryObjectID"))
                {
                    if (TemporaryObjects.ContainsKey(configType))
                    {
                        retValue = TemporaryObjects[configType];
                    }
                    else
                    {
                        retValue = null;
                    }
                }
                else
                {
                    retValue = SB.Biz.ConfigDB.DBHelper.GetItem(configType, configID);
                    // For adapters, a non-null LoginPW property is replaced in place by
                    // SecurityManager.Decrypt of its text, so the returned Adapter carries the
                    // decrypted value. Temporary adapters are returned as stored. If GetItem
                    // returns null for an Adapter, the property access throws, is logged, and null
                    // is returned.
                    if (configType.Equals(CONFIG_TYPE.Adapter) && (((Adapter)retValue).Properties.Get("LoginPW") != null))
                    {
                        ((Adapter)retValue).Properties.Set("LoginPW",SecurityManager.Decrypt(((Adapter)retValue).Properties.Get("LoginPW").ToString()));
                    }
                }
            }
            catch(Exception ex)
            {
                LogManager.WriteException(ex);
            }
            return retValue;
        }

        /// <summary>
        /// 获取指定Object的详细属性及其属性值.
        /// </summary>
        /// <param name="configType">数据库对象类型</param>
        public static object GetObjectTemporary(CONFIG_TYPE configType)
        {
            // The indexer throws KeyNotFoundException when no temporary item is stored for the
            // type, whereas GetObject with "TemporaryObjectID" returns null in that case.
            return TemporaryObjects[configType];
        }

        /// <summary>
        /// 获取指定Object的详细属性及其属性值.
        /// </summary>
        /// <param name="configType">数据库对象类型</param>
        /// <param name="configID">Object ID.</param>
        public static Dictionary<String, String> GetObjectListItem(CONFIG_TYPE configType, String configID)
        {
            Dictionary<String, String> retValue = new Dictionary<string, string>();
            // Returns every column of the first row whose ID equals configID, as text keyed by
            // column name, or null when no row matches. DBNull values become empty strings,
            // because the indexer returns DBNull.Value, which is not null and whose ToString is
            // empty. First re-runs the filter for each column.
            EnumerableRowCollection<DataRow> QueryData = DB.Tables[configType.ToString()].AsEnumerable().Where(row => row.Field<string>("ID").Equals(configID));

            if (QueryData.Count() == 0) return null;

            foreach (DataColumn column in DB.Tables[configType.ToString()].Columns)
            {
                retValue.Add(column.ColumnName, QueryData.First()[column.ColumnName] == null ? null : QueryData.First()[column.ColumnName].ToString());
            }

            return retValue;
        }

        /// <summary>
        /// 创建Object.
        /// </summary>
        /// <param name="configType">数据库对象类型.</param>
        /// <param name="configObject">Object数据内容.</param>
        public static DBReturnData CreateObject(CONFIG_TYPE configType, IConfigItem configObject)
        {
            DBReturnData retValue = new DBReturnData();
            retValue.ReturnCode = false;
            // One timestamp is taken up front, so CreateDate and UpdateDate end up identical.
            DateTime wDate = DateTime.Now;
            try
            {
                if (configObject.ID == null)
                {
                    // An ID is generated only when absent, so a caller-supplied ID is kept.
                    configObject.ID = ConfigHelper.GetNewConfigID();
                }

                ((ConfigItemBase)configObject).Version = _CONFIG_XMLVERSION;
                ((ConfigItemBase)configObject).Creator = LoginData.UserID;
                ((ConfigItemBase)configObject).CreateDate = ConfigHelper.GetDateTimeString(wDate);
                ((ConfigItemBase)configObject).Updater = LoginData.UserID;
                ((ConfigItemBase)configObject).UpdateDate = ConfigHelper.GetDateTimeString(wDate);

                // Before this call, Creator and Updater were both set to LoginData.UserID and both
                // dates to the same wDate string. The casts require the item to derive from
                // ConfigItemBase; otherwise the InvalidCastException is caught and ReturnCode
                // false is returned. The item stays mutated even when the create fails.
                retValue = SB.Biz.ConfigDB.DBHelper.CreateItem(configType, configObject);
            }
            catch
            {
                // Failures are not logged and ReturnValue is left unset.
                retValue.ReturnCode = false;
            }
            return retValue;
        }


        /// <summary>
        /// Stores the item under its type in TemporaryObjects, replacing any earlier one. It sets
        /// no ID or audit fields and does not call DBHelper.
        /// </summary>
        public static DBReturnData CreateObjectTemporary(CONFIG_TYPE configType, IConfigItem configObject)
        {
            DBReturnData retValue = new DBReturnData();
            retValue.ReturnCode = false;
            DateTime wDate = DateTime.Now;
            try
            {
                if (TemporaryObjects.ContainsKey(configType))
                {
                    TemporaryObjects[configType] = configObject;
                }
                else
                {
                    TemporaryObjects.Add(configType, configObject);
                }
                retValue.ReturnCode = true;
            }
            catch
            {
                retValue.ReturnCode = false;
            }
            return retValue;
        }
        /// <summary>
        /// 更新Object.
        /// </summary>
        /// <param name="configType">数据库对象类型.</param>
        /// <param name="configObject">Object数据内容.</param>
        public static DBReturnData UpdateObject(CONFIG_TYPE configType, IConfigItem configObject)
        {
            DBReturnData retValue = new DBReturnData();
            retValue.ReturnCode = false;
            DateTime wDate = DateTime.Now;
            try
            {
                // Unlike CreateObject, a missing ID is rejected with a message rather than
                // generated.
                if (configObject.ID == null)
                {
                    retValue = new DBReturnData();
                    retValue.ReturnCode = false;
                    retValue.ReturnValue = "There is no object ID.";
                    return retValue;
                }
                // Version, Creator and CreateDate are filled only when null, so existing creation
                // data survives. Updater and UpdateDate are overwritten on every successful call
                // with LoginData.UserID and the current time.
                if (((ConfigItemBase)configObject).Version == null)
                {
                    ((ConfigItemBase)configObject).Version = _CONFIG_XMLVERSION;
                }
                if (((ConfigItemBase)configObject).Creator == null)
                {
                    ((ConfigItemBase)configObject).Creator = LoginData.UserID;
                }
                if (((ConfigItemBase)configObject).CreateDate == null)
                {
                    ((ConfigItemBase)configObject).CreateDate = ConfigHelper.GetDateTimeString(wDate);
                }
                ((ConfigItemBase)configObject).Updater = LoginData.UserID;
                ((ConfigItemBase)configObject).UpdateDate = ConfigHelper.GetDateTimeString(wDate);

                retValue = SB.Biz.ConfigDB.DBHelper.UpdateItem(configType, configObject);
            }
            catch
            {
                retValue.ReturnCode = false;
            }
            return retValue;
        }

        /// <summary>
        /// Same behaviour as CreateObjectTemporary: it replaces or adds the single TemporaryObjects
        /// entry for this type.
        /// </summary>
        public static DBReturnData UpdateObjectTemporary(CONFIG_TYPE configType, IConfigItem configObject)
        {
            DBReturnData retValue = new DBReturnData();
            retValue.ReturnCode = false;
            DateTime wDate = DateTime.Now;
            try
            {
                if (TemporaryObjects.ContainsKey(configType))
                {
                    TemporaryObjects[configType] = configObject;
                }
                else
                {
                    TemporaryObjects.Add(configType, configObject);
                }
                retValue.ReturnCode = true;
            }
            catch
            {
                retValue.ReturnCode = false;
            }
            return retValue;
        }

        /// <summary>
        /// 删除Object.
        /// </summary>
        /// <param name="configType">数据库对象类型.</param>
        /// <param name="configID">Object ID.</param>
        public static DBReturnData DeleteObject(CONFIG_TYPE configType, String configID)
        {
            DBReturnData retValue = new DBReturnData();
            retValue.ReturnCode = true;
            String[] userIDs = null;
            String[] viewIDs = null;
            try
            {
                // The cascade steps below run only after DBHelper reports that the primary delete
                // succeeded.
                retValue = SB.Biz.ConfigDB.DBHelper.DeleteItem(configType, configID, null);

                if (retValue.ReturnCode)
                {
                    switch (configType)
                    {
                        // Deleting a view removes the ViewThumb image named "<viewID>.png", then
                        // each ViewMap row naming the view, one DeleteViewMap call per user. The
                        // results of those calls are ignored.
                        case CONFIG_TYPE.View:
                            // 删除图片文件
                            ImageManager.DeleteImage(ImageHelper.IMAGE_TYPE.ViewThumb.ToString(), null, configID + ".png"); // 保存File名称  : <View ID>

                            EnumerableRowCollection<DataRow> ViewMapList = DB.Tables[CONFIG_TYPE.ViewMap.ToString()].AsEnumerable();
                            // The user IDs are collected into an array before the loop, so the
                            // deletes do not run while the query is still enumerating the table.
                            userIDs = (ViewMapList.Where(row => row.Field<string>("View").Equals(configID)).Select(item => item.Field<string>("User"))).ToArray();

                            if (userIDs.Length > 0)
                            {
                                foreach (string item in userIDs)
                                {
                                    DeleteViewMap(configID, item);
                                }
                            }
                            break;
                        // Views created by the deleted user get Creator and CreateDate cleared and
                        // saved through UpdateObject. Because UpdateObject fills a null Creator
                        // and CreateDate, the saved views end up with LoginData.UserID as Creator
                        // and the current time as CreateDate.
                        case CONFIG_TYPE.User:
                            // 清除该用户创建的View的创建者信息
                            EnumerableRowCollection<DataRow> ViewList = DB.Tables[CONFIG_TYPE.View.ToString()].AsEnumerable();
                            viewIDs = (ViewList.Where(row => row.Field<string>("Creator") != null && row.Field<string>("Creator").Equals(configID)).Select(item => item.Field<string>("ID"))).ToArray();

                            if (viewIDs.Length > 0)
                            {
                                View wView;
                                foreach (string item in viewIDs)
                                {
                                    // If GetObject returns null, the next line throws. The outer
                                    // catch then reports ReturnCode false even though the user is
                                    // already deleted, and any remaining views and maps are left
                                    // unprocessed.
                                    wView = GetObject(CONFIG_TYPE.View, item) as View;
                                    wView.Creator = null;
                                    wView.CreateDate = null;

                                    UpdateObject(CONFIG_TYPE.View, wView);
                                }
                            }

                            // 删除View映射
                            EnumerableRowCollection<DataRow> UserViewMapList = DB.Tables[CONFIG_TYPE.ViewMap.ToString()].AsEnumerable();
                            // Afterwards, every map row that names the user is removed through
                            // DeleteViewMap, with results ignored.
                            viewIDs = (UserViewMapList.Where(row => row.Field<string>("User").Equals(configID)).Select(item => item.Field<string>("View"))).ToArray();

                            if (viewIDs.Length > 0)
                            {
                                foreach (string item in viewIDs)
                                {
                                    DeleteViewMap(item, configID);
                                }
                            }
                            break;
                    }
                }
            }
            catch
            {
                // A cascade exception sets ReturnCode false even though the primary delete may
                // already have succeeded.
                retValue.ReturnCode = false;
            }
            return retValue;
        }
        #region 映射处理相关方法

        /// <summary>
        /// 设置Object View的默认映射用户.
        /// </summary>
        /// <param name="viewID">View对象ID.</param>
        /// <param name="userIDs">映射的用户ID列表.</param>
        public static void SetViewMapByView(String viewID, String[] userIDs)
        {
            // Uses replace semantics: every existing map for viewID is deleted, then one map is
            // created per entry in userIDs. Individual results are ignored, and there is no
            // try/catch, so exceptions reach the caller.
            EnumerableRowCollection<DataRow> ViewMapList = DB.Tables[CONFIG_TYPE.ViewMap.ToString()].AsEnumerable();
            var DeleteTargetList = from row in ViewMapList
                                   where row.Field<string>("View") == viewID
                                   select row;

            if (DeleteTargetList.Count() > 0)
            {
                // ToArray snapshots the rows before any deletes run.
                foreach (DataRow row in DeleteTargetList.ToArray())
                {
                    DeleteViewMap(viewID, row["User"].ToString());
                }
            }

            // An empty array leaves the view with no maps. A null array throws here, after the
            // deletes have already happened.
            foreach (String userID in userIDs)
            {
                CreateViewMap(viewID, userID);
            }
        }
        /// <summary>
        /// 设置Object User的默认映射View.
        /// </summary>
        /// <param name="userID">用户ID.</param>
        /// <param name="viewIDs">映射的View对象ID列表.</param>
        public static void SetViewMapByUser(String userID, String[] viewIDs)
        {
            // Replace semantics keyed by user: every existing map for userID is deleted first,
            // then maps are recreated for the requested views.
            EnumerableRowCollection<DataRow> ViewMapList = DB.Tables[CONFIG_TYPE.ViewMap.ToString()].AsEnumerable();

            var DeleteTargetList = from row in ViewMapList
                                   where row.Field<string>("User") == userID
                                   select row;

            if (DeleteTargetList.Count() > 0)
            {
                foreach (DataRow row in DeleteTargetList.ToArray())
                {
                    DeleteViewMap(row["View"].ToString(), userID);
                }
            }

            foreach (String viewID in viewIDs)
            {
                // The ViewMap table is read again for each view, after the deletes above.
                EnumerableRowCollection<DataRow> UserViewList = DB.Tables[CONFIG_TYPE.ViewMap.ToString()].AsEnumerable();

                var UserViewData = from row in UserViewList
                                   where row.Field<string>("View") == viewID
                                   select row;

                // Everyone的User，对应的View不作处理。
                if (UserViewData.Count() == 0 || !UserViewData.First()["User"].ToString().Equals("90"))
                {
                    // Only the first map row of the view is inspected. If that row names "90", no
                    // per-user map is created. For example, with v1 mapped to (v1,90) nothing is
                    // added; with v2 mapped to (v2,u3) then (v2,90), the first row is u3, so
                    // (v2,u) is created.
                    CreateViewMap(viewID, userID);
                }
            }
        }
        /// <summary>
        /// 创建Object的映射信息.
        /// </summary>
        /// <param name="viewID">View对象ID.</param>
        /// <param name="userID">用户ID.</param>
        public static DBReturnData CreateViewMap(String viewID, String userID)
        {
            DBReturnData retValue = new DBReturnData();
            retValue.ReturnCode = false;
            try
            {
                ViewMap viewMap = new ViewMap();
                // The map ID is "<viewID>|<userID>", for example "v1|u7". UpdateViewMap and
                // DeleteViewMap rebuild the same string, so all three must keep this format. A '|'
                // inside an ID makes different pairs collide: ("a|b","c") and ("a","b|c") both
                // give "a|b|c".
                viewMap.ID = viewID + "|" + userID;
                viewMap.View = viewID;
                viewMap.User = userID;
                retValue = SB.Biz.ConfigDB.DBHelper.CreateItem(CONFIG_TYPE.ViewMap, viewMap);
            }
            catch
            {
                retValue.ReturnCode = false;
            }
            return retValue;
        }
        /// <summary>
        /// 更新Object的映射信息.
        /// </summary>
        /// <param name="viewID">View对象ID.</param>
        /// <param name="userID">用户ID.</param>
        public static DBReturnData UpdateViewMap(String viewID, String userID)
        {
            DBReturnData retValue = new DBReturnData();
            retValue.ReturnCode = false;
            try
            {
                ViewMap viewMap = new ViewMap();
                // Builds a fresh ViewMap with the same composite ID and sets only View and User;
                // nothing is read from the existing map.
                viewMap.ID = viewID + "|" + userID;
                viewMap.View = viewID;
                viewMap.User = userID;
                retValue = SB.Biz.ConfigDB.DBHelper.UpdateItem(CONFIG_TYPE.ViewMap, viewMap);
            }
            catch
            {
                retValue.ReturnCode = false;
            }
            return retValue;
        }

        /// <summary>
        /// 删除Object的映射信息.
        /// </summary>
        /// <param name="viewID">View对象ID.</param>
        /// <param name="userID">用户ID.</param>
        public static DBReturnData DeleteViewMap(String viewID, String userID)
        {
            DBReturnData retValue = new DBReturnData();
            retValue.ReturnCode = false;
            try
            {
                // Deletes by the composite ID that CreateViewMap builds.
                retValue = SB.Biz.ConfigDB.DBHelper.DeleteItem(CONFIG_TYPE.ViewMap, viewID + "|" + userID, null);
            }
            catch
            {
                retValue.ReturnCode = false;
            }
            return retValue;
        }
        #endregion

        /// <summary>
        /// 获取某个类型对象的Tag值.
        /// </summary>
        /// <param name="configType">对象类型[Adapter, Dataset, View]</param>
        /// <param name="configID">对象ID.</param>
        public static String GetTagListByObject(CONFIG_TYPE configType, String configID)
        {
            EnumerableRowCollection<DataRow> TagList = DB.Tables[CONFIG_TYPE.Tag.ToString()].AsEnumerable();

            // Value is split on commas here, so a Tag row holding "id1,id2" matches either ID,
            // whereas GetConfigDataTableByTag compares Value whole. A row with a null ConfigType
            // throws on Equals, and there is no try/catch.
            var TagData = from row in TagList
                       where row.Field<string>("ConfigType").Equals(configType.ToString()) && row.Field<string>("ConfigType") != null
                       && row.Field<string>("Value") != null && row.Field<string>("Value").Split(',').Contains(configID)
                       select row;

            var result = TagData.Select(p => p.Field<string>("Name"));

            // The matching tag names are joined with ","; for example, tags A and B both listing
            // the ID give "A,B".
            return (result.MergeArray(","));
        }

        /// <summary>
        /// 获取Tag名称对应Object的ID集合.
        /// </summary>
        /// <param name="configType">对象类型[Adapter, Dataset, View]</param>
        /// <param name="tagName">标签名称.</param>
        public static String GetObjectListByTag(CONFIG_TYPE configType, String tagName)
        {
            String retValue = null;

            EnumerableRowCollection<DataRow> TagList = DB.Tables[CONFIG_TYPE.Tag.ToString()].AsEnumerable();

            // Name is split on commas here, so a Tag row named "A,B" matches tagName A or B.
            var TagData = from row in TagList
                          where row.Field<string>("ConfigType").Equals(configType.ToString()) && row.Field<string>("ConfigType") != null
                          && row.Field<string>("Name") != null && row.Field<string>("Name").Split(',').Contains(tagName)
                          select row;

            // Returns null when no row matches. Otherwise each Value is appended with a trailing
            // comma and the last comma is cut off, so d1 and d2 give "d1,d2". A null Value adds an
            // empty segment: d1 and null give "d1,".
            if (TagData.Count() > 0)
            {
                retValue = string.Empty;

                foreach (DataRow row in TagData)
                {
                    retValue += row.Field<string>("Value") + ",";
                }

                retValue = retValue.Substring(0, retValue.Length - 1);
            }
            return retValue;
        }

        /// <summary>
        /// 创建Tag.
        /// </summary>
        /// <param name="configType">数据对象类型[Adapter,Dataset,View] .</param>
        /// <param name="tagName">标签名称. </param>
        public static DBReturnData CreateTag(CONFIG_TYPE configType, String tagName,String configID)
        {
            DBReturnData retValue = new DBReturnData();
            retValue.ReturnCode = false;

            try
            {
                // Each Tag item pairs a type, a name and one object ID. A null configID leaves
                // Value unset, which gives a tag row with a name only.
                Tag newTagObject = new Tag();

                newTagObject.ConfigType = configType.ToString();
                newTagObject.Name = tagName;
                if (configID != null) newTagObject.Value = configID;
                retValue = SB.Biz.ConfigDB.DBHelper.CreateItem(CONFIG_TYPE.Tag, newTagObject);
            }
            catch
            {
                retValue.ReturnCode = false;
            }
            return retValue;
        }
        /// <summary>
        /// 重新初始化Tag.
        /// </summary>
        /// <param name="configType">数据对象类型[Adapter,Dataset,View] .</param>
        /// <param name="tagNames">标签名称列表. </param>
        /// <param name="configID">Object的ID值.</param>
        public static DBReturnData UpdateObjectTag(CONFIG_TYPE configType, IEnumerable tagNames,String configID)
        {
            DBReturnData retValue = new DBReturnData();
            retValue.ReturnCode = false;

            try
            {
                // 当前Object的所有标签
                EnumerableRowCollection<DataRow> TagList = DB.Tables[CONFIG_TYPE.Tag.ToString()].AsEnumerable();

                // Finds the object's tag rows by whole-Value equality for this type.
                var DeleteTagData = from row in TagList
                                 where row.Field<string>("ConfigType").Equals(configType.ToString()) && row.Field<string>("Value") != null && row.Field<string>("Value").Equals(configID)
                                 select row;

                // ToList snapshots the rows before item.Delete changes the table. Each tag is
                // first removed on the server through DeleteTag, whose result is ignored, and the
                // local row is then marked deleted.
                foreach (DataRow item in DeleteTagData.ToList())
                {
                    DeleteTag(configType, item["Name"].ToString(), configID);
                    item.Delete();
                }

                // 创建标签
                foreach (object item in tagNames)
                {
                    // One tag is created per entry, using its ToString as the name. The results
                    // are ignored, so ReturnCode true below means only that no exception was
                    // thrown.
                    CreateTag(configType, item.ToString(), configID);
                }

                retValue.ReturnCode = true;
            }
            catch
            {
                retValue.ReturnCode = false;
            }
            return retValue;
        }

        /// <summary>
        /// 更新Tag.
        /// </summary>
        /// <param name="configType">数据对象类型[Adapter,Dataset,View] .</param>
        /// <param name="oldTagName">要更新的标签名称. </param>
        /// <param name="newTagName">新的标签名称. </param>
        public static DBReturnData UpdateAllTag(CONFIG_TYPE configType, String oldTagName, String newTagName)
        {
            DBReturnData retValue = new DBReturnData();
            retValue.ReturnCode = false;

            try
            {

                Tag oldTag = new Tag();
                oldTag.ConfigType = configType.ToString();
                oldTag.Name = oldTagName;

                Tag newTag = new Tag();
                newTag.ID = oldTag.ID;
                newTag.ConfigType = configType.ToString();
                newTag.Name = newTagName;

                // Both Tag objects carry only type and name, with no Value. Their Save output is
                // wrapped in a Tags element and sent to SetServerConfigItem under oldTag.ID.
                String data = "<Tags>" + oldTag.Save() + newTag.Save() + "</Tags>";

                ReturnData wReturnData = SB.Biz.ConfigDB.DBHelper.SetServerConfigItem(CONFIG_TYPE.Tag, oldTag.ID, data);

                retValue.ReturnCode = wReturnData.ReturnCode;
                retValue.ReturnValue = wReturnData.ReturnValue;

                // On success, every local Tag row of this type named oldTagName is renamed in
                // place, for all objects at once.
                if (retValue.ReturnCode)
                {
                    // 修改当前Object的标签名称
                    EnumerableRowCollection<DataRow> TagList = DB.Tables[CONFIG_TYPE.Tag.ToString()].AsEnumerable();
                    var TargetTagData = from row in TagList
                                        where row.Field<string>("ConfigType") == configType.ToString() && row.Field<string>("Name") == oldTagName
                                        select row;

                    foreach (DataRow item in TargetTagData.ToList())
                    {
                        item["Name"] = newTagName;
                    }

                    retValue.ReturnCode = retValue.ReturnCode;
                    retValue.ReturnValue = retValue.ReturnValue;
                }
                else
                {
                    retValue.ReturnCode = false;
                }
            }
            catch
            {
                retValue.ReturnCode = false;
            }
            return retValue;
        }

        /// <summary>
        /// 删除Tag.
        /// </summary>
        /// <param name="configType">数据对象类型[Adapter,Dataset,View] .</param>
        /// <param name="tagName">标签名称. </param>
        /// <param name="configID">Object的ID值.</param>
        public static DBReturnData DeleteTag(CONFIG_TYPE configType, String tagName, String configID)
        {
            DBReturnData retValue = new DBReturnData();
            retValue.ReturnCode = false;
            // ID carries configID back to the caller whatever the outcome.
            retValue.ID = configID;
            ReturnData wReturnData = null;
            try
            {
                Tag wTag = new Tag();
                wTag.ConfigType = configType.ToString();
                wTag.Name = tagName;
                if (configID != null) wTag.Value = configID;
                // The server delete comes first, and local rows are touched only when it reports
                // success; otherwise the method returns "Server error.". A null wReturnData throws
                // and the catch returns false.
                wReturnData = SB.Biz.ConfigDB.DBHelper.DeleteServerConfigItem(CONFIG_TYPE.Tag, configID, wTag);
                retValue.ReturnCode = wReturnData.ReturnCode;
                if (!retValue.ReturnCode)
                {
                    retValue.ReturnCode = false;
                    retValue.ReturnValue = "Server error.";
                    return retValue;
                }

                // 删除当前Object的标签
                EnumerableRowCollection<DataRow> TagList = DB.Tables[CONFIG_TYPE.Tag.ToString()].AsEnumerable();
                // A null configID deletes every local row with this type and name, across all
                // objects. Otherwise only the row whose Value equals configID is deleted.
                var DeleteTagData = from row in TagList
                                 where row.Field<string>("ConfigType") == configType.ToString() && row.Field<string>("Name") == tagName
                                    && (configID == null || row.Field<string>("Value") == configID)
                                 select row;

                foreach (DataRow item in DeleteTagData.ToList())
                {
                    item.Delete();
                }
            }
            catch
            {
                retValue.ReturnCode = false;
            }
            return retValue;
        }
        #region SwitchViews处理相关方法
        /// <summary>
        /// Switch Views的获取Config设置.
        /// </summary>
        /// <remarks>获取Switch View配置</remarks>
        public static SwitchViews GetSwitchViewConfig()
        {
            // SwitchViews 设置
            SwitchViews retValue = null;
            try
            {
                // Fetched for LoginData.UserID. A result that is not a SwitchViews throws
                // InvalidCastException, which is logged, and the method returns null.
                retValue = (SwitchViews)SB.Biz.ConfigDB.DBHelper.GetListOnly(CONFIG_TYPE.SwitchView, ComHelper.REQUEST_FUNCTION.SWITCHVIEW, LoginData.UserID);

                // View列表中不存在时，则删除
                if (retValue != null)
                {
                    // The keys are snapshotted with ToArray so that Remove is allowed inside the
                    // loop. Entries whose View ID is missing from the View table are dropped from
                    // the returned object only; the stored configuration changes only if
                    // SetSwitchViewConfig later saves it.
                    foreach (string key in retValue.Items.Keys.ToArray())
                    {
                        var GetData = from row in DB.Tables[CONFIG_TYPE.View.ToString()].AsEnumerable()
                                      where row.Field<string>("ID").Equals(((SwitchView)retValue.Items[key]).View)
                                      select row;

                        if (GetData.Count() == 0)
                        {
                            retValue.Items.Remove(key);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
            return retValue;
        }
        /// <summary>
        /// Switch Views的设置Config设置.
        /// </summary>
        /// <param name="settingObject">SwitchView对象.</param>
        /// <remarks>设置Switch View配置</remarks>
        public static DBReturnData SetSwitchViewConfig(SwitchViews settingObject)
        {
            DBReturnData retValue = new DBReturnData();
            retValue.ReturnCode = false;
            try
            {
                // settingObject.Save() serializes the whole object and stores it under
                // LoginData.UserID. A null settingObject throws; the exception is logged and
                // ReturnCode false is returned.
                retValue = SB.Biz.ConfigDB.DBHelper.SetListOnly(CONFIG_TYPE.SwitchView, ComHelper.REQUEST_FUNCTION.SWITCHVIEW, LoginData.UserID, settingObject.Save());
            }
            catch (Exception ex)
            {
                retValue.ReturnCode = false;
                LogManager.WriteException(ex);
            }
            return retValue;
        }
        /// <summary>
        /// 删除指定用户的Switch View信息.
        /// </summary>
        public static DBReturnData DeleteSwitchViewConfig()
        {
            DBReturnData retValue = new DBReturnData();
            retValue.ReturnCode = false;
            try
            {
                // Returns DBHelper's result directly. The prepared retValue is used only when this
                // call throws.
                return SB.Biz.ConfigDB.DBHelper.DeleteListOnly(CONFIG_TYPE.SwitchView, ComHelper.REQUEST_FUNCTION.SWITCHVIEW, LoginData.UserID);
            }
            catch (Exception ex)
            {
                retValue.ReturnCode = false;
                LogManager.WriteException(ex);
            }
            return retValue;
        }
        #endregion
    }
}
