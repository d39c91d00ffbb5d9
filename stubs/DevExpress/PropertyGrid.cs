// Stand-in for DevExpress.Xpf.PropertyGrid (PropertyGridControl and its enums): a plain WPF control that draws nothing; it holds the settings.
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.PropertyGrid
{
    public enum DescriptionLocation { ToolTipAndPanel }
    public enum ShowPropertiesMode { WithPropertyDefinitions }

    public class PropertyGridControl : Control
    {
        public object SelectedObject { get; set; }
        public bool ShowCategories { get; set; }
        public DataTemplate DescriptionTemplate { get; set; }
        public DataTemplateSelector PropertyDefinitionTemplateSelector { get; set; }
        public DescriptionLocation ShowDescriptionIn { get; set; }
        public bool ExpandCategoriesWhenSelectedObjectChanged { get; set; }
        public ShowPropertiesMode ShowProperties { get; set; }
        public IEnumerable PropertyDefinitionsSource { get; set; }

        /// <summary>
        /// Never called here, because SelectedObject is a plain property. The library calls it when
        /// SelectedObject changes.
        /// </summary>
        protected virtual void OnSelectedObjectChanged(object oldValue) { }
    }
}
