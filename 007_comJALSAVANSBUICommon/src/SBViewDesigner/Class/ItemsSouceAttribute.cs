/*
 * An attribute that builds a list of choices from a key when it is constructed. The chart keys
 * turn a ChartHelper collection into an item list, naming two members to use for each item. The
 * two format keys ask FormatHelper for numeric or double format-specifier items.
 */
using System;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.DevExpress.Controls;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class
{
    /// <summary>
    /// PropertyGrid에서 ItemsCollection용으로 사용되는 Attribute
    /// </summary>
    class ItemsSouceAttribute: Attribute
    {
        #region Enums
        public enum emKey
        {
            SeriesTypes,
            SeriesTypesBasic,
            SeriesTypesRadar,
            SeriesTypesPolar,
            ConstantLine,
            NumericFormatSpecifier,
            DoubleFormatSpecifier
        }
        #endregion

        #region Properties
        /// <summary>
        /// Set only by the constructor, through the private setter.
        /// </summary>
        public System.Collections.IEnumerable ItemsSource { get; private set; }
        #endregion

        public ItemsSouceAttribute(emKey key)
        {
            // There is no default branch, so a key value outside the listed cases leaves
            // ItemsSource null.
            switch (key)
            {
                case emKey.SeriesTypes:
                    // The series keys all use SeriesName and SeriesType as the member names, while
                    // ConstantLine uses LineTypeName and LineType.
                    ItemsSource = ChartHelper.SeriesTypes.ToIpList("SeriesName", "SeriesType");
                    break;

                case emKey.SeriesTypesBasic:
                    ItemsSource = ChartHelper.SeriesTypesBasic.ToIpList("SeriesName", "SeriesType");
                    break;

                case emKey.SeriesTypesRadar:
                    ItemsSource = ChartHelper.SeriesTypesRadar.ToIpList("SeriesName", "SeriesType");
                    break;

                case emKey.SeriesTypesPolar:
                    ItemsSource = ChartHelper.SeriesTypesPolar.ToIpList("SeriesName", "SeriesType");
                    break;
                
                case emKey.ConstantLine:
                    ItemsSource = ChartHelper.ConstantLineTypes.ToIpList("LineTypeName", "LineType");
                    break;

                case emKey.NumericFormatSpecifier:
                    ItemsSource = FormatHelper.GetFormatSpecifierItems(FormatHelper.FormetStringsTypes.Numeric);
                    break;

                case emKey.DoubleFormatSpecifier:
                    ItemsSource = FormatHelper.GetFormatSpecifierItems(FormatHelper.FormetStringsTypes.Double);
                    break;
            }
        }
    }
}
