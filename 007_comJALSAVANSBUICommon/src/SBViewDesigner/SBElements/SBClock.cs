/*
 * Builds the designer element for a clock. It creates a uClock control and an SBPortlet, and wraps
 * both in an SB_Clock view model that it stores as DsnProperty and sets as the DataContext.
 * DsnPropertyEx returns that same object typed as SB_Clock.
 */
using System.Windows.Controls;
using System.Windows;

using com.JALSAVAN.WPF.Infragistics.Controls;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.UI.Common.Class_SB;
using System.Windows.Media.Animation;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements;
using System.Windows.Controls.WpfPropertyGrid;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SBClock : SBBaseControl
    {
        uClock cClock;
        SBPortlet cSBPortlet;

        /// <summary>
        /// The as cast makes this null when DsnProperty holds anything other than an SB_Clock.
        /// </summary>
        public SB_Clock DsnPropertyEx { get { return DsnProperty as SB_Clock; } }

        public SBClock()
        {
            this.cClock = new uClock();
            this.BasePropertyClone(cClock);
            this.cSBPortlet = new SBPortlet();

            this.DsnProperty = new SB_Clock(this, cClock, cSBPortlet);
 
            this.DataContext = this.DsnProperty;
            this.BasePropertyBinding(cClock);
        }
    }
}
