
namespace com.JALSAVAN.SB.Biz.Config.PropertyItem
{
    /// <summary>
    /// 일반 Property Item
    /// </summary>
    public class PropertyBase : IProperty
    {
        #region Public Property
        /// <summary>
        /// 이름(변수명)
        /// </summary>
        public string Name
        {
            // Name is used as a variable name. Nothing here enforces that it is non-empty or
            // unique.
            get;
            set;
        }

        /// <summary>
        /// 값
        /// </summary>
        public object Value
        {
            get;
            set;
        }
        #endregion
    }
}
