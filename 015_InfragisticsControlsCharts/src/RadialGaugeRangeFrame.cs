using System;
using System.Windows;
using System.Windows.Media;
using System.Linq;
using System.ComponentModel;

namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// Encapsulates measurements for a range frame.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class RadialGaugeRangeFrame
	{
		/// <summary>
		/// The StartInnerExtent
		/// </summary>
		public double StartInnerExtent;

		/// <summary>
		/// The StartOuterExtent
		/// </summary>
		public double StartOuterExtent;

		/// <summary>
		/// The StartAngle
		/// </summary>
		public double StartAngle;

		/// <summary>
		/// The EndAngle
		/// </summary>
		public double EndAngle;

		/// <summary>
		/// The EndInnerExtent
		/// </summary>
		public double EndInnerExtent;

		/// <summary>
		/// The EndOuterExtent
		/// </summary>
		public double EndOuterExtent;

		/// <summary>
		/// The Brush
		/// </summary>
		public Brush Brush;

		/// <summary>
		/// The Outline
		/// </summary>
		public Brush Outline;

		/// <summary>
		/// The StrokeThickness
		/// </summary>
		public double StrokeThickness;

		/// <summary>
		/// Interpolates between two range frames.
		/// </summary>
		/// <param name="p">The interpolation parameter [0,1].</param>
		/// <param name="q">p - 1</param>
		/// <param name="min">Minimum range frame[min at p = 0].</param>
		/// <param name="max">Maximum range frame[max at p = 1].</param>
		/// <returns>The resulting frame from interpolating the two range frames at a certain p value.</returns>
		public static RadialGaugeRangeFrame Interpolate(double p, double q, RadialGaugeRangeFrame min, RadialGaugeRangeFrame max)
		{
			// Every numeric field blends as q*min + p*max, so p = 0 returns min and p = 1 returns
			// max only when q is passed as 1 - p; the caller owns that pairing and nothing here
			// checks it.
			RadialGaugeRangeFrame result = new RadialGaugeRangeFrame
			{
				Brush = BrushUtil.GetInterpolation(min.Brush, p, max.Brush, InterpolationMode.Closest),
				Outline = BrushUtil.GetInterpolation(min.Outline, p, max.Outline, InterpolationMode.Closest),
				StrokeThickness = q * min.StrokeThickness + p * max.StrokeThickness,
				StartInnerExtent = q * min.StartInnerExtent + p * max.StartInnerExtent,
				StartOuterExtent = q * min.StartOuterExtent + p * max.StartOuterExtent,
				StartAngle = q * min.StartAngle + p * max.StartAngle,
				EndAngle = q * min.EndAngle + p * max.EndAngle,
				EndInnerExtent = q * min.EndInnerExtent + p * max.EndInnerExtent,
				EndOuterExtent = q * min.EndOuterExtent + p * max.EndOuterExtent
			};

			return result;
		}

		/// <summary>
		/// Gets the path geometry for this measurement frame.
		/// </summary>
		/// <param name="radius">The radius of the radial gauge.</param>
		/// <param name="centerX">The center X of the radial gauge.</param>
		/// <param name="centerY">The center Y of the radial gauge.</param>
		/// <returns>A path geometry object for this measurement frame.</returns>
		public PathGeometry GetPathGeometry( double radius, double centerX, double centerY )
		{
			// Widths are extents times radius, so extent 1 lands on the gauge radius; a radius of
			// 0 makes epsilon infinite and every edge counts as square.
			PathGeometry result = new PathGeometry();
			PathFigure pf = new PathFigure();

			// rasterization precision to use
			double resolution = 4;

			// count it as arc
			double epsilon = 1 / radius; // that's one pixel

			// check for square angles
			bool isStartSquare = false;
			// When the outer extent barely changes along the sweep (under one pixel, e.g. radius
			// 200 gives epsilon 0.005), a true circular arc replaces the sampled polyline.
			if ( System.Math.Abs( StartOuterExtent - EndOuterExtent ) < epsilon )
				isStartSquare = true;

			bool isEndSquare = false;
			if ( System.Math.Abs( StartInnerExtent - EndInnerExtent ) < epsilon )
				isEndSquare = true;

			// check for oversweep
			bool isOversweep = false;
			// Only a sweep of a full turn or more can take the ring shortcut below; a shorter band
			// is always drawn as one closed outline.
			if ( EndAngle - StartAngle >= 2 * System.Math.PI )
				isOversweep = true;

			// An ArcSegment whose end point equals its start point draws nothing, so a full ring
			// is built from two half arcs per edge, and the inner figure is a separate figure that
			// cuts the hole.
			if ( isStartSquare && isEndSquare && isOversweep )
			{
				// draw 2 semi - circles
				Tuple<Point, PathSegment> sc1 = this.GetArc( 0, System.Math.PI, StartOuterExtent, radius, centerX, centerY, true );
				pf.StartPoint = sc1.Item1;
				Tuple<Point, PathSegment> sc2 = this.GetArc( System.Math.PI, 0, StartOuterExtent, radius, centerX, centerY, true );

				PathFigure hole = new PathFigure();
				Tuple<Point, PathSegment> sch1 = this.GetArc( 0, System.Math.PI, StartInnerExtent, radius, centerX, centerY, false );
				hole.StartPoint = sch1.Item1;
				Tuple<Point, PathSegment> sch2 = this.GetArc( System.Math.PI, 0, StartInnerExtent, radius, centerX, centerY, false );

				pf.Segments.Add( sc1.Item2 );
				pf.Segments.Add( sc2.Item2 );

				hole.Segments.Add( sch1.Item2 );
				hole.Segments.Add( sch2.Item2 );

				result.Figures.Add( pf );
				result.Figures.Add( hole );
				return result;
			}

			// the proper version works on angles and uses the non-profiled circle
			// need to draw start arc
			PathSegment startPS = null;
			// The outer edge is walked clockwise from StartAngle to EndAngle; the inner edge comes
			// back counterclockwise so the three segments close into one band.
			if ( isStartSquare )
			{
				Tuple<Point, PathSegment> data = this.GetArc( StartAngle, EndAngle, this.StartOuterExtent, radius, centerX, centerY, true );
				pf.StartPoint = data.Item1;
				startPS = data.Item2;
			}
			else
			{
				Tuple<Point, PathSegment> data = this.GetRasterArc( StartAngle, EndAngle, StartOuterExtent, EndOuterExtent, radius, centerX, centerY, true, resolution );
				pf.StartPoint = data.Item1;
				startPS = data.Item2;
			}

			PathSegment endPS = null;
			// This line joins the end of the outer edge to the first point of the inner edge at
			// EndAngle.
			LineSegment ls = new LineSegment();
			if ( isEndSquare )
			{
				Tuple<Point, PathSegment> data = this.GetArc( StartAngle, EndAngle, this.StartInnerExtent, radius, centerX, centerY, false );
				endPS = data.Item2;
				ls.Point = data.Item1;
			}
			else
			{
				Tuple<Point, PathSegment> data = this.GetRasterArc( StartAngle, EndAngle, this.StartInnerExtent, this.EndInnerExtent, radius, centerX, centerY, false, resolution );
				endPS = data.Item2;
				ls.Point = data.Item1;
			}

			// The order outer edge, connecting line, inner edge matters; IsClosed adds the last
			// edge back to the start point.
			pf.Segments.Add( startPS );
			pf.Segments.Add( ls );
			pf.Segments.Add( endPS );

			pf.IsFilled = true;
			pf.IsClosed = true;
			result.Figures.Add( pf );
			return result;
		}

		/// <summary>
		/// Gets the path data for the given angle frame.
		/// </summary>
		private Tuple<Point, PathSegment> GetRasterArc( double startAngle, double endAngle, double startExtent, double endExtent, double radius, double centerX, double centerY, bool isClockwise, double resolution )
		{
			// Samples a spiral edge whose distance from the center changes linearly with angle
			// from startExtent to endExtent.
			PolyLineSegment ps = new PolyLineSegment();
			double startSize = startExtent * radius;
			double endSize = endExtent * radius;
			double maxSize = Math.Max( startSize, endSize );
			double maxDistance = maxSize + maxSize;
			// The step angle makes the chord at the largest radius about resolution pixels long:
			// with resolution 4 and maxSize 100, asin(4/200)*2 is about 0.04 radians. If maxSize
			// is below resolution / 2, Asin returns NaN; a size of 0 makes the step 0.
			double deltaAngle = Math.Asin( resolution / maxDistance ) * 2.0;
			Point intersectionPoint;
			double dist, p;
			double dd = endSize - startSize;
			// With equal angles, da is 0 and the final point's fraction becomes NaN.
			double da = Math.Abs( endAngle - startAngle );
			PointCollection points = ps.Points;

			// Both branches finish by adding the exact end angle, because the loop stops one step
			// early and would otherwise leave a gap.
			if ( isClockwise )
			{
				// draw from start angle to end angle
				for ( double angle = startAngle; angle < endAngle; angle += deltaAngle )
				{
					p = ( angle - startAngle ) / da;
					dist = startSize + p * dd;
					intersectionPoint = new Point( centerX + Math.Cos( angle ) * dist, centerY + Math.Sin( angle ) * dist );
					points.Add( intersectionPoint );
				}

				// add end point
				double angle2 = endAngle;
				p = ( angle2 - startAngle ) / da;
				dist = startSize + p * dd;
				intersectionPoint = new Point( centerX + Math.Cos( angle2 ) * dist, centerY + Math.Sin( angle2 ) * dist );
				points.Add( intersectionPoint );
			}
			else
			{
				// draw from EA to SA
				for ( double angle = endAngle; angle > startAngle; angle -= deltaAngle )
				{
					// Here the fraction runs from 0 down to -1, so dist moves from endSize
					// back toward startSize.
					p = ( angle - endAngle ) / da;
					dist = endSize + p * dd;
					intersectionPoint = new Point( centerX + Math.Cos( angle ) * dist, centerY + Math.Sin( angle ) * dist );
					points.Add( intersectionPoint );
				}

				// add end point
				// the intersection point of the angle
				double angle2 = startAngle;
				p = ( angle2 - endAngle ) / da;
				dist = endSize + p * dd;
				intersectionPoint = new Point( centerX + Math.Cos( angle2 ) * dist, centerY + Math.Sin( angle2 ) * dist );
				points.Add( intersectionPoint );
			}

			// The first sampled point is returned separately so the caller can use it as the
			// figure start or as the target of a joining line.
			return new Tuple<Point, PathSegment>( points[ 0 ], ps );
		}

		/// <summary>
		/// Converts angle frame to arc.
		/// </summary>
		private Tuple<Point, PathSegment> GetArc( double startAngle, double endAngle, double extent, double radius, double centerX, double centerY, bool isClockwise )
		{
			// get size of arc
			double size = extent * radius;

			// generate arc data
			ArcSegment arc = new ArcSegment();
			// The arc runs from arcEnd toward arc.Point. The returned point is where it begins, so
			// the caller must already stand there; the sweep flag has to match that travel
			// direction.
			arc.SweepDirection = ( isClockwise ? SweepDirection.Clockwise : SweepDirection.Counterclockwise );
			// A sweep of more than pi needs the large-arc flag, because otherwise WPF picks the
			// shorter of the two arcs between the same points.
			arc.IsLargeArc = endAngle - startAngle > Math.PI;
			arc.Size = new Size( size, size );

			// draw from ea to sa
			double arcStart = ( isClockwise ? endAngle : startAngle );
			double arcEnd = ( isClockwise ? startAngle : endAngle );

			arc.Point = new Point( centerX + Math.Cos( arcStart ) * size, centerY + Math.Sin( arcStart ) * size );
			Point arcEndPoint = new Point( centerX + Math.Cos( arcEnd ) * size, centerY + Math.Sin( arcEnd ) * size );

			return new Tuple<Point, PathSegment>( arcEndPoint, arc );
		}
	}
}
