/*
 * Plain IProperty holder with a name, a compare method, an object value and alert text.
 */
namespace com.JALSAVAN.SB.Biz.Config.PropertyItem
{
    public class Event : IProperty
    {
        public string Name { get; set; }
        public string CompareMethod { get; set; }
        public object Value { get; set; }
        public string EventAlert { get; set; }
    }
}
