using System;
using System.Management;

namespace com.JALSAVAN.Framework.WMI.WQLData
{
    /// <summary>
    /// One column of a WQLResultSet, taken from a WMI property: its name, its WMI type and the
    /// .NET type of the values WQLResultSet.GetData returns for it.
    /// </summary>
    public class WQLColumn
    {
        public WQLColumn(PropertyData prop)
        {
            this.Name = prop.Name;
            this.WmiType = prop.Type;
            this.Type = GetColumnType(prop);
        }

        public string Name { get; private set; }

        public Type Type { get; private set; }

        public CimType WmiType { get; private set; }

        /// <summary>
        /// GetData gives dates and string arrays as text; other arrays stay arrays (object).
        /// </summary>
        private static Type GetColumnType(PropertyData prop)
        {
            if (prop.IsArray)
            {
                return (prop.Type == CimType.String) ? typeof(string) : typeof(object);
            }

            switch (prop.Type)
            {
                case CimType.SInt8: return typeof(SByte);
                case CimType.UInt8: return typeof(Byte);
                case CimType.SInt16: return typeof(Int16);
                case CimType.UInt16: return typeof(UInt16);
                case CimType.SInt32: return typeof(Int32);
                case CimType.UInt32: return typeof(UInt32);
                case CimType.SInt64: return typeof(Int64);
                case CimType.UInt64: return typeof(UInt64);
                case CimType.Real32: return typeof(Single);
                case CimType.Real64: return typeof(Double);
                case CimType.Boolean: return typeof(Boolean);
                case CimType.Char16: return typeof(Char);
                case CimType.String:
                case CimType.DateTime:
                case CimType.Reference: return typeof(string);
                default: return typeof(object);
            }
        }
    }
}
