using System;
using System.Windows;
using System.Windows.Media;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// Encapsulates measurements for a scale frame.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class RadialGaugeScaleFrame
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public RadialGaugeScaleFrame()
		{
			// Every array starts empty instead of null, because the interpolation reads Length on
			// prev, next and dest.
			Ranges = new List<RadialGaugeRangeFrame>();
			TickAngles = new double[ 0 ];
			MinorTickAngles = new double[ 0 ];
			LabelAngles = new double[ 0 ];
			Labels = new string[ 0 ];
			LabelWidths = new double[ 0 ];
			LabelHeights = new double[ 0 ];
			LabelXOffsets = new double[ 0 ];
			LabelYOffsets = new double[ 0 ];

		}

		/// <summary>
		/// The tick angles
		/// 
		/// </summary>
		public double[] TickAngles
		{
			get;
			set;
		}

		/// <summary>
		/// The angles for the minor ticks
		/// </summary>
		public double[] MinorTickAngles
		{
			get;
			set;
		}

		/// <summary>
		/// The LabelAngles
		/// </summary>
		public double[] LabelAngles
		{
			get;
			set;
		}

		/// <summary>
		/// The labels
		/// </summary>
		public string[] Labels
		{
			get;
			set;
		}

		/// <summary>
		/// The widths of the labels
		/// </summary>
		public double[] LabelWidths
		{
			get;
			set;
		}

		/// <summary>
		/// The heights of the labels
		/// </summary>
		public double[] LabelHeights
		{
			get;
			set;
		}


		/// <summary>
		/// The X offsets for the labels
		/// </summary>
		public double[] LabelXOffsets
		{
			get;
			set;
		}


		/// <summary>
		/// The Y offsets for the labels
		/// </summary>
		public double[] LabelYOffsets
		{
			get;
			set;
		}


		/// <summary>
		/// Start extent of the radial gauge scale
		/// </summary>
		public double ScaleStartExtent
		{
			get;
			set;
		}

		/// <summary>
		/// End extent of the radial gauge scale
		/// </summary>
		public double ScaleEndExtent
		{
			get;
			set;
		}

		/// <summary>
		/// The LabelExtent
		/// </summary>
		public double LabelExtent
		{
			get;
			set;
		}

		/// <summary>
		/// The TickStartExtent
		/// </summary>
		public double TickStartExtent
		{
			get;
			set;
		}

		/// <summary>
		/// The TickEndExtent
		/// </summary>
		public double TickEndExtent
		{
			get;
			set;
		}

		/// <summary>
		/// The MinorTickStartExtent
		/// </summary>
		public double MinorTickStartExtent
		{
			get;
			set;
		}

		/// <summary>
		/// The MinorTickEndExtent
		/// </summary>
		public double MinorTickEndExtent
		{
			get;
			set;
		}

		/// <summary>
		/// The ScaleStartAngle
		/// </summary>
		public double ScaleStartAngle
		{
			get;
			set;
		}

		/// <summary>
		/// The ScaleEndAngle
		/// </summary>
		public double ScaleEndAngle
		{
			get;
			set;
		}

		/// <summary>
		/// The Brush used to draw the Tick.
		/// </summary>
		public Brush TickBrush
		{
			get;
			set;
		}

		/// <summary>
		/// The stroke thickness for the Tick
		/// </summary>
		public double TickStrokeThickness
		{
			get;
			set;
		}

		/// <summary>
		/// The minor tick stroke thickness
		/// </summary>
		public double MinorTickStrokeThickness
		{
			get;
			set;
		}

		/// <summary>
		/// The Brush used to draw the minor Tick.
		/// </summary>
		public Brush MinorTickBrush
		{
			get;
			set;
		}


		/// <summary>
		/// The scale brush
		/// </summary>
		public Brush ScaleBrush
		{
			get;
			set;
		}

		/// <summary>
		/// The font brush for the labels
		/// </summary>
		public Brush FontBrush
		{
			get;
			set;
		}

		/// <summary>
		/// The scaleoversweep
		/// </summary>
		public double ScaleOversweep
		{
			get;
			set;
		}

		/// <summary>
		/// The ranges
		/// </summary>
		public List<RadialGaugeRangeFrame> Ranges
		{
			get;
			set;
		}


		/// <summary>
		/// Blends arrays of different lengths. Positions beyond the shorter array blend against
		/// that array's last element (0 when it is empty), so extra ticks move out from the last
		/// tick. For example, prev [1,2] and next [1,2,4] at p 0.5 give [1,2,3].
		/// </summary>
		private double[] InterpolateArray( double p, double[] dest, double[] prev, double[] next )
		{
			int newMax = System.Math.Max( prev.Length, next.Length );
			int newMin = System.Math.Min( prev.Length, next.Length );

			// dest is reused when its length already fits, so the caller must keep the returned
			// array.
			if ( dest.Length != newMax )
				dest = new double[ newMax ];


			// calculte the default values
			double prevDef = 0;
			if ( prev.Length > 0 )
				prevDef = prev[ prev.Length - 1 ];

			double nextDef = 0;
			if ( next.Length > 0 )
				nextDef = next[ next.Length - 1 ];

			bool prevIsGreater = prev.Length > next.Length;

			int i = 0;
			for ( i = 0; i < newMin; i++ )
			{
				dest[ i ] = prev[ i ] + ( next[ i ] - prev[ i ] ) * p;
			}

			for ( i = newMin; i < newMax; i++ )
			{
				double prevValue = 0;
				double nextValue = 0;
				if ( prevIsGreater )
				{
					prevValue = prev[ i ];
					nextValue = nextDef;
				}
				else
				{
					prevValue = prevDef;
					nextValue = next[ i ];
				}

				dest[ i ] = prevValue + ( nextValue - prevValue ) * p;
			}

			return dest;

		}

		/// <summary>
		/// Strings cannot be blended: shared positions always take next, and the extra positions
		/// take the longer side's value unless the other side is null. This is independent of p.
		/// </summary>
		private string[] InterpolateStringArray( double p, string[] dest, string[] prev, string[] next )
		{
			int newMax = System.Math.Max( prev.Length, next.Length );
			int newMin = System.Math.Min( prev.Length, next.Length );

			if ( dest.Length != newMax )
				dest = new string[ newMax ];

			string prevDef = null;
			if ( prev.Length > 0 )
				prevDef = prev[ prev.Length - 1 ];

			string nextDef = null;
			if ( next.Length > 0 )
				nextDef = next[ next.Length - 1 ];

			bool prevIsGreater = prev.Length > next.Length;

			int i = 0;
			for ( i = 0; i < newMin; i++ )
			{
				dest[ i ] = next[ i ];
			}

			for ( i = newMin; i < newMax; i++ )
			{
				string prevValue = null;
				string nextValue = null;
				if ( prevIsGreater )
				{
					prevValue = prev[ i ];
					nextValue = nextDef;
				}
				else
				{
					prevValue = prevDef;
					nextValue = next[ i ];
				}

				if ( nextValue != null )
					dest[ i ] = nextValue;
				else
					dest[ i ] = prevValue;
			}

			return dest;

		}

		/// <summary>
		/// Interpolates the scale with another scale.
		/// </summary>
		/// <param name="p">The interpolation point between this and the next scale.</param>
		/// <param name="previous">The previous scale.</param>
		/// <param name="next">The next scale.</param>
		public void Interpolate( double p, RadialGaugeScaleFrame previous, RadialGaugeScaleFrame next )
		{
			ScaleBrush = BrushUtil.GetInterpolation( previous.ScaleBrush, p, next.ScaleBrush, InterpolationMode.Closest );
			TickBrush = BrushUtil.GetInterpolation( previous.TickBrush, p, next.TickBrush, InterpolationMode.Closest );
			MinorTickBrush = BrushUtil.GetInterpolation( previous.MinorTickBrush, p, next.MinorTickBrush, InterpolationMode.Closest );

			// When both brushes are null the result stays null instead of whatever the utility
			// would return for two nulls.
			if ( previous.FontBrush == null && next.FontBrush == null )
			{
				FontBrush = null;
			}
			else
			{
				FontBrush = BrushUtil.GetInterpolation( previous.FontBrush, p, next.FontBrush, InterpolationMode.Closest );
			}

			ScaleStartExtent = previous.ScaleStartExtent + (next.ScaleStartExtent - previous.ScaleStartExtent ) * p;
			ScaleEndExtent = previous.ScaleEndExtent + ( next.ScaleEndExtent - previous.ScaleEndExtent ) * p;
			ScaleStartAngle = previous.ScaleStartAngle + ( next.ScaleStartAngle - previous.ScaleStartAngle ) * p;
			ScaleEndAngle = previous.ScaleEndAngle + ( next.ScaleEndAngle - previous.ScaleEndAngle ) * p;
			ScaleOversweep = previous.ScaleOversweep + ( next.ScaleOversweep - previous.ScaleOversweep ) * p;
			LabelExtent = previous.LabelExtent + ( next.LabelExtent - previous.LabelExtent ) * p;
			TickStartExtent = previous.TickStartExtent + ( next.TickStartExtent - previous.TickStartExtent ) * p;
			TickEndExtent = previous.TickEndExtent + ( next.TickEndExtent - previous.TickEndExtent ) * p;
			MinorTickStartExtent = previous.MinorTickStartExtent + ( next.MinorTickStartExtent - previous.MinorTickStartExtent ) * p;
			MinorTickEndExtent = previous.MinorTickEndExtent + ( next.MinorTickEndExtent - previous.MinorTickEndExtent ) * p;
			TickStrokeThickness = previous.TickStrokeThickness + ( next.TickStrokeThickness - previous.TickStrokeThickness ) * p;
			MinorTickStrokeThickness = previous.MinorTickStrokeThickness + ( next.MinorTickStrokeThickness - previous.MinorTickStrokeThickness ) * p;

			// Each result is assigned back, because InterpolateArray may return a new array when
			// the length changes.
			TickAngles = InterpolateArray( p, TickAngles, previous.TickAngles, next.TickAngles );
			MinorTickAngles = InterpolateArray( p, MinorTickAngles, previous.MinorTickAngles, next.MinorTickAngles );
			LabelAngles = InterpolateArray( p, LabelAngles, previous.LabelAngles, next.LabelAngles );
			LabelWidths = InterpolateArray( p, LabelWidths, previous.LabelWidths, next.LabelWidths );
			LabelHeights = InterpolateArray( p, LabelHeights, previous.LabelHeights, next.LabelHeights );
			LabelXOffsets = InterpolateArray( p, LabelXOffsets, previous.LabelXOffsets, next.LabelXOffsets );
			LabelYOffsets = InterpolateArray( p, LabelYOffsets, previous.LabelYOffsets, next.LabelYOffsets );
			Labels = InterpolateStringArray( p, Labels, previous.Labels, next.Labels );

			InterpolateRanges( p, this.Ranges, previous.Ranges, next.Ranges );
		}


		private void InterpolateRanges( double p, List<RadialGaugeRangeFrame> interpolatedRanges, List<RadialGaugeRangeFrame> previousRanges, List<RadialGaugeRangeFrame> nextRanges )
		{
			// The ranges list is updated in place; the factory supplies new frames when it must
			// grow. The per-range blend passes through RadialGaugeRangeFrame.Interpolate, which
			// relies on q being 1 - p.
			InterpolationUtil.InterpolateValues( interpolatedRanges, p, previousRanges, nextRanges, () => { return new RadialGaugeRangeFrame(); }, RadialGaugeRangeFrame.Interpolate );
		}
	}
}
