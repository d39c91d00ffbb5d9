/*
 * Wires the manager application's settings onto a shared base app-info object. Initialize installs
 * an instance as the base Info, then InitAppInfo sets the data path, the name and error logging.
 * Static accessors cast the base main view and its view model to the manager's types.
 */
using System;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.UI.Manager.ViewModels;
using com.JALSAVAN.SB.UI.Manager.Views.Main;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.Controls;


namespace com.JALSAVAN.SB.UI.Manager.Class
{
    public class AppInfo : com.JALSAVAN.WPF.AppCore.App.AppInfo
    {

        public static uTabbedView cTabbedView = null;


        public static ViewMain ViewMain
        {
            get
            {
                // The as-cast yields null when the base main view is not a ViewMain.
                return absAppInfo.ViewMain as ViewMain;
            }
        }

        public static ViewModelMain ViewModelMain
        {
            get
            {
                // If ViewMain is null, this dereference throws instead of returning null.
                return ViewMain.ViewModel as ViewModelMain;
            }
        }

        public override void InitAppInfo()
        {
            base.InitAppInfo();

            // The manager's data sits in a Manager subfolder of the product path, so a product
            // path P becomes P\Manager.
            absAppInfo.AppDataPath = ProductInfo.ProductAppDataPath + @"\Manager";
            
            //Description of the app.
            app.Name = ProductInfo.ProductTitle;
           
            absAppInfo.ExceptionCatch += AppInfo_ExceptionCatch;
        }

        static void AppInfo_ExceptionCatch(Exception ex)
        {
            com.JALSAVAN.Framework.Logging.LogManager.WriteLog(com.JALSAVAN.Framework.Logging.LogManager.LOG_LEVEL.ERROR, AppMethods.GetExceptionMessage(ex));
        }



        public static View CurrentView
        {
            get;
            set;
        }
        /// <summary>
        /// Populates all static fields of the AppInfo class with values relevant to the workstation.
        /// </summary>
        public static void Initialize()
        {
            // Info is assigned before InitAppInfo runs, so anything reading Info during setup
            // already gets this instance.
            com.JALSAVAN.WPF.AppCore.App.AppInfo.Info = new AppInfo();
            AppInfo.Info.InitAppInfo();
        }

        public static void ShowStatusMessage(string message, TimeSpan duration)
        {
            ViewMain.ShowStatusMessage(message, duration);
        }
    }
}
