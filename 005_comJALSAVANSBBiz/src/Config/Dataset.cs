/*
 * Dataset config item with a name, a description and a PropertyCollection that starts empty rather
 * than null.
 */
using System.Data;

namespace com.JALSAVAN.SB.Biz.Config
{
    public class Dataset  : ConfigItemBase
    {
        public Dataset()
        {
            Properties = new PropertyCollection();
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public PropertyCollection Properties { get; set; }
    }
}
