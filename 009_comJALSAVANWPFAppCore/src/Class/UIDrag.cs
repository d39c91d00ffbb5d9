/*
 * Turns a FrameworkElement into a drag source. A left-button press records the start point, and
 * moving past the system minimum drag distance starts a WPF drag-and-drop that carries either the
 * given data or the element itself. Optionally a DragVisual follows the cursor during the drag and
 * is moved on each PreviewQueryContinueDrag; it is a borderless topmost window showing a
 * half-transparent picture of the element. The element can also give drop-target feedback by
 * shifting down slightly while something is dragged over it.
 */
using System;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public class UIDrag : IDisposable
    {
        private FrameworkElement _fe;
        private Point _startPoint;
        private object _data;
        private Boolean _bVisualDrag = false;
        private DragVisual _dragVisual=null;
        private DragDropEffects _effect;

        public bool IsDragging { get; set; }
        private bool _CanDrag;
        /// <summary>
        /// Setting true subscribes the three preview handlers on the element, and setting false
        /// unsubscribes them. Removing with new delegate instances works because delegates compare
        /// equal by target and method.
        /// </summary>
        public bool CanDrag
        {
            set 
            {
                this._CanDrag = value;
                if (this._CanDrag)
                {
                    _fe.PreviewMouseMove += new MouseEventHandler(fe_PreviewMouseMove);
                    _fe.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(fe_PreviewMouseLeftButtonDown);
                    _fe.PreviewQueryContinueDrag += new QueryContinueDragEventHandler(fe_PreviewQueryContinueDrag);
                }
                else
                {
                    _fe.PreviewMouseMove -= new MouseEventHandler(fe_PreviewMouseMove);
                    _fe.PreviewMouseLeftButtonDown -= new MouseButtonEventHandler(fe_PreviewMouseLeftButtonDown);
                    _fe.PreviewQueryContinueDrag -= new QueryContinueDragEventHandler(fe_PreviewQueryContinueDrag);
                }
            }
            get
            {
                return this._CanDrag;
            }
        }

        public UIDrag(FrameworkElement el, object data = null, bool bVisualDrag = false, bool bDragEnterTransform = true, DragDropEffects effect = DragDropEffects.Move)
        {
            this._fe = el;
            // _fe has to be assigned before CanDrag, because the CanDrag setter subscribes
            // handlers on it.
            this.CanDrag = true;
            this._data = (data == null) ? this._fe : data;
            this._bVisualDrag = bVisualDrag;
            this._effect = effect;
            if (bDragEnterTransform)
            {
                // When a drag enters, the element moves 3 units down through a TranslateTransform;
                // leaving or dropping removes the transform.
                el.DragEnter += delegate(object sender, DragEventArgs e)
                {
                    TranslateTransform move = new TranslateTransform(0, 3);
                    el.RenderTransform = move;
                };
                el.DragLeave += delegate(object sender, DragEventArgs e)
                {
                    el.RenderTransform = null;
                };
                el.Drop += delegate(object sender, DragEventArgs e)
                {
                    el.RenderTransform = null;
                };
            }
        }
        public void Dispose()
        {

        }
        private void fe_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _startPoint = e.GetPosition(null);
        }
        private void fe_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // While IsDragging is true, no second drag can start.
            if (e.LeftButton == MouseButtonState.Pressed && !IsDragging)
            {
                Point position = e.GetPosition(null);
                // A drag starts once either axis moves past its system threshold. For example,
                // with a threshold of 4, a horizontal move of 5 units starts the drag.
                if (Math.Abs(position.X - _startPoint.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(position.Y - _startPoint.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                   StartDrag(e);
                }
            }
        }
        private void StartDrag(MouseEventArgs e)
        {
            IsDragging = true;
            if (this._bVisualDrag)
            {
                this._dragVisual = new DragVisual(this._fe);
            }

            // DoDragDrop returns only when the drag ends. So IsDragging stays true and the visual
            // stays open for the whole operation, and both are reset right afterwards.
            DragDrop.DoDragDrop(_fe, _data, this._effect);
            
            if (this._bVisualDrag)
            {
                this._dragVisual.Dispose();
            }
            IsDragging = false;
        }
        private void fe_PreviewQueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            // This event is raised repeatedly during the drag, which keeps the floating window on
            // the cursor.
            if (this._bVisualDrag && this._dragVisual != null)
            {
                this._dragVisual.VisualUpdate();
            }
        }
    }

    
    public class DragVisual
    {
        System.Windows.Window win;

        /// <summary>
        /// The window is transparent, not hit-testable, does not accept drops and is hidden from
        /// the taskbar. It shows the image without getting in the way of the drag.
        /// </summary>
        public DragVisual(FrameworkElement targetObj)
        {
            win = new System.Windows.Window();
            win.WindowStyle = System.Windows.WindowStyle.None;
            win.AllowsTransparency = true;
            win.AllowDrop = false;
            win.Background = null;
            win.IsHitTestVisible = false;
            win.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
            win.Topmost = true;
            win.ShowInTaskbar = false;

            Rectangle rect = new Rectangle();
            // The constructor always asks for the VisualBrush form at opacity 0.5. So the size
            // comes from the element's ActualWidth and ActualHeight at the moment the drag starts.
            Visual visual = DragAdorner(targetObj, true, 0.5);

            rect.Width = ((FrameworkElement)visual).Width;
            rect.Height = ((FrameworkElement)visual).Height;
            rect.Fill = new VisualBrush(visual);

            win.Content = rect;
            win.Show();
        }

        public void VisualUpdate()
        {
            // The Windows Forms Cursor.Position gives screen coordinates, which are assigned
            // directly as the window's top-left corner.
            System.Drawing.Point position = System.Windows.Forms.Cursor.Position;
            win.Left = position.X;
            win.Top = position.Y;
        }

        private Visual DragAdorner(FrameworkElement adornElement, bool useVisualBrush, double opacity)
        {
            if (useVisualBrush)
            {
                VisualBrush brush = new VisualBrush(adornElement);
                brush.Opacity = opacity;
                Rectangle rect = new Rectangle()
                {
                    RadiusX=3,
                    RadiusY=3,
                    Width = adornElement.ActualWidth,
                    Height = adornElement.ActualHeight,
                    Fill = brush
                };

                return rect;
            }
            else
            {
                return adornElement;
            }
        }
        public void Dispose()
        {
            // Closing the window ends the visual. UIDrag calls this after DoDragDrop returns.
            win.Close();
        }
    }
}
