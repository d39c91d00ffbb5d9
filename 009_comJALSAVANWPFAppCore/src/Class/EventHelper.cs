using System;
using System.Reflection;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public static class EventHelper
    {
        /// <summary>
        /// Detaches every handler of the object's own events (their delegate fields are cleared),
        /// so released objects keep no listener alive.
        /// </summary>
        public static void RemoveAllEventHandlers(object obj)
        {
            if (obj == null) return;
            for (Type type = obj.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (EventInfo ei in type.GetEvents(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    FieldInfo fi = type.GetField(ei.Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                    if (fi != null && typeof(Delegate).IsAssignableFrom(fi.FieldType))
                    {
                        fi.SetValue(obj, null);
                    }
                }
            }
        }
    }
}
