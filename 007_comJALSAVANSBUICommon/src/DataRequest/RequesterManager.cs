/*
 * Keeps one process-wide set of Requester objects keyed by dataset ID and hands out filtered data
 * tables from them. GetData picks a source by operator mode: in viewer mode it creates a Requester
 * on first demand and reads its DataTable, otherwise it fetches preview data directly. Both paths
 * then apply the element filter through DataManager. A periodic background sweep, started by the
 * constructor, disposes requesters unused for IdleRequesterGap times their own Interval in
 * seconds. Errors in each step are logged and swallowed, so callers get null rather than an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using com.JALSAVAN.Framework.Worker;
using com.JALSAVAN.Framework.Logging;
using System.Data;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.Biz.Config;

namespace com.JALSAVAN.SB.UI.Common.DataRequest
{
    public class RequesterManager : BackgroundMultiWorker
    {
        /// <summary>
        /// Created eagerly when the type is first used, which also starts the background worker;
        /// GetInstance returns this object, though the public constructor can build further
        /// instances that each start their own worker.
        /// </summary>
        private static RequesterManager thisInstance = new RequesterManager();
        /// <summary>
        /// When false, the idle sweep skips every requester, so created requesters stay in the
        /// collection.
        /// </summary>
        bool isKillRequester = true;
        private object lockObject = new object();

        public RequesterManager()
        {
            // Multiplier for idleness: a requester with Interval 3 is removed once more than 30
            // seconds pass since its LastRequestTime.
            IdleRequesterGap = 10;
            RequesterCollection = new ConcurrentDictionary<string, Requester>();
            // Sweep period handed to the base worker: 1 * 5 * 1000 = 5000.
            this.threadInterval = 1 * 5 * 1000;
            this.Start();
        }

        public int IdleRequesterGap { set; get; }
        public ConcurrentDictionary<string, Requester> RequesterCollection { private set; get; }
        public bool IsKillRequester { get { return this.isKillRequester; } set { this.isKillRequester = value; } }

        public static RequesterManager GetInstance()
        {
            return RequesterManager.thisInstance;
        }

        public DataTable GetData(string datasetID, string dataFilter)
        {
            if (datasetID == null)
            {
                return null;
            }

            // Viewer mode uses the cached, periodic requester path; any other mode reads preview
            // data on every call.
            if (BackAppManager.GetInstance().OperatorMode == OPERATOR_MODE.VIEWER)
            {
                return this.GetDatasetData(true, datasetID, dataFilter);
            }
            else
            {
                return this.GetDatasetData(false, datasetID, dataFilter);
            }
        }

        public void TouchRequester(string datasetID)
        {
            if (datasetID != null && RequesterCollection.ContainsKey(datasetID))
            {
                RequesterCollection[datasetID].Touch();
            }
        }

        protected override void ThreadMethod()
        {
            CheckIdleRequester();
        }
                
        private void CheckIdleRequester()
        {
            try
            {
                if (IsKillRequester)
                {
                    // Keys are copied to an array first so DestroyRequester can remove entries
                    // while the loop runs; the ContainsKey and null checks cover entries removed
                    // meanwhile.
                    foreach (string key in RequesterCollection.Keys.ToArray())
                    {
                        if (key != null && RequesterCollection.ContainsKey(key) && RequesterCollection[key] != null)
                        {
                            TimeSpan time = DateTime.Now - RequesterCollection[key].LastRequestTime;
                            // Example: Interval 5 and gap 10 give a 50-second limit, so a
                            // requester last used 51 seconds ago is destroyed.
                            if (time.TotalSeconds > IdleRequesterGap * RequesterCollection[key].Interval)
                            {
                                DestroyRequester(key);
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

        private DataTable GetDatasetData(bool isPeriod, string datasetID, string dataFilter)
        {
            DataTable ret = null;
            DataTable data = null;

            try
            {
                if (isPeriod)
                {
                    // The first viewer request for an ID creates and starts its requester; the
                    // read below then takes whatever DataTable it holds at that moment.
                    if (!RequesterCollection.ContainsKey(datasetID))
                    {
                        CreateRequester(datasetID);
                    }

                    if (RequesterCollection.ContainsKey(datasetID) && RequesterCollection[datasetID] != null)
                    {
                        data = RequesterCollection[datasetID].DataTable;
                    }
                }
                else
                {
                    // 1000 is passed as the preview limit to DataManager.
                    data = DataManager.GetPreviewDataByID(datasetID, 1000);
                }

                ret = DataManager.GetElementFilteredTable(data, dataFilter);
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
            finally
            {
                data = null;
            }

            return ret;
        }

        private void CreateRequester(string datasetID)
        {
            Dataset dataset = null;
            try
            {
                if (datasetID != null && !RequesterCollection.ContainsKey(datasetID))
                {
                    dataset = (Dataset)ConfigDBManager.GetObject(CONFIG_TYPE.Dataset, datasetID);
                    if (dataset != null)
                    {
                        // Interval comes from the dataset's "Interval" property; a missing key or
                        // non-numeric value throws, is logged, and no requester is added, so the
                        // next request tries again.
                        int interval = Convert.ToInt32(((com.JALSAVAN.SB.Biz.Config.PropertyItem.Property)((Dictionary<string, object>)dataset.Properties)["Interval"]).Value);
                        Requester requester = new Requester();
                        requester.DatasetID = datasetID;
                        requester.Interval = interval;
                        if (!RequesterCollection.ContainsKey(datasetID))
                        {
                            // The requester is stored before Init runs, so later calls already
                            // find it in the collection.
                            RequesterCollection.TryAdd(datasetID, requester);
                            requester.Init();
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
                dataset = null;
            }
        }

        private void DestroyRequester(string datasetID)
        {
            Requester requester = null;
            try
            {
                if (datasetID != null && RequesterCollection.ContainsKey(datasetID))
                {
                    // The requester leaves the collection before it is stopped and disposed, so a
                    // following viewer GetData for the same ID creates a fresh one.
                    RequesterCollection.TryRemove(datasetID, out requester);
                    requester.Stop();
                    requester.Dispose();
                    requester = null;
                }     
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
        }

    }



}
