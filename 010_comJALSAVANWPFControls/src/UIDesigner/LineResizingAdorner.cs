/*
 * Draws editing handles over a line design element: one thumb at each endpoint and a move thumb 20
 * units above the start point. Thumb drags are reported through events that carry the adorned
 * element. ThumbArrange then applies a change: it snaps an endpoint to the mouse position on the
 * grid or shifts the element on its Canvas, with Shift restricting either to horizontal or
 * vertical. After every change, OffsetSizeCorrection moves the smaller coordinates into
 * Canvas.Left and Top so the line's own coordinates start at 0. Selected shows or hides the
 * handles. SetAdornerLayer ties the adorner to a layer across load and unload. A move drag records
 * the starting Canvas position, which both the Shift lock and CancelDrag use.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    public class LineResizingAdorner : Adorner, IDsnControlAdorner
    {
        #region Variables
        /// <summary>
        /// The MoveThumb events fire after the adorner has updated its own drag state. The Thumb
        /// events pass endpoint and move-thumb activity on to listeners, with the adorned element
        /// first.
        /// </summary>
        public event MoveThumbDragStartedHandler MoveThumbDragStarted;
        public event MoveThumbDragCompletedHandler MoveThumbDragCompleted;
        public event ThumbDragStartedHandler ThumbDragStart;
        public event ThumbDragCompletedHandler ThumbDragCompleted;
        public event ThumbMovedHandler ThumbMoved;
        public event SelectedChangedHandler SelectedChanged;
        #endregion Variables

        #region Thumbs
        private Thumb startThumb, endThumb;
        public Thumb moveThumb { get; set; }
        private System.Windows.Point start, end;

        private IDsnControlLine dsnElementLine;
        #endregion Thumbs

        #region OverrideMethods
        /// <summary>
        /// Holds the thumbs BuildAdorner registers, which are what VisualChildrenCount and
        /// GetVisualChild expose for rendering.
        /// </summary>
        VisualCollection visualChildren;

        public LineResizingAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            visualChildren = new VisualCollection(this);

            // The adorned element must implement IDsnControlLine, because arranging and every
            // coordinate update read and write X1, Y1, X2 and Y2 through this reference.
            dsnElementLine = adornedElement as IDsnControlLine;

            startThumb = BuildAdorner(System.Windows.Input.Cursors.SizeAll);
            endThumb = BuildAdorner(System.Windows.Input.Cursors.SizeAll);
            moveThumb = BuildAdorner(System.Windows.Input.Cursors.Hand);
            // Binding the move thumb's ContextMenu to the element's ContextMenu makes a
            // right-click on the handle show the element's menu.
            moveThumb.SetBinding(ContextMenuProperty, new System.Windows.Data.Binding() { Path = new PropertyPath(ContextMenuProperty), Source = adornedElement });

            // The adorner does not move anything on DragDelta. It only reports which thumb moved,
            // and changes are applied when ThumbArrange is called with that thumb type and the
            // deltas.
            startThumb.DragDelta += (o, e) => { ThumbMoved(adornedElement, emThumbType.start, e); };
            endThumb.DragDelta += (o, e) => { ThumbMoved(adornedElement, emThumbType.end, e); };
            moveThumb.DragDelta += (o, e) => { ThumbMoved(adornedElement, emThumbType.move, e); };

            startThumb.DragStarted += (o, e) => { ThumbDragStart(adornedElement, o, e); };
            endThumb.DragStarted += (o, e) => { ThumbDragStart(adornedElement, o, e); };
            startThumb.DragCompleted += (o, e) => { ThumbDragCompleted(adornedElement, o, e); };
            endThumb.DragCompleted += (o, e) => { ThumbDragCompleted(adornedElement, o, e); };

            // Move-thumb drags are handled here first, to record the start position, before the
            // public events are raised.
            moveThumb.DragStarted += moveThumb_DragStarted;
            moveThumb.DragCompleted += moveThumb_DragCompleted;

            // Setting the backing field to true and then the property to false gets past the
            // equality guard. The setter therefore runs once, collapsing all three thumbs.
            // SelectedChanged has no subscribers yet, so nothing is raised.
            _Selected = true;
            Selected = false;
        }

        protected override int VisualChildrenCount
        {
            get { return visualChildren.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return visualChildren[index];
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            ArrangeAdorner();

            return base.ArrangeOverride(finalSize);
        }

        void ArrangeAdorner()
        {
            // Unselected adorners skip layout, which leaves hidden thumbs where they were last
            // placed.
            if (!Selected) return;

            var element = AdornedElement;

            var xx = Math.Min(dsnElementLine.X1, dsnElementLine.X2);
            var yy = Math.Min(dsnElementLine.Y1, dsnElementLine.Y2);

            // Endpoint thumbs are centred on their point. With X1 = 25 and a width of 10, the rect
            // starts at 20.
            Rect startRect = new Rect(dsnElementLine.X1 - (startThumb.Width / 2)
                , dsnElementLine.Y1 - (startThumb.Width / 2)
                , startThumb.Width
                , startThumb.Height);
            startThumb.Arrange(startRect);

            Rect endRect = new Rect(dsnElementLine.X2 - (endThumb.Width / 2)
                , dsnElementLine.Y2 - (endThumb.Height / 2)
                , endThumb.Width
                , endThumb.Height);
            endThumb.Arrange(endRect);

            // The move thumb's top-left corner sits at (X1, Y1 - 20), a 10 by 10 square above the
            // start point.
            moveThumb.Arrange(new Rect(dsnElementLine.X1, dsnElementLine.Y1 - 20, 10, 10));
        }

        #endregion OverrideMethods

        /// <summary>
        /// SizeAll gives a plain blue 10 by 10 endpoint handle. Hand gives the bordered purple move
        /// handle. A thumb made with any other cursor is never added to visualChildren and so never
        /// renders.
        /// </summary>
        private Thumb BuildAdorner(System.Windows.Input.Cursor cursor)
        {
            var element = AdornedElement;
            var _Thumb = new System.Windows.Controls.Primitives.Thumb();
            _Thumb.Cursor = cursor;

            _Thumb.Opacity = 0.5;

            if (cursor == System.Windows.Input.Cursors.SizeAll)
            {
                _Thumb.Background = new SolidColorBrush(Colors.MediumBlue);

                _Thumb.Width = 10;
                _Thumb.Height = 10;

                visualChildren.Add(_Thumb);
            }
            else if (cursor == System.Windows.Input.Cursors.Hand)
            {
                _Thumb.Background = new SolidColorBrush(Colors.MediumPurple);
                _Thumb.BorderBrush = new SolidColorBrush(Colors.MediumBlue);
                _Thumb.BorderThickness = new System.Windows.Thickness(2);

                _Thumb.Width = 10;
                _Thumb.Height = 10;

                string template = "<ControlTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'>" +
                    "<Border Background='{TemplateBinding Background}' BorderBrush='{TemplateBinding BorderBrush}' BorderThickness='{TemplateBinding BorderThickness}' />" +
                    "</ControlTemplate>";

                // The template is a single Border bound to the thumb's Background, BorderBrush and
                // BorderThickness, so the purple fill and blue border set above are what is drawn.
                _Thumb.Template = System.Windows.Markup.XamlReader.Parse(template) as System.Windows.Controls.ControlTemplate;

                visualChildren.Add(_Thumb);
            }

            return _Thumb;
        }

        /// <summary>
        /// For an endpoint, the drag deltas are ignored and the mouse position relative to the
        /// adorner becomes the new point. It is cut to an int and snapped with SnapToGrid. Shift
        /// alone (an exact match) locks the line to horizontal or vertical. Example: with the end
        /// at (0, 40) and the mouse at (50, 12), |50| &gt; |-28|, so Y becomes 40 and the line is
        /// horizontal.
        /// </summary>
        public void ThumbArrange(emThumbType thumbType, double horizontalChange, double verticalChange)
        {
            var element = AdornedElement as FrameworkElement;

            if (thumbType == emThumbType.start)
            {
                var pos = System.Windows.Input.Mouse.GetPosition(this);

                if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
                {
                    if (Math.Abs(pos.X - dsnElementLine.X2) > Math.Abs(pos.Y - dsnElementLine.Y2))
                        pos.Y = dsnElementLine.Y2;
                    else
                        pos.X = dsnElementLine.X2;
                }

                dsnElementLine.X1 = UIDesignerHelper.SnapToGrid((int)pos.X);
                dsnElementLine.Y1 = UIDesignerHelper.SnapToGrid((int)pos.Y);
            }
            else if (thumbType == emThumbType.end)
            {
                var pos = System.Windows.Input.Mouse.GetPosition(this);

                if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
                {
                    if (Math.Abs(pos.X - dsnElementLine.X1) > Math.Abs(pos.Y - dsnElementLine.Y1))
                        pos.Y = dsnElementLine.Y1;
                    else
                        pos.X = dsnElementLine.X1;
                }

                dsnElementLine.X2 = UIDesignerHelper.SnapToGrid((int)pos.X);
                dsnElementLine.Y2 = UIDesignerHelper.SnapToGrid((int)pos.Y);
            }
            else if (thumbType == emThumbType.move)
            {
                // The move branch adds the deltas to Canvas.Left and Top, so the element should
                // already have both set. An unset value reads as NaN and carries into the sum.
                double left = Canvas.GetLeft(element) + horizontalChange;
                double top = Canvas.GetTop(element) + verticalChange;

                // HasFlag also accepts Shift combined with other keys. The axis that moved further
                // from dragStartPoint is kept and the other is reset, so a drag of (+30, +5)
                // slides the element horizontally only.
                if (System.Windows.Input.Keyboard.Modifiers.HasFlag(System.Windows.Input.ModifierKeys.Shift))
                {
                    if (Math.Abs(left - dragStartPoint.X) > Math.Abs(top - dragStartPoint.Y))
                        top = dragStartPoint.Y;
                    else
                        left = dragStartPoint.X;
                }

                Canvas.SetLeft(element, left);
                Canvas.SetTop(element, top);
            }

            // Every kind of change ends by normalising coordinates, so after each step the
            // element's Canvas position marks the line's top-left corner.
            OffsetSizeCorrection();
        }

        #region DragThumb
        void Thumb_DragStarted(Object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            if (e.OriginalSource.Equals(startThumb))
            {
                start = new System.Windows.Point(dsnElementLine.X1, dsnElementLine.Y1);
            }
            else if (e.OriginalSource.Equals(endThumb))
            {
                end = new System.Windows.Point(dsnElementLine.X2, dsnElementLine.Y2);
            }
        }

        void Thumb_DragCompleted(Object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            OffsetSizeCorrection();
        }

        /// <summary>
        /// Shifts the element so the smaller X and the smaller Y become 0, and the line stays in
        /// place on the canvas. Example: Left 100, Top 50, start (30, 10), end (5, 40). X: 30 &gt;
        /// 5, so Left becomes 105, X2 becomes 0 and X1 becomes 25. Y: 10 &lt;= 40, so Top becomes
        /// 60, Y1 becomes 0 and Y2 becomes 30.
        /// </summary>
        private void OffsetSizeCorrection()
        {
            var element = AdornedElement as FrameworkElement;

            var _start = new System.Windows.Point(dsnElementLine.X1, dsnElementLine.Y1);
            var _end = new System.Windows.Point(dsnElementLine.X2, dsnElementLine.Y2);

            if (_start.X > _end.X)
            {
                Canvas.SetLeft(element, Canvas.GetLeft(element) + _end.X);
                dsnElementLine.X2 = 0;
                dsnElementLine.X1 += _end.X * -1;
            }
            else
            {
                Canvas.SetLeft(element, Canvas.GetLeft(element) + _start.X);
                dsnElementLine.X1 = 0;
                dsnElementLine.X2 += _start.X * -1;
            }

            if (_start.Y > _end.Y)
            {
                Canvas.SetTop(element, Canvas.GetTop(element) + _end.Y);
                dsnElementLine.Y2 = 0;
                dsnElementLine.Y1 += _end.Y * -1;
            }
            else
            {
                Canvas.SetTop(element, Canvas.GetTop(element) + _start.Y);
                dsnElementLine.Y1 = 0;
                dsnElementLine.Y2 += _start.Y * -1;
            }
        }
        #endregion DragThumb

        #region Public Props & Methods
        private bool _Selected;
        public bool Selected
        {
            get { return _Selected; }
            set
            {
                // The equality guard means repeated assignments of the same value neither relayout
                // nor raise SelectedChanged.
                if (_Selected == value) return;
                _Selected = value;

                // Arranging before the thumbs become visible puts them at the current endpoints
                // instead of wherever they were last placed.
                ArrangeAdorner();

                var visibility = value ? Visibility.Visible : Visibility.Collapsed;
                startThumb.Visibility = visibility;
                endThumb.Visibility = visibility;
                moveThumb.Visibility = visibility;

                // Deselecting always drops the reference highlight as well.
                if (!value) IsReferenceElement = false;

                if (SelectedChanged != null)
                    SelectedChanged(AdornedElement, value);
            }
        }

        private bool _IsReferenceElement;
        public bool IsReferenceElement
        {
            get { return _IsReferenceElement; }
            // There is no equality guard, so every assignment re-creates the brush. Only the two
            // endpoint thumbs change colour: white when marked as reference, blue otherwise.
            set
            {
                _IsReferenceElement = value;

                var brush = new SolidColorBrush(value ? Colors.White : Colors.MediumBlue);

                startThumb.Background = brush;
                endThumb.Background = brush;
            }
        }

        /// <summary>
        /// Adds the adorner to the layer now if the element is already loaded. It re-adds on each
        /// later Loaded and removes on Unloaded, so the adorner follows the element in and out of
        /// the visual tree. Each call attaches another pair of handlers.
        /// </summary>
        public void SetAdornerLayer(System.Windows.FrameworkElement layerElement)
        {
            if (layerElement.IsLoaded)
            {
                var adornerLayer = System.Windows.Documents.AdornerLayer.GetAdornerLayer(layerElement);
                if (adornerLayer != null) adornerLayer.Add(this);
            }

            layerElement.Loaded += (o, e) =>
            {
                var adornerLayer = System.Windows.Documents.AdornerLayer.GetAdornerLayer(layerElement);
                if (adornerLayer != null) adornerLayer.Add(this);
            };


            layerElement.Unloaded += (o, e) =>
            {
                var adornerLayer = System.Windows.Documents.AdornerLayer.GetAdornerLayer(layerElement);
                if (adornerLayer != null) adornerLayer.Remove(this);
            };
        } 
        #endregion Public Props & Methods

        /// <summary>
        /// The element's Canvas position when the current move drag began, used by the Shift lock
        /// in ThumbArrange and by CancelDrag.
        /// </summary>
        private System.Windows.Point dragStartPoint;
        private bool moveThumbIsDragging;

        #region MoveThumb Methods
        private void moveThumb_DragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            this.OnMoveThumbDragStarted();

            if (this.MoveThumbDragStarted != null)
            {
                this.MoveThumbDragStarted(this.AdornedElement, e);
            }
        }

        private void moveThumb_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            this.OnMoveThumbDragCompleted();

            if (this.MoveThumbDragCompleted != null)
            {
                this.MoveThumbDragCompleted(this.AdornedElement, e);
            }
        }

        public void OnMoveThumbDragStarted()
        {
            this.moveThumbIsDragging = true;

            UIElement element = this.AdornedElement as System.Windows.FrameworkElement;
            // Canvas.GetLeft and GetTop are read at the start of the drag, before any delta is
            // applied.
            this.dragStartPoint = new System.Windows.Point(Canvas.GetLeft(element), Canvas.GetTop(element));
        }

        public void OnMoveThumbDragCompleted()
        {
            this.moveThumbIsDragging = false;
        }

        /// <summary>
        /// Has an effect only during a move drag. Thumb.CancelDrag ends the capture and raises
        /// DragCompleted, which clears the dragging flag. The element is then put back at
        /// dragStartPoint. Endpoint drags are not undone here.
        /// </summary>
        public void CancelDrag()
        {
            if (this.moveThumbIsDragging)
            {
                this.moveThumb.CancelDrag();

                System.Windows.FrameworkElement element = this.AdornedElement as System.Windows.FrameworkElement;
                Canvas.SetLeft(element, this.dragStartPoint.X);
                Canvas.SetTop(element, this.dragStartPoint.Y);
            }
        } 
        #endregion MoveThumb Methods
    }
}
