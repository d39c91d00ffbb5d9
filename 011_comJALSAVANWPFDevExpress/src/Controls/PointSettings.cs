/*
 * Configures 2D point charts by choosing PointSeries2D on top of the marker settings.
 */
using DevExpress.Xpf.Charts;
using com.JALSAVAN.WPF.AppCore.Attributes;

namespace com.JALSAVAN.WPF.DevExpress.Controls
{
	public class PointSettings : Marker2DSettings
	{
		public PointSettings()
		{
			this.SeriesType = typeof(PointSeries2D);
		}
	}
}
