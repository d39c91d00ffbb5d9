/*
 * Chooses the row template for an ActionItem: items with IsUseableCheck set, which SetSBAction
 * does for dataset actions, get ActionItemTemplateDataset, and all others get
 * ActionItemTemplateNormal, both from SBActionHelperManager.RDAction.
 */
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.SB.UI.Manager.Class_SB;

namespace com.JALSAVAN.SB.UI.Manager.Class_SB
{
    public class ActionItemTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var model = item as ActionItem;
            if (model.IsUseableCheck)
            {
                return SBActionHelperManager.RDAction["ActionItemTemplateDataset"] as DataTemplate;
            }
            else
            {
                return SBActionHelperManager.RDAction["ActionItemTemplateNormal"] as DataTemplate;
            }
        }
    }
}
