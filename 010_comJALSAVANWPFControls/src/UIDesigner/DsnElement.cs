using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    /// <summary>
    /// One element registered with a SelectionManager together with its resize adorner: a line
    /// gets the two end-point adorner, every other element the rectangle adorner.
    /// </summary>
    public class DsnElement
    {
        #region Event
        public delegate void DsnElementThumbMovedHandler(UIElement el, emThumbType thumbType, DragDeltaEventArgs e);
        public delegate void SelectedChangedHandler(DsnElement dsnElement, UIElement el, bool isSelected);
        public delegate void ChildElementSelectedHandler(IEnumerable<UIElement> elements);

        public event DsnElementThumbMovedHandler ThumbMoved;
        public event SelectedChangedHandler SelectedChanged;
        /// <summary>
        /// A double click on a selected group selects the child under the mouse inside the group.
        /// </summary>
        public event ChildElementSelectedHandler ChildElementSelected;
        public event MouseButtonEventHandler PointClick;
        #endregion

        #region Variables
        public UIElement element { get; private set; }
        public IDsnControlAdorner adorner { get; private set; }
        #endregion

        public DsnElement(UIElement el)
        {
            element = el;
            if (el is IDsnControlLine)
                adorner = new LineResizingAdorner(el);
            else
                adorner = new RectangleResizingAdorner(el);

            adorner.ThumbMoved += (thumbElement, thumbType, e) =>
            {
                if (ThumbMoved != null) ThumbMoved(thumbElement, thumbType, e);
            };
            adorner.SelectedChanged += (selectedElement, isSelected) =>
            {
                if (SelectedChanged != null) SelectedChanged(this, selectedElement, isSelected);
            };
            // The move thumb covers a selected element, so clicks on it arrive here and not on the
            // element itself.
            adorner.moveThumb.PreviewMouseLeftButtonDown += moveThumb_PreviewMouseLeftButtonDown;
        }

        public bool Selected
        {
            get { return adorner.Selected; }
            set { adorner.Selected = value; }
        }

        public bool IsReferenceElement
        {
            get { return adorner.IsReferenceElement; }
            set { adorner.IsReferenceElement = value; }
        }

        private void moveThumb_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (PointClick != null) PointClick(element, e);

            IDsnPanel panel = element as IDsnPanel;
            if (panel == null || e.ClickCount != 2 || !panel.IsDesignMode) return;

            panel.SelectionPoint(e.GetPosition(element));
            if (ChildElementSelected != null) ChildElementSelected(panel.GetSelectionElements());
        }
    }
}
