/*
 * Designer control contract adding a read/write SBState to IDsnControl.
 */
using com.JALSAVAN.WPF.Controls.UIDesigner;
using Infragistics.Controls.Charts;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class
{
    public interface ISBControl : IDsnControl
    {
        SBState State { get; set; }
    }
}
