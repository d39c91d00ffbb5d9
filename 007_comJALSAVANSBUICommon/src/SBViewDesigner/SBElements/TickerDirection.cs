using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Controls;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using xcl = com.JALSAVAN.WPF.Controls.UIDesigner;
using System.Windows.Media.Animation;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{ 
    /// <summary>
    /// Scrolling direction of a ticker; the first two values move horizontally and the last two
    /// vertically.
    /// </summary>
    public enum TickerDirection
    {
        // Summary:
        //     The marquee moves from left to right.
        LeftToRight = 0,     
        // Summary:
        //     The marquee moves from right to left.
        RightToLeft = 1,
        // Summary:
        //     The marquee moves from top to bottom.
        TopToBottom = 2,
        // Summary:
        //     The marquee moves from bottom to top.
        BottomToTop = 3,
    }

   
}
