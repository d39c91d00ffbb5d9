/*
 * Configures side-by-side 2D bar charts, choosing the BarSideBySideSeries2D type and adding a
 * label position that defaults to Outside.
 */
using DevExpress.Xpf.Charts;
using com.JALSAVAN.WPF.AppCore.Attributes;
using WpfPropertyGrid = System.Windows.Controls.WpfPropertyGrid;

namespace com.JALSAVAN.WPF.DevExpress.Controls
{
	public class BarSideBySideSettings : Bar2DSettings
	{
		public BarSideBySideSettings()
		{
			this.SeriesType = typeof(BarSideBySideSeries2D);
			this.LabelPosition = Bar2DLabelPosition.Outside;
		}

		#region Label
		/// <summary>
		/// Order 104 ranks ahead of the 301 and 401 to 403 used by the sibling settings.
		/// </summary>
		[WpfPropertyGrid.PropertyOrder(104)]
		[CategoryLocAttribute("Manager_Property_Element_Title_Settings_Label")]
		[DescriptionLocAttribute("Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelPosition")]
		public Bar2DLabelPosition LabelPosition { get; set; }
		#endregion
	}
}
