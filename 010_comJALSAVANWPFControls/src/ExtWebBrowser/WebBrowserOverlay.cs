using System;
using System.Windows;
using System.Windows.Controls;

namespace com.JALSAVAN.WPF.Controls.ExtWebBrowser
{
    /// <summary>
    /// Shows a WebBrowser in a borderless window of its own kept over placementTarget, because a
    /// native browser cannot be drawn inside a transparent WPF window.
    /// </summary>
    public class WebBrowserOverlay
    {
        private FrameworkElement placementTarget;
        private Window owner;
        private Window overlayWindow;

        public WebBrowserOverlay(FrameworkElement placementTarget)
        {
            this.placementTarget = placementTarget;
            WebBrowser = new WebBrowser();
            overlayWindow = new Window
            {
                WindowStyle = WindowStyle.None,
                ResizeMode = ResizeMode.NoResize,
                ShowInTaskbar = false,
                ShowActivated = false,
                Content = WebBrowser
            };

            if (placementTarget.IsLoaded) Attach();
            placementTarget.Loaded += (s, e) => Attach();
            placementTarget.Unloaded += (s, e) => overlayWindow.Hide();
            placementTarget.SizeChanged += (s, e) => UpdatePlacement();
            placementTarget.IsVisibleChanged += (s, e) => UpdatePlacement();
        }

        public WebBrowser WebBrowser { get; private set; }

        private void Attach()
        {
            Window window = Window.GetWindow(placementTarget);
            if (window == null) return;
            if (owner != window)
            {
                owner = window;
                overlayWindow.Owner = owner;
                owner.LocationChanged += (s, e) => UpdatePlacement();
                owner.SizeChanged += (s, e) => UpdatePlacement();
                owner.Closed += (s, e) => overlayWindow.Close();
            }
            UpdatePlacement();
        }

        private void UpdatePlacement()
        {
            if (owner == null || PresentationSource.FromVisual(placementTarget) == null) return;
            if (!placementTarget.IsVisible)
            {
                overlayWindow.Hide();
                return;
            }
            // Screen pixels are turned back into device-independent units for the window.
            Point topLeft = placementTarget.PointToScreen(new Point(0d, 0d));
            Point bottomRight = placementTarget.PointToScreen(new Point(placementTarget.ActualWidth, placementTarget.ActualHeight));
            var fromDevice = PresentationSource.FromVisual(placementTarget).CompositionTarget.TransformFromDevice;
            topLeft = fromDevice.Transform(topLeft);
            bottomRight = fromDevice.Transform(bottomRight);
            overlayWindow.Left = topLeft.X;
            overlayWindow.Top = topLeft.Y;
            overlayWindow.Width = Math.Max(0d, bottomRight.X - topLeft.X);
            overlayWindow.Height = Math.Max(0d, bottomRight.Y - topLeft.Y);
            if (!overlayWindow.IsVisible) overlayWindow.Show();
        }
    }
}
