/*
 * Declares the settings a designable control carries beyond the base designer property contract:
 * descriptive text, data, event and action bindings, a style name, the element being configured,
 * and a way to build a preview visual.
 */
using com.JALSAVAN.SB.UI.Common.Model;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Controls;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class
{
    public interface ISBControlProperty : IDsnProperty
    {        
        String Name { get; set; }   
        String Description { get; set; }
        Boolean ShowTooltip { get; set; }
        SBPropertyData Data { get; set; }
        SBPropertyEvent Event { get; set; }
        SBPropertyAction Action { get; set; }
        String StyleName { get; set; }
        /// <summary>
        /// Read-only here, so callers cannot swap the configured element through this interface.
        /// </summary>
        FrameworkElement TargetElement { get; }
        Visual LoadVisualPreview();
    }
}
