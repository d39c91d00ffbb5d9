/*
 * Builds a designer element that wraps a polar-type chart control and pairs it with a portlet and
 * an SB_PolarChart property object, which receives this element, the chart and the portlet.
 */
using com.JALSAVAN.WPF.Controls;
using com.JALSAVAN.WPF.DevExpress.Controls;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// 元件定義類別(圖考)
    /// </summary>
    public class SBPolarChart : SBBaseControl
    {
        /// <summary>
        /// 圖控件(包含組態屬性control)
        /// </summary>
        public uChartControl cChart;

        private SBPortlet cSBPortlet;

        /// <summary>
        /// 屬性類別
        /// </summary>
        public SB_PolarChart DsnPropertyEx
        {
            get
            {
                // Null when DsnProperty holds anything other than an SB_PolarChart.
                return DsnProperty as SB_PolarChart;
            }
        }

        /// <summary>
        /// 元件定義類別(圖考)
        /// </summary>
        public SBPolarChart()
        {
            cChart = new uChartControl(ChartHelper.ChartType.Polar);
            BasePropertyClone(cChart);
            cChart.IgnoreColumns = new[] { "CurrentStoredIndex" };

            cSBPortlet = new SBPortlet();
            // The chart and the portlet must exist before this call, because both are passed into
            // the property object.
            DsnProperty = new SB_PolarChart(this, cChart, cSBPortlet);
        }

        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
