/*
 * Keeps a local DataTable in step with the rows a requester returns for one configured dataset,
 * and tells listeners when those rows are cleared, refreshed, first appear or all go away. Callers
 * set DatasetID first, because it resolves the Dataset object that DataProperty and GetData depend
 * on, then DataProperty, then call Init. Each fetch goes through GetData, either once or on every
 * worker cycle. The same dataTable instance is kept and refilled, so readers of DataTable or
 * GetDataTable see its rows replaced in place rather than a new table.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Data;

using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.Biz.Com;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Biz.Data;
using com.JALSAVAN.SB.Common;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.SB.UI.Common.DataRequest;

using com.JALSAVAN.Framework.Worker;
using com.JALSAVAN.Framework.Logging;

namespace com.JALSAVAN.SB.UI.Common.ElementWorker
{
    /// <summary>
    /// Polls its dataset on a worker thread and keeps a local copy in dataTable; raises DataCleared
    /// and DataChanged on each refresh, and in VIEWER mode raises EventOccured when rows first appear
    /// and EventClosed when they all go away.
    /// </summary>
    public class Event : ForegroundMultiWorker, IDisposable
    {
        public delegate void DataChangedEventHandler();
        public event DataChangedEventHandler DataChanged;
        public delegate void DataClearedEventHandler();
        public event DataClearedEventHandler DataCleared;
        public delegate void EventOccuredEventHandler(DataTable eventData, string severity);
        public event EventOccuredEventHandler EventOccured;
        public delegate void EventClosedEventHandler();
        public event EventClosedEventHandler EventClosed;

        /// <summary>
        /// Local copy handed out by DataTable and GetDataTable; GetData clears and refills this
        /// same instance, and its columns are set only once, from the first non-null result.
        /// </summary>
        DataTable dataTable;
        /// <summary>
        /// Row count of dataTable just before the latest refill; zero means nothing was shown,
        /// which is what lets a refill count as a new event.
        /// </summary>
        int oldDataCount;
        /// <summary>
        /// Stays true until a fetch returns a non-null table, so columns come from the first real
        /// result even if earlier fetches returned null.
        /// </summary>
        bool isFirst = true;

        string datasetID;
        Dataset datasetObj;

        SBPropertyEvent dataProperty;
        string dataFilterString;

        public Event()
        {
            dataTable = new DataTable();

            DataType = DataManager.DATA_TYPE.General;
        }

        public void Dispose()
        {
            dataTable = null;
            datasetObj = null;
            dataProperty = null;
        }

        public string DatasetID
        {
            get { return datasetID; }
            set
            {
                datasetID = value;
                // Resolves the configuration object for the id; DataProperty and GetData do
                // nothing while this is null.
                datasetObj = (Dataset)ConfigDBManager.GetObject(CONFIG_TYPE.Dataset, datasetID);
            }
        }

        public Dataset DatasetObject
        {
            get { return datasetObj; }
        }

        public DataTable DataTable
        {
            get { return dataTable; }
        }

        public DataManager.DATA_TYPE DataType
        {
            get;
            set;
        }

        public SBPropertyEvent DataProperty
        {
            get { return dataProperty; }
            set
            {
                // Assignments made before DatasetID has resolved a Dataset are dropped, leaving
                // the property, interval and filter unchanged.
                if (datasetObj != null)
                {
                    dataProperty = value;

                    this.Interval = dataProperty.Interval;

					// The filter string is built once, mapping the property's filter settings onto
					// this dataset's column maps; every later GetData sends it unchanged with the
					// dataset id.
					dataFilterString = DataManager.GetElementDataFilter(dataProperty.DataFiltering, DataHelper.GetColumnMaps(datasetObj));
				}
            }
        }

        /// <summary>
        /// In VIEWER mode the worker polls on its interval; in any other mode the data is fetched
        /// once, synchronously, on the caller's thread.
        /// </summary>
        public void Init()
        {
            if (BackAppManager.GetInstance().OperatorMode == OPERATOR_MODE.VIEWER)
            {
                Start();
            }
            else
            {
                GetData();
            }
        }

        public DataTable GetDataTable()
        {
            return dataTable;
        }

        /// <summary>
        /// Runs GetData for each worker cycle; GetData logs its own exceptions, and this catch logs
        /// anything else so no exception propagates out to the worker.
        /// </summary>
        protected override void ThreadMethod()
        {
            try
            {
                GetData();
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
        }

        /// <summary>
        /// Fetches once and reconciles dataTable with the result. Events are raised synchronously
        /// on the thread running this method, which is the worker thread in VIEWER mode, in the
        /// order DataCleared, DataChanged, EventOccured.
        /// </summary>
        void GetData()
        {
            DataTable dt = null;

            try
            {
                // Nothing happens until a Dataset is resolved; with one resolved, only a live
                // connection leads to a fetch.
                if (datasetObj != null && ComHelper.IsConnected)
                {
                    RequesterManager rm = RequesterManager.GetInstance();

                    dt = rm.GetData(DatasetID, dataFilterString);

                    if (dt != null && isFirst)
                    {
                        DataManager.SetElementColumn(dataTable, dt, this.DataType, null, null);

                        isFirst = false;
                    }                    

                    // A null or empty result only matters if rows were shown: they are cleared
                    // and, in VIEWER mode, EventClosed marks the event as gone. If the table was
                    // already empty, nothing is raised.
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        if (dataTable.Rows.Count > 0)
                        {
                                dataTable.Rows.Clear();

                                if (DataCleared != null)
                                {
                                    DataCleared();
                                }

                                if (BackAppManager.GetInstance().OperatorMode == OPERATOR_MODE.VIEWER)
                                {
                                    if (EventClosed != null)
                                    {
                                        if (EventClosed != null)
                                        {
                                            EventClosed();
                                        }
                                    }
                                }
                        }
                    }
                    else
                    {
                            if (dataTable != null)
                            {
                                // Captured before the clear so the check below can tell an
                                // empty-to-filled change from an ordinary refresh.
                                oldDataCount = dataTable.Rows.Count;
                            }

                            if (dt.Rows.Count > 0)
                            {
                                    // Every non-empty fetch replaces the whole table, so
                                    // DataCleared and then DataChanged fire on each poll even when
                                    // the rows are unchanged.
                                    dataTable.Rows.Clear();

                                    if (DataCleared != null)
                                    {
                                        DataCleared();
                                    }

								DataManager.SetElementData(dataTable, dt, this.DataType, null, datasetObj);
								
									if (DataChanged != null)
                                    {
                                        DataChanged();
                                    }
                            }

                            // Example: a poll returns 2 rows after an empty table, so oldDataCount
                            // is 0 and EventOccured fires; the next poll with 2 rows has
                            // oldDataCount 2 and only raises DataCleared and DataChanged.
                            if (oldDataCount == 0 && dataTable.Rows.Count > 0)
                            {
                                if (BackAppManager.GetInstance().OperatorMode == OPERATOR_MODE.VIEWER)
                                {
                                    if (EventOccured != null)
                                    {
                                        string severity = null;
                                        // Severity is read from the dataset column mapped to
                                        // Severity; with no such mapping, EventOccured receives
                                        // null.
                                        string column = DatasetDataManager.GetEventColumnsMapAliasColumn(datasetObj, "Severity");

                                        if (column != null)
                                        {
                                            // Levels are checked in the order Critical, Warning,
                                            // Normal over the fetched rows, one pass per level:
                                            // rows Warning then Critical yield Critical because
                                            // the Critical pass runs first. A value matching none
                                            // of the three, DBNull included, leaves severity null.
                                            foreach (DataRow row in dt.Rows)
                                            {
                                                if (row[column].Equals("Critical"))
                                                {
                                                    severity = "Critical";
                                                    break;
                                                }
                                            }

                                            if (severity == null)
                                            {
                                                foreach (DataRow row in dt.Rows)
                                                {
                                                    if (row[column].Equals("Warning"))
                                                    {
                                                        severity = "Warning";
                                                        break;
                                                    }
                                                }
                                            }

                                            if (severity == null)
                                            {
                                                foreach (DataRow row in dt.Rows)
                                                {
                                                    if (row[column].Equals("Normal"))
                                                    {
                                                        severity = "Normal";
                                                        break;
                                                    }
                                                }
                                            }

                                            // Listeners get the local dataTable, not the fetched
                                            // dt.
                                            EventOccured(dataTable, severity);
                                        }
                                        else
                                        {
                                            EventOccured(dataTable, null);
                                        }
                                    }
                                }
                            }
                    }
                }
                else if (datasetObj != null && !ComHelper.IsConnected)
                {
                    RequesterManager rm = RequesterManager.GetInstance();

                    // Without a connection nothing is fetched and the local rows stay as they are;
                    // the requester for this dataset is only touched.
                    rm.TouchRequester(DatasetID);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
            finally
            {
                    dt = null;
            }
        }
    }
}
