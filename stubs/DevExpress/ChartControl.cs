// Stand-in for DevExpress.Xpf.Charts (chart control, diagrams, legend, palettes, enums): plain WPF controls that draw nothing; they only hold what is set.
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace DevExpress.Xpf.Charts
{
    public enum ChartAnimationMode { Disabled, OnLoad, Custom }
    public enum HorizontalPosition { Left, Center, Right }
    public enum VerticalPosition { TopOutside, Top, Center, Bottom, BottomOutside }
    public enum CircularDiagramShapeStyle { Circle, Polygon }
    public enum NumericFormat { General, Percent }
    public enum PointView { Argument, ArgumentAndValues }
    public enum ResolveOverlappingMode { None, Default }
    public enum PieLabelPosition { Inside, Outside, TwoColumns }
    public enum Bar2DLabelPosition { Center, Outside }

    public class ChartControl : Control
    {
        /// <summary>
        /// Diagram, Legend, Palette and AnimationMode are plain properties here, so they cannot be
        /// the target of a Binding, and setting them raises no change notification or redraw. The
        /// library declares them as dependency properties.
        /// </summary>
        public Diagram Diagram { get; set; }
        public Legend Legend { get; set; }
        public Palette Palette { get; set; }
        public ChartAnimationMode AnimationMode { get; set; }

        /// <summary>Asks the chart to read its series' data sources again; the stand-in shows nothing.</summary>
        public void UpdateData() { }
    }

    public class Legend : Control
    {
        public HorizontalPosition HorizontalPosition { get; set; }
        public VerticalPosition VerticalPosition { get; set; }
        public Orientation Orientation { get; set; }
        public bool UseCheckBoxes { get; set; }
        public System.Windows.Thickness IndentFromDiagram { get; set; }
    }

    public abstract class Diagram : Control
    {
        public ObservableCollection<Series> Series { get; } = new ObservableCollection<Series>();
    }

    public class XYDiagram2D : Diagram
    {
        public AxisX2D AxisX { get; set; }
        public AxisY2D AxisY { get; set; }
        public bool Rotated { get; set; }
    }

    public class SimpleDiagram2D : Diagram { }

    public abstract class CircularDiagram2D : Diagram
    {
        public AxisBase AxisX { get; set; }
        public CircularAxisY2D AxisY { get; set; }
        public CircularDiagramShapeStyle ShapeStyle { get; set; }
        public double StartAngle { get; set; }
    }

    public class RadarDiagram2D : CircularDiagram2D { }
    public class PolarDiagram2D : CircularDiagram2D { }

    public class AnimationKind
    {
        public AnimationKind(Type type, string name) { }
    }

    // Palettes are created by name ("<name>Palette") through reflection, from 011 ChartHelper.ChartPalette.
    public abstract class Palette { }
    public class ChameleonPalette : Palette { }
    public class DXChartsPalette : Palette { }
    public class InAFogPalette : Palette { }
    public class NatureColorsPalette : Palette { }
    public class NorthernLightsPalette : Palette { }
    public class OfficePalette : Palette { }
    public class PastelKitPalette : Palette { }
    public class TerracottaPiePalette : Palette { }
    public class TheTreesPalette : Palette { }
}
