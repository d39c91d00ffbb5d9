using System;
using System.Collections.Generic;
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
            /// <summary>
            /// User settings file (window sizes, splitters...); null until InitAppInfo has run.
            /// </summary>
            public XmlConfig Config { get; set; }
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

        public static AppItem app = new AppItem();
        public static UserItem user = new UserItem();
        public static ResourceItem Resources = new ResourceItem();
        public static TempVariables tmpVariables = new TempVariables();

        private static string configPath;

        public static string AppDataPath { get; set; }
        public static Window MainWindow { get; set; }
        public static FrameworkElement ViewMain { get; set; }

        /// <summary>
        /// Opens the user config under AppDataPath (the program folder when unset).
        /// </summary>
        public virtual void InitAppInfo()
        {
            string path = AppDataPath;
            if (string.IsNullOrEmpty(path))
            {
                path = AppDomain.CurrentDomain.BaseDirectory;
            }
            user.Config = new XmlConfig(path, _USER_CONFIG_FILE);
            configPath = path;
        }

        /// <summary>
        /// Registers the main window; the user config is opened again when AppDataPath changed
        /// after InitAppInfo.
        /// </summary>
        public void InitMainWindow(Window window)
        {
            MainWindow = window;
            if (app.Application == null) app.Application = Application.Current;
            if (!string.IsNullOrEmpty(AppDataPath) && (user.Config == null || configPath != AppDataPath))
            {
                user.Config = new XmlConfig(AppDataPath, _USER_CONFIG_FILE);
                configPath = AppDataPath;
            }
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
