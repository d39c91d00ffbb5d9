/*
 * Holds the static libvlc DLL location and sets up the shared VLC context before any player is
 * used. Initialize chooses a path only when none was set: a lib\vlc folder under the application
 * base when asked, otherwise a fixed install folder. It then checks that libvlccore.dll exists
 * there, applies startup options and restarts the context. CheckVlcDllPath can also be called
 * alone to test the path and optionally show a message.
 */
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Themes.Language;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Vlc.DotNet.Core;
using Vlc.DotNet.Core.Medias;
using Vlc.DotNet.Wpf;

namespace com.JALSAVAN.WPF.VlcPlayer
{
    public static class VlcSettings
    {
        public static string LibVlcPath { get; set; }
        public static bool IsVlcInstalled { get; set; }

        /// <summary>
        /// Get vlc dll path
        /// </summary> 
        public static string GetDefaultDllPath()
        {
           return  @"C:\Program Files (x86)\VideoLAN\VLC\";
        }

        /// <summary>
        /// Setting start of vlc library
        /// </summary>
        public static bool Initialize(bool IsLibDllSetting)
        {
            // A LibVlcPath set beforehand is kept in both branches, and only null is replaced.
            if (IsLibDllSetting)
            {
                if (LibVlcPath == null)
                    LibVlcPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"lib\vlc");
            }
            else if (LibVlcPath == null)
            {
                LibVlcPath = GetDefaultDllPath();
            }

            // Passing false suppresses the message box, so a missing DLL just makes Initialize
            // return false.
            if (!CheckVlcDllPath(false)) ///vlc가 설치되어있는지 확인합니다
                return false;

            VlcContext.LibVlcDllsPath = LibVlcPath;
            // Plugins are expected in a plugins folder beneath the DLL path.
            VlcContext.LibVlcPluginsPath = Path.Combine(LibVlcPath, "plugins");
            VlcContext.StartupOptions.IgnoreConfig = true;
            VlcContext.StartupOptions.ShowLoggerConsole = false;
            VlcContext.StartupOptions.ScreenSaverEnabled = false;
            VlcContext.StartupOptions.LogOptions.LogInFile = false;
            VlcContext.StartupOptions.LogOptions.ShowLoggerConsole = false;
            VlcContext.StartupOptions.LogOptions.Verbosity = VlcLogVerbosities.None;
            VlcContext.StartupOptions.AddOption("--no-video-title-show");
            // Closing first lets Initialize run again with new settings, and an exception from
            // either call becomes false.
            try
            {
                VlcContext.CloseAll();
                VlcContext.Initialize();
                return true;
            }
            catch (Exception)
            {
                return false;
            } 
        }

        /// <summary>
        /// Check Is Valid Dll Path
        /// </summary>
        public static bool CheckVlcDllPath(bool falseShowMessage = true)
        {
            // The path counts as valid only if libvlccore.dll is found in it.
            if (!FileHelper.IsExistFile(FileHelper.PathCombine(LibVlcPath, "libvlccore.dll")))
            {
                if (falseShowMessage)
                    WindowsHelper.MsgBox(Lang.Common_RequiredVlcPlayerInstall, Lang.Common_RequiredVlcPlayerInstall_Desc);
                return false;
            }
            return true;
        }
    }
}
