/*
 * Hosts a uDataChart as a designer element whose design-property object depends on the chart's
 * series type. The constructor creates the chart and one SBPortlet. Assigning SeriesType picks one
 * of four property classes (line, area, column or bar) and builds it from this element, the chart
 * and that portlet. It then makes that object the DataContext and rebinds the chart.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Controls.Charts;
using com.JALSAVAN.WPF.Infragistics.Controls;
using System.Windows.Controls.WpfPropertyGrid;
using com.JALSAVAN.WPF.Controls;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Controls.UIDesigner.PropertyEditors;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SBDataChart : SBBaseControl
    {
        public uDataChart cDataChart;
        SBPortlet cSBPortlet;

        public SB_DataChart DsnPropertyEx
        {
            get { return DsnProperty as SB_DataChart; }
        }

        public SBDataChart()
            : base()
        {
            cDataChart = new uDataChart();
            BasePropertyClone(cDataChart);

            cDataChart.IgnoreColumns = new string[] { "CurrentStoredIndex" };

            // This single portlet is passed to every property object SeriesType builds, so
            // changing the series type reuses the same portlet instance.
            cSBPortlet = new SBPortlet();

        }

        public override void Dispose()
        {
            base.Dispose();
        }

        //SeriesType 셋팅
        public uDataChart.CHART_TYPE SeriesType
        {
            get { return cDataChart.ChartType; }
            set
            {
                // ChartType is assigned before the type check, so an unsupported value has already
                // reached the chart when the else branch throws.
                cDataChart.ChartType = value;
                if (value == uDataChart.CHART_TYPE.Line)
                {
                    DsnProperty = new SB_LineChart(this, cDataChart, cSBPortlet);
                }
                else if (value == uDataChart.CHART_TYPE.Area)
                {
                    DsnProperty = new SB_AreaChart(this, cDataChart, cSBPortlet);
                }
                else if (value == uDataChart.CHART_TYPE.Column)
                {
                    DsnProperty = new SB_ColumnChart(this, cDataChart, cSBPortlet);
                }
                else if (value == uDataChart.CHART_TYPE.Bar)
                {
                    DsnProperty = new SB_BarChart(this, cDataChart, cSBPortlet);
                }
                else
                {
                    throw new Exception("개발참조-구현되지않은 SeriesType");
                }

                // These two steps run only for the four supported types. They bind the element to
                // the newly built property object, for example SB_BarChart after Bar.
                this.DataContext = DsnProperty;
                this.BasePropertyBinding(cDataChart);
            }
        }


    }
}
