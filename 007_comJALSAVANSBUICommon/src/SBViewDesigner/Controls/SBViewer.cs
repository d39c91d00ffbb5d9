/*
 * Hosts one designer view element at a time inside a templated, zoomable area and plays alert
 * sounds for it. LoadView builds a canvas from a view ID, and SetCurrentView swaps it in. The
 * per-view alert list and default sound path are cleared, then refilled from the new element, and
 * the content swap, ViewChanged notification and closing of the old element run later on the
 * dispatcher, in that order. Template parts and the media element are set up in the first Loaded
 * event, which must come before a view is shown because the swap uses the transition control. A
 * 10-second timer cycles through the current alerts and plays one sound file at a time.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.TransitionalEffect;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls.WpfPropertyGrid;
using System;
using System.Windows.Threading;
using com.JALSAVAN.SB.UI.Common.Model;
using System.Linq;
using System.Collections.Generic;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements;
using System.Windows.Data;
using System.Collections.ObjectModel;
using System.Reflection;
namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Controls
{
	/// <summary>
	/// SBViewer 的摘要说明。
	///
	/// 对于本宫自定义控件，执行步骤 1a 或 1b 然后执行步骤 2 以在 XAML 文件中使用此
	/// 自定义控件。
	///
	/// 步骤 1a) 在当前项目中存在的 XAML 文件中使用该自定义控件。
	///
	///     XAML 标记:
	///
	///         < class:com.JALSAVAN.SB.UI.SBViewer  />
	///
	/// 步骤 1b) 在其他项目中存在的 XAML 文件中使用该自定义控件。
	///
	///     XAML 标记:
	///
	///         < class:com.JALSAVAN.SB.UI.SBViewer  />
	///
	/// 步骤 2) 继续操作并生成项目。
	/// 
	/// </summary>
	public class SBViewer : Control, IDisposable
	{
        static SBViewer()
        {
            // Points the default style key at this type so the theme style for SBViewer supplies
            // the template that holds the named parts looked up in SBViewer_Loaded.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SBViewer),
                 new FrameworkPropertyMetadata(typeof(SBViewer)));
        }

        #region ViewChangedHandler

        public delegate void ViewChangedHandler(SBViewer sbViewer, ModelSBView CurrentView, ISBViewElement CurrentViewElement);

        private ViewChangedHandler ViewChangedEvent;
        /// <summary>
        /// Custom accessors update the handler field with a compare-exchange loop, so no lock is
        /// taken. If another thread changes the field between the read and the exchange, the
        /// exchange returns a different delegate and the combine or remove is retried on the new
        /// value.
        /// </summary>
        public event ViewChangedHandler ViewChanged
        {
            add
            {
                ViewChangedHandler oldDelegate;
                ViewChangedHandler newDelegate = this.ViewChangedEvent;
                do
                {
                    oldDelegate = newDelegate;
                    ViewChangedHandler updated = (ViewChangedHandler)Delegate.Combine(oldDelegate, value);
                    newDelegate = System.Threading.Interlocked.CompareExchange<ViewChangedHandler>(ref ViewChangedEvent, updated, oldDelegate);
                } while (newDelegate != oldDelegate);
            }
            remove
            {
                ViewChangedHandler oldDelegate;
                ViewChangedHandler newDelegate = this.ViewChangedEvent;
                do
                {
                    oldDelegate = newDelegate;
                    ViewChangedHandler updated = (ViewChangedHandler)Delegate.Remove(oldDelegate, value);
                    newDelegate = System.Threading.Interlocked.CompareExchange<ViewChangedHandler>(ref ViewChangedEvent, updated, oldDelegate);
                } while (newDelegate != oldDelegate);
            }
        }

        #endregion ViewChangedHandler

        private const string NAME_PART_ScrollViewer = "PART_ScrollViewer";
        private const string NAME_PART_Viewbox = "PART_Viewbox";

        private const string NAME_PART_SBView = "PART_SBView";

        private ScrollViewer PART_ScrollViewer;
        private Viewbox PART_Viewbox;
        private TransitionControl PART_SBViewT;
        private ScaleTransform cScaleTransform;

        public bool IsEventSoundEnabled
        {
            get { return (bool)GetValue(IsEventSoundEnabledProperty); }
            set { SetValue(IsEventSoundEnabledProperty, value); }
        }

        /// <summary>
        /// Defaults to true. It is bound to the media element's IsEnabled, and NextPlayAlertMedia
        /// returns at once while that is false, so setting it to false stops any new alert sound
        /// from starting.
        /// </summary>
        public static readonly DependencyProperty IsEventSoundEnabledProperty =
            DependencyProperty.Register("IsEventSoundEnabled", typeof(bool), typeof(SBViewer), new PropertyMetadata(true));

        public bool IsEventAlertVisible
        {
            get { return (bool)GetValue(IsEventAlertVisibleProperty); }
            set { SetValue(IsEventAlertVisibleProperty, value); }
        }

        /// <summary>
        /// Defaults to true. SetBindingEventAlertVisible binds every SBBaseControl in the shown
        /// view to it, so one change here shows or hides alerts on all of them.
        /// </summary>
        public static readonly DependencyProperty IsEventAlertVisibleProperty =
            DependencyProperty.Register("IsEventAlertVisible", typeof(bool), typeof(SBViewer), new PropertyMetadata(true));

        public Stretch Stretch
        {
            get { return (Stretch)GetValue(StretchProperty); }
            set { SetValue(StretchProperty, value); }
        }

        public static readonly DependencyProperty StretchProperty =
            DependencyProperty.Register("Stretch", typeof(Stretch), typeof(SBViewer), new PropertyMetadata(Stretch.Uniform));

        public SBViewer()
        {
            // CurrentView exists from the start so LoadView can compare ViewID before any view has
            // been loaded. The media element is only created here and is configured later in
            // InitEventMediaElement.
            CurrentView = new ModelSBView();
            EventMediaElement = new System.Windows.Controls.MediaElement();
            Loaded += new RoutedEventHandler(SBViewer_Loaded);
        }

        public void Dispose()
        {
            // The current view is closed first, while CurrentView is still set, because
            // CurrentViewClose and CloseView both call CurrentView.InitData.
            CurrentViewClose();

            CurrentView.Dispose();
            CurrentView = null;

            if (EventMediaTimeTick != null)
            {
                EventMediaTimeTick.Stop();
                EventMediaTimeTick = null;
            }

            if (EventMediaElement != null)
            {
                EventMediaElement.Stop();
                EventMediaElement = null;
            }

            if (mediaPlayTimer != null)
            {
                mediaPlayTimer.Stop();
            }

            if (IsPlaying)
            {
                // Writes the backing field directly because EventMediaElement is already null by
                // now, and the IsPlaying setter calls Play or Stop on it.
                _IsPlaying = false;
            }

            DisposeHelper.RecursiveDispose(this);
        }

        private void SBViewer_Loaded(object sender, RoutedEventArgs e)
        {
            // The handler unsubscribes itself, so the part lookup and media setup run only on the
            // first Loaded event even if the control is loaded again.
            Loaded -= new RoutedEventHandler(SBViewer_Loaded);

            if (Template == null)
            {
                Template.LoadContent();
            }

            if (PART_ScrollViewer == null)
            {
                PART_ScrollViewer = Template.FindName(NAME_PART_ScrollViewer, this) as ScrollViewer;
            }

            if (PART_Viewbox == null)
            {
                PART_Viewbox = Template.FindName(NAME_PART_Viewbox, this) as Viewbox;
            }

            if (PART_SBViewT == null)
            {
                PART_SBViewT = Template.FindName(NAME_PART_SBView, this) as TransitionControl;
            }

            if (cScaleTransform == null)
            {
                cScaleTransform = Template.FindName("cScaleTransform", this) as ScaleTransform;
            }

            // The transition effect is switched off, so new content set by CurrentViewChange shows
            // without an animated transition.
            PART_SBViewT.IsTransitionEnabled = false;

            // The scale transform found in the template is handed to the Viewbox zoom helper.
            PART_Viewbox.Zoomable(cScaleTransform, 0.05, 0.02);

            InitEventMediaElement();
        }

        private void PART_SBViewT_TransitionEnded(TransitionControl transitionControl)
        {
        }

        #region Current View

        public ModelSBView CurrentView
        {
            get;
            set;
        }

        public ISBViewElement CurrentViewElement
        {
            get;
            set;
        }

        #endregion

        #region Current View SBAlert

        ObservableCollection<SBAlert> SBAlertCollection
        {
            get;
            set;
        }

        #endregion

        #region Current View EventMedia

        private string BaseEventSoundFilePath
        {
            get;
            set;
        }

        /// <summary>
        /// When true, the element that was shown before a switch is closed once the new one is
        /// displayed. When false, the viewer leaves the old element open.
        /// </summary>
        public bool IsPreviousViewClose = true;

        #endregion

        public void LoadView(string viewID, DsnElementMode mode)
        {
            // An empty ID is ignored, and so is the ID already shown, so asking for the same view
            // again does not rebuild it.
            if (TypeHelper.IsNullEmpty(viewID) || viewID.Equals(CurrentView.ViewID))
            {
                return;
            }

            SBViewerCanvas cView = new SBViewerCanvas();
            cView.LoadView(viewID, mode);

            SetCurrentView(cView);
        }

        public void SetCurrentView(ISBViewElement sbViewElement)
        {
            if (sbViewElement == null)
            {
                return;
            }

            // The alert list and sound path are cleared before the switch. Timer ticks that run
            // before the new element's values are copied in therefore find no alerts and play
            // nothing.
            CurrentViewInfoClear();

            CurrentViewChange(sbViewElement);

            ((FrameworkElement)sbViewElement).DispatcherBeginInvoke(DispatcherPriority.Normal, () => SetBindingEventAlertVisible(sbViewElement.GetElements()));
        }

        #region CurrentView 设置具体细节

        private void CurrentViewChange(ISBViewElement newSBViewElement)
        {
            // The outgoing element is captured before CurrentViewElement is overwritten, so the
            // queued callback can still close it later.
            ISBViewElement oldSBViewElement = CurrentViewElement;

            CurrentView.SetConfig(newSBViewElement.modelSBView.ViewConfig);
            CurrentViewElement = newSBViewElement;
            SBAlertCollection = newSBViewElement.SBAlertCollection;
            BaseEventSoundFilePath = TypeHelper.c.Str(newSBViewElement.modelSBView.ViewConfig.Properties.Get("EventSound"));
            // A configured value of "None" means there is no default sound. It becomes null, so
            // only alerts with their own SoundFilePath are played.
            if ("None".Equals(BaseEventSoundFilePath))
            {
                BaseEventSoundFilePath = null;
            }

            // The content is assigned inside queued dispatcher callbacks, first at Loaded priority
            // and then in a further step at ContextIdle. The ViewChanged event and the closing of
            // the old element are queued after that at Background. Because CloseView only clears
            // Content when it still shows the element being closed, closing the old element after
            // the new content is set leaves the new view on screen.
            PART_SBViewT.DispatcherBeginInvoke(DispatcherPriority.Loaded, () => 
            {
                try
                {
                    DispatcherPriority dispatcherPriority = DispatcherPriority.ContextIdle;
                    dispatcherPriority.DispatcherBeginInvoke(() =>
                    {
                        PART_SBViewT.Content = newSBViewElement;

                        //用 DispatcherPriority.Loaded 时 SBStockView 需要调整表格独立滚动，否则直接 DispatcherPriority.Normal 就可以
                        PART_SBViewT.DispatcherBeginInvoke(DispatcherPriority.Background, () => 
                        {
                            if (ViewChangedEvent != null)
                            {
                                ViewChangedEvent(this, CurrentView, CurrentViewElement);
                            }

                            // On the first load the old element is null. CloseView then skips the
                            // info reset, because null is not the current element, and returns.
                            if (IsPreviousViewClose)
                            {
                                CloseView(oldSBViewElement);
                            }
                        });
                    });
                }
                catch (Exception ex)
                {
                    WindowsHelper.MsgExceptionCatch(ex);
                }
            });
        }

        private void CurrentViewInfoClear()
        {
            SBAlertCollection = null;
            BaseEventSoundFilePath = null;

            CurrentView.InitData();
        }

        public void CurrentViewClose()
        {
            // CloseView also clears Content when the transition control still shows the current
            // element, which leaves the viewer blank.
            CurrentView.InitData();
            CloseView(CurrentViewElement);
        }

        /// <summary>
        /// Each SBBaseControl gets its IsAlertVisible bound to this viewer's IsEventAlertVisible.
        /// Recursion into child elements happens only for controls that are both SBBaseControl and
        /// IDsnPanel, so children of panels that are not SBBaseControl are not reached.
        /// </summary>
        private void SetBindingEventAlertVisible(IEnumerable<UIElement> elements)
        {
            foreach (UIElement element in elements)
            {
                if (element is SBBaseControl)
                {
                    ((SBBaseControl)element).SetBinding(SBBaseControl.IsAlertVisibleProperty, new Binding("IsEventAlertVisible") { Source = this });
                    if (element is IDsnPanel)
                    {
                        SetBindingEventAlertVisible(((IDsnPanel)element).GetAllElements());
                    }
                }
            }
        }

        /// <summary>
        /// This clears the alert list and the sound path only when the element is the current one,
        /// even when that element is null. Content is
        /// cleared only when it still shows this element, so closing an old view leaves the new one
        /// in place.
        /// </summary>
        public void CloseView(ISBViewElement sbViewElement)
        {
            if (sbViewElement == CurrentViewElement)
            {
                CurrentViewInfoClear();
            }

            if (sbViewElement == null)
            {
                return;
            }

            sbViewElement.CloseView();

            if (PART_SBViewT.Content == sbViewElement)
            {
                PART_SBViewT.Content = null;
            }
        }

        #endregion CurrentView 设置具体细节

        #region EventMedia Control

        private System.Windows.Controls.MediaElement EventMediaElement
        {
            get;
            set;
        }

        private DispatcherTimer EventMediaTimeTick
        {
            get;
            set;
        }

        private void InitEventMediaElement()
        {
            // IsEnabled follows IsEventSoundEnabled. With both behaviours set to Manual, playback
            // starts and stops only through the explicit Play and Stop calls in the IsPlaying
            // setter.
            EventMediaElement.SetBinding(System.Windows.Controls.MediaElement.IsEnabledProperty, new Binding() { Source = this, Path = new PropertyPath(SBViewer.IsEventSoundEnabledProperty) });
            EventMediaElement.LoadedBehavior = MediaState.Manual;
            EventMediaElement.UnloadedBehavior = MediaState.Manual;
            EventMediaElement.MediaEnded += (s, e) =>
            {
                // The one-shot 5-second timer is created once and then reused. Its tick clears
                // IsPlaying, moves on to the next alert and stops itself, so after each sound ends
                // there is a 5-second gap before the next one.
                if (mediaPlayTimer == null)
                {
                    mediaPlayTimer = new DispatcherTimer();
                    mediaPlayTimer.Tick += (o, a) =>
                    {
                        IsPlaying = false;
                        NextPlayAlertMedia();
                        mediaPlayTimer.Stop();
                    };
                }
                mediaPlayTimer.Interval = TimeSpan.FromSeconds(5);
                mediaPlayTimer.Start();
            };
            EventMediaElement.MediaFailed += (s, e) =>
            {
                // A failed file only clears IsPlaying, and the 10-second tick then moves on to the
                // next alert.
                IsPlaying = false;
            };
            EventMediaTimeTick = new DispatcherTimer();
            EventMediaTimeTick.Interval = TimeSpan.FromSeconds(10);
            // Every 10 seconds the next alert is tried. NextPlayAlertMedia returns while IsPlaying
            // is true, so at most one sound plays at a time.
            EventMediaTimeTick.Tick += (s, e) => NextPlayAlertMedia();
            EventMediaTimeTick.Start();
        }

        bool _IsPlaying;
        /// <summary>
        /// The setter keeps the flag and the player in step. True calls Play and false calls Stop.
        /// If either call throws, Stop is called as a fallback while the flag keeps the value that
        /// was requested.
        /// </summary>
        private bool IsPlaying
        {
            get { return _IsPlaying; }
            set
            {
                _IsPlaying = value;
                try
                {
                    if (value)
                    {
                        EventMediaElement.Play();
                    }
                    else
                    {
                        EventMediaElement.Stop();
                    }
                }
                catch
                {
                    EventMediaElement.Stop();
                }
            }
        }

        SBAlert CurrentSBAlert;
        DispatcherTimer mediaPlayTimer;
        private void NextPlayAlertMedia()
        {
            if (!EventMediaElement.IsEnabled || IsPlaying || SBAlertCollection == null || SBAlertCollection.Count < 1)
            {
                return;
            }

            // Alerts are played round-robin. A null current alert, or one no longer in the
            // collection, restarts at the first alert. Otherwise the next index wraps: with 3
            // alerts and the current at index 2, index becomes 3, which is above 2, so it resets
            // to 0.
            if((CurrentSBAlert == null) || (!SBAlertCollection.Contains(CurrentSBAlert)))
            {
                CurrentSBAlert = SBAlertCollection.First();
            }
            else
            {
                int index = SBAlertCollection.IndexOf(CurrentSBAlert);
                
                index += 1;

                if(index > (SBAlertCollection.Count()-1))
                {
                    index = 0;
                }

                CurrentSBAlert = SBAlertCollection.ElementAt(index);
            }

            // Sound files are resolved under a Sound folder next to the executing assembly. The
            // alert's own SoundFilePath is used first and the view's default path is the fallback.
            // If neither is set, nothing plays.
            string fileUri = FileHelper.GetDirectory(Assembly.GetExecutingAssembly().Location) + "\\Sound\\";
            if (TypeHelper.IsNullEmpty(CurrentSBAlert.SoundFilePath))
            {
                if (TypeHelper.IsNullEmpty(BaseEventSoundFilePath))
                {
                    IsPlaying = false;
                    return;
                }
                else
                {
                    fileUri += BaseEventSoundFilePath;
                }
            }
            else
            {
                fileUri += CurrentSBAlert.SoundFilePath;
            }

            // The alert has already advanced, so a missing file does not block the cycle. The next
            // tick tries the following alert.
            if (!FileHelper.IsExistFile(fileUri))
            {
                IsPlaying = false;
                return;
            }

            //设定声音类文件的位置，uri则可以实现对资源的访问。称为绝对地址。  
            EventMediaElement.Source = new Uri(fileUri);

            IsPlaying = true;
        }

        #endregion EventMedia Control
    }
}
