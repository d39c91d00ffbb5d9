/*
 * Wraps a DevExpress ChartControl whose diagram and axes are fixed at construction by the chart
 * type, and builds its series from a DataTable on request. The constructor picks the diagram, the
 * default series type and its default settings, and creates empty settings collections. It then
 * copies the current legend, plot-area and palette properties onto the chart. ActCharting turns
 * each value column into a series, styles it from the positional settings or the defaults, and
 * ends by calling SetConstantValue to draw constant lines on the Y axis. Later changes to the
 * dependency properties reach the legend, diagram, palette, animation or series data source
 * through their change callbacks.
 */
namespace com.JALSAVAN.WPF.DevExpress.Controls
{
    #region using
    using System;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using global::DevExpress.Xpf.Charts;
    using WPF.AppCore.Class;
    #endregion

    /// <summary>
    /// Chart of the SB chart elements (uChart, Pie, Radar, Polar). The chart type picks the diagram
    /// and its axes; ActCharting builds one series per value column of DataTable, with the
    /// argument column as X and the settings of SeriesSettingsCollection (by position) or
    /// DefaultSeriesSettings; palette, legend and plot area follow the dependency properties.
    /// </summary>
    public class uChartControl : ChartControl
    {
        #region Fields

        /// <summary>
        /// Columns that never become a series.
        /// </summary>
        public string[] IgnoreColumns = new string[0];

        /// <summary>
        /// Set by the designer for the sample chart: the animation stays off.
        /// </summary>
        public bool isDesign = false;

        #endregion

        #region Constructors

        /// <summary>
        /// chartType fixes the diagram for the life of the control. Only the default branch fills
        /// AxisXSettings and AxisYSettings, only Radar fills the Radar* pair and only Polar fills
        /// the Polar* pair, so the other pairs stay null. Pie gets a SimpleDiagram2D with no axes
        /// at all. Any chart type value not named in a case falls to the XY branch.
        /// </summary>
        public uChartControl(ChartHelper.ChartType chartType)
        {
            switch (chartType)
            {
                case ChartHelper.ChartType.Pie:
                    Diagram = new SimpleDiagram2D();
                    DefaultSeriesType = typeof(PieSeries2D);
                    break;
                case ChartHelper.ChartType.Radar:
                    RadarXSettings = new RadarAxisX2D();
                    RadarYSettings = new RadarAxisY2D();
                    Diagram = new RadarDiagram2D() { AxisX = RadarXSettings, AxisY = RadarYSettings };
                    DefaultSeriesType = typeof(RadarLineSeries2D);
                    break;
                case ChartHelper.ChartType.Polar:
                    PolarXSettings = new PolarAxisX2D();
                    PolarYSettings = new PolarAxisY2D();
                    Diagram = new PolarDiagram2D() { AxisX = PolarXSettings, AxisY = PolarYSettings };
                    DefaultSeriesType = typeof(PolarLineSeries2D);
                    break;
                default:
                    AxisXSettings = new AxisX2DSettings();
                    AxisYSettings = new AxisY2DSettings();
                    // The axis labels follow the label settings held on the axis settings.
                    BindLabel(AxisXSettings.Label, AxisXSettings);
                    BindLabel(AxisYSettings.Label, AxisYSettings);
                    Diagram = new XYDiagram2D() { AxisX = AxisXSettings, AxisY = AxisYSettings };
                    DefaultSeriesType = typeof(LineSeries2D);
                    break;
            }
            // DefaultSeriesSettings is derived only here, from the type chosen above. ActCharting
            // takes the series type from the settings whenever they are not null. So
            // DefaultSeriesType itself is used only if this returns null or DefaultSeriesSettings
            // is later set to null.
            DefaultSeriesSettings = SeriesSettings.GetDefaultSeriesSettings(DefaultSeriesType);
            // Each instance gets its own empty collection. ActCharting reads its Count with no
            // null check, so it must not be set to null before charting.
            SeriesSettingsCollection = new Collection<SeriesSettings>();
            // SetConstantValue accepts a null collection here and then draws no lines.
            ConstantLineSettingsCollection = new Collection<ConstantLineSettings>();
            // Change callbacks fire only on changes, so the defaults (legend at BottomOutside and
            // Center, Chameleon palette, null plot-area brushes) are copied once at the end of the
            // constructor. Legend has to be assigned before ApplyLegend, which does nothing while
            // it is null.
            Legend = new Legend();
            ApplyLegend();
            ApplyDiagram();
            SetChartPalette(ChartPalette);
        }

        #endregion

        #region Axes

        /// <summary>
        /// Set only by the XY branch of the constructor; null for Pie, Radar and Polar charts.
        /// </summary>
        public AxisX2DSettings AxisXSettings { get; private set; }

        public AxisY2DSettings AxisYSettings { get; private set; }

        /// <summary>
        /// Set only for Radar charts; null otherwise.
        /// </summary>
        public RadarAxisX2D RadarXSettings { get; private set; }

        public RadarAxisY2D RadarYSettings { get; private set; }

        /// <summary>
        /// Set only for Polar charts; null otherwise.
        /// </summary>
        public PolarAxisX2D PolarXSettings { get; private set; }

        public PolarAxisY2D PolarYSettings { get; private set; }

        /// <summary>
        /// Binds visibility, colour, padding and font of an axis label to the Label* settings.
        /// </summary>
        private static void BindLabel(AxisLabel label, DependencyObject settings)
        {
            // Each binding uses the settings object as Source and reads the named path from it.
            // The font paths go one level deeper, through LabelFontSet.
            Bind(label, ChartTextElement.VisibleProperty, settings, "LabelVisible");
            Bind(label, Control.ForegroundProperty, settings, "LabelForeground");
            Bind(label, Control.PaddingProperty, settings, "LabelPadding");
            Bind(label, Control.FontFamilyProperty, settings, "LabelFontSet.FontFamily");
            Bind(label, Control.FontSizeProperty, settings, "LabelFontSet.FontSize");
            Bind(label, Control.FontStretchProperty, settings, "LabelFontSet.FontStretch");
            Bind(label, Control.FontStyleProperty, settings, "LabelFontSet.FontStyle");
            Bind(label, Control.FontWeightProperty, settings, "LabelFontSet.FontWeight");
        }

        private static void Bind(DependencyObject target, DependencyProperty dp, object source, string path)
        {
            // The mode and update trigger are not given, so they follow the target property's
            // metadata defaults.
            BindingOperations.SetBinding(target, dp, new Binding(path) { Source = source });
        }

        #endregion

        #region Charting

        /// <summary>
        /// Builds the series from DataTable: every column but the argument column and the
        /// IgnoreColumns becomes one series named after the column.
        /// </summary>
        public void ActCharting(string argumentColumn)
        {
            // Series are cleared before the null check, so a call with a null DataTable leaves an
            // empty chart rather than the old series.
            Diagram.Series.Clear();
            if (DataTable == null)
                return;

            int index = 0;
            foreach (DataColumn column in DataTable.Columns)
            {
                // Both tests compare names case-sensitively: string.Equals is ordinal and Contains
                // uses the default string comparer. A null argumentColumn matches no column, so
                // every column that is not ignored becomes a series.
                if (column.ColumnName.Equals(argumentColumn) || IgnoreColumns.Contains(column.ColumnName))
                    continue;

                // The n-th value column takes the n-th item of SeriesSettingsCollection, the rest
                // the default settings.
                SeriesSettings settings = index < SeriesSettingsCollection.Count ? SeriesSettingsCollection[index] : DefaultSeriesSettings;
                // With null settings the default type is used, and ApplySeriesSettings then leaves
                // the series unstyled.
                Type seriesType = settings != null ? settings.SeriesType : DefaultSeriesType;
                // The type needs a public parameterless constructor and must derive from Series;
                // otherwise CreateInstance or the cast throws.
                Series series = (Series)Activator.CreateInstance(seriesType);
                series.DisplayName = column.ColumnName;
                series.ArgumentDataMember = argumentColumn;
                series.ValueDataMember = column.ColumnName;
                // All series share the one DataTable as their data source; OnDataTableChanged
                // later swaps it on all of them together.
                series.DataSource = DataTable;
                ApplySeriesSettings(series, settings);
                Diagram.Series.Add(series);
                // index counts only columns that became series, so skipped columns use up no
                // settings. With columns Month, Sales, Note, Cost, argument Month and
                // IgnoreColumns {Note}, Sales takes item 0 and Cost item 1.
                index++;
            }
            // Constant lines are recalculated from the new set of series each time the series are
            // rebuilt.
            SetConstantValue();
        }

        private static void ApplySeriesSettings(Series series, SeriesSettings settings)
        {
            // Null settings leave every label and brush property at the series type's own
            // defaults.
            if (settings == null)
                return;
            series.LabelsVisibility = settings.LabelsVisibility;
            series.Label.ResolveOverlappingMode = settings.LabelResolveOverlappingMode;
            series.Label.ConnectorVisible = settings.LabelsConnectorVisible;
            // The brush is made from a Color value, so a later change to LabelsForeground does not
            // reach a series that already exists.
            series.Label.Foreground = new SolidColorBrush(settings.LabelsForeground);
            if (settings.LabelsFontSet != null)
                settings.LabelsFontSet.SetBindings(series.Label);
            // Only XY2DSettings carries a series colour, and it is used only when SeriesColorUse
            // is true. Otherwise Brush is left unset and the palette decides the colour.
            XY2DSettings xySettings = settings as XY2DSettings;
            if (xySettings != null && xySettings.SeriesColorUse)
                series.Brush = new SolidColorBrush(xySettings.SeriesColor);
        }

        /// <summary>
        /// Puts the constant lines of ConstantLineSettingsCollection on the Y axis: Min, Max and Avg
        /// are taken over the values of all series, Custom uses its own value.
        /// </summary>
        public void SetConstantValue()
        {
            // Only the XY branch of the constructor creates AxisYSettings, so Pie, Radar and Polar
            // charts never get constant lines.
            if (AxisYSettings == null)
                return;
            // Old lines are cleared first, so repeated calls do not stack duplicates. A null table
            // or a null collection therefore leaves the axis with no lines.
            AxisYSettings.ConstantLinesInFront.Clear();
            if (DataTable == null || ConstantLineSettingsCollection == null)
                return;

            // The query pairs every row with every series. For example, 3 rows and 2 series give 6
            // values, so Min, Max and Avg span all value columns together.
            double[] values = (from DataRow row in DataTable.Rows
                               from Series series in Diagram.Series
                               select TypeHelper.c.Dbl(row, series.ValueDataMember)).ToArray();
            foreach (ConstantLineSettings settings in ConstantLineSettingsCollection)
            {
                double value;
                // A custom line needs no data and is drawn even for an empty table. The computed
                // types are skipped when there are no values, since Min, Max and Average throw on
                // an empty array. Any type other than Min and Max takes the average.
                if (settings is CustomLineSettings)
                    value = ((CustomLineSettings)settings).ConstantLineValue;
                else if (values.Length < 1)
                    continue;
                else if (settings.ConstantLineType == ConstantLineSettings.ConstantType.Min)
                    value = values.Min();
                else if (settings.ConstantLineType == ConstantLineSettings.ConstantType.Max)
                    value = values.Max();
                else
                    value = values.Average();

                ConstantLine line = new ConstantLine() { Value = value, Brush = settings.ConstantLineBrush };
                // With ShowValue the value is appended to the title, formatted in the current
                // culture. For example, title Avg over values 10, 20 and 30 gives "Avg : 20".
                line.Title.Content = settings.ShowValue ? string.Format("{0} : {1}", settings.ConstantLineTitle, value) : settings.ConstantLineTitle;
                // The title is drawn in the same brush as the line.
                line.Title.Foreground = settings.ConstantLineBrush;
                if (settings.TitleFontSet != null)
                    settings.TitleFontSet.SetBindings(line.Title);
                // Lines are added to ConstantLinesInFront, so they are drawn over the series.
                AxisYSettings.ConstantLinesInFront.Add(line);
            }
        }

        /// <summary>
        /// Turns the animation on (with the ChartAnimation mode) or off.
        /// </summary>
        public void SetAnimationEnable(bool enable)
        {
            // When enabling, ChartAnimation supplies the mode; with its default of Disabled,
            // enabling still gives no animation.
            AnimationMode = enable ? ChartAnimation : ChartAnimationMode.Disabled;
        }

        public void SetChartPalette(ChartHelper.ChartPalette palette)
        {
            Palette = ChartHelper.GetChartPaletteInstance(palette);
        }

        #endregion

        #region Dependency properties

        #region Data

        /// <summary>
        /// Defaults to null, which makes ActCharting and SetConstantValue leave the chart empty.
        /// </summary>
        public static readonly DependencyProperty DataTableProperty = DependencyProperty.Register("DataTable",
            typeof(DataTable), typeof(uChartControl), new UIPropertyMetadata(null, OnDataTableChanged));

        public DataTable DataTable
        {
            get { return (DataTable)GetValue(DataTableProperty); }
            set { SetValue(DataTableProperty, value); }
        }

        /// <summary>
        /// A new table (e.g. from the bound worker data) goes to the series already built.
        /// </summary>
        private static void OnDataTableChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            uChartControl thisInstance = (uChartControl)d;
            // Only the data source of the existing series is swapped. Columns are not re-read and
            // constant lines are not recomputed, so a table with different columns needs
            // ActCharting again.
            foreach (Series series in thisInstance.Diagram.Series)
                series.DataSource = e.NewValue;
        }

        #endregion

        #region Chart

        /// <summary>
        /// Defaults to Disabled. The constructor does not apply it, so AnimationMode keeps
        /// ChartControl's own value until this property changes or SetAnimationEnable is called.
        /// </summary>
        public static readonly DependencyProperty ChartAnimationProperty = DependencyProperty.Register("ChartAnimation",
            typeof(ChartAnimationMode), typeof(uChartControl), new UIPropertyMetadata(ChartAnimationMode.Disabled, OnChartAnimationChanged));

        public ChartAnimationMode ChartAnimation
        {
            get { return (ChartAnimationMode)GetValue(ChartAnimationProperty); }
            set { SetValue(ChartAnimationProperty, value); }
        }

        private static void OnChartAnimationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            uChartControl thisInstance = (uChartControl)d;
            // The new value is not read from e. SetAnimationEnable reads ChartAnimation itself,
            // and isDesign makes it pass false so that the designer sample always gets Disabled.
            thisInstance.SetAnimationEnable(!thisInstance.isDesign);
        }

        /// <summary>
        /// The Chameleon default is applied by the constructor, because the callback fires only on
        /// later changes.
        /// </summary>
        public static readonly DependencyProperty ChartPaletteProperty = DependencyProperty.Register("ChartPalette",
            typeof(ChartHelper.ChartPalette), typeof(uChartControl), new UIPropertyMetadata(ChartHelper.ChartPalette.Chameleon, OnChartPaletteChanged));

        public ChartHelper.ChartPalette ChartPalette
        {
            get { return (ChartHelper.ChartPalette)GetValue(ChartPaletteProperty); }
            set { SetValue(ChartPaletteProperty, value); }
        }

        private static void OnChartPaletteChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((uChartControl)d).SetChartPalette((ChartHelper.ChartPalette)e.NewValue);
        }

        /// <summary>
        /// Through RegisterDiagram, any change here reruns the whole of ApplyDiagram, not just this
        /// one value.
        /// </summary>
        public static readonly DependencyProperty PlotAreaBackgroundProperty = RegisterDiagram("PlotAreaBackground", typeof(Brush), null);

        public Brush PlotAreaBackground
        {
            get { return (Brush)GetValue(PlotAreaBackgroundProperty); }
            set { SetValue(PlotAreaBackgroundProperty, value); }
        }

        public static readonly DependencyProperty PlotAreaBorderProperty = RegisterDiagram("PlotAreaBorder", typeof(Brush), null);

        public Brush PlotAreaBorder
        {
            get { return (Brush)GetValue(PlotAreaBorderProperty); }
            set { SetValue(PlotAreaBorderProperty, value); }
        }

        /// <summary>
        /// Used only when the diagram is an XYDiagram2D.
        /// </summary>
        public static readonly DependencyProperty DiagramRotatedProperty = RegisterDiagram("DiagramRotated", typeof(bool), false);

        public bool DiagramRotated
        {
            get { return (bool)GetValue(DiagramRotatedProperty); }
            set { SetValue(DiagramRotatedProperty, value); }
        }

        /// <summary>
        /// Shape style and start angle apply only to a CircularDiagram2D diagram; for Pie and XY
        /// charts they are stored but unused.
        /// </summary>
        public static readonly DependencyProperty DiagramShapeStyleProperty = RegisterDiagram("DiagramShapeStyle", typeof(CircularDiagramShapeStyle), CircularDiagramShapeStyle.Circle);

        public CircularDiagramShapeStyle DiagramShapeStyle
        {
            get { return (CircularDiagramShapeStyle)GetValue(DiagramShapeStyleProperty); }
            set { SetValue(DiagramShapeStyleProperty, value); }
        }

        public static readonly DependencyProperty DiagramStartAngleProperty = RegisterDiagram("DiagramStartAngle", typeof(double), 0.0);

        public double DiagramStartAngle
        {
            get { return (double)GetValue(DiagramStartAngleProperty); }
            set { SetValue(DiagramStartAngleProperty, value); }
        }

        /// <summary>
        /// One shared callback serves all the plot-area and diagram properties, so each change
        /// re-copies all of them.
        /// </summary>
        private static DependencyProperty RegisterDiagram(string name, Type type, object defaultValue)
        {
            return DependencyProperty.Register(name, type, typeof(uChartControl),
                new UIPropertyMetadata(defaultValue, (d, e) => ((uChartControl)d).ApplyDiagram()));
        }

        /// <summary>
        /// Plot area brushes go to the diagram; rotation to an XY diagram, shape and start angle
        /// to a radar or polar diagram.
        /// </summary>
        private void ApplyDiagram()
        {
            // Guards against calls made while no diagram exists; the constructor assigns Diagram
            // before its own call.
            if (Diagram == null)
                return;
            Diagram.Background = PlotAreaBackground;
            Diagram.BorderBrush = PlotAreaBorder;
            // Pie's SimpleDiagram2D matches neither branch, so it gets only the two brushes.
            if (Diagram is XYDiagram2D)
            {
                ((XYDiagram2D)Diagram).Rotated = DiagramRotated;
            }
            else if (Diagram is CircularDiagram2D)
            {
                ((CircularDiagram2D)Diagram).ShapeStyle = DiagramShapeStyle;
                ((CircularDiagram2D)Diagram).StartAngle = DiagramStartAngle;
            }
        }

        #endregion

        #region Series

        /// <summary>
        /// Has no change callback; the constructor sets it and reads it once to derive
        /// DefaultSeriesSettings.
        /// </summary>
        public static readonly DependencyProperty DefaultSeriesTypeProperty = DependencyProperty.Register("DefaultSeriesType",
            typeof(Type), typeof(uChartControl), new UIPropertyMetadata(null));

        public Type DefaultSeriesType
        {
            get { return (Type)GetValue(DefaultSeriesTypeProperty); }
            set { SetValue(DefaultSeriesTypeProperty, value); }
        }

        public static readonly DependencyProperty DefaultSeriesSettingsProperty = DependencyProperty.Register("DefaultSeriesSettings",
            typeof(SeriesSettings), typeof(uChartControl), new UIPropertyMetadata(null));

        public SeriesSettings DefaultSeriesSettings
        {
            get { return (SeriesSettings)GetValue(DefaultSeriesSettingsProperty); }
            set { SetValue(DefaultSeriesSettingsProperty, value); }
        }

        /// <summary>
        /// Items are matched to value columns by position, not by name, in ActCharting.
        /// </summary>
        public static readonly DependencyProperty SeriesSettingsCollectionProperty = DependencyProperty.Register("SeriesSettingsCollection",
            typeof(Collection<SeriesSettings>), typeof(uChartControl), new UIPropertyMetadata(null));

        public Collection<SeriesSettings> SeriesSettingsCollection
        {
            get { return (Collection<SeriesSettings>)GetValue(SeriesSettingsCollectionProperty); }
            set { SetValue(SeriesSettingsCollectionProperty, value); }
        }

        /// <summary>
        /// Read only by SetConstantValue; a change here takes effect on the next ActCharting or
        /// SetConstantValue call.
        /// </summary>
        public static readonly DependencyProperty ConstantLineSettingsCollectionProperty = DependencyProperty.Register("ConstantLineSettingsCollection",
            typeof(Collection<ConstantLineSettings>), typeof(uChartControl), new UIPropertyMetadata(null));

        public Collection<ConstantLineSettings> ConstantLineSettingsCollection
        {
            get { return (Collection<ConstantLineSettings>)GetValue(ConstantLineSettingsCollectionProperty); }
            set { SetValue(ConstantLineSettingsCollectionProperty, value); }
        }

        #endregion

        #region Legend

        /// <summary>
        /// RegisterLegend links every Legend* property to ApplyLegend, which copies all of them to
        /// the legend on any one change.
        /// </summary>
        public static readonly DependencyProperty LegendVisibilityProperty = RegisterLegend("LegendVisibility", typeof(Visibility), Visibility.Visible);

        public Visibility LegendVisibility
        {
            get { return (Visibility)GetValue(LegendVisibilityProperty); }
            set { SetValue(LegendVisibilityProperty, value); }
        }

        public static readonly DependencyProperty LegendHorizontalPositionProperty = RegisterLegend("LegendHorizontalPosition", typeof(HorizontalPosition), HorizontalPosition.Center);

        public HorizontalPosition LegendHorizontalPosition
        {
            get { return (HorizontalPosition)GetValue(LegendHorizontalPositionProperty); }
            set { SetValue(LegendHorizontalPositionProperty, value); }
        }

        /// <summary>
        /// By default the legend sits centred below the plot area, laid out horizontally.
        /// </summary>
        public static readonly DependencyProperty LegendVerticalPositionProperty = RegisterLegend("LegendVerticalPosition", typeof(VerticalPosition), VerticalPosition.BottomOutside);

        public VerticalPosition LegendVerticalPosition
        {
            get { return (VerticalPosition)GetValue(LegendVerticalPositionProperty); }
            set { SetValue(LegendVerticalPositionProperty, value); }
        }

        public static readonly DependencyProperty LegendOrientationProperty = RegisterLegend("LegendOrientation", typeof(Orientation), Orientation.Horizontal);

        public Orientation LegendOrientation
        {
            get { return (Orientation)GetValue(LegendOrientationProperty); }
            set { SetValue(LegendOrientationProperty, value); }
        }

        public static readonly DependencyProperty LegendForegroundProperty = RegisterLegend("LegendForeground", typeof(Brush), null);

        public Brush LegendForeground
        {
            get { return (Brush)GetValue(LegendForegroundProperty); }
            set { SetValue(LegendForegroundProperty, value); }
        }

        public static readonly DependencyProperty LegendBackgroundProperty = RegisterLegend("LegendBackground", typeof(Brush), null);

        public Brush LegendBackground
        {
            get { return (Brush)GetValue(LegendBackgroundProperty); }
            set { SetValue(LegendBackgroundProperty, value); }
        }

        public static readonly DependencyProperty LegendBorderBrushProperty = RegisterLegend("LegendBorderBrush", typeof(Brush), null);

        public Brush LegendBorderBrush
        {
            get { return (Brush)GetValue(LegendBorderBrushProperty); }
            set { SetValue(LegendBorderBrushProperty, value); }
        }

        public static readonly DependencyProperty LegendBorderThicknessProperty = RegisterLegend("LegendBorderThickness", typeof(Thickness), new Thickness(0));

        public Thickness LegendBorderThickness
        {
            get { return (Thickness)GetValue(LegendBorderThicknessProperty); }
            set { SetValue(LegendBorderThicknessProperty, value); }
        }

        public static readonly DependencyProperty LegendUseCheckBoxesProperty = RegisterLegend("LegendUseCheckBoxes", typeof(bool), false);

        public bool LegendUseCheckBoxes
        {
            get { return (bool)GetValue(LegendUseCheckBoxesProperty); }
            set { SetValue(LegendUseCheckBoxesProperty, value); }
        }

        public static readonly DependencyProperty LegendPaddingProperty = RegisterLegend("LegendPadding", typeof(Thickness), new Thickness(0));

        public Thickness LegendPadding
        {
            get { return (Thickness)GetValue(LegendPaddingProperty); }
            set { SetValue(LegendPaddingProperty, value); }
        }

        /// <summary>
        /// The default keeps a 5-unit gap between the legend and the diagram.
        /// </summary>
        public static readonly DependencyProperty LegendIndentFromDiagramProperty = RegisterLegend("LegendIndentFromDiagram", typeof(Thickness), new Thickness(5));

        public Thickness LegendIndentFromDiagram
        {
            get { return (Thickness)GetValue(LegendIndentFromDiagramProperty); }
            set { SetValue(LegendIndentFromDiagramProperty, value); }
        }

        /// <summary>
        /// Mirrors RegisterDiagram, with ApplyLegend as the shared callback.
        /// </summary>
        private static DependencyProperty RegisterLegend(string name, Type type, object defaultValue)
        {
            return DependencyProperty.Register(name, type, typeof(uChartControl),
                new UIPropertyMetadata(defaultValue, (d, e) => ((uChartControl)d).ApplyLegend()));
        }

        /// <summary>
        /// Copies the Legend* properties to the chart's legend.
        /// </summary>
        private void ApplyLegend()
        {
            // Legend is assigned in the constructor just before the first call. A callback that
            // runs while Legend is null copies nothing, and that value reaches the legend only on
            // the next change.
            if (Legend == null)
                return;
            Legend.Visibility = LegendVisibility;
            Legend.HorizontalPosition = LegendHorizontalPosition;
            Legend.VerticalPosition = LegendVerticalPosition;
            Legend.Orientation = LegendOrientation;
            Legend.Foreground = LegendForeground;
            Legend.Background = LegendBackground;
            Legend.BorderBrush = LegendBorderBrush;
            Legend.BorderThickness = LegendBorderThickness;
            Legend.UseCheckBoxes = LegendUseCheckBoxes;
            Legend.Padding = LegendPadding;
            Legend.IndentFromDiagram = LegendIndentFromDiagram;
        }

        #endregion

        #endregion
    }
}
