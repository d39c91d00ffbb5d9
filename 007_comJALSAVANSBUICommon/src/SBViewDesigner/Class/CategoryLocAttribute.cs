/*
 * Localizes property-grid category names. The category text is used as a property name on the
 * resource object that the application's "Language" ObjectDataProvider returns. When there is no
 * provider or no matching property, the raw text is returned unchanged.
 */
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Data;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class
{
    class CategoryLocAttribute : CategoryAttribute
    {
        public CategoryLocAttribute(string category) : base(category)
        {
            
        }

        #region CategoryAttribute overrider
        protected override string GetLocalizedString(string value)
        {
            ObjectDataProvider languageProvider = Application.Current.Resources["Language"] as ObjectDataProvider;
            if(languageProvider == null)
                return value;
            
            // GetResourceInstance is called by reflection, with no arguments, on the provider's
            // object instance.
            object obj = languageProvider.ObjectInstance.GetType().GetMethod("GetResourceInstance").Invoke(languageProvider.ObjectInstance, new object[] { } );

            PropertyInfo info = obj.GetType().GetProperty(value);
            if (info == null)
                return value;
            
            // The property is read from the resource instance, so static and instance
            // properties both work.
            return info.GetValue(obj, null).ToString();
        }
        #endregion
    }
}
