/*
 * Sets up the library. It empties the application's merged dictionaries, merges the CommonLangauge
 * dictionary under that key, subscribes to ThemeChanged and selects the Dark theme, which loads
 * its dictionaries.
 */
using System;

using System.Windows.Controls;
using com.JALSAVAN.WPF.Themes.Language;
using System.Windows;

namespace com.JALSAVAN.WPF.Themes
{
    public static class Manager
    {
        public static void InitClassLibrary()
        {
            Application.Current.Resources.MergedDictionaries.Clear();
            ThemeManager.AddResource(new Uri("pack://application:,,,/com.JALSAVAN.WPF.Themes;component/CommonLangauge.xaml", UriKind.RelativeOrAbsolute), "CommonLangauge");
            
            // Subscribing before assigning Theme lets the handler receive this first change too.
            ThemeManager.ThemeChanged += Current_ThemeChanged;
            ThemeManager.Theme = ThemeManager.emTheme.Dark;
        }

        private static void Current_ThemeChanged(ThemeManager.emTheme eTheme)
        {
            
        }
    }
}
