/*
 * Outlook bar subclass that only points its default style key at its own type, so WPF applies a
 * theme style keyed by uOutlookBar.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;

namespace com.JALSAVAN.WPF.Infragistics.Controls
{
    public class uOutlookBar : global::Infragistics.Windows.OutlookBar.XamOutlookBar
    {
        static uOutlookBar()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(uOutlookBar), new FrameworkPropertyMetadata(typeof(uOutlookBar)));
        }

        public uOutlookBar()
        {

        }


    }

}
