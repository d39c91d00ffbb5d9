/*
 * Holds one version entry (ID, name, version, file name and size) and hands its XML reading and
 * writing to ConfigHelper; Save returns the string form of the same document that SaveXml builds.
 */
using com.JALSAVAN.Framework.XML;
using System.Xml;

namespace com.JALSAVAN.SB.Biz.Config
{
    /// <summary>
    /// The class shares its name with System.Version, which is why the version property spells out
    /// the framework type.
    /// </summary>
    public class Version : IListOnlyItem, IConfigItem
    {
        /// <summary>
        /// ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// Version
        /// </summary>
        public System.Version version { get; set; }

        /// <summary>
        /// FileName
        /// </summary>
        public string filename { get; set; }

        /// <summary>
        /// file size
        /// </summary>
        public long size { get; set; }



        public Version()
            : base()
        {
            this.ID = ConfigHelper.GetNewConfigID();
        }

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

    }
}
