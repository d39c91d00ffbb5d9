/*
 * Base for list-view records that share the audit fields and XML Load and Save of ConfigItemBase
 * but generate no ID, so ID stays null until loaded.
 */
using System;
using System.Collections.Generic;
using com.JALSAVAN.Framework.Logging;
using com.JALSAVAN.Framework.XML;

namespace com.JALSAVAN.SB.Biz.Config
{
    public abstract class ListItemBase : IListItem, IConfigItem
    {
        #region IConfigItem 멤버
        public string ID { get; set; }
        public string Version { get; set; }
        public string Creator { get; set; }
        public string CreateDate { get; set; }
        public string Updater { get; set; }
        public string UpdateDate { get; set; }
        #endregion 

        /// <summary>
        /// Builds the list record for a config item by looking up a type named after the item's
        /// class plus List in the IConfigItem namespace, e.g. a class Tag maps to TagList. It then
        /// copies values by saving the item to XML and loading that text, so only properties whose
        /// names match are carried over, as text.
        /// </summary>
        public static IListItem GetListItem(IConfigItem configObject)
        {
            //이것은 ListItem의 생성을 위해서 존재하는 메서드이다 조심!!!!!!!
            Type oType = Type.GetType(typeof(IConfigItem).Namespace + "." + configObject.GetType().Name + "List");

            IListItem oListItem = (IListItem)Activator.CreateInstance(oType);
            ((ListItemBase)oListItem).Load(configObject.Save());
            return oListItem;
        }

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
