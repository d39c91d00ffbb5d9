/*
 * Designer element that hosts an Expression callout as its content and pairs it with an SB_Callout
 * property object, which is also the data context, so edits to its properties bind through to the
 * callout.
 */
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using System.Windows;
using System.Windows.Controls;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SBCallout : SBBaseControl
    {
        private Microsoft.Expression.Controls.Callout cCallout;

        public SBCallout()
        {
            this.cCallout = new Microsoft.Expression.Controls.Callout();
            this.Content = this.cCallout;
            this.DsnProperty = new SB_Callout(this, this.cCallout);
            this.DataContext = this.DsnProperty;
        }
        public SB_Callout DsnPropertyEx { get { return this.DsnProperty as SB_Callout; } }

    }
}
