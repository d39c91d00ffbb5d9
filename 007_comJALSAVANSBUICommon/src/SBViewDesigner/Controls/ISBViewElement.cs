/*
 * Contract for an element that hosts a designed view: it carries the view's settings, model,
 * alerts and state, opens a view by ID in a designer mode, closes it, and exposes its child
 * elements.
 */
using com.JALSAVAN.SB.UI.Common.Model;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Controls
{
    public interface ISBViewElement
    {
        ISBViewProperty DsnProperty { get; set; }        
        ModelSBView modelSBView { get; set; }
        ObservableCollection<SBAlert> SBAlertCollection { get;set; }
        void LoadView(string viewID,DsnElementMode mode);
        void CloseView();
        IEnumerable<UIElement> GetElements();

        SBState SBViewState { get; set; }
    }
}
