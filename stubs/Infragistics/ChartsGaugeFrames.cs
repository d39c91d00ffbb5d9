// Stand-in for the Infragistics radial gauge needle frame types (Infragistics.Controls.Charts) that 015 fills: data only.
using System.Windows.Media;

namespace Infragistics.Controls.Charts
{
    public enum RadialGaugeNeedleShape { None, Rectangle, Triangle, Needle, Trapezoid, RectangleWithBulb, TriangleWithBulb, NeedleWithBulb, TrapezoidWithBulb }

    public enum RadialGaugePivotShape { Circle, CircleWithHole, CircleOverlay, CircleOverlayWithHole, CircleUnderlay, CircleUnderlayWithHole }

    public class RadialGaugeNeedleFrame
    {
        public Brush NeedleBrush { get; set; }
        public Brush NeedleOutline { get; set; }
        public Brush CapBrush { get; set; }
        public Brush CapOutline { get; set; }
        public double NeedleStrokeThickness { get; set; }
        public double CapStrokeThickness { get; set; }
        public double NeedleStartExtent { get; set; }
        public double NeedleEndExtent { get; set; }
        public double NeedleWidth { get; set; }

        public MorphSegment Base { get; } = new MorphSegment();
        public MorphSegment BaseToFeature { get; } = new MorphSegment();
        public MorphSegment BaseFeature { get; } = new MorphSegment();
        public MorphSegment FeatureToCap { get; } = new MorphSegment();
        public MorphSegment Cap { get; } = new MorphSegment();
        public MorphSegment CapToFeature { get; } = new MorphSegment();
        public MorphSegment PointFeature { get; } = new MorphSegment();
        public MorphSegment FeatureToPoint { get; } = new MorphSegment();
        public MorphSegment Point { get; } = new MorphSegment();
        public MorphSegment PointToFeatureUnderside { get; } = new MorphSegment();
        public MorphSegment PointFeatureUnderside { get; } = new MorphSegment();
        public MorphSegment FeatureToCapUnderside { get; } = new MorphSegment();
        public MorphSegment CapUnderside { get; } = new MorphSegment();
        public MorphSegment CapToFeatureUnderside { get; } = new MorphSegment();
        public MorphSegment BaseFeatureUnderside { get; } = new MorphSegment();
        public MorphSegment FeatureToBaseUnderside { get; } = new MorphSegment();
        public MorphSegment Cutout { get; } = new MorphSegment();
        public MorphSegment CutoutUnderside { get; } = new MorphSegment();
        public MorphSegment CircleOverlay { get; } = new MorphSegment();
        public MorphSegment CircleOverlayUnderside { get; } = new MorphSegment();
        public MorphSegment CircleUnderlay { get; } = new MorphSegment();
        public MorphSegment CircleUnderlayUnderside { get; } = new MorphSegment();
        public MorphSegment CircleOverlayCutout { get; } = new MorphSegment();
        public MorphSegment CircleOverlayCutoutUnderside { get; } = new MorphSegment();
        public MorphSegment CircleUnderlayCutout { get; } = new MorphSegment();
        public MorphSegment CircleUnderlayCutoutUnderside { get; } = new MorphSegment();
    }
}
