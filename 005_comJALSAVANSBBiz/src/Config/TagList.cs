/*
 * List record pairing a config type with a name and value, loaded and saved through ListItemBase.
 */
using System.Xml.Serialization;

namespace com.JALSAVAN.SB.Biz.Config
{
    public class TagList : ListItemBase
    {
        public string ConfigType { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }
    }

}
