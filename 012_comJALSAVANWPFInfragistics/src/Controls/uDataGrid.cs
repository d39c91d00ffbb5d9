/*
 * Extends the Infragistics XamDataGrid with preset layout, DataTable binding, DataRow access to
 * the selection, a routed cell double-click event, tab-separated Ctrl+C copying and helpers for
 * filtering, locking, sorting and combo editors. Setting DataTable assigns its DefaultView to
 * DataSource and raises DataSourceChanged, and each generated field layout then passes through
 * ActHideColumns. Mode switches the grid between read-only row selection and cell editing, and the
 * constructor sets it last. Lock, SetColumnTypeCombo and SortSingleColumn queue their work on the
 * Dispatcher at Loaded priority, while the filter helpers and SelectedFirstRow act at once on the
 * current layout or records.
 */
using System.Windows;
using com.JALSAVAN.WPF.AppCore.Class;
using Infragistics.Windows;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Selection;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading;
using System.Windows.Threading;

namespace com.JALSAVAN.WPF.Infragistics.Controls
{
    /// <summary>
    /// Most defaults are applied in the constructor, so later property setters or XAML values
    /// replace them.
    /// </summary>
    public class uDataGrid : XamDataGrid
    {
        #region [外掛事件] CellDoubleClickEvent ■雙擊事件■
        /// <summary>
        /// ※取得Cell回傳：只有單行模式(即Mode = emMode.SelectRow)才取得得到
        /// 範例：DataRow = UDG_Sender.Cell.Record.DataItem as System.Data.DataRowView
        /// </summary>
        public static readonly RoutedEvent CellDoubleClickEvent
            = EventManager.RegisterRoutedEvent("CellDoubleClick", RoutingStrategy.Bubble, typeof(CellDoubleClickHandler), typeof(uDataGrid));
        /// <summary>
        /// The CLR event only forwards to AddHandler and RemoveHandler, so handlers added in XAML
        /// or code share one routed event and, because it bubbles, ancestors of the grid can handle
        /// it too.
        /// </summary>
        public event CellDoubleClickHandler CellDoubleClick { add { AddHandler(CellDoubleClickEvent, value); } remove { RemoveHandler(CellDoubleClickEvent, value); } }
        public delegate void CellDoubleClickHandler(object sender, CellDoubleClickRoutedEventArgs e);
        public class CellRoutedEventArgs : RoutedEventArgs
        {
            public CellRoutedEventArgs() : base() { }
            public CellRoutedEventArgs(RoutedEvent routedEvent) : base(routedEvent) { }

            #region [props]
            /// <summary>
            /// Cell, Record and DataRow are filled from ActiveCell, ActiveRecord and
            /// SelectedDataRow when the double-click is raised, not from the clicked presenter.
            /// </summary>
            public Cell Cell { get; set; }
            public Record Record { get; set; }
            /// <summary>
            /// DataRow is null when SelectedDataRow finds no selected record in SelectRow mode, or
            /// no active record in Update mode.
            /// </summary>
            public System.Data.DataRow DataRow { get; set; }
            #endregion
        }
        public class CellDoubleClickRoutedEventArgs : CellRoutedEventArgs
        {
            public CellDoubleClickRoutedEventArgs() : base() { }
        }
        #endregion

        #region [外掛事件] DataSourcePropertyChanged：JALSAVAN.Datagrid專用 在DataSource更改後呼叫｜在Button_Reload_Click裡面使用
        /// <summary>
        /// Raised only from OnPropertyChanged, after DataSource has been set to the new non-null
        /// table's DefaultView.
        /// </summary>
        public static readonly RoutedEvent DataSourceChangedEvent
            = EventManager.RegisterRoutedEvent("DataSourceChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(uDataGrid));
        public event RoutedEventHandler DataSourceChanged { add { AddHandler(DataSourceChangedEvent, value); } remove { RemoveHandler(DataSourceChangedEvent, value); } }
        #endregion 

        #region [Field] 基本控制欄位

        /// <summary>
        /// The field whose Name equals this value exactly (case-sensitive), and every field with an
        /// equal or higher Index, is collapsed as each layout initializes. Example: fields A(0),
        /// ID(1), B(2) leave only A visible. Changing the value afterwards does not re-hide already
        /// initialized layouts.
        /// </summary>
        public string HideColumnName = "ID";
        #endregion

        #region •Constructor, Destructor•
        public uDataGrid()
        {
            // In the designer the constructor returns before any setting, handler or Mode
            // assignment, so none of the behavior below is active there.
            if (WindowsHelper.IsDesignMode)
                return;


             
            // ViewOrientation later overwrites AutoFit, turning it on only for vertical
            // orientation.
            AutoFit = true;
       

            
            GroupByAreaLocation = GroupByAreaLocation.None;
            FieldSettings.AllowResize = true;//欄位可自訂義寬度
            // Auto width sizes each column to its content; AllowResize above still lets the user
            // drag it.
            FieldSettings.Width = new FieldLength(FieldLength.Auto);
            FieldSettings.LabelTextAlignment = TextAlignment.Center;

            // Headers wrap first and are cut with an ellipsis only when the wrapped text still
            // does not fit.
            FieldSettings.LabelTextTrimming = TextTrimming.CharacterEllipsis;
            FieldSettings.LabelTextWrapping = TextWrapping.Wrap;

            // Fields are generated from the bound view's columns, which is what makes the
            // FieldLayoutInitialized handler below necessary for hiding them.
            FieldLayoutSettings.AutoGenerateFields = true;
            FieldLayoutSettings.RecordSelectorLocation = RecordSelectorLocation.None;//屏蔽Record Preview
            FieldLayoutSettings.HighlightAlternateRecords = true;//資料單雙行顏色反白
            FieldLayoutSettings.AllowDelete = false;//禁止刪除

            // Subscribed before any data arrives so the hiding also applies to the first generated
            // layout.
            FieldLayoutInitialized += uDataGrid_FieldLayoutInitialized;
            //滑鼠雙擊Event
            PreviewMouseDoubleClick += uDataGrid_PreviewMouseDoubleClick;
            //Ctrl+C 複製選取的儲存格/記錄/欄位
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Copy, ExecutedCopyCommand));



            // Assigned through the property, not _Mode, so its setter runs and overrides
            // FieldSettings.AllowEdit and CellClickAction for the starting state.
            Mode = emMode.SelectRow;
        }
        #endregion

        /// <summary>
        /// Copies only one kind of selection, checked in the order cells, then records, then
        /// fields; with nothing selected the clipboard is left untouched.
        /// </summary>
        private void ExecutedCopyCommand(object sender, ExecutedRoutedEventArgs e)
        {
            XamDataGrid myXamDataGrid = e.Source as XamDataGrid;
            if (myXamDataGrid.SelectedItems.Cells.Count > 0)
            {
                CopySelectedCells(myXamDataGrid);
            }
            else if (myXamDataGrid.SelectedItems.Records.Count > 0)
            {
                CopySelectedRecords(myXamDataGrid);
            }
            else if (myXamDataGrid.SelectedItems.Fields.Count > 0)
            {
                CopySelectedFields(myXamDataGrid);
            }
        }


        /// <summary>
        /// Runs for each field layout the grid creates, so every generated layout gets the same
        /// hiding.
        /// </summary>
        private void uDataGrid_FieldLayoutInitialized(object sender, FieldLayoutInitializedEventArgs e)
        {
            ActHideColumns(e.FieldLayout);
        }
        /// <summary>
        /// Handled in the preview (tunneling) phase, so it runs before child elements can mark the
        /// click handled.
        /// </summary>
        private void uDataGrid_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Walks up from the clicked element to a CellValuePresenter; clicks on headers or
            // empty space find none and raise nothing.
            CellValuePresenter cp = global::Infragistics.Windows.Utilities.GetAncestorFromType(e.OriginalSource as DependencyObject, typeof(CellValuePresenter), false) as CellValuePresenter;

            if (cp == null) return;

            CellDoubleClickRoutedEventArgs ar = new CellDoubleClickRoutedEventArgs();
            ar.RoutedEvent = uDataGrid.CellDoubleClickEvent;


            // These come from the grid's current active and selected state, which the first click
            // of the double-click has already updated.
            ar.Cell = ActiveCell;
            ar.Record = ActiveRecord;
            ar.DataRow = SelectedDataRow;


            // RaiseEvent starts the bubble at the grid itself, so the event's sender is the grid.
            RaiseEvent(ar);
        }

        /// <summary>
        /// Joins cells of the same record with tabs and starts a new line whenever the record's
        /// DataItemIndex changes, in the selection collection's order. Example: cells a, b of
        /// record 0 then c of record 1 give "a\tb\r\nc\r\n". If record 0 appears again later, it
        /// starts another line.
        /// </summary>
        private static void CopySelectedCells(XamDataGrid myGrid)
        {
            string selectedCellsResult = null;
            // The 0 never matters: a null result marks the first cell, which overwrites this index
            // before any comparison.
            int lastRecordDataItemIndex = 0;

            SelectedCellCollection cells = myGrid.SelectedItems.Cells;

            foreach (Cell cell in cells)
            {
                if (selectedCellsResult == null)
                {
                    lastRecordDataItemIndex = cell.Record.DataItemIndex;
                    selectedCellsResult = cell.Value.ToString();
                }
                else if (cell.Record.DataItemIndex == lastRecordDataItemIndex)
                {
                    selectedCellsResult = selectedCellsResult + "\t" + cell.Value.ToString();
                }
                else
                {
                    lastRecordDataItemIndex = cell.Record.DataItemIndex;
                    selectedCellsResult = selectedCellsResult + "\r\n" + cell.Value.ToString();
                }
            }
            // A trailing CRLF is always appended, matching the one-line-per-record output of the
            // other copy methods.
            selectedCellsResult += "\r\n";
            Clipboard.Clear();
            Clipboard.SetText(selectedCellsResult);
        }
        /// <summary>
        /// Writes every cell of each selected record, tab-separated, one CRLF-terminated line per
        /// record. Example: records (1, x) and (2, y) give "1\tx\r\n2\ty\r\n". Each selected record
        /// is cast to DataRecord.
        /// </summary>
        private static void CopySelectedRecords(XamDataGrid myGrid)
        {
            string selectedRecordsResult = null;
            bool firstCell = true;
            SelectedRecordCollection records = myGrid.SelectedItems.Records;
            foreach (Record record in records)
            {
                DataRecord dataRecord = (DataRecord)record;
                foreach (Cell cell in dataRecord.Cells)
                {
                    // On the very first cell += on a null string yields just the value text, since
                    // null concatenates as empty.
                    if (selectedRecordsResult == null || firstCell == true)
                    {
                        selectedRecordsResult += cell.Value.ToString();
                        firstCell = false;
                    }
                    else
                    {
                        selectedRecordsResult = selectedRecordsResult + "\t" + cell.Value.ToString();
                    }
                }
                // Reset so the next record's first cell gets no leading tab.
                firstCell = true;
                selectedRecordsResult += "\r\n";
            }
            Clipboard.Clear();
            Clipboard.SetText(selectedRecordsResult);
        }
        /// <summary>
        /// Walks all records of the grid, not only selected ones, and writes the selected fields'
        /// values in the field collection's order. Example: fields Name, Qty over two records give
        /// "n1\tq1\r\nn2\tq2\r\n".
        /// </summary>
        private static void CopySelectedFields(XamDataGrid myGrid)
        {
            string selectedFieldsResult = null;
            bool firstCell = true;
            SelectedFieldCollection fields = myGrid.SelectedItems.Fields;
            foreach (Record record in myGrid.Records)
            {
                DataRecord dataRecord = (DataRecord)record;
                foreach (Field field in fields)
                {
                    if (selectedFieldsResult == null || firstCell == true)
                    {
                        selectedFieldsResult += dataRecord.Cells[field].Value.ToString();
                        firstCell = false;
                    }
                    else
                    {
                        selectedFieldsResult = selectedFieldsResult + "\t" + dataRecord.Cells[field].Value.ToString();
                    }
                }
                firstCell = true;
                selectedFieldsResult += "\r\n";
            }
            Clipboard.Clear();
            Clipboard.SetText(selectedFieldsResult);
        }

        #region [ActHideColumns] 隱藏欄位
        private void ActHideColumns(FieldLayout fieldLayout)
        {
            // With no usable HideColumnName, every generated field stays visible.
            if (TypeHelper.IsNullEmpty(HideColumnName)) return;

            //▼找出要隱藏的欄位
            var field = fieldLayout.Fields.Where(f => f.Name.Equals(HideColumnName)).FirstOrDefault();
            // A layout without a field of that name keeps all its columns.
            if (field == null) return;


            //▼設定該欄位以及往後的欄位Visible設定為Collapsed
            foreach (Field f in fieldLayout.Fields.Where(f => f.Index >= field.Index))
            {
                // Collapsed takes the column out of the layout entirely instead of leaving empty
                // space.
                f.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        #endregion
        /// <summary>
        /// The Category attribute groups the property under "Extends" in designer property grids.
        /// </summary>
        [Category("Extends")]
        public System.Data.DataTable DataTable
        {
            get
            {
                return (System.Data.DataTable)GetValue(DataTableProperty);
            }
            set
            {
                SetValue(DataTableProperty, value);
            }
        }
        /// <summary>
        /// Registered without a change callback; changes are handled in the OnPropertyChanged
        /// override below.
        /// </summary>
        public static readonly DependencyProperty DataTableProperty =
            DependencyProperty.Register("DataTable", typeof(System.Data.DataTable), typeof(uDataGrid));
        /// <summary>
        /// The base call comes first so normal dependency-property processing is unaffected. A null
        /// table clears DataSource; otherwise the table's DefaultView is bound, so sorting and
        /// RowFilter set on that view apply to the grid. Setting the same table again raises
        /// nothing, since the property system reports only actual changes.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == DataTableProperty)
            {
                DataTable dt = e.NewValue as DataTable;
                if (dt == null)
                {
                    InitControlsData();
                }
                else
                {
                    DataSource = dt.DefaultView;

                    //▼THS與SQLAccess機制不同，因此SQLAccess不會呼叫改事件
                    RaiseEvent(new RoutedEventArgs(DataSourceChangedEvent, this));
                }
            }
        }
        /// <summary>
        /// Builds a new list on each call by casting every selected item to DataRecord and taking
        /// the Row behind its DataRowView.
        /// </summary>
        public IEnumerable<DataRow> SelectedDataRows
        {
            get
            {
                List<DataRow> rows = new List<DataRow>();
                foreach (ISelectableItem slItem in SelectedItems)
                {
                    var dataRecordView = (DataRecord)slItem;
                    DataRowView selObj = dataRecordView.DataItem as DataRowView;
                    rows.Add(selObj.Row);
                }
                return rows;
            }
        }
        /// <summary>
        /// In SelectRow mode the first selected record supplies the row; in Update mode the active
        /// record does. Either returns null when there is none.
        /// </summary>
        public System.Data.DataRow SelectedDataRow
        {
            get
            {
                if (Mode == emMode.SelectRow)
                {
                    if (SelectedItems.Records.Count < 1) return null;

                    // The record's Index is used as the position in RecordManager.Sorted to reach
                    // its DataItem.
                    var x = RecordManager.Sorted[SelectedItems.Records[0].Index].DataItem;
                    DataRowView dataBoundSelectedRow = x as DataRowView;

                    return dataBoundSelectedRow.Row;
                }
                else
                {
                    if (ActiveRecord == null) return null;

                    var x = RecordManager.Sorted[ActiveRecord.Index].DataItem;
                    DataRowView dataBoundSelectedRow = x as DataRowView;
                    return dataBoundSelectedRow.Row;
                }
            }

        }
        /// <summary>
        /// 目前RecordManager下的記錄
        /// </summary>
        public RecordCollectionBase Current { get { return RecordManager.Current; } }

        #region [Property]
        #region - Mode - 儲存模式
        private emMode _Mode;
        /// <summary>
        /// SelectRow makes cells read-only and a click selects the whole record; Update allows
        /// editing and a click enters edit mode. Both branches overwrite FieldSettings.AllowEdit,
        /// undoing an earlier LockAllFields.
        /// </summary>
        public emMode Mode
        {
            get { return _Mode; }
            set
            {

                _Mode = value;
                if (value == emMode.SelectRow)
                {
                    FieldSettings.AllowEdit = false;
                    FieldSettings.CellClickAction = CellClickAction.SelectRecord;
                }
                else if (value == emMode.Update)
                {
                    FieldSettings.AllowEdit = true;
                    FieldSettings.CellClickAction = CellClickAction.EnterEditModeIfAllowed;
                }
            }
        }
        public enum emMode
        {
            SelectRow,
            Update
        };
        #endregion
        #endregion



        /// <summary>
        /// Only clears the binding; the DataTable property itself is already null when this runs.
        /// </summary>
        private void InitControlsData()
        {
            DataSource = null;
        }






        #region [Method]
        /// <summary>
        /// 鎖定欄位資料編輯性(寫在XAML後台建構式，XAML在DataComplete後才執行PART_XamDataGrid.Records[0].IsSelected = true時無效)
        /// </summary>
        public void LockAllFields(bool bLock = true)
        {
            // Writes the grid-wide AllowEdit, the same setting the Mode setter changes, so the
            // later of the two wins.
            FieldSettings.AllowEdit = !bLock;
        }
        /// <summary>
        /// 鎖定欄位資料編輯性(寫在XAML後台建構式，XAML在DataComplete後才執行PART_XamDataGrid.Records[0].IsSelected = true時無效)
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="bLock"></param>
        public void Lock(string fieldName, bool bLock = true)
        {
            // Queued at Loaded priority so it runs after the current layout and its fields exist.
            // Any exception, such as an unknown field name or no current layout, is swallowed and
            // nothing changes.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new ThreadStart(() =>
            {
                try
                {
                    this.Current.FieldLayout.Fields[fieldName].Settings.AllowEdit = !bLock;
                }
                catch { }




            }));
        }



        /// <summary>
        /// Acts on the field layout of RecordManager.Current, the records currently shown.
        /// </summary>
        public void ClearRecordFilters()
        {
            Current.FieldLayout.RecordFilters.Clear();
        }
        public void AddRecordFilter(RecordFilter recordFilter)
        {
            Current.FieldLayout.RecordFilters.Add(recordFilter);
        }
        /// <summary>
        /// Builds a one-condition filter for the named field and adds it at once. Example:
        /// AddRecordFilter("Qty", 5) keeps records whose Qty equals 5. Unlike Lock, it is not
        /// deferred, so the layout must already exist.
        /// </summary>
        public void AddRecordFilter(string fieldName, object value, global::Infragistics.Windows.Controls.LogicalOperator logicalOperator = global::Infragistics.Windows.Controls.LogicalOperator.And, global::Infragistics.Windows.Controls.ComparisonOperator comparisonOperator = global::Infragistics.Windows.Controls.ComparisonOperator.Equals)
        {
            RecordFilter recordFilter = GetRecordFilter(fieldName, logicalOperator);
            AddCondition(recordFilter, value, comparisonOperator);
            AddRecordFilter(recordFilter);
        }
        /// <summary>
        /// The logical operator is set on the filter's condition group and decides how several
        /// conditions added through AddCondition combine.
        /// </summary>
        public RecordFilter GetRecordFilter(string fieldName, global::Infragistics.Windows.Controls.LogicalOperator logicalOperator = global::Infragistics.Windows.Controls.LogicalOperator.And)
        {
            return new RecordFilter()
            {
                Field = Current.FieldLayout.Fields[fieldName],
                Conditions = { LogicalOperator = logicalOperator }
            };
        }
        public void AddCondition(RecordFilter recordFilter, object value, global::Infragistics.Windows.Controls.ComparisonOperator comparisonOperator = global::Infragistics.Windows.Controls.ComparisonOperator.Equals)
        {
            recordFilter.Conditions.Add(
                new global::Infragistics.Windows.Controls.ComparisonCondition()
                {
                    Operator = comparisonOperator,
                    Value = value
                }
            );
        }
        /// <summary>
        /// Vertical orientation turns AutoFit on; any other orientation turns it off.
        /// </summary>
        public Orientation ViewOrientation
        {
            get { return ViewSettings.Orientation; }
            set
            {
                ViewSettings.Orientation = value;
                AutoFit = value == Orientation.Vertical;
            }
        }
        /// <summary>
        /// 給特定欄位ColumnType
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="ipList"></param>
        public void SetColumnTypeCombo(string fieldName, IpList ipList)
        {
            //▼註解寫在XAML，後台XamComboEditor無法取代
            //▼其他Editors尚有
            //▼CurrencyEditor、EditorWithMask、ImageEditor
            //▼MaskedEditMode、NumericEditor、PasswordEditor
            //▼TextEditor、XamCheckEditor、XamColorEditor
            //▼XamCurrencyEditor、XamDateEditor、XamDateTimeEditor
            //▼XamMaskedEditor、XamMultiColumnComboEditor、XamNumericEditor
            //▼XamTextEditor、XamTimeEditor
            this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new ThreadStart(() =>
                {
                    // Exceptions inside the deferred block are swallowed, so a wrong field name
                    // leaves the column's editor unchanged.
                    try
                    {

                        ComboBoxItemsProvider ipCmbProvider = new ComboBoxItemsProvider();
                        ipCmbProvider.ItemsSource = ipList;
                        ipCmbProvider.DisplayMemberPath = "Display";
                        // Display serves as both the shown text and the stored value, so choosing
                        // an item writes its Display text into the cell.
                        ipCmbProvider.ValuePath = "Display";


                        // The combo's style is based on the application resource "ComboBoxStyle";
                        // if that key is absent the cast yields null and the style has no base.
                        Style comboStyle = new Style(typeof(ComboBox), System.Windows.Application.Current.Resources["ComboBoxStyle"] as Style);

                        Style cmbEditor = new Style(typeof(XamComboEditor));
                        cmbEditor.Setters.Add(new Setter(XamComboEditor.ComboBoxStyleProperty, comboStyle));
                        cmbEditor.Setters.Add(new Setter(XamComboEditor.ItemsProviderProperty, ipCmbProvider));
                        cmbEditor.Setters.Add(new Setter(XamComboEditor.DisplayMemberPathProperty, "Display"));
                        cmbEditor.Setters.Add(new Setter(XamComboEditor.ValuePathProperty, "Display"));

                        Field fieldMT = Current.FieldLayout.Fields[fieldName];
                        // EditorType and EditorStyle are set on that field's own settings, so
                        // other columns keep their editors.
                        fieldMT.Settings.EditorType = typeof(XamComboEditor);
                        fieldMT.Settings.EditorStyle = cmbEditor;
                    }
                    catch { }
                }));
        }



        public void SortSingleColumn(string fieldName, ListSortDirection direction = ListSortDirection.Ascending)
        {
            this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new ThreadStart(() =>
            {
                // Adds a sort description to SortedFields without clearing any already there,
                // deferred to Loaded priority so the layout exists.
                this.Current.FieldLayout.SortedFields.Add(new FieldSortDescription { Direction = direction, FieldName = fieldName });
            }));
        }

        public void SelectedFirstRow()
        {
            // Selects the first top-level record immediately; the grid must already contain
            // records when this is called.
            Records[0].IsSelected = true;
        }
        #endregion



    }
}
