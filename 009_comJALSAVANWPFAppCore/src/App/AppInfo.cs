using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.AppCore.App
{
    /// <summary>
    /// Base of the programs' AppInfo; Info holds the program's instance.
    /// </summary>
    public class AppInfo : absAppInfo
    {
        public static AppInfo Info { get; set; }
    }
}
