/*
 * Extends the framework AppInfo to give the viewer app-wide static access to its main view,
 * presenter, viewer controls and main menu model. Initialize installs a new instance as the shared
 * Info and runs InitAppInfo. After base setup, InitAppInfo points the data path at a Viewer
 * subfolder of the product path, sets the app name and sends caught exceptions to the error log.
 * The views that own these objects fill the static properties.
 */
using System;
using System.Windows;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.App;
using com.JALSAVAN.SB.UI.Viewer.Views;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.Framework.Logging;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.Windows;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Controls;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.UI.Viewer.Models;

namespace com.JALSAVAN.SB.UI.Viewer.Class
{
    public class AppInfo : com.JALSAVAN.WPF.AppCore.App.AppInfo
    {
        public AppInfo()
        {
        }

        public static int MAXViewHistoryCount = 10;

        public static ViewMain ViewMain
        {
            get
            {
                // The as cast yields null until ViewMain.InitThis registers itself, and also when
                // the registered main view is of another type.
                return absAppInfo.ViewMain as ViewMain;
            }
        }

        /// <summary>
        /// ViewMain.InitThis assigns this to its own presenter control.
        /// </summary>
        public static uViewPresenter cViewPresenter
        {
            get;
            set;
        }

        public static ViewSBViewer cViewSBViewer
        {
            get;
            set;
        }

        public static SBViewer cSBViewer
        {
            get;
            set;
        }

        /// <summary>
        /// RunMainWindow writes the logged-in user name into this model, so it must be non-null by
        /// then.
        /// </summary>
        public static ModelMainMenu MainMenuModel
        {
            get;
            set;
        }

        #region Override
        public override void InitAppInfo()
        {
            base.InitAppInfo();

            absAppInfo.AppDataPath = ProductInfo.ProductAppDataPath + @"\Viewer";
            absAppInfo.app.Name = ProductInfo.ProductTitle;

            // Each call to InitAppInfo adds one more subscription; Initialize calls it once.
            absAppInfo.ExceptionCatch += new absAppInfo.ExceptionCatchHandler(AppInfo_ExceptionCatch);
        }
        #endregion

        #region Event Handler
        public static void AppInfo_ExceptionCatch(Exception ex)
        {
            LogManager.WriteLog(LogManager.LOG_LEVEL.ERROR, AppMethods.GetExceptionMessage(ex));
        }

        #endregion

        public static void Initialize()
        {
            // This must run before anything reads Info or the static properties that go through
            // absAppInfo.
            com.JALSAVAN.WPF.AppCore.App.AppInfo.Info = new AppInfo();
            Info.InitAppInfo();
        }
    }
}
