namespace com.JALSAVAN.SB.Biz.Config
{
    /// <summary>
    /// Data Adapter Config Class
    /// </summary>
    public class Adapter : ConfigItemBase
    {
        /// <summary>
        /// Config item for a data adapter. Properties is created here so it is never null after
        /// construction.
        /// </summary>
        public Adapter()
        {
            this.Properties = new PropertyCollection();
        }

        #region Global Properties

        /// <summary>
        /// Adapter Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public string Description { get; set; }

        public PropertyCollection Properties { get; set; }

        #endregion
    }
}
