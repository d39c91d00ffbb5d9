/*
 * Sets the library up at start: it registers the library's resource dictionary with the theme
 * manager, then reads the VLC library path from saved settings and initializes VLC with it.
 */
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Themes;
using com.JALSAVAN.WPF.VlcPlayer;
using System;

namespace com.JALSAVAN.SB.UI.Common
{
    public static class Manager
    {
        /// <summary>
        /// Initialize the library
        /// </summary>
        public static void InitClassLibrary()
        {
            //To load the resource for the library
            ThemeManager.AddResource(new Uri("pack://application:,,,/com.JALSAVAN.SB.UI.Common;component/ResourceDictionaries/RDSBCommon.xaml", UriKind.RelativeOrAbsolute), "SB.UI.Common.RDSBCommon");

            DisposeHelper.ExceptNamespaces.Add("Vlc");
            string vlcPath = BackAppManager.GetInstance().SettingManager.GetValue("VlcPath") as string;
            // A missing setting is filled with the default path and saved, so later starts read
            // the stored value back instead of computing it again.
            if (vlcPath == null)
            {
                vlcPath = VlcSettings.GetDefaultDllPath();
                BackAppManager.GetInstance().SettingManager.SetValue("VlcPath", vlcPath);
            }
            VlcSettings.LibVlcPath = vlcPath;
            VlcSettings.Initialize(false);
        }

        private static void Current_ThemeChanged(ThemeManager.emTheme eTheme)
        {
        }

    }
}
