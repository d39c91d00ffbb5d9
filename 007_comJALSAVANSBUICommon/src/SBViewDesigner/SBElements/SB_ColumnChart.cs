/*
 * Property object for a column chart element in the designer. It relies on SB_DataChart for its
 * chart behavior, names the tool, and offers the pivot-capable data-property panel.
 * SeriesThickness is redeclared only to hide it from the property grid.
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
    /// To modify SB_ColumnChart
    /// </summary>
    public class SB_ColumnChart : SB_DataChart, ISBControlDataSet
    {

        public SB_ColumnChart(SBBaseControl baseControl, FrameworkElement targetElement, SBPortlet cSBPortlet)
            : base(baseControl, targetElement, cSBPortlet)
        {
            this.ToolName = "Column Chart";
        }

        public System.Windows.Media.Visual LoadVisualDataProperty()
        {
            var template = Application.Current.Resources["VisualProperty_HasPivot"] as DataTemplate;
            // Each call loads a separate visual from the shared application template.
            return template.LoadContent() as System.Windows.Media.Visual;
        }

        [Browsable(false)]
        public override double SeriesThickness { get; set; }
    }
}
