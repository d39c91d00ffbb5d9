/*
 * Starts the manager application and manages its main window across login, startup, loss or return
 * of the server connection, and shutdown. The constructor sets up the shared class libraries,
 * theme resources and window settings, keeping the window hidden, and then shows the login dialog
 * modally. After a successful login it subscribes to connection changes, shows a splash screen and
 * hands post-login initialization to AsyncFactory together with the step that builds the main
 * view. That step closes the splash and shows the window. On closing, every open tab view may veto
 * the close; if none does, a logout request is sent to the server.
 */
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.Biz.Com;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Manager.Class;
using com.JALSAVAN.SB.UI.Common.Windows;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using static com.JALSAVAN.WPF.AppCore.Controls.uTabbedView;
using com.JALSAVAN.WPF.Controls;
using com.JALSAVAN.WPF.Infragistics;
using com.JALSAVAN.WPF.Infragistics.Controls;
using com.JALSAVAN.WPF.DevExpress;
using com.JALSAVAN.WPF.Themes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Timers;
using System.ComponentModel;

namespace com.JALSAVAN.SB.UI.Manager
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            // The login runs only after the libraries, resources and window settings are in place;
            // any exception it throws shuts the application down.
            InitSolutions();
            InitMainProject();
            InitThis();

            try
            {
                ActLogIn();
            }
            catch
            {
                AppInfo.app.Application.Shutdown();
            }
            

        }

        private void InitSolutions()
        {
            // Each referenced library's Manager is initialized before this project's AppInfo and
            // before this window is registered with AppCore as the main window.
            com.JALSAVAN.WPF.Themes.Manager.InitClassLibrary();
            com.JALSAVAN.WPF.AppCore.Manager.InitClassLibrary();
            com.JALSAVAN.WPF.Controls.Manager.InitClassLibrary();
            com.JALSAVAN.WPF.Infragistics.Manager.InitClassLibrary();
            com.JALSAVAN.WPF.DevExpress.Manager.InitClassLibrary();

            com.JALSAVAN.SB.UI.Common.Manager.InitClassLibrary();

            Class.AppInfo.Initialize();

            
            com.JALSAVAN.WPF.AppCore.App.AppInfo.Info.InitMainWindow(this);

            
        }
        
        private void InitMainProject()
        {
            // Adds the project's own resource dictionary to the theme manager under the key
            // "Manager_ResourceRoot".
            ThemeManager.AddResource(new Uri("ResourceDictionaries/ResourceRoot.xaml", UriKind.RelativeOrAbsolute), "Manager_ResourceRoot");
            this.WindowState = WindowState.Maximized;
        }

        private void InitThis()
        {
            this.Title = com.JALSAVAN.SB.Common.ProductInfo.ProductTitle;

            // The window stays hidden through login and splash; RunMainWindow makes it visible.
            this.Visibility = Visibility.Hidden;
            this.Closing += new CancelEventHandler(MainWindow_Closing);

            System.Windows.Application.Current.MainWindow = this;
        }

        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // The first view whose CheckClose returns false cancels the close, and the
                // remaining views are not asked.
                foreach(ViewItemModel v in AppInfo.cTabbedView.ViewItemModels)
                {
                    if (!v.View.CheckClose())
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            catch
            {
                
            }
            finally
            {
                // This block runs on every path; a cancelled close keeps the session, so the logout
                // is sent only when the close goes ahead and a login ID exists.
                if (LoginManager.LoginID != null && !e.Cancel)
                {
                    com.JALSAVAN.SB.Biz.Config.Logout request = new com.JALSAVAN.SB.Biz.Config.Logout();
                    request.LoginID = LoginManager.LoginID;

                    ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.CONFIG, "Logout", null, null, request.Save(), true, null);
                }
            }
            
        }

        private void ActLogIn()
        {
            // The stored "Language" setting is applied before the login view is created.
            LangManager.SetLanguage(BackAppManager.GetInstance().SettingManager.GetValue("Language").ToString());
            View vLogin = CommonFactory.ViewFactory(CommonFactory.emView.ViewLogIn);
            winWindowTransparency login = new winWindowTransparency(vLogin)
            {
                Title = com.JALSAVAN.SB.Common.ProductInfo.ProductTitle,
                Icon = SystemHelper.GetApplicationIcon(),
            };
            bool? rsltDlgShow = login.ShowDialog();
            
            // A cancelled or closed dialog gives false or null; both end the application, because
            // GetValueOrDefault already maps null to false.
            if (!rsltDlgShow.GetValueOrDefault() || !rsltDlgShow.HasValue)
            {
                Application.Current.Shutdown();
                return;
            }

            // Connection-change notifications are subscribed only after a successful login.
            ComHelper.GetInstance().ConnectionChange += new ComHelper.ConnectionChangeEventHandler(ComHelper_ConnectionChange);

            Splasher.Splash = new SplashWindow();
            Splasher.ShowSplash();

            // The first delegate runs post-login initialization, and the second calls
            // RunMainWindow to build and show the main view.
            AsyncFactory.StartNewTask(() =>
            {
                BackAppManager.GetInstance().InitAfterLogin();
            }, () =>
            {
                RunMainWindow();
            });
        }

        void ComHelper_ConnectionChange(bool isConnected, DateTime occuredTime)
        {
            // Runs the message update through the window's Dispatcher. For example, a loss at
            // 14:05 shows the lost-connection text followed by " (14:05)". Nothing is shown while
            // the main view does not exist yet.
            this.Dispatcher.Invoke(new Action(() =>
            {
                string timeInfo = " (" + occuredTime.ToString("HH:mm") + ")";
                string msg = (isConnected ? Lang.Common_Popup_ServerConnection_Resumed : Lang.Common_Popup_ServerConnection_Lost) + timeInfo;

                if (AppInfo.ViewMain != null)
                {
                    AppInfo.ViewMain.ShowServerConnectionMessenger(msg, !isConnected);
                }
            }));
        }

        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            BackAppManager.GetInstance().InitAfterLogin();
        }

        public void ActLogOut()
        {
            // Logging out starts a new copy of the same executable and shuts this one down, so the
            // user gets the login dialog again.
            System.Diagnostics.Process.Start(Environment.ProcessPath);
            Application.Current.Shutdown();
        }

        private void RunMainWindow()
        {
            // Runs at ApplicationIdle priority. The first delegate builds the main view and fills
            // in the user name, and the second closes the splash and reveals the window.
            AsyncFactory.DispatcherBeginInvoke(DispatcherPriority.ApplicationIdle, () =>
            {
                absAppInfo.ViewMain = new Views.Main.ViewMain();
                if (!(Content is Views.Main.ViewMain))
                {
                    Content = AppInfo.ViewMain;
                }

                AppInfo.ViewModelMain.modelMainMenu.UserName = LoginManager.UserName;
                
            }, () =>
            {
                Splasher.CloseSplash();
                Visibility = Visibility.Visible;
            });
        }

    }
}
