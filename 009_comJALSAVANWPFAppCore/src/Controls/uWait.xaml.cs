/*
 * Shows a wait image whose rotation pivot is kept at its centre, and lets its height be set
 * through the bindable WaitSize property. The pivot is set once after layout, when actual sizes
 * are known, and again on each size change of the image.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace com.JALSAVAN.WPF.AppCore.Controls
{
    /// <summary>
    /// Interaction logic for uWait.xaml
    /// </summary>
    public partial class uWait : UserControl, INotifyPropertyChanged
    {
        public uWait()
        {
            InitializeComponent();
            // Queued at Loaded priority because ActualWidth and ActualHeight are still zero inside
            // the constructor.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new System.Threading.ThreadStart(() =>
            {
                var rt = image.RenderTransform as System.Windows.Media.RotateTransform;
                rt.CenterX = image.ActualWidth / 2.0;
                rt.CenterY = image.ActualHeight / 2.0;
            }));

            image.SizeChanged += new SizeChangedEventHandler(image_SizeChanged);
        }

        void image_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var rt = image.RenderTransform as System.Windows.Media.RotateTransform;
            rt.CenterX = image.ActualWidth / 2.0;
            rt.CenterY = image.ActualHeight / 2.0;
        }

        public static readonly DependencyProperty WaitSizeProperty
           = DependencyProperty.Register("WaitSize", typeof(double), typeof(uWait),
              new UIPropertyMetadata(double.NaN, UpdateWaitSizeProperty));

        /// <summary>
        /// Runs on every WaitSize change, including bindings and styles that skip the wrapper
        /// setter; setting NaN gives the image automatic height again.
        /// </summary>
        private static void UpdateWaitSizeProperty(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var progRing = sender as uWait;
            progRing.image.Height = (double)(e.NewValue);
        }

        public double WaitSize
        {
            get { return (double)GetValue(WaitSizeProperty); }
            set
            {
                SetValue(WaitSizeProperty, value);
                // Raised only when this CLR setter is used, not when a binding writes through
                // SetValue directly.
                OnPropertyChanged("WaitSize");
            }
        }

        /// <summary>
        /// The empty delegate lets OnPropertyChanged raise the event without a null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }

}
