/*
 * Holds the settings of a category chart over a DataTable as dependency properties and picks which
 * legend part of its control template is shown; it builds no series itself. The static constructor
 * points the default style at this type, so the parts come from that style's template.
 * OnApplyTemplate fetches PART_DataChart and runs ActLegendPanel, and OnPropertyChanged runs
 * ActLegendPanel again whenever LegendPanelType changes. Before the template is applied, that
 * choice finds no parts. ActCharting only stores the category column in KeyColumn, and apart from
 * LegendPanelType no property change triggers any code here.
 */
using System.Data;
using System.Windows;
using System.Windows.Controls;

using Infragistics.Controls;
using Infragistics.Controls.Charts;

namespace com.JALSAVAN.WPF.Infragistics.Controls
{
    /// <summary>
    /// Category chart over a DataTable: holds the KeyColumn (category labels), IgnoreColumns,
    /// ChartType and the axis, series and legend settings the chart element binds; no series are
    /// built here. The plot area is the PART_DataChart template part, the legend the PART_Legend
    /// part (chosen by LegendPanelType).
    /// </summary>
    [TemplatePart(Name = "PART_DataChart", Type = typeof(SeriesViewer))]
    [TemplatePart(Name = "PART_ItemLegend", Type = typeof(ItemLegend))]
    [TemplatePart(Name = "PART_LegendPanel", Type = typeof(OptionsPanel))]
    public class uDataChart : ContentControl
    {
        #region [Template_PART]
        /// <summary>
        /// Filled by OnApplyTemplate with an "as" cast, so it is null before the template is
        /// applied or when the template lacks a matching SeriesViewer.
        /// </summary>
        public SeriesViewer PART_DataChart { get; set; }
        /// <summary>
        /// Whichever of PART_ItemLegend and PART_LegendPanel ActLegendPanel last chose. It is typed
        /// Control so that it can hold either, and it is null when that part is missing.
        /// </summary>
        public Control PART_Legend { get; set; }
        #endregion

        #region [Field]
        /// <summary>
        /// Columns that never become a series.
        /// </summary>
        public string[] IgnoreColumns { get; set; }

        /// <summary>
        /// Whether the series animate when the data changes (switched off in design mode).
        /// </summary>
        public bool IsAnimationSeries { get; set; }

        /// <summary>
        /// Label settings of the category (X) and value (Y) axis.
        /// </summary>
        public AxisLabelSettings AxisXLabelSettings { get; private set; }
        /// <summary>
        /// Both are created once in the constructor, and the private setters keep them from being
        /// replaced.
        /// </summary>
        public AxisLabelSettings AxisYLabelSettings { get; private set; }
        #endregion

        #region [DependencyProperty]
        /// <summary>
        /// No default is given, so DataTable and KeyColumn start as null.
        /// </summary>
        public static readonly DependencyProperty DataTableProperty = DependencyProperty.Register("DataTable", typeof(DataTable), typeof(uDataChart));
        public static readonly DependencyProperty KeyColumnProperty = DependencyProperty.Register("KeyColumn", typeof(string), typeof(uDataChart));
        /// <summary>
        /// Interval, minimum and maximum default to double.NaN, not 0. Any comparison with NaN is
        /// false, so a reader must test them with double.IsNaN.
        /// </summary>
        public static readonly DependencyProperty AxisXIntervalProperty = DependencyProperty.Register("AxisXInterval", typeof(double), typeof(uDataChart), new PropertyMetadata(double.NaN));
        public static readonly DependencyProperty AxisYIntervalProperty = DependencyProperty.Register("AxisYInterval", typeof(double), typeof(uDataChart), new PropertyMetadata(double.NaN));
        public static readonly DependencyProperty AxisXMinimumProperty = DependencyProperty.Register("AxisXMinimum", typeof(double), typeof(uDataChart), new PropertyMetadata(double.NaN));
        public static readonly DependencyProperty AxisYMinimumProperty = DependencyProperty.Register("AxisYMinimum", typeof(double), typeof(uDataChart), new PropertyMetadata(double.NaN));
        public static readonly DependencyProperty AxisXMaximumProperty = DependencyProperty.Register("AxisXMaximum", typeof(double), typeof(uDataChart), new PropertyMetadata(double.NaN));
        public static readonly DependencyProperty AxisYMaximumProperty = DependencyProperty.Register("AxisYMaximum", typeof(double), typeof(uDataChart), new PropertyMetadata(double.NaN));
        /// <summary>
        /// By default the X axis gets a major stroke thickness of 0 and the Y axis 1, so only the Y
        /// axis has a visible major stroke.
        /// </summary>
        public static readonly DependencyProperty AxisXMajorStrokeThicknessProperty = DependencyProperty.Register("AxisXMajorStrokeThickness", typeof(double), typeof(uDataChart), new PropertyMetadata(0d));
        public static readonly DependencyProperty AxisYMajorStrokeThicknessProperty = DependencyProperty.Register("AxisYMajorStrokeThickness", typeof(double), typeof(uDataChart), new PropertyMetadata(1d));
        public static readonly DependencyProperty AxisXInvertedProperty = DependencyProperty.Register("AxisXInverted", typeof(bool), typeof(uDataChart));
        public static readonly DependencyProperty AxisYInvertedProperty = DependencyProperty.Register("AxisYInverted", typeof(bool), typeof(uDataChart));
        /// <summary>
        /// Defaults: category gap 0.2, series opacity 1, series thickness 1.5, no markers,
        /// crosshair collapsed and legend visible.
        /// </summary>
        public static readonly DependencyProperty AxisCategoryGapProperty = DependencyProperty.Register("AxisCategoryGap", typeof(double), typeof(uDataChart), new PropertyMetadata(0.2));
        public static readonly DependencyProperty SeriesOpacityProperty = DependencyProperty.Register("SeriesOpacity", typeof(double), typeof(uDataChart), new PropertyMetadata(1d));
        public static readonly DependencyProperty SeriesThicknessProperty = DependencyProperty.Register("SeriesThickness", typeof(double), typeof(uDataChart), new PropertyMetadata(1.5));
        public static readonly DependencyProperty MarkerTypeProperty = DependencyProperty.Register("MarkerType", typeof(MarkerType), typeof(uDataChart), new PropertyMetadata(MarkerType.None));
        public static readonly DependencyProperty CrosshairVisibilityProperty = DependencyProperty.Register("CrosshairVisibility", typeof(Visibility), typeof(uDataChart), new PropertyMetadata(Visibility.Collapsed));
        public static readonly DependencyProperty LegendVisibilityProperty = DependencyProperty.Register("LegendVisibility", typeof(Visibility), typeof(uDataChart), new PropertyMetadata(Visibility.Visible));
        // The default None means the ItemLegend part, not the OptionsPanel, is the legend.
        public static readonly DependencyProperty LegendPanelTypeProperty = DependencyProperty.Register("LegendPanelType", typeof(emLegendPanelType), typeof(uDataChart), new PropertyMetadata(emLegendPanelType.None));
        /// <summary>
        /// By default the legend sits at the top right with a margin of 10, laid out vertically.
        /// </summary>
        public static readonly DependencyProperty LegendVerticalAlignmentProperty = DependencyProperty.Register("LegendVerticalAlignment", typeof(VerticalAlignment), typeof(uDataChart), new PropertyMetadata(VerticalAlignment.Top));
        public static readonly DependencyProperty LegendHorizontalAlignmentProperty = DependencyProperty.Register("LegendHorizontalAlignment", typeof(HorizontalAlignment), typeof(uDataChart), new PropertyMetadata(HorizontalAlignment.Right));
        public static readonly DependencyProperty LegendMarginProperty = DependencyProperty.Register("LegendMargin", typeof(Thickness), typeof(uDataChart), new PropertyMetadata(new Thickness(10)));
        public static readonly DependencyProperty LegendOrientationProperty = DependencyProperty.Register("LegendOrientation", typeof(Orientation), typeof(uDataChart), new PropertyMetadata(Orientation.Vertical));

        /// <summary>
        /// The Category attribute groups DataTable and KeyColumn under "Extends" in property
        /// browsers that honour System.ComponentModel.Category.
        /// </summary>
        [System.ComponentModel.Category("Extends")]
        public DataTable DataTable { get { return (DataTable)GetValue(DataTableProperty); } set { SetValue(DataTableProperty, value); } }
        [System.ComponentModel.Category("Extends")]
        public string KeyColumn { get { return (string)GetValue(KeyColumnProperty); } set { SetValue(KeyColumnProperty, value); } }
        public double AxisXInterval { get { return (double)GetValue(AxisXIntervalProperty); } set { SetValue(AxisXIntervalProperty, value); } }
        public double AxisYInterval { get { return (double)GetValue(AxisYIntervalProperty); } set { SetValue(AxisYIntervalProperty, value); } }
        public double AxisXMinimum { get { return (double)GetValue(AxisXMinimumProperty); } set { SetValue(AxisXMinimumProperty, value); } }
        public double AxisYMinimum { get { return (double)GetValue(AxisYMinimumProperty); } set { SetValue(AxisYMinimumProperty, value); } }
        public double AxisXMaximum { get { return (double)GetValue(AxisXMaximumProperty); } set { SetValue(AxisXMaximumProperty, value); } }
        public double AxisYMaximum { get { return (double)GetValue(AxisYMaximumProperty); } set { SetValue(AxisYMaximumProperty, value); } }
        public double AxisXMajorStrokeThickness { get { return (double)GetValue(AxisXMajorStrokeThicknessProperty); } set { SetValue(AxisXMajorStrokeThicknessProperty, value); } }
        public double AxisYMajorStrokeThickness { get { return (double)GetValue(AxisYMajorStrokeThicknessProperty); } set { SetValue(AxisYMajorStrokeThicknessProperty, value); } }
        public bool AxisXInverted { get { return (bool)GetValue(AxisXInvertedProperty); } set { SetValue(AxisXInvertedProperty, value); } }
        public bool AxisYInverted { get { return (bool)GetValue(AxisYInvertedProperty); } set { SetValue(AxisYInvertedProperty, value); } }
        public double AxisCategoryGap { get { return (double)GetValue(AxisCategoryGapProperty); } set { SetValue(AxisCategoryGapProperty, value); } }
        public double SeriesOpacity { get { return (double)GetValue(SeriesOpacityProperty); } set { SetValue(SeriesOpacityProperty, value); } }
        public double SeriesThickness { get { return (double)GetValue(SeriesThicknessProperty); } set { SetValue(SeriesThicknessProperty, value); } }
        public MarkerType MarkerType { get { return (MarkerType)GetValue(MarkerTypeProperty); } set { SetValue(MarkerTypeProperty, value); } }
        public Visibility CrosshairVisibility { get { return (Visibility)GetValue(CrosshairVisibilityProperty); } set { SetValue(CrosshairVisibilityProperty, value); } }
        public Visibility LegendVisibility { get { return (Visibility)GetValue(LegendVisibilityProperty); } set { SetValue(LegendVisibilityProperty, value); } }
        public emLegendPanelType LegendPanelType { get { return (emLegendPanelType)GetValue(LegendPanelTypeProperty); } set { SetValue(LegendPanelTypeProperty, value); } }
        public VerticalAlignment LegendVerticalAlignment { get { return (VerticalAlignment)GetValue(LegendVerticalAlignmentProperty); } set { SetValue(LegendVerticalAlignmentProperty, value); } }
        public HorizontalAlignment LegendHorizontalAlignment { get { return (HorizontalAlignment)GetValue(LegendHorizontalAlignmentProperty); } set { SetValue(LegendHorizontalAlignmentProperty, value); } }
        public Thickness LegendMargin { get { return (Thickness)GetValue(LegendMarginProperty); } set { SetValue(LegendMarginProperty, value); } }
        public Orientation LegendOrientation { get { return (Orientation)GetValue(LegendOrientationProperty); } set { SetValue(LegendOrientationProperty, value); } }
        #endregion

        #region ==Constructor==
        /// <summary>
        /// Overriding the default style key makes WPF look up the style keyed by uDataChart.
        /// Without it the control would take the ContentControl style, and none of the PART_
        /// lookups would find anything.
        /// </summary>
        static uDataChart()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(uDataChart), new FrameworkPropertyMetadata(typeof(uDataChart)));
        }

        public uDataChart()
        {
            // Each instance gets its own label settings objects, so two charts never share axis
            // label settings.
            AxisXLabelSettings = new AxisLabelSettings();
            AxisYLabelSettings = new AxisLabelSettings();
        }

        public override void OnApplyTemplate()
        {
            // The base call comes first; the template children can be found only after the
            // template is applied.
            base.OnApplyTemplate();

            PART_DataChart = this.GetTemplateChild("PART_DataChart") as SeriesViewer;
            // Runs on every template application, so a replaced template gets its legend choice
            // again.
            ActLegendPanel();
        }
        #endregion

        #region [Property]
        /// <summary>
        /// Series type of every series.
        /// </summary>
        public CHART_TYPE ChartType { get; set; }
        #endregion

        /// <summary>
        /// Reacts only to LegendPanelType. If that changes before the template is applied,
        /// ActLegendPanel finds no parts and sets PART_Legend to null, and OnApplyTemplate repeats
        /// the choice later.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property == LegendPanelTypeProperty)
                ActLegendPanel();
        }

        #region [Method]
        /// <summary>
        /// Takes categoryColumn (KeyColumn) as the label column of DataTable.
        /// </summary>
        public void ActCharting(string categoryColumn)
        {
            // Only the KeyColumn dependency property is set. DataTable is not read and no series
            // are built, so anything bound to KeyColumn sees the change. A null argument clears
            // the key.
            KeyColumn = categoryColumn;
        }

        /// <summary>
        /// Shows the legend part that LegendPanelType names and hides the other.
        /// </summary>
        private void ActLegendPanel()
        {
            // Both parts are looked up again on each call; a missing part, or one that is not a
            // Control, gives null.
            Control itemLegend = this.GetTemplateChild("PART_ItemLegend") as Control;
            Control legendPanel = this.GetTemplateChild("PART_LegendPanel") as Control;
            // Option selects the options panel; any other value, the default None included,
            // selects the item legend.
            PART_Legend = (LegendPanelType == emLegendPanelType.Option) ? legendPanel : itemLegend;

            // ClearValue is used instead of setting Visible, so the template or style value of
            // Visibility applies again. This undoes a Collapsed set by an earlier call: switching
            // None to Option clears the panel and collapses the item legend.
            if (PART_Legend != null) PART_Legend.ClearValue(VisibilityProperty);
            if (itemLegend != null && itemLegend != PART_Legend) itemLegend.Visibility = Visibility.Collapsed;
            if (legendPanel != null && legendPanel != PART_Legend) legendPanel.Visibility = Visibility.Collapsed;
        }
        #endregion

        #region Enum
        /// <summary>
        /// Line is the first member, so it is the default value of the ChartType property.
        /// </summary>
        public enum CHART_TYPE
        {
            Line,
            Area,
            Column,
            Bar
        };

        /// <summary>
        /// None is the first member and the registered default, so the item legend is shown unless
        /// Option is set.
        /// </summary>
        public enum emLegendPanelType
        {
            None,
            Option
        };
        #endregion
    }
}
