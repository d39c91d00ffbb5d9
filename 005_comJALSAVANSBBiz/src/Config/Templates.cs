/*
 * ViewMapList is a ListItemBase row with View and User strings. Templates is an IConfigCollection
 * whose Items dictionary starts empty and is filled from XML and written back to XML through
 * ConfigHelper.
 */
using System.Collections.Generic;

namespace com.JALSAVAN.SB.Biz.Config
{
    public class ViewMapList : ListItemBase
    {
        public string View { get; set; }
        public string User { get; set; }
    }

    public class Templates : IConfigCollection
    {
        #region Propereties

        /// <summary>
        /// Maps string keys to untyped objects. The constructor creates the dictionary, so Items is
        /// not null before Load runs.
        /// </summary>
        public Dictionary<string, object> Items { get; set; }

        #endregion

        #region Constructors
        public Templates()
        {
            Items = new Dictionary<string,object>();
        }
        #endregion

        #region Method
        public void Load(string xml)
        {
            ConfigHelper.XmlDeserialize(xml, this);
        }

        public string Save()
        {
            return ConfigHelper.XmlSerialize(this);
        }
        #endregion
    }
}
