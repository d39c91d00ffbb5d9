/*
 * Wraps a GroupStackPanel as a designer element: the outer control owns the property object and
 * data context, while every IDsnPanel call, such as adding, removing, listing and selecting child
 * elements, fitting size and setting the undo manager, is forwarded unchanged to the inner panel.
 * The inner panel and an SBPortlet are created in the constructor and both handed to the
 * SB_GroupStackPanel property object.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.AppCore.UndoRedo;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SBGroupStackPanel : SBBaseControl, IDsnPanel, IDisposable
    {
        /// <summary>
        /// Null if DsnProperty holds anything other than an SB_GroupStackPanel.
        /// </summary>
        public SB_GroupStackPanel DsnPropertyEx
        {
            get { return this.DsnProperty as SB_GroupStackPanel; }
        }
        #region SEL MODIFY CODE
        // Element PropertyGrid에서 작업하기 위한 Property
        private GroupStackPanel cGroupStackPanel { get; set; }
        // Element PropertyGrid에서 작업하기 위한 Property

        private SBPortlet cSBPortlet;
        #endregion

        public SBGroupStackPanel()
        {
            #region SEL MODIFY CODE

            cGroupStackPanel = new GroupStackPanel();

            // Base properties are cloned onto the inner panel before the property object is built,
            // and BasePropertyBinding runs only after that object has become the DataContext.
            BasePropertyClone(cGroupStackPanel);

            this.cSBPortlet = new SBPortlet();
            DsnProperty = new SB_GroupStackPanel(this, this.cGroupStackPanel, this.cSBPortlet);

            this.DataContext = DsnProperty;

            BasePropertyBinding(cGroupStackPanel);
            #endregion

        }

        public override void Dispose()
        {
            // 하위의 FormsElement List 제거
            cGroupStackPanel.RemoveAll(true);
            // Base disposal runs only after the inner panel has removed its children.
            base.Dispose();
        }

        #region SEL MODIFY CODE

        public bool IsDesignMode
        {
            get { return cGroupStackPanel.IsDesignMode; }
            set { cGroupStackPanel.IsDesignMode = value; }
        }

        public void AddElement(UIElement el)
        {
            cGroupStackPanel.AddElement(el);
        }

        public void RemoveElement(UIElement el, bool bDispose)
        {
            cGroupStackPanel.RemoveElement(el, bDispose);
        }

        public IEnumerable<UIElement> GetAllElements()
        {
            return cGroupStackPanel.GetAllElements();
        }

        public void SelectionClear()
        {
            cGroupStackPanel.SelectionClear();
        }

        /// <summary>
        /// Returns the inner panel itself, whereas the explicit IDsnPanel version below returns
        /// whatever the inner panel reports as its own container.
        /// </summary>
        public FrameworkElement GetDsnContainer()
        {
            return cGroupStackPanel;
        }

        public void SelectionPoint(Point point)
        {
            cGroupStackPanel.SelectionPoint(point);
        }

        public IEnumerable<UIElement> GetSelectionElements()
        {
            return cGroupStackPanel.GetSelectionElements();
        }

        WPF.Controls.UIDesigner.IDsnPanel WPF.Controls.UIDesigner.IDsnPanel.GetDsnContainer()
        {
            return this.cGroupStackPanel.GetDsnContainer();
        }

        public void FitSize()
        {
            cGroupStackPanel.FitSize();
        }

        public void SetUndoManager(UndoManager undoManager)
        {
            cGroupStackPanel.SetUndoManager(undoManager);
        }

        #endregion
    }
}
