/*
 * Lets the user create, or rebuild, a table behind a data adapter from grid data, using a paged
 * dialog. InitParameters takes an adapter ID and an optional existing table name. From these the
 * model either starts a blank four-column, one-row table or loads the existing table's rows. A
 * list box acts as the page selector: Pre and Next move to the nearest visible page, page 2 lists
 * the data columns' names for editing, and returning to page 1 writes those names back onto the
 * data columns. Data can also be pasted as tab-separated clipboard text. Apply, enabled only on
 * page 2, validates the names and then issues drop, create and insert SQL. When all of that
 * succeeds, the dialog closes with true.
 */
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.Biz.Data;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Manager.Class;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.Controls;
using com.JALSAVAN.WPF.Infragistics;
using com.JALSAVAN.WPF.Infragistics.Controls;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace com.JALSAVAN.SB.UI.Manager.Views.InternalData
{
    /// <summary>
    /// Interaction logic for InternalDataSetting.xaml
    /// </summary>
    public partial class InternalDataSetting : View
    {
        public InternalDataSetting()
        {
            InitializeComponent();
            InitThis();
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        void InitThis()
        {
            // The model is created before its command events are wired, and thisModel casts Model,
            // so Model must stay a ThisModel.
            Model = new ThisModel();
            Model.ExecuteCommand += new ModelBase.ExecuteCommandHandler(Model_ExecuteCommand);
            Model.CanExecuteCommand += new ModelBase.CanExecuteCommandHandler(Model_CanExecuteCommand);

            // Grid binding waits for InItLoaded, where the view handler and its field controls are
            // supplied.
            base.InItLoaded += new View.InItLoadedHandler(InternalDataSetting_InItLoaded);

            cListBox.SelectionChanged += new SelectionChangedEventHandler(cListBox_SelectionChanged);
        }

        public override void InitParameters(params object[] parameters)
        {
            // With no parameters the model is never initialized, so StoredDataTable and
            // StoredColumnTable stay unset.
            if (parameters.Length < 1) return;

            thisModel.AdapterID = TypeHelper.c.Str(parameters[0], "");
            // A single parameter means a new table, with TableName null. For example, ("A1") gives
            // a new table, while ("A1", "T") edits table T.
            thisModel.TableName = parameters.Length == 1 ? null : TypeHelper.c.Str(parameters[1], "");

            thisModel.InitModel();
        }

        private void InternalDataSetting_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cViewHandler.cABControls.SelectionChanged += new ABControls.SelectionChangedHandler(cABControls_SelectionChanged);
            BindData();
        }

        void cListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // Page 1 takes names edited on page 2 and applies them to the data columns. Entering
            // page 2 rebuilds the name list from the current data columns, which discards edits
            // not yet applied.
            if (cListBox.SelectedIndex == 1) SetColumn();
            else if (cListBox.SelectedIndex == 2) BindColumn();
        }

        void Model_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            if (cb.Equals(thisModel.cmdPre))
            {
                // Scans backwards for the closest visible page item. If there is none, the
                // selection stays where it is. Next below mirrors this scan going forwards.
                for (int i = cListBox.SelectedIndex - 1; i >= 0; i--)
                {
                    if (((UIElement)cListBox.Items[i]).Visibility == Visibility.Visible)
                    {
                        cListBox.SelectedIndex = i;
                        return;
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
                        return;
                    }
                }
            }
            else if (cb.Equals(thisModel.cmdApply))
            {
                ActCmdApply();
            }
            else if (cb.Equals(thisModel.cmdCancel))
            {
                cViewHandler.DialogResult(false);
            }
            else if (cb.Equals(thisModel.cmdPasteData))
            {
                PasteDataFromClipBoard();
            }
            else if (cb.Equals(thisModel.cmdAddColumn))
            {
                thisModel.AddColumn();
            }
            else if (cb.Equals(thisModel.cmdRemoveColumn))
            {
                thisModel.RemoveColumn();
            }
            else if (cb.Equals(thisModel.cmdAddRow))
            {
                thisModel.AddRow();
            }
            else if (cb.Equals(thisModel.cmdRemoveRow))
            {
                // Removal needs a selected grid row; its position in the grid's DataTable is used
                // as the index into StoredDataTable.
                if (cGridData.SelectedDataRow == null) return;
                thisModel.RemoveRow(cGridData.DataTable.Rows.IndexOf(cGridData.SelectedDataRow));
            }
        }

        bool Model_CanExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            if (cb.Equals(thisModel.cmdPre))
            {
                // Pre is enabled past the first page, Next below page 2 and Apply only on page 2;
                // every other command is always enabled.
                return (cListBox.SelectedIndex > 0);
            }
            else if (cb.Equals(thisModel.cmdNext))
            {
                return (cListBox.SelectedIndex < 2);
            }
            else if (cb.Equals(thisModel.cmdApply))
            {
                return (cListBox.SelectedIndex == 2);
            }

            return true;
        }

        void cABControls_SelectionChanged(ABControls abControls, ABControl abControl, string key, string display, object value, int selectedIndex)
        {
            
        }

        private void InitControlsData()
        {
            
        }

        void BindData()
        {
            cGridData.DataTable = thisModel.StoredDataTable;
            cGridColumn.DataTable = thisModel.StoredColumnTable;

            // When editing an existing table, the Name field is pre-filled and the column-name
            // list is built at once.
            if (thisModel.TableName != null)
            {
                cViewHandler.cABControls.SetValue("Name", thisModel.TableName);
                BindColumn();
            }
        }

        private void BindColumn()
        {
            // Each data column adds one row holding its name in column 0. For example, data
            // columns Column1 to Column4 give four rows.
            thisModel.StoredColumnTable.Rows.Clear();
            if (thisModel.StoredDataTable != null && thisModel.StoredDataTable.Columns.Count > 0)
            {
                for (int c = 0; c < thisModel.StoredDataTable.Columns.Count; c++)
                {
                    DataRow dr = thisModel.StoredColumnTable.NewRow();
                    dr[0] = thisModel.StoredDataTable.Columns[c].ColumnName;
                    thisModel.StoredColumnTable.Rows.Add(dr);
                }
            }
        }

        private void SetColumn()
        {
            // Row c's name is applied to data column c only when that column exists and no data
            // column already has the name. For example, rows "id" and "Column2" over Column1 and
            // Column2 rename Column1 to id and leave Column2 as it is.
            if (thisModel.StoredColumnTable.Rows.Count > 0)
            {
                for (int c = 0; c < thisModel.StoredColumnTable.Rows.Count; c++)
                {
                    if (thisModel.StoredDataTable.Columns.Count > c && !thisModel.StoredDataTable.Columns.Contains(thisModel.StoredColumnTable.Rows[c][0].ToString()))
                    {
                        thisModel.StoredDataTable.Columns[c].ColumnName = thisModel.StoredColumnTable.Rows[c][0].ToString();
                    }
                }
            }
        }

        private void PasteDataFromClipBoard()
        {
            String crrString = Clipboard.GetText();
            if (crrString != null && crrString.Length > 0)
            {
                // Lines are split on '\n' with a trailing '\r' trimmed, and cells are split on
                // tabs.
                foreach (string line in crrString.Split('\n'))
                {
                    string[] arrCells = line.TrimEnd('\r').Split('\t');
                    if (arrCells.Length > thisModel.StoredDataTable.Columns.Count)
                    {
                        // Adds one column per surplus cell. For example, 4 columns and a 6-cell
                        // line add Column5 and Column6.
                        for (int i = thisModel.StoredDataTable.Columns.Count, limit = 0; limit < (arrCells.Length - i); limit++) thisModel.AddColumn();
                    }

                    // A line whose first cell is empty adds no row, which drops the blank piece
                    // after a final newline. Cells beyond a short line keep the new row's default
                    // values.
                    if (arrCells.Length >= 1 && arrCells[0].Length > 0)
                    {
                        DataRow row = thisModel.StoredDataTable.NewRow();
                        for (int i = 0; i < arrCells.Length; i++)
                        {
                            row[i] = arrCells[i];
                        }
                        thisModel.StoredDataTable.Rows.Add(row);
                    }
                }
            }
        }

        /// <summary>
        /// Recreates the table. It creates a new one with a varchar column for each data column,
        /// and then inserts every row in a single batch. An existing table is dropped first when
        /// its name is kept, or after the new table is filled when it is renamed.
        /// </summary>
        private void ActCmdApply()
        {
            if (!ValidateData()) return;

            try
            {
                ServerData result = null;
                StringBuilder sb = null;
                String ddl = null;
                
                SetColumn();

                // Errors from the drop are ignored. Only an existing table whose name is kept is
                // dropped here; the create uses the name from the "Name" field.
                try
                {
                    if (string.Equals(thisModel.TableName, cViewHandler.cABControls.Str("Name", null), StringComparison.OrdinalIgnoreCase))
                    {
                        ddl = "drop table " + thisModel.TableName;
                        DataManager.ExecuteSQL(thisModel.AdapterID, ddl);
                    }
                }
                catch { }
                

                sb = new StringBuilder();
                // Each column becomes varchar of its longest value's length plus 10. For example,
                // longest "abc" gives varchar(13), all-empty values give varchar(10), and a table
                // with no rows gives varchar(9), since GetMaximumLength returns -1.
                sb.Append("create table " + cViewHandler.cABControls.Str("Name", null) + " (\n");
                for (int a = 0; a < thisModel.StoredDataTable.Columns.Count; a++)
                {
                    sb.Append(thisModel.StoredDataTable.Columns[a] + " varchar(" + Convert.ToString(thisModel.GetMaximumLength(thisModel.StoredDataTable, thisModel.StoredDataTable.Columns[a]) + 10) + ")");
                    if (a + 1 < thisModel.StoredDataTable.Columns.Count) sb.Append(", \n"); else sb.Append("\n");
                }
                sb.Append(")\n");

                ddl = sb.ToString();
                // A failed create shows the server message and stops before any insert, leaving
                // the dialog open. By this point a table whose name was kept has already been
                // dropped.
                result = DataManager.ExecuteSQL(thisModel.AdapterID, ddl);
                if (!result.ReturnCode)
                {
                    if(result.ReturnMsg != null)
                        WindowsHelper.MsgBox(result.ReturnMsg);
                    return;
                }

                sb = new StringBuilder();
                // Every row becomes one insert statement, and all of them are sent as a single
                // batch. Each value is a quoted literal with single quotes doubled, so O'Neil
                // becomes 'O''Neil'; a DBNull cell becomes ''.
                for (int a = 0; a < thisModel.StoredDataTable.Rows.Count; a++)
                {

                    sb.Append(" insert into " + cViewHandler.cABControls.Str("Name", null) + " (");
                    for (int b = 0; b < thisModel.StoredDataTable.Columns.Count; b++)
                    {
                        sb.Append(thisModel.StoredDataTable.Columns[b]);
                        if (b + 1 < thisModel.StoredDataTable.Columns.Count) sb.Append(",");
                    }
                    sb.Append(") values (");
                    for (int b = 0; b < thisModel.StoredDataTable.Columns.Count; b++)
                    {
                        sb.Append("'" + thisModel.StoredDataTable.Rows[a][b].ToString().Replace("'", "''") + "'");
                        if (b + 1 < thisModel.StoredDataTable.Columns.Count) sb.Append(",");
                    }
                    sb.Append(");\n ");
                }

                ddl = sb.ToString();
                result = DataManager.ExecuteSQL(thisModel.AdapterID, ddl);
                if (!result.ReturnCode)
                {
                    if (result.ReturnMsg != null)
                        WindowsHelper.MsgBox(result.ReturnMsg);
                    return;
                }

                // A renamed table's old version is dropped only after the new one is created and
                // filled, and errors from that drop are ignored.
                if (thisModel.TableName != null && !string.Equals(thisModel.TableName, cViewHandler.cABControls.Str("Name", null), StringComparison.OrdinalIgnoreCase))
                {
                    try { DataManager.ExecuteSQL(thisModel.AdapterID, "drop table " + thisModel.TableName); }
                    catch { }
                }

                // The dialog closes with true only after create, insert and any rename drop have
                // been attempted in order.
                cViewHandler.DialogResult(true);
            }
            catch (Exception err)
            {
                // Any other exception is written to the console, and the dialog stays open.
                Console.Write(err.Message);
            }
        }

        private bool ValidateData()
        {
            ValidReturnDataSet vrs = new ValidReturnDataSet();
            // The handler's own field validation runs first; if it fails, the name checks are
            // skipped.
            vrs.Add(cViewHandler.ValidateData(false));

            if (!vrs.IsSuccess)
                return false;

            try
            {
                String tableName = cViewHandler.cABControls.Str("Name", null);

                // The table name must be 1 to 100 ASCII letters, digits or underscores. A failure
                // is recorded and shown, but the column checks still run. A null name makes
                // IsMatch throw, which the catch below records as "Invalid Data".
                Regex rg = new Regex("^[0-9a-zA-Z_]{1,100}$");
                if (!rg.IsMatch(tableName))
                {
                    ValidReturnData data = new ValidReturnData();
                    data.Return = false;
                    data.Name = "Name";
                    data.Message = Lang.Common_Popup_InternalDataName_Requirement;
                    vrs.Add(data);

                    WindowsHelper.MsgBox("Name", vrs.GetMessages(), MessageBoxButton.OK);
                }

                // Checks the names in the column-name list, with a 50-character limit on top of
                // the pattern, and stops at the first bad name.
                for (int a = 0; a < thisModel.StoredColumnTable.Rows.Count; a++)
                {
                    String name = thisModel.StoredColumnTable.Rows[a][0].ToString();
                    Regex r = new Regex("^[0-9a-zA-Z_]{1,100}$");
                    if (!r.IsMatch(name) || name.Length > 50)
                    {
                        ValidReturnData data = new ValidReturnData();
                        data.Return = false;
                        data.Name = name;
                        data.Message = Lang.Common_Popup_InternalDataName_Requirement;
                        vrs.Add(data);

                        WindowsHelper.MsgBox("Name", vrs.GetMessages(), MessageBoxButton.OK);
                        break;
                    }
                }
            }
            catch (Exception err)
            {
                ValidReturnData dr = new ValidReturnData();
                dr.Return = false;
                dr.Name = "Invalid Data";
                dr.Message = err.Message;

                vrs.Add(dr);
            }

            return vrs.IsSuccess;
        }

        private ThisModel thisModel
        {
            get { return (ThisModel)Model; }
        }

        /// <summary>
        /// Holds the dialog's commands, the adapter and table identity, the data table being edited
        /// and the single-column table of column names.
        /// </summary>
        class ThisModel : ModelBase
        {
            public FMenuItems MenuItems { get; set; }

            public CommandBase cmdPre { get; set; }
            public CommandBase cmdNext { get; set; }
            public CommandBase cmdApply { get; set; }
            public CommandBase cmdCancel { get; set; }
            public CommandBase cmdPasteData { get; set; }

            public CommandBase cmdAddColumn { get; set; }
            public CommandBase cmdRemoveColumn { get; set; }
            public CommandBase cmdAddRow { get; set; }
            public CommandBase cmdRemoveRow { get; set; }

            public ThisModel()
            {
                cmdPre = new CommandBase(this, "cmdPre");
                cmdNext = new CommandBase(this, "cmdNext");
                cmdApply = new CommandBase(this, "cmdApply");
                cmdCancel = new CommandBase(this, "cmdCancel");
                cmdPasteData = new CommandBase(this, "cmdPasteData");

                cmdAddColumn = new CommandBase(this, "cmdAddColumn");
                cmdRemoveColumn = new CommandBase(this, "cmdRemoveColumn");
                cmdAddRow = new CommandBase(this, "cmdAddRow");
                cmdRemoveRow = new CommandBase(this, "cmdRemoveRow");
            }

            public string AdapterID { get; set; }
            public string TableName { get; set; }

            public System.Data.DataTable StoredDataTable { get; set; }
            public System.Data.DataTable StoredColumnTable { get; set; }

            public void InitModel()
            {
                // A new table starts with Column1 to Column4 and one row of empty strings.
                if (TableName == null)
                {
                    StoredDataTable = new System.Data.DataTable();
                    for (int i = 0; i < 4; i++)
                    {
                        AddColumn();
                    }
                    AddRow();
                }
                else
                {
                    // The table name is double-quoted in the select. A failed select shows the
                    // message and leaves StoredDataTable unchanged.
                    ServerData result = DataManager.SelectSQL(AdapterID, "select * from \"" + TableName + "\"");

                    if (!result.ReturnCode)
                    {
                        if(result.ReturnMsg != null)
                            WindowsHelper.MsgBox(result.ReturnMsg);
                    }
                    else if (result.ReturnData != null && result.ReturnData.Rows.Count > 0)
                    {
                        // Rows present: the table is copied with its data; an empty result keeps
                        // only its schema through Clone.
                        StoredDataTable = result.ReturnData.Copy();
                    }
                    else if(result.ReturnData != null)
                    {
                        StoredDataTable = result.ReturnData.Clone();
                    }
                }

                // The name table is recreated on every call with one column labelled by
                // Lang.Common_Label_Name, and BindColumn and SetColumn address it by index 0.
                StoredColumnTable = new DataTable();
                StoredColumnTable.Columns.Add(Lang.Common_Label_Name);
            }

            public void AddColumn()
            {
                // The new name is based on the column count, so 4 columns produce Column5.
                StoredDataTable.Columns.Add("Column" + (StoredDataTable.Columns.Count + 1));
            }

            public void RemoveColumn()
            {
                StoredDataTable.Columns.RemoveAt(StoredDataTable.Columns.Count - 1);
            }

            public void AddRow()
            {
                DataRow dr = StoredDataTable.NewRow();
                foreach (DataColumn dc in StoredDataTable.Columns)
                {
                    // Every cell starts as an empty string instead of DBNull.
                    dr[dc.ColumnName] = string.Empty;
                }
                StoredDataTable.Rows.Add(dr);
            }

            public void RemoveRow(int rowID)
            {
                StoredDataTable.Rows.RemoveAt(rowID);
            }

            public int GetMaximumLength(DataTable dt, DataColumn col) {
                // Starts at -1, so a table with no rows returns -1. Otherwise it returns the
                // longest value's string length; for example, "a" and "abcd" give 4.
                int maxLength = -1;
                foreach (DataRow row in dt.Rows) {
                    if (row[col].ToString().Length > maxLength) maxLength = row[col].ToString().Length;
                }
                return maxLength;
            }
        }
    }
}
