/*
 * Defines settings objects for 2D line, area and pie chart series. Each concrete class fixes in
 * its constructor which DevExpress series type it stands for, and fills in starting values. Line
 * and area classes share a middle layer on top of Marker2DSettings: pen settings for lines and
 * fill transparency for areas. The pie class derives directly from SeriesSettings. Constructors
 * run base-first, so each concrete class's assignments, such as SeriesType, come after and
 * override whatever its bases set. The attributes on each property give a localized category key,
 * a localized tooltip key and a sort position for the property grid.
 */
namespace com.JALSAVAN.WPF.DevExpress.Controls
{
    using com.JALSAVAN.WPF.AppCore.Attributes;
    using com.JALSAVAN.WPF.AppCore.Class;
    using global::DevExpress.Xpf.Charts;
    using System.Windows;
    using System.Windows.Controls.WpfPropertyGrid;
    using System.Windows.Media;

    /// <summary>
    /// Holds the pen settings common to every line-style series. It sets no SeriesType itself and
    /// leaves that to the subclasses below.
    /// </summary>
    public class Line2DSettings : Marker2DSettings
    {
        public Line2DSettings()
        {
            // The starting pen is thickness 3 with flat caps and mitred joins. These values are
            // set after the Marker2DSettings constructor runs and before any subclass constructor.
            LineThickness = 3;
            LinePenCap = PenLineCap.Flat;
            LinePenJoin = PenLineJoin.Miter;
        }

        /// <summary>
        /// The Validation attribute declares an allowed range of 0 to 1080, and the int type
        /// already rules out fractional widths.
        /// </summary>
        [Validation("MinValue=0;MaxValue=1080")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Misc")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LineThickness")]
        [PropertyOrder(301)]
        public int LineThickness
        {
            get;
            set;
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Misc")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LinePenCap")]
        [PropertyOrder(302)]
        public PenLineCap LinePenCap
        {
            get;
            set;
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Misc")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LinePenJoin")]
        [PropertyOrder(303)]
        public PenLineJoin LinePenJoin
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Plain line series: the class only binds SeriesType to LineSeries2D and keeps every inherited
    /// default.
    /// </summary>
    public class LineSettings : Line2DSettings
    {
        public LineSettings()
        {
            SeriesType = typeof(LineSeries2D);
        }
    }

    public class LineStackedSettings : Line2DSettings
    {
        public LineStackedSettings()
        {
            SeriesType = typeof(LineStackedSeries2D);
        }
    }

    /// <summary>
    /// Full-stacked lines add their own label properties. They are declared here rather than in
    /// Line2DSettings, so the other line classes don't carry them.
    /// </summary>
    public class LineFullStackedSettings : Line2DSettings
    {
        public LineFullStackedSettings()
        {
            SeriesType = typeof(LineFullStackedSeries2D);
            // Labels start as the argument shown in Percent format with precision 0, that is, with
            // no decimal places.
            PointView = PointView.Argument;
            PointNumericFormat = NumericFormat.Percent;
            PointPrecision = 0;
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_PointView")]
        [PropertyOrder(401)]
        public PointView PointView
        {
            get;
            set;
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_PointNumericFormat")]
        [PropertyOrder(402)]
        public NumericFormat PointNumericFormat
        {
            get;
            set;
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_PointPrecision")]
        [PropertyOrder(403)]
        public int PointPrecision
        {
            get;
            set;
        }
    }

    public class LineStepSettings : Line2DSettings
    {
        public LineStepSettings()
        {
            SeriesType = typeof(LineStepSeries2D);
            // False equals the bool default, so this assignment only makes the starting value
            // explicit.
            InvertedStep = false;
        }

        /// <summary>
        /// Order 401 places this after the three inherited pen properties at 301 to 303.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_Misc")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_InvertedStep")]
        [PropertyOrder(401)]
        public bool InvertedStep
        {
            get;
            set;
        }
    }

    public class LineScatterSettings : Line2DSettings
    {
        public LineScatterSettings()
        {
            SeriesType = typeof(LineScatterSeries2D);
        }
    }

    /// <summary>
    /// Base for the area classes, adding the fill transparency they share.
    /// </summary>
    public class Area2DSettings : Marker2DSettings
    {
        public Area2DSettings()
        {
            // Transparency starts at 0.5, and each area subclass keeps that value unless changed
            // later.
            SeriesTransparency = 0.5;
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Series")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTransparency")]
        [PropertyOrder(301)]
        public double SeriesTransparency
        {
            get;
            set;
        }
    }

    public class AreaSettings : Area2DSettings
    {
        public AreaSettings()
        {
            SeriesType = typeof(AreaSeries2D);
        }
    }

    public class AreaStackedSettings : Area2DSettings
    {
        public AreaStackedSettings()
        {
            SeriesType = typeof(AreaStackedSeries2D);
        }
    }

    /// <summary>
    /// Mirrors LineFullStackedSettings, with the same label properties, defaults and orders 401 to
    /// 403. The properties are declared again here because this class derives from Area2DSettings
    /// rather than Line2DSettings.
    /// </summary>
    public class AreaFullStackedSettings : Area2DSettings
    {
        public AreaFullStackedSettings()
        {
            SeriesType = typeof(AreaFullStackedSeries2D);
            PointView = PointView.Argument;
            PointNumericFormat = NumericFormat.Percent;
            PointPrecision = 0;
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_PointView")]
        [PropertyOrder(401)]
        public PointView PointView
        {
            get;
            set;
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_PointNumericFormat")]
        [PropertyOrder(402)]
        public NumericFormat PointNumericFormat
        {
            get;
            set;
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_PointPrecision")]
        [PropertyOrder(403)]
        public int PointPrecision
        {
            get;
            set;
        }
    }

    public class AreaStepSettings : Area2DSettings
    {
        public AreaStepSettings()
        {
            SeriesType = typeof(AreaStepSeries2D);
            // As in LineStepSettings, false is already the bool default.
            InvertedStep = false;
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Misc")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_InvertedStep")]
        [PropertyOrder(401)]
        public bool InvertedStep
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Pie settings derive straight from SeriesSettings, so none of the marker, line or area
    /// properties above apply. The constructor gives every property this class declares a starting
    /// value.
    /// </summary>
    public class PieSettings : SeriesSettings
    {
        public PieSettings()
        {
            SeriesType = typeof(PieSeries2D);
            LabelPosition = PieLabelPosition.TwoColumns;
            // Unlike the full-stacked classes, pie labels start with argument and values in
            // General format.
            PointView = PointView.ArgumentAndValues;
            PointNumericFormat = NumericFormat.General;
            PointPrecision = 0;
            PieSeriesModel = ChartHelper.PieSeries2DModels.Simple;
            // 50 sits midway in the 0-to-100 range declared on RadiusPercent. Rotation 0.0 sits at
            // the lower end of its declared 0-to-360 range.
            RadiusPercent = 50;
            Rotation = 0.0;
            // The title starts hidden, yet the remaining title properties still get concrete
            // values, so the brush and font family aren't null when read.
            SeriesTitleVisibility = false;
            SeriesTitleHorizontalAlignment = HorizontalAlignment.Center;
            SeriesTitleMargin = new Thickness(0);
            // ColorConverter parses the hex string into a Color. A new SolidColorBrush is built
            // for each PieSettings instance, so instances don't share one brush object.
            SeriesTitleForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF233E67"));
            SeriesTitleFontFamily = new System.Windows.Media.FontFamily("Arial");
            SeriesTitleFontSize = 16;
            SeriesTitleFontWeight = System.Windows.FontWeights.Bold;
        }

        /// <summary>
        /// Order 104 sorts the label position ahead of this class's other properties, which start
        /// at 301.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_PieLabelPosition")]
        [PropertyOrder(104)]
        public PieLabelPosition LabelPosition
        {
            get;
            set;
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_PointView")]
        [PropertyOrder(301)]
        public PointView PointView
        {
            get;
            set;
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_PointNumericFormat")]
        [PropertyOrder(302)]
        public NumericFormat PointNumericFormat
        {
            get;
            set;
        }

        /// <summary>
        /// Precision has a declared range of 0 to 10 decimal places.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_PointPrecision")]
        [Validation("MinValue=0;MaxValue=10")]
        [PropertyOrder(303)]
        public int PointPrecision
        {
            get;
            set;
        }

        /// <summary>
        /// The model is an enum nested in ChartHelper, and it starts as Simple.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_Misc")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_PieSeriesModel")]
        [PropertyOrder(401)]
        public ChartHelper.PieSeries2DModels PieSeriesModel
        {
            get;
            set;
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Misc")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_PieRadiusPercent")]
        [Validation("MinValue=0;MaxValue=100;NaN")]
        [PropertyOrder(402)]
        public double RadiusPercent
        {
            get;
            set;
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Misc")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_PieRotation")]
        [Validation("MinValue=0;MaxValue=360;NaN")]
        [PropertyOrder(403)]
        public double Rotation
        {
            get;
            set;
        }

        /// <summary>
        /// The title properties use orders 501 to 507, which places them after every other property
        /// this class declares.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_Series")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTitleVisibility")]
        [PropertyOrder(501)]
        public bool SeriesTitleVisibility
        {
            get;
            set;
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Series")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTitleHorizontalAlignment")]
        [PropertyOrder(502)]
        public HorizontalAlignment SeriesTitleHorizontalAlignment
        {
            get;
            set;
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Series")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTitleMargin")]
        [PropertyOrder(503)]
        public Thickness SeriesTitleMargin
        {
            get;
            set;
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Series")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTitleForeground")]
        [PropertyOrder(504)]
        public Brush SeriesTitleForeground
        {
            get;
            set;
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Series")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTitleFontFamily")]
        [PropertyOrder(505)]
        public System.Windows.Media.FontFamily SeriesTitleFontFamily
        {
            get;
            set;
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Series")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTitleFontSize")]
        [PropertyOrder(506)]
        public double SeriesTitleFontSize
        {
            get;
            set;
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Series")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTitleFontWeight")]
        [PropertyOrder(507)]
        public FontWeight SeriesTitleFontWeight
        {
            get;
            set;
        }
    }
}
