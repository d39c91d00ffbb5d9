/*
 * Resets an object's properties to the values in their DefaultValue attributes through reflection,
 * and returns how many properties it actually changed.
 */
using System;
using System.Windows;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public static class CSharpUtilsExtensionMethods
    {
        /// <summary>
        /// Reset this object's public and non-public property values to
        /// their default values (if they were declared with a DefaultValue attribute).
        /// </summary>
        public static int ResetPropsUsingDefaultAttributes(this object oThis, bool initInheritedProperties)
        {
            int count = 0;
            Type type = oThis.GetType();
            System.Reflection.PropertyInfo[] propInfos = type.GetProperties(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            foreach (System.Reflection.PropertyInfo propInf in propInfos)
            {
                // When initInheritedProperties is false, only properties whose DeclaringType is
                // the object's runtime type pass, so properties declared on base types are
                // skipped.
                if (initInheritedProperties || propInf.DeclaringType.Equals(type))
                {
                    // The same flag decides whether attributes inherited from overridden members
                    // are searched.
                    object[] attrs = propInf.GetCustomAttributes(typeof(System.ComponentModel.DefaultValueAttribute), initInheritedProperties);
                    if (attrs.Length > 0)
                    {
                        // If several DefaultValue attributes come back, the last one in the array
                        // is used.
                        System.ComponentModel.DefaultValueAttribute attr = attrs[attrs.Length - 1] as System.ComponentModel.DefaultValueAttribute;
                        // A null default never resets anything, and a property already equal to
                        // its default is left alone and not counted. For example, a current value
                        // of 3 with DefaultValue(5) is set to 5 and counts 1, while a current
                        // value of 5 counts 0.
                        if (attr != null && attr.Value != null && !attr.Value.Equals(propInf.GetValue(oThis, System.Reflection.BindingFlags.GetProperty, null, null, null)))
                        {
                            propInf.SetValue(oThis, attr.Value, System.Reflection.BindingFlags.SetProperty, null, null, null);
                            ++count;
                        }
                    }
                }
            }
            return count;
        }

    } // end of class - CSharpUtilsExtensionMethods
}
