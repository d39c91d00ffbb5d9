using System.ComponentModel;


using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Infragistics;
using Infragistics.Windows.Controls;



namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// Definition support structure for RadialGaugeNeedle.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public class RadialGaugeNeedleParameters
	{
		/// <summary>
		/// The extent from which the needle will originate.
		/// </summary>
		public double MinExtent;

		/// <summary>
		/// The extent to which the needle will extend.
		/// </summary>
		public double MaxExtent;

		/// <summary>
		/// The start width of the needle.
		/// </summary>
		public double MinWidth;

		/// <summary>
		/// The ending width of the needle.
		/// </summary>
		public double MaxWidth;

		/// <summary>
		/// The base feature width of the needle.
		/// </summary>
		public double BaseFeatureWidth;

		/// <summary>
		/// The base feature extent.
		/// </summary>
		public double BaseFeatureExtent;

		/// <summary>
		/// The point feature width of the needle
		/// </summary>
		public double PointFeatureWidth;

		/// <summary>
		/// The point feature extent
		/// </summary>
		public double PointFeatureExtent;

		/// <summary>
		/// The feature point extent
		/// </summary>
		public double FeaturePointExtent;

		/// <summary>
		/// The needle shape of the needle
		/// </summary>
		public RadialGaugeNeedleShape NeedleShape;

		/// <summary>
		/// The cap shape
		/// </summary>
		public RadialGaugePivotShape CapShape;

		/// <summary>
		/// The width of the pivot (half of the overall width)
		/// </summary>
		public double CapWidth;

		/// <summary>
		/// The fill to use on the pivot.
		/// </summary>
		public Brush CapFill;

		/// <summary>
		/// The outline for the pivot.
		/// </summary>
		public Brush CapOutline;

		/// <summary>
		/// The width of the outline for the pivot.
		/// </summary>
		public double CapStrokeThickness;

		/// <summary>
		/// The fill of the needle.
		/// </summary>
		public Brush NeedleBrush;

		/// <summary>
		/// The outline of the needle.
		/// </summary>
		public Brush NeedleOutline;

		/// <summary>
		/// The width of the outline.
		/// </summary>
		public double NeedleStrokeThickness;

		/// <summary>
		/// The starting position of the pivot.
		/// </summary>
		public double CapPos;

		/// <summary>
		/// The width of the front of the pivot.
		/// </summary>
		public double CapInnerWidth;

		/// <summary>
		/// Creates a deep copy of the parameters.
		/// </summary>
		/// <returns>Deep copy of the parameters.</returns>
		internal RadialGaugeNeedleParameters Clone()
		{
			// The brush references are shared, not copied. FeaturePointExtent is not carried over
			// and keeps its default of 0.
			RadialGaugeNeedleParameters result = new RadialGaugeNeedleParameters();
			result.MinExtent = this.MinExtent;
			result.MaxExtent = this.MaxExtent;
			result.MinWidth = this.MinWidth;
			result.MaxWidth = this.MaxWidth;
			result.BaseFeatureWidth = this.BaseFeatureWidth;
			result.BaseFeatureExtent = this.BaseFeatureExtent;
			result.PointFeatureWidth = this.PointFeatureWidth;
			result.PointFeatureExtent = this.PointFeatureExtent;
			result.NeedleShape = this.NeedleShape;
			result.CapShape = this.CapShape;
			result.CapWidth = this.CapWidth;
			result.CapFill = this.CapFill;
			result.CapOutline = this.CapOutline;
			result.CapStrokeThickness = this.CapStrokeThickness;
			result.NeedleBrush = this.NeedleBrush;
			result.NeedleOutline = this.NeedleOutline;
			result.NeedleStrokeThickness = this.NeedleStrokeThickness;
			result.CapPos = this.CapPos;
			result.CapInnerWidth = this.CapInnerWidth;
			return result;
		}
	} // RadialGaugeNeedleParameters

}
