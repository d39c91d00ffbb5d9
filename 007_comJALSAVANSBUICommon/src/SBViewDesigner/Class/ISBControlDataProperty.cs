/*
 * Internal contract for elements that expose a settable collection of DataFilter entries for
 * filtering their data.
 */
using System.Collections.ObjectModel;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Biz.Config.PropertyItem;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using Infragistics.Controls.Charts;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class
{
    internal interface ISBControlDataProperty
    {
        Collection<DataFilter> DataFiltering { get; set; }
    }
}
