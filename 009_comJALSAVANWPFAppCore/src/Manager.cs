namespace com.JALSAVAN.WPF.AppCore
{
    /// <summary>
    /// Start-up of the library. The default styles of its controls are found through ThemeInfo
    /// (Themes/Generic.xaml), so nothing needs to be merged into the application resources.
    /// </summary>
    public static class Manager
    {
        public static void InitClassLibrary()
        {
        }
    }
}
