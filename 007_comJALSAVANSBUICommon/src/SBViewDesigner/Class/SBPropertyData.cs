/*
 * Holds the data settings of a designer element: dataset and refresh interval, stored row limit,
 * filters, pivot and single-column choices, column names, event display and data mappings; the
 * constructor gives both collections empty instances.
 */
namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class
{
    using com.JALSAVAN.SB.Biz.Config;
    using PropertyItem = com.JALSAVAN.SB.Biz.Config.PropertyItem;
    using com.JALSAVAN.SB.UI.Common.Class;
    using System.Collections.ObjectModel;

    public class SBPropertyData : SBCustomProperty, ISBControlDataProperty
    {

        public SBPropertyData()
        {
            this.DataFiltering = new Collection<PropertyItem.DataFilter>();
            this.DataMapping = new Collection<PropertyItem.DataMap>();
        }

        public string DatasetID { get; set; }

        public int Interval { get; set; }

        public int MaxStored { get; set; }

        public Collection<PropertyItem.DataFilter> DataFiltering { get; set; }

        public bool IsPivot { get; set; }

        public bool IsSingleColumn { get; set; }

        public string BaseColumn { get; set; }

        public string SeriesColumn { get; set; }

        public string DataColumn { get; set; }

        public bool EventAllDisplay { get; set; }

        public string EventMsg { get; set; }

        public Collection<PropertyItem.DataMap> DataMapping { get; set; }

        public override string ToString()
        {
            // An unknown ID makes GetDatasetName return null, which string.Format renders as
            // empty, giving Dataset= with no name.
            return string.Format("Dataset={0}", SBDataHelper.GetDatasetName(this.DatasetID));
        }
    }
}
