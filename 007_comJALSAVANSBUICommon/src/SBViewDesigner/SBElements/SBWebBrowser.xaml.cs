using System.Windows;
using System.Windows.Controls;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// Designer host for the web browser element. It builds the inner control, its portlet and its
    /// property object.
    /// </summary>
    public class SBWebBrowser : SBBaseControl
    {
        public uWebBrowser cWebBrowser;

        private SBPortlet cSBPortlet;

        public SB_Browser DsnPropertyEx
        {
            get { return DsnProperty as SB_Browser; }
        }

        public SBWebBrowser()
        {
            // Baseclass clone property : background, foreground, width, height.....
            cWebBrowser = new uWebBrowser();
            // The clone runs before the property object is created, so SB_Browser sees the base
            // values that were copied over.
            BasePropertyClone(cWebBrowser);

            cSBPortlet = new SBPortlet();

            // Property and designer interface part

            DsnProperty = new SB_Browser(this, cWebBrowser, cSBPortlet);
            // The property object becomes the DataContext, so bindings inside this control resolve
            // against SB_Browser.
            this.DataContext = DsnProperty;

            // Baseclass link property : buildin event, action.....

            BasePropertyBinding(cWebBrowser);
        }
    }
}
