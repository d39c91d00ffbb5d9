/*
 * Adds a view ID to IpWithImage so an item can refer to a view.
 */
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class
{
    public class IpViewItem: IpWithImage
    {
        public string ViewID { get; set; }
    }
}
