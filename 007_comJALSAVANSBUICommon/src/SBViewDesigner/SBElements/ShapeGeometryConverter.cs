using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Microsoft.Expression.Media;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// Figure of uArc, uPolygon and uBlockArrow (Themes/Generic.xaml), made from the area size and
    /// the shape's values. ConverterParameter: "Arc" (width, height, ArcThickness, ArcThicknessUnit,
    /// StartAngle, EndAngle), "Polygon" (width, height, PointCount, InnerRadius), "BlockArrow"
    /// (width, height, ArrowheadAngle, ArrowBodySize; pointing right). Angles are degrees,
    /// 0 at the top, clockwise.
    /// </summary>
    public class ShapeGeometryConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            foreach (object value in values)
            {
                if (value == null || value == DependencyProperty.UnsetValue) return null;
            }
            double w = System.Convert.ToDouble(values[0]), h = System.Convert.ToDouble(values[1]);
            if (w <= 0 || h <= 0) return null;

            switch (parameter as string)
            {
                case "Arc":
                    return GetArc(w, h, System.Convert.ToDouble(values[2]), (UnitType)values[3], System.Convert.ToDouble(values[4]), System.Convert.ToDouble(values[5]));
                case "Polygon":
                    return GetPolygon(w, h, System.Convert.ToDouble(values[2]), System.Convert.ToDouble(values[3]));
                case "BlockArrow":
                    return GetBlockArrow(w, h, System.Convert.ToDouble(values[2]), System.Convert.ToDouble(values[3]));
            }
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Point at angle (degrees, 0 at the top, clockwise) on the ellipse of radii rx, ry around
        /// the area centre.
        /// </summary>
        private static Point OnEllipse(double w, double h, double rx, double ry, double angle)
        {
            double rad = angle * Math.PI / 180;
            return new Point(w / 2 + rx * Math.Sin(rad), h / 2 - ry * Math.Cos(rad));
        }

        private static Geometry GetArc(double w, double h, double thickness, UnitType unit, double startAngle, double endAngle)
        {
            double rx = w / 2, ry = h / 2;
            // Percent: a part of the radius (1 = to the centre); Pixel: pixels.
            double irx = unit == UnitType.Percent ? rx * (1 - thickness) : rx - thickness;
            double iry = unit == UnitType.Percent ? ry * (1 - thickness) : ry - thickness;
            irx = Math.Max(0, irx);
            iry = Math.Max(0, iry);
            bool filled = thickness > 0;

            double sweep = endAngle - startAngle;
            if (Math.Abs(sweep) >= 360)
            {
                GeometryGroup group = new GeometryGroup() { FillRule = FillRule.EvenOdd };
                group.Children.Add(new EllipseGeometry(new Point(rx, ry), rx, ry));
                if (filled && irx > 0 && iry > 0) group.Children.Add(new EllipseGeometry(new Point(rx, ry), irx, iry));
                return group;
            }
            sweep = ((sweep % 360) + 360) % 360;
            double end = startAngle + sweep;

            StreamGeometry geometry = new StreamGeometry();
            using (StreamGeometryContext ctx = geometry.Open())
            {
                ctx.BeginFigure(OnEllipse(w, h, rx, ry, startAngle), filled, filled);
                ctx.ArcTo(OnEllipse(w, h, rx, ry, end), new Size(rx, ry), 0, sweep > 180, SweepDirection.Clockwise, true, false);
                if (filled)
                {
                    if (irx > 0 && iry > 0)
                    {
                        ctx.LineTo(OnEllipse(w, h, irx, iry, end), true, false);
                        ctx.ArcTo(OnEllipse(w, h, irx, iry, startAngle), new Size(irx, iry), 0, sweep > 180, SweepDirection.Counterclockwise, true, false);
                    }
                    else
                    {
                        ctx.LineTo(new Point(rx, ry), true, false);
                    }
                }
            }
            geometry.Freeze();
            return geometry;
        }

        /// <summary>
        /// Regular polygon with its first point at the top; an InnerRadius below 1 makes a star
        /// whose inner points lie at that part of the radius.
        /// </summary>
        private static Geometry GetPolygon(double w, double h, double pointCount, double innerRadius)
        {
            int count = Math.Max(3, (int)Math.Round(pointCount));
            bool star = innerRadius < 1;
            int corners = star ? count * 2 : count;

            StreamGeometry geometry = new StreamGeometry();
            using (StreamGeometryContext ctx = geometry.Open())
            {
                for (int i = 0; i < corners; i++)
                {
                    double factor = (star && i % 2 == 1) ? Math.Max(0, innerRadius) : 1;
                    Point p = OnEllipse(w, h, w / 2 * factor, h / 2 * factor, 360.0 * i / corners);
                    if (i == 0) ctx.BeginFigure(p, true, true);
                    else ctx.LineTo(p, true, false);
                }
            }
            geometry.Freeze();
            return geometry;
        }

        /// <summary>
        /// Arrow pointing right: a head of the given angle and a body whose height is
        /// ArrowBodySize (0..1) of the whole height.
        /// </summary>
        private static Geometry GetBlockArrow(double w, double h, double headAngle, double bodySize)
        {
            double half = Math.Max(1, Math.Min(179, headAngle)) * Math.PI / 360;
            double head = Math.Min(w, (h / 2) / Math.Tan(half));
            double top = h * (1 - Math.Max(0, Math.Min(1, bodySize))) / 2;

            StreamGeometry geometry = new StreamGeometry();
            using (StreamGeometryContext ctx = geometry.Open())
            {
                ctx.BeginFigure(new Point(0, top), true, true);
                ctx.PolyLineTo(new[] { new Point(w - head, top), new Point(w - head, 0), new Point(w, h / 2), new Point(w - head, h),
                                       new Point(w - head, h - top), new Point(0, h - top) }, true, false);
            }
            geometry.Freeze();
            return geometry;
        }
    }
}
