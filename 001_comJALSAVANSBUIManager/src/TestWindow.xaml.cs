/*
 * Plays video in a MediaElement placed in ContentArea: it starts on a fixed RTSP stream when the
 * window is built, and clicking one of three buttons switches to a local file, an HTTP URL or an
 * IP camera stream. A failure to play shows a plain message box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.UI.Manager.Class;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;


namespace com.JALSAVAN.SB.UI.Manager
{
    /// <summary>
    /// Interaction logic for TestWindow.xaml
    /// </summary>
    public partial class TestWindow : Window
    {
        MediaElement mediaElement;
        public TestWindow()
        {
            InitializeComponent();
            this.Width = 800;
            this.Height = 500;
            
            mediaElement = new MediaElement();
            // With LoadedBehavior set to Play, the element plays whatever Source it is given, so
            // Button_Click only has to change Source and never calls Play.
            mediaElement.LoadedBehavior = MediaState.Play;       
            mediaElement.MediaFailed += new System.EventHandler<ExceptionRoutedEventArgs>(mediaElement_MediaFailed);                
            mediaElement.Source = new System.Uri("rtsp://localhost/v2");
           ContentArea.Child = mediaElement;
            
        }

        /// <summary>
        /// Shows only a fixed text and does not read e.ErrorException, so the cause of a failure is
        /// not shown.
        /// </summary>
        private void mediaElement_MediaFailed(object sender, ExceptionRoutedEventArgs e)
        {
            MessageBox.Show("MediaFailed");
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The button is taken from e.Source, and its Content text, compared with IsSame, picks
            // the source. A click whose label matches none of the three leaves the current source
            // playing.
            System.Windows.Controls.Button button = e.Source as System.Windows.Controls.Button;

            if (button.Content.ToString().IsSame("Local"))
            {
                mediaElement.Source = new System.Uri(@"C:\sample\sample.mp4");
                return;
            }

            if (button.Content.ToString().IsSame("URL"))
            {
                mediaElement.Source = new System.Uri(@"http://localhost:8080/SBServerEngine/sample.mp4");
                return;
            }

            if (button.Content.ToString().IsSame("IP Camera"))
            {
                mediaElement.Source = new System.Uri(@"rtsp://203.0.113.45");
                return;
            }
        }
    }
}
