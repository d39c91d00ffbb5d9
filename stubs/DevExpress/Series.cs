// Stand-in for DevExpress.Xpf.Charts series and series labels: plain WPF controls that draw nothing; they hold the data binding members and label settings.
using System.Windows.Controls;
using System.Windows.Media;

namespace DevExpress.Xpf.Charts
{
    public class SeriesLabel : ChartTextElement
    {
        public ResolveOverlappingMode ResolveOverlappingMode { get; set; }
        public bool ConnectorVisible { get; set; }
    }

    public abstract class Series : Control
    {
        public string DisplayName { get; set; }
        /// <summary>
        /// A plain property here, so it cannot be a Binding target and setting it loads nothing. In
        /// the library it is a dependency property.
        /// </summary>
        public object DataSource { get; set; }
        public string ArgumentDataMember { get; set; }
        public string ValueDataMember { get; set; }
        public Brush Brush { get; set; }
        public bool LabelsVisibility { get; set; }
        public SeriesLabel Label { get; } = new SeriesLabel();

        /// <summary>The stand-in has no animations.</summary>
        public AnimationKind[] GetPredefinedPointAnimationKinds() { return new AnimationKind[0]; }

        public AnimationKind[] GetPredefinedSeriesAnimationKinds() { return new AnimationKind[0]; }
    }

    public class BarSideBySideSeries2D : Series { }
    public class BarStackedSeries2D : Series { }
    public class BarFullStackedSeries2D : Series { }
    public class PointSeries2D : Series { }
    public class LineSeries2D : Series { }
    public class LineStackedSeries2D : Series { }
    public class LineFullStackedSeries2D : Series { }
    public class LineStepSeries2D : Series { }
    public class LineScatterSeries2D : Series { }
    public class AreaSeries2D : Series { }
    public class AreaStackedSeries2D : Series { }
    public class AreaFullStackedSeries2D : Series { }
    public class AreaStepSeries2D : Series { }
    public class PieSeries2D : Series { }
    public class RadarAreaSeries2D : Series { }
    public class RadarLineSeries2D : Series { }
    public class RadarPointSeries2D : Series { }
    public class PolarAreaSeries2D : Series { }
    public class PolarLineSeries2D : Series { }
    public class PolarPointSeries2D : Series { }
}
