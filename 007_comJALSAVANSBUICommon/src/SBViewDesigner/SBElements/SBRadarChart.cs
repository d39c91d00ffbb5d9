/*
 * Wraps a chart control of radar type for the view designer. The constructor builds the chart,
 * hands it to the base class, creates a portlet, and passes the element, chart and portlet
 * together into the design-property object that the element exposes.
 */
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.WPF.DevExpress.Controls;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SBRadarChart : SBBaseControl
    {
        public uChartControl cChart;
        SBPortlet cSBPortlet;

        public SB_RadarChart DsnPropertyEx
        {
            get { return DsnProperty as SB_RadarChart; }
        }

        public SBRadarChart() : base()
        {
            cChart = new uChartControl(ChartHelper.ChartType.Radar);
            BasePropertyClone(cChart);
            cChart.IgnoreColumns = new string[] { "CurrentStoredIndex" };

            cSBPortlet = new SBPortlet();

            // DsnPropertyEx reads this object back through an `as` cast, so it yields null if
            // DsnProperty is later replaced by a different type.
            DsnProperty = new SB_RadarChart(this, cChart, cSBPortlet);
        }

        public override void Dispose()
        {
            base.Dispose();
        }
        
    }

}
