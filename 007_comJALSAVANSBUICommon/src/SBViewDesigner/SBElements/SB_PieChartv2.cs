/*
 * Wraps a DevExpress-based pie chart control as an element of the view designer. Each chart and
 * legend setting lives in a private Variables struct and is shown as a property-grid property that
 * raises a change notification. ThisApplyBindings binds each of these properties onto the matching
 * chart property through DsnBinding, and ApplyBindings repeats that after the base class binds. In
 * Design mode the chart draws five rows of random sample data. At run time, UpdateData binds the
 * chart's DataTable to the element's worker data once, and later calls only ask the chart to
 * refresh.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

using System.Windows.Controls.WpfPropertyGrid;

using com.JALSAVAN.WPF.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using static com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.PropertyEditors;
using com.JALSAVAN.WPF.DevExpress.Controls;

using DevExpress.Xpf.Charts;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SB_PieChartv2 : SB_Portlet, ISBControlDataSet
    {
        #region Ref

        /// <summary>
        /// Holds the constructor's targetElement cast to uChartControl. The cast yields null if the
        /// element is of another type, and the Variables constructor then cannot read from it.
        /// </summary>
        public com.JALSAVAN.WPF.DevExpress.Controls.uChartControl cChart;

        #endregion

        #region Const & Variables

        /// <summary>
        /// Backing store for every setting property. It is assigned once in the constructor, and
        /// afterwards the setters change it field by field.
        /// </summary>
        Variables variables;

        #endregion

        #region Creator

        /// <summary>
        /// Order matters here. Variables must be built from the chart before ThisApplyBindings
        /// runs, so the first bindings already read the defaults, including the chart's own
        /// DefaultSeriesSettings.
        /// </summary>
        public SB_PieChartv2(SBBaseControl baseControl, FrameworkElement targetElement, SBPortlet cSBPortlet)
            : base(baseControl, targetElement, cSBPortlet)
        {
            cChart = targetElement as com.JALSAVAN.WPF.DevExpress.Controls.uChartControl;

            variables = new Variables(cChart);
            ThisApplyBindings();

            ToolName = "Pie Chart";

            // The defaults are written straight into the struct, so no change handler runs for
            // them. The sample chart is drawn only when Mode later reports Design.
            PropertyChanged += new PropertyChangedEventHandler(SB_PieChartv2_PropertyChanged);

            this.PortletVisible = true;
            this.ElementDataType = DataManager.DATA_TYPE.PieChart;
        }

        #endregion

        #region Interface

        /// <summary>
        /// Re-applies this element's chart bindings after the base class's own, so rebinding the
        /// element also restores every chart and legend setting.
        /// </summary>
        public override void ApplyBindings()
        {
            base.ApplyBindings();

            ThisApplyBindings();
        }

        #endregion

        #region Functions

        /// <summary>
        /// Each binding ties a chart dependency property to a property on this element by its path
        /// name. Adding a setting therefore takes a Variables field, a notifying property with that
        /// exact name, and a line here.
        /// </summary>
        private void ThisApplyBindings()
        {
            DsnBinding.SetBinding(cChart, uChartControl.ChartAnimationProperty, this, "ChartAnimation");
            DsnBinding.SetBinding(cChart, uChartControl.BackgroundProperty, this, "ChartBackground");
            DsnBinding.SetBinding(cChart, uChartControl.BorderBrushProperty, this, "ChartBorderBrush");
            DsnBinding.SetBinding(cChart, uChartControl.BorderThicknessProperty, this, "ChartBorderThickness");
            DsnBinding.SetBinding(cChart, uChartControl.PaddingProperty, this, "ChartPadding");
            DsnBinding.SetBinding(cChart, uChartControl.PlotAreaBorderProperty, this, "PlotAreaBorder");
            DsnBinding.SetBinding(cChart, uChartControl.PlotAreaBackgroundProperty, this, "PlotAreaBackground");
            DsnBinding.SetBinding(cChart, uChartControl.ChartPaletteProperty, this, "ChartPalette");
            DsnBinding.SetBinding(cChart, uChartControl.DefaultSeriesSettingsProperty, this, "DefaultSeriesSettings");


            DsnBinding.SetBinding(cChart, uChartControl.LegendVisibilityProperty, this, "LegendVisibility");
            DsnBinding.SetBinding(cChart, uChartControl.LegendHorizontalPositionProperty, this, "LegendHorizontalPosition");
            DsnBinding.SetBinding(cChart, uChartControl.LegendVerticalPositionProperty, this, "LegendVerticalPosition");
            DsnBinding.SetBinding(cChart, uChartControl.LegendOrientationProperty, this, "LegendOrientation");
            DsnBinding.SetBinding(cChart, uChartControl.LegendForegroundProperty, this, "LegendForeground");
            DsnBinding.SetBinding(cChart, uChartControl.LegendBackgroundProperty, this, "LegendBackground");
            DsnBinding.SetBinding(cChart, uChartControl.LegendBorderBrushProperty, this, "LegendBorderBrush");
            DsnBinding.SetBinding(cChart, uChartControl.LegendBorderThicknessProperty, this, "LegendBorderThickness");
            DsnBinding.SetBinding(cChart, uChartControl.LegendUseCheckBoxesProperty, this, "LegendUseCheckBoxes");
            DsnBinding.SetBinding(cChart, uChartControl.LegendPaddingProperty, this, "LegendPadding");
            DsnBinding.SetBinding(cChart, uChartControl.LegendIndentFromDiagramProperty, this, "LegendIndentFromDiagram");
        }

        /// <summary>
        /// Switching into Design mode draws random sample data. A change to series settings
        /// redraws only after the chart is loaded. A palette change is pushed directly to the chart
        /// instead of waiting for a redraw.
        /// </summary>
        void SB_PieChartv2_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Mode"))
            {
                // Only entering Design mode draws the sample. Switching to any other mode leaves
                // whatever the chart currently shows.
                if (this.Mode == DsnElementMode.Design)
                {
                    ActSampleCharting();
                }
            }
            else if (e.PropertyName.Equals("DefaultSeriesSettings"))
            {
                // The IsLoaded check keeps series-setting changes from redrawing before the chart
                // control has loaded.
                if (this.Mode == DsnElementMode.Design && ((uChartControl)TargetElement).IsLoaded)
                {
                    ActSampleCharting();
                }
            }
            else if (e.PropertyName.Equals("ChartPalette"))
            {
                cChart.SetChartPalette(ChartPalette);
            }
        }

        /// <summary>
        /// Builds a Label/Value table with five fixed labels and random values from 0 to 99, since
        /// Random.Next excludes its upper bound. The values are stored as text because the Value
        /// column is typed string. Each call draws new numbers, so repeated redraws look different.
        /// </summary>
        private void ActSampleCharting()
        {
            // The design flag and the SetAnimationEnable(false) call come before the table is
            // assigned, so the sample is charted with animation turned off whatever ChartAnimation
            // holds.
            cChart.isDesign = true;

            cChart.SetAnimationEnable(false);

            DataTable dt = new DataTable();
            dt.Columns.Add("Label", typeof(string));
            dt.Columns.Add("Value", typeof(string));

            System.Random rnd = new Random();

            int max = 100;

            DataRow dtRow = dt.NewRow();
            dtRow[0] = "AAA";
            dtRow[1] = rnd.Next(0, max);
            dt.Rows.Add(dtRow);

            DataRow dtRow2 = dt.NewRow();
            dtRow2[0] = "BBB";
            dtRow2[1] = rnd.Next(0, max);
            dt.Rows.Add(dtRow2);

            DataRow dtRow3 = dt.NewRow();
            dtRow3[0] = "CCC";
            dtRow3[1] = rnd.Next(0, max);
            dt.Rows.Add(dtRow3);

            DataRow dtRow4 = dt.NewRow();
            dtRow4[0] = "DDD";
            dtRow4[1] = rnd.Next(0, max);
            dt.Rows.Add(dtRow4);

            DataRow dtRow5 = dt.NewRow();
            dtRow5[0] = "EEE";
            dtRow5[1] = rnd.Next(0, max);
            dt.Rows.Add(dtRow5);

            cChart.DataTable = dt;

            // Passes the name of the label column created above.
            cChart.ActCharting("Label");
        }

        /// <summary>
        /// On the first call the chart has no DataTable binding yet. It gets a binding to
        /// ElementWorkerData.DataTable and is charted once, keyed on Data.BaseColumn for
        /// single-column data and on "BASE" otherwise. Later calls find the binding already in
        /// place and only call cChart.UpdateData.
        /// </summary>
        public override void UpdateData()
        {
            base.UpdateData();

            if (!BindingOperations.IsDataBound(cChart, uChartControl.DataTableProperty))
            {
                // One-way, so the chart reads the worker's table but never writes it back.
                cChart.SetBinding(uChartControl.DataTableProperty, new Binding { Path = new PropertyPath("DataTable"), Mode = BindingMode.OneWay, Source = ElementWorkerData });

                if (Data.IsSingleColumn)
                {
                    cChart.ActCharting(Data.BaseColumn);
                }
                else
                {
                    cChart.ActCharting("BASE");
                }
            }
            else
            {
                cChart.UpdateData();
            }
        }

        #endregion

        #region Properties

        #region Style

        /// <summary>
        /// Overridden to attach the pie-chart style editor and keep the property browsable. The
        /// value is still stored by the base class.
        /// </summary>
        [PropertyEditor(typeof(Class.PropertyEditors.ElementStyle.SBPieChartv2))]
        [Browsable(true)]
        public override string StyleName
        {
            get { return base.StyleName; }
            set { base.StyleName = value; }
        }

        #endregion

        #region Setting
        /// <summary>
        /// The default is taken from the chart itself. The property grid shows it as an expandable
        /// object edited through ProperiesSettings. Changing it in Design mode redraws the sample
        /// once the chart is loaded.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_DefaultSeriesSettings")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(202)]
        [PropertyEditor(typeof(ProperiesSettings))]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public com.JALSAVAN.WPF.DevExpress.Controls.SeriesSettings DefaultSeriesSettings
        {
            get { return variables.DefaultSeriesSettings; }
            set
            {
                variables.DefaultSeriesSettings = value;
                NotifyPropertyChanged("DefaultSeriesSettings");
            }
        }

        /// <summary>
        /// Defaults to null, like every brush setting except LegendForeground.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartBackground")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(203)]
        public Brush ChartBackground
        {
            get { return variables.ChartBackground; }
            set
            {
                variables.ChartBackground = value;
                NotifyPropertyChanged("ChartBackground");
            }
        }

        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartBorderBrush")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(204)]
        public Brush ChartBorderBrush
        {
            get { return variables.ChartBorderBrush; }
            set
            {
                variables.ChartBorderBrush = value;
                NotifyPropertyChanged("ChartBorderBrush");
            }
        }

        /// <summary>
        /// The validation string limits each side to 0 through 4095. The default is 0 on all sides.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartBorderThickness")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(205)]
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        public System.Windows.Thickness ChartBorderThickness
        {
            get { return variables.ChartBorderThickness; }
            set
            {
                variables.ChartBorderThickness = value;
                NotifyPropertyChanged("ChartBorderThickness");
            }
        }

        /// <summary>
        /// Uses the same 0 to 4095 range as the border thickness and defaults to 10 on every side.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartPadding")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(206)]
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        public System.Windows.Thickness ChartPadding
        {
            get { return variables.ChartPadding; }
            set
            {
                variables.ChartPadding = value;
                NotifyPropertyChanged("ChartPadding");
            }
        }

        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_PlotAreaBorder")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(207)]
        public Brush PlotAreaBorder
        {
            get { return variables.PlotAreaBorder; }
            set
            {
                variables.PlotAreaBorder = value;
                NotifyPropertyChanged("PlotAreaBorder");
            }
        }

        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_PlotAreaBackground")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(208)]
        public Brush PlotAreaBackground
        {
            get { return variables.PlotAreaBackground; }
            set
            {
                variables.PlotAreaBackground = value;
                NotifyPropertyChanged("PlotAreaBackground");
            }
        }

        /// <summary>
        /// Defaults to the Office palette.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartPalette")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(209)]
        public com.JALSAVAN.WPF.DevExpress.Controls.ChartHelper.ChartPalette ChartPalette
        {
            get { return variables.ChartPalette; }
            set
            {
                variables.ChartPalette = value;
                NotifyPropertyChanged("ChartPalette");
            }
        }

        /// <summary>
        /// Defaults to Disabled. The sample chart does not use it, because ActSampleCharting turns
        /// animation off first.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartAnimation")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(212)]
        public ChartAnimationMode ChartAnimation
        {
            get { return variables.ChartAnimation; }
            set
            {
                variables.ChartAnimation = value;
                NotifyPropertyChanged("ChartAnimation");
            }
        }
        #endregion

        #region Legend

        /// <summary>
        /// Legend defaults are visible, centred horizontally, placed below and outside the diagram
        /// (BottomOutside), and laid out horizontally.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendVisibility")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [PropertyOrder(601)]
        public System.Windows.Visibility LegendVisibility
        {
            get { return variables.LegendVisibility; }
            set
            {
                variables.LegendVisibility = value;
                NotifyPropertyChanged("LegendVisibility");
            }
        }

        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendHorizontalPosition")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [PropertyOrder(602)]
        public HorizontalPosition LegendHorizontalPosition
        {
            get { return variables.LegendHorizontalPosition; }
            set
            {
                variables.LegendHorizontalPosition = value;
                NotifyPropertyChanged("LegendHorizontalPosition");
            }
        }

        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendVerticalPosition")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [PropertyOrder(603)]
        public VerticalPosition LegendVerticalPosition
        {
            get { return variables.LegendVerticalPosition; }
            set
            {
                variables.LegendVerticalPosition = value;
                NotifyPropertyChanged("LegendVerticalPosition");
            }
        }

        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendOrientation")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [PropertyOrder(604)]
        public System.Windows.Controls.Orientation LegendOrientation
        {
            get { return variables.LegendOrientation; }
            set
            {
                variables.LegendOrientation = value;
                NotifyPropertyChanged("LegendOrientation");
            }
        }

        /// <summary>
        /// The only brush with a non-null default, which is a gray SolidColorBrush.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendForeground")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [PropertyOrder(606)]
        public Brush LegendForeground
        {
            get { return variables.LegendForeground; }
            set
            {
                variables.LegendForeground = value;
                NotifyPropertyChanged("LegendForeground");
            }
        }

        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendBackground")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [PropertyOrder(607)]
        public Brush LegendBackground
        {
            get { return variables.LegendBackground; }
            set
            {
                variables.LegendBackground = value;
                NotifyPropertyChanged("LegendBackground");
            }
        }

        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendBorderBrush")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [PropertyOrder(608)]
        public Brush LegendBorderBrush
        {
            get { return variables.LegendBorderBrush; }
            set
            {
                variables.LegendBorderBrush = value;
                NotifyPropertyChanged("LegendBorderBrush");
            }
        }

        /// <summary>
        /// Limited to 0 through 4095 like the other thickness settings, with a default of 0.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendBorderThickness")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [PropertyOrder(609)]
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        public System.Windows.Thickness LegendBorderThickness
        {
            get { return variables.LegendBorderThickness; }
            set
            {
                variables.LegendBorderThickness = value;
                NotifyPropertyChanged("LegendBorderThickness");
            }
        }

        /// <summary>
        /// Also limited to 0 through 4095, with a default of 0 on all sides.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendPadding")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [PropertyOrder(611)]
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        public System.Windows.Thickness LegendPadding
        {
            get { return variables.LegendPadding; }
            set
            {
                variables.LegendPadding = value;
                NotifyPropertyChanged("LegendPadding");
            }
        }

        /// <summary>
        /// Unlike the other thickness settings, this one accepts negative sides, from -1080 to
        /// 1080. The default is 5 on each side.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendIndentFromDiagram")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [PropertyOrder(612)]
        [ValidationAttribute("MinValue=-1080;MaxValue=1080")]
        public System.Windows.Thickness LegendIndentFromDiagram
        {
            get { return variables.LegendIndentFromDiagram; }
            set
            {
                variables.LegendIndentFromDiagram = value;
                NotifyPropertyChanged("LegendIndentFromDiagram");
            }
        }

        #endregion

        /// <summary>
        /// Loads the property-grid visual for this element's data settings from the
        /// application-wide DataTemplate keyed VisualProperty_HasSingleColumn. LoadContent creates
        /// a new instance on each call, and the "as" cast gives null if the template's root is not
        /// a Visual.
        /// </summary>
        public Visual LoadVisualDataProperty()
        {
            DataTemplate dt = Application.Current.Resources["VisualProperty_HasSingleColumn"] as DataTemplate;

            return dt.LoadContent() as Visual;
        }

        #endregion

        #region Variables

        /// <summary>
        /// Plain value holder with no notification of its own. The owning element's properties
        /// raise the change events after writing to it.
        /// </summary>
        private struct Variables
        {
            #region Propeties

            internal ChartAnimationMode ChartAnimation;
            internal Brush ChartBackground;
            internal Brush ChartBorderBrush;
            internal System.Windows.Thickness ChartBorderThickness;
            internal System.Windows.Thickness ChartPadding;
            internal Brush PlotAreaBorder;
            internal Brush PlotAreaBackground;
            internal com.JALSAVAN.WPF.DevExpress.Controls.ChartHelper.ChartPalette ChartPalette;
            internal com.JALSAVAN.WPF.DevExpress.Controls.SeriesSettings DefaultSeriesSettings;

            internal System.Windows.Visibility LegendVisibility;
            internal HorizontalPosition LegendHorizontalPosition;
            internal VerticalPosition LegendVerticalPosition;
            internal System.Windows.Controls.Orientation LegendOrientation;
            internal Brush LegendForeground;
            internal Brush LegendBackground;
            internal Brush LegendBorderBrush;
            internal System.Windows.Thickness LegendBorderThickness;
            internal bool LegendUseCheckBoxes;
            internal System.Windows.Thickness LegendPadding;
            internal System.Windows.Thickness LegendIndentFromDiagram;
            #endregion

            #region Constructor

            /// <summary>
            /// Applies the chart's template before reading cChart.DefaultSeriesSettings, so that
            /// value is taken from the templated chart. Every other default is a fixed value set
            /// below.
            /// </summary>
            public Variables(com.JALSAVAN.WPF.DevExpress.Controls.uChartControl cChart)
            {
                cChart.ApplyTemplate();

                ChartAnimation = ChartAnimationMode.Disabled;
                ChartBackground = null;
                ChartBorderBrush = null;
                ChartBorderThickness = new System.Windows.Thickness(0);
                ChartPadding = new System.Windows.Thickness(10);
                PlotAreaBorder = null;
                PlotAreaBackground = null;
                ChartPalette = com.JALSAVAN.WPF.DevExpress.Controls.ChartHelper.ChartPalette.Office;
                DefaultSeriesSettings = cChart.DefaultSeriesSettings;

                LegendVisibility = System.Windows.Visibility.Visible;
                LegendHorizontalPosition = HorizontalPosition.Center;
                LegendVerticalPosition = VerticalPosition.BottomOutside;
                LegendOrientation = System.Windows.Controls.Orientation.Horizontal;
                LegendForeground = new SolidColorBrush(Colors.Gray);
                LegendBackground = null;
                LegendBorderBrush = null;
                LegendBorderThickness = new System.Windows.Thickness(0);
                LegendUseCheckBoxes = false;
                LegendPadding = new System.Windows.Thickness(0);
                LegendIndentFromDiagram = new System.Windows.Thickness(5);
            }
            #endregion
        }

        #endregion
    }
}
