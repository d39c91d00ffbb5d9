/*
 * Selects each property-grid row's editor by using the row's PropertyFiled.TemplateName as a key
 * into RDEditors, the dictionary that PropertyGrid loads and assigns.
 */
namespace com.JALSAVAN.WPF.DevExpress.Controls
{
    #region using
    using System.Windows.Controls;
    using global::DevExpress.Xpf.PropertyGrid;
    using System.Windows;
    using com.JALSAVAN.Framework.Utility;
    #endregion
    public class BaseDataEditorsTemplateSelector : DataTemplateSelector
    {
        public ResourceDictionary RDEditors { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            PropertyFiled pdItem = item as PropertyFiled;
            FrameworkElement element = (FrameworkElement)container;
            // item must be a PropertyFiled; a key missing from RDEditors gives null rather than a
            // template.
            return RDEditors[pdItem.TemplateName] as DataTemplate;
        }
    }
}
