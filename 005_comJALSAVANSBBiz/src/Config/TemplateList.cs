using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.Framework.XML;

namespace com.JALSAVAN.SB.Biz.Config
{
    /// <summary>
    /// Template list class
    /// </summary>
    public class TemplateList : ListItemBase
    {
        /// <summary>
        /// Template Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public string Description { get; set; }
    }
}
