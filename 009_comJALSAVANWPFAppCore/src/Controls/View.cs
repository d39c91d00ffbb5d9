/*
 * Base for workspace views that registers three bubbling routed events, of which only
 * PreviewDispose is raised here, and defers its own setup to the dispatcher. The constructor
 * creates a ViewHandler for itself and queues one callback at Loaded priority: it collects
 * controls, calls the InItLoaded handlers and sets IsLoaded. The end of the wait effect is queued
 * at the lower Background priority, so it follows that setup. A DataContext change goes into
 * ViewModel or Model by type, and Dispose raises PreviewDispose before tearing anything down.
 */
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Interface;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace com.JALSAVAN.WPF.AppCore.Controls
{
    /// <summary>
    /// 展示介面視元件
    /// 工作區View
    /// 使用 UserControl
    /// </summary>
    public class View : ViewBase, IView
    {
        public delegate void InItLoadedHandler(View view, ViewHandler cViewHandler);
        /// <summary>
        /// Private multicast delegate behind InItLoaded, invoked once from the Loaded-priority
        /// callback queued in the constructor.
        /// </summary>
        private InItLoadedHandler InItLoadedHandlerEvent;

        #region AttachedEvent
        /// <summary>
        /// 啟用工作區View事件
        /// </summary>
        public static readonly RoutedEvent GotWorkViewEvent = EventManager.RegisterRoutedEvent("GotWorkView", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(View));

        /// <summary>
        /// 啟用工作區View事件
        /// </summary>
        public event RoutedEventHandler GotWorkView
        {
            add { AddHandler(GotWorkViewEvent, value); }
            remove { RemoveHandler(GotWorkViewEvent, value); }
        }

        /// <summary>
        /// 準備關閉工作區View事件
        /// </summary>
        public static readonly RoutedEvent LostWorkViewEvent = EventManager.RegisterRoutedEvent("LostWorkView", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(View));
        /// <summary>
        /// 準備關閉工作區View事件
        /// </summary>
        public event RoutedEventHandler LostWorkView
        {
            add { AddHandler(LostWorkViewEvent, value); }
            remove { RemoveHandler(LostWorkViewEvent, value); }
        }

        /// <summary>
        /// 呈現釋放資源事件
        /// </summary>
        public static readonly RoutedEvent PreviewDisposeEvent = EventManager.RegisterRoutedEvent("PreviewDispose", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(View));
        /// <summary>
        /// 呈現釋放資源事件
        /// </summary>
        public event RoutedEventHandler PreviewDispose
        {
            add { AddHandler(PreviewDisposeEvent, value); }
            remove { RemoveHandler(PreviewDisposeEvent, value); }
        }
        #endregion

        /// <summary>
        /// Handlers must be attached before that queued callback runs; any added later are never
        /// called.
        /// </summary>
        public event InItLoadedHandler InItLoaded
        {
            add { InItLoadedHandlerEvent += value; }
            remove { InItLoadedHandlerEvent -= value; }
        }

        /// <summary>
        /// 初始化展示介面視元件
        /// </summary>
        public View()
        {
            // In the designer the constructor stops here, so no wait key, handler, ViewHandler or
            // queued work is created there.
            if (WindowsHelper.IsDesignMode) return;
            //系統等待效果-開始
            var waitKey = WaitHelper.WaitStart();
            //設定不嵌控制項
            this.IsTabStop = false;
            this.DataContextChanged += View_DataContextChanged;

            cViewHandler = new ViewHandler(this);

            // Loaded priority defers this until layout has run, so child controls exist when they
            // are collected and when InItLoaded handlers run.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, (ThreadStart)(() =>
            {
                // The tagged fields and buttons are collected first, so their commands work
                // even in views that never read them.
                var abControls = cViewHandler.cABControls;
                //若有引發初始化容器事件則啟動
                if (this.InItLoadedHandlerEvent != null)
                {
                    this.InItLoadedHandlerEvent(this, cViewHandler);
                }
                // Set only after every InItLoaded handler returns, so if a handler throws it stays
                // unset.
                cViewHandler.IsLoaded = true;
            }));

            //系統等待效果-結束
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, (ThreadStart)(() =>
            {
                // Background ranks below Loaded, so the wait effect ends only after the
                // initialisation callback above has run.
                WaitHelper.WaitEnd(waitKey);
            }));
        }

        /// <summary>
        /// A ViewModelBase is checked first; any other value, including null, leaves both ViewModel
        /// and Model as they were.
        /// </summary>
        private void View_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if(e.NewValue is ViewModelBase){
                this.ViewModel = (e.NewValue as ViewModelBase);
            }
            else if (e.NewValue is ModelBase)
            {
                this.Model = (e.NewValue as ModelBase);
            }
        }

        /// <summary>
        /// 宣告標題屬性
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(View), new UIPropertyMetadata(null));
        /// <summary>
        /// 取得或設定內容標題
        /// </summary>
        public string Title
        {
            set { this.SetValue(TitleProperty, value); }
            get { return (string)this.GetValue(TitleProperty); }
        }       

        /// <summary>
        /// Does nothing here; overrides receive whatever arguments the caller passes.
        /// </summary>
        public virtual void InitParameters(params object[] parameters)
        {
        }

        public override void Dispose()
        {
            // Raised before base.Dispose so handlers still see the view intact; being bubbling, it
            // also reaches ancestor elements.
            this.RaiseEvent(new RoutedEventArgs(PreviewDisposeEvent));
            base.Dispose();
            // Children are disposed last, after this view's own cleanup in base.Dispose.
            DisposeHelper.RecursiveDispose(this);
        }

        /// <summary>
        /// 開始關閉工作區View
        /// </summary>
        public virtual bool CheckClose()
        {
            // The base view always reports that it may close.
            return true;
        }
    }
}
