/*
 * Background worker that keeps the local config store in step with the server for every
 * CONFIG_TYPE. Init restores each type's last server time from the per-server settings, loads
 * every type locally through DBHelper, and starts the worker. On each tick with a connection,
 * ViewMap and SwitchView are reloaded whole. Every other type asks the server for changes since
 * its last time minus a gap, applies updated and deleted items through DBHelper, and stores the
 * time the server reports, both in memory and in the settings file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.Biz.Com;
using com.JALSAVAN.Framework.Logging;
using com.JALSAVAN.Framework.XML;
using com.JALSAVAN.Framework.Utility;
using com.JALSAVAN.SB.Biz.Config;

namespace com.JALSAVAN.SB.Biz.ConfigDB
{
    class ConfigSynchronizer : com.JALSAVAN.Framework.Worker.BackgroundStaticWorker
    {
        #region Constants
        /// <summary>
        /// Table and column names expected in the server's change-list XML once it is loaded into a
        /// DataSet. ITEM rows carry ID and a TYPE of UPDATED or DELETED, and a SERVERTIME row
        /// carries DATETIME.
        /// </summary>
        public const string _XML_SYNC = "SYNC";
        public const string _XML_SYNC_ITEM = "ITEM";
        public const string _XML_SYNC_ITEM_ATTRIBUTE_ID = "ID";
        public const string _XML_SYNC_ITEM_ATTRIBUTE_TYPE = "TYPE";
        public const string _XML_SYNC_ITEM_ATTRIBUTE_UPDATED = "UPDATED";
        public const string _XML_SYNC_ITEM_ATTRIBUTE_DELETED = "DELETED";
        public const string _XML_SYNC_SERVERTIME = "SERVERTIME";
        public const string _XML_SYNC_SERVERTIME_ATTRIBUTE_DATETIME = "DATETIME";

        /// <summary>
        /// Static, so it is shared by every instance. The constructor overwrites it with twice the
        /// interval (10 × 2 = 20), and SyncConfigItem subtracts it as seconds.
        /// </summary>
        public static long _SYNC_INTERVAL_GAP = 20;
        #endregion 

        #region Properties
        /// <summary>
        /// Keyed by CONFIG_TYPE name. Values are yyyyMMddHHmmss times held as long, such as
        /// 20120101120000.
        /// </summary>
        public Dictionary<string, long> LastSyncDateTimes { get; set; }
        #endregion 

        #region Constructors

        /// <summary>
        /// Every type gets an entry here, so SyncConfigItem's dictionary lookup cannot miss. The
        /// seed is whatever _SERVER_SYNC_INIT_VALUE holds, and it must convert to long.
        /// </summary>
        public ConfigSynchronizer()
        {
            LastSyncDateTimes = new Dictionary<string, long>();

            foreach (CONFIG_TYPE type in Enum.GetValues(typeof(CONFIG_TYPE)))
            {
                LastSyncDateTimes.Add(type.ToString(), System.Convert.ToInt64(_SERVER_SYNC_INIT_VALUE));
            }

            this.Interval = BackAppManager._CONFIG_SYNC_INTERVAL;
            _SYNC_INTERVAL_GAP = this.Interval * 2;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Needs BackAppManager's SettingManager and CurrentServerNamePath to be set. Saved times
        /// replace the seeds only where a key exists. If any step throws, the exception is logged
        /// and base.Start is never reached, so no periodic sync runs.
        /// </summary>
        public void Init()
        {
            try
            {
                foreach (CONFIG_TYPE type in Enum.GetValues(typeof(CONFIG_TYPE)))
                {
                    if (BackAppManager.GetInstance().SettingManager.GetValue("SERVER." + BackAppManager.GetInstance().CurrentServerNamePath + ".Config." + type.ToString()) != null)
                    {
                        this.LastSyncDateTimes[type.ToString()] = System.Convert.ToInt64(BackAppManager.GetInstance().SettingManager.GetValue("SERVER." + BackAppManager.GetInstance().CurrentServerNamePath + ".Config." + type.ToString()));
                    }
                }

                foreach (CONFIG_TYPE type in Enum.GetValues(typeof(CONFIG_TYPE)))
                {
                    {
                        this.LoadConfigItem(type);
                    }
                }

                base.Start();
            }
            catch (Exception ex) { LogManager.WriteException(ex); }
        }
        
        public void LoadConfigItem(CONFIG_TYPE configType)
        {
            DBHelper.Load(configType);
        }

        /// <summary>
        /// Nothing is requested while disconnected. Within one tick, the types are synced one after
        /// another in enum order.
        /// </summary>
        protected override void ThreadMethod()
        {
            if (ComHelper.IsConnected)
            {
                foreach (CONFIG_TYPE type in Enum.GetValues(typeof(CONFIG_TYPE)))
                {
                    {
                        this.SyncConfigItem(type);
                    }
                }
            }
        }

        /// <summary>
        /// Any exception is logged and ends this type's pass for the tick. Rows already applied
        /// stay applied, and the last time moves only if the SERVERTIME step was reached.
        /// </summary>
        private void SyncConfigItem(CONFIG_TYPE configType)
        {
            string serverListXml = null;

            DataSet serverChangeDataSet = null;

            IConfigItem serverConfigItem = null;
            
            try
            {
                // These two types are reloaded whole from the server's list each cycle instead of
                // fetched as changes.
                if (configType.Equals(CONFIG_TYPE.ViewMap) || configType.Equals(CONFIG_TYPE.SwitchView))
                {
                    DBHelper.Load(configType);
                }
                else
                {
                    // Times are yyyyMMddHHmmss numbers, so the gap is taken off as seconds: 20 from
                    // 20120101120000 gives 20120101115940.
                    long startDateTime = System.Convert.ToInt64(DateTime.ParseExact(this.LastSyncDateTimes[configType.ToString()].ToString(), "yyyyMMddHHmmss", CultureInfo.InvariantCulture)
                        .AddSeconds(-ConfigSynchronizer._SYNC_INTERVAL_GAP).ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture));
                    // A null reply skips all processing, so the last time stays where it was and
                    // the same window is requested again on the next tick.
                    serverListXml = DBHelper.GetServerConfigSyncList(configType, startDateTime.ToString());

                    if (serverListXml != null)
                    {
                        serverChangeDataSet = new DataSet();

                        XmlHelper.LoadDataSetByXmlString(serverChangeDataSet, serverListXml);

                        // Rows whose TYPE is neither UPDATED nor DELETED are ignored. An update
                        // fetches the full item by ID and writes it only when the server returns
                        // one.
                        if (serverChangeDataSet != null && serverChangeDataSet.Tables.Contains(ConfigSynchronizer._XML_SYNC_ITEM) &&
                            serverChangeDataSet.Tables[ConfigSynchronizer._XML_SYNC_ITEM].Rows.Count > 0)
                        {
                            foreach (DataRow row in serverChangeDataSet.Tables[ConfigSynchronizer._XML_SYNC_ITEM].Rows)
                            {
                                if (row[ConfigSynchronizer._XML_SYNC_ITEM_ATTRIBUTE_TYPE].ToString().Equals(ConfigSynchronizer._XML_SYNC_ITEM_ATTRIBUTE_UPDATED))
                                {/// Update 요청인 경우
                                    serverConfigItem = DBHelper.GetServerConfigItem(configType, row[ConfigSynchronizer._XML_SYNC_ITEM_ATTRIBUTE_ID].ToString());
                                    if (serverConfigItem != null)
                                    {
                                        DBHelper.SetDBItem(configType, serverConfigItem);
                                    }
                                }
                                else if (
                                   row[ConfigSynchronizer._XML_SYNC_ITEM_ATTRIBUTE_TYPE].ToString().Equals(ConfigSynchronizer._XML_SYNC_ITEM_ATTRIBUTE_DELETED))
                                {/// Delete 요청인 경우
                                    DBHelper.DeleteDBItem(configType, row[ConfigSynchronizer._XML_SYNC_ITEM_ATTRIBUTE_ID].ToString());
                                }
                            }
                        }
                        // The new last time comes from the server, not the local clock, and is
                        // stored even when the list had no items. Because each request starts 20
                        // seconds before the stored time, consecutive windows overlap, and one
                        // item can be applied twice.
                        if (serverChangeDataSet != null && serverChangeDataSet.Tables.Contains(ConfigSynchronizer._XML_SYNC_SERVERTIME))
                        {
                            this.SetLastSyncDatetime(configType.ToString(), serverChangeDataSet.Tables[ConfigSynchronizer._XML_SYNC_SERVERTIME].Rows[0][ConfigSynchronizer._XML_SYNC_SERVERTIME_ATTRIBUTE_DATETIME].ToString());
                        }
                    }
                }
            }
            catch (Exception ex) 
            { 
                LogManager.WriteException(ex); 
            }
            finally
            {
                // Disposes the parsed list on every path, including after an exception.
                if (serverChangeDataSet != null)
                {
                    serverChangeDataSet.Dispose();
                }
                serverChangeDataSet = null;
            }
        }
        
        /// <summary>
        /// serverTime is converted to long first, so a non-numeric value throws before either
        /// memory or the settings change. Otherwise both are updated and the settings file is saved
        /// immediately, so after a restart Init resumes from this time.
        /// </summary>
        private void SetLastSyncDatetime(string configType, string serverTime)
        {
            this.LastSyncDateTimes[configType] = System.Convert.ToInt64(serverTime);
            BackAppManager.GetInstance().SettingManager.SetValue("SERVER." + BackAppManager.GetInstance().CurrentServerNamePath + ".Config." + configType, serverTime);
            BackAppManager.GetInstance().SettingManager.Save();
        }
        #endregion
    }
}
