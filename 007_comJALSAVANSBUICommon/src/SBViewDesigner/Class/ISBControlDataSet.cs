/*
 * Contract for elements that can build a Visual presenting their data properties.
 */
using System.Windows;
using System.Windows.Media;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using Infragistics.Windows.Controls;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class
{
    public interface ISBControlDataSet
    {
        Visual LoadVisualDataProperty();
    }
}
