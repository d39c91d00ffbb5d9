/*
 * Runs a WPF browser over database adapters. A tree has four levels: the root, each adapter, a
 * Tables or Views group, and each table. Selecting a level shows one of four panels: the adapter
 * list, the adapter detail form, the filtered table list, or a table's columns with preview rows.
 * Level 2 nodes carry the value "adapterID|TABLE" or "adapterID|VIEW", and level 3 nodes carry
 * "adapterID|tableName"; the handlers split this value to find what to load. The nested model owns
 * the commands, the adapter data and the current AdapterID that most actions read, and it routes
 * every command back through Model_ExecuteCommand. SQL typed in the editor runs on a
 * BackgroundWorker, and each grid can be exported to CSV.
 */
namespace com.JALSAVAN.SB.UI.Manager.Views.QueryBrowser
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Framework.Logging;
    using Framework.Utility;
    using FileHelper = com.JALSAVAN.Framework.Utility.FileHelper;
    using com.JALSAVAN.WPF.AppCore.Class;
    using com.JALSAVAN.WPF.AppCore.Controls;
    using View = com.JALSAVAN.WPF.AppCore.Controls.View;
    using com.JALSAVAN.WPF.Infragistics.Controls;
    using com.JALSAVAN.SB.Biz.Config;
    using com.JALSAVAN.SB.Biz.Data;
    using DataHelper = com.JALSAVAN.WPF.AppCore.Class.DataHelper;
    using com.JALSAVAN.SB.UI.Common;
    using com.JALSAVAN.SB.UI.Common.Class;
    using com.JALSAVAN.SB.UI.Common.Language;

    public partial class QueryBrowserMain : View
    {
        /// <summary>
        /// The most recent SQL worker. It stays null until the first run, is replaced on each run,
        /// and is what the stop command asks to cancel.
        /// </summary>
        BackgroundWorker sqlExecuter;

        //////////////////////////////////////////////////////////////////

        public QueryBrowserMain()
        {
            this.InitializeComponent();

            // Only the model and the load callback are set up here. Control events are wired in
            // QueryBrowserMain_InItLoaded, where the view handler that reaches the bound input
            // controls is passed in.
            this.InitThis();
        }

        /// <summary>
        /// Typed access to the base Model. It assumes Model still holds the ThisModel instance
        /// created in InitThis.
        /// </summary>
        private ThisModel thisModel
        {
            get { return (ThisModel)this.Model; }
        }

        private void InitThis()
        {
            this.Model = new ThisModel();
            // Every command the model raises arrives in Model_ExecuteCommand, which tells the
            // commands apart by comparing them with the model's own instances.
            this.Model.ExecuteCommand += new ModelBase.ExecuteCommandHandler(Model_ExecuteCommand);
            this.InItLoaded += new View.InItLoadedHandler(QueryBrowserMain_InItLoaded);
        }

        private void QueryBrowserMain_InItLoaded(com.JALSAVAN.WPF.AppCore.Controls.View view, com.JALSAVAN.WPF.AppCore.Class.ViewHandler cViewHandler)
        {
            // Only the AdapterType selector is mirrored into the model. Other selector changes are
            // ignored by the handler.
            cViewHandler.cABControls.SelectionChanged += new ABControls.SelectionChangedHandler(cABControls_SelectionChanged);

            this.cObjectTree.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(cObjectTree_SelectedItemChanged);

            this.cGridAdapterList.CellDoubleClick += new uDataGrid.CellDoubleClickHandler(cGridAdapterList_CellDoubleClick);

            this.txtSQL.KeyUp += new KeyEventHandler(txtSQL_KeyUp);
            this.txtSQL.KeyDown += new KeyEventHandler(txtSQL_KeyDown);

            // The selector keys filled here are the same keys ActCmdConnectionTest later reads
            // with Str, so renaming one means renaming both.
            cViewHandler.FillSelector("AdapterType", SBDataContext.ToIpList(SBDataContext.GetCodeList("ADAPTER_TYPE")));
            cViewHandler.FillSelector("DBMSType", SBDataContext.ToIpList(SBDataContext.GetCodeList("DBMS_TYPE")));
            cViewHandler.FillSelector("WEBType", SBDataContext.ToIpList(SBDataContext.GetCodeList("WEB_TYPE")));

            // BindData fills the tree and expands its first item, so the adapter tree must yield
            // at least the root node by this point.
            BindData();
        }

        /// <summary>
        /// Parameters passed to this view are ignored.
        /// </summary>
        public override void InitParameters(params object[] parameters)
        {
        }


        private void cABControls_SelectionChanged(com.JALSAVAN.WPF.AppCore.Class.ABControls abControls, com.JALSAVAN.WPF.AppCore.Class.ABControl abControl, string key, string display, object value, int selectedIndex)
        {
            switch (key)
            {
                case "AdapterType":
                    // The selected value is converted to a string through TypeHelper.c.Str with ""
                    // as its second argument before it is stored.
                    this.thisModel.AdapterType = com.JALSAVAN.WPF.AppCore.Class.TypeHelper.c.Str(value, "");
                    break;
            }
        }

        void cObjectTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Dispatches on tree depth. Level 0 shows the adapter list, level 1 an adapter, level
            // 2 a Tables or Views group, and level 3 a table. Deeper column nodes match no branch,
            // so selecting one does nothing.
            if (this.cObjectTree.GetTreeViewItemLevel(this.cObjectTree.SelectedItem) < 1)
            {
                SetAdapterList();
            }
            else if (this.cObjectTree.GetTreeViewItemLevel(this.cObjectTree.SelectedItem) < 2)
            {
                IpWithChild node = this.cObjectTree.SelectedItem as IpWithChild;

                // Children are loaded lazily. A node that has none yet is handed to RefreshTree,
                // which both fills its children and shows its panel for this level, and the early
                // return avoids doing the panel work twice.
                if (node.Children == null || node.Children.Count == 0)
                {
                    this.RefreshTree();

                    return;
                }

                // An adapter node's value is the adapter ID that LoadAdapterTree gave it.
                string idString = ItemPairs.GetValue(node).ToString();
                this.thisModel.AdapterID = idString;

                SetAdapterDetail(idString);
                // SetAdapterSub has an empty body, so only the detail panel changes here.
                SetAdapterSub(idString);
            }
            else if (this.cObjectTree.GetTreeViewItemLevel(this.cObjectTree.SelectedItem) < 3)
            {
                IpWithChild node = this.cObjectTree.SelectedItem as IpWithChild;

                if (node.Children == null || node.Children.Count == 0)
                {
                    this.RefreshTree();

                    return;
                }

                string argsString = ItemPairs.GetValue(node).ToString();
                // Example: the value "A1|VIEW" gives adapterID "A1" and tableType "VIEW", which
                // Enum.Parse turns into TableType.VIEW. Text that is not exactly an enum name
                // makes Enum.Parse throw.
                string[] args = argsString.Split(new char[] { '|' });
                string adapterID = args[0];
                string tableType = args[1];
                this.thisModel.AdapterID = adapterID;

                SetTableList(adapterID, (ThisModel.TableType)Enum.Parse(typeof(ThisModel.TableType), tableType));
            }
            else if (this.cObjectTree.GetTreeViewItemLevel(this.cObjectTree.SelectedItem) < 4)
            {
                IpWithChild node = this.cObjectTree.SelectedItem as IpWithChild;

                if (node.Children == null || node.Children.Count == 0)
                {
                    this.RefreshTree();

                    return;
                }

                string argsString = ItemPairs.GetValue(node).ToString();
                // Example: the value "A1|ORDERS" gives adapterID "A1" and tableName "ORDERS". Only
                // the first two pieces of the split are read.
                string[] args = argsString.Split(new char[] { '|' });
                string adapterID = args[0];
                string tableName = args[1];
                this.thisModel.AdapterID = adapterID;

                SetTableDetail(adapterID, tableName);
            }
        }

        private void cGridAdapterList_CellDoubleClick(object sender, uDataGrid.CellDoubleClickRoutedEventArgs e)
        {
            DataRow selectedRow = this.cGridAdapterList.SelectedDataRow;

            // SelectedDataRow can be null, for example when no row is selected, and then nothing
            // happens.
            if (selectedRow == null)
            {
                return;
            }

            // Opening an adapter from the grid sets AdapterID and shows its detail, but it does
            // not change the tree selection.
            this.thisModel.AdapterID = selectedRow["ID"].ToString();

            SetAdapterDetail(this.thisModel.AdapterID);
        }

        private void txtSQL_KeyUp(object sender, KeyEventArgs e)
        {
            // F9 runs the whole editor text on key release, the same as the execute command.
            if (e.Key == Key.F9)
            {
                ExecuteSQL(this.thisModel.AdapterID, this.txtSQL.Text);
            }
        }

        void txtSQL_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void BindData()
        {
            // InitData loads the filtered adapter list first because LoadAdapterTree builds the
            // child nodes from that list.
            this.thisModel.InitData();

            this.cObjectTree.ListFill(this.thisModel.IpAdapterTree);

            // Items[0] is the "Adapters" root added by LoadAdapterTree, so the adapters show
            // without a click.
            this.cObjectTree.GetTreeViewItem(this.cObjectTree.Items[0]).IsExpanded = true;

            this.cGridAdapterList.DataTable = this.thisModel.dtAdapterList;
        }

        private void Model_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            // The object-tree, table-list and column refresh commands all reload whatever level is
            // selected in the tree. Only the table-data refresh passes true, which refetches the
            // preview rows.
            if (cb.Equals(this.thisModel.cmdObjectTreeRefresh))
            {
                this.RefreshTree();
            }
            else if (cb.Equals(this.thisModel.cmdAdapterConnect))
            {
            }
            else if (cb.Equals(this.thisModel.cmdAdapterConnectionTest))
            {
                ActCmdConnectionTest();
            }
            else if (cb.Equals(this.thisModel.cmdAdapterModify))
            {
                ActCmdModifyAdapter();
            }
            else if (cb.Equals(this.thisModel.cmdTableListRefresh))
            {
                RefreshTree();
            }
            else if (cb.Equals(this.thisModel.cmdTableListExport))
            {
                ExportDataTable(this.cGridTableList.DataTable);
            }
            else if (cb.Equals(this.thisModel.cmdTableColumnRefresh))
            {
                RefreshTree();
            }
            else if (cb.Equals(this.thisModel.cmdTableColumnExport))
            {
                ExportDataTable(this.cGridTableColumn.DataTable);
            }
            else if (cb.Equals(this.thisModel.cmdTableDataRefresh))
            {
                // isForceRefresh matters only when a table node (level 3) is selected. There it
                // bypasses the preview cache in SetTableDetail, but the column cache is still
                // used.
                RefreshTree(true);
            }
            else if (cb.Equals(this.thisModel.cmdTableDataExport))
            {
                ExportDataTable(this.cGridTableData.DataTable);
            }
            else if (cb.Equals(this.thisModel.cmdSQLCmdExecute))
            {
                ExecuteSQL(this.thisModel.AdapterID, this.txtSQL.Text);
            }
            else if (cb.Equals(this.thisModel.cmdSQLCmdStop))
            {
                // Cancellation is requested only while a worker exists and is still busy.
                // CancelAsync sets the worker's cancellation flag.
                if (this.sqlExecuter != null && this.sqlExecuter.IsBusy == true)
                {
                    this.sqlExecuter.CancelAsync();
                }
            }
            else if (cb.Equals(this.thisModel.cmdSQLCmdExport))
            {
                ExportDataTable(this.cGridResultData.DataTable);
            }
        }

        private void ActCmdConnectionTest()
        {
            // Connection settings are read from the form controls, not from stored config, so
            // values not yet saved are the ones tested. Any adapter type other than DBMS is
            // treated as a web adapter.
            if (this.cViewHandler.Str("AdapterType").Equals(com.JALSAVAN.SB.Common.CodeLib.ADAPTER_TYPE.DBMS.ToString()))
            {
                string dbmsType = this.cViewHandler.Str("DBMSType");
                string dbmsHostName = this.cViewHandler.Str("Host");
                string dbmsPortNumber = this.cViewHandler.Str("Port");
                string dbmsDatabase = this.cViewHandler.Str("Database");
                string dbmsDatabaseServer = this.cViewHandler.Str("DatabaseServer");
                string dbmsLoginID = this.cViewHandler.Str("LoginID");
                string dbmsLoginPW = this.cViewHandler.Str("LoginPW");

                SBDataContext.TestDBConnection(dbmsType, dbmsHostName, dbmsPortNumber, dbmsDatabase, dbmsDatabaseServer, dbmsLoginID, dbmsLoginPW);
            }
            else
            {
                string webType = this.cViewHandler.Str("WEBType");
                string webUrl = this.cViewHandler.Str("Url");

                SBDataContext.TestWebConnection(webType, webUrl);
            }
        }

        /// <summary>
        /// Loads the stored config for the current AdapterID, copies the form values into it, sets
        /// Name and Description explicitly, and saves. The completion message appears only after
        /// UpdateConfig returns, and any exception along the way goes to MsgExceptionCatch instead.
        /// </summary>
        private void ActCmdModifyAdapter()
        {
            IConfigItem cfgObject = null;

            try
            {
                cfgObject = SBDataContext.GetConfig(com.JALSAVAN.SB.Common.CodeLib.CONFIG_TYPE.Adapter, this.thisModel.AdapterID);

                SBDataHelper.SetConfigByABControls(ref cfgObject, this.cViewHandler.cABControls);

                ((Adapter)cfgObject).Name = this.cViewHandler.cABControls.Str("Name");
                ((Adapter)cfgObject).Description = this.cViewHandler.cABControls.Str("Description");

                SBDataContext.UpdateConfig(com.JALSAVAN.SB.Common.CodeLib.CONFIG_TYPE.Adapter, cfgObject);

                WindowsHelper.MsgBox(Lang.Common_Popup_Completed_Msg);
            }
            catch (Exception exc)
            {
                WindowsHelper.MsgExceptionCatch(exc);
            }
        }

        //////////////////////////////////////////////////////////////////

        private void RefreshTree(bool isForceRefresh = false)
        {
            // Reloads the data behind the selected level. At the root it reloads the list and
            // tree. At an adapter it shows the detail and adds group nodes. At a group it shows
            // the list and replaces the children with tables. At a table it shows the detail and
            // replaces the children with columns.
            if (this.cObjectTree.GetTreeViewItemLevel(this.cObjectTree.SelectedItem) < 1)
            {
                // The list must be reloaded before the tree because LoadAdapterTree reads
                // dtAdapterList. The grid is rebound because LoadAdapterList replaces the
                // DataTable instance.
                this.thisModel.LoadAdapterList();
                this.cGridAdapterList.DataTable = this.thisModel.dtAdapterList;

                this.thisModel.LoadAdapterTree();

                this.cObjectTree.GetTreeViewItem(this.cObjectTree.Items[0]).IsExpanded = true;
            }
            else if (this.cObjectTree.GetTreeViewItemLevel(this.cObjectTree.SelectedItem) < 2)
            {
                IpWithChild node = this.cObjectTree.SelectedItem as IpWithChild;

                string idString = ItemPairs.GetValue(node).ToString();
                this.thisModel.AdapterID = idString;

                SetAdapterDetail(this.thisModel.AdapterID);

                // LoadAdapterSub appends the Tables and Views group nodes to this adapter node.
                this.thisModel.LoadAdapterSub(node);
            }
            else if (this.cObjectTree.GetTreeViewItemLevel(this.cObjectTree.SelectedItem) < 3)
            {
                IpWithChild node = this.cObjectTree.SelectedItem as IpWithChild;

                string argsString = ItemPairs.GetValue(node).ToString();
                string[] args = argsString.Split(new char[] { '|' });
                string adapterID = args[0];
                string tableType = args[1];

                this.thisModel.AdapterID = adapterID;

                // The table list is fetched twice: once for the grid, filtered in SetTableList,
                // and once for this node's children.
                SetTableList(adapterID, (ThisModel.TableType)Enum.Parse(typeof(ThisModel.TableType), tableType));

                this.thisModel.LoadAdapterTable2Tree(node, (ThisModel.TableType)Enum.Parse(typeof(ThisModel.TableType), tableType));
            }
            else if (this.cObjectTree.GetTreeViewItemLevel(this.cObjectTree.SelectedItem) < 4)
            {
                IpWithChild node = this.cObjectTree.SelectedItem as IpWithChild;

                string argsString = ItemPairs.GetValue(node).ToString();
                string[] args = argsString.Split(new char[] { '|' });
                string adapterID = args[0];
                string tableName = args[1];

                this.thisModel.AdapterID = adapterID;

                // Of the four panel setters, only this call receives the force flag.
                SetTableDetail(this.thisModel.AdapterID, tableName, isForceRefresh);

                this.thisModel.LoadAdapterColumn2Tree(node);
            }
        }

        private void SetAdapterList()
        {
            // Each of the four Set methods sets all four panels, so exactly one of them is visible
            // afterwards.
            this.cGroupAdapterList.Visibility = System.Windows.Visibility.Visible;
            this.cGroupAdapterDetail.Visibility = System.Windows.Visibility.Collapsed;
            this.cGroupTableList.Visibility = System.Windows.Visibility.Collapsed;
            this.cGroupTableDetail.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void SetAdapterDetail(string adapterID)
        {
            this.cGroupAdapterList.Visibility = System.Windows.Visibility.Collapsed;
            this.cGroupAdapterDetail.Visibility = System.Windows.Visibility.Visible;
            this.cGroupTableList.Visibility = System.Windows.Visibility.Collapsed;
            this.cGroupTableDetail.Visibility = System.Windows.Visibility.Collapsed;

            // Reads thisModel.AdapterID rather than the adapterID parameter. Every caller sets the
            // model's AdapterID to the same value before calling.
            DataSet dset = SBDataContext.GetDataSetOfConfigObject(com.JALSAVAN.SB.Common.CodeLib.CONFIG_TYPE.Adapter, this.thisModel.AdapterID);

            if (dset != null && dset.Tables.Count > 0 && dset.Tables[0].Rows.Count > 0)
            {
                this.cViewHandler.cABControls.BindData(dset.Tables[0].Rows[0]);

                // IsNotInternal becomes false only when both columns exist, AdapterType is "DBMS"
                // and DBMSType is "INTERNAL". Every other case, including a missing row, sets it
                // to true.
                if (dset.Tables[0].Columns.Contains("AdapterType") && dset.Tables[0].Rows[0]["AdapterType"].ToString().Equals("DBMS") &&
                    dset.Tables[0].Columns.Contains("DBMSType") && dset.Tables[0].Rows[0]["DBMSType"].ToString().Equals("INTERNAL"))
                {
                    this.thisModel.IsNotInternal = false;
                }
                else
                {
                    this.thisModel.IsNotInternal = true;
                }
            }
            else
            {
                this.thisModel.IsNotInternal = true;
            }
        }

        private void SetAdapterSub(string adapterID)
        {

        }

        /// <summary>
        /// These caches are keyed by adapter ID and table name and kept for the life of the view.
        /// </summary>
        DataSet dsTableData = new DataSet();
        /// <summary>
        /// Unlike dsTableData, this cache is never bypassed by a forced refresh, so once columns
        /// are cached they are reused for as long as the view lives.
        /// </summary>
        DataSet dsTableColumn = new DataSet();

        /// <summary>
        /// Shows the tables whose TABLE_TYPE text equals the requested enum name; for example VIEW
        /// keeps only rows whose TABLE_TYPE is "VIEW". When the result has no TABLE_TYPE column,
        /// every row is kept. The wait indicator is closed in finally whatever happens.
        /// </summary>
        private void SetTableList(string adapterID, ThisModel.TableType tableType, bool isForceRefresh = false)
        {
            this.cGroupAdapterList.Visibility = System.Windows.Visibility.Collapsed;
            this.cGroupAdapterDetail.Visibility = System.Windows.Visibility.Collapsed;
            this.cGroupTableList.Visibility = System.Windows.Visibility.Visible;
            this.cGroupTableDetail.Visibility = System.Windows.Visibility.Collapsed;

            var progress = WaitHelper.WaitStart(Lang.Common_Status_Working);

            try
            {
                DataTable tableList = null;

                ServerData result = DataManager.GetTableListEx(adapterID);

                // On failure the grid is emptied, and the server message is shown only when one is
                // present.
                if (result.ReturnCode == false)
                {
                    this.cGridTableList.DataTable = null;

                    if (result.ReturnMsg != null)
                    {
                        WindowsHelper.MsgBox(result.ReturnMsg);
                    }
                }
                else
                {
                    if (result.ReturnData != null && result.ReturnData.Rows.Count > 0)
                    {
                        // Clone copies only the columns, so the matching rows are added one by one
                        // with ImportRow.
                        tableList = result.ReturnData.Clone();

                        foreach (DataRow tableRow in result.ReturnData.Rows)
                        {
                            if (result.ReturnData.Columns.Contains("TABLE_TYPE"))
                            {
                                if (tableRow["TABLE_TYPE"].ToString().Equals(tableType.ToString()))
                                {
                                    tableList.ImportRow(tableRow);
                                }
                            }
                            else
                            {
                                tableList.ImportRow(tableRow);
                            }
                        }

                        this.cGridTableList.DataTable = tableList;
                    }
                    else
                    {
                        this.cGridTableList.DataTable = null;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                WaitHelper.WaitEnd(progress);
            }
        }

        private void SetTableDetail(string adapterID, string tableName, bool isForceRefresh = false)
        {
            this.cGroupAdapterList.Visibility = System.Windows.Visibility.Collapsed;
            this.cGroupAdapterDetail.Visibility = System.Windows.Visibility.Collapsed;
            this.cGroupTableList.Visibility = System.Windows.Visibility.Collapsed;
            this.cGroupTableDetail.Visibility = System.Windows.Visibility.Visible;

            var progress = WaitHelper.WaitStart(Lang.Common_Status_Working);

            try
            {
                DataTable tableColumn = null;
                // Example: adapter "A1" and table "ORDERS" give the key "A1|ORDERS", the same
                // shape as the tree node's value. The key is also used as the DataTable name in
                // both caches.
                string cacheKey = this.thisModel.AdapterID + "|" + tableName;

                // Columns are fetched at most once per adapter and table name. A null result is not
                // cached, so the next selection tries again.
                if (!dsTableColumn.Tables.Contains(cacheKey))
                {
                    tableColumn = DataManager.GetColumnList(this.thisModel.AdapterID, tableName);

                    if (tableColumn != null)
                    {
                        tableColumn.TableName = cacheKey;
                        dsTableColumn.Tables.Add(tableColumn);
                    }
                }

                if (dsTableColumn.Tables.Contains(cacheKey))
                {
                    this.cGridTableColumn.DataTable = dsTableColumn.Tables[cacheKey];
                }
                else
                {
                    this.cGridTableColumn.DataTable = null;
                }

                DataTable tableData = null;

                // Preview rows are fetched when none are cached or when the caller forces a
                // refresh. The query is always select * over the table name, with 1000 passed as
                // the last argument.
                if (!dsTableData.Tables.Contains(cacheKey) || isForceRefresh)
                {
                    tableData = DataManager.GetPreviewDataByItem(this.thisModel.AdapterID, "select * from " + tableName, 1000);

                    if (tableData != null)
                    {
                        // The old table is removed first because a DataSet rejects two tables with
                        // the same name. If the new fetch returns null, the old cached rows stay
                        // and are shown.
                        if (dsTableData.Tables.Contains(cacheKey))
                        {
                            dsTableData.Tables.Remove(cacheKey);
                        }

                        tableData.TableName = cacheKey;
                        dsTableData.Tables.Add(tableData);
                    }
                }

                if (dsTableData.Tables.Contains(cacheKey))
                {
                    this.cGridTableData.DataTable = dsTableData.Tables[cacheKey];
                }
                else
                {
                    this.cGridTableData.DataTable = null;
                }
            }
            catch
            {
            }
            finally
            {
                WaitHelper.WaitEnd(progress);
            }
        }

        private void ExecuteSQL(string adapterID, string sql)
        {
            // The wait indicator covers only setup. The finally block runs as soon as
            // RunWorkerAsync returns, while the query keeps running on the worker.
            var progress = WaitHelper.WaitStart(Lang.Common_Status_Working);

            try
            {
                // With no adapter selected, nothing runs and the finally block still closes the
                // indicator.
                if (this.thisModel.AdapterID == null)
                {
                    return;
                }

                this.sqlExecuter = new BackgroundWorker();
                this.sqlExecuter.WorkerSupportsCancellation = true;
                // DoWork runs off the UI thread and captures adapterID and sql. Grid updates are
                // marshalled with Dispatcher.Invoke because WPF controls belong to the UI thread.
                this.sqlExecuter.DoWork += new DoWorkEventHandler(
                delegate(object o, DoWorkEventArgs e)
                {
                    ServerData result = null;

                    // Any text containing "select" in any case goes to SelectSQL, and all other
                    // text goes to ExecuteSQL. Example: "INSERT INTO t VALUES (1)" is executed,
                    // while "update t set a=1 where id in (select id from s)" is sent to
                    // SelectSQL.
                    if (sql.IndexOf("select", StringComparison.OrdinalIgnoreCase) < 0)
                    {
                        result = DataManager.ExecuteSQL(adapterID, sql);

                        if (result.ReturnMsg != null)
                        {
                            WindowsHelper.MsgBox(result.ReturnMsg);
                        }
                    }
                    else
                    {
                        result = DataManager.SelectSQL(adapterID, sql);

                        if (result.ReturnCode == true)
                        {
                            if (result.ReturnData != null)
                            {
                                this.Dispatcher.Invoke(
                                    System.Windows.Threading.DispatcherPriority.Normal,
                                    new Action(
                                        delegate()
                                        {
                                            // The returned table replaces the grid's table, so the
                                            // columns follow the new query.
                                            this.cGridResultData.DataTable = result.ReturnData;
                                        }));
                            }
                            else
                            {
                                this.Dispatcher.Invoke(
                                    System.Windows.Threading.DispatcherPriority.Normal,
                                    new Action(
                                        delegate()
                                        {
                                            // A success with no data clears the rows of the
                                            // current result but keeps its columns.
                                            if (this.cGridResultData.DataTable != null)
                                            {
                                                this.cGridResultData.DataTable.Clear();
                                            }
                                        }));
                            }
                        }
                        else
                        {
                            if (result.ReturnMsg != null)
                            {
                                WindowsHelper.MsgBox(result.ReturnMsg);
                            }
                        }
                    }
                });

                this.sqlExecuter.RunWorkerAsync();
            }
            catch (Exception exc)
            {
                LogManager.WriteException(exc);
            }
            finally
            {
                WaitHelper.WaitEnd(progress);
            }
        }

        /// <summary>
        /// Does nothing for a null table or when the save dialog is cancelled. Otherwise it writes
        /// the table as CSV text to the chosen file and then shows a completion message.
        /// </summary>
        private void ExportDataTable(DataTable dtDate)
        {
            if (dtDate != null)
            {
                Microsoft.Win32.SaveFileDialog fileDialog = new Microsoft.Win32.SaveFileDialog();

                fileDialog.Filter = "Data (*.csv)|*.csv";
                fileDialog.RestoreDirectory = true;
                fileDialog.DefaultExt = "csv";

                if (fileDialog.ShowDialog() == true)
                {
                    var progress = WaitHelper.WaitStart(Lang.Common_Status_Working);

                    FileHelper.WriteTextFile(fileDialog.FileName, com.JALSAVAN.Framework.Utility.TypeHelper.GetCsvFromDataTable(dtDate));

                    WaitHelper.WaitEnd(progress);
                    WindowsHelper.MsgBox(Lang.Common_Popup_Completed_Msg, null, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }

        //////////////////////////////////////////////////////////////////

        private class ThisModel : ModelBase
        {
            /// <summary>
            /// These names must match both the TABLE_TYPE values the server returns and the suffix
            /// stored in group node values, because Enum.Parse and ToString convert between them by
            /// name.
            /// </summary>
            public enum TableType
            {
                TABLE, VIEW
            }

            /// <summary>
            /// Backing storage for the two properties that raise change notifications.
            /// </summary>
            private struct Variables
            {
                internal string AdapterType;
                internal bool IsNotInternal;
            }

            /// <summary>
            /// Holds one menu entry, labelled with Lang.Common_Button_Test, that triggers the
            /// connection test command.
            /// </summary>
            public FMenuItems MenuItems { get; set; }

            public CommandBase cmdObjectTreeRefresh { get; set; }

            public CommandBase cmdAdapterConnect { get; set; }
            public CommandBase cmdAdapterConnectionTest { get; set; }
            public CommandBase cmdAdapterModify { get; set; }

            public CommandBase cmdTableListRefresh { get; set; }
            public CommandBase cmdTableListExport { get; set; }

            public CommandBase cmdTableColumnRefresh { get; set; }
            public CommandBase cmdTableColumnExport { get; set; }

            public CommandBase cmdTableDataRefresh { get; set; }
            public CommandBase cmdTableDataExport { get; set; }

            public CommandBase cmdSQLCmdExecute { get; set; }
            public CommandBase cmdSQLCmdStop { get; set; }
            public CommandBase cmdSQLCmdExport { get; set; }

            private Variables variables;

            public ThisModel()
            {
                // The tree list is created once and later cleared and refilled in place by
                // LoadAdapterTree.
                this.IpAdapterTree = new IpList();

                // Each command is given its own property name as its name string.
                this.cmdObjectTreeRefresh = new CommandBase(this, "cmdObjectTreeRefresh");

                this.cmdAdapterConnect = new CommandBase(this, "cmdAdapterConnect");
                this.cmdAdapterConnectionTest = new CommandBase(this, "cmdAdapterConnectionTest");
                this.cmdAdapterModify = new CommandBase(this, "cmdAdapterModify");

                this.cmdTableListRefresh = new CommandBase(this, "cmdTableListRefresh");
                this.cmdTableListExport = new CommandBase(this, "cmdTableListExport");

                this.cmdTableColumnRefresh = new CommandBase(this, "cmdTableColumnRefresh");
                this.cmdTableColumnExport = new CommandBase(this, "cmdTableColumnExport");

                this.cmdTableDataRefresh = new CommandBase(this, "cmdTableDataRefresh");
                this.cmdTableDataExport = new CommandBase(this, "cmdTableDataExport");

                this.cmdSQLCmdExecute = new CommandBase(this, "cmdSQLCmdExecute");
                this.cmdSQLCmdStop = new CommandBase(this, "cmdSQLCmdStop");
                this.cmdSQLCmdExport = new CommandBase(this, "cmdSQLCmdExport");

                this.MenuItems = new FMenuItems();
                this.MenuItems.AddMenuItem(Lang.Common_Button_Test, this.cmdAdapterConnectionTest);
            }

            /// <summary>
            /// The list must load before the tree, since the tree is built from dtAdapterList.
            /// </summary>
            public void InitData()
            {
                this.LoadAdapterList();
                this.LoadAdapterTree();
            }

            public string AdapterType
            {
                get { return this.variables.AdapterType; }
                // Raises a change notification after storing the value, so bindings see the new
                // adapter type.
                set
                {
                    this.variables.AdapterType = value;
                    NotifyPropertyChanged("AdapterType");
                }
            }

            public bool IsNotInternal
            {
                get { return this.variables.IsNotInternal; }
                // Set by SetAdapterDetail each time an adapter is shown. It raises a change
                // notification.
                set
                {
                    this.variables.IsNotInternal = value;
                    NotifyPropertyChanged("IsNotInternal");
                }
            }

            public DataTable dtAdapterList { get; set; }
            public IpList IpAdapterTree { get; set; }

            /// <summary>
            /// A plain property with no notification. The selection and refresh paths set it, and
            /// SQL execution, adapter saving and the table panels read it.
            /// </summary>
            public string AdapterID { get; set; }

            public DataTable TableList { get; set; }

            /// <summary>
            /// The old table's rows are cleared, and then dtAdapterList is replaced by a new clone
            /// holding only rows whose AdapterTypeID is "DBMS". The aliases are applied before
            /// Clone, so the clone carries them.
            /// </summary>
            public void LoadAdapterList()
            {
                if (this.dtAdapterList != null)
                {
                    this.dtAdapterList.Rows.Clear();
                }

                DataTable dtGet = ConfigDBManager.GetAdapterList(true);
                
                DataHelper.Alias(dtGet, "Name", Lang.Common_Label_Name);
                DataHelper.Alias(dtGet, "Description", Lang.Common_Label_Description);
                DataHelper.Alias(dtGet, "AdapterType", Lang.Common_Label_Type);
                DataHelper.Alias(dtGet, "Item", Lang.Common_Label_Item);

                this.dtAdapterList = dtGet.Clone();

                DataRow row;

                for (int i = 0; i < dtGet.Rows.Count; i++)
                {
                    row = dtGet.Rows[i];

                    // The filter tests AdapterTypeID, a different column from the AdapterType
                    // column that receives an alias above.
                    if (row["AdapterTypeID"].ToString().Equals("DBMS"))
                    {
                        this.dtAdapterList.ImportRow(row);
                    }
                }
            }

            /// <summary>
            /// Rebuilds the tree with a single root, "Adapters", whose display text and value are
            /// both "Adapters". Under it goes one child per DBMS row of dtAdapterList, shown by
            /// Name and valued by ID. Those values are the adapter IDs that selection later reads.
            /// </summary>
            public void LoadAdapterTree()
            {
                ImageSource imageRoot = ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/adapter.png");

                try
                {
                    this.IpAdapterTree.Clear();
                }
                catch
                {
                }

                IpWithChildImage ipTop = new IpWithChildImage("Adapters", "Adapters", imageRoot);
                this.IpAdapterTree.Add(ipTop);

                if (this.dtAdapterList != null && this.dtAdapterList.Rows.Count > 0)
                {
                    foreach (DataRow row in this.dtAdapterList.Rows)
                    {
                        if (row["AdapterTypeID"].ToString().Equals("DBMS"))
                        {
                            ipTop.Children.Add(new IpWithChildImage(row["Name"].ToString(), row["ID"].ToString(), imageRoot));
                        }
                    }
                }
            }

            /// <summary>
            /// Adds two group nodes valued "adapterID|TABLE" and "adapterID|VIEW". These are the
            /// values the level 2 handlers split.
            /// </summary>
            public void LoadAdapterSub(IpWithChild adapterNode)
            {
                string adapterID = ItemPairs.GetValue(adapterNode).ToString();

                ImageSource imageTable = ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_table.png");
                ImageSource imageView = ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_view.png");

                adapterNode.Children.Add(new IpWithChildImage("Tables", adapterID + "|" + ThisModel.TableType.TABLE.ToString(), imageTable));
                adapterNode.Children.Add(new IpWithChildImage("Views", adapterID + "|" + ThisModel.TableType.VIEW.ToString(), imageView));
            }

            /// <summary>
            /// Replaces the group node's children with its tables, valued "adapterID|TABLE_NAME".
            /// The fetch uses the model's AdapterID while the child values use the ID taken from
            /// the node; the refresh path sets both to the same value first.
            /// </summary>
            public void LoadAdapterTable2Tree(IpWithChild tableNode, ThisModel.TableType tableType)
            {
                string adapterArgs = ItemPairs.GetValue(tableNode).ToString();
                string[] args = adapterArgs.Split(new char[] { '|' });
                string adapterID = args[0];

                ImageSource imageTable = ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_table.png");
                ImageSource imageView = ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_view.png");

                try
                {
                    tableNode.Children.Clear();

                    ServerData result = DataManager.GetTableListEx(this.AdapterID);

                    if (result.ReturnCode == false)
                    {
                        if (result.ReturnMsg != null)
                        {
                            WindowsHelper.MsgBox(result.ReturnMsg);
                        }
                    }
                    else
                    {
                        if (result.ReturnData != null && result.ReturnData.Rows.Count > 0)
                        {
                            foreach (DataRow tableRow in result.ReturnData.Rows)
                            {
                                if (result.ReturnData.Columns.Contains("TABLE_TYPE"))
                                {
                                    if (tableRow["TABLE_TYPE"].ToString().Equals(tableType.ToString()))
                                    {
                                        // A row gets the table icon when TABLE_TYPE is "TABLE" and
                                        // the view icon otherwise.
                                        tableNode.Children.Add(new IpWithChildImage(tableRow["TABLE_NAME"].ToString(), adapterID + "|" + tableRow["TABLE_NAME"].ToString(), tableRow["TABLE_TYPE"].ToString().Equals(ThisModel.TableType.TABLE.ToString()) ? imageTable : imageView));
                                    }
                                }
                                else
                                {
                                    // Without a TABLE_TYPE column, every row becomes a child with
                                    // the table icon.
                                    tableNode.Children.Add(new IpWithChildImage(tableRow["TABLE_NAME"].ToString(), adapterID + "|" + tableRow["TABLE_NAME"].ToString(), imageTable));
                                }
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    LogManager.WriteException(exc);
                }
            }

            /// <summary>
            /// Replaces a table node's children with one node per COLUMN_NAME, using the name as
            /// both display text and value. These level 4 nodes match no branch in the selection
            /// handler. Errors are logged instead of shown.
            /// </summary>
            public void LoadAdapterColumn2Tree(IpWithChild tableNode)
            {
                string tableArgs = ItemPairs.GetValue(tableNode).ToString();
                string[] args = tableArgs.Split(new char[] { '|' });
                string adapterID = args[0];
                string tableName = args[1];

                ImageSource imageColumn = ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_column.png");

                try
                {
                    tableNode.Children.Clear();

                    ServerData result = DataManager.GetColumnListEx(adapterID, tableName);

                    if (result.ReturnCode == false)
                    {
                        if (result.ReturnMsg != null)
                        {
                            WindowsHelper.MsgBox(result.ReturnMsg);
                        }
                    }
                    else
                    {
                        if (result.ReturnData != null && result.ReturnData.Rows.Count > 0)
                        {
                            foreach (DataRow tableRow in result.ReturnData.Rows)
                            {
                                tableNode.Children.Add(new IpWithChildImage(tableRow["COLUMN_NAME"].ToString(), tableRow["COLUMN_NAME"].ToString(), imageColumn));
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    LogManager.WriteException(exc);
                }
            }
        }
    }
}
