/*
 * Sets up the manager application before WPF's own startup runs. InitApplication puts the shared
 * BackAppManager into manager mode, loads user settings, and applies the saved "Language" setting
 * as the UI thread's culture. It then hooks the exit and unhandled-exception handlers and records
 * the application and product title in absAppInfo. After base.OnStartup, the default animation
 * frame rate is lowered. An exception that reaches the dispatcher is reported, shown to the user
 * and marked handled, so the application keeps running.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Diagnostics;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.UI.Common;
using static com.JALSAVAN.SB.Common.CodeLib;
using System.Globalization;
using com.JALSAVAN.SB.Biz.Data;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.SB.UI.Common.Language;
using System.Windows.Controls.Primitives;


namespace com.JALSAVAN.SB.UI.Manager
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Held in a field so the mutex handle stays referenced for the whole process lifetime; a
        /// local could be collected and release the single-instance lock.
        /// </summary>
        System.Threading.Mutex mutex = null;

        protected override void OnStartup(StartupEventArgs e)
        {
            InitApplication();

            base.OnStartup(e);

            // Overriding the default metadata of Timeline.DesiredFrameRateProperty caps every
            // animation that sets no rate of its own at 30 frames per second.
            Timeline.DesiredFrameRateProperty.OverrideMetadata(
                typeof(Timeline),
                new FrameworkPropertyMetadata { DefaultValue = 30 });
        }

        private void ChkIsRunApplication()
        {
            // The mutex name comes from absAppInfo.app.Name, which InitApplication sets, so this
            // check depends on that step having run; WaitOne(0) does not block and returns false
            // when another process already owns the mutex.
            mutex = new System.Threading.Mutex(false, absAppInfo.app.Name);
            bool firstInstance = mutex.WaitOne(0, false);
            if (!firstInstance)
            {
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            
        }

        private void InitApplication()
        {
            // set ShutdownMode
            Application.Current.ShutdownMode = ShutdownMode.OnMainWindowClose;


            // init BackAppManager
            BackAppManager.GetInstance().Init();
            BackAppManager.GetInstance().OperatorMode = OPERATOR_MODE.MANAGER; // set operator mode
            BackAppManager.GetInstance().LoadSettingManager(); // load user setting

            // Needs the settings loaded on the line before; a "Language" value that is not a valid
            // culture name makes the CultureInfo constructor throw here.
            Application.Current.Dispatcher.Thread.CurrentCulture = new CultureInfo(BackAppManager.GetInstance().SettingManager.GetValue("Language").ToString());
            Application.Current.Dispatcher.Thread.CurrentUICulture = new CultureInfo(BackAppManager.GetInstance().SettingManager.GetValue("Language").ToString());

            // Event Setting
            this.Exit += App_Exit;
            this.DispatcherUnhandledException += App_DispatcherUnhandledException;


            // set absAppInfo to global variable app, window's title...
            absAppInfo.app.Application = this;
            absAppInfo.app.Name = ProductInfo.ProductTitle;

        }

        public static bool IsAdministrator()
        {
            var identity = System.Security.Principal.WindowsIdentity.GetCurrent();
            if (identity != null)
            {
                var principal = new System.Security.Principal.WindowsPrincipal(identity);
                // Returns false when no Windows identity is available, rather than throwing.
                return principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
            }
            return false;
        }

        #region Declare Event Handle

        private void App_Exit(object sender, ExitEventArgs e)
        {
        }

        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // common exception message
            absAppInfo.RaiseExceptionCatch(e.Exception);

            WindowsHelper.MsgExceptionCatch(e.Exception);

            // Setting Handled keeps WPF from terminating the process; the following Wait(false)
            // call runs on this error path too.
            e.Handled = true;

            WaitHelper.Wait(false);
        }

        #endregion

    }
}
