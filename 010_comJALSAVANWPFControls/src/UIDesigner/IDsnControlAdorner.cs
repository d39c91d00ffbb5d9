/*
 * Declares what a designer element's adorner offers: a settable move thumb, a selected flag with a
 * change event, and a reference-element flag. Callers report thumb drags through ThumbArrange and
 * drag events, and can raise move start and completion or cancel a drag.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    public interface IDsnControlAdorner
    {
        /// <summary>
        /// thumbType names which emThumbType thumb was dragged, and the two values are its
        /// horizontal and vertical change.
        /// </summary>
        void ThumbArrange(emThumbType thumbType, double horizontalChange, double verticalChange);

        event MoveThumbDragStartedHandler MoveThumbDragStarted;
        event MoveThumbDragCompletedHandler MoveThumbDragCompleted;
        event ThumbDragStartedHandler ThumbDragStart;
        event ThumbDragCompletedHandler ThumbDragCompleted;
        event ThumbMovedHandler ThumbMoved;

        event SelectedChangedHandler SelectedChanged;
        bool Selected { get; set; }
        bool IsReferenceElement { get; set; }
        System.Windows.Controls.Primitives.Thumb moveThumb { get; set; }

        void SetAdornerLayer(FrameworkElement layerElement);

        void OnMoveThumbDragStarted();
        void OnMoveThumbDragCompleted();

        void CancelDrag();
    }
}
