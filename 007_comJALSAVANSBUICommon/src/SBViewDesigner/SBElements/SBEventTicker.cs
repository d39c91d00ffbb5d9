/*
 * Wraps a uTicker in a designer control. The constructor builds the ticker and an SBPortlet and
 * hands both to an SB_EventTicker, which becomes DsnProperty and DataContext. BasePropertyBinding
 * is called last, once those are set.
 */
using System.Windows;

using System.Windows.Controls;
using System.Windows.Automation;

using System.Windows.Media.Animation;
using com.JALSAVAN.WPF.Controls.UIDesigner;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SBEventTicker : SBBaseControl
    {  
        public uTicker cTicker;

        SBPortlet cSBPortlet;

        public SB_EventTicker DsnPropertyEx
        {
            get { return this.DsnProperty as SB_EventTicker; }
        }

        public SBEventTicker()
        {
            cTicker=new uTicker();
            base.BasePropertyClone(cTicker);
            cSBPortlet = new SBPortlet();
            this.DsnProperty=new SB_EventTicker(this,cTicker,cSBPortlet);
            this.DataContext = this.DsnProperty;
            base.BasePropertyBinding(cTicker);
        }
    }
}
