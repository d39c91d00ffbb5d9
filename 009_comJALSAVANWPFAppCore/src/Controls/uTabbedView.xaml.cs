using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Collections.Generic;
using System.Linq;
using com.JALSAVAN.WPF.AppCore.Class;
using System.Collections.ObjectModel;
using System.Threading;

namespace com.JALSAVAN.WPF.AppCore.Controls
{
    /// <summary>
    /// Tap에 Border가 그려짐
    /// </summary>
    public class uTabbedView : TabControl
    {
        static uTabbedView()
        {
            // Lets the control pick up its own default style from the theme.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(uTabbedView), new FrameworkPropertyMetadata(typeof(uTabbedView)));
        }

        /// <summary>
        /// View의 Model을 Tab에 쌓기 위한 Context, itemsContent로 ViewItemModel의 ObservableCollection이 들어감
        /// </summary>
        public ObservableCollection<ViewItemModel> ViewItemModels { get; set; }

        /// <summary>
        /// 생성자, ViewItemModels가 Tab에 쌓이도록 설정함
        /// </summary>
        public uTabbedView()
        {
            ViewItemModels = new ObservableCollection<ViewItemModel>();
            // Tabs mirror this collection, so adding or removing a ViewItemModel adds or removes a
            // tab.
            this.ItemsSource = ViewItemModels;

            this.SelectionChanged += uTabbedView_SelectionChanged;
            this.KeyUp += uTabbedView_KeyUp;
        }

        /// <summary>
        /// View를 Tab에 추가함
        /// </summary>
        /// <param name="view">xxxView를 인자값으로 넘김</param>
        public void AddView(View view, string header = null)
        {
            ViewItemModel ViewItemModel = new ViewItemModel();
            // Falls back to the view's Title when no header is given.
            ViewItemModel.Header = header == null ? view.Title : header;
            // Content, IView and View all hold the same view object.
            ViewItemModel.Content = view;
            ViewItemModel.IView = view;
            ViewItemModel.View = view;
            ViewItemModel.ExecuteCommand += this.ViewItemModel_ExecuteCommand;

            ViewItemModels.Add(ViewItemModel);

            // Selection is deferred to Background priority so the new tab's container exists
            // before it is selected.
            Dispatcher.BeginInvoke(DispatcherPriority.Background,
                                   new ThreadStart(() =>
                                   {
                                       this.SelectedItem = ViewItemModel;
                                   }));
        }

        /// <summary>
        /// View를 Tab에서 제거함
        /// </summary>
        /// <param name="view">해당 View를 인자값으로 넘김</param>
        public void CloseView(View view)
        {
            ViewItemModel ViewItemModel = GetViewItemModel(view);

            if (ViewItemModel == null)
                return;

            RemoveView(ViewItemModel, true);
        }

        /// <summary>
        /// 해당 이름의 View를 Tab에서 제거함
        /// </summary>
        /// <param name="ViewName">제거할 View의 이름</param>
        public void CloseView(string ViewName)
        {
            ViewItemModel ViewItemModel = GetViewItemModel(ViewName);

            if (ViewItemModel == null)
                return;

            RemoveView(ViewItemModel, true);
        }

        /// <summary>
        /// 해당 이름의 View가 있는지 체크함
        /// </summary>
        /// <param name="ViewName">View의 이름</param>
        /// <param name="IsSelected">해당 View가 Tab에 있다면 Tab을 Focus할 것인지</param>
        /// <returns>true면 View가 존재하는 상태</returns>
        public bool HasView(string ViewName, bool IsSelected = true)
        {
            // GetViewItemModel returns null when the name matches no view or more than one, so
            // duplicates count as absent.
            bool bSearch = ((GetViewItemModel(ViewName) != null));

            if (IsSelected)
            {
                if (bSearch)
                    Dispatcher.BeginInvoke(DispatcherPriority.Background,
                       new ThreadStart(() =>
                       {
                           // Looks the view up again when the queued call runs, so a view closed
                           // in the meantime selects nothing.
                           this.SelectedItem = GetViewItemModel(ViewName);
                       }));
            }

            return bSearch;
        }

        public bool HasViewByHeader(string header, bool IsSelected = true)
        {
            // FirstOrDefault takes the first tab when two tabs share the header.
            ViewItemModel viewItem = ViewItemModels.FirstOrDefault(p => string.Equals(p.Header, header));

            bool bSearch = (viewItem != null);

            if (IsSelected)
            {
                if (bSearch)
                    Dispatcher.BeginInvoke(DispatcherPriority.Background,
                       new ThreadStart(() =>
                       {
                           this.SelectedItem = viewItem;
                       }));
            }

            return bSearch;
        }

        /// <summary>
        /// View이름으로 ViewItemModel 가져옴
        /// </summary>
        /// <param name="ViewName">View 이름</param>
        /// <returns>존재하지 않으면 NULL</returns>
        public ViewItemModel GetViewItemModel(string ViewName)
        {
            try
            {
                // Single throws on zero or several matches. Both cases, and any other failure
                // while reading IView, come back as null.
                return ViewItemModels.Single(p => p.IView.ViewName == ViewName);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// View으로 ViewItemModel 가져옴
        /// </summary>
        /// <param name="View">View 인수</param>
        /// <returns>존재하지 않으면 NULL</returns>
        public ViewItemModel GetViewItemModel(View view)
        {
            try
            {
                return ViewItemModels.Single(p => p.View == view);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 현재 View를 Tab에서 제거하고 창으로 만듬
        /// </summary>
        public void Flotiong()
        {
            ViewItemModel ViewItemModel = this.SelectedItem as ViewItemModel;

            if (ViewItemModel == null)
                return;

            // false keeps the view alive and skips CheckClose, since the view moves to a window
            // instead of closing.
            RemoveView(ViewItemModel, false);

            winWindow win = new winWindow(ViewItemModel.View, winWindow.emWindowMode.NoneTrans);

            win.Show();
        }

        /// <summary>
        /// View창을 찾아 Tab으로 만듬
        /// </summary>
        public void Doking()
        {
            // The most recently opened window is taken as the one to redock.
            Window win = Application.Current.Windows[Application.Current.Windows.Count - 1];

            if (win == absAppInfo.MainWindow)
                return;

            if (win is com.JALSAVAN.WPF.AppCore.Interface.IContentViewWindow)
            {
                View view = ((com.JALSAVAN.WPF.AppCore.Interface.IContentViewWindow)win).view;

                // An element can have only one logical parent, so the view is detached from the
                // window's panel before it becomes tab content.
                if (view.Parent is Panel)
                {
                    ((Panel)view.Parent).Children.Remove(view);
                }

                AddView(view);

                // The window is closed only after the view is back in a tab.
                win.Close();
            }
        }

        /// <summary>
        /// 모든 View제거
        /// </summary>
        public void CloseAll()
        {
            // ToArray takes a snapshot because RemoveView changes ViewItemModels. A view whose
            // CheckClose refuses stays open, and the loop continues.
            foreach (ViewItemModel ViewItemModel in ViewItemModels.ToArray())
            {
                RemoveView(ViewItemModel, true);
            }
        }

        /// <summary>
        /// 현재 뷰 제거
        /// </summary>
        public void CloseCurrentView()
        {
            ViewItemModel ViewItemModel = this.SelectedItem as ViewItemModel;

            if (ViewItemModel == null)
                return;

            CloseView(ViewItemModel.View);
        }

        /// <summary>
        /// View를 Tab에서 제거
        /// </summary>
        /// <param name="ViewItemModel"></param>
        /// <param name="dispose"></param>
        private bool RemoveView(ViewItemModel ViewItemModel, bool dispose)
        {
            if (dispose)
            {
                // The view can veto closing. The tab then stays and false is returned.
                if (!ViewItemModel.View.CheckClose())
                    return false;

                ViewItemModel.Dispose();
            }



            ViewItemModels.Remove(ViewItemModel);

            // A forced collection follows only a disposing close, never a move to a window.
            if (dispose)
                DisposeHelper.GCCollect();

            return true;
        }

        /// <summary>
        /// View를 Close할 때
        /// </summary>
        /// <param name="model"></param>
        /// <param name="cb"></param>
        /// <param name="parameter"></param>
        private void ViewItemModel_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            // Only the tab's close command is handled. Its name must match the one given in the
            // ViewItemModel constructor.
            if (cb.Name != "cmdClosed")
                return;

            // WPF Control이 Message를 다른 Control로 넘겨도 아래와 같이 넘겨온 쪽에서 받은 객체를 "잘"가공해서 넘기기만 하면.. 처리시 사용할때 유연하게 사용할 수 있음
            RemoveView(cb.Model as ViewItemModel, true);
        }

        /// <summary>
        /// Tab의 View를 Change했을 때
        /// </summary>
        private void uTabbedView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from selectors inside the views, such as list boxes.
            // Only this control's own tab changes count.
            if (e.OriginalSource != this)
                return;

            // Views leaving the selection get LostWorkView before the new one gets GotWorkView.
            foreach (ViewItemModel det in e.RemovedItems)
            {
                det.View.RaiseEvent(new RoutedEventArgs(View.LostWorkViewEvent));
            }

            ViewItemModel vm = (sender as uTabbedView).SelectedItem as ViewItemModel;
            if (vm == null)
                return;

            vm.View.RaiseEvent(new RoutedEventArgs(View.GotWorkViewEvent));
        }

        /// <summary>
        /// View의 단축키
        /// </summary>
        private void uTabbedView_KeyUp(object sender, KeyEventArgs e)
        {
            // Exact modifier match: Ctrl+W closes the current tab, but Ctrl+Shift+W does not. The
            // key comes up from whatever element inside the tab has focus.
            if (Keyboard.Modifiers.Equals(ModifierKeys.Control) &&
                e.Key.Equals(Key.W))
            {
                CloseCurrentView();
            }
        }

        /// <summary>
        /// Tab마다 Context로 들어가는 ViewItemModel
        /// </summary>
        public class ViewItemModel : ModelBase
        {
            /// <summary>
            /// Tab을 닫는 Command
            /// </summary>
            public CommandBase cmdClosed { get; set; }

            /// <summary>
            /// 생성자
            /// </summary>
            public ViewItemModel()
            {
                // The name "cmdClosed" is what ViewItemModel_ExecuteCommand checks for.
                cmdClosed = new CommandBase(this, "cmdClosed");
            }

            /// <summary>
            /// Terminate
            /// </summary>
            public override void Dispose()
            {
                base.Dispose();
            }

            struct Variables
            {
                internal bool IsChanged;
                internal string Header;
            }
            Variables variables;

            /// <summary>
            /// 수정상태를 나타냄
            /// </summary>
            public bool IsChanged
            {
                get { return variables.IsChanged; }
                // Raises the notification on every set, even when the value is unchanged.
                set
                {
                    variables.IsChanged = value;
                    NotifyPropertyChanged("IsChanged");
                }
            }

            /// <summary>
            /// Tab에 표시될 Header 이름
            /// </summary>
            public string Header
            {
                get { return variables.Header; }
                set
                {
                    variables.Header = value;
                    NotifyPropertyChanged("Header");
                }
            }

            /// <summary>
            /// Tab에 표시될 View객체
            /// </summary>
            public FrameworkElement Content { get; set; }

            /// <summary>
            /// Tab에 표시될 View객체, null RemoveView시에 참조 방지
            /// </summary>
            public com.JALSAVAN.WPF.AppCore.Interface.IView IView { get; set; }

            /// <summary>
            /// Tab에 표시될 View
            /// </summary>
            public View View { get; set; }
        }
    }
}
