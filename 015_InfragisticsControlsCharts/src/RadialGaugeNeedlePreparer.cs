/*
 * Turns a needle and pivot description into the point lists and arc flags of a
 * RadialGaugeNeedleFrame, in a space where x runs along the needle axis and y is the offset from
 * the centre line. PrepareNeedle copies brushes and stroke thicknesses from Parameters onto the
 * frame, then dispatches on NeedleShape to a shape method and on CapShape to PrepareCircle. Every
 * shape except None funnels into PrepareNeedleHelper with a set of flags. Each geometry method
 * reads a copy from GetNeedleParameters, which fills NaN values with shape-specific defaults,
 * orders extents and halves widths, leaving Parameters itself unchanged. The shape methods clear
 * the frame through ResetFrame and then only append points, so PrepareCircle, which does not
 * reset, depends on running after them within the same PrepareNeedle call.
 */
using System;
using System.ComponentModel;


using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Infragistics;
using Infragistics.Windows.Controls;
using System.Collections.Generic;



namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// A class that defines the appearance and parameteriztion of a radial gauge needle.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public class RadialGaugeNeedlePreparer
	{
		/// <summary>
		/// Gets or sets the parameters to define the needle.
		/// </summary>
		public RadialGaugeNeedleParameters Parameters { get; set; }

		/// <summary>
		/// Prepares the needle.
		/// </summary>
		/// <param name="frame">The frame.</param>
		public void PrepareNeedle(RadialGaugeNeedleFrame frame)
		{
			// Parameters must be set before this call. Its brushes and thicknesses pass to the
			// frame as given, while the geometry values are normalized separately by each prepare
			// method through GetNeedleParameters.
			RadialGaugeNeedleParameters parameters = this.Parameters;

			frame.NeedleBrush = parameters.NeedleBrush;
			frame.NeedleOutline = parameters.NeedleOutline;
			frame.CapBrush = parameters.CapFill;
			frame.CapOutline = parameters.CapOutline;
			frame.NeedleStrokeThickness = parameters.NeedleStrokeThickness;
			frame.CapStrokeThickness = parameters.CapStrokeThickness;

			// Each listed shape resets the frame's segments, including the circle ones, before
			// filling them, so this switch must run before the cap switch below or the pivot
			// circle would be wiped. A NeedleShape value not listed here leaves the frame's
			// segments untouched.
			switch (parameters.NeedleShape)
			{
				case RadialGaugeNeedleShape.None:
					this.PrepareNoneNeedle(frame);
					break;

				case RadialGaugeNeedleShape.Rectangle:
					this.PrepareRectangleNeedle(frame);
					break;

				case RadialGaugeNeedleShape.Triangle:
					this.PrepareTriangleNeedle(frame);
					break;

				case RadialGaugeNeedleShape.Trapezoid:
					this.PrepareTrapezoidNeedle(frame);
					break;

				case RadialGaugeNeedleShape.RectangleWithBulb:
					this.PrepareRectangleWithBulbNeedle(frame);
					break;

				case RadialGaugeNeedleShape.Needle:
					this.PrepareNeedleNeedle(frame);
					break;

				case RadialGaugeNeedleShape.NeedleWithBulb:
					this.PrepareNeedleWithBulbNeedle(frame);
					break;

				case RadialGaugeNeedleShape.TrapezoidWithBulb:
					this.PrepareTrapezoidWithbulbNeedle(frame);
					break;

				case RadialGaugeNeedleShape.TriangleWithBulb:
					this.PrepareTriangleWithBulbNeedle(frame);
					break;
			}

			// Only the four overlay and underlay pivots build separate circle segments here.
			// Circle and CircleWithHole are merged into the needle outline inside
			// PrepareNeedleHelper, and any other value adds no circle.
			switch (parameters.CapShape) {
				case RadialGaugePivotShape.CircleOverlay:
					this.PrepareCircle(frame, true, false);
					break;

				case RadialGaugePivotShape.CircleUnderlay:
					this.PrepareCircle(frame, false, false);
					break;

				case RadialGaugePivotShape.CircleOverlayWithHole:
					this.PrepareCircle(frame, true, true);
					break;

				case RadialGaugePivotShape.CircleUnderlayWithHole:
					this.PrepareCircle(frame, false, true);
					break;
			}
		}

		/// <summary>
		/// Builds the pivot as two half arcs about the origin. The upper arc runs from (+r, 0) to
		/// (-r, 0) as a small arc, and the underside runs back from (-r, 0) to (+r, 0) as a large
		/// arc, where r is the halved CapWidth. isOverlay picks the overlay or underlay segment
		/// set, and hasCutout adds a matching pair at CapInnerWidth. With the default cap width of
		/// 0.2, both arcs have radius 0.1 and pass through (0.1, 0) and (-0.1, 0).
		/// </summary>
		private void PrepareCircle(RadialGaugeNeedleFrame frame, bool isOverlay, bool hasCutout)
		{
			RadialGaugeNeedleParameters parameters = this.GetNeedleParameters();
			double capWidth = parameters.CapWidth;
			double capPos = parameters.CapPos;
			double capInnerWidth = parameters.CapInnerWidth;
			MorphSegment segment = frame.CircleUnderlay;
			if (isOverlay)
			{
				segment = frame.CircleOverlay;
			} // if

			// Points are appended, not replaced, so these segments must already have been reset
			// earlier in this PrepareNeedle call.
			List<Point> points = segment.SegmentPoints;

			segment.IsArcPhase = true;
			segment.IsClockwise = true;
			segment.IsLargeArc = false;
			segment.ArcRadius = capWidth;
			points.Add(new Point(0 + capWidth, 0));
			points.Add(new Point(0 - capWidth, 0));

			segment = frame.CircleUnderlayUnderside;
			if (isOverlay)
			{
				segment = frame.CircleOverlayUnderside;
			} // if

			points = segment.SegmentPoints;

			segment.IsArcPhase		= true;
			segment.IsClockwise		= true;
			segment.IsLargeArc		= true;
			segment.ArcRadius		= capWidth;
			points.Add(new Point(0 - capWidth, 0));
			points.Add(new Point(0 + capWidth, 0));

			if (hasCutout)
			{
				segment = frame.CircleUnderlayCutout;
				if (isOverlay)
				{
					segment = frame.CircleOverlayCutout;
				} // if

				points = segment.SegmentPoints;

				segment.IsArcPhase = true;
				// The inner ring winds counterclockwise, the opposite of the outer arcs. Its
				// radius is CapInnerWidth, which GetNeedleParameters keeps no larger than
				// CapWidth.
				segment.IsClockwise = false;
				segment.IsLargeArc = false;
				segment.ArcRadius = capInnerWidth;
				points.Add(new Point(0 + capInnerWidth, 0));
				points.Add(new Point(0 - capInnerWidth, 0));

				segment = frame.CircleUnderlayCutoutUnderside;
				if (isOverlay)
				{
					segment = frame.CircleOverlayCutoutUnderside;
				}

				points = segment.SegmentPoints;
				segment.IsArcPhase = true;
				segment.IsClockwise = false;
				segment.IsLargeArc = true;
				segment.ArcRadius = capInnerWidth;
				points.Add(new Point(0 - capInnerWidth, 0));
				points.Add(new Point(0 + capInnerWidth, 0));
			}
		}

		/// <summary>
		/// Prepares the triangle needle with a bulb.
		/// </summary>
		/// <param name="frame">The frame.</param>
		private void PrepareTriangleWithBulbNeedle(RadialGaugeNeedleFrame frame)
		{
			// The flags are, in order, isRectangle, isTriangle, isTrapezoid and withBulb. A
			// triangle moves the point feature onto the tip with zero width, so the edge tapers
			// straight to a point.
			this.PrepareNeedleHelper(frame, false, true, false, true);
		}

		/// <summary>
		/// Prepares the trapezoid with a bulb.
		/// </summary>
		/// <param name="frame">The frame.</param>
		private void PrepareTrapezoidWithbulbNeedle(RadialGaugeNeedleFrame frame)
		{
			// The trapezoid flag keeps MaxWidth at the tip. withBulb adds an arc around the base
			// when the bulb circle fits in front of the pivot.
			this.PrepareNeedleHelper(frame, false, false, true, true);
		}

		/// <summary>
		/// Prepares the trapezoid needle.
		/// </summary>
		/// <param name="frame">The frame.</param>
		private void PrepareTrapezoidNeedle(RadialGaugeNeedleFrame frame)
		{
			this.PrepareNeedleHelper(frame, false, false, true, false);
		}

		/// <summary>
		/// Prepares the triangle needle.
		/// </summary>
		/// <param name="frame">The frame.</param>
		private void PrepareTriangleNeedle(RadialGaugeNeedleFrame frame)
		{
			this.PrepareNeedleHelper(frame, false, true, false, false);
		}

		/// <summary>
		/// Prepares the needle with a bulb.
		/// </summary>
		/// <param name="frame">The frame.</param>
		private void PrepareNeedleWithBulbNeedle(RadialGaugeNeedleFrame frame)
		{
			this.PrepareNeedleHelper(frame, false, false, false, true);
		}

		/// <summary>
		/// Gets the Y value of a point on a line.
		/// </summary>
		/// <param name="startX">Start X position of the line.</param>
		/// <param name="startY">Start Y position of the line.</param>
		/// <param name="endX">End X position of the line.</param>
		/// <param name="endY">End Y position of the line.</param>
		/// <param name="currX">The X position of the point.</param>
		/// <returns>The Y of the point.</returns>
		private double GetYValue(double startX, double startY, double endX, double endY, double currX)
		{
			double ratio = 0;

			// When both x values are equal the line has no slope, so startY is returned instead of
			// dividing by zero.
			if (endX == startX)
			{
				ratio = 0;
			}
			else
			{
				// The ratio is not clamped, so a currX outside the line's span extrapolates along
				// it. From (0, 0.05) to (0.4, 0.03), currX 0.2 gives a ratio of 0.5 and a result
				// of 0.04, while currX 0.48 gives a ratio of 1.2 and a result of 0.026.
				ratio = (currX - startX) / (endX - startX);
			} // if

			return startY + ((endY - startY) * ratio);
		} // GetYValue

		/// <summary>
		/// Prepares the needle helper.
		/// </summary>
		private void PrepareNeedleHelper(RadialGaugeNeedleFrame frame, bool isRectangle, bool isTriangle, bool isTrapezoid, bool withBulb)
		{
			// The reset comes first because every segment below only appends points. The
			// parameters are a fresh copy from GetNeedleParameters, so the shape overrides that
			// follow change only that copy and never Parameters.
			this.ResetFrame(frame);
			RadialGaugeNeedleParameters parameters = this.GetNeedleParameters();

			frame.NeedleStartExtent = parameters.MinExtent;
			frame.NeedleEndExtent = parameters.MaxExtent;
			// NeedleWidth is the largest of the halved max, cap, point-feature and base-feature
			// widths, floored at 0, with NaN values skipped. With the defaults these are 0.05,
			// 0.1, 0.03 and 0.07, so the result is 0.1.
			frame.NeedleWidth = 0;

			if (!double.IsNaN(parameters.MaxWidth))
			{
				frame.NeedleWidth = Math.Max(frame.NeedleWidth, parameters.MaxWidth);
			}
			if (!double.IsNaN(parameters.CapWidth))
			{
				frame.NeedleWidth = Math.Max(frame.NeedleWidth, parameters.CapWidth);
			}

			if (!double.IsNaN(parameters.PointFeatureWidth))
			{
				frame.NeedleWidth = Math.Max(frame.NeedleWidth, parameters.PointFeatureWidth);
			}

			if (!double.IsNaN(parameters.BaseFeatureWidth))
			{
				frame.NeedleWidth = Math.Max(frame.NeedleWidth, parameters.BaseFeatureWidth);
			}

			// The shape flags pin the point feature. A triangle puts it at the tip with zero
			// width, and a trapezoid puts it at the tip with MaxWidth, which gives a flat tip.
			if (isTriangle)
			{
				parameters.PointFeatureExtent = parameters.MaxExtent;
				parameters.PointFeatureWidth = 0;
			}
			if (isTrapezoid) {
				parameters.PointFeatureExtent = parameters.MaxExtent;
				parameters.PointFeatureWidth = parameters.MaxWidth;
			}
			if (isRectangle)
			{
				// A rectangle uses the larger of the two half-widths for both ends. For example,
				// 0.05 and 0.03 become 0.05 and 0.05, and the feature then sits at the tip with
				// that width.
				double val = Math.Max(parameters.MinWidth, parameters.MaxWidth);
				parameters.MinWidth = val;
				parameters.MaxWidth = val;
				parameters.PointFeatureExtent = parameters.MaxExtent;
				parameters.PointFeatureWidth = parameters.MaxWidth;
			}

			if (double.IsNaN(parameters.PointFeatureExtent))
			{
				parameters.PointFeatureExtent = parameters.MaxExtent;
			}

			double startWidth = parameters.MinWidth;
			double endWidth = parameters.MaxWidth;

			// Only trapezoid and rectangle keep a non-zero tip. Every other shape narrows to zero
			// offset at endPos along the FeatureToPoint line.
			if (!isTrapezoid && !isRectangle)
			{
				endWidth = 0;
			}
			double featureWidth = parameters.PointFeatureWidth;

			// defined parameters
			double capWidth = parameters.CapWidth;
			double startPos = parameters.MinExtent;
			double endPos = parameters.MaxExtent;
			double baseFeatureExtent = parameters.BaseFeatureExtent;
			double featureExtent = parameters.PointFeatureExtent;
			double baseFeatureWidth = parameters.BaseFeatureWidth;
			if (double.IsNaN(featureExtent))
			{
				featureExtent = endPos;
			}
			// baseFeatureExtent is NaN when GetNeedleParameters had no default for the shape or
			// discarded the value. It then falls back to startPos, collapsing the base feature
			// onto the start.
			if (double.IsNaN(baseFeatureExtent))
			{
				baseFeatureExtent = startPos;
			}
			double capInnerWidth = parameters.CapInnerWidth;
			double capPos = parameters.CapPos;

			// main tracking parameters
			double adjustedStartPos = this.GetYValue(startPos, startWidth, featureExtent, featureWidth, capPos);
			// These are the defaults for when the pivot is not merged: both cap ends sit at capPos
			// with the edge's offset there. Despite their names, adjustedStartWidth and
			// adjustedEndWidth hold positions along the axis, while adjustedStartPos and
			// adjustedEndPos hold offsets from it.
			double adjustedEndPos = adjustedStartPos;
			double adjustedStartWidth = capPos;
			double adjustedEndWidth = capPos;

			// Only Circle and CircleWithHole pivots are merged into the outline. The edge line
			// from (startPos, startWidth) to (featureExtent, featureWidth) is intersected with a
			// circle centred on the origin with radius capWidth.
			bool hasValidCapParameters = parameters.CapShape == RadialGaugePivotShape.Circle || parameters.CapShape == RadialGaugePivotShape.CircleWithHole;
			if (hasValidCapParameters)
			{

				Tuple<Point, Point> circleIntersection = GeometryUtil.GetCircleIntersection(
				new Point(startPos, startWidth),
				new Point(featureExtent, featureWidth),
				new Point(0,0),
				capWidth);

				// Any NaN coordinate is treated as no intersection, and the pivot is then left out
				// of the outline.
				if (double.IsNaN(circleIntersection.Item1.X)
				|| double.IsNaN(circleIntersection.Item1.Y)
				|| double.IsNaN(circleIntersection.Item2.X)
				|| double.IsNaN(circleIntersection.Item2.Y))
				{
					hasValidCapParameters = false;
				}
				else
				{
					Point pnt1 = circleIntersection.Item1;

					Point pnt2 = circleIntersection.Item2;

					adjustedStartWidth = pnt1.X;
					adjustedEndWidth = pnt2.X;

					adjustedStartPos = pnt1.Y;
					adjustedEndPos = pnt2.Y;

					double t;

					// Orders the two intersections so that adjustedStartWidth is the one nearer
					// the start, moving the paired offsets with them. For example, positions 0.09
					// and -0.08 become -0.08 then 0.09.
					if (adjustedStartWidth > adjustedEndWidth)
					{
						t = adjustedStartWidth;
						adjustedStartWidth = adjustedEndWidth;
						adjustedEndWidth = t;

						t = adjustedStartPos;
						adjustedStartPos = adjustedEndPos;
						adjustedEndPos = t;
					}
				}
			}

			bool hasValidInnerCutout = false;

			// A CircleWithHole pivot is also tested against the inner circle. hasValidInnerCutout
			// ends false only when all four intersection coordinates are numbers and the outer
			// pivot was rejected, and true otherwise. The hole is drawn only if useArc is also
			// set.
			if ( parameters.CapShape == RadialGaugePivotShape.CircleWithHole )
			{
				Tuple<Point,Point> circleIntersection = GeometryUtil.GetCircleIntersection(
					new Point(startPos,startWidth),
					new Point(featureExtent,featureWidth),
					new Point(0,0),
					capInnerWidth);

				if ( !double.IsNaN( circleIntersection.Item1.X )
					&& !double.IsNaN( circleIntersection.Item1.Y )
					&& !double.IsNaN( circleIntersection.Item2.X )
					&& !double.IsNaN( circleIntersection.Item2.Y )
					&& !hasValidCapParameters)
				{
					hasValidInnerCutout = false; 
				}
				else
				{
					hasValidInnerCutout = true;
				}
			}

			// If the needle starts beyond the far intersection or ends before the near one, it
			// does not pass through the pivot. The pivot is then dropped, and both cap ends
			// collapse to startPos, so Cap and CapUnderside get two equal points.
			if ( startPos > adjustedEndWidth 
				|| endPos < adjustedStartWidth )
			{
				hasValidCapParameters = false;
				adjustedStartWidth = startPos;
				adjustedEndWidth = startPos;
			}

			bool capFront = false;
			bool capBack = false;

			// capFront means the start lies at or behind the near intersection, inside the pivot,
			// so the base is drawn as an arc. For example, with intersections at -0.08 and 0.09
			// and a startPos of 0, capFront is set, while an endPos of 0.48 leaves capBack false.
			if (hasValidCapParameters && startPos >= adjustedStartWidth)
			{
				capFront = true;
			}
			if ( hasValidCapParameters && endPos <= adjustedEndWidth )
			{
				capBack = true;
			}

			// Clamps the features around the cap span so that positions along the upper edge keep
			// their order: base feature, then cap start, then cap end, then point feature.
			if (double.IsNaN(baseFeatureExtent) || baseFeatureExtent > adjustedStartWidth)
			{
				baseFeatureExtent = adjustedStartWidth;
			}

			if (featureExtent < adjustedEndWidth)
			{
				featureExtent = adjustedEndWidth;
			}

			bool bulbFront = withBulb;
			double bulbInnerRadius = capWidth;
			double bulbUndersideRadius = capWidth;

			// The bulb is dropped when its circle, centred at baseFeatureExtent with radius
			// baseFeatureWidth, would reach past the pivot's near intersection. For example, a
			// centre of -0.2 and radius of 0.07 reach -0.13, which is still behind -0.08, so the
			// bulb is kept.
			if ( baseFeatureExtent + baseFeatureWidth > adjustedStartWidth )
			{
				bulbFront = false;
			}

			// Without a bulb, the base-feature span is the single position baseFeatureExtent, so
			// BaseFeature receives two equal points.
			double adjustedBaseStart = baseFeatureExtent;
			double adjustedBaseStartWidth = startWidth;
			
			double adjustedBaseEnd = baseFeatureExtent;
			double adjustedBaseEndWidth = startWidth;

			// These mark where the base and tip arcs begin and end. They default to the pivot
			// intersections and are replaced by the bulb intersections when the bulb covers the
			// start or the tip.
			double adjustedBaseIntersectionWidth = adjustedStartWidth;
			double adjustedBaseIntersectionPosition = adjustedStartPos;
			double adjustedBaseFeatureWidth = adjustedEndWidth;
			if ( bulbFront )
			{
				// Intersects the edge line with the bulb circle. The results are ordered along the
				// axis like the pivot intersections, and a NaN coordinate cancels the bulb.
				Tuple<Point,Point> circleIntersection = GeometryUtil.GetCircleIntersection(
				new Point(startPos, startWidth),
				new Point(featureExtent, featureWidth),
					new Point(baseFeatureExtent,0),
					baseFeatureWidth);

				if ( !double.IsNaN( circleIntersection.Item1.X )
					&& !double.IsNaN( circleIntersection.Item1.Y )
					&& !double.IsNaN( circleIntersection.Item2.X )
					&& !double.IsNaN( circleIntersection.Item2.Y ))
				{
					bulbFront = true;
					adjustedBaseStart = circleIntersection.Item1.X;
					adjustedBaseStartWidth = circleIntersection.Item1.Y;
					adjustedBaseEnd = circleIntersection.Item2.X;
					adjustedBaseEndWidth = circleIntersection.Item2.Y;

					if (adjustedBaseStart > adjustedBaseEnd)
					{
						double t;
						t = adjustedBaseStart;
						adjustedBaseStart = adjustedBaseEnd;
						adjustedBaseEnd = t;

						t = adjustedBaseStartWidth;
						adjustedBaseStartWidth = adjustedBaseEndWidth;
						adjustedBaseEndWidth = t;
					}
					
				}
				else
				{
					bulbFront = false;
				}
			}

			// A start that is already inside the pivot takes precedence, so the base follows the
			// pivot arc and no bulb is drawn.
			if (capFront)
			{
				bulbFront = false;
			}
			// If the start lies inside the bulb, the base becomes an arc of the bulb's radius
			// beginning at the bulb's near intersection. The next check does the same for a tip
			// inside the bulb, ending at its far intersection.
			if ( bulbFront  && startPos >= adjustedBaseStart )
			{
				capFront = true;
				bulbInnerRadius = baseFeatureWidth;
				adjustedBaseIntersectionWidth = adjustedBaseStart;
				adjustedBaseIntersectionPosition = adjustedBaseStartWidth;
			}

			if ( bulbFront && endPos <= adjustedBaseEnd )
			{
				capBack = true;
				bulbUndersideRadius = baseFeatureWidth;
				bulbUndersideRadius = baseFeatureWidth;
				adjustedBaseFeatureWidth = adjustedBaseEnd;
			}
			
			double nextPos = startPos;
			double nextWidth = startWidth;

			MorphSegment segment = frame.Base;
			List<Point> points = segment.SegmentPoints;

			nextPos = startPos;
			nextWidth = startWidth;

			// A start inside a circle moves the outline's start to the intersection, and the Base
			// segment becomes an arc across it. startPos and startWidth are replaced, so every
			// later GetYValue call interpolates from that new point.
			if (capFront)
			{
				nextPos = adjustedBaseIntersectionWidth;

				segment.IsArcPhase = true;
				segment.IsLargeArc = false;
				segment.IsClockwise = false;
				segment.ArcRadius = bulbInnerRadius;

				baseFeatureExtent = adjustedBaseIntersectionWidth;
				startPos = adjustedBaseIntersectionWidth;

				nextWidth = adjustedBaseIntersectionPosition;
				startWidth = adjustedBaseIntersectionPosition;

				hasValidCapParameters = false;
			}
			if ( capBack )
			{
				featureExtent = adjustedBaseFeatureWidth;
				endPos = adjustedBaseFeatureWidth;

				hasValidCapParameters = false;
			}

			// useArc is true when capFront or capBack is set. Otherwise it is true only when the
			// pivot still intersects the edge.
			bool useArc = (capFront || capBack) ? true : hasValidCapParameters;

			// The outline crosses the start from the negative to the positive offset, runs along
			// the upper edge, crosses the tip, and returns along the underside with negated
			// offsets. Each segment begins with the previous segment's last point, so the segments
			// chain into a closed loop.
			points.Add(new Point(nextPos, -1 * nextWidth));
			points.Add(new Point(nextPos, nextWidth));

			segment = frame.BaseToFeature;
			points = segment.SegmentPoints;

			points.Add(new Point(nextPos, nextWidth));

			nextPos = adjustedBaseStart;
			nextWidth = this.GetYValue(startPos, startWidth, featureExtent, featureWidth, nextPos);
			points.Add(new Point(nextPos, nextWidth));

			segment = frame.BaseFeature;
			points = segment.SegmentPoints;
			
			// BaseFeature becomes an arc of the bulb radius between the bulb intersections;
			// without a bulb its two points coincide.
			if( bulbFront )
			{
				segment.IsArcPhase = true;
				segment.IsLargeArc = false;
				segment.IsClockwise = false;
				segment.ArcRadius = baseFeatureWidth;
			}

			points.Add(new Point(nextPos, nextWidth));

			nextPos = adjustedBaseEnd;
			nextWidth = this.GetYValue(startPos, startWidth, featureExtent, featureWidth, nextPos);
			points.Add(new Point(nextPos, nextWidth));

			segment = frame.FeatureToCap;
			points = segment.SegmentPoints;

			points.Add(new Point(nextPos, nextWidth));

			nextPos = adjustedStartWidth;
			nextWidth = this.GetYValue(startPos, startWidth, featureExtent, featureWidth, nextPos);
			points.Add(new Point(nextPos, nextWidth));

			segment = frame.Cap;
			points = segment.SegmentPoints;

			// Cap runs from the near to the far pivot intersection. It becomes an arc of radius
			// capWidth when useArc is set, and stays a straight piece of edge otherwise.
			if ( useArc )
			{ 
				segment.IsArcPhase = true;
				segment.IsLargeArc = false;
				segment.IsClockwise = false;
				segment.ArcRadius = capWidth;
			}

			points.Add(new Point(nextPos, nextWidth));

			nextPos = adjustedEndWidth;
			nextWidth = this.GetYValue(startPos, startWidth, featureExtent, featureWidth, nextPos);
			points.Add(new Point(nextPos, nextWidth));

			segment = frame.CapToFeature;
			points = segment.SegmentPoints;
			
			points.Add(new Point(nextPos, nextWidth));

			nextPos = featureExtent;
			nextWidth = this.GetYValue(startPos, startWidth, featureExtent, featureWidth, nextPos);
			points.Add(new Point(nextPos, nextWidth));

			segment = frame.PointFeature;
			points = segment.SegmentPoints;
			
			// PointFeature is given two identical points at the feature, so it adds no length but
			// still links CapToFeature to FeatureToPoint.
			points.Add(new Point(nextPos, nextWidth));
			points.Add(new Point(nextPos, nextWidth));

			segment = frame.FeatureToPoint;
			points = segment.SegmentPoints;
			
			points.Add(new Point(nextPos, nextWidth));

			nextPos = endPos;
			// Past the feature, the edge follows a second line from (featureExtent, featureWidth)
			// to (endPos, endWidth). At endPos the offset is therefore endWidth: zero for pointed
			// shapes and MaxWidth for a trapezoid or rectangle.
			nextWidth = this.GetYValue(featureExtent, featureWidth, endPos, endWidth, nextPos);
			points.Add(new Point(nextPos, nextWidth));

			segment = frame.Point;
			points = segment.SegmentPoints;

			// A tip inside the pivot or bulb turns Point into an arc of bulbUndersideRadius across
			// the tip. endPos was already moved to the far intersection when capBack was set.
			if (capBack)
			{
				nextPos = adjustedBaseFeatureWidth;

				segment.IsArcPhase = true;
				segment.IsLargeArc = false;
				segment.IsClockwise = false;
				segment.ArcRadius = bulbUndersideRadius;
			}

			points.Add(new Point(nextPos, nextWidth));
			points.Add(new Point(nextPos, -1 * nextWidth));

			// The underside repeats the upper walk in reverse, recomputing each offset from the
			// same lines and negating it, so the outline is symmetric about the axis.
			segment = frame.PointToFeatureUnderside;
			points = segment.SegmentPoints;

			points.Add(new Point(nextPos, -1 * nextWidth));

			nextPos = featureExtent;
			nextWidth = this.GetYValue(startPos, startWidth, featureExtent, featureWidth, nextPos);
			points.Add(new Point(nextPos, -1 * nextWidth));

			segment = frame.PointFeatureUnderside;
			points = segment.SegmentPoints;
			
			points.Add(new Point(nextPos, -1 * nextWidth));
			points.Add(new Point(nextPos, -1 * nextWidth));

			segment = frame.FeatureToCapUnderside;
			points = segment.SegmentPoints;

			points.Add(new Point(nextPos, -1 * nextWidth));

			nextPos = adjustedEndWidth;
			nextWidth = this.GetYValue(startPos, startWidth, featureExtent, featureWidth, nextPos);
			points.Add(new Point(nextPos, -1 * nextWidth));

			segment = frame.CapUnderside;
			points = segment.SegmentPoints;

			// CapUnderside uses the same radius and flags as Cap, running from the far
			// intersection back to the near one.
			if ( useArc )
			{
				segment.IsArcPhase = true;
				segment.IsLargeArc = false;
				segment.IsClockwise = false;
				segment.ArcRadius = capWidth;
			}

			points.Add(new Point(nextPos, -1 * nextWidth));

			nextPos = adjustedStartWidth;
			nextWidth = this.GetYValue(startPos, startWidth, featureExtent, featureWidth, nextPos);
			points.Add(new Point(nextPos, -1 * nextWidth));

			segment = frame.CapToFeatureUnderside;
			points = segment.SegmentPoints;

			points.Add(new Point(nextPos, -1 * nextWidth));

			nextPos = adjustedBaseEnd;
			nextWidth = this.GetYValue(startPos, startWidth, featureExtent, featureWidth, nextPos);
			points.Add(new Point(nextPos, -1 * nextWidth));

			segment = frame.BaseFeatureUnderside;
			// BaseFeatureUnderside mirrors BaseFeature, with an arc only when the bulb is drawn.
			points = segment.SegmentPoints;

			if ( bulbFront )
			{
				segment.IsArcPhase = true;
				segment.IsLargeArc = false;
				segment.IsClockwise = false;
				segment.ArcRadius = baseFeatureWidth;
			}
			
			points.Add(new Point(nextPos, -1 * nextWidth));

			nextPos = adjustedBaseStart;
			nextWidth = this.GetYValue(startPos, startWidth, featureExtent, featureWidth, nextPos);
			points.Add(new Point(nextPos, -1 * nextWidth));

			segment = frame.FeatureToBaseUnderside;
			points = segment.SegmentPoints;
			points.Add(new Point(nextPos, -1 * nextWidth));

			nextPos = startPos;
			nextWidth = this.GetYValue(startPos, startWidth, featureExtent, featureWidth, nextPos);
			points.Add(new Point(nextPos, -1 * nextWidth));

			segment = frame.Cutout;
			points = segment.SegmentPoints;
			// The hole is a circle of radius capInnerWidth around capPos, split into two half
			// arcs. It is drawn only for a CircleWithHole pivot that passed the cutout test while
			// useArc is set; otherwise Cutout and CutoutUnderside stay empty after the reset.
			if ( hasValidInnerCutout )
			{
				if ( useArc )
				{
					segment.IsArcPhase = true;
					segment.IsClockwise = true;
					segment.IsLargeArc = false;
					segment.ArcRadius = capInnerWidth;
					points.Add(new Point(capPos + capInnerWidth, 0));
					points.Add(new Point(capPos - capInnerWidth, 0));
				}

			}

			segment = frame.CutoutUnderside;
			points = segment.SegmentPoints;
			if (hasValidInnerCutout)
			{
				if (useArc)
				{
					segment.IsArcPhase = true;
					segment.IsClockwise = true;
					segment.IsLargeArc = true;
					segment.ArcRadius = capInnerWidth;
					points.Add(new Point(capPos - capInnerWidth, 0));
					points.Add(new Point(capPos + capInnerWidth, 0));
				}

			}

		} // PrepareNeedleHelper

		/// <summary>
		/// Prepares the needle needle.
		/// </summary>
		/// <param name="frame">The frame.</param>
		private void PrepareNeedleNeedle(RadialGaugeNeedleFrame frame)
		{
			// With all flags false, the edge runs from MinWidth at the start through the point
			// feature, which defaults to 0.4 for this shape, and narrows to zero at the tip.
			this.PrepareNeedleHelper(frame, false, false, false, false);
		}

		/// <summary>
		/// Prepares the square with bulb.
		/// </summary>
		/// <param name="frame">The frame.</param>
		private void PrepareRectangleWithBulbNeedle( RadialGaugeNeedleFrame frame)
		{
			// The rectangle flag sets both widths to the larger of the two and places the feature
			// at the tip. withBulb then adds the base arc when the bulb fits.
			this.PrepareNeedleHelper(frame, true, false, false, true);
		}

		/// <summary>
		/// Gets and prepares the needle parameters.
		/// </summary>
		/// <returns></returns>
		private RadialGaugeNeedleParameters GetNeedleParameters()
		{
			RadialGaugeNeedleParameters parameters = this.Parameters;
			// Works on a clone, so the defaults, clamps and halving below never write back to
			// Parameters. Defaults are in full-width units and are halved only at the end.
			RadialGaugeNeedleParameters result = this.Parameters.Clone();

			
			
			// define defaults
			double defaultStartExtent = 0;
			double defaultEndExtent = .48;

			double defaultBaseFeatureExtent = double.NaN;
			double defaultFeatureExtent = double.NaN;

			double defaultMinWidth = .1;
			double defaultMaxWidth = .1;
			double defaultCapWidth = .2;
			double defaultCapInnerWidth = .1;
			double defaultBaseFeatureWidth = .14;
			double defaultFeatureWidth = .06;

			// Needle and NeedleWithBulb put the point feature at 0.4, and the trapezoid shapes
			// narrow MaxWidth to 0.06. The bulb shapes start behind the pivot at -0.3 with the
			// bulb centred at -0.2. Other shapes keep the base defaults and have no base or point
			// feature (NaN).
			switch (parameters.NeedleShape) {
				case RadialGaugeNeedleShape.Needle:
					defaultFeatureExtent = .4;
					break;
				case RadialGaugeNeedleShape.Trapezoid:
					defaultMaxWidth = .06;
					break;
				case RadialGaugeNeedleShape.NeedleWithBulb:
				defaultFeatureExtent = .4;
				defaultStartExtent = -.3;
				defaultBaseFeatureExtent = -.2;
				defaultBaseFeatureWidth = .14;
					break;
				case RadialGaugeNeedleShape.RectangleWithBulb:
				defaultStartExtent = -.3;
				defaultBaseFeatureExtent = -.2;
				defaultBaseFeatureWidth = .14;
					break;
				case RadialGaugeNeedleShape.TrapezoidWithBulb:
					defaultMaxWidth = .06;
					defaultStartExtent = -.3;
					defaultBaseFeatureExtent = -.2;
					defaultBaseFeatureWidth = .14;
					break;
				case RadialGaugeNeedleShape.TriangleWithBulb:
					defaultStartExtent = -.3;
					defaultBaseFeatureExtent = -.2;
					defaultBaseFeatureWidth = .14;
					break;
			}

			double startExtent = parameters.MinExtent;
            double endExtent = parameters.MaxExtent;

			#region extent
			// first Extent
			if ( double.IsNaN(startExtent) )
			{
				startExtent = defaultStartExtent;
			}

			// end Extent
			if ( double.IsNaN(endExtent) )
			{
				endExtent = defaultEndExtent;
			}

			// save state and fix values
			double alteredStartExtent = Math.Min(startExtent, endExtent);
			// Extents given in reverse order are swapped. For example, 0.5 and -0.1 become -0.1
			// and 0.5.
			double alteredEndExtent = Math.Max(startExtent, endExtent);

			// finish resolving extent values
			startExtent = alteredStartExtent;
			endExtent = alteredEndExtent;
			#endregion extent

			#region width

			// first width
			double minWidth = parameters.MinWidth;
			if ( double.IsNaN( minWidth ) )
			{
				minWidth = defaultMinWidth;
			}

			// second width
			double maxWidth = parameters.MaxWidth;
			if ( double.IsNaN( maxWidth ) )
			{
				maxWidth = defaultMaxWidth;
			}

			// cap width
			double capWidth = parameters.CapWidth;
			double capInnerWidth = parameters.CapInnerWidth;
			if ( double.IsNaN(capWidth) )
			{
				capWidth = defaultCapWidth;
			}
			if ( double.IsNaN(capInnerWidth))
			{
				capInnerWidth = defaultCapInnerWidth;
			}

			// The cap keeps the larger width and the hole the smaller. For example, a cap of 0.05
			// and an inner width of 0.1 become 0.1 and 0.05.
			double alteredCapWidth = Math.Max( capWidth, capInnerWidth );
			double alteredCapInnerWidth = Math.Min( capWidth, capInnerWidth );

			capWidth = alteredCapWidth;
			capInnerWidth = alteredCapInnerWidth;
			#endregion width

			#region misc
			// base feature extent
			double baseFeatureExtent = parameters.BaseFeatureExtent;
			if ( double.IsNaN( baseFeatureExtent ) )
			{
				baseFeatureExtent = defaultBaseFeatureExtent;
			}
			// A base feature behind the start is discarded as NaN. So is one on the positive side
			// of zero while the needle starts at or behind zero. One beyond the tip is pulled back
			// to endExtent. NeedleWithBulb's -0.2 with a start of -0.3 is kept.
			if ( !double.IsNaN( baseFeatureExtent ) )
			{
				if ( baseFeatureExtent < startExtent)
				{
					baseFeatureExtent = double.NaN;
				}
				if ( baseFeatureExtent > 0 && startExtent <= 0 )
				{
					baseFeatureExtent = double.NaN;
				}
				if ( baseFeatureExtent > endExtent )
				{
					baseFeatureExtent = endExtent;
				}
			}

			// point feature extent
			double pointFeatureExtent = parameters.PointFeatureExtent;
			if ( double.IsNaN( pointFeatureExtent ) )
			{
				pointFeatureExtent = defaultFeatureExtent;
			}
			// A point feature beyond the tip, or below zero while the needle reaches zero or
			// further, is discarded as NaN. One before the start is raised to startExtent.
			// Needle's 0.4 with an end of 0.48 is kept, and PrepareNeedleHelper replaces a NaN
			// with MaxExtent.
			if ( !double.IsNaN ( pointFeatureExtent ) )
			{
				if ( pointFeatureExtent > endExtent )
				{
					pointFeatureExtent = double.NaN;
				}
				if (pointFeatureExtent < 0 && endExtent >= 0 )
				{
					pointFeatureExtent = double.NaN;
				}
				if ( pointFeatureExtent < startExtent )
				{
					pointFeatureExtent = startExtent;
				}
			}
			
			#endregion misc

			#region capPosition

			// The pivot stays at zero when the needle spans it. When the needle lies wholly ahead
			// of zero (start > 0) or wholly behind it (end < 0), the pivot sits at startExtent;
			// for example, a start of 0.1 and an end of 0.5 give 0.1.
			double capPosition = 0;
			if ( startExtent > 0 )
			{
				capPosition = startExtent;
			}
			if ( endExtent < 0 )
			{
				capPosition = startExtent;
			}

			// A negative cap width becomes zero, which gives a pivot circle of zero radius.
			if ( capWidth <= 0)
			{
				capWidth = 0;
			}
			#endregion capPosition

			#region more defaults
			double baseFeatureWidth = parameters.BaseFeatureWidth;
			double pointFeatureWidth = parameters.PointFeatureWidth;

			if ( double.IsNaN( baseFeatureWidth ) )
			{
				baseFeatureWidth = defaultBaseFeatureWidth;
			}

			if ( double.IsNaN( pointFeatureWidth ) )
			{
				pointFeatureWidth = defaultFeatureWidth;
			}
			#endregion more defaults

            // Widths are halved here because the geometry measures offsets on each side of the
            // axis. The default MinWidth of 0.1 becomes 0.05, and the cap width of 0.2 becomes a
            // radius of 0.1.
            result.CapWidth = capWidth / 2d;
            result.CapInnerWidth = capInnerWidth / 2d;
            result.BaseFeatureExtent = baseFeatureExtent;
            result.PointFeatureExtent = pointFeatureExtent;
            result.MinExtent = startExtent;
            result.MaxExtent = endExtent;
            result.CapPos = capPosition;
            result.MinWidth = minWidth / 2d;
            result.MaxWidth = maxWidth / 2d;
            result.PointFeatureWidth = pointFeatureWidth / 2d;
            result.BaseFeatureWidth = baseFeatureWidth / 2d;
            return result;
        } // GetNeedleParameters()

		/// <summary>
		/// Prepares the square needle.
		/// </summary>
		/// <param name="frame">The frame.</param>
		private void PrepareRectangleNeedle(RadialGaugeNeedleFrame frame)
		{
			this.PrepareNeedleHelper(frame, true, false, false, false);
		}

		/// <summary>
		/// Resets the frame.
		/// </summary>
		/// <param name="frame">The frame.</param>
		private void ResetFrame(RadialGaugeNeedleFrame frame) {
			// Clears the outline, the cutout and the circle segments, because the prepare methods
			// only append points and would otherwise accumulate them across calls.
			frame.Base.Reset();
			frame.BaseToFeature.Reset();
			frame.BaseFeature.Reset();
			frame.FeatureToCap.Reset();
			frame.Cap.Reset();
			frame.CapToFeature.Reset();
			frame.PointFeature.Reset();
			frame.FeatureToPoint.Reset();
			frame.Point.Reset();
			frame.PointToFeatureUnderside.Reset();
			frame.PointFeatureUnderside.Reset();
			frame.FeatureToCapUnderside.Reset();
			frame.CapUnderside.Reset();
			frame.CapToFeatureUnderside.Reset();
			frame.BaseFeatureUnderside.Reset();
			frame.FeatureToBaseUnderside.Reset();
			frame.Cutout.Reset();
			frame.CutoutUnderside.Reset();
			frame.CircleOverlay.Reset();
			frame.CircleOverlayUnderside.Reset();
			frame.CircleUnderlay.Reset();
			frame.CircleUnderlayUnderside.Reset();
			frame.CircleOverlayCutout.Reset();
			frame.CircleOverlayCutoutUnderside.Reset();
			frame.CircleUnderlayCutout.Reset();
			frame.CircleUnderlayCutoutUnderside.Reset();
		}

		/// <summary>
		/// Prepares the none needle.
		/// </summary>
		/// <param name="frame">The frame.</param>
		private void PrepareNoneNeedle(RadialGaugeNeedleFrame frame)
		{
			// Fills every outline segment with two points at the origin, which gives a zero-size
			// outline. The cutout and circle segments stay empty unless PrepareCircle adds a pivot
			// afterwards.
			this.ResetFrame(frame);

			// set the parameters for drawing the needle
			int startPos = 0;
			int baseFeaturePos = 0;
			int featurePos = 0;
			int endPos = 0;
			int capPos = 0;
			double nextWidth = 0;

			int startWidth = 0;

			MorphSegment segment = frame.Base;
			List<Point> points = segment.SegmentPoints;

			points.Add(new Point(startPos, startWidth));
			points.Add(new Point(startPos, nextWidth));

			segment = frame.BaseToFeature;
			points = segment.SegmentPoints;

			points.Add(new Point(startPos, nextWidth));
			points.Add(new Point(baseFeaturePos, nextWidth));

			segment = frame.BaseFeature;
			points = segment.SegmentPoints;

			points.Add(new Point(baseFeaturePos, nextWidth));
			points.Add(new Point(baseFeaturePos, nextWidth));
			double capStart = capPos;
			double capEnd = capPos;

			segment = frame.FeatureToCap;
			points = segment.SegmentPoints;

			points.Add(new Point(baseFeaturePos, nextWidth));
			points.Add(new Point(capStart, nextWidth));

			segment = frame.Cap;
			points = segment.SegmentPoints;

			points.Add(new Point(capStart, nextWidth));
			points.Add(new Point(capEnd, nextWidth));

			segment = frame.CapToFeature;
			points = segment.SegmentPoints;

			points.Add(new Point(capEnd, nextWidth));
			points.Add(new Point(featurePos, nextWidth));

			segment = frame.PointFeature;
			points = segment.SegmentPoints;

			points.Add(new Point(featurePos, nextWidth));
			points.Add(new Point(featurePos, nextWidth));

			segment = frame.FeatureToPoint;
			points = segment.SegmentPoints;

			points.Add(new Point(featurePos, nextWidth));
			points.Add(new Point(endPos, nextWidth));

			segment = frame.Point;
			points = segment.SegmentPoints;
						
			points.Add(new Point(endPos, nextWidth));
			points.Add(new Point(endPos, startWidth));

			segment = frame.PointToFeatureUnderside;
			points = segment.SegmentPoints;

			points.Add(new Point(endPos, startWidth));
			points.Add(new Point(featurePos, startWidth));

			segment = frame.PointFeatureUnderside;
			points = segment.SegmentPoints;

			points.Add(new Point(featurePos, startWidth));
			points.Add(new Point(featurePos, startWidth));

			segment = frame.FeatureToCapUnderside;
			points = segment.SegmentPoints;
			points.Add(new Point(featurePos, startWidth));
			points.Add(new Point((int)capEnd, startWidth));

			segment = frame.CapUnderside;
			points = segment.SegmentPoints;

			points.Add(new Point((int)capEnd, startWidth));
			points.Add(new Point((int)capStart, startWidth));

			segment = frame.CapToFeatureUnderside;
			points = segment.SegmentPoints;

			points.Add(new Point((int)capStart, startWidth));
			points.Add(new Point(startPos, startWidth));

			segment = frame.BaseFeatureUnderside;
			points = segment.SegmentPoints;

			points.Add(new Point(startPos, startWidth));
			points.Add(new Point(startPos, startWidth));

			segment = frame.FeatureToBaseUnderside;
			points = segment.SegmentPoints;
			points.Add(new Point(startPos, startWidth));
			points.Add(new Point(baseFeaturePos, startWidth));
		} // PrepareNoneNeedle()

		


	} // RadialGaugeNeedlePreparer
}
