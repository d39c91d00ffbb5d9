/*
 * Concrete view type for the designer; it adds nothing and hands its element straight to
 * SBViewBase.
 */
using System.Windows;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    #region :: View ::

    public class SB_View : SBViewBase
    {
        public SB_View(FrameworkElement el)
            : base(el)
        {
        }
    }

    #endregion
}
