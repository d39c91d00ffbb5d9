/*
 * Adapter record for list views: plain string properties that ListItemBase loads and saves through
 * ConfigHelper's reflection-based XML mapping.
 */
using System.Xml.Serialization;

namespace com.JALSAVAN.SB.Biz.Config
{
    public class AdapterList : ListItemBase
    {
        public string Name { get; set; }

        public string Description { get; set; }        

        public string AdapterType { get; set; }

        public string DBMSType { get; set; }

        public string WebType { get; set; }
    }
}
