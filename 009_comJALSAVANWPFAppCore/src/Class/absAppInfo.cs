using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    /// <summary>
    /// Application registry shared by every screen: the program, its user config, the main
    /// window/view, the values of the last dialog and the exception notice.
    /// </summary>
    public abstract class absAppInfo
    {
        public delegate void ExceptionCatchHandler(Exception ex);
        public static event ExceptionCatchHandler ExceptionCatch;

        #region Nested
        public class AppItem
        {
            public string Name { get; set; }
            public Application Application { get; set; }
        }

        public class UserItem
        {
            private XmlConfig config;
            private string configPath;

            /// <summary>
            /// User settings file (window sizes, splitters...) in AppDataPath, opened on first
            /// use and again when AppDataPath changes; without AppDataPath it lies in the
            /// user's local application data under the program's name.
            /// </summary>
            public XmlConfig Config
            {
                get
                {
                    string path = AppDataPath;
                    if (string.IsNullOrEmpty(path))
                    {
                        path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), app.Name ?? _DEFAULT_FOLDER);
                    }
                    if (config == null || configPath != path)
                    {
                        config = new XmlConfig(path, _USER_CONFIG_FILE);
                        configPath = path;
                    }
                    return config;
                }
            }
        }

        public class ResourceItem
        {
            public ResourceItem()
            {
                Fonts = new List<FontFamily>();
            }

            public ICollection<FontFamily> Fonts { get; set; }
        }
        #endregion

        private const string _USER_CONFIG_FILE = "UserConfig.xml";
        private const string _DEFAULT_FOLDER = "AppCore";

        public static AppItem app = new AppItem();
        public static UserItem user = new UserItem();
        public static ResourceItem Resources = new ResourceItem();
        public static TempVariables tmpVariables = new TempVariables();

        public static string AppDataPath { get; set; }
        public static Window MainWindow { get; set; }
        public static FrameworkElement ViewMain { get; set; }

        /// <summary>
        /// Set-up of the program's AppInfo (the programs set AppDataPath and app.Name here).
        /// </summary>
        public virtual void InitAppInfo()
        {
            if (app.Application == null) app.Application = Application.Current;
        }

        /// <summary>
        /// Registers the program's main window.
        /// </summary>
        public void InitMainWindow(Window window)
        {
            MainWindow = window;
        }

        public static void RaiseExceptionCatch(Exception ex)
        {
            if (ExceptionCatch != null)
            {
                ExceptionCatch(ex);
            }
        }
    }
}
