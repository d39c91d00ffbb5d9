/*
 * Builds the designer element for an ellipse. A uEllipse becomes the element's Content, and an
 * SB_Ellipse view model wrapping it becomes both DsnProperty and DataContext. The clone, view
 * model, DataContext and binding steps run in the same order as for the clock element.
 */
using System.Windows.Controls;
using System.Windows;


using com.JALSAVAN.WPF.Infragistics.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.Biz.Config;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SBEllipse : SBBaseControl
    {
        public uEllipse cShape;
        public SB_Ellipse DsnPropertyEx { get { return DsnProperty as SB_Ellipse; } }

        public SBEllipse()
        {
            
            cShape = new uEllipse();
            this.Content = cShape;
            base.BasePropertyClone(cShape);

            this.DsnProperty = new SB_Ellipse(this, cShape);
            this.DataContext = this.DsnProperty;
            // Padding is then cleared, so the ellipse fills the whole area of the element.
            base.BasePropertyBinding(this.cShape);
            
            // Layout
            this.Padding = new Thickness(0);
        }
    }
}
