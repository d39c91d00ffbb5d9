/*
 * Name-value pair with a data-type label, usable as an IProperty entry in a PropertyCollection.
 */
namespace com.JALSAVAN.SB.Biz.Config.PropertyItem
{
    public class DataMap : IProperty
    {
        public string Name { get; set; }

        public object Value { get; set; }

        public string DataType { get; set; }        
    }
}
