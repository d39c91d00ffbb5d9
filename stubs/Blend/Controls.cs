// Stand-in for CompositeContentShape and Callout of the Blend SDK's Microsoft.Expression.Drawing
// (namespace Microsoft.Expression.Controls), not available: plain content controls with the shape
// properties the code binds; they draw no shape of their own.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Expression.Media;

namespace Microsoft.Expression.Controls
{
    public class CompositeContentShape : ContentControl
    {
        /// <summary>
        /// Only the dependency properties are registered, with no CLR wrappers, so code reaches
        /// them through GetValue and SetValue. The Blend control exposes Fill, Stroke and the rest
        /// as properties.
        /// </summary>
        public static readonly DependencyProperty FillProperty = DependencyProperty.Register("Fill", typeof(Brush), typeof(CompositeContentShape));
        public static readonly DependencyProperty StretchProperty = DependencyProperty.Register("Stretch", typeof(Stretch), typeof(CompositeContentShape), new PropertyMetadata(Stretch.Fill));
        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke", typeof(Brush), typeof(CompositeContentShape));
        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", typeof(double), typeof(CompositeContentShape), new PropertyMetadata(1d));
        public static readonly DependencyProperty StrokeLineJoinProperty = DependencyProperty.Register("StrokeLineJoin", typeof(PenLineJoin), typeof(CompositeContentShape));
        public static readonly DependencyProperty StrokeDashCapProperty = DependencyProperty.Register("StrokeDashCap", typeof(PenLineCap), typeof(CompositeContentShape));
        public static readonly DependencyProperty StrokeStartLineCapProperty = DependencyProperty.Register("StrokeStartLineCap", typeof(PenLineCap), typeof(CompositeContentShape));
        public static readonly DependencyProperty StrokeEndLineCapProperty = DependencyProperty.Register("StrokeEndLineCap", typeof(PenLineCap), typeof(CompositeContentShape));
    }

    public class Callout : CompositeContentShape
    {
        public static readonly DependencyProperty CalloutStyleProperty = DependencyProperty.Register("CalloutStyle", typeof(CalloutStyle), typeof(Callout));
        public static readonly DependencyProperty AnchorPointProperty = DependencyProperty.Register("AnchorPoint", typeof(Point), typeof(Callout));
    }
}
