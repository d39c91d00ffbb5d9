// Stand-in for the Infragistics data grid (Infragistics.Windows.DataPresenter and .Events) that 001, 007 and 012
// touch: a content control that keeps the record/field model of its DataSource and shows it through WPF's own
// DataGrid, one column per field; the user's selection, current cell, double-click and cell edits come back as
// the records' IsSelected, ActiveRecord/ActiveCell, SelectedItemsChanged and CellUpdated. The record filters
// (Equals conditions) hide the rows that fail them; sorted fields and the horizontal view are kept but not applied.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Selection;

namespace Infragistics.Windows.DataPresenter
{
    public enum CellClickAction { SelectCell, SelectRecord, EnterEditModeIfAllowed }

    public enum RecordSelectorLocation { None }

    public enum GroupByAreaLocation { None }

    public struct FieldLength
    {
        public static readonly FieldLength Auto = new FieldLength();

        public FieldLength(FieldLength length) { this = length; }
    }

    /// <summary>
    /// Of these settings the grid reads AllowEdit, CellValuePresenterStyle, LabelPresenterStyle
    /// (background and foreground only), EditorType and EditorStyle; AllowResize, CellClickAction,
    /// Width and the label text settings are stored but have no effect here, whereas the real grid
    /// applies them.
    /// </summary>
    public class FieldSettings
    {
        public bool? AllowResize { get; set; }
        public bool? AllowEdit { get; set; }
        public CellClickAction? CellClickAction { get; set; }
        public FieldLength? Width { get; set; }
        public TextAlignment? LabelTextAlignment { get; set; }
        public TextTrimming? LabelTextTrimming { get; set; }
        public TextWrapping? LabelTextWrapping { get; set; }
        public Style CellValuePresenterStyle { get; set; }
        public Style LabelPresenterStyle { get; set; }
        public Type EditorType { get; set; }
        public Style EditorStyle { get; set; }
    }

    /// <summary>
    /// AutoGenerateFields, RecordSelectorLocation and AllowDelete are stored but not read here, so
    /// fields are built from the source even when AutoGenerateFields is false, which the real grid
    /// does not do; HighlightAlternateRecords and DataRecordCellAreaStyle take effect only when the
    /// columns are rebuilt.
    /// </summary>
    public class FieldLayoutSettings
    {
        public bool? AutoGenerateFields { get; set; }
        public RecordSelectorLocation? RecordSelectorLocation { get; set; }
        public bool? HighlightAlternateRecords { get; set; }
        public bool? AllowDelete { get; set; }
        public Style DataRecordCellAreaStyle { get; set; }
    }

    public class GridViewSettings
    {
        public Orientation Orientation { get; set; }
    }

    public class Field : ISelectableItem
    {
        public string Name { get; set; }
        public object Tag { get; set; }
        public int Index { get; internal set; }
        public Visibility Visibility { get; set; }
        public FieldSettings Settings { get; } = new FieldSettings();
    }

    public class FieldCollection : Collection<Field>
    {
        public Field this[string name] { get { return this.First(f => f.Name == name); } }

        /// <summary>Called after a field is added (the grid adds its column).</summary>
        internal Action Changed { get; set; }

        /// <summary>
        /// Only insertion is overridden, so removing or replacing a field neither renumbers Index
        /// nor rebuilds the columns here, while the real grid updates its fields and columns.
        /// </summary>
        protected override void InsertItem(int index, Field item)
        {
            base.InsertItem(index, item);
            for (int i = 0; i < Count; i++) this[i].Index = i;
            if (Changed != null) Changed();
        }
    }

    public class FieldSortDescription
    {
        public string FieldName { get; set; }
        public ListSortDirection Direction { get; set; }
    }

    public class RecordFilter
    {
        public Field Field { get; set; }
        public ConditionGroup Conditions { get; } = new ConditionGroup();
    }

    public class FieldLayout
    {
        public FieldCollection Fields { get; } = new FieldCollection();
        public ObservableCollection<RecordFilter> RecordFilters { get; } = new ObservableCollection<RecordFilter>();
        public Collection<FieldSortDescription> SortedFields { get; } = new Collection<FieldSortDescription>();
    }

    public class Record : ISelectableItem
    {
        private bool thisIsSelected;

        internal XamDataGrid Owner { get; set; }
        public int Index { get; internal set; }

        public bool IsSelected
        {
            get { return thisIsSelected; }
            set
            {
                if (thisIsSelected == value) return;
                thisIsSelected = value;
                if (Owner != null) Owner.OnRecordSelectionChanged(this);
            }
        }
    }

    public class DataRecord : Record
    {
        public object DataItem { get; internal set; }
        public int DataItemIndex { get; internal set; }
        public CellCollection Cells { get; internal set; }
    }

    public class Cell : ISelectableItem
    {
        internal Cell(DataRecord record, Field field) { Record = record; Field = field; }

        public DataRecord Record { get; }
        public Field Field { get; }

        public object Value
        {
            get
            {
                PropertyDescriptor pd = TypeDescriptor.GetProperties(Record.DataItem).Find(Field.Name, false);
                return pd == null ? null : pd.GetValue(Record.DataItem);
            }
        }
    }

    public class CellCollection : IEnumerable<Cell>
    {
        private readonly DataRecord thisRecord;
        private readonly FieldLayout thisLayout;

        internal CellCollection(DataRecord record, FieldLayout layout) { thisRecord = record; thisLayout = layout; }

        public Cell this[Field field] { get { return new Cell(thisRecord, field); } }

        public IEnumerator<Cell> GetEnumerator() { return thisLayout.Fields.Select(f => new Cell(thisRecord, f)).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class RecordCollectionBase : ReadOnlyCollection<Record>
    {
        internal RecordCollectionBase(IList<Record> records, FieldLayout layout) : base(records) { FieldLayout = layout; }

        public FieldLayout FieldLayout { get; }
    }

    public class RecordManager
    {
        public RecordCollectionBase Current { get; internal set; }
        public IList<DataRecord> Sorted { get; internal set; }
    }

    public class SelectedRecordCollection : Collection<Record> { }
    public class SelectedCellCollection : Collection<Cell> { }
    public class SelectedFieldCollection : Collection<Field> { }

    public class SelectedItemHolder : IEnumerable<ISelectableItem>
    {
        /// <summary>
        /// Cells and Fields stay empty here, as the grid selects whole rows and fills only Records,
        /// unlike the real grid when cells or fields are selected.
        /// </summary>
        public SelectedRecordCollection Records { get; } = new SelectedRecordCollection();
        public SelectedCellCollection Cells { get; } = new SelectedCellCollection();
        public SelectedFieldCollection Fields { get; } = new SelectedFieldCollection();

        public IEnumerator<ISelectableItem> GetEnumerator() { return Records.Cast<ISelectableItem>().Concat(Cells).Concat(Fields).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class CellValuePresenter : ContentControl { }

    public class LabelPresenter : ContentControl { }

    public class DataRecordPresenter : ContentControl
    {
        public Record Record { get; set; }
    }

    public class DataRecordCellArea : Control
    {
        public static readonly DependencyProperty BackgroundAlternateProperty = DependencyProperty.Register("BackgroundAlternate", typeof(Brush), typeof(DataRecordCellArea));
    }

    /// <summary>
    /// Column of one field. Each cell is a CellValuePresenter (styled by the field settings) inside
    /// a DataRecordPresenter of its record, as the callers look both up from a clicked element.
    /// A check box toggles a bool value at once; other values are edited in a text box, or in a
    /// combo box where the field's EditorStyle gives a ComboBoxItemsProvider.
    /// </summary>
    internal class FieldColumn : DataGridColumn
    {
        private readonly XamDataGrid thisOwner;

        internal FieldColumn(XamDataGrid owner, Field field, PropertyDescriptor descriptor)
        {
            thisOwner = owner;
            Field = field;
            Descriptor = descriptor;
            Header = field.Name;
            // Visibility is read once when the column is built; changing Field.Visibility later
            // does not show or hide the column here, unlike the real grid.
            Visibility = field.Visibility;
            Width = owner.AutoFit ? new DataGridLength(1, DataGridLengthUnitType.Star) : DataGridLength.Auto;
            if (descriptor != null) ClipboardContentBinding = ValueBinding(BindingMode.OneWay);

            Style labelStyle = owner.FieldSettings.LabelPresenterStyle;
            if (labelStyle != null)
            {
                LabelPresenter label = new LabelPresenter { Style = labelStyle };
                // Only the label style's background and foreground reach the header; its other
                // setters and template, which the real label presenter would apply, are dropped.
                HeaderStyle = new Style(typeof(DataGridColumnHeader));
                HeaderStyle.Setters.Add(new Setter(Control.BackgroundProperty, label.Background));
                HeaderStyle.Setters.Add(new Setter(Control.ForegroundProperty, label.Foreground));
            }
        }

        internal Field Field { get; }
        internal PropertyDescriptor Descriptor { get; }

        /// <summary>Read at each edit, as the callers lock and unlock fields after binding.</summary>
        internal bool CanEdit
        {
            get { return Descriptor != null && !Descriptor.IsReadOnly && (Field.Settings.AllowEdit ?? thisOwner.FieldSettings.AllowEdit) != false; }
        }

        private Binding ValueBinding(BindingMode mode)
        {
            return new Binding { Path = new PropertyPath("(0)", Descriptor), Mode = mode, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged };
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            CellValuePresenter presenter = new CellValuePresenter { Focusable = false, Style = Field.Settings.CellValuePresenterStyle ?? thisOwner.FieldSettings.CellValuePresenterStyle };
            if (Descriptor != null && Descriptor.PropertyType == typeof(bool))
            {
                CheckBox check = new CheckBox { Focusable = false, HorizontalAlignment = HorizontalAlignment.Center };
                check.SetBinding(ToggleButton.IsCheckedProperty, ValueBinding(BindingMode.TwoWay));
                check.PreviewMouseLeftButtonDown += (s, e) => e.Handled = !CanEdit;
                check.Click += (s, e) => thisOwner.OnCellUpdated(this, check.DataContext);
                presenter.Content = check;
            }
            else if (Descriptor != null)
            {
                // A transparent background lets a click anywhere in the cell find the presenter.
                TextBlock text = new TextBlock { Background = Brushes.Transparent };
                text.SetBinding(TextBlock.TextProperty, ValueBinding(BindingMode.OneWay));
                presenter.Content = text;
            }
            return new DataRecordPresenter { Focusable = false, Record = thisOwner.RecordOf(dataItem), Content = presenter };
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            Setter provider = Field.Settings.EditorType != typeof(XamComboEditor) || Field.Settings.EditorStyle == null ? null
                : Field.Settings.EditorStyle.Setters.OfType<Setter>().FirstOrDefault(p => p.Property == XamComboEditor.ItemsProviderProperty);
            if (provider != null)
            {
                ComboBoxItemsProvider items = (ComboBoxItemsProvider)provider.Value;
                ComboBox combo = new ComboBox { ItemsSource = items.ItemsSource, DisplayMemberPath = items.DisplayMemberPath, SelectedValuePath = items.ValuePath };
                combo.SetBinding(Selector.SelectedValueProperty, ValueBinding(BindingMode.TwoWay));
                return combo;
            }
            TextBox text = new TextBox();
            text.SetBinding(TextBox.TextProperty, ValueBinding(BindingMode.TwoWay));
            return text;
        }

        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            editingElement.Focus();
            if (editingElement is TextBox text) text.SelectAll();
            return Descriptor.GetValue(editingElement.DataContext);
        }

        protected override void CancelCellEdit(FrameworkElement editingElement, object uneditedValue)
        {
            Descriptor.SetValue(editingElement.DataContext, uneditedValue);
        }
    }

    public class XamDataGrid : ContentControl
    {
        private readonly DataGrid thisGrid;
        private IEnumerable thisDataSource;
        private ListCollectionView thisView;
        private PropertyDescriptorCollection thisProperties;
        private Dictionary<object, DataRecord> thisRecords = new Dictionary<object, DataRecord>();
        private bool thisSyncing;

        public XamDataGrid()
        {
            RecordManager = new RecordManager();
            SelectedItems = new SelectedItemHolder();
            FieldLayouts = new ObservableCollection<FieldLayout>();
            thisGrid = new DataGrid
            {
                AutoGenerateColumns = false,
                CanUserAddRows = false,
                CanUserDeleteRows = false,
                CanUserSortColumns = false,
                SelectionUnit = DataGridSelectionUnit.FullRow,
                HeadersVisibility = DataGridHeadersVisibility.Column
            };
            thisGrid.SelectionChanged += Grid_SelectionChanged;
            thisGrid.CurrentCellChanged += Grid_CurrentCellChanged;
            thisGrid.BeginningEdit += Grid_BeginningEdit;
            thisGrid.CellEditEnding += Grid_CellEditEnding;
            Content = thisGrid;
            BuildRecords(new FieldLayout());
        }

        public event EventHandler<FieldLayoutInitializedEventArgs> FieldLayoutInitialized;
        public event EventHandler<SelectedItemsChangedEventArgs> SelectedItemsChanged;
        public event EventHandler<CellUpdatedEventArgs> CellUpdated;

        public bool AutoFit { get; set; }
        /// <summary>
        /// GroupByAreaLocation and ViewSettings are stored but never read here, so the group-by
        /// area and orientation settings have no effect, unlike the real grid.
        /// </summary>
        public GroupByAreaLocation GroupByAreaLocation { get; set; }
        public FieldSettings FieldSettings { get; } = new FieldSettings();
        public FieldLayoutSettings FieldLayoutSettings { get; } = new FieldLayoutSettings();
        public GridViewSettings ViewSettings { get; } = new GridViewSettings();
        public ObservableCollection<FieldLayout> FieldLayouts { get; }
        public RecordManager RecordManager { get; }
        public RecordCollectionBase Records { get { return RecordManager.Current; } }
        public SelectedItemHolder SelectedItems { get; }
        /// <summary>
        /// Setting ActiveCell or ActiveRecord from code only stores the value here; it does not
        /// move the grid's current cell as the real grid's activation does.
        /// </summary>
        public Cell ActiveCell { get; set; }
        public Record ActiveRecord { get; set; }

        /// <summary>
        /// Setting the source builds one field layout (fields from the item properties, e.g. a
        /// DataView's columns) and one DataRecord per item, then shows the items. Rows added to or
        /// removed from a list source rebuild the records, new columns the whole layout.
        /// </summary>
        public IEnumerable DataSource
        {
            get { return thisDataSource; }
            set
            {
                if (thisDataSource is IBindingList oldList) oldList.ListChanged -= DataSource_ListChanged;
                thisDataSource = value;
                if (value is IBindingList newList) newList.ListChanged += DataSource_ListChanged;
                FieldLayout layout = new FieldLayout();
                // Fields come only from an ITypedList source such as a DataView; a plain list of
                // objects gets no fields and no columns here, while the real grid generates fields
                // from the item type's properties.
                PropertyDescriptorCollection props = value is ITypedList typed ? typed.GetItemProperties(null) : null;
                thisProperties = props;
                if (props != null)
                    foreach (PropertyDescriptor pd in props) layout.Fields.Add(new Field { Name = pd.Name });
                FieldLayout oldLayout = Records.FieldLayout;
                BuildRecords(layout);
                if (FieldLayoutInitialized != null) FieldLayoutInitialized(this, new FieldLayoutInitializedEventArgs(layout));
                layout.Fields.Changed = BuildColumns;
                BuildColumns();
                // The filters of the fields that the new source still has stay in force.
                foreach (RecordFilter filter in oldLayout.RecordFilters)
                {
                    filter.Field = layout.Fields.FirstOrDefault(f => f.Name == filter.Field.Name);
                    if (filter.Field != null) layout.RecordFilters.Add(filter);
                }
                // Only adding or removing whole filters refreshes the rows; conditions added to a
                // filter already in the collection take effect at the next refresh, where the real
                // grid filters again at once.
                layout.RecordFilters.CollectionChanged += (s, e) => ShowRows();
                thisSyncing = true;
                // The view needs an IList source; any other IEnumerable throws an
                // InvalidCastException here, though the real DataSource accepts any enumerable.
                thisView = value == null ? null : new ListCollectionView((IList)value) { Filter = PassesFilters };
                thisGrid.ItemsSource = thisView;
                thisSyncing = false;
            }
        }

        private void BuildRecords(FieldLayout layout)
        {
            FieldLayouts.Clear();
            FieldLayouts.Add(layout);
            List<Record> records = new List<Record>();
            List<DataRecord> sorted = new List<DataRecord>();
            thisRecords = new Dictionary<object, DataRecord>();
            int i = 0;
            if (thisDataSource != null)
                foreach (object item in thisDataSource)
                {
                    DataRecord record = new DataRecord { Owner = this, Index = i, DataItem = item, DataItemIndex = i };
                    record.Cells = new CellCollection(record, layout);
                    records.Add(record);
                    sorted.Add(record);
                    thisRecords[item] = record;
                    i++;
                }
            SelectedItems.Records.Clear();
            ActiveRecord = null;
            ActiveCell = null;
            RecordManager.Current = new RecordCollectionBase(records, layout);
            // Sorted keeps the source order, as SortedFields are not applied here.
            RecordManager.Sorted = sorted;
        }

        private void BuildColumns()
        {
            thisGrid.Columns.Clear();
            foreach (Field field in Records.FieldLayout.Fields)
                thisGrid.Columns.Add(new FieldColumn(this, field, thisProperties == null ? null : thisProperties.Find(field.Name, false)));

            // Row colours come from the cell area style, as the grid elements of a view set them.
            thisGrid.AlternationCount = FieldLayoutSettings.HighlightAlternateRecords == true ? 2 : 0;
            if (FieldLayoutSettings.DataRecordCellAreaStyle == null) return;
            DataRecordCellArea area = new DataRecordCellArea { Style = FieldLayoutSettings.DataRecordCellAreaStyle };
            thisGrid.RowBackground = area.Background;
            thisGrid.AlternatingRowBackground = (Brush)area.GetValue(DataRecordCellArea.BackgroundAlternateProperty);
        }

        internal DataRecord RecordOf(object item)
        {
            DataRecord record;
            return item != null && thisRecords.TryGetValue(item, out record) ? record : null;
        }

        private void DataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
            {
                DataSource = thisDataSource;
            }
            else if (e.ListChangedType != ListChangedType.ItemChanged)
            {
                BuildRecords(Records.FieldLayout);
                ShowRows();
                // The rows the user still has selected stay selected.
                thisSyncing = true;
                foreach (object item in thisGrid.SelectedItems)
                {
                    DataRecord record = RecordOf(item);
                    if (record != null) record.IsSelected = true;
                }
                thisSyncing = false;
            }
        }

        /// <summary>Shows the rows that meet every record filter again, after the filters or the rows changed.</summary>
        private void ShowRows()
        {
            if (thisView == null) return;
            thisGrid.CommitEdit(DataGridEditingUnit.Row, true);
            thisView.Refresh();
        }

        /// <summary>
        /// A row meets a filter when its conditions, joined by the filter's logical operator, hold
        /// for the row's value of the filter's field; a filter without conditions lets every row pass.
        /// </summary>
        private bool PassesFilters(object item)
        {
            return Records.FieldLayout.RecordFilters.All(filter =>
            {
                PropertyDescriptor pd = thisProperties == null ? null : thisProperties.Find(filter.Field.Name, false);
                string value = Convert.ToString(pd == null ? null : pd.GetValue(item));
                // Only Equals conditions can hold: a condition with any other operator never
                // matches, and values are compared as their Convert.ToString text, so 5 and "5"
                // match; the real grid evaluates its other comparison operators too.
                Func<ComparisonCondition, bool> holds = c => c.Operator == ComparisonOperator.Equals && value == Convert.ToString(c.Value);
                return filter.Conditions.Count == 0 || (filter.Conditions.LogicalOperator == LogicalOperator.Or ? filter.Conditions.Any(holds) : filter.Conditions.All(holds));
            });
        }

        internal void OnRecordSelectionChanged(Record record)
        {
            if (record.IsSelected) SelectedItems.Records.Add(record);
            else SelectedItems.Records.Remove(record);
            if (thisSyncing) return;

            // Selected by code: the row is selected on screen as well.
            ActiveRecord = record;
            thisSyncing = true;
            object item = ((DataRecord)record).DataItem;
            if (record.IsSelected) thisGrid.SelectedItems.Add(item);
            else thisGrid.SelectedItems.Remove(item);
            thisSyncing = false;
            if (SelectedItemsChanged != null) SelectedItemsChanged(this, new SelectedItemsChangedEventArgs());
        }

        private void Grid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Editors in the cells (combo boxes) raise the same event; only the rows count.
            if (thisSyncing || e.OriginalSource != thisGrid) return;
            thisSyncing = true;
            foreach (object item in e.RemovedItems)
            {
                DataRecord record = RecordOf(item);
                if (record != null) record.IsSelected = false;
            }
            foreach (object item in e.AddedItems)
            {
                DataRecord record = RecordOf(item);
                if (record != null) record.IsSelected = true;
            }
            thisSyncing = false;
            if (SelectedItemsChanged != null) SelectedItemsChanged(this, new SelectedItemsChangedEventArgs());
        }

        private void Grid_CurrentCellChanged(object sender, EventArgs e)
        {
            DataRecord record = RecordOf(thisGrid.CurrentItem);
            FieldColumn column = thisGrid.CurrentColumn as FieldColumn;
            ActiveRecord = record;
            ActiveCell = record == null || column == null ? null : record.Cells[column.Field];
        }

        private void Grid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Bool cells are toggled by their check box without entering edit mode.
            FieldColumn column = e.Column as FieldColumn;
            e.Cancel = column == null || !column.CanEdit || column.Descriptor.PropertyType == typeof(bool);
        }

        private void Grid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            if (e.EditAction == DataGridEditAction.Commit) OnCellUpdated((FieldColumn)e.Column, e.Row.Item);
        }

        internal void OnCellUpdated(FieldColumn column, object item)
        {
            DataRecord record = RecordOf(item);
            if (record != null && CellUpdated != null) CellUpdated(this, new CellUpdatedEventArgs(record.Cells[column.Field]));
        }
    }
}

namespace Infragistics.Windows.DataPresenter.Events
{
    public class FieldLayoutInitializedEventArgs : EventArgs
    {
        public FieldLayoutInitializedEventArgs(FieldLayout fieldLayout) { FieldLayout = fieldLayout; }
        public FieldLayout FieldLayout { get; }
    }

    public class SelectedItemsChangedEventArgs : EventArgs
    {
    }

    public class CellUpdatedEventArgs : EventArgs
    {
        public CellUpdatedEventArgs(Cell cell) { Cell = cell; }
        public Cell Cell { get; }
        public DataRecord Record { get { return Cell.Record; } }
    }
}
