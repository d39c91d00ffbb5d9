/*
 * Drives the viewer's main menu. The two commands, cmdMainMenu and cmdSys, both reach RunMenu
 * through the ExecuteCommand event. RunMenu picks a handler by the command's name, and that
 * handler picks a menu action by the parameter's text. Actions open modal dialogs, switch the main
 * window into or out of full screen, start or stop auto show, open the guide document or log out.
 * The static handlers write state through AppInfo.MainMenuModel rather than through the instance
 * that received the command.
 */
using System;
using System.Linq;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Interface;
using com.JALSAVAN.WPF.AppCore.Controls;
using System.Windows;
using System.Diagnostics;
using com.JALSAVAN.SB.UI.Common.Views;
using static com.JALSAVAN.SB.UI.Viewer.Class.AppInfo;
using com.JALSAVAN.SB.UI.Viewer.Views;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Viewer.Class;
using com.JALSAVAN.WPF.AppCore.Views;
using System.Diagnostics.CodeAnalysis;

namespace com.JALSAVAN.SB.UI.Viewer.Models
{
    public class ModelMainMenu : ModelBase, IModel
    {
        #region 커맨드
        // ② 화면이동용 Command, ③ 내부기능 Command
        public CommandBase cmdMainMenu { get; set; }
        public CommandBase cmdSys { get; set; }
        #endregion

        #region 멤버변수
        // ① 속성
        struct Variables
        {
            internal bool IsFullScreen;
            internal bool IsAutoShow;
            internal string UserName;
            internal bool IsSys;
        }
        /// <summary>
        /// Variables is a struct held in a field, so the setters below change its fields in place;
        /// they start as false and null.
        /// </summary>
        Variables variables = new Variables();
        #endregion

        #region 생성자(속성, 이벤트)
        public ModelMainMenu()
        {
            // ② 화면이동용 Command
            cmdMainMenu = new CommandBase(this, "cmdMainMenu");
            // These names are the exact strings RunMenu switches on, so renaming one without the
            // matching case sends its clicks to the MsgBox준비중 default.
            cmdSys = new CommandBase(this, "cmdSys");

            // ③ 이벤트에 내부기능 Method 연결
            ExecuteCommand += ModelMainMenu_ExecuteCommand;
        }

        /// <summary>
        /// Every command on this model arrives here: the command's Name chooses the handler group
        /// and the parameter chooses the menu item.
        /// </summary>
        void ModelMainMenu_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            RunMenu(cb.Name, parameter);
        }
        #endregion

        #region 속성
        /// <summary>
        /// Each setter raises the notification even when the new value equals the old one.
        /// </summary>
        public bool IsFullScreen
        {
            get { return variables.IsFullScreen; }
            set
            {
                variables.IsFullScreen = value;
                NotifyPropertyChanged("IsFullScreen");
            }
        }

        public bool IsAutoShow
        {
            get { return variables.IsAutoShow; }
            set
            {
                variables.IsAutoShow = value;
                NotifyPropertyChanged("IsAutoShow");
            }
        }

        public string UserName
        {
            get { return variables.UserName; }
            set
            {
                variables.UserName = value;
                NotifyPropertyChanged("UserName");
            }
        }

        public bool IsSys
        {
            get { return variables.IsSys; }
            set
            {
                variables.IsSys = value;
                NotifyPropertyChanged("IsSys");
            }
        }
        #endregion

        #region 실행 Method

        public static void RunMenu(string commandName, object parameter)
        {
            // Convert.ToString turns a null parameter into an empty string, which matches no menu
            // case.
            var menuName = Convert.ToString(parameter);
            switch (commandName)
            {
                case "cmdMainMenu":
                    RunMenu_MainMenu(menuName);
                    break;
                case "cmdSys":
                    RunMenu_Sys(menuName);
                    break;
                // Any command name other than the two created in the constructor falls through to
                // this message.
                default:
                    WindowsHelper.MsgBox준비중();
                    break;
            }
        }

        public static void RunMenu_MainMenu(string menuName)
        {
            switch (menuName)
            {
                case "ViewOpen":
                    {
                        var view = new ViewSBViewOpen();
                        var win = new winWindow(view, winWindow.emWindowMode.OkCancel);
                        // The file is loaded only when the dialog returns true; its name is read
                        // from the first entry of absAppInfo.tmpVariables, cast to string.
                        if (win.ShowDialog())
                        {
                            var fileName = absAppInfo.tmpVariables.Values.ToList()[0] as string;
                            cViewSBViewer.ActLoadView(fileName, false);
                        }
                    }
                    break;
                case "FullScreen":
                    {
                        AppInfo.MainMenuModel.IsFullScreen = true;

                        // The window is hidden while WindowState and WindowStyle change and is
                        // shown again afterwards, so the switch to borderless and maximized is
                        // applied while it is not visible.
                        var mainWindow = Application.Current.MainWindow;
                        mainWindow.Visibility = Visibility.Hidden;
                        mainWindow.WindowState = WindowState.Maximized;
                        mainWindow.WindowStyle = WindowStyle.None;
                        mainWindow.Visibility = Visibility.Visible;
                    }
                    break;
                case "FullScreenClose":
                    {
                        AppInfo.MainMenuModel.IsFullScreen = false;

                        // Leaving full screen restores the standard border but keeps the window
                        // maximized.
                        var mainWindow = Application.Current.MainWindow;
                        mainWindow.WindowStyle = WindowStyle.SingleBorderWindow;
                        mainWindow.WindowState = WindowState.Maximized;
                    }
                    break;

                case "AutoShowSet":
                    {
                        var view = new ViewAutoShowSetting();
                        var win = new winWindow(view, winWindow.emWindowMode.OkCancel);

                        win.ShowDialog();
                    }
                    break;
                case "AutoShowStart":
                    {
                        // IsAutoShow takes the value AutoShowStart returns, so the flag stays
                        // false when the start returns false.
                        AppInfo.MainMenuModel.IsAutoShow = cViewSBViewer.AutoShowStart();
                    }
                    break;
                case "AutoShowStop":
                    // The flag is cleared before AutoShowStop is called, regardless of what the
                    // stop does.
                    AppInfo.MainMenuModel.IsAutoShow = false;
                    cViewSBViewer.AutoShowStop();
                    break;

                case "Option":
                    {
                        // No parameters are passed to the factory, so InitParameters is not called
                        // on the option view.
                        var option = PrjFactory.View(PrjFactory.emView.ViewOption);
                        var win = new winWindow(option, winWindow.emWindowMode.OkCancel);
                        win.ShowDialog();
                    }
                    break;
                case "Guide":
                    {
                        var mainPath = BackAppManager.GetInstance().ProductMainPath;
                        // The path joins the product main path, the Document.LocalPath setting and
                        // a file name whose key includes the current culture; for example, a
                        // culture that prints as ko-KR reads Document.UsersGuide.ko-KR.Viewer.
                        var filePath = string.Concat(mainPath, @"\", BackAppManager.GetInstance().PreferenceManager.GetValue("Document.LocalPath"), @"\", BackAppManager.GetInstance().PreferenceManager.GetValue("Document.UsersGuide." + LangManager.CurrentCulture + ".Viewer"));
                        // UseShellExecute lets the shell open the document with the program
                        // associated with its file type.
                        Process.Start(new ProcessStartInfo(filePath) { UseShellExecute = true });
                    }
                    break;
                case "Community":
                    Process.Start(new ProcessStartInfo("IExplore.exe", "http://plus.google.com/communities/000000000000000000000") { UseShellExecute = true });
                    break;
                case "About":
                    {
                        var view = CommonFactory.ViewFactory(CommonFactory.emView.ViewAppInformation);
                        var win = new winWindow(view, winWindow.emWindowMode.OkCancel);
                        win.ShowDialog();
                    }
                    break;
                case "Logout":
                    {
                        // User.Save is set to False and the settings are saved before the main
                        // window's ActLogOut runs.
                        BackAppManager.GetInstance().SettingManager.SetValue("User.Save", "False");
                        BackAppManager.GetInstance().SettingManager.Save();

                        // The as cast gives null when absAppInfo.MainWindow is not a MainWindow.
                        var mainWindow = absAppInfo.MainWindow as MainWindow;
                        mainWindow.ActLogOut();
                    }
                    break;
                case "Account":
                    {
                        var account = CommonFactory.ViewFactory(CommonFactory.emView.ViewPasswordSetting);
                        var win = new winWindow(account, winWindow.emWindowMode.OkCancel);
                        win.ShowDialog();
                    }
                    break;
                default:
                    WindowsHelper.MsgBox준비중();
                    break;
            }
        }

        /// <summary>
        /// System items open non-modal windows with Show, so they stay open beside the main window;
        /// unknown names do nothing here, unlike RunMenu_MainMenu.
        /// </summary>
        static void RunMenu_Sys(string menuName)
        {
            switch (menuName)
            {
                case "GC Monitor":
                    {
                        var view = new ViewGCMonitor();
                        var win = new winWindow(view, winWindow.emWindowMode.OkCancel);
                        win.Show();
                    }
                    break;
                case "ViewDisposeTest":
                    {
                        var view = new ViewDisposeTest();
                        var win = new winWindow(view, winWindow.emWindowMode.OkCancel);
                        win.Show();
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion

    }
}
