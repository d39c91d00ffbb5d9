/*
 * Builds a closed, filled rounded-rectangle geometry from a rectangle, a border thickness and
 * corner radii, such as the clip used by ClipBorder. Each corner is modelled as a rectangle whose
 * size is the corner radius reduced by half the adjoining border thickness. Where two corner
 * rectangles on the same side overlap, that side is split between them in proportion to their
 * sizes. The four corner rectangles are then traced clockwise into a StreamGeometry as arcs joined
 * by straight lines.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;


namespace com.JALSAVAN.WPF.AppCore.Controls
{
    public static class GeometryHelper
    {
        public static Geometry GetRoundRectangle(Rect baseRect, Thickness thickness, CornerRadius cornerRadius)
        {
            double topWidth;
            double rightHeight;
            double width;
            double leftHeight;
            // Radii below double.Epsilon, including negative ones, are treated as zero, so those
            // corners come out square.
            if (cornerRadius.TopLeft < double.Epsilon)
            {
                cornerRadius.TopLeft = 0.0;
            }
            if (cornerRadius.TopRight < double.Epsilon)
            {
                cornerRadius.TopRight = 0.0;
            }
            if (cornerRadius.BottomLeft < double.Epsilon)
            {
                cornerRadius.BottomLeft = 0.0;
            }
            if (cornerRadius.BottomRight < double.Epsilon)
            {
                cornerRadius.BottomRight = 0.0;
            }
            // Half of each border side is subtracted from the adjoining radii below; negative or
            // tiny thickness values become zero here first.
            double halfLeft = thickness.Left * 0.5;
            if (halfLeft < double.Epsilon)
            {
                halfLeft = 0.0;
            }
            double halfTop = thickness.Top * 0.5;
            if (halfTop < double.Epsilon)
            {
                halfTop = 0.0;
            }
            double halfRight = thickness.Right * 0.5;
            if (halfRight < double.Epsilon)
            {
                halfRight = 0.0;
            }
            double halfBottom = thickness.Bottom * 0.5;
            if (halfBottom < double.Epsilon)
            {
                halfBottom = 0.0;
            }
            // Each inner rectangle sits in its corner of baseRect; Math.Max keeps its size from
            // going negative when half the border exceeds the radius.
            Rect innerTL = new Rect(baseRect.Location.X, baseRect.Location.Y, Math.Max(0.0, cornerRadius.TopLeft - halfLeft), Math.Max(0.0, cornerRadius.TopLeft - halfRight));
            Rect innerTR = new Rect(((baseRect.Location.X + baseRect.Width) - cornerRadius.TopRight) + halfRight, baseRect.Location.Y, Math.Max(0.0, cornerRadius.TopRight - halfRight), Math.Max(0.0, cornerRadius.TopRight - halfTop));
            Rect innerBR = new Rect(((baseRect.Location.X + baseRect.Width) - cornerRadius.BottomRight) + halfRight, ((baseRect.Location.Y + baseRect.Height) - cornerRadius.BottomRight) + halfBottom, Math.Max(0.0, cornerRadius.BottomRight - halfRight), Math.Max(0.0, cornerRadius.BottomRight - halfBottom));
            Rect innerBL = new Rect(baseRect.Location.X, ((baseRect.Location.Y + baseRect.Height) - cornerRadius.BottomLeft) + halfBottom, Math.Max(0.0, cornerRadius.BottomLeft - halfLeft), Math.Max(0.0, cornerRadius.BottomLeft - halfBottom));
            // Example: with width 100, zero thickness, TopLeft 80 and TopRight 60, the top-left
            // rectangle ends at 80 and the top-right one starts at 40. topWidth becomes 80 / 140 *
            // 100 ≈ 57.14, so the top-right corner moves to 57.14 with width 42.86.
            if (innerTL.Right > innerTR.Left)
            {
                topWidth = (innerTL.Width / (innerTL.Width + innerTR.Width)) * baseRect.Width;
                innerTL = new Rect(innerTL.Location.X, innerTL.Location.Y, topWidth, innerTL.Height);
                innerTR = new Rect(baseRect.Left + topWidth, innerTR.Location.Y, Math.Max(0.0, baseRect.Width - topWidth), innerTR.Height);
            }
            // The same proportional split is applied to the right side vertically, then to the
            // bottom and left sides, each using the rectangles as already adjusted by the earlier
            // steps.
            if (innerTR.Bottom > innerBR.Top)
            {
                rightHeight = (innerTR.Height / (innerTR.Height + innerBR.Height)) * baseRect.Height;
                innerTR = new Rect(innerTR.Location.X, innerTR.Location.Y, innerTR.Width, rightHeight);
                innerBR = new Rect(innerBR.Location.X, baseRect.Top + rightHeight, innerBR.Width, Math.Max(0.0, baseRect.Height - rightHeight));
            }
            if (innerBR.Left < innerBL.Right)
            {
                width = (innerBL.Width / (innerBL.Width + innerBR.Width)) * baseRect.Width;
                innerBL = new Rect(innerBL.Location.X, innerBL.Location.Y, width, innerBL.Height);
                innerBR = new Rect(baseRect.Left + width, innerBR.Location.Y, Math.Max(0.0, baseRect.Width - width), innerBR.Height);
            }
            if (innerBL.Top < innerTL.Bottom)
            {
                leftHeight = (innerTL.Height / (innerTL.Height + innerBL.Height)) * baseRect.Height;
                innerTL = new Rect(innerTL.Location.X, innerTL.Location.Y, innerTL.Width, leftHeight);
                innerBL = new Rect(innerBL.Location.X, baseRect.Top + leftHeight, innerBL.Width, Math.Max(0.0, baseRect.Height - leftHeight));
            }
            StreamGeometry geometry = new StreamGeometry();
            using (StreamGeometryContext context = geometry.Open())
            {
                // The figure starts at the bottom-left of the top-left corner and runs clockwise.
                // Each ArcTo uses its corner rectangle's width and height as the ellipse radii, so
                // a zero-size rectangle gives a sharp corner.
                context.BeginFigure(innerTL.BottomLeft, true, true);
                context.ArcTo(innerTL.TopRight, innerTL.Size, 0.0, false, SweepDirection.Clockwise, true, true);
                context.LineTo(innerTR.TopLeft, true, true);
                context.ArcTo(innerTR.BottomRight, innerTR.Size, 0.0, false, SweepDirection.Clockwise, true, true);
                context.LineTo(innerBR.TopRight, true, true);
                context.ArcTo(innerBR.BottomLeft, innerBR.Size, 0.0, false, SweepDirection.Clockwise, true, true);
                context.LineTo(innerBL.BottomRight, true, true);
                context.ArcTo(innerBL.TopLeft, innerBL.Size, 0.0, false, SweepDirection.Clockwise, true, true);
            }
            return geometry;
        }



    }
}
