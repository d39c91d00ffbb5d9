/*
 * Holds a segmented display whose template comes from a resource dictionary, and which pads
 * DataValue to fill its digit count. uClock builds on it with a DispatcherTimer that writes the
 * current time into DataValue once a second.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Controls.Charts;
using System.Timers;
using System.Windows.Threading;
using System.ComponentModel;

namespace com.JALSAVAN.WPF.Infragistics.Controls
{
    public class uDigitalCounter : XamSegmentedDisplay
    {
        public static readonly DependencyProperty DataValueProperty = DependencyProperty.Register("DataValue", typeof(string), typeof(uDigitalCounter));

        public uDigitalCounter()
        {
            ResourceDictionary dict = new ResourceDictionary();
            dict.Source = new Uri("/com.JALSAVAN.WPF.Infragistics;component/Themes/DataChart/RDCounter.xaml", UriKind.RelativeOrAbsolute);                  
            this.Template = dict["uDigitalCounter_Template"] as ControlTemplate;            
        }

        [Category("Extends")]
        public string DataValue
        {
            // The wrapper reads and writes the inherited TextProperty, not DataValueProperty, so
            // code that assigns DataValue sets the shown text directly. Only changes to
            // DataValueProperty itself, such as from a binding, reach OnPropertyChanged.
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == DataValueProperty && e.NewValue != null)
            {
                var strValue = e.NewValue.ToString();
                // Dots are left out when counting against Digits.
                var strtrim = strValue.Replace(".", "");
                if (Digits > strtrim.Length && strValue.Length > 0)
                {                    
                     // With Digits 6 and "1.5", strtrim is "15", padding gives "    15", and the
                     // Replace turns it into "    1.5".
                     DataValue = (strtrim.PadLeft(Digits, ' ').Replace(strtrim, strValue));
                }
                else
                {
                    DataValue = strValue;
                }
            }
            base.OnPropertyChanged(e);
        }
    }

    public class uClock : uDigitalCounter ,IDisposable
    {
        private DispatcherTimer timer;
        public uClock()
        {
            InitControls();
        }

        public void InitControls()
        {
            ResourceDictionary dict = new ResourceDictionary();
            dict.Source = new Uri("pack://application:,,,/com.JALSAVAN.WPF.Infragistics;component/ResourceDictionaries/SevenSegment.xaml", UriKind.RelativeOrAbsolute);
            Style style = new Style(typeof(SevenSegmentDigit), dict["SevenSegmentClockStyle"] as Style);
            DigitStyle = style;
            // Six digits hold the hours, minutes and seconds of HH:mm:ss.
            Digits = 6;

            // A DispatcherTimer raises Tick on the thread that created it, so the handler can set
            // the property without marshalling.
            timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(1);
            timer.Tick += (e,p)=> {
                // This goes through the wrapper to TextProperty, so the padding in
                // OnPropertyChanged is not applied.
                DataValue = DateTime.Now.ToString("HH:mm:ss");
            };
            timer.Start();
        }

        public void Dispose()
        {
            if (timer != null)
                timer.Stop();
        }
    }
}
