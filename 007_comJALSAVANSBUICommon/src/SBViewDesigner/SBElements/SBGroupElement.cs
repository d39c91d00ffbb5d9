/*
 * Wraps a GroupElement as a designer control. The constructor builds the inner GroupElement and
 * applies BasePropertyClone to it. It then creates an SBPortlet and an SB_GroupElement, which
 * become DsnProperty and the DataContext, and only after that calls BasePropertyBinding. Almost
 * every other member forwards straight to the inner GroupElement, which holds the children, the
 * selection, the design-mode flag and the undo manager.
 */
using System.Windows;
using com.JALSAVAN.WPF.AppCore.UndoRedo;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SBGroupElement : SBBaseControl, IDsnPanel
    {
        SBPortlet cSBPortlet;
        /// <summary>
        /// Casts DsnProperty with as, so it yields null if DsnProperty is ever set to something
        /// other than an SB_GroupElement.
        /// </summary>
        public SB_GroupElement DsnPropertyEx
        {
            get
            {
                return this.DsnProperty as SB_GroupElement;
            }
        }
        private GroupElement cGroupElement { get; set; }
        public SBGroupElement()
            : base()
        {
            cGroupElement = new GroupElement();

            this.BasePropertyClone(this.cGroupElement);

            this.cSBPortlet = new SBPortlet();
            this.DsnProperty = new SB_GroupElement(this, this.cGroupElement, cSBPortlet);

            // DataContext is set to the new SB_GroupElement before BasePropertyBinding runs on the
            // inner element.
            this.DataContext = DsnProperty;
            this.BasePropertyBinding(this.cGroupElement);
        }

        public override void Dispose()
        {
            // Removes every child with the dispose flag set, the same flag RemoveElement takes,
            // before the base cleanup runs.
            this.cGroupElement.RemoveAll(true);

            base.Dispose();
        }
        public bool IsDesignMode
        {
            get
            {
                return cGroupElement.IsDesignMode;
            }
            set
            {
                cGroupElement.IsDesignMode = value;
            }
        }

        #region Element managed
        public void AddElement(UIElement el)
        {
            this.cGroupElement.AddElement(el);
        }
        public void RemoveElement(UIElement el, bool bDispose)
        {
            this.cGroupElement.RemoveElement(el, bDispose);
        }
        #endregion

        /// <summary>
        /// Get Contain all DsnElement
        /// </summary>
        public System.Collections.Generic.IEnumerable<UIElement> GetAllElements()
        {
            return this.cGroupElement.GetAllElements();
        }

        #region Selection
        public void SelectionClear()
        {
            this.cGroupElement.SelectionClear();
        }
        #endregion
        #region IDsnPanel 멤버
        public FrameworkElement GetDsnContainer()
        {
            return this.cGroupElement;
        }

        public void SelectionPoint(Point point)
        {
            this.cGroupElement.SelectionPoint(point);
        }

        public System.Collections.Generic.IEnumerable<UIElement> GetSelectionElements()
        {
            return this.cGroupElement.GetSelectionElements();
        }
        #endregion
        #region IDsnPanel 멤버


        /// <summary>
        /// The explicit IDsnPanel version returns the inner element's own GetDsnContainer result,
        /// while the public overload returns the inner GroupElement itself as a FrameworkElement.
        /// </summary>
        IDsnPanel IDsnPanel.GetDsnContainer()
        {
            return this.cGroupElement.GetDsnContainer();
        }

        #endregion
        public void FitSize()
        {
            this.cGroupElement.FitSize();
        }
        public void SetUndoManager(UndoManager undoManager)
        {
            this.cGroupElement.SetUndoManager(undoManager);
        }
    }
}
