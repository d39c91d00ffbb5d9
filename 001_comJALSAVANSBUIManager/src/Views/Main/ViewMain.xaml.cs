/*
 * Builds the main shell view. At construction it publishes its tabbed area and wait indicator to
 * shared static holders, creates its view model around the status progress bar, and subscribes to
 * the application-wide event bus; Dispose unsubscribes it. When the view's init-loaded event
 * fires, it opens the start list view unless the license flag is set, first waiting for the main
 * window's Loaded event if needed. Bus events either update the status message on the UI thread or
 * run an image selector dialog and return the chosen path. Other views call in to attach per-view
 * toolbars, flash timed status text and toggle a server connection notice.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Threading;

using System.Windows.Interop;
using System.Runtime.InteropServices;   //SetForegroundWindow

using com.JALSAVAN.WPF.AppCore;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Interface;
using static com.JALSAVAN.WPF.AppCore.Class.slnEventManager;

using com.JALSAVAN.SB.Common;

using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.UI.Common.Class;

using com.JALSAVAN.SB.UI.Manager;
using com.JALSAVAN.SB.UI.Manager.Class;
using com.JALSAVAN.SB.UI.Manager.Models;
using com.JALSAVAN.SB.UI.Manager.ViewModels;
using com.JALSAVAN.SB.Biz;


namespace com.JALSAVAN.SB.UI.Manager.Views.Main
{
    /// <summary>
    /// ViewMain.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ViewMain : View
    {
        /// <summary>
        /// Casts the base ViewModel on each access, so it is only valid after InitThis has assigned
        /// a ViewModelMain.
        /// </summary>
        private ViewModelMain thisModel { get { return (ViewModelMain)ViewModel; } }

        public ViewMain()
        {
            InitializeComponent();
            InitThis();
            // Every constructed instance receives all bus events until Dispose removes the
            // handler; the removal matches by target and method, so a new delegate instance still
            // detaches it.
            slnEventManager.slnEvent.slnOnEvent += new slnEventManager.slnEventHandler(slnEvent_slnOnEvent);
        }

        public override void Dispose()
        {
            slnEventManager.slnEvent.slnOnEvent -= new slnEventManager.slnEventHandler(slnEvent_slnOnEvent);
            base.Dispose();
        }

        private void InitThis()
        {
            // Other code reaches the tab host and wait indicator through these statics, so they
            // are set before anything else can open a view.
            AppInfo.cTabbedView = this.cTabbedView;

            WaitHelper.WaitElement = this.cWait;

            ViewModelMain _vmodel = new ViewModelMain(this);
            ViewModel = _vmodel;
            _vmodel.viewUI = new ViewModelMain.ViewUI(cStatusProgressBar);

            // Start-up work is deferred to InItLoaded rather than run here, because the license
            // data and main window may not be ready yet.
            InItLoaded += new InItLoadedHandler(ViewMain_InItLoaded);            
        }

        void ViewMain_InItLoaded(View view, ViewHandler cViewHandler)
        {
            // 미 라이선스 인증일시 파일 메뉴 사용불가
            if (BackAppManager.GetInstance().LicenseData.LicenseError == LicenseData.LICENSE_ERROR.ProductkeyProblem ||
                BackAppManager.GetInstance().LicenseData.LicenseError == LicenseData.LICENSE_ERROR.Unkwon)
            {
                // Either of these two license errors sets IsLicense to true, which suppresses the
                // automatic start page below.
                AppInfo.ViewModelMain.modelMainMenu.IsLicense = true;
            }

            if (!AppInfo.ViewModelMain.modelMainMenu.IsLicense)
            {
                // If the main window has not loaded yet, opening the list view is postponed to its
                // Loaded event.
                if (!System.Windows.Application.Current.MainWindow.IsLoaded)
                {
                    System.Windows.Application.Current.MainWindow.Loaded += MainWindow_Loaded;
                    return;
                }
                // 시작 페이지 목록 화면 Load
                ModelMainMenu.RunMenu_View("ViewList");
            }
        }

        void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Detaches itself first so the start page opens only once, even if Loaded fires again.
            System.Windows.Application.Current.MainWindow.Loaded -= MainWindow_Loaded;
            // 시작 페이지 목록 화면 Load
            ModelMainMenu.RunMenu_View("ViewList");
        }

        ResultSet slnEvent_slnOnEvent(slnEventArgs args, params object[] param)
        {
            switch (args.EventKey)
            {
                case EventKeys.StatusChange:
                    #region [ StatusChange ]
                    {
                        object msg;

                        // The parameter is converted with Str before comparing; a repeated message
                        // returns null early and avoids a redundant UI dispatch.
                        msg = param[0].Str();

                        try
                        {
                            if (msg.Equals(thisModel.StatusMessage))
                            {
                                return null;
                            }

                            // Invoke blocks the calling thread until the UI thread has applied the
                            // message at Render priority; any exception here is swallowed, so a
                            // failed status update never reaches the event sender.
                            cStatusMessage.Dispatcher.Invoke(DispatcherPriority.Render, (ThreadStart)delegate
                            {
                                thisModel.StatusMessage = (string)msg;
                            });
                        }
                        catch
                        { }
                    }
                    #endregion
                    break;
                // Handled exactly like StatusChange: both keys write the same StatusMessage
                // property.
                case EventKeys.StatusMessage:
                    #region [ StatusMessage ]
                    {
                        object msg;

                        msg = param[0].Str();

                        try
                        {
                            if (msg.Equals(thisModel.StatusMessage))
                            {
                                return null;
                            }

                            cStatusMessage.Dispatcher.Invoke(DispatcherPriority.Render, (ThreadStart)delegate
                            {
                                thisModel.StatusMessage = (string)msg;
                            });
                        }
                        catch
                        { }
                    }
                    #endregion
                    break;
                default:
                    #region [ BrushPickerImagePathDialog ]
                    if (args.EventKeyName.Equals("BrushPickerImagePathDialog"))
                    {
                        // Expects param as (bool, object[] sender, argument); only the sender
                        // array is passed on, to the selector view.
                        bool isImage = (bool)param.ElementAt(0);

                        var sender = (object[])param.ElementAt(1);
                        var arg = param.ElementAt(2);
                        
                        var selectPath = new winWindow(PrjFactory.View(PrjFactory.emView.ViewImageSelector, sender), winWindow.emWindowMode.OkCancel);                        

                        if (selectPath.ShowDialog())
                        {
                            // On OK, the selected path is read as a string from the first element
                            // of the shared temporary variables, replacing the incoming argument.
                            arg = (absAppInfo.tmpVariables.Values as object[])[0] as string;

                            return new ResultSet(true, arg);
                        }
                    }
                    #endregion
                    break;
            }

            // Returned for unhandled keys, duplicate status text, and a cancelled dialog alike.
            return null;
        }

        public void SetBindingToolbar(View view, IFMenuCommand menuCommand)
        {
            ToolBar toolbar = FMenuItems.GetToolBar(menuCommand.MenuItems);
            // The name is derived from the owning view's hash code, e.g. "View_12345678", giving
            // each view's toolbar its own name.
            toolbar.Name = "View_" + view.GetHashCode().ToString();
            toolbar.Visibility = Visibility.Collapsed;

            ViewMain vm = AppInfo.ViewMain;

            // Toolbars are added to the shared AppInfo.ViewMain instance rather than this one, and
            // start collapsed until their view becomes the work view.
            vm.cToolBarSub.ToolBars.Add(toolbar);

            #region [ 화면:WorkView 설정/해제 ]
            view.GotWorkView += delegate(object iSender, RoutedEventArgs iArg)
            {
                toolbar.Visibility = Visibility.Visible;
            };

            view.LostWorkView += delegate(object iSender, RoutedEventArgs iArg)
            {
                toolbar.Visibility = Visibility.Collapsed;
            };
            #endregion

            #region [ 화면:Close ]
            // Removing the toolbar before the view is disposed keeps the sub toolbar tray from
            // accumulating toolbars of closed views.
            view.PreviewDispose += delegate(object iSender, RoutedEventArgs iArg)
            {
                vm.cToolBarSub.ToolBars.Remove(toolbar);
            };
            #endregion
        }

        public void ShowStatusMessage(string message, TimeSpan duration)
        {
            // A single discrete keyframe at time zero holds the message for the whole duration;
            // with FillBehavior.Stop the text then reverts to its bound value, so a 3-second
            // duration shows the message for 3 seconds.
            StringAnimationUsingKeyFrames animation = new StringAnimationUsingKeyFrames();
            animation.KeyFrames.Add(new DiscreteStringKeyFrame() { Value = message, KeyTime = TimeSpan.FromSeconds(0) });
            animation.Duration = duration;
            animation.FillBehavior = FillBehavior.Stop;
            cStatusMessage.BeginAnimation(TextBlock.TextProperty, animation);
        }

        public void ShowServerConnectionMessenger(string msg, bool isShow)
        {
            if (isShow)
            {
                cServerConnectionMessenger.Visibility = System.Windows.Visibility.Visible;
                // Content is only updated when shown; hiding keeps the last message.
                cServerConnectionMessenger.Content = msg;
            }
            else
            {
                cServerConnectionMessenger.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
    }
}
