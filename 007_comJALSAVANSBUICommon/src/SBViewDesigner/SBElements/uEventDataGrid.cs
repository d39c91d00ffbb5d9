/*
 * Templated control that wraps a uDataGrid and filters its rows with severity and status
 * checkboxes. The grid is created in the constructor and placed into the template's content area
 * when the template is applied. The checkboxes are found there, and each check or uncheck, like
 * each change of the grid's data source, rebuilds the filters through ActRecordFilter. A filter
 * applies only to a column named by SevertyColumn or StatusColumn, and only if the current table
 * has that column.
 */
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Infragistics.Controls;
using System.Windows;
using System.Windows.Controls;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// Custom DataGridCount User Control
    /// </summary>
    public class uEventDataGrid : Control
    {
        /// <summary>
        /// Template parts looked up in OnApplyTemplate. They stay null until then, and
        /// ActRecordFilter tests the first one for that reason.
        /// </summary>
        private CheckBox PART_Severity_Normal;
        private CheckBox PART_Severity_Warning;
        private CheckBox PART_Severity_Critical;
        private CheckBox PART_Status_Open;
        private CheckBox PART_Status_Close;

        static uEventDataGrid()
        {
            // Points the default style key at this type, so WPF finds the control's template in a
            // style keyed by uEventDataGrid.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(uEventDataGrid), new FrameworkPropertyMetadata(typeof(uEventDataGrid)));
        }

        public uEventDataGrid()
        {
            // The grid exists before any template does, so a data source set early still starts a
            // filter pass, which returns at once until the parts exist.
            PART_DataGrid = new uDataGrid();
            this.PART_DataGrid.DataSourceChanged += (c, e) => ActRecordFilter();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ContentControl area_PART_DataGrid = this.GetTemplateChild("AREA_PART_DataGrid") as ContentControl;
            // The pre-built grid instance is handed to the template's host content control, so it
            // keeps its data when the template is applied again.
            area_PART_DataGrid.Content = PART_DataGrid;

            PART_Severity_Normal            = this.GetTemplateChild("PART_Severity_Normal") as CheckBox;
            PART_Severity_Warning           = this.GetTemplateChild("PART_Severity_Warning") as CheckBox;
            PART_Severity_Critical          = this.GetTemplateChild("PART_Severity_Critical") as CheckBox;
            PART_Status_Open                = this.GetTemplateChild("PART_Status_Open") as CheckBox;
            PART_Status_Close               = this.GetTemplateChild("PART_Status_Close") as CheckBox;

            // Each of the five checkboxes uses this one handler for both check and uncheck,
            // because any change needs both filters rebuilt.
            PART_Severity_Normal.Checked    += severity_CheckedChanged;
            PART_Severity_Normal.Unchecked  += severity_CheckedChanged;
            PART_Severity_Warning.Checked   += severity_CheckedChanged;
            PART_Severity_Warning.Unchecked += severity_CheckedChanged;
            PART_Severity_Critical.Checked  += severity_CheckedChanged;
            PART_Severity_Critical.Unchecked += severity_CheckedChanged;

            PART_Status_Open.Checked        += severity_CheckedChanged;
            PART_Status_Open.Unchecked      += severity_CheckedChanged;
            PART_Status_Close.Checked       += severity_CheckedChanged;
            PART_Status_Close.Unchecked     += severity_CheckedChanged;
        }

        private void severity_CheckedChanged(object sender, RoutedEventArgs e)
        {
            ActRecordFilter();
        }

        /// <summary>
        /// Rebuilds the grid's record filters from the checkboxes. Within each column the checked
        /// values are OR-ed, and the severity and status filters both apply. If the parts are not
        /// yet templated, no filter is built.
        /// </summary>
        private void ActRecordFilter()
        {
            // Before the template is applied the parts are null, and nothing is filtered.
            if (PART_Severity_Normal == null)
            {
                return;
            }
            var layout = PART_DataGrid.Current.FieldLayout;
            if (layout == null)
            {
                return;
            }
            //Clear
            layout.RecordFilters.Clear();
            // Filters are cleared first so each pass starts empty. A column that is unnamed or
            // missing from the current table therefore stays unfiltered.
            if (!TypeHelper.IsNullEmpty(SevertyColumn) && PART_DataGrid.DataTable.Columns.Contains(SevertyColumn))
            {
                //Severity
                var filter = PART_DataGrid.GetRecordFilter(SevertyColumn, Infragistics.Windows.Controls.LogicalOperator.Or);
                // Each checked box adds an Equals condition, and the filter's Or operator combines
                // them. With Normal and Critical checked, a row shows if its severity is Normal or
                // Critical.
                if (PART_Severity_Normal.IsChecked.Value)
                {
                    filter.Conditions.Add(new Infragistics.Windows.Controls.ComparisonCondition()
                    {
                        Operator = Infragistics.Windows.Controls.ComparisonOperator.Equals,
                        Value = "Normal"
                    });
                }
                if (PART_Severity_Warning.IsChecked.Value)
                {
                    filter.Conditions.Add(new Infragistics.Windows.Controls.ComparisonCondition()
                    {
                        Operator = Infragistics.Windows.Controls.ComparisonOperator.Equals,
                        Value = "Warning"
                    });
                }
                if (PART_Severity_Critical.IsChecked.Value)
                {
                    filter.Conditions.Add(new Infragistics.Windows.Controls.ComparisonCondition()
                    {
                        Operator = Infragistics.Windows.Controls.ComparisonOperator.Equals,
                        Value = "Critical"
                    });
                }
                // With no box checked, the only condition matches the literal value _None, so rows
                // with ordinary severities are hidden rather than all shown.
                if (filter.Conditions.Count < 1)
                {
                    filter.Conditions.Add(new Infragistics.Windows.Controls.ComparisonCondition()
                    {
                        Operator = Infragistics.Windows.Controls.ComparisonOperator.Equals,
                        Value = "_None"
                    });
                }
                // The filter is added even when it holds only the _None condition, so an existing
                // column is always constrained in this pass.
                layout.RecordFilters.Add(filter);
            }
            //Status
            if (!TypeHelper.IsNullEmpty(StatusColumn) && PART_DataGrid.DataTable.Columns.Contains(StatusColumn))
            {
                // Status works like severity with the values Open and Close. With both checked
                // both values show, and with one checked only that value shows.
                var filter = PART_DataGrid.GetRecordFilter(StatusColumn, Infragistics.Windows.Controls.LogicalOperator.Or);
                if (PART_Status_Open.IsChecked.Value)
                {
                    filter.Conditions.Add(new Infragistics.Windows.Controls.ComparisonCondition()
                    {
                        Operator = Infragistics.Windows.Controls.ComparisonOperator.Equals,
                        Value = "Open"
                    });
                }
                if (PART_Status_Close.IsChecked.Value)
                {
                    filter.Conditions.Add(new Infragistics.Windows.Controls.ComparisonCondition()
                    {
                        Operator = Infragistics.Windows.Controls.ComparisonOperator.Equals,
                        Value = "Close"
                    });
                }
                if (filter.Conditions.Count < 1)
                {
                    filter.Conditions.Add(new Infragistics.Windows.Controls.ComparisonCondition()
                    {
                        Operator = Infragistics.Windows.Controls.ComparisonOperator.Equals,
                        Value = "_None"
                    });
                }
                layout.RecordFilters.Add(filter);
            }
        }

        /// <summary>
        /// Created in the constructor, which also hooks its DataSourceChanged event to the filter
        /// pass. OnApplyTemplate places whatever instance this property holds into the template.
        /// </summary>
        public uDataGrid PART_DataGrid
        {
            get;
            set;
        }

        /// <summary>
        /// Severty columnname.If is null,not active.
        /// </summary>
        public string SevertyColumn
        {
            // Names the grid column compared with Normal, Warning and Critical. A null or empty
            // name turns severity filtering off.
            get; set;
        }
        /// <summary>
        /// Status columnname,If is null,not active.
        /// </summary>
        public string StatusColumn
        {
            // Names the column compared with Open and Close. A change takes effect at the next
            // filter pass, which a checkbox or data source change starts.
            get; set;
        }

    }
}
