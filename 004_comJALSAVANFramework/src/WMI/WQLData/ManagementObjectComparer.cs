using System;
using System.Collections;
using System.Management;

namespace com.JALSAVAN.Framework.WMI.WQLData
{
    /// <summary>
    /// Orders WMI objects by one property, ascending or descending. Values are compared as the
    /// column type; a missing (null) value sorts before any other.
    /// </summary>
    internal class ManagementObjectComparer : IComparer
    {
        private string m_Property;
        private bool m_IsAsc;
        private Type m_Type;

        public ManagementObjectComparer(string prop, bool is_asc, Type type)
        {
            m_Property = prop;
            m_IsAsc = is_asc;
            m_Type = type;
        }

        public int Compare(object x, object y)
        {
            int ret = Comparer.Default.Compare(GetValue(x), GetValue(y));
            return m_IsAsc ? ret : -ret;
        }

        private object GetValue(object obj)
        {
            object value = ((ManagementBaseObject)obj)[m_Property];
            if (value == null || !typeof(IComparable).IsAssignableFrom(m_Type))
            {
                return (value is IComparable) ? value : null;
            }
            return Convert.ChangeType(value, m_Type);
        }
    }
}
