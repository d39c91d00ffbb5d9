using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Reflection;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    /// <summary>
    /// XML 관련 작업에 대한 기본 클래스입니다.
    /// </summary>
    /// <remarks>
    /// <see cref="IXmlSerializable"/>
    /// </remarks>
    [Serializable()]
    public abstract class XmlSerializableBase : IXmlSerializable
    {
        /// <summary>
        /// 스키마를 반환하지 않습니다.
        /// </summary>
        /// <returns>null</returns>
        public XmlSchema GetSchema()
        {
            return (null);
        }

        /// <summary>
        /// XML영역에서 object를 불러옵니다.
        /// </summary>
        /// <param name="reader"></param>
        /// <remarks>
        /// class를 불러옵니다.
        /// </remarks>
        public void ReadXml(XmlReader reader)
        {
            String strValue = String.Empty;
            reader.ReadStartElement();
            // Elements are read one after another in GetProperties order. The XML must list them
            // in that same order, which is the order WriteXml uses.
            foreach (PropertyInfo propertyInfo in this.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                strValue = reader.ReadElementString(propertyInfo.Name);
                // A string is always assigned, so every public instance property must accept a
                // string.
                propertyInfo.SetValue(this, strValue, null);
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// XML영역에 object를 씁니다.
        /// </summary>
        /// <param name="writer"></param>
        /// <remarks>
        /// object의 value를 write합니다.
        /// </remarks>
        public void WriteXml(XmlWriter writer)
        {
            // Push
            foreach (PropertyInfo propertyInfo in this.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                // Dynamic picks the WriteElementString overload at run time. The value must be a
                // string (or null) for a matching overload to exist.
                dynamic objValue = TypeHelper.PropertyInfo.GetValue(this, propertyInfo.Name);
                writer.WriteElementString(propertyInfo.Name, objValue);
            }
        }

    }
}
