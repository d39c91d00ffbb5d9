/*
 * Declares a design surface that holds UIElements and can list all of them or only the selected
 * ones. It also clears a selection or selects at a point, switches design mode, fits its size and
 * accepts an UndoManager.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore.UndoRedo;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    public interface IDsnPanel : IDsnElement
    {
        bool IsDesignMode
        {
            get;
            set;
        }

        void AddElement(UIElement el);
        /// <summary>
        /// bDispose is passed separately from the element, so callers decide on each removal.
        /// </summary>
        void RemoveElement(UIElement el, bool bDispose);
        
        IEnumerable<UIElement> GetAllElements();

        void SelectionClear();

        void SelectionPoint(Point point);

        IEnumerable<UIElement> GetSelectionElements();

        IDsnPanel GetDsnContainer();

        void FitSize();

        void SetUndoManager(UndoManager undoManager);
    }
}
