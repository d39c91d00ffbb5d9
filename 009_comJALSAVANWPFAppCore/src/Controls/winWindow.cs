/*
 * Hosts a View in a top-level window that remembers its size, position and state per view in the
 * user config, under the window's type name and the view's ConfigName. The constructor reads those
 * settings, pulls the position back onto the virtual screen and applies a mode. NoneTrans swaps in
 * a borderless style with a header bar that drags and maximizes the window; OkCancel adds a footer
 * whose buttons route cmdOK or cmdCancel to the view's handler. Both mode changes are posted at
 * Loaded priority. Closing asks the view through CheckClose, Closed disposes the view, and
 * ShowDialog and DialogResult also clear the global wait state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Themes.Language;
using System.Data;
using System.ComponentModel;
using System.Threading;

using com.JALSAVAN.WPF.AppCore.Interface;

namespace com.JALSAVAN.WPF.AppCore.Controls
{
    /// <summary>
    /// Starts fully transparent and fades in over 0.2 seconds once loaded; Escape closes through
    /// the same Closing check as the close button.
    /// </summary>
    public class winWindow : Window, IContentViewWindow
    {
        public enum emWindowMode
        {
            Normal,
            NoneTrans,
            /// <summary>
            /// Dialog that returns: a view without buttons of its own gets an OK/Cancel footer
            /// raising cmdOK/cmdCancel through its ViewHandler.
            /// </summary>
            OkCancel
        }

        /// <summary>
        /// 일반적인 창 생성시
        /// </summary>
        /// <param name="view"></param>
        public winWindow(View view, emWindowMode windowMode = emWindowMode.Normal)
        {
            // 키값처리 관련
            this.view = view;
            this.Title = view.ViewName;
            this.Content = view;
            this.MinHeight = view.MinHeight;
            this.MinWidth = view.MinWidth;

            SnapsToDevicePixels = true;
            Opacity = 0;

            Icon = com.JALSAVAN.WPF.AppCore.Class.SystemHelper.GetApplicationIcon();
                
            Loaded += winWindow_Loaded;

            Closing += new CancelEventHandler(winWindow_Closing);
            Closed += new EventHandler(winWindow_Closed);

            KeyUp += new KeyEventHandler(winWindow_KeyUp);

            // 내부 화면은 이벤트를 처리하지 않음.
            if (absAppInfo.user.Config != null)
            {
                // The saving handlers are attached only when a config exists, so they can use it
                // without checking for null.
                this.SizeChanged += new SizeChangedEventHandler(winWindow_SizeChanged);
                this.LocationChanged += new EventHandler(winWindow_LocationChanged);
                this.StateChanged += new EventHandler(winWindow_StateChanged);
            }

            // Ownership is taken only from a main window that has already loaded.
            if (Application.Current.MainWindow != null && Application.Current.MainWindow.IsLoaded)
            {
                this.Owner = Application.Current.MainWindow;
            }

            #region 크기처리

            // 1. 고정사이즈 일 경우
            if (view.MinWidth > 0 && view.MinHeight > 0
                && view.MaxWidth > 0 && view.MaxHeight > 0
                && !Double.IsInfinity(view.MaxWidth) && !Double.IsInfinity(view.MaxHeight))
            {
                // All four limits positive and finite means a fixed size: the window cannot be
                // resized and sizes itself to the view, so saved sizes are ignored.
                ResizeMode = ResizeMode.NoResize;
                SizeToContent = SizeToContent.WidthAndHeight;
            }
            else
            {
                ResizeMode = ResizeMode.CanResize;
                if (absAppInfo.user.Config != null &&
                    absAppInfo.user.Config.ContainNode(SectionName, view.ConfigName, "WindowSize", "Width") == true )
                {
                    // Saved values are read as text and converted by Dbl; "0" is the default when
                    // an entry is missing.
                    Width = absAppInfo.user.Config.GetValue("0", SectionName, view.ConfigName, "WindowSize", "Width").Dbl();
                    Height = absAppInfo.user.Config.GetValue("0", SectionName, view.ConfigName, "WindowSize", "Height").Dbl();
                }
                else
                {
                    // With no saved size, each positive minimum becomes the initial size.
                    if (MinWidth > 0)
                    {
                        Width = MinWidth;
                    }
                    if (MinHeight > 0)
                    {
                        Height = MinHeight;
                    }
                }
            }
            #endregion

            #region 창 상태 처리
            // 창 상태 읽기
            if (absAppInfo.user.Config != null &&
                absAppInfo.user.Config.ContainNode(SectionName, view.ConfigName, "WindowState") == true)
            {
                // Enum.Parse throws if the saved text is not a WindowState name.
                WindowState = (WindowState)Enum.Parse(typeof(WindowState), absAppInfo.user.Config.GetValue(WindowState.Normal.ToString(), SectionName, view.ConfigName, "WindowState"));
            }
            else
            {
                WindowState = WindowState.Normal;
            }

            // 창 위치 읽기
            if (absAppInfo.user.Config != null &&
                absAppInfo.user.Config.ContainNode(SectionName, view.ConfigName, "WindowLocation", "Left") == true)
            {
                Left = absAppInfo.user.Config.GetValue("0", SectionName, view.ConfigName, "WindowLocation", "Left").Dbl();
                Top = absAppInfo.user.Config.GetValue("0", SectionName, view.ConfigName, "WindowLocation", "Top").Dbl();
            }
            else // 초기 데이터 없으면 중앙에서 오픈
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            // 만일 왼쪽이 가상 스크린 크기 이상이면 보정
            if (Left > SystemParameters.VirtualScreenWidth - 10)
            {
                // With a virtual screen 1920 wide, any Left above 1910 resets to 0; a negative
                // Left is kept.
                Left = 0;
            }

            // 만일 상단이 가상 스크린 크기 이상이면 보정
            if (Top > SystemParameters.VirtualScreenHeight - 10 ||
                Top < 0 )
            {
                // Unlike Left, a negative Top is also reset to 0.
                Top = 0;
            }

            // Applied after sizing, because NoneTrans reads ResizeMode to decide whether to add a
            // WindowResizer.
            Mode = windowMode;
            #endregion

            // 이벤트처리
            WindowsHelper.IsDialogWindowCheck(this);

        }

        /// <summary>
        /// Called from the Closed handler; besides disposing the view, it repeats the dialog check
        /// made in the constructor.
        /// </summary>
        public void Dispose()
        {
            // 이벤트처리
            WindowsHelper.IsDialogWindowCheck(this);

            // 뷰 종료
            view.Dispose();            
        }

        public View view { get; set; }

        /// <summary>
        /// Hides Window.Show, so this check runs only through a winWindow reference; a window shown
        /// in the taskbar is first detached from its owner.
        /// </summary>
        public void Show()
        {
            if (this.ShowInTaskbar == true)
            {
                this.Owner = null;
            }

            base.Show();
        }

        public bool ShowDialog()
        {
            // An owned modal dialog is kept out of the taskbar.
            if (this.Owner != null)
            {
                this.ShowInTaskbar = false;
            }

            try
            {
                return (bool)base.ShowDialog();
            }
            catch (Exception e)
            {
                // Exceptions from the modal loop are reported through MsgExceptionCatch and
                // returned as false.
                WindowsHelper.MsgExceptionCatch(e);
                return false;
            }
            finally
            {
                // Clears any wait state left behind by code that ran while the dialog was open.
                WaitHelper.Wait(false);
            }
        }


        /// <summary>
        /// NoneTrans makes the window borderless with a header; OkCancel adds the footer of a
        /// dialog. Setting Normal leaves the current style untouched.
        /// </summary>
        public emWindowMode Mode
        {
            set
            {
                if (value == emWindowMode.OkCancel)
                {
                    // Posted at Loaded priority, so the view's content exists before the footer
                    // searches it for buttons.
                    view.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, (ThreadStart)(() =>
                    {
                        AddFooter();
                    }));
                }
                else if (value == emWindowMode.NoneTrans)
                {
                    // WindowStyle를 None
                    this.WindowStyle = System.Windows.WindowStyle.None;
                    this.Style = Application.Current.Resources["WindowStyleNoneTrans"] as Style;

                    // Only a resizable window gets a WindowResizer; a fixed-size window stays
                    // fixed without a border.
                    if (ResizeMode == System.Windows.ResizeMode.CanResize)
                    {
                        // 확장 가능하도록 속성값 설정
                        new WindowResizer(this);
                    }                    

                    // 타이틀바 및 창 닫기버튼 제공                    
                    view.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, (ThreadStart)(() =>
                    {
                        // A view with its own header reuses it; a header in Normal mode is raised
                        // to Close, so the borderless window still has a close button.
                        if (view.cViewHandler != null &&
                            view.cViewHandler.cViewHeader != null)
                        {
                            if (view.cViewHandler.cViewHeader.Mode == uViewHeader.emMode.Normal)
                            {
                                view.cViewHandler.cViewHeader.Mode = uViewHeader.emMode.Close;
                            }

                            view.cViewHandler.cViewHeader.SetWindow(this);
                            view.cViewHandler.cViewHeader.MouseLeftButtonDown += new MouseButtonEventHandler(cViewHeader_MouseLeftButtonDown);
                        }
                        else 
                        {
                            // Otherwise the window content is replaced by a two-row grid, with an
                            // auto-height header above the view in the star row.
                            uViewHeader cViewHeader = new uViewHeader();
                            Grid gCover = new Grid();

                            // 빠른 로드를 위한 작업
                            gCover.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                            gCover.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

                            Content = gCover;                        

                            gCover.Children.Add(cViewHeader);
                            gCover.Children.Add(view);

                            Grid.SetRow(cViewHeader, 0);
                            Grid.SetRow(view, 1);

                            cViewHeader.Mode = uViewHeader.emMode.Close;
                            cViewHeader.Title = view.Title;
                            cViewHeader.SetWindow(this);
                            cViewHeader.MouseLeftButtonDown += new MouseButtonEventHandler(cViewHeader_MouseLeftButtonDown);
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// Puts an OK/Cancel footer under a view that has no buttons of its own. The buttons
        /// raise cmdOK/cmdCancel on the view's handler; a view that handles no command is simply
        /// closed with the matching result.
        /// </summary>
        private void AddFooter()
        {
            // Any ButtonBase anywhere in the view's logical tree, check boxes and radio buttons
            // included, suppresses the footer.
            if (HasButton(view)) return;

            uViewFooter footer = new uViewFooter() { Mode = uViewFooter.emMode.OkCancel, ButtonState = uViewFooter.emButton.OKCancel };
            footer.ButtonClick += (button) =>
            {
                bool isOK = button == uViewFooter.emButton.OK;
                footer.ButtonState = uViewFooter.emButton.OKCancel;
                // The command only carries a name, and its execute action does nothing; the effect
                // comes from the handler.
                CommandBase cb = new CommandBase(isOK ? "cmdOK" : "cmdCancel", (c, p) => { }, (c, p) => true);
                // With no handler, or when OnExecuteCommand returns false, the dialog closes with
                // true for OK and false for Cancel.
                if (view.cViewHandler == null || !view.cViewHandler.OnExecuteCommand(view.Model, cb, null))
                {
                    WindowsHelper.DialogResult(this, isOK);
                }
            };

            Grid gCover = new Grid();
            gCover.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            gCover.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            // The view moves into the star row, and the footer goes into the auto row at the
            // bottom.
            Content = gCover;
            gCover.Children.Add(view);
            gCover.Children.Add(footer);
            Grid.SetRow(footer, 1);
        }

        /// <summary>
        /// Depth-first search over the logical tree; children that are not DependencyObjects, such
        /// as strings, are skipped.
        /// </summary>
        private static bool HasButton(DependencyObject parent)
        {
            foreach (object child in LogicalTreeHelper.GetChildren(parent))
            {
                if (child is System.Windows.Controls.Primitives.ButtonBase) return true;
                if (child is DependencyObject && HasButton((DependencyObject)child)) return true;
            }
            return false;
        }

        public string SectionName
        {
            get
            {
                // The config section is the runtime type name, so each subclass keeps its settings
                // apart.
                return this.GetType().Name;
            }
        }

        public bool DialogResult
        {
            set
            {
                WaitHelper.Wait(false);
                
                // While a modal loop runs on this thread, setting base DialogResult ends
                // ShowDialog; otherwise the window is simply closed.
                if (System.Windows.Interop.ComponentDispatcher.IsThreadModal == true)
                {
                    base.DialogResult = value;
                }
                else
                {
                    this.Close();
                }
            }
        }

        #region Event
        void winWindow_Loaded(object sender, RoutedEventArgs e)
        {

            // The fade starts at Loaded priority, after this handler has returned.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new ThreadStart(() =>
            {
                var daOpacity = AnimationHelper.PARTSCreate.DoubleAnimation(0, 1, TimeSpan.FromSeconds(0.2));
                daOpacity.EasingFunction = null;
	           	this.BeginAnimation(Window.OpacityProperty, daOpacity);
            }));


            this.Focus();
            // Moves focus from the window to the next focusable element inside it.
            this.MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.Next));
        }

        void winWindow_Closing(object sender, CancelEventArgs e)
        {
            if (view != null && !view.CheckClose())
            {
                // The window stays open when the view's CheckClose returns false.
                e.Cancel = true;
            }
        }

        void winWindow_Closed(object sender, EventArgs e)
        {
            Dispose();
        }

        void winWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Only Normal-state geometry is saved, so maximizing does not overwrite the restored
            // size.
            if (this.IsLoaded == true && WindowState == WindowState.Normal)
            {	
                absAppInfo.user.Config.SaveValue(Width.ToString(), SectionName, view.ConfigName, "WindowSize", "Width");
                absAppInfo.user.Config.SaveValue(Height.ToString(), SectionName, view.ConfigName, "WindowSize", "Height");
            }
        }

        void winWindow_LocationChanged(object sender, EventArgs e)
        {
            if (this.IsLoaded == true && WindowState == WindowState.Normal)
            {
                absAppInfo.user.Config.SaveValue(Left.ToString(), SectionName, view.ConfigName, "WindowLocation", "Left");
                absAppInfo.user.Config.SaveValue(Top.ToString(), SectionName, view.ConfigName, "WindowLocation", "Top");
            }
        }

        void winWindow_StateChanged(object sender, EventArgs e)
        {
            // Minimized is never saved, so a window does not reopen minimized.
            if (this.IsLoaded == true && WindowState != WindowState.Minimized)
            {
                absAppInfo.user.Config.SaveValue(WindowState.ToString(), SectionName, view.ConfigName, "WindowState");
            }
        }

        void winWindow_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        void cViewHeader_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {               
                // A double-click toggles maximize and skips dragging.
                this.WindowState = WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
                return;
            }

            try
            {
                // DragMove throws when the left button is no longer down; that case is ignored.
                DragMove();
            }
            catch
            {
                
            }
        }


        #endregion
    }
}
