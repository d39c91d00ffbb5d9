/*
 * Defines settings for radar and polar 2D series under two intermediate classes that derive from
 * Circular2DSettings and add nothing themselves. Each leaf constructor assigns the matching
 * DevExpress series type to SeriesType. The two area variants also declare a fill transparency
 * starting at 0.5, as separate properties, and only the radar one carries a declared range.
 */
namespace com.JALSAVAN.WPF.DevExpress.Controls
{
    using com.JALSAVAN.WPF.AppCore.Attributes;
    using com.JALSAVAN.WPF.AppCore.Class;
    using global::DevExpress.Xpf.Charts;
    using System.Windows.Controls.WpfPropertyGrid;

    /// <summary>
    /// The constructor is empty, so this class only groups the radar classes and leaves SeriesType
    /// to them.
    /// </summary>
    public class Radar2DSettings : Circular2DSettings
    {
        public Radar2DSettings()
        {
        }
    }

    public class RadarAreaSettings : Radar2DSettings
    {
        public RadarAreaSettings()
        {
            SeriesType = typeof(RadarAreaSeries2D);
            SeriesTransparency = 0.5;
        }

        /// <summary>
        /// The declared range for transparency is 0 to 1, and the constructor's 0.5 falls in the
        /// middle of it.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_Series")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTransparency")]
        [Validation("MinValue=0;MaxValue=1")]
        [PropertyOrder(301)]
        public double SeriesTransparency
        {
            get; set;
        }
    }

    public class RadarLineSettings : Radar2DSettings
    {
        public RadarLineSettings()
        {
            SeriesType = typeof(RadarLineSeries2D);
        }
    }

    public class RadarPointSettings : Radar2DSettings
    {
        public RadarPointSettings()
        {
            SeriesType = typeof(RadarPointSeries2D);
        }
    }

    /// <summary>
    /// Polar counterpart of Radar2DSettings, again serving only as a grouping base with no
    /// SeriesType of its own.
    /// </summary>
    public class Polar2DSettings : Circular2DSettings
    {
        public Polar2DSettings()
        {
        }
    }

    /// <summary>
    /// Same shape as RadarAreaSettings, with PolarAreaSeries2D as the series type and a
    /// transparency of 0.5.
    /// </summary>
    public class PolarAreaSettings : Polar2DSettings
    {
        public PolarAreaSettings()
        {
            SeriesType = typeof(PolarAreaSeries2D);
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

    public class PolarLineSettings : Polar2DSettings
    {
        public PolarLineSettings()
        {
            SeriesType = typeof(PolarLineSeries2D);
        }
    }

    public class PolarPointSettings : Polar2DSettings
    {
        public PolarPointSettings()
        {
            SeriesType = typeof(PolarPointSeries2D);
        }
    }
}
