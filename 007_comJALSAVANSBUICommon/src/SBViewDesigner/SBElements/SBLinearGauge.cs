/*
 * Builds a designer element around a uLinearGauge. The constructor creates the gauge and a
 * portlet, wraps both in an SB_LinearGauge property object, makes that object the DataContext, and
 * then lets the base class bind the gauge.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Infragistics.Controls;
using com.JALSAVAN.WPF.Controls.UIDesigner.PropertyEditors;
using System.Windows.Controls.WpfPropertyGrid;
using System.Windows.Threading;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.Framework;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SBLinearGauge : SBBaseControl
    {
        public uLinearGauge cLinearGauge;
        SBPortlet cSBPortlet;

        public SB_LinearGauge DsnPropertyEx
        {
            get
            {
                return DsnProperty as SB_LinearGauge;
            }
        }

        public SBLinearGauge()
            : base()
        {
            cLinearGauge = new uLinearGauge();
            base.BasePropertyClone(cLinearGauge);
            cSBPortlet = new SBPortlet();
            // DsnProperty and DataContext are both assigned before BasePropertyBinding is called,
            // so that call runs with the finished property object in place.
            DsnProperty = new SB_LinearGauge(this, cLinearGauge, cSBPortlet);
            this.DataContext = DsnProperty;
            base.BasePropertyBinding(cLinearGauge);
        }
    }
}
