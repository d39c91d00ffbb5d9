/*
 * Designer element that shows a single number. It creates a Label, passes it and a new SBPortlet
 * to an SB_Counter design-property object, makes that object the DataContext, and only then binds
 * the base properties to the label.
 */
using System.Windows.Controls;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SBCounter : SBBaseControl
    {
        public Label cCounterV2;
        SBPortlet cSBPortlet;
        public SB_Counter DsnPropertyEx
        {
            get
            {
                return DsnProperty as SB_Counter;
            }
        }

        public SBCounter()
		{
            cCounterV2 = new Label();
            this.BasePropertyClone(cCounterV2);

            cSBPortlet = new SBPortlet();
            DsnProperty = new SB_Counter(this, cCounterV2, cSBPortlet);
            this.DataContext = DsnProperty;

            this.BasePropertyBinding(cCounterV2);
		}
	}


}
