/*
 * Element is a config item holding an ID, name, description, component type and a
 * PropertyCollection. Its constructor gives each new Element an ID from
 * ConfigHelper.GetNewConfigID and a new collection. Load and both save methods go through
 * ConfigHelper's XML serialization: Save returns text, and SaveXml returns the XmlDocument.
 * ViewMap is a ListOnlyItemBase that pairs a View string with a User string.
 */
using System.Xml;
using com.JALSAVAN.Framework.XML;

namespace com.JALSAVAN.SB.Biz.Config
{
    public class Element : IConfigItem
    {
        #region Properties

        public string ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ComponentType { get; set; }
        public PropertyCollection Properties { get; set; }

        #endregion

        #region Constructors
        public Element()
        {
            ID = ConfigHelper.GetNewConfigID();
            Properties = new PropertyCollection();
        }
        #endregion

        #region Method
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

    public class ViewMap : ListOnlyItemBase
    {
        #region Constructors
        public ViewMap()
        { }
        #endregion

        public string View { get; set; }
        public string User { get; set; }
    }
}
