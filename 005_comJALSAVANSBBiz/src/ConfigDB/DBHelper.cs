/*
 * Keeps a cache of configuration items in memory, with one DataTable per CONFIG_TYPE, mirrors most
 * types to XML files under LocalPath, and keeps both in step with a server reached through
 * ComHelper. Init builds the tables and folders. Load then pulls each type's server list and
 * reconciles the table rows and files against it. Create, update and delete calls go to the server
 * first, and only a successful server call changes the cache and files. Item classes are found by
 * reflection from enum names, and most failures are logged and reported through DBReturnData or a
 * null result instead of being thrown. Every method shares the static DB and LocalPath, so
 * LocalPath has to be set and Init run before anything else.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.IO;
using com.JALSAVAN.Framework.Utility;
using com.JALSAVAN.Framework.Logging;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.Biz.Com;
using com.JALSAVAN.SB.Biz.Config;
using PropertyCollection = com.JALSAVAN.SB.Biz.Config.PropertyCollection;
using PropertyItem = com.JALSAVAN.SB.Biz.Config.PropertyItem;

namespace com.JALSAVAN.SB.Biz.ConfigDB
{
    /// <summary>
    /// Holds no instance state. Every member is static and works on the shared DB DataSet and
    /// LocalPath folder, so all callers in the process see the same cache.
    /// </summary>
    public class DBHelper
    {
        /// <summary>
        /// Holds one table per CONFIG_TYPE, named by the enum name, and every lookup indexes it
        /// with configType.ToString(). Before Init it is null, so lookups throw, and most methods
        /// catch that and log it. Init replaces it, so tables taken from an earlier DataSet stop
        /// being updated.
        /// </summary>
        public static DataSet DB { get; set; }
        /// <summary>
        /// Holds the XML text from IConfigItem.Save. GetItem rebuilds the object from this column,
        /// so a row without it cannot be turned back into an item.
        /// </summary>
        public const string _COLUMN_OBJECT_XML = "ObjectData";
        /// <summary>
        /// CreateDBItem and UpdateDBItem set this to true when they fill the XML column. Rows added
        /// any other way keep the false default set in GetItemTable.
        /// </summary>
        public const string _COLUMN_OBJECT_LOADED = "ObjectLoaded";

        /// <summary>
        /// Path strings are built by plain concatenation, as LocalPath + type name + "\\", so this
        /// value must already end with a directory separator.
        /// </summary>
        public static string LocalPath { get; internal set; }

        /// <summary>
        /// DB 초기화
        /// </summary>
        public static void Init()
        {
            // Every cached row is dropped here. Init therefore needs a later Load for each type to
            // fill the cache again.
            DB = new DataSet();

            //local dbstore의 폴더명 생성
            foreach (string type in Enum.GetNames(typeof(com.JALSAVAN.SB.Common.CodeLib.CONFIG_TYPE)))
            {
                // GetNames followed by Parse walks every CONFIG_TYPE value, so each value gets a
                // table whose columns come from GetItemTable. Enum names are unique, so adding the
                // tables never collides on a name.
                DB.Tables.Add(GetItemTable((Common.CodeLib.CONFIG_TYPE)Enum.Parse(typeof(Common.CodeLib.CONFIG_TYPE), type)));
                // A folder such as "<LocalPath>Adapter\\" is made for every type, including
                // ViewMap, View and User, whose items are never written as files.
                if (!Directory.Exists(DBHelper.LocalPath + type + "\\"))
                {
                    Directory.CreateDirectory(DBHelper.LocalPath + type + "\\");
                }
            }
        }

        /// <summary>
        /// Reconciles one type's table and folder with the server list. The result is a fresh
        /// DBReturnData that is never filled in, so callers learn nothing about success from it;
        /// errors only reach the log.
        /// </summary>
        public static DBReturnData Load(Common.CodeLib.CONFIG_TYPE configType)
        {
            DBReturnData returnData = new DBReturnData();

            ListCollection listObject = null;
            try
            {
                //서버에서 타입별 리스트 가져오기
                listObject = GetServerConfigList(configType);
                // GetServerConfigList returns null on any failure, including "There is no data.".
                // The guard then leaves the existing rows and files as they are, so an empty or
                // failed server response never clears the cache.
                if (listObject != null && listObject.Items.Count > 0)
                {
                    //로컬DB에서 DELETE(lsitObject에 없는 로컬DB의 item)하기
                    EnumerableRowCollection<DataRow> deleteData = DB.Tables[configType.ToString()].AsEnumerable().Where(
                        item => !listObject.Items.AsEnumerable().Select(list => list.Value.ID).Contains(item.Field<string>("ID")));
                    // deleteData is a deferred query, so Count() runs it once and ToArray() runs
                    // it again. The array is a snapshot, which keeps Rows.Remove from changing the
                    // table while the query is still walking it.
                    if (deleteData.Count() > 0)
                    {
                        // Rows whose ID is missing from the server list are removed first, so the
                        // insert and update pass below only sees IDs the server still has.
                        foreach (DataRow row in deleteData.ToArray())
                        {
                            DB.Tables[configType.ToString()].Rows.Remove(row);
                        }
                    }

                    //로컬DB에서 UPDATE
                    foreach (string key in listObject.Items.Keys)
                    {
                        // When a row with the server key already exists, it is updated; otherwise
                        // a row is inserted. Neither call gets a config object, so the XML column
                        // is filled through GetDBItem, from the local file first and then from the
                        // server.
                        EnumerableRowCollection<DataRow> updateData = DB.Tables[configType.ToString()].AsEnumerable().Where(row => row.Field<string>("ID") == key);
                        if (updateData.Count() > 0)
                        {
                            //local db update
                            DBHelper.UpdateDBItem(configType, listObject.Items[key]);
                        }
                        else
                        {
                            //local db insert
                            DBHelper.CreateDBItem(configType, listObject.Items[key]);
                        }
                    }

                    //파일 DELETE(listObject에 없는 파일)한다.
                    DeleteFileItemOld(configType, listObject);
                }
            }
            catch (Exception ex)
            {
                // An exception part-way through leaves whatever deletes and upserts already ran.
                // Nothing is rolled back.
                LogManager.WriteException(ex);
            }
            finally
            {
                listObject = null;
            }

            // Returns the default DBReturnData whether the sync succeeded or not.
            return returnData;
        }

        #region DBHelper_Item - 서버 통신을 통한 Item의 조회 / 생성 / 수정 / 삭제

        /// <summary>
        /// Config Item 값을 가져온다.
        /// </summary>
        /// <param name="configType">해당 값의 Type</param>
        /// <param name="configID">가져올 값의 ID</param>
        /// <returns></returns>
        public static IConfigItem GetItem(Common.CodeLib.CONFIG_TYPE configType, string configID)
        {
            // The item class is found through the same name lookup used in GetFileItem and the
            // server methods, so the enum name and the class name must match exactly.
            IConfigItem configObject = null;
            // The item class is resolved by name in the IConfigItem namespace, for example Adapter
            // gives "<namespace>.Adapter". An enum value without a matching class makes this
            // method return null.
            Type type = Type.GetType(typeof(IConfigItem).Namespace + "." + configType.ToString());

            #region 로컬 캐쉬 DB에서 조회
            // This reads only the in-memory table. A missing row returns null without falling back
            // to the file or the server, unlike GetDBItem.
            try 
            {
                // This is checked inside the try, and the early return still passes through no
                // finally, so null comes back without any logging.
                if (type == null)
                {
                    return null;
                }

                // The rows are matched on the string ID column. If more than one row matches, only
                // the first is used.
                EnumerableRowCollection<DataRow> rows = DB.Tables[configType.ToString()].AsEnumerable().Where(row => row.Field<string>("ID") == configID);
                if (rows.Count() > 0)
                {
                    // Activator needs a public parameterless constructor on the item class. Load
                    // then fills the new object from the cached XML text.
                    configObject = (IConfigItem)Activator.CreateInstance(type);
                    configObject.Load(rows.First()[_COLUMN_OBJECT_XML].ToString());
                    // The XML cached by CreateItem and UpdateItem holds LoginPW encrypted, because
                    // Save runs while the value is encrypted. This step decrypts it so the
                    // returned Adapter carries the plain value.
                    if (configType.Equals(Common.CodeLib.CONFIG_TYPE.Adapter) && ((Adapter)configObject).Properties.Get("LoginPW") != null)
                    {
                        ((Adapter)configObject).Properties.Set("LoginPW", SecurityManager.Decrypt(((Adapter)configObject).Properties.Get("LoginPW").ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                // A decrypt, load or cast failure gives null, the same result as a cache miss.
                // Callers cannot tell the two apart.
                configObject = null;
                LogManager.WriteException(ex);
            }
            #endregion

            return configObject;
        }

        /// <summary>
        /// Config Item 값을 수정한다.
        /// </summary>
        /// <param name="configType">수정할 값의 Type</param>
        /// <param name="configObject">수정할 값의 Object</param>
        /// <returns></returns>
        internal static DBReturnData SetItem(Common.CodeLib.CONFIG_TYPE configType, IConfigItem configObject)
        {
            // Routes the save to UpdateItem or CreateItem depending on whether the local cache
            // already has the ID. Both paths contact the server before changing the cache.
            DBReturnData returnData = new DBReturnData();
            // The ID is set before the branch so that a result built in the catch block still
            // names the item. A result returned from either branch replaces this object.
            returnData.ID = configObject.ID;

            try
            {
                // Only the local cache is consulted. An item that exists on the server but not yet
                // in the cache takes the CreateItem path, which still sends SET to the server.
                EnumerableRowCollection<DataRow> rows = DB.Tables[configType.ToString()].AsEnumerable().Where(row => row.Field<string>("ID") == configObject.ID);
                if (rows.Count() > 0)
                {
                    returnData = DBHelper.UpdateItem(configType, configObject);
                }
                else
                {
                    returnData = DBHelper.CreateItem(configType, configObject);
                }
            }
            catch (Exception ex)
            {
                // Only an exception raised outside the called methods reaches here, because
                // CreateItem and UpdateItem catch their own exceptions.
                returnData.ReturnCode = false;
                returnData.ReturnValue = ex.Message;
                LogManager.WriteException(ex);
            }

            return returnData;
        }

        /// <summary>
        /// Config Item 값을 생성한다.
        /// </summary>
        /// <param name="configType">생성할 값의 Type</param>
        /// <param name="configObject">생성할 값의 Object</param>
        /// <returns></returns>
        public static DBReturnData CreateItem(Common.CodeLib.CONFIG_TYPE configType, IConfigItem configObject)
        {
            // The steps run in a fixed order: duplicate check against the cache, password
            // encryption, server SET, then the cache insert. The cache is touched only after the
            // server reports success.
            DBReturnData returnData = new DBReturnData();
            returnData.ID = configObject.ID;
            string loginPW = null;

            try
            {
                //로컬DB에 존재하는지 확인
                EnumerableRowCollection<DataRow> rows = DB.Tables[configType.ToString()].AsEnumerable().Where(row => row.Field<string>("ID") == configObject.ID);
                // A duplicate returns before any server call, and ErrorType DuplicatedID lets
                // callers tell this apart from a server rejection.
                if (rows.Count() > 0)
                {
                    returnData.ErrorType = DBReturnData.ERROR_TYPE.DuplicatedID;
                    returnData.ReturnCode = false;
                    returnData.ReturnValue = "Duplicated ID";
                    return returnData;
                }

                //비밀번호의 경우 서버로 보낼 때만 암호화
                if (configType.Equals(Common.CodeLib.CONFIG_TYPE.Adapter) && ((Adapter)configObject).Properties.Get("LoginPW") != null)
                {
                    // The plain value is kept so that finally can restore it. A non-null loginPW
                    // is also the only signal that a restore is needed. The object is changed in
                    // place because Save, called by the server and cache steps, serializes the
                    // object's current properties.
                    loginPW = ((Adapter)configObject).Properties.Get("LoginPW").ToString();
                    ((Adapter)configObject).Properties.Set("LoginPW", SecurityManager.Encrypt(loginPW));
                }

                //서버 DB에 Item 을 Set 한다.
                ReturnData serverReturnData = DBHelper.SetServerConfigItem(configType, configObject.ID, configObject);
                // SetServerConfigItem also writes the local file when it succeeds. If it returns
                // null after an exception, reading ReturnCode throws, and the catch below reports
                // that exception message.
                returnData.ReturnCode = serverReturnData.ReturnCode;
                if (returnData.ReturnCode == false)
                {
                    // On rejection the server's own message is passed to the caller, while
                    // UpdateItem and DeleteItem put a fixed "Server error." text in its place.
                    returnData.ReturnValue = serverReturnData.ReturnValue;
                    return returnData;
                }

                //로컬DB에 Item 을 Set 한다.
                returnData = DBHelper.CreateDBItem(configType, ListItemBase.GetListItem(configObject), configObject);
            }
            catch (Exception ex)
            {
                // The server may already hold the item when the cache insert fails here. The
                // result then reports failure even though the server and file were updated.
                LogManager.WriteException(ex);
                returnData.ReturnCode = false;
                returnData.ReturnValue = ex.Message;
            }
            finally
            {
                // Only what is sent and cached is encrypted; the caller's object gets its plain
                // password back, so a retry or a later save does not encrypt it twice.
                if (loginPW != null)
                    ((Adapter)configObject).Properties.Set("LoginPW", loginPW);
            }

            // On success the result is the one from CreateDBItem, whose ReturnCode is whatever
            // DBReturnData defaults to when no failure is set.
            return returnData;
        }

        /// <summary>
        /// Config Item 값을 수정한다.
        /// </summary>
        /// <param name="configType">수정할 값의 Type</param>
        /// <param name="configObject">수정할 값의 Object</param>
        /// <returns></returns>
        public static DBReturnData UpdateItem(Common.CodeLib.CONFIG_TYPE configType, IConfigItem configObject)
        {
            // Follows the same order as CreateItem: encrypt, server SET, then the cache. There is
            // no duplicate check, and a missing cache row is handled by UpdateDBItem.
            DBReturnData returnData = new DBReturnData();
            returnData.ID = configObject.ID;
            // Stays null if an exception happens before the server call returns.
            ReturnData serverReturnData = null;
            string loginPW = null;

            try
            {
                //비밀번호의 경우 서버로 보낼 때만 암호화
                if (configType.Equals(com.JALSAVAN.SB.Common.CodeLib.CONFIG_TYPE.Adapter) && ((Adapter)configObject).Properties.Get("LoginPW") != null)
                {
                    // Remembers the plain password so that finally can put it back after the
                    // encrypted form has been sent and cached.
                    loginPW = ((Adapter)configObject).Properties.Get("LoginPW").ToString();
                    ((Adapter)configObject).Properties.Set("LoginPW", SecurityManager.Encrypt(loginPW));
                }

                //ConfigXXXX DB에 Item 을 Set한다.
                serverReturnData = DBHelper.SetServerConfigItem(configType, configObject.ID, configObject);
                // On success the file has already been rewritten by SetServerConfigItem. Only the
                // cache row remains to be updated.
                returnData.ReturnCode = serverReturnData.ReturnCode;
                if (returnData.ReturnCode == false)
                {
                    // The server's own message is replaced here by this fixed text. The server's
                    // message still reaches the log through SetServerConfigItem.
                    returnData.ReturnValue = "Server error.";
                    return returnData;
                }

                //CacheDB에 Item 을 Set 한다.
                returnData = DBHelper.UpdateDBItem(configType, ListItemBase.GetListItem(configObject), configObject);
            }
            catch (Exception ex)
            {
                // A failure after a successful server SET leaves the server and file newer than
                // the cache row.
                LogManager.WriteException(ex);
                returnData.ReturnCode = false;
                returnData.ReturnValue = ex.Message;
            }
            finally
            {
                // Only what is sent and cached is encrypted; the caller's object gets its plain
                // password back, so a retry or a later save does not encrypt it twice.
                if (loginPW != null)
                    ((Adapter)configObject).Properties.Set("LoginPW", loginPW);
            }

            // Returns the result from UpdateDBItem on success. When that method has to insert a
            // missing row instead, its result still carries only the ID.
            return returnData;
        }

        /// <summary>
        /// Config Item 값을 삭제한다.
        /// 서버DB, 로컬DB와 파일을 삭제한다.
        /// </summary>
        /// <param name="configType">삭제할 값의 Type</param>
        /// <param name="configID">삭제할 값의 ID</param>
        /// <returns></returns>
        public static DBReturnData DeleteItem(Common.CodeLib.CONFIG_TYPE configType, string configID, IConfigItem configObject)
        {
            // Deletes on the server first and then from the cache. The local file is removed
            // inside DeleteServerConfigItem when the server accepts the request.
            DBReturnData returnData = new DBReturnData();
            returnData.ID = configID;
            // configObject is read only for Tag, where it is serialized for the request, so it
            // must be non-null for that type and may be null for others.
            ReturnData serverReturnData = null;

            try
            {
                //ConfigXXXX DB의 Item 을 삭제한다.
                serverReturnData = DBHelper.DeleteServerConfigItem(configType, configID, configObject);
                // A null server result, which comes after an exception inside
                // DeleteServerConfigItem, throws here and is reported through the catch.
                returnData.ReturnCode = serverReturnData.ReturnCode;
                if (returnData.ReturnCode == false)
                {
                    // Returns before touching the cache, so a rejected delete keeps the cached row
                    // and its file.
                    returnData.ReturnValue = "Server error.";
                    return returnData;
                }

                //CacheDB의 Item 을 삭제한다.
                EnumerableRowCollection<DataRow> rows = DB.Tables[configType.ToString()].AsEnumerable().Where(row => row.Field<string>("ID") == configID);
                // ToArray takes a snapshot before removing, so the table is not changed under the
                // running query. Only the first matching row is removed.
                DataRow[] deleteData = rows.ToArray();
                if (deleteData.Count() > 0)
                {
                    DB.Tables[configType.ToString()].Rows.Remove(deleteData.First());
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteException(ex);
                returnData.ReturnCode = false;
                returnData.ReturnValue = ex.Message;
            }

            return returnData;
        }
        #endregion

        #region DBHelper_Local - LOCAl 메모리내에 존재하는 DataTable을 관리하는 영역

        /// <summary>
        /// DataTable에 컬럼을 추가하고 설정한다.
        /// </summary>
        /// <param name="configType"></param>
        /// <returns></returns>
        internal static DataTable GetItemTable(Common.CodeLib.CONFIG_TYPE configType)
        {
            // Builds the empty table for one type. Its columns mirror the "<type>List" class,
            // which lets CreateDBItem and UpdateDBItem copy list-item properties into columns with
            // the same names.
            DataTable dt = null;
            Type type = null;

            try
            {
                // Columns come from the public properties of the "<type>List" class, for example
                // Adapter uses AdapterList. If that class is missing, type is null, the exception
                // is logged, and a table with no columns is returned.
                type = Type.GetType(typeof(IListItem).Namespace + "." + configType.ToString() + "List");
                // The table is created before the property walk, so a failure during the walk
                // still returns a named table instead of null, and Init can add it.
                dt = new DataTable(configType.ToString());

                // Each public property becomes a column of the property's own CLR type. The ID
                // lookups elsewhere read Field<string>("ID"), so the list class needs a string ID
                // property.
                foreach (PropertyInfo info in type.GetProperties())
                {
                    dt.Columns.Add(info.Name, info.PropertyType);
                }
                // The two extra columns are added after the list properties. The copy loops in
                // CreateDBItem and UpdateDBItem skip them by name and fill them separately.
                dt.Columns.Add(_COLUMN_OBJECT_XML, typeof(string));
                dt.Columns.Add(_COLUMN_OBJECT_LOADED, typeof(bool));
                dt.Columns[_COLUMN_OBJECT_LOADED].DefaultValue = false;
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }

            return dt;
        }

        /// <summary>
        /// 로컬 파일에서 Config Object를 가져오고, 없으면 서버에서 가져온다.
        /// </summary>
        /// <param name="configType">Config Object의 Type</param>
        /// <param name="configID">Config Object의 ID</param>
        /// <returns></returns>
        public static IConfigItem GetDBItem(Common.CodeLib.CONFIG_TYPE configType, string configID)
        {
            // Looks in the local file first and then on the server, without reading the in-memory
            // table. A server hit is also written to the file by GetServerConfigItem, so the next
            // call is answered from disk.
            IConfigItem configObject = null;

            try
            {
                configObject = GetFileItem(configType, configID);
                if (configObject == null)
                {
                    configObject = GetServerConfigItem(configType, configID);
                }
            }
            catch (Exception ex)
            {
                // Both inner calls already catch their own errors, so this only guards against
                // anything they let through. Null means neither source had the item.
                LogManager.WriteException(ex);
            }

            return configObject;
        }

        /// <summary>
        /// 로컬메모리에 있는 DB에 Item을 입력하거나 수정한다.
        /// </summary>
        /// <param name="configType">저장할 값의 Type</param>
        /// <param name="configObject">저장할 값의 Object</param>
        /// <returns></returns>
        public static DBReturnData SetDBItem(Common.CodeLib.CONFIG_TYPE configType, IConfigItem configObject)
        {
            // Updates only the in-memory table and never calls the server. The given object is
            // reduced to its list item, and the XML column is then refilled through GetDBItem, not
            // from this object.
            DBReturnData returnData = new DBReturnData();

            try
            {
                // A null object or a null or empty ID is rejected before any lookup, so every
                // cached row keeps a usable key.
                if (configObject != null && configObject.ID != null && configObject.ID.Length > 0)
                {
                    returnData.ID = configObject.ID;
                    EnumerableRowCollection<DataRow> rows = DB.Tables[configType.ToString()].AsEnumerable().Where(row => row.Field<string>("ID") == configObject.ID);
                    if (rows.Count() > 0)
                    {
                        // No configObject is passed, so UpdateDBItem and CreateDBItem load the XML
                        // from the file or the server. Unsaved changes on configObject do not
                        // reach the XML column.
                        returnData = DBHelper.UpdateDBItem(configType, ListItemBase.GetListItem(configObject));
                    }
                    else
                    {
                        returnData = DBHelper.CreateDBItem(configType, ListItemBase.GetListItem(configObject));
                    }
                }
                else
                {
                    // Only the log message spells "objct" this way. The returned text says "No
                    // object".
                    LogManager.WriteError("No objct");
                    returnData.ReturnCode = false;
                    returnData.ReturnValue = "No object";
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
                returnData.ReturnCode = false;
                returnData.ReturnValue = ex.Message;
            }

            return returnData;
        }

        /// <summary>
        /// 서버DB로 부터 받아온 Item을 로컬메모리에 있는 DB에 Insert(Create)데이터를 입력한다.
        /// </summary>
        /// <param name="configType">저장할 값의 Type</param>
        /// <param name="configObject">저장할 값의 Object</param>
        /// <returns></returns>
        internal static DBReturnData CreateDBItem(Common.CodeLib.CONFIG_TYPE configType, IListItem listObject, IConfigItem configObject = null)
        {
            // Inserts one row built from the list item. When configObject is null, the XML is
            // fetched through GetDBItem. A duplicate ID is refused instead of overwritten.
            DBReturnData returnData = new DBReturnData();

            try
            {
                // Keeps the rule that every row has a non-empty ID. An empty ID gets a failure
                // result, not an exception.
                if (listObject != null && listObject.ID != null && listObject.ID.Length > 0)
                {
                    returnData.ID = listObject.ID;
                    EnumerableRowCollection<DataRow> rows = DB.Tables[configType.ToString()].AsEnumerable().Where(row => row.Field<string>("ID") == listObject.ID);
                    // Returns DuplicatedID without changing the row. Load and SetDBItem avoid this
                    // case by checking for the row first.
                    if (rows.Count() > 0)
                    {
                        returnData.ErrorType = DBReturnData.ERROR_TYPE.DuplicatedID;
                        returnData.ReturnCode = false;
                        returnData.ReturnValue = "Duplicated ID";
                        return returnData;
                    }

                    // NewRow gives a detached row with the column defaults, so ObjectLoaded starts
                    // false until the loop sets it.
                    DataRow row = DB.Tables[configType.ToString()].NewRow();
                    // The columns are in the order GetItemTable made them: list-class properties
                    // first, then ObjectData, then ObjectLoaded. That means configObject, once
                    // fetched, is reused for the rest of the loop.
                    foreach (DataColumn column in DB.Tables[configType.ToString()].Columns)
                    {
                        //dataTable의 값입력
                        if (!column.ColumnName.Equals(_COLUMN_OBJECT_XML) && !column.ColumnName.Equals(_COLUMN_OBJECT_LOADED))
                        {
                            // Each column is filled by reading the same-named property from the
                            // list item through reflection and converting it to the column type. A
                            // missing property or a failed conversion throws, and the row is never
                            // added.
                            row[column.ColumnName] = Convert.ChangeType(listObject.GetType().GetProperty(column.ColumnName).GetValue(listObject, null), column.DataType);
                        }

                        // 테이블명이 ViewMap 이 아닌것만 _COLUMN_OBJECT_XML, _COLUMN_OBJECT_LOADED 값을 구성한다.
                        if (configType.Equals(Common.CodeLib.CONFIG_TYPE.ViewMap))
                            continue;

                        // For ViewMap the continue above skips this branch, so ViewMap rows keep
                        // ObjectData empty and ObjectLoaded false.
                        if (column.ColumnName.Equals(_COLUMN_OBJECT_XML))
                        {
                            if (configObject != null)
                            {
                                row[column.ColumnName] = configObject.Save();
                            }
                            else
                            {
                                // The fetched object is also assigned to configObject. If neither
                                // the file nor the server has it, ObjectData stays empty, but the
                                // branch below still sets ObjectLoaded to true.
                                configObject = GetDBItem(configType, listObject.ID);
                                if (configObject != null)
                                {
                                    row[column.ColumnName] = configObject.Save();
                                }
                            }
                        }
                        else if (column.ColumnName.Equals(_COLUMN_OBJECT_LOADED))
                        {
                            row[column.ColumnName] = true;
                        }
                    }
                    // The row is attached only after every column has been set, so an exception
                    // part-way leaves the table unchanged.
                    DB.Tables[configType.ToString()].Rows.Add(row);
                }
                else
                {
                    // The message names CreateDBItem. UpdateDBItem uses the same text for its own
                    // empty input.
                    returnData.ReturnCode = false;
                    returnData.ReturnValue = "No data to CreateDBItem";
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
                returnData.ReturnCode = false;
                returnData.ReturnValue = ex.Message;
            }

            return returnData;
        }

        /// <summary>
        /// 서버DB로 부터 받아온 Item을 로컬메모리에 있는 DB를 Update한다.
        /// </summary>
        /// <param name="configType">수정할 값의 Type</param>
        /// <param name="configObject">수정할 값의 Object</param>
        /// <returns></returns>
        internal static DBReturnData UpdateDBItem(Common.CodeLib.CONFIG_TYPE configType, IListItem listObject, IConfigItem configObject = null)
        {
            // Overwrites the first row with the list item's ID. When no row exists, it inserts one
            // instead.
            DBReturnData returnData = new DBReturnData();
            try
            {
                if (listObject != null && listObject.ID != null && listObject.ID.Length > 0)
                {
                    returnData.ID = listObject.ID;
                    EnumerableRowCollection<DataRow> rows = DB.Tables[configType.ToString()].AsEnumerable().Where(row => row.Field<string>("ID") == listObject.ID);
                    // The insert path calls CreateDBItem without configObject, even when one was
                    // supplied, and ignores its result. returnData then carries only the ID.
                    if (rows.Count() == 0)
                    {
                        CreateDBItem(configType, listObject);
                    }
                    else
                    {
                        // Uses the same column walk as CreateDBItem, but writes into the existing
                        // row instead of a new one.
                        foreach (DataColumn column in DB.Tables[configType.ToString()].Columns)
                        {
                            //dataTable의 값입력
                            if (!column.ColumnName.Equals(_COLUMN_OBJECT_XML) && !column.ColumnName.Equals(_COLUMN_OBJECT_LOADED))
                            {
                                // rows is a deferred query, so each First() runs it again. That
                                // keeps working because the ID column is rewritten with the same
                                // ID that the query filters on.
                                rows.First()[column.ColumnName] = Convert.ChangeType(listObject.GetType().GetProperty(column.ColumnName).GetValue(listObject, null), column.DataType);
                            }

                            // 테이블명이 ViewMap 이 아닌것만 _COLUMN_OBJECT_XML, _COLUMN_OBJECT_LOADED 값을 구성한다.
                            if (configType.Equals(Common.CodeLib.CONFIG_TYPE.ViewMap))
                                continue;

                            if (column.ColumnName.Equals(_COLUMN_OBJECT_XML))
                            {
                                if (configObject != null)
                                {
                                    rows.First()[column.ColumnName] = configObject.Save();
                                }
                                else
                                {
                                    // When no object was supplied, this reloads it from the file
                                    // or the server. Callers such as Load rely on this to refresh
                                    // ObjectData from the files written by the server methods.
                                    configObject = GetDBItem(configType, listObject.ID);
                                    if (configObject != null)
                                    {
                                        rows.First()[column.ColumnName] = configObject.Save();
                                    }
                                }
                            }
                            else if (column.ColumnName.Equals(_COLUMN_OBJECT_LOADED))
                            {
                                // This is set even when no XML was found above, the same as in
                                // CreateDBItem.
                                rows.First()[column.ColumnName] = true;
                            }
                        }
                    }
                }
                else
                {
                    returnData.ReturnCode = false;
                    returnData.ReturnValue = "No data to CreateDBItem";
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
                returnData.ReturnCode = false;
                returnData.ReturnValue = ex.Message;
            }

            return returnData;
        }

       /// <summary>
        /// 로컬메모리에 있는 DB의 데이터를 삭제한다.
        /// </summary>
        /// <param name="configType">삭제할 값의 Type</param>
        /// <param name="configID">삭제할 값의 ID</param>
        /// <returns></returns>
        internal static DBReturnData DeleteDBItem(Common.CodeLib.CONFIG_TYPE configType, string configID)
        {
            // Removes the item only from the in-memory table and the local file. The server is not
            // contacted, unlike DeleteItem.
            DBReturnData returnData = new DBReturnData();
            returnData.ID = configID;

            try
            {
                EnumerableRowCollection<DataRow> rows = DB.Tables[configType.ToString()].AsEnumerable().Where(row => row.Field<string>("ID") == configID);
                DataRow[] deleteData = rows.ToArray();
                if (deleteData.Count() > 0)
                {
                    // Only the first matching row is removed, from a snapshot taken by ToArray.
                    DB.Tables[configType.ToString()].Rows.Remove(deleteData.First());
                }

                // This runs whether or not a row was found, so a file left without a cache row is
                // still cleaned up. For ViewMap, View and User it does nothing.
                DeleteFileItem(configType, configID);
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
                returnData.ReturnCode = false;
                returnData.ReturnValue = ex.Message;
            }

            return returnData;
        }
        #endregion

        #region DBHelper_LocalDB - 로칼DB(DBStore) 처리영역

        /// <summary>
        /// 로컬에 저장된 파일을 읽어 Config Object를 만든다.
        /// </summary>
        /// <param name="configType">Config Object의 Type</param>
        /// <param name="configID">Config Object의 ID</param>
        /// <returns></returns>
        public static IConfigItem GetFileItem(Common.CodeLib.CONFIG_TYPE configType, string configID)
        {
            // The item class is found before the try, through the same name lookup as GetItem. If
            // the type is missing, CreateInstance below throws, the error is logged and null is
            // returned.
            Type type = Type.GetType(typeof(IConfigItem).Namespace + "." + configType.ToString());
            IConfigItem configObject = null;
            string fileName = null;
            string configXml = null;

            try
            {
                // The path is LocalPath + type + "\\" + ID + ".xml", for example
                // "<LocalPath>Adapter\\A1.xml". LocalPath must end with a separator, since it is
                // concatenated directly.
                fileName = DBHelper.LocalPath + configType.ToString() + "\\" + configID + ".xml";
                // When the read gives null, no object is built and null is returned. GetDBItem
                // then falls back to the server.
                configXml = FileHelper.ReadTextFile(fileName);
                if (configXml != null)
                {
                    // The object is rebuilt from the stored XML. A parse failure inside Load is
                    // caught below and gives null, the same as a missing file.
                    configObject = (IConfigItem)Activator.CreateInstance(type);
                    configObject.Load(configXml);
                }
            }
            catch (Exception ex)
            {
                configObject = null;
                LogManager.WriteException(ex);
            }

            return configObject;
        }

        /// <summary>
        /// 전달받은 Config Object를 파일에 쓴다.
        /// </summary>
        /// <param name="configType">Config Object의 Type</param>
        /// <param name="configObject">Config Object</param>
        private static void CreateFileItem(Common.CodeLib.CONFIG_TYPE configType, IConfigItem configObject)
        {
            // Serializes the object once and hands the XML to the string overload, which decides
            // whether the type is written at all.
            CreateFileItem(configType, configObject.ID, configObject.Save());
        }

        /// <summary>
        /// 전달받은 Config xml String을 파일에 쓴다.
        /// </summary>
        /// <param name="configType">Config Object의 Type</param>
        /// <param name="configID">Config Object의 ID</param>
        /// <param name="configXml">Config Object의 Xml</param>
        private static void CreateFileItem(Common.CodeLib.CONFIG_TYPE configType, string configID, string configXml)
        {
            // All write failures are only logged. The caller, such as GetServerConfigItem, still
            // reports success when the server call worked.
            string fileName = null;

            try
            {
                // ViewMap, View and User are never written to files. These types live only
                // in the in-memory tables.
                if (!configType.Equals(Common.CodeLib.CONFIG_TYPE.ViewMap) && !configType.Equals(Common.CodeLib.CONFIG_TYPE.View) 
                    && !configType.Equals(Common.CodeLib.CONFIG_TYPE.User))
                {
                    // The same path rule as GetFileItem, for example "<LocalPath>Tag\\T1.xml", so
                    // a written file is found again by that method.
                    fileName = DBHelper.LocalPath + configType.ToString() + "\\" + configID + ".xml";
                    FileHelper.WriteTextFile(fileName, configXml);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
        }

        /// <summary>
        /// 해당하는 Config Object의 파일을 삭제한다.
        /// </summary>
        /// <param name="configType">Config Object의 Type</param>
        /// <param name="configID">Config Object의 ID</param>
        private static void DeleteFileItem(Common.CodeLib.CONFIG_TYPE configType, string configID)
        {
            // Delete failures are only logged and never reach the caller's result.
            string fileName = null;

            try
            {
                // Skips the same three types that CreateFileItem never writes, so the read, write
                // and delete paths agree on which types have files.
                if (!configType.Equals(Common.CodeLib.CONFIG_TYPE.ViewMap) && !configType.Equals(Common.CodeLib.CONFIG_TYPE.View) 
                    && !configType.Equals(Common.CodeLib.CONFIG_TYPE.User))
                {
                    // The path is built the same way as when writing, so the file removed is the
                    // one CreateFileItem wrote for this ID.
                    fileName = DBHelper.LocalPath + configType.ToString() + "\\" + configID + ".xml";
                    FileHelper.DeleteFile(fileName);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
        }

        /// <summary>
        /// Removes files for IDs that are no longer in the server list, after Load has already
        /// reconciled the table rows.
        /// </summary>
        private static void DeleteFileItemOld(Common.CodeLib.CONFIG_TYPE configType, ListCollection listObject)
        {
            string[] configXmlFileList = null;
            string configID = null;

            try
            {
                // Lists the type folder built in Init. A null or empty result leaves nothing to
                // delete.
                configXmlFileList = FileHelper.GetFileListInDirectory(DBHelper.LocalPath + configType.ToString());
                if (configXmlFileList != null && configXmlFileList.Length > 0)
                {
                    foreach (string fileName in configXmlFileList)
                    {
                        // The ID is taken from the file name without its extension, for example
                        // "A1.xml" gives "A1", which matches how the files are named when written.
                        configID = FileHelper.GetFileNameWithoutExtension(fileName);
                        // The key comparison follows the list's own dictionary. Any file whose ID
                        // the server no longer lists is removed through DeleteFileItem.
                        if (!listObject.Items.ContainsKey(configID))
                        {
                            DeleteFileItem(configType, configID);
                        }    
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
        }
        #endregion

        #region DBHelper_Server - 서버와의 통신 처리영역

        /// <summary>
        /// 서버로 부터 타입별 리스트를 가져와 Object가 담겨있는 ListCollection을 반환한다.
        /// </summary>
        /// <param name="configType">서버로부터 가져올 Object의 Type</param>
        /// <returns>Config Object가 담겨있는 ListCollection</returns>
        public static ListCollection GetServerConfigList(Common.CodeLib.CONFIG_TYPE configType)
        {
            // If the type is not found, type is null, the Equals call below throws, and the
            // exception is logged with null returned.
            Type type = Type.GetType(typeof(IConfigItem).Namespace + "." + configType.ToString());
            ListCollection listCollection = null;

            try
            {
                ReturnData returnData = null;
                // Tag and SwitchView are listed per user, through their own request functions and
                // LoginData.UserID. Every other type uses the CONFIG list without a user.
                if (type.Equals(typeof(Tag)))
                {
                    returnData = Com.ComHelper.ExecuteConfigCommand(Com.ComHelper.REQUEST_FUNCTION.TAGGING, configType.ToString(), Com.ComHelper.REQUEST_METHOD.LIST, LoginData.UserID);
                }
                else if (type.Equals(typeof(SwitchView)))
                {
                    returnData = Com.ComHelper.ExecuteConfigCommand(Com.ComHelper.REQUEST_FUNCTION.SWITCHVIEW, configType.ToString(), Com.ComHelper.REQUEST_METHOD.LIST, LoginData.UserID);
                }
                else
                {
                    returnData = Com.ComHelper.ExecuteConfigCommand(Com.ComHelper.REQUEST_FUNCTION.CONFIG, configType.ToString(), Com.ComHelper.REQUEST_METHOD.LIST);
                }

                // ItemType is set before Load so that the collection knows which item class to
                // build from the returned text.
                if (returnData.ReturnCode)
                {
                    listCollection = new ListCollection();
                    listCollection.ItemType = type;
                    listCollection.Load(returnData.ReturnValue);
                }
                else
                {
                    // An empty result from the server comes back as a failure with this exact
                    // text. That case is treated as normal and not logged, but null is still
                    // returned.
                    if (!returnData.ReturnValue.Equals("There is no data."))
                    {
                        LogManager.WriteError("(" + configType.ToString() + ") " + returnData.ReturnValue);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }

            return listCollection;
        }

        /// <summary>
        /// 서버로 부터 타입별 스팬의 sync Item list를 가져온다.
        /// </summary>
        /// <param name="configType">서버로부터 가져올 Object의 Type</param>
        /// <param name="syncDatetimeString">가져올 데이터의 기준 시간(이 시간 이후의 데이터를 가져온다)</param>
        /// <returns></returns>
        public static string GetServerConfigSyncList(Common.CodeLib.CONFIG_TYPE configType, string syncDatetimeString)
        {
            // Returns the raw server text without parsing it. Null means the type is unknown, the
            // request failed, or an exception was thrown.
            string listString = null;
            Type type = Type.GetType(typeof(IConfigItem).Namespace + "." + configType.ToString());

            try
            {
                if (type == null)
                {
                    return null;
                }

                ReturnData returnData = null;
                // Tag and SwitchView ignore syncDatetimeString and ask for their full per-user
                // list. Only the other types send a SYNC request with the timestamp.
                if (type.Equals(typeof(Tag)))
                {
                    returnData = Com.ComHelper.ExecuteConfigCommand(Com.ComHelper.REQUEST_FUNCTION.TAGGING, configType.ToString(), Com.ComHelper.REQUEST_METHOD.LIST, LoginData.UserID);
                }
                else if (type.Equals(typeof(SwitchView)))
                {
                    returnData = Com.ComHelper.ExecuteConfigCommand(Com.ComHelper.REQUEST_FUNCTION.SWITCHVIEW, configType.ToString(), Com.ComHelper.REQUEST_METHOD.LIST, LoginData.UserID);
                }
                else
                {
                    returnData = Com.ComHelper.ExecuteConfigCommand(Com.ComHelper.REQUEST_FUNCTION.CONFIG, configType.ToString(), Com.ComHelper.REQUEST_METHOD.SYNC, null, syncDatetimeString);
                }
                if (returnData.ReturnCode)
                {
                    listString = returnData.ReturnValue;
                }
                else
                {
                    listString = null;
                    // Unlike GetServerConfigList, a "There is no data." response is logged here
                    // too.
                    LogManager.WriteError("(" + configType.ToString() + ") " + returnData.ReturnValue);
                }
            }
            catch (Exception ex)
            {
                listString = null;
                LogManager.WriteException(ex);
            }

            return listString;
        }

        /// <summary>
        /// 서버로 부터 해당하는 Config Object를 가져온다.
        /// </summary>
        /// <param name="configType">Config Object의 Type</param>
        /// <param name="configID">Config Object의 ID</param>
        /// <returns>서버로 부터 받아온 Config Object</returns>
        public static IConfigItem GetServerConfigItem(Common.CodeLib.CONFIG_TYPE configType, string configID)
        {
            // Fetches one item by ID through the CONFIG function for every type, with no Tag or
            // SwitchView special case.
            Type type = Type.GetType(typeof(IConfigItem).Namespace + "." + configType.ToString());
            IConfigItem item = null;

            try
            {
                ReturnData returnData = null;
                // The server answer is the item's XML. A success with an empty value is treated as
                // not found.
                returnData = Com.ComHelper.ExecuteConfigCommand(Com.ComHelper.REQUEST_FUNCTION.CONFIG, configType.ToString(), Com.ComHelper.REQUEST_METHOD.GET, configID);
                if (returnData.ReturnCode)
                {
                    if (returnData.ReturnValue != null && returnData.ReturnValue.Length > 0)
                    {
                        // Builds the item class from the enum name. A missing class makes
                        // CreateInstance throw, which is logged and gives null.
                        item = (IConfigItem)Activator.CreateInstance(type);
                        item.Load(returnData.ReturnValue);
                        // Saving the fetched item as a file is what lets GetDBItem answer the next
                        // request from disk. For ViewMap, View and User the write is skipped.
                        CreateFileItem(configType, item);
                    }
                    else
                    {
                        item = null;
                        LogManager.WriteError("(" + configType.ToString() + ", " + (configID != null ? configID : "no configID") + ") No return value");
                    }
                }
                else
                {
                    item = null;
                    // A plain "There is no data." answer is expected for unknown IDs and is not
                    // logged.
                    if (!returnData.ReturnValue.Equals("There is no data."))
                    {
                        LogManager.WriteError("(" + configType.ToString() + ", " + (configID != null ? configID : "no configID") + ") " + returnData.ReturnValue);
                    }
                }
            }
            catch (Exception ex)
            {
                item = null;
                LogManager.WriteException(ex);
            }

            return item;
        }

        /// <summary>
        /// 해당하는 Config Object를 변경한다(서버 DB와 로컬 파일을 변경한다.)
        /// </summary>
        /// <param name="configType">Config Object의 Type</param>
        /// <param name="configID">Config Object의 ID</param>
        /// <param name="configObject">Config Object</param>
        /// <returns></returns>
        public static ReturnData SetServerConfigItem(Common.CodeLib.CONFIG_TYPE configType, string configID, IConfigItem configObject)
        {
            // Serializes the object once, so the server and the local file receive the same XML
            // text.
            return SetServerConfigItem(configType, configID, configObject.Save());
        }

        /// <summary>
        /// 해당하는 Config Object를 변경한다(서버 DB와 로컬 파일을 변경한다.)
        /// </summary>
        /// <param name="configType">Config Object의 Type</param>
        /// <param name="configID">Config Object의 ID</param>
        /// <param name="configData">Config Object의 Xml</param>
        /// <returns></returns>
        public static ReturnData SetServerConfigItem(Common.CodeLib.CONFIG_TYPE configType, string configID, string configData)
        {
            // Null is returned if an exception occurs. CreateItem and UpdateItem read ReturnCode
            // right away, so that turns into their own caught exception.
            ReturnData returnData = null;
            Type type = Type.GetType(typeof(IConfigItem).Namespace + "." + configType.ToString());

            try
            {
                // ViewMap goes through MAPPING and Tag through TAGGING. For Tag, the login user ID
                // is sent in place of configID, while the file below is still named by configID.
                if (type.Equals(typeof(ViewMap)))
                {
                    returnData = Com.ComHelper.ExecuteConfigCommand(Com.ComHelper.REQUEST_FUNCTION.MAPPING, configType.ToString(), Com.ComHelper.REQUEST_METHOD.SET, configID, configData);
                }
                else if (type.Equals(typeof(Tag)))
                {
                    returnData = Com.ComHelper.ExecuteConfigCommand(Com.ComHelper.REQUEST_FUNCTION.TAGGING, configType.ToString(), Com.ComHelper.REQUEST_METHOD.SET, LoginData.UserID, configData);
                }
                else
                {
                    returnData = Com.ComHelper.ExecuteConfigCommand(Com.ComHelper.REQUEST_FUNCTION.CONFIG, configType.ToString(), Com.ComHelper.REQUEST_METHOD.SET, configID, configData);
                }

                // The file is written only after the server accepts the change, so the files never
                // get ahead of the server.
                if (returnData.ReturnCode)
                {
                    CreateFileItem(configType, configID, configData);
                }
                else
                {
                    LogManager.WriteError("(" + configType.ToString() + ", " + (configID != null ? configID : "no configID") + ") " + returnData.ReturnValue);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }

            return returnData;
        }

        /// <summary>
        /// 해당하는 Config Object를 삭제한다(서버 DB와 로컬 파일을 삭제한다)
        /// </summary>
        /// <param name="configType">Config Object의 Type</param>
        /// <param name="configID">Config Object의 ID</param>
        /// <param name="configObject">Config Object</param>
        /// <returns></returns>
        public static ReturnData DeleteServerConfigItem(Common.CodeLib.CONFIG_TYPE configType, string configID, IConfigItem configObject)
        {
            // Has the same null-on-exception contract as SetServerConfigItem, and DeleteItem
            // relies on the same catch to handle it.
            ReturnData returnData = null;
            Type type = Type.GetType(typeof(IConfigItem).Namespace + "." + configType.ToString());

            try
            {
                if (type.Equals(typeof(ViewMap)))
                {
                    returnData = Com.ComHelper.ExecuteConfigCommand(Com.ComHelper.REQUEST_FUNCTION.MAPPING, configType.ToString(), Com.ComHelper.REQUEST_METHOD.DELETE, configID, null);
                }
                else if (type.Equals(typeof(Tag)))
                {
                    // Tag deletes send the whole serialized object and no ID, so configObject must
                    // be present for this type.
                    returnData = Com.ComHelper.ExecuteConfigCommand(Com.ComHelper.REQUEST_FUNCTION.TAGGING, configType.ToString(), Com.ComHelper.REQUEST_METHOD.DELETE, null, configObject.Save());
                }
                else
                {
                    returnData = Com.ComHelper.ExecuteConfigCommand(Com.ComHelper.REQUEST_FUNCTION.CONFIG, configType.ToString(), Com.ComHelper.REQUEST_METHOD.DELETE, configID, null);
                }

                // The local file goes only when the server confirms the delete, which keeps the
                // files in step with the server.
                if (returnData.ReturnCode)
                {
                    DeleteFileItem(configType, configID);
                }
                else
                {
                    LogManager.WriteError("(" + configType.ToString() + ", " + (configID != null ? configID : "no configID") + ") " + returnData.ReturnValue);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }

            return returnData;
        }

        /// <summary>
        /// UserView, FavoriteView, AuthorityView에 해당된다.
        /// </summary>
        /// <param name="configType"></param>
        /// <param name="function"></param>
        /// <param name="configID"></param>
        /// <returns></returns>
        public static ListOnlyCollection GetListOnly(Common.CodeLib.CONFIG_TYPE configType, Com.ComHelper.REQUEST_FUNCTION function, string configID)
        {
            // The collection class is the item class name plus "s", for example UserView gives
            // UserViews, and it must derive from ListOnlyCollection for the cast below.
            Type type = Type.GetType(typeof(IConfigItem).Namespace + "." + configType.ToString() + "s");
            Type itemType = Type.GetType(typeof(IConfigItem).Namespace + "." + configType.ToString());
            ListOnlyCollection data = null;

            try
            {
                // The caller chooses the request function, so the same type can be listed through
                // different server functions. The result is not cached or written to a file.
                ReturnData returnData = Com.ComHelper.ExecuteConfigCommand(function, configType.ToString(), Com.ComHelper.REQUEST_METHOD.LIST, configID);
                if (returnData.ReturnCode)
                {
                    // ItemType is set before Load so that the collection builds items of the
                    // singular class.
                    data = (ListOnlyCollection)Activator.CreateInstance(type);
                    data.ItemType = itemType;
                    data.Load(returnData.ReturnValue);
                }
                else
                {
                    // Every failure is logged here, including "There is no data.", and null is
                    // returned.
                    LogManager.WriteError(returnData.ReturnValue);
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
                data = null;
            }

            return data;
        }

        /// <summary>
        /// UserView, FavoriteView, AuthorityView, UserViewConfig, UserViewTag에 해당된다.
        /// </summary>
        /// <param name="configType"></param>
        /// <param name="function"></param>
        /// <param name="configID"></param>
        /// <param name="configData"></param>
        /// <returns></returns>
        public static DBReturnData SetListOnly(Common.CodeLib.CONFIG_TYPE configType, Com.ComHelper.REQUEST_FUNCTION function, string configID, string configData)
        {
            // Sends SET straight to the server and copies its code and message. Neither the
            // in-memory tables nor the files are touched.
            DBReturnData returnData = new DBReturnData();

            try
            {
                // configData is passed through unchanged, as already-serialized text, in the same
                // argument slot the other SET calls use.
                ReturnData serverReturnData = Com.ComHelper.ExecuteConfigCommand(function, configType.ToString(), Com.ComHelper.REQUEST_METHOD.SET, configID, configData);
                returnData.ReturnCode = serverReturnData.ReturnCode;
                returnData.ReturnValue = serverReturnData.ReturnValue;
                if (serverReturnData.ReturnCode == false)
                {
                    LogManager.WriteError(serverReturnData.ReturnValue);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
                returnData.ReturnCode = false;
                returnData.ReturnValue = ex.Message;
            }

            return returnData;
        }

        /// <summary>
        /// UserView, FavoriteView, AuthorityView, UserViewConfig, UserViewTag에 해당된다.
        /// </summary>
        /// <param name="configType"></param>
        /// <param name="function"></param>
        /// <param name="configID"></param>
        /// <returns></returns>
        public static DBReturnData DeleteListOnly(Common.CodeLib.CONFIG_TYPE configType, Com.ComHelper.REQUEST_FUNCTION function, string configID)
        {
            // Deletes on the server only, with no data argument. Local tables and files stay as
            // they are.
            DBReturnData returnData = new DBReturnData();

            try
            {
                // The server's code and message are passed back as they are. A failure is logged,
                // but there is no retry or local cleanup.
                ReturnData serverReturnData = Com.ComHelper.ExecuteConfigCommand(function, configType.ToString(), Com.ComHelper.REQUEST_METHOD.DELETE, configID);
                returnData.ReturnCode = serverReturnData.ReturnCode;
                returnData.ReturnValue = serverReturnData.ReturnValue;
                if (serverReturnData.ReturnCode == false)
                {
                    LogManager.WriteError(serverReturnData.ReturnValue);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
                returnData.ReturnCode = false;
                returnData.ReturnValue = ex.Message;
            }

            return returnData;
        }
        #endregion

        #region 프로퍼티 정보를 수정하는 UI를 위한 영역

        /// <summary>
        /// ***ConfigItem => DataTable로 만들어 반환한다.
        /// </summary>
        /// <param name="configType"></param>
        /// <param name="configID"></param>
        /// <param name="isOnlyDefault"></param>
        /// <returns></returns>
        public static DataSet GetItemDataSet(Common.CodeLib.CONFIG_TYPE configType, string configID, bool isOnlyDefault)
        {
            // Turns a cached item into tables for editing. Table "DEFAULT" holds one row of its
            // simple properties as strings, and PropertyCollection properties are merged in
            // through SetItemCollectionTable. Null means the item is not in the cache or the build
            // failed.
            DataSet returnValue = null;
            IConfigItem configObject = null;

            try
            {
                // Uses GetItem, so only the in-memory cache is read, and an Adapter comes back
                // with its LoginPW decrypted.
                configObject = DBHelper.GetItem(configType, configID);
                if (configObject != null)
                {
                    returnValue = new DataSet();

                    // The DEFAULT table gets a string column for every public property except
                    // PropertyCollection ones, so values of any type are shown as text.
                    DataTable dtTemp = new DataTable("DEFAULT");
                    foreach (PropertyInfo info in configObject.GetType().GetProperties())
                    {
                        //PropertyCollection Type인 경우 컬럼을 만들지 않는다.
                        if (info.PropertyType.Equals(typeof(PropertyCollection)))
                        {
                            continue;
                        }
                        dtTemp.Columns.Add(info.Name, typeof(string));
                    }
                    returnValue.Tables.Add(dtTemp);

                    //data row add
                    DataRow row = returnValue.Tables["DEFAULT"].NewRow();
                    // Walks the same properties in the same order as the column pass, so every
                    // name written here already exists as a column.
                    foreach (PropertyInfo info in configObject.GetType().GetProperties())
                    {
                        //PropertyCollection Type인 경우 컬럼을 만들지 않는다.
                        if (info.PropertyType.Equals(typeof(PropertyCollection)))
                        {
                            continue;
                        }

                        // Null properties are skipped and stay DBNull in the row. Other values are
                        // stored through ToString().
                        if (info.GetValue(configObject, null) != null)
                        {
                            row[info.Name] = info.GetValue(configObject, null).ToString();
                        }
                    }
                    // The single row is added before the collections are processed, so
                    // SetItemCollectionTable finds Rows.Count of 1 and writes scalar entries into
                    // this row.
                    returnValue.Tables["DEFAULT"].Rows.Add(row);

                    //collection item
                    foreach (PropertyInfo info in configObject.GetType().GetProperties())
                    {
                        //PropertyCollection Type인 경우
                        if (info.PropertyType.Equals(typeof(PropertyCollection)))
                        {
                            // A null collection property adds nothing. Each non-null one is merged
                            // into the same DEFAULT table, for example a Host entry becomes a Host
                            // column on the DEFAULT row.
                            if (info.GetValue(configObject, null) != null)
                            {
                                DBHelper.SetItemCollectionTable(returnValue, returnValue.Tables["DEFAULT"], (PropertyCollection)info.GetValue(configObject, null), isOnlyDefault);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }

            return returnValue;
        }

        /// <summary>
        /// collectionObject의 프로퍼티 정보를 dtData과 dsData에 설정해준다.
        /// </summary>
        /// <param name="dsData"></param>
        /// <param name="dtData"></param>
        /// <param name="collectionObject"></param>
        /// <param name="isOnlyDefault"></param>
        public static void SetItemCollectionTable(DataSet dsData, DataTable dtData, PropertyCollection collectionObject, bool isOnlyDefault)
        {
            // Fills dtData from one PropertyCollection. A nested collection becomes its own table
            // in dsData when isOnlyDefault is false, a known PropertyItem type adds one row per
            // item, and any other value becomes a column on row 0. All exceptions are logged and
            // stop processing of the remaining keys.
            try
            {
                if (collectionObject != null)
                {
                    foreach (string key in collectionObject.Keys)
                    {
                        // A null value would throw on GetType below, which ends the loop through
                        // the catch.
                        object subObject = collectionObject.Get(key);

                        //PropertyCollection Type인 경우
                        if (!subObject.GetType().Equals(typeof(PropertyCollection)))
                        {
                            object arrayObject = collectionObject[key];

                            //PropertyItem의 경우 테이블에 key에 대한 컬럼을 만들지 않는다.
                            if (arrayObject.GetType().Equals(typeof(PropertyItem.Action)) ||
                                arrayObject.GetType().Equals(typeof(PropertyItem.DataFilter)) ||
                                arrayObject.GetType().Equals(typeof(PropertyItem.DataMap)) ||
                                arrayObject.GetType().Equals(typeof(PropertyItem.Event)) ||
                                arrayObject.GetType().Equals(typeof(PropertyItem.HeaderData)) ||
                                arrayObject.GetType().Equals(typeof(PropertyItem.SeverityValue)) ||
                                arrayObject.GetType().Equals(typeof(PropertyItem.StatusValue)))
                            {
                                // Columns are created only when the table has none. In a table
                                // that already has columns, each property name of the item must
                                // already be a column, or the write below throws.
                                if (dtData.Columns.Count == 0)
                                {
                                    foreach (PropertyInfo info in arrayObject.GetType().GetProperties())
                                    {
                                        dtData.Columns.Add(info.Name, typeof(string));
                                    }
                                }

                                // Each PropertyItem value adds its own row, so a collection of
                                // three DataMap entries, for example, produces three rows.
                                DataRow rowItem = dtData.NewRow();
                                foreach (PropertyInfo info in arrayObject.GetType().GetProperties())
                                {
                                    if (info.GetValue(arrayObject, null) != null)
                                    {
                                        rowItem[info.Name] = info.GetValue(arrayObject, null).ToString();
                                    }
                                }
                                dtData.Rows.Add(rowItem);
                            }
                            else
                            {
                                // A key that already names a column is skipped, so a collection
                                // entry never overwrites a property value already in the DEFAULT
                                // row, for example an existing ID.
                                if (!dtData.Columns.Contains(key))
                                {
                                    dtData.Columns.Add(key, typeof(string));
                                    // The first scalar entry in an empty table creates the row.
                                    // Later entries are written into that same row 0.
                                    if (dtData.Rows.Count == 0)
                                    {
                                        DataRow rowItem = dtData.NewRow();
                                        rowItem[key] = subObject.ToString();
                                        dtData.Rows.Add(rowItem);
                                    }
                                    else
                                    {
                                        dtData.Rows[0][key] = subObject.ToString();
                                    }
                                }
                            }
                        }
                        //not only default인 경우
                        else if (!isOnlyDefault)
                        {
                            //collection item
                            DataTable collectionTable = new DataTable(key);
                            // The table is created first but only attached when no table with this
                            // name exists. If two collections share a key, only the first is
                            // expanded and the second is dropped.
                            if (!dsData.Tables.Contains(key))
                            {
                                dsData.Tables.Add(collectionTable);
                                // The recursion passes false, so collections nested at every depth
                                // each get their own table in dsData.
                                DBHelper.SetItemCollectionTable(dsData, collectionTable, (PropertyCollection)subObject, false);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
        }

        /// <summary>
        /// 다른 미리 정의된 테이블 구조 없이 Item Collection의 항목들을 테이블에 담아서 반환한다.
        /// 주의할 점은 ...이 안의 데이터는 위의 데이터셋에 포함 되지 않는다는 점이다.
        /// </summary>
        /// <param name="collectionObject"></param>
        /// <returns></returns>
        public static DataTable GetItemCollectionTable(PropertyCollection collectionObject)
        {
            // Builds a separate table from one collection, with the same rules for PropertyItem
            // and scalar entries as SetItemCollectionTable. Nested collections are skipped, and
            // the table is not added to any DataSet.
            DataTable dt = null;

            try
            {
                // The table exists before the null check, so a null collection gives an empty
                // table instead of null. On an exception the partly filled table is returned.
                dt = new DataTable();
                if (collectionObject != null)
                {
                    foreach (string key in collectionObject.Keys)
                    {
                        object subObject = collectionObject.Get(key);

                        //PropertyCollection Type인 경우
                        if (!subObject.GetType().Equals(typeof(PropertyCollection)))
                        {
                            object arrayObject = collectionObject[key];

                            //PropertyItem의 경우 테이블에 key에 대한 컬럼을 만들지 않는다.
                            if (arrayObject.GetType().Equals(typeof(PropertyItem.Action)) ||
                                arrayObject.GetType().Equals(typeof(PropertyItem.DataFilter)) ||
                                arrayObject.GetType().Equals(typeof(PropertyItem.DataMap)) ||
                                arrayObject.GetType().Equals(typeof(PropertyItem.Event)) ||
                                arrayObject.GetType().Equals(typeof(PropertyItem.HeaderData)) ||
                                arrayObject.GetType().Equals(typeof(PropertyItem.SeverityValue)) ||
                                arrayObject.GetType().Equals(typeof(PropertyItem.StatusValue)))
                            {
                                // Columns come from the first PropertyItem found, and later items
                                // are written into those same columns.
                                if (dt.Columns.Count == 0)
                                {
                                    foreach (PropertyInfo info in arrayObject.GetType().GetProperties())
                                    {
                                        dt.Columns.Add(info.Name, typeof(string));
                                    }
                                }

                                DataRow rowItem = dt.NewRow();
                                foreach (PropertyInfo info in arrayObject.GetType().GetProperties())
                                {
                                    if (info.GetValue(arrayObject, null) != null)
                                    {
                                        rowItem[info.Name] = info.GetValue(arrayObject, null).ToString();
                                    }
                                }
                                dt.Rows.Add(rowItem);
                            }
                            else
                            {
                                // Unlike SetItemCollectionTable, the column is added without a
                                // Contains check. Since the table starts empty, scalar keys can
                                // collide only with columns already taken from a PropertyItem.
                                dt.Columns.Add(key, typeof(string));
                                if (dt.Rows.Count == 0)
                                {
                                    DataRow rowItem = dt.NewRow();
                                    rowItem[key] = subObject.ToString();
                                    dt.Rows.Add(rowItem);
                                }
                                else
                                {
                                    dt.Rows[0][key] = subObject.ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }

            return dt;
        }

        #endregion
        // UserRole > Admin : 해당 뷰와 해당 뷰의 공유 설정받은 공개자 모두 조회가 가능하여야 한다.
        public static DataTable GetUserViewList(string userID)
        {
            // Lists the View rows the user may see, one row per view ID, in Name order. Null means
            // the user has no User row or the build failed.
            DataTable dt = null;
            string userRole = null;
            // A ViewMap share row whose User equals this value makes the view visible to every
            // user, next to rows that name the user directly.
            string userEveryoneID = "90";
            // Assigned inside the try from the cached User table, so a User table that lacks ID or
            // UserRole columns ends in the catch with a null result.
            EnumerableRowCollection<DataRow> rows;

            try
            {
                // 사용자 User Role 가져온다. 
                rows = DB.Tables[Common.CodeLib.CONFIG_TYPE.User.ToString()].AsEnumerable().Where(row => row.Field<string>("ID").Equals(userID));
                // A user with no User row gets null rather than an empty table, so callers
                // have to tell "unknown user" apart from "no views".
                if (rows.Count() == 0)
                    return null;

                // The role is kept as text. The query converts it with Convert.ToInt32 for each
                // row, so a non-numeric role throws while the results are being read, and the
                // table built so far is returned.
                userRole = rows.First()["UserRole"].ToString();

                dt = new DataTable();
                // These five columns match the five values in each object array the query
                // produces, in the same order.
                dt.Columns.Add("ID", typeof(string));
                dt.Columns.Add("Name", typeof(string));
                dt.Columns.Add("Description", typeof(string));
                dt.Columns.Add("Creator", typeof(string));
                dt.Columns.Add("Version", typeof(string));
                // The ID primary key lets Rows.Contains below find rows already added and drop
                // repeats.
                dt.PrimaryKey = new DataColumn[] { dt.Columns["ID"] };

                // Left join of every View row with the ViewMap share rows that point at an
                // existing view. Administrators see every view. Other users see views they created
                // and views shared to them or to the everyone ID. A view with no share row gets a
                // null row2, which the where clause tests before reading User.
                var tbl = (from row1 in DB.Tables[Common.CodeLib.CONFIG_TYPE.View.ToString()].AsEnumerable()
                           join row2 in (from vRow1 in DB.Tables[Common.CodeLib.CONFIG_TYPE.ViewMap.ToString()].AsEnumerable()
                                         join vRow2 in DB.Tables[Common.CodeLib.CONFIG_TYPE.View.ToString()].AsEnumerable()
                                         on vRow1.Field<string>("View") equals vRow2.Field<string>("ID")
                                         select vRow1)
                           on row1.Field<string>("ID") equals row2.Field<string>("View")
                           into JoinData
                           from row2 in JoinData.DefaultIfEmpty()
                           where Convert.ToInt32(userRole) == Convert.ToInt32(Common.CodeLib.USER_ROLE.ADMIN) ||
                               row1.Field<string>("Creator").Equals(userID) || (row2 != null && (row2.Field<string>("User").Equals(userID) || row2.Field<string>("User").Equals(userEveryoneID)))
                           orderby row1.Field<string>("Name")
                           select new object[]
                            {
                                row1.Field<string>("ID"),
                                row1.Field<string>("Name"),
                                row1.Field<string>("Description"),
                                row1.Field<string>("Creator"),
                                row1.Field<string>("Version")
                            });

                // The query runs here. A view with several matching share rows comes out several
                // times, for example once for a share to the user and once for a share to
                // everyone.
                foreach (object[] list in tbl)
                {
                    // Only the first result for each ID is kept, so each view appears once, still
                    // in Name order.
                    if (!dt.Rows.Contains(list[0].ToString()))
                    {
                        dt.Rows.Add(list);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }

            return dt;
        }

    }
}
