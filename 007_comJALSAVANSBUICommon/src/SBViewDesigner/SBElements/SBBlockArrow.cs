/*
 * Wraps a uBlockArrow shape as a designer control and pairs it with an SB_BlockArrow property
 * object that serves as the control's DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// BlockArrow SBControl 개체
    /// </summary>
    public class SBBlockArrow : SBBaseControl
    {
        /// <summary>
        /// BlockArrow 元件物件
        /// </summary>
        public uBlockArrow cShape;

        /// <summary>
        /// DsnProperty 속성을 반환합니다.
        /// </summary>
        public SB_BlockArrow DsnPropertyEx
        {
            // Null if DsnProperty holds something other than an SB_BlockArrow.
            get { return DsnProperty as SB_BlockArrow; }
        }

        /// <summary>
        /// BlockArrow SBControl 개체를 초기화합니다.
        /// </summary>
        public SBBlockArrow()
        {
            cShape = new uBlockArrow();
            Content = cShape;
            BasePropertyClone(cShape);

            // Created after the shape becomes Content and the base properties are cloned, and made
            // the DataContext before BasePropertyBinding runs.
            DsnProperty = new SB_BlockArrow(this, cShape);

            this.DataContext = DsnProperty;

            BasePropertyBinding(cShape);
            this.Padding = new Thickness(0);
        }
    }
}
