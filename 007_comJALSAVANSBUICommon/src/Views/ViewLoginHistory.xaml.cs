/*
 * Shows login history for a login ID and a date range in a grid, as a dialog view. A private model
 * holds the filter values and a find command, and it is bound as the DataContext. The same search
 * runs once when the view loads and again whenever the model raises the find command. The search
 * sends the filter as a config request and turns the returned XML into a table. It then adds a
 * formatted date-time column, sets the column order and hands the table to the grid. A close
 * command arriving through the view handler ends the dialog with a false result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.JALSAVAN.WPF.AppCore.Class;
using System.Data;
using System.Xml.Linq;
using System.Xml;
using System.IO;

namespace com.JALSAVAN.SB.UI.Common.Views
{
    public partial class ViewLoginHistory : com.JALSAVAN.WPF.AppCore.Controls.View
    {
        private ThisModel thisModel { get; set; }

        private class ThisModel : ModelBase
        {
            public ThisModel() : base()
            {
                cmdFindRun = new CommandBase(this, "cmdFindRun");
            }

            // Command
            public CommandBase cmdFindRun { get; set; }

            // Variable
            Variables variables = new Variables(true);
            /// <summary>
            /// The struct uses a constructor with a parameter only so that field initial values can
            /// be set; the bool is ignored. Both dates start at the current time, so the first
            /// search covers only today.
            /// </summary>
            private struct Variables
            {
                internal string LoginID;
                internal DateTime FromDate;
                internal DateTime ToDate;

                public Variables(bool p)
                {
                    LoginID = null;
                    FromDate = DateTime.Now;
                    ToDate = DateTime.Now;
                }
            }

            /// <summary>
            /// Each setter raises a change notification so the bound filter controls stay in step
            /// with the model.
            /// </summary>
            public string LoginID
            {
                get { return variables.LoginID; }
                set { variables.LoginID = value; NotifyPropertyChanged("LoginID"); }
            }

            public DateTime FromDate
            {
                get { return variables.FromDate; }
                set { variables.FromDate = value; NotifyPropertyChanged("FromDate"); }
            }

            public DateTime ToDate
            {
                get { return variables.ToDate; }
                set { variables.ToDate = value; NotifyPropertyChanged("ToDate"); }
            }
        }

        //----- View Proc -----
        public ViewLoginHistory()
        {
            InitializeComponent();

            InitThis();
        }

        private void InitThis()
        {
            //----- Create & Set ViewModel -----
            thisModel = new ThisModel();
            DataContext = thisModel;
            thisModel.ExecuteCommand += new ModelBase.ExecuteCommandHandler(thisModel_ExecuteCommand);

            //----- Create ViewHandler -----
            InItLoaded += new InItLoadedHandler(ViewLoginHistory_InItLoaded);
        }

        private void ViewLoginHistory_InItLoaded(com.JALSAVAN.WPF.AppCore.Controls.View view, ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);
            _ActCmdFindRun();
        }

        private void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdClose"))
            {
                cViewHandler.DialogResult(false);
            }
        }

        //----- View Handler -----
        private void thisModel_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            // The command is matched by instance, not by name, unlike the close check above.
            if (cb.Equals(thisModel.cmdFindRun)) _ActCmdFindRun();
        }

        //----- Act Command -----
        private void _ActCmdFindRun()
        {
            // WaitEnd is placed after the catch, so the wait indicator is released after a success
            // or a handled exception.
            int index = WaitHelper.WaitStart();

            try
            {
                com.JALSAVAN.SB.Biz.Config.LoginHistory cLoginHistory = new com.JALSAVAN.SB.Biz.Config.LoginHistory();
                cLoginHistory.LoginID = thisModel.LoginID;
                // Dates are sent as eight-digit year-month-day strings; any time of day is
                // dropped.
                cLoginHistory.FromDate = thisModel.FromDate.ToString("yyyyMMdd");
                cLoginHistory.ToDate = thisModel.ToDate.ToString("yyyyMMdd");
                com.JALSAVAN.SB.Biz.Com.ReturnData cReturnData =
                    com.JALSAVAN.SB.Biz.Com.ComHelper.ExecuteConfigCommand( com.JALSAVAN.SB.Biz.Com.ComHelper.REQUEST_FUNCTION.LOGIN,
                    "History", null, null, cLoginHistory.Save(), true);

                DataTable resultDataTable = new DataTable();
                // DTDs are rejected and no external resources are resolved while the response is
                // parsed.
                XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                XElement loginHistoryXElement = XElement.Load(XmlReader.Create(new StringReader(cReturnData.ReturnValue), readerSettings));
                if (loginHistoryXElement.Nodes().Count() > 0)
                {
                    // The first descendant in document order is taken as the first record. All of
                    // its nested descendants, not only its direct children, become string columns.
                    // A repeated name among them throws on Add.
                    XElement firstXElement = loginHistoryXElement.Descendants().Select(p => p).First();
                    foreach (XElement firstDescendant in firstXElement.Descendants())
                    {
                        resultDataTable.Columns.Add(new DataColumn(firstDescendant.Name.ToString(), typeof(string)));
                    }

                    // Every element anywhere under the root with the record's name becomes a row.
                    // A child name missing from the first record makes the row indexer throw,
                    // which the catch reports, and the grid keeps its previous data.
                    IEnumerable<XElement> rootDescendants = loginHistoryXElement.Descendants(firstXElement.Name.ToString()).Select(p => p);
                    foreach (XElement xElement in rootDescendants)
                    {
                        DataRow dataRow = resultDataTable.NewRow();
                        foreach (XElement childXElement in xElement.Descendants())
                        {
                            dataRow[childXElement.Name.ToString()] = childXElement.Value;
                        }
                        resultDataTable.Rows.Add(dataRow);
                    }

                    // These columns are added after the rows exist, so they start as DBNull in
                    // each row.
                    resultDataTable.Columns.Add(new DataColumn() { ColumnName = "DateTime", DataType = typeof(string) });
                    resultDataTable.Columns.Add(new DataColumn() { ColumnName = "ID", DataType = typeof(int) });

                    foreach (DataRow drItem in resultDataTable.Rows)
                    {
                        // DATE and TIME must both exist as record columns. Their texts are joined
                        // and formatted into the display pattern.
                        string sDateTime = com.JALSAVAN.WPF.AppCore.Converters.DateTimeConverter.GetDateTimeString(drItem["DATE"].ToString() + drItem["TIME"].ToString(), "yyyy/MM/dd HH:mm:ss");
                        drItem["DateTime"] = sDateTime;
                    }

                    resultDataTable.Columns["User_ID"].Caption = "ID";
                    DataHelper.SetColumnsOrdinal(resultDataTable, new string[] { "DateTime", "User_ID", "IP", "SITUATION", "ID" });
                }

                // An empty response still replaces the grid's data, with a table that has no
                // columns.
                cDataGrid.DataTable = resultDataTable;
            }
            catch (Exception ex)
            {
                WindowsHelper.MsgExceptionCatch(ex);
            }

            WaitHelper.WaitEnd(index);

        }
    }
}
