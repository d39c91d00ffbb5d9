/*
 * Defines a designer element that shows event rows coloured by severity. SBEventDataGrid hosts a
 * uEventDataGrid and exposes an SB_EventDataGrid as its design property and DataContext.
 * SB_EventDataGrid keeps its label and severity brushes in a Variables struct seeded from
 * application resources. Each brush setter writes to that struct and rebuilds the WPF styles,
 * whose bindings read the severity cell and pick brushes through two value converters. Live data
 * comes through UpdateData, which first reads the dataset configuration for the severity, status
 * and event ID columns before binding; entering Design mode shows three fixed sample rows instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.WpfPropertyGrid;
using System.Windows.Data;
using System.Windows.Media;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Infragistics.Controls;
using Infragistics.Windows.DataPresenter;
using DataHelper = com.JALSAVAN.WPF.AppCore.Class.DataHelper;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// SB Event DataGrid
    /// </summary>
    public class SBEventDataGrid : SBBaseControl
    {
        public uEventDataGrid cEventDataGrid;
        SBPortlet cSBPortlet;

        public SB_EventDataGrid DsnPropertyEx
        {
            get { return DsnProperty as SB_EventDataGrid; }
        }

        public SBEventDataGrid()
        {
            this.cEventDataGrid = new uEventDataGrid();
            // Column hiding and base binding target the inner PART_DataGrid, while the property
            // clone takes the outer event grid.
            this.cEventDataGrid.PART_DataGrid.HideColumnName = "CurrentStoredIndex";
            BasePropertyClone(cEventDataGrid);

            this.cSBPortlet = new SBPortlet();
            this.DsnProperty = new SB_EventDataGrid(this, cEventDataGrid, cSBPortlet);
            this.DataContext = this.DsnProperty;

            BasePropertyBinding(cEventDataGrid.PART_DataGrid);
        }
    }

    /// <summary>
    /// SB_EventDataGrid
    /// </summary>
    public class SB_EventDataGrid : SB_Portlet, ISBControlDataSet
    {
        uEventDataGrid cEventDataGrid;
        private Biz.Config.Dataset datasetObj = null;

        /// <summary>
        /// A mutable struct held in a field, so the property setters update its members in place;
        /// its brushes are read from application resources once, when the element is built.
        /// </summary>
        Variables variables;

        public SB_EventDataGrid(SBBaseControl baseControl, uEventDataGrid cEventDataGrid, SBPortlet cSBPortlet)
            : base(baseControl, cEventDataGrid, cSBPortlet)
        {
            this.cEventDataGrid = cEventDataGrid;

            this.variables = new Variables(cEventDataGrid.PART_DataGrid);

            this.ToolName = "EventDataGrid";

            this.PropertyChanged += DsnPropertyEx_PropertyChanged;
            this.PortletVisible = true;

            this.ElementDataType = DataManager.DATA_TYPE.General;
        }

        void DsnPropertyEx_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Entering Design mode replaces live data with fixed sample rows so severity colours can
            // be previewed.
            if (e.PropertyName.Equals("Mode") && Mode == DsnElementMode.Design)
            {
                ActSampleBinding();
            }
        }


        #region Common Method
        /// <summary>
        /// After the base update, the first call (the grid's DataTable is not yet bound) applies
        /// the dataset's column settings and styles, then binds the grid one-way to
        /// ElementWorkerData.DataTable. Later calls skip the styling and only refresh the table.
        /// </summary>
        public override void UpdateData()
        {
            base.UpdateData();

            if (false == System.Windows.Data.BindingOperations.IsDataBound(cEventDataGrid.PART_DataGrid, uDataGrid.DataTableProperty))
            {
                SetEventDataStyle(this.ElementWorkerData.DataTable, this.Data.DatasetID);

                cEventDataGrid.PART_DataGrid.SetBinding(uDataGrid.DataTableProperty, new Binding("DataTable") { Source = this.ElementWorkerData, Mode = BindingMode.OneWay });
            }
            else
            {
                // Setting null first forces a change even when ElementWorkerData still holds the
                // same DataTable instance, since a dependency property ignores a value equal to
                // its current one; SetCurrentValue leaves the existing binding in place.
                cEventDataGrid.PART_DataGrid.SetCurrentValue(uDataGrid.DataTableProperty, null);
                cEventDataGrid.PART_DataGrid.SetCurrentValue(uDataGrid.DataTableProperty, this.ElementWorkerData.DataTable);
            }
        }

        /// <summary>
        /// Reads the dataset's DataColumns mapping, which names the real columns that play the
        /// Severity, Status and EventID roles. If no dataset config matches datasetID, or
        /// DataColumns is absent, nothing is restyled.
        /// </summary>
        public void SetEventDataStyle(DataTable dt, string datasetID)
        {
            Biz.Config.Dataset dataset = SBDataContext.GetConfig(SB.Common.CodeLib.CONFIG_TYPE.Dataset, datasetID) as Biz.Config.Dataset;
            if (dataset == null)
            {
                return;
            }

            datasetObj = dataset;

            Biz.Config.PropertyCollection dataColumns = dataset.Properties.Get("DataColumns") as Biz.Config.PropertyCollection;
            if (dataColumns != null)
            {
                if (dataColumns.ContainsKey("Severity"))
                {
                    // Severity must be set before ChangedCellStyle because the cell bindings embed
                    // its name: a mapping to "Level" gives the path "Cells[Level].Value". A
                    // missing key keeps the previous column name.
                    cEventDataGrid.SevertyColumn = (dataColumns["Severity"] as Biz.Config.PropertyItem.IProperty).Value as string;
                }
                if (dataColumns.ContainsKey("Status"))
                {
                    cEventDataGrid.StatusColumn = (dataColumns["Status"] as Biz.Config.PropertyItem.IProperty).Value as string;
                }

                // Set Event DataGrid specific styles
                ChangedLabelStyle();
                ChangedCellStyle();

                if (dataColumns.ContainsKey("EventID"))
                {
                    string eventId = (dataColumns["EventID"] as Biz.Config.PropertyItem.IProperty).Value as string;
                    // move the event ID column to the end.
                    if (dt != null && dt.Columns.Contains(eventId))
                    {
                        // With columns EventID, Time and Msg the ordinal becomes 2, giving Time,
                        // Msg, EventID; this changes the table that was passed in, which
                        // UpdateData then binds.
                        dt.Columns[eventId].SetOrdinal(dt.Columns.Count - 1);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Sample rows: one Critical, one Warning and one Normal, with fixed machine names and
        /// messages, the current time as text, and a Status from 0 to 99 drawn with a fixed seed.
        /// StatusColumn is left as it was.
        /// </summary>
        private void ActSampleBinding()
        {
            // SampleData
            DataTable dt = new DataTable();
            dt.Columns.Add(DataHelper.MkColumn("FirstOccuredTime", DataHelper.emDataType.String, null));
            dt.Columns.Add(DataHelper.MkColumn("MachineName", DataHelper.emDataType.String, null));
            dt.Columns.Add(DataHelper.MkColumn("Severity", DataHelper.emDataType.String, null));
            dt.Columns.Add(DataHelper.MkColumn("Status", DataHelper.emDataType.Int32, null));
            dt.Columns.Add(DataHelper.MkColumn("EventMsg", DataHelper.emDataType.String, null));
            
            
            var random = new Random(123);
            for (int idx = 0; idx < 3; idx++)
            {
                var row = dt.NewRow();
                if (idx == 0)
                {
                    row[0] = DateTime.Now.ToString();
                    row[1] = "Machine A";
                    row[2] = "Critical";
                    row[3] = random.Next(0, 100);
                    row[4] = "Message A";
                    
                }
                else if (idx == 1)
                {
                    row[0] = DateTime.Now.ToString();
                    row[1] = "Machine B";
                    row[2] = "Warning";
                    row[3] = random.Next(0, 100);
                    row[4] = "Message B";
                }
                else
                {
                    row[0] = DateTime.Now.ToString();
                    row[1] = "Machine C";
                    row[2] = "Normal";
                    row[3] = random.Next(0, 100);
                    row[4] = "Message C";
                }
                dt.Rows.Add(row);
            }


            // Setter Label Style
            cEventDataGrid.PART_DataGrid.DataTable = dt;
            cEventDataGrid.SevertyColumn = "Severity";
            // Restyling after SevertyColumn is set points the bindings at the sample's Severity
            // column.
            this.ChangedLabelStyle();
            this.ChangedCellStyle();
        }

        #region Styles
        /// <summary>
        /// Builds a new Style based on the application's LabelPresenter style, so only the
        /// background and foreground change; a Style in use is sealed in WPF, so each brush change
        /// needs a fresh one.
        /// </summary>
        private void ChangedLabelStyle()
        {
            Style labelStyle = new Style(typeof(LabelPresenter), Application.Current.Resources[typeof(LabelPresenter)] as Style);
            labelStyle.Setters.Add(new Setter(Control.BackgroundProperty, LabelBackground));
            labelStyle.Setters.Add(new Setter(Control.ForegroundProperty, LabelForeground));

            cEventDataGrid.PART_DataGrid.FieldSettings.LabelPresenterStyle = labelStyle;
        }

        /// <summary>
        /// Copies the current brushes into new dictionaries used as converter parameters, so each
        /// call captures the brushes of that moment; this is why every severity setter calls it
        /// again.
        /// </summary>
        private void ChangedCellStyle()
        {
            // Background
            Dictionary<string, Brush> backgroundBrushes = new Dictionary<string, Brush>();
            backgroundBrushes.Add("CellBackground", variables.CellBackground);
            backgroundBrushes.Add("SeverityCriticalBackground", variables.SeverityCriticalBackground);
            backgroundBrushes.Add("SeverityWarningBackground", variables.SeverityWarningBackground);
            backgroundBrushes.Add("SeverityNormalBackground", variables.SeverityNormalBackground);

            // Foreground
            Dictionary<string, Brush> foregroundBrushes = new Dictionary<string, Brush>();
            foregroundBrushes.Add("CellForeground", variables.CellForeground);
            foregroundBrushes.Add("SeverityCriticalForeground", variables.SeverityCriticalForeground);
            foregroundBrushes.Add("SeverityWarningForeground", variables.SeverityWarningForeground);
            foregroundBrushes.Add("SeverityNormalForeground", variables.SeverityNormalForeground);


            Style cellAreaAlternateStyle = new Style(typeof(DataRecordCellArea), Application.Current.Resources[typeof(DataRecordCellArea)] as Style);

            // A record's whole cell area takes its background from that record's severity cell,
            // resolved against its DataContext and passed through
            // ConvEventDataGridBackgroundBrushConverter with the background dictionary.
            cellAreaAlternateStyle.Setters.Add(new Setter(Control.BackgroundProperty, new Binding() { Path = new PropertyPath(string.Format("Cells[{0}].Value", cEventDataGrid.SevertyColumn)), Converter = new ConvEventDataGridBackgroundBrushConverter(), ConverterParameter = backgroundBrushes }));
            // Clears the alternate-row background in this style.
            cellAreaAlternateStyle.Setters.Add(new Setter(DataRecordCellArea.BackgroundAlternateProperty, null));
            cellAreaAlternateStyle.Setters.Add(new Setter(Control.ForegroundProperty, new Binding() { Path = new PropertyPath(string.Format("Cells[{0}].Value", cEventDataGrid.SevertyColumn)), Converter = new ConvEventDataGridForegroundBrushConverter(), ConverterParameter = foregroundBrushes }));

            cEventDataGrid.PART_DataGrid.FieldLayoutSettings.DataRecordCellAreaStyle = cellAreaAlternateStyle;

            // Cell value foreground by severity
            Style cellValueStyle = new Style(typeof(CellValuePresenter), Application.Current.Resources[typeof(CellValuePresenter)] as Style);

            // The same severity-based foreground is set on each cell value presenter as well.
            cellValueStyle.Setters.Add(new Setter(Control.ForegroundProperty, new Binding() { Path = new PropertyPath(string.Format("Cells[{0}].Value", cEventDataGrid.SevertyColumn)), Converter = new ConvEventDataGridForegroundBrushConverter(), ConverterParameter = foregroundBrushes }));
            cEventDataGrid.PART_DataGrid.FieldSettings.CellValuePresenterStyle = cellValueStyle;
        }
        #endregion


        #region Property
        /// <summary>
        /// Overridden only to attach the SBDataGrid element-style editor for the property grid; get
        /// and set pass straight to the base.
        /// </summary>
        [Browsable(true)]
        [PropertyEditor(typeof(Class.PropertyEditors.ElementStyle.SBDataGrid))]
        public override string StyleName
        {
            get { return base.StyleName; }
            set { base.StyleName = value; }
        }
        
         
        /// <summary>
        /// Each brush property stores its value in variables, raises PropertyChanged and rebuilds a
        /// style: the label brushes rebuild the label style and the severity brushes the cell
        /// styles. PropertyOrder puts the title brushes at 100–101 and the severity brushes at
        /// 201–206.
        /// </summary>
        [DisplayName("TitleBackground")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Brushes")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataGrid_TitleBgColor")]
        [PropertyOrder(100)]
        public Brush LabelBackground
        {
            get { return variables.LabelBackground; }
            set
            {
                variables.LabelBackground = value;
                NotifyPropertyChanged("LabelBackground");
                ChangedLabelStyle();
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Brushes")]
        [DisplayName("TitleForeground")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataGrid_TitleFgColor")]
        [PropertyOrder(101)]
        public Brush LabelForeground
        {
            get { return variables.LabelForeground; }
            set
            {
                variables.LabelForeground = value;
                NotifyPropertyChanged("LabelForeground");
                ChangedLabelStyle();
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Brushes")]
        [PropertyOrder(201)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_EventGrid_SeverityCriticalBgColor")]
        public Brush SeverityCriticalBackground
        {
            get { return variables.SeverityCriticalBackground; }
            set
            {
                variables.SeverityCriticalBackground = value;
                NotifyPropertyChanged("SeverityCriticalBackground");
                ChangedCellStyle();

            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Brushes")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_EventGrid_SeverityCriticalFgColor")]
        [PropertyOrder(202)]
        public Brush SeverityCriticalForeground
        {
            get { return variables.SeverityCriticalForeground; }
            set
            {
                variables.SeverityCriticalForeground = value;
                NotifyPropertyChanged("SeverityCriticalForeground");
                ChangedCellStyle();

            }
        }

        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_EventGrid_SeverityWarningBgColor")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Brushes")]
        [PropertyOrder(203)]
        public Brush SeverityWarningBackground
        {
            get { return variables.SeverityWarningBackground; }
            set
            {
                variables.SeverityWarningBackground = value;
                NotifyPropertyChanged("SeverityWarningBackground");
                ChangedCellStyle();

            }
        }

        [PropertyOrder(204)]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Brushes")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_EventGrid_SeverityWarningFgColor")]
        public Brush SeverityWarningForeground
        {
            get { return variables.SeverityWarningForeground; }
            set
            {
                variables.SeverityWarningForeground = value;
                NotifyPropertyChanged("SeverityWarningForeground");
                ChangedCellStyle();

            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Brushes")]
        [PropertyOrder(205)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_EventGrid_SeverityNormalBgColor")]
        public Brush SeverityNormalBackground
        {
            get { return variables.SeverityNormalBackground; }
            set
            {
                variables.SeverityNormalBackground = value;
                NotifyPropertyChanged("SeverityNormalBackground");
                ChangedCellStyle();

            }
        }

        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_EventGrid_SeverityNormalFgColor")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Brushes")]
        [PropertyOrder(206)]
        public Brush SeverityNormalForeground
        {
            get { return variables.SeverityNormalForeground; }
            set
            {
                variables.SeverityNormalForeground = value;
                NotifyPropertyChanged("SeverityNormalForeground");
                ChangedCellStyle();

            }
        }

        /// <summary>
        /// Hidden from the property grid; they only hold a value and nothing in this class applies
        /// them to the grid.
        /// </summary>
        [Browsable(false)]
        [PropertyIgnore(true)]
        public Brush Foreground { get; set; }
        [PropertyIgnore(true)]
        [Browsable(false)]
        public VerticalAlignment VerticalContentAlignment { get; set; }
        [PropertyIgnore(true)]
        [Browsable(false)]
        public HorizontalAlignment HorizontalContentAlignment { get; set; }

        #endregion

        /// <summary>
        /// Returns null: this element builds no visual for its data properties.
        /// </summary>
        public Visual LoadVisualDataProperty()
        {
            return null;
        }

        /// <summary>
        /// Holds every brush the styles use. The cell brushes have no public property and keep the
        /// values from the application's DataRecordCellArea style. The severity brushes come from
        /// the BrushEvent resource keys; a missing or non-Brush resource gives null.
        /// </summary>
        struct Variables
        {
            public Brush LabelBackground;
            public Brush LabelForeground;

            public Brush CellBackground;
            public Brush CellForeground;

            public Brush SeverityCriticalBackground;
            public Brush SeverityCriticalForeground;

            public Brush SeverityWarningBackground;
            public Brush SeverityWarningForeground;

            public Brush SeverityNormalBackground;
            public Brush SeverityNormalForeground;

            /// <summary>
            /// The application must define implicit styles for LabelPresenter and
            /// DataRecordCellArea, since GetSetterValue walks a style's setters with no null check.
            /// </summary>
            public Variables(uDataGrid cDataGrid)
            {
                // Label
                Style labelStyle = Application.Current.Resources[typeof(LabelPresenter)] as Style;
                this.LabelBackground = GetSetterValue(labelStyle, "Background") as Brush;
                this.LabelForeground = GetSetterValue(labelStyle, "Foreground") as Brush;

                // Cell
                Style cellAreaAlternateStyle = Application.Current.Resources[typeof(DataRecordCellArea)] as Style;
                this.CellBackground = GetSetterValue(cellAreaAlternateStyle, "Background") as Brush;
                this.CellForeground = GetSetterValue(cellAreaAlternateStyle, "Foreground") as Brush;

                // TVT Severity
                this.SeverityCriticalBackground = Application.Current.Resources["BrushEventCritical"] as Brush;
                this.SeverityCriticalForeground = Application.Current.Resources["BrushEventCriticalF"] as Brush;

                this.SeverityWarningBackground = Application.Current.Resources["BrushEventWarning"] as Brush;
                this.SeverityWarningForeground = Application.Current.Resources["BrushEventWarningF"] as Brush;

                this.SeverityNormalBackground = Application.Current.Resources["BrushEventNormal"] as Brush;
                this.SeverityNormalForeground = Application.Current.Resources["BrushEventNormalF"] as Brush;
            }

            /// <summary>
            /// Returns the value of the first setter whose property name matches, whatever its
            /// owner type. A DynamicResourceExtension is resolved by looking up its key in the
            /// application resources at this moment, so later resource changes are not followed. If
            /// no setter matches, the result is null.
            /// </summary>
            static object GetSetterValue(Style style, string propertyName)
            {
                foreach (Setter setter in style.Setters)
                {
                    if (setter.Property.Name.Equals(propertyName))
                    {
                        if (setter.Value is DynamicResourceExtension)
                        {
                            DynamicResourceExtension resource = setter.Value as DynamicResourceExtension;
                            return Application.Current.Resources[resource.ResourceKey];
                        }
                        else
                        {
                            return setter.Value;
                        }
                    }
                }

                return null;
            }
        }
    }
}
