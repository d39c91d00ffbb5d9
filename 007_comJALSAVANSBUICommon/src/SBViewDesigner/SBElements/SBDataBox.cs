/*
 * Designer element wrapping a uDataBox control: the constructor copies base properties onto the
 * inner control, builds an SB_DataBox design-property object over this element, the control and a
 * new SBPortlet, makes that object the DataContext, then binds base properties.
 */
using System.Windows.Media.Animation;
using System.Windows.Markup;
using System.Windows;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Controls;
using System.Windows.Controls;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SBDataBox : SBBaseControl
    {
        #region :: Field and Property
        public uDataBox cDataBox;
        SBPortlet cSBPortlet;
        public SB_DataBox DsnPropertyEx => DsnProperty as SB_DataBox;
        #endregion

        #region :: Constructor
        public SBDataBox()
        {
            this.cDataBox = new uDataBox();
            this.BasePropertyClone(this.cDataBox);

            this.cSBPortlet = new SBPortlet();
            this.DsnProperty = new SB_DataBox(this, this.cDataBox, this.cSBPortlet);
            this.DataContext = DsnProperty;

            this.BasePropertyBinding(cDataBox);
        }
        #endregion
    }
}
