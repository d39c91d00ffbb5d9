// Stand-in for the Infragistics data grid (Infragistics.Windows.DataPresenter and .Events) that 001, 007 and 012
// touch: a plain control that keeps the record/field model of its DataSource and draws nothing of its own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter.Events;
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

        protected override void InsertItem(int index, Field item)
        {
            base.InsertItem(index, item);
            for (int i = 0; i < Count; i++) this[i].Index = i;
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
        public Collection<RecordFilter> RecordFilters { get; } = new Collection<RecordFilter>();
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
        public SelectedRecordCollection Records { get; } = new SelectedRecordCollection();
        public SelectedCellCollection Cells { get; } = new SelectedCellCollection();
        public SelectedFieldCollection Fields { get; } = new SelectedFieldCollection();

        public IEnumerator<ISelectableItem> GetEnumerator() { return Records.Cast<ISelectableItem>().Concat(Cells).Concat(Fields).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class CellValuePresenter : Control { }

    public class LabelPresenter : Control { }

    public class DataRecordPresenter : Control
    {
        public Record Record { get; set; }
    }

    public class DataRecordCellArea : Control
    {
        public static readonly DependencyProperty BackgroundAlternateProperty = DependencyProperty.Register("BackgroundAlternate", typeof(Brush), typeof(DataRecordCellArea));
    }

    public class XamDataGrid : Control
    {
        private IEnumerable thisDataSource;

        public XamDataGrid()
        {
            RecordManager = new RecordManager();
            SelectedItems = new SelectedItemHolder();
            FieldLayouts = new ObservableCollection<FieldLayout>();
            BuildRecords(new FieldLayout());
        }

        public event EventHandler<FieldLayoutInitializedEventArgs> FieldLayoutInitialized;
        public event EventHandler<SelectedItemsChangedEventArgs> SelectedItemsChanged;
        public event EventHandler<CellUpdatedEventArgs> CellUpdated;

        public bool AutoFit { get; set; }
        public GroupByAreaLocation GroupByAreaLocation { get; set; }
        public FieldSettings FieldSettings { get; } = new FieldSettings();
        public FieldLayoutSettings FieldLayoutSettings { get; } = new FieldLayoutSettings();
        public GridViewSettings ViewSettings { get; } = new GridViewSettings();
        public ObservableCollection<FieldLayout> FieldLayouts { get; }
        public RecordManager RecordManager { get; }
        public RecordCollectionBase Records { get { return RecordManager.Current; } }
        public SelectedItemHolder SelectedItems { get; }
        public Cell ActiveCell { get; set; }
        public Record ActiveRecord { get; set; }

        /// <summary>
        /// Setting the source builds one field layout (fields from the item properties, e.g. a
        /// DataView's columns) and one DataRecord per item.
        /// </summary>
        public IEnumerable DataSource
        {
            get { return thisDataSource; }
            set
            {
                thisDataSource = value;
                FieldLayout layout = new FieldLayout();
                PropertyDescriptorCollection props = value is ITypedList typed ? typed.GetItemProperties(null) : null;
                if (props == null && value != null)
                {
                    object first = value.Cast<object>().FirstOrDefault();
                    if (first != null) props = TypeDescriptor.GetProperties(first);
                }
                if (props != null && FieldLayoutSettings.AutoGenerateFields != false)
                    foreach (PropertyDescriptor pd in props) layout.Fields.Add(new Field { Name = pd.Name });
                BuildRecords(layout);
                if (FieldLayoutInitialized != null) FieldLayoutInitialized(this, new FieldLayoutInitializedEventArgs(layout));
            }
        }

        private void BuildRecords(FieldLayout layout)
        {
            FieldLayouts.Clear();
            FieldLayouts.Add(layout);
            List<Record> records = new List<Record>();
            List<DataRecord> sorted = new List<DataRecord>();
            int i = 0;
            if (thisDataSource != null)
                foreach (object item in thisDataSource)
                {
                    DataRecord record = new DataRecord { Owner = this, Index = i, DataItem = item, DataItemIndex = i };
                    record.Cells = new CellCollection(record, layout);
                    records.Add(record);
                    sorted.Add(record);
                    i++;
                }
            SelectedItems.Records.Clear();
            ActiveRecord = null;
            ActiveCell = null;
            RecordManager.Current = new RecordCollectionBase(records, layout);
            RecordManager.Sorted = sorted;
        }

        internal void OnRecordSelectionChanged(Record record)
        {
            if (record.IsSelected) SelectedItems.Records.Add(record);
            else SelectedItems.Records.Remove(record);
            ActiveRecord = record;
            if (SelectedItemsChanged != null) SelectedItemsChanged(this, new SelectedItemsChangedEventArgs());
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
