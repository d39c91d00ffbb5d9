/*
 * Base for standalone config items: it supplies the common audit fields and routes Load, Save and
 * SaveXml through ConfigHelper's reflection mapping, so subclasses only declare properties. The
 * constructor assigns a fresh GUID ID; loading XML that carries an ID child replaces it, while XML
 * without one leaves the generated ID in place.
 */
using System;
using com.JALSAVAN.Framework.Logging;
using com.JALSAVAN.Framework.XML;

namespace com.JALSAVAN.SB.Biz.Config
{
    public abstract class ConfigItemBase : IConfigItem, IListItem
    {
        public ConfigItemBase()
        {
            ID = ConfigHelper.GetNewConfigID();
        }

        #region IConfigItem 멤버
        public string ID { get; set; }
        public string Version { get; set; }
        public string Creator { get; set; }
        public string CreateDate { get; set; }
        public string Updater { get; set; }
        public string UpdateDate { get; set; }
        #endregion

        #region IConfigItem 멤버

        public void Load(string xml)
        {
            ConfigHelper.XmlDeserialize(xml, this);
        }

        public string Save()
        {
            return XmlHelper.GetXmlString(ConfigHelper.XmlSerialize(this));
        }

        public System.Xml.XmlDocument SaveXml()
        {
            return ConfigHelper.XmlSerialize(this);
        }

        #endregion
    }
}
