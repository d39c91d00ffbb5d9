using System;
using System.Windows;
using System.Windows.Media;
using System.Linq;

namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// Represents an object that can be interpolated and encapsulates all work of drawing a radial gauge backing.
	/// </summary>
	public class BackingFrame
	{
		/// <summary>
		/// Instantiates a BackingFrame object.
		/// </summary>
		public BackingFrame()
		{
		}

		#region Properties

		/// <summary>
		/// Gets or sets the Brush of the radial gauge backing.
		/// </summary>
		public Brush Brush
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the Outline of the radial gauge backing.
		/// </summary>
		public Brush Outline
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the StrokeThickness of the radial gauge backing.
		/// </summary>
		public double StrokeThickness
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the StartAngle of the radial gauge backing.
		/// </summary>
		public double StartAngle
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the EndAngle of the radial gauge backing.
		/// </summary>
		public double EndAngle
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the Oversweep of the radial gauge backing.
		/// </summary>
		public double Oversweep
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the OuterExtent of the radial gauge backing.
		/// </summary>
		public double OuterExtent
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the InnerExtent of the radial gauge backing.
		/// </summary>
		public double InnerExtent
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the CornerRadius of the radial gauge backing.
		/// </summary>
		public double CornerRadius
		{
			get;
			set;
		}

		#endregion Properties

		/// <summary>
		/// Interpolate between two backing frames.
		/// </summary>
		/// <param name="p">The p value of the interpolation.</param>
		/// <param name="previous">The previous BackingFrame.</param>
		/// <param name="next">The next BackingFrame.</param>
		public void Interpolate(double p, BackingFrame previous, BackingFrame next)
		{
			// Each value moves linearly from previous at p = 0 to next at p = 1; brushes snap or
			// blend through the Closest mode.
			StrokeThickness = previous.StrokeThickness + ( next.StrokeThickness - previous.StrokeThickness ) * p;
			Brush = BrushUtil.GetInterpolation( previous.Brush, p, next.Brush, InterpolationMode.Closest );
			Outline = BrushUtil.GetInterpolation( previous.Outline, p, next.Outline, InterpolationMode.Closest );
			StartAngle = previous.StartAngle + (next.StartAngle - previous.StartAngle ) * p;
			EndAngle = previous.EndAngle + ( next.EndAngle - previous.EndAngle ) * p;
			OuterExtent = previous.OuterExtent + ( next.OuterExtent - previous.OuterExtent ) * p;
			InnerExtent = previous.InnerExtent + ( next.InnerExtent - previous.InnerExtent ) * p;
			CornerRadius = previous.CornerRadius + ( next.CornerRadius - previous.CornerRadius ) * p;
			Oversweep = previous.Oversweep + ( next.Oversweep - previous.Oversweep ) * p;
		}

		/// <summary>
		/// Draws a full outer circle from two half arcs starting at angle 0, since one ArcSegment
		/// cannot start and end at the same point; the inner extent is not used, so there is no
		/// hole.
		/// </summary>
		private void DoCircle( PathFigure pf, double radius, double centerX, double centerY )
		{
			// just let the framework deal with it
			// we do not have to calculate it by ourselves
			pf.StartPoint = new Point( radius * OuterExtent + centerX, 0 + centerY );
			ArcSegment arc1 = new ArcSegment()
			{
				Point = new Point( -1 * radius * OuterExtent + centerX, 0 + centerY ),
				IsLargeArc = false,
				SweepDirection = SweepDirection.Clockwise,
				Size = new Size( radius * OuterExtent, radius * OuterExtent )
			}
			;
			ArcSegment arc2 = new ArcSegment()
			{
				Point = new Point( radius * OuterExtent + centerX, 0 + centerY ),
				IsLargeArc = false,
				SweepDirection = SweepDirection.Clockwise,
				Size = new Size( radius * OuterExtent, radius * OuterExtent )
			}
			;

			pf.Segments.Add( arc1 );
			pf.Segments.Add( arc2 );
		}

		/// <summary>
		/// Gets the path geometry for this backing frame.
		/// </summary>
		/// <param name="radius">The radius of the radial gauge.</param>
		/// <param name="centerX">The center X of the radial gauge.</param>
		/// <param name="centerY">The center Y of the radial gauge.</param>
		/// <returns>A PathGeometry object for this backing frame.</returns>
		public PathGeometry GetPathGeometry( double radius, double centerX, double centerY )
		{
			PathGeometry result = new PathGeometry();
			PathFigure pf = new PathFigure();

			// Equal angles are read as no sweep limit, so the backing becomes a full circle.
			if ( StartAngle == EndAngle )
			{
				// zero angle is a circle
				DoCircle( pf, radius, centerX, centerY );
			}
			else
			{
				// get the angles
				double sa = this.StartAngle;
				double ea = this.EndAngle;

				double oversweep = this.Oversweep;

				// add optional over sweep.
				sa -= oversweep; // we need to cover a bit more angle
				ea += oversweep; // we need to cover a bit more angle

				// After oversweep widens both ends, a span wider than one turn cannot be fitted
				// with corners and falls back to the circle.
				if ( ( ea - sa ) > ( 2 * Math.PI ) )
				{
					// more than a circle, draw a full circle
					DoCircle( pf, radius, centerX, centerY );
				}
				else
				{
					// calc via doFitted w/ corners
					DoFitted( pf, radius, centerX, centerY );
				}
			}

			pf.IsClosed = true;

			result.Figures.Add( pf );
			return result;
		}

		/// <summary>
		/// Builds a sector whose two outer corners are rounded with CornerRadius and whose ends are
		/// cut back to the inner circle along the unswept angle lines. If that cut fails, it falls
		/// back to a plain outer arc with a chord.
		/// </summary>
		private void DoFitted( PathFigure pf, double radius, double centerX, double centerY )
		{
			double outerExtent = this.OuterExtent;
			double innerExtent = this.InnerExtent;

			// get the angles
			double saRaw = this.StartAngle;
			double eaRaw = this.EndAngle;

			double oversweep = this.Oversweep;

			double actualSA = saRaw;
			double actualEA = eaRaw;

			// add optional over sweep.
			double sa = saRaw - oversweep; // we need to cover a bit more angle
			double ea = eaRaw + oversweep; // we need to cover a bit more angle

			double sinSA = System.Math.Sin( sa );
			double cosSA = System.Math.Cos( sa );
			double sinEA = System.Math.Sin( ea );
			double cosEA = System.Math.Cos( ea );

			double cornerRadius = this.CornerRadius;
			double outerRadius = radius * outerExtent;
			double innerRadius = radius * innerExtent;

			// adjusts radius of arc to start at center or something in center so that corner arc can be drawn to look nice.
			if ( cornerRadius * 2 > outerRadius - innerRadius )
			{
				cornerRadius = (outerRadius - innerRadius) / 2;
			}


			//that's the angle to add/subtract from start/end angle to get a larger arc

			double qsa = cornerRadius / ( radius - cornerRadius );
			// dsa is the angle the corner eats at each end of the outer arc. It is computed
			// against radius, not outerRadius; for example, radius 100 and corner 10 give
			// atan(10/90), about 0.11 radians.
			double dsa = Math.Atan( qsa );
			double acRadius = outerRadius - cornerRadius;

			//bowl acjusted start angle
			double bSASin = Math.Sin( sa + dsa );

			//bowl acjusted start angle
			double bSACos = Math.Cos( sa + dsa );

			//corner acjusted end angle
			double cEASin = Math.Sin( ea - dsa );

			double cEACos = Math.Cos( ea - dsa );

			//angles SA and EA

			double actualsinSA = Math.Sin( actualSA );
			double actualsinEA = Math.Sin( actualEA );

			double actualcosSA = Math.Cos( actualSA );
			double actualcosEA = Math.Cos( actualEA );

			// The figure starts on the start edge, one corner radius inside the outer rim, so the
			// first corner arc can curve out onto the rim.
			pf.StartPoint = new Point( cosSA * acRadius + centerX, sinSA * acRadius + centerY );
			ArcSegment arc = new ArcSegment()
			{
				Point = new Point( bSACos * outerRadius + centerX, bSASin * outerRadius + centerY ),
				IsLargeArc = dsa * 2 > Math.PI,
				SweepDirection = SweepDirection.Clockwise,
				Size = new Size( cornerRadius, cornerRadius )
			}
			;
			ArcSegment arcOut = new ArcSegment()
			{
				Point = new Point( cEACos * outerRadius + centerX, cEASin * outerRadius + centerY ),
				IsLargeArc = ( ea - dsa ) - ( sa + dsa ) > Math.PI,
				SweepDirection = SweepDirection.Clockwise,
				Size = new Size( outerRadius, outerRadius )
			}
			;

			ArcSegment arc3 = new ArcSegment()
			{
				Point = new Point( cosEA * acRadius + centerX, sinEA * acRadius + centerY ),
				IsLargeArc = dsa * 2 > Math.PI,
				SweepDirection = SweepDirection.Clockwise,
				Size = new Size( cornerRadius, cornerRadius )
			}
			;

			// The raw end angle, without oversweep, gives the direction of the end edge; its slope
			// is reused to cut a line through the oversweep end point.
			Point outerEndControlPoint = new Point( actualcosEA * outerRadius + centerX, actualsinEA * outerRadius + centerY );
			Point innerEndControlPoint = new Point( actualcosEA * innerRadius + centerX, actualsinEA * innerRadius + centerY );

			Point outerStartControlPoint = new Point( cosEA * outerRadius + centerX, sinEA * outerRadius + centerY );

			double validOuterEndY = outerStartControlPoint.Y;

			// A vertical edge has no finite slope, so the Y coordinate of the end point is used as
			// it stands.
			if ( outerEndControlPoint.X - innerEndControlPoint.X != 0 )
			{
				double inverceSlopeOuter = ( outerEndControlPoint.Y - innerEndControlPoint.Y ) / ( outerEndControlPoint.X - innerEndControlPoint.X );
				validOuterEndY = inverceSlopeOuter * ( centerX - outerStartControlPoint.X ) + outerStartControlPoint.Y;
			}

			Point validOuterEndPoint = new Point( centerX, validOuterEndY );



			// The cut line is intersected with the inner circle. NaN coordinates mean there is no
			// intersection and trigger the fallback below.
			Tuple<Point, Point> circleIntersectionsEnd = GeometryUtil.GetCircleIntersection( validOuterEndPoint, outerStartControlPoint, new Point( centerX, centerY ), innerRadius );

			Point outerStartPoint = new Point( actualcosSA * outerRadius + centerX, actualsinSA * outerRadius + centerY );
			Point innerStartPoint = new Point( actualcosSA * innerRadius + centerX, actualsinSA * innerRadius + centerY );

			Point validOuterStartPoint = new Point( cosSA * outerRadius + centerX, sinSA * outerRadius + centerY );

			double validInnerStartY = validOuterStartPoint.Y;
			double validInnerStartX = validOuterStartPoint.X;
			double inverceSlope = 0;

			if ( outerStartPoint.X - innerStartPoint.X != 0 )
			{
				validInnerStartX = centerX;
				inverceSlope = ( outerStartPoint.Y - innerStartPoint.Y ) / ( outerStartPoint.X - innerStartPoint.X );
				validInnerStartY = inverceSlope * ( centerX - validOuterStartPoint.X ) + validOuterStartPoint.Y;
			}

			Point validInnerStartPoint = new Point( validInnerStartX, validInnerStartY );

			Tuple<Point, Point> circleIntersectionsStart = GeometryUtil.GetCircleIntersection( validInnerStartPoint, validOuterStartPoint, new Point( centerX, centerY ), innerRadius );

			LineSegment line1 = null;
			// With no crossing at either end, the inner cut cannot be drawn, so the shape becomes
			// the outer arc closed by a chord back to the start.
			if ( Double.IsNaN( circleIntersectionsEnd.Item1.X ) || Double.IsNaN( circleIntersectionsEnd.Item1.Y ) || Double.IsNaN( circleIntersectionsEnd.Item2.X ) || Double.IsNaN( circleIntersectionsEnd.Item2.Y )
				|| Double.IsNaN( circleIntersectionsStart.Item1.X ) || Double.IsNaN( circleIntersectionsStart.Item1.Y ) || Double.IsNaN( circleIntersectionsStart.Item2.X ) || Double.IsNaN( circleIntersectionsStart.Item2.Y ) )
			{
				pf.StartPoint = new Point( cosSA * outerRadius + centerX, sinSA * outerRadius + centerY );
				pf.Segments.Add( arcOut );
				line1 = new LineSegment() { Point = new Point( cosSA * outerRadius + centerX, sinSA * outerRadius + centerY ) };
				pf.Segments.Add( line1 );
				return;
			}

			Point innerEndPoint;

			// Of the two crossings, the one nearer the outer end point is kept, as it lies on the
			// visible side of the cut.
			if ( Math.Pow( circleIntersectionsEnd.Item1.X - outerStartControlPoint.X, 2 ) + Math.Pow( circleIntersectionsEnd.Item1.Y - outerStartControlPoint.Y, 2 ) < Math.Pow( circleIntersectionsEnd.Item2.X - outerStartControlPoint.X, 2 ) + Math.Pow( circleIntersectionsEnd.Item2.Y - outerStartControlPoint.Y, 2 ) )
			{
				innerEndPoint = circleIntersectionsEnd.Item1;
			}
			else
			{
				innerEndPoint = circleIntersectionsEnd.Item2;
			}

			Point innerStart;
			if ( Math.Pow( circleIntersectionsStart.Item1.X - validOuterStartPoint.X, 2 ) + Math.Pow( circleIntersectionsStart.Item1.Y - validOuterStartPoint.Y, 2 ) < Math.Pow( circleIntersectionsStart.Item2.X - validOuterStartPoint.X, 2 ) + Math.Pow( circleIntersectionsStart.Item2.Y - validOuterStartPoint.Y, 2 ) )
			{
				innerStart = circleIntersectionsStart.Item1;
			}
			else
			{
				innerStart = circleIntersectionsStart.Item2;
			}

			// If the start crossing lies no farther from the outer end point than the end
			// crossing, the inner arc would run backwards; the same chord fallback is used.
			if ( Math.Pow( innerStart.X - outerStartControlPoint.X, 2 ) + Math.Pow( innerStart.Y - outerStartControlPoint.Y, 2 ) <= Math.Pow( innerEndPoint.X - outerStartControlPoint.X, 2 )
				+ Math.Pow( innerEndPoint.Y - outerStartControlPoint.Y, 2 ) )
			{
				pf.StartPoint = new Point( cosSA * outerRadius + centerX, sinSA * outerRadius + centerY );
				pf.Segments.Add( arcOut );
				line1 = new LineSegment() { Point = new Point( cosSA * outerRadius + centerX, sinSA * outerRadius + centerY ) };
				pf.Segments.Add( line1 );
				return;
				
			}
			
			pf.Segments.Add( arc );
			pf.Segments.Add( arcOut );
			pf.Segments.Add( arc3 );

			LineSegment line = new LineSegment() { Point = innerEndPoint };
			pf.Segments.Add( line );
			double endAngle = GeometryUtil.GetAngleTo( new Point( centerX, centerY ), innerEndPoint );
			double startAngle = GeometryUtil.GetAngleTo( new Point( centerX, centerY ), innerStart );

			// The start angle is raised by whole turns until it exceeds the end angle, so the
			// difference is the clockwise sweep used for the large-arc flag.
			while ( startAngle < endAngle )
				startAngle += 2 * Math.PI;

			ArcSegment arcEnd = new ArcSegment()
			{
				Point = innerStart,
				IsLargeArc = startAngle - endAngle > Math.PI,
				SweepDirection = SweepDirection.Clockwise,
				Size = new Size( innerRadius, innerRadius )
			}
			;

			pf.Segments.Add( arcEnd );


			// Returns to the figure start point so that IsClosed adds no slanted edge.
			LineSegment lineBack = new LineSegment()
			{
				Point = new Point( cosSA * acRadius + centerX, sinSA * acRadius + centerY )
			}
			;
			pf.Segments.Add( lineBack );
		}
	}
}
