/*
 * Drives viewer startup. The constructor loads the class libraries, installs AppInfo, merges the
 * shared language dictionaries, maximizes and hides the window, and then shows a modal login. A
 * cancelled login shuts the application down. A successful one subscribes to connection changes,
 * shows a splash, runs post-login initialization through AsyncFactory, and then swaps in ViewMain
 * and shows the window. Closing sends a Logout config command when a login ID exists, and logging
 * out restarts the process.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using com.JALSAVAN.SB.UI.Viewer.Views;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using View = com.JALSAVAN.WPF.AppCore.Controls.View;
using com.JALSAVAN.SB.UI.Common.Windows;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.Biz.Com;
using com.JALSAVAN.SB.Common;
using System.ComponentModel;
using com.JALSAVAN.SB.Biz.Config;
using System.Diagnostics;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Viewer.Class;

namespace com.JALSAVAN.SB.UI.Viewer
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            this.InitializeComponent();
            // InitSolutions must run first because AppInfo.Initialize inside it assigns the Info
            // object that InitMainWindow uses.
            this.InitSolutions();
            this.InitMainProject();

            this.InitThis();

            this.ActLogIn();
        }

        void InitSolutions()
        {
            com.JALSAVAN.WPF.Themes.Manager.InitClassLibrary();
            com.JALSAVAN.WPF.AppCore.Manager.InitClassLibrary();
            com.JALSAVAN.WPF.Controls.Manager.InitClassLibrary();
            com.JALSAVAN.WPF.Infragistics.Manager.InitClassLibrary();
            com.JALSAVAN.SB.UI.Common.Manager.InitClassLibrary();

            AppInfo.Initialize();

            // This works only after Initialize, since Info is assigned there.
            AppInfo.Info.InitMainWindow(this);

            // Both dictionaries are merged into application resources so their keys resolve in
            // every window; for duplicate keys, the later merged dictionary wins.
            ResourceDictionary tmp = new ResourceDictionary();
            tmp.Source = new Uri("/com.JALSAVAN.WPF.Themes;component/CommonLangauge.xaml", UriKind.RelativeOrAbsolute);
            Application.Current.Resources.MergedDictionaries.Add(tmp);

            tmp = new ResourceDictionary();
            tmp.Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBLangauge.xaml", UriKind.RelativeOrAbsolute);
            Application.Current.Resources.MergedDictionaries.Add(tmp);
        }

        void InitMainProject()
        {
            this.WindowState = WindowState.Maximized;
        }

        void InitThis()
        {
            this.Title = ProductInfo.ProductTitle;
            // RunMainWindow's dispatcher callback shows the window again once the main view is
            // loaded.
            this.Visibility = Visibility.Hidden; //invisible whily loading

            this.Closing += new CancelEventHandler(MainWindow_Closing);

            Application.Current.MainWindow = this;
        }

        void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            // A logout is sent only when a session exists, and closing is never cancelled here.
            if (LoginManager.LoginID != null)
            {
                Logout logout = new Logout();
                logout.LoginID = LoginManager.LoginID;
                ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.CONFIG, "Logout", null, null, logout.Save());
            }
        }

        #region ActLogIn
        public void ActLogIn()
        {
            //Check Login
            com.JALSAVAN.SB.UI.Common.Language.LangManager.SetLanguage(BackAppManager.GetInstance().SettingManager.GetValue("Language").ToString());

            // The saved language is applied just before this, so the login view is built with the
            // chosen strings.
            View viewlogin = CommonFactory.ViewFactory(CommonFactory.emView.ViewLogIn);
            winWindowTransparency win = new winWindowTransparency(viewlogin);
            win.Title = ProductInfo.ProductTitle;
            win.Icon = SystemHelper.GetApplicationIcon();
            bool? result = win.ShowDialog();
            // ShowDialog gives null or false when the dialog closes without a true result.
            // Shutdown does not stop this method, so the return skips the post-login steps.
            if (result == false || result == null)
            {
                Application.Current.Shutdown();
                return;
            }
            // The connection handler is attached only after a successful login.
            ComHelper.GetInstance().ConnectionChange += new ComHelper.ConnectionChangeEventHandler(ComHelper_ConnectionChange);

            Splasher.Splash = new SplashWindow();
            Splasher.ShowSplash();

            // InitAfterLogin is passed as the first delegate and RunMainWindow as the second.
            // RunMainWindow creates WPF content, so it must run on the UI thread.
            AsyncFactory.StartNewTask(
                delegate()
                {
                    BackAppManager.GetInstance().InitAfterLogin();
                }, delegate()
                {
                    RunMainWindow();
                }
            );
        }

        void ComHelper_ConnectionChange(bool isConnected, DateTime occuredTime)
        {
            // Invoke runs the update on the window's UI thread and blocks the caller until it
            // completes.
            this.Dispatcher.Invoke(new Action(delegate()
            {
                // A loss at 14:05 yields the lost text plus " (14:05)", and the banner shows it.
                // On resume, isShow is false, so the banner is collapsed and the resumed text is
                // not displayed.
                string message = (isConnected ? Lang.Common_Popup_ServerConnection_Resumed : Lang.Common_Popup_ServerConnection_Lost) + " (" + occuredTime.ToString("HH:mm") + ")";
                if (AppInfo.ViewMain != null)
                {
                    AppInfo.ViewMain.ShowServerConnectionMessenger(message, !isConnected);
                }
            }));
        }

        public void ActLogOut()
        {
            // This starts a new instance of the same executable and then shuts this one down,
            // which gives a fresh login.
            System.Diagnostics.Process.Start(Environment.ProcessPath);
            Application.Current.Shutdown();
        }

        void RunMainWindow()
        {
            // Constructing ViewMain registers it as absAppInfo.ViewMain and fills
            // AppInfo.cViewPresenter.
            Content = new ViewMain();
            (Content as ViewMain).Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.ThreadStart(delegate
                {
                    // At Background priority this runs after pending higher-priority work, such as
                    // layout and rendering of the new content, so the splash closes only once the
                    // view is drawn.
                    Splasher.CloseSplash();
                    this.Visibility = Visibility.Visible;
                }));
            AppInfo.MainMenuModel.UserName = LoginManager.UserName;
        }
        #endregion
    }
}
