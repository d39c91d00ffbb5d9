/*
 * Edits a dataset configuration as a step-by-step page list, for both new and existing datasets.
 * InitParameters takes an optional dataset ID, which also loads the saved config into the private
 * model. On load, the selectors and every page are filled from that config, and each grid page is
 * rebuilt whenever it is entered. Choosing an adapter swaps which grid the data-detail ABControls
 * wraps. Apply validates the pages, builds a Dataset from the controls, grids and action list,
 * then creates or updates the config and its tags. The pages read one another's grid tables, so
 * the order in which they are bound matters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Manager.Class;
using com.JALSAVAN.SB.UI.Manager.Class_SB;
using com.JALSAVAN.WPF.Infragistics.Controls;
using com.JALSAVAN.WPF.AppCore.Attributes;
using com.JALSAVAN.WPF.AppCore.Controls;
using View = com.JALSAVAN.WPF.AppCore.Controls.View;
using PropertyItem = com.JALSAVAN.SB.Biz.Config.PropertyItem;
using com.JALSAVAN.WPF.AppCore.Class;
using PropertyCollection = com.JALSAVAN.SB.Biz.Config.PropertyCollection;

namespace com.JALSAVAN.SB.UI.Manager.Views.DataSet
{
    public partial class ViewDatasetSetting : View
    {
        #region  Variables

        /// <summary>
        /// Wraps the general dataset fields in gridDataset. It is bound to the model on load and
        /// read for Name, Description and TagNames on save.
        /// </summary>
        private com.JALSAVAN.WPF.AppCore.Class.ABControls abDataset;
        /// <summary>
        /// Points at the DBMS, WEB or SNMP detail grid, depending on the chosen adapter type. It is
        /// recreated in cABControls_SelectionChanged and stays unassigned until an adapter is
        /// selected.
        /// </summary>
        private com.JALSAVAN.WPF.AppCore.Class.ABControls abData;
        /// <summary>
        /// Holds the severity and status fields of the event page. It is created over
        /// gridEventMappings and is also written by the mapping grid's cell edits.
        /// </summary>
        private com.JALSAVAN.WPF.AppCore.Class.ABControls abEvent;
        /// <summary>
        /// Shows the saved EventURLLink action value in gridEventAction.
        /// </summary>
        private com.JALSAVAN.WPF.AppCore.Class.ABControls abEventAction;

        #endregion
     
        #region  Constructors

        /// <summary>
        /// InitializeComponent must run before InitThis, because InitThis wraps grids and hooks
        /// controls that the XAML creates. The view then listens for dataset changes so that
        /// BindData can refresh the fields.
        /// </summary>
        public ViewDatasetSetting()
        {
            this.InitializeComponent();
            this.InitThis();

            SBDataContext.sbDataContextObserver.DataSetChanged += new SBDataContextObserver.DataSetChangedHandler(sbDataContextObserver_DataSetChanged);
        }

        public override void Dispose()
        {
            // A new delegate over the same target and method compares equal, so this removes the
            // handler added in the constructor.
            SBDataContext.sbDataContextObserver.DataSetChanged -= new SBDataContextObserver.DataSetChangedHandler(sbDataContextObserver_DataSetChanged);

            base.Dispose();
        }

        #endregion

        #region  Initializations

        /// <summary>
        /// Creates the model and routes its command execution and enablement checks back to this
        /// view. It also wraps the grids in ABControls and hooks the load, page-change and
        /// mapping-edit events. No ABControls is made for abData here; that happens on adapter
        /// selection.
        /// </summary>
        private void InitThis()
        {
            // Models
            Model = new ThisModel();
            Model.ExecuteCommand += new ModelBase.ExecuteCommandHandler(this.Model_ExecuteCommand);
            Model.CanExecuteCommand += new ModelBase.CanExecuteCommandHandler(this.Model_CanExecuteCommand);

            // ABControls
            this.abDataset = new ABControls(gridDataset);
            this.abEvent = new ABControls(gridEventMappings);
            this.abEventAction = new ABControls(gridEventAction);

            // Event
            InItLoaded += new View.InItLoadedHandler(this.ViewDatasetSetting_InItLoaded);
            cListBox.SelectionChanged += new SelectionChangedEventHandler(this.cListBox_SelectionChanged);
            this.dgEventMappings.CellUpdated += new EventHandler<Infragistics.Windows.DataPresenter.Events.CellUpdatedEventArgs>(this.dgEventMappings_CellUpdated);
        }

        /// <summary>
        /// With no parameters the view stays in insert mode, because DatasetID stays null.
        /// Otherwise the first parameter, taken as a string, becomes DatasetID, and its setter
        /// loads DatasetConfig.
        /// </summary>
        public override void InitParameters(params object[] parameters)
        {
            if (parameters.Length < 1)
                return;

            thisModel.DatasetID = parameters[0].Str();
        }

        #endregion

        #region  Event handlers

        /// <summary>
        /// Runs once the view handler is ready. It binds the model, fills the adapter, type and tag
        /// choice lists, and loads the saved values.
        /// </summary>
        private void ViewDatasetSetting_InItLoaded(com.JALSAVAN.WPF.AppCore.Controls.View view, com.JALSAVAN.WPF.AppCore.Class.ViewHandler cViewHandler)
        {
            this.abDataset.SetBindings(thisModel);
            // Adapter selection goes through cABControls_SelectionChanged, which picks the detail
            // grid and sets AdapterType. The later Bind calls depend on AdapterType.
            cViewHandler.cABControls.SelectionChanged += new com.JALSAVAN.WPF.AppCore.Class.ABControls.SelectionChangedHandler(this.cABControls_SelectionChanged);

            cViewHandler.FillSelector("AdapterID", SBDataContext.GetAdapterList(true).ToIpList("Name", "ID"));
            cViewHandler.FillSelector("DatasetType", SBDataContext.ToIpList(SBDataContext.GetCodeList("DATASET_TYPE")));
            ((uListTextBox)cViewHandler.GetElement("TagNames")).ListSource = SBDataContext.GetTagSourceGroup(CONFIG_TYPE.Dataset).ToIpList("Name");

            this.MaxIntervalDB.Maximum = 1000;
            this.MaxIntervalWEB.Maximum = 1000;

            // BindData does nothing for a dataset that is not yet stored.
            this.BindData();

            // For an existing dataset the grid pages are bound up front, so their DataTables exist
            // for validation and saving even if the user never opens those pages.
            if (thisModel.DatasetID != null)
            {
                this.BindDataColumns();

                // The event pages are filled in this order because BindActions reads
                // dgEventColumns to describe URL_LINK and RUN_CMD actions.
                if (thisModel.DatasetType.Equals(DATASET_TYPE.EVENT.ToString()))
                {
                    this.BindEventMappings();
                    this.BindEventColumns();

                    this.BindActions();
                }
            }
        }

        /// <summary>
        /// Each time pages 2 to 5 are entered, their grid is rebuilt from the source and the saved
        /// config. Edits made earlier on a page are replaced when the user returns to it. Going
        /// forward in order, page 3 is built before 4 and 4 before 5, which BindEventColumns and
        /// BindActions rely on.
        /// </summary>
        private void cListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cListBox.SelectedIndex == 2)
            {
                this.BindDataColumns();
            }
            else if (cListBox.SelectedIndex == 3)
            {
                this.BindEventMappings();
            }
            else if (cListBox.SelectedIndex == 4)
            {
                this.BindEventColumns();
            }
            else if (cListBox.SelectedIndex == 5)
            {
                this.BindActions();
            }
        }

        /// <summary>
        /// Dispatches each model command by comparing it against the model's command instances. Any
        /// command without a branch falls through to WindowsHelper.MsgBox준비중.
        /// </summary>
        void Model_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
           if (cb.Equals(thisModel.cmdPre))
            {
                // Pre and Next step over list items that are not Visible. Example: from index 4
                // with item 3 collapsed, Pre selects 2. If no visible item is found, the selection
                // stays put.
                for (int i = cListBox.SelectedIndex - 1; i >= 0; i--)
                {
                    if (((UIElement)cListBox.Items[i]).Visibility == Visibility.Visible)
                    {
                        cListBox.SelectedIndex = i;

                        break;
                    }
                }
            }
            else if (cb.Equals(thisModel.cmdNext))
            {
                for (int i = cListBox.SelectedIndex + 1; i < cListBox.Items.Count; i++)
                {
                    if (((UIElement)cListBox.Items[i]).Visibility == Visibility.Visible)
                    {
                        cListBox.SelectedIndex = i;

                        break;
                    }
                }
            }
            else if (cb.Equals(thisModel.cmdApply))
            {
                ActCmdApply();
            }
            else if (cb.Equals(thisModel.cmdCancel))
            {
                // Reports a false dialog result through the view handler; nothing is saved.
                cViewHandler.DialogResult(false);
            }
            else if (cb.Equals(thisModel.cmdConnectionTest))
            {
                ActCmdConnectionTest();
            }
            else if (cb.Equals(thisModel.cmdAdapterAdd))
            {
                // Opens the adapter editor in a modal window. Only a true result refills the
                // adapter choices and rebinds the fields.
                View cView = PrjFactory.View(PrjFactory.emView.ViewAdapterSetting);
                winWindow cWindow = new winWindow(cView);

                if (cWindow.ShowDialog())
                {
                    cViewHandler.FillSelector("AdapterID", SBDataContext.GetConfigDataTable(CONFIG_TYPE.Adapter).ToIpList("Name", "ID"));
                    
                    this.BindData();
                }
            }
            else if (cb.Equals(thisModel.cmdAdapterModify))
            {
                View cView = PrjFactory.View(PrjFactory.emView.ViewAdapterSetting);
                // Same as adding, but the editor is handed the currently selected adapter ID.
                cView.InitParameters(thisModel.AdapterID);
                winWindow cWindow = new winWindow(cView);

                if (cWindow.ShowDialog())
                {
                    cViewHandler.FillSelector("AdapterID", SBDataContext.GetConfigDataTable(CONFIG_TYPE.Adapter).ToIpList("Name", "ID"));
                    
                    this.BindData();
                }
            }
            else if (cb.Equals(thisModel.cmdPreviewData))
            {
                // Preview of the full current config, including the selected columns and mappings.
                this.ActCmdPreviewData(false);
            }
            else if (cb.Equals(thisModel.cmdPreviewDataSQL))
            {
                // The SQL preview and the data sample use the simple form, which drops the column
                // and mapping lists so the raw source columns come back.
                this.ActCmdPreviewData(true);
            }
            else if (cb.Equals(thisModel.cmdPreviewDataWEB))
            {
                this.ActCmdPreviewDataWEB();
            }
            else if (cb.Equals(thisModel.cmdPreviewDataSNMP))
            {
                this.ActCmdPreviewDataSNMP();
            }
            else if (cb.Equals(thisModel.cmdDataSample))
            {
                this.ActCmdPreviewData(true);
            }
            else if (cb.Equals(thisModel.cmdActionAdd))
            {
                this.ActCmdActionAdd();
            }
            else
            {
                WindowsHelper.MsgBox준비중();
            }
        }

        /// <summary>
        /// Pre is allowed anywhere except the first page. Next, Apply and PreviewData depend on the
        /// last page, which is index 5 for EVENT datasets and 2 otherwise. Example: a DATA dataset
        /// on page 2 can Apply but not go Next. Every other command is always enabled.
        /// </summary>
        bool Model_CanExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            if (cb.Equals(thisModel.cmdPre))
            {
                return cListBox.SelectedIndex > 0;
            }
            else if (cb.Equals(thisModel.cmdNext))
            {
                if (DATASET_TYPE.EVENT.ToString().Equals(thisModel.DatasetType))
                {
                    return !(cListBox.SelectedIndex == 5);
                }
                else
                {
                    return !(cListBox.SelectedIndex == 2);
                }
            }
            else if ((cb.Equals(thisModel.cmdApply)) || (cb.Equals(thisModel.cmdPreviewData)))
            {
                if (DATASET_TYPE.EVENT.ToString().Equals(thisModel.DatasetType))
                {
                    return cListBox.SelectedIndex == 5;
                }
                else
                {
                    return cListBox.SelectedIndex == 2;
                }
            }

            return true;
        }

        /// <summary>
        /// Reloads the saved values whenever the shared data context reports a dataset change.
        /// </summary>
        void sbDataContextObserver_DataSetChanged()
        {
            this.BindData();
        }

        /// <summary>
        /// Only AdapterID selections are handled; other keys are ignored.
        /// </summary>
        void cABControls_SelectionChanged(ABControls abControls, ABControl abControl, string key, string display, object value, int selectedIndex)
        {
            if (key.Equals("AdapterID"))
            {
                thisModel.AdapterID = value.ToString();
                // The adapter's row supplies its type and, for DBMS adapters, the DBMS kind.
                DataRow drRow = SBDataContext.GetConfigDataRow(CONFIG_TYPE.Adapter, thisModel.AdapterID);
                thisModel.AdapterType = drRow.Str("AdapterType");

                // The type picks the detail tab and rebuilds abData over that tab's grid. It also
                // sets the modify and test buttons: DBMS INTERNAL disables both, other DBMS and
                // WEB enable both, and SNMP enables modify but not test. For any other type,
                // abData and the buttons keep their previous state.
                if (thisModel.AdapterType.Equals("DBMS"))
                {
                    this.cTabControlData.SelectedIndex = 0;

                    abData = new com.JALSAVAN.WPF.AppCore.Class.ABControls(gridDataDBMS);

                    if (drRow.Str("DBMSType").Equals("INTERNAL"))
                    {
                        thisModel.IsEnableAdapterModify = false;
                        thisModel.IsEnableAdapterTest = false;
                    }
                    else
                    {
                        thisModel.IsEnableAdapterModify = true;
                        thisModel.IsEnableAdapterTest = true;
                    }
                }
                else if (thisModel.AdapterType.Equals("WEB"))
                {
                    this.cTabControlData.SelectedIndex = 1;

                    abData = new com.JALSAVAN.WPF.AppCore.Class.ABControls(gridDataWEB);

                    thisModel.IsEnableAdapterModify = true;
                    thisModel.IsEnableAdapterTest = true;
                }
                else if (thisModel.AdapterType.Equals("SNMP"))
                {
                    this.cTabControlData.SelectedIndex = 2;

                    abData = new com.JALSAVAN.WPF.AppCore.Class.ABControls(gridDataSNMP);

                    thisModel.IsEnableAdapterModify = true;
                    thisModel.IsEnableAdapterTest = false;
                }

                // For a stored dataset, the saved detail row is bound into the newly created
                // abData so the swapped tab shows the stored values. The first row of the detail
                // table is used.
                if (!thisModel.DatasetID.IsNullEmpty())
                {
                    DataTable dtDataset = SBDataContext.GetDatasetDetail(thisModel.DatasetID);
                    abData.BindData(dtDataset.Rows[0]);    
                }
            }
        }

        /// <summary>
        /// When a source column is chosen on the Severity or Status mapping row, the choice is
        /// copied into abEvent's matching column field so the two stay in step. Example: setting
        /// the Severity row to LEVEL sets abEvent SeverityColumn to LEVEL.
        /// </summary>
        private void dgEventMappings_CellUpdated(object sender, Infragistics.Windows.DataPresenter.Events.CellUpdatedEventArgs e)
        {
            var Data = ((DataRowView)e.Record.DataItem).Row;
            string columnName = Data["EventColumn"].ToString();
            object sourceColumn = e.Cell.Value;

            if (columnName.Equals("Severity"))
            {
                this.abEvent["SeverityColumn"] = sourceColumn;
            }
            else if (columnName.Equals("Status"))
            {
                this.abEvent["StatusColumn"] = sourceColumn;
            }
        }

        #endregion

        #region  Methods

        private void InitControlsData()
        {
         
        }

        /// <summary>
        /// Loads the stored dataset into the general, detail and event controls. It is called on
        /// load, on dataset-change notices and after an adapter is added or edited. A dataset ID
        /// not in the context leaves the controls as they are.
        /// </summary>
        private void BindData()
        {
            this.InitControlsData();

            if (SBDataContext.IsContainObject(CONFIG_TYPE.Dataset, thisModel.DatasetID))
            {
                DataTable ret = SBDataContext.GetDatasetDetail(thisModel.DatasetID);

                abDataset.BindData(ret.Rows[0]);
                // The same detail row feeds both abDataset and abData; each takes the fields its
                // grid holds.
                abData.BindData(ret.Rows[0]);

                string tags = SBDataContext.GetTagListByObject(CONFIG_TYPE.Dataset, thisModel.DatasetID);
                if (!tags.IsNullEmpty())
                {
                    // Tags are stored as one comma-separated string and split into a list for the
                    // TagNames box. Example: "a,b" becomes two entries.
                    abDataset["TagNames"] = tags.SplitDiv(",").ToIpList();
                }

                if (DATASET_TYPE.EVENT.ToString().Equals(thisModel.DatasetType))
                {
                    // Severity and status values come from their own detail tables. Only the first
                    // row of each is used, and an empty or null table leaves those fields
                    // unchanged.
                    abEvent["SeverityColumn"] = ret.Rows[0].Str("SeverityColumn");

                    DataTable dtSeverityValue = SBDataContext.GetDatasetDetailSeverityValue(thisModel.DatasetID);
                    if (dtSeverityValue != null && dtSeverityValue.Rows.Count > 0)
                    {
                        abEvent["Critical"] = dtSeverityValue.Rows[0].Str("Critical");
                        abEvent["Warning"] = dtSeverityValue.Rows[0].Str("Warning");
                        abEvent["Normal"] = dtSeverityValue.Rows[0].Str("Normal");
                    }

                    abEvent["StatusColumn"] = ret.Rows[0].Str("StatusColumn");

                    DataTable dtStatus = SBDataContext.GetDatasetDetailStatusValue(thisModel.DatasetID);
                    if (dtStatus != null && dtStatus.Rows.Count > 0)
                    {
                        abEvent["Open"] = dtStatus.Rows[0].Str("Open");
                        abEvent["Close"] = dtStatus.Rows[0].Str("Close");
                    }

                    // Only when the saved config has a non-empty EventURLLink collection is its
                    // action value shown in gridEventAction.
                    if (thisModel.DatasetConfig.Properties.Get("EventURLLink") != null)
                    {
                        PropertyCollection spreadCollection = thisModel.DatasetConfig.Properties.Get("EventURLLink") as PropertyCollection;
                        if (spreadCollection.Count > 0)
                        {
                            PropertyItem.Action urlLinkAction = spreadCollection["EventURLLink"] as PropertyItem.Action;
                            this.abEventAction["EventURLLink"] = urlLinkAction.Value.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists the source's columns for the chosen adapter type, using the SQL text, SOAP send
        /// data or OID. It shows them with an editable Select flag, alias and data type, then
        /// applies the saved selection. An unknown type, or a null column list, leaves the grid
        /// untouched.
        /// </summary>
        private void BindDataColumns()
        {
            DataTable dtRows = null;

            switch (thisModel.AdapterType)
            {
                case "DBMS":
                    dtRows = SBDataContext.GetColumnListBySql(thisModel.AdapterID, abData.Str("Source"));
                    break;

                case "WEB":
                    dtRows = SBDataContext.GetColumnListBySoap(thisModel.AdapterID, abData.Str("SendData"));
                    break;

                case "SNMP":
                    dtRows = SBDataContext.GetColumnListBySNMP(thisModel.AdapterID, abData.Str("OID"));
                    break;
            }

            if (dtRows == null)
                return;

            // The Select column defaults to true, so a new dataset starts with every source column
            // chosen. It is moved to the front with SetColumnsOrdinal.
            dtRows.Columns.Add(DataHelper.MkColumn(Lang.Common_Button_Select, DataHelper.emDataType.Boolean, true));
            dtRows.SetColumnsOrdinal(Lang.Common_Button_Select);

            dgDataColumns.DataTable = dtRows;
            dgDataColumns.Mode = uDataGrid.emMode.Update;

            // Everything is read-only except the Select, alias and data type columns.
            dgDataColumns.LockAllFields();
            dgDataColumns.Lock(Lang.Common_Button_Select, false);
            dgDataColumns.Lock("COLUMN_ALIAS", false);
            dgDataColumns.Lock("DATA_TYPE", false);

            dgDataColumns.SetColumnTypeCombo("DATA_TYPE", SBDataHelper.GetDataTypeList());

            if (!thisModel.DatasetConfig.IsNullEmpty())
            {
                PropertyCollection spreadCollection = thisModel.DatasetConfig.Properties.Get("DataColumns") as PropertyCollection;

                // When a saved column list exists, all rows are first cleared and then only the
                // saved ones are re-marked. Example: source columns A, B and C with B saved as
                // alias b leave A off, B on with alias b, and C off. Saved names missing from the
                // source are skipped.
                if (spreadCollection != null)
                {
                    foreach (DataRow drRow in dtRows.Rows)
                    {
                        drRow[Lang.Common_Button_Select] = false;
                    }

                    foreach (KeyValuePair<string, object> row in spreadCollection)
                    {
                        PropertyItem.DataMap cDataMap = row.Value as PropertyItem.DataMap;
                        DataRow dr = dtRows.SelectRow("COLUMN_NAME='" + cDataMap.Name + "'");
                        if (dr != null)
                        {
                            dr[Lang.Common_Button_Select] = true;
                            dr["COLUMN_ALIAS"] = cDataMap.Value;
                            dr["DATA_TYPE"] = cDataMap.DataType;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one mapping row per event column name, with an empty SourceColumn to fill. Only
        /// SourceColumn is editable, and its choices are the column names of the current Source
        /// text, queried by SQL.
        /// </summary>
        private void BindEventMappings()
        {
            var dtRows = new DataTable();
            dtRows.Columns.Add(DataHelper.MkColumn("EventColumn", DataHelper.emDataType.String, null));
            dtRows.Columns.Add(DataHelper.MkColumn("SourceColumn", DataHelper.emDataType.String, null));

            foreach (DataRow row in SBDataContext.GetEventColumnList().Rows)
            {
                var newRow = dtRows.NewRow();
                newRow["EventColumn"] = row["COLUMN_NAME"];

                dtRows.Rows.Add(newRow);
            }
         
            dgEventMappings.DataTable = dtRows;
            dgEventMappings.Mode = uDataGrid.emMode.Update;
            dgEventMappings.LockAllFields();
            dgEventMappings.Lock("SourceColumn", false);

            var column = SBDataContext.GetColumnListBySql(thisModel.AdapterID, abData.Str("Source")).ToIpList("COLUMN_NAME");
            dgEventMappings.SetColumnTypeCombo("SourceColumn", column);

            // Saved EventMappings are written back by event column name; names no longer listed
            // are skipped.
            if (!thisModel.DatasetConfig.IsNullEmpty())
            {
                PropertyCollection spreadCollection = thisModel.DatasetConfig.Properties.Get("EventMappings") as PropertyCollection;
              
                if (spreadCollection != null)
                {
                    foreach (KeyValuePair<string, object> row in spreadCollection)
                    {
                        PropertyItem.DataMap cDataMap = row.Value as PropertyItem.DataMap;
                        DataRow dr = dtRows.SelectRow("EventColumn='" + cDataMap.Name + "'");
                        if (dr != null)
                            dr["SourceColumn"] = cDataMap.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Lists the event columns with a Select flag that defaults to false. Saved DataColumns
        /// mark the matching rows selected and restore their alias and type.
        /// </summary>
        private void BindEventColumns()
        {
            DataTable dtRows = SBDataContext.GetEventColumnList();
            dtRows.Columns.Add(DataHelper.MkColumn(Lang.Common_Button_Select, DataHelper.emDataType.Boolean, false));
            dtRows.SetColumnsOrdinal(Lang.Common_Button_Select);

            dgEventColumns.DataTable = dtRows;
            dgEventColumns.Mode = uDataGrid.emMode.Update;

            dgEventColumns.LockAllFields();
            dgEventColumns.Lock(Lang.Common_Button_Select, false);
            dgEventColumns.Lock("COLUMN_ALIAS", false);
            dgEventColumns.Lock("DATA_TYPE", false);

            dgEventColumns.SetColumnTypeCombo("DATA_TYPE", SBDataHelper.GetDataTypeList());

            if (!thisModel.DatasetConfig.IsNullEmpty())
            {
                PropertyCollection spreadCollection = thisModel.DatasetConfig.Properties.Get("DataColumns") as PropertyCollection;

                if (spreadCollection != null)
                {
                    foreach (KeyValuePair<string, object> row in spreadCollection)
                    {
                        PropertyItem.DataMap cDataMap = row.Value as PropertyItem.DataMap;
                        DataRow dr = dtRows.SelectRow("COLUMN_NAME='" + cDataMap.Name + "'");
                        if (dr != null)
                        {
                            dr[Lang.Common_Button_Select] = true;
                            dr["COLUMN_ALIAS"] = cDataMap.Value;
                            dr["DATA_TYPE"] = cDataMap.DataType;
                        }

                    }
                }
            }
            // Event Map 화면 한 번도 안들어가고 Apply 하는 경우 처리
            else
            {
                // With no saved config, an event column is preselected when its mapping row has a
                // non-empty SourceColumn. If dgEventMappings was never bound, nothing is
                // preselected.
                if (dgEventMappings.DataTable != null)
                {
                    foreach (DataRow row in dtRows.Rows)
                    {
                        foreach (DataRow mapRow in dgEventMappings.DataTable.Rows)
                        {
                            if (mapRow["EventColumn"].ToString().Equals(row["COLUMN_NAME"].ToString()) && mapRow["SourceColumn"].ToString().Length > 0)
                            {
                                row[Lang.Common_Button_Select] = true;

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the action list from the saved Actions collection, so items added but not yet
        /// applied are dropped. Each saved entry's nested collection is turned into an SBAction
        /// whose Key is the collection key.
        /// </summary>
        private void BindActions()
        {
          
            thisModel.ActionItems.Clear();

            if (thisModel.DatasetConfig != null)
            {
                PropertyCollection spreadCollection = thisModel.DatasetConfig.Properties.Get("Actions") as PropertyCollection;
                if (spreadCollection != null)
                {
                    foreach (var item in spreadCollection)
                    {
                        PropertyCollection pCollection = ((PropertyItem.Property)item.Value).Value as PropertyCollection;
                        var SBAction = SBViewHelper.GetInstaceByPropertyCollection(typeof(SBAction), pCollection) as SBAction;
                        SBAction.Key = item.Key;

                        ActionItem actionItem = CreateActionItem();
                        actionItem.SetSBAction(SBAction);

                        // URL_LINK and RUN_CMD items get a description built from the currently
                        // selected event columns, if dgEventColumns has been bound.
                        if (SBAction.ActionType.Equals("URL_LINK") && this.dgEventColumns.DataTable != null)
                        {
                            string columnsLabel = ActionItem.GetColumnsLabel(this.dgEventColumns.DataTable.Select(Lang.Common_Button_Select + "=true"));
                            actionItem.Description = ActionItem.GetDescriptionOfURLLINK(columnsLabel);
                        }
                        else if (SBAction.ActionType.Equals("RUN_CMD") && this.dgEventColumns.DataTable != null)
                        {
                            string columnsLabel = ActionItem.GetColumnsLabel(this.dgEventColumns.DataTable.Select(Lang.Common_Button_Select + "=true"));
                            actionItem.Description = ActionItem.GetDescriptionOfCMD(columnsLabel);
                        }

                        thisModel.ActionItems.Add(actionItem);
                    }
                }
            }
        }

        #region Command

        /// <summary>
        /// Nothing is saved if validation fails. Otherwise the dataset is built from the current
        /// controls and either created or updated, depending on whether a DatasetID was given. Its
        /// tags are written the same way, and a true dialog result is reported.
        /// </summary>
        private void ActCmdApply()
        {
            // Validation
            if (!this.ValidateData())
                return;
           
            bool bInsertMode;
            Dataset pConfig = this.GetCurrentDatasetObject(out bInsertMode);

            pConfig.Name = abDataset.Str("Name");
            pConfig.Description = abDataset.Str("Description");
            // The tag box value is dynamic and is turned into display strings by
            // ItemPairsExtension.CastDisplay.
            dynamic vTagNames = base.cViewHandler["TagNames"];

            if (bInsertMode)
            {
                SBDataContext.CreateConfig(CONFIG_TYPE.Dataset, pConfig);
                SBDataContext.CreateTags(CONFIG_TYPE.Dataset, ItemPairsExtension.CastDisplay(vTagNames), pConfig.ID);
            }
            else
            {
                SBDataContext.UpdateConfig(CONFIG_TYPE.Dataset, pConfig);
                SBDataContext.UpdateTags(CONFIG_TYPE.Dataset, ItemPairsExtension.CastDisplay(vTagNames), pConfig.ID);
            }

            cViewHandler.DialogResult(true);
        }

        /// <summary>
        /// Adds an action of the type currently chosen in IpAction. URL_LINK and RUN_CMD items are
        /// described from the selected event columns; the label is null when that grid was never
        /// bound. Other types get no description.
        /// </summary>
        private void ActCmdActionAdd()
        {
            ActionItem actionItem = CreateActionItem();
            actionItem.IpAction = thisModel.IpAction;

            if (actionItem.IpAction.Value.Equals("URL_LINK"))
            {
                string columnsLabel = null;
                if (this.dgEventColumns.DataTable != null)
                {
                    columnsLabel = ActionItem.GetColumnsLabel(this.dgEventColumns.DataTable.Select(Lang.Common_Button_Select + "=true"));
                }

                actionItem.Description = ActionItem.GetDescriptionOfURLLINK(columnsLabel);
            }
            else if (actionItem.IpAction.Value.Equals("RUN_CMD"))
            {
                string columnsLabel = null;
                if (this.dgEventColumns.DataTable != null)
                {
                    columnsLabel = ActionItem.GetColumnsLabel(this.dgEventColumns.DataTable.Select(Lang.Common_Button_Select + "=true"));
                }

                actionItem.Description = ActionItem.GetDescriptionOfCMD(columnsLabel);
            }
            
            thisModel.ActionItems.Add(actionItem);
        }

        /// <summary>
        /// Each item removes itself from the model's list when it raises any command, so the item's
        /// own command acts as its delete.
        /// </summary>
        private ActionItem CreateActionItem()
        {
            // Create
            ActionItem actionItem = new ActionItem();
            actionItem.Trigger = "DatasetActionEvent";
            actionItem.ExecuteCommand += (model, cb, parameter) =>
            {
                thisModel.ActionItems.Remove(model as ActionItem);
            };

            return actionItem;
        }

        /// <summary>
        /// Builds the Dataset that Apply saves and Preview runs. A new one comes from the factory,
        /// or the stored one is loaded. Field values are then copied in from abDataset and abData,
        /// and the grid and action data are rebuilt as properties. bInsertMode reports which of the
        /// two paths was taken.
        /// </summary>
        private Dataset GetCurrentDatasetObject(out bool bInsertMode)
        {
            Dataset vDataset;
            if (thisModel.DatasetID.IsNullEmpty())
            {
                bInsertMode = true;
                vDataset = SBDataHelper.Factory.GetConfig(CONFIG_TYPE.Dataset) as Dataset;
            }
            else
            {
                bInsertMode = false;
                vDataset = SBDataContext.GetConfig(CONFIG_TYPE.Dataset, thisModel.DatasetID) as Dataset;
            }

            IConfigItem pConfigItem = vDataset;
            SBDataHelper.SetConfigByABControls(ref pConfigItem, abDataset);
            SBDataHelper.SetConfigByABControls(ref pConfigItem, abData);
            
            vDataset.Name = abDataset.Str("Name");
            
            // Data Detail
            if (thisModel.DatasetType.Equals(DATASET_TYPE.DATA.ToString()))
            {
                PropertyCollection spreadCollection = SBDataHelper.Factory.CreatePropertyCollection();
                vDataset.Properties.Set("DataColumns", spreadCollection);

                if (this.dgDataColumns.DataTable != null)
                {
                    foreach (DataRow drRow in this.dgDataColumns.DataTable.Select(Lang.Common_Button_Select + "=true"))
                    {
                        PropertyItem.DataMap cData = new PropertyItem.DataMap();
                        cData.Name = DataHelper.Str(drRow, "COLUMN_NAME");
                        cData.Value = DataHelper.Str(drRow, "COLUMN_ALIAS");
                        cData.DataType = DataHelper.Str(drRow, "DATA_TYPE");

                        spreadCollection.Set(cData.Name, cData);
                    }
                }
            }
            // Event
            else if (thisModel.DatasetType.Equals(DATASET_TYPE.EVENT.ToString()))
            {
                // Event Mappings
                if (this.dgEventMappings.DataTable != null)
                {
                    PropertyCollection spreadCollection = SBDataHelper.Factory.CreatePropertyCollection();
                    vDataset.Properties.Set("EventMappings", spreadCollection);

                    foreach (DataRow drRow in this.dgEventMappings.DataTable.Rows)
                    {
                        PropertyItem.DataMap cData = new PropertyItem.DataMap();
                        cData.Name = DataHelper.Str(drRow, "EventColumn");
                        cData.Value = DataHelper.Str(drRow, "SourceColumn");

                        spreadCollection.Set(cData.Name, cData);
                    }
                }

                // Data detail 
                if (this.dgEventColumns.DataTable != null)
                {
                    PropertyCollection spreadCollection = SBDataHelper.Factory.CreatePropertyCollection();
                    vDataset.Properties.Set("DataColumns", spreadCollection);

                    foreach (DataRow drRow in this.dgEventColumns.DataTable.Select(Lang.Common_Button_Select + "=true"))
                    {
                        PropertyItem.DataMap cData = new PropertyItem.DataMap();
                        cData.Name = DataHelper.Str(drRow, "COLUMN_NAME");
                        cData.Value = DataHelper.Str(drRow, "COLUMN_ALIAS");
                        cData.DataType = DataHelper.Str(drRow, "DATA_TYPE");

                        spreadCollection.Set(cData.Name, cData);
                    }
                }

                // Severity
                SBDataHelper.SetProperty(vDataset, "SeverityColumn", abEvent.Str("SeverityColumn"));

                PropertyCollection pSeverityCollection = SBDataHelper.Factory.CreatePropertyCollection();
                pSeverityCollection.Set("Critical", abEvent.Str("Critical"));
                pSeverityCollection.Set("Warning", abEvent.Str("Warning"));
                pSeverityCollection.Set("Normal", abEvent.Str("Normal"));

                SBDataHelper.SetProperty(vDataset, "SeverityValue", pSeverityCollection);

                // Status
                SBDataHelper.SetProperty(vDataset, "StatusColumn", abEvent.Str("StatusColumn"));

                PropertyCollection pStatusCollection = SBDataHelper.Factory.CreatePropertyCollection();
                pStatusCollection.Set("Open", abEvent.Str("Open"));
                pStatusCollection.Set("Close", abEvent.Str("Close"));

                SBDataHelper.SetProperty(vDataset, "StatusValue", pStatusCollection);

                // Actions is rebuilt from the current list, keyed by each action's Key.
                PropertyCollection spreadCollectionActions = SBDataHelper.Factory.CreatePropertyCollection();

                foreach (ActionItem actionItem in thisModel.ActionItems)
                {
                    SBAction sBAction = actionItem.GetSBAction();
                    // An item with no known action type gives no action, as in EventItem.GetSBActions.
                    if (sBAction == null) continue;
                    spreadCollectionActions.Set(sBAction.Key, SBViewHelper.GetCollectionSaveValue(sBAction));
                }

                SBDataHelper.SetProperty(vDataset, "Actions", spreadCollectionActions);
            }

            return vDataset;
        }

        #endregion

        #region Validation

        /// <summary>
        /// Collects every failure before reporting, so one message box lists all of them and false
        /// is returned. For EVENT datasets it also needs a source column on every mapping row
        /// except Class and Source, valid abEvent fields, and EventID, Severity and Status selected
        /// among the event columns. This reads both event grids' tables, which must have been bound
        /// first.
        /// </summary>
        private bool ValidateData()
        {
            ValidReturnDataSet validReturnDataSet = new ValidReturnDataSet();

            validReturnDataSet.Add(this.abDataset.ValidateData());
            validReturnDataSet.Add(this.abData.ValidateData());

            if (thisModel.DatasetType.Equals(DATASET_TYPE.EVENT.ToString()))
            {
                foreach (DataRow dtRow in this.dgEventMappings.DataTable.Rows)
                {
                    if (dtRow["EventColumn"].ToString().Equals("Class") || dtRow["EventColumn"].ToString().Equals("Source"))
                        continue;

                    //필수 컬럼 값이 없을 때,
                    if (dtRow["SourceColumn"] == null || dtRow["SourceColumn"].ToString().Length == 0)
                    {
                        ValidReturnData validReturnData = new ValidReturnData();
                        validReturnData.Return = false;
                        validReturnData.Name = dtRow["EventColumn"].ToString();
                        validReturnData.Message = dtRow["EventColumn"].ToString() + " - " + Lang.Common_Label_NeedRequiredValue;
                        validReturnDataSet.Add(validReturnData);
                    }
                }

                //필수 컬럼 값이 없을 때,
                validReturnDataSet.Add(this.abEvent.ValidateData());

                foreach (DataRow dtRow in this.dgEventColumns.DataTable.Rows)
                {
                    // Example: if Status is left unselected, one entry named Status is added with
                    // the required-value message.
                    if (dtRow["COLUMN_NAME"].ToString().Equals("EventID") ||
                        dtRow["COLUMN_NAME"].ToString().Equals("Severity") ||
                        dtRow["COLUMN_NAME"].ToString().Equals("Status"))
                    {
                        if (!Convert.ToBoolean(dtRow[Lang.Common_Button_Select]))
                        {
                            ValidReturnData validReturnData = new ValidReturnData();
                            validReturnData.Return = false;
                            validReturnData.Name = dtRow["COLUMN_NAME"].ToString();
                            validReturnData.Message = dtRow["COLUMN_NAME"].ToString() + " - " + Lang.Common_Label_NeedRequiredValue;
                            validReturnDataSet.Add(validReturnData);
                        }
                    }
                }
            }

            if (!validReturnDataSet.IsSuccess)
            {
                WindowsHelper.MsgBox(Lang.Common_Label_WrongValue, validReturnDataSet.GetMessages());
            }

            return validReturnDataSet.IsSuccess;
        }

        #endregion

        #region Test Connection

        /// <summary>
        /// Runs the connection test for the selected adapter; no result is handled here.
        /// </summary>
        private void ActCmdConnectionTest()
        {
            SBDataContext.TestDBConnection(thisModel.AdapterID);
        }

        #endregion

        #region Preview DB Data

        /// <summary>
        /// Previews data from the unsaved current settings by building the dataset the same way
        /// Apply would, without storing it. With isSimple, the column and mapping lists are nulled
        /// so the preview is not limited to the chosen columns.
        /// </summary>
        private void ActCmdPreviewData(bool isSimple)
        {
            bool bInsertMode;
            Dataset dataset = this.GetCurrentDatasetObject(out bInsertMode);

            if (isSimple)
            {
                dataset.Properties.Set("DataColumns", null);
                dataset.Properties.Set("EventMappings", null);
            }

            PrjActions.ViewPreviewData(SBDataContext.GetPreviewDataByObject(dataset));
        }

        #endregion

        #region Preview WEB Data

        /// <summary>
        /// The WEB preview uses the adapter and the SendData text straight from the view, not the
        /// built dataset.
        /// </summary>
        private void ActCmdPreviewDataWEB()
        {
            PrjActions.ViewPreviewData(SBDataContext.GetPreviewDataByItem(thisModel.AdapterID, cViewHandler.Str("SendData")));
        }

        #endregion

        #region Preview SNMP Data

        /// <summary>
        /// The SNMP preview passes the Cumulation number from abData and the OID from the view.
        /// </summary>
        private void ActCmdPreviewDataSNMP()
        {
            PrjActions.ViewPreviewData(SBDataContext.GetPreviewDataByItem(thisModel.AdapterID, abData.Int("Cumulation"), cViewHandler.Str("OID")));
        }

        #endregion

        #endregion

        #region  Properties

        /// <summary>
        /// A typed view of Model, which InitThis sets to a ThisModel, so it can be used from the
        /// constructor onward.
        /// </summary>
        private ThisModel thisModel
        {
            get 
            { 
                return (ThisModel)this.Model; 
            }
        }

        #endregion

        #region Models

        /// <summary>
        /// Holds the commands the view dispatches, the action list, and the dataset's type, adapter
        /// and config state.
        /// </summary>
        private class ThisModel : ModelBase
        {
            #region  Variable Settings

            private string varDatasetID;

            #endregion

            #region  Properties

            /// <summary>
            /// Every command is created with this model as its owner and its own name;
            /// Model_ExecuteCommand tells them apart by instance.
            /// </summary>
            public FMenuItems MenuItems { get; set; }

            public CommandBase cmdPre { get; set; }
            public CommandBase cmdNext { get; set; }
            public CommandBase cmdApply { get; set; }
            public CommandBase cmdCancel { get; set; }
            public CommandBase cmdConnectionTest { get; set; }
            public CommandBase cmdAdapterAdd { get; set; }
            public CommandBase cmdAdapterModify { get; set; }
            public CommandBase cmdPreviewData { get; set; }
            public CommandBase cmdPreviewDataSQL { get; set; }
            public CommandBase cmdPreviewDataWEB { get; set; }
            public CommandBase cmdPreviewDataSNMP { get; set; }
            public CommandBase cmdDataSample { get; set; }
            public CommandBase cmdActionAdd { get; set; }

            /// <summary>
            /// Init Contructor
            /// </summary>
            public ThisModel()
            {
                cmdPre = new CommandBase(this, "cmdPre");
                cmdNext = new CommandBase(this, "cmdNext");
                cmdApply = new CommandBase(this, "cmdApply");
                cmdCancel = new CommandBase(this, "cmdCancel");
                cmdConnectionTest = new CommandBase(this, "cmdConnectionTest");
                cmdAdapterAdd = new CommandBase(this, "cmdAdapterAdd");
                cmdAdapterModify = new CommandBase(this, "cmdAdapterModify");
                cmdPreviewData = new CommandBase(this, "cmdPreviewData");
                cmdPreviewDataSQL = new CommandBase(this, "cmdPreviewDataSQL");
                cmdPreviewDataWEB = new CommandBase(this, "cmdPreviewDataWEB");
                cmdPreviewDataSNMP = new CommandBase(this, "cmdPreviewDataSNMP");
                cmdDataSample = new CommandBase(this, "cmdDataSample");

                // Declare
                DatasetType = DATASET_TYPE.DATA.ToString();
                cmdActionAdd = new CommandBase(this, "cmdActionAdd");

                // Items are created by CreateActionItem so they can remove themselves from this
                // collection.
                this.ActionItems = new System.Collections.ObjectModel.ObservableCollection<ActionItem>();
            }

            public System.Collections.ObjectModel.ObservableCollection<ActionItem> ActionItems { get; set; }

            #endregion

            #region  Properties Settings

            /// <summary>
            /// The action choices are fetched fresh from SBActionHelperManager on each read.
            /// </summary>
            public IpList IpActions
            {
                get
                {
                    return SBActionHelperManager.GetIpActions();
                }
            }

            public ItemPairs IpAction { get; set; }

            /// <summary>
            /// The notifying properties keep their values in this struct field. It is not readonly,
            /// so the setters update it in place.
            /// </summary>
            struct Variables
            {
                internal string DatasetType;
                internal string AdapterID;
                internal bool IsEnableAdapterModify;
                internal bool IsEnableAdapterTest;
            }
            Variables variables = new Variables();

            public string DatasetType
            {
                get { return this.variables.DatasetType; }
                set
                {
                    this.variables.DatasetType = value;
                    this.NotifyPropertyChanged("DatasetType");
                }
            }

            public string AdapterID
            {
                get { return this.variables.AdapterID; }
                set
                {
                    this.variables.AdapterID = value;
                    this.NotifyPropertyChanged("AdapterID");
                }
            }

            public bool IsEnableAdapterModify
            {
                get { return this.variables.IsEnableAdapterModify; }
                set
                {
                    this.variables.IsEnableAdapterModify = value;
                    this.NotifyPropertyChanged("IsEnableAdapterModify");
                }
            }

            public bool IsEnableAdapterTest
            {
                get { return this.variables.IsEnableAdapterTest; }
                set
                {
                    this.variables.IsEnableAdapterTest = value;
                    this.NotifyPropertyChanged("IsEnableAdapterTest");
                }
            }

            /// <summary>
            /// Setting the ID also loads DatasetConfig from the context. For an ID with no stored
            /// Dataset, the cast leaves DatasetConfig null, which the Bind methods check for.
            /// </summary>
            public string DatasetID
            {
                get
                {
                    return this.varDatasetID;
                }
                set
                {
                    this.varDatasetID = value;
                    this.DatasetConfig = SBDataContext.GetObject(CONFIG_TYPE.Dataset, value) as Dataset;
                }
            }

            /// <summary>
            /// Set from the selected adapter's row, without a change notice. It decides which
            /// detail tab, column query and grid are used.
            /// </summary>
            public string AdapterType { get; set; }

            public Dataset DatasetConfig { get; set; }

            #endregion
        }

        #endregion
    }
}
