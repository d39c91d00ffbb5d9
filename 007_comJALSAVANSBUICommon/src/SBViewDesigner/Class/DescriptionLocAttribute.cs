/*
 * Turns a description into localized text when it is read: the constructor's string is used as a
 * property name on the resource object from the application's "Language" ObjectDataProvider, and
 * the raw string is returned when the provider or that property is absent.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class
{
    class DescriptionLocAttribute : DescriptionAttribute
    {
        public DescriptionLocAttribute(string description)
            : base(description)
        {
        }

        public override string Description
        {
            get
            {
                ObjectDataProvider odp = Application.Current.Resources["Language"] as ObjectDataProvider;
                if (odp == null)
                    return base.Description;

                // The resource object is looked up again on every read, never cached in the
                // attribute.
                Object resource = odp.ObjectInstance.GetType().GetMethod("GetResourceInstance").Invoke(odp.ObjectInstance, new object[] { });

                System.Reflection.PropertyInfo propertyInfo = resource.GetType().GetProperty(base.Description);
                if (propertyInfo == null)
                    return base.Description;

                return propertyInfo.GetValue(resource, null).ToString();

            }
        }
    }
}
