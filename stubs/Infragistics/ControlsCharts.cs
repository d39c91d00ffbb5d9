// Stand-in for the Infragistics chart and gauge controls (Infragistics.Controls.Charts, Infragistics.Controls)
// that 007 and 012 touch: plain WPF controls holding their properties, drawing nothing of their own.
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Infragistics.Controls
{
    public class SeriesViewer : Control
    {
        public static readonly DependencyProperty PlotAreaBackgroundProperty = DependencyProperty.Register("PlotAreaBackground", typeof(Brush), typeof(SeriesViewer));
        public static readonly DependencyProperty PlotAreaBorderBrushProperty = DependencyProperty.Register("PlotAreaBorderBrush", typeof(Brush), typeof(SeriesViewer));
        public static readonly DependencyProperty PlotAreaBorderThicknessProperty = DependencyProperty.Register("PlotAreaBorderThickness", typeof(Thickness), typeof(SeriesViewer));

        public Brush PlotAreaBackground { get { return (Brush)GetValue(PlotAreaBackgroundProperty); } set { SetValue(PlotAreaBackgroundProperty, value); } }
        public Brush PlotAreaBorderBrush { get { return (Brush)GetValue(PlotAreaBorderBrushProperty); } set { SetValue(PlotAreaBorderBrushProperty, value); } }
        public Thickness PlotAreaBorderThickness { get { return (Thickness)GetValue(PlotAreaBorderThicknessProperty); } set { SetValue(PlotAreaBorderThicknessProperty, value); } }
    }
}

namespace Infragistics.Controls.Charts
{
    public enum MarkerType { None, Automatic, Circle, Triangle, Pyramid, Square, Diamond }

    public enum LabelsPosition { None, Center, InsideEnd, OutsideEnd, BestFit }

    public enum RadialLabelOrientation { Horizontal, AlongRadius, PerpendicularToRadius }

    public enum SegmentMode { Seven }

    public class AxisLabelSettings : DependencyObject
    {
        /// <summary>
        /// Angle has no CLR wrapper here, unlike the other four settings, so it is reached only
        /// through GetValue and SetValue. The library's AxisLabelSettings exposes Angle as a
        /// property.
        /// </summary>
        public static readonly DependencyProperty AngleProperty = DependencyProperty.Register("Angle", typeof(double), typeof(AxisLabelSettings));
        public static readonly DependencyProperty ExtentProperty = DependencyProperty.Register("Extent", typeof(double), typeof(AxisLabelSettings));
        public static readonly DependencyProperty FontSizeProperty = DependencyProperty.Register("FontSize", typeof(double), typeof(AxisLabelSettings), new PropertyMetadata(12d));
        public static readonly DependencyProperty ForegroundProperty = DependencyProperty.Register("Foreground", typeof(Brush), typeof(AxisLabelSettings));
        public static readonly DependencyProperty VisibilityProperty = DependencyProperty.Register("Visibility", typeof(Visibility), typeof(AxisLabelSettings), new PropertyMetadata(Visibility.Visible));

        public double Extent { get { return (double)GetValue(ExtentProperty); } set { SetValue(ExtentProperty, value); } }
        public double FontSize { get { return (double)GetValue(FontSizeProperty); } set { SetValue(FontSizeProperty, value); } }
        public Brush Foreground { get { return (Brush)GetValue(ForegroundProperty); } set { SetValue(ForegroundProperty, value); } }
        public Visibility Visibility { get { return (Visibility)GetValue(VisibilityProperty); } set { SetValue(VisibilityProperty, value); } }
    }

    public class ItemLegend : Control
    {
    }

    public class OptionsPanel : Control
    {
    }

    public class Slice : Control
    {
    }

    public class PieChartBase : Control
    {
        /// <summary>
        /// ItemsSource, LabelMemberPath and ValueMemberPath have only their dependency properties
        /// here, with no CLR wrappers, so code sets them through SetValue. Whatever they hold, no
        /// slices are built from the items, whereas the library's XamPieChart exposes them as
        /// properties and draws a slice per item.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(PieChartBase));
        public static readonly DependencyProperty LabelMemberPathProperty = DependencyProperty.Register("LabelMemberPath", typeof(string), typeof(PieChartBase));
        public static readonly DependencyProperty ValueMemberPathProperty = DependencyProperty.Register("ValueMemberPath", typeof(string), typeof(PieChartBase));
        public static readonly DependencyProperty LabelsPositionProperty = DependencyProperty.Register("LabelsPosition", typeof(LabelsPosition), typeof(PieChartBase), new PropertyMetadata(LabelsPosition.Center));
        public static readonly DependencyProperty LeaderLineVisibilityProperty = DependencyProperty.Register("LeaderLineVisibility", typeof(Visibility), typeof(PieChartBase), new PropertyMetadata(Visibility.Visible));
        public static readonly DependencyProperty RadiusFactorProperty = DependencyProperty.Register("RadiusFactor", typeof(double), typeof(PieChartBase), new PropertyMetadata(0.9));

        public LabelsPosition LabelsPosition { get { return (LabelsPosition)GetValue(LabelsPositionProperty); } set { SetValue(LabelsPositionProperty, value); } }
        public Visibility LeaderLineVisibility { get { return (Visibility)GetValue(LeaderLineVisibilityProperty); } set { SetValue(LeaderLineVisibilityProperty, value); } }
        public double RadiusFactor { get { return (double)GetValue(RadiusFactorProperty); } set { SetValue(RadiusFactorProperty, value); } }
    }

    public class XamPieChart : PieChartBase
    {
    }

    #region Gauges

    public class XamRadialGauge : Control
    {
    }

    public class XamLinearGauge : Control
    {
        public static readonly DependencyProperty InnerMarginProperty = DependencyProperty.Register("InnerMargin", typeof(Thickness), typeof(XamLinearGauge));

        public Thickness InnerMargin { get { return (Thickness)GetValue(InnerMarginProperty); } set { SetValue(InnerMarginProperty, value); } }
    }

    public class GaugeNeedleBase : Control
    {
        /// <summary>
        /// Value has no CLR wrapper here, unlike StartExtent and EndExtent, so a needle's value is
        /// read and written only with GetValue and SetValue. The library's needles expose Value as
        /// a property; here nothing moves when it changes.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(GaugeNeedleBase));
        public static readonly DependencyProperty StartExtentProperty = DependencyProperty.Register("StartExtent", typeof(double), typeof(GaugeNeedleBase));
        public static readonly DependencyProperty EndExtentProperty = DependencyProperty.Register("EndExtent", typeof(double), typeof(GaugeNeedleBase));

        public double StartExtent { get { return (double)GetValue(StartExtentProperty); } set { SetValue(StartExtentProperty, value); } }
        public double EndExtent { get { return (double)GetValue(EndExtentProperty); } set { SetValue(EndExtentProperty, value); } }
    }

    public class RadialGaugeNeedle : GaugeNeedleBase
    {
    }

    public class LinearGaugeNeedle : GaugeNeedleBase
    {
    }

    public class GaugeRangeBase : Control
    {
        public static readonly DependencyProperty StartValueProperty = DependencyProperty.Register("StartValue", typeof(double), typeof(GaugeRangeBase));
        public static readonly DependencyProperty EndValueProperty = DependencyProperty.Register("EndValue", typeof(double), typeof(GaugeRangeBase));
        public static readonly DependencyProperty FillProperty = DependencyProperty.Register("Fill", typeof(Brush), typeof(GaugeRangeBase));
        public static readonly DependencyProperty InnerExtentStartProperty = DependencyProperty.Register("InnerExtentStart", typeof(double), typeof(GaugeRangeBase));
        public static readonly DependencyProperty InnerExtentEndProperty = DependencyProperty.Register("InnerExtentEnd", typeof(double), typeof(GaugeRangeBase));
        public static readonly DependencyProperty OuterExtentProperty = DependencyProperty.Register("OuterExtent", typeof(double), typeof(GaugeRangeBase));

        public double StartValue { get { return (double)GetValue(StartValueProperty); } set { SetValue(StartValueProperty, value); } }
        public double EndValue { get { return (double)GetValue(EndValueProperty); } set { SetValue(EndValueProperty, value); } }
        public Brush Fill { get { return (Brush)GetValue(FillProperty); } set { SetValue(FillProperty, value); } }
        public double InnerExtentStart { get { return (double)GetValue(InnerExtentStartProperty); } set { SetValue(InnerExtentStartProperty, value); } }
        public double InnerExtentEnd { get { return (double)GetValue(InnerExtentEndProperty); } set { SetValue(InnerExtentEndProperty, value); } }
        public double OuterExtent { get { return (double)GetValue(OuterExtentProperty); } set { SetValue(OuterExtentProperty, value); } }
    }

    public class RadialGaugeRange : GaugeRangeBase
    {
    }

    public class LinearGaugeRange : GaugeRangeBase
    {
    }

    public class GaugeScaleBase : Control
    {
        public static readonly DependencyProperty StartValueProperty = DependencyProperty.Register("StartValue", typeof(double), typeof(GaugeScaleBase));
        public static readonly DependencyProperty EndValueProperty = DependencyProperty.Register("EndValue", typeof(double), typeof(GaugeScaleBase), new PropertyMetadata(100d));

        public double StartValue { get { return (double)GetValue(StartValueProperty); } set { SetValue(StartValueProperty, value); } }
        public double EndValue { get { return (double)GetValue(EndValueProperty); } set { SetValue(EndValueProperty, value); } }
    }

    public class RadialGaugeScale : GaugeScaleBase
    {
        public static readonly DependencyProperty StartAngleProperty = DependencyProperty.Register("StartAngle", typeof(double), typeof(RadialGaugeScale));
        public static readonly DependencyProperty EndAngleProperty = DependencyProperty.Register("EndAngle", typeof(double), typeof(RadialGaugeScale));

        public double StartAngle { get { return (double)GetValue(StartAngleProperty); } set { SetValue(StartAngleProperty, value); } }
        public double EndAngle { get { return (double)GetValue(EndAngleProperty); } set { SetValue(EndAngleProperty, value); } }
    }

    public class LinearGaugeScale : GaugeScaleBase
    {
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(LinearGaugeScale));

        public Orientation Orientation { get { return (Orientation)GetValue(OrientationProperty); } set { SetValue(OrientationProperty, value); } }
    }

    public class GaugeLabelGroupBase : Control
    {
        public static readonly DependencyProperty IntervalProperty = DependencyProperty.Register("Interval", typeof(double), typeof(GaugeLabelGroupBase));
        public static readonly DependencyProperty ExtentProperty = DependencyProperty.Register("Extent", typeof(double), typeof(GaugeLabelGroupBase));

        public double Interval { get { return (double)GetValue(IntervalProperty); } set { SetValue(IntervalProperty, value); } }
        public double Extent { get { return (double)GetValue(ExtentProperty); } set { SetValue(ExtentProperty, value); } }
    }

    public class GaugeTickMarkGroupBase : Control
    {
        public static readonly DependencyProperty IntervalProperty = DependencyProperty.Register("Interval", typeof(double), typeof(GaugeTickMarkGroupBase));
        public static readonly DependencyProperty StartExtentProperty = DependencyProperty.Register("StartExtent", typeof(double), typeof(GaugeTickMarkGroupBase));
        public static readonly DependencyProperty EndExtentProperty = DependencyProperty.Register("EndExtent", typeof(double), typeof(GaugeTickMarkGroupBase));

        public double Interval { get { return (double)GetValue(IntervalProperty); } set { SetValue(IntervalProperty, value); } }
        public double StartExtent { get { return (double)GetValue(StartExtentProperty); } set { SetValue(StartExtentProperty, value); } }
        public double EndExtent { get { return (double)GetValue(EndExtentProperty); } set { SetValue(EndExtentProperty, value); } }
    }

    public class RadialGaugeLabelGroup : GaugeLabelGroupBase
    {
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(RadialLabelOrientation), typeof(RadialGaugeLabelGroup));

        public RadialLabelOrientation Orientation { get { return (RadialLabelOrientation)GetValue(OrientationProperty); } set { SetValue(OrientationProperty, value); } }
    }

    public class LinearGaugeLabelGroup : GaugeLabelGroupBase
    {
    }

    public class RadialGaugeTickMarkGroup : GaugeTickMarkGroupBase
    {
    }

    public class LinearGaugeTickMarkGroup : GaugeTickMarkGroupBase
    {
    }

    #endregion

    #region Segmented display

    public class SevenSegmentDigit : Control
    {
    }

    public class XamSegmentedDisplay : Control
    {
        /// <summary>
        /// Text and SegmentMode have no CLR wrappers, unlike Digits and the two brushes, so they
        /// are set only through SetValue. The library's display exposes both as properties and
        /// lights its digits from Text, which this stub never reads.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(XamSegmentedDisplay));
        public static readonly DependencyProperty DigitsProperty = DependencyProperty.Register("Digits", typeof(int), typeof(XamSegmentedDisplay), new PropertyMetadata(5));
        public static readonly DependencyProperty SegmentModeProperty = DependencyProperty.Register("SegmentMode", typeof(SegmentMode), typeof(XamSegmentedDisplay));
        public static readonly DependencyProperty TextForegroundProperty = DependencyProperty.Register("TextForeground", typeof(Brush), typeof(XamSegmentedDisplay));
        public static readonly DependencyProperty TextForegroundUnlitProperty = DependencyProperty.Register("TextForegroundUnlit", typeof(Brush), typeof(XamSegmentedDisplay));

        public int Digits { get { return (int)GetValue(DigitsProperty); } set { SetValue(DigitsProperty, value); } }
        public Style DigitStyle { get; set; }
        public Brush TextForeground { get { return (Brush)GetValue(TextForegroundProperty); } set { SetValue(TextForegroundProperty, value); } }
        public Brush TextForegroundUnlit { get { return (Brush)GetValue(TextForegroundUnlitProperty); } set { SetValue(TextForegroundUnlitProperty, value); } }
    }

    #endregion
}
