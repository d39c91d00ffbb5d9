/*
 * Outlook bar group subclass that only points its default style key at its own type, so WPF
 * applies a theme style keyed by uOutlookBarGroup rather than the base group's.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace com.JALSAVAN.WPF.Infragistics.Controls
{
    public class uOutlookBarGroup : global::Infragistics.Windows.OutlookBar.OutlookBarGroup
    {
        static uOutlookBarGroup()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(uOutlookBarGroup), new FrameworkPropertyMetadata(typeof(uOutlookBarGroup)));
        }
                
        public uOutlookBarGroup()
        {
            
        }
    }
}
