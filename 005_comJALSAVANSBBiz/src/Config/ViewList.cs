/*
 * A ListItemBase row with Name, Description, Width and Height, all held as strings.
 */
namespace com.JALSAVAN.SB.Biz.Config
{
    public class ViewList : ListItemBase
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Width { get; set; }
        public string Height { get; set; }
    }
}
