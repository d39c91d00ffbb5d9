/*
 * Shared static access to the action type list and to the resource dictionary with the action
 * templates, used by ActionItem, EventItem and the template selector.
 */
using System.Windows.Controls.Primitives;

using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.SB.UI.Common.Class;
using System.Windows;
using System;
namespace com.JALSAVAN.SB.UI.Manager.Class_SB
{
    public static class SBActionHelperManager
    {
        private static IpList IpActions { get; set; }
        /// <summary>
        /// Loads the ACTION_TYPE code list on the first call and caches it, so later calls return
        /// the same list without reloading it.
        /// </summary>
        public static IpList GetIpActions()
        {
            if (IpActions == null) IpActions = SBDataContext.ToIpList(SBDataContext.GetCodeList("ACTION_TYPE"));
            return IpActions;
        }

        /// <summary>
        /// ActionItem looks up ControlTemplates here by action type value, and the selector looks
        /// up its two DataTemplates by fixed keys.
        /// </summary>
        public static ResourceDictionary RDAction = new ResourceDictionary() { Source = new Uri("/BizualBuilder Manager;component/ResourceDictionaries/RDActionTemplate.xaml", UriKind.RelativeOrAbsolute) };
    }
}
