// Stand-in for DevExpress.Xpf.Charts axes, axis labels and constant lines: plain WPF controls that draw nothing; the properties only hold values.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevExpress.Xpf.Charts
{
    public abstract class ChartTextElement : ContentControl
    {
        public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register("Visible", typeof(bool), typeof(ChartTextElement), new PropertyMetadata(true));
    }

    public class AxisLabel : ChartTextElement { }
    public class ConstantLineTitle : ChartTextElement { }

    public class ConstantLine : Control
    {
        public object Value { get; set; }
        public Brush Brush { get; set; }
        public ConstantLineTitle Title { get; } = new ConstantLineTitle();
    }

    public abstract class AxisBase : Control
    {
        public static readonly DependencyProperty GridLinesVisibleProperty = DependencyProperty.Register("GridLinesVisible", typeof(bool), typeof(AxisBase), new PropertyMetadata(false));
        public static readonly DependencyProperty GridLinesBrushProperty = DependencyProperty.Register("GridLinesBrush", typeof(Brush), typeof(AxisBase), new PropertyMetadata(null));
        public static readonly DependencyProperty GridLinesMinorVisibleProperty = DependencyProperty.Register("GridLinesMinorVisible", typeof(bool), typeof(AxisBase), new PropertyMetadata(false));
        public static readonly DependencyProperty GridLinesMinorBrushProperty = DependencyProperty.Register("GridLinesMinorBrush", typeof(Brush), typeof(AxisBase), new PropertyMetadata(null));
        public static readonly DependencyProperty InterlacedProperty = DependencyProperty.Register("Interlaced", typeof(bool), typeof(AxisBase), new PropertyMetadata(false));
        public static readonly DependencyProperty InterlacedBrushProperty = DependencyProperty.Register("InterlacedBrush", typeof(Brush), typeof(AxisBase), new PropertyMetadata(null));

        /// <summary>
        /// Of AxisBase's six properties only the three brushes get CLR wrappers here, and of Axis's
        /// six only Visible and Reverse do. The rest are reached through GetValue and SetValue,
        /// while the library exposes all of them as properties.
        /// </summary>
        public Brush GridLinesBrush { get { return (Brush)GetValue(GridLinesBrushProperty); } set { SetValue(GridLinesBrushProperty, value); } }
        public Brush GridLinesMinorBrush { get { return (Brush)GetValue(GridLinesMinorBrushProperty); } set { SetValue(GridLinesMinorBrushProperty, value); } }
        public Brush InterlacedBrush { get { return (Brush)GetValue(InterlacedBrushProperty); } set { SetValue(InterlacedBrushProperty, value); } }

        /// <summary>
        /// Get-only with its own AxisLabel, so callers can change that instance's settings but
        /// cannot put in another one; the library's Label can be assigned.
        /// </summary>
        public AxisLabel Label { get; } = new AxisLabel();
    }

    public abstract class Axis : AxisBase
    {
        public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register("Visible", typeof(bool), typeof(Axis), new PropertyMetadata(true));
        public static readonly DependencyProperty ReverseProperty = DependencyProperty.Register("Reverse", typeof(bool), typeof(Axis), new PropertyMetadata(false));
        public static readonly DependencyProperty BrushProperty = DependencyProperty.Register("Brush", typeof(Brush), typeof(Axis), new PropertyMetadata(null));
        public static readonly DependencyProperty TickmarksVisibleProperty = DependencyProperty.Register("TickmarksVisible", typeof(bool), typeof(Axis), new PropertyMetadata(true));
        public static readonly DependencyProperty TickmarksMinorVisibleProperty = DependencyProperty.Register("TickmarksMinorVisible", typeof(bool), typeof(Axis), new PropertyMetadata(false));
        public static readonly DependencyProperty GridSpacingProperty = DependencyProperty.Register("GridSpacing", typeof(double), typeof(Axis), new PropertyMetadata(double.NaN));

        public bool Visible { get { return (bool)GetValue(VisibleProperty); } set { SetValue(VisibleProperty, value); } }
        public bool Reverse { get { return (bool)GetValue(ReverseProperty); } set { SetValue(ReverseProperty, value); } }
    }

    public abstract class Axis2D : Axis { }
    public class AxisX2D : Axis2D { }

    public class AxisY2D : Axis2D
    {
        public ObservableCollection<ConstantLine> ConstantLinesInFront { get; } = new ObservableCollection<ConstantLine>();
    }

    public abstract class CircularAxisY2D : Axis { }
    public class RadarAxisX2D : AxisBase { }
    public class RadarAxisY2D : CircularAxisY2D { }
    public class PolarAxisX2D : AxisBase { }
    public class PolarAxisY2D : CircularAxisY2D { }
}
