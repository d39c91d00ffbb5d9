/*
 * Acts as the designer-side property object for a uPieChart element. The constructor copies the
 * chart's current slice and legend settings into a private Variables struct. It then binds the
 * chart and legend dependency properties to this object's same-named properties. An edit in the
 * property grid goes through a setter, updates the struct and raises a change notification, which
 * the binding pushes to the chart. When Mode becomes Design, the chart is filled with random
 * sample rows; UpdateData later hands it the worker's real table. ApplyBindings reapplies the base
 * bindings and then this class's own.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Infragistics.Controls;
using com.JALSAVAN.WPF.Controls.UIDesigner.PropertyEditors;
using System.Windows.Controls.WpfPropertyGrid;
using Infragistics.Controls.Charts;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.Framework;
using com.JALSAVAN.WPF.AppCore;
using com.JALSAVAN.WPF.Controls;
using System.ComponentModel;
using System.Windows.Shell;
using Microsoft.Win32;
using System.Data;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SB_PieChart : SB_Portlet, ISBControlDataSet
    {
        #region Variables
        /// <summary>
        /// Backing store for every chart-specific property; being a struct, the single variables
        /// field holds the values directly and the setters write into it in place.
        /// </summary>
        struct Variables
        {
            /**************************************
             * Pie Chart
             ***************************************/
            internal double RadiusFactor;
            internal Visibility LeaderLineVisibility;
            internal LabelsPosition LabelsPosition;
            internal double SliceOpacity;

            internal Visibility LegendVisibility;
            internal uPieChart.emLegendPanelType LegendPanelType;
            internal VerticalAlignment LegendVerticalAlignment;
            internal HorizontalAlignment LegendHorizontalAlignment;
            internal Thickness LegendMargin;
            internal FontSet LegendFontSet;
            internal Brush LegendForeground;
            internal Brush LegendBackground;

            /// <summary>
            /// Seeds each value from the live chart so the first bindings push back what the chart
            /// already shows; left unseeded, the struct defaults would apply, e.g. RadiusFactor 0.0
            /// and LegendForeground null.
            /// </summary>
            public Variables(uPieChart cPieChart)
            {
                // Forces the control template to load before the PART_PieChart and PART_ItemLegend
                // members are read below.
                cPieChart.ApplyTemplate();
                /**************************************
                * Pie Chart
                ***************************************/
                this.RadiusFactor = cPieChart.PART_PieChart.RadiusFactor;
                this.LeaderLineVisibility = cPieChart.PART_PieChart.LeaderLineVisibility;
                this.LabelsPosition = cPieChart.PART_PieChart.LabelsPosition;
                this.SliceOpacity = cPieChart.SliceOpacity;

                this.LegendVisibility = cPieChart.LegendVisibility;
                this.LegendPanelType = cPieChart.LegendPanelType;
                this.LegendVerticalAlignment = cPieChart.LegendVerticalAlignment;
                this.LegendHorizontalAlignment = cPieChart.LegendHorizontalAlignment;
                this.LegendMargin = cPieChart.LegendMargin;
                // A fresh FontSet is filled from the legend's current font, and this same instance
                // later becomes the source of the five font bindings.
                this.LegendFontSet = new FontSet();
                this.LegendFontSet.SetFont(cPieChart.PART_ItemLegend);
                this.LegendForeground = cPieChart.PART_ItemLegend.Foreground;
                this.LegendBackground = cPieChart.PART_ItemLegend.Background;
            }
        }
        #endregion
        #region Declare General Method
        public uPieChart cPieChart;
        private Variables variables;
        #endregion

        #region Initialize & Setting Bindings
        /// <summary>
        /// targetElement must be a uPieChart: the as cast gives null otherwise, and the Variables
        /// constructor then fails on its first member access.
        /// </summary>
        public SB_PieChart(SBBaseControl baseControl, FrameworkElement targetElement, SBPortlet cSBPortlet)
            : base(baseControl, targetElement, cSBPortlet)
        {
            this.cPieChart = targetElement as uPieChart;
            // The struct is filled before ThisApplyBindings, because the bindings take their
            // initial values from the properties it backs.
            variables = new Variables(cPieChart);
            ThisApplyBindings();
            this.ToolName = "Pie Chart OLD";
            // Listens to its own notifications so that a change of Mode can load sample data.
            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(SB_PieChart_PropertyChanged);
            PortletVisible = true;
            ElementDataType = DataManager.DATA_TYPE.PieChart;
        }

        /// <summary>
        /// Runs the base bindings first, then the chart-specific ones; rerunning this is also what
        /// points the font bindings at a newly assigned LegendFontSet.
        /// </summary>
        public override void ApplyBindings()
        {
            base.ApplyBindings();
            ThisApplyBindings();
        }

        /// <summary>
        /// Each path string must match a property name below and the name passed to
        /// NotifyPropertyChanged in its setter; a mismatch leaves that chart property unchanged
        /// after an edit. Radius, leader lines and label position bind on the inner PART_PieChart,
        /// the rest on the wrapper or its legend.
        /// </summary>
        private void ThisApplyBindings()
        {
            /**************************************
             * Pie Chart
             ***************************************/
            DsnBinding.SetBinding(cPieChart.PART_PieChart, PieChartBase.RadiusFactorProperty, this, "RadiusFactor");
            DsnBinding.SetBinding(cPieChart.PART_PieChart, PieChartBase.LeaderLineVisibilityProperty, this, "LeaderLineVisibility");
            DsnBinding.SetBinding(cPieChart.PART_PieChart, PieChartBase.LabelsPositionProperty, this, "LabelsPosition");
            DsnBinding.SetBinding(cPieChart, uPieChart.SliceOpacityProperty, this, "SliceOpacity");
            DsnBinding.SetBinding(cPieChart, uPieChart.LegendVisibilityProperty, this, "LegendVisibility");
            DsnBinding.SetBinding(cPieChart, uPieChart.LegendPanelTypeProperty, this, "LegendPanelType");
            DsnBinding.SetBinding(cPieChart, uPieChart.LegendVerticalAlignmentProperty, this, "LegendVerticalAlignment");
            DsnBinding.SetBinding(cPieChart, uPieChart.LegendHorizontalAlignmentProperty, this, "LegendHorizontalAlignment");
            DsnBinding.SetBinding(cPieChart, uPieChart.LegendMarginProperty, this, "LegendMargin");
            // The font bindings take the FontSet instance held at this moment as their source, not
            // a path, so a FontSet later assigned through LegendFontSet is not picked up until
            // ApplyBindings runs again.
            DsnBinding.SetBinding(cPieChart.PART_ItemLegend, ItemsControl.FontFamilyProperty, LegendFontSet, FontSet.FontFamilyProperty);
            DsnBinding.SetBinding(cPieChart.PART_ItemLegend, ItemsControl.FontSizeProperty, LegendFontSet, FontSet.FontSizeProperty);
            DsnBinding.SetBinding(cPieChart.PART_ItemLegend, ItemsControl.FontStretchProperty, LegendFontSet, FontSet.FontStretchProperty);
            DsnBinding.SetBinding(cPieChart.PART_ItemLegend, ItemsControl.FontStyleProperty, LegendFontSet, FontSet.FontStyleProperty);
            DsnBinding.SetBinding(cPieChart.PART_ItemLegend, ItemsControl.FontWeightProperty, LegendFontSet, FontSet.FontWeightProperty);
            DsnBinding.SetBinding(cPieChart.PART_ItemLegend, ItemsControl.ForegroundProperty, this, "LegendForeground");
            DsnBinding.SetBinding(cPieChart.PART_ItemLegend, ItemsControl.BackgroundProperty, this, "LegendBackground");
        }

        /// <summary>
        /// Only a change of Mode into Design loads sample data; other property names and other
        /// modes are ignored, so leaving Design mode keeps whatever table the chart holds.
        /// </summary>
        private void SB_PieChart_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Mode"))
            {
                if (Mode == DsnElementMode.Design)
                {
                    ActSampleCharting();
                }
            }
        }

        /// <summary>
        /// Gives the designer something to draw before real data exists: five fixed labels, each
        /// with a random value.
        /// </summary>
        private void ActSampleCharting()
        {
            DataTable orgTable = new DataTable();
            orgTable.Columns.Add("Label", typeof(string));
            // Value is a string column, so the integers from Random are stored as text, e.g. 42
            // becomes "42".
            orgTable.Columns.Add("Value", typeof(string));
            // A new Random per call means each entry into Design mode shows different slice sizes.
            Random random = new Random();
            // Next(0, limit) excludes the upper bound, so each value lies from 0 to 99, and 0 is
            // possible.
            int limit = 100;
            DataRow dataRow;
            dataRow = orgTable.NewRow();
            dataRow[0] = "AAA";
            dataRow[1] = random.Next(0, limit);
            orgTable.Rows.Add(dataRow);
            dataRow = orgTable.NewRow();
            dataRow[0] = "BBB";
            dataRow[1] = random.Next(0, limit);
            orgTable.Rows.Add(dataRow);
            dataRow = orgTable.NewRow();
            dataRow[0] = "CCC";
            dataRow[1] = random.Next(0, limit);
            orgTable.Rows.Add(dataRow);
            dataRow = orgTable.NewRow();
            dataRow[0] = "DDD";
            dataRow[1] = random.Next(0, limit);
            orgTable.Rows.Add(dataRow);
            dataRow = orgTable.NewRow();
            dataRow[0] = "EEE";
            dataRow[1] = random.Next(0, limit);
            orgTable.Rows.Add(dataRow);
            // The table is set on the chart before ActCharting is called with the names of its
            // label and value columns.
            this.cPieChart.DataTable = orgTable;
            cPieChart.ActCharting("Label", "Value");
        }


        /// <summary>
        /// Picks the key and value column names from the element's data settings, then hands the
        /// worker's DataTable to the chart.
        /// </summary>
        public override void UpdateData()
        {
            base.UpdateData();
            // A single-column source supplies its own base and data column names; any other source
            // must carry the fixed columns BASE and VALUE.
            if (Data.IsSingleColumn)
            {
                cPieChart.KeyColumn = Data.BaseColumn;
                cPieChart.DataColumn = Data.DataColumn;
            }
            else
            {
                cPieChart.KeyColumn = "BASE";
                cPieChart.DataColumn = "VALUE";
            }
            // Clearing the property first forces a change even when ElementWorkerData returns the
            // same DataTable instance as before, since WPF raises no property change when a
            // dependency property is set to an equal value.
            cPieChart.SetValue(uPieChart.DataTableProperty, null);
            cPieChart.SetValue(uPieChart.DataTableProperty, ElementWorkerData.DataTable);

        }
        #endregion

        #region Property
        #region Declare Style Property
        /// <summary>
        /// Overridden only to attach the pie chart style editor and keep the property browsable;
        /// get and set pass straight through to the base.
        /// </summary>
        [PropertyEditor(typeof(com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.PropertyEditors.ElementStyle.SBPieChart))]
        [Browsable(true)]
        public override string StyleName
        {
            get
            {
                return base.StyleName;
            }
            set
            {
                base.StyleName = value;
            }
        }
        #endregion
        #region Declaration Pie Chart Properties
        #region Category - Settings
        #region RadiusFactor
        /// <summary>
        /// The setter stores the value unchanged and raises the notification that the RadiusFactor
        /// binding on PART_PieChart listens to; every property below follows the same
        /// store-then-notify pattern.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PieChart_RadiusFactor")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyEditor(typeof(SliderEditor))]
        [PropertyOrder(101)]
        [NumberRange(0.00, 1.00, 1.00)]
        public double RadiusFactor
        {
            get
            {
                return variables.RadiusFactor;
            }
            set
            {
                variables.RadiusFactor = value;
                NotifyPropertyChanged("RadiusFactor");
            }
        }
        #endregion
        #region LeaderLineVisibility
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PieChart_LeaderLineVisibility")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(102)]
        public System.Windows.Visibility LeaderLineVisibility
        {
            get
            {
                return variables.LeaderLineVisibility;
            }
            set
            {
                variables.LeaderLineVisibility = value;
                NotifyPropertyChanged("LeaderLineVisibility");
            }
        }
        #endregion
        #region LabelsPosition
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PieChart_LabelsPosition")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(104)]
        public Infragistics.Controls.Charts.LabelsPosition LabelsPosition
        {
            get
            {
                return variables.LabelsPosition;
            }
            set
            {
                variables.LabelsPosition = value;
                NotifyPropertyChanged("LabelsPosition");
            }
        }
        #endregion
        #region SliceOpacity
        /// <summary>
        /// Bound to the uPieChart wrapper itself, not to its inner PART_PieChart like the three
        /// properties above.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PieChart_SliceOpacity")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(110)]
        [PropertyEditor(typeof(SliderEditor))]
        [NumberRange(0.00, 1.00, 1.00)]
        public double SliceOpacity
        {
            get
            {
                return variables.SliceOpacity;
            }
            set
            {
                variables.SliceOpacity = value;
                NotifyPropertyChanged("SliceOpacity");
            }
        }
        #endregion
        #endregion
        #region Category - Settings/Legend
        #region LegendVisibility
        /// <summary>
        /// Legend properties bind to the wrapper, except font and colours, which bind to
        /// PART_ItemLegend.
        /// </summary>
        [PropertyOrder(300)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendVisibility")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        public System.Windows.Visibility LegendVisibility
        {
            get
            {
                return variables.LegendVisibility;
            }
            set
            {
                variables.LegendVisibility = value;
                NotifyPropertyChanged("LegendVisibility");
            }
        }
        #endregion
        #region LegendPanelType
        [PropertyOrder(301)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendPanel")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        public com.JALSAVAN.WPF.Infragistics.Controls.uPieChart.emLegendPanelType LegendPanelType
        {
            get
            {
                return variables.LegendPanelType;
            }
            set
            {
                variables.LegendPanelType = value;
                NotifyPropertyChanged("LegendPanelType");
            }
        }
        #endregion
        #region LegendVerticalAlignment
        [PropertyOrder(302)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendVAlign")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        public System.Windows.VerticalAlignment LegendVerticalAlignment
        {
            get
            {
                return variables.LegendVerticalAlignment;
            }
            set
            {
                variables.LegendVerticalAlignment = value;
                NotifyPropertyChanged("LegendVerticalAlignment");
            }
        }
        #endregion
        #region LegendHorizontalAlignment
        [PropertyOrder(303)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendHAlign")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        public System.Windows.HorizontalAlignment LegendHorizontalAlignment
        {
            get
            {
                return variables.LegendHorizontalAlignment;
            }
            set
            {
                variables.LegendHorizontalAlignment = value;
                NotifyPropertyChanged("LegendHorizontalAlignment");
            }
        }
        #endregion
        #region LegendMargin
        [PropertyOrder(304)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendMargin")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        public System.Windows.Thickness LegendMargin
        {
            get
            {
                return variables.LegendMargin;
            }
            set
            {
                variables.LegendMargin = value;
                NotifyPropertyChanged("LegendMargin");
            }
        }
        #endregion
        #region LegendFontSet
        [PropertyOrder(305)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendFontSize")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        public com.JALSAVAN.WPF.AppCore.Class.FontSet LegendFontSet
        {
            get
            {
                return variables.LegendFontSet;
            }
            // Edits made inside the current FontSet reach the legend directly; a different FontSet
            // assigned here reaches the legend only after ApplyBindings.
            set
            {
                variables.LegendFontSet = value;
                NotifyPropertyChanged("LegendFontSet");
            }
        }
        #endregion
        #region LegendForeground
        /// <summary>
        /// Foreground and background bind by path, so unlike the font settings, a new Brush
        /// assigned here reaches the legend at once.
        /// </summary>
        [PropertyOrder(306)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendFgColor")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        public System.Windows.Media.Brush LegendForeground
        {
            get
            {
                return variables.LegendForeground;
            }
            set
            {
                variables.LegendForeground = value;
                NotifyPropertyChanged("LegendForeground");
            }
        }
        #endregion
        #region LegendBackground
        [PropertyOrder(307)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendBgColor")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        public System.Windows.Media.Brush LegendBackground
        {
            get
            {
                return variables.LegendBackground;
            }
            set
            {
                variables.LegendBackground = value;
                NotifyPropertyChanged("LegendBackground");
            }
        }
        #endregion
        #endregion
        #endregion
        #region Hide Property
        /// <summary>
        /// Marked so the property grid neither shows nor processes these two alignments for this
        /// element; nothing in this class binds them to the chart.
        /// </summary>
        [Browsable(false)]
        [PropertyIgnore(true)]
        public System.Windows.VerticalAlignment VerticalContentAlignment { get; set; }

        [Browsable(false)]
        [PropertyIgnore(true)]
        public System.Windows.HorizontalAlignment HorizontalContentAlignment { get; set; }
        #endregion

        #endregion

        /// <summary>
        /// Returns the root of the application-wide VisualProperty_HasSingleColumn template as a
        /// Visual, building new content on each call. The resource must exist and be a
        /// DataTemplate; otherwise temp is null and LoadContent throws.
        /// </summary>
        public System.Windows.Media.Visual LoadVisualDataProperty()
        {
            DataTemplate temp = Application.Current.Resources["VisualProperty_HasSingleColumn"] as DataTemplate;
            return temp.LoadContent() as Visual;
        }

    }
}
