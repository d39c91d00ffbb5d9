/*
 * Defines the four concrete constant-line kinds. Each constructor runs after the base
 * constructor's InitProperties, then records its ConstantType and uses the enum name as the
 * default title. A new MaxLineSettings therefore has the title "Max" and a red brush.
 */
namespace com.JALSAVAN.WPF.DevExpress.Controls
{
    #region using
    using WPF.AppCore.Class;
    using WPF.AppCore.Attributes;
    using System.Windows.Controls.WpfPropertyGrid;
    #endregion
    public class MinLineSettings:ConstantLineSettings
    {
        public MinLineSettings() 
        {
            this.ConstantLineType = ConstantType.Min;
            this.ConstantLineTitle = this.ConstantLineType.ToString();
        }     
    }

    public class MaxLineSettings : ConstantLineSettings
    {
        public MaxLineSettings()
        {
            this.ConstantLineType = ConstantType.Max;
            this.ConstantLineTitle = this.ConstantLineType.ToString();
        }
    }

    public class AvgLineSettings : ConstantLineSettings
    {
        public AvgLineSettings()
        {
            this.ConstantLineType = ConstantType.Avg;
            this.ConstantLineTitle = this.ConstantLineType.ToString();
        }
    }

    public class CustomLineSettings : ConstantLineSettings
    {
        public CustomLineSettings()
        {
            this.ConstantLineType = ConstantType.Custom;
            this.ConstantLineTitle = this.ConstantLineType.ToString();
            // Only the custom kind carries its own value; the default of 10 lies inside the 0 to
            // 1,000,000,000 range set by its ValidationAttribute.
            this.ConstantLineValue = 10;
        }

        /// <summary>
        /// 恒线值
        /// </summary>
        [PropertyOrder(102)]
        [ValidationAttribute("MinValue=0;MaxValue=1000000000")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineValue")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        public double ConstantLineValue { get; set; }
    }
}
