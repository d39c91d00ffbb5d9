// Stand-in for Vlc.DotNet.Core (Vlc.DotNet 1.x): VlcContext and its startup/log settings.
// No libvlc engine is loaded; Initialize and CloseAll do nothing.
namespace Vlc.DotNet.Core
{
    public static class VlcContext
    {
        public static string LibVlcDllsPath { get; set; }
        public static string LibVlcPluginsPath { get; set; }
        public static VlcStartupOptions StartupOptions { get; } = new VlcStartupOptions();

        public static void Initialize() { }
        public static void CloseAll() { }
    }

    public class VlcStartupOptions
    {
        public bool IgnoreConfig { get; set; }
        public bool ShowLoggerConsole { get; set; }
        public bool ScreenSaverEnabled { get; set; }
        public VlcLogOptions LogOptions { get; } = new VlcLogOptions();

        /// <summary>
        /// The option is ignored in this stub; in Vlc.DotNet it is kept and passed to libvlc when
        /// Initialize creates the engine.
        /// </summary>
        public void AddOption(string option) { }
    }

    public class VlcLogOptions
    {
        public bool LogInFile { get; set; }
        public bool ShowLoggerConsole { get; set; }
        public VlcLogVerbosities Verbosity { get; set; }
    }

    public enum VlcLogVerbosities
    {
        None
    }

    public class VlcAudioProperties
    {
        public int Volume { get; set; }
    }
}
