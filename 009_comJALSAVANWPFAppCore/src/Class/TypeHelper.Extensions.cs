/*
 * Extension methods on object and on PropertyInfo. Each one passes its arguments unchanged to the
 * static member of the same name on c or on PropertyInfo. This lets callers write value.Int()
 * instead of the static call. Extension methods can also be called on a null receiver, so a null
 * value is passed to the static member as it is.
 */
namespace com.JALSAVAN.WPF.AppCore.Class
{
    public static partial class TypeHelper
    {
        #region Extension forms of c
        // value.Str(), value.Dbl(1)... as the callers write them; the work is done by c.

        public static string Str(this object value, string defaultValue = "")
        {
            // The default values ("" here, 0 and 0.0 below) are the parameter defaults. The
            // caller's default is passed through as given.
            return c.Str(value, defaultValue);
        }

        public static int Int(this object value, int defaultValue = 0)
        {
            return c.Int(value, defaultValue);
        }

        public static double Dbl(this object value, double defaultValue = 0.0)
        {
            return c.Dbl(value, defaultValue);
        }

        /// <summary>
        /// Unlike the other conversions, this one takes no default value.
        /// </summary>
        public static bool Bool(this object value)
        {
            return c.Bool(value);
        }

        #endregion

        #region Extension forms of PropertyInfo
        // target.GetValue("Name"), target.SetValue("Name", v), target.HasProperty("Name"),
        // from.Copy(to) as the callers write them.

        public static object GetValue(this object targetObject, string propertyName)
        {
            // The string argument decides the overload here. DependencyObject.GetValue and
            // SetValue take a DependencyProperty, so a call with a name string still reaches these
            // extensions.
            return PropertyInfo.GetValue(targetObject, propertyName);
        }

        public static void SetValue(this object targetObject, string propertyName, object value)
        {
            PropertyInfo.SetValue(targetObject, propertyName, value);
        }

        public static bool HasProperty(this object targetObject, string propertyName)
        {
            return PropertyInfo.HasProperty(targetObject, propertyName);
        }

        public static void Copy(this object from, object to)
        {
            // Argument order matters: the receiver is the source and the argument is the target.
            PropertyInfo.Copy(from, to);
        }

        /// <summary>
        /// Extension form of PropertyInfo.GetAttribute (propertyInfo.GetAttribute&lt;T&gt;()).
        /// </summary>
        public static T GetAttribute<T>(this System.Reflection.PropertyInfo pInfo)
        {
            // The parameter is System.Reflection.PropertyInfo. The call goes to this class's own
            // PropertyInfo.
            return PropertyInfo.GetAttribute<T>(pInfo);
        }
        #endregion
    }
}
