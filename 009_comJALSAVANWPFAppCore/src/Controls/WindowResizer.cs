using System;
using System.Windows;
using System.Windows.Input;

namespace com.JALSAVAN.WPF.AppCore.Controls
{
    /// <summary>
    /// Lets a borderless window be resized by dragging its edges and corners.
    /// </summary>
    public class WindowResizer
    {
        private const double _GRIP = 6;

        private Window window;
        private bool left, right, top, bottom;
        private Point startPoint;
        private Rect startBounds;

        public WindowResizer(Window window)
        {
            this.window = window;
            window.PreviewMouseMove += Window_PreviewMouseMove;
            window.PreviewMouseLeftButtonDown += Window_PreviewMouseLeftButtonDown;
            window.PreviewMouseLeftButtonUp += Window_PreviewMouseLeftButtonUp;
        }

        private void HitTest(Point p)
        {
            left = p.X <= _GRIP;
            right = p.X >= window.ActualWidth - _GRIP;
            top = p.Y <= _GRIP;
            bottom = p.Y >= window.ActualHeight - _GRIP;
        }

        private void Window_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (window.WindowState != WindowState.Normal) return;
            HitTest(e.GetPosition(window));
            if (!(left || right || top || bottom)) return;
            startPoint = window.PointToScreen(e.GetPosition(window));
            startBounds = new Rect(window.Left, window.Top, window.ActualWidth, window.ActualHeight);
            window.CaptureMouse();
            e.Handled = true;
        }

        private void Window_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!window.IsMouseCaptured) return;
            window.ReleaseMouseCapture();
            e.Handled = true;
        }

        private void Window_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (!window.IsMouseCaptured)
            {
                if (window.WindowState != WindowState.Normal) return;
                HitTest(e.GetPosition(window));
                if ((left && top) || (right && bottom)) window.Cursor = Cursors.SizeNWSE;
                else if ((right && top) || (left && bottom)) window.Cursor = Cursors.SizeNESW;
                else if (left || right) window.Cursor = Cursors.SizeWE;
                else if (top || bottom) window.Cursor = Cursors.SizeNS;
                else window.Cursor = null;
                return;
            }

            Point p = window.PointToScreen(e.GetPosition(window));
            double dx = p.X - startPoint.X, dy = p.Y - startPoint.Y;
            double minW = Math.Max(window.MinWidth, _GRIP * 3), minH = Math.Max(window.MinHeight, _GRIP * 3);
            if (right) window.Width = Math.Max(minW, startBounds.Width + dx);
            if (bottom) window.Height = Math.Max(minH, startBounds.Height + dy);
            if (left)
            {
                double w = Math.Max(minW, startBounds.Width - dx);
                window.Left = startBounds.Right - w;
                window.Width = w;
            }
            if (top)
            {
                double h = Math.Max(minH, startBounds.Height - dy);
                window.Top = startBounds.Bottom - h;
                window.Height = h;
            }
        }
    }
}
