/*
 * Property object for a line chart element in the designer. It relies on SB_DataChart, sets the
 * tool name, and offers the pivot-capable data-property panel. It does not override
 * SeriesThickness, so that setting stays as the base class defines it.
 */
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using Infragistics.Controls.Charts;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner;
using com.JALSAVAN.WPF.Controls.UIDesigner.PropertyEditors;
using System.Windows.Controls.WpfPropertyGrid;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// To modify Line Chart
    /// </summary>
    public class SB_LineChart : SB_DataChart, ISBControlDataSet
    {
        public SB_LineChart(SBBaseControl baseControl, FrameworkElement targetElement, SBPortlet cSBPortlet)
            : base(baseControl, targetElement, cSBPortlet)
        {
            this.ToolName = "Line Chart";
        }

        public System.Windows.Media.Visual LoadVisualDataProperty()
        {
            var template = Application.Current.Resources["VisualProperty_HasPivot"] as DataTemplate;
            // Each call produces a new visual from the template, so panels are not shared between
            // callers.
            return template.LoadContent() as System.Windows.Media.Visual;
        }



    }
}
