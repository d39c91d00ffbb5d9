/*
 * InitClassLibrary registers this assembly's ThemeDark.xaml resource dictionary with ThemeManager
 * under the name "DevExpress.Dark".
 */
namespace com.JALSAVAN.WPF.DevExpress
{
    #region using
    using System;
    using WPF.Themes;
    #endregion
    public static class Manager
    {
        public static void InitClassLibrary()
        {
            ThemeManager.AddResource(new Uri("pack://application:,,,/com.JALSAVAN.WPF.DevExpress;component/ResourceDictionaries/ThemeDark.xaml", UriKind.RelativeOrAbsolute), "DevExpress.Dark");
        }

        static void Current_ThemeChanged(ThemeManager.emTheme eTheme)
        {

        }
    }
}
