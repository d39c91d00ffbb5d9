/*
 * Keeps users as objects keyed by string and relies on ConfigHelper to write the whole object to
 * XML and read it back.
 */
using System.Collections.Generic;

namespace com.JALSAVAN.SB.Biz.Config
{
    /// <summary>
    /// User List
    /// </summary>
    public class  Users : IConfigCollection
    {
        #region Constructor

        public Users()
        {
            // Items starts empty rather than null, so callers can add entries without a null
            // check.
            Items = new Dictionary<string, object>();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Users
        /// </summary>
        public Dictionary<string, object> Items { get; set; }
        #endregion

        #region Public Methods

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
