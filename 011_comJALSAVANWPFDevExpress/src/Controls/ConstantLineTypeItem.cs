/*
 * Pairs a ConstantLineSettings subclass type with its display name, as listed in
 * ChartHelper.ConstantLineTypes; ToString returns the name, so lists show it.
 */
namespace com.JALSAVAN.WPF.DevExpress.Controls
{
    #region using
     using WPF.AppCore.Class;
    using System;
    using System.Windows;
    #endregion
    public class ConstantLineTypeItem: XmlSerializableBase
    {
        public Type LineType { get; set; }

        public string LineTypeName { get; set; }

        public ConstantLineTypeItem() { }

        public ConstantLineTypeItem(Type lineType, string lineTypeName)
        {
            this.LineType = lineType;
            this.LineTypeName = lineTypeName;
        }

        public override string ToString()
        {
            return this.LineTypeName;
        }

    }
}
