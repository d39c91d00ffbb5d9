/*
 * Wraps a radar chart control for a view designer and keeps every design setting of that chart in
 * one private struct. Each public property reads and writes a field of that struct and raises a
 * change notification named after itself. ThisApplyBindings links each property by that name, or a
 * FontSet's own properties, to the chart, its radar axes or their labels. The constructor needs
 * this order: build the struct from the chart, bind, then subscribe to changes. In Design mode the
 * chart is drawn from random sample rows; at run time UpdateData binds the chart's DataTable once
 * to the element's worker data and then only asks the chart to refresh.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using DevExpress.Xpf.Charts;

using com.JALSAVAN.WPF.AppCore;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Controls.UIDesigner.PropertyEditors;

using com.JALSAVAN.WPF.DevExpress.Controls;
using static com.JALSAVAN.WPF.DevExpress.Controls.ChartHelper;

using static com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.PropertyEditors;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using System.Windows.Controls.WpfPropertyGrid;
using System.Windows.Data;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SB_RadarChart : SB_Portlet, ISBControlDataSet
    {
        #region Variables
        /// <summary>
        /// Holds the value behind every design property of the element; each property getter
        /// returns a field from here and each setter writes one back.
        /// </summary>
        private struct Variables
        {
            /// <summary>
            /// Starts at Custom; this is the value the ChartAnimation binding first hands to the
            /// chart.
            /// </summary>
            public ChartAnimationMode ChartAnimation;
            public Brush ChartBackground;
            public Brush ChartBorderBrush;
            public Thickness ChartBorderThickness;
            public Thickness ChartPadding;

            public Brush PlotAreaBorder;
            public Brush PlotAreaBackground;

            public ChartPalette ChartPalette;

            public CircularDiagramShapeStyle DiagramShapeStyle;
            public double DiagramStartAngle;

            /// <summary>
            /// Seeded from the chart itself in the constructor below, so the first value shown in
            /// the property grid is whatever the chart already carries.
            /// </summary>
            public Type DefaultSeriesType;
            public SeriesSettings DefaultSeriesSettings;

            /// <summary>
            /// Holds whatever collection the chart's SeriesSettingsCollection returned at
            /// construction; the property getter treats a count below 1 here as "nothing stored" in
            /// Design mode.
            /// </summary>
            public Collection<SeriesSettings> SeriesSettingsCollection;

            #region AxisX
            public bool AxisXLabelVisible;
            public Brush AxisXLabelForeground;
            public FontSet AxisXLabelFontSet;

            public bool AxisXGridLinesVisible;
            public Brush AxisXGridLinesBrush;
            public bool AxisXGridLinesMinorVisible;
            public Brush AxisXGridLinesMinorBrush;

            public bool AxisXInterlaced;
            public Brush AxisXInterlacedBrush;
            #endregion

            #region AxisY
            public bool AxisYVisible;
            public Brush AxisYBrush;

            public bool AxisYTickmarksVisible;
            public bool AxisYTickmarksMinorVisible;

            public bool AxisYLabelVisible;
            public Brush AxisYLabelForeground;
            public FontSet AxisYLabelFontSet;

            public bool AxisYGridLinesVisible;
            public Brush AxisYGridLinesBrush;
            public bool AxisYGridLinesMinorVisible;
            public Brush AxisYGridLinesMinorBrush;

            public bool AxisYInterlaced;
            public Brush AxisYInterlacedBrush;
            #endregion

            #region Legend

            // Main Legend Properties
            public Visibility LegendVisibility;
            public HorizontalPosition LegendHorizontalPosition;
            public VerticalPosition LegendVerticalPosition;
            public Orientation LegendOrientation;

            // Advanced Legend Properties
            public Brush LegendForeground;
            public Brush LegendBackground;
            public Brush LegendBorderBrush;
            public Thickness LegendBorderThickness;
            public bool LegendUseCheckBoxes;
            public Thickness LegendPadding;
            public Thickness LegendIndentFromDiagram;
            #endregion

            /// <summary>
            /// Needs a non-null chart, because the first statement calls ApplyTemplate on it. Each
            /// field is assigned here, as C# required of struct constructors before version 11, so
            /// a new field added above also needs a line in this constructor.
            /// </summary>
            public Variables(uChartControl cChart)
            {
                // The template is applied before RadarXSettings and RadarYSettings are read below
                // to seed the label fonts.
                cChart.ApplyTemplate();

                ChartAnimation = ChartAnimationMode.Custom;
                ChartBackground = null;
                ChartBorderBrush = null;
                ChartBorderThickness = new Thickness(0);
                ChartPadding = new Thickness(10);

                PlotAreaBorder = null;
                PlotAreaBackground = null;
                ChartPalette = ChartPalette.Office;

                DiagramShapeStyle = CircularDiagramShapeStyle.Circle;
                DiagramStartAngle = 0;

                // Series type, series settings and the series collection are taken from the chart
                // rather than fixed defaults, unlike the styling fields around them.
                DefaultSeriesType = cChart.DefaultSeriesType;
                DefaultSeriesSettings = cChart.DefaultSeriesSettings;

                SeriesSettingsCollection = cChart.SeriesSettingsCollection;

                AxisXLabelVisible = true;
                AxisXLabelForeground = new SolidColorBrush(Colors.Gray);
                AxisXLabelFontSet = new FontSet();
                // The FontSet starts from the font of the chart's X axis label, so the designer
                // opens with the label's current font rather than a fixed one.
                AxisXLabelFontSet.SetFont(cChart.RadarXSettings.Label);

                // X axis grid lines and interlacing start off, while the Y axis further down
                // starts with grid lines and interlacing on.
                AxisXGridLinesVisible = false;
                AxisXGridLinesBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#3F2D4F85"));
                AxisXGridLinesMinorVisible = false;
                AxisXGridLinesMinorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#192D4F85"));

                AxisXInterlaced = false;
                AxisXInterlacedBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#112D4F85"));

                AxisYVisible = true;
                AxisYBrush = new SolidColorBrush(Colors.Gray);

                AxisYTickmarksVisible = true;
                AxisYTickmarksMinorVisible = true;

                AxisYLabelVisible = true;
                AxisYLabelForeground = new SolidColorBrush(Colors.Gray);
                AxisYLabelFontSet = new FontSet();
                // Same seeding as the X axis font, taken from the Y axis label.
                AxisYLabelFontSet.SetFont(cChart.RadarYSettings.Label);

                AxisYGridLinesVisible = true;
                AxisYGridLinesBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF2D4F85"));

                AxisYGridLinesMinorVisible = false;
                AxisYGridLinesMinorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#192D4F85"));

                AxisYInterlaced = true;
                AxisYInterlacedBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#112D4F85"));
                
                // The legend starts visible, centred, horizontal and below outside the diagram,
                // with a 5 unit indent from the diagram on every side.
                LegendVisibility = System.Windows.Visibility.Visible;
                LegendHorizontalPosition = DevExpress.Xpf.Charts.HorizontalPosition.Center;
                LegendVerticalPosition = DevExpress.Xpf.Charts.VerticalPosition.BottomOutside;
                LegendOrientation = Orientation.Horizontal;
                LegendForeground = new SolidColorBrush(Colors.Gray);
                LegendBackground = null;
                LegendBorderBrush = null;
                LegendBorderThickness = new Thickness(0);
                LegendUseCheckBoxes = false;
                LegendPadding = new Thickness(0);
                LegendIndentFromDiagram = new Thickness(5);
            }
        }
        #endregion

        #region 聆╇percent 변수
        /// <summary>
        /// The chart this element edits. It is set once in the constructor from the target element,
        /// and all bindings, sample drawing and data updates act on it.
        /// </summary>
        public uChartControl cChart;

        /// <summary>
        /// A struct field rather than a property, so setters such as variables.ChartPadding = value
        /// change the stored value in place; through a property the struct would be a copy and such
        /// assignments would not compile.
        /// </summary>
        Variables variables;
        #endregion

        #region 臾닿린
        /// <summary>
        /// The target element must be a uChartControl; otherwise the as-cast leaves cChart null and
        /// the Variables constructor throws a NullReferenceException at ApplyTemplate.
        /// </summary>
        public SB_RadarChart(SBBaseControl baseControl, FrameworkElement targetElement, SBPortlet cSBPortlet)
            : base(baseControl, targetElement, cSBPortlet)
        {
            cChart = targetElement as uChartControl;

            // The struct must exist before ThisApplyBindings runs, because the font bindings pass
            // AxisXLabelFontSet and AxisYLabelFontSet, which read it, as binding sources.
            variables = new Variables(cChart);

            // This class's bindings are set here directly as well as through the ApplyBindings
            // override.
            ThisApplyBindings();

            ToolName = "Radar Chart";
            // Subscribed after the bindings and defaults are in place, so the handler's redraw
            // paths only see a chart that is already wired up.
            base.PropertyChanged += SB_RadarChart_PropertyChanged;

            PortletVisible = true;

            // Marks the element as chart data, which the data side uses to choose what this
            // element receives.
            ElementDataType = DataManager.DATA_TYPE.Chart;
        }

        /// <summary>
        /// Base bindings first, then the chart-specific ones, so both sets are rebuilt together
        /// whenever ApplyBindings is called again.
        /// </summary>
        public override void ApplyBindings()
        {
            base.ApplyBindings();

            ThisApplyBindings();
        }
        /// <summary>
        /// Binds each chart, axis and legend property by name to the property of the same role on
        /// this element. Each target is a property of the chart, of RadarXSettings or
        /// RadarYSettings, or of one of their Label objects.
        /// </summary>
        private void ThisApplyBindings()
        {
            uChartControl chart = cChart;

            // The property names are plain strings and must match the public properties below
            // exactly, including case; a renamed property would leave its binding pointing at
            // nothing.
            DsnBinding.SetBinding(chart, uChartControl.ChartAnimationProperty, this, "ChartAnimation");
            DsnBinding.SetBinding(chart, uChartControl.BackgroundProperty, this, "ChartBackground");
            DsnBinding.SetBinding(chart, uChartControl.BorderBrushProperty, this, "ChartBorderBrush");
            DsnBinding.SetBinding(chart, uChartControl.BorderThicknessProperty, this, "ChartBorderThickness");
            DsnBinding.SetBinding(chart, uChartControl.PaddingProperty, this, "ChartPadding");

            DsnBinding.SetBinding(chart, uChartControl.PlotAreaBorderProperty, this, "PlotAreaBorder");
            DsnBinding.SetBinding(chart, uChartControl.PlotAreaBackgroundProperty, this, "PlotAreaBackground");
            DsnBinding.SetBinding(chart, uChartControl.ChartPaletteProperty, this, "ChartPalette");

            DsnBinding.SetBinding(chart, uChartControl.DiagramShapeStyleProperty, this, "DiagramShapeStyle");
            DsnBinding.SetBinding(chart, uChartControl.DiagramStartAngleProperty, this, "DiagramStartAngle");

            DsnBinding.SetBinding(chart, uChartControl.DefaultSeriesTypeProperty, this, "DefaultSeriesType");
            DsnBinding.SetBinding(chart, uChartControl.DefaultSeriesSettingsProperty, this, "DefaultSeriesSettings");

            // The chart's series collection is bound to the property whose getter may build
            // per-series clones in Design mode, so what the chart receives depends on the mode and
            // the stored count.
            DsnBinding.SetBinding(chart, uChartControl.SeriesSettingsCollectionProperty, this, "SeriesSettingsCollection");

            #region AxisX

            // Visibility and foreground of the X axis label are bound to this element by name,
            // like the other settings.
            DsnBinding.SetBinding(chart.RadarXSettings.Label, DevExpress.Xpf.Charts.ChartTextElement.VisibleProperty, this, "AxisXLabelVisible");
            DsnBinding.SetBinding(chart.RadarXSettings.Label, TextBlock.ForegroundProperty, this, "AxisXLabelForeground");

            // The five font bindings use the FontSet object current at this call as their source.
            // Assigning a different FontSet to AxisXLabelFontSet later leaves the label bound to
            // the old object until ApplyBindings runs again.
            DsnBinding.SetBinding(chart.RadarXSettings.Label, TextBlock.FontFamilyProperty, AxisXLabelFontSet, FontSet.FontFamilyProperty);
            DsnBinding.SetBinding(chart.RadarXSettings.Label, TextBlock.FontSizeProperty, AxisXLabelFontSet, FontSet.FontSizeProperty);
            DsnBinding.SetBinding(chart.RadarXSettings.Label, TextBlock.FontStretchProperty, AxisXLabelFontSet, FontSet.FontStretchProperty);
            DsnBinding.SetBinding(chart.RadarXSettings.Label, TextBlock.FontStyleProperty, AxisXLabelFontSet, FontSet.FontStyleProperty);
            DsnBinding.SetBinding(chart.RadarXSettings.Label, TextBlock.FontWeightProperty, AxisXLabelFontSet, FontSet.FontWeightProperty);

            DsnBinding.SetBinding(chart.RadarXSettings, DevExpress.Xpf.Charts.AxisBase.GridLinesVisibleProperty, this, "AxisXGridLinesVisible");
            DsnBinding.SetBinding(chart.RadarXSettings, DevExpress.Xpf.Charts.AxisBase.GridLinesBrushProperty, this, "AxisXGridLinesBrush");
            DsnBinding.SetBinding(chart.RadarXSettings, DevExpress.Xpf.Charts.AxisBase.GridLinesMinorVisibleProperty, this, "AxisXGridLinesMinorVisible");
            DsnBinding.SetBinding(chart.RadarXSettings, DevExpress.Xpf.Charts.AxisBase.GridLinesMinorBrushProperty, this, "AxisXGridLinesMinorBrush");

            DsnBinding.SetBinding(chart.RadarXSettings, DevExpress.Xpf.Charts.AxisBase.InterlacedProperty, this, "AxisXInterlaced");
            DsnBinding.SetBinding(chart.RadarXSettings, DevExpress.Xpf.Charts.AxisBase.InterlacedBrushProperty, this, "AxisXInterlacedBrush");
            #endregion

            #region AxisY
            // The Y axis line, its brush and its tickmarks are bound through the CircularAxisY2D
            // properties, while grid lines and interlacing below use the shared AxisBase
            // properties, the same ones the X axis uses.
            DsnBinding.SetBinding(chart.RadarYSettings, DevExpress.Xpf.Charts.CircularAxisY2D.VisibleProperty, this, "AxisYVisible");
            DsnBinding.SetBinding(chart.RadarYSettings, DevExpress.Xpf.Charts.CircularAxisY2D.BrushProperty, this, "AxisYBrush");
            DsnBinding.SetBinding(chart.RadarYSettings, DevExpress.Xpf.Charts.CircularAxisY2D.TickmarksVisibleProperty, this, "AxisYTickmarksVisible");
            DsnBinding.SetBinding(chart.RadarYSettings, DevExpress.Xpf.Charts.CircularAxisY2D.TickmarksMinorVisibleProperty, this, "AxisYTickmarksMinorVisible");

            DsnBinding.SetBinding(chart.RadarYSettings.Label, DevExpress.Xpf.Charts.ChartTextElement.VisibleProperty, this, "AxisYLabelVisible");
            DsnBinding.SetBinding(chart.RadarYSettings.Label, TextBlock.ForegroundProperty, this, "AxisYLabelForeground");

            // As with the X axis, the Y label fonts follow the FontSet instance passed here, not
            // later replacements of AxisYLabelFontSet.
            DsnBinding.SetBinding(chart.RadarYSettings.Label, TextBlock.FontFamilyProperty, AxisYLabelFontSet, FontSet.FontFamilyProperty);
            DsnBinding.SetBinding(chart.RadarYSettings.Label, TextBlock.FontSizeProperty, AxisYLabelFontSet, FontSet.FontSizeProperty);
            DsnBinding.SetBinding(chart.RadarYSettings.Label, TextBlock.FontStretchProperty, AxisYLabelFontSet, FontSet.FontStretchProperty);
            DsnBinding.SetBinding(chart.RadarYSettings.Label, TextBlock.FontStyleProperty, AxisYLabelFontSet, FontSet.FontStyleProperty);
            DsnBinding.SetBinding(chart.RadarYSettings.Label, TextBlock.FontWeightProperty, AxisYLabelFontSet, FontSet.FontWeightProperty);

            DsnBinding.SetBinding(chart.RadarYSettings, DevExpress.Xpf.Charts.AxisBase.GridLinesVisibleProperty, this, "AxisYGridLinesVisible");
            DsnBinding.SetBinding(chart.RadarYSettings, DevExpress.Xpf.Charts.AxisBase.GridLinesBrushProperty, this, "AxisYGridLinesBrush");
            DsnBinding.SetBinding(chart.RadarYSettings, DevExpress.Xpf.Charts.AxisBase.GridLinesMinorVisibleProperty, this, "AxisYGridLinesMinorVisible");
            DsnBinding.SetBinding(chart.RadarYSettings, DevExpress.Xpf.Charts.AxisBase.GridLinesMinorBrushProperty, this, "AxisYGridLinesMinorBrush");

            DsnBinding.SetBinding(chart.RadarYSettings, DevExpress.Xpf.Charts.AxisBase.InterlacedProperty, this, "AxisYInterlaced");
            DsnBinding.SetBinding(chart.RadarYSettings, DevExpress.Xpf.Charts.AxisBase.InterlacedBrushProperty, this, "AxisYInterlacedBrush");
            #endregion

            #region Legend
            // Every legend setting goes to a property of the chart itself rather than to a legend
            // object, so the chart decides how they reach its legend.
            DsnBinding.SetBinding(chart, uChartControl.LegendVisibilityProperty, this, "LegendVisibility");
            DsnBinding.SetBinding(chart, uChartControl.LegendHorizontalPositionProperty, this, "LegendHorizontalPosition");
            DsnBinding.SetBinding(chart, uChartControl.LegendVerticalPositionProperty, this, "LegendVerticalPosition");
            DsnBinding.SetBinding(chart, uChartControl.LegendOrientationProperty, this, "LegendOrientation");

            DsnBinding.SetBinding(chart, uChartControl.LegendForegroundProperty, this, "LegendForeground");
            DsnBinding.SetBinding(chart, uChartControl.LegendBackgroundProperty, this, "LegendBackground");
            DsnBinding.SetBinding(chart, uChartControl.LegendBorderBrushProperty, this, "LegendBorderBrush");
            DsnBinding.SetBinding(chart, uChartControl.LegendBorderThicknessProperty, this, "LegendBorderThickness");
            DsnBinding.SetBinding(chart, uChartControl.LegendUseCheckBoxesProperty, this, "LegendUseCheckBoxes");
            DsnBinding.SetBinding(chart, uChartControl.LegendPaddingProperty, this, "LegendPadding");
            DsnBinding.SetBinding(chart, uChartControl.LegendIndentFromDiagramProperty, this, "LegendIndentFromDiagram");
            #endregion
        }
        #endregion

        #region 濡 | Event 濡
        /// <summary>
        /// Keeps the chart in step with design edits. In Design mode the sample data is redrawn when
        /// the mode changes, when the default series settings change, and when the series
        /// collection changes. The last two also wait until the chart is loaded.
        /// </summary>
        void SB_RadarChart_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // PropertyName is compared with Equals, so a notification with a null name would throw
            // here. A switch to Design mode draws sample data at once, without the IsLoaded check
            // the other branches use.
            if (e.PropertyName.Equals("Mode"))
            {
                if (Mode == DsnElementMode.Design)
                {
                    ActSampleCharting();
                }
            }
            else if (e.PropertyName.Equals("DefaultSeriesType"))
            {
                // A null series type is ignored and the current settings are kept.
                if (DefaultSeriesType != null)
                {
                    // New settings are created only when the type actually differs from the
                    // current settings' type. DefaultSeriesSettings must not be null at this
                    // point, since its SeriesType is read.
                    if (!DefaultSeriesType.Equals(DefaultSeriesSettings.SeriesType))
                    {
                        // This assignment raises its own DefaultSeriesSettings notification, which
                        // re-enters this handler and, in Design mode once the chart is loaded,
                        // redraws the sample chart with the new series type.
                        DefaultSeriesSettings = SeriesSettings.GetDefaultSeriesSettings(DefaultSeriesType);
                    }
                }
            }
            else if (e.PropertyName.Equals("DefaultSeriesSettings"))
            {
                // Without the IsLoaded check, a settings change arriving before the chart is
                // loaded would try to draw into a chart that is not ready yet.
                if (Mode == DsnElementMode.Design && cChart.IsLoaded)
                {
                    ActSampleCharting();
                }
            }
            else if (e.PropertyName.Equals("SeriesSettingsCollection"))
            {
                if (Mode == DsnElementMode.Design && cChart.IsLoaded)
                {
                    ActSampleCharting();
                }
            }
            else if (e.PropertyName.Equals("ChartPalette"))
            {
                // The palette is pushed to the chart directly in every mode, on top of the
                // ChartPalette binding set in ThisApplyBindings.
                cChart.SetChartPalette(ChartPalette);
            }

        }
        #endregion

        #region runtime

        /// <summary>
        /// Fills the chart with five rows of random values in three series so that the designer
        /// shows a representative radar chart.
        /// </summary>
        private void ActSampleCharting()
        {
            // The design flag and the animation switch are set before any data is assigned, so the
            // sample drawing below runs without animation.
            cChart.isDesign = true;
            cChart.SetAnimationEnable(false);

            // One string category column and three int series columns; the column names become the
            // series the chart draws.
            DataTable cDataTable = new DataTable();

            cDataTable.Columns.Add("Category", typeof(string));
            cDataTable.Columns.Add("Series 1", typeof(int));
            cDataTable.Columns.Add("Series 2", typeof(int));
            cDataTable.Columns.Add("Series 3", typeof(int));

            // A new Random on every call, so each redraw shows different values.
            Random rnd = new Random();
            DateTime sDateTime = System.DateTime.Now;

            // Example: at 09:00 the categories are 09:00, 09:05, 09:10, 09:15 and 09:20. Near
            // midnight they wrap, so 23:55 gives 23:55, 00:00, 00:05, 00:10, 00:15.
            for (int i = 0; i < 5; i++)
            {
                DataRow cDataRow = cDataTable.NewRow();

                cDataRow[0] = sDateTime.AddMinutes(i * 5).ToString("HH:mm");
                // Random.Next excludes its upper bound, so each value lies between 0 and 99.
                cDataRow[1] = rnd.Next(0, 100);
                cDataRow[2] = rnd.Next(0, 100);
                cDataRow[3] = rnd.Next(0, 100);

                cDataTable.Rows.Add(cDataRow);
            }

            // The table is assigned as a plain value before ActCharting is told which column holds
            // the categories.
            cChart.DataTable = cDataTable;
            // Category names the column that supplies the category labels; the other columns are
            // drawn as series.
            cChart.ActCharting("Category");
        }
        #endregion

        #region 였깥 data 湲곕컲 UpdateData
        /// <summary>
        /// Called after the base class has refreshed the element's data. The first call wires the
        /// chart to the worker data and draws it, and later calls only refresh.
        /// </summary>
        public override void UpdateData()
        {
            base.UpdateData();

            // The IsDataBound check makes the binding a one-time step: once DataTable is bound,
            // every later call takes the else branch.
            if (!BindingOperations.IsDataBound(cChart, uChartControl.DataTableProperty))
            {
                // The path DataTable is looked up on ElementWorkerData, so the chart follows that
                // object's DataTable whenever it raises a change for it.
                Binding binding = new Binding("DataTable");

                // OneWay: the chart reads the worker's table but never writes a table back to it.
                binding.Mode = BindingMode.OneWay;
                binding.Source = ElementWorkerData;

                // Setting this binding replaces any table assigned directly, such as the one left
                // by ActSampleCharting.
                cChart.SetBinding(uChartControl.DataTableProperty, binding);

                // The category column is read from Data.BaseColumn only on this first call; later
                // changes to it do not reach the chart through this method.
                cChart.ActCharting(Data.BaseColumn);
            }
            else
            {
                // On every later call the chart refreshes from the table it is already bound to.
                cChart.UpdateData();
            }
        }
        #endregion

        #region Property

        #region Style
        /// <summary>
        /// Overridden only to attach the radar chart style editor; getting and setting go straight
        /// to the base class.
        /// </summary>
        [Browsable(true)]
        [PropertyEditor(typeof(Class.PropertyEditors.ElementStyle.SBRadarChart))]
        public override string StyleName
        {
            get { return base.StyleName; }
            set { base.StyleName = value; }
        }
        #endregion

        #region 湲고

        #region Chart
        /// <summary>
        /// The series type picker offers the list behind the SeriesTypesRadar key. Changing the
        /// type makes the handler above replace DefaultSeriesSettings when the new type differs.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings"), ItemsSouce(ItemsSouceAttribute.emKey.SeriesTypesRadar), PropertyOrder(201)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_DefaultSeriesType")]
        [PropertyEditor(typeof(PropertyEditorIpList))]
        public Type DefaultSeriesType
        {
            get { return variables.DefaultSeriesType; }
            // Like every setter here, it stores the value and notifies without comparing it to the
            // old one, so assigning the same value still triggers the handler's redraw paths.
            set
            {
                variables.DefaultSeriesType = value;

                NotifyPropertyChanged("DefaultSeriesType");
            }
        }

        /// <summary>
        /// ExpandableObjectConverter lets the property grid expand the settings object and edit its
        /// members in place.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings"), PropertyOrder(202)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_DefaultSeriesSettings")]
        [PropertyEditor(typeof(ProperiesSettings))]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public SeriesSettings DefaultSeriesSettings
        {
            get { return variables.DefaultSeriesSettings; }
            // In Design mode, once the chart is loaded, a new settings object redraws the sample
            // chart through the handler.
            set
            {
                variables.DefaultSeriesSettings = value;

                NotifyPropertyChanged("DefaultSeriesSettings");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings"), PropertyOrder(203)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartBackground")]
        public Brush ChartBackground
        {
            get { return variables.ChartBackground; }
            set
            {
                variables.ChartBackground = value;

                NotifyPropertyChanged("ChartBackground");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings"), PropertyOrder(204)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartBorderBrush")]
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
        /// The Validation attribute carries the range 0 to 4095; the setter itself stores any
        /// Thickness it is given.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings"), PropertyOrder(205)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartBorderThickness")]
        [com.JALSAVAN.WPF.AppCore.Class.Validation("MinValue=0;MaxValue=4095")]
        public Thickness ChartBorderThickness
        {
            get { return variables.ChartBorderThickness; }
            set
            {
                variables.ChartBorderThickness = value;

                NotifyPropertyChanged("ChartBorderThickness");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings"), PropertyOrder(206)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartPadding")]
        [com.JALSAVAN.WPF.AppCore.Class.Validation("MinValue=0;MaxValue=4095")]
        public Thickness ChartPadding
        {
            get { return variables.ChartPadding; }
            set
            {
                variables.ChartPadding = value;

                NotifyPropertyChanged("ChartPadding");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings"), PropertyOrder(207)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_PlotAreaBorder")]
        public Brush PlotAreaBorder
        {
            get { return variables.PlotAreaBorder; }
            set
            {
                variables.PlotAreaBorder = value;

                NotifyPropertyChanged("PlotAreaBorder");
            }
        }
        [CategoryLoc("Manager_Property_Element_Title_Settings"), PropertyOrder(208)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_PlotAreaBackground")]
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
        /// This property reaches the chart twice: through its binding and through the handler's
        /// direct SetChartPalette call.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings"), PropertyOrder(209)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartPalette")]
        public ChartPalette ChartPalette
        {
            get { return variables.ChartPalette; }
            set
            {
                variables.ChartPalette = value;

                NotifyPropertyChanged("ChartPalette");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings"), PropertyOrder(210)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_DiagramShapeStyle")]
        public CircularDiagramShapeStyle DiagramShapeStyle
        {
            get { return variables.DiagramShapeStyle; }
            set
            {
                variables.DiagramShapeStyle = value;

                NotifyPropertyChanged("DiagramShapeStyle");
            }
        }

        /// <summary>
        /// The slider runs from -360 to 360 in steps of 1, starting at 0 from the struct defaults.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings"), PropertyOrder(211)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_DiagramStartAngle")]
        [PropertyEditor(typeof(SliderEditor))][NumberRange(-360, 360, 1)]
        public double DiagramStartAngle
        {
            get { return variables.DiagramStartAngle; }
            set
            {
                variables.DiagramStartAngle = value;

                NotifyPropertyChanged("DiagramStartAngle");
            }
        }

        /// <summary>
        /// Animation is turned off during sample drawing regardless of this value, because
        /// ActSampleCharting calls SetAnimationEnable(false).
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings"), PropertyOrder(212)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartAnimation")]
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

        #region AxisX
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX"), PropertyOrder(310)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelVisible")]
        public bool AxisXLabelVisible
        {
            get { return variables.AxisXLabelVisible; }
            set
            {
                variables.AxisXLabelVisible = value;

                NotifyPropertyChanged("AxisXLabelVisible");
            }
        }
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX"), PropertyOrder(311)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelForeground")]
        public Brush AxisXLabelForeground
        {
            get { return variables.AxisXLabelForeground; }
            set
            {
                variables.AxisXLabelForeground = value;

                NotifyPropertyChanged("AxisXLabelForeground");
            }
        }
        /// <summary>
        /// This property's description key is the one used for an axis title font family, but the
        /// value is the whole FontSet bound to the X axis label.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX"), PropertyOrder(312)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXTitleFontFamily")]
        public FontSet AxisXLabelFontSet
        {
            get { return variables.AxisXLabelFontSet; }
            set
            {
                variables.AxisXLabelFontSet = value;

                NotifyPropertyChanged("AxisXLabelFontSet");
            }
        }

        #region GridLines
        /// <summary>
        /// X axis grid lines and interlacing are bound to the shared AxisBase properties of
        /// RadarXSettings.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX"), PropertyOrder(314)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXGridLinesVisible")]
        public bool AxisXGridLinesVisible
        {
            get { return variables.AxisXGridLinesVisible; }
            set
            {
                variables.AxisXGridLinesVisible = value;

                NotifyPropertyChanged("AxisXGridLinesVisible");
            }
        }
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX"), PropertyOrder(315)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXGridLinesBrush")]
        public Brush AxisXGridLinesBrush
        {
            get { return variables.AxisXGridLinesBrush; }
            set
            {
                variables.AxisXGridLinesBrush = value;

                NotifyPropertyChanged("AxisXGridLinesBrush");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX"), PropertyOrder(316)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXGridLinesMinorVisible")]
        public bool AxisXGridLinesMinorVisible
        {
            get { return variables.AxisXGridLinesMinorVisible; }
            set
            {
                variables.AxisXGridLinesMinorVisible = value;

                NotifyPropertyChanged("AxisXGridLinesMinorVisible");
            }
        }
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX"), PropertyOrder(317)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXGridLinesMinorBrush")]
        public Brush AxisXGridLinesMinorBrush
        {
            get { return variables.AxisXGridLinesMinorBrush; }
            set
            {
                variables.AxisXGridLinesMinorBrush = value;

                NotifyPropertyChanged("AxisXGridLinesMinorBrush");
            }
        }
        #endregion

        #region Interlace
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX"), PropertyOrder(318)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXInterlacedVisible")]
        public bool AxisXInterlaced
        {
            get { return variables.AxisXInterlaced; }
            set
            {
                variables.AxisXInterlaced = value;

                NotifyPropertyChanged("AxisXInterlaced");
            }
        }
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX"), PropertyOrder(319)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXInterlacedBrush")]
        public Brush AxisXInterlacedBrush
        {
            get { return variables.AxisXInterlacedBrush; }
            set
            {
                variables.AxisXInterlacedBrush = value;

                NotifyPropertyChanged("AxisXInterlacedBrush");
            }
        }

        #endregion

        #endregion

        #region AxisY

        #region Main
        /// <summary>
        /// Bound to the visibility of the CircularAxisY2D axis, separately from its label, which
        /// has its own visibility below.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"), PropertyOrder(331)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYVisible")]
        public bool AxisYVisible
        {
            get { return variables.AxisYVisible; }
            set
            {
                variables.AxisYVisible = value;

                NotifyPropertyChanged("AxisYVisible");
            }
        }
        #endregion

        #region Line
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"), PropertyOrder(333)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYBrush")]
        public Brush AxisYBrush
        {
            get { return variables.AxisYBrush; }
            set
            {
                variables.AxisYBrush = value;

                NotifyPropertyChanged("AxisYBrush");
            }
        }
        #endregion

        #region Tickmarks
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"), PropertyOrder(334)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTickmarksVisible")]
        public bool AxisYTickmarksVisible
        {
            get { return variables.AxisYTickmarksVisible; }
            set
            {
                variables.AxisYTickmarksVisible = value;

                NotifyPropertyChanged("AxisYTickmarksVisible");
            }
        }
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"), PropertyOrder(335)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTickmarksMinorVisible")]
        public bool AxisYTickmarksMinorVisible
        {
            get { return variables.AxisYTickmarksMinorVisible; }
            set
            {
                variables.AxisYTickmarksMinorVisible = value;

                NotifyPropertyChanged("AxisYTickmarksMinorVisible");
            }
        }
        #endregion

        #region Label
        /// <summary>
        /// Label visibility, foreground and font go to RadarYSettings.Label, not to the axis
        /// itself.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"), PropertyOrder(340)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelVisible")]
        public bool AxisYLabelVisible
        {
            get { return variables.AxisYLabelVisible; }
            set
            {
                variables.AxisYLabelVisible = value;

                NotifyPropertyChanged("AxisYLabelVisible");
            }
        }
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"), PropertyOrder(341)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelForeground")]
        public Brush AxisYLabelForeground
        {
            get { return variables.AxisYLabelForeground; }
            set
            {
                variables.AxisYLabelForeground = value;

                NotifyPropertyChanged("AxisYLabelForeground");
            }
        }
        /// <summary>
        /// Replacing this FontSet changes the stored value, but the label keeps following the
        /// instance it was bound to until ApplyBindings runs again.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"), PropertyOrder(342)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelFontFamily")]
        public FontSet AxisYLabelFontSet
        {
            get { return variables.AxisYLabelFontSet; }
            set
            {
                variables.AxisYLabelFontSet = value;

                NotifyPropertyChanged("AxisYLabelFontSet");
            }
        }
        
        #endregion

        #region GridLines
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"), PropertyOrder(344)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridLinesVisible")]
        public bool AxisYGridLinesVisible
        {
            get { return variables.AxisYGridLinesVisible; }
            set
            {
                variables.AxisYGridLinesVisible = value;

                NotifyPropertyChanged("AxisYGridLinesVisible");
            }
        }
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"), PropertyOrder(345)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridLinesBrush")]
        public Brush AxisYGridLinesBrush
        {
            get { return variables.AxisYGridLinesBrush; }
            set
            {
                variables.AxisYGridLinesBrush = value;

                NotifyPropertyChanged("AxisYGridLinesBrush");
            }
        }
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"), PropertyOrder(346)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridLinesMinorVisible")]
        public bool AxisYGridLinesMinorVisible
        {
            get { return variables.AxisYGridLinesMinorVisible; }
            set
            {
                variables.AxisYGridLinesMinorVisible = value;

                NotifyPropertyChanged("AxisYGridLinesMinorVisible");
            }
        }
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"), PropertyOrder(347)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridLinesMinorBrush")]
        public Brush AxisYGridLinesMinorBrush
        {
            get { return variables.AxisYGridLinesMinorBrush; }
            set
            {
                variables.AxisYGridLinesMinorBrush = value;

                NotifyPropertyChanged("AxisYGridLinesMinorBrush");
            }
        }
        #endregion

        #region Interlace
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"), PropertyOrder(348)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYInterlacedVisible")]
        public bool AxisYInterlaced
        {
            get { return variables.AxisYInterlaced; }
            set
            {
                variables.AxisYInterlaced = value;

                NotifyPropertyChanged("AxisYInterlaced");
            }
        }
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"), PropertyOrder(349)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYInterlacedBrush")]
        public Brush AxisYInterlacedBrush
        {
            get { return variables.AxisYInterlacedBrush; }
            set
            {
                variables.AxisYInterlacedBrush = value;

                NotifyPropertyChanged("AxisYInterlacedBrush");
            }
        }
        #endregion
        #endregion

        #region Series
        /// <summary>
        /// The editor offers the SeriesTypesRadar list and uses the SeriesTypes generator when
        /// items are added in the collection editor.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_Series"), PropertyOrder(403)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesSettingsCollection")]
        [PropertyEditor(typeof(CollectionSettings))]
        [ItemsSouce(ItemsSouceAttribute.emKey.SeriesTypesRadar)]
        [Generator(GeneratorAttribute.emKey.SeriesTypes)]
        public Collection<SeriesSettings> SeriesSettingsCollection
        {
            // In Design mode, when nothing is stored yet and the chart has a diagram, the getter
            // returns one clone of the default series settings for each series on the diagram.
            // That list is built fresh on each read and is not stored, so edits to it are kept
            // only when it is assigned back through the setter.
            get
            {
                // The && chain checks Mode first, so outside Design mode the stored collection is
                // returned as is. A null stored collection would throw at Count whenever the first
                // two checks pass.
                if (Mode == DsnElementMode.Design && cChart.Diagram != null &&
                    variables.SeriesSettingsCollection.Count < 1)
                {
                    Collection<SeriesSettings> cSeriesSettingsCollection = new Collection<SeriesSettings>();

                    // Example: a diagram with 3 series and an empty stored collection gives 3
                    // separate clones of DefaultSeriesSettings.
                    for (int i = 0; i < cChart.Diagram.Series.Count; i++)
                    {
                        // Each series gets its own clone, so editing one entry does not change the
                        // others or the default settings; the dynamic result is converted to the
                        // element type when it is added.
                        dynamic cSeriesSettings = UIHelper.CloneParse(DefaultSeriesSettings);

                        cSeriesSettingsCollection.Add(cSeriesSettings);
                    }

                    return cSeriesSettingsCollection;
                }

                // Outside the Design fallback this returns the stored instance itself, so changes
                // made to it are kept without calling the setter.
                return variables.SeriesSettingsCollection;
            }
            set
            {
                // Assigning a collection stores it, even an empty one. An empty stored collection
                // makes the getter fall back to per-series clones again in Design mode.
                variables.SeriesSettingsCollection = value;

                NotifyPropertyChanged("SeriesSettingsCollection");
            }
        }
        #endregion

        #region Legend
        #region Main
        /// <summary>
        /// Each legend property is bound to the chart property of the same name in
        /// ThisApplyBindings.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend"), PropertyOrder((601))]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendVisibility")]
        public Visibility LegendVisibility
        {
            get { return variables.LegendVisibility; }
            set
            {
                variables.LegendVisibility = value;

                NotifyPropertyChanged("LegendVisibility");
            }
        }
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend"), PropertyOrder(602)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendHorizontalPosition")]
        public DevExpress.Xpf.Charts.HorizontalPosition LegendHorizontalPosition
        {
            get { return variables.LegendHorizontalPosition; }
            set
            {
                variables.LegendHorizontalPosition = value;

                NotifyPropertyChanged("LegendHorizontalPosition");
            }
        }
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend"), PropertyOrder(603)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendVerticalPosition")]
        public DevExpress.Xpf.Charts.VerticalPosition LegendVerticalPosition
        {
            get { return variables.LegendVerticalPosition; }
            set
            {
                variables.LegendVerticalPosition = value;

                NotifyPropertyChanged("LegendVerticalPosition");
            }
        }
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend"), PropertyOrder(604)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendOrientation")]
        public Orientation LegendOrientation
        {
            get { return variables.LegendOrientation; }
            set
            {
                variables.LegendOrientation = value;

                NotifyPropertyChanged("LegendOrientation");
            }
        }
        #endregion

        #region Style
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend"), PropertyOrder(606)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendForeground")]
        public Brush LegendForeground
        {
            get { return variables.LegendForeground; }
            set
            {
                variables.LegendForeground = value;

                NotifyPropertyChanged("LegendForeground");
            }
        }
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend"), PropertyOrder(607)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendBackground")]
        public Brush LegendBackground
        {
            get { return variables.LegendBackground; }
            set
            {
                variables.LegendBackground = value;

                NotifyPropertyChanged("LegendBackground");
            }
        }
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend"), PropertyOrder(608)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendBorderBrush")]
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
        /// The range 0 to 4095 is declared in the attribute; the setter does not check it.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend"), PropertyOrder(609)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendBorderThickness")]
        [com.JALSAVAN.WPF.AppCore.Class.Validation("MinValue=0;MaxValue=4095")]
        public Thickness LegendBorderThickness
        {
            get { return variables.LegendBorderThickness; }
            set
            {
                variables.LegendBorderThickness = value;

                NotifyPropertyChanged("LegendBorderThickness");
            }
        }
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend"), PropertyOrder(611)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendPadding")]
        [com.JALSAVAN.WPF.AppCore.Class.Validation("MinValue=0;MaxValue=4095")]
        public Thickness LegendPadding
        {
            get { return variables.LegendPadding; }
            set
            {
                variables.LegendPadding = value;

                NotifyPropertyChanged("LegendPadding");
            }
        }
        /// <summary>
        /// The range -1080 to 1080 allows negative indents, unlike the other Thickness properties,
        /// which start at 0.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend"), PropertyOrder(612)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendIndentFromDiagram")]
        [com.JALSAVAN.WPF.AppCore.Class.Validation("MinValue=-1080;MaxValue=1080")]
        public Thickness LegendIndentFromDiagram
        {
            get { return variables.LegendIndentFromDiagram; }
            set
            {
                variables.LegendIndentFromDiagram = value;

                NotifyPropertyChanged("LegendIndentFromDiagram");
            }
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Builds the visual for the data settings panel from an application resource rather than
        /// from this element's own state.
        /// </summary>
        public Visual LoadVisualDataProperty()
        {
            // If the resource is missing or is not a DataTemplate, t is null and the next line
            // throws a NullReferenceException.
            DataTemplate t = Application.Current.Resources["VisualProperty_HasPivot"] as DataTemplate;

            // LoadContent creates a new visual tree on each call; the as-cast returns null if the
            // template's root is not a Visual.
            return t.LoadContent() as Visual;
        }
        #endregion
    }
}
