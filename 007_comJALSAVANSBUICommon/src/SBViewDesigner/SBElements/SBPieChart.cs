/*
 * Builds a pie-chart designer element from a uPieChart and a portlet, wrapped in an SB_PieChart
 * property object. That object becomes the DataContext, which SBActionHelper.ActAction reads to
 * find the element's actions.
 */
using com.JALSAVAN.WPF.Infragistics.Controls;
using com.JALSAVAN.SB.UI.Common.Class;
using System.Windows.Controls;
using System.Windows;
using com.JALSAVAN.SB.UI.Common.Views;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SBPieChart : SBBaseControl
    {
        public uPieChart cPieChart;
        private SBPortlet cSBPortlet;

        /// <summary>
        /// Returns null when DsnProperty is not an SB_PieChart.
        /// </summary>
        public SB_PieChart DsnPropertyEx
        {
            get { return DsnProperty as SB_PieChart; }
        }

        public SBPieChart()
        {
            this.cPieChart = new uPieChart();

            this.BasePropertyClone(this.cPieChart);

            this.cSBPortlet = new SBPortlet();

            this.DsnProperty = new SB_PieChart(this, this.cPieChart, this.cSBPortlet);

            this.DataContext = this.DsnProperty;

            this.BasePropertyBinding(this.cPieChart);
        }
    }
}
