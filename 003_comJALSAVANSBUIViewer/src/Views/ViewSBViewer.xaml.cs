/*
 * Hosts the main dashboard viewer: it loads views into cSBViewer by ID and keeps them in two
 * histories, optionally rotates through a configured list of views on a timer, and shows or hides
 * the menu panels. Context-menu commands are built in the nested ThisModel and dispatched by
 * Model_ExecuteCommand, and their enabled state comes from Model_CanExecuteCommand. ActLoadView is
 * the single entry point for showing a view. It reuses an element already held in
 * QueueViewHistory, which is capped at AppInfo.MAXViewHistoryCount, or creates a new one. Every
 * non-navigating load also updates the back/forward list, viewNavigationList, capped at 50. The
 * first view is loaded only once both cSBViewer and the application's main window have loaded, and
 * the external VIEW_LINK event can load a view here or open it in a separate window.
 */
namespace com.JALSAVAN.SB.UI.Viewer.Views
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;

    using com.JALSAVAN.WPF.AppCore.Class;
    using com.JALSAVAN.WPF.AppCore.Controls;
    using View = com.JALSAVAN.WPF.AppCore.Controls.View;
    using com.JALSAVAN.WPF.AppCore.Interface;
    using com.JALSAVAN.WPF.Controls.UIDesigner;

    using com.JALSAVAN.SB.Biz.Config;
    using static com.JALSAVAN.SB.Common.CodeLib;
    using com.JALSAVAN.SB.UI.Common.Class;
    using com.JALSAVAN.SB.UI.Common.Language;
    using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
    using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Controls;
    using com.JALSAVAN.SB.UI.Common.Views;
    using com.JALSAVAN.SB.UI.Viewer.Class;
    using com.JALSAVAN.SB.UI.Viewer.Models;
    using com.JALSAVAN.SB.UI.Viewer.Views.SBView;

    /// <summary>
    /// ViewSBViewer.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ViewSBViewer : View
    {
        #region Variables

        /// <summary>
        /// viewNavigationCurrentIndex
        /// </summary>
        private int viewNavigationCurrentIndex;

        /// <summary>
        /// viewNavigationList
        /// </summary>
        private List<string> viewNavigationList = new List<string>();

        /// <summary>
        /// AutoShowTimer
        /// </summary>
        private DispatcherTimer AutoShowTimer;

        /// <summary>
        /// switchViewsList
        /// </summary>
        private List<string> switchViewsList;

        /// <summary>
        /// mouseMotionCheckTimer
        /// </summary>
        private DispatcherTimer mouseMotionCheckTimer;

        /// <summary>
        /// mouseOldPosition
        /// </summary>
        private Point mouseOldPosition;

        #endregion Variables

        /// <summary>
        /// ViewSBViewer
        /// </summary>
        public ViewSBViewer() : base()
        {
            // Must run before InitThis, which reads named XAML elements such as cSBViewer,
            // GridMainMenu and the translate transforms.
            InitializeComponent();

            // Creates the model and wires commands, bindings, mouse handlers and the rotation
            // timer; thisModel and cSBViewer are usable only after this call.
            InitThis();

            // Subscribes to the shared slnEvent so that VIEW_LINK requests from other views reach
            // this viewer; Dispose removes the handler again.
            slnEventManager.slnEvent.slnOnEvent += new slnEventManager.slnEventHandler(slnEvent_slnOnEvent);
        }

        /// <summary>
        /// 뷰가 닫힐 때 뷰 하위 컨트롤들의 Loaded이벤트, Unloaded이벤트가 호출되지 않기 때문에 Model.Dispose()함수에서 이벤트와 핸들러의 연결들을 풀어야 한다.
        /// 
        /// </summary>
        public override void Dispose( )
        {
            // Unhooks the shared event first so a disposed viewer no longer receives VIEW_LINK
            // requests and is no longer referenced by the event source.
            slnEventManager.slnEvent.slnOnEvent -= slnEvent_slnOnEvent;

            // Base disposal runs after the unsubscribe, so the handler is gone before the model
            // and its resources are released.
            base.Dispose();
        }

        /// <summary>
        /// InitThis
        /// </summary>
        private void InitThis()
        {
            //
            AppInfo.cViewSBViewer = this;
            // Publishes this view and its viewer control through AppInfo so other parts of the
            // application, such as the main menu, can reach them.
            AppInfo.cSBViewer     = cSBViewer;

            // The main menu model is created here because GridMainMenu binds to it just below, and
            // several command handlers and CanExecute checks read
            // AppInfo.MainMenuModel.IsAutoShow.
            AppInfo.MainMenuModel = new ModelMainMenu();

            //
            Model                         = new ThisModel();
            // Menu and toolbar commands created in ThisModel are routed to Model_ExecuteCommand,
            // and their enabled state is asked of Model_CanExecuteCommand.
            Model.ExecuteCommand         += Model_ExecuteCommand;
            Model.CanExecuteCommand      += Model_CanExecuteCommand;

            //
            GridMainMenu.DataContext      = AppInfo.MainMenuModel;
            // The view area binds to thisModel, so the cast in the thisModel property depends on
            // Model having been assigned a ThisModel just above.
            GridSBViewArea.DataContext    = thisModel;

            //
            MainmenuIcon.ContextMenu      = FMenuItems.GetContextMenu(thisModel.MenuItems);
            // A left click on the menu icon opens the same command menu that a right click opens
            // on GridRoot.
            MainmenuIcon.Click           += delegate(object o, RoutedEventArgs e) { MainmenuIcon.ContextMenu.IsOpen = true; };

            // 센터화면표시를 기본상태로 지정
            FMenuItem centerLayoutTypeFMenuItem = thisModel.MenuItems.GetMenuItem(thisModel.cmdKeepRatio);
            // Restores the keep-ratio check state saved by the cmdKeepRatio branch of
            // Model_ExecuteCommand, under the "ContextMenu" section keyed by the command's string.
            centerLayoutTypeFMenuItem.IsChecked = cViewHandler.Load("true", "ContextMenu", thisModel.cmdKeepRatio.ToString()).Bool();
            // Executing the item's command runs the cmdKeepRatio branch, which applies Stretch to
            // cSBViewer from the restored check state at startup instead of waiting for a menu
            // click.
            centerLayoutTypeFMenuItem.Command.Execute(null);

            //
            GridRoot.ContextMenu          = FMenuItems.GetContextMenu(thisModel.MenuItems);

            //
            cSBViewer.IsPreviousViewClose = false;

            //
            cSBViewer.SetBinding( SBViewer.IsEventSoundEnabledProperty, new Binding("IsEventSoundEnabled") { Source = thisModel } );
            // The two viewer properties follow thisModel's sound and visual flags, so toggling the
            // menu items changes alert behaviour without further code.
            cSBViewer.SetBinding( SBViewer.IsEventAlertVisibleProperty, new Binding("IsEventVisual" ) { Source = thisModel } );

            //
            InItLoaded                   += ViewSBViewer_InItLoaded;

            //
            MouseMove                    += ViewSBViewer_MouseMove;
            // Cursor hiding and rotation pausing are driven by mouse movement; see
            // ViewSBViewer_MouseMove.
            MouseLeave                   += ViewSBViewer_MouseLeave;

            //
            GridMainMenuArea.MouseEnter  += delegate(object c, MouseEventArgs e) { OperationPanelVisible(true); };
            // Entering any edge area slides all four panels in. Entering the central view area, or
            // leaving the view, slides them out again.
            GridBottomArea.MouseEnter    += delegate(object c, MouseEventArgs e) { OperationPanelVisible(true); };
            GridLeftArea.MouseEnter      += delegate(object c, MouseEventArgs e) { OperationPanelVisible(true); };
            GridRightArea.MouseEnter     += delegate(object c, MouseEventArgs e) { OperationPanelVisible(true); };
            GridSBViewArea.MouseEnter    += delegate(object c, MouseEventArgs e) { OperationPanelVisible(false); };
            // A second MouseLeave handler; ViewSBViewer_MouseLeave attached above runs as well.
            MouseLeave                   += delegate(object c, MouseEventArgs e) { OperationPanelVisible(false); };

            //
            AutoShowTimer = new System.Windows.Threading.DispatcherTimer();
            // Created without an interval; AutoShowStart sets the interval from the switch-view
            // configuration before starting it, and each tick advances to the next view.
            AutoShowTimer.Tick += delegate(object c, EventArgs e) { AutoShowTimerTick(); };
        }

        /// <summary>
        /// slnEvent_slnOnEvent
        /// 
        /// This event handler raised when a view link event
        /// </summary>
        private ResultSet slnEvent_slnOnEvent(slnEventManager.slnEventArgs args, params object[] param)
        {
            // For VIEW_LINK, param[0] is the view ID and param[1] is a flag: true opens the view
            // in a separate window, false replaces the view shown here.
            if (args.IsEventKeyName("VIEW_LINK"))
            {
                if (param[1].Bool())
                {
                    ActOpenViewAtNewWindow(param[0] as string);
                }
                else
                {
                    ActLoadView(param[0] as string);
                }
            }

            // The handler returns null for every event key; it only acts on VIEW_LINK.
            return null;
        }

        /// <summary>
        /// ViewSBViewer_InItLoaded
        /// </summary>
        private void ViewSBViewer_InItLoaded(View view, ViewHandler cViewHandler)
        {
            // cViewHandler Event Begins
            // In cViewHandler Event, Command Event is processed
            cViewHandler.ExecuteCommand      += cViewHandler_ExecuteCommand;
            // cViewHandler Event Ends

            //
            cSBViewer.Loaded += cSBViewer_Loaded;
        }

        /// <summary>
        /// cSBViewer_Loaded
        /// If MainWindow is not loaded yet, the view is loaded at MainWindow.Loaded event
        /// </summary>
        private void cSBViewer_Loaded(object sender, RoutedEventArgs e)
        {
            // Loading the first view may show a dialog through the main menu, so it is deferred
            // until the main window itself has loaded.
            if (!Application.Current.MainWindow.IsLoaded)
            {
                Application.Current.MainWindow.Loaded += MainWindow_Loaded;
            }
            else
            {
                // Main window already loaded, so the default view can be loaded now.
                ActLoadViewAtLoaded();
            }
        }

        /// <summary>
        /// MainWindow_Loaded
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Detaches itself so the initial view is loaded only once, even if the Loaded event is
            // raised again.
            Application.Current.MainWindow.Loaded -= MainWindow_Loaded;

            ActLoadViewAtLoaded();
        }

        /// <summary>
        /// HistoryItem_MouseLeftButtonUp
        /// </summary>
        private void HistoryItem_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // History entries are bound to IpViewItem objects; a click on any other element is
            // ignored.
            var item = ((FrameworkElement)sender).DataContext as IpViewItem;
            if (item == null) return;

            // Loads through ActLoadView, which reuses the element already kept in QueueViewHistory
            // for that ID.
            ActLoadView(item.ViewID);

            // Marks the click handled so it does not also reach handlers further up the tree.
            e.Handled = true;
        }

        /// <summary>
        /// cViewHandler_ExecuteCommand
        /// </summary>
        private void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdViewInfoClose"))
            {
                // Closing the info panel slides it left by its full rendered width, moving it out
                // of view, over 0.4 s.
                AnimationHelper.Translate.SlideX(gridViewInfoTranslate, AnimationHelper.PARTSCreate.DoubleAnimation(gridViewInfo.ActualWidth * -1, TimeSpan.FromSeconds(0.4), null));
            }
        }

        /// <summary>
        /// Model_ExecuteCommand
        /// </summary>
        private void Model_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            // Commands are compared by instance against those created in ThisModel. Several
            // branches only forward a keyword to the main menu model.
            if (cb.Equals(thisModel.cmdViewInfo))
            {
                // Sliding the info panel's X offset to 0 brings it back into view;
                // cmdViewInfoClose moves it out again.
                AnimationHelper.Translate.SlideX(gridViewInfoTranslate, AnimationHelper.PARTSCreate.DoubleAnimation(0, TimeSpan.FromSeconds(0.4), null));
            }
            else if (cb.Equals(thisModel.cmdRefresh))
            {
                // The ID is captured before CloseView, because CloseView removes the element from
                // QueueViewHistory and the reload must start from that ID.
                string viewID = cSBViewer.CurrentView.ViewID;
                CloseView();
                // Because the closed element is no longer in QueueViewHistory, ActLoadView builds
                // a new element for the same ID instead of reactivating the old one.
                ActLoadView(viewID);
            }
            else if (cb.Equals(thisModel.cmdViewClose))
            {
                // CloseView leaves viewNavigationCurrentIndex at -1. ActNavigationForward then
                // steps to index 0 and loads the first remaining navigation entry, if any.
                CloseView();
                ActNavigationForward();
            }
            else if (cb.Equals(thisModel.cmdEventSound))
            {
                // The menu item is checkable, so its check state is read after the click and
                // copied to the model, which the binding forwards to cSBViewer.
                thisModel.IsEventSoundEnabled = FMenuItemExt.IsChecked(thisModel.MenuItems, cb);
            }
            else if (cb.Equals(thisModel.cmdEventVisual))
            {
                thisModel.IsEventVisual = FMenuItemExt.IsChecked(thisModel.MenuItems, cb);
            }
            else if (cb.Equals(thisModel.cmdAutoShowSet))
            {
                // Rotation setup, start and stop are carried out by the main menu model through
                // its cmdMainMenu command with a keyword.
                AppInfo.MainMenuModel.OnExecuteCommand(AppInfo.MainMenuModel.cmdMainMenu, "AutoShowSet");
            }
            else if (cb.Equals(thisModel.cmdAutoShowStart))
            {
                AppInfo.MainMenuModel.OnExecuteCommand(AppInfo.MainMenuModel.cmdMainMenu, "AutoShowStart");
            }
            else if (cb.Equals(thisModel.cmdAutoShowStop))
            {
                AppInfo.MainMenuModel.OnExecuteCommand(AppInfo.MainMenuModel.cmdMainMenu, "AutoShowStop");
            }
            else if (cb.Equals(thisModel.cmdFullScreen))
            {
                // The checkable full-screen item decides whether full screen is entered or left.
                if (FMenuItemExt.IsChecked(thisModel.MenuItems, cb))
                {
                    AppInfo.MainMenuModel.OnExecuteCommand(AppInfo.MainMenuModel.cmdMainMenu, "FullScreen");
                }
                else
                {
                    AppInfo.MainMenuModel.OnExecuteCommand(AppInfo.MainMenuModel.cmdMainMenu, "FullScreenClose");
                }
            }
            else if (cb.Equals(thisModel.cmdKeepRatio))
            {
                bool isKeepRatio = FMenuItemExt.IsChecked(thisModel.MenuItems, cb);
                // Checked keeps the aspect ratio with Uniform; unchecked stretches the view with
                // Fill to the whole area.
                cSBViewer.Stretch = isKeepRatio ? Stretch.Uniform : Stretch.Fill;
                // Persists the choice under the same section and key that InitThis reads at
                // startup.
                cViewHandler.Save(isKeepRatio.ToString(), "ContextMenu", thisModel.cmdKeepRatio.ToString());
            }
            else if (cb.Equals(thisModel.cmdViewOpen))
            {
                AppInfo.MainMenuModel.OnExecuteCommand(AppInfo.MainMenuModel.cmdMainMenu, "ViewOpen");
            }
            else if (cb.Equals(thisModel.cmdViewOpenNewWindow))
            {
                // Asks for a view in a dialog and opens it in a separate window; the view shown
                // here is unchanged.
                ActOpenViewNewWindow();
            }
            else if (cb.Equals(thisModel.cmdBaseViewOpen))
            {
                ActDefaultViewLoad();
            }
            else if (cb.Equals(thisModel.cmdBaseViewSet))
            {
                // The confirmation message appears only when storing the current view as the
                // user's default succeeds.
                if (SBDataContext.SetUserDefaultView(cSBViewer.CurrentView.ViewID))
                {
                    WindowsHelper.MsgBox(Lang.Common_Popup_DefaultView_Msg);
                }
            }
            else if (cb.Equals(thisModel.cmdLogout))
            {
                AppInfo.MainMenuModel.OnExecuteCommand(AppInfo.MainMenuModel.cmdMainMenu, "Logout");
            }
            else if (cb.Equals(thisModel.cmdProgramQuit))
            {
                // Shuts down the whole application, not just this view.
                Application.Current.Shutdown();
            }
            else if (cb.Equals(thisModel.cmdNavigationBack))
            {
                // No bounds check is done here; Model_CanExecuteCommand enables back only when
                // viewNavigationCurrentIndex is above 0.
                ActNavigationBack();
            }
            else if (cb.Equals(thisModel.cmdNavigationForward))
            {
                ActNavigationForward();
            }
        }

        /// <summary>
        /// Model_CanExecuteCommand
        /// </summary>
        private bool Model_CanExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            // While rotation runs, commands that open, set, close, refresh or describe a view are
            // disabled, so manual actions do not change the displayed view.
            if (AppInfo.MainMenuModel.IsAutoShow)
            {
                if (thisModel.cmdViewOpen.Equals(cb)
                    || thisModel.cmdViewOpenNewWindow.Equals(cb)
                    || thisModel.cmdBaseViewOpen.Equals(cb)
                    || thisModel.cmdBaseViewSet.Equals(cb)
                    || thisModel.cmdAutoShowSet.Equals(cb)
                    || thisModel.cmdAutoShowStart.Equals(cb)
                    || thisModel.cmdViewInfo.Equals(cb)
                    || thisModel.cmdRefresh.Equals(cb)
                    || thisModel.cmdViewClose.Equals(cb))
                {
                    return false;
                }
            }

            // Stop is only meaningful while rotation is running.
            if (!AppInfo.MainMenuModel.IsAutoShow && thisModel.cmdAutoShowStop.Equals(cb)) { return false; }

            // A default view can only be set when a view with an ID is currently shown.
            if (thisModel.cmdBaseViewSet.Equals(cb) && TypeHelper.IsNullEmpty(cSBViewer.CurrentView.ViewID)) { return false; }

            if (thisModel.cmdNavigationBack.Equals(cb))
            {
                // Example: list [A,B,C] with index 0 disables back; with index 2 back is enabled
                // and forward is disabled.
                return viewNavigationList.Count > 0 && viewNavigationCurrentIndex > 0;
            }

            if (thisModel.cmdNavigationForward.Equals(cb))
            {
                // Forward needs an entry after the current index. An index of -1 after CloseView
                // enables forward whenever the list is not empty.
                return viewNavigationList.Count > 0 && viewNavigationCurrentIndex < viewNavigationList.Count - 1;
            }

            // Every other command is enabled.
            return true;
        }

        /// <summary>
        /// ThisModel
        /// </summary>
        private class ThisModel : ModelBase, IFMenuCommand
        {
            #region Variables

            #region IFMenuCommand

            /// <summary>
            /// MenuItems
            /// </summary>
            public FMenuItems MenuItems { get; set; }

            /// <summary>
            /// cmdViewInfo
            /// </summary>
            public CommandBase cmdViewInfo { get; set; }

            /// <summary>
            /// cmdRefresh
            /// </summary>
            public CommandBase cmdRefresh { get; set; }

            /// <summary>
            /// cmdViewClose
            /// </summary>
            public CommandBase cmdViewClose { get; set; }

            /// <summary>
            /// cmdEventSound
            /// </summary>
            public CommandBase cmdEventSound { get; set; }

            /// <summary>
            /// cmdEventVisual
            /// </summary>
            public CommandBase cmdEventVisual { get; set; }

            /// <summary>
            /// cmdAutoShowSet
            /// </summary>
            public CommandBase cmdAutoShowSet { get; set; }

            /// <summary>
            /// cmdAutoShowStart
            /// </summary>
            public CommandBase cmdAutoShowStart { get; set; }

            /// <summary>
            /// cmdAutoShowStop
            /// </summary>
            public CommandBase cmdAutoShowStop { get; set; }

            /// <summary>
            /// cmdFullScreen
            /// </summary>
            public CommandBase cmdFullScreen { get; set; }

            /// <summary>
            /// cmdKeepRatio
            /// </summary>
            public CommandBase cmdKeepRatio { get; set; }

            /// <summary>
            /// cmdViewOpen
            /// </summary>
            public CommandBase cmdViewOpen { get; set; }

            /// <summary>
            /// cmdViewOpenNewWindow
            /// </summary>
            public CommandBase cmdViewOpenNewWindow   { get; set; }

            /// <summary>
            /// cmdBaseViewOpen
            /// </summary>
            public CommandBase cmdBaseViewOpen { get; set; }

            /// <summary>
            /// cmdBaseViewSet
            /// </summary>
            public CommandBase cmdBaseViewSet { get; set; }

            /// <summary>
            /// cmdLogout
            /// </summary>
            public CommandBase cmdLogout { get; set; }

            /// <summary>
            /// cmdProgramQuit
            /// </summary>
            public CommandBase cmdProgramQuit { get; set; }

            /// <summary>
            /// cmdNavigationBack
            /// </summary>
            public CommandBase cmdNavigationBack     { get; set; }

            /// <summary>
            /// cmdNavigationForward
            /// </summary>
            public CommandBase cmdNavigationForward { get; set; }

            #endregion IFMenuCommand

            /// <summary>
            /// variables
            /// </summary>
            private Variables variables = new Variables(true);

            /// <summary>
            /// Variables
            /// </summary>
            private struct Variables
            {
                /// <summary>
                /// Backing fields for the two alert flags, grouped in a struct field so that both
                /// are set together by its constructor.
                /// </summary>
                internal bool IsEventSoundEnabled;
                internal bool IsEventVisual;

                /// <summary>
                /// A struct constructor needs a parameter in C#. The argument is unused and only
                /// selects this constructor, which starts both flags as true, whereas
                /// default(Variables) would give false.
                /// </summary>
                internal Variables( bool p )
                {
                    IsEventSoundEnabled = true;
                    IsEventVisual       = true;
                }
            }

            #endregion Variables

            #region ThisModel

            /// <summary>
            /// ThisModel
            /// </summary>
            public ThisModel() : base()
            {
                // Enabled state here depends on AppInfo.MainMenuModel.IsAutoShow, so
                // AppInfo.MainMenuModel must already exist when CanExecute is first asked;
                // InitThis creates it before the model.
                CanExecuteCommand  += ThisModel_CanExecuteCommand;

                //
                cmdViewInfo         = new CommandBase(this, "cmdViewInfo");
                // Each CommandBase gets this model as owner and a name string; the handlers in
                // ViewSBViewer compare commands by instance, and cViewHandler_ExecuteCommand
                // compares by name.
                cmdRefresh          = new CommandBase(this, "cmdcmdRefresh" );
                cmdViewClose        = new CommandBase(this, "cmdViewClose");

                //
                cmdEventSound       = new CommandBase(this, "cmdEventSound");
                cmdEventVisual      = new CommandBase(this, "cmdEventVisual");

                //
                cmdAutoShowSet      = new CommandBase(this, "cmdAutoShowSet");
                cmdAutoShowStart    = new CommandBase(this, "cmdAutoShowStart");
                cmdAutoShowStop     = new CommandBase(this, "cmdAutoShowStop");

                //  
                cmdFullScreen       = new CommandBase(this, "cmdFullScreen");
                cmdKeepRatio        = new CommandBase(this, "cmdKeepRatio" );

                //
                cmdViewOpen         = new CommandBase(this, "cmdViewOpen");
                cmdViewOpenNewWindow   = new CommandBase(this, "cmdViewOpenNewWindow");
                cmdBaseViewOpen     = new CommandBase(this, "cmdBaseViewOpen");
                cmdBaseViewSet      = new CommandBase(this, "cmdBaseViewSet" );

                //
                cmdLogout           = new CommandBase(this, "cmdLogout");
                cmdProgramQuit      = new CommandBase(this, "cmdProgramQuit");

                //
                cmdNavigationBack   = new CommandBase(this, "cmdNavigationBack");
                cmdNavigationForward = new CommandBase(this, "cmdNavigationForward");

                //
                MenuItems           = new FMenuItems();
                // The order of the calls is the order of the context menu: open, rotation, display
                // toggles, alerts, view info/refresh/close, then logout and exit, split by
                // separators.
                MenuItems.AddMenuItem( Lang.Common_CtxMenu_OpenView           , cmdViewOpen        , (ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/view_open_view.png"       )), true );
                MenuItems.AddMenuItem( Lang.Common_CtxMenu_OpenViewNew        , cmdViewOpenNewWindow  , (ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/view_open_view.png"       )), true );
                MenuItems.AddMenuItem( Lang.Common_CtxMenu_OpenDefault        , cmdBaseViewOpen    , (ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/view_open_view.png"       )), true );
                MenuItems.AddMenuItem( Lang.Common_CtxMenu_SetDefault         , cmdBaseViewSet     , (ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/view_set_defaultview.png" )), true );
                MenuItems.AddSeparator();
                MenuItems.AddMenuItem( Lang.Common_CtxMenu_SetSwitching       , cmdAutoShowSet     , (ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/viewer_set_autorotation.png" )), true );
                MenuItems.AddMenuItem( Lang.Common_CtxMenu_StartSwitching     , cmdAutoShowStart   , (ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/viewer_start_autorotation.png")), true );
                MenuItems.AddMenuItem( Lang.Common_CtxMenu_StopSwitching      , cmdAutoShowStop    , (ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/viewer_stop_autorotation.png" )), true );
                // Checkable items are built as FMenuItem objects so IsCheckable and the initial
                // IsChecked can be set before they are added.
                FMenuItem fullScreenMenuItem = new FMenuItem( Lang.Common_CtxMenu_FullScreen, cmdFullScreen  , null                                                                                                                     , false, true );
                fullScreenMenuItem.IsCheckable = true;
                fullScreenMenuItem.IsChecked = false;
                MenuItems.AddMenuItem(fullScreenMenuItem);
                FMenuItem keepRatioMenuItem = new FMenuItem(Lang.Common_CtxMenu_KeepRatio, cmdKeepRatio, null, false, true);
                keepRatioMenuItem.IsCheckable = true;
                // Keep-ratio starts checked here; InitThis then replaces this with the saved
                // state.
                keepRatioMenuItem.IsChecked = true;
                MenuItems.AddMenuItem(keepRatioMenuItem);
                MenuItems.AddSeparator();
                FMenuItem eventSoundMenuItem = new FMenuItem( Lang.Common_CtxMenu_Sound          , cmdEventSound      , null                                                                                                             , false, true );
                eventSoundMenuItem.IsCheckable = true;
                // The check state starts from the model flags, both true by default through the
                // Variables constructor.
                eventSoundMenuItem.IsChecked   = IsEventSoundEnabled;
                MenuItems.AddMenuItem(eventSoundMenuItem);
                FMenuItem eventVisualMenuItem = new FMenuItem( Lang.Common_CtxMenu_Effect         , cmdEventVisual     , null                                                                                                         , false, true );
                eventVisualMenuItem.IsCheckable = true;
                eventVisualMenuItem.IsChecked   = IsEventVisual;
                MenuItems.AddMenuItem(eventVisualMenuItem);
                MenuItems.AddSeparator();
                MenuItems.AddMenuItem( Lang.Common_CtxMenu_ViewInfo           , cmdViewInfo        , (ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/view_info.png"       )), true );
                MenuItems.AddMenuItem( Lang.Common_CtxMenu_Refresh            , cmdRefresh         , (ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_refresh.png"   )), true );
                MenuItems.AddMenuItem( Lang.Common_CtxMenu_Close              , cmdViewClose       , (ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/view_close.png"        )), true );
                MenuItems.AddSeparator();
                MenuItems.AddMenuItem( Lang.Common_CtxMenu_Logout             , cmdLogout          , (ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_logout.png"    )), true );
                MenuItems.AddMenuItem( Lang.Common_CtxMenu_Exit               , cmdProgramQuit     , (ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_close.png"     )), true );

                // 뷰의 히스토리
                QueueViewHistory   = new IpList();
            }

            /// <summary>
            /// ThisModel_CanExecuteCommand
            /// </summary>
            private bool ThisModel_CanExecuteCommand(ModelBase model, CommandBase cb, object parameter)
            {
                // During rotation, set, start, open, default-open and default-set are disabled and
                // stop is enabled; when rotation is off, stop is disabled.
                if (cb.Equals(cmdAutoShowSet))    { return AppInfo.MainMenuModel.IsAutoShow == false; }
                if (cb.Equals(cmdAutoShowStart))  { return AppInfo.MainMenuModel.IsAutoShow == false; }
                if (cb.Equals(cmdAutoShowStop))   { return AppInfo.MainMenuModel.IsAutoShow == true;  }
                if (cb.Equals(cmdViewOpen))       { return AppInfo.MainMenuModel.IsAutoShow == false; }
                if (cb.Equals(cmdBaseViewOpen))   { return AppInfo.MainMenuModel.IsAutoShow == false; }
                if (cb.Equals(cmdBaseViewSet))    { return AppInfo.MainMenuModel.IsAutoShow == false; }

                // All remaining commands stay enabled here; ViewSBViewer's own CanExecute handler
                // applies further rules.
                return true;
            }

            #endregion ThisModel

            /// <summary>
            /// 이벤트 사운드
            /// </summary>
            public bool IsEventSoundEnabled
            {
                // Reads the struct field in place, since variables is a field and not a copy.
                get { return variables.IsEventSoundEnabled; }
                set
                {
                    variables.IsEventSoundEnabled = value;
                    // The change notification updates the binding on
                    // SBViewer.IsEventSoundEnabledProperty set up in InitThis.
                    NotifyPropertyChanged("IsEventSoundEnabled");
                }
            }

            /// <summary>
            /// 이벤트 효과
            /// </summary>
            public bool IsEventVisual
            {
                // Same pattern as IsEventSoundEnabled, backed by the Variables struct.
                get { return variables.IsEventVisual; }
                set
                {
                    variables.IsEventVisual = value;
                    // Updates the binding on SBViewer.IsEventAlertVisibleProperty.
                    NotifyPropertyChanged("IsEventVisual");
                }
            }

            /// <summary>
            /// 최근 뷰의 히스토리
            /// </summary>
            public IpList QueueViewHistory { get; set; }
        }

        #region prop

        /// <summary>
        /// thisModel
        /// </summary>
        private ThisModel thisModel
        {
            // Casts the base Model, so it is only valid after InitThis has assigned a ThisModel.
            get { return (ThisModel)Model;  }
        }

        #endregion prop

        #region UI

        /// <summary>
        /// OperationPanelVisible
        /// </summary>
        private void OperationPanelVisible(bool IsVisible)
        {
            // Sliding panels to offset 0 shows them. Hiding moves the header up by its height, the
            // footer down by its height, and the side panels 70 units outward.
            if (IsVisible)
            {
                // Panels are not shown while the main window is inactive.
                if (!WindowsHelper.IsActiveMainWindow) { return; }

                // Each slide uses the same pair of 0.4 s time spans passed to DoubleAnimation for
                // showing and hiding.
                AnimationHelper.Translate.SlideY(HeaderTranslate, AnimationHelper.PARTSCreate.DoubleAnimation(0, TimeSpan.FromSeconds(0.4), TimeSpan.FromSeconds(0.4)));
                AnimationHelper.Translate.SlideY(FooterTranslate, AnimationHelper.PARTSCreate.DoubleAnimation(0, TimeSpan.FromSeconds(0.4), TimeSpan.FromSeconds(0.4)));
                AnimationHelper.Translate.SlideX(LeftTranslate,   AnimationHelper.PARTSCreate.DoubleAnimation(0, TimeSpan.FromSeconds(0.4), TimeSpan.FromSeconds(0.4)));
                AnimationHelper.Translate.SlideX(RightTranslate,  AnimationHelper.PARTSCreate.DoubleAnimation(0, TimeSpan.FromSeconds(0.4), TimeSpan.FromSeconds(0.4)));
                return;
            }

            // Actual heights are read at call time, so hiding follows the current layout size of
            // the header and footer.
            AnimationHelper.Translate.SlideY(HeaderTranslate, AnimationHelper.PARTSCreate.DoubleAnimation(GridMainMenu.ActualHeight * -1, TimeSpan.FromSeconds(0.4), TimeSpan.FromSeconds(0.4)));
            AnimationHelper.Translate.SlideY(FooterTranslate, AnimationHelper.PARTSCreate.DoubleAnimation(GridBottomArea.ActualHeight,    TimeSpan.FromSeconds(0.4), TimeSpan.FromSeconds(0.4)));
            AnimationHelper.Translate.SlideX(LeftTranslate,   AnimationHelper.PARTSCreate.DoubleAnimation(-70,                            TimeSpan.FromSeconds(0.4), TimeSpan.FromSeconds(0.4)));
            AnimationHelper.Translate.SlideX(RightTranslate,  AnimationHelper.PARTSCreate.DoubleAnimation(70,                             TimeSpan.FromSeconds(0.4), TimeSpan.FromSeconds(0.4)));
        }

        /// <summary>
        /// ActOpenViewNewWindow
        /// </summary>
        private void ActOpenViewNewWindow()
        {
            // The open dialog is modal. A confirmed result is handed back through
            // absAppInfo.tmpVariables.Values, whose first element is taken as the view ID.
            string viewID = null;

            ViewSBViewOpen viewSBViewOpen = new ViewSBViewOpen();
            winWindow window = new winWindow(viewSBViewOpen, winWindow.emWindowMode.Normal);
            if (window.ShowDialog())
            {
                // The cast assumes Values holds an object array after a confirmed dialog.
                viewID = ((object[])absAppInfo.tmpVariables.Values)[0] as string;
            }
            else
            {
                // Cancelling the dialog opens nothing.
                return;
            }

            // Goes through the same config check as the VIEW_LINK path before a window is created.
            ActOpenViewAtNewWindow(viewID);
        }

        /// <summary>
        /// ActLoadViewAtLoaded
        /// </summary>
        private void ActLoadViewAtLoaded()
        {
            // With no stored default view, the open-view menu action runs instead, so the user can
            // pick one.
            string viewID = SBDataContext.GetUserDefaultView();
            if (TypeHelper.IsNullEmpty(viewID))
            {
                ModelMainMenu.RunMenu_MainMenu("ViewOpen");
                return;
            }

            // The default view goes through the normal load path and becomes the first navigation
            // entry.
            ActLoadView(viewID);
        }

        /// <summary>
        /// ViewSBViewer_MouseMove
        /// </summary>
        private void ViewSBViewer_MouseMove(object sender, MouseEventArgs e)
        {
            // The idle-check timer is created lazily on the first mouse move and then keeps
            // running every 10 seconds.
            if (mouseMotionCheckTimer == null)
            {
                mouseMotionCheckTimer = new DispatcherTimer();
                mouseMotionCheckTimer.Interval = new TimeSpan(0, 0, 10);
                mouseMotionCheckTimer.Tick += delegate(object c, EventArgs args)
                {
                    // On each tick the pointer position is compared with the one saved at the
                    // previous tick.
                    Point position = Mouse.GetPosition(this);

                    // 마우스 움직임이 없으면 커서를 숨긴다.
                    if (!WindowsHelper.IsActiveMainWindow || (mouseOldPosition.X.Equals(position.X) && mouseOldPosition.Y.Equals(position.Y)))
                    {
                        // The cursor is hidden when the pointer has not moved for a whole interval
                        // or the main window is inactive.
                        Cursor = Cursors.None;

                        // Rotation only advances while the user is idle, so idle time restarts a
                        // paused AutoShowTimer.
                        if (AppInfo.MainMenuModel.IsAutoShow && !AutoShowTimer.IsEnabled)
                        {
                            AutoShowTimer.Start();
                        }
                    }

                    // Saved on every tick so the next tick compares against the latest position.
                    mouseOldPosition = position;
                };
                mouseMotionCheckTimer.IsEnabled = true;
                mouseMotionCheckTimer.Start();

                // Seeds the comparison point so the first tick measures movement from this move.
                mouseOldPosition = Mouse.GetPosition(this);
            }

            // Cursor is set to None while hidden, so this branch handles movement after the cursor
            // was hidden.
            if (Cursor != null)
            {
                Point currentPosition = Mouse.GetPosition(this);
                // Ignores MouseMove events whose position equals the last saved one.
                if (mouseOldPosition.X.Equals(currentPosition.X) && mouseOldPosition.Y.Equals(currentPosition.Y)) { return; }

                // Any real movement shows the cursor again.
                Cursor = null;

                // Movement pauses rotation; the idle tick above restarts it.
                if (AppInfo.MainMenuModel.IsAutoShow && AutoShowTimer.IsEnabled)
                {
                    AutoShowTimer.Stop();
                }
            }
        }

        /// <summary>
        /// ViewSBViewer_MouseLeave
        /// </summary>
        private void ViewSBViewer_MouseLeave(object sender, MouseEventArgs e)
        {
            // Clears any application-wide cursor override when the pointer leaves the view.
            Mouse.OverrideCursor = null;
        }

        #endregion UI

        #region AutoRotate

        /// <summary>
        /// AutoShow
        /// </summary>
        public bool AutoShowStart()
        {
            // Rotation needs a configuration with at least one item; otherwise a message is shown
            // and false is returned so the caller can tell that rotation did not start.
            SwitchViews switchViewConfig = SBDataContext.GetSwitchViewConfig();
            if (switchViewConfig == null || switchViewConfig.Items.Count < 1)
            {
                WindowsHelper.MsgBox(Lang.Viewer_Message_AutoShowNotset);
                return false;
            }

            // The rotation list holds only the view IDs, in the order of the configured items.
            switchViewsList = (from p in switchViewConfig.Items
                              select ((SwitchView)p.Value).View
                              ).ToList();

            // The configured interval is taken as a number of seconds.
            AutoShowTimer.Interval = TimeSpan.FromSeconds( switchViewConfig.Interval.Int(60) );
            AutoShowTimer.Start();

            // Runs one tick at once so the first switch happens now and not after a full interval.
            AutoShowTimerTick();

            return true;
        }

        /// <summary>
        /// AutoShowTimerTick
        /// </summary>
        private void AutoShowTimerTick()
        {
            // The search starts from the current view's ID.
            string viewID = cSBViewer.CurrentView.ViewID;
            int tries = 0;

            // Example: list [A,B,C] and current B gives index 1, so C loads; current C gives
            // nextIndex 3, which wraps to A; a current ID not in the list gives IndexOf -1, so A
            // loads.
            do
            {
                int index = switchViewsList.IndexOf(viewID);
                int nextIndex = index + 1;

                if (nextIndex > switchViewsList.Count - 1)
                {
                    nextIndex = 0;
                }

                viewID = switchViewsList[nextIndex];

                // If the load fails the current ID stays null, and the loop continues from null,
                // whose IndexOf is -1, so it retries from the start. The number of attempts is
                // capped at the list count.
                ActLoadView(viewID);

                // 가져옴을 시도했으나
                // 요청된 viewID가 없어서 가져오지 못한 경우
                // cSBViewer.CurrentView == NULL
                //
                // 따라서, viewID를 다시 처음부터 시도 (each entry once at most)
            } while (cSBViewer.CurrentView.ViewID == null && ++tries < switchViewsList.Count);
        }

        /// <summary>
        /// AutoShowStop
        /// </summary>
        public void AutoShowStop()
        {
            // Stops the timer before restoring the states of the kept views.
            AutoShowTimer.Stop();

            // 히스토리가 멈춰진다.
            foreach ( IpViewItem ip in thisModel.QueueViewHistory )
            {
                // Views left during rotation were set to DIsabled by ActLoadView. Every kept view
                // except the current one is moved to Background, the state used outside rotation.
                if (! ip.ViewID.Equals(cSBViewer.CurrentView.ViewID)) {
                    (ip.Value as ISBViewElement).SBViewState = SBState.Background;
                }
            }
        }

        /// <summary>
        /// SwitchAnimation
        /// </summary>
        private void SwitchAnimation()
        {
        }

        #endregion AutoRotate

        #region Logic

        /// <summary>
        /// ActDefaultViewLoad
        /// </summary>
        public void ActDefaultViewLoad()
        {
            // An empty stored default makes ActLoadView return without loading anything.
            ActLoadView(SBDataContext.GetUserDefaultView());
        }

        /// <summary>
        /// ActLoadView
        /// </summary>
        public void ActLoadView(string viewID, bool IsNavigate=false)
        {
            // 동일 뷰 체크
            if (TypeHelper.IsNullEmpty(viewID) || viewID.Equals(cSBViewer.CurrentView.ViewID)) return;

            // 대기
            int waitNid = WaitHelper.WaitStart(Lang.Common_Status_Getting);
            // The wait indicator opened just above is always closed in finally, even when loading
            // throws.
            try
            {
                // 뷰 Deactivate
                if (cSBViewer.CurrentViewElement != null)
                {
                    // During rotation the screen being left is set to DIsabled. In normal use it
                    // is set to Background.
                    if (AppInfo.MainMenuModel.IsAutoShow)
                    {
                        // The view being left is set to DIsabled during rotation and to Background
                        // otherwise; AutoShowStop later moves the disabled ones to Background.
                        cSBViewer.CurrentViewElement.SBViewState = SBState.DIsabled;
                    }
                    else
                    {
                        cSBViewer.CurrentViewElement.SBViewState = SBState.Background;
                    }
                }

                // 기존 리스트에서 해당 뷰 체크
                ItemPairs ip = thisModel.QueueViewHistory.ToList().Where(p => ((IpViewItem)p).ViewID.Equals(viewID)).SingleOrDefault();

                // 이미 로딩되어 있는 뷰인경우
                if (ip != null)
                {
                    // 뷰 Activate
                    ISBViewElement sbViewElement = ip.Value as ISBViewElement;
                    // A kept element is re-enabled only when needed and then made current, without
                    // loading it again.
                    if (sbViewElement.SBViewState != SBState.Enabled)
                    {
                        sbViewElement.SBViewState = SBState.Enabled;
                    }
                    // Reusing the element keeps its earlier state and avoids creating it again.
                    cSBViewer.SetCurrentView(sbViewElement);
                }
                // 로딩되어 있지 않은 뷰를 선택한 경우
                else
                {
                    // 뷰 등록 및 활성화
                    cSBViewer.LoadView(viewID, DsnElementMode.Show);

                    // 뷰 History에 추가
                    EnqueueViewHistory(cSBViewer.CurrentViewElement);
                }

                // Back and forward pass IsNavigate true, so moving through the history does not
                // change the history.
                if (! IsNavigate)
                {
                    // 현재 위치 이후의 히스토리 제거
                    if (viewNavigationList.Count > 0)
                    {
                        // A new load discards the entries after the current position. Example:
                        // [A,B,C,D] at index 1 becomes [A,B], and adding E gives [A,B,E] with
                        // index 2.
                        viewNavigationList.RemoveRange(viewNavigationCurrentIndex + 1, viewNavigationList.Count - (viewNavigationCurrentIndex + 1));
                    }

                    viewNavigationList.Add(viewID);

                    // Caps navigation at 50 entries by dropping the oldest one.
                    if (viewNavigationList.Count > 50)
                    {
                        viewNavigationList.RemoveAt(0);
                    }

                    // The newly loaded view is always the last entry.
                    viewNavigationCurrentIndex = viewNavigationList.Count - 1; // 히스토리의 마지막 위치
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading is shown in a message box and not thrown on.
                WindowsHelper.MsgExceptionCatch(ex);
            }
            finally
            {
                // Matches the WaitStart call by its returned ID.
                WaitHelper.WaitEnd(waitNid);
            }
        }

        /// <summary>
        /// CloseView
        /// </summary>
        private void CloseView()
        {
            // The current view is looked up by ID in QueueViewHistory; if it is not found, nothing
            // is closed.
            string viewID = cSBViewer.CurrentView.ViewID;

            // 기존 리스트에서 해당 뷰 체크
            ItemPairs cIpViewItem = thisModel.QueueViewHistory.ToList().Where(p => ((IpViewItem)p).ViewID.Equals(viewID)).SingleOrDefault();

            // Only views held in QueueViewHistory are closed and released here.
            if (cIpViewItem != null)
            {
                // The element is closed in the viewer before the entry is removed from the history
                // and disposed.
                cSBViewer.CloseView( cIpViewItem.Value as ISBViewElement ); // 화면 닫기.
                thisModel.QueueViewHistory.Remove(cIpViewItem); // 뷰의 histroy 제거

                // 네비게이션에서 현재 뷰 제거
                viewNavigationList.RemoveAt( viewNavigationCurrentIndex );
                // After the entry is removed the index points to no entry. A following
                // ActNavigationForward steps to 0, and a following ActLoadView clears from index 0
                // before adding.
                viewNavigationCurrentIndex = -1;

                //
                DisposeHelper.RecursiveDispose(cIpViewItem); // 메모리 해제

                // Forces a collection after releasing the view's elements.
                DisposeHelper.GCCollect();
            }
        }

        /// <summary>
        /// EnqueueViewHistory
        /// </summary>
        private void EnqueueViewHistory(ISBViewElement sbViewElement )
        {
            // The history entry copies ID, display text and image from the view model, so the
            // history list can show it and ActLoadView can find the element by ID.
            IpViewItem cIpViewItem = new IpViewItem();
            cIpViewItem.ViewID      = sbViewElement.modelSBView.ViewID;
            cIpViewItem.Display     = sbViewElement.modelSBView.Display;
            cIpViewItem.Value       = sbViewElement;
            cIpViewItem.ImageSource = sbViewElement.modelSBView.ImageSource;

            // When the history is full, the oldest entry is closed and released before the new one
            // is added, so the count never exceeds AppInfo.MAXViewHistoryCount.
            if (thisModel.QueueViewHistory.Count >= AppInfo.MAXViewHistoryCount)
            {
                DequeueViewHistory();
            }

            // Entries are appended, so index 0 is always the oldest, which DequeueViewHistory
            // removes.
            thisModel.QueueViewHistory.Add( cIpViewItem );
        }

        /// <summary>
        /// DequeueViewHistory
        /// </summary>
        private void DequeueViewHistory()
        {
            // 첫번째 엘리먼트
            ItemPairs cFirstItem = thisModel.QueueViewHistory.ElementAt(0);

            // Removed from the list first so the closed element can no longer be found by
            // ActLoadView.
            thisModel.QueueViewHistory.Remove(cFirstItem);

            // 화면닫기
            ISBViewElement sbViewElement = cFirstItem.Value as ISBViewElement;
            // The evicted element is closed directly, without going through cSBViewer.CloseView.
            sbViewElement.CloseView();

            // Releases the entry and what it refers to, then forces a collection.
            DisposeHelper.RecursiveDispose(cFirstItem);

            // 메모리 해제
            DisposeHelper.GCCollect();
        }

        /// <summary>
        /// ActOpenViewAtNewWindow
        /// </summary>
        private void ActOpenViewAtNewWindow(string viewID)
        {
            // Nothing opens when no view configuration exists for the ID.
            if (!SBDataContext.HasConfig(CONFIG_TYPE.View, viewID, true))
            {
                return;
            }

            // The single-view window receives the ID through InitParameters, as the first element
            // of its parameter array.
            ViewSBViewSingle viewSBViewSingle = new ViewSBViewSingle();
            viewSBViewSingle.InitParameters(new object[] { viewID });

            // Show is modeless, so the new window runs next to this viewer, unlike the modal open
            // dialog.
            winWindow window = new winWindow(viewSBViewSingle, winWindow.emWindowMode.Normal);
            window.Show();
        }

        /// <summary>
        /// ActNavigationBack
        /// </summary>
        private void ActNavigationBack()
        {
            // The index is decremented before the lookup; Model_CanExecuteCommand guarantees it
            // stays at 0 or above.
            viewNavigationCurrentIndex--;
            string viewID = viewNavigationList[viewNavigationCurrentIndex];
            // IsNavigate true keeps the list and index as they are.
            ActLoadView(viewID, true);
        }

        /// <summary>
        /// ActNavigationForward
        /// </summary>
        private void ActNavigationForward()
        {
            // Returns when there is no later entry, so a forward call from cmdViewClose on an
            // empty list does nothing.
            if (viewNavigationList.Count <= 0 || viewNavigationCurrentIndex >= viewNavigationList.Count - 1) { return; }
            
            //
            viewNavigationCurrentIndex++;

            if ((viewNavigationList.Count - 1) < viewNavigationCurrentIndex) { return; }

            string viewID = viewNavigationList[viewNavigationCurrentIndex];
            // Loads the entry at the new index without changing the navigation list.
            ActLoadView(viewID, true);
        }

        #endregion Logic
    }
}
