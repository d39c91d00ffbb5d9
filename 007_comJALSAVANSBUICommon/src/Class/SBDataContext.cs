/*
 * Lets the WPF UI read and change configuration, preview collected data, test connections and
 * manage images through one static entry point that calls CodeManager, ConfigDBManager,
 * DataManager and ImageManager. Most wrappers put the backend call between WaitHelper.WaitStart
 * and WaitHelper.WaitEnd, passing the int handle from the first to the second. They swallow
 * exceptions, so the caller gets null or false instead. Writes that report success call
 * sbDataContextObserver.RaiseEvent with the affected CONFIG_TYPE, and RefreshAll reloads
 * everything and then raises RaiseEventAll. The config create and update wrappers store their
 * DBReturnData in LastDBReturnData, whose setter also keeps the latest failure for
 * GetLastErrorMessage. The three connection tests report their outcome to the user in message
 * boxes rather than through a return value.
 */
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Biz.ConfigDB;
using com.JALSAVAN.SB.Biz.Data;
using com.JALSAVAN.SB.Biz.Image;
using com.JALSAVAN.SB.Common;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.WPF.AppCore.Class;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows;

namespace com.JALSAVAN.SB.UI.Common.Class
{
    /// <summary>
    /// 서버로의 요청 및 처리 로직 관리 부분입니다. ConfigDBManager, DataManager, ImageManager DB 등, 여러 DB에 공통적으로 사용되는 처리를 모아둔 유틸리티 입니다.
    /// </summary>
    public static class SBDataContext
    {
        /// <summary>
        /// 마지막 DB처리 후 상태값.
        /// </summary>
        static DBReturnData _LastDBReturnData;
        /// <summary>
        /// Shared result slot for the config create and update wrappers in this class. It is
        /// static, so every caller sees the same value and each new call overwrites the previous
        /// one. RemoveConfig, SetUserDefaultView and SetSwitchViewConfig keep their results local
        /// and never pass through here.
        /// </summary>
        public static DBReturnData LastDBReturnData
        {
            get
            {
                return _LastDBReturnData;
            }
            set
            {
                _LastDBReturnData = value;

                // The assigned value must not be null, because ReturnCode is read without a check.
                // Only failures are copied to LastErrorReturnData, and a successful result never
                // clears it, so the stored failure outlives later successful writes.
                if (!value.ReturnCode)
                    LastErrorReturnData = value;
            }
        }

        /// <summary>
        /// 상태값.
        /// </summary>
        static DBReturnData LastErrorReturnData { get; set; }

        /// <summary>
        /// Shared change notifier: this class calls RaiseEvent with a CONFIG_TYPE after each
        /// successful write, and RaiseEventAll from RefreshAll. It is a public mutable field, so
        /// any object later assigned to it receives every notification raised here from then on.
        /// </summary>
        public static SBDataContextObserver sbDataContextObserver = new SBDataContextObserver();

        #region CodeManager 관련


        /// <summary>
        /// 코드그룹별 목록 조회.
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public static List<CodeItem> GetCodeList(string groupName)
        {
            // The result stays null when CodeManager throws, so a null return can mean the lookup
            // failed rather than that the group was empty.
            List<CodeItem> list = null;
            #region Wait Begin
            // WaitStart takes a localized status text and returns an int handle, and the same
            // handle must be given to WaitEnd. WaitEnd sits after the try/catch, not inside it, so
            // it is still reached when the backend call throws, because the empty catch absorbs
            // the exception. Nearly every wrapper below repeats this pattern.
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Any exception, including one caused by a bad groupName, is absorbed here and
                // leaves list null.
                list = CodeManager.GetCodeList(groupName);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return list;
        }


        /// <summary>
        /// IpList 타입으로 변환.
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static IpList ToIpList(this List<CodeItem> list)
        {
            // Extension method on List<CodeItem>. The list must not be null because the foreach
            // dereferences it, so a null from GetCodeList has to be checked before chaining into
            // this call.
            IpList ipList = new IpList();

            foreach (CodeItem item in list)
            {
                // Each code item is added in list order, with its Name as the first argument and
                // its Value as the second.
                ipList.Add(item.Name, item.Value);
            }

            return ipList;
        }

        /// <summary>
        /// 이벤트 항목(필드리스트) 조회.
        /// </summary>
        /// <returns></returns>
        public static DataTable GetEventColumnList()
        {
            // Builds an in-memory table that describes event fields from the EVENT_COLUMN code
            // group, with one row per code item and three string-typed columns.
            DataTable dt = new DataTable();

            // Both com.JALSAVAN.WPF.AppCore.Class and com.JALSAVAN.SB.Biz.Data are imported and
            // each has a DataHelper, so the class is written with its full namespace here and
            // below to keep the name unambiguous.
            dt.Columns.Add(com.JALSAVAN.WPF.AppCore.Class.DataHelper.MkColumn("COLUMN_NAME", com.JALSAVAN.WPF.AppCore.Class.DataHelper.emDataType.String));
            dt.Columns.Add(com.JALSAVAN.WPF.AppCore.Class.DataHelper.MkColumn("COLUMN_ALIAS", com.JALSAVAN.WPF.AppCore.Class.DataHelper.emDataType.String));
            dt.Columns.Add(com.JALSAVAN.WPF.AppCore.Class.DataHelper.MkColumn("DATA_TYPE",    com.JALSAVAN.WPF.AppCore.Class.DataHelper.emDataType.String));

            // When the lookup throws, GetCodeList returns null and the foreach below throws
            // NullReferenceException, which this method does not catch.
            var codeList = GetCodeList("EVENT_COLUMN");

            foreach (CodeItem item in codeList)
            {
                DataRow dr = dt.NewRow();

                // The code item's Value becomes the column name and its Name becomes the alias.
                // For example, an item with Name "Host" and Value "HOST_NAME" yields COLUMN_NAME
                // "HOST_NAME" and COLUMN_ALIAS "Host".
                dr["COLUMN_NAME"]  = item.Value;
                dr["COLUMN_ALIAS"] = item.Name;
                // Every row gets the same type text, taken from the Biz DataHelper mapping for
                // typeof(string), whatever the code item is.
                dr["DATA_TYPE"]    = com.JALSAVAN.SB.Biz.Data.DataHelper.GetDatMapDataTypeString(typeof(string));

                dt.Rows.Add(dr);
            }

            return dt;
        }
#endregion

        #region ConfigDBMangaer 관련

        #region 범용설정 관련
        /// <summary>
        /// Config 조회.
        /// </summary>
        /// <param name="configType"></param>
        /// <param name="configID"></param>
        /// <returns></returns>
        public static IConfigItem GetConfig(CONFIG_TYPE configType, string configID)
        {
            IConfigItem config = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Yields null in three cases: ConfigDBManager throws, it returns null, or it
                // returns an object that is not an IConfigItem, since the as cast gives null
                // instead of throwing.
                config = ConfigDBManager.GetObject(configType, configID) as IConfigItem;
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return config;
        }

        /// <summary>
        /// Config 조회. (임시로 생성된 설정)
        /// </summary>
        /// <param name="configType"></param>
        /// <returns></returns>
        public static IConfigItem GetConfigTemporary(CONFIG_TYPE configType)
        {
            IConfigItem config = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Same pattern as GetConfig, but for the temporary object of the given type, so no
                // ID is needed. A failure or a non-IConfigItem result gives null.
                config = ConfigDBManager.GetObjectTemporary(configType) as IConfigItem;
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return config;
        }

        /// <summary>
        /// 현재 DataSet 변수값 반환.
        /// </summary>
        /// <returns></returns>
        public static DataSet GetDataSetOfConfigObject(CONFIG_TYPE configType, string configID)
        {
            DataSet ds = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Returns the DataSet that ConfigDBManager builds for one config object, or null
                // if that call throws.
                ds = ConfigDBManager.GetDataSetOfConfigObject(configType, configID);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return ds;
        }

        /// <summary>
        /// 현재 DataSet 변수값 반환.
        /// </summary>
        /// <returns></returns>
        public static DataTable GetConfigDataTable(CONFIG_TYPE configType)
        {
            // Looks the table up in ConfigDBManager.DB by name without starting a wait indicator,
            // unlike the surrounding wrappers.
            DataTable dt = null;
            try
            {
                // The table name is the enum member's name, so CONFIG_TYPE.User looks up "User". A
                // missing table gives null from the name indexer, and an exception such as DB
                // being null is absorbed, which also leaves null.
                dt = ConfigDBManager.DB.Tables[configType.ToString()];
            }
            catch { }

            return dt;
        }

        /// <summary>
        /// 해당 ID를 갖는 DataRow 반환.
        /// </summary>
        /// <param name="configType"></param>
        /// <param name="configID"></param>
        /// <returns></returns>
        public static DataRow GetConfigDataRow(CONFIG_TYPE configType, string configID)
        {
            // Builds a DataTable filter on ID and doubles single quotes, so a value like ab'c
            // becomes ID='ab''c' and stays one string literal. A null configID becomes ID=''. The
            // row comes from the SelectRow extension applied to whatever GetConfigDataTable
            // returns.
            return GetConfigDataTable(configType).SelectRow("ID='" + (configID ?? "").Replace("'", "''") + "'");
        }

        /// <summary>
        /// 해당 태그를 갖는 설정 목록을 반환.
        /// </summary>
        /// <param name="configType"></param>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public static DataTable GetConfigDataTableByTag(CONFIG_TYPE configType, string tagName)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // The tag filter itself is done by ConfigDBManager; this wrapper only adds the
                // wait indicator and turns an exception into null.
                dt = ConfigDBManager.GetConfigDataTableByTag(configType, tagName);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// Config 추가.
        /// </summary>
        /// <param name="configType"></param>
        /// <param name="configObject"></param>
        public static bool CreateConfig(CONFIG_TYPE configType, IConfigItem configObject)
        {
            bool ret = false;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Writing);
            #endregion

            // Unlike the read wrappers, this call has no try/catch, so an exception from
            // CreateObject reaches the caller and the WaitEnd below is not executed. The result
            // goes through the LastDBReturnData setter, so a failure is also kept for
            // GetLastErrorMessage, and a null result makes that setter throw.
            LastDBReturnData = ConfigDBManager.CreateObject(configType, configObject);

            if (LastDBReturnData.ReturnCode)
            {
                // Observers hear about the type only when the backend reports success; a failed
                // create raises nothing.
                sbDataContextObserver.RaiseEvent(configType);
            }
            // The method returns true exactly when the backend's ReturnCode reported success.
            ret = LastDBReturnData.ReturnCode;

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return ret;
        }

        /// <summary>
        /// Config 추가. (임시로 생성)
        /// </summary>
        /// <param name="configType"></param>
        /// <param name="configObject"></param>
        public static bool CreateConfigTemporary(CONFIG_TYPE configType, IConfigItem configObject)
        {
            bool ret = false;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Writing);
            #endregion

            // Same flow as CreateConfig, but through CreateObjectTemporary: there is no try/catch,
            // the result is recorded in LastDBReturnData, and observers are notified for
            // configType only on success.
            LastDBReturnData = ConfigDBManager.CreateObjectTemporary(configType, configObject);

            if (LastDBReturnData.ReturnCode)
            {
                sbDataContextObserver.RaiseEvent(configType);
            }
            ret = LastDBReturnData.ReturnCode;


            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return ret;
        }

        /// <summary>
        /// Config 수정.
        /// </summary>
        /// <param name="configType"></param>
        /// <param name="configObject"></param>
        public static bool UpdateConfig(CONFIG_TYPE configType, IConfigItem configObject)
        {
            bool ret = false;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Writing);
            #endregion

            // Same flow as CreateConfig, but through UpdateObject. The outcome, success or
            // failure, replaces LastDBReturnData.
            LastDBReturnData = ConfigDBManager.UpdateObject(configType, configObject);

            if (LastDBReturnData.ReturnCode)
            {
                sbDataContextObserver.RaiseEvent(configType);
            }
            ret = LastDBReturnData.ReturnCode;

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return ret;
        }

        /// <summary>
        /// Config 수정. (임시로 생성)
        /// </summary>
        /// <param name="configType"></param>
        /// <param name="configObject"></param>
        public static bool UpdateConfigTemporary(CONFIG_TYPE configType, IConfigItem configObject)
        {
            bool ret = false;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Writing);
            #endregion

            // Temporary counterpart of UpdateConfig. It follows the same rules for shared state
            // and notification, and exceptions likewise pass through to the caller.
            LastDBReturnData = ConfigDBManager.UpdateObjectTemporary(configType, configObject);
            if (LastDBReturnData.ReturnCode)
            {
                sbDataContextObserver.RaiseEvent(configType);
            }
            ret = LastDBReturnData.ReturnCode;

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return ret;
        }

        /// <summary>
        /// Config 삭제.
        /// </summary>
        /// <param name="configType"></param>
        /// <param name="configID"></param>
        public static bool RemoveConfig(CONFIG_TYPE configType, string configID, bool showMessage = false)
        {
            // The confirmation comes first, so declining returns false before any ID check or
            // backend call. Only MessageBoxResult.Yes continues; any other answer counts as
            // declining.
            if (showMessage)
            {
                if (WindowsHelper.MsgBox(Lang.Common_Popup_DeleteSure, null, MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                {
                    return false;
                }
            }


            // For user configs, two IDs are refused with a message whether or not showMessage was
            // set. configID must not be null on this path, because Equals is called on it.
            if (configType == CONFIG_TYPE.User)
            {
                //관리자는 삭제할 수 없음.
                if (configID.Equals("10"))
                {
                    // ID "10" is rejected here, and the method returns false without contacting
                    // the backend.
                    WindowsHelper.MsgBox(Lang.Common_Popup_DeleteAdmin, null, MessageBoxButton.OK);
                    return false;
                }

                //모두는 삭제할 수 없음.
                if (configID.Equals("90"))
                {
                    // ID "90" is rejected the same way, before the wait indicator starts.
                    WindowsHelper.MsgBox(Lang.Common_Popup_DeleteEveryone, null, MessageBoxButton.OK);
                    return false;
                }
            }

            bool ret = false;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Deleting);
            #endregion


            try
            {
                // The result stays in a local variable and is not written to LastDBReturnData, so
                // a failed delete does not change GetLastErrorMessage. An exception from
                // DeleteObject is absorbed and the method returns false.
                DBReturnData returnData = ConfigDBManager.DeleteObject(configType, configID);

                if (returnData.ReturnCode)
                {
                    // Notification follows only a reported success, as in the create and update
                    // wrappers.
                    sbDataContextObserver.RaiseEvent(configType);
                }
                ret = returnData.ReturnCode;
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return ret;
        }

        #endregion //범용설정 관련

        #region Adapter/Dataset 관련
        /// <summary>
        /// Dataset 목록 조회.
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public static DataTable GetDatasetList(string tagName)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Dataset list filtered by tagName; null when ConfigDBManager throws.
                dt = ConfigDBManager.GetDatasetList(tagName);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// Adapter 선택 목록 조회.
        /// </summary>
        /// <param name="isContainInternal"></param>
        /// <returns></returns>
        public static DataTable GetAdapterList(bool isContainInternal = false)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // isContainInternal is forwarded unchanged. With the default false, which adapters
                // appear is decided by ConfigDBManager.
                dt = ConfigDBManager.GetAdapterList(isContainInternal);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// Adapter 상세 조회.
        /// </summary>
        /// <param name="adapterID"></param>
        /// <returns></returns>
        public static DataTable GetAdapterDetail(string adapterID)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Detail table for one adapter. An exception gives null, so callers cannot tell a
                // failed call from a null answer.
                dt = ConfigDBManager.GetAdapterDetail(adapterID);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// Dataset 상세 조회.
        /// </summary>
        /// <param name="datasetID"></param>
        /// <returns></returns>
        public static DataTable GetDatasetDetail(string datasetID)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // The dataset lookups in this region differ only in which ConfigDBManager query
                // they call with datasetID, and each returns null if that query throws.
                dt = ConfigDBManager.GetDatasetDetail(datasetID);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// Dataset 항목매핑 조회.
        /// </summary>
        /// <param name="datasetID"></param>
        /// <returns></returns>
        public static DataTable GetDatasetDetailColumnMap(string datasetID)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Column mapping query for the dataset; it follows the same null-on-failure rule.
                dt = ConfigDBManager.GetDatasetDetailColumnMap(datasetID);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// Dataset 이벤트 항목 조회.
        /// </summary>
        /// <param name="datasetID"></param>
        /// <returns></returns>
        public static DataTable GetDatasetDetailEventColumn(string datasetID)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Event column query for the dataset; it follows the same null-on-failure rule.
                dt = ConfigDBManager.GetDatasetDetailEventColumn(datasetID);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// Dataset 심각도값 매핑 조회.
        /// </summary>
        /// <param name="datasetID"></param>
        /// <returns></returns>
        public static DataTable GetDatasetDetailSeverityValue(string datasetID)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Severity value mapping query for the dataset; null when it throws.
                dt = ConfigDBManager.GetDatasetDetailSeverityValue(datasetID);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// Dataset 상태값 매핑 조회.
        /// </summary>
        /// <param name="datasetID"></param>
        /// <returns></returns>
        public static DataTable GetDatasetDetailStatusValue(string datasetID)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Status value mapping query for the dataset; null when it throws.
                dt = ConfigDBManager.GetDatasetDetailStatusValue(datasetID);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }
        #endregion //Adapter/Dataset 관련

        #region User/View 관련
        /// <summary>
        /// 사용자 목록 조회.
        /// </summary>
        /// <returns></returns>
        public static DataTable GetUserList()
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Takes no filter, so the shape and scope of the list are set by ConfigDBManager;
                // null on failure.
                dt = ConfigDBManager.GetUserList();
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// 사용자 트리목록 조회.
        /// </summary>
        /// <returns></returns>
        public static DataTable GetUserTree()
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Tree-shaped user table from ConfigDBManager; null on failure.
                dt = ConfigDBManager.GetUserTree();
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// 보기별 사용자 선택 트리목록 조회.
        /// </summary>
        /// <param name="viewID"></param>
        /// <returns></returns>
        public static DataTable GetUserTreeWithView(string viewID)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // viewID is forwarded unchanged, so the tree reflects that view's assignments as
                // ConfigDBManager builds them.
                dt = ConfigDBManager.GetUserTreeWithView(viewID);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// 사용자 상세 조회.
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static DataTable GetUserDetail(string userID)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Detail rows for one user ID; null on failure.
                dt = ConfigDBManager.GetUserDetail(userID);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// 사용자별 보기 선택 목록 조회.
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static DataTable GetUserViewList(string userID)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // View selection list for one user ID; null on failure.
                dt = ConfigDBManager.GetUserViewList(userID);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// Config 목록 조회.
        /// </summary>
        /// <param name="configType"></param>
        /// <param name="configID"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static DataTable GetDataTablePropertyCollection(CONFIG_TYPE configType, string configID, string propertyName)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // The config type, ID and property name are passed straight through, so the shape
                // of the table depends on propertyName as ConfigDBManager defines it.
                dt = ConfigDBManager.GetDataTablePropertyCollection(configType, configID, propertyName);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }



        /// <summary>
        /// 해당 Config 존재여부 반환.
        /// </summary>
        /// <param name="configType"></param>
        /// <param name="configID"></param>
        /// <returns></returns>
        public static bool IsContainObject(CONFIG_TYPE configType, string configID)
        {
            // A null or empty ID answers false without calling the backend. This method has no
            // wait indicator and no try/catch, so a backend exception reaches the caller.
            if (TypeHelper.IsNullEmpty(configID))
                return false;

            return ConfigDBManager.IsContainObject(configType, configID);
        }
        #endregion
        #endregion
        #region 보기설정 관련
        /// <summary>
        /// 보기 활성화 대상 목록 설정. (보기 -> 사용자)
        /// </summary>
        /// <param name="viewID"></param>
        /// <param name="userIds"></param>
        public static void SetViewMapByView(string viewID, IEnumerable<string> userIds)
        {
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Working);
            #endregion

            try
            {
                // ToArray runs inside the try, so a null userIds throws ArgumentNullException,
                // which the empty catch absorbs. Nothing is saved, no event is raised, and the
                // void return gives the caller no sign of it. Observers are notified under
                // CONFIG_TYPE.View.
                ConfigDBManager.SetViewMapByView(viewID, userIds.ToArray());
                sbDataContextObserver.RaiseEvent(CONFIG_TYPE.View);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion
        }

        /// <summary>
        /// 보기 활성화 대상 목록 설정. (사용자 -> 보기)
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="viewIDs"></param>
        public static void SetViewMapByUser(string userID, IEnumerable<string> viewIDs)
        {
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Working);
            #endregion

            try
            {
                // Mirror of SetViewMapByView keyed by user. It also raises CONFIG_TYPE.View rather
                // than CONFIG_TYPE.User, and it absorbs failures the same way.
                ConfigDBManager.SetViewMapByUser(userID, viewIDs.ToArray());
                sbDataContextObserver.RaiseEvent(CONFIG_TYPE.View);
            }
            catch { }
            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion
        }

        /// <summary>
        /// 사용자 기본보기 조회.
        /// </summary>
        public static string GetUserDefaultView()
        {
            // Direct call with no wait indicator, no catch and no user argument, so any exception
            // reaches the caller.
            return ConfigDBManager.GetUserDefaultView();
        }

        /// <summary>
        /// 사용자 기본보기 설정.
        /// </summary>
        public static bool SetUserDefaultView(string viewID)
        {
            // The outcome is returned only as a bool. It is not stored in LastDBReturnData, and no
            // observer event is raised.
            DBReturnData returnData = ConfigDBManager.SetUserDefaultView(viewID);

            return returnData.ReturnCode;
        }

        /// <summary>
        /// 보기전환 설정 조회.
        /// </summary>
        /// <returns></returns>
        public static SwitchViews GetSwitchViewConfig()
        {
            SwitchViews config = null;

            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Null when ConfigDBManager throws.
                config = ConfigDBManager.GetSwitchViewConfig();
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return config;
        }

        /// <summary>
        /// 보기전환 설정을 지정.
        /// </summary>
        /// <param name="interval"></param>
        /// <param name="viewIDs"></param>
        /// <returns></returns>
        public static bool SetSwitchViewConfig(int interval, IEnumerable<string> viewIDs)
        {
            // Builds a fresh SwitchViews only from the arguments; nothing from the stored switch
            // configuration is read first.
            SwitchViews config = new SwitchViews();
            // The interval is kept as text, so 30 becomes "30".
            config.Interval = interval.ToString();

            // Order numbers start at 1 and follow the enumeration order of viewIDs. For ["A", "B",
            // "C"], the items get OrderNo "1", "2" and "3".
            int orderNo = 1;
            foreach (string viewID in viewIDs)
            {
                SwitchView switchView = new SwitchView();
                switchView.View = viewID;
                switchView.OrderNo = (orderNo++).ToString();

                // Each item is keyed in Items by its own view ID.
                config.Items.Add(viewID, switchView);
            }

            // There is no wait indicator and no try/catch here. The result is returned but not
            // recorded in LastDBReturnData, and no observer event is raised.
            DBReturnData returnData = ConfigDBManager.SetSwitchViewConfig(config);

            return returnData.ReturnCode;
        }
        #endregion

        #region 태그관리 관련

        /// <summary>
        /// Config2 조회.
        /// </summary>
        /// <param name="configType"></param>
        /// <param name="configID"></param>
        /// <returns></returns>
        public static object GetObject(CONFIG_TYPE configType, string configID)
        {
            object config = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Same backend call as GetConfig but without the IConfigItem cast, so callers get
                // the object as returned and must cast it themselves; null on failure.
                config = ConfigDBManager.GetObject(configType, configID);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return config;
        }

        /// <summary>
        /// 태그 추가.
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="configID"></param>
        static void CreateTag(CONFIG_TYPE configType, string tagName, string configID)
        {
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Writing);
            #endregion

            try
            {
                // The tag name is trimmed before saving, so " red " is stored as "red". A null
                // tagName throws inside the try and is absorbed, which leaves nothing created and
                // raises no event.
                ConfigDBManager.CreateTag(configType, tagName.Trim(), configID);

                sbDataContextObserver.RaiseEvent(configType);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion


        }

        /// <summary>
        /// 태그 추가.
        /// </summary>
        /// <param name="tagNames"></param>
        /// <param name="configID"></param>
        public static void CreateTags(CONFIG_TYPE configType, IEnumerable tagNames, string configID)
        {
            // A null collection returns at once, before the wait indicator starts, so no WaitEnd
            // is needed on that path.
            if (tagNames == null)
                return;

            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Writing);
            #endregion

            try
            {
                // Tags are created one at a time. If one fails, for example a null element whose
                // ToString call throws, the catch ends the loop: tags before it stay created, the
                // rest are skipped, and the RaiseEvent after the loop is not reached.
                foreach (object tag in tagNames)
                {
                    // The collection is non-generic, so elements can be of any type; each is
                    // turned into text with ToString and then trimmed.
                    ConfigDBManager.CreateTag(configType, tag.ToString().Trim(), configID);
                }

                // One notification covers the whole batch rather than one per tag.
                sbDataContextObserver.RaiseEvent(configType);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion
        }

        /// <summary>
        /// 태그 갱신.
        /// </summary>
        /// <param name="tagNames"></param>
        /// <param name="configID"></param>
        public static void UpdateTags(CONFIG_TYPE configType, IEnumerable tagNames, string configID)
        {
            // A null collection is ignored before any wait indicator starts.
            if (tagNames == null)
                return;

            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Writing);
            #endregion

            try
            {
                // The collection goes to UpdateObjectTag as it is, without the per-element
                // ToString and trim that CreateTags applies.
                ConfigDBManager.UpdateObjectTag(configType, tagNames, configID);

                sbDataContextObserver.RaiseEvent(configType);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion
        }

        /// <summary>
        /// 태그 갱신. ALL
        /// </summary>
        /// <param name="oldTagName"></param>
        /// <param name="newTagName"></param>
        public static void UpdateTagAll(CONFIG_TYPE configType, string oldTagName, string newTagName)
        {
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Writing);
            #endregion

            try
            {
                // Acts on the whole config type rather than one configID, and passes the old and
                // new names through untrimmed.
                ConfigDBManager.UpdateAllTag(configType, oldTagName, newTagName);
                sbDataContextObserver.RaiseEvent(configType);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion
        }

        /// <summary>
        /// 태그 삭제.
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="configID"></param>
        public static void DeleteTag(CONFIG_TYPE configType, string tagName, string configID)
        {
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Deleting);
            #endregion

            try
            {
                // tagName is not trimmed here, unlike in CreateTag, so a name with surrounding
                // spaces is passed on as it is.
                ConfigDBManager.DeleteTag(configType, tagName, configID);
                sbDataContextObserver.RaiseEvent(configType);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion
        }

        /// <summary>
        /// Config별 태그 목록 조회.
        /// </summary>
        /// <param name="configType"></param>
        /// <param name="configID"></param>
        /// <returns></returns>
        public static string GetTagListByObject(CONFIG_TYPE configType, string configID)
        {
            string tagNameList = null;

            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // The tags of one object come back as a single string whose format is set by
                // ConfigDBManager; null when the call throws.
                tagNameList = ConfigDBManager.GetTagListByObject(configType, configID);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return tagNameList;
        }

        /// <summary>
        /// 설정별 태그 트리노드 목록을 반환.
        /// </summary>
        /// <param name="configType"></param>
        /// <returns></returns>
        public static DataTable GetTagTree(CONFIG_TYPE configType)
        {
            DataTable dt = null;

            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Tree node table of tags for the type; null on failure.
                dt = ConfigDBManager.GetTagTree(configType);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }


        /// <summary>
        /// Config별 태그소스 조회.
        /// </summary>
        /// <param name="configType"></param>
        /// <returns></returns>
        public static DataTable GetTagSource(CONFIG_TYPE configType)
        {
            // Reads the Tag table from ConfigDBManager.DB directly, without a wait indicator or
            // try/catch. If that table is missing, the name indexer leaves dt null before the call
            // below.
            DataTable dt = ConfigDBManager.DB.Tables[CONFIG_TYPE.Tag.ToString()];

            // The filter uses the enum member name, so CONFIG_TYPE.View gives ConfigType='View'.
            // Defined enum names cannot contain quotes, so no escaping is needed here, unlike in
            // GetConfigDataRow. The matching rows are taken through the CloneSelectRows extension
            // with an empty second argument.
            return dt.CloneSelectRows("ConfigType='" + configType.ToString() + "'", "");
        }

        /// <summary>
        /// Config별 ID 태그소스 조회.
        /// </summary>
        /// <param name="configType"></param>
        /// <returns></returns>
        public static DataTable GetTagSourceGroup(CONFIG_TYPE configType)
        {
            // Passes the filtered tag rows to the GroupBy extension on the Name column. It shares
            // GetTagSource's direct table access and its lack of a wait indicator.
            return GetTagSource(configType).GroupBy("Name");
        }


        #endregion //태그관리 관련

        #region 데이터확인 관련

        /// <summary>
        /// 데이터세트에서 필드리스트 정보 추출.
        /// </summary>
        /// <param name="datasetID"></param>
        /// <returns></returns>
        public static DataTable GetColumnList(string datasetID)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Field list of a saved dataset, read through DataManager rather than
                // ConfigDBManager; null when it throws.
                dt = DataManager.GetColumnList(datasetID);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// SOAP 어댑터에서 필드리스트 정보 추출.
        /// </summary>
        /// <param name="adapterID"></param>
        /// <param name="sendData"></param>
        /// <returns></returns>
        public static DataTable GetColumnListBySoap(string adapterID, string sendData)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // sendData is forwarded unchanged with the adapter ID; null on failure.
                dt = DataManager.GetColumnListBySoap(adapterID, sendData);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// SQL 어댑터에서 필드리스트 정보 추출.
        /// </summary>
        /// <param name="adapterID"></param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataTable GetColumnListBySql(string adapterID, string sql)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // The SQL text is forwarded unchanged to DataManager, which runs the column lookup
                // for that adapter.
                dt = DataManager.GetColumnListBySql(adapterID, sql);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// SNMP 어댑터에서 필드리스트 정보 추출.
        /// </summary>
        /// <param name="adapterID"></param>
        /// <param name="OID"></param>
        /// <returns></returns>
        public static DataTable GetColumnListBySNMP(string adapterID, string OID)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // The OID is forwarded unchanged; null on failure.
                dt = DataManager.GetColumnListBySNMP(adapterID, OID);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }
        /// <summary>
        /// 데이터세트기반 미리보기 데이터 조회.
        /// </summary>
        /// <param name="datasetID"></param>
        /// <param name="rowCount"></param>
        /// <returns></returns>
        public static DataTable GetPreviewDataByIDLimited(string datasetID, int rowCount = 10)
        {
            // Makes the same DataManager call as GetPreviewDataByDatasetID. The two differ only in
            // the default rowCount, 10 here and 0 there, and what 0 means is decided by
            // DataManager.GetPreviewDataByID.
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                dt = DataManager.GetPreviewDataByID(datasetID, rowCount);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// 데이터세트기반 미리보기 데이터 조회.
        /// </summary>
        /// <param name="datasetID"></param>
        /// <param name="rowCount"></param>
        /// <returns></returns>
        public static DataTable GetPreviewDataByDatasetID(string datasetID, int rowCount = 0)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // The default rowCount of 0 is forwarded as is; null on failure.
                dt = DataManager.GetPreviewDataByID(datasetID, rowCount);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// Config 설정기반 미리보기 데이터 조회.
        /// </summary>
        /// <param name="datset"></param>
        /// <param name="rowCount"></param>
        /// <returns></returns>
        public static DataTable GetPreviewDataByObject(Dataset datset, int rowCount = 0)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Previews from a Dataset object supplied by the caller rather than one looked up
                // by ID.
                dt = DataManager.GetPreviewDataByObject(datset, rowCount);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// 어댑터ID, SQL 기반 미리보기 데이터 조회.
        /// </summary>
        /// <param name="adapterID"></param>
        /// <param name="sql"></param>
        /// <param name="maxCount"></param>
        /// <returns></returns>
        public static DataTable GetPreviewDataByAdapterIDAndSQL(string adapterID, string sql, int maxCount = 0)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Calls DataManager's three-argument GetPreviewDataByItem with the SQL text,
                // passing the default maxCount of 0 through unchanged.
                dt = DataManager.GetPreviewDataByItem(adapterID, sql, maxCount);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// 미리보기 데이터 조회.
        /// </summary>
        /// <param name="sbData"></param>
        /// <returns></returns>
        public static DataTable GetElementSampleDataByData(DataTable sourceTable, DataManager.DATA_TYPE dataType, SBPropertyData sbData)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Sample data derived from sourceTable for the element's SBPropertyData. How
                // dataType and sbData shape the result is up to DataManager.
                dt = DataManager.GetElementSampleDataByData(sourceTable, dataType, sbData);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// 미리보기 데이터 조회.
        /// </summary>
        /// <param name="sbData"></param>
        /// <returns></returns>
        public static DataTable GetElementPrivewDataByData(DataTable sourceTable, DataManager.DATA_TYPE dataType, SBPropertyData sbData)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Takes the same inputs as GetElementSampleDataByData but calls DataManager's
                // preview method instead of the sample method; null when it throws.
                dt = DataManager.GetElementPrivewDataByData(sourceTable, dataType, sbData);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// 미리보기 데이터 조회.
        /// </summary>
        /// <param name="sbEvent"></param>
        /// <returns></returns>
        public static DataTable GetElementPrivewDataByEvent(DataTable sourceTable, DataManager.DATA_TYPE dataType, SBPropertyEvent sbEvent)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Event counterpart that takes an SBPropertyEvent instead of SBPropertyData; null
                // on failure.
                dt = DataManager.GetElementPrivewDataByEvent(sourceTable, dataType, sbEvent);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }


        /// <summary>
        /// SOAP 어댑터ID, 전송데이터 기반 미리보기 데이터 조회.
        /// </summary>
        /// <param name="adapterID"></param>
        /// <param name="sendData"></param>
        /// <param name="rowCount"></param>
        /// <returns></returns>
        public static DataTable GetPreviewDataByItem(string adapterID, string sendData, int rowCount = 10)
        {
            // C# overload resolution picks between this method and the SNMP overload by the second
            // argument: GetPreviewDataByItem(id, "payload") lands here, and
            // GetPreviewDataByItem(id, 5, "oid") lands on the SNMP one.
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // null goes into DataManager's second parameter and sendData into the third; that
                // slot's meaning is defined by DataManager.
                dt = DataManager.GetPreviewDataByItem(adapterID, null, sendData, rowCount);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }

        /// <summary>
        /// SNMP 어댑터ID, OID 기반 미리보기 데이터 조회.
        /// </summary>
        /// <param name="adapterID"></param>
        /// <param name="cumulation"></param>
        /// <param name="OID"></param>
        /// <param name="rowCount"></param>
        /// <returns></returns>
        public static DataTable GetPreviewDataByItem(string adapterID, int cumulation, string OID, int rowCount = 10)
        {
            DataTable dt = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // cumulation and OID are forwarded in the same order to DataManager's matching
                // overload, with a default rowCount of 10.
                dt = DataManager.GetPreviewDataByItem(adapterID, cumulation, OID, rowCount);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dt;
        }
        #endregion //데이터확인 관련

        #region 데이터수집 관련
        /// <summary>
        /// 어댑터에 접속 테스트.
        /// </summary>
        /// <param name="adapterID"></param>
        public static void TestDBConnection(string adapterID)
        {
            // Returns nothing; the outcome is shown to the user in a message box.
            ReturnDataCommon returnData = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_ConnTest);
            #endregion

            try
            {
                returnData = DataManager.TestDBConnection(adapterID);
            }
            catch { }

            #region Wait End
            // The wait indicator is closed before any message box opens, so the modal dialog does
            // not appear while the wait state is still active.
            WaitHelper.WaitEnd(waiter);
            #endregion

            // returnData stays null when the test throws, and that case is reported as a failure
            // with no detail text. A failure reported by DataManager shows its ReturnValue as the
            // detail.
            if (returnData != null && returnData.ReturnCode)
            {
                WindowsHelper.MsgBox(Lang.Common_Status_ConnSucc);
            }
            else
            {
                WindowsHelper.MsgBox(Lang.Common_Status_ConnFail, returnData != null ? returnData.ReturnValue : null, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// DB에 접속 테스트.
        /// </summary>
        /// <param name="dbmsType"></param>
        /// <param name="host"></param>
        /// <param name="port"></param>
        /// <param name="database"></param>
        /// <param name="databaseServer"></param>
        /// <param name="loginID"></param>
        /// <param name="loginPW"></param>
        public static void TestDBConnection(string dbmsType, string host, string port, string database, string databaseServer, string loginID, string loginPW)
        {
            ReturnDataCommon returnData = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_ConnTest);
            #endregion

            try
            {
                // The raw connection settings, including loginPW, are passed straight to
                // DataManager; this method stores none of them.
                returnData = DataManager.TestDBConnection(dbmsType, host, port, database, databaseServer, loginID, loginPW);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            // Reports the same way as the adapter overload: a success box, or a warning that
            // carries ReturnValue when one is available.
            if (returnData != null && returnData.ReturnCode)
            {
                WindowsHelper.MsgBox(Lang.Common_Status_ConnSucc);
            }
            else
            {
                WindowsHelper.MsgBox(Lang.Common_Status_ConnFail, returnData != null ? returnData.ReturnValue : null, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// WEB에 접속 테스트.
        /// </summary>
        /// <param name="webType"></param>
        /// <param name="url"></param>
        public static void TestWebConnection(string webType, string url)
        {
            ReturnDataCommon returnData = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_ConnTest);
            #endregion

            try
            {
                // webType and url are forwarded unchanged, and the outcome is reported like the DB
                // tests.
                returnData = DataManager.TestWebConnnection(webType, url);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            if (returnData != null && returnData.ReturnCode)
            {
                WindowsHelper.MsgBox(Lang.Common_Status_ConnSucc);
            }
            else
            {
                WindowsHelper.MsgBox(Lang.Common_Status_ConnFail, returnData != null ? returnData.ReturnValue : null, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        #endregion //데이터수집 관련

        #region 이미지/테마설정 관련
        /// <summary>
        /// 보기테마 목록 조회.
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, ImageListItem> GetThemeList()
        {
            Dictionary<string, ImageListItem> dic = null;

            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Theme dictionary from ImageManager; null on failure.
                dic = ImageManager.GetThemeList();
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return dic;
        }

        /// <summary>
        /// 이미지유형별로 분류된 목록 조회.
        /// </summary>
        /// <param name="imageType"></param>
        /// <param name="imageTheme"></param>
        /// <returns></returns>
        public static List<string> GetCategoryList(ImageHelper.IMAGE_TYPE imageType, string imageTheme)
        {
            List<string> categoryList = null;

            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // The enum member name, not its numeric value, is sent as the image type string
                // together with the theme.
                categoryList = ImageManager.GetCategoryList(imageType.ToString(), imageTheme);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion

            return categoryList;
        }

        /// <summary>
        /// 이미지 목록 조회.
        /// </summary>
        /// <param name="imageType"></param>
        /// <param name="imageTheme"></param>
        /// <returns></returns>
        public static List<ImageListItem> GetImageList(ImageHelper.IMAGE_TYPE imageType, string imageTheme = null)
        {
            List<ImageListItem> l = null;
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            #endregion

            try
            {
                // Only a null theme selects the overload without a theme; an empty string still
                // goes to the themed overload.
                if (imageTheme == null)
                {
                    l = ImageManager.GetImageList(imageType.ToString());
                }
                else
                {
                    l = ImageManager.GetImageList(imageType.ToString(), imageTheme);
                }
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion
            return l;
        }

        /// <summary>
        /// 이미지 저장.
        /// </summary>
        /// <param name="imageType"></param>
        /// <param name="imageCategory"></param>
        /// <param name="filePath"></param>
        public static void SaveImage(ImageHelper.IMAGE_TYPE imageType, string imageCategory, string filePath)
        {
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Writing);
            #endregion

            try
            {
                // A failed save is absorbed and the caller gets no indication. No observer event
                // is raised here, so screens are not notified by this method.
                ImageManager.SaveImage(imageType.ToString(), imageCategory, filePath);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion
        }

        /// <summary>
        /// 이미지 삭제.
        /// </summary>
        /// <param name="imageType"></param>
        /// <param name="imageCategory"></param>
        /// <param name="filePath"></param>
        public static void DeleteImage(ImageHelper.IMAGE_TYPE imageType, string imageCategory, string filePath)
        {
            #region Wait Begin
            int waiter = WaitHelper.WaitStart(Lang.Common_Status_Deleting);
            #endregion

            try
            {
                // Deletes follow the same rule: exceptions are absorbed, and no observer event is
                // raised.
                ImageManager.DeleteImage(imageType.ToString(), imageCategory, filePath);
            }
            catch { }

            #region Wait End
            WaitHelper.WaitEnd(waiter);
            #endregion
        }
        #endregion //이미지/테마설정 관련

        #region 갱신.

        /// <summary>
        /// 갱신.
        /// </summary>
        public static void Refresh(CONFIG_TYPE configType)
        {
            // Only raises the change event for configType; no data is loaded here.
            sbDataContextObserver.RaiseEvent(configType);
        }

        public static void RefreshAll()
        {
            // Order matters: config data is reloaded and images are synced before RaiseEventAll,
            // so listeners that react to the event read the refreshed state. With no wait
            // indicator or try/catch, a failure in either step propagates and skips the
            // notification.
            ConfigDBManager.Load();
            ImageManager.SyncImage();

            sbDataContextObserver.RaiseEventAll();
        }

        /// <summary>
        /// 선택한 설정이 없으면 메시지 출력 후 false 처리.
        /// </summary>
        /// <param name="configType"></param>
        /// <param name="id"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool HasConfig(CONFIG_TYPE configType, string id, bool msg = false)
        {
            // Unlike IsContainObject, this method does not short-circuit a null or empty ID; it
            // goes straight to ConfigDBManager.IsContainObject.
            if (ConfigDBManager.IsContainObject(configType, id))
                return true;

            if (msg)
            {
                // string.Format inserts the enum member name, such as "User", into the localized
                // text.
                WindowsHelper.MsgBox(string.Format(Lang.Common_Popup_NotExistAny, configType.ToString()));
            }

            return false;
        }

        /// <summary>
        /// Returns the ReturnValue of the most recent failure stored through LastDBReturnData, or
        /// null if none has been recorded yet. A later success does not reset it.
        /// </summary>
        public static string GetLastErrorMessage()
        {
            if (LastErrorReturnData == null)
                return null;
            return LastErrorReturnData.ReturnValue;
        }


        #endregion

    }


}
