/*
 * Wraps a uChartControl as a designer element: its chart settings are edited as properties in a
 * property grid and reach the chart through bindings. The private Variables struct holds the value
 * behind every styling property except StyleName. Its constructor takes some values from the
 * chart's current state and sets the rest to fixed defaults. Each public property reads or writes
 * one field of it and raises a notification carrying its own name. ThisApplyBindings ties chart
 * and axis dependency properties to those properties through name strings, and a PropertyChanged
 * handler redraws the chart with random sample data in design mode. At run time, UpdateData binds
 * the chart's table to the worker data on its first call and afterwards only asks the chart to
 * refresh.
 */
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using static com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.PropertyEditors;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Controls.UIDesigner.PropertyEditors;
using com.JALSAVAN.WPF.DevExpress.Controls;
using DevExpress.Xpf.Charts;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.WpfPropertyGrid;
using System.Windows.Data;
using System.Windows.Media;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// Designer element for one uChartControl. It tells its base that its data is of the Chart type
    /// and exposes chart, axis, series and legend styling as grid-visible properties. cChart and
    /// variables are assigned only in the constructor, so one instance stays tied to the same chart
    /// for its whole life.
    /// </summary>
    public class SB_uChart : SB_Portlet, ISBControlDataSet
    {
        #region Fileds

        /// <summary>
        /// The target element cast to uChartControl. Every binding, sample redraw and data refresh
        /// in this class goes through this reference. A target of any other type makes it null, and
        /// construction then fails on the first dereference inside the Variables constructor.
        /// </summary>
        private uChartControl cChart;
        /// <summary>
        /// Backing store for the styling properties. Because it is a struct held in the field
        /// variables, each setter writes its field in place. Copying variables into a local and
        /// changing the copy would leave the element's state untouched. The series settings, both
        /// collections and the range bounds start out holding whatever the chart's own properties
        /// returned.
        /// </summary>
        private struct Variables
        {
            /// <summary>
            /// Builds the starting design state in two ways. Values read from cChart or its axis
            /// settings keep what the chart already has. Literal assignments impose this element's
            /// look: no animation, gray axes, Y grid lines and interlacing on, and the legend
            /// centred below the plot. A field added to the struct should be given its value here
            /// so its starting state is explicit.
            /// </summary>
            public Variables(uChartControl cChart)
            {
                //Rendering layout to generate Chart Elements
                cChart.ApplyTemplate();

                //General
                ChartAnimation = ChartAnimationMode.Disabled;
                // Null brushes leave the chart background, border and plot area without a brush
                // from this element. The border starts at zero width, and the padding at 10 on
                // every side.
                ChartBackground = null;
                ChartBorderBrush = null;
                ChartBorderThickness = new Thickness(0);
                ChartPadding = new Thickness(10);
                PlotAreaBorder = null;
                PlotAreaBackground = null;
                // The palette starts at Office. The PropertyChanged handler calls SetChartPalette
                // only on later changes, so at construction this value reaches the chart only
                // through the binding on ChartPaletteProperty.
                ChartPalette = ChartHelper.ChartPalette.Office;
                DiagramRotated = false;

                //Series
                DefaultSeriesType = cChart.DefaultSeriesType;
                DefaultSeriesSettings = cChart.DefaultSeriesSettings;
                SeriesSettingsCollection = cChart.SeriesSettingsCollection;

                //AxisX
                AxisXVisible = cChart.AxisXSettings.Visible;
                AxisXReverse = cChart.AxisXSettings.Reverse;
                AxisXBrush = new SolidColorBrush(Colors.Gray);
                AxisXTickmarksVisible = true;
                AxisXTickmarksMinorVisible = false;
                AxisXTitleContent = cChart.AxisXSettings.TitleContent;
                AxisXTitleForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF233E67"));
                AxisXTitleFontSet = cChart.AxisXSettings.TitleFontSet;
                AxisXTitleFontSet.FontSize = 12;

                //AxisX.Label
                AxisXLabelVisible = true;
                AxisXLabelForeground = new SolidColorBrush(Colors.Gray);
                AxisXLabelFontSet = cChart.AxisXSettings.LabelFontSet;
                AxisXLabelFontSet.FontSize = 12;
                AxisXLabelPadding = new Thickness(5, 1, 5, 1);
                AxisXLabelAngle = 0;
                AxisXLabelStaggered = cChart.AxisXSettings.LabelStaggered;
                AxisXLabelAutoHide = cChart.AxisXSettings.LabelAutoHide;
                AxisXLabelMinWidth = cChart.AxisXSettings.LabelMinWidth;
                AxisXLabelMaxWidth = cChart.AxisXSettings.LabelMaxWidth;
                AxisXLabelMinHeight = cChart.AxisXSettings.LabelMinHeight;
                AxisXLabelMaxHeight = cChart.AxisXSettings.LabelMaxHeight;

                //AxisX.GridLines
                AxisXGridLinesVisible = false;
                AxisXGridLinesBrush = cChart.AxisXSettings.GridLinesBrush;
                AxisXGridLinesMinorVisible = false;
                AxisXGridLinesMinorBrush = cChart.AxisXSettings.GridLinesMinorBrush;
                AxisXInterlaced = false;
                AxisXInterlacedBrush = cChart.AxisXSettings.InterlacedBrush;
                AxisXRangeMaxValue = cChart.AxisXSettings.RangeMaxValue;
                AxisXRangeMinValue = cChart.AxisXSettings.RangeMinValue;

                //AxisY
                AxisYVisible = cChart.AxisYSettings.Visible;
                AxisYReverse = cChart.AxisYSettings.Reverse;
                AxisYBrush = new SolidColorBrush(Colors.Gray);
                AxisYTickmarksVisible = true;
                AxisYTickmarksMinorVisible = true;
                AxisYTitleContent = cChart.AxisYSettings.TitleContent;
                AxisYTitleForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF233E67"));
                AxisYTitleFontSet = cChart.AxisYSettings.TitleFontSet;
                AxisYTitleFontSet.FontSize = 12;

                //AxisY.Label
                AxisYLabelVisible = true;
                AxisYLabelForeground = new SolidColorBrush(Colors.Gray);
                AxisYLabelFontSet = cChart.AxisYSettings.LabelFontSet;
                AxisYLabelFontSet.FontSize = 12;
                AxisYLabelPadding = new Thickness(5, 1, 5, 1);
                AxisYLabelAngle = 0;
                AxisYLabelStaggered = cChart.AxisYSettings.LabelStaggered;
                AxisYLabelAutoHide = cChart.AxisYSettings.LabelAutoHide;
                AxisYLabelMinWidth = cChart.AxisYSettings.LabelMinWidth;
                AxisYLabelMaxWidth = cChart.AxisYSettings.LabelMaxWidth;
                AxisYLabelMinHeight = cChart.AxisYSettings.LabelMinHeight;
                AxisYLabelMaxHeight = cChart.AxisYSettings.LabelMaxHeight;
                AxisYLabelFormat = NumericFormat.General;
                AxisYLabelPrecision = 0;

                //AxisY.GridLines
                AxisYGridLinesVisible = true;
                AxisYGridLinesBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF2D4F85"));
                AxisYGridLinesMinorVisible = false;
                AxisYGridLinesMinorBrush = cChart.AxisYSettings.GridLinesMinorBrush;
                AxisYInterlaced = true;
                AxisYInterlacedBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#112D4F85"));
                AxisYGridSpacing = Double.NaN;
                AxisYRangeMaxValue = cChart.AxisYSettings.RangeMaxValue;
                AxisYRangeMinValue = cChart.AxisYSettings.RangeMinValue;

                //SeriesSettings
                ConstantLineSettingsCollection = cChart.ConstantLineSettingsCollection;

                //Legend
                LegendVisibility = Visibility.Visible;
                LegendHorizontalPosition = HorizontalPosition.Center;
                LegendVerticalPosition = VerticalPosition.BottomOutside;
                LegendOrientation = Orientation.Horizontal;
                LegendForeground = new SolidColorBrush(Colors.Gray);
                LegendBackground = null;
                LegendBorderBrush = null;
                LegendBorderThickness = new Thickness(0);
                LegendUseCheckBoxes = false;
                LegendPadding = new Thickness(0);
                LegendIndentFromDiagram = new Thickness(5);
            }

            /// <summary>
            /// Each field name equals the public property that reads and writes it. The binding
            /// paths in ThisApplyBindings and the names checked in the PropertyChanged handler use
            /// those same names.
            /// </summary>
            public ChartAnimationMode ChartAnimation;
            public Brush ChartBackground;
            public Brush ChartBorderBrush;
            public Thickness ChartBorderThickness;
            public Thickness ChartPadding;
            public Brush PlotAreaBorder;
            public Brush PlotAreaBackground;
            public ChartHelper.ChartPalette ChartPalette;
            public bool DiagramRotated;
            /// <summary>
            /// Holds a series Type, not an instance. When it changes,
            /// SeriesSettings.GetDefaultSeriesSettings builds matching settings from it.
            /// </summary>
            public Type DefaultSeriesType;
            public SeriesSettings DefaultSeriesSettings;
            public Collection<SeriesSettings> SeriesSettingsCollection;
            public bool AxisXVisible;
            public bool AxisXReverse;
            public Brush AxisXBrush;
            public bool AxisXTickmarksVisible;
            public bool AxisXTickmarksMinorVisible;
            public string AxisXTitleContent;
            public Brush AxisXTitleForeground;
            public FontSet AxisXTitleFontSet;
            public bool AxisXLabelVisible;
            public Brush AxisXLabelForeground;
            public FontSet AxisXLabelFontSet;
            public Thickness AxisXLabelPadding;
            public int AxisXLabelAngle;
            public bool AxisXLabelStaggered;
            public bool AxisXLabelAutoHide;
            public double AxisXLabelMinWidth;
            public double AxisXLabelMaxWidth;
            public double AxisXLabelMinHeight;
            public double AxisXLabelMaxHeight;
            public bool AxisXGridLinesVisible;
            public Brush AxisXGridLinesBrush;
            public bool AxisXGridLinesMinorVisible;
            public Brush AxisXGridLinesMinorBrush;
            public bool AxisXInterlaced;
            public Brush AxisXInterlacedBrush;
            /// <summary>
            /// The range bounds are typed object so they can hold whatever the chart's
            /// RangeMaxValue and RangeMinValue returned at construction.
            /// </summary>
            public object AxisXRangeMaxValue;
            public object AxisXRangeMinValue;
            public bool AxisYVisible;
            public bool AxisYReverse;
            public Brush AxisYBrush;
            public bool AxisYTickmarksVisible;
            public bool AxisYTickmarksMinorVisible;
            public string AxisYTitleContent;
            public Brush AxisYTitleForeground;
            public FontSet AxisYTitleFontSet;
            public bool AxisYLabelVisible;
            public Brush AxisYLabelForeground;
            public FontSet AxisYLabelFontSet;
            public Thickness AxisYLabelPadding;
            public int AxisYLabelAngle;
            public bool AxisYLabelStaggered;
            public bool AxisYLabelAutoHide;
            public double AxisYLabelMinWidth;
            public double AxisYLabelMaxWidth;
            public double AxisYLabelMinHeight;
            public double AxisYLabelMaxHeight;
            public NumericFormat AxisYLabelFormat;
            public int AxisYLabelPrecision;
            public bool AxisYGridLinesVisible;
            public Brush AxisYGridLinesBrush;
            public bool AxisYGridLinesMinorVisible;
            public Brush AxisYGridLinesMinorBrush;
            /// <summary>
            /// Only the Y axis carries a grid-spacing value. It starts as NaN.
            /// </summary>
            public double AxisYGridSpacing;
            public bool AxisYInterlaced;
            public Brush AxisYInterlacedBrush;
            public object AxisYRangeMaxValue;
            public object AxisYRangeMinValue;
            public Collection<ConstantLineSettings> ConstantLineSettingsCollection;
            public Visibility LegendVisibility;
            public HorizontalPosition LegendHorizontalPosition;
            public VerticalPosition LegendVerticalPosition;
            public Orientation LegendOrientation;
            public Brush LegendForeground;
            public Brush LegendBackground;
            public Brush LegendBorderBrush;
            public Thickness LegendBorderThickness;
            public bool LegendUseCheckBoxes;
            public Thickness LegendPadding;
            public Thickness LegendIndentFromDiagram;
        }
        /// <summary>
        /// The single design-state instance. It is created once in the constructor after cChart is
        /// set, and changed afterwards only through the property setters.
        /// </summary>
        private Variables variables;

        #endregion

        #region Constructors

        /// <summary>
        /// The order of steps matters. cChart must be set before Variables reads from it, and
        /// variables must exist before ThisApplyBindings binds to properties that read it. The
        /// change handler is attached only after the bindings, so any notification raised while the
        /// bindings are set up reaches no handler of this class.
        /// </summary>
        public SB_uChart(SBBaseControl baseControl, FrameworkElement targetElement, SBPortlet cSBPortlet)
            : base(baseControl, targetElement, cSBPortlet)
        {
            // The as-cast yields null for any other element type. Nothing checks for that, so
            // targetElement must be a uChartControl.
            cChart = targetElement as uChartControl;

            // Snapshots the chart's current values and applies the fixed defaults in one step. The
            // chart's template is applied inside this call.
            variables = new Variables(cChart);

            // Calls ThisApplyBindings rather than the virtual ApplyBindings, so only this class's
            // chart and axis bindings are set here and base.ApplyBindings is not run from the
            // constructor.
            ThisApplyBindings();
            base.ToolName = "uChart";
            // From here on, every property setter of this element also runs
            // SB_uChart_PropertyChanged. Some setters trigger redraws there, and the palette
            // setter triggers a palette call.
            base.PropertyChanged += SB_uChart_PropertyChanged;

            PortletVisible = true;
            // Marks the element's data as chart data. Together with PortletVisible, this is set
            // after the handler is attached.
            ElementDataType = DataManager.DATA_TYPE.Chart;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Re-establishes all bindings: the base class's first, then the chart, axis and legend
        /// bindings of ThisApplyBindings. Each call sets every one of them again.
        /// </summary>
        public override void ApplyBindings()
        {
            base.ApplyBindings();
            ThisApplyBindings();
        }

        /// <summary>
        /// Connects each chart-level, X-axis and Y-axis dependency property to the element property
        /// named by the string. The strings are binding paths. Renaming a property without also
        /// changing its string here, its NotifyPropertyChanged string, and any match in the handler
        /// breaks the connection to the chart. The axis bindings target the AxisXSettings and
        /// AxisYSettings objects present at the time of the call.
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
            DsnBinding.SetBinding(cChart, uChartControl.DiagramRotatedProperty, this, "DiagramRotated");

            // Binds the series type, default series settings and series collection. Replacing one
            // of them in the grid also triggers a sample redraw through the handler when in design
            // mode.
            DsnBinding.SetBinding(cChart, uChartControl.DefaultSeriesTypeProperty, this, "DefaultSeriesType");
            DsnBinding.SetBinding(cChart, uChartControl.DefaultSeriesSettingsProperty, this, "DefaultSeriesSettings");
            DsnBinding.SetBinding(cChart, uChartControl.SeriesSettingsCollectionProperty, this, "SeriesSettingsCollection");

            // The axis dependency properties are declared on several owner types (Axis2D,
            // AxisX2DSettings, AxisBase). Each identifier is applied to whichever settings object
            // is passed as the target.
            DsnBinding.SetBinding(cChart.AxisXSettings, Axis2D.VisibleProperty, this, "AxisXVisible");
            DsnBinding.SetBinding(cChart.AxisXSettings, Axis2D.ReverseProperty, this, "AxisXReverse");
            DsnBinding.SetBinding(cChart.AxisXSettings, Axis2D.BrushProperty, this, "AxisXBrush");
            DsnBinding.SetBinding(cChart.AxisXSettings, Axis2D.TickmarksVisibleProperty, this, "AxisXTickmarksVisible");
            DsnBinding.SetBinding(cChart.AxisXSettings, Axis2D.TickmarksMinorVisibleProperty, this, "AxisXTickmarksMinorVisible");
            DsnBinding.SetBinding(cChart.AxisXSettings, AxisX2DSettings.TitleContentProperty, this, "AxisXTitleContent");
            DsnBinding.SetBinding(cChart.AxisXSettings, AxisX2DSettings.TitleForegroundProperty, this, "AxisXTitleForeground");
            DsnBinding.SetBinding(cChart.AxisXSettings, AxisX2DSettings.TitleFontSetProperty, this, "AxisXTitleFontSet");

            // Label bindings for the X axis, covering visibility, colour, font, padding, angle,
            // staggering, auto-hide and the four size limits.
            DsnBinding.SetBinding(cChart.AxisXSettings, AxisX2DSettings.LabelVisibleProperty, this, "AxisXLabelVisible");
            DsnBinding.SetBinding(cChart.AxisXSettings, AxisX2DSettings.LabelForegroundProperty, this, "AxisXLabelForeground");
            DsnBinding.SetBinding(cChart.AxisXSettings, AxisX2DSettings.LabelFontSetProperty, this, "AxisXLabelFontSet");
            DsnBinding.SetBinding(cChart.AxisXSettings, AxisX2DSettings.LabelPaddingProperty, this, "AxisXLabelPadding");
            DsnBinding.SetBinding(cChart.AxisXSettings, AxisX2DSettings.LabelAngleProperty, this, "AxisXLabelAngle");
            DsnBinding.SetBinding(cChart.AxisXSettings, AxisX2DSettings.LabelStaggeredProperty, this, "AxisXLabelStaggered");
            DsnBinding.SetBinding(cChart.AxisXSettings, AxisX2DSettings.LabelAutoHideProperty, this, "AxisXLabelAutoHide");
            DsnBinding.SetBinding(cChart.AxisXSettings, AxisX2DSettings.LabelMinWidthProperty, this, "AxisXLabelMinWidth");
            DsnBinding.SetBinding(cChart.AxisXSettings, AxisX2DSettings.LabelMaxWidthProperty, this, "AxisXLabelMaxWidth");
            DsnBinding.SetBinding(cChart.AxisXSettings, AxisX2DSettings.LabelMinHeightProperty, this, "AxisXLabelMinHeight");
            DsnBinding.SetBinding(cChart.AxisXSettings, AxisX2DSettings.LabelMaxHeightProperty, this, "AxisXLabelMaxHeight");

            // Grid lines, minor grid lines, interlacing and their brushes use AxisBase
            // identifiers, while the range bounds use AxisX2DSettings ones.
            DsnBinding.SetBinding(cChart.AxisXSettings, AxisBase.GridLinesVisibleProperty, this, "AxisXGridLinesVisible");
            DsnBinding.SetBinding(cChart.AxisXSettings, AxisBase.GridLinesBrushProperty, this, "AxisXGridLinesBrush");
            DsnBinding.SetBinding(cChart.AxisXSettings, AxisBase.GridLinesMinorVisibleProperty, this, "AxisXGridLinesMinorVisible");
            DsnBinding.SetBinding(cChart.AxisXSettings, AxisBase.GridLinesMinorBrushProperty, this, "AxisXGridLinesMinorBrush");
            DsnBinding.SetBinding(cChart.AxisXSettings, AxisBase.InterlacedProperty, this, "AxisXInterlaced");
            DsnBinding.SetBinding(cChart.AxisXSettings, AxisBase.InterlacedBrushProperty, this, "AxisXInterlacedBrush");
            DsnBinding.SetBinding(cChart.AxisXSettings, AxisX2DSettings.RangeMaxValueProperty, this, "AxisXRangeMaxValue");
            DsnBinding.SetBinding(cChart.AxisXSettings, AxisX2DSettings.RangeMinValueProperty, this, "AxisXRangeMinValue");

            // The Y-axis block mirrors the X-axis block, plus three bindings the X axis lacks:
            // label format, label precision and grid spacing.
            DsnBinding.SetBinding(cChart.AxisYSettings, Axis2D.VisibleProperty, this, "AxisYVisible");
            DsnBinding.SetBinding(cChart.AxisYSettings, Axis2D.ReverseProperty, this, "AxisYReverse");
            DsnBinding.SetBinding(cChart.AxisYSettings, Axis2D.BrushProperty, this, "AxisYBrush");
            DsnBinding.SetBinding(cChart.AxisYSettings, Axis2D.TickmarksVisibleProperty, this, "AxisYTickmarksVisible");
            DsnBinding.SetBinding(cChart.AxisYSettings, Axis2D.TickmarksMinorVisibleProperty, this, "AxisYTickmarksMinorVisible");
            DsnBinding.SetBinding(cChart.AxisYSettings, AxisY2DSettings.TitleContentProperty, this, "AxisYTitleContent");
            DsnBinding.SetBinding(cChart.AxisYSettings, AxisY2DSettings.TitleForegroundProperty, this, "AxisYTitleForeground");
            DsnBinding.SetBinding(cChart.AxisYSettings, AxisY2DSettings.TitleFontSetProperty, this, "AxisYTitleFontSet");

            DsnBinding.SetBinding(cChart.AxisYSettings, AxisY2DSettings.LabelVisibleProperty, this, "AxisYLabelVisible");
            DsnBinding.SetBinding(cChart.AxisYSettings, AxisY2DSettings.LabelForegroundProperty, this, "AxisYLabelForeground");
            DsnBinding.SetBinding(cChart.AxisYSettings, AxisY2DSettings.LabelFontSetProperty, this, "AxisYLabelFontSet");
            DsnBinding.SetBinding(cChart.AxisYSettings, AxisY2DSettings.LabelPaddingProperty, this, "AxisYLabelPadding");
            DsnBinding.SetBinding(cChart.AxisYSettings, AxisY2DSettings.LabelAngleProperty, this, "AxisYLabelAngle");
            DsnBinding.SetBinding(cChart.AxisYSettings, AxisY2DSettings.LabelStaggeredProperty, this, "AxisYLabelStaggered");
            DsnBinding.SetBinding(cChart.AxisYSettings, AxisY2DSettings.LabelAutoHideProperty, this, "AxisYLabelAutoHide");
            DsnBinding.SetBinding(cChart.AxisYSettings, AxisY2DSettings.LabelMinWidthProperty, this, "AxisYLabelMinWidth");
            DsnBinding.SetBinding(cChart.AxisYSettings, AxisY2DSettings.LabelMaxWidthProperty, this, "AxisYLabelMaxWidth");
            DsnBinding.SetBinding(cChart.AxisYSettings, AxisY2DSettings.LabelMinHeightProperty, this, "AxisYLabelMinHeight");
            DsnBinding.SetBinding(cChart.AxisYSettings, AxisY2DSettings.LabelMaxHeightProperty, this, "AxisYLabelMaxHeight");
            // The label format and precision are bound on the Y axis only, matching the two Y-only
            // fields in Variables.
            DsnBinding.SetBinding(cChart.AxisYSettings, AxisY2DSettings.LabelFormatProperty, this, "AxisYLabelFormat");
            DsnBinding.SetBinding(cChart.AxisYSettings, AxisY2DSettings.LabelPrecisionProperty, this, "AxisYLabelPrecision");

            DsnBinding.SetBinding(cChart.AxisYSettings, AxisBase.GridLinesVisibleProperty, this, "AxisYGridLinesVisible");
            DsnBinding.SetBinding(cChart.AxisYSettings, AxisBase.GridLinesBrushProperty, this, "AxisYGridLinesBrush");
            DsnBinding.SetBinding(cChart.AxisYSettings, AxisBase.GridLinesMinorVisibleProperty, this, "AxisYGridLinesMinorVisible");
            DsnBinding.SetBinding(cChart.AxisYSettings, AxisBase.GridLinesMinorBrushProperty, this, "AxisYGridLinesMinorBrush");
            // Grid spacing is identified through Axis.GridSpacingProperty, not through AxisBase
            // like the other grid settings.
            DsnBinding.SetBinding(cChart.AxisYSettings, Axis.GridSpacingProperty, this, "AxisYGridSpacing");
            DsnBinding.SetBinding(cChart.AxisYSettings, AxisBase.InterlacedProperty, this, "AxisYInterlaced");
            DsnBinding.SetBinding(cChart.AxisYSettings, AxisBase.InterlacedBrushProperty, this, "AxisYInterlacedBrush");
            DsnBinding.SetBinding(cChart.AxisYSettings, AxisY2DSettings.RangeMaxValueProperty, this, "AxisYRangeMaxValue");
            DsnBinding.SetBinding(cChart.AxisYSettings, AxisY2DSettings.RangeMinValueProperty, this, "AxisYRangeMinValue");

            // Constant lines are bound on the chart itself, not on an axis settings object.
            DsnBinding.SetBinding(cChart, uChartControl.ConstantLineSettingsCollectionProperty, this, "ConstantLineSettingsCollection");

            // The legend settings all bind to dependency properties of uChartControl directly.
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
        /// Reacts to this element's own change notifications by name; properties not listed here
        /// rely on their bindings alone. Switching Mode to Design draws sample data without
        /// checking IsLoaded. The series and constant-line branches redraw only in design mode and
        /// only once the chart is loaded.
        /// </summary>
        private void SB_uChart_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each branch calls Equals on e.PropertyName, so every notification reaching this
            // handler needs a non-null property name.
            if (e.PropertyName.Equals("Mode"))
            {
                if (Mode == DsnElementMode.Design)
                {
                    ActSampleCharting();
                }
            }
            else if (e.PropertyName.Equals("DefaultSeriesType"))
            {
                // A null type is ignored, and DefaultSeriesSettings must be non-null here because
                // its SeriesType is read. Picking the type the settings already have changes
                // nothing, which keeps customised settings. Picking a different type replaces the
                // settings with that type's defaults through the property setter. That raises
                // DefaultSeriesSettings, which the next branch turns into a sample redraw in
                // design mode.
                if (DefaultSeriesType != null && !DefaultSeriesType.Equals(DefaultSeriesSettings.SeriesType))
                {
                    DefaultSeriesSettings = SeriesSettings.GetDefaultSeriesSettings(DefaultSeriesType);
                }
            }
            else if (e.PropertyName.Equals("DefaultSeriesSettings"))
            {
                // The IsLoaded check keeps series and constant-line changes from drawing into a
                // chart that is not loaded yet. The Mode branch above has no such check.
                if (Mode == DsnElementMode.Design && cChart.IsLoaded)
                {
                    ActSampleCharting();
                }
            }
            else if (e.PropertyName.Equals("SeriesSettingsCollection"))
            {
                // This fires only when the collection property itself is assigned. Collection<T>
                // raises no change events, so adding or editing items in place does not reach this
                // branch.
                if (Mode == DsnElementMode.Design && cChart.IsLoaded)
                {
                    ActSampleCharting();
                }
            }
            else if (e.PropertyName.Equals("ConstantLineSettingsCollection"))
            {
                // Same rule as the series collection: only replacing the constant-line collection
                // through its setter causes a redraw.
                if (Mode == DsnElementMode.Design && cChart.IsLoaded)
                {
                    ActSampleCharting();
                }
            }
            else if (e.PropertyName.Equals("ChartPalette"))
            {
                // The palette is passed to the chart by an explicit call here, on every change and
                // in any mode, in addition to its binding.
                cChart.SetChartPalette(ChartPalette);
            }
        }

        /// <summary>
        /// Puts the chart into design state with animation turned off, then charts a generated
        /// table with a Category text column and three integer series of five rows each. It runs on
        /// a switch into design mode and on design-time series or constant-line replacement.
        /// </summary>
        private void ActSampleCharting()
        {
            cChart.isDesign = true;
            cChart.SetAnimationEnable(false);

            // Columns are added in the same order as the positional indexes used below: 0 is
            // Category, and 1 to 3 are the series.
            DataTable tSample = new DataTable();
            tSample.Columns.Add("Category", typeof(string));
            tSample.Columns.Add("Series 1", typeof(int));
            tSample.Columns.Add("Series 2", typeof(int));
            tSample.Columns.Add("Series 3", typeof(int));
            // A new Random is made on each call, so every redraw shows different values.
            Random rand = new Random();
            DateTime dt = DateTime.Now;
            // Example: started at 14:57, the categories are 14:57, 15:02, 15:07, 15:12 and 15:17.
            // Each series value falls in 0 to 99, because the upper bound of Next is exclusive.
            for (int i = 0; i < 5; i++)
            {
                DataRow newRow = tSample.NewRow();
                // HH:mm is a 24-hour format and drops the date. Started at 23:50, the categories
                // are 23:50, 23:55, 00:00, 00:05 and 00:10.
                newRow[0] = dt.AddMinutes(i * 5).ToString("HH:mm");
                newRow[1] = rand.Next(0, 100);
                newRow[2] = rand.Next(0, 100);
                newRow[3] = rand.Next(0, 100);
                tSample.Rows.Add(newRow);
            }

            // The sample table is assigned as a plain value, not a binding. The Category name
            // passed to ActCharting must equal the first column's name.
            cChart.DataTable = tSample;
            cChart.ActCharting("Category");
        }

        /// <summary>
        /// 데이터 설정
        /// </summary>
        public override void UpdateData()
        {
            // Base data handling runs first, then the chart is either wired to the worker data or
            // refreshed.
            base.UpdateData();

            // Whether the DataTable property is bound serves as the first-call marker. A table set
            // directly by ActSampleCharting is not a binding, so the first UpdateData after
            // design-time sample charting still takes this branch and replaces the sample table.
            if (!BindingOperations.IsDataBound(cChart, uChartControl.DataTableProperty))
            {
                // OneWay binding: later changes to the DataTable property of ElementWorkerData
                // flow to the chart, and nothing flows back. ActCharting then builds the chart
                // with Data.BaseColumn as its category column.
                cChart.SetBinding(uChartControl.DataTableProperty, new Binding("DataTable") { Mode = BindingMode.OneWay, Source = ElementWorkerData });
                cChart.ActCharting(Data.BaseColumn);
            }
            else
            {
                // On later calls the chart is not rebuilt. Constant values are refreshed first,
                // then the chart's own UpdateData runs.
                cChart.SetConstantValue();
                cChart.UpdateData();
            }
        }

        #endregion

        #region Properties

        #region StyleName

        /// <summary>
        /// The override changes no behaviour, since both accessors forward to the base. It exists
        /// to attach the uChart style editor and to mark the property as browsable in the grid.
        /// </summary>
        [PropertyEditor(typeof(Class.PropertyEditors.ElementStyle.SBuChart))]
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

        #region Series

        /// <summary>
        /// Listed from the SeriesTypesBasic item source in the IP list editor. The handler compares
        /// each new value with DefaultSeriesSettings.SeriesType and swaps in default settings when
        /// they differ.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_DefaultSeriesType")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(201), PropertyEditor(typeof(PropertyEditorIpList)), ItemsSouce(ItemsSouceAttribute.emKey.SeriesTypesBasic)]
        public Type DefaultSeriesType
        {
            get
            {
                return variables.DefaultSeriesType;
            }
            set
            {
                variables.DefaultSeriesType = value;
                NotifyPropertyChanged("DefaultSeriesType");
            }
        }

        /// <summary>
        /// ExpandableObjectConverter lets the grid open the settings object's members. Editing a
        /// member in place does not call this setter, so only replacing the whole object raises the
        /// notification that leads to a design-time redraw.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_DefaultSeriesSettings")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(202), PropertyEditor(typeof(ProperiesSettings)), TypeConverter(typeof(ExpandableObjectConverter))]
        public SeriesSettings DefaultSeriesSettings
        {
            get
            {
                return variables.DefaultSeriesSettings;
            }
            set
            {
                variables.DefaultSeriesSettings = value;
                NotifyPropertyChanged("DefaultSeriesSettings");
            }
        }

        #endregion

        #region General

        #region Chart

        /// <summary>
        /// Like every property below, the setter stores the value and notifies without comparing
        /// old and new, so assigning the same value again still raises a notification. The chart
        /// background starts null.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartBackground")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(203)]
        public Brush ChartBackground
        {
            get
            {
                return variables.ChartBackground;
            }
            set
            {
                variables.ChartBackground = value;
                NotifyPropertyChanged("ChartBackground");
            }
        }

        /// <summary>
        /// The chart border brush starts null, so no border colour is set until one is chosen.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartBorderBrush")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(204)]
        public Brush ChartBorderBrush
        {
            get
            {
                return variables.ChartBorderBrush;
            }
            set
            {
                variables.ChartBorderBrush = value;
                NotifyPropertyChanged("ChartBorderBrush");
            }
        }

        /// <summary>
        /// The validation rule string bounds each side between 0 and 4095. The border width starts
        /// at 0.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartBorderThickness")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(205)]
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        public Thickness ChartBorderThickness
        {
            get
            {
                return variables.ChartBorderThickness;
            }
            set
            {
                variables.ChartBorderThickness = value;
                NotifyPropertyChanged("ChartBorderThickness");
            }
        }

        /// <summary>
        /// Uses the same 0 to 4095 rule as the border thickness. The padding starts at 10 on every
        /// side.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartPadding")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(206)]
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        public Thickness ChartPadding
        {
            get
            {
                return variables.ChartPadding;
            }
            set
            {
                variables.ChartPadding = value;
                NotifyPropertyChanged("ChartPadding");
            }
        }

        /// <summary>
        /// The plot area border brush starts null.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_PlotAreaBorder")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(207)]
        public Brush PlotAreaBorder
        {
            get
            {
                return variables.PlotAreaBorder;
            }
            set
            {
                variables.PlotAreaBorder = value;
                NotifyPropertyChanged("PlotAreaBorder");
            }
        }

        /// <summary>
        /// The plot area background starts null, in the same way as the chart background.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_PlotAreaBackground")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(208)]
        public Brush PlotAreaBackground
        {
            get
            {
                return variables.PlotAreaBackground;
            }
            set
            {
                variables.PlotAreaBackground = value;
                NotifyPropertyChanged("PlotAreaBackground");
            }
        }

        /// <summary>
        /// A change reaches the chart twice: through the ChartPaletteProperty binding and through
        /// the handler's SetChartPalette call. It starts at Office.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartPalette")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(209)]
        public ChartHelper.ChartPalette ChartPalette
        {
            get
            {
                return variables.ChartPalette;
            }
            set
            {
                variables.ChartPalette = value;
                NotifyPropertyChanged("ChartPalette");
            }
        }

        #endregion

        #region Diagram

        /// <summary>
        /// This starts false, so the diagram begins unrotated.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_DiagramRotated")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(211)]
        public bool DiagramRotated
        {
            get
            {
                return variables.DiagramRotated;
            }
            set
            {
                variables.DiagramRotated = value;
                NotifyPropertyChanged("DiagramRotated");
            }
        }

        #endregion

        #region Animation

        /// <summary>
        /// This starts as Disabled. ActSampleCharting turns animation off through
        /// SetAnimationEnable(false) on its own, whatever this value is, whenever sample data is
        /// drawn.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartAnimation")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(212)]
        public ChartAnimationMode ChartAnimation
        {
            get
            {
                return variables.ChartAnimation;
            }
            set
            {
                variables.ChartAnimation = value;
                NotifyPropertyChanged("ChartAnimation");
            }
        }

        #endregion

        #endregion

        #region AxisX

        #region General

        /// <summary>
        /// The starting value is read from the chart's X axis, not fixed by this class.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXVisible")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(301)]
        public bool AxisXVisible
        {
            get
            {
                return variables.AxisXVisible;
            }
            set
            {
                variables.AxisXVisible = value;
                NotifyPropertyChanged("AxisXVisible");
            }
        }

        /// <summary>
        /// The starting value is also taken from the chart's X axis.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXReverse")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(302)]
        public bool AxisXReverse
        {
            get
            {
                return variables.AxisXReverse;
            }
            set
            {
                variables.AxisXReverse = value;
                NotifyPropertyChanged("AxisXReverse");
            }
        }

        /// <summary>
        /// The X axis brush starts as a new solid gray brush.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXBrush")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(303)]
        public Brush AxisXBrush
        {
            get
            {
                return variables.AxisXBrush;
            }
            set
            {
                variables.AxisXBrush = value;
                NotifyPropertyChanged("AxisXBrush");
            }
        }

        /// <summary>
        /// Major tickmarks start visible on the X axis.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXTickmarksVisible")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(304)]
        public bool AxisXTickmarksVisible
        {
            get
            {
                return variables.AxisXTickmarksVisible;
            }
            set
            {
                variables.AxisXTickmarksVisible = value;
                NotifyPropertyChanged("AxisXTickmarksVisible");
            }
        }

        /// <summary>
        /// Minor X tickmarks start hidden, while on the Y axis they start visible.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXTickmarksMinorVisible")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(305)]
        public bool AxisXTickmarksMinorVisible
        {
            get
            {
                return variables.AxisXTickmarksMinorVisible;
            }
            set
            {
                variables.AxisXTickmarksMinorVisible = value;
                NotifyPropertyChanged("AxisXTickmarksMinorVisible");
            }
        }

        /// <summary>
        /// Limited to 100 characters by its validation rule. It starts as the chart's own X title
        /// text.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXTitleContent")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(306)]
        [ValidationAttribute("MaxLen=100")]
        public string AxisXTitleContent
        {
            get
            {
                return variables.AxisXTitleContent;
            }
            set
            {
                variables.AxisXTitleContent = value;
                NotifyPropertyChanged("AxisXTitleContent");
            }
        }

        /// <summary>
        /// The title colour starts as an opaque brush, given by the FF alpha in its ARGB string.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXTitleForeground")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(307)]
        public Brush AxisXTitleForeground
        {
            get
            {
                return variables.AxisXTitleForeground;
            }
            set
            {
                variables.AxisXTitleForeground = value;
                NotifyPropertyChanged("AxisXTitleForeground");
            }
        }

        /// <summary>
        /// The font set is the chart's own title font set with its size forced to 12 at
        /// construction.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXTitleFontFamily")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(308)]
        public FontSet AxisXTitleFontSet
        {
            get
            {
                return variables.AxisXTitleFontSet;
            }
            set
            {
                variables.AxisXTitleFontSet = value;
                NotifyPropertyChanged("AxisXTitleFontSet");
            }
        }

        #endregion

        #region Label

        /// <summary>
        /// X axis labels start visible.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelVisible")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(310)]
        public bool AxisXLabelVisible
        {
            get
            {
                return variables.AxisXLabelVisible;
            }
            set
            {
                variables.AxisXLabelVisible = value;
                NotifyPropertyChanged("AxisXLabelVisible");
            }
        }

        /// <summary>
        /// The label colour starts as a solid gray brush.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelForeground")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(311)]
        public Brush AxisXLabelForeground
        {
            get
            {
                return variables.AxisXLabelForeground;
            }
            set
            {
                variables.AxisXLabelForeground = value;
                NotifyPropertyChanged("AxisXLabelForeground");
            }
        }

        /// <summary>
        /// The font set is the chart's own label font set with its size forced to 12 at
        /// construction.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXTitleFontFamily")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(312)]
        public FontSet AxisXLabelFontSet
        {
            get
            {
                return variables.AxisXLabelFontSet;
            }
            set
            {
                variables.AxisXLabelFontSet = value;
                NotifyPropertyChanged("AxisXLabelFontSet");
            }
        }

        /// <summary>
        /// Bounded 0 to 4095 per side. It starts at 5 left and right and 1 top and bottom.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelPadding")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(314)]
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        public Thickness AxisXLabelPadding
        {
            get
            {
                return variables.AxisXLabelPadding;
            }
            set
            {
                variables.AxisXLabelPadding = value;
                NotifyPropertyChanged("AxisXLabelPadding");
            }
        }

        /// <summary>
        /// Edited with a slider limited to whole degrees from 0 to 360. It starts at 0.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelAngle")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(315), PropertyEditor(typeof(SliderEditor)), NumberRange(0, 360, 1)]
        public int AxisXLabelAngle
        {
            get
            {
                return variables.AxisXLabelAngle;
            }
            set
            {
                variables.AxisXLabelAngle = value;
                NotifyPropertyChanged("AxisXLabelAngle");
            }
        }

        /// <summary>
        /// The starting value comes from the chart's X axis settings.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelStaggered")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(316)]
        public bool AxisXLabelStaggered
        {
            get
            {
                return variables.AxisXLabelStaggered;
            }
            set
            {
                variables.AxisXLabelStaggered = value;
                NotifyPropertyChanged("AxisXLabelStaggered");
            }
        }

        /// <summary>
        /// The starting value comes from the chart's X axis settings, like staggering.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelAutoHide")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(316)]
        public bool AxisXLabelAutoHide
        {
            get
            {
                return variables.AxisXLabelAutoHide;
            }
            set
            {
                variables.AxisXLabelAutoHide = value;
                NotifyPropertyChanged("AxisXLabelAutoHide");
            }
        }

        /// <summary>
        /// The rule string gives a range of 0 to 4096 and also names Infinity and NaN. The value
        /// starts as the chart's own.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelMinWidth")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(317)]
        [ValidationAttribute("MinValue=0;MaxValue=4096;Infinity;NaN")]
        public double AxisXLabelMinWidth
        {
            get
            {
                return variables.AxisXLabelMinWidth;
            }
            set
            {
                variables.AxisXLabelMinWidth = value;
                NotifyPropertyChanged("AxisXLabelMinWidth");
            }
        }

        /// <summary>
        /// Same rule as the minimum width, so the maximum may likewise be given as Infinity or NaN.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelMaxWidth")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(318)]
        [ValidationAttribute("MinValue=0;MaxValue=4096;Infinity;NaN")]
        public double AxisXLabelMaxWidth
        {
            get
            {
                return variables.AxisXLabelMaxWidth;
            }
            set
            {
                variables.AxisXLabelMaxWidth = value;
                NotifyPropertyChanged("AxisXLabelMaxWidth");
            }
        }

        /// <summary>
        /// Heights use a range of 0 to 2160 instead of the 4096 used for widths, again naming
        /// Infinity and NaN.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelMinHeight")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(319)]
        [ValidationAttribute("MinValue=0;MaxValue=2160;Infinity;NaN")]
        public double AxisXLabelMinHeight
        {
            get
            {
                return variables.AxisXLabelMinHeight;
            }
            set
            {
                variables.AxisXLabelMinHeight = value;
                NotifyPropertyChanged("AxisXLabelMinHeight");
            }
        }

        /// <summary>
        /// Same height rule as the minimum height, starting from the chart's value.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelMaxHeight")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(320)]
        [ValidationAttribute("MinValue=0;MaxValue=2160;Infinity;NaN")]
        public double AxisXLabelMaxHeight
        {
            get
            {
                return variables.AxisXLabelMaxHeight;
            }
            set
            {
                variables.AxisXLabelMaxHeight = value;
                NotifyPropertyChanged("AxisXLabelMaxHeight");
            }
        }

        #endregion

        #region GridLines

        /// <summary>
        /// X grid lines start off even though their brush is copied from the chart.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXGridLinesVisible")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(321)]
        public bool AxisXGridLinesVisible
        {
            get
            {
                return variables.AxisXGridLinesVisible;
            }
            set
            {
                variables.AxisXGridLinesVisible = value;
                NotifyPropertyChanged("AxisXGridLinesVisible");
            }
        }

        /// <summary>
        /// The brush is kept from the chart, so switching grid lines on shows the chart's brush.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXGridLinesBrush")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(322)]
        public Brush AxisXGridLinesBrush
        {
            get
            {
                return variables.AxisXGridLinesBrush;
            }
            set
            {
                variables.AxisXGridLinesBrush = value;
                NotifyPropertyChanged("AxisXGridLinesBrush");
            }
        }

        /// <summary>
        /// Minor X grid lines start off.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXGridLinesMinorVisible")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(323)]
        public bool AxisXGridLinesMinorVisible
        {
            get
            {
                return variables.AxisXGridLinesMinorVisible;
            }
            set
            {
                variables.AxisXGridLinesMinorVisible = value;
                NotifyPropertyChanged("AxisXGridLinesMinorVisible");
            }
        }

        /// <summary>
        /// The minor brush is also kept from the chart.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXGridLinesMinorBrush")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(324)]
        public Brush AxisXGridLinesMinorBrush
        {
            get
            {
                return variables.AxisXGridLinesMinorBrush;
            }
            set
            {
                variables.AxisXGridLinesMinorBrush = value;
                NotifyPropertyChanged("AxisXGridLinesMinorBrush");
            }
        }

        /// <summary>
        /// Interlacing starts off on X, while it starts on for Y.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXInterlacedVisible")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(325)]
        public bool AxisXInterlaced
        {
            get
            {
                return variables.AxisXInterlaced;
            }
            set
            {
                variables.AxisXInterlaced = value;
                NotifyPropertyChanged("AxisXInterlaced");
            }
        }

        /// <summary>
        /// The interlace brush is copied from the chart, unlike the Y axis, which uses a faint
        /// fixed brush.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXInterlacedBrush")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(326)]
        public Brush AxisXInterlacedBrush
        {
            get
            {
                return variables.AxisXInterlacedBrush;
            }
            set
            {
                variables.AxisXInterlacedBrush = value;
                NotifyPropertyChanged("AxisXInterlacedBrush");
            }
        }

        /// <summary>
        /// Typed object but validated against a numeric range of 0 to 4096. It starts as the
        /// chart's own value.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXRangeMaxValue")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(327)]
        [ValidationAttribute("MinValue=0;MaxValue=4096")]
        public object AxisXRangeMaxValue
        {
            get
            {
                return variables.AxisXRangeMaxValue;
            }
            set
            {
                variables.AxisXRangeMaxValue = value;
                NotifyPropertyChanged("AxisXRangeMaxValue");
            }
        }

        /// <summary>
        /// Same rule and source as the maximum bound.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXRangeMinValue")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisX")]
        [PropertyOrder(328)]
        [ValidationAttribute("MinValue=0;MaxValue=4096")]
        public object AxisXRangeMinValue
        {
            get
            {
                return variables.AxisXRangeMinValue;
            }
            set
            {
                variables.AxisXRangeMinValue = value;
                NotifyPropertyChanged("AxisXRangeMinValue");
            }
        }

        #endregion

        #endregion

        #region AxisY

        #region General

        /// <summary>
        /// The Y axis properties follow the X axis pattern. Their grid category and order numbers
        /// start at 331.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYVisible")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(331)]
        public bool AxisYVisible
        {
            get
            {
                return variables.AxisYVisible;
            }
            set
            {
                variables.AxisYVisible = value;
                NotifyPropertyChanged("AxisYVisible");
            }
        }

        /// <summary>
        /// The starting value comes from the chart's Y axis.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYReverse")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(332)]
        public bool AxisYReverse
        {
            get
            {
                return variables.AxisYReverse;
            }
            set
            {
                variables.AxisYReverse = value;
                NotifyPropertyChanged("AxisYReverse");
            }
        }

        /// <summary>
        /// The Y axis brush starts as a solid gray brush, matching the X axis.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYBrush")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(333)]
        public Brush AxisYBrush
        {
            get
            {
                return variables.AxisYBrush;
            }
            set
            {
                variables.AxisYBrush = value;
                NotifyPropertyChanged("AxisYBrush");
            }
        }

        /// <summary>
        /// Major Y tickmarks start visible.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTickmarksVisible")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(334)]
        public bool AxisYTickmarksVisible
        {
            get
            {
                return variables.AxisYTickmarksVisible;
            }
            set
            {
                variables.AxisYTickmarksVisible = value;
                NotifyPropertyChanged("AxisYTickmarksVisible");
            }
        }

        /// <summary>
        /// Minor Y tickmarks start visible, unlike the X axis.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTickmarksMinorVisible")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(335)]
        public bool AxisYTickmarksMinorVisible
        {
            get
            {
                return variables.AxisYTickmarksMinorVisible;
            }
            set
            {
                variables.AxisYTickmarksMinorVisible = value;
                NotifyPropertyChanged("AxisYTickmarksMinorVisible");
            }
        }

        /// <summary>
        /// Limited to 100 characters. It starts as the chart's own Y title text.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTitleContent")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(336)]
        [ValidationAttribute("MaxLen=100")]
        public string AxisYTitleContent
        {
            get
            {
                return variables.AxisYTitleContent;
            }
            set
            {
                variables.AxisYTitleContent = value;
                NotifyPropertyChanged("AxisYTitleContent");
            }
        }

        /// <summary>
        /// Starts with the same opaque title colour as the X axis.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTitleForeground")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(337)]
        public Brush AxisYTitleForeground
        {
            get
            {
                return variables.AxisYTitleForeground;
            }
            set
            {
                variables.AxisYTitleForeground = value;
                NotifyPropertyChanged("AxisYTitleForeground");
            }
        }

        /// <summary>
        /// The chart's Y title font set, with its size forced to 12 at construction.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTitleFontFamily")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(338)]
        public FontSet AxisYTitleFontSet
        {
            get
            {
                return variables.AxisYTitleFontSet;
            }
            set
            {
                variables.AxisYTitleFontSet = value;
                NotifyPropertyChanged("AxisYTitleFontSet");
            }
        }

        #endregion

        #region Label

        /// <summary>
        /// Y labels start visible.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelVisible")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(340)]
        public bool AxisYLabelVisible
        {
            get
            {
                return variables.AxisYLabelVisible;
            }
            set
            {
                variables.AxisYLabelVisible = value;
                NotifyPropertyChanged("AxisYLabelVisible");
            }
        }

        /// <summary>
        /// The Y label colour starts as a solid gray brush.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelForeground")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(341)]
        public Brush AxisYLabelForeground
        {
            get
            {
                return variables.AxisYLabelForeground;
            }
            set
            {
                variables.AxisYLabelForeground = value;
                NotifyPropertyChanged("AxisYLabelForeground");
            }
        }

        /// <summary>
        /// The chart's Y label font set, with its size forced to 12 at construction.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelFontFamily")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(342)]
        public FontSet AxisYLabelFontSet
        {
            get
            {
                return variables.AxisYLabelFontSet;
            }
            set
            {
                variables.AxisYLabelFontSet = value;
                NotifyPropertyChanged("AxisYLabelFontSet");
            }
        }

        /// <summary>
        /// Bounded 0 to 4095 per side. It starts at 5, 1, 5, 1, the same as the X labels.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelPadding")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(344)]
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        public Thickness AxisYLabelPadding
        {
            get
            {
                return variables.AxisYLabelPadding;
            }
            set
            {
                variables.AxisYLabelPadding = value;
                NotifyPropertyChanged("AxisYLabelPadding");
            }
        }

        /// <summary>
        /// Slider from 0 to 360 in whole degrees. It starts at 0.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelAngle")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(345), PropertyEditor(typeof(SliderEditor)), NumberRange(0, 360, 1)]
        public int AxisYLabelAngle
        {
            get
            {
                return variables.AxisYLabelAngle;
            }
            set
            {
                variables.AxisYLabelAngle = value;
                NotifyPropertyChanged("AxisYLabelAngle");
            }
        }

        /// <summary>
        /// The starting value comes from the chart's Y axis settings.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelStaggered")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(346)]
        public bool AxisYLabelStaggered
        {
            get
            {
                return variables.AxisYLabelStaggered;
            }
            set
            {
                variables.AxisYLabelStaggered = value;
                NotifyPropertyChanged("AxisYLabelStaggered");
            }
        }

        /// <summary>
        /// The starting value comes from the chart's Y axis settings.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelAutoHide")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(346)]
        public bool AxisYLabelAutoHide
        {
            get
            {
                return variables.AxisYLabelAutoHide;
            }
            set
            {
                variables.AxisYLabelAutoHide = value;
                NotifyPropertyChanged("AxisYLabelAutoHide");
            }
        }

        /// <summary>
        /// Range 0 to 4096, also naming Infinity and NaN. It starts from the chart's value.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelMinWidth")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(347)]
        [ValidationAttribute("MinValue=0;MaxValue=4096;Infinity;NaN")]
        public double AxisYLabelMinWidth
        {
            get
            {
                return variables.AxisYLabelMinWidth;
            }
            set
            {
                variables.AxisYLabelMinWidth = value;
                NotifyPropertyChanged("AxisYLabelMinWidth");
            }
        }

        /// <summary>
        /// Same width rule as the minimum.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelMaxWidth")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(348)]
        [ValidationAttribute("MinValue=0;MaxValue=4096;Infinity;NaN")]
        public double AxisYLabelMaxWidth
        {
            get
            {
                return variables.AxisYLabelMaxWidth;
            }
            set
            {
                variables.AxisYLabelMaxWidth = value;
                NotifyPropertyChanged("AxisYLabelMaxWidth");
            }
        }

        /// <summary>
        /// Range 0 to 2160, also naming Infinity and NaN.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelMinHeight")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(349)]
        [ValidationAttribute("MinValue=0;MaxValue=2160;Infinity;NaN")]
        public double AxisYLabelMinHeight
        {
            get
            {
                return variables.AxisYLabelMinHeight;
            }
            set
            {
                variables.AxisYLabelMinHeight = value;
                NotifyPropertyChanged("AxisYLabelMinHeight");
            }
        }

        /// <summary>
        /// Same height rule as the minimum.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelMaxHeight")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(350)]
        [ValidationAttribute("MinValue=0;MaxValue=2160;Infinity;NaN")]
        public double AxisYLabelMaxHeight
        {
            get
            {
                return variables.AxisYLabelMaxHeight;
            }
            set
            {
                variables.AxisYLabelMaxHeight = value;
                NotifyPropertyChanged("AxisYLabelMaxHeight");
            }
        }

        /// <summary>
        /// Y only; it starts as General and is bound to the axis's LabelFormatProperty.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelFormat")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(351)]
        public NumericFormat AxisYLabelFormat
        {
            get
            {
                return variables.AxisYLabelFormat;
            }
            set
            {
                variables.AxisYLabelFormat = value;
                NotifyPropertyChanged("AxisYLabelFormat");
            }
        }

        /// <summary>
        /// Validated between 0 and 10. It starts at 0 and is bound alongside the label format.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelPrecision")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(352)]
        [ValidationAttribute("MinValue=0;MaxValue=10")]
        public int AxisYLabelPrecision
        {
            get
            {
                return variables.AxisYLabelPrecision;
            }
            set
            {
                variables.AxisYLabelPrecision = value;
                NotifyPropertyChanged("AxisYLabelPrecision");
            }
        }

        #endregion

        #region GridLines

        /// <summary>
        /// Y grid lines start visible, while X grid lines start hidden.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridLinesVisible")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(353)]
        public bool AxisYGridLinesVisible
        {
            get
            {
                return variables.AxisYGridLinesVisible;
            }
            set
            {
                variables.AxisYGridLinesVisible = value;
                NotifyPropertyChanged("AxisYGridLinesVisible");
            }
        }

        /// <summary>
        /// It starts as an opaque brush whose RGB the interlace brush reuses.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridLinesBrush")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(354)]
        public Brush AxisYGridLinesBrush
        {
            get
            {
                return variables.AxisYGridLinesBrush;
            }
            set
            {
                variables.AxisYGridLinesBrush = value;
                NotifyPropertyChanged("AxisYGridLinesBrush");
            }
        }

        /// <summary>
        /// Minor Y grid lines start off.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridLinesMinorVisible")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(355)]
        public bool AxisYGridLinesMinorVisible
        {
            get
            {
                return variables.AxisYGridLinesMinorVisible;
            }
            set
            {
                variables.AxisYGridLinesMinorVisible = value;
                NotifyPropertyChanged("AxisYGridLinesMinorVisible");
            }
        }

        /// <summary>
        /// The minor brush is kept from the chart's Y axis.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridLinesMinorBrush")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(356)]
        public Brush AxisYGridLinesMinorBrush
        {
            get
            {
                return variables.AxisYGridLinesMinorBrush;
            }
            set
            {
                variables.AxisYGridLinesMinorBrush = value;
                NotifyPropertyChanged("AxisYGridLinesMinorBrush");
            }
        }

        /// <summary>
        /// The rule allows 1 to 1080 or NaN, so 0 is outside it. The value starts as NaN.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridSpacing")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(357)]
        [ValidationAttribute("MinValue=1;MaxValue=1080;NaN")]
        public double AxisYGridSpacing
        {
            get
            {
                return variables.AxisYGridSpacing;
            }
            set
            {
                variables.AxisYGridSpacing = value;
                NotifyPropertyChanged("AxisYGridSpacing");
            }
        }

        /// <summary>
        /// Y interlacing starts on.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYInterlacedVisible")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(358)]
        public bool AxisYInterlaced
        {
            get
            {
                return variables.AxisYInterlaced;
            }
            set
            {
                variables.AxisYInterlaced = value;
                NotifyPropertyChanged("AxisYInterlaced");
            }
        }

        /// <summary>
        /// Starts as the faint brush with alpha 0x11 and the grid lines' RGB.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYInterlacedBrush")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(359)]
        public Brush AxisYInterlacedBrush
        {
            get
            {
                return variables.AxisYInterlacedBrush;
            }
            set
            {
                variables.AxisYInterlacedBrush = value;
                NotifyPropertyChanged("AxisYInterlacedBrush");
            }
        }

        /// <summary>
        /// Typed object and validated from 0 to 2160, a narrower range than the X bounds. It starts
        /// from the chart.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYRangeMaxValue")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(360)]
        [ValidationAttribute("MinValue=0;MaxValue=2160")]
        public object AxisYRangeMaxValue
        {
            get
            {
                return variables.AxisYRangeMaxValue;
            }
            set
            {
                variables.AxisYRangeMaxValue = value;
                NotifyPropertyChanged("AxisYRangeMaxValue");
            }
        }

        /// <summary>
        /// Same rule and source as the Y maximum.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYRangeMinValue")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(361)]
        [ValidationAttribute("MinValue=0;MaxValue=2160")]
        public object AxisYRangeMinValue
        {
            get
            {
                return variables.AxisYRangeMinValue;
            }
            set
            {
                variables.AxisYRangeMinValue = value;
                NotifyPropertyChanged("AxisYRangeMinValue");
            }
        }

        #endregion

        #endregion

        #region SeriesSettings

        /// <summary>
        /// Shown under the Y axis category and edited as a collection with the ConstantLine item
        /// source and generator. Only assigning a new collection triggers a design-time redraw.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineSettingsCollection")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(371), PropertyEditor(typeof(CollectionSettings)), ItemsSouce(ItemsSouceAttribute.emKey.ConstantLine), Generator(GeneratorAttribute.emKey.ConstantLine)]
        public Collection<ConstantLineSettings> ConstantLineSettingsCollection
        {
            get
            {
                return variables.ConstantLineSettingsCollection;
            }
            set
            {
                variables.ConstantLineSettingsCollection = value;
                NotifyPropertyChanged("ConstantLineSettingsCollection");
            }
        }

        /// <summary>
        /// The collection editor offers the SeriesTypesBasic source and the SeriesTypes generator.
        /// It is bound on the chart, and replacing it redraws sample data in design mode once the
        /// chart is loaded.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesSettingsCollection")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Series")]
        [PropertyOrder(403), PropertyEditor(typeof(CollectionSettings)), ItemsSouce(ItemsSouceAttribute.emKey.SeriesTypesBasic), Generator(GeneratorAttribute.emKey.SeriesTypes)]
        public Collection<SeriesSettings> SeriesSettingsCollection
        {
            get
            {
                return variables.SeriesSettingsCollection;
            }
            set
            {
                variables.SeriesSettingsCollection = value;
                NotifyPropertyChanged("SeriesSettingsCollection");
            }
        }

        #endregion

        #region Legend

        /// <summary>
        /// The legend starts visible and is bound straight to the chart.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendVisibility")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [PropertyOrder(601)]
        public Visibility LegendVisibility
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

        /// <summary>
        /// The legend starts centred horizontally.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendHorizontalPosition")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [PropertyOrder(602)]
        public HorizontalPosition LegendHorizontalPosition
        {
            get
            {
                return variables.LegendHorizontalPosition;
            }
            set
            {
                variables.LegendHorizontalPosition = value;
                NotifyPropertyChanged("LegendHorizontalPosition");
            }
        }

        /// <summary>
        /// The legend starts at BottomOutside, placing it below and outside the diagram.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendVerticalPosition")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [PropertyOrder(603)]
        public VerticalPosition LegendVerticalPosition
        {
            get
            {
                return variables.LegendVerticalPosition;
            }
            set
            {
                variables.LegendVerticalPosition = value;
                NotifyPropertyChanged("LegendVerticalPosition");
            }
        }

        /// <summary>
        /// The legend starts with a horizontal layout.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendOrientation")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [PropertyOrder(604)]
        public Orientation LegendOrientation
        {
            get
            {
                return variables.LegendOrientation;
            }
            set
            {
                variables.LegendOrientation = value;
                NotifyPropertyChanged("LegendOrientation");
            }
        }

        /// <summary>
        /// The legend text starts as a solid gray brush.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendForeground")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [PropertyOrder(606)]
        public Brush LegendForeground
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

        /// <summary>
        /// The legend background starts null.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendBackground")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [PropertyOrder(607)]
        public Brush LegendBackground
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

        /// <summary>
        /// The legend border brush starts null.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendBorderBrush")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [PropertyOrder(608)]
        public Brush LegendBorderBrush
        {
            get
            {
                return variables.LegendBorderBrush;
            }
            set
            {
                variables.LegendBorderBrush = value;
                NotifyPropertyChanged("LegendBorderBrush");
            }
        }

        /// <summary>
        /// Bounded 0 to 4095 per side. It starts at 0.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendBorderThickness")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [PropertyOrder(609)]
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        public Thickness LegendBorderThickness
        {
            get
            {
                return variables.LegendBorderThickness;
            }
            set
            {
                variables.LegendBorderThickness = value;
                NotifyPropertyChanged("LegendBorderThickness");
            }
        }

        /// <summary>
        /// Bounded 0 to 4095. It starts at 0.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendPadding")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [PropertyOrder(611)]
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        public Thickness LegendPadding
        {
            get
            {
                return variables.LegendPadding;
            }
            set
            {
                variables.LegendPadding = value;
                NotifyPropertyChanged("LegendPadding");
            }
        }

        /// <summary>
        /// The only thickness here whose rule admits negative values, from -1080 to 1080. It starts
        /// at 5 on every side.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendIndentFromDiagram")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [PropertyOrder(612)]
        [ValidationAttribute("MinValue=-1080;MaxValue=1080")]
        public Thickness LegendIndentFromDiagram
        {
            get
            {
                return variables.LegendIndentFromDiagram;
            }
            set
            {
                variables.LegendIndentFromDiagram = value;
                NotifyPropertyChanged("LegendIndentFromDiagram");
            }
        }

        #endregion

        #endregion //end of Properties

        #region Provided Methods

        /// <summary>
        /// Custom 속성창의 DynamicResource를 등록하기 위한 Visual Property의 정보를 Load
        /// Visual Property의 정보는 "VisualProperty_HasPivot" 리소스 참조
        /// </summary>
        public Visual LoadVisualDataProperty()
        {
            // Requires a running Application whose resources hold a DataTemplate under this key.
            // If the key is missing or holds another type, the as-cast gives null and the next
            // line throws.
            DataTemplate dt = Application.Current.Resources["VisualProperty_HasPivot"] as DataTemplate;
            // LoadContent creates a new visual tree on each call. The result is null if the
            // template's root is not a Visual.
            return dt.LoadContent() as Visual;
        }

        #endregion
    }
}
