/*
 * Hosts a basic chart in the view designer and pairs it with a design-time property object. The
 * constructor configures the chart first and then hands it, with a new portlet, to SB_uChart as
 * DsnProperty.
 */
namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    using com.JALSAVAN.WPF.AppCore;
    using com.JALSAVAN.WPF.AppCore.Class;
    using com.JALSAVAN.WPF.Controls;
    using com.JALSAVAN.WPF.DevExpress.Controls;

    using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
    using System.Windows.Controls.WpfPropertyGrid;

    public class SBuChart : SBBaseControl
    {
        public com.JALSAVAN.WPF.DevExpress.Controls.uChartControl cChart;
        private SBPortlet cSBPortlet;
        /// <summary>
        /// Uses an as-cast, so it yields null if DsnProperty holds anything other than an
        /// SB_uChart.
        /// </summary>
        public SB_uChart DsnPropertyEx { get { return DsnProperty as SB_uChart; } }

        public SBuChart()
            : base()
        {
            cChart = new com.JALSAVAN.WPF.DevExpress.Controls.uChartControl(com.JALSAVAN.WPF.DevExpress.Controls.ChartHelper.ChartType.Basic);
            BasePropertyClone(cChart);
            // Excludes the "CurrentStoredIndex" column from the chart.
            cChart.IgnoreColumns = new string[] { "CurrentStoredIndex" };
            
            cSBPortlet = new SBPortlet();
            // Runs last, so SB_uChart receives an already configured chart.
            DsnProperty = new SB_uChart(this, cChart, cSBPortlet);
        }

        public override void Dispose()
        { 
            base.Dispose();

        }

    }

}
