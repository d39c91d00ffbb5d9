using System.Windows;
using System.Windows.Controls;

namespace com.JALSAVAN.WPF.Controls.ExtWebBrowser
{
    /// <summary>
    /// Puts a WebBrowser inside placementTarget, which must be a Border.
    /// </summary>
    public class WebBrowserOverlay
    {
        public WebBrowserOverlay(FrameworkElement placementTarget)
        {
            WebBrowser = new WebBrowser();
            ((Border)placementTarget).Child = WebBrowser;
        }

        public WebBrowser WebBrowser { get; private set; }
    }
}
