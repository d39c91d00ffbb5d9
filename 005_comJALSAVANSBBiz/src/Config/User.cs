namespace com.JALSAVAN.SB.Biz.Config
{
    /// <summary>
    /// User class
    /// </summary>
    public class User : ConfigItemBase
    {
        /// <summary>
        /// Config item for a user. DefaultView and LastView hold view references as plain strings;
        /// Properties starts empty.
        /// </summary>
        public User()
        {
            this.Properties = new PropertyCollection();
        }
        #region Global Properties

        /// <summary>
        /// User Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Default Switch View ID
        /// </summary>
        public string DefaultView { get; set; }

        /// <summary>
        /// Last View Page
        /// </summary>
        public string LastView { get; set; }

        public PropertyCollection Properties { get; set; }

        #endregion
    }
}
