/*
 * Configures stacked 2D bar charts by only switching the series type to BarStackedSeries2D.
 */
using DevExpress.Xpf.Charts;
using com.JALSAVAN.WPF.AppCore.Attributes;

namespace com.JALSAVAN.WPF.DevExpress.Controls
{
	public class BarStackedSettings : Bar2DSettings
	{
		public BarStackedSettings()
		{
			this.SeriesType = typeof(BarStackedSeries2D);
		}
	}
}
