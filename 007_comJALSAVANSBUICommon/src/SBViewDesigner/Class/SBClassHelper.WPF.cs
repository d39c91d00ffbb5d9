/*
 * Holds the data settings of an event element in the view designer: dataset, interval, filters,
 * display method and severity colours. The constructor gives both collections empty instances, and
 * ToString shows the dataset name when the ID resolves.
 */
namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class
{
    using com.JALSAVAN.SB.Biz.Config;
    using PropertyItem = com.JALSAVAN.SB.Biz.Config.PropertyItem;
    using com.JALSAVAN.SB.UI.Common.Class;
    using com.JALSAVAN.WPF.AppCore.Class;
    using System.Collections.ObjectModel;
    using System.Windows.Media;

    public class SBPropertyEvent : SBCustomProperty, ISBControlDataProperty
    {
        public SBPropertyEvent()
        {
            this.DataFiltering = new Collection<PropertyItem.DataFilter>();
            this.SeverityColorItems = new Collection<SeverityColorItem>();
        }

        public PropertyItem.Event Event { get; set; }
        public string DatasetID { get; set; }
        public int Interval { get; set; }
        public Collection<PropertyItem.DataFilter> DataFiltering { get; set; }
        public string DisplayMethod { get; set; }
        public Collection<SeverityColorItem> SeverityColorItems { get; set; }

        public override string ToString()
        {
            string datasetName = SBDataHelper.GetDatasetName(this.DatasetID);
            if (datasetName != null)
            {
                return string.Format("Dataset={0}", datasetName);
            }
            // When the ID is unknown the raw ID is shown, for example DatasetID=D1 for ID D1.
            return string.Format("DatasetID={0}", this.DatasetID);            
        }
    }

    /// <summary>
    /// Pairs a severity name with the colour used for it.
    /// </summary>
    public class SeverityColorItem
    {
        public string SeverityName { get; set; }

        public Color SeverityColor { get; set; }
    }
}
