/*
 * Keeps the application's merged resource dictionaries in step with the selected theme. Assigning
 * Theme removes the keyed "Palette" and "WrapperWPFTheme" dictionaries and adds the ones for the
 * new theme. It then re-adds "ThemeBase" and finally raises ThemeChanged. A hashtable remembers
 * each keyed dictionary, so a later switch can take it out of MergedDictionaries again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace com.JALSAVAN.WPF.Themes
{
    public static class ThemeManager
    {
        public enum emTheme              //테마 열거
        {
            Normal,
            Dark,
            Blue
        }

        public delegate void ThemeChangedHandler(emTheme eTheme);      //테마가 바뀔때 사용하는 델리게이트
        public static event ThemeChangedHandler ThemeChanged;          //테마가 바뀔때 사용하는 이벤트, 이벤트로 등록한 대리자들에 공용적으로 사용된다.

        /// <summary>
        /// This defaults to Normal, the first enum value, and nothing is loaded until the setter
        /// runs.
        /// </summary>
        private static emTheme _Theme;                      //현재 선택된 테마
        public static emTheme Theme
        {
            get { return _Theme; }
            set
            {
                _Theme = value;
                // The dictionaries are swapped before the event fires, so handlers already see the
                // new resources.
                thisThemeChanged();

                if (ThemeChanged != null)
                {
                    ThemeChanged(_Theme);
                }
            }
        }

        /// <summary>
        /// Maps each key to the one dictionary merged under it. Hashtable.Add throws on a duplicate
        /// key, which is why every add below is preceded by a remove of the same key.
        /// </summary>
        private static Hashtable ResourceDictionaies = new Hashtable();

        private static void thisThemeChanged()
        {

            //테마에 따른 Resource Dictionary 제어
            if (_Theme == emTheme.Normal)
            {
                // Normal only removes, leaving ThemeBase as the theme dictionary.
                RemoveResource("Palette");
                RemoveResource("WrapperWPFTheme");
            }
            else if (_Theme == emTheme.Dark)
            {
                RemoveResource("Palette");
                RemoveResource("WrapperWPFTheme");

                AddResource(new Uri("pack://application:,,,/com.JALSAVAN.WPF.Themes;component/ResourceDictionaries/Dark/PaletteDark.xaml", UriKind.RelativeOrAbsolute), "Palette");
                AddResource(new Uri("pack://application:,,,/com.JALSAVAN.WPF.Themes;component/ResourceDictionaries/Dark/BlendDark.xaml", UriKind.RelativeOrAbsolute), "WrapperWPFTheme");
                
            }
            else if (_Theme == emTheme.Blue)
            {
                RemoveResource("Palette");
                RemoveResource("WrapperWPFTheme");

                // Blue merges a palette but no "WrapperWPFTheme" dictionary.
                AddResource(new Uri("pack://application:,,,/com.JALSAVAN.WPF.Themes;component/ResourceDictionaries/PaletteBlue.xaml", UriKind.RelativeOrAbsolute), "Palette");
            }
            

            


            //테마 공통 ResourceDictionaryfile을 지웠다 다시 추가한다.
            RemoveResource("ThemeBase");
            // Re-adding places ThemeBase at the end of MergedDictionaries. WPF searches that end
            // first, so its keys win over same-named keys in the palette.
            AddResource(new Uri("pack://application:,,,/com.JALSAVAN.WPF.Themes;component/ResourceDictionaries/ThemeBase.xaml", UriKind.RelativeOrAbsolute), "ThemeBase");
        }

        public static void AddResource(Uri uri, string key = null)
        {
            ResourceDictionary rd = new ResourceDictionary();
            // Setting Source loads the XAML here. A bad URI throws before anything is registered
            // or merged.
            rd.Source = uri;
            AddResource(rd, key);
        }

        private static void AddResource(ResourceDictionary rd, string key)
        {
            // With a null key the dictionary is merged but untracked, so RemoveResource can never
            // take it out.
            if (key != null)
            {
                ResourceDictionaies.Add(key, rd);
            }

            Application.Current.Resources.MergedDictionaries.Add(rd);
        }

        public static void RemoveResource(string key)
        {
            // An unknown key is a no-op. This lets the first theme switch remove keys that were
            // never added.
            if (!ResourceDictionaies.Contains(key))
            {
                return;
            }

            ResourceDictionary rd = ResourceDictionaies[key] as ResourceDictionary;

            Application.Current.Resources.MergedDictionaries.Remove(rd);

            ResourceDictionaies.Remove(key);
        }
    }
}
