/*
 * Specialises ListOnlyCollection for SwitchView items; because Interval is a scalar property, Load
 * fills it from a text-only Interval element and Save writes it before the items.
 */
namespace com.JALSAVAN.SB.Biz.Config
{
    /// <summary>
    /// Class for Switch Views
    /// </summary>
    public class SwitchViews : ListOnlyCollection
    {
        #region Properties

        public SwitchViews()
        {
            this.ItemType = typeof(SwitchView);
        }

        public SwitchViews(string interval)
        {
            this.Interval = interval;
            this.ItemType = typeof(SwitchView);
        }

        public string Interval { get; set; }

        #endregion
    }
}
