/*
 * Wraps a GroupUniformGrid in an SB control and forwards panel operations such as adding,
 * removing, selection, fitting and undo wiring to it. The constructor builds the inner grid,
 * copies its base values, creates the portlet, builds the SB_GroupUniformGrid property object over
 * this control, the grid and the portlet, makes that object the DataContext, and then binds.
 * Dispose removes and disposes every child before the base dispose runs.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Controls;
using com.JALSAVAN.WPF.AppCore.UndoRedo;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.Class;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using System.Windows.Controls.WpfPropertyGrid;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// UIDesigner의 GroupUniformGrid를 이용하여 SB의 SBGroupUniformGrid를 만든다.
    /// </summary>
    public class SBGroupUniformGrid : SBBaseControl, IDsnPanel
    {
        #region GroupUniformGrid

        /// <summary>
        /// Inner grid that does the panel work. It is also the target element of the property
        /// object.
        /// </summary>
        private GroupUniformGrid cGroupUniformGrid { get; set; }

        #endregion GroupUniformGrid

        #region SBPortlet Properties

        /// <summary>
        /// Passed to the property object at construction and not used elsewhere in this class.
        /// </summary>
        private SBPortlet cSBPortlet;

        #endregion SBPortlet Properties

        #region SB_GroupUniformGrid DsnProperty

        /// <summary>
        /// Hides the base member with a typed version rather than overriding it. Code that calls
        /// the base member still gets the ISBControlProperty cast.
        /// </summary>
        public SB_GroupUniformGrid DsnPropertyEx
        {
            get { return (DsnProperty as SB_GroupUniformGrid); }
        }

        #endregion SB_GroupUniformGrid DsnProperty

        #region constructor and Dispose(just using Dispose)
        public SBGroupUniformGrid()
            : base()
        {
            cGroupUniformGrid = new GroupUniformGrid();

            //(데이터바인딩)
            BasePropertyClone(cGroupUniformGrid);

            cSBPortlet = new SBPortlet();

            DsnProperty = new SB_GroupUniformGrid(this, cGroupUniformGrid, cSBPortlet);

            this.DataContext = DsnProperty;

            // Must follow the DataContext assignment, because binding reads DataContext as the
            // property source.
            BasePropertyBinding(cGroupUniformGrid);
        }

        public override void Dispose()
        {
            //기초부터(child)
            cGroupUniformGrid.RemoveAll(true);
            // Runs after the children are removed and disposed.
            base.Dispose();    
        }
        #endregion constructor and Dispose(just using Dispose)

        #region cGroupUniformGrid

        public bool IsDesignMode
        {
            get { return cGroupUniformGrid.IsDesignMode;}
            set { cGroupUniformGrid.IsDesignMode = value;}
        }
        public void AddElement(UIElement el)
        {
            cGroupUniformGrid.AddElement(el);
        }

        public void RemoveElement(UIElement el, bool bDispose)
        {
            cGroupUniformGrid.RemoveElement(el, bDispose);
        }

        public IEnumerable<UIElement> GetAllElements()
        {
            return cGroupUniformGrid.GetAllElements();
        }

        public void SelectionClear()
        {
            cGroupUniformGrid.SelectionClear();
        }

        /// <summary>
        /// Returns the inner grid itself as a FrameworkElement.
        /// </summary>
        public FrameworkElement GetDsnContainer()
        {
            return cGroupUniformGrid;
        }


        public void SelectionPoint(Point point)
        {
            cGroupUniformGrid.SelectionPoint(point);
        }

        public IEnumerable<UIElement> GetSelectionElements()
        {
            return cGroupUniformGrid.GetSelectionElements();
        }


        /// <summary>
        /// The explicit interface version returns the grid's own container, not the grid.
        /// </summary>
        IDsnPanel IDsnPanel.GetDsnContainer()
        {
            return cGroupUniformGrid.GetDsnContainer();
        }

        public void FitSize()
        {
            cGroupUniformGrid.FitSize();
        }

        public void SetUndoManager(UndoManager undoManager)
        {
            cGroupUniformGrid.SetUndoManager(undoManager);
        }


        #endregion cGroupUniformGrid

    }
}
