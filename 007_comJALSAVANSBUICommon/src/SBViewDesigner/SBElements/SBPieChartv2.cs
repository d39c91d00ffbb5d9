/*
 * Presents a pie chart as a designer element. The constructor builds the chart, copies base
 * properties onto it, hides the CurrentStoredIndex column, and passes the chart and a new portlet
 * to a design-property object.
 */
using com.JALSAVAN.WPF.DevExpress.Controls;
using static com.JALSAVAN.WPF.DevExpress.Controls.ChartHelper;
using System.Windows.Controls.WpfPropertyGrid;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SBPieChartv2 : SBBaseControl
    {
        public uChartControl cChart;
        SBPortlet cSBPortlet;

        public SB_PieChartv2 DsnPropertyEx
        {
            // Uses `as`, so this returns null when DsnProperty holds another type.
            get { return DsnProperty as SB_PieChartv2; }
        }

        public SBPieChartv2()
        {
            cChart = new uChartControl(ChartType.Pie);
            BasePropertyClone(cChart);
            cChart.IgnoreColumns = new string[] { "CurrentStoredIndex" };
            cSBPortlet = new SBPortlet();
            DsnProperty = new SB_PieChartv2(this, cChart, cSBPortlet);
        }

        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
