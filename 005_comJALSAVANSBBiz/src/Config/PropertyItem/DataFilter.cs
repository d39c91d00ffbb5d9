/*
 * Two plain IProperty classes with settable members only. DataFilter adds FilterAndOr and
 * CompareMethod strings to a Name and an untyped object Value, while SeverityValue holds just Name
 * and Value.
 */
namespace com.JALSAVAN.SB.Biz.Config.PropertyItem
{
    public class DataFilter : IProperty
    {
        public string Name { get; set; }
        public string FilterAndOr { get; set; }
        public string CompareMethod { get; set; }
        public object Value { get; set; }

        #region Constructors
        public DataFilter()
        { }
        #endregion
    }

    public class SeverityValue : IProperty
    {
        public string Name { get; set; }
        public object Value { get; set; }        
        #region Constructors
        public SeverityValue()
        { }
        #endregion
    }
}
