/*
 * List item derived from ListOnlyItemBase that carries three settable strings: a config type, a
 * name and a value.
 */
namespace com.JALSAVAN.SB.Biz.Config
{
    public class Tag : ListOnlyItemBase
    {
        #region Define Method
        public Tag() 
        {

        }
        #endregion

        #region Member
        public string ConfigType { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }
        #endregion
    }

}
