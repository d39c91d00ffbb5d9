/*
 * Adds a bar series model choice, defaulting to Outset, to the XY 2D chart settings that the bar
 * settings classes below inherit.
 */
using DevExpress.Xpf.Charts;
using com.JALSAVAN.WPF.AppCore.Attributes;
using WpfPropertyGrid = System.Windows.Controls.WpfPropertyGrid;

namespace com.JALSAVAN.WPF.DevExpress.Controls
{
	public class Bar2DSettings : XY2DSettings
	{
		public Bar2DSettings()
		{
			// The shown subclasses never assign this, so they all keep Outset.
			this.BarSeriesModel = ChartHelper.BarSeries2DModels.Outset;
		}

		#region Series
		[CategoryLocAttribute("Manager_Property_Element_Title_Settings_Misc")]
		[WpfPropertyGrid.PropertyOrder(301)]
		[DescriptionLocAttribute("Manager_Property_Element_Tooltip_Settings_uChartV2_BarSeriesModel")]
		public ChartHelper.BarSeries2DModels BarSeriesModel { get; set; }
		#endregion
	}
}
