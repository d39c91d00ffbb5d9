/*
 * Lists the tables of the internal DBMS adapter and lets the user add, open, drop and refresh
 * them. On load, ThisModel.InitData picks the first Adapter config row with AdapterType "DBMS" and
 * DBMSType "INTERNAL". It then queries INFORMATION_SCHEMA.TABLES through DataManager for each
 * table's name and estimated row count. The resulting two-column DataTable is assigned to the
 * grid. Add and detail open the setting view in a dialog and reload the list when the dialog
 * returns true. Remove drops the selected tables one by one after a confirmation. Remove and
 * detail are enabled only while grid rows are selected.
 */
using System;
using System.Data;
using System.Linq;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.SB.Biz.Data;
using Microsoft.Win32;
using com.JALSAVAN.WPF.Infragistics.Controls;
using com.JALSAVAN.Framework.Utility;
using FileHelper = com.JALSAVAN.Framework.Utility.FileHelper;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.UI.Manager.Class;
using com.JALSAVAN.SB.UI.Common.Language;
using static com.JALSAVAN.SB.Common.CodeLib;

using System.Windows.Controls.Primitives;

using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore.Interface;

namespace com.JALSAVAN.SB.UI.Manager.Views.InternalData
{
    /// <summary>
    /// Internal data table list
    /// </summary>
    public partial class InternalDataMain : View
    {
        #region Constructors

        public InternalDataMain()
        {
            InitializeComponent();
            InitThis();
        }

        private void InitThis()
        {
            Model = new ThisModel();

            Model.ExecuteCommand += Model_ExecuteCommand;
            Model.CanExecuteCommand += Model_CanExecuteCommand;

            InItLoaded += InternalDataMain_InItLoaded;
        }

        private void InternalDataMain_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cViewHandler.cABControls.SelectionChanged += cABControls_SelectionChanged;
            cGridDataList.CellDoubleClick += cGridDataList_CellDoubleClick;

            BindData();
        }

        public override void InitParameters(params object[] parameters)
        {
        }

        #endregion

        #region EventHadles

        private void cABControls_SelectionChanged(ABControls abControls, ABControl abControl, string key, string display, object value, int selectedIndex)
        {
        }

        private void cGridDataList_CellDoubleClick(object sender, uDataGrid.CellDoubleClickRoutedEventArgs e)
        {
            // A double-click opens the same detail dialog as the cmdDataDetail command.
            ActDetailData();
        }

        #endregion

        #region Functions
        private void BindData()
        {
            thisModel.InitData();

            // The grid is rebound to a new DataTable object rather than having rows changed in
            // place.
            cGridDataList.DataTable = thisModel.DataListTable;
        }
        #endregion

        #region busControl Button EventHandle

        private void Model_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            if (cb.Equals(thisModel.cmdDataAdd))
                ActAddData();

            else if (cb.Equals(thisModel.cmdDataRemove))
                ActRemoveData();

            else if (cb.Equals(thisModel.cmdDataDetail))
                ActDetailData();

            else if (cb.Equals(thisModel.cmdDataListRefresh))
                ActRefreshListData();

        }

        private bool Model_CanExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            if (cb.Equals(thisModel.cmdDataRemove) || cb.Equals(thisModel.cmdDataDetail))
                return cGridDataList.SelectedDataRows.Count() > 0;

            return true;
        }

        private void ExportDataTable(DataTable dtDate)
        {
            // A null table, or a cancelled save dialog, writes nothing and shows no message.
            if (dtDate != null)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Data (*.csv)|*.csv";
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.DefaultExt = "csv";
                if (saveFileDialog.ShowDialog() == true)
                {
                    var waitshow = WaitHelper.WaitStart(Lang.Common_Status_Working);

                    // The whole CSV text is built in memory from the DataTable, then written to
                    // the chosen file in one call.
                    FileHelper.WriteTextFile(saveFileDialog.FileName, com.JALSAVAN.Framework.Utility.TypeHelper.GetCsvFromDataTable(dtDate));

                    WaitHelper.WaitEnd(waitshow);

                    WindowsHelper.MsgBox(Lang.Common_Popup_Completed_Msg, null, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                }
            }
        }

        private void ActAddData()
        {
            // Passing only the adapter ID opens the setting view with no table name; ActDetailData
            // adds the selected table's name as a second parameter.
            View view = PrjFactory.View(PrjFactory.emView.ViewInternalDataSetting, thisModel.AdapterID);
            winWindow win = new winWindow(view, winWindow.emWindowMode.OkCancel);

            // The list is reloaded only when the dialog returns true.
            if (win.ShowDialog())
                ActRefreshListData();
        }

        private void ActRemoveData()
        {
            // Any answer other than Yes cancels without touching the database.
            if (WindowsHelper.MsgBox(Lang.Common_Popup_DeleteSure, null, System.Windows.MessageBoxButton.YesNo) != System.Windows.MessageBoxResult.Yes)
                return;

            ServerData sData;
            foreach (DataRow drRow in cGridDataList.SelectedDataRows)
            {
                // The table name is read from the column titled Lang.Common_Label_Name, the title
                // LoadDataList gives it. Inner double quotes are doubled and the name is wrapped
                // in quotes to form a quoted SQL identifier, e.g. my"tbl becomes drop table
                // "my""tbl".
                sData = DataManager.ExecuteSQL(thisModel.AdapterID, "drop table \"" + drRow.Str(Lang.Common_Label_Name).Replace("\"", "\"\"") + "\"");
                // Stops at the first failure and skips the refresh, so tables already dropped in
                // this loop stay in the grid until the next reload.
                if (sData.ReturnCode == false)
                {
                    if (sData.ReturnMsg != null)
                        WindowsHelper.MsgBox(sData.ReturnMsg, null, System.Windows.MessageBoxButton.OK);

                    return;
                }
            }

            //when delete complete, refresh data
            ActRefreshListData();
        }
        private void ActDetailData()
        {
            // Does nothing when no row is selected.
            System.Data.DataRow drRow = cGridDataList.SelectedDataRow;
            if (drRow == null)
                return;

            View view = PrjFactory.View(PrjFactory.emView.ViewInternalDataSetting, thisModel.AdapterID, drRow.Str(Lang.Common_Label_Name));
            winWindow win = new winWindow(view, winWindow.emWindowMode.OkCancel);


            if (win.ShowDialog())
                ActRefreshListData();
        }

        private void ActRefreshTreeData()
        {
        }

        private void ActRefreshListData()
        {
            // Reuses the cached AdapterID; only InitData runs SetAdapterID again, so an adapter
            // added later is not picked up by a refresh.
            thisModel.LoadDataList();

            cGridDataList.DataTable = thisModel.DataListTable;
        }
        #endregion

        #region Declare thisModel

        private ThisModel thisModel
        {
            get { return (ThisModel)Model; }
        }
        private class ThisModel : ModelBase
        {
            private struct Variables
            {
                internal string AdapterType;
            }
            Variables variables = default(Variables);

            public FMenuItems MenuItems { get; set; }
            public CommandBase cmdDataAdd { get; set; }
            public CommandBase cmdDataRemove { get; set; }
            public CommandBase cmdDataDetail { get; set; }
            public CommandBase cmdDataTreeRefresh { get; set; }
            public CommandBase cmdDataListRefresh { get; set; }

            public ThisModel()
            {
                cmdDataAdd = new CommandBase(this, "cmdDataAdd");
                cmdDataRemove = new CommandBase(this, "cmdDataRemove");
                cmdDataDetail = new CommandBase(this, "cmdDataDetail");
                cmdDataTreeRefresh = new CommandBase(this, "cmdDataTreeRefresh");
                cmdDataListRefresh = new CommandBase(this, "cmdDataListRefresh");

                MenuItems = new FMenuItems();
            }

            public void InitData()
            {
                SetAdapterID();

                LoadDataList();
            }

            public string AdapterType
            {
                set { variables.AdapterType = value; NotifyPropertyChanged("AdapterType"); }
                get { return variables.AdapterType; }
            }

            public string AdapterID { get; set; }

            public DataTable DataListTable { get; set; }

            public void SetAdapterID()
            {
                // Reset first, so when no internal adapter exists, AdapterID stays null and
                // LoadDataList yields an empty two-column table.
                AdapterID = null;

                // The LINQ query is lazy: Count() and First() below each enumerate the Adapter
                // config rows again.
                var adapterIDs =
                    from row in ConfigDBManager.DB.Tables[CONFIG_TYPE.Adapter.ToString()].AsEnumerable()
                    where row.Field<string>("AdapterType").Equals("DBMS") &&
                          row.Field<string>("DBMSType").Equals("INTERNAL")
                    select row.Field<string>("ID");

                // If several internal DBMS adapters exist, the first one in the config table's row
                // order is used.
                if (adapterIDs.Count() > 0)
                    AdapterID = adapterIDs.First();
            }

            public void LoadDataList()
            {
                // The columns are titled with localized labels, and the remove and detail actions
                // look rows up by the same Lang.Common_Label_Name title, so these titles must
                // match.
                DataTable dtDataList = new DataTable();
                dtDataList.Columns.Add(Lang.Common_Label_Name);
                dtDataList.Columns.Add(Lang.Common_Label_Number);

                if (AdapterID != null)
                {
                    // Results are copied by column position (0 and 1), so the query's aliases do
                    // not need to match the localized column titles.
                    ServerData sData = DataManager.SelectSQL(AdapterID, "select table_name as Name, ROW_COUNT_ESTIMATE as number from INFORMATION_SCHEMA.TABLES where table_type = 'TABLE' order by table_name asc");
                    // On failure the error message is shown when one exists, and an empty table is
                    // still assigned below.
                    if (sData.ReturnCode == false)
                    {
                        if (sData.ReturnMsg != null)
                            WindowsHelper.MsgBox(sData.ReturnMsg, null, System.Windows.MessageBoxButton.OK);
                    }
                    else if (sData.ReturnData != null && sData.ReturnData.Rows.Count > 0)
                    {
                        for (int i = 0; i < sData.ReturnData.Rows.Count; i++)
                        {
                            DataRow drRow = dtDataList.NewRow();
                            drRow[0] = sData.ReturnData.Rows[i][0];
                            drRow[1] = sData.ReturnData.Rows[i][1];

                            dtDataList.Rows.Add(drRow);
                        }
                    }
                }

                // DataListTable is replaced on every call, including failed queries and a missing
                // adapter.
                DataListTable = dtDataList;
            }
        }
        #endregion
    }
}
