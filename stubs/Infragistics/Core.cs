// Stand-in for the Infragistics core helpers (namespace Infragistics) that 015/016 call: plain helpers, no drawing.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;

namespace Infragistics
{
    public enum InterpolationMode { Closest }

    public static class BrushUtil
    {
        // Picks the nearer brush (the only mode the repo asks for).
        public static Brush GetInterpolation(Brush minBrush, double p, Brush maxBrush, InterpolationMode mode)
        {
            return p < 0.5 ? minBrush : maxBrush;
        }
    }

    public static class GeometryUtil
    {
        // Angle (radians) from center to point.
        public static double GetAngleTo(Point center, Point point)
        {
            return Math.Atan2(point.Y - center.Y, point.X - center.X);
        }

        // Crossings of the line through p1, p2 with the circle; NaN points when there are none.
        public static Tuple<Point, Point> GetCircleIntersection(Point p1, Point p2, Point center, double radius)
        {
            double dx = p2.X - p1.X, dy = p2.Y - p1.Y;
            double fx = p1.X - center.X, fy = p1.Y - center.Y;
            double a = dx * dx + dy * dy, b = 2 * (fx * dx + fy * dy), c = fx * fx + fy * fy - radius * radius;
            double d = b * b - 4 * a * c;
            if (a == 0 || d < 0)
                return Tuple.Create(new Point(double.NaN, double.NaN), new Point(double.NaN, double.NaN));
            double s = Math.Sqrt(d), t1 = (-b - s) / (2 * a), t2 = (-b + s) / (2 * a);
            return Tuple.Create(new Point(p1.X + t1 * dx, p1.Y + t1 * dy), new Point(p1.X + t2 * dx, p1.Y + t2 * dy));
        }
    }

    public static class InterpolationUtil
    {
        // Fills target with the pairwise interpolation of prev and next (missing items made by create).
        public static void InterpolateValues<T>(List<T> target, double p, List<T> prev, List<T> next, Func<T> create, Func<double, double, T, T, T> interpolate)
        {
            int count = Math.Max(prev.Count, next.Count);
            target.Clear();
            for (int i = 0; i < count; i++)
                target.Add(interpolate(p, 1.0 - p, i < prev.Count ? prev[i] : create(), i < next.Count ? next[i] : create()));
        }
    }

    public class MorphSegment
    {
        public List<Point> SegmentPoints { get; } = new List<Point>();
        public bool IsArcPhase { get; set; }
        public double ArcRadius { get; set; }
        public bool IsClockwise { get; set; }
        public bool IsLargeArc { get; set; }

        public void Reset()
        {
            SegmentPoints.Clear();
            IsArcPhase = false;
            ArcRadius = 0;
            IsClockwise = false;
            IsLargeArc = false;
        }
    }

    public static class CoreUtilities
    {
        public static void ValidateNotNull(object value, string name)
        {
            if (value == null) throw new ArgumentNullException(name);
        }

        public static void ValidateIsNotNan(double value)
        {
            if (double.IsNaN(value)) throw new ArgumentException("NaN");
        }

        public static void ValidateIsNotInfinity(double value)
        {
            if (double.IsInfinity(value)) throw new ArgumentException("Infinity");
        }
    }

    public static class PresentationUtilities
    {
        // Nearest visual ancestor of type T (matching filter), below stopAt.
        public static T GetVisualAncestor<T>(DependencyObject descendant, Predicate<T> filter, DependencyObject stopAt) where T : DependencyObject
        {
            DependencyObject current = descendant == null ? null : VisualTreeHelper.GetParent(descendant);
            while (current != null && current != stopAt)
            {
                if (current is T found && (filter == null || filter(found)))
                    return found;
                current = VisualTreeHelper.GetParent(current);
            }
            return null;
        }
    }

    public static class Utilities
    {
        public static Regex CreateRegexCompiled(string pattern, RegexOptions options)
        {
            return new Regex(pattern, options | RegexOptions.Compiled);
        }
    }
}
