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
            private XmlConfig config;

            /// <summary>
            /// User settings file (window sizes, splitters...) in AppDataPath, opened on first
            /// use.
            /// </summary>
            public XmlConfig Config
            {
                get
                {
                    if (config == null)
                    {
                        config = new XmlConfig(AppDataPath, _USER_CONFIG_FILE);
                    }
                    return config;
                }
            }
        }

        /// <summary>
        /// Fonts a saved font name is looked up in: the system font families, as the font editor
        /// lists them, then the embedded fonts that 010's Manager adds.
        /// </summary>
        public class ResourceItem
        {
            public ResourceItem()
            {
                Fonts = new List<FontFamily>(System.Windows.Media.Fonts.SystemFontFamilies);
            }

            public ICollection<FontFamily> Fonts { get; set; }
        }
        #endregion

        private const string _USER_CONFIG_FILE = "UserConfig.xml";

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
