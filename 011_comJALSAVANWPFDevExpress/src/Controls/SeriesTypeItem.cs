/*
 * One row of ChartHelper's series tables, pairing a series Type with the diagram Type it is drawn
 * on and a display name. GetDiagram instantiates DiagramType, and ToString returns the name for
 * list display.
 */
namespace com.JALSAVAN.WPF.DevExpress.Controls
{
    #region using
    using System;
    using System.Windows;
    using WPF.AppCore.Class;
    using WPF.AppCore.Attributes;
    #endregion
    public class SeriesTypeItem : XmlSerializableBase
    {
        public Type DiagramType { get; set; }

        public Type SeriesType { get; set; }

        public string SeriesName { get; set; }

        public SeriesTypeItem() { }

        public SeriesTypeItem(Type diagramType, Type seriesType, string seriesName)
        {
            this.DiagramType = diagramType;
            this.SeriesType = seriesType;
            this.SeriesName = seriesName;
        }

        public override string ToString()
        {
            return this.SeriesName;
        }
    }
}
