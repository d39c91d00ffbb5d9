/*
 * Configuration item holding a template's name, description, a property collection and a second
 * PropertyCollection named Components.
 */
using com.JALSAVAN.Framework.XML;

namespace com.JALSAVAN.SB.Biz.Config 
{
    public class Template : ConfigItemBase
    {

        public Template()
        {
            // Only Properties is created here; Components stays null until a caller assigns it.
            this.Properties = new PropertyCollection();
        }

        #region Global Properties

        /// <summary>
        /// Template Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public string Description { get; set; }

        public PropertyCollection Properties { get; set; }
        public PropertyCollection Components { get; set; }

        #endregion

    }
}
