/*
 * Gives an element on a Canvas a designer-style selection frame. The frame has eight resize thumbs
 * around the element's edges and corners, plus a nearly invisible move thumb inside a Border that
 * covers the element. Every thumb drag is passed outward as events carrying the adorned element,
 * the thumb kind and the drag arguments. The geometry change itself is applied by the public
 * ThumbArrange, which rewrites Canvas.Left/Top and Width/Height. Selected shows or hides the frame
 * and re-lays it out around the element's RenderSize. A move drag records the element's starting
 * Canvas position, which Shift-constrained moves and CancelDrag both read back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{

    public class RectangleResizingAdorner :Adorner, IDsnControlAdorner
    {
        public event MoveThumbDragStartedHandler MoveThumbDragStarted;
        public event MoveThumbDragCompletedHandler MoveThumbDragCompleted;

        public event ThumbDragStartedHandler ThumbDragStart;
        public event ThumbDragCompletedHandler ThumbDragCompleted;
        public event ThumbMovedHandler ThumbMoved;
        public event SelectedChangedHandler SelectedChanged;

        Thumb topLeftThumb;
        Thumb topRightThumb;

        Thumb bottomLeftThumb;
        Thumb bottomRightThumb;


        Thumb topThumb;
        Thumb leftThumb;
        Thumb rightThumb;
        Thumb bottomThumb;

        /// <summary>
        /// Built with opacity .05 and placed as the child of body, so it fills the element and
        /// catches clicks anywhere over it.
        /// </summary>
        public Thumb moveThumb { get; set; }

        /// <summary>
        /// Created inside BuildAdorner only when the SizeAll cursor is passed, so it stays null
        /// until moveThumb has been built.
        /// </summary>
        Border body;
        /// <summary>
        /// Holds every thumb plus body in the order they were built. Later entries render above
        /// earlier ones, so body, added last, draws over any thumb it overlaps.
        /// </summary>
        VisualCollection visualChildren;


        bool _Selected;
        bool _IsReferenceElement;
        private bool moveThumbIsDragging;
        /// <summary>
        /// Canvas Left/Top of the element when the move thumb's drag began; stays (0,0) until
        /// OnMoveThumbDragStarted has run once.
        /// </summary>
        private Point dragStartPoint;

        public RectangleResizingAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            // Must exist before any BuildAdorner call, because each call appends to it.
            visualChildren = new VisualCollection(this);

            topThumb = BuildAdorner(Cursors.SizeNS);
            leftThumb = BuildAdorner(Cursors.SizeWE);
            rightThumb = BuildAdorner(Cursors.SizeWE);
            bottomThumb = BuildAdorner(Cursors.SizeNS);
            topLeftThumb = BuildAdorner(Cursors.SizeNWSE);
            topRightThumb = BuildAdorner(Cursors.SizeNESW);
            bottomLeftThumb = BuildAdorner(Cursors.SizeNESW);
            bottomRightThumb = BuildAdorner(Cursors.SizeNWSE);
            // This call also creates body, so it has to come before the SetBinding on body below.
            moveThumb = BuildAdorner(Cursors.SizeAll);
            moveThumb.Opacity = .05;

            // Allow the context property to pass through to the actual UIElement
            body.SetBinding(ContextMenuProperty,
              new System.Windows.Data.Binding()
              {
                  Path = new PropertyPath(ContextMenuProperty),
                  Source = adornedElement
              }
            );

            // Resize deltas are only forwarded here; the adorner changes no geometry of its own,
            // and ThumbArrange does that work when called with the same kind and deltas.
            topThumb.DragDelta += (sender, e) => ThumbMoved(adornedElement, emThumbType.top, e);
            leftThumb.DragDelta += (sender, e) => ThumbMoved(adornedElement, emThumbType.left, e);
            rightThumb.DragDelta += (sender, e) => ThumbMoved(adornedElement, emThumbType.right, e);
            bottomThumb.DragDelta += (sender, e) => ThumbMoved(adornedElement, emThumbType.bottom, e);
            topLeftThumb.DragDelta += (sender, e) => ThumbMoved(adornedElement, emThumbType.topLeft, e);
            topRightThumb.DragDelta += (sender, e) => ThumbMoved(adornedElement, emThumbType.topRight, e);
            bottomLeftThumb.DragDelta += (sender, e) => ThumbMoved(adornedElement, emThumbType.bottomLeft, e);
            bottomRightThumb.DragDelta += (sender, e) => ThumbMoved(adornedElement, emThumbType.bottomRight, e);

            topThumb.DragStarted += (sender, e) => ThumbDragStart(adornedElement, sender, e);
            leftThumb.DragStarted += (sender, e) => ThumbDragStart(adornedElement, sender, e);
            rightThumb.DragStarted += (sender, e) => ThumbDragStart(adornedElement, sender, e);
            bottomThumb.DragStarted += (sender, e) => ThumbDragStart(adornedElement, sender, e);
            topLeftThumb.DragStarted += (sender, e) => ThumbDragStart(adornedElement, sender, e);
            topRightThumb.DragStarted += (sender, e) => ThumbDragStart(adornedElement, sender, e);
            bottomLeftThumb.DragStarted += (sender, e) => ThumbDragStart(adornedElement, sender, e);
            bottomRightThumb.DragStarted += (sender, e) => ThumbDragStart(adornedElement, sender, e);

            topThumb.DragCompleted += (sender, e) => ThumbDragCompleted(adornedElement, sender, e);
            leftThumb.DragCompleted += (sender, e) => ThumbDragCompleted(adornedElement, sender, e);
            rightThumb.DragCompleted += (sender, e) => ThumbDragCompleted(adornedElement, sender, e);
            bottomThumb.DragCompleted += (sender, e) => ThumbDragCompleted(adornedElement, sender, e);
            topLeftThumb.DragCompleted += (sender, e) => ThumbDragCompleted(adornedElement, sender, e);
            topRightThumb.DragCompleted += (sender, e) => ThumbDragCompleted(adornedElement, sender, e);
            bottomLeftThumb.DragCompleted += (sender, e) => ThumbDragCompleted(adornedElement, sender, e);
            bottomRightThumb.DragCompleted += (sender, e) => ThumbDragCompleted(adornedElement, sender, e);

            // The move thumb's deltas go out through the same ThumbMoved event as the resize
            // thumbs, told apart by emThumbType.move.
            moveThumb.DragDelta += (sender, e) => ThumbMoved(adornedElement, emThumbType.move, e);

            // Instead of the shared ThumbDragStart/ThumbDragCompleted events, the move thumb has
            // its own handlers, which track drag state and the starting point before raising the
            // move-specific events.
            moveThumb.DragStarted += moveThumb_DragStarted;
            moveThumb.DragCompleted += moveThumb_DragCompleted;

            // Start out deselected.
            _Selected = true;
            // Because _Selected was set to true first, the setter's equality check does not return
            // early. The hide path therefore really runs: thumbs collapse, corner brushes are
            // reset and SelectedChanged fires if anyone is subscribed.
            Selected = false;
        }

        protected override int VisualChildrenCount
        {
            // Exposes the thumbs and body as this adorner's visual children, so WPF measures,
            // arranges, renders and hit-tests them.
            get { return visualChildren.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return visualChildren[index];
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Thumbs are positioned by hand from the element's render size on each arrange pass,
            // then the base arrangement runs.
            ArrangeAdorner();
            return base.ArrangeOverride(finalSize);
        }

        //Helper for building a thumb.
        private Thumb BuildAdorner(Cursor cursor)
        {
            var adornedElement = this.AdornedElement;
            Thumb adorner = new Thumb();
            adorner.Cursor = cursor;
            adorner.Opacity = 0.5;
            adorner.Background = new SolidColorBrush(Colors.MediumBlue);

            // Edge thumbs take their look from the application resource "AdornerSizeNSWE". The
            // "as" cast leaves Template null if that key holds something other than a
            // ControlTemplate.
            if (cursor == Cursors.SizeNS || cursor == Cursors.SizeWE)
            {
                adorner.Template = System.Windows.Application.Current.Resources["AdornerSizeNSWE"] as ControlTemplate;
            }

            if (cursor == Cursors.SizeAll)
            {
                body = new Border();
                // A non-null Background, even a transparent one, makes the Border hit-testable
                // across its whole area, not just where its child draws.
                body.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("Transparent"))
                {
                    Opacity = 0.1
                };
                body.Child = adorner;
                visualChildren.Add(body);
            }
            else
            {
                visualChildren.Add(adorner);
            }

            return adorner;
        }

        /// <summary>
        /// Adjusts the location of the adorners based on the 
        /// actual size/shape of the rectangle.
        /// </summary>
        /// <param name="thumbType"></param>
        /// <param name="horizontalChange"></param>
        /// <param name="verticalChange"></param>
        public void ThumbArrange(emThumbType thumbType, double horizontalChange, double verticalChange)
        {
            // Canvas.GetTop/GetLeft return NaN on an element whose Canvas position was never set,
            // and NaN would carry through every position computed below. The element is therefore
            // expected to have both set.
            FrameworkElement adorned = AdornedElement as FrameworkElement;
            // Left and Top are kept as whole numbers (DsnProperty), so the deltas are taken in
            // whole units and the size changes by exactly what the position moved.
            horizontalChange = Math.Round(horizontalChange);
            verticalChange = Math.Round(verticalChange);
            double width = adorned.ActualWidth;
            double newWidth = width;
            double height = adorned.ActualHeight;
            double newHeight = height;
            double top = Canvas.GetTop(adorned);
            double newTop = top;
            double left = Canvas.GetLeft(adorned);
            double newLeft = left;

            if (thumbType == emThumbType.top)
            {
                // The top edge moves and the bottom stays fixed. Height 50 with verticalChange 10
                // gives newHeight 40 and newTop = top + 10. With verticalChange 60 the height
                // clamps to 3, and newTop = top + 47 keeps the bottom edge in place.
                newHeight = Math.Max(adorned.ActualHeight - verticalChange, 3);
                newTop = top - (newHeight - height);
            }
            else if (thumbType == emThumbType.left)
            {
                newWidth = Math.Max(adorned.ActualWidth - horizontalChange, 3);
                // Same rule on the left edge: the width shrinks by the rounded delta (never below
                // 3) and Left moves right by exactly the width lost.
                newLeft = left - (newWidth - width);
            }
            else if (thumbType == emThumbType.right)
            {
                // Right and bottom thumbs change only the size, since the top-left corner stays
                // where it is.
                newWidth = Math.Max(adorned.ActualWidth + horizontalChange, 3);
            }
            else if (thumbType == emThumbType.bottom)
            {
                newHeight = Math.Max(adorned.ActualHeight + verticalChange, 3);
            }
            else if (thumbType == emThumbType.topLeft)
            {
                // Corner thumbs combine the two matching edge rules. Here both Left and Top shift
                // by the size lost, so the bottom-right corner stays fixed.
                newWidth = Math.Max(adorned.ActualWidth - horizontalChange, 3);
                newHeight = Math.Max(adorned.ActualHeight - verticalChange, 3);

                newLeft = left - (newWidth - width);
                newTop = top - (newHeight - height);
            }
            else if (thumbType == emThumbType.topRight)
            {
                newWidth = Math.Max(adorned.ActualWidth + horizontalChange, 3);
                newHeight = Math.Max(adorned.ActualHeight - verticalChange, 3);
                newTop = top - (newHeight - height);
            }
            else if (thumbType == emThumbType.bottomLeft)
            {
                newWidth = Math.Max(adorned.ActualWidth - horizontalChange, 3);
                newHeight = Math.Max(adorned.ActualHeight + verticalChange, 3);
                newLeft = left - (newWidth - width);
            }
            else if (thumbType == emThumbType.bottomRight)
            {
                newWidth = Math.Max(adorned.ActualWidth + horizontalChange, 3);
                newHeight = Math.Max(adorned.ActualHeight + verticalChange, 3);
            }
            else if (thumbType == emThumbType.move)
            {
                // Moving changes only the position; the width and height chosen above stay at
                // their current values and are skipped further down.
                newLeft = Canvas.GetLeft(adorned) + horizontalChange;
                newTop = Canvas.GetTop(adorned) + verticalChange;
            }

            //If the move thumb is being dragged, and the Shift key is being pressed, align
            //the control along the horizontal or vertical axis, doesn't matter which.
            if (thumbType == emThumbType.move && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                // Only the axis with the larger travel since drag start is kept. From (100,100) to
                // (130,110), |30| > |10|, so Top snaps back to 100 and the element slides
                // horizontally. On a tie, Left is reset instead.
                if (Math.Abs(newLeft - dragStartPoint.X) > Math.Abs(newTop - dragStartPoint.Y))
                    newTop = dragStartPoint.Y;
                else
                    newLeft = dragStartPoint.X;
            }

            // Position is written for every thumb kind, including right/bottom where it is
            // unchanged.
            Canvas.SetLeft(adorned, newLeft);
            Canvas.SetTop(adorned, newTop);
            
            //Don't set the size while moving.
            if (thumbType != emThumbType.move)
            {
                // Sizes are compared and written with their fractions kept, so the size changes
                // by the same amount the position moved.
                if (adorned.ActualWidth != newWidth)
                {
                    // Assigning Width/Height fixes the element's size explicitly from now on,
                    // replacing any size it had from layout.
                    adorned.Width = newWidth;
                }

                if (adorned.ActualHeight != newHeight)
                {
                    adorned.Height = newHeight;
                }
            }            
        }

        /// <summary>
        /// Handles hiding/showing the adorner.
        /// </summary>
        public bool Selected
        {
            get { return _Selected; }
            set
            {
                if (_Selected == value)
                {
                    // No need to do anything, its already in the right state.
                    return;
                }
                _Selected = value;

                // arrange it again! so the adorners display in the right place!!
                ArrangeAdorner();

                // Selecting/Deselecting
                Visibility newVisibility = value ? Visibility.Visible : Visibility.Collapsed;
                // The move thumb has no line of its own because it lives inside body and is hidden
                // along with it.
                topThumb.Visibility = newVisibility;
                leftThumb.Visibility = newVisibility;
                rightThumb.Visibility = newVisibility;
                bottomThumb.Visibility = newVisibility;
                topLeftThumb.Visibility = newVisibility;
                topRightThumb.Visibility = newVisibility;
                bottomLeftThumb.Visibility = newVisibility;
                bottomRightThumb.Visibility = newVisibility;
                body.Visibility = newVisibility;

                if (!value)
                {
                    // Deselecting always drops the reference marking, turning the corners back to
                    // blue.
                    IsReferenceElement = false;
                }

                if (SelectedChanged != null)
                {
                    // Raised last, so subscribers already see the thumbs in their new visibility.
                    SelectedChanged(this.AdornedElement, value);
                }
            }
        }

        /// <summary>
        /// Handles moving the adorner when the shape moves.
        /// </summary>
        private void ArrangeAdorner()
        {
            // No need to do anything if its not selected.
            if (!Selected)
            {
                return;
            }

            double width, height;
            // Thumb rectangles are in the element's own coordinates. Edge thumbs are 4-unit strips
            // just outside each edge, corners are 10×10 squares outside each corner, and body
            // covers the element exactly.
            Size size = this.AdornedElement.RenderSize;
            width = size.Width;
            height = this.AdornedElement.RenderSize.Height;

            topThumb.Arrange(new Rect(0, -4, width, 4));
            leftThumb.Arrange(new Rect(-4, 0, 4, height));
            rightThumb.Arrange(new Rect(width, 0, 4, height));
            bottomThumb.Arrange(new Rect(0, height, width, 4));
            topLeftThumb.Arrange(new Rect(-10, -10, 10, 10));
            topRightThumb.Arrange(new Rect(width, -10, 10, 10));
            bottomLeftThumb.Arrange(new Rect(-10, height, 10, 10));
            bottomRightThumb.Arrange(new Rect(width, height, 10, 10));
            body.Arrange(new Rect(0, 0, width, height));
        }

        public bool IsReferenceElement
        {
            get { return _IsReferenceElement; }
            set
            {
                _IsReferenceElement = value;
                // Only the four corner thumbs change color; edge thumbs keep their blue
                // background.
                Color newColor = value ? Colors.White : Colors.MediumBlue;
                topLeftThumb.Background = new SolidColorBrush(newColor);
                topRightThumb.Background = new SolidColorBrush(newColor);
                bottomLeftThumb.Background = new SolidColorBrush(newColor);
                bottomRightThumb.Background = new SolidColorBrush(newColor);
            }
        }

        /// <summary>
        /// Code to allow the AdornerLayer to properly build the adorner for a given shape.
        /// </summary>
        /// <param name="layerElement"></param>
        public void SetAdornerLayer(FrameworkElement layerElement)
        {
            // If the element is already loaded, the adorner goes into its layer at once. The
            // Loaded handler below covers the case where the element is not loaded yet, and each
            // later reload.
            if (layerElement.IsLoaded)
            {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(layerElement);
                if (layer != null)
                {
                    layer.Add(this);
                }
            }
            layerElement.Loaded += (c, d) =>
            {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(layerElement);
                if (layer != null)
                {
                    layer.Add(this);
                }
            };

            // Taken out of the layer on each unload, so a later Loaded event can add it again.
            layerElement.Unloaded += (c, d) =>
            {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(layerElement);
                if (layer != null)
                {
                    layer.Remove(this);
                }
            };
        }

        private void moveThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            // State is updated before outside handlers run, so they can already rely on the
            // recorded start point.
            OnMoveThumbDragStarted();

            if (MoveThumbDragStarted != null)
                MoveThumbDragStarted(this.AdornedElement, e);
        }

        private void moveThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            // The drag flag is cleared before subscribers hear of the completion.
            OnMoveThumbDragCompleted();

            if (MoveThumbDragCompleted != null)
                MoveThumbDragCompleted(this.AdornedElement, e);
        }


        public void OnMoveThumbDragStarted()
        {
            moveThumbIsDragging = true;
            var adorned = AdornedElement as FrameworkElement;
            // Later read by ThumbArrange's Shift constraint and by CancelDrag as the position to
            // return to.
            dragStartPoint = new Point(Canvas.GetLeft(adorned), Canvas.GetTop(adorned));
        }



        public void OnMoveThumbDragCompleted()
        {
            moveThumbIsDragging = false;
        }

        /// <summary>
        /// Works only during a move-thumb drag; resize drags are left alone. Thumb.CancelDrag
        /// raises DragCompleted with Canceled set, so moveThumb_DragCompleted clears the flag and
        /// raises MoveThumbDragCompleted before the position below is restored.
        /// </summary>
        public void CancelDrag()
        {
            if (moveThumbIsDragging)
            {
                moveThumb.CancelDrag();
                var adorned = AdornedElement as FrameworkElement;
                // Only Left/Top go back to their start values; the element's size is not touched.
                Canvas.SetLeft(adorned, dragStartPoint.X);
                Canvas.SetTop(adorned, dragStartPoint.Y);
            }
        }
    }
}
