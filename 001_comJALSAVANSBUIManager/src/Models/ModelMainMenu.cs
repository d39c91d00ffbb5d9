/*
 * Drives the main window's menu: eleven CommandBase commands are each built with a name and routed
 * through the base class's ExecuteCommand and CanExecuteCommand events to this model. Executing a
 * command passes its name and parameter to the static RunMenu, which picks a per-menu method by
 * command name; that method then switches on the parameter string to open a tab in
 * AppInfo.cTabbedView, show a window, call PrjActions, or act on the selected editor. Enabling
 * depends on Mode and IsLicense. Mode is set by the tab-selection handler from the name of the
 * view it stores in AppInfo.CurrentView. The static helpers GetSelectedSBViewEdit and
 * GetSelectedViewID read that shared AppInfo.CurrentView, and GetSelectedViewID reads Mode through
 * AppInfo.ViewModelMain.modelMainMenu, not through this instance.
 */
using System;
using System.Windows;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Common.Views;
using com.JALSAVAN.SB.UI.Manager.Class;
using com.JALSAVAN.SB.UI.Manager.Views.SBView;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Interface;
using com.JALSAVAN.WPF.AppCore.Views;

namespace com.JALSAVAN.SB.UI.Manager.Models
{
    /// <summary>
    /// The instance part holds the bindable flags and command state. RunMenu and most RunMenu_*
    /// methods are public static, so they can be called without an instance of this model.
    /// </summary>
    public class ModelMainMenu : ModelBase, IModel
    {
        #region Command
        /// <summary>
        /// Each command's name is given in the constructor and is the string that CanExecute and
        /// RunMenu compare against, so a property and its name string must stay paired.
        /// </summary>
        public CommandBase cmdView { get; set; }
        public CommandBase cmdLogout { get; set; }
        public CommandBase cmdQuit { get; set; }
        public CommandBase cmdEdit { get; set; }
        public CommandBase cmdForm { get; set; }
        public CommandBase cmdTool { get; set; }
        public CommandBase cmdAdmin { get; set; }
        public CommandBase cmdWindow { get; set; }
        public CommandBase cmdTheme { get; set; }
        public CommandBase cmdHelp { get; set; }
        public CommandBase cmdSys { get; set; }
        #endregion

        #region 변수
        /// <summary>
        /// Backing storage for the bindable properties below. Each property setter writes its field
        /// here and then raises the change notification.
        /// </summary>
        private struct Variables
        {
            internal emMode         Mode;
            internal bool           IsAdmin;
            internal bool           IsSys;
            internal bool           IsLicense;
            internal bool           IsNotEvaluate;
            internal bool           IsNotViewOnly;
            internal string         UserName;
        }
        /// <summary>
        /// A struct field, not a property, so the setters' this.variables.X assignments change the
        /// stored copy in place.
        /// </summary>
        private Variables       variables = new Variables();
        #endregion

        #region 생성자, 소멸자
        //----------------------------------------------
        public ModelMainMenu()
        {
            // These names are the keys in RunMenu's switch. A command whose name is not listed
            // there ends in the default "not ready" message box.
            cmdView     = new CommandBase(this, "cmdView");
            cmdLogout   = new CommandBase(this, "cmdLogout");
            cmdQuit     = new CommandBase(this, "cmdQuit");
            cmdEdit     = new CommandBase(this, "cmdEdit");
            cmdForm     = new CommandBase(this, "cmdForm");
            cmdTool     = new CommandBase(this, "cmdTool");
            cmdAdmin    = new CommandBase(this, "cmdAdmin");
            cmdWindow   = new CommandBase(this, "cmdWindow");
            cmdTheme    = new CommandBase(this, "cmdTheme");
            cmdHelp     = new CommandBase(this, "cmdHelp");
            cmdSys      = new CommandBase(this, "cmdSys");

            //커맨드
            this.ExecuteCommand += ModelMainMenu_ExecuteCommand;
            // Decides whether each menu item is enabled, using the parameter the item binds.
            this.CanExecuteCommand += ModelMainMenu_CanExecuteCommand;

            // AppInfo.cTabbedView is shared application-wide. Its selection changes drive Mode and
            // AppInfo.CurrentView, which the enable checks and the Edit, Form and View actions
            // depend on.
            AppInfo.cTabbedView.SelectionChanged += cTabbedView_SelectionChanged;

            // No tab has been handled yet, so Mode is None. While the mode is None, the View items
            // that depend on it are disabled.
            Mode            = emMode.None;
            // Read once at construction; a later role change shows only if IsAdmin is set again.
            IsAdmin         = LoginData.UserRole  == CodeLib.USER_ROLE.ADMIN;
            //Lisense manager
            IsNotEvaluate   = BackAppManager.GetInstance().LicenseData.LicenseMode == LicenseData.LICENSE_MODE.Normal|| BackAppManager.GetInstance().LicenseData.LicenseMode == LicenseData.LICENSE_MODE.ViewOnly;
            // View-only is the only one of the listed modes that leaves IsNotViewOnly false.
            IsNotViewOnly   = BackAppManager.GetInstance().LicenseData.LicenseMode == LicenseData.LICENSE_MODE.Normal || BackAppManager.GetInstance().LicenseData.LicenseMode == LicenseData.LICENSE_MODE.Evaluate ;

        }

        //----------------------------------------------
        void cTabbedView_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // SelectionChanged is a bubbling routed event, so selectors nested inside a tab raise
            // it through the tab control too. Only changes whose source is the tab control itself
            // are handled.
            if (e.OriginalSource != sender) return;

            // Assumes the handler is attached only to a uTabbedView, as the constructor does.
            uTabbedView tabControl = sender as uTabbedView;
            uTabbedView.ViewItemModel selectedItem = tabControl.SelectedItem as uTabbedView.ViewItemModel;
            // Skips a cleared selection, and a reselection of the view already current, so Mode is
            // not rewritten needlessly.
            if (selectedItem == null || AppInfo.CurrentView == selectedItem.View) return; 

            AppInfo.CurrentView = selectedItem.View;
            // Mode is chosen by comparing the view's name with the enum member names. For example,
            // a tab whose ViewName is "ViewSBViewList" gives ViewList, and any other non-editor
            // view gives None.
            if (AppInfo.CurrentView.ViewName.Equals(PrjFactory.emView.ViewSBViewEdit.ToString()))
            {
                Mode = emMode.ViewEdit;
            }
            else if (AppInfo.CurrentView.ViewName.Equals(PrjFactory.emView.ViewSBViewList.ToString()))
            {
                Mode = emMode.ViewList;
            }
            else
            {
                Mode = emMode.None;
            }
        }
        #endregion

        #region 커맨드 구현
        /// <summary>
        /// Forwards the command's Name, for example "cmdView", and the menu item's parameter, for
        /// example "ViewSave".
        /// </summary>
        private void ModelMainMenu_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            RunMenu(cb.Name, parameter);
        }

        /// <summary>
        /// The checks run in a fixed order. Debug mode enables everything first, then the license
        /// restriction applies, and only after that come the per-command rules.
        /// </summary>
        private bool ModelMainMenu_CanExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            if (WindowsHelper.IsDebugMode) { return true; } //디버그 상태인 경우 모두 활성화

            // While IsLicense is true, the only items enabled are those with a null parameter, any
            // item whose parameter is "License", and every cmdHelp item. For example, cmdAdmin
            // with "License" is enabled, and cmdAdmin with "UserSettings" is not.
            if (IsLicense) { if (parameter == null || parameter.ToString().Equals("License") || cb.Name.Equals("cmdHelp")) return true; return false; }

            // View items matched by the first list depend on Mode. ViewEdit enables them all,
            // ViewList enables only those also matched by the second list, and None disables them.
            if (cb.Name.Equals("cmdView"))
            {
                if (parameter != null)
                {
                    if (parameter.ToString().ContainsSource(new[] { "ViewSave", "ViewSaveAs", "ViewShared", "ViewPreview", "ViewPrint", "ViewClose" }))
                    {
                        if(Mode == emMode.ViewEdit)
                        {
                            return true;
                        }
                        else if (Mode == emMode.ViewList)
                        {
                            if(parameter.ToString().ContainsSource(new[] { "ViewSaveAs", "ViewShared", "ViewPreview", "ViewPrint" }))
                            {
                                return true;
                            }
                            else 
                            {
                                return false; 
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // View items with a null parameter, or not matched by the first list (such as
                // ViewList, NewView and ViewOpen), are enabled in every mode.
                return true;
            }

            else if (cb.Name.Equals("cmdEdit"))
            {
                // The result is null whenever the current tab is not an editor; the edit items are
                // then disabled. The parameter is used as-is, so it must not be null.
                ViewSBViewEdit viewEdit = GetSelectedSBViewEdit();
                // Only these six parameters query the editor model. Any other Edit parameter, such
                // as SaveTemplate, falls through to the final return true while an editor is
                // selected.
                if (viewEdit == null) return false;
                if (parameter.Equals("Copy")) return viewEdit.modelSBViewEdit.CanCmdCopy();
                if (parameter.Equals("Paste")) return viewEdit.modelSBViewEdit.CanCmdPaste();
                if (parameter.Equals("Group")) return viewEdit.modelSBViewEdit.CanCmdGroup();
                if (parameter.Equals("UnGroup")) return viewEdit.modelSBViewEdit.CanCmdUnGroup();
                if (parameter.Equals("Undo")) return viewEdit.modelSBViewEdit.CanUndo();
                if (parameter.Equals("Redo")) return viewEdit.modelSBViewEdit.CanRedo();
            }
            else if (cb.Name.Equals("cmdForm"))
            {
                // Every Form item acts on the edit view, so they are disabled on any other tab.
                return GetSelectedSBViewEdit() != null;
            }

            // Commands with no branch above are enabled once the debug and license checks are
            // passed: Tool, Admin, Window, Help, Sys, Theme, Logout and Quit.
            return true;
        }
        #endregion

        #region Property
        /// <summary>
        /// Set by the tab-selection handler. The setter notifies on every assignment, even when the
        /// value is unchanged.
        /// </summary>
        public emMode Mode
        {
            get { return this.variables.Mode; }
            set
            {
                this.variables.Mode = value;
                this.NotifyPropertyChanged("Mode");
            }
        }

        /// <summary>
        /// True when the logged-in role equals the ADMIN code; computed in the constructor.
        /// </summary>
        public bool IsAdmin
        {
            get { return this.variables.IsAdmin; }
            set
            {
                this.variables.IsAdmin = value;
                this.NotifyPropertyChanged("IsAdmin");
            }
        }

        public bool IsSys
        {
            get { return this.variables.IsSys; }
            set
            {
                this.variables.IsSys = value;
                this.NotifyPropertyChanged("IsSys");
            }
        }

        /// <summary>
        /// When true, the enable check allows only items with a null parameter, items with the
        /// "License" parameter, and all Help items.
        /// </summary>
        public bool IsLicense
        {
            get { return this.variables.IsLicense; }
            set
            {
                this.variables.IsLicense = value;
                this.NotifyPropertyChanged("IsLicense");
            }
        }

        /// <summary>
        /// Set in the constructor to true when the license mode is Normal or ViewOnly.
        /// </summary>
        public bool IsNotEvaluate
        {
            get { return this.variables.IsNotEvaluate; }
            set
            {
                this.variables.IsNotEvaluate = value;
                this.NotifyPropertyChanged("IsNotEvaluate");
            }
        }

        public bool IsNotViewOnly
        {
            get { return this.variables.IsNotViewOnly; }
            set
            {
                this.variables.IsNotViewOnly = value;
                this.NotifyPropertyChanged("IsNotViewOnly");
            }
        }

        public string UserName
        {
            get { return this.variables.UserName; }
            set
            {
                this.variables.UserName = value;
                this.NotifyPropertyChanged("UserName");
            }
        }
        //----------------------------------------------
        #endregion

        #region 메뉴 구현
        public static void RunMenu(string commandName, object parameter)
        {
            // Convert.ToString turns a null parameter into an empty string. Each RunMenu_* method
            // then returns at once, while cmdTheme, cmdLogout and cmdQuit ignore the menu name.
            string menuName = Convert.ToString(parameter);
            switch (commandName)
            {
                case "cmdView": RunMenu_View(menuName); break;
                case "cmdEdit": RunMenu_Edit(menuName); break;
                case "cmdForm": RunMenu_Form(menuName); break;
                case "cmdTool": RunMenu_Tool(menuName); break;
                case "cmdAdmin": RunMenu_Admin(menuName); break;
                case "cmdWindow": RunMenu_Window(menuName); break;
                case "cmdHelp": RunMenu_Help(menuName); break;
                case "cmdSys": RunMenu_Sys(menuName); break;
                case "cmdTheme": WindowsHelper.MsgBox준비중(); break;
                // Requires AppInfo.MainWindow to actually be a MainWindow, because the result of
                // the as-cast is used directly.
                case "cmdLogout": (AppInfo.MainWindow as MainWindow).ActLogOut(); break;
                case "cmdQuit": AppInfo.MainWindow.Close(); break;
                default: WindowsHelper.MsgBox준비중(); break;
            }
        }

        public static void RunMenu_View(string menuName, params object[] parameters)
        {
            if (string.IsNullOrEmpty(menuName)) return;
            switch (menuName)
            {
                case "ViewList":
                    // When HasView reports a tab with the list view's name, nothing is added, so
                    // this path never opens a second list tab.
                    if (AppInfo.cTabbedView.HasView(PrjFactory.emView.ViewSBViewList.ToString(), true)) return;

                    View view = PrjFactory.View(PrjFactory.emView.ViewSBViewList);
                    AppInfo.cTabbedView.AddView(view);
                    break;

                case "NewView":
                    View viewNew = PrjFactory.View(PrjFactory.emView.ViewNewSBView);
                    winWindow winNew = new winWindow(viewNew, winWindow.emWindowMode.Normal);
                    // Nothing further runs here after the dialog closes, whatever its result.
                    if (winNew.ShowDialog()) return;
                    break;

                case "ViewOpen":
                    ViewSBViewOpen viewOpen = new ViewSBViewOpen();
                    winWindow winOpen = new winWindow(viewOpen, winWindow.emWindowMode.Normal);
                    // A false dialog result, for example a cancel, ends here without opening
                    // anything.
                    if (!winOpen.ShowDialog()) return;

                    // After an accepted dialog, the chosen view ID is read from the first element
                    // of the shared absAppInfo.tmpVariables.Values. The open dialog must leave an
                    // object array there with the ID as a string at index 0.
                    string viewID = ((object[])absAppInfo.tmpVariables.Values)[0] as string;
                    PrjActions.ViewEdit(viewID);
                    break;

                case "ViewSave":
                    // Null when the current tab is not an editor, and handed to
                    // PrjActions.ViewSave unchanged.
                    ViewSBViewEdit edit = GetSelectedSBViewEdit();
                    PrjActions.ViewSave(edit);
                    break;

                case "ViewSaveAs":
                    // GetSelectedViewID resolves the ID according to Mode: from the open editor in
                    // ViewEdit, from the list's selection in ViewList, and null otherwise.
                    PrjActions.ViewSaveAs(GetSelectedViewID());
                    break;

                case "ViewShared":
                    PrjActions.ViewShared(GetSelectedViewID());
                    break;

                case "ViewPreview":
                    PrjActions.ViewPreview(GetSelectedViewID());
                    break;

                case "ViewPrint":
                    PrjActions.ViewPrint(GetSelectedViewID());
                    break;

                case "ViewClose":
                    ViewSBViewEdit closeView = GetSelectedSBViewEdit();
                    // Closes the current tab only when it is an editor; otherwise CloseView
                    // receives null.
                    AppInfo.cTabbedView.CloseView(closeView);
                    break;

                default:
                    WindowsHelper.MsgBox준비중();
                    break;
            }
        }

        /// <summary>
        /// The current editor is fetched once and used in every case. Callers reach this method
        /// through cmdEdit, whose enable check returns false when no editor is selected, except in
        /// debug mode.
        /// </summary>
        private static void RunMenu_Edit(string menuName)
        {
            if (string.IsNullOrEmpty(menuName)) return;

            ViewSBViewEdit view = GetSelectedSBViewEdit();
            switch (menuName)
            {
                case "Copy": view.ActCmdCopy(); break;
                case "Paste": view.ActCmdPaste(); break;
                // The three Group items differ only in the panel type that wraps the grouped
                // elements: Canvas, StackPanel or UniformGrid.
                case "GroupCanvas": view.ActCmdGroup(com.JALSAVAN.WPF.Controls.UIDesigner.Dsn_GroupElement.emPanelType.Canvas); break;
                case "GroupStackPanel": view.ActCmdGroup(com.JALSAVAN.WPF.Controls.UIDesigner.Dsn_GroupElement.emPanelType.StackPanel); break;
                case "GroupUniformGrid": view.ActCmdGroup(com.JALSAVAN.WPF.Controls.UIDesigner.Dsn_GroupElement.emPanelType.UniformGrid); break;
                case "UnGroup": view.ActCmdUnGroup(); break;
                case "Undo": view.ActCmdUndo(); break;
                case "Redo": view.ActCmdRedo(); break;
                case "SaveTemplate": view.ActCmdSaveTemplate(); break;
                default: WindowsHelper.MsgBox준비중(); break;
            }
        }

        /// <summary>
        /// Arrange, align, size and spacing actions on the current editor. As with Edit, this path
        /// is enabled only while an editor tab is current, unless debug mode is on.
        /// </summary>
        private static void RunMenu_Form(string menuName)
        {
            if (string.IsNullOrEmpty(menuName)) return;
            ViewSBViewEdit view = GetSelectedSBViewEdit();
            switch (menuName)
            {
                case "Front": view.ActCmdFront(); break;
                case "Back": view.ActCmdBack(); break;
                case "Forward": view.ActCmdForward(); break;
                case "Backward": view.ActCmdBackward(); break;
                case "AlignLeft": view.ActCmdAlignLeft(); break;
                case "AlignCenter": view.ActCmdAlignCenter(); break;
                case "AlignRight": view.ActCmdAlignRight(); break;
                case "AlignTop": view.ActCmdAlignTop(); break;
                case "AlignMiddle": view.ActCmdAlignMiddle(); break;
                case "AlignBottom": view.ActCmdAlignBottom(); break;
                case "SizeWidth": view.ActCmdSizeWidth(); break;
                case "SizeHeight": view.ActCmdSizeHeight(); break;
                case "SpacingHorizontal": view.ActCmdSpacingHorizontal(); break;
                case "SpacingVertical": view.ActCmdSpacingVertical(); break;
                default: WindowsHelper.MsgBox준비중(); break;
            }
        }

        /// <summary>
        /// Template, Adapter and DataSet open as single tabs. Option, Account, LoginHistory and the
        /// two BuilderPack items open as modal windows. QueryBrowser and InternalData open as
        /// modeless windows.
        /// </summary>
        public static void RunMenu_Tool(string menuName)
        {
            if (string.IsNullOrEmpty(menuName)) return;

            switch (menuName)
            {
                case "Template":
                    // If the tab already exists, break skips creating a second one, the same as
                    // the return in RunMenu_View.
                    if (AppInfo.cTabbedView.HasView(PrjFactory.emView.ViewTemplateMain.ToString(), true)) break;

                    View templateView = PrjFactory.View(PrjFactory.emView.ViewTemplateMain);
                    AppInfo.cTabbedView.AddView(templateView);
                    break;

                case "Adapter":
                    if (AppInfo.cTabbedView.HasView(PrjFactory.emView.ViewAdapterMain.ToString(), true)) break;

                    View adapterView = PrjFactory.View(PrjFactory.emView.ViewAdapterMain);
                    AppInfo.cTabbedView.AddView(adapterView);
                    break;

                case "DataSet":
                    if (AppInfo.cTabbedView.HasView(PrjFactory.emView.ViewDatasetMain.ToString(), true)) break;

                    View dataSetView = PrjFactory.View(PrjFactory.emView.ViewDatasetMain);
                    AppInfo.cTabbedView.AddView(dataSetView);
                    break;
                    
                case "Option":
                    View optionView = PrjFactory.View(PrjFactory.emView.ViewOption);
                    winWindow optionWindow = new winWindow(optionView, winWindow.emWindowMode.Normal);
                    optionWindow.ShowDialog();
                    break;

                case "Account":
                    // Account and LoginHistory take their views from CommonFactory; the other
                    // items use PrjFactory.
                    View accountView = CommonFactory.ViewFactory(CommonFactory.emView.ViewPasswordSetting);
                    winWindow accountWindow = new winWindow(accountView, winWindow.emWindowMode.Normal);
                    accountWindow.ShowDialog();
                    break;

                case "LoginHistory":
                    View loginHistoryView = CommonFactory.ViewFactory(CommonFactory.emView.ViewLoginHistory);
                    winWindow loginHistoryWindow = new winWindow(loginHistoryView, winWindow.emWindowMode.Normal);
                    loginHistoryWindow.ShowDialog();
                    break;

                case "ImportBuilderPack":
                    View importView = PrjFactory.View(PrjFactory.emView.ViewBuilderPackImport);
                    winWindow importWindow = new winWindow(importView, winWindow.emWindowMode.Normal);
                    importWindow.ShowDialog();
                    break;

                case "ExportBuilderPack":
                    View exportView = PrjFactory.View(PrjFactory.emView.ViewBuilderPackExport);
                    winWindow exportWindow = new winWindow(exportView, winWindow.emWindowMode.Normal);
                    exportWindow.ShowDialog();
                    break;

                case "QueryBrowser":
                    View ViewNQuery = PrjFactory.View(PrjFactory.emView.QueryBrowser);
                    winWindow winWindowNQuery = new winWindow(ViewNQuery, winWindow.emWindowMode.Normal);
                    // Show returns immediately, so the user keeps working in the main window, and
                    // each click opens another browser window.
                    winWindowNQuery.Show();
                    break;

                case "InternalData":
                    View viewInternalData = PrjFactory.View(PrjFactory.emView.ViewInternalDataMain);
                    winWindow winWindowInternalData = new winWindow(viewInternalData, winWindow.emWindowMode.Normal);
                    winWindowInternalData.Show();
                    break;

                default:
                    WindowsHelper.MsgBox준비중();
                    break;
            }
        }

        /// <summary>
        /// UserSettings opens a single tab. License opens a modal window, and it is the Admin item
        /// still enabled while IsLicense is true.
        /// </summary>
        public static void RunMenu_Admin(string menuName)
        {
            if (string.IsNullOrEmpty(menuName)) return;

            switch (menuName)
            {
                case "UserSettings":
                    if (AppInfo.cTabbedView.HasView(PrjFactory.emView.ViewUserMain.ToString(), true)) break;

                    View userView = PrjFactory.View(PrjFactory.emView.ViewUserMain);
                    AppInfo.cTabbedView.AddView(userView);
                    break;

                case "License":
                    View licenseView = PrjFactory.View(PrjFactory.emView.ViewLicenseManagement);
                    winWindow licenseWindow = new winWindow(licenseView, winWindow.emWindowMode.Normal);
                    licenseWindow.ShowDialog();
                    break;

                default:
                    WindowsHelper.MsgBox준비중();
                    break;
            }
        }

        /// <summary>
        /// The case labels are the exact parameter strings the menu must send; any other string
        /// shows the not-ready message.
        /// </summary>
        public static void RunMenu_Window(string menuName)
        {
            if (string.IsNullOrEmpty(menuName)) return;

            switch (menuName)
            {
                // Refreshes the shared data context, not just the current tab.
                case "Refresth": SBDataContext.RefreshAll(); break;
                case "Floating": WindowsHelper.MsgBox준비중(); break;
                case "Doking": WindowsHelper.MsgBox준비중(); break;
                // CloseCurrentView acts on whatever tab is selected, unlike ViewClose, which
                // closes only an editor.
                case "Close": AppInfo.cTabbedView.CloseCurrentView(); break;
                case "CloseAll": AppInfo.cTabbedView.CloseAll(); break;
                default: WindowsHelper.MsgBox준비중(); break;
            }
        }

        /// <summary>
        /// Opens help resources with the shell: the local user guide, two public web pages, and the
        /// About window.
        /// </summary>
        public static void RunMenu_Help(string menuName)
        {
            if (string.IsNullOrEmpty(menuName)) return;
            switch (menuName)
            {
                case "Guide":
                    // The path is the product folder, then the configured document folder, then a
                    // file name read under a key containing the current culture. For example, a
                    // culture rendering as "ko-KR" reads "Document.UsersGuide.ko-KR.Manager".
                    string href = BackAppManager.GetInstance().ProductMainPath + @"\" + BackAppManager.GetInstance().PreferenceManager.GetValue("Document.LocalPath") + @"\" + BackAppManager.GetInstance().PreferenceManager.GetValue("Document.UsersGuide." + LangManager.CurrentCulture + ".Manager");
                    // UseShellExecute lets the system open the file with the program associated
                    // with its type.
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(href) { UseShellExecute = true });
                    break;

                // Each link opens in the default browser through the shell.
                case "Community": System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://community.vendor.example") { UseShellExecute = true }); break;
                case "WebSite": System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://www.vendor.example") { UseShellExecute = true }); break;
                case "About":
                    View aboutView = CommonFactory.ViewFactory(CommonFactory.emView.ViewAppInformation);
                    winWindow aboutWindow = new winWindow(aboutView, winWindow.emWindowMode.Normal);
                    aboutWindow.ShowDialog();
                    break;

                default:
                    WindowsHelper.MsgBox준비중();
                    break;
            }
        }

        /// <summary>
        /// Diagnostic items: two shared spreadsheets, a GC monitor, and test windows. TestWindow
        /// opens as a modal window, while the others open modeless.
        /// </summary>
        public static void RunMenu_Sys(string menuName)
        {
            if (string.IsNullOrEmpty(menuName)) return;
            switch (menuName)
            {
                // The spreadsheet links open in the default browser through the shell.
                case "IssueList": System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://docs.google.com/spreadsheet/ccc?key=ISSUE_LIST_DOCUMENT_KEY&usp=sharing") { UseShellExecute = true }); break;
                case "UpdateNote": System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://docs.google.com/spreadsheet/ccc?key=UPDATE_NOTE_DOCUMENT_KEY&usp=sharing") { UseShellExecute = true }); break;

                case "GC Monitor":
                    ViewGCMonitor vGCMoitor = new ViewGCMonitor();
                    winWindow winGCMonitor = new winWindow(vGCMoitor, winWindow.emWindowMode.Normal);
                    winGCMonitor.Show();
                    break;

                case "ViewDisposeTest":
                    ViewDisposeTest vDisposeTest = new ViewDisposeTest();
                    winWindow winDisposeTest = new winWindow(vDisposeTest, winWindow.emWindowMode.Normal);
                    winDisposeTest.Show();
                    break;

                case "TestWindow":
                    TestWindow vTestWindow = new TestWindow();
                    vTestWindow.ShowDialog();
                    break;

                case "TestView":
                    TestView vtest = new TestView();
                    winWindow winTestWindow = new winWindow(vtest, winWindow.emWindowMode.Normal);
                    winTestWindow.Show();
                    break;
                // Accepted but does nothing, so it does not reach the not-ready message.
                case "Information":
                    break;

                default:
                    WindowsHelper.MsgBox준비중();
                    break;
            }
        }
        #endregion

        #region private method
        /// <summary>
        /// Returns null for any other view type, and when CurrentView is null, because the is-test
        /// is false for null.
        /// </summary>
        private static ViewSBViewEdit GetSelectedSBViewEdit()
        {
            if(!(AppInfo.CurrentView is ViewSBViewEdit)) return null;
            return AppInfo.CurrentView as ViewSBViewEdit;
        }

        /// <summary>
        /// Reads Mode through the main view model's menu instance, because this method is static.
        /// For example, in ViewList mode with a list tab current, the list's selected ID is
        /// returned; in None, the result is null.
        /// </summary>
        private static string GetSelectedViewID()
        {
            if (AppInfo.ViewModelMain.modelMainMenu.Mode == emMode.ViewEdit)
            {
                ViewSBViewEdit viewSBView = GetSelectedSBViewEdit();
                if (viewSBView == null) return null;
                return viewSBView.modelSBViewEdit.ViewID;
            }
            else if (AppInfo.ViewModelMain.modelMainMenu.Mode == emMode.ViewList)
            {
                ViewSBViewList viewSBViewList = AppInfo.CurrentView as ViewSBViewList;
                if (viewSBViewList == null) return null;
                return viewSBViewList.GetSelectedViewID();
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region enum
        /// <summary>
        /// None is the default and covers every tab other than the view editor and the view list.
        /// </summary>
        public enum emMode
        {
            None,ViewList, ViewEdit
        }
        #endregion
    }
}
