/*
 * Configures full-stacked 2D bar charts. The constructor picks the BarFullStackedSeries2D series
 * type and sets label defaults, and three label properties fill the Label grid category at orders
 * 401 to 403.
 */
using DevExpress.Xpf.Charts;
using com.JALSAVAN.WPF.AppCore.Attributes;
using WpfPropertyGrid = System.Windows.Controls.WpfPropertyGrid;

namespace com.JALSAVAN.WPF.DevExpress.Controls
{
	public class BarFullStackedSettings : Bar2DSettings
	{
		public BarFullStackedSettings()
		{
			this.SeriesType = typeof(BarFullStackedSeries2D);
			this.PointView = PointView.Argument;
			this.PointNumericFormat = NumericFormat.Percent;
			// Zero precision gives labels no decimal places.
			this.PointPrecision = 0;
		}

		#region Label
		[CategoryLocAttribute("Manager_Property_Element_Title_Settings_Label")]
		[WpfPropertyGrid.PropertyOrder(401)]
		[DescriptionLocAttribute("Manager_Property_Element_Tooltip_Settings_uChartV2_PointView")]
		public PointView PointView { get; set; }

		/// <summary>
		/// Order 402 places this property between PointView and PointPrecision, whatever the
		/// declaration order.
		/// </summary>
		[WpfPropertyGrid.PropertyOrder(402)]
		[CategoryLocAttribute("Manager_Property_Element_Title_Settings_Label")]
		[DescriptionLocAttribute("Manager_Property_Element_Tooltip_Settings_uChartV2_PointNumericFormat")]
		public NumericFormat PointNumericFormat { get; set; }

		[CategoryLocAttribute("Manager_Property_Element_Title_Settings_Label")]
		[WpfPropertyGrid.PropertyOrder(403)]
		[DescriptionLocAttribute("Manager_Property_Element_Tooltip_Settings_uChartV2_PointPrecision")]
		public int PointPrecision { get; set; }
		#endregion
	}
}
