using System;
using com.JALSAVAN.WPF.Themes;

namespace com.JALSAVAN.WPF.AppCore
{
    /// <summary>
    /// Start-up of the library: merges its shared styles into the application resources.
    /// </summary>
    public static class Manager
    {
        public static void InitClassLibrary()
        {
            ThemeManager.AddResource(new Uri("pack://application:,,,/com.JALSAVAN.WPF.AppCore;component/Themes/Generic.xaml", UriKind.RelativeOrAbsolute), "AppCore.ResourceRoot");
        }
    }
}
