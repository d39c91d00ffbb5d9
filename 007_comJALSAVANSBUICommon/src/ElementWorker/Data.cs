/*
 * Loads rows for one configured dataset into a DataTable that this class owns and keeps, and
 * raises DataCleared and DataChanged so that listeners can redraw. Setting DatasetID looks up the
 * dataset config. DataProperty must be set after DatasetID, because its setter ignores values
 * while no dataset object is loaded; the setter also copies the worker Interval and builds the
 * request filter. Init then either starts the worker, whose ThreadMethod calls GetData, or calls
 * GetData once. Each fetch replaces the table's rows in place.
 */
using System;
using System.Data;

using com.JALSAVAN.Framework.Logging;
using com.JALSAVAN.Framework.Worker;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.Biz.Com;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Biz.Data;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.UI.Common.DataRequest;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;

namespace com.JALSAVAN.SB.UI.Common.ElementWorker
{
    public class Data : ForegroundMultiWorker, IDisposable
    {
        public delegate void DataChangedEventHandler();
        public event DataChangedEventHandler DataChanged;

        public delegate void DataClearedEventHandler();
        public event DataClearedEventHandler DataCleared;

        /// <summary>
        /// The same instance is refilled on every fetch and is returned by both DataTable and
        /// GetDataTable, so callers that keep a reference see new rows without asking for the table
        /// again.
        /// </summary>
        private DataTable dataTable;
        private string datasetID;
        private Dataset datasetObj;

        private SBPropertyData dataProperty;

        /// <summary>
        /// Stays null until DataProperty is accepted; it is passed as is to the requester together
        /// with DatasetID.
        /// </summary>
        private string dataFilterString = null;

        //datatable column가 수정될수 있기에. 최초 한번만 등록하도록 한다.
        private bool isFirst = true;

        public Data()
        {
            dataTable = new DataTable();
            this.DataType = DataManager.DATA_TYPE.General;
        }

        public void Dispose()
        {
            dataTable = null;
            datasetObj = null;
            dataProperty = null;
        }

        public string DatasetID
        {
            get { return this.datasetID; }
            set
            {
                this.datasetID = value;

                // The lookup result may be null when no config matches; DataProperty and GetData
                // both test for null and do nothing useful until a dataset is found.
                this.datasetObj = (Dataset)ConfigDBManager.GetObject(CodeLib.CONFIG_TYPE.Dataset, this.datasetID);
            }
        }

        public Dataset DatasetObject
        {
            get { return this.datasetObj; }
        }

        public DataTable DataTable
        {
            get { return this.dataTable; }
        }

        public DataManager.DATA_TYPE DataType
        {
            get;
            set;
        }

        public SBPropertyData DataProperty
        {
            get { return dataProperty; }
            set
            {
                // If DatasetID has not been set yet, the assignment is dropped: DataProperty stays
                // null, Interval keeps its old value and the filter stays null.
                if (datasetObj != null)
                {
                    this.dataProperty = value;

                    this.Interval = this.dataProperty.Interval;

                    // The filter text is built from the property's filtering rule together with
                    // the dataset's column maps.
                    this.dataFilterString = DataManager.GetElementDataFilter(this.dataProperty.DataFiltering, DataHelper.GetColumnMaps(this.datasetObj));
                }
            }
        }

        public void Init()
        {
            // In the viewer the worker is started so it refreshes repeatedly; otherwise data is
            // fetched once on the calling thread.
            if (BackAppManager.GetInstance().OperatorMode == CodeLib.OPERATOR_MODE.VIEWER)
            {
                this.Start();
            }
            else
            {
                this.GetData();
            }
        }

        public DataTable GetDataTable()
        {
            return this.dataTable;
        }

        /// <summary>
        /// Runs on the worker. Exceptions are logged here rather than leaving the worker callback.
        /// </summary>
        protected override void ThreadMethod()
        {
            try
            {
                this.GetData();
            }
            catch (Exception e)
            {
                LogManager.WriteException(e);
            }
        }

        private void GetData()
        {
            DataTable table = null;

            try
            {
                if (this.datasetObj != null && ComHelper.IsConnected)
                {
                    //데이터를 가져와 dataTable에 셋한다.
                    table = RequesterManager.GetInstance().GetData(this.DatasetID, this.dataFilterString);

                    // A null result empties the table only if it still had rows. Repeated empty
                    // fetches therefore raise no events, and a real clear raises DataCleared and
                    // then DataChanged.
                    if (table == null)
                    {
                        if (this.dataTable.Rows.Count > 0)
                        {
                            this.dataTable.Rows.Clear();

                            if (DataCleared != null)
                                DataCleared();

                            if (DataChanged != null)
                                DataChanged();
                        }
                    }
                    else
                    {
                        // Columns are set up from the first non-null result only; a later result
                        // with different columns does not change the table's schema.
                        if (isFirst == true)
                        {
                            DataManager.SetElementColumn(this.dataTable, table, this.DataType, this.dataProperty, null);
                            isFirst = false;
                        }

                        // This also runs on the first fetch, right after the columns are set, so
                        // rows are always replaced and never appended, and DataCleared is raised
                        // on every non-null fetch even if the table was empty.
                        if (isFirst == false)
                        {
                            this.dataTable.Rows.Clear();
                            if (DataCleared != null)
                                DataCleared();
                        }

                        // DataChanged is raised only when SetElementData reports true.
                        if (DataManager.SetElementData(this.dataTable, table, this.DataType, this.dataProperty, this.datasetObj))
                        {
                            if (DataChanged != null)
                                DataChanged();
                        }
                    }
                }
                else
                {
                    // When no dataset object is loaded, nothing happens. Only a loaded dataset
                    // with a lost connection touches its requester.
                    if (this.datasetObj != null && !ComHelper.IsConnected)
                    {
                        //disconnect -> connect 상황에서 datasource를 다시 요청할 수 있게 터치한다.
                        RequesterManager.GetInstance().TouchRequester(this.DatasetID);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.WriteException(e);
            }
            finally
            {
                table = null;
            }
        }
    }
}
