/*
 * Holds a component's ID, name, description and property collection, and round-trips itself
 * through XML with ConfigHelper. Load fills this instance from an XML string, SaveXml builds an
 * XmlDocument from it, and Save turns that document into a string.
 */
using System.Xml;
using com.JALSAVAN.Framework.XML;

namespace com.JALSAVAN.SB.Biz.Config
{
    public class Component : IConfigItem
    {
        public Component()
        {
            // The collection starts empty, so callers can add properties without a null check.
            this.Properties = new PropertyCollection();
        }
        #region Global

        #region Properties

        /// <summary>
        /// ComponentID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public string Description { get; set; }

        public PropertyCollection Properties { get; set; }


        #endregion

        public void Load(string xml)
        {
            ConfigHelper.XmlDeserialize(xml, this);
        }

        public string Save()
        {
            return XmlHelper.GetXmlString(ConfigHelper.XmlSerialize(this));
        }

        public XmlDocument SaveXml()
        {
            return ConfigHelper.XmlSerialize(this);
        }

        #endregion

    }


}
