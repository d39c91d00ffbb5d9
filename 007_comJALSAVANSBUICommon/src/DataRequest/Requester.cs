/*
 * Keeps a locally held copy of one dataset's period data, refreshed in the background. Setting
 * DatasetID loads the Dataset configuration and its DatasetType; Init then fetches once on the
 * calling thread and starts the base worker, and ThreadMethod runs the same fetch. Readers take
 * the table through DataTable, which, like Touch, stamps LastRequestTime, while each completed
 * fetch stamps LastStoredTime. DatasetID must be set before Init, since with no Dataset object
 * GetData does nothing.
 */
namespace com.JALSAVAN.SB.UI.Common.DataRequest
{
    using com.JALSAVAN.Framework.Logging;
    using com.JALSAVAN.Framework.Worker;
    using com.JALSAVAN.SB.Biz.Com;
    using com.JALSAVAN.SB.Biz.Config;
    using static com.JALSAVAN.SB.Common.CodeLib;
    using com.JALSAVAN.SB.UI.Common.Class;
    using System;
    using System.Data;

    public sealed class Requester : BackgroundMultiWorker, IDisposable
    {
        private string datasetID;
        private Dataset datasetObj;
        private DATASET_TYPE datasetType;

        private DataTable dataTable;

        private object lockObject = new object();

        public Requester()
        {
            // Both times start at construction, before any data has been fetched.
            this.LastStoredTime = DateTime.Now;
            this.LastRequestTime = DateTime.Now;
        }

        public void Dispose()
        {
            // After Dispose the DataTable property returns null until a later fetch stores a new
            // table.
            this.datasetObj = null;
            this.dataTable = null;
        }

        public string DatasetID
        {
            get
            {
                return this.datasetID;
            }
            set
            {
                this.datasetID = value;
                // An unknown ID leaves datasetObj null and keeps the previous datasetType.
                this.datasetObj = ConfigDBManager.GetObject(CONFIG_TYPE.Dataset, this.datasetID) as Dataset;
                if (this.datasetObj != null)
                {
                    // Enum.Parse throws if the stored DatasetType text names no DATASET_TYPE
                    // member.
                    this.datasetType = (DATASET_TYPE)Enum.Parse(typeof(DATASET_TYPE), this.datasetObj.Properties.Get("DatasetType").ToString());
                }
            }
        }

        public DataTable DataTable
        {
            get 
            {
                // Reading this property counts as a request and updates LastRequestTime.
                this.LastRequestTime = DateTime.Now;
                return this.dataTable; 
            }
        }

        public DateTime LastStoredTime { get; private set; }
        public DateTime LastRequestTime { get; private set; }

        public void Init()
        {
            this.GetData();
            this.Start();
        }

        public void Touch()
        {
            this.LastRequestTime = DateTime.Now;
        }


        protected override void ThreadMethod()
        {
            try
            {
                this.GetData();
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
        }


        private void GetData()
        {
            DataTable tempTable = null;
            try
            {
                // With no Dataset or no connection, the table and LastStoredTime stay as they
                // were.
                if (this.datasetObj != null && ComHelper.IsConnected)
                {
                    tempTable = DataManager.GetPeriodData(this.DatasetID, this.datasetObj);

                    if (tempTable != null)
                    {
                        // Copy stores the schema and rows as a separate table, apart from the one
                        // DataManager returned.
                        this.dataTable = tempTable.Copy();
                        this.LastStoredTime = DateTime.Now;
                    }
                    else
                    {
                        if (this.dataTable != null)
                        {
                            // A null result replaces the table with an empty one of the same
                            // schema, so a table already handed to a reader is not changed. The
                            // store time is still updated.
                            this.dataTable = this.dataTable.Clone();
                        }
                        this.LastStoredTime = DateTime.Now;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so Init still reaches Start.
                LogManager.WriteException(ex);
            }
            finally
            {
                tempTable = null;
            }
        }
    }
}
