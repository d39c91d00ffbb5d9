/*
 * Runs a paged dialog that links a designer element to a dataset: the user picks a dataset, ticks
 * the columns to map, adds filter conditions and then picks base, series and data columns while a
 * live preview follows each change. InitParameters stores the element and any existing
 * SBPropertyData, and the loaded handler then fills the dataset selector and binds. Choosing a
 * dataset reloads the samples and the column map and restores saved choices. Each edit calls
 * ShowPreview, which rebuilds an SBPropertyData through GetSBData. The shared sbData field decides
 * new versus edit behaviour, and Apply returns a fresh GetSBData result through DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Media;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Infragistics.Controls;
using com.JALSAVAN.SB.Biz.Config.PropertyItem;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements;
using com.JALSAVAN.SB.UI.Manager.Class;
using com.JALSAVAN.SB.UI.Manager.Models;
using System.Windows;
using static com.JALSAVAN.SB.Common.CodeLib;
using DataManager = com.JALSAVAN.SB.UI.Common.DataManager;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using com.JALSAVAN.SB.UI.Common.Language;
using SBPropertyData = com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.SBPropertyData;

namespace com.JALSAVAN.SB.UI.Manager.Views.SBViewEditor
{
  public partial class ViewElementDataSetting
    {
        #region Implements

        /// <summary>
        /// Builds the XAML tree first, so the named controls exist, then attaches the model and the
        /// load hook in InitThis.
        /// </summary>
        public ViewElementDataSetting()
        {
            InitializeComponent();

            // Only wires handlers here; no data is touched until InitParameters has supplied the
            // element and the loaded event fires.
            InitThis();

        }

        /// <summary>
        /// Element being configured, taken from InitParameters; it decides the dataset filter and
        /// which preview element is built.
        /// </summary>
        private SBControlProperty SBControlProperty;
        /// <summary>
        /// Setting being edited. Null means a new setting, and BindData then writes defaults
        /// instead of restoring values; several handlers set it to null when the chosen dataset no
        /// longer matches it.
        /// </summary>
        private SBPropertyData sbData;

        /// <summary>
        /// Creates the command model and routes its Execute and CanExecute queries to this view, so
        /// every button handler lives in Model_ExecuteCommand and Model_CanExecuteCommand.
        /// </summary>
        private void InitThis()
        {
            Model = new ThisModel();
            Model.ExecuteCommand += Model_ExecuteCommand;
            Model.CanExecuteCommand += Model_CanExecuteCommand;


            // The loaded handler reads SBControlProperty and sbData, so InitParameters must have
            // run before this event for the dataset filter and the saved values to apply.
            InItLoaded += ViewElementDataSetting_InItLoaded;
        }




        /// <summary>
        /// Attached only once the view has loaded, so page changes and control edits before loading
        /// raise none of the handlers below.
        /// </summary>
        private void ViewElementDataSetting_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cListBox.SelectionChanged += cListBox_SelectionChanged;

            // All three control events end in ShowPreview, so any edit on the form refreshes the
            // preview.
            cViewHandler.cABControls.SelectionChanged += cABControls_SelectionChanged;
            cViewHandler.cABControls.CheckChanged += cABControls_CheckChanged;
            cViewHandler.cABControls.ValueChangedCommit += cABControls_ValueChangedCommit;

            var sbDataset = SBDataContext.GetConfigDataTable(CONFIG_TYPE.Dataset);
            IpList dataSetList;

            // Event grids and event tickers are offered only datasets whose DatasetType is EVENT;
            // every other element gets the full list. In both cases the list is sorted by Name,
            // with Name shown and ID as the value.
            if (this.SBControlProperty is SB_EventDataGrid || this.SBControlProperty is SB_EventTicker)
            {
                dataSetList = sbDataset.Select("DatasetType='EVENT'", "Name").ToIpList("Name", "ID");
            }
            else
            {
                dataSetList = sbDataset.Select("", "Name").ToIpList("Name", "ID");
            }


            this.cViewHandler.FillSelector("DatasetID", dataSetList);
            // If the saved setting points at a dataset missing from the offered list, it is
            // dropped so binding starts as for a new setting rather than restoring values for an
            // unknown dataset.
            if (this.sbData != null && !dataSetList.ContainValue(this.sbData.DatasetID))
            {
                this.sbData = null;
            }

            // Pushes sbData, or the new-setting defaults, into the controls and queues a preview.
            BindData();

        }


        /// <summary>
        /// Expects parameters[0] to be the element's SBControlProperty and parameters[1] the
        /// existing SBPropertyData; the as-casts leave a field null when the type does not match. A
        /// null sbData is treated as a new setting.
        /// </summary>
        public override void InitParameters(params object[] parameters)
        {
            this.SBControlProperty = parameters[0] as SBControlProperty;
            this.sbData = parameters[1] as SBPropertyData;

            // Only elements implementing ISBControlDataSet get a data property panel and a
            // preview; for others both areas keep their content and cPreviewElement stays null.
            if (this.SBControlProperty is ISBControlDataSet)
            {
                ISBControlDataSet ctrl = ((ISBControlDataSet)this.SBControlProperty);

                // The element supplies its own property panel, which holds the ABControls keys
                // (BaseColumn, SeriesColumn, IsPivot and so on) that the rest of this code checks
                // with ContainsKey.
                this.cElementPropertyArea.Content = ctrl.LoadVisualDataProperty();

                // This preview instance is the object ShowPreview type-tests to choose its branch,
                // and it is set to Preview mode before being shown.
                this.cPreviewElement = this.SBControlProperty.LoadVisualPreview() as FrameworkElement;
                ((IDsnControl)this.cPreviewElement).DsnProperty.Mode = DsnElementMode.Preview;
                this.cElementPreviewArea.Content = this.cPreviewElement;
            }
        }


        #region Model

        /// <summary>
        /// Dispatches each model command by reference equality with the command objects built in
        /// ThisModel; each handled branch returns at once.
        /// </summary>
        void Model_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {

            // Pre and Next step the page list by one; Model_CanExecuteCommand keeps the index
            // inside the list bounds.
            if (cb.Equals(thisModel.cmdPre))
            {
                this.cListBox.SelectedIndex -= 1;
                return;
            }

            if (cb.Equals(thisModel.cmdNext))
            {
                this.cListBox.SelectedIndex += 1;
                return;
            }

            // Apply closes the dialog with a newly built SBPropertyData rather than the sbData
            // field.
            if (cb.Equals(thisModel.cmdApply))
            {
                ActCmdApply();
                return;
            }

            if (cb.Equals(thisModel.cmdCancel))
            {
                this.cViewHandler.DialogResult(false);
                return;
            }

            if (cb.Equals(thisModel.cmdAddDataset))
            {
                // Opens the dataset editor for a new dataset; only a true dialog result refreshes
                // the selector, so a cancelled dialog leaves the list untouched.
                View view = PrjFactory.View(PrjFactory.emView.ViewDatasetSetting);
                winWindow win = new winWindow(view);
                if (win.ShowDialog() == true)
                {
                    // The refill keeps the EVENT filter and the order of
                    // ViewElementDataSetting_InItLoaded.
                    this.cViewHandler.FillSelector("DatasetID", SBDataContext.GetConfigDataTable(CONFIG_TYPE.Dataset).Select(this.SBControlProperty is SB_EventDataGrid || this.SBControlProperty is SB_EventTicker ? "DatasetType='EVENT'" : "", "Name").ToIpList("Name", "ID"));
                    // Re-applies sbData, or the defaults, to the controls after the selector has
                    // been refilled.
                    BindData();
                }
                return;
            }

            if (cb.Equals(thisModel.cmdModifyDataset))
            {

                // The current id is read before the dialog opens so that the same entry can be
                // selected again after the list is refilled.
                string id = this.cViewHandler.Str("DatasetID");

                View view = PrjFactory.View(PrjFactory.emView.ViewDatasetSetting, id);
                winWindow win = new winWindow(view);
                if (win.ShowDialog() == true)
                {
                    this.cViewHandler.FillSelector("DatasetID", SBDataContext.GetConfigDataTable(CONFIG_TYPE.Dataset).Select(this.SBControlProperty is SB_EventDataGrid || this.SBControlProperty is SB_EventTicker ? "DatasetType='EVENT'" : "", "Name").ToIpList("Name", "ID"));
                    (this.cViewHandler.GetElement("DatasetID") as ComboBox).SelectByIpValue(id);
                }
                return;
            }

            if (cb.Equals(thisModel.cmdAddCondition))
            {
                // Adds an empty condition row that offers the current column names and the
                // compare-method code list; GetSBData later skips it until a column, a method and
                // a value are filled in.
                this.icCondition.Items.Add(ModelCondition.Create(this.icCondition, thisModel.IpColumnNames, thisModel.IpCompareMethods));
                return;
            }

            // Any command not matched above, for example one added to ThisModel without a branch
            // here, ends in this message.
            WindowsHelper.MsgBox준비중();

        }
        /// <summary>
        /// Enables the paging buttons by position. With three pages, Pre is enabled at 1 and 2,
        /// Next at 0 and 1, and Apply only at 2. With an empty list the index -1 equals Count - 1,
        /// so Next is disabled and Apply enabled. Every other command is always enabled.
        /// </summary>
        bool Model_CanExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            if (cb.Equals(thisModel.cmdPre))
            {
                return this.cListBox.SelectedIndex > 0;
            }

            if (cb.Equals(thisModel.cmdNext))
            {
                return this.cListBox.SelectedIndex != this.cListBox.Items.Count - 1;
            }

            if (cb.Equals(thisModel.cmdApply))
            {
                return this.cListBox.SelectedIndex == this.cListBox.Items.Count - 1;
            }



            return true;
        }

        #endregion 



        /// <summary>
        /// Typed view of the base Model property; the cast holds because InitThis assigns a
        /// ThisModel.
        /// </summary>
        private ViewElementDataSetting.ThisModel thisModel { get { return (ViewElementDataSetting.ThisModel)Model; } }


        /// <summary>
        /// Only entering the second page (index 1) does work here; moving to any other page does
        /// nothing.
        /// </summary>
        void cListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cListBox.SelectedIndex == 1)
            {
                // The current control values are captured first, so that BindData, called from
                // SetSelectorColumns after the selectors are refilled, puts the user's choices
                // back instead of losing them.
                this.sbData = GetSBData();

                if (this.cDataGridColumnSelector.DataTable != null)
                {
                    Collection<string> columns = new Collection<string>();

                    // Collects the Value of each column-map row whose select column is true. These
                    // checked columns become the only choices for the base, series and data
                    // selectors.
                    foreach (DataRow dr in this.cDataGridColumnSelector.DataTable.Select(Lang.Common_Button_Select + "=true"))
                    {
                        columns.Add(dr.Str("Value"));
                    }

                    // Replaces thisModel.IpColumnNames with the checked subset; GetSBData and
                    // BindData read this list afterwards.
                    SetSelectorColumns(columns.ToIpList());
                }
                ShowPreview();
            }
        }

        #region cABControls

        /// <summary>
        /// The DatasetID selection reloads everything that depends on the dataset. Any other key
        /// only refreshes the preview.
        /// </summary>
        void cABControls_SelectionChanged(ABControls abControls, ABControl abControl, string key, string display, object value, int selectedIndex)
        {


            if (key.IsSame("DatasetID"))
            {
                string dataSetID = value as string;
                
                // A dataset change made after loading discards sbData, so values saved for the old
                // dataset are not restored onto the new columns. During the initial binding,
                // before loading, sbData is kept so an edit can be restored.
                if (this.cViewHandler.IsLoaded && this.sbData != null && this.sbData.DatasetID != dataSetID)
                {
                    this.sbData = null;
                }

                // 모든값 초기화
                       if (abControls.ContainsKey("SeriesColumns"))
                        {
                            // The multi-select series list is cleared only when the element's
                            // panel has one.
                            abControls.ClearData("SeriesColumns");
                        }
              

                // Up to DataManager._ROW_SAMPLE_COUNT rows go to the first sample grid; a null
                // table leaves the column list unchanged.
                DataTable dt = SBDataContext.GetPreviewDataByIDLimited(dataSetID, DataManager._ROW_SAMPLE_COUNT);

                this.cDataGridDataSample1.DataTable = dt;


          

                if (dt != null)
                {
                    IEnumerable<string> columnNames = dt.Columns.Cast<DataColumn>().Select(p => p.ColumnName);
                    // The column list is rebuilt from the sample's columns in their table order;
                    // index 0 is the first column of the dataset.
                    thisModel.IpColumnNames = columnNames.ToIpList();

                    //columnSelector 의 선택 상태 불러오기
                    if (this.sbData != null && !this.sbData.SeriesColumn.IsNullEmpty())
                    {

                        // The saved SeriesColumn is a comma-separated string. Spaces are removed
                        // before splitting, so "CPU, MEM" becomes CPU and MEM, and the matching
                        // column entries are marked selected.
                        foreach (ItemPairs ip in thisModel.IpColumnNames.Where(p => this.sbData.SeriesColumn.Replace(" ", "").SplitDiv(",").Contains(p.Display)))
                        {
                            ip.IsSelected = true;
                        }
                    }

                }


                // 필터 Column Setting
                DataTable dtCol = SBDataContext.GetDatasetDetailColumnMap(dataSetID);

                if (dtCol != null)
                {
                    // Adds a boolean column named by the localized select caption to the column
                    // map and places it with SetColumnsOrdinal; the GetSBData filter and the
                    // Select calls on this grid rely on that column name.
                    dtCol.Columns.Add(DataHelper.MkColumn(Lang.Common_Button_Select, DataHelper.emDataType.Boolean, true, int.MinValue));
                    DataHelper.SetColumnsOrdinal(dtCol, Lang.Common_Button_Select);
                }

                this.cDataGridColumnSelector.DataTable = dtCol;
                // Every field is locked except the select column, so the only edit the user can
                // make in this grid is to tick columns.
                this.cDataGridColumnSelector.Mode = uDataGrid.emMode.Update;
                this.cDataGridColumnSelector.LockAllFields();
                this.cDataGridColumnSelector.Lock(Lang.Common_Button_Select, false);

                // For an edit, all rows are first unchecked and then only the columns saved in
                // DataMapping are ticked again.
                if (this.sbData != null && dtCol != null)
                {


                    // 기본적으로 전부 uncheck



                    foreach (DataRow dr in dtCol.Rows)
                    {
                        dr[Lang.Common_Button_Select] = false;

                    }


                    foreach (DataMap dataMap in this.sbData.DataMapping)
                    {
                        // Doubles single quotes for the DataTable filter expression, so a value
                        // such as O'Brien becomes Value='O''Brien' and does not end the literal
                        // early.
                        DataRow row = dtCol.SelectRow("Value='" + Convert.ToString(dataMap.Value).Replace("'", "''") + "'");
                        if (row != null)
                            row[Lang.Common_Button_Select] = true;

                    }

                }


                // 기존 dataFilter 가져오기
                this.icCondition.ItemsClear();

                // Saved filters are rebuilt as condition rows. A column or compare method that is
                // not found stays null through FirstOrDefault, and GetSBData drops that row when
                // the form is saved.
                if (this.sbData != null)
                {
                    foreach (DataFilter dataFilter in this.sbData.DataFiltering)
                    {
                        ModelCondition mc = ModelCondition.Create(this.icCondition, thisModel.IpColumnNames, thisModel.IpCompareMethods);

                        // A row whose column list is null is left out entirely rather than shown
                        // half filled.
                        if (mc.IpColumnNames != null)
                        {
                            mc.IpColumnName = mc.IpColumnNames.Where(p => p.Display.Equals(dataFilter.Name)).FirstOrDefault();
                            mc.IpCompareMethod = mc.IpCompareMethods.Where(p => p.Value.Equals(dataFilter.CompareMethod)).FirstOrDefault();
                            mc.Text = dataFilter.Value.ToString();

                            this.icCondition.Items.Add(mc);
                        }

                    }
                }

                // Bound last, after the column list, the column map and the conditions are ready,
                // because BindData reads thisModel.IpColumnNames for its defaults.
                BindData();
            }
            else
            {
                ShowPreview();

            }
        }

        /// <summary>
        /// Runs for any checkbox change, but SeriesColumns is pre-filled only for a new setting
        /// whose series text is still empty.
        /// </summary>
        void cABControls_CheckChanged(ABControls abControls, ABControl abControl, string key, bool IsChecked)
        {
            if (this.sbData == null && abControls.ContainsKey("SeriesColumns") && abControls.Str("SeriesColumns").IsNullEmpty())
            {
                string columnNames = null;
                // Starts at index 1, so for columns TIME, CPU and MEM the loop visits CPU and MEM
                // and leaves out the first column.
                for (int iloop = 1; iloop < thisModel.IpColumnNames.Count; iloop++)
                {
                    columnNames = columnNames.JoinDiv(thisModel.IpColumnNames[iloop].Display, ", ");
                }

                // With fewer than two columns the loop never runs, columnNames stays null and the
                // field is left empty.
                if (columnNames != null)
                    abControls["SeriesColumns"] = columnNames;
            }

            ShowPreview();
        }

        void cABControls_ValueChangedCommit(ABControls abControls, ABControl abControl, string key, object preValue, object newValue)
        {
            ShowPreview();
        }


        #endregion 


        #region Methods


        /// <summary>
        /// Writes sbData into the panel through the ABControls binding, then adjusts the keys that
        /// binding does not cover, and always ends by queuing a preview.
        /// </summary>
        private void BindData()
        {
            this.cViewHandler.cABControls.BindData(this.sbData);

            if (this.sbData == null)
            {

                // 초기 생성시 별도 터치 없이 최초바인딩값들을 넘겨주어야한다.
                ABControls abs = this.cViewHandler.cABControls;

                // Each default is written only when the element's panel has that key, so elements
                // without pivot or event options are left untouched.
                if (abs.ContainsKey("IsPivot"))
                    abs["IsPivot"] = true;

                if (abs.ContainsKey("IsSingleColumn"))
                    abs["IsSingleColumn"] = true;

                if (abs.ContainsKey("EventAllDisplay"))
                    abs["EventAllDisplay"] = true;

                // A new chart defaults its series to the second column (index 1), matching the
                // CheckChanged pre-fill that also skips the first column; with one column or none
                // it stays empty.
                if (abs.ContainsKey("SeriesColumn") && abs.Str("SeriesColumn").IsNullEmpty() && thisModel.IpColumnNames.Count > 1)
                    abs["SeriesColumn"] = thisModel.IpColumnNames.ElementAt(1);

            }
            else
            {
                // Edit 시 이상태가 default값이다.
                ABControls abs = this.cViewHandler.cABControls;

                // When a saved flag is false, the matching Non* key is set true; a saved true flag
                // is left to the ABControls binding.
                if (!this.sbData.IsPivot && abs.ContainsKey("IsNonPivot"))
                {
                    abs["IsNonPivot"] = true;
                }

                if (!this.sbData.IsSingleColumn && abs.ContainsKey("IsNonSingleColumn"))
                {
                    abs["IsNonSingleColumn"] = true;
                }

                if (this.sbData.EventAllDisplay == false && abs.ContainsKey("NonEventAllDisplay"))
                {
                    abs["NonEventAllDisplay"] = true;
                }


                // SeriesColumn 과 SeriesColumns 둘다에 뿌려준다.
                if (!this.sbData.SeriesColumn.IsNullEmpty())
                {
                    // A visible multi-select list takes the saved series as a list of ticks;
                    // otherwise the whole string goes into the single SeriesColumn field.
                    if (abs.ContainsKey("SeriesColumns") && abs.GetElement("SeriesColumns").Visibility == Visibility.Visible)
                    {
                        // sbData.SeriesColumn 컬럼능 ', ' 로 들어옴 . ',' 로 바꿈
                        foreach (string column in this.sbData.SeriesColumn.Split(','))
                        {
                            // The saved string is split on ',' and each part trimmed, so both
                            // "A,B" and "A, B" match the column names A and B.
                            ItemPairs Ip = thisModel.IpColumnNames.Where(p => p.Display.Equals(column.Trim())).SingleOrDefault();
                            if (Ip != null) Ip.IsSelected = true;
                        }
                    }
                    else
                    {
                        abs["SeriesColumn"] = this.sbData.SeriesColumn;
                    }

                }


            }


            ShowPreview();
        }


        /// <summary>
        /// Hands a freshly built setting to the dialog result; the caller gets that object, not the
        /// sbData field.
        /// </summary>
        void ActCmdApply()
        {
            this.cViewHandler.DialogResult(true, GetSBData());
        }

        /// <summary>
        /// Builds a new SBPropertyData from the current controls each time it is called, so the
        /// preview and Apply always reflect what is on screen; optional keys stay at their defaults
        /// when the panel lacks them.
        /// </summary>
        private SBPropertyData GetSBData()
        {
            ABControls abs = this.cViewHandler.cABControls;

            SBPropertyData data = new SBPropertyData();

            data.DatasetID = abs.Str("DatasetID");
            data.Interval = abs.Int("Interval");

            if (abs.ContainsKey("IsPivot"))
                data.IsPivot = abs.Bool("IsPivot");

            if (abs.ContainsKey("IsSingleColumn"))
                data.IsSingleColumn = abs.Bool("IsSingleColumn");

            if (abs.ContainsKey("BaseColumn"))
                data.BaseColumn = abs.Str("BaseColumn");

            // Only a visible single SeriesColumn field is read, because the multi-select list
            // below may be the visible one instead.
            if (abs.ContainsKey("SeriesColumn") && abs.GetElement("SeriesColumn").Visibility == Visibility.Visible)
                data.SeriesColumn = abs.Str("SeriesColumn");

            // Runs after the single-field read, so when both are visible the ticked list wins. The
            // names are joined with "," and no space, which BindData's trimmed split reads back.
            if (abs.ContainsKey("SeriesColumns") && abs.GetElement("SeriesColumns").Visibility == Visibility.Visible)
                data.SeriesColumn = thisModel.IpColumnNames.GetSelectedItems().MergeArray(",");

            if (abs.ContainsKey("DataColumn"))
                data.DataColumn = abs.Str("DataColumn");


            if (abs.ContainsKey("EventAllDisplay"))
                data.EventAllDisplay = abs.Bool("EventAllDisplay");

            if (abs.ContainsKey("EventMsg"))
                data.EventMsg = abs.Str("EventMsg");



            // Each ticked column becomes one DataMap whose Name and Value are both the column's
            // Value, with its DataType copied across.
            if (this.cDataGridColumnSelector.DataTable != null)
            {
                foreach (DataRow dr in this.cDataGridColumnSelector.DataTable.Select(Lang.Common_Button_Select + "=true"))
                {
                    DataMap dm = new DataMap();
                    dm.Name = dr.Str("Value");
                    dm.Value = dr.Str("Value");
                    dm.DataType = dr.Str("DataType");

                    data.DataMapping.Add(dm);
                }
            }

            // Every condition is stored with FilterAndOr set to "And", so saved filters always
            // combine as a conjunction.
            foreach (ModelCondition mc in this.icCondition.Items)
            {
                if (mc.IpColumnName != null && mc.IpCompareMethod != null)
                {
                    DataFilter dataFilter = new DataFilter();
                    dataFilter.FilterAndOr = "And";
                    dataFilter.Name = mc.IpColumnName.Display;
                    dataFilter.Value = mc.Text;
                    dataFilter.CompareMethod = mc.IpCompareMethod.Value.ToString();

                    // A condition with an empty value is dropped. A row with no column or no
                    // compare method picked is skipped too.
                    if (!dataFilter.Value.IsNullEmpty())
                        data.DataFiltering.Add(dataFilter);
                }
            }

            return data;
        }

        /// <summary>
        /// Preview instance built in InitParameters; null when the element has no data-set support.
        /// </summary>
        private FrameworkElement cPreviewElement;
        /// <summary>
        /// Set while a preview render is queued; further ShowPreview calls are dropped until the
        /// queued render clears it.
        /// </summary>
        private bool IsPrevieShowing;
        /// <summary>
        /// Several events can fire in a burst, for example BindData setting many keys, and this
        /// collapses them into one render. Because the queued work calls GetSBData when it runs,
        /// the render sees the state after the burst rather than at the first call.
        /// </summary>
        private void ShowPreview()
        {
            if (IsPrevieShowing) return;

            IsPrevieShowing = true;

            // BindData에서 끝나고 그려지게해달라.
        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, (ThreadStart)(() =>
            {

                // Read at run time, so any values set after the call was queued are included.
                SBPropertyData data = GetSBData();

                DataTable dtPreviw = null;
                DataTable dt;

                DataTable dt_RefCol = null;

                // Reads up to 1000 rows of the dataset currently selected in the panel, which may
                // differ from sbData.DatasetID.
                dt = SBDataContext.GetPreviewDataByIDLimited(this.cViewHandler.Str("DatasetID"), 1000);

                // Copy gives the preview step its own table, separate from the one passed to the
                // sample step below, since dt is then replaced by the sample result.
                if (dt != null)
                    dt_RefCol = dt.Copy();

                // Each branch follows the same pattern: shape a sample of the data for the second
                // grid, shape the preview data from the copy, then push it into that element
                // type's control.
                if (this.cPreviewElement is SBDataChart)
                {
                    // Line charts are shaped with the Chart data type and drawn using the chosen
                    // base column.
                    dt = SBDataContext.GetElementSampleDataByData(dt, DataManager.DATA_TYPE.Chart, data);
                    this.cDataGridDataSample2.DataTable = dt;


                    dtPreviw = SBDataContext.GetElementPrivewDataByData(dt_RefCol, DataManager.DATA_TYPE.Chart, data);
                    ((SBDataChart)this.cPreviewElement).cDataChart.DataTable = dtPreviw;

                    ((SBDataChart)this.cPreviewElement).cDataChart.ActCharting(data.BaseColumn);
                }
                else if (this.cPreviewElement is SBPieChart)
                {
                    dt = SBDataContext.GetElementSampleDataByData(dt, DataManager.DATA_TYPE.PieChart, data);
                    this.cDataGridDataSample2.DataTable = dt;

                    dtPreviw = SBDataContext.GetElementPrivewDataByData(dt_RefCol, DataManager.DATA_TYPE.PieChart, data);
                    ((SBPieChart)this.cPreviewElement).cPieChart.DataTable = dtPreviw;

                    // A single-column pie draws from the chosen base and data columns; otherwise
                    // it draws from the fixed columns BASE and VALUE.
                    if (data.IsSingleColumn)
                    {
                        ((SBPieChart)this.cPreviewElement).cPieChart.ActCharting(data.BaseColumn, data.DataColumn);
                    }
                    else
                    {
                        ((SBPieChart)this.cPreviewElement).cPieChart.ActCharting("BASE", "VALUE");
                    }
                }
                else if (this.cPreviewElement is SBLinearGauge)
                {
                    // Gauges and counters show a single number: the first cell of the preview,
                    // converted with Dbl, or 0 when the preview is null or has no rows.
                    dt = SBDataContext.GetElementSampleDataByData(dt, DataManager.DATA_TYPE.SingleColumnData, data);
                    this.cDataGridDataSample2.DataTable = dt;


                    dtPreviw = SBDataContext.GetElementPrivewDataByData(dt_RefCol, DataManager.DATA_TYPE.SingleColumnData, data);

                    // Same first-cell rule as the linear gauge, applied to the radial gauge.
                    double val = 0;
                    if (dtPreviw != null && dtPreviw.Rows.Count > 0)
                        val = dtPreviw.Rows[0][0].Dbl();

                    ((SBLinearGauge)this.cPreviewElement).cLinearGauge.DataValue = val;

                }
                else if (this.cPreviewElement is SBRadialGauge)
                {
                    dt = SBDataContext.GetElementSampleDataByData(dt, DataManager.DATA_TYPE.SingleColumnData, data);
                    this.cDataGridDataSample2.DataTable = dt;

                    dtPreviw = SBDataContext.GetElementPrivewDataByData(dt_RefCol, DataManager.DATA_TYPE.SingleColumnData, data);

                    double val = 0;
                    if (dtPreviw != null && dtPreviw.Rows.Count > 0)
                        val = dtPreviw.Rows[0][0].Dbl();

                    ((SBRadialGauge)this.cPreviewElement).cRadialGauge.DataValue = val;
                }
                else if (this.cPreviewElement is SBDigitalCounter)
                {
                    // The digital counter takes the number as text, so it shows 0 when there is no
                    // data.
                    dt = SBDataContext.GetElementSampleDataByData(dt, DataManager.DATA_TYPE.SingleColumnData, data);
                    this.cDataGridDataSample2.DataTable = dt;


                    dtPreviw = SBDataContext.GetElementPrivewDataByData(dt_RefCol, DataManager.DATA_TYPE.SingleColumnData, data);

                    double val = 0;
                    if (dtPreviw != null && dtPreviw.Rows.Count > 0)
                        val = dtPreviw.Rows[0][0].Dbl();

                    ((SBDigitalCounter)this.cPreviewElement).cCounter.DataValue = val.ToString();

                }
                else if (this.cPreviewElement is SBCounter)
                {
                    // The plain counter takes the number through its DsnPropertyEx.Value rather
                    // than a control property.
                    dt = SBDataContext.GetElementSampleDataByData(dt, DataManager.DATA_TYPE.SingleColumnData, data);
                    this.cDataGridDataSample2.DataTable = dt;


                    dtPreviw = SBDataContext.GetElementPrivewDataByData(dt_RefCol, DataManager.DATA_TYPE.SingleColumnData, data);

                    double val = 0;
                    if (dtPreviw != null && dtPreviw.Rows.Count > 0)
                        val = dtPreviw.Rows[0][0].Dbl();


                    ((SBCounter)this.cPreviewElement).DsnPropertyEx.Value = val;

                }
                else if (this.cPreviewElement is SBTicker)
                {
                    // Ticker items come from the first column of the preview as strings, with
                    // empty values skipped; every item uses the ticker's DataColor.
                    dt = SBDataContext.GetElementSampleDataByData(dt, DataManager.DATA_TYPE.Event, data);
                    this.cDataGridDataSample2.DataTable = dt;


                    dtPreviw = SBDataContext.GetElementPrivewDataByData(dt_RefCol, DataManager.DATA_TYPE.Event, data);

                    if (dtPreviw != null)
                    {
                        var rows = dtPreviw.AsEnumerable().Select(dr => dr.Field<string>(0));

                        SBTicker ticker = this.cPreviewElement as SBTicker;

                        foreach (var dr in rows)
                        {
                            if (!dr.IsNullEmpty())
                            {
                                ticker.cTicker.Items.Add(new uTickerItem(dr, ticker.DsnPropertyEx.DataColor));
                            }

                        }
                    }


                }
                else if (this.cPreviewElement is SBEventTicker)
                {
                    // Event tickers colour each row by its SEVERITY value: Critical, Warning and
                    // Normal map to the element's severity colours. Any other value, or a table
                    // without a SEVERITY column, uses this view's Foreground.
                    dt = SBDataContext.GetElementSampleDataByData(dt, DataManager.DATA_TYPE.Event, data);
                    this.cDataGridDataSample2.DataTable = dt;


                    dtPreviw = SBDataContext.GetElementPrivewDataByData(dt_RefCol, DataManager.DATA_TYPE.Event, data);

                    if (dtPreviw != null)
                    {
                        var rows = dtPreviw.AsEnumerable().Select(dr => dr);

                        SBEventTicker eventTicker = this.cPreviewElement as SBEventTicker;

                        foreach (var dr in rows)
                        {
                            if (!dr.IsNullEmpty())
                            {
                                if (dtPreviw.Columns.Contains("SEVERITY"))
                                {
                                    switch (dr["SEVERITY"].ToString())
                                    {
                                        case "Critical":
                                            eventTicker.cTicker.Items.Add(new uTickerItem(dr[0].ToString(), eventTicker.DsnPropertyEx.SeverityCriticalColor));
                                            break;
                                        case "Warning":
                                            eventTicker.cTicker.Items.Add(new uTickerItem(dr[0].ToString(), eventTicker.DsnPropertyEx.SeverityWarningColor));
                                            break;
                                        case "Normal":
                                            eventTicker.cTicker.Items.Add(new uTickerItem(dr[0].ToString(), eventTicker.DsnPropertyEx.SeverityNormalColor));
                                            break;
                                        default:
                                            eventTicker.cTicker.Items.Add(new uTickerItem(dr[0].ToString(), this.Foreground));
                                            break;
                                    }
                                }
                                else
                                {
                                    eventTicker.cTicker.Items.Add(new uTickerItem(dr[0].ToString(), this.Foreground));
                                }

                            }

                        }
                    }

                }
                else if (this.cPreviewElement is SBDataGrid)
                {
                    // Data grids show the whole General-shaped preview table.
                    dt = SBDataContext.GetElementSampleDataByData(dt, DataManager.DATA_TYPE.General, data);
                    this.cDataGridDataSample2.DataTable = dt;


                    dtPreviw = SBDataContext.GetElementPrivewDataByData(dt_RefCol, DataManager.DATA_TYPE.General, data);

                    ((SBDataGrid)this.cPreviewElement).cDataGrid.DataTable = dtPreviw;
                }
                else if (this.cPreviewElement is SBEventDataGrid)
                {
                    // Event data grids show the General-shaped preview table through their inner
                    // PART_DataGrid.
                    dt = SBDataContext.GetElementSampleDataByData(dt, DataManager.DATA_TYPE.General, data);
                    this.cDataGridDataSample2.DataTable = dt;


                    dtPreviw = SBDataContext.GetElementPrivewDataByData(dt_RefCol, DataManager.DATA_TYPE.General, data);

                    ((SBEventDataGrid)this.cPreviewElement).cEventDataGrid.PART_DataGrid.DataTable = dtPreviw;

                }
                else if (this.cPreviewElement is SBLabel ||
                  this.cPreviewElement is SBPolygon ||
                  this.cPreviewElement is SBRectangle ||
                  this.cPreviewElement is SBEllipse ||
                  this.cPreviewElement is SBBlockArrow ||
                  this.cPreviewElement is SBArc)
                {
                    // Labels and shapes show text: the first cell of the preview as a string, or
                    // null when the preview has no rows or no columns.
                    dt = SBDataContext.GetElementSampleDataByData(dt, DataManager.DATA_TYPE.SingleColumnData, data);
                    this.cDataGridDataSample2.DataTable = dt;

                    dtPreviw = SBDataContext.GetElementPrivewDataByData(dt_RefCol, DataManager.DATA_TYPE.SingleColumnData, data);

                    string val = null;
                    if (dtPreviw != null && dtPreviw.Rows.Count > 0 && dtPreviw.Columns.Count > 0)
                        val = dtPreviw.Rows[0][0].ToString();


                    if (this.cPreviewElement is SBLabel)
                    {
                        ((SBLabel)this.cPreviewElement).cLabel.Text = val;
                    }
                    if (this.cPreviewElement is SBPolygon)
                    {
                        ((uShape)((SBPolygon)this.cPreviewElement).cShape).Text = val;
                    }
                    if (this.cPreviewElement is SBRectangle)
                    {
                        ((uShape)((SBRectangle)this.cPreviewElement).cShape).Text = val;
                    }
                    if (this.cPreviewElement is SBEllipse)
                    {
                        ((uShape)((SBEllipse)this.cPreviewElement).cShape).Text = val;
                    }
                    if (this.cPreviewElement is SBBlockArrow)
                    {
                        ((uShape)((SBBlockArrow)this.cPreviewElement).cShape).Text = val;
                    }
                    if (this.cPreviewElement is SBArc)
                    {
                        ((uShape)((SBArc)this.cPreviewElement).cShape).Text = val;
                    }
                }
                else if (this.cPreviewElement is SBDataBox)
                {
                    // Data boxes need at least two columns; both values stay null otherwise, which
                    // also clears any earlier text.
                    dt = SBDataContext.GetElementSampleDataByData(dt, DataManager.DATA_TYPE.SingleRowData, data);
                    this.cDataGridDataSample2.DataTable = dt;


                    dtPreviw = SBDataContext.GetElementPrivewDataByData(dt_RefCol, DataManager.DATA_TYPE.SingleRowData, data);

                    string val1 = null;
                    string val2 = null;
                    if (dtPreviw != null && dtPreviw.Rows.Count > 0 && dtPreviw.Columns.Count > 1)
                    {
                        val1 = dtPreviw.Rows[0][0].ToString();
                        val2 = dtPreviw.Rows[0][1].ToString();
                    }

                    ((SBDataBox)this.cPreviewElement).cDataBox.Data1 = val1;
                    ((SBDataBox)this.cPreviewElement).cDataBox.Data2 = val2;
                }
                else if (this.cPreviewElement is SBuChart)
                {
                    // The sample grid is always refreshed, but the chart is redrawn only once a
                    // base column exists, so a chart with no base keeps its last preview.
                    dt = SBDataContext.GetElementSampleDataByData(dt, DataManager.DATA_TYPE.Chart, data);
                    this.cDataGridDataSample2.DataTable = dt;

                    if (data.BaseColumn != null)
                    {
                        dtPreviw = SBDataContext.GetElementPrivewDataByData(dt_RefCol, DataManager.DATA_TYPE.Chart, data);

                        ((SBuChart)this.cPreviewElement).cChart.DataTable = dtPreviw;
                        ((SBuChart)this.cPreviewElement).cChart.SetAnimationEnable(false);
                        ((SBuChart)this.cPreviewElement).cChart.ActCharting(data.BaseColumn);
                    }
                }
                else if (this.cPreviewElement is SBPieChartv2)
                {
                    // Like the older pie: a single-column pie charts by the base column, otherwise
                    // by the fixed BASE column.
                    dt = SBDataContext.GetElementSampleDataByData(dt, DataManager.DATA_TYPE.PieChart, data);
                    this.cDataGridDataSample2.DataTable = dt;

                    dtPreviw = SBDataContext.GetElementPrivewDataByData(dt_RefCol, DataManager.DATA_TYPE.PieChart, data);
                    ((SBPieChartv2)this.cPreviewElement).cChart.DataTable = dtPreviw;
                    ((SBPieChartv2)this.cPreviewElement).cChart.SetAnimationEnable(false);
                    if (data.IsSingleColumn)
                    {
                        ((SBPieChartv2)this.cPreviewElement).cChart.ActCharting(data.BaseColumn);
                    }
                    else
                    {
                        ((SBPieChartv2)this.cPreviewElement).cChart.ActCharting("BASE");
                    }
                }
                else if (this.cPreviewElement is SBRadarChart)
                {
                    // Radar and polar charts follow the same rule as the line chart: no base
                    // column means no redraw.
                    dt = SBDataContext.GetElementSampleDataByData(dt, DataManager.DATA_TYPE.Chart, data);
                    this.cDataGridDataSample2.DataTable = dt;

                    if (data.BaseColumn != null)
                    {

                        dtPreviw = SBDataContext.GetElementPrivewDataByData(dt_RefCol, DataManager.DATA_TYPE.Chart, data);

                        ((SBRadarChart)this.cPreviewElement).cChart.DataTable = dtPreviw;
                        ((SBRadarChart)this.cPreviewElement).cChart.SetAnimationEnable(false);
                        ((SBRadarChart)this.cPreviewElement).cChart.ActCharting(data.BaseColumn);
                    }

                }
                else if (this.cPreviewElement is SBPolarChart)
                {
                    dt = SBDataContext.GetElementSampleDataByData(dt, DataManager.DATA_TYPE.Chart, data);
                    this.cDataGridDataSample2.DataTable = dt;

                    if (data.BaseColumn != null)
                    {
                        dtPreviw = SBDataContext.GetElementPrivewDataByData(dt_RefCol, DataManager.DATA_TYPE.Chart, data);

                        ((SBPolarChart)this.cPreviewElement).cChart.DataTable = dtPreviw;
                        ((SBPolarChart)this.cPreviewElement).cChart.SetAnimationEnable(false);
                        ((SBPolarChart)this.cPreviewElement).cChart.ActCharting(data.BaseColumn);

                    }

                }
                else if (this.cPreviewElement is SBNode)
                {
                    // Nodes only get a sample grid; no preview value is pushed into the node.
                    dt = SBDataContext.GetElementSampleDataByData(dt, DataManager.DATA_TYPE.General, data);
                    this.cDataGridDataSample2.DataTable = dt;

                }
                else
                {
                    // Any preview element type not listed above ends in this coded message instead
                    // of a render.
                    WindowsHelper.MsgBoxCode("11001");
                }

                // Cleared at the end of the queued work, so the next ShowPreview call can queue a
                // new render.
                IsPrevieShowing = false;
            }));

        }

        /// <summary>
        /// Sets the column list used by all column selectors, fills each selector that the panel
        /// has, and wires the multi-select list so that ticking a column refreshes the preview.
        /// </summary>
        private void SetSelectorColumns(IpList columnNames)
        {
            thisModel.IpColumnNames = columnNames;

            ABControls abs = this.cViewHandler.cABControls;
            // Gives each present selector the next index in turn. With all three, base gets 0,
            // series 1 and data 2; without a SeriesColumn, data gets 1. The intent is that a new
            // setting starts on different columns.
            int selectorNo = 0;

            if (abs.ContainsKey("BaseColumn"))
            {
                Selector cControl;
                cControl = this.cViewHandler.GetElement("BaseColumn") as Selector;
                cControl.FillSelector(columnNames);
                cControl.SelectedItemIndex(selectorNo++);
            }
            if (abs.ContainsKey("SeriesColumn"))
            {
                Selector cControl;
                cControl = this.cViewHandler.GetElement("SeriesColumn") as Selector;
                cControl.FillSelector(columnNames);
                cControl.SelectedItemIndex(selectorNo++);
            }
            if (abs.ContainsKey("DataColumn"))
            {
                Selector cControl;
                cControl = this.cViewHandler.GetElement("DataColumn") as Selector;
                cControl.FillSelector(columnNames);
                cControl.SelectedItemIndex(selectorNo++);
            }

            if (abs.ContainsKey("SeriesColumns"))
            {
                ItemsControl cControl;

                cControl = this.cViewHandler.GetElement("SeriesColumns") as ItemsControl;
                // The list is bound directly to the IpList, so ticks land on the ItemPairs that
                // GetSBData reads through GetSelectedItems.
                cControl.ItemsSource = columnNames;


                if (columnNames != null)
                {

                    foreach (ItemPairs ip in columnNames)
                    {
                        // A handler is added to each item each time this runs; a change to
                        // IsSelected queues a preview.
                        ip.PropertyChanged += (sender, e) =>
                        {
                            if (e.PropertyName.Equals("IsSelected"))
                            {
                                ShowPreview();
                            }
                        };

                    }
                }
                 
            }

            // Re-binds sbData last, so that values saved or just captured on page change replace
            // the index defaults chosen above.
            BindData();
        }



        #endregion 

        #region ThisModel

        /// <summary>
        /// Holds the dialog's commands and the two lists shared between the panel and the condition
        /// rows.
        /// </summary>
        class ThisModel : ModelBase
        {
            public CommandBase cmdPre { get; set; }
            public CommandBase cmdNext { get; set; }
            public CommandBase cmdApply { get; set; }
            public CommandBase cmdCancel { get; set; }
            public CommandBase cmdAddDataset { get; set; }
            public CommandBase cmdModifyDataset { get; set; }
            public CommandBase cmdAddCondition { get; set; }


            public ThisModel()
            {
                // The name string given to each command identifies it; Model_ExecuteCommand
                // compares the command objects themselves.
                this.cmdPre = new CommandBase(this, "cmdPre");
                this.cmdNext = new CommandBase(this, "cmdNext");
                this.cmdApply = new CommandBase(this, "cmdApply");
                this.cmdCancel = new CommandBase(this, "cmdCancel");
                this.cmdAddDataset = new CommandBase(this, "cmdAddDataset");
                this.cmdModifyDataset = new CommandBase(this, "cmdModifyDataset");
                this.cmdAddCondition = new CommandBase(this, "cmdAddCondition");

                // Starts empty, so the Count checks in BindData are valid before any dataset has
                // been chosen.
                this.IpColumnNames = new IpList();
                // Compare methods come from the COMPARE_METHOD code list; a condition stores the
                // chosen entry's Value as its CompareMethod, and restoring matches on that Value.
                this.IpCompareMethods = SBDataContext.GetCodeList("COMPARE_METHOD").ToIpList();
            }
            public IpList IpColumnNames { get; set; }
            public IpList IpCompareMethods { get; set; }

        }

        #endregion 

        #endregion

    }
}
