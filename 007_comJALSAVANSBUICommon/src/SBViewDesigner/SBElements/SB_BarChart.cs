/*
 * Property object for a bar chart element in the designer. It takes all chart behavior from
 * SB_DataChart, sets the tool name, and supplies the pivot-capable data-property panel. The
 * SeriesThickness override exists only to keep that setting out of the property grid.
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
    /// To modify SB_BarChart
    /// </summary>
    public class SB_BarChart : SB_DataChart, ISBControlDataSet
    {

        public SB_BarChart(SBBaseControl baseControl, FrameworkElement targetElement, SBPortlet cSBPortlet)
            : base(baseControl, targetElement, cSBPortlet)
        {
            this.ToolName = "Bar Chart";
        }

        public System.Windows.Media.Visual LoadVisualDataProperty()
        {
            var template = Application.Current.Resources["VisualProperty_HasPivot"] as DataTemplate;
            // Each call loads a new visual from the shared template instead of returning a cached
            // one.
            return template.LoadContent() as System.Windows.Media.Visual;
        }

        [Browsable(false)]
        public override double SeriesThickness { get; set; }
    }
}
