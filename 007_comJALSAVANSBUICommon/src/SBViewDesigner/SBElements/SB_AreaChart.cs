/*
 * Property object for an area chart element in the designer. It reuses the shared data-chart
 * behavior, names the tool, and builds its data-property panel from the application's
 * pivot-capable template. SeriesThickness is overridden only to hide it from the property grid.
 */
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using Infragistics.Controls.Charts;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner;
using com.JALSAVAN.WPF.Controls.UIDesigner.PropertyEditors;
using System.Windows.Controls.WpfPropertyGrid;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// To modify Area Chart
    /// </summary>
    public class SB_AreaChart : SB_DataChart, ISBControlDataSet
    {

        public SB_AreaChart(SBBaseControl baseControl, FrameworkElement targetElement, SBPortlet cSBPortlet)
            : base(baseControl, targetElement, cSBPortlet)
        {
            this.ToolName = "Area Chart";
        }

        public System.Windows.Media.Visual LoadVisualDataProperty()
        {
            var template = Application.Current.Resources["VisualProperty_HasPivot"] as DataTemplate;
            // LoadContent creates a fresh visual tree on every call, so each caller gets its own
            // panel instance.
            return template.LoadContent() as System.Windows.Media.Visual;
        }

        [Browsable(false)]
        public override double SeriesThickness { get; set; }

    }
}
