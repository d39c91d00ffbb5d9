/*
 * Defines the settings of a chart constant line that a property grid edits: kind, brush, title,
 * title font and whether to show the value. The static factory methods create the concrete
 * subclass for a kind by reflection. Each subclass sets ConstantLineType and a default title in
 * its constructor, after the base constructor has set the brush and font.
 */
namespace com.JALSAVAN.WPF.DevExpress.Controls
{
    #region using
    using System;
    using System.Windows.Media;
    using WPF.AppCore.Class;
    using WPF.AppCore.Attributes;
    using Framework.Utility;
    using System.Windows.Controls.WpfPropertyGrid;
    #endregion
    /// <summary>
    /// 图表恒线
    /// </summary>
    public abstract class ConstantLineSettings : XmlSerializableBase
    {
        public ConstantLineSettings()
        {
            InitProperties();
        }

        /// <summary>
        /// This method is public, so a caller can also use it to reset the brush to solid red and
        /// replace the font. It leaves the type, the title and ShowValue as they are.
        /// </summary>
        public void InitProperties()
        {
            this.ConstantLineBrush = new SolidColorBrush(Colors.Red);
            this.TitleFontSet = new FontSet();
        }

        /// <summary>
        /// 恒线类型
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ConstantType ConstantLineType { get; set; }

        /// <summary>
        /// 恒线颜色
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineBrush")]
        [PropertyOrder(101)]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        public Brush ConstantLineBrush { get; set; }

        /// <summary>
        /// 恒线标题
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineTitle")]
        [PropertyOrder(201)]
        [ValidationAttribute("MaxLen=100")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        public string ConstantLineTitle { get; set; }

        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_TitleFontSet")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [PropertyOrder(202)]
        public FontSet TitleFontSet { get; set; }

        [PropertyOrder(302)]
        [CategoryLoc("Manager_Property_Element_Title_Settings_AxisY")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ShowValue")]
        public bool ShowValue { get; set; }

        public enum ConstantType
        {
            Avg,
            Min,
            Max,
            Custom
        }

        public override string ToString()
        {
            return this.ConstantLineType.ToString();
        }

        public static ConstantLineSettings GetInstance(Type type)
        {
            // Strips "LineSettings" from the type name, turning MinLineSettings into "Min", and
            // passes the result to the string overload.
            return GetInstance(type.Name.Replace("LineSettings", ""));
        }

        public static ConstantLineSettings GetInstance(string typeName)
        {
            // Type.GetType with a namespace-qualified name searches only the calling assembly and
            // mscorlib. So typeName must name a subclass in this namespace that has a public
            // parameterless constructor; "Avg" resolves to AvgLineSettings.
            Type type = Type.GetType(typeof(ConstantLineSettings).Namespace + "." + typeName + "LineSettings");
            ConstantLineSettings result = (ConstantLineSettings)Activator.CreateInstance(type);
            return result;
        }
    }
}
